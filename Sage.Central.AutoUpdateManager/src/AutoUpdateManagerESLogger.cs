using System;
using System.Diagnostics;
using System.IO;

namespace Sage.Central.AutoUpdateManager
{
    /// <summary>
    /// The service's log that the user reads (the configuration screens show it through
    /// GetLogService): AutoUpdateManagerES.log beside the running program, always written.
    /// </summary>
    public static class AutoUpdateManagerESLogger
    {
        private static readonly object lockAccess = new object();

        public static string LogFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdateManagerES.log"); }
        }

        public static void WriteToLog(string message)
        {
            lock (lockAccess)
            {
                File.AppendAllText(LogFilePath, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
            }
        }

        /// <summary>
        /// Writes the message to the system's event log (where the system has one) and to the log.
        /// </summary>
        public static void WriteToEventLog(string message, EventLogEntryType type)
        {
            try
            {
                EventLog.WriteEntry("Sage Live Update Service", message, type);
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog("WriteToEventLog: " + ex.Message);
            }
            WriteToLog(message);
        }

        public static void Rolling()
        {
            lock (lockAccess)
            {
                AutoUpdateManagerLogger.Roll(LogFilePath);
            }
        }
    }
}
