/*
 * Holds process-wide static state shared between the login form and the rest of the client. This
 * state covers the service addresses derived from one base URL, the login name, the MD5 password
 * and the session token. UpdateAppUrl must run before any address property is read, otherwise
 * those properties are null. FrmLogin sets the name, password and token during login.
 */
using System;

namespace velreLin
{
    public class GlobalVariable
    {
        private static string _loginCheckUrl;
        private static string _validateTokenUrl;
        private static string _loginUrl;
        private static string _registerUrl;
        private static string _findPasswordUrl;
        private static string _loginName;
        private static string _password;
        private static string _token;
        /// <summary>
        /// 更新WEB应用地址，校验token用于单点登录
        /// </summary>
        /// <param name="url"></param>
        public static void UpdateAppUrl(string url)
        {
            // Trailing slashes are stripped before trailing backslashes. So "X/" becomes "X" and
            // yields "X/client/validateUser", but "X/\" keeps its slash, because only the final
            // run of backslashes is removed. A null url throws here.
            url = url.TrimEnd('/');
            url = url.TrimEnd('\\');
            // An empty or all-slash value leaves every address unchanged, which is null on the
            // first call.
            if (!string.IsNullOrEmpty(url))
            {
                LoginCheckUrl = string.Format("{0}/client/validateUser", url);
                ValidateTokenUrl = string.Format("{0}/client/token", url);
                LoginUrl = string.Format("{0}/client/login", url);
                RegisterUrl = string.Format("{0}/register.html", url);
                FindPasswordUrl = string.Format("{0}/findpassword", url);
            }
        }
        public static string LoginCheckUrl
        {
            get { return _loginCheckUrl; }
            set { _loginCheckUrl = value; }
        }

        public static string ValidateTokenUrl
        {
            get { return _validateTokenUrl; }
            set { _validateTokenUrl = value; }
        }
        public static string LoginUrl
        {
            get { return _loginUrl; }
            set { _loginUrl = value; }
        }
        public static string RegisterUrl
        {
            get { return _registerUrl; }
            set { _registerUrl = value; }
        }
        public static string FindPasswordUrl
        {
            get { return _findPasswordUrl; }
            set { _findPasswordUrl = value; }
        }
        public static string LoginName
        {
            get { return _loginName; }
            set { _loginName = value; }
        }

        public static string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        public static string Token
        {
            get { return _token; }
            set { _token = value; }
        }
    }
}
