using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace LANVANO.HDVideo.Common.Utils
{
    public class HttpUtil
    {
        /// <summary>
        /// POST表单（UTF-8）并返回响应内容，失败时记录日志并返回空字符串
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="items">表单项</param>
        /// <param name="timeout">超时（毫秒）</param>
        public static string HttpPostResponseString(string url, Dictionary<string, string> items, int timeout)
        {
            try
            {
                string strData = string.Join("&", items.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
                byte[] data = Encoding.UTF8.GetBytes(strData);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.Timeout = timeout;
                request.ReadWriteTimeout = timeout;
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteExceptionLog("HTTP请求出错：" + url, ex);
                return string.Empty;
            }
        }
    }
}
