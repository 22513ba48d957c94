using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests.AutoUpdatesRegistrationCA
{
    public class AutoUpdatesRegistrationCATests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "registration_" + Guid.NewGuid().ToString("N"));
        readonly string exe = Programs.Path("056_AutoUpdatesRegistrationCA", "AutoUpdatesRegistrationCA.exe");

        public void Dispose() { try { Directory.Delete(root, true); } catch { } }

        int Run(params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
            { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(exe) };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["ProgramData"] = Path.Combine(root, "ProgramData");
            info.EnvironmentVariables["COMMONPROGRAMFILES(x86)"] = root;
            using (var process = Process.Start(info))
            {
                if (!process.WaitForExit(60000)) { process.Kill(); throw new TimeoutException(exe); }
                return process.ExitCode;
            }
        }

        string[] Entities()
        {
            string folder = Path.Combine(root, "ProgramData", "Sage", "Central", "AutoUpdateManager", "Entities");
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        [Fact]
        public void RegisterAndUnregisterTheUpdateClientWithTheUpdateManager()
        {
            Assert.Equal(0, Run("/REGISTER"));
            string entity = Assert.Single(Entities());
            string xml = File.ReadAllText(entity);
            Assert.Contains("<ProductId>Sage.UK.Central.AutoUpdateClient</ProductId>", xml);
            Assert.Contains("ESLiveUpdateClient", xml);
            Assert.Equal(0, Run("/register"));
            Assert.Single(Entities());

            Assert.Equal(0, Run("/unregister"));
            Assert.Empty(Entities());
            Assert.Equal(0, Run("/unregister"));
        }

        [Fact]
        public void NoSwitchOrAnUnknownOneFails()
        {
            Assert.Equal(1, Run());
            Assert.Equal(1, Run("/other"));
            Assert.Empty(Entities());
        }
    }
}
