using System;
using System.Collections.Generic;
using System.Linq;
using LANVANO.HDVideo.Model;
using System.Data;
using System.Diagnostics;
using LANVANO.HDVideo.DAL;
using System.IO;
using LANVANO.HDVideo.Business;
namespace LANVANO.HDVideo.Business.prisalin
{
    public class ScreenRecordingService
    {
        #region 录屏软件检查
        /// <summary>
        /// Each row becomes one signature. ModuleList and WinApis are semicolon lists, and a
        /// trailing semicolon is removed before splitting.
        /// </summary>
        public static List<RecordingScreenSoft> QueryRecordingSoftware()
        {
            DBHelper dbhelper = new DBHelper();

            string strSQL = "select * from ScreenRecorderProcess";
            dbhelper.DataClient.DAL.AddCommand(strSQL, "software");
            DataTable dt = dbhelper.DataClient.DAL.ExecuteToTable();

            List<RecordingScreenSoft> lstRecordingScreenSoft = new List<RecordingScreenSoft>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // An empty ModuleList still splits into one empty name, which gives a signature of
                // one module that requires all names to match.
                string strSelfList = dt.Rows[i]["ModuleList"].ToString().TrimEnd(';');
                string[] arrSelfList = strSelfList.Split(';');
                List<string> lstSelfModuleNames = new List<string>();
                lstSelfModuleNames.AddRange(arrSelfList);

                string strWinList = dt.Rows[i]["WinApis"].ToString().TrimEnd(';');
                string[] arrWinModuleNames = strWinList.Split(';');
                List<string> lstWinModuleNames = new List<string>();
                lstWinModuleNames.AddRange(arrWinModuleNames);

                RecordingScreenSoft recordingScreenSoft = new RecordingScreenSoft()
                {
                    SoftWareName = dt.Rows[i]["ProcessName"].ToString(),
                    lstSelfModuleNames = lstSelfModuleNames,
                    lstWinModuleNames = lstWinModuleNames,
                    Priority=System.Convert.ToInt32(dt.Rows[i]["BasePriority"])
                };
                lstRecordingScreenSoft.Add(recordingScreenSoft);
            }
            return lstRecordingScreenSoft;
        }
        #endregion

        #region 录屏特征提取
        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted SQL literal. Null is returned
        /// unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        private void SaveRecordingSoftFeature(string softwareName,int priority, string strSameDlls, string strMsDlls)
        {
            DBHelper dbhelper = new DBHelper();

            string strSQL = string.Format("select * from ScreenRecorderProcess where ProcessName='{0}'", EscapeSql(softwareName));
            dbhelper.DataClient.DAL.AddCommand(strSQL, "ScreenRecorderProcess");
            DataTable dt = dbhelper.DataClient.DAL.ExecuteToTable();
            // Resets the data layer so the select is not run again together with the insert or
            // update.
            dbhelper.DataClient.DAL.Init();
            // This is an upsert keyed on ProcessName: insert when no row exists, otherwise
            // overwrite the signature.
            if (dt.Rows.Count == 0)
            {
                strSQL = string.Format("insert into ScreenRecorderProcess(ProcessName,BasePriority,ModuleList,WinApis) values('{0}','{1}','{2}','{3}')", EscapeSql(softwareName), priority, EscapeSql(strSameDlls), EscapeSql(strMsDlls));
            }
            else
            {
                strSQL = string.Format("update ScreenRecorderProcess set BasePriority='{1}',ModuleList='{2}',WinApis='{3}' where ProcessName='{0}'", EscapeSql(softwareName), priority, EscapeSql(strSameDlls), EscapeSql(strMsDlls));
            }
            dbhelper.DataClient.DAL.AddCommand(strSQL);
            dbhelper.DataClient.DAL.Execute();
        }

        /// <summary>
        /// Builds a signature from a running process. Its own modules are the loaded DLLs whose
        /// names also appear in filePath. Windows modules are those whose company is "Microsoft
        /// Corporation". Returns "OK" or an error text.
        /// </summary>
        public string AnlysisRecordingSoft(string strSoftName,string recordingProcessName, string filePath)
        {
            Process process = null;
            string strSelfModules = string.Empty;
            string strFromWindowsModules = string.Empty;

            List<string> lstModuleNames = new List<string>();
            List<string> lstSoftDll = GetSoftDll(filePath);
            Process[] procs = System.Diagnostics.Process.GetProcesses();
            foreach (Process p in procs)
            {
                // The first process whose name matches, ignoring case, is used.
                if (p.ProcessName.Equals(recordingProcessName, StringComparison.OrdinalIgnoreCase))
                {
                    process = p;
                    break;
                }
            }

            if (process == null)
            {
                return "未找到该程序进程";
            }
            try
            {
                System.Diagnostics.ProcessModuleCollection modules = process.Modules;
                // As in the detector, index 0 is skipped, so the stored signature matches what is
                // compared later.
                for (int j = 1; j < modules.Count; j++)
                {
                    // Names are lower-cased to match the lower-case file names from GetSoftDll.
                    lstModuleNames.Add(modules[j].ModuleName.ToLower());
                    if (modules[j].FileVersionInfo.CompanyName == "Microsoft Corporation")
                    {
                        strFromWindowsModules += modules[j].ModuleName + ";";
                    }
                }
                foreach (string strValue in lstModuleNames)
                {
                    if (lstSoftDll.Contains(strValue))
                    {
                        strSelfModules += strValue + ";";
                    }
                }
                strSelfModules = strSelfModules.TrimEnd(';');
                strFromWindowsModules = strFromWindowsModules.TrimEnd(';');

            }
            catch (System.Exception)
            {
            }

            // If module reading failed, both lists are empty and nothing is saved.
            if (string.IsNullOrEmpty(strSelfModules) && string.IsNullOrEmpty(strFromWindowsModules))
            {
                return "分析错误";
            }

            SaveRecordingSoftFeature(strSoftName, process.BasePriority, strSelfModules, strFromWindowsModules);
            return "OK";
        }

        private List<string> GetSoftDll(string filePath)
        {
            List<string> lstSoftDll = new List<string>();

            // Only the top-level folder is scanned, not subfolders. A missing folder throws before
            // any process is examined.
            DirectoryInfo folder = new DirectoryInfo(filePath);
            foreach (FileInfo file in folder.GetFiles())
            {
                if (file.Extension.Equals(".dll", StringComparison.OrdinalIgnoreCase))
                {
                    string strItem = file.Name.ToLower();
                    if (!lstSoftDll.Contains(strItem))
                    {
                        lstSoftDll.Add(strItem);
                    }
                }
            }
            return lstSoftDll;
        }
        #endregion
    }
}
