/*
 * Appends timestamped trace lines to a log file and formats exceptions into multi-line text for
 * that log. A shared status flag decides whether anything is written. It starts enabled, writing
 * to the file under the wc_pathinicio LOGS folder. It is switched off after a write keeps failing.
 * After ResetLogStatus it is re-evaluated on the next write by looking for an existing log file in
 * that folder or in the temp folder. A final write failure is reported to a side file or to the
 * Windows Application event log, and all state is static and shared by every caller in the
 * process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace brinoria.listados.Procesos
{
    public static class LogWriterHelper
    {
        /// <summary>
        /// Primary path, computed once when the class is first used; LogFilename is a const, a
        /// compile-time value, so its later declaration does not affect this initializer.
        /// </summary>
        private static string debugFileName1 =
            Path.Combine(global.EW_GLOBAL._GetVariable("wc_pathinicio").ToString(), "LOGS", LogFilename);
        /// <summary>
        /// Secondary path in the user's temp folder, chosen only after ResetLogStatus and only when
        /// the primary file does not exist.
        /// </summary>
        private static string debugFileName2 = Path.Combine(Path.GetTempPath(), LogFilename);
        /// <summary>
        /// Target of every append; it starts as the primary path and is changed only inside the
        /// writeLog check.
        /// </summary>
        private static string debugFilenameDefinitive = debugFileName1;
        private const string LogFilename = "RecalculoFacturas.log";
        private const string FallbackRegistryKey = "Recalculo de Facturas de Sage50";
        /// <summary>
        /// 1 means write, 0 means stay silent, and -1 means re-check which file to use on the next
        /// write. Starting at 1 means writes go to the primary path without checking that the file
        /// or folder exists.
        /// </summary>
        private static int _logStatus = 1;
        /// <summary>
        /// Total write attempts per line, counting the first one, not extra retries after it.
        /// </summary>
        private static int _retryAttempts = 3;
        private static int _retryIntervalMs = 100;

        /// <summary>
        /// Decides on each call whether to write, and touches the disk only in state -1: the first
        /// existing file wins, and if neither exists logging stays off until the next reset, so
        /// logging after a reset needs a log file that already exists.
        /// </summary>
        private static bool writeLog
        {
            get
            {
                if (_logStatus == -1)
                {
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
                    {
                        _logStatus = 0;
                    }
                }
                return _logStatus == 1;
            }
        }

        /// <summary>
        ///     Escribe una línea en el fichero de trazas, reintentando si falla la escritura.
        /// </summary>
        public static void WriteDebugLine (string debugText)
        {
            if (!writeLog)
                return;

            // DateTime.Now.ToString() formats the time with the current culture's date and time
            // pattern.
            string fullDebugText = DateTime.Now.ToString() + " -> " + debugText + Environment.NewLine;
            int retryCount = 0;
            bool isSuccess;

            // With 3 attempts and 100 ms the sequence is fail, wait, fail, wait, fail; retryCount
            // reaches 3 and the loop ends after 200 ms of sleeping, with no wait after the last
            // try.
            do
            {
                try
                {
                    File.AppendAllText(debugFilenameDefinitive, fullDebugText);
                    isSuccess = true;
                }
                catch
                {
                    retryCount++;
                    isSuccess = false;
                    if (retryCount < _retryAttempts)
                    {
                        Thread.Sleep(_retryIntervalMs);
                    }
                    else
                    {
                        // Disables logging for all later calls, so every following WriteDebugLine
                        // returns at once until ResetLogStatus is called.
                        _logStatus = 0;

                        string debugTextError = string.Concat("Se ha producido un error no recuperable al generar trazas en el archivo ",
                            debugFilenameDefinitive, Environment.NewLine,
                            " - Archivo: ", debugFilenameDefinitive, Environment.NewLine,
                            " - Último mensaje: ", fullDebugText);
                        try
                        {
                            // Records the failure in a sibling file named after the log plus
                            // ".meta". If that also fails the event log is tried, and an error
                            // there is swallowed, so a logging failure is not raised to the
                            // caller.
                            File.AppendAllText(debugFilenameDefinitive + ".meta", debugTextError);
                        }
                        catch
                        {
                            try
                            {
                                using (EventLog log = new EventLog("Application"))
                                {
                                    log.Source = FallbackRegistryKey;
                                    log.WriteEntry(debugTextError, EventLogEntryType.Warning);
                                }
                            }
                            catch { /* no hacer nada */ }
                        }
                    }
                }
            } while (!isSuccess && retryCount < _retryAttempts);
        }

        /// <summary>
        /// Sets state -1 so the next WriteDebugLine re-picks the log file, which is the only way to
        /// re-enable logging after write failures turned it off.
        /// </summary>
        public static void ResetLogStatus ()
        {
            _logStatus = -1;
        }

        /// <summary>
        ///     Procesa la excepcion que se haya lanzado y extrae los datos para las trazas
        /// </summary>
        public static string ProcessException (Exception ex)
        {
            // Starts with the message, source and stack trace of ex itself, so ex must not be
            // null. For each exception only one level of InnerException is added, and deeper ones
            // are left out.
            string ExceptionData = "**** Datos de excepción no controlada ****" + Environment.NewLine;
            ExceptionData += " Mensaje: " + ex.Message + Environment.NewLine;
            ExceptionData += " Origen: " + ex.Source + Environment.NewLine;
            ExceptionData += " Pila: " + ex.StackTrace + Environment.NewLine;

            AggregateException aex = ex as AggregateException;
            if (aex != null)
            {
                // Flatten lifts the inner exceptions of nested AggregateExceptions into one list,
                // so each failure gets its own 1-based number; for example two task failures give
                // blocks numbered 1 and 2, each with its own Inner lines when present.
                aex = aex.Flatten();
                for (int i = 0; i < aex.InnerExceptions.Count; i++)
                {
                    Exception exception = aex.InnerExceptions[i];
                    ExceptionData += " Mensaje excepcion anidada " + (i + 1) + " : " + exception.Message + Environment.NewLine;
                    ExceptionData += " Origen excepcion anidada " + (i + 1) + " : " + exception.Source + Environment.NewLine;
                    ExceptionData += " Pila excepcion anidada " + (i + 1) + " : " + exception.StackTrace + Environment.NewLine;
                    if (exception.InnerException != null)
                    {
                        ExceptionData += " Mensaje excepcion anidada " + (i + 1) + " Inner : " + exception.InnerException.Message + Environment.NewLine;
                        ExceptionData += " Origen excepcion anidada " + (i + 1) + " Inner : " + exception.InnerException.Source + Environment.NewLine;
                        ExceptionData += " Pila excepcion anidada " + (i + 1) + " Inner : " + exception.InnerException.StackTrace + Environment.NewLine;
                    }
                }
            }
            else
            {
                if (ex.InnerException != null)
                {
                    ExceptionData += " Mensaje Inner Exception: " + ex.InnerException.Message + Environment.NewLine;
                    ExceptionData += " Origen Inner Exception: " + ex.InnerException.Source + Environment.NewLine;
                    ExceptionData += " Pila Inner Exception: " + ex.InnerException.StackTrace + Environment.NewLine;
                }
            }

            return ExceptionData;
        } //ProcessException
    }
}
