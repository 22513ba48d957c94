/*
 * Before an upload, this code copies related rows from the live databases into temporary staging
 * databases, so that documents travel together with their linked delivery notes, orders, deposits,
 * journal entries and entry side tables. Most treatments follow the same path. They read a staged
 * table named with the record's suffix, query the live table reached through DB.SQLDatabase for
 * matching rows, call ComprobarTablaTemporalSQL so the destination exists, and bulk-insert the
 * result. Journal-entry handling replaces the staged ASIENTOS rows with whole entries, maintains a
 * CTRL_ASIEN control table, and then pulls the dependent VAT, withholding, OTRASIEN and EOS rows.
 * The code also writes extra XML files with their communication-log entries and hands entry
 * references on for sending.
 */
using gardenix.offline.DataAccess.Repository;
using brinoria.db;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using static gardenix.offline.Negocio.Clases.OfflineUpAndDown;

namespace gardenix.offline.Negocio.Clases
{
    internal partial class OfflineUploader : OfflineUpAndDown
    {
        #region Tratamientos Especiales UPLOAD
        /// <summary>
        /// Does nothing when the record overwrites or its secondary database is not GESTION. Staged
        /// purchase delivery-note lines with DOC = 1 are matched to C_PEDICO/D_PEDICO, and lines
        /// with DOC = 3 to C_DEPCOM/D_DEPCOM. For each line, the referenced header and the line
        /// whose LINIA equals doc_lin are copied into the shared _ESPECIAL staging tables. For
        /// example, two staged lines (1 and 2) of order 7 give one header insert and two line
        /// inserts.
        /// </summary>
        private static void TratamientoEspecial_AlbaranesCompra(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            // CASO ESPECIAL: Además de tratar PEDICO_ESPECIAL y DEPCOM_ESPECIAL para todo el fichero, hay que relacionarlo con los pedidos que me llegan.
            if (!registro._Sobreescribir)
            {
                // This test uses the secondary database, while the invoice treatments below test
                // _DBPrincipal.
                if (registro._DBSecundaria == "GESTION")
                {
                    // 'Comprobar si hay pedidos de venta en el fichero de albaranes de compra, para los relacionamos. 
                    DataTable dtAlbaranes = new DataTable();
                    string lcListCampos = string.Empty;
                    // The keys have the form "empresa|doc_num". HashSet.Add returns false for a
                    // key already seen, which stops a header from being bulk-inserted twice in one
                    // call.
                    HashSet<string> lstPedidos = new HashSet<string>();
                    HashSet<string> lstDepcom = new HashSet<string>();
                    // DISTINCT on empresa, doc_num and doc_lin means a line referenced several
                    // times in the staged file is looked up once.
                    DB.SQLExec($" SELECT DISTINCT empresa, doc_num, doc_lin " +
                                $" FROM [{_cRaizDataBaseTemporal}GESTION].[dbo].[D_ALBCOM{registro._Sufijo}] WHERE DOC = 1 ", ref dtAlbaranes);
                    foreach (DataRow albaran in dtAlbaranes.Rows)
                    {
                        //  COMPROBAR EN LA CABECERA
                        DataTable dtPedico = new DataTable();
                        // Every delivery-note line of the same order runs this query again. The
                        // header is inserted into C_PEDICO_ESPECIAL only the first time it is found.
                        DB.SQLExec($" SELECT *  " +
                           $" FROM {DB.SQLDatabase("GESTION", "C_PEDICO")} " +
                           $" WHERE EMPRESA = {DB.SQLString(albaran.Field<string>("empresa"))} " +
                           $" AND NUMERO = {DB.SQLString(albaran.Field<string>("doc_num"))} ", ref dtPedico);
                        // Add is the last condition, so a document is marked as seen only when its
                        // header exists in the live table. A document whose header is missing is
                        // queried again for each of its lines.
                        if (dtPedico != null && dtPedico.Rows.Count > 0 && lstPedidos.Add(albaran.Field<string>("empresa") + "|" + albaran.Field<string>("doc_num")))
                        {
                            // The "_ESPECIAL" suffix replaces registro._Sufijo, so every record
                            // writes to the same C_PEDICO_ESPECIAL table rather than to a
                            // per-suffix table.
                            ComprobarTablaTemporalSQL(registro, "GESTION", "C_PEDICO", "_ESPECIAL");
                            InsertarDatosBulkMode(dtPedico, $"[{_cRaizDataBaseTemporal}GESTION].dbo.[C_PEDICO_ESPECIAL]");
                        }

                        //  COMPROBAR EN LAS LÍNEAS
                        DB.SQLExec($" SELECT *  " +
                           $" FROM {DB.SQLDatabase("GESTION", "D_PEDICO")} " +
                           $" WHERE EMPRESA = {DB.SQLString(albaran.Field<string>("empresa"))} " +
                           $" AND NUMERO = {DB.SQLString(albaran.Field<string>("doc_num"))} " +
                           $" AND LINIA = {DB.SQLString(albaran.Field<int>("doc_lin"))}", ref dtPedico);
                        // No dedup set applies to the line insert. Each row from the DISTINCT
                        // query names a different (empresa, doc_num, doc_lin), so each line is
                        // inserted once per call.
                        if (dtPedico != null && dtPedico.Rows.Count > 0)
                        {
                            ComprobarTablaTemporalSQL(registro, "GESTION", "D_PEDICO", "_ESPECIAL");
                            InsertarDatosBulkMode(dtPedico, $"[{_cRaizDataBaseTemporal}GESTION].dbo.[D_PEDICO_ESPECIAL]");
                        }
                    }

                    // The same pass runs again for DOC = 3, refilling dtAlbaranes, with deposits
                    // in place of orders.
                    DB.SQLExec($" SELECT DISTINCT empresa, doc_num, doc_lin " +
                               $" FROM [{_cRaizDataBaseTemporal}GESTION].[dbo].[D_ALBCOM{registro._Sufijo}] WHERE DOC = 3 ", ref dtAlbaranes);
                    foreach (DataRow albaran in dtAlbaranes.Rows)
                    {
                        //  COMPROBAR EN LA CABECERA
                        DataTable dtDepcom = new DataTable();
                        DB.SQLExec($" SELECT *  " +
                           $" FROM {DB.SQLDatabase("GESTION", "C_DEPCOM")} " +
                           $" WHERE EMPRESA = {DB.SQLString(albaran.Field<string>("empresa"))} " +
                           $" AND NUMERO = {DB.SQLString(albaran.Field<string>("doc_num"))} ", ref dtDepcom);
                        // lstDepcom is kept apart from lstPedidos, so an order and a deposit with
                        // the same company and number are each inserted once.
                        if (dtDepcom != null && dtDepcom.Rows.Count > 0 && lstDepcom.Add(albaran.Field<string>("empresa") + "|" + albaran.Field<string>("doc_num")))
                        {
                            ComprobarTablaTemporalSQL(registro, "GESTION", "C_DEPCOM", "_ESPECIAL");
                            InsertarDatosBulkMode(dtDepcom, $"[{_cRaizDataBaseTemporal}GESTION].dbo.[C_DEPCOM_ESPECIAL]");
                        }

                        //  COMPROBAR EN LAS LÍNEAS
                        DB.SQLExec($" SELECT *  " +
                           $" FROM {DB.SQLDatabase("GESTION", "D_DEPCOM")} " +
                           $" WHERE EMPRESA = {DB.SQLString(albaran.Field<string>("empresa"))} " +
                           $" AND NUMERO = {DB.SQLString(albaran.Field<string>("doc_num"))} " +
                           $" AND LINIA = {DB.SQLString(albaran.Field<int>("doc_lin"))}", ref dtDepcom);
                        if (dtDepcom != null && dtDepcom.Rows.Count > 0)
                        {
                            ComprobarTablaTemporalSQL(registro, "GESTION", "D_DEPCOM", "_ESPECIAL");
                            InsertarDatosBulkMode(dtDepcom, $"[{_cRaizDataBaseTemporal}GESTION].dbo.[D_DEPCOM_ESPECIAL]");
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Skipped when the record overwrites or its primary database is not GESTION. For each
        /// distinct company and number in the staged C_FACTUVEN, every live C_ALBVEN header whose
        /// FACTURA equals that invoice number is copied into C_ALBVEN_ESPECIAL. Only headers are
        /// copied, not delivery-note lines.
        /// </summary>
        private static void TratamientoEspecial_FacturasVenta(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            // CASO ESPECIAL: Además de tratar ALBVEN_ESPECIAL de manera general, hay que relacionarlo con los albaranes de venta que me llegan
            if (!registro._Sobreescribir)
            {
                if (registro._DBPrincipal == "GESTION")
                { //'Comprobar si hay albaranes de venta en el fichero de facturas de venta, pq los relacionamos. 
                    DataTable dtFacturas = new DataTable();
                    string lcListCampos = string.Empty;
                    // Because of DISTINCT, an invoice that appears on several staged rows triggers
                    // one lookup.
                    DB.SQLExec($" SELECT DISTINCT empresa, numero " +
                                $" FROM [{_cRaizDataBaseTemporal}GESTION].[dbo].[C_FACTUVEN{registro._Sufijo}]", ref dtFacturas);
                    foreach (DataRow factura in dtFacturas.Rows)
                    {
                        DataTable dtAlbaran = new DataTable();
                        DB.SQLExec($" SELECT *  " +
                           $" FROM {DB.SQLDatabase("GESTION", "C_ALBVEN")} " +
                           $" WHERE EMPRESA = {DB.SQLString(factura.Field<string>("empresa"))} " +
                           $" AND FACTURA = {DB.SQLString(factura.Field<string>("numero"))} ", ref dtAlbaran);
                        if (dtAlbaran != null && dtAlbaran.Rows.Count > 0)
                        {
                            ComprobarTablaTemporalSQL(registro, "GESTION", "C_ALBVEN", "_ESPECIAL");
                            InsertarDatosBulkMode(dtAlbaran, $"[{_cRaizDataBaseTemporal}GESTION].dbo.[C_ALBVEN_ESPECIAL]");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Works the same way as the sales version, but the match also requires PROVEEDOR. The same
        /// invoice number from two suppliers therefore pulls only each supplier's own delivery
        /// notes into C_ALBCOM_ESPECIAL.
        /// </summary>
        private static void TratamientoEspecial_FacturasCompra(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            // CASO ESPECIAL: Además de tratar ALBCOM_ESPECIAL de manera general, hay que relacionarlo con los albaranes de compra que me llegan
            if (!registro._Sobreescribir)
            {
                if (registro._DBPrincipal == "GESTION")
                { //'Comprobar si hay albaranes de compra en el fichero de facturas de compra, pq los relacionamos. 
                    DataTable dtFacturas = new DataTable();
                    string lcListCampos = string.Empty;
                    // The supplier is read together with company and number, because it is part of
                    // the match key in the C_ALBCOM lookup.
                    DB.SQLExec($" SELECT DISTINCT empresa, proveedor, numero " +
                                $" FROM [{_cRaizDataBaseTemporal}GESTION].[dbo].[C_FACTUCOM{registro._Sufijo}]", ref dtFacturas);
                    foreach (DataRow factura in dtFacturas.Rows)
                    {
                        DataTable dtAlbaran = new DataTable();
                        DB.SQLExec($" SELECT *  " +
                           $" FROM {DB.SQLDatabase("GESTION", "C_ALBCOM")} " +
                           $" WHERE EMPRESA = {DB.SQLString(factura.Field<string>("empresa"))} " +
                           $" AND PROVEEDOR = {DB.SQLString(factura.Field<string>("proveedor"))} " +
                           $" AND FACTURA = {DB.SQLString(factura.Field<string>("numero"))} ", ref dtAlbaran);
                        if (dtAlbaran != null && dtAlbaran.Rows.Count > 0)
                        {
                            ComprobarTablaTemporalSQL(registro, "GESTION", "C_ALBCOM", "_ESPECIAL");
                            InsertarDatosBulkMode(dtAlbaran, $"[{_cRaizDataBaseTemporal}GESTION].dbo.[C_ALBCOM_ESPECIAL]");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Creates the staging database if it is missing, then creates the staging table if it is
        /// missing. The table is made with SELECT INTO … WHERE 1 = 2, which copies the live table's
        /// columns but no rows. An existing table is left as is, so repeated inserts accumulate
        /// rows in it. For example, ("GESTION", "C_PEDICO", "_ESPECIAL") yields
        /// [&lt;root&gt;GESTION].dbo.[C_PEDICO_ESPECIAL].
        /// </summary>
        private static void ComprobarTablaTemporalSQL(RegistroTabRel registro, string tcDb, string tcTable, string tcSufijo = "")
        {
            if (!clsOfflineUtils.ExisteDatabaseOffline($"{_cRaizDataBaseTemporal}{tcDb}"))
            {
                CrearDataTable(tcDb, _cRaizDataBaseTemporal);
            }
            // A non-blank tcSufijo takes priority. A blank or whitespace value falls back to the
            // record's own suffix.
            string lcSufijo = !string.IsNullOrWhiteSpace(tcSufijo) ? tcSufijo : registro._Sufijo;
            string lctablaoffline = $"[{_cRaizDataBaseTemporal}{tcDb}].dbo.[{tcTable}{lcSufijo}]";
            if (!clsOfflineUtils.ExisteTablaOffline($"{lctablaoffline}"))
            {
                // SQL Server's SELECT INTO copies column definitions but not indexes or
                // constraints of the source table.
                DB.SQLExec($" Select * INTO {lctablaoffline} From {DB.SQLDatabase(tcDb, tcTable)} as A Where 1 = 2 ");
            }
        }

        /// <summary>
        /// Runs only when the secondary temporary table exists. Purchase series rows are copied
        /// whose SERIE equals the column named by registro._Compras. The join reads the secondary
        /// table from the secondary temporary database.
        /// </summary>
        private static void TratamientoEspecial_Compras(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            DataTable dtSecundaria = new DataTable();
            if (clsOfflineUtils.ExisteTablaOffline($"[{_cRaizDataBaseTemporal}{registro._DBSecundaria}].dbo.[{registro._TablaSecundaria}{registro._Sufijo}]"))
            {
                // The staging COMPRAS table uses the record's suffix, matching the destination of
                // the bulk insert below.
                ComprobarTablaTemporalSQL(registro, "COMUNES", "COMPRAS");
                DB.SQLExec($" SELECT A.*  " +
                            $" FROM {DB.SQLDatabase("COMUNES", "COMPRAS")} A " +
                            $" INNER JOIN [{_cRaizDataBaseTemporal}{registro._DBSecundaria}].dbo.[{registro._TablaSecundaria}{registro._Sufijo}] B " +
                            $" ON A.SERIE = B.{registro._Compras}", ref dtSecundaria);
                if (dtSecundaria != null && dtSecundaria.Rows.Count > 0)
                {
                    InsertarDatosBulkMode(dtSecundaria, $"[{_cRaizDataBaseTemporal}COMUNES].dbo.[COMPRAS{registro._Sufijo}]");
                }
            }

        }

        /// <summary>
        /// Replaces the staged ASIENTOS rows with every live line of each entry (EMPRESA, NUMERO)
        /// already present in staging, so a partly staged entry becomes complete. It then records
        /// the entries in the control table, and with tlForzar it upserts one CTRL_ASIEN row per
        /// line. TratamientoEspecialTablas runs at the end in every case, even when nothing was
        /// found.
        /// </summary>
        private static void TratamientoEspecial_Asientos(RegistroTabRel registro, OfflineDatosComunicaciones datos, bool tlForzar = false)
        {
            DataTable dtSecundaria = new DataTable();

            // The staged ASIENTOS table must exist before the query below joins against it.
            ComprobarTablaTemporalSQL(registro, "GESTION", "ASIENTOS");

            DB.SQLExec(
                                $" Select A.*  " +
                                $" From {DB.SQLDatabase("GESTION", "ASIENTOS")} as A" +
                                $"  Where Exists (" +
                                $"  Select C.*" +
                                $"  From {DB.SQLDatabase("GESTION", "ASIENTOS")} C" +
                                $"  Inner Join [{_cRaizDataBaseTemporal}GESTION].dbo.[ASIENTOS{registro._Sufijo}] B " +
                                $"  On C.EMPRESA=B.EMPRESA And C.NUMERO=B.NUMERO" +
                                $"  Where A.EMPRESA=C.EMPRESA And A.NUMERO=C.NUMERO" +
                                $" )"
                             , ref dtSecundaria);


            // When nothing matches, the staged table is left untouched and no control rows are
            // written.
            if (dtSecundaria != null && dtSecundaria.Rows.Count > 0)
            {
                // HAY QUE HACER UN DELETE PARA REEMPLAZARLA!!! 
                DB.SQLExec($"DELETE FROM [{_cRaizDataBaseTemporal}GESTION].dbo.[ASIENTOS{registro._Sufijo}] WHERE 1 = 1 ");
                // The DELETE just before this clears the staged table, so lines that were already
                // staged are not duplicated by this insert. Afterwards the table holds exactly the
                // live rows selected above.
                InsertarDatosBulkMode(dtSecundaria, $"[{_cRaizDataBaseTemporal}GESTION].dbo.[ASIENTOS{registro._Sufijo}]");


                // INICIO - [<001.0048>]  
                // Grabar los datos en la tabla de Control...
                if (!clsOfflineUtils.ExisteTablaOffline($"[{_cRaizDataBaseTemporal}OFFLINE].dbo.[CTRL_ASIEN{registro._Sufijo}]"))
                {
                    // The control table is created in the OFFLINE staging database. Its empty
                    // column structure is copied from CTRL_ASIEN in datos._BdOffline, not from
                    // DB.SQLDatabase.
                    if (!clsOfflineUtils.ExisteDatabaseOffline($"{_cRaizDataBaseTemporal}OFFLINE"))
                    {
                        CrearDataTable("OFFLINE", _cRaizDataBaseTemporal);
                    }
                    DB.SQLExec($" SELECT * INTO [{_cRaizDataBaseTemporal}OFFLINE].dbo.[CTRL_ASIEN{registro._Sufijo}] FROM [{datos._BdOffline}].dbo.[CTRL_ASIEN] WHERE 1 = 2");
                }
                #region MODIFICACIONES PARA CONTROL DE LAS TABLAS

                // Receives the full entries just staged, keyed as "GESTION!ASIENTOS", together
                // with the control table name and the record id.
                Actualizar_Tabla_Control(dtSecundaria, "GESTION!ASIENTOS",
                                                       "CTRL_ASIEN",
                                                       registro._ID,
                                                       datos);

                // [<009.0011>]
                if (tlForzar)
                {
                    // tlForzar is true when the call comes from TratamientoEspecial_Previsiones or
                    // TratamientoEspecial_CriterioCaja. The fiscal year stored in EJERCICIO comes
                    // from the global variable wc_any and is the same for every row.
                    string cCodigoEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
                    // An update changes only ORIGEN and MODIFIED. The origin is "CENTRAL" when
                    // datos._IsCentral is set, otherwise the branch name.
                    string cActualizarControl = $" Set ORIGEN = {(datos._IsCentral == true ? DB.SQLString("CENTRAL") : DB.SQLString(datos._Sucursal))}, " +
                                                $"MODIFIED = {DB.SQLString(DateTime.Now)}";

                    string lcOrigenInser = datos._IsCentral ? "CENTRAL" : datos._Sucursal;

                    foreach (DataRow asiento in dtSecundaria.Rows)
                    {
                        // A control row is identified by company, entry number, line and fiscal
                        // year. NUMERO and LINEA are read with Field<int>, which throws if the
                        // value is DBNull.
                        string cWhereControl = $" WHERE EMPRESA = {DB.SQLString(asiento.Field<string>("empresa"))}" +
                                                $" AND NUMERO = {DB.SQLString(asiento.Field<int>("numero"))}" +
                                                $" AND LINEA = {DB.SQLString(asiento.Field<int>("linea"))}" +
                                                $" AND EJERCICIO = {DB.SQLString(cCodigoEjercicio)}";

                        // A new control row gets a server-generated GUID, equal CREATED and
                        // MODIFIED timestamps from GETDATE(), and VISTA = 1.
                        string cInsertControl = $"(EMPRESA, NUMERO, LINEA, EJERCICIO, ORIGEN, IDTABREL, GUID_ID, CREATED, MODIFIED, VISTA) " +
                                                $"Values({DB.SQLString(asiento.Field<string>("empresa"))}, " +
                                                $"{DB.SQLString(asiento.Field<int>("numero"))}, " +
                                                $"{DB.SQLString(asiento.Field<int>("linea"))}, " +
                                                $"{DB.SQLString(cCodigoEjercicio)}, " +
                                                $"{DB.SQLString(lcOrigenInser)}, " +
                                                $"{DB.SQLString(registro._ID)}, " +
                                                $"NEWID(), " +
                                                $"GETDATE(), GETDATE(), cast(1 as bit))";

                        // Crear la BD y la tabla offline
                        ComprobarTablaTemporalSQL(registro, "OFFLINE", "CTRL_ASIEN");

                        // The IF EXISTS/ELSE runs as a single batch per line. A line already
                        // controlled for this fiscal year is updated, and any other line is
                        // inserted, so each key keeps at most one row when the table is filled
                        // only through this path.
                        DB.SQLExec($" IF EXISTS " + Environment.NewLine +
                                   $" ( SELECT NUMERO FROM [{_cRaizDataBaseTemporal}OFFLINE].dbo.[CTRL_ASIEN{registro._Sufijo}] {cWhereControl} ) " + Environment.NewLine +
                                   $" BEGIN " + Environment.NewLine +
                                   $" Update [{_cRaizDataBaseTemporal}OFFLINE].dbo.[CTRL_ASIEN{registro._Sufijo}] {cActualizarControl}{cWhereControl}" + Environment.NewLine +
                                   $" END " + Environment.NewLine +
                                   $" ELSE " + Environment.NewLine +
                                   $" BEGIN" + Environment.NewLine +
                                   $"Insert Into [{_cRaizDataBaseTemporal}OFFLINE].dbo.[CTRL_ASIEN{registro._Sufijo}] {cInsertControl} END ");
                    }
                }
                #endregion
                // FIN - [<001.0048>]  
            }
            // Runs whether or not entries were found, so the side tables are still gathered from
            // the secondary table.
            TratamientoEspecialTablas(registro);
        }

        /// <summary>
        /// For each non-blank column name configured on the record, pulls the matching rows of one
        /// side table: OTRASIEN, IVAREPER, IVASOPOR, IVA_EXEN, RETREPER, RETSOPOR and EOS. Each
        /// call is independent of the others.
        /// </summary>
        private static void TratamientoEspecialTablas(RegistroTabRel registro)
        {
            if (!string.IsNullOrWhiteSpace(registro._Otrasien))
            {
                TratamientoEspecial_ASI(registro, "OTRASIEN", registro._Otrasien);
            }
            if (!string.IsNullOrWhiteSpace(registro._Ivareper))
            {
                TratamientoEspecial_ASI(registro, "IVAREPER", registro._Ivareper);
            }
            if (!string.IsNullOrWhiteSpace(registro._Ivasopor))
            {
                TratamientoEspecial_ASI(registro, "IVASOPOR", registro._Ivasopor);
            }
            if (!string.IsNullOrWhiteSpace(registro._Iva_exen))
            {
                TratamientoEspecial_ASI(registro, "IVA_EXEN", registro._Iva_exen);
            }
            if (!string.IsNullOrWhiteSpace(registro._Retreper))
            {
                TratamientoEspecial_ASI(registro, "RETREPER", registro._Retreper);
            }
            if (!string.IsNullOrWhiteSpace(registro._Retsopor))
            {
                TratamientoEspecial_ASI(registro, "RETSOPOR", registro._Retsopor);
            }
            if (!string.IsNullOrWhiteSpace(registro._Eos))
            {
                TratamientoEspecial_ASI(registro, "EOS", registro._Eos);
            }
        }
        /// <summary>
        /// Acts only when the control table is CTRL_ASIEN; any other name does nothing. Replaces
        /// the staged control rows with all live control rows that share EMPRESA and NUMERO with a
        /// staged row.
        /// </summary>
        private static void ProcesoActualizarControlEspecial(
            RegistroTabRel registro, 
            string tcTablaControl, 
            OfflineDatosComunicaciones datos)
        {
            if (tcTablaControl == "CTRL_ASIEN")
            {
                //' Ir a buscar los datos de la tabla a procesar
                DataTable dtSecundaria = new DataTable();
                string lcListCampos = string.Empty;

                // ' Comprobar si existe
                ComprobarTablaTemporalSQL(registro, "OFFLINE", tcTablaControl);

                // DISTINCT is needed because several staged lines of one entry would otherwise
                // repeat the same live control row.
                DB.SQLExec(
                                   $" SELECT DISTINCT A.*  " +
                                   $" FROM {DB.SQLDatabase("OFFLINE", tcTablaControl)} A " +
                                   $" INNER JOIN [{_cRaizDataBaseTemporal}OFFLINE].dbo.[{tcTablaControl}{registro._Sufijo}] B " +
                                   $" ON A.EMPRESA=B.EMPRESA And A.NUMERO=B.NUMERO ", ref dtSecundaria);

                // ' Si tiene datos, hacer un Delete en la tabla real, y Hacer un Insert en la tabla de trabajo normal
                if (dtSecundaria != null && dtSecundaria.Rows.Count > 0)
                {
                    // Eliminar los datos de la canal sql para reemplazarlos
                    DB.SQLExec($"DELETE FROM [{_cRaizDataBaseTemporal}OFFLINE].dbo.[{tcTablaControl}{registro._Sufijo}] WHERE 1 = 1 ");
                    // The staged rows were deleted just before this insert. If the join found
                    // nothing, they are kept unchanged.
                    InsertarDatosBulkMode(dtSecundaria, $"[{_cRaizDataBaseTemporal}OFFLINE].dbo.[{tcTablaControl}{registro._Sufijo}]");
                }
            }
        }

        /// <summary>
        /// Resolves a side table from the staged secondary table through three joins. The innermost
        /// join finds the entries whose ASI equals the staged tcCampo value. The middle join
        /// collects every ASI of those entries, and the outer join takes the tcTabla rows with
        /// those ASI values. For example, OTRASIEN = 55 belongs to entry 100; entry 100 has ASI 55
        /// and 56, so the OTRASIEN rows for 55 and 56 are staged.
        /// </summary>
        private static void TratamientoEspecial_ASI(RegistroTabRel registro, string tcTabla, string tcCampo)
        {
            DataTable dtSecundaria = new DataTable();
            string lcListCampos = string.Empty;
            // 'Primero busco los asientos que vienen en el fichero a procesar y comprobar en GESTION q no están ya. 

            DB.SQLExec($" Select A.*  " +
                        $" From {DB.SQLDatabase("GESTION", tcTabla)} as a " +
                        $" Inner Join ( Select a.empresa, a.asi " +
                        $"             From {DB.SQLDatabase("GESTION", "ASIENTOS")} as a " +
                        $"             Inner Join ( Select b.empresa, b.numero " +
                        $"                          From [{_cRaizDataBaseTemporal}{registro._DBSecundaria}].dbo.{registro._TablaSecundaria}{registro._Sufijo} as a " +
                        $"                          Inner Join {DB.SQLDatabase("GESTION", "ASIENTOS")} b ON a.EMPRESA = b.EMPRESA And a.{tcCampo} = b.ASI " +
                        $"                        ) b ON a.EMPRESA = b.EMPRESA And a.NUMERO = b.NUMERO " +
                        $"           ) b ON a.EMPRESA = b.EMPRESA And a.ASI = b.ASI ", ref dtSecundaria);

            // ' Si tiene datos, hacer un insert en la tabla de trabajo normal
            if (dtSecundaria != null && dtSecundaria.Rows.Count > 0)
            {
                // The staging table is created only when rows were found, so an empty result
                // leaves no new table behind.
                ComprobarTablaTemporalSQL(registro, "GESTION", tcTabla);
                InsertarDatosBulkMode(dtSecundaria, $"[{_cRaizDataBaseTemporal}GESTION].dbo.[{tcTabla}{registro._Sufijo}]");
            }
        }

        /// <summary>
        /// Stages the live ASIENTOS lines whose ASI appears in the staged forecast table, then
        /// calls TratamientoEspecial_Asientos with tlForzar to widen them to whole entries and
        /// write control rows. Afterwards it stages the related VAT rows.
        /// </summary>
        private static void TratamientoEspecial_Previsiones(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            DataTable dtSecundaria = new DataTable();
            string lcListCampos = string.Empty;
            // Unlike the VAT step below, this query reads the staged secondary table without first
            // checking that it exists.
            DB.SQLExec(
                                $" Select A.*  " +
                                $" From {DB.SQLDatabase("GESTION", "ASIENTOS")} as A" +
                                $"  Where Exists (" +
                                $"  Select B.*" +
                                $"  From [{_cRaizDataBaseTemporal}{registro._DBSecundaria}].dbo.{registro._TablaSecundaria}{registro._Sufijo} as B" +
                                $"  Where A.EMPRESA=B.EMPRESA And A.ASI=B.ASI" +
                                $" )", ref dtSecundaria);

            // ' Si tiene datos, hacer un insert en la tabla de trabajo normal
            if (dtSecundaria != null && dtSecundaria.Rows.Count > 0)
            {
                ComprobarTablaTemporalSQL(registro, "GESTION", "ASIENTOS");
                // The insert must come before the call below, because TratamientoEspecial_Asientos
                // uses the staged ASIENTOS rows as the list of entries to expand.
                InsertarDatosBulkMode(dtSecundaria, $"[{_cRaizDataBaseTemporal}GESTION].dbo.[ASIENTOS{registro._Sufijo}]");
                // [<009.0011>]
                TratamientoEspecial_Asientos(registro, datos, true);
            }

            // Ahora los IVA que relacionan con las previsiones
            DataTable dtIVA = new DataTable();
            // Only the table name "PREVIS" selects input VAT (IVASOPOR). Any other secondary table
            // selects output VAT (IVAREPER).
            string lctabla = registro._TablaSecundaria == "PREVIS" ? "IVASOPOR" : "IVAREPER";

            // The VAT step runs only when the temporary secondary table for this suffix exists.
            // It loads the real VAT rows for the ASI values of the forecasts being sent.
            if (clsOfflineUtils.ExisteTablaOffline($"[{_cRaizDataBaseTemporal}{registro._DBSecundaria}].dbo.[{registro._TablaSecundaria}{registro._Sufijo}]"))
            {
                DB.SQLExec(
                                $" Select A.*  " +
                                $" From {DB.SQLDatabase("GESTION", lctabla)} as A" +
                                $"  Where Exists (" +
                                $"  Select B.*" +
                                $"  From [{_cRaizDataBaseTemporal}{registro._DBSecundaria}].dbo.{registro._TablaSecundaria}{registro._Sufijo} as B" +
                                $"  Where A.EMPRESA=B.EMPRESA And A.ASI = B.ASI" +
                                $" )", ref dtIVA);
                if (dtIVA != null && dtIVA.Rows.Count > 0)
                {
                    ComprobarTablaTemporalSQL(registro, "GESTION", lctabla);
                    // Rows go to the VAT staging table with the record's suffix. The table is
                    // created just before, when missing.
                    InsertarDatosBulkMode(dtIVA, $"[{_cRaizDataBaseTemporal}GESTION].dbo.[{lctabla}{registro._Sufijo}]");
                }
            }
        }

        /// <summary>
        /// Runs the cash-basis lookup three times, matching ASIENTOS.ASI against the ASI, ASI_IVA
        /// and ASIRECC columns in turn. Each call that finds rows reruns
        /// TratamientoEspecial_Asientos, including its TratamientoEspecialTablas step. After all
        /// three calls, staging holds the whole entries found through any of the columns.
        /// </summary>
        private static void TratamientoEspecial_CriterioCaja(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            TratamientoEspecial_CriterioCaja(registro, datos, "ASI");
            TratamientoEspecial_CriterioCaja(registro, datos, "ASI_IVA");
            TratamientoEspecial_CriterioCaja(registro, datos, "ASIRECC");
        }

        /// <summary>
        /// The column name in lcCampo is inserted into the SQL as B.&lt;lcCampo&gt;, so it must be
        /// a column of the staged secondary table.
        /// </summary>
        private static void TratamientoEspecial_CriterioCaja(RegistroTabRel registro, OfflineDatosComunicaciones datos, string lcCampo)
        {
            // 'Primero busco los asientos que vienen en el fichero a procesar y comprobar en GESTION q no están ya. 
            DataTable dtSecundaria = new DataTable();
            string lcListCampos = string.Empty;
            //' Comprobar si hay asiento en los ficheros y necesito trae también esos asientos.
            DB.SQLExec(
                            $" Select A.*  " +
                            $" From {DB.SQLDatabase("GESTION", "ASIENTOS")} as A" +
                            $"  Where Exists (" +
                            $"  Select B.*" +
                            $"  From [{_cRaizDataBaseTemporal}{registro._DBSecundaria}].dbo.{registro._TablaSecundaria}{registro._Sufijo} as B" +
                            $"  Where A.EMPRESA=B.EMPRESA And A.ASI=B.{lcCampo}" +
                            $" )", ref dtSecundaria);

            // ' Si tiene datos, hacer un insert en la tabla de trabajo normal
            if (dtSecundaria != null && dtSecundaria.Rows.Count > 0)
            {
                // Creating the table is needed only here, since the query above reads live
                // ASIENTOS and the staged secondary table only.
                ComprobarTablaTemporalSQL(registro, "GESTION", "ASIENTOS");
                InsertarDatosBulkMode(dtSecundaria, $"[{_cRaizDataBaseTemporal}GESTION].dbo.[ASIENTOS{registro._Sufijo}]");
                // [<009.0011>]
                TratamientoEspecial_Asientos(registro, datos, true);
            }
        }
        #endregion

        #region Procesar Datos en Memoria

        /// <summary>
        /// Only creates the database named by the prefix plus tcDB. No table is created here.
        /// </summary>
        private static void CrearDataTable(string tcDB, string tcArrelDB)
        {
            DB._DBCreate($"{tcArrelDB}{tcDB}");
        }

        /// <summary>
        /// Creates the staging database. If a folder named tcDB exists under TempFolderName, it
        /// also drops the staged secondary table and recreates it empty from the real table that
        /// clsOfflineUtils.ObtenerNombreBdReal resolves for _DBSecundaria.
        /// </summary>
        private static void CrearDataTable(string tcDB, string tcArrelDB, RegistroTabRel registro)
        {
            string lcDataBase = $"{tcArrelDB}{tcDB}";
            string lcFolder = Path.Combine(TempFolderName, tcDB);
            DB._DBCreate(lcDataBase);
            // The source table lives in the real database named for _DBSecundaria, not in tcDB.
            string lcBdReal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBSecundaria);
            if (Directory.Exists(lcFolder))
            {
                DB._DBCreate(lcDataBase);
                DB.SQLExec($"DROP TABLE IF EXISTS [{lcDataBase}].dbo.[{registro._TablaSecundaria}{registro._Sufijo}]");
                DB.SQLExec($"SELECT * INTO [{lcDataBase}].dbo.[{registro._TablaSecundaria}{registro._Sufijo}] FROM [{lcBdReal}].dbo.[{registro._TablaSecundaria}] WHERE 1 = 2");
            }
        }

        /// <summary>
        /// Bulk-copies dtDatos into the staged secondary table only when the tcDB folder exists
        /// under TempFolderName. Otherwise the rows are not written.
        /// </summary>
        private static void InsertarTablaBaseDatosBulk(string tcDB, string tcArrelDB, RegistroTabRel registro, DataTable dtDatos)
        {
            string lcDataBase = $"{tcArrelDB}{tcDB}";
            string lcFolder = Path.Combine(TempFolderName, tcDB);

            if (Directory.Exists(lcFolder))
            {
                // Without column mappings, SqlBulkCopy maps columns by position, so dtDatos must
                // have the same column order as the staged table.
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(DB.Conexion))
                {
                    bulkCopy.DestinationTableName = $"[{lcDataBase}].dbo.[{registro._TablaSecundaria}{registro._Sufijo}]";
                    bulkCopy.WriteToServer(dtDatos);
                }
            }
        }
        #endregion

        // INICIO - [<002.0565>]
        private static void GestionarXML_TablasTemporales(Dictionary<string, DataTable> dicTablas, OfflineDatosComunicaciones datos, string lcBd, ILog_comoffRepository logRepository)
        {
            // The progress text and bar advance once for the whole batch, before any file is
            // written.
            _TextStepDetalle = "Generando ficheros XML adicionales";
            _TextStepProgreso = _TextStepDetalle;
            _PorcenProgreso = IncrementarBarraProgreso();
            // Tables that are null or empty produce neither a file nor a log entry.
            foreach (KeyValuePair<string, DataTable> tablaTemporal in dicTablas)
            {
                if (tablaTemporal.Value != null && tablaTemporal.Value.Rows.Count > 0)
                {
                    // Each file is named after the dictionary key and written to
                    // datos._PathFolderInicial in XML format.
                    ConvertIndividualFile(tablaTemporal.Value, Path.Combine(datos._PathFolderInicial), tablaTemporal.Key, FormatoExportacion.XML);

                    //Generar el log con el valor del error capturado
                    gardenix.offline.DataAccess.Dto.Log_comoffDto logComoffDto = logRepository.GetDto(datos);
                    // Every log entry written by this method is marked with type "01" and result
                    // 1.
                    logComoffDto.TipoDato = "01";
                    logComoffDto.Resultado = 1;
                    // For keys containing "DELETENET", the rows are grouped by their "tabla"
                    // column and one log entry is written per table name. For example, rows A, A,
                    // B produce "2 registros en la tabla A" and "1 registros en la tabla B".
                    if (tablaTemporal.Key.Contains("DELETENET"))
                    {
                        //Control para que las tablas no se repitan en el LOG de Comunicaciones
                        tablaTemporal.Value.DefaultView.Sort = "tabla ASC";
                        // Sorting through DefaultView.ToTable gives a sorted copy, so rows of the
                        // same table are next to each other.
                        DataTable dtSortedUsingDefaultView = tablaTemporal.Value.DefaultView.ToTable();

                        if (dtSortedUsingDefaultView.Rows.Count > 0)
                        {
                            List<string> tablas = new List<string>();

                            //Generación del LOG para todos los registos del Fichero XML
                            foreach (DataRow dtrowDel in dtSortedUsingDefaultView.Rows)
                            {
                                // The tablas list holds the names already logged, so the first
                                // occurrence of each name writes the entry and later rows of that
                                // name are skipped.
                                if (!tablas.Contains(dtrowDel["tabla"]))
                                {
                                    // The filter quotes the name with DB.SQLString, so the match
                                    // is exact and the count includes every row of that table.
                                    DataRow[] rows = dtSortedUsingDefaultView.Select("tabla =" + DB.SQLString(dtrowDel["tabla"]));
                                    if (rows.Length > 0)
                                    {
                                        logComoffDto.Detalle = $"Se han eliminado " + rows.Length +
                                            $" registros en la tabla " + dtrowDel["tabla"].ToString().Trim() +
                                            $". " + Environment.NewLine + "Dichas eliminaciones se corresponden con datos eliminados en el grupo de empresa origen de los datos.";

                                        // The same DTO instance is inserted again for each table;
                                        // only Detalle changes between inserts.
                                        logRepository.Insert(logComoffDto);
                                        tablas.Add(dtrowDel["tabla"].ToString());
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Every other key gets a single entry naming the key, whatever its row
                        // count.
                        logComoffDto.Detalle = "Se han incluido datos nuevos en el fichero de comunicaciones. (" + tablaTemporal.Key + $")";

                        logRepository.Insert(logComoffDto);
                    }
                }   
            }
        }
        // FIN - [<002.0565>]

        private static void TratamientoEspecial_EnvioAsientos(RegistroTabRel registro,
                                                               DataRow itemRow,
                                                               DataRow row,
                                                               ref DataTable dtAsientos,
                                                               ref DataTable dtOtrasien,
                                                               ref DataTable dtEos)
        {
            string asicod = string.Empty;
            string ejecod = string.Empty;
            string lcEmpresa = string.Empty;
            string lcTipoIvaOrigen = string.Empty;
            Dictionary<string, string> cCampos = new Dictionary<string, string>();
            // Only the listed document keys gather entry references; any other key does nothing.
            // For each of the Asientos, Otrasien and Eos columns, the record must configure the
            // column and itemRow must carry a non-blank value. A DBNull value becomes an empty
            // string and is skipped.
            switch (registro._Clave)
            {
                case "C_PRESUV":
                case "C_PEDIVE":
                case "C_ALBDEP":
                case "C_ALBVEN":
                case "FACTURAS":
                case "C_PEDICO":
                case "C_DEPCOM":
                case "C_ALBCOM":
                case "FACTURAC":
                case "C_TRANSDUA":
                    if (registro._Asientos != "" &&
                            !string.IsNullOrEmpty(itemRow["asientos"].ToString().Trim()))
                    {
                        // cCampos is shared by the three blocks, so by the Eos call it may also
                        // hold the Asientos and Otrasien keys. The last argument tells
                        // RegistroEspecial_Asientos_Envio which key belongs to the table being
                        // filled.
                        cCampos.Add("Asientos", itemRow["asientos"].ToString().Trim());
                        RegistroEspecial_Asientos_Envio(cCampos, "ASIENTOS", row, ref dtAsientos, "Asientos");
                    }

                    if (registro._Otrasien != "" &&
                        !string.IsNullOrEmpty(itemRow["otrasien"].ToString().Trim()))
                    {
                        cCampos.Add("Otrasien", itemRow["otrasien"].ToString().Trim());
                        // Each key is added at most once per call, so Dictionary.Add never meets a
                        // duplicate key here.
                        RegistroEspecial_Asientos_Envio(cCampos, "ASIENTOS", row, ref dtOtrasien, "Otrasien");
                    }

                    if (registro._Eos != "" &&
                       !string.IsNullOrEmpty(itemRow["eos"].ToString().Trim()))
                    {
                        cCampos.Add("Eos", itemRow["eos"].ToString().Trim());
                        // EOS references are collected into dtEos, a table kept apart from the
                        // main and OTRASIEN entry tables.
                        RegistroEspecial_Asientos_Envio(cCampos, "ASIENTOS", row, ref dtEos, "Eos");
                    }

                    break;
            }
        }
    }
}
