/*
 * Builds the SQL text and the WHERE fragments that the purchase-order listing runs, and then
 * computes stock, purchase costs and a stock-to-purchases join in memory. The query builders read
 * instance state, chiefly lcFiltros, lcWhereArticulo and lcWhereProveedor, so those fields must
 * hold valid conditions before any builder is called. The filter helpers turn entries of the
 * shared _Filtros dictionary into condition text through _Filtro_String, and the pedido helper can
 * also rewrite _Filtros itself. Stock comes from the Stock class, per-row costs from EW_PRECIOS,
 * and the final LINQ step replaces ldtStock2 with its join against ldtCompras.
 */
using brinoria.listados.Clases;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using velnetor;
using brinoria.docsven;

namespace brinoria.listados.Listados
{
    public partial class GenerarPedidoCompra : Clases.Listados
    {
        #region QUERYS
        /// <summary>
        /// Construye la query de movimientos de stock de transformación entrada
        /// </summary>
        /// <returns></returns>
        protected string _ContruirQuery_TransformacionEntrada()
        {
            string query = "";
            // Only transformations whose header has acabado equal to the SQL form of false are
            // counted, so finished transformations add no incoming units.
            string lcAcabado = " AND c.acabado = " + DB.SQLString(false);

            // Both switches keep the column list the same: without _lStAlm the almacen column is
            // the literal '', and without _lUtilizarPrevistas both forecast totals are zero
            // literals with four decimals, so readers of the result always find the same columns.
            // With _lStAlm set, almacen also joins the filter, the GROUP BY and the ORDER BY,
            // giving one row per articulo/talla/color/almacen instead of one per
            // articulo/talla/color.
            query = " SELECT d.articulo, d.talla, d.color, " + (_lStAlm == true ? "d.almacen" : "''") + " AS almacen, " +
                " SUM(d.entrada) AS total, " + (_lUtilizarPrevistas == true ? "SUM(d.prevision) AS totprevis, " : "000000000.0000 AS totprevis, ") +
                (_lUtilizarPrevistas == true ? "SUM(d.prevision) AS totprevisnolot " : "000000000.0000 AS totprevisnolot ") +
                " FROM " + DB.SQLDatabase("GESTION", "D_TRANS") + " d " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "C_TRANS") + " c ON d.empresa = c.empresa AND d.numero = c.numero " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo " +
                " WHERE " + EW_GLOBAL._Consolida("c.empresa") + " AND a.stock = " + DB.SQLString(false) + lcAcabado + lcFiltros +
                (_lStAlm == true ? _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "d", "ALMACEN") : "") +
                (_lStAlm == true ? " GROUP BY d.articulo, d.talla, d.color, d.almacen " +
                " ORDER BY d.articulo, d.talla, d.color, d.almacen " : " GROUP BY d.articulo, d.talla, d.color " +
                " ORDER BY d.articulo, d.talla, d.color ");

            return query;
        }

        /// <summary>
        /// Construye la query de descuentos en función de
        /// referencias de artículo y proveedor
        /// </summary>
        /// <returns>query de descuentos</returns>
        protected string _ContruirQuery_DescPro()
        {
            // ToShortDateString uses the current culture's short date format, and that text goes
            // straight into the FECHA_INI and FECHA_FIN comparisons.
            string _Date = DateTime.Today.ToShortDateString();
            // A row is kept only if it names a supplier, targets at least one of article, brand,
            // family or subfamily, sets a price or at least one discount, and has today's date
            // inside its validity range.
            string query = " SELECT proveed, articulo, marca, familia, subfam " +
                " FROM " + DB.SQLDatabase("GESTION", "DESC_PRO") +
                " WHERE PROVEED! = '' AND (ARTICULO != '' OR MARCA != '' OR FAMILIA != '' OR SUBFAM != '') " +
                " AND (PVP != 0 OR DTO1 != 0 OR DTO2 != 0 OR DTO3 != 0 OR DTO4 != 0 OR DTO5 != 0 OR DTO6 != 0) " +
                " AND FECHA_INI <= " + DB.SQLString(_Date) + " AND FECHA_FIN >= " + DB.SQLString(_Date);

            return query;
        }

        /// <summary>
        /// Construye la query de obtención última referencia proveedor del artículo
        /// </summary>
        /// <returns></returns>
        protected string _ContruirQuery_UltimaReferPro1()
        {
            // This query is not grouped, so it returns every reference row that passes the article
            // and supplier conditions, one per supplier and size/colour, ordered by article only.
            // lcWhereArticulo is placed right after WHERE, so it must begin with a condition
            // rather than a connector.
            string query = " SELECT ref.articulo, ref.talla, ref.color, ref.proveedor, pro.nombre, " +
                " ref.moneda, mon.nombre as nommoneda, ref.pcompra, " +
                " ref.Dto1, ref.Dto2, ref.Dto4, ref.Dto5, ref.Dto6, ref.Dto7, " + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + " as fecha_ult " +

                ", 000000000.0000 AS coste, " +
                " 000000000.0000 AS costemon, " +

                " a.marca, a.familia, a.subfamilia " +

                " FROM " + DB.SQLDatabase("GESTION", "PROVEED") + " pro " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref ON pro.codigo = ref.proveedor " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " mon ON mon.codigo = ref.moneda " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
                " WHERE " + lcWhereArticulo + lcWhereProveedor +
                " ORDER BY ref.articulo ";

            return query;
        }

        /// <summary>
        /// Sentencia auxiliar para obtener la última referencia proveedor del articulo
        /// </summary>
        /// <returns>query</returns>
        protected string _ContruirQuery_UltimaReferPro2()
        {
            // Returns only the newest fecha_ult per articulo/talla/color under the same
            // conditions; its key columns and fecha_ult line up with
            // _ContruirQuery_UltimaReferPro1, so the two results can be matched on them.
            string query = " SELECT ref.articulo, ref.talla, ref.color, " +
                " MAX( " + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") as fecha_ult " +

                " FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
                " WHERE " + lcWhereArticulo + lcWhereProveedor +
                " GROUP BY ref.articulo, ref.talla, ref.color " +
                " ORDER BY ref.articulo, ref.talla, ref.color ";

            return query;
        }

        /// <summary>
        /// Construye la query de obtención la mejor referencia proveedor del artículo
        /// </summary>
        /// <returns>query</returns>
        protected string _ContruirQuery_MejorReferPro1()
        {
            // Groups by articulo, talla, color, proveedor and moneda, and each MAX is taken
            // independently inside a group. That gives one candidate row per supplier and
            // currency, carrying its own cost.
            string query = " SELECT ref.articulo, ref.talla, ref.color, ref.proveedor, MAX(pro.nombre) as nombre, " +
                " ref.moneda, MAX(mon.nombre) as nommoneda, MAX(ref.pcompra) as pcompra, " +
                " MAX(ref.Dto1) as dto1, MAX(ref.Dto2) as dto2, MAX(ref.Dto4) as dto4, MAX(ref.Dto5) as dto5, MAX(ref.Dto6) as dto6, MAX(ref.Dto7) as dto7, " +
                " MAX(" + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") AS fecha_ult" +

                ", MAX(ref.pcompra) * (1 - MAX(ref.dto1)/100) * (1 - MAX(ref.dto2)/100) * (1 - MAX(ref.dto4)/100) * (1 - MAX(ref.dto5)/100) * (1 - MAX(ref.dto6)/100) * (1 - MAX(ref.dto7)/100) AS coste " +
                ", 000000000.0000 AS costemon" +

                ", MAX(a.marca) as marca, MAX(a.familia) as familia, MAX(a.subfamilia) as subfamilia " +

                " FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref " +

                " RIGHT JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " pro ON pro.codigo = ref.proveedor " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " mon ON mon.codigo = ref.moneda " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
                " WHERE " + lcWhereArticulo + lcWhereProveedor +
                " GROUP BY ref.articulo, ref.talla, ref.color, ref.proveedor, ref.moneda  " +
                " ORDER BY ref.articulo, ref.talla, ref.color, ref.proveedor, ref.moneda ";

            return query;
        }
        /// <summary>
        /// Returns the newest fecha_ult per articulo/talla/color over references that join to an
        /// existing supplier and article, with the same article and supplier conditions as
        /// _ContruirQuery_MejorReferPro1.
        /// </summary>
        protected string _ContruirQuery_MejorReferPro2()
        {
            string query = " SELECT ref.articulo, ref.talla, ref.color, " +
                " MAX( " + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") AS fecha_ult " +

                " FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " pro ON pro.codigo = ref.proveedor " +

                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " mon ON mon.codigo = ref.moneda " +
                " WHERE " + lcWhereArticulo + lcWhereProveedor +
                " GROUP BY ref.articulo, ref.talla, ref.color  " +
                " ORDER BY ref.articulo, ref.talla, ref.color ";

            return query;
        }

        /// <summary>
        /// Construye la query de obtención último proveedor predeterminado del artículo
        /// </summary>
        /// <returns>query</returns>
        protected string _ContruirQuery_PredetReferPro1()
        {
            // Only references flagged predet take part, and grouping by articulo/talla/color
            // yields one row per combination. If several default references exist, each column is
            // its own MAX, so proveedor is the highest supplier code. coste and costemon come back
            // as zero constants. _Calcular_Coste is the method here that writes a coste column, on
            // the rows of ldtRef1.
            string query = " SELECT ref.articulo, ref.talla, ref.color, MAX(ref.proveedor) as proveedor, MAX(pro.nombre) as nombre, " +
                " MAX(ref.moneda) as moneda, MAX(mon.nombre) as nommoneda, MAX(ref.pcompra) as pcompra, " +
                " MAX(ref.Dto1) as dto1, MAX(ref.Dto2) as dto2, MAX(ref.Dto4) as dto4, MAX(ref.Dto5) as dto5, MAX(ref.Dto6) as dto6, MAX(ref.Dto7) as dto7, " +
                " MAX(" + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") AS fecha_ult " +

                ", 000000000.0000 AS coste " +
                ", 000000000.0000 AS costemon" +

                ", MAX(a.marca) as marca, MAX(a.familia) as familia, MAX(a.subfamilia) as subfamilia " +

                " FROM " + DB.SQLDatabase("GESTION", "PROVEED") + " pro " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref ON pro.codigo = ref.proveedor " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " mon ON mon.codigo = ref.moneda " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
                " WHERE " + lcWhereArticulo + lcWhereProveedor + " AND ref.predet = " + DB.SQLString(true) +
                " GROUP BY ref.articulo, ref.talla, ref.color " +
                " ORDER BY ref.articulo, ref.talla, ref.color ";

            return query;
        }
        /// <summary>
        /// Same predet filter and grouping as _ContruirQuery_PredetReferPro1, but it only returns
        /// the newest fecha_ult per articulo/talla/color, with no supplier join.
        /// </summary>
        protected string _ContruirQuery_PredetReferPro2()
        {
            string query = " SELECT ref.articulo, ref.talla, ref.color, " +
                " MAX( " + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") AS fecha_ult " +

                " FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref "
                + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
                " WHERE " + lcWhereArticulo + lcWhereProveedor + " AND ref.predet = " + DB.SQLString(true) +
                " GROUP BY ref.articulo, ref.talla, ref.color  " +
                " ORDER BY ref.articulo, ref.talla, ref.color ";

            return query;
        }

        /// <summary>
        /// Construye la query de obtención del proveedor del articulo
        /// </summary>
        /// <returns>query</returns>
        protected string _ContruirQuery_Proveedor(string lcProveedor, string lcArticulo)
        {
            // Same columns, grouping and cost formula as _ContruirQuery_MejorReferPro1, but the
            // rows are restricted to one article and one supplier passed in. Both values go
            // through DB.SQLString instead of the shared WHERE fields.
            string query = " SELECT ref.articulo, ref.talla, ref.color, ref.proveedor, MAX(pro.nombre) as nombre, " +
                " ref.moneda, MAX(mon.nombre) as nommoneda, MAX(ref.pcompra) as pcompra, " +
                " MAX(ref.Dto1) as dto1, MAX(ref.Dto2) as dto2, MAX(ref.Dto4) as dto4, MAX(ref.Dto5) as dto5, MAX(ref.Dto6) as dto6, MAX(ref.Dto7) as dto7, " +
                " MAX(" + DB.SQLNvl("ref.fecha_ult", DateTime.MinValue) + ") AS fecha_ult" +

                ", MAX(ref.pcompra) * (1 - MAX(ref.dto1)/100) * (1 - MAX(ref.dto2)/100) * (1 - MAX(ref.dto4)/100) * (1 - MAX(ref.dto5)/100) * (1 - MAX(ref.dto6)/100) * (1 - MAX(ref.dto7)/100) AS coste " +
                ", 000000000.0000 AS costemon" +

                ", MAX(a.marca) as marca, MAX(a.familia) as familia, MAX(a.subfamilia) as subfamilia " +

                " FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " ref " +

                " RIGHT JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " pro ON pro.codigo = ref.proveedor " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " mon ON mon.codigo = ref.moneda " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON ref.articulo = a.codigo " +
                " WHERE ref.articulo = " + DB.SQLString(lcArticulo) + " AND pro.codigo = " + DB.SQLString(lcProveedor) +
                " GROUP BY ref.articulo, ref.talla, ref.color, ref.proveedor, ref.moneda  " +
                " ORDER BY ref.articulo, ref.talla, ref.color, ref.proveedor, ref.moneda ";

            return query;
        }

        /// <summary>
        /// Construye la query de obtención de los costes de devolución
        /// </summary>
        /// <returns>query</returns>
        protected string _ContruirQuery_CosteDev()
        {
            // Sums returned units per article from the COMUNES database, counting only rows with
            // tipo false whose f_recep is null or an empty string.
            string query = " SELECT articulo, SUM(unidades) as unidades_dev " +
             " FROM " + DB.SQLDatabase("COMUNES", "COSTEDEV") +
                " WHERE tipo = " + DB.SQLString(false) + " AND (f_recep is null OR f_recep = '') GROUP BY articulo";

            return query;
        }

        #endregion

        #region Filtros

        /// <summary>
        /// Añade a la query construida todos los filtros
        /// de artículo, familia, subfamilia y marca
        /// </summary>
        /// <returns></returns>
        protected string _WhereFiltros()
        {
            string _Where = string.Empty;
            // Every fragment points at alias a, so the query receiving this text must join
            // ARTICULO as a with CODIGO, FAMILIA, SUBFAMILIA and MARCA columns.
            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "a", "CODIGO");
            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "FAMILIA");
            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA");
            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "MARCA");

            return _Where;
        }

        /// <summary>
        /// Añade a la query construida los filtros de PEDIDOS DE VENTA
        /// </summary>
        /// <returns>filtro pedido</returns>
        protected string _WhereFiltroPedidos()
        {
            // All the pedido logic, including its changes to _Filtros, lives in _getFiltroPedidos.
            return _getFiltroPedidos();
        }

        /// <summary>
        /// Añade a la query construida los filtros de ARTÍCULOS
        /// </summary>
        /// <returns>filtro artículo</returns>
        protected string _WhereFiltroArticulo()
        {
            string _Where = string.Empty;

            // The text starts with a bare condition and no connector, so it can follow WHERE
            // directly, as lcWhereArticulo does in the reference queries. The fixed part keeps
            // only articles with stock false and tipo_art other than 2.
            _Where += " a.Stock = " + DB.SQLString(false) + " AND a.tipo_art !=2 ";

            // The article filter uses ref.ARTICULO rather than a.CODIGO, so this fragment only
            // fits queries that alias REFERPRO as ref and ARTICULO as a.
            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "ref", "ARTICULO", _Operador_Condicional.And);

            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "FAMILIA", _Operador_Condicional.And);

            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", _Operador_Condicional.And);

            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "MARCA", _Operador_Condicional.And);

            return _Where;
        }

        /// <summary>
        /// Añade a la query construida los filtros de proveedores
        /// Si el filtro viene vacío dejamos el where de proveedor vacío
        /// </summary>
        /// <returns>filtro proveedor</returns>
        protected string _WhereFiltroProveedor()
        {
            string _Where = string.Empty;
            // The fragment targets ref.PROVEEDOR, so it fits the REFERPRO queries only.
            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Proveedor, "ref", "PROVEEDOR");

            foreach (KeyValuePair<string, dynamic> itFiltros in _Filtros)
            {
                // A ProveedorUnico entry whose value is an empty string discards the whole
                // supplier fragment, range included. The loop stops at the first match, and any
                // other value leaves the fragment unchanged.
                if (itFiltros.Key == "ProveedorUnico" && itFiltros.Value.ToString() == "")
                {
                    _Where = string.Empty;
                    break;
                }
            }

            return _Where;
        }

        /// <summary>
        /// Añade a la query construida los filtros de almancén
        /// </summary>
        /// <returns>filtro almacén</returns>
        protected string _WhereFiltroAlmacen()
        {
            string _Where = string.Empty;
            // Uses alias a, so the receiving query needs an ALMACEN column under that alias; the
            // transformation query instead filters almacen on d.
            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "a", "ALMACEN");

            return _Where;
        }

        /// <summary>
        /// Añade a la query construida los filtros de talla y color
        /// </summary>
        /// <returns></returns>
        protected string _WhereFiltroTallaColor()
        {
            string _Where = string.Empty;
            // Size filters target alias t and colour filters alias c, so the receiving query must
            // define both aliases.
            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "t", "TALLA");
            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "c", "COLOR");

            return _Where;
        }

        /// <summary>
        /// Función para construir el filtro de pedidos
        /// </summary>
        /// <returns>query</returns>
        private string _getFiltroPedidos()
        {
            string _Where = string.Empty;
            string _WhereUnico = string.Empty;

            //Comprobamos si el filtro unico tiene algún numero de pedidos
            //Si esta vacío el where unico no lo añadimos
            bool lConfiguracion = true;
            // This first pass decides whether any pedido filter is built: a PedidoUnico value that
            // is two characters or fewer after trimming, or that is blank beyond its first two
            // characters, sets lConfiguracion to false. In that case the method returns an empty
            // string even when PedidoDesde or PedidoHasta are set.
            foreach (KeyValuePair<string, dynamic> itFiltros in _Filtros)
            {
                if (itFiltros.Key == "PedidoUnico" && itFiltros.Value.ToString().Trim().Length <= 2)
                {
                    lConfiguracion = false;
                    break;
                }
                if (itFiltros.Key == "PedidoUnico")
                {
                    if (itFiltros.Value.ToString().Trim() == "" || itFiltros.Value.ToString().Trim().Substring(2) == "")
                    {
                        lConfiguracion = false;
                        break;
                    }
                }
            }

            if (lConfiguracion)
            {
                // _WhereUnico is only used to test whether the pedido filter yields anything. The
                // text that is returned is built again into _Where after any series split.
                _WhereUnico += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido, "d", "numero");
                //Si filtro esta vacío lo limpiamos
                if (_WhereUnico == " And d.numero = ''") { _WhereUnico = string.Empty; }

                /////LÓGICA PARA PASAR DE LETRA-NUMERO A ST50
                if (!string.IsNullOrWhiteSpace(_WhereUnico))
                {
                    //Comprobamos si esta activa la serie en documentos
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                    {
                        //Booleanos para controlar si esta rellenos desde o hasta
                        bool lExisteDesde = false;
                        // These flags record which pedido keys exist, and they are only used to
                        // decide whether a series condition is added.
                        bool lExisteHasta = false;
                        bool lExisteUnico = false;

                        //Asignamos la variable correcta
                        if (_Filtros.ContainsKey(brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Desde"))
                        {
                            // A filter whose series was already split is left as it is, so a
                            // second call on the same _Filtros keeps it.
                            if (!_Filtros.ContainsKey(brinoria.listados.Clases.Listados._Tipo_Filtro_String.SerieDocumento + "Desde"))
                            {
                                // The first two characters of the value become the series, so each
                                // pedido value is expected to begin with a two-character series.
                                // For example, PedidoDesde "AB123" adds SerieDocumentoDesde "AB",
                                // and PedidoDesde is then replaced by what _NumeroPedido returns
                                // for "AB123".
                                _Filtros.Add(brinoria.listados.Clases.Listados._Tipo_Filtro_String.SerieDocumento + "Desde", _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Desde"].ToString().Substring(0, 2));
                                _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Desde"] = _NumeroPedido(_Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Desde"].ToString());
                            }
                            lExisteDesde = true;
                        }
                        if (_Filtros.ContainsKey(brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Hasta"))
                        {
                            if (!_Filtros.ContainsKey(brinoria.listados.Clases.Listados._Tipo_Filtro_String.SerieDocumento + "Hasta"))
                            {
                                // Same split as for Desde, applied to the upper bound of the
                                // range.
                                _Filtros.Add(brinoria.listados.Clases.Listados._Tipo_Filtro_String.SerieDocumento + "Hasta", _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Hasta"].ToString().Substring(0, 2));
                                _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Hasta"] = _NumeroPedido(_Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Hasta"].ToString());
                            }
                            lExisteHasta = true;
                        }
                        if (_Filtros.ContainsKey(brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Unico"))
                        {
                            if (!_Filtros.ContainsKey(brinoria.listados.Clases.Listados._Tipo_Filtro_String.SerieDocumento + "Unico"))
                            {
                                // Same split for the single-value filter. Because _Filtros is
                                // changed in place, every later reader of these keys sees the
                                // number part, not the original text.
                                _Filtros.Add(brinoria.listados.Clases.Listados._Tipo_Filtro_String.SerieDocumento + "Unico", _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Unico"].ToString().Substring(0, 2));
                                _Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Unico"] = _NumeroPedido(_Filtros[brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido + "Unico"].ToString());
                            }
                            lExisteUnico = true;
                        }

                        //Almacenamos si existe el filtro de serie, para mejorar la velocidad de construcción de la query
                        if (lExisteDesde || lExisteHasta || lExisteUnico)
                        {
                            // The series condition on d.letra is appended before the number
                            // condition on d.numero. Both are read from the entries that were just
                            // split.
                            _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.SerieDocumento, "d", "letra");
                        }

                        //Finalizamos el where
                        _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido, "d", "numero");
                    }
                    //En caso contrario
                    else
                    {
                        // With series turned off, the pedido values reach d.numero unchanged,
                        // including any leading letters.
                        _Where += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Pedido, "d", "numero");
                    }
                }

                ///// FIN LÓGICA PARA PASAR DE LETRA-NUMERO A ST50
            }

            // Empty when lConfiguracion is false or when the pedido filter produced no text.
            return _Where;
        }

        #endregion

        #region Lógica de la aplicación

        /// <summary>
        /// Obtiene si el usuario puede consumir y/o generar lotes
        /// </summary>
        /// <returns>¿consumir lotes?</returns>
        private bool getConsumirLotes()
        {
            // True only when the lot module is active and consumption is enabled. The global
            // wo_lotesconfig is read and cast to LotesConfig for each of the two flags.
            return ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes && ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Consumir;
        }

        /// <summary>
        /// Calcula las existencias de los artículos
        /// </summary>
        private DataTable CalcularValoresCampos()
        {
            return _Calcular_Stock();
        }

        /// <summary>
        /// Logica para calcular el stock de articulo
        /// </summary>
        private DataTable _Calcular_Stock()
        {
            string cond = string.Empty;
            DataTable _ldtExistencias = new DataTable();

            Stock lo_stock = new Stock();
            // The same five filter kinds are copied onto the Stock object, so the stock it
            // computes is limited the same way as the listing.
            AsignarFiltroStocks(lo_stock, "Familia");
            AsignarFiltroStocks(lo_stock, "Subfamilia");
            AsignarFiltroStocks(lo_stock, "Marca");
            AsignarFiltroStocks(lo_stock, "Articulo");
            AsignarFiltroStocks(lo_stock, "Almacen");

            // ldFechaHasta is converted and cut to midnight with Date, so stock is computed as of
            // that day whatever time it carried.
            lo_stock._Fecha = Convert.ToDateTime(ldFechaHasta).Date;
            lo_stock._TipoCalculo = Stock.TipoCalculo.Stocks;
            // cond stays empty here, so no extra configured condition is applied, and cost
            // calculation is turned off because only quantities are needed.
            lo_stock._Condicion_Configurada = cond;
            lo_stock._CalcularCostes = false;

            // Obtengo los stocks en una tabla
            lo_stock._GetStock();
            // _GetStock must run before _Existencias, which reads the stock the previous call
            // computed.
            _ldtExistencias = lo_stock._Existencias(false, true);

            return _ldtExistencias;
        }

        /// <summary>
        /// Método para llenar la clase de los campos
        /// con el valor del coste
        /// </summary>
        private void _Calcular_Coste()
        {
            foreach (DataRow lrw in ldtRef1.Rows)
            {
                // Each ldtRef1 row is priced for its own supplier, article, size and colour as of
                // today. When the row has no currency, the currency falls back to
                // _lcMonedaDefecto.
                string moneda = Convert.ToString(lrw["moneda"]) == null ? _lcMonedaDefecto : Convert.ToString(lrw["moneda"]);
                DataTable lrwPrecioCompra = new DataTable();
                EW_PRECIOS._PrecioCompra(Convert.ToString(lrw["proveedor"]), Convert.ToString(lrw["articulo"]), DateTime.Today, moneda, ref lrwPrecioCompra, Convert.ToString(lrw["talla"]), Convert.ToString(lrw["color"]), 0);

                // Only the first returned price row is used. Rows for which EW_PRECIOS returns
                // nothing keep the coste they already had, such as the zero constant from the
                // queries.
                if (lrwPrecioCompra.Rows.Count > 0)
                {
                    decimal ldPrecio = Convert.ToDecimal(lrwPrecioCompra.Rows[0]["precio"]);
                    decimal ldDto1 = Convert.ToDecimal(lrwPrecioCompra.Rows[0]["dto1"]);
                    decimal ldDto2 = Convert.ToDecimal(lrwPrecioCompra.Rows[0]["dto2"]);
                    decimal ldDto3 = Convert.ToDecimal(lrwPrecioCompra.Rows[0]["dto3"]);
                    decimal ldDto4 = Convert.ToDecimal(lrwPrecioCompra.Rows[0]["dto4"]);
                    decimal ldDto5 = Convert.ToDecimal(lrwPrecioCompra.Rows[0]["dto5"]);
                    decimal ldDto6 = Convert.ToDecimal(lrwPrecioCompra.Rows[0]["dto6"]);
                    // Unlike the SQL cost, this applies dto1 through dto6, dto3 included. For
                    // example, precio 50 with dto1 20 and dto2 10 gives 50 * 0.80 * 0.90 = 36.
                    lrw["coste"] = ldPrecio * (1 - ldDto1 / 100) * (1 - ldDto2 / 100) * (1 - ldDto3 / 100) * (1 - ldDto4 / 100) * (1 - ldDto5 / 100) * (1 - ldDto6 / 100);
                }
            }
        }

        /// <summary>
        /// Método para realizar cruce de datatables referentias al stock de articulo
        /// y costes
        /// </summary>
        private void _LinqStockCompras()
        {
            // Left-joins every ldtStock2 row to the ldtCompras rows with the same trimmed
            // articulo, talla, color and almacen. A stock row with several matches is repeated
            // once per match, and a stock row with no match appears once. Key columns come from
            // the purchase row when one matches and from the stock row otherwise, and unidades
            // comes from the stock column. All four key columns must be non-null on both sides
            // because Trim is called on them, and almacen must be filled the same way in both
            // tables for the keys to match. The joined result replaces ldtStock2, carrying only
            // articulo, talla, color, unidades and almacen.
            ldtStock2 = ldtStock2.AsEnumerable()
                .GroupJoin(ldtCompras.AsEnumerable(),
                    a => new
                    {
                        articulo = a.Field<string>("articulo").Trim(),
                        talla = a.Field<string>("talla").Trim(),
                        color = a.Field<string>("color").Trim(),
                        almacen = a.Field<string>("almacen").Trim()
                    },
                    b => new
                    {
                        articulo = b.Field<string>("articulo").Trim(),
                        talla = b.Field<string>("talla").Trim(),
                        color = b.Field<string>("color").Trim(),
                        almacen = b.Field<string>("almacen").Trim()
                    },
                    (a, leftJoin) => new
                    {
                        a,
                        leftJoin
                    })
                .SelectMany(
                    x => x.leftJoin.DefaultIfEmpty(),
                    (x, c) => new
                    {
                        articulo = c != null ? c.Field<string>("articulo") : x.a.Field<string>("articulo"),
                        talla = c != null ? c.Field<string>("talla") : x.a.Field<string>("talla"),
                        color = c != null ? c.Field<string>("color") : x.a.Field<string>("color"),
                        unidades = x.a == null ? c.Field<decimal>("stock") : x.a.Field<decimal>("stock"),
                        almacen = c != null ? c.Field<string>("almacen") : x.a.Field<string>("almacen"),
                    }).__CopyToDataTable();
        }

        #endregion
    }
}
