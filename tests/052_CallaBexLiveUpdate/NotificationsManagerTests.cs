using System;
using System.IO;
using CallaBex.AutoUpdateClient.Enums;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.Enums.Notifications;
using CallaBex.LiveUpdate.Plugin.Notifications;
using Xunit;

namespace Tests.CallaBexLiveUpdate
{
    public class NotificationsManagerTests
    {
        [Fact]
        public void NewUpdateAvailableLeavesOneNoticePerVersionInTheServerLogs()
        {
            // The terminal's config.ini names the server folder; the general module (020) writes
            // the notice under <server>\LOGS\NOTIFICA.
            string root = Path.Combine(Path.GetTempPath(), "lu052_" + Guid.NewGuid().ToString("N"));
            string terminal = Path.Combine(root, "terminal");
            string server = Path.Combine(root, "server");
            Directory.CreateDirectory(terminal);
            Directory.CreateDirectory(server);
            File.WriteAllText(Path.Combine(terminal, "config.ini"), "[SERVIDOR]\n" + server + "\n");
            try
            {
                var manager = new NotificationsManager();
                manager.NewUpdateAvailable("CallaBex.PD.Sage50", Path.Combine(terminal, "k.key"), DateTime.Now, UpdateType.Important,
                    "Sage 50", "2024.1", "desc", 10, UpdateModes.Automatic, AtTimeOfDay.At_22_Oclock);

                string notice = Path.Combine(server, "LOGS", "NOTIFICA", "notifica_2024.1.xml");
                Assert.True(File.Exists(notice));
                Assert.Contains("Nueva actualización de Sage 50, versión 2024.1", File.ReadAllText(notice));

                // A notice marked off by the users (leading underscore) is not written again.
                File.Move(notice, Path.Combine(server, "LOGS", "NOTIFICA", "_notifica_2024.1.xml"));
                manager.NewUpdateAvailable("CallaBex.PD.Sage50", Path.Combine(terminal, "k.key"), DateTime.Now, UpdateType.Important,
                    "Sage 50", "2024.1", "desc", 10, UpdateModes.Automatic, AtTimeOfDay.At_22_Oclock);
                Assert.False(File.Exists(notice));
            }
            finally { Directory.Delete(root, true); }
        }
    }
}
