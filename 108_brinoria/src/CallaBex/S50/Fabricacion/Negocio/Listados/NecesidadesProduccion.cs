/*
 * Builds a production-needs listing: for each article, size and colour on production orders whose
 * header is not finished, it sums the quantity in production. It then looks up current stock,
 * pending sales and pending purchases for each row and keeps only the rows where stock falls
 * short. _DataTable reads global settings into the flag fields, EstablecerFiltros turns the user
 * filters into a SQL fragment in _cFiltro, and ObtenerDatos builds the query from both, so the
 * flags and the fragment must be set before the query runs. _ReportColumns, _SetColumnCaptions and
 * _SetColumnMasks shape how the result is shown, and _Navigate opens the article screen for a
 * chosen row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.@global;
using System.Windows.Forms;
using velnetor;
using static brinoria.listados.Clases.Listados;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public class NecesidadesProduccion : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Settings flags that _DataTable reloads on every call; if any of this and the next two is
        /// set, ObtenerDatos tests the finished flag on the detail lines (alias D) instead of on
        /// the header.
        /// </summary>
        bool _pwl_ewProduc;
        bool _pwl_Modif_Produc_Stock_Detalle;
        bool _pwl_Modif_Produc_Consumir;
        /// <summary>
        /// When set, the quantity in production on each line is the planned quantity minus the
        /// output, instead of the output alone.
        /// </summary>
        private bool _pwl_UtilizarPrevistas;
        /// <summary>
        /// SQL fragment built by EstablecerFiltros and appended unchanged after the fixed WHERE
        /// conditions in ObtenerDatos.
        /// </summary>
        private string _cFiltro = string.Empty;

        /// <summary>
        /// Offers one navigation button keyed by the Articulo screen name; _Navigate compares
        /// against the same key string.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    {brinoria.listados.Clases.Listados.Pantalla.Articulo.ToString(),  "&Ver artículo"}
                };
            }
        }

        public override string _ReportFile
        {
            get { return "list_necesidades_produccion.report"; }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // Reading the column list also replaces _dicDefEntidades, which maps the articulo,
                // talla and color columns to the CODIGO field of the ARTICULO, TALLAS and COLORES
                // tables.
                this._dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>() 
            {
                { "articulo", new brinoria.listados.Clases.DefEntidad() {_DB = "GESTION",_Tabla = "ARTICULO",_Campo = "CODIGO", _Relacion = "", _Empresa = false}},
                { "talla", new brinoria.listados.Clases.DefEntidad() {_DB = "COMUNES",_Tabla = "TALLAS",_Campo = "CODIGO", _Relacion = "",_Empresa = false}},
                { "color", new brinoria.listados.Clases.DefEntidad() {_DB = "COMUNES",_Tabla = "COLORES",_Campo = "CODIGO", _Relacion = "", _Empresa = false}},
            };
                // These names match the columns that ObtenerDatos creates in its output table.
                return new List<string>() { "articulo", "nombre_articulo", "talla", "color", "stock", "porservir", "enproduccion", "necesidad", "apedir", "porrecibir", "apedir_peso", "porrecibir_peso" };
            }
            set { base._ReportColumns = value; }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The argument is overwritten, so captions always come from this map; the text columns
            // such as articulo, talla and color get no entry here.
            tldTranslate = new Dictionary<string, string>
            {
                { "stock", "Stock actual" },
                { "porservir", "Pendiente servir" },
                { "enproduccion", "En producción" },
                { "necesidad", "Necesidad" },
                { "apedir", "A pedir" },
                { "porrecibir", "Pendiente recibir" },
                { "apedir_peso", "A pedir (Peso)" },
                { "porrecibir_peso", "Pendiente recibir (Peso)" },
            };
            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnMasks()
        {
            // No masks can be attached before a result table exists.
            if (this._Resultados == null)
            {
                return;
            }

            foreach (DataColumn lcCol in this._Resultados.Columns)
            {
                switch (lcCol.ColumnName.ToString().Trim())
                {
                    // The six quantity columns share the units mask and the two weight columns use
                    // the weight mask; the text columns get no mask.
                    case "stock":
                    case "porservir":
                    case "necesidad":
                    case "enproduccion":
                    case "apedir":
                    case "porrecibir":
                        lcCol.ExtendedProperties.Add("Mascara", this._Mascara_Unidades);
                        break;
                    case "apedir_peso":
                    case "porrecibir_peso":
                        lcCol.ExtendedProperties.Add("Mascara", this._Mascara_Peso);
                        break;
                    default:
                        break;
                }
            }
            base._SetColumnMasks();
        }

        public override DataTable _DataTable()
        {
            // The flags are reloaded from global settings on each call, so a configuration change
            // applies to the next run. The consume flag is reset to false, which leaves the other
            // two flags to choose the alias for the finished test.
            _pwl_ewProduc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ewproduc"));
            _pwl_Modif_Produc_Stock_Detalle = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modif_produc_stock_detalle"));
            _pwl_UtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));
            _pwl_Modif_Produc_Consumir = false;

            // The filters must be built before the query, because the query appends _cFiltro.
            this.EstablecerFiltros();

            return ObtenerDatos();
        }

        private void EstablecerFiltros()
        {
            // Each helper returns an AND fragment for one filter type. The aliases c (production
            // header), d (production lines) and a (article) must match the aliases used in the
            // query in ObtenerDatos.
            _cFiltro = this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            _cFiltro = _cFiltro + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
            _cFiltro = _cFiltro + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
            _cFiltro = _cFiltro + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Talla, "d", "talla", _Operador_Condicional.And, false);
            _cFiltro = _cFiltro + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Color, "d", "color", _Operador_Condicional.And, false);
            _cFiltro = _cFiltro + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true);
            _cFiltro = _cFiltro + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true);
            _cFiltro = _cFiltro + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true);
            _cFiltro = _cFiltro + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Referencia, "c", "referencia", _Operador_Condicional.And, true);
        }

        private DataTable ObtenerDatos()
        {
            string lcSQL = string.Empty;

            string lcAcabado = string.Empty;

            DataTable ltbResult = new DataTable();

            // Chooses which table's ACABADO column the query tests: D for the detail lines when
            // any production-detail flag is on, C for the header otherwise.
            if (this._pwl_ewProduc || this._pwl_Modif_Produc_Stock_Detalle || this._pwl_Modif_Produc_Consumir)
            {
                lcAcabado = "D";
            }
            else
            {
                lcAcabado = "C";
            }

            var lcCampoCantidad = "D.SALIDA";
            // With planned units, a line with PREVISION 100 and SALIDA 30 counts 70 as in
            // production; without them it counts 30.
            if (_pwl_UtilizarPrevistas) lcCampoCantidad = "(D.PREVISION - D.SALIDA)";

            // The three leading zero columns give decimal slots that are filled per row from the
            // stock calculation below. The ACABADO comparison on lcAcabado requires finished
            // detail lines only with planned units on the lines (alias D), while the header is
            // always required to be unfinished. Only articles with a.stock = 0 are included.
            DB.SQLExec(" SELECT 000000000.0000 AS mistock, 000000000.0000 AS pendserv, 000000000.0000 AS pendreci, " +
                         " d.articulo, d.talla, d.color, " +
                         " MAX(a.nombre) AS nombre, " +
                         " MAX (CAST([master].dbo.val(A.PESO) AS float )) As PESO, " +
                         " SUM(" + lcCampoCantidad + ") AS enproduccion " +
                         " FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " c " +
                         " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PROD") + " d " +
                         " ON c.empresa = d.empresa AND c.numero = d.numero " +
                         " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                         " ON d.articulo = a.codigo " +
                         " WHERE " + EW_GLOBAL._Consolida("c.empresa", false, false) + " And " + lcAcabado + ".ACABADO = " + DB.SQLString(this._pwl_UtilizarPrevistas && lcAcabado == "D", 0, ' ', false) +
                         " And C.ACABADO = " + DB.SQLString(false, 0, ' ', false) +
                         " AND a.stock = 0 " + this._cFiltro +
                         " GROUP BY d.articulo, d.talla, d.color " +
                         " ORDER BY d.articulo, d.talla, d.color ", ref ltbResult, 0);

            StockArt lcStockArt = new StockArt();

            // Fills the three placeholder columns of each grouped row with a stock lookup for that
            // article, size and colour as of today, making one lookup per row.
            foreach (DataRow loRow in ltbResult.Rows)
            {
                lcStockArt = new StockArt(DateTime.Today, "", loRow["articulo"].ToString(), loRow["talla"].ToString(), loRow["color"].ToString());
                lcStockArt._GetStock();
                loRow["mistock"] = lcStockArt._Total_Existencias;
                loRow["pendserv"] = lcStockArt._Total_Pedidos_Venta;
                loRow["pendreci"] = lcStockArt._Total_Pedidos_Compra;
            }

            // The output table uses the report's column names; the defaults of empty string and
            // zero cover any cell that is not set.
            DataTable ltbReturn = new DataTable();
            ltbReturn.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ltbReturn.Columns.Add("nombre_articulo", typeof(string)).DefaultValue = "";
            ltbReturn.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ltbReturn.Columns.Add("color", typeof(string)).DefaultValue = "";
            ltbReturn.Columns.Add("stock", typeof(decimal)).DefaultValue = 0;
            ltbReturn.Columns.Add("porservir", typeof(decimal)).DefaultValue = 0;
            ltbReturn.Columns.Add("necesidad", typeof(decimal)).DefaultValue = 0;
            ltbReturn.Columns.Add("enproduccion", typeof(decimal)).DefaultValue = 0;
            ltbReturn.Columns.Add("apedir", typeof(decimal)).DefaultValue = 0;
            ltbReturn.Columns.Add("porrecibir", typeof(decimal)).DefaultValue = 0;
            ltbReturn.Columns.Add("apedir_peso", typeof(decimal)).DefaultValue = 0;
            ltbReturn.Columns.Add("porrecibir_peso", typeof(decimal)).DefaultValue = 0;

            foreach (DataRow loRow in ltbResult.Rows)
            {
                DataRow loNewRow = ltbReturn.NewRow();
                loNewRow["articulo"] = loRow["articulo"].ToString();
                loNewRow["nombre_articulo"] = loRow["nombre"].ToString();
                loNewRow["talla"] = loRow["talla"].ToString();
                loNewRow["color"] = loRow["color"].ToString();
                loNewRow["stock"] = Convert.ToDecimal(loRow["mistock"]);
                loNewRow["porservir"] = Convert.ToDecimal(loRow["pendserv"]);
                loNewRow["porrecibir"] = Convert.ToDecimal(loRow["pendreci"]);

                loNewRow["enproduccion"] = Convert.ToDecimal(loRow["enproduccion"]);
                // Need is pending sales plus the quantity in production, and the amount to order
                // is stock minus need; pending purchases are shown but do not reduce the need.
                loNewRow["necesidad"] = Convert.ToDecimal(loNewRow["porservir"]) + Convert.ToDecimal(loNewRow["enproduccion"]);
                loNewRow["apedir"] = Convert.ToDecimal(loNewRow["stock"]) - Convert.ToDecimal(loNewRow["necesidad"]);

                // Both weight columns multiply by the article weight taken from the query's PESO
                // column, and they are computed before the sign flip below.
                loNewRow["apedir_peso"] = Convert.ToDecimal(loNewRow["apedir"]) * Convert.ToDecimal(loRow["peso"]);
                loNewRow["porrecibir_peso"] = Convert.ToDecimal(loNewRow["porrecibir"]) * Convert.ToDecimal(loRow["peso"]);

                // Only shortages are kept. With stock 10, pending sales 4 and 8 in production,
                // need is 12 and apedir is -2, so the row is added with apedir 2 and, at weight
                // 1.5, apedir_peso 3. Rows where apedir is zero or more are dropped.
                if (Convert.ToDecimal(loNewRow["apedir"]) < 0)
                {
                    loNewRow["apedir"] = Convert.ToDecimal(loNewRow["apedir"]) * -1;
                    loNewRow["apedir_peso"] = Convert.ToDecimal(loNewRow["apedir_peso"]) * -1;
                    ltbReturn.Rows.Add(loNewRow);
                }
            }
            return ltbReturn;
        }
        
        public override void _Navigate(string tcKeyNavigate, System.Data.DataRow trRowList)
        {
            // Acts only for the article button and only when the row has a non-blank articulo
            // value; otherwise nothing happens.
            if (tcKeyNavigate == brinoria.listados.Clases.Listados.Pantalla.Articulo.ToString())
            {
                string lcCodigoArticulo = "";
                if (trRowList.Table.Columns.Contains("articulo")) lcCodigoArticulo = Convert.ToString(trRowList["articulo"]);
                if (!string.IsNullOrWhiteSpace(lcCodigoArticulo))
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.Articulo, new List<string> { lcCodigoArticulo }, null);
            }
        }

        /// <summary>
        /// True only when the lot configuration global has both its lots-module flag and its
        /// consume flag set.
        /// </summary>
        private bool GetConsumirLotes()
        {
            return ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes && ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Consumir;
        }

    }
}
