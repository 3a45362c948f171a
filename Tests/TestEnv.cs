using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Linq;
using log4net.Appender;
using log4net.Config;
using Xunit;

// The data layer opens prisalin.dat in the current folder, which is one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A folder of this run's own, and what log4net wrote.</summary>
static class TestEnv
{
    static readonly MemoryAppender appender = new MemoryAppender();
    public static readonly string Folder = Path.Combine(Path.GetTempPath(), "velreLinTests", Guid.NewGuid().ToString("N"));

    static TestEnv()
    {
        Directory.CreateDirectory(Folder);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "prisalin.dat"), Path.Combine(Folder, "prisalin.dat"));
        BasicConfigurator.Configure(appender);
    }

    /// <summary>Waits up to ten seconds for the condition.</summary>
    public static bool WaitUntil(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition())
        {
            if (watch.ElapsedMilliseconds > 10000)
            {
                return false;
            }
            Thread.Sleep(50);
        }
        return true;
    }

    /// <summary>
    /// Starts a copy of sleep under the given name from a folder of its own; with a module name,
    /// a shared library copied there under that name is loaded into it as well.
    /// </summary>
    public static Process StartProgram(string name, string moduleName = null)
    {
        string folder = Path.Combine(Folder, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.Copy("/bin/sleep", Path.Combine(folder, name));
        ProcessStartInfo info = new ProcessStartInfo(Path.Combine(folder, name), "60") { UseShellExecute = false };
        if (moduleName != null)
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libuser32.so"), Path.Combine(folder, moduleName));
            info.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(folder, moduleName);
        }
        Process process = Process.Start(info);
        WaitUntil(() => File.ReadAllText("/proc/" + process.Id + "/maps").Contains(moduleName ?? name));
        return process;
    }

    public static void Stop(Process process)
    {
        process.Kill();
        process.WaitForExit();
    }

    /// <summary>Runs the data layer in this run's folder.</summary>
    public static void UseDbFolder()
    {
        Environment.CurrentDirectory = Folder;
    }

    /// <summary>The messages logged since the last call.</summary>
    public static string TakeLog()
    {
        string text = string.Join("\n", appender.GetEvents().Select(e => e.RenderedMessage + " " + e.ExceptionObject));
        appender.Clear();
        return text;
    }
}
