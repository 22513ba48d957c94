using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using sage._50;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.files;
using brinoria.functions;
using brinoria.listados.Clases;
using gardenix.offline.DataAccess;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Listados;
using Newtonsoft.Json;


namespace gardenix.offline.Negocio.Clases {
    internal partial class OfflineDownloader : OfflineUpAndDown {

        #region " Métodos Privados"
        /// <summary>
        /// Retorna string con los campos de la tabla para usar en el insert into
        /// <para>Los campos del tipo de datos text y ntext se convierte a varchar(8000)</para>
        /// </summary>
        /// <param name="tcDBLocal">Nombre de la base de datos desde la que se obtiene los campos de la tabla</param>
        /// <param name="tcTablaLocal">Nombre de la tabla que se obtiene los campos</param>
        /// <param name="tcAlias">Alias de la tabla en la que después se realiza el insert into</param>
        /// <param name="tlForzar">Junto con un alias, solo se obtienen los primeros 40 campos de la tabla</param>
        private static string ObtenerCamposSelect(string tcDBLocal, string tcTablaLocal, string tcAlias = "", bool tlForzar = false) {
            string lcCampos = string.Empty;
            string lcComa = string.Empty;
            int lnCampo = 0;

            DataTable loCampos = new DataTable();
            // Column order follows INFORMATION_SCHEMA, so a matching insert must use the list this
            // method returns rather than assume the table's declared order.
            DB.SQLExec($"SELECT column_name, data_type FROM {_cRaizDataBaseTemporal}{tcDBLocal}.INFORMATION_SCHEMA.COLUMNS WHERE table_name = '{tcTablaLocal?.Replace("'", "''")}' ", ref loCampos);

            foreach (DataRow loRowCampo in loCampos.Rows) {
                lnCampo++;
                // The cap applies only when both tlForzar is set and an alias is given; without an
                // alias every column is returned.
                if (tlForzar && !string.IsNullOrWhiteSpace(tcAlias) && lnCampo > 40) {
                    continue;
                }

                // Parche provisional
                switch (loRowCampo["column_name"].ToString().ToLower()) {
                    case "com_estado":
                    case "com_fecha":
                    case "com_ini":
                    case "created":
                    case "sucursal":
                    case "modified":
                    case "vista":
                        // continue skips the comma assignment below, so a skipped column never
                        // leaves a dangling separator.
                        continue;
                }

                string lcTipoDato = loRowCampo["data_type"].ToString().ToLower();
                // text and ntext are cast to varchar(8000) only when an alias is given; without
                // one the column is listed by name like any other type.
                if (lcTipoDato == "text" || lcTipoDato == "ntext") {
                    if (!string.IsNullOrWhiteSpace(tcAlias))
                        lcCampos += $"{lcComa}cast({tcAlias}[{loRowCampo["column_name"].ToString().ToLower()}] as varchar(8000)) [{loRowCampo["column_name"].ToString().ToLower()}] ";
                    else
                        lcCampos += $"{lcComa}{tcAlias}[{loRowCampo["column_name"].ToString().ToLower()}]";
                } else {
                    lcCampos += $"{lcComa}{tcAlias}[{loRowCampo["column_name"].ToString().ToLower()}]";
                }

                // The separator is set after the first emitted field, so the list never starts
                // with a comma.
                lcComa = ", ";
            }

            return lcCampos;
        }

        private static string ObtenerCamposSet(string tcDBLocal, string tcTablaLocal) {
            string lcCampos = string.Empty;
            string lcComa = string.Empty;

            DataTable loCampos = new DataTable();
            // WHERE 1 = 2 returns no rows, only the column schema, which is all this method reads.
            DB.SQLExec($"SELECT * FROM {_cRaizDataBaseTemporal}{tcDBLocal}.dbo.{tcTablaLocal} WHERE 1 = 2", ref loCampos);

            for (int iCampo = 0; iCampo < loCampos.Columns.Count; iCampo++) {
                // Parche provisional
                switch (loCampos.Columns[iCampo].ColumnName.ToLower()) {
                    case "com_estado":
                    case "com_fecha":
                    case "com_ini":
                    // These columns are left out of the SET so an update keeps the local values.
                    case "sucursal":
                    case "created":
                        continue;
                    case "modified":
                        // modified is not copied from the source row but stamped with the current
                        // time, so updated rows show when they were received.
                        lcCampos += $"{lcComa} [{loCampos.Columns[iCampo].ColumnName.ToLower()}] = {DB.SQLString(DateTime.Now)}";
                        lcComa = ", ";
                        continue;
                }

                // Assumes the update joins the source table under the alias b.
                lcCampos += $"{lcComa} [{loCampos.Columns[iCampo].ColumnName.ToLower()}] = b.[{loCampos.Columns[iCampo].ColumnName.ToLower()}] ";
                lcComa = ", ";
            }

            return lcCampos;
        }

        /// <summary>
        /// Crea la base de datos temporal en la cual se guarda los datos que se reciben
        /// <para>Crea una tabla en la base de datos temporal, a partir de un XML</para>
        /// <para>Si comprueban alguna puntualidad en el código, realizar una copia de tempdb a algún directorio, crear BBDD temporal y se puede analizar el proceso de recepción de datos y las posibles opciones de mejora</para>
        /// </summary>
        /// <param name="tcSucursal">Código de la sucursal, a partir del cual se obtiene el nombre raíz de la base de datos temporal</param>
        static private void CrearDataBaseTemporal(string tcSucursal) {
            // Asigno valor a _cRaizDataBaseTemporal
            _cRaizDataBaseTemporal = ObtenerDataBaseName(tcSucursal);

            // COMUNES and GESTION are created first, then one database per module in the cache,
            // and ZALLAVIASYS last.
            CrearDataTable("COMUNES", _cRaizDataBaseTemporal);
            CrearDataTable("GESTION", _cRaizDataBaseTemporal);

            // Módulos cargados en la caché
            foreach (var lmod in DB._dicCacheModulos) {
                CrearDataTable(lmod.Value._Nombre, _cRaizDataBaseTemporal);
            }

            CrearDataTable("ZALLAVIASYS", _cRaizDataBaseTemporal);
        }

        static private void CrearDataTable(string tcDB, string tcArrelDB) {
            // The temporary database name is the branch root followed by the folder name, e.g.
            // root plus "GESTION".
            string lcDatabase = tcArrelDB + tcDB;
            string lcDirectorio = Path.Combine(TempFolderName, tcDB);

            if (Directory.Exists(lcDirectorio)) {
                string[] loCarpetas = Directory.GetFiles(lcDirectorio, "*.xml");
                // The database is only created when the folder holds at least one XML file, so an
                // empty folder creates nothing.
                if (loCarpetas.Length > 0) {
                    // Creo la base de datos en caso de que no exista
                    DB._DBCreate(lcDatabase);
                }
                foreach (var loFichero in loCarpetas) {
                    DataTable temp = ConvertFileToDatatable(loFichero, FormatoExportacion.XML);
                    // Each XML file name, without extension, becomes the table name in the
                    // temporary database.
                    string lcTabla = Path.GetFileNameWithoutExtension(loFichero);
                    InsertarTablaBaseDatosBulk(temp, tcDB, lcTabla, lcDatabase);
                }

                // RIESGO.XML sits in the root of the temporary folder, not in the GESTION
                // subfolder, and is loaded into the GESTION database.
                if (tcDB == "GESTION") {
                    string lcFichero = Path.Combine(TempFolderName, "RIESGO.XML");
                    if (File.Exists(lcFichero)) {
                        DataTable temp = ConvertFileToDatatable(lcFichero, FormatoExportacion.XML);
                        string lcTabla = Path.GetFileNameWithoutExtension(lcFichero);
                        InsertarTablaBaseDatosBulk(temp, tcDB, lcTabla, lcDatabase);
                    }
                }
            }
        }

        static private DataTable ObtenerDatosRecepcion(int tnIdConf) {
            string lcSelect;
            string lcComa = string.Empty;
            DataTable loDatos = new DataTable();

            #region " Filtros "
            if (ficheroInfoConfig != null) {
                lcComa = string.Empty;

                lcSelect = $" Select A.CLAVE, A.NOMBRE, cast(1 as bit) as SELRECIBIR,  A.VISIBLE, A.ID, A.PRINCIPAL, A.SECUNDARIA, A.IDGRUPO, A.VISICOND, A.RELACION, A.EMPRESA, A.EMPRESECUN, A.TIPOTABLA, 1 as PRIORIDAD, " +
                        $" A.asientos, A.otrasien, A.eos, A.iva_exen, A.ivasopor, A.ivareper, A.retsopor, A.retreper, A.compras " +
                        $" From {DB.SQLDatabase("OFFLINE", "TABRELNET")} a ";

                // Central
                if (ficheroInfoConfig._PrioridadesCentral.Count == 0) {
                    // A list with no ids yields an always-false filter, so this half of the UNION
                    // ALL returns no rows while the query stays valid.
                    lcSelect += " Where 1 = 2 ";
                } else {
                    lcComa = "";
                    lcSelect += " Where A.ID IN (";
                    foreach (int lnId in ficheroInfoConfig._PrioridadesCentral) {
                        // Central tables are tagged PRIORIDAD 1 and branch tables PRIORIDAD 2, so
                        // a table in both lists appears twice with different priorities.
                        lcSelect += $"{lcComa}{DB.SQLString(lnId)}";
                        lcComa = ", ";
                    }
                    lcSelect += ")";
                }

                lcSelect += " UNION ALL ";

                // Sucursal
                lcSelect += $" Select A.CLAVE, A.NOMBRE, cast(1 as bit) as SELRECIBIR,  A.VISIBLE, A.ID, A.PRINCIPAL, A.SECUNDARIA, A.IDGRUPO, A.VISICOND, A.RELACION, A.EMPRESA, A.EMPRESECUN, A.TIPOTABLA, 2 as PRIORIDAD, " +
                        $" A.asientos, A.otrasien, A.eos, A.iva_exen, A.ivasopor, A.ivareper, A.retsopor, A.retreper, A.compras " +
                        $" From {DB.SQLDatabase("OFFLINE", "TABRELNET")} a ";
                if (ficheroInfoConfig._PrioridadesSucursal.Count == 0) {
                    lcSelect += " Where 1 = 2 ";
                } else {
                    lcComa = "";
                    lcSelect += " Where A.ID IN (";
                    foreach (int lnId in ficheroInfoConfig._PrioridadesSucursal) {
                        lcSelect += $"{lcComa}{DB.SQLString(lnId)}";
                        lcComa = ", ";
                    }
                    lcSelect += ")";
                }
            } else {
                // Without a configuration file every table relation is received, all with
                // PRIORIDAD 1.
                lcSelect = $" Select A.CLAVE, A.NOMBRE, cast(1 as bit) as SELRECIBIR,  A.VISIBLE, A.ID, A.PRINCIPAL, A.SECUNDARIA, A.IDGRUPO, A.VISICOND, A.RELACION, A.EMPRESA, A.EMPRESECUN, A.TIPOTABLA, 1 as PRIORIDAD, " +
                        $" A.asientos, A.otrasien, A.eos, A.iva_exen, A.ivasopor, A.ivareper, A.retsopor, A.retreper, A.compras " +
                        $" From {DB.SQLDatabase("OFFLINE", "TABRELNET")} a " +
                        $" Where 1 = 1 ";
            }
            #endregion
            DB.SQLExec(lcSelect, ref loDatos);

            // Sorting the DefaultView alone does not reorder the rows; ToTable materialises the
            // sorted order so callers can walk the rows in sequence.
            loDatos.DefaultView.Sort = $" CLAVE ASC, PRINCIPAL ASC, VISIBLE DESC, SECUNDARIA ASC ";
            loDatos = loDatos.DefaultView.ToTable();

            return loDatos;
        }

        /// <summary>
        /// En la carpeta local de Temporal, se comprueba lo siguiente
        /// Existe fichero InfoConfig.XML
        /// La versión de Sage 50 en el Fichero coincide con la versión de Sage 50 instalada
        /// Ejercicio activo en la copia en local, coincide con el ejercicio en el Fichero o la sucursal Central tenga ese ejercicio
        /// En sucursal, la longitud de los campos en el fichero coincide con la de la instalación
        /// </summary>
        /// <param name="datos">Datos de la comunicación en curso</param>
        /// <param name="logRepository">Repositorio del log de comunicaciones</param>
        private static int Validaciones_Previas(OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository) {
            string rutaConfig = Path.Combine(TempFolderName, "InfoConfig.xml");

            int resultado = 0;
            string lcMensaje = string.Empty;

            // -1 stops the reception when no configuration file was received.
            if (!File.Exists(rutaConfig)) return -1;

            try {
                ficheroInfoConfig = _DeserializeOfflineInfoConfig(File.ReadAllText(rutaConfig));
            } catch {
                // A file that cannot be read is replaced by an empty configuration, so the checks
                // below run against its default values.
                ficheroInfoConfig = new OfflineInfoConfig();
            }

            string[] loVersionInfo = InfoConfig._Version.Split('.');
            string[] loVersionFich = ficheroInfoConfig._Version.Split('.');

            if (loVersionInfo.Length > 2 && loVersionFich.Length > 2) {
                resultado = 0;

                // Comprobación, primeros tres valores de la versión igual
                for (int i = 0; i < 3; i++) {
                    // resultado only moves from 0 to -1, so the first mismatching part decides and
                    // later parts are not rechecked.
                    if (resultado == 0 && loVersionInfo[i] != loVersionFich[i]) {
                        resultado = -1;
                    }
                }
            }

            if (resultado < 0) {
                // Registro en log, la validación no ha sido correcta
                lcMensaje = $"Los datos recibidos de la central son de la versión {ficheroInfoConfig._Version} de Sage 50, la versión de su instalación es {InfoConfig._Version} .{Environment.NewLine}" +
                    $"Para poder realizar la recepción de los datos es necesario que la versión de Sage 50 sea la misma.";

                var log_Error = logRepository.GetDto(datos);
                log_Error.TipoDato = "01";
                log_Error.Resultado = 3;
                log_Error.Detalle = lcMensaje;
                logRepository.Insert(log_Error);

                FUNCTIONS._MessageBox(lcMensaje, "Validaciones previas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return resultado;
            } else {
                // Hay que realizar una comprobación del ejercicio.
                string lcEjercicio = InfoConfig._Ejercicio;
                // Both values start as the active fiscal year; _ejercicioNew changes only when the
                // file brings another year that exists locally.
                _ejercicioNew = lcEjercicio;
                _ejercicioActual = lcEjercicio;

                // Compruebo si el ejercicio es diferente
                if (InfoConfig._FechaInicial != ficheroInfoConfig._FechaInicial || InfoConfig._FechaFinal != ficheroInfoConfig._FechaFinal || InfoConfig._Ejercicio != ficheroInfoConfig._Ejercicio) {
                    // Compruebo si existe el ejercicio, para poder usarlo
                    // Este año puede no estar reflejado en la clase de crontrol
                    if (!DB._oAliasDBEjer.ContainsKey(ficheroInfoConfig._Ejercicio.Trim())) {
                        lcMensaje = $"Se ha incluido información en el fichero de datos para el ejercicio {ficheroInfoConfig._Ejercicio}, " +
                                    $"pero dicho ejercicio no existe en el grupo de empresa en el cual está recibiendo los datos.{Environment.NewLine}{Environment.NewLine}" +
                                    $"Debe crear el ejercicio y volver a ejecutar una recepción de datos.";

                        // The fiscal year table is still updated before returning, so the local
                        // list of years reflects what the head office sent.
                        Actualizar_Tabla(datos, "OFFLINE", "EJERCICIOS", "EJERCICIOS.XML", logRepository);

                        var log_Error = logRepository.GetDto(datos);
                        log_Error.TipoDato = "01";
                        log_Error.Resultado = 3;
                        log_Error.Detalle = lcMensaje;
                        logRepository.Insert(log_Error);

                        // 1 is returned here, unlike the -1 of the other failures, and no message
                        // box is shown; the error is only logged.
                        return 1;
                    } else {
                        _ejercicioNew = ficheroInfoConfig._Ejercicio;
                    }
                }

                // The field width check runs only when receiving in a branch.
                if (!datos._IsCentral) {
                    // Comprobacion adicional solo en sucursal, la anchura de los campos de las tablas que se reciben sea la misma, ya que sino la carga inicial no se producirá de forma correcta
                    string lcFicheroEnvio = Path.Combine(TempFolderName, "Config.xml");

                    // Compruebo si existe el fichero, para todas las comunicaciones offline, la carga inicial
                    if (!File.Exists(lcFicheroEnvio)) {
                        lcMensaje = "No existe la configuración de la longitud de campos en del fichero recibido.";

                        // Inserto en log, log de control de comunicaciones con el error
                        var log_Error = logRepository.GetDto(datos);
                        log_Error.TipoDato = "01";
                        log_Error.Resultado = 3;
                        log_Error.Detalle = lcMensaje;
                        logRepository.Insert(log_Error);

                        FUNCTIONS._MessageBox(lcMensaje, "Validaciones previas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return -1;
                    }

                    DataTable tabla_longitud_campos_local = clsOfflineUtils.AmplitudCampos();

                    DataTable loCampos = new DataTable();
                    FUNCTIONS._Xml2Datatable(lcFicheroEnvio, ref loCampos);

                    foreach (DataRow loRow in tabla_longitud_campos_local.Rows) {
                        // Only fields present both locally and in the received file are compared;
                        // fields missing on either side are ignored.
                        var RowMatch = loCampos.Select($"clave = '{loRow["clave"]}' and db = '{loRow["db"]}'");
                        if (RowMatch.Length > 0) {
                            // All differences are collected into one message before failing, so
                            // the user sees every mismatched width at once.
                            if (Convert.ToInt32(loRow["ancho"]) != Convert.ToInt32(RowMatch[0]["ancho"])) {
                                lcMensaje += $"{loRow["clave"]} Longitud en el fichero: {Convert.ToInt32(RowMatch[0]["ancho"])} , Longitud en la instalación: {Convert.ToInt32(loRow["ancho"])}{Environment.NewLine}";
                            }
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(lcMensaje)) {
                        lcMensaje = $"Existen diferencias en la longitud de algunos campos en la instalación en la que está recibiendo los datos, respecto a longitud de campos en la instalación que ha enviado los datos.{Environment.NewLine}{Environment.NewLine}" + lcMensaje;

                        // Inserto en log, log de control de comunicaciones con el error
                        var log_Error = logRepository.GetDto(datos);
                        log_Error.TipoDato = "01";
                        log_Error.Resultado = 3;
                        log_Error.Detalle = lcMensaje;
                        logRepository.Insert(log_Error);

                        FUNCTIONS._MessageBox(lcMensaje, "Validaciones previas. Recepción de datos Offline", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return -1;
                    }
                }

                return resultado;
            }
        }

        private static int ObtenerResultadoComunicacion(string tdIdLog) {
            DataTable loLog = new DataTable();
            // MAX keeps the worst result logged for this communication, since 3 is error, 2
            // incidence and 1 accepted.
            DB.SQLExec($"Select MAX(resultado) AS resultado " +
                $" From {DB.SQLDatabase("OFFLINE", "LOG_COMOFF")} " +
                $" WHERE idlog = {DB.SQLString(tdIdLog)}", ref loLog);

            if (loLog != null && loLog.Rows.Count > 0 && loLog.Rows[0]["resultado"] != DBNull.Value) {
                return Convert.ToInt32(loLog.Rows[0]["resultado"]);
            }

            return 1; // Si no encuenta nada retorna que ha ido ok
        }

        private static void EnvioEmailNotificacion(string tcFicheroZip, OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository) {
            #region " Envío de email, notificación de recepción de datos"
            // Nothing is sent unless notification is enabled and at least one address is set.
            if (datos._NotificacionRecepcion && !string.IsNullOrEmpty(datos._EmailNotificacionRecepcion)) {
                _TextStepDetalle = "Enviado email de notificación";
                _TextStepProgreso = _TextStepDetalle;
                _PorcenProgreso = IncrementarBarraProgreso();

                brinoria.ewbase.Clases.SendMail loMail = new brinoria.ewbase.Clases.SendMail("SUPERVISOR");

                int lnResultado = ObtenerResultadoComunicacion(datos._Log_ComoffID); // Obtengo el resultado de la comunicación

                // An empty file name means no data file was found, which is always reported as an
                // error regardless of the logged result.
                if (string.IsNullOrWhiteSpace(tcFicheroZip)) {
                    // No se ha encontrado fichero, enviando email de notificación de error
                    loMail._Subject = "Sage 50 – Error en la recepción de datos";
                    loMail._Body = $" Grupo de empresa: {GrupoEmpresa._CodigoGrupoActual()} - {DB.SQLValor("gruposemp", "codigo", GrupoEmpresa._CodigoGrupoActual(), "nombre", "zallaviasys")}" +
                                $"<br> Sucursal Origen: {datos._Sucursal} - {DB.SQLValor("SUCURSALES", "CODIGO", datos._Sucursal, "NOMBRE", "OFFLINE")}" +
                                $"<br><br> No existen ficheros de datos en la carpeta de FTP o OneDrive de la sucursal." +
                                $"<br><br> Revise el documento adjunto donde se incluye detalle del registro de comunicaciones, en el cual podrá ver los errores que se han producido durante el proceso de recepción de datos. ";
                } else {
                    // The subject and body follow the worst logged result, so one incidence turns
                    // the whole notice into an incidence notice.
                    switch (lnResultado) {
                        case 3: // Error
                            // Se ha recibido el fichero con error, enviando email de notificación de error
                            loMail._Subject = "Sage 50 – Error en la recepción de datos";
                            loMail._Body = $" Grupo de empresa: {GrupoEmpresa._CodigoGrupoActual()} - {DB.SQLValor("gruposemp", "codigo", GrupoEmpresa._CodigoGrupoActual(), "nombre", "zallaviasys")}" +
                                        $"<br> Sucursal Origen: {datos._Sucursal} - {DB.SQLValor("SUCURSALES", "CODIGO", datos._Sucursal, "NOMBRE", "OFFLINE")}" +
                                        $"<br><br> Se han producido errores en el proceso de recepción de datos de fecha {clsOfflineUtils.ObtenerFechaFicheroDatos(tcFicheroZip)}, fichero {tcFicheroZip}. " +
                                        $"<br><br> Revise el documento adjunto donde se incluye detalle del registro de comunicaciones, en el cual podrá ver los errores que se han producido durante el proceso de recepción de datos. ";
                            break;
                        case 2: // Incidencia
                            // Se ha recibido el fichero, enviando email de notificación de resultado
                            loMail._Subject = "Sage 50 – Incidencias en la recepción de datos";
                            loMail._Body = $" Grupo de empresa: {GrupoEmpresa._CodigoGrupoActual()} - {DB.SQLValor("gruposemp", "codigo", GrupoEmpresa._CodigoGrupoActual(), "nombre", "zallaviasys")}" +
                                $"<br> Sucursal Origen: {datos._Sucursal} - {DB.SQLValor("SUCURSALES", "CODIGO", datos._Sucursal, "NOMBRE", "OFFLINE")}" +
                                $"<br><br> Ha finalizado la recepción de datos de fecha {clsOfflineUtils.ObtenerFechaFicheroDatos(tcFicheroZip)}, fichero {tcFicheroZip} con incidencias." +
                                $"<br><br> Revise el documento adjunto donde se incluye detalle del registro de comunicaciones, en el cual podrá ver las incidencias detectadas durante el proceso de recepción de datos.";
                            break;
                        default: // Aceptado
                            // Se ha recibido el fichero, enviando email de notificación de resultado
                            loMail._Subject = "Sage 50 – Recepción de datos";
                            loMail._Body = $" Grupo de empresa: {GrupoEmpresa._CodigoGrupoActual()} - {DB.SQLValor("gruposemp", "codigo", GrupoEmpresa._CodigoGrupoActual(), "nombre", "zallaviasys")}" +
                                        $"<br> Sucursal Origen: {datos._Sucursal} - {DB.SQLValor("SUCURSALES", "CODIGO", datos._Sucursal, "NOMBRE", "OFFLINE")}" +
                                        $"<br><br> Ha finalizado la recepción de datos de fecha {clsOfflineUtils.ObtenerFechaFicheroDatos(tcFicheroZip)}, fichero {tcFicheroZip} correctamente." +
                                        $"<br><br> Revise documento adjunto donde se incluye detalle del registro de comunicaciones en el cual podrá ver los datos recibidos.";
                            break;
                    }
                }

                // Several addresses can be given separated by semicolons.
                loMail._Emails = datos._EmailNotificacionRecepcion.Split(';').ToList();
                loMail._EnvioDirecto = true;
                loMail._ShowEmailForm = false;
                loMail._CCOUsuarioActivo = false;

                _ObtenerConfiguracionEmail(loMail);

                string lcNameFileAttach = TempFolderName;

                // Log de notificación de mail 
                var log_temp = logRepository.GetDto(datos);
                log_temp.TipoDato = "01";

                // Generar registros de control de comunicaciones en pdf y enviusarlo como notificación
                try {
                    // The PDF is the communications log for this run; an export failure is logged
                    // as an incidence and the email is still sent without it.
                    using (RegistroComunicaciones loForm = new RegistroComunicaciones(datos._Log_ComoffID)) {
                        lcNameFileAttach = Path.Combine(lcNameFileAttach, loForm._NombreFicheroExportar);
                        // The export receives the path without extension and the attachment adds
                        // ".pdf", so both must use the same base name.
                        loForm._Exportar(brinoria.listados.Clases.Listados.ExportType.pdf, lcNameFileAttach, false, "REG_COMU");
                        loMail._AddAttachment(lcNameFileAttach + ".pdf");
                    }
                } catch (Exception) {
                    log_temp.Resultado = 2; // Incidencia
                    log_temp.Detalle = "No se ha podido adjuntar el fichero PDF.";
                    logRepository.Insert(log_temp);
                }

                // A failed send with no error message is logged as accepted.
                if (!loMail._Send() && !string.IsNullOrWhiteSpace(loMail._Error_Message)) {
                    log_temp.Resultado = 3; // Error
                    log_temp.Detalle = "Fallo al realizar envío de mail de notificación de recepción de datos. Revise en el mantenimiento de grupos de empresa, los datos de configuración en pestaña Configuración notificaciones del Add-on Comunicaciones offline.";
                } else {
                    log_temp.Resultado = 1;  // Aceptado
                    log_temp.Detalle = "Enviado email de notificación de recepción correctamente.";
                }

                logRepository.Insert(log_temp);

                // The PDF is removed only for direct sends, since only then has it already been
                // handed to the mail.
                if (loMail._EnvioDirecto && File.Exists(lcNameFileAttach + ".pdf")) {
                    try {
                        System.IO.File.Delete(lcNameFileAttach + ".pdf");
                    } catch (Exception ex) {
                        DB.Registrar_Error(ex);
                    }
                }

                loMail = null;
            }
            #endregion
        }

        private static void Actualizar_Fecha_Recepcion_Multiconf(OfflineDatosComunicaciones datos) {
            string cCampo = "ULTFECREC";
            // MODIFIED = MODIFIED keeps the modification stamp unchanged, so recording the
            // reception date is not seen as a change to the configuration.
            DB.SQLExec($"UPDATE {DB.SQLDatabase("OFFLINE", "MULTCONF")} SET {cCampo} = {DB.SQLString(DateTime.Now)}, MODIFIED = MODIFIED " +
                $" WHERE IDCONF = {DB.SQLString(datos._IdConf)}");
        }

        private static void Actualizar_Fecha_Recepcion_Sucursales(OfflineDatosComunicaciones datos, string cTipoRecepcion, ILog_comoffRepository logRepository) {
            // Only an initial load ("i") also stamps CARGAINI; any other type updates just the
            // last reception date.
            string lcCampoCargaIni = cTipoRecepcion == "i" ? $", CARGAINI = {DB.SQLString(DateTime.Now)}" : "";
            string lcTipoRecepcion = cTipoRecepcion == "i" ? "la carga inicial" : "datos";

            // Actualizo la fecha de recepción
            DB.SQLExec($"UPDATE {DB.SQLDatabase("OFFLINE", "SUCURSALES")} SET ULTFECREC = {DB.SQLString(DateTime.Now)}{lcCampoCargaIni}, MODIFIED = MODIFIED " +
                $" WHERE CODIGO = {DB.SQLString(datos._Sucursal)}");

            // Guardo en el log el detalle
            var log_Error = logRepository.GetDto(datos);
            log_Error.TipoDato = "01";
            log_Error.Resultado = 1;
            log_Error.Detalle = $"Recepción de {lcTipoRecepcion} finalizado correctamente.";
            logRepository.Insert(log_Error);
        }

        private static bool Actualizar_Datos_Sucursales(OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository) {
            // Las credenciales se asignan en la sucursal pero primero se actualizan en la central.
            Actualizar_Tabla(datos, "OFFLINE", "SUCURSALES", "SUCURSALES.XML", logRepository);
            Actualizar_Tabla(datos, "OFFLINE", "SUCURALM", "SUCURALM.XML", logRepository);
            Actualizar_Tabla(datos, "OFFLINE", "SUCURLET", $"SUCURLET.XML", logRepository);
            Actualizar_Tabla(datos, "OFFLINE", "SUCURCAJA", "SUCURCAJA.XML", logRepository);
            Actualizar_Tabla(datos, "OFFLINE", "PRIORIDAD", "PRIORIDAD.XML", logRepository);

            // Configurar variables del registro
            if (!string.IsNullOrWhiteSpace(datos._Sucursal)) {
                // Actualizar la variable ENV_FOTO en función de la tabla sucursales
                bool lEnvioImagenes = Convert.ToBoolean(DB.SQLValor("SUCURSALES", "CODIGO", datos._Sucursal, "ENV_FOTO", "OFFLINE"));
                EnumVariables variable = EnumVariables.ENVIARIMAGENES;
                _offlineConfig.InsertOrUpdateVariable(variable, lEnvioImagenes ? ".T." : ".F.", "L");

                // Borrar fichero de datos despues de actualizar los mantenimientos en sucursal
                lEnvioImagenes = Convert.ToBoolean(DB.SQLValor("SUCURSALES", "CODIGO", datos._Sucursal, "DELMANTES", "OFFLINE"));
                variable = EnumVariables.DELETE_SUC_MANT;
                _offlineConfig.InsertOrUpdateVariable(variable, lEnvioImagenes ? ".T." : ".F.", "L");

                // Borrar fichero de datos despues de actualizar los documentos en sucursal
                lEnvioImagenes = Convert.ToBoolean(DB.SQLValor("SUCURSALES", "CODIGO", datos._Sucursal, "DELDOCS", "OFFLINE"));
                variable = EnumVariables.DELETE_SUC_DOC;
                _offlineConfig.InsertOrUpdateVariable(variable, lEnvioImagenes ? ".T." : ".F.", "L");
            }


            // Guardo en el log el detalle
            var log_Error = logRepository.GetDto(datos);
            log_Error.TipoDato = "01";
            log_Error.Resultado = 1;
            log_Error.Detalle = $"Actualizada configuración de sucursales y grupos de empresa.";
            logRepository.Insert(log_Error);


            // Actualizar datos de grupos de empresa, hay que hacerlo aquí, porque se usa la clase de conexión ZallaviaSys
            Actualizar_Tabla(datos, "OFFLINE", "MULTCONF", "MULTCONF.XML", logRepository);
            Actualizar_Tabla(datos, "OFFLINE", "TABNETCONF", "TABNETCONF.XML", logRepository);
            Actualizar_Tabla(datos, "OFFLINE", "SUCURCONF", "SUCURCONF.XML", logRepository);
            Actualizar_Tabla(datos, "OFFLINE", "EJERCICIOS", "EJERCICIOS.XML", logRepository);

            return true;
        }

        private static bool Actualizar_Datos_Servidor(OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository) {
            var log_Error = logRepository.GetDto(datos);

            // The log entry is written only when the table was actually updated.
            if (Actualizar_Tabla(datos, "OFFLINE", "SUCURSALES", "SUCURSALES.XML", logRepository)) {
                // Guardo en el log el detalle
                log_Error.TipoDato = "01";
                log_Error.Resultado = 1;
                log_Error.Detalle = $"Actualizada configuración de la sucursal {datos._Sucursal}. Revise mantenimiento de sucursales para ver los cambios realizados.";
                logRepository.Insert(log_Error);
            }

            // The same log record is reused, filled again with the series message.
            if (Actualizar_Tabla(datos, "GESTION", "SERIES", "SERIES.XML", logRepository)) {
                log_Error.TipoDato = "01";
                log_Error.Resultado = 1;
                log_Error.Detalle = $"Actualizados contadores de series de documentos de la sucursal {datos._Sucursal}";
                logRepository.Insert(log_Error);
            }

            // The fiscal years and risk updates return no entry here; any logging is left to
            // Actualizar_Tabla.
            Actualizar_Tabla(datos, "OFFLINE", "EJERCICIOS", "EJERCICIOS.XML", logRepository);
            Actualizar_Tabla(datos, "OFFLINE", "ACTRIESGO", "ACTRIESGO.XML", logRepository);

            return true;
        }
        #endregion
    }
}
