/*
 * Builds the purchase delivery note rows of a stock current-account listing and holds a helper
 * that collapses movement rows into one per document and article. consultarAlbacom runs one SQL
 * query that returns one row per note line. When the flags allow it, it runs a batch query and a
 * serial-number query keyed the same way and merges their totals onto those rows. It then groups
 * the rows and passes them to datosAcumular. All queries read the same shared filter, period and
 * exercise fields, so the merges match only while the base rows are still one per line.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.@global;
using System.Data.OleDb;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : Clases.Listados
    {
        #region Funciones

        /// <summary>
        /// Every column read here must exist with the shown type: Field&lt;DateTime&gt; and
        /// Field&lt;decimal&gt; throw on DBNull, so empty dates or amounts must not reach this
        /// point. The result has only the listed columns, so linia and cliente do not survive the
        /// grouping.
        /// </summary>
        private DataTable consultarInicialAgrupar(DataTable tdtAgrupar)
        {
            // Rows that share company, item, size, colour, year, date, document and warehouse
            // collapse into one, so several lines of the same delivery note become one movement;
            // fields outside the key take their maximum.
            return tdtAgrupar.AsEnumerable()
                .GroupBy(item => new
                {
                    empresa = item.Field<string>("empresa"),
                    articulo = item.Field<string>("articulo"),
                    talla = item.Field<string>("talla"),
                    color = item.Field<string>("color"),
                    ejercicio = item.Field<string>("EJERCICIO"),
                    fecha = item.Field<DateTime>("fecha"),
                    documento = item.Field<string>("documento"),
                    almacen = item.Field<string>("almacen")
                })
                .Select(g =>
                {
                    // The group's precio is a weighted average that uses
                    // CalcularUnidadesParaPrecio as the weight. For example, a row with precio 10
                    // and weight 2 and a row with precio 4 and weight 1 give a total weight of 3,
                    // so precio is 10·2/3 + 4·1/3 = 8. When the weights cancel to 0, the divisor
                    // becomes 1 to avoid a division by zero, and precio is then the plain sum of
                    // precio·weight.
                    var result = new
                    {
                        ejercicio = g.Key.ejercicio,
                        documento = g.Key.documento,
                        orden = g.Max(x => x.Field<string>("orden")),
                        tipo = g.Max(x => x.Field<string>("tipo")),
                        tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                        empresa = g.Max(x => x.Field<string>("empresa")),
                        numero = g.Max(x => x.Field<string>("numero")),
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
                        precio = g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) /
                        (g.Sum(y => CalcularUnidadesParaPrecio(y)).Equals(0) ? 1 : g.Sum(y => CalcularUnidadesParaPrecio(y)))),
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
                    };
                    return result;
                }).__CopyToDataTable();
        }

        /// <summary>
        /// Returns the net quantity of a row as a positive size carrying the sign of its importe,
        /// so credit lines pull the weighted price the other way. For example, entradas 0, salidas
        /// 5 and importe -50 give -5, while entradas 3, salidas 0 and importe 30 give 3.
        /// </summary>
        private decimal CalcularUnidadesParaPrecio(DataRow row)
        {
            // An importe of exactly 0 counts as positive, so zero-amount rows still add weight.
            decimal signo = row.Field<decimal>("importe") >= 0 ? 1 : -1;
            return Math.Abs(row.Field<decimal>("entradas") - row.Field<decimal>("salidas")) * signo;
        }
        #endregion

        #region Albaranes de compra

        /// <summary>
        /// Runs the per-line purchase note query, merges batch and serial totals onto it when
        /// enabled, and then groups and accumulates the result. If the base query returns nothing,
        /// it stops before any other query runs.
        /// </summary>
        private void consultarAlbacom()
        {
            string cSQL = string.Empty;
            DataTable tdtResultado = new DataTable();

            // Every line counts its full units, boxes and weight as entradas. The IIF expressions
            // below also count an outgoing amount, but only for lines with a positive quantity and
            // doc = 3. For example, a line with unidades 5, doc 3 and doc_unid 5 gives entradas 5
            // and salidas 5; the same line with doc 1 gives salidas 0.
            string cCampos = " MAX(pro.codigo) as cliente, MAX(pro.nombre) as nombre_cuenta, ";
            string cUnidades = "d.unidades";
            string cCajas = "d.cajas";
            string cPeso = "d.peso";
            string cSQLUnidades = DB.SQLIif("d.unidades>0 AND d.doc=3", "d.doc_unid", _cCeros);
            string cSQLCajas = DB.SQLIif("d.cajas>0 AND d.doc=3", "d.doc_caja", _cCeros);
            string cSQLPeso = DB.SQLIif("d.peso>0 AND d.doc=3", "d.peso", _cCeros);

            // The MAX over constant literals tags every row as order '02' and type 'AC' while
            // still satisfying the GROUP BY. Fixed-width blanks fill letra, almdest and documento,
            // which this source does not supply. Only articles with a.stock = 0, lines with a
            // non-empty tipo_iva and lines with non-zero units are read.
            cSQL = " SELECT d.empresa, d.numero, SPACE(2) as letra, d.linia, " +
                cCampos + " MAX('02') as orden, " +
                " MAX('AC') as tipo, MAX('Albaranes de Compra') as tipo_documento, " +
                " MAX(c.fecha) as fecha, d.proveedor as cuenta, " +
                " MAX(c.almacen) as almacen, Space(" + _nLenAlmacen + ") as almdest, SPACE(15) as documento, " +
                " MAX(d.articulo) as articulo, MAX(a.nombre) as nombre_articulo, MAX(d.talla) as talla, MAX(d.color) as color, " +
                " SUM(" + cSQLUnidades + ") as salidas, SUM(" + cUnidades + ") as entradas, " +
                " SUM(d.precio) as precio, SUM(d.importe) as importe, " +
                " SUM(" + cSQLCajas + ") as salidas_cajas, SUM(" + cCajas + ") as entradas_cajas, " +
                " SUM(" + cSQLPeso + ") as salidas_peso, SUM(" + cPeso + ") as entradas_peso, " + _cCamposAgregados + " " +
                " FROM (" + DB.SQLDatabase("", "C_ALBCOM") + " c " +
                " INNER JOIN " + DB.SQLDatabase("", "D_ALBCOM") + " d " +
                " ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor " +
                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a " +
                " ON d.articulo = a.codigo AND a.stock = 0 " +
                " INNER JOIN " + DB.SQLDatabase("", "PROVEED") + " pro " +
                " ON c.proveedor = pro.codigo) " +
                " WHERE " + _Consolida("c.Empresa", false, false, "") +
                " AND d.tipo_iva != '' " +
                " AND d.unidades<>0 ";

            // The shared filter and the warehouse and supplier filters each start with AND, so
            // they must be appended after the WHERE and before the GROUP BY.
            cSQL += _cFiltro;
            cSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
            // The supplier filter targets pro.codigo, which the join makes equal to c.proveedor.
            cSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "pro", "codigo", _Operador_Condicional.And, false);

            // Tratamiento multiempresa multiejercicio, para evitar duplicidad de documentos en el Consolidado
            if (_datosDeMultiplesEjercicios)
            {
                cSQL += " AND c.TRASPEJER = 0 ";
            }

            // Grouping by company, number, supplier and line gives one row per note line. The
            // batch and serial merges rely on exactly that key.
            cSQL += " GROUP BY d.empresa, d.numero, d.proveedor, d.linia ";
            // The query runs against each exercise in _Ejercicios and fills tdtResultado through
            // the ref parameter. The merges later read an EJERCICIO column from these rows,
            // although this SELECT does not name one.
            DB.SQLExecEjer(cSQL, ref tdtResultado, _Ejercicios);

            // A null or empty result leaves nothing to accumulate, so the batch and serial queries
            // are skipped as well.
            if (tdtResultado == null || tdtResultado.Rows.Count == 0)
            {
                return;
            }

            // Batch totals are computed only when both _lTorbetro and _lUsaLotes are set.
            if (_lTorbetro && _lUsaLotes)
            {
                string cSQLUnidadesL = DB.SQLIif("d.unidades>0", "lt.unidades", _cCeros);
                string cSQLPesoL = DB.SQLIif("d.peso>0", "lt.peso", _cCeros);
                // The ") + SUM(" splice turns the single SUM(...) written around this text into
                // two summed IIFs. Lines with zero or negative units add the negated batch units,
                // and positive doc = 3 lines add the batch units. For example, a return line with
                // d.unidades -4 and lt.unidades -4 adds 4 to lote_salidas.
                string cSQLDocuUnidades = DB.SQLIif("d.unidades<=0", "lt.unidades*(-1)", _cCeros) + ") + SUM(" + DB.SQLIif("d.unidades>0 AND d.doc=3", "lt.unidades", _cCeros);
                string cSQLDocuPeso = DB.SQLIif("d.peso<=0", "lt.peso*(-1)", _cCeros) + ") + SUM(" + DB.SQLIif("d.peso>0 AND d.doc=3", "lt.peso", _cCeros);

                DataTable tdtResultadoLotes = new DataTable();

                // Batch rows come from the LOTES database. The query keeps only articles flagged
                // with la.lote = 1 whose ARTLOT date is not later than the note date, and only
                // LTALBCO rows of the current _cPeriodo. PROVEED is not joined here, so the
                // supplier filter below uses c.proveedor instead of pro.codigo.
                cSQL = " SELECT d.empresa, d.numero, SPACE(2) as letra, d.linia, d.proveedor as cuenta, " +
                    " SUM(" + cSQLDocuUnidades + ") as lote_salidas, SUM(" + cSQLUnidadesL + ") as lote_entradas, " +
                    " SUM(" + cSQLDocuPeso + ") as lote_salidas_peso, SUM(" + cSQLPesoL + ") as lote_entradas_peso " +
                    " FROM (" + DB.SQLDatabase("", "C_ALBCOM") + " c " +
                    " INNER JOIN " + DB.SQLDatabase("", "D_ALBCOM") + " d " +
                    " ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor " +
                    " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a " +
                    " ON d.articulo = a.codigo AND a.stock = 0 " +
                    " ) INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la " +
                    " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha " +
                    " INNER JOIN " + DB.SQLDatabase("LOTES", "LTALBCO") + " lt " +
                    " ON lt.periodo = " + _cPeriodo +
                    " AND d.empresa = lt.empresa AND d.numero = lt.numero AND d.proveedor = lt.proveedor AND d.linia = lt.linia " +
                    " WHERE " + _Consolida("c.Empresa", false, false, "") +
                    " AND d.tipo_iva != '' ";

                cSQL += _cFiltro;
                cSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
                cSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor", _Operador_Condicional.And, false);

                // Tratamiento multiempresa multiejercicio, para evitar duplicidad de documentos en el Consolidado
                if (_datosDeMultiplesEjercicios)
                {
                    cSQL += " AND c.TRASPEJER = 0 ";
                }

                cSQL += " GROUP BY d.empresa, d.numero, d.proveedor, d.linia ";
                DB.SQLExecEjer(cSQL, ref tdtResultadoLotes, _Ejercicios);

                // The batch totals replace the base lote columns only when the batch query
                // returned rows.
                if (tdtResultadoLotes != null && tdtResultadoLotes.Rows.Count > 0)
                {
                    tdtResultado = consultarAlbacomLotes(tdtResultado, tdtResultadoLotes);
                }
            }

            // The series branch depends on _lUsaSeries alone.
            if (hayQueRealizarTratamientoDeSeries())
            {
                string cSQLUnidadesS = getCaseUnidadesDeSeries("d.unidades");
                // Each matching serial-number row contributes 1.000000 to serieart_salidas, but
                // only when its note line has positive units and doc = 3.
                string cSQLDocuAlbv = DB.SQLIif("d.unidades>0 AND d.doc=3", "1.000000", _cCeros);

                DataTable tdtResultadoSeries = new DataTable();

                // Only articles with venserie = 1 take part. COMSER rows link to a note line
                // through albaran and linea, so a line with several serial numbers sums one row
                // per serial.
                cSQL = " SELECT d.empresa, d.numero, SPACE(2) as letra, d.linia, d.proveedor as cuenta, " +
                    " SUM(" + cSQLDocuAlbv + ") as serieart_salidas, SUM(" + cSQLUnidadesS + ") as serieart_entradas " +
                    " FROM (" + DB.SQLDatabase("", "C_ALBCOM") + " c " +
                    " INNER JOIN " + DB.SQLDatabase("", "D_ALBCOM") + " d " +
                    " ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor " +
                    " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a " +
                    " ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1 " +
                    " ) INNER JOIN " + DB.SQLDatabase("", "COMSER") + " v " +
                    " ON d.empresa = v.empresa AND d.numero = v.albaran AND d.proveedor = v.proveedor AND d.linia = v.linea " +
                    " WHERE " + _Consolida("c.Empresa", false, false, "") +
                    " AND d.tipo_iva != '' ";

                cSQL += _cFiltro;
                cSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
                cSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor", _Operador_Condicional.And, false);

                // Tratamiento multiempresa multiejercicio, para evitar duplicidad de documentos en el Consolidado
                if (_datosDeMultiplesEjercicios)
                {
                    cSQL += " AND c.TRASPEJER = 0 ";
                }

                cSQL += " GROUP BY d.empresa, d.numero, d.proveedor, d.linia ";
                DB.SQLExecEjer(cSQL, ref tdtResultadoSeries, _Ejercicios);

                if (tdtResultadoSeries != null && tdtResultadoSeries.Rows.Count > 0)
                {
                    tdtResultado = consultarAlbacomSeries(tdtResultado, tdtResultadoSeries);
                }
            }

            // The grouping must come after both merges, because they match on linia and the
            // grouping would no longer keep one row per line. datosAcumular receives the grouped
            // rows.
            tdtResultado = consultarAlbacomAgrupar(tdtResultado);
            datosAcumular(tdtResultado);
        }

        private bool hayQueRealizarTratamientoDeSeries()
        {
            // Reduces to _lUsaSeries alone; _lTorbetro has no effect on the result.
            return _lTorbetro && _lUsaSeries || !_lTorbetro && _lUsaSeries;
        }

        /// <summary>
        /// Left-joins batch totals onto the base rows by fiscal year, company, number, supplier
        /// account and line. Base rows with no batch match keep their own lote values.
        /// </summary>
        private DataTable consultarAlbacomLotes(DataTable tdtResultado, DataTable tdtLotes)
        {
            // Both sides must expose linia as a 32-bit integer, because Field<int> throws when the
            // stored type differs. Since the batch query groups by the same company, number,
            // supplier and line, a base row normally finds at most one batch row per exercise.
            var cruceLotes = (from dades in tdtResultado.AsEnumerable()
                              join lotes in tdtLotes.AsEnumerable()
                              on new
                              {
                                  p0 = dades.Field<string>("EJERCICIO"),
                                  p1 = dades.Field<string>("empresa"),
                                  p2 = dades.Field<string>("numero"),
                                  p3 = dades.Field<string>("cuenta"),
                                  p4 = dades.Field<int>("linia")
                              }
                              equals new
                              {
                                  p0 = lotes.Field<string>("EJERCICIO"),
                                  p1 = lotes.Field<string>("empresa"),
                                  p2 = lotes.Field<string>("numero"),
                                  p3 = lotes.Field<string>("cuenta"),
                                  p4 = lotes.Field<int>("linia")
                              }
                              into leftJoin
                              from lotes in leftJoin.DefaultIfEmpty()
                              select new
                              {
                                  ejercicio = dades.Field<string>("EJERCICIO"),
                                  documento = dades.Field<string>("documento"),
                                  orden = dades.Field<string>("orden"),
                                  tipo = dades.Field<string>("tipo"),
                                  tipo_documento = dades.Field<string>("tipo_documento"),
                                  empresa = dades.Field<string>("empresa"),
                                  numero = dades.Field<string>("numero"),
                                  letra = dades.Field<string>("letra"),
                                  cliente = dades.Field<string>("cliente"),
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

            // The left join keeps every base row, so a non-empty base yields a non-empty result.
            // The check falls back to the original table only when the projection produced
            // nothing.
            if (cruceLotes != null && cruceLotes.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = cruceLotes;
            }
            return tdtResultado;
        }
        #endregion

    }
}
