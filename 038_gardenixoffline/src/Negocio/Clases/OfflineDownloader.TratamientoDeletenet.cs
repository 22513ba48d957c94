/*
 * Replays the deletions listed in DELETENET.xml, found in the temporary folder, one file row at a
 * time. For each row, Tratamiento_Deletenet builds one batch of SQL text. The batch starts with
 * the text returned by Tratamiento_Deletenet_Tabla_Control, which receives the row's checksum. It
 * then holds a DELETE on the row's own table, followed by DELETE or UPDATE statements on related
 * tables, picked by a switch on the table name and often by which modules EW_GLOBAL reports as
 * active. Some cases run SELECTs straight away to read keys from rows that the batch removes
 * later. Each batch runs once and its outcome is logged; configuration rows also lose their
 * scheduled tasks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.Negocio.Mantes;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;

namespace gardenix.offline.Negocio.Clases
{
    partial class OfflineDownloader : OfflineUpAndDown
    {
        #region "Deletenet"

        /// <summary>
        /// Returns false only when DELETENET.xml is absent from TempFolderName. Once the file
        /// exists it returns true, because row failures are logged and skipped rather than reported
        /// to the caller. A failing batch ends only its own row, and so does a
        /// ChecksumDeleteNetException. Exceptions of other types raised while a row's batch is
        /// being built fall outside the inner try and leave the method.
        /// </summary>
        [ExcludeFromCodeCoverage]
        static Boolean Tratamiento_Deletenet(OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository)
        {
            // Holds the count that DB.SQLExec reports for each batch, which decides between the
            // traceability log entry and the warning entry. It is declared once and overwritten by
            // every execution.
            int n = 0;
            // Existence is checked before parsing, so a missing file gives a plain false result
            // rather than an exception.
            string strFile = Path.Combine(TempFolderName, "DELETENET.xml");
            if (!File.Exists(strFile))
                return false;
            
            // Each row is expected to carry the string columns clavetab, db, tabla, ejercicio,
            // sql, id and checksum. They are read with Field<string> and TrimEnd before the row's
            // try block starts.
            DataTable dt = ConvertFileToDatatable(strFile, OfflineUpAndDown.FormatoExportacion.XML);
            
            // These are per-row values reassigned at the top of each iteration. sql is also
            // rewritten inside many switch cases, so its content at any statement depends on the
            // Replace calls that came before it in the same case.
            string db = String.Empty;
            string tabla = String.Empty;
            string ejercicio = String.Empty;
            string sql = String.Empty;
            string clave = String.Empty;
            string tipoDatoDel = String.Empty;
            string checksum = String.Empty;
            // sqlBorrado is assigned, not appended, at the start of every row, so each row's batch
            // starts fresh.
            string sqlBorrado = String.Empty;
            // Result table for the immediate SELECTs made by several cases: SERIE lookups, invoice
            // keys and the configuration code. The same instance is passed by ref to DB.SQLExec
            // each time.
            DataTable dtPedidos = new DataTable();
            // Collects a "codigo - nombre" label for each configuration whose scheduled tasks were
            // deleted, for the single summary log entry written after the loop.
            List<string> tareasBorradas = new List<string>();
            // Starts as an empty configuration. The MULTCONF case replaces it with the loaded
            // configuration, which is then used after that row's batch to delete its scheduled
            // tasks.
            ConfComOffline ca = new ConfComOffline();

            foreach (DataRow row in dt.Rows)
            {
                // Only MULTCONF rows use asi, where it ends up holding the configuration code
                // passed to ConfComOffline. It is reset to empty for every row.
                string asi = "";
                // The data-type label derived from clavetab is stamped on every log entry written
                // for this row, and the last row's label is reused by the summary entry after the
                // loop.
                tipoDatoDel = clsOfflineUtils.ObtenerTipoDato(row.Field<string>("clavetab").TrimEnd());
                db = row.Field<string>("db").TrimEnd();
                tabla = row.Field<string>("tabla").TrimEnd();
                ejercicio = row.Field<string>("ejercicio").TrimEnd();
                // sql is the filter text appended straight after a qualified table name in every
                // statement built below, for example " DELETE FROM <table>" + " WHERE codigo =
                // 'X'". The cases reuse it for child tables by renaming key columns with
                // string.Replace.
                sql = row.Field<string>("sql").TrimEnd();
                clave = row.Field<string>("id").TrimEnd();
                // The checksum is handed to the control step; this method does not compare it
                // anywhere else.
                checksum = row.Field<string>("checksum").TrimEnd();

                // This try catches only ChecksumDeleteNetException. Failures while the batch
                // executes are caught by the inner try further down.
                try
                {
                    // The control text comes first in the batch, before any DELETE. The table is
                    // passed in the "db!tabla" form.
                    sqlBorrado = Tratamiento_Deletenet_Tabla_Control(db + "!" + tabla, sql, ejercicio, clave, checksum);

                    // Main deletion on the row's own database and table, using the filter exactly
                    // as received, before any case renames columns.
                    sqlBorrado += " DELETE FROM " + DB.SQLDatabase(db, tabla) + sql + ";";
                    // Tables with no case here get only the control text and the main DELETE. Each
                    // case appends statements in order, so moving a statement across a Replace
                    // call changes the column it filters on.
                    switch (tabla)
                    {
                        #region "Maestros"

                        case "C_PLANT":
                            // string.Replace is case-sensitive and replaces every occurrence. For
                            // example, " WHERE codigo = 'P1'" becomes " WHERE plantilla = 'P1'"
                            // for all five template child tables below.
                            sql = sql.Replace("codigo", "plantilla");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "D_PLANTCLI") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "D_PLANTLIN") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PLANCLIART") + sql + ";";
                            break;

                        case "ARTICULO":
                            // MULTICAM is filtered before the rename, so it still matches on
                            // codigo plus the FICHERO tag. The tables after it use the renamed
                            // articulo column.
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICAM") + sql + " AND FICHERO = 'ARTICULO' ;";
                            sql = sql.Replace("codigo", "articulo");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PVPCOL") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PVP") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "OFERTAS") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "BARRAS") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "EAN_PESO") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ESCANDAL") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "IDI_ART") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ART_FOTO") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "STOALMMM") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "CMBPVP") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "ART_CLASIF") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "ART_COLO") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "ART_TALL") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ART_ULTCOS") + sql + ";";                            

                            // tabla del tpv
                            if (EW_GLOBAL._ModuloActivo("TPV"))
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("TPV", "ART_REST") + sql + ";";
                            
                            // tabla de tuefid    
                            if (EW_GLOBAL._ModuloActivo("TUEFID"))
                            {
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("TUEFID", "ART_REG") + sql + ";";
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + sql + ";";
                            }

                            // tabla de los lotes
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // With LOTES active, three lot tables are cleared. COSTELOT also
                                // keeps rows per year, so ejercicio is added to its filter.
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "ARTLOT") + sql + ";";
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "BAREAN") + sql + ";";
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "COSTELOT") + sql + " AND EJERCICIO = '" + ejercicio + "' ;";
                                
                                // sql was already rewritten to use articulo, so it is reloaded
                                // from the row to get codigo back. The column is then wrapped as
                                // LEFT(codigo, n), with n taken from the article field length
                                // setting. With n = 4, " WHERE codigo = 'A001'" becomes " WHERE
                                // LEFT(codigo,4) = 'A001'", so MULTICAM rows whose codigo starts
                                // with the article code match.
                                sql = row.Field<string>("sql").TrimEnd();
                                sql = sql.Replace("codigo", "LEFT(codigo," + EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo) + ")");
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "MULTICAM") + sql + " AND FICHERO = 'ARTLOTES' ;";
                            }
                            
                            break;

                        case "PROVEED":
                            // MULTICAM and OTRAS keep the received codigo filter. The three
                            // renames that follow each need their own copy of the fragment.
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICAM") + sql + " AND FICHERO = 'PROVEEDO' ;";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "OTRAS") + sql + ";";
                            sql = sql.Replace("codigo", "proveed");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "DESC_PRO") + sql + ";";
                            // After the first Replace, codigo no longer appears in sql, so the
                            // fragment is reloaded from the row before renaming to proveedor. The
                            // same reload happens again before the rename to cliente for ENTRE_CL.
                            sql = row.Field<string>("sql").TrimEnd();
                            sql = sql.Replace("codigo", "proveedor");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ACTI_PRO") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "BANC_PRO") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "CONT_PRO") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ENV_PRO") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "GIRO_PRO") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "TELF_PRO") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "CONTLF_PRO") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "VACA_PRO") + sql + ";";
                            sql = row.Field<string>("sql").TrimEnd();
                            sql = sql.Replace("codigo", "cliente");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ENTRE_CL") + sql + ";";
                            break;

                        case "CLIENTES":
                            // Three tables are filtered by codigo first. A single rename to
                            // cliente then serves every remaining table, including the optional
                            // TUEFID and FACTUCERT ones.
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICAM") + sql + " AND FICHERO = 'CLIENTES' ;";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "OTRAS") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "RIESGO") + sql + ";";
                            sql = sql.Replace("codigo", "cliente");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "DESCUEN") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ACTI_CLI") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "BANC_CLI") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "CONT_CLI") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ENV_CLI") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "GIRO_CLI") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "TELF_CLI") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "CONTLF_CLI") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "VACA_CLI") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ENTRE_CL") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "CUOTAS") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "CUO_MES") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "MANDATOS") + sql + ";";

                            //Tabla de tuefid
                            if (EW_GLOBAL._ModuloActivo("TUEFID"))
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("TUEFID", "CLITARJFID") + sql + ";";

                            // factuceriza
                            if (EW_GLOBAL._ModuloActivo("FACTUCERT"))
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("FACTUCERT", "FCCLIENTES") + sql + ";";

                            break;

                        #endregion
                        #region "A" Ficheros multiples sin detalle

                        // Accounting entry deletions reuse the received filter unchanged for most
                        // dependent tables. OBSERASI and the two yearly model tables are the
                        // exceptions below.
                        case "ASIENTOS":
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "EOS") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "RETREPER") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "RETSOPOR") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "IVAREPER") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "IVASOPOR") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "IVA_EXEN") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MOD347I") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "IVACJREPER") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "IVACJSOPOR") + sql + ";";                            

                            // OBSERASI is filtered only by the part of the fragment that starts at
                            // the first "asi". For example, " WHERE empresa = '01' and asi = 'K'"
                            // gives " where asi = 'K'". The fragment must contain "asi": otherwise
                            // IndexOf returns -1 and Substring throws, outside the inner try.
                            string updateCompraByAsi = " where " + sql.Substring(sql.IndexOf("asi"));
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "OBSERASI") + updateCompraByAsi + ";";
                            
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "CONCILIA") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "CONCIASI") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ASIMEM") + sql + ";";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "FACTURAE") + sql + ";";
                            // These two tables keep rows per year under different column names
                            // (EJERCICIO and EJERCICIOA), so ejercicio is appended to each filter.
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MOD347M") + sql + " AND EJERCICIO = '" + ejercicio + "' ;";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MOD349R") + sql + " AND EJERCICIOA = '" + ejercicio + "' ;";
                            break;

                        // The three delivery tables share one treatment: the linked entries are
                        // found by a SELECT run now, while they still exist, because the batch
                        // executes only after the switch.
                        case "ENTREGAS":
                        case "ENTRE_PV":
                        case "ENTRE_PR":
                            //Obtener primero los valores de Empresa y ASI, antes de borrar
                            string sqlAsientos = "SELECT ASIENTOS.EMPRESA, ASIENTOS.NUMERO, ASIENTOS.ASI FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " ASIENTOS INNER JOIN    (SELECT EMPRESA, NUMERO FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " " + sql + ") AS DATOS ON ASIENTOS.EMPRESA = DATOS.EMPRESA and ASIENTOS.NUMERO = DATOS.NUMERO ";
                            DataTable asientos = new DataTable();
                            // When DB.SQLExec returns false, nothing entry-related is added, and
                            // the batch keeps only the control text and the main deletion.
                            if (DB.SQLExec(sqlAsientos, ref asientos))
                            {
                                foreach (DataRow row1 in asientos.Rows)
                                {
                                    String empresaName = Convert.ToString(row1["EMPRESA"]).TrimEnd();
                                    String ASIid = Convert.ToString(row1["ASI"]).TrimEnd();
                                    // One filter is built per entry found. OTRASIEN and ASIENTOS
                                    // are deleted by empresa plus asi, while CTRL_ASIEN in OFFLINE
                                    // is keyed by empresa plus numero.
                                    String whereOTRASIEN = " WHERE empresa = '" + empresaName + "' and asi = '" + ASIid + "' ";
                                    sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + whereOTRASIEN + ";";
                                    sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + whereOTRASIEN + ";";

                                    String numeroName = Convert.ToString(row1["numero"]).TrimEnd();
                                    String whereCTRLASIEN = " WHERE empresa = '" + empresaName + "' and numero = '" + numeroName + "' ";
                                    sqlBorrado += " DELETE FROM " + DB.SQLDatabase("OFFLINE", "CTRL_ASIEN") + whereCTRLASIEN + ";";
                                }
                            }
                            break;
                            
                        case "MONEDA":
                            // Exchange rates are removed with the received filter unchanged.
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "COTIZA") + sql + ";";
                            break;

                        #endregion
                        #region "B" Ficheros multiples sin detalle

                        // The cases from here to COLORES each clear one dependent table, usually
                        // after renaming codigo to that table's key column. For example, FAMILIAS
                        // turns " WHERE codigo = 'F1'" into " WHERE familia = 'F1'". ENTIDAD and
                        // LINEAS keep the fragment as received.
                        case "ENTIDAD":
							// Borrado tabla OFICINAS
							sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "OFICINAS") + sql + ";";
                            break;
                        case "FAMILIAS":
                            sql = sql.Replace("codigo", "familia");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "DESC_FAM") + sql + ";";
                            break;
                        case "F_PAG":
                            sql = sql.Replace("codigo", "fpag");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "FPAG_GIR") + sql + ";";
                            break;
                        case "GRUPCOLO":
                            sql = sql.Replace("codigo", "grupo");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "COLOGRUP") + sql + ";";
                            break;
                        case "GRUPTALL":
                            sql = sql.Replace("codigo", "grupo");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "TALLGRUP") + sql + ";";
                            break;
                        case "LINEAS":
							// Bordado tabla LINEAS DESCUENTO (LIN_DESC)
							sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "LIN_DESC") + sql + ";";
                            break;
                        case "PLANS":
                            sql = sql.Replace("codigo", "plancont");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PLAN_D") + sql + ";";
                            break;
                        case "RUTAS":
                            sql = sql.Replace("codigo", "ruta");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "ZONAS") + sql + ";";
                            break;
                        case "VENDEDOR":
                            sql = sql.Replace("codigo", "vendedor");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "ART_COMI") + sql + ";";
                            break;
                        // ALMACEN, TALLAS and COLORES all clear ART_ULTCOS, each through a
                        // different column: almacen, talla or color.
                        case "ALMACEN":
                            sql = sql.Replace("codigo", "almacen");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ART_ULTCOS") + sql + ";";
                            break;
                        case "TALLAS":
                            sql = sql.Replace("codigo", "talla");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ART_ULTCOS") + sql + ";";
                            break;
                        case "COLORES":
                            sql = sql.Replace("codigo", "color");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ART_ULTCOS") + sql + ";";
                            break;
                        #endregion
                        #region "C"

                        case "C_PRESUV":
                            // Sales headers clear the shared MULTICA2 table by a FICHERO number,
                            // and some also clear CONTADO by a TIPO number. The values are 4 here,
                            // 2 for C_PEDIVE, 1 for C_ALBVEN and 5 for C_ALBDEP, and each must
                            // stay paired with its own case.
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICA2") + sql + " AND FICHERO = 4 ;";
                            // DOCUMENTOS ENTREGADOS A PRE-VENTA
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ENTRE_PR") + sql + " ;";

                            // ADICIONALES
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PRES_ADI") + sql + " ;";

                            // Portes
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PORTES_PRV") + sql + " ;";
                            break;

                        case "C_PEDIVE":
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICA2") + sql + " AND FICHERO = 2 ;";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "CONTADO") + sql + " AND TIPO = 2 ;";

                            // DOCUMENTOS ENTREGADOS A PRE-VENTA
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ENTRE_PV") + sql + " ;";

                            // ADICIONALES
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PEDV_ADI") + sql + " ;";

                            // Portes
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PORTES_PDV") + sql + " ;";

                            // GAPED keeps rows per year in column EJERCICI. The header case and
                            // the D_PEDIVE detail case both add ejercicio when that module is
                            // active.
                            if (EW_GLOBAL._ModuloActivo("GAPED"))
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GAPED", "D_PEDIVEES") + sql + " AND EJERCICI = '" + ejercicio + "' ;";

                            break;
                        case "D_PEDIVE":
                            if(EW_GLOBAL._ModuloActivo("GAPED"))
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GAPED", "D_PEDIVEES") + sql + " AND EJERCICI = '" + ejercicio + "' ;";
                            break;
                        // Albaranes de venta
                        case "C_ALBVEN":
                            // Delivery note headers clear MULTICA2 with FICHERO 1 and CONTADO with
                            // TIPO 1, then the reference and payment tables with the received
                            // filter.
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICA2") + sql + " AND FICHERO = 1 ;";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "CONTADO") + sql + " AND TIPO = 1 ;";

                            // Referencias de albaran de venta
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "REFALBCLI") + sql + " ;";

                            // FORMA DE PAGO
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ALB_FPAG") + sql + " ;";

                            // ENTREGAS
                            sql = sql.Replace("numero", "albaran");
                            // After the rename just above, ENTREGAS and PORTES filter on albaran
                            // instead of numero.
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ENTREGAS") + sql + " ;";

                            // Portes
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PORTES") + sql + " ;";
                            // Restores numero, so ALBV_ADI and the TPV tables below filter on the
                            // same column as the header. For example, numero = 7 became albaran =
                            // 7 for the two tables above and comes back here.
                            sql = sql.Replace("albaran", "numero");

                            // ADICIONALES
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "ALBV_ADI") + sql + " ;";

                            // Registro de tiket
                            if (EW_GLOBAL._ModuloActivo("TPV"))
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("TPV", "TIKETS") + sql + " AND EJERCICIO = '" + ejercicio + "' ;";

                            // Albaranes TPV
                            if (EW_GLOBAL._ModuloActivo("TPV"))
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("TPV", "C_ALBVEN") + sql + " AND EJERCICIO = '" + ejercicio + "' ;";

                            // Certificación
                            if (EW_GLOBAL._ModuloActivo("FACTUCERT"))
                            {
                                // With FACTUCERT active, sql becomes a SELECT of EMPRESA and
                                // FACTURA from the GESTION C_ALBVEN table, run now while the note
                                // still exists. Each result adds a D_FACTURECT delete for that
                                // invoice and ejercicio. After this, sql is a full query rather
                                // than a filter, so it is the last use in the case.
                                sql = " SELECT EMPRESA, FACTURA FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + sql;
                                
                                DB.SQLExec(sql, ref dtPedidos);
                                foreach (DataRow row1 in dtPedidos.Rows)
                                {
                                    // DB.SQLString renders the EMPRESA and FACTURA values read
                                    // from the query into the statement text.
                                    sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "D_FACTURECT") +
                                        " WHERE EMPRESA = " + DB.SQLString(row1["EMPRESA"]) +
                                        " AND FACTURA = " + DB.SQLString(row1["FACTURA"]) +
                                        " AND EJERCICIO = '" + ejercicio + "';";
                                }
                            }

                            break;
                        // detalle de Albaranes de venta
                        case "D_ALBVEN":
                            //427.---Multiempresa multiejercicio 
                            if (EW_GLOBAL._ModuloActivo("TUEFID"))
                            {
                                // The TUEFID and LOTES line tables use the fragment as received,
                                // still with linia. TUEFID adds EJERCICIO and LOTES adds PERIODO
                                // for the year.
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("TUEFID", "LIN_AV") + sql + " AND EJERCICIO = '" + ejercicio + "' ;";//LINAV_TUEFID
                            }
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // lotes, bultos
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBVE") + sql + " AND PERIODO = '" + ejercicio + "' ;";
                            }
                            // From here the line column is linea, and the TPV detail table filters
                            // by it plus EJERCICIO.
                            sql = sql.Replace("linia", "linea");
                            // Detalle de TPV
                            if(EW_GLOBAL._ModuloActivo("TPV"))
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("TPV", "D_ALBVEN") + sql + " AND EJERCICIO = '" + ejercicio + "' ;";

                            // VENSER keys its lines by albaran instead of numero. Its SERIE values
                            // are read below.
                            sql = sql.Replace("numero", "albaran");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "VENSER") + sql + " ;";

                            // This SELECT runs before the pending VENSER delete is executed, so
                            // the serial numbers can still be read. Each serial found gets an
                            // UPDATE on COMPRAS that clears BAJA and CODEMP and nulls FBAJA,
                            // limited to this ejercicio through column [ANY].
                            DB.SQLExec(" SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "VENSER") + sql, ref dtPedidos);
                            foreach (DataRow row1 in dtPedidos.Rows)
                            {
                                sqlBorrado += " UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                                    " SET BAJA = '', CODEMP = '', FBAJA = NULL " +
                                    " WHERE SERIE = " + DB.SQLString(row1["SERIE"]) +
                                    " AND [ANY] = '" + ejercicio + "' ";
                            }
                            break;
                        #endregion
                        #region "D"
                        // Albaranes de deposito
                        case "C_ALBDEP":
                            // Deposit headers use FICHERO 5 in MULTICA2 and TIPO 4 in CONTADO,
                            // then clear the additional and carriage tables with the received
                            // filter.
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICA2") + sql + " AND FICHERO = 5 ;";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "CONTADO") + sql + " AND TIPO = 4 ;";

                            // ADICIONALES
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "DEPV_ADI") + sql + " ;";

                            // Portes
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PORTES_DPV") + sql + " ;";
                            break;
                        #endregion
                        #region "detalle potencial de fallo hasta aqui no se altera la for key detalle de Albaranes de deposito
                        // 427.---Multiempresa multiejercicio 
                        case "D_ALBDEP":
                            // LOTES lot rows are filtered by PERIODO for the year, using the
                            // fragment before any rename.
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // lotes, bultos
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + sql + " AND PERIODO = '" + ejercicio + "' ;";
                            }
                            // DEPSER keys lines by linea and deposito, so both renames are needed
                            // before its delete and before the SERIE lookup.
                            sql = sql.Replace("linia", "linea");
                            sql = sql.Replace("numero", "deposito");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "DEPSER") + sql + " ;";

                            // The serial numbers are read before the batch removes DEPSER rows,
                            // and each one gets the same COMPRAS UPDATE used for sales notes.
                            DB.SQLExec(" SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "DEPSER") + sql, ref dtPedidos);
                            foreach (DataRow row1 in dtPedidos.Rows)
                            {
                                sqlBorrado += " UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                                    " SET BAJA = '', CODEMP = '', FBAJA = NULL " +
                                    " WHERE SERIE = " + DB.SQLString(row1["SERIE"]) +
                                    " AND [ANY] = '" + ejercicio + "' ";
                            }
                            
                            break;                            
                        #endregion 
                        #region "E" Documentación de compra

                        // Pre-Compras
                        case "C_PRECOM":
                            // Purchase headers clear MULTICA3 by FICHERO: 3 here, 2 for C_PEDICO,
                            // 1 for C_ALBCOM and 4 for C_DEPCOM.
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICA3") + sql + " AND FICHERO = 3 ;";
                            break;

                        // Pedidos de compra
                        case "C_PEDICO":
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICA3") + sql + " AND FICHERO = 2 ;";
                            // As with sales orders, GAPED rows per year are removed through column
                            // EJERCICI for both the header and the D_PEDICO detail case.
                            if (EW_GLOBAL._ModuloActivo("GAPED"))
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GAPED", "D_PEDICOES") + sql + " AND EJERCICI = '" + ejercicio + "' ;";
                            break;
                        case "D_PEDICO":
                            if (EW_GLOBAL._ModuloActivo("GAPED"))
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GAPED", "D_PEDICOES") + sql + " AND EJERCICI = '" + ejercicio + "' ;";
                            break;
                        // Albaranes de compra
                        case "C_ALBCOM":
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICA3") + sql + " AND FICHERO = 1 ;";
                            break;

                        // detalle de Albaranes de compra
                        case "D_ALBCOM":
                            // 427.---Multiempresa multiejercicio 
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // lotes, bultos
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + sql + " AND PERIODO = '" + ejercicio + "' ;";
                            }
                            // COMSER keys lines by linea and albaran, so both renames happen
                            // before its delete.
                            sql = sql.Replace("linia", "linea");
                            sql = sql.Replace("numero", "albaran");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "COMSER") + sql + " ;";

                            // COMPRAS links to the purchase line by codempcom rather than empresa.
                            // For example, " WHERE empresa='01' and numero=3 and linia=2" ends as
                            // " WHERE codempcom='01' and albaran=3 and linea=2", plus [ANY] for
                            // the year. Matching COMPRAS rows are deleted here, not updated as in
                            // the sales cases.
                            sql = sql.Replace("empresa", "codempcom");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                                sql + " AND [ANY] = '" + ejercicio + "' ";
                            break;

                        // Deposito de Compras
                        case "C_DEPCOM":
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICA3") + sql + " AND FICHERO = 4 ;";
                            break;

                        // detalle de Albaranes de compra
                        case "D_DEPCOM":
                            // 427.---Multiempresa multiejercicio 
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // lotes, bultos
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + sql + " AND PERIODO = '" + ejercicio + "' ;";
                            }
                            // Purchase deposit lines follow the D_ALBCOM pattern, with DEPCSER in
                            // place of COMSER.
                            sql = sql.Replace("linia", "linea");
                            sql = sql.Replace("numero", "albaran");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "DEPCSER") + sql + " ;";
                            // COMPRAS rows tied to the deposit line are deleted through codempcom,
                            // albaran, linea and [ANY].
                            sql = sql.Replace("empresa", "codempcom");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                                sql + " AND [ANY] = '" + ejercicio + "' ";
                            break;
                        #endregion
                        #region "F" Albaranes RECTIFICATIVOS de venta
                        // Corrective notes clear LTALBRE by PERIODO when LOTES is active, then
                        // REGUSER with numero renamed to albaran. There is no line column to
                        // rename at header level.
                        case "C_ALBARE":
							// Albaranes RECTIFICATIVOS de venta
							if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // lotes, bultos
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBRE") + sql + " AND PERIODO = '" + ejercicio + "' ;";
                            }
                            sql = sql.Replace("numero", "albaran");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "REGUSER") + sql + " ;";
                            break;
                        // detalle de Albaranes RECTIFICATIVOS de venta
                        case "D_ALBARE":
                            // 427.---Multiempresa multiejercicio 
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // lotes, bultos
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBRE") + sql + " AND PERIODO = '" + ejercicio + "' ;";
                            }
                            // Detail rows rename both the line and document columns before REGUSER
                            // is touched.
                            sql = sql.Replace("linia", "linea");
                            sql = sql.Replace("numero", "albaran");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "REGUSER") + sql + " ;";

                            // The serial numbers are read before the batch removes REGUSER rows,
                            // and each one gets the COMPRAS UPDATE that clears its BAJA fields.
                            DB.SQLExec(" SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "REGUSER") + sql, ref dtPedidos);
                            foreach (DataRow row1 in dtPedidos.Rows)
                            {
                                sqlBorrado += " UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                                    " SET BAJA = '', CODEMP = '', FBAJA = NULL " +
                                    " WHERE SERIE = " + DB.SQLString(row1["SERIE"]) +
                                    " AND [ANY] = '" + ejercicio + "' ";
                            }

                            break;
                        #endregion
                        #region "G" Albaranes de TRASPASO
                        // Transfer headers clear LTALBTR by PERIODO when LOTES is active, then
                        // TRASPSER with numero renamed to albaran.
                        case "C_ALBATR":
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // lotes, bultos
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBTR") + sql + " AND PERIODO = '" + ejercicio + "' ;";
                            }
                            sql = sql.Replace("numero", "albaran");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "TRASPSER") + sql + " ;";

                            break;
                            
                        // detalle de Albaranes de TRASPASO
                        case "D_ALBATR":
                            // 427.---Multiempresa multiejercicio 
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // lotes, bultos
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBTR") + sql + " AND PERIODO = '" + ejercicio + "' ;";
                            }
                            // Transfer detail rows rename both columns for TRASPSER.
                            sql = sql.Replace("linia", "linea");
                            sql = sql.Replace("numero", "albaran");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "TRASPSER") + sql + " ;";

                            // The serial numbers are read from TRASPSER before its pending delete
                            // runs, and each one gets the COMPRAS UPDATE that clears its BAJA
                            // fields.
                            DB.SQLExec(" SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "TRASPSER") + sql, ref dtPedidos);
                            foreach (DataRow row1 in dtPedidos.Rows)
                            {
                                sqlBorrado += " UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                                    " SET BAJA = '', CODEMP = '', FBAJA = NULL " +
                                    " WHERE SERIE = " + DB.SQLString(row1["SERIE"]) +
                                    " AND [ANY] = '" + ejercicio + "' ";
                            }
                           
                            break;
                        #endregion
                        #region "H" Inicial de almacén
                        // Albaranes de inicial de almacen
                        case "STOCKINI":
                            // The initial stock lot table is cleared without any year condition,
                            // unlike the other lot tables.
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // lotes, bultos
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTSTINI") + sql + " ;";
                            }
                            sql = sql.Replace("linia", "linea");
                            sql = sql.Replace("numero", "albaran");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "INICIALSER") + sql + " ;";

                            // For initial stock, and for regularization below, COMPRAS rows found
                            // by SERIE and [ANY] are deleted rather than having their BAJA fields
                            // cleared.
                            DB.SQLExec(" SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "INICIALSER") + sql, ref dtPedidos);
                            foreach (DataRow row1 in dtPedidos.Rows)
                            {
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                                    " WHERE SERIE = " + DB.SQLString(row1["SERIE"]) +
                                    " AND [ANY] = '" + ejercicio + "' ";
                            }

                            break;
                        #endregion
                        #region "Regularización de almacén"
                        case "REGULARI":
                            // Regularization lot rows are also cleared without a year condition.
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // lotes, bultos
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTREGUL") + sql + " ;";
                            }
                            sql = sql.Replace("linia", "linea");
                            sql = sql.Replace("numero", "albaran");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "REGULARISER") + sql + " ;";

                            // The serial numbers are read from REGULARISER before the batch
                            // deletes it, and each one removes the matching COMPRAS rows for this
                            // ejercicio.
                            DB.SQLExec(" SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "REGULARISER") + sql, ref dtPedidos);
                            foreach (DataRow row1 in dtPedidos.Rows)
                            {
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                                    " WHERE SERIE = " + DB.SQLString(row1["SERIE"]) +
                                    " AND [ANY] = '" + ejercicio + "' ";
                            }

                            break;
                        #endregion
                        #region "I" Fabricación

                        // Manufacturing headers clear LTCPROD by PERIODO when LOTES is active,
                        // then PRODUSERC with numero renamed to albaran.
                        case "C_PROD":
                            // 427.---Multiempresa multiejercicio 
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // Albaron into fabricación
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTCPROD") + sql + " AND PERIODO = '" + ejercicio + "' ;";
                            }
                            sql = sql.Replace("numero", "albaran");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PRODUSERC") + sql + " ;";
                            
                            // As with purchase lines, COMPRAS is matched by codempcom and albaran
                            // plus [ANY], and the matching rows are deleted.
                            sql = sql.Replace("empresa", "codempcom");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                                sql + " AND [ANY] = '" + ejercicio + "' ";
                            break;

                        // detalle de Albaranes de fabricación
                        case "D_PROD":
                            // 427.---Multiempresa multiejercicio 
                            if (EW_GLOBAL._ModuloActivo("LOTES"))
                            {
                                // lotes, bultos
                                sql = sql.Replace("linea", "linia");
                                // LTDPROD keys lines by linia, so any linea in the fragment is
                                // turned into linia first. The Replace that follows this block
                                // turns every linia into linea for PRODUSER, so the fragment works
                                // with either spelling.
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("LOTES", "LTDPROD") + sql + " AND PERIODO = '" + ejercicio + "' ;";
                            }
                            sql = sql.Replace("linia", "linea");
                            sql = sql.Replace("numero", "albaran");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("GESTION", "PRODUSER") + sql + " ;";

                            // The serial numbers are read from PRODUSER before the batch deletes
                            // it, and each one gets the COMPRAS UPDATE that clears its BAJA
                            // fields.
                            DB.SQLExec(" SELECT SERIE FROM " + DB.SQLDatabase("GESTION", "PRODUSER") + sql, ref dtPedidos);
                            foreach (DataRow row1 in dtPedidos.Rows)
                            {
                                sqlBorrado += " UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                                    " SET BAJA = '', CODEMP = '', FBAJA = NULL " +
                                    " WHERE SERIE = " + DB.SQLString(row1["SERIE"]) +
                                    " AND [ANY] = '" + ejercicio + "' ";
                            }
                            
                            break;
                        #endregion
                        #region Multiconfiguraciones desde DELETENET

                        case "MULTCONF":

                            // Splitting on '=' gives a fallback code only when the fragment has
                            // exactly one '='. For example, " WHERE codigo = 'C1'" gives " 'C1'",
                            // since TrimEnd keeps leading spaces. Fragments with more conditions
                            // leave asi empty.
                            string[] arrTmpCode = sql.Split(new char[] { '=' });

                            if (arrTmpCode.Length == 2)
                            {
                                asi = arrTmpCode[1].TrimEnd();
                            }
                            
                            StringBuilder sbq = new StringBuilder();
                            sbq.Append(" SELECT codigo FROM ");
                            sbq.Append(DB.SQLDatabase("OFFLINE", "MULTCONF"));
                            sbq.Append(sql);
                            
                            // Looks up the configuration code in OFFLINE MULTCONF with the same
                            // filter. When a row comes back, its codigo replaces the value taken
                            // from the split.
                            DB.SQLExec(sbq.ToString(), ref dtPedidos);
                            if (dtPedidos != null && dtPedidos.Rows.Count > 0)
                            {
                                asi = dtPedidos.Rows[0]["codigo"].ToString();
                            }

                            // Cargamos la configuración antes de borrarla
                            ca = new ConfComOffline(asi);

                            // Loading happens while the configuration rows still exist, because
                            // the batch that deletes them runs only after the switch. ca keeps
                            // this data for the scheduled-task deletion after execution.
                            ca._Load();
                            
                            // Besides the main MULTCONF delete, three OFFLINE configuration tables
                            // with the same filter are cleared.
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + sql + " ;";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("OFFLINE", "SUCURCONF") + sql + " ;";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("OFFLINE", "USERCONF") + sql + " ;";
                            break;
                        #endregion
                        #region Arqueo

                        case "ARQUEOS":
                            // After this rename the fragment filters on arqueo. D_ARQUEO rows are
                            // deleted, and the four TPV tables get ARQUEO reset to 0 instead of
                            // being deleted.
                            sql = sql.Replace("numero", "arqueo");
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("TPV", "D_ARQUEO") + sql + " ;";
                            sqlBorrado += " UPDATE " + DB.SQLDatabase("TPV", "C_ALBVEN") + " SET ARQUEO = 0 " + sql + " ;";
                            sqlBorrado += " UPDATE " + DB.SQLDatabase("TPV", "TIKETS") + " SET ARQUEO = 0 " + sql + " ;";
                            sqlBorrado += " UPDATE " + DB.SQLDatabase("TPV", "REPOSI") + " SET ARQUEO = 0 " + sql + " ;";
                            sqlBorrado += " UPDATE " + DB.SQLDatabase("TPV", "COB_PAGO") + " SET ARQUEO = 0 " + sql + " ;";
                            // CTRL_REPOS is filtered without the year condition, so that part is
                            // cut out, assuming lowercase "and ejercicio" comes before "and
                            // arqueo". For example, " WHERE empresa = '01' and ejercicio = 'X' and
                            // arqueo = 5" keeps " WHERE empresa = '01'", drops the space before
                            // "and", and appends " and arqueo = 5". If either text is missing,
                            // IndexOf gives -1 and Substring throws outside the inner try.
                            int posEje = sql.IndexOf("and ejercicio");
                            int posArq = sql.IndexOf("and arqueo");
                            sql = sql.Substring(0, posEje - 1) + " " + sql.Substring(posArq);
                            sqlBorrado += " UPDATE " + DB.SQLDatabase("OFFLINE", "CTRL_REPOS") + " SET ARQUEO = 0 " + sql + " ;";
                            sqlBorrado += " UPDATE " + DB.SQLDatabase("OFFLINE", "CTRL_REPOS") + " SET ARQUEO = 0 " + sql + " ;";

                            break;
                        #endregion
                        #region Pedidos internos eDI
                        // Internal order headers clear the detail, line and register tables with
                        // the received filter. PEDINT_D clears only the last two.
                        case "PEDINT_C":
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "PEDINT_D") + sql + " ;";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "PEDINT_LIN") + sql + " ;";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "PEDINT_REG") + sql + " ;";
                           
                            break;
                        case "PEDINT_D":
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "PEDINT_LIN") + sql + " ;";
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("COMUNES", "PEDINT_REG") + sql + " ;";
                           
                            break;

                        #endregion
                        #region Certificación
                        // The three certification tables below are cleared in FACTUCERT without
                        // checking whether that module is active. C_FACTUVEN checks it first and
                        // adds EJERCICIO.
                        case "VERIFAUTOR":
                            // factuceriza
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("FACTUCERT", "VERIFAUTOR") + sql + " ;";
                            break;

                        case "MOD140240A":
                            // factuceriza
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("FACTUCERT", "MOD140240A") + sql + " ;";
                            break;

                        case "MODELOS":
                            // factuceriza
                            sqlBorrado += " DELETE FROM " + DB.SQLDatabase("FACTUCERT", "MODELOS") + sql + " ;";
                            break;

                        case "C_FACTUVEN":
                            // factuceriza
                            if (EW_GLOBAL._ModuloActivo("FACTUCERT"))
                                sqlBorrado += " DELETE FROM " + DB.SQLDatabase("FACTUCERT", "FCFACTUVEN") + sql + " AND EJERCICIO = '" + ejercicio + "' ;";
                            break;

                        #endregion
                    }

                    // Only this try covers execution. A failing batch is logged as Fatal and the
                    // loop moves on to the next row; the switch and its SELECTs above are not
                    // covered.
                    try
                    {
                        // The whole batch goes to the database in one call: control text, main
                        // DELETE and every related statement. n receives the count reported by
                        // DB.SQLExec.
                        DB.SQLExec(sqlBorrado, out n);
                        
                        // A fresh log entry is built from datos for each outcome. n greater than
                        // zero is logged as traceability with the count and table name; zero or
                        // less becomes a warning that nothing matched.
                        Log_comoffDto logDto = logRepository.GetDto(datos);
                        logDto.TipoDato = tipoDatoDel;
                        if (n > 0)
                        {
                            logDto.Resultado = (byte)LogCarga.Trazabilidad;
                            logDto.Detalle = "Se han eliminado " + n + " registros en la tabla " + tabla +
                                " en el grupo destino. " + Environment.NewLine +
                                "Dichas eliminaciones se corresponden con datos eliminados en el grupo de empresa origen de los datos recibidos.";
                            logRepository.Insert(logDto);
                        }
                        else
                        {
                            logDto.Resultado = (byte)LogCarga.Advertencia;
                            logDto.Detalle = "No se han podido eliminar registros en la tabla " + tabla + " porque no existían " +
                                "los datos a eliminar en el grupo de empresa destino de la recepción de datos. " + Environment.NewLine +
                                "Dichas eliminaciones se corresponden con datos eliminados en el grupo de empresa origen de los datos recibidos.";
                            logRepository.Insert(logDto);
                        }
                    }
                    catch(Exception ex)
                    {
                        // The exception message is appended to the Fatal entry, and this row's
                        // deletions are abandoned.
                        Log_comoffDto logDto = logRepository.GetDto(datos);
                        logDto.TipoDato = tipoDatoDel;
                        logDto.Resultado = (byte)LogCarga.Fatal;
                        logDto.Detalle = "Se ha producido un error en la gestión de la tabla Deletenet. Se descartará este registro. Excepción: " + ex.Message;
                        logRepository.Insert(logDto);
                    }
                    
                    // Runs after the batch whether it succeeded or failed, since the inner catch
                    // swallows errors. ca is the configuration loaded in the MULTCONF case before
                    // its rows were deleted.
                    if(tabla == "MULTCONF")
                    {
                        //Borramos las tareas programadas asociadas a la configuración                        
                        TareasProgramadasOffline tps = new TareasProgramadasOffline(ca);
                        // The scheduled tasks are built from the loaded configuration and deleted.
                        // The label recorded next uses its code and name for the summary entry.
                        tps.Delete();
                        
                        tareasBorradas.Add(ca._Codigo + " - " + ca._Nombre);
                    }                    
                    
                }
                catch (OfflineUpAndDown.ChecksumDeleteNetException ex)
                {
                    // A checksum validation failure is logged as Fatal with its message. Only this
                    // row is discarded, and the loop continues with the next one.
                    Log_comoffDto logDto = logRepository.GetDto(datos);
                    logDto.TipoDato = tipoDatoDel;
                    logDto.Resultado = (byte)LogCarga.Fatal;
                    logDto.Detalle = "Se ha producido un error de validación de checksum de seguridad en la tabla Deletenet. Se descartará este registro. Excepción: " + ex.Message;
                    logRepository.Insert(logDto);
                }
            }

            // One summary entry lists each configuration whose tasks were deleted, one per line.
            // It carries tipoDatoDel from the last row read, which may not be a MULTCONF row.
            if (tareasBorradas.Count > 0)
            {
                Log_comoffDto logDto = logRepository.GetDto(datos);
                logDto.TipoDato = tipoDatoDel;
                logDto.Resultado = (byte)LogCarga.Trazabilidad;
                logDto.Detalle = "Eliminadas las siguientes tareas programadas de configuraciones de comunicaciones: ";
                
                foreach (string mst in tareasBorradas)
                {
                    logDto.Detalle += Environment.NewLine + mst;
                }
                                
                logRepository.Insert(logDto);                
            }
            
            // Reached for every file that existed, however many rows failed; per-row outcomes are
            // only in the log.
            return true;
        }
        #endregion
    }
}
