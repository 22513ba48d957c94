using System;
using System.IO;
using Sage.BankingCloud.Client.Interfaces;
using System.Reflection;

namespace Sage.Core.BankFeeds
{

    /// <summary>
    /// implementation of the ILogger interface for any log that is launched from the Banking API.
    /// </summary>
    internal class BCLogger : ILogger
    {
        private string logPath = "";

        /// <summary>
        /// Initialize Bank API Logger path
        /// </summary>
        internal BCLogger(string language)
        {
            // Any language other than "es-ES" writes to a fresh log file under the roaming AppData
            // folder. Because the name comes from a new GUID, each BCLogger instance gets its own
            // file.
            if (language != "es-ES")
            {
                logPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Sage\\2070\\Sage.Core.BankFeeds\\" +
                Guid.NewGuid().ToString("N") + ".log");
            }
            else
            {
                // For "es-ES", every instance shares one fixed log file next to the executing
                // assembly.
                string assemblyPath = Assembly.GetExecutingAssembly().Location;
                string directoryPath = Path.GetDirectoryName(assemblyPath);
                logPath = Path.Combine(directoryPath, "GlobalBankingComponent.log");
            }

            //Check if folder exists
            if (!Directory.Exists(Path.GetDirectoryName(logPath)))
            {
                // The directory is created up front because File.AppendAllText creates a missing
                // file but not a missing folder.
                Directory.CreateDirectory(Path.GetDirectoryName(logPath));
            }
        }

        /// <summary>
        /// Method that writes to log with debug level
        /// </summary>
        /// <param name="msg"></param>
        public void Debug(string msg)
        {
            // Each write opens, appends and closes the file, and IO errors are not caught, so a
            // failed write reaches the Banking API caller. Lines end with "\n", not
            // Environment.NewLine.
            File.AppendAllText(logPath,
                String.Format("DEBUG - [{0}]: {1}\n", DateTime.Now, msg));
        }

        /// <summary>
        /// Method that writes to log with error level
        /// </summary>
        /// <param name="msg"></param>
        public void Error(string msg)
        {
            File.AppendAllText(logPath,
                String.Format("ERROR - [{0}]: {1}\n", DateTime.Now, msg));
        }

        /// <summary>
        /// Method that writes to log with info level
        /// </summary>
        /// <param name="msg"></param>
        public void Info(string msg)
        {
            File.AppendAllText(logPath,
                String.Format("INFO - [{0}]: {1}\n", DateTime.Now, msg));
        }

        /// <summary>
        /// Method that writes to log with warning level
        /// </summary>
        /// <param name="msg"></param>
        public void Warning(string msg)
        {
            File.AppendAllText(logPath,
                String.Format("WARNING - [{0}]: {1}\n", DateTime.Now, msg));
        }
    };


}
