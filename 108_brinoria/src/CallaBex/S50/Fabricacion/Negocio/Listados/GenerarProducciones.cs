/*
 * Builds the list of articles to produce and lets the user turn the checked rows into production
 * delivery notes. `_DataTable` reads configuration flags and filter options, runs a fixed series
 * of queries into the `ldt…` tables, and merges and groups them into `ldtResult`. It then drops
 * rows with nothing to order, sorts, fills default currency and total weight, and returns the
 * table. Captions, report columns and display masks are derived from the same configuration flags.
 * `_Valid` must run before `_DataTable`, because it captures the option combos that `_DataTable`
 * reads for ordering. The grid refresh helpers write provider and price values straight into grid
 * rows, addressed by each row's `_ids50` value.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.ewbase;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.interficies;
using Object = System.Object;
using brinoria.formul;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public partial class GenerarProducciones : brinoria.listados.Clases.Listados
    {

        /// <summary>
        /// Set in `_DataTable` from the option `lSoloarticulostipoe`. When true,
        /// `_ObtenerDatosEscandallo` runs between the union and the result calculation.
        /// </summary>
        bool _lbEscandallo;
        /// <summary>
        /// Switched to true at the start of every `_DataTable` run. `ActualizacionProveedor` and
        /// the refresh helpers take a parameter of the same name, which hides this field inside
        /// them.
        /// </summary>
        bool tlActuPrecios = false;

        /// <summary>
        /// These default instances are replaced by the form's own controls in `_Valid` and
        /// `_SetDefaultValues`; until then they are not bound to any screen control.
        /// </summary>
        private ewcombobox loCmbAsignarPro = new ewcombobox();
        private ewcombobox loCmbStock = new ewcombobox();
        private ewcombobox loCmbUnidPedir = new ewcombobox();
        private ewcombobox loCmbOrdenar = new ewcombobox();
        private txtAlmacen loCmbAlmacen = new txtAlmacen();
        private txtProveed loCmbProveedor = new txtProveed();

        /// <summary>
        /// Global settings are read once, when the instance is constructed, so later changes to
        /// these globals are not seen by an existing instance.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _lcMonedaDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// Kept as strings. `_DataTable` overwrites a value of "0" with "4" in both `_lcColor` and
        /// `_lcTalla`, and that change stays in the field for later runs.
        /// </summary>
        private string _lcColor = Convert.ToString(EW_GLOBAL._GetVariable("wn_Color"));
        private string _lcTalla = Convert.ToString(EW_GLOBAL._GetVariable("wn_Talla"));
        private string _lcAlmacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));


        private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digitos"));
        private bool _lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        /// <summary>
        /// `_lSeries` selects between two paths in `_DataTable`: with it, purchases and model
        /// queries run; without it, the cost query and `_LinqResult` run instead.
        /// </summary>
        private bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        /// <summary>
        /// `_lStAlm` decides whether article rows come from the article query or from the
        /// per-warehouse stock tables, and whether the `almacen` report column is kept.
        /// </summary>
        private bool _lStAlm = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm"));
        private bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// Only when `_lProTran` is true are the production and transformation tables queried in
        /// `_DataTable`.
        /// </summary>
        private bool _lProTran = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran"));
        private bool _lewProduc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ewproduc"));
        private bool _lModif_Produc_Stock_Detalle = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modif_produc_stock_detalle"));
        private bool _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private bool _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        /// <summary>
        /// The global is cast to `LotesConfig` before its flag is read, so a value of another type
        /// throws `InvalidCastException`, and a null value throws on member access.
        /// </summary>
        private bool _lUsaLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        private bool _llUtilizarFormulas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_proform"));
        /// <summary>
        /// Controls both the adjustment of `totprevis` in `_DataTable` and whether the two
        /// prevision columns stay in the report.
        /// </summary>
        private bool _lUtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));

        private DateTime? ldFechaDesde = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime? ldFechaHasta = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        private List<string> _lstColPendientesGuardar = new List<string>();
        /// <summary>
        /// Read with `Convert.ToInt16`, so a stored value above 32767 throws `OverflowException`
        /// during construction, before being widened to `Int32`.
        /// </summary>
        protected Int32 NumeroDeColumnasDeDto = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_cAlbDtos"));

        /// <summary>
        /// Intermediate tables filled by `DB.SQLExec` and the Linq steps in `_DataTable`;
        /// `ldtResult` is the table finally returned and shown.
        /// </summary>
        private DataTable ldtStock, ldtStock2, ldtStockInven, ldtCompras, ldtModelo, ldtArticulos, ldtStoAlmmmm_tyc, ldtStoAlmmmm,
                            ldtPedidosPteServir, ldtPedidosPteRecibir, ldtProdSalida, ldtProdEntrada, ldtTransSalida, ldtTransEntrada,
                            ldtDescPro, ldtRef1, ldtRef2, ldtReferPro, ldtResult, ldtCosteDev;
        private string lcFiltros = string.Empty;
        private string lcFiltroPedidos = string.Empty;
        private string lcWhereArticulo = string.Empty;
        private string lcWhereProveedor = string.Empty;
        private string lcWhereAlmacen = string.Empty;
        private string lcWhereTallaColor = string.Empty;
        private decimal ldValorActualCelda;
        /// <summary>
        /// Column masks for amounts, keyed by name; filled elsewhere.
        /// </summary>
        private Dictionary<string, ewMascara> _dictMascaraImporte = new Dictionary<string, ewMascara>();
        /// <summary>
        /// Editable column names passed to the cell evaluator, so those cells can be painted
        /// differently.
        /// </summary>
        private Dictionary<string, string> _dictColumnasEditables = new Dictionary<string, string>();
        /// <summary>
        /// Caption cache rebuilt on every `_SetColumnCaptions` call, keyed by result column name.
        /// </summary>
        protected Dictionary<string, string> _ListDescripcionColumnas = new Dictionary<string, string>();

        /// <summary>
        /// Names of the columns that are not edited in the grid, in display order, including the
        /// selection checkbox column.
        /// </summary>
        private List<string> _lstColumnasFijas = new List<string>
        { "CheckSelec","codigo", "nomart", "talla", "color", "nomprov", "nommoneda", "gasto",
          "almacen", "stock", "penserv", "penreb", "prod", "pteprod", "trans", "ptetrans", "prevision", "previsiont", "sv", "minimo", "maximo", "fecha_ult"
        };

        /// <summary>
        /// Names of the columns the user may edit: units, boxes, weight, provider, price, the six
        /// discounts and currency.
        /// </summary>
        private List<string> _lstColumnasEditables = new List<string> { "unicaja", "pedido", "peso", "proveedor", "pcompra", "dto1", "dto2", "dto4", "dto5", "dto6", "dto7", "moneda" };
        private string _cValorActualProveedor = string.Empty;


        /// <summary>
        /// `_Pantalla` identifies this listing screen to the base `Listados` class.
        /// </summary>
        public GenerarProducciones()
        {
            _Pantalla = "GEN_PROD";
        }

        /// <summary>
        /// Every time a non-null results form is assigned, its `Shown` event is hooked to
        /// `_FormListadoResultados_Shown`.
        /// </summary>
        public override FormListadoResultados _FormListadoResultados
        {
            get { return base._FormListadoResultados; }
            set
            {
                base._FormListadoResultados = value;
                if (_FormListadoResultados != null)
                    {
                    _FormListadoResultados.Shown += _FormListadoResultados_Shown;
                    }
            }
        }

        public override IEvaluadorCelda _GetEvaluadorCeldaPersonalizado()
        {
            //enviamos las columnas editables en el constructor de la clase, para que pinte de un color diferente del resto
            List<string> lstEditableColumns = new List<string>();
            foreach (KeyValuePair<string, string> oItem in _dictColumnasEditables)
            {
                lstEditableColumns.Add(Convert.ToString(oItem.Key));
            }


            // The evaluator is built from `_dictColumnasEditables` itself, not from the local list
            // built above.
            return new EvalCeldaPersModificar(this, _dictColumnasEditables);
        }

        /// <summary>
        /// The incoming `tldTranslate` argument is not used. The fixed Spanish caption map below is
        /// always what reaches the base class.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>();
            ldTranslate = new Dictionary<string, string>
            {
                {"unicaja", "Cajas"},{"pedido", "Unidades"},
                {"peso", "Peso"},{"codigo", "Artículo"},
                {"nomart", "Definición"},{"talla", "Talla"},
                {"color", "Color"},{"proveedor", "Proveedor" },
                {"nomprov", "Nombre"},{"pcompra", "Precio"},
                {"moneda", "Divisa"},{"nommoneda", "Nombre divisa"},
                {"dto1", "Dto. 1"},{"dto2", "Dto. 2"},
                {"dto4", "Dto. 3"},{"dto5", "Dto. 4"},
                {"dto6", "Dto. 5"},{"dto7", "Dto. 6"},
                {"gasto", "Total"},{"almacen", "Almacén stock"},
                {"stock", "Stock"},{"penserv", "Pdte. servir"},
                {"penreb", "Pdte. recibir"},{"pteprod", "Pdte. producir"},
                {"ptetrans", "Pdte. transformar"},{"prevision", "Prev.comp.producción"},
                {"previsiont", "Prev.comp.transformación"},{"sv", "Stock virtual"},
                {"minimo", "Mínimo"},{"maximo", "Máximo"},
                {"fecha_ult", "Fecha ult. compra"}
            };
            // Clearing first is needed because `Dictionary.Add` throws on a duplicate key, and
            // this method can run more than once on the same instance.
            _ListDescripcionColumnas.Clear();


            foreach (KeyValuePair<string, string> item in ldTranslate)
            {
                _ListDescripcionColumnas.Add(item.Key, item.Value);
            }
            base._SetColumnCaptions(ldTranslate);

         

        }

        /// <summary>
        /// A new list is built on each get, so flag changes between reads are reflected. For
        /// example, with colour off and previsions off, `talla`, `color`, `prevision` and
        /// `previsiont` are dropped, leaving 14 columns. `prod` and `trans` are removed in every
        /// case.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> loToRet = new List<string>
                    { "unicaja", "pedido", "peso", "codigo", "nomart", "talla", "color", "stock", "penserv", "penreb", "prod", "pteprod", "trans", "ptetrans", "prevision", "previsiont", "sv", "minimo", "maximo", "fecha_ult" };
                if (!_lCajas) loToRet.Remove("unicaja");
                if (!_llPeso) loToRet.Remove("peso");
                if (!_lColor)
                {
                    loToRet.Remove("talla");
                    loToRet.Remove("color");
                }
                if (NumeroDeColumnasDeDto < 6) loToRet.Remove("dto7");
                if (NumeroDeColumnasDeDto < 5) loToRet.Remove("dto6");
                if (NumeroDeColumnasDeDto < 4) loToRet.Remove("dto5");
                if (NumeroDeColumnasDeDto < 3) loToRet.Remove("dto4");
                if (NumeroDeColumnasDeDto < 2) loToRet.Remove("dto2");
                if (NumeroDeColumnasDeDto < 1) loToRet.Remove("dto1");
                if (!_lStAlm) loToRet.Remove("almacen");
                if (!_lUtilizarPrevistas)
                {
                    loToRet.Remove("prevision");
                    loToRet.Remove("previsiont");
                }
                loToRet.Remove("prod");
                loToRet.Remove("trans");
                
                return loToRet;
            }
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            var roResultados = _Resultados;
        }

        /// <summary>
        /// Binds the option and filter controls the form passes in and sets their defaults. Only
        /// keys present in the dictionaries are touched.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            if (toControlsOpciones.ContainsKey("txtAlmacen"))
            {
                // The warehouse control starts on the global default warehouse, with browser and
                // maintenance buttons hidden.
                loCmbAlmacen = (txtAlmacen)toControlsOpciones["txtAlmacen"];
                loCmbAlmacen._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
                loCmbAlmacen._Mostrar_Browser = false;
                loCmbAlmacen._Mostrar_Mante = false;
                loCmbAlmacen._MultiCampos = "codigo, nombre";
                loCmbAlmacen._Ancho_Despleg_Combo = 340;
            }

            if (toControlsOpciones.ContainsKey("txtProveed"))
            {
                // The provider control starts empty, so no provider is preselected.
                loCmbProveedor = (txtProveed)toControlsOpciones["txtProveed"];
                loCmbProveedor._Codigo = "";
                loCmbProveedor._Mostrar_Browser = false;
                loCmbProveedor._Mostrar_Mante = false;
                loCmbProveedor._MultiCampos = "codigo, nombre";
                loCmbProveedor._Ancho_Despleg_Combo = 400;
            }

            if (toControlsFiltros.ContainsKey("txtNumeroDocDesdeHasta"))
            {
                // The document range filter is set to sales orders, with browser and maintenance
                // buttons shown.
                var loden = (txtNumeroDocDesdeHasta)toControlsFiltros["txtNumeroDocDesdeHasta"];
                loden._TipoDocumento = eTipoDocumento.PedidoVenta;
                loden._Mostrar_Browser = true;
                loden._Mostrar_Mante = true;

            }
            // The checkbox is checked by default. Its value is read back in `_DataTable` as
            // `lSoloarticulostipoe` and drives `_lbEscandallo`.
            if (toControlsOpciones.ContainsKey("chSoloarticulostipoe"))
            {
                (toControlsOpciones["chSoloarticulostipoe"] as ewcheckbox).Checked = true;
            }

            List<string> lstToRet = new List<string>();
            lstToRet.Add("");
            lstToRet.Add("Ultima compra");
            lstToRet.Add("Mejor precio");
            lstToRet.Add("Predeterminado");
        }


        /// <summary>
        /// Adds a `Mascara` entry to each known column's `ExtendedProperties`: units, boxes,
        /// weight, prices/discounts and total. `ExtendedProperties.Add` throws if the key already
        /// exists, so this must run once per results table.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null) return;
            foreach (DataColumn loColumn in _Resultados.Columns)
            {
                switch (loColumn.ColumnName.ToString().Trim())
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
                        loColumn.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "unicaja":
                        loColumn.ExtendedProperties.Add("Mascara", _Mascara_Cajas);
                        break;
                    case "peso":
                        loColumn.ExtendedProperties.Add("Mascara", _Mascara_Peso);
                        break;
                    case "pcompra":
                    case "dto1":
                    case "dto2":
                    case "dto4":
                    case "dto5":
                    case "dto6":
                    case "dto7":
                        loColumn.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        break;
                    case "gasto":
                        loColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;

                }
            }
            
            base._SetColumnMasks();
        }


        /// <summary>
        /// Report layout file used when this listing is printed.
        /// </summary>
        public override string _ReportFile
        {
            get { return "GeneradorPedidoCompra.report"; }
        }

        /// <summary>
        /// Captures the stock, units-to-order and ordering combos from the option controls so
        /// `_DataTable` can read them. It always returns true, so it never blocks the run.
        /// </summary>
        public override bool _Valid()
        {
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
        /// Assembles `ldtResult`. The steps run in a fixed order: build filters, add columns,
        /// stock, purchases and models, articles, orders, production and transformation,
        /// descriptions, merge, optional escandallo, calculation and grouping, cost.
        /// Post-processing then deletes, sorts, fills currency and weight, and computes totals.
        /// </summary>
        public override DataTable _DataTable()
        {
            //Cambio para la version 70 para hacer uso de la funcion actualiza precios.
            tlActuPrecios = true;
            // Holds the default currency, whose name later fills rows that came back with an empty
            // `moneda`.
            Divisa loDivisaCabecera = new Divisa(_lcMonedaDefecto);
            _lcColor = _lcColor == "0" ? "4" : _lcColor;
            _lcTalla = _lcTalla == "0" ? "4" : _lcTalla;
            _lbEscandallo = _Opcion_Logico("lSoloarticulostipoe");

            // The filter strings are rebuilt from the current screen values on each run, before
            // any query is executed.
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


            // Result columns are added before any query runs, so the steps that follow can write
            // into them.
            _AddColummDatatables();

            // Stock is queried first and then processed by `CalcularValoresCampos` into
            // `ldtStockInven`.
            DB.SQLExec(_ConstruirQueryStock2(), ref ldtStock2, 0, false);


            ldtStockInven = CalcularValoresCampos();

            if (_lSeries)
            {
                DB.SQLExec(_ContruirQuery_Compras(), ref ldtCompras);
                this._LinqStockCompras();
            }

            if (_lSeries)
            {
                DB.SQLExec(_ContruirQuery_Modelo(), ref ldtModelo);
            }


            // Without per-warehouse stock, articles come from their own query. With it, articles
            // are a copy of the warehouse stock table.
            if (!_lStAlm)
            {
                DB.SQLExec(_ContruirQuery_Articulos(), ref ldtArticulos);
                this._LinqArticulos();
            }
            else
            {
                if (_lColor)
                {
                    DB.SQLExec(_ContruirQuery_StoAlmmm_tyc(), ref ldtStoAlmmmm_tyc);
                }
                DB.SQLExec(_ContruirQuery_StoAlmmm(), ref ldtStoAlmmmm);


                // Rows from the talla/colour warehouse stock table are unioned in only when colour
                // is enabled and no talla/colour filter was built. Otherwise `ldtStoAlmmmm` is
                // copied alone. When colour is off, `ldtStoAlmmmm_tyc` is never queried.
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
            this._LinqStockArticulos();

            DB.SQLExec(_ContruirQuery_PedidosPteServir(), ref ldtPedidosPteServir);            
            DB.SQLExec(_ContruirQuery_PedidosPteRecibir(), ref ldtPedidosPteRecibir);            

            if (_lProTran)
            {
                DB.SQLExec(_ContruirQuery_ProduccionSalida(), ref ldtProdSalida);                
                DB.SQLExec(_ContruirQuery_TransformacionEntrada(), ref ldtTransEntrada);                                

                // For rows where both values are positive, `total` is subtracted from `totprevis`.
                // For example, `totprevis` 10 and `total` 4 become 6, while 3 and 5 give -2. Rows
                // with either value at zero or below are left unchanged.
                if (_lUtilizarPrevistas)
                {
                    DataRow[] ldr;
                    ldr = ldtProdSalida.Select("total > 0 and totprevis > 0");
                    if (ldr.Count() > 0)
                    {
                        foreach (DataRow oRow in ldr)
                        {
                            oRow["totprevis"] = (Convert.ToDecimal(oRow["totprevis"]) - Convert.ToDecimal(oRow["total"]));
                        }
                    }

                    ldr = ldtTransEntrada.Select("total > 0 and totprevis > 0");
                    if (ldr.Count() > 0)
                    {
                        foreach (DataRow oRow in ldr)
                        {
                            oRow["totprevis"] = (Convert.ToDecimal(oRow["totprevis"]) - Convert.ToDecimal(oRow["total"]));
                        }
                    }
                }
                // The production input and transformation output queries run after the adjustment
                // above, so their tables are not affected by it.
                DB.SQLExec(_ContruirQuery_ProduccionEntrada(), ref ldtProdEntrada);                
                DB.SQLExec(_ContruirQuery_TransformacionSalida(), ref ldtTransSalida);                
            }            
            DB.SQLExec(_ContruirQuery_DescPro(), ref ldtDescPro);

            // These calls run in this order, each working on tables filled above.
            // `_Calcular_CamposResult` and `_LinqAgruparResultado` come after the optional
            // escandallo step.
            this._LinqWhere();
            this._LinqUnion();
            if(_lbEscandallo)
                _ObtenerDatosEscandallo();

            _Calcular_CamposResult();
            this._LinqAgruparResultado();
            // The cost query and `_LinqResult` run only without series, the opposite case of the
            // purchases branch above.
            if (!_lSeries)
            {
                DB.SQLExec(_ContruirQuery_CosteDev(), ref ldtCosteDev);
                this._LinqResult();
            }

            // Articles whose computed quantity to order is zero or negative are removed. `Select`
            // returns a snapshot array, so deleting while looping over it is allowed, and
            // `AcceptChanges` then commits the deletions.
            foreach (DataRow oRow in ldtResult.Select("pedido <= 0"))
            {
                oRow.Delete();
            }
            ldtResult.AcceptChanges();

            // `DateTime.MinValue` is turned into text and compared with `fecha_ult`. Matching rows
            // get `DBNull`, so no placeholder date is shown as the last purchase.
            string ldCero = Convert.ToString(DateTime.MinValue);
            foreach (var oRow in ldtResult.Select("fecha_ult = " + DB.SQLString(ldCero) + " "))
            {
                oRow["fecha_ult"] = DBNull.Value;
            }
            ldtResult.AcceptChanges();

            // Index 0 sorts by article code and 1 by description; any other index keeps the
            // current view order. `ToTable` materialises the view, so the rows of `ldtResult`
            // really are in the chosen order.
            int i = loCmbOrdenar.SelectedIndex;
            switch (i)
            {
                case 0:
                    ldtResult.DefaultView.Sort = "codigo asc";
                    break;
                case 1:
                    ldtResult.DefaultView.Sort = "nomart asc";
                    break;
            }
            ldtResult = ldtResult.DefaultView.ToTable();

            // Rows without a currency get the default currency code and its name.
            var rows = ldtResult.Select("moneda = ''");

            for (int j = 0; j < rows.Length; j++)
            {
                rows[j]["moneda"] = _lcMonedaDefecto;
                rows[j]["nommoneda"] = loDivisaCabecera._Nombre;
            }
            ldtResult.AcceptChanges();

            // `peso` arrives per unit and is turned into line weight: unit weight times `pedido`,
            // rounded with the weight mask. For example, 0.5 with `pedido` 12 gives 6. Rows with
            // weight 0 are skipped.
            var rrows = ldtResult.Select("peso <> 0");

            for (int j = 0; j < rrows.Length; j++)
            {
                decimal ldUnidades = Convert.ToDecimal(rrows[j]["pedido"].ToString().Replace(".", ","));
                decimal pesoUnidad = FUNCTIONS.redondeo(Convert.ToDecimal(rrows[j]["peso"]) * ldUnidades, _Mascara_Peso);
                rrows[j]["peso"] = pesoUnidad;

            }
            ldtResult.AcceptChanges();

            // Totals are computed only after currency and weight are final. The editable columns
            // are added next, and document columns are removed before the table is returned.
            _CalcularGastoLinea();
            _AddColummEditables();
            _DeleteColumnsDocumento();


            return ldtResult;
        }

        /// <summary>
        /// Adds one navigation button, for the article of the current row.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get { return new Dictionary<string, string>() { { "Articulo", "Ver &artículo" } }; }
            set { base._NavigateButtons = value; }
        }

        /// <summary>
        /// Opens the article screen for the row's `codigo`. A null row or a blank code does
        /// nothing.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;

            if (tcKeyNavigate == "Articulo")
            {
                string tcEmpresaEdt = Convert.ToString(trRow["codigo"]);
                if (string.IsNullOrWhiteSpace(tcEmpresaEdt) == false)
                {
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.Articulo, new List<string> { tcEmpresaEdt });
                }
            }
        }
        /// <summary>
        /// Handles the check-button action: it runs only for `Ge_Produccion` with at least one
        /// checked row, and only if the grid control is found. When at least one note is generated,
        /// the count is reported (singular message for exactly 1) and the results form is closed.
        /// The base handler runs in every case, including after the close.
        /// </summary>
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            if (tcKeyNavigate == "Ge_Produccion" && trRowList.Length > 0)
            {
                int lnGenerados = 0;
                if (_FormListadoResultados._FindControl("gridViewList1") is gridViewList loGrid)
                {
                    lnGenerados = _GenProduccion();
                }
                if (lnGenerados > 0)
                {
                    if (lnGenerados == 1)
                        brinoria.functions.FUNCTIONS._MessageBox("Se generó 1 albarán de producción.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        brinoria.functions.FUNCTIONS._MessageBox("Se han generado " + lnGenerados.ToString() + " albarán de producción..", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    _FormListadoResultados.Close();
                }
            }
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }

        /// <summary>
        /// Defines the single check-row action, which generates production delivery notes.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                return new Dictionary<string, string>() { { "Ge_Produccion", "Generar albaranes de producción" } };
            }
        }

        /// <summary>
        /// Agregamos las columnas modificadas en la lista, para que si se aplican cambios después, 
        /// determinar si se guarda todos los registros o solo los que tiene las celdas modificadas.
        /// </summary>
        /// <param name="tcColumna"></param>
        private void anadirColModificada(string tcColumna)
        {
            // The guard keeps each column name in the pending list at most once.
            if (!_lstColPendientesGuardar.Contains(tcColumna))
            {
                _lstColPendientesGuardar.Add(tcColumna);
            }
        }

        /// <summary>
        /// Elimina el codigo de columna si esta en la lista, 
        /// para llevar un control de las columnas que tiene pendiente guardar
        /// </summary>
        /// <param name="tcColumna"></param>
        private void quitarColModificada(string tcColumna)
        {
            // Because `anadirColModificada` never adds duplicates, one `Remove` is enough to clear
            // the name completely.
            if (_lstColPendientesGuardar.Contains(tcColumna))
            {
                _lstColPendientesGuardar.Remove(tcColumna);
            }
        }


        /// <summary>
        /// Applies a provider to each given line. For each line it reads code, units and `_ids50`,
        /// asks `AplicarActualizacionMasivaPrecios` for new field values, then writes them into the
        /// grid, advancing the progress bar per line. The progress window's maximum is the line
        /// count.
        /// </summary>
        private void ActualizacionProveedor(string tcProveedor, bool tlActuPrecios, DataRow[] tdrLineas)
        {
            frmProgreso loForm = new frmProgreso();
            loForm._ValorMaximo = tdrLineas.Count();
            loForm._Show();
            // If the grid or its `proveedor` column is missing, no line is processed, and the
            // progress window is shown and closed without steps.
            if (_FormListadoResultados._FindControl("gridViewList1") is gridViewList loDgv && loDgv.Columns.Contains("proveedor"))
            {
                int lnColumnIndexModificar = loDgv.Columns["proveedor"].Index;
                foreach (DataRow rbLinea in tdrLineas)
                {
                    string lcArticuloSelec = rbLinea["codigo"].ToString();
                    string lcProveedorSelec = tcProveedor;
                    decimal lnUnidadesSelec = Convert.ToDecimal(rbLinea["pedido"]);
                    // `_ids50` is used directly as the grid row index, so it must equal the row's
                    // position in the grid.
                    int lnId50ConteoFilas = Convert.ToInt32(rbLinea["_ids50"]);
                    Dictionary<string, decimal> dicCamposEditar = AplicarActualizacionMasivaPrecios(lcProveedorSelec, lcArticuloSelec, lnUnidadesSelec, tlActuPrecios, loDgv, lnId50ConteoFilas);


                    RefreshValueGridCampos(loDgv, lcProveedorSelec, lnColumnIndexModificar, dicCamposEditar, tlActuPrecios, lnId50ConteoFilas);

                    loForm._PerformStep();
                }
            }
            // The progress window is closed whether or not any line was processed.
            loForm.Close();
        }

        /// <summary>
        /// Writes the provider code into the given column of row `tnIds50`. When `tlActuPrecios` is
        /// true, each dictionary entry is also written into the cell named by its key, such as
        /// price, discounts or currency.
        /// </summary>
        private void RefreshValueGridCampos(gridViewList toGridViewList, string tnNuevoValor, int tnColumnIndexModificar, Dictionary<string, decimal> dicCamposEditar, bool tlActuPrecios, int tnIds50)
        {
            //Modificamos el valor en concreto pasado como parametro en la columna de la fila 50
                toGridViewList.Rows[tnIds50].Cells[tnColumnIndexModificar].Value = tnNuevoValor;

            if (tlActuPrecios)  //editables precio de compra, dtop1-7 y divisa
            {
                //Me recorro el diccionario añadiendo los datos actualizados por columna
                foreach (KeyValuePair<string, decimal> kvp in dicCamposEditar)
                {
                    toGridViewList.Rows[tnIds50].Cells[kvp.Key].Value = kvp.Value;
                }
            }
        }

        /// <summary>
        /// Same as `RefreshValueGridCampos`, but the value written into the chosen column is a
        /// decimal, for numeric columns such as units or weight.
        /// </summary>
        private void RefreshValueGridCamposDecimal(gridViewList toGridViewList, decimal tcNuevoValor, int tnColumnIndexModificar, Dictionary<string, decimal> dicCamposEditar, bool tlActuPrecios, int tnIds50)
        {
            //Modificamos el valor en concreto pasado como parametro en la columna de la fila 50
            toGridViewList.Rows[tnIds50].Cells[tnColumnIndexModificar].Value = tcNuevoValor;

            if (tlActuPrecios)  //editables precio de compra, dtop1-7 y divisa
            {
                //Me recorro el diccionario añadiendo los datos actualizados por columna
                foreach (KeyValuePair<string, decimal> kvp in dicCamposEditar)
                {
                    toGridViewList.Rows[tnIds50].Cells[kvp.Key].Value = kvp.Value;
                }
            }
        }
    }
}
