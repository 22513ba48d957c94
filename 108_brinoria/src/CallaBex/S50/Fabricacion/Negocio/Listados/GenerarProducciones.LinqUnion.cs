/*
 * Builds one result table of articles enriched with supplier data, stock, pending orders,
 * production, transfers and precalculated totals. The method reads nine DataTable fields shared
 * across the partial class, so those tables must be filled before it runs, and it overwrites
 * ldtResult with the merged rows. Every article row is kept: each other table is left outer joined
 * on trimmed article code, size and colour, plus warehouse for the stock, order, production and
 * transfer tables. Absent matches become empty strings, zeros, false or DateTime.MinValue. The
 * consumos, recomendado and porpedir columns start at zero in the output.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public partial class GenerarProducciones : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Each join is a group join followed by DefaultIfEmpty, so an article with no match still
        /// yields one row with a null item. A key matched by several rows in a joined table repeats
        /// the article row; for example, two supplier rows and two stock rows for one key give four
        /// output rows. Key columns on both sides must hold non-null strings, because Trim is
        /// called on each value. Trimming lets "A1 " in one table match "A1" in another. The
        /// supplier and precalculated tables are matched without warehouse, so one of their rows
        /// can join articles in every warehouse.
        /// </summary>
        private void _LinqUnion()
        {
            //Incluimos los artículos
            ldtResult = (from c in ldtArticulos.AsEnumerable()
                         join d in ldtReferPro.AsEnumerable()
                             on new { codigo = c.Field<string>("codigo").Trim(), talla = c.Field<string>("talla").Trim(), color = c.Field<string>("color").Trim() }
                             equals new { codigo = d.Field<string>("articulo").Trim(), talla = d.Field<string>("talla").Trim(), color = d.Field<string>("color").Trim() } into ArtReferPro
                         from itemArtReferPro in ArtReferPro.DefaultIfEmpty()
                         //Incluimos el stock
                         join r in ldtStock.AsEnumerable()
                             on new { codigo = c.Field<string>("codigo").Trim(), talla = c.Field<string>("talla").Trim(), color = c.Field<string>("color").Trim(), almacen = c.Field<string>("almacen").Trim() }
                             equals new { codigo = r.Field<string>("articulo").Trim(), talla = r.Field<string>("talla").Trim(), color = r.Field<string>("color").Trim(), almacen = r.Field<string>("almacen").Trim() } into StockDisp
                         from itemStockDispo in StockDisp.DefaultIfEmpty()
                         //Incluimos los pedidos pendientes de servir
                         join ps in ldtPedidosPteServir.AsEnumerable()
                             on new { codigo = c.Field<string>("codigo").Trim(), talla = c.Field<string>("talla").Trim(), color = c.Field<string>("color").Trim(), almacen = c.Field<string>("almacen").Trim() }
                             equals new { codigo = ps.Field<string>("articulo").Trim(), talla = ps.Field<string>("talla").Trim(), color = ps.Field<string>("color").Trim(), almacen = ps.Field<string>("almacen").Trim() } into PenServ
                         from itemPenServ in PenServ.DefaultIfEmpty()
                         //Incluimos los pedidos pendientes de recibir
                         join pr in ldtPedidosPteRecibir.AsEnumerable()
                             on new { codigo = c.Field<string>("codigo").Trim(), talla = c.Field<string>("talla").Trim(), color = c.Field<string>("color").Trim(), almacen = c.Field<string>("almacen").Trim() }
                             equals new { codigo = pr.Field<string>("articulo").Trim(), talla = pr.Field<string>("talla").Trim(), color = pr.Field<string>("color").Trim(), almacen = pr.Field<string>("almacen").Trim() } into PenReb
                         from itemPenReb in PenReb.DefaultIfEmpty()
                         //Incluimos las entradas de producción
                         join prode in ldtProdEntrada.AsEnumerable()
                             on new { codigo = c.Field<string>("codigo").Trim(), talla = c.Field<string>("talla").Trim(), color = c.Field<string>("color").Trim(), almacen = c.Field<string>("almacen").Trim() }
                             equals new { codigo = prode.Field<string>("articulo").Trim(), talla = prode.Field<string>("talla").Trim(), color = prode.Field<string>("color").Trim(), almacen = prode.Field<string>("almacen").Trim() } into ProdE
                         from itemProdE in ProdE.DefaultIfEmpty()
                         //Incluimos las salidas de producción
                         join prods in ldtProdSalida.AsEnumerable()
                             on new { codigo = c.Field<string>("codigo").Trim(), talla = c.Field<string>("talla").Trim(), color = c.Field<string>("color").Trim(), almacen = c.Field<string>("almacen").Trim() }
                             equals new { codigo = prods.Field<string>("articulo").Trim(), talla = prods.Field<string>("talla").Trim(), color = prods.Field<string>("color").Trim(), almacen = prods.Field<string>("almacen").Trim() } into ProdS
                         from itemProdS in ProdS.DefaultIfEmpty()
                         //Incluimos las entradas por traspaso
                         join transe in ldtTransEntrada.AsEnumerable()
                             on new { codigo = c.Field<string>("codigo").Trim(), talla = c.Field<string>("talla").Trim(), color = c.Field<string>("color").Trim(), almacen = c.Field<string>("almacen").Trim() }
                             equals new { codigo = transe.Field<string>("articulo").Trim(), talla = transe.Field<string>("talla").Trim(), color = transe.Field<string>("color").Trim(), almacen = transe.Field<string>("almacen").Trim() } into TransE
                         from itemTransE in TransE.DefaultIfEmpty()
                         //Incluimos las salidas por traspaso
                         join transs in ldtTransSalida.AsEnumerable()
                             on new { codigo = c.Field<string>("codigo").Trim(), talla = c.Field<string>("talla").Trim(), color = c.Field<string>("color").Trim(), almacen = c.Field<string>("almacen").Trim() }
                             equals new { codigo = transs.Field<string>("articulo").Trim(), talla = transs.Field<string>("talla").Trim(), color = transs.Field<string>("color").Trim(), almacen = transs.Field<string>("almacen").Trim() } into TransS
                         from itemTransS in TransS.DefaultIfEmpty()
                         //Incluimos los registros precalculados
                         join mod in ldtModelo.AsEnumerable()
                             on new { codigo = c.Field<string>("codigo").Trim(), talla = c.Field<string>("talla").Trim(), color = c.Field<string>("color").Trim() }
                             equals new { codigo = mod.Field<string>("articulo").Trim(), talla = mod.Field<string>("talla").Trim(), color = mod.Field<string>("color").Trim() } into Modelo
                         from itemModelo in Modelo.DefaultIfEmpty()
                         select new
                         {
                             // The key columns codigo, talla, color and almacen are copied
                             // untrimmed from the article row, so the output keeps the spacing
                             // that matching ignored. Columns from joined tables fall back to a
                             // type default when their row is null. stocktotal reads an int column
                             // and widens it to decimal. peso is 0 when the text is null, empty or
                             // blank. Otherwise each dot becomes a comma before decimal.TryParse
                             // runs with the current culture, so "2.5" is parsed as "2,5", and
                             // text that fails to parse also gives 0.
                             codigo = c.Field<string>("codigo"),
                             nombre = c.Field<string>("nombre"),
                             talla = c.Field<string>("talla"),
                             color = c.Field<string>("color"),

                             //Referencias de Proveedores
                             proveedor = itemArtReferPro == null ? string.Empty : itemArtReferPro.Field<string>("proveedor"),
                             nomprovee = itemArtReferPro == null ? string.Empty : itemArtReferPro.Field<string>("nombre"),
                             pcompra = itemArtReferPro == null ? 0.0M : itemArtReferPro.Field<decimal>("pcompra"),
                             dto1 = itemArtReferPro == null ? 0.0M : itemArtReferPro.Field<decimal>("dto1"),
                             dto2 = itemArtReferPro == null ? 0.0M : itemArtReferPro.Field<decimal>("dto2"),
                             dto4 = itemArtReferPro == null ? 0.0M : itemArtReferPro.Field<decimal>("dto4"),
                             dto5 = itemArtReferPro == null ? 0.0M : itemArtReferPro.Field<decimal>("dto5"),
                             dto6 = itemArtReferPro == null ? 0.0M : itemArtReferPro.Field<decimal>("dto6"),
                             dto7 = itemArtReferPro == null ? 0.0M : itemArtReferPro.Field<decimal>("dto7"),
                             moneda = itemArtReferPro == null ? string.Empty : itemArtReferPro.Field<string>("moneda"),
                             nommoneda = itemArtReferPro == null ? string.Empty : itemArtReferPro.Field<string>("nommoneda"),
                             fecha_ult = itemArtReferPro == null ? DateTime.MinValue : itemArtReferPro.Field<DateTime>("fecha_ult"),

                             //Stock y kpi's por producto
                             minimo = c == null ? 0.0M : c.Field<decimal>("minimo"),
                             maximo = c == null ? 0.0M : c.Field<decimal>("maximo"),
                             stock = itemStockDispo == null ? 0.0M : itemStockDispo.Field<decimal>("stock"),
                             penserv = itemPenServ == null ? 0.0M : itemPenServ.Field<decimal>("penserv"),
                             penreb = itemPenReb == null ? 0.0M : itemPenReb.Field<decimal>("penreb"),
                             prodentre = itemProdS == null ? 0.0M : itemProdS.Field<decimal>("total"),
                             prodsale = itemProdE == null ? 0.0M : itemProdE.Field<decimal>("total"),
                             prodpre = itemProdS == null ? 0.0M : itemProdS.Field<decimal>("totprevis"),
                             tentrada = itemTransS == null ? 0.0M : itemTransS.Field<decimal>("total"),
                             tsalida = itemTransE == null ? 0.0M : itemTransE.Field<decimal>("total"),
                             tspre = itemTransS == null ? 0.0M : itemTransS.Field<decimal>("totprevis"),

                             consumos = 0.0M,
                             recomendado = 0.0M,
                             porpedir = 0.0M,

                             lcolor = c.Field<bool>("lcolor"),
                             existereferpro = itemArtReferPro == null ? false : itemArtReferPro.Field<bool>("existereferpro"),
                             marca = c.Field<string>("marca"),
                             familia = c.Field<string>("familia"),
                             subfamilia = c.Field<string>("subfamilia"),
                             stocktotal = itemModelo == null ? 0.0M : itemModelo.Field<int>("total"),

                             unicaja = c == null ? 0.0M : c.Field<decimal>("unicaja"),
                             peso = c == null || string.IsNullOrEmpty(c.Field<string>("peso")?.Trim()) ? 0M : decimal.TryParse(c.Field<string>("peso").Replace(".", ","), out decimal _dWeight) ? _dWeight : 0M,

                             almacen = c.Field<string>("almacen")
                         }).__CopyToDataTable();
        }
    }
}
