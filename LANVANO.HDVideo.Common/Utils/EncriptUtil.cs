/*
 * Produces hex digests: MD5 of a string under a chosen encoding, MD5 of a file read in chunks, and
 * SHA-1 of a UTF-8 string. The string digests are lowercase and the file digest is uppercase, so
 * comparisons across them must ignore case. TripleDes builds its key and IV from GetMD5String, so
 * any change to that output changes every key derived from a seed.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace LANVANO.HDVideo.Common.Utils
{
    public class EncriptUtil
    {
        /// <summary>
        /// 获取字符串的MD5,(使用UTF8编码)
        /// </summary>
        /// <param name="strInputString">原始字符串</param>
        /// <returns>MD5结果</returns>
        public static string GetMD5String(string strInputString)
        {
            return GetMD5String(strInputString, Encoding.UTF8);
        }

        /// <summary>
        /// 获取字符串的MD5
        /// </summary>
        /// <param name="strInputString"></param>
        /// <param name="encoding">使用的字符编码</param>
        /// <returns>MD5结果</returns>
        public static string GetMD5String(string strInputString, Encoding encoding)
        {
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            // A null input or a null encoding throws here.
            byte[] data = encoding.GetBytes(strInputString);
            byte[] md5Result = md5Hasher.ComputeHash(data);

            string strResult = string.Empty;
            for (int i = 0; i < md5Result.Length; i++)
            {
                // Each byte gives two lowercase hex digits, 0x0A as "0a", so the 16-byte hash
                // becomes 32 characters.
                strResult += md5Result[i].ToString("x2");
            }
            return strResult;
        }

        /// <summary>
        /// 计算文件的Md5值
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static string GetFileMd5(string strFileName)
        {
            if (!File.Exists(strFileName))
            {
                // A missing file returns an empty string rather than throwing.
                return string.Empty;
            }

            // Files are hashed 8 MiB at a time, so a 20 MiB file takes reads of 8, 8 and 4 MiB:
            // two TransformBlock calls, then TransformFinalBlock.
            byte[] buffer = new byte[1024 * 1024 * 8];
            int readLen = 0;
            MD5 md5 = new MD5CryptoServiceProvider();
            // FileShare.ReadWrite lets the file be opened even while another handle has it open
            // for writing.
            using (FileStream fileStream = File.Open(strFileName, System.IO.FileMode.Open,
                                                     System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                while ((readLen = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    // 如果读取文件流的当前位置小于总长度的话, 那么说明还没读取到文件的末尾.
                    if (fileStream.Position < fileStream.Length)
                    {
                        byte[] outBuffer = new byte[buffer.Length];
                        md5.TransformBlock(buffer, 0, readLen, outBuffer, 0);
                    }
                    else
                        md5.TransformFinalBlock(buffer, 0, readLen); //最后一次读取文件剩下的字节数并进行计算.
                }

                // An empty file gives no read, so its hash is closed here.
                if (fileStream.Length == 0)
                {
                    md5.TransformFinalBlock(buffer, 0, 0);
                }
            }

            // Hash is available only after TransformFinalBlock, which either the last read or the
            // empty-file case has called.
            byte[] bytes = md5.Hash;
            StringBuilder tmpMd5 = new StringBuilder(32);
            foreach (byte b in bytes)
            {
                // Uppercase here, unlike GetMD5String.
                tmpMd5.Append(b.ToString("X2"));
            }
            return tmpMd5.ToString();
        }


        /// <summary>
        /// SHA1加密字符串
        /// </summary>
        /// <param name="strInputString">源字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string GetSHA1String(string strInputString)
        {
            SHA1 sha1 = new SHA1CryptoServiceProvider();
            byte[] inputByteArray = Encoding.UTF8.GetBytes(strInputString);
            byte[] resultByteArray = sha1.ComputeHash(inputByteArray);
            // BitConverter gives "AB-CD-..."; lowercasing and removing the dashes leaves 40
            // lowercase hex characters.
            return BitConverter.ToString(resultByteArray).ToLower().Replace("-", "");
        }
    }
}
