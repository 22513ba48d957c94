/*
 * Builds the data behind a purchase-order suggestion. It narrows the article table by supplier and
 * warehouse with left joins, then works out for each result row how much to order and the value
 * used to filter it, and fills in purchase prices. Finally it merges rows with the same article,
 * size, colour and warehouse into one. All three methods work on table fields of the partial
 * class: _LinqWhere replaces ldtArticulos, while _Calcular_CamposResult and _LinqAgruparResultado
 * read and rewrite ldtResult. _LinqAgruparResultado filters on the "filtro" column that
 * _Calcular_CamposResult writes, so it has to run after it.
 */
using brinoria.db;
using brinoria.docsven;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;
namespace brinoria.listados.Listados
{
    public partial class GenerarPedidoCompra: Clases.Listados
    {
        #region Linq
        /// <summary>
        /// Each join matches on trimmed article code, size and colour. Each result is turned back
        /// into a table by __CopyToDataTable and replaces ldtArticulos. When neither condition
        /// holds, the table is left as it was.
        /// </summary>
        void _LinqWhere()
        {
                if (!string.IsNullOrEmpty(this.lcWhereProveedor))
                {
                    // Left join from supplier references to articles. Each reference row yields
                    // one row per matching article. A reference with no matching article yields a
                    // row of empty strings, zero decimals and false for lcolor, because every
                    // field is read from the article side c.
                    var stockJoin = ldtReferPro.AsEnumerable()
                    .GroupJoin(ldtArticulos.AsEnumerable(),
                       a => new { codigo = a.Field<string>("articulo").Trim(), talla = a.Field<string>("talla").Trim(), color = a.Field<string>("color").Trim() },
                       b => new { codigo = b.Field<string>("codigo").Trim(), talla = b.Field<string>("talla").Trim(), color = b.Field<string>("color").Trim() },
                       (a, leftJoin) => new { a, leftJoin })
                    .SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new { codigo = c == null ? "" : c.Field<string>("codigo"), nombre = c == null ? "" : c.Field<string>("nombre"), minimo = c == null ? 0.0m : c.Field<decimal>("minimo"), maximo = c == null ? 0.0m : c.Field<decimal>("maximo"), talla = c == null ? "" : c.Field<string>("talla"), color = c == null ? "" : c.Field<string>("color"), lcolor = c !=null ? c.Field<bool>("lcolor") : false, marca = c == null ? "" : c.Field<string>("marca"), familia = c == null ? "" : c.Field<string>("familia"), subfamilia = c == null ? "" : c.Field<string>("subfamilia"), peso = c == null ? "" : c.Field<string>("peso"), unicaja = c == null ? 0.0m : c.Field<decimal>("unicaja"), almacen = c == null ? "" : c.Field<string>("almacen") });
                    this.ldtArticulos = stockJoin.__CopyToDataTable();
                }

                if (!string.IsNullOrEmpty(lcWhereAlmacen) && !this._lStAlm)
                {
                    // Left join from articles to ldtStock2, whose rows are matched on their
                    // "articulo" column. The projection reads only the article row a.a, so each
                    // article reappears unchanged once per matching stock row, or once if none
                    // match.
                    var stockJoin = ldtArticulos.AsEnumerable()
                    .GroupJoin(ldtStock2.AsEnumerable(),
                       a => new { codigo = a.Field<string>("codigo").Trim(), talla = a.Field<string>("talla").Trim(), color = a.Field<string>("color").Trim() },
                       b => new { codigo = b.Field<string>("articulo").Trim(), talla = b.Field<string>("talla").Trim(), color = b.Field<string>("color").Trim() },
                       (a, leftJoin) => new { a, leftJoin })
                    .SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new { codigo = a.a == null ? "" : a.a.Field<string>("codigo"), nombre = a.a == null ? "" : a.a.Field<string>("nombre"), minimo = a.a == null ? 0.0m : a.a.Field<decimal>("minimo"), maximo = a.a == null ? 0.0m : a.a.Field<decimal>("maximo"), talla = a.a == null ? "" : a.a.Field<string>("talla"), color = a.a == null ? "" : a.a.Field<string>("color"), lcolor = a.a != null ? a.a.Field<bool>("lcolor") : false, marca = a.a == null ? "" : a.a.Field<string>("marca"), familia = a.a == null ? "" : a.a.Field<string>("familia"), subfamilia = a.a == null ? "" : a.a.Field<string>("subfamilia"), peso = a.a == null ? "" : a.a.Field<string>("peso"), unicaja = a.a == null ? 0.0m : a.a.Field<decimal>("unicaja"), almacen = a.a == null ? "" : a.a.Field<string>("almacen") });
                    this.ldtArticulos = stockJoin.__CopyToDataTable();
                }
        }
        void _Calcular_CamposResult()
        {
            foreach (DataRow row in this.ldtResult.Rows)
            {
                // The pending figures are negated when positive and become 0 otherwise, so pteprod
                // 5 gives -5. lnPdvStockReal adds these to production minus transfers, plus
                // prevision minus previsiont. With pteprod 5, ptetrans 0, prod 10, trans 2,
                // prevision 3 and previsiont 1 it is -5 + 0 + 10 - 2 + 2 = 5.
                decimal lnMaximo = Convert.ToDecimal(row["maximo"]),
                    lnMinimo = Convert.ToDecimal(row["minimo"]),
                    lnUnidadCaja = Convert.ToDecimal(row["unicaja"]),
                    lnStockPend = Convert.ToDecimal(row["lnStockPend"]),
                    lnStockPendP = (lnStockPend > 0) ? lnStockPend * -1 : 0.0m,
                    lnPdvStockDisponible = Convert.ToDecimal(row["stock"]),
                    lnPdvPendRecibir = Convert.ToDecimal(row["penreb"]),
                    lnPdvPendServir = Convert.ToDecimal(row["penserv"]),
                    lnPdvStockVirtual = Convert.ToDecimal(row["stock"]) + Convert.ToDecimal(row["penreb"]) - Convert.ToDecimal(row["penserv"]),
                    lnPdvProdRecibir = Convert.ToDecimal(row["prod"]),
                    lnPdvProdRecibirwError = Convert.ToDecimal(row["pteprod"]),
                    lnPdvProdRecibirP = (lnPdvProdRecibirwError > 0) ? lnPdvProdRecibirwError * -1 : 0.0m,
                    lnPdvTransf = Convert.ToDecimal(row["trans"]),
                    lnPdvTransfwError = Convert.ToDecimal(row["ptetrans"]),
                    lnPdvTransfP = (lnPdvTransfwError > 0) ? lnPdvTransfwError * -1 : 0.0m,
                    lnPdvPrevision = Convert.ToDecimal(row["prevision"]),
                    lnPdvPrevisiont = Convert.ToDecimal(row["previsiont"]),

                    lnPdvStockReal = (lnPdvProdRecibirP + lnPdvTransfP + lnPdvProdRecibir - lnPdvTransf) + (lnPdvPrevision - lnPdvPrevisiont);
                // When forecasts are in use, the virtual stock (stock + penreb - penserv) drops
                // prevision and adds back previsiont before the comparisons below.
                if (_lUtilizarPrevistas)
                    lnPdvStockVirtual = (lnPdvStockVirtual - lnPdvPrevision) + lnPdvPrevisiont;

                // An option value that neither switch handles leaves the target level, the order
                // quantity and the filter value at zero, so such a row gets pedido 0.
                decimal lnParStock = 0.0m, lnStockVirtual = 0.0m, lnFiltraStock = 0.0m;
                // Parámetros para el cálculo de la cantidad a pedir
                switch (_Opcion_Entero("nHastaqueelstockre", 0))
                {
                    case 0:
                        lnParStock = 0;
                        break;
                    case 1:
                        lnParStock = lnMinimo;
                        break;
                    case 2:
                        lnParStock = lnMaximo;
                        break;
                    // Falls back to the minimum when no maximum is set: maximo 0 and minimo 12
                    // give a target of 12.
                    case 3:
                        lnParStock = lnMaximo == 0 ? lnMinimo : lnMaximo;
                        break;
                }

                // Parámetros para el cálculo de Stock Virtual
                switch (_Opcion_Entero("nStockvirtualesmen", 0))
                {
                    // Cases 0 to 2 trigger when virtual stock is at most zero, below the minimum,
                    // or below the target. They then order the target, minus available and
                    // incoming stock, plus outstanding sales and lnPdvStockReal. In case 2 with
                    // target 50, stock 10, penreb 5, penserv 3 and lnPdvStockReal 0, virtual stock
                    // is 12, which is below 50. That gives pedido 50 - 10 - 5 + 3 = 38 and, with
                    // lnStockPend 0, filtro 10 + 5 - 3 = 12.
                    case 0:
                        if (lnPdvStockVirtual <= 0)
                        {
                            lnStockVirtual = lnParStock - lnPdvStockDisponible - lnPdvPendRecibir + lnPdvPendServir + lnPdvStockReal;
                            lnFiltraStock = (lnStockPendP + lnPdvStockDisponible + lnPdvPendRecibir - lnPdvPendServir - lnPdvStockReal);
                        }
                        break;
                    case 1:
                        if (lnPdvStockVirtual < lnMinimo)
                        {
                            lnStockVirtual = lnParStock - lnPdvStockDisponible - lnPdvPendRecibir + lnPdvPendServir + lnPdvStockReal;
                            lnFiltraStock = (lnStockPendP + lnPdvStockDisponible + lnPdvPendRecibir - lnPdvPendServir - lnPdvStockReal);
                        }
                        break;
                    case 2:
                        if (lnPdvStockVirtual < lnParStock)
                        {
                            lnStockVirtual = lnParStock - lnPdvStockDisponible - lnPdvPendRecibir + lnPdvPendServir + lnPdvStockReal;
                            lnFiltraStock = (lnStockPendP + lnPdvStockDisponible + lnPdvPendRecibir - lnPdvPendServir - lnPdvStockReal);
                        }
                        break;
                    case 3:
                        // Cases 3 to 5 use only available stock, both for the trigger and for the
                        // quantity, and ignore the pending and forecast figures.
                        if (lnPdvStockDisponible <= 0)
                        {
                            lnStockVirtual = lnParStock - lnPdvStockDisponible;
                            lnFiltraStock = (lnStockPendP + lnPdvStockDisponible);
                        }
                        break;
                    case 4:
                        if (lnPdvStockDisponible < lnMinimo)
                        {
                            lnStockVirtual = lnParStock - lnPdvStockDisponible;
                            lnFiltraStock = (lnStockPendP + lnPdvStockDisponible);
                        }
                        break;
                    case 5:
                        if (lnPdvStockDisponible < lnParStock)
                        {
                            lnStockVirtual = lnParStock - lnPdvStockDisponible;
                            lnFiltraStock = (lnStockPendP + lnPdvStockDisponible);
                        }
                        break;
                }


                //Calculo de previsión de Stock
                decimal lnStockPrevision = lnPdvStockDisponible - lnPdvPendServir + lnPdvPendRecibir + lnPdvProdRecibirwError + lnPdvTransfwError - lnPdvPrevision - lnPdvPrevisiont;
                // Boxes are handled only when a positive quantity is ordered for an article with a
                // positive units-per-box value. The box count overwrites "unicaja", while "pedido"
                // keeps the quantity in units.
                if (_lCajas && lnStockVirtual > 0 && lnUnidadCaja > 0)
                {
                    int intv = 0;

                    decimal lnCajas = lnStockVirtual / lnUnidadCaja;
                    string lccajas = Convert.ToString(lnCajas);

                    // With _lModificarCajas the count is truncated: 38 units at 5 per box gives
                    // 7.6 and stores 7. Otherwise the quotient is kept only when its text parses
                    // as an int, so 7.6 stores 0.
                    if (this._lModificarCajas)
                    {
                        row["unicaja"] = Math.Truncate(lnCajas);
                    }
                    else {
                        if (int.TryParse(lccajas, out intv))
                            row["unicaja"] = lnCajas;
                        else row["unicaja"] = 0;
                    }

                }

                row["pedido"] = lnStockVirtual;
                // "sv" holds the forecast stock: available stock minus outstanding sales plus
                // incoming stock, plus the pending production and transfer values, minus both
                // forecasts.
                row["sv"] = lnStockPrevision;
                row["filtro"] = lnFiltraStock;

                // Prices are fetched only for rows with something to order and only when option
                // nUltimacompraMejor is not 1. An empty currency on the row falls back to
                // _lcMonedaDefecto.
                if (lnStockVirtual > 0 && this._Opcion_Entero("nUltimacompraMejor", 0) != 1)
                {
                    //Se realiza la segregación de precios en todo momento
                    string lcMoneda = string.IsNullOrEmpty(Convert.ToString(row["moneda"])) ? this._lcMonedaDefecto : Convert.ToString(row["moneda"]);
                    DataTable ldtPrecios = new DataTable();

                    EW_PRECIOS._PrecioCompra(Convert.ToString(row["proveedor"]), Convert.ToString(row["codigo"]), DateTime.Today, lcMoneda, ref ldtPrecios, Convert.ToString(row["talla"]), Convert.ToString(row["color"]), 0);
                    // Only the first returned row is used. If none comes back, the row's price and
                    // discount columns keep their earlier values.
                    if (ldtPrecios.Rows.Count > 0)
                    {
                        row["pcompra"] = Convert.ToDecimal(ldtPrecios.Rows[0]["precio"]);
                        row["dto1"] = Convert.ToDecimal(ldtPrecios.Rows[0]["dto1"]);
                        row["dto2"] = Convert.ToDecimal(ldtPrecios.Rows[0]["dto2"]);
                        // The source discounts dto3 to dto6 go into the row's dto4 to dto7; the
                        // row's dto3 is not written here.
                        row["dto4"] = Convert.ToDecimal(ldtPrecios.Rows[0]["dto3"]);
                        row["dto5"] = Convert.ToDecimal(ldtPrecios.Rows[0]["dto4"]);
                        row["dto6"] = Convert.ToDecimal(ldtPrecios.Rows[0]["dto5"]);
                        row["dto7"] = Convert.ToDecimal(ldtPrecios.Rows[0]["dto6"]);
                    }

                }
            }
        }
        /// <summary>
        /// Merges ldtResult per article, size, colour and warehouse. Text columns and flags take
        /// the group maximum (the largest string, true over false). Every numeric column is summed,
        /// prices and discounts included, so two rows with pcompra 10 give 20.
        /// </summary>
        void _LinqAgruparResultado()
        {
            int lnUnidPedir = _Opcion_Entero("nHastaqueelstockre", 0);

            // Only groups whose summed filtro is below a threshold are kept. The threshold mirrors
            // the target in _Calcular_CamposResult but uses group sums. Any option value other
            // than 0, 1 or 2 takes the last branch: the maximum sum, or the minimum sum when the
            // maximum sum is 0. With option 0 a group passes only when its filtro sum is negative.
            var result = ldtResult.AsEnumerable()
            .GroupBy(c => new { codigo = c.Field<string>("codigo"), talla = c.Field<string>("talla"), color = c.Field<string>("color"), almacen = c.Field<string>("almacen") }).Where(g => g.Sum(y => y.Field<decimal>("filtro")) <
            (
            lnUnidPedir == 0 ? 0 :
            lnUnidPedir == 1 ? g.Sum(y => y.Field<decimal>("minimo")) :
            lnUnidPedir == 2 ? g.Sum(y => y.Field<decimal>("maximo")) :
            (g.Sum(y => y.Field<decimal>("maximo")) == 0 ? g.Sum(y => y.Field<decimal>("minimo")) : g.Sum(y => y.Field<decimal>("maximo")))
            )
            ).Select(g => new
            {
                codigo = g.Key.codigo,
                nombre = g.Max(y => y.Field<string>("nomart")),
                talla = g.Key.talla,
                color = g.Key.color,
                almacen = g.Key.almacen,
                proveedor = g.Max(y => y.Field<string>("proveedor")),
                nomprov = g.Max(y => y.Field<string>("nomprov")),
                pcompra = g.Sum(y => y.Field<decimal>("pcompra")),
                dto1 = g.Sum(y => y.Field<decimal>("dto1")),
                dto2 = g.Sum(y => y.Field<decimal>("dto2")),
                dto4 = g.Sum(y => y.Field<decimal>("dto4")),
                dto5 = g.Sum(y => y.Field<decimal>("dto5")),
                dto6 = g.Sum(y => y.Field<decimal>("dto6")),
                dto7 = g.Sum(y => y.Field<decimal>("dto7")),
                moneda = g.Max(y => y.Field<string>("moneda")),
                nommoneda = g.Max(y => y.Field<string>("nommoneda")),
                fecha_ult = g.Max(y => y.Field<DateTime>("fecha_ult")),
                minimo = g.Sum(y => y.Field<decimal>("minimo")),
                maximo = g.Sum(y => y.Field<decimal>("maximo")),
                stock = g.Sum(y => y.Field<decimal>("stock")),
                penserv = g.Sum(y => y.Field<decimal>("penserv")),
                penreb = g.Sum(y => y.Field<decimal>("penreb")),
                prod = g.Sum(y => y.Field<decimal>("prod")),
                pteprod = g.Sum(y => y.Field<decimal>("pteprod")),
                prevision = g.Sum(y => y.Field<decimal>("prevision")),
                trans = g.Sum(y => y.Field<decimal>("trans")),
                ptetrans = g.Sum(y => y.Field<decimal>("ptetrans")),
                previsiont = g.Sum(y => y.Field<decimal>("previsiont")),
                pedido = g.Sum(y => y.Field<decimal>("pedido")),
                sv = g.Sum(y => y.Field<decimal>("sv")),
                filtro = g.Sum(y => y.Field<decimal>("filtro")),
                lcolor = g.Max(y => y.Field<bool>("lcolor")),
                existereferpro = g.Max(y => y.Field<bool>("existereferpro")),
                marca = g.Max(y => y.Field<string>("marca")),
                familia = g.Max(y => y.Field<string>("familia")),
                subfamilia = g.Max(y => y.Field<string>("subfamilia")),
                lnstockPend = g.Sum(y => y.Field<decimal>("lnstockPend")),
                unicaja = g.Sum(y => y.Field<decimal>("unicaja")),
                peso = g.Sum(y => y.Field<decimal>("peso"))
            }).__CopyToDataTable();
            // With _lbReferPro set, rows with an empty supplier are dropped. result.Select returns
            // an array, so deleting rows inside the loop does not disturb the enumeration.
            if (this._lbReferPro)
            {
                foreach (DataRow dr in result.Select("proveedor = ''"))
                {
                    dr.Delete();
                }
                // AcceptChanges removes the rows marked for deletion. Without it they would stay
                // in the table in the Deleted state.
                result.AcceptChanges();
            }
            // ldtResult is replaced by the merged table, so columns left out of the projection are
            // no longer available to later steps.
            ldtResult = result;
        }
        #endregion
    }
}
