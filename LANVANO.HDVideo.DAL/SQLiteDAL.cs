/*
 * Runs SQL against a SQLite file. Commands are queued by AddCommand and run in order by Execute,
 * which fills a DataSet with the results of the queries. ExecuteToTable and ExecuteNoneQuery both
 * go through Execute. QueryModals and QuerySingleModal instead run one statement directly and map
 * each row onto a T by reflection in FillSingleModal. Every operation opens its own connection and
 * logs exceptions through DalLog instead of throwing them, so callers see failure only as a false
 * flag or as empty or partial results.
 */
namespace LANVANO.HDVideo.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Reflection;

    public class SQLiteDAL : IDAL
    {
        /// <summary>
        /// Pending batch shared by AddCommand and Execute; it is emptied after every Execute and
        /// also by both Query methods, which drops any commands still queued.
        /// </summary>
        private List<ExecuteSqlModal> lstSql = new List<ExecuteSqlModal>();
        private string strConnectionString = string.Empty;

        /// <summary>
        /// Both constructors point at "prisalin.dat" in the current working directory, so the file used
        /// depends on where the process was started.
        /// </summary>
        public SQLiteDAL()
        {
            string dbPath = System.IO.Path.Combine(Environment.CurrentDirectory, "prisalin.dat");

            this.strConnectionString = "Data Source=" + dbPath;
        }

        public SQLiteDAL(string strDBCode)
        {
            string dbPath = System.IO.Path.Combine(Environment.CurrentDirectory, "prisalin.dat");
            this.strConnectionString = "Data Source=" + dbPath;
        }

        public void Init()
        {
            // The list is cleared and then replaced, so any earlier reference to it is left empty.
            this.lstSql.Clear();
            this.lstSql = new List<ExecuteSqlModal>();
        }

        public bool AddCommand(string cmdText)
        {
            return this.AddCommand(cmdText, string.Empty);
        }

        public bool AddCommand(string cmdText, string tableName)
        {
            return AddCommand(cmdText, tableName, null);
        }

        public bool AddCommand(string cmdText, Dictionary<string, object> parameters)
        {
            return this.AddCommand(cmdText, string.Empty, parameters);
        }

        /// <summary>
        /// An empty tableName marks the command as a non-query; a non-empty one makes Execute
        /// return its rows as a DataTable with that name. It always returns true, because nothing
        /// runs until Execute.
        /// </summary>
        public bool AddCommand(string cmdText, string tableName, Dictionary<string, object> parameters)
        {
            ExecuteSqlModal sqlM = new ExecuteSqlModal()
            {
                SqlText = cmdText,
                TableName = tableName
            };

            if (parameters != null)
            {
                List<IDataParameter> pars = new List<IDataParameter>();

                foreach (KeyValuePair<string, object> pair in parameters)
                {
                    // Dictionary keys are used as the parameter names exactly as given, so they
                    // must match the placeholders in cmdText.
                    SQLiteParameter parameter = new SQLiteParameter(pair.Key, pair.Value);

                    pars.Add(parameter);
                }

                sqlM.Parameters = pars;
            }

            this.lstSql.Add(sqlM);

            return true;
        }

        public DataSet Execute()
        {
            bool isExecuteSuccess = true;
            // Runs without a transaction and discards the success flag.
            return Execute(false, out isExecuteSuccess);
        }

        public DataSet Execute(bool isWithTransaction, out bool isExecuteSuccess)
        {
            isExecuteSuccess = true;

            // Returned even on failure, holding the tables filled before the error.
            DataSet ds = new DataSet();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(this.strConnectionString))
                {
                    conn.Open();
                    SQLiteTransaction tran = null;
                    if (isWithTransaction)
                    {
                        tran = conn.BeginTransaction();
                    }

                    // One command object is reused for the whole batch, so its text and parameters
                    // are replaced for each queued statement.
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        for (int i = 0; i < this.lstSql.Count; i++)
                        {
                            // Example: AddCommand("UPDATE ...") runs through ExecuteNonQuery,
                            // while AddCommand("SELECT ...", "Users") adds a table named "Users"
                            // to the DataSet.
                            bool isNonQuery = string.IsNullOrEmpty(this.lstSql[i].TableName);
                            cmd.CommandText = this.lstSql[i].SqlText;
                            if (lstSql[i].Parameters != null)
                            {
                                foreach (IDataParameter par in lstSql[i].Parameters)
                                {
                                    cmd.Parameters.Add(par);
                                }
                            }

                            if (isNonQuery)
                            {
                                cmd.Transaction = tran;
                                cmd.ExecuteNonQuery();
                            }
                            else
                            {
                                var dataAdapter = new SQLiteDataAdapter(cmd);
                                var dtResult = new DataTable(this.lstSql[i].TableName);
                                dataAdapter.Fill(dtResult);

                                ds.Tables.Add(dtResult);
                            }

                            // Parameters are removed so they do not carry over to the next
                            // statement on the reused command.
                            cmd.Parameters.Clear();
                        }
                    }

                    if (isWithTransaction)
                    {
                        // Reached only after every statement ran; an exception jumps to the catch
                        // and skips the commit.
                        tran.Commit();
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                isExecuteSuccess = false;
                DalLog.WriteDbLog(lstSql, ex);  
            }
            

            // The batch is cleared after both success and failure, so a failed batch must be
            // queued again before it can be retried.
            this.lstSql.Clear();

            return ds;
        }

        public DataTable ExecuteToTable()
        {
            bool isExecuteSuccess = true;
            DataSet ds = this.Execute(false, out isExecuteSuccess);
            if (ds.Tables.Count > 0)
            {
                // Only the first query's table is returned. With no queries, or on failure before
                // any rows were read, an empty table is returned, and the success flag is ignored.
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }

        public bool ExecuteNoneQuery()
        {
            bool isExecuteSuccess = true;
            this.Execute(false, out isExecuteSuccess);

            // False when any statement threw; the error has already been logged.
            return isExecuteSuccess;
        }

        /// <summary>
        /// Maps each row onto a new T by matching public property names to column names. On error
        /// it returns the rows read so far, and strSql is logged.
        /// </summary>
        public List<T> QueryModals<T>(string strSql, Dictionary<string, object> parameters) where T : new()
        {
            List<T> modals = new List<T>();
			
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(this.strConnectionString))
                using (SQLiteCommand cmd = new SQLiteCommand(strSql, conn))
                {
                    if (parameters != null)
                    {
                        foreach (KeyValuePair<string, object> pervalue in parameters)
                        {
                            SQLiteParameter par = new SQLiteParameter(pervalue.Key, pervalue.Value);
                            cmd.Parameters.Add(par);
                        }
                    }

                    conn.Open();
                    SQLiteDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        // A reference type gets a new instance and a value type starts from its
                        // default value, so every row maps onto a fresh object.
                        T modal = default(T) == null ? new T() : default(T);
                        this.FillSingleModal(reader, ref modal);
                        modals.Add(modal);
                    }

                    reader.Close();
                }
            }
            catch(Exception ex)
            {
              // On error the rows mapped before the exception are still returned; an empty list
              // can mean either no rows or a failure.
              DalLog.WriteDbLog(strSql, ex);
            }
            

            this.lstSql.Clear();

            return modals;
        }

        public T QuerySingleModal<T>(string strSql, Dictionary<string, object> parameters) where T : new()
        {
            T modal = default(T);
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(this.strConnectionString))
                using (SQLiteCommand cmd = new SQLiteCommand(strSql, conn))
                {
                    if (parameters != null)
                    {
                        foreach (KeyValuePair<string, object> pervalue in parameters)
                        {
                            SQLiteParameter par = new SQLiteParameter(pervalue.Key, pervalue.Value);
                            cmd.Parameters.Add(par);
                        }
                    }

                    conn.Open();
                    SQLiteDataReader reader = cmd.ExecuteReader();
                    // Every row overwrites modal, so with several rows the last one wins. With no
                    // rows, default(T) is returned, which is null for a reference type.
                    while (reader.Read())
                    {
                        modal = (default(T) == null) ? new T() : default(T);
                        this.FillSingleModal(reader, ref modal);
                    }

                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                // On error modal keeps whatever was set before the exception, possibly default(T).
                DalLog.WriteDbLog(strSql, ex);
            }
            

            this.lstSql.Clear();

            return modal;
        }

        private void FillSingleModal<T>(SQLiteDataReader reader, ref T modal)
        {
            // Properties are set on one boxed copy, which goes back into modal at the end, so a
            // struct T is filled too.
            object boxedModal = modal;

            Type type = typeof(T);
            // Only public instance properties are mapped, and each one needs a result column with
            // the same name.
            PropertyInfo[] propertyInfos = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo pInfo in propertyInfos)
            {
                string proName = pInfo.Name;
                try
                {
                    Type valueType = pInfo.PropertyType;
                    if (valueType.IsEnum)
                    {
                        if (reader[proName] != DBNull.Value)
                        {
                            // The parse is case-sensitive and accepts a member name or a number
                            // held as text, so "Active" or "2" both work for an enum that has
                            // them.
                            pInfo.SetValue(boxedModal, Enum.Parse(valueType, reader[proName].ToString(), false), null);
                        }
                    }
                    else
                    {
                        var curValue = reader[proName];
                        if (curValue != DBNull.Value)
                        {
                            // The column value is converted to the property's type, so an INTEGER
                            // column (Int64) fills an int property.
                            pInfo.SetValue(boxedModal, Convert.ChangeType(curValue, valueType), BindingFlags.SetField | BindingFlags.SetProperty, null, null, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure for one property, such as a missing column or an incompatible
                    // value, is logged and skipped. That property keeps its prior value and the
                    // other properties are still filled.
                    DalLog.WriteDbLog(string.Format("{0}表中转换{1}命名的列出错.", type.Name, proName), ex);
                }
            }

            // Copies the filled boxed object back, so the caller's variable sees the changes for
            // both class and struct types.
            modal = (T)boxedModal;
        }
    }
}
