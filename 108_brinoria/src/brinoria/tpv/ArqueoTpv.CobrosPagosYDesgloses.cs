/*
 * Builds the figures for a cash count (arqueo) of the point of sale by querying the tpv and
 * gestion tables. Four methods sum ticket receipts and payments by ticket tipo, and cash
 * withdrawals from cob_pago, one row per currency; each returns its table, puts its total in a ref
 * argument and reports errors through tcMsgError. Two further methods fill the class tables
 * _dtDesg_Familias and _dtDesg_Iva and their totals, and report errors in message boxes. Every
 * query shares the same filters: the bound fields wpx, wpy, wpv and wpw, or, when none is set, the
 * current arqueo from _nNumero, _dFecha and _lcCajaActiva. _Obtener_XML_desglose_iva only reads
 * _dtDesg_Iva, so it shows whatever _Obtener_DataTable_Desg_Iva_Tiquets last left there.
 */
using CallaBex.FaceB2B;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.tpv
{
    public partial class ArqueoTpv : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IAddons, IArqueoTpv
    {
        #region TRATAMIENTO DE OPERACIONES DE CAJA
        /// <summary>
        /// Este metodo recupera COBROS A CLIENTE DE FACTURAS
        /// </summary>
        protected virtual DataTable _Obtener_DataTable_OperCaja_Cobros_Facturas(ref decimal tnTotalCobrosFacturas, ref string tcMsgError)
        {
            // ldt_Datos receives the raw grouped query rows. ldt_Res is the table handed back to
            // the caller.
            DataTable ldt_Datos = new DataTable();
            DataTable ldt_Res = new DataTable();
            DataRow ldr_Res;
            Dictionary<string, object> det_Moneda = new Dictionary<string, object>();
            int lnDecim;
            decimal lnGranTotal = 0.0m;

            #region DECLARACIÓN DE LA ESTRUCTURA DE TABLA
            // The result always has these four columns, even when the query fails or finds
            // nothing, so a caller can read it without checking. importediv holds the amount in
            // the row's own currency. importe holds the amount derived from it with that
            // currency's rate.
            ldt_Res = DBfunctions._Crear_DtTable(new object[,] {
                                                            {"descripcion",  "string",   50, "Y"},
                                                            {"moneda",        "string",   3, "Y"},
                                                            {"importe",      "decimal",    0, "y"},
                                                            {"importediv",     "decimal",   0, "Y"},
                                                            });
            #endregion DECLARACIÓN DE LA ESTRUCTURA DE TABLA

            #region PREPARAR SQL
            // Each of wpx and wpy adds one bound on tikets.caja, and each of wpv and wpw adds one
            // bound on tikets.fecha, but only when set. Any mix of them therefore gives an open or
            // closed range. Every fragment starts with " and " because it is appended after the
            // fixed conditions.
            string lcSQL_WTICKETS = string.Empty;

            if (!string.IsNullOrWhiteSpace(wpx))
            {
                lcSQL_WTICKETS += " and tikets.caja >= " + DB.SQLString(wpx);
            }
            if (!string.IsNullOrWhiteSpace(wpy))
            {
                lcSQL_WTICKETS += " and tikets.caja <= " + DB.SQLString(wpy);
            }
            if (wpv != null)
            {
                lcSQL_WTICKETS += " and tikets.fecha >= " + DB.SQLString(wpv);
            }
            if (wpw != null)
            {
                lcSQL_WTICKETS += " and tikets.fecha <= " + DB.SQLString(wpw);
            }

            // Only when no bound was added does the query fall back to the arqueo. tikets.arqueo
            // must equal _nNumero, and when _nNumero is 0 the tickets must also be dated on or
            // before _dFecha and belong to _lcCajaActiva. The condition goes through _makeId with
            // the alias and "arqueo", and its result is what enters the query. Setting any bound
            // drops this arqueo condition entirely.
            if (string.IsNullOrWhiteSpace(lcSQL_WTICKETS))
            {
                lcSQL_WTICKETS = "and "
                                 + _makeId("tikets", " tikets.arqueo=" + DB.SQLString(_nNumero) + " "
                                    + (_nNumero == 0
                                    ? " and tikets.fecha<=" + DB.SQLString(_dFecha) + " and tikets.caja=" + DB.SQLString(_lcCajaActiva) + ""
                                    : ""), "arqueo") + " ";
            }

            // The ejercicio condition is added only when _llejercicioautomatico is false. Its
            // value is padded on the right to 15 characters before it is compared.
            string lcSQLWhere_Ejercicio = string.Empty;
            if (!_llejercicioautomatico)
            {
                lcSQLWhere_Ejercicio = " and tikets.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " ";
            }

            // For each currency this sums entrega minus cambio_e as importediv. It also sums that
            // same difference divided by each ticket's cotizacion as importe, with SQLNvl turning
            // an empty sum into 0. Only tickets of tipo 4 count, so grouping by tipo and moneda
            // gives one row per currency. Example: entrega 50 with cambio_e 5 and entrega 20 with
            // cambio_e 0, both at cotizacion 1, give importediv 65 and importe 65.
            if (DB.SQLExec("select "
                                            + "Sum(tikets.entrega-tikets.cambio_e) as importediv, "
                                            + "tikets.moneda, tikets.tipo, "
                                            + DB.SQLNvl("Sum((tikets.entrega-tikets.cambio_e)/tikets.cotizacion)", 0) + " as importe from "
                                            + DB.SQLDatabase("tpv", "tikets") + " where "
                                            + "tikets.empresa=" + DB.SQLString(_lcEmpresaActiva) + " "
                                            + lcSQLWhere_Ejercicio
                                            + "and tikets.tipo=4 " + lcSQL_WTICKETS + "group by tikets.tipo," + "tikets.moneda" + "", ref ldt_Datos))
            #endregion PREPARAR SQL
            {
                #region PROCESAR RESULTADOS
                // An empty result leaves the table empty and the total at 0 without setting any
                // error text.
                if (ldt_Datos.Rows.Count > 0)
                {
                    try
                    {
                        foreach (DataRow row_datos in ldt_Datos.Rows)
                        {
                            string lcMoneda = Convert.ToString(row_datos["moneda"]);
                            // A blank currency code is handled as _lcMoneda_Empresa. Those tickets
                            // are then labelled, rounded and converted with the company currency's
                            // settings.
                            if (string.IsNullOrWhiteSpace(lcMoneda))
                            {
                                lcMoneda = _lcMoneda_Empresa;
                            }
                            det_Moneda = _Moneda(lcMoneda);
                            // The number of decimals used for rounding comes from the grantotal
                            // mask in the settings that _Moneda returns for this currency.
                            lnDecim = Divisa._Decimals_Mascara(Convert.ToString(det_Moneda["grantotal"]));

                            // A currency whose converted sum from the query is exactly 0 produces
                            // no row and adds nothing to the total.
                            if (Convert.ToDecimal(row_datos["importe"]) != 0)
                            {
                                ldr_Res = ldt_Res.NewRow();
                                ldr_Res["descripcion"] = "Cobros facturas (" + getSimboloMoneda(det_Moneda) + ")";
                                // Rounding happens before importe is derived. With 2 decimals, a
                                // summed 12.344 is stored as 12.34.
                                ldr_Res["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(row_datos["importediv"]), lnDecim);
                                ldr_Res["moneda"] = lcMoneda;
                                // importe is recomputed from the rounded importediv with
                                // _DivExacto and the rate from _Cotizacion. It is not copied from
                                // the query.
                                ldr_Res["importe"] = Divisa._DivExacto(_Cotizacion(lcMoneda), Convert.ToDecimal(ldr_Res["importediv"]), lcMoneda);
                                ldt_Res.Rows.Add(ldr_Res);
                                // The total adds the query's importe, which was divided by each
                                // ticket's own cotizacion. It does not add the recomputed row
                                // importe. The returned total can therefore differ from the sum of
                                // the importe column when rounding or the rate from _Cotizacion
                                // differs.
                                lnGranTotal += Convert.ToDecimal(row_datos["importe"]);
                            }
                        }
                    }
                    catch (Exception loError)
                    {
                        // Any failure while building rows ends the loop. Rows already added stay
                        // in the table, the partial total is still returned, and the exception
                        // text is put in tcMsgError.
                        tcMsgError = "(_Load) Error en procesos internso en _Obtener_DataTable_OperCaja_Cobros_Facturas().\n\n" + loError.Message;
                    }
                }
                #endregion PROCESAR RESULTADOS
            }
            else
            {
                // When the query itself fails, only the message is set. The empty, structured
                // table and a total of 0 are returned.
                tcMsgError = "(_Load) Error en consulta en _Obtener_DataTable_OperCaja_Cobros_Facturas().";
            }

            // The ref total is assigned on every path, so whatever value the caller passed in is
            // overwritten.
            tnTotalCobrosFacturas = lnGranTotal;
            return ldt_Res;
        }

        /// <summary>
        /// Este metodo recupera COBROS A CLIENTE DE VARIOS
        /// </summary>
        protected virtual DataTable _Obtener_DataTable_OperCaja_Cobros_Varios(ref decimal tnTotalCobrosVarios, ref string tcMsgError)
        {
            DataTable ldt_Datos = new DataTable();
            DataTable ldt_Res = new DataTable();
            DataRow ldr_Res;
            Dictionary<string, object> det_Moneda = new Dictionary<string, object>();
            int lnDecim;
            decimal lnGranTotal = 0.0m;

            #region DECLARACIÓN DE LA ESTRUCTURA DE TABLA
            // Same four-column result structure as the facturas method, created even when nothing
            // is found.
            ldt_Res = DBfunctions._Crear_DtTable(new object[,] {
                                                            {"descripcion",  "string",   50, "Y"},
                                                            {"moneda",        "string",   3, "Y"},
                                                            {"importe",      "decimal",    0, "y"},
                                                            {"importediv",     "decimal",   0, "Y"},
                                                            });
            #endregion DECLARACIÓN DE LA ESTRUCTURA DE TABLA

            #region PREPARAR SQL
            // Builds the bounds and the arqueo fallback exactly as the facturas method does; only
            // the spacing inside the arqueo text differs.
            string lcSQL_WTICKETS = string.Empty;

            if (!string.IsNullOrWhiteSpace(wpx))
            {
                lcSQL_WTICKETS += " and tikets.caja >= " + DB.SQLString(wpx);
            }
            if (!string.IsNullOrWhiteSpace(wpy))
            {
                lcSQL_WTICKETS += " and tikets.caja <= " + DB.SQLString(wpy);
            }
            if (wpv != null)
            {
                lcSQL_WTICKETS += " and tikets.fecha >= " + DB.SQLString(wpv);
            }
            if (wpw != null)
            {
                lcSQL_WTICKETS += " and tikets.fecha <= " + DB.SQLString(wpw);
            }

            if (string.IsNullOrWhiteSpace(lcSQL_WTICKETS))
            {
                lcSQL_WTICKETS = "and "
                                 + _makeId("tikets", "tikets.arqueo  ="
                                    + DB.SQLString(_nNumero) + " "
                                    + (_nNumero == 0
                                    ? " and tikets.fecha<=" + DB.SQLString(_dFecha) + " and tikets.caja=" + DB.SQLString(_lcCajaActiva) + ""
                                    : ""), "arqueo") + " ";
            }

            // The ejercicio filter depends on _llejercicioautomatico and is padded to 15
            // characters, as in the other operations.
            string lcSQLWhere_Ejercicio = string.Empty;
            if (!_llejercicioautomatico)
            {
                lcSQLWhere_Ejercicio = " and tikets.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " ";
            }

            // Same aggregation as the facturas query, but only tickets with tipo 3 are summed.
            if (DB.SQLExec("select "
                                            + "Sum(tikets.entrega-tikets.cambio_e) as importediv, "
                                            + "tikets.moneda, tikets.tipo, "
                                            + DB.SQLNvl("Sum((tikets.entrega-tikets.cambio_e)/tikets.cotizacion)", 0) + " as importe from "
                                            + DB.SQLDatabase("tpv", "tikets") + " where "
                                            + "tikets.empresa=" + DB.SQLString(_lcEmpresaActiva) + " "
                                            + lcSQLWhere_Ejercicio
                                            + "and tikets.tipo=3 " + lcSQL_WTICKETS + "group by tikets.tipo," + "tikets.moneda" + "", ref ldt_Datos))
            #endregion PREPARAR SQL
            {
                #region PROCESAR RESULTADOS
                if (ldt_Datos.Rows.Count > 0)
                {
                    try
                    {
                        foreach (DataRow row_datos in ldt_Datos.Rows)
                        {
                            string lcMoneda = Convert.ToString(row_datos["moneda"]);
                            // A blank ticket currency again falls back to _lcMoneda_Empresa before
                            // the settings are looked up.
                            if (string.IsNullOrWhiteSpace(lcMoneda))
                            {
                                lcMoneda = _lcMoneda_Empresa;
                            }

                            det_Moneda = _Moneda(lcMoneda);
                            lnDecim = Divisa._Decimals_Mascara(Convert.ToString(det_Moneda["grantotal"]));

                            // Currencies whose query importe is 0 are skipped, so a currency whose
                            // receipts cancel out does not appear.
                            if (Convert.ToDecimal(row_datos["importe"]) != 0)
                            {
                                ldr_Res = ldt_Res.NewRow();
                                ldr_Res["descripcion"] = "Cobros varios (" + getSimboloMoneda(det_Moneda) + ")";
                                ldr_Res["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(row_datos["importediv"]), lnDecim);
                                ldr_Res["moneda"] = lcMoneda;
                                // As with facturas, importe is derived from the rounded importediv
                                // rather than taken from the query.
                                ldr_Res["importe"] = Divisa._DivExacto(_Cotizacion(lcMoneda), Convert.ToDecimal(ldr_Res["importediv"]), lcMoneda);
                                ldt_Res.Rows.Add(ldr_Res);
                                // The total adds the query's per-ticket-rate importe, not the
                                // row's recomputed value.
                                lnGranTotal += Convert.ToDecimal(row_datos["importe"]);
                            }
                        }
                    }
                    catch (Exception loError)
                    {
                        // The message names this method, and rows built before the failure are
                        // still returned with the partial total.
                        tcMsgError = "(_Load) Error en procesos internos en _Obtener_DataTable_OperCaja_Cobros_Varios().\n\n" + loError.Message;
                    }
                }
                #endregion PROCESAR RESULTADOS
            }
            else
            {
                // On query failure an empty table and a zero total are returned together with this
                // message.
                tcMsgError = "(_Load) Error en consulta en _Obtener_DataTable_OperCaja_Cobros_Varios().";
            }

            tnTotalCobrosVarios = lnGranTotal;
            return ldt_Res;
        }

        /// <summary>
        /// Este metodo recupera PAGOS A PROVEEDOR DE VARIOS
        /// </summary>
        protected virtual DataTable _Obtener_DataTable_OperCaja_Pagos_Varios(ref decimal tnTotalPagosVarios, ref string tcMsgError)
        {
            DataTable ldt_Datos = new DataTable();
            DataTable ldt_Res = new DataTable();
            DataRow ldr_Res;
            Dictionary<string, object> det_Moneda = new Dictionary<string, object>();
            int lnDecim;
            decimal lnGranTotal = 0.0m;

            #region DECLARACIÓN DE LA ESTRUCTURA DE TABLA
            // Same result structure as the receipt methods, so the four operation tables can be
            // combined column for column.
            ldt_Res = DBfunctions._Crear_DtTable(new object[,] {
                                                                {"descripcion",  "string",   50, "Y"},
                                                                {"moneda",        "string",   3, "Y"},
                                                                {"importe",      "decimal",    0, "y"},
                                                                {"importediv",     "decimal",   0, "Y"},
                                                               });
            #endregion DECLARACIÓN DE LA ESTRUCTURA DE TABLA

            #region PREPARAR SQL
            // Bounds and arqueo fallback are built on tikets exactly as for the receipts.
            string lcSQL_WTICKETS = string.Empty;

            if (!string.IsNullOrWhiteSpace(wpx))
            {
                lcSQL_WTICKETS += " and tikets.caja >= " + DB.SQLString(wpx);
            }
            if (!string.IsNullOrWhiteSpace(wpy))
            {
                lcSQL_WTICKETS += " and tikets.caja <= " + DB.SQLString(wpy);
            }
            if (wpv != null)
            {
                lcSQL_WTICKETS += " and tikets.fecha >= " + DB.SQLString(wpv);
            }
            if (wpw != null)
            {
                lcSQL_WTICKETS += " and tikets.fecha <= " + DB.SQLString(wpw);
            }

            if (string.IsNullOrWhiteSpace(lcSQL_WTICKETS))
            {
                lcSQL_WTICKETS = "and "
                                 + _makeId("tikets", " tikets.arqueo=" + DB.SQLString(_nNumero) + " "
                                    + (_nNumero == 0
                                    ? " and tikets.fecha<=" + DB.SQLString(_dFecha) + " and tikets.caja=" + DB.SQLString(_lcCajaActiva) + ""
                                    : ""), "arqueo") + " ";
            }

            // The ejercicio condition is applied only when _llejercicioautomatico is false.
            string lcSQLWhere_Ejercicio = string.Empty;
            if (!_llejercicioautomatico)
            {
                lcSQLWhere_Ejercicio = " and tikets.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " ";
            }

            // Identical aggregation restricted to tickets with tipo 5. entrega minus cambio_e is
            // summed per currency with no sign change in the SQL.
            if (DB.SQLExec("select "
                                            + "Sum(tikets.entrega-tikets.cambio_e) as importediv, "
                                            + "tikets.moneda, tikets.tipo, "
                                            + DB.SQLNvl("Sum((tikets.entrega-tikets.cambio_e)/tikets.cotizacion)", 0) + " as importe from "
                                            + DB.SQLDatabase("tpv", "tikets") + " where "
                                            + "tikets.empresa=" + DB.SQLString(_lcEmpresaActiva) + " "
                                            + lcSQLWhere_Ejercicio
                                            + "and tikets.tipo=5 " + lcSQL_WTICKETS + "group by tikets.tipo," + "tikets.moneda" + "", ref ldt_Datos))
            #endregion PREPARAR SQL
            {
                #region PROCESAR RESULTADOS
                if (ldt_Datos.Rows.Count > 0)
                {
                    try
                    {
                        foreach (DataRow row_datos in ldt_Datos.Rows)
                        {
                            string lcMoneda = Convert.ToString(row_datos["moneda"]);
                            if (string.IsNullOrWhiteSpace(lcMoneda))
                            {
                                lcMoneda = _lcMoneda_Empresa;
                            }

                            det_Moneda = _Moneda(lcMoneda);
                            lnDecim = Divisa._Decimals_Mascara(Convert.ToString(det_Moneda["grantotal"]));

                            // A zero converted sum produces no row.
                            if (Convert.ToDecimal(row_datos["importe"]) != 0)
                            {
                                ldr_Res = ldt_Res.NewRow();
                                // Amounts keep the sign they have in the tickets. Unlike the
                                // withdrawals method, nothing here negates them.
                                ldr_Res["descripcion"] = "Pagos varios (" + getSimboloMoneda(det_Moneda) + ")";
                                ldr_Res["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(row_datos["importediv"]), lnDecim);
                                ldr_Res["moneda"] = lcMoneda;
                                ldr_Res["importe"] = Divisa._DivExacto(_Cotizacion(lcMoneda), Convert.ToDecimal(ldr_Res["importediv"]), lcMoneda);
                                ldt_Res.Rows.Add(ldr_Res);
                                // The total uses the query's importe, like the two receipt
                                // methods.
                                lnGranTotal += Convert.ToDecimal(row_datos["importe"]);
                            }
                        }
                    }
                    catch (Exception loError)
                    {
                        // A failure keeps the rows built so far and returns the message through
                        // tcMsgError.
                        tcMsgError = "(_Load) Error en procesos internos en _Obtener_DataTable_OperCaja_Pagos_Varios().\n\n" + loError.Message;
                    }
                }
                #endregion PROCESAR RESULTADOS
            }
            else
            {
                // A failed query leaves the result empty and the total at 0.
                tcMsgError = "(_Load) Error en consulta en _Obtener_DataTable_OperCaja_Pagos_Varios().";
            }

            tnTotalPagosVarios = lnGranTotal;
            return ldt_Res;
        }

        /// <summary> 
        /// Este metodo recupera los RETIROS DE CAJA, en negativo, agrupados por moneda.
        /// </summary>
        protected virtual DataTable _Obtener_DataTable_OperCaja_Retiros(ref decimal tnTotalRetiros, ref string tcMsgError)
        {
            DataTable ldt_Datos = new DataTable();
            DataTable ldt_Res = new DataTable();
            DataRow ldr_Res;
            Dictionary<string, object> det_Moneda = new Dictionary<string, object>();
            int lnDecim;
            decimal lnGranTotal = 0.0m;

            #region DECLARACIÓN DE LA ESTRUCTURA DE TABLA
            // Same four-column structure as the ticket-based methods.
            ldt_Res = DBfunctions._Crear_DtTable(new object[,] {
                                                            {"descripcion",  "string",   50, "Y"},
                                                            {"moneda",        "string",   3, "Y"},
                                                            {"importe",      "decimal",    0, "y"},
                                                            {"importediv",     "decimal",   0, "Y"},
                                                            });
            #endregion DECLARACIÓN DE LA ESTRUCTURA DE TABLA

            #region PREPARAR SQL
            // Here the filters apply to cob_pago through the alias cpag. They use its caja, fecha,
            // arqueo and ejercicio columns the same way the ticket methods use tikets.
            string lcSQL_WTICKETS = string.Empty;

            if (!string.IsNullOrWhiteSpace(wpx))
            {
                lcSQL_WTICKETS += " and cpag.caja >= " + DB.SQLString(wpx);
            }
            if (!string.IsNullOrWhiteSpace(wpy))
            {
                lcSQL_WTICKETS += " and cpag.caja <= " + DB.SQLString(wpy);
            }
            if (wpv != null)
            {
                lcSQL_WTICKETS += " and cpag.fecha >= " + DB.SQLString(wpv);
            }
            if (wpw != null)
            {
                lcSQL_WTICKETS += " and cpag.fecha <= " + DB.SQLString(wpw);
            }

            // The fallback condition is built on cpag and passed to _makeId with the alias cpag.
            if (string.IsNullOrWhiteSpace(lcSQL_WTICKETS))
            {
                lcSQL_WTICKETS = "and "
                                 + _makeId("cpag", " cpag.arqueo=" + DB.SQLString(_nNumero) + " "
                                    + (_nNumero == 0
                                    ? " and cpag.fecha<=" + DB.SQLString(_dFecha) + " and cpag.caja=" + DB.SQLString(_lcCajaActiva) + ""
                                    : ""), "arqueo") + " ";
            }

            // As above, the ejercicio condition is included only when _llejercicioautomatico is
            // false.
            string lcSQLWhere_Ejercicio = string.Empty;
            if (!_llejercicioautomatico)
            {
                lcSQLWhere_Ejercicio = " and cpag.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " ";
            }

            // Sums importediv and importe directly from cob_pago rows whose operacion is 'R', one
            // row per currency; no division by a rate happens in SQL. The column comes back as
            // Moneda, but DataRow lookup by name ignores case when there is no exact match, so
            // row_datos["moneda"] still finds it.
            if (DB.SQLExec("select "
                                            + "cpag.Moneda, Sum(cpag.importediv) as importediv, "
                                            + "Sum(cpag.importe) as importe from "
                                            + DB.SQLDatabase("tpv", "cob_pago") + " cpag where "
                                            + "cpag.empresa=" + DB.SQLString(_lcEmpresaActiva) + " "
                                            + lcSQLWhere_Ejercicio
                                            + "and cpag.operacion='R' " + lcSQL_WTICKETS + "group by cpag.moneda" + "", ref ldt_Datos))
            #endregion PREPARAR SQL
            {
                #region PROCESAR RESULTADOS
                if (ldt_Datos.Rows.Count > 0)
                {
                    try
                    {
                        foreach (DataRow row_datos in ldt_Datos.Rows)
                        {
                            string lcMoneda = Convert.ToString(row_datos["moneda"]);
                            if (string.IsNullOrWhiteSpace(lcMoneda))
                            {
                                lcMoneda = _lcMoneda_Empresa;
                            }

                            det_Moneda = _Moneda(lcMoneda);
                            lnDecim = Divisa._Decimals_Mascara(Convert.ToString(det_Moneda["grantotal"]));

                            // The test uses the positive query importe, before the sign is changed
                            // below.
                            if (Convert.ToDecimal(row_datos["importe"]) != 0)
                            {
                                ldr_Res = ldt_Res.NewRow();
                                ldr_Res["descripcion"] = "Retiros caja (" + getSimboloMoneda(det_Moneda) + ")";
                                // Withdrawals are stored negative. A summed importediv of 200.004
                                // with 2 decimals becomes 200.00, and -200.00 is stored.
                                ldr_Res["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(row_datos["importediv"]), lnDecim) * (-1);
                                ldr_Res["moneda"] = lcMoneda;
                                // _DivExacto receives the negated importediv, so importe is
                                // derived from the negative value.
                                ldr_Res["importe"] = Divisa._DivExacto(_Cotizacion(lcMoneda), Convert.ToDecimal(ldr_Res["importediv"]), lcMoneda);
                                ldt_Res.Rows.Add(ldr_Res);
                                // Unlike the other three methods, the total here adds the row's
                                // recomputed, already negated importe, not the query's importe.
                                lnGranTotal += Convert.ToDecimal(ldr_Res["importe"]);
                            }
                        }
                    }
                    catch (Exception loError)
                    {
                        // Rows already built stay in the result and the partial total is still
                        // returned.
                        tcMsgError = "(_Load) Error en procesos internos en _Obtener_DataTable_OperCaja_Retiros().\n\n" + loError.Message;
                    }
                }
                #endregion PROCESAR RESULTADOS
            }
            else
            {
                // A failed query returns the empty table, a total of 0 and this message.
                tcMsgError = "(_Load) Error en consulta en _Obtener_DataTable_OperCaja_Retiros().";
            }

            tnTotalRetiros = lnGranTotal;
            return ldt_Res;
        } 
        #endregion TRATAMIENTO DE OPERACIONES DE CAJA

        #region TRATAMIENTO DE DESGLOSE DE VENTAS POR FAMILIAS, IVA
        /// <summary>
        /// Este metodo recupera los datos de la ventana del arqueo de caja pestaña del DESGLOSE DE VENTAS POR 
        /// FAMILIAS.
        /// </summary>
        protected virtual decimal _Obtener_DataTable_Desg_Familias()
        {
            // lnContador is the method's result and stays 0 unless DesgloseFamilias returns
            // normally.
            decimal lnContador = 0;
            DataTable ldt_Temporal = new DataTable();
            object[,] x_Estructura = new object[,] {
                                            } ;

            // The amount field is reset and _dtDesg_Familias is recreated on every call. Earlier
            // results are discarded even when the query then fails.
            _nImporteDesgFamilias = 0.0m;
            x_Estructura = new object[,] {
                                                            {"descripcion",  "string",   100, "Y"},
                                                            {"moneda",        "string",   3, "Y"},
                                                            {"importe",      "decimal",    0, "y"},
                                                            {"importediv",     "decimal",   0, "Y"},
                                                            };
            _dtDesg_Familias = DBfunctions._Crear_DtTable(x_Estructura);

            #region FRAGMENTO SQL
            // These bounds use t.caja from the tpv header but g.fecha from the gestion header,
            // because the query joins both.
            string lSQL_Where = "";                                         // Es para generar grupo de consulta SQL
            if (!string.IsNullOrWhiteSpace(wpx))                                // Caja desde/hasta
            {
                lSQL_Where = lSQL_Where + " and t.caja >= " + DB.SQLString(wpx);
            }
            if (!string.IsNullOrWhiteSpace(wpy))
            {
                lSQL_Where = lSQL_Where + " and t.caja <= " + DB.SQLString(wpy);
            }
            if (wpv != null)                                                // fecha desde/hasta
            {
                lSQL_Where = lSQL_Where + " and g.fecha >= " + DB.SQLString(wpv);
            }
            if (wpw != null)
            {
                lSQL_Where = lSQL_Where + " and g.fecha <= " + DB.SQLString(wpw);
            }
            // The arqueo fallback goes on the tpv header. When _nNumero is 0 it also requires
            // t.aparcado=0, in addition to the date and caja conditions.
            if (string.IsNullOrWhiteSpace(lSQL_Where))
            {
                lSQL_Where = "and " + _makeId("t", "t.arqueo=" + DB.SQLString(_nNumero) + ""
                                                    + (_nNumero == 0 ? " and g.fecha<=" + DB.SQLString(_dFecha) + " and t.aparcado=0 and t.caja=" + DB.SQLString(_lcCajaActiva) : ""), "arqueo") + " ";
            }
            if (string.IsNullOrWhiteSpace(wpx) && string.IsNullOrWhiteSpace(wpy))               // solo cajas con codigo. Eliminando cajas de entrada y salida de dinero.
            {
                lSQL_Where = lSQL_Where + " and t.caja !='' ";
            }

            // Joins the gestion c_albven header g to the tpv c_albven header t on empresa, numero
            // and letra for the active ejercicio. It then joins the gestion d_albven lines d and,
            // through a left join, the family name f. Lines whose tipo_iva is two spaces are
            // excluded. Grouping by document and d.linia gives one row per line, and the MAX calls
            // carry that line's own values. Unlike the cash operations, the ejercicio condition
            // here does not depend on _llejercicioautomatico.
            if (DB.SQLExec(
                            "select MAX(d.familia) AS familia, MAX(f.nombre) AS nombre, "
                          + " MAX(g.Divisa) As divisa, "
                          + "sum(d.impdiviva) as importediv, sum(d.importeiva) as importe, "
                          + " g.empresa, g.numero, g.letra, "
                          + "MAX(g.pronto) AS pronto, MAX(d.dto1) AS dto1, MAX(d.dto2) AS dto2, "
                          + "MAX(d.precioiva) AS precio, MAX(d.prediviva) AS preciodiv, "
                          + " MAX(d.unidades) AS unidades, MAX(d.peso) AS peso, MAX(d.cajas) AS cajas, MAX(d.tipoprec) AS tipoprec "
                          + "from "

                          + DB.SQLDatabase("gestion", "c_albven") + " g "
                          + "inner join "
                          + DB.SQLDatabase("tpv", "c_albven") + " t "
                          + "on g.Empresa=t.empresa and g.Numero=t.numero and g.Letra=t.Letra"
                          + " and t.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " "

                          + "inner join "
                          + DB.SQLDatabase("gestion", "d_albven") + " d "
                          + "ON g.Empresa=d.empresa and g.Numero=d.numero and g.letra=d.letra "
                          + "left join "
                          + DB.SQLDatabase("gestion", "familias") + " f ON f.codigo = d.familia "
                          + "where "
                          + "t.empresa=" + DB.SQLString(_lcEmpresaActiva) + " "
                          + "and t.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " "
                          + "and d.tipo_iva != '  ' " + lSQL_Where
                          + "group by g.empresa, g.numero, g.letra, d.linia", ref ldt_Temporal))
            #endregion FRAGMENTO SQL
            {
                // Only a non-empty result is passed to DesgloseFamilias, and its return value
                // becomes the method's result.
                if (ldt_Temporal.Rows.Count > 0)
                {
                    #region PROCESAR RESULTADOS
                    try
                    {
                        lnContador = DesgloseFamilias(ldt_Temporal);
                    }
                    catch (Exception loError)
                    {
                        // Errors here are shown to the user rather than returned. lnContador stays
                        // 0 when DesgloseFamilias throws.
                        _MessageBox("(_Load) Error en procesos internos en _Obtener_DataTable_Desg_Familias().\n\n" + loError.Message
                                   , "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    #endregion PROCESAR RESULTADOS
                }
            }
            else
            {
                // A failed query is also reported with a message box, and 0 is returned.
                _MessageBox("(_Load) Error en consulta de reposiciones en _Obtener_DataTable_Desg_Familias().",
                                        "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            return lnContador;
        }

        /// <summary>
        /// Este metodo recupera los datos de la ventana del arqueo de caja pestaña del DESGLOSE DE VENTAS POR 
        /// IVA agrupados por tipos de IVA que aplicen.
        /// </summary>
        protected virtual void _Obtener_DataTable_Desg_Iva_Tiquets()
        {
            DataTable lTabla = new DataTable();
            DataRow loFila;
            string lEmpresa = "";
            string lNumero = "";
            string lLetra = "";
            string lCodigo = "";
            // The three totals are reset and _dtDesg_Iva is recreated on each call, so the
            // breakdown reflects only this run.
            _nDesgIvaTic_TotalBases = 0.0m;
            _nDesgIvaTic_TotalIvas = 0.0m;
            _nDesgIvaTic_TotalTotal = 0.0m;
            DataRow[] ldr_Result;
            // codigo is two characters wide and is the key on which rows from different documents
            // are merged.
            object[,] x_Estructura = new object[,] {
                                                            {"codigo",      "string",   2, "Y"},
                                                            {"baseiva",     "decimal",  0, "Y"},
                                                            {"iva_tan",     "decimal",  0, "y"},
                                                            {"impiva",      "decimal",  0, "y"},
                                                            {"imptotal",    "decimal",  0, "Y"}
                                                            };

            _dtDesg_Iva = DBfunctions._Crear_DtTable(x_Estructura);

            #region FRAGMENTO SQL
            // Caja bounds apply to the tpv header and date bounds apply to the gestion header, as
            // in the family breakdown.
            string lSQL_Where = "";           // Es para generar grupo de consulta SQL
            if (!string.IsNullOrWhiteSpace(wpx))  // Caja desde/hasta                
            {
                lSQL_Where = lSQL_Where + " and tpv.caja >= " + DB.SQLString(wpx);
            }
            if (!string.IsNullOrWhiteSpace(wpy))
            {
                lSQL_Where = lSQL_Where + " and tpv.caja <= " + DB.SQLString(wpy);
            }
            if (wpv != null)                  // Fecha desde/hasta
            {
                lSQL_Where = lSQL_Where + " and ges.fecha >= " + DB.SQLString(wpv);
            }
            if (wpw != null)
            {
                lSQL_Where = lSQL_Where + " and ges.fecha <= " + DB.SQLString(wpw);
            }
            // When no bound is set, the fallback uses the arqueo and, for _nNumero 0, also
            // tpv.aparcado=0, the date and the active caja.
            if (string.IsNullOrWhiteSpace(lSQL_Where))
            {
                lSQL_Where = "and " + _makeId("tpv", "tpv.arqueo=" + DB.SQLString(_nNumero) + " "
                                                    + (_nNumero == 0 ? " and ges.fecha<=" + DB.SQLString(_dFecha) + " and tpv.aparcado=0 and tpv.caja=" + DB.SQLString(_lcCajaActiva) : ""), "arqueo") + " ";
            }
            if (string.IsNullOrWhiteSpace(wpx) && string.IsNullOrWhiteSpace(wpy))   // solo cajas con codigo. Eliminando cajas de entrada y salida de dinero.
            {
                lSQL_Where = lSQL_Where + " and tpv.caja !='' ";
            }

            #endregion FRAGMENTO SQL            

            // Returns only the keys (empresa, numero, letra) of tpv documents with tipo_doc 1 that
            // match the filters. The VAT figures themselves come from getDocIva, called once for
            // each document.
            if (DB.SQLExec("select "
                                   + "ges.empresa, ges.numero, ges.letra "
                                   + "from "
                                   + DB.SQLDatabase("gestion", "c_albven") + " ges inner join "
                                   + DB.SQLDatabase("tpv", "c_albven") + " tpv on ges.empresa=tpv.empresa"
                                   + " and ges.numero=tpv.numero and ges.letra=tpv.letra"
                                   + " and tpv.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " "
                                   + "where "
                                   + "tpv.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " and "
                                   + "tpv.empresa=" + DB.SQLString(_lcEmpresaActiva) + " "
                                   + lSQL_Where
                                   + "and tpv.tipo_doc=1 "
                                   , ref lTabla))
            {
                #region PROCESAR RESULTADOS
                try
                {
                    foreach (DataRow lFila in lTabla.Rows)
                    {
                        lEmpresa = Convert.ToString(lFila["empresa"]);
                        lNumero = Convert.ToString(lFila["numero"]);
                        lLetra = Convert.ToString(lFila["letra"]);
                        // Each row of the ldt_TablaIva table returned by getDocIva holds one VAT
                        // code of that document with its base and tax.
                        foreach (DataRow lRegistro in getDocIva(lEmpresa, lNumero, lLetra).ldt_TablaIva.Rows)
                        {
                            lCodigo = Convert.ToString(lRegistro["codigo"]);
                            // Rows are merged by codigo. The first occurrence creates a row and
                            // copies codigo and iva_tan, and later ones reuse it. iva_tan
                            // therefore keeps the value from the first document seen with that
                            // code.
                            ldr_Result = _dtDesg_Iva.Select("codigo=" + DB.SQLString(lCodigo));                            
                            bool lEncontrado = ldr_Result.Length > 0;                            
                            if (!lEncontrado)
                            {
                                loFila = _dtDesg_Iva.NewRow();
                                loFila["codigo"] = lRegistro["codigo"];
                                loFila["iva_tan"] = lRegistro["iva_tan"];
                            }
                            else
                            {
                                loFila = ldr_Result[0];
                            }
                            // Example: two documents with the same code, one with base 100 and tax
                            // 21 and one with base 50 and tax 10.5, end in one row with baseiva
                            // 150, impiva 31.5 and imptotal 181.5.
                            loFila["baseiva"] = Convert.ToDecimal(loFila["baseiva"]) + Convert.ToDecimal(lRegistro["baseiva"]);
                            loFila["impiva"] = Convert.ToDecimal(loFila["impiva"]) + Convert.ToDecimal(lRegistro["impiva"]);
                            loFila["imptotal"] = Convert.ToDecimal(loFila["imptotal"]) + Convert.ToDecimal(lRegistro["baseiva"]) + Convert.ToDecimal(lRegistro["impiva"]);
                            // The class totals add the same amounts across all codes, so they
                            // equal the sums of the table's columns.
                            _nDesgIvaTic_TotalBases += Convert.ToDecimal(lRegistro["baseiva"]);
                            _nDesgIvaTic_TotalIvas += Convert.ToDecimal(lRegistro["impiva"]);
                            _nDesgIvaTic_TotalTotal = _nDesgIvaTic_TotalTotal + Convert.ToDecimal(lRegistro["baseiva"]) + Convert.ToDecimal(lRegistro["impiva"]);
                            // A new row is added only after its sums are set, and only once. The
                            // next Select for that code then finds it instead of creating another
                            // row.
                            if (!lEncontrado)
                            {
                                _dtDesg_Iva.Rows.Add(loFila);
                            }
                        }
                    }
                }
                catch (Exception loError)
                {
                    // An error stops the loop, keeping the rows and totals gathered so far, and is
                    // reported in a message box.
                    _MessageBox("(_Load) Error en procesos internos en _Obtener_DataTable_Desg_Iva_Tiquets().\n\n" + loError.Message
                               , "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                #endregion PROCESAR RESULTADOS
            }
            else
            {
                // A failed query leaves _dtDesg_Iva empty and all three totals at 0.
                _MessageBox("(_Load) Error en consulta de reposiciones en _Obtener_DataTable_Desg_Iva_Tiquets().",
                                "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Copies _dtDesg_Iva into a table named DesgloseIva and returns the result of
        /// _CreateFileTemporalXML for it under the name Arq_iva.xml. It does not rebuild the
        /// breakdown, so it exports whatever _dtDesg_Iva holds when called.
        /// </summary>
        protected virtual string _Obtener_XML_desglose_iva()
        {
            DataTable ldt_ = new DataTable();
            DataRow ldr_Row;

            ldt_.TableName = "DesgloseIva";
            // Every column is string-typed so that each value can be stored with the "@!" prefix
            // and in reformatted text.
            Type tipoDAto = typeof(System.String);
            ldt_.Columns.Add(new DataColumn("codigo", tipoDAto));
            ldt_.Columns.Add(new DataColumn("baseiva", tipoDAto));
            ldt_.Columns.Add(new DataColumn("iva_tan", tipoDAto));
            ldt_.Columns.Add(new DataColumn("impiva", tipoDAto));
            ldt_.Columns.Add(new DataColumn("imptotal", tipoDAto));

            foreach (DataRow ldr_Datos in _dtDesg_Iva.Rows)
            {
                ldr_Row = ldt_.NewRow();
                ldr_Row["codigo"] = "@!" + ldr_Datos["codigo"].ToString();
                // Numeric text is rewritten by removing every '.' and then turning ',' into '.'. A
                // value printed as 1234,56 therefore becomes @!1234.56.
                ldr_Row["baseiva"] = "@!" + ldr_Datos["baseiva"].ToString().Replace(".", "").Replace(',', '.');
                ldr_Row["iva_tan"] = "@!" + ldr_Datos["iva_tan"].ToString().Replace(".", "").Replace(',', '.');
                ldr_Row["impiva"] = "@!" + ldr_Datos["impiva"].ToString().Replace(".", "").Replace(',', '.');
                ldr_Row["imptotal"] = "@!" + ldr_Datos["imptotal"].ToString().Replace(".", "").Replace(',', '.');
                ldt_.Rows.Add(ldr_Row);
            }
            return _CreateFileTemporalXML("Arq_iva.xml", ldt_);
        }
        #endregion TRATAMIENTO DE DESGLOSE DE VENTAS POR FAMILIAS, IVA

        /// <summary>
        /// Needs at least five arguments and uses only the first five. The fifth is converted to
        /// Int16, so fewer arguments raise an index error and a fifth value outside the Int16 range
        /// raises an overflow.
        /// </summary>
        protected object[] _addRow(params object[] row)
        {
            // The returned array always has six elements, and the last one is an empty string.
            return new object[] { row[0], row[1], row[2], row[3], Convert.ToInt16(row[4]), "" };
        }
    }
}
