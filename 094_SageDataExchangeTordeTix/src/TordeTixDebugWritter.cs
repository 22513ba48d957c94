/*
 * Appends timestamped debug lines to a log file, but only when such a file already exists, either
 * next to the assembly or in the temp folder. Which file to use is probed once and cached in
 * _logStatus until ResetLogStatus asks for a new probe. While performance traces are active, no
 * debug lines are written at all. A failing write is retried; after the final failure logging is
 * turned off and a note goes to a .meta file or, failing that, the Windows Application event log.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Threading;

namespace Sage.Data.Exchange.TordeTix
{
    public static class TordeTixDebugWritter
    {
        private static string debugFileName1 = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "SageOverdriveES.log");
        private static string debugFileName2 = Path.Combine(Path.GetTempPath(), "SageOverdriveES.log");
        private static string debugFilenameDefinitive = debugFileName1;
        /// <summary>
        /// -1 means not yet probed, 1 means a log file was found, and 0 means logging is off.
        /// </summary>
        private static int _logStatus = -1;
        
        static int _retryAttempts = 3;
        static int _retryIntervalMs = 100;

        private static bool writeLog
        {
            get
            {
                // Performance tracing takes priority and is checked on every call, before the
                // cached status.
                if (TordeTixPerformanceTracker.ArePerformanceTracesActive())
                    return false;

                if (_logStatus == -1)
                {
                    // The file next to the assembly wins when both files exist.
                    if (File.Exists(debugFileName1))
                    {
                        debugFilenameDefinitive = debugFileName1;
                        _logStatus = 1;
                    }
                    else if (File.Exists(debugFileName2))
                    {
                        debugFilenameDefinitive = debugFileName2;
                        _logStatus = 1;
                    }
                    else
                        _logStatus = 0;
                    
                }
                return (_logStatus == 1);
            }
        }



        public static void WriteDebugLine(string debugText)
        {
            if (writeLog)
            {
                bool success;
                int attempts = 0;

                string theMessage = DateTime.Now.ToString() + " -> " + debugText + Environment.NewLine;

                // With 3 attempts and 100 ms waits, a file that stays locked costs three writes
                // and two sleeps, about 200 ms, before logging is disabled.
                do
                {
                    try
                    {
                        File.AppendAllText(debugFilenameDefinitive, theMessage);
                        success = true;
                    }
                    catch
                    {
                        attempts++;
                        success = false;
                        if (attempts < _retryAttempts)
                        {
                            Thread.Sleep(_retryIntervalMs);
                        }
                        else
                        {
                            // Later calls skip logging until ResetLogStatus forces the files to be
                            // probed again.
                            _logStatus = 0; // Disable log writing

                            string errorTitle = "Se ha producido un error no recuperable al generar trazas de Overdrive por el TordeTix App Adapter." + Environment.NewLine;
                            errorTitle += " - Archivo: " + debugFilenameDefinitive + Environment.NewLine;
                            errorTitle += " - Último mensaje: " + theMessage;

                            try
                            {
                                File.AppendAllText(debugFilenameDefinitive + ".meta", errorTitle);
                            }
                            catch
                            {
                                // Last fallback, used when even the .meta file cannot be written.
                                using (EventLog eventLog = new EventLog("Application"))
                                {
                                    eventLog.Source = "TordeTix App Adapter";
                                    eventLog.WriteEntry(errorTitle, EventLogEntryType.Warning);
                                }
                                
                            }
                        }
                    }
                
                } while (!success && attempts < _retryAttempts);

            }            
        }

        /// <summary>
        /// Function to refresh the choice of the trace file dynamically.
        /// </summary>
        public static void ResetLogStatus()
        {
            TordeTixDebugWritter._logStatus = -1;
        }
    }
}
