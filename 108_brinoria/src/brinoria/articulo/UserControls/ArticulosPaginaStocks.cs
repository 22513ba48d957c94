/*
 * Shows an article's stock on a tabbed page and edits its stock-control settings. The constructor
 * wires the control events, stores the article and calls ConstructorVarios, which fills the view
 * combos and builds the grid columns through LoadStocks. Data arrives through _Binding, which sets
 * _bIsBinding, rebuilds every tab from the article and from Stock queries, and then adjusts column
 * visibility. Resumen and Detalle share one per-warehouse DataTable built by
 * BindingStocksResumenDetalle, while the talla/color, series and lot tabs are removed and re-added
 * on each binding, depending on the article. The page sends changes of the no-control-stock
 * checkbox to subscribed observers, and it rebinds when it is told of series or lot changes.
 */
#region Namespaces

using Microsoft.Win32.TaskScheduler;
using brinoria.articulo.Forms;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.lote.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using velnetor;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace brinoria.articulo.UserControls
{
    /// <summary>
    /// Clase que hereda de PaginaManteBase para separar la página de stocks
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
    public class ArticulosPaginaStocks : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante, IObservable<CambioArtNoControlStock>, IObserver<CambioArtSeries>, IObserver<CambioArtLotes>
    {
        /// <summary>
        /// True only while _Binding runs. EwchkNoControlarStock_CheckedChanged checks it, so a
        /// checkbox change caused by BindingStocks reloading the article's value does not open the
        /// series/lot confirmation or the suplido warning. It goes back to false after the column
        /// visibility pass.
        /// </summary>
        bool _bIsBinding;

        #region Propiedades

        /// <summary>
        /// Objeto de negocio del artículo
        /// </summary>
        public Articulo _oArticulo
        {
            get
            {
                // The cast treats the maintained object as an Articulo. Before the constructor
                // assigns _ewMante, and in design mode where it is never assigned, this yields
                // null; an object of another type would make the cast throw.
                return (Articulo)_ewMante;
            }
        }

        /// <summary>
        /// Código del artículo
        /// </summary>
        public string _Articulo
        {
            get
            {
                // Reads the code straight from _ewMante without trimming. The refresh methods
                // treat a blank code as no article loaded and return early.
                return _ewMante._Codigo;
            }
        }

        /// <summary>
        /// Lista de observadores del cambio de la opción no controlar stock
        /// </summary>
        protected List<IObserver<CambioArtNoControlStock>> _lisObservadoresCambioArtNoControlStock = new List<IObserver<CambioArtNoControlStock>>();

        /// <summary>
        /// Configuración de lotes
        /// </summary>
        private LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");

        #endregion

        #region Constructores

        /// <summary>
        /// Inicializa una nueva instancia de la clase ArticulosPaginaStocks.
        /// </summary>
        public ArticulosPaginaStocks()
        {
            // Only builds the designer controls. The article, the event wiring and the column
            // setup come from the two-argument constructor.
            InitializeComponent();
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase ArticulosPaginaStocks.
        /// </summary>
        /// <param name="toArticulo">Objeto de negocio del mantenimiento: Artículos</param>
        /// <param name="loForm">Formulario principal</param>
        public ArticulosPaginaStocks(ewbase.ewMante toArticulo, formul.FormBase loForm = null)
            : this()
        {
            // In design mode the control gets no article, no event handlers and no column setup,
            // so LoadStocks never reads the global settings there.
            if (!DesignMode)
            {
                // Handlers are attached before ConstructorVarios assigns the combo indexes. Those
                // assignments therefore already run the change handlers, and the one on
                // ewcomboStockVisualizar calls _Binding.
                eventosControles();

                // Must be set before ConstructorVarios, because the handlers it triggers read
                // _oArticulo and _ewMante._Codigo.
                _ewMante = toArticulo;

                // Stays null when the optional form argument is left out.
                _oForm = loForm;
                ConstructorVarios();
            }
        }

        /// <summary>
        /// Constructor de varios
        /// </summary>
        private void ConstructorVarios()
        {
            // Item 0 is always the unit description. Item 1, present only when _lPeso is set, is
            // Peso. BindingStocksResumenDetalle maps index 0 to Stock.TipoCalculo.Stocks and any
            // other index to Stock.TipoCalculo.Peso, and BindingStocksResumen treats an index
            // other than 0 as working on weight.
            ewcomboStockVisualizar.Items.Add(_cDesUnidades);
            if (_lPeso)
            {
                ewcomboStockVisualizar.Items.Add("Peso");
            }
            ewcomboStockVisualizar.Enabled = ewcomboStockVisualizar.Items.Count > 0;
            // With the handlers already attached, this assignment runs _Binding once, before
            // LoadStocks has created the grid columns.
            ewcomboStockVisualizar.SelectedIndex = 0;

            // The order matters. RefrescarComboVisualizarStocksTyC reads index 0 as talla and
            // color, 1 as talla only and 2 as color only.
            this.ewcomboVisualizarStocksTyC.Items.Add("Talla / Color");
            this.ewcomboVisualizarStocksTyC.Items.Add("Talla");
            this.ewcomboVisualizarStocksTyC.Items.Add("Color");
            this.ewcomboVisualizarStocksTyC.SelectedIndex = 0;

            this.ewcomboVisualizarStocksSeries.Items.Add("Disponibles");
            this.ewcomboVisualizarStocksSeries.Items.Add("Bajas");
            this.ewcomboVisualizarStocksSeries.Items.Add("Devolución");
            this.ewcomboVisualizarStocksSeries.Items.Add("Todas");
            this.ewcomboVisualizarStocksSeries.SelectedIndex = 0;

            // LoadStocks only prepares grids and tabs. The figures themselves are loaded by
            // _Binding.
            LoadStocks();
        }

        #endregion

        #region Métodos

        #region LoadStocks

        /// <summary>
        /// Método para cargar los stocks.
        /// </summary>
        private void LoadStocks()
        {
            // The units/weight selector panel is hidden in _lTorbetro mode. The combo then stays
            // at index 0, which means units.
            this.ewPanelVisualizar.Visible = !_lTorbetro;

            LoadStocksResumen();

            LoadStocksDetalle();

            // wl_stalm decides whether minimums and maximums are kept per warehouse. When it is
            // true, the min/max tab stays and LoadStocksMinMax hides the single article-level
            // boxes. When it is false, the tab is removed and only the boxes remain.
            // BindingStocksMaxMin checks the same setting, and _BloquearControles checks whether
            // the tab is present.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm")))
            {
                LoadStocksMinMax();
            }
            else
            {
                // This page never re-adds the removed tab, unlike the talla/color, series and lot
                // tabs, which are added back during binding.
                this.ewtcStocksStocks.TabPages.Remove(this.tabStocksMinMax);
            }

            LoadStocksTyC();

            LoadStocksSeries();

            LoadStocksTrazabilidad();
        }

        /// <summary>
        /// Método para configurar el grid del resumen de stocks
        /// </summary>
        private void LoadStocksResumen()
        {
            // Columns are rebuilt from scratch with AutoGenerateColumns off, so the grid shows
            // only these columns whatever the data source exposes. BindingStocksResumen replaces
            // every DataPropertyName set here with the column's Name.
            this.ewgridStocksResumen.Columns.Clear();
            this.ewgridStocksResumen.AutoGenerateColumns = false;

            using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
            {
                textCol.Name = "ALMACEN";
                textCol.HeaderText = "Almacén";
                textCol.DataPropertyName = "Almacen";
                textCol.ValueType = typeof(string);
                textCol.Visible = true;
                textCol.ReadOnly = true;
                textCol.Width = 100;
                textCol.ToolTipText = "Almacén";
                this.ewgridStocksResumen.Columns.Add(textCol);
            }

            // EvaluarVisibilidadColumnas decides later whether this SERIES column is shown.
            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "SERIES";
                numCol.HeaderText = "Series";
                numCol.DataPropertyName = "Series";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 85;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Series";
                this.ewgridStocksResumen.Columns.Add(numCol);
            }

            // STOCK is the one resumen column that _BloquearControles can make editable. It alone
            // gets the unit mask's range and decimal places, which bound the values that can be
            // typed into it.
            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "STOCK";
                numCol.HeaderText = "Stock";
                numCol.DataPropertyName = "Stock";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 85;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.Maximum = _oMascaraUnidades._Rango_Max;
                numCol.Minimum = _oMascaraUnidades._Rango_Min;
                numCol.DecimalPlaces = _oMascaraUnidades._Num_Decimales;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Stock";
                this.ewgridStocksResumen.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "VIRTUAL";
                numCol.HeaderText = "Virtual";
                numCol.DataPropertyName = "Virtual";
                numCol.ValueType = typeof(decimal);
                // Virtual is hidden in _lTorbetro mode, here and in the detail grid.
                numCol.Visible = !_lTorbetro;
                numCol.ReadOnly = true;
                numCol.Width = 85;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Virtual";
                this.ewgridStocksResumen.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "DISPONIBLE";
                numCol.HeaderText = "Disponible";
                numCol.DataPropertyName = "Disponible";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 85;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Disponible";
                this.ewgridStocksResumen.Columns.Add(numCol);
            }
        }

        /// <summary>
        /// Método para configurar el grid del detalle de stocks
        /// </summary>
        private void LoadStocksDetalle()
        {
            // Detail columns get no DataPropertyName here. BindingStocksDetalle sets each one to
            // the column Name, which has to match a column of the table built by
            // BindingStocksResumenDetalle.
            this.ewgridStocksDetalle.Columns.Clear();
            this.ewgridStocksDetalle.AutoGenerateColumns = false;

            using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
            {
                textCol.Name = "ALMACEN";
                textCol.HeaderText = "Almacén";
                textCol.ValueType = typeof(string);
                textCol.Visible = true;
                textCol._NoParar = false;
                textCol.ReadOnly = true;
                textCol.Width = 100;
                textCol.ToolTipText = "Almacén";
                // The first four columns (almacén, stock, virtual, disponible) are frozen. They
                // stay in view while the many movement columns scroll horizontally, and
                // BindingStocksDetalle turns on both scroll bars.
                textCol.Frozen = true;
                this.ewgridStocksDetalle.Columns.Add(textCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "STOCK";
                numCol.HeaderText = "Stock";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Stock";
                numCol.Frozen = true;
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "VIRTUAL";
                numCol.HeaderText = "Virtual";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = !_lTorbetro;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Virtual";
                numCol.Frozen = true;
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "DISPONIBLE";
                numCol.HeaderText = "Disponible";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Disponible";
                numCol.Frozen = true;
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "INICIAL";
                numCol.HeaderText = "Inicial";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Inicial";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "ENTRADAS";
                numCol.HeaderText = "Entradas";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Entradas";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "ENTRADAS_TRASPASO";
                numCol.HeaderText = "Entradas traspaso";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Entradas traspaso";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "PEDICOM";
                numCol.HeaderText = "Pedidos compra";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = !_lTorbetro;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Pedidos compra";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "DEPOCOM";
                numCol.HeaderText = "Depósitos compra";
                numCol.ValueType = typeof(decimal);
                // A deposit column needs three conditions: not _lTorbetro, _lSage50 set, and the
                // global WL_DEPOSITOS flag. The venta deposit column below uses the same rule.
                numCol.Visible = !_lTorbetro && (_lSage50 && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_DEPOSITOS")));
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Depósitos compra";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "SALIDAS";
                numCol.HeaderText = "Salidas";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Salidas";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "SALIDAS_TRASPASO";
                numCol.HeaderText = "Salidas traspaso";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Salidas traspaso";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "PEDIVEN";
                numCol.HeaderText = "Pedidos venta";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Pedidos venta";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "DEPOVEN";
                numCol.HeaderText = "Depósitos venta";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = !_lTorbetro && (_lSage50 && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_DEPOSITOS")));
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Depósitos venta";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "PENDIENTE_PRODUCCION";
                numCol.HeaderText = "Pendiente de producir";
                numCol.ValueType = typeof(decimal);
                // The four production and transformation columns follow the same pattern as the
                // deposits, gated by WL_PROTRAN instead of WL_DEPOSITOS.
                numCol.Visible = !_lTorbetro && (_lSage50 && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_PROTRAN")));
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Pendiente de producir";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "EN_PRODUCCION";
                numCol.HeaderText = "Prev. comp. producción";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = !_lTorbetro && (_lSage50 && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_PROTRAN")));
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Previsto componentes en producción";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "PENDIENTE_TRANSFORMACION";
                numCol.HeaderText = "Pend. comp. transformación";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = !_lTorbetro && (_lSage50 && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_PROTRAN")));
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Pendiente componentes transformación";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "PREVISTO_TRANSFORMACION";
                numCol.HeaderText = "Prev. comp. transformación";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = !_lTorbetro && (_lSage50 && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_PROTRAN")));
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Previsto componentes en transformación";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "DEVOLUCION";
                numCol.HeaderText = "Devoluciones proveedor";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = !_lTorbetro;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Devoluciones proveedor";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "REGULARIZACION";
                numCol.HeaderText = "Regulariza.";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Regularizaciones";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "MONTAJES";
                numCol.HeaderText = "En modelo";
                numCol.ValueType = typeof(decimal);
                // MONTAJES visibility depends only on _lSeries and does not take _lTorbetro into
                // account.
                numCol.Visible = _lSeries;
                numCol.ReadOnly = true;
                numCol.Width = 87;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "En modelo";
                this.ewgridStocksDetalle.Columns.Add(numCol);
            }
        }

        /// <summary>
        /// Método para configurar la pestaña de mínimos y máximos
        /// </summary>
        private void LoadStocksMinMax()
        {
            // When per-warehouse limits are on, the article-level minimum and maximum boxes and
            // their labels are hidden. The limits are then edited in the min/max tab instead.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm")))
            {
                this.ewlblMinimo.Visible = false;
                this.txtMinimo.Visible = false;

                this.ewlblMaximo.Visible = false;
                this.txtMaximo.Visible = false;
            }
        }

        /// <summary>
        /// Método para configurar la pestaña de tallas y colores
        /// </summary>
        private void LoadStocksTyC()
        {

        }

        /// <summary>
        /// Método para configurar la pestaña de series
        /// </summary>
        private void LoadStocksSeries()
        {
            // These column names match the DataTable that RefrescarComboVisualizarStocksSeries
            // builds (ALMACEN, SERIE, FECHA, GARANTIA, ESTADO). That method copies each Name into
            // DataPropertyName before binding.
            this.ewgridStocksSeries.Columns.Clear();
            this.ewgridStocksSeries.AutoGenerateColumns = false;
         
            using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
            {
                textCol.Name = "ALMACEN";
                textCol.HeaderText = "Almacén";
                textCol.ValueType = typeof(string);
                textCol.Visible = true;
                textCol.ReadOnly = true;
                textCol.Width = 100;
                textCol.ToolTipText = "Almacén";
                this.ewgridStocksSeries.Columns.Add(textCol);
            }

            using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
            {
                textCol.Name = "SERIE";
                textCol.HeaderText = "Serie";
                textCol.ValueType = typeof(string);
                textCol.Visible = true;
                textCol.ReadOnly = true;
                textCol.Width = 100;
                textCol.ToolTipText = "Serie";
                this.ewgridStocksSeries.Columns.Add(textCol);
            }

            // For montajes the warranty date is computed from the assembly date. For series it is
            // read from the series row.
            using (CalendarColumn calendar = new CalendarColumn())
            {
                calendar.Name = "FECHA";
                calendar.HeaderText = "Fecha";
                calendar.ValueType = typeof(DateTime);
                calendar.Visible = true;
                calendar.ReadOnly = true;
                calendar.Width = 80;
                calendar.ToolTipText = "Fecha";
                this.ewgridStocksSeries.Columns.Add(calendar);
            }

            using (CalendarColumn calendario = new CalendarColumn())
            {
                calendario.Name = "GARANTIA";
                calendario.HeaderText = "Garantia";
                calendario.ValueType = typeof(DateTime);
                calendario.Visible = true;
                calendario.ReadOnly = true;
                calendario.Width = 80;
                calendario.ToolTipText = "Garantia";
                this.ewgridStocksSeries.Columns.Add(calendario);
            }

            using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
            {
                textCol.Name = "ESTADO";
                textCol.HeaderText = "Estado";
                textCol.ValueType = typeof(string);
                textCol.Visible = true;
                textCol.ReadOnly = true;
                textCol.Width = 100;
                textCol.ToolTipText = "Estado de la serie";
                this.ewgridStocksSeries.Columns.Add(textCol);
            }
        }

        /// <summary>
        /// Método para configuración de la pestaña de partidas
        /// </summary>
        private void LoadStocksTrazabilidad()
        {

        }

        #endregion

        #region EventosControles

        /// <summary>
        /// Método para asociar eventos
        /// </summary>
        protected override void eventosControles()
        {
            // This wiring happens once, from the constructor. Code that runs on every binding
            // attaches its own handlers with -= followed by +=, so they are not duplicated.
            this.ewcomboStockVisualizar.SelectedIndexChanged += new EventHandler(EwcomboStockVisualizar_SelectedIndexChanged);
            this.ewcomboVisualizarStocksTyC.SelectedIndexChanged += new System.EventHandler(this.EwComboVisualizarStocksTyC_SelectedIndexChanged);
            this.ewcomboVisualizarStocksSeries.SelectedIndexChanged += new System.EventHandler(this.EwcomboVisualizarStocksSeries_SelectedIndexChanged);

            this.ewchkNoControlarStock.CheckedChanged += new EventHandler(this.EwchkNoControlarStock_CheckedChanged);
            
            this.txtMaximo.Leave += new EventHandler(TxtMaximo_Leave);
            this.txtMinimo.Leave += new EventHandler(TxtMinimo_Leave);

            // Hooks the min/max grid's new-row notification so the page can refuse every new row.
            this.mtStocksMinMax._Row_New_Before += new Mantegrid._Row_New_Before_Handler(MtStocksMinMax__Row_New_Before);
        }

        /// <summary>
        /// Evento que controla la no inserción de nuevas filas en el grid de stock max min por almacén
        /// </summary>
        /// <param name="tlOk">Sí o no para añadir</param>
        /// <param name="tlInsert">Si se trata de una inserción</param>
        private void MtStocksMinMax__Row_New_Before(ref bool tlOk, bool tlInsert)
        {
            // The answer is always no, whatever tlInsert says, so the user cannot add rows to the
            // min/max grid from this page.
            tlOk = false;
        }

        /// <summary>
        /// Evento ejecutado al cambiar la selección del combo opción a visualizar stocks
        /// </summary>
        /// <param name="sender">objeto emisor del evento</param>
        /// <param name="e">argumentos del evento (EventArgs)</param>
        private void EwcomboStockVisualizar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching between units and weight recomputes the whole page, because the Stock
            // calculation type is taken from this combo.
            _Binding();
        }

        /// <summary>
        /// Evento ejecutado al cambiar la selección del combo opción a visualizar stocks
        /// </summary>
        /// <param name="sender">objeto emisor del evento</param>
        /// <param name="e">argumentos del evento (EventArgs)</param>
        private void EwComboVisualizarStocksTyC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds only the talla/color grid and leaves the other tabs untouched.
            RefrescarComboVisualizarStocksTyC();
        }

        /// <summary>
        /// Evento ejecutado al cambiar la selección del combo opción a visualizar stocks
        /// </summary>
        /// <param name="sender">objeto emisor del evento</param>
        /// <param name="e">argumentos del evento (EventArgs)</param>
        private void EwcomboVisualizarStocksSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefrescarComboVisualizarStocksSeries();
        }

        /// <summary>
        /// Evento ejecutado al cambiar el valor del check No controlar stocks
        /// </summary>
        /// <param name="sender">objeto emisor del evento</param>
        /// <param name="e">argumentos del evento (EventArgs)</param>
        private void EwchkNoControlarStock_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while _Binding runs, so loading the article's stored value through data
            // binding raises no prompt.
            if (!_bIsBinding)
            {
                // Checking the box on an article that sells by series or lot needs the user to
                // confirm that those options will be cleared. Unchecking it is refused with a
                // warning when the article is marked as suplido.
                if (ewchkNoControlarStock.Checked)
                {
                    if (_oArticulo._Venserie || _oArticulo._Venlote)
                    {
                        String text = "";
                        DialogResult result;
                        // The message names what will be lost: lot and series, series only, or lot
                        // only. The lot word is Partidas in _lTorbetro mode, and otherwise the
                        // lowercased _cDefLote.
                        if (_oArticulo._Venserie && _oArticulo._Venlote)
                        {
                            text = _lTorbetro ? "Partidas" : _cDefLote.ToLower();
                            result = FUNCTIONS._MessageBox("Si activa esta opción, se desmarcarán las opciones de " + text + " y series de este artículo. ¿Desea continuar?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        else if(_oArticulo._Venserie)
                            result = FUNCTIONS._MessageBox("Si activa esta opción, se desmarcará la opción de series de este artículo. ¿Desea continuar?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        else
                        {
                            text = _lTorbetro ? "Partidas" : _cDefLote.ToLower();
                            result = FUNCTIONS._MessageBox("Si activa esta opción, se desmarcará la opción de " + text + " de este artículo. ¿Desea continuar?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        // On Yes the change goes ahead. On any other answer the box is unchecked
                        // again, which raises this handler a second time with Checked false and so
                        // passes through the suplido branch.
                        if (result == DialogResult.Yes)
                        {
                            // Observers receive the new checked state before _Venserie and
                            // _Venlote are cleared. At notification time the article still shows
                            // its old series and lot flags.
                            _lisObservadoresCambioArtNoControlStock.ForEach(loEle => loEle.OnNext(new CambioArtNoControlStock(this, ewchkNoControlarStock.Checked)));
                            _oArticulo._Venserie = false;
                            _oArticulo._Venlote = false;
                        }
                        else
                            ewchkNoControlarStock.Checked = false;
                    }
                }
                else if (_oArticulo._Suplidos)
                {
                    FUNCTIONS._MessageBox("No se puede desmarcar la opción ya que el artículo está marcado como suplido ", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Re-checking the box raises this handler again with Checked true, which
                    // enters the series/lot confirmation branch above.
                    ewchkNoControlarStock.Checked = true;
                }
            }
        }

        /// <summary>
        /// Evento ejecutado al leer la cantidad introducida en el TXT correspondiente al stock mínimo
        /// </summary>
        /// <param name="sender">objeto emisor del evento</param>
        /// <param name="e">argumentos del evento (EventArgs)</param>
        private void TxtMinimo_Leave(object sender, EventArgs e)
        {
            // Keeps the minimum no greater than the maximum. If the new minimum is above the
            // maximum, the maximum is raised to match: for example, a minimum of 12 over a maximum
            // of 5 makes both 12. The article property is set as well as the textbox, so the
            // article holds the new maximum even before the textbox binding pushes its value.
            if (txtMinimo.Value > txtMaximo.Value)
            {
                _oArticulo._Maximo = txtMinimo.Value;
                txtMaximo.Value = txtMinimo.Value;
            }

        }

        /// <summary>
        /// Evento ejecutado al leer la cantidad introducida en el TXT correspondiente al stock máximo
        /// </summary>
        /// <param name="sender">objeto emisor del evento</param>
        /// <param name="e">argumentos del evento (EventArgs)</param>
        private void TxtMaximo_Leave(object sender, EventArgs e)
        {
        }

        #endregion

        #region RefrescarComboVisualizarStocks

        /// <summary>
        /// Método para refrescar el combo de visualizar stocks de TyC
        /// </summary>
        private void RefrescarComboVisualizarStocksTyC()
        {
            // With no article code there is nothing to query, and the grid keeps its previous
            // content.
            if (String.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                return;
            }

            // An index outside 0 to 2, such as -1 when nothing is selected, falls through the
            // switch and leaves the grid unchanged.
            int ocx = (this.ewcomboVisualizarStocksTyC.SelectedIndex);

            switch (ocx)
            {
                //Talla / Color
                case 0:
                    BindingStocksTyCTyC();
                    break;
                //Talla
                case 1:
                    BindingStocksTyCTalla();
                    break;
                //Color
                case 2:
                    BindingStocksTyCColor();
                    break;
            }
        }

        /// <summary>
        /// Método para refrescar el combo de visualizar stocks de series
        /// </summary>
        private void RefrescarComboVisualizarStocksSeries()
        {
            if (String.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                return;
            }

            int ocx = (this.ewcomboVisualizarStocksSeries.SelectedIndex);

            // The result table is built locally and replaces the grid's DataSource at the end.
            // Each refresh therefore shows only the rows of the current filter, plus one total
            // row.
            DataTable ldtData = new DataTable();
            ldtData.Columns.Add("ALMACEN", typeof(string));
            ldtData.Columns.Add("SERIE", typeof(string));
            ldtData.Columns.Add("FECHA", typeof(DateTime));
            ldtData.Columns.Add("GARANTIA", typeof(DateTime));
            ldtData.Columns.Add("ESTADO", typeof(string));

            if (String.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                return;
            }

            DataTable ldtMovi = new DataTable();
            bool lbBaja = true;
            int liCont = 0;
            bool lbDevolucion = false;

            //Montajes
            string lcSql = "";
            // Montaje articles list their assembled models instead of serial numbers. Both sources
            // are called with the trimmed article code and three empty arguments.
            bool lbMontaje = _oArticulo._EsMontaje;
            if (lbMontaje)
            {
                ldtMovi = serie.Montaje._Obtener_Montajes_Todas(_ewMante._Codigo.Trim(), "", "", "");

                switch (ocx)
                {
                    //Devolución --> no puede haber ninguna devolución en modelos
                    case 2:
                        // The filter 1 = 2 is never true, so the Devolución option on a montaje
                        // shows only the total row, reading TOTAL: 0.
                        lcSql = " 1 = 2 ";
                        break;
                    //Bajas
                    case 1:
                        // A model counts as a baja as soon as any of NUM_VENT, NUM_DEPO or CLIENTE
                        // is non-empty. Disponible requires all three to be empty.
                        lcSql = " (NUM_VENT <> '' OR NUM_DEPO <> '' OR CLIENTE <> '') ";
                        break;
                    //Disponibles
                    case 0:
                        lcSql = " (NUM_VENT = '' AND NUM_DEPO = '' AND CLIENTE = '') ";
                        break;
                }
            }
            else
            {
                ldtMovi = serie.Serie._Obtener_Series_Todas(_ewMante._Codigo.Trim(), "", "", "");

                switch (ocx)
                {
                    //Devolución
                    case 2:
                        // For series, BAJA = 'S' marks a series that is no longer available, and
                        // DEVOLUCION = 'S' additionally marks it as returned. Devolución needs
                        // both flags, Bajas needs BAJA without DEVOLUCION, and Disponibles needs
                        // BAJA other than 'S'.
                        lcSql = " BAJA = 'S' AND DEVOLUCION = 'S' ";
                        break;
                    //Bajas
                    case 1:
                        lcSql = " BAJA = 'S' AND DEVOLUCION <> 'S' ";
                        break;
                    //Disponibles
                    case 0:
                        lcSql = " BAJA <> 'S' ";
                        break;
                }
            }

            DataRow[] ldrSelect_Movi = ldtMovi.Select(lcSql);
            foreach (DataRow ldrRow_Movi in ldrSelect_Movi)
            {
                // liCont counts the rows added here, for the closing TOTAL row.
                liCont = liCont + 1;

                DataRow ldrRow = ldtData.NewRow();
                ldrRow["ALMACEN"] = Convert.ToString(ldrRow_Movi["ALMACEN"]);

                if (lbMontaje)
                {
                    ldrRow["SERIE"] = Convert.ToString(ldrRow_Movi["CODIGO"]);
                    ldrRow["FECHA"] = Convert.ToDateTime(ldrRow_Movi["MONTAJE"]);
                    // A model's warranty date is derived: the assembly date plus _Garantia days.
                    // With _Garantia set to 30, the warranty date falls 30 days after the assembly
                    // date. Series rows carry their own GARANTIA value instead.
                    ldrRow["GARANTIA"] = (Convert.ToDateTime(ldrRow_Movi["MONTAJE"])).AddDays(_oArticulo._Garantia);
                    // The state is recomputed for each row from the same fields the filter used,
                    // so it agrees with the selected option. Models never count as returned.
                    lbBaja = !String.IsNullOrWhiteSpace(ldrRow_Movi["NUM_VENT"].ToString().Trim()) || !String.IsNullOrWhiteSpace(ldrRow_Movi["NUM_DEPO"].ToString().Trim()) || !String.IsNullOrWhiteSpace(ldrRow_Movi["CLIENTE"].ToString().Trim());
                    lbDevolucion = false;
                }
                else
                {
                    ldrRow["SERIE"] = Convert.ToString(ldrRow_Movi["SERIE"]);
                    ldrRow["FECHA"] = Convert.ToDateTime(ldrRow_Movi["FECHA"]);
                    ldrRow["GARANTIA"] = ldrRow_Movi["GARANTIA"];
                    lbBaja = Convert.ToString(ldrRow_Movi["BAJA"]).Trim() == "S";
                    lbDevolucion = Convert.ToString(ldrRow_Movi["DEVOLUCION"]).Trim() == "S";
                }

                // When both flags are set, Devolución takes priority over Baja.
                if (lbBaja && lbDevolucion)
                {
                    ldrRow["ESTADO"] = "Devolución";
                }
                else if (lbBaja)
                {
                    ldrRow["ESTADO"] = "Baja";
                }
                else
                {
                    ldrRow["ESTADO"] = "Disponible";
                }

                ldtData.Rows.Add(ldrRow);
            }

            // The summary row fills only SERIE, for example TOTAL: 3 after three matching rows.
            // Its other cells stay empty.
            DataRow ldrSumary = ldtData.NewRow();
            ldrSumary["SERIE"] = "TOTAL: " + Convert.ToString(liCont);
            ldtData.Rows.Add(ldrSumary);

            foreach (DataGridViewColumn loTypeCol in this.ewgridStocksSeries.Columns)
            {
                // Each column's DataPropertyName is taken from its Name, which has to equal a
                // column name of ldtData.
                loTypeCol.DataPropertyName = loTypeCol.Name;
            }

            this.ewgridStocksSeries.DataSource = ldtData;
            this.ewgridStocksSeries.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        #endregion
        /// <summary>
        /// Método para realizar el binding de datos
        /// </summary>
        private void BindingStocks()
        {
            //ASOCIACIÓN DE DATOS CON OBJETOS

            if (ewchkNoControlarStock.DataBindings["Checked"] != null)
            {
                // On later bindings the existing binding is re-read from the article rather than a
                // second binding being added. DataBindings[0] is taken to be that same Checked
                // binding.
                ewchkNoControlarStock.DataBindings[0].ReadValue();
            }
            else
            {
                // The last argument turns on formatting for the binding. Once attached, value
                // changes of the article's _NoTenerEnCuentaStock reach the checkbox and so reach
                // EwchkNoControlarStock_CheckedChanged.
                ewchkNoControlarStock.DataBindings.Add("Checked", _ewMante, "_NoTenerEnCuentaStock", true);
            }

            if (txtMinimo.DataBindings["Value"] != null)
            {
                txtMinimo.DataBindings[0].ReadValue();
            }
            else
            {
                // The minimum and maximum boxes bind to the article's _Minimo and _Maximo in the
                // same add-once, re-read-later way.
                txtMinimo.DataBindings.Add("Value", _ewMante, "_Minimo", true);
            }

            if (txtMaximo.DataBindings["Value"] != null)
            {
                txtMaximo.DataBindings[0].ReadValue();
            }
            else
            {
                txtMaximo.DataBindings.Add("Value", _ewMante, "_Maximo", true);
            }

            if (ewchkAviso.DataBindings["Checked"] != null)
            {
                ewchkAviso.DataBindings[0].ReadValue();
            }
            else
            {
                ewchkAviso.DataBindings.Add("Checked", _ewMante, "_Aviso", true);
            }

            // The units/weight choice is offered only when the installation handles weight and
            // this article is weight-managed. Otherwise the combo is forced back to units and
            // disabled.
            if (_lPeso && _oArticulo._Con_Peso)
            {
                ewcomboStockVisualizar.Enabled = true;
            }
            else
            {
                if (ewcomboStockVisualizar.Items.Count > 0)
                {
                    // If the index was not already 0, this change raises SelectedIndexChanged,
                    // which runs _Binding again before this method continues.
                    ewcomboStockVisualizar.SelectedIndex = 0;
                    ewcomboStockVisualizar.Refresh();
                }
                ewcomboStockVisualizar.Enabled = false;
            }

            // Binding stocks resumen y detalle
            DataTable ldtStock = BindingStocksResumenDetalle();
            // The table is computed once per binding, because each ObtenerTotal call inside it
            // runs a Stock query. The resumen and detalle grids then show the same figures.
            BindingStocksResumen(ldtStock);
            BindingStocksDetalle(ldtStock);

            // The remaining tabs are bound in this order. BindingStocksTyC, BindingStocksSeries
            // and BindingStocksTrazabilidad each remove and re-add their tab, so the tabs that are
            // shown end up after the fixed ones, in that order.
            BindingStocksMaxMin();

            BindingStocksTyC();

            BindingStocksSeries();

            BindingStocksTrazabilidad();
        }

        /// <summary>
        /// Método para obtener el detalle de stocks
        /// </summary>
        /// <returns>Datatable detalle stocks</returns>
        private DataTable BindingStocksResumenDetalle()
        {
            // The production and transformation input and output columns have no grid column of
            // their own. They are kept in the table and totalised, and their values also flow into
            // ENTRADAS and SALIDAS.
            DataTable loDtStockView = new DataTable();
            // Every column has a default value, so any row whose fields are not set reads ALMACEN
            // TOTAL and zeros. EwgridStocksResumen_CellBeginEdit relies on the TOTAL text to block
            // editing of the totals row.
            loDtStockView.Columns.Add("ALMACEN", typeof(string)).DefaultValue = "TOTAL";
            loDtStockView.Columns.Add("STOCK", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("VIRTUAL", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("DISPONIBLE", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("INICIAL", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("ENTRADAS", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("ENTRADAS_TRASPASO", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("PEDICOM", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("DEPOCOM", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("SALIDAS", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("SALIDAS_TRASPASO", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("PEDIVEN", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("DEPOVEN", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("ENTRADAS_PRODUCCION", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("SALIDAS_PRODUCCION", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("PENDIENTE_PRODUCCION", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("EN_PRODUCCION", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("PENDIENTE_TRANSFORMACION", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("PREVISTO_TRANSFORMACION", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("ENTRADAS_TRANSFORM", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("SALIDAS_TRANSFORM", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("DEVOLUCION", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("REGULARIZACION", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("MONTAJES", typeof(decimal)).DefaultValue = 0;
            loDtStockView.Columns.Add("SERIES", typeof(decimal)).DefaultValue = 0;

            // With no article code no warehouse rows are added, and only the totalising step runs.
            if (!String.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                // The query covers just this article, because the minimum and maximum codes are
                // equal, as of today. It works in units or weight according to the combo.
                Stock loStock = new Stock
                {
                    _Fecha = DateTime.Today,
                    _Articulo_Min = _ewMante._Codigo,
                    _Articulo_Max = _ewMante._Codigo,
                    _TipoCalculo = (ewcomboStockVisualizar.SelectedIndex == 0 ? Stock.TipoCalculo.Stocks : Stock.TipoCalculo.Peso)
                };

                // _GetStock runs once before the per-warehouse loop. Each ObtenerTotal call below
                // then reads one figure from loStock.
                loStock._GetStock();

                // One row per warehouse returned by _Almacenes, keyed by its CODIGO. A warehouse
                // missing from the Stock results gets 0 in every column through ObtenerTotal.
                DataTable ldtAlmacenes = _oArticulo._Almacenes();
                String lcAlmacen = String.Empty;
                foreach (DataRow lPila in ldtAlmacenes.Rows)
                {
                    DataRow loRow = loDtStockView.NewRow();

                    lcAlmacen = Convert.ToString(lPila["CODIGO"]);
                    loRow["ALMACEN"] = lcAlmacen;

                    loRow["STOCK"] = ObtenerTotal(loStock, "EXISTENCIAS", lcAlmacen);
                    loRow["DISPONIBLE"] = ObtenerTotal(loStock, "DISPONIBLE", lcAlmacen);
                    loRow["VIRTUAL"] = ObtenerTotal(loStock, "VIRTUAL", lcAlmacen);
                    loRow["INICIAL"] = ObtenerTotal(loStock, "INICIAL", lcAlmacen);
                    // The ENTRADAS shown to the user is the sum of ordinary, transformation and
                    // production inputs: for example, 10 + 2 + 3 gives 15. The two extra parts are
                    // also stored in their own columns, and SALIDAS is combined the same way.
                    loRow["ENTRADAS"] = ObtenerTotal(loStock, "ENTRADAS", lcAlmacen) + ObtenerTotal(loStock, "ENTRADAS_TRANSFORM", lcAlmacen) + ObtenerTotal(loStock, "ENTRADAS_PRODUCCION", lcAlmacen);
                    loRow["ENTRADAS_TRASPASO"] = ObtenerTotal(loStock, "ENTRADAS_TRASPASO", lcAlmacen);
                    loRow["PEDICOM"] = ObtenerTotal(loStock, "PEDICOM", lcAlmacen);
                    loRow["DEPOCOM"] = ObtenerTotal(loStock, "DEPOCOM", lcAlmacen);
                    loRow["SALIDAS"] = ObtenerTotal(loStock, "SALIDAS", lcAlmacen) + ObtenerTotal(loStock, "SALIDAS_PRODUCCION", lcAlmacen) + ObtenerTotal(loStock, "SALIDAS_TRANSFORM", lcAlmacen);
                    loRow["SALIDAS_TRASPASO"] = ObtenerTotal(loStock, "SALIDAS_TRASPASO", lcAlmacen);
                    loRow["PEDIVEN"] = ObtenerTotal(loStock, "PEDIVEN", lcAlmacen);
                    loRow["DEPOVEN"] = ObtenerTotal(loStock, "DEPOVEN", lcAlmacen);
                    loRow["PENDIENTE_PRODUCCION"] = ObtenerTotal(loStock, "PENDIENTE_PRODUCCION", lcAlmacen);
                    loRow["EN_PRODUCCION"] = ObtenerTotal(loStock, "EN_PRODUCCION", lcAlmacen);
                    loRow["PENDIENTE_TRANSFORMACION"] = ObtenerTotal(loStock, "PENDIENTE_TRANSFORMACION", lcAlmacen);
                    loRow["PREVISTO_TRANSFORMACION"] = ObtenerTotal(loStock, "PREVISTO_TRANSFORMACION", lcAlmacen);
                    loRow["ENTRADAS_TRANSFORM"] = ObtenerTotal(loStock, "ENTRADAS_TRANSFORM", lcAlmacen);
                    loRow["SALIDAS_TRANSFORM"] = ObtenerTotal(loStock, "SALIDAS_TRANSFORM", lcAlmacen);
                    loRow["DEVOLUCION"] = ObtenerTotal(loStock, "DEVOLUCION", lcAlmacen);

                    decimal vAlbaRegu = 0;
                    decimal vRegu = 0;

                    vRegu = ObtenerTotal(loStock, "REGULARIZACION", lcAlmacen);
                    // The albarán figure is negated and then subtracted, so the result is the
                    // regularisation total plus the albarán total. For example, 5 and 3 give 5 -
                    // (-3) = 8.
                    vAlbaRegu = ObtenerTotal(loStock, "ALBAREGU", lcAlmacen) * (-1);

                    loRow["REGULARIZACION"] = vRegu - vAlbaRegu;

                    loRow["MONTAJES"] = ObtenerTotal(loStock, "MONTAJES", lcAlmacen);
                    loRow["SERIES"] = ObtenerTotal(loStock, "SERIES", lcAlmacen);

                    loDtStockView.Rows.Add(loRow);
                }
            }

            List<string> lcColNames;

            // These are the columns the totals row sums. SERIES is added only for articles that
            // use series.
            lcColNames = new List<string> { "STOCK", "VIRTUAL", "DISPONIBLE", "INICIAL", "ENTRADAS", "ENTRADAS_TRASPASO", "PEDICOM", "DEPOCOM", "SALIDAS", "SALIDAS_TRASPASO", "PEDIVEN", "DEPOVEN", "PENDIENTE_PRODUCCION", "EN_PRODUCCION", "PENDIENTE_TRANSFORMACION", "PREVISTO_TRANSFORMACION", "ENTRADAS_PRODUCCION", "SALIDAS_PRODUCCION", "ENTRADAS_TRANSFORM", "SALIDAS_TRANSFORM", "DEVOLUCION", "REGULARIZACION", "MONTAJES" };

            if (_oArticulo._UsaSeries)
            {
                lcColNames.Add("SERIES");
            }

            // The totalising helper's result replaces loDtStockView. Its output carries a Bold
            // column, which the next step drops so that it is not bound to the grids.
            loDtStockView = loDtStockView.__Totalizar(
                lcColNames,
                0,
                "",
                Listados._Operacion_Calculo.Suma,
                "");

            loDtStockView.Columns.Remove("Bold");

            return loDtStockView;
        }

        /// <summary>
        /// Método para realizar el binding del resumen de stocks
        /// </summary>
        /// <param name="ldtStock">datatable con el stock por almacen</param>
        private void BindingStocksResumen(DataTable ldtStock)
        {
            // DataPropertyName is set from each column Name so that the grid columns match the
            // regulariser's items.
            foreach (DataGridViewColumn loTypeCol in this.ewgridStocksResumen.Columns)
            {
                loTypeCol.DataPropertyName = loTypeCol.Name;
            }

            // The resumen grid is bound to the items of a RegularizadorUnidadesStock, built from
            // the article and the table, not to the DataTable itself. The same object is stored in
            // the grid's Tag, where EwgridStocksResumen_CellBeginEdit reads it back.
            RegularizadorUnidadesStock loRegularizadorStocks =
                new RegularizadorUnidadesStock(_oArticulo, ldtStock);


            if (_oArticulo._Con_Peso)
            {
                // Weight mode is set only for weight-managed articles. It follows the combo: index
                // 0 means units, and any other index means weight.
                loRegularizadorStocks.OperarSobrePeso = (this.ewcomboStockVisualizar.SelectedIndex != 0);
            }

            this.ewgridStocksResumen.DataSource = loRegularizadorStocks._Items;
            this.ewgridStocksResumen.Tag = loRegularizadorStocks;

            this.ewgridStocksResumen.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Detaching before attaching keeps exactly one subscription each time. This matters
            // for the grid's CellBeginEdit, whose handler is added on every binding.
            loRegularizadorStocks.RegularizacionEjecutada -= this.EventoRegularizacionEjecutada;
            loRegularizadorStocks.RegularizacionEjecutada += this.EventoRegularizacionEjecutada;

            this.ewgridStocksResumen.CellBeginEdit -= this.EwgridStocksResumen_CellBeginEdit;
            this.ewgridStocksResumen.CellBeginEdit += this.EwgridStocksResumen_CellBeginEdit;
        }

        /// <summary>
        /// Evento ejecutado al hacer click en stock, para editarlo
        /// </summary>
        /// <param name="sender">objeto emisor del evento</param>
        /// <param name="e">argumentos del evento (DataGridViewCellCancelEventArgs)</param>
        private void EwgridStocksResumen_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string msg;
            // Only real cells are checked. Header cells report an index of -1.
            if (sender != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {

                // The regulariser decides whether stock may be edited at all and supplies the
                // message shown when it may not. Its check runs before the totals-row check, so
                // the message appears even on the TOTAL row.
                if (!((RegularizadorUnidadesStock)this.ewgridStocksResumen.Tag).IsValid(out msg))
                {
                    FUNCTIONS._MessageBox(msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }

                // The totals row, recognised by its TOTAL warehouse text, can never be edited.
                if (Convert.ToString(this.ewgridStocksResumen["Almacen", e.RowIndex].Value) == "TOTAL")
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Evento ejecutado al terminar de regularizar
        /// </summary>
        /// <param name="sender">objeto emisor del evento</param>
        /// <param name="args">argumento del evento RegularizacionUnidadesStockParams</param>
        private void EventoRegularizacionEjecutada(object sender, EventArgs args)
        {
            if (sender != null)
            {
                // After a regularisation every tab is rebound by calling BindingStocks directly,
                // not through _Binding.
                BindingStocks();

                // For articles with cajas, a notice reminds the user to check the number of boxes
                // on the regularisation albarán.
                if (_oArticulo != null && _oArticulo._Con_Cajas == true)
                {
                    string titulo_ventana = "Regularización de unidades" ;
                    FUNCTIONS._MessageBox("El artículo tiene cajas, revise el albarán de regularización si necesita informar el número de cajas.", titulo_ventana, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Método para realizar el binding del detalle de stocks
        /// </summary>
        /// <param name="ldtStock">datatable con el stock por almacen</param>
        private void BindingStocksDetalle(DataTable ldtStock)
        {
            // A copy is taken so that removing columns for _lTorbetro does not strip them from the
            // table the resumen grid uses.
            DataTable ldtTemp = ldtStock.Copy();

            // In _lTorbetro mode the purchase-order, deposit, production, transformation,
            // supplier-return and montaje columns are dropped from the copy before it is bound.
            if (_lTorbetro)
            {
                ldtTemp.Columns.Remove("PEDICOM");
                ldtTemp.Columns.Remove("DEPOCOM");
                ldtTemp.Columns.Remove("DEPOVEN");
                ldtTemp.Columns.Remove("ENTRADAS_PRODUCCION");
                ldtTemp.Columns.Remove("SALIDAS_PRODUCCION");
                ldtTemp.Columns.Remove("PENDIENTE_PRODUCCION");
                ldtTemp.Columns.Remove("EN_PRODUCCION");
                ldtTemp.Columns.Remove("PENDIENTE_TRANSFORMACION");
                ldtTemp.Columns.Remove("PREVISTO_TRANSFORMACION");
                ldtTemp.Columns.Remove("ENTRADAS_TRANSFORM");
                ldtTemp.Columns.Remove("SALIDAS_TRANSFORM");
                ldtTemp.Columns.Remove("DEVOLUCION");
                ldtTemp.Columns.Remove("MONTAJES");
            }

            foreach (System.Windows.Forms.DataGridViewColumn loTypeCol in this.ewgridStocksDetalle.Columns)
            {
                loTypeCol.DataPropertyName = loTypeCol.Name;
            }
            // The copy, not ldtStock, becomes the detail grid's data source.
            this.ewgridStocksDetalle.DataSource = ldtTemp;

            this.ewgridStocksDetalle.ScrollBars = ScrollBars.Both;
        }

        /// <summary>
        /// Método para realizar el binding de máximos y mínimos
        /// </summary>
        private void BindingStocksMaxMin()
        {
            Articulo.StockMaxMinAlmacen loStock1 = _oArticulo._StockMaxMinAlmacen;

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm")))
            {
                // The _lTorbetro variant builds its own read-only columns from a DataTable instead of
                // letting the business object drive the grid.
                if (_lTorbetro)
                {
                    DataTable ldt = _oArticulo._StockAlmacenMinimoMaximo();
                    this.mtStocksMinMax._Grid.Columns.Clear();
                    this.mtStocksMinMax._Grid.AutoGenerateColumns = false;

                    using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
                    {
                        textCol.Name = "ALMACEN";
                        textCol.HeaderText = "Almacén";
                        textCol.ValueType = typeof(string);
                        textCol.Visible = true;
                        textCol.ReadOnly = true;
                        textCol.Width = 100;
                        textCol.ToolTipText = "Almacén";
                        this.mtStocksMinMax._Grid.Columns.Add(textCol);
                    }

                    using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
                    {
                        numCol.Name = "MINIMO";
                        numCol.HeaderText = "Stock mínimo";
                        numCol.ValueType = typeof(decimal);
                        numCol.Visible = true;
                        numCol.ReadOnly = true;
                        numCol.Width = 85;
                        numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                        numCol.ThousandsSeparator = false;
                        numCol.ToolTipText = "Stock mínimo";
                        this.mtStocksMinMax._Grid.Columns.Add(numCol);
                    }

                    using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
                    {
                        numCol.Name = "MAXIMO";
                        numCol.HeaderText = "Stock máximo";
                        numCol.ValueType = typeof(decimal);
                        numCol.Visible = true;
                        numCol.ReadOnly = true;
                        numCol.Width = 85;
                        numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                        numCol.ThousandsSeparator = false;
                        numCol.ToolTipText = "Stock máximo";
                        this.mtStocksMinMax._Grid.Columns.Add(numCol);
                    }

                    using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
                    {
                        textCol.Name = "TALLA";
                        textCol.HeaderText = "Talla";
                        textCol.ValueType = typeof(string);
                        // The talla and color columns are shown only when the installation uses
                        // tallas y colores and this article has them.
                        textCol.Visible = _lTalCol && _oArticulo._Con_TallasyColores;
                        textCol.ReadOnly = true;
                        textCol.Width = 100;
                        textCol.ToolTipText = "Talla";
                        this.mtStocksMinMax._Grid.Columns.Add(textCol);
                    }

                    using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
                    {
                        textCol.Name = "COLOR";
                        textCol.HeaderText = "Color";
                        textCol.ValueType = typeof(string);
                        textCol.Visible = _lTalCol && _oArticulo._Con_TallasyColores;
                        textCol.ReadOnly = true;
                        textCol.Width = 100;
                        textCol.ToolTipText = "Color";
                        this.mtStocksMinMax._Grid.Columns.Add(textCol);
                    }

                    foreach (DataGridViewColumn loTypeCol in this.mtStocksMinMax._Grid.Columns)
                    {
                        loTypeCol.DataPropertyName = loTypeCol.Name;
                    }
                    this.mtStocksMinMax._Grid.DataSource = ldt;
                }
                else
                {
                    // Outside _lTorbetro the business object drives the Mantegrid. It is linked
                    // only while its _Grid is still null, so repeated bindings keep the first
                    // link.
                    Articulo.StockMaxMinAlmacen loStock = _oArticulo._StockMaxMinAlmacen;
                    if (loStock._Grid == null)
                    {
                        loStock._Grid = this.mtStocksMinMax;
                    }

                    if (_lTalCol)
                    {
                        // The _Color and _Talla columns are looked up by name and may be missing,
                        // hence the null checks. They are shown only for articles with tallas y
                        // colores.
                        if (this.mtStocksMinMax._Grid.Columns["_Color"] != null)
                        {
                            this.mtStocksMinMax._Grid.Columns["_Color"].Visible = (_lTalCol && _oArticulo._Con_TallasyColores);
                        }
                        if (this.mtStocksMinMax._Grid.Columns["_Talla"] != null)
                        {
                            this.mtStocksMinMax._Grid.Columns["_Talla"].Visible = (_lTalCol && _oArticulo._Con_TallasyColores);
                        }

                    }
                }

                // Fill mode applies to both variants of the min/max grid.
                this.mtStocksMinMax._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
        }

        /// <summary>
        /// Método para realizar el binding de Tallas y Colores
        /// </summary>
        private void BindingStocksTyC()
        {
            // The tab is removed first and re-added only when tallas y colores apply, so repeated
            // bindings never add it twice. Re-adding appends it after the tabs already present.
            this.ewtcStocksStocks.TabPages.Remove(tabStocksTyC);
            if (_lTalCol && _oArticulo._Con_TallasyColores)
            {
                this.ewtcStocksStocks.TabPages.Add(tabStocksTyC);
                // Fills the grid right away, using the view combo's current index.
                RefrescarComboVisualizarStocksTyC();
            }
        }

        /// <summary>
        /// Método para realizar el binding de Tallas y Colores --> Talla
        /// </summary>
        private void BindingStocksTyCTalla()
        {
            DataTable ldtDetail = new DataTable();
            ldtDetail.Columns.Add("ALMACEN", typeof(string)).DefaultValue = "TOTAL";
            ldtDetail.Columns.Add("TALLA", typeof(string)).DefaultValue = "";
            ldtDetail.Columns.Add("DISPONIBLE", typeof(decimal)).DefaultValue = 0;
            
            if (!String.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                // The three talla/color views use the Stocks2 calculation type for this article as
                // of today.
                Stock loStock = new Stock
                {
                    _Fecha = DateTime.Today,
                    _Articulo_Min = _ewMante._Codigo,
                    _Articulo_Max = _ewMante._Codigo,
                    _TipoCalculo = Stock.TipoCalculo.Stocks2
                };

                DataTable ldtAlmacenes = _oArticulo._Almacenes();
                DataTable ldtExistencias = new DataTable();
                string lcAlmacen = string.Empty;
                // For each warehouse the full existencias table is fetched, sorted by article and
                // talla, and then filtered to that warehouse. Rows come out grouped by warehouse
                // in _Almacenes order, with tallas in order within each warehouse.
                foreach (DataRow lPila in ldtAlmacenes.Rows)
                {
                    lcAlmacen = Convert.ToString(lPila["codigo"]).Trim();

                    ldtExistencias = loStock._Existencias(true, true, true, false);
                    ldtExistencias.DefaultView.Sort = "articulo ASC, talla ASC ";
                    DataTable loDtStock = ldtExistencias.DefaultView.ToTable();

                    DataTable ldtTallas = _oArticulo._Tallas();
                    foreach (DataRow loRow in loDtStock.Rows)
                    {
                        // A row is skipped when it belongs to another warehouse, has no talla, or
                        // has a zero total. A warehouse with nothing in stock therefore adds no
                        // rows.
                        if (Convert.ToString(loRow["ALMACEN"]).Trim() != lcAlmacen)
                        {
                            continue;
                        }

                        if (String.IsNullOrWhiteSpace(Convert.ToString(loRow["TALLA"])))
                        {
                            continue;
                        }

                        if (Convert.ToDecimal(loRow["TOTAL"]) == 0)
                        {
                            continue;
                        }

                        DataRow ldtRow = ldtDetail.NewRow();

                        ldtRow["ALMACEN"] = Convert.ToString(loRow["ALMACEN"]);

                        // The talla shows as code - name when the code is found among the
                        // article's tallas, and otherwise as the bare trimmed code.
                        string lcDesTalla = GetFormatNameCode(ref ldtTallas, Convert.ToString(loRow["TALLA"]));
                        ldtRow["TALLA"] = lcDesTalla;

                        // TOTAL is written as text, and the decimal column converts it on
                        // assignment.
                        ldtRow["DISPONIBLE"] = Convert.ToString(loRow["TOTAL"]);

                        ldtDetail.Rows.Add(ldtRow);
                    }
                }
            }

            // Columns are rebuilt on every refresh, because the combined talla/color view replaces
            // them with a different set.
            this.ewgridStocksTyC.Columns.Clear();
            this.ewgridStocksTyC.AutoGenerateColumns = false;

            using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
            {
                textCol.Name = "ALMACEN";
                textCol.HeaderText = "Almacén";
                textCol.ValueType = typeof(string);
                textCol.Visible = true;
                textCol._NoParar = false;
                textCol.ReadOnly = true;
                textCol.Width = 100;
                textCol.ToolTipText = "Almacén";
                this.ewgridStocksTyC.Columns.Add(textCol);
            }

            using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
            {
                textCol.Name = "TALLA";
                textCol.HeaderText = "Talla";
                textCol.ValueType = typeof(string);
                textCol.Visible = true;
                textCol._NoParar = false;
                textCol.ReadOnly = true;
                textCol.Width = 100;
                textCol.ToolTipText = "Talla";
                this.ewgridStocksTyC.Columns.Add(textCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "DISPONIBLE";
                numCol.HeaderText = "Stock";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 85;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.Maximum = _oMascaraUnidades._Rango_Max;
                numCol.Minimum = _oMascaraUnidades._Rango_Min;
                numCol.DecimalPlaces = _oMascaraUnidades._Num_Decimales;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Stock";
                this.ewgridStocksTyC.Columns.Add(numCol);
            }

            foreach (DataGridViewColumn loTypeCol in this.ewgridStocksTyC.Columns)
            {
                loTypeCol.DataPropertyName = loTypeCol.Name;
            }

            this.ewgridStocksTyC.DataSource = ldtDetail;

            this.ewgridStocksTyC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Método para realizar el binding de Tallas y Colores --> Color
        /// </summary>
        private void BindingStocksTyCColor()
        {
            // Same procedure as the talla view, grouped by color instead. Rows are sorted by
            // article and color, filtered per warehouse, and rows with an empty color or a zero
            // total are skipped.
            DataTable ldtDetail = new DataTable();
            ldtDetail.Columns.Add("ALMACEN", typeof(string)).DefaultValue = "TOTAL";
            ldtDetail.Columns.Add("COLOR", typeof(string)).DefaultValue = ""; ;
            ldtDetail.Columns.Add("DISPONIBLE", typeof(decimal)).DefaultValue = 0;

            if (!String.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                Stock loStock = new Stock
                {
                    _Fecha = DateTime.Today,
                    _Articulo_Min = _ewMante._Codigo,
                    _Articulo_Max = _ewMante._Codigo,
                    _TipoCalculo = Stock.TipoCalculo.Stocks2
                };

                DataTable ldtAlmacenes = _oArticulo._Almacenes();
                DataTable ldtExistencias = new DataTable();
                string lcCol = string.Empty;
                foreach (DataRow lPila in ldtAlmacenes.Rows)
                {
                    lcCol = Convert.ToString(lPila["codigo"]).Trim();

                    // The arguments differ from the talla view in the last two flags, and the
                    // table is then sorted by color.
                    ldtExistencias = loStock._Existencias(true, true, false, true);
                    ldtExistencias.DefaultView.Sort = "articulo ASC, color ASC ";
                    DataTable loDtStock = ldtExistencias.DefaultView.ToTable();

                    DataTable ldtColoress = _oArticulo._Colores();
                    foreach (DataRow loRow in loDtStock.Rows)
                    {
                        if (Convert.ToString(loRow["ALMACEN"]).Trim() != lcCol)
                        {
                            continue;
                        }

                        if (String.IsNullOrWhiteSpace(Convert.ToString(loRow["COLOR"])))
                        {
                            continue;
                        }

                        if (Convert.ToDecimal(loRow["TOTAL"]) == 0)
                        {
                            continue;
                        }

                        DataRow ldtRow = ldtDetail.NewRow();

                        ldtRow["ALMACEN"] = Convert.ToString(loRow["ALMACEN"]);

                        // The color description is resolved against the article's colores in the
                        // same code - name format.
                        string lcDesTalla = GetFormatNameCode(ref ldtColoress, Convert.ToString(loRow["COLOR"]));
                        ldtRow["COLOR"] = lcDesTalla;

                        ldtRow["DISPONIBLE"] = Convert.ToString(loRow["TOTAL"]);

                        ldtDetail.Rows.Add(ldtRow);
                    }
                }
            }

            // The grid is rebuilt with a COLOR column in place of TALLA. Names match ldtDetail for
            // the DataPropertyName pass below.
            this.ewgridStocksTyC.Columns.Clear();
            this.ewgridStocksTyC.AutoGenerateColumns = false;

            using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
            {
                textCol.Name = "ALMACEN";
                textCol.HeaderText = "Almacén";
                textCol.ValueType = typeof(string);
                textCol.Visible = true;
                textCol._NoParar = false;
                textCol.ReadOnly = true;
                textCol.Width = 100;
                textCol.ToolTipText = "Almacén";
                this.ewgridStocksTyC.Columns.Add(textCol);
            }

            using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
            {
                textCol.Name = "COLOR";
                textCol.HeaderText = "Color";
                textCol.ValueType = typeof(string);
                textCol.Visible = true;
                textCol._NoParar = false;
                textCol.ReadOnly = true;
                textCol.Width = 100;
                textCol.ToolTipText = "Color";
                this.ewgridStocksTyC.Columns.Add(textCol);
            }

            using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
            {
                numCol.Name = "DISPONIBLE";
                numCol.HeaderText = "Stock";
                numCol.ValueType = typeof(decimal);
                numCol.Visible = true;
                numCol.ReadOnly = true;
                numCol.Width = 85;
                numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                numCol.Maximum = _oMascaraUnidades._Rango_Max;
                numCol.Minimum = _oMascaraUnidades._Rango_Min;
                numCol.DecimalPlaces = _oMascaraUnidades._Num_Decimales;
                numCol.ThousandsSeparator = false;
                numCol.ToolTipText = "Stock";
                this.ewgridStocksTyC.Columns.Add(numCol);
            }

            foreach (DataGridViewColumn loTypeCol in this.ewgridStocksTyC.Columns)
            {
                loTypeCol.DataPropertyName = loTypeCol.Name;
            }

            this.ewgridStocksTyC.DataSource = ldtDetail;
            this.ewgridStocksTyC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Método para realizar el binding de Tallas y Colores --> Talla y color
        /// </summary>
        private void BindingStocksTyCTyC()
        {
            // The combined view is a pivot table: one row per warehouse and color, and one numeric
            // column per talla of the article. Auto sizing is off while the columns are being
            // built.
            this.ewgridStocksTyC.Columns.Clear();
            this.ewgridStocksTyC.AutoGenerateColumns = false;
            this.ewgridStocksTyC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
            {
                textCol.Name = "ALMACEN";
                textCol.HeaderText = "Almacén";
                textCol.ValueType = typeof(string);
                textCol.Visible = true;
                textCol._NoParar = false;
                textCol.ReadOnly = true;
                textCol.Width = 100;
                textCol.ToolTipText = "Almacén";
                this.ewgridStocksTyC.Columns.Add(textCol);
            }

            using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
            {
                textCol.Name = "DEF_COLOR";
                textCol.HeaderText = "Color";
                textCol.ValueType = typeof(string);
                textCol.Visible = true;
                textCol._NoParar = false;
                textCol.ReadOnly = true;
                textCol.Width = 100;
                textCol.ToolTipText = "Color";
                this.ewgridStocksTyC.Columns.Add(textCol);
            }
            

            DataTable ldtDetail = new DataTable();
            ldtDetail.Columns.Add("ALMACEN", typeof(string)).DefaultValue = "TOTAL";
            ldtDetail.Columns.Add("DEF_COLOR", typeof(string)).DefaultValue = "";

            DataTable ldtTallas = _oArticulo._Tallas();
            DataTable ldtColores = _oArticulo._Colores();
            string lcDefTalla = string.Empty;
            // Each talla adds a decimal column, named by its trimmed code and defaulting to 0, to
            // both the table and the grid, headed code - name. The shared name lets the
            // DataPropertyName pass connect the two.
            foreach (DataRow loRow in ldtTallas.Rows)
            {
                string lcCol = Convert.ToString(loRow["codigo"]).Trim();
                lcDefTalla = lcCol + " - " + Convert.ToString(loRow["nombre"]).Trim();

                ldtDetail.Columns.Add(lcCol, typeof(decimal)).DefaultValue = 0;

                using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
                {
                    numCol.Name = lcCol;
                    numCol.HeaderText = lcDefTalla;
                    numCol.ValueType = typeof(decimal);
                    numCol.Visible = true;
                    numCol.ReadOnly = true;
                    numCol.Width = 90;
                    numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                    numCol.ThousandsSeparator = false;
                    numCol.ToolTipText = "Talla " + lcDefTalla;
                    this.ewgridStocksTyC.Columns.Add(numCol);
                }
            }

            if (!String.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                Stock loStock = new Stock
                {
                    _Fecha = DateTime.Today,
                    _Articulo_Min = _ewMante._Codigo,
                    _Articulo_Max = _ewMante._Codigo,
                    _TipoCalculo = Stock.TipoCalculo.Stocks2
                };

                DataTable ldtAlmacenes = _oArticulo._Almacenes();
                DataTable ldtExistencias = new DataTable();
                string lcAlmacen = string.Empty;
                foreach (DataRow lPila in ldtAlmacenes.Rows)
                {
                    lcAlmacen = Convert.ToString(lPila["codigo"]).Trim();

                    // Sorted by article and color only, so the order of tallas within one color is
                    // not fixed. Each talla still lands in its own column.
                    ldtExistencias = loStock._Existencias(true, true, true, true);
                    ldtExistencias.DefaultView.Sort = "articulo ASC, color ASC ";
                    DataTable loDtStock = ldtExistencias.DefaultView.ToTable();

                    // This text marks that no color has been seen yet for this warehouse. It is
                    // reset for each warehouse, so colors are never merged across warehouses.
                    string lcColorAnt = "|@#~";
                    DataRow loRowAnt = ldtDetail.NewRow();
                    foreach (DataRow loRow in loDtStock.Rows)
                    {
                        if (Convert.ToString(loRow["ALMACEN"]).Trim() != lcAlmacen)
                        {
                            continue;
                        }

                        // Rows without a color are skipped. Zero totals are not filtered out here,
                        // so they show as 0 cells.
                        if (String.IsNullOrWhiteSpace(Convert.ToString(loRow["COLOR"])))
                        {
                            continue;
                        }

                        DataRow loRowTemp = ldtDetail.NewRow();
                        // A new color closes the row being filled, adding it to the table, and
                        // starts a new one; the same color keeps filling the previous row. Trace:
                        // AZUL/S=1, ROJO/S=3, ROJO/M=2 gives a row AZUL with S=1 and then a row
                        // ROJO with S=3 and M=2, the last one added after the loop.
                        if (lcColorAnt != Convert.ToString(loRow["COLOR"]).Trim())
                        {
                            if (lcColorAnt != "|@#~")
                            {
                                ldtDetail.Rows.Add(loRowAnt);
                            }

                            loRowTemp["ALMACEN"] = Convert.ToString(loRow["ALMACEN"]);
                            string lcDesColor = GetFormatNameCode(ref ldtColores, Convert.ToString(loRow["COLOR"]));
                            loRowTemp["DEF_COLOR"] = lcDesColor;

                            lcColorAnt = Convert.ToString(loRow["COLOR"]).Trim();
                        }
                        else
                        {
                            // The fresh row from NewRow is discarded in favour of the row already
                            // in progress.
                            loRowTemp = loRowAnt;
                        }

                        // The row's trimmed talla is compared with each talla code. A talla that
                        // is not among the article's tallas is dropped.
                        foreach (DataRow loRowTalla in ldtTallas.Rows)
                        {
                            string lcCol = Convert.ToString(loRowTalla["codigo"]).Trim();

                            if (Convert.ToString(loRow["TALLA"]).Trim() == lcCol)
                            {
                                loRowTemp[lcCol] = Convert.ToString(loRow["TOTAL"]);
                            }
                        }

                        loRowAnt = loRowTemp;
                    }

                    // Adds the last color's row. This is skipped when the warehouse had no rows
                    // with a color.
                    if (lcColorAnt != "|@#~")
                    {
                        ldtDetail.Rows.Add(loRowAnt);
                    }
                }
            }

            foreach (DataGridViewColumn loTypeCol in this.ewgridStocksTyC.Columns)
            {
                loTypeCol.DataPropertyName = loTypeCol.Name;
            }

            this.ewgridStocksTyC.DataSource = ldtDetail;

            // More than nine columns means more than seven tallas beside almacén and color. For
            // example, eight tallas give ten columns, so auto sizing stays off and the first two
            // columns are frozen for horizontal scrolling; up to seven tallas fill the width.
            if (this.ewgridStocksTyC.Columns.Count > 9)
            {
                this.ewgridStocksTyC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                this.ewgridStocksTyC.Columns["ALMACEN"].Frozen = true;
                this.ewgridStocksTyC.Columns["DEF_COLOR"].Frozen = true;
            }
            else 
            {
                this.ewgridStocksTyC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
        }

        /// <summary>
        /// Método para realizar el binding de Stocks de series
        /// </summary>
        private void BindingStocksSeries()
        {
            // Removing first and re-adding only for articles that use series keeps the tab from
            // being duplicated and hides it for other articles.
            this.ewtcStocksStocks.TabPages.Remove(tabStocksSeries);
            if (_oArticulo._UsaSeries)
            {
                this.ewtcStocksStocks.TabPages.Add(tabStocksSeries);

                // Montaje articles relabel the tab, the label and the Todas option for models. The
                // filtering itself is decided in RefrescarComboVisualizarStocksSeries.
                if (_oArticulo._EsMontaje)
                {
                    this.ewlblVisualizarStocksSeries.Text = "Visualizar modelos: ";
                    this.tabStocksSeries.Text = "Modelos";
                    // The count guard protects the write at index 3 when the combo has fewer than
                    // four items.
                    if (this.ewcomboVisualizarStocksSeries.Items.Count > 3)
                    {
                        this.ewcomboVisualizarStocksSeries.Items[3] = "Todos";
                    }
                }
                else
                {
                    this.ewlblVisualizarStocksSeries.Text = "Visualizar series: ";
                    this.tabStocksSeries.Text = "Series";
                    if (this.ewcomboVisualizarStocksSeries.Items.Count > 3)
                    {
                        this.ewcomboVisualizarStocksSeries.Items[3] = "Todas";
                    }
                }
                // Fills the series grid right away with the combo's current option.
                RefrescarComboVisualizarStocksSeries();

                
            }
        }

        /// <summary>
        /// Método para realizar el binding de Stocks de trazabilidad
        /// </summary>
        private void BindingStocksTrazabilidad()
        {
            this.ewtcStocksStocks.TabPages.Remove(tabStocksPartidas);
            // The lot tab is shown only for articles with lots, and it is re-added after any tabs
            // already present.
            if (_oArticulo._Con_Lotes())
            {
                this.ewtcStocksStocks.TabPages.Add(tabStocksPartidas);

                // Outside _lTorbetro the tab title is _cDefLote with its first letter in upper
                // case, so lote becomes Lote.
                tabStocksPartidas.Text = _lTorbetro ? "Partidas" : (_cDefLote.Substring(0, 1).ToUpper() + _cDefLote.Substring(1));
                DataTable ldtLote1 = new DataTable("TABLA");
                DataTable ldtLote2;
                // Lot stock for the trimmed article code. It is joined with the warehouses further
                // down.
                ldtLote1 = Lote._Stocklote_Tabla(_ewMante._Codigo.Trim());

                this.ewgridStocksPartidas.Columns.Clear();
                this.ewgridStocksPartidas.AutoGenerateColumns = false;

                using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
                {
                    textCol.Name = "ALMACEN";
                    textCol.HeaderText = "Almacén";
                    textCol.ValueType = typeof(string);
                    textCol.Visible = true;
                    textCol.ReadOnly = true;
                    textCol.Width = 100;
                    textCol.ToolTipText = "Almacén";
                    this.ewgridStocksPartidas.Columns.Add(textCol);
                }

                using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
                {
                    textCol.Name = "LOTE";
                    textCol.HeaderText = _lTorbetro ? "Partida" : (_cDefLote.Substring(0, 1).ToUpper() + _cDefLote.Substring(1));
                    textCol.ValueType = typeof(string);
                    textCol.Visible = true;
                    textCol.ReadOnly = true;
                    textCol.Width = 100;
                    textCol.ToolTipText = _lTorbetro ? "Partida" : (_cDefLote.Substring(0, 1).ToUpper() + _cDefLote.Substring(1));
                    this.ewgridStocksPartidas.Columns.Add(textCol);
                }

                // The expiry column is added only when a lots configuration exists and it does not
                // declare lots without expiry.
                if (_oLotesConfig != null && !_oLotesConfig._Sin_Caducidad)
                {
                    using (CalendarColumn calendario = new CalendarColumn())
                    {
                        calendario.Name = "CADUCIDAD";
                        calendario.HeaderText = "Caducidad";
                        calendario.ValueType = typeof(DateTime);
                        calendario.Visible = true;
                        calendario.ReadOnly = true;
                        calendario.Width = 80;
                        calendario.ToolTipText = "Fecha de caducidad";
                        this.ewgridStocksPartidas.Columns.Add(calendario);
                    }
                }

                using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
                {
                    textCol.Name = "TALLA";
                    textCol.HeaderText = "Talla";
                    textCol.ValueType = typeof(string);
                    textCol.Visible = _lTalCol && _oArticulo._Con_TallasyColores;
                    textCol.ReadOnly = true;
                    textCol.Width = 100;
                    textCol.ToolTipText = "Talla";
                    this.ewgridStocksPartidas.Columns.Add(textCol);
                }

                using (ewDataGridViewTextBoxColumn textCol = new ewDataGridViewTextBoxColumn())
                {
                    textCol.Name = "COLOR";
                    textCol.HeaderText = "Color";
                    textCol.ValueType = typeof(string);
                    textCol.Visible = _lTalCol && _oArticulo._Con_TallasyColores;
                    textCol.ReadOnly = true;
                    textCol.Width = 100;
                    textCol.ToolTipText = "Color";
                    this.ewgridStocksPartidas.Columns.Add(textCol);
                }

                using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
                {
                    numCol.Name = "UNIDADES";
                    numCol.HeaderText = _cDesUnidades;
                    numCol.ValueType = typeof(decimal);
                    numCol.Visible = true;
                    numCol.ReadOnly = true;
                    numCol.Width = 85;
                    numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    numCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                    numCol.ThousandsSeparator = false;
                    numCol.ToolTipText = _cDesUnidades;
                    this.ewgridStocksPartidas.Columns.Add(numCol);
                }

                using (DataGridViewNumericUpDownColumn numCol = new DataGridViewNumericUpDownColumn())
                {
                    numCol.Name = "PESO";
                    numCol.HeaderText = "Peso";
                    numCol.ValueType = typeof(decimal);
                    // Weight needs the installation option, a weight-managed article and not
                    // _lTorbetro. It is formatted with the weight mask rather than the unit mask.
                    numCol.Visible = _lPeso && _oArticulo._Con_Peso && !_lTorbetro;
                    numCol.ReadOnly = true;
                    numCol.Width = 85;
                    numCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    numCol.DefaultCellStyle.Format = _oMascaraPeso._Mascara_Net;
                    numCol.ThousandsSeparator = false;
                    numCol.ToolTipText = "Peso";
                    this.ewgridStocksPartidas.Columns.Add(numCol);
                }

                DataTable ldtAlmacenes = _oArticulo._Almacenes();

                // An inner join against the article's warehouses. Lot rows whose almacen has no
                // matching codigo are dropped, and the string keys are compared exactly as stored.
                // The seven projected lot fields are turned back into a DataTable for the grid.
                ldtLote2 = ldtLote1.AsEnumerable()
                                    .Join(ldtAlmacenes.AsEnumerable(),
                                            a => new { Primary = a.Field<string>("almacen") },
                                            b => new { Primary = b.Field<string>("codigo") },
                                            (a, b) => new
                                            {
                                                almacen = a.Field<string>("almacen"),
                                                talla = a.Field<string>("talla"),
                                                color = a.Field<string>("color"),
                                                lote = a.Field<string>("lote"),
                                                caducidad = a.Field<DateTime?>("caducidad"),
                                                unidades = a.Field<decimal>("unidades"),
                                                peso = a.Field<decimal>("peso")
                                            }).__CopyToDataTable();

                foreach (DataGridViewColumn loTypeCol in this.ewgridStocksPartidas.Columns)
                {
                    loTypeCol.DataPropertyName = loTypeCol.Name;
                }

                this.ewgridStocksPartidas.DataSource = ldtLote2;
                this.ewgridStocksPartidas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
        }

        /// <summary>
        /// Método para obtener el valor correspondiente del Stock
        /// </summary>
        /// <param name="toStock">Objeto de negocio Stock</param>
        /// <param name="tcTipo">Cadena con el tipo</param>
        /// <param name="tcAlmacen">Cadena con el almacén</param>
        /// <returns>el valor correspondiente al stock</returns>
        private decimal ObtenerTotal(Stock toStock, string tcTipo, string tcAlmacen)
        {
            // Each call runs one Stock query for the whole article and picks the warehouse
            // afterwards. An unknown tcTipo leaves the empty table, and the method returns 0.
            var ldtData = new DataTable();
            switch (tcTipo)
            {
                case "EXISTENCIAS":
                    ldtData = toStock._Existencias(true, false, false, false);
                    break;

                case "INICIAL":
                    ldtData = toStock._Inicial(true, false, false, false);
                    break;

                case "ENTRADAS":
                    ldtData = toStock._Entradas(true, false, false, false);
                    break;

                case "ENTRADAS_TRASPASO":
                    ldtData = toStock._Entradas_Traspasadas(true, false, false, false);
                    break;

                case "PEDICOM":
                    ldtData = toStock._Pedidos_Compra(true, false, false, false);
                    break;

                case "DEPOCOM":
                    ldtData = toStock._Depositos_Compras(true, false, false, false);
                    break;

                case "SALIDAS":
                    ldtData = toStock._Salidas(true, false, false, false);
                    break;

                case "SALIDAS_TRASPASO":
                    ldtData = toStock._Salidas_Traspasadas(true, false, false, false);
                    break;

                case "PEDIVEN":
                    ldtData = toStock._Pedidos_Venta(true, false, false, false);
                    break;

                case "DEPOVEN":
                    ldtData = toStock._Depositos_Ventas(true, false, false, false);
                    break;

                case "ENTRADAS_PRODUCCION":
                    ldtData = toStock._Entrada_Prod(true, false, false, false);
                    break;

                case "SALIDAS_PRODUCCION":
                    ldtData = toStock._Salida_Prod(true, false, false, false);
                    break;

                case "PENDIENTE_PRODUCCION":
                    ldtData = toStock._Pendent_Produccio(true, false, false, false);
                    break;

                case "EN_PRODUCCION":
                    ldtData = toStock._En_Produccio(true, false, false, false);
                    break;

                case "PENDIENTE_TRANSFORMACION":
                    ldtData = toStock._Pendent_Transformacion(true, false, false, false);
                    break;

                case "PREVISTO_TRANSFORMACION":
                    ldtData = toStock._Previsto_Transformacion(true, false, false, false);
                    break;

                case "ENTRADAS_TRANSFORM":
                    ldtData = toStock._Entrada_Trans(true, false, false, false);
                    break;

                case "SALIDAS_TRANSFORM":
                    ldtData = toStock._Salida_Trans(true, false, false, false);
                    break;

                case "DEVOLUCION":
                    ldtData = toStock._Devoluciones_Prov(true, false, false, false);
                    break;

                case "REGULARIZACION":
                    ldtData = toStock._Regularizaciones(true, false, false, false);
                    break;

                case "ALBAREGU":
                    ldtData = toStock._Albaranes_Regularizacion(true, false, false, false);
                    break;
                case "MONTAJES":
                    ldtData = toStock._Montajes(true, false, false, false);
                    break;
                case "SERIES":
                    ldtData = toStock._Series(true, false, false, false);
                    break;
                case "VIRTUAL":
                    ldtData = toStock._Virtual(true, false, false, false);
                    break;
                case "DISPONIBLE":
                    ldtData = toStock._Disponible(true, false, false, false);
                    break;
            }

            if (ldtData == null || ldtData.Rows.Count == 0)
            {
                return 0;
            }

            // The warehouse code is placed, quoted, into a DataTable filter expression on the
            // ALMACEN column.
            string lcFiltro = "ALMACEN = '" + tcAlmacen + "' ";
            DataRow[] loRows = ldtData.Select(lcFiltro);

            // TOTAL is returned only when exactly one row matches. No match and several matches
            // both give 0.
            return loRows.Length == 1 ? Convert.ToDecimal(loRows[0]["TOTAL"]) : 0;
        }

        /// <summary>
        /// Método que devuelve la descripción del código
        /// </summary>
        /// <param name="tdtDataTable">datatable con en el que buscar el código</param>
        /// <param name="tcCodigo">cadena con el código</param>
        /// <returns>devuelve la descripción del código</returns>
        private string GetFormatNameCode(ref DataTable tdtDataTable, string tcCodigo)
        {
            // The lookup uses the code exactly as passed; only the text returned is trimmed. For
            // example, 38 found with the name Grande gives 38 - Grande, and a code that is not
            // found returns just 38.
            DataRow[] ldaRow = tdtDataTable.Select(string.Format("CODIGO = '{0}'", tcCodigo));
            tcCodigo = tcCodigo.Trim();

            if (ldaRow.Length > 0)
            {
                tcCodigo = string.Format("{0} - {1}", tcCodigo, Convert.ToString(ldaRow[0]["NOMBRE"]).Trim());
            }

            return tcCodigo;
        }
        #endregion

        #region Implementaciones de las Interfaces

        #region Implementaciones de IObservable e IObserver

        /// <summary>
        /// Suscribe un observador al cambio de la opción no controlar stock
        /// </summary>
        /// <param name="toObservador">Observador a suscribir</param>
        /// <returns>Objeto para cancelar la suscripción</returns>
        public IDisposable Subscribe(IObserver<CambioArtNoControlStock> toObservador)
        {
            // An observer already in the list is not added again. The else branch writes it back
            // into its own slot, which leaves the list unchanged.
            if (!_lisObservadoresCambioArtNoControlStock.Contains(toObservador))
            {
                _lisObservadoresCambioArtNoControlStock.Add(toObservador);
            }
            else
            {
                _lisObservadoresCambioArtNoControlStock[_lisObservadoresCambioArtNoControlStock.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresCambioArtNoControlStock as IDisposable;
        }

        /// <summary>
        /// Elimina la suscripción de un observador
        /// </summary>
        /// <param name="toObservador">Observador a eliminar</param>
        public void UnSubscribe(IObserver<CambioArtNoControlStock> toObservador)
        {
            // Removes the observer when it is present; an unknown observer is ignored.
            if (_lisObservadoresCambioArtNoControlStock.Contains(toObservador))
            {
                _lisObservadoresCambioArtNoControlStock.Remove(toObservador);
            }
        }

        /// <summary>
        /// Notificación de cambio en las series del artículo
        /// </summary>
        /// <param name="toCambioArtSeries">Datos del cambio</param>
        public void OnNext(CambioArtSeries toCambioArtSeries)
        {
            // Series changes rebind only the series tab, and only when _lSeries is on.
            if (_lSeries)
            {
                BindingStocksSeries();
            }
        }

        /// <summary>
        /// Notificación de fin de envío
        /// </summary>
        public void OnCompleted()
        {
        }

        /// <summary>
        /// Notificación de error
        /// </summary>
        /// <param name="error">Excepción producida</param>
        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// Notificación de cambio en los lotes del artículo
        /// </summary>
        /// <param name="toCambioArtLotes">Datos del cambio</param>
        public void OnNext(CambioArtLotes toCambioArtLotes)
        {
            // A lot change rebinds the whole page through _Binding, so the lot tab is added or
            // removed and every figure is recomputed.
            _Binding();
        }

        #endregion

        #region Implementaciones de la Interface de ITabMante

        #region _BloquearControles

        /// <summary>
        /// Método para bloquear los controles y que se pueda trabajar solo con el grid
        /// </summary>
        /// <param name="llReadOnlyPaginas">si la página está en readonly</param>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // The view combos stay enabled even on read-only pages, since they only choose what is
            // shown. Resetting them to their first option goes through their change handlers and
            // refreshes the talla/color and series grids.
            this.ewcomboVisualizarStocksTyC.Enabled = true;
            if (this.ewcomboVisualizarStocksTyC.Items.Count > 0)
            {
                this.ewcomboVisualizarStocksTyC.SelectedIndex = 0;
            }

            this.ewcomboVisualizarStocksSeries.Enabled = true;
            if (this.ewcomboVisualizarStocksSeries.Items.Count > 0)
            {
                this.ewcomboVisualizarStocksSeries.SelectedIndex = 0;
            }

            // Only the controls that change the article follow the read-only state.
            ewchkNoControlarStock.Enabled = !llReadOnlyPaginas;
            ewchkAviso.Enabled = !llReadOnlyPaginas;
            txtMinimo.Enabled = !llReadOnlyPaginas;
            txtMaximo.Enabled = !llReadOnlyPaginas;

            if (_lTorbetro)
            {
                // In _lTorbetro mode the min/max grid is disabled outright on read-only pages.
                this.mtStocksMinMax.Enabled = !llReadOnlyPaginas;
            }

            // The tab is present only when per-warehouse limits are on.
            if (this.ewtcStocksStocks.TabPages.Contains(this.tabStocksMinMax))
            {
                this.mtStocksMinMax._ReadOnly = llReadOnlyPaginas;
            }
            // LoadStocksResumen creates STOCK read-only. Here it becomes editable only when the
            // page is not read-only.
            this.ewgridStocksResumen.Columns["STOCK"].ReadOnly = llReadOnlyPaginas;
        }

        #endregion

        #region _Binding

        /// <summary>
        /// Método para el binding de datos
        /// </summary>
        public override void _Binding()
        {
            // The flag stays set across both steps, so checkbox changes caused by binding are
            // ignored.
            _bIsBinding = true;
            BindingStocks();
            // Runs after BindingStocks, so the SERIES rule applies to the freshly bound resumen.
            EvaluarVisibilidadColumnas();
            _bIsBinding = false;
        }

        /// <summary>
        /// Construcción de método EvaluarVisibilidadColumnas.
        /// </summary>
        private void EvaluarVisibilidadColumnas() {
            bool usaSeries = false;
            if (_oArticulo != null)
            {
                // SERIES is shown only when the global wl_Series option is on and the article uses
                // series and is not a montaje. With no article it stays hidden.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series")) && _oArticulo._UsaSeries && !_oArticulo._EsMontaje)
                {
                    usaSeries = true;
                }
            }
            // The check on Contains guards against the column not existing yet.
            if (ewgridStocksResumen.Columns.Contains("SERIES"))
            {
                ewgridStocksResumen.Columns["SERIES"].Visible = usaSeries;
            }
        }
        #endregion

        #region _ObtenerDato

        /// <summary>
        /// Método para capturar datos de los controles de fecha, cajas, series o sus columnas de la página actual
        /// </summary>
        /// <param name="tcNombreDato">Cadena con el nombre del dato a capturar</param>
        /// <returns>Object con el dato</returns>
        public override object _ObtenerDato(string tcNombreDato)
        {
            // Returns null for an unknown name, and also when the relevant tab is not selected or
            // has no current row.
            object loRetorno = null;

            switch (tcNombreDato)
            {
                case "SerieSeleccionada":
                    // Answered only while the series tab is selected, so callers get the serie the
                    // user is looking at.
                    if (ReferenceEquals(this.ewtcStocksStocks.SelectedTab, this.tabStocksSeries) && this.ewgridStocksSeries.CurrentRow != null && this.ewgridStocksSeries.CurrentRow.Index >= 0)
                    {
                        loRetorno = Convert.ToString(this.ewgridStocksSeries.CurrentRow.Cells["SERIE"].Value).TrimEnd();
                    }
                    break;

                case "AlmacenSeleccionado":
                    // The almacén comes from the lots tab, under the same conditions.
                    if (ReferenceEquals(this.ewtcStocksStocks.SelectedTab, this.tabStocksPartidas) && this.ewgridStocksPartidas.CurrentRow != null && this.ewgridStocksPartidas.CurrentRow.Index >= 0)
                    {
                        loRetorno = Convert.ToString(this.ewgridStocksPartidas.CurrentRow.Cells["ALMACEN"].Value).TrimEnd();
                    }
                    break;
            }
            return loRetorno;
        }

        #endregion

        #endregion

        #region Implementación de la interfaz IDisposable
        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container and then lets the base class release the
            // rest.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewFlowPanelStocks = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelStocksStocks = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelStocksStocks = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelControlar = new brinoria.objetos.ewpanel();
            this.ewchkAviso = new brinoria.objetos.ewcheckbox();
            this.txtMaximo = new brinoria.txtbox.ewTxtUnidades();
            this.ewlblMaximo = new brinoria.objetos.ewlabel();
            this.txtMinimo = new brinoria.txtbox.ewTxtUnidades();
            this.ewchkNoControlarStock = new brinoria.objetos.ewcheckbox();
            this.ewlblMinimo = new brinoria.objetos.ewlabel();
            this.ewPanelVisualizar = new brinoria.objetos.ewpanel();
            this.ewlblStockVisualizar = new brinoria.objetos.ewlabel();
            this.ewcomboStockVisualizar = new brinoria.objetos.ewcombobox();
            this.ewtcStocksStocks = new brinoria.objetos.ewtabcontrol();
            this.tabStocksResumen = new System.Windows.Forms.TabPage();
            this.ewgridStocksResumen = new brinoria.objetos.ewgrid();
            this.tabStocksDetalle = new System.Windows.Forms.TabPage();
            this.ewgridStocksDetalle = new brinoria.objetos.ewgrid();
            this.tabStocksMinMax = new System.Windows.Forms.TabPage();
            this.mtStocksMinMax = new brinoria.objetos.UserControls.Mantegrid();
            this.tabStocksTyC = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel4 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewgridStocksTyC = new brinoria.objetos.ewgrid();
            this.ewPanelStocksTyCTipo = new brinoria.objetos.ewpanel();
            this.ewlblVisualizarStocksTyC = new brinoria.objetos.ewlabel();
            this.ewcomboVisualizarStocksTyC = new brinoria.objetos.ewcombobox();
            this.tabStocksSeries = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel5 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewgridStocksSeries = new brinoria.objetos.ewgrid();
            this.ewpanelStocksSeriesTipo = new brinoria.objetos.ewpanel();
            this.ewlblVisualizarStocksSeries = new brinoria.objetos.ewlabel();
            this.ewcomboVisualizarStocksSeries = new brinoria.objetos.ewcombobox();
            this.tabStocksPartidas = new System.Windows.Forms.TabPage();
            this.ewgridStocksPartidas = new brinoria.objetos.ewgrid();
            this.ewPanelLeyenda = new brinoria.objetos.ewpanel();
            this.ewlblLeyenda = new brinoria.objetos.ewlabel();
            this.ewFlowPanelStocks.SuspendLayout();
            this.ewFlowPanelStocksStocks.SuspendLayout();
            this.ewPanelStocksStocks.SuspendLayout();
            this.ewPanelControlar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaximo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinimo)).BeginInit();
            this.ewPanelVisualizar.SuspendLayout();
            this.ewtcStocksStocks.SuspendLayout();
            this.tabStocksResumen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridStocksResumen)).BeginInit();
            this.tabStocksDetalle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridStocksDetalle)).BeginInit();
            this.tabStocksMinMax.SuspendLayout();
            this.tabStocksTyC.SuspendLayout();
            this.ewtablelayoutpanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridStocksTyC)).BeginInit();
            this.ewPanelStocksTyCTipo.SuspendLayout();
            this.tabStocksSeries.SuspendLayout();
            this.ewtablelayoutpanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridStocksSeries)).BeginInit();
            this.ewpanelStocksSeriesTipo.SuspendLayout();
            this.tabStocksPartidas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridStocksPartidas)).BeginInit();
            this.ewPanelLeyenda.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelStocks
            // 
            this.ewFlowPanelStocks.AutoSize = true;
            this.ewFlowPanelStocks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelStocks.Controls.Add(this.ewFlowPanelStocksStocks);
            this.ewFlowPanelStocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelStocks.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelStocks.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelStocks.Name = "ewFlowPanelStocks";
            this.ewFlowPanelStocks.Size = new System.Drawing.Size(918, 499);
            this.ewFlowPanelStocks.TabIndex = 1;
            // 
            // ewFlowPanelStocksStocks
            // 
            this.ewFlowPanelStocksStocks.AutoSize = true;
            this.ewFlowPanelStocksStocks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelStocksStocks.Controls.Add(this.ewPanelStocksStocks);
            this.ewFlowPanelStocksStocks.Controls.Add(this.ewPanelControlar);
            this.ewFlowPanelStocksStocks.Controls.Add(this.ewPanelVisualizar);
            this.ewFlowPanelStocksStocks.Controls.Add(this.ewtcStocksStocks);
            this.ewFlowPanelStocksStocks.Controls.Add(this.ewPanelLeyenda);
            this.ewFlowPanelStocksStocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelStocksStocks.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelStocksStocks.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelStocksStocks.Name = "ewFlowPanelStocksStocks";
            this.ewFlowPanelStocksStocks.Size = new System.Drawing.Size(906, 442);
            this.ewFlowPanelStocksStocks.TabIndex = 15;
            // 
            // ewPanelStocksStocks
            // 
            this.ewPanelStocksStocks._Panel.AllowDrop = true;
            this.ewPanelStocksStocks._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelStocksStocks._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelStocksStocks._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelStocksStocks._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelStocksStocks._Panel.Name = "_Panel";
            this.ewPanelStocksStocks._Panel.Size = new System.Drawing.Size(887, 25);
            this.ewPanelStocksStocks._Panel.TabIndex = 1;
            this.ewPanelStocksStocks._Titulo = "Stocks";
            this.ewPanelStocksStocks.AllowDrop = true;
            this.ewPanelStocksStocks.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelStocksStocks.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewPanelStocksStocks.Location = new System.Drawing.Point(0, 0);
            this.ewPanelStocksStocks.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelStocksStocks.Name = "ewPanelStocksStocks";
            this.ewPanelStocksStocks.Size = new System.Drawing.Size(887, 25);
            this.ewPanelStocksStocks.TabIndex = 15;
            this.ewPanelStocksStocks.TabStop = false;
            // 
            // ewPanelControlar
            // 
            this.ewPanelControlar.AutoSize = true;
            this.ewPanelControlar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelControlar.Controls.Add(this.ewchkAviso);
            this.ewPanelControlar.Controls.Add(this.txtMaximo);
            this.ewPanelControlar.Controls.Add(this.ewlblMaximo);
            this.ewPanelControlar.Controls.Add(this.txtMinimo);
            this.ewPanelControlar.Controls.Add(this.ewchkNoControlarStock);
            this.ewPanelControlar.Controls.Add(this.ewlblMinimo);
            this.ewPanelControlar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelControlar.Location = new System.Drawing.Point(3, 28);
            this.ewPanelControlar.Name = "ewPanelControlar";
            this.ewPanelControlar.Size = new System.Drawing.Size(757, 33);
            this.ewPanelControlar.TabIndex = 13;
            // 
            // ewchkAviso
            // 
            this.ewchkAviso._DescripcionError = "";
            this.ewchkAviso._DescripcionOpcional = null;
            this.ewchkAviso._EditMode = false;
            this.ewchkAviso._EsOpcionalConfigUser = false;
            this.ewchkAviso._GuardarEnSettings = false;
            this.ewchkAviso._OpcionConfiguracion = "";
            this.ewchkAviso._PermitirConfigUser = true;
            this.ewchkAviso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkAviso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkAviso._UsuarioPermiteConfigUser = false;
            this.ewchkAviso.AutoSize = true;
            this.ewchkAviso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkAviso.Location = new System.Drawing.Point(248, 6);
            this.ewchkAviso.Name = "ewchkAviso";
            this.ewchkAviso.Size = new System.Drawing.Size(92, 21);
            this.ewchkAviso.TabIndex = 4;
            this.ewchkAviso.Text = "Aviso stock";
            this.ewchkAviso.UseVisualStyleBackColor = true;
            // 
            // txtMaximo
            // 
            this.txtMaximo._DescripcionError = "";
            this.txtMaximo._DescripcionOpcional = null;
            this.txtMaximo._EditMode = false;
            this.txtMaximo._ErrorValidation = false;
            this.txtMaximo._EsOpcionalConfigUser = false;
            this.txtMaximo._PermitirConfigUser = true;
            this.txtMaximo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtMaximo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtMaximo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtMaximo._ReadOnly = false;
            this.txtMaximo._SelectOnEntry = false;
            this.txtMaximo._Tooltip = "";
            this.txtMaximo._UsuarioPermiteConfigUser = false;
            this.txtMaximo.DecimalPlaces = 2;
            this.txtMaximo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMaximo.Location = new System.Drawing.Point(666, 6);
            this.txtMaximo.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.txtMaximo.Minimum = new decimal(new int[] { 99999999, 0, 0, -2147483648 });
            this.txtMaximo.Name = "txtMaximo";
            this.txtMaximo.Size = new System.Drawing.Size(88, 24);
            this.txtMaximo.TabIndex = 6;
            this.txtMaximo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaximo.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlblMaximo
            // 
            this.ewlblMaximo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblMaximo.AutoSize = true;
            this.ewlblMaximo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMaximo.Location = new System.Drawing.Point(588, 7);
            this.ewlblMaximo.Name = "ewlblMaximo";
            this.ewlblMaximo.Size = new System.Drawing.Size(58, 17);
            this.ewlblMaximo.TabIndex = 13;
            this.ewlblMaximo.Text = "Máximo:";
            // 
            // txtMinimo
            // 
            this.txtMinimo._DescripcionError = "";
            this.txtMinimo._DescripcionOpcional = null;
            this.txtMinimo._EditMode = false;
            this.txtMinimo._ErrorValidation = false;
            this.txtMinimo._EsOpcionalConfigUser = false;
            this.txtMinimo._PermitirConfigUser = true;
            this.txtMinimo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtMinimo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtMinimo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtMinimo._ReadOnly = false;
            this.txtMinimo._SelectOnEntry = false;
            this.txtMinimo._Tooltip = "";
            this.txtMinimo._UsuarioPermiteConfigUser = false;
            this.txtMinimo.DecimalPlaces = 2;
            this.txtMinimo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMinimo.Location = new System.Drawing.Point(456, 5);
            this.txtMinimo.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.txtMinimo.Minimum = new decimal(new int[] { 99999999, 0, 0, -2147483648 });
            this.txtMinimo.Name = "txtMinimo";
            this.txtMinimo.Size = new System.Drawing.Size(88, 24);
            this.txtMinimo.TabIndex = 5;
            this.txtMinimo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMinimo.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewchkNoControlarStock
            // 
            this.ewchkNoControlarStock._DescripcionError = "";
            this.ewchkNoControlarStock._DescripcionOpcional = null;
            this.ewchkNoControlarStock._EditMode = false;
            this.ewchkNoControlarStock._EsOpcionalConfigUser = false;
            this.ewchkNoControlarStock._GuardarEnSettings = false;
            this.ewchkNoControlarStock._OpcionConfiguracion = "";
            this.ewchkNoControlarStock._PermitirConfigUser = true;
            this.ewchkNoControlarStock._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkNoControlarStock._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkNoControlarStock._UsuarioPermiteConfigUser = false;
            this.ewchkNoControlarStock.AutoSize = true;
            this.ewchkNoControlarStock.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkNoControlarStock.Location = new System.Drawing.Point(10, 6);
            this.ewchkNoControlarStock.Name = "ewchkNoControlarStock";
            this.ewchkNoControlarStock.Size = new System.Drawing.Size(136, 21);
            this.ewchkNoControlarStock.TabIndex = 3;
            this.ewchkNoControlarStock.Text = "No controlar stock";
            this.ewchkNoControlarStock.UseVisualStyleBackColor = true;
            // 
            // ewlblMinimo
            // 
            this.ewlblMinimo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblMinimo.AutoSize = true;
            this.ewlblMinimo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMinimo.Location = new System.Drawing.Point(396, 7);
            this.ewlblMinimo.Name = "ewlblMinimo";
            this.ewlblMinimo.Size = new System.Drawing.Size(55, 17);
            this.ewlblMinimo.TabIndex = 11;
            this.ewlblMinimo.Text = "Mínimo:";
            // 
            // ewPanelVisualizar
            // 
            this.ewPanelVisualizar.AutoSize = true;
            this.ewPanelVisualizar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelVisualizar.Controls.Add(this.ewlblStockVisualizar);
            this.ewPanelVisualizar.Controls.Add(this.ewcomboStockVisualizar);
            this.ewPanelVisualizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelVisualizar.Location = new System.Drawing.Point(3, 67);
            this.ewPanelVisualizar.Name = "ewPanelVisualizar";
            this.ewPanelVisualizar.Size = new System.Drawing.Size(393, 30);
            this.ewPanelVisualizar.TabIndex = 16;
            // 
            // ewlblStockVisualizar
            // 
            this.ewlblStockVisualizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblStockVisualizar.AutoSize = true;
            this.ewlblStockVisualizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblStockVisualizar.Location = new System.Drawing.Point(10, 6);
            this.ewlblStockVisualizar.Name = "ewlblStockVisualizar";
            this.ewlblStockVisualizar.Size = new System.Drawing.Size(110, 17);
            this.ewlblStockVisualizar.TabIndex = 11;
            this.ewlblStockVisualizar.Text = "Stock a visualizar:";
            // 
            // ewcomboStockVisualizar
            // 
            this.ewcomboStockVisualizar._DescripcionError = "";
            this.ewcomboStockVisualizar._DescripcionOpcional = null;
            this.ewcomboStockVisualizar._EditMode = false;
            this.ewcomboStockVisualizar._ErrorValidation = false;
            this.ewcomboStockVisualizar._EsOpcionalConfigUser = false;
            this.ewcomboStockVisualizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboStockVisualizar._PermitirConfigUser = true;
            this.ewcomboStockVisualizar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboStockVisualizar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboStockVisualizar._UsuarioPermiteConfigUser = false;
            this.ewcomboStockVisualizar.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboStockVisualizar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboStockVisualizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboStockVisualizar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboStockVisualizar.FormattingEnabled = true;
            this.ewcomboStockVisualizar.Location = new System.Drawing.Point(248, 3);
            this.ewcomboStockVisualizar.Name = "ewcomboStockVisualizar";
            this.ewcomboStockVisualizar.Size = new System.Drawing.Size(142, 24);
            this.ewcomboStockVisualizar.TabIndex = 7;
            // 
            // ewtcStocksStocks
            // 
            this.ewtcStocksStocks._NavegacionTeclasEspeciales = false;
            this.ewtcStocksStocks._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcStocksStocks._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcStocksStocks.Controls.Add(this.tabStocksResumen);
            this.ewtcStocksStocks.Controls.Add(this.tabStocksDetalle);
            this.ewtcStocksStocks.Controls.Add(this.tabStocksMinMax);
            this.ewtcStocksStocks.Controls.Add(this.tabStocksTyC);
            this.ewtcStocksStocks.Controls.Add(this.tabStocksSeries);
            this.ewtcStocksStocks.Controls.Add(this.tabStocksPartidas);
            this.ewtcStocksStocks.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcStocksStocks.Location = new System.Drawing.Point(3, 103);
            this.ewtcStocksStocks.Name = "ewtcStocksStocks";
            this.ewtcStocksStocks.SelectedIndex = 0;
            this.ewtcStocksStocks.Size = new System.Drawing.Size(900, 307);
            this.ewtcStocksStocks.TabIndex = 17;
            // 
            // tabStocksResumen
            // 
            this.tabStocksResumen.BackColor = System.Drawing.SystemColors.Control;
            this.tabStocksResumen.Controls.Add(this.ewgridStocksResumen);
            this.tabStocksResumen.Location = new System.Drawing.Point(4, 25);
            this.tabStocksResumen.Name = "tabStocksResumen";
            this.tabStocksResumen.Padding = new System.Windows.Forms.Padding(3);
            this.tabStocksResumen.Size = new System.Drawing.Size(892, 278);
            this.tabStocksResumen.TabIndex = 0;
            this.tabStocksResumen.Text = "Resumen";
            // 
            // ewgridStocksResumen
            // 
            this.ewgridStocksResumen._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridStocksResumen._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridStocksResumen._DescripcionOpcional = null;
            this.ewgridStocksResumen._EditMode = false;
            this.ewgridStocksResumen._EsOpcionalConfigUser = false;
            this.ewgridStocksResumen._PermitirConfigUser = false;
            this.ewgridStocksResumen._UsuarioPermiteConfigUser = false;
            this.ewgridStocksResumen.AllowUserToAddRows = false;
            this.ewgridStocksResumen.AllowUserToDeleteRows = false;
            this.ewgridStocksResumen.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridStocksResumen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridStocksResumen.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridStocksResumen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridStocksResumen.EnableHeadersVisualStyles = false;
            this.ewgridStocksResumen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridStocksResumen.Location = new System.Drawing.Point(3, 3);
            this.ewgridStocksResumen.Name = "ewgridStocksResumen";
            this.ewgridStocksResumen.RowHeadersVisible = false;
            this.ewgridStocksResumen.Size = new System.Drawing.Size(886, 272);
            this.ewgridStocksResumen.TabIndex = 0;
            // 
            // tabStocksDetalle
            // 
            this.tabStocksDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.tabStocksDetalle.Controls.Add(this.ewgridStocksDetalle);
            this.tabStocksDetalle.Location = new System.Drawing.Point(4, 25);
            this.tabStocksDetalle.Name = "tabStocksDetalle";
            this.tabStocksDetalle.Padding = new System.Windows.Forms.Padding(3);
            this.tabStocksDetalle.Size = new System.Drawing.Size(892, 278);
            this.tabStocksDetalle.TabIndex = 1;
            this.tabStocksDetalle.Text = "Detalle";
            // 
            // ewgridStocksDetalle
            // 
            this.ewgridStocksDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridStocksDetalle._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridStocksDetalle._DescripcionOpcional = null;
            this.ewgridStocksDetalle._EditMode = false;
            this.ewgridStocksDetalle._EsOpcionalConfigUser = false;
            this.ewgridStocksDetalle._PermitirConfigUser = false;
            this.ewgridStocksDetalle._UsuarioPermiteConfigUser = false;
            this.ewgridStocksDetalle.AllowUserToAddRows = false;
            this.ewgridStocksDetalle.AllowUserToDeleteRows = false;
            this.ewgridStocksDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridStocksDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridStocksDetalle.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridStocksDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridStocksDetalle.EnableHeadersVisualStyles = false;
            this.ewgridStocksDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridStocksDetalle.Location = new System.Drawing.Point(3, 3);
            this.ewgridStocksDetalle.Name = "ewgridStocksDetalle";
            this.ewgridStocksDetalle.RowHeadersVisible = false;
            this.ewgridStocksDetalle.Size = new System.Drawing.Size(886, 272);
            this.ewgridStocksDetalle.TabIndex = 1;
            // 
            // tabStocksMinMax
            // 
            this.tabStocksMinMax.BackColor = System.Drawing.SystemColors.Control;
            this.tabStocksMinMax.Controls.Add(this.mtStocksMinMax);
            this.tabStocksMinMax.Location = new System.Drawing.Point(4, 25);
            this.tabStocksMinMax.Name = "tabStocksMinMax";
            this.tabStocksMinMax.Size = new System.Drawing.Size(892, 278);
            this.tabStocksMinMax.TabIndex = 5;
            this.tabStocksMinMax.Text = "Mínimos y máximos";
            // 
            // mtStocksMinMax
            // 
            this.mtStocksMinMax._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtStocksMinMax._Anadir_Text = "&Añadir";
            this.mtStocksMinMax._Anadir_Tooltip = "";
            this.mtStocksMinMax._Anadir_Visible = false;
            this.mtStocksMinMax._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtStocksMinMax._Borrar_Text = "&Borrar";
            this.mtStocksMinMax._Borrar_Tooltip = "";
            this.mtStocksMinMax._Borrar_Visible = false;
            this.mtStocksMinMax._CurrentCel = null;
            this.mtStocksMinMax._Insertar_Text = "Insertar";
            this.mtStocksMinMax._Insertar_Tooltip = "";
            this.mtStocksMinMax._InsertarConIntro = true;
            this.mtStocksMinMax._ManteTRel = null;
            this.mtStocksMinMax._MostrarBrowMante = false;
            this.mtStocksMinMax._PrintTitle = null;
            this.mtStocksMinMax._ReadOnly = false;
            this.mtStocksMinMax._RecuadroVisible = true;
            this.mtStocksMinMax._Tactil = false;
            this.mtStocksMinMax._Texto_Borrar_Registro = "";
            this.mtStocksMinMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtStocksMinMax.Location = new System.Drawing.Point(0, 0);
            this.mtStocksMinMax.Name = "mtStocksMinMax";
            this.mtStocksMinMax.Size = new System.Drawing.Size(892, 278);
            this.mtStocksMinMax.TabIndex = 6;
            // 
            // tabStocksTyC
            // 
            this.tabStocksTyC.BackColor = System.Drawing.SystemColors.Control;
            this.tabStocksTyC.Controls.Add(this.ewtablelayoutpanel4);
            this.tabStocksTyC.Location = new System.Drawing.Point(4, 25);
            this.tabStocksTyC.Name = "tabStocksTyC";
            this.tabStocksTyC.Size = new System.Drawing.Size(892, 278);
            this.tabStocksTyC.TabIndex = 2;
            this.tabStocksTyC.Text = "Tallas y colores";
            // 
            // ewtablelayoutpanel4
            // 
            this.ewtablelayoutpanel4.ColumnCount = 1;
            this.ewtablelayoutpanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel4.Controls.Add(this.ewgridStocksTyC, 0, 1);
            this.ewtablelayoutpanel4.Controls.Add(this.ewPanelStocksTyCTipo, 0, 0);
            this.ewtablelayoutpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel4.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel4.Name = "ewtablelayoutpanel4";
            this.ewtablelayoutpanel4.RowCount = 2;
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel4.Size = new System.Drawing.Size(892, 278);
            this.ewtablelayoutpanel4.TabIndex = 22;
            // 
            // ewgridStocksTyC
            // 
            this.ewgridStocksTyC._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridStocksTyC._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridStocksTyC._DescripcionOpcional = null;
            this.ewgridStocksTyC._EditMode = false;
            this.ewgridStocksTyC._EsOpcionalConfigUser = false;
            this.ewgridStocksTyC._PermitirConfigUser = false;
            this.ewgridStocksTyC._UsuarioPermiteConfigUser = false;
            this.ewgridStocksTyC.AllowUserToAddRows = false;
            this.ewgridStocksTyC.AllowUserToDeleteRows = false;
            this.ewgridStocksTyC.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridStocksTyC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridStocksTyC.DefaultCellStyle = dataGridViewCellStyle3;
            this.ewgridStocksTyC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridStocksTyC.EnableHeadersVisualStyles = false;
            this.ewgridStocksTyC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridStocksTyC.Location = new System.Drawing.Point(3, 39);
            this.ewgridStocksTyC.Name = "ewgridStocksTyC";
            this.ewgridStocksTyC.RowHeadersVisible = false;
            this.ewgridStocksTyC.Size = new System.Drawing.Size(886, 236);
            this.ewgridStocksTyC.TabIndex = 19;
            // 
            // ewPanelStocksTyCTipo
            // 
            this.ewPanelStocksTyCTipo.AutoSize = true;
            this.ewPanelStocksTyCTipo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelStocksTyCTipo.Controls.Add(this.ewlblVisualizarStocksTyC);
            this.ewPanelStocksTyCTipo.Controls.Add(this.ewcomboVisualizarStocksTyC);
            this.ewPanelStocksTyCTipo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelStocksTyCTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelStocksTyCTipo.Location = new System.Drawing.Point(3, 3);
            this.ewPanelStocksTyCTipo.Name = "ewPanelStocksTyCTipo";
            this.ewPanelStocksTyCTipo.Size = new System.Drawing.Size(886, 30);
            this.ewPanelStocksTyCTipo.TabIndex = 17;
            // 
            // ewlblVisualizarStocksTyC
            // 
            this.ewlblVisualizarStocksTyC._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblVisualizarStocksTyC.AutoSize = true;
            this.ewlblVisualizarStocksTyC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVisualizarStocksTyC.Location = new System.Drawing.Point(10, 6);
            this.ewlblVisualizarStocksTyC.Name = "ewlblVisualizarStocksTyC";
            this.ewlblVisualizarStocksTyC.Size = new System.Drawing.Size(91, 17);
            this.ewlblVisualizarStocksTyC.TabIndex = 11;
            this.ewlblVisualizarStocksTyC.Text = "Visualizar por:";
            // 
            // ewcomboVisualizarStocksTyC
            // 
            this.ewcomboVisualizarStocksTyC._DescripcionError = "";
            this.ewcomboVisualizarStocksTyC._DescripcionOpcional = null;
            this.ewcomboVisualizarStocksTyC._EditMode = false;
            this.ewcomboVisualizarStocksTyC._ErrorValidation = false;
            this.ewcomboVisualizarStocksTyC._EsOpcionalConfigUser = false;
            this.ewcomboVisualizarStocksTyC._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboVisualizarStocksTyC._PermitirConfigUser = true;
            this.ewcomboVisualizarStocksTyC._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboVisualizarStocksTyC._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboVisualizarStocksTyC._UsuarioPermiteConfigUser = false;
            this.ewcomboVisualizarStocksTyC.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboVisualizarStocksTyC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboVisualizarStocksTyC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboVisualizarStocksTyC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboVisualizarStocksTyC.FormattingEnabled = true;
            this.ewcomboVisualizarStocksTyC.Location = new System.Drawing.Point(248, 3);
            this.ewcomboVisualizarStocksTyC.Name = "ewcomboVisualizarStocksTyC";
            this.ewcomboVisualizarStocksTyC.Size = new System.Drawing.Size(144, 24);
            this.ewcomboVisualizarStocksTyC.TabIndex = 3;
            // 
            // tabStocksSeries
            // 
            this.tabStocksSeries.BackColor = System.Drawing.SystemColors.Control;
            this.tabStocksSeries.Controls.Add(this.ewtablelayoutpanel5);
            this.tabStocksSeries.Location = new System.Drawing.Point(4, 25);
            this.tabStocksSeries.Name = "tabStocksSeries";
            this.tabStocksSeries.Size = new System.Drawing.Size(892, 278);
            this.tabStocksSeries.TabIndex = 3;
            this.tabStocksSeries.Text = "Series";
            // 
            // ewtablelayoutpanel5
            // 
            this.ewtablelayoutpanel5.ColumnCount = 1;
            this.ewtablelayoutpanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel5.Controls.Add(this.ewgridStocksSeries, 0, 1);
            this.ewtablelayoutpanel5.Controls.Add(this.ewpanelStocksSeriesTipo, 0, 0);
            this.ewtablelayoutpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel5.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel5.Name = "ewtablelayoutpanel5";
            this.ewtablelayoutpanel5.RowCount = 2;
            this.ewtablelayoutpanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel5.Size = new System.Drawing.Size(892, 278);
            this.ewtablelayoutpanel5.TabIndex = 22;
            // 
            // ewgridStocksSeries
            // 
            this.ewgridStocksSeries._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridStocksSeries._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridStocksSeries._DescripcionOpcional = null;
            this.ewgridStocksSeries._EditMode = false;
            this.ewgridStocksSeries._EsOpcionalConfigUser = false;
            this.ewgridStocksSeries._PermitirConfigUser = false;
            this.ewgridStocksSeries._UsuarioPermiteConfigUser = false;
            this.ewgridStocksSeries.AllowUserToAddRows = false;
            this.ewgridStocksSeries.AllowUserToDeleteRows = false;
            this.ewgridStocksSeries.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridStocksSeries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridStocksSeries.DefaultCellStyle = dataGridViewCellStyle4;
            this.ewgridStocksSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridStocksSeries.EnableHeadersVisualStyles = false;
            this.ewgridStocksSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridStocksSeries.Location = new System.Drawing.Point(3, 39);
            this.ewgridStocksSeries.Name = "ewgridStocksSeries";
            this.ewgridStocksSeries.RowHeadersVisible = false;
            this.ewgridStocksSeries.Size = new System.Drawing.Size(886, 236);
            this.ewgridStocksSeries.TabIndex = 4;
            // 
            // ewpanelStocksSeriesTipo
            // 
            this.ewpanelStocksSeriesTipo.AutoSize = true;
            this.ewpanelStocksSeriesTipo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelStocksSeriesTipo.Controls.Add(this.ewlblVisualizarStocksSeries);
            this.ewpanelStocksSeriesTipo.Controls.Add(this.ewcomboVisualizarStocksSeries);
            this.ewpanelStocksSeriesTipo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelStocksSeriesTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelStocksSeriesTipo.Location = new System.Drawing.Point(3, 3);
            this.ewpanelStocksSeriesTipo.Name = "ewpanelStocksSeriesTipo";
            this.ewpanelStocksSeriesTipo.Size = new System.Drawing.Size(886, 30);
            this.ewpanelStocksSeriesTipo.TabIndex = 18;
            // 
            // ewlblVisualizarStocksSeries
            // 
            this.ewlblVisualizarStocksSeries._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblVisualizarStocksSeries.AutoSize = true;
            this.ewlblVisualizarStocksSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVisualizarStocksSeries.Location = new System.Drawing.Point(10, 6);
            this.ewlblVisualizarStocksSeries.Name = "ewlblVisualizarStocksSeries";
            this.ewlblVisualizarStocksSeries.Size = new System.Drawing.Size(104, 17);
            this.ewlblVisualizarStocksSeries.TabIndex = 11;
            this.ewlblVisualizarStocksSeries.Text = "Visualizar series:";
            // 
            // ewcomboVisualizarStocksSeries
            // 
            this.ewcomboVisualizarStocksSeries._DescripcionError = "";
            this.ewcomboVisualizarStocksSeries._DescripcionOpcional = null;
            this.ewcomboVisualizarStocksSeries._EditMode = false;
            this.ewcomboVisualizarStocksSeries._ErrorValidation = false;
            this.ewcomboVisualizarStocksSeries._EsOpcionalConfigUser = false;
            this.ewcomboVisualizarStocksSeries._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboVisualizarStocksSeries._PermitirConfigUser = true;
            this.ewcomboVisualizarStocksSeries._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboVisualizarStocksSeries._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboVisualizarStocksSeries._UsuarioPermiteConfigUser = false;
            this.ewcomboVisualizarStocksSeries.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboVisualizarStocksSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboVisualizarStocksSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboVisualizarStocksSeries.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboVisualizarStocksSeries.FormattingEnabled = true;
            this.ewcomboVisualizarStocksSeries.Location = new System.Drawing.Point(248, 3);
            this.ewcomboVisualizarStocksSeries.Name = "ewcomboVisualizarStocksSeries";
            this.ewcomboVisualizarStocksSeries.Size = new System.Drawing.Size(144, 24);
            this.ewcomboVisualizarStocksSeries.TabIndex = 3;
            // 
            // tabStocksPartidas
            // 
            this.tabStocksPartidas.BackColor = System.Drawing.SystemColors.Control;
            this.tabStocksPartidas.Controls.Add(this.ewgridStocksPartidas);
            this.tabStocksPartidas.Location = new System.Drawing.Point(4, 25);
            this.tabStocksPartidas.Name = "tabStocksPartidas";
            this.tabStocksPartidas.Size = new System.Drawing.Size(892, 278);
            this.tabStocksPartidas.TabIndex = 4;
            this.tabStocksPartidas.Text = "Partidas";
            // 
            // ewgridStocksPartidas
            // 
            this.ewgridStocksPartidas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridStocksPartidas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridStocksPartidas._DescripcionOpcional = null;
            this.ewgridStocksPartidas._EditMode = false;
            this.ewgridStocksPartidas._EsOpcionalConfigUser = false;
            this.ewgridStocksPartidas._PermitirConfigUser = false;
            this.ewgridStocksPartidas._UsuarioPermiteConfigUser = false;
            this.ewgridStocksPartidas.AllowUserToAddRows = false;
            this.ewgridStocksPartidas.AllowUserToDeleteRows = false;
            this.ewgridStocksPartidas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridStocksPartidas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridStocksPartidas.DefaultCellStyle = dataGridViewCellStyle5;
            this.ewgridStocksPartidas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridStocksPartidas.EnableHeadersVisualStyles = false;
            this.ewgridStocksPartidas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridStocksPartidas.Location = new System.Drawing.Point(0, 0);
            this.ewgridStocksPartidas.Name = "ewgridStocksPartidas";
            this.ewgridStocksPartidas.RowHeadersVisible = false;
            this.ewgridStocksPartidas.Size = new System.Drawing.Size(892, 278);
            this.ewgridStocksPartidas.TabIndex = 2;
            // 
            // ewPanelLeyenda
            // 
            this.ewPanelLeyenda.AutoSize = true;
            this.ewPanelLeyenda.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelLeyenda.Controls.Add(this.ewlblLeyenda);
            this.ewPanelLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelLeyenda.Location = new System.Drawing.Point(3, 416);
            this.ewPanelLeyenda.Name = "ewPanelLeyenda";
            this.ewPanelLeyenda.Size = new System.Drawing.Size(205, 23);
            this.ewPanelLeyenda.TabIndex = 17;
            // 
            // ewlblLeyenda
            // 
            this.ewlblLeyenda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblLeyenda.AutoSize = true;
            this.ewlblLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblLeyenda.Location = new System.Drawing.Point(10, 6);
            this.ewlblLeyenda.Name = "ewlblLeyenda";
            this.ewlblLeyenda.Size = new System.Drawing.Size(192, 17);
            this.ewlblLeyenda.TabIndex = 11;
            this.ewlblLeyenda.Text = "Disponible = Stock - Ped. Venta";
            // 
            // ArticulosPaginaStocks
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelStocks);
            this.Name = "ArticulosPaginaStocks";
            this.Size = new System.Drawing.Size(918, 499);
            this.ewFlowPanelStocks.ResumeLayout(false);
            this.ewFlowPanelStocks.PerformLayout();
            this.ewFlowPanelStocksStocks.ResumeLayout(false);
            this.ewFlowPanelStocksStocks.PerformLayout();
            this.ewPanelStocksStocks.ResumeLayout(false);
            this.ewPanelControlar.ResumeLayout(false);
            this.ewPanelControlar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaximo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinimo)).EndInit();
            this.ewPanelVisualizar.ResumeLayout(false);
            this.ewPanelVisualizar.PerformLayout();
            this.ewtcStocksStocks.ResumeLayout(false);
            this.tabStocksResumen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridStocksResumen)).EndInit();
            this.tabStocksDetalle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridStocksDetalle)).EndInit();
            this.tabStocksMinMax.ResumeLayout(false);
            this.tabStocksTyC.ResumeLayout(false);
            this.ewtablelayoutpanel4.ResumeLayout(false);
            this.ewtablelayoutpanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridStocksTyC)).EndInit();
            this.ewPanelStocksTyCTipo.ResumeLayout(false);
            this.ewPanelStocksTyCTipo.PerformLayout();
            this.tabStocksSeries.ResumeLayout(false);
            this.ewtablelayoutpanel5.ResumeLayout(false);
            this.ewtablelayoutpanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridStocksSeries)).EndInit();
            this.ewpanelStocksSeriesTipo.ResumeLayout(false);
            this.ewpanelStocksSeriesTipo.PerformLayout();
            this.tabStocksPartidas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridStocksPartidas)).EndInit();
            this.ewPanelLeyenda.ResumeLayout(false);
            this.ewPanelLeyenda.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelStocks;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelStocksStocks;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelStocksStocks;
        private brinoria.objetos.ewpanel ewPanelControlar;
        /// <summary>
        /// Bound to the article's _Aviso by BindingStocks.
        /// </summary>
        private brinoria.objetos.ewcheckbox ewchkAviso;
        /// <summary>
        /// Article-level maximum, bound to _Maximo. It is hidden when per-warehouse limits are on
        /// and raised by TxtMinimo_Leave when the minimum goes above it.
        /// </summary>
        private brinoria.txtbox.ewTxtUnidades txtMaximo;
        private brinoria.objetos.ewlabel ewlblMaximo;
        /// <summary>
        /// Article-level minimum, bound to _Minimo. Leaving it enforces that the minimum is no
        /// greater than the maximum.
        /// </summary>
        private brinoria.txtbox.ewTxtUnidades txtMinimo;
        /// <summary>
        /// Bound to _NoTenerEnCuentaStock. Its change handler guards series/lot selling and suplido
        /// articles and notifies observers.
        /// </summary>
        private brinoria.objetos.ewcheckbox ewchkNoControlarStock;
        private brinoria.objetos.ewlabel ewlblMinimo;
        /// <summary>
        /// Holds the units/weight selector and is hidden in _lTorbetro mode.
        /// </summary>
        private brinoria.objetos.ewpanel ewPanelVisualizar;
        private brinoria.objetos.ewlabel ewlblStockVisualizar;
        /// <summary>
        /// Chooses units (index 0) or weight. Each change triggers a full _Binding.
        /// </summary>
        private brinoria.objetos.ewcombobox ewcomboStockVisualizar;
        /// <summary>
        /// Resumen, Detalle and, depending on wl_stalm, Mínimos y máximos stay fixed. The
        /// talla/color, series and lot tabs are removed and re-added on every binding.
        /// </summary>
        private brinoria.objetos.ewtabcontrol ewtcStocksStocks;
        private System.Windows.Forms.TabPage tabStocksResumen;
        /// <summary>
        /// Its Tag holds the current RegularizadorUnidadesStock, which CellBeginEdit reads to
        /// decide whether stock can be edited.
        /// </summary>
        private brinoria.objetos.ewgrid ewgridStocksResumen;
        private System.Windows.Forms.TabPage tabStocksDetalle;
        private brinoria.objetos.ewgrid ewgridStocksDetalle;
        private System.Windows.Forms.TabPage tabStocksMinMax;
        /// <summary>
        /// The per-warehouse min/max grid. It is linked to the article's business object, or filled
        /// from a DataTable in _lTorbetro mode, and it never accepts new rows.
        /// </summary>
        private brinoria.objetos.UserControls.Mantegrid mtStocksMinMax;
        private System.Windows.Forms.TabPage tabStocksTyC;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel4;
        private brinoria.objetos.ewgrid ewgridStocksTyC;
        private brinoria.objetos.ewpanel ewPanelStocksTyCTipo;
        private brinoria.objetos.ewlabel ewlblVisualizarStocksTyC;
        /// <summary>
        /// Chooses the talla/color layout by index: 0 pivot, 1 talla, 2 color.
        /// </summary>
        private brinoria.objetos.ewcombobox ewcomboVisualizarStocksTyC;
        private System.Windows.Forms.TabPage tabStocksSeries;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel5;
        private brinoria.objetos.ewgrid ewgridStocksSeries;
        private brinoria.objetos.ewpanel ewpanelStocksSeriesTipo;
        private brinoria.objetos.ewlabel ewlblVisualizarStocksSeries;
        /// <summary>
        /// Chooses the series filter by index. Index 3 is relabelled for montaje articles.
        /// </summary>
        private brinoria.objetos.ewcombobox ewcomboVisualizarStocksSeries;
        private System.Windows.Forms.TabPage tabStocksPartidas;
        private brinoria.objetos.ewgrid ewgridStocksPartidas;
        private brinoria.objetos.ewpanel ewPanelLeyenda;
        /// <summary>
        /// Shows the legend explaining how the Disponible figure is formed.
        /// </summary>
        private brinoria.objetos.ewlabel ewlblLeyenda;

        #endregion
    }
}
