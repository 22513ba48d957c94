/*
 * Builds and reshapes the DataTable rows behind the CuentaCorriente listing. Delivery entry rows
 * get serial quantities merged in, then collapse into one row per document and item. Finished
 * production orders are read as one header row each, optionally enriched with lot and serial
 * totals, grouped and handed to datosAcumular. Each step returns a new table that replaces the
 * previous one, and every projection names its columns explicitly, so a column added upstream must
 * be added to each select or it is dropped. The merge helpers match rows on EJERCICIO plus company
 * and number, so both tables they receive must carry those columns.
 */
using System;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Returns a table with the projected delivery columns. Only serieart_salidas and
        /// serieart_entradas can differ from the input rows, and only for rows whose key is found
        /// in tdtSeries.
        /// </summary>
        private System.Data.DataTable consultarAlbatrasEntradasSeries(
            System.Data.DataTable tdtResultado,
            System.Data.DataTable tdtSeries)
        {
            // Left join on fiscal year, company, document number and line, so every delivery row
            // survives. Rows with a match take their serial quantities from tdtSeries, and the rest
            // keep the values they already carry. Repeated keys in tdtSeries would duplicate the
            // matching rows.
            var tdtResult = (from dades in tdtResultado.AsEnumerable()
                             join series in tdtSeries.AsEnumerable()
                             on
                             new { ejercicio = dades.Field<string>("EJERCICIO"), empresa = dades.Field<string>("empresa"), numero = dades.Field<string>("numero"), linia = dades.Field<int>("linia") }
                             equals
                             new { ejercicio = series.Field<string>("EJERCICIO"), empresa = series.Field<string>("empresa"), numero = series.Field<string>("numero"), linia = series.Field<int>("linia") }
                             into leftJoin
                             from series in leftJoin.DefaultIfEmpty()
                             select new
                             {
                                 // Every field is copied from the delivery row except the two
                                 // serial columns at the end. Field<T> with the non-nullable int,
                                 // DateTime and decimal types used here throws on a DBNull value,
                                 // so every row in both tables must hold a value in those columns.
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
                                 serieart_salidas = ( series != null ? series.Field<decimal>("serieart_salidas") : dades.Field<decimal>("serieart_salidas") ),
                                 serieart_entradas = ( series != null ? series.Field<decimal>("serieart_entradas") : dades.Field<decimal>("serieart_entradas") )
                             }
                ).__CopyToDataTable();

            // The joined table replaces the input only when it has rows; otherwise the caller gets
            // back the original tdtResultado unchanged.
            if (tdtResult != null && tdtResult.Rows.Count > 0)
            {
                tdtResultado = null; //liberar espacio
                tdtResultado = tdtResult;
            }
            return tdtResultado;
        }

        /// <summary>
        /// Collapses delivery entry rows per company, item, size, colour, year, date and document
        /// into a single row each.
        /// </summary>
        private System.Data.DataTable consultarAlbatrasEntradasAgrupar(
            System.Data.DataTable tdtAgrupar)
        {
            // The grouping key is company, item, size, colour, fiscal year, date and document
            // number; linia is not part of it. All lines of one document for the same item, size
            // and colour collapse into one row. Quantities, amounts, lot and serial figures are
            // added up. Every other text column takes its Max, so if the merged rows differ, the
            // alphabetically greatest value is shown.
            var tdtResult = (from item in tdtAgrupar.AsEnumerable()
                             group item by new { empresa = item.Field<string>("empresa"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), ejercicio = item.Field<string>("EJERCICIO"), fecha = item.Field<DateTime>("fecha"), numero = item.Field<string>("numero") } into g
                             select new
                             {
                                 // Key columns come straight from g.Key, and quantities are
                                 // summed. precio is a weighted average: each row's price times
                                 // CalcularUnidadesParaPrecio(row), divided by that function's
                                 // total over the group. For two rows at 10 with 2 units and 16
                                 // with 6 units, the total is 8, so precio = 10·2/8 + 16·6/8 = 2.5
                                 // + 12 = 14.5. When the unit total is 0, the divisor becomes 1 to
                                 // avoid a division by zero. The output has no linia column.
                                 EJERCICIO =  g.Key.ejercicio ,
                                 documento =  g.Max(x => x.Field<string>("documento")) ,
                                 orden =  g.Max(x => x.Field<string>("orden")) ,
                                 tipo =  g.Max(x => x.Field<string>("tipo")) ,
                                 tipo_documento =  g.Max(x => x.Field<string>("tipo_documento")) ,
                                 empresa =  g.Max(x => x.Field<string>("empresa")) ,
                                 numero =  g.Key.numero ,
                                 letra =  g.Max(x => x.Field<string>("letra")) ,
                                 nombre_cuenta =  g.Max(x => x.Field<string>("nombre_cuenta")) ,
                                 fecha =  g.Key.fecha ,
                                 cuenta =  g.Max(x => x.Field<string>("cuenta")) ,
                                 almacen =  g.Max(x => x.Field<string>("almacen")) ,
                                 almdest =  g.Max(x => x.Field<string>("almdest")) ,
                                 articulo =  g.Key.articulo ,
                                 nombre_articulo =  g.Max(x => x.Field<string>("nombre_articulo")) ,
                                 talla =  g.Key.talla ,
                                 color =  g.Key.color ,
                                 salidas =  g.Sum(z => z.Field<decimal>("salidas")) ,
                                 entradas =  g.Sum(z => z.Field<decimal>("entradas")) ,
                                 precio = g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) / (g.Sum(y => CalcularUnidadesParaPrecio(y)).Equals(0) ? 1 : g.Sum(y => CalcularUnidadesParaPrecio(y)))),
                                 importe = g.Sum(z => z.Field<decimal>("importe")) ,
                                 salidas_cajas = g.Sum(z => z.Field<decimal>("salidas_cajas")) ,
                                 entradas_cajas = g.Sum(z => z.Field<decimal>("entradas_cajas")) ,
                                 salidas_peso = g.Sum(z => z.Field<decimal>("salidas_peso")) ,
                                 entradas_peso = g.Sum(z => z.Field<decimal>("entradas_peso")) ,
                                 lote_salidas = g.Sum(z => z.Field<decimal>("lote_salidas")) ,
                                 lote_entradas = g.Sum(z => z.Field<decimal>("lote_entradas")) ,
                                 lote_salidas_peso = g.Sum(z => z.Field<decimal>("lote_salidas_peso")) ,
                                 lote_entradas_peso = g.Sum(z => z.Field<decimal>("lote_entradas_peso")),
                                 serieart_salidas = g.Sum(z => z.Field<decimal>("serieart_salidas")),
                                 serieart_entradas = g.Sum(z => z.Field<decimal>("serieart_entradas"))
                             }
            );

            // The returned table has only the projected columns, so linia is gone; any code that
            // reads linia from this table gets an error.
            return tdtResult.__CopyToDataTable();
        }

        /// <summary>
        /// Reads finished production orders as header rows, merges lot totals and then serial
        /// totals when those features apply, groups the result and passes it to datosAcumular. It
        /// returns early, accumulating nothing, when the header query finds no rows.
        /// </summary>
        private void consultarProduccionCabezera()
        {
            System.Data.DataTable tdtResultado = new System.Data.DataTable();

            // Entry quantity, boxes and weight are produced through DB.SQLIif on the condition
            // d.entrada<>0, with _cCeros as the other branch.
            string cQEntradas = DB.SQLIif("d.entrada<>0", "d.entrada", _cCeros);
            string cQEntradas_Cajas = DB.SQLIif("d.entrada<>0", "d.cajas", _cCeros);
            string cQEntradas_Peso = DB.SQLIif("d.entrada<>0", "d.peso", _cCeros);

            // A production header contributes no exit expression of its own: the three exit
            // columns are just _cCeros, with no condition on d.
            string cQSalidas = _cCeros;
            string cQSalidas_Cajas = _cCeros;
            string cQSalidas_Peso = _cCeros;

            // C_PROD is joined to itself as c and d on company and number, and only articles with
            // stock = 0 are kept. The WHERE clause requires d.entrada<>0 and c.acabado = 1. Every
            // "fecha" inside _cFiltro is rewritten to "f_acabado", so the date filter applies to
            // the finishing date, and a warehouse filter applies to c.almacen. GROUP BY company
            // and number yields one row per order, with constant linia 0, orden '05' and tipo
            // 'PC'. importe multiplies pmcom by weight when weight is nonzero, else by entry
            // units. The query runs over _Ejercicios. The later joins read an EJERCICIO column,
            // which this SELECT does not list itself.
            DB.SQLExecEjer(
                " SELECT d.empresa, d.numero, space(2) as letra, 0 as linia,  MAX('05') as orden, MAX('PC') as tipo, MAX('Cabecera producción') as tipo_documento,  MAX(c.f_acabado) as fecha, MAX(" + _cCuenta + ") as cuenta, MAX('') as nombre_cuenta,  MAX(c.almacen) as almacen, SPACE(" + _nLenAlmacen.ToString()+ ") as almdest, SPACE(15) as documento,  MAX(d.articulo) as articulo, MAX(a.nombre) as nombre_articulo, MAX(d.talla) as talla, MAX(d.color) as color,  SUM(" + cQSalidas + ") as salidas, SUM(" + cQEntradas + ") as entradas,  MAX(d.pmcom) as precio, MAX(d.pmcom * " + DB.SQLIif("d.peso<>0", "d.peso", "d.entrada") + ") as importe,  SUM(" + cQSalidas_Cajas + ") as salidas_cajas, SUM(" + cQEntradas_Cajas + ") as entradas_cajas,  SUM(" + cQSalidas_Peso + ") as salidas_peso, SUM(" + cQEntradas_Peso + ") as entradas_peso, " + _cCamposAgregados + " FROM " + DB.SQLDatabase("", "C_PROD") + " c  INNER JOIN " + DB.SQLDatabase("", "C_PROD") + " d  ON c.empresa = d.empresa AND c.numero = d.numero  INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  ON d.articulo = a.codigo AND a.stock = 0 WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") + " AND d.entrada<>0  AND c.acabado = 1 " + _cFiltro.Replace("fecha", "f_acabado") +
                    _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false) +
                " GROUP BY d.empresa, d.numero "
                , ref tdtResultado, _Ejercicios);

            // A null or empty header table means there is nothing to enrich or accumulate, so the
            // lot and series queries are skipped.
            if (tdtResultado == null || tdtResultado.Rows.Count == 0)
                return;

            /*LOTES*/
            if (_lTorbetro && _lUsaLotes)
            {
                // Lot entry units and weight come from the LTCPROD rows, lt.unidades and lt.peso,
                // gated on d.entrada<>0. Lot exits use only _cCeros, as on the header query.
                string cQDist_Entradas = DB.SQLIif("d.entrada<>0", "lt.unidades", _cCeros);
                string cQDist_EntradasPeso = DB.SQLIif("d.entrada<>0", "lt.peso", _cCeros);

                string cQDist_Salidas = _cCeros;
                string cQDist_SalidasPeso = _cCeros;

                // Lot totals per company and order need an ARTLOT row with lote = 1 dated on or
                // before c.fecha, and LTCPROD rows for the current _cPeriodo. They are grouped
                // like the headers, so each order yields at most one lot row per fiscal year.
                System.Data.DataTable tdtLotes = new System.Data.DataTable();
                DB.SQLExecEjer(
                    " SELECT d.empresa, d.numero,   SUM(" + cQDist_Salidas + ") as lote_salidas, SUM(" + cQDist_Entradas + ") as lote_entradas,  SUM(" + cQDist_SalidasPeso + ") as lote_salidas_peso, SUM(" + cQDist_EntradasPeso + ") as lote_entradas_peso  FROM (" + DB.SQLDatabase("", "C_PROD") + " c  INNER JOIN " + DB.SQLDatabase("", "C_PROD") + " d  ON c.empresa = d.empresa AND c.numero = d.numero  INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  ON d.articulo = a.codigo AND a.stock = 0 )  INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la  ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha  INNER JOIN " + DB.SQLDatabase("LOTES", "LTCPROD") + " lt  ON lt.periodo = " + _cPeriodo + " AND d.empresa = lt.empresa AND d.numero = lt.numero WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") + _cFiltro.Replace("fecha", "f_acabado") +
                    _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false) +
                    " GROUP BY d.empresa, d.numero "
                    , ref tdtLotes, _Ejercicios);

                // The merge runs only when lot rows exist. Headers without a matching lot row keep
                // the lot values they already carry.
                if (tdtLotes != null && tdtLotes.Rows.Count > 0)
                    tdtResultado = consultarProduccionCabezeraLotes(tdtResultado, tdtLotes);
            }

            /*SERIES*/
            if(hayQueRealizarTratamientoDeSeries())
            {
                // The serial entry expression is built by getCaseUnidadesDeSeries from d.entrada.
                // Serial exits use only _cCeros, as elsewhere in this method.
                string sqlCaseSeriesEntradas = getCaseUnidadesDeSeries("d.entrada");
                string cQSerie_Salidas = _cCeros;

                System.Data.DataTable tdtSeries = new System.Data.DataTable();
                // Only articles with venserie = 1 count here. PRODUSER is matched on its albaran
                // column against the order number, and the rows are grouped per company and order
                // like the header query.
                DB.SQLExecEjer(
                    " SELECT d.empresa, d.numero,  SUM(" + cQSerie_Salidas + ") as serieart_salidas, SUM(" + sqlCaseSeriesEntradas + ") as serieart_entradas  FROM (" + DB.SQLDatabase("", "C_PROD") + " c  INNER JOIN " + DB.SQLDatabase("", "C_PROD") + " d  ON c.empresa = d.empresa AND c.numero = d.numero  INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1 )  INNER JOIN " + DB.SQLDatabase("", "PRODUSER") + " v  ON d.empresa = v.empresa AND d.numero = v.albaran  WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") + _cFiltro.Replace("fecha", "f_acabado") +
                    _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false) +
                    " GROUP BY d.empresa, d.numero "
                    , ref tdtSeries, _Ejercicios);

                // The serial merge only runs when the serial query returns rows, and it runs after
                // the lot merge. The table it receives already has the lot columns filled in.
                if (tdtSeries != null && tdtSeries.Rows.Count > 0)
                    tdtResultado = consultarProduccionCabezeraSeries(tdtResultado, tdtSeries);
            }

            // Grouping comes after both optional merges, so it sees the lot and serial figures
            // whichever branches ran.
            tdtResultado = consultarProduccionCabezeraAgrupar(tdtResultado);

            // The final table, merged and grouped, is handed to datosAcumular; this method itself
            // returns nothing.
            datosAcumular(tdtResultado);
        }

        /// <summary>
        /// The result keeps the header columns and takes the four lot columns from tdtLotes where a
        /// match exists. Serial columns pass through untouched, because the serial merge runs
        /// later.
        /// </summary>
        private System.Data.DataTable consultarProduccionCabezeraLotes(
            System.Data.DataTable tdtResultado,
            System.Data.DataTable tdtLotes)
        {
            // Left join on fiscal year, company and number only. Header rows are one per order
            // because of their GROUP BY, so each one meets at most one lot row unless tdtLotes
            // repeats a key. Unmatched headers keep their own lot values.
            var tdtResult = (from dades in tdtResultado.AsEnumerable()
                             join lotes in tdtLotes.AsEnumerable()
                             on
                             new { ejercicio = dades.Field<string>("EJERCICIO"), empresa = dades.Field<string>("empresa"), numero = dades.Field<string>("numero") }
                             equals
                             new { ejercicio = lotes.Field<string>("EJERCICIO"), empresa = lotes.Field<string>("empresa"), numero = lotes.Field<string>("numero") }
                             into leftJoin
                             from lotes in leftJoin.DefaultIfEmpty()
                             select new
                             {
                                // Only the four lote_* fields switch to the lot row. Every other
                                // value, including linia and the serial columns, is copied from
                                // the header row, and non-nullable Field<T> reads throw if a
                                // header holds DBNull there.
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
                                lote_salidas = ( lotes != null ? lotes.Field<decimal>("lote_salidas") : dades.Field<decimal>("lote_salidas") ),
                                lote_entradas = ( lotes != null ? lotes.Field<decimal>("lote_entradas") : dades.Field<decimal>("lote_entradas") ),
                                lote_salidas_peso = ( lotes != null ? lotes.Field<decimal>("lote_salidas_peso") : dades.Field<decimal>("lote_salidas_peso") ),
                                lote_entradas_peso = ( lotes != null ? lotes.Field<decimal>("lote_entradas_peso") : dades.Field<decimal>("lote_entradas_peso") ),
                                serieart_salidas = dades.Field<decimal>("serieart_salidas"),
                                serieart_entradas = dades.Field<decimal>("serieart_entradas")
                             }
                ).__CopyToDataTable();

            // As in the delivery serial merge, an empty join result leaves the caller with the
            // original header table.
            if (tdtResult != null && tdtResult.Rows.Count > 0)
            {
                tdtResultado = null; //liberar espacio
                tdtResultado = tdtResult;
            }

            return tdtResultado;
        }
    }
}
