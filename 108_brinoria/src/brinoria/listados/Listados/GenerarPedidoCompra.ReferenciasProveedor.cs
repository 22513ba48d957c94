/*
 * Builds ldtReferPro, a table with one supplier row per article, size and colour, from the
 * supplier rows in ldtRef1. It can choose the row to keep in three ways: the last row in the
 * current order, the cheapest row after building per-supplier totals in ldtRef2, or the last row
 * with a caller-chosen predeterminado flag. Each of the three first collapses ldtRef1 through
 * _LinqGroupLast_ldtRef1, which overwrites that field, so the ungrouped rows are gone after any
 * call. ldtRef1, ldtRef2, ldtReferPro and _lcMonedaDefecto are shared fields. _LinqMejorReferPro
 * rebuilds ldtRef2 itself, while the other two read ldtRef2 as it stands.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Web.UI;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.reports;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public partial class GenerarPedidoCompra : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Keeps the last ldtRef1 row for each article/size/colour, then left-joins it with ldtRef2
        /// on the trimmed key plus fecha_ult. Every output column comes from the ldtRef1 row, and
        /// predeterminado is always true. An ldtRef1 row with no ldtRef2 match still yields one
        /// row, and one with several matches yields one row per match.
        /// </summary>
        private void _LinqUltimaReferPro()
        {
            _LinqGroupLast_ldtRef1();

            // Trim is applied on both sides so padded values still match. A null articulo, talla
            // or color throws here, and fecha_ult must be non-null in both tables because
            // Field<DateTime> cannot return DBNull.
            ldtReferPro = (from a in ldtRef1.AsEnumerable()
                           join b in ldtRef2.AsEnumerable()
                           on new { articulo = a.Field<string>("articulo").Trim(), talla = a.Field<string>("talla").Trim(), color = a.Field<string>("color").Trim(), fecha_ult = a.Field<DateTime>("fecha_ult") }
                           equals new { articulo = b.Field<string>("articulo").Trim(), talla = b.Field<string>("talla").Trim(), color = b.Field<string>("color").Trim(), fecha_ult = b.Field<DateTime>("fecha_ult") } into joined
                           from c in joined.DefaultIfEmpty()
                           select new
                           {
                               articulo = a.Field<string>("articulo"),
                               talla = a.Field<string>("talla"),
                               color = a.Field<string>("color"),
                               proveedor = a.Field<string>("proveedor"),
                               nombre = a.Field<string>("nombre"),
                               moneda = a.Field<string>("moneda"),
                               nommoneda = a.Field<string>("nommoneda"),
                               pcompra = a.Field<decimal>("pcompra"),
                               dto1 = a.Field<decimal>("dto1"),
                               dto2 = a.Field<decimal>("dto2"),
                               dto4 = a.Field<decimal>("dto4"),
                               dto5 = a.Field<decimal>("dto5"),
                               dto6 = a.Field<decimal>("dto6"),
                               dto7 = a.Field<decimal>("dto7"),
                               fecha_ult = a.Field<DateTime>("fecha_ult"),
                               coste = a.Field<decimal>("coste"),
                               costemon = a.Field<decimal>("costemon"),
                               marca = a.Field<string>("marca"),
                               familia = a.Field<string>("familia"),
                               subfamilia = a.Field<string>("subfamilia"),
                               predeterminado = true
                           }).OrderBy(c => c.articulo).__CopyToDataTable();
        }

        /// <summary>
        /// Picks the ldtRef1 row with the lowest coste for each article/size/colour. First it
        /// builds per-supplier cost totals in ldtRef2, with costemon filled in through the currency
        /// step below.
        /// </summary>
        private void _LinqMejorReferPro()
        {
            // Sums coste per article, size, colour, supplier and currency; only articulo is left
            // untrimmed in the key. Example: rows (A, 40, red, P1, EUR) costing 10 and 5 become
            // one ldtRef2 row with coste 15. marca, familia and subfamilia take the greatest
            // string in the group, and costemon starts at 0 until the loops below set it.
            ldtRef2 = (from a in ldtRef1.AsEnumerable()
                       group a by new
                       {
                           articulo = a.Field<string>("articulo"),
                           talla = a.Field<string>("talla").Trim(),
                           color = a.Field<string>("color").Trim(),
                           proveedor = a.Field<string>("proveedor").Trim(),
                           moneda = a.Field<string>("moneda").Trim()
                       } into g
                       select new
                       {
                           g.Key.articulo,
                           g.Key.talla,
                           g.Key.color,
                           g.Key.proveedor,
                           g.Key.moneda,
                           coste = g.Sum(x => x.Field<decimal>("coste")),
                           costemon = 0.0m,
                           marca = g.Max(x => x.Field<string>("marca")),
                           familia = g.Max(x => x.Field<string>("familia")),
                           subfamilia = g.Max(x => x.Field<string>("subfamilia"))
                       }).OrderBy(c => c.articulo + c.talla + c.color + c.proveedor + c.moneda).__CopyToDataTable();

            // Drops groups whose summed coste is zero, such as a supplier whose rows all cost 0.
            // The AcceptChanges that follows removes the deleted rows from the table for good.
            foreach (DataRow dr in ldtRef2.Select("coste = 0"))
            {
                dr.Delete();
            }

            ldtRef2.AcceptChanges();

            #region #- Tratamiento si la moneda del proveedor es diferente a la moneda por defecto de la empresa
            // Totals already in the default currency are copied unchanged into costemon.
            foreach (DataRow dr in ldtRef2.Select("moneda = '" + _lcMonedaDefecto + "'"))
            {
                dr["costemon"] = dr["coste"];
            }

            ldtRef2.AcceptChanges();

            // Every other total is passed to Divisa._Convertir_Importe_Moneda with
            // _lcMonedaDefecto and EW_GLOBAL._Moneda._Codigo as the currency codes, and the
            // returned amount becomes costemon.
            foreach (DataRow dr in ldtRef2.Select("moneda <> '" + _lcMonedaDefecto + "'"))
            {
                dr["costemon"] = Divisa._Convertir_Importe_Moneda(Convert.ToDecimal(dr["coste"]), _lcMonedaDefecto, EW_GLOBAL._Moneda._Codigo);
            }
            #endregion

            ldtRef2.AcceptChanges();
            // Copying the sorted default view with ToTable gives a table whose real row order is
            // the sorted one, with the highest costemon first within each article/size/colour.
            ldtRef2.DefaultView.Sort = "articulo, talla, color, costemon desc";
            ldtRef2 = ldtRef2.DefaultView.ToTable();

            // With ldtRef1 sorted by descending coste, the last row in each group is the cheapest,
            // so the group-last call that follows keeps that row. Example: rows costing 10, 5 and
            // 7 for one article/size/colour are ordered 10, 7, 5, and the row with coste 5 is
            // kept.
            ldtRef1.DefaultView.Sort = "articulo, talla, color, coste desc";
            ldtRef1 = ldtRef1.DefaultView.ToTable();
            _LinqGroupLast_ldtRef1();

            // Left-joins the cheapest rows with the supplier totals on trimmed article, size and
            // colour plus proveedor, moneda and coste as they stand. All output columns come from
            // ldtRef1 and predeterminado is true. An unmatched row still yields one output row,
            // and a row with several matches is repeated once per match.
            ldtReferPro = (from a in ldtRef1.AsEnumerable()
                           join b in ldtRef2.AsEnumerable()
                           on new { articulo = a.Field<string>("articulo").Trim(), talla = a.Field<string>("talla").Trim(), color = a.Field<string>("color").Trim(), proveedor = a.Field<string>("proveedor"), moneda = a.Field<string>("moneda"), coste = a.Field<decimal>("coste") }
                           equals new { articulo = b.Field<string>("articulo").Trim(), talla = b.Field<string>("talla").Trim(), color = b.Field<string>("color").Trim(), proveedor = b.Field<string>("proveedor"), moneda = b.Field<string>("moneda"), coste = b.Field<decimal>("coste") } into joined
                           from c in joined.DefaultIfEmpty()
                           select new
                           {
                               articulo = a.Field<string>("articulo"),
                               talla = a.Field<string>("talla"),
                               color = a.Field<string>("color"),
                               proveedor = a.Field<string>("proveedor"),
                               nombre = a.Field<string>("nombre"),
                               moneda = a.Field<string>("moneda"),
                               nommoneda = a.Field<string>("nommoneda"),
                               pcompra = a.Field<decimal>("pcompra"),
                               dto1 = a.Field<decimal>("dto1"),
                               dto2 = a.Field<decimal>("dto2"),
                               dto4 = a.Field<decimal>("dto4"),
                               dto5 = a.Field<decimal>("dto5"),
                               dto6 = a.Field<decimal>("dto6"),
                               dto7 = a.Field<decimal>("dto7"),
                               fecha_ult = a.Field<DateTime>("fecha_ult"),
                               coste = a.Field<decimal>("coste"),
                               costemon = a.Field<decimal>("costemon"),
                               marca = a.Field<string>("marca"),
                               familia = a.Field<string>("familia"),
                               subfamilia = a.Field<string>("subfamilia"),
                               predeterminado = true
                           }).OrderBy(c => c.articulo).__CopyToDataTable();
        }

        /// <summary>
        /// Same steps as _LinqUltimaReferPro, but the join uses only trimmed article, size and
        /// colour. predeterminado is set from lbPredet, which is false unless the caller passes
        /// true. Each ldtRef1 row appears once per matching ldtRef2 row, or once when nothing
        /// matches.
        /// </summary>
        private void _LinqPredetReferPro(bool lbPredet = false)
        {
            _LinqGroupLast_ldtRef1();

            ldtReferPro = (from a in ldtRef1.AsEnumerable()
                           join b in ldtRef2.AsEnumerable()
                           on new { articulo = a.Field<string>("articulo").Trim(), talla = a.Field<string>("talla").Trim(), color = a.Field<string>("color").Trim() }
                           equals new { articulo = b.Field<string>("articulo").Trim(), talla = b.Field<string>("talla").Trim(), color = b.Field<string>("color").Trim() } into joined
                           from c in joined.DefaultIfEmpty()
                           select new
                           {
                               articulo = a.Field<string>("articulo"),
                               talla = a.Field<string>("talla"),
                               color = a.Field<string>("color"),
                               proveedor = a.Field<string>("proveedor"),
                               nombre = a.Field<string>("nombre"),
                               moneda = a.Field<string>("moneda"),
                               nommoneda = a.Field<string>("nommoneda"),
                               pcompra = a.Field<decimal>("pcompra"),
                               dto1 = a.Field<decimal>("dto1"),
                               dto2 = a.Field<decimal>("dto2"),
                               dto4 = a.Field<decimal>("dto4"),
                               dto5 = a.Field<decimal>("dto5"),
                               dto6 = a.Field<decimal>("dto6"),
                               dto7 = a.Field<decimal>("dto7"),
                               fecha_ult = a.Field<DateTime>("fecha_ult"),
                               coste = a.Field<decimal>("coste"),
                               costemon = a.Field<decimal>("costemon"),
                               marca = a.Field<string>("marca"),
                               familia = a.Field<string>("familia"),
                               subfamilia = a.Field<string>("subfamilia"),
                               predeterminado = lbPredet
                           }).OrderBy(c => c.articulo).__CopyToDataTable();
        }

        /// <summary>
        /// Collapses ldtRef1 to one row per trimmed article/size/colour and writes the result back
        /// to ldtRef1. GroupBy keeps source order inside each group, so g.Last() is the group's
        /// final row in ldtRef1's order on entry; _LinqMejorReferPro sorts ldtRef1 first to steer
        /// that choice. The key columns come out trimmed, predeterminado is true, and the rows are
        /// ordered by articulo.
        /// </summary>
        private void _LinqGroupLast_ldtRef1()
        {
            ldtRef1 = (from a in ldtRef1.AsEnumerable()
                       group a by new
                       {
                           articulo = a.Field<string>("articulo").Trim(),
                           talla = a.Field<string>("talla").Trim(),
                           color = a.Field<string>("color").Trim()
                       } into g
                       select new
                       {
                           articulo = g.Key.articulo,
                           talla = g.Key.talla,
                           color = g.Key.color,
                           proveedor = g.Last().Field<string>("proveedor"),
                           nombre = g.Last().Field<string>("nombre"),
                           moneda = g.Last().Field<string>("moneda"),
                           nommoneda = g.Last().Field<string>("nommoneda"),
                           pcompra = g.Last().Field<decimal>("pcompra"),
                           dto1 = g.Last().Field<decimal>("dto1"),
                           dto2 = g.Last().Field<decimal>("dto2"),
                           dto4 = g.Last().Field<decimal>("dto4"),
                           dto5 = g.Last().Field<decimal>("dto5"),
                           dto6 = g.Last().Field<decimal>("dto6"),
                           dto7 = g.Last().Field<decimal>("dto7"),
                           fecha_ult = g.Last().Field<DateTime>("fecha_ult"),
                           coste = g.Last().Field<decimal>("coste"),
                           costemon = g.Last().Field<decimal>("costemon"),
                           marca = g.Last().Field<string>("marca"),
                           familia = g.Last().Field<string>("familia"),
                           subfamilia = g.Last().Field<string>("subfamilia"),
                           predeterminado = true
                       }).OrderBy(c => c.articulo).__CopyToDataTable();
        }
    }
}
