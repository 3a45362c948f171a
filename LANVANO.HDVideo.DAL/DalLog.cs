/*
 * Writes database errors to the log4net logger named "logerror" at Error level. Each entry joins
 * the failing SQL text, or a caller's message, with the exception message, separated by HTML line
 * breaks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LANVANO.HDVideo.DAL
{
    public class DalLog
    {
        private static readonly log4net.ILog dallog = log4net.LogManager.GetLogger("logerror");

        /// <summary>
        /// Each queued statement's text is followed by a break, then the exception message comes
        /// last; parameter values are not written.
        /// </summary>
        internal static void WriteDbLog(List<ExecuteSqlModal> lstSql, Exception ex)
        {
            StringBuilder sbSql = new StringBuilder();
            foreach (ExecuteSqlModal sqlModal in lstSql)
            {
                sbSql.Append(sqlModal.SqlText);
                sbSql.Append("</br>");
            }

            sbSql.Append(ex.Message);
            dallog.Error(sbSql.ToString());
        }

        internal static void WriteDbLog(string strErrorMessage, Exception ex)
        {
            dallog.Error(strErrorMessage + "<br/>" + ex.Message);
        }
    }
}
