using System;
using System.Management;
using LANVANO.HDVideo.Model;

namespace LANVANO.HDVideo.Business.AntirecordingScreen.VMCheck
{
    /// <summary>
    /// ctrix 虚拟机
    /// </summary>
    public class Ctrix : IVirtualMachine
    {
        ///<summary>
	    ///检查是否运行在虚拟机中
	    ///</summary>
	    ///<returns>返回值如果为true表示运行在虚拟机中</returns>
	    public override bool IsVirtualMachine()
	    {
		    // The message is set on every call, so it is empty whenever the check fails.
		    bool result = CheckIsCtrix();
		    Message = result ? "系统疑似在虚拟机：Ctrix下运行！" : string.Empty;
		    return result;
	    }

        /// <summary>
        /// 得到计算机信息
        /// </summary>
        /// <returns></returns>
	    private bool CheckIsCtrix()
	    {
		    // The check is true if any returned object has the manufacturer "xen", compared in
		    // lower case. A missing Manufacturer value would throw.
		    foreach (ManagementObject obj in MOC)
		    {
			    string manufacturer = obj["Manufacturer"].ToString().ToLower();
			    if (manufacturer == "xen")
			    {
				    return true;
			    }
		    }
		    return false;
	    }
    }
}
