/*
 * Builds a purchase-order proposal listing and lets the user act on it from the results grid.
 * _DataTable runs a fixed sequence of SQL queries into the DataTable fields, chosen by company
 * settings read from EW_GLOBAL when the object is created, and merges them into ldtResult. It then
 * drops rows with nothing to order, fills gaps, sorts and computes line totals. The listing
 * framework calls the overrides for captions, report columns, masks, defaults and validation. The
 * check-button actions either generate purchase orders from the selected rows or reassign a
 * supplier to many rows, writing the changes straight into the grid cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.listados.Forms;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.formul;
using brinoria.docsven;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Listados
{
    public partial class GenerarPedidoCompra : Clases.Listados
    {
        #region Declaracion de variables

        #region Ficheros
        /// <summary>
        /// Reset at the start of each _DataTable run from the "lSoloarticulosconre" option, so it
        /// always reflects the options of the latest run.
        /// </summary>
        bool _lbReferPro;
        /// <summary>
        /// Set to true at the start of every _DataTable run, and overwritten with the dialog's
        /// choice during a mass supplier change.
        /// </summary>
        bool tlActuPrecios = false;
        /// <summary>
        /// Holds the "assign supplier" combo. _SetDefaultValues or _Valid replace it with the
        /// form's control when the options dictionary contains one; until then it is a detached
        /// instance.
        /// </summary>
        ewcombobox loCmbAsignarPro = new ewcombobox();
        ewcombobox loCmbStock = new ewcombobox();
        ewcombobox loCmbUnidPedir = new ewcombobox();
        ewcombobox loCmbOrdenar = new ewcombobox();



        /// <summary>
        /// Working tables filled by reference from DB.SQLExec or by the Linq steps inside
        /// _DataTable. Their contents last only until the next _DataTable run refills them.
        /// </summary>
        DataTable ldtStock;
        DataTable ldtStock2;
        DataTable ldtStockInven;
        DataTable ldtCompras;
        DataTable ldtModelo;
        DataTable ldtArticulos;
        DataTable ldtStoAlmmmm_tyc;
        DataTable ldtStoAlmmmm;
        DataTable ldtPedidosPteServir;
        DataTable ldtPedidosPteRecibir;
        DataTable ldtProdSalida;
        DataTable ldtProdEntrada;
        DataTable ldtTransSalida;
        DataTable ldtTransEntrada;
        DataTable ldtDescPro;
        DataTable ldtRef1;
        DataTable ldtRef2;
        DataTable ldtReferPro;
        /// <summary>
        /// Final result table. _DataTable filters, sorts and rebuilds it before returning it.
        /// </summary>
        DataTable ldtResult;
        DataTable ldtCosteDev;
        
        #endregion Ficheros
        #endregion Declaracion de variables
        #region Variables de entorno y comunes

        #region Constantes
        /// <summary>
        /// Number of discount columns configured for the company. _ReportColumns uses it to decide
        /// how many of the dto columns stay visible.
        /// </summary>
        protected int NumeroDeColumnasDeDto = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_cAlbDtos"));
        #endregion Constantes

        #region String
        string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        string _lcMonedaDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// Kept as text because _DataTable compares it with "0" and replaces that value with "4"
        /// before querying.
        /// </summary>
        string _lcColor = Convert.ToString(EW_GLOBAL._GetVariable("wn_Color"));
        string _lcTalla = Convert.ToString(EW_GLOBAL._GetVariable("wn_Talla"));
        string _lcAlmacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
        #endregion String
        #region Decimales
        decimal ldValorActualCelda;
        #endregion Decimales

        #region Enteros
        int _lnDigitos = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
        #endregion Enteros

        #region Booleanos
        bool _lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        bool _lStAlm = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm"));
        bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        bool _lProTran = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran"));
        bool _lewProduc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ewproduc"));
        bool _lModif_Produc_Stock_Detalle = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modif_produc_stock_detalle"));
        bool _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        bool _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        /// <summary>
        /// Read from the lot configuration object, so a non-LotesConfig value in "wo_lotesconfig"
        /// would make the cast throw when the object is constructed.
        /// </summary>
        bool _lUsaLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        /// <summary>
        /// Controls whether forecast columns are shown and whether forecast totals are reduced by
        /// real totals in the production and transformation step.
        /// </summary>
        bool _lUtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));
        bool _lModificarCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_MODUNICAJA"));
        #endregion Booleanos

        #region Nullable
        DateTime? ldFechaDesde = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        DateTime? ldFechaHasta = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        #endregion Nullable
        /// <summary>
        /// Names of columns with pending edits. The add and remove helpers keep each name in the
        /// list at most once.
        /// </summary>
        System.Collections.Generic.List<string> _lstColPendientesGuardar = new System.Collections.Generic.List<string>();

        #region Objetos
        txtAlmacen loCmbAlmacen = new txtAlmacen();
        txtProveed loCmbProveedor = new txtProveed();
        #endregion Objetos
        #endregion Variables de entorno y comunes
        #region Funciones

        /// <summary>
        /// Sets the screen key this listing registers under; every other setting comes from the
        /// field initialisers.
        /// </summary>
        public GenerarPedidoCompra()
        {
            _Pantalla = "GEN_PPED";
        }

        /// <summary>
        /// Whenever a non-null results form is assigned, the listing subscribes to its Shown event,
        /// so the handler only runs once the framework has set the form.
        /// </summary>
        public override brinoria.formul.Forms.FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }
            set
            {
                base._FormListadoResultados = value;

                if (_FormListadoResultados != null)
                {
                    _FormListadoResultados.Shown += _FormListadoResultados_Shown;
                }
            }
        }

        /// <summary>
        /// Returns a cell evaluator built from this listing and the current editable-column
        /// dictionary, so later changes to that dictionary affect what the evaluator sees.
        /// </summary>
        public override brinoria.interficies.IEvaluadorCelda _GetEvaluadorCeldaPersonalizado()
        {
            EvalCeldaPersModificar loEvaluadorCelda;
            System.Collections.Generic.List<string> lstColumnasEditables = new System.Collections.Generic.List<string>();

            foreach (System.Collections.Generic.KeyValuePair<string, string> par in _dictColumnasEditables)
            {
                lstColumnasEditables.Add(System.Convert.ToString(par.Key));
            }

            loEvaluadorCelda = new EvalCeldaPersModificar(this, _dictColumnasEditables);
            return loEvaluadorCelda;
        }

        /// <summary>
        /// Any dictionary passed in is replaced by the fixed Spanish captions below. The third to
        /// sixth discount captions belong to columns named dto4 to dto7, so the caption number is
        /// one lower than the column suffix from dto4 onward.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            tldTranslate = new Dictionary<string, string>();

            tldTranslate = new Dictionary<string, string>()
            {
                {"unicaja", "Cajas" },
                {"pedido", "Unidades" },
                {"peso", "Peso" },
                {"codigo", "Artículo" },
                {"nomart", "Definición" },
                {"talla", "Talla" },
                {"color", "Color" },
                {"proveedor", "Proveedor" },
                {"nomprov", "Nombre" },
                {"pcompra", "Precio" },
                {"moneda", "Divisa" },
                {"nommoneda", "Nombre divisa" },
                {"dto1", "Dto. 1" },
                {"dto2", "Dto. 2" },
                {"dto4", "Dto. 3" },
                {"dto5", "Dto. 4" },
                {"dto6", "Dto. 5" },
                {"dto7", "Dto. 6" },
                {"gasto", "Total" },
                {"almacen", "Almacén stock" },
                {"stock","Stock" },
                {"penserv","Pdte. servir" },
                {"penreb","Pdte. recibir" },
                {"pteprod","Pdte. producir" },
                {"ptetrans","Pdte. transformar" },
                {"prevision","Prev.comp.producción" },
                {"previsiont","Prev.comp.transformación" },
                {"sv","Stock virtual" },
                {"minimo", "Mínimo" },
                {"maximo","Máximo" },
                {"fecha_ult","Fecha ult. compra" }
            };

            // Rebuilt from scratch on each call so the description list matches the captions
            // passed to the base class exactly.
            _ListDescripcionColumnas.Clear();

            foreach(KeyValuePair<string, string> par in tldTranslate)
            {
                _ListDescripcionColumnas.Add(par.Key, par.Value);
            }
            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// Builds a fresh list on each read and then removes columns the company settings disable,
        /// so the result always reflects the current flags.
        /// </summary>
        public override System.Collections.Generic.List<string> _ReportColumns
        {
            get
            {
                System.Collections.Generic.List<string> _lstReportColumns = new System.Collections.Generic.List<string>()
                {
                    "unicaja",
                    "pedido",
                    "peso",
                    "codigo",
                    "nomart",
                    "talla",
                    "color",
                    "proveedor",
                    "nomprov",
                    "pcompra",
                    "moneda",
                    "nommoneda",
                    "dto1",
                    "dto2",
                    "dto4",
                    "dto5",
                    "dto6",
                    "dto7",
                    "gasto",
                    "almacen",
                    "stock",
                    "penserv",
                    "penreb",
                    "prod",
                    "pteprod",
                    "prevision",
                    "trans",
                    "ptetrans",
                    "previsiont",
                    "sv",
                    "minimo",
                    "maximo",
                    "fecha_ult"
                };
                if (!_lCajas)
                {
                    _lstReportColumns.Remove("unicaja");
                }
                if (!_llPeso)
                {
                    _lstReportColumns.Remove("peso");
                }
                if (!_lColor)
                {
                    _lstReportColumns.Remove("talla");
                    _lstReportColumns.Remove("color");
                }
                // Discount columns are removed from the highest down. For example, with 3 discount
                // columns, dto7, dto6 and dto5 are removed while dto1, dto2 and dto4 stay; with 0,
                // all six go.
                if (NumeroDeColumnasDeDto < 6)
                {
                    _lstReportColumns.Remove("dto7");
                }
                if (NumeroDeColumnasDeDto < 5)
                {
                    _lstReportColumns.Remove("dto6");
                }
                if (NumeroDeColumnasDeDto < 4)
                {
                    _lstReportColumns.Remove("dto5");
                }
                if (NumeroDeColumnasDeDto < 3)
                {
                    _lstReportColumns.Remove("dto4");
                }
                if (NumeroDeColumnasDeDto < 2)
                {
                    _lstReportColumns.Remove("dto2");
                }
                if (NumeroDeColumnasDeDto < 1)
                {
                    _lstReportColumns.Remove("dto1");
                }
                if (!_lStAlm)
                {
                    _lstReportColumns.Remove("almacen");
                }
                if (!_lUtilizarPrevistas)
                {
                    _lstReportColumns.Remove("prevision");
                    _lstReportColumns.Remove("previsiont");
                }
                // The prod and trans columns are always removed from the report even though they
                // appear in the list and get masks.
                _lstReportColumns.Remove("prod");
                _lstReportColumns.Remove("trans");
                
                
                return _lstReportColumns;
            }
        }

        /// <summary>
        /// Reads the results grid but changes no width; the listing keeps whatever widths the
        /// framework applies.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            var GridViewList = _Resultados;
        }

        /// <summary>
        /// The base defaults run first, and then specific option and filter controls are configured
        /// if present. Both dictionaries are dereferenced without a null check, so callers must
        /// pass them.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);


            // The warehouse option starts on the company's default warehouse with browser and
            // maintenance buttons hidden.
            if (toControlsOpciones.ContainsKey("txtAlmacen"))
            {
                loCmbAlmacen = (txtAlmacen)toControlsOpciones["txtAlmacen"];
                loCmbAlmacen._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
                loCmbAlmacen._Mostrar_Browser = false;
                loCmbAlmacen._Mostrar_Mante = false;
                loCmbAlmacen._MultiCampos = "codigo, nombre";
                loCmbAlmacen._Ancho_Despleg_Combo = 340;
            }

            // The supplier option starts empty. _Valid relies on this when option index 3 is
            // chosen without a supplier.
            if (toControlsOpciones.ContainsKey("txtProveed"))
            {
                loCmbProveedor = (txtProveed)toControlsOpciones["txtProveed"];
                loCmbProveedor._Codigo = "";
                loCmbProveedor._Mostrar_Browser = false;
                loCmbProveedor._Mostrar_Mante = false;
                loCmbProveedor._MultiCampos = "codigo, nombre";
                loCmbProveedor._Ancho_Despleg_Combo = 400;
            }

            // The document range filter is bound to sales orders with browser and maintenance
            // enabled.
            if (toControlsFiltros.ContainsKey("txtNumeroDocDesdeHasta"))
            {
                var tltxtDocDesdeHasta = (txtNumeroDocDesdeHasta)toControlsFiltros["txtNumeroDocDesdeHasta"];
                tltxtDocDesdeHasta._TipoDocumento = eTipoDocumento.PedidoVenta;
                tltxtDocDesdeHasta._Mostrar_Browser = true;
                tltxtDocDesdeHasta._Mostrar_Mante = true;
            }

            System.Collections.Generic.List<string> _ListCodigo = new System.Collections.Generic.List<string>();
            _ListCodigo.Add(string.Empty);
            _ListCodigo.Add("Ultima compra");
            _ListCodigo.Add("Mejor precio");
            _ListCodigo.Add("Predeterminado");

            if (toControlsOpciones.ContainsKey("cmbUltimacompraMejor"))
            {
                loCmbAsignarPro = (ewcombobox)diccionarioControlesOpciones["cmbUltimacompraMejor"];
            }
        }

        /// <summary>
        /// Attaches a display mask to each known numeric column by name: units, boxes, weight,
        /// prices and discounts, or amount. Columns not listed keep no mask from here. It does
        /// nothing when there are no results yet.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null)
            {
                return;
            }

            foreach (DataColumn _dataCol in _Resultados.Columns)
            {
                switch (_dataCol.ColumnName.ToString().Trim())
                {
                    case "pedido":
                    case "penreb":
                    case "minimo":
                    case "maximo":
                    case "stock":
                    case "trans":
                    case "penserv":
                    case "pteprod":
                    case "prod":
                    case "ptetrans":
                    case "sv":
                    case "prevision":
                    case "previsiont":
                        _dataCol.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "unicaja":
                        _dataCol.ExtendedProperties.Add("Mascara", _Mascara_Cajas);
                        break;
                    case "peso":
                        _dataCol.ExtendedProperties.Add("Mascara", _Mascara_Peso);
                        break;
                    case "pcompra":
                    case "dto1":
                    case "dto2":
                    case "dto4":
                    case "dto5":
                    case "dto6":
                    case "dto7":
                        _dataCol.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        break;
                    case "gasto":
                        _dataCol.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;

                }
            }
            base._SetColumnMasks();
        }

        /// <summary>
        /// Report layout file used for printing this listing.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                return "GeneradorPedidoCompra.report";
            }
        }

        /// <summary>
        /// Rejects the options when the assign-supplier combo is at index 0, or at index 3 with a
        /// blank supplier code; both cases set the same error text. Otherwise it captures the
        /// stock, units-to-order and sort combos into fields and accepts.
        /// </summary>
        public override bool _Valid()
        {
            if (diccionarioControlesOpciones.ContainsKey("cmbcombo"))
            {
                loCmbAsignarPro = (ewcombobox)diccionarioControlesOpciones["cmbcombo"];
                if (loCmbAsignarPro.SelectedIndex == 3 && string.IsNullOrWhiteSpace(loCmbProveedor._Codigo))
                {
                    _Error_Message = "Tipo de documento 'Pedido de compra'." + Environment.NewLine + "Debe asignar un proveedor.";
                    return false;
                }
                else if (loCmbAsignarPro.SelectedIndex == 0)
                {
                    _Error_Message = "Tipo de documento 'Pedido de compra'." + Environment.NewLine + "Debe asignar un proveedor.";
                    return false;
                }
            }

            if (diccionarioControlesOpciones.ContainsKey("cmbStockvirtualesmen"))
            {
                loCmbStock = (ewcombobox)diccionarioControlesOpciones["cmbStockvirtualesmen"];
            }

            if (diccionarioControlesOpciones.ContainsKey("cmbHastaqueelstockre"))
            {
                loCmbUnidPedir = (ewcombobox)diccionarioControlesOpciones["cmbHastaqueelstockre"];
            }

            if (diccionarioControlesOpciones.ContainsKey("cmbCodigoarticuloNom"))
            {
                loCmbOrdenar = (ewcombobox)diccionarioControlesOpciones["cmbCodigoarticuloNom"];
            }

            return true;
        }
        /// <summary>
        /// Where-clause fragments live in fields rather than locals so the other members of the
        /// class can reach them after _DataTable builds them.
        /// </summary>
        string lcFiltros = string.Empty;
        string lcFiltroPedidos = string.Empty;
        string lcWhereArticulo = string.Empty;
        string lcWhereProveedor = string.Empty;
        string lcWhereAlmacen = string.Empty;
        string lcWhereTallaColor = string.Empty;

        /// <summary>
        /// Builds the whole result in a fixed order: filter strings, table columns, stock and
        /// article data, pending orders, production and transformation, supplier pricing, merging,
        /// then cleanup and formatting. Each stage reads tables filled by earlier ones, so steps
        /// should not be reordered without checking their inputs.
        /// </summary>
        public override DataTable _DataTable()
        {
            tlActuPrecios = true;
            Divisa _Divisa = new Divisa(_lcMonedaDefecto);

            // A configured value of "0" for colour or size is replaced by "4" before any query is
            // built.
            _lcColor = (_lcColor == "0" ? "4" : _lcColor);
            _lcTalla = (_lcTalla == "0" ? "4" : _lcTalla);
            _lbReferPro = _Opcion_Logico("lSoloarticulosconre", false);

            #region Inicializar strings de los where y construir dichos strings
            // Cleared before rebuilding so a filter from a previous run cannot leak into this one.
            lcFiltros = string.Empty;
            lcFiltroPedidos = string.Empty;
            lcWhereArticulo = string.Empty;
            lcWhereProveedor = string.Empty;
            lcWhereAlmacen = string.Empty;
            lcWhereTallaColor = string.Empty;

            lcFiltros = _WhereFiltros();
            lcFiltroPedidos = _WhereFiltroPedidos();
            lcWhereArticulo = _WhereFiltroArticulo();
            lcWhereProveedor = _WhereFiltroProveedor();
            lcWhereAlmacen = _WhereFiltroAlmacen();
            lcWhereTallaColor = _WhereFiltroTallaColor();
            #endregion Inicializar strings de los where y construir dichos strings

            #region Crear columnas en los Datatables

            // Columns are created before any query or Linq step fills or reads the tables.
            _AddColummDatatables();

            #endregion Crear columnas en los Datatables

            #region Operaciones extras para hacer rendimiento del codigo
            // Stock query and the derived inventory values are computed first, ahead of all other
            // loads.
            brinoria.db.DB.SQLExec(_ConstruirQueryStock2(), ref ldtStock2);

            ldtStockInven = CalcularValoresCampos();

            // The purchases and model data are loaded only when the series setting is on;
            // _LinqStockCompras runs right after ldtCompras is loaded.
            if (_lSeries)
            {
                brinoria.db.DB.SQLExec(_ContruirQuery_Compras(), ref ldtCompras);
                _LinqStockCompras();

                brinoria.db.DB.SQLExec(_ContruirQuery_Modelo(), ref ldtModelo);

            }

            // Without per-warehouse stock, articles come from the article query. With it, they
            // come from the per-warehouse tables, optionally including the size/colour table.
            if (!_lStAlm)
            {

                brinoria.db.DB.SQLExec(_ContruirQuery_Articulos(), ref ldtArticulos);
                _LinqArticulos();
            }
            else
            {
                if (_lColor)
                {
                    brinoria.db.DB.SQLExec(_ContruirQuery_StoAlmmm_tyc(), ref ldtStoAlmmmm_tyc);
                }
                brinoria.db.DB.SQLExec(_ContruirQuery_StoAlmmm(), ref ldtStoAlmmmm);

                // The size/colour rows are merged in only when colour is enabled and no
                // size/colour filter was built; otherwise only the base warehouse rows are used.
                // Copy gives ldtArticulos its own rows, separate from ldtStoAlmmmm.
                if (_lColor && string.IsNullOrEmpty(lcWhereTallaColor))
                {
                    DBfunctions.SQLUnionDatatable(ref ldtStoAlmmmm, ldtStoAlmmmm_tyc);

                    ldtArticulos = ldtStoAlmmmm.Copy();
                }
                else
                {
                    ldtArticulos = ldtStoAlmmmm.Copy();
                }
            }

            _LinqStockArticulos();

            // Pending-to-serve and pending-to-receive orders are loaded after the article set is
            // final.
            brinoria.db.DB.SQLExec(_ContruirQuery_PedidosPteServir(), ref ldtPedidosPteServir, 0, false);
            brinoria.db.DB.SQLExec(_ContruirQuery_PedidosPteRecibir(), ref ldtPedidosPteRecibir, 0, false);
            #endregion Operaciones extras para hacer rendimiento del codigo
            #region operaciones de produccion y transformacion
            // Production and transformation data are loaded only when that module flag is on;
            // otherwise these tables stay as they were.
            if (_lProTran)
            {

                brinoria.db.DB.SQLExec(_ContruirQuery_ProduccionSalida(), ref ldtProdSalida);
                brinoria.db.DB.SQLExec(_ContruirQuery_TransformacionEntrada(), ref ldtTransEntrada);


                // When forecasts are used, each production-output and transformation-input row
                // with both values positive has its forecast reduced by the real total. For
                // example, totprevis 10 and total 3 become 7. Rows where either value is zero or
                // negative stay unchanged.
                if (_lUtilizarPrevistas)
                {
                    var ldrArray = ldtProdSalida.Select("total > 0 and totprevis > 0");

                    if (ldrArray.Count() > 0)
                    {
                        foreach (DataRow ldr in ldrArray)
                        {
                            ldr["totprevis"] = Convert.ToDecimal(ldr["totprevis"]) - Convert.ToDecimal(ldr["total"]);
                        }
                    }

                    ldrArray = ldtTransEntrada.Select("total > 0 and totprevis > 0");

                    if (ldrArray.Count() > 0)
                    {
                        foreach (DataRow ldr in ldrArray)
                        {
                            ldr["totprevis"] = Convert.ToDecimal(ldr["totprevis"]) - Convert.ToDecimal(ldr["total"]);
                        }
                    }
                }
                // Production input and transformation output are loaded after the forecast
                // adjustment and are not adjusted themselves.
                brinoria.db.DB.SQLExec(_ContruirQuery_ProduccionEntrada(), ref ldtProdEntrada);
                brinoria.db.DB.SQLExec(_ContruirQuery_TransformacionSalida(), ref ldtTransSalida);


            }
            #endregion operaciones de produccion y transformacion



            #region Información proveedor artículo y último suministro

            brinoria.db.DB.SQLExec(_ContruirQuery_DescPro(), ref ldtDescPro);

            // Pricing mode from the options: 0 uses the last purchase, 1 the best price with cost
            // calculation, and 2 the default supplier data. Any other value loads no reference
            // tables and goes straight to merging.
            int Ultimacompra_Mejor = _Opcion_Entero("nUltimacompraMejor", 0);

            switch (Ultimacompra_Mejor)
            {
                case 0:
                    {
                        brinoria.db.DB.SQLExec(_ContruirQuery_UltimaReferPro1(), ref ldtRef1);
                        
                        brinoria.db.DB.SQLExec(_ContruirQuery_UltimaReferPro2(), ref ldtRef2);
                       
                        _LinqUltimaReferPro();

                        break;
                    }
                case 1:
                    {
                        brinoria.db.DB.SQLExec(_ContruirQuery_MejorReferPro1(), ref ldtRef1);
                        
                        _Calcular_Coste();
                        _LinqMejorReferPro();
                        break;
                    }
                case 2:
                    {
                        brinoria.db.DB.SQLExec(_ContruirQuery_PredetReferPro1(), ref ldtRef1);
                        
                        brinoria.db.DB.SQLExec(_ContruirQuery_PredetReferPro2(), ref ldtRef2);
                        
                        _LinqPredetReferPro(true);
                        break;
                    }
            }
            // Filtering and union run after pricing, followed by the result-field calculation and
            // grouping.
            _LinqWhere();
            _LinqUnion();

            _Calcular_CamposResult();
            _LinqAgruparResultado();
            // Return cost is loaded and applied only when the series setting is off.
            if (!_lSeries)
            {
                brinoria.db.DB.SQLExec(_ContruirQuery_CosteDev(), ref ldtCosteDev);
                _LinqResult();
            }
            #endregion Información proveedor artículo y último suministro

            #region Limpiar datatable de pedidos que no quedan asignados y formatear resultado


            // Rows with nothing to order (pedido zero or negative) are marked deleted.
            // AcceptChanges then removes them, so later Select calls and the sort work only on the
            // remaining rows.
            var _rowsDelete = ldtResult.Select("pedido <= 0");

            foreach (DataRow ldr in _rowsDelete)
            {
                ldr.Delete();
            }

            ldtResult.AcceptChanges();

            // Dates equal to DateTime.MinValue, compared as text, mean no previous purchase and
            // are cleared to null so they show blank.
            string _ldFechaMinima = Convert.ToString(DateTime.MinValue);

            foreach (DataRow ldr in ldtResult.Select("fecha_ult = " + DB.SQLString(_ldFechaMinima) + " "))
            {
                ldr["fecha_ult"] = DBNull.Value;
            }

            ldtResult.AcceptChanges();

            // Sort option 0 sorts by article code, 1 by article name and 2 by supplier name.
            // ToTable then makes a new table in that order. Any other value leaves the sort unset,
            // so the current order is kept.
            int _Ordenar = _Opcion_Entero("nCodigoarticuloNom", 0);
            switch (_Ordenar)
            {
                case 0:
                    ldtResult.DefaultView.Sort = "codigo asc";
                    break;
                case 1:
                    ldtResult.DefaultView.Sort = "nomart asc";
                    break;
                case 2:
                    ldtResult.DefaultView.Sort = "nomprov asc";
                    break;
            }
            
            ldtResult = ldtResult.DefaultView.ToTable();

            
            // Rows with an empty currency get the company's default currency code and name, taken
            // from the Divisa built at the start of the run.
            DataRow[] _drModificarDivisa = ldtResult.Select("moneda = ''");
            for(int x = 0; x < _drModificarDivisa.Length; x++)
            {
                _drModificarDivisa[x]["moneda"] = _lcMonedaDefecto;
                _drModificarDivisa[x]["nommoneda"] = _Divisa._Nombre;
            }

            ldtResult.AcceptChanges();

           

            // The per-unit weight becomes the line weight: peso times pedido, rounded with the
            // weight mask. For example, peso 2.5 with 4 units becomes 10. Rows with zero weight
            // are skipped. The pedido value is read back from its text form with dots replaced by
            // commas.
            var ldrArrayCalcularPeso = ldtResult.Select("peso <> 0");

            for (int x = 0; x < ldrArrayCalcularPeso.Length; x++)
            {

                decimal lcPedido = Convert.ToDecimal(ldrArrayCalcularPeso[x]["pedido"].ToString().Replace(".", ","));
                var peso = Convert.ToDecimal(ldrArrayCalcularPeso[x]["peso"]);
                var resp = FUNCTIONS.redondeo(peso * lcPedido, _Mascara_Peso);
                ldrArrayCalcularPeso[x]["peso"] = resp;
            }

            ldtResult.AcceptChanges();


            // The line total is computed after units, weight and currency are final, and the
            // editable columns are added last, just before the table is returned.
            _CalcularGastoLinea();
            _AddColummEditables();
            DataTable _ldtResult = ldtResult;

            return _ldtResult;
            #endregion Limpiar datatable de pedidos que no quedan asignados y formatear resultado
        }
        /// <summary>
        /// Offers a single row-level button that opens the article.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    { "Articulo", "Ver &artículo"}
                };
            }

            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the article screen for the row's code. It does nothing for a null row or a blank
        /// code.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }
            switch (tcKeyNavigate)
            {
                case "Articulo":
                    {
                        string _Codigo = Convert.ToString(trRow["codigo"]);

                        if (!string.IsNullOrWhiteSpace(_Codigo))
                        {
                            _Navegar(Pantalla.Articulo, new System.Collections.Generic.List<string>() { _Codigo });
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Handles the two check-button actions. An early return skips the call to
        /// base._NavigateChecks, while a completed branch falls through to it.
        /// </summary>
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            switch (tcKeyNavigate)
            {
                // Order generation first warns about checked rows in the original results that
                // lack a supplier or currency, which are not transferred, and then about checked
                // rows priced at zero. Answering No to either warning stops without generating
                // anything.
                case "Ge_Pedido":
                    if (trRowList.Length > 0)
                    {
                        var trRowList_SInformacion = _ResultadoOriginal.Select("not CheckSelec is null AND CheckSelec = 1 AND (proveedor = '' OR moneda = '')");
                        if (trRowList_SInformacion.Length > 0)
                        {
                            DialogResult loDlgResult = FUNCTIONS._MessageBox(
                                "Existen registros seleccionados sin asignar proveedor y/o divisa."
                                + Environment.NewLine
                                + "Estos registros no serán traspasados ¿Desea continuar?",
                                "Reiniciar datos",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (loDlgResult == DialogResult.No)
                            {
                                return;
                            }
                        }
                        trRowList_SInformacion = _ResultadoOriginal.Select("not CheckSelec is null AND CheckSelec = 1 AND pcompra = 0");
                        if (trRowList_SInformacion.Length > 0)
                        {
                            DialogResult loDlgResult = FUNCTIONS._MessageBox(
                                "Existen líneas sin precio asignado. "
                                + Environment.NewLine
                                + "Puede modificar los pedidos generados para completar la información. ¿Desea continuar?",
                                "Reiniciar datos",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (loDlgResult == DialogResult.No)
                            {
                                return;
                            }
                        }


                        gridViewList _GridViewList;
                        int _lnDocGenerados = 0;
                        // Orders are generated only when the results grid control is found.
                        // Otherwise the count stays 0 and no message or refresh follows.
                        if ((_GridViewList = (gridViewList)this._FormListadoResultados._FindControl("gridViewList1")) != null)
                        {
                            _lnDocGenerados = _GenPedidos();


                        }

                        // The message uses the singular wording for exactly one order, and the
                        // listing is refreshed only when at least one order was created.
                        if (_lnDocGenerados > 0)
                        {
                            if (_lnDocGenerados == 1)
                            {
                                FUNCTIONS._MessageBox("Se generó 1 pedido de compra.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                FUNCTIONS._MessageBox("Se han generado " + _lnDocGenerados.ToString() + " pedidos de compra.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            /*Muestro los registros generados*/
                            _FormListadoResultados._ImprimirExportarRefreshListado();
                        }
                    }
                    break;

                // Mass supplier change works only when the original results have rows. Otherwise
                // it returns early without calling the base method.
                case "ModificacionMasiva":
                    if (_ResultadoOriginal.Rows.Count > 0)
                    {
                        frmAsignarProveedor loForm = new frmAsignarProveedor(trRowList);
                        loForm._ShowDialog();
                        // The change is applied only if the dialog was accepted with a non-empty
                        // supplier code. The dialog's update-prices choice is stored and also
                        // passed on.
                        if (loForm._Aceptar && !string.IsNullOrEmpty(loForm._cCodProv))
                        {
                            tlActuPrecios = loForm._Actualizar;
                            this.ActualizacionProveedor(loForm._cCodProv, loForm._Actualizar, trRowList);
                            
                        }                        
                        loForm.Close();                        
                    }
                    else
                    {
                        return;
                    }
                    break;
            }
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }
        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    { "ModificacionMasiva", "Modificación masiva de proveedores" },
                    { "Ge_Pedido", "Generar pedidos de compras" }
                };
            }
        }
        #region Sobreescritura funciones editores celdas
        /// <summary>
        /// Adds a column name to the pending-edit list unless it is already there, so each name
        /// appears once.
        /// </summary>
        private void anadirColModificada(string tcColumna)
        {

            if (!_lstColPendientesGuardar.Contains(tcColumna))
            {

                _lstColPendientesGuardar.Add(tcColumna);
            }
        }

        /// <summary>
        /// Removes a column name from the pending-edit list if present; absent names are ignored.
        /// </summary>
        private void quitarColModificada(string tcColumna){
            if(_lstColPendientesGuardar.Contains(tcColumna)) {

                    _lstColPendientesGuardar.Remove(tcColumna);
            }
        }

        private string _cValorActualProveedor = string.Empty;

        #endregion Sobreescritura funciones editores celdas
        #endregion funciones
        #region campos similares a los de la funcion _ModifcarMasivamente
        /// <summary>
        /// Grid columns that stay read-only, including the selection check column.
        /// </summary>
        System.Collections.Generic.List<string> _lstColumnasFijas = new System.Collections.Generic.List<string>()
        {
            "CheckSelec",
            "codigo",
            "nomart",
            "talla",
            "color",
            "nomprov",
            "nommoneda",
            "gasto",
            "almacen",
            "stock",
            "penserv",
            "penreb",
            "prod",
            "pteprod",
            "trans",
            "ptetrans",
            "prevision",
            "previsiont",
            "sv",
            "minimo",
            "maximo",
            "fecha_ult"
        };

        /// <summary>
        /// Grid columns the user may edit: quantities, supplier, price, discounts and currency.
        /// </summary>
        System.Collections.Generic.List<string> _lstColumnasEditables = new System.Collections.Generic.List<string>()
        {
            "unicaja",
            "pedido",
            "peso",
            "proveedor",
            "pcompra",
            "dto1",
            "dto2",
            "dto4",
            "dto5",
            "dto6",
            "dto7",
            "moneda"
        };
        
        Dictionary<string, ewMascara> _dictMascaraImporte = new Dictionary<string, ewMascara>();
        Dictionary<string, string> _dictColumnasEditables = new Dictionary<string, string>();
        protected Dictionary<string, string> _ListDescripcionColumnas = new Dictionary<string, string>();
        #endregion
        /// <summary>
        /// Applies a new supplier to each given row with a progress bar. For each row it gets
        /// recalculated values from AplicarActualizacionMasivaPrecios and writes them into the
        /// grid. The tlActuPrecios parameter here shadows the field of the same name. If the grid
        /// or its proveedor column is missing, no row is touched, but the progress bar is still
        /// closed.
        /// </summary>
        private void ActualizacionProveedor(string tcProveedor, bool tlActuPrecios, DataRow[] tdrLineas)
        {
            int lnColumnIndexProveedor;

            brinoria.formul.Forms.frmProgreso loBar = new brinoria.formul.Forms.frmProgreso();
            loBar._ValorMaximo = tdrLineas.Count();
            loBar._Show();
            gridViewList gridViewList = (gridViewList)this._FormListadoResultados._FindControl("gridViewList1");
            if (gridViewList != null && gridViewList.Columns.Contains("proveedor"))
            {
                /*Obtiene el indice del proveedor*/
                lnColumnIndexProveedor = gridViewList.Columns["proveedor"].Index;

                foreach (DataRow ldr in tdrLineas)
                {
                    /*Guardo el valor informado de unidades para poder actualizar las unidades del articulo-proveedor*/
                    var lcCodProv = ldr["proveedor"].ToString();
                    var lcCodigo = ldr["codigo"].ToString();
                    var lcUnidades = tcProveedor;
                    decimal ldUnidades = Convert.ToDecimal(ldr["pedido"]);
                    // The row's _ids50 value is used as the grid row index when writing the values
                    // back.
                    int lids_50 = Convert.ToInt32(ldr["_ids50"]);
                    Dictionary<string, decimal> DicResultados = AplicarActualizacionMasivaPrecios(lcUnidades, lcCodigo, ldUnidades, tlActuPrecios, gridViewList, lids_50);
                    
                    RefreshValueGridCampos(
                        toGridViewList: gridViewList,
                        tnNuevoValor: lcUnidades,
                        tnColumnIndexModificar: lnColumnIndexProveedor,
                        dicCamposEditar: DicResultados,
                        tlActuPrecios: tlActuPrecios,
                        tnIds50: lids_50);
                    loBar._PerformStep();
                }
            }
            loBar.Close();
        }
        /// <summary>
        /// Writes the new text value into the given column of grid row tnIds50. When price updating
        /// is on, it also writes each recalculated value into the column named by its key. tnIds50
        /// must be a valid grid row index and every key must be an existing column name.
        /// </summary>
        private void RefreshValueGridCampos(gridViewList toGridViewList, string tnNuevoValor, int tnColumnIndexModificar, Dictionary<string, decimal> dicCamposEditar, bool tlActuPrecios, int tnIds50)
        {
            toGridViewList.Rows[tnIds50].Cells[tnColumnIndexModificar].Value = tnNuevoValor;
            if (tlActuPrecios)
            {
                foreach (KeyValuePair<string, decimal> dic in dicCamposEditar)
                {
                    toGridViewList.Rows[tnIds50].Cells[dic.Key].Value = dic.Value;
                }
            }
        }
        
        /// <summary>
        /// Same write-back as RefreshValueGridCampos for a decimal new value: the value goes into
        /// the given column, and the recalculated fields are copied only when price updating is on.
        /// </summary>
        private void RefreshValueGridCamposDecimal(gridViewList toGridViewList, decimal tcNuevoValor, int tnColumnIndexModificar, Dictionary<string, decimal> dicCamposEditar, bool tlActuPrecios, int tnIds50)
        {
            toGridViewList.Rows[tnIds50].Cells[tnColumnIndexModificar].Value = tcNuevoValor;
            if (tlActuPrecios)
            {
                foreach (KeyValuePair<string, decimal> dic in dicCamposEditar)
                {
                    toGridViewList.Rows[tnIds50].Cells[dic.Key].Value = dic.Value;
                }
            }
        }
        
    }
}
