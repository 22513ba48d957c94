/*
 * Lists supplier purchase orders line by line. `_DataTable` first sets
 * `_lIncluirDescuentoProntoPago`, which `_DocumentosDesglosadoLineas` reads while writing its SQL,
 * so that order must be kept. The query joins order headers to their lines, articles, suppliers
 * and currencies, applies the filters in `_Filtros` and the flags in `_Opciones`, and runs across
 * `_Ejercicios`. The result then passes through `_FiltrarComentarios`. `_ReportColumns` rebuilds
 * the navigation entity map on every read and hides internal columns.
 */
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using static brinoria.listados.Clases.Listados;

namespace brinoria.listados.Listados
{
    public class PedidosProveedor : DocumentosProveedor
    {
        #region Variables

        /// <summary>
        /// When true, `importe` and `divisa_importe` have the prompt-payment percentage `C.PRONTO`
        /// deducted. It is reset at the start of every `_DataTable` call.
        /// </summary>
        protected bool _lIncluirDescuentoProntoPago;

        #endregion

        #region Propiedades

        public PedidosProveedor()
        {
            _TipoDocPrefix = eTipoDocumento.PedidoCompra;
        }

        public override string _ReportFile => "list_documentos_compra_pedidos.report";

        [ExcludeFromCodeCoverage]
        public override DataTable _DataTable()
        {
            DataTable ldtReturn = new DataTable();

            // The comparison is by type name only. So only an object whose runtime class is named
            // `PedidosCompra` reads the option, and every other type gets false.
            if (typeof(PedidosCompra).Name == this.GetType().Name)
            {
                _lIncluirDescuentoProntoPago = _Opcion_Logico("lIncluirdescuentopr", false);
            }
            else
            {
                _lIncluirDescuentoProntoPago = false;
            }

            //Obtener los documentos desglosados por líneas.       
            ldtReturn = _DocumentosDesglosadoLineas(ldtReturn);

            // Only these two exact type names trim the result to the column list. Derived types
            // with other names keep every column the query returns.
            if (typeof(PedidosProveedor).Name == this.GetType().Name || typeof(PedidosCompra).Name == this.GetType().Name)
            {
                string columnDescuentos = "empresa,documento,fecha,proveedor,nombre_proveedor,articulo,definicion,nombre_articulo,talla,color,cajas,unidades,peso,servidas,escandal,linia,precio,dto1,dto2,importe,tipo_iva,divisa,divisa_precio,divisa_importe";
                // The list is passed by ref so it can be adjusted before it is handed to
                // `_FilterDataTable`.
                ColumnasDeDescuentoSegunConfiguracion(ref columnDescuentos);

                _FilterDataTable(ref ldtReturn, columnDescuentos);
            }

            return ldtReturn;
        }

        /// <summary>
        /// Impresionado sólo requería los registros utilizados en el informe.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> lcTabla = base._ReportColumns;

                // The map is rebuilt on each read, so it follows the current value of
                // `lMostrarlineas`.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                // With lines shown, the keys `titulo` and `titulo2` point at the order number and
                // the supplier code, plus article, size and colour. Otherwise only `documento` and
                // `proveedor` are mapped. Only the order entry sets `_Empresa`.
                if (this._Opcion_Logico("lMostrarlineas", false))
                {
                    _dicDefEntidades.Add("titulo", new DefEntidad { _DB = "GESTION", _Tabla = "C_PEDICO", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("titulo2", new DefEntidad { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "" });
                    _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "" });
                    _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "" });
                    _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "" });
                }
                else
                {
                    _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_PEDICO", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("proveedor", new DefEntidad { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "" });
                }

                // These columns are used by the query and ordering but are removed from the
                // visible report columns.
                if (lcTabla.Contains("tipo_iva")) { lcTabla.Remove("tipo_iva"); }
                if (lcTabla.Contains("escandal")) { lcTabla.Remove("escandal"); }
                if (lcTabla.Contains("linia")) { lcTabla.Remove("linia"); }

                return lcTabla;
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Genera un listado de los pedidos a proveedores, en este podemos eligir mostrar solo los cancelados,
        /// solo los Traspasado.
        /// </summary>
        /// <param name="tdtDetalle">Se le pasa la tabla en la que queremos cargar el listado.</param>
        /// <returns>Retorna el listado resultante</returns>
        [ExcludeFromCodeCoverage]
        protected DataTable _DocumentosDesglosadoLineas(DataTable tdtDetalle)
        {
            DataTable ldtReturn = new DataTable();
            string lStrSql = string.Empty;
            // The widths pad the NVL defaults for family, subfamily and brand. `ln_Decimales` sets
            // the rounding of line amounts.
            int ln_Familia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_familia"));
            int ln_SubFamilia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_subfamilia"));
            int ln_Marcas = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_marcas"));
            int ln_Decimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

            object lp;
            int lnPedidoEntrega = 0;

            // If an option is absent, its value stays 0. `nPedidoEntrega` 0 filters on the order
            // date and any other value on the delivery date. `nTipo` 1 keeps pending lines, 2
            // keeps lines with units received, and 0 applies no such filter.
            if (_Opciones.ContainsKey("nPedidoEntrega"))
            {
                lnPedidoEntrega = _Opcion_Entero("nPedidoEntrega", 0);
            }

            int lnTipo = 0;
            if (_Opciones.ContainsKey("nTipo"))
            {
                lnTipo = _Opcion_Entero("nTipo", 0);
            }

            string lcFiltroFamilia = string.Empty;
            string lcCantidad = string.Empty;
            string lcPrecioCalculado = string.Empty;
            string importePrecio = string.Empty;
            string importeTotal = string.Empty;
            string importeLinea = string.Empty;
            string importePrecioDiv = string.Empty;
            string importeTotalDiv = string.Empty;
            string importeLineaDiv = string.Empty;
            string lcPrecioDivCalculado = string.Empty;

            importePrecio = "D.PRECIO";
            importePrecioDiv = "D.PRECIODIV";

            importeTotal = "D.IMPORTE";
            importeTotalDiv = "D.IMPORTEDIV";

            if (_lIncluirDescuentoProntoPago == false)
            {
                importeTotal = "D.IMPORTE";
                importeTotalDiv = "D.IMPORTEDIV";
            }
            else
            {
                // The discount is rounded first, then the net amount. For example, with importe
                // 200, PRONTO 2 and 2 decimals, the result is 200 - 4.00 = 196.00. The currency
                // version uses the currency's own `M.DECIMALES` and falls back to 2 when that is
                // null.
                importeTotal = $"ROUND(D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100,{EW_GLOBAL._GetVariable("wn_decimales")}), {EW_GLOBAL._GetVariable("wn_decimales")})";
                importeTotalDiv = $"ROUND(D.IMPORTEDIV- ROUND(D.IMPORTEDIV*C.PRONTO/100,{DB.SQLNvl("M.DECIMALES", "2")}), {DB.SQLNvl("M.DECIMALES", "2")})";
            }

            // The pending quantity counts boxes (`cajas - cajaserv`) when `TipoPrec` is 1 or 2,
            // and units otherwise. With `_lPeso` it is multiplied by weight per unit when both
            // units and weight are non-zero. For example, 10 units, 4 received and weight 50 give
            // 6 * 5 = 30.
            if (_lPeso)
            {
                lcCantidad = string.Concat(DB.SQLIif("d.TipoPrec=1 OR d.TipoPrec=2", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas"), "*", DB.SQLIif("d.Unidades!=0 and d.Peso!=0", "d.Peso/d.Unidades", "1"));
            }
            else
            {
                lcCantidad = DB.SQLIif("d.TipoPrec=1 OR d.TipoPrec=2", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas");
            }

            // A `TipoPrec` of 3 means the price is per thousand, so it is divided by 1000. The
            // pending amount is round(qty * price * (1 - dto1/100) * (1 - dto2/100) - dto3_impdi).
            // For example, qty 6, price 10, dto1 10 and nothing else give 54.00. The
            // prompt-payment discount is not applied to this amount.
            lcPrecioCalculado = DB.SQLIif("d.TipoPrec=3", string.Concat(importePrecio, "/1000"), importePrecio);
            importeLinea = string.Concat(DB.SQLRound(string.Concat("(", lcCantidad, "*", lcPrecioCalculado, "*(1-(d.dto1/100))*(1-(d.dto2/100))-d.dto3_impdi)"), ln_Decimales), " ");

            lcPrecioDivCalculado = DB.SQLIif("d.TipoPrec=3", string.Concat(importePrecioDiv, "/1000"), importePrecioDiv);
            // The currency pending amount uses the same quantity and discounts, but the price in
            // the document currency. It is rounded to `ln_Decimales`, not to the currency's
            // decimals.
            importeLineaDiv = string.Concat(DB.SQLRound(string.Concat("(", lcCantidad, "*", lcPrecioDivCalculado, "*(1-(d.dto1/100))*(1-(d.dto2/100))-d.dto3_impdi)"), ln_Decimales), " ");

            string _Tabla_C_PEDICO = "c_pedico";
            string _Tabla_D_PEDICO = "d_pedico";

            // `nombre_articulo` falls back to 50 spaces when the definition is null. `pesopendi`
            // is the weight proportional to the pending units, or a zero literal when units or
            // weight are zero. Line columns `dto4` to `dto7` are exposed under the aliases `dto3`
            // to `dto6`.
            lStrSql += $"SELECT c.empresa as empresa, c.numero as documento, c.fecha as fecha, c.entrega as f_entreg, c.obra as obra, c.traspasado as traspasado, c.cancelado as cancelado, c.codoper as operario, c.empresa, " +
                $" cli.codigo as proveedor, cli.nombre as nombre_proveedor, d.articulo, d.definicion, {DB.SQLNvl("d.definicion", $"'{new String(' ', 50)}'")} as nombre_articulo, d.talla, d.color, d.tipo_iva, d.cajas, d.unidades, " +
                $"d.peso, d.servidas, d.cajaserv, d.dto1, d.dto2, d.dto4 as dto3, dto5 as dto4, dto6 as dto5, dto7 as dto6, {DB.SQLIif("d.unidades!=0 and d.peso!=0", "(d.unidades-d.servidas)*(d.Peso/d.Unidades)", "000000000000.0000")} as pesopendi, " +
                $"(d.cajas - d.cajaserv) as cajaspendi, (d.unidades - d.servidas) as unidpendi, {importePrecio} AS precio, " +
                $"{importeTotal} AS importe, {importeLinea} As importepte, {importePrecioDiv} AS divisa_precio, {importeTotalDiv} AS divisa_importe, {importeLineaDiv} AS divisa_importepte,  " +
                $"d.escandal, {DB.SQLNvl("art.familia", $"'{new String(' ', ln_Familia)}'")} as familia, {DB.SQLNvl("art.subfamilia", $"'{new String(' ', ln_SubFamilia)}'")} as subfamilia, " +
                $"{DB.SQLNvl("art.marca", $"'{new String(' ', ln_Marcas)}'")} as marca, {Divisa._ObtenerSqlDivisa("m", "divisa")}, m.abrev, " +
                $"{DB.SQLNvl("m.preuventa", $"'{new String(' ', 15)}'")} as preuventa, {DB.SQLNvl("m.grantotal", $"'{new String(' ', 15)}'")} as grantotal ";

            lStrSql += ", d.linia ";

            // The inner join keeps only headers that have lines, matched on company and number.
            // The left joins keep lines whose article, supplier or currency has no match. The
            // WHERE starts with the company consolidation condition, so every later filter is
            // appended with And.
            lStrSql += $"from {DB.SQLDatabase("", _Tabla_C_PEDICO)} c inner join {DB.SQLDatabase("", _Tabla_D_PEDICO)} d on c.empresa = d.empresa and c.numero=d.numero left join {DB.SQLDatabase("", "articulo")} art on d.articulo = art.codigo " +
                                $"left join {DB.SQLDatabase("", "proveed")} cli on c.proveedor = cli.codigo left join {DB.SQLDatabase("", "moneda")} m on c.divisa = m.codigo " +
                                $"where {EW_GLOBAL._Consolida("c.empresa", false, false, "")}";

            if (lnPedidoEntrega == 0)
            {
                lStrSql += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            }
            else
            {
                lStrSql += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "CAST(c.entrega AS date)", _Operador_Condicional.And);
            }
            lStrSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Numero, "c", "numero", _Operador_Condicional.And, false);
            lStrSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveedor", _Operador_Condicional.And, false);
            lStrSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Operario, "c", "codoper", _Operador_Condicional.And, false);

            // The work (obra) filter only applies when `_lObra` is set.
            if (_lObra)
            {
                lStrSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Obra, "c", "obra", _Operador_Condicional.And, false);
            }

            lStrSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false);
            lStrSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false);
            lStrSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
            // The article-side filters are collected in `lcFiltroFamilia` instead of being added
            // to the query. The string is passed to `_MostrarComentarios`, and its result is
            // appended later.
            lcFiltroFamilia += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "art", "familia", _Operador_Condicional.And, false);
            lcFiltroFamilia += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "art", "subfamilia", _Operador_Condicional.And, false);
            lcFiltroFamilia += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "art", "marca", _Operador_Condicional.And, false);
            lcFiltroFamilia += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
            lcFiltroFamilia += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "d", "talla", _Operador_Condicional.And, false);
            lcFiltroFamilia += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "d", "color", _Operador_Condicional.And, false);

            // `abs` is used so lines with negative quantities are also judged by size. Both
            // branches also exclude lines whose VAT type is a single blank.
            if (lnTipo == 1)
            {
                lStrSql += $" And abs(d.Unidades) > abs(d.Servidas) and d.tipo_iva!=' ' ";
            }
            else if (lnTipo == 2)
            {
                lStrSql += $" And abs(d.Servidas) > 0 and d.tipo_iva!=' ' ";
            }

            // The filter applies only when the option exists. True keeps only cancelled orders,
            // false keeps only non-cancelled ones, and absence adds no condition.
            _Opciones.TryGetValue("lCancelados", out lp);
            if (lp != null)
            {
                Boolean lChk = Convert.ToBoolean(lp);
                lp = null;

                if (lChk)
                {
                    lStrSql = lStrSql + " And c.Cancelado=" + DB.SQLTrue() + " ";
                }
                else
                {
                    lStrSql = lStrSql + " And c.Cancelado=" + DB.SQLFalse() + " ";
                }
            }

            // `lTraspasados` works the same way as the cancelled flag, but on the `Traspasado`
            // column.
            _Opciones.TryGetValue("lTraspasados", out lp);
            if (lp != null)
            {
                Boolean lChk = Convert.ToBoolean(lp);
                lp = null;

                if (lChk)
                {
                    lStrSql = lStrSql + " And c.Traspasado=" + DB.SQLTrue() + " ";
                }
                else
                {
                    lStrSql = lStrSql + " And c.Traspasado=" + DB.SQLFalse() + " ";
                }
            }
            lStrSql = lStrSql + _MostrarComentarios(lcFiltroFamilia);

            lStrSql += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
            bool ordenarporarticulo = _Opciones.ContainsKey("lOrdenarporarticulo") && this._Opcion_Logico("lOrdenarporarticulo", false);
            // Results are always ordered by order number first. Lines are then ordered by article
            // only when `nTipo` is 0 and `lOrdenarporarticulo` is true, and by line number
            // otherwise.
            lStrSql = lStrSql + " ORDER BY c.numero " + ((lnTipo == 0) ? ((ordenarporarticulo) ? ", d.articulo " : ", d.linia ") : ", d.linia ");

            // The same SQL text is run with `this._Ejercicios`, and the rows are collected into
            // `ldtReturn`.
            DB.SQLExecEjer(lStrSql, ref ldtReturn, this._Ejercicios);

            ldtReturn = _FiltrarComentarios(ldtReturn);

            return ldtReturn;

        }
        #endregion
    }
}
