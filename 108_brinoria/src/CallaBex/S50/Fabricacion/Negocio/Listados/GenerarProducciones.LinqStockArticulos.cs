/*
 * Builds the stock table for the production listing by joining the article rows in ldtArticulos
 * with the warehouse stock rows in ldtStock2. Unless _lStAlm is set, ldtStock2 is first collapsed
 * to one row per article, size, colour and warehouse. A left join then keeps every article row,
 * and the result replaces ldtStock.
 */
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public partial class GenerarProducciones : brinoria.listados.Clases.Listados
    {
        private void _LinqStockArticulos() {
            if (!_lStAlm) {
                // antes de hacer el LINQ hay que obtener el stock agrupado por almacen y unificar las tallas
                // y hacer el LINQ sino se duplican las lineas al tener tallas numericas y no decimales
                ldtStock2 = (from a in ldtStock2.AsEnumerable()
                             group a by new {
                                 // Keys are trimmed so that values differing only in padding land
                                 // in one group. For example, two rows with article "A1 " and
                                 // "A1", size 38 and stock 3 and 2 become one row with stock 5.
                                 articulo = a.Field<string>("articulo").Trim(),
                                 talla = a.Field<string>("talla").Trim(),
                                 color = a.Field<string>("color").Trim(),
                                 almacen = a.Field<string>("almacen").Trim()
                             } into g
                             select new {
                                 // The rebuilt table keeps only the key columns and the summed
                                 // stock, ordered by article code, and it replaces ldtStock2 for
                                 // the join below.
                                 g.Key.articulo,
                                 g.Key.talla,
                                 g.Key.color,
                                 g.Key.almacen,
                                 stock = g.Sum(x => x.Field<decimal>("stock"))
                             }
                       ).OrderBy(i => i.articulo).__CopyToDataTable();
            }

            // Each article row yields one output row per matching stock row. An article row with
            // no match still yields one row, with stock 0.
            ldtStock = (from a in ldtArticulos.AsEnumerable()
                        join b in ldtStock2.AsEnumerable() on new {
                            // Both sides are trimmed for matching only; the output columns take
                            // the untrimmed values from the article row.
                            articulo = a.Field<string>("codigo").Trim(),
                            talla = a.Field<string>("talla").Trim(),
                            color = a.Field<string>("color").Trim(),
                            almacen = a.Field<string>("almacen").Trim()
                        }
                        equals new {
                            articulo = b.Field<string>("articulo").Trim(),
                            talla = b.Field<string>("talla").Trim(),
                            color = b.Field<string>("color").Trim(),
                            almacen = b.Field<string>("almacen").Trim()
                        } into leftJoin
                        from c in leftJoin.DefaultIfEmpty()
                        select new {
                            // For peso, dots are replaced by commas before parsing with the
                            // current culture, so under a comma-decimal culture "1.5" becomes 1.5.
                            // An empty or unparsable value gives 0.
                            codigo = a.Field<string>("codigo"),
                            talla = a.Field<string>("talla"),
                            color = a.Field<string>("color"),
                            stock = c == null ? 0 : c.Field<decimal>("stock"),
                            lcolor = a == null ? false : a.Field<bool>("lcolor"),
                            marca = a == null ? "" : a.Field<string>("marca"),
                            familia = a == null ? "" : a.Field<string>("familia"),
                            subfamilia = a == null ? "" : a.Field<string>("subfamilia"),
                            unicaja = a == null ? 0 : a.Field<decimal>("unicaja"),
                            peso = a == null ? 0 :
                            (
                                 !string.IsNullOrEmpty(a.Field<string>("peso")?.Trim()) &&
                                 decimal.TryParse(a.Field<string>("peso").Replace(".", ","), out decimal ct) ? ct : 0
                            ),
                            almacen = a == null ? "" : a.Field<string>("almacen")
                        }
                ).__CopyToDataTable();
        }
    }
}
