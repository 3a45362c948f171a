/*
 * Defines a batched data access contract: commands are queued with AddCommand and then run
 * together by an Execute method. The two Query methods run a single statement and map its rows
 * onto new T objects.
 */
namespace LANVANO.HDVideo.DAL
{
    using System.Collections.Generic;
    using System.Data;

    public interface IDAL
    {
        void Init();
        bool AddCommand(string cmdText);
        bool AddCommand(string cmdText, string tableName);
        bool AddCommand(string cmdText, Dictionary<string, object> parameters);
        bool AddCommand(string cmdText, string tableName, Dictionary<string, object> parameters);
        bool ExecuteNoneQuery();
        DataSet Execute();
        /// <summary>
        /// isExecuteSuccess reports whether the whole batch ran without an exception.
        /// </summary>
        DataSet Execute(bool isWithTransaction, out bool isExecuteSuccess);
        DataTable ExecuteToTable();

        T QuerySingleModal<T>(string cmdText, Dictionary<string, object> parameters) where T : new();

        List<T> QueryModals<T>(string cmdText, Dictionary<string, object> parameters) where T : new();
    }
}
