/*
 * Builds the cash-operation summary lines for an arqueo: replenishments, vouchers,
 * simplified-invoice receipts, advance payments on delivery notes and on orders, and invoice
 * payments. All six methods follow one path. Each creates a four-column table (descripcion,
 * moneda, importe, importediv) and builds a WHERE fragment either from the fields wpx/wpy (caja
 * range) and wpv/wpw (fecha range) or, when none of those is set, from the arqueo number through
 * _makeId. Each then runs one grouped SUM query and turns every result row into a line rounded to
 * its currency's mask. Each returns the table, passes the company-currency total and any error
 * text back through ref parameters, and leaves tcMsgError as the caller passed it when nothing
 * fails.
 */
using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using brinoria.reports;

namespace brinoria.tpv
{
    public partial class ArqueoTpv : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IAddons, IArqueoTpv
    {
        /// <summary>
        /// obtenemos los datos de las reposiciones de caja del resumen de operaciones de caja del detalle del 8
        /// </summary>
        /// <param name="lnTotalRepo"> Total en moneda empresa de las reposiciones en caja</param>
        /// <param name="tcMsgError">mensaje de información en caso de error</param>
        protected virtual DataTable _Obtener_DataTable_OperCaja_Reposiciones(ref Decimal lnTotalRepo, ref String tcMsgError)
        {
            // dtReposiciones receives the raw grouped query result, while dtTMPRepos is the table
            // returned to the caller, so a failed query still returns a correctly shaped table
            // with no rows.
            DataTable dtReposiciones = new DataTable();
            DataTable dtTMPRepos = new DataTable();
            DataRow dwDatos;
            Dictionary<string, dynamic> _Datos = new Dictionary<string, dynamic>();
            Int32 _nDecimalesDivisaMascara;
            // Accumulates the query's own importe column, not the recalculated line value, and
            // stays 0 when the query returns nothing or fails.
            Decimal _nTotalReLocal = 0.0M;

            // Every method here builds this same layout: importe holds the company-currency amount
            // and importediv the till-currency amount.
            dtTMPRepos = DBfunctions._Crear_DtTable(new object[,]{
                {"descripcion","string",50,"Y"}, //Descripcion linea
                {"moneda","string",3,"Y"}, //moneda de Caja
                {"importe","decimal",0,"y"}, //importe en moneda empresa
                {"importediv","decimal",0,"Y"}  //importe en moneda caja
            });


            // Each explicit filter is appended with a leading " and ", so the fragment fits
            // straight after the empresa and ejercicio conditions in the query.
            string lcCadenaWhere = String.Empty;

            // wpx and wpy bound caja inclusively, and wpv and wpw bound fecha inclusively; any
            // combination may be set, e.g. only wpv selects every till from that date on.
            if (!String.IsNullOrWhiteSpace(wpx))
            {
                lcCadenaWhere += " and rep.caja >= " + DB.SQLString(wpx);
            }
            if (!String.IsNullOrWhiteSpace(wpy))
            {
                lcCadenaWhere += " and rep.caja <= " + DB.SQLString(wpy);
            }
            if (wpv.HasValue)
            {
                lcCadenaWhere += " and rep.fecha >= " + DB.SQLString(wpv.Value);
            }
            if (wpw.HasValue)
            {
                lcCadenaWhere += " and rep.fecha <= " + DB.SQLString(wpw.Value);
            }

            // The arqueo number is used only when no range filter was given; an explicit range
            // replaces the arqueo condition entirely instead of combining with it.
            if (String.IsNullOrWhiteSpace(lcCadenaWhere))
            {
                // When _nNumero is 0, the match is narrowed to rows dated on or before _dFecha for
                // the active till _lcCajaActiva; for a nonzero number the arqueo match alone is
                // passed to _makeId.
                lcCadenaWhere = "and " + _makeId("rep", "rep.arqueo=" + DB.SQLString(_nNumero) + " "
                                                    + (_nNumero == 0 ? "and rep.fecha<=" + DB.SQLString(_dFecha) + " and rep.caja=" + DB.SQLString(_lcCajaActiva) : "") + " "
                                                    , "arqueo");
            }
            string lcejercicio = string.Empty;
            // When ejercicio handling is manual, rows are restricted to the active ejercicio,
            // padded with spaces to 15 characters before comparison; when it is automatic, no
            // ejercicio condition is added here.
            if (!_llejercicioautomatico)
            {
                lcejercicio = " and rep.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " ";
            }
            // Grouping by moneda yields one row per till currency: importediv is the raw sum, and
            // importe sums each reposicion divided by its own stored cambio. Example: rows of 100
            // and 50 at cambio 1.25 give importediv 150 and importe 120.
            if (DB.SQLExec("select sum(rep.reposicion) as importediv, rep.moneda, sum(rep.reposicion/rep.cambio) as importe from "
                + DB.SQLDatabase("tpv", "reposi")
                + " rep where rep.empresa=" + DB.SQLString(_lcEmpresaActiva) + " " + lcejercicio + lcCadenaWhere + "group by rep.moneda", ref dtReposiciones))
            {
                // An empty result returns a table with no rows, a total of 0 and no error text.
                if (dtReposiciones.Rows.Count > 0)
                {
                    try
                    {
                        foreach (DataRow wDr in dtReposiciones.Rows)
                        {
                            String _lcMoneda_Caja = Convert.ToString(wDr["moneda"]);
                            // A blank moneda is treated as the company currency, so rows stored
                            // without a currency still get a symbol and a decimal mask.
                            if (String.IsNullOrWhiteSpace(_lcMoneda_Caja))
                            {
                                _lcMoneda_Caja = _lcMoneda_Empresa;
                            }
                            // Reads the currency record by codigo from the GESTION moneda table;
                            // the other methods here go through _Moneda instead.
                            _Datos = DB.SQLREGValor("moneda", "codigo", _lcMoneda_Caja, "GESTION");
                            // The decimal count comes from the currency's grantotal mask and is
                            // recomputed for every row, because each row can be a different
                            // currency.
                            _nDecimalesDivisaMascara = Divisa._Decimals_Mascara(Convert.ToString(_Datos["grantotal"]));

                            // Groups whose company-currency sum is exactly zero produce no line; a
                            // DBNull sum makes Convert.ToDecimal throw, which ends the loop
                            // through the catch.
                            if (Convert.ToDecimal(wDr["importe"]) != Decimal.Zero)
                            {
                                dwDatos = dtTMPRepos.NewRow();
                                dwDatos["descripcion"] = "Reposiciones caja (" + getSimboloMoneda(_Datos) + ")";
                                // Rounding happens before importe is derived, so the line's
                                // company-currency amount follows the rounded till-currency
                                // figure.
                                dwDatos["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(wDr["importediv"]), _nDecimalesDivisaMascara);
                                dwDatos["moneda"] = _lcMoneda_Caja;
                                // The line's importe is recomputed from the rounded importediv
                                // with the current quotation from _Cotizacion, not from the
                                // per-row cambio the query used.
                                dwDatos["importe"] = Divisa._DivExacto(_Cotizacion(_lcMoneda_Caja), (Decimal)dwDatos["importediv"], _lcMoneda_Caja, false);
                                dtTMPRepos.Rows.Add(dwDatos);
                                // The ref total adds the query's importe, which used each stored
                                // cambio, so it can differ from the sum of the lines' importe when
                                // the current quotation no longer matches the stored cambio
                                // values.
                                _nTotalReLocal += Convert.ToDecimal(wDr["importe"]);
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        // An exception keeps the rows and total built before it and reports the
                        // message; the method still returns normally.
                        tcMsgError = "(_Load) Error en procesos internos _Obtener_DataTable_OperCaja_Reposiciones().." + "\n\n" + ex.Message;
                    }
                }
            }
            else
            {
                // When SQLExec returns false, the table stays empty and the total stays 0; only
                // this message tells a failed query apart from an empty result.
                tcMsgError = "(_Load) Error en consulta en _Obtener_DataTable_OperCaja_Reposiciones().";
            }
            // The ref total is assigned on every path, overwriting whatever value the caller
            // passed in.
            lnTotalRepo = _nTotalReLocal;
            return dtTMPRepos;
        }


        /// <summary>
        /// Builds at most one voucher line in the company currency, with the sign of the summed
        /// amount inverted, and returns its converted value as the total.
        /// </summary>
        protected virtual DataTable _Obtener_DataTable_OperCaja_Vales_Efectuados(ref Decimal tnTotalVales, ref String tcMsgError)
        {
            DataTable dtVales = new DataTable();
            DataTable dtTmpVales = new DataTable();
            DataRow dwDatos;
            Dictionary<string, dynamic> _Datos = new Dictionary<string, dynamic>();
            Int32 _nDecimalesDivisaMascara;
            // Unlike the other methods here, this total adds the line's recalculated,
            // sign-inverted importe rather than the query's column.
            Decimal _nTotalValeLocal = 0.0M;

            dtTmpVales = DBfunctions._Crear_DtTable(new object[,]{
                {"descripcion","string",50,"Y"}, //Descripcion linea
                {"moneda","string",3,"Y"}, //moneda de Caja
                {"importe","decimal",0,"y"}, //importe en moneda empresa
                {"importediv","decimal",0,"Y"}  //importe en moneda caja
            });

            string lcCadenaWhere = string.Empty;

            if (!String.IsNullOrWhiteSpace(wpx))
            {
                lcCadenaWhere += " and vales.caja >= " + DB.SQLString(wpx);
            }
            if (!String.IsNullOrWhiteSpace(wpy))
            {
                lcCadenaWhere += " and vales.caja <= " + DB.SQLString(wpy);
            }
            if (wpv.HasValue)
            {
                lcCadenaWhere += " and vales.fecha >= " + DB.SQLString(wpv.Value);
            }
            if (wpw.HasValue)
            {
                lcCadenaWhere += " and vales.fecha <= " + DB.SQLString(wpw.Value);
            }
            if (String.IsNullOrWhiteSpace(lcCadenaWhere))
            {
                // This fallback differs from the others: with a nonzero arqueo number it also adds
                // the active ejercicio to the arqueo match.
                lcCadenaWhere = "and " + _makeId("vales", " vales.arqueo=" + DB.SQLString(_nNumero) + " "
                                                    + (_nNumero == 0 ? "and vales.fecha<=" + DB.SQLString(_dFecha) + " and vales.caja=" + DB.SQLString(_lcCajaActiva)
                                                    : " and vales.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)))
                                                    , "arqueo") + " ";
            }
            // The ejercicio condition is appended whenever _Cajas or _Numeros hold entries or
            // ejercicio handling is manual, regardless of which WHERE branch ran above.
            if (this._Cajas.Count > 0 || this._Numeros.Count > 0 || _llejercicioautomatico == false)
            {
                lcCadenaWhere += " AND vales.ejercicio = " + DB.SQLString(this._lcEjercicioActivo.PadRight(15)); //Filtro por ejercicio para los casos en que haya arqueos con el mismo número en diferente ejercicio
            }

            // The query groups by empresa, which the WHERE already fixes, so it returns at most
            // one row. Rows with arqueo -1 are always excluded, and importediv and importe carry
            // the same sum.
            if (DB.SQLExec(" SELECT vales.empresa, sum(vales.importe) as importediv, sum(vales.importe) as importe " //Se suma sin aplicar cambios, ya que después se aplica la división para obtener el importe en moneda empresa
                + " FROM " + DB.SQLDatabase("tpv", "vales")
                + " WHERE vales.empresa=" + DB.SQLString(_lcEmpresaActiva) + " AND vales.arqueo != -1 " + lcCadenaWhere
                + " GROUP BY vales.empresa", ref dtVales))
            {
                if (dtVales.Rows.Count > 0)
                {
                    try
                    {
                        foreach (DataRow wDr in dtVales.Rows)
                        {
                            // The currency always comes from _lcMoneda_Empresa, because this query
                            // selects no moneda column.
                            String _lcMoneda_Caja = Convert.ToString(_lcMoneda_Empresa);
                            _Datos = _Moneda(_lcMoneda_Caja);
                            _nDecimalesDivisaMascara = Divisa._Decimals_Mascara(Convert.ToString(_Datos["grantotal"]));
                            // A zero sum produces no line; otherwise, e.g., an importe of 40
                            // becomes importediv -40 after the inversion below.
                            if (Convert.ToDecimal(wDr["importe"]) != Decimal.Zero)
                            {
                                dwDatos = dtTmpVales.NewRow();
                                dwDatos["descripcion"] = "Vales efectuados (" + getSimboloMoneda(_Datos) + ")";
                                dwDatos["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(wDr["importediv"]) * -1M, _nDecimalesDivisaMascara);//Se invierte el signo del importe
                                dwDatos["moneda"] = _lcMoneda_Caja;
                                // The converted value here also feeds the total, so in this method
                                // the line and the ref total always agree.
                                dwDatos["importe"] = Divisa._DivExacto(Divisa._Ultima_Cotizacion(_lcMoneda_Caja), Convert.ToDecimal(dwDatos["importediv"]), _lcMoneda_Caja, false); //Los importes de los vales están en moneda empresa, por lo que se aplica la última cotización.
                                dtTmpVales.Rows.Add(dwDatos);
                                _nTotalValeLocal += Convert.ToDecimal(dwDatos["importe"]);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        tcMsgError = "(_Load) Error en procesos internos en _Obtener_DataTable_OperCaja_Vales_Efectuados()." + "\n\n" + ex.Message;
                    }
                }
            }
            else
            {
                tcMsgError = "(_Load) Error en consulta en _Obtener_DataTable_OperCaja_Vales_Efectuados().";
            }
            tnTotalVales = _nTotalValeLocal;
            return dtTmpVales;
        }

        /// <summary>
        /// Sums simplified-invoice receipts, the tikets rows with tipo 1, per currency; each ticket
        /// contributes entrega minus cambio_e.
        /// </summary>
        protected virtual DataTable _Obtener_DataTable_OperCaja_Cobros_Tiquets(ref Decimal tnTotalCobros, ref String tcMsgError)
        {
            DataTable dtTikets = new DataTable();
            DataTable dtTMPTikets = new DataTable();
            DataRow dwDatos;
            Dictionary<string, dynamic> _Datos = new Dictionary<string, dynamic>();
            Int32 _nDecimalesDivisaMascara;
            Decimal _nTotalTicketsLocal = 0.0M;

            dtTMPTikets = DBfunctions._Crear_DtTable(new object[,]{
                {"descripcion","string",50,"Y"}, //Descripcion linea
                {"moneda","string",3,"Y"}, //moneda de Caja
                {"importe","decimal",0,"y"}, //importe en moneda empresa
                {"importediv","decimal",0,"Y"}  //importe en moneda caja
            });

            string lcCadenaWhere = string.Empty;
            if (!String.IsNullOrWhiteSpace(wpx))
            {
                lcCadenaWhere += " and tikets.caja >= " + DB.SQLString(wpx);
            }
            if (!String.IsNullOrWhiteSpace(wpy))
            {
                lcCadenaWhere += " and tikets.caja <= " + DB.SQLString(wpy);
            }
            if (wpv.HasValue)
            {
                lcCadenaWhere += " and tikets.fecha >= " + DB.SQLString(wpv.Value);
            }
            if (wpw.HasValue)
            {
                lcCadenaWhere += " and tikets.fecha <= " + DB.SQLString(wpw.Value);
            }

            if (String.IsNullOrWhiteSpace(lcCadenaWhere))
            {
                // Here the arqueo number is concatenated as a bare number through ToString, not
                // through DB.SQLString as in the other methods.
                lcCadenaWhere = "and " + _makeId("tikets", " tikets.arqueo = " + _nNumero.ToString() + (_nNumero == 0 ? " and tikets.fecha<=" + DB.SQLString(_dFecha) + " and tikets.caja=" + DB.SQLString(_lcCajaActiva) : ""), "arqueo") + " ";
            }

            string lcejercicio = string.Empty;
            if (!_llejercicioautomatico)
            {
                lcejercicio = " and tikets.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " ";
            }
            // Each ticket's net entrega minus cambio_e is divided by its own cotizacion for
            // importe, and SQLNvl turns a null importe sum into 0. Example: entrega 50, cambio_e 5
            // and cotizacion 1.25 give importediv 45 and importe 36. Because tipo is fixed,
            // grouping by tipo and moneda yields one row per currency.
            if (DB.SQLExec("select Sum(tikets.entrega-tikets.cambio_e) as importediv, tikets.moneda, tikets.tipo, "
                + DB.SQLNvl("Sum((tikets.entrega-tikets.cambio_e)/tikets.cotizacion)", 0) + " as importe from "
                + DB.SQLDatabase("tpv", "tikets")
                + " where tikets.empresa=" + DB.SQLString(_lcEmpresaActiva) + " " + lcejercicio + "and tikets.tipo=1 " + lcCadenaWhere + "group by tikets.tipo,tikets.moneda", ref dtTikets))
            {
                if (dtTikets.Rows.Count > 0)
                {
                    try
                    {
                        foreach (DataRow wDr in dtTikets.Rows)
                        {
                            String _lcMoneda_Caja = Convert.ToString(wDr["moneda"]);
                            if (String.IsNullOrWhiteSpace(_lcMoneda_Caja))
                            {
                                _lcMoneda_Caja = _lcMoneda_Empresa;
                            }
                            _Datos = _Moneda(_lcMoneda_Caja);
                            _nDecimalesDivisaMascara = Divisa._Decimals_Mascara(Convert.ToString(_Datos["grantotal"]));
                            // Unlike the other methods here, a zero sum still produces a line, so
                            // a currency whose receipts net to 0 appears with zero amounts.
                            dwDatos = dtTMPTikets.NewRow();
                            dwDatos["descripcion"] = "Cobros Facturas Simplif. (" + getSimboloMoneda(_Datos) + ")";
                            // importediv is not wrapped in SQLNvl, so a DBNull here makes
                            // Convert.ToDecimal throw into the catch.
                            dwDatos["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(wDr["importediv"]), _nDecimalesDivisaMascara);
                            dwDatos["moneda"] = _lcMoneda_Caja;
                            dwDatos["importe"] = Divisa._DivExacto(_Cotizacion(_lcMoneda_Caja), (Decimal)dwDatos["importediv"], _lcMoneda_Caja, false);
                            dtTMPTikets.Rows.Add(dwDatos);
                            // The total uses the query's importe, converted per ticket at its own
                            // cotizacion, while the line's importe uses the current _Cotizacion.
                            _nTotalTicketsLocal += Convert.ToDecimal(wDr["importe"]);
                        }
                    }
                    catch (Exception ex)
                    {
                        tcMsgError = "(_Load) Error en procesos internos en _Obtener_DataTable_OperCaja_Cobros_Tiquets()." + "\n\n" + ex.Message;
                    }
                }
            }
            else
            {
                tcMsgError = "(_Load) Error en consulta en _Obtener_DataTable_OperCaja_Cobros_Tiquets().";
            }
            tnTotalCobros = _nTotalTicketsLocal;
            return dtTMPTikets;
        }

        /// <summary>
        /// Repeats the receipts steps for tikets with tipo 2, labelled as advance payments on
        /// delivery notes, but skips currencies whose sum is zero.
        /// </summary>
        protected virtual DataTable _Obtener_DataTable_OperCaja_Entregas_Cuenta_Albaranes(ref Decimal tnTotalEntAlbaran, ref String tcMsgError)
        {
            // obtenemos los cobros de albarán del resumen de operaciones de caja
            DataTable dtTikets = new DataTable();
            DataTable dtTMPTikets = new DataTable();
            DataRow dwDatos;
            Dictionary<string, dynamic> _Datos = new Dictionary<string, dynamic>();
            Int32 _nDecimalesDivisaMascara;
            Decimal _nTotalEntAlbaran = 0.0M;

            dtTMPTikets = DBfunctions._Crear_DtTable(new object[,]{
                {"descripcion","string",50,"Y"}, //Descripcion linea
                {"moneda","string",3,"Y"}, //moneda de Caja
                {"importe","decimal",0,"y"}, //importe en moneda empresa
                {"importediv","decimal",0,"Y"}  //importe en moneda caja
            });

            string lcCadenaWhere = string.Empty;

            if (!String.IsNullOrWhiteSpace(wpx))
            {
                lcCadenaWhere += " and tikets.caja >= " + DB.SQLString(wpx);
            }
            if (!String.IsNullOrWhiteSpace(wpy))
            {
                lcCadenaWhere += " and tikets.caja <= " + DB.SQLString(wpy);
            }
            if (wpv.HasValue)
            {
                lcCadenaWhere += " and tikets.fecha >= " + DB.SQLString(wpv.Value);
            }
            if (wpw.HasValue)
            {
                lcCadenaWhere += " and tikets.fecha <= " + DB.SQLString(wpw.Value);
            }

            if (String.IsNullOrWhiteSpace(lcCadenaWhere))
            {
                lcCadenaWhere = "and " + _makeId("tikets", " tikets.arqueo" + "=" + DB.SQLString(_nNumero) + " "
                                                    + (_nNumero == 0 ? " and tikets.fecha<=" + DB.SQLString(_dFecha) + " and tikets.caja=" + DB.SQLString(_lcCajaActiva) : "")
                                                    , "arqueo") + " ";
            }

            string lcejercicio = string.Empty;
            if (!_llejercicioautomatico)
            {
                lcejercicio = " and tikets.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " ";
            }
            // This query differs from the tipo 1, 6 and 10 queries only in its tipo filter; the
            // net entrega minus cambio_e and the division by cotizacion are the same.
            if (DB.SQLExec("select Sum(tikets.entrega-tikets.cambio_e) as importediv, tikets.moneda, tikets.tipo, "
                + DB.SQLNvl("Sum((tikets.entrega-tikets.cambio_e)/tikets.cotizacion)", 0) + " as importe from "
                + DB.SQLDatabase("tpv", "tikets")
                + " where tikets.empresa=" + DB.SQLString(_lcEmpresaActiva) + " " + lcejercicio + "and tikets.tipo=2 " + lcCadenaWhere + "group by tikets.tipo,tikets.moneda", ref dtTikets))
            {
                if (dtTikets.Rows.Count > 0)
                {
                    try
                    {
                        foreach (DataRow wDr in dtTikets.Rows)
                        {
                            String _lcMoneda_Caja = Convert.ToString(wDr["moneda"]);
                            if (String.IsNullOrWhiteSpace(_lcMoneda_Caja))
                            {
                                _lcMoneda_Caja = _lcMoneda_Empresa;
                            }
                            _Datos = _Moneda(_lcMoneda_Caja);
                            _nDecimalesDivisaMascara = Divisa._Decimals_Mascara(Convert.ToString(_Datos["grantotal"]));

                            // Zero-sum currencies are skipped here, unlike in the tipo 1 receipts.
                            if (Convert.ToDecimal(wDr["importe"]) != Decimal.Zero)
                            {
                                dwDatos = dtTMPTikets.NewRow();
                                dwDatos["descripcion"] = "Entregas a cuenta (" + getSimboloMoneda(_Datos) + ")";
                                dwDatos["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(wDr["importediv"]), _nDecimalesDivisaMascara);
                                dwDatos["moneda"] = _lcMoneda_Caja;
                                dwDatos["importe"] = Divisa._DivExacto(_Cotizacion(_lcMoneda_Caja), (Decimal)dwDatos["importediv"], _lcMoneda_Caja, false);
                                dtTMPTikets.Rows.Add(dwDatos);
                                // The total adds per-ticket conversions at each stored cotizacion,
                                // while the line uses the current quotation, so the two can differ
                                // when quotations have changed.
                                _nTotalEntAlbaran += Convert.ToDecimal(wDr["importe"]);
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        tcMsgError = "(_Load) Error en procesos internos en _Obtener_DataTable_OperCaja_Entregas_Cuenta_Albaranes()." + "\n\n" + ex.Message;
                    }
                }
            }
            else
            {
                tcMsgError = "(_Load) Error en consulta en _Obtener_DataTable_OperCaja_Entregas_Cuenta_Albaranes().";
            }
            tnTotalEntAlbaran = _nTotalEntAlbaran;
            return dtTMPTikets;
        }
        /// <summary>
        /// Repeats the tikets pattern for tipo 10, labelled as advance payments on orders; only the
        /// tipo value and the description differ from the delivery-note method.
        /// </summary>
        protected virtual DataTable _Obtener_DataTable_OperCaja_Entregas_Cuenta_Pedidos(ref Decimal tnTotalEntPedidos, ref String tcMsgError)
        {
            DataTable dtTikets = new DataTable();
            DataTable dtTMPTikets = new DataTable();
            DataRow dwDatos;
            Dictionary<string, dynamic> _Datos = new Dictionary<string, dynamic>();
            Int32 _nDecimalesDivisaMascara;
            Decimal _nTotalEntPedidos = 0.0M;

            dtTMPTikets = DBfunctions._Crear_DtTable(new object[,]{
                {"descripcion","string",50,"Y"}, //Descripcion linea
                {"moneda","string",3,"Y"}, //moneda de Caja
                {"importe","decimal",0,"y"}, //importe en moneda empresa
                {"importediv","decimal",0,"Y"}  //importe en moneda caja
            });

            string lcCadenaWhere = string.Empty;
            if (!String.IsNullOrWhiteSpace(wpx))
            {
                lcCadenaWhere += " and tikets.caja >= " + DB.SQLString(wpx);
            }
            if (!String.IsNullOrWhiteSpace(wpy))
            {
                lcCadenaWhere += " and tikets.caja <= " + DB.SQLString(wpy);
            }
            if (wpv.HasValue)
            {
                lcCadenaWhere += " and tikets.fecha >= " + DB.SQLString(wpv.Value);
            }
            if (wpw.HasValue)
            {
                lcCadenaWhere += " and tikets.fecha <= " + DB.SQLString(wpw.Value);
            }

            // With no range filter, falls back to the arqueo number, narrowed to _dFecha and the
            // active till when that number is 0.
            if (String.IsNullOrWhiteSpace(lcCadenaWhere))
            {
                lcCadenaWhere = "and " + _makeId("tikets", " tikets.arqueo=" + DB.SQLString(_nNumero) + " "
                                                    + (_nNumero == 0 ? " and tikets.fecha<=" + DB.SQLString(_dFecha) + " and tikets.caja=" + DB.SQLString(_lcCajaActiva) : "")
                                                    , "arqueo") + " ";
            }

            string lcejercicio = string.Empty;
            if (!_llejercicioautomatico)
            {
                lcejercicio = " and tikets.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " ";
            }
            if (DB.SQLExec("select Sum(tikets.entrega-tikets.cambio_e) as importediv, tikets.moneda, tikets.tipo, "
                + DB.SQLNvl("Sum((tikets.entrega-tikets.cambio_e)/tikets.cotizacion)", 0) + " as importe from "
                + DB.SQLDatabase("tpv", "tikets")
                + " where tikets.empresa=" + DB.SQLString(_lcEmpresaActiva) + " " + lcejercicio + "and tikets.tipo=10 " + lcCadenaWhere + "group by tikets.tipo,tikets.moneda", ref dtTikets))
            {
                if (dtTikets.Rows.Count > 0)
                {
                    try
                    {
                        foreach (DataRow wDr in dtTikets.Rows)
                        {
                            String _lcMoneda_Caja = Convert.ToString(wDr["moneda"]);
                            if (String.IsNullOrWhiteSpace(_lcMoneda_Caja))
                            {
                                _lcMoneda_Caja = _lcMoneda_Empresa;
                            }
                            _Datos = _Moneda(_lcMoneda_Caja);
                            _nDecimalesDivisaMascara = Divisa._Decimals_Mascara(Convert.ToString(_Datos["grantotal"]));
                            if (Convert.ToDecimal(wDr["importe"]) != Decimal.Zero)
                            {
                                dwDatos = dtTMPTikets.NewRow();
                                dwDatos["descripcion"] = "Entregas a cuenta pedidos (" + getSimboloMoneda(_Datos) + ")";
                                dwDatos["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(wDr["importediv"]), _nDecimalesDivisaMascara);
                                dwDatos["moneda"] = _lcMoneda_Caja;
                                dwDatos["importe"] = Divisa._DivExacto(_Cotizacion(_lcMoneda_Caja), (Decimal)dwDatos["importediv"], _lcMoneda_Caja, false);
                                dtTMPTikets.Rows.Add(dwDatos);
                                _nTotalEntPedidos += Convert.ToDecimal(wDr["importe"]);
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        tcMsgError = "(_Load) Error en procesos internos en _Obtener_DataTable_OperCaja_Entregas_Cuenta_Pedidos()." + "\n\n" + ex.Message;
                    }
                }
            }
            else
            {
                tcMsgError = "(_Load) Error en consulta en _Obtener_DataTable_OperCaja_Entregas_Cuenta_Pedidos().";
            }
            tnTotalEntPedidos = _nTotalEntPedidos;
            return dtTMPTikets;
        }


        /// <summary>
        /// Repeats the tikets pattern for tipo 6, labelled as invoice payments; amounts keep the
        /// sign stored in entrega and cambio_e, with no inversion like the one in the vouchers
        /// method.
        /// </summary>
        protected virtual DataTable _Obtener_DataTable_OperCaja_Pagos_Facturas(ref Decimal tnTotalPagosFacturas, ref String tcMsgError)
        {
            DataTable dtTikets = new DataTable();
            DataTable dtTMPTikets = new DataTable();
            DataRow dwDatos;
            Dictionary<string, dynamic> _Datos = new Dictionary<string, dynamic>();
            Int32 _nDecimalesDivisaMascara = 0;
            Decimal _nPagosFacturasLocal = 0.0M;

            dtTMPTikets = DBfunctions._Crear_DtTable(new object[,]{
                {"descripcion","string",50,"Y"}, //Descripcion linea
                {"moneda","string",3,"Y"}, //moneda de Caja
                {"importe","decimal",0,"y"}, //importe en moneda empresa
                {"importediv","decimal",0,"Y"}  //importe en moneda caja
            });

            string lcCadenaWhere = string.Empty;
            if (!String.IsNullOrWhiteSpace(wpx))
            {
                lcCadenaWhere += " and tikets.caja >= " + DB.SQLString(wpx);
            }
            if (!String.IsNullOrWhiteSpace(wpy))
            {
                lcCadenaWhere += " and tikets.caja <= " + DB.SQLString(wpy);
            }
            if (wpv.HasValue)
            {
                lcCadenaWhere += " and tikets.fecha >= " + DB.SQLString(wpv.Value);
            }
            if (wpw.HasValue)
            {
                lcCadenaWhere += " and tikets.fecha <= " + DB.SQLString(wpw.Value);
            }

            if (String.IsNullOrWhiteSpace(lcCadenaWhere))
            {
                lcCadenaWhere = "and " + _makeId("tikets", "tikets.arqueo=" + DB.SQLString(_nNumero) + " "
                                                    + (_nNumero == 0 ? " and tikets.fecha<=" + DB.SQLString(_dFecha) + " and tikets.caja=" + DB.SQLString(_lcCajaActiva) : "")
                                                    , "arqueo") + " ";
            }

            string lcejercicio = string.Empty;
            if (!_llejercicioautomatico)
            {
                lcejercicio = " and tikets.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " ";
            }
            // With tipo 6 fixed, each currency yields one row whose importe converts every ticket
            // at its own cotizacion.
            if (DB.SQLExec("select Sum(tikets.entrega-tikets.cambio_e) as importediv, tikets.moneda, tikets.tipo, "
                + DB.SQLNvl("Sum((tikets.entrega-tikets.cambio_e)/tikets.cotizacion)", 0) + " as importe from "
                + DB.SQLDatabase("tpv", "tikets")
                + " where tikets.empresa=" + DB.SQLString(_lcEmpresaActiva) + " " + lcejercicio + "and tikets.tipo=6 " + lcCadenaWhere + "group by tikets.tipo,tikets.moneda", ref dtTikets))
            {
                if (dtTikets.Rows.Count > 0)
                {
                    try
                    {
                        foreach (DataRow wDr in dtTikets.Rows)
                        {
                            String _lcMoneda_Caja = Convert.ToString(wDr["moneda"]);
                            if (String.IsNullOrWhiteSpace(_lcMoneda_Caja))
                            {
                                _lcMoneda_Caja = _lcMoneda_Empresa;
                            }
                            _Datos = _Moneda(_lcMoneda_Caja);
                            _nDecimalesDivisaMascara = Divisa._Decimals_Mascara(Convert.ToString(_Datos["grantotal"]));
                            if (Convert.ToDecimal(wDr["importe"]) != Decimal.Zero)
                            {
                                dwDatos = dtTMPTikets.NewRow();
                                dwDatos["descripcion"] = "Pagos facturas (" + getSimboloMoneda(_Datos) + ")";
                                dwDatos["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(wDr["importediv"]), _nDecimalesDivisaMascara);
                                dwDatos["moneda"] = _lcMoneda_Caja;
                                dwDatos["importe"] = Divisa._DivExacto(_Cotizacion(_lcMoneda_Caja), (Decimal)dwDatos["importediv"], _lcMoneda_Caja, false);
                                dtTMPTikets.Rows.Add(dwDatos);
                                // If an exception interrupts the loop, the total covers only the
                                // currencies processed before it, matching the rows already added
                                // to the table.
                                _nPagosFacturasLocal += Convert.ToDecimal(wDr["importe"]);
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        tcMsgError = "(_Load) Error en procesos internos en _Obtener_DataTable_OperCaja_Pagos_Facturas()." + "\n\n" + ex.Message;
                    }
                }
            }
            else
            {
                tcMsgError = "(_Load) Error en consulta en _Obtener_DataTable_OperCaja_Pagos_Facturas().";
            }
            tnTotalPagosFacturas = _nPagosFacturasLocal;
            return dtTMPTikets;
        }
    }
}
