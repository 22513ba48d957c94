/*
 * Appends timestamped lines to VisorSEPA.log beside the executing assembly, but only while
 * AppSettings.LogEnable reads true. Both members treat any exception from reading that setting as
 * logging off. IsLogEnable lets callers skip building a message that would not be written.
 */
using System;
using System.IO;
using System.Reflection;

namespace Sage.visorSEPA {

    public static class Logger
    {
        #region Fields and Properties

        private static readonly string LOG_FILE_NAME = "VisorSEPA.log";
        #endregion

        #region Public Methods

        /// <summary>
        /// Is log enabled
        /// </summary>
        public static bool IsLogEnable
        {
            get
            {
                bool log = false;
                try
                {
                    log = AppSettings.LogEnable;
                }
                catch { }
                return log;
            }
        }

        /// <summary>
        /// Write line on log file
        /// </summary>
        /// <param name="text"></param>
        public static void Write(string text)
        {
            bool log = false;
            try
            {
                log = AppSettings.LogEnable;
            }
            catch { }

            if (log)
            {
                // The file is opened in append mode on each call, which creates it if absent and
                // keeps earlier lines. Each line is prefixed with the local time in the current
                // culture's format.
                using (StreamWriter stream = new StreamWriter(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), LOG_FILE_NAME), true))
                {
                    if (stream != null) {
                        try
                        {
                            stream.WriteLine("(" + DateTime.Now.ToString() + "): " + text);
                        }
                        finally
                        {
                            stream.Close();
                        }
                    }
                }
            }
        }

        #endregion
    }
}
