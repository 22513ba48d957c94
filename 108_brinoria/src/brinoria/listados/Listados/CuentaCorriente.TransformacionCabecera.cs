/*
 * Builds outgoing-stock rows for transformation headers from C_TRANS, with one row per document
 * line that has a nonzero d.salida. Optional lot and serial queries then produce per-line totals.
 * These are left-joined back onto those rows by fiscal year, empresa, numero and linia. The result
 * is grouped and passed to datosAcumular. Each join rebuilds the table column by column, first for
 * lots and then for serials, so a column added to the base query must be carried through both
 * projections or it is lost. consultarProduccionDetalleAgrupar collapses detail rows by article
 * and document, summing quantities and averaging the price.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Each group's precio is a weighted mean: every row's precio times its
        /// CalcularUnidadesParaPrecio, divided by the group's total of that value. The total falls
        /// back to one when it is zero, so the division cannot fail. For example, rows at 10 with 2
        /// units and at 20 with 3 units give (10·2 + 20·3) / 5 = 16. The grouping key has no linia,
        /// so rows from different lines of one document merge, and the output has no linia column.
        /// </summary>
        private DataTable consultarProduccionDetalleAgrupar(DataTable tdtAgrupar)
        {
            // Groups by company, product, warehouse, size, colour, fiscal year, date and document
            // number, so lines from different companies, fiscal years or warehouses never merge.
            // Quantities, boxes, weights, lot and serial totals and amounts are summed;
            // descriptive text columns take the group's Max, which only gives a meaningful value
            // when every row in the group carries the same text.
            return tdtAgrupar.AsEnumerable()
            .GroupBy(item => new
            {
                empresa = item.Field<string>("empresa"),
                articulo = item.Field<string>("articulo"),
                almacen = item.Field<string>("almacen"),
                talla = item.Field<string>("talla"),
                color = item.Field<string>("color"),
                ejercicio = item.Field<string>("EJERCICIO"),
                fecha = item.Field<DateTime>("fecha"),
                numero = item.Field<string>("numero")
            })
            .Select(g => new
            {
                ejercicio = g.Key.ejercicio,
                documento = g.Max(x => x.Field<string>("documento")),
                orden = g.Max(x => x.Field<string>("orden")),
                tipo = g.Max(x => x.Field<string>("tipo")),
                tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                empresa = g.Max(x => x.Field<string>("empresa")),
                numero = g.Key.numero,
                letra = g.Max(x => x.Field<string>("letra")),
                nombre_cuenta = g.Max(x => x.Field<string>("nombre_cuenta")),
                fecha = g.Key.fecha,
                cuenta = g.Max(x => x.Field<string>("cuenta")),
                almacen = g.Key.almacen,
                almdest = g.Max(x => x.Field<string>("almdest")),
                articulo = g.Key.articulo,
                nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                talla = g.Key.talla,
                color = g.Key.color,
                salidas = g.Sum(z => z.Field<decimal>("salidas")),
                entradas = g.Sum(z => z.Field<decimal>("entradas")),
                precio = g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) / (g.Sum(y => CalcularUnidadesParaPrecio(y)).Equals(decimal.Zero) ? decimal.One : g.Sum(y => CalcularUnidadesParaPrecio(y)))),
                importe = g.Sum(z => z.Field<decimal>("importe")),
                salidas_cajas = g.Sum(z => z.Field<decimal>("salidas_cajas")),
                entradas_cajas = g.Sum(z => z.Field<decimal>("entradas_cajas")),
                salidas_peso = g.Sum(z => z.Field<decimal>("salidas_peso")),
                entradas_peso = g.Sum(z => z.Field<decimal>("entradas_peso")),
                lote_salidas = g.Sum(z => z.Field<decimal>("lote_salidas")),
                lote_entradas = g.Sum(z => z.Field<decimal>("lote_entradas")),
                lote_salidas_peso = g.Sum(z => z.Field<decimal>("lote_salidas_peso")),
                lote_entradas_peso = g.Sum(z => z.Field<decimal>("lote_entradas_peso")),
                serieart_salidas = g.Sum(z => z.Field<decimal>("serieart_salidas")),
                serieart_entradas = g.Sum(z => z.Field<decimal>("serieart_entradas"))
            })
            .__CopyToDataTable();
        }

        /// <summary>
        /// Consultar la cuenta corriente para las cabeceras de las transformaciones.
        /// </summary>
        private void consultarTransformacionCabecera()
        {
            string lcSQL = string.Empty;
            DataTable tdtResultado = new DataTable();

            // Header rows only record stock leaving, so the incoming unit, box and weight columns
            // are the constant _cCeros expression.
            string fld_cSaldoUnidades = _cCeros;
            string fld_cSaldoCajas = _cCeros;
            string fld_cSaldoPesos = _cCeros;

            // Boxes and weight count only on lines with an outgoing quantity. The WHERE below
            // already requires d.salida<>0, so in this query the IIF always takes the column.
            string fld_cSalidasUnidades = DB.SQLIif("d.salida<>0", "d.salida", _cCeros);
            string fld_cSalidasCajas = DB.SQLIif("d.salida<>0", "d.cajas", _cCeros);
            string fld_cSalidasPesos = DB.SQLIif("d.salida<>0", "d.peso", _cCeros);

            // C_TRANS is joined to itself on empresa, numero and linia, and only articles with
            // stock = 0 pass. Grouping by those three keys gives one row per line, and the
            // constant literals such as orden '11' and tipo 'TC' are wrapped in MAX so they can
            // sit beside the GROUP BY. importe is costeunit times peso when peso is nonzero,
            // otherwise times salida: cost 2.5 with peso 4 gives 10, and with peso 0 and salida 3
            // it gives 7.5.
            lcSQL = @" SELECT d.empresa, d.numero, space(2) as letra, d.linia, "
                + " MAX('11') as orden, "
                + " MAX('TC') as tipo, "
                + " MAX('Cabecera transformación') as tipo_documento, "
                + " MAX(c.fecha) as fecha, "
                + " MAX(" + _cCuenta + ") as cuenta, "
                + " MAX('') as nombre_cuenta, "
                + " MAX(c.almacen) as almacen, "
                + " SPACE(" + _nLenAlmacen + ") as almdest, "
                + " SPACE(15) as documento, "
                + " MAX(d.articulo) as articulo, "
                + " MAX(a.nombre) as nombre_articulo, "
                + " MAX(d.talla) as talla, "
                + " MAX(d.color) as color, "
                + " SUM(" + fld_cSalidasUnidades + ") as salidas, "
                + " SUM(" + fld_cSaldoUnidades + ") as entradas, "
                + " MAX(d.costeunit) as precio, "
                + " MAX(d.costeunit * " + DB.SQLIif("d.peso<>0", "d.peso", "d.salida") + ") as importe, "
                + " SUM(" + fld_cSalidasCajas + ") as salidas_cajas, "
                + " SUM(" + fld_cSaldoCajas + ") as entradas_cajas, "
                + " SUM(" + fld_cSalidasPesos + ") as salidas_peso, "
                + " SUM(" + fld_cSaldoPesos + ") as entradas_peso, "
                + _cCamposAgregados
                + " FROM " + DB.SQLDatabase("", "C_TRANS") + " c "
                + " INNER JOIN " + DB.SQLDatabase("", "C_TRANS") + " d "
                + " ON c.empresa = d.empresa AND c.numero = d.numero AND c.linia = d.linia "
                + " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a "
                + " ON d.articulo = a.codigo AND a.stock = 0 "
                + " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + " AND d.salida<>0 " + _cFiltro + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen") + " GROUP BY d.empresa, d.numero, d.linia ";

            // Runs the query for the fiscal years in _Ejercicios and fills tdtResultado through
            // ref. The lot and serial joins below read EJERCICIO, lote_* and serieart_* from these
            // rows by name, and Field throws on a missing column. Those columns are not listed in
            // the SELECT before _cCamposAgregados, so whatever supplies them must keep doing so.
            DB.SQLExecEjer(lcSQL, ref tdtResultado, _Ejercicios);

            // With no header lines nothing is accumulated: the lot and serial queries are skipped
            // and datosAcumular is not called.
            if (tdtResultado == null || tdtResultado.Rows.Count == 0)
            {
                return;
            }

            // Lot quantities are only queried when both _lTorbetro and _lUsaLotes are set. Otherwise
            // the lot columns keep the values from the first query.
            if (_lTorbetro && _lUsaLotes)
            {
                // As in the base query, only the outgoing lot columns carry values and the
                // incoming ones are zeros.
                string fld_cLoteSaldosUnidad = _cCeros;
                string fld_cLoteSaldosPeso = _cCeros;

                string fld_cLoteSalidasUnidad = DB.SQLIif("d.salida<>0", "lt.unidades", _cCeros);
                string fld_cLoteSalidasPeso = DB.SQLIif("d.salida<>0", "lt.peso", _cCeros);

                DataTable ltdtLotes = new DataTable();

                // Uses the same line grouping as the base query, so each lot row can join back on
                // empresa, numero and linia plus EJERCICIO. ARTLOT limits this to lot-controlled
                // articles (la.lote = 1) with an ARTLOT date on or before the header date, and
                // LTCTRAN rows are limited to period _cPeriodo. This WHERE has no d.salida<>0
                // test; instead, the IIF makes lot rows of lines without output add zero.
                lcSQL = @" SELECT d.empresa, d.numero, d.linia, "
                    + "  SUM(" + fld_cLoteSalidasUnidad + ") as lote_salidas, SUM(" + fld_cLoteSaldosUnidad + ") as lote_entradas, "
                    + "  SUM(" + fld_cLoteSalidasPeso + ") as lote_salidas_peso, SUM(" + fld_cLoteSaldosPeso + ") as lote_entradas_peso "
                    + " FROM " + "(" + DB.SQLDatabase("", "C_TRANS") + " c "
                    + " INNER JOIN " + DB.SQLDatabase("", "C_TRANS") + " d "
                    + " ON c.empresa = d.empresa AND c.numero = d.numero AND c.linia = d.linia "
                    + " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a "
                    + " ON d.articulo = a.codigo AND a.stock = 0 " + ")"
                    + " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la "
                    + " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha "
                    + " INNER JOIN " + DB.SQLDatabase("LOTES", "LTCTRAN") + " lt "
                    + " ON lt.periodo = " + _cPeriodo + " AND d.empresa = lt.empresa AND d.numero = lt.numero AND d.linia = lt.linia "
                    + " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen") + " GROUP BY d.empresa, d.numero, d.linia ";

                // Runs over the same _Ejercicios as the base query, so the EJERCICIO values can
                // match in the join.
                DB.SQLExecEjer(lcSQL, ref ltdtLotes, _Ejercicios);

                // An empty lot result leaves the base rows and their own lot values untouched.
                if (ltdtLotes != null && ltdtLotes.Rows.Count > 0)
                {
                    // The returned table replaces the base rows, with lot totals in place of the
                    // base lot values wherever a line matched.
                    tdtResultado = consultarTransformacionCabeceraLotes(tdtResultado, ltdtLotes);
                }
            }

            if (hayQueRealizarTratamientoDeSeries())
            {
                // Serial totals are gathered only when hayQueRealizarTratamientoDeSeries returns
                // true. The outgoing count is built by getCaseUnidadesDeSeries over d.salida, and
                // the incoming count is the zero expression.
                string fld_cSeriesSaldosUnidad = _cCeros;
                string fld_cSeriesSalidasUnidad = getCaseUnidadesDeSeries("d.salida");

                DataTable tdtSeries = new DataTable();

                // TRANSSER has no line column; it is matched on empresa, albaran = numero and
                // the article, so each serial-controlled line only sums the serials of its own
                // article before the rows are grouped by line.
                lcSQL = @" SELECT d.empresa, d.numero, d.linia, "
                    + " SUM(" + fld_cSeriesSalidasUnidad + ") as serieart_salidas, SUM(" + fld_cSeriesSaldosUnidad + ") as serieart_entradas "
                    + " FROM " + "(" + DB.SQLDatabase("", "C_TRANS") + " c "
                    + " INNER JOIN " + DB.SQLDatabase("", "C_TRANS") + " d "
                    + " ON c.empresa = d.empresa AND c.numero = d.numero AND c.linia = d.linia "
                    + " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a "
                    + " ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1 " + ")"
                    + " INNER JOIN " + DB.SQLDatabase("", "TRANSSER") + " v "
                    + " ON d.empresa = v.empresa AND d.numero = v.albaran AND d.articulo = v.articulo "
                    + " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa") + _cFiltro + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen") + " GROUP BY d.empresa, d.numero, d.linia ";

                // Runs over the same fiscal years so the EJERCICIO key lines up with the rows
                // built so far.
                DB.SQLExecEjer(lcSQL, ref tdtSeries, _Ejercicios);

                // The table is only replaced when some serial-controlled line (a.venserie = 1)
                // produced a total.
                if (tdtSeries != null && tdtSeries.Rows.Count > 0)
                {
                    // Runs after the lot step, so the lot totals already in tdtResultado are
                    // copied through unchanged.
                    tdtResultado = consultarTransformacionCabeceraSeries(tdtResultado, tdtSeries);
                }
            }

            // The per-line rows, now carrying lot and serial totals, are reduced by
            // consultarTransformacionCabeceraAgrupar, and that table is what datosAcumular
            // receives.
            tdtResultado = consultarTransformacionCabeceraAgrupar(tdtResultado);

            datosAcumular(tdtResultado);
        }

        /// <summary>
        /// Consultar y tratar la información de lotes para la cuenta corriente de transformaciones
        /// Cabecera
        /// </summary>
        private DataTable consultarTransformacionCabeceraLotes(DataTable tdtResultado, DataTable tdtLotes)
        {
            // Left join on fiscal year, empresa, numero and linia. Every result row is kept. Lines with no lot
            // row keep their own lot values, and lines with a lot row take the lot totals in their
            // place. If one key matched several lot rows, the line would be repeated once per
            // match.
            DataTable ltdtLotes = tdtResultado.AsEnumerable()
                .GroupJoin(tdtLotes.AsEnumerable(),
                dades => new { ejercicio = dades.Field<string>("EJERCICIO"), empresa = dades.Field<string>("empresa"), numero = dades.Field<string>("numero"), linia = dades.Field<int>("linia") },
                lotes => new { ejercicio = lotes.Field<string>("EJERCICIO"), empresa = lotes.Field<string>("empresa"), numero = lotes.Field<string>("numero"), linia = lotes.Field<int>("linia") },
                (dades, leftJoin) => new { dades, leftJoin })
                .SelectMany(a => a.leftJoin.DefaultIfEmpty(),
                (a, lotes) => new
                {
                    EJERCICIO = a.dades.Field<string>("EJERCICIO"),
                    documento = a.dades.Field<string>("documento"),
                    orden = a.dades.Field<string>("orden"),
                    tipo = a.dades.Field<string>("tipo"),
                    tipo_documento = a.dades.Field<string>("tipo_documento"),
                    empresa = a.dades.Field<string>("empresa"),
                    numero = a.dades.Field<string>("numero"),
                    letra = a.dades.Field<string>("letra"),
                    nombre_cuenta = a.dades.Field<string>("nombre_cuenta"),
                    linia = a.dades.Field<int>("linia"),
                    fecha = a.dades.Field<DateTime>("fecha"),
                    cuenta = a.dades.Field<string>("cuenta"),
                    almacen = a.dades.Field<string>("almacen"),
                    almdest = a.dades.Field<string>("almdest"),
                    articulo = a.dades.Field<string>("articulo"),
                    nombre_articulo = a.dades.Field<string>("nombre_articulo"),
                    talla = a.dades.Field<string>("talla"),
                    color = a.dades.Field<string>("color"),
                    salidas = a.dades.Field<decimal>("salidas"),
                    entradas = a.dades.Field<decimal>("entradas"),
                    precio = a.dades.Field<decimal>("precio"),
                    importe = a.dades.Field<decimal>("importe"),
                    salidas_cajas = a.dades.Field<decimal>("salidas_cajas"),
                    entradas_cajas = a.dades.Field<decimal>("entradas_cajas"),
                    salidas_peso = a.dades.Field<decimal>("salidas_peso"),
                    entradas_peso = a.dades.Field<decimal>("entradas_peso"),
                    lote_salidas = lotes != null ? lotes.Field<decimal>("lote_salidas") : a.dades.Field<decimal>("lote_salidas"),
                    lote_entradas = lotes != null ? lotes.Field<decimal>("lote_entradas") : a.dades.Field<decimal>("lote_entradas"),
                    lote_salidas_peso = lotes != null ? lotes.Field<decimal>("lote_salidas_peso") : a.dades.Field<decimal>("lote_salidas_peso"),
                    lote_entradas_peso = lotes != null ? lotes.Field<decimal>("lote_entradas_peso") : a.dades.Field<decimal>("lote_entradas_peso"),
                    serieart_salidas = a.dades.Field<decimal>("serieart_salidas"),
                    serieart_entradas = a.dades.Field<decimal>("serieart_entradas")
                }).__CopyToDataTable();

            // The joined copy replaces the input only when it has rows. Otherwise the caller gets
            // back the table it passed in.
            if (ltdtLotes != null && ltdtLotes.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = ltdtLotes;
            }

            return tdtResultado;
        }

        /// <summary>
        /// Consultar y tratar la información de series para la cuenta corriente de transformaciones
        /// Cabecera
        /// </summary>
        private DataTable consultarTransformacionCabeceraSeries(DataTable tdtResultado, DataTable tdtSeries)
        {
            // Left join on fiscal year, empresa, numero and linia, as in the lot join. Every row
            // survives, and only serieart_salidas and serieart_entradas take the series totals
            // when a series row matches. All other columns are copied through, including the lot
            // totals set by the previous step. Lines whose article is not serial-controlled never
            // appear in tdtSeries, so they keep their own values. If one key matched several
            // series rows, the line would be repeated once per match.
            DataTable ltdtSeries = tdtResultado.AsEnumerable()
                .GroupJoin(tdtSeries.AsEnumerable(),
                dades => new { ejercicio = dades.Field<string>("EJERCICIO"), empresa = dades.Field<string>("empresa"), numero = dades.Field<string>("numero"), linia = dades.Field<int>("linia") },
                series => new { ejercicio = series.Field<string>("EJERCICIO"), empresa = series.Field<string>("empresa"), numero = series.Field<string>("numero"), linia = series.Field<int>("linia") },
                (dades, leftJoin) => new { dades, leftJoin })
                .SelectMany(a => a.leftJoin.DefaultIfEmpty(),
                (a, series) => new
                {
                    EJERCICIO = a.dades.Field<string>("EJERCICIO"),
                    documento = a.dades.Field<string>("documento"),
                    orden = a.dades.Field<string>("orden"),
                    tipo = a.dades.Field<string>("tipo"),
                    tipo_documento = a.dades.Field<string>("tipo_documento"),
                    empresa = a.dades.Field<string>("empresa"),
                    numero = a.dades.Field<string>("numero"),
                    letra = a.dades.Field<string>("letra"),
                    nombre_cuenta = a.dades.Field<string>("nombre_cuenta"),
                    linia = a.dades.Field<int>("linia"),
                    fecha = a.dades.Field<DateTime>("fecha"),
                    cuenta = a.dades.Field<string>("cuenta"),
                    almacen = a.dades.Field<string>("almacen"),
                    almdest = a.dades.Field<string>("almdest"),
                    articulo = a.dades.Field<string>("articulo"),
                    nombre_articulo = a.dades.Field<string>("nombre_articulo"),
                    talla = a.dades.Field<string>("talla"),
                    color = a.dades.Field<string>("color"),
                    salidas = a.dades.Field<decimal>("salidas"),
                    entradas = a.dades.Field<decimal>("entradas"),
                    precio = a.dades.Field<decimal>("precio"),
                    importe = a.dades.Field<decimal>("importe"),
                    salidas_cajas = a.dades.Field<decimal>("salidas_cajas"),
                    entradas_cajas = a.dades.Field<decimal>("entradas_cajas"),
                    salidas_peso = a.dades.Field<decimal>("salidas_peso"),
                    entradas_peso = a.dades.Field<decimal>("entradas_peso"),
                    lote_salidas = a.dades.Field<decimal>("lote_salidas"),
                    lote_entradas = a.dades.Field<decimal>("lote_entradas"),
                    lote_salidas_peso = a.dades.Field<decimal>("lote_salidas_peso"),
                    lote_entradas_peso = a.dades.Field<decimal>("lote_entradas_peso"),
                    serieart_salidas = series != null ? series.Field<decimal>("serieart_salidas") : a.dades.Field<decimal>("serieart_salidas"),
                    serieart_entradas = series != null ? series.Field<decimal>("serieart_entradas") : a.dades.Field<decimal>("serieart_entradas")
                }).__CopyToDataTable();

            // Same guard as for lots: an empty copy leaves the incoming table as the result.
            if (ltdtSeries != null && ltdtSeries.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = ltdtSeries;
            }

            return tdtResultado;
        }
    }
}
