using System;
using System.Linq;
using System.Management;
using LANVANO.HDVideo.Model;

namespace LANVANO.HDVideo.Business.AntirecordingScreen.VMCheck
{
    /// <summary>
    /// VirtualBox 虚拟机检查方式
    /// </summary>
    public class VirtualBox : IVirtualMachine
    {
        ///<summary>
	    ///检查是否运行在虚拟机中
	    ///</summary>
	    ///<returns>返回值如果为true表示运行在虚拟机中</returns>
	    public override bool IsVirtualMachine()
	    {
		    bool result = CheckIsVirtualBox();
            Message = result ? "系统疑似在虚拟机：VirtualBox下运行！" : string.Empty;
		    return result;
	    }

	    /// <summary>
        /// 得到计算机信息
	    /// </summary>
	    /// <returns></returns>
	    private bool CheckIsVirtualBox()
	    {
		    // The manufacturer and model are lower-cased before comparing, so this matches
		    // regardless of case.
		    foreach (ManagementObject obj in MOC)
		    {
			    string manufacturer = obj["Manufacturer"].ToString().ToLower();
			    string model = obj["Model"].ToString().ToLower();

			    if ((manufacturer == "microsoft corporation") && model.Contains("virtualbox"))
			    {
					return true;
			    }
		    }
		    return false;
	    }
    }
}
