using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.Addons;
using CallaBex.S50.Comunicados.Negocio.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Utilidades del proceso de nuevo ejercicio: traspaso de datos entre bases de datos, ejecución
    /// de sentencias con su traza, log del proceso, conexión con el usuario sa y mensajes.
    /// </summary>
    public static class Functions
    {
        /// <summary>Fichero de log del proceso.</summary>
        public static string _logFile = "";

        /// <summary>Fichero de traza de sentencias SQL; vacío, no se traza.</summary>
        public static string _logSql = "";

        public static string _Error_Message = "";

        #region Traspaso de datos
        public static bool _TraspasarDatosEjer(string tcBdOrigen, string tcBdDestino, string tcTabla, string tcCondicion, Dictionary<string, string> toDicValores = null)
        {
            _Params loParams = new _Params();
            loParams._BdOrigen = tcBdOrigen;
            loParams._BdDestino = tcBdDestino;
            loParams._Tabla = tcTabla;
            loParams._Condicion = tcCondicion;
            loParams._DicValores = toDicValores;
            return _TraspasarDatosEjer(loParams);
        }

        /// <summary>
        /// Copia a destino las filas de origen que cumplen la condición, columna a columna (las que
        /// hay en ambas tablas y destino deja insertar), con los valores de _DicValores en lugar de
        /// los de origen. Con _Eliminar borra antes en destino las filas que cumplen la condición.
        /// </summary>
        public static bool _TraspasarDatosEjer(_Params toParams)
        {
            _Error_Message = "";
            string lcBdDestino = string.IsNullOrWhiteSpace(toParams._BdDestino) ? Config._oDatos._BdDestino : toParams._BdDestino;
            string lcOrigen = DB.SQLDatabase(toParams._BdOrigen, toParams._Tabla);
            string lcDestino = DB.SQLDatabase(lcBdDestino, toParams._Tabla);
            string lcWhere = string.IsNullOrWhiteSpace(toParams._Condicion) ? "" : " WHERE " + toParams._Condicion;

            // Columnas de origen
            DataTable ldtOrigen = new DataTable();
            if (!_SQLExec("SELECT TOP 0 * FROM " + lcOrigen, ref ldtOrigen))
                return false;
            List<string> lstOrigen = ldtOrigen.Columns.Cast<DataColumn>().Select(c => c.ColumnName.ToUpper()).ToList();
            FUNCTIONS._DisposeDatatable(ldtOrigen);

            // Columnas de destino que admiten valor (sin identidad, calculadas ni timestamp)
            DataTable ldtDestino = new DataTable();
            List<DB.QueryParams> loParamsCol = new List<DB.QueryParams>();
            loParamsCol.Add(new DB.QueryParams("@tabla", lcDestino, SqlDbType.NVarChar));
            string lcSql = "SELECT c.name FROM " + DB.SQLDatabase(lcBdDestino, "columns", true) + " c " +
                           "WHERE c.object_id = OBJECT_ID(@tabla) AND c.is_identity = 0 AND c.is_computed = 0 " +
                           "AND TYPE_NAME(c.system_type_id) <> 'timestamp' ORDER BY c.column_id";
            if (!_SQLExecParams(lcSql, ref ldtDestino, loParamsCol))
                return false;

            Dictionary<string, string> loValores = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (toParams._DicValores != null)
            {
                foreach (KeyValuePair<string, string> kvp in toParams._DicValores)
                    loValores[kvp.Key.Trim()] = kvp.Value;
            }

            List<string> lstColumnas = new List<string>();
            List<string> lstSelect = new List<string>();
            List<DB.QueryParams> loParamsIns = new List<DB.QueryParams>();
            foreach (DataRow ldr in ldtDestino.Rows)
            {
                string lcCampo = Convert.ToString(ldr["name"]);
                string lcValor;
                if (loValores.TryGetValue(lcCampo, out lcValor))
                {
                    string lcParam = "@v" + loParamsIns.Count;
                    loParamsIns.Add(new DB.QueryParams(lcParam, lcValor, SqlDbType.NVarChar));
                    lstColumnas.Add("[" + lcCampo + "]");
                    lstSelect.Add(lcParam);
                }
                else if (lstOrigen.Contains(lcCampo.ToUpper()))
                {
                    lstColumnas.Add("[" + lcCampo + "]");
                    lstSelect.Add("[" + lcCampo + "]");
                }
            }
            FUNCTIONS._DisposeDatatable(ldtDestino);

            if (lstColumnas.Count == 0)
            {
                _Error_Message = "No se han encontrado columnas a traspasar de la tabla " + toParams._Tabla + " en " + lcDestino + ".";
                _SaveLogError(_Error_Message);
                return false;
            }

            if (toParams._Eliminar && !_SQLExec("DELETE FROM " + lcDestino + lcWhere))
                return false;

            lcSql = "INSERT INTO " + lcDestino + " (" + string.Join(", ", lstColumnas) + ") " +
                    "SELECT " + string.Join(", ", lstSelect) + " FROM " + lcOrigen + lcWhere;
            return _SQLExecParams(lcSql, loParamsIns);
        }

        /// <summary>
        /// Reglas de los addons sobre los documentos a traspasar: añade a toLista los documentos que
        /// algún addon no deja seleccionar y a toListMsgLog sus mensajes para el log.
        /// </summary>
        public static void _CargarDatosTraspasarAddonsLista(List<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle> tlistDetalle, bool tlAutomatico,
            ref List<IAperturaDocSeleccionar> toLista, ref List<string> toListMsgLog)
        {
            AperturaDocSeleccionarParams loParams = new AperturaDocSeleccionarParams(tlistDetalle, Config._oDatos._FechaIniOrigen, Config._oDatos._FechaFinOrigen, tlAutomatico);
            IAperturaDocSeleccionarParams loResult = AddonsController.Instance.Methods.AperturaDocSeleccionar(loParams);
            if (loResult == null)
                return;

            if (loResult._listDocBloqueados != null && loResult._listDocBloqueados.Count > 0)
            {
                if (toLista == null)
                    toLista = new List<IAperturaDocSeleccionar>();
                toLista.AddRange(loResult._listDocBloqueados);
            }
            if (loResult._listMsgLog != null && loResult._listMsgLog.Count > 0)
            {
                if (toListMsgLog == null)
                    toListMsgLog = new List<string>();
                toListMsgLog.AddRange(loResult._listMsgLog);
            }
        }

        /// <summary>Deja en el log el registro traspasado (tabla y clave).</summary>
        public static void _RegistrarTraspaso(string tcTabla, string tcClave)
        {
            if (!string.IsNullOrEmpty(_logFile))
                _SaveLog(_logFile, "Traspasado " + tcTabla + " con clave " + tcClave, false, true);
        }
        #endregion

        #region SQL
        /// <summary>Ejecuta la sentencia; la deja en la traza SQL y, si falla, el error en el log.</summary>
        public static bool _SQLExec(string tcSql)
        {
            _SaveLogSql(_logSql, "Consulta SQL: " + Environment.NewLine + tcSql, false, true);
            bool llRs = DB.SQLExec(tcSql);
            if (!llRs)
                _ErrorSql(tcSql);
            return llRs;
        }

        public static bool _SQLExec(string tcSql, ref DataTable tdtDatos)
        {
            _SaveLogSql(_logSql, "Consulta SQL: " + Environment.NewLine + tcSql, false, true);
            bool llRs = DB.SQLExec(tcSql, ref tdtDatos);
            if (!llRs)
                _ErrorSql(tcSql);
            return llRs;
        }

        private static bool _SQLExecParams(string tcSql, List<DB.QueryParams> toParams)
        {
            _SaveLogSql(_logSql, "Consulta SQL: " + Environment.NewLine + tcSql, false, true);
            bool llRs = DB.SQLExecParams(tcSql, toParams);
            if (!llRs)
                _ErrorSql(tcSql);
            return llRs;
        }

        private static bool _SQLExecParams(string tcSql, ref DataTable tdtDatos, List<DB.QueryParams> toParams)
        {
            _SaveLogSql(_logSql, "Consulta SQL: " + Environment.NewLine + tcSql, false, true);
            bool llRs = DB.SQLExecParams(tcSql, ref tdtDatos, toParams);
            if (!llRs)
                _ErrorSql(tcSql);
            return llRs;
        }

        private static void _ErrorSql(string tcSql)
        {
            _Error_Message = DB.Error_Message;
            _SaveLogError("Error en la consulta: " + Environment.NewLine + tcSql + Environment.NewLine + "Error:" + DB.Error_Message);
            _SaveLogSql(_logSql, "Error consulta SQL: " + DB.Error_Message, true, true);
        }
        #endregion

        #region Conexión
        /// <summary>Usuario y contraseña de la conexión actual.</summary>
        public static void _DatosConexionActual(out string tcUsuario, out string tcPassword)
        {
            SqlConnectionStringBuilder loConexion = new SqlConnectionStringBuilder(DB.Conexion);
            tcUsuario = loConexion.UserID;
            tcPassword = loConexion.Password;
        }

        /// <summary>
        /// Vuelve a conectar con el servidor y COMUNES actuales con el usuario indicado (sin usuario,
        /// con autenticación de Windows). False si no conecta; entonces sigue la conexión que había.
        /// </summary>
        public static bool _ConectarUsuarioSA(string tcUsuario, string tcPassword)
        {
            SqlConnectionStringBuilder loConexion = new SqlConnectionStringBuilder(DB.Conexion);
            return DB.SQLConnect(loConexion.DataSource, tcUsuario, tcPassword, DB.DbComunes, loConexion.InitialCatalog,
                0, "", DB.CurrentAlias, loConexion.ConnectTimeout, string.IsNullOrEmpty(tcUsuario));
        }
        #endregion

        #region Log y ficheros
        public static void _SaveLog(string tcFile, string tcMsg, bool tlError = false, bool tlTime = true)
        {
            FunctionsComu._SaveLog(tcFile, tcMsg, tlError, tlTime);
        }

        /// <summary>Traza SQL: sólo si hay fichero de traza.</summary>
        public static void _SaveLogSql(string tcFile, string tcMsg, bool tlError = false, bool tlTime = true)
        {
            if (!string.IsNullOrEmpty(tcFile))
                _SaveLog(tcFile, tcMsg, tlError, tlTime);
        }

        private static void _SaveLogError(string tcMsg)
        {
            if (!string.IsNullOrEmpty(_logFile))
                _SaveLog(_logFile, tcMsg, true, true);
        }

        /// <summary>Pasa al log del proceso los mensajes de la lista.</summary>
        public static void _GuardarLogLista(List<string> tlistMsg)
        {
            if (tlistMsg == null || string.IsNullOrEmpty(_logFile))
                return;
            foreach (string lcMsg in tlistMsg)
                _SaveLog(_logFile, lcMsg, false, true);
        }

        /// <summary>
        /// Nombre de un fichero de log nuevo en la carpeta (la temporal si no existe):
        /// NuevoEjercicio[sufijo]_aaaammdd_hhmmss.txt.
        /// </summary>
        public static string _GetFileLog(string tcFolder = "", string tcSufijo = "")
        {
            string lcFolder = !string.IsNullOrEmpty(tcFolder) && Directory.Exists(tcFolder) ? tcFolder : Path.GetTempPath();
            return Path.Combine(lcFolder, "NuevoEjercicio" + tcSufijo + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".txt");
        }

        /// <summary>Crea la carpeta y devuelve su ruta; "" si no se ha podido (motivo en _Error_Message).</summary>
        public static string _CreateFolderTemp(string tcRuta)
        {
            try
            {
                // The program's own folder creation answers "" without throwing when it fails.
                string lcRuta = FUNCTIONS._CrearCarpetaTemp(tcRuta);
                if (string.IsNullOrEmpty(lcRuta))
                    _Error_Message = "No se ha podido crear la carpeta " + tcRuta + ".";
                return lcRuta;
            }
            catch (Exception ex)
            {
                _Error_Message = "No se ha podido crear la carpeta " + tcRuta + ": " + ex.Message;
                return "";
            }
        }

        public static string _ReadFile(string tcFichero)
        {
            return FUNCTIONS._ReadFile(tcFichero);
        }
        #endregion

        #region Varios
        /// <summary>Dirección MAC de la primera interfaz de red activa que no es de bucle local.</summary>
        public static string _GetMacAddress()
        {
            NetworkInterface loNic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                                     && n.GetPhysicalAddress().ToString() != "");
            return loNic == null ? "" : loNic.GetPhysicalAddress().ToString();
        }

        public static string _SHA1(string tcTexto)
        {
            return FUNCTIONS._SHA1(tcTexto);
        }

        public static DialogResult _MessageBox(string tcText, string tcCaption = "", MessageBoxButtons toButtons = MessageBoxButtons.OK,
            MessageBoxIcon toIcon = MessageBoxIcon.None, MessageBoxDefaultButton toDefaultButton = MessageBoxDefaultButton.Button1)
        {
            return FUNCTIONS._MessageBox(tcText, tcCaption, toButtons, toIcon, toDefaultButton);
        }
        #endregion
    }
}
