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

        /// <summary>
        /// Called at each start of the service: a log over 1 MB becomes the .old file, and a new one
        /// begins.
        /// </summary>
        public static void Rolling()
        {
            lock (lockAccess)
            {
                Roll(LogFile);
            }
        }

        internal static void Roll(string file)
        {
            if (File.Exists(file) && new FileInfo(file).Length > 1024 * 1024)
            {
                string old = file + ".old";
                if (File.Exists(old))
                    File.Delete(old);
                File.Move(file, old);
            }
        }
    }
}
