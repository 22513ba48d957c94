/*
 * Builds the SQL text and filter fragments used to produce the listing, and fills the DataTables
 * it works on. Three pairs of REFERPRO queries are built. One lists every reference row, one
 * groups per supplier and currency with a net cost, and one keeps only rows flagged predet. Each
 * is paired with a query giving the latest fecha_ult per article, size and colour. The WHERE text
 * comes from the shared fields lcWhereArticulo and lcWhereProveedor, while the filter methods read
 * the shared _Filtros dictionary through _Filtro_String, and the order filter can rewrite that
 * dictionary in place. The remaining methods calculate stock per warehouse with velnetor.Stock,
 * write purchase costs into ldtRef1 through EW_PRECIOS, and reshape ldtStock2, ldtCompras and
 * ldtArticulos with LINQ, replacing those fields with the results.
 */
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public partial class GenerarProducciones : brinoria.listados.Clases.Listados
    {
        #region Consultas buscar todas las referpro
        /// <summary>
        /// Returns one row per REFERPRO entry joined to its supplier, article and, when present,
        /// its currency, with no grouping. A null fecha_ult becomes DateTime.MinValue through
        /// DB.SQLNvl, the same replacement the grouped date query uses, so the two dates can be
        /// compared. coste and costemon come back as literal zeros with four decimals. Because
        /// lcWhereArticulo follows WHERE directly, it must start with a bare condition and not with
        /// a connective.
        /// </summary>
        protected string _ContruirQuery_UltimaReferPro1()
        {
            return
            " SELECT ref.articulo, ref.talla, ref.color, ref.proveedor, pro.nombre, " +
            " ref.moneda, mon.nombre as nommoneda, ref.pcompra, " +
            " ref.Dto1, ref.Dto2, ref.Dto4, ref.Dto5, ref.Dto6, ref.Dto7, " +
            DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + " as fecha_ult , " +
            " 000000000.0000 AS coste, " +
            " 000000000.0000 AS costemon, " +
            " a.marca, a.familia, a.subfamilia " +
            " FROM " + DB.SQLDatabase("GESTION", "PROVEED") + " pro " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref ON pro.codigo = ref.proveedor " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " mon ON mon.codigo = ref.moneda " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
            " WHERE " + lcWhereArticulo + lcWhereProveedor +
            " ORDER BY ref.articulo ";
        }
        /// <summary>
        /// Groups the filtered references by article, size and colour and returns the latest
        /// fecha_ult of each group. Nulls are replaced before MAX, so a group whose dates are all
        /// null yields DateTime.MinValue rather than null. There is no PROVEED join here, so the
        /// filter text can only use aliases ref and a.
        /// </summary>
        protected string _ContruirQuery_UltimaReferPro2()
        {
            return
            " SELECT ref.articulo, ref.talla, ref.color, " +
            " MAX( " + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") as fecha_ult " +
            " FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
            " WHERE " + lcWhereArticulo + lcWhereProveedor +
            " GROUP BY ref.articulo, ref.talla, ref.color " +
            " ORDER BY ref.articulo, ref.talla, ref.color ";
        }
        #endregion

        #region Consultas buscar referpro con mejor precio
        /// <summary>
        /// Groups by article, size, colour, supplier and currency, giving one row per supplier and
        /// currency of each variant. coste is the maximum pcompra times one minus each maximum
        /// discount over 100, using Dto1, Dto2 and Dto4 to Dto7. Example: pcompra 20, Dto1 10, Dto2
        /// 5 and the rest 0 give 20 × 0.9 × 0.95 = 17.1. Each MAX is taken on its own, so price and
        /// discounts may come from different rows of a group. The ORDER BY does not put the
        /// cheapest row first.
        /// </summary>
        protected string _ContruirQuery_MejorReferPro1()
        {
            return
            " SELECT ref.articulo, ref.talla, ref.color, ref.proveedor, MAX(pro.nombre) as nombre, " +
            " ref.moneda, MAX(mon.nombre) as nommoneda, MAX(ref.pcompra) as pcompra, " +
            " MAX(ref.Dto1) as dto1, MAX(ref.Dto2) as dto2, MAX(ref.Dto4) as dto4, MAX(ref.Dto5) as dto5, MAX(ref.Dto6) as dto6, MAX(ref.Dto7) as dto7, " +
            " MAX(" + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") AS fecha_ult, " +
            " MAX(ref.pcompra) * (1 - MAX(ref.dto1)/100) * (1 - MAX(ref.dto2)/100) * (1 - MAX(ref.dto4)/100) * (1 - MAX(ref.dto5)/100) * (1 - MAX(ref.dto6)/100) * (1 - MAX(ref.dto7)/100) AS coste, " +
            " 000000000.0000 AS costemon, MAX(a.marca) as marca, MAX(a.familia) as familia, MAX(a.subfamilia) as subfamilia " +
            " FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref " +
            " RIGHT JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " pro ON pro.codigo = ref.proveedor " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " mon ON mon.codigo = ref.moneda " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
            " WHERE " + lcWhereArticulo + lcWhereProveedor +
            " GROUP BY ref.articulo, ref.talla, ref.color, ref.proveedor, ref.moneda " +
            " ORDER BY ref.articulo, ref.talla, ref.color, ref.proveedor, ref.moneda ";
        }
        /// <summary>
        /// Latest fecha_ult per article, size and colour, with nulls read as DateTime.MinValue. It
        /// inner-joins PROVEED, so references whose supplier code is not in PROVEED are left out of
        /// the maximum. The MONEDA left join adds no column and does not change the maximum.
        /// </summary>
        protected string _ContruirQuery_MejorReferPro2()
        {
            return
            " SELECT ref.articulo, ref.talla, ref.color, " +
            " MAX( " + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") AS fecha_ult " +
            " FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " pro ON pro.codigo = ref.proveedor " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " mon ON mon.codigo = ref.moneda " +
            " WHERE " + lcWhereArticulo + lcWhereProveedor +
            " GROUP BY ref.articulo, ref.talla, ref.color " +
            " ORDER BY ref.articulo, ref.talla, ref.color ";
        }
        #endregion

        #region Consultas buscar predeterminados
        /// <summary>
        /// Keeps only references whose predet equals DB.SQLString(true) and collapses them to one
        /// row per article, size and colour. Supplier, currency, price and discounts are each taken
        /// with MAX, so with several flagged rows per variant the values need not come from one
        /// row. The flag is joined with AND straight after lcWhereArticulo + lcWhereProveedor, so
        /// those two together must not be empty.
        /// </summary>
        protected string _ContruirQuery_PredetReferPro1()
        {
            return
            " SELECT ref.articulo, ref.talla, ref.color, MAX(ref.proveedor) as proveedor, MAX(pro.nombre) as nombre, " +
            " MAX(ref.moneda) as moneda, MAX(mon.nombre) as nommoneda, MAX(ref.pcompra) as pcompra, " +
            " MAX(ref.Dto1) as dto1, MAX(ref.Dto2) as dto2, MAX(ref.Dto4) as dto4, MAX(ref.Dto5) as dto5, MAX(ref.Dto6) as dto6, MAX(ref.Dto7) as dto7, " +
            " MAX(" + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") AS fecha_ult, " +
            " 000000000.0000 AS coste, " +
            " 000000000.0000 AS costemon, " +
            " MAX(a.marca) as marca, MAX(a.familia) as familia, MAX(a.subfamilia) as subfamilia " +
            " FROM " + DB.SQLDatabase("GESTION", "PROVEED") + " pro " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref ON pro.codigo = ref.proveedor " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " mon ON mon.codigo = ref.moneda " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
            " WHERE " + lcWhereArticulo + lcWhereProveedor +
            " AND ref.predet = " + DB.SQLString(true) +
            " GROUP BY ref.articulo, ref.talla, ref.color " +
            " ORDER BY ref.articulo, ref.talla, ref.color ";

        }
        /// <summary>
        /// Same predet-only filter grouped per variant, returning the latest date with nulls read
        /// as DateTime.MinValue. With no supplier join, the filter text can only use aliases ref
        /// and a.
        /// </summary>
        protected string _ContruirQuery_PredetReferPro2()
        {
            return
            " SELECT ref.articulo, ref.talla, ref.color, " +
            " MAX( " + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") AS fecha_ult " +
            " FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
            " WHERE " + lcWhereArticulo + lcWhereProveedor +
            " AND ref.predet = " + DB.SQLString(true) +
            " GROUP BY ref.articulo, ref.talla, ref.color " +
            " ORDER BY ref.articulo, ref.talla, ref.color ";

        }
        #endregion

        #region Buscar un proveedor
        /// <summary>
        /// Same columns and net coste formula as _ContruirQuery_MejorReferPro1, but limited to one
        /// article and one supplier quoted through DB.SQLString instead of the shared filter
        /// fields. The supplier comes first in the parameter list. The result can still hold
        /// several rows, one for each size, colour and currency.
        /// </summary>
        protected string _ContruirQuery_Proveedor(string lcProveedor, string lcArticulo)
        {
            return
            " SELECT ref.articulo, ref.talla, ref.color, ref.proveedor, MAX(pro.nombre) as nombre, " +
            " ref.moneda, MAX(mon.nombre) as nommoneda, MAX(ref.pcompra) as pcompra, " +
            " MAX(ref.Dto1) as dto1, MAX(ref.Dto2) as dto2, MAX(ref.Dto4) as dto4, MAX(ref.Dto5) as dto5, MAX(ref.Dto6) as dto6, MAX(ref.Dto7) as dto7, " +
            " MAX(" + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") AS fecha_ult, " +
            " MAX(ref.pcompra) * (1 - MAX(ref.dto1)/100) * (1 - MAX(ref.dto2)/100) * (1 - MAX(ref.dto4)/100) * (1 - MAX(ref.dto5)/100) * (1 - MAX(ref.dto6)/100) * (1 - MAX(ref.dto7)/100) AS coste, " +
            " 000000000.0000 AS costemon, MAX(a.marca) as marca, MAX(a.familia) as familia, MAX(a.subfamilia) as subfamilia " +
            " FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref " +
            " RIGHT JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " pro ON pro.codigo = ref.proveedor " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " mon ON mon.codigo = ref.moneda " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
            " WHERE ref.articulo = " + DB.SQLString(lcArticulo) +
            " AND pro.codigo = " + DB.SQLString(lcProveedor) +
            " GROUP BY ref.articulo, ref.talla, ref.color, ref.proveedor, ref.moneda " +
            " ORDER BY ref.articulo, ref.talla, ref.color, ref.proveedor, ref.moneda ";
        }

        #endregion

        /// <summary>
        /// Sums unidades per article from COMUNES.COSTEDEV for rows whose tipo equals
        /// DB.SQLString(false) and whose f_recep is null or empty. Articles with no such rows are
        /// absent from the result rather than returned with zero. No listing filter is applied.
        /// </summary>
        protected string _ContruirQuery_CosteDev()
        {
            return
            " SELECT articulo, SUM(unidades) as unidades_dev " +
            " FROM " + DB.SQLDatabase("COMUNES", "COSTEDEV") +
            " WHERE tipo = " + DB.SQLString(false) + " AND (f_recep is null OR f_recep = '') GROUP BY articulo";
        }

        /// <summary>
        /// Chains the article, family, subfamily and brand entries of _Filtros on alias a, each one
        /// produced by _Filtro_String with the And operator. The text therefore has to follow an
        /// existing condition.
        /// </summary>
        protected string _WhereFiltros()
        {
            string lcWhere;

            lcWhere = string.Empty;

            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "CODIGO", _Operador_Condicional.And, false);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "FAMILIA", _Operador_Condicional.And, false);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", _Operador_Condicional.And, false);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "MARCA", _Operador_Condicional.And, false);

            return lcWhere;
        }

        protected string _WhereFiltroPedidos()
        {
            return _getFiltroPedidos();
        }

        protected string _WhereFiltroArticulo()
        {
            string lcWhere;

            lcWhere = string.Empty;

            // The fixed condition on a.Stock and a.tipo_art gives the bare first condition that
            // the REFERPRO queries need right after WHERE. The appended fragments all carry their
            // own And.
            lcWhere = " a.Stock = " + DB.SQLString(false) + " AND a.tipo_art !=2 ";
            // The article filter is applied to ref.ARTICULO rather than a.CODIGO, so this text
            // only fits queries that define alias ref.
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "ref", "ARTICULO", _Operador_Condicional.And, false);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "FAMILIA", _Operador_Condicional.And, false);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", _Operador_Condicional.And, false);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "MARCA", _Operador_Condicional.And, false);

            return lcWhere;
        }

        /// <summary>
        /// Always returns an empty string, so appending it changes no query.
        /// </summary>
        protected string _WhereFiltroProveedor()
        {
            string lcWhere;

            lcWhere = string.Empty;

            return lcWhere;
        }

        protected string _WhereFiltroAlmacen()
        {
            string lcWhere;

            lcWhere = string.Empty;

            // The query using this fragment must give alias a to a table with an ALMACEN column.
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "a", "ALMACEN", _Operador_Condicional.And, false);

            return lcWhere;
        }

        protected string _WhereFiltroTallaColor()
        {
            string lcWhere;

            lcWhere = string.Empty;

            // Size is filtered on alias t and colour on alias c, so the query must define both
            // aliases.
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "t", "TALLA", _Operador_Condicional.And, false);
            lcWhere = lcWhere + _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "c", "COLOR", _Operador_Condicional.And, false);

            return lcWhere;
        }


        /// <summary>
        /// Returns the order-number condition on alias d, or an empty string. When the wl_factser
        /// global is true, it rewrites _Filtros in place, splitting each order value into a series
        /// entry and a number, so later readers of _Filtros see the changed values.
        /// </summary>
        private string _getFiltroPedidos()
        {
            string lcWhere = string.Empty;
            string lcWherePedido = string.Empty;



            // Rejects a single-order value of two characters or fewer after trimming, since the
            // first two characters are the series and a number must follow. For example, "AB"
            // gives no filter, while "AB7" passes. A rejection drops the whole order filter, the
            // from and to range included.
            bool validarFlitro = true;
            foreach (var filtro in _Filtros)
            {
                if (filtro.Key == "PedidoUnico")
                {
                    if (filtro.Value.ToString().Trim().Length <= 2)
                    {
                        validarFlitro = false;
                        break;
                    }
                }

                if (filtro.Key == "PedidoUnico")
                {
                    if (filtro.Value.ToString().Trim() == "" || filtro.Value.ToString().Trim().Substring(2) == "")
                    {
                        validarFlitro = false;
                        break;
                    }
                }
            }

            if (validarFlitro)
            {
                // This fragment is only used to see whether any order filter exists. With series
                // enabled, the final number condition is rebuilt further down after the values are
                // rewritten.
                lcWherePedido += _Filtro_String(_Filtros, _Tipo_Filtro_String.Pedido, "d", "numero", _Operador_Condicional.And, false);
                // Clears the exact fragment that compares d.numero with an empty string, so it
                // counts as no filter.
                if (lcWherePedido == " And d.numero = ''")
                {
                    lcWherePedido = string.Empty;
                }

                if (!string.IsNullOrWhiteSpace(lcWherePedido))
                {
                    if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_factser")))
                    {
                        bool bserieDesde = false;
                        bool bserieHasta = false;
                        bool bserieunica = false;

                        //Este trozo de codigo cambia los filtros anteriormente puestos para que se le añada el campo "Letra" a la consulta
                        if (_Filtros.ContainsKey(_Tipo_Filtro_String.Pedido.ToString() + "Desde"))
                        {

                            // A filter value is split into two characters of series followed by
                            // eight characters of number. For example, "AB00001234" gives series
                            // "AB" and number "00001234" padded to ten characters. Shorter values
                            // keep whatever number follows the series. A filter whose series was
                            // already split is left as it is.
                            if (!_Filtros.ContainsKey(_Tipo_Filtro_String.SerieDocumento + "Desde"))
                            {
                                // The series is read from the original value before _NumeroPedido
                                // replaces it, so these two lines must stay in this order. The
                                // from and to values get no length check, so they need at least
                                // two characters for Substring(0, 2).
                                _Filtros.Add(_Tipo_Filtro_String.SerieDocumento + "Desde", _Filtros[_Tipo_Filtro_String.Pedido.ToString() + "Desde"].ToString().Substring(0, 2));
                                _Filtros[_Tipo_Filtro_String.Pedido + "Desde"] = _NumeroPedido(_Filtros[_Tipo_Filtro_String.Pedido.ToString() + "Desde"].ToString());
                            }
                            // The flag is set even when the series entry already existed, so a
                            // repeated call still adds the series condition.
                            bserieDesde = true;
                        }
                        if (_Filtros.ContainsKey(_Tipo_Filtro_String.Pedido.ToString() + "Hasta"))
                        {
                            if (!_Filtros.ContainsKey(_Tipo_Filtro_String.SerieDocumento + "Hasta"))
                            {
                                _Filtros.Add(_Tipo_Filtro_String.SerieDocumento + "Hasta", _Filtros[_Tipo_Filtro_String.Pedido.ToString() + "Hasta"].ToString().Substring(0, 2));
                                _Filtros[_Tipo_Filtro_String.Pedido + "Hasta"] = _NumeroPedido(_Filtros[_Tipo_Filtro_String.Pedido.ToString() + "Hasta"].ToString());
                            }
                            bserieHasta = true;
                        }
                        if (_Filtros.ContainsKey(_Tipo_Filtro_String.Pedido.ToString() + "Unico"))
                        {
                            if (!_Filtros.ContainsKey(_Tipo_Filtro_String.SerieDocumento + "Unico"))
                            {
                                // The single value has passed the length check above, so
                                // Substring(0, 2) is in range here.
                                _Filtros.Add(_Tipo_Filtro_String.SerieDocumento + "Unico", _Filtros[_Tipo_Filtro_String.Pedido.ToString() + "Unico"].ToString().Substring(0, 2));
                                _Filtros[_Tipo_Filtro_String.Pedido + "Unico"] = _NumeroPedido(_Filtros[_Tipo_Filtro_String.Pedido.ToString() + "Unico"].ToString());
                            }
                            bserieunica = true;
                        }




                        // One SerieDocumento call on d.letra is made whether one or all three
                        // series entries were added.
                        if (bserieDesde | bserieHasta | bserieunica)
                        {
                            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.SerieDocumento, "d", "letra", _Operador_Condicional.And, false);
                        }

                        // Built from the Pedido values as rewritten above, so only the number part
                        // is compared with d.numero.
                        lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Pedido, "d", "numero", _Operador_Condicional.And, false);
                    }
                    else
                    {
                        // Without series the whole value, any prefix included, is compared with
                        // d.numero.
                        lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Pedido, "d", "numero", _Operador_Condicional.And, false);
                    }
                }


            }
            return lcWhere;
        }

        private bool getConsumirLotes()
        {          
            // True only when both the lot module and lot consumption are enabled in the
            // wo_lotesconfig global, which is read once for each flag.
            bool consumirLotes = ((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes &&
                                ((brinoria.global.LotesConfig)brinoria.global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._Consumir;
            return consumirLotes;
        }

        /// <summary>
        /// Obtiene un datatable con todos los datos rellenos
        /// </summary>
        /// <returns></returns>
        private DataTable CalcularValoresCampos()
        {
            // The empty table is replaced at once by the result of _Calcular_Stock, which is
            // returned unchanged.
            DataTable ldtDatos = new DataTable();

            ldtDatos = _Calcular_Stock();

            return ldtDatos;
        }
        
        /// <summary>
        /// Calcula los stocks de los articulos para cada almacen y devuelve los datos en un datatable
        /// </summary>
        private DataTable _Calcular_Stock()
        {
            
            string lcCondicion = string.Empty;

            DataTable ldtDatos = new DataTable();

            // Query con el calculo de los stocks finales de los articulos
            velnetor.Stock oStock = new velnetor.Stock();

            // The five listing filters are passed to the stock object before _GetStock runs, so
            // the calculation is already restricted by them.
            AsignarFiltroStocks(oStock, "Familia");
            AsignarFiltroStocks(oStock, "Subfamilia");
            AsignarFiltroStocks(oStock, "Marca");
            AsignarFiltroStocks(oStock, "Articulo");
            AsignarFiltroStocks(oStock, "Almacen");

            // Only the date part of ldFechaHasta is used, so any time of day is dropped.
            oStock._Fecha = Convert.ToDateTime(ldFechaHasta).Date;
            oStock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks;
            // lcCondicion is never filled, so no extra condition is configured.
            oStock._Condicion_Configurada = lcCondicion;

            // Only quantities are calculated. Every setting is made before _GetStock, and
            // _Existencias reads the results only after it.
            oStock._CalcularCostes = false;
            oStock._GetStock();
            ldtDatos = oStock._Existencias(false, true, false, false); // Almacenes independientes

            return ldtDatos;

        }

        private void _Calcular_Coste()
        {
            DataTable ldtCoste;

            string lcMoneda;

            // For each row of ldtRef1, asks EW_PRECIOS for the purchase price of that supplier,
            // article, size and colour in the row's currency. The price is taken at today's date,
            // not at ldFechaHasta, and ldtCoste is a new table on each pass.
            foreach (System.Data.DataRow ldr in ldtRef1.Rows)
            {
                lcMoneda = (Convert.ToString(ldr["moneda"]) == null) ? _lcMonedaDefecto : Convert.ToString(ldr["moneda"]);
                ldtCoste = new System.Data.DataTable();

                brinoria.docsven.EW_PRECIOS._PrecioCompra(Convert.ToString(ldr["proveedor"]),
                                               Convert.ToString(ldr["articulo"]),
                                               System.DateTime.Today,
                                               lcMoneda,
                                               ref ldtCoste,
                                               Convert.ToString(ldr["talla"]),
                                               Convert.ToString(ldr["color"]),
                                               0);
                //Si encontramos precio de compra ponemos el coste que se utiliza actualmente en la opción 5.1.2
                if (ldtCoste.Rows.Count > 0)
                {
                    // Only the first price row is used, and its discounts are dto1 to dto6, which
                    // include dto3.
                    decimal ldCoste = Convert.ToDecimal(ldtCoste.Rows[0]["precio"]);
                    decimal ldDto1 = Convert.ToDecimal(ldtCoste.Rows[0]["dto1"]);
                    decimal ldDto2 = Convert.ToDecimal(ldtCoste.Rows[0]["dto2"]);
                    decimal ldDto3 = Convert.ToDecimal(ldtCoste.Rows[0]["dto3"]);
                    decimal ldDto4 = Convert.ToDecimal(ldtCoste.Rows[0]["dto4"]);
                    decimal ldDto5 = Convert.ToDecimal(ldtCoste.Rows[0]["dto5"]);
                    decimal ldDto6 = Convert.ToDecimal(ldtCoste.Rows[0]["dto6"]);

                    // Example: precio 100, dto1 10, dto2 5 and the rest 0 give 100 × 0.9 × 0.95 =
                    // 85.5. Rows with no price keep the coste their query returned.
                    ldr["coste"] = ldCoste * (1 - ldDto1 / 100) * (1 - ldDto2 / 100) * (1 - ldDto3 / 100) * (1 - ldDto4 / 100) * (1 - ldDto5 / 100) * (1 - ldDto6 / 100);

                }
            }
        }

        /// <summary>
        /// Left-joins ldtStock2 with ldtCompras on trimmed article, size and colour, and the result
        /// replaces ldtStock2, so calling it again joins the already joined table. A stock row that
        /// matches two purchase rows yields two output rows. The key columns must not be null,
        /// since Trim is called on them, and ldtCompras needs an almacen column.
        /// </summary>
        private void _LinqStockCompras()
        {
            //Construyo el datatable de stock
            var query = (
                from stockQ in ldtStock2.AsEnumerable()
                join comprasQ in ldtCompras.AsEnumerable()
                    on new { Articulo = stockQ.Field<string>("articulo").Trim(), Talla = stockQ.Field<string>("talla").Trim(), Color = stockQ.Field<string>("color").Trim() }
                    equals new { Articulo = comprasQ.Field<string>("articulo").Trim(), Talla = comprasQ.Field<string>("talla").Trim(), Color = comprasQ.Field<string>("color").Trim() }
                    into leftJoin from j in leftJoin.DefaultIfEmpty()
                select new
                {
                    // A matching purchase row supplies the keys and the warehouse, and the stock
                    // becomes zero. Example: stock row A1/M/RED with stock 5 and one match in
                    // warehouse W2 becomes A1/M/RED with stock 0 in W2. Without a match it stays
                    // at 5 in its own warehouse. Output keys keep their untrimmed text.
                    articulo = (j != null) ? j.Field<string>("articulo") : stockQ.Field<string>("articulo"),
                    talla = (j != null) ? j.Field<string>("talla") : stockQ.Field<string>("talla"),
                    color = (j != null) ? j.Field<string>("color") : stockQ.Field<string>("color"),
                    stock = (j == null) ? stockQ.Field<decimal>("stock") : Convert.ToDecimal(0),
                    almacen = (j != null) ? j.Field<string>("almacen") : stockQ.Field<string>("almacen")
                });

            ldtStock2 = query.__CopyToDataTable();

        }

        /// <summary>
        /// Collapses ldtArticulos to one row per trimmed code, size, colour and warehouse, and the
        /// result replaces ldtArticulos.
        /// </summary>
        private void _LinqArticulos()
        {
            var query = (
                from stockTallaVariosQ in ldtArticulos.AsEnumerable()
                group stockTallaVariosQ by new
                {
                    // Trimming puts values that differ only in padding into the same group. The
                    // output keys are trimmed, while nombre, marca and the other columns keep
                    // their original text.
                    codigo = stockTallaVariosQ.Field<string>("codigo").Trim(),
                    talla = stockTallaVariosQ.Field<string>("talla").Trim(),
                    color = stockTallaVariosQ.Field<string>("color").Trim(),
                    almacen = stockTallaVariosQ.Field<string>("almacen").Trim()
                } into g
                select new
                {
                    // Other columns come from the first row of each group. Example: rows "A1 " and
                    // "A1" with the same size, colour and warehouse give one row whose nombre and
                    // minimo come from the row that appeared first. minimo, maximo, unicaja and
                    // lcolor must not be null in that row, since Field reads them as non-nullable.
                    // OrderBy sorts only on codigo and is stable, so groups with the same code
                    // keep the order in which they first appeared.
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
                }).OrderBy(i => i.codigo);

            ldtArticulos = query.__CopyToDataTable();
        }
    }
}
