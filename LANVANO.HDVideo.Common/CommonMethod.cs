using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LANVANO.HDVideo.Common.Utils;

namespace LANVANO.HDVideo.Common
{
    /// <summary>
    /// Static helpers for HTML-style character entities, Unix timestamps and bringing a form to the
    /// front.
    /// </summary>
    public class CommonMethod
    {
        /// <summary>
        /// 字符串转换成Unicode
        /// </summary>
        /// <param name="strInputString">输入的字符串</param>
        /// <returns>输出的字符串</returns>
        public static string ConvertToUnicodeString(string strInputString)
        {
            // Each UTF-16 code unit becomes a decimal entity, so "A" gives "&#65;" and "中" gives
            // "&#20013;". A character outside the BMP gives two entities. Empty input gives an
            // empty string, and a null input throws.
            StringBuilder builder = new StringBuilder();
            foreach (char c in strInputString)
            {
                builder.Append("&#");
                builder.Append(Convert.ToInt32(c));
                builder.Append(";");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Unicode字符串转化成一般字符串
        /// </summary>
        /// <param name="strInputString">输入的字符串</param>
        /// <returns>输出的字符串</returns>
        public static string ConvertToString(string strInputString)
        {
            StringBuilder builder = new StringBuilder();
            string pattern = "&#(?:.|\\n)*?;";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(strInputString);
            foreach (Match match in matches)
            {
                builder.Append((char)Convert.ToInt32(match.Value.Substring(2, match.Value.Length - 3)));
            }
            return builder.ToString();
        }

        /// <summary>
        /// UNIX时间转换为Datetime
        /// </summary>
        /// <param name="d"> unix时间戳 </param>
        /// <returns></returns>
        public static DateTime ConvertFromUnixTimestamp(double d)
        {
            return ConvertUtil.ConvertFromUnixTimestamp(d);
        }

        /// <summary>
        /// DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time"> DateTime时间格式</param>
        /// <returns>Unix时间戳格式</returns>
        public static double ConvertToUnixTimestamp(DateTime time)
        {
            return ConvertUtil.ConvertToUnixTimestamp(time);
        }

        /// <summary>
        /// 窗体最前端显示操作
        /// </summary>
        /// <param name="Frm"></param>
        public static void BringFormTopMost(Form Frm)
        {
            // 0x0010 is SWP_NOACTIVATE, so the form goes above other windows without taking focus.
            // Its current bounds are passed, so it does not move.
            int HWND_TOPMOST = -1, SW_SHOWNOACTIVATE = 4, uFlags = 0x0000 | 0x0010;
            try
            {
                WinAPI.ShowWindow(Frm.Handle, SW_SHOWNOACTIVATE);
                WinAPI.SetWindowPos(Frm.Handle.ToInt32(), HWND_TOPMOST, Frm.Left, Frm.Top, Frm.Width, Frm.Height, (uint)uFlags);
            }
            catch (Exception ex)
            {
                // Failures are only logged and the caller is not told.
                LogUtil.WriteExceptionLog("窗体最前端显示异常", ex);
            }
        }
    }
}
