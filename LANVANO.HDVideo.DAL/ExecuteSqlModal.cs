using System.Collections.Generic;
using System.Data;

namespace LANVANO.HDVideo.DAL
{
    /// <summary>
    /// 待执行的SQL语句及其参数
    /// </summary>
    public class ExecuteSqlModal
    {
        /// <summary>
        /// SQL语句对应的数据表名称 主要用于日志
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// 需要执行的SQL语句
        /// </summary>
        public string SqlText { get; set; }

        /// <summary>
        /// 存储者SQL语句的参数
        /// </summary>
        public List<IDataParameter> Parameters { get; set; }

    }
}
