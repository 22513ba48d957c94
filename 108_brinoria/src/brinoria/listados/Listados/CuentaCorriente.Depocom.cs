/*
 * Enriches and condenses DataTables of stock-movement lines for the current-account listing.
 * consultarDepocomLotes and consultarDepocomSeries each left-join a side table on fiscal year,
 * company, number, account and line. Each replaces only its own quantity columns (lote_* or
 * serieart_*) and copies every other column from the movement row. consultarDepocomAgrupar folds
 * lines that share company, item, size, colour, year, date, account and number into one row,
 * summing quantities and weighting the price. All three rebuild rows through a fixed column list,
 * so that list decides which columns the returned table has.
 */
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : Clases.Listados
    {
        #region Metodos

        /// <summary>
        /// Left-joins batch quantities onto movement lines by fiscal year, company, number, account
        /// and line. Each line is kept once per matching batch row, so it appears exactly once only
        /// when the key is unique in tdtLotes.
        /// </summary>
        private DataTable consultarDepocomLotes(DataTable tdtResultado, DataTable tdtLotes)
        {
            // The group join with DefaultIfEmpty makes this a left join: a movement row with no
            // batch match still yields one output row, with lotes null. The result therefore never
            // has fewer rows than tdtResultado, and has more when one line matches several batch
            // rows.
            DataTable dtCentral = (  from dades in tdtResultado.AsEnumerable()
                                    join lotes in tdtLotes.AsEnumerable()
                                       on new
                                         {
                                             // All five key parts must match in both value and
                                             // type. A linia stored as another numeric type in
                                             // either table makes Field<int> throw instead of
                                             // failing to match.
                                             ejercicio = dades.Field<string>("EJERCICIO"),
                                             empresa = dades.Field<string>("empresa"),
                                             numero = dades.Field<string>("numero"),
                                             cuenta = dades.Field<string>("cuenta"),
                                             linia = dades.Field<int>("linia")
                                         } equals new
                                         {
                                             // tdtLotes must contain these five key columns plus
                                             // the four lote_* columns read below. A missing
                                             // column makes the Field lookup throw rather than
                                             // quietly skip the batch data.
                                             ejercicio = lotes.Field<string>("EJERCICIO"),
                                             empresa = lotes.Field<string>("empresa"),
                                             numero = lotes.Field<string>("numero"),
                                             cuenta = lotes.Field<string>("cuenta"),
                                             linia = lotes.Field<int>("linia")
                                         }
                                        into leftJoin
                                    from lotes in leftJoin.DefaultIfEmpty()
                                     select new
                                    {
                                        // Only the columns listed here reach the result, so any
                                        // extra column in tdtResultado is dropped. Every one must
                                        // exist in the input. Field<decimal> and Field<DateTime>
                                        // throw on DBNull, so these columns must be filled in
                                        // every row.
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
                                        lote_salidas = (lotes != null ? lotes.Field<decimal>("lote_salidas") : dades.Field<decimal>("lote_salidas")),
                                        lote_entradas = (lotes != null ? lotes.Field<decimal>("lote_entradas") : dades.Field<decimal>("lote_entradas")),
                                        lote_salidas_peso = (lotes != null ? lotes.Field<decimal>("lote_salidas_peso") : dades.Field<decimal>("lote_salidas_peso")),
                                        lote_entradas_peso = (lotes != null ? lotes.Field<decimal>("lote_entradas_peso") : dades.Field<decimal>("lote_entradas_peso")),
                                        serieart_salidas = dades.Field<decimal>("serieart_salidas"),
                                        serieart_entradas = dades.Field<decimal>("serieart_entradas")
                                    }).__CopyToDataTable();

            // The new table is used only when it exists and has rows. Otherwise the caller gets
            // back the very table it passed in. Because of the left join, an empty result can only
            // come from an empty input.
            if (dtCentral != null && dtCentral.Rows.Count > 0)
            {
                // Reassigning the parameter only changes which reference this method returns. The
                // caller's variable and its original table are left unchanged.
                tdtResultado = null;
                // From here the method returns the joined copy, not the table the caller passed
                // in.
                tdtResultado = dtCentral;
            }

            // The return value is either the original input or the newly built table, so callers
            // must use it instead of their own reference.
            return tdtResultado;
        }
        
        /// <summary>
        /// Same left join as consultarDepocomLotes, but against the per-line serial-item
        /// quantities. When a series row matches, it supplies serieart_salidas and
        /// serieart_entradas. Otherwise the movement row keeps its own values. Duplicate keys in
        /// tdtSeries repeat the movement line once per match.
        /// </summary>
        private DataTable consultarDepocomSeries(DataTable tdtResultado, DataTable tdtSeries)
        {
            // The lote_* columns are copied from the input here. So if this runs on the output of
            // consultarDepocomLotes, the batch figures filled in there are kept.
            DataTable dtCentral = (from dades in tdtResultado.AsEnumerable()
                                   join series in tdtSeries.AsEnumerable()
                                       on new
                                       {
                                           // linia must be typed int in both tables and the four
                                           // strings must match exactly, including case and
                                           // trailing spaces. Otherwise the line finds no series
                                           // match and keeps its input values.
                                           ejercicio = dades.Field<string>("EJERCICIO"),
                                           empresa = dades.Field<string>("empresa"),
                                           numero = dades.Field<string>("numero"),
                                           cuenta = dades.Field<string>("cuenta"),
                                           linia = dades.Field<int>("linia")
                                       } equals new
                                       {
                                           // tdtSeries needs the five key columns plus
                                           // serieart_salidas and serieart_entradas as decimals
                                           // without nulls, or Field throws for any matching row.
                                           ejercicio = series.Field<string>("EJERCICIO"),
                                           empresa = series.Field<string>("empresa"),
                                           numero = series.Field<string>("numero"),
                                           cuenta = series.Field<string>("cuenta"),
                                           linia = series.Field<int>("linia")
                                       }
                                        into leftJoin
                                   from series in leftJoin.DefaultIfEmpty()
                                   select new
                                   {
                                       // This column list mirrors the one in
                                       // consultarDepocomLotes, so both methods return the same
                                       // schema. A column added to one list must be added to the
                                       // other for the steps to chain.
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
                                       serieart_salidas = (series != null ? series.Field<decimal>("serieart_salidas") : dades.Field<decimal>("serieart_salidas")),
                                       serieart_entradas = (series != null ? series.Field<decimal>("serieart_entradas") : dades.Field<decimal>("serieart_entradas"))
                                   }).__CopyToDataTable();

            // As in the batch join, a null or empty copy falls back to returning the untouched
            // input table.
            if (dtCentral != null && dtCentral.Rows.Count > 0)
            {
                // Only the local parameter is cleared; the caller's table object is not modified.
                tdtResultado = null;
                // The joined copy becomes the value returned below.
                tdtResultado = dtCentral;
            }

            // Callers must take this return value, since it may be a different table from the one
            // they passed in.
            return tdtResultado;
        }

        /// <summary>
        /// Collapses lines into one row per company, item, size, colour, year, date, account and
        /// number.
        /// </summary>
        private DataTable consultarDepocomAgrupar(DataTable tdtAgrupar)
        {
            // linia and other line-level detail are not part of the key and do not appear in the
            // output, so each result row can stand for several source lines. Text columns outside
            // the key keep the largest value in the group under the default string comparison. For
            // example, two lines with almacen "A" and "B" report "B".
            return (from item in tdtAgrupar.AsEnumerable()
                    group item by new { empresa = item.Field<string>("empresa"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), ejercicio = item.Field<string>("EJERCICIO"), fecha = item.Field<DateTime>("fecha"), cuenta = item.Field<string>("cuenta"), numero = item.Field<string>("numero") }
                                into g
                    select new
                    {
                        // The output column is named ejercicio in lower case, while the input
                        // column is EJERCICIO. empresa comes from Max over a group that shares one
                        // empresa value, so it equals the key. Quantities, amounts, batch and
                        // serial figures are plain sums over the group.
                        ejercicio = g.Key.ejercicio,
                        documento = g.Max(x => x.Field<string>("documento")),
                        orden = g.Max(x => x.Field<string>("orden")),
                        tipo = g.Max(x => x.Field<string>("tipo")),
                        tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                        empresa = g.Max(x => x.Field<string>("empresa")),
                        g.Key.numero,
                        letra = g.Max(x => x.Field<string>("letra")),
                        nombre_cuenta = g.Max(x => x.Field<string>("nombre_cuenta")),
                        g.Key.fecha,
                        g.Key.cuenta,
                        almacen = g.Max(x => x.Field<string>("almacen")),
                        almdest = g.Max(x => x.Field<string>("almdest")),
                        g.Key.articulo,
                        nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                        g.Key.talla,
                        g.Key.color,
                        salidas =  g.Sum(z => z.Field<decimal>("salidas")),
                        entradas =  g.Sum(z => z.Field<decimal>("entradas")),
                        precio =  g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) /
                                (g.Sum(y => CalcularUnidadesParaPrecio(y)).Equals(0m) ? 1 : g.Sum(y => CalcularUnidadesParaPrecio(y)))),
                        importe =  g.Sum(z => z.Field<decimal>("importe")),
                        salidas_cajas =  g.Sum(z => z.Field<decimal>("salidas_cajas")),
                        entradas_cajas =  g.Sum(z => z.Field<decimal>("entradas_cajas")),
                        salidas_peso =  g.Sum(z => z.Field<decimal>("salidas_peso")),
                        entradas_peso =  g.Sum(z => z.Field<decimal>("entradas_peso")),
                        lote_salidas =  g.Sum(z => z.Field<decimal>("lote_salidas")),
                        lote_entradas =  g.Sum(z => z.Field<decimal>("lote_entradas")),
                        lote_salidas_peso =  g.Sum(z => z.Field<decimal>("lote_salidas_peso")),
                        lote_entradas_peso =  g.Sum(z => z.Field<decimal>("lote_entradas_peso")),
                        serieart_salidas =  g.Sum(z => z.Field<decimal>("serieart_salidas")),
                        serieart_entradas = g.Sum(z => z.Field<decimal>("serieart_entradas"))
                    }).__CopyToDataTable();
        }
        #endregion
    }
}
