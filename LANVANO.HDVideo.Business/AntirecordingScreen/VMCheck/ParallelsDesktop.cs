using System;
using System.Linq;
using System.Management;
using LANVANO.HDVideo.Model;

namespace LANVANO.HDVideo.Business.AntirecordingScreen.VMCheck
{
    /// <summary>
    /// ParallelsDesktop 虚拟机检查方式
    /// </summary>
    public class ParallelsDesktop : IVirtualMachine
    {
        ///<summary>
	    ///检查是否运行在虚拟机中
	    ///</summary>
	    ///<returns>返回值如果为true表示运行在虚拟机中</returns>
	    public override bool IsVirtualMachine()
	    {
		    bool result = CheckIsParallelsDesktop();
            Message = result ? "系统疑似在虚拟机：ParallelsDesktop下运行！" : string.Empty;
		    return result;
	    }

        /// <summary>
        /// 得到计算机信息
        /// </summary>
        /// <returns></returns>
	    private bool CheckIsParallelsDesktop()
	    {
		    // Both conditions must hold on the same object, and both are compared in lower case.
		    foreach (ManagementObject obj in MOC)
		    {
			    string manufacturer = obj["Manufacturer"].ToString().ToLower();
			    string model = obj["Model"].ToString().ToLower();

                // The manufacturer must match exactly, including the trailing period.
                if ((manufacturer == "parallels software international inc.") && (model.Contains("virtual")))
			    {
				    return true;
			    }
		    }
		    return false;
	    }
    }
}
