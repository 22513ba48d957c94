/*
 * Moves one table's downloaded rows from the temporary databases (named `_cRaizDataBaseTemporal`
 * plus the logical database name) into the real database. It can update rows that already exist,
 * and it inserts rows that are missing. A principal-side call (`tlAuxiliar` false) stages
 * `_Principal` and leaves its new rows in `_InsertPrin`. A secondary-side call stages
 * `_Secundaria` and first trims it so that only rows tied to the related principal rows remain.
 * With `_Sobreescribir` false, that trimming reads the principal call's `_InsertPrin`, and it is
 * skipped when that table does not exist. Each write is reported through `RegistroDatosRecepcion`,
 * and progress goes into the shared `OfflineUpAndDown` static fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using gardenix.offline.DataAccess.Repository;
using brinoria.db;

namespace gardenix.offline.Negocio.Clases
{
    internal partial class OfflineDownloader : OfflineUpAndDown
    {
        /// <summary>
        /// Returns true when at least one real row was updated or inserted, and also returns true
        /// straight away for ASIENTOS when no principal database is set. Otherwise it returns
        /// false, including when the staged table produced nothing to write.
        /// </summary>
        private static bool ActualizarDatosRecepcion(OfflineDatosComunicaciones datos, RegistroTabRel registro, gardenix.offline.DataAccess.Repository.ILog_comoffRepository logRepository, bool tlAuxiliar = false)
        {
            // All the SQL fragments are built as text. `cIndicesSecun` and `cInner` are join
            // conditions between alias a (the real or principal side) and alias b (the staged
            // side). `cTablaOriginal` names the staged source table, and `cTablaInsert` names the
            // scratch table of rows still to insert.
            string cIndicesSecun = string.Empty, cTablaSecun = string.Empty, cTablaPrive = string.Empty,
                cDBSecun = string.Empty, cDBPrive = string.Empty,
                cCampos = string.Empty, cCamposInner = string.Empty, cCamposSet = string.Empty, cTablaOriginal = string.Empty, cInner = string.Empty, cTablaInsert = string.Empty,
                cWhereInsert = string.Empty, cDBNombreReal = string.Empty, cSql = string.Empty, cTablaAux = string.Empty;

            // This becomes true once the UPDATE or the INSERT below has touched any row.
            bool tlFinalizado = false;
            // The auxiliary branch works on the secondary table of the relation. The else branch
            // works on the principal table with the same later steps.
            if (tlAuxiliar)
            {
                cDBSecun = registro._DBSecundaria;
                cTablaAux = registro._TablaSecundaria + registro._Sufijo;
                cTablaSecun = registro._TablaSecundaria;
                // `cTablaAux` is the table name plus `_Sufijo`, and the field lists come from that
                // table. The index join condition below uses the plain table name instead.
                cCampos = ObtenerCamposSelect(cDBSecun, cTablaAux, string.Empty, false);
                cCamposInner = ObtenerCamposSelect(cDBSecun, cTablaAux, "b.", true);
                cCamposSet = ObtenerCamposSet(cDBSecun, cTablaAux);

                // This is the a/b equality condition on the secondary table's index fields. It
                // matches staged rows to real rows for the UPDATE and the INSERT test.
                cIndicesSecun = OfflineUpAndDown.ObtenerCamposIndices(cDBSecun, cTablaSecun, false, true);
                // Secondary rows are staged in `_Secundaria`, and the rows still to insert are
                // collected in `_InsertSecun`.
                cTablaOriginal = "_Secundaria";
                cTablaInsert = "_InsertSecun";
                // With no principal database there is no relation to filter by, so only the two
                // table cases below apply and everything else goes directly to writing.
                if (string.IsNullOrWhiteSpace(registro._DBPrincipal))
                {
                    switch (registro._TablaSecundaria)
                    {
                        // ASIENTOS without a principal database is not written at all, and the
                        // method reports success anyway.
                        case "ASIENTOS":
                            return true;
                        case "CTRL_PARCO":
                            #region TratamientoEspecialCTRL_PARCO()
                            // For CTRL_PARCO, the staged rows are collapsed to one row per
                            // empresa, numero, linia and ejercicio.
                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");

                            // Each group keeps the MAX of origen, guid_id, idtabrel, created and
                            // modified. The rebuilt `_Secundaria` therefore holds only these nine
                            // columns. For example, two staged rows for the same key with modified
                            // values 1 and 5 become one row with MODIFIED 5.
                            cSql = $@" SELECT empresa, numero, linia, ejercicio, MAX(origen) AS ORIGEN, MAX(guid_id) AS GUID_ID, MAX(idtabrel) AS IDTABREL, MAX(created) AS CREATED, MAX(modified) AS MODIFIED" +
                                $@"  into [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] " +
                                $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] " +
                                $@" GROUP BY empresa, numero, linia, ejercicio ";
                            DB.SQLExec(cSql);

                            // SELECT INTO needs a target table that does not exist yet. So the
                            // result is parked in `_Especial`, `_Secundaria` is dropped, and then
                            // it is recreated from `_Especial`. Every filter below repeats this
                            // pattern.
                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria]");

                            cSql = $@" SELECT * INTO [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] " +
                                   $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] ";
                            DB.SQLExec(cSql);

                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                            #endregion TratamientoEspecialCTRL_PARCO()
                            break;
                    }
                    // This skips the relation-based filtering, because there is no principal table
                    // to relate to.
                    goto GrabarFinalizado;
                }

                cDBPrive = registro._DBPrincipal;
                cTablaPrive = registro._TablaPrincipal;
                // This builds the join condition between the principal table (a) and the secondary
                // table (b) from `_Relacion` and `_Clave`. When it comes back blank, the index
                // fields of the principal table are used instead.
                cInner = OfflineUpAndDown.ObtenerInnerOn(cDBPrive, cDBSecun, cTablaPrive, cTablaSecun, registro._Relacion, registro._Clave, datos, logRepository, false);
                if (string.IsNullOrWhiteSpace(cInner))
                    cInner = OfflineUpAndDown.ObtenerCamposIndices(cDBSecun, cTablaPrive, false, true);
                // Without overwrite, secondary rows are kept only when they relate to principal
                // rows that were newly inserted or that already exist in the real database. After
                // the filter, control jumps to writing.
                if (!registro._Sobreescribir)
                {
                    // `_InsertPrin` is created by the principal-side call. If it is not there,
                    // `_Secundaria` is written unfiltered.
                    if (!clsOfflineUtils.ExisteTablaOffline($@"[{_cRaizDataBaseTemporal}{cDBPrive}].dbo.[_InsertPrin]"))
                        goto GrabarFinalizado;

                    // This takes the text before the first '=' of the join condition, which is the
                    // left operand of its first equality. For example, "a.EMPRESA = b.EMPRESA AND
                    // a.NUMERO = b.NUMERO" gives "a.EMPRESA". The condition must contain '=' or
                    // Substring throws.
                    cWhereInsert = cInner.Trim();
                    cWhereInsert = cWhereInsert.Substring(0, cWhereInsert.IndexOf('='));

                    // The document detail tables hand their staged rows to the
                    // `TratamientoEspecial_*` routines, and they pass the overwrite flag on.
                    // Delivery-note tables also run the order and deposit routines, and they run
                    // the invoice routine only when `_Clave` is the matching invoice key.
                    switch (registro._TablaSecundaria)
                    {
                        case "D_PEDIVE":
                            TratamientoEspecial_PedidosVenta(cDBSecun, registro._Sobreescribir);
                            break;
                        case "D_PEDICO":
                            TratamientoEspecial_PedidosCompra(cDBSecun, registro._Sobreescribir);
                            break;
                        case "D_ALBDEP":
                            TratamientoEspecial_PedidosVenta(cDBSecun, registro._Sobreescribir);
                            TratamientoEspecial_DepositosVenta(cDBSecun, registro._Sobreescribir);
                            break;
                        case "D_DEPCOM":
                            TratamientoEspecial_PedidosCompra(cDBSecun, registro._Sobreescribir);
                            TratamientoEspecial_DepositosCompra(cDBSecun, registro._Sobreescribir);
                            break;
                        case "D_ALBVEN":
                            TratamientoEspecial_PedidosVenta(cDBSecun, registro._Sobreescribir);
                            TratamientoEspecial_DepositosVenta(cDBSecun, registro._Sobreescribir);
                            TratamientoEspecial_AlbaranesVenta(cDBSecun, registro._Sobreescribir);
                            if (registro._Clave == "FACTURAS")
                                TratamientoEspecial_FacturasVenta(cDBSecun, registro._Sobreescribir);
                            break;
                        case "D_ALBCOM":
                            TratamientoEspecial_PedidosCompra(cDBSecun, registro._Sobreescribir);
                            TratamientoEspecial_DepositosCompra(cDBSecun, registro._Sobreescribir);
                            TratamientoEspecial_AlbaranesCompra(cDBSecun, registro._Sobreescribir);
                            if (registro._Clave == "FACTURAC")
                                TratamientoEspecial_FacturasCompra(cDBSecun, registro._Sobreescribir);
                            break;
                        case "ASIENTOS":
                            #region TratamientoEspecial_ASIENTOS()
                            // The column of the principal table that holds the ASIENTOS number
                            // depends on the relation `_ID`: 285 uses ASI_TRANS, 286 uses ASI_DUA,
                            // and any other ID uses ASI.
                            string cFieldAsiento = "ASI";
                            switch (registro._ID)
                            {
                                case 285: cFieldAsiento = "ASI_TRANS"; break;
                                case 286: cFieldAsiento = "ASI_DUA"; break;
                            }
                            // For invoices, the staged entries are matched against the real
                            // principal table on ASI rather than against the newly inserted rows.
                            // As a result, entries belonging to invoices that already exist are
                            // kept as well.
                            if (registro._Clave == "FACTURAS" || registro._Clave == "FACTURAC")
                            {
                                cDBNombreReal = clsOfflineUtils.ObtenerNombreBdReal(cDBPrive);
                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                                // The inner DISTINCT query finds each (empresa, numero) entry that
                                // has at least one line whose ASI matches. The outer join then
                                // keeps every line of those entries. A whole entry survives even
                                // if only one of its lines matched.
                                cSql = $@"SELECT a.* into [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] " +
                                                        $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] a " +
                                                        $@" INNER JOIN (" +
                                                        $@" SELECT DISTINCT b.empresa, b.numero " +
                                                        $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] b " +
                                                        $@" INNER JOIN [{cDBNombreReal}].dbo.[{cTablaPrive}] a ON A.EMPRESA = B.EMPRESA And A.ASI = B.ASI " +
                                                        $@" ) b " +
                                                        $@" ON A.EMPRESA = B.EMPRESA AND A.numero = B.numero ";
                                DB.SQLExec(cSql);
                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria]");
                                cSql = $@" SELECT * INTO [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] " +
                                       $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] ";
                                DB.SQLExec(cSql);

                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                            }
                            else
                            {
                            // Outside invoices, an entry survives only when its ASI appears in the
                            // chosen field of a principal row that was just inserted
                            // (`_InsertPrin`).
                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                            cSql = $@"SELECT a.* into [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] " +
                                             $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] a " +
                                            $@" INNER JOIN (" +
                                            $@" SELECT DISTINCT b.empresa, b.numero " +
                                            $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] b " +
                                            $@" INNER JOIN [{_cRaizDataBaseTemporal}{cDBPrive}].dbo.[_InsertPrin] a ON A.EMPRESA = B.EMPRESA And A.{cFieldAsiento} = B.ASI " +
                                            $@" ) b " +
                                            $@" ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ";
                            DB.SQLExec(cSql);
                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria]");

                            cSql = $@" SELECT * INTO [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] " +
                                   $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] ";
                            DB.SQLExec(cSql);

                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                            }
                            // The filtered `_Secundaria` is passed to `ImportarAsientos`, which
                            // then runs before the generic update and insert below.
                            ImportarAsientos(datos, registro, logRepository, "_Secundaria");
                            #endregion TratamientoEspecial_ASIENTOS()
                            break;
                        // Deliveries keep the lines of a delivery note when its ALBARAN matches a
                        // principal NUMERO. LETRA takes part in the match only for FACTURAS, so
                        // under FACTURAC the letter is ignored.
                        case "ENTREGAS":
                            if (registro._Clave == "FACTURAS" || registro._Clave == "FACTURAC")
                            {
                                #region TratamientoESpecial_ENTREGAS
                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                                // Under invoice keys, the match is made against the newly inserted
                                // principal rows in `_InsertPrin`.
                                cSql = $@"SELECT a.* into [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] " +
                                              $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] a " +
                                              $@" INNER JOIN (" +
                                              $@" SELECT b.empresa, b.albaran, b.letra " +
                                              $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] b " +
                                              $@" INNER JOIN [{_cRaizDataBaseTemporal}{cDBPrive}].dbo.[_InsertPrin] a ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.ALBARAN {(registro._Clave == "FACTURAS" ? " AND A.LETRA = B.LETRA " : "")} " +
                                              $@" ) b " +
                                              $@" ON A.EMPRESA = B.EMPRESA AND A.ALBARAN = B.ALBARAN {(registro._Clave == "FACTURAS" ? " AND A.LETRA = B.LETRA " : "")}";
                                DB.SQLExec(cSql);
                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria]");
                                cSql = $@" SELECT * INTO [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] " +
                                       $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] ";
                                DB.SQLExec(cSql);

                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                                #endregion TratamientoESpecial_ENTREGAS
                            }
                            else
                            {
                                #region TratamientoESpecial_ENTREGAS
                                // Under other keys, the match is made against the real principal
                                // table on empresa, albaran and letra, so deliveries of documents
                                // that already exist are also kept.
                                cDBNombreReal = clsOfflineUtils.ObtenerNombreBdReal(cDBPrive);
                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                                cSql = $@"SELECT a.* into [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] " +
                                              $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] a " +
                                              $@" INNER JOIN (" +
                                              $@" SELECT b.empresa, b.albaran, b.letra " +
                                              $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] b " +
                                              $@" INNER JOIN [{cDBNombreReal}].dbo.[{cTablaPrive}] a ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.ALBARAN AND A.LETRA = B.LETRA " +
                                              $@" ) b " +
                                              $@" ON A.EMPRESA = B.EMPRESA AND A.ALBARAN = B.ALBARAN AND A.LETRA = B.LETRA ";
                                DB.SQLExec(cSql);
                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria]");
                                cSql = $@" SELECT * INTO [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] " +
                                       $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] ";
                                DB.SQLExec(cSql);

                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                                #endregion TratamientoESpecial_ENTREGAS
                            }
                            break;
                        case "ENTRE_PR":
                        case "ENTRE_PV":
                            #region TratamientoESpecial_ENTRE_PR/PV
                            // ENTRE_PR and ENTRE_PV share this filter. Staged rows are kept when a
                            // real principal row has the same empresa, numero and letra.
                            cDBNombreReal = clsOfflineUtils.ObtenerNombreBdReal(cDBPrive);
                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                            cSql = $@"SELECT a.* into [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] " +
                                          $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] a " +
                                          $@" INNER JOIN (" +
                                          $@" SELECT b.empresa, b.numero, b.letra " +
                                          $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] b " +
                                          $@" INNER JOIN [{cDBNombreReal}].dbo.[{cTablaPrive}] a ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO AND A.LETRA = B.LETRA " +
                                          $@" ) b " +
                                          $@" ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.LETRA ";
                            DB.SQLExec(cSql);
                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria]");
                            cSql = $@" SELECT * INTO [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] " +
                                   $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] ";
                            DB.SQLExec(cSql);

                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                            #endregion TratamientoESpecial_ENTRE_PR/PV
                            break;
                        default:
                            // Invoices keep secondary rows related through `cInner` to a real
                            // principal row. The surviving rows are then re-selected from
                            // `_Secundaria` by matching `cIndicesSecun`.
                            if (registro._Clave == "FACTURAS" || registro._Clave == "FACTURAC")
                            {
                                #region InnerCerrarFacturas : Lo tengo que montar con nombres de tablas reales para evitar bloqueos por alias
                                cDBNombreReal = clsOfflineUtils.ObtenerNombreBdReal(cDBPrive);
                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                                // The region note says real database names are used here instead
                                // of the temporary alias, to avoid locks.
                                cSql = $@"SELECT a.* into [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] " +
                                              $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] a " +
                                              $@" INNER JOIN (" +
                                              $@" SELECT b.* " +
                                              $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] b " +
                                              $@" INNER JOIN [{cDBNombreReal}].dbo.[{cTablaPrive}] a ON {cInner} " +
                                              $@" ) b " +
                                              $@" ON {cIndicesSecun}";
                                DB.SQLExec(cSql);
                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria]");
                                cSql = $@" SELECT * INTO [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] " +
                                       $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] ";
                                DB.SQLExec(cSql);

                                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                                #endregion InnerCerrarFacturas
                            }
                            else
                            {
                                // Other cases remove every staged secondary row that has no
                                // related row in `_InsertPrin`. The LEFT JOIN leaves the a-side
                                // column from `cWhereInsert` null when there is no match. This
                                // test only finds unmatched rows when that column belongs to alias
                                // a.
                                cSql = $@" DELETE FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] " +
                                       $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] b " +
                                       $@" LEFT JOIN [{_cRaizDataBaseTemporal}{cDBPrive}].dbo.[_InsertPrin] a " +
                                       $@" ON {cInner} WHERE {cWhereInsert} is null ";
                                DB.SQLExec(cSql);
                            }
                            break;
                    }

                    // This skips the overwrite-only filtering that follows.
                    goto GrabarFinalizado;
                }

                // With overwrite, the same document routines run, but ASIENTOS and invoice
                // ENTREGAS are filtered against all downloaded principal rows (`_Principal`)
                // rather than only the inserted ones. Other tables are left unfiltered.
                switch (registro._TablaSecundaria)
                {
                    case "D_PEDIVE":
                        TratamientoEspecial_PedidosVenta(cDBSecun, registro._Sobreescribir);
                        break;
                    case "D_PEDICO":
                        TratamientoEspecial_PedidosCompra(cDBSecun, registro._Sobreescribir);
                        break;
                    case "D_ALBDEP":
                        TratamientoEspecial_PedidosVenta(cDBSecun, registro._Sobreescribir);
                        TratamientoEspecial_DepositosVenta(cDBSecun, registro._Sobreescribir);
                        break;
                    case "D_DEPCOM":
                        TratamientoEspecial_PedidosCompra(cDBSecun, registro._Sobreescribir);
                        TratamientoEspecial_DepositosCompra(cDBSecun, registro._Sobreescribir);
                        break;
                    case "D_ALBVEN":
                        TratamientoEspecial_PedidosVenta(cDBSecun, registro._Sobreescribir);
                        TratamientoEspecial_DepositosVenta(cDBSecun, registro._Sobreescribir);
                        TratamientoEspecial_AlbaranesVenta(cDBSecun, registro._Sobreescribir);
                        if (registro._Clave == "FACTURAS")
                            TratamientoEspecial_FacturasVenta(cDBSecun, registro._Sobreescribir);
                        break;
                    case "D_ALBCOM":
                        TratamientoEspecial_PedidosCompra(cDBSecun, registro._Sobreescribir);
                        TratamientoEspecial_DepositosCompra(cDBSecun, registro._Sobreescribir);
                        TratamientoEspecial_AlbaranesCompra(cDBSecun, registro._Sobreescribir);
                        if (registro._Clave == "FACTURAC")
                            TratamientoEspecial_FacturasCompra(cDBSecun, registro._Sobreescribir);
                        break;
                    case "ASIENTOS":
                        #region TratamientoEspecial_ASIENTOS()
                        // This uses the same mapping as the non-overwrite case: 285 uses
                        // ASI_TRANS, 286 uses ASI_DUA, and any other `_ID` uses ASI.
                        string lcFieldAsiento = "ASI";
                        switch (registro._ID)
                        {
                            case 285: lcFieldAsiento = "ASI_TRANS"; break;
                            case 286: lcFieldAsiento = "ASI_DUA"; break;
                        }
                        DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                        // Whole entries (empresa, numero) are kept when any of their lines has an
                        // ASI that appears in the chosen field of a staged principal row.
                        cSql = $@"SELECT a.* into [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] " +
                                         $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] a " +
                                        $@" INNER JOIN (" +
                                        $@" SELECT DISTINCT b.empresa, b.numero " +
                                        $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] b " +
                                        $@" INNER JOIN [{_cRaizDataBaseTemporal}{cDBPrive}].dbo.[_Principal] a ON A.EMPRESA = B.EMPRESA And A.{lcFieldAsiento} = B.ASI " +
                                        $@" ) b " +
                                        $@" ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ";
                        DB.SQLExec(cSql);
                        DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria]");
                        cSql = $@" SELECT * INTO [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] " +
                               $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] ";
                        DB.SQLExec(cSql);

                        DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                        ImportarAsientos(datos, registro, logRepository, "_Secundaria");
                        #endregion TratamientoEspecial_ASIENTOS()
                        break;
                    // ENTREGAS is filtered only under invoice keys. Under other keys,
                    // `_Secundaria` is written as downloaded.
                    case "ENTREGAS":
                        if (registro._Clave == "FACTURAS" || registro._Clave == "FACTURAC")
                        {
                            #region TratamientoESpecial_ENTREGAS
                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                            // This matches ALBARAN to the principal NUMERO, and adds LETRA only
                            // for FACTURAS, as in the non-overwrite case, but here it reads the
                            // full `_Principal`.
                            cSql = $@"SELECT a.* into [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] " +
                                          $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] a " +
                                          $@" INNER JOIN (" +
                                          $@" SELECT b.empresa, b.albaran, b.letra " +
                                          $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] b " +
                                          $@" INNER JOIN [{_cRaizDataBaseTemporal}{cDBPrive}].dbo.[_Principal] a ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.ALBARAN {(registro._Clave == "FACTURAS" ? " AND A.LETRA = B.LETRA " : "")} " +
                                          $@" ) b " +
                                          $@" ON A.EMPRESA = B.EMPRESA AND A.ALBARAN = B.ALBARAN {(registro._Clave == "FACTURAS" ? " AND A.LETRA = B.LETRA " : "")}";
                            DB.SQLExec(cSql);
                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria]");
                            cSql = $@" SELECT * INTO [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Secundaria] " +
                                   $@" FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial] ";
                            DB.SQLExec(cSql);

                            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Especial]");
                            #endregion TratamientoESpecial_ENTREGAS
                        }
                        break;
                }
            }
            else
            {
                // The principal side reuses the "Secun" variables for the principal database and
                // table, so the shared steps below serve both sides.
                cDBSecun = registro._DBPrincipal;
                cTablaAux = registro._TablaPrincipal + registro._Sufijo;
                cTablaSecun = registro._TablaPrincipal;
                cCampos = ObtenerCamposSelect(cDBSecun, cTablaAux, string.Empty, false);
                cCamposInner = ObtenerCamposSelect(cDBSecun, cTablaAux, "b.", true);
                cCamposSet = ObtenerCamposSet(cDBSecun, cTablaAux);
                cIndicesSecun = OfflineUpAndDown.ObtenerCamposIndices(cDBSecun, cTablaSecun, false, true);
                // The new principal rows collected in `_InsertPrin` are not dropped at the end.
                // This lets a later secondary-side call filter by them.
                cTablaOriginal = "_Principal";
                cTablaInsert = "_InsertPrin";
            }
// Every path reaches this point except the early return for ASIENTOS, including secondary tables
// skipped by the filtering above.
GrabarFinalizado:
            OfflineUpAndDown._TextStepDetalle = $"Recibiendo datos tabla {cDBSecun}!{cTablaSecun}";
            OfflineUpAndDown._TextStepProgreso = OfflineUpAndDown._TextStepDetalle;
            OfflineUpAndDown._PorcenProgreso = OfflineUpAndDown.IncrementarBarraProgreso();
            // This resolves the real database name that receives the UPDATE and the INSERT. The
            // staged tables stay under the temporary prefix.
            cDBNombreReal = clsOfflineUtils.ObtenerNombreBdReal(cDBSecun);
            // `ActualizarDatosRecepcionEspecial` runs before the generic writes, with the staged
            // table name and the suffixed table name.
            ActualizarDatosRecepcionEspecial(datos, registro, cTablaOriginal, cTablaSecun, cDBSecun, cTablaAux, logRepository);

            // For CTRL_ASIEN, a `_ControlAsientos` table in the temporary database, when present,
            // replaces the staged table as the source of the writes.
            if (registro._TablaSecundaria == "CTRL_ASIEN" && clsOfflineUtils.ExisteTablaOffline($@"[{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_ControlAsientos]"))
                cTablaOriginal = "_ControlAsientos";

            // Existing rows are overwritten only when the relation allows it. Otherwise, rows
            // already in the real table are left untouched and only missing rows get inserted.
            if (registro._Sobreescribir)
            {
                DataTable dtt = new DataTable();
                // This updates every real row that has a matching staged row on the index fields.
                // OUTPUT returns the staged (b.) values of the updated rows in `dtt`.
                cSql = $@" UPDATE [{cDBNombreReal}].dbo.[{cTablaSecun}] " +
                       $@" SET {cCamposSet} " +
                       $@" OUTPUT {cCamposInner} " +
                       $@" FROM  [{cDBNombreReal}].dbo.[{cTablaSecun}] a " +
                       $@" INNER JOIN [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[{cTablaOriginal}] b ON {cIndicesSecun}";
                DB.SQLExec(cSql, ref dtt, tnNumeroRegistros: 0);
                // Only a non-empty OUTPUT counts as work done. These rows are logged as updates
                // (the false argument), separately from inserts.
                if (dtt != null && dtt.Rows.Count > 0)
                {
                    RegistroDatosRecepcion(datos, registro, dtt, cTablaSecun, cDBSecun, false, logRepository);
                    tlFinalizado = true;
                    // `conDatosStock` is a shared flag that only ever turns on here. Once any
                    // table of a document type has written rows, it stays true.
                    conDatosStock = conDatosStock || clsOfflineUtils.EsTipoDatoDocumento(registro._Clave);
                    if (tlAuxiliar)
                        TratamientoEspecialTablas(datos, registro, dtt, logRepository);
                }
            }

            // The insert scratch table is dropped first, because SELECT INTO cannot target an
            // existing table.
            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[{cTablaInsert}]");
            // This is the a-side column of the first index equality. After the RIGHT JOIN it is
            // null exactly for staged rows that have no real counterpart. For example, "a.CODIGO =
            // b.CODIGO" gives "a.CODIGO".
            cWhereInsert = cIndicesSecun.Trim();
            cWhereInsert = cWhereInsert.Substring(0, cWhereInsert.IndexOf('='));
            // The scratch table is filled with the staged rows whose keys are not yet in the real
            // table, so the INSERT below cannot duplicate a key that was just updated.
            cSql = $@"SELECT b.* into [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[{cTablaInsert}] " +
                   $@" FROM [{cDBNombreReal}].dbo.[{cTablaSecun}] a " +
                   $@" RIGHT JOIN [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[{cTablaOriginal}] b " +
                   $@" ON {cIndicesSecun} WHERE {cWhereInsert} is null ";
            DB.SQLExec(cSql);

            // For ASIENTOS on the secondary side, the insert rows are narrowed further. Whole
            // entries are kept when any of their lines has an ASI that matches a staged principal
            // row in the field chosen by `_ID`.
            if (tlAuxiliar && !string.IsNullOrWhiteSpace(cDBPrive))
            {
                DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Control]");
                cWhereInsert = cInner.Trim();
                cWhereInsert = cWhereInsert.Substring(0, cWhereInsert.IndexOf('='));
                // Only ASIENTOS has this extra step. For any other table, `cSql` stays empty and
                // the insert source is not changed.
                if (cTablaSecun == "ASIENTOS")
                {
                    string lcFieldAsiento = "ASI";
                    switch (registro._ID)
                    {
                        case 285: lcFieldAsiento = "ASI_TRANS"; break;
                        case 286: lcFieldAsiento = "ASI_DUA"; break;
                    }
                    // `c` and `d` are two copies of the insert rows. Joining them on EMPRESA and
                    // NUMERO turns a matching line into its whole entry.
                    cSql = $@" SELECT c.* INTO [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Control] " +
                           $@" From [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[{cTablaInsert}] as c " +
                           $@" inner join (" +
                           $@" Select A.*" +
                           $@" From [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[{cTablaInsert}] as A" +
                           $@" Where Exists (" +
                           $@" Select B.*" +
                           $@" From [{_cRaizDataBaseTemporal}{cDBPrive}].dbo.[_Principal] as B" +
                           $@" Where A.EMPRESA = B.EMPRESA And A.ASI = B.{lcFieldAsiento} )" +
                           $@" ) d ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO ";
                }
                else cSql = string.Empty;
                // When the control table was built, it becomes the source of the INSERT in place
                // of the scratch insert table.
                if (!string.IsNullOrWhiteSpace(cSql))
                {
                    DB.SQLExec(cSql);
                    cTablaInsert = "_Control";
                }
            }
            // The rows are read first, so that the INSERT runs only when there is something to
            // insert, and so that the same rows can be logged.
            DataTable dt = new DataTable();
            cSql = $@"SELECT {cCampos} FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[{cTablaInsert}] ";
            DB.SQLExec(cSql, ref dt, tnNumeroRegistros: 0);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The same field list is used for the target columns and for the source columns,
                // so the order of the columns is the same on both sides.
                cSql = $@"INSERT INTO [{cDBNombreReal}].dbo.[{cTablaSecun}] ({cCampos}) SELECT {cCampos} FROM [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[{cTablaInsert}] ";
                DB.SQLExec(cSql);
                // The inserted rows are logged with the true argument, which marks them as new,
                // unlike the update log above.
                RegistroDatosRecepcion(datos, registro, dt, cTablaSecun, cDBSecun, true, logRepository);
                tlFinalizado = true;
                conDatosStock = conDatosStock || clsOfflineUtils.EsTipoDatoDocumento(registro._Clave);
                if (tlAuxiliar)
                    TratamientoEspecialTablas(datos, registro, dt, logRepository);
            }

            // The secondary scratch tables are removed. `_InsertPrin` stays in place for the
            // secondary-side calls that follow.
            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_InsertSecun]");
            DB.SQLExec($@"DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{cDBSecun}].dbo.[_Control]");

            // The result is true if either the UPDATE or the INSERT wrote rows, and false if both
            // were empty.
            return tlFinalizado;
        }
    }
}
