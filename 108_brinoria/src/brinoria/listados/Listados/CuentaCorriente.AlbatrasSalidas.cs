/*
 * Enriches stock-movement report lines with per-line batch (lote_*) and serial (serieart_*)
 * quantities taken from side tables, then collapses lines into grouped totals. The batch and
 * serial steps each left-join the line table to a detail table on EJERCICIO, empresa, numero and
 * linia, and return a table with the same column set they read, so their outputs can be fed into
 * each other or into the grouping step. The grouping step sums quantities and amounts, and
 * computes a unit-weighted price. The methods share no fields and work only on the tables passed
 * in. Every column they read must exist, and the int, DateTime and decimal ones must be non-null,
 * or Field<T> throws.
 */
#region

using System;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using Unity;

#endregion

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : Clases.Listados
    {
        #region Albatros

        /// <summary>
        /// Left-joins the report lines with their batch quantities on fiscal year, empresa, numero
        /// and linia. A line with no batch row keeps its own lote_* values. A line matching several
        /// batch rows comes out once per batch row, each copy carrying the line's full salidas,
        /// importe and other non-batch amounts.
        /// </summary>
        private DataTable consultarAlbatrasSalidasLotes(DataTable tdtResultado, DataTable tdtLotes)
        {
            // The group join followed by DefaultIfEmpty is the LINQ left outer join: each report
            // line yields at least one row, and lotes is null when no batch row matches. Output
            // order follows tdtResultado, with a line's batch matches kept in tdtLotes order.
            DataTable resultado = (from dades in tdtResultado.AsEnumerable()
                join lotes in tdtLotes.AsEnumerable() on new
                {
                    // Keys are compared through anonymous-type equality, so the string parts match
                    // ordinally and case-sensitively, and two null strings count as equal. The
                    // property names and types must match on both sides for the join to compile.
                    ejercicio = dades.Field<string>("EJERCICIO"),
                    empresa = dades.Field<string>("empresa"),
                    numero = dades.Field<string>("numero"),
                    linia = dades.Field<int>("linia")
                } equals new
                {
                    ejercicio = lotes.Field<string>("EJERCICIO"),
                    empresa = lotes.Field<string>("empresa"),
                    numero = lotes.Field<string>("numero"),
                    linia = lotes.Field<int>("linia")
                } into leftJoin
                from lotes in leftJoin.DefaultIfEmpty()
                select new
                {
                    // Every non-batch column is copied from the report line unchanged. Fields on a
                    // duplicated line, such as importe or serieart_*, therefore appear in full on
                    // each copy.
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
                    lote_salidas = lotes != null
                        ? lotes.Field<decimal>("lote_salidas")
                        : dades.Field<decimal>("lote_salidas"),
                    lote_entradas = lotes != null
                        ? lotes.Field<decimal>("lote_entradas")
                        : dades.Field<decimal>("lote_entradas"),
                    lote_salidas_peso = lotes != null
                        ? lotes.Field<decimal>("lote_salidas_peso")
                        : dades.Field<decimal>("lote_salidas_peso"),
                    lote_entradas_peso = lotes != null
                        ? lotes.Field<decimal>("lote_entradas_peso")
                        : dades.Field<decimal>("lote_entradas_peso"),
                    serieart_salidas = dades.Field<decimal>("serieart_salidas"),
                    serieart_entradas = dades.Field<decimal>("serieart_entradas")
                }).__CopyToDataTable();
            // A left join never drops a line, so resultado is only empty when tdtResultado had no
            // rows. In that case, or if the copy yields null, the caller gets its own table object
            // back.
            if (resultado != null && resultado.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = resultado;
            }

            return tdtResultado;
        }

        /// <summary>
        /// Works the same way as the batch join, but replaces only serieart_salidas and
        /// serieart_entradas from tdtSeries and keeps the line's lote_* values. Duplication
        /// compounds: a line with 2 matching batch rows and 3 matching serial rows ends up as 6
        /// rows once both joins have run, whichever runs first.
        /// </summary>
        private DataTable consultarAlbatrasSalidasSeries(DataTable tdtResultado, DataTable tdtSeries)
        {
            // series is null for lines with no serial row, and those lines fall back to their own
            // serieart_* values.
            DataTable resultado = (from dades in tdtResultado.AsEnumerable()
                join series in tdtSeries.AsEnumerable() on new
                {
                    ejercicio = dades.Field<string>("EJERCICIO"),
                    empresa = dades.Field<string>("empresa"),
                    numero = dades.Field<string>("numero"),
                    linia = dades.Field<int>("linia")
                } equals new
                {
                    ejercicio = series.Field<string>("EJERCICIO"),
                    empresa = series.Field<string>("empresa"),
                    numero = series.Field<string>("numero"),
                    linia = series.Field<int>("linia")
                } into leftJoin
                from series in leftJoin.DefaultIfEmpty()
                select new
                {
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
                    serieart_salidas = series != null
                        ? series.Field<decimal>("serieart_salidas")
                        : dades.Field<decimal>("serieart_salidas"),
                    serieart_entradas = series != null
                        ? series.Field<decimal>("serieart_entradas")
                        : dades.Field<decimal>("serieart_entradas")
                }).__CopyToDataTable();
            // The same fallback as the batch join applies: an empty input returns the original
            // tdtResultado object.
            if (resultado != null && resultado.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = resultado;
            }

            return tdtResultado;
        }


        /// <summary>
        /// Groups merged lines per company, item, size, colour, year, date and document number,
        /// summing quantities and amounts. documento is not in the key, so rows sharing numero,
        /// date and item but differing in it fall into one group.
        /// </summary>
        private DataTable consultarAlbatrasSalidasAgrupar(DataTable tdtAgrupar)
        {
            // linia is neither in the key nor in the output, so the grouped rows no longer
            // identify source lines. Because the key mixes strings and DateTime, fecha must match
            // exactly, time part included, for rows to share a group.
            return (from item in tdtAgrupar.AsEnumerable()
                group item by new
                {
                    empresa = item.Field<string>("empresa"),
                    articulo = item.Field<string>("articulo"),
                    talla = item.Field<string>("talla"),
                    color = item.Field<string>("color"),
                    ejercicio = item.Field<string>("EJERCICIO"),
                    fecha = item.Field<DateTime>("fecha"),
                    numero = item.Field<string>("numero")
                }
                into g
                select new
                {
                    // Each non-key text column takes its own Max over the group's non-null values,
                    // so documento, orden and cuenta in one output row may come from different
                    // source rows. precio is a weighted average of the rows' prices, using
                    // CalcularUnidadesParaPrecio as the weight. For example, prices 10 and 4 with
                    // weights 2 and 6 give 10*2/8 + 4*6/8 = 5.5. When the weights sum to zero, the
                    // divisor becomes 1 instead, so the result is the raw sum of price times
                    // weight rather than an average. The weight total is computed again for every
                    // row in the group.
                    g.Key.ejercicio,
                    documento = g.Max(x => x.Field<string>("documento")),
                    orden = g.Max(x => x.Field<string>("orden")),
                    tipo = g.Max(x => x.Field<string>("tipo")),
                    tipo_documento =
                        g.Max(x => x.Field<string>("tipo_documento")),
                    empresa = g.Max(x => x.Field<string>("empresa")),
                    g.Key.numero,
                    letra = g.Max(x => x.Field<string>("letra")),
                    nombre_cuenta =
                        g.Max(x => x.Field<string>("nombre_cuenta")),
                    g.Key.fecha,
                    cuenta = g.Max(x => x.Field<string>("cuenta")),
                    almacen = g.Max(x => x.Field<string>("almacen")),
                    almdest = g.Max(x => x.Field<string>("almdest")),
                    g.Key.articulo,
                    nombre_articulo =
                        g.Max(x => x.Field<string>("nombre_articulo")),
                    g.Key.talla,
                    g.Key.color,
                    salidas = g.Sum(z => z.Field<decimal>("salidas")),
                    entradas = g.Sum(z => z.Field<decimal>("entradas")),
                    precio = g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) / (g.Sum(y => CalcularUnidadesParaPrecio(y)).Equals(decimal.Zero) ? decimal.One : g.Sum(y => CalcularUnidadesParaPrecio(y)))),
                    importe = g.Sum(z => z.Field<decimal>("importe")),
                    salidas_cajas =
                        g.Sum(z => z.Field<decimal>("salidas_cajas")),
                    entradas_cajas =
                        g.Sum(z => z.Field<decimal>("entradas_cajas")),
                    salidas_peso = g.Sum(z => z.Field<decimal>("salidas_peso")),
                    entradas_peso =
                        g.Sum(z => z.Field<decimal>("entradas_peso")),
                    lote_salidas = g.Sum(z => z.Field<decimal>(
                        "lote_salidas")),
                    lote_entradas = g.Sum(z => z.Field<decimal>(
                        "lote_entradas")),
                    lote_salidas_peso = g.Sum(z => z.Field<decimal>(
                        "lote_salidas_peso")),
                    lote_entradas_peso = g.Sum(z => z.Field<decimal>(
                        "lote_entradas_peso")),
                    serieart_salidas = g.Sum(z => z.Field<decimal>(
                        "serieart_salidas")),
                    serieart_entradas = g.Sum(z => z.Field<decimal>(
                        "serieart_entradas"))
                }).__CopyToDataTable();
        }

        #endregion
    }
}
