using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using velreLin;
using Xunit;

public class ProgramTests : PlainMachine
{
    /// <summary>AppUrl in the tests' App.config.</summary>
    const string AppUrl = "http://127.0.0.1:18091/";

    static ProgramTests()
    {
        string users = Path.Combine(TestEnv.Folder, "users.txt");
        File.WriteAllText(users, "doctor:123456\n");
        LoginServer.Program.Start(18091, users);
    }

    static T Get<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    /// <summary>Raises a control's event as a user's input would.</summary>
    static void Raise(Control control, string method, EventArgs e)
    {
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }

    static bool Pump(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition())
        {
            if (watch.ElapsedMilliseconds > 15000)
            {
                return false;
            }
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return true;
    }

    /// <summary>The login window on a WinForms message loop, as Application.Run gives it.</summary>
    static FrmLogin ShowLogin()
    {
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        FrmLogin login = new FrmLogin();
        login.Show();
        Application.DoEvents();
        return login;
    }

    static string LogIn(FrmLogin login, string loginName, string password)
    {
        Label message = Get<Label>(login, "lblErrorMessage");
        message.Text = "";
        Get<TextBox>(login, "txtLoginName").Text = loginName;
        Get<TextBox>(login, "txtPassword").Text = password;
        Raise(Get<LinkLabel>(login, "btnLogin"), "OnClick", EventArgs.Empty);
        Pump(() => message.Text != "" && message.Text != "登录中，请稍后...");
        return message.Text;
    }

    /// <summary>The main window that opened in place of the login window.</summary>
    static MainForm OpenedMainForm(FrmLogin login)
    {
        MainForm main = null;
        Assert.True(Pump(() => (main = Application.OpenForms.OfType<MainForm>().FirstOrDefault()) != null), Get<Label>(login, "lblErrorMessage").Text);
        Assert.False(login.Visible);
        return main;
    }

    /// <summary>The address that the main window's browser shows.</summary>
    static string Address(MainForm main)
    {
        return main.Controls.Cast<Control>().Single(c => c.Dock == DockStyle.Fill).Text;
    }

    [Fact]
    public void GoodLoginOpensTheMainWindowWhichRunsTheChecks()
    {
        FrmLogin login = ShowLogin();
        Get<TextBox>(login, "txtLoginName").Text = "doctor";
        TextBox txtPassword = Get<TextBox>(login, "txtPassword");
        txtPassword.Text = "123456";
        Raise(txtPassword, "OnKeyUp", new KeyEventArgs(Keys.Return));

        MainForm main = OpenedMainForm(login);
        Assert.Equal(AppUrl + "client/login?loginName=doctor&token=" + GlobalVariable.Token, Address(main));
        Assert.Matches("^[0-9a-f]{32}$", GlobalVariable.Token);
        Label message = Get<Label>(main, "lblMessage");
        Process recorder = StartRecorder();
        try
        {
            Assert.True(Pump(() => message.Text == "疑似录屏软件：screenrec"));
        }
        finally
        {
            TestEnv.Stop(recorder);
        }
        Assert.True(Pump(() => message.Text == ""));

        main.Close();
        Assert.True(login.Visible);
        login.Dispose();
    }

    [Fact]
    public void FailedLoginsShowTheirMessages()
    {
        FrmLogin login = ShowLogin();
        Assert.Equal("用户名或密码错误", LogIn(login, "doctor", "654321"));
        Assert.Equal("用户名不能为空", LogIn(login, "请输入您的用户名", "123456"));
        Assert.Equal("密码不能为空", LogIn(login, "doctor", " "));

        // No server answers there.
        GlobalVariable.LoginCheckUrl = "http://127.0.0.1:18092/client/validateUser";
        Assert.Equal("登录超时，请检查网络后重试！", LogIn(login, "doctor", "123456"));
        Assert.Empty(Application.OpenForms.OfType<MainForm>());
        login.Dispose();
    }

    [Fact]
    public void RegisterAndFindPasswordOpenTheirAddresses()
    {
        FrmLogin login = ShowLogin();
        Raise(Get<LinkLabel>(login, "btnRegister"), "OnClick", EventArgs.Empty);
        MainForm main = OpenedMainForm(login);
        Assert.Equal(AppUrl + "register.html", Address(main));
        main.Close();

        Raise(Get<LinkLabel>(login, "btnFindPassword"), "OnClick", EventArgs.Empty);
        main = OpenedMainForm(login);
        Assert.Equal(AppUrl + "findpassword", Address(main));
        main.Close();
        login.Dispose();
    }

    [Fact]
    public void LoginWindowMinimisesMovesKeepsItsOutlineAndOpensTheWebsite()
    {
        FrmLogin login = ShowLogin();
        Panel header = Get<Panel>(login, "logpanel");
        Point location = login.Location;
        Raise(header, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
        Raise(header, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0));
        Assert.Equal(new Point(location.X + 20, location.Y + 15), login.Location);

        using (Graphics graphics = login.CreateGraphics())
        {
            Raise(login, "OnPaint", new PaintEventArgs(graphics, login.ClientRectangle));
            Assert.False(login.Region.IsVisible(0, 0));
            Assert.True(login.Region.IsVisible(login.Width / 2, login.Height / 2));
        }

        // explorer.exe: a stand-in of this test's that writes down what it was asked to open.
        string bin = Path.Combine(TestEnv.Folder, "bin"), opened = Path.Combine(TestEnv.Folder, "opened.txt");
        Directory.CreateDirectory(bin);
        File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\necho \"$*\" > " + opened + "\n");
        Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            Raise(Get<LinkLabel>(login, "lnkWebSite"), "OnClick", EventArgs.Empty);
            Assert.True(TestEnv.WaitUntil(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0));
            Assert.Equal("http://www.clinicportal.example/\n", File.ReadAllText(opened));
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }

        login.Dispose();

        // With no window manager under Xvfb a shown window stays as it is: this one is not shown.
        login = new FrmLogin();
        Raise(Get<LinkLabel>(login, "btnMin"), "OnClick", EventArgs.Empty);
        Assert.Equal(FormWindowState.Minimized, login.WindowState);
        login.Dispose();
    }

    static string Run(string command, string arguments)
    {
        ProcessStartInfo info = new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
        using (Process process = Process.Start(info))
        {
            string output = process.StandardOutput.ReadToEnd().Trim();
            process.WaitForExit();
            return output;
        }
    }

    /// <summary>The shown windows with this title.</summary>
    static string[] Windows(string title)
    {
        return Run("xdotool", "search --onlyvisible --name .").Split('\n').Where(w => w != "" && Run("xdotool", "getwindowname " + w) == title).ToArray();
    }

    [Fact]
    public void ProgramStartsOnTheLoginWindowAndItsCloseButtonEndsIt()
    {
        string[] before = Windows("手术在线");
        ProcessStartInfo info = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "velreLin.exe"))
        {
            UseShellExecute = false,
            WorkingDirectory = TestEnv.Folder
        };
        Process program = Process.Start(info);
        try
        {
            // The login window that the program shows, and its close button, where the window's
            // scale puts it.
            string window = null;
            Assert.True(TestEnv.WaitUntil(() => (window = Windows("手术在线").Except(before).FirstOrDefault()) != null));
            double scale = int.Parse(Run("xdotool", "getwindowgeometry --shell " + window).Split('\n').Single(l => l.StartsWith("WIDTH=")).Substring(6)) / 496.0;
            Run("xdotool", string.Format("mousemove --window {0} {1} {2} click 1", window, (int)(466 * scale), (int)(11 * scale)));
            Assert.True(program.WaitForExit(20000));
            Assert.Equal(0, program.ExitCode);
        }
        finally
        {
            if (!program.HasExited)
            {
                program.Kill();
            }
        }
    }
}
