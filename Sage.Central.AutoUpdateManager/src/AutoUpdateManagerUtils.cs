using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using CallaBex.AutoUpdateClient.Enums;
using CallaBex.AutoUpdateClient.Interfaces.Plugins;

namespace Sage.Central.AutoUpdateManager
{
    public static class AutoUpdateManagerUtils
    {
        /// <summary>
        /// The hour as a time of day on 0001-01-01, the form the entity keeps.
        /// </summary>
        public static DateTime ConvertToDateTime(AtTimeOfDay atTimeOfDay)
        {
            return DateTime.MinValue.AddHours((int)atTimeOfDay);
        }

        public static AtTimeOfDay ConvertToAtTimeOfDay(DateTime dateTime)
        {
            return (AtTimeOfDay)dateTime.Hour;
        }

        /// <summary>
        /// Reads the installed version of the entity's product through the first CustomGetVersion
        /// plug-in that handles it; the entity keeps its version when none answers.
        /// </summary>
        public static void UpdateEntityVersion(IEntity entity)
        {
            foreach (ICustomGetVersion plugIn in PlugIns.Load<ICustomGetVersion>("CustomGetVersion.xml", entity))
            {
                string version = plugIn.GetVersion(entity.ProductId, entity.KeyFile);
                if (!string.IsNullOrEmpty(version))
                {
                    AutoUpdateManagerLogger.WriteToLog(string.Format("UpdateEntityVersion {0}: {1} -> {2}", entity.ProductId, entity.Version, version));
                    entity.Version = version;
                    return;
                }
            }
        }

        internal static string GetEntityId(string productId, string keyFile)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes((keyFile ?? string.Empty).Trim().ToLowerInvariant()));
                return ((productId ?? string.Empty).Trim() + "." + BitConverter.ToString(hash, 0, 4).Replace("-", "")).ToLowerInvariant();
            }
        }

        /// <summary>
        /// The common application data folder (%ProgramData% where it is set).
        /// </summary>
        internal static string CommonDataFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("ProgramData");
                if (string.IsNullOrEmpty(folder))
                    folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return folder;
            }
        }

        /// <summary>
        /// The update manager's own folder: the registered entities, the proxy settings.
        /// </summary>
        internal static string ManagerFolder
        {
            get { return Path.Combine(CommonDataFolder, @"Sage\Central\AutoUpdateManager"); }
        }

        /// <summary>
        /// The update client's folder, where the plug-in lists and plug-ins stand.
        /// </summary>
        internal static string ClientFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("COMMONPROGRAMFILES(x86)");
                if (string.IsNullOrEmpty(folder))
                    folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
                return Path.Combine(folder, @"Sage\Central\ESLiveUpdateClient");
            }
        }
    }
}
