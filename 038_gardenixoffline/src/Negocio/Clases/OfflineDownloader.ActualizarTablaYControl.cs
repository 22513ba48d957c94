/*
 * Copies rows from an XML file in the temporary folder into a table of the offline database and
 * builds the SQL that clears control-table rows when a deletion arrives. Actualizar_Tabla loads
 * the file into a DataTable, qualifies the table name with DB.SQLDatabase, then branches on the
 * table name to run one upsert per row with that table's key columns. The priority,
 * communications-configuration and network-configuration tables add log entries, scheduled-task
 * rebuilds or delete-then-insert steps. Tratamiento_Deletenet_Tabla_Control checks a checksum
 * through _offlineConfig, maps the table to its control table and returns DELETE text without
 * running it.
 */
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.Negocio.Mantes;
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Management;
using System.Xml.Schema;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// Clase de comunicaciones que realiza los controles para saber si se deben traspasar datos desde la online hacia la offline y realiza todo el proceso de traspaso de dichos datos
    /// </summary>
    internal partial class OfflineDownloader : OfflineUpAndDown
    {
        #region DATOS DEL TRASPASO

        #region IGUALAR DATOS

        /// <summary>
        /// Actualiza/Inserta los datos de la tabla temporal en la tabla correspondiente
        /// </summary>
        /// <param name="datos">Datos de comunicaciones</param>
        /// <param name="tcNombreBD">Nombre Base de datos</param>
        /// <param name="tcNombreTabla">Nombre tabla</param>
        /// <param name="tcFicheroXML">Fichero propiedades</param>
        /// <param name="logRepository">Repositorio del log de comunicaciones</param>
        /// <returns>False si no existe el fichero, true en caso contrario</returns>
        private static bool Actualizar_Tabla(OfflineDatosComunicaciones datos, string tcNombreBD, string tcNombreTabla, string tcFicheroXML, ILog_comoffRepository logRepository)
        {
            // lcWhere is rebuilt for every row in each branch. It holds the key filter, and the
            // same text is used both in the IF EXISTS probe and in the UPDATE, so the probe and
            // the write always target the same rows.
            string lcWhere = string.Empty;
            string lcTablaBBDD;
            // The file is looked up in TempFolderName. When it is missing, the method returns
            // false before any database or log work, so the caller can tell "no file" apart from
            // "file applied".
            string lcFich = Path.Combine(TempFolderName, tcFicheroXML);
            if (!File.Exists(lcFich)) return false;
            DataTable tablaFich = new DataTable();
            // The XML is read into tablaFich through the ref parameter. Each branch indexes
            // columns by name, such as dataRow["CODIGO"]. If a column is absent from the file, the
            // DataRow indexer throws ArgumentException partway through, and the rows already
            // written stay written.
            FUNCTIONS._Xml2Datatable(lcFich, ref tablaFich);

            // The name is trimmed before the switch, so a padded name such as "SERIES   " still
            // matches its case label. The trimmed name is also the one passed to DB.SQLDatabase.
            tcNombreTabla = tcNombreTabla.Trim();
            // lcTablaBBDD is the table name qualified for database tcNombreBD. It is concatenated
            // into every statement below.
            lcTablaBBDD = DB.SQLDatabase(tcNombreBD, tcNombreTabla);

            // A single log DTO is fetched once and reused. Each Insert records whatever TipoDato,
            // Resultado and Detalle hold at that moment, so those fields are set right before
            // every Insert.
            Log_comoffDto logDto = logRepository.GetDto(datos);

            // There is no default branch. A table name that matches no case writes nothing, yet
            // the method still returns true.
            switch (tcNombreTabla)
            {
                case "SUCURSALES":
                    // Each row runs one batch: IF EXISTS on codigo updates the other six columns,
                    // otherwise it inserts the full row. The existence test and the write
                    // therefore travel in a single statement.
                    foreach (var dataRow in tablaFich.Rows.OfType<DataRow>())
                    {
                        lcWhere = " WHERE codigo = " + DB.SQLString(dataRow["CODIGO"]);
                        DB.SQLExec(
                                    " IF EXISTS " + Environment.NewLine +
                                    " ( SELECT * FROM " + lcTablaBBDD + lcWhere + " ) " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine +
                                    " Update " + lcTablaBBDD + " Set NOMBRE = " + DB.SQLString(dataRow["NOMBRE"]) +
                                                                 " , LICENCIA = " + DB.SQLString(dataRow["LICENCIA"]) +
                                                                 " , ACTIVA = " + DB.SQLString(dataRow["ACTIVA"]) +
                                                                 " , DELDOCS = " + DB.SQLString(dataRow["DELDOCS"]) +
                                                                 " , ENV_FOTO = " + DB.SQLString(dataRow["ENV_FOTO"]) +
                                                                 " , DELMANTES = " + DB.SQLString(dataRow["DELMANTES"]) + lcWhere + Environment.NewLine +
                                    " END " + Environment.NewLine +
                                    " ELSE " + Environment.NewLine +
                                    " BEGIN" + Environment.NewLine +
                                    " INSERT INTO " + lcTablaBBDD +
                                    "  (CODIGO,NOMBRE,LICENCIA,ACTIVA,DELDOCS,ENV_FOTO,DELMANTES) " +
                                    @"VALUES " +
                                    "(" + DB.SQLString(dataRow["CODIGO"]) +
                                    ", " + DB.SQLString(dataRow["NOMBRE"]) +
                                    ", " + DB.SQLString(dataRow["LICENCIA"]) +
                                    ", " + DB.SQLString(dataRow["ACTIVA"]) +
                                    ", " + DB.SQLString(dataRow["DELDOCS"]) +
                                    ", " + DB.SQLString(dataRow["ENV_FOTO"]) +
                                    ", " + DB.SQLString(dataRow["DELMANTES"]) + ")  END ");
                    }

                    break;
                // Key is SUCURSAL plus LINIA, and only ALMACEN is overwritten on an existing row.
                // SUCURLET and SUCURCAJA below follow the same shape with LETRA and CAJA.
                case "SUCURALM":
                    foreach (var dataRow in tablaFich.Rows.OfType<DataRow>())
                    {
                        lcWhere = " WHERE SUCURSAL = " + DB.SQLString(dataRow["SUCURSAL"]) + " AND LINIA = " + DB.SQLString(dataRow["LINIA"]);
                        DB.SQLExec(
                                    " IF EXISTS " + Environment.NewLine +
                                    " ( SELECT * FROM " + lcTablaBBDD + lcWhere + " ) " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine +
                                    " Update " + lcTablaBBDD + " Set ALMACEN = " + DB.SQLString(dataRow["ALMACEN"]) +
                                                                lcWhere + Environment.NewLine +
                                    " END " + Environment.NewLine +
                                    " ELSE " + Environment.NewLine +
                                    " BEGIN" + Environment.NewLine +
                                    " INSERT INTO " + lcTablaBBDD +
                                    "  (LINIA,SUCURSAL,ALMACEN) " +
                                    @" VALUES " +
                                    "(" + DB.SQLString(dataRow["LINIA"]) +
                                    ", " + DB.SQLString(dataRow["SUCURSAL"]) +
                                    ", " + DB.SQLString(dataRow["ALMACEN"]) + ")  END ");
                    }

                    break;
                // Same composite SUCURSAL/LINIA upsert, carrying LETRA.
                case "SUCURLET":
                    foreach (var dataRow in tablaFich.Rows.OfType<DataRow>())
                    {
                        lcWhere = " WHERE SUCURSAL = " + DB.SQLString(dataRow["SUCURSAL"]) + " AND LINIA = " + DB.SQLString(dataRow["LINIA"]);
                        DB.SQLExec(
                                    " IF EXISTS " + Environment.NewLine +
                                    " ( SELECT * FROM " + lcTablaBBDD + lcWhere + " ) " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine +
                                    " Update " + lcTablaBBDD + " Set LETRA = " + DB.SQLString(dataRow["LETRA"]) +
                                                                lcWhere + Environment.NewLine +
                                    " END " + Environment.NewLine +
                                    " ELSE " + Environment.NewLine +
                                    " BEGIN" + Environment.NewLine +
                                    " INSERT INTO " + lcTablaBBDD +
                                    "  (LINIA,SUCURSAL,LETRA) " +
                                    @" VALUES " +
                                    "(" + DB.SQLString(dataRow["LINIA"]) +
                                    ", " + DB.SQLString(dataRow["SUCURSAL"]) +
                                    ", " + DB.SQLString(dataRow["LETRA"]) + ")  END ");
                    }

                    break;
                // Same composite SUCURSAL/LINIA upsert, carrying CAJA.
                case "SUCURCAJA":
                    foreach (var dataRow in tablaFich.Rows.OfType<DataRow>())
                    {
                        lcWhere = " WHERE SUCURSAL = " + DB.SQLString(dataRow["SUCURSAL"]) + " AND LINIA = " + DB.SQLString(dataRow["LINIA"]);
                        DB.SQLExec(
                                    " IF EXISTS " + Environment.NewLine +
                                    " ( SELECT * FROM " + lcTablaBBDD + lcWhere + " ) " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine +
                                    " Update " + lcTablaBBDD + " Set CAJA = " + DB.SQLString(dataRow["CAJA"]) +
                                                                lcWhere + Environment.NewLine +
                                    " END " + Environment.NewLine +
                                    " ELSE " + Environment.NewLine +
                                    " BEGIN" + Environment.NewLine +
                                    " INSERT INTO " + lcTablaBBDD +
                                    "  (LINIA,SUCURSAL,CAJA) " +
                                    @" VALUES " +
                                    "(" + DB.SQLString(dataRow["LINIA"]) +
                                    ", " + DB.SQLString(dataRow["SUCURSAL"]) +
                                    ", " + DB.SQLString(dataRow["CAJA"]) + ")  END ");
                    }

                    break;
                // Key is SUCURSAL plus IDCONF, so each branch keeps one VALOR per configuration
                // identifier.
                case "SUCURCONF":
                    foreach (var dataRow in tablaFich.Rows.OfType<DataRow>())
                    {
                        lcWhere = " WHERE SUCURSAL = " + DB.SQLString(dataRow["SUCURSAL"]) + " AND IDCONF = " + DB.SQLString(dataRow["IDCONF"]);
                        DB.SQLExec(
                                    " IF EXISTS " + Environment.NewLine +
                                    " ( SELECT * FROM " + lcTablaBBDD + lcWhere + " ) " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine +
                                    " Update " + lcTablaBBDD + " Set VALOR = " + DB.SQLString(dataRow["VALOR"]) +
                                                                lcWhere + Environment.NewLine +
                                    " END " + Environment.NewLine +
                                    " ELSE " + Environment.NewLine +
                                    " BEGIN" + Environment.NewLine +
                                    " INSERT INTO " + lcTablaBBDD +
                                    "  (SUCURSAL,IDCONF,VALOR) " +
                                    @" VALUES " +
                                    "(" + DB.SQLString(dataRow["SUCURSAL"]) +
                                    ", " + DB.SQLString(dataRow["IDCONF"]) +
                                    ", " + DB.SQLString(dataRow["VALOR"]) + ")  END ");
                    }

                    break;
                case "PRIORIDAD":
                    // Once a priority change has been logged, this flag skips the probe for the
                    // remaining rows. At most one log entry is therefore written per file.
                    var configCtrlPrioTipoDatos = false;
                    foreach (var dataRow in tablaFich.Rows.OfType<DataRow>())
                    {
                        //El tipo de dato 01 tiene que estar en un mantenimiento distinto que el resto y solo se puede meter un registro
                        if (!configCtrlPrioTipoDatos)
                        {
                            // The probe filters on all three columns. It finds a row only when the
                            // stored configuration already equals the incoming one.
                            lcWhere = " WHERE IDTABREL = " + DB.SQLString(dataRow["IDTABREL"]) + " AND PRIO_DATOS = " + DB.SQLString(dataRow["PRIO_DATOS"]) + " AND CTRL_DATOS = " + DB.SQLString(dataRow["CTRL_DATOS"]);

                            var logBooks = new DataTable();
                            // Example: stored IDTABREL 5 with PRIO_DATOS 1 and CTRL_DATOS 0,
                            // incoming 5/1/1. The probe returns 0 rows, so the log entry is
                            // written, and then the upsert below changes the stored row.
                            DB.SQLExec("SELECT * FROM " + lcTablaBBDD + lcWhere, ref logBooks);

                            //Solo permitimos una configuración
                            if ((logBooks != null) && (logBooks.Rows.Count == 0))
                            {
                                // The log entry is inserted before the upsert for this row runs.
                                // It records only that the control configuration changed, not
                                // which values changed.
                                logDto.TipoDato = "01";
                                logDto.Resultado = 1;
                                logDto.Detalle = $"Actualizada configuración de control de datos. Revise el mantenimiento de grupos de empresa para comprobar los cambios realizados.";

                                logRepository.Insert(logDto);

                                configCtrlPrioTipoDatos = true;
                            }
                        }


                        // The upsert is keyed by IDTABREL alone. Each IDTABREL keeps a single
                        // PRIO_DATOS/CTRL_DATOS pair, and a later row in the file with the same
                        // IDTABREL overwrites an earlier one.
                        lcWhere = " WHERE IDTABREL = " + DB.SQLString(dataRow["IDTABREL"]);
                        DB.SQLExec(
                                    " IF EXISTS " + Environment.NewLine +
                                    " ( SELECT * FROM " + lcTablaBBDD + lcWhere + " ) " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine +
                                    " Update " + lcTablaBBDD + " Set PRIO_DATOS = " + DB.SQLString(dataRow["PRIO_DATOS"]) +
                                                                " , CTRL_DATOS = " + DB.SQLString(dataRow["CTRL_DATOS"]) + lcWhere + Environment.NewLine +
                                    " END " + Environment.NewLine +
                                    " ELSE " + Environment.NewLine +
                                    " BEGIN" + Environment.NewLine +
                                    " INSERT INTO " + lcTablaBBDD +
                                    "  (IDTABREL,PRIO_DATOS,CTRL_DATOS) " +
                                    @" VALUES " +
                                    "(" + DB.SQLString(dataRow["IDTABREL"]) +
                                    ", " + DB.SQLString(dataRow["PRIO_DATOS"]) +
                                    ", " + DB.SQLString(dataRow["CTRL_DATOS"]) + ")  END ");
                    }

                    break;
                case "MULTCONF":

                    #region Conf Comunicaciones
                    // These lists collect "CODIGO - NOMBRE" labels of created and updated
                    // configurations. The summary log entries after the loop are built from them.
                    List<string> ListaConfCreadas = new List<string>();
                    List<string> ListaConfActualizadas = new List<string>();
                    // Decides whether the scheduled task for the configuration is deleted and
                    // saved again. It is reset for each row.
                    bool lbModifiedCountTask = false;
                    ConfComOffline estConf = new ConfComOffline();


                    foreach (var dataRow in tablaFich.Rows.OfType<DataRow>())
                    {
                        // estConf is loaded with the stored state of configuration CODIGO before
                        // anything is written. The comparisons further down therefore compare the
                        // previous Envio, Recepcion and hours against the incoming row.
                        estConf = new ConfComOffline(dataRow["CODIGO"].ToString());
                        estConf._Load();

                        lbModifiedCountTask = false;

                        lcWhere = " WHERE CODIGO = " + DB.SQLString(dataRow["CODIGO"]);

                        // Both hours pass through FUNCTIONS.Modificar_Hora with offsets -15 and
                        // 15. The value derived from HORA_REC is later stored as HORA_ENV, and the
                        // one from HORA_ENV as HORA_REC.
                        string lcHoraRecepcion = FUNCTIONS.Modificar_Hora(dataRow["HORA_REC"].ToString(), -15);
                        string lcHoraEnvio = FUNCTIONS.Modificar_Hora(dataRow["HORA_ENV"].ToString(), 15);

                        // TIPO is remapped when written: 0 stays 0, 1 becomes 2, and any other
                        // value becomes 1. For example, an incoming TIPO 2 is stored as 1.
                        Int16 tipo = Convert.ToInt16(dataRow["TIPO"]);

                        // The UPDATE is tried first, and rows receives the number of rows it
                        // affected. For TIPO 1 it clears FREC_ENV and HORA_ENV to ''. For TIPO 2
                        // it clears FREC_REC and HORA_REC. Otherwise the frequencies and hours are
                        // stored crossed: FREC_REC into FREC_ENV, and so on. Connection and
                        // credential columns are not touched by this update.
                        int rows = 0;
                        DB.SQLExec(
                                    " Update " + lcTablaBBDD +
                                    " Set IDCONF = " + DB.SQLString(dataRow["IDCONF"]) +
                                    " , NOMBRE = " + DB.SQLString(dataRow["NOMBRE"]) +
                                    " , TIPO = " + DB.SQLString(tipo == 0 ? 0 : Convert.ToInt16(dataRow["TIPO"]) == 1 ? 2 : 1) +
                                    (tipo == 1 ? tipo == 0 ? "" : ", FREC_ENV = ''" : " , FREC_ENV = " + DB.SQLString(dataRow["FREC_REC"])) +
                                    (tipo == 2 ? tipo == 0 ? "" : ", FREC_REC = ''" : " , FREC_REC = " + DB.SQLString(dataRow["FREC_ENV"])) +
                                    (tipo == 1 ? tipo == 0 ? "" : ", HORA_ENV = ''" : " , HORA_ENV = " + DB.SQLString(lcHoraRecepcion)) +
                                    (tipo == 2 ? tipo == 0 ? "" : ", HORA_REC = ''" : " , HORA_REC = " + DB.SQLString(lcHoraEnvio)) +
                                    " , REC_STOCK = " + DB.SQLString(dataRow["REC_STOCK"]) + lcWhere +
                                    Environment.NewLine,
                        out rows);

                        // No row has this CODIGO. Any row already holding the same IDCONF is
                        // deleted first, so the identifier ends up on one row only. The full row
                        // is then inserted, including CONEXION, CFG_FTP and the remaining
                        // connection columns, which only the insert writes.
                        if (rows == 0)
                        {
                            DB.SQLExec("DELETE FROM " + lcTablaBBDD + " WHERE IDCONF = " + DB.SQLString(dataRow["IDCONF"]));

                            DB.SQLExec(
                                       " INSERT INTO " + lcTablaBBDD +
                                       "  (IDCONF,NOMBRE,CODIGO,TIPO,FREC_ENV,FREC_REC,HORA_ENV,HORA_REC,REC_STOCK,CONEXION,CFG_FTP,ONEDRVUSER,ONEDRVFOLD,REFRESHTOKEN,RESOURCEIDS,CLIENTID) " +
                                       @" VALUES " +
                                       "(" + DB.SQLString(dataRow["IDCONF"]) +
                                       ", " + DB.SQLString(dataRow["NOMBRE"]) +
                                       ", " + DB.SQLString(dataRow["CODIGO"]) +
                                       ", " + DB.SQLString((Convert.ToInt16(dataRow["TIPO"]) == 0 ? 0 : Convert.ToInt16(dataRow["TIPO"]) == 1 ? 2 : 1)) +
                                       ", " + (Convert.ToInt16(dataRow["TIPO"]) == 1 ? DB.SQLString(0) : DB.SQLString(dataRow["FREC_REC"])) +
                                       ", " + (Convert.ToInt16(dataRow["TIPO"]) == 2 ? DB.SQLString(0) : DB.SQLString(dataRow["FREC_ENV"])) +
                                       ", " + (Convert.ToInt16(dataRow["TIPO"]) == 1 ? DB.SQLString("") : DB.SQLString(lcHoraRecepcion)) +
                                       ", " + (Convert.ToInt16(dataRow["TIPO"]) == 2 ? DB.SQLString("") : DB.SQLString(lcHoraEnvio)) +
                                       ", " + DB.SQLString(dataRow["REC_STOCK"]) +
                                       ", " + DB.SQLString(dataRow["CONEXION"]) +
                                       ", " + DB.SQLString(dataRow["CFG_FTP"]) +
                                       ", " + DB.SQLString(dataRow["ONEDRVUSER"]) +
                                       ", " + DB.SQLString(dataRow["ONEDRVFOLD"]) +
                                       ", " + DB.SQLString(dataRow["REFRESHTOKEN"]) +
                                       ", " + DB.SQLString(dataRow["RESOURCEIDS"]) +
                                       ", " + DB.SQLString(dataRow["CLIENTID"]) +
                                       ") "
                            );

                            // A newly created configuration is listed as created and always forces
                            // its scheduled task to be rebuilt.
                            ListaConfCreadas.Add(Convert.ToString(dataRow["CODIGO"]) + " - " + Convert.ToString(dataRow["NOMBRE"]));

                            lbModifiedCountTask = true;
                        }
                        else
                            ListaConfActualizadas.Add(Convert.ToString(dataRow["CODIGO"]) + " - " + Convert.ToString(dataRow["NOMBRE"]));

                        // The identity and connection fields of estConf are overwritten from the
                        // row here. None of them take part in the comparisons below, which look
                        // only at Envio, Recepcion and the two hours.
                        estConf._Codigo = Convert.ToString(dataRow["CODIGO"]);
                        estConf._IdConf = Convert.ToInt32(dataRow["IDCONF"]);
                        estConf._Conexion = Convert.ToInt32(dataRow["CONEXION"]);
                        estConf._ConfiguracionFtp = Convert.ToString(dataRow["CFG_FTP"]);
                        estConf._OneDriveUser = Convert.ToString(dataRow["ONEDRVUSER"]);
                        estConf._OneDriveFolder = Convert.ToString(dataRow["ONEDRVFOLD"]);
                        estConf._RefreshToken = Convert.ToString(dataRow["REFRESHTOKEN"]);
                        estConf._ResourceIds = Convert.ToString(dataRow["RESOURCEIDS"]);
                        estConf._ClientId = Convert.ToString(dataRow["CLIENTID"]);
                        estConf._Nombre = Convert.ToString(dataRow["NOMBRE"]);

                        // Compares the stored flags with what the incoming TIPO requires. TIPO 0
                        // needs both on, TIPO 1 needs Envio off and Recepcion on, and TIPO 2 needs
                        // Envio on and Recepcion off. Example: stored Envio true with incoming
                        // TIPO 1 sets the flag at the TIPO 1 case.
                        switch (Convert.ToInt16(dataRow["TIPO"]))
                        {
                            case 0:
                                lbModifiedCountTask = lbModifiedCountTask || !estConf.Envio;

                                lbModifiedCountTask = lbModifiedCountTask || !estConf.Recepcion;
                                break;
                            case 1:
                                lbModifiedCountTask = lbModifiedCountTask || estConf.Envio;

                                lbModifiedCountTask = lbModifiedCountTask || !estConf.Recepcion;
                                break;
                            case 2:
                                lbModifiedCountTask = lbModifiedCountTask || !estConf.Envio;

                                lbModifiedCountTask = lbModifiedCountTask || estConf.Recepcion;
                                break;
                        }

                        // These checks must run before the hours are reassigned further down. They
                        // compare the loaded hours with exactly the values about to be stored,
                        // where '' stands for the direction a TIPO leaves unused.
                        lbModifiedCountTask = lbModifiedCountTask || estConf._HoraEnvio != (Convert.ToInt16(dataRow["TIPO"]) == 1 ? "" : Convert.ToString(lcHoraRecepcion));

                        lbModifiedCountTask = lbModifiedCountTask || estConf._HoraRecepcion != (Convert.ToInt16(dataRow["TIPO"]) == 2 ? "" : Convert.ToString(lcHoraEnvio));

                        // The task object is built while Envio, Recepcion and the hours still hold
                        // the loaded values. Whatever Delete reads from them is therefore the
                        // previous configuration.
                        if (lbModifiedCountTask)
                        {
                            // Eliminamos la tarea de comunicaciones si existe
                            TareasProgramadasOffline Tareas = new TareasProgramadasOffline(estConf);

                            Tareas.Delete();
                        }

                        // The new direction flags are applied. A TIPO outside 0 to 2 matches no
                        // case, so the loaded flags are kept.
                        switch (Convert.ToInt16(dataRow["TIPO"]))
                        {
                            case 0:
                                estConf.Envio = true;
                                estConf.Recepcion = true;
                                break;
                            case 1:
                                estConf.Envio = false;
                                estConf.Recepcion = true;
                                break;
                            case 2:
                                estConf.Envio = true;
                                estConf.Recepcion = false;
                                break;
                        }

                        // Frequencies are crossed the same way as in the SQL: FREC_REC feeds
                        // _FrecuenciaEnvio and FREC_ENV feeds _FrecuenciaRecepcion. The unused
                        // direction becomes 0. Convert.ToInt16 throws on a value it cannot
                        // convert, such as an empty string.
                        estConf._FrecuenciaEnvio = Convert.ToInt16(dataRow["TIPO"]) != 1 ? Convert.ToInt16(dataRow["FREC_REC"]) : 0;
                        estConf._FrecuenciaRecepcion = Convert.ToInt16(dataRow["TIPO"]) != 2 ? Convert.ToInt16(dataRow["FREC_ENV"]) : 0;
                        estConf._HoraEnvio = Convert.ToInt16(dataRow["TIPO"]) == 1 ? "" : Convert.ToString(lcHoraRecepcion);
                        estConf._HoraRecepcion = Convert.ToInt16(dataRow["TIPO"]) == 2 ? "" : Convert.ToString(lcHoraEnvio);
                        // Convert.ToBoolean throws for a REC_STOCK value it cannot convert. In
                        // that case no new task is saved for this row, even if the old one was
                        // already deleted.
                        estConf._RecalcularStock = Convert.ToBoolean(dataRow["REC_STOCK"]);

                        // Save runs only after every field has been assigned, so the task is
                        // created from the new configuration.
                        if (lbModifiedCountTask)
                        {
                            //Siempre lanzamos la descarga de datos ya que esta depende del propio programa de gestion de bbdd
                            TareasProgramadasOffline Tareas = new TareasProgramadasOffline(estConf);

                            Tareas.Save();
                        }
                    }

                    //Se guarda el resultado de la configuración de comunicaciones en Log_comoff
                    logDto.TipoDato = "01";
                    logDto.Resultado = 1;
                    if (ListaConfCreadas.Count > 0)
                    {
                        List<string> lp_mensajes = new List<string>() { @"Creadas las siguientes configuraciones de comunicaciones: ", @"Creadas las siguientes tareas programadas de configuraciones de comunicaciones: " };
                        foreach (string lc_mensaje in lp_mensajes)
                        {
                            logDto.Detalle = lc_mensaje;
                            foreach (string lc_conf in ListaConfCreadas)
                                logDto.Detalle += Environment.NewLine + lc_conf;

                            logRepository.Insert(logDto);
                        }
                    }
                    // Same two-entry pattern for updated configurations. An empty list writes
                    // nothing, so a file with no rows produces no log entries here.
                    if (ListaConfActualizadas.Count > 0)
                    {
                        List<string> lp_mensajes = new List<string>() { @"Actualizadas las siguientes configuraciones de comunicaciones: ", @"Actualizadas las siguientes tareas programadas de configuraciones de comunicaciones: " };
                        foreach (string lc_mensaje in lp_mensajes)
                        {
                            logDto.Detalle = lc_mensaje;
                            foreach (string lc_conf in ListaConfActualizadas)
                                logDto.Detalle += Environment.NewLine + lc_conf;

                            logRepository.Insert(logDto);
                        }
                    }

                    #endregion

                    break;
                case "TABNETCONF":
                    // Each row is updated on CODIGO plus IDTABREL. SELENVIAR receives SELRECIBIR
                    // and SELRECIBIR receives SELENVIAR, both here and in the insert.
                    foreach (var dataRow in tablaFich.Rows.OfType<DataRow>())
                    {
                        lcWhere = " WHERE CODIGO = " + DB.SQLString(dataRow["CODIGO"]) + " AND IDTABREL = " + DB.SQLString(dataRow["IDTABREL"]);
                        int rowaffect = 0;
                        DB.SQLExec(
                                   " Update " + lcTablaBBDD + " Set IDCONF = " + DB.SQLString(dataRow["IDCONF"]) +
                                                                " , SELENVIAR = " + DB.SQLString(dataRow["SELRECIBIR"]) +
                                                                " , SELRECIBIR = " + DB.SQLString(dataRow["SELENVIAR"]) + lcWhere,
                        out rowaffect);

                        // Nothing matched. Rows with the same IDCONF and IDTABREL are deleted
                        // before the insert, so that pair is not left under a different CODIGO.
                        if (rowaffect == 0)
                        {
                            DB.SQLExec("DELETE FROM " + lcTablaBBDD + " WHERE IDCONF = " + DB.SQLString(dataRow["IDCONF"]) + " AND IDTABREL = " + DB.SQLString(dataRow["IDTABREL"]));

                            DB.SQLExec(
                                       " INSERT INTO " + lcTablaBBDD +
                                       "  (CODIGO,IDCONF,IDTABREL,SELENVIAR,SELRECIBIR) " +
                                       @" VALUES " +
                                       "(" + DB.SQLString(dataRow["CODIGO"]) +
                                       ", " + DB.SQLString(dataRow["IDCONF"]) +
                                       ", " + DB.SQLString(dataRow["IDTABREL"]) +
                                       ", " + DB.SQLString(dataRow["SELRECIBIR"]) +
                                       ", " + DB.SQLString(dataRow["SELENVIAR"]) + ") "
                            );
                        }
                    }

                    break;
                case "SERIES":
                    // Key is EMPRESA, SERIE and TIPODOC. CONTADOR is replaced with the incoming
                    // value, whether that value is higher or lower than the stored counter.
                    foreach (var dataRow in tablaFich.Rows.OfType<DataRow>())
                    {
                        lcWhere = " WHERE EMPRESA = " + DB.SQLString(dataRow["EMPRESA"]) + " AND SERIE = " + DB.SQLString(dataRow["SERIE"])+" AND TIPODOC = " + DB.SQLString(dataRow["TIPODOC"]);
                        DB.SQLExec(
                                    " IF EXISTS " + Environment.NewLine +
                                    " ( SELECT * FROM " + lcTablaBBDD + lcWhere + " ) " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine +
                                    " Update " + lcTablaBBDD + " Set CONTADOR = " + DB.SQLString(dataRow["CONTADOR"]) + lcWhere + Environment.NewLine +
                                    " END " + Environment.NewLine +
                                    " ELSE " + Environment.NewLine +
                                    " BEGIN" + Environment.NewLine +
                                    " INSERT INTO " + lcTablaBBDD +
                                    "  (EMPRESA, SERIE, TIPODOC, CONTADOR) " +
                                    @" VALUES " +
                                    "(" + DB.SQLString(dataRow["EMPRESA"]) +
                                    ", " + DB.SQLString(dataRow["SERIE"]) +
                                    ", " + DB.SQLString(dataRow["TIPODOC"]) +
                                    ", " + DB.SQLString(dataRow["CONTADOR"]) + ")  END ");
                    }
                    break;
                case "EJERCICIOS":
                    // Key is TIPOOFF plus EJERCICIO, and only TRASPEJER is carried over.
                    foreach (var dataRow in tablaFich.Rows.OfType<DataRow>())
                    {
                        lcWhere = " WHERE TIPOOFF = " + DB.SQLString(dataRow["TIPOOFF"]) + " AND EJERCICIO = " + DB.SQLString(dataRow["EJERCICIO"]);
                        DB.SQLExec(
                                    " IF EXISTS " + Environment.NewLine +
                                    " ( SELECT * FROM " + lcTablaBBDD + lcWhere + " ) " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine +
                                    " Update " + lcTablaBBDD + " Set TRASPEJER = " + DB.SQLString(dataRow["TRASPEJER"]) + lcWhere + Environment.NewLine +
                                    " END " + Environment.NewLine +
                                    " ELSE " + Environment.NewLine +
                                    " BEGIN" + Environment.NewLine +
                                    " INSERT INTO " + lcTablaBBDD +
                                    "  (TIPOOFF,EJERCICIO,TRASPEJER) " +
                                    @" VALUES " +
                                    "(" + DB.SQLString(dataRow["TIPOOFF"]) +
                                    ", " + DB.SQLString(dataRow["EJERCICIO"]) +
                                    ", " + DB.SQLString(dataRow["TRASPEJER"]) + ")  END ");
                    }

                    break;
                case "ACTRIESGO":
                    // Only the two key columns come from the file. An existing row just gets
                    // MODIFIED = GETDATE(), and a new row is inserted with EMPRESA and CODIGO
                    // only.
                    foreach (var dataRow in tablaFich.Rows.OfType<DataRow>())
                    {
                        lcWhere = " WHERE EMPRESA = " + DB.SQLString(dataRow["EMPRESA"]) +
                                  " AND CODIGO = " + DB.SQLString(dataRow["CODIGO"]);

                        DB.SQLExec(
                                    " IF EXISTS " + Environment.NewLine +
                                    " ( SELECT * FROM " + lcTablaBBDD + lcWhere + " ) " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine +
                                    " Update " + lcTablaBBDD + " Set MODIFIED = GETDATE() " + lcWhere + Environment.NewLine +
                                    " END " + Environment.NewLine +
                                    " ELSE " + Environment.NewLine +
                                    " BEGIN" + Environment.NewLine +
                                    " INSERT INTO " + lcTablaBBDD +
                                    "  (EMPRESA,CODIGO) " +
                                    @" VALUES " +
                                    "(" + DB.SQLString(dataRow["EMPRESA"]) +
                                    ", " + DB.SQLString(dataRow["CODIGO"]) + ")  END ");
                    }

                    break;
            }

            // Reached for every file that existed, whatever the table name and whether or not any
            // row was written.
            return true;
        }

        #endregion

        #region BORRAR DATOS

        /// <summary>
        /// Returns the DELETE text for the control table linked to tcTabla without executing it.
        /// Each statement ends in "; " so several results can be joined into one batch. An empty
        /// string means the table has no control table.
        /// </summary>
        private static string Tratamiento_Deletenet_Tabla_Control(string tcTabla, string tcWhere, string tcEjercicio, string tcId, string tcChecksum)
        {
            //Comprobamos que el checksum es correcto
            if (tcChecksum != _offlineConfig.GenerarChecksumDeleteNet(tcId, tcWhere, tcTabla))
            {
                // The checksum is recomputed from id, where clause and table. A mismatch throws
                // before any text is built, so a where clause that does not match its checksum
                // never reaches a statement.
                throw new ChecksumDeleteNetException("Error en la comprobación del checksum de la tabla Deletenet");
            };

            string lcConsulta = string.Empty;

            //Obtenemos la tabla de control relacionada con la tabla actual
            string lcTablaControl = _offlineConfig.ObtenerTablaControlRelacionada(tcTabla);

            // A null, empty or whitespace control-table name yields "" rather than a statement.
            if (string.IsNullOrWhiteSpace(lcTablaControl))
                return "";

            //Para cada tabla de control hay que hacer un tratamiento para obtener los registros
            switch (lcTablaControl)
            {
                #region TABLAS DE CONTROL ESTANDAR
                // Standard control tables are deleted using tcWhere exactly as received, with no
                // exercise filter. tcWhere must therefore carry its own WHERE keyword.
                case "CTRL_CLI":
                case "CTRL_CUE":
                case "CTRL_FPAG":
                case "CTRL_LINEA":
                case "CTRL_RUTAS":
                case "CTRL_VEN":
                case "CTRL_AGEN":
                case "CTRL_TPFAC":
                case "CTRL_ACTI":
                case "CTRL_PRO":
                case "CTRL_ART":
                case "CTRL_FAM":
                case "CTRL_SUBFA":
                case "CTRL_MARCA":
                case "CTRL_CARAC":
                case "CTRL_MCAM":
                case "CTRL_TARIF":
                case "CTRL_MON":
                case "CTRL_TPIVA":
                case "CTRL_ALM":
                case "CTRL_BANC":
                case "CTRL_ENTI":
                case "CTRL_IDIOM":
                case "CTRL_TPRET":
                case "CTRL_NIV1":
                case "CTRL_NIV2":
                case "CTRL_NIV3":
                case "CTRL_NIV4":
                case "CTRL_PLAN":
                case "CTRL_SECUN":
                case "CTRL_CONGA":
                case "CTRL_CIRPF":
                case "CTRL_SEC":
                case "CTRL_TPCOS":
                case "CTRL_TPOPE":
                case "CTRL_OPERA":
                case "CTRL_CONC":
                case "CTRL_COLO":
                case "CTRL_TALL":
                case "CTRL_GTALL":
                case "CTRL_GCOLO":
                case "CTRL_TCP":
                case "CTRL_CLASI":
                case "CTRL_EMPL":
                case "CTRL_LET":
                case "CTRL_OBRA":
                case "CTRL_SUPLI":
                case "CTRL_MCONC":
                case "CTRL_FCOB":
                case "CTRL_CAJAS":
                case "CTRL_DEFVA":
                case "CTRL_CAN":
                case "CTRL_REPOS":
                case "CTRL_RETIR":
                case "CTRL_FORMU":
                case "CTRL_MCAML":
                case "CTRL_TPREG":
                case "CTRL_ARQUE":
                case "CTRL_PEDIN":
                case "CTRL_FPTOS":
                    lcConsulta = " DELETE FROM " + DB.SQLDatabase("OFFLINE", lcTablaControl) + tcWhere + "; ";
                    break;
                // String.Replace is case-sensitive, so only lowercase "linea" becomes "linia" and
                // "LINEA" is left unchanged. Example: " WHERE empresa='01' AND linea=3" becomes
                // "... linia=3", followed by the EJERCICIO filter.
                case "CTRL_PARCO":
                    tcWhere = tcWhere.Replace("linea", "linia");
                    lcConsulta = " DELETE FROM " + DB.SQLDatabase("OFFLINE", lcTablaControl) + tcWhere + " AND EJERCICIO = " + DB.SQLString(tcEjercicio) + "; ";
                    break;
                // Here tcWhere filters GESTION.ASIENTOS, not the control table. The control rows
                // deleted are those joined to the selected entries on empresa, numero and linea,
                // limited to the exercise.
                case "CTRL_ASIEN":
                    lcConsulta = " DELETE FROM " + DB.SQLDatabase("OFFLINE", lcTablaControl) + " FROM " + DB.SQLDatabase("OFFLINE", lcTablaControl) + " a " +
                                 " INNER JOIN (SELECT empresa, numero, linea FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + tcWhere + " ) b " +
                                 " ON a.empresa = b.EMPRESA and a.NUMERO = b.NUMERO and a.LINEA = b.LINEA " +
                                 " WHERE a.EJERCICIO = " + DB.SQLString(tcEjercicio) + "; ";
                    break;
                // tcEjercicio is compared against PERIODO instead of an EJERCICIO column.
                case "CTRL_PREVV":
                    lcConsulta = " DELETE FROM " + DB.SQLDatabase("OFFLINE", lcTablaControl) + tcWhere + " AND PERIODO = " + DB.SQLString(tcEjercicio) + "; ";
                    break;
                // tcEjercicio is matched against the year of EMISION, so it must be a year value
                // for any row to be deleted.
                case "CTRL_PREVC":
                    lcConsulta = " DELETE FROM " + DB.SQLDatabase("OFFLINE", lcTablaControl) + tcWhere + " AND YEAR(EMISION) = " + DB.SQLString(tcEjercicio) + "; ";
                    break;

                #endregion
                //Tratamiento de tabla de control genérico
                default:
                    // Any control table not listed above gets an EJERCICIO filter appended with
                    // AND. The table must have that column, and tcWhere must already start with
                    // WHERE for the statement to be valid.
                    lcConsulta = " DELETE FROM " + DB.SQLDatabase("OFFLINE", lcTablaControl) + tcWhere + " AND EJERCICIO = " + DB.SQLString(tcEjercicio) + "; ";
                    break;
            }

            return lcConsulta;
        }

        #endregion

        #endregion
    }
}
