using LANVANO.HDVideo.Common;
using LANVANO.HDVideo.DAL;
using LANVANO.HDVideo.Model;
using System;
using System.Data;

namespace LANVANO.HDVideo.Business
{
    /// <summary>
    /// 数据操作帮助类
    /// </summary>
    public class DBHelper
    {
        private DataAccessHelper dataClient;
        public DataAccessHelper DataClient
        {
            get { return dataClient; }
            set { dataClient = value; }
        }

        /// <summary>
        /// Connection code used by the parameterless constructor.
        /// </summary>
        private string dbcode = "velrelin";

        public DBHelper()
        {
            DataClient = new DataAccessHelper(dbcode);
            // Init is called before any AddCommand so the data layer starts with no leftover
            // commands.
            DataClient.DAL.Init();
        }

        public DBHelper(string strConnectionCode)
        {
            DataClient = new DataAccessHelper(strConnectionCode);
            DataClient.DAL.Init();
        }

        /// <summary>
        /// 查询对应的最大id
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strColumnName"></param>
        /// <returns></returns>
        public int QueryMaxPrimaryKey_MySql(string strTableName, string strColumnName)
        {
            // Defaults to 1 when no row comes back.
            int maxId = 1;
            // Returns the largest value plus one, or 1 for an empty table. The table and column
            // names are inserted into the SQL text as given.
            string strSql = "SELECT ifnull(MAX(" + strColumnName + "),0)+1 AS MAXID FROM " + strTableName;
            this.DataClient.DAL.AddCommand(strSql, "maxid");
            DataTable dt = this.DataClient.DAL.ExecuteToTable();

            if (dt.Rows.Count > 0)
            {
                maxId = System.Convert.ToInt32(dt.Rows[0][0]);
            }
            return maxId;
        }
    }
}
