using LANVANO.HDVideo.Common.Utils;
using System.Diagnostics;
using System.Linq;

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
            // True when the MAC address starts with a virtual machine maker's prefix: VMware,
            // VirtualBox, Microsoft, Parallels and Xen.
            string[] arrMacPrefix = new string[] { "00-05-69", "00-0C-29", "00-1C-14", "00-50-56", "08-00-27", "00-03-FF", "00-15-5D", "00-1C-42", "00-16-3E" };
            string strMacAddress = ComputerUtil.Instance().MacAddress;
            return arrMacPrefix.Any(prefix => strMacAddress.StartsWith(prefix));
        }

        /// <summary>
        /// 通过进程方式检查是否虚拟机操作系统
        /// </summary>
        /// <returns></returns>
        private static bool CheckIsRunningInVMByProcess()
        {
            // True when a running process is a virtual machine's guest tool.
            string[] arrVmProcess = new string[] { "vmtoolsd", "vmacthlp", "VBoxService", "VBoxTray", "vmsrvc", "vmusrvc", "prl_tools", "prl_cc", "xenservice" };
            Process[] processes = System.Diagnostics.Process.GetProcesses();
            for (int i = 0; i < processes.Length; i++)
            {
                Process process = processes[i];
                string strProcessName = process.ProcessName;
                if (arrVmProcess.Contains(strProcessName))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
