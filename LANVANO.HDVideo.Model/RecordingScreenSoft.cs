using System.Collections.Generic;

namespace LANVANO.HDVideo.Model
{
    /// <summary>
    /// Describes one screen-recording program by display name, priority and two lists of process
    /// names; higher Priority ranks first, and a non-empty list must be matched strictly.
    /// </summary>
    public class RecordingScreenSoft
    {
        /// <summary>
        /// 纯文本软件名称，用于客户端界面显示用
        /// </summary>
        public string SoftWareName { get; set; }

        /// <summary>
        /// 优先级，数值越大，优先级越高
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// 特征1， 自己软件的进程名列表
        /// 若进程名列表不为空， 判断该软件是不是自己软件的条件时，需要严格按照进程名列表
        /// </summary>
        public List<string> lstSelfModuleNames { get; set; }

        /// <summary>
        /// 特征2， 安装程序的进程名进程名列表
        /// 若进程名列表不为空， 判断该软件是不是自己软件的条件时，需要严格按照进程名列表
        /// </summary>
        public List<string> lstWinModuleNames { get; set; }
    }
}
