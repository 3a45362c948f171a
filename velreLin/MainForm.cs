using CefSharp.WinForms;
using LANVANO.HDVideo.Business.AntirecordingScreen;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace velreLin
{
    /// <summary>
    /// 主窗体：以浏览器打开注册、找回密码或登录后的页面，登录后运行防录屏检查
    /// </summary>
    public class MainForm : Form
    {
        private Form frmLogin;
        private ChromiumWebBrowser browser;
        private Label lblMessage = new Label();
        private AntirecordingScreenService antirecordingScreenService;

        public MainForm(Form frmLogin, string operation)
        {
            this.frmLogin = frmLogin;
            Text = "手术在线";
            Size = new Size(1024, 768);
            StartPosition = FormStartPosition.CenterScreen;

            string url;
            switch (operation)
            {
                case "register":
                    url = GlobalVariable.RegisterUrl;
                    break;
                case "findPassword":
                    url = GlobalVariable.FindPasswordUrl;
                    break;
                default:
                    url = string.Format("{0}?loginName={1}&token={2}", GlobalVariable.LoginUrl, Uri.EscapeDataString(GlobalVariable.LoginName), Uri.EscapeDataString(GlobalVariable.Token));
                    break;
            }
            browser = new ChromiumWebBrowser(url);
            browser.Dock = DockStyle.Fill;
            lblMessage.Dock = DockStyle.Bottom;
            lblMessage.ForeColor = Color.Red;
            Controls.Add(browser);
            Controls.Add(lblMessage);

            if (operation == "login")
            {
                antirecordingScreenService = AntirecordingScreenService.Instance(5000);
                antirecordingScreenService.OnShowMessage += ShowMessage;
                antirecordingScreenService.Start();
            }
        }

        /// <summary>
        /// 显示检查结果，空字符串表示检查通过
        /// </summary>
        private void ShowMessage(string message)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(() => lblMessage.Text = message));
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (antirecordingScreenService != null)
            {
                antirecordingScreenService.OnShowMessage -= ShowMessage;
                antirecordingScreenService.Stop();
            }
            base.OnFormClosed(e);
            frmLogin.Show();
        }
    }
}
