/*
 * Builds a stock valuation report. It sets up the filter and option controls, checks the chosen
 * options, and produces the DataTable that the report file renders. _SetDefaultValues prepares the
 * controls and keeps the deposit checkbox in a field, which _RefreshScreen later restyles. _Valid
 * and _DataTable each read the options into the shared fields, and those fields then decide the
 * report file, the navigation buttons, the visible columns and how rows are grouped. _DataTable
 * queries stock for units, and for weight and boxes when enabled, then chains several preparation
 * steps and turns each prepared row into a valued line. It then groups and totals the lines and
 * can break them down by series or lots.
 */
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;

using _Operacion_Calculo = brinoria.listados.Clases.Listados._Operacion_Calculo;
using brinoria.@global;
using brinoria.objetos;
using velnetor;
using brinoria.interficies;
using brinoria.functions;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;

namespace brinoria.listados.Listados
{
    public partial class ValoracionStock : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Picks the layout from the grouping mode last read into _nDesglosadoAgrupado. Mode 1 gets
        /// opc2, and every other value, including the initial 0, gets opc1. Only _Valid and
        /// _DataTable update the field, so the result follows whichever of those ran last.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                if (_nDesglosadoAgrupado == 1)
                {//opc2
                    return "list_valoracion_stock.opc2.report";
                }
                else
                {//opc1
                    return "list_valoracion_stock.opc1.report";
                }
            }
        }

        /// <summary>
        /// Puts the controls in their starting state from the flags _lDepositos, _lFabricacion,
        /// _lUtilizarPrevistas, _lUsaSeries and _lUsaLotes and from global variables. Each option
        /// control is looked up by key first, so a missing one is skipped. toControlsFiltros,
        /// however, must hold txtFechaDesdeHasta, because it is indexed and cast without a check.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            //Valores por defecto de los filtros.
            string Fecha;
            // Both ends of the date range start at today, formatted with the global date mask.
            Fecha = DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);
            txtFechaDesdeHasta miControl_Fecha = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            miControl_Fecha._Desde = Fecha;
            miControl_Fecha._Hasta = Fecha;

            //Valores por defecto de las opciones.
            if (toControlsOpciones.ContainsKey("chCalculodelprecio"))
            {
                ewcheckbox c = (ewcheckbox)toControlsOpciones["chCalculodelprecio"];
                c.Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chIncluirdepositosde"))
            {
                // Stored in a field so _RefreshScreen can change its margin later. It is visible
                // only when deposits are in use.
                loCheckDepositosCalculo = (ewcheckbox)toControlsOpciones["chIncluirdepositosde"];
                loCheckDepositosCalculo.Visible = _lDepositos;
            }

            // Without deposits, the separator, label and combo of the deposit section are hidden.
            // The separator key is cast to ewpanel, not ewlabel.
            if (!_lDepositos)
            {
                if (toControlsOpciones.ContainsKey("ewlabelSeparador"))
                {
                    ewpanel c = (ewpanel)toControlsOpciones["ewlabelSeparador"];
                    c.Visible = false;
                }
                
                if (toControlsOpciones.ContainsKey("ewlabelSegunstock"))
                {
                    ewlabel c = (ewlabel)toControlsOpciones["ewlabelSegunstock"];
                    c.Visible = false;
                }

                if (toControlsOpciones.ContainsKey("cmbExistenciasincluy"))
                {
                    ewcombobox c = (ewcombobox)toControlsOpciones["cmbExistenciasincluy"];
                    c.Visible = false;
                }
                    
            }

            if (toControlsOpciones.ContainsKey("chComponentesproducc"))
            {
                ewcheckbox c = (ewcheckbox)toControlsOpciones["chComponentesproducc"];
                c.Checked = true;
                // The box starts checked, but without manufacturing, or when forecasts are used,
                // it is hidden and unchecked, so the option reads false.
                if (!_lFabricacion || _lUtilizarPrevistas)
                {
                    c.Visible = false;
                    c.Checked = false;
                }
            }

            if (toControlsOpciones.ContainsKey("chArticulosatransfor"))
            {
                ewcheckbox c = (ewcheckbox)toControlsOpciones["chArticulosatransfor"];
                c.Checked = true;
                if (!_lFabricacion)
                {
                    c.Visible = false;
                    c.Checked = false;
                }
            }

            // With wl_torbetro set, the include-articles box is hidden and the price combo loses
            // two entries. Both branches end on the same entry: items A, B, C, D become B, D and
            // index 0 selects B, which the else branch selects as index 1 of the untouched list.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                if (toControlsOpciones.ContainsKey("chIncluirarticulosde"))
                {
                    ewcheckbox c = (ewcheckbox)toControlsOpciones["chIncluirarticulosde"];
                    c.Visible = false;
                }
                if (toControlsOpciones.ContainsKey("cmbPMStockUltimocost"))
                {
                    ewcombobox c = (ewcombobox)toControlsOpciones["cmbPMStockUltimocost"];
                    // Index 2 must go first: removing index 0 first would shift the remaining
                    // items down, and RemoveAt(2) would then drop a different entry. With wl_torbetro
                    // set, the combo needs at least three items here.
                    c.Items.RemoveAt(2);
                    c.Items.RemoveAt(0);
                    c.SelectedIndex = 0;
                }
            }
            else
            {
                if (toControlsOpciones.ContainsKey("cmbPMStockUltimocost"))
                {
                    ewcombobox c = (ewcombobox)toControlsOpciones["cmbPMStockUltimocost"];
                    c.SelectedIndex = 1;
                }
            }

            if (toControlsOpciones.ContainsKey("chExistenciassindepo"))
            {
                ewcheckbox c = (ewcheckbox)toControlsOpciones["chExistenciassindepo"];
                // Starts checked. With deposits in use, all three stock boxes start checked and
                // tipoExistencias gives 0; without deposits only this box is checked, giving 2,
                // and its caption becomes Existencias.
                c.Checked = true;
                if (!_lDepositos)
                {
                    c.Text = "Existencias";
                }
            }

            if (toControlsOpciones.ContainsKey("chDepositosdecompra"))
            {
                ewcheckbox c = (ewcheckbox)toControlsOpciones["chDepositosdecompra"];
                // The chained assignment sets Visible and then copies the same value to Checked.
                // Without deposits both boxes are hidden and unchecked, so tipoExistencias never
                // sees them.
                c.Checked = c.Visible = _lDepositos;
            }

            if (toControlsOpciones.ContainsKey("chDepositosdeventa"))
            {
                ewcheckbox c = (ewcheckbox)toControlsOpciones["chDepositosdeventa"];
                c.Checked = c.Visible = _lDepositos;
            }

            if (toControlsOpciones.ContainsKey("chDesglosarseries"))
            {
                ewcheckbox c = (ewcheckbox)toControlsOpciones["chDesglosarseries"];
                // Series and lot breakdown boxes are enabled and visible only when the matching
                // usage flag is on.
                c.Enabled = c.Visible = _lUsaSeries;
            }

            if (toControlsOpciones.ContainsKey("chDesglosarlotes"))
            {
                ewcheckbox c = (ewcheckbox)toControlsOpciones["chDesglosarlotes"];
                c.Enabled = c.Visible = _lUsaLotes;
                // The caption uses the configured lot name returned by getNombreLotes, which
                // _Valid also uses in its message.
                c.Text = "Desglosar " + getNombreLotes();
            }

            if (toControlsOpciones.ContainsKey("txtTarifa"))
            {
                txtTarifa c = (txtTarifa)toControlsOpciones["txtTarifa"];
                // Starts on the default rate code from the wc_tarifapret global, with the browser
                // and maintenance buttons hidden.
                c._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));
                c._Mostrar_Browser = false;
                c._Mostrar_Mante = false;
            }
        }

        private DateTime? _ldFecha;
        private bool _lOrden_Nombre;
        /// <summary>
        /// Read from nDesglosadoAgrupad by _Valid and _DataTable. It selects the report file, the
        /// navigation buttons, the columns and the grouping applied in _DataTable.
        /// </summary>
        private int _nDesglosadoAgrupado;
        private bool _lDesglosarporAlmacen;
        private bool _lCalculodelPrecio;
        /// <summary>
        /// Chooses the source column for precio in asignarCoste: 0 PMSTO, 1 COST_ULT, 2 PMCOM, 3
        /// SINGASTOS, 4 TARIFA. Any other value leaves precio at 0.
        /// </summary>
        private int _nTipoPrecio;
        /// <summary>
        /// Code produced by tipoExistencias from the three stock checkboxes; -1 means none of them
        /// is checked.
        /// </summary>
        private int _nTipoExistencias;
        private bool _lExistencias;
        private bool _lDepositosCompra;
        private bool _lDepositosVenta;
        private bool _lComponentesProduccionPendientes;
        private bool _lArticulosTransformacionPendientes;
        private bool _lIncluirArticulosdeBaja;
        private bool _lIncluirStocksaCero;
        private bool _lIncluirStocksNegativos;
        private bool _lDesglosarSeries;
        private bool _lDesglosarLotes;
        private bool _lIncluirdepositosCalculo;
        /// <summary>
        /// Assigned only in _SetDefaultValues and then used in _RefreshScreen, so it stays null
        /// until the defaults have run with that control present.
        /// </summary>
        private ewcheckbox loCheckDepositosCalculo;
        /// <summary>
        /// Read by _Valid right after prepararArticulos as the row count for the size limit.
        /// </summary>
        private int _nRegistros;

        /// <summary>
        /// Reads the options into the shared fields and checks the rules in order. It returns false
        /// with _Error_Message set at the first broken rule, so only one message is reported. The
        /// message is cleared first, so a pass leaves it empty.
        /// </summary>
        public override bool _Valid()
        {
            _Error_Message = string.Empty;
            _nDesglosadoAgrupado = _Opcion_Entero("nDesglosadoAgrupad");
            _lDesglosarporAlmacen = _Opcion_Logico("lDesglosarporalmace");
            _lIncluirStocksaCero = _Opcion_Logico("lIncluirstocksacero");
            _lIncluirStocksNegativos = _Opcion_Logico("lIncluirstocksnegat");
            _lDesglosarSeries = _Opcion_Logico("lDesglosarseries");
            _lDesglosarLotes = _Opcion_Logico("lDesglosarlotes");
            _nTipoPrecio = _Opcion_Entero("nPMStockUltimocost");
            _ctxtTarifa = _Opcion_String("ctxtTarifa");
            _lCalculodelPrecio = _Opcion_Logico("lCalculodelprecio");
            _lIncluirdepositosCalculo = _Opcion_Logico("lIncluirdepositosde");

            // Must run before the deposit checks below, because it is what fills _lDepositosCompra
            // from the lDepositosdecompra option.
            _nTipoExistencias = tipoExistencias();
            if (_nTipoExistencias == -1)
            {
                _Error_Message = "Para mostrar el listado, debe de seleccionar alguna opción de stock.";
                return false;
            }

            // Price type 4 reads the TARIFA column in asignarCoste, so it needs a rate code.
            if (string.IsNullOrWhiteSpace(_ctxtTarifa) && _nTipoPrecio == 4)
            {
                _Error_Message = "Para mostrar el listado, debe de seleccionar una tarifa.";
                return false;
            }

            // When deposits are included in the price calculation, only price types 0 (PMSTO) and
            // 2 (PMCOM) pass; 1, 3 and 4 are rejected. Including deposits in the calculation also
            // requires purchase deposits to be checked among the stock options.
            if (_lDepositos)
            {
                if (_lCalculodelPrecio && _lIncluirdepositosCalculo)
                {
                    if (_nTipoPrecio == 1 || _nTipoPrecio > 2)
                    {
                        _Error_Message = "Para incluir depósitos de compra en el cálculo, el cálculo del precio deber ser: P.M. Stock o P.M. Compra.";
                        return false;
                    }
                }

                if (_lIncluirdepositosCalculo && !_lDepositosCompra)
                {
                    _Error_Message = "Para incluir depósitos de compra en el cálculo, es necesarioa seleccionar depósitos de compra en el apartado de Stock.";
                    return false;
                }
            }

            // Zero stocks together with a per-warehouse breakdown is the only case measured in
            // advance. It calls prepararArticulos on a throwaway table with the chosen date and
            // the third argument set to true.
            if (_lIncluirStocksaCero && _lDesglosarporAlmacen)
            {
                DateTime? Fecha = filtroFechaValoracionStock("Fecha");

                DataTable ldtArticulo = new DataTable();
                prepararArticulos(ref ldtArticulo, Fecha, true);

                // This is integer division. 1,999,999 rows gives 1 and passes, while 2,000,000
                // gives 2 and fails, so rejection starts at two million rows. The message shows
                // the quotient, not the row count.
                if (_nRegistros / 1000000 > 1)
                {
					_Error_Message = "Para mostrar el listado, debe de filtrar por un almacén. (" + Convert.ToString((_nRegistros / 1000000).ToString()) + ")";
					return false;
			    }
            }

            // _DataTable only breaks down series and lots when the mode is not 1, and mode 1 drops
            // the article columns in _ReportColumns, so both breakdowns are refused together with
            // family grouping.
            if(_nDesglosadoAgrupado == 1 && _lDesglosarSeries)
            {
                _Error_Message = "La opción de mostrar agrupado por familias no es compatible con desglosar series.";
                return false;
            }
            if (_nDesglosadoAgrupado == 1 && _lDesglosarLotes)
            {
                _Error_Message = "La opción de mostrar agrupado por familias no es compatible con desglosar " + getNombreLotes() + ".";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lets the base refresh first, then indents the include-deposits checkbox. It uses the
        /// field set in _SetDefaultValues, so that method must already have run with an options
        /// dictionary containing the same key.
        /// </summary>
        public override void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._RefreshScreen(toControlsFiltros, toControlsOpciones);
            if (toControlsOpciones.ContainsKey("chIncluirdepositosde"))
            {
                loCheckDepositosCalculo.Margin = new Padding(20, 5, 0, 1);
            }
        }

        /// <summary>
        /// Offers the article target for modes 0 and 2, the family target for mode 1, and nothing
        /// for any other value. The getter builds a new dictionary on each read and ignores
        /// whatever the setter passed to the base.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                Dictionary<string, string> result = new Dictionary<string, string>();

                switch (_nDesglosadoAgrupado)
                {
                    case 0:
                    case 2://por artículos
                        result.Add("Articulo", "Ver artículo");
                        break;
                    case 1://familia
                        result.Add("Familia", "Ver família");
                        break;
                }

                return result;
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the article or family screen for the code in the selected row. A null row, an
        /// unknown key or a blank code does nothing. Each key is offered only in a mode whose table
        /// keeps the matching column.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            string ldbEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            switch (tcKeyNavigate)
            {
                case "Articulo":
                    {
                        string lcArticulo = Convert.ToString(trRow["articulo"]);
                        if (!string.IsNullOrWhiteSpace(lcArticulo))
                            _Navegar(Pantalla.Articulo, new List<string> { lcArticulo });
                        break;
                    }
                case "Familia":
                    {
                        string lcFamilia = Convert.ToString(trRow["familia"]);
                        if (!string.IsNullOrWhiteSpace(lcFamilia))
                            _Navegar(Pantalla.Familia, new List<string> { lcFamilia });
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds the visible columns in display order and rebuilds _dicDefEntidades from scratch,
        /// linking each code column to a table and its CODIGO field. For example, mode 1 with price
        /// calculation and no other flags gives familia, nombre_fam, unidades, total.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> loColumns = new List<string>();
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                //_nDesglosadoAgrupado => 0: Por artículos, 1: Por Familias, 2: Familias con artículos

                if (_lDesglosarporAlmacen)
                {
                    _dicDefEntidades.Add("almacen", new DefEntidad { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = string.Empty, _Empresa = false });
                    loColumns.Add("almacen");
                }

                if (_nDesglosadoAgrupado == 1)
                {
                    _dicDefEntidades.Add("familia", new DefEntidad { _DB = "GESTION", _Tabla = "FAMILIAS", _Campo = "CODIGO", _Relacion = string.Empty, _Empresa = false });
                    loColumns.Add("familia");
                    loColumns.Add("nombre_fam");
                }
                else
                {
                    _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = string.Empty, _Empresa = false });
                    loColumns.Add("articulo");
                    loColumns.Add("nombre");
                }

                // Size and colour depend on the wl_color global, which is read on every call, and
                // point at the COMUNES database instead of GESTION.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
                {
                    _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = string.Empty, _Empresa = false });
                    _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = string.Empty, _Empresa = false });
                    loColumns.Add("talla");
                    loColumns.Add("color");
                }
                if (_lDesglosarSeries)
                {
                    loColumns.Add("serie");
                    loColumns.Add("garantia");
                }
                if (_lDesglosarLotes)
                {
                    loColumns.Add("lote");
                    loColumns.Add("caducidad");
                }
                if (_lPeso)
                {
                    loColumns.Add("peso");
                }

                if (_lCajas)
                {
                    loColumns.Add("cajas");
                }
                loColumns.Add("unidades");
                if (_lCalculodelPrecio)
                {
                    // In family mode only the total is listed; the unit price appears only on
                    // article-level lines.
                    if (_nDesglosadoAgrupado != 1)
                        loColumns.Add("precio");
                    loColumns.Add("total");
                }
                return loColumns;
            }
        }

        /// <summary>
        /// Replaces any dictionary the caller passed with captions for the family and article name
        /// columns before handing over to the base, so a caller's own entries are discarded.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            tldTranslate = new Dictionary<string, string>
                {
                    { "familia", "Familia" },
                    { "nombre_fam", "Nombre familia" },
                    { "nombre", "Nombre artículo" }
                };
            base._SetColumnCaptions(tldTranslate); //LLAMA AL DE LA CLASE PADRE
        }

        /// <summary>
        /// Re-reads every option instead of relying on _Valid, which also fills fields _Valid never
        /// sets, such as the date, name order, production and write-off flags.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtValoracion = new DataTable();
            DataTable ldtStock, ldtPeso, ldtCajas;

            _ldFecha = filtroFechaValoracionStock("Fecha");
            _lOrden_Nombre = _Opcion_Entero("nCodigoNombrecombo") == 1;
            _nDesglosadoAgrupado = _Opcion_Entero("nDesglosadoAgrupad");
            _lDesglosarporAlmacen = _Opcion_Logico("lDesglosarporalmace", false);
            _lCalculodelPrecio = _Opcion_Logico("lCalculodelprecio", false);
            _nTipoPrecio = _Opcion_Entero("nPMStockUltimocost");
            _ctxtTarifa = _Opcion_String("ctxtTarifa");
            _nTipoExistencias = tipoExistencias();
            _lComponentesProduccionPendientes = _Opcion_Logico("lComponentesproducc", false);
            _lArticulosTransformacionPendientes = _Opcion_Logico("lArticulosatransfor", false);
            _lIncluirArticulosdeBaja = _Opcion_Logico("lIncluirarticulosde", false);
            _lIncluirStocksaCero = _Opcion_Logico("lIncluirstocksacero", false);
            _lIncluirStocksNegativos = _Opcion_Logico("lIncluirstocksnegat", false);
            _lDesglosarSeries = _Opcion_Logico("lDesglosarseries", false);
            _lDesglosarLotes = _Opcion_Logico("lDesglosarlotes", false);
            _lIncluirdepositosCalculo = _Opcion_Logico("lIncluirdepositosde", false);

            Stock loStock = new Stock();
            loStock._Fecha = _ldFecha;

            Stock.TipoValoracion lTipoValoracion;
            // Turns the code from tipoExistencias into a valuation kind. 0 and any unlisted value,
            // including -1, fall to default and value stock including both deposit kinds.
            switch (_nTipoExistencias)
            {
                default://Incluyendo depósitos (compra y venta)
                    lTipoValoracion = Stock.TipoValoracion.IncluyendoDepositos;
                    break;
                case 1://Depósitos de venta
                    lTipoValoracion = Stock.TipoValoracion.DepositosVenta;
                    break;
                case 2://Sin depósitos
                    lTipoValoracion = Stock.TipoValoracion.SinDepositos;
                    break;
                case 3://Depósitos de compra
                    lTipoValoracion = Stock.TipoValoracion.DepositosCompra;
                    break;
                case 4://Existencias + depósitos de compra
                    lTipoValoracion = Stock.TipoValoracion.ExistenciasDepositosCompra;
                    break;
                case 5://Existencias + depósitos de venta
                    lTipoValoracion = Stock.TipoValoracion.ExistenciasDepositosVenta;
                    break;
                case 6://Solo depósitos (compra y venta)
                    lTipoValoracion = Stock.TipoValoracion.SoloDepositos;
                    break;
                case 7://Existencias + depósitos (compra)
                    lTipoValoracion = Stock.TipoValoracion.ConDepositosCompra;
                    break;
                case 8://Existencias + depósitos (venta)
                    lTipoValoracion = Stock.TipoValoracion.ConDepositosVenta;
                    break;
            }

            // The weight and boxes tables start as schema-only clones of the stock result, taken
            // before prepararArticulos receives ldtStock by reference. When a measure is off, its
            // clone only gains a peso or cajas column, defaulting to 0, with no rows.
            ldtStock = consultarStock(loStock, Stock.TipoCalculo.Stocks, lTipoValoracion);
            ldtPeso = ldtStock.Clone();
            ldtCajas = ldtStock.Clone();

            prepararArticulos(ref ldtStock, _ldFecha);

            if (_lPeso)
            {
                ldtPeso = consultarStock(loStock, Stock.TipoCalculo.Peso, lTipoValoracion);
            }
            else
            {
                ldtPeso.Columns.Add("peso", typeof(decimal)).DefaultValue = 0;
            }

            if (_lCajas)
            {
                ldtCajas = consultarStock(loStock, Stock.TipoCalculo.Cajas, lTipoValoracion);
            }
            else
            {
                ldtCajas.Columns.Add("cajas", typeof(decimal)).DefaultValue = 0;
            }

            // Every column has a default, so a NewRow starts with empty strings and zeros.
            // asignarCoste relies on precio starting at 0 when no price type matches.
            ldtValoracion.Columns.Add("gruptotal", typeof(string)).DefaultValue = "";
            ldtValoracion.Columns.Add("articulo", typeof(string)).DefaultValue = "";
            ldtValoracion.Columns.Add("nombre", typeof(string)).DefaultValue = "";
            ldtValoracion.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ldtValoracion.Columns.Add("nombre_alm", typeof(string)).DefaultValue = "";
            ldtValoracion.Columns.Add("talla", typeof(string)).DefaultValue = "";
            ldtValoracion.Columns.Add("color", typeof(string)).DefaultValue = "";
            ldtValoracion.Columns.Add("cajas", typeof(decimal)).DefaultValue = 0;
            ldtValoracion.Columns.Add("peso", typeof(decimal)).DefaultValue = 0;
            ldtValoracion.Columns.Add("unidades", typeof(decimal)).DefaultValue = 0;
            ldtValoracion.Columns.Add("precio", typeof(decimal)).DefaultValue = 0;
            ldtValoracion.Columns.Add("total", typeof(decimal)).DefaultValue = 0;
            ldtValoracion.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ldtValoracion.Columns.Add("nombre_fam", typeof(string)).DefaultValue = "";
            ldtValoracion.Columns.Add("tipo_art", typeof(string)).DefaultValue = "";

            // Each step takes the previous step's table, so this order fixes what each stage
            // receives. The last table supplies the columns asignarCoste reads, ALMACEN through
            // TARIFA.
            DataTable ldtPreparandoCajas = prepararDatosCajas(ldtStock, ldtCajas);
            DataTable ldtPreparandoPeso = prepararDatosPeso(ldtPreparandoCajas, ldtPeso);
            DataTable ldtPreparandoTarifa = prepararDatosTarifa(ldtPreparandoPeso);
            DataTable ldtPreparandoSinGastos = prepararDatosSinGastos(ldtPreparandoTarifa);
            DataTable ldtPreparandoDepoCom = prepararDatosDepoCom(ldtPreparandoSinGastos);

            asignarCoste(ref ldtValoracion, ldtPreparandoDepoCom);
            // These are the four numeric columns summed by both the family grouping and the grand
            // total; precio is never summed.
            List<string> llColumnsToAgg = new List<string>();
            llColumnsToAgg.Add("total");
            llColumnsToAgg.Add("cajas");
            llColumnsToAgg.Add("peso");
            llColumnsToAgg.Add("unidades");

            agruparDatos(ref ldtValoracion);

            // In mode 2 the table is regrouped by family, and rows flagged bold in the result
            // carry the family line. Copying nombre_fam into nombre keeps the family name once the
            // family columns are removed below, so this loop has to come before that removal.
            if (_nDesglosadoAgrupado == 2)
            {
                ldtValoracion = ldtValoracion.__Agrupar("familia", "nombre_fam", llColumnsToAgg, true, true);
                foreach (DataRow ldr in ldtValoracion.Rows)
                {
                    bool llBold = Convert.ToBoolean(ldr["bold"]);
                    if(llBold)
                    {
                        ldr["nombre"] = ldr["nombre_fam"];
                    }
                }
            }

            // Family columns are kept only for mode 1, the one mode where _ReportColumns lists
            // them.
            if (_nDesglosadoAgrupado != 1)
            {
                if (ldtValoracion.Columns.Contains("familia"))
                {
                    ldtValoracion.Columns.Remove("familia");
                }
                if (ldtValoracion.Columns.Contains("nombre_fam"))
                {
                    ldtValoracion.Columns.Remove("nombre_fam");
                }
            }

            // Mode 2 already has its grouped lines from __Agrupar, so the TOTAL FINAL row summing
            // the four columns is added only for the other modes.
            if (_nDesglosadoAgrupado != 2)
            {
                ldtValoracion = ldtValoracion.__Totalizar(llColumnsToAgg, 1, "TOTAL FINAL", _Operacion_Calculo.Suma, "");
            }

            loStock = null;

            // Series and lot breakdowns run last, after totals, and never in family mode, matching
            // the rule in _Valid. Each uses the same date and valuation kind as the stock query.
            if (_nDesglosadoAgrupado != 1)
                if (_lDesglosarSeries)
                    valoracionStockSeries(ref ldtValoracion, _ldFecha, lTipoValoracion);

            if (_nDesglosadoAgrupado != 1)
                if (_lDesglosarLotes)
                    valoracionStockLotes(ref ldtValoracion, _ldFecha, lTipoValoracion);

            return ldtValoracion;
        }

        /// <summary>
        /// Combines the three stock checkboxes into one code and stores both the flags and the code
        /// in fields. With existences E, purchase deposits C and sales deposits V: E+C+V gives 0,
        /// E+C 7, E+V 8, E alone 2, C+V 6, C alone 3, V alone 1, and none -1.
        /// </summary>
        private int tipoExistencias()
        {
            _lExistencias = _Opcion_Logico("lExistenciassindepo", false);
            _lDepositosCompra = _Opcion_Logico("lDepositosdecompra", false);
            _lDepositosVenta = _Opcion_Logico("lDepositosdeventa", false);

            if (_lExistencias)
            {
                if (_lDepositosCompra && _lDepositosVenta)
                {
                    _nTipoExistencias = 0;
                    //Incluyendo depósitos (compra y venta) 
                }
                else
                {
                    // 2 is the starting value when existences are checked without both deposit
                    // kinds. The checks below replace it when exactly one kind is checked.
                    _nTipoExistencias = 2;
                    //Sin depósitos
                    if (_lDepositosCompra && !_lDepositosVenta)
                    {
                        _nTipoExistencias = 7;
                        //Existencias + depósitos (compra)
                    }
                    if (!_lDepositosCompra && _lDepositosVenta)
                    {
                        _nTipoExistencias = 8;
                        //Existencias + depósitos (venta)
                    }
                }
            }
            else
            {
                if (_lDepositosCompra && _lDepositosVenta)
                {
                    _nTipoExistencias = 6;
                    //Depositos de compra + depositos de venta
                }
                else
                {
                    // -1 remains only when neither deposit kind is checked. Both together were
                    // handled above, so at most one of the next two assignments runs.
                    _nTipoExistencias = -1;
                    if (_lDepositosCompra)
                    {
                        _nTipoExistencias = 3;
                        //Depósitos de compra
                    }
                    if (_lDepositosVenta)
                    {
                        _nTipoExistencias = 1;
                        //Depósitos de venta
                    }
                }
            }

            return _nTipoExistencias;
        }

        /// <summary>
        /// Adds one valuation row per prepared row. The source TOTAL is the quantity, so it fills
        /// unidades, and it also stays in total when no price is calculated. With pricing, precio
        /// comes from the column chosen by _nTipoPrecio, rounded to the price mask, and total
        /// becomes price times quantity rounded to the amount mask.
        /// </summary>
        private void asignarCoste(ref DataTable ldtValoracion, DataTable ldtQueryTarifa)
        {
            foreach (DataRow ldrRowTarifa in ldtQueryTarifa.Rows)
            {
                DataRow ldrRow = ldtValoracion.NewRow();

                ldrRow["almacen"] = ldrRowTarifa.Field<string>("ALMACEN");
                ldrRow["nombre_alm"] = ldrRowTarifa.Field<string>("NOMBRE_ALM");
                ldrRow["articulo"] = ldrRowTarifa.Field<string>("ARTICULO");
                ldrRow["nombre"] = ldrRowTarifa.Field<string>("NOMBRE");
                ldrRow["talla"] = ldrRowTarifa.Field<string>("TALLA");
                ldrRow["color"] = ldrRowTarifa.Field<string>("COLOR");
                ldrRow["familia"] = ldrRowTarifa.Field<string>("FAMILIA");
                ldrRow["nombre_fam"] = ldrRowTarifa.Field<string>("NOMBRE_FAM");
                ldrRow["total"] = ldrRowTarifa.Field<decimal>("TOTAL");
                ldrRow["cajas"] = ldrRowTarifa.Field<decimal>("CAJAS");
                ldrRow["peso"] = ldrRowTarifa.Field<decimal>("PESO");
                ldrRow["tipo_art"] = ldrRowTarifa.Field<string>("TIPO_ART");
                ldrRow["unidades"] = ldrRowTarifa.Field<decimal>("TOTAL");

                if (_lCalculodelPrecio)
                {
                    switch (_nTipoPrecio)
                    {
                        case 0:
                            ldrRow["precio"] = ldrRowTarifa.Field<decimal>("PMSTO");
                            break;
                        case 1:
                            ldrRow["precio"] = ldrRowTarifa.Field<decimal>("COST_ULT");
                            break;
                        case 2:
                            ldrRow["precio"] = ldrRowTarifa.Field<decimal>("PMCOM");
                            break;
                        case 3:
                            ldrRow["precio"] = ldrRowTarifa.Field<decimal>("SINGASTOS");
                            break;
                        case 4:
                            ldrRow["precio"] = ldrRowTarifa.Field<decimal>("TARIFA");
                            break;
                    }
                    // The unboxing cast works even when no case matched, because precio then still
                    // holds its decimal default of 0.
                    ldrRow["precio"] = FUNCTIONS.redondeo((decimal)ldrRow["precio"], _Mascara_Precios);

                    // Articles whose tipo_art is peso in any letter case are valued by weight when
                    // weights are enabled. For example, precio 3.20 and peso 1.5 give 4.80;
                    // otherwise precio 2.50 and 4 units give 10.00.
                    if (_lPeso && Convert.ToString(ldrRow["tipo_art"]).ToLower() == "peso")
                    {
                        ldrRow["total"] = FUNCTIONS.redondeo(Convert.ToDecimal(ldrRow["precio"]) * Convert.ToDecimal(ldrRow["peso"]), _Mascara_Importe);
                    }
                    else
                    {
                        ldrRow["total"] = FUNCTIONS.redondeo(Convert.ToDecimal(ldrRow["precio"]) * Convert.ToDecimal(ldrRow["unidades"]), _Mascara_Importe);
                    }
                }
                ldtValoracion.Rows.Add(ldrRow);
            }
        }

        /// <summary>
        /// Returns every number from the first key to the last key of DB._oAliasDBEjer as trimmed
        /// strings, including numbers between that have no key. Keys 5 and 8, for example, give
        /// "5", "6", "7", "8". It returns null when the collection is empty, and every key must
        /// convert to a short.
        /// </summary>
        private string[] obtenerEjercicios()
        {
            string[] larrEjercicios = null;
            if (DB._oAliasDBEjer.Count > 0)
            {
                short lPrimerEjercicio = Convert.ToInt16(DB._oAliasDBEjer.First().Key);
                short lUltimoEjercicio = Convert.ToInt16(DB._oAliasDBEjer.Last().Key);
                larrEjercicios = new string[(lUltimoEjercicio - lPrimerEjercicio) + 1];
                int i = 0;
                for (int iEjercicio = lPrimerEjercicio; iEjercicio <= lUltimoEjercicio; iEjercicio++)
                {
                    larrEjercicios.SetValue(iEjercicio.ToString().Trim(), i);
                    i++;
                }
            }
            return larrEjercicios;
        }
    }
}
