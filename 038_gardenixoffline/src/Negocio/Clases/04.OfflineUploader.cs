/*
 * Part of OfflineUploader that covers the sending side of offline communications. It builds SQL
 * filters that limit rows to one branch's articles, series and cash registers. It copies changed
 * rows of related control tables, and rows from DELETENET, into a temporary database whose name
 * starts with OfflineUpAndDown._cRaizDataBaseTemporal. For deletions of certified invoices it also
 * gathers the linked FACTUCERT rows. It exports branch series to XML, stamps send dates on
 * branches, configurations and TABNETFEC, and emails a notification with the communications log
 * attached as a PDF. The methods share the static progress fields (_TextStepDetalle,
 * _TextStepProgreso, _PorcenProgreso) and the configuration in OfflineUpAndDown._offlineConfig,
 * and they report each outcome as a Log_comoffDto through the given repository.
 */
using ew = brinoria;
namespace gardenix.offline.Negocio.Clases
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using System.Text;

    using CallaBex.S50.DataAccess;

    using Newtonsoft.Json;

    using gardenix.offline.DataAccess.Repository;
    using gardenix.offline.DataAccess.Dto;
    using brinoria.db;
    using brinoria.ewbase;

    using brinoria.@global;
    using System.Xml.Linq;
    using System.IO.Compression;
    using Sage.Zip;
    using brinoria.ewbase.Clases;

    internal partial class OfflineUploader : OfflineUpAndDown
    {
        /// <summary>
        /// Sends the notification only when it is enabled and an address list is present; otherwise
        /// the method does nothing. The subject and text depend on the state read for the current
        /// log ID. The header names the company group and, when sending from the central, the
        /// destination branch. The communications log is attached as a PDF, and the send result is
        /// logged with TipoDato "01".
        /// </summary>
        public static void EnvioEmailNotificacion(string tcFicheroZip, OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository)
        {
            if (datos._NotificacionEnvio && !string.IsNullOrEmpty(datos._EmailNotificacionEnvio))
            {
                DataTable dt_result = new DataTable();

                AsistenteOffEnvioDatosBizRule asistente = new AsistenteOffEnvioDatosBizRule();

                Dictionary<string, int> dic_Estados;
                // dt_result is passed by ref and the state values come back keyed in a dictionary;
                // only the first entry's value is used below as the overall state.
                dic_Estados = asistente.Result_LogComunicaciones_IdLog(ref dt_result, datos._Log_ComoffID);

                // Starting at 0 means an empty result falls to the default branch, so a log with
                // no states is reported as a correct send.
                int l_estado = 0;
                if (dic_Estados.Count > 0)
                {
                    l_estado = dic_Estados.First().Value;
                }

                string lcAsunto = string.Empty;
                string lcMensajeTexto = string.Empty;

                // State 3 selects the error wording and state 2 the incidents wording; any other
                // value, including 0, selects the success wording. Each text embeds the date taken
                // from the zip file name and the file name itself.
                switch (l_estado)
                {
                    case 3:
                        lcAsunto = "Sage 50 – Errores en el envío de datos";
                        lcMensajeTexto = " Se han producido errores en el proceso de envío de datos de fecha "
                            + clsOfflineUtils.ObtenerFechaFicheroDatos(tcFicheroZip).ToString()
                            + ", fichero " + tcFicheroZip
                            + "<br>"
                            + "<br> Revise el documento adjunto donde se incluye detalle del registro de comunicaciones, en el cual podrá ver los errores " +
                            " detectadas durante el proceso de envío de datos. ";
                        break;
                    case 2:
                        lcAsunto = "Sage 50 – Incidencias en el envío de datos";
                        lcMensajeTexto = " Ha finalizado el envío de datos de fecha "
                           + clsOfflineUtils.ObtenerFechaFicheroDatos(tcFicheroZip).ToString()
                           + ", fichero " + tcFicheroZip
                           + " con incidencias."
                           + "<br>"
                           + "<br> Revise el documento adjunto donde se incluye detalle del registro de comunicaciones, en el cual podrá ver las incidencias" +
                           " detectadas durante el proceso de envío de datos. ";
                        break;
                    default:
                        lcAsunto = "Sage 50 – Envío de datos";
                        lcMensajeTexto = " Ha finalizado el envío de datos de fecha "
                            + clsOfflineUtils.ObtenerFechaFicheroDatos(tcFicheroZip).ToString()
                            + ", fichero " + tcFicheroZip
                            + " correctamente. "
                            + "<br><br>"
                            + " Revise documento adjunto donde se incluye detalle del registro de comunicaciones en el cual podrá ver los datos enviados. ";
                        break;
                }

                // Advances the shared progress bar before the slow parts, which are the PDF export
                // and the mail send.
                _TextStepDetalle = "Enviando email de notificación";
                _TextStepProgreso = _TextStepDetalle;
                _PorcenProgreso = IncrementarBarraProgreso();

                SendMail lsedSendMail = new SendMail("SUPERVISOR");

                // The notification address setting may hold several recipients separated by
                // semicolons; two addresses joined by one ';' give two entries in _Emails.
                lsedSendMail._Emails = datos._EmailNotificacionEnvio.Split(';').ToList();
                lsedSendMail._Subject = lcAsunto;

                // The current group code is read twice, once to load the group for its name and
                // once to print it in the header.
                GrupoEmpresa grupoEmpresa = new ew.ewbase.GrupoEmpresa(ew.ewbase.GrupoEmpresa._CodigoGrupoActual());
                var lcCabeceraMensaje = " Grupo de empresa: " + ew.ewbase.GrupoEmpresa._CodigoGrupoActual()
                    + " - " + grupoEmpresa._Nombre.ToString().Trim() + "<br>"
                    + (
                        datos._IsCentral ? "Sucursal destino: " + datos._Sucursal + " - " + DB.SQLValor("SUCURSALES", "CODIGO", datos._Sucursal, "NOMBRE", "OFFLINE").ToString() : "Central"
                    ) 
                    + "<br><br>";

                lsedSendMail._Body = lcCabeceraMensaje + lcMensajeTexto;
                // Direct sending without the mail form is also the condition that later allows the
                // temporary PDF to be deleted.
                lsedSendMail._EnvioDirecto = true;
                lsedSendMail._ShowEmailForm = false;
                lsedSendMail._CCOUsuarioActivo = false;

                // Mail configuration is loaded into the same SendMail object before the attachment
                // is added and before _Send is called.
                _ObtenerConfiguracionEmail(lsedSendMail);

                // Starts as the temp folder and then becomes folder plus export name without an
                // extension; the export writes a file that the attachment and cleanup both address
                // as this path with ".pdf" appended.
                string tmpPathFile = TempFolderName;

                // One DTO serves both log entries. If the attachment fails, an entry with result 2
                // is inserted first, and then the same object is overwritten with the send result
                // and inserted again.
                Log_comoffDto dto = logRepository.GetDto(datos);
                dto.TipoDato = "01";

                try
                {
                    // The report object is disposed right after exporting, and any export failure
                    // is only logged, so the mail still goes out without the attachment.
                    using (var registroComunicaciones = new gardenix.offline.Negocio.Listados.RegistroComunicaciones(datos._Log_ComoffID))
                    {
                        tmpPathFile = Path.Combine(tmpPathFile, registroComunicaciones._NombreFicheroExportar);
                        registroComunicaciones._Exportar(ew.listados.Clases.Listados.ExportType.pdf, tmpPathFile, false, "REG_COMU");
                        lsedSendMail._AddAttachment(tmpPathFile + ".pdf");
                    }
                }
                catch (Exception ex)
                {
                    dto.Resultado = 2;
                    dto.Detalle = "No se ha podido adjuntar el fichero PDF.";
                    logRepository.Insert(dto);
                }

                // A send is logged as failed (result 3) only when _Send returns false and an error
                // message is present. Any other outcome, including a false return with a blank
                // message, is logged as sent (result 1).
                if (!lsedSendMail._Send("", "", "")
                    && !string.IsNullOrWhiteSpace(lsedSendMail._Error_Message))
                {
                    dto.Resultado = 3;
                    dto.Detalle = "Fallo al realizar envío de mail de notificación de envío de datos. Revise en el mantenimiento de grupos de empresa, los datos de configuración en pestaña Configuración notificaciones del Add-on Comunicaciones offline.";
                }
                else
                {
                    dto.Resultado = 1;
                    dto.Detalle = "Enviado email de notificación de envío correctamente.";
                }

                logRepository.Insert(dto);

                // Removes the temporary PDF after sending. A failed delete is recorded with
                // DB.Registrar_Error and never stops the caller.
                if (lsedSendMail._EnvioDirecto == true)
                {
                    if (File.Exists(tmpPathFile + ".pdf"))
                    {
                        try
                        {
                            File.Delete(tmpPathFile + ".pdf");
                        }
                        catch (Exception ex)
                        {
                            DB.Registrar_Error(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an extra WHERE fragment that keeps only articles assigned to the branch in
        /// sucurart of the offline database, applied to alias b. ARTICULO and MULTICAM filter on
        /// their CODIGO column, HISSERIE gets no filter, and every other table filters on its
        /// ARTICULO column. For "ARTICULO" the fragment is " AND b.CODIGO IN (SELECT ARTICULO FROM
        /// [db].dbo.sucurart WHERE SUCURSAL = 'branch') ".
        /// </summary>
        private static string Envio_Articulos_Sucursal(OfflineDatosComunicaciones datos, string lcTabla)
        {
            string lcWhereArticulos = "";
            string lcCampoArticulo = "";
            switch (lcTabla)
            {
                case "ARTICULO":
                case "MULTICAM":
                    lcCampoArticulo = "CODIGO";
                    break;
                case "HISSERIE":
                    return "";
                default:
                    lcCampoArticulo = "ARTICULO";
                    break;
            }
            lcWhereArticulos = " AND b." + lcCampoArticulo + " IN (SELECT ARTICULO FROM [" + datos._BdOffline + "].dbo.sucurart "
                + "WHERE SUCURSAL = " + DB.SQLString(datos._Sucursal) + ") ";
            return lcWhereArticulos;
        }
        /// <summary>
        /// Fragment that keeps rows whose a.codigo is one of the branch's series letters listed in
        /// sucurlet; it assumes the control table is aliased a.
        /// </summary>
        private static string Envio_Series_Sucursal(OfflineDatosComunicaciones datos)
        {
            string lcWhereSeries = "";
            lcWhereSeries = " AND a.codigo IN (SELECT LETRA FROM [" + datos._BdOffline + "].dbo.sucurlet "
                + "WHERE SUCURSAL = " + DB.SQLString(datos._Sucursal) + ") ";
            return lcWhereSeries;
        }

        /// <summary>
        /// Same pattern as the series filter, but it matches a.codigo against the CAJA values
        /// assigned to the branch in sucurcaja.
        /// </summary>
        private static string Envio_Cajas_Sucursal(OfflineDatosComunicaciones datos)
        {
            string lcWhereCajas = "";
            lcWhereCajas = " AND a.codigo IN (SELECT CAJA FROM [" + datos._BdOffline + "].dbo.sucurcaja "
                + "WHERE SUCURSAL = " + DB.SQLString(datos._Sucursal) + ") ";
            return lcWhereCajas;
        }

        /// <summary>
        /// Stamps the current time on the branch row in SUCURSALES and then inserts a success log
        /// entry. Type "i" is the initial load and writes CARGAINI; any other type writes ULTFECENV
        /// and is worded as a data send.
        /// </summary>
        private static void Actualizar_Fecha_Envio_Sucursales(OfflineDatosComunicaciones datos, string cTipoEnvio, ILog_comoffRepository logRepository)
        {
            // Definimos la fecha del campo a actualizar
            // dependiendo de si el tipo de envío es de Datos o de Carga Inicial
            string campo_fecha = (cTipoEnvio == "i") ? "CARGAINI" : "ULTFECENV";
            string tipo_envio = (cTipoEnvio == "i") ? "la carga inicial" : "datos";

            _TextStepDetalle = "Actualizando la fecha de envío de las sucursales";
            _TextStepProgreso = _TextStepDetalle;
            _PorcenProgreso = IncrementarBarraProgreso();

            var l_oDt = DB.SQLExec(" UPDATE " + DB.SQLDatabase("OFFLINE", "SUCURSALES")
                + " SET " + campo_fecha + " = " + DB.SQLString(DateTime.Now) + ", MODIFIED = MODIFIED "
                + " WHERE CODIGO = " + DB.SQLString(datos._Sucursal));

            Log_comoffDto dto = logRepository.GetDto(datos);
            dto.TipoDato = "01";
            dto.Resultado = 1;
            dto.Detalle = "Envío de " + tipo_envio + " finalizado correctamente.";
            logRepository.Insert(dto);
        }

        /// <summary>
        /// Stamps ULTFECENV with the current time on the MULTCONF row whose IDCONF matches the
        /// configuration being sent; unlike the branch version it writes no log entry.
        /// </summary>
        private static void Actualizar_Fecha_Envio_Multiconf(OfflineDatosComunicaciones datos)
        {
            string campo_fecha = "ULTFECENV";

            var l_oDt = DB.SQLExec(" UPDATE " + DB.SQLDatabase("OFFLINE", "MULTCONF")
                + " SET " + campo_fecha + " = " + DB.SQLString(DateTime.Now) + ", MODIFIED = MODIFIED "
                + " WHERE IDCONF = " + DB.SQLString(datos._IdConf));
        }

        /// <summary>
        /// Upserts the last send date for one ID in TABNETFEC as a single SQL batch. An existing
        /// row is updated only when its stored date is older than now, so the date never moves
        /// backwards. A missing row is inserted with the current time.
        /// </summary>
        private static void Actualizar_Ultima_Fecha_Envio(int tnId)
        {
            DateTime fecha = DateTime.Now;

            string filtros = " WHERE ID = " + DB.SQLString(tnId);

            var l_oDt = DB.SQLExec(" IF EXISTS " + Environment.NewLine +
                                   " ( SELECT ID FROM " + DB.SQLDatabase("OFFLINE", "TABNETFEC") + filtros + " ) " + Environment.NewLine +
                                   " BEGIN " + Environment.NewLine +
                                   " UPDATE " + DB.SQLDatabase("OFFLINE", "TABNETFEC") + " SET ULTFECENV = " + DB.SQLString(fecha) + 
                                   filtros + Environment.NewLine +
                                   " AND ULTFECENV < " + DB.SQLString(fecha) + Environment.NewLine +
                                   " END " + Environment.NewLine +
                                   " ELSE " + Environment.NewLine +
                                   " BEGIN" + Environment.NewLine +
                                   " Insert Into " + DB.SQLDatabase("OFFLINE", "TABNETFEC") + "(ID, ULTFECENV) Values(" + DB.SQLString(tnId) + ", " + DB.SQLString(fecha) + ") END ");
        }

        /// <summary>
        /// Finds the control table tied to the secondary "DB!TABLE" pair through the offline
        /// configuration, for example "GESTION!ARTICULO". If none is configured it does nothing.
        /// Otherwise it builds a FROM clause over the control table (alias a) plus the joins
        /// returned by Actualizar_Tabla_Control, and appends branch, condition and
        /// company-exclusion filters. It then passes the clause to ProcesoActualizarCtrl, which
        /// adds the date window and runs it.
        /// </summary>
        private static void Gestionar_Tabla_Control(DataTable table, OfflineDatosComunicaciones datos, RegistroTabRel registro, bool tlPrioridad, int tnId, string tcTipoDato, DataRow itemRow, Dictionary<string, Boolean> dicTablas, ILog_comoffRepository logRepository)
        {
            DataTable dt = new DataTable();
            DataTable dt_especial = new DataTable();

            string lcTablaControl = OfflineUpAndDown._offlineConfig.ObtenerTablaControlRelacionada(registro._DBSecundaria + "!" + registro._TablaSecundaria);

            if (!string.IsNullOrWhiteSpace(lcTablaControl))
            {
                string lcUnions = Actualizar_Tabla_Control(table, registro._DBSecundaria + "!" + registro._TablaSecundaria, lcTablaControl, tnId, datos);

                // "WHERE 1=1" lets every later filter be appended uniformly with a leading AND.
                string lcSql = " FROM [" + datos._BdOffline + "].dbo." + lcTablaControl + " a " + lcUnions + " WHERE 1=1 ";

                string cEmpresaActual = registro._Empresa;

                // cEmpresaActual is passed by ref and may be replaced with the company column name
                // to use for this table; when it ends up blank, no company exclusion is added
                // further down.
                clsOfflineUtils.RevisarTablasCampoEmpresa(registro._TablaSecundaria, ref cEmpresaActual);

                // The article filter applies only when article sending is on and the table is the
                // article master itself or the record key is STOCKINI or STOCKS.
                if (datos._EnvioArticulos == true)
                {
                    if (registro._DBSecundaria + "!" + registro._TablaSecundaria == "GESTION!ARTICULO" ||
                        registro._Clave == "STOCKINI" || registro._Clave == "STOCKS")
                    {
                        lcSql += Envio_Articulos_Sucursal(datos, registro._TablaSecundaria);
                    }
                }
                // The series filter is used only from the central, and only when the principal
                // table is COMUNES!LETRAS.
                if (datos._IsCentral
                    && registro._DBPrincipal + "!" + registro._TablaPrincipal == "COMUNES!LETRAS")
                {
                    lcSql += Envio_Series_Sucursal(datos);
                }

                string cCondEnvio = String.Empty;
                // The two condition blocks cannot both run: _CondEnv is used when principal and
                // secondary tables are the same, and _CondSecun when they differ. Each condition
                // is passed through the warehouse, series and cash-register builders for the
                // branch in that order, and then {TABLA} becomes "b.", so {TABLA}FIELD ends up as
                // b.FIELD on the joined table.
                if (!String.IsNullOrWhiteSpace(registro._CondEnv)
                    && registro._TablaPrincipal == registro._TablaSecundaria)
                {
                    cCondEnvio = registro._CondEnv;

                    cCondEnvio = OfflineUpAndDown._offlineConfig.ConstruirFiltroAlmacen(cCondEnvio, datos._Sucursal, datos._Almacenes, registro._TablaSecundaria);
                    cCondEnvio = OfflineUpAndDown._offlineConfig.ConstruirFiltroLetra(cCondEnvio, datos._Sucursal, datos._Series);
                    cCondEnvio = OfflineUpAndDown._offlineConfig.ConstruirFiltroCaja(cCondEnvio, datos._Sucursal, datos._Cajas);
                    cCondEnvio = cCondEnvio.Replace("{TABLA}", "b.");

                    lcSql += " AND " + cCondEnvio;
                }

                if (!String.IsNullOrWhiteSpace(registro._CondSecun)
                    && registro._TablaPrincipal != registro._TablaSecundaria)
                {
                    cCondEnvio = registro._CondSecun;

                    cCondEnvio = OfflineUpAndDown._offlineConfig.ConstruirFiltroAlmacen(cCondEnvio, datos._Sucursal, datos._Almacenes, registro._TablaSecundaria);
                    cCondEnvio = OfflineUpAndDown._offlineConfig.ConstruirFiltroLetra(cCondEnvio, datos._Sucursal, datos._Series);
                    cCondEnvio = OfflineUpAndDown._offlineConfig.ConstruirFiltroCaja(cCondEnvio, datos._Sucursal, datos._Cajas);
                    cCondEnvio = cCondEnvio.Replace("{TABLA}", "b.");

                    lcSql += " AND " + cCondEnvio;
                }

                // Drops rows whose company column on alias a holds a company listed in the offline
                // empexclu table.
                if (!string.IsNullOrWhiteSpace(cEmpresaActual))
                {
                    lcSql = lcSql + " AND a." + cEmpresaActual + " NOT IN (SELECT empresa FROM [" + datos._BdOffline + "].dbo.empexclu) ";
                }

                ProcesoActualizarCtrl(itemRow, datos, registro, dicTablas, lcSql, lcTablaControl, logRepository);
            }
        }

        /// <summary>
        /// Runs "SELECT a.*" over the given FROM/WHERE text, limited to a.CREATED between the send
        /// window's start and end. Found rows are copied into the temporary OFFLINE database under
        /// the control table name plus the record suffix. Afterwards it runs the special control
        /// step and RegistroDatos, and marks the item as having data in dicTablas.
        /// </summary>
        private static void ProcesoActualizarCtrl(DataRow itemRow, OfflineDatosComunicaciones datos, RegistroTabRel registro, Dictionary<string, Boolean> dicTablas, string tcSql, string lcTablaControl, ILog_comoffRepository logRepository)
        {
            DataTable dt = new DataTable();

            string tcTipoDato = clsOfflineUtils.ObtenerTipoDato(registro._Clave);

            string lcSql = String.Empty;

            string lcWhereFechas = string.Empty;
            lcWhereFechas = " AND a.CREATED >= " + DB.SQLString(datos._FechaInicial)
                + " AND a.CREATED <= " + DB.SQLString(datos._FechaFinal);

            lcSql = " SELECT a.* " + tcSql + lcWhereFechas;

            // A failed query is logged with result 3 and the full SQL text, then processing
            // continues; dt stays empty, so nothing below runs.
            if (!DB.SQLExec(lcSql, ref dt))
            {
                Log_comoffDto dto = logRepository.GetDto(datos);
                dto.TipoDato = tcTipoDato;
                dto.Resultado = 3;
                dto.Detalle = "No se ha podido ejecutar la instrucción "
                    + lcSql + ".";
                logRepository.Insert(dto);
                
            }
            if (dt.Rows.Count > 0)
            {

                //Se comprueba si existen la tabla
                if (clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "OFFLINE].dbo.[" + lcTablaControl + registro._Sufijo + "]"))
                {
                    // When the temp table already exists, rows are bulk copied with every column
                    // mapped by its upper-case name.
                    using (SqlBulkCopy sbc = new SqlBulkCopy(DB.Conexion))
                    {
                        sbc.DestinationTableName = "[" + OfflineUpAndDown._cRaizDataBaseTemporal + "OFFLINE].dbo.[" + lcTablaControl + registro._Sufijo + "]";

                        foreach (DataColumn column in dt.Columns)
                            sbc.ColumnMappings.Add(column.ColumnName.ToUpper(), column.ColumnName.ToUpper());
                        try
                        {
                            sbc.WriteToServer(dt);
                        }
                        catch (Exception e)
                        {
                            //En ocasiones la tabla creada en offline tiene instrucciones alter table que modifican las tablas de la bd principal
                            //por este motivo se hace un borrado de la columnMapping
                            sbc.ColumnMappings.Clear();
                            // The retry without mappings copies columns by position. An exception
                            // on this second attempt is not caught here and reaches the caller.
                            sbc.WriteToServer(dt);
                        }
                    }
                }
                else //En el caso de que no exista esta tabla se mete los datos a pelo
                {
                    // When the temp table is missing, the temp OFFLINE database is created if
                    // needed. SELECT INTO then builds the table from the same query, rather than
                    // from the rows already in dt.
                    if (!clsOfflineUtils.ExisteDatabaseOffline(OfflineUpAndDown._cRaizDataBaseTemporal + "OFFLINE"))
                    {
                        CrearDataTable("OFFLINE", OfflineUpAndDown._cRaizDataBaseTemporal);
                    }
                    lcSql = " SELECT a.* INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "OFFLINE].dbo.[" + lcTablaControl + registro._Sufijo + "]" + tcSql + lcWhereFechas;

                    DB.SQLExec(lcSql);
                }


                ProcesoActualizarControlEspecial(registro, lcTablaControl, datos);

                RegistroDatos(datos, itemRow, datos._BdOffline, registro._TablaSecundaria, lcTablaControl, dt, registro._Sufijo, logRepository);

                // The first column of itemRow is the key; the indexer adds or overwrites it. Items
                // whose query returned no rows are never set to true here.
                dicTablas[itemRow[0].ToString()] = true;

            }
        }
        /// <summary>
        /// Collects DELETENET rows for one "DB!TABLE" pair and appends copies to dtDeleteNet, which
        /// must already have the thirteen columns copied below. Master tables (type 1) and document
        /// tables (type 2) are skipped when the matching delete option is off. Rows are filtered by
        /// database, table, the current year variable wc_any, the record key when present, and the
        /// CREATED window.
        /// </summary>
        private static void Gestionar_Tabla_DeleteNet
            (DataTable dtDeleteNet,OfflineDatosComunicaciones datos, string tcBdTabla,
                Dictionary<string, DataTable> dicDt, RegistroTabRel registro)
        {
            //Se ha añadido el control de parámetros para que no se tengan en cuenta los registros eliminados de esas tablas marcadas en opciones
            if (!datos._Delete_Mantes && registro._TipoTabla == 1)//Maestra
                return;
            if (!datos._Delete_Documentos && registro._TipoTabla == 2) //Documentos
                return;

            DataTable dt_DeleteNet = new DataTable();

            String lcCondicionEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();

            string lcDatabase = string.Empty;
            string lcTabla = string.Empty;
            // A value that does not split into exactly two parts leaves both database and table
            // blank, so the query matches on blank DB and TABLA values.
            string[] aDatabaseTabla = tcBdTabla.Split('!');
            if (aDatabaseTabla.Length == 2)
            {
                lcDatabase = aDatabaseTabla[0].TrimEnd();
                lcTabla = aDatabaseTabla[1].TrimEnd();
            }
            
            if (DB.SQLExec(
                    " SELECT * " +
                        " FROM [" + datos._BdOffline + "]" + 
                        //al filtrar por estas columnes dentro de datos de offline es innecesario tema de vistas. 
                        ".dbo.DELETENET WHERE DB = " + DB.SQLString(lcDatabase)
                            + " AND TABLA = " + DB.SQLString(lcTabla)
                            + " AND EJERCICIO = " + DB.SQLString(lcCondicionEjercicio)
                        //en la grid de empresas a comunicar, filtran por vistas, asi que esto se asegura por si acaso
                        + (!string.IsNullOrWhiteSpace(registro._Clave)
                            ? " AND CLAVETAB = " + DB.SQLString(registro._Clave)
                            : " " )
                        + " AND CREATED >= " + DB.SQLString(datos._FechaInicial)
                        + " AND CREATED <= " + DB.SQLString(datos._FechaFinal)
                    , ref dt_DeleteNet))
            {
                foreach (DataRow row in dt_DeleteNet.Rows)
                {
                    DataRow row2 = dtDeleteNet.NewRow();

                    row2["id"] = row["id"];
                    row2["clavetab"] = row["clavetab"];
                    row2["db"] = row["db"];
                    row2["tabla"] = row["tabla"];
                    row2["ejercicio"] = row["ejercicio"];
                    row2["orden"] = row["orden"];
                    row2["tipo"] = row["tipo"];
                    row2["sql"] = row["sql"];
                    row2["guid_id"] = row["guid_id"];
                    row2["created"] = row["created"];
                    row2["modified"] = row["modified"];
                    row2["vista"] = row["vista"];
                    row2["checksum"] = row["checksum"];

                    dtDeleteNet.Rows.Add(row2);
                    
                    #region Caso especifico compras
                    // For purchase records, _Compras is a marker searched for in the upper-cased
                    // delete SQL, so it only matches when written in upper case. A match at
                    // position 0 is ignored. The first quoted value after the marker is taken as
                    // the purchase series: for a tail "X='A1'" the split on quotes gives "X=",
                    // "A1", "", so "A1" is used. The COMPRAS rows with that SERIE are then bulk
                    // inserted into the temp COMUNES table named with the record suffix.
                    if (!String.IsNullOrWhiteSpace(registro._Compras))
                    {
                        var lcCodigoCompra = string.Empty;
                        string lcWhereASer = row["sql"].ToString();
                        int lnCaracteresDespues = lcWhereASer.ToUpper().IndexOf(registro._Compras);

                        var l_dtTemp = new DataTable();

                        if (lnCaracteresDespues > 0)
                        {
                            lcWhereASer = lcWhereASer.Substring(lnCaracteresDespues);

                            string[] tempCompras = lcWhereASer.Split('\'');
                            if (tempCompras.Length >= 2)
                            {
                                lcCodigoCompra = tempCompras[1];
                                ComprobarTablaTemporalSQL(registro, "COMUNES", "COMPRAS", "");

                                var lcConsulta = " SELECT A.*  " +
                                    " FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " A" +
                                    " WHERE A.SERIE = " + DB.SQLString(lcCodigoCompra);

                                DB.SQLExec(lcConsulta, ref l_dtTemp);
                                if (l_dtTemp != null && l_dtTemp.Rows.Count > 0)
                                {
                                    InsertarDatosBulkMode(l_dtTemp, "[" + OfflineUpAndDown._cRaizDataBaseTemporal + "COMUNES].dbo.[COMPRAS" + registro._Sufijo + "]");
                                }
                            }
                        }
                    }
                    #endregion
                    
                    // Añadido para cualificar SQL de borrados de Documentos certificados
                    if (EW_GLOBAL._ModuloActivo("FACTUCERT") && row2["tabla"].ToString().TrimEnd() == "C_FACTUVEN")
                    {
                        ProcesarFactucert(row2["ejercicio"].ToString(), row2["sql"].ToString(), registro, datos, OfflineUpAndDown._cRaizDataBaseTemporal);
                    }
                }

                // dtDeleteNet accumulates across calls, so the entry is replaced with the whole
                // accumulated table. Remove on a missing key does nothing, which makes Remove plus
                // Add act as a set. The entry is touched only when this call found rows.
                if (dt_DeleteNet != null && dt_DeleteNet.Rows.Count > 0)
                {
                    dicDt.Remove("DELETENET");
                    dicDt.Add("DELETENET", dtDeleteNet);
                }
            }
        }

        /// <summary>
        /// Parses the field='value' pairs out of the delete SQL and then processes FCFACTUVEN,
        /// ESTVERICER and ANFACTUVEN in that order, all for the trimmed year. It returns at once
        /// when the FACTUCERT module is off.
        /// </summary>
        private static void ProcesarFactucert(string ejercicio, string sqlQuery, RegistroTabRel registro, OfflineDatosComunicaciones datos, string cRaizDataBaseTemporal)
        {
            if (!EW_GLOBAL._ModuloActivo("FACTUCERT")) return;

            var camposComunes = ExtraerValoresWhere(sqlQuery);
            string eje = ejercicio?.TrimEnd();

            ProcesarTablaFcfactuven(camposComunes, eje, sqlQuery, registro, cRaizDataBaseTemporal, datos);
            ProcesarTablaEstvericer(camposComunes, eje, registro, datos, cRaizDataBaseTemporal);
            ProcesarTablaAnfactuven(camposComunes, eje, registro, datos, cRaizDataBaseTemporal);
        }

        /// <summary>
        /// The delete SQL text itself is used as the filter, so it must start with its own WHERE
        /// clause, because " AND EJERCICIO = ..." is appended after it. Matching rows go to the
        /// FCFACTUVEN_MODIFIED temp table and then to the TicketBai/Batuz document step.
        /// </summary>
        private static void ProcesarTablaFcfactuven(Dictionary<string, string> valores, string ejercicio,
                                                 string sqlQuery, RegistroTabRel registro, string cRaizDataBaseTemporal, OfflineDatosComunicaciones datos)
        {
            var sql = "SELECT * FROM " + DB.SQLDatabase("FACTUCERT", "FCFACTUVEN")
                + " " + sqlQuery?.TrimEnd()
                + " " + "AND EJERCICIO = " + DB.SQLString(ejercicio);

            var tabla = EjecutarConsultaSQL(sql);
            // A null table makes the lifted comparison false, as does an empty one, so both skip
            // the copy.
            if (tabla?.Rows.Count > 0)
            {
                ComprobarTablaTemporalSQL(registro, "FACTUCERT", "FCFACTUVEN", "_MODIFIED");
                InsertarDatosBulkMode(tabla, "[" + cRaizDataBaseTemporal + "FACTUCERT].dbo.[FCFACTUVEN_MODIFIED]");
                ProcesoEnvioDocumentosCertificados_TicketBai_Batuz(tabla, datos);
            }
        }

        /// <summary>
        /// Reads verification state rows of type 2 (TIPOREG) for the invoice's company, number and
        /// year, created within the send window. It copies them into ESTVERICER_CREATED and hands
        /// them to the Verifactu step.
        /// </summary>
        private static void ProcesarTablaEstvericer(Dictionary<string, string> valores, string ejercicio,
                                                 RegistroTabRel registro, OfflineDatosComunicaciones datos, string cRaizDataBaseTemporal)
        {
            var where = ConstruirFiltroEstvericer(valores, ejercicio);
            var cWhereFechas = " AND TIPOREG = 2 AND CREATED >= " + DB.SQLString(datos._FechaInicial) + " AND CREATED <= " + DB.SQLString(datos._FechaFinal);

            var sql = "SELECT * FROM " + DB.SQLDatabase("FACTUCERT", "ESTVERICER")
                + " " + where
                + " " + cWhereFechas;


            var table = EjecutarConsultaSQL(sql);
            if (table?.Rows.Count > 0)
            {
                ComprobarTablaTemporalSQL(registro, "FACTUCERT", "ESTVERICER", "_CREATED");
                InsertarDatosBulkMode(table, "[" + cRaizDataBaseTemporal + "FACTUCERT].dbo.[ESTVERICER_CREATED]");
                ProcesoEnvioDocumentosCertificados_Verifactu(table);
            }
        }

        /// <summary>
        /// Reads ANFACTUVEN rows for the invoice, matched on EMPRESA and FACTURA and created within
        /// the send window, and copies them into the ANFACTUVEN_CREATED temp table. No further step
        /// is run for them.
        /// </summary>
        private static void ProcesarTablaAnfactuven(Dictionary<string, string> valores, string ejercicio,
                                                 RegistroTabRel registro, OfflineDatosComunicaciones datos, string cRaizDataBaseTemporal)
        {
            var where = ConstruirFiltroAnfactuven(valores, ejercicio);
            var cWhereFechas = " AND CREATED >= " + DB.SQLString(datos._FechaInicial) + " AND CREATED <= " + DB.SQLString(datos._FechaFinal);

            var sql = "SELECT * FROM " + DB.SQLDatabase("FACTUCERT", "ANFACTUVEN")
                + " " + where
                + " " + cWhereFechas;

            var tabla = EjecutarConsultaSQL(sql);
            if (tabla?.Rows.Count > 0)
            {
                ComprobarTablaTemporalSQL(registro, "FACTUCERT", "ANFACTUVEN", "_CREATED");
                InsertarDatosBulkMode(tabla, "[" + cRaizDataBaseTemporal + "FACTUCERT].dbo.[ANFACTUVEN_CREATED]");
            }
        }
        /// <summary>
        /// Builds the ESTVERICER filter from the parsed pairs, adding a condition only for keys
        /// that are present. Keys are found regardless of case because of the dictionary's
        /// comparer. A blank year adds no year condition, and with no keys the result is just
        /// "WHERE 1 = 1".
        /// </summary>
        private static string ConstruirFiltroEstvericer(Dictionary<string, string> valores, string ejercicio)
        {
            var sb = new StringBuilder("WHERE 1 = 1");

            if (valores.ContainsKey("empresa"))
                sb.Append(" AND EMPRESA = " + DB.SQLString(valores["empresa"].ToString()));

            if (valores.ContainsKey("numero"))
                sb.Append(" AND NUMERO = " + DB.SQLString(valores["numero"].ToString().TrimEnd()));

            if (!string.IsNullOrEmpty(ejercicio))
                sb.Append(" AND EJERCICIO = " + DB.SQLString(ejercicio));

            return sb.ToString();
        }

        /// <summary>
        /// Same as the ESTVERICER filter except that the parsed "numero" value is matched against
        /// the FACTURA column and is not trimmed again.
        /// </summary>
        private static string ConstruirFiltroAnfactuven(Dictionary<string, string> valores, string ejercicio)
        {
            var sb = new StringBuilder("WHERE 1 = 1");

            if (valores.ContainsKey("empresa"))
                sb.Append(" AND EMPRESA = " + DB.SQLString(valores["empresa"].ToString()));

            if (valores.ContainsKey("numero"))
                sb.Append(" AND FACTURA = " + DB.SQLString(valores["numero"].ToString()));

            if (!string.IsNullOrEmpty(ejercicio))
                sb.Append(" AND EJERCICIO = " + DB.SQLString(ejercicio));

            return sb.ToString();
        }

        /// <summary>
        /// The SQLExec result is ignored, so a failed query yields an empty table, and callers then
        /// skip their copy steps.
        /// </summary>
        private static DataTable EjecutarConsultaSQL(string sql)
        {
            var tabla = new DataTable();
            DB.SQLExec(sql, ref tabla);
            return tabla;
        }

        /// <summary>
        /// Collects every word = 'quoted value' pair in the text, ignoring spaces around '='.
        /// "EMPRESA='01' AND NUMERO = ' 12'" gives empresa→"01" and numero→"12". Unquoted values
        /// such as numbers are not captured, a value ends at its first quote, and a repeated field
        /// keeps its last value.
        /// </summary>
        private static Dictionary<string, string> ExtraerValoresWhere(string input)
        {
            var valores = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            string patron = @"(\w+)\s*=\s*'([^']*)'";

            foreach (Match match in Regex.Matches(input, patron, RegexOptions.IgnoreCase))
            {
                if (match.Success)
                {
                    string campo = match.Groups[1].Value.Trim();
                    string valor = match.Groups[2].Value.Trim();
                    valores[campo] = valor;
                }
            }

            return valores;
        }

        /// <summary>
        /// Runs only at a branch. It logs that the branch's series counters were updated, then
        /// selects the branch's rows from GESTION SERIES (letters from SUCURLET) that changed in
        /// the send window. If any rows are found they are exported as SERIES in XML to the temp
        /// folder.
        /// </summary>
        private static void GenerarFicherosXML_Series(OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository)
        {
            if (!datos._IsCentral)
            {
                DataTable dt = new DataTable();
                string lcWhereFechas = string.Empty;
                
                _TextStepDetalle = "Generando fichero Series.xml";
                _TextStepProgreso = _TextStepDetalle;
                _PorcenProgreso = IncrementarBarraProgreso();

                Log_comoffDto dto = logRepository.GetDto(datos);
                dto.TipoDato = "01";
                dto.Resultado = 1;
                dto.Detalle = "Actualizados contadores de series de documentos de la sucursal "
                    + datos._Sucursal + ".";
                logRepository.Insert(dto);

                // The first SELECT takes series modified in the window but created outside it, and
                // the UNION ALL part takes series created in the window. The two CREATED
                // conditions do not overlap, so a row with a non-null CREATED appears at most
                // once.
                lcWhereFechas = lcWhereFechas + " SELECT * FROM " + DB.SQLDatabase("GESTION", "SERIES")
                    + " WHERE SERIE IN ( "
                    + "SELECT LETRA FROM " + DB.SQLDatabase("OFFLINE", "SUCURLET") + " WHERE SUCURSAL = " + DB.SQLString(datos._Sucursal)
                    + " ) "
                    + " AND MODIFIED >= " + DB.SQLString(datos._FechaInicial)
                    + " AND MODIFIED <= " + DB.SQLString(datos._FechaFinal)
                    + " AND (CREATED < " + DB.SQLString(datos._FechaInicial)
                    + " OR CREATED > " + DB.SQLString(datos._FechaFinal) + " ) ";
                lcWhereFechas = lcWhereFechas + " UNION ALL ";
                lcWhereFechas = lcWhereFechas + " SELECT * FROM " + DB.SQLDatabase("GESTION", "SERIES")
                    + " WHERE SERIE IN ( "
                    + "SELECT LETRA FROM " + DB.SQLDatabase("OFFLINE", "SUCURLET") + " WHERE SUCURSAL = " + DB.SQLString(datos._Sucursal)
                    + " ) "
                    + " AND CREATED >= " + DB.SQLString(datos._FechaInicial)
                    + " AND CREATED <= " + DB.SQLString(datos._FechaFinal);
                DB.SQLExec(lcWhereFechas, ref dt);

                if (dt.Rows.Count > 0)
                {
                    ConvertIndividualFile(dt, TempFolderName, "SERIES", FormatoExportacion.XML);
                }
            }
        }
    }
}
