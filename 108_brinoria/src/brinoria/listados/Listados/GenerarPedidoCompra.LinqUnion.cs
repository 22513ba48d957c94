/*
 * Builds the purchase-order listing's result table by left-joining the article rows in
 * ldtArticulos to nine other DataTables held as fields of the partial class: supplier references,
 * stock, pending-to-serve orders, pending-to-receive orders, production entries and exits,
 * transfer entries and exits, and model totals. All of these fields must be filled before
 * _LinqUnion is called. The method writes its output only to ldtResult, so later steps of the
 * class read the joined data from there. Match keys are trimmed so that padded values such as "A1
 * " and "A1" pair up.
 */
using brinoria.listados.Clases;
using System;
using System.CodeDom;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace brinoria.listados.Listados
{
    public partial class GenerarPedidoCompra : brinoria.listados.Clases.Listados
    { 
        #region LINQ
        /// <summary>
        /// Each GroupJoin followed by SelectMany over DefaultIfEmpty is a left outer join, so an
        /// article with no match still yields one row, with a null item. An article matching two
        /// stock rows yields two rows, and further duplicates multiply. The ReferPro and Modelo
        /// joins use codigo, talla and color, while the rest also use almacen. Every step wraps the
        /// previous one in another "a", so deeper chains reach earlier items. Missing matches
        /// become 0, empty text, DateTime.MinValue or false. Peso swaps "." for "," before
        /// TryParse, so under a comma-decimal culture "2.5" gives 2.5. Key columns must be
        /// non-null, since Trim is called on them.
        /// </summary>
        private void _LinqUnion()
        {
            #region comentarioLINQ
            //LINQ Unión PEDIDOS (código, talla, color, alacen).
            #endregion
              
            ldtResult = ldtArticulos.AsEnumerable()
                .GroupJoin(
                    ldtReferPro.AsEnumerable(),
                    c => new
                    {
                        codigo = c.Field<string>("codigo").Trim(),
                        talla = c.Field<string>("talla").Trim(),
                        color = c.Field<string>("color").Trim()
                    },
                    d => new
                    {
                        codigo = d.Field<string>("articulo").Trim(),
                        talla = d.Field<string>("talla").Trim(),
                        color = d.Field<string>("color").Trim()
                    },
                    (c, ArtReferPro) => new
                    {
                        c,
                        ArtReferPro
                    })
                .SelectMany(
                    a => a.ArtReferPro.DefaultIfEmpty(),
                    (a, itemArtReferPro) => new
                    {
                        a,
                        itemArtReferPro
                    })
                .GroupJoin(
                    ldtStock.AsEnumerable(),
                    a => new
                    {
                        codigo = a.a.c.Field<string>("codigo").Trim(),
                        talla = a.a.c.Field<string>("talla").Trim(),
                        color = a.a.c.Field<string>("color").Trim(),
                        almacen = a.a.c.Field<string>("almacen").Trim()
                    },
                    r => new
                    {
                        codigo = r.Field<string>("articulo").Trim(),
                        talla = r.Field<string>("talla").Trim(),
                        color = r.Field<string>("color").Trim(),
                        almacen = r.Field<string>("almacen").Trim()
                    },
                    (a, StockDisp) => new
                    {
                        a,
                        StockDisp
                    })
                .SelectMany(a => a.StockDisp.DefaultIfEmpty(),
                (a, itemStockDispo) => new
                {
                    a,
                    itemStockDispo
                })
                .GroupJoin(
                    ldtPedidosPteServir.AsEnumerable(),
                    a => new
                    {
                        codigo = a.a.a.a.c.Field<string>("codigo").Trim(),
                        talla = a.a.a.a.c.Field<string>("talla").Trim(),
                        color = a.a.a.a.c.Field<string>("color").Trim(),
                        almacen = a.a.a.a.c.Field<string>("almacen").Trim()
                    },
                    ps => new
                    {
                        codigo = ps.Field<string>("articulo").Trim(),
                        talla = ps.Field<string>("talla").Trim(),
                        color = ps.Field<string>("color").Trim(),
                        almacen = ps.Field<string>("almacen").Trim()
                    },
                    (a, PenServ) => new
                    {
                        a,
                        PenServ
                    })
                .SelectMany(a => a.PenServ.DefaultIfEmpty(),
                (a, itemPenServ) => new
                {
                    a,
                    itemPenServ
                })
                .GroupJoin(
                    ldtPedidosPteRecibir.AsEnumerable(),
                    a => new
                    {
                        codigo = a.a.a.a.a.a.c.Field<string>("codigo").Trim(),
                        talla = a.a.a.a.a.a.c.Field<string>("talla").Trim(),
                        color = a.a.a.a.a.a.c.Field<string>("color").Trim(),
                        almacen = a.a.a.a.a.a.c.Field<string>("almacen").Trim()
                    },
                    pr => new
                    {
                        codigo = pr.Field<string>("articulo").Trim(),
                        talla = pr.Field<string>("talla").Trim(),
                        color = pr.Field<string>("color").Trim(),
                        almacen = pr.Field<string>("almacen").Trim()
                    },
                    (a, PenReb) => new
                    {
                        a,
                        PenReb
                    })
                .SelectMany(a => a.PenReb.DefaultIfEmpty(),
                (a, itemPenReb) => new
                {
                    a,
                    itemPenReb
                })
                .GroupJoin(
                  ldtProdEntrada.AsEnumerable(),
                  a => new
                  {
                      codigo = a.a.a.a.a.a.a.a.c.Field<string>("codigo").Trim(),
                      talla = a.a.a.a.a.a.a.a.c.Field<string>("talla").Trim(),
                      color = a.a.a.a.a.a.a.a.c.Field<string>("color").Trim(),
                      almacen = a.a.a.a.a.a.a.a.c.Field<string>("almacen").Trim()
                  },
                  prode => new
                  {
                      codigo = prode.Field<string>("articulo").Trim(),
                      talla = prode.Field<string>("talla").Trim(),
                      color = prode.Field<string>("color").Trim(),
                      almacen = prode.Field<string>("almacen").Trim()
                  },
                  (a, ProdE) => new
                  {
                      a,
                      ProdE
                  })
                .SelectMany(a => a.ProdE.DefaultIfEmpty(),
                (a, itemProdE) => new
                {
                    a,
                    itemProdE
                })
                .GroupJoin(
                  ldtProdSalida.AsEnumerable(),
                  a => new
                  {
                      codigo = a.a.a.a.a.a.a.a.a.a.c.Field<string>("codigo").Trim(),
                      talla = a.a.a.a.a.a.a.a.a.a.c.Field<string>("talla").Trim(),
                      color = a.a.a.a.a.a.a.a.a.a.c.Field<string>("color").Trim(),
                      almacen = a.a.a.a.a.a.a.a.a.a.c.Field<string>("almacen").Trim()
                  },
                  prods => new
                  {
                      codigo = prods.Field<string>("articulo").Trim(),
                      talla = prods.Field<string>("talla").Trim(),
                      color = prods.Field<string>("color").Trim(),
                      almacen = prods.Field<string>("almacen").Trim()
                  },
                  (a, ProdS) => new
                  {
                      a,
                      ProdS
                  })
                .SelectMany(a => a.ProdS.DefaultIfEmpty(),
                (a, itemProdS) => new
                {
                    a,
                    itemProdS
                })
                .GroupJoin(
                  ldtTransEntrada.AsEnumerable(),
                  a => new
                  {
                      codigo = a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("codigo").Trim(),
                      talla = a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("talla").Trim(),
                      color = a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("color").Trim(),
                      almacen = a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("almacen").Trim()
                  },
                  transe => new
                  {
                      codigo = transe.Field<string>("articulo").Trim(),
                      talla = transe.Field<string>("talla").Trim(),
                      color = transe.Field<string>("color").Trim(),
                      almacen = transe.Field<string>("almacen").Trim()
                  },
                  (a, TransE) => new
                  {
                      a,
                      TransE
                  })
                .SelectMany(a => a.TransE.DefaultIfEmpty(),
                (a, itemTransE) => new
                {
                    a,
                    itemTransE
                })
                .GroupJoin(
                  ldtTransSalida.AsEnumerable(),
                  a => new
                  {
                      codigo = a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("codigo").Trim(),
                      talla = a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("talla").Trim(),
                      color = a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("color").Trim(),
                      almacen = a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("almacen").Trim()
                  },
                  transs => new
                  {
                      codigo = transs.Field<string>("articulo").Trim(),
                      talla = transs.Field<string>("talla").Trim(),
                      color = transs.Field<string>("color").Trim(),
                      almacen = transs.Field<string>("almacen").Trim()
                  },
                  (a, TransS) => new
                  {
                      a,
                      TransS
                  })
                .SelectMany(a => a.TransS.DefaultIfEmpty(),
                (a, itemTransS) => new
                {
                    a,
                    itemTransS
                })
                .GroupJoin(
                  ldtModelo.AsEnumerable(),
                  a => new
                  {
                      codigo = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("codigo").Trim(),
                      talla = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("talla").Trim(),
                      color = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("color").Trim()
                  },
                  mod => new
                  {
                      codigo = mod.Field<string>("articulo").Trim(),
                      talla = mod.Field<string>("talla").Trim(),
                      color = mod.Field<string>("color").Trim()
                  },
                  (a, Modelo) => new
                  {
                      a,
                      Modelo
                  })
                .SelectMany(a => a.Modelo.DefaultIfEmpty(),
                (a, itemModelo) => new
                {
                    #region Campos
                    coarticu = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("codigo"),
                    noarticu = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("nombre"),
                    cotalla = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("talla"),
                    cocolor = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("color"),
                    coprov = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? string.Empty : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<string>("proveedor"),
                    noprov = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? string.Empty : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<string>("nombre"),
                    pcompra = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<decimal>("pcompra"),
                    dto1 = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<decimal>("dto1"),
                    dto2 = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<decimal>("dto2"),
                    dto4 = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<decimal>("dto4"),
                    dto5 = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<decimal>("dto5"),
                    dto6 = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<decimal>("dto6"),
                    dto7 = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<decimal>("dto7"),
                    moneda = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? string.Empty : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<string>("moneda"),
                    nommoneda = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? string.Empty : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<string>("nommoneda"),
                    ultfeccomp = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro == null ? DateTime.MinValue : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<DateTime>("fecha_ult"),
                    aemin = (a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<decimal>("minimo")),
                    aemax = (a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<decimal>("maximo")),
                    aestock = (a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemStockDispo == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemStockDispo.Field<decimal>("stock")),
                    penserv = (a.a.a.a.a.a.a.a.a.a.a.a.itemPenServ == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.itemPenServ.Field<decimal>("penserv")),
                    penrec = (a.a.a.a.a.a.a.a.a.a.itemPenReb == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.itemPenReb.Field<decimal>("penreb")),
                    prodsa = (a.a.a.a.a.a.itemProdS == null ? 0.0m : a.a.a.a.a.a.itemProdS.Field<decimal>("total")),
                    prodent = (a.a.a.a.a.a.a.a.itemProdE == null ? 0.0m : a.a.a.a.a.a.a.a.itemProdE.Field<decimal>("total")),
                    prodprevsa = (a.a.a.a.a.a.itemProdS == null ? 0.0m : a.a.a.a.a.a.itemProdS.Field<decimal>("totprevis")),
                    transsa = (a.a.itemTransS == null ? 0.0m : a.a.itemTransS.Field<decimal>("total")),
                    transent = (a.a.a.a.itemTransE == null ? 0.0m : a.a.a.a.itemTransE.Field<decimal>("total")),
                    transprevsa = (a.a.itemTransS == null ? 0.0m : a.a.itemTransS.Field<decimal>("totprevis")),
                    nececomp = 0.0m,
                    neceprov = 0.0m,
                    valorado = 0.0m,
                    lcolor = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<bool>("lcolor"),
                    artreferpro = (a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro != null ? a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.itemArtReferPro.Field<bool>("existereferpro") : false),
                    marca = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("marca"),
                    familia = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("familia"),
                    subfamilia = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("subfamilia"),
                    totalmodelo = (itemModelo == null ? 0.0m : itemModelo.Field<int>("total")),
                    unicaja = (a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c == null ? 0.0m : a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<decimal>("unicaja")),
                    peso = (a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c != null && !string.IsNullOrEmpty(a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("peso")?.Trim()) &&
                        Decimal.TryParse(a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("peso").Replace(".", ","), out decimal resultado) ? resultado : decimal.Zero),
                    almacen = a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.a.c.Field<string>("almacen")
                    #endregion

                }).__CopyToDataTable();             
        }
        #endregion
    }
}
