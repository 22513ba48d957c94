/*
 * Appends timestamped lines to "update.log.txt" in the executing assembly's directory, through one
 * shared instance kept in a static field. A three-state status decides whether anything is
 * written; the optional state is resolved on first check by whether the log file exists. Each
 * write is tried up to three times. After the last failure the log switches itself off and records
 * the lost line in a ".meta" file, or failing that in the Windows Application event log. Errors
 * append the exception's message, source and stack, including nested exceptions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Policy;
using CallaBex.S50.Update.Form;

namespace CallaBex.S50.Update.Classes
{
    public class UpdateLog : IUpdateLog
    {
        #region Fields

        /// <summary>
        /// Holds the most recently constructed instance: every constructor call overwrites it, so
        /// GetLogger returns the last one built.
        /// </summary>
        private static UpdateLog _Log;
        /// <summary>
        /// Used as the event source name in the last-resort write to the Application event log.
        /// </summary>
        const string FallbackRegistryKey = "LorriTia";
        private string _cPathLogFile;
        /// <summary>
        /// Stored as an int and compared with casts of ELogStatus; it starts Operative, so logging
        /// is on by default.
        /// </summary>
        int _logStatus = (int)ELogStatus.Operative;
        /// <summary>
        /// Three attempts with 100 ms between them means at most two sleeps, about 200 ms, before
        /// giving up.
        /// </summary>
        int _retryAttempts = 3;
        int _retryIntervalMs = 100;

        private enum ELogStatus
        {
            /// <summary>
            /// Means no decision yet: the next check sets Operative if the log file exists,
            /// otherwise Off.
            /// </summary>
            OperativeOptional = -1,
            Off = 0,
            Operative = 1
        }

        #endregion

        #region Constructor

        public UpdateLog()
        {
            // Uri.UnescapeDataString turns escapes such as %20 back into characters, so a
            // directory whose name contains spaces resolves correctly.
            _cPathLogFile = Path.Combine(GetCurrentCodeBaseDirectory(),"update.log.txt");
            _Log = this;
        }

        #endregion Constructor

        #region Public Members

        public static UpdateLog GetLogger()
        {
            if (_Log == null) { _Log = new UpdateLog(); }
            return _Log;
        }

        /// <summary>
        /// Returns the same shared instance as the parameterless overload, whatever type is passed.
        /// </summary>
        public static UpdateLog GetLogger(Type type)
        {
            if (_Log == null) { _Log = new UpdateLog(); }
            return _Log;
        }


        private static string GetCurrentCodeBaseDirectory()
        {
            var codebase = Assembly.GetExecutingAssembly().CodeBase;

            var uriBuilder = new UriBuilder(codebase);

            var path = Uri.UnescapeDataString(uriBuilder.Path);

            var directoryName = Path.GetDirectoryName(path);

            return directoryName;
        }

        #endregion Public Members

        #region Public Properties

        public string LogFile
        {
            get { return _cPathLogFile; }
            // A new path takes effect for later writes and for the file-existence check in
            // optional mode.
            set { _cPathLogFile = value; }
        }

        #endregion

        #region Public Methods

        public bool Configure(string title)
        {
          
            return true;
        }

        public void SaveInfo(string text)
        {
            WriteDebugLine(text);
        }

        public void SaveError(string text, Exception ex = null)
        {
            Error(text, ex);
        }
        
        #endregion

        #region PrivateMethods


        /// <summary>
        /// Reading this has a side effect: it resolves the optional state permanently to Operative
        /// or Off.
        /// </summary>
        private bool writeLog
        {
            get
            {
                if (_logStatus == (int)ELogStatus.OperativeOptional)
                {
                    if (File.Exists(_cPathLogFile)) { _logStatus = (int)ELogStatus.Operative; }
                    else { _logStatus = (int)ELogStatus.Off; }
                }

                return _logStatus == (int)ELogStatus.Operative;
            }
        }

        public void Error(string errorText, Exception ex)
        {
            // A null exception adds an empty description, so the entry is the text followed by a
            // blank line.
            string exceptionDescription = this.ProcessExceptionAsString(ex);

            WriteDebugLine(errorText + Environment.NewLine + exceptionDescription);
        }

        public void WriteDebugLine(string debugText)
        {
            if (this.writeLog)
            {
                bool lnWriteResult;
                int lnTry = 0;

                // DateTime.Now.ToString() uses the current culture's date format.
                string text = DateTime.Now.ToString() + " -> " + debugText + Environment.NewLine;

                // Example: the first two appends throw, giving two 100 ms sleeps; the third throw
                // makes lnTry 3, turns the log off and writes the fallback entry, and the loop
                // ends.
                do
                {
                    try
                    {
                        File.AppendAllText(_cPathLogFile, text);
                        lnWriteResult = true;
                    }
                    catch
                    {
                        lnTry++;
                        lnWriteResult = false;

                        if (lnTry < _retryAttempts) { System.Threading.Thread.Sleep(_retryIntervalMs); }
                        else
                        {
                            // Switched off before the fallback write, so later calls skip writing
                            // instead of retrying every time.
                            _logStatus = (int)ELogStatus.Off;
                            string cLastEntry;
                            cLastEntry = "Se ha producido un error no recuperable al generar trazas en el archivo " + _cPathLogFile + Environment.NewLine +
                                         " - Archivo: " + _cPathLogFile + Environment.NewLine +
                                         " - Último mensaje: " + text;

                            // The ".meta" file sits beside the log file under the same name.
                            try { File.AppendAllText(_cPathLogFile + ".meta", cLastEntry); }
                            catch
                            {
                                // Si no está permitido escribir archivos en la carpeta de las trazas,
                                // almacenamos en el registro de Windows
                                try
                                {
                                    // Any failure here is swallowed, so a logging failure does not
                                    // reach the caller.
                                    using (EventLog eventLog = new EventLog("Application"))
                                    {
                                        eventLog.Source = UpdateLog.FallbackRegistryKey;
                                        eventLog.WriteEntry(cLastEntry, EventLogEntryType.Warning);
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                } while (!lnWriteResult && lnTry < _retryAttempts);
            }
        }

        /// <summary>Whether entries are written: switching it on or off enables or disables the log.</summary>
        public bool Active
        {
            // Reading Active can resolve the optional state, just as a write would.
            get { return writeLog; }
            // Setting true restores Operative, which resumes a log that switched itself off after
            // write failures.
            set { if (value) EnableLog(); else DisableLog(); }
        }

        public void SetLogStatusOptional()
        {
            // Defers the on/off decision to the next check, which depends on whether the log file
            // exists at that moment.
            _logStatus = (int)UpdateLog.ELogStatus.OperativeOptional;
        }

        public void DisableLog()
        {
            _logStatus = (int)UpdateLog.ELogStatus.Off;
        }

        public void EnableLog()
        {
            _logStatus = (int)UpdateLog.ELogStatus.Operative;
        }
        
        private string ProcessExceptionAsString(Exception ex)
        {
            if (ex == null) return string.Empty;

            string exceptionLogDescription = "**** Datos de excepción no controlada ****" + Environment.NewLine;
            exceptionLogDescription += " Mensaje: " + ex.Message + Environment.NewLine;
            exceptionLogDescription += " Origen: " + ex.Source + Environment.NewLine;
            exceptionLogDescription += " Pila: " + ex.StackTrace + Environment.NewLine;

            // Si hay anidadas con AggregateException .
            AggregateException aggregateException = ex as AggregateException;
            if (aggregateException != null)
            {
                // Aplanamos para que incluya todas los niveles anidados
                aggregateException = aggregateException.Flatten();

                for (int i = 0; i < aggregateException.InnerExceptions.Count; i++)
                {
                    Exception innerEx = aggregateException.InnerExceptions[i];
                    exceptionLogDescription += " Mensaje excepcion anidada " + (i + 1).ToString() + " : " + innerEx.Message + Environment.NewLine;
                    exceptionLogDescription += " Origen excepcion anidada " + (i + 1).ToString() + " : " + innerEx.Source + Environment.NewLine;
                    exceptionLogDescription += " Pila excepcion anidada " + (i + 1).ToString() + " : " + innerEx.StackTrace + Environment.NewLine;

                    if (innerEx.InnerException != null)
                    {
                        exceptionLogDescription += " Mensaje excepcion anidada " + (i + 1).ToString() + " Inner : " + innerEx.InnerException.Message + Environment.NewLine;
                        exceptionLogDescription += " Origen excepcion anidada " + (i + 1).ToString() + " Inner : " + innerEx.InnerException.Source + Environment.NewLine;
                        exceptionLogDescription += " Pila excepcion anidada " + (i + 1).ToString() + " Inner : " + innerEx.InnerException.StackTrace + Environment.NewLine;
                    }
                }
            }
            // Si hay anidadas.
            else if (ex.InnerException != null)
            {
                exceptionLogDescription += " Mensaje Inner Exception: " + ex.InnerException.Message + Environment.NewLine;
                exceptionLogDescription += " Origen Inner Exception: " + ex.InnerException.Source + Environment.NewLine;
                exceptionLogDescription += " Pila Inner Exception: " + ex.InnerException.StackTrace + Environment.NewLine;
            }
            return exceptionLogDescription;
        }
        #endregion

    }
}
