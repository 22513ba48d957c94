/*
 * Builds a stock table per warehouse, article, size and colour in _dtDetallStock, picking a query
 * strategy from the calculation mode. _RefrescarStock is the entry point: it resets the detail
 * table, runs the queries for the chosen mode, then the cost, size/colour filter and grouping
 * steps, and finally the order and production queries. _CrearStatiStock rebuilds _dtStaticStock as
 * a keyed schema with computed total columns. Some branches copy the finished detail table into
 * _dtStaticStock; others clone that schema into the detail table before filling it. Several
 * queries pass their SQL and result through _Addons_ hooks that may replace either.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.db;
using System.Collections.Generic;

namespace velnetor
{
    /// <summary>
    /// Cálculo de stock
    /// </summary>
    public partial class Stock : brinoria.interficies.IStock
    {

        #region WebDemo

        /// <summary>
        /// Calcula stock
        /// </summary>
        /// <param name="Forçar">Prameter privat. Serveix per forçar el recàlcul del stock</param>
        protected virtual void _RefrescarStock(bool Forçar = false)
        {
            // UpdateCanvis runs before the early-return check, so it runs on every call, even when
            // no new query follows.
            UpdateCanvis();

            //Guardem els filtres amb els que ha fet la consulta, en les variables _e
            velnetor.Stock.TipoCalculo eTipoCalcul;

            // Without Forçar, an existing _HoraConsulta value stops the refresh here, before
            // anything is cleared, so the previous tables stay as they were.
            if (!Forçar && _HoraConsulta.HasValue)
            {
                return;
            }

            _dtDetallStock.Clear();
            // The primary key is removed before the columns are cleared, because a DataTable will
            // not remove a column that belongs to its primary key.
            _dtDetallStock.PrimaryKey = null;
            _dtDetallStock.Columns.Clear();

            // These copies are taken before _TipoCalculo may be downgraded below, so _eTipoCalcul
            // keeps the requested mode, for example Stocks2, even when Stocks is actually run.
            _eTipoCalcul = _TipoCalculo;
            _eTipoValoracion = _TipoValoracion;
            _lIncluirNegativos = _IncluirNegativos;

            // The downgrade writes to the _TipoCalculo field itself, so the switch below and any
            // later caller see Stocks. For example, Stocks2 with a date of yesterday runs as
            // Stocks, while Stocks2 dated today stays Stocks2.
            if (_TipoCalculo == TipoCalculo.Stocks2 && Convert.ToDateTime(_Fecha).Date != DateTime.Today.Date)
            {
                _TipoCalculo = TipoCalculo.Stocks;
            }

            // eTipoCalcul is only passed to the cost steps of the Series and grouped branches.
            // With wl_nuevoCalculoStock true it is Stocks2 for today's date and Stocks for any
            // other date. With the flag false it follows _TipoCalculo after the downgrade, for
            // example Series.
            eTipoCalcul = velnetor.Stock.TipoCalculo.Stocks2;
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"))) // Si la fecha es distinta al día actual se usa el cálculo de stock normal en vez de stock2
            {
                if (Convert.ToDateTime(_Fecha).Date != DateTime.Today.Date)
                {
                    eTipoCalcul = velnetor.Stock.TipoCalculo.Stocks;
                }
            }
            else
            {
                eTipoCalcul = _TipoCalculo;
            }

            // The switch uses _TipoCalculo after the possible downgrade above, not the value the
            // caller set.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Stocks:

                    // This branch resets the static schema, then _ConsultarStocks replaces the
                    // detail table with the dated stock rows. Regularisation units are computed
                    // next, then the costs (only when _CalcularCostes is set), the size/colour
                    // filter, and grouping last.
                    _CrearStatiStock();

                    // Consulta el stock inicial
                    _ConsultarStocks();

                    // Calcula Unitats de Regularitzacions
                    Calcular_Unitats_Regulari();

                    // Càlculs de Cost
                    if (_CalcularCostes)
                    {
                        Calcular_PMS();
                        Calcular_PMC();
                        Calcular_Ultimo_Coste();
                    }

                    // Filtra talles i colors
                    FiltrarTallesColors();

                    // Agrupa
                    Agrupar_Final();
                    break;

                case TipoCalculo.Stocks2:

                    // Stocks2 does not call _CrearStatiStock. The static table instead becomes a
                    // full copy, schema and rows, of the filtered query result, so its columns are
                    // those of the query.
                    _ConsultarStocks2();

                    // Càlculs de Cost
                    if (_CalcularCostes)
                    {
                        Calcular_PMS();
                        Calcular_PMC();
                        Calcular_Ultimo_Coste();
                    }

                    // Filtra talles i colors
                    FiltrarTallesColors();

                    // The copy is taken after FiltrarTallesColors, so rows outside the size/colour
                    // range are already gone from the static table too.
                    _dtStaticStock = _dtDetallStock.Copy();
                    break;

                case TipoCalculo.Lotes:

                    // Lots get no cost calculation, no size/colour filter and no grouping; the
                    // static table is just a copy of the query result.
                    _CrearStatiStock();

                    // Consulta el stock inicial
                    _ConsultarLotes();

                    _dtStaticStock = _dtDetallStock.Copy();

                    break;

                case TipoCalculo.Series:

                    // Unlike the Stocks branches, Series always computes the average costs and
                    // last cost, whatever _CalcularCostes says, and passes eTipoCalcul to the
                    // average-cost steps.
                    _CrearStatiStock();

                    // Consulta el stock inicial
                    _ConsultarSeries();

                    // Càlculs de Cost
                    Calcular_PMS(eTipoCalcul);
                    Calcular_PMC(eTipoCalcul);
                    Calcular_Ultimo_Coste();

                    _dtStaticStock = _dtDetallStock.Copy();

                    break;

                case TipoCalculo.SeriesAgrupado:
                case TipoCalculo.ModelosAgrupado:

                    // For a date other than today, the grouped modes use the dated stock history
                    // query; for today they use the current stock snapshot. The same cost steps
                    // follow in both cases.
                    if (Convert.ToDateTime(_Fecha).Date != DateTime.Today.Date)
                    {
                        _CrearStatiStock();

                        // Consulta el stock inicial
                        _ConsultarStocks();
                    }
                    else
                    {
                        _ConsultarStocks2();
                    }


                    // Càlculs de Cost
                    Calcular_PMS(eTipoCalcul);
                    Calcular_PMC(eTipoCalcul);
                    Calcular_Ultimo_Coste();

                    _dtStaticStock = _dtDetallStock.Copy();

                    break;

                case TipoCalculo.Recalculo:

                    // Clone copies only the schema (columns, key and expression columns) with no
                    // rows. Consultar_Todo therefore fills an empty table shaped like
                    // _dtStaticStock, and nothing is copied back to it.
                    _CrearStatiStock();

                    // Consulta el stock inicial
                    _dtDetallStock = _dtStaticStock.Clone();
                    Consultar_Todo();

                    break;

                case TipoCalculo.Modelos:

                    _CrearStatiStock();

                    _ConsultarModelos();

                    _dtStaticStock = _dtDetallStock.Copy();
                    break;

                default:

                    // The movement sources are queried in turn into the cloned, empty detail
                    // table. Calcular_Final runs only after all of them, so the totals see every
                    // source before regularisation, costs, filtering and grouping.
                    _CrearStatiStock();
                    _dtDetallStock = _dtStaticStock.Clone();
                    _Consultar_Inicial();
                    _Consultar_Albcom();
                    _Consultar_Albaven();
                    _Consultar_Albregu();
                    _Consultar_Albaranes_Traspaso_Salida();
                    _Consultar_Albaranes_Traspaso_Entradas();
                    _Consultar_Albaranes_Transformacion_Entradas();
                    _Consultar_Albaranes_Transformacion_Salidas();
                    _Consultar_Albaranes_Produccion_Entradas();
                    _Consultar_Albaranes_Produccion_Salidas();
                    _Consultar_Depositos_Venta();
                    _Consultar_Depositos_Compra();
                    _Consultar_Inventaris();

                    // Càlcul del total 
                    Calcular_Final();

                    // Calcula Unitats de Regularitzacions
                    Calcular_Unitats_Regulari();

                    // Càlculs de Cost
                    if (_CalcularCostes)
                    {
                        Calcular_PMS();
                        Calcular_PMC();
                        Calcular_Ultimo_Coste();
                    }

                    // Filtra talles i colors
                    FiltrarTallesColors();

                    // Agrupa
                    Agrupar_Final();
                    break;

            }

            // The order, production, transformation and pending-delivery queries run after every
            // branch, including the default one.
            _ConsultarPedVenta();
            _ConsultarPedCompra();

            _ConsultaPendentProduccio();
            _ConsultarEnProduccio();
            _ConsultaPendentTransformacion();
            _ConsultaPrevistoTransformacion();
            _ConsultarEnTransformacion();

            _ConsultarPendienteServir();

            // The query time is recorded only after all steps finish. If any step throws, it is
            // not updated.
            _tHoraConsulta = DateTime.Now;
        }

        /// <summary>
        /// Consulta les sèries i els importa al stock final
        /// </summary>
        /// <remarks></remarks>
        private void _ConsultarSeriesAgrupado()
        {
            // The detail table is replaced, not merged. If the query fails, it becomes a new table
            // with no columns.
            _dtDetallStock.Clear();
            _dtDetallStock = _GetDatosSeriesAgrupado();
        }

        private DataTable _GetDatosSeriesAgrupado()
        {
            DataTable Consulta = new DataTable();
            string sSql;
            bool ret;

            // Each purchase row that is not marked BAJA = 'S' counts as one unit. SUM(1.00) gives
            // FINAL, so three such rows for one warehouse, article, size and colour collapse into
            // a single row with FINAL 3.00, the latest FECHA, and zero in every movement and cost
            // column.
            sSql = ("SELECT 'TOTAL' As GRUPTOTAL, C.ALMACEN, C.ARTICULO, C.TALLA, MAX(C.FECHA) AS FECHA, C.COLOR, SUM(1.00) AS FINAL, " + System.Environment.NewLine + "   SUM(0.00) As INICIAL, SUM(0.00) As ENTRADAS, SUM(0.00) As ENTRADA_TRANS, SUM(0.00) As ENTRADA_PROD, SUM(0.00) As TRASP_ENT, " + System.Environment.NewLine + "   SUM(0.00) As TRASP_SAL, SUM(0.00) As SALIDAS, SUM(0.00) As DEPCOM, SUM(0.00) As DEPOSITO, SUM(0.00) As MONTAJES, " + System.Environment.NewLine + "   SUM(0.00) As SALIDA_TRANS, SUM(0.00) As SALIDA_PROD, SUM(0.00) As ALBAREGU, SUM(0.00) As REGULARIZA, SUM(0.00) As DEVOLPRO, " + System.Environment.NewLine + "   SUM(0.00) As COMPRA, SUM(0.00) As PMCOM, SUM(0.00) As VENTA, SUM(0.00) As STOCKCERO, " + System.Environment.NewLine + "SUM(0.00) As PMSTOCK, SUM(0.00) As PMCOMPRA, SUM(0.00) As PMSTOCKUNI, SUM(0.00) As PMCOMPRAUNI, SUM(0.00) As REGULARIZAUNI, MAX(A.COST_ULT1) As COST_ULT " + System.Environment.NewLine + "FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " C " + System.Environment.NewLine + "INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " + System.Environment.NewLine + "Where " + _PropertiesWhereSeries("C", "C", "A", true, false, "ALMACEN") + " " + System.Environment.NewLine + "AND C.BAJA <> 'S' " + System.Environment.NewLine + "GROUP BY  C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR ORDER BY C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR ");
            ret = DB.SQLExec(sSql, ref Consulta, 0, false);
            // On failure, an empty table is returned instead of Consulta, so callers never get a
            // partly filled result.
            if (!ret)
                return (new DataTable());

            return Consulta;
        }

        /// <summary>
        /// Quan s'especifica un rang filtra aquells que trobi que estiguin fora d'aquest
        /// </summary>
        /// <remarks></remarks>
        private void FiltrarTallesColors()
        {
            // With no size or colour bound set, nothing is filtered. The single & evaluates all
            // four checks, which has no side effects here.
            if (string.IsNullOrWhiteSpace(_Talla_Min) &
                string.IsNullOrWhiteSpace(_Talla_Max) &
                string.IsNullOrWhiteSpace(_Color_Min) &
                string.IsNullOrWhiteSpace(_Color_Max))
                return;

            // An empty detail table needs no filtering and would only waste the work of building
            // the filter.
            if (_dtDetallStock.Rows.Count <= 0)
                return;

            // The bounds are formatted through DB.SQLString with the size and colour widths, so
            // they compare against values stored at those widths.
            string Talla_Min = DB.SQLString(_Talla_Min, _pwn_Talla, ' ', false);
            string Talla_Max = DB.SQLString(_Talla_Max, _pwn_Talla, ' ', false);
            string Color_Min = DB.SQLString(_Color_Min, _pwn_Color, ' ', false);
            string Color_Max = DB.SQLString(_Color_Max, _pwn_Color, ' ', false);

            DataRow[] Filtre;
            // Each bound that is set adds a clause starting with " Or ". Substring(4) strips the
            // first four characters, " Or ", from the front. For example, a minimum size and a
            // maximum colour give "TALLA<min Or COLOR>max", which matches the rows to drop.
            string sFiltre = "";
            if (!string.IsNullOrWhiteSpace(_Talla_Min))
                sFiltre += " Or TALLA<" + Talla_Min;
            if (!string.IsNullOrWhiteSpace(_Talla_Max))
                sFiltre += " Or TALLA>" + Talla_Max;
            if (!string.IsNullOrWhiteSpace(_Color_Min))
                sFiltre += " Or COLOR<" + Color_Min;
            if (!string.IsNullOrWhiteSpace(_Color_Max))
                sFiltre += " Or COLOR>" + Color_Max;
            // Select returns an array of the matching rows, so the rows can be removed from the
            // table while looping over that array without changing the collection being looped
            // over.
            Filtre = (DataRow[])(_dtDetallStock.Select(sFiltre.Substring(4)));
            foreach (DataRow drFiltre in Filtre)
                _dtDetallStock.Rows.Remove(drFiltre);

        }

        private void _CrearStatiStock()
        {
            DataColumn dcAlmacen;
            DataColumn dcArticulo;
            DataColumn dcFecha;
            DataColumn dcTalla;
            DataColumn dcColor;
            DataColumn dcCompra;
            DataColumn dcPMCompra;
            DataColumn dcVenta;
            DataColumn dcDepositoVenta;
            DataColumn dcDepositoCompra;

            dcAlmacen = new DataColumn("ALMACEN", Type.GetType("System.String"));
            // String key columns default to spaces padded to the field width, so rows added
            // without a value get a blank code of the expected length instead of null.
            dcAlmacen.DefaultValue = new string(' ', Convert.ToInt32(0 | _pwn_Almacen));

            dcArticulo = new DataColumn("ARTICULO", Type.GetType("System.String"));
            dcArticulo.DefaultValue = new string(' ', Convert.ToInt32(0 | _pwn_Articulo));

            dcFecha = new DataColumn("FECHA", Type.GetType("System.DateTime"));

            dcTalla = new DataColumn("TALLA", Type.GetType("System.String"));
            dcTalla.DefaultValue = new string(' ', Convert.ToInt32(0 | _pwn_Talla));

            dcColor = new DataColumn("COLOR", Type.GetType("System.String"));
            dcColor.DefaultValue = new string(' ', Convert.ToInt32(0 | _pwn_Color));

            dcCompra = new DataColumn("COMPRA", Type.GetType("System.Decimal"));
            dcCompra.DefaultValue = 0;

            dcPMCompra = new DataColumn("PMCOM", Type.GetType("System.Decimal"));
            dcPMCompra.DefaultValue = 0;

            dcVenta = new DataColumn("VENTA", Type.GetType("System.Decimal"));
            dcVenta.DefaultValue = 0;

            dcDepositoVenta = new DataColumn("DEPOSITO", Type.GetType("System.Decimal"));
            dcDepositoVenta.DefaultValue = 0;            

            dcDepositoCompra = new DataColumn("DEPCOM", Type.GetType("System.Decimal"));
            dcDepositoCompra.DefaultValue = 0;

            // The same reset order as in _RefrescarStock: rows, then primary key, then columns, so
            // the old key columns can be removed.
            _dtStaticStock.Clear();
            _dtStaticStock.PrimaryKey = null;
            _dtStaticStock.Columns.Clear();
            // GRUPTOTAL defaults to "TOTAL", matching the constant the queries in this file
            // select, so rows from either source group under one total.
            _dtStaticStock.Columns.Add("GRUPTOTAL", Type.GetType("System.String")).DefaultValue = "TOTAL";
            _dtStaticStock.Columns.Add(dcAlmacen);
            _dtStaticStock.Columns.Add(dcArticulo);
            _dtStaticStock.Columns.Add(dcTalla);
            _dtStaticStock.Columns.Add(dcColor);
            _dtStaticStock.Columns.Add(dcFecha);
            // Movement and cost columns default to 0 so that the expression totals added at the
            // end never add up a null.
            _dtStaticStock.Columns.Add("INICIAL", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("ENTRADAS", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("ENTRADA_TRANS", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("ENTRADA_PROD", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("TRASP_ENT", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("TRASP_SAL", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("SALIDAS", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("MONTAJES", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("SALIDA_TRANS", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("SALIDA_PROD", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("ALBAREGU", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("REGULARIZA", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("REGULARIZAUNI", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("REGULARIZACOMPRA", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("DEVOLPRO", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("FINAL", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add(dcCompra);
            _dtStaticStock.Columns.Add("COMPRA_INICIAL", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("COMPRA_ALBCOM", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("COMPRA_INVENTARIOS", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("COMPRA_TRASP_ENT", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("COMPRA_TRANS_ENT", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("COMPRA_PROD_ENT", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("COMPRA_DEPO", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add(dcPMCompra);
            _dtStaticStock.Columns.Add("PMCOM_INICIAL", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("PMCOM_ALBCOM", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("PMCOM_INVENTARIOS", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("PMCOM_TRASP_ENT", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("PMCOM_TRANS_ENT", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("PMCOM_PROD_ENT", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("PMCOM_DEPO", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add(dcDepositoVenta);
            _dtStaticStock.Columns.Add("DEPOSITO_INICIAL", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("DEPOSITO_VENTA", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add(dcDepositoCompra);
            _dtStaticStock.Columns.Add("DEPCOM_INICIAL", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("DEPCOM_COMPRA", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add(dcVenta);
            _dtStaticStock.Columns.Add("VENTA_ALBVEN", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("VENTA_ALBAREGU", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("VENTA_TRASP_SAL", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("VENTA_TRANS_SAL", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("VENTA_PROD_SAL", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("VENTA_DEPO", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("PMCOMPRA", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("PMCOMPRAUNI", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("PMSTOCK", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("PMSTOCKUNI", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("COST_ULT", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("STOCKCERO", Type.GetType("System.Boolean")).DefaultValue = false;
            _dtStaticStock.Columns.Add("COSTE", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("COM_STOCK", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("COM_REGU", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("DEV_STOCK", Type.GetType("System.Decimal")).DefaultValue = 0;
            _dtStaticStock.Columns.Add("DEV_COMPRA", Type.GetType("System.Decimal")).DefaultValue = 0;

            _dtStaticStock.CaseSensitive = true;
            // One row per warehouse, article, date, size and colour. Adding a second row with the
            // same five values throws. CaseSensitive makes codes that differ only in case separate
            // keys.
            _dtStaticStock.PrimaryKey = new DataColumn[] { dcAlmacen, dcArticulo, dcFecha, dcTalla, dcColor };
            _dtStaticStock.CaseSensitive = true;

            // Expressions are assigned only after all the columns they refer to have been added;
            // an expression naming a missing column throws. The totals are read-only, so only the
            // component columns can be written. For example, COMPRA_INICIAL 5 plus COMPRA_ALBCOM
            // 3, with the rest 0, gives COMPRA 8.
            dcCompra.Expression = "COMPRA_INICIAL + COMPRA_ALBCOM + COMPRA_INVENTARIOS + COMPRA_TRASP_ENT + COMPRA_TRANS_ENT + COMPRA_PROD_ENT + COMPRA_DEPO";
            dcPMCompra.Expression = "PMCOM_INICIAL + PMCOM_ALBCOM + PMCOM_INVENTARIOS + PMCOM_TRASP_ENT + PMCOM_TRANS_ENT + PMCOM_PROD_ENT + PMCOM_DEPO";
            dcVenta.Expression = "VENTA_ALBVEN + VENTA_ALBAREGU + VENTA_TRASP_SAL + VENTA_TRANS_SAL + VENTA_PROD_SAL + VENTA_DEPO";
            dcDepositoVenta.Expression = "DEPOSITO_INICIAL + DEPOSITO_VENTA";
            dcDepositoCompra.Expression = "DEPCOM_INICIAL + DEPCOM_COMPRA";
        }

        /// <summary>
        /// Lists every warehouse against every article and left-joins the STOCKS2 current stock
        /// onto each pair. A pair with no stock row still appears, with zero quantities, blank size
        /// and colour, and _Emp_Stock as company, through the SQLNvl defaults.
        /// </summary>
        private void _ConsultarStocks2(DateTime? tdFechaIni = default(DateTime?))
        {
            string sSql;

            // The cost columns start at 0 so the later cost steps can fill them in; the last cost
            // comes straight from the article.
            sSql = " SELECT 'TOTAL' As GRUPTOTAL,  0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, 0.00 As REGULARIZAUNI, A.COST_ULT1 As COST_ULT ";

            sSql += " , A.CODIGO as ARTICULO, AL.CODIGO as ALMACEN, A.STOCK, A.MODELO, A.VENSERIE";
            sSql += string.Format(", {0} as ALBAREGU", DB.SQLNvl("S.ALBAREGU", 0));
            sSql += string.Format(", {0} as COLOR", DB.SQLNvl("S.COLOR", DB.SQLString(new string(' ', _pwn_Color), 0, ' ', false)));
            sSql += string.Format(", {0} as COMPRA ", DB.SQLNvl("S.COMPRA", 0));
            sSql += string.Format(", {0} as DEPOSITO ", DB.SQLNvl("S.DEPOSITO", 0));
            sSql += string.Format(", {0} as DEVOLPRO", DB.SQLNvl("S.DEVOLPRO", 0));
            sSql += string.Format(", {0} as EMPRESA ", DB.SQLNvl("S.EMPRESA", DB.SQLString(_Emp_Stock, 0, ' ', false)));
            sSql += string.Format(", {0} as ENTRADA_PROD ", DB.SQLNvl("S.ENTRADA_PROD", 0));
            sSql += string.Format(", {0} as ENTRADA_TRANS ", DB.SQLNvl("S.ENTRADA_TRANS", 0));
            sSql += string.Format(", {0} as ENTRADAS ", DB.SQLNvl("S.ENTRADAS", 0));
            sSql += string.Format(", {0} as FINAL", DB.SQLNvl("S.FINAL", 0));
            sSql += string.Format(", {0} as INICIAL", DB.SQLNvl("S.INICIAL", 0));
            sSql += string.Format(", {0} as MONTAJES", DB.SQLNvl("S.MONTAJES", 0));
            sSql += string.Format(", {0} as PMCOM", DB.SQLNvl("S.PMCOM", 0));
            sSql += string.Format(", {0} as REGULARIZA", DB.SQLNvl("S.REGULARIZA", 0));
            sSql += string.Format(", {0} as SALIDA_PROD", DB.SQLNvl("S.SALIDA_PROD", 0));
            sSql += string.Format(", {0} as SALIDA_TRANS", DB.SQLNvl("S.SALIDA_TRANS", 0));
            sSql += string.Format(", {0} as SALIDAS ", DB.SQLNvl("S.SALIDAS", 0));
            sSql += string.Format(", {0} as TALLA ", DB.SQLNvl("S.TALLA", DB.SQLString(new string(' ', _pwn_Talla), 0, ' ', false)));
            sSql += string.Format(", {0} as TRASP_ENT", DB.SQLNvl("S.TRASP_ENT", 0));
            sSql += string.Format(", {0} as TRASP_SAL", DB.SQLNvl("S.TRASP_SAL", 0));
            sSql += string.Format(", {0} as VENTA", DB.SQLNvl("S.VENTA", 0));
            sSql += string.Format(", {0} as ULT_ACT", DB.SQLNvl("S.ULT_ACT", "CURRENT_TIMESTAMP"));
            sSql += string.Format(", {0} as DEPCOM", DB.SQLNvl("S.DEPCOM", 0));

            // With a start date, FECHA comes from the stock row; otherwise it is the server's
            // current time as smalldatetime. The calls in this file pass no date, so they get the
            // current time.
            if (!Equals(tdFechaIni, null))
            {
                sSql += string.Format(", {0} as FECHA", DB.SQLNvl("S.FECHA", "CURRENT_TIMESTAMP"));
            }
            else
            {
                sSql += string.Format(", {0} as FECHA", "Convert(smalldatetime, GETDATE())");
            }

            // Campos calculados
            sSql += string.Format(", {0} as STOCKCERO", "Convert(Bit, 0)");
            // These zero columns make the result carry the same cost fields that _CrearStatiStock
            // defines, so later steps can write to them.
            sSql += ", 0.00 As COSTE, 0.00 As COM_STOCK, 0.00 As COM_REGU, 0.00 As DEV_STOCK, 0.00 As DEV_COMPRA ";

            // Desde la tabla de almacenes para que sea LEFT por almacen, para poder llenar PMMV de almacenes sin stock
            sSql += string.Format(" FROM {0} AL ", DB.SQLDatabase("GESTION", "ALMACEN"));

            // Cruzamos con artículo como comodín que siempre ceda unas opciones que podemos filtrar
            sSql += string.Format(" LEFT JOIN {0} A ON 1 = 1 ", DB.SQLDatabase("GESTION", "ARTICULO"));

            // Cruzamos con stock
            sSql += string.Format(" LEFT JOIN {0} S  On S.ARTICULO = A.CODIGO AND S.ALMACEN = AL.CODIGO ", DB.SQLDatabase("GESTION", "STOCKS2"));

            // Rows with a NULL company, from the left join, are kept alongside those of the
            // consolidated companies. Otherwise, warehouse/article pairs with no stock row would
            // be dropped.
            sSql += string.Format(" WHERE ({0} OR S.EMPRESA IS NULL )", brinoria.@global.EW_GLOBAL._Consolida("S.EMPRESA", true, false, ""));
            sSql = _PropertiesFiltro("AL.", "S.", "A.", "CODIGO", sSql);
            // The article's STOCK column is compared with false as formatted by DB.SQLString, and
            // this is added after the property filters.
            sSql += " And A.STOCK = " + DB.SQLString(false, 0, ' ', false);

            object oParam2 = sSql;
            // The Before hook gets the SQL boxed as an object by reference and may return
            // different text; the After hook does the same with the result table.
            _Addons_ConsultarStocks2(brinoria.interficies.TipoExecute.Before, ref oParam2);
            sSql = (string)oParam2;

            // The SQLExec result is not checked here. The After hook runs whatever the table
            // holds.
            brinoria.db.DB.SQLExec(sSql, ref _dtDetallStock, 0, false);

            object oParam1 = _dtDetallStock;
            _Addons_ConsultarStocks2(brinoria.interficies.TipoExecute.After, ref oParam1);
            _dtDetallStock = (DataTable)oParam1;
        }

        /// <summary>
        /// Consulta el stock inicial i l'importa al stock final
        /// </summary>
        /// <remarks></remarks>
        private void _ConsultarStocks(DateTime? tdFechaIni = default(DateTime?))
        {
            string sSql;
            string sFiltre = "";
            bool ret;
            DataTable Consulta = new DataTable();

            // An optional extra lower bound on FECHA, added on top of the _pwd_PeriodoIni to
            // _pwd_PeriodoFin range.
            if (!Equals(tdFechaIni, null))
            {
                sFiltre = " And S.FECHA >= " + DB.SQLString(tdFechaIni, 0, ' ', false);
            }

            // Clearing first means that a failed query leaves an empty detail table, and the After
            // hook is skipped.
            _dtDetallStock.Clear();

            // COST_ULT takes the last cost for the same warehouse, article, size and colour from
            // ART_ULTCOS when there is a nonzero one. If that row is missing or zero, the join
            // finds nothing and the article's COST_ULT1 is used. Rows come in key order, then by
            // date.
            sSql = (" Select S.*,  0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, 0.00 As REGULARIZAUNI, COALESCE(C.COST_ULT, A.COST_ULT1) As COST_ULT " + " From " + DB.SQLDatabase("GESTION", "STOCKS") + " S " + " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On S.ARTICULO=A.CODIGO " + " Left Join " + DB.SQLDatabase("GESTION", "ART_ULTCOS") + " C ON S.ALMACEN=C.ALMACEN AND S.ARTICULO=C.ARTICULO AND S.TALLA=C.TALLA AND S.COLOR=C.COLOR AND C.COST_ULT != 0 " + " Where " + _PropertiesWhere("S", "S", "A", true, false, "ALMACEN", true, true) + " And " + "S.FECHA" + " >= " + DB.SQLString(_pwd_PeriodoIni, 0, ' ', false) + " And " + " " + "S.FECHA" + " <= " + DB.SQLString(_pwd_PeriodoFin, 0, ' ', false) + sFiltre + " Order By S.ALMACEN, S.ARTICULO, S.TALLA, S.COLOR, S.FECHA");

            object oParam2 = sSql;
            _Addons_ConsultarStocks(brinoria.interficies.TipoExecute.Before, ref oParam2);
            sSql = (string)oParam2;

            ret = brinoria.db.DB.SQLExec(sSql, ref Consulta, 0, false);
            if (ret == false)
                return;

            _dtDetallStock = Consulta;

            object oParam1 = _dtDetallStock;
            _Addons_ConsultarStocks(brinoria.interficies.TipoExecute.After, ref oParam1);
            _dtDetallStock = (DataTable)oParam1;
        }

        /// <summary>
        /// Consulta el stock inicial i l'importa al stock final
        /// </summary>
        /// <remarks></remarks>
        private void _ConsultarLotes()
        {
            string sSql;
            DataTable Consulta = new DataTable();
            bool ret;

            _dtDetallStock.Clear();

            // Each lot stock row gives its UNIDADES as FINAL, with every movement and cost column
            // at zero. The order here is by article before warehouse. This query has no addon
            // hooks.
            sSql = ("SELECT 'TOTAL' As GRUPTOTAL, S.ALMACEN, S.ARTICULO, S.FECHA, S.TALLA, S.COLOR, " + "S.UNIDADES AS FINAL, 0.00 As INICIAL, 0.00 As ENTRADAS, 0.00 As ENTRADA_TRANS, " + "0.00 As ENTRADA_PROD, 0.00 As TRASP_ENT, " + "0.00 As TRASP_SAL, 0.00 As SALIDAS, " + "0.00 As DEPCOM, 0.00 As DEPOSITO, " + "0.00 As MONTAJES, " + "0.00 As SALIDA_TRANS, 0.00 As SALIDA_PROD, " + "0.00 As ALBAREGU, 0.00 As REGULARIZA, 0.00 As DEVOLPRO, " + "0.00 As COMPRA, 0.00 As PMCOM, " + "0.00 As VENTA, 0.00 As STOCKCERO, " + "0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, 0.00 As REGULARIZAUNI, A.COST_ULT1 As COST_ULT " + "FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " S " + "INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On S.ARTICULO=A.CODIGO " + "Where " + _PropertiesWhereLotes("S", "S", "A", true, false, "ALMACEN", true) + " ORDER BY S.ARTICULO, S.ALMACEN, S.TALLA, S.COLOR ");


            ret = DB.SQLExec(sSql, ref Consulta, 0, false);
            // On failure, the detail table stays as cleared above.
            if (ret == false)
                return;

            _dtDetallStock = Consulta;


        }

        /// <summary>
        /// Consulta les sèries i els importa al stock final
        /// </summary>
        /// <remarks></remarks>
        private void _ConsultarSeries()
        {
            string sSql;
            DataTable Consulta = new DataTable();
            bool ret;

            _dtDetallStock.Clear();

            // Unlike the grouped series query, each non-withdrawn purchase row stays a separate
            // row with FINAL 1.00 and its own FECHA, so one serial number is one unit.
            sSql = ("SELECT 'TOTAL' As GRUPTOTAL, C.ALMACEN, C.ARTICULO, C.FECHA, C.TALLA, C.COLOR, " + "1.00 AS FINAL, 0.00 As INICIAL, 0.00 As ENTRADAS, 0.00 As ENTRADA_TRANS, " + "0.00 As ENTRADA_PROD, 0.00 As TRASP_ENT, " + "0.00 As TRASP_SAL, 0.00 As SALIDAS, " + "0.00 As DEPCOM, 0.00 As DEPOSITO, " + "0.00 As MONTAJES, " + "0.00 As SALIDA_TRANS, 0.00 As SALIDA_PROD, " + "0.00 As ALBAREGU, 0.00 As REGULARIZA, 0.00 As DEVOLPRO, " + "0.00 As COMPRA, 0.00 As PMCOM, " + "0.00 As VENTA, 0.00 As STOCKCERO, " + "0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, 0.00 As REGULARIZAUNI, A.COST_ULT1 As COST_ULT " + "FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " C " + "INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " + "Where " + _PropertiesWhereSeries("C", "C", "A", true, false, "ALMACEN") + " AND C.BAJA <> 'S' ORDER BY C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR ");


            ret = DB.SQLExec(sSql, ref Consulta, 0, false);
            // On failure, the detail table stays as cleared above.
            if (ret == false)
                return;

            _dtDetallStock = Consulta;

        }

        #endregion
    }

}
