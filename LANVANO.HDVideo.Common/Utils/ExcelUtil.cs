/*
 * Moves DataTable data to and from spreadsheet files. Export writes tab-separated UTF-16 text, and
 * import reads an Excel sheet or a CSV file through the Jet or ACE OLE DB providers. Read failures
 * are logged and return an empty DataTable, and export writes nothing when the path check fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.IO;

namespace LANVANO.HDVideo.Common.Utils
{
    public  class ExcelUtil
    {
        /// <summary>
        ///  将datatable中的数据导出到指定格式的CSV文件中（保证EXCEL导出时不会修改编码汉字不乱码）
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="strFilePath"></param>
        public static void ExportTableToCSV(DataTable dt, string strFilePath)
        {
            // FileUtil decides whether the path can be used; on false the method returns without
            // writing anything.
            bool isCheckSuccess = FileUtil.CheckFilePath(strFilePath, true);

            if (!isCheckSuccess)
            {
                return;
            }
            FileStream fs = new FileStream(strFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            // UnicodeEncoding writes UTF-16 little-endian with a byte order mark.
            StreamWriter sw = new StreamWriter(fs, new UnicodeEncoding()); //哪种编码在excle中显示都不乱码

            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Column names are written as they are, without DelQuota, and every field, the
                // last one included, is followed by a tab.
                sw.Write(dt.Columns[i].ColumnName);
                sw.Write("\t");
            }
            sw.WriteLine("");

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // DBNull values print as empty fields, and every value loses the characters
                    // DelQuota removes.
                    sw.Write(DelQuota(dt.Rows[i][j].ToString()));
                    sw.Write("\t");
                }
                sw.WriteLine("");
            }
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// 读取Excel,CSV文件中指定工作表的数据 
        /// </summary>
        /// <param name="strFilePath">Excel完整路径</param>
        /// <param name="strSheetName">工作表名称</param>
        /// <returns>返回DataTable</returns>
        public static DataTable ReadExcel(string strFilePath, string strSheetName)
        {
            OleDbConnection conn = null;
            try
            {
                string connString = "";
                bool csvFlag = false;
                string tempFileName = strFilePath.Remove(0, strFilePath.LastIndexOf("\\") + 1);
                // The extension is the part after the first dot and must be lowercase.
                // "report.v2.xlsx" gives "v2" and "Data.XLS" gives "XLS", and neither matches a
                // case, so the empty connection string fails at Open and an empty table comes
                // back. A name with no dot throws and is handled the same way.
                switch (tempFileName.Split('.')[1])
                {
                    case "xls":
                        // HDR=Yes takes the first row as column names, and IMEX=1 opens the file
                        // in import mode.
                        connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFilePath +
                                   ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1;'";
                        break;
                    case "xlsx":
                        connString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strFilePath +
                                   ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1;'";
                        break;
                    case "csv":
                        // For text files the data source is the folder, up to and including the
                        // last backslash, and the file itself becomes the table.
                        connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                                   strFilePath.Remove(strFilePath.LastIndexOf("\\") + 1) +
                                   ";Extended Properties='Text;FMT=Delimited;HDR=YES;'";
                        csvFlag = true;
                        break;
                }

                conn = new OleDbConnection(connString);
                conn.Open();
                DataTable dtSheetName = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                // For a CSV, strSheetName must be the file name without its extension, since the
                // text driver names the table "name#csv"; an Excel sheet "Sheet1" becomes
                // "Sheet1$".
                strSheetName = (csvFlag) ? strSheetName + "#csv" : strSheetName + "$";

                // Removing "]" stops the name from closing the bracket early.
                string strExcel = "SELECT * FROM  [" + strSheetName.Replace("]", "") + "]";

                OleDbDataAdapter oleAdapter = new OleDbDataAdapter(strExcel, conn);

                DataSet resultDs = new DataSet();
                // The table is named "Sheet1" whatever was read, and it is the only table in the
                // DataSet.
                oleAdapter.Fill(resultDs, "Sheet1");
                conn.Close();
                return resultDs.Tables[0];
            }
            catch (Exception ex)
            {
                LogUtil.WriteExceptionLog("读取Excel数据出错", ex);
                return new DataTable();
            }
            finally
            {
                // Closes the connection on failure too; after a successful Close this does nothing.
                if (conn != null)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 导出到CSV文件时将字段中去掉一些特殊字符
        /// </summary>
        /// <param name="str">待导出的值</param>
        /// <returns>处理后的值</returns>
        private static string DelQuota(string str)
        {
            string result = str;
            // Removes every listed character, tab and line breaks included, so a value cannot add a
            // column or a row. "." goes too, so 3.14 exports as 314.
            string[] strQuota = { "~", "!", "@", "#", "$", "%", "^", "&", "*", "(", ")", "`", ";", "'", ",", ".", "/", ":", "/,", "<", ">", "?", "\t", "\r", "\n" };
            foreach (string tmpStr in strQuota)
            {
                // Each listed string is removed wherever it appears, so "a,b;c" becomes "abc".
                if (result.IndexOf(tmpStr) > -1)
                    result = result.Replace(tmpStr, "");
            }
            return result;
        }
    }
}
