/*
 * Times named blocks with stopwatches, collects the results in a shared text buffer, and has
 * WriteTraces flush that buffer to a log file in the temp folder. BeginTrace and EndTrace are
 * meant to be paired per block name; beginning a running block or ending a stopped one records an
 * error line instead. All state is static: one dictionary of stopwatches and one buffer. Every
 * tracing method does nothing unless writePerfLog reports tracing on, and the debug writer stays
 * silent while it does.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace Sage.Data.Exchange.TordeTix
{
    public static class TordeTixPerformanceTracker
    {
        #region Miembros
        private static string performanceTracesFileName = Path.Combine(Path.GetTempPath(), "SageOverdriveESTimeTraces.log");
        /// <summary>
        /// 1 means tracing on and 0 means off; the getter checks for the file only while the value
        /// is -1.
        /// </summary>
        private static int _logStatus = 0;

        /// <summary>
        /// One stopwatch per block name, reused each time that block is traced again.
        /// </summary>
        private static Dictionary<string, Stopwatch> _stopWatchList = new Dictionary<string, Stopwatch>();
        private static StringBuilder _trazasAcumuladas = new StringBuilder();
        #endregion

        #region Control
        /// <summary>
        /// Obtiene el estado de Log cargado la primera vez desde la existencia del archivo de ejecución. Si lo encuentra con trazas, si no, no.
        /// </summary>
        private static bool writePerfLog
        {
            get
            {
                if (_logStatus == -1)
                {                    
                    if (File.Exists(performanceTracesFileName))
                    {
                        _logStatus = 1;
                    }
                    else
                        _logStatus = 0;

                }
                return (_logStatus == 1);
            }
        }

        public static bool ArePerformanceTracesActive()
        {
            return writePerfLog;
        }
        #endregion

        #region Trazado
        public static void BeginTrace(string performanceBlockName)
        {
            if (writePerfLog)
            {
                // Beginning a block that is already running is logged as an error, and its timing
                // is left untouched.
                if (_stopWatchList.ContainsKey(performanceBlockName) && _stopWatchList[performanceBlockName].IsRunning)
                {
                    string message = "ERROR: Intento de iniciar Stopwatch de un bloque con él ya corriendo - " +  performanceBlockName;
                    _trazasAcumuladas.AppendLine(message);
                    return;
                }

                if (!_stopWatchList.ContainsKey(performanceBlockName))
                    _stopWatchList.Add(performanceBlockName, new Stopwatch());

                // Restart zeroes the elapsed time, so each trace reports only the latest
                // begin-to-end span.
                _stopWatchList[performanceBlockName].Restart();
            }
        }

        public static void EndTrace(string performanceBlockName)
        {
            if (writePerfLog)
            {
                // An unknown or already stopped block only adds an error line.
                if (!_stopWatchList.ContainsKey(performanceBlockName) || !_stopWatchList[performanceBlockName].IsRunning)
                {
                    string message = "ERROR: Intento de parar Stopwatch de un bloque que no estaba activo - " + performanceBlockName;
                    _trazasAcumuladas.AppendLine(message);
                    return;
                }


                _stopWatchList[performanceBlockName].Stop();

                // Example: block "Load" taking 12 ms yields "Bloque de rendimiento: Load ->
                // Tiempo: N ticks (12 ms.)". The ticks are Stopwatch ticks, which depend on
                // Stopwatch.Frequency, not TimeSpan ticks.
                string trace = "Bloque de rendimiento: " + performanceBlockName +
                    " -> Tiempo: " + _stopWatchList[performanceBlockName].ElapsedTicks.ToString() + " ticks (" + _stopWatchList[performanceBlockName].ElapsedMilliseconds.ToString() + " ms.)";

                _trazasAcumuladas.AppendLine(trace);
            }
        }
        
        /// <summary>
        /// Escribe las trazas y las reinicia.
        /// </summary>
        public static void WriteTraces()
        {
            if (writePerfLog)
            {
                // Si hay stopwatches corriendo liberarlas
                foreach (string key in _stopWatchList.Keys)
                {
                    // Blocks still running are stopped and reported with their time so far; a
                    // later EndTrace for them then records an error.
                    Stopwatch stopWatch = _stopWatchList[key];
                    if (stopWatch.IsRunning)
                    {
                        stopWatch.Stop();
                        string message = "ERROR: Stopwatch activo al finalizar escrituras. Bloque de rendimiento: " + key +
                            " -> Tiempo: " + stopWatch.ElapsedTicks.ToString() + " ticks (" + stopWatch.ElapsedMilliseconds.ToString() + " ms.)";

                        _trazasAcumuladas.AppendLine(message);
                    }
                }

                // Genera y limpia el acumulado de trazas
                string generalTime = _trazasAcumuladas.ToString();
                // The buffer is emptied before the write, so if writing fails, these traces
                // survive only in the event log entry.
                _trazasAcumuladas.Clear();
                if (string.IsNullOrEmpty(generalTime))
                    _trazasAcumuladas.AppendLine("ERROR: Intento de escribir trazas vacías");

                // Finalmente escribe
                string exceptionText = DateTime.Now.ToString() + " -> Escribiendo trazas de rendimiento:" + Environment.NewLine + generalTime + Environment.NewLine + Environment.NewLine;
                // If the file write fails, the whole batch goes to the Application event log
                // instead.
                try
                {
                    File.AppendAllText(performanceTracesFileName, exceptionText);
                }
                catch
                {
                    using (EventLog eventLog = new EventLog("Application"))
                    {
                        eventLog.Source = "TordeTix App Adapter";
                        eventLog.WriteEntry("No se pudo escribir la traza de rendimiento: " + exceptionText, EventLogEntryType.Warning);
                    }
                    
                }

            }
        }

        /// <summary>
        /// Writes one timestamped line straight to the trace file, bypassing the buffer.
        /// </summary>
        public static void WriteExceptionDebugLine(string exceptionText)
        {
            if (writePerfLog)
            {
                string theMessage = DateTime.Now.ToString() + " -> " + exceptionText + Environment.NewLine;
                try
                {
                    File.AppendAllText(performanceTracesFileName, theMessage);
                }
                catch
                {
                    using (EventLog eventLog = new EventLog("Application"))
                    {
                        eventLog.Source = "TordeTix App Adapter";
                        eventLog.WriteEntry("No se pudo escribir la traza de rendimiento: " + theMessage, EventLogEntryType.Warning);
                    }

                }
            }
        }
        #endregion
    }
}
