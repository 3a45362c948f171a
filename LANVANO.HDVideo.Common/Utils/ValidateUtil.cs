using System.Text.RegularExpressions;

namespace LANVANO.HDVideo.Common.Utils
{
    /// <summary>
    /// 字符串格式校验
    /// </summary>
    public class ValidateUtil
    {
        /// <summary>
        /// 是否正整数（只含数字且大于0）
        /// </summary>
        public static bool IsPositiveInteger(string strInputString)
        {
            return Regex.IsMatch(strInputString, "^[0-9]*[1-9][0-9]*$");
        }

        /// <summary>
        /// 是否操作码（只含字母和数字）
        /// </summary>
        public static bool IsOperatioinCode(string strInputString)
        {
            return Regex.IsMatch(strInputString, "^[A-Za-z0-9]+$");
        }
    }
}
