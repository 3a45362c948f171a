/*
 * Shows a borderless login window that checks the entered name and password against a web service
 * on a BackgroundWorker. On success it stores the returned token in GlobalVariable and opens
 * MainForm. Load reads the AppUrl setting into GlobalVariable and wires the worker's handlers, so
 * a login can only start after Load. BeginLogin checks the input and starts the worker; bw_DoWork
 * posts the credentials and deserializes a LoginResult; bw_RunWorkerCompleted shows the outcome on
 * the UI thread. Because there is no system frame, the header panel drags the window, Paint clips
 * stepped corners, and two links replace the caption buttons.
 */
using CefSharp;
using velreLin.CustomerCtrl;
using velreLin.Properties;
using LANVANO.HDVideo.Common.Utils;
using LANVANO.HDVideo.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace velreLin
{
    public partial class FrmLogin : Form
    {

        /// <summary>
        /// Only one login request runs at a time, because BeginLogin checks IsBusy before each
        /// RunWorkerAsync.
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();
        /// <summary>
        /// Cursor position inside the header panel when the button went down; logpanel_MouseMove
        /// uses it as the drag anchor.
        /// </summary>
        Point m_DownPoint;

        public FrmLogin()
        {
            InitializeComponent();
            // With the frame removed, the form has to supply its own dragging, close, minimize and
            // corner shape, as done below.
            FormBorderStyle = FormBorderStyle.None;
            btnClose.TabStop = false;
            btnMin.TabStop = false;
            btnFindPassword.TabStop = false;
            // User painting with double buffering reduces flicker while the form repaints and
            // resets its region.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }
        /// <summary>
        ///  不闪烁效果
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // The extra extended-style bit is added only on OS major version 6 or later; older
                // systems get the base parameters unchanged.
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    CreateParams cp = base.CreateParams;
                    cp.ExStyle |= 0x02000000;
                    return cp;
                }
                return base.CreateParams;
            }
        }
        private void FrmLogin_Load(object sender, EventArgs e)
        {
            lblErrorMessage.Text = "";
            // Requires an AppUrl entry in the application settings; if the entry is absent, the
            // indexer yields null and ToString throws, which stops Load.
            string url = System.Configuration.ConfigurationManager.AppSettings["AppUrl"].ToString();
            GlobalVariable.UpdateAppUrl(url);
            // The handlers are attached once, here, so BeginLogin must not run before Load.
            bw.DoWork += bw_DoWork;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
        }

        private void InitImages()
        {
            btnClose.Image = null;
            btnMin.Image = null;
            btnClose.BackgroundImageLayout = ImageLayout.Stretch;
            btnMin.BackgroundImageLayout = ImageLayout.Stretch;
            btnClose.BackgroundImage = Resources.Close;
            btnMin.BackgroundImage = Resources.Min;
        }
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            // The login form is hidden, not closed, and it is passed to MainForm together with the
            // page mode.
            MainForm frm = new MainForm(this, "register");
            frm.Show();
            this.Hide();
        }

        /// <summary>
        /// 找回密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFindPassword_Click(object sender, EventArgs e)
        {
            MainForm frm = new MainForm(this, "findPassword");
            frm.Show();
            this.Hide();
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            BeginLogin();
        }
        /// <summary>
        /// 登录回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPassword_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the password box submits the form along the same path as the login button.
            if (e.KeyCode == Keys.Return)
            {
                BeginLogin();
            }
        }
        /// <summary>
        /// 开始登陆
        /// </summary>
        private void BeginLogin()
        {
            // Guards both Enter and click, since a second RunWorkerAsync while the worker is still
            // running would throw InvalidOperationException.
            if (bw.IsBusy)
            {
                return;
            }
            // The placeholder text counts as an empty name, because the designer starts the box
            // with that exact text.
            if (string.IsNullOrEmpty(txtLoginName.Text.Trim()) || txtLoginName.Text.Trim() == "请输入您的用户名")
            {
                this.lblErrorMessage.Text = "用户名不能为空";
                return;
            }
            else if (string.IsNullOrEmpty(txtPassword.Text.Trim()))
            {
                this.lblErrorMessage.Text = "密码不能为空";
                return;
            }
            else
            {
                GlobalVariable.LoginName = txtLoginName.Text.Trim();
                // Stores the MD5 of the trimmed password. The worker receives the plain trimmed
                // password and hashes it again itself, so both values match.
                GlobalVariable.Password = EncriptUtil.GetMD5String(txtPassword.Text.Trim());
                bw.RunWorkerAsync(txtPassword.Text.Trim());
                // Re-enabled in bw_RunWorkerCompleted whatever the outcome.
                btnLogin.Enabled = false;

            }

        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (bw != null && bw.CancellationPending)
                this.bw.CancelAsync();

            // CefSharp is shut down before the form closes; Environment.Exit then ends the process
            // with code 0, even if other forms are only hidden.
            Cef.Shutdown();
            Close();
            Environment.Exit(0);
        }

        /// <summary>
        /// 最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 登录完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnLogin.Enabled = true;
            // A null result means the post and deserialization produced no LoginResult, and this
            // case is reported to the user as a timeout.
            if (e.Result == null)
            {
                ShowMessage("登录超时，请检查网络后重试！");
            }
            else
            {
                LoginResult response = e.Result as LoginResult;
                // On success, the token is kept in GlobalVariable for later calls, the message is
                // cleared, and MainForm opens in login mode.
                if (response.flag)
                {
                    ShowMessage("");
                    GlobalVariable.Token = response.token;
                    MainForm frm = new MainForm(this, "login");
                    frm.Show();
                    this.Hide();
                }
                else
                {
                    // The server's errorMsg is shown as received.
                    ShowMessage(response.errorMsg);
                }
            }
        }
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread; ShowMessage passes the text over to the UI thread.
            ShowMessage("登录中，请稍后...");
            // The text boxes belong to the UI thread: the name and password come from BeginLogin.
            string username = GlobalVariable.LoginName;
            string password = (string)e.Argument;
            password = EncriptUtil.GetMD5String(password);
            Dictionary<string, string> paraItems = new Dictionary<string, string>();
            paraItems.Add("loginName", username);
            paraItems.Add("password", password);
            // Posts loginName and the MD5 password to the validateUser address built by
            // UpdateAppUrl, with 10000 passed as the timeout argument.
            string result = HttpUtil.HttpPostResponseString(GlobalVariable.LoginCheckUrl, paraItems, 10000);
            LoginResult response = ConvertUtil.DeserializeJsonToObject<LoginResult>(result);
            e.Result = response;
        }

        private void ShowMessage(string message)
        {
            // BeginInvoke queues the update without waiting, so this works from both the worker
            // thread and the UI thread; the form's handle must already exist.
            this.BeginInvoke(new Action(() =>
            {
                lblErrorMessage.Text = message;
            }));
        }

        private void logpanel_MouseDown(object sender, MouseEventArgs e)
        {
            // These coordinates are relative to logpanel, not to the screen.
            this.m_DownPoint = new Point(e.X, e.Y);

        }

        private void logpanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Moves the form by the cursor's offset from the anchor. For example, with the
                // button pressed at (100, 40), a move to (110, 35) shifts the form 10 right and 5
                // up, which puts the cursor back at (100, 40) in the panel.
                Location = new Point(Location.X + e.X - this.m_DownPoint.X, Location.Y + e.Y - this.m_DownPoint.Y);
            }
        }

        private void FrmLogin_Paint(object sender, PaintEventArgs e)
        {
            Form form = (sender as Form);
            // Builds a 36-point outline that steps each corner in by 5, 3, 2 and 1 pixels from the
            // edges, clockwise from the top-left. For a form 496 wide, the top edge runs from (5,
            // 0) to (491, 0).
            List<Point> polygon = new List<Point>();
            int width = form.Width;
            int height = form.Height;
            polygon.Add(new Point(0, 5));//1
            polygon.Add(new Point(1, 5));//2
            polygon.Add(new Point(1, 3));//3
            polygon.Add(new Point(2, 3));//4

            polygon.Add(new Point(2, 2));//5
            polygon.Add(new Point(3, 2));//6
            polygon.Add(new Point(3, 1));//7
            polygon.Add(new Point(5, 1));//8
            polygon.Add(new Point(5, 0));//9

            polygon.Add(new Point(width - 5, 0));//1
            polygon.Add(new Point(width - 5, 1));//2
            polygon.Add(new Point(width - 3, 1));//3
            polygon.Add(new Point(width - 3, 2));//4
            polygon.Add(new Point(width - 2, 2));//5
            polygon.Add(new Point(width - 2, 3));//6
            polygon.Add(new Point(width - 1, 3));//7
            polygon.Add(new Point(width - 1, 5));//8
            polygon.Add(new Point(width, 5));//9

            polygon.Add(new Point(width, height - 5));//1
            polygon.Add(new Point(width - 1, height - 5));//2
            polygon.Add(new Point(width - 1, height - 3));//3
            polygon.Add(new Point(width - 2, height - 3));//4
            polygon.Add(new Point(width - 2, height - 2));//5
            polygon.Add(new Point(width - 3, height - 2));//6
            polygon.Add(new Point(width - 3, height - 1));//7
            polygon.Add(new Point(width - 5, height - 1));//8
            polygon.Add(new Point(width - 5, height));//9

            polygon.Add(new Point(5, height));//1
            polygon.Add(new Point(5, height - 1));//2
            polygon.Add(new Point(3, height - 1));//3
            polygon.Add(new Point(3, height - 2));//4
            polygon.Add(new Point(2, height - 2));//5
            polygon.Add(new Point(2, height - 3));//6
            polygon.Add(new Point(1, height - 3));//7
            polygon.Add(new Point(1, height - 5));//8
            polygon.Add(new Point(0, height - 5));//9

            Point[] points = polygon.ToArray();
            GraphicsPath gp = new GraphicsPath();
            gp.AddPolygon(points);
            //设置外观格式
            Region oldRegion = form.Region;
            // Setting Region on every paint keeps the shape in step with the current Width and
            // Height after a resize.
            form.Region = new Region(gp);
            // The new region holds its own copy of the outline, so the path and the old region go.
            gp.Dispose();
            if (oldRegion != null)
            {
                oldRegion.Dispose();
            }
        }

        private void lnkWebSite_Click(object sender, EventArgs e)
        {
            // Starts explorer.exe with the site address as its argument.
            Process.Start("explorer.exe", "http://www.clinicportal.example/");
           
        }

    
    }
}
