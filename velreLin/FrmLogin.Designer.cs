namespace velreLin
{
    partial class FrmLogin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            this.logpanel = new System.Windows.Forms.Panel();
            this.bodypanel = new System.Windows.Forms.Panel();
            this.lnkWebSite = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnRegister = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLogin = new System.Windows.Forms.LinkLabel();
            this.passWordpl = new System.Windows.Forms.Panel();
            this.userNamepl = new System.Windows.Forms.Panel();
            this.lblErrorMessage = new System.Windows.Forms.Label();
            this.btnFindPassword = new System.Windows.Forms.LinkLabel();
            this.userNamelbl = new System.Windows.Forms.Label();
            this.passWordlbl = new System.Windows.Forms.Label();
            this.txtPassword = new velreLin.CustomerCtrl.lanvanoTextBox();
            this.txtLoginName = new velreLin.CustomerCtrl.lanvanoTextBox();
            this.btnClose = new velreLin.CustomerCtrl.lanvanoLinkLabel();
            this.btnMin = new velreLin.CustomerCtrl.lanvanoLinkLabel();
            this.logpanel.SuspendLayout();
            this.bodypanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.passWordpl.SuspendLayout();
            this.userNamepl.SuspendLayout();
            this.SuspendLayout();
            // 
            // logpanel
            // 
            this.logpanel.BackColor = System.Drawing.Color.Transparent;
            this.logpanel.BackgroundImage = global::velreLin.Properties.Resources.LoginHeader;
            this.logpanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.logpanel.Controls.Add(this.btnClose);
            this.logpanel.Controls.Add(this.btnMin);
            this.logpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.logpanel.Location = new System.Drawing.Point(0, 0);
            this.logpanel.Name = "logpanel";
            this.logpanel.Size = new System.Drawing.Size(496, 89);
            this.logpanel.TabIndex = 9;
            this.logpanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.logpanel_MouseDown);
            this.logpanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.logpanel_MouseMove);
            // 
            // bodypanel
            // 
            this.bodypanel.BackColor = System.Drawing.Color.Transparent;
            this.bodypanel.BackgroundImage = global::velreLin.Properties.Resources.LoginBackGround;
            this.bodypanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bodypanel.Controls.Add(this.lnkWebSite);
            this.bodypanel.Controls.Add(this.label1);
            this.bodypanel.Controls.Add(this.lblCopyright);
            this.bodypanel.Controls.Add(this.panel3);
            this.bodypanel.Controls.Add(this.panel1);
            this.bodypanel.Controls.Add(this.passWordpl);
            this.bodypanel.Controls.Add(this.userNamepl);
            this.bodypanel.Controls.Add(this.lblErrorMessage);
            this.bodypanel.Controls.Add(this.btnFindPassword);
            this.bodypanel.Controls.Add(this.userNamelbl);
            this.bodypanel.Controls.Add(this.passWordlbl);
            this.bodypanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bodypanel.Location = new System.Drawing.Point(0, 89);
            this.bodypanel.Name = "bodypanel";
            this.bodypanel.Size = new System.Drawing.Size(496, 282);
            this.bodypanel.TabIndex = 10;
            // 
            // lnkWebSite
            // 
            this.lnkWebSite.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(128)))), ((int)(((byte)(249)))));
            this.lnkWebSite.AutoSize = true;
            this.lnkWebSite.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkWebSite.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(128)))), ((int)(((byte)(249)))));
            this.lnkWebSite.Location = new System.Drawing.Point(124, 245);
            this.lnkWebSite.Name = "lnkWebSite";
            this.lnkWebSite.Size = new System.Drawing.Size(98, 14);
            this.lnkWebSite.TabIndex = 19;
            this.lnkWebSite.TabStop = true;
            this.lnkWebSite.Text = "Clinicportal.example";
            this.lnkWebSite.Click += new System.EventHandler(this.lnkWebSite_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.label1.Location = new System.Drawing.Point(221, 245);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 14);
            this.label1.TabIndex = 18;
            this.label1.Text = "All Rights Reserved";
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCopyright.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblCopyright.Location = new System.Drawing.Point(21, 245);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(105, 14);
            this.lblCopyright.TabIndex = 18;
            this.lblCopyright.Text = "copyright@2016";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel3.Controls.Add(this.btnRegister);
            this.panel3.Location = new System.Drawing.Point(240, 167);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(101, 41);
            this.panel3.TabIndex = 16;
            // 
            // btnRegister
            // 
            this.btnRegister.ActiveLinkColor = System.Drawing.Color.Transparent;
            this.btnRegister.BackColor = System.Drawing.Color.Transparent;
            this.btnRegister.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnRegister.ForeColor = System.Drawing.Color.White;
            this.btnRegister.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnRegister.LinkColor = System.Drawing.Color.White;
            this.btnRegister.Location = new System.Drawing.Point(3, 7);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(95, 30);
            this.btnRegister.TabIndex = 7;
            this.btnRegister.TabStop = true;
            this.btnRegister.Text = "   注 册    ";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.btnLogin);
            this.panel1.Location = new System.Drawing.Point(132, 167);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(101, 41);
            this.panel1.TabIndex = 17;
            // 
            // btnLogin
            // 
            this.btnLogin.ActiveLinkColor = System.Drawing.Color.Transparent;
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnLogin.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            this.btnLogin.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnLogin.LinkColor = System.Drawing.Color.White;
            this.btnLogin.Location = new System.Drawing.Point(4, 6);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(93, 30);
            this.btnLogin.TabIndex = 7;
            this.btnLogin.TabStop = true;
            this.btnLogin.Text = "   登 录     ";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // passWordpl
            // 
            this.passWordpl.BackColor = System.Drawing.Color.Transparent;
            this.passWordpl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("passWordpl.BackgroundImage")));
            this.passWordpl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.passWordpl.Controls.Add(this.txtPassword);
            this.passWordpl.Location = new System.Drawing.Point(132, 111);
            this.passWordpl.Name = "passWordpl";
            this.passWordpl.Size = new System.Drawing.Size(283, 38);
            this.passWordpl.TabIndex = 15;
            // 
            // userNamepl
            // 
            this.userNamepl.BackColor = System.Drawing.Color.Transparent;
            this.userNamepl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("userNamepl.BackgroundImage")));
            this.userNamepl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.userNamepl.Controls.Add(this.txtLoginName);
            this.userNamepl.Location = new System.Drawing.Point(132, 57);
            this.userNamepl.Name = "userNamepl";
            this.userNamepl.Size = new System.Drawing.Size(283, 38);
            this.userNamepl.TabIndex = 14;
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.AutoSize = true;
            this.lblErrorMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblErrorMessage.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.Location = new System.Drawing.Point(130, 33);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(65, 12);
            this.lblErrorMessage.TabIndex = 4;
            this.lblErrorMessage.Text = "lblMessage";
            // 
            // btnFindPassword
            // 
            this.btnFindPassword.BackColor = System.Drawing.Color.Transparent;
            this.btnFindPassword.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnFindPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.btnFindPassword.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnFindPassword.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.btnFindPassword.Location = new System.Drawing.Point(342, 177);
            this.btnFindPassword.Name = "btnFindPassword";
            this.btnFindPassword.Size = new System.Drawing.Size(82, 20);
            this.btnFindPassword.TabIndex = 0;
            this.btnFindPassword.TabStop = true;
            this.btnFindPassword.Text = "找回密码";
            this.btnFindPassword.Visible = false;
            this.btnFindPassword.Click += new System.EventHandler(this.btnFindPassword_Click);
            // 
            // userNamelbl
            // 
            this.userNamelbl.AutoSize = true;
            this.userNamelbl.BackColor = System.Drawing.Color.Transparent;
            this.userNamelbl.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.userNamelbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.userNamelbl.Location = new System.Drawing.Point(52, 67);
            this.userNamelbl.Name = "userNamelbl";
            this.userNamelbl.Size = new System.Drawing.Size(74, 21);
            this.userNamelbl.TabIndex = 1;
            this.userNamelbl.Text = "用户名：";
            // 
            // passWordlbl
            // 
            this.passWordlbl.AutoSize = true;
            this.passWordlbl.BackColor = System.Drawing.Color.Transparent;
            this.passWordlbl.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.passWordlbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.passWordlbl.Location = new System.Drawing.Point(63, 121);
            this.passWordlbl.Name = "passWordlbl";
            this.passWordlbl.Size = new System.Drawing.Size(63, 21);
            this.passWordlbl.TabIndex = 1;
            this.passWordlbl.Text = "密 码：";
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPassword.Font = new System.Drawing.Font("宋体", 12F);
            this.txtPassword.ForeColor = System.Drawing.Color.DarkGray;
            this.txtPassword.Location = new System.Drawing.Point(6, 13);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Placeholder = "";
            this.txtPassword.Size = new System.Drawing.Size(270, 19);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyUp);
            // 
            // txtLoginName
            // 
            this.txtLoginName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLoginName.Font = new System.Drawing.Font("宋体", 12F);
            this.txtLoginName.ForeColor = System.Drawing.Color.DarkGray;
            this.txtLoginName.Location = new System.Drawing.Point(6, 12);
            this.txtLoginName.Name = "txtLoginName";
            this.txtLoginName.Placeholder = "请输入您的用户名";
            this.txtLoginName.Size = new System.Drawing.Size(270, 19);
            this.txtLoginName.TabIndex = 0;
            this.txtLoginName.Text = "请输入您的用户名";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Image = global::velreLin.Properties.Resources.Close;
            this.btnClose.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnClose.Location = new System.Drawing.Point(460, 5);
            this.btnClose.MouseEnterImage = global::velreLin.Properties.Resources.CloseClick;
            this.btnClose.MouseLeaveImage = global::velreLin.Properties.Resources.Close;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(13, 13);
            this.btnClose.TabIndex = 1;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnMin
            // 
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.Image = global::velreLin.Properties.Resources.Min;
            this.btnMin.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnMin.Location = new System.Drawing.Point(440, 4);
            this.btnMin.MouseEnterImage = global::velreLin.Properties.Resources.MinClick;
            this.btnMin.MouseLeaveImage = global::velreLin.Properties.Resources.Min;
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(13, 13);
            this.btnMin.TabIndex = 0;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // FrmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 371);
            this.Controls.Add(this.bodypanel);
            this.Controls.Add(this.logpanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "手术在线";
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmLogin_Paint);
            this.logpanel.ResumeLayout(false);
            this.bodypanel.ResumeLayout(false);
            this.bodypanel.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.passWordpl.ResumeLayout(false);
            this.passWordpl.PerformLayout();
            this.userNamepl.ResumeLayout(false);
            this.userNamepl.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel logpanel;
        private velreLin.CustomerCtrl.lanvanoLinkLabel btnClose;
        private velreLin.CustomerCtrl.lanvanoLinkLabel btnMin;
        private System.Windows.Forms.Panel bodypanel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.LinkLabel btnLogin;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel btnRegister;
        private System.Windows.Forms.Panel passWordpl;
        private velreLin.CustomerCtrl.lanvanoTextBox txtPassword;
        private System.Windows.Forms.Panel userNamepl;
        private velreLin.CustomerCtrl.lanvanoTextBox txtLoginName;
        private System.Windows.Forms.Label lblErrorMessage;
        private System.Windows.Forms.Label userNamelbl;
        private System.Windows.Forms.Label passWordlbl;
        private System.Windows.Forms.LinkLabel btnFindPassword;
        private System.Windows.Forms.LinkLabel lnkWebSite;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCopyright;
    }
}
