/*
 * Derives per-item valuations from a stock detail DataTable and writes them back into its rows:
 * the running average stock price (PMSTOCK, PMSTOCKUNI), the average purchase price (PMCOMPRA,
 * PMCOMPRAUNI) and the last cost (COST_ULT). Rows are grouped by warehouse and article, and also
 * by size and colour outside the series paths. Each group that is written gets one set of figures
 * in all its rows. The movement-based paths replay a group's rows in date order, carrying quantity
 * and value forward. The series paths take totals from a purchases table through SQL. Settings
 * come from global variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.global;

namespace velnetor
{
    /// <summary>
    /// The instance fields below are read from global variables when an object is created. The
    /// static helpers and the wl_torbetro check read their settings on each call instead, so a
    /// later change to those variables only reaches those paths.
    /// </summary>
    public class CalculoPreciosMedios
    {
        /// <summary>
        /// Start of the period. Rows whose FECHA equals it exactly get special treatment when no
        /// other price can be derived.
        /// </summary>
        DateTime _pwd_PeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        /// <summary>
        /// Chooses between the two quantity formulas in both average-price passes, which differ in
        /// how transfers out and ALBAREGU are counted.
        /// </summary>
        bool _llNuevoCalculo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));
        bool InstalacionConSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        /// <summary>
        /// True only when the LOTES module is active and the lot-cost variable is set. Together
        /// with InstalacionConSeries, it decides for each article whether the stock price uses the
        /// direct method.
        /// </summary>
        bool InstalacionConCostesEspecificos = EW_GLOBAL._ModuloActivo("LOTES") && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_lcoste_lote"));

        public Stock.TipoCalculo _TipoCalculo;

        /// <summary>
        /// Series and SeriesAgrupado take a per-unit average from the purchases table. Every other
        /// calculation type replays the movement rows.
        /// </summary>
        public void Calcular_PMS(System.Data.DataTable tdtDetallStock, Stock.TipoCalculo teTipoCalculo)
        {
            if (teTipoCalculo == Stock.TipoCalculo.Series || teTipoCalculo == Stock.TipoCalculo.SeriesAgrupado)
            {
                Calcular_PMS_Series(tdtDetallStock, teTipoCalculo);
            }
            else
            {
                Calcular_PMS_Normal(tdtDetallStock, teTipoCalculo);
            }
        }
        /// <summary>
        /// Rebuilds PMSTOCK (average price) and PMSTOCKUNI (running quantity) for each warehouse,
        /// article, size and colour group by replaying its movement rows in date order. Each row
        /// first adjusts the price from the previous price and quantity, then moves the quantity by
        /// the row's net receipts and outgoings. The values left after the last row are written to
        /// every row of the group.
        /// </summary>
        private void Calcular_PMS_Normal(System.Data.DataTable tdtDetallStock, Stock.TipoCalculo teTipoCalculo)
        {
            #region DECLARACION DE VARIABLES
            // ------------------------
            decimal llStoresPMS;
            decimal lrStock = 0,
                    lrEntradas = 0,
                    lrINICIALES = 0,
                    lrSalidas = 0;
            decimal lrImpt,
                    VALOR = 0,
                    final_stock = 0,
                    final_coste = 0;
            decimal llnoTSalidas,
                    llTotSalidas;
            decimal llSalida_Vta = 0;
            string lcNewArt = string.Empty;
            string lcNewAlmacen = string.Empty;

            DateTime ldFecha;

            bool lbMetodoDirecto = true;

            #endregion

            // Scratch column that carries a fallback quantity. Columns.Add throws if the table
            // already has a column of this name, and the column is removed again at the end.
            tdtDetallStock.Columns.Add("PMSTOCKNEW", typeof(decimal));

            // This is a deferred LINQ query, so it groups again each time it is enumerated, here
            // and in the second pass. Both runs yield the same DataRow objects, so values written
            // in the first pass are seen in the second.
            var gsumacamps = from row in tdtDetallStock.AsEnumerable()
                             group row by new
                             {
                                 almacen = row.Field<string>("ALMACEN"),
                                 articulo = row.Field<string>("ARTICULO"),
                                 talla = row.Field<string>("TALLA"),
                                 color = row.Field<string>("COLOR")
                             }
                             into g
                             select new
                             {
                                 almacen = g.Key.almacen,
                                 articulo = g.Key.articulo,
                                 talla = g.Key.talla,
                                 color = g.Key.color,
                                 rows = g.ToArray()
                             };

            foreach (var gsumacampsGroup in gsumacamps)
            {
                // Price and quantity restart for each group. lcNewArt and lbMetodoDirecto are not
                // reset, so the direct-method flag carries over between groups of the same
                // article.
                lrStock = 0;
                lrImpt = 0;
                llSalida_Vta = 0;

                // A group with any null or non-date FECHA is skipped entirely. Its rows keep their
                // old PMSTOCK values and PMSTOCKNEW stays DBNull, which the second pass checks
                // for.
                if (gsumacampsGroup.rows.All(record => record["FECHA"] != null && record["FECHA"] != DBNull.Value && record["FECHA"] is DateTime))
                {
                    // Ascending date order matters because each row's price is a weighted blend
                    // with the quantity and price reached by the earlier rows.
                    foreach (DataRow clientrow in gsumacampsGroup.rows.OrderBy(fecha => fecha.Field<DateTime>("FECHA")))
                    {
                        lcNewAlmacen = clientrow.Field<string>("ALMACEN");

                        // For Stocks2 no averaging is done. After the loop the group simply takes
                        // FINAL and PMCOM from its latest-dated row.
                        if (teTipoCalculo == Stock.TipoCalculo.Stocks2)
                        {
                            lrStock = clientrow.Field<decimal>("FINAL");
                            lrImpt = clientrow.Field<decimal>("PMCOM");
                            continue;
                        }


                        // The database lookups run only when the article differs from the previous
                        // row's, and that includes the last row of the previous group. When the
                        // series or lot-cost lookup is true for the article, the indirect method
                        // is used, which also subtracts the cost of outgoings.
                        if (lcNewArt != clientrow.Field<string>("ARTICULO"))
                        {
                            lcNewArt = clientrow.Field<string>("ARTICULO");
                            lbMetodoDirecto = true;

                            // Para que el PMS se calcule de manera diferente cuando es con series o por Lotes
                            if (InstalacionConSeries && Convert.ToBoolean(DB.SQLValor("ARTICULO", "CODIGO", lcNewArt, "VENSERIE", "GESTION")) ||
                                InstalacionConCostesEspecificos && Convert.ToBoolean(DB.SQLValor("ARTLOT", "ARTICULO", lcNewArt, "LOTE", "LOTES")))
                            {
                                lbMetodoDirecto = false;
                            }
                        }

                        // Field<decimal> throws on DBNull, so every numeric movement column read
                        // here must hold a value.
                        VALOR = clientrow.Field<decimal>("INICIAL");
                        lrEntradas = clientrow.Field<decimal>("ENTRADAS");
                        decimal llEntradas_TRANS = clientrow.Field<decimal>("ENTRADA_TRANS");
                        decimal llENTRADA_PRO = clientrow.Field<decimal>("ENTRADA_PROD");
                        decimal llTraspasado_Ent = clientrow.Field<decimal>("TRASP_ENT");
                        lrINICIALES = clientrow.Field<decimal>("REGULARIZA");

                        lrSalidas = clientrow.Field<decimal>("SALIDAS");
                        decimal llSalidas_TRANS = clientrow.Field<decimal>("SALIDA_TRANS");
                        decimal llSALIDA_PRO = clientrow.Field<decimal>("SALIDA_PROD");
                        decimal lrMontajes = clientrow.Field<decimal>("MONTAJES");
                        decimal lrAlbaprves = clientrow.Field<decimal>("ALBAREGU");
                        decimal llTraspasado_Sal = clientrow.Field<decimal>("TRASP_SAL");
                        llSalida_Vta = llSalida_Vta + clientrow.Field<decimal>("DEPOSITO") - clientrow.Field<decimal>("DEPCOM");

                        // In the formulas below, COMPRA acts as the value of the row's receipts
                        // and COSTE as the value its outgoings took out. Both are amounts, not
                        // unit prices.
                        final_coste = clientrow.Field<decimal>("COSTE");
                        final_stock = clientrow.Field<decimal>("COMPRA");

                        ldFecha = clientrow.Field<DateTime>("FECHA");

                        // llnoTSalidas is the row's incoming quantity and llTotSalidas its
                        // outgoing quantity. The new calculation nets ALBAREGU and transfers out
                        // off the incoming side. The old one counts transfers out as outgoings and
                        // ignores ALBAREGU. For example, with wl_torbetro off, ENTRADAS 8,
                        // TRASP_SAL 2 and SALIDAS 3 give 6 in and 3 out in the new mode, but 8 in
                        // and 5 out in the old one.
                        if (_llNuevoCalculo)
                        {
                            llnoTSalidas = VALOR + lrEntradas + llEntradas_TRANS + llENTRADA_PRO + llTraspasado_Ent + (lrAlbaprves * -1) + (llTraspasado_Sal * -1);
                            llTotSalidas = lrSalidas + llSalidas_TRANS + llSALIDA_PRO + lrMontajes;
                        }
                        else
                        {
                            llnoTSalidas = VALOR + lrEntradas + llEntradas_TRANS + llENTRADA_PRO + llTraspasado_Ent;
                            llTotSalidas = lrSalidas + llSalidas_TRANS + llSALIDA_PRO + llTraspasado_Sal + lrMontajes;
                        }

                        // Regularización
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                        {
                            // With wl_torbetro, ALBAREGU is also counted as an outgoing, on top of any
                            // netting above.
                            llTotSalidas = llTotSalidas + lrAlbaprves;
                        }

                        // A STOCKCERO row restarts the running quantity at REGULARIZA and prices
                        // it as COMPRA divided by that quantity, so 20 units and COMPRA 300 give
                        // 15. This row's incoming and outgoing quantities are not applied to the
                        // stock. With zero units, the new mode keeps the raw COMPRA amount as the
                        // price and the old mode sets 0.
                        if (clientrow.Field<bool>("STOCKCERO"))
                        {
                            lrStock = lrINICIALES;
                            if (lrStock != 0)
                            {
                                lrImpt = final_stock / lrStock;
                            }
                            else
                            {
                                if (_llNuevoCalculo)
                                {
                                    lrImpt = final_stock;
                                }
                                else
                                {
                                    lrImpt = 0;
                                }
                            }
                        }
                        else
                        {
                            // After the price is chosen below, the running quantity moves by
                            // incoming minus outgoing. The one exception is a period-start row
                            // with no movement, a non-zero COMPRA and a price still at 0. That row
                            // takes COMPRA as the price and leaves the quantity unchanged.
                            if (_llNuevoCalculo)
                            {
                                // Direct method: with stock on hand, the old value and the
                                // receipts are blended. For example, 10 units at 5 plus 5 units
                                // received for COMPRA 40 give (50 + 40) / 15 = 6. Without stock,
                                // the receipts alone set the price. With no receipts, a non-zero
                                // COMPRA replaces the price, and otherwise the price is kept.
                                if (lbMetodoDirecto)
                                {
                                    if (lrStock > 0)
                                    {
                                        if (lrStock + llnoTSalidas != 0)
                                            lrImpt = (lrStock * lrImpt + final_stock) / (lrStock + llnoTSalidas);
                                    }
                                    else if (llnoTSalidas != 0)
                                    {
                                        lrImpt = final_stock / llnoTSalidas;
                                    }
                                    else if (llnoTSalidas != 0 && DateTime.Equals(ldFecha, _pwd_PeriodoIni))
                                    {
                                        lrImpt = final_stock / llnoTSalidas;
                                    }
                                    else
                                    {
                                        lrImpt = final_stock != 0 ? final_stock : lrImpt;
                                    }
                                }
                                else
                                {
                                    // Indirect method: when the row has outgoings with a cost,
                                    // that cost is taken out of the value and the outgoing
                                    // quantity out of the divisor. For example, 10 units at 5, 5
                                    // in for 40 and 3 out costing 15 give (50 + 40 - 15) / 12 =
                                    // 6.25. A zero divisor leaves the price as it was.
                                    if (lrStock > 0)
                                    {
                                        if (llTotSalidas != 0 && final_coste != 0)
                                        {
                                            if (lrStock + llnoTSalidas - llTotSalidas != 0)
                                                lrImpt = (lrStock * lrImpt + final_stock - final_coste) / (lrStock + llnoTSalidas - llTotSalidas);
                                        }
                                        else if (lrStock + llnoTSalidas != 0)
                                            lrImpt = (lrStock * lrImpt + final_stock) / (lrStock + llnoTSalidas);
                                    }
                                    else if (llnoTSalidas != 0)
                                    {
                                        // With no stock on hand, the receipts set the price. When
                                        // SALIDAS is non-zero, the outgoing cost and SALIDAS are
                                        // removed first, so 10 in for 120 with 4 out costing 44
                                        // gives (120 - 44) / 6, about 12.67.
                                        lrImpt = final_stock / llnoTSalidas;

                                        // si en salidas hay albaranes de venta que han actualizado stock y efectivo pero no han llevado el dato del coste
                                        if (lrSalidas != 0 && llnoTSalidas - lrSalidas != 0)
                                            lrImpt = (final_stock - final_coste) / (llnoTSalidas - lrSalidas);
                                    }
                                    else if (llnoTSalidas != 0 && DateTime.Equals(ldFecha, _pwd_PeriodoIni))
                                    {
                                        lrImpt = final_stock / llnoTSalidas;
                                    }
                                    else
                                    {
                                        lrImpt = final_stock != 0 ? final_stock : lrImpt;
                                    }
                                }
                            }
                            else
                            {

                                // Old calculation: the blend is the same as in the direct method,
                                // with no outgoing cost. With no stock on hand, only positive
                                // receipts set the price, except on a row dated at the period
                                // start, where a negative incoming quantity also divides COMPRA.
                                if (lrStock > 0)
                                {
                                    if (lrStock + llnoTSalidas <= 0)
                                    {
                                        if (llnoTSalidas > 0)
                                        {
                                            lrImpt = final_stock / llnoTSalidas;
                                        }
                                    }
                                    else
                                    {
                                        lrImpt = (lrStock * lrImpt + final_stock) / (lrStock + llnoTSalidas);
                                    }
                                }
                                else
                                {
                                    if (llnoTSalidas > 0)
                                    {
                                        lrImpt = final_stock / llnoTSalidas;
                                    }
                                    else if (llnoTSalidas != 0 && DateTime.Equals(ldFecha, _pwd_PeriodoIni))
                                    {
                                        lrImpt = final_stock / llnoTSalidas;
                                    }

                                }

                            }

                            //Si no hay ninguna nada en gastos e ingresos y tenemos compra inical ese es el nuevo coste
                            if (llnoTSalidas == 0 && llTotSalidas == 0 && final_stock != 0 && DateTime.Equals(ldFecha, _pwd_PeriodoIni) && lrImpt == 0)
                                lrImpt = final_stock;
                            else
                                lrStock = lrStock + llnoTSalidas - llTotSalidas;
                        }
                    }

                    // A group that ends with zero quantity but a non-zero price records 1 in the
                    // scratch column, so the second pass can give it a unit quantity of 1 instead
                    // of 0. Otherwise the scratch value equals the final quantity.
                    llStoresPMS = (lrStock == 0 && lrImpt != 0) ? 1 : lrStock;

                    // Every row of the group receives the group's final price and quantity, not
                    // only the last row.
                    foreach (DataRow clientrow in gsumacampsGroup.rows)
                    {
                        clientrow["PMSTOCK"] = lrImpt;
                        clientrow["PMSTOCKUNI"] = lrStock;
                        clientrow["PMSTOCKNEW"] = llStoresPMS;
                    }
                }
            }



            // Si PMSTOCKUNI es 0 y PMSTOCKNEW no, tomamos PMSTOCKNEW
            foreach (var gsumacampsGroup in gsumacamps)
            {
                foreach (DataRow clientrow in gsumacampsGroup.rows)
                {
                    // Only rows written in the first pass have a non-null PMSTOCKNEW. For them, a
                    // zero PMSTOCKUNI is replaced by the scratch value, which by construction can
                    // only be 1 at this point.
                    if (clientrow["PMSTOCKNEW"] != DBNull.Value && Convert.ToDecimal(clientrow["PMSTOCKUNI"]) == 0 && Convert.ToDecimal(clientrow["PMSTOCKNEW"]) != 0)
                    {
                        clientrow["PMSTOCKUNI"] = clientrow["PMSTOCKNEW"];
                    }
                }
            }

            // The scratch column is dropped, so the table leaves with the columns it came in with.
            tdtDetallStock.Columns.Remove("PMSTOCKNEW");
        }
        /// <summary>
        /// Series purchase price: one SQL aggregate per warehouse and article over the shared
        /// purchases table gives the total cost, the number of units and their average. These are
        /// copied into PMCOMPRA and PMCOMPRAUNI for every row of the group.
        /// </summary>
        private void Calcular_PMC_Series(System.Data.DataTable tdtDetallStock, Stock.TipoCalculo teTipoCalculo)
        {
            var gsumacamps = from row in tdtDetallStock.AsEnumerable()
                             group row by new
                             {
                                 almacen = row.Field<string>("ALMACEN"),
                                 articulo = row.Field<string>("ARTICULO")
                             }
                             into g
                             select new
                             {
                                 almacen = g.Key.almacen,
                                 articulo = g.Key.articulo,
                                 rows = g.ToArray()
                             };

            foreach (var gsumacampsGroup in gsumacamps)
            {
                decimal lrPMC = 0;
                decimal lrPMCUnidades = 0;

                string lcNewArt = gsumacampsGroup.articulo;

                DataTable dt = new DataTable();

                // Each purchase record counts as one unit, so three units costing 100, 110 and 120
                // give COSTE 330, UNIDADES 3 and PMC 110. A unit counts when DEPOSITO is not 'D'
                // and BAJA is empty, or when BAJA and ALB_DEPO are both non-empty.
                string lsSql2 = "SELECT SUM(COSTE)AS COSTE, CAST(COUNT(*) AS DECIMAL) AS UNIDADES, SUM(COSTE) / COUNT(*) AS PMC " +
                " FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                " WHERE ARTICULO = " + DB.SQLString(gsumacampsGroup.articulo) + " AND ALMACEN = " + DB.SQLString(gsumacampsGroup.almacen) +
                " AND ((DEPOSITO!='D' AND BAJA='') OR (BAJA<>'' AND ALB_DEPO<>'')) GROUP BY ARTICULO ";

                // Because of the GROUP BY, no matching purchases means no result row. The group's
                // rows are then left untouched, just as when the query fails.
                if (DB.SQLExec(lsSql2, ref dt, 0, false) && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["PMC"] != DBNull.Value)
                    {
                        lrPMC = dt.Rows[0].Field<decimal>("PMC");
                    }
                    // UNIDADES is cast to DECIMAL in the SQL so it can be read with
                    // Field<decimal>. A null PMC leaves the price at 0, while the count is still
                    // copied.
                    lrPMCUnidades = dt.Rows[0].Field<decimal>("UNIDADES");

                    foreach (DataRow dr in gsumacampsGroup.rows)
                    {
                        dr["PMCOMPRA"] = lrPMC;
                        dr["PMCOMPRAUNI"] = lrPMCUnidades;
                    }
                }
            }
        }

        /// <summary>
        /// Same split as for the stock price: series types read the purchases table, and the rest
        /// replay movement rows.
        /// </summary>
        public void Calcular_PMC(System.Data.DataTable tdtDetallStock, Stock.TipoCalculo teTipoCalculo)
        {
            if (teTipoCalculo == Stock.TipoCalculo.Series || teTipoCalculo == Stock.TipoCalculo.SeriesAgrupado)
            {
                Calcular_PMC_Series(tdtDetallStock, teTipoCalculo);
            }
            else
            {
                Calcular_PMC_Normal(tdtDetallStock, teTipoCalculo);
            }
        }
        /// <summary>
        /// Series stock price: for each warehouse and article, averages COSTE over the units whose
        /// BAJA is empty and writes the average and the unit count into PMSTOCK and PMSTOCKUNI.
        /// </summary>
        private void Calcular_PMS_Series(System.Data.DataTable tdtDetallStock, Stock.TipoCalculo teTipoCalculo)
        {
            var gsumacamps = from row in tdtDetallStock.AsEnumerable()
                             group row by new
                             {
                                 almacen = row.Field<string>("ALMACEN"),
                                 articulo = row.Field<string>("ARTICULO")
                             }
                             into g
                             select new
                             {
                                 almacen = g.Key.almacen,
                                 articulo = g.Key.articulo,
                                 rows = g.ToArray()
                             };

            foreach (var gsumacampsGroup in gsumacamps)
            {
                decimal lrPMS = 0;
                decimal lrPMSUnidades = 0;

                string lcNewArt = gsumacampsGroup.articulo;

                DataTable dt = new DataTable();

                // Unlike the purchase-price query, this one filters only on BAJA and has no GROUP
                // BY, so the aggregate returns a single row whenever the query succeeds.
                string lsSql2 = "SELECT SUM(COSTE)AS COSTE, CAST(COUNT(*) AS DECIMAL) AS UNIDADES, SUM(COSTE) / COUNT(*) AS PMS " +
                " FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                " WHERE ARTICULO = " + DB.SQLString(gsumacampsGroup.articulo) + " AND ALMACEN = " + DB.SQLString(gsumacampsGroup.almacen) +
                " and BAJA = '' ";

                // A null PMS leaves the price at 0, and the rows are still written with it and the
                // count.
                if (DB.SQLExec(lsSql2, ref dt, 0, false) && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["PMS"] != DBNull.Value)
                    {
                        lrPMS = dt.Rows[0].Field<decimal>("PMS");
                    }
                    lrPMSUnidades = dt.Rows[0].Field<decimal>("UNIDADES");

                    foreach (DataRow dr in gsumacampsGroup.rows)
                    {
                        dr["PMSTOCK"] = lrPMS;
                        dr["PMSTOCKUNI"] = lrPMSUnidades;
                    }
                }
            }
        }
        /// <summary>
        /// Average purchase price per warehouse, article, size and colour. Walking the rows in date
        /// order, it keeps a running purchased quantity (_lrCpraStores) and purchase value
        /// (_lrCpraImport). Their quotient is the price written to PMCOMPRA, and a separate count
        /// of units received (lrImpt) goes to PMCOMPRAUNI.
        /// </summary>
        private static void Calcular_PMC_Normal(System.Data.DataTable tdtDetallStock, Stock.TipoCalculo teTipoCalculo)
        {
            #region DECLARACION DE VARIABLES

            // Because the method is static, it reads the new-calculation flag and the period start
            // from the globals itself rather than from the instance fields.
            bool _llNuevoCalculo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));
            DateTime _pwd_PeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

            decimal VALOR = 0, llEntradas = 0, llENTRADA_PRO = 0, llTraspasado_Ent = 0, lrINICIALES = 0,
            llSalidas = 0, llSalidas_TRANS = 0, llSALIDA_PRO = 0, llTraspasado_Sal = 0, llSalida_Vta = 0, lrMontajes = 0, lralbaprvexs = 0;
            decimal lrStock = 0, lrStockCalc = 0, lrImpt = 0, lrAux = 0, lrAux2 = 0, lrAux3 = 0, lrPrecio = 0;

            decimal llComStock = 0, llComRegu = 0, llDesStock = 0, llDesRegu = 0;
            decimal _lrCpraStores = 0, _lrCpraImport = 0, lrImp_Stores = 0;

            decimal lrPMCaux = 0;
            DateTime _ldFechaauxEjer;

            #endregion

            foreach (var gsumacampsGroup in from gsumacamps in tdtDetallStock.AsEnumerable()
                                            group gsumacamps by new
                                            {
                                                almacen = gsumacamps.Field<string>("ALMACEN"),
                                                articulo = gsumacamps.Field<string>("ARTICULO"),
                                                talla = gsumacamps.Field<string>("TALLA"),
                                                color = gsumacamps.Field<string>("COLOR")
                                            }
                                                into g
                                            select new
                                            {
                                                almacen = g.Key.almacen,
                                                articulo = g.Key.articulo,
                                                talla = g.Key.talla,
                                                color = g.Key.color,
                                                rows = g.ToArray()
                                            })
            {
                // The running totals, the price, the fallback PMCOM and the previous FINAL all
                // restart for each group.
                lrImp_Stores = 0;
                _lrCpraImport = 0;
                _lrCpraStores = 0;
                lrImpt = 0;
                lrStock = 0;
                lrPMCaux = 0;
                lrPrecio = 0;

                // Every row must have a non-null FECHA here, because Field<DateTime> throws on
                // DBNull and, unlike the stock-price pass, no filter is applied.
                foreach (DataRow clientrow in gsumacampsGroup.rows.OrderBy(fecha => fecha.Field<DateTime>("FECHA")))
                {
                    // Stocks2 just pools COMPRA over FINAL across the group. Rows with FINAL 4 and
                    // 6 and COMPRA 40 and 90 give a price of 130 / 10 = 13, and PMCOMPRAUNI
                    // becomes the total FINAL, 10.
                    if (teTipoCalculo == Stock.TipoCalculo.Stocks2)
                    {
                        _lrCpraImport += clientrow.Field<decimal>("COMPRA");
                        _lrCpraStores += clientrow.Field<decimal>("FINAL");
                        lrImpt += clientrow.Field<decimal>("FINAL");
                        if (_lrCpraStores != 0)
                            lrImp_Stores = _lrCpraImport / _lrCpraStores;
                        continue;
                    }


                    // Note the mapping: llEntradas holds ENTRADA_TRANS, VALOR holds DEPOSITO and
                    // llSalida_Vta holds DEPCOM.
                    lrAux = clientrow.Field<decimal>("INICIAL");
                    lrAux2 = clientrow.Field<decimal>("ENTRADAS");
                    llEntradas = clientrow.Field<decimal>("ENTRADA_TRANS");
                    llENTRADA_PRO = clientrow.Field<decimal>("ENTRADA_PROD");
                    llTraspasado_Ent = clientrow.Field<decimal>("TRASP_ENT");
                    llSalida_Vta = clientrow.Field<decimal>("DEPCOM");

                    llSalidas = clientrow.Field<decimal>("SALIDAS");
                    llTraspasado_Sal = clientrow.Field<decimal>("TRASP_SAL");
                    VALOR = clientrow.Field<decimal>("DEPOSITO");
                    lrMontajes = clientrow.Field<decimal>("MONTAJES");
                    llSalidas_TRANS = clientrow.Field<decimal>("SALIDA_TRANS");
                    lralbaprvexs = clientrow.Field<decimal>("ALBAREGU");
                    llSALIDA_PRO = clientrow.Field<decimal>("SALIDA_PROD");
                    lrINICIALES = clientrow.Field<decimal>("REGULARIZA");

                    // Despues del regularizado devuelve COM_STOCK COM_REGU
                    // COM_STOCK=MEDIA PONDERADA COSTE, DEV_STOCK=MEDIA PONDERADA importe
                    // COM_REGU=MEDIA PONDERADA COSTE, DEV_COMPRA=MEDIA PONDERADA   COMPRA
                    llComStock = clientrow.Field<decimal>("COM_STOCK");
                    llComRegu = clientrow.Field<decimal>("COM_REGU");
                    llDesStock = clientrow.Field<decimal>("DEV_STOCK");
                    llDesRegu = clientrow.Field<decimal>("DEV_COMPRA");

                    // lrImpt accumulates the units received. lrStockCalc is the expected closing
                    // quantity: the previous row's FINAL plus this row's receipts and DEPCOM,
                    // minus its outgoings. The new mode nets ALBAREGU and transfers out as in the
                    // stock pass, and adds COM_STOCK to both.
                    if (_llNuevoCalculo)
                    {
                        lrImpt = lrImpt + lrAux + lrAux2 + llEntradas + llENTRADA_PRO + llTraspasado_Ent + (lralbaprvexs * -1) + (llTraspasado_Sal * -1);
                        lrStockCalc = lrStock;
                        lrStockCalc = lrStockCalc + lrAux + lrAux2 + llEntradas + llENTRADA_PRO + llTraspasado_Ent + llSalida_Vta + (lralbaprvexs * -1) + (llTraspasado_Sal * -1);
                        lrStockCalc = lrStockCalc - llSalidas - VALOR - llSALIDA_PRO - lrMontajes - llSalidas_TRANS;

                        if (llComStock != 0)
                        {
                            lrImpt += llComStock;
                            lrStockCalc += llComStock;

                        }
                    }
                    else
                    {
                        lrImpt = lrImpt + lrAux + lrAux2 + llEntradas + llENTRADA_PRO + llTraspasado_Ent;
                        lrStockCalc = lrStock;
                        lrStockCalc = lrStockCalc + lrAux + lrAux2 + llEntradas + llENTRADA_PRO + llTraspasado_Ent + llSalida_Vta;
                        lrStockCalc = lrStockCalc - llSalidas - llSalidas_TRANS - VALOR - llSALIDA_PRO - lrMontajes - llTraspasado_Sal;
                    }

                    // regularizado-Inventario o manual
                    if (lrAux.CompareTo(0) != 0)
                    {
                        // This is the amount the row adds to the purchase value. An opening
                        // quantity is valued at PMCOM times INICIAL, or at COMPRA_INICIAL for
                        // Peso. A regularized quantity is valued the same way with REGULARIZA or
                        // COMPRA_INVENTARIOS. For example, INICIAL 5 at PMCOM 8 adds 40.
                        if (teTipoCalculo == Stock.TipoCalculo.Peso)
                            lrPrecio = clientrow.Field<decimal>("COMPRA_INICIAL");
                        else
                            lrPrecio = clientrow.Field<decimal>("PMCOM") * lrAux;
                    }
                    else
                        if (lrINICIALES.CompareTo(0) != 0)
                    {
                        if (teTipoCalculo == Stock.TipoCalculo.Peso)
                            lrPrecio = clientrow.Field<decimal>("COMPRA_INVENTARIOS");
                        else
                            lrPrecio = clientrow.Field<decimal>("PMCOM") * lrINICIALES;
                    }
                    else
                    {
                        // With nothing received so far and no receipts in this row, PMCOM is used.
                        // On the period start it is only remembered as a fallback for a group that
                        // never gets a purchase quantity. On any other date it becomes lrPrecio.
                        if (lrImpt.Equals(0) && lrAux2 + llEntradas + llENTRADA_PRO + llTraspasado_Ent + (lralbaprvexs * -1) + (llTraspasado_Sal * -1) == 0)
                        {
                            //Último PMC es el anterior al ejercicio activo más reciente (31/12/Ejercicio_Anterior)
                            _ldFechaauxEjer = clientrow.Field<DateTime>("FECHA");
                            if (_ldFechaauxEjer == _pwd_PeriodoIni)
                            {
                                lrPMCaux = clientrow.Field<decimal>("PMCOM");
                            }
                            else
                            {
                                lrPrecio = clientrow.Field<decimal>("PMCOM");

                            }
                        }
                        else
                        {
                            //COMPRAS CUALQUIERA DEL ANYO
                            lrPrecio = clientrow.Field<decimal>("COMPRA");
                            // Ordinary rows add their COMPRA amount, plus COM_REGU when present.
                            if (llComRegu != 0)
                                lrPrecio += llComRegu;
                        }
                    }

                    // With wl_torbetro set, ALBAREGU also lowers the expected closing quantity
                    // used by the STOCKCERO branch.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        lrStockCalc -= lralbaprvexs;
                    }

                    // STOCKCERO rows re-base the purchase totals on the regularized quantity
                    // instead of adding lrPrecio.
                    if (clientrow.Field<bool>("STOCKCERO"))
                    {
                        if (_lrCpraStores != 0)
                            lrImp_Stores = _lrCpraImport / _lrCpraStores;

                        if (_llNuevoCalculo)
                        {
                            // New mode: if the running price still equals PMCOM, only the excess
                            // of REGULARIZA over the previous FINAL is added at that price, so 12
                            // against 10 adds 2 units and keeps the price. Otherwise the totals
                            // restart at REGULARIZA units priced at PMCOM, and any FINAL above the
                            // expected closing quantity is counted as received.
                            if (lrImp_Stores == clientrow.Field<decimal>("PMCOM"))
                            {
                                if ((clientrow.Field<decimal>("REGULARIZA") - lrStock) > 0)
                                {
                                    _lrCpraStores += clientrow.Field<decimal>("REGULARIZA") - lrStock;
                                    _lrCpraImport += lrImp_Stores * (clientrow.Field<decimal>("REGULARIZA") - lrStock);
                                }
                            }
                            else
                            {
                                _lrCpraStores = clientrow.Field<decimal>("REGULARIZA");
                                _lrCpraImport = clientrow.Field<decimal>("PMCOM") * clientrow.Field<decimal>("REGULARIZA");
                                lrAux3 = clientrow.Field<decimal>("FINAL") - lrStockCalc;
                                if (lrAux3 > 0)
                                    lrImpt += lrAux3;
                            }
                        }
                        else
                        {
                            // The old mode always restarts at REGULARIZA units valued at COMPRA,
                            // with the same surplus added to the received count.
                            _lrCpraStores = clientrow.Field<decimal>("REGULARIZA");
                            _lrCpraImport = clientrow.Field<decimal>("COMPRA");

                            lrAux3 = clientrow.Field<decimal>("FINAL") - lrStockCalc;
                            if (lrAux3 > 0)
                                lrImpt += lrAux3;

                        }

                    }
                    else
                    {
                        // Ordinary rows add their receipts to the purchased quantity, with the
                        // same netting as lrImpt, and add lrPrecio to the value.
                        if (_llNuevoCalculo)
                        {
                            _lrCpraStores = _lrCpraStores + lrAux + lrAux2 + llEntradas + llENTRADA_PRO + llTraspasado_Ent + (lralbaprvexs * -1) + (llTraspasado_Sal * -1);
                            if (llComStock != 0)
                                _lrCpraStores += llComStock;
                        }
                        else
                        {
                            _lrCpraStores = _lrCpraStores + lrAux + lrAux2 + llEntradas + llENTRADA_PRO + llTraspasado_Ent;

                        }

                        _lrCpraImport += lrPrecio;

                    }

                    // FINAL becomes the opening quantity for the next row's expected closing and
                    // regularization checks.
                    lrStock = clientrow.Field<decimal>("FINAL");

                    if (_lrCpraStores != 0)
                        lrImp_Stores = _lrCpraImport / _lrCpraStores;
                }

                // The final price is value over quantity. With zero quantity, the new mode falls
                // back to the remembered period-start PMCOM when it is non-zero, and otherwise
                // keeps the price last computed in the loop. The old mode sets 0.
                if (_lrCpraStores != 0)
                    lrImp_Stores = _lrCpraImport / _lrCpraStores;
                else
                    if (_llNuevoCalculo)
                {
                    if (lrPMCaux != 0)
                        lrImp_Stores = lrPMCaux;
                }
                else
                    lrImp_Stores = 0;

                // Every row of the group receives the same price and received count.
                foreach (DataRow clientrow in gsumacampsGroup.rows)
                {
                    clientrow["PMCOMPRA"] = lrImp_Stores;
                    clientrow["PMCOMPRAUNI"] = lrImpt;
                }
            }
        }
        /// <summary>
        /// A three-argument call binds to this overload, because C# prefers the candidate that
        /// needs no default argument. It passes an empty where clause.
        /// </summary>
        public void Calcular_Ultimo_Coste(System.Data.DataTable tdtDetallStock, Stock.TipoCalculo teTipoCalculo, DateTime? tdFecha)
        {
            Calcular_Ultimo_Coste_Normal(tdtDetallStock, teTipoCalculo, tdFecha);
        }
        /// <summary>
        /// Passes the caller's where clause, which is used only when a past date triggers the
        /// database lookup.
        /// </summary>
        public void Calcular_Ultimo_Coste(System.Data.DataTable tdtDetallStock, Stock.TipoCalculo teTipoCalculo, DateTime? tdFecha, string whereclause = "")
        {
            Calcular_Ultimo_Coste_Normal(tdtDetallStock, teTipoCalculo, tdFecha, whereclause);
        }
        /// <summary>
        /// Sets COST_ULT for each warehouse, article, size and colour group to a single value. For
        /// today or no date, the group keeps the COST_ULT of its earliest-dated row. For any other
        /// date, it looks up the latest non-zero cost on or before that date. The lookup runs over
        /// a UNION of purchase-note lines, initial stock and regularizations, plus C_PROD and
        /// D_TRANS lines when WL_PROTRAN is set.
        /// </summary>
        private static void Calcular_Ultimo_Coste_Normal(System.Data.DataTable tdtDetallStock, Stock.TipoCalculo teTipoCalculo, DateTime? tdFecha, string whereclause = "")
        {
            #region DECLARACION DE VARIABLES
            // ------------------------

            bool lbProtran = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_PROTRAN"));
            bool lbColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            bool lbStockAHora;
            DataTable CostesAux;

            DataRow[] rstStocks;
            string[] laEjercicios;

            #endregion

            // Equality on DateTime? compares the full value, so today's date with a non-midnight
            // time counts as a past date and triggers the lookup.
            lbStockAHora = (tdFecha == DateTime.Today || tdFecha == null);

            CostesAux = new DataTable();

            // The year list is fetched on every call, even when no query is run.
            laEjercicios = obtenerEjercicios();

            var gsumacamps = from row in tdtDetallStock.AsEnumerable()
                             group row by new
                             {
                                 almacen = row.Field<string>("ALMACEN"),
                                 articulo = row.Field<string>("ARTICULO"),
                                 talla = row.Field<string>("TALLA"),
                                 color = row.Field<string>("COLOR")
                             }
                             into g
                             select new
                             {
                                 almacen = g.Key.almacen,
                                 articulo = g.Key.articulo,
                                 talla = g.Key.talla,
                                 color = g.Key.color,
                                 rows = g.ToArray()
                             };

            if (!lbStockAHora)
            {
                String lsSql = "SELECT ARTICULO, ALMACEN, TALLA, COLOR, FECHA, NUMERO, LINIA, COSTE FROM ( ";

                // whereclause is placed right after WHERE and followed by And, so it must be a
                // complete condition written against the C, D and A aliases.
                lsSql += " @SEL D.ARTICULO, C.ALMACEN, D.TALLA, D.COLOR, C.FECHA, C.NUMERO, D.LINIA, D.COSTE " +
                    " From " + DB.SQLDatabase("", "C_ALBCOM") + " C " +
                                 " Inner Join " + DB.SQLDatabase("", "D_ALBCOM") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.PROVEEDOR=D.PROVEEDOR " +
                                 " Inner Join " + DB.SQLDatabase("", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
                                 " Where " + whereclause + " And D.COSTE != 0 " +
                                         " And C.FECHA <= " + DB.SQLString(tdFecha) + Environment.NewLine;

                lsSql += "UNION ALL " + Environment.NewLine;

                // The caller's clause is re-targeted to each source by plain text replacement of
                // C. and D. Any other occurrence of those two-character sequences inside the
                // clause is rewritten too.
                String lswheresi = whereclause.Replace("C.", "SI.").Replace("D.", "SI.");

                lsSql += " @SEL SI.ARTICULO, SI.ALMACEN, SI.TALLA, SI.COLOR, SI.FECHA, 'INICIAL' as NUMERO, SI.LINIA, SI.COST_ULT as COSTE " +
                   " From " + DB.SQLDatabase("", "STOCKINI") + " SI " +
                                 " Inner Join " + DB.SQLDatabase("", "ARTICULO") + " A On SI.ARTICULO=A.CODIGO WHERE " + lswheresi +
                                         " And SI.FECHA <= " + DB.SQLString(tdFecha) + Environment.NewLine;

                lsSql += "UNION ALL " + Environment.NewLine;

                String lswheresre = whereclause.Replace("C.", "RE.").Replace("D.", "RE.");

                lsSql += " @SEL RE.ARTICULO, RE.ALMACEN, RE.TALLA, RE.COLOR, RE.FECHA, 'REGULARI' as NUMERO, RE.LINIA, RE.COST_ULT as COSTE " +
                   " From " + DB.SQLDatabase("", "regulari") + " RE " +
                                 " Inner Join " + DB.SQLDatabase("", "ARTICULO") + " A On RE.ARTICULO=A.CODIGO WHERE " + lswheresre +
                                         " And RE.FECHA <= " + DB.SQLString(tdFecha) + Environment.NewLine;

                // Production records are dated by F_ACABADO and use PMCOM, and D_TRANS lines use
                // PC. Zero costs are excluded in both, as in the purchase notes.
                if (lbProtran)
                {
                    String lswheresp = whereclause.Replace("C.", "PR.").Replace("D.", "PR.");

                    lsSql += "UNION ALL " + Environment.NewLine;

                    lsSql += " @SEL PR.ARTICULO, PR.ALMACEN, PR.TALLA, PR.COLOR, PR.F_ACABADO AS FECHA, 'PRODUC' as NUMERO, 0 AS LINIA, PR.PMCOM as COSTE " +
                       " From " + DB.SQLDatabase("", "C_PROD") + " PR " +
                                     " Inner Join " + DB.SQLDatabase("", "ARTICULO") + " A On PR.ARTICULO=A.CODIGO WHERE " + lswheresp + " And PR.PMCOM != 0 " +
                                             " And PR.F_ACABADO <= " + DB.SQLString(tdFecha) + Environment.NewLine;

                    String lswheresT = whereclause.Replace("C.", "TR.").Replace("D.", "TR.");

                    lsSql += "UNION ALL " + Environment.NewLine;

                    lsSql += " @SEL TR.ARTICULO, TR.ALMACEN, TR.TALLA, TR.COLOR, TR.FECHA, 'TRANS' as NUMERO, TR.LINEA AS LINIA, TR.PC as COSTE " +
                       " From " + DB.SQLDatabase("", "D_TRANS") + " TR " +
                                     " Inner Join " + DB.SQLDatabase("", "ARTICULO") + " A On TR.ARTICULO=A.CODIGO WHERE " + lswheresT + " And TR.PC != 0 " +
                                             " And TR.FECHA <= " + DB.SQLString(tdFecha) + Environment.NewLine;
                }

                // Sorting each key's rows by FECHA, NUMERO and LINIA descending puts the latest
                // cost first, and that is the row picked below.
                lsSql += ") DATOS Order By ARTICULO ASC, ALMACEN ASC, TALLA ASC, COLOR ASC, FECHA DESC, NUMERO DESC, LINIA DESC ";

                // Runs the query over the fiscal years listed by obtenerEjercicios and fills
                // CostesAux.
                DB.SQLExecEjer(lsSql, ref CostesAux, laEjercicios);
            }

            foreach (var gsumacampsGroup in gsumacamps)
            {
                decimal lrPrecio;
                string anterior_articulo = string.Empty;
                string anterior_alm = string.Empty;
                string anterior_talla = string.Empty;
                string anterior_color = string.Empty;
                string strwhere = string.Empty;

                lrPrecio = 0;

                foreach (DataRow clientrow in gsumacampsGroup.rows.OrderBy(fecha => fecha.Field<DateTime>("FECHA")))
                {
                    // True only on the first row of a group, since all rows in a group share the
                    // key. The price is therefore chosen once, from the earliest-dated row.
                    if (clientrow.Field<string>("ARTICULO") != anterior_articulo || clientrow.Field<string>("ALMACEN") != anterior_alm || clientrow.Field<string>("TALLA") != anterior_talla || clientrow.Field<string>("COLOR") != anterior_color)
                    {
                        lrPrecio = clientrow.Field<decimal>("COST_ULT"); // el coste_ult si no hay compras en el periodato o en un ejercicio anterior

                        if (!lbStockAHora && CostesAux != null)
                        {
                            // Builds a DataTable.Select filter. Single quotes in the values are
                            // doubled so they stay inside the string literals.
                            strwhere = " articulo = '" + clientrow.Field<string>("ARTICULO").ToString().Replace("'", "''") + "' and almacen = '" + clientrow.Field<string>("ALMACEN").ToString().Replace("'", "''") + "' ";
                            // Size and colour narrow the match only when wl_color is set.
                            // Otherwise the latest cost for the article in that warehouse is
                            // taken, whatever the size or colour.
                            if (lbColor)
                            {
                                strwhere += " and talla = '" + clientrow.Field<string>("TALLA").ToString().Replace("'", "''") + "' and color = '" + clientrow.Field<string>("COLOR").ToString().Replace("'", "''") + "' ";
                            }

                            rstStocks = CostesAux.Select(strwhere);
                            // Without a match, the row's own COST_ULT stays as the price.
                            if (rstStocks != null && rstStocks.Length > 0)
                                lrPrecio = Convert.ToDecimal(rstStocks[0]["coste"]);
                        }
                    }
                    anterior_articulo = clientrow.Field<string>("ARTICULO");
                    anterior_alm = clientrow.Field<string>("ALMACEN");
                    anterior_talla = clientrow.Field<string>("TALLA");
                    anterior_color = clientrow.Field<string>("COLOR");
                }

                // All rows of the group get the one chosen cost, whatever their date.
                foreach (DataRow clientrow in gsumacampsGroup.rows)
                {
                    clientrow["COST_ULT"] = lrPrecio;
                }
            }

        }

        /// <summary>
        /// Builds the list of fiscal years to query. It takes the first and last keys of
        /// DB._oAliasDBEjer as the ends and fills every number between, so keys 5 and 7 give "5",
        /// "6", "7". It returns null when there are no entries.
        /// </summary>
        private static string[] obtenerEjercicios()
        {
            string[] laEjercicios = null;

            if (DB._oAliasDBEjer.Count > 0)
            {
                // Convert.ToInt16 throws for keys that are not numeric or that exceed 32767.
                int llEjerIni = Convert.ToInt16(DB._oAliasDBEjer.First().Key);
                int llEjerHasta = Convert.ToInt16(DB._oAliasDBEjer.Last().Key);
                laEjercicios = new string[llEjerHasta - llEjerIni + 1];
                int i = 0;

                for (int j = llEjerIni; j <= llEjerHasta; j++)
                {
                    laEjercicios.SetValue(j.ToString().Trim(), i);
                    i++;
                }
            }

            return laEjercicios;
        }
        /// <summary>
        /// The copy is built by the constructor, so its other settings are read fresh from the
        /// globals. Only the period start is copied, and _TipoCalculo is not carried over.
        /// </summary>
        public virtual CalculoPreciosMedios _Clonar()
        {
            CalculoPreciosMedios AuxInstance = new CalculoPreciosMedios()
            {
                _pwd_PeriodoIni = this._pwd_PeriodoIni
            };
            return AuxInstance;
        }

    }
}
