/*
 * Lists, for the current-account report, the output quantities of production detail lines whose
 * article has stock = 0, one row per company, production number and line, across the selected
 * fiscal years. consultarProduccionDetalle builds and runs the main query. When lots or series
 * apply, it runs a second query with the same filters and grouping and hands both tables to
 * consultarProduccionDetalleLotes or consultarProduccionDetalleSeries. Each of these left-joins on
 * fiscal year, company, number and line and overwrites only its own lot or series columns. The
 * merged table then passes through consultarProduccionDetalleAgrupar and then datosAcumular, in
 * that order. The entry columns are summed from _cCeros, so rows carry output figures only.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : Clases.Listados
    {
        /// <summary>
        /// Builds each SQL text by string concatenation and runs it per fiscal year. Lots are
        /// merged before series, and grouping and accumulation come last. It returns early, without
        /// grouping or accumulating, when the main query yields no rows.
        /// </summary>
        private void consultarProduccionDetalle()
        {
            string lcSql = string.Empty;

            System.Data.DataTable dtbResultado = new System.Data.DataTable();

            // The three entry measures (units, boxes, weight) are summed from _cCeros, so every
            // row reports zero entries and only the output side is filled.
            string lcNoSalidas = _cCeros;
            string lcNoCajas = _cCeros;
            string lcNopeso = _cCeros;
            // Each output measure takes the line's own column when d.salida is nonzero and _cCeros
            // otherwise. In the main query the WHERE already keeps only d.salida<>0, so here the
            // column value is always taken.
            string lcSalidas = DB.SQLIif("d.salida<>0", "d.salida", _cCeros);
            string lcCajas = DB.SQLIif("d.salida<>0", "d.cajas", _cCeros);
            string lcPeso = DB.SQLIif("d.salida<>0", "d.peso", _cCeros);
            string lcFechaSQL = string.Empty;
            string lcFiltroAcabado = string.Empty;


            // Three global settings decide whether a line's finished state and date are read from
            // the detail or from the header. The lot setting is read only when the lots module is
            // on; otherwise llConsumir stays false.
            bool llProducAutomatica = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ewproduc"));
            bool llModifStockDetalle = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modif_produc_stock_detalle"));
            bool llConsumir = false;
            if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                llConsumir = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Consumir;
            }

            // If any of the three settings is on, finishing and dating are taken per detail line
            // (D.ACABADO, D.FECHA). Only when all are off are they taken from the header
            // (C.ACABADO, C.F_ACABADO). For example, automatic production on alone makes D.FECHA
            // the fecha column.
            if (llProducAutomatica | llModifStockDetalle | llConsumir)
            {
                lcFiltroAcabado = " D.ACABADO = 1 ";
                lcFechaSQL = " D.FECHA ";
            }
            else
            {
                lcFiltroAcabado = " C.ACABADO = 1 ";
                lcFechaSQL = " C.F_ACABADO ";
            }
            // Buscamos todas las salidas de produción a fabricar
            lcSql = @" SELECT d.empresa, d.numero, space(2) as letra, d.linea as linia, 
                              MAX('10') as orden, 
                              MAX('PD') as tipo, 
                              MAX('Detalle producción') as tipo_documento, 
                              MAX(" + lcFechaSQL + @") as fecha, 
                              MAX(" + _cCuenta + @") as cuenta, 
                              MAX('') as nombre_cuenta, 
                              MAX(d.almacen) as almacen, 
                              SPACE(" + _nLenAlmacen + @") as almdest, 
                              SPACE(15) as documento, 
                              MAX(d.articulo) as articulo, 
                              MAX(a.nombre) as nombre_articulo, 
                              MAX(d.talla) as talla, 
                              MAX(d.color) as color, 
                              SUM(" + lcSalidas + @") as salidas, 
                              SUM(" + lcNoSalidas + @") as entradas, 
                              MAX(d.coste) as precio, 
                              MAX(d.coste * " + DB.SQLIif("d.peso<>0", "d.peso", "d.salida") + @") as importe, 
                              SUM(" + lcCajas + @") as salidas_cajas, 
                              SUM(" + lcNoCajas + @") as entradas_cajas, 
                              SUM(" + lcPeso + @") as salidas_peso, 
                              SUM(" + lcNopeso + @") as entradas_peso, " + _cCamposAgregados + @"
                       FROM " + DB.SQLDatabase("", "C_PROD") + @" c 
                       INNER JOIN " + DB.SQLDatabase("", "D_PROD") + @" d 
                       ON c.empresa = d.empresa AND c.numero = d.numero 
                       INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + @" a 
                       ON d.articulo = a.codigo AND a.stock = 0
                       WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") +
                       @" AND d.salida<>0 AND " + lcFiltroAcabado;

            // añadimos los filtros que nos han pasado.
            lcSql += _cFiltro.Replace("c.fecha", lcFechaSQL);
            // In the query built above, MAX wraps every non-grouped column so it is legal beside
            // GROUP BY. importe is coste times peso when peso is nonzero, else times salida: coste
            // 2.5 with peso 3 gives 7.5, and with peso 0 and salida 4 it gives 10. The caller's
            // filter has its exact lowercase c.fecha rewritten to the chosen date column, so the
            // date range applies to the same date shown. The warehouse filter is always applied to
            // d.almacen.
            lcSql += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "d", "almacen", _Operador_Condicional.And, false); //Lo añadimos siempre

            // When data spans several fiscal years, only headers with TRASPASADO = 0 are read. The
            // lot and series queries add the same clause, so all three result sets cover the same
            // headers.
            if (_datosDeMultiplesEjercicios)
            {
                lcSql += " AND c.TRASPASADO = 0 ";
            }
            // finalmente indicamos el group by
            lcSql += @" GROUP BY d.empresa, d.numero, d.linea ";

            // SQLExecEjer runs the text for the fiscal years in _Ejercicios and fills dtbResultado
            // by ref. Both merge methods later key on an EJERCICIO column and read lot and series
            // columns, none of which the explicit SELECT list names.
            DB.SQLExecEjer(lcSql, ref dtbResultado, this._Ejercicios);

            // With no rows the method ends here, so the lot and series queries, the grouping and
            // the accumulation are all skipped.
            if (dtbResultado == null || dtbResultado.Rows.Count == 0)
            {
                return;
            }

            // Lot totals are fetched only when both _lTorbetro and _lUsaLotes are set.
            if (_lTorbetro && _lUsaLotes)
            {
                string lcNoSalidasLote = _cCeros;
                string lcNoEntradasLote = _cCeros;

                // Lot units and weight come from LTDPROD and count only for lines with a nonzero
                // d.salida. This query has no d.salida filter in its WHERE, so that condition
                // matters here. The lot entry columns are summed from _cCeros.
                string lcSalidasLote = DB.SQLIif("d.salida<>0", "lt.unidades", _cCeros);
                string lcEntradasPesoLote = DB.SQLIif("d.salida<>0", "lt.peso", _cCeros);

                DataTable dtbLotes = new System.Data.DataTable();


                // Buscamos todas las salidas de producción a fabricar
                lcSql = @" SELECT d.empresa, d.numero, d.linea as linia,  
                                  SUM(" + lcSalidasLote + @") as lote_salidas, 
                                  SUM(" + lcNoSalidasLote + @") as lote_entradas, 
                                  SUM(" + lcEntradasPesoLote + @") as lote_salidas_peso, 
                                  SUM(" + lcNoEntradasLote + @") as lote_entradas_peso
                           FROM (" + DB.SQLDatabase("", "C_PROD") + @" c 
                           INNER JOIN " + DB.SQLDatabase("", "D_PROD") + @" d 
                           ON c.empresa = d.empresa AND c.numero = d.numero 
                           INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + @" a 
                           ON d.articulo = a.codigo AND a.stock = 0 ) 
                           INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + @" la 
                           ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha 
                           INNER JOIN " + DB.SQLDatabase("LOTES", "LTDPROD") + @" lt 
                           ON lt.periodo = " + _cPeriodo + @" AND d.empresa = lt.empresa AND d.numero = lt.numero AND d.linea = lt.linia
                           WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "");
                // añadimos los filtros que nos han pasado.
                lcSql += _cFiltro.Replace("c.fecha", lcFechaSQL);
                // This WHERE repeats the company, caller, warehouse and fiscal-year filters of the
                // main query, but it carries no acabado filter. A line contributes only if its
                // article has an ARTLOT row with lote = 1 dated on or before the header's c.fecha,
                // and an LTDPROD row for _cPeriodo with the same company, number and line.
                lcSql += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "d", "almacen", _Operador_Condicional.And, false); //Lo añadimos siempre

                if (_datosDeMultiplesEjercicios)
                {
                    lcSql += " AND c.TRASPASADO = 0 ";
                }
                // finalmente indicamos el group by
                lcSql += @" GROUP BY d.empresa, d.numero, d.linea ";

                // The grouping keys match the main query, so within a fiscal year each lot row
                // lines up with at most one result row.
                DB.SQLExecEjer(lcSql, ref dtbLotes, this._Ejercicios);

                // An empty or missing lot result leaves dtbResultado as it was, with whatever lot
                // values it already carried.
                if (dtbLotes != null && dtbLotes.Rows.Count > 0)
                {
                    dtbResultado = consultarProduccionDetalleLotes(dtbResultado, dtbLotes);
                }
            }

            // Series units are fetched only when hayQueRealizarTratamientoDeSeries is true. Only
            // articles with venserie = 1 take part, and only when a PRODUSER row exists whose
            // albaran equals the production number and whose linea equals the line.
            if (hayQueRealizarTratamientoDeSeries())
            {
                string lcNoSerieSalidas = _cCeros;
                // The per-line series quantity expression comes from getCaseUnidadesDeSeries
                // applied to d.salida. The series entry column again comes from _cCeros.
                string lcSerieSalidas = getCaseUnidadesDeSeries("d.salida");
                DataTable dtbSeries = new System.Data.DataTable();


                // Buscamos todas las salidas de producción a fabricar
                lcSql = @" SELECT d.empresa, d.numero, d.linea as linia, 
                                  SUM(" + lcSerieSalidas + @") as serieart_salidas, 
                                  SUM(" + lcNoSerieSalidas + @") as serieart_entradas
                           FROM (" + DB.SQLDatabase("", "C_PROD") + @" c 
                           INNER JOIN " + DB.SQLDatabase("", "D_PROD") + @" d 
                           ON c.empresa = d.empresa AND c.numero = d.numero 
                           INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + @" a 
                           ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1 ) 
                           INNER JOIN " + DB.SQLDatabase("", "PRODUSER") + @" v 
                           ON d.empresa = v.empresa AND d.numero = v.albaran AND d.linea = v.linea
                           WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "");
                // añadimos los filtros que nos han pasado.
                lcSql += _cFiltro.Replace("c.fecha", lcFechaSQL);
                // As in the lot query, the caller's date filter is rewritten to the chosen date
                // column and the warehouse filter goes on d.almacen. No acabado or d.salida filter
                // is added.
                lcSql += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "d", "almacen", _Operador_Condicional.And, false); //Lo añadimos siempre

                if (_datosDeMultiplesEjercicios)
                {
                    lcSql += " AND c.TRASPASADO = 0 ";
                }
                // finalmente indicamos el group by
                lcSql += @" GROUP BY d.empresa, d.numero, d.linea ";

                // Same fiscal years and the same grouping keys as the main query, so each series
                // row can match one result row in its fiscal year.
                DB.SQLExecEjer(lcSql, ref dtbSeries, this._Ejercicios);

                // Series values are merged only when the series query returned rows; otherwise the
                // table keeps its current serieart columns.
                if (dtbSeries != null && dtbSeries.Rows.Count > 0)
                {
                    dtbResultado = consultarProduccionDetalleSeries(dtbResultado, dtbSeries);
                }
            }

            // Grouping runs after both merges so it sees the final lot and series values.
            // datosAcumular then receives the grouped table, not the raw one.
            dtbResultado = consultarProduccionDetalleAgrupar(dtbResultado);
            datosAcumular(dtbResultado);
        }

        /// <summary>
        /// Replaces the lot columns of each result row with the totals from tdtLotes, matched on
        /// fiscal year, empresa, numero and linia. Both tables must already have lote_salidas,
        /// lote_entradas, lote_salidas_peso and lote_entradas_peso, and these must not be DBNull,
        /// or Field&lt;decimal&gt; throws.
        /// </summary>
        private DataTable consultarProduccionDetalleLotes(DataTable tdtResultado, DataTable tdtLotes)
        {
            // This is a left join, so rows with no lot match keep their own lot values. Because the
            // lot query groups by the same keys in each fiscal year, each row matches at most one
            // lot row and the row count stays the same.
            DataTable ldtConsultar = (from dades in tdtResultado.AsEnumerable()
                                      join lotes in tdtLotes.AsEnumerable() on new { ejercicio = dades.Field<string>("EJERCICIO"), empresa = dades.Field<string>("empresa"), numero = dades.Field<string>("numero"), linia = dades.Field<int>("linia") }
                                      equals new { ejercicio = lotes.Field<string>("EJERCICIO"), empresa = lotes.Field<string>("empresa"), numero = lotes.Field<string>("numero"), linia = lotes.Field<int>("linia") }
                                      into leftJoin
                                      from lotes in leftJoin.DefaultIfEmpty()
                                      select new
                                      {
                                          // Every field except the four lot totals is copied from
                                          // the result row. The projection names only these
                                          // columns, so any other column of tdtResultado is left
                                          // out of the new table. A DBNull in any Field<decimal>
                                          // or Field<DateTime> read here throws.
                                          EJERCICIO = dades.Field<string>("EJERCICIO"),
                                          documento = dades.Field<string>("documento"),
                                          orden = dades.Field<string>("orden"),
                                          tipo = dades.Field<string>("tipo"),
                                          tipo_documento = dades.Field<string>("tipo_documento"),
                                          empresa = dades.Field<string>("empresa"),
                                          numero = dades.Field<string>("numero"),
                                          letra = dades.Field<string>("letra"),
                                          nombre_cuenta = dades.Field<string>("nombre_cuenta"),
                                          linia = dades.Field<int>("linia"),
                                          fecha = dades.Field<DateTime>("fecha"),
                                          cuenta = dades.Field<string>("cuenta"),
                                          almacen = dades.Field<string>("almacen"),
                                          almdest = dades.Field<string>("almdest"),
                                          articulo = dades.Field<string>("articulo"),
                                          nombre_articulo = dades.Field<string>("nombre_articulo"),
                                          talla = dades.Field<string>("talla"),
                                          color = dades.Field<string>("color"),
                                          salidas = dades.Field<decimal>("salidas"),
                                          entradas = dades.Field<decimal>("entradas"),
                                          precio = dades.Field<decimal>("precio"),
                                          importe = dades.Field<decimal>("importe"),
                                          salidas_cajas = dades.Field<decimal>("salidas_cajas"),
                                          entradas_cajas = dades.Field<decimal>("entradas_cajas"),
                                          salidas_peso = dades.Field<decimal>("salidas_peso"),
                                          entradas_peso = dades.Field<decimal>("entradas_peso"),
                                          lote_salidas = lotes != null ? lotes.Field<decimal>("lote_salidas") : dades.Field<decimal>("lote_salidas"),
                                          lote_entradas = lotes != null ? lotes.Field<decimal>("lote_entradas") : dades.Field<decimal>("lote_entradas"),
                                          lote_salidas_peso = lotes != null ? lotes.Field<decimal>("lote_salidas_peso") : dades.Field<decimal>("lote_salidas_peso"),
                                          lote_entradas_peso = lotes != null ? lotes.Field<decimal>("lote_entradas_peso") : dades.Field<decimal>("lote_entradas_peso"),
                                          serieart_salidas = dades.Field<decimal>("serieart_salidas"),
                                          serieart_entradas = dades.Field<decimal>("serieart_entradas")
                                      }).__CopyToDataTable();

            // When the copy yields no table or no rows, the input table is returned unchanged, so
            // a failed or empty merge never loses the original rows.
            if (ldtConsultar != null && ldtConsultar.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = ldtConsultar;
            }
            return tdtResultado;
        }

        /// <summary>
        /// Left-joins tdtSeries onto the result rows on fiscal year, empresa, numero and linia, the
        /// same key as consultarProduccionDetalleLotes. Only serieart_salidas and serieart_entradas
        /// are taken from the series row; rows without a match keep their own values. Every column
        /// read must exist and be non-null in both tables, or Field throws.
        /// </summary>
        private DataTable consultarProduccionDetalleSeries(DataTable tdtResultado, DataTable tdtSeries)
        {
            // Lot totals are read from tdtResultado, so when consultarProduccionDetalleLotes ran
            // first its merged lot values carry through into this table unchanged.
            DataTable ldtConsultar = (from dades in tdtResultado.AsEnumerable()
                                      join series in tdtSeries.AsEnumerable() on new { ejercicio = dades.Field<string>("EJERCICIO"), empresa = dades.Field<string>("empresa"), numero = dades.Field<string>("numero"), linia = dades.Field<int>("linia") }
                                      equals new { ejercicio = series.Field<string>("EJERCICIO"), empresa = series.Field<string>("empresa"), numero = series.Field<string>("numero"), linia = series.Field<int>("linia") }
                                      into leftJoin
                                      from series in leftJoin.DefaultIfEmpty()
                                      select new
                                      {
                                          // As in the lot merge, the projection fixes the column
                                          // set of the returned table. Adding a column to the main
                                          // query also requires listing it here and in the lot
                                          // merge, or it does not survive the merge.
                                          EJERCICIO = dades.Field<string>("EJERCICIO"),
                                          documento = dades.Field<string>("documento"),
                                          orden = dades.Field<string>("orden"),
                                          tipo = dades.Field<string>("tipo"),
                                          tipo_documento = dades.Field<string>("tipo_documento"),
                                          empresa = dades.Field<string>("empresa"),
                                          numero = dades.Field<string>("numero"),
                                          letra = dades.Field<string>("letra"),
                                          nombre_cuenta = dades.Field<string>("nombre_cuenta"),
                                          linia = dades.Field<int>("linia"),
                                          fecha = dades.Field<DateTime>("fecha"),
                                          cuenta = dades.Field<string>("cuenta"),
                                          almacen = dades.Field<string>("almacen"),
                                          almdest = dades.Field<string>("almdest"),
                                          articulo = dades.Field<string>("articulo"),
                                          nombre_articulo = dades.Field<string>("nombre_articulo"),
                                          talla = dades.Field<string>("talla"),
                                          color = dades.Field<string>("color"),
                                          salidas = dades.Field<decimal>("salidas"),
                                          entradas = dades.Field<decimal>("entradas"),
                                          precio = dades.Field<decimal>("precio"),
                                          importe = dades.Field<decimal>("importe"),
                                          salidas_cajas = dades.Field<decimal>("salidas_cajas"),
                                          entradas_cajas = dades.Field<decimal>("entradas_cajas"),
                                          salidas_peso = dades.Field<decimal>("salidas_peso"),
                                          entradas_peso = dades.Field<decimal>("entradas_peso"),
                                          lote_salidas = dades.Field<decimal>("lote_salidas"),
                                          lote_entradas = dades.Field<decimal>("lote_entradas"),
                                          lote_salidas_peso = dades.Field<decimal>("lote_salidas_peso"),
                                          lote_entradas_peso = dades.Field<decimal>("lote_entradas_peso"),
                                          serieart_salidas = series != null ? series.Field<decimal>("serieart_salidas") : dades.Field<decimal>("serieart_salidas"),
                                          serieart_entradas = series != null ? series.Field<decimal>("serieart_entradas") : dades.Field<decimal>("serieart_entradas")
                                      }).__CopyToDataTable();

            // When the copy yields no table or no rows, the input table is returned as it was.
            if (ldtConsultar != null && ldtConsultar.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = ldtConsultar;
            }
            return tdtResultado;
        }
    }
}
