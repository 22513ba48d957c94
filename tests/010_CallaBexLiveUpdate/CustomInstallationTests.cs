using System;
using System.IO;
using CallaBex.AutoUpdateClient.Enums.Notifications;
using CallaBex.LiveUpdate.Plugin.Installation;
using Xunit;

namespace Tests.CallaBexLiveUpdate
{
    public class CustomInstallationTests
    {
        [Fact]
        public void DoInstallRefusesAPackageThatIsNoZipAndLogsWhy()
        {
            string root = Path.Combine(Path.GetTempPath(), "lu010_" + Guid.NewGuid().ToString("N"));
            string terminal = Path.Combine(root, "terminal");
            string server = Path.Combine(root, "server");
            Directory.CreateDirectory(terminal);
            Directory.CreateDirectory(server);
            File.WriteAllText(Path.Combine(terminal, "config.ini"), "[SERVIDOR]\n" + server + "\n");
            string package = Path.Combine(root, "update.txt");
            File.WriteAllText(package, "x");
            try
            {
                int info = 0;
                bool ok = new CustomInstallation().DoInstall("CallaBex.PD.Sage50", Path.Combine(terminal, "k.key"), "2024.0", "Sage 50",
                    "desc", UpdateType.Important, true, package, ref info);
                Assert.False(ok);
                string log = File.ReadAllText(Path.Combine(server, "LOGS", "LiveUpdate.txt"));
                Assert.Contains("El fichero de Live Update no existe o tiene un formato incorrecto.", log);
            }
            finally { Directory.Delete(root, true); }
        }
    }
}
