using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using CallaBex.Repository.BrowserEmulation.Enums;
using Microsoft.Win32;

namespace CallaBex.Repository.BrowserEmulation.Helpers
{
    /// <summary>
    /// Checks that the installed Internet Explorer meets MinimumRequired and sets this program's
    /// browser emulation to it, so the embedded browser renders in that mode.
    /// </summary>
    public static class BrowserHelper
    {
        private const string IEKey = @"SOFTWARE\Microsoft\Internet Explorer";
        private const string EmulationKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        public static BrowserEmulations MinimumRequired { get; set; } = BrowserEmulations.IE10_STANDARDS;

        /// <summary>
        /// Returns nothing when the browser meets the minimum (and, with setEmulation, after the
        /// emulation value of this program is written); otherwise the message to show and, as a
        /// second entry, the version found.
        /// </summary>
        public static List<string> DoWork(Action<string> log, bool setEmulation)
        {
            List<string> result = new List<string>();
            int requiredVersion = (int)MinimumRequired / 1000;
            string version = InstalledVersion();
            int major = 0;
            if (!string.IsNullOrEmpty(version))
                int.TryParse(version.Split('.')[0], out major);

            log?.Invoke(string.Format("Internet Explorer {0}, required {1}.", string.IsNullOrEmpty(version) ? "-" : version, requiredVersion));

            if (major < requiredVersion)
            {
                result.Add(string.Format("Se necesita Internet Explorer {0} o superior para iniciar sesión.", requiredVersion));
                result.Add(string.IsNullOrEmpty(version) ? "Internet Explorer no instalado" : "Internet Explorer " + version);
                return result;
            }

            if (setEmulation)
            {
                string program = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(EmulationKey))
                {
                    key.SetValue(program, (int)MinimumRequired, RegistryValueKind.DWord);
                }
                log?.Invoke(string.Format("Browser emulation {0} set for {1}.", (int)MinimumRequired, program));
            }
            return result;
        }

        /// <summary>
        /// The version of Internet Explorer (svcVersion, else Version), or null when none is
        /// installed.
        /// </summary>
        private static string InstalledVersion()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(IEKey))
            {
                if (key == null)
                    return null;
                object value = key.GetValue("svcVersion") ?? key.GetValue("Version");
                return value?.ToString();
            }
        }
    }
}
