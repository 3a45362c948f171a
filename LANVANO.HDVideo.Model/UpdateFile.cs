namespace LANVANO.HDVideo.Model
{  
    /// <summary>
    /// Describes one file of an update: its name, path relative to the platform root, byte size and
    /// MD5 checksum, so a copy can be checked by size and hash.
    /// </summary>
    public class UpdateFile
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string OjectName { get; set; }

        /// <summary>
        /// 与平台根目录相对路径
        /// </summary>
        public string RelatedPath { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// 文件的Md5码
        /// </summary>
        public string ObjectMd5 { get; set; }
    }
}
