/*
 * Encrypts and decrypts strings and files with Triple DES, using CBC mode and PKCS7 padding,
 * behind the IEncrypt interface. The constructor turns a seed into a 16-character key and an
 * 8-character IV cut from the seed's MD5 hex string. The KEY property reads or replaces that pair,
 * and every other method reads these two fields. The string methods carry ciphertext as Base64 of
 * ASCII text, while the file methods stream raw bytes from one path to another. Most failures are
 * logged through LogUtil and come back as an empty string or false.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

using LANVANO.HDVideo.Common.Utils;

namespace LANVANO.HDVideo.Common.Encrypt
{
    public class TripleDes : IEncrypt
    {
        #region IEncrypt 成员

        /// <summary>
        /// 16位密钥+8位初始化向量
        /// </summary>
        public string KEY
        {
            // Gives the 24-character form that the setter splits back, so reading KEY from one
            // instance and assigning it to another yields the same key and IV.
            get
            {
                return key + iv;
            }
            set
            {
                // A value shorter than 16 characters throws here. A 24-character value round-trips
                // exactly, while a 20-character value gives a key of characters 0–15 and an IV of
                // characters 12–19, so four characters are shared.
                key = value.Substring(0, 16);
                iv = value.Substring(value.Length - 8);
            }
        }

        private string key = string.Empty;//16位密钥
        private string iv = string.Empty;//8位初始化向量

        /// <summary>
        /// 构造函数（带一个种子字符串）
        /// </summary>
        /// <param name="strSeedString">种子字符串</param>
        public TripleDes(string strSeedString)
        {
            // GetMD5String gives 32 lowercase hex characters, so the key is the first 16 and the
            // IV the last 8; as ASCII these become a 16-byte (two-key) Triple DES key and an
            // 8-byte IV.
            string strMD5 = EncriptUtil.GetMD5String(strSeedString);
            key = strMD5.Substring(0, 16);
            iv = strMD5.Substring(strMD5.Length - 8);
        }


        /// <summary>
        /// 字符串加密，直接生成可显示字符（采用ASCII方式编码）.
        /// </summary>
        /// <param name="strInputString">输入的字符串</param>
        /// <returns>加密的字符串</returns>
        public string Encrypt(string strInputString)
        {
            TripleDESCryptoServiceProvider tdsp;
            try
            {
                tdsp = new TripleDESCryptoServiceProvider();
                // 设置加密密钥
                tdsp.Key = Encoding.ASCII.GetBytes(key);
                // 设置初始化向量
                tdsp.IV = Encoding.ASCII.GetBytes(iv);
                // 算法缺省是CBC
                tdsp.Mode = CipherMode.CBC;
                // PKCS7填充方式
                tdsp.Padding = PaddingMode.PKCS7;

                ICryptoTransform ct = tdsp.CreateEncryptor();
                // Characters outside ASCII become '?' here, so only ASCII text decrypts back
                // unchanged.
                byte[] buffer = Encoding.ASCII.GetBytes(strInputString);
                // PKCS7 always adds 1 to 8 bytes, so n input bytes give (n / 8 + 1) * 8 bytes
                // before Base64: "hello" gives 8 bytes and 12 Base64 characters, and an empty
                // string gives the same sizes.
                return Convert.ToBase64String(ct.TransformFinalBlock(buffer, 0, buffer.Length));
            }
            catch (Exception ex)
            {
                // Any failure here, a null input included, returns an empty string, which a
                // successful call never returns because its output always holds at least 8 bytes.
                LogUtil.WriteExceptionLog("TripleDes.Encrypt", ex);
                return string.Empty;
            }
        }


        /// <summary>
        /// 字符串解密方法
        /// </summary>
        /// <param name="strInputString">输入需要解码的字符串</param>
        /// <returns>解码后的字符串</returns>
        public string Decrypt(string strInputString)
        {
            // The setup is outside the try, so a key or IV of the wrong length, set through KEY,
            // throws to the caller instead of being logged.
            TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
            // 设置解密密钥
            tdsp.Key = Encoding.ASCII.GetBytes(key);
            // 设置初始化向量
            tdsp.IV = Encoding.ASCII.GetBytes(iv);
            // 算法缺省是CBC
            tdsp.Mode = CipherMode.CBC;
            // PKCS7填充方式
            tdsp.Padding = PaddingMode.PKCS7;
            ICryptoTransform ct = tdsp.CreateDecryptor();
            string strMsg = "";
            try
            {
                // Input that is not Base64, or a wrong key that in most cases fails the padding
                // check, is logged and gives an empty string.
                byte[] byteTemp = Convert.FromBase64String(strInputString);
                strMsg = Encoding.ASCII.GetString(ct.TransformFinalBlock(byteTemp, 0, byteTemp.Length));
            }
            catch (Exception ex)
            {
                LogUtil.WriteExceptionLog("TripleDes.Decrypt", ex);
            }
            return strMsg;
        }

        /// <summary>
        /// 加密文本文件
        /// </summary>
        /// <param name="strFromFile">需要加密的文件路径</param>
        /// <param name="strToFile">加密后保存的文件路径</param>
        /// <returns>是否加密成功</returns>
        public bool EncryptFile(string strFromFile, string strToFile)
        {
            //如果待加密的文件不存在返回false
            if (!File.Exists(strFromFile))
            {
                return false;
            }

            //如果加密后的文件已经存在则删除
            if (File.Exists(strToFile))
            {
                // Deletion happens before the try, so a target that cannot be deleted throws to
                // the caller instead of returning false.
                File.Delete(strToFile);
            }

            //采用TripleDES算法进行加密处理
            TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
            try
            {
                //设置加密密钥
                tdsp.Key = Encoding.UTF8.GetBytes(key);

                //设置初始化向量
                tdsp.IV = Encoding.UTF8.GetBytes(iv);

                //生成要加密支持文件的数据流
                using (FileStream fos = new FileStream(strToFile, FileMode.Create))
                {
                    //生成加密数据转换流
                    using (CryptoStream cs = new CryptoStream(fos, tdsp.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        //从待加密文件数据流中读取数据并进行加密
                        using (FileStream fis = new FileStream(strFromFile, FileMode.Open, FileAccess.Read))
                        {
                            byte[] byteArray = new byte[100];
                            long lngReadLength = 0;
                            long lngLength = fis.Length;
                            int intReadCount = 0;
                            while (lngReadLength < lngLength)
                            {
                                // Each call reads at most 100 bytes, and the loop stops once the
                                // length taken when the file was opened has been read.
                                intReadCount = fis.Read(byteArray, 0, 100);
                                cs.Write(byteArray, 0, intReadCount);
                                lngReadLength += intReadCount;
                            }
                        }
                        // Writes the last, padded block: a 100-byte file and a 96-byte file both
                        // become 104 bytes.
                        cs.FlushFinalBlock();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteExceptionLog("TripleDes.EncryptFile", ex);
                // The target created above is not removed, so after a false result it may hold
                // part of the output.
                return false;
            }
            finally
            {
                // This runs on both paths, before either return, and releases the provider
                // together with its key.
                tdsp.Clear();
            }

            return true;
        }

        /// <summary>
        /// 解密文本文件
        /// </summary>
        /// <param name="strFromFile">需要解密的文本文件</param>
        /// <param name="strToFile">解密后生成的文本文件</param>
        /// <returns>是否解密成功</returns>
        public bool DecryptFile(string strFromFile, string strToFile)
        {
            //判断加密的文件是否存在
            if (!File.Exists(strFromFile))
            {
                return false;
            }

            //如果解密后的文件已经生成则删除
            if (File.Exists(strToFile))
            {
                File.Delete(strToFile);
            }

            //采用TripleDES算法进行文件的解密
            TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
            try
            {
                //设置解密密钥
                tdsp.Key = Encoding.UTF8.GetBytes(key);

                //设置初始化向量
                tdsp.IV = Encoding.UTF8.GetBytes(iv);

                //生成解密后的数据写入的文件数据流
                using (FileStream fos = new FileStream(strToFile, FileMode.Create))
                {
                    //对数据进行解密
                    using (CryptoStream cs = new CryptoStream(fos, tdsp.CreateDecryptor(), CryptoStreamMode.Write))
                    {

                        //读取加密的文件数据流
                        using (FileStream fis = new FileStream(strFromFile, FileMode.Open, FileAccess.Read))
                        {
                            byte[] byteArray = new byte[100];
                            long lngReadLength = 0;
                            long lngLength = fis.Length;
                            int intReadCount = 0;
                            // This is the same chunked copy as in EncryptFile, but the bytes
                            // written pass through the decryptor.
                            while (lngReadLength < lngLength)
                            {
                                intReadCount = fis.Read(byteArray, 0, 100);
                                cs.Write(byteArray, 0, intReadCount);
                                lngReadLength += intReadCount;
                            }
                        }
                        // A wrong key, or a damaged or truncated file, usually fails padding
                        // removal here or during an earlier write, and the method returns false.
                        cs.FlushFinalBlock();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteExceptionLog("TripleDes.DecryptFile", ex);
                return false;
            }
            finally
            {
                tdsp.Clear();
            }
            return true;
        }
        #endregion

    }
}
