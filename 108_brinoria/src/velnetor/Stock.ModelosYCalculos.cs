/*
 * Builds the stock report's data. It loads model rows from the database into _dtDetallStock and
 * has PreusMitjos compute average prices and last cost on that table. It then derives
 * regularization units and running final quantities per row. Agrupar_Final collapses the detail
 * into one row per warehouse, article, size and color in _dtStaticStock. All steps share
 * _dtDetallStock as state. Calcular_Unitats_Regulari reads FINAL values and Calcular_Final
 * overwrites them, so the order in which a caller runs them changes the result; the parallel parts
 * lock _dtDetallStock around table access.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.interficies;
using System.Threading.Tasks;

namespace velnetor
{
    /// <summary>
    /// Clase que implementa el interfaz IStock para realizar los cálculos del informe de Stock.
    /// </summary>
    public partial class Stock : IStock
    {
        /// <summary>
        /// Stock Modelos.
        /// </summary>
        private void _ConsultarModelos()
        {
            // Rows are cleared first, so when DB.SQLExec returns false the method returns with an
            // empty detail table instead of rows from an earlier query.
            this._dtDetallStock.Clear();

            DataTable dt = new DataTable();

            // Each model becomes one detail row with FINAL fixed at 1 unit and every movement,
            // price and flag column zero, so STOCKCERO is false throughout; only COST_ULT comes
            // from the joined article. Only models with both NUM_DEPO and NUM_VENT empty pass the
            // filter, ordered by warehouse, article, then assembly date.
            if (!DB.SQLExec("SELECT 'TOTAL' As GRUPTOTAL, C.ALMACEN, C.ARTICULO, C.MONTAJE AS FECHA, '' AS TALLA, '' AS COLOR, 1.00 AS FINAL, 0.00 As INICIAL, 0.00 As ENTRADAS, 0.00 As ENTRADA_TRANS, 0.00 As ENTRADA_PROD, 0.00 As TRASP_ENT, 0.00 As TRASP_SAL, 0.00 As SALIDAS, 0.00 As DEPCOM, 0.00 As DEPOSITO, 0.00 As MONTAJES, 0.00 As SALIDA_TRANS, 0.00 As SALIDA_PROD, 0.00 As ALBAREGU, 0.00 As REGULARIZA, 0.00 As DEVOLPRO, 0.00 As COMPRA, 0.00 As PMCOM, 0.00 As VENTA, 0.00 As STOCKCERO, 0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, 0.00 As REGULARIZAUNI, A.COST_ULT1 As COST_ULT " +
                 "FROM " + DB.SQLDatabase("COMUNES", "MODELO") + " C INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " +
                 "Where " + _PropertiesWhereModelos("C", "C", "A", true, false, "ALMACEN") + " AND (C.NUM_DEPO = '' AND C.NUM_VENT = '') ORDER BY C.ALMACEN, C.ARTICULO, C.MONTAJE ", ref dt))
            {
                return;
            }

            // On success the field is replaced by the new DataTable instance rather than refilled,
            // so a reference still held to the old, cleared table won't see these rows.
            _dtDetallStock = dt;
        }

        /// <summary>
        /// Stock Modelos Agrupado Por Línea.
        /// </summary>
        private void _ConsultarModelosAgrupado()
        {
            // Same clearing rule as _ConsultarModelos: a failed query leaves the detail table
            // empty.
            this._dtDetallStock.Clear();

            DataTable dt = new DataTable();

            // Rows are grouped by warehouse, article and the LINEA of the joined costemod row, so
            // one warehouse/article pair yields one row per line. COUNT(*) counts joined rows and
            // is written to both FINAL and ENTRADAS; e.g. three matching models of an article on
            // one line give FINAL = ENTRADAS = 3. FECHA is the latest MONTAJE, COST_ULT the
            // highest cost, and models with a non-empty CLIENTE are also excluded here.
            if (!DB.SQLExec("SELECT DISTINCT 'TOTAL' As GRUPTOTAL, C.ALMACEN, C.ARTICULO, MAX(C.MONTAJE) AS FECHA, '' AS TALLA, '' AS COLOR, CAST(COUNT(*) as decimal) AS FINAL, 0.00 As INICIAL, CAST(COUNT(*) as decimal) AS ENTRADAS, 0.00 As ENTRADA_TRANS, 0.00 As ENTRADA_PROD, 0.00 As TRASP_ENT, 0.00 As TRASP_SAL, 0.00 As SALIDAS, 0.00 As DEPCOM, 0.00 As DEPOSITO, 0.00 As MONTAJES, 0.00 As SALIDA_TRANS, 0.00 As SALIDA_PROD, 0.00 As ALBAREGU, 0.00 As REGULARIZA, 0.00 As DEVOLPRO, 0.00 As COMPRA, 0.00 As PMCOM, 0.00 As VENTA, 0.00 As STOCKCERO, 0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, 0.00 As REGULARIZAUNI, MAX(A.COST_ULT1) As COST_ULT " +
                 "FROM " + DB.SQLDatabase("COMUNES", "MODELO") + " C INNER JOIN " + DB.SQLDatabase("COMUNES", "costemod") + " E ON E.modelo = C.codigo INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " +
                 "Where " + _PropertiesWhereModelos("C", "C", "A", true, false, "ALMACEN") + " AND (C.NUM_DEPO = '' AND C.NUM_VENT = '' AND C.CLIENTE = '') GROUP BY C.ALMACEN, C.ARTICULO, E.LINEA ORDER BY C.ALMACEN, C.ARTICULO ", ref dt))
            {
                return;
            }

            _dtDetallStock = dt;
        }

        /// <summary>
        /// Procedimiento que Calcula PMS.
        /// </summary>
        /// <param name="tipoForzado"></param>
        private void Calcular_PMS(TipoCalculo? tipoForzado = null)
        {
            // A non-null tipoForzado overrides _TipoCalculo for this call only; the field itself
            // is left unchanged.
            TipoCalculo tipo = tipoForzado ?? _TipoCalculo;
            PreusMitjos.Calcular_PMS(_dtDetallStock, tipo);
        }

        /// <summary>
        /// Procedimiento que Calcula PMC.
        /// </summary>
        private void Calcular_PMC(TipoCalculo? tipoForzado = null)
        {
            // Same override rule as Calcular_PMS.
            TipoCalculo tipo = tipoForzado ?? _TipoCalculo;
            PreusMitjos.Calcular_PMC(_dtDetallStock, tipo);
        }

        /// <summary>
        /// Procedimiento que Calcula el Último Coste.
        /// </summary>
        private void Calcular_Ultimo_Coste()
        {
            // Unlike the PMS and PMC wrappers, no forced type is accepted: the current
            // _TipoCalculo is used, together with _Fecha and a filter built by _PropertiesWhere
            // with aliases C, D and A.
            PreusMitjos.Calcular_Ultimo_Coste(
                _dtDetallStock,
                _TipoCalculo,
                _Fecha,
                _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, false));
        }

        /// <summary>
        /// Procedimiento que Calcula las Unidades de Regularización.
        /// </summary>
        private void Calcular_Unitats_Regulari()
        {
            // An empty detail table is skipped entirely.
            if(_dtDetallStock.Rows.Count > 0)
            {
                // Groups by warehouse plus article and sorts each group by size, color, then date,
                // so rows of one size and color are contiguous and in date order; the previous-row
                // check in Calcular_Unitats_Regulari_No_Paralel relies on that. FECHA must be
                // non-null, since Field<DateTime> can't read DBNull.
                var grupos = _dtDetallStock.AsEnumerable()
                    .GroupBy(galmart => galmart.Field<String>("ALMACEN") + galmart.Field<String>("ARTICULO"))
                    .Select(g => new { key = g.Key, rows = g.OrderBy(talla => talla.Field<String>("TALLA")).ThenBy(color => color.Field<String>("COLOR")).ThenBy(fecha => fecha.Field<DateTime>("FECHA")).ToArray() });

                // Groups are processed one after another on the calling thread.
                foreach (var grupo in grupos)
                {
                    Calcular_Unitats_Regulari_No_Paralel(grupo.rows);
                }
            }                
        }

        /// <summary>
        /// Procedimiento que Calcula las Unidades de Regularización No Parallel.
        /// </summary>
        /// <param name="toRowalmart"></param>
        private void Calcular_Unitats_Regulari_No_Paralel(DataRow[] toRowalmart)
        {
            // For each row flagged STOCKCERO, stores in REGULARIZAUNI the difference between that
            // row's FINAL and the quantity expected from the previous row's FINAL plus this row's
            // net movement; rows without the flag are not touched.
            decimal anterior, actual, regulariza;
            // These stay empty when _pwl_Color is false; they are compared only in the _pwl_Color
            // branch.
            String gsrtalla = "";
            String gsrcolor = "";

            for (int i = 0; i < toRowalmart.Count(); i++)
            {
                if (Convert.ToBoolean(toRowalmart[i]["STOCKCERO"]))
                {
                    if(_pwl_Color)
                    {
                        gsrtalla = Convert.ToString(toRowalmart[i]["TALLA"]);
                        gsrcolor = Convert.ToString(toRowalmart[i]["COLOR"]);
                    }
                    //Filtrado Anterior
                    if (i == 0)
                    {
                        // The first row has no predecessor, so the expected quantity starts from
                        // zero.
                        anterior = 0;
                    }
                    else if (_pwl_Color)
                    {
                        // With _pwl_Color, the previous FINAL counts only when that row has the
                        // same size and color; e.g. previous size 38 and current size 40 gives
                        // anterior 0.
                        if (gsrtalla == Convert.ToString(toRowalmart[i - 1]["TALLA"]) && gsrcolor == Convert.ToString(toRowalmart[i - 1]["COLOR"]))
                        {
                            anterior = Convert.ToDecimal(toRowalmart[i - 1]["FINAL"]);
                        }
                        else
                        {
                            anterior = 0;
                        }
                    }
                    else
                    {
                        // Without _pwl_Color the previous row's FINAL is used whatever its size or
                        // color.
                        anterior = Convert.ToDecimal(toRowalmart[i - 1]["FINAL"]);
                    }

                    //Filtrado Actual
                    actual = Convert.ToDecimal(toRowalmart[i]["INICIAL"]) +
                             Convert.ToDecimal(toRowalmart[i]["ENTRADAS"]) +
                             Convert.ToDecimal(toRowalmart[i]["ENTRADA_TRANS"]) +
                             Convert.ToDecimal(toRowalmart[i]["ENTRADA_PROD"]) +
                             Convert.ToDecimal(toRowalmart[i]["TRASP_ENT"]) +
                             Convert.ToDecimal(toRowalmart[i]["DEPCOM"]) -
                             Convert.ToDecimal(toRowalmart[i]["SALIDAS"]) -
                             Convert.ToDecimal(toRowalmart[i]["TRASP_SAL"]) -
                             Convert.ToDecimal(toRowalmart[i]["DEPOSITO"]) -
                             Convert.ToDecimal(toRowalmart[i]["MONTAJES"]) -
                             Convert.ToDecimal(toRowalmart[i]["SALIDA_TRANS"]) -
                             Convert.ToDecimal(toRowalmart[i]["ALBAREGU"]) -
                             Convert.ToDecimal(toRowalmart[i]["SALIDA_PROD"]);

                    //Filtrado Regularizado
                    regulariza = Convert.ToDecimal(toRowalmart[i]["FINAL"]) - (anterior + actual);
                    // Example: previous FINAL 10, INICIAL 0, ENTRADAS 5, SALIDAS 2 give actual 3
                    // and an expected 13; with FINAL 12 the stored REGULARIZAUNI is -1. The write
                    // is serialized with other code that locks the same table, such as
                    // Calcular_Final_Paralel.
                    lock (_dtDetallStock)
                    {
                        toRowalmart[i]["REGULARIZAUNI"] = regulariza;
                    }
                }
            }
        }

        /// <summary>
        /// Procedimiento que Calcula las Unidades de Regularización No Parallel.
        /// </summary>
        /// <param name="tcKey"></param>
        private void Calcular_Unitats_Regulari_No_Paralel(string tcKey)
        {
            // Same calculation as the array overload, but the rows are fetched from _dtDetallStock
            // by key, so their order differs.
            decimal anterior, actual, regulariza;
            String gsrtalla = "";
            String gsrcolor = "";

            // Builds a DataTable.Select filter on the concatenated ALMACEN and ARTICULO columns;
            // single quotes in the key are doubled so it stays one string literal, and a null key
            // is matched as an empty string.
            var gsrKey = "ALMACEN+ARTICULO='" + (tcKey ?? "").Replace("'", "''") + "'";
            // Rows come back sorted by warehouse, article and date only, so the previous row is
            // the next earlier date whatever its size or color; with _pwl_Color, anterior is
            // nonzero only when that row happens to share both.
            DataRow[] toRowalmart = _dtDetallStock.Select(gsrKey, "ALMACEN, ARTICULO, FECHA");

            for (int i = 0; i < toRowalmart.Count(); i++)
            {
                if (Convert.ToBoolean(toRowalmart[i]["STOCKCERO"]))
                {
                    if (_pwl_Color)
                    {
                        gsrtalla = Convert.ToString(toRowalmart[i]["TALLA"]);
                        gsrcolor = Convert.ToString(toRowalmart[i]["COLOR"]);
                    }
                    //Filtrado Anterior
                    if (i == 0)
                    {
                        anterior = 0;
                    }
                    else if (_pwl_Color)
                    {
                        if (gsrtalla == Convert.ToString(toRowalmart[i - 1]["TALLA"]) && gsrcolor == Convert.ToString(toRowalmart[i - 1]["COLOR"]))
                        {
                            anterior = Convert.ToDecimal(toRowalmart[i - 1]["FINAL"]);
                        }
                        else
                        {
                            anterior = 0;
                        }
                    }
                    else
                    {
                        anterior = Convert.ToDecimal(toRowalmart[i - 1]["FINAL"]);
                    }

                    //Filtrado Actual
                    actual = Convert.ToDecimal(toRowalmart[i]["INICIAL"]) +
                             Convert.ToDecimal(toRowalmart[i]["ENTRADAS"]) +
                             Convert.ToDecimal(toRowalmart[i]["ENTRADA_TRANS"]) +
                             Convert.ToDecimal(toRowalmart[i]["ENTRADA_PROD"]) +
                             Convert.ToDecimal(toRowalmart[i]["TRASP_ENT"]) +
                             Convert.ToDecimal(toRowalmart[i]["DEPCOM"]) -
                             Convert.ToDecimal(toRowalmart[i]["SALIDAS"]) -
                             Convert.ToDecimal(toRowalmart[i]["TRASP_SAL"]) -
                             Convert.ToDecimal(toRowalmart[i]["DEPOSITO"]) -
                             Convert.ToDecimal(toRowalmart[i]["MONTAJES"]) -
                             Convert.ToDecimal(toRowalmart[i]["SALIDA_TRANS"]) -
                             Convert.ToDecimal(toRowalmart[i]["ALBAREGU"]) -
                             Convert.ToDecimal(toRowalmart[i]["SALIDA_PROD"]);

                    //Filtrado Regularizado
                    regulariza = Convert.ToDecimal(toRowalmart[i]["FINAL"]) - (anterior + actual);
                    // Same locked write as in the array overload.
                    lock (_dtDetallStock)
                    {
                        toRowalmart[i]["REGULARIZAUNI"] = regulariza;
                    }
                }
            }
        }

        /// <summary>
        /// Procedimiento que Calcula las Unidades de Regularización Paralel.
        /// </summary>
        /// <param name="e"></param>
        private void Calcular_Unitats_Regulari_Paralel(IGrouping<string, System.Data.DataRow> e)
        {
                // Only the group key is used; the group's own rows are ignored and re-read from
                // the table by the string overload.
                Calcular_Unitats_Regulari_No_Paralel(e.Key);
        }

        /// <summary>
        /// Procedimiento que Calcula el Stock Final.
        /// </summary>
        private void Calcular_Final()
        {
            // The key concatenates warehouse, article, size and color; AsParallel makes ForAll run
            // Calcular_Final_Paralel for different groups concurrently on pool threads, which is
            // why each call locks _dtDetallStock around table access.
            var _dt = _dtDetallStock.AsEnumerable()
                .GroupBy(galmart => galmart.Field<String>("ALMACEN") + galmart.Field<String>("ARTICULO") + galmart.Field<String>("TALLA") + galmart.Field<String>("COLOR")).AsParallel();
            _dt.ForAll(e => { Calcular_Final_Paralel(e); });
        }

        /// <summary>
        /// Procedimiento que Calcula el Stock Final Paralelo.
        /// </summary>
        /// <param name="e"></param>
        private void Calcular_Final_Paralel(IGrouping<string, System.Data.DataRow> e)
        {
            // Matches rows whose four concatenated columns equal the key, with single quotes
            // doubled and a null key treated as empty.
            var gsrKey = "ALMACEN+ARTICULO+TALLA+COLOR='" + (e.Key ?? "").Replace("'", "''") + "'";
            DataRow[] toRowalmart;
            // The Select runs under the lock because other parallel calls are writing FINAL into
            // the same table at the same time.
            lock (_dtDetallStock)
            {
                toRowalmart = _dtDetallStock.Select(gsrKey, "ALMACEN, ARTICULO, FECHA");
            }
            decimal margen;
            // margen is a running quantity through this key's rows in date order, starting at
            // zero.
            margen = 0;
            foreach (DataRow datos in toRowalmart)
            {
                if (Convert.ToBoolean(datos["STOCKCERO"]))
                {
                    // A STOCKCERO row resets the running quantity to its REGULARIZA value instead
                    // of adding movements. Trace: INICIAL 5 gives FINAL 5; next ENTRADAS 3,
                    // SALIDAS 1 gives 7; a STOCKCERO row with REGULARIZA 4 gives 4; a later
                    // ENTRADAS 2 gives 6.
                    margen = Convert.ToDecimal(datos["REGULARIZA"]);
                }
                else
                {
                    // Net movement: six inbound columns added, seven outbound columns subtracted.
                    margen += Convert.ToDecimal(datos["INICIAL"]) +
                              Convert.ToDecimal(datos["ENTRADAS"]) +
                              Convert.ToDecimal(datos["ENTRADA_TRANS"]) +
                              Convert.ToDecimal(datos["ENTRADA_PROD"]) +
                              Convert.ToDecimal(datos["TRASP_ENT"]) +
                              Convert.ToDecimal(datos["DEPCOM"]) -
                              Convert.ToDecimal(datos["SALIDAS"]) -
                              Convert.ToDecimal(datos["TRASP_SAL"]) -
                              Convert.ToDecimal(datos["DEPOSITO"]) -
                              Convert.ToDecimal(datos["MONTAJES"]) -
                              Convert.ToDecimal(datos["SALIDA_TRANS"]) -
                              Convert.ToDecimal(datos["ALBAREGU"]) -
                              Convert.ToDecimal(datos["SALIDA_PROD"]);
                }

                //lock datatable
                lock (_dtDetallStock)
                {
                    // Every row, flagged or not, receives the running value as of that row.
                    datos["FINAL"] = margen;
                }
            }
        }

        /// <summary>
        /// Procedimiento que Calcula el Stock Final Bloque.
        /// </summary>
        /// <param name="tdtAlmArt"></param>
        private static void Calcular_Final_Bloque(DataTable tdtAlmArt)
        {
            // Same running-total rule as Calcular_Final_Paralel, but over the given table in its
            // existing row order, with no grouping and no lock; all rows form one sequence, so
            // totals carry from each row into the next regardless of item or date.
            decimal auxiliar = 0;

            foreach (DataRow row in tdtAlmArt.Rows)
            {
                if (Convert.ToBoolean(row["STOCKCERO"]))
                {
                    auxiliar = Convert.ToDecimal(row["REGULARIZA"]);
                    var calculo = Convert.ToDecimal(row["COMPRA"]) * Convert.ToDecimal(row["REGULARIZA"]);
                }
                else
                {
                    auxiliar += Convert.ToDecimal(row["INICIAL"]) +
                                Convert.ToDecimal(row["ENTRADAS"]) +
                                Convert.ToDecimal(row["ENTRADA_TRANS"]) +
                                Convert.ToDecimal(row["ENTRADA_PROD"]) +
                                Convert.ToDecimal(row["TRASP_ENT"]) +
                                Convert.ToDecimal(row["DEPCOM"]) -
                                Convert.ToDecimal(row["SALIDAS"]) -
                                Convert.ToDecimal(row["TRASP_SAL"]) -
                                Convert.ToDecimal(row["DEPOSITO"]) -
                                Convert.ToDecimal(row["MONTAJES"]) -
                                Convert.ToDecimal(row["SALIDA_TRANS"]) -
                                Convert.ToDecimal(row["ALBAREGU"]) -
                                Convert.ToDecimal(row["SALIDA_PROD"]);

                }
                row["FINAL"] = auxiliar;
            }
        }

        /// <summary>
        /// Procedimiento que Agrupa los datos del DataTable de Stock Final.
        /// </summary>
        private void Agrupar_Final()
        {
            // The add-on hook gets the detail table by reference before grouping, so it can modify
            // or replace _dtDetallStock, and the grouping below reads whatever it leaves there.
            _Addons_Agrupar_Final(TipoExecute.Before, ref _dtDetallStock);            

            // Groups on an anonymous type of the four fields, so each must match individually.
            // Movement and regularization columns are summed, while PMSTOCK, PMCOMPRA, COST_ULT
            // and the unit price columns take the group maximum. Field<decimal> requires every one
            // of these columns, COM_STOCK included, to be a non-null decimal.
            var resumen =
                from gsc in _dtDetallStock.AsEnumerable()
                        .GroupBy(gsumacamps => new { almacen = gsumacamps.Field<String>("ALMACEN"), articulo = gsumacamps.Field<String>("ARTICULO"), talla = gsumacamps.Field<String>("TALLA"), color = gsumacamps.Field<String>("COLOR" ) })

                select new

                {
                    almacen = gsc.Key.almacen,
                    articulo = gsc.Key.articulo,
                    talla = gsc.Key.talla,
                    color = gsc.Key.color,
                    inicial = gsc.Sum(suma => suma.Field<decimal>("INICIAL")),
                    entradas = gsc.Sum(suma => suma.Field<decimal>("ENTRADAS")),
                    entrada_trans = gsc.Sum(suma => suma.Field<decimal>("ENTRADA_TRANS")),
                    entrada_prod = gsc.Sum(suma => suma.Field<decimal>("ENTRADA_PROD")),
                    trasp_ent = gsc.Sum(suma => suma.Field<decimal>("TRASP_ENT")),
                    depcom = gsc.Sum(suma => suma.Field<decimal>("DEPCOM")),
                    salidas = gsc.Sum(suma => suma.Field<decimal>("SALIDAS")),
                    trasp_sal = gsc.Sum(suma => suma.Field<decimal>("TRASP_SAL")),
                    deposito = gsc.Sum(suma => suma.Field<decimal>("DEPOSITO")),
                    montajes = gsc.Sum(suma => suma.Field<decimal>("MONTAJES")),
                    salida_trans = gsc.Sum(suma => suma.Field<decimal>("SALIDA_TRANS")),
                    salida_prod = gsc.Sum(suma => suma.Field<decimal>("SALIDA_PROD")),
                    albaregu = gsc.Sum(suma => suma.Field<decimal>("ALBAREGU")),
                    regulariza = gsc.Sum(suma => suma.Field<decimal>("REGULARIZA")),
                    regularizauni = gsc.Sum(suma => suma.Field<decimal>("REGULARIZAUNI")),
                    devolpro = gsc.Sum(suma => suma.Field<decimal>("DEVOLPRO")),
                    pmsto = gsc.Max(max => max.Field<decimal>("PMSTOCK")),
                    pmcom = gsc.Max(max => max.Field<decimal>("PMCOMPRA")),
                    cost_ult = gsc.Max(max => max.Field<decimal>("COST_ULT")),
                    pmstou = gsc.Max(max => max.Field<decimal>("PMSTOCKUNI")),
                    pmcomu = gsc.Max(max => max.Field<decimal>("PMCOMPRAUNI")),
                    com_stock = gsc.Sum(suma => suma.Field<decimal>("COM_STOCK"))
                };

            // resumen is evaluated lazily; the grouping actually runs when this loop enumerates
            // it.
            foreach (var gsa in resumen)
            {
                // Each summary row is created with _dtStaticStock's schema but only attached if it
                // passes the negative check at the end of the loop.
                DataRow drStock = _dtStaticStock.NewRow();
                drStock["GRUPTOTAL"] = "TOTAL";
                drStock["ALMACEN"] = gsa.almacen;
                drStock["ARTICULO"] = gsa.articulo;
                // Size and color are right-padded with spaces to _pwn_Talla and _pwn_Color;
                // PadRight never shortens a longer value, and a null value fails here.
                drStock["TALLA"] = gsa.talla.PadRight(_pwn_Talla);
                drStock["COLOR"] = gsa.color.PadRight(_pwn_Color);
                // The summary date is the current day, not any date taken from the detail rows.
                drStock["FECHA"] = DateTime.Today;

                drStock["INICIAL"] = gsa.inicial;
                drStock["ENTRADAS"] = gsa.entradas;
                drStock["ENTRADA_TRANS"] = gsa.entrada_trans;
                drStock["ENTRADA_PROD"] = gsa.entrada_prod;
                drStock["TRASP_ENT"] = gsa.trasp_ent;
                drStock["SALIDAS"] = gsa.salidas;
                drStock["TRASP_SAL"] = gsa.trasp_sal;
                drStock["MONTAJES"] = gsa.montajes;
                drStock["SALIDA_TRANS"] = gsa.salida_trans;
                drStock["SALIDA_PROD"] = gsa.salida_prod;
                drStock["REGULARIZA"] = gsa.regulariza;
                // REGULARIZAUNI adds ALBAREGU units, REGULARIZACOMPRA subtracts them and adds
                // COM_STOCK; e.g. regularizauni 3, albaregu 1, com_stock 5 give 4 and 7.
                drStock["REGULARIZAUNI"] = gsa.regularizauni + gsa.albaregu;
                drStock["REGULARIZACOMPRA"] = gsa.regularizauni - gsa.albaregu + gsa.com_stock;
                drStock["DEVOLPRO"] = gsa.devolpro;
                drStock["PMSTOCK"] = gsa.pmsto;
                drStock["PMCOMPRA"] = gsa.pmcom;
                drStock["COST_ULT"] = gsa.cost_ult;
                drStock["PMSTOCKUNI"] = gsa.pmstou;
                drStock["PMCOMPRAUNI"] = gsa.pmcomu;
                // Deposit quantities are kept in their own columns whatever the valuation type.
                drStock["DEPCOM_COMPRA"] = gsa.depcom;
                drStock["DEPOSITO_VENTA"] = gsa.deposito;

                // Example for the cases below: inicial 10, entradas 4, salidas 3, regularizauni
                // -1, depcom 2, deposito 5, others 0. A value not listed among the cases leaves
                // FINAL unassigned.
                switch (_eTipoValoracion)
                {
                    case TipoValoracion.IncluyendoDepositos:
                        // Counts purchase deposits in and sale deposits out: 10+4-1+2-3-5 = 7.
                        drStock["FINAL"] = gsa.inicial + gsa.entradas + gsa.entrada_trans + gsa.entrada_prod +
                                            gsa.trasp_ent + gsa.regularizauni + gsa.depcom -
                                            gsa.salidas - gsa.trasp_sal - gsa.deposito - gsa.montajes - gsa.salida_trans - gsa.albaregu - gsa.salida_prod;
                        break;
                    case TipoValoracion.DepositosVenta:
                        // Only the sale-deposit quantity: 5.
                        drStock["FINAL"] = gsa.deposito;
                        break;
                    case TipoValoracion.SinDepositos:
                        // Ignores both deposit columns: 10+4-1-3 = 10.
                        drStock["FINAL"] = gsa.inicial + gsa.entradas + gsa.entrada_trans + gsa.entrada_prod +
                                            gsa.trasp_ent + gsa.regularizauni -
                                            gsa.salidas - gsa.trasp_sal - gsa.montajes - gsa.salida_trans - gsa.albaregu - gsa.salida_prod;
                        break;
                    case TipoValoracion.DepositosCompra:
                        // Only the purchase-deposit quantity: 2.
                        drStock["FINAL"] = gsa.depcom;
                        break;
                    case TipoValoracion.ExistenciasDepositosCompra:
                    case TipoValoracion.ConDepositosCompra:
                        // Stock plus purchase deposits: 10+4-1-3+2 = 12.
                        drStock["FINAL"] = gsa.inicial + gsa.entradas + gsa.entrada_trans + gsa.entrada_prod +
                                            gsa.trasp_ent + gsa.regularizauni -
                                            gsa.salidas - gsa.trasp_sal - gsa.montajes - gsa.salida_trans - gsa.albaregu - gsa.salida_prod + gsa.depcom;
                        break;
                    case TipoValoracion.ExistenciasDepositosVenta:
                    case TipoValoracion.ConDepositosVenta:
                        // Stock minus sale deposits: 10+4-1-3-5 = 5.
                        drStock["FINAL"] = gsa.inicial + gsa.entradas + gsa.entrada_trans + gsa.entrada_prod +
                                            gsa.trasp_ent + gsa.regularizauni -
                                            gsa.salidas - gsa.trasp_sal - gsa.montajes - gsa.salida_trans - gsa.albaregu - gsa.salida_prod - gsa.deposito;
                        break;
                    case TipoValoracion.SoloDepositos:
                        // Net deposits: 2-5 = -3, which the check below drops unless negatives are
                        // included.
                        drStock["FINAL"] = gsa.depcom - gsa.deposito;
                        break;
                }

                // Rows with FINAL below zero are discarded unless _lIncluirNegativos is set; a
                // FINAL of exactly zero is kept.
                if (_lIncluirNegativos || Convert.ToDecimal(drStock["FINAL"]) >= 0)
                {
                    _dtStaticStock.Rows.Add(drStock);
                }
            }
            // The add-on hook runs again on the summary table, and this call passes
            // TipoExecute.After.
            _Addons_Agrupar_Final(TipoExecute.After, ref _dtStaticStock);
        }
    }
}
