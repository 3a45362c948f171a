using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using LANVANO.HDVideo.Common.Utils;
using Microsoft.Win32;
namespace LANVANO.HDVideo.Business.AntirecordingScreen.VMCheck
{
    /// <summary>
    /// VMware Workstation 虚拟机
    /// </summary>
    public class VMwareWorkstation : IVirtualMachine
    {
        /// <summary>
        /// Signature data for the score in IsVirtualMachine: process names, registry keys and MAC
        /// address prefixes.
        /// </summary>
        List<string> lstProcess = new List<string>();
        List<string> lstRegeditItem = new List<string>();
        List<string> lstMacAddress = new List<string>();

        public VMwareWorkstation()
        {
            InitVMFeature();
        }

        private void InitVMFeature()
        {
            lstProcess.AddRange(new string[]{"vmacthlp","vmtoolsd","wscntfy","wuauclt"});

            lstRegeditItem.AddRange(new string[] { "HKEY_CLASSES_ROOT\\Applications\\VMwareHostOpen.exe\\shell\\open\\command", "HKEY_CLASSES_ROOT\\VMwareHostOpen.AssocFile\\shell\\open\\command", "HKEY_CURRENT_USER\\Software\\VMware, Inc.\\VMware Tools\\Hgfs Usability\\MRU RootShare", "HKEY_LOCAL_MACHINE\\SOFTWARE\\Classes\\Applications\\VMwareHostOpen.exe", "HKEY_LOCAL_MACHINE\\SOFTWARE\\Classes\\VMwareHostOpen.AssocURL\\shell\\open\\command" });

            lstMacAddress.AddRange(new string[]{"00-05-69","00-0C-29","00-50-56"});
        }


        ///<summary>
        ///检查是否运行在虚拟机中
        ///</summary>
        ///<returns>返回值如果为true表示运行在虚拟机中</returns>
        public override bool IsVirtualMachine()
        {
            // Weights are 4 per listed process, 2 per registry key, and 10 for a MAC address
            // prefix match. The score must exceed 16. For example, a MAC match (10) plus two
            // registry keys (4) gives 14 and does not trigger, while a MAC match plus two
            // processes gives 18 and does.
            int iScore = 0;
            iScore += QueryProcessScore(4);
            iScore += QueryRegeditScore(2);
            iScore += QueryMacScore(10);
            bool result = iScore > 16;
            Message = result ? "系统疑似在虚拟机：VMwareWorkstation下运行！" : string.Empty;
            return result;            
        }

        private int QueryMacScore(int iWeight)
        {
            // Colons are replaced with dashes, so the prefixes match in either format. The
            // comparison is case-sensitive.
            string strMacAddress = ComputerUtil.Instance().MacAddress.Replace(":", "-");
            for (int i = 0; i < lstMacAddress.Count; i++)
            {
                if (strMacAddress.StartsWith(lstMacAddress[i]))
                {
                    // At most one prefix scores, because the method returns on the first match.
                    return iWeight;
                }
            }
            return 0;
        }

        private int QueryRegeditScore(int iWeight)
        {
            int iScore = 0;
            foreach (string strItem in lstRegeditItem)
            {
                if (LANVANO.HDVideo.Common.Utils.RegistryUtil.IsRegistryExist(strItem))
                {
                    iScore += iWeight;
                }
            }
            return iScore;
        }

        private int QueryProcessScore(int iWeight)
        {
            int iScore = 0;
            var procs = System.Diagnostics.Process.GetProcesses();
            // Each running instance of a listed name adds the weight again.
            for (int i = 0; i < procs.Length; i++)
            {
                Process process = procs[i];
                string strProcessName = process.ProcessName;
                // The comparison is case-sensitive and against exact names without the extension.
                if (lstProcess.Contains(strProcessName))
                {
                    iScore += iWeight;
                }
            }
            return iScore;
        }
    }
}
