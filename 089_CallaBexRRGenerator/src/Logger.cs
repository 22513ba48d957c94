/*
 * Writes library log messages to a per-report-type file beside the assembly. It registers itself
 * with RegulatoryReporting.Utils.Logger only when AppSettings.LogEnable is true, and passes null
 * otherwise.
 */
using CallaBex.RegulatoryReporting.Utils;
using System;
using System.IO;
using System.Reflection;

namespace CallaBex.RRGenerator
{
    public class Logger : ILogWriter
    {
        private string LogFilePath { get; }
        private const string FILE_NAME_LOG = "{0}-ESRRGenerator.log";
        private static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI; its path is unescaped, turning sequences like %20 back
                // into spaces, before the directory is taken.
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }
        
        public Logger(string submissionReportType)
        {
            // For example, report type ES-VAT303 gives ES-VAT303-ESRRGenerator.log.
            string nameLogFile = string.Format(FILE_NAME_LOG, submissionReportType);

            LogFilePath = Path.Combine(AssemblyDirectory, nameLogFile);

            if (AppSettings.LogEnable)
                RegulatoryReporting.Utils.Logger.Init(this);
            else
                RegulatoryReporting.Utils.Logger.Init(null);

        }

        public void Write(string message)
        {
            try
            {
                // The message is appended exactly as given, with no newline added, and I/O errors
                // are swallowed so logging never throws to the caller.
                if (AppSettings.LogEnable)
                    File.AppendAllText(LogFilePath, message);
            }
            catch
            {
                // Nothing to do
            }
        }
    }
}
