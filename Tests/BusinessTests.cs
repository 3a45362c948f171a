using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using LANVANO.HDVideo.Business.AntirecordingScreen;
using LANVANO.HDVideo.Business.AntirecordingScreen.RDCheck;
using LANVANO.HDVideo.Business.AntirecordingScreen.RSCheck;
using LANVANO.HDVideo.Business.AntirecordingScreen.VMCheck;
using LANVANO.HDVideo.Business.prisalin;
using LANVANO.HDVideo.Common.Utils;
using LANVANO.HDVideo.DAL;
using LANVANO.HDVideo.Model;
using Xunit;

/// <summary>A plain machine: its DMI data from an empty folder, and no remote session.</summary>
public abstract class PlainMachine : IDisposable
{
    readonly string[] variables = { "WMI_DMI_DIR", "SSH_CONNECTION", "XRDP_SESSION" };
    readonly Dictionary<string, string> saved = new Dictionary<string, string>();

    protected PlainMachine()
    {
        TestEnv.UseDbFolder();
        foreach (string name in variables)
        {
            saved[name] = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, null);
        }
        Environment.SetEnvironmentVariable("WMI_DMI_DIR", Dmi("", ""));
    }

    public void Dispose()
    {
        foreach (string name in variables)
        {
            Environment.SetEnvironmentVariable(name, saved[name]);
        }
    }

    protected static string Dmi(string vendor, string product)
    {
        string folder = Path.Combine(TestEnv.Folder, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        if (vendor != "")
        {
            File.WriteAllText(Path.Combine(folder, "sys_vendor"), vendor + "\n");
            File.WriteAllText(Path.Combine(folder, "product_name"), product + "\n");
        }
        return folder;
    }

    /// <summary>Starts the recorder and saves its signature.</summary>
    protected static Process StartRecorder()
    {
        Process recorder = TestEnv.StartProgram("screenrec", "recorder.dll");
        string folder = Path.GetDirectoryName(recorder.MainModule.FileName);
        Assert.Equal("OK", new ScreenRecordingService().AnlysisRecordingSoft("screenrec", "screenrec", folder));
        return recorder;
    }
}

public class BusinessTests : PlainMachine
{
    static void SetMac(string mac)
    {
        typeof(ComputerUtil).GetProperty("MacAddress").SetValue(ComputerUtil.Instance(), mac);
    }

    [Fact]
    public void SavedSignatureNamesTheRunningRecorderAndIsUpdated()
    {
        Process recorder = StartRecorder();
        try
        {
            int count;
            Assert.Equal("screenrec", new RecordingSoftCheck().IsRecordingScreenSoft(out count));
            Assert.True(count >= 1);

            IDAL dal = new SQLiteDAL();
            dal.AddCommand("update ScreenRecorderProcess set ModuleList='old.dll' where ProcessName='screenrec'");
            dal.ExecuteNoneQuery();
            string folder = Path.GetDirectoryName(recorder.MainModule.FileName);
            Assert.Equal("OK", new ScreenRecordingService().AnlysisRecordingSoft("screenrec", "screenrec", folder));
            dal.AddCommand("select ModuleList from ScreenRecorderProcess where ProcessName='screenrec'", "rows");
            Assert.Equal(new object[] { "recorder.dll" }, dal.ExecuteToTable().Rows[0].ItemArray);
        }
        finally
        {
            TestEnv.Stop(recorder);
        }
        int afterCount;
        Assert.Equal("", new RecordingSoftCheck().IsRecordingScreenSoft(out afterCount));
    }

    [Fact]
    public void SignatureExtractionNamesItsErrors()
    {
        ScreenRecordingService service = new ScreenRecordingService();
        Assert.Equal("未找到该程序进程", service.AnlysisRecordingSoft("none", "no-such-program", TestEnv.Folder));
        Process program = TestEnv.StartProgram("plainprog");
        try
        {
            Assert.Equal("分析错误", service.AnlysisRecordingSoft("plainprog", "plainprog", Dmi("", "")));
        }
        finally
        {
            TestEnv.Stop(program);
        }
    }

    [Fact]
    public void CheckVirtualMachineNamesTheMakerFromDmi()
    {
        AntirecordingScreenService service = AntirecordingScreenService.Instance(5000);
        Assert.Equal("", service.CheckVirtualMachine());
        Environment.SetEnvironmentVariable("WMI_DMI_DIR", Dmi("Xen", "HVM domU"));
        Assert.Equal("系统疑似在虚拟机：Ctrix下运行！", service.CheckVirtualMachine());
        Environment.SetEnvironmentVariable("WMI_DMI_DIR", Dmi("Microsoft Corporation", "VirtualBox"));
        Assert.Equal("系统疑似在虚拟机：VirtualBox下运行！系统疑似在虚拟机：VirtualPC下运行！", service.CheckVirtualMachine());
        Environment.SetEnvironmentVariable("WMI_DMI_DIR", Dmi("Parallels Software International Inc.", "Parallels Virtual Platform"));
        Assert.Equal("系统疑似在虚拟机：ParallelsDesktop下运行！", service.CheckVirtualMachine());
    }

    [Fact]
    public void VirtualMachineCheckFindsGuestToolsAndMakersMacAddresses()
    {
        string mac = ComputerUtil.Instance().MacAddress;
        Assert.False(VirtualMachineCheck.IsRunningInVirtualMachine());
        Process tools = TestEnv.StartProgram("vmtoolsd"), helper = TestEnv.StartProgram("vmacthlp");
        try
        {
            Assert.True(VirtualMachineCheck.IsRunningInVirtualMachine(VmCheckMethod.Process));
            SetMac("1E-6B-22-D7-D8-EA");
            Assert.False(VirtualMachineCheck.IsRunningInVirtualMachine(VmCheckMethod.PhysicalAddress));
            Assert.Equal("", AntirecordingScreenService.Instance(5000).CheckVirtualMachine());
            SetMac("08-00-27-12-34-56");
            Assert.True(VirtualMachineCheck.IsRunningInVirtualMachine(VmCheckMethod.PhysicalAddress));
            // VMware scores 10 for its MAC and 4 for each of its tools: 18 passes 16.
            SetMac("00-0C-29-12-34-56");
            Assert.Equal("系统疑似在虚拟机：VMwareWorkstation下运行！", AntirecordingScreenService.Instance(5000).CheckVirtualMachine());
            Assert.False(VirtualMachineCheck.IsRunningInVirtualMachine(VmCheckMethod.ComputerName));
        }
        finally
        {
            SetMac(mac);
            TestEnv.Stop(tools);
            TestEnv.Stop(helper);
        }
    }

    [Fact]
    public void RemoteDesktopCheckSeesRemoteSessions()
    {
        Assert.False(RemoteDesktopCheck.IsRemoteDeskTop());
        Environment.SetEnvironmentVariable("SSH_CONNECTION", "10.0.0.1 22 10.0.0.2 22");
        Assert.True(RemoteDesktopCheck.IsRemoteDeskTop());
        Environment.SetEnvironmentVariable("SSH_CONNECTION", null);
        Environment.SetEnvironmentVariable("XRDP_SESSION", "1");
        Assert.True(RemoteDesktopCheck.IsRemoteDeskTop());
    }

    [Fact]
    public void ServiceRaisesMessagesEveryTickAndCountsFlaggedTicks()
    {
        AntirecordingScreenService service = AntirecordingScreenService.Instance(200);
        List<string> messages = new List<string>();
        ShowMessageEvent handler = message => { lock (messages) messages.Add(message); };
        Func<string> last = () => { lock (messages) return messages.Count == 0 ? null : messages[messages.Count - 1]; };
        service.OnShowMessage += handler;
        try
        {
            Process recorder = StartRecorder();
            try
            {
                service.Start();
                Assert.True(TestEnv.WaitUntil(() => service.RemindTime >= 3));
                Assert.Equal("疑似录屏软件：screenrec", last());
            }
            finally
            {
                TestEnv.Stop(recorder);
            }
            Assert.True(TestEnv.WaitUntil(() => last() == "" && service.RemindTime == 0));

            service.Pause();
            System.Threading.Thread.Sleep(400);
            int count = messages.Count;
            System.Threading.Thread.Sleep(600);
            Assert.Equal(count, messages.Count);

            service.Start();
            Assert.True(TestEnv.WaitUntil(() => messages.Count > count));
            service.Stop();
            System.Threading.Thread.Sleep(400);
            count = messages.Count;
            System.Threading.Thread.Sleep(600);
            Assert.Equal(count, messages.Count);
        }
        finally
        {
            service.OnShowMessage -= handler;
            service.Stop();
        }
    }

    [Fact]
    public void ServiceGoesOnAfterATickThatThrows()
    {
        AntirecordingScreenService service = AntirecordingScreenService.Instance(200);
        int calls = 0;
        ShowMessageEvent handler = message => { if (System.Threading.Interlocked.Increment(ref calls) == 1) throw new InvalidOperationException(); };
        service.OnShowMessage += handler;
        try
        {
            service.Start();
            Assert.True(TestEnv.WaitUntil(() => calls >= 3));
        }
        finally
        {
            service.OnShowMessage -= handler;
            service.Stop();
        }
    }
}
