/*
 * Reads line-level entry rows from the C_ALBATR and D_ALBATR tables, can merge per-line lot and
 * series totals into them, collapses them per document and item, and hands the result to
 * datosAcumular. Each merge is a LINQ left join keyed on EJERCICIO, empresa, numero and linia, so
 * every row of the main table stays and only the merged columns change. The merges therefore have
 * to run while linia is still on the rows, before grouping removes it. consultarAlbareguSeries and
 * consultarAlbareguAgrupar apply the same join-then-group pattern to rows of the same shape.
 * Fields such as _cCeros, _cFiltro, _Filtros, _Ejercicios and _cPeriodo supply parts of the SQL
 * text.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente:brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Both tables need every column read below. The int, decimal and DateTime columns must
        /// hold no DBNull, because Field&lt;T&gt; with a non-nullable type throws on it. None of
        /// the SELECTs here names EJERCICIO, so the join relies on DB.SQLExecEjer putting that
        /// column on the rows it returns.
        /// </summary>
        private DataTable consultarAlbareguSeries(DataTable tdtResultado, DataTable tdtSeries)
        {
            // Left join on fiscal year, empresa, numero and linia: every row of tdtResultado is
            // kept exactly once per matching series row, and rows with no series row keep their own
            // serieart_salidas and serieart_entradas. The tables must have one row per line for
            // this to hold, which the per-line GROUP BY in the series query gives.
            DataTable dtResultado = (from dades in tdtResultado.AsEnumerable()
                                     join series in tdtSeries.AsEnumerable()
                                     on new { Ejercicio = dades.Field<string>("EJERCICIO"), Empresa = dades.Field<string>("empresa"), Numero = dades.Field<string>("numero"), Linea = dades.Field<int>("linia") } equals new { Ejercicio = series.Field<string>("EJERCICIO"), Empresa = series.Field<string>("empresa"), Numero = series.Field<string>("numero"), Linea = series.Field<int>("linia") }
                                     into leftJoin
                                     from series in leftJoin.DefaultIfEmpty()
                                     select new
                                     {
                                         // Every column except the last two comes straight from
                                         // dades. A series row only has to carry the join key plus
                                         // serieart_salidas and serieart_entradas.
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
                                         serieart_salidas = (series != null) ? series.Field<decimal>("serieart_salidas") : dades.Field<decimal>("serieart_salidas"),
                                         serieart_entradas = (series != null) ? series.Field<decimal>("serieart_entradas") : dades.Field<decimal>("serieart_entradas")
                                     }).__CopyToDataTable();
            // The caller returns early when the main query yields no rows.
            if (dtResultado != null && dtResultado.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = dtResultado;
            }
            // If the join gives null or no rows, the input table comes back as it was, so callers
            // can assign the return value back.
            return tdtResultado;
        }

        /// <summary>
        /// Collapses rows that share company, item, size, colour, year, date and document number.
        /// linia is not in the key, so several lines of one note for the same item become one row,
        /// and linia is absent from the result. Any join by line therefore has to run before this.
        /// </summary>
        private DataTable consultarAlbareguAgrupar(DataTable tdtAgrupar)
        {
            // Rows that differ only in date stay apart, because fecha is part of the key, even
            // when they share numero.
            return (from item in tdtAgrupar.AsEnumerable()
                    group item by new
                    {
                        // empresa is part of the key, so the Max taken for it below just returns
                        // that same key value.
                        empresa = item.Field<string>("empresa"),
                        articulo = item.Field<string>("articulo"),
                        talla = item.Field<string>("talla"),
                        color = item.Field<string>("color"),
                        ejercicio = item.Field<string>("EJERCICIO"),
                        fecha = item.Field<DateTime>("fecha"),
                        numero = item.Field<string>("numero"),
                    } into g
                     select new
                     {
                         // Columns outside the key take the greatest non-null string under the
                         // default string comparer. If two lines of one note differ in almacen or
                         // cuenta, only one value survives. precio is a weighted average: each
                         // row's price is weighted by CalcularUnidadesParaPrecio. For example,
                         // prices 10 and 20 with weights 3 and 1 give (30 + 20) / 4 = 12.5. If the
                         // weights add up to 0, the divisor becomes 1, which avoids dividing by
                         // zero.
                         EJERCICIO = g.Key.ejercicio,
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
                         almacen = g.Max(x => x.Field<string>("almacen")),
                         almdest = g.Max(x => x.Field<string>("almdest")),
                         articulo = g.Key.articulo,
                         nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                         talla = g.Key.talla,
                         color = g.Key.color,
                         salidas = g.Sum(z => z.Field<decimal>("salidas")),
                         entradas = g.Sum(z => z.Field<decimal>("entradas")),
                         precio = g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) / ((g.Sum(y => CalcularUnidadesParaPrecio(y))) == 0 ? 1 : (g.Sum(y => CalcularUnidadesParaPrecio(y))))),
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
                     }).__CopyToDataTable();
        }

        /// <summary>
        /// Runs the per-line query, then optionally the lot query and the series query, then
        /// grouping and datosAcumular, in that order. The lot and series merges match on linia, so
        /// they must come before consultarAlbatrasEntradasAgrupar. If the per-line query returns no
        /// rows, the method stops before grouping and nothing is accumulated.
        /// </summary>
        private void consultarAlbatrasEntradas()
        {
            string cSQL = string.Empty;
            DataTable tbConsultaAlbatrasEntradas = new DataTable();

            // Each entry column is conditioned on d.unidades<>0, and the WHERE clause below
            // applies that same test. Falling back to _cCeros therefore cannot happen inside this
            // query.
            string caseEntradas = DB.SQLIif("d.unidades<>0", "d.unidades", _cCeros);
            string caseEntradasCajas = DB.SQLIif("d.unidades<>0", "d.cajas", _cCeros);
            string caseEntradasPeso = DB.SQLIif("d.unidades<>0", "d.peso", _cCeros);

            // Only the entry side is filled here. All three exit expressions are _cCeros, so the
            // salidas columns come out of the SUMs as that value for every line.
            string caseSalidas = _cCeros, caseSalidasCajas = _cCeros, caseSalidasPeso = _cCeros;

            // GROUP BY empresa, numero and linia gives one row per note line, which the left joins
            // need so that they do not duplicate rows. Header values are wrapped in MAX only to
            // satisfy the grouping. importe is pmcom times peso when peso is non-zero, otherwise
            // pmcom times unidades: pmcom 2.5 with peso 4 gives 10, and with peso 0 and unidades
            // 10 gives 25. Only items whose ARTICULO row has stock = 0 take part. The warehouse
            // filter is on almdest, while almacen is filled from almorig.
            cSQL = " SELECT d.empresa, d.numero, space(2) as letra, d.linia," +
                   "  MAX('04') as orden, " +
                   " MAX('TT') as tipo, MAX('Albaranes de Traspaso') as tipo_documento," +
                   " MAX(c.fecha) as fecha, MAX(" + _cCuenta + ") as cuenta, MAX('') as nombre_cuenta, " +
                   " MAX(c.almorig) as almacen, MAX(c.almdest) as almdest, SPACE(15) as documento, " +
                   " MAX(d.articulo) as articulo, MAX(a.nombre) as nombre_articulo, MAX(d.talla) as talla, MAX(d.color) as color, " +
                   " SUM(" + caseSalidas + ") as salidas, SUM(" + caseEntradas + ") as entradas, " +
                   " MAX(d.pmcom) as precio, MAX(d.pmcom*" + DB.SQLIif("d.peso<>0", "d.peso", "d.unidades") + ") as importe, " +
                   " SUM(" + caseSalidasCajas + ") as salidas_cajas, SUM(" + caseEntradasCajas + ") as entradas_cajas, " +
                   " SUM(" + caseSalidasPeso + ") as salidas_peso, SUM(" + caseEntradasPeso + ") as entradas_peso, " + _cCamposAgregados +
                   " FROM " + DB.SQLDatabase("", "C_ALBATR") + " c " +
                   " INNER JOIN " + DB.SQLDatabase("", "D_ALBATR") + " d " +
                   " ON c.empresa = d.empresa AND c.numero = d.numero " +
                   " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a " +
                   " ON d.articulo = a.codigo AND a.stock = 0" +
                   " WHERE " + EW_GLOBAL._Consolida("c.Empresa") + " AND d.unidades<>0 " + _cFiltro +
                   _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almdest") +
                   " GROUP BY d.empresa, d.numero, d.linia ";

            // The table is filled by ref through DB.SQLExecEjer over _Ejercicios. Each lot or
            // series table below goes through the same call, so all of them share the EJERCICIO
            // column used by the joins.
            DB.SQLExecEjer(cSQL, ref tbConsultaAlbatrasEntradas, _Ejercicios);
            if (tbConsultaAlbatrasEntradas == null || tbConsultaAlbatrasEntradas.Rows.Count == 0) return;

            // Lot totals are queried only when both _lTorbetro and _lUsaLotes are set. Otherwise
            // the lot columns keep whatever the main query produced.
            if (_lTorbetro && _lUsaLotes)
            {
                string _cCaseLoteSalidas = _cCeros, _cCaseLoteSalidasPeso = _cCeros;
                // Lot entries take their quantities from the LTALBTR row (lt.unidades, lt.peso),
                // not from the note line. The exit side is again _cCeros.
                string _cCaseLoteEntradas = DB.SQLIif("d.unidades<>0", "lt.unidades", _cCeros), _cCaseLoteEntradasPeso = DB.SQLIif("d.unidades<>0", "lt.peso", _cCeros);

                DataTable tbConsultaAlbatrasEntradasLotes = new DataTable();
                // Line rows are restricted by ARTLOT (lote = 1 and la.fecha not after the note
                // date) and by LTALBTR rows of period _cPeriodo that match empresa, numero and
                // linia. The per-line GROUP BY gives the one-row-per-line shape that
                // consultarAlbatrasEntradasLotes joins on.
                cSQL = " SELECT d.empresa, d.numero, d.linia, " +
                       "  SUM(" + _cCaseLoteSalidas + ") as lote_salidas, SUM(" + _cCaseLoteEntradas + ") as lote_entradas, " +
                       "  SUM(" + _cCaseLoteSalidasPeso + ") as lote_salidas_peso, SUM(" + _cCaseLoteEntradasPeso + ") as lote_entradas_peso " +
                       " FROM (" + DB.SQLDatabase("", "C_ALBATR") + " c " +
                       " INNER JOIN " + DB.SQLDatabase("", "D_ALBATR") + " d " +
                       " ON c.empresa = d.empresa AND c.numero = d.numero " +
                       " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a " +
                       " ON d.articulo = a.codigo AND a.stock = 0 )" +
                       " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la" +
                       " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha" +
                       " INNER JOIN " + DB.SQLDatabase("LOTES", "LTALBTR") + " lt" +
                       " ON lt.periodo = " + _cPeriodo + " AND d.empresa = lt.empresa AND d.numero = lt.numero AND d.linia = lt.linia" +
                       " WHERE " + EW_GLOBAL._Consolida("c.Empresa") + " " + _cFiltro +
                       _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almdest") +
                       " GROUP BY d.empresa, d.numero, d.linia ";

                DB.SQLExecEjer(cSQL, ref tbConsultaAlbatrasEntradasLotes, _Ejercicios);
                // The merge runs only when lot rows exist. An empty or null result leaves the main
                // table untouched.
                if (tbConsultaAlbatrasEntradasLotes != null && tbConsultaAlbatrasEntradasLotes.Rows.Count > 0)
                    tbConsultaAlbatrasEntradas = consultarAlbatrasEntradasLotes(tbConsultaAlbatrasEntradas, tbConsultaAlbatrasEntradasLotes);
            }

            if (hayQueRealizarTratamientoDeSeries())
            {
                // The entry expression comes from getCaseUnidadesDeSeries applied to d.unidades,
                // and the exit side is _cCeros.
                string _cCaseSeriesEntradas = getCaseUnidadesDeSeries("d.unidades"), _cCaseSeriesSalidas = _cCeros;

                DataTable tbConsultaAlbatrasEntradasSeries = new DataTable();
                // Only items with a.venserie = 1 that have TRASPSER rows matching the line
                // (albaran to numero, linea to linia) contribute. Grouping per line again lets the
                // result be joined one-to-one.
                cSQL = " SELECT d.empresa, d.numero, d.linia, " +
                       "  SUM(" + _cCaseSeriesSalidas + ") as serieart_salidas, SUM(" + _cCaseSeriesEntradas + ") as serieart_entradas " +
                       " FROM (" + DB.SQLDatabase("", "C_ALBATR") + " c" +
                       " INNER JOIN " + DB.SQLDatabase("", "D_ALBATR") + " d" +
                       " ON c.empresa = d.empresa AND c.numero = d.numero" +
                       " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a" +
                       " ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1 )" +
                       " INNER JOIN " + DB.SQLDatabase("", "TRASPSER") + " v" +
                       " ON d.empresa = v.empresa AND d.numero = v.albaran AND d.linia = v.linea" +
                       " WHERE " + EW_GLOBAL._Consolida("c.Empresa") + " " + _cFiltro +
                       _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almdest") +
                       " GROUP BY d.empresa, d.numero, d.linia ";

                DB.SQLExecEjer(cSQL, ref tbConsultaAlbatrasEntradasSeries, _Ejercicios);
                // Lines without series rows keep their original serieart values after the merge.
                if (tbConsultaAlbatrasEntradasSeries != null && tbConsultaAlbatrasEntradasSeries.Rows.Count > 0)
                    tbConsultaAlbatrasEntradas = consultarAlbatrasEntradasSeries(tbConsultaAlbatrasEntradas, tbConsultaAlbatrasEntradasSeries);
            }

            // Grouping comes after both merges because those joins need linia on every row.
            tbConsultaAlbatrasEntradas = consultarAlbatrasEntradasAgrupar(tbConsultaAlbatrasEntradas);

            // The grouped table is handed to datosAcumular; nothing is returned to the caller.
            datosAcumular(tbConsultaAlbatrasEntradas);
        }

        /// <summary>
        /// Left join on fiscal year, empresa, numero and linia that replaces the four lot columns
        /// of matching rows and leaves every other column as it was. Rows without lot data keep the
        /// values they came with. The preconditions on columns, nulls and non-empty input are the
        /// same as in consultarAlbareguSeries.
        /// </summary>
        private DataTable consultarAlbatrasEntradasLotes(DataTable tdtResultado, DataTable tdtLotes)
        {
            DataTable dtResultado = (from dades in tdtResultado.AsEnumerable()
                                     join lotes in tdtLotes.AsEnumerable()
                                     on new { Ejercicio = dades.Field<string>("EJERCICIO"), Empresa = dades.Field<string>("empresa"), Numero = dades.Field<string>("numero"), Linea = dades.Field<int>("linia") } equals new { Ejercicio = lotes.Field<string>("EJERCICIO"), Empresa = lotes.Field<string>("empresa"), Numero = lotes.Field<string>("numero"), Linea = lotes.Field<int>("linia") }
                                     into leftJoin
                                     from lotes in leftJoin.DefaultIfEmpty()
                                     select new
                                     {
                                         // Only the four lote columns can come from the lot row.
                                         // The serieart columns and all others are copied from
                                         // dades, so any series values already on the row are
                                         // kept.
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
                                         lote_salidas = (lotes != null) ? lotes.Field<decimal>("lote_salidas") : dades.Field<decimal>("lote_salidas"),
                                         lote_entradas = (lotes != null) ? lotes.Field<decimal>("lote_entradas") : dades.Field<decimal>("lote_entradas"),
                                         lote_salidas_peso = (lotes != null) ? lotes.Field<decimal>("lote_salidas_peso") : dades.Field<decimal>("lote_salidas_peso"),
                                         lote_entradas_peso = (lotes != null) ? lotes.Field<decimal>("lote_entradas_peso") : dades.Field<decimal>("lote_entradas_peso"),
                                         serieart_salidas = dades.Field<decimal>("serieart_salidas"),
                                         serieart_entradas = dades.Field<decimal>("serieart_entradas")
                                     }).__CopyToDataTable();
            // This check only matters for a non-empty result.
            if (dtResultado != null && dtResultado.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = dtResultado;
            }
            // Returns the joined table when it has rows; otherwise the input table comes back
            // unchanged, so the caller's assignment is harmless either way.
            return tdtResultado;
        }
    }
}
