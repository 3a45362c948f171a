using System;
using System.Linq;
using System.Management;
using LANVANO.HDVideo.Model;

namespace LANVANO.HDVideo.Business.AntirecordingScreen.VMCheck
{
    /// <summary>
    /// VirtualPC 虚拟机检查方式
    /// </summary>
    public class VirtualPC : IVirtualMachine
    {
        ///<summary>
        ///检查是否运行在虚拟机中
        ///</summary>
        ///<returns>返回值如果为true表示运行在虚拟机中</returns>
        public override bool IsVirtualMachine()
        {
            bool result = CheckIsVirtualPC();
            Message = result ? "系统疑似在虚拟机：VirtualPC下运行！" : string.Empty;
            return result;
        }

        /// <summary>
        /// 得到计算机信息
        /// </summary>
        /// <returns></returns>
        private bool CheckIsVirtualPC()
        {
            foreach (ManagementObject obj in MOC)
            {
                // A model containing "virtual" in any case matches. Note that VirtualBox models
                // also contain this text.
                string manufacturer = obj["Manufacturer"].ToString().ToLower();
                string model = obj["Model"].ToString().ToLower();

                if ((manufacturer == "microsoft corporation") && model.ToUpperInvariant().Contains("VIRTUAL"))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
