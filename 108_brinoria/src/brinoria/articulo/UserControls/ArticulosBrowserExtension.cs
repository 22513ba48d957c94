/*
 * Shows an extra panel under an article browser for the selected article. For articles of type 1
 * the panel lists the sales tariff and price, the purchase cost and stock figures per warehouse.
 * For other articles it shows the article's extended description instead. _CurrentCellChanged
 * drives the panel: when the browser's current row changes, it builds an Articulo from the key
 * column. It then resolves tariff, currencies and warehouse from the attached sales, purchase or
 * stock document, or from cash-register and company settings, and fills datatableGrid with one
 * row, or one row per size/color combination. GetStock and GetPrecioCompra write stock and cost
 * into grid cells from three paths: cancellable tasks, per-row lazy fetches in RowPrePaint, and a
 * change of warehouse in the combo column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace brinoria.articulo.UserControls
{
    /// <summary>
    /// Grid panel bound to datatableGrid, plus a read-only multiline text box that takes the same
    /// area when the article is not of type 1.
    /// </summary>
    public class ArticulosBrowserExtension : brinoria.formul.UserControls.BrowserPropiedadesExtendidas
    {
        /// <summary>
        /// Last browser row processed. _CurrentCellChanged compares it by reference, so the panel
        /// is rebuilt only when a different DataRow becomes current, not on every cell move within
        /// the same row.
        /// </summary>
        DataRow previousRow = null;
        /// <summary>
        /// Backing table of the grid. Its Almacen and NomAlmacen columns stay in the table even
        /// though their grid columns are removed in favour of comboAlmacen.
        /// </summary>
        DataTable datatableGrid;
        /// <summary>
        /// Editable warehouse column whose cell values are written by code. Picking a new value
        /// re-runs the stock and cost lookups for that row.
        /// </summary>
        objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn comboAlmacen;
        /// <summary>
        /// Article of the selected browser row, shared by all lookups. Before a lookup, several
        /// paths write a row's size and color into its _Talla and _Color.
        /// </summary>
        Articulo articulo;
        /// <summary>
        /// Unit mask used as the number format of the four stock columns.
        /// </summary>
        brinoria.ewbase.ewMascara mascaraUnidades;

        /// <summary>
        /// A new source is created for each selection after the previous one is cancelled. Its
        /// token goes both to StartNew and into GetStock, which checks it between the slow steps.
        /// </summary>
        Task GetStockTask;
        CancellationToken GetStockToken;
        CancellationTokenSource GetStockTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Same cancellation scheme as the stock fields, used for the purchase-cost lookup of the
        /// single-row case.
        /// </summary>
        Task GetPrecioCompraTask;
        CancellationToken GetPrecioCompraToken;
        CancellationTokenSource GetPrecioCompraTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Read once per instance. When true, the table gets size and color columns, and articles
        /// with sizes and colors get one row per combination with stock computed per size and
        /// color.
        /// </summary>
        bool _lUsaTallaColor = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// Row indexes whose stock and cost RowPrePaint has already requested. This keeps each row
        /// from being queried on every repaint. It is cleared whenever the selected browser row
        /// changes, so the new article's rows are fetched again.
        /// </summary>
        private HashSet<int> _cacheInforAdiCalculado = new HashSet<int>();

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewlabel ewlabelArticulo;
        private brinoria.objetos.ewgrid ewgridArticulosExt;
        private brinoria.objetos.ewtextbox ewtextboxDefinicion;
        private brinoria.objetos.ewlabel ewlabelConceptosFacturables;

        enum TipoDoc { Ninguno, Ventas, Compras };

        #region Constructores
        /// <summary>
        /// Without a document, tariff and warehouse come only from ObtenerTarifa and
        /// ObtenerAlmacen.
        /// </summary>
        public ArticulosBrowserExtension()
        {
            InitializeComponent();

            ConfigurarDataGridView();
        }

        /// <summary>
        /// With a sales document, its header supplies warehouse, project, customer and the
        /// customer's tariff.
        /// </summary>
        public ArticulosBrowserExtension(brinoria.docsven.Docsven.IDocVenta<brinoria.docsven.Docsven.IDocVentaCab, brinoria.docsven.Docsven.IDocVentaLin, brinoria.docsven.Docsven.IDocVentaPie> docVenta)
        {
            InitializeComponent();

            this._Documento = docVenta;

            ConfigurarDataGridView();
        }


        /// <summary>
        /// When no required fields were set, the comma-separated _Clave is used instead. For
        /// example "ARTICULO,TALLA" becomes two entries; parts are not trimmed, so "A, B" yields "
        /// B".
        /// </summary>
        public override bool _ValidateRequiredFields(DataGridViewColumnCollection gridcolumns)
        {
            if (this._RequiredFields.Count == 0 && !String.IsNullOrWhiteSpace(this._Clave))
            {
                this._RequiredFields = _Clave.Split(',').ToList();
            }

            return base._ValidateRequiredFields(gridcolumns);
        }

        /// <summary>
        /// With a purchase document only warehouse and project are taken from the header; the
        /// tariff then comes from ObtenerTarifa.
        /// </summary>
        public ArticulosBrowserExtension(brinoria.interficies.IDocCompra<brinoria.interficies.IDocCompraCab, brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocCompraPie> docCompra)
        {
            InitializeComponent();

            this._Documento = docCompra;

            ConfigurarDataGridView();
        }
        #endregion


        /// <summary>
        /// Builds the table and binds it with AutoGenerateColumns on, so the grid creates one
        /// column per table column that can then be found by name and styled. It then adds the
        /// warehouse combo, removes the bound warehouse columns and turns generation off so later
        /// rebinding does not bring them back. Grid events are hooked last.
        /// </summary>
        private void ConfigurarDataGridView()
        {
            mascaraUnidades = new ewbase.ewMascara();
            mascaraUnidades._Mascara_VFP = Convert.ToString(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_unidades));

            datatableGrid = new DataTable();

            // Size and color columns exist only under this flag. Every later access to "Talla",
            // "NomTalla", "Color" or "NomColor" is guarded by the same flag.
            if (_lUsaTallaColor)
            {
                datatableGrid.Columns.Add("Talla", typeof(string));
                datatableGrid.Columns.Add("NomTalla", typeof(string));
                datatableGrid.Columns.Add("Color", typeof(string));
                datatableGrid.Columns.Add("NomColor", typeof(string));
            }
            datatableGrid.Columns.Add("Tarifa", typeof(string));
            datatableGrid.Columns.Add("NomTarifa", typeof(string));
            datatableGrid.Columns.Add("PrecioVenta", typeof(Decimal));
            datatableGrid.Columns.Add("DivisaVenta", typeof(string));
            datatableGrid.Columns.Add("NomDivisaVenta", typeof(string));
            datatableGrid.Columns.Add("PrecioCompra", typeof(Decimal));
            datatableGrid.Columns.Add("DivisaCompra", typeof(string));
            datatableGrid.Columns.Add("NomDivisaCompra", typeof(string));
            datatableGrid.Columns.Add("Almacen", typeof(string));
            datatableGrid.Columns.Add("NomAlmacen", typeof(string));
            datatableGrid.Columns.Add("Stock", typeof(decimal));
            datatableGrid.Columns.Add("StockVirtual", typeof(decimal));
            datatableGrid.Columns.Add("StockDisponible", typeof(decimal));
            datatableGrid.Columns.Add("StockTotal", typeof(decimal));

            ewgridArticulosExt.AutoGenerateColumns = true;
            ewgridArticulosExt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.EnableResizing;

            ewgridArticulosExt.DataSource = datatableGrid;

            ewgridArticulosExt.AllowUserToAddRows = false;
            ewgridArticulosExt.AllowUserToDeleteRows = false;

            if (_lUsaTallaColor)
            {
                using (DataGridViewColumn clmTalla = ewgridArticulosExt.Columns["Talla"])
                {
                    clmTalla.HeaderText = "Talla";
                    clmTalla.Width = 30;
                    clmTalla.ReadOnly = true;
                    clmTalla.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
                }
                using (DataGridViewColumn clmNomTalla = ewgridArticulosExt.Columns["NomTalla"])
                {
                    clmNomTalla.HeaderText = "Nombre talla";
                    clmNomTalla.Width = 90;
                    clmNomTalla.ReadOnly = true;
                    clmNomTalla.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
                }
                using (DataGridViewColumn clmColor = ewgridArticulosExt.Columns["Color"])
                {
                    clmColor.HeaderText = "Color";
                    clmColor.Width = 30;
                    clmColor.ReadOnly = true;
                    clmColor.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
                }
                using (DataGridViewColumn clmNomColor = ewgridArticulosExt.Columns["NomColor"])
                {
                    clmNomColor.HeaderText = "Nombre color";
                    clmNomColor.Width = 90;
                    clmNomColor.ReadOnly = true;
                    clmNomColor.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
                }
            }

            using (DataGridViewColumn clmTarifa = ewgridArticulosExt.Columns["Tarifa"])
            {
                clmTarifa.HeaderText = "Tarifa";
                clmTarifa.Width = 30;
                clmTarifa.ReadOnly = true;
                clmTarifa.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            }
            using (DataGridViewColumn clmNomTarifa = ewgridArticulosExt.Columns["NomTarifa"])
            {
                clmNomTarifa.HeaderText = "Nombre tarifa";
                clmNomTarifa.Width = 90;
                clmNomTarifa.ReadOnly = true;
                clmNomTarifa.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            }
            using (DataGridViewColumn clmPrecioVenta = ewgridArticulosExt.Columns["PrecioVenta"])
            {
                clmPrecioVenta.HeaderText = "Precio venta";
                clmPrecioVenta.Width = 90;
                clmPrecioVenta.ReadOnly = true;
                clmPrecioVenta.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            }
            using (DataGridViewColumn clmDivisaVenta = ewgridArticulosExt.Columns["DivisaVenta"])
            {
                clmDivisaVenta.HeaderText = "Divisa venta";
                clmDivisaVenta.Width = 40;
                clmDivisaVenta.ReadOnly = true;
                clmDivisaVenta.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            }
            using (DataGridViewColumn clmNomDivisaVenta = ewgridArticulosExt.Columns["NomDivisaVenta"])
            {
                clmNomDivisaVenta.HeaderText = "Nombre divisa venta";
                clmNomDivisaVenta.Width = 80;
                clmNomDivisaVenta.ReadOnly = true;
                clmNomDivisaVenta.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            }

            // Cost and purchase-currency columns are hidden for users who are not superusers and
            // hold either of the two special options. A superuser always sees them.
            Boolean oculta_coste = !usuario.Usuario._This._IsSuperUser && (usuario.Usuario._This._Opcesp("0087") || usuario.Usuario._This._Opcesp("0013")); /* Aqui te indico las opciones especiales */
            using (DataGridViewColumn clmPrecioCompra = ewgridArticulosExt.Columns["PrecioCompra"])
            {
                clmPrecioCompra.HeaderText = "Coste";
                clmPrecioCompra.Width = 90;
                clmPrecioCompra.ReadOnly = true;
                clmPrecioCompra.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
                clmPrecioCompra.Visible = !oculta_coste;
            }
            using (DataGridViewColumn clmDivisaCompra = ewgridArticulosExt.Columns["DivisaCompra"])
            {
                clmDivisaCompra.HeaderText = "Divisa compra";
                clmDivisaCompra.Width = 40;
                clmDivisaCompra.ReadOnly = true;
                clmDivisaCompra.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
                clmDivisaCompra.Visible = !oculta_coste;
            }
            using (DataGridViewColumn clmNomDivisaCompra = ewgridArticulosExt.Columns["NomDivisaCompra"])
            {
                clmNomDivisaCompra.HeaderText = "Nombre divisa compra";
                clmNomDivisaCompra.Width = 80;
                clmNomDivisaCompra.ReadOnly = true;
                clmNomDivisaCompra.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
                clmNomDivisaCompra.Visible = !oculta_coste;
            }
            using (DataGridViewColumn clmStock = ewgridArticulosExt.Columns["Stock"])
            {
                clmStock.HeaderText = "Stock";
                clmStock.Width = 80;
                clmStock.ReadOnly = true;
                clmStock.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            }
            using (DataGridViewColumn clmStockVirtual = ewgridArticulosExt.Columns["StockVirtual"])
            {
                clmStockVirtual.HeaderText = "Virtual";
                clmStockVirtual.Width = 80;
                clmStockVirtual.ReadOnly = true;
                clmStockVirtual.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            }
            using (DataGridViewColumn clmStockDisponible = ewgridArticulosExt.Columns["StockDisponible"])
            {
                clmStockDisponible.HeaderText = "Disponible";
                clmStockDisponible.Width = 80;
                clmStockDisponible.ReadOnly = true;
                clmStockDisponible.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            }
            using (DataGridViewColumn clmStockTotal = ewgridArticulosExt.Columns["StockTotal"])
            {
                clmStockTotal.HeaderText = "Total (todos los almacenes)";
                clmStockTotal.Width = 80;
                clmStockTotal.ReadOnly = true;
                clmStockTotal.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            }

            // Replaces the text warehouse columns with a selectable list. Its data source starts
            // with a blank entry that stands for all warehouses.
            comboAlmacen = new objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn();
            comboAlmacen.HeaderText = "Almacén";
            comboAlmacen.Width = 70;
            comboAlmacen.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            comboAlmacen.Name = "comboAlmacen";
            comboAlmacen.ValueType = typeof(string);
            comboAlmacen.Width = 170;
            comboAlmacen.DisplayMember = "codigonombre";
            comboAlmacen.ValueMember = "codigo";
            comboAlmacen.DataSource = ObtenerAlmacenes();
            comboAlmacen.ReadOnly = false;
            comboAlmacen.Visible = true;
            comboAlmacen._NoParar = false;
            comboAlmacen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            comboAlmacen.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            comboAlmacen.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            comboAlmacen.MaxDropDownItems = 10;
            comboAlmacen.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // Puts the combo at display position 9 among the visible columns, independent of its
            // position in the Columns collection.
            comboAlmacen.DisplayIndex = 9;

            ewgridArticulosExt.Columns.Add(comboAlmacen);

            // The bound warehouse columns are dropped from the grid only. The table still keeps
            // the warehouse code in Almacen.
            ewgridArticulosExt.Columns.Remove(ewgridArticulosExt.Columns["Almacen"]);
            ewgridArticulosExt.Columns.Remove(ewgridArticulosExt.Columns["NomAlmacen"]);

            // Turned off after the columns are final, so later changes to the bound table do not
            // regenerate the removed columns.
            ewgridArticulosExt.AutoGenerateColumns = false;
            // Entering a cell starts editing at once, so the combo's EditingControl already exists
            // when CellClick runs.
            ewgridArticulosExt.EditMode = DataGridViewEditMode.EditOnEnter;
            ewgridArticulosExt.CellClick += EwgridArticulosExt_CellClick;
            ewgridArticulosExt.RowPrePaint += EwgridArticulosExt_RowPrePaint;
            ewgridArticulosExt.DataError += ewgridArticulosExt_DataError;
        }

        /// <summary>
        /// Because a handler is attached, the grid does not show its default error dialog when a
        /// cell value cannot be shown or committed.
        /// </summary>
        private void ewgridArticulosExt_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //por el momento vamos a permitir errores de este tipo. Si nos dan problemas implementaremos algo mas robusto
        }

        /// <summary>
        /// Lazy per-row fetch: the first time a data row is painted after a selection, its stock
        /// and cost are queried synchronously on the painting thread and the row is remembered.
        /// Header painting (index -1) is skipped. It uses the warehouse currently shown in that
        /// row's combo.
        /// </summary>
        private void EwgridArticulosExt_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex > -1 && !this._cacheInforAdiCalculado.Contains(e.RowIndex))
            {
                string almacen = Convert.ToString(this.ewgridArticulosExt.Rows[e.RowIndex].Cells["comboAlmacen"].Value);

                // The row's size and color are written into the shared article so the lookups
                // compute figures for that combination. They are not restored here.
                if (_lUsaTallaColor && articulo._Con_TallasyColores)
                {
                    articulo._Talla = Convert.ToString(this.ewgridArticulosExt.Rows[e.RowIndex].Cells["Talla"].Value);
                    articulo._Color = Convert.ToString(this.ewgridArticulosExt.Rows[e.RowIndex].Cells["Color"].Value);
                }
                GetStock(almacen, e.RowIndex, null);
                GetPrecioCompra(almacen, e.RowIndex, null);

                this._cacheInforAdiCalculado.Add(e.RowIndex);
            }
        }

        /// <summary>
        /// Opens the combo list as soon as a data cell with a combo editor is clicked. The
        /// selection handler is removed before being added, so at most one subscription is ever
        /// active.
        /// </summary>
        private void EwgridArticulosExt_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {


                DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl = ewgridArticulosExt.EditingControl as DataGridViewComboBoxEditingControl;

                if (dataGridViewComboBoxEditingControl != null)
                {
                    dataGridViewComboBoxEditingControl.DroppedDown = true;

                    dataGridViewComboBoxEditingControl.SelectedValueChanged -= new EventHandler(EditingControl_SelectedValueChanged);

                    dataGridViewComboBoxEditingControl.SelectedValueChanged += new EventHandler(EditingControl_SelectedValueChanged);
                }
            }
        }

        /// <summary>
        /// The handler unsubscribes itself first, so later value changes made by code do not
        /// trigger another lookup. The article's size and color are saved and restored around the
        /// two lookups.
        /// </summary>
        private void EditingControl_SelectedValueChanged(object sender, EventArgs e)
        {
            ((ComboBox)sender).SelectedValueChanged -= new EventHandler(EditingControl_SelectedValueChanged);

            // A cleared selection triggers nothing. A blank code is a real value and means all
            // warehouses.
            if (((ComboBox)sender).SelectedValue != null)
            {
                string almacen = ((ComboBox)sender).SelectedValue.ToString();

                string talla = articulo._Talla;
                string color = articulo._Color;
                if (this.ewgridArticulosExt.CurrentRow != null)
                {
                    if (_lUsaTallaColor && articulo._Con_TallasyColores)
                    {
                        articulo._Talla = Convert.ToString(this.ewgridArticulosExt.CurrentRow.Cells["Talla"].Value);
                        articulo._Color = Convert.ToString(this.ewgridArticulosExt.CurrentRow.Cells["Color"].Value);
                    }
                    // Runs synchronously without a token for the current grid row, so it cannot be
                    // cancelled by a later selection.
                    GetPrecioCompra(almacen, this.ewgridArticulosExt.CurrentRow.Index);
                    GetStock(almacen, this.ewgridArticulosExt.CurrentRow.Index);
                    articulo._Talla = talla;
                    articulo._Color = color;
                }
            }
        }

        /// <summary>
        /// Reads the article's cost for the warehouse and writes it into the PrecioCompra cell of
        /// rowIndex. It does nothing when the grid has no current row and stops if the token is
        /// cancelled before or after the cost query. Any exception is discarded, leaving the cell
        /// unchanged.
        /// </summary>
        private void GetPrecioCompra(string almacen, int rowIndex = 0, CancellationTokenSource cancellationtokensource = null)
        {
            try
            {
                if (ewgridArticulosExt.CurrentRow != null)
                {
                    if (cancellationtokensource?.IsCancellationRequested == true) return;

                    decimal coste = articulo._Coste(almacen);

                    if (cancellationtokensource?.IsCancellationRequested == true) return;

                    // A row index of -1 is written to the first row; for example a call with -1
                    // updates row 0.
                    rowIndex = rowIndex == -1 ? 0 : rowIndex;

                    this.ewgridArticulosExt["PrecioCompra", rowIndex].Value = coste;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs two stock queries for today. The first is for the given warehouse and supplies
        /// existences, virtual and available stock. The second clears the warehouse to get the
        /// total. The token is checked between the steps and all four cells are written only at the
        /// end, so a cancelled call leaves the row untouched. Exceptions are discarded.
        /// </summary>
        private void GetStock(string almacen, int rowIndex = 0, CancellationTokenSource cancellationtokensource = null)
        {
            try
            {
                if (ewgridArticulosExt.CurrentRow != null)
                {
                    if (cancellationtokensource?.IsCancellationRequested == true) return;

                    decimal unidades, virtual_, disponible, totalTodosLosAlmacenes;

                    velnetor.StockArt stock = null;
                    // Articles with sizes and colors are queried for the size and color currently
                    // stored in the shared article.
                    if (_lUsaTallaColor && articulo._Con_TallasyColores)
                    {
                        stock = new velnetor.StockArt(DateTime.Today, almacen, articulo._Codigo, articulo._Talla, articulo._Color);
                    }
                    else
                    {
                        stock = new velnetor.StockArt(DateTime.Today, almacen, articulo._Codigo);
                    }

                    if (cancellationtokensource?.IsCancellationRequested == true) return;

                    // Articles with series use a series calculation; which one depends on whether
                    // the article's model is already known.
                    if (this.articulo != null && this.articulo._UsaSeries)
                    {
                        if (String.IsNullOrWhiteSpace(this.articulo._Modelo))
                        {
                            //El artículo usa series, pero aun no esta el modelo definido, por lo que no se
                            //puede calcular el stock por "_TipoCalculo" = "SeriesYModelos". Calculamos el stock considerando todas las series
                            stock._TipoCalculo = velnetor.Stock.TipoCalculo.SeriesAgrupado;
                        }
                        else
                        {
                            //El artículo usa series y ya esta definido el modelo por lo que se puede calcular el stock mediante "_TipoCalculo" = "SeriesYModelos"
                            stock._TipoCalculo = velnetor.Stock.TipoCalculo.ModelosAgrupado;
                        }
                    }

                    if (cancellationtokensource?.IsCancellationRequested == true) return;

                    // This assignment applies only to articles that do not use series.
                    if (this.articulo == null || !this.articulo._UsaSeries) stock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks2;
                    // The date is set again right before the first query, so both queries use
                    // today.
                    stock._Fecha = DateTime.Today;
                    stock._GetStock();
                    unidades = stock._Total_Existencias;
                    virtual_ = stock._Total_Virtual;
                    disponible = stock._Total_Disponible;

                    if (cancellationtokensource?.IsCancellationRequested == true) return;

                    // The empty warehouse code is the same value the combo uses for all
                    // warehouses; this second query fills StockTotal.
                    stock._Almacen = "";
                    stock._GetStock();
                    totalTodosLosAlmacenes = stock._Total_Existencias;

                    if (cancellationtokensource?.IsCancellationRequested == true) return;

                    // Same mapping as in GetPrecioCompra: -1 writes to row 0.
                    rowIndex = rowIndex == -1 ? 0 : rowIndex;


                    this.ewgridArticulosExt["Stock", rowIndex].Value = unidades;
                    this.ewgridArticulosExt["StockVirtual", rowIndex].Value = virtual_;
                    this.ewgridArticulosExt["StockDisponible", rowIndex].Value = disponible;
                    this.ewgridArticulosExt["StockTotal", rowIndex].Value = totalTodosLosAlmacenes;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Main driver. It runs only when the browser's current row object changes, and rebuilds
        /// the article, tariff, currencies, warehouse, grid rows and column formats. It then starts
        /// the stock and cost lookups, or switches to the description view. Exceptions are logged
        /// rather than thrown.
        /// </summary>
        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                string cArticulo = "";

                // Forgetting the previous row makes the next non-null row always count as new,
                // even if it is the same DataRow that was shown before.
                if (this._CurrentRow == null)
                {
                    this.previousRow = null;
                }


                if (this._CurrentRow != null)
                {
                    if (this.previousRow == null || !object.ReferenceEquals(this.previousRow, this._CurrentRow))
                    {
                        // A new row means new grid content, so every row index must be fetched
                        // again by RowPrePaint.
                        _cacheInforAdiCalculado.Clear();

                        this.previousRow = this._CurrentRow;

                        // If the key column is missing, cArticulo stays empty and articulo keeps
                        // the article of the previous selection.
                        if (this._CurrentRow.Table.Columns.Contains(this._Clave))
                        {
                            cArticulo = this._CurrentRow[this._Clave].ToString().Trim();

                            this.articulo = new Articulo(cArticulo);

                            // Any calculation type other than Peso is forced to Stocks.
                            if (this.articulo._Stock._TipoCalculo != velnetor.Stock.TipoCalculo.Peso)
                            {
                                this.articulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks;
                            }
                        }

                        if (this.articulo != null)
                        {
                            this.ewlabelArticulo.Text = cArticulo + " - " + this.articulo._Nombre;

                            // Only articles whose type equals 1 get the price and stock grid; all
                            // others show the extended description.
                            if (this.articulo._Tipo == 1)
                            {
                                string Tarifa = "";
                                decimal PrecioVenta = 0;
                                string divisaventas = "";
                                bool lTarifaBaseIVAIncluido = false;
                                string almacen = "";

                                string obra = "";
                                string cliente = "";
                                string nomTarifa = "";
                                string nomDivisaventas = "";
                                string nomDivisacompra = "";

                                // The document type decides the sources. Sales gives warehouse,
                                // project, customer and the customer's tariff; purchase gives
                                // warehouse and project; stock gives only the document's
                                // warehouse.
                                if (_Documento != null)
                                {
                                    if (_Documento._TipoDocumentoGeneral == global.eTipoDocumentoGeneral.Ventas)
                                    {
                                        almacen = _Documento._Cabecera._Almacen;
                                        obra = _Documento._Cabecera._Obra;
                                        cliente = _Documento._Cabecera._Cliente;

                                        // The flag is passed by reference here but is overwritten
                                        // below from the tariff record whenever a tariff is found.
                                        Tarifa = this._Documento._Cabecera._oCliente._Tarifa_Cliente(ref lTarifaBaseIVAIncluido, obra);
                                    }

                                    if (_Documento._TipoDocumentoGeneral == global.eTipoDocumentoGeneral.Compras)
                                    {
                                        almacen = _Documento._Cabecera._Almacen;
                                        obra = _Documento._Cabecera._Obra;
                                    }

                                    if (_Documento._TipoDocumentoGeneral == global.eTipoDocumentoGeneral.Stocks)
                                    {
                                        almacen = _Documento._Almacen;
                                    }

                                }

                                // With no customer tariff, the fallback chain is tried: the
                                // project's tariff, then the cash register's, then the company
                                // default.
                                if (String.IsNullOrWhiteSpace(Tarifa))
                                {
                                    //cogemos la tarifa por defecto de la obra del TPV
                                    Tarifa = ObtenerTarifa(obra, cliente);
                                }

                                // Reads VAT-included flag, currency and name from the tariff
                                // record, and the base sales price of the article in that tariff.
                                // Size and color prices are resolved later per row.
                                if (!String.IsNullOrWhiteSpace(Tarifa))
                                {
                                    Dictionary<string, object> reg_tarifa;
                                    reg_tarifa = db.DB.SQLREGValor("tarifas", "codigo", Tarifa, "GESTION");
                                    lTarifaBaseIVAIncluido = Convert.ToBoolean(reg_tarifa["iva_inc"]);
                                    divisaventas = Convert.ToString(reg_tarifa["moneda"]);
                                    nomTarifa = reg_tarifa["nombre"].ToString().Trim();

                                    // Si tiene tallas y colores calcularemos el precio una tarifa mas abajo
                                    PrecioVenta = Convert.ToDecimal(db.DB.SQLValor("PVP", new string[] { "ARTICULO", "TARIFA" }, new object[] { cArticulo, Tarifa }, "PVP", "GESTION"));
                                    //Para artículos con color y talla consideramos los precios por color y talla en la tarifa correspondiente mas adelante
                                }

                                // Without a document warehouse, the cash register's warehouse or
                                // the company-wide one is used.
                                if (String.IsNullOrWhiteSpace(almacen))
                                {
                                    //como no hay documento o documento de venta/compra ... capturamos el almacen del artículo o de la variable empresa el tpv o el q sea
                                    almacen = ObtenerAlmacen();
                                }

                                // Single-row case: stock is fetched for the current grid row. It
                                // starts before the table is cleared and refilled below. Size and
                                // color rows are fetched instead through RowPrePaint.
                                if (!this.articulo._Con_TallasyColores || !this._lUsaTallaColor)
                                {
                                    if (ewgridArticulosExt.CurrentRow != null)
                                    {
                                        // Code already running on a background thread calls the
                                        // lookup directly instead of starting another task.
                                        if (Thread.CurrentThread.ThreadState != ThreadState.Background)
                                        {
                                            // Cancels the previous selection's stock task and
                                            // creates a new source. The local copy makes the
                                            // lambda keep this selection's source even after the
                                            // field is replaced by the next selection.
                                            GetStockTokenSource.Cancel();
                                            GetStockTokenSource = new CancellationTokenSource();
                                            GetStockToken = GetStockTokenSource.Token;
                                            CancellationTokenSource stockTokenSource = GetStockTokenSource;
                                            // The lambda uses the source created for this
                                            // selection, so a later selection cancels this task.
                                            this.GetStockTask = Task.Factory.StartNew(() => { GetStock(almacen, ewgridArticulosExt.CurrentRow.Index, stockTokenSource); }, GetStockToken);
                                        }
                                        else
                                        {
                                            GetStock(almacen, ewgridArticulosExt.CurrentRow.Index);
                                        }
                                    }

                                }

                                // The purchase currency is always the company's global currency
                                // variable.
                                string divisacompra = global.EW_GLOBAL._GetVariable("wc_moneda").ToString();

                                if (!String.IsNullOrWhiteSpace(almacen))
                                {
                                    object nomAlmacen = db.DB.SQLValor("Almacen", "Codigo", almacen, "Nombre", "GESTION");
                                    nomAlmacen.ToString().Trim();
                                }

                                // The sales currency supplies the name and the number format of
                                // the sales price column. An empty code is passed when no tariff
                                // was found.
                                ewbase.Divisa divisa = new ewbase.Divisa(divisaventas);
                                nomDivisaventas = divisa._Nombre;

                                //Formateamos las cajas de texto de precios de compra y precios de venta
                                ewgridArticulosExt.Columns["PrecioVenta"].DefaultCellStyle.Format = divisa._MascaraPrecioVenta._Mascara_Net;

                                // When both codes match, the sales Divisa object is reused for the
                                // purchase side, so the cost column gets the same format.
                                if (divisacompra != divisaventas)
                                {
                                    divisa = new ewbase.Divisa(divisacompra);
                                }
                                nomDivisacompra = divisa._Nombre;

                                ewgridArticulosExt.Columns["PrecioCompra"].DefaultCellStyle.Format = divisa._MascaraPrecioVenta._Mascara_Net;
                                ewgridArticulosExt.Columns["Stock"].DefaultCellStyle.Format = mascaraUnidades._Mascara_Net;
                                ewgridArticulosExt.Columns["StockVirtual"].DefaultCellStyle.Format = mascaraUnidades._Mascara_Net;
                                ewgridArticulosExt.Columns["StockDisponible"].DefaultCellStyle.Format = mascaraUnidades._Mascara_Net;
                                ewgridArticulosExt.Columns["StockTotal"].DefaultCellStyle.Format = mascaraUnidades._Mascara_Net;

                                // Rows are rebuilt from scratch. Articles with sizes and colors
                                // (when the flag is on) get one row per combination; otherwise a
                                // single row with the resolved tariff, price, currencies and
                                // warehouse is added.
                                datatableGrid.Rows.Clear();
                                if (_lUsaTallaColor && articulo._Con_TallasyColores)
                                {
                                    ewgridArticulosExt.Visible = true;
                                    ValoracionStockCostesTallaColores(Tarifa, PrecioVenta, divisaventas, divisacompra, almacen, nomTarifa, nomDivisaventas, nomDivisacompra);
                                }
                                else
                                {
                                    DataRow newrow = datatableGrid.NewRow();
                                    newrow["Tarifa"] = Tarifa;
                                    newrow["NomTarifa"] = nomTarifa;
                                    newrow["PrecioVenta"] = PrecioVenta;
                                    newrow["DivisaVenta"] = divisaventas;
                                    newrow["NomDivisaVenta"] = nomDivisaventas;
                                    newrow["DivisaCompra"] = divisacompra;
                                    newrow["NomDivisaCompra"] = nomDivisacompra;
                                    newrow["Almacen"] = almacen;
                                    datatableGrid.Rows.Add(newrow);
                                    // Puts the resolved warehouse into the combo of the newly
                                    // added row, because the combo is not bound to the table's
                                    // Almacen column.
                                    this.ewgridArticulosExt.CurrentRow.Cells["comboAlmacen"].Value = almacen;
                                }

                                // Shows or hides the size and color columns to match the article.
                                // It then selects the current row and moves the current cell to
                                // its warehouse combo.
                                if (this.ewgridArticulosExt.CurrentRow != null)
                                {
                                    int rowSelected = this.ewgridArticulosExt.CurrentRow.Index;
                                    if (_lUsaTallaColor && articulo._Con_TallasyColores)
                                    {
                                        ewgridArticulosExt.Columns["Talla"].Visible = true;
                                        ewgridArticulosExt.Columns["NomTalla"].Visible = true;
                                        ewgridArticulosExt.Columns["Color"].Visible = true;
                                        ewgridArticulosExt.Columns["NomColor"].Visible = true;
                                    }
                                    else if (_lUsaTallaColor)
                                    {
                                        ewgridArticulosExt.Columns["Talla"].Visible = false;
                                        ewgridArticulosExt.Columns["NomTalla"].Visible = false;
                                        ewgridArticulosExt.Columns["Color"].Visible = false;
                                        ewgridArticulosExt.Columns["NomColor"].Visible = false;
                                    }


                                    ewgridArticulosExt.Rows[rowSelected].Selected = true;
                                    ewgridArticulosExt.CurrentCell = ewgridArticulosExt.Rows[rowSelected].Cells["comboAlmacen"];
                                }



                                ewtextboxDefinicion.Visible = false;
                                ewlabelConceptosFacturables.Visible = false;
                                ewgridArticulosExt.Visible = true;

                                // Same cancellation pattern as the stock task, for the single-row
                                // purchase cost. The combo is set to the resolved warehouse first
                                // so it matches the cost shown.
                                if (!this.articulo._Con_TallasyColores || !this._lUsaTallaColor)
                                {
                                    if (ewgridArticulosExt.CurrentRow != null)
                                    {
                                        this.ewgridArticulosExt.CurrentRow.Cells["comboAlmacen"].Value = almacen;

                                        if (Thread.CurrentThread.ThreadState != ThreadState.Background)
                                        {
                                            GetPrecioCompraTokenSource.Cancel();
                                            GetPrecioCompraTokenSource = new CancellationTokenSource();
                                            GetPrecioCompraToken = GetPrecioCompraTokenSource.Token;
                                            CancellationTokenSource precioCompraTokenSource = GetPrecioCompraTokenSource;
                                            this.GetPrecioCompraTask = Task.Factory.StartNew(() => { GetPrecioCompra(almacen, ewgridArticulosExt.CurrentRow.Index, precioCompraTokenSource); }, GetPrecioCompraToken);
                                        }
                                        else
                                        {
                                            GetPrecioCompra(almacen, ewgridArticulosExt.CurrentRow.Index);
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // Articles not of type 1 show their extended description. The
                                // header label takes the grid's colors and header height so it
                                // looks like a grid header above the text box.
                                this.ewtextboxDefinicion.Text = this.articulo._NombreAmpliado;
                                //Configuramos y mostramos las propiedades de ewlabelConceptosFacturables en función del WindowsStyle actual:
                                this.ewlabelConceptosFacturables._PropiedadesDeEstilos._AplicarEstilos = false;
                                this.ewlabelConceptosFacturables.BackColor = ewgridArticulosExt._ColorFondoOscuro;
                                this.ewlabelConceptosFacturables.ForeColor = ewgridArticulosExt._ColorFuente;
                                this.ewlabelConceptosFacturables._PropiedadesDeEstilos._ColorFuente = ewgridArticulosExt._ColorFuente;
                                this.ewlabelConceptosFacturables.Height = ewgridArticulosExt.ColumnHeadersHeight;
                                this.ewlabelConceptosFacturables.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

                                ewgridArticulosExt.Visible = false;
                                ewtextboxDefinicion.Visible = true;
                                ewlabelConceptosFacturables.Visible = true;
                            }
                        }
                    }
                }

                // With no row or no article, the panel is emptied. The grid rows, article label
                // and description are cleared.
                if (this._CurrentRow == null || this.articulo == null)
                {
                    this.datatableGrid.Rows.Clear();
                    this.ewlabelArticulo.Text = "";

                    this.ewtextboxDefinicion.Text = "";
                }


            }
            catch (Exception error)
            {
                db.DB.Registrar_Error(error);
            }
        }

        /// <summary>
        /// Adds one row per size and color combination of the article. The price is looked up per
        /// combination only when _PreciosDistintos equals 2; otherwise the price passed in is used
        /// for every row. Stock and cost start at 0 and are filled later by RowPrePaint as each row
        /// is painted. The source table is disposed in every case, including when it is empty.
        /// </summary>
        private void ValoracionStockCostesTallaColores(string tarifa, decimal precioventa, string divisaventas, string divisacompra, string almacen, string nomTarifa, string nomDivisaVenta, string nomDivisaCompra)
        {
            DataTable datatable = this.articulo._ArticulosDA.GetArticulosTallasColores(this.articulo._Codigo);
            if (datatable != null && datatable.Rows.Count > 0)
            {
                string talla = articulo._Talla;
                string color = articulo._Color;
                foreach (DataRow dr in datatable.Rows)
                {
                    DataRow newrow = datatableGrid.NewRow();

                    newrow["Talla"] = dr["talla"];
                    newrow["NomTalla"] = dr["nombretalla"];
                    newrow["Color"] = dr["color"];
                    newrow["NomColor"] = dr["nombrecolor"];
                    newrow["Tarifa"] = tarifa;
                    newrow["NomTarifa"] = nomTarifa;
                    if (this.articulo._PreciosDistintos == 2)
                    {
                        //Existen precios diferentes
                        precioventa = Convert.ToDecimal(db.DB.SQLValor("PVPCOL", new string[] { "ARTICULO", "TARIFA", "TALLA", "COLOR" }, new object[] { this.articulo._Codigo, tarifa, Convert.ToString(dr["talla"]), Convert.ToString(dr["color"]) }, "PVP", "GESTION"));
                    }
                    newrow["PrecioVenta"] = precioventa;
                    newrow["DivisaVenta"] = divisaventas;
                    newrow["NomDivisaVenta"] = nomDivisaVenta;
                    newrow["DivisaCompra"] = divisacompra;
                    newrow["NomDivisaCompra"] = nomDivisaCompra;
                    newrow["Almacen"] = almacen;
                    newrow["Stock"] = 0;
                    newrow["StockVirtual"] = 0;
                    newrow["StockDisponible"] = 0;
                    newrow["StockTotal"] = 0;
                    newrow["PrecioCompra"] = 0;

                    datatableGrid.Rows.Add(newrow);
                    // The last grid row is the one just added: the grid is bound to datatableGrid
                    // and has no new-row placeholder, because AllowUserToAddRows is false.
                    ewgridArticulosExt.Rows[ewgridArticulosExt.Rows.Count-1].Cells["comboAlmacen"].Value = almacen;
                }

                this.articulo._Talla = talla;
                this.articulo._Color = color;
            }
            functions.FUNCTIONS._DisposeDatatable(ref datatable);
        }

        /// <summary>
        /// Lists warehouses ordered by code, showing code and name joined. A leading entry with a
        /// blank code stands for all warehouses, the same empty value GetStock uses to compute
        /// StockTotal.
        /// </summary>
        private DataTable ObtenerAlmacenes()
        {
            DataTable almacenes = new DataTable();
            db.DB.SQLExec("Select codigo, codigo + ' - ' + nombre as codigonombre From " + db.DB.SQLDatabase("almacen") + " Order by codigo", ref almacenes);
            DataRow dr = almacenes.NewRow();
            dr["codigo"] = "";
            dr["codigonombre"] = "(Todos los almacenes)";
            almacenes.Rows.InsertAt(dr, 0);

            return almacenes;
        }

        /// <summary>
        /// Takes the cash register's warehouse when the TPV module exists and a register is set.
        /// Otherwise, or if that warehouse is blank, it uses the company-wide wc_almacen. Reading
        /// HayTPV first also refreshes cajaTpv, so the conditional expression gets the current
        /// register.
        /// </summary>
        private string ObtenerAlmacen()
        {
            string almacen = "";
            string caja = HayTPV ? cajaTpv : "";

            if (HayTPV && !String.IsNullOrWhiteSpace(caja))
            {
                almacen = Convert.ToString(db.DB.SQLValor("cajas", "codigo", caja, "almacen", "tpv"));
            }

            if (String.IsNullOrWhiteSpace(almacen))
            {
                almacen = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_almacen"));
            }

            return almacen;
        }

        /// <summary>
        /// Tries, in order: the tariff of the project for the given customer, the cash register's
        /// tariff, and the company's default tariff from factucnf. Each step runs only while the
        /// result is still blank, so an empty return means all three were blank.
        /// </summary>
        private String ObtenerTarifa(string obra = "", string cliente = "")
        {
            string tarifa = "";
            string caja = HayTPV ? cajaTpv : "";

            if (!String.IsNullOrWhiteSpace(obra))
            {
                tarifa = Convert.ToString(db.DB.SQLValor("obra", new string[] { "cliente", "codigo" }, new object[] { cliente, obra }, "tarifa", "comunes"));
            }

            if (String.IsNullOrWhiteSpace(tarifa) && HayTPV && !String.IsNullOrWhiteSpace(caja))
            {
                tarifa = Convert.ToString(db.DB.SQLValor("cajas", "codigo", caja, "tarifa", "tpv"));
            }

            if (String.IsNullOrWhiteSpace(tarifa))
            {
                tarifa = Convert.ToString(db.DB.SQLValor("factucnf", "empresa", Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa")), "tarifapret", "gestion"));
            }

            return tarifa;
        }

        #region Tpv
        /// <summary>
        /// Cached result of the module check; valid only once getdatostpv is true.
        /// </summary>
        bool hayTpv;
        bool getdatostpv = false;
        string cajaTpv = "";

        /// <summary>
        /// Queries the module table once per instance and caches the result. On every call it
        /// refreshes cajaTpv from the global wc_cajatpv variable, or empties it when there is no
        /// TPV module.
        /// </summary>
        private bool HayTPV
        {
            get
            {
                if (!getdatostpv)
                {
                    hayTpv = Convert.ToString(db.DB.SQLValor("MODULOS", "NOMBRE", "TPV", "NOMBRE", "COMUNES")).Trim().ToUpper() == "TPV";
                    getdatostpv = true;
                }

                if (hayTpv)
                {
                    cajaTpv = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv"));
                }
                else
                {
                    cajaTpv = "";
                }

                return hayTpv;
            }
        }
        #endregion

        /// <summary>
        /// Releases designer components, then lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid and the description text box are both docked to fill the same area below the
        /// two top labels, and both start hidden. _CurrentCellChanged decides which one becomes
        /// visible.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlabelArticulo = new brinoria.objetos.ewlabel();
            this.ewgridArticulosExt = new brinoria.objetos.ewgrid();
            this.ewtextboxDefinicion = new brinoria.objetos.ewtextbox();
            this.ewlabelConceptosFacturables = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridArticulosExt)).BeginInit();
            this.SuspendLayout();
            // 
            // ewlabelArticulo
            // 
            this.ewlabelArticulo.AutoSize = true;
            this.ewlabelArticulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewlabelArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelArticulo.Location = new System.Drawing.Point(0, 0);
            this.ewlabelArticulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelArticulo.Name = "ewlabelArticulo";
            this.ewlabelArticulo.Size = new System.Drawing.Size(52, 17);
            this.ewlabelArticulo.TabIndex = 7;
            this.ewlabelArticulo.Text = "Artículo";
            // 
            // ewgridArticulosExt
            // 
            this.ewgridArticulosExt._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridArticulosExt._FiltrarPorColumna = false;
            this.ewgridArticulosExt.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridArticulosExt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridArticulosExt.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridArticulosExt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridArticulosExt.EnableHeadersVisualStyles = false;
            this.ewgridArticulosExt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridArticulosExt.Location = new System.Drawing.Point(0, 34);
            this.ewgridArticulosExt.Name = "ewgridArticulosExt";
            this.ewgridArticulosExt.RowHeadersVisible = false;
            this.ewgridArticulosExt.Size = new System.Drawing.Size(679, 99);
            this.ewgridArticulosExt.TabIndex = 8;
            this.ewgridArticulosExt.Visible = false;
            // 
            // ewtextboxDefinicion
            // 
            this.ewtextboxDefinicion._CanChangeStyle = false;
            this.ewtextboxDefinicion._ErrorValidation = false;
            this.ewtextboxDefinicion._NoMostrarTecladoTactil = false;
            this.ewtextboxDefinicion._PasswordChar = '\0';
            this.ewtextboxDefinicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxDefinicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxDefinicion._SoloNumeros = false;
            this.ewtextboxDefinicion._Tactil_Teclat_Numeric = false;
            this.ewtextboxDefinicion._Tooltip = "";
            this.ewtextboxDefinicion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxDefinicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxDefinicion.Location = new System.Drawing.Point(0, 34);
            this.ewtextboxDefinicion.Multiline = true;
            this.ewtextboxDefinicion.Name = "ewtextboxDefinicion";
            this.ewtextboxDefinicion.ReadOnly = true;
            this.ewtextboxDefinicion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxDefinicion.Size = new System.Drawing.Size(679, 99);
            this.ewtextboxDefinicion.TabIndex = 0;
            this.ewtextboxDefinicion.Visible = false;
            // 
            // ewlabelConceptosFacturables
            // 
            this.ewlabelConceptosFacturables.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewlabelConceptosFacturables.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelConceptosFacturables.Location = new System.Drawing.Point(0, 17);
            this.ewlabelConceptosFacturables.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelConceptosFacturables.Name = "ewlabelConceptosFacturables";
            this.ewlabelConceptosFacturables.Size = new System.Drawing.Size(679, 17);
            this.ewlabelConceptosFacturables.TabIndex = 9;
            this.ewlabelConceptosFacturables.Text = " Ampliación de definición";
            // 
            // ArticulosBrowserExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtextboxDefinicion);
            this.Controls.Add(this.ewgridArticulosExt);
            this.Controls.Add(this.ewlabelConceptosFacturables);
            this.Controls.Add(this.ewlabelArticulo);
            this.Name = "ArticulosBrowserExtension";
            ((System.ComponentModel.ISupportInitialize)(this.ewgridArticulosExt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
