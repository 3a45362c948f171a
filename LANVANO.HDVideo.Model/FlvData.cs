namespace LANVANO.HDVideo.Model
{
    /// <summary>
    /// Pairs an FLV file's full path with a byte array of header data held for that file.
    /// </summary>
    public class FlvData
    {
        /// <summary>
        /// FLV文件全路径
        /// </summary>
        public string FlvFullPath { get; set; }

        /// <summary>
        /// metadata
        /// </summary>
        public byte[] HeaderData { get; set; }
    }
}
