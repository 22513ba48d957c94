/*
 * Produces a stock situation listing with one row per article, optionally split by warehouse or by
 * size and colour. Each row carries stock, virtual, available, pending sales and purchase orders,
 * pending production, habitual supplier and minimum/maximum, grouped and totalled by article,
 * family or warehouse. _Valid must run before _DataTable, because its OpcionesListado call loads
 * the option flags that every other member reads, and it may also preload _dtArticulos and
 * _dtAlmacenes. _DataTable then passes one result table by ref through calculation, filtering,
 * grouping, child-row insertion for sizes, serials and lots, and total fixing. The column,
 * report-file and caption members read the same flags so they match that table.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using velnetor;
using brinoria.@global;
using brinoria.articulo;
using System.Linq;
using System.Diagnostics;
using brinoria.ewbase;
using brinoria.serie;
using brinoria.lote.Clases;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Hooks into the listados.Clases.Listados base through overrides: column list, report file,
    /// navigation, option controls, masks, captions, validation and the data table itself.
    /// </summary>
    public class SituacionStock : listados.Clases.Listados
    {
        /// <summary>
        /// Company settings, read once from global variables when the instance is built:
        /// size/colour use, limits kept per warehouse, serial numbers, the LotesConfig lot module
        /// flag and production. The per-warehouse setting switches the queries between the article
        /// table and stoalmmm. Being readonly, they keep the values read at construction.
        /// </summary>
        private readonly bool _lUsaTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private readonly bool _lUsaStockAgrupPorAlmacen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm"));
        private readonly bool _lUsaSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        private readonly bool _lUsaLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        private readonly bool _lUsaFabricacion = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_PROTRAN"));
        /// <summary>
        /// OpcionesListado overwrites these three, and the other option fields below, from the
        /// user's choices each time _Valid runs.
        /// </summary>
        private bool _lDesglosarPorAlmacen = true; //Valor por defecto
        private bool _lIncluirStockCero = true; //Valor por defecto
        private bool _lIncluirStockNegativo = true; //Valor por defecto
        private TipoOrden _TipoOrden;
        private TipoMostrado _TipoMostrado;
        private bool _lIncluirArticulosDeBaja;
        private bool _lDesglosarTallaColor;
        private bool _lDesglosarSeries;
        private bool _lDesglosarLotes;
        private bool _lSoloArticuloBajoMinimo;
        /// <summary>
        /// Article rows come from QueryArticulos after GroupArticulos. Warehouse rows come from
        /// QueryAlmacenes and are filled only when limits are not kept per warehouse. Both persist
        /// between _Valid and _DataTable, so the queries can run once per accept.
        /// </summary>
        private DataTable _dtArticulos = new DataTable();
        private DataTable _dtAlmacenes = new DataTable();

        /// <summary>
        /// Set by _Valid after it preloads the data. While true, _DataTable skips GetDatosIniciales
        /// and uses the cached tables.
        /// </summary>
        private bool _esCargadoDatosIniciales = false;
        /// <summary>
        /// Work estimate set by GetDatosIniciales. It is articles × warehouses, or the article row
        /// count when limits are per warehouse, and _Valid compares it against a limit of two
        /// million.
        /// </summary>
        private int _numeroRegistros = 0;
        /// <summary>
        /// Progress percentage added per step in CalcularDatos. It is sized so that the last step
        /// lands on 99 before _DataTable sends 100.
        /// </summary>
        private decimal totalProgres;

        private enum TipoMaximoMinimo
        {
            Maximo = 0,
            Minimo = 1
        }

        /// <summary>
        /// Layout chosen through the nDesglosadoAgrupad option. The option integer is cast
        /// directly, so 0, 1 and 2 map to these members in this order.
        /// </summary>
        private enum TipoMostrado
        {
            Desglosado = 0,
            AgrupadoPorFamilia = 1,
            AgrupadoPorAlmacen = 2
        }

        /// <summary>
        /// Sort choice from nCodigoNombrecombo: Codigo makes FiltrarDatos sort by the code columns,
        /// Nombre by the name columns.
        /// </summary>
        private enum TipoOrden
        {
            Codigo = 0,
            Nombre = 1
        }

        /// <summary>
        /// Builds the visible column order from the layout and the options, and rebuilds
        /// _dicDefEntidades on every read, mapping key columns to the GESTION or COMUNES table and
        /// CODIGO field they refer to. Example: AgrupadoPorFamilia with warehouse breakdown and
        /// lots gives familia, nombrefamilia, articulo, nombrearticulo, almacen, nombrealmacen,
        /// lote, caducidad, then the quantity columns.
        /// </summary>
        public override List<string> _ReportColumns 
        {
            get
            {
                List<string> lstColumns = new List<string>();

                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                if (_TipoMostrado == TipoMostrado.Desglosado)
                {
                    lstColumns.Add("articulo");
                    lstColumns.Add("nombrearticulo");

                    if (_lDesglosarPorAlmacen)
                    {
                        lstColumns.Add("almacen");
                        lstColumns.Add("nombrealmacen");
                    }
                }

                // Warehouse grouping puts the warehouse pair first. No extra warehouse pair is
                // needed, because _Valid rejects warehouse breakdown together with this layout.
                if (_TipoMostrado == TipoMostrado.AgrupadoPorAlmacen)
                {
                    lstColumns.Add("almacen");
                    lstColumns.Add("nombrealmacen");

                    lstColumns.Add("articulo");
                    lstColumns.Add("nombrearticulo");
                }

                if (_TipoMostrado == TipoMostrado.AgrupadoPorFamilia)
                {
                    lstColumns.Add("familia");
                    lstColumns.Add("nombrefamilia");

                    lstColumns.Add("articulo");
                    lstColumns.Add("nombrearticulo");

                    if (_lDesglosarPorAlmacen)
                    {
                        lstColumns.Add("almacen");
                        lstColumns.Add("nombrealmacen");
                    }
                }

                // Size and colour columns need both the company setting and the option. Serial and
                // lot columns follow the options alone; _SetDefaultValues hides and disables those
                // checkboxes when the feature is off.
                if (_lUsaTallaColor && _lDesglosarTallaColor)
                {
                    lstColumns.Add("talla");
                    lstColumns.Add("color");
                }

                if (_lDesglosarSeries)
                {
                    lstColumns.Add("serie");
                }

                if (_lDesglosarLotes)
                {
                    lstColumns.Add("lote");
                    lstColumns.Add("caducidad");
                }

                // The quantity columns always follow the key columns in this order;
                // _SetColumnMasks and _SetColumnCaptions use the same names.
                lstColumns.Add("stock");
                lstColumns.Add("virtual");
                lstColumns.Add("disponible");

                lstColumns.Add("pedidoventa");
                lstColumns.Add("pedidocompra");

                // Pending production is listed only with production in use, but CalcularDatos
                // fills the column in every path.
                if(_lUsaFabricacion)
                {
                    lstColumns.Add("pendienteproducir");
                }

                lstColumns.Add("proveedorhabitual");

                lstColumns.Add("minimo");
                lstColumns.Add("maximo");

                // The warehouse entity link is added exactly when a warehouse column is listed,
                // matching the choices above. Size and colour links follow the company setting
                // alone, even when those columns are not listed.
                _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                if (_TipoMostrado == TipoMostrado.AgrupadoPorAlmacen || _lDesglosarPorAlmacen)
                {
                    _dicDefEntidades.Add("almacen", new DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }

                if (_TipoMostrado == TipoMostrado.AgrupadoPorFamilia)
                {
                    _dicDefEntidades.Add("familia", new DefEntidad { _DB = "GESTION", _Tabla = "FAMILIAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }

                if (_lUsaTallaColor)
                {
                    _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }

                return lstColumns;
            } 
        }

        /// <summary>
        /// Picks one of eight report layouts. Any lot, serial or size/colour breakdown selects the
        /// _completo file of the current grouping; otherwise warehouse breakdown selects the
        /// _almacen file; otherwise the plain one. Example: AgrupadoPorFamilia with only warehouse
        /// breakdown gives list_situacion_stock_familia_almacen.report. An enum value outside the
        /// three cases returns an empty string.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                string reportFile = string.Empty;

                switch (_TipoMostrado)
                {
                    case TipoMostrado.Desglosado:
                        if (_lDesglosarLotes || _lDesglosarSeries || _lDesglosarTallaColor)
                        {
                            reportFile = "list_situacion_stock_desglosado_completo.report";
                        }
                        else if (_lDesglosarPorAlmacen)
                        {
                            reportFile = "list_situacion_stock_desglosado_almacen.report";
                        }
                        else
                        {
                            reportFile = "list_situacion_stock_desglosado.report";
                        }
                        break;
                    case TipoMostrado.AgrupadoPorFamilia:
                        if (_lDesglosarLotes || _lDesglosarSeries || _lDesglosarTallaColor)
                        {
                            reportFile = "list_situacion_stock_familia_completo.report";
                        }
                        else if (_lDesglosarPorAlmacen)
                        {
                            reportFile = "list_situacion_stock_familia_almacen.report";
                        }
                        else
                        {
                            reportFile = "list_situacion_stock_familia.report";
                        }
                        break;
                    // There is no _almacen variant here, since _Valid never lets warehouse
                    // breakdown reach this layout.
                    case TipoMostrado.AgrupadoPorAlmacen:
                        if (_lDesglosarLotes || _lDesglosarSeries || _lDesglosarTallaColor)
                        {
                            reportFile = "list_situacion_stock_almacen_completo.report";
                        }
                        else
                        {
                            reportFile = "list_situacion_stock_almacen.report";
                        }
                        break;
                    default:
                        break;
                }

                return reportFile;
            }
        }

        /// <summary>
        /// The getter builds a new one-entry dictionary on each read and does not return what the
        /// setter hands to the base. The key Articulo is what _Navigate switches on, and the
        /// ampersand in the caption marks the accelerator letter.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get => new Dictionary<string, string>()
            {
                {
                    "Articulo",
                    "Ver &artículo"
                }
            };
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the article screen for the code in the row's articulo column. A null row, a blank
        /// code (as on header, total or child rows) and any other key do nothing.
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
                        string lcArticulo = Convert.ToString(trRow["articulo"]);

                        if (string.IsNullOrWhiteSpace(lcArticulo))
                        {
                            break;
                        }

                        _Navegar(Pantalla.Articulo, new List<string> { lcArticulo });
                        break;
                    }
            }
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Each checkbox is hidden and disabled together when the matching company feature is
            // off, so only breakdowns the data supports can be chosen. Keys missing from the
            // dictionary are left alone.
            if (toControlsOpciones.ContainsKey("chDesglosarseries"))
            {
                ewcheckbox loCheck = (ewcheckbox) toControlsOpciones["chDesglosarseries"];
                loCheck.Enabled = loCheck.Visible = _lUsaSeries;
            }

            if (toControlsOpciones.ContainsKey("chDesglosarlotes"))
            {
                ewcheckbox loCheck = (ewcheckbox)toControlsOpciones["chDesglosarlotes"];
                loCheck.Enabled = loCheck.Visible = _lUsaLotes;
                // The caption follows GetNombreLotes; for example, a lot definition of "Lote"
                // gives "Desglosar lote".
                loCheck.Text = "Desglosar " + GetNombreLotes();
            }

            if (toControlsOpciones.ContainsKey("chDesglosartallaycol"))
            {
                ewcheckbox loCheck = (ewcheckbox)toControlsOpciones["chDesglosartallaycol"];
                loCheck.Enabled = loCheck.Visible = _lUsaTallaColor;
            }
        }

        /// <summary>
        /// Adds the units mask to every quantity column present in _Resultados, then lets the base
        /// class apply its own masks. A null or empty result returns before the base call.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null || _Resultados.Rows.Count == 0)
            {
                return;
            }

            foreach (DataColumn loCol in _Resultados.Columns)
            {
                switch (loCol.ColumnName.ToString().Trim())
                {
                    case "stock":
                    case "virtual":
                    case "disponible":
                    case "pedidoventa":
                    case "pedidocompra":
                    case "pendienteproducir":
                    case "minimo":
                    case "maximo":
                        {
                            loCol.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        }
                        break;
                    default:
                        break;
                }
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// Captions come from this fixed dictionary. The lot caption uses GetNombreLotes so it
        /// matches the checkbox wording.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>
            {
                    {"articulo", "Artículo"},
                    {"nombrearticulo", "Nombre artículo"},
                    {"familia", "Familia"},
                    {"nombrefamilia", "Nombre familia"},
                    {"almacen", "Almacén"},
                    {"nombrealmacen", "Nombre almacén"},
                    {"stock", "Stock"},
                    {"virtual", "Virtual"},
                    {"disponible", "Disponible"},
                    {"talla", "Talla"},
                    {"color", "Color"},
                    {"lote", GetNombreLotes()},
                    {"caducidad", "Caducidad"},
                    {"serie", "Series"},
                    {"pedidoventa", "Pedido venta"},
                    {"pedidocompra", "Pedido compra"},
                    {"pendienteproducir", "Pendiente producir"},
                    {"proveedorhabitual", "Proveedor habitual"},
                    {"minimo", "Mínimo"},
                    {"maximo", "Máximo"}
            };

            base._SetColumnCaptions(ldTranslate);
        }

        /// <summary>
        /// Steps run in a fixed order. Rows are computed per article, then filtered and sorted
        /// before grouping so headers and totals follow the chosen order. Size rows are set aside
        /// before grouping and reinserted under their summed line afterwards. Serial and lot
        /// children come next, and TratamientoFinalDeLosTotales runs last because it reshapes the
        /// header and total rows produced by grouping.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtResult = CrearEstructuraStock();

            // This runs only when _Valid did not already load the data for the accept button;
            // otherwise the cached tables are used.
            if (!_esCargadoDatosIniciales)
            {
                GetDatosIniciales();
            }

            CalcularDatos(ref ldtResult);
            FiltrarDatos(ref ldtResult);

            DataTable ldtTallaColor = new DataTable();

            // This must run before AgruparDatos. It replaces ldtResult with one summed row per
            // article and warehouse, and returns the per-size rows kept aside for
            // ValoracionStockTallaColores.
            if (_lDesglosarTallaColor)
            {
                ldtTallaColor = GetTallasyColores(ref ldtResult);
            }

            // A plain article listing without warehouse breakdown stays ungrouped; every other
            // combination gets header and total rows.
            if (_TipoMostrado != TipoMostrado.Desglosado || _lDesglosarPorAlmacen)
            {
                // Agrupar datos
                AgruparDatos(ref ldtResult);
            }

            if (_lDesglosarTallaColor)
            {
                // Calcular valoración
                ValoracionStockTallaColores(ref ldtResult, ldtTallaColor);
            }

            // Calcular series
            if (_lDesglosarSeries)
            {
                // Calcular valoración
                ValoracionStockSeries(ref ldtResult);
            }

            if (_lDesglosarLotes)
            {
                // Calcular valoración
                ValoracionStockLotes(ref ldtResult);
            }

            TratamientoFinalDeLosTotales(ref ldtResult);

            // Progress is set to exactly 100 here, because the steps in CalcularDatos stop at or
            // below 99; observers are then told the process ended.
            _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", 100, "")));

            _lisObservadores.ForEach(loEle => loEle.OnCompleted());

            return ldtResult;
        }

        /// <summary>
        /// Refreshes the option fields, rejects incompatible combinations with a message in
        /// _Error_Message, and returns true otherwise. Only when a caller frame belongs to a method
        /// named btDocAceptar1_Click does it also load the data and apply the size check; other
        /// callers skip the queries.
        /// </summary>
        public override bool _Valid()
        {
            base._Valid();

            OpcionesListado();

            // Warehouse grouping already splits by warehouse, so asking for warehouse breakdown as
            // well is refused.
            if(_lDesglosarPorAlmacen && _TipoMostrado == TipoMostrado.AgrupadoPorAlmacen)
            {
                _Error_Message = "La opción de mostrar agrupado por almacén no es compatible con desglosar por almacén.";
                return false;
            }

            // With limits kept per warehouse, the below-minimum filter is only accepted when rows
            // are split by warehouse, through either breakdown or grouping. For example,
            // Desglosado without warehouse breakdown is refused.
            if (_lUsaStockAgrupPorAlmacen && _lSoloArticuloBajoMinimo && !_lDesglosarPorAlmacen && _TipoMostrado != TipoMostrado.AgrupadoPorAlmacen)
            {
                _Error_Message =
                    "Está configurado en la empresa que se trabaje con stock mínimo por almacén, para mostrar sólo artículos bajo mínimo tendrá que seleccionar: Desglosar por almacén o seleccionar agrupado por almacén en mostrar.";
                return false;
            }

            // With size and colour in use, the below-minimum filter also needs the size/colour
            // breakdown.
            if(_lSoloArticuloBajoMinimo && _lUsaTallaColor && !_lDesglosarTallaColor)
            {
                _Error_Message =
                    "Stock mínimo por almacén, para mostrar sólo artículos bajo mínimo tendrá que seleccionar: Desglosar talla y color.";
                return false;
            }

            // StackTrace(1) leaves out this method's own frame. Every caller frame is inspected,
            // so a match anywhere up the stack triggers the preload.
            StackTrace stackTrace = new StackTrace(1);

            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                if (stackTrace.GetFrame(i).GetMethod().Name == "btDocAceptar1_Click")
                {
                    // The flag set here lets _DataTable reuse what was just loaded instead of
                    // querying again.
                    GetDatosIniciales();
                    _esCargadoDatosIniciales = true;

                    if(_lIncluirStockCero || _lSoloArticuloBajoMinimo)
                    {
                        // This uses integer division. 1,999,999 combinations give 1 and pass,
                        // while 4,000 articles × 600 warehouses = 2,400,000 give 2, fail, and show
                        // "(2)" in the message. The check applies only with warehouse breakdown
                        // and when zero-stock or below-minimum rows are requested.
                        if(_lDesglosarPorAlmacen && _numeroRegistros / 1000000 > 1)
                        {
                            _Error_Message = "Para mostrar el listado, debe de filtrar por un almacén. (" + (_numeroRegistros / 1000000).ToString() + ")";
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Maps the listing's option names to fields. The combo values are cast straight to
        /// TipoMostrado and TipoOrden, so their numbering must match those enums.
        /// </summary>
        private void OpcionesListado()
        {
            _lDesglosarLotes = _Opcion_Logico("lDesglosarlotes");
            _lDesglosarPorAlmacen = _Opcion_Logico("lDesglosarporalmace");
            _lDesglosarSeries = _Opcion_Logico("lDesglosarseries");
            _lDesglosarTallaColor = _Opcion_Logico("lDesglosartallaycol");
            _lIncluirArticulosDeBaja = _Opcion_Logico("lIncluirarticulosde");
            _lIncluirStockCero = _Opcion_Logico("lIncluirstockacero");
            _lIncluirStockNegativo = _Opcion_Logico("lIncluirstocknegati");
            _lSoloArticuloBajoMinimo = _Opcion_Logico("lSoloarticulosbajom");
            _TipoMostrado = (TipoMostrado) _Opcion_Entero("nDesglosadoAgrupad", 0);
            _TipoOrden = (TipoOrden) _Opcion_Entero("nCodigoNombrecombo", 0);
        }

        /// <summary>
        /// Splits the computed rows in two. The returned copy keeps only rows with a size code, and
        /// ldtResult is replaced by one row per articulo, articulo2 and almacen, with quantities
        /// summed across sizes and colours and blank size, colour, serial and lot. Example: article
        /// A in warehouse 1 with size S (stock 3) and M (stock 5) becomes one A/1 row with stock 8,
        /// while S and M wait in the copy.
        /// </summary>
        private DataTable GetTallasyColores(ref DataTable ldtResult)
        {
            DataTable ldtTalllaColores = new DataTable();

            if(ldtResult == null || ldtResult.Rows.Count == 0)
            {
                return ldtTalllaColores;
            }

            ldtTalllaColores = ldtResult.Copy();
            DataTable ldtResultOrdenado;

            // Rows with an empty size belong to articles without sizes. They are removed from the
            // copy only, and AcceptChanges commits the deletions before the copy is returned.
            var filas = ldtTalllaColores.Select("talla = ''");

            foreach (var fila in filas)
            {
                fila.Delete();
            }

            ldtTalllaColores.AcceptChanges();

            // CalcularDatos writes the same code to articulo and articulo2, so including articulo2
            // in the key splits nothing further. Limits are summed when kept per warehouse, since
            // each stoalmmm size row has its own limit; otherwise the article limit repeated on
            // each size row is taken once with Max. Example: size minimums 2 and 4 give 6; a
            // repeated article minimum 10 stays 10.
            ldtResultOrdenado = (from item in ldtResult.AsEnumerable()
                                 group item by new
                                 {
                                     articulo = item.Field<string>("ARTICULO"),
                                     articulo2 = item.Field<string>("ARTICULO2"),
                                     almacen = item.Field<string>("ALMACEN")
                                 } into g
                                 select new
                                 {
                                     articulo = g.Key.articulo,
                                     articulo2 = g.Key.articulo2,
                                     almacen = g.Key.almacen,
                                     nombrealmacen = g.Max(x => x.Field<string>("NOMBREALMACEN")),
                                     nombrearticulo = g.Max(x => x.Field<string>("NOMBREARTICULO")),
                                     familia = g.Max(x => x.Field<string>("FAMILIA")),
                                     nombrefamilia = g.Max(x => x.Field<string>("NOMBREFAMILIA")),
                                     serie = "",
                                     lote = "",
                                     talla = "",
                                     color = "",
                                     stock = g.Sum(x => x.Field<decimal>("STOCK")),
                                     @virtual = g.Sum(x => x.Field<decimal>("VIRTUAL")),
                                     disponible = g.Sum(x => x.Field<decimal>("DISPONIBLE")),
                                     pedidocompra = g.Sum(x => x.Field<decimal>("PEDIDOCOMPRA")),
                                     pedidoventa = g.Sum(x => x.Field<decimal>("PEDIDOVENTA")),
                                     pendienteproducir = g.Sum(x => x.Field<decimal>("PENDIENTEPRODUCIR")),
                                     maximo = _lUsaStockAgrupPorAlmacen ? g.Sum(x => x.Field<decimal>("MAXIMO")) : g.Max(x => x.Field<decimal>("MAXIMO")),
                                     minimo = _lUsaStockAgrupPorAlmacen ? g.Sum(x => x.Field<decimal>("MINIMO")) : g.Max(x => x.Field<decimal>("MINIMO")),
                                     proveedorhabitual = g.Max(x => x.Field<string>("PROVEEDORHABITUAL"))
                                 }).__CopyToDataTable();

            ldtResult = ldtResultOrdenado;

            return ldtTalllaColores;
        }

        /// <summary>
        /// Reads one figure from a Stock already loaded by _GetStock. tcTipo picks which Stock
        /// method supplies a table of totals, and tlDetalleAlmacen asks for it per warehouse. An
        /// unrecognised tcTipo leaves the empty table, and a null or empty table returns 0.
        /// </summary>
        private decimal GetTotalesStock(Stock toStock, string tcTipo, string tcAlmacen, bool tlDetalleAlmacen = true)
        {
            DataTable ldtAuxiliar = new DataTable();

            switch (tcTipo)
            {
                case "EXISTENCIAS":

                    ldtAuxiliar = toStock._Existencias(tlDetalleAlmacen, false, false, false);

                    break;
                case "PEDICOM":

                    ldtAuxiliar = toStock._Pedidos_Compra(tlDetalleAlmacen, false, false, false);

                    break;
                case "PEDIVEN":

                    ldtAuxiliar = toStock._Pedidos_Venta(tlDetalleAlmacen, false, false, false);

                    break;
                case "PENDIENTE_PRODUCCION":

                    ldtAuxiliar = toStock._Pendent_Produccio(tlDetalleAlmacen, false, false, false);

                    break;
                case "VIRTUAL":

                    ldtAuxiliar = toStock._Virtual(tlDetalleAlmacen, false, false, false);

                    break;
                case "DISPONIBLE":

                    ldtAuxiliar = toStock._Disponible(tlDetalleAlmacen, false, false, false);

                    break;
            }

            if (ldtAuxiliar == null || ldtAuxiliar.Rows.Count == 0)
            {
                return 0M;
            }

            // In per-warehouse mode exactly one row must match the warehouse; no match or several
            // matches return 0. Without detail, the TOTAL of the first row is returned.
            if (tlDetalleAlmacen)
            {
                string lcFiltro = "";
                lcFiltro = "ALMACEN = '" + tcAlmacen + "' ";

                DataRow[] ldrRow = ldtAuxiliar.Select(lcFiltro);

                if (ldrRow.Length == 1)
                {
                    return Convert.ToDecimal(ldrRow[0]["TOTAL"]);
                }
                else
                {
                    return 0M;
                }
            }
            else
            {
                return Convert.ToDecimal(ldtAuxiliar.Rows[0]["TOTAL"]);
            }
        }

        /// <summary>
        /// Inserts size/colour child rows under each summed line built by GetTallasyColores and
        /// AgruparDatos. Matching uses the trimmed article code, plus the warehouse when rows are
        /// split by warehouse. Without the split, the size rows are first summed by article,
        /// warehouse, size and colour, then sorted by article, size and colour.
        /// </summary>
        private void ValoracionStockTallaColores(ref DataTable ldtValoracion, DataTable ldtTallaColores)
        {
            Stack<int> loStackRowsWithChildRegisters = new Stack<int>();
            Dictionary<int, IEnumerable<DataRow>> ldrRowsChilds = new Dictionary<int, IEnumerable<DataRow>>();
            DataTable ldtAgrupadaPorTallaColor = new DataTable();

            bool lladoAlmacen = _lDesglosarPorAlmacen || _TipoMostrado == TipoMostrado.AgrupadoPorAlmacen;

            // Rows whose articulo2 is DBNull are skipped, so only lines carrying an article value
            // get children.
            foreach (DataRow ldrItem in ldtValoracion.Rows)
            {
                if (!DBNull.Value.Equals(ldrItem["articulo2"]))
                {
                    if (lladoAlmacen)
                    {
                        ldtAgrupadaPorTallaColor = ldtTallaColores.AsEnumerable().Where(tallaColores => 
                            tallaColores.Field<string>("articulo").TrimEnd() == ldrItem["articulo"].ToString().TrimEnd() && 
                            tallaColores.Field<string>("almacen") == ldrItem["almacen"].ToString()).__CopyToDataTable();
                    }
                    else
                    {
                        ldtAgrupadaPorTallaColor = ldtTallaColores.AsEnumerable().Where(tallaColores => 
                            tallaColores.Field<string>("articulo").TrimEnd() == ldrItem["articulo"].ToString().TrimEnd()).__CopyToDataTable();
                    }

                    if (ldtAgrupadaPorTallaColor != null && ldtAgrupadaPorTallaColor.Rows.Count > 0)
                    {
                        if (!lladoAlmacen)
                        {
                            DataTable ldtAgrupadoPorTallasSobreAlmacen = (from item in ldtAgrupadaPorTallaColor.AsEnumerable()
                                                                          group item by new
                                                                          {
                                                                              articulo = item.Field<string>("ARTICULO"),
                                                                              almacen = item.Field<string>("ALMACEN"),
                                                                              talla = item.Field<string>("TALLA"),
                                                                              color = item.Field<string>("COLOR"),
                                                                          } into g
                                                                          select new
                                                                          {
                                                                              articulo = g.Key.articulo,
                                                                              almacen = g.Key.almacen,
                                                                              talla = g.Key.talla,
                                                                              color = g.Key.color,
                                                                              stock = g.Sum(x => x.Field<decimal>("STOCK")),
                                                                              @virtual = g.Sum(x => x.Field<decimal>("VIRTUAL")),
                                                                              disponible = g.Sum(x => x.Field<decimal>("DISPONIBLE")),
                                                                              pedidocompra = g.Sum(x => x.Field<decimal>("PEDIDOCOMPRA")),
                                                                              pedidoventa = g.Sum(x => x.Field<decimal>("PEDIDOVENTA")),
                                                                              pendienteproducir = g.Sum(x => x.Field<decimal>("PENDIENTEPRODUCIR")),
                                                                              maximo = g.Sum(x => x.Field<decimal>("MAXIMO")),
                                                                              minimo = g.Sum(x => x.Field<decimal>("MINIMO")),
                                                                          }).__CopyToDataTable();

                            ldtAgrupadoPorTallasSobreAlmacen.DefaultView.Sort = "articulo ASC, talla ASC, color ASC ";

                            ldtAgrupadaPorTallaColor = ldtAgrupadoPorTallasSobreAlmacen.DefaultView.ToTable();
                        }

                        // Children go right after their parent, at its index + 1. Indices are
                        // pushed in ascending order, so the Stack yields the highest first, and
                        // inserting there never shifts a parent still waiting lower in the table.
                        int lnRow = ldtValoracion.Rows.IndexOf(ldrItem) + 1;
                        loStackRowsWithChildRegisters.Push(lnRow);
                        ldrRowsChilds.Add(lnRow, ldtAgrupadaPorTallaColor.AsEnumerable());
                    }
                }
            }

            /*Metodo de como insertar los elementos en el data table*/

            foreach (int laX in loStackRowsWithChildRegisters)
            {
                // Children are enumerated in reverse and each is inserted at the same index, which
                // pushes the earlier ones down so they end in their original order. Example:
                // parents at 2 and 5 give slots 6, then 3. Inserting c3, c2, c1 at 6 leaves c1,
                // c2, c3 in rows 6 to 8.
                foreach (DataRow ldrItemChild in ldrRowsChilds[laX].Reverse())
                {
                    DataRow ldrItemValoracion = ldtValoracion.NewRow();

                    ldrItemValoracion["talla"] = ldrItemChild["talla"];
                    ldrItemValoracion["color"] = ldrItemChild["color"];
                    ldrItemValoracion["stock"] = ldrItemChild["stock"];
                    ldrItemValoracion["virtual"] = ldrItemChild["virtual"];
                    ldrItemValoracion["disponible"] = ldrItemChild["disponible"];
                    ldrItemValoracion["pedidocompra"] = ldrItemChild["pedidocompra"];
                    ldrItemValoracion["pedidoventa"] = ldrItemChild["pedidoventa"];
                    ldrItemValoracion["pendienteproducir"] = ldrItemChild["pendienteproducir"];

                    // Child limits are 0 unless limits are per warehouse; otherwise the article
                    // limit, taken once with Max, stays on the parent line only.
                    if (!_lUsaStockAgrupPorAlmacen)
                    {
                        ldrItemValoracion["maximo"] = 0;
                        ldrItemValoracion["minimo"] = 0;
                    }
                    else
                    {
                        ldrItemValoracion["maximo"] = ldrItemChild["maximo"];
                        ldrItemValoracion["minimo"] = ldrItemChild["minimo"];
                    }

                    ldtValoracion.Rows.InsertAt(ldrItemValoracion, laX);
                }
            }
        }

        /// <summary>
        /// For each qualifying article line, asks StocksDeSeries._StockSerie for serial stock using
        /// an SQL filter built from that row. It then inserts one child per serial, with the serial
        /// code and its units as stock, using the same stack and reverse-insert scheme as the
        /// size/colour method.
        /// </summary>
        private void ValoracionStockSeries(ref DataTable ldtValoracion)
        {
            string lcFiltro;
            DataTable ldtSeries = new DataTable();
            StocksDeSeries loSeries = new StocksDeSeries();
            Articulo loArticulo = new Articulo();

            Stack<int> loStackRowsWithChildRegisters = new Stack<int>();
            Dictionary<int, IEnumerable<DataRow>> ldrRowsChilds = new Dictionary<int, IEnumerable<DataRow>>();

            foreach (DataRow ldrItemValoracion in ldtValoracion.Rows)
            {
                if (DBNull.Value.Equals(ldrItemValoracion["articulo2"]))
                {
                    continue;
                }

                // A row is processed when articulo2 is non-blank and any of stock, virtual,
                // available, purchase or sales orders is non-zero, or when pending production is
                // non-zero and bold is DBNull. Because && binds tighter than ||, the second case
                // does not test articulo2. Example: an article line with all quantities 0 is
                // skipped.
                if (!(!string.IsNullOrWhiteSpace(Convert.ToString(ldrItemValoracion["articulo2"])) &&
                      (Convert.ToDecimal(ldrItemValoracion["stock"]) != 0M ||
                       Convert.ToDecimal(ldrItemValoracion["virtual"]) != 0M ||
                       Convert.ToDecimal(ldrItemValoracion["disponible"]) != 0M ||
                       Convert.ToDecimal(ldrItemValoracion["pedidocompra"]) != 0M ||
                       Convert.ToDecimal(ldrItemValoracion["pedidoventa"]) != 0M) ||
                      Convert.ToDecimal(ldrItemValoracion["pendienteproducir"]) != 0M && DBNull.Value.Equals(ldrItemValoracion["bold"])))
                {
                    continue;
                }

                // One Articulo instance is reused. Assigning _Codigo points it at this row's
                // article before _Venserie is read, and articles with _Venserie false get no
                // serial children.
                loArticulo._Codigo = Convert.ToString(ldrItemValoracion["articulo2"]);

                if (!loArticulo._Venserie)
                {
                    continue;
                }

                lcFiltro = string.Empty;

                // Each fragment starts with AND and uses the d and c aliases. Rows split by
                // warehouse pin the row's own warehouse; otherwise the user's warehouse filter is
                // applied.
                lcFiltro += " AND d.articulo = " + DB.SQLString(ldrItemValoracion["articulo2"]);

                if (_lDesglosarPorAlmacen || _TipoMostrado == TipoMostrado.AgrupadoPorAlmacen)
                {
                    lcFiltro += " AND c.almacen = " + DB.SQLString(ldrItemValoracion["almacen"]);
                }
                else
                {
                    lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
                }

                // Whenever the company uses size and colour, the row's size and colour are added
                // to the filter.
                if (_lUsaTallaColor)
                {
                    lcFiltro = lcFiltro + " AND d.talla = " + DB.SQLString(ldrItemValoracion["talla"]);
                    lcFiltro = lcFiltro + " AND d.color = " + DB.SQLString(ldrItemValoracion["color"]);
                }

                ldtSeries = loSeries._StockSerie(lcFiltro, Stock.TipoValoracion.IncluyendoDepositos);

                if (ldtSeries == null || ldtSeries.Rows.Count <= 0)
                {
                    continue;
                }

                // Without a warehouse split, serials are summed across warehouses per article,
                // size, colour and serial, then sorted, so each serial appears once under the
                // line.
                if (!(_lDesglosarPorAlmacen || _TipoMostrado == TipoMostrado.AgrupadoPorAlmacen))
                {

                    DataTable ldtAgrupadoPorSeriesSobreArticulos = (from item in ldtSeries.AsEnumerable()
                                                                          group item by new
                                                                          {
                                                                              articulo = item.Field<string>("ARTICULO"),
                                                                              talla = item.Field<string>("TALLA"),
                                                                              color = item.Field<string>("COLOR"),
                                                                              serie = item.Field<string>("SERIE")
                                                                          } into g
                                                                          select new
                                                                          {
                                                                              articulo = g.Key.articulo,
                                                                              talla = g.Key.talla,
                                                                              color = g.Key.color,
                                                                              serie = g.Key.serie,
                                                                              unidades = g.Sum(x => x.Field<decimal>("UNIDADES"))
                                                                          }).__CopyToDataTable();

                    ldtAgrupadoPorSeriesSobreArticulos.DefaultView.Sort = "articulo ASC, talla ASC, color ASC, serie ASC ";

                    ldtSeries = ldtAgrupadoPorSeriesSobreArticulos.DefaultView.ToTable();
                }

                // Same placement as for sizes: the child slot is the parent index + 1, stored per
                // slot for the reverse insertion loop below.
                int lnRow = ldtValoracion.Rows.IndexOf(ldrItemValoracion) + 1;
                loStackRowsWithChildRegisters.Push(lnRow);
                ldrRowsChilds.Add(lnRow, ldtSeries.AsEnumerable());
            }

            foreach (var laX in loStackRowsWithChildRegisters)
            {
                foreach (var ldrItemChild in ldrRowsChilds[laX].Reverse())
                {
                    DataRow ldrItemValoracion = ldtValoracion.NewRow();
                    ldrItemValoracion["serie"] = ldrItemChild["serie"];
                    ldrItemValoracion["stock"] = ldrItemChild["unidades"];

                    ldtValoracion.Rows.InsertAt(ldrItemValoracion, laX);
                }
            }
        }

        /// <summary>
        /// Applies the same child-row scheme to lots. For each line with non-zero stock whose
        /// article has _Venlote set, it reads lot stock from Lote._Stocklote using a filter on the
        /// lt alias, keeps lots with non-zero units, and inserts lot, units and expiry date under
        /// the line.
        /// </summary>
        private void ValoracionStockLotes(ref DataTable ldtValoracion)
        {
            string lcFiltro;
            DataTable ldtLotes = new DataTable();
            brinoria.lote.Clases.Lote loLote = new brinoria.lote.Clases.Lote();
            Articulo loArticulo = new Articulo();

            Stack<int> loStackRowsWithChildRegisters = new Stack<int>();
            Dictionary<int, IEnumerable<DataRow>> ldrRowsChilds = new Dictionary<int, IEnumerable<DataRow>>();

            foreach (DataRow ldrItemValoracion in ldtValoracion.Rows)
            {
                // Convert.ToString turns DBNull into an empty string, so this single test skips
                // both missing and blank article codes.
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldrItemValoracion["articulo2"])))
                {
                    continue;
                }

                // Lines with zero stock get no lot detail even when they have pending orders,
                // unlike the serial method, which also looks at the other quantities.
                if (Convert.ToDecimal(ldrItemValoracion["stock"]) == 0M)
                {
                    continue;
                }

                loArticulo._Codigo = Convert.ToString(ldrItemValoracion["articulo2"]);

                if (!loArticulo._Venlote)
                {
                    continue;
                }

                lcFiltro = string.Empty;

                lcFiltro += " AND lt.articulo = " + DB.SQLString(ldrItemValoracion["articulo2"]);

                // The warehouse is handled as in the serial method: rows split by warehouse pin
                // their own warehouse, and others take the user's warehouse filter on the lt
                // alias.
                if (_lDesglosarPorAlmacen || _TipoMostrado == TipoMostrado.AgrupadoPorAlmacen)
                {
                    lcFiltro += " AND lt.almacen = " + DB.SQLString(ldrItemValoracion["almacen"]);
                }
                else
                {
                    lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "lt", "almacen", _Operador_Condicional.And, false);
                }

                if (_lUsaTallaColor)
                {
                    lcFiltro += " AND lt.talla = " + DB.SQLString(ldrItemValoracion["talla"]);
                    lcFiltro += " AND lt.color = " + DB.SQLString(ldrItemValoracion["color"]);
                }

                ldtLotes = loLote._Stocklote(lcFiltro, Stock.TipoValoracion.IncluyendoDepositos);

                if (ldtLotes == null || ldtLotes.Rows.Count <= 0)
                {
                    continue;
                }

                // Lots with 0 units are dropped; if none remain, the line gets no children.
                DataRow[] ldrNotCero = ldtLotes.Select("unidades <> 0");

                if (ldrNotCero.Length == 0)
                {
                    continue;
                }

                ldtLotes = ldrNotCero.CopyToDataTable();

                // Across warehouses, lots are summed per article, size, colour and lot. The expiry
                // is the latest non-null date of the group, because Max skips nulls; a group with
                // only nulls gives null. Example: lot L1 with 4 units in warehouse 1 and 6 in
                // warehouse 2 becomes one L1 child with 10.
                if (!(_lDesglosarPorAlmacen || _TipoMostrado == TipoMostrado.AgrupadoPorAlmacen))
                {
                
                    DataTable ldtAgrupadoPorLotesSobreArticulos = (from item in ldtLotes.AsEnumerable()
                                                                        group item by new
                                                                        {
                                                                            articulo = item.Field<string>("ARTICULO"),
                                                                            talla = item.Field<string>("TALLA"),
                                                                            color = item.Field<string>("COLOR"),
                                                                            lote = item.Field<string>("LOTE")
                                                                        } into g
                                                                        select new
                                                                        {
                                                                            articulo = g.Key.articulo,
                                                                            talla = g.Key.talla,
                                                                            color = g.Key.color,
                                                                            lote = g.Key.lote,
                                                                            caducidad = g.Max(x => x.Field<DateTime?>("CADUCIDAD")),
                                                                            unidades = g.Sum(x => x.Field<decimal>("UNIDADES")),
                                                                            peso = g.Sum(x => x.Field<decimal>("PESO"))
                                                                        }).__CopyToDataTable();

                    ldtAgrupadoPorLotesSobreArticulos.DefaultView.Sort = "articulo ASC, talla ASC, color ASC, lote ASC ";

                    ldtLotes = ldtAgrupadoPorLotesSobreArticulos.DefaultView.ToTable();

                }
                else
                {
                    // Per-warehouse lot rows are kept as they are and only sorted by article,
                    // size, colour and lot, through the view of a copy.
                    var ldtLotesCopy = ldtLotes.Copy();

                    ldtLotesCopy.DefaultView.Sort = "articulo ASC, talla ASC, color ASC, lote ASC ";

                    ldtLotes = ldtLotesCopy.DefaultView.ToTable();
                }

                int lnRow = ldtValoracion.Rows.IndexOf(ldrItemValoracion) + 1;
                loStackRowsWithChildRegisters.Push(lnRow);
                ldrRowsChilds.Add(lnRow, ldtLotes.AsEnumerable());
            }

            // CrearEstructuraStock has no caducidad column, so it is added before the children are
            // filled. It is added even when no line received lots, and the caducidad report column
            // reads it.
            ldtValoracion.Columns.Add("caducidad", typeof(DateTime));

            // The same highest-slot-first, reverse-child insertion keeps parents in place and lots
            // in their sorted order.
            foreach (var laX in loStackRowsWithChildRegisters)
            {
                foreach (var ldrItemChild in ldrRowsChilds[laX].Reverse())
                {
                    DataRow ldrItemValoracion = ldtValoracion.NewRow();
                    ldrItemValoracion["lote"] = ldrItemChild["lote"];
                    ldrItemValoracion["stock"] = ldrItemChild["unidades"];
                    ldrItemValoracion["caducidad"] = ldrItemChild["caducidad"];

                    ldtValoracion.Rows.InsertAt(ldrItemValoracion, laX);
                }
            }
        }

        /// <summary>
        /// Returns the lowercased, trimmed lot label: "partida" when wl_torbetro is set, else the
        /// lot module's _Definicion when the module is on, else "lote". The checkbox text and the
        /// lote caption both use it.
        /// </summary>
        private string GetNombreLotes()
        {
            string nombreLotes = "Lote";

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                nombreLotes = "Partida";
            }
            else if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                nombreLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion;
            }

            return nombreLotes.ToLower().Trim();
        }

        /// <summary>
        /// Defines the working columns that the calculation steps fill. String columns default to
        /// empty and quantities to 0, so a NewRow that sets only some fields still has values.
        /// articulo2 holds the same code as articulo, and the serial and lot steps read it.
        /// </summary>
        private static DataTable CrearEstructuraStock()
        {
            DataTable ldtTable = new System.Data.DataTable();

            //Para poner la cabecera en negrita
            ldtTable.Columns.Add("gruptotal", typeof(string)).DefaultValue = "";

            ldtTable.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("articulo2", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("nombrearticulo", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("nombrealmacen", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("nombrefamilia", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("stock", typeof(decimal)).DefaultValue = 0;
            ldtTable.Columns.Add("virtual", typeof(decimal)).DefaultValue = 0;
            ldtTable.Columns.Add("disponible", typeof(decimal)).DefaultValue = 0;
            ldtTable.Columns.Add("serie", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("lote", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("pedidocompra", typeof(decimal)).DefaultValue = 0;
            ldtTable.Columns.Add("pedidoventa", typeof(decimal)).DefaultValue = 0;
            ldtTable.Columns.Add("pendienteproducir", typeof(decimal)).DefaultValue = 0;
            ldtTable.Columns.Add("proveedorhabitual", typeof(string)).DefaultValue = "";
            ldtTable.Columns.Add("maximo", typeof(decimal)).DefaultValue = 0;
            ldtTable.Columns.Add("minimo", typeof(decimal)).DefaultValue = 0;

            return ldtTable;
        }

        /// <summary>
        /// Turns the grouped output into report rows. Each group header gets its code and name in
        /// the group columns and takes the figures of its TOTAL row, while detail rows have their
        /// group columns blanked. TOTAL rows and blank bold separators are collected and deleted at
        /// the end. The bold, codtitulo and titulo columns are not created by CrearEstructuraStock;
        /// they come from the table AgruparDatos returns, and both branches here run under the same
        /// condition as that step.
        /// </summary>
        private void TratamientoFinalDeLosTotales(ref DataTable ldtResult)
        {
            string lcGroupBy = string.Empty;
            string lcGroupByText = string.Empty;
            string lcProveedorHabitual = string.Empty;

            decimal lnMaximoArticulo = 0M;
            decimal lnMinimoArticulo = 0M;

            // Group column and its name column for the single-level case. The two-level
            // family/warehouse branch below switches them as it walks.
            switch (_TipoMostrado)
            {
                case TipoMostrado.Desglosado:

                    lcGroupBy = "articulo";
                    lcGroupByText = "nombrearticulo";

                    break;
                case TipoMostrado.AgrupadoPorFamilia:

                    lcGroupBy = "familia";
                    lcGroupByText = "nombrefamilia";

                    break;
                case TipoMostrado.AgrupadoPorAlmacen:

                    lcGroupBy = "almacen";
                    lcGroupByText = "nombrealmacen";

                    break;
            }

            /* Tratamiento de totales según la agrupación*/

            if (_TipoMostrado == TipoMostrado.AgrupadoPorFamilia && _lDesglosarPorAlmacen)
            {
                // Two header levels appear here: families, with article headers inside.
                // lnAuxArticulo counts headers since the last TOTAL, and lnAuxFamilia counts
                // consecutive TOTAL rows. A header right after two TOTALs (article, then family)
                // opens a new family, and the first header always does.
                bool lbPrimerTotal = true;
                bool lbCambioAGruopByFamilia;
                int lnAuxArticulo = 0;
                int lnAuxFamilia = 0;
                Stack<int> loStackRowsForDelete = new Stack<int>();
                int lnRowTotalFamilia = 0;
                int lnRowTotalArticulo = 0;
                int lnDestiny;

                //Recorrer línea a línea para hacer los tratamientos necesarios de los campos de agrupación
                foreach (DataRow ldrRowResult in ldtResult.Rows)
                {
                    if (ldrRowResult["bold"] != DBNull.Value && Convert.ToBoolean(ldrRowResult["bold"])
                        && !string.IsNullOrEmpty(Convert.ToString(ldrRowResult["codtitulo"])))
                    {
                        // Trace: family header F is first. Article header A1 follows with
                        // lnAuxArticulo 1, then details. A1's TOTAL, seen with lnAuxFamilia 0, is
                        // an article total. Header A2 sees lnAuxFamilia 1 and stays an article.
                        // After A2's TOTAL, a second TOTAL with lnAuxFamilia 1 is F's total,
                        // leaving lnAuxArticulo 0 and lnAuxFamilia 2, so the next header is a
                        // family.
                        if ((lnAuxArticulo == 0 && lnAuxFamilia == 2) || lbPrimerTotal)
                        {
                            lcGroupBy = "familia";
                            lcGroupByText = "nombrefamilia";
                            lbPrimerTotal = false;
                            lbCambioAGruopByFamilia = true;
                        }
                        else
                        {
                            lcGroupBy = "articulo";
                            lcGroupByText = "nombrearticulo";
                            lbCambioAGruopByFamilia = false;
                        }

                        // The header's codtitulo becomes the family or article code shown in the
                        // report.
                        ldrRowResult[lcGroupBy] = ldrRowResult["codtitulo"];

                        // The name is the part of titulo after the first " - "; for example, "F01
                        // - Herrajes" gives "Herrajes". A titulo with no " - " after its first
                        // character leaves the name column unchanged.
                        if (ldrRowResult["titulo"].ToString().IndexOf(" - ") > 0)
                        {
                            ldrRowResult[lcGroupByText] = ldrRowResult["titulo"].ToString().Substring(
                                ldrRowResult["titulo"].ToString().IndexOf(" - ") + 3,
                                ldrRowResult["titulo"].ToString().Length -
                                (ldrRowResult["titulo"].ToString().IndexOf(" - ") + 3));
                        }

                        // The header position is remembered so the matching TOTAL row can copy its
                        // figures back up to it.
                        if (lbCambioAGruopByFamilia)
                        {
                            lnRowTotalFamilia = ldtResult.Rows.IndexOf(ldrRowResult);
                        }
                        else
                        {
                            lnRowTotalArticulo = ldtResult.Rows.IndexOf(ldrRowResult);
                        }

                        // A header resets the consecutive-TOTAL count and adds to the
                        // headers-since-TOTAL count used to classify the next header.
                        lnAuxFamilia = 0;
                        lnAuxArticulo++;
                    }
                    else
                    {
                        // Non-header rows lose the current group code and name, and the family
                        // fields too, so those values show only on headers.
                        ldrRowResult[lcGroupBy] = string.Empty;
                        ldrRowResult[lcGroupByText] = string.Empty;
                        ldrRowResult["familia"] = string.Empty;
                        ldrRowResult["nombrefamilia"] = string.Empty;

                        // Inside an article group, the first non-empty habitual supplier is kept
                        // for the article header. Without per-warehouse limits, the first non-zero
                        // maximum/minimum pair is kept as well. The detail row is then cleared so
                        // these values print once, on the header.
                        if (lcGroupBy == "articulo")
                        {
                            if (string.IsNullOrEmpty(lcProveedorHabitual))
                            {
                                lcProveedorHabitual = ldrRowResult["proveedorhabitual"].ToString();
                            }

                            if (!_lUsaStockAgrupPorAlmacen)
                            {
                                if (lnMaximoArticulo == 0 && lnMinimoArticulo == 0 && ldrRowResult["maximo"] != DBNull.Value)
                                {
                                    lnMaximoArticulo = Convert.ToDecimal(ldrRowResult["maximo"]);
                                    lnMinimoArticulo = Convert.ToDecimal(ldrRowResult["minimo"]);
                                }
                            }
                        }


                        if (lcGroupBy == "articulo")
                        {
                            ldrRowResult["proveedorhabitual"] = string.Empty;

                            if (!_lUsaStockAgrupPorAlmacen)
                            {
                                ldrRowResult["maximo"] = 0;
                                ldrRowResult["minimo"] = 0;
                            }

                        }



                        // A bold row without codtitulo whose titulo starts with TOTAL closes a
                        // group. With lnAuxFamilia 0 it closes an article, otherwise the family,
                        // and its six quantities are copied onto the remembered header row.
                        if (ldrRowResult["bold"] != DBNull.Value && Convert.ToBoolean(ldrRowResult["bold"])
                            && string.IsNullOrEmpty(Convert.ToString(ldrRowResult["codtitulo"]))
                            && !string.IsNullOrEmpty(Convert.ToString(ldrRowResult["titulo"])) && ldrRowResult["titulo"].ToString().Substring(0, 5) == "TOTAL")
                        {
                            if (lnAuxFamilia == 0)
                            {
                                lcGroupBy = "articulo";
                                lcGroupByText = "nombrearticulo";
                                lnDestiny = lnRowTotalArticulo;
                            }
                            else
                            {
                                lcGroupBy = "familia";
                                lcGroupByText = "nombrefamilia";
                                lnDestiny = lnRowTotalFamilia;
                            }

                            lnAuxArticulo = 0;
                            lnAuxFamilia++;

                            ldtResult.Rows[lnDestiny]["stock"] = ldrRowResult["stock"];
                            ldtResult.Rows[lnDestiny]["virtual"] = ldrRowResult["virtual"];
                            ldtResult.Rows[lnDestiny]["disponible"] = ldrRowResult["disponible"];
                            ldtResult.Rows[lnDestiny]["pedidoventa"] = ldrRowResult["pedidoventa"];
                            ldtResult.Rows[lnDestiny]["pedidocompra"] = ldrRowResult["pedidocompra"];
                            ldtResult.Rows[lnDestiny]["pendienteproducir"] = ldrRowResult["pendienteproducir"];

                            // Only article headers receive the collected supplier and limits. The
                            // TOTAL row is queued for deletion, and the collectors are reset for
                            // the next article.
                            if (lcGroupBy == "articulo")
                            {
                                ldtResult.Rows[lnRowTotalArticulo]["proveedorhabitual"] = lcProveedorHabitual;

                                if (!_lUsaStockAgrupPorAlmacen)
                                {
                                    ldtResult.Rows[lnRowTotalArticulo]["maximo"] = lnMaximoArticulo;
                                    ldtResult.Rows[lnRowTotalArticulo]["minimo"] = lnMinimoArticulo;
                                }
                            }

                            //En la línea donde se encuentra TOTALES - se eliminará después.
                            loStackRowsForDelete.Push(ldtResult.Rows.IndexOf(ldrRowResult));

                            lcProveedorHabitual = string.Empty;
                            lnMaximoArticulo = 0;
                            lnMinimoArticulo = 0;
                        }
                        else
                        {
                            // Bold rows with neither code nor title are blank separators and are
                            // queued for deletion. Every non-total row here resets the
                            // consecutive-TOTAL count.
                            if (ldrRowResult["bold"] != DBNull.Value && Convert.ToBoolean(ldrRowResult["bold"])
                                && string.IsNullOrEmpty(Convert.ToString(ldrRowResult["codtitulo"]))
                                && string.IsNullOrEmpty(Convert.ToString(ldrRowResult["titulo"])))
                            {
                                //Líneas en blanco, marcar para eliminar.
                                loStackRowsForDelete.Push(ldtResult.Rows.IndexOf(ldrRowResult));
                            }

                            lnAuxFamilia = 0;
                        }
                    }
                }

                // Indices were pushed in ascending order and come out highest first, so each
                // deletion leaves the lower indices still waiting pointing at the right rows.
                foreach (int laY in loStackRowsForDelete)
                {
                    ldtResult.Rows[laY].Delete();
                }
            }
            else if (_TipoMostrado != TipoMostrado.Desglosado || _lDesglosarPorAlmacen)
            {
                // Single header level for the remaining grouped layouts. lcGroupBy stays the
                // column chosen by the switch, each header stores its index in lnRowTotalFamilia,
                // and each TOTAL row copies its figures back to the most recent header.
                Stack<int> loStackRowsForDelete = new Stack<int>();
                int lnRowTotalFamilia = 0;
                foreach (DataRow ldrRowResult in ldtResult.Rows)
                {
                    if (ldrRowResult["bold"] != DBNull.Value && Convert.ToBoolean(ldrRowResult["bold"])
                        && !string.IsNullOrEmpty(Convert.ToString(ldrRowResult["codtitulo"])))
                    {
                        {
                            // As in the two-level case, codtitulo fills the group code and the
                            // text after " - " in titulo fills the group name.
                            ldrRowResult[lcGroupBy] = ldrRowResult["codtitulo"];

                            if (ldrRowResult["titulo"].ToString().IndexOf(" - ") > 0)
                            {
                                ldrRowResult[lcGroupByText] = ldrRowResult["titulo"].ToString().Substring(
                                    ldrRowResult["titulo"].ToString().IndexOf(" - ") + 3,
                                    ldrRowResult["titulo"].ToString().Length -
                                    (ldrRowResult["titulo"].ToString().IndexOf(" - ") + 3));
                            }

                            lnRowTotalFamilia = ldtResult.Rows.IndexOf(ldrRowResult);
                        }
                    }
                    else
                    {
                        // The supplier is collected only when grouping by article. Limits are
                        // collected when grouping by article without per-warehouse limits, or by
                        // warehouse with them; in each case the first non-zero pair seen is kept.
                        if (lcGroupBy == "articulo" ||
                            (lcGroupBy == "almacen" && _lUsaStockAgrupPorAlmacen))
                        {
                            if (lcGroupBy == "articulo" && string.IsNullOrEmpty(lcProveedorHabitual))
                            {
                                lcProveedorHabitual = ldrRowResult["proveedorhabitual"].ToString();
                            }

                            if ((lcGroupBy == "articulo" && !_lUsaStockAgrupPorAlmacen) || (lcGroupBy == "almacen" && _lUsaStockAgrupPorAlmacen))
                            {
                                if (lnMaximoArticulo == 0 && lnMinimoArticulo == 0 && ldrRowResult["maximo"] != DBNull.Value)
                                {
                                    lnMaximoArticulo = Convert.ToDecimal(ldrRowResult["maximo"]);
                                    lnMinimoArticulo = Convert.ToDecimal(ldrRowResult["minimo"]);
                                }
                            }
                        }

                        // Detail and total rows lose the group code and name, so those values
                        // appear on the header only.
                        ldrRowResult[lcGroupBy] = string.Empty;
                        ldrRowResult[lcGroupByText] = string.Empty;

                        // In article grouping the supplier is blanked on detail rows; limits are
                        // blanked too unless they are kept per warehouse.
                        if (lcGroupBy == "articulo")
                        {
                            if (lcGroupBy == "articulo")
                            {
                                ldrRowResult["proveedorhabitual"] = string.Empty;
                            }
                            
                            if ((lcGroupBy == "articulo" && !_lUsaStockAgrupPorAlmacen) || lcGroupBy == "almacen")
                            {
                                ldrRowResult["maximo"] = 0;
                                ldrRowResult["minimo"] = 0;
                            }
                        }

                        // A TOTAL row copies its six quantities onto the last header. In article
                        // grouping, the header also gets the collected supplier and, without
                        // per-warehouse limits, the collected limits.
                        if (ldrRowResult["bold"] != DBNull.Value && Convert.ToBoolean(ldrRowResult["bold"])
                                                                 && string.IsNullOrEmpty(Convert.ToString(ldrRowResult["codtitulo"]))
                                                                 && !string.IsNullOrEmpty(Convert.ToString(ldrRowResult["titulo"])) && ldrRowResult["titulo"].ToString().Substring(0, 5) == "TOTAL")
                        {
                            ldtResult.Rows[lnRowTotalFamilia]["stock"] = ldrRowResult["stock"];
                            ldtResult.Rows[lnRowTotalFamilia]["virtual"] = ldrRowResult["virtual"];
                            ldtResult.Rows[lnRowTotalFamilia]["disponible"] = ldrRowResult["disponible"];
                            ldtResult.Rows[lnRowTotalFamilia]["pedidoventa"] = ldrRowResult["pedidoventa"];
                            ldtResult.Rows[lnRowTotalFamilia]["pedidocompra"] = ldrRowResult["pedidocompra"];
                            ldtResult.Rows[lnRowTotalFamilia]["pendienteproducir"] = ldrRowResult["pendienteproducir"];

                            if (lcGroupBy == "articulo" || (lcGroupBy == "almacen" && _lUsaStockAgrupPorAlmacen))
                            {
                                if (lcGroupBy == "articulo")
                                {
                                    ldtResult.Rows[lnRowTotalFamilia]["proveedorhabitual"] = lcProveedorHabitual;
                                }

                                if (lcGroupBy == "articulo" && !_lUsaStockAgrupPorAlmacen)
                                {
                                    ldtResult.Rows[lnRowTotalFamilia]["maximo"] = lnMaximoArticulo;
                                    ldtResult.Rows[lnRowTotalFamilia]["minimo"] = lnMinimoArticulo;
                                }
                            }

                            //En la línea donde se encuentra TOTALES - se eliminará después.
                            loStackRowsForDelete.Push(ldtResult.Rows.IndexOf(ldrRowResult));
                            lcProveedorHabitual = string.Empty;
                            lnMaximoArticulo = 0;
                            lnMinimoArticulo = 0;
                        }
                        else if (ldrRowResult["bold"] != DBNull.Value && Convert.ToBoolean(ldrRowResult["bold"])
                            && string.IsNullOrEmpty(Convert.ToString(ldrRowResult["codtitulo"]))
                            && string.IsNullOrEmpty(Convert.ToString(ldrRowResult["titulo"])))
                        {
                            //Líneas en blanco, marcar para eliminar.
                            loStackRowsForDelete.Push(ldtResult.Rows.IndexOf(ldrRowResult));
                        }
                    }
                }

                // Deletion runs from the highest index down, so pending lower indices stay valid.
                foreach (int laY in loStackRowsForDelete)
                {
                    ldtResult.Rows[laY].Delete();
                }
            }
        }

        /// <summary>
        /// Runs the article query, with filters and ORDER BY, into _dtArticulos and collapses it
        /// with GroupArticulos. When limits are not per warehouse, it also loads the filtered
        /// warehouse list. It then sets _numeroRegistros and totalProgres. Example: 200 articles
        /// and 5 warehouses give 1,000 combinations and totalProgres = 990 / 1,200 / 10 = 0.0825,
        /// so 1,200 steps reach 99.
        /// </summary>
        private void GetDatosIniciales()
        {
            string lcSQL = QueryArticulos() + FiltersArticulos() + SortArticulos();

            _dtArticulos.Clear();
            
            DB.SQLExec(lcSQL, ref _dtArticulos);

            GroupArticulos(ref _dtArticulos);
            
            if (!_lUsaStockAgrupPorAlmacen)
            {
                string lcSQLAlmacen = QueryAlmacenes() + FiltersAlmacenes();
                
                _dtAlmacenes.Clear();
                
                DB.SQLExec(lcSQLAlmacen, ref _dtAlmacenes);

                // With no articles or no warehouses the count is 0 and totalProgres keeps its
                // previous value, avoiding a division by zero.
                _numeroRegistros = _dtArticulos.Rows.Count * _dtAlmacenes.Rows.Count;

                if (_numeroRegistros > 0)
                {
                    totalProgres = (990/(decimal) (_numeroRegistros + _dtArticulos.Rows.Count))/10;
                }
            }
            else
            {
                // Here each row already pairs an article with a warehouse, so the row count is
                // both the work and the step count: 400 rows give 990 / 400 / 10 = 0.2475 per row
                // and 99 at the end.
                _numeroRegistros = _dtArticulos.Rows.Count;

                if (_numeroRegistros > 0)
                {
                    totalProgres = (990/(decimal) _numeroRegistros)/10;
                }
            }
        }

        /// <summary>
        /// Creates the result rows. For each row of _dtArticulos, it loads one Stock as of today
        /// for that article, its family, subfamily and brand, and, with size breakdown, its size
        /// and colour. It then reads existences, virtual, available, order and production totals
        /// through GetTotalesStock for each warehouse needed. Negative stock rows are dropped
        /// unless negatives are included; zero stock is kept here and left to FiltrarDatos.
        /// </summary>
        private void CalcularDatos(ref DataTable ldtResult)
        {
            string lcArticulo = string.Empty;
            string lcAlmacen = string.Empty;
            string lcTalla = string.Empty;
            string lcColor = string.Empty;
            bool lladoAlmacen = _lDesglosarPorAlmacen || _TipoMostrado == TipoMostrado.AgrupadoPorAlmacen;
            DataTable ldtResultFiltrado = new DataTable();

            int progres = 0;
            int _NumFila = 0;

            decimal lnStock = 0;

            if (_dtArticulos.Rows.Count > 0)
            {
                // OnStart is sent only when there is at least one article. The step counter then
                // advances once per article and once per warehouse visited, and each step is
                // multiplied by totalProgres for the reported percentage.
                _lisObservadores.ForEach(loEle => loEle.OnStart());

                foreach (DataRow ldrArticulos in _dtArticulos.Rows)
                {
                    
                    _NumFila = _NumFila + 1;
                    progres = Convert.ToInt32(_NumFila * totalProgres);

                    _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", progres, "")));

                    Stock loStock = new Stock();
                    lcTalla = string.Empty;
                    lcColor = string.Empty;
                    lcArticulo = Convert.ToString(ldrArticulos["articulo"]);
                    if (_lUsaTallaColor && _lDesglosarTallaColor)
                    {
                        lcTalla = Convert.ToString(ldrArticulos["talla"]);
                        lcColor = Convert.ToString(ldrArticulos["color"]);
                    }
                    else
                    {
                        lcTalla = string.Empty;
                        lcColor = string.Empty;
                    }

                    // Each range uses the same value as minimum and maximum, so the Stock covers
                    // just this article's classification.
                    loStock._Fecha = DateTime.Today;

                    loStock._Articulo_Min = lcArticulo;
                    loStock._Articulo_Max = lcArticulo;

                    loStock._Familia_Min = Convert.ToString(ldrArticulos["familia"]);
                    loStock._Familia_Max = Convert.ToString(ldrArticulos["familia"]);

                    loStock._Subfamilia_Min = Convert.ToString(ldrArticulos["subfamilia"]);
                    loStock._Subfamilia_Max = Convert.ToString(ldrArticulos["subfamilia"]);

                    loStock._Marca_Min = Convert.ToString(ldrArticulos["marca"]);
                    loStock._Marca_Max = Convert.ToString(ldrArticulos["marca"]);

                    if (_lUsaTallaColor && _lDesglosarTallaColor)
                    {
                        loStock._Talla_Min = Convert.ToString(ldrArticulos["talla"]);
                        loStock._Talla_Max = Convert.ToString(ldrArticulos["talla"]);

                        loStock._Color_Min = Convert.ToString(ldrArticulos["color"]);
                        loStock._Color_Max = Convert.ToString(ldrArticulos["color"]);
                    }

                    // Stocks2 is the default calculation. Articles with venserie set switch to
                    // SeriesAgrupado, or to ModelosAgrupado when a modelo is present.
                    loStock._TipoCalculo = Stock.TipoCalculo.Stocks2;

                    if (Convert.ToString(ldrArticulos["articulo"]) != null)
                    {
                        if (Convert.ToBoolean(ldrArticulos["venserie"]))
                        {
                            if (string.IsNullOrWhiteSpace(Convert.ToString(ldrArticulos["modelo"])))
                            {
                                loStock._TipoCalculo = Stock.TipoCalculo.SeriesAgrupado;
                            }
                            else
                            {
                                loStock._TipoCalculo = Stock.TipoCalculo.ModelosAgrupado;
                            }
                        }
                    }

                    // _GetStock runs once per article, and every GetTotalesStock call that follows
                    // reads from this loaded instance.
                    loStock._GetStock();

                    lcAlmacen = string.Empty;
                    lnStock = 0;

                    // Without per-warehouse limits, warehouses come from _dtAlmacenes. With
                    // warehouse breakdown or grouping, each warehouse is tried for the article,
                    // and each one counts as a progress step.
                    if (!_lUsaStockAgrupPorAlmacen)
                    {
                        if (_lDesglosarPorAlmacen ||
                            _TipoMostrado == TipoMostrado.AgrupadoPorAlmacen)
                        {
                            foreach (DataRow ldrRows in _dtAlmacenes.Rows)
                            {
                                _NumFila = _NumFila + 1;
                                progres = Convert.ToInt32(_NumFila * totalProgres);
                                _lisObservadores.ForEach(
                                    loEle => loEle.OnNext(new ProgresoProceso(this, "", progres, "")));

                                lcAlmacen = Convert.ToString(ldrRows["codigo"]);

                                // With size breakdown, an article/warehouse/size/colour
                                // combination already in the result is not added again, so
                                // repeated rows from the query give a single line.
                                if (_lDesglosarTallaColor)
                                {
                                    ldtResultFiltrado.Clear();

                                    ldtResultFiltrado = ldtResult.AsEnumerable().Where(encontrados =>
                                        encontrados.Field<string>("almacen") == lcAlmacen.ToString() &&
                                        encontrados.Field<string>("articulo") == lcArticulo.ToString() && 
                                        encontrados.Field<string>("talla") == lcTalla.ToString() && 
                                        encontrados.Field<string>("color") == lcColor.ToString()).__CopyToDataTable();
                                }
                                
                                if (!_lDesglosarTallaColor || (ldtResultFiltrado != null && ldtResultFiltrado.Rows.Count == 0))
                                { 
                                    lnStock = GetTotalesStock(loStock, "EXISTENCIAS", lcAlmacen);

                                    // Negative stock is kept only when negatives are included. For
                                    // example, stock -2 is dropped with that option off, while
                                    // stock 0 always passes at this point.
                                    if (_lIncluirStockNegativo || (!_lIncluirStockNegativo && lnStock >= 0))
                                    {
                                        DataRow loRow = ldtResult.NewRow();
                                        loRow["almacen"] = lcAlmacen;
                                        loRow["nombrealmacen"] = Convert.ToString(ldrRows["nombre"]);
                                        loRow["articulo"] = lcArticulo;
                                        loRow["articulo2"] = lcArticulo;
                                        loRow["nombrearticulo"] = Convert.ToString(ldrArticulos["nombrearticulo"]);
                                        loRow["familia"] = Convert.ToString(ldrArticulos["familia"]);
                                        loRow["nombrefamilia"] = Convert.ToString(ldrArticulos["nombrefamilia"]);
                                        loRow["serie"] = string.Empty;
                                        loRow["lote"] = string.Empty;
                                        loRow["talla"] = lcTalla;
                                        loRow["color"] = lcColor;

                                        loRow["stock"] = lnStock;
                                        loRow["virtual"] = GetTotalesStock(loStock, "VIRTUAL", lcAlmacen);
                                        loRow["disponible"] = GetTotalesStock(loStock, "DISPONIBLE", lcAlmacen);
                                        loRow["pedidocompra"] = GetTotalesStock(loStock, "PEDICOM", lcAlmacen);
                                        loRow["pedidoventa"] = GetTotalesStock(loStock, "PEDIVEN", lcAlmacen);
                                        // Pending production is read only with production in use;
                                        // otherwise it is 0.
                                        if (_lUsaFabricacion)
                                        {
                                            loRow["pendienteproducir"] = GetTotalesStock(loStock, "PENDIENTE_PRODUCCION", lcAlmacen);
                                        }
                                        else
                                        {
                                            loRow["pendienteproducir"] = 0;
                                        }
                                        // Limits and habitual supplier come from the article row,
                                        // not from the Stock object.
                                        loRow["maximo"] = Convert.ToDecimal(ldrArticulos["maximo"]);
                                        loRow["minimo"] = Convert.ToDecimal(ldrArticulos["minimo"]);

                                        loRow["proveedorhabitual"] = Convert.ToString(ldrArticulos["proveedorhabitual"]);

                                        ldtResult.Rows.Add(loRow);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no warehouse split, a single row with a blank warehouse holds
                            // totals read without warehouse detail.
                            lnStock = GetTotalesStock(loStock, "EXISTENCIAS", String.Empty, false);

                            if (_lIncluirStockNegativo || (!_lIncluirStockNegativo && lnStock >= 0))
                            {
                                DataRow loRow = ldtResult.NewRow();
                                loRow["almacen"] = string.Empty;
                                loRow["nombrealmacen"] = string.Empty;
                                loRow["articulo"] = lcArticulo;
                                loRow["articulo2"] = lcArticulo;
                                loRow["nombrearticulo"] = Convert.ToString(ldrArticulos["nombrearticulo"]);
                                loRow["familia"] = Convert.ToString(ldrArticulos["familia"]);
                                loRow["nombrefamilia"] = Convert.ToString(ldrArticulos["nombrefamilia"]);
                                loRow["serie"] = string.Empty;
                                loRow["lote"] = string.Empty;
                                loRow["talla"] = lcTalla;
                                loRow["color"] = lcColor;

                                loRow["stock"] = lnStock;
                                loRow["virtual"] = GetTotalesStock(loStock, "VIRTUAL", String.Empty,false);
                                loRow["disponible"] = GetTotalesStock(loStock, "DISPONIBLE", String.Empty, false);
                                loRow["pedidocompra"] = GetTotalesStock(loStock, "PEDICOM", String.Empty, false);
                                loRow["pedidoventa"] = GetTotalesStock(loStock, "PEDIVEN", String.Empty, false);
                                loRow["pendienteproducir"] = GetTotalesStock(loStock, "PENDIENTE_PRODUCCION", String.Empty, false);
                                loRow["maximo"] = Convert.ToDecimal(ldrArticulos["maximo"]);
                                loRow["minimo"] = Convert.ToDecimal(ldrArticulos["minimo"]);

                                loRow["proveedorhabitual"] = Convert.ToString(ldrArticulos["proveedorhabitual"]);
                                
                                ldtResult.Rows.Add(loRow);
                            }
                        }

                        loStock = null;
                    }
                    else
                    {
                        // With per-warehouse limits the warehouse comes from the article row
                        // itself, and lladoAlmacen decides whether totals are read for that
                        // warehouse or across all of them. Without a split, almacen is whatever
                        // GroupArticulos kept (the Max of the group), while the figures are
                        // overall totals.
                        lcAlmacen = Convert.ToString(ldrArticulos["almacen"]);

                        if (_lDesglosarTallaColor)
                        {
                            ldtResultFiltrado.Clear();

                            ldtResultFiltrado = ldtResult.AsEnumerable().Where(encontrados =>
                                encontrados.Field<string>("almacen") == lcAlmacen.ToString() &&
                                encontrados.Field<string>("articulo") == lcArticulo.ToString() &&
                                encontrados.Field<string>("talla") == lcTalla.ToString() &&
                                encontrados.Field<string>("color") == lcColor.ToString()).__CopyToDataTable();
                        }

                        // The same duplicate check as in the warehouse loop applies when sizes are
                        // broken down.
                        if (!_lDesglosarTallaColor || (ldtResultFiltrado != null && ldtResultFiltrado.Rows.Count == 0))
                        {
                            lnStock = GetTotalesStock(loStock, "EXISTENCIAS", lcAlmacen, lladoAlmacen);

                            if (_lIncluirStockNegativo || (!_lIncluirStockNegativo && lnStock >= 0))
                            {
                                DataRow loRow = ldtResult.NewRow();
                                loRow["almacen"] = lcAlmacen;
                                loRow["nombrealmacen"] = Convert.ToString(ldrArticulos["nombrealmacen"]);
                                loRow["articulo"] = lcArticulo;
                                loRow["articulo2"] = lcArticulo;
                                loRow["nombrearticulo"] = Convert.ToString(ldrArticulos["nombrearticulo"]);
                                loRow["familia"] = Convert.ToString(ldrArticulos["familia"]);
                                loRow["nombrefamilia"] = Convert.ToString(ldrArticulos["nombrefamilia"]);
                                loRow["serie"] = string.Empty;
                                loRow["lote"] = string.Empty;
                                loRow["talla"] = lcTalla;
                                loRow["color"] = lcColor;

                                loRow["stock"] = lnStock;
                                loRow["virtual"] = GetTotalesStock(loStock, "VIRTUAL", lcAlmacen, lladoAlmacen);
                                loRow["disponible"] = GetTotalesStock(loStock, "DISPONIBLE", lcAlmacen, lladoAlmacen);
                                loRow["pedidocompra"] = GetTotalesStock(loStock, "PEDICOM", lcAlmacen, lladoAlmacen);
                                loRow["pedidoventa"] = GetTotalesStock(loStock, "PEDIVEN", lcAlmacen, lladoAlmacen);
                                loRow["pendienteproducir"] = GetTotalesStock(loStock, "PENDIENTE_PRODUCCION", lcAlmacen, lladoAlmacen);
                                loRow["maximo"] = Convert.ToDecimal(ldrArticulos["maximo"]);
                                loRow["minimo"] = Convert.ToDecimal(ldrArticulos["minimo"]);

                                loRow["proveedorhabitual"] = Convert.ToString(ldrArticulos["proveedorhabitual"]);

                                ldtResult.Rows.Add(loRow);
                            }
                        }
                    }
                    loStock = null;
                }
            }
        }

        /// <summary>
        /// Hands the filtered and sorted rows to ExtensionesListados.__Agrupar. It passes the group
        /// column for the layout, the text columns to carry along and the six quantities to sum,
        /// then replaces ldtResult with the grouped table that TratamientoFinalDeLosTotales later
        /// reshapes.
        /// </summary>
        private void AgruparDatos(ref DataTable ldtResult)
        {
            // Same condition as in _DataTable, so a plain listing without warehouse breakdown is
            // left as it is.
            if (_TipoMostrado != TipoMostrado.Desglosado || _lDesglosarPorAlmacen)
            {
                List<string> llstCamposAgrupar = new List<string>();
                List<string> llstCamposTextos = new List<string>();
                List<string> llstCamposSumar = new List<string>();
                string lcGroupText = string.Empty;
                string lcGroupTextText = string.Empty;
                
                // maximo and minimo are not summed; TratamientoFinalDeLosTotales puts the
                // collected limits on headers.
                llstCamposSumar.Add("stock");
                llstCamposSumar.Add("virtual");
                llstCamposSumar.Add("disponible");
                llstCamposSumar.Add("pedidoventa");
                llstCamposSumar.Add("pedidocompra");
                llstCamposSumar.Add("pendienteproducir");
                
                switch (_TipoMostrado)
                {
                    case TipoMostrado.Desglosado:
                        lcGroupText = "articulo";
                        lcGroupTextText = "nombrearticulo";
                        break;
                    case TipoMostrado.AgrupadoPorFamilia:
                        lcGroupText = "familia";
                        lcGroupTextText = "nombrefamilia";
                        break;
                    case TipoMostrado.AgrupadoPorAlmacen:
                        lcGroupText = "almacen";
                        lcGroupTextText = "nombrealmacen";
                        break;
                }

                llstCamposAgrupar.Add(lcGroupText);
                llstCamposTextos.Add(lcGroupTextText);

                // The family layout with warehouse breakdown nests article groups inside families.
                // It adds the article code as a second level and carries the article name and
                // supplier as text columns. This is the two-level case that
                // TratamientoFinalDeLosTotales treats separately.
                if (_TipoMostrado == TipoMostrado.AgrupadoPorFamilia && _lDesglosarPorAlmacen)
                {
                    llstCamposAgrupar.Add("articulo");

                    llstCamposTextos.Add("nombrearticulo");
                    llstCamposTextos.Add("proveedorhabitual");
                }

                // A null or empty result is left untouched.
                if (ldtResult != null && ldtResult.Rows.Count > 0)
                {
                    ldtResult = ExtensionesListados.__Agrupar(ldtResult, llstCamposAgrupar, llstCamposTextos, llstCamposSumar, false, "titulo", false, "");
                }
            }
        }

        /// <summary>
        /// Builds the base SELECT, wrapped as dat so that filters and ORDER BY can use its column
        /// names. Without per-warehouse limits it reads articles with family, subfamily and brand,
        /// plus size and colour rows when those are used. The two LEFT JOINs give one row per size
        /// × colour combination, so 3 sizes and 2 colours give 6 rows for one article.
        /// </summary>
        private string QueryArticulos()
        {
            string lcSQL;

            if (!_lUsaStockAgrupPorAlmacen)
            {
                // The habitual supplier is the TOP 1 of the per-size/colour maxima of proveedor
                // among referpro rows marked PREDET whose size and colour match or are blank, or
                // '' when there is none. With sizes off, those conditions become 1 = 1. Only
                // articles with a non-empty family and art.stock equal to DB.SQLString(false) are
                // read.
                lcSQL = @"SELECT * 
                           FROM (SELECT art.codigo AS articulo,
                                        art.codigo AS articulo2,
	                                    art.nombre AS nombrearticulo,
			                            art.baja,
	                                    art.venserie,
                                        art.modelo,
                                        art.maximo,
                                        art.minimo,
                                        '' AS serie,
                                        '' AS lote,
                                        art.stock,
	                                    fam.codigo AS familia,
	                                    fam.nombre AS nombrefamilia,
	                                    " + DB.SQLNvl("sufam.codigo", DB.SQLString(string.Empty)) + @" AS subfamilia,
                                        " + DB.SQLNvl("mar.codigo", DB.SQLString(string.Empty)) + @" AS marca,
                                        " + (_lUsaTallaColor ? " " + DB.SQLNvl("tall.talla", DB.SQLString(string.Empty)) + " AS talla," : "") + @"
                                        " + (_lUsaTallaColor ? " " + DB.SQLNvl("col.color", DB.SQLString(string.Empty)) + " AS color," : "") + @"
		                                coalesce((SELECT TOP 1 (MAX(refp.proveedor)) 
		                                          FROM " + DB.SQLDatabase("GESTION", "referpro") + @" AS refp
		                                          WHERE refp.ARTICULO = art.codigo AND 
                                                        " + (_lUsaTallaColor ? " (refp.talla = tall.TALLA OR refp.talla = '') AND" : "1 = 1 AND") + @"
                                                        " + (_lUsaTallaColor ? " (refp.color = col.COLOR OR refp.color = '') AND" : "1 = 1 AND") + @"
		                                                refp.PREDET = " + DB.SQLString(true) + @"
                                                  GROUP BY refp.ARTICULO, refp.talla, refp.color), '') AS proveedorhabitual
                                FROM " + DB.SQLDatabase("GESTION", "articulo") + @" AS art
                                LEFT JOIN " + DB.SQLDatabase("GESTION", "familias") + @" fam ON art.familia = fam.codigo
                                LEFT JOIN " + DB.SQLDatabase("GESTION", "subfam") + @" sufam On art.subfamilia = sufam.codigo
                                LEFT JOIN " + DB.SQLDatabase("GESTION", "marcas") + @" mar ON art.marca = mar.codigo
                                " + (_lUsaTallaColor ? "LEFT JOIN " + DB.SQLDatabase("COMUNES", "art_colo") + @" col ON art.codigo = col.articulo" : "") + @"
                                " + (_lUsaTallaColor ? "LEFT JOIN " + DB.SQLDatabase("COMUNES", "art_tall") + @" tall ON art.codigo = tall.articulo" : "") + @"
                                WHERE art.stock = " + DB.SQLString(false) + @" AND art.familia != '') AS dat
                           WHERE 1=1  "; //Este 1 = 1 se añade para poder iniciar los filtros con un AND sin problemas
            }
            else
            {
                // With per-warehouse limits, rows come from stoalmmm, one per warehouse, article,
                // size and colour. Each carries that row's maximum and minimum and the warehouse
                // name; family, subfamily and brand are wrapped in DB.SQLNvl with an empty-string
                // fallback.
                lcSQL = @"SELECT *
                           FROM (SELECT sto.almacen,
                                        alm.nombre AS nombrealmacen,
		                                sto.articulo,
                                        sto.articulo AS articulo2,
	                                    art.nombre AS nombrearticulo,
		                                art.baja,
	                                    art.venserie,
                                        art.modelo,
		                                sto.maximo,
		                                sto.minimo,
                                        '' AS serie,
                                        '' AS lote,  
	                                    " + DB.SQLNvl("fam.codigo", DB.SQLString(string.Empty)) + @" AS familia,
                                        " + DB.SQLNvl("fam.nombre", DB.SQLString(string.Empty)) + @" AS nombrefamilia,
	                                    " + DB.SQLNvl("sufam.codigo", DB.SQLString(string.Empty)) + @" AS subfamilia,
                                        " + DB.SQLNvl("mar.codigo", DB.SQLString(string.Empty)) + @" AS marca,
                                        sto.talla,
	                                    sto.color,
		                                coalesce((SELECT TOP 1 (MAX(refp.proveedor)) 
		                                          FROM " + DB.SQLDatabase("GESTION", "referpro") + @" AS refp
		                                          WHERE refp.ARTICULO = sto.ARTICULO AND 
                                                        (sto.TALLA = refp.talla OR refp.talla = '')	AND
                                                        (sto.COLOR = refp.color OR refp.color = '') AND
			                                            refp.PREDET = " + DB.SQLString(true) + @"
                                                  GROUP BY refp.ARTICULO, refp.talla, refp.color), '') AS proveedorhabitual
                                FROM " + DB.SQLDatabase("GESTION", "stoalmmm") + @" AS sto
                                LEFT JOIN " + DB.SQLDatabase("GESTION", "articulo") + @" art ON sto.ARTICULO = art.codigo
                                LEFT JOIN " + DB.SQLDatabase("GESTION", "almacen") + @" alm ON sto.ALMACEN = alm.codigo
                                LEFT JOIN " + DB.SQLDatabase("GESTION", "familias") + @" fam ON art.familia = fam.codigo
                                LEFT JOIN " + DB.SQLDatabase("GESTION", "subfam") + @" sufam On art.subfamilia = sufam.codigo
                                LEFT JOIN " + DB.SQLDatabase("GESTION", "marcas") + @" mar ON art.marca = mar.codigo
                                WHERE art.stock = " + DB.SQLString(false) + @" AND art.familia != '') AS dat
                           WHERE 1 = 1 "; //Este 1 = 1 se añade para poder iniciar los filtros con un AND sin problemas
            }

            return lcSQL;
        }

        /// <summary>
        /// Returns the code and name of warehouses, narrowed by FiltersAlmacenes. The result is
        /// loaded only when limits are not kept per warehouse.
        /// </summary>
        private string QueryAlmacenes()
        {
            var lcSQL = @"SELECT alm.codigo,
	                                 alm.nombre
                              FROM " + DB.SQLDatabase("GESTION", "almacen") + @" AS alm
                              WHERE 1=1"; //Este 1 = 1 se añade para poder iniciar los filtros con un AND sin problemas

            return lcSQL;
        }

        /// <summary>
        /// Appends the user's filters on the dat columns. The warehouse filter goes here only with
        /// per-warehouse limits, because only that query has an almacen column; otherwise
        /// FiltersAlmacenes applies it. Articles marked baja are excluded unless the option
        /// includes them.
        /// </summary>
        private string FiltersArticulos()
        {
            string lcFiltros = string.Empty;

            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "dat", "articulo");
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "dat", "marca");
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "dat", "familia");
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "dat", "subfamilia");
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "dat", "proveedorhabitual");

            if (_lUsaStockAgrupPorAlmacen)
            {
                lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "dat", "almacen");
            }

            if (_lUsaTallaColor)
            {
                lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "dat", "talla");
                lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "dat", "color");
            }

            if (!_lIncluirArticulosDeBaja)
            {
                lcFiltros = lcFiltros + " AND dat.baja = " + DB.SQLString(false) + " ";
            }

            return lcFiltros;
        }

        private string FiltersAlmacenes()
        {
            string lcFiltros = string.Empty;

            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "alm", "codigo");

            return lcFiltros;
        }

        /// <summary>
        /// Applies FiltrarDatosWhere and sorts, with one branch per layout and breakdown
        /// combination. The group key comes first, then article code or name per _TipoOrden, then
        /// warehouse, size and colour when those are broken down. Example: AgrupadoPorFamilia,
        /// sorted by name, with warehouse breakdown, sorts by nombrefamilia, nombrearticulo,
        /// almacen.
        /// </summary>
        private void FiltrarDatos(ref DataTable ldtResult)
        {
            var ldtResultFiltrado = new DataTable();

            if (_TipoMostrado == TipoMostrado.AgrupadoPorFamilia)
            {
                if (_lDesglosarPorAlmacen)
                {
                    if (_lDesglosarTallaColor)
                    {
                        ldtResultFiltrado = ldtResult.AsEnumerable().Where(stocks => FiltrarDatosWhere(stocks))
                            .OrderBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("familia") :
                                stocks.Field<string>("nombrefamilia"))
                            .ThenBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("articulo") :
                                stocks.Field<string>("nombrearticulo"))
                            .ThenBy(stocks => stocks.Field<string>("almacen"))
                            .ThenBy(stocks => stocks.Field<string>("talla"))
                            .ThenBy(stocks => stocks.Field<string>("color")).__CopyToDataTable();
                    }
                    else
                    {
                        ldtResultFiltrado = ldtResult.AsEnumerable().Where(stocks => FiltrarDatosWhere(stocks))
                            .OrderBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("familia") :
                                stocks.Field<string>("nombrefamilia"))
                            .ThenBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("articulo") :
                                stocks.Field<string>("nombrearticulo"))
                            .ThenBy(stocks => stocks.Field<string>("almacen")).__CopyToDataTable();
                    }
                }
                else
                {
                    if (_lDesglosarTallaColor)
                    {
                        ldtResultFiltrado = ldtResult.AsEnumerable().Where(stocks => FiltrarDatosWhere(stocks))
                            .OrderBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("familia") :
                                stocks.Field<string>("nombrefamilia"))
                            .ThenBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("articulo") :
                                stocks.Field<string>("nombrearticulo"))
                            .ThenBy(stocks => stocks.Field<string>("talla"))
                            .ThenBy(stocks => stocks.Field<string>("color")).__CopyToDataTable();
                    }
                    else
                    {
                        ldtResultFiltrado = ldtResult.AsEnumerable().Where(stocks => FiltrarDatosWhere(stocks))
                            .OrderBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("familia") :
                                stocks.Field<string>("nombrefamilia"))
                            .ThenBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("articulo") :
                                stocks.Field<string>("nombrearticulo")).__CopyToDataTable();
                    }
                }

                ldtResult = ldtResultFiltrado;
            }

            // Warehouse grouping sorts by warehouse code or name first, then by article, then by
            // size and colour when broken down.
            if (_TipoMostrado == TipoMostrado.AgrupadoPorAlmacen)
            {
                if (_lDesglosarTallaColor)
                {
                    ldtResultFiltrado = ldtResult.AsEnumerable().Where(stocks => FiltrarDatosWhere(stocks))
                        .OrderBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                            stocks.Field<string>("almacen") :
                            stocks.Field<string>("nombrealmacen"))
                        .ThenBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                            stocks.Field<string>("articulo") :
                            stocks.Field<string>("nombrearticulo"))
                        .ThenBy(stocks => stocks.Field<string>("talla"))
                        .ThenBy(stocks => stocks.Field<string>("color")).__CopyToDataTable();
                }
                else
                {
                    ldtResultFiltrado = ldtResult.AsEnumerable().Where(stocks => FiltrarDatosWhere(stocks))
                        .OrderBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                            stocks.Field<string>("almacen") :
                            stocks.Field<string>("nombrealmacen"))
                        .ThenBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                            stocks.Field<string>("articulo") :
                            stocks.Field<string>("nombrearticulo")).__CopyToDataTable();
                }

                ldtResult = ldtResultFiltrado;
            }

            // Desglosado starts directly with the article key, followed by warehouse, size and
            // colour as broken down.
            if (_TipoMostrado == TipoMostrado.Desglosado)
            {
                if (_lDesglosarPorAlmacen)
                {
                    if (_lDesglosarTallaColor)
                    {
                        ldtResultFiltrado = ldtResult.AsEnumerable().Where(stocks => FiltrarDatosWhere(stocks))
                            .OrderBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("articulo") :
                                stocks.Field<string>("nombrearticulo"))
                            .ThenBy(stocks => stocks.Field<string>("almacen"))
                            .ThenBy(stocks => stocks.Field<string>("talla"))
                            .ThenBy(stocks => stocks.Field<string>("color")).__CopyToDataTable();
                    }
                    else
                    {
                        ldtResultFiltrado = ldtResult.AsEnumerable().Where(stocks => FiltrarDatosWhere(stocks))
                            .OrderBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("articulo") :
                                stocks.Field<string>("nombrearticulo"))
                            .ThenBy(stocks => stocks.Field<string>("almacen")).__CopyToDataTable();
                    }
                }
                else
                {
                    if (_lDesglosarTallaColor)
                    {
                        ldtResultFiltrado = ldtResult.AsEnumerable().Where(stocks => FiltrarDatosWhere(stocks))
                            .OrderBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("articulo") :
                                stocks.Field<string>("nombrearticulo"))
                            .ThenBy(stocks => stocks.Field<string>("talla"))
                            .ThenBy(stocks => stocks.Field<string>("color")).__CopyToDataTable();
                    }
                    else
                    {
                        ldtResultFiltrado = ldtResult.AsEnumerable().Where(stocks => FiltrarDatosWhere(stocks))
                            .OrderBy(stocks => _TipoOrden == TipoOrden.Codigo ?
                                stocks.Field<string>("articulo") :
                                stocks.Field<string>("nombrearticulo")).__CopyToDataTable();
                    }
                }

                ldtResult = ldtResultFiltrado;
            }
        }

        /// <summary>
        /// Row filter that combines the below-minimum and zero-stock options. Example with minimo
        /// 10: stock 0 passes only when zero stock is included, stock 4 passes, and stock 12 fails.
        /// Without the below-minimum option only stock 0 can be dropped, and negative stock always
        /// passes.
        /// </summary>
        private bool FiltrarDatosWhere(DataRow stocks)
        {
            if (stocks == null)
            {
                return false;
            }

            if (_lSoloArticuloBajoMinimo && !_lIncluirStockCero)
            {
                return stocks.Field<decimal>("stock") < stocks.Field<decimal>("minimo") && stocks.Field<decimal>("stock") != 0M;
            }
            else if(_lSoloArticuloBajoMinimo && _lIncluirStockCero)
            {
                return stocks.Field<decimal>("stock") < stocks.Field<decimal>("minimo");
            }
            else if (!_lIncluirStockCero)
            {
                return stocks.Field<decimal>("stock") != 0M;
            }

            return true;
        }

        /// <summary>
        /// ORDER BY for the article query. The per-warehouse query sorts warehouse grouping by
        /// warehouse, then article. The article-table query has no warehouse column, so it sorts by
        /// article in that case.
        /// </summary>
        private string SortArticulos()
        {
            string lcSQL = "ORDER BY ";

            if (!_lUsaStockAgrupPorAlmacen)
            {
                if (_TipoMostrado == TipoMostrado.Desglosado)
                {
                    lcSQL = lcSQL + " dat.articulo ";
                }

                if (_TipoMostrado == TipoMostrado.AgrupadoPorFamilia)
                {
                    lcSQL = lcSQL + " dat.familia, dat.articulo ";
                }

                if (_TipoMostrado == TipoMostrado.AgrupadoPorAlmacen)
                {
                    lcSQL = lcSQL + " dat.articulo ";
                }
            }
            else
            {
                if (_TipoMostrado == TipoMostrado.Desglosado)
                {
                    lcSQL = lcSQL + " dat.articulo ";
                }

                if (_TipoMostrado == TipoMostrado.AgrupadoPorFamilia)
                {
                    lcSQL = lcSQL + " dat.familia, dat.articulo ";
                }

                if (_TipoMostrado == TipoMostrado.AgrupadoPorAlmacen)
                {
                    lcSQL = lcSQL + " dat.almacen, dat.articulo";
                }
            }

            return lcSQL;
        }

        /// <summary>
        /// Collapses query rows to the level CalcularDatos iterates over. Limits are summed across
        /// collapsed per-warehouse rows; article limits repeated on size/colour rows take the Max.
        /// Text fields take the Max value of the group.
        /// </summary>
        private void GroupArticulos(ref DataTable _dtArticulos)
        {
            // With per-warehouse limits, stoalmmm gives one row per size and colour, so rows are
            // collapsed to the level the options need. With a warehouse split and no size
            // breakdown, this gives one row per article and warehouse with limits summed, and size
            // and colour blank. With a warehouse split and size breakdown, the rows stay as they
            // are. Example: S/red minimum 2 and M/red minimum 3 in warehouse 1 give 5.
            if (_lUsaStockAgrupPorAlmacen)
            {
                if (_lDesglosarPorAlmacen || _TipoMostrado == TipoMostrado.AgrupadoPorAlmacen)
                {
                    if (!_lDesglosarTallaColor)
                    {
                        var loArticulosAgrupados =
                            (from stocks in _dtArticulos.AsEnumerable()
                             group stocks by new
                             {
                                 articulo = stocks.Field<string>("ARTICULO"),
                                 almacen = stocks.Field<string>("ALMACEN"),
                             } into gArtAlm
                            where gArtAlm.Any()
                             select new
                             {
                                 // Max over booleans is true when any row of the group has
                                 // venserie set.
                                 articulo = gArtAlm.Key.articulo,
                                 almacen = gArtAlm.Key.almacen,
                                 nombrealmacen = gArtAlm.Max(c => c.Field<string>("NOMBREALMACEN")),
                                 nombrearticulo = gArtAlm.Max(c => c.Field<string>("NOMBREARTICULO")),
                                 venserie = gArtAlm.Max(c => c.Field<bool>("VENSERIE")),
                                 modelo = gArtAlm.Max(c => c.Field<string>("MODELO")),
                                 maximo = gArtAlm.Sum(c => c.Field<decimal>("MAXIMO")),
                                 minimo = gArtAlm.Sum(c => c.Field<decimal>("MINIMO")),
                                 familia = gArtAlm.Max(c => c.Field<string>("FAMILIA")),
                                 nombrefamilia = gArtAlm.Max(c => c.Field<string>("NOMBREFAMILIA")),
                                 subfamilia = gArtAlm.Max(c => c.Field<string>("SUBFAMILIA")),
                                 marca = gArtAlm.Max(c => c.Field<string>("MARCA")),
                                 talla = string.Empty,
                                 color = string.Empty,
                                 proveedorhabitual = gArtAlm.Max(c => c.Field<string>("PROVEEDORHABITUAL")),
                             }).__CopyToDataTable();

                        _dtArticulos = loArticulosAgrupados;
                    }
                }
                else
                {
                    // With no warehouse split and size breakdown, there is one row per article,
                    // size and colour, with limits summed over warehouses. almacen and its name
                    // are the group Max.
                    if (_lDesglosarTallaColor)
                    {
                        var loArticulosAgrupados = (
                                from stocks in _dtArticulos.AsEnumerable()
                                group stocks by new
                                {
                                    articulo = stocks.Field<string>("ARTICULO"),
                                    talla = stocks.Field<string>("TALLA"),
                                    color = stocks.Field<string>("COLOR")
                                } into gArtAlm
                                where gArtAlm.Any()
                                select new
                                {
                                    articulo = gArtAlm.Key.articulo,
                                    talla = gArtAlm.Key.talla,
                                    color = gArtAlm.Key.color,
                                    almacen = gArtAlm.Max(c => c.Field<string>("ALMACEN")),
                                    nombrealmacen = gArtAlm.Max(c => c.Field<string>("NOMBREALMACEN")),
                                    nombrearticulo = gArtAlm.Max(c => c.Field<string>("NOMBREARTICULO")),
                                    venserie = gArtAlm.Max(c => c.Field<bool>("VENSERIE")),
                                    modelo = gArtAlm.Max(c => c.Field<string>("MODELO")),
                                    maximo = gArtAlm.Sum(c => c.Field<decimal>("MAXIMO")),
                                    minimo = gArtAlm.Sum(c => c.Field<decimal>("MINIMO")),
                                    familia = gArtAlm.Max(c => c.Field<string>("FAMILIA")),
                                    nombrefamilia = gArtAlm.Max(c => c.Field<string>("NOMBREFAMILIA")),
                                    subfamilia = gArtAlm.Max(c => c.Field<string>("SUBFAMILIA")),
                                    marca = gArtAlm.Max(c => c.Field<string>("MARCA")),
                                    proveedorhabitual = gArtAlm.Max(c => c.Field<string>("PROVEEDORHABITUAL"))
                                }).__CopyToDataTable();

                        _dtArticulos = loArticulosAgrupados;
                    }
                    else
                    {
                        /*Desglosado por articulo -- Agrupando por articulo*/
                        var loArticulosAgrupados = (
                            from stocks in _dtArticulos.AsEnumerable()
                            group stocks by new
                            {
                                // Everything for the article is summed across warehouses, sizes
                                // and colours; minimums 5 in one warehouse and 3 in another give
                                // 8.
                                articulo = stocks.Field<string>("ARTICULO")
                            } into gArt
                            where gArt.Any()
                            select new
                            {
                                articulo = gArt.Key.articulo,
                                almacen = gArt.Max(c => c.Field<string>("ALMACEN")),
                                nombrealmacen = gArt.Max(c => c.Field<string>("NOMBREALMACEN")),
                                nombrearticulo = gArt.Max(c => c.Field<string>("NOMBREARTICULO")),
                                venserie = gArt.Max(c => c.Field<bool>("VENSERIE")),
                                modelo = gArt.Max(c => c.Field<string>("MODELO")),
                                maximo = gArt.Sum(c => c.Field<decimal>("MAXIMO")),
                                minimo = gArt.Sum(c => c.Field<decimal>("MINIMO")),
                                familia = gArt.Max(c => c.Field<string>("FAMILIA")),
                                nombrefamilia = gArt.Max(c => c.Field<string>("NOMBREFAMILIA")),
                                subfamilia = gArt.Max(c => c.Field<string>("SUBFAMILIA")),
                                marca = gArt.Max(c => c.Field<string>("MARCA")),
                                talla = string.Empty,
                                color = string.Empty,
                                proveedorhabitual = gArt.Max(c => c.Field<string>("PROVEEDORHABITUAL"))
                            }).__CopyToDataTable();

                        _dtArticulos = loArticulosAgrupados;
                    }
                }
            }
            else
            {
                // Article-table query without size breakdown: the joins repeat the article limits
                // on every row. For example, 3 sizes × 2 colours give 6 rows with maximo 50, which
                // collapse to 50 rather than 300. With size breakdown, the six rows stay.
                if (!_lDesglosarTallaColor)
                {
                    var loArticulosAgrupados = (
                        from stocks in _dtArticulos.AsEnumerable()
                        group stocks by new { articulo = stocks.Field<string>("ARTICULO") } into gArt
                        where gArt.Any()
                        select new
                        {
                            articulo = gArt.Key.articulo,
                            nombrearticulo = gArt.Max(c => c.Field<string>("NOMBREARTICULO")),
                            venserie = gArt.Max(c => c.Field<bool>("VENSERIE")),
                            modelo = gArt.Max(c => c.Field<string>("MODELO")),
                            maximo = gArt.Max(c => c.Field<decimal>("MAXIMO")),
                            minimo = gArt.Max(c => c.Field<decimal>("MINIMO")),
                            familia = gArt.Max(c => c.Field<string>("FAMILIA")),
                            nombrefamilia = gArt.Max(c => c.Field<string>("NOMBREFAMILIA")),
                            subfamilia = gArt.Max(c => c.Field<string>("SUBFAMILIA")),
                            marca = gArt.Max(c => c.Field<string>("MARCA")),
                            talla = string.Empty,
                            color = string.Empty,
                            proveedorhabitual = gArt.Max(c => c.Field<string>("PROVEEDORHABITUAL"))
                        }
                        ).__CopyToDataTable();

                    _dtArticulos = loArticulosAgrupados;
                }
            }
        }
    }
}
