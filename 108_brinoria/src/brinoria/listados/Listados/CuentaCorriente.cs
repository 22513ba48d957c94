/*
 * Builds the data table for a stock movement ledger, listed either by article or by account, and
 * maps each row back to the screen of its source document. _DataTable reads the filters and
 * options into the instance's flags, works out which document types, warehouses and fiscal years
 * apply, and then calls one query method per document type before datosTratar adjusts the results
 * in _dtDades. _ReportFile, _ReportColumns and _NavigateButtons read those same flags, so they
 * only match the current request once _DataTable has run. Until then they see the field defaults,
 * which means grouping by article with no breakdowns. _PrintPersonalize later turns the series and
 * lot flag columns into text before printing.
 */
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.listados;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// The period bounds, company, year and module switches below are read from global
        /// variables once, when the instance is built. A later change to those variables is not
        /// seen by this instance.
        /// </summary>
        DateTime _dPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_PeriodoIni"));
        DateTime _dPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_PeriodoFin"));
        string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Holds the SQL condition fragments that each _Filtro_String and _Filtro_Fecha call
        /// appends. _DataTable resets it on every run.
        /// </summary>
        string _cFiltro = string.Empty;
        /// <summary>
        /// Holds extra aggregate select expressions. _DataTable rebuilds it on every run before any
        /// query method is called.
        /// </summary>
        string _cCamposAgregados = string.Empty;
        /// <summary>
        /// Defaults to true, so _ReportFile and _ReportColumns pick the by-article layout until
        /// _DataTable reads the nArticulosClientes option.
        /// </summary>
        bool _agruparPorArticulo = true;

        /// <summary>
        /// Filled by EvaluarFiltroPorTipoDocumentos. It is cleared first on each run, so types from
        /// an earlier run never carry over.
        /// </summary>
        List<eTipoDocumentoMovStock> _tiposDeDocumentosPermitidos = new List<eTipoDocumentoMovStock>();

        string _cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        bool _lUsaSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        /// <summary>
        /// The lots module flag comes from the lot configuration object stored as a global
        /// variable, which is cast directly to LotesConfig.
        /// </summary>
        bool _lUsaLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        DataTable _dtDades;
        /// <summary>
        /// Field lengths from the length dictionary go through Convert.ToInt16 before being stored
        /// as int.
        /// </summary>
        int _nLenAlmacen = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen));
        int _nLenTalla = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla));
        int _nLenColor = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color));
        bool _lDepositos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos"));
        /// <summary>
        /// Boxes count as enabled only when wl_cajas is true and wl_torbetro is false.
        /// </summary>
        bool _lCajas = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
        bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        /// <summary>
        /// True only when no filter key starts with "TipoDocumento". In that case every document
        /// type query runs and the accumulated query runs too.
        /// </summary>
        bool _todoTipoDeDocumento;
        /// <summary>
        /// Set by TieneModelos at the start of each _DataTable run.
        /// </summary>
        bool _lTieneModelos;
        /// <summary>
        /// Holds the SQL text SPACE(n), where n is the account digit length. For example, a length
        /// of 10 gives "SPACE(10)".
        /// </summary>
        string _cCuenta = "SPACE(" + Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos)) + ")";
        bool _lEscan_Produc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escan_produc"));
        int _nTipoValoracion = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_valoracion"));

        /// <summary>
        /// These five flags are recomputed by _DataTable. _ReportColumns and NavigateDocumento then
        /// read them to decide which columns appear and which arguments navigation passes.
        /// </summary>
        bool _columnaEjercicioVisible = false;
        bool _calcularEjercicioSegunFecha = false;
        bool _datosDeMultiplesEjercicios = false;
        bool _datosDeMultiplesAlmacenes = false;
        bool _filtradoPorClienteProveedor = false;

        /// <summary>
        /// Set from the lDesglosarporseries and lDesglosarporlotes options in _DataTable. Each one
        /// only has an effect when the matching module flag is also on.
        /// </summary>
        bool _desglosarSeries = false;
        bool _desglosarLotes = false;

        public CuentaCorriente() : base()
        {
            VerImportes0 = true;
        }


        /// <summary>
        /// The per-account report file is used when the nArticulosClientes option is non-zero. The
        /// per-article file is used otherwise.
        /// </summary>
        public override string _ReportFile => !_agruparPorArticulo
            ? "list_cuenta_corriente_por_cuenta.report"
            : "list_cuenta_corriente.report";

        /// <summary>
        /// Builds the visible column order for the report from the flags set by _DataTable. It also
        /// replaces _dicDefEntidades on every read, which links the articulo, cuenta, talla and
        /// color columns to their master tables.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                #region Relaciones con tablas
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add("articulo", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("cuenta", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("talla", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("color", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                #endregion

                List<string> camposRelacion = new List<string>();

                // Grouping by article puts article and date first and the account after the type.
                // Grouping by account leads with the account and places the article next. The
                // almacen column follows the date only when more than one warehouse is involved.
                if (_agruparPorArticulo)
                {
                    camposRelacion = new List<string>() { "articulo", "nombre_articulo", "fecha" };
                    if (_datosDeMultiplesAlmacenes)
                    {
                        camposRelacion.Add("almacen");
                    }
                    camposRelacion.AddRange(new List<string>() { "tipo", "cuenta", "nombre_cuenta", "letra", "numero", "talla", "color" });
                }
                else
                {
                    camposRelacion = new List<string>() { "cuenta", "nombre_cuenta", "articulo", "nombre_articulo", "fecha" };
                    if (_datosDeMultiplesAlmacenes)
                    {
                        camposRelacion.Add("almacen");
                    }

                    camposRelacion.AddRange(new List<string>() { "tipo", "letra", "numero", "talla", "color" });
                }

                // When series or lots are broken down they get their own column. When they are not
                // broken down, the artserie or artlote flag columns are added further down
                // instead, so each module yields at most one of the two.
                if (_lUsaLotes && _desglosarLotes)
                {
                    camposRelacion.Add("lotes");
                }
                if (_lUsaSeries && _desglosarSeries)
                {
                    camposRelacion.Add("series");
                }

                // The box movement columns are always listed. Whether they show data depends on
                // what the queries put into them.
                camposRelacion.AddRange(new List<string>() { "entradas_cajas", "salidas_cajas" });

                // Running stock columns (stock_cajas, stock and stock_peso) only make sense for a
                // single continuous sequence. They need every document type, grouping by article,
                // a single warehouse and no client or supplier filter. For example, filtering by a
                // customer drops all three.
                if (_todoTipoDeDocumento && _agruparPorArticulo && !_datosDeMultiplesAlmacenes && !_filtradoPorClienteProveedor)
                {
                    camposRelacion.Add("stock_cajas");
                }

                camposRelacion.Add("entradas");
                camposRelacion.Add("salidas");
                camposRelacion.Add("precio");
                camposRelacion.Add("importe");

                if (_todoTipoDeDocumento && _agruparPorArticulo && !_datosDeMultiplesAlmacenes && !_filtradoPorClienteProveedor)
                {
                    camposRelacion.Add("stock");
                }

                camposRelacion.Add("entradas_peso");
                camposRelacion.Add("salidas_peso");

                if (_todoTipoDeDocumento && _agruparPorArticulo && !_datosDeMultiplesAlmacenes && !_filtradoPorClienteProveedor)
                {
                    camposRelacion.Add("stock_peso");
                }

                if (_lUsaSeries && !_desglosarSeries)
                    camposRelacion.Add("artserie");

                if (_lUsaLotes && !_desglosarLotes)
                    camposRelacion.Add("artlote");

                // The origin and destination warehouse names are shown whenever transfer documents
                // can appear, either through the all-types case or because the transfer type was
                // selected explicitly.
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.AlbaranesDeTraspaso))
                {
                    camposRelacion.Add("nombre_almacen");
                    camposRelacion.Add("nombre_almdest");
                }

                // The fiscal year column goes first in the list, ahead of any grouping column.
                if (_columnaEjercicioVisible)
                {
                    camposRelacion.Insert(0, "periodo");
                }

                // Two grouping helper entries are always appended last.
                camposRelacion.Add("GroupSageReports2");
                camposRelacion.Add("GroupSageReports3");

                return camposRelacion;
            }
        }

        /// <summary>
        /// Turns the boolean artserie and artlote columns into text columns, sartserie and
        /// sartlote. A true flag becomes "SI" and a false flag becomes "NO", but the text is left
        /// empty on rows whose bold value is true. A DBNull in bold counts as not bold. The loops
        /// assume the table also has a bold column. An empty stock_series column is added when
        /// absent, so the report always finds it.
        /// </summary>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            if (tdtDataTableListado.Columns.Contains("artserie"))
            {
                tdtDataTableListado.Columns.Add("sartserie", typeof(string), String.Empty);
                foreach (var row in tdtDataTableListado.Rows.Cast<DataRow>())
                {
                    if (Convert.ToBoolean(row["artserie"]))
                    {
                        row["sartserie"] = "SI";
                    }
                    else if (!row["bold"].Equals(DBNull.Value) && Convert.ToBoolean(row["bold"]))
                    {
                        row["sartserie"] = string.Empty;
                    }
                    else
                    {
                        row["sartserie"] = "NO";
                    }
                }
            }

            if (tdtDataTableListado.Columns.Contains("artlote"))
            {
                tdtDataTableListado.Columns.Add("sartlote", typeof(string), String.Empty);
                foreach (var row in tdtDataTableListado.Rows.Cast<DataRow>())
                {
                    if (Convert.ToBoolean(row["artlote"]))
                    {
                        row["sartlote"] = "SI";
                    }
                    else if (!row["bold"].Equals(DBNull.Value) && Convert.ToBoolean(row["bold"]))
                    {
                        row["sartlote"] = string.Empty;
                    }
                    else
                    {
                        row["sartlote"] = "NO";
                    }
                }
            }

            if (!tdtDataTableListado.Columns.Contains("stock_series"))
            {
                tdtDataTableListado.Columns.Add("stock_series", typeof(string), String.Empty);
            }

            return base._PrintPersonalize(tdtDataTableListado);
        }

        /// <summary>
        /// Sets fixed widths for the wide name columns and the narrow type and flag columns. The
        /// tldTranslate argument is not used; this fixed map is passed to the base instead.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> temp = new Dictionary<string, int>() {
                ["nombre_articulo"] = 300,
                ["nombre_cuenta"] = 150,
                ["tipo"] = 35,
                ["artserie"] = 60,
                ["artlote"] = 60
            };

            base._SetColumnWidth(temp);
        }

        /// <summary>
        /// Captions for the lot-related columns are built from getNombreLotes(), so the lot label
        /// follows whatever name that method returns. The tldTranslate argument is not used here
        /// either.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> temp = new Dictionary<string, string>() {
                ["nombre_cuenta"] = "Nombre cuenta",
                ["tipo"] = "Tipo",
                ["letra"] = "Serie",
                ["numero"] = "Nº Albarán",
                ["talla"] = "Talla",
                ["color"] = "Color",
                ["stock"] = "Stock",
                ["stock_peso"] = "Stock Peso",
                ["stock_cajas"] = "Stock Cajas",
                ["entradas"] = "Entradas",
                ["salidas"] = "Salidas",
                ["precio"] = "Precio/Coste",
                ["importe"] = "Importe",
                ["entradas_peso"] = "Entradas Peso",
                ["salidas_peso"] = "Salidas Peso",
                ["entradas_cajas"] = "Entradas Cajas",
                ["salidas_cajas"] = "Salidas Cajas",
                ["lote_entradas"] = "Entradas " + getNombreLotes(),
                ["lote_salidas"] = "Salidas " + getNombreLotes(),
                ["lote_entradas_peso"] = "Entradas " + getNombreLotes() + " Peso",
                ["lote_salidas_peso"] = "Salidas " + getNombreLotes() + " Peso",
                ["lotes"] = getNombreLotes(),
                ["serieart_entradas"] = "Entradas serie",
                ["serieart_salidas"] = "Salidas serie",
                ["stock_series"] = "Stock series",
                ["artserie"] = "Series",
                ["artlote"] = getNombreLotes(),
                ["nombre_almacen"] = "Almacén Origen",
                ["nombre_almdest"] = "Almacén Destino",
                ["periodo"] = "Ejercicio"
            };

            base._SetColumnCaptions(temp);
        }


        /// <summary>
        /// Runs the whole extraction in a fixed order. First it checks models and resets state.
        /// Then it builds the article, family, subfamily, brand, size and colour filters, and works
        /// out the warehouse, client or supplier, grouping, breakdown and document type flags.
        /// After that it prepares the table, runs the accumulated query, adds the date filter and
        /// decides the fiscal year mode. Finally it runs the per-type queries and calls
        /// datosTratar. Each step relies on the flags set before it.
        /// </summary>
        public override DataTable _DataTable()
        {
            #region Evitar contar modelos si no existe el fichero
            // Sets _lTieneModelos before any query method runs.
            TieneModelos();
            #endregion

            #region Variables
            // A new table on every call, so rows from an earlier run never mix with this one.
            _dtDades = new DataTable();
            _cFiltro = string.Empty;
            // Six placeholder aggregate columns for lot and serial entries and exits, each built
            // as MAX over _cCeros. They are added to the query select lists.
            _cCamposAgregados = @" MAX(" + _cCeros + ") as lote_salidas, MAX(" + _cCeros + ") as lote_entradas, " +
                                @" MAX(" + _cCeros + ") as lote_salidas_peso, MAX(" + _cCeros + ") as lote_entradas_peso, " +
                                @" MAX(" + _cCeros + ") as serieart_salidas, MAX(" + _cCeros + ") as serieart_entradas ";
            #endregion

            #region Filtros

            // Each call adds a condition on a column behind a table alias, joined with AND.
            // Article, size and colour go through alias d, and family, subfamily and brand through
            // alias a. A filter that is not present adds nothing.
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And);
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And);
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And);
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And);
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "d", "talla", _Operador_Condicional.And);
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "d", "color", _Operador_Condicional.And);

            // Assume several warehouses unless the filters show otherwise. AlmacenUnico forces a
            // single warehouse. AlmacenLista counts its codes, so "01,02" splits into 2 and stays
            // multiple, while "01" gives 1 and becomes single. A null list value leaves the flag
            // at true.
            _datosDeMultiplesAlmacenes = true;
            if (_Filtros.ContainsKey("AlmacenUnico"))
            {

                _datosDeMultiplesAlmacenes = false;
            }
            else if (_Filtros.ContainsKey("AlmacenLista"))
            {
                _Filtros.TryGetValue("AlmacenLista", out object _codigos);
                if (_codigos != null)
                {
                    List<string> _lcodigos;
                    // A string value is treated as a comma-separated list. Any other value is cast
                    // to List<string>, and that cast throws for any other type.
                    if (_codigos.GetType().ToString() == typeof(string).ToString())
                    {
                        _lcodigos = Convert.ToString(_codigos).Split(',').ToList();
                    }
                    else
                    {
                        _lcodigos = (List<string>)_codigos;
                    }
                    _datosDeMultiplesAlmacenes = _lcodigos.Count > 1;
                }
            }

            // Any filter key starting with "Cliente" or "Provee" counts as a client or supplier
            // filter. This hides the running stock columns in _ReportColumns.
            bool existeFiltroClientes = _Filtros.Keys.Any(f => f.StartsWith("Cliente"));
            bool existeFiltroProveedores = _Filtros.Keys.Any(f => f.StartsWith("Provee"));

            _filtradoPorClienteProveedor = existeFiltroClientes || existeFiltroProveedores;


            // An option value of 0 groups by article, and any other value groups by account.
            _agruparPorArticulo = _Opcion_Entero("nArticulosClientes", 0).Equals(0);
            _desglosarSeries = _Opcion_Logico("lDesglosarporseries", false).Equals(true);
            _desglosarLotes = _Opcion_Logico("lDesglosarporlotes", false).Equals(true);

            // The document types must be known before prepararDatatable and the query methods run,
            // because both the accumulated query and every per-type call check
            // _todoTipoDeDocumento and _tiposDeDocumentosPermitidos.
            EvaluarFiltroPorTipoDocumentos();
            prepararDatatable();
            // The accumulated query runs only when every document type is included. It runs before
            // the date condition is appended, so _cFiltro has no date fragment at that point.
            if (_todoTipoDeDocumento)
            {
                consultarAcumulado();
            }
            // From here on, every per-type query also sees the date range condition on alias c.
            _cFiltro += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            #endregion
            #region Consulta de datos
            // If more than one fiscal year is selected, the year column is shown and the year is
            // worked out from each date. If a single year is selected but FechaDesde or FechaHasta
            // falls outside that year's period, the same two flags are set while the data still
            // counts as a single year. For example, a single selected year with FechaDesde in the
            // previous year shows the year column.
            _columnaEjercicioVisible = false;
            _calcularEjercicioSegunFecha = false;
            if (_Ejercicios.Count() > 1)
            {
                _columnaEjercicioVisible = true;
                _calcularEjercicioSegunFecha = true;
                _datosDeMultiplesEjercicios = true;
            }
            else
            {
                var ejercicioSeleccionado = _Ejercicios.FirstOrDefault();
                var periodo = Periodos.Instancia.GetPeriodo(ejercicioSeleccionado);
                if ((_Filtros.ContainsKey("FechaDesde") && !periodo.PerteneceAlPeriodo(Convert.ToDateTime(_Filtros["FechaDesde"])))
                    || (_Filtros.ContainsKey("FechaHasta") && !periodo.PerteneceAlPeriodo(Convert.ToDateTime(_Filtros["FechaHasta"]))))
                {
                    _columnaEjercicioVisible = true;
                    _calcularEjercicioSegunFecha = true;
                    _datosDeMultiplesEjercicios = false;
                }
                else
                {
                    _columnaEjercicioVisible = false;
                    _calcularEjercicioSegunFecha = false;
                    _datosDeMultiplesEjercicios = false;
                }
            }

            #region Consultar datos según configuración de valoración
            // With _lTorbetro set, only initial stock, sales, transfers, sales adjustments and
            // inventory adjustments are queried. The purchase, transformation, production, deposit
            // and assembly queries run only in the other branch.
            if (_lTorbetro)
            {
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.StockInicial))
                {
                    consultarInicial();       //  Stock Inicial
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.AlbaranesDeVenta))
                {
                    consultarAlbaven();       // Albaranes de Venta
                    // The sales bill-of-materials query runs only when wl_escan_produc is off.
                    if (!_lEscan_Produc)
                    {
                        consultarAlbavenEscandallo();
                    }
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.AlbaranesDeTraspaso))
                {
                    // Transfers are queried as two separate calls, one for entries and one for
                    // exits. Both always run together.
                    consultarAlbatrasEntradas();    // Albaranes de Traspaso Entradas
                    consultarAlbatrasSalidas();     // Albaranes de Traspaso Salidas
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.AlbaranesDeRegularizacion))
                {
                    consultarAlbaregu();      // Albaranes de Regularización
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.InventariosDeRegularizacion))
                {
                    consultarRegulari();      // Regularizaciones
                }
            }
            else
            {
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.StockInicial))
                {
                    consultarInicial();  //  Stock Inicial
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.AlbaranesDeVenta))
                {
                    consultarAlbaven();  // Albaranes de Venta
                    if (!_lEscan_Produc)
                    {
                        consultarAlbavenEscandallo();
                    }
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.AlbaranesDeCompra))
                {
                    consultarAlbacom();  // Albaranes de Compra
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.AlbaranesDeRegularizacion))
                {
                    consultarAlbaregu();   // Albaranes de Regularización
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.AlbaranesDeTraspaso))
                {
                    consultarAlbatrasEntradas();    // Albaranes de Traspaso Entradas
                    consultarAlbatrasSalidas();     // Albaranes de Traspaso Salidas
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.InventariosDeRegularizacion))
                {
                    consultarRegulari();    // Regularizaciones
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.SalidasDeTransformacion))
                {
                    consultarTransformacionCabecera();        // Transformación - Cabeceras
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.EntradasDeTransformacion))
                {
                    consultarTransformacionDetalle();         // Transformación - Detalle
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.EntradasDeProduccion))
                {
                    consultarProduccionCabezera();       // Producción - Cabeceras
                }
                if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.SalidasDeProduccion))
                {
                    consultarProduccionDetalle();        // Producción - Detalle
                }
                // Deposit queries also require the deposits module, even when every document type
                // is selected.
                if (_lDepositos)
                {
                    if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.DepositosDeVenta))
                    {
                        consultarDepoven();     // Depositos de Venta
                        if (!_lEscan_Produc)
                        {
                            consultarDepovenEscandallo();
                        }
                    }
                    if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.DepositosDeCompra))
                    {
                        consultarDepocom();     // Depositos de Compra
                    }
                }
                // Assembly documents are queried only when the series module is on.
                if (_lUsaSeries)
                {
                    if (_todoTipoDeDocumento || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.Montajes))
                    {
                        consultarMontajes();        // Montajes
                    }
                }
            }
            #endregion
            #endregion
            // Ajusta resultados
            datosTratar();

            // Returns the same table that the _dtDades field keeps.
            return _dtDades;
        }


        /// <summary>
        /// Indica si el listado está mostrando datos de albaranes o depositos de gestión (únicos tipos de documentos que permiten la visualización de documento de gestión)
        /// </summary>
        /// <returns>true si se están mostrando albaranes o depositos de gestión, en caso contrario false</returns>
        bool mostrandoDocumentosGestion()
        {
            // True if any of the four purchase or sales albarán and deposit types is in the
            // allowed list. When every type is included, the list holds all enum values, so this
            // is always true.
            return (_tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.AlbaranesDeCompra)
                || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.DepositosDeCompra)
                || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.AlbaranesDeVenta)
                || _tiposDeDocumentosPermitidos.Contains(eTipoDocumentoMovStock.DepositosDeVenta));
        }

        /// <summary>
        /// Evalua los tipos de documento que se deben extraer en el parámetro de filtro e inicializa la variable privada _tiposDeDocumentosPermitidos
        /// y inicializa la variable _todoTipoDeDocumento
        /// </summary>
        void EvaluarFiltroPorTipoDocumentos()
        {
            // With one TipoDocumento key, a key ending in "Lista" adds each code from its
            // List<string>, and a key ending in "Unico" adds a single code. Any other suffix
            // leaves the list empty while _todoTipoDeDocumento stays false, so no per-type query
            // runs. With two or more keys, the Desde and Hasta codes are read as an inclusive
            // range of enum integer values. For example, codes mapping to 2 and 5 allow the types
            // valued 2, 3, 4 and 5.
            _todoTipoDeDocumento = false;
            _tiposDeDocumentosPermitidos.Clear();

            var filtrosTipoDeDocumento = _Filtros.Where(f => f.Key.StartsWith("TipoDocumento")).ToList();

            if (filtrosTipoDeDocumento.Any())
            {
                var filtroCount = filtrosTipoDeDocumento.Count();
                if (filtroCount.Equals(1))
                {
                    // listado de tipos de documentos
                    var filtro = filtrosTipoDeDocumento.First();
                    if (filtro.Key.EndsWith("Lista"))
                    {
                        foreach (var tipo in (List<string>)filtro.Value)
                        {
                            _tiposDeDocumentosPermitidos.Add(ObtenerTipoMovStock(tipo));
                        }
                    }
                    else if (filtro.Key.EndsWith("Unico"))
                    {
                        _tiposDeDocumentosPermitidos.Add(ObtenerTipoMovStock((string)filtro.Value));
                    }
                }
                else
                {
                    // rango de tipos de documentos
                    string cTipoDesde = "";
                    string cTipoHasta = "";
                    foreach (var filtro in filtrosTipoDeDocumento)
                    {
                        if (filtro.Key.EndsWith("Desde"))
                        {
                            cTipoDesde = (string)filtro.Value;
                        }
                        if (filtro.Key.EndsWith("Hasta"))
                        {
                            cTipoHasta = (string)filtro.Value;
                        }
                    }
                    // A missing Desde or Hasta leaves an empty code, which ObtenerTipoMovStock
                    // maps to AlbaranesDeVenta. If Desde maps to a higher value than Hasta, no
                    // type matches and the list stays empty.
                    var tipoDesde = (int)ObtenerTipoMovStock(cTipoDesde);
                    var tipoHasta = (int)ObtenerTipoMovStock(cTipoHasta);
                    foreach (eTipoDocumentoMovStock tipo in Enum.GetValues(typeof(eTipoDocumentoMovStock)))
                    {
                        var valorTipo = (int)tipo;
                        if (valorTipo.CompareTo(tipoDesde) >= 0 && valorTipo.CompareTo(tipoHasta) <= 0)
                        {
                            _tiposDeDocumentosPermitidos.Add(tipo);
                        }
                    }
                }
            }
            else
            {
                // With no document type filter, every enum value is allowed and the flag is set.
                // This also lets the accumulated query and the running stock columns take part.
                _todoTipoDeDocumento = true;
                foreach (eTipoDocumentoMovStock tipo in Enum.GetValues(typeof(eTipoDocumentoMovStock)))
                {
                    _tiposDeDocumentosPermitidos.Add(tipo);
                }
            }
        }

        /// <summary>
        /// Obtiene el tipo de movimiento de stock correspondiente al código recibido por parámetro
        /// </summary>
        /// <param name="codigo">código con el cual se debe obtener el enum adecuado</param>
        /// <returns>enumerado necesitado a partir del código</returns>
        eTipoDocumentoMovStock ObtenerTipoMovStock(string codigo)
        {
            // Walks the enum in declaration order and returns the first type whose
            // __ObtenerCodigo() equals the code. A code that matches nothing, including an empty
            // one, falls back to AlbaranesDeVenta.
            eTipoDocumentoMovStock respuesta = eTipoDocumentoMovStock.AlbaranesDeVenta;
            foreach (eTipoDocumentoMovStock tipo in Enum.GetValues(typeof(eTipoDocumentoMovStock)))
            {
                if (tipo.__ObtenerCodigo().Equals(codigo))
                {
                    respuesta = tipo;
                    break;
                }
            }
            return respuesta;
        }

        /// <summary>
        /// Indica si existe definición de modelos en la empresa de comunes
        /// </summary>
        void TieneModelos()
        {
            // Reads the codes in the DEFIMODE table of the COMUNES database. The flag is true only
            // when at least one row comes back, and a null table counts as false.
            DataTable dtDatos = new DataTable();
            DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("COMUNES", "DEFIMODE"), ref dtDatos);
            _lTieneModelos = dtDatos == null ? false : dtDatos.Rows.Count > 0;
        }


        #region Navegación
        /// <summary>
        /// Cargar los botones de navegación para Cuentas Corrientes
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The document and article buttons are always offered. The series and lot buttons
                // appear only when that module is on and its breakdown option is off, which
                // matches when _ReportColumns lists artserie and artlote.
                Dictionary<string, string> buttons = new Dictionary<string, string> {
                    {"Albaran", "Ver documento"},
                    {"Articulo", "Ver artículo"}
                };

                if (_lUsaSeries && !_desglosarSeries)
                {
                    buttons.Add("Series", "Ver series");
                }

                if (_lUsaLotes && !_desglosarLotes)
                {
                    buttons.Add("Lotes", "Ver " + getNombreLotes());
                }

                return buttons;
            }
            set => base._NavigateButtons = value;
        }

        /// <summary>
        /// Navegacion
        /// </summary>
        /// <param name="tcKeyNavigate"> Key a ejecutar</param>
        /// <param name="trRow"> Row en la que hacer click </param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // A null row does nothing, and any key other than the four cases is ignored.
            if (trRow == null) return;
            switch (tcKeyNavigate)
            {
                case "Albaran":
                    NavigateDocumento(trRow);
                    break;
                case "Articulo":
                    NavigateArticulo(trRow);
                    break;
                case "Series":
                    NavigateSeries(trRow);
                    break;
                case "Lotes":
                    NavigateLotes(trRow);
                    break;
            }
        }

        /// <summary>
        /// Opens the article screen only when the row's articulo value is not blank.
        /// </summary>
        void NavigateArticulo(DataRow trRow)
        {
            string cArticulo = Convert.ToString(trRow["articulo"]);
            if (!string.IsNullOrWhiteSpace(cArticulo))
            {
                _Navegar(Pantalla.Articulo, new List<string> { cArticulo });
            }
        }
        /// <summary>
        /// Reads the row's identifying columns and opens the screen that matches its trimmed tipo
        /// code. It does nothing unless both the company and the article are non-blank. The row's
        /// table must contain every column read here, or the indexer throws.
        /// </summary>
        void NavigateDocumento(DataRow trRow)
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcNumero = Convert.ToString(trRow["numero"]);
            string lcSerie = Convert.ToString(trRow["letra"]);
            string lcTipo = Convert.ToString(trRow["tipo"]);
            string lcAlmacen = Convert.ToString(trRow["almacen"]);
            string lcFecha = Convert.ToString(trRow["fecha"]);
            string lcTipoDocumento = Convert.ToString(trRow["tipo_documento"]);
            string lcCuenta = Convert.ToString(trRow["cuenta"]);
            string lcArticulo = Convert.ToString(trRow["articulo"]);
            string lcTalla = Convert.ToString(trRow["talla"]);
            string lcColor = Convert.ToString(trRow["color"]);
            string lcDocumento = Convert.ToString(trRow["documento"]);
            string lcEjercicio = string.Empty;

            // With the year column shown, the row's EJERCICIO is always passed. Otherwise it is
            // passed only when that column exists and its value, after TrimEnd, differs from the
            // current year in _cPeriodo. The current year therefore gives an empty string.
            if (_columnaEjercicioVisible)
            {
                lcEjercicio = Convert.ToString(trRow["EJERCICIO"]);
            }
            else if (trRow.Table.Columns.Contains("EJERCICIO"))
            {
                if (!Convert.ToString(trRow["EJERCICIO"]).TrimEnd().Equals(_cPeriodo))
                {
                    lcEjercicio = Convert.ToString(trRow["EJERCICIO"]);
                }
            }

            if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcArticulo))
            {
                switch (lcTipo.Trim())
                {
                    // Purchase albaranes, sales albaranes and the two deposit types add the year
                    // as an extra argument only when the year column is visible. Purchase
                    // albaranes pass the account, while sales documents pass the series letter.
                    case "AC":
                        if (_columnaEjercicioVisible)
                        {
                            _Navegar(Pantalla.AlbaCom, new List<string> { lcEmpresa, lcNumero, lcCuenta, lcEjercicio });
                        }
                        else
                        {
                            _Navegar(Pantalla.AlbaCom, new List<string> { lcEmpresa, lcNumero, lcCuenta });
                        }
                        break;
                    case "AV":
                        if (_columnaEjercicioVisible)
                        {
                            _Navegar(Pantalla.AlbaVen, new List<string> { lcEmpresa, lcNumero, lcSerie, lcEjercicio });
                        }
                        else
                        {
                            _Navegar(Pantalla.AlbaVen, new List<string> { lcEmpresa, lcNumero, lcSerie });
                        }
                        break;
                    // The two transfer codes, TT and TR, open the same screen. The transfer,
                    // adjustment, inventory and initial stock cases always pass lcEjercicio, even
                    // when it is empty.
                    case "TT":
                    case "TR":
                        _Navegar(Pantalla.AlbaTras, new List<string> { lcNumero, lcEjercicio });
                        break;
                    case "AR":
                        _Navegar(Pantalla.AlbaRegu, new List<string> { lcNumero, lcEjercicio });
                        break;
                    case "R":
                        _Navegar(Pantalla.Regulari, new List<string> { lcNumero, lcAlmacen, lcFecha, lcEjercicio });
                        break;
                    case "SI":
                        _Navegar(Pantalla.StockInicial, new List<string> { lcAlmacen, lcFecha, lcEjercicio });
                        break;
                    // The production and transformation cases pass only the document number. Each
                    // pair of codes opens one screen.
                    case "PC":
                    case "PD":
                        _Navegar(Pantalla.Produccion, new List<string> { lcNumero });
                        break;
                    case "TC":
                    case "TD":
                        _Navegar(Pantalla.Transformacion, new List<string> { lcNumero });
                        break;
                    case "DC":
                        if (_columnaEjercicioVisible)
                        {
                            _Navegar(Pantalla.DepoCom, new List<string> { lcEmpresa, lcNumero, lcEjercicio });
                        }
                        else
                        {
                            _Navegar(Pantalla.DepoCom, new List<string> { lcEmpresa, lcNumero });
                        }
                        break;
                    case "DV":
                        if (_columnaEjercicioVisible)
                        {
                            _Navegar(Pantalla.Depositos, new List<string> { lcEmpresa, lcNumero, lcSerie, lcEjercicio });
                        }
                        else
                        {
                            _Navegar(Pantalla.Depositos, new List<string> { lcEmpresa, lcNumero, lcSerie });
                        }
                        break;
                    // MD opens the model screen by number. Any code not listed here leaves the row
                    // without navigation.
                    case "MD":
                        _Navegar(Pantalla.Modelo, new List<string> { lcNumero });
                        break;
                }
            }
        }
        #endregion
    }
}
