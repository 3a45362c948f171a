using System;
using System.Collections.Generic;
using System.Linq;
using LANVANO.HDVideo.Model;
using System.Diagnostics;
using LANVANO.HDVideo.Business.prisalin;

namespace LANVANO.HDVideo.Business.AntirecordingScreen.RSCheck
{
    /// <summary>
    /// Matches the modules loaded by running processes against recorder signatures. It keeps
    /// process data between calls, so each process's modules are read only once.
    /// </summary>
    public class RecordingSoftCheck
    {
        private List<ProcessInfo> lstProcessInfos = new List<ProcessInfo>();
        private List<RecordingScreenSoft> lstRecordingScreenSoft = new List<RecordingScreenSoft>();
        public string IsRecordingScreenSoft(out int iRecordingSoftCount)
        {
            // Signatures are loaded from the database once and then cached. If the table is empty,
            // the query runs again on every call.
            if (lstRecordingScreenSoft.Count == 0)
            {
                this.lstRecordingScreenSoft = ScreenRecordingService.QueryRecordingSoftware();
            }

            AnalysisProcess();

            string strFoundRecordingSoft = CompareProcess();

            iRecordingSoftCount = this.lstRecordingScreenSoft.Count;

            return strFoundRecordingSoft;
        }

        public void CalcTime()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            AnalysisProcess();
            sw.Stop();
            TimeSpan ts = sw.Elapsed;
        }

        private void AnalysisProcess()
        {
            List<int> lstOkprocessId = new List<int>();
            Process[] procs = System.Diagnostics.Process.GetProcesses();

            foreach (Process p in procs)
            {
                // Records every live process ID, so entries for processes that have exited can be
                // dropped later.
                lstOkprocessId.Add(p.Id);

                ProcessInfo proInfo = new ProcessInfo();
                proInfo.ProcessID = p.Id;
                proInfo.ProcessName = p.ProcessName;
                proInfo.IsAcess = true;
                proInfo.IsQuit = false;
                try
                {
                    // Processes already in the list are skipped. Their module lists are reused
                    // instead of being read on every tick.
                    if (!IsExistProcessId(p.Id))
                    {
                        proInfo.Priority = p.BasePriority;
                        proInfo.LstModuelInfos = new List<ModuelInfo>();
                        System.Diagnostics.ProcessModuleCollection modules = p.Modules;
                        // Starts at index 1, so the first module entry is never compared against
                        // signatures.
                        for (int j = 1; j < modules.Count; j++)
                        {
                            ModuelInfo moduleInfo = new ModuelInfo()
                            {
                                ModuleName = modules[j].ModuleName,
                                ModuleVersion = modules[j].FileVersionInfo.FileVersion,
                                Description = modules[j].FileVersionInfo.FileDescription
                            };
                            proInfo.LstModuelInfos.Add(moduleInfo);
                        }
                        lstProcessInfos.Add(proInfo);
                    }
                }
                catch (System.Exception)
                {
                    // When modules cannot be read (access denied, or the process exited), the
                    // entry is still stored, marked not accessible, so it is not retried later.
                    proInfo.IsAcess = false;
                    lstProcessInfos.Add(proInfo);
                }

            }

            // Keeps only entries whose process is still running. A reused process ID keeps its old
            // module list.
            List<ProcessInfo> lstOk = new List<ProcessInfo>();
            foreach (ProcessInfo processInfo in lstProcessInfos)
            {
                if (lstOkprocessId.Contains(processInfo.ProcessID))
                {
                    lstOk.Add(processInfo);
                }
            }
            this.lstProcessInfos = lstOk;
        }

        private bool IsExistProcessId(int id)
        {
            bool isExist = false;

            for (int i = 0; i < this.lstProcessInfos.Count; i++)
            {
                if (id == this.lstProcessInfos[i].ProcessID)
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }

        private string CompareProcess()
        {
            List<string> lstSoftWare = new List<string>();

            for (int i = 0; i < this.lstProcessInfos.Count; i++)
            {
                // Inaccessible processes have no module list and are not compared.
                if (this.lstProcessInfos[i].IsAcess == false)
                {
                    continue;
                }

                for (int j = 0; j < this.lstRecordingScreenSoft.Count; j++)
                {

                    string strfoundSoftName = this.lstRecordingScreenSoft[j].SoftWareName;
                    int iRecordItemCount = this.lstRecordingScreenSoft[j].lstSelfModuleNames.Count;

                    int iCount = CalcSameName(this.lstProcessInfos[i].LstModuelInfos, this.lstRecordingScreenSoft[j].lstSelfModuleNames);

                    // Matching rule for signatures with fewer than 5 modules: every module must be
                    // present. For 6 to 19 modules: more than the rounded 80% must match, so 10
                    // modules needs at least 9. Otherwise: the match ratio must exceed 0.8.
                    if (iRecordItemCount < 5)
                    {
                        if (iRecordItemCount == iCount)
                        {
                            // Several processes can match the same software, but each name is
                            // reported only once.
                            if (!lstSoftWare.Contains(strfoundSoftName))
                            {
                                lstSoftWare.Add(strfoundSoftName);
                            }
                        }
                    }
                    else if (iRecordItemCount > 5 && iRecordItemCount < 20)
                    {
                        if (iCount > System.Convert.ToInt32(iRecordItemCount * 0.8))
                        {
                            if (!lstSoftWare.Contains(strfoundSoftName))
                            {
                                lstSoftWare.Add(strfoundSoftName);
                            }
                        }
                    }
                    else
                    {
                        decimal rate = (decimal)iCount / iRecordItemCount;
                        if (rate > 0.8M)
                        {
                            if (!lstSoftWare.Contains(strfoundSoftName))
                            {
                                lstSoftWare.Add(strfoundSoftName);
                            }
                        }
                    }
                }
            }
            string strFoundSoftName = string.Empty;
            for (int i = 0; i < lstSoftWare.Count; i++)
            {
                strFoundSoftName += lstSoftWare[i]+",";
            }
            // Comma-separated names with the trailing comma removed. The result is empty when
            // nothing matched.
            return strFoundSoftName.TrimEnd(',');
        }

        /// <summary>
        /// Counts case-insensitive name pairs. A duplicate name in either list is counted more than
        /// once.
        /// </summary>
        private int CalcSameName(List<ModuelInfo> lstProcess, List<string> lstRecording)
        {
            int iSameCount = 0;
            for (int i = 0; i < lstProcess.Count; i++)
            {
                string processName = lstProcess[i].ModuleName;
                for (int j = 0; j < lstRecording.Count; j++)
                {
                    string recordSoft = lstRecording[j];
                    if (string.Equals(processName, recordSoft, StringComparison.OrdinalIgnoreCase))
                    {
                        iSameCount++;
                    }
                }
            }
            return iSameCount;
        }
    }
}
