/*
 * Prepares the data for an offline send and writes it out as XML files. EstablecerConfiguracion
 * fills an OfflineDatosComunicaciones object from a MULTCONF row, global variables and the shared
 * OfflineUpAndDown._offlineConfig. The other methods read that object to build SQL filters,
 * rebuild merged work tables in the temporary GESTION database, and export query results one XML
 * file per table. GenerarDeletesDeConfiguracion and TratarTablasEnvio take the DELETENET table
 * from the shared dictionary of DataTables and pass it to Gestionar_Tabla_DeleteNet. Most steps
 * first update the static progress text and percentage on OfflineUpAndDown. GenerarFicherosXML
 * covers COMUNES, GESTION, every cached module and ZALLAVIASYS under the temporary database
 * prefix, with each table's column list built by ObtenerCamposSelect.
 */
#pragma warning disable 1591
#pragma warning disable 0436

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using System;
using System.Data;
using System.IO;


using gardenix.offline;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using brinoria.db;
using brinoria.files;
using brinoria.@global;
using brinoria.images;
namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// OfflineUploader class
    /// </summary>
    internal partial class OfflineUploader : OfflineUpAndDown
    {
        /// <summary>
        /// Genera los datos de las tablas delete para configuración
        /// </summary>
        /// <param name="datos"></param>
        /// <param name="dicDt"></param>
        /// <param name="prioridadUsuarios"></param>
        private static void GenerarDeletesDeConfiguracion(OfflineDatosComunicaciones datos, Dictionary<string, DataTable> dicDt, bool prioridadUsuarios)
        {
            // If the dictionary has no DELETENET key, FirstOrDefault returns the default pair, so
            // a null table is passed on to every Gestionar_Tabla_DeleteNet call below.
            DataTable ldtDeleteNet = dicDt.FirstOrDefault(x => x.Key == "DELETENET").Value;
            // Configuration deletions are only generated on central sends; for a branch the method
            // does nothing.
            if (datos._IsCentral)
            {
                // Configuration deletes are filtered from the configuration date, not from the
                // send's start date. _FechaInicial is therefore swapped for _FechaConf and put
                // back at the end. No try/finally wraps the swap, so an exception from any call
                // leaves _FechaConf in _FechaInicial.
                DateTime ldFechaInicialOriginal = datos._FechaInicial;
                datos._FechaInicial = datos._FechaConf;
                // These tables are named directly and receive default(RegistroTabRel), unlike
                // TratarTablasEnvio, which passes the registration of the table it handles.
                Gestionar_Tabla_DeleteNet(ldtDeleteNet, datos, "OFFLINE!MULTCONF", dicDt, default(RegistroTabRel));
                Gestionar_Tabla_DeleteNet(ldtDeleteNet, datos, "OFFLINE!TABNETCONF", dicDt, default(RegistroTabRel));

                // The users table is only included on send type 1 (cTipoEnvio "i" in
                // EstablecerConfiguracion) and only when the caller asks for user priority.
                if (datos._TipoCom == 1 && prioridadUsuarios)
                {
                    Gestionar_Tabla_DeleteNet(ldtDeleteNet, datos, "COMUNES!USUARIOS", dicDt, default(RegistroTabRel));
                }

                Gestionar_Tabla_DeleteNet(ldtDeleteNet, datos, "OFFLINE!SUCURCONF", dicDt, default(RegistroTabRel));
                Gestionar_Tabla_DeleteNet(ldtDeleteNet, datos, "OFFLINE!SUCURLET", dicDt, default(RegistroTabRel));
                Gestionar_Tabla_DeleteNet(ldtDeleteNet, datos, "OFFLINE!SUCURALM", dicDt, default(RegistroTabRel));
                Gestionar_Tabla_DeleteNet(ldtDeleteNet, datos, "OFFLINE!SUCURCAJA", dicDt, default(RegistroTabRel));
                Gestionar_Tabla_DeleteNet(ldtDeleteNet, datos, "OFFLINE!SUCURART", dicDt, default(RegistroTabRel));
                // Restores the start date saved above, so later steps that read
                // datos._FechaInicial see the send's own range again.
                datos._FechaInicial = ldFechaInicialOriginal;
            }
        }

        /// <summary>
        /// Establece la configuración para la exportación desde c#
        /// </summary>
        /// <param name="tcSucursal"></param>
        /// <param name="tdFechaConf"></param>
        /// <param name="tdFechaMin"></param>
        /// <param name="tdFechaMax"></param>
        /// <param name="isCentral"></param>
        /// <param name="idConf"></param>
        /// <param name="cTipoEnvio"></param>
        /// <param name="logRepository"></param>
        /// <returns></returns>
        private static OfflineDatosComunicaciones EstablecerConfiguracion(string tcSucursal, DateTime tdFechaConf, DateTime tdFechaMin, DateTime tdFechaMax, bool isCentral, int idConf, string cTipoEnvio, ILog_comoffRepository logRepository)
        {
            // The returned object is the shared state that every other method in this file reads.
            OfflineDatosComunicaciones datosResultado = new OfflineDatosComunicaciones();
            // Overwrites the static OfflineUpAndDown._offlineConfig from the dependency injector.
            // Every variable read below goes through it, and TratarTablasEnvio also uses it to
            // build its warehouse, series and box filters.
            OfflineUpAndDown._offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();

            // Copied from the static log id at call time; later changes to
            // OfflineUpAndDown._cIdLog are not reflected in this object.
            datosResultado._Log_ComoffID = OfflineUpAndDown._cIdLog;

            datosResultado._IdConf = idConf;
            // Reads the CODIGO column of the MULTCONF row whose IDCONF matches, in the OFFLINE
            // database. The four notification values below are read from the same row.
            datosResultado._MultConf = DB.SQLValor("MULTCONF", "IDCONF", idConf.ToString(), "CODIGO", "OFFLINE").ToString();
            datosResultado._Usuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
            datosResultado._BdOffline = clsOfflineUtils.ObtenerNombreBdReal("OFFLINE");
            datosResultado._Sucursal = tcSucursal;
            datosResultado._PathFolderInicial = OfflineUpAndDown.TempFolderName;
            datosResultado._IniServidor = DB._GetVariable("wc_iniservidor").ToString().ToLower();
            // Flags are stored as text and compared exactly with ".T.". Any other value, including
            // a lower-case ".t.", reads as false, unlike the backup flag below, which is
            // upper-cased first.
            datosResultado._EnvioArticulos = (OfflineUpAndDown._offlineConfig.GetValorVariable(EnumVariables.ENVIOARTICULOS) == ".T.");
            datosResultado._FechaConf = tdFechaConf;
            datosResultado._FechaInicial = tdFechaMin;
            datosResultado._FechaFinal = tdFechaMax;
            datosResultado._Almacenes = OfflineUpAndDown._offlineConfig.ObtenerAlmacenesSucursal(tcSucursal);
            datosResultado._Series = OfflineUpAndDown._offlineConfig.ObtenerSeriesSucursal(tcSucursal);
            datosResultado._Cajas = OfflineUpAndDown._offlineConfig.ObtenerCajasSucursal(tcSucursal);
            // Exactly "i" gives send type 1. Any other value, including "I", an empty string or
            // null, gives type 2.
            datosResultado._TipoCom = (cTipoEnvio == "i" ? 1 : 2);
            datosResultado._IsCentral = isCentral;
            // Central and branch sends read different variables for the same two delete switches.
            if (isCentral)
            {
                datosResultado._Delete_Mantes = (OfflineUpAndDown._offlineConfig.GetValorVariable(EnumVariables.DELETE_CEN_MANT) == ".T.");
                datosResultado._Delete_Documentos = (OfflineUpAndDown._offlineConfig.GetValorVariable(EnumVariables.DELETE_CEN_DOC) == ".T.");
            }
            else
            {
                datosResultado._Delete_Mantes = (OfflineUpAndDown._offlineConfig.GetValorVariable(EnumVariables.DELETE_SUC_MANT, 0) == ".T.");
                datosResultado._Delete_Documentos = (OfflineUpAndDown._offlineConfig.GetValorVariable(EnumVariables.DELETE_SUC_DOC) == ".T.");
            }
            // The notification flags go through Convert.ToBoolean, so the stored value must
            // convert to a boolean.
            datosResultado._NotificacionEnvio = Convert.ToBoolean(DB.SQLValor("MULTCONF", "IDCONF", idConf.ToString(), "NOTIFICAEN", "OFFLINE"));
            datosResultado._EmailNotificacionEnvio = Convert.ToString(DB.SQLValor("MULTCONF", "IDCONF", idConf.ToString(), "EMAILNOTEN", "OFFLINE"));
            datosResultado._NotificacionRecepcion = Convert.ToBoolean(DB.SQLValor("MULTCONF", "IDCONF", idConf.ToString(), "NOTIFICARE", "OFFLINE"));
            datosResultado._EmailNotificacionRecepcion = Convert.ToString(DB.SQLValor("MULTCONF", "IDCONF", idConf.ToString(), "EMAILNOTRE", "OFFLINE"));

            try
            {
                // The value is a string, so an empty or non-numeric value throws and falls back to
                // 6. A null string, however, converts to 0 without an exception.
                datosResultado._UltimoLog = Convert.ToInt32(OfflineUpAndDown._offlineConfig.GetValorVariable(EnumVariables.ULTIMOLOG));
            }
            catch
            {
                datosResultado._UltimoLog = 6;
            }

            // BACKUP_RECEP holds three '|'-separated parts: flag, path and number of files. For
            // example ".t.|copias |5" gives _Backup true, _BackupPath "copias" and
            // _BackupNumArchivos 5. Any other number of parts leaves the backup fields unassigned
            // here and logs nothing.
            string[] backupRecep = OfflineUpAndDown._offlineConfig.GetValorVariable(EnumVariables.BACKUP_RECEP).Split('|');
            if (backupRecep.Length == 3)
            {
                try
                {
                    datosResultado._Backup = (backupRecep[0].ToUpper() == ".T." ? true : false);
                    datosResultado._BackupPath = backupRecep[1].TrimEnd();
                    datosResultado._BackupNumArchivos = Convert.ToInt32(backupRecep[2]);
                }
                catch
                {
                    // A bad part, such as a non-numeric count, writes a Fatal log entry with
                    // TipoDato "01" but does not stop the send. Fields assigned before the failure
                    // keep their values and the object is still returned.
                    var logDto = logRepository.GetDto(datosResultado);
                    logDto.TipoDato = "01";
                    logDto.Resultado = (int)LogCarga.Fatal;
                    logDto.Detalle = "Error al leer la configuración de la variable " + EnumVariables.BACKUP_RECEP;
                    logRepository.Insert(logDto);
                }
            }

            return datosResultado;
        }

        /// <summary>
        /// Generar datos del riesgo del cliente
        /// </summary>
        /// <param name="datos"></param>
        private static void GenerarRiesgoCliente(OfflineDatosComunicaciones datos)
        {
            // Client risk is only exported on central sends.
            if (!datos._IsCentral)
                return;
            OfflineUpAndDown._TextStepDetalle = "Generando riesgo de clientes";
            OfflineUpAndDown._TextStepProgreso = OfflineUpAndDown._TextStepDetalle;
            OfflineUpAndDown._PorcenProgreso = OfflineUpAndDown.IncrementarBarraProgreso();
            DataTable rDtTemporal = new DataTable();
            // The first SELECT takes rows modified inside the range but created outside it; the
            // second takes rows created inside it. Both bounds are inclusive. The two parts split
            // on CREATED, so UNION ALL cannot return the same row twice. For a range from day 1 to
            // day 31, a row created the month before and modified on day 10 comes from the first
            // part, and a row created on day 5 comes from the second whatever its MODIFIED. A row
            // with a NULL CREATED fails both CREATED tests and is never selected.
            string lcSql = "SELECT * FROM " +
                DB.SQLDatabase("GESTION", "RIESGO");
            lcSql += " WHERE 1 = 1 ";
            lcSql += " AND MODIFIED >= " + DB.SQLString(datos._FechaInicial, 0, ' ', false);
            lcSql += " AND MODIFIED <= " + DB.SQLString(datos._FechaFinal, 0, ' ', false);
            lcSql += " AND (CREATED < " + DB.SQLString(datos._FechaInicial, 0, ' ', false);
            lcSql += " OR CREATED > " + DB.SQLString(datos._FechaFinal, 0, ' ', false) + ")";
            lcSql += " UNION ALL ";
            lcSql += " SELECT * FROM " + DB.SQLDatabase("GESTION", "RIESGO");
            lcSql += " WHERE 1 = 1 ";
            lcSql += " AND CREATED >= " + DB.SQLString(datos._FechaInicial, 0, ' ', false);
            lcSql += " AND CREATED <= " + DB.SQLString(datos._FechaFinal, 0, ' ', false);
            DB.SQLExec(lcSql, ref rDtTemporal, 0, false);
            // Written as RIESGO directly in the temporary folder, not in a per-database subfolder
            // as GenerarFicherosDatabaseXML does.
            ConvertIndividualFile(rDtTemporal, OfflineUpAndDown.TempFolderName, "RIESGO", OfflineUpAndDown.FormatoExportacion.XML);
        }

        /// <summary>
        /// Tratamiento especial cuando se trata de un fichero temporal.
        /// </summary>
        /// <param name="datos"></param>
        private static void TratamientoFinal_Fabricacion(OfflineDatosComunicaciones datos)
        {
            // The datos argument is not read. The work depends only on the temporary database
            // prefix.
            OfflineUpAndDown._TextStepDetalle = "Ejecutando procesos adicionales";
            OfflineUpAndDown._TextStepProgreso = OfflineUpAndDown._TextStepDetalle;
            OfflineUpAndDown._PorcenProgreso = OfflineUpAndDown.IncrementarBarraProgreso();
            string lcSql = string.Empty;
            // Each suffix runs the whole merge once, so four tables can be rebuilt:
            // C_PARTES_CREATED, D_PARTES_CREATED, C_PARTES_MODIFIED and D_PARTES_MODIFIED.
            string[] columnasTablas = new string[] { "_CREATED", "_MODIFIED" };
            DataTable rDtTemporial = new DataTable();
            foreach (string item in columnasTablas)
            {
                bool existeC1 = false;
                bool existeC2 = false;
                bool existeC3 = false;
                bool existeD1 = false;
                bool existeD2 = false;
                bool existeD3 = false;

                //Traspasamos las cabeceras
                if (clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[C_PARTES" + item + "]"))
                {
                    // This block runs only when the header table already exists. It is then
                    // rebuilt from partial tables whose names join a prefix, "_C_PARTES" and the
                    // suffix, for example [_PARTES1_C_PARTES_CREATED].
                    lcSql = string.Empty;
                    existeC1 = clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES1" + "_C_PARTES" + item + "]");
                    existeC2 = clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES2" + "_C_PARTES" + item + "]");
                    existeC3 = clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_COSTES" + "_C_PARTES" + item + "]");

                    // When all three partial tables exist they are merged with UNION ALL, so they
                    // must have the same column layout and duplicates are kept. Otherwise the
                    // existing partial tables are merged the same way. If none exists, lcSql stays empty and the
                    // target table is left as it was.
                    if (existeC1 && existeC2 && existeC3)
                    {
                        lcSql = " SELECT a.* INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[C_PARTES" + item + "] ";
                        lcSql += " FROM ( ";
                        lcSql += " SELECT * FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES1" + "_C_PARTES" + item + "] ";
                        lcSql += " UNION ALL ";
                        lcSql += " SELECT * FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES2" + "_C_PARTES" + item + "] ";
                        lcSql += " UNION ALL ";
                        lcSql += " SELECT * FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_COSTES" + "_C_PARTES" + item + "] ";
                        lcSql += " ) a ";
                    }
                    else
                    {
                        // The first partial table found opens the statement with "SELECT * INTO
                        // target", and each later one appends "UNION ALL SELECT *". With only the
                        // second and third tables present, this gives SELECT * INTO target FROM
                        // _PARTES2 table UNION ALL SELECT * FROM _COSTES table.
                        if (existeC1)
                        {
                            lcSql = " SELECT * INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[C_PARTES" + item + "]";
                            lcSql += " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES1" + "_C_PARTES" + item + "] ";
                        }
                        if (existeC2)
                        {
                            lcSql += string.IsNullOrEmpty(lcSql) ? " SELECT * INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[C_PARTES" + item + "]" : " UNION ALL SELECT * ";
                            lcSql += " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES2" + "_C_PARTES" + item + "] ";
                        }
                        if (existeC3)
                        {
                            lcSql += string.IsNullOrEmpty(lcSql) ? " SELECT * INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[C_PARTES" + item + "]" : " UNION ALL SELECT * ";
                            lcSql += " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_COSTES" + "_C_PARTES" + item + "] ";
                        }
                    }
                    // SELECT INTO fails if the target exists, so the target is dropped first. Its
                    // previous rows are not kept: the rebuilt table holds only the rows of the
                    // partial tables.
                    if (!string.IsNullOrWhiteSpace(lcSql))
                    {
                        DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[C_PARTES" + item + "]");
                        DB.SQLExec(lcSql);
                    }
                }

                //Traspasamos los detalle
                if (clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[D_PARTES" + item + "]"))
                {
                    // Same rebuild as for the headers, applied to the detail tables D_PARTES with
                    // the same three prefixes.
                    lcSql = string.Empty;
                    existeD1 = clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES1" + "_D_PARTES" + item + "]");
                    existeD2 = clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES2" + "_D_PARTES" + item + "]");
                    existeD3 = clsOfflineUtils.ExisteTablaOffline("[" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_COSTES" + "_D_PARTES" + item + "]");

                    if (existeD1 && existeD2 && existeD3)
                    {
                        lcSql = " SELECT a.* INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[D_PARTES" + item + "] ";
                        lcSql += " FROM ( ";
                        lcSql += " SELECT * FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES1" + "_D_PARTES" + item + "] ";
                        lcSql += " UNION ALL ";
                        lcSql += " SELECT * FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES2" + "_D_PARTES" + item + "] ";
                        lcSql += " UNION ALL ";
                        lcSql += " SELECT * FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_COSTES" + "_D_PARTES" + item + "] ";
                        lcSql += " ) a ";
                    }
                    else
                    {
                        if (existeD1)
                        {
                            lcSql = " SELECT * INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[D_PARTES" + item + "]";
                            lcSql += " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES1" + "_D_PARTES" + item + "] ";
                        }
                        if (existeD2)
                        {
                            lcSql += string.IsNullOrEmpty(lcSql) ? " SELECT * INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[D_PARTES" + item + "]" : " UNION ALL SELECT * ";
                            lcSql += " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES2" + "_D_PARTES" + item + "] ";
                        }
                        if (existeD3)
                        {
                            lcSql += string.IsNullOrEmpty(lcSql) ? " SELECT * INTO [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[D_PARTES" + item + "]" : " UNION ALL SELECT * ";
                            lcSql += " FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_COSTES" + "_D_PARTES" + item + "] ";
                        }
                    }
                    // As with the headers, the detail target is only dropped when there is a
                    // statement to recreate it. Otherwise it stays untouched.
                    if (!string.IsNullOrWhiteSpace(lcSql))
                    {
                        DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[D_PARTES" + item + "]");
                        DB.SQLExec(lcSql);
                    }
                }

                // Eliminamos tablas auxiliares
                DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES1" + "_C_PARTES" + item + "]");
                // All six partial tables for the suffix are dropped even when the target table did
                // not exist and no merge ran, so their rows are discarded in that case.
                DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES2" + "_C_PARTES" + item + "]");
                DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_COSTES" + "_C_PARTES" + item + "]");
                DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES1" + "_D_PARTES" + item + "]");
                DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_PARTES2" + "_D_PARTES" + item + "]");
                DB.SQLExec("DROP TABLE IF EXISTS [" + OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION" + "].dbo." + "[" + "_COSTES" + "_D_PARTES" + item + "]");
            }
        }

        /// <summary>
        /// Generar datos de envío en formato XML
        /// </summary>
        /// <param name="datos"></param>
        private static void GenerarFicherosXML(OfflineDatosComunicaciones datos)
        {
            //Generamos ficheros XML para comunes y gestion
            GenerarFicherosDatabaseXML(OfflineUpAndDown._cRaizDataBaseTemporal + "COMUNES", datos);
            // Each name is the temporary prefix plus a logical database name.
            // GenerarFicherosDatabaseXML skips names that do not exist, so an absent database
            // yields no files.
            GenerarFicherosDatabaseXML(OfflineUpAndDown._cRaizDataBaseTemporal + "GESTION", datos);

            //Generamos ficheros XML para los módulos
            foreach (var item in DB._dicCacheModulos)
            {
                // One export per cached module, using the module's _Nombre as the logical database
                // name.
                GenerarFicherosDatabaseXML(OfflineUpAndDown._cRaizDataBaseTemporal + item.Value._Nombre, datos);
            }

            //Generamos los ficheros XML para el EWS
            GenerarFicherosDatabaseXML(OfflineUpAndDown._cRaizDataBaseTemporal + "ZALLAVIASYS", datos);
        }

        /// <summary>
        /// Genera los ficheros XML de las tablas de la base de datos
        /// </summary>
        /// <param name="tcDatabase"></param>
        /// <param name="datos"></param>
        private static void GenerarFicherosDatabaseXML(string tcDatabase, OfflineDatosComunicaciones datos)
        {
            string lcSql;
            DataTable rDt = new DataTable();

            // A database that does not exist produces no files and no log entry.
            if (clsOfflineUtils.ExisteDatabaseOffline(tcDatabase))
            {
                // The output folder is the text after the last underscore, so a name ending in
                // "_GESTION" writes to a GESTION subfolder. ObtenerCamposSelect adds the prefix
                // again to this short name, which rebuilds the full name only when the prefix ends
                // with the underscore and the logical name contains none. With no underscore at
                // all, LastIndexOf returns -1 and the whole name is used.
                var posicion = tcDatabase.LastIndexOf("_");
                string lcDBLocalParaXml = tcDatabase.Substring(posicion + 1);
                // The original created and modified columns are left out by ObtenerCamposSelect
                // and replaced by the server's current time. SQL Server evaluates GETDATE() once
                // per statement, so DISTINCT still collapses duplicate rows.
                string lcFecha = " GETDATE() ";
                OfflineUpAndDown._TextStepDetalle = "Generando ficheros XML de la base de datos " + lcDBLocalParaXml.ToUpper();
                OfflineUpAndDown._TextStepProgreso = OfflineUpAndDown._TextStepDetalle;
                OfflineUpAndDown._PorcenProgreso = OfflineUpAndDown.IncrementarBarraProgreso();

                var Resultado = clsOfflineUtils.ListaTablasDatabaseOffline(tcDatabase);
                foreach (DataRow dr in Resultado.Rows)
                {
                    string selectColumnasTablaLocal = ObtenerCamposSelect(lcDBLocalParaXml, dr["table_name"].ToString().Trim());
                    // The column list comes from the same table's INFORMATION_SCHEMA entry, and
                    // the table name is read from each row of ListaTablasDatabaseOffline.
                    lcSql = "SELECT DISTINCT " + selectColumnasTablaLocal + ", " + lcFecha + " as created, " + lcFecha + " as modified FROM [" + tcDatabase + "].dbo.[" + dr["table_name"].ToString().Trim() + "] ";
                    DB.SQLExec(lcSql, ref rDt, 0, false);
                    // Each table becomes its own XML file named after the table inside the
                    // database subfolder of _PathFolderInicial.
                    ConvertIndividualFile(rDt, Path.Combine(datos._PathFolderInicial, lcDBLocalParaXml), dr["table_name"].ToString().Trim(), OfflineUpAndDown.FormatoExportacion.XML);//Crear XML
                }
            }
        }

        /// <summary>
        /// Control de datos a traspasar
        /// </summary>
        /// <param name="tcDBLocal"></param>
        /// <param name="tcTablaLocal"></param>
        /// <returns></returns>
        private static string ObtenerCamposSelect(string tcDBLocal, string tcTablaLocal)
        {
            string lcCamposSelect = string.Empty;
            string lcDelimitador = string.Empty;

            DataTable tabla77CampoTipo = new DataTable();
            // Quotes in the table name are doubled so the name stays inside the SQL literal. A
            // null name becomes an empty string, which matches no columns and gives an empty
            // result.
            string lcSql = "SELECT column_name, data_type FROM " + OfflineUpAndDown._cRaizDataBaseTemporal + tcDBLocal + ".INFORMATION_SCHEMA.COLUMNS WHERE table_name = '" + (tcTablaLocal ?? string.Empty).Replace("'", "''") + "' ";

            DB.SQLExec(lcSql, ref tabla77CampoTipo, 0, false);
            foreach (DataRow rwCampos in tabla77CampoTipo.Rows)
            {
                // Column names are lower-cased before the match, so the seven excluded names are
                // left out whatever their case. created and modified are then added back by the
                // caller with the current time.
                switch (rwCampos["column_name"].ToString().ToLower())
                {
                    case "com_estado": break;
                    case "com_fecha": break;
                    case "com_ini": break;
                    case "created": break;
                    case "sucursal": break;
                    case "modified": break;
                    case "vista": break;
                    default:
                        string campoTipo = rwCampos["data_type"].ToString().ToLower();
                        // SQL Server cannot apply DISTINCT to text or ntext columns, and the
                        // caller selects with DISTINCT, so these columns are converted to
                        // VARCHAR(MAX) under their own name.
                        if (campoTipo == "text" || campoTipo == "ntext")
                        {
                            lcCamposSelect += string.Concat(lcDelimitador, "CONVERT(VARCHAR(MAX), [", rwCampos["column_name"].ToString().ToLower(), "]) as [", rwCampos["column_name"].ToString().ToLower(), "] ");
                        }
                        else
                        {
                            // For columns ID (int), NOTAS (ntext) and MODIFIED, the result is
                            // "[id], CONVERT(VARCHAR(MAX), [notas]) as [notas] ". MODIFIED is
                            // skipped.
                            lcCamposSelect += string.Concat(lcDelimitador, "[", rwCampos["column_name"].ToString().ToLower(), "]");
                        }
                        // The delimiter is set only after the first included column, so the list
                        // never starts with a comma.
                        lcDelimitador = ", ";
                        break;
                }
            }
            // Returns an empty string when every column is excluded or the table has no columns.
            return lcCamposSelect;
        }

        /// <summary>
        /// Tratar las tablas de envío que no sean delete's, ni configuración y ni fijas.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="datos"></param>
        /// <param name="registro"></param>
        /// <param name="tcSucursal"></param>
        /// <param name="tlImagenes"></param>
        /// <param name="dicTablas"></param>
        /// <param name="dicDt"></param>
        /// <param name="ldtImagenes"></param>
        /// <param name="logRepository"></param>
        private static void TratarTablasEnvio(DataRow item, OfflineDatosComunicaciones datos, RegistroTabRel registro, string tcSucursal, bool tlImagenes, Dictionary<string, bool> dicTablas, Dictionary<string, DataTable> dicDt, ref DataTable ldtImagenes, ILog_comoffRepository logRepository)
        {
            // The log type comes from the registration key and is used for the log entry below.
            string cTipoLog = clsOfflineUtils.ObtenerTipoDato(registro._Clave);
            string camporEmpresa = item.Field<string>("empresa").TrimEnd();
            string camporEmpreseCun = item.Field<string>("empresecun").TrimEnd();
            // Resolves the real database name behind the secondary database's logical name. The
            // empty check below depends on this result.
            string lcDBSecundaria = clsOfflineUtils.ObtenerNombreBdReal(registro._DBSecundaria);
            // When the secondary database cannot be resolved, the table is skipped with a trace
            // log entry instead of an error, and the rest of the send goes on.
            if (string.IsNullOrEmpty(lcDBSecundaria))
            {
                Log_comoffDto logDtoError = logRepository.GetDto(datos);
                logDtoError.TipoDato = cTipoLog;
                logDtoError.Resultado = (int)LogCarga.Trazabilidad;
                logDtoError.Detalle = "No existe la base de datos " + registro._DBSecundaria + ".";
                logRepository.Insert(logDtoError);
                return;
            }

            OfflineUpAndDown._TextStepDetalle = string.Concat("Revisando datos tabla ", registro._DBSecundaria, "!", registro._TablaSecundaria);
            OfflineUpAndDown._TextStepProgreso = OfflineUpAndDown._TextStepDetalle;
            OfflineUpAndDown._PorcenProgreso = OfflineUpAndDown.IncrementarBarraProgreso();

            string lcTablasInnerOn = string.Empty;
            string lcCondicionCtrl = string.Empty;

            string lcConjuntoEnvio = string.Empty;
            string lcCondicionSecundaria = string.Empty;
            string lcCondicionEnvio = string.Empty;

            // The current year is read once and used to restrict the control join to EJERCICIO of
            // that year.
            string anyoAct = EW_GLOBAL._GetVariable("wc_any").ToString();

            // A control condition adds a third table, aliased c, joined through ObtenerInnerOn.
            // Unlike the main join, its last argument is true.
            if (!string.IsNullOrWhiteSpace(registro._CondCtrl))
            {
                string innerOn = string.Empty;
                innerOn = OfflineUpAndDown.ObtenerInnerOn(registro._DBPrincipal, registro._DBCondCtrl, registro._TablaPrincipal, registro._TablaCondCtrl, registro._RelaCtrl, registro._Clave, datos, logRepository, true);
                //Para el año en curso debe tener en cuenta registros en curso  
                innerOn += " AND c.EJERCICIO = " + DB.SQLString(anyoAct, 0, ' ', false);

                lcTablasInnerOn = " INNER JOIN [" + clsOfflineUtils.ObtenerNombreBdReal(registro._DBCondCtrl) + "].dbo." + registro._TablaCondCtrl + " c "
                    + " ON " + innerOn;

                // The join text from ObtenerInnerOn uses the b alias. These replacements point
                // every b./B. in the join at the control table c instead.
                lcTablasInnerOn = lcTablasInnerOn.Replace("b.", "c.");
                lcTablasInnerOn = lcTablasInnerOn.Replace("B.", "C.");

                // Box placeholders are filled for the branch's boxes, then {TABLA} becomes the c
                // alias, and the result is added to the join's ON clause.
                lcCondicionCtrl = OfflineUpAndDown._offlineConfig.ConstruirFiltroCaja(registro._CondCtrl, tcSucursal, datos._Cajas);
                lcCondicionCtrl = lcCondicionCtrl.Replace("{TABLA}", "c.");

                lcTablasInnerOn += " AND " + lcCondicionCtrl;
            }

            // The secondary table is b and the principal table is a. WHERE 1=1 lets every later
            // filter be appended as " AND ...".
            lcConjuntoEnvio = " FROM [" + lcDBSecundaria + "].dbo." + registro._TablaSecundaria + " b "
                + " INNER JOIN [" + clsOfflineUtils.ObtenerNombreBdReal(registro._DBPrincipal) + "].dbo." + registro._TablaPrincipal + " a "
                + " ON " + OfflineUpAndDown.ObtenerInnerOn(registro._DBPrincipal, registro._DBSecundaria, registro._TablaPrincipal, registro._TablaSecundaria, registro._Relacion, registro._Clave, datos, logRepository, false)
                + lcTablasInnerOn
                + " WHERE 1=1 ";

            //Si es envío de artículos: Las tablas de articulos 
            if (datos._EnvioArticulos)
            {
                // When articles are sent, the branch's article filter is added for the
                // GESTION!ARTICULO principal table or for the STOCKINI and STOCKS keys.
                if (registro._DBPrincipal + "!" + registro._TablaPrincipal == "GESTION!ARTICULO" || registro._Clave == "STOCKINI" || registro._Clave == "STOCKS")
                    lcConjuntoEnvio += Envio_Articulos_Sucursal(datos, registro._TablaSecundaria);
            }
            //Si es envío de series
            if (datos._IsCentral && registro._DBPrincipal + "!" + registro._TablaPrincipal == "COMUNES!LETRAS")
            {
                // Only central sends restrict COMUNES!LETRAS to the branch's series; the box
                // filter below works the same way for TPV!CAJAS.
                lcConjuntoEnvio += Envio_Series_Sucursal(datos);
            }
            //Si es envío de cajas
            if (datos._IsCentral && registro._DBPrincipal + "!" + registro._TablaPrincipal == "TPV!CAJAS")
            {
                lcConjuntoEnvio += Envio_Cajas_Sucursal(datos);
            }
            // The secondary condition applies only when principal and secondary differ in database
            // or table. For a table related to itself, _CondSecun is ignored.
            if (registro._DBPrincipal != registro._DBSecundaria || registro._TablaPrincipal != registro._TablaSecundaria)
            {
                if (!string.IsNullOrEmpty(registro._CondSecun))
                {
                    lcCondicionSecundaria = registro._CondSecun;
                    lcCondicionSecundaria = lcCondicionSecundaria.Replace("{TABLA}", "b.");
                    lcConjuntoEnvio += " AND " + lcCondicionSecundaria;
                }
            }

            // Placeholders are filled in order: warehouse, series and box. {TABLA} then becomes
            // a., so the send condition is evaluated against the principal table.
            if (!string.IsNullOrWhiteSpace(registro._CondEnv))
            {
                lcCondicionEnvio = registro._CondEnv;
                lcCondicionEnvio = OfflineUpAndDown._offlineConfig.ConstruirFiltroAlmacen(lcCondicionEnvio, tcSucursal, datos._Almacenes, registro._TablaSecundaria);//puede ser la tabla secundaria (guarda relación con artislet) 
                lcCondicionEnvio = OfflineUpAndDown._offlineConfig.ConstruirFiltroLetra(lcCondicionEnvio, tcSucursal, datos._Series);
                lcCondicionEnvio = OfflineUpAndDown._offlineConfig.ConstruirFiltroCaja(lcCondicionEnvio, tcSucursal, datos._Cajas);
                lcCondicionEnvio = lcCondicionEnvio.Replace("{TABLA}", "a.");

                lcConjuntoEnvio += " AND " + lcCondicionEnvio;
            }

            //Control estatico del filtro de EMPRESA
            clsOfflineUtils.RevisarTablasCampoEmpresa(registro._TablaPrincipal, ref camporEmpresa);
            // RevisarTablasCampoEmpresa may change the column name through ref. A blank name skips
            // the filter. Otherwise principal rows whose company is listed in empexclu of the
            // offline database are left out.
            if (!string.IsNullOrWhiteSpace(camporEmpresa))
            {
                lcConjuntoEnvio += " AND a." + camporEmpresa + " NOT IN (SELECT empresa FROM [" + datos._BdOffline + "].dbo.empexclu) ";
            }

            //Control estatico del filtro de EMPRESECUN
            clsOfflineUtils.RevisarTablasCampoEmpresa(registro._TablaSecundaria, ref camporEmpreseCun);
            // Same company exclusion applied to the secondary table's column on alias b.
            if (!string.IsNullOrWhiteSpace(camporEmpreseCun))
            {
                lcConjuntoEnvio += " AND b." + camporEmpreseCun + " NOT IN (SELECT empresa FROM [" + datos._BdOffline + "].dbo.empexclu) ";
            }

            //Damos formato a los campos
            ActualizarDatosEnvio(item, datos, registro, tcSucursal, tlImagenes, dicTablas, dicDt, ref ldtImagenes, lcConjuntoEnvio, logRepository);

            // Looked up as at the start of GenerarDeletesDeConfiguracion, so a missing key again
            // yields a null table.
            DataTable ldtDeleteNet = dicDt.FirstOrDefault(x => x.Key == "DELETENET").Value;
            // Priority is read the opposite way on each side. A value that converts to true counts
            // as priority at the central, while at a branch only a value that converts to false
            // does.
            bool tlPrioridadxGrupo = datos._IsCentral ? Convert.ToBoolean(registro._Prioridad) : !Convert.ToBoolean(registro._Prioridad);
            // With send type 2 every table with priority gets its deletions managed; with send
            // type 1 only the groups 3 and 4 (deletions of child and master tables) do.
            if (tlPrioridadxGrupo && (datos._TipoCom == 2 || (datos._TipoCom == 1 && (registro._IdGrupo == 3 || registro._IdGrupo == 4))))
            {
                // Unlike the configuration deletes, the call passes the table's registration name
                // and its RegistroTabRel.
                Gestionar_Tabla_DeleteNet(ldtDeleteNet, datos, registro._Nombre, dicDt, registro);
            }

        }
    }
}

#pragma warning restore 1591
#pragma warning restore 0436
