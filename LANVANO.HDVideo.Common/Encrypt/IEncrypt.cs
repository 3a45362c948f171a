namespace LANVANO.HDVideo.Common.Encrypt
{
    /// <summary>
    /// Contract for string and file encryption using a settable key; file methods report success as
    /// a bool instead of throwing, and the Encrypt output must be accepted by Decrypt with the same
    /// KEY.
    /// </summary>
    public interface IEncrypt
    {
        /// <summary>
        /// 密钥
        /// </summary>
        string KEY { get; set; }
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="strInputString">需加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        string Encrypt(string strInputString);
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="strInputString">需解密的字符串</param>
        /// <returns>解密后的字符串</returns>
        string Decrypt(string strInputString);
        /// <summary>
        /// 加密文件
        /// </summary>
        /// <param name="strFromFile">需要加密的文件路径及文件名</param>
        /// <param name="strToFile">加密后文件的路径及文件名</param>
        /// <returns>是否成功</returns>
        bool EncryptFile(string strFromFile, string strToFile);
        /// <summary>
        /// 解密文件
        /// </summary>
        /// <param name="strFromFile">需要解密的文件路径及文件名</param>
        /// <param name="strToFile">解密后文件的路径及文件名</param>
        /// <returns>是否成功</returns>
        bool DecryptFile(string strFromFile, string strToFile);
    }
}
