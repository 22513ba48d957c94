/*
 * Builds a price-conditions report per client. For each client that passes the client filter it
 * emits a bold header row, then one row per filtered article with gross and net prices, with and
 * without IVA, and up to two discounts. _Valid reads the options. When it runs under the
 * accept-button handler it also loads the article and client tables and times a sample of price
 * calculations, then asks the user to confirm long runs. _DataTable clones the article table's
 * schema and GetDatosUnificados fills it. Sales, stock, tariff and IVA lookups are cached so each
 * is done once. The articulos and clientes tables carry the loaded data from validation to
 * filling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.cliente;
using brinoria.usuario;
using brinoria.articulo;
using velnetor;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.txtbox;
using brinoria.db;
using brinoria.@global;
using brinoria.docsven;
using brinoria.functions;
using brinoria.listados.DataAccess.Interfaz;
using brinoria.listados.DataAccess.Clases;
using brinoria.interficies;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Overrides the base report hooks for columns, captions, masks, navigation, validation and
    /// data, and keeps the loaded article and client tables in fields so the tables loaded during
    /// _Valid can be reused by _DataTable.
    /// </summary>
    public class CondicionesPrecios : brinoria.listados.Clases.Listados
    {
        #region Constructors

        /// <summary>
        /// Warehouse code read from the 'ctxtAlmacen' option and passed to every StockArt lookup;
        /// _Valid rejects a non-blank value unless the stock-zero exclusion is also selected.
        /// </summary>
        private string almacen = string.Empty;
        /// <summary>
        /// Read once at construction from the global 'wl_color'. When true the report adds talla
        /// and color columns and entities, sorts by them, and keeps size and color on rows whose
        /// actua_colo is 2 or more; otherwise both are blanked.
        /// </summary>
        private readonly bool llTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// Number of sale discounts read from the tariff row. 0 reads none, 2 reads dto1 and dto2,
        /// and any other nonzero value reads only dto1. Like the size/color flag it is fixed when
        /// the instance is created.
        /// </summary>
        private readonly int numeroDescuentosVenta = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_vAlbDtos"));

        /// <summary>
        /// The parameterless constructor chains to the injecting one with the default data-access
        /// object.
        /// </summary>
        public CondicionesPrecios()
            : this(new CondicionesPreciosDA()) { }

        /// <summary>
        /// Sort order chosen by the integer option 'npornombredearticu': 0 maps to Nombre_Articulo
        /// and 1 to Familia, and Sort sends any other value down the Familia branch.
        /// </summary>
        private enum TipoOrden
        {
            Nombre_Articulo,
            Familia,
        }
        private TipoOrden tipoOrden;
        /// <summary>
        /// Set from 'lNoincluirarticulos'. When true, article rows whose tariff price is exactly
        /// zero are left out, while negative prices are still listed because the test is precio !=
        /// 0.
        /// </summary>
        private bool noIncluirArticuloPrecioCero;
        /// <summary>
        /// Set from 'lNoincluirarticulos1'. When true only article/size/color combinations with
        /// available stock above zero are listed, and the timing sample in GetTiempoEstimado uses
        /// 50 articles instead of 100.
        /// </summary>
        private bool noIncluirArticuloStockCero;
        /// <summary>
        /// Set from 'lSoloarticulosvendi'. When true an article is listed for a client only if it
        /// appears in that client's set returned by GetTodosArticulosVendidosPorClientes.
        /// </summary>
        private bool soloArticulosVendidosAlCliente;
        /// <summary>
        /// Start date for the fiscal-year and sales lookups. It is only overwritten when the
        /// 'dewdate' option parses as a date, so an unparsable value keeps the previous one, which
        /// on a new instance is DateTime.MinValue.
        /// </summary>
        private DateTime fechaDesde;
        /// <summary>
        /// Fiscal years as strings, built by GetEjercicios and passed to the sold-articles query;
        /// when no fiscal year matches it keeps whatever it held before.
        /// </summary>
        private string[] ejercicios;
        /// <summary>
        /// Article rows loaded by GetDatosIniciales. Its schema is cloned as the report result,
        /// which is why the article query carries placeholder columns such as codigo, nombre,
        /// cliente, bold and borrar that the fill code writes into.
        /// </summary>
        private DataTable articulos = new DataTable();
        /// <summary>
        /// Client rows (code, name, tariff, currency code and abbreviation) loaded by
        /// GetDatosIniciales and used as the outer loop of both the time estimate and the report
        /// fill.
        /// </summary>
        private DataTable clientes = new DataTable();
        /// <summary>
        /// Progress points contributed by each processed client header or article, set by
        /// ValidacionInicial. It stays 0 until that method runs, and then every progress value sent
        /// during the fill is 0 until the final 100.
        /// </summary>
        private decimal totalProgres;
        /// <summary>
        /// Set to true once _Valid has loaded the tables on the accept-button path. Nothing here
        /// sets it back to false, so later _DataTable calls reuse the most recently loaded tables
        /// instead of querying again.
        /// </summary>
        private bool esCargadoDatosIniciales;

        /// <summary>
        /// Data access used for the single sold-articles query in
        /// GetTodosArticulosVendidosPorClientes.
        /// </summary>
        private readonly ICondicionesPreciosDA _condicionesPreciosDA;
        public CondicionesPrecios(ICondicionesPreciosDA condicionesPreciosDA)
        {
            // A null argument falls back to the default implementation, so _condicionesPreciosDA
            // is never null after construction.
            _condicionesPreciosDA = condicionesPreciosDA ?? new CondicionesPreciosDA();
        }

        #endregion

        #region Comunicado
        /// <summary>
        /// Declares one communication entry keyed 'cliente', the same name as the client code
        /// column every result row carries.
        /// </summary>
        protected override List<IListadoComunicado> _GetComunicadosByListado()
        {
            return new List<IListadoComunicado> {
                new ComunicadoClientes("cliente")
            };
        }
        #endregion

        #region Propiedades Base
        /// <summary>
        /// Each read rebuilds _dicDefEntidades as a side effect, mapping report columns to their
        /// master tables and code fields. It returns 12 column names, or 14 with talla and color
        /// when the size/color flag is set.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad> {
                    { "cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                    { "articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                    { "familia", new DefEntidad { _DB = "GESTION", _Tabla = "FAMILIAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                    { "subfamilia", new DefEntidad { _DB = "GESTION", _Tabla = "SUBFAM", _Campo = "CODIGO", _Relacion = "", _Empresa = false } }
                };

                List<string> llsResult;

                if (!llTallaColor)
                {
                    llsResult = new List<string> {
                        "codigo", "nombre", "familia", "subfamilia", "marca", "div",
                        "pvpsinIVA", "pvpconIVA", "dto1", "dto2", "pvpsinIVAneto", "pvpconIVAneto" };
                }
                else
                {
                    llsResult = new List<string> {
                        "codigo", "nombre", "familia", "subfamilia", "marca", "talla", "color", "div",
                        "pvpsinIVA", "pvpconIVA", "dto1", "dto2", "pvpsinIVAneto", "pvpconIVAneto" };

                    // Size and color entities point at the COMUNES database, unlike the four above
                    // in GESTION, and are only registered when those two columns are part of the
                    // report.
                    _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }
                return llsResult;
            }
        }

        public override string _ReportFile
        {
            get { return "condicionesprecios.report"; }
        }

        /// <summary>
        /// The keys returned here are the exact values _Navigate switches on. The setter only
        /// forwards to the base, so this getter keeps returning the same fixed pair whatever is
        /// assigned.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string> {
                    { "Cliente", "Ver &cliente" },
                    { "Articulo", "Ver &artículo" },
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        #endregion

        #region Metodos Base
        /// <summary>
        /// Opens the article or client screen for the selected row. Client header rows have an
        /// empty articulo, so 'Articulo' does nothing on them. A null row or an unknown key is
        /// ignored.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;

            switch (tcKeyNavigate)
            {
                case "Articulo":
                    string lcArt = Convert.ToString(trRow["articulo"]);
                    if (!string.IsNullOrWhiteSpace(lcArt))
                        _Navegar(Clases.Listados.Pantalla.Articulo, new List<string> { lcArt });
                    break;

                case "Cliente":
                    string lcCli = Convert.ToString(trRow["cliente"]);
                    if (!string.IsNullOrWhiteSpace(lcCli))
                        _Navegar(Clases.Listados.Pantalla.Clientes, new List<string> { lcCli });
                    break;
            }
        }

        /// <summary>
        /// Attaches the price mask to the four price columns and the percentage mask to the two
        /// discount columns before the base runs. With no result rows it returns early, so neither
        /// the masks nor the base are applied.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null || _Resultados.Rows.Count == 0) return;

            foreach (DataColumn loCol in _Resultados.Columns)
            {
                switch (loCol.ColumnName.ToString().Trim())
                {
                    case "pvpconIVA":
                    case "pvpsinIVA":
                    case "pvpconIVAneto":
                    case "pvpsinIVAneto":
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        break;
                    case "dto1":
                    case "dto2":
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                }
            }
            base._SetColumnMasks();
        }

        /// <summary>
        /// Supplies captions for every column the result can hold, including the client and article
        /// detail columns that are not in _ReportColumns, and hands the dictionary to the base.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                 { "codigo","Código" }, {"nombre","Nombre" },
                 { "cliente","Cliente" }, {"nombrecliente","Nombre cliente" },
                 { "articulo","Artículo" }, {"nombrearticulo","Nombre artículo" },
                 { "familia","Familia" }, { "subfamilia","Subfamilia" }, { "marca","Marca" }, { "talla","Talla" }, { "color","Color" },
                 { "div","Divisa" }, { "pvpsinIVA", "@PVP sin IVA" }, { "pvpconIVA", "@PVP con IVA" },
                 { "dto1","Dto. 1" }, { "dto2","Dto. 2" }, { "pvpsinIVAneto", "@PVP sin IVA neto" }, { "pvpconIVAneto", "@PVP con IVA neto" },
             };

            base._SetColumnCaptions(dic);
        }
        #endregion

        #region Métodos Specific
        /// <summary>
        /// Loads the tables only if _Valid has not already done so. It then clones the article
        /// table's schema without its rows, so the result has exactly the columns the fill code
        /// writes, and fills it with client header and article rows.
        /// </summary>
        public override DataTable _DataTable()
        {
            if (!esCargadoDatosIniciales)
                GetDatosIniciales();

            DataTable ldtResult = articulos.Clone();

            GetDatosUnificados(ref ldtResult);
            return ldtResult;
        }


        /// <summary>
        /// Realiza las validaciones.
        /// </summary>
        /// <returns></returns>
        public override bool _Valid()
        {
            base._Valid();

            // Options are read before the checks because the warehouse rule below depends on both
            // almacen and the stock flag.
            OpcionesListado();

            // Validar si hay almacén y no está marcada la opción de No incluir artículos con stock cero.
            if (!noIncluirArticuloStockCero && !string.IsNullOrWhiteSpace(almacen))
            {
                _Error_Message = "No puede filtrarse por almacén si no selecciona previamente la opción 'No incluir artículos con stock 0'.";
                return false;
            }

            // StackTrace(1) skips this method's own frame. The loop looks for any caller frame
            // named btDocAceptar1_Click. Loading and the time estimate only happen when _Valid
            // runs under that handler; on any other path validation returns true and leaves the
            // tables as they were.
            var llsAcciones = new StackTrace(1);

            for (int i = 0; i < llsAcciones.FrameCount; i++)
            {
                if (llsAcciones.GetFrame(i).GetMethod().Name == "btDocAceptar1_Click")
                {
                    // Reloads articles and clients with the current filters and marks them loaded
                    // so _DataTable does not query again. ValidacionInicial can still cancel the
                    // run when the user declines a long estimate.
                    GetDatosIniciales();
                    esCargadoDatosIniciales = true;

                    if (!ValidacionInicial())
                        return false;
                }
            }

            return true;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Lists articles with BAJA = 0, together with their family, subfamily and brand codes. For
        /// articles whose actua_colo is 2 it joins one row per size and per color, so an article
        /// with 3 sizes and 2 colors gives 6 rows. NVL turns missing joins into empty strings. The
        /// literal '' and 0.00 columns and the bold/borrar bits only shape the schema that
        /// _DataTable clones. The fixed WHERE 1=1 lets GetDatosIniciales append filter and ORDER BY
        /// text by plain concatenation.
        /// </summary>
        private string SqlQueryArticulos()
        {
            string lcResult = @"SELECT '' AS codigo,
                                     '' AS nombre,
                                     '' AS cliente,
                                     art.codigo AS articulo,
	                                 art.nombre AS nombrearticulo,
		                             art.actua_colo,
	                                 fam.codigo AS familia,
	                                 " + DB.SQLNvl("sufam.codigo", DB.SQLString(string.Empty)) + @" AS subfamilia,
                                     " + DB.SQLNvl("mar.codigo", DB.SQLString(string.Empty)) + @" AS marca,
                                     " + DB.SQLNvl("tall.talla", DB.SQLString(string.Empty)) + @" AS talla,
	                                 " + DB.SQLNvl("col.color", DB.SQLString(string.Empty)) + @" AS color,
                                     '' as codigodivisa, 
                                     '' as div,
                                     0.00 as pvpsinIVA,
                                     0.00 as pvpconIVA,
                                     0.00 as dto1,
                                     0.00 as dto2,
                                     0.00 as pvpsinIVAneto,
                                     0.00 as pvpconIVAneto,
                                     CAST(0 AS bit) AS bold,
                                     CAST(0 AS bit) AS borrar
                              FROM " + DB.SQLDatabase("GESTION", "articulo") + @"  AS art
                              LEFT JOIN " + DB.SQLDatabase("GESTION", "familias") + @" fam ON art.familia = fam.codigo
                              LEFT JOIN " + DB.SQLDatabase("GESTION", "subfam") + @" sufam On art.subfamilia = sufam.codigo
                              LEFT JOIN " + DB.SQLDatabase("GESTION", "marcas") + @" mar ON art.marca = mar.codigo
                              LEFT JOIN " + DB.SQLDatabase("COMUNES", "art_colo") + @" col ON art.codigo = col.articulo  AND art.actua_colo = 2 
                              LEFT JOIN " + DB.SQLDatabase("COMUNES", "art_tall") + @" tall ON art.codigo = tall.articulo AND art.actua_colo = 2
                              WHERE 1=1 AND art.BAJA = 0";

            return lcResult;
        }
        /// <summary>
        /// Lists each client's code, name and tariff. It also takes the currency code and
        /// abbreviation, joined through the client's IDIOMA column, and coalesce gives empty
        /// strings when no currency row matches. The trailing WHERE 1=1 takes the client filter
        /// text appended in GetDatosIniciales.
        /// </summary>
        private string SqlQueryClientes()
        {
            string lcResult = @"SELECT cli.codigo as cliente,
                                     cli.nombre as nombrecliente,
                                     cli.tarifa,   
                                     coalesce(mon.codigo, " + DB.SQLString(string.Empty) + @") as codigodivisa,
                                     coalesce(mon.abrev, " + DB.SQLString(string.Empty) + @") as div
                              FROM " + DB.SQLDatabase("GESTION", "clientes") + @"  AS cli
                              LEFT JOIN " + DB.SQLDatabase("GESTION", "moneda") + @" mon ON mon.CODIGO = cli.IDIOMA
                              WHERE 1=1 ";

            return lcResult;
        }
        /// <summary>
        /// Translates the six article-side filters into SQL against the aliases of
        /// SqlQueryArticulos (art, mar, fam, sufam, tall, col). Those aliases and column names must
        /// stay in step with that query. Each index into llFiltrosString picks the filter type
        /// written at that position.
        /// </summary>
        private string FiltersArticulos()
        {
            string lcResult = string.Empty;

            _Tipo_Filtro_String[] llFiltrosString = new _Tipo_Filtro_String[] {
                    _Tipo_Filtro_String.Articulo,
                    _Tipo_Filtro_String.Marca,
                    _Tipo_Filtro_String.Familia,
                    _Tipo_Filtro_String.Subfamilia,
                    _Tipo_Filtro_String.Talla,
                    _Tipo_Filtro_String.Color
                };

            lcResult += _Filtro_String(_Filtros, llFiltrosString[0], "art", "codigo");
            lcResult += _Filtro_String(_Filtros, llFiltrosString[1], "mar", "codigo");
            lcResult += _Filtro_String(_Filtros, llFiltrosString[2], "fam", "codigo");
            lcResult += _Filtro_String(_Filtros, llFiltrosString[3], "sufam", "codigo");
            lcResult += _Filtro_String(_Filtros, llFiltrosString[4], "tall", "talla");
            lcResult += _Filtro_String(_Filtros, llFiltrosString[5], "col", "color");

            return lcResult;
        }
        /// <summary>
        /// Only the client code filter applies, written against the cli alias of SqlQueryClientes.
        /// </summary>
        private string FiltersClientes()
        {
            string lcResult = string.Empty;
            _Tipo_Filtro_String llFiltrosString = _Tipo_Filtro_String.Cliente;

            lcResult += _Filtro_String(_Filtros, llFiltrosString, "cli", "codigo");

            return lcResult;
        }
        /// <summary>
        /// Builds the ORDER BY appended after the filters. The row order of articulos becomes the
        /// article order inside each client block of the report. Example: Familia with the
        /// size/color flag on gives ' ORDER BY familia, subfamilia, nombrearticulo, talla, color'.
        /// </summary>
        private string Sort()
        {
            string lcSql = string.Empty;

            switch (tipoOrden)
            {
                case TipoOrden.Nombre_Articulo:
                    {
                        lcSql = " ORDER BY nombrearticulo";
                        break;
                    }
                case TipoOrden.Familia:
                default:
                    {
                        lcSql = " ORDER BY familia, subfamilia, nombrearticulo";
                        break;
                    }

            }
            if (llTallaColor)
                lcSql += ", talla, color";

            return lcSql;
        }
        /// <summary>
        /// Copies the screen options into the fields that drive filtering and sorting. _Valid and
        /// GetDatosUnificados both call it first, so the flags match the screen at the moment of
        /// each step.
        /// </summary>
        private void OpcionesListado()
        {
            this.noIncluirArticuloPrecioCero = _Opcion_Logico("lNoincluirarticulos", false);
            this.noIncluirArticuloStockCero = _Opcion_Logico("lNoincluirarticulos1", false);
            this.soloArticulosVendidosAlCliente = _Opcion_Logico("lSoloarticulosvendi", false);
            // The integer is cast straight to TipoOrden without a range check, so values outside
            // the enum reach Sort's default branch.
            this.tipoOrden = (TipoOrden)_Opcion_Entero("npornombredearticu", 0);
            this.almacen = _Opcion_String("ctxtAlmacen", "");

            DateTime dtResult;
            if (DateTime.TryParse(_Opcion_String("dewdate", ""), out dtResult))
                fechaDesde = dtResult;
        }
        /// <summary>
        ///     Asigna el valor por defecto de los campos del listado
        /// </summary>
        /// <param name="toControlsFiltros">Filtros del listado</param>
        /// <param name="toControlsOpciones">Opciones del listado</param>
        /// <returns> void </returns>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Runs the base defaults first. It then sets the 'ewdate' option to the global period
            // start and both ends of the date range filter to today, formatted with the global
            // custom date format.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsOpciones.ContainsKey("ewdate"))
            {
                ewdate ldewdate = (ewdate)toControlsOpciones["ewdate"];
                ldewdate.Value = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            }

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                txtFechaDesdeHasta ldFecha = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
                ldFecha._Desde = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
                ldFecha._Hasta = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
            }
        }
        private long GetTiempoEstimado_old()
        {
            int articulosEstimar = noIncluirArticuloStockCero ? 50 : 100;
            long llResult = 0;

            if (articulos.Rows.Count > articulosEstimar)
            {
                int lnContador = 0;
                bool lbHayStock = false;
                DataTable ldtTarifa = new DataTable();
                DataTable ldtTarifasCli = new DataTable();
                string lcTarifa = string.Empty;
                string lcCodigoTipoIva = string.Empty;
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                int lnActualizacion = 0;
                Stopwatch lsTimer = new Stopwatch();
                decimal ldcPrecioConIVA = 0;
                decimal ldcPrecioSinIVA = 0;
                decimal ldcPrecioConIVAneto = 0;
                decimal ldcPrecioSinIVAneto = 0;
                decimal ldcDto1 = 0;
                decimal ldcDto2 = 0;

                #region Carga tarifas clientes

                foreach (DataRow ldtRowCli in this.clientes.Rows)
                {
                    lsTimer.Reset();
                    lsTimer.Start();
                    foreach (DataRow ldtRowArto in articulos.Rows)
                    {
                        lnContador++;

                        if (noIncluirArticuloStockCero)
                        {
                            StockArt loStockArt = new StockArt(Convert.ToDateTime(_Filtros["FechaUnico"]), almacen, Convert.ToString(ldtRowArto["articulo"]), Convert.ToString(ldtRowArto["talla"]), Convert.ToString(ldtRowArto["color"]));
                            loStockArt._GetStock();
                            lbHayStock = (loStockArt._Total_Disponible > 0) ? true : false;
                        }

                        if (!noIncluirArticuloStockCero || (noIncluirArticuloStockCero && lbHayStock))
                        {
                            ldtTarifa.Reset();
                            ldtTarifasCli.Reset();
                            lcTarifa = GetTarifa(ldtRowCli);
                            using (Cliente loCliente = new Cliente(Convert.ToString(ldtRowCli["cliente"])))
                            {
                                using (Articulo loArto = new Articulo(Convert.ToString(ldtRowArto["articulo"]), "", ""))
                                {
                                    lnActualizacion = EW_PRECIOS._PrecioVenta(loCliente, loArto, Convert.ToDateTime(_Filtros["FechaUnico"]), ref ldtTarifa, ref ldtTarifasCli, Convert.ToString(ldtRowCli["codigodivisa"]), 1.0m, "", Convert.ToString(ldtRowArto["talla"]), Convert.ToString(ldtRowArto["color"]), lcTarifa, false);
                                    lcCodigoTipoIva = string.Empty;
                                    lcCodigoTipoIva = loArto._Codigo_Iva(Convert.ToString(ldtRowCli["cliente"]), lcEmpresa);
                                }
                            }

                            ldcPrecioConIVA = 0;
                            ldcPrecioSinIVA = 0;
                            ldcPrecioConIVAneto = 0;
                            ldcPrecioSinIVAneto = 0;
                            ldcDto1 = 0;
                            ldcDto2 = 0;

                            if (!noIncluirArticuloPrecioCero || (noIncluirArticuloPrecioCero && (Convert.ToDecimal(ldtTarifa.Rows[0]["precio"]) > 0 || Convert.ToDecimal(ldtTarifa.Rows[0]["precio"]) < 0)))
                            {
                                if (lnActualizacion == 2 && ldtTarifa.Rows.Count > 0)
                                {
                                    if (numeroDescuentosVenta != 0)
                                    {
                                        if (numeroDescuentosVenta == 2)
                                        {
                                            ldcDto1 = Convert.ToDecimal(ldtTarifa.Rows[0]["dto1"]);
                                            ldcDto2 = Convert.ToDecimal(ldtTarifa.Rows[0]["dto2"]);
                                        }
                                        else
                                            ldcDto1 = Convert.ToDecimal(ldtTarifa.Rows[0]["dto1"]);
                                    }

                                    PrecioFinal(out ldcPrecioConIVA, out ldcPrecioSinIVA, out ldcPrecioConIVAneto, out ldcPrecioSinIVAneto,
                                                    Convert.ToString(ldtRowCli["cliente"]),
                                                    Convert.ToString(ldtRowArto["articulo"]),
                                                    Convert.ToDecimal(ldtTarifa.Rows[0]["precio"]), ldcDto1, ldcDto2, Convert.ToBoolean(ldtTarifa.Rows[0]["iva_inc"]), lcCodigoTipoIva);
                                }
                            }
                        }

                        if (lnContador == articulosEstimar)
                        {
                            lsTimer.Stop();
                            llResult = lsTimer.ElapsedMilliseconds;
                            break;
                        }
                    }
                    lsTimer.Reset();
                    break;
                }
                #endregion

            }
            return llResult;
        }

        /// <summary>
        /// Times the price calculation for the first articulosEstimar article rows of the first
        /// client and returns the elapsed milliseconds; ValidacionInicial scales that to all
        /// client/article pairs. When there are no more articles than the sample size it returns 0
        /// without timing, which leads to no warning.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private long GetTiempoEstimado()
        {
            int articulosEstimar = noIncluirArticuloStockCero ? 50 : 100;
            long llResult = 0;

            if (articulos.Rows.Count <= articulosEstimar)
            {
                return llResult;
            }

            int lnContador = 0;
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            Stopwatch lsTimer = new Stopwatch();

            // 1. Precargar tarifas de clientes (O(n))
            Dictionary<string, string> tarifasClientesCache = new Dictionary<string, string>();
            // Default tariff for clients whose own tariff is blank, the same rule GetTarifa
            // applies.
            string lcTarifaDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));

            foreach (DataRow ldtRowCli in this.clientes.Rows)
            {
                string clienteKey = Convert.ToString(ldtRowCli["cliente"]);
                string lcTarifa = Convert.ToString(ldtRowCli["tarifa"]);
                tarifasClientesCache[clienteKey] = string.IsNullOrWhiteSpace(lcTarifa) ? lcTarifaDefecto : lcTarifa;
            }

            // Cache de códigos IVA por artículo y de porcentajes IVA
            Dictionary<string, string> ivaCache = new Dictionary<string, string>();
            Dictionary<string, decimal> porcentajesIVACache = new Dictionary<string, decimal>();

            // 2. Precargar stocks si es necesario (O(m))
            Dictionary<string, bool> stockCache = null;
            // Stock is looked up only for the first articulosEstimar article rows, which are the
            // rows the timed loop reaches before it stops. The lookups run before the stopwatch
            // starts, so their cost is outside the measured time.
            if (noIncluirArticuloStockCero)
            {
                stockCache = new Dictionary<string, bool>();
                DateTime fechaUnico = Convert.ToDateTime(_Filtros["FechaUnico"]);

                int loopCount = 0;
                foreach (DataRow ldtRowArto in articulos.Rows)
                {
                    if (loopCount >= articulosEstimar) break;

                    string articulo = Convert.ToString(ldtRowArto["articulo"]);
                    string talla = Convert.ToString(ldtRowArto["talla"]);
                    string color = Convert.ToString(ldtRowArto["color"]);
                    // The key joins article, size and color with '|', the same format
                    // GetStocksArticulos builds for the report.
                    string stockKey = $"{articulo}|{talla}|{color}";

                    StockArt loStockArt = new StockArt(fechaUnico, almacen, articulo, talla, color);
                    loStockArt._GetStock();
                    stockCache[stockKey] = loStockArt._Total_Disponible > 0;
                    loopCount++;
                }
            }

            // 3. DataTables reutilizables (evitar creación repetida)
            DataTable ldtTarifa = new DataTable();
            DataTable ldtTarifasCli = new DataTable();

            // With no clients this loop does not run and 0 is returned. Otherwise the break after
            // the inner loop limits the work to the first client. Because the table has more rows
            // than the sample, lnContador reaches articulosEstimar inside that client and llResult
            // is set.
            foreach (DataRow ldtRowCli in this.clientes.Rows)
            {
                lsTimer.Reset();
                lsTimer.Start();

                string clienteCode = Convert.ToString(ldtRowCli["cliente"]);
                string codigoDivisa = Convert.ToString(ldtRowCli["codigodivisa"]);
                string lcTarifa = tarifasClientesCache[clienteCode];

                using (Cliente loCliente = new Cliente(clienteCode))
                {
                    foreach (DataRow ldtRowArto in articulos.Rows)
                    {
                        lnContador++;

                        string articulo = Convert.ToString(ldtRowArto["articulo"]);
                        string talla = Convert.ToString(ldtRowArto["talla"]);
                        string color = Convert.ToString(ldtRowArto["color"]);

                        bool hayStock = true;
                        if (noIncluirArticuloStockCero)
                        {
                            string stockKey = $"{articulo}|{talla}|{color}";
                            // A key that is missing from the cache counts as no stock, so that row
                            // is not priced during the sample.
                            hayStock = stockCache != null && stockCache.ContainsKey(stockKey) && stockCache[stockKey];
                        }

                        if (!noIncluirArticuloStockCero || (noIncluirArticuloStockCero && hayStock))
                        {
                            ldtTarifa.Reset();
                            ldtTarifasCli.Reset();

                            using (Articulo loArto = new Articulo(articulo, "", ""))
                            {
                                // Uses the same price routine and argument pattern as the report
                                // loop, so the sample measures the cost that dominates the real
                                // run.
                                int lnActualizacion = EW_PRECIOS._PrecioVenta(
                                    loCliente, loArto,
                                    Convert.ToDateTime(_Filtros["FechaUnico"]),
                                    ref ldtTarifa, ref ldtTarifasCli,
                                    codigoDivisa, 1.0m, "", talla, color, lcTarifa, false);

                                string lcCodigoTipoIva;
                                // Keyed by article alone; this holds because only one client is
                                // processed here.
                                if (!ivaCache.ContainsKey(articulo))
                                {
                                    lcCodigoTipoIva = loArto._Codigo_Iva(clienteCode, lcEmpresa);
                                    ivaCache[articulo] = lcCodigoTipoIva;
                                }
                                else
                                {
                                    lcCodigoTipoIva = ivaCache[articulo];
                                }

                                if (ldtTarifa.Rows.Count > 0)
                                {
                                    decimal precio = Convert.ToDecimal(ldtTarifa.Rows[0]["precio"]);

                                    // With the zero-price exclusion off every price passes. With
                                    // it on, only exact zeros are dropped, the same test the
                                    // report applies.
                                    if (!noIncluirArticuloPrecioCero || precio != 0)
                                    {
                                        if (lnActualizacion == 2)
                                        {
                                            decimal ldcDto1 = 0;
                                            decimal ldcDto2 = 0;

                                            if (numeroDescuentosVenta != 0)
                                            {
                                                ldcDto1 = Convert.ToDecimal(ldtTarifa.Rows[0]["dto1"]);
                                                if (numeroDescuentosVenta == 2)
                                                {
                                                    ldcDto2 = Convert.ToDecimal(ldtTarifa.Rows[0]["dto2"]);
                                                }
                                            }

                                            decimal ldcPrecioConIVA, ldcPrecioSinIVA, ldcPrecioConIVAneto, ldcPrecioSinIVAneto;
                                            PrecioFinalOptimizado(out ldcPrecioConIVA, out ldcPrecioSinIVA,
                                                               out ldcPrecioConIVAneto, out ldcPrecioSinIVAneto,
                                                               precio, ldcDto1, ldcDto2, Convert.ToBoolean(ldtTarifa.Rows[0]["iva_inc"]),
                                                               lcCodigoTipoIva, porcentajesIVACache);
                                        }
                                    }
                                }
                            }
                        }

                        // The counter includes skipped rows, so timing stops after exactly
                        // articulosEstimar visited rows however many of them were actually priced.
                        if (lnContador == articulosEstimar)
                        {
                            lsTimer.Stop();
                            llResult = lsTimer.ElapsedMilliseconds;
                            break;
                        }
                    }
                }

                lsTimer.Reset();
                break; // Solo procesar el primer cliente
            }

            ldtTarifa.Dispose();
            ldtTarifasCli.Dispose();

            return llResult;
        }

        [ExcludeFromCodeCoverage]
        private void GetDatosUnificados_old(ref DataTable result)
        {
            int progres = 0;
            int contClientes = 0;
            int numArticulos = 0;
            int contArticulos = 0;

            if (this.clientes.Rows.Count > 0)
            {
                this._lisObservadores.ForEach(loEle =>
                {
                    loEle.OnStart();
                });

                string tarifa = string.Empty;
                string codigoTipoIva = string.Empty;
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                bool clienteVendioArticulo = false;
                int actualizacion = 0;
                decimal ldcPrecioSinIVA = 0;
                decimal ldcPrecioConIVA = 0;
                decimal ldcPrecioSinIVAneto = 0;
                decimal ldcPrecioConIVAneto = 0;
                decimal ldcdto1 = 0;
                decimal ldcdto2 = 0;
                bool primerArticulo = false;
                DataRow newrow;
                DataTable ldtTarifa = new DataTable();
                DataTable ldtTarifasCli = new DataTable();

                OpcionesListado();

                #region FiltroSoloArticulosVendidosAlCliente

                if (soloArticulosVendidosAlCliente)
                    ejercicios = GetEjercicios();

                #endregion

                #region TEMPORAL
                long tiempoArticulo = 0;
                long tiempoTranscurrido = 0;

                Stopwatch sw_ArticulosVendidosPorCliente = new Stopwatch();
                Stopwatch sw_Articulo = new Stopwatch();
                Stopwatch sw_Total = new Stopwatch();

                TextWriterTraceListener myTextListener = new TextWriterTraceListener(Path.GetTempPath() + "TarifasPorCliente.log");
                Trace.Listeners.Add(myTextListener);
                sw_Total.Start();
                bool calculoesHecho = false;
                #endregion

                #region Carga tarifas clientes

                foreach (DataRow ldtRowCli in this.clientes.Rows)
                {
                    numArticulos++;
                    contClientes++;

                    progres = Convert.ToInt32(numArticulos * totalProgres);
                    this._lisObservadores.ForEach(loEle =>
                    {
                        loEle.OnNext(new ProgresoProceso(this, "", progres, ""));
                    });

                    #region Insertar el cliente a saco

                    newrow = result.NewRow();
                    newrow["codigo"] = ldtRowCli["cliente"];
                    newrow["nombre"] = ldtRowCli["nombrecliente"];
                    newrow["cliente"] = ldtRowCli["cliente"];
                    newrow["articulo"] = string.Empty;
                    newrow["actua_colo"] = 0;
                    newrow["nombrearticulo"] = string.Empty;
                    newrow["familia"] = string.Empty;
                    newrow["subfamilia"] = string.Empty;
                    newrow["marca"] = string.Empty;
                    newrow["talla"] = string.Empty;
                    newrow["color"] = string.Empty;
                    newrow["codigodivisa"] = string.Empty;
                    newrow["div"] = string.Empty;
                    newrow["pvpsinIVA"] = 0.0;
                    newrow["pvpconIVA"] = 0.0;
                    newrow["dto1"] = 0.0;
                    newrow["dto2"] = 0.0;
                    newrow["pvpsinIVAneto"] = 0.0;
                    newrow["pvpconIVAneto"] = 0.0;
                    newrow["bold"] = true;
                    newrow["borrar"] = false;
                    result.Rows.Add(newrow);

                    #endregion

                    foreach (DataRow ldtRowArto in articulos.Rows)
                    {
                        if (contArticulos == 0)
                            sw_Articulo.Start();

                        numArticulos++;
                        contArticulos++;

                        progres = Convert.ToInt32(numArticulos * totalProgres);
                        this._lisObservadores.ForEach(loEle =>
                        {
                            loEle.OnNext(new ProgresoProceso(this, "", progres, ""));
                        });

                        if (soloArticulosVendidosAlCliente)
                        {
                            sw_ArticulosVendidosPorCliente.Reset();
                            sw_ArticulosVendidosPorCliente.Start();
                            clienteVendioArticulo = GetArticulosVendidosPorCliente(Convert.ToString(ldtRowCli["cliente"]),
                                                                                   Convert.ToString(ldtRowArto["articulo"]));
                            sw_ArticulosVendidosPorCliente.Stop();
                            Trace.WriteLineIf(Debugger.IsAttached, String.Format("Nº Cliente => {0} Control sólo artículos vendidos al cliente => {1} ms.", contClientes, sw_ArticulosVendidosPorCliente.ElapsedMilliseconds), "Detalles");
                        }

                        if (!soloArticulosVendidosAlCliente || (soloArticulosVendidosAlCliente && clienteVendioArticulo))
                        {
                            #region StockArticulo

                            if (noIncluirArticuloStockCero && !calculoesHecho)
                            {
                                sw_ArticulosVendidosPorCliente.Reset();
                                sw_ArticulosVendidosPorCliente.Start();
                                StockArt loStockArt = new StockArt(Convert.ToDateTime(_Filtros["FechaUnico"]), almacen, Convert.ToString(ldtRowArto["articulo"]), Convert.ToString(ldtRowArto["talla"]), Convert.ToString(ldtRowArto["color"]));
                                loStockArt._GetStock();
                                sw_ArticulosVendidosPorCliente.Stop();
                                Trace.WriteLineIf(Debugger.IsAttached, String.Format("Nº Cliente => {0} Control stock artículo cero => {1} ms.", contClientes, sw_ArticulosVendidosPorCliente.ElapsedMilliseconds), "Detalles");
                                primerArticulo = (loStockArt._Total_Disponible > 0) ? true : false;
                                if (!primerArticulo)
                                {
                                    ldtRowArto.Delete();
                                
                                }
                            }

                            #endregion

                            if (!noIncluirArticuloStockCero || (noIncluirArticuloStockCero && primerArticulo) || calculoesHecho)
                            {

                                ldtTarifa.Reset();
                                ldtTarifasCli.Reset();


                                tarifa = GetTarifa(ldtRowCli);


                                if (Convert.ToInt32(ldtRowArto["actua_colo"]) < 2 || !llTallaColor)
                                {
                                    ldtRowArto["talla"] = string.Empty;
                                    ldtRowArto["color"] = string.Empty;
                                }
                                tiempoTranscurrido = 0;

                                sw_ArticulosVendidosPorCliente.Reset();
                                sw_ArticulosVendidosPorCliente.Start();
                                using (Cliente loCliente = new Cliente(Convert.ToString(ldtRowCli["cliente"])))
                                {
                                    sw_ArticulosVendidosPorCliente.Stop();
                                    Trace.WriteLineIf(Debugger.IsAttached, String.Format("Nº Cliente => {0} Creación objeto CLIENTE => {1} ms.", contClientes, sw_ArticulosVendidosPorCliente.ElapsedMilliseconds), "Detalles");
                                    tiempoTranscurrido = tiempoTranscurrido + sw_ArticulosVendidosPorCliente.ElapsedMilliseconds;
                                    sw_ArticulosVendidosPorCliente.Reset();
                                    sw_ArticulosVendidosPorCliente.Start();
                                    using (Articulo loArto = new Articulo(Convert.ToString(ldtRowArto["articulo"]), "", ""))
                                    {
                                        sw_ArticulosVendidosPorCliente.Stop();
                                        Trace.WriteLineIf(Debugger.IsAttached, String.Format("Nº Cliente => {0} Creación objeto ARTICULO => {1} ms.", contClientes, sw_ArticulosVendidosPorCliente.ElapsedMilliseconds), "Detalles");
                                        tiempoTranscurrido = tiempoTranscurrido + sw_ArticulosVendidosPorCliente.ElapsedMilliseconds;
                                        sw_ArticulosVendidosPorCliente.Reset();
                                        sw_ArticulosVendidosPorCliente.Start();
                                        actualizacion = EW_PRECIOS._PrecioVenta(loCliente, loArto, Convert.ToDateTime(_Filtros["FechaUnico"]),
                                            ref ldtTarifa, ref ldtTarifasCli, 
                                            Convert.ToString(ldtRowCli["codigodivisa"]), 1.0m, "", Convert.ToString(ldtRowArto["talla"]), Convert.ToString(ldtRowArto["color"]), 
                                            tarifa, false);
                                        sw_ArticulosVendidosPorCliente.Stop();
                                        Trace.WriteLineIf(Debugger.IsAttached, String.Format("Nº Cliente => {0} Nº Articulo => {1} Método EW_PRECIOS._PrecioVenta => {2} ms.", contClientes, contArticulos, sw_ArticulosVendidosPorCliente.ElapsedMilliseconds), "Detalles");
                                        tiempoTranscurrido = tiempoTranscurrido + sw_ArticulosVendidosPorCliente.ElapsedMilliseconds;
                                        codigoTipoIva = string.Empty;
                                        codigoTipoIva = loArto._Codigo_Iva(Convert.ToString(ldtRowCli["cliente"]), lcEmpresa);
                                    }
                                }
                                Trace.WriteLineIf(Debugger.IsAttached, String.Format("Nº Cliente => {0} Total Precio CLIENTE/ARTICULO =========> {1} ms.", contClientes, tiempoTranscurrido), "Detalles");

                                ldcPrecioConIVA = 0;
                                ldcPrecioSinIVA = 0;
                                ldcPrecioConIVAneto = 0;
                                ldcPrecioSinIVAneto = 0;
                                ldcdto1 = 0;
                                ldcdto2 = 0;

                                if (!noIncluirArticuloPrecioCero || (noIncluirArticuloPrecioCero && (Convert.ToDecimal(ldtTarifa.Rows[0]["precio"]) > 0 || Convert.ToDecimal(ldtTarifa.Rows[0]["precio"]) < 0)))
                                {
                                    if ((actualizacion == 2 && ldtTarifa.Rows.Count > 0))
                                    {
                                        if (numeroDescuentosVenta != 0)
                                        {
                                            if (numeroDescuentosVenta == 2)
                                            {
                                                ldcdto1 = Convert.ToDecimal(ldtTarifa.Rows[0]["dto1"]);
                                                ldcdto2 = Convert.ToDecimal(ldtTarifa.Rows[0]["dto2"]);
                                            }
                                            else
                                                ldcdto1 = Convert.ToDecimal(ldtTarifa.Rows[0]["dto1"]);
                                        }

                                        sw_ArticulosVendidosPorCliente.Reset();
                                        sw_ArticulosVendidosPorCliente.Start();
                                        PrecioFinal(out ldcPrecioConIVA, out ldcPrecioSinIVA, out ldcPrecioConIVAneto, out ldcPrecioSinIVAneto,
                                                        Convert.ToString(ldtRowCli["cliente"]),
                                                        Convert.ToString(ldtRowArto["articulo"]),
                                                        Convert.ToDecimal(ldtTarifa.Rows[0]["precio"]), ldcdto1, ldcdto2, Convert.ToBoolean(ldtTarifa.Rows[0]["iva_inc"]), codigoTipoIva);
                                        sw_ArticulosVendidosPorCliente.Stop();
                                        Trace.WriteLineIf(Debugger.IsAttached, String.Format("Nº Cliente => {0} Nº Articulo => {1} Método PrecioFinal => {2} ms.", contClientes, contArticulos, sw_ArticulosVendidosPorCliente.ElapsedMilliseconds), "Detalles");

                                    }

                                    newrow = result.NewRow();
                                    newrow["codigo"] = ldtRowArto["articulo"];
                                    newrow["nombre"] = ldtRowArto["nombrearticulo"];
                                    newrow["cliente"] = ldtRowCli["cliente"];
                                    newrow["articulo"] = ldtRowArto["articulo"];
                                    newrow["actua_colo"] = ldtRowArto["actua_colo"];
                                    newrow["nombrearticulo"] = ldtRowArto["nombrearticulo"];
                                    newrow["familia"] = ldtRowArto["familia"];
                                    newrow["subfamilia"] = ldtRowArto["subfamilia"];
                                    newrow["marca"] = ldtRowArto["marca"];
                                    newrow["talla"] = ldtRowArto["talla"];
                                    newrow["color"] = ldtRowArto["color"];
                                    newrow["codigodivisa"] = ldtRowCli["codigodivisa"];
                                    newrow["div"] = ldtRowCli["div"];
                                    newrow["pvpconIVA"] = ldcPrecioConIVA;
                                    newrow["pvpsinIVA"] = ldcPrecioSinIVA;
                                    newrow["dto1"] = ldcdto1;
                                    newrow["dto2"] = ldcdto2;
                                    newrow["pvpconIVAneto"] = ldcPrecioConIVAneto;
                                    newrow["pvpsinIVAneto"] = ldcPrecioSinIVAneto;
                                    newrow["bold"] = false;
                                    result.Rows.Add(newrow);
                                }
                            }

                            primerArticulo = false;
                        }

                        if (contArticulos <= 1000)
                        {
                            tiempoArticulo = sw_Articulo.ElapsedMilliseconds;
                        }
                    }
                    articulos.AcceptChanges();
                    calculoesHecho = true;
                }

                result.AcceptChanges();
                #endregion

                this._lisObservadores.ForEach(loEle =>
                {
                    loEle.OnNext(new ProgresoProceso(this, "", 100, ""));
                });

                this._lisObservadores.ForEach(loEle =>
                {
                    loEle.OnCompleted();
                });

                ldtTarifa.Dispose();
                ldtTarifasCli.Dispose();

                #region Esto es por si falla algo
                if (contArticulos >= 100)
                {
                    Trace.WriteLineIf(Debugger.IsAttached, String.Format("-------------> Tiempo total por 1000 artículos => {0} ms. <-------------", tiempoArticulo), "Detalles");
                }
                sw_Total.Stop();
                Trace.WriteLineIf(Debugger.IsAttached, String.Format("-------------> Tiempo total proceso => {0} <-------------", sw_Total.Elapsed), "Detalles");
                Trace.Flush();
                sw_ArticulosVendidosPorCliente.Reset();
                sw_Articulo.Reset();
                sw_Total.Reset();
                myTextListener.Close();
                Trace.Listeners.Clear();
                #endregion
            }
        }

        private void PrecioFinal(out decimal precioConIVA, out decimal precioSinIVA, out decimal precioConIVAneto, out decimal precioSinIVAneto, string codigoCliente, string codigoArticulo, decimal precio, decimal dto1, decimal dto2, bool esConIVAIncluido, string codigoTipoIva)
        {
            decimal impIva = 0;
            decimal precioIvaNeto = 0;
            using (TipoIVA loTipoIva = new TipoIVA())
            {
                loTipoIva._Codigo = codigoTipoIva;
                loTipoIva._Load();
                impIva = loTipoIva._IVA;
                if (dto1 <= 0 && dto2 <= 0)
                {
                    precioIvaNeto = precio;
                }
                else
                {
                    if (dto1 > 0)
                    {
                        precioIvaNeto = precio - (precio * dto1 / 100);
                    }
                    if (dto2 > 0)
                    {
                        precioIvaNeto = precioIvaNeto - (precioIvaNeto * dto2 / 100);
                    }
                }

                if (esConIVAIncluido)
                {
                    precioSinIVA = precio / (1 + impIva / 100);
                    precioConIVA = precio;
                    precioSinIVAneto = precioIvaNeto / (1 + impIva / 100);
                    precioConIVAneto = precioIvaNeto;
                }
                else
                {
                    precioConIVA = precio + ((precio * impIva) / 100);
                    precioSinIVA = precio;
                    precioConIVAneto = precioIvaNeto + ((precioIvaNeto * impIva) / 100);
                    precioSinIVAneto = precioIvaNeto;
                }
            }
        }
        private string GetTarifa(DataRow cliente)
        {
            string lcResult = Convert.ToString(cliente["tarifa"]);

            if (string.IsNullOrWhiteSpace(lcResult))
            {
                if (string.IsNullOrWhiteSpace(lcResult))
                {
                    lcResult = Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));
                }
            }

            return lcResult;
        }
        private bool GetArticulosVendidosPorCliente(string cliente, string articulo)
        {
            DataTable dt = new DataTable();

            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            string sql = @"SELECT albd.articulo
                              FROM " + DB.SQLDatabase("", "c_albven") + @" AS albc
                              LEFT JOIN " + DB.SQLDatabase("", "d_albven") + @" albd ON albc.numero = albd.numero
                              WHERE albc.cliente = " + DB.SQLString(cliente) + @" AND 
                                    albd.articulo = " + DB.SQLString(articulo) + @" AND 
                                    albc.empresa = " + DB.SQLString(lcEmpresa) + @" AND 
                                    albd.empresa = " + DB.SQLString(lcEmpresa) + @" AND 
                                    albc.fecha >= " + DB.SQLString(fechaDesde) + @"
                              GROUP BY albd.articulo";

            if (ejercicios != null)
            {
                DB.SQLExecEjer(sql, ref dt, ejercicios);
            }

            return dt.Rows.Count > 0;
        }
        /// <summary>
        /// Finds the fiscal years overlapping the span from fechaDesde to the global period end,
        /// ordered by year. It fills ejercicios with every year from the first to the last one
        /// found, gaps included: years N and N+2 found give N, N+1 and N+2. With no match the field
        /// is returned unchanged.
        /// </summary>
        private string[] GetEjercicios()
        {
            #region Ejercicios

            string lcSQLEjer = @"SELECT * 
                              FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + @"
                              WHERE periodofin >= " + DB.SQLString(fechaDesde) + @" AND periodoini <= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodofin")) + @"
                              ORDER BY [any] ASC ";

            DataTable ldtEjercicios = new DataTable();
            DB.SQLExec(lcSQLEjer, ref ldtEjercicios);

            if (ldtEjercicios != null && ldtEjercicios.Rows.Count > 0)
            {
                int lnEjeIni = Convert.ToInt16(ldtEjercicios.Rows[0]["any"]);
                int lnEjeFin = Convert.ToInt16(ldtEjercicios.Rows[ldtEjercicios.Rows.Count - 1]["any"]);

                // Size is last minus first plus one, so a single matching year gives a one-element
                // array.
                ejercicios = new string[lnEjeFin - lnEjeIni + 1];
                int ind = 0;

                for (int i = lnEjeIni; i <= lnEjeFin; i++)
                {
                    ejercicios.SetValue(i.ToString().Trim(), ind);
                    ind++;
                }
            }

            #endregion

            return ejercicios;
        }
        /// <summary>
        /// Runs the article query with its filters and sort, then the client query with its filter.
        /// Each table is cleared first, so rows from a previous load are removed before the new
        /// ones are read.
        /// </summary>
        private void GetDatosIniciales()
        {
            string sql = SqlQueryArticulos() + FiltersArticulos() + Sort();
            articulos.Clear();
            DB.SQLExec(sql, ref articulos);

            sql = SqlQueryClientes() + FiltersClientes();
            this. clientes.Clear();
            DB.SQLExec(sql, ref this.clientes);
        }
        /// <summary>
        /// Computes the progress step and the run-time estimate, and asks for confirmation when the
        /// estimate exceeds tiempoExcesivo. It returns false only when the user answers No. With no
        /// clients nothing is computed, totalProgres stays 0 and the method returns true.
        /// </summary>
        private bool ValidacionInicial()
        {
            #region Tiempo estimado

            totalProgres = 0;
            double lnTotalArticulos = 0;
            // Threshold in milliseconds, because it is compared with a value scaled from Stopwatch
            // milliseconds; 600000 ms is ten minutes.
            double tiempoExcesivo = 600000;
            double ldTiempoEstimado = 0;


            if (this.clientes.Rows.Count > 0)
            {
                totalProgres = this.clientes.Rows.Count;
                if (articulos.Rows.Count > 0)
                {
                    // One step per client header plus one per client/article pair, spread over 99
                    // points so the final 100 is sent on completion. Example: 3 clients and 10
                    // articles give 10*3+3 = 33 steps, and 99/33 = 3 points per step.
                    totalProgres = articulos.Rows.Count * this.clientes.Rows.Count + this.clientes.Rows.Count;
                    totalProgres = 99.0m / totalProgres;
                    lnTotalArticulos = articulos.Rows.Count * this.clientes.Rows.Count;
                }

                // The sample calls the real price routine, so this step itself takes time before
                // any dialog appears.
                long llTiempoEstimado = GetTiempoEstimado();


                // The sample size must equal the one in GetTiempoEstimado so the scaling divides
                // by the number of rows actually timed.
                int articulosEstimar = noIncluirArticuloStockCero ? 50 : 100;
                // Scales the sample time to all pairs. Example: 2000 ms for 100 sampled articles,
                // with 500 articles and 20 clients, gives 2000 * 10000 / 100 = 200000 ms. That is
                // under the threshold, so no question is asked.
                ldTiempoEstimado = (llTiempoEstimado * lnTotalArticulos) / articulosEstimar;
                Trace.WriteLineIf(Debugger.IsAttached, String.Format("-------------> Tiempo estimado => {0} <-------------", ldTiempoEstimado), "Detalles");

                if (ldTiempoEstimado > tiempoExcesivo)
                {
                    string lcTiempoEstimado = GetTiempoEstimadoLiteral(ldTiempoEstimado);

                    // The question reports the client and article counts and the rounded time
                    // text, suggests narrowing the filters or using the generic tariff listing,
                    // and offers Yes or No.
                    DialogResult ldlgResult = FUNCTIONS._MessageBox("Ha solicitado el informe de tarifas de " + this.clientes.Rows.Count + " clientes sobre " + articulos.Rows.Count + " artículos. " +
                                                "Se estima que el proceso de obtención de datos puede tardar aproximadamente mas de " + lcTiempoEstimado + ". " +
                                                "Podría filtrar por menos clientes, menos artículos y utilizar las opciones para limitar el resultado " +
                                                "o utilizar el listado genérico: Listados\\Artículos\\Tarifas de artículos." + Environment.NewLine + Environment.NewLine +
                                                "¿Desea continuar con la ejecución del informe?",
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1,
                                              DialogResult.Yes);
                    if (ldlgResult == DialogResult.No)
                    {
                        return false;
                    }
                }

            }
            #endregion
            return true;
        }
        /// <summary>
        /// Turns a millisecond estimate into coarse bucket text. Under one hour the truncated
        /// minutes are shown up to 10 and then capped to '10' or '30' minutos. In the hours branch
        /// the last threshold crossed wins; for example 7 hours passes &gt; 5 but not &gt; 10 and
        /// gives '5 horas'.
        /// </summary>
        private static string GetTiempoEstimadoLiteral(double tiempoEstimado)
        {
            string result = string.Empty;

            #region Conversion tiempo a texto
            // Multiplying by .001 converts milliseconds to seconds. Example: 1500000 ms is 1500 s,
            // or 25 minutes, so doubleHoras is 0, doubleMinutos is 25 and the text is '10
            // minutos'.
            TimeSpan timespanContadorPercent = TimeSpan.FromSeconds((tiempoEstimado * .001));

            double doubleHoras = Math.Truncate(timespanContadorPercent.TotalHours);
            // Minutes are the fractional part of the hours times 60, truncated. 0.6 hours gives
            // 36, which is above 30, so the text is '30 minutos'.
            double doubleMinutos = Math.Truncate((timespanContadorPercent.TotalHours - doubleHoras) * 60);

            if (doubleHoras == 0)
            {
                if (doubleMinutos <= 10)
                {
                    result = Convert.ToString(doubleMinutos);
                }
                if (doubleMinutos > 10)
                {
                    result = "10";
                }
                if (doubleMinutos > 30)
                {
                    result = "30";
                }
                result = result + " minutos";
            }
            else
            {


                if (doubleHoras > 1)
                {
                    result = "1 hora";
                }
                if (doubleHoras > 2)
                {
                    result = "2 horas";
                }
                if (doubleHoras > 3)
                {
                    result = "3 horas";
                }
                if (doubleHoras > 5)
                {
                    result = "5 horas";
                }
                if (doubleHoras > 10)
                {
                    result = "10 horas";
                }
                if (doubleHoras > 20)
                {
                    result = "20 horas";
                }
                if (doubleHoras > 50)
                {
                    result = "50 horas";
                }
                if (doubleHoras > 100)
                {
                    result = "100 horas";
                }
            }

            #endregion
            return result;
        }

        /// <summary>
        /// Fills the result. For each client it adds a bold header row, then one row per article
        /// that passes the sold-article, stock and zero-price filters. Sales, stock and tariff
        /// lookups are built before the loops, and IVA codes and rates are cached as they are met,
        /// so each pair mainly costs one price call. Observers get OnStart, a progress value after
        /// each client and each article, then 100 and OnCompleted.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void GetDatosUnificados(ref DataTable result)
        {
            // With no clients nothing is added and the observers are not notified at all.
            if (this.clientes.Rows.Count == 0) return;

            int progres = 0;
            int contClientes = 0;
            int numArticulos = 0;
            int contArticulos = 0;

            this._lisObservadores.ForEach(loEle =>
            {
                loEle.OnStart();
            });

            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            int actualizacion = 0;
            decimal ldcPrecioSinIVA = 0;
            decimal ldcPrecioConIVA = 0;
            decimal ldcPrecioSinIVAneto = 0;
            decimal ldcPrecioConIVAneto = 0;
            decimal ldcdto1 = 0;
            decimal ldcdto2 = 0;
            DataRow newrow;

            // Options are read again, so the filters below follow the screen even when _Valid did
            // not run on the accept-button path.
            OpcionesListado();

            #region FiltroSoloArticulosVendidosAlCliente
            // Stays null when the option is off; the per-article sales check below is only reached
            // when the option is on.
            Dictionary<string, HashSet<string>> articulosVendidosPorCliente = null;
            if (soloArticulosVendidosAlCliente)
            {
                // The fiscal years must exist before the sales query, which receives them as a
                // parameter.
                ejercicios = GetEjercicios();
                articulosVendidosPorCliente = GetTodosArticulosVendidosPorClientes();
            }
            #endregion

            #region CacheStocks

            Dictionary<string, bool> stocksCache = null;
            if (noIncluirArticuloStockCero)
            {
                // Stock is checked once per distinct article/size/color key rather than once per
                // client and article pair.
                stocksCache = GetStocksArticulos();
            }

            #endregion

            #region PrecargarTarifas

            Dictionary<string, string> tarifasClientesCache = new Dictionary<string, string>();
            string lcTarifaDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));

            foreach (DataRow ldtRowCli in this.clientes.Rows)
            {
                string clienteKey = Convert.ToString(ldtRowCli["cliente"]);
                string lcTarifa = Convert.ToString(ldtRowCli["tarifa"]);
                // A repeated client code overwrites the same entry, so each code maps to one
                // tariff.
                tarifasClientesCache[clienteKey] = string.IsNullOrWhiteSpace(lcTarifa) ? lcTarifaDefecto : lcTarifa;
            }

            #endregion

            #region Carga tarifas clientes

            // Cache adicional para códigos IVA y porcentajes
            Dictionary<string, Dictionary<string, string>> ivaCacheConArticulo = new Dictionary<string, Dictionary<string, string>>(); // cliente -> articulo -> codigoIVA
            // IVA rate per IVA code, filled by PrecioFinalOptimizado on first use and shared by
            // all clients.
            Dictionary<string, decimal> porcentajesIVACache = new Dictionary<string, decimal>();
            DataTable ldtTarifa = new DataTable();
            DataTable ldtTarifasCli = new DataTable();
            Stopwatch sw_ArticulosVendidosPorCliente = new Stopwatch();
            Stopwatch sw_Total = new Stopwatch();
            // Trace output also goes to TarifasPorCliente.log in the temp folder. The listener is
            // closed, and all trace listeners are cleared, at the end of the method.
            TextWriterTraceListener myTextListener = new TextWriterTraceListener(Path.GetTempPath() + "TarifasPorCliente.log");
            Trace.Listeners.Add(myTextListener);

            sw_Total.Start();
            // The connection lock taken here is released in the finally block below, both after
            // the loops finish and when an exception leaves them.
            Usuario._This._LockConnect("CondicionesPrecios");
            try
            {

            // Clients are processed in client-query order. Each one contributes its header and
            // then its article rows, so the result is grouped by client.
            foreach (DataRow ldtRowCli in this.clientes.Rows)
            {
                // numArticulos counts header steps and article steps together, matching the step
                // count ValidacionInicial used for totalProgres.
                numArticulos++;
                contClientes++;

                progres = Convert.ToInt32(numArticulos * totalProgres);
                this._lisObservadores.ForEach(loEle =>
                {
                    loEle.OnNext(new ProgresoProceso(this, "", progres, ""));
                });

                string clienteCode = Convert.ToString(ldtRowCli["cliente"]);
                string codigoDivisa = Convert.ToString(ldtRowCli["codigodivisa"]);
                string tarifa = tarifasClientesCache[clienteCode];

                // Each client gets its own IVA-code dictionary because _Codigo_Iva takes the
                // client code as input.
                if (!ivaCacheConArticulo.ContainsKey(clienteCode))
                    ivaCacheConArticulo[clienteCode] = new Dictionary<string, string>();

                // Header row: the client code goes in codigo and cliente, the name in nombre, and
                // the article fields are empty with zero prices. bold is true to mark the client
                // heading. The row is added even when no article row follows for that client.
                newrow = result.NewRow();
                newrow["codigo"] = clienteCode;
                newrow["nombre"] = ldtRowCli["nombrecliente"];
                newrow["cliente"] = clienteCode;
                newrow["articulo"] = string.Empty;
                newrow["actua_colo"] = 0;
                newrow["nombrearticulo"] = string.Empty;
                newrow["familia"] = string.Empty;
                newrow["subfamilia"] = string.Empty;
                newrow["marca"] = string.Empty;
                newrow["talla"] = string.Empty;
                newrow["color"] = string.Empty;
                newrow["codigodivisa"] = string.Empty;
                newrow["div"] = string.Empty;
                newrow["pvpsinIVA"] = 0.0;
                newrow["pvpconIVA"] = 0.0;
                newrow["dto1"] = 0.0;
                newrow["dto2"] = 0.0;
                newrow["pvpsinIVAneto"] = 0.0;
                newrow["pvpconIVAneto"] = 0.0;
                newrow["bold"] = true;
                newrow["borrar"] = false;
                result.Rows.Add(newrow);

                // One Cliente object per client, reused for all its articles and disposed after
                // the inner loop.
                using (Cliente loCliente = new Cliente(clienteCode))
                {

                    #region 4. Mueve verificaciones antes del bucle interno
                    // Articles keep the order set by Sort, so within each client block the rows
                    // follow the chosen ordering.
                    foreach (DataRow ldtRowArto in articulos.Rows)
                    {
                        // The counters advance before the filters, so skipped articles still move
                        // progress forward and the bar still reaches its planned total.
                        numArticulos++;
                        contArticulos++;

                        progres = Convert.ToInt32(numArticulos * totalProgres);
                        this._lisObservadores.ForEach(loEle =>
                        {
                            loEle.OnNext(new ProgresoProceso(this, "", progres, ""));
                        });

                        string articulo = Convert.ToString(ldtRowArto["articulo"]);
                        string talla = Convert.ToString(ldtRowArto["talla"]);
                        string color = Convert.ToString(ldtRowArto["color"]);
                        // actua_colo is read before talla and color are blanked. The stock key
                        // below uses the unblanked values, matching the keys GetStocksArticulos
                        // built from the same rows.
                        var actuaColor = Convert.ToInt32(ldtRowArto["actua_colo"]);

                        // Verificación de venta al cliente (ya precargada)
                        if (soloArticulosVendidosAlCliente)
                        {
                            // A client with no entry in the sales dictionary, or an article
                            // missing from the client's set, is skipped for that client only.
                            bool clienteVendioArticulo = articulosVendidosPorCliente != null && 
                                                        articulosVendidosPorCliente.ContainsKey(clienteCode) &&
                                                        articulosVendidosPorCliente[clienteCode].Contains(articulo);
                            if (!clienteVendioArticulo) continue; // Skip si no vendió el artículo
                        }

                        // Verificación de stock (ya precargada)
                        if (noIncluirArticuloStockCero)
                        {
                            string stockKey = $"{articulo}|{talla}|{color}";
                            bool hayStock = stocksCache != null && stocksCache.ContainsKey(stockKey)
                                && stocksCache[stockKey];
                            if (!hayStock) continue; // Skip si no hay stock
                        }

                        // Size and color are cleared for articles whose actua_colo is below 2, or
                        // when the size/color flag is off. The price call and the row then carry
                        // empty values for both.
                        if (actuaColor < 2 || !llTallaColor)
                        {
                            talla = string.Empty;
                            color = string.Empty;
                        }

                        // 5. Reutilizar DataTables y articulo object internamente
                        ldtTarifa.Reset();
                        // DataTable.Reset removes both rows and columns of the reused tables, so
                        // each price call starts from empty tables.
                        ldtTarifasCli.Reset();

                        using (Articulo loArto = new Articulo(articulo, "", ""))
                        {
                            sw_ArticulosVendidosPorCliente.Restart();
                            // _PrecioVenta fills ldtTarifa by reference. The code reads precio,
                            // dto1, dto2 and iva_inc from its first row, and only a return value
                            // of 2 leads to the discount and final-price calculation.
                            actualizacion = EW_PRECIOS._PrecioVenta(loCliente, loArto,
                                Convert.ToDateTime(_Filtros["FechaUnico"]),
                                ref ldtTarifa, ref ldtTarifasCli,
                                codigoDivisa, 1.0m, "", talla, color, tarifa, false);
                            sw_ArticulosVendidosPorCliente.Stop();
                            Trace.WriteLineIf(Debugger.IsAttached, $"Nº Cliente => {contClientes} Nº Articulo => {contArticulos} Método EW_PRECIOS._PrecioVenta => {sw_ArticulosVendidosPorCliente.ElapsedMilliseconds} ms.", "Detalles");

                            string codigoTipoIva;
                            // The IVA code is cached per client and article, so a repeated article
                            // row for the same client, such as another size or color, reuses it.
                            if (!ivaCacheConArticulo[clienteCode].ContainsKey(articulo))
                            {
                                codigoTipoIva = loArto._Codigo_Iva(clienteCode, lcEmpresa);
                                ivaCacheConArticulo[clienteCode][articulo] = codigoTipoIva;
                            }
                            else
                            {
                                codigoTipoIva = ivaCacheConArticulo[clienteCode][articulo];
                            }

                            // The values are zeroed for each article. A listed row whose return
                            // value is not 2 therefore shows zero prices and discounts instead of
                            // the previous article's values.
                            ldcPrecioConIVA = 0;
                            ldcPrecioSinIVA = 0;
                            ldcPrecioConIVAneto = 0;
                            ldcPrecioSinIVAneto = 0;
                            ldcdto1 = 0;
                            ldcdto2 = 0;

                            // No tariff row means no article row at all for this client and
                            // article.
                            if (ldtTarifa.Rows.Count > 0)
                            {
                                decimal precio = Convert.ToDecimal(ldtTarifa.Rows[0]["precio"]);

                                // OPTIMIZACIÓN: Validar precio antes de cálculos costosos
                                if (!noIncluirArticuloPrecioCero || precio != 0)
                                {
                                    if (actualizacion == 2)
                                    {
                                        // 0 keeps both discounts at zero, any nonzero value reads
                                        // dto1, and 2 also reads dto2.
                                        if (numeroDescuentosVenta != 0)
                                        {
                                            ldcdto1 = Convert.ToDecimal(ldtTarifa.Rows[0]["dto1"]);
                                            if (numeroDescuentosVenta == 2)
                                            {
                                                ldcdto2 = Convert.ToDecimal(ldtTarifa.Rows[0]["dto2"]);
                                            }
                                        }

                                        sw_ArticulosVendidosPorCliente.Restart();
                                        PrecioFinalOptimizado(out ldcPrecioConIVA, out ldcPrecioSinIVA,
                                                           out ldcPrecioConIVAneto, out ldcPrecioSinIVAneto,
                                                           precio, ldcdto1, ldcdto2, Convert.ToBoolean(ldtTarifa.Rows[0]["iva_inc"]),
                                                           codigoTipoIva, porcentajesIVACache);
                                        sw_ArticulosVendidosPorCliente.Stop();
                                        Trace.WriteLineIf(Debugger.IsAttached,
                                            String.Format("Nº Cliente => {0} Nº Articulo => {1} Método PrecioFinal => {2} ms.",
                                            contClientes, contArticulos, sw_ArticulosVendidosPorCliente.ElapsedMilliseconds), "Detalles");
                                    }

                                    // Article row: codigo and nombre hold the article, so the
                                    // shared code and name columns show it under its client
                                    // header. cliente keeps the client code for navigation, and
                                    // div comes from the client's currency.
                                    newrow = result.NewRow();
                                    newrow["codigo"] = articulo;
                                    newrow["nombre"] = ldtRowArto["nombrearticulo"];
                                    newrow["cliente"] = clienteCode;
                                    newrow["articulo"] = articulo;
                                    newrow["actua_colo"] = actuaColor;
                                    newrow["nombrearticulo"] = ldtRowArto["nombrearticulo"];
                                    newrow["familia"] = ldtRowArto["familia"];
                                    newrow["subfamilia"] = ldtRowArto["subfamilia"];
                                    newrow["marca"] = ldtRowArto["marca"];
                                    newrow["talla"] = talla;
                                    newrow["color"] = color;
                                    newrow["codigodivisa"] = codigoDivisa;
                                    newrow["div"] = ldtRowCli["div"];
                                    newrow["pvpconIVA"] = ldcPrecioConIVA;
                                    newrow["pvpsinIVA"] = ldcPrecioSinIVA;
                                    newrow["dto1"] = ldcdto1;
                                    newrow["dto2"] = ldcdto2;
                                    newrow["pvpconIVAneto"] = ldcPrecioConIVAneto;
                                    newrow["pvpsinIVAneto"] = ldcPrecioSinIVAneto;
                                    newrow["bold"] = false;
                                    result.Rows.Add(newrow);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }

            // AcceptChanges marks every added row as unchanged before observers are told the fill
            // is complete.
            result.AcceptChanges();

            this._lisObservadores.ForEach(loEle =>
            {
                loEle.OnNext(new ProgresoProceso(this, "", 100, ""));
            });

            this._lisObservadores.ForEach(loEle =>
            {
                loEle.OnCompleted();
            });

            // Limpiar recursos
            ldtTarifa.Dispose();
            ldtTarifasCli.Dispose();
            }
            finally
            {
                Usuario._This._UnLockConnect();
            }

            sw_Total.Stop();
            Trace.WriteLineIf(Debugger.IsAttached, $"-------------> Tiempo total proceso => {sw_Total.Elapsed} <-------------", "Detalles");
            Trace.Flush();
            sw_ArticulosVendidosPorCliente.Reset();
            sw_Total.Reset();
            // Closing the file listener ends the log file; Listeners.Clear then removes every
            // registered trace listener.
            myTextListener.Close();
            Trace.Listeners.Clear();
            #endregion
        }

        /// <summary>
        /// Fetches every sale of the loaded articles to the loaded clients in one data-access call,
        /// from fechaDesde within the fiscal years, and groups the rows into client code → set of
        /// article codes. Repeated rows collapse in the HashSet. Clients with no sales get no key,
        /// which GetDatosUnificados treats as not sold.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Dictionary<string, HashSet<string>> GetTodosArticulosVendidosPorClientes()
        {
            var result = new Dictionary<string, HashSet<string>>();
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Crear listas para los parámetros de la consulta
            var clientesCodes = new List<string>();
            if (this.clientes.Rows.Count > 0)
            {
                foreach (DataRow row in this.clientes.Rows)
                {
                    clientesCodes.Add(Convert.ToString(row["cliente"]));
                }
            }

            // An article code appears once per size/color row of that article, and the list is
            // passed as collected.
            var articulosCodes = new List<string>();
            if (articulos.Rows.Count > 0)
            {
                foreach (DataRow row in articulos.Rows)
                {
                    articulosCodes.Add(Convert.ToString(row["articulo"]));
                }
            }

            // Una sola consulta usando IN para traer todos los artículos vendidos a todos los clientes
            var articulosVendidosData = _condicionesPreciosDA.GetArticulosVendidosPorClientes(
                clientesCodes,
                articulosCodes,
                lcEmpresa,
                fechaDesde.ToString("yyyy-MM-dd"),
                ejercicios
            );
            
            foreach (DataRow row in articulosVendidosData.Rows)
            {
                string clienteCode = Convert.ToString(row["cliente"]);
                string articuloCode = Convert.ToString(row["articulo"]);

                if (!result.ContainsKey(clienteCode))
                {
                    result[clienteCode] = new HashSet<string>();
                }

                result[clienteCode].Add(articuloCode);
            }

            return result;
        }

        /// <summary>
        /// Looks up available stock at the report date (the FechaUnico filter) in almacen, once per
        /// distinct article|talla|color key; true means available stock above zero. Rows that
        /// repeat a key reuse the first result.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Dictionary<string, bool> GetStocksArticulos()
        {
            var result = new Dictionary<string, bool>();
            DateTime fechaUnico = Convert.ToDateTime(_Filtros["FechaUnico"]);

            foreach (DataRow ldtRowArto in articulos.Rows)
            {
                string articulo = Convert.ToString(ldtRowArto["articulo"]);
                string talla = Convert.ToString(ldtRowArto["talla"]);
                string color = Convert.ToString(ldtRowArto["color"]);
                string stockKey = $"{articulo}|{talla}|{color}";

                if (!result.ContainsKey(stockKey))
                {
                    StockArt loStockArt = new StockArt(fechaUnico, almacen, articulo, talla, color);
                    loStockArt._GetStock();
                    result[stockKey] = loStockArt._Total_Disponible > 0;
                }
            }

            return result;
        }

        /// <summary>
        /// Derives the four output prices from the tariff price, the discounts and the IVA code.
        /// Positive discounts are applied one after another on the running price, and the IVA rate
        /// is loaded once per code through the shared cache. Example: price 100, discounts 10 and
        /// 5, IVA 21, not included: the net is 100*0.9*0.95 = 85.5, the price with IVA is 121 and
        /// the net with IVA is 103.455.
        /// </summary>
        private void PrecioFinalOptimizado(out decimal precioConIVA, out decimal precioSinIVA, out decimal precioConIVAneto, out decimal precioSinIVAneto,
                                        decimal precio, decimal dto1, decimal dto2, bool esConIVAIncluido, string codigoTipoIva,
                                        Dictionary<string, decimal> cachePorcentajesIVA)
        {
            decimal impIva;
            decimal precioIvaNeto;

            // OPTIMIZACIÓN: Cache de porcentajes IVA para evitar consultas repetidas
            if (!cachePorcentajesIVA.ContainsKey(codigoTipoIva))
            {
                using (TipoIVA loTipoIva = new TipoIVA())
                {
                    loTipoIva._Codigo = codigoTipoIva;
                    loTipoIva._Load();
                    impIva = loTipoIva._IVA;
                    cachePorcentajesIVA[codigoTipoIva] = impIva;
                }
            }
            else
            {
                impIva = cachePorcentajesIVA[codigoTipoIva];
            }

            // Zero or negative discounts leave the net price equal to the tariff price.
            if (dto1 <= 0 && dto2 <= 0)
            {
                precioIvaNeto = precio;
            }
            else
            {
                precioIvaNeto = precio;
                if (dto1 > 0)
                {
                    precioIvaNeto *= (1 - dto1 / 100);
                }
                if (dto2 > 0)
                {
                    // The second discount applies to the already discounted price, so 10% then 5%
                    // comes to 14.5% off in total, not 15%.
                    precioIvaNeto *= (1 - dto2 / 100);
                }
            }

            // Cálculos optimizados sin divisiones repetidas
            decimal ivaFactor = 1 + impIva / 100;

            // When the tariff price includes IVA, the IVA is divided out. 121 with IVA 21 gives
            // 121 / 1.21 = 100 without IVA, and the net 103.455 gives 85.5.
            if (esConIVAIncluido)
            {
                precioSinIVA = precio / ivaFactor;
                precioConIVA = precio;
                precioSinIVAneto = precioIvaNeto / ivaFactor;
                precioConIVAneto = precioIvaNeto;
            }
            else
            {
                precioConIVA = precio * ivaFactor;
                precioSinIVA = precio;
                precioConIVAneto = precioIvaNeto * ivaFactor;
                precioSinIVAneto = precioIvaNeto;
            }
        }
        #endregion
    }
}
