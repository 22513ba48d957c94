using System;
using System.IO;

namespace Sage.Central.AutoUpdateManager
{
    /// <summary>
    /// Appends dated lines to AutoUpdateManager.log beside the running program while logging is
    /// enabled.
    /// </summary>
    public static class AutoUpdateManagerLogger
    {
        private static readonly object lockAccess = new object();

        private static string LogFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdateManager.log"); }
        }

        public static void WriteToLog(string message)
        {
            if (!AutoUpdateManagerSettings.Instance.LogEnabled)
                return;

            lock (lockAccess)
            {
                File.AppendAllText(LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
            }
        }
    }
}
