using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Windows Forms under Mono wants one UI thread at a time: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts a program of the build from its own bin folder, under Mono, as its README says.</summary>
    static class Programs
    {
        public static string Path(string part, string file)
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(System.IO.Path.Combine(dir.FullName, "Enterprise.sln")))
                dir = dir.Parent;
            return System.IO.Path.Combine(dir.FullName, part, "bin", "Debug", file);
        }

        public static int Run(string exe, params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            { UseShellExecute = false, WorkingDirectory = System.IO.Path.GetDirectoryName(exe) };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(info))
            {
                if (!process.WaitForExit(60000)) { process.Kill(); throw new TimeoutException(exe); }
                return process.ExitCode;
            }
        }
    }
}
