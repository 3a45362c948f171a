using System;
using System.IO;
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
        BasicConfigurator.Configure(appender);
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
