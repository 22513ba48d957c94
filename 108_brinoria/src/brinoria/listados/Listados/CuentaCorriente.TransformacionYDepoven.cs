/*
 * Builds account-statement rows for deposit sales and groups transformation rows, reading both
 * from the database through SQL assembled as strings. consultarDepoven queries C_ALBDEP and
 * D_ALBDEP for one row per document line and runs the query for the selected exercises. It can
 * then run lot and serial queries keyed on the same line columns, merging their totals into the
 * line rows through consultarDepovenLotes and consultarDepovenSeries. Only after those merges are
 * the rows grouped by consultarDepovenAgrupar and handed to datosAcumular. The queries depend on
 * class state such as _cFiltro, _Filtros, _Ejercicios, _cCeros, _cCamposAgregados and several
 * boolean flags, so that state must be set before consultarDepoven runs.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados {
    public partial class CuentaCorriente : brinoria.listados.Clases.Listados {

        /// <summary>
        /// realiza la consulta de transformaciones agrupando las entradas y las salidas
        /// para mostrar una linea por documento en el listado de cuenta corriente
        /// </summary>
        /// <param name="tdtAgrupar">Datatable del resultado de transformaciones cabecera</param>
        /// <returns>Datatable del resultado de transformaciones cabecera agrupado</returns>
        private DataTable consultarTransformacionCabeceraAgrupar(DataTable tdtAgrupar) {

            // Builds one row per company, exercise, document number, date, article, size and
            // colour, merging the input and output lines of the same document. Text columns outside
            // the key take Max, so within a group a non-blank value wins over a blank one.
            // Quantities, boxes, weights, lot and serial columns are summed.
            return tdtAgrupar.AsEnumerable().GroupBy(item => new { empresa = item.Field<string>("empresa"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), ejercicio = item.Field<string>("EJERCICIO"), fecha = item.Field<DateTime>("fecha"), numero = item.Field<string>("numero") }).Select(g => new {
                                                                                                   g.Key.ejercicio,
                                                                                                   documento = g.Max(x => x.Field<string>("documento")),
                                                                                                   orden = g.Max(x => x.Field<string>("orden")),
                                                                                                   tipo = g.Max(x => x.Field<string>("tipo")),
                                                                                                   tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                                                                                                   empresa = g.Max(x => x.Field<string>("empresa")),
                                                                                                   g.Key.numero,
                                                                                                   letra = g.Max(x => x.Field<string>("letra")),
                                                                                                   nombre_cuenta = g.Max(x => x.Field<string>("nombre_cuenta")),
                                                                                                   g.Key.fecha,
                                                                                                   cuenta = g.Max(x => x.Field<string>("cuenta")),
                                                                                                   almacen = g.Max(x => x.Field<string>("almacen")),
                                                                                                   almdest = g.Max(x => x.Field<string>("almdest")),
                                                                                                   g.Key.articulo,
                                                                                                   nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                                                                                                   g.Key.talla,
                                                                                                   g.Key.color,
                                                                                                   salidas = g.Sum(z => z.Field<decimal>("salidas")),
                                                                                                   entradas = g.Sum(z => z.Field<decimal>("entradas")),
                                                                                                   precio = g.Sum(z => (z.Field<decimal>("precio") * this.CalcularUnidadesParaPrecio(z)) / (g.Sum(y => CalcularUnidadesParaPrecio(y)).Equals(0) ? 1 : g.Sum(y => CalcularUnidadesParaPrecio(y)))),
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
        /// funcion para obtener los depositos en venta
        /// </summary>
        private void consultarDepoven() {
            // The SQL text is built step by step in this one variable and is reused for the lot
            // and serial queries after the main query has run.
            string cSQL = string.Empty;
            DataTable dtCab = new System.Data.DataTable();
            // Deposit lines are counted only as outputs: units, boxes and weight feed the salidas
            // columns.
            string _cUnidades = "d.unidades";
            string _cCajas = "d.cajas";
            string _cPeso = "d.peso";
            // The three entrada columns get the _cCeros expression, so every entradas value in
            // this query comes from that expression rather than from line data.
            string _cEntradas = _cCeros;
            string _cEntradasCajas = _cCeros;
            string _cEntradasPeso = _cCeros;

            // Groups by empresa, numero, letra and linia, giving one row per deposit line. Every
            // other column is wrapped in MAX or SUM so the statement is valid grouped SQL. The
            // account is cli.clienteerp when _lTorbetro is set, otherwise cli.codigo. almdest and
            // documento are blank strings _nLenAlmacen and 15 characters wide. _cCamposAgregados
            // comes right after a trailing comma and before FROM, so it must add at least one
            // column and must not end in a comma. Only lines with a tipo_iva, tipo 0, 1 or 2 and
            // non-zero units are kept.
            cSQL = " SELECT d.empresa, d.numero, d.letra, d.linia, " +
                   " MAX('12') as orden, " +
                   " MAX('DV') as tipo, MAX('Depósitos de Venta') as tipo_documento, " +
                   " MAX(c.fecha) as fecha," +
                   " MAX(" + (_lTorbetro ? "cli.clienteerp" : "cli.codigo") + ") as cuenta," +
                   " MAX(cli.nombre) as nombre_cuenta, " +
                   " MAX(c.almacen) as almacen," +
                   " Space(" + _nLenAlmacen + ") as almdest," +
                   " SPACE(15) as documento, " +
                   " MAX(d.articulo) as articulo, MAX(a.nombre) as nombre_articulo," +
                   " MAX(d.talla) as talla, MAX(d.color) as color, " +
                   " SUM(" + _cUnidades + ") as salidas," +
                   " SUM(" + _cEntradas + ") as entradas, " +
                   " SUM(d.precio) as precio," +
                   " SUM(d.importe) as importe, " +
                   " SUM(" + _cCajas + ") as salidas_cajas," +
                   " SUM(" + _cEntradasCajas + ") as entradas_cajas, " +
                   " SUM(" + _cPeso + ") as salidas_peso," +
                   " SUM(" + _cEntradasPeso + ") as entradas_peso, " +
                   _cCamposAgregados +
                   " FROM (" + DB.SQLDatabase("", "C_ALBDEP") + " c " +
                   " INNER JOIN " + DB.SQLDatabase("", "D_ALBDEP") + " d " +
                   " ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " +
                   " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a " +
                   " ON d.articulo = a.codigo AND a.stock = 0 " +
                   " INNER JOIN " + DB.SQLDatabase("", "CLIENTES") + " cli " +
                   " ON c.cliente = cli.codigo)" +
                   " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                   " AND d.tipo_iva != '' AND d.tipo in (0, 1, 2) AND d.unidades<>0 ";
            // _cFiltro goes straight after the WHERE conditions, so it must be empty or begin with
            // a connector such as AND.
            cSQL += _cFiltro;
            // Restricts the headers by warehouse and the customers by code, using the filter
            // values held in _Filtros.
            cSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen");
            cSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cli", "codigo");

            // Excludes lines whose ESCANDAL equals another line's trimmed ESCANDAL followed by
            // 'LIN'. That other line must have a non-blank ESCANDAL and an article with a
            // non-blank MODELO.
            if(_lTieneModelos) {
                cSQL += " AND d.ESCANDAL not in (@SEL RTRIM(d.ESCANDAL) + 'LIN' as ESCANDAL " +
                 " FROM " + DB.SQLDatabase("", "D_ALBDEP") + " d " +
                 " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                 " WHERE d.ESCANDAL != '' AND A.MODELO != '') ";
            }

            // When several exercises are read together, only headers with TRASPEJER equal to 0 are
            // kept. The lot and serial queries repeat this condition so their rows line up with
            // these.
            if(_datosDeMultiplesEjercicios) {
                cSQL += " AND c.TRASPEJER = 0 ";
            }
            // GROUP BY has to come after every WHERE condition has been appended, including the
            // optional ones above.
            cSQL += " GROUP BY d.empresa, d.numero, d.letra, d.linia ";
            // Runs the query for the exercises in _Ejercicios and fills dtCab by reference. The
            // join in consultarDepovenLotes reads an EJERCICIO column from these rows, which the
            // SELECT itself does not list.
            DB.SQLExecEjer(cSQL, ref dtCab, _Ejercicios);

            // With no deposit lines the method ends before datosAcumular, so deposits add nothing
            // to the listing.
            if(dtCab == null || dtCab.Rows.Count == 0)
                return;

            // Lot quantities are only looked up when both _lTorbetro and _lUsaLotes are set. The sign
            // of the line's units or weight decides which lot column a quantity goes to. Negative
            // values are turned positive.
            if(_lTorbetro && _lUsaLotes) { // Si el gestiona lotes, se realiza la consulta
                // Each SQLIif picks the lot amount or _cCeros from the sign of the line's own
                // units or weight. For example, a line with d.unidades = 4 takes lt.unidades in
                // the >= 0 expression and _cCeros in the < 0 one. A line with 0 units counts as >=
                // 0. Units and weight are tested separately, so a line's units and weight can fall
                // on different sides.
                string _cUnidadesLoteSalidas = DB.SQLIif("d.unidades<0", "lt.unidades*(-1)", _cCeros);
                string _cUnidadesLotePeso = DB.SQLIif("d.peso<0", "lt.peso*(-1)", _cCeros);
                string _cUnidadesLoteEntradas = DB.SQLIif("d.unidades>=0", "lt.unidades", _cCeros);
                string _cUnidadesLoteEntradasPeso = DB.SQLIif("d.peso>=0", "lt.peso", _cCeros);

                // A fresh table receives the lot totals so that dtCab stays untouched until the
                // merge.
                DataTable tdtTemp = new DataTable();

                // Joins each deposit line to its LTDEPVE lot rows for period _cPeriodo by empresa,
                // numero, letra and linia. It also requires an ARTLOT row for the article with
                // lote = 1 and a date no later than the header date. Both tables come from the
                // LOTES database. The column aliases match the lote_* names that
                // consultarDepovenLotes reads.
                cSQL = " SELECT d.empresa, d.numero, d.letra, d.linia, " +
                        " SUM(" + _cUnidadesLoteEntradas + ") as lote_salidas," +
                        " SUM(" + _cUnidadesLoteSalidas + ") as lote_entradas, " +
                        " SUM(" + _cUnidadesLoteEntradasPeso + ") as lote_salidas_peso," +
                        " SUM(" + _cUnidadesLotePeso + ") as lote_entradas_peso " +
                        " FROM (" + DB.SQLDatabase("", "C_ALBDEP") + " c " +
                        " INNER JOIN " + DB.SQLDatabase("", "D_ALBDEP") + " d " +
                        " ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " +
                        " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  ON d.articulo = a.codigo AND a.stock = 0 ) " +
                        " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la " +
                        " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha " +
                        " INNER JOIN " + DB.SQLDatabase("LOTES", "LTDEPVE") + " lt " +
                        " ON lt.periodo = " + _cPeriodo + " AND d.empresa = lt.empresa AND d.numero = lt.numero" +
                        " AND d.letra = lt.letra AND d.linia = lt.linia" +
                        " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                        " AND d.tipo_iva != '' AND d.tipo in (0, 1, 2) ";
                // Unlike the main query, this one has no customer filter, no model exclusion and
                // no non-zero-units condition. Any extra lot rows find no partner in dtCab and are
                // dropped by the left join.
                cSQL += _cFiltro;
                cSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen");
                if(_datosDeMultiplesEjercicios) {
                    cSQL += " AND c.TRASPEJER = 0 ";
                }
                // Grouping by the same line keys as the main query gives one lot total per line,
                // which is what the join in consultarDepovenLotes matches on.
                cSQL += " GROUP BY d.empresa, d.numero, d.letra, d.linia ";
                DB.SQLExecEjer(cSQL, ref tdtTemp, _Ejercicios);

                // Lot totals are merged only when the lot query returned rows. Otherwise dtCab
                // keeps the lote_* values the main query produced.
                if(tdtTemp != null && tdtTemp.Rows.Count > 0)
                    dtCab = consultarDepovenLotes(dtCab, tdtTemp);

            }

            // Serial totals are added when hayQueRealizarTratamientoDeSeries returns true,
            // regardless of the lot flags above.
            if(hayQueRealizarTratamientoDeSeries()) { // Si el gestiona series, se realiza la consulta
                // getCaseUnidadesDeSeries builds the serial output expression from the line units,
                // while serial entries use _cCeros.
                string _cUnidadesSerieSalidas = getCaseUnidadesDeSeries("d.unidades");
                string _cUnidadesSerieEntradas = _cCeros;

                // A fresh table again, so that the merge alone decides which serial values reach
                // dtCab.
                DataTable tdtTemp = new DataTable();
                // Only articles with venserie = 1 are included. DEPSER rows are matched on deposit
                // number, letra and line against the detail's numero, letra and linia. Rows are
                // grouped per line, like the earlier queries.
                cSQL = " SELECT d.empresa, d.numero, d.letra, d.linia, " +
                       " SUM(" + _cUnidadesSerieSalidas + ") as serieart_salidas," +
                       " SUM(" + _cUnidadesSerieEntradas + ") as serieart_entradas " +
                       " FROM (" + DB.SQLDatabase("", "C_ALBDEP") + " c " +
                       " INNER JOIN " + DB.SQLDatabase("", "D_ALBDEP") + " d " +
                       " ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " +
                       " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1) " +
                       " INNER JOIN " + DB.SQLDatabase("", "DEPSER") + " v " +
                       " ON d.empresa = v.empresa AND d.numero = v.deposito AND d.letra = v.letra AND d.linia = v.linea" +
                       " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                       " AND d.tipo_iva != '' AND d.tipo in (0, 1, 2) ";
                // These are the same header, warehouse and exercise conditions as the lot query,
                // so the serial totals cover the same documents.
                cSQL += _cFiltro;
                cSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen");
                if(_datosDeMultiplesEjercicios) {
                    cSQL += " AND c.TRASPEJER = 0 ";
                }
                cSQL += " GROUP BY d.empresa, d.numero, d.letra, d.linia ";
                // Fills tdtTemp for the same set of exercises used by the main query.
                DB.SQLExecEjer(cSQL, ref tdtTemp, _Ejercicios);

                // Without serial rows, dtCab keeps its current serieart_* values.
                if(tdtTemp != null && tdtTemp.Rows.Count > 0)
                    dtCab = consultarDepovenSeries(dtCab, tdtTemp);
            }

            // Lots and series must be merged while rows are still one per line, because the lot
            // join matches on linia. Only then are the rows grouped and added to the listing.
            dtCab = consultarDepovenAgrupar(dtCab);
            // datosAcumular receives the final grouped table. This is the only point where deposit
            // rows reach the listing.
            datosAcumular(dtCab);
        }

        /// <summary>
        /// Left-joins the lot totals onto the result rows by fiscal year, empresa, numero, letra
        /// and linia. Every row of tdtResultado is kept. Rows with no matching lot row keep their
        /// own lote_* values. The input table must already have every column read here, including
        /// lote_* and serieart_*. Because Field&lt;decimal&gt; and Field&lt;int&gt; are strongly
        /// typed, a DBNull or a differently typed column throws.
        /// </summary>
        private DataTable consultarDepovenLotes(DataTable tdtResultado, DataTable tdtLotes) {
            // Realizamos el join
            DataTable resultadoLotes = (from dades in tdtResultado.AsEnumerable()
                                          join lotes in tdtLotes.AsEnumerable()
                                          on new { ejercicio = dades.Field<string>("EJERCICIO"),
                                                  empresa = dades.Field<string>("empresa"), 
                                                  numero = dades.Field<string>("numero"), 
                                                  letra = dades.Field<string>("letra"),
                                                  linia = dades.Field<int>("linia") }
                                          equals
                                              new
                                              {
                                                  // Anonymous-type keys compare property by property
                                                  // with exact string equality. A numero of "  10" on
                                                  // one side and "10" on the other would not match, so
                                                  // both queries must return the key columns in the
                                                  // same form.
                                                  ejercicio = lotes.Field<string>("EJERCICIO"),
                                                  empresa = lotes.Field<string>("empresa"),
                                                  numero = lotes.Field<string>("numero"),
                                                  letra = lotes.Field<string>("letra"),
                                                  linia = lotes.Field<int>("linia")
                                              }
                                          into leftJoin
                                          from lotes in leftJoin.DefaultIfEmpty()
                                          select new {
                                              // Campos originales de dades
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

                                              // Campos del lote con fallback a dades si es null
                                              lote_salidas = lotes != null ? lotes.Field<decimal>("lote_salidas") : dades.Field<decimal>("lote_salidas"),
                                              lote_entradas = lotes != null ? lotes.Field<decimal>("lote_entradas") : dades.Field<decimal>("lote_entradas"),
                                              lote_salidas_peso = lotes != null ? lotes.Field<decimal>("lote_salidas_peso") : dades.Field<decimal>("lote_salidas_peso"),
                                              lote_entradas_peso = lotes != null ? lotes.Field<decimal>("lote_entradas_peso") : dades.Field<decimal>("lote_entradas_peso"),

                                              serieart_salidas = dades.Field<decimal>("serieart_salidas"),
                                              serieart_entradas = dades.Field<decimal>("serieart_entradas")
                                          })
                                          .__CopyToDataTable();

            // If the copy produced no table or no rows, the input table is returned unchanged, so
            // the caller never loses its deposit lines.
            if (resultadoLotes != null && resultadoLotes.Rows.Count > 0)
            {
                tdtResultado = null;
                // The result is a new table built from the projection, with linia placed after
                // nombre_cuenta. The caller's table changes only because consultarDepoven assigns
                // the return value back to dtCab.
                tdtResultado = resultadoLotes;
            }
            
            // One row comes back per input row, or more when a line matches several lot rows with
            // the same keys.
            return tdtResultado;
        }
    }
}
