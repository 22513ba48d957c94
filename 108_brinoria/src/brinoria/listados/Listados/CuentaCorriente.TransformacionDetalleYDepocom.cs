/*
 * Builds the purchase-deposit lines ('DC', 'Depósitos de Compra') for the account listing, along
 * with two LINQ helpers that reshape detail tables. consultarDepocom reads one row per deposit
 * document line and runs the query through DB.SQLExecEjer over _Ejercicios. It can then merge lot
 * quantities and serial-number quantities into those rows through consultarDepocomLotes and
 * consultarDepocomSeries. Finally it groups the rows with consultarDepocomAgrupar and passes the
 * table to datosAcumular. consultarTransformacionDetalleSeries left-joins serial quantities onto
 * detail rows, and consultarTransformacionDetalleAgrupar collapses detail rows by article and
 * document.
 */
namespace brinoria.listados.Listados
{
    using brinoria.db;
    using brinoria.listados.Clases;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    public partial class CuentaCorriente : Listados
    {
        /// <summary>
        /// Left-joins tdtResultado to tdtSeries on fiscal year, company, number and line. When a
        /// series row matches, both serieart columns come from it; otherwise the detail row keeps
        /// its own values. Every detail row survives, but one key matched by two series rows yields
        /// two output rows, so duplicate series keys multiply lines.
        /// </summary>
        private System.Data.DataTable consultarTransformacionDetalleSeries(System.Data.DataTable tdtResultado, System.Data.DataTable tdtSeries)
        {
            // Field<int>, Field<DateTime> and Field<decimal> cannot take DBNull, so linia, fecha
            // and every numeric column must be non-null in the detail rows. In a matched series
            // row, linia and both serieart columns must also be non-null.
            System.Data.DataTable tdtResultDataTable = tdtResultado.AsEnumerable()
                                                                .GroupJoin(tdtSeries.AsEnumerable(),
                                                                dades => new { ejercicio = dades.Field<string>("EJERCICIO"), empresa = dades.Field<string>("empresa"), numero = dades.Field<string>("numero"), linia = dades.Field<int>("linia") },
                                                                series => new { ejercicio = series.Field<string>("EJERCICIO"), empresa = series.Field<string>("empresa"), numero = series.Field<string>("numero"), linia = series.Field<int>("linia") },
                                                                (dades, leftJoin) => new { dades = dades, leftJoin = leftJoin })
                                                            .SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, series) => new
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

            // If the joined table comes back null or empty, the input table is returned as it was.
            if (tdtResultDataTable != null && tdtResultDataTable.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = tdtResultDataTable;
            }

            return tdtResultado;
        }

        /// <summary>
        /// precio is not a plain sum. It is a weighted average with weights from
        /// CalcularUnidadesParaPrecio. For example, prices 10 and 16 with weights 2 and 6 give
        /// 10*2/8 + 16*6/8 = 14.5. A total weight of zero swaps the divisor for 1 to avoid dividing
        /// by zero. linia is neither a key nor an output column, so all lines of one document for
        /// the same article, size, colour and warehouse merge into one row.
        /// </summary>
        private System.Data.DataTable consultarTransformacionDetalleAgrupar(System.Data.DataTable tdtAgrupar)
        {
            // Collapses detail rows that share company, article, warehouse, size, colour, fiscal
            // year, date and document number. Quantities and amounts are summed, descriptive text
            // columns take the Max value, and the grouping keys are passed through unchanged.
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
                        precio = g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) / (g.Sum(y => CalcularUnidadesParaPrecio(y)).Equals(0) ? 1 : g.Sum(y => CalcularUnidadesParaPrecio(y)))),
                        importe = g.Sum(z => z.Field<decimal>("importe")),
                        salidas_cajas = g.Sum(z => z.Field<decimal>("salidas_cajas")),
                        entradas_cajas = g.Sum(z => z.Field<decimal>("entradas_cajas")),
                        salidas_peso = g.Sum(z => z.Field<decimal>("salidas_peso")),
                        entradas_peso = g.Sum(z => z.Field<decimal>("entradas_peso")),
                        lote_salidas = g.Sum(z => z.Field<decimal>("lote_salidas")),
                        lote_entradas = g.Sum(z => z.Field<decimal>("lote_entradas")),
                        lote_salidas_peso = g.Sum(z => z.Field<decimal>("lote_salidas_peso")),
                        lote_entradas_peso = g.Sum(z => z.Field<decimal>("lote_entradas_peso")),

                        serieart_salidas= g.Sum(z=>z.Field<decimal>("serieart_salidas")),
                        serieart_entradas = g.Sum(z => z.Field<decimal>("serieart_entradas")),
                    })
                    .__CopyToDataTable();
        }
         

        /// <summary>
        /// The order of steps matters. The lot and series queries group by line just like the main
        /// query, so their rows can be matched line by line. They are merged before
        /// consultarDepocomAgrupar runs, and datosAcumular receives the table only after all merges
        /// and the grouping.
        /// </summary>
        private void consultarDepocom()
        {
            string tsSQL = string.Empty;
            System.Data.DataTable tdtResultado = new System.Data.DataTable();

            // Deposits are read only as entries. The detail units, boxes and weight feed the
            // entradas columns.
            string unidadesCampo = "d.unidades";
            string cajasCampo = "d.cajas";
            string pesoCampo = "d.peso";

            // The salidas columns sum the _cCeros expression rather than any detail field.
            string unidadesCase = _cCeros;
            string cajasCase = _cCeros;
            string pesoCase = _cCeros;


            // The literal columns orden, tipo and tipo_documento are wrapped in MAX so they stay
            // valid aggregates under the GROUP BY. letra and documento are blank padding, and
            // almdest is padded to _nLenAlmacen characters. Since the query groups by company,
            // number, supplier and line, each row is one document line, and SUM(d.precio) adds
            // prices only within that line.
            tsSQL = " SELECT d.empresa, d.numero, SPACE(2) as letra, d.linia, "
                + " MAX('07') as orden, "
                + " MAX('DC') as tipo, "
                + " MAX('Depósitos de Compra') as tipo_documento, "
                + " MAX(c.fecha) as fecha, MAX(pro.codigo) as cuenta, "
                + " MAX(pro.nombre) as nombre_cuenta, "
                + " MAX(c.almacen) as almacen, "
                + " Space(" + _nLenAlmacen + ") as almdest, "
                + " SPACE(15) as documento, "
                + " MAX(d.articulo) as articulo, "
                + " MAX(a.nombre) as nombre_articulo, "
                + " MAX(d.talla) as talla, "
                + " MAX(d.color) as color, "
                + " SUM(" + unidadesCase + ") as salidas, "
                + " SUM(" + unidadesCampo + ") as entradas, "
                + " SUM(d.precio) as precio, "
                + " SUM(d.importe) as importe, "
                + " SUM(" + cajasCase + ") as salidas_cajas, "
                + " SUM(" + cajasCampo + ") as entradas_cajas, "
                + " SUM(" + pesoCase + ") as salidas_peso, "
                + " SUM(" + pesoCampo + ") as entradas_peso ";

            // Extra columns are appended verbatim after the fixed list. They must therefore be
            // valid in a grouped SELECT, for example wrapped in an aggregate.
            if (_cCamposAgregados != string.Empty)
            {
                tsSQL = tsSQL + ", " + _cCamposAgregados;
            }


            // Only articles with stock = 0 are read. Lines need a non-empty tipo_iva and non-zero
            // units. _Consolida supplies the company condition, and _cFiltro is appended as raw
            // SQL, so it must start with its own connector.
            tsSQL = tsSQL +
               " FROM ("
               + DB.SQLDatabase("", "C_DEPCOM") + " c INNER JOIN "
               + DB.SQLDatabase("", "D_DEPCOM") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor "
               + " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 "
               + " INNER JOIN " + DB.SQLDatabase("", "PROVEED") + " pro ON c.proveedor = pro.codigo) WHERE "

               + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa")
               + " AND d.tipo_iva != '' AND d.unidades<>0 "
               + _cFiltro;


            // The warehouse filter applies to the header warehouse, not to a line-level field.
            tsSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);

            // The supplier filter targets pro.codigo here. The lot and series queries filter
            // c.proveedor instead, which selects the same rows because of the c.proveedor =
            // pro.codigo join.
            tsSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "pro", "codigo", _Operador_Condicional.And, false);
           

            // When the listing spans several fiscal years, only headers with TRASPEJER = 0 are
            // read.
            if (_datosDeMultiplesEjercicios)
            {
                tsSQL += " AND c.TRASPEJER = 0 ";
            }

            tsSQL += " GROUP BY d.empresa, d.numero, d.proveedor, d.linia ";

            // The result comes back through the ref parameter, and _Ejercicios selects which
            // fiscal years the query runs against.
            DB.SQLExecEjer(tsSQL, ref tdtResultado, _Ejercicios);

            // With no deposit lines, the method returns before the lot, series and grouping steps,
            // and datosAcumular is not called.
            if (tdtResultado == null || tdtResultado.Rows.Count == 0)
            {
                return;
            }

            // Lot quantities are queried only when both _lTorbetro and _lUsaLotes are set.
            if (_lTorbetro && _lUsaLotes)
            {
                // The sign of the detail line routes each lot quantity. Positive detail units
                // count the lot units as entries. Zero or negative detail units negate them into
                // exits, so detail −3 with lot −3 gives lote_salidas 3 and lote_entradas 0.
                string casePositivoUnidadesLote = DB.SQLIif("d.unidades>0", "lt.unidades", _cCeros);
                string casePositivoPesoLote = DB.SQLIif("d.peso>0", "lt.peso", _cCeros);
                string caseNegativoUnidadesLote = DB.SQLIif("d.unidades<=0", "lt.unidades*(-1)", _cCeros);
                string caseNegativoPesoLote = DB.SQLIif("d.peso<=0", "lt.peso*(-1)", _cCeros);

                System.Data.DataTable tdtResultadoLote = new System.Data.DataTable();

                // The query joins ARTLOT rows flagged lote = 1 with a date on or before the header
                // date, then LTDEPCO rows for _cPeriodo on company, number, supplier and line.
                // Unlike the main query, it has no units <> 0 condition.
                tsSQL = " SELECT d.empresa, d.numero, SPACE(2) as letra, d.linia, d.proveedor as cuenta, "
                    + " SUM(" + caseNegativoUnidadesLote + ") as lote_salidas, "
                    + " SUM(" + casePositivoUnidadesLote + ") as lote_entradas, "
                    + " SUM(" + caseNegativoPesoLote + ") as lote_salidas_peso, "
                    + " SUM(" + casePositivoPesoLote + ") as lote_entradas_peso "
                    + " FROM "
                    + " (" + DB.SQLDatabase("", "C_DEPCOM") + " c "
                    + " INNER JOIN " + DB.SQLDatabase("", "D_DEPCOM") + " d "
                    + " ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor "
                    + " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a "
                    + " ON d.articulo = a.codigo AND a.stock = 0 ) "
                    + " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la "
                    + " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha"
                    + " INNER JOIN " + DB.SQLDatabase("LOTES", "LTDEPCO") + " lt "
                    + " ON lt.periodo = " + _cPeriodo + " AND d.empresa = lt.empresa AND d.numero = lt.numero AND d.proveedor = lt.proveedor"
                    + " AND d.linia = lt.linia"
                    + " WHERE "
                    + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa")
                    + " AND d.tipo_iva != '' "
                    + _cFiltro;

                tsSQL = tsSQL + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
                // Filtering c.proveedor here matches the main query's pro.codigo filter, because
                // the supplier table is not joined in this query.
                tsSQL = tsSQL + _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor", _Operador_Condicional.And, false);


                // The TRASPEJER condition is repeated so the lot rows cover the same documents as
                // the main query.
                if (_datosDeMultiplesEjercicios)
                {
                    tsSQL += " AND c.TRASPEJER = 0 ";
                }

                // Grouping by the same four keys as the main query yields one lot row per detail
                // line, ready to be matched.
                tsSQL += " GROUP BY d.empresa, d.numero, d.proveedor, d.linia ";

                DB.SQLExecEjer(tsSQL, ref tdtResultadoLote, _Ejercicios);

                // An empty lot result leaves tdtResultado untouched, so the lot columns keep
                // whatever the main query provided.
                if (tdtResultadoLote != null && tdtResultadoLote.Rows.Count > 0)
                {
                    tdtResultado = consultarDepocomLotes(tdtResultado, tdtResultadoLote);
                }
            }


            // The serial-number pass runs only when hayQueRealizarTratamientoDeSeries reports it
            // is needed.
            if (hayQueRealizarTratamientoDeSeries())
            {
                // The serial-unit expression is built from the detail units column and then summed
                // per line below.
                string caseSeries = getCaseUnidadesDeSeries("d.UNIDADES");


                // Serial exits sum the _cCeros expression, matching the entries-only treatment of
                // the main query.
                string unidadesSeriCase = _cCeros;

                System.Data.DataTable tdtResultadoSeries = new System.Data.DataTable();

                // Only articles with venserie = 1 take part. The DEPCSER join matches the deposit
                // number against v.albaran and the detail line against v.linea, so a line with
                // several serial rows is summed once per serial row.
                tsSQL = " SELECT d.empresa, d.numero, SPACE(2) as letra, d.linia, d.proveedor as cuenta, "
                    + " SUM(" + unidadesSeriCase + ") as serieart_salidas, "
                    + " SUM(" + caseSeries + ") as serieart_entradas "
                    + " FROM "
                    + " (" + DB.SQLDatabase("", "C_DEPCOM") + " c "
                    + " INNER JOIN " + DB.SQLDatabase("", "D_DEPCOM") + " d "
                    + " ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor "
                    + " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a "
                    + " ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie=1)"
                    + " INNER JOIN " + DB.SQLDatabase("", "DEPCSER") + " v "
                    + " ON d.empresa = v.empresa and d.numero = v.albaran and d.linia = v.linea"
                    + " WHERE "
                    + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa")
                    + " AND d.tipo_iva != '' "
                    + _cFiltro;

                // These are the same warehouse and supplier filters as the lot query, so the
                // serial rows cover the same documents.
                tsSQL = tsSQL + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
                tsSQL = tsSQL + _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor", _Operador_Condicional.And, false);

                if (_datosDeMultiplesEjercicios)
                {
                    tsSQL += " AND c.TRASPEJER = 0 ";
                }

                // Grouping by the same line keys lets consultarDepocomSeries pair each serial row
                // with its detail line.
                tsSQL += " GROUP BY d.empresa, d.numero, d.proveedor, d.linia ";

                DB.SQLExecEjer(tsSQL, ref tdtResultadoSeries, _Ejercicios);

                // Without serial rows, the table from the previous step passes through unchanged.
                if (tdtResultadoSeries != null && tdtResultadoSeries.Rows.Count > 0)
                {
                    tdtResultado = consultarDepocomSeries(tdtResultado, tdtResultadoSeries);
                }
            }


            // Grouping runs last because the lot and series merges above need the per-line rows.
            tdtResultado = consultarDepocomAgrupar(tdtResultado);

            // datosAcumular receives the grouped deposit rows.
            datosAcumular(tdtResultado);
        }
    }
}
