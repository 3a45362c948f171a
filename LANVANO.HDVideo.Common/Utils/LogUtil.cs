using System;

namespace LANVANO.HDVideo.Common.Utils
{
    /// <summary>
    /// 异常日志，写入log4net中名为"logerror"的日志
    /// </summary>
    public class LogUtil
    {
        private static readonly log4net.ILog errorLog = log4net.LogManager.GetLogger("logerror");

        /// <summary>
        /// 记录异常日志
        /// </summary>
        /// <param name="strMessage">异常说明</param>
        /// <param name="ex">异常</param>
        public static void WriteExceptionLog(string strMessage, Exception ex)
        {
            errorLog.Error(strMessage, ex);
        }
    }
}
