using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace brinoria.db
{
    /// <summary>
    /// Registro de errores, trazas, consultas y análisis. Los ficheros se escriben en la carpeta
    /// LOGS de la ruta del servidor (wc_iniservidor) o, sin ella, en la carpeta temporal.
    /// </summary>
    public static partial class DB
    {
        private static readonly object _oLockLog = new object();

        /// <summary>
        /// Guarda la excepción como último error (Error_Message / Error_Message_Exception) y, si el
        /// registro de errores está activo, la escribe en el log de errores.
        /// </summary>
        public static void Registrar_Error(Exception toEx)
        {
            Registrar_Error(toEx, Registro_Errores);
        }

        private static void Registrar_Error(Exception toEx, bool tlEscribir)
        {
            Error_Message_Exception = toEx;
            if (toEx == null)
                return;
            Error_Message = toEx.Message.Trim();
            Trace.WriteLineIf(Debugger.IsAttached, toEx.ToString(), "DB");
            if (tlEscribir)
                Escribir_En_Log_Error(Modo_Registro.Registro_Error, toEx, Error_Message);
        }

        /// <summary>
        /// Escribe una línea de error con el mensaje y, si la hay, la excepción y su pila, en el fichero
        /// y en ZALLAVIASYS!LOG_ERROR (el registro de incidencias de la consola de administración).
        /// Devuelve si se escribió la fila de LOG_ERROR.
        /// </summary>
        public static bool Escribir_En_Log_Error(Modo_Registro teModo, Exception toEx, string tcMensaje = "", int tnNivel = 0)
        {
            StringBuilder lcLinea = new StringBuilder();
            lcLinea.Append(teModo).Append(" | ").Append(tcMensaje);
            if (toEx != null)
                lcLinea.Append(" | ").Append(toEx.GetType().FullName).Append(": ").Append(toEx.Message).Append(Environment.NewLine).Append(toEx.StackTrace);
            _EscribirLog("log_error", lcLinea.ToString());

            // The row that the admin console's incident log reads (ZALLAVIASYS!LOG_ERROR, by the
            // installation's application code). A failure to write it goes to the file only, and
            // leaves the error being logged as the last error.
            if (_lEscribiendoLogError)
                return false;
            string lcError = Error_Message;
            Exception loError = Error_Message_Exception;
            _lEscribiendoLogError = true;
            try
            {
                return SQLExecParams("INSERT INTO " + SQLDatabase("zallaviasys", "[log_error]") + " (aplica, tempshora, terminal, usuari, proces, missatge, pila) " +
                              "SELECT (SELECT TOP 1 codigo FROM " + SQLDatabase("zallaviasys", "ewaplica") + " WHERE UPPER(comunes) = @comunes), GETDATE(), @terminal, @usuari, @proces, @missatge, @pila",
                              new List<QueryParams>
                              {
                                  new QueryParams("@comunes", (DbComunes ?? "").Trim().ToUpper(), SqlDbType.VarChar),
                                  new QueryParams("@terminal", Environment.MachineName, SqlDbType.VarChar),
                                  new QueryParams("@usuari", Convert.ToString(_GetVariable("wc_usuario")).Trim(), SqlDbType.VarChar),
                                  new QueryParams("@proces", teModo.ToString(), SqlDbType.VarChar),
                                  new QueryParams("@missatge", tcMensaje, SqlDbType.VarChar),
                                  new QueryParams("@pila", toEx == null ? "" : toEx.GetType().FullName + ": " + toEx.Message + Environment.NewLine + toEx.StackTrace, SqlDbType.VarChar)
                              });
            }
            finally
            {
                _lEscribiendoLogError = false;
                Error_Message = lcError;
                Error_Message_Exception = loError;
            }
        }

        [ThreadStatic]
        private static bool _lEscribiendoLogError;

        /// <summary>Escribe una línea de análisis (tiempos, consumo, sucesos) con su modo.</summary>
        public static void Escribir_En_Log_Analisis(string tcMensaje, Modo_Analisis teModo = Modo_Analisis.Manual, decimal tnTiempoLocal = 0m, decimal tnTiempoGlobal = 0m, string tcMetodo = "")
        {
            string lcLinea = teModo + " | " + tcMensaje;
            if (tnTiempoLocal != 0m || tnTiempoGlobal != 0m)
                lcLinea += " | " + tnTiempoLocal.ToString(CultureInfo.InvariantCulture) + " | " + tnTiempoGlobal.ToString(CultureInfo.InvariantCulture);
            if (!string.IsNullOrWhiteSpace(tcMetodo))
                lcLinea += " | " + tcMetodo;
            _EscribirLog("log_analisis", lcLinea);
        }

        /// <summary>Escribe un paso de traza del programa.</summary>
        public static void Registrar_Traza(string tcInfo, string tcInfoExtendida = "", int tnNivel = 0)
        {
            _EscribirLog("log_traza", tcInfo + (string.IsNullOrEmpty(tcInfoExtendida) ? "" : " | " + tcInfoExtendida));
        }

        /// <summary>Escribe una consulta con su duración en milisegundos.</summary>
        public static void Registrar_Sql(string tcSql, int tnMilisegundos)
        {
            _EscribirLog("log_sql", tnMilisegundos.ToString(CultureInfo.InvariantCulture) + " ms | " + tcSql);
        }

        private static void _RegistrarConsulta(string tcSql, DateTime tdInicio)
        {
            if (Registro_Log_Consultas == 1)
                Registrar_Sql(tcSql, Convert.ToInt32((DateTime.Now - tdInicio).TotalMilliseconds));
        }

        /// <summary>Carpeta de los logs.</summary>
        internal static string _RutaLogs()
        {
            string lcBase = Convert.ToString(_GetVariable("wc_iniservidor")).Trim();
            if (lcBase.Length == 0)
                lcBase = Path.GetTempPath();
            return Path.Combine(lcBase, "LOGS");
        }

        private static void _EscribirLog(string tcLog, string tcLinea)
        {
            try
            {
                string lcCarpeta = _RutaLogs();
                lock (_oLockLog)
                {
                    Directory.CreateDirectory(lcCarpeta);
                    File.AppendAllText(Path.Combine(lcCarpeta, tcLog + "_" + DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " | " + Environment.MachineName + " | " +
                        Convert.ToString(_GetVariable("wc_usuario")).Trim() + " | " + tcLinea + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (IOException)
            {
                // A log that cannot be written must not stop the operation that is being logged.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
