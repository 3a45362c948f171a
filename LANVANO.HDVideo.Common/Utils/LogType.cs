namespace LANVANO.HDVideo.Common.Utils
{
    /// <summary>
    /// Log4net日志
    /// 
    /// 日志类型分类
    /// 2:调试 
    /// 3:系统异常
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// 调试
        /// </summary>
        Debugger = 2,

        /// <summary>
        /// 系统异常
        /// </summary>
        Error = 3
    }

}
