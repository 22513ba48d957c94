/*
 * Reshapes the shared article and stock DataTables held in fields for the purchase-order listing.
 * _LinqArticulos collapses article rows that share trimmed code, size, color and warehouse.
 * _LinqStockArticulos optionally totals stock per the same key when _lStAlm is false. It then
 * left-joins articles to stock into ldtStock, so it reads whatever ldtArticulos holds at the time
 * it is called.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using System.Windows.Forms;
using System.Data.Sql;
using System.Web.Script.Serialization;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public partial class GenerarPedidoCompra : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Replaces ldtArticulos with one row per key, ordered by code; non-key columns take the
        /// first row's value, so minimo and maximo are not added up.
        /// </summary>
        private void _LinqArticulos()
        {
            // Keys are trimmed, so "A1 " and "A1" with the same size, color and warehouse merge
            // into one row with code "A1".
            ldtArticulos = ldtArticulos.AsEnumerable()
                .GroupBy(a => new {codigo = a.Field<string>("codigo").Trim(), talla = a.Field<string>("talla").Trim(), color = a.Field<string>("color").Trim(), almacen = a.Field<string>("almacen").Trim()})
                .Select(g => new
                {
                    codigo = g.Key.codigo,
                    nombre = g.Select(x => x.Field<string>("nombre")).First(),
                    minimo = g.Select(x => x.Field<decimal>("minimo")).First(),
                    maximo = g.Select(x => x.Field<decimal>("maximo")).First(),
                    talla = g.Key.talla,
                    color = g.Key.color,
                    lcolor = g.Select(x => x.Field<bool>("lcolor")).First(),
                    marca = g.Select(x => x.Field<string>("marca")).First(),
                    familia = g.Select(x => x.Field<string>("familia")).First(),
                    subfamilia = g.Select(x => x.Field<string>("subfamilia")).First(),
                    unicaja = g.Select(x => x.Field<decimal>("unicaja")).First(),
                    peso = g.Select(x => x.Field<string>("peso")).First(),
                    almacen = g.Key.almacen
                })
                .OrderBy(i => i.codigo).__CopyToDataTable();
        }
        /// <summary>
        /// Builds ldtStock with one row for each article-stock match, and one row with zero stock
        /// for an article that has no match.
        /// </summary>
        private void _LinqStockArticulos()
        {
            // Only when _lStAlm is false are duplicate stock rows summed, for example 5 and 3 into
            // 8. Otherwise an article with several stock rows for one key yields several joined
            // rows.
            if (!_lStAlm)
                {
                ldtStock2 = ldtStock2.AsEnumerable().GroupBy(a => new { articulo = a.Field<string>("articulo").Trim(), talla = a.Field<string>("talla").Trim(), color = a.Field<string>("color").Trim(), almacen = a.Field<string>("almacen").Trim() })
                    .Select(g => new
                    {
                        articulo = g.Key.articulo,
                        talla = g.Key.talla,
                        color = g.Key.color,
                        almacen = g.Key.almacen,
                        stock = g.Sum(x => x.Field<decimal>("stock"))

                    }).OrderBy(i => i.articulo).__CopyToDataTable();
                }

            // Weight text has "." replaced by "," before decimal.TryParse with the current
            // culture. Blank or unparsable weight becomes 0.
            ldtStock = ldtArticulos.AsEnumerable()
   .GroupJoin(
       ldtStock2.AsEnumerable(),
       a => new { codigo = a.Field<string>("codigo").Trim(), talla = a.Field<string>("talla").Trim(), color = a.Field<string>("color").Trim(), almacen = a.Field<string>("almacen").Trim() },
       b => new { codigo = b.Field<string>("articulo").Trim(), talla = b.Field<string>("talla").Trim(), color = b.Field<string>("color").Trim(), almacen = b.Field<string>("almacen").Trim() },
       (a, leftJoin) => new { a, leftJoin })
   .SelectMany(
       a => a.leftJoin.DefaultIfEmpty(),
       (a, c) => new
       {
           codigo = a.a.Field<string>("codigo"),
           talla = a.a.Field<string>("talla"),
           color = a.a.Field<string>("color"),
           stock = c != null ? c.Field<decimal>("stock") : 0m,
           lcolor = a.a != null ? a.a.Field<bool>("lcolor") : false,
           marca = a.a != null ? a.a.Field<string>("marca") : "",
           familia = a.a != null ? a.a.Field<string>("familia") : "",
           subfamilia = a.a != null ? a.a.Field<string>("subfamilia") : "",
           unicaja = a.a != null ? a.a.Field<decimal>("unicaja") : 0m,
           peso = a.a != null ? (string.IsNullOrEmpty(a.a.Field<string>("peso")?.Trim()) || !decimal.TryParse(a.a.Field<string>("peso").Replace(".", ","), out decimal num) ? 0m : num) : 0m,
           almacen = a.a != null ? a.a.Field<string>("almacen") : ""
       }).__CopyToDataTable();

        }
    
         
    }
}
