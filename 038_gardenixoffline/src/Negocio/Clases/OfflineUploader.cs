using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.functions;
using brinoria.images;
using brinoria.images.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;

namespace gardenix.offline.Negocio.Clases
{
    internal partial class OfflineUploader : OfflineUpAndDown
    {
        internal static bool Upload_Control_Files(int nTipoCom, bool isCentral, int tnIdConf)
        {
            // The static events are detached before being attached so that repeated calls never
            // leave the same handler subscribed twice. Removing a handler that is not attached
            // does nothing.
            _Porcen_Progreso_Async -= OfflineUploader__Porcen_Progreso_Async;
            _Mostrar_Progreso_Async -= OfflineUploader__Mostrar_Progreso_Async;

            _Mostrar_Progreso_Async += new _Mostrar_Progreso(OfflineUploader__Mostrar_Progreso_Async);
            _Porcen_Progreso_Async += new _Porcen_Progreso(OfflineUploader__Porcen_Progreso_Async);

            OfflineDatosComunicaciones oDatosCom = new OfflineDatosComunicaciones();

            if (!Directory.Exists(TempFolderName))
            {
                Directory.CreateDirectory(TempFolderName);
            }

            ComprobacionesPrevias(tnIdConf);

            // Generamos Log_comoffID
            _cIdLog = _offlineConfig.GenerarRandomId();
            oDatosCom._Log_ComoffID = _cIdLog;
            oDatosCom._IdConf = tnIdConf;
            oDatosCom._MultConf = DB.SQLValor("MULTCONF", "IDCONF", tnIdConf.ToString(), "CODIGO", "OFFLINE").ToString();
            oDatosCom._Usuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
            oDatosCom._BdOffline = clsOfflineUtils.ObtenerNombreBdReal("OFFLINE");
            oDatosCom._Sucursal = string.Empty;
            oDatosCom._PathFolderInicial = TempFolderName;
            oDatosCom._IniServidor = DB._GetVariable("wc_iniservidor").ToString().ToLower();
            oDatosCom._EnvioArticulos = false;

            //Fechas de aceptacion
            oDatosCom._FechaInicial = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            oDatosCom._FechaFinal = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            // Comunicaciones Estandar o Cajas
            oDatosCom._TipoCom = nTipoCom;

            //Central
            oDatosCom._IsCentral = isCentral;

            DataTable dtSucu = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURSALES")}", ref dtSucu);
            ConvertIndividualFile(dtSucu, TempFolderName, "SUCURSALES", FormatoExportacion.XML);

            dtSucu = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURALM")}", ref dtSucu);
            ConvertIndividualFile(dtSucu, TempFolderName, "SUCURALM", FormatoExportacion.XML);

            dtSucu = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURLET")}", ref dtSucu);
            ConvertIndividualFile(dtSucu, TempFolderName, "SUCURLET", FormatoExportacion.XML);

            dtSucu = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURCAJA")}", ref dtSucu);
            ConvertIndividualFile(dtSucu, TempFolderName, "SUCURCAJA", FormatoExportacion.XML);

            dtSucu = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURCONF")}", ref dtSucu);
            ConvertIndividualFile(dtSucu, TempFolderName, "SUCURCONF", FormatoExportacion.XML);

            dtSucu = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("GESTION", "ALMACEN")}", ref dtSucu);
            ConvertIndividualFile(dtSucu, TempFolderName, "ALMACEN", FormatoExportacion.XML);

            dtSucu = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("COMUNES", "LETRAS")}", ref dtSucu);
            ConvertIndividualFile(dtSucu, TempFolderName, "LETRAS", FormatoExportacion.XML);

            dtSucu = new DataTable();
            // Only the ULTIMOLOG variable is exported, not the whole VARIABLES table.
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "VARIABLES")} WHERE VARIABLE = 'ULTIMOLOG' ", ref dtSucu);
            ConvertIndividualFile(dtSucu, TempFolderName, "VARIABLES", FormatoExportacion.XML);

            dtSucu = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "MULTCONF")}", ref dtSucu);
            ConvertIndividualFile(dtSucu, TempFolderName, "MULTCONF", FormatoExportacion.XML);

            dtSucu = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "TABNETCONF")}", ref dtSucu);
            ConvertIndividualFile(dtSucu, TempFolderName, "TABNETCONF", FormatoExportacion.XML);

            dtSucu = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "PRIORIDAD")}", ref dtSucu);
            ConvertIndividualFile(dtSucu, TempFolderName, "PRIORIDAD", FormatoExportacion.XML);

            #region Enviar fichero de consulta y eliminar ficheros vacíos

            // The unit of work is resolved here and disposed at the end of this method.
            IOfflineUnitOfWork uof = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();

            // Repositorio para el log.
            ILog_comoffRepository LogRepo = uof.Log_comoffRepository;

            // Si es central generamos el fichero Configura_offline.xml
            if (oDatosCom._IsCentral)
            {
                _TextStepDetalle = "Generando fichero configura_offline.xml";
                _TextStepProgreso = _TextStepDetalle;
                _PorcenProgreso = IncrementarBarraProgreso();

                // Subimos el fichero.
                Subir_Fichero_Configuracion(oDatosCom, LogRepo);
            }

            // Eliminamos los ficheros de la sesion
            Eliminar_Carpetas_Temporales(oDatosCom, LogRepo);
            // Log entries are saved only at the end, and the unit of work is disposed right after.
            uof.SaveChanges();
            uof.Dispose();

            #endregion Enviar fichero de consulta y eliminar ficheros vacíos

            // The handlers are detached on exit so that progress events raised later do not reach
            // this class.
            _Porcen_Progreso_Async -= OfflineUploader__Porcen_Progreso_Async;
            _Mostrar_Progreso_Async -= OfflineUploader__Mostrar_Progreso_Async;

            return true;
        }

        /// <summary>
        /// Lanza la generación de los datos a enviar (si los hubiera) y el subida del mismo a FTP
        /// </summary>
        /// <param name="tcSucursal">Sucursal a subir script</param>
        /// <param name="tdFechaConf">Fecha del día que se está preparando las actualizaciones</param>
        /// <param name="tdFechaMin">Fecha Inicial del periodo de envío</param>
        /// <param name="tdFechaMax">Fecha Final del periodo de envío</param>
        internal static bool Upload_Offline_Files(clsOfflineUtils.ReportProgress progressReporter, DateTime tdFechaConf, DateTime tdFechaMin, DateTime tdFechaMax, string tcSucursal, bool tlImagenes, bool tlAnterior, bool isCentral, int idConf, bool tlInicial = false, Dictionary<int, bool> prioridades = null)
        {
            // Without the priorities argument the send goes on with none.
            prioridades = prioridades ?? new Dictionary<int, bool>();

            // Detach before attach, as in Upload_Control_Files, to keep exactly one subscription
            // of each handler.
            _Mostrar_Progreso_Async -= OfflineUploader__Mostrar_Progreso_Async;
            _Porcen_Progreso_Async -= OfflineUploader__Porcen_Progreso_Async;

            _Mostrar_Progreso_Async += new _Mostrar_Progreso(OfflineUploader__Mostrar_Progreso_Async);
            _Porcen_Progreso_Async += new _Porcen_Progreso(OfflineUploader__Porcen_Progreso_Async);

            // The folder name is reset before the per-branch data file name is built, and before
            // TempFolderName is checked.
            _cTempFolderName = string.Empty;
            _cTempFileName = clsOfflineUtils.CrearNombreFicheroDatos(tcSucursal, idConf);

            if (!Directory.Exists(TempFolderName))
            {
                // Se crea la carpeta para meter aqui los ficheros
                Directory.CreateDirectory(TempFolderName);
            }

            ReestablecerInfoConfig();

            // "i" marks an initial load and "e" marks a normal send. The same code drives both
            // configuration and data generation.
            Generar_Configuracion(progressReporter, tdFechaConf, tdFechaMin, tdFechaMax, isCentral, tlInicial ? "i" : "e", prioridades, tcSucursal);

            bool lResultado = GenerarDatosEnvio(tcSucursal, tlImagenes, tdFechaConf, tdFechaMin, tdFechaMax, isCentral, idConf, tlInicial ? "i" : "e", prioridades);

            // Additional fiscal years are resent only in normal sends, never in an initial load.
            if (!tlInicial)
            {
                AsistenteOffEnvioDatosBizRule asistenteOffEnvioDatosBizRule = new AsistenteOffEnvioDatosBizRule();

                if (asistenteOffEnvioDatosBizRule.ValidacionEjercicioPredet())
                {
                    string lcEjercicioPredeterminado = asistenteOffEnvioDatosBizRule.GetEjercicioPredeterminado();

                    var enviosEjAdicionales = asistenteOffEnvioDatosBizRule.GetEjerciciosOffline().Select($"tipooff = {DB.SQLString(isCentral ? "CENTRAL" : tcSucursal)}");

                    // The rows are filtered to the node being sent, which is CENTRAL for the head
                    // office or else the branch code. Each row goes to both helpers, and at most
                    // one of them acts on it, depending on whether its year is before or after the
                    // default year.
                    foreach (var item in enviosEjAdicionales)
                    {
                        // Only additional fiscal years whose traspejer date is set and falls
                        // inside the send period, bounds included, are resent. A year with a null
                        // traspejer is always skipped.
                        if (item.Field<DateTime?>("traspejer").HasValue && item.Field<DateTime>("traspejer") >= tdFechaMin && item.Field<DateTime>("traspejer") <= tdFechaMax)
                        {
                            // Envío ejercicios posteriores al ejercicio predeterminado
                            GenerarDatosEnvioEjercicioPosterior(progressReporter, tdFechaConf, tdFechaMin, tdFechaMax, tcSucursal, tlImagenes, isCentral, idConf, tlInicial, prioridades, lcEjercicioPredeterminado, item);

                            // Envío ejercicios anteriores al ejercicio predeterminado
                            GenerarDatosEnvioEjercicioAnterior(progressReporter, tdFechaConf, tdFechaMin, tdFechaMax, tcSucursal, tlImagenes, isCentral, idConf, tlInicial, prioridades, lcEjercicioPredeterminado, item);
                        }
                    }
                }
            }

            #region Enviar fichero de consulta y eliminar ficheros vacíos

            // Detach on exit. The additional-year sends above run while the handlers are still
            // attached, so their progress is also reported.
            _Mostrar_Progreso_Async -= OfflineUploader__Mostrar_Progreso_Async;
            _Porcen_Progreso_Async -= OfflineUploader__Porcen_Progreso_Async;

            #endregion Enviar fichero de consulta y eliminar ficheros vacíos

            return lResultado;
        }

        private static void GenerarDatosEnvioEjercicioAnterior(clsOfflineUtils.ReportProgress progressReporter, DateTime tdFechaConf, DateTime tdFechaMin, DateTime tdFechaMax, string tcSucursal, bool tlImagenes, bool isCentral, int idConf, bool tlInicial, Dictionary<int, bool> prioridades, string lcEjercicioPredeterminado, DataRow item)
        {
            string lcEjercicioAdicional = item.Field<string>("EJERCICIO");

            // Acts only on years strictly earlier than the default year. Convert.ToInt16 throws if
            // either year value is not numeric.
            if (string.IsNullOrWhiteSpace(lcEjercicioAdicional) || Convert.ToInt16(lcEjercicioAdicional) >= Convert.ToInt16(lcEjercicioPredeterminado) || lcEjercicioAdicional == lcEjercicioPredeterminado)
                return;

            // El traspaso de datos siempre trabaja sobre globales, por lo que habrá primero que activar el ejercicio a enviar todos los datos.
            FUNCTIONS.CambiarEjercicio(lcEjercicioPredeterminado, lcEjercicioAdicional);

            // Configuraciones
            _cTempFolderName = string.Empty;
            // The same per-branch data file name is built again for the year just activated. The
            // whole configuration and data generation then runs again under that year.
            _cTempFileName = clsOfflineUtils.CrearNombreFicheroDatos(tcSucursal, idConf);

            if (!Directory.Exists(TempFolderName))
            {
                // Se crea la carpeta para meter aqui los ficheros
                Directory.CreateDirectory(TempFolderName);
            }

            ReestablecerInfoConfig();

            Generar_Configuracion(progressReporter, tdFechaConf, tdFechaMin, tdFechaMax, isCentral, tlInicial ? "i" : "e", prioridades, tcSucursal);

            // Datos a enviar.
            GenerarDatosEnvio(tcSucursal, tlImagenes, tdFechaConf, tdFechaMin, tdFechaMax, isCentral, idConf, tlInicial ? "i" : "e", prioridades);

            // Restablecer ejercicio predeterminado.
            FUNCTIONS.CambiarEjercicio(lcEjercicioAdicional, lcEjercicioPredeterminado);
        }

        private static void GenerarDatosEnvioEjercicioPosterior(clsOfflineUtils.ReportProgress progressReporter, DateTime tdFechaConf, DateTime tdFechaMin, DateTime tdFechaMax, string tcSucursal, bool tlImagenes, bool isCentral, int idConf, bool tlInicial, Dictionary<int, bool> prioridades, string lcEjercicioPredeterminado, DataRow item)
        {
            string lcEjercicioAdicional = item.Field<string>("EJERCICIO");

            // Acts only on years strictly later than the default year. The earlier-year case is
            // handled by GenerarDatosEnvioEjercicioAnterior.
            if (string.IsNullOrWhiteSpace(lcEjercicioAdicional) || Convert.ToInt16(lcEjercicioAdicional) <= Convert.ToInt16(lcEjercicioPredeterminado) || lcEjercicioAdicional == lcEjercicioPredeterminado)
                return;

            // El traspaso de datos siempre trabaja sobre globales, por lo que habrá primero que activar el ejercicio a enviar todos los datos.
            FUNCTIONS.CambiarEjercicio(lcEjercicioPredeterminado, lcEjercicioAdicional);

            // Configuraciones
            _cTempFolderName = string.Empty;
            _cTempFileName = clsOfflineUtils.CrearNombreFicheroDatos(tcSucursal, idConf);

            if (!Directory.Exists(TempFolderName))
            {
                // Se crea la carpeta para meter aqui los ficheros
                Directory.CreateDirectory(TempFolderName);
            }

            ReestablecerInfoConfig();

            Generar_Configuracion(progressReporter, tdFechaConf, tdFechaMin, tdFechaMax, isCentral, tlInicial ? "i" : "e", prioridades, tcSucursal);

            // Datos a enviar.
            GenerarDatosEnvio(tcSucursal, tlImagenes, tdFechaConf, tdFechaMin, tdFechaMax, isCentral, idConf, tlInicial ? "i" : "e", prioridades);

            // Restablecer ejercicio predeterminado.
            FUNCTIONS.CambiarEjercicio(lcEjercicioAdicional, lcEjercicioPredeterminado);
        }

        #region Helpers

        /// <summary>
        /// Helper metodo para mostrar mensajes de estado
        /// </summary>
        /// <param name="message">mensaje de estado</param>
        private static void OfflineUploader__Mostrar_Progreso_Async(String message)
        {
            // A failure while updating the progress display is swallowed, so it never stops the
            // send.
            try
            {
                if (_offBase != null)
                    _offBase._TextStepDetalle = message;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Helper metodo para evento de incremento de barra de progreso
        /// </summary>
        /// <param name="porcen">valor del porcentaje que sera la barra de progreso</param>
        /// <param name="message">mensaje que se mostrara</param>
        private static void OfflineUploader__Porcen_Progreso_Async(decimal porcen, String message)
        {
            try
            {
                if (_offBase != null)
                {
                    _offBase._TextStepProgreso = message;
                    _offBase._PorcenProgreso = porcen;
                }
            }
            catch (Exception) { }
        }

        #endregion Helpers

        /// <summary>
        /// Método para generar el fichero de configuración
        /// </summary>
        /// <param name="tdFechaConf">Fecha del día que se está preparando las actualizaciones</param>
        /// <param name="tdFechaMin">Fecha Inicial del periodo de envío</param>
        /// <param name="tdFechaMax">Fecha Final del periodo de envío</param>
        private static void Generar_Configuracion(clsOfflineUtils.ReportProgress progressReporter, DateTime tdFechaConf, DateTime tdFechaMin, DateTime tdFechaMax, bool isCentral, string cTipoEnvio, Dictionary<int, bool> prioridades, string tcSucursal)
        {
            // The progress bar is sized for about ten configuration steps.
            InicializarBarraProgreso(10);

            _TextStepDetalle = "Generando fichero InfoConfig.xml";
            _TextStepProgreso = _TextStepDetalle;
            _PorcenProgreso = IncrementarBarraProgreso();

            PrioridadesBizRule prioridadesBizRule = DependencyInjector.Instance.Retrieve<PrioridadesBizRule>();
            List<int> lIdsPrioridadEnDependencias = new List<int>();

            // These lists are static, so they are cleared here to stop priorities from an earlier
            // call, or from an earlier fiscal year, from carrying over.
            InfoConfig._PrioridadesCentral.Clear();
            InfoConfig._PrioridadesSucursal.Clear();

            foreach (KeyValuePair<int, bool> prio in prioridades)
            {
                // The list is cleared for each priority because AddPrioridadesDependientes appends
                // to it through ref. Every dependent id goes to the central list or the branch
                // list according to the flag of the priority that pulled it in.
                lIdsPrioridadEnDependencias.Clear();
                prioridadesBizRule.AddPrioridadesDependientes(prio.Key, ref lIdsPrioridadEnDependencias);

                foreach (int idPrio in lIdsPrioridadEnDependencias)
                {
                    if (prio.Value)
                        InfoConfig._PrioridadesCentral.Add(idPrio);
                    else
                        InfoConfig._PrioridadesSucursal.Add(idPrio);
                }
            }

            InfoConfig._FechaEnvioInicial = tdFechaMin;
            InfoConfig._FechaEnvioFinal = tdFechaMax;

            String cFichero = _SerializeOfflineInfoConfig(InfoConfig);
            byte[] archivoLeido = Encoding.UTF8.GetBytes(cFichero);
            String cArchivoEnvio = Path.Combine(TempFolderName, "InfoConfig.xml");

            // An InfoConfig.xml that already exists in the folder is kept and is not overwritten.
            if (!File.Exists(cArchivoEnvio))
            {
                FileStream fs = File.Create(cArchivoEnvio);
                fs.Write(archivoLeido, 0, archivoLeido.Length);
                fs.Close();
            }

            if (isCentral)
            {
                _TextStepDetalle = "Generando fichero Config.xml";
                _TextStepProgreso = _TextStepDetalle;
                _PorcenProgreso = IncrementarBarraProgreso();

                //Creamos el archivo de amplitud de columnas
                clsOfflineUtils.GenerarAmplitudCampos(TempFolderName);

                // The head office exports configuration changed from the configuration date
                // onward, with DateTime.MaxValue as an open upper bound.
                TratarConfiguracion("SUCURSALES", tdFechaConf, DateTime.MaxValue, " 1 = 1 ");
                TratarConfiguracion("SUCURALM", tdFechaConf, DateTime.MaxValue, " 1 = 1 ");
                TratarConfiguracion("SUCURLET", tdFechaConf, DateTime.MaxValue, " 1 = 1 ");
                TratarConfiguracion("SUCURART", tdFechaConf, DateTime.MaxValue, " 1 = 1 ");
                TratarConfiguracion("SUCURCAJA", tdFechaConf, DateTime.MaxValue, " 1 = 1 ");
                TratarConfiguracion("MULTCONF", tdFechaConf, DateTime.MaxValue, " 1 = 1 ");
                TratarConfiguracion("SUCURCONF", tdFechaConf, DateTime.MaxValue, " 1 = 1 ");
                TratarConfiguracion("TABNETCONF", tdFechaConf, DateTime.MaxValue, " 1 = 1 ");
                if (cTipoEnvio == "i")
                {
                    // The ULTIMOLOG variable is exported only in an initial load ("i").
                    TratarConfiguracion("VARIABLES", tdFechaConf, DateTime.MaxValue, " VARIABLE = 'ULTIMOLOG' ");
                }
                TratarConfiguracion("EJERCICIOS", tdFechaConf, DateTime.MaxValue, " TIPOOFF = 'CENTRAL' ");

                // Obtenemos la informacion de las prioridades de ambos tipos (Sucursal - Central)
                DataTable dtRegistrosTmpEnvio = obtenerDatosEnvio(prioridades, cTipoEnvio);

                TratarConfiguracion("PRIORIDAD", tdFechaConf, DateTime.MaxValue, " 1 = 1 ", dtRegistrosTmpEnvio);
            }
            else
            {
                // A branch gets only its own SUCURSALES row within the send period, plus its own
                // EJERCICIOS rows.
                TratarConfiguracion("SUCURSALES", tdFechaMin, tdFechaMax, " CODIGO = " + DB.SQLString(tcSucursal));
                TratarConfiguracion("EJERCICIOS", tdFechaConf, DateTime.MaxValue, " TIPOOFF = " + DB.SQLString(tcSucursal) + " ");
            }
        }

        /// <summary>
        /// Método para generar los ficheros de configuración
        /// </summary>
        /// <param name="nombreTabla">Nombre de la tabla</param>
        /// <param name="tdFechaMin">Fecha de envío inicial</param>
        /// <param name="tdFechaMax">Fecha de envío final</param>
        private static void TratarConfiguracion(string nombreTabla, DateTime tdFechaMin, DateTime tdFechaMax, string tcWhere = " 1 = 1 ", DataTable TabTmp = null)
        {
            DataTable dtSucu = new DataTable();
            string lcSql = string.Empty;

            _TextStepDetalle = $"Generando fichero {nombreTabla}.xml";
            _TextStepProgreso = _TextStepDetalle;
            _PorcenProgreso = IncrementarBarraProgreso();

            // Two disjoint sets are joined. The first holds rows modified in the range but created
            // outside it. The second holds rows created in the range. Because the sets do not
            // overlap, UNION ALL yields no duplicates. For example, with a range of 1 to 31 March,
            // a row created on 10 February and modified on 5 March comes from the first query, and
            // a row created on 3 March comes only from the second.
            lcSql = $"SELECT * FROM {DB.SQLDatabase("OFFLINE", nombreTabla.ToUpper())} " +
                            $"WHERE {tcWhere} " +
                            $"AND MODIFIED >= {DB.SQLString(tdFechaMin)} AND MODIFIED <= {DB.SQLString(tdFechaMax)} " +
                            $"AND (CREATED < {DB.SQLString(tdFechaMin)} OR CREATED > {DB.SQLString(tdFechaMax)} ) ";

            lcSql += $" UNION ALL ";

            lcSql += $"SELECT * FROM {DB.SQLDatabase("OFFLINE", nombreTabla.ToUpper())} " +
                            $"WHERE {tcWhere} " +
                            $"AND CREATED >= {DB.SQLString(tdFechaMin)} AND CREATED <= {DB.SQLString(tdFechaMax)} ";

            DB.SQLExec(lcSql, ref dtSucu);

            // No XML file is written for a table with no matching rows.
            if (dtSucu.Rows.Count > 0)
            {
                if (nombreTabla.ToUpper() == "PRIORIDAD")
                {
                    // Añadimos al fichero si es de central o sucursal
                    foreach (DataRow row in dtSucu.Rows)
                    {
                        // TabTmp must be supplied when the table is PRIORIDAD. Each row is matched
                        // by its idtabrel against the id column of the send data.
                        DataRow[] dataRow = TabTmp.Select("id = " + row["idtabrel"].ToString());

                        if (dataRow.Length != 0)
                        {
                            // prio_datos is set to 1 when the priority belongs to the head office
                            // and to 2 when it belongs to the branch. Rows with no match keep
                            // their stored value.
                            if (Convert.ToBoolean(dataRow[0]["prioridad"]))
                            {
                                row["prio_datos"] = 1;
                            }
                            else
                            {
                                row["prio_datos"] = 2;
                            }
                        }
                    }
                }

                ConvertIndividualFile(dtSucu, TempFolderName, nombreTabla.ToUpper(), FormatoExportacion.XML);
            }
        }

        /// <summary>
        /// Method to generate a send data
        /// </summary>
        private static bool GenerarDatosEnvio(string tcSucursal, bool tlImagenes, DateTime tdFechaConf, DateTime tdFechaMin, DateTime tdFechaMax, bool isCentral, int idConf, string cTipoEnvio, Dictionary<int, bool> prioridades = null)
        {
            IOfflineUnitOfWork uof = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();

            // Repositorio para el log.
            ILog_comoffRepository LogRepo = uof.Log_comoffRepository;

            // A cargar en base de datos temporal.
            _cRaizDataBaseTemporal = OfflineUpAndDown.ObtenerDataBaseName(tcSucursal);

            //Obtenemos los datos de la sucursal
            DB.SQLREGValor("SUCURSALES", "CODIGO", tcSucursal, "OFFLINE");

            string pcDocXML = string.Empty;

            //Solo es rellenado si hay tablas temporales y se debe comprimir las tablas temporales.
            string pcTempXML = string.Empty;

            //Tabla para las imagenes
            DataTable dtTabImg = new DataTable();

            // This text is used only in log messages.
            string cTipoEnvioMsg = cTipoEnvio == "i" ? "la carga inicial" : "envío";

            OfflineDatosComunicaciones oDatosCom = EstablecerConfiguracion(tcSucursal, tdFechaConf, tdFechaMin, tdFechaMax, isCentral, idConf, cTipoEnvio, LogRepo);

            Log_comoffDto LogComoffVO = LogRepo.GetDto(oDatosCom);

            //Indicamos el tipo de dato
            LogComoffVO.TipoDato = "01";
            // Resultado 1 marks informative start entries. Tables with no changes are logged later
            // with 2.
            LogComoffVO.Resultado = 1;
            LogComoffVO.Detalle = $"Iniciando {cTipoEnvioMsg} de datos para la sucursal {tcSucursal}.";
            LogRepo.Insert(LogComoffVO);

            LogComoffVO.Detalle = $"Obtener configuración de {cTipoEnvioMsg} de datos para la sucursal {tcSucursal}.";
            LogRepo.Insert(LogComoffVO);

            // Obtenemos los datos que trataremos para generar el envio
            DataTable dtRegistrosTmpEnvio = obtenerDatosEnvio(prioridades, cTipoEnvio);

            //Recorremos todos los registros que hay para detectar todos los script que hay que generar
            Dictionary<string, bool> dTablas = new Dictionary<string, bool>();

            foreach (DataRow row in dtRegistrosTmpEnvio.Rows)
            {
                // This collects the distinct table names from column 0. The value false means
                // nothing from that table has been exported yet. Entries still false at the end
                // are logged as having no changes.
                if (!dTablas.ContainsKey(row[0].ToString()))
                    dTablas.Add(row[0].ToString(), false);
            }

            // Eliminamos el contenido de la carpeta de ultimo log, para no hacer backups innecesarios en la carpeta de ultimo log.
            // Corrompe los updates del Addon, iremos borrando los previos directamente al final del proceso.
            OfflineUpAndDown.VaciarUltimoLog(oDatosCom, LogRepo);

            //Si no existe la carpeta la creamos
            if (!Directory.Exists(oDatosCom._PathFolderInicial))
            {
                Directory.CreateDirectory(oDatosCom._PathFolderInicial);
                LogComoffVO.Detalle = "Se ha creado la carpeta temporal " + oDatosCom._PathFolderInicial + ".";
                LogRepo.Insert(LogComoffVO);
            }

            // Creamos las tablas temporales que se van a usar.
            Dictionary<string, DataTable> dTablasTemporales = CrearTablasTemporales();

            // When there is no send data, 99 is used as the size of the progress bar.
            decimal numTablas = dtRegistrosTmpEnvio != null ? dtRegistrosTmpEnvio.Rows.Count : 99.0m;

            // Si el numero de tablas es cero, inicializamos la barra de progreso a 100, 
            // ya que en caso de guardar el número en el entero estaríamos guardando cero
            // y entonces no se ejecutaría la barra de progreso.
            numTablas = numTablas == decimal.Zero ? 100 : numTablas;

            // Inicializar barra de progeso.
            InicializarBarraProgreso(System.Convert.ToInt32(numTablas));

            // Variable que indicará si se han detectado prioridades en la tabla usuarios de sva
            Boolean prioridadesSva = false;

            /* Guardamos la tabla euro_unius si es que está activo el envío de prioridades*/
            foreach (DataRow rwTmpTdEnvio in dtRegistrosTmpEnvio.Rows)
            {
                // HISSERIE is excluded here and handled in the next loop, which processes only
                // that table.
                if (clsOfflineUtils.EvaluarCondicion(rwTmpTdEnvio.Field<string>("visicond").TrimEnd().ToLower()) &&
                    rwTmpTdEnvio.Field<string>("nombre").TrimEnd() != "COMUNES!HISSERIE")
                {
                    // Comprobamos en que ficheros se han detectado cambios para que sean o no añadidos al envío
                    RegistroTabRel dGestion = ComprobarFicheros(rwTmpTdEnvio);

                    TratarTablasEnvio(rwTmpTdEnvio, oDatosCom, dGestion, tcSucursal, tlImagenes, dTablas, dTablasTemporales, ref dtTabImg, LogRepo);

                    // The flag takes the prioridad value of the UNIUSERS row. It stays false when
                    // that row is absent or its condition fails. It controls whether configuration
                    // deletes are generated.
                    if (rwTmpTdEnvio.Field<string>("nombre").TrimEnd() == "ZALLAVIASYS!UNIUSERS")
                        prioridadesSva = rwTmpTdEnvio.Field<bool>("prioridad");
                }
            }

            /* Guardamos las tablas de series de forma separada, ya que deben tratarse de forma espcial */
            foreach (DataRow rwTmpTdEnvio in dtRegistrosTmpEnvio.Rows)
            {
                if (clsOfflineUtils.EvaluarCondicion(rwTmpTdEnvio.Field<string>("visicond").TrimEnd().ToLower()) &&
                    rwTmpTdEnvio.Field<string>("nombre").TrimEnd() == "COMUNES!HISSERIE")
                {
                    // Comprobamos en que ficheros se han detectado cambios para que sean o no añadidos al envío
                    RegistroTabRel dGestion = ComprobarFicheros(rwTmpTdEnvio);

                    TratarTablasEnvioEspecial(rwTmpTdEnvio, oDatosCom, dGestion, tcSucursal, tlImagenes, dTablas, dTablasTemporales, LogRepo);
                }
            }

            // Inicializamos barra de progreso de nuevo.
            InicializarBarraProgreso(10);

            // Realizamos el tratamiento del envío y fabricación de artículos.
            TratamientoFinal_Fabricacion(oDatosCom);

            // Genera las tablas temporales con las consultas necesarias.
            GenerarRiesgoCliente(oDatosCom);

            // Solo permitimos los deletes de configuración si no hay prioridades o si hay prioridades y las de eurouniususer está activas
            GenerarDeletesDeConfiguracion(oDatosCom, dTablasTemporales, prioridadesSva);

            // Series van primero.
            GenerarFicherosXML_Series(oDatosCom, LogRepo);

            // Genera los ficheros XML a partir de los datos cargados.
            GenerarFicherosXML(oDatosCom);

            // Avisamos en el log de aquellas tablas que se han comparado y no han tenido cambios a exportar.
            foreach (KeyValuePair<string, bool> file in dTablas)
            {
                if (!file.Value)
                {
                    LogComoffVO.Resultado = 2;
                    LogComoffVO.TipoDato = clsOfflineUtils.ObtenerTipoDato(file.Key.ToString().Trim());
                    LogComoffVO.Detalle = "No se ha incluido modificaciones de " + file.Key.ToString().Trim() + " en el fichero, no se ha detectado datos nuevos o modificados.";
                    LogRepo.Insert(LogComoffVO);
                }
            }

            // Comprobamos si vamos a generar un XML con datos procedentes de tablas temporales.
            GestionarXML_TablasTemporales(dTablasTemporales, oDatosCom, pcTempXML, LogRepo);

            // Seccion de imagenes (guardarlas como ficheros en la ruta de exportación).
            Procesar_Imagenes_Envio(pcDocXML, oDatosCom, dtTabImg, LogRepo);

            // Subida y Envío de correo - Proceso de subida de ficheros
            bool lResultado = Subir_Fichero_DatosEnvio(oDatosCom, cTipoEnvio == "e" ? (isCentral ? "c" : "s") : cTipoEnvio, LogRepo);

            // Actualiza la Fecha de Envío (Necesitamos el código de sucursal ERP)
            Actualizar_Fecha_Envio_Sucursales(oDatosCom, cTipoEnvio, LogRepo);

            // Comunicaciones en modo caja => Actualizamos en Multconf para indicar que el fichero existe.
            if (oDatosCom._TipoCom == 2)
            {
                Actualizar_Fecha_Envio_Multiconf(oDatosCom);

                // This name uses the same suffix rule as the upload above, so the notification
                // refers to the file that was sent.
                string cFileNameConf = OfflineUpAndDown._cTempFileName + (cTipoEnvio == "e" ? (isCentral ? "c" : "s") : cTipoEnvio);

                // Pending log entries and the Multconf change are saved before the notification
                // email is sent.
                uof.SaveChanges();

                // Envio de email con las filas añadidas y eliminadas por sucursal.
                EnvioEmailNotificacion(cFileNameConf, oDatosCom, LogRepo);
            }

            // Eliminamos los ficheros de la sesion
            Eliminar_Carpetas_Temporales(oDatosCom, LogRepo);
            // The temporary folders and the temporary database are removed before the final save.
            // Log entries added during cleanup are included in that save.
            EliminarDataBaseTemporal();

            uof.SaveChanges();
            uof.Dispose();

            return lResultado;
        }

        /// <summary>
        /// Method to create the temp tables
        /// </summary>
        private static Dictionary<string, DataTable> CrearTablasTemporales()
        {
            Dictionary<string, DataTable> TablasTemporales = new Dictionary<string, DataTable>();

            DataTable dt_DELETENET_Temporal = new DataTable();
            // WHERE 1 = 2 returns no rows, so each table comes back empty but with the real column
            // schema, ready to be filled.
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "DELETENET")} WHERE 1 = 2 ", ref dt_DELETENET_Temporal);
            TablasTemporales.Add("DELETENET", dt_DELETENET_Temporal);

            DataTable dt_ACTRIESGO_Temporal = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "ACTRIESGO")} WHERE 1 = 2 ", ref dt_ACTRIESGO_Temporal);
            TablasTemporales.Add("ACTRIESGO", dt_ACTRIESGO_Temporal);

            return TablasTemporales;
        }
    }
}
