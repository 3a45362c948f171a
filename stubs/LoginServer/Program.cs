// Stand-in for the web application's sign-in: answers POST /client/validateUser on 127.0.0.1 with
// LoginResult's JSON, for the users of its users file (one "loginName:password" a line).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using LANVANO.HDVideo.Common.Utils;
using LANVANO.HDVideo.Model;

namespace LoginServer
{
    public class Program
    {
        /// <summary>LoginServer PORT [USERS_FILE]</summary>
        public static void Main(string[] args)
        {
            string usersFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.txt");
            Start(int.Parse(args[0]), usersFile);
            Console.WriteLine("Sign-in stand-in on http://127.0.0.1:{0}/", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts answering on a background thread.</summary>
        public static HttpListener Start(int port, string usersFile)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    Answer(listener.GetContext(), usersFile);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext context, string usersFile)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            if (request.HttpMethod != "POST" || request.Url.AbsolutePath != "/client/validateUser")
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }

            // The form, url-encoded. System.Web is left out: under Mono it replaces the process's
            // configuration system.
            Dictionary<string, string> form;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                form = reader.ReadToEnd().Split('&').Select(pair => pair.Split(new[] { '=' }, 2)).ToDictionary(
                    pair => Uri.UnescapeDataString(pair[0].Replace('+', ' ')),
                    pair => pair.Length > 1 ? Uri.UnescapeDataString(pair[1].Replace('+', ' ')) : string.Empty);
            }
            // The client posts the MD5 hex of the password.
            bool isValid = File.ReadAllLines(usersFile).Select(line => line.Split(new[] { ':' }, 2)).Any(user =>
                user.Length == 2 && form.ContainsKey("loginName") && form.ContainsKey("password") && user[0] == form["loginName"] && EncriptUtil.GetMD5String(user[1]) == form["password"]);
            LoginResult result = isValid
                ? new LoginResult { flag = true, token = Guid.NewGuid().ToString("N") }
                : new LoginResult { flag = false, errorMsg = "用户名或密码错误" };

            byte[] body = Encoding.UTF8.GetBytes(ConvertUtil.SerializeObject(result));
            response.ContentType = "application/json; charset=utf-8";
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
