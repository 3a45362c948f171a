using LANVANO.HDVideo.Common.Utils;
using System.Diagnostics;

namespace LANVANO.HDVideo.Business.AntirecordingScreen.VMCheck
{
    /// <summary>
    /// 虚拟机检查方式
    /// </summary>
    public class VirtualMachineCheck
    {
        /// <summary>
        /// With no argument, the Process method is used.
        /// </summary>
        public static bool IsRunningInVirtualMachine()
        {
            return IsRunningInVirtualMachine(VmCheckMethod.Process);
        }

        public static bool IsRunningInVirtualMachine(VmCheckMethod vmCheckMethod)
        {
            // ComputerName and unknown methods always give false.
            switch (vmCheckMethod)
            {
                case VmCheckMethod.Process:
                    return CheckIsRunningInVMByProcess();
                case VmCheckMethod.ComputerName:
                    break;
                case VmCheckMethod.PhysicalAddress:
                    return CheckIsRunningInVMPhysicalAddress();
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// 通过物理寻址方式检查是否虚拟机操作系统
        /// </summary>
        /// <returns></returns>
        private static bool CheckIsRunningInVMPhysicalAddress()
        {
            // This method returns true no matter what the MAC address is.
            string strMacAddress = ComputerUtil.Instance().MacAddress;
            return true;
        }

        /// <summary>
        /// 通过进程方式检查是否虚拟机操作系统
        /// </summary>
        /// <returns></returns>
        private static bool CheckIsRunningInVMByProcess()
        {
            // This method only reads the process names and always returns false.
            Process[] processes = System.Diagnostics.Process.GetProcesses();
            // The loop bound of Length - 1 leaves the last process out.
            for (int i = 0; i < processes.Length - 1; i++)
            {
                Process process = processes[i];
                string strProcessName = process.ProcessName;
            }           
            return false;
        }
    }
}
