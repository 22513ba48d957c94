/*
 * Adds header dropdown filters and sorting to an ewgrid. Header painting draws an icon on each
 * filterable column, and mouse-move tracks whether the pointer is over that icon. A left click
 * there builds or reuses the column's FrameFilter, fills its value list and shows it in a context
 * menu with sort and remove items. Applying turns every FrameFilter into a condition: a RowFilter
 * string on the DefaultView for a DataTable source, or a per-row check that sets Visible for other
 * sources. All handlers share frameFilters, keyed by column name, and nameFiltroColumna, which
 * only a header click sets, so applying, closing and the menu actions depend on an earlier click.
 */
namespace brinoria.objetos
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using brinoria.formul.UserControls;
    using brinoria.functions;
    using brinoria.images.Properties;
    using static brinoria.objetos.UserControls.Mantegrid;

    /// <summary>
    /// Owns one context menu and one dictionary of FrameFilter objects per grid. Its constructor
    /// subscribes to grid events, so it keeps reacting to the grid for as long as those
    /// subscriptions exist.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PanelFiltrosColumnas
    {
        /// <summary>
        /// Only stored and returned by _FiltrarPorColumna, which also rebuilds the controls while
        /// framefilterHost is null.
        /// </summary>
        private bool filtrarporcolumna = false;
        private ewbutton ewbuttonAplicar;
        private ewbutton ewbuttonCancelar;
        private ewpanel ewpanelButtons;
        /// <summary>
        /// Starts as a host around an empty Label. Each header click replaces it with a host around
        /// the clicked column's FrameFilter.
        /// </summary>
        private ToolStripControlHost framefilterHost;
        /// <summary>
        /// Recreated on every header click around the same ewpanelButtons, so the Aplicar/Cancelar
        /// panel always sits below the current filter.
        /// </summary>
        private ToolStripControlHost buttonAplicarHost;
        private ewcontextmenustrip menuFiltroColumna;
        private ImageList imageList;
        private ToolStripMenuItem mnuquitarfiltro;
        private ToolStripMenuItem mnuquitartodoslosfiltros;
        private ToolStripMenuItem mnuordenascendente;
        private ToolStripMenuItem mnuordendescendente;
        private ToolStripSeparator separatororden;
        /// <summary>
        /// 0 when no column is sorted, 1 for ascending and 2 for descending, as recorded by
        /// _BackupOrder.
        /// </summary>
        private int sortOrder;

        /// <summary>
        /// Holds clones made by _BackupFiltros. _RestoreFiltros clones them again, so the backup
        /// can be restored more than once.
        /// </summary>
        private Dictionary<string, FrameFilter> frameFiltersBackup;
        /// <summary>
        /// Keyed by column Name. A filter whose Tag holds non-blank text counts as active for the
        /// header icon and the remove items.
        /// </summary>
        private Dictionary<string, FrameFilter> frameFilters;
        /// <summary>
        /// Index of the header column whose icon zone is under the pointer, or -1. A click opens
        /// the menu only when its column matches this value.
        /// </summary>
        int colindesmouseonfilter;
        /// <summary>
        /// Set when the sort items are offered and the column is made NotSortable. Once it is true,
        /// Closing sets the current column back to Automatic.
        /// </summary>
        private bool sortmodeAutomatic;
        /// <summary>
        /// Set by the Alt handlers. The next Closing clears it and cancels, so the menu stays open.
        /// </summary>
        private bool teclaaltsola;
        private ewgrid grid;

        /// <summary>
        /// Lets only the first menu opening after a data source change take the snapshot of hidden
        /// rows.
        /// </summary>
        private bool savedNoVisibleRowsOnEntry = false;
        
        
      
        /// <summary>
        /// Rows that were already hidden when the snapshot was taken. They are left out of value
        /// lists and kept hidden by the row-by-row filtering.
        /// </summary>
        private List<object> _lstNoVisibleRowsOnEntry = null;

        /// <summary>
        /// When true, value lists come from _CargarListaValues first, and applying only raises
        /// _AplicarFiltros, so the handler does the filtering itself.
        /// </summary>
        public bool _CargarListaValuesBD = false;

        /// <summary>
        /// The setter rebuilds controls and subscriptions only while framefilterHost is null.
        /// Otherwise it just stores the flag.
        /// </summary>
        public bool _FiltrarPorColumna
        {
            get
            {
                return filtrarporcolumna;
            }

            set
            {
                filtrarporcolumna = value;
                if (this.framefilterHost == null)
                {
                    this.ConstructorFiltrosColumnas();
                }
            }
        }

        /// <summary>
        /// Raised with the grid and the column name while a value list is built in database mode.
        /// An empty returned list makes the code fall back to reading grid rows.
        /// </summary>
        public event PanelFiltrosColumnas._CargarListaValues_Handler _CargarListaValues;

        public delegate void _CargarListaValues_Handler(object sender, string columnname, out List<object> listvalues);
        
        /// <summary>
        /// Raised instead of the local filtering whenever _CargarListaValuesBD is true.
        /// </summary>
        public event PanelFiltrosColumnas._AplicarFiltros_Handler _AplicarFiltros;


        public delegate void _AplicarFiltrosRealizado_Handler(List<DataGridViewRow> lstDataGridViewRows);
        /// <summary>
        /// Raised after local filtering with every grid row, hidden or not, in grid order.
        /// </summary>
        public event PanelFiltrosColumnas._AplicarFiltrosRealizado_Handler _AplicarFiltrosRealizado;
        public delegate void _AplicarFiltros_Handler();

        public ewgrid _Grid
        {
            get
            {
                return this.grid;
            }
        }

        string sortColumn = "";
	    int indexFiltroColumna = -1;
	    string nameFiltroColumna = "";

        /// <summary>
        /// The grid must be non-null: ConstructorFiltrosColumnas subscribes to its events at once.
        /// </summary>
        public PanelFiltrosColumnas(ewgrid grid)
        {
            this.grid = grid;
            this.ConstructorFiltrosColumnas();
        }
        

        /// <summary>
        /// Builds the button panel, the placeholder host and both dictionaries, then subscribes to
        /// the grid and button events. It builds the menu last, because PrepararMenuFiltroColumna
        /// adds the two hosts created here.
        /// </summary>
        private void ConstructorFiltrosColumnas()
        {
            this.ewbuttonAplicar = new ewbutton();
            this.ewbuttonAplicar.Font = new Font("Segoe UI", 8F);
            this.ewbuttonAplicar.Name = "ewbuttonAplicar";
            this.ewbuttonAplicar.Size = new Size(96, 26);
            // The buttons sit side by side in the 198-pixel panel: Aplicar spans x 0–96 and
            // Cancelar spans x 98–194.
            this.ewbuttonAplicar.Location = new Point(0, 2);
            this.ewbuttonAplicar.Text = "Aplicar";
            this.ewbuttonAplicar.UseVisualStyleBackColor = true;

            this.ewbuttonCancelar = new ewbutton();
            this.ewbuttonCancelar.Font = new Font("Segoe UI", 8F);
            this.ewbuttonCancelar.Name = "ewbuttonAplicar";
            this.ewbuttonCancelar.Size = new Size(96, 26);
            this.ewbuttonCancelar.Location = new Point(98, 2);
            this.ewbuttonCancelar.Text = "Cancelar";
            this.ewbuttonCancelar.UseVisualStyleBackColor = true;

            this.ewpanelButtons = new ewpanel();
            this.ewpanelButtons.Font = new Font("Segoe UI", 8F);
            this.ewpanelButtons.Name = "ewbuttonAplicar";
            this.ewpanelButtons.Size = new Size(198, 30);
            this.ewpanelButtons.BackColor = Color.White;
            this.ewpanelButtons.Controls.Add(this.ewbuttonAplicar);
            this.ewpanelButtons.Controls.Add(this.ewbuttonCancelar);

            this.buttonAplicarHost = new System.Windows.Forms.ToolStripControlHost(this.ewpanelButtons);
            // The placeholder Label gives the menu an item in the filter slot before any column
            // has been clicked.
            this.framefilterHost = new System.Windows.Forms.ToolStripControlHost(new Label());
            
            this.frameFilters = new System.Collections.Generic.Dictionary<string, FrameFilter>();
            this.frameFiltersBackup = new System.Collections.Generic.Dictionary<string, FrameFilter>();

            // Each call adds another subscription, so running this method twice would run every
            // handler twice.
            this.grid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.FiltroColumna_CellMouseClick);
            this.grid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.FilroColumna_CellPainting);
            this.grid.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid_CellMouseMove);
            this.grid.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellMouseLeave);
            this.grid.DataSourceChanged += Grid_DataSourceChanged;

            this.ewbuttonAplicar.Click += new System.EventHandler(this.EwbuttonAplicar_Click);
            this.ewbuttonCancelar.Click += new System.EventHandler(this.EwbuttonCancelar_Click);

            this.PrepararMenuFiltroColumna();
        }

        /// <summary>
        /// The finalizer only clears the hidden-row snapshot list.
        /// </summary>
        ~PanelFiltrosColumnas()
        {
            _LiberarMemoria();
        }

        /// <summary>
        /// A new data source drops every filter and reapplies. The snapshot flag is reset
        /// afterwards, so the next header click captures the hidden rows of the new data.
        /// </summary>
        private void Grid_DataSourceChanged(object sender, EventArgs e)
        {
            this._QuitarTodosFiltros();
            savedNoVisibleRowsOnEntry = false;
        }

        private void Grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only on the header row and is skipped while the grid reports _Dropping. Leaving
            // the header restores the cursor and forgets the hovered icon.
            if (e.RowIndex == -1 && !this._Grid._Dropping)
            {
                this.grid.Cursor = Cursors.Default;
                colindesmouseonfilter = -1;
            }
        }


        /// <summary>
        /// Tracks whether the pointer is over the filter icon of a header cell, and shows a hand
        /// cursor there.
        /// </summary>
        private void Grid_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex > -1 && !this._Grid._Dropping)
            {
                DataGridViewColumn vlcolumna = this.grid.Columns[e.ColumnIndex];
                if (vlcolumna.Tag != null)
                {
                    // A Tag on the column names another column. The filterability check then uses
                    // that column, while the hit test still uses the hovered index.
                    vlcolumna = this.grid.Columns[vlcolumna.Tag.ToString()];
                }

                if (vlcolumna != null && this.ColumnaConFiltro(vlcolumna))
                {
                    Rectangle r = this.grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    Point p = this.grid.PointToScreen(r.Location);

                    // The hot zone is x 6–22 and a 16-pixel band centred vertically. For example,
                    // a header height of 40 gives r1h 12 and r2h 28, so Y from 12 to 27 counts.
                    int r1h = (this.grid.ColumnHeadersHeight - 16) / 2;
                    int r2h = this.grid.ColumnHeadersHeight / 2 + 8;
                    if (e.X > 5 && e.X <= 22 && e.Y >= r1h && e.Y < r2h)
                    {
                        this.grid.Cursor = Cursors.Hand;
                        colindesmouseonfilter = e.ColumnIndex;
                    }
                    else
                    {
                        this.grid.Cursor = Cursors.Default;
                        colindesmouseonfilter = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Runs for data cells only. For each painted cell it picks the icon for that cell's column
        /// and pushes it to the header through _SetColumnFilterImage.
        /// </summary>
        private void FilroColumna_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                DataGridViewColumn column = ((DataGridView)sender).Columns[e.ColumnIndex];
                
                // Found through reflection. A column type without a _Filtrar property is treated
                // as filterable.
                PropertyInfo property = column.GetType().GetProperty("_Filtrar", BindingFlags.NonPublic | BindingFlags.Public |
                                                                                     BindingFlags.Instance);
                if (property != null && !Convert.ToBoolean(property.GetValue(column)))
                {
                    return;
                }
                System.Drawing.Bitmap vlimagen;
                // Priority: an active filter (non-blank Tag) shows the filter icon, then a hovered
                // icon zone shows the white arrow, and otherwise the gray arrow is shown.
                if (this.frameFilters.ContainsKey(column.Name) &&  this.frameFilters[column.Name].Tag != null &&
                    !string.IsNullOrWhiteSpace(this.frameFilters[column.Name].Tag.ToString()))
                {
                    vlimagen = Resources.icon_filter_16_white;
                }
                else if (this.colindesmouseonfilter == e.ColumnIndex)
                {
                    vlimagen = Resources.icon_down_16_white;
                }
                else
                {
                    vlimagen = Resources.icon_down_16_gray;
                }
                
                this._SetColumnFilterImage(column, vlimagen);
            }
        }

        private void FiltroColumna_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Cleared on every click, so a click that does not open the menu leaves no column
            // selected.
            this.nameFiltroColumna = "";
            bool activefilter = false;
            bool algunfiltroactivo = false;

            if (e.RowIndex == -1 && e.ColumnIndex > -1)
            {
                // Only a left click inside the icon zone recorded by Grid_CellMouseMove opens the
                // menu.
                if (colindesmouseonfilter == e.ColumnIndex && e.Button == MouseButtons.Left)
                {
                    this.indexFiltroColumna = e.ColumnIndex;
                    DataGridViewColumn vlcolumna = this.grid.Columns[e.ColumnIndex];
                    if (vlcolumna.Tag != null)
                    {
                        vlcolumna = this.grid.Columns[vlcolumna.Tag.ToString()];
                    }
                    
                    if (vlcolumna != null)
                    {
                        // The snapshot is taken before any filter from this panel is applied, so
                        // rows hidden by other means stay out of lists and stay hidden.
                        if (!this.savedNoVisibleRowsOnEntry )
                        {
                            this.saveNoVisibleRowsOnEntry();
                            this.savedNoVisibleRowsOnEntry = true;
                        }
                            

                        this.nameFiltroColumna = vlcolumna.Name;
                        if (this.grid.DataSource is DataTable)
                        {
                            DataTable temptable =this.grid.DataSource as DataTable;
                            // For a DataTable source, a column whose DataPropertyName is not in
                            // the table gets no menu.
                            if (!temptable.Columns.Contains(vlcolumna.DataPropertyName))
                            {
                                return;
                            }
                        }
                        else
                        {
                            
                            if (this.grid.DataSource is BindingSource || this.grid.DataSource?.GetType().Name == "BindingList`1"|| this.grid.DataSource?.GetType().Name == "List`1" )
                            {
                                // For list-based sources a nullable column type is replaced by
                                // its underlying type, so the filter type is taken from it.
                                if (vlcolumna.ValueType != null && (vlcolumna.ValueType).Name == "Nullable`1")
                                {
                                    vlcolumna.ValueType = Nullable.GetUnderlyingType(vlcolumna.ValueType);
                                }

                            }

                                // Without a ValueType there is no _Tipo for the filter, so no menu
                                // is shown.
                                if (vlcolumna.ValueType == null)
                                    {
                                        return;
                                    }

                        }

                        // Set on the column before the menu opens. Nothing in this class sets it
                        // back.
                        ExtensionesFUNCTIONS.__SetValue(vlcolumna, "CancelColumnHeaderMouseClick", true);

                        FrameFilter vlfilter;
                        if (this.frameFilters.ContainsKey(this.nameFiltroColumna ))
                        {
                            vlfilter = this.frameFilters[this.nameFiltroColumna];
                            // A filter that already exists reloads its list when it has no checked
                            // values or no Tag, unless database mode is on. In database mode its
                            // list is kept as it is.
                            if ((vlfilter._GetCheckedValues().Count == 0 || vlfilter.Tag == null) && (!this._CargarListaValuesBD && this.grid.Rows.Count > 0))
                            {
                                // vag is declared object, so CargarListaValues runs with T as
                                // object. The runtime value only decides whether sorting is
                                // skipped for an Image.
                                object vag = grid.Rows[0].Cells[e.ColumnIndex].Value;
                                this.CargarListaValues(vlfilter, vag);
                            }
                        }
                        else
                        {
                            vlfilter = new FrameFilter();
                            // The type name drives FormattedValue and the date handling in
                            // AplicarFiltrosColumnas, for example "DateTime" or "Decimal".
                            vlfilter._Tipo = vlcolumna.ValueType.Name;
                            vlfilter._Titulo = "Filtrar:";
                            vlfilter._TituloVisible = false;
                            vlfilter._Campo = vlcolumna.DataPropertyName;
                            vlfilter.Name = vlcolumna.Name;
                            this.AplicarFuente(vlfilter);
                            vlfilter.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                            vlfilter.BackColor = System.Drawing.Color.White;
                            // New filters are hooked to the shared handlers, which enable Aplicar
                            // and track Alt presses.
                            vlfilter._EwcheckedlistboxValues_ItemCheck += new FrameFilter._EventEwcheckedlistboxValues_ItemCheck(
                                FrameFilter__EwcheckedlistboxValues_ItemCheck);
                            vlfilter._PreviewKeyDown += new FrameFilter._Event_PreviewKeyDown(FrameFilter__PreviewKeyDown);

                            vlfilter._SetCheckBoxFilterState(CheckState.Checked);
                            this.frameFilters.Add(this.nameFiltroColumna, vlfilter);

                            
                            // A new filter is loaded whenever the grid has rows, in database mode
                            // too.
                            if (this.grid.Rows.Count > 0)
                            {
                                object vag = grid.Rows[0].Cells[e.ColumnIndex].Value;
                                this.CargarListaValues(vlfilter, vag);
                            }
                        }
                        
                        // Records the current selection. Closing restores it through
                        // _RestaurarFiltroSeleccioando, and Aplicar calls _ResetFiltroSeleccioando
                        // first.
                        vlfilter._CopiarFiltroSeleccionado();

                        // Sort items appear for an Automatic column whose source is a DataTable or
                        // SortableBindingList`1, or for a BindingList`1 when the grid has a
                        // programmed sort event. The column is made NotSortable while the menu is
                        // open.
                        if ((vlcolumna.SortMode == DataGridViewColumnSortMode.Automatic && (this.grid.DataSource is DataTable || this.grid.DataSource?.GetType().Name == "SortableBindingList`1")) ||
                                                    (this.grid.DataSource?.GetType().Name == "BindingList`1" && this.grid._Evento_SortByColumnInPanelFilter_Programado()))
                            {

                                mnuordendescendente.Visible = true;
                                mnuordenascendente.Visible = true;
                                separatororden.Visible = true;
                                this.sortmodeAutomatic = true;
                                vlcolumna.SortMode = DataGridViewColumnSortMode.NotSortable;
                            }
                            else
                            {
                                mnuordendescendente.Visible = false;
                                mnuordenascendente.Visible = false;
                                separatororden.Visible = false;

                            }
                        
                        
                        // The old hosts and any "NoFilters" item are removed, and both remove
                        // items start disabled. The new hosts are then added at the end, so they
                        // stay the last items.
                        this.menuFiltroColumna.Items.Remove(framefilterHost);
                        this.menuFiltroColumna.Items.Remove(buttonAplicarHost);
                        if (this.menuFiltroColumna.Items.ContainsKey("NoFilters"))
                        {
                            this.menuFiltroColumna.Items.RemoveByKey("NoFilters");
                        }
                        this.mnuquitarfiltro.ImageKey = "";
                        this.mnuquitarfiltro.Enabled = false;
                        this.mnuquitartodoslosfiltros.ImageKey = "";
                        this.mnuquitartodoslosfiltros.Enabled = false;

                        // A new host wraps this column's FrameFilter every time, so the same
                        // control moves into the current menu.
                        this.framefilterHost = new System.Windows.Forms.ToolStripControlHost(vlfilter);
                        if (vlfilter.Tag != null)
                        {
                            activefilter = !string.IsNullOrWhiteSpace(vlfilter.Tag.ToString());
                        }
                        
                        if (activefilter)
                        {
                            this.mnuquitarfiltro.ImageKey = "FiltroAplicado";
                            this.mnuquitarfiltro.Enabled = true;
                            algunfiltroactivo = true;
                        }
                        
                        this.menuFiltroColumna.Items.Add(this.framefilterHost);

                        this.buttonAplicarHost = new System.Windows.Forms.ToolStripControlHost(this.ewpanelButtons);
                        this.menuFiltroColumna.Items.Add(this.buttonAplicarHost);

                        
                        {
                            // When this column has no active filter, the other filters are
                            // scanned. The scan stops at the first non-blank Tag, which enables
                            // "remove all".
                            if (!algunfiltroactivo)
                            {
                                foreach (KeyValuePair<string, FrameFilter> element in this.frameFilters)
                                {
                                    if (element.Value.Tag != null)
                                    {
                                        algunfiltroactivo = !string.IsNullOrWhiteSpace(element.Value.Tag.ToString());
                                    }

                                    if (algunfiltroactivo)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (algunfiltroactivo)
                            {
                                this.mnuquitartodoslosfiltros.ImageKey = "FiltrosAplicados";
                                this.mnuquitartodoslosfiltros.Enabled = algunfiltroactivo;
                            }
                        }

                        // The menu opens at the bottom-left corner of the clicked header cell.
                        Point p = this.grid.PointToScreen(this.grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location);
                        p.Offset(0, this.grid.ColumnHeadersHeight);

                        this.menuFiltroColumna.Show(p);
                    }
                }
            }
        }

        private void FrameFilter__EwcheckedlistboxValues_ItemCheck(object sender, ItemCheckEventArgs e,
                                                                   bool NoneItemsChecked)
        {
            ewcheckedlistbox lbcontrol = (ewcheckedlistbox) sender;
            // Aplicar stays disabled while no entry is checked.
            this.ewbuttonAplicar.Enabled = !NoneItemsChecked;
        }

        /// <summary>
        /// Sets Segoe UI 8 on the control through reflection, then recurses into every nested child
        /// control.
        /// </summary>
        private void AplicarFuente(Control controlbase)
        {
            PropertyInfo property = controlbase.GetType().GetProperty("Font");
            if (property != null)
            {
                property.SetValue(controlbase, new System.Drawing.Font("Segoe UI", 8F), null);
            }

            foreach (Object control in controlbase.Controls)
            {
                if (control is Control)
                {
                    this.AplicarFuente((Control) control);
                }
            }
        }

        private void CargarListaValues<T>(FrameFilter frameFilter, T valuefortype)
        {
            Dictionary<string, Image> vlalistImages = new Dictionary<string, Image>();
            if (this.grid.Columns[this.nameFiltroColumna] is ewDataGridViewTextAndImageColumn &&
                ((ewDataGridViewTextAndImageColumn)this.grid.Columns[this.nameFiltroColumna])._ListImages != null &&
                ((ewDataGridViewTextAndImageColumn)this.grid.Columns[this.nameFiltroColumna])._ListImages.Count > 0)
            {
                vlalistImages = ((ewDataGridViewTextAndImageColumn)this.grid.Columns[this.nameFiltroColumna])._ListImages;
            }

            List<object> vlallistvalues = new List<object>();
            List<T> vllistvalues = new List<T>();
            if (this._CargarListaValuesBD)
            {
                // With no subscriber the list stays empty, and the code falls back to reading the
                // grid rows.
                this._CargarListaValues?.Invoke(this.grid, this.nameFiltroColumna, out vlallistvalues);
            }
            
            if (vlallistvalues.Count == 0)
            {
                DataGridViewColumn column = this.grid.Columns[this.nameFiltroColumna];
                // A combobox column with _FiltrarFormattedValue lists its displayed text instead
                // of its stored value.
                bool formattranslate = column != null && column.ValueType != null && (column) is ewDataGridViewComboBoxColumn && ((ewDataGridViewComboBoxColumn)this.grid.Columns[this.nameFiltroColumna])._FiltrarFormattedValue  ;

                foreach (DataGridViewRow row in this.grid.Rows)
                {
                    // Only the entry snapshot is checked, not Visible, so values hidden by other
                    // column filters still appear in the list.
                    if (this.isRowVisibleOnEntry(row))
                    {
                        if (row.Cells[this.nameFiltroColumna].Value != null &&
                            !(row.Cells[this.nameFiltroColumna].Value is DBNull))
                        {
                            if (formattranslate && !(((DataGridViewComboBoxCell) row.Cells[this.nameFiltroColumna]).FormattedValue is DBNull))
                            {
                                vllistvalues.Add((T)((DataGridViewComboBoxCell) row.Cells[this.nameFiltroColumna]).FormattedValue);
                            }
                            else
                            {
                                vllistvalues.Add((T) row.Cells[this.nameFiltroColumna].Value);
                            }
                            

                            // Images are keyed by the trimmed raw value, even when the formatted
                            // combobox text is listed.
                            if (!vlalistImages.ContainsKey(row.Cells[this.nameFiltroColumna].Value.ToString().Trim())&&
                                this.grid.Columns[this.nameFiltroColumna] is ewDataGridViewTextAndImageColumn )
                            {
                                if (((ewDataGridViewTextAndImageCell) this.grid.Rows[row.Index].Cells[this.nameFiltroColumna])
                                    .Image != null)
                                {
                                    vlalistImages.Add(row.Cells[this.nameFiltroColumna].Value.ToString().Trim(),
                                        ((ewDataGridViewTextAndImageCell)
                                            this.grid.Rows[row.Index].Cells[this.nameFiltroColumna]).Image);
                                }
                                else
                                {
                                    // Pauses an attached debugger when a value has no image.
                                    // Without a debugger the value is just listed without one.
                                    if (System.Diagnostics.Debugger.IsAttached)
                                    {
                                        System.Diagnostics.Debugger.Break();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Values from the handler skip nulls and are cast to T.
                foreach (object dr in vlallistvalues)
                {
                    if (dr != null)
                    {
                        vllistvalues.Add((T) dr);
                    }
                }
            }
            // Sorting uses the default comparer of T and is skipped when the sample value is an
            // Image.
            if (!(valuefortype is Image))
            {
                vllistvalues.Sort();
            }
            List<string> lstvalues = new List<string>();
            bool aparecieronulos = false;
            if (this.grid.Rows.Count > 0)
            {
                lstvalues.Add("(Seleccionar todo)");
            }
            foreach (T value in vllistvalues)
            {
                string formattedvalue = this.FormattedValue(value, frameFilter);
                // Every blank formatted value collapses into one "(Vacíos)" entry at the end of
                // the list.
                if (string.IsNullOrWhiteSpace(formattedvalue))
                {
                    aparecieronulos = true;
                    continue;
                }

                // Duplicates are removed by their formatted text. With format "N2", 1.004 and
                // 1.001 both become "1.00" and appear once.
                if (!lstvalues.Contains(formattedvalue))
                {
                    lstvalues.Add(formattedvalue);
                }
            }

            if (aparecieronulos)
            {
                lstvalues.Add("(Vacíos)");
            }

            // Stores the list and the images, then checks every entry.
            frameFilter._CheckedLisBoxValues = lstvalues;
            frameFilter._CheckedLisBoxImages = vlalistImages;

            frameFilter._SetCheckedValues(lstvalues);
        }

        /// <summary>
        /// Returns the text a value is listed and compared by. Decimal, Single and Double go
        /// through Convert.ToDecimal with the current column's Format, so 2.5 with "N2" becomes
        /// "2.50" in a culture using a dot. Other types use ToString.
        /// </summary>
        private string FormattedValue(object value, FrameFilter frameFilter)
        {
            string vcretorno = "";
            switch (frameFilter._Tipo)
            {
                case "Decimal":
                case "Single":
                case "Double":
                    string vcformato = this.grid.Columns[this.nameFiltroColumna].DefaultCellStyle.Format;
                    vcretorno = Convert.ToDecimal(value).ToString(vcformato);
                    break;
                case "DateTime":
                    DateTime vlfecha = (DateTime) value;
                    
                    // Midnight dates ignore milliseconds and use the culture's short date. Other
                    // dates use a fixed day/month/year format with a 24-hour time.
                    if (vlfecha.Hour == 0 && vlfecha.Minute == 0 && vlfecha.Second == 0)
                    {
                        vcretorno = ((DateTime) value).ToShortDateString();
                    }
                    else
                    {
                        vcretorno = ((DateTime) value).ToString("dd/MM/yyyy HH:mm:ss");
                    }
                    break;
                default:
                    vcretorno = value.ToString();
                    break;
            }

            return vcretorno;
        }

        /// <summary>
        /// Menu order: ascending, descending, separator, remove filter, remove all, separator,
        /// filter host, button host. The image keys refer to entries of imageList.
        /// </summary>
        private void PrepararMenuFiltroColumna()
        {
            this.imageList = new ImageList();
            this.imageList.Images.Add("FiltroAplicado", Resources.icon_no_filter_16);
            this.imageList.Images.Add("FiltrosAplicados", Resources.icon_no_filters_16);
            this.imageList.Images.Add("OrdreAsc", Resources.icon_arrow_down_16);
            this.imageList.Images.Add("OrdreDesc", Resources.icon_arrow_up_16);
        
            this.menuFiltroColumna = new ewcontextmenustrip();
            this.menuFiltroColumna.Font = new Font("Segoe UI", 8F);
            this.menuFiltroColumna.ImageList = this.imageList;
            this.menuFiltroColumna.Closing += new ToolStripDropDownClosingEventHandler(this.MenuFiltroColumna_Closing);
            this.menuFiltroColumna.KeyDown += new KeyEventHandler(this.MenuFiltroColumna_KeyDown);
            this.menuFiltroColumna.PreviewKeyDown += new PreviewKeyDownEventHandler(this.MenuFiltroColumna_PreviewKeyDown);
            
            this.mnuordenascendente = new ToolStripMenuItem("Orden ascendente");
            this.mnuordenascendente.Name = "ordenascendente";
            this.mnuordenascendente.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.mnuordenascendente.ImageKey = "OrdreAsc";
            this.mnuordenascendente.Visible = true;
            this.mnuordenascendente.Click += new System.EventHandler(this.AccionFiltroColumna);
            this.menuFiltroColumna.Items.Add(this.mnuordenascendente);            
            this.mnuordendescendente = new ToolStripMenuItem("Orden descendente");
            this.mnuordendescendente.Name = "ordendescendente";            
            this.mnuordendescendente.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.mnuordendescendente.ImageKey = "OrdreDesc";
            this.mnuordendescendente.Visible = true;
            this.mnuordendescendente.Click += new System.EventHandler(this.AccionFiltroColumna);
            this.menuFiltroColumna.Items.Add(this.mnuordendescendente);

            this.separatororden = new ToolStripSeparator();
            this.menuFiltroColumna.Items.Add(this.separatororden);

            this.mnuquitarfiltro = new ToolStripMenuItem("Quitar filtro");
            this.mnuquitarfiltro.Name = "quitarfiltro";
            this.mnuquitarfiltro.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.mnuquitarfiltro.Visible = true;
            this.mnuquitarfiltro.Click += new System.EventHandler(this.AccionFiltroColumna);
            
            this.menuFiltroColumna.Items.Add(this.mnuquitarfiltro);

            this.mnuquitartodoslosfiltros = new ToolStripMenuItem("Quitar todos los filtros");
            this.mnuquitartodoslosfiltros.Name = "quitartodoslosfiltros";
            
            this.mnuquitartodoslosfiltros.Click += new System.EventHandler(this.AccionFiltroColumna);
            mnuquitartodoslosfiltros.Visible = true;

            this.menuFiltroColumna.Items.Add(this.mnuquitartodoslosfiltros);
            
            
            this.menuFiltroColumna.Items.Add(new ToolStripSeparator());
            // These hosts start as the placeholder Label and the button panel. Each header click
            // replaces them.
            this.menuFiltroColumna.Items.Add(this.framefilterHost);
            this.menuFiltroColumna.Items.Add(this.buttonAplicarHost);
        }

        /// <summary>
        /// Dispatches on the item Name and works on the column from the last header click.
        /// </summary>
        private void AccionFiltroColumna(object sender, EventArgs e)
        {
            ToolStripMenuItem menuitem = (ToolStripMenuItem) sender;
            DataGridViewColumn column = this.grid.Columns[this.nameFiltroColumna];
            
            switch (menuitem.Name)
            {
                case "ordenascendente":
                    // DataTable and SortableBindingList`1 sources sort through grid.Sort. A
                    // BindingList`1 source hands the column name and direction to the grid's
                    // programmed sort event. Any other source does nothing.
                    if (this.grid.DataSource is DataTable  || this.grid.DataSource.GetType().Name == "SortableBindingList`1")
                        {
                            this.grid.Sort(column, ListSortDirection.Ascending);
                        }
                    else if (this.grid.DataSource.GetType().Name == "BindingList`1" && this.grid._Evento_SortByColumnInPanelFilter_Programado() )
                    {
                        this.grid._Ejecutar_Evento_SortByColumnInPanelFilter_Programado(column.Name, ListSortDirection.Ascending);
                    }
                    
                    break;
                case "ordendescendente":
                    if (this.grid.DataSource is DataTable || this.grid.DataSource.GetType().Name == "SortableBindingList`1")
                        {
                            this.grid.Sort(column, ListSortDirection.Descending);
                        }
                    else if (this.grid.DataSource.GetType().Name == "BindingList`1" && this.grid._Evento_SortByColumnInPanelFilter_Programado())
                    {
                        this.grid._Ejecutar_Evento_SortByColumnInPanelFilter_Programado(column.Name, ListSortDirection.Descending);

                    }
                    break;
                case "quitarfiltro":
                    // Removing a column's filter discards its FrameFilter entirely, so the next
                    // click builds a fresh one. All remaining filters are then reapplied.
                    if (!string.IsNullOrWhiteSpace(this.nameFiltroColumna))
                    {
                        if (this.frameFilters.ContainsKey(this.nameFiltroColumna))
                        {
                            this.frameFilters.Remove(this.nameFiltroColumna);
                        }

                        this.AplicarFiltrosColumnas();
                    }
                    break;
                case "quitartodoslosfiltros":
                    this._QuitarTodosFiltros();
                    break;
                
            }
        }

        /// <summary>
        /// Turns every FrameFilter into a value list and a condition. Inside one column the typed
        /// condition and the list condition are joined with "or". Separate columns are joined with
        /// "and". The result feeds RowFilter or the row-by-row check.
        /// </summary>
        private void AplicarFiltrosColumnas()
        {
            if (this._CargarListaValuesBD)
            {
                this._AplicarFiltros?.Invoke();
                return;
            }
            
            string vlwhere = "";
            string vwexpre = "";

            Dictionary<FrameFilter, List<string>> vldicexpres = new Dictionary<FrameFilter, List<string>>();
            
            foreach (KeyValuePair<string, FrameFilter> element in this.frameFilters)
            {
                FrameFilter vloExpre = element.Value;
                string vlexpre = "";
                
                List<string> vllistaValores = new List<string>();


                // The first list entry always stands for the typed condition. evaluarFiltroColumna
                // never reads that first string, only its position.
                if (vloExpre.GetValor()[0] == null)
                {
                    vllistaValores.Add("");
                }
                else if (vloExpre._Tipo == "DateTime" &&
                    (FrameFilter.FrameFilterDateComparations)vloExpre._GetFilterComparation() ==
                    FrameFilter.FrameFilterDateComparations.Igual &&
                    vloExpre._GetCheckBoxFilterState() == CheckState.Checked)
                {
                    string[] componenterControl = vloExpre.GetValor()[0].ToString().Replace("'", "").Split('/');
                    string textoAnteriorp = "";
                    string vlvalor = "";
                    if (!string.IsNullOrWhiteSpace(componenterControl[0]))
                    {
                        vlvalor = "&" + componenterControl[0] + "/";
                        vlexpre = "Convert(" + vloExpre._Campo + ", 'System.String') LIKE '" + componenterControl[0].Trim().PadLeft(2, '0') + "/*'";
                        textoAnteriorp = " and ";
                    }

                    // The split must give at least three parts for the month and year checks.
                    if (!string.IsNullOrWhiteSpace(componenterControl[1]))
                    {
                        vlvalor = vlvalor + "&/" + componenterControl[1].PadLeft(2,'0') + "/";
                        vlexpre = vlexpre + textoAnteriorp + "Convert(" + vloExpre._Campo + ", 'System.String') LIKE '*/" + componenterControl[1].Trim().PadLeft(2,'0') + "/*'";
                        textoAnteriorp = " and ";
                    }

                    if (!string.IsNullOrWhiteSpace(componenterControl[2]))
                    {
                        vlvalor = vlvalor + "&/" + componenterControl[2];
                        vlexpre = vlexpre + textoAnteriorp + "Convert(" + vloExpre._Campo + ", 'System.String') LIKE '*/" + componenterControl[2] + "*'";
                    
                    }

                    vllistaValores.Add(vlvalor);
                }
                else
                {
                    vllistaValores.Add(vloExpre.GetValor()[0].ToString());
                    // Any other filter takes its typed condition from _Where. An empty result
                    // means the column only filters by list.
                    vlexpre = vloExpre._Where(false, true);
                }

                string expresionPanel = "";
                
                List<string> vlseleccionados = vloExpre._GetCheckedValues();
                List<string> vldeseleccionados = vloExpre._GetUnCheckedValues();
                // With fewer checked than unchecked entries, or none unchecked, the list condition
                // ORs equalities of the checked values. Otherwise it ANDs inequalities of the
                // unchecked ones. For example, 2 checked of 10 gives F = 'a' or F = 'b'.
                bool vlPreValoresSeleccionado = vlseleccionados.Count < vldeseleccionados.Count || vldeseleccionados.Count == 0;
                string vlcondicionPanelFiltrado = "";
                 
                // The list condition is built only when the list has more than two entries, that
                // is select-all plus at least two values.
                if (vloExpre._CheckedLisBoxValues.Count > 2)
                {
                    vlcondicionPanelFiltrado = this.getCondiItems(vlPreValoresSeleccionado, vlseleccionados, vldeseleccionados,
                                   vloExpre._Campo,  ref vllistaValores);
                }
                
                vldicexpres.Add(vloExpre, vllistaValores);
                
                
                // vlwhere is shared across columns, so every column after the first with a
                // condition starts with " and ". Two columns give " (A = 'x') and  (B <> 'y')".
                if (!string.IsNullOrWhiteSpace(vlexpre))
                {
                    expresionPanel = expresionPanel + vlwhere + " (" + vlexpre;
                    vlwhere = " and ";
                    if (!string.IsNullOrWhiteSpace(vlcondicionPanelFiltrado))
                    {
                        expresionPanel = expresionPanel + " or " + vlcondicionPanelFiltrado;
                    }

                    expresionPanel = expresionPanel  + ")";
                }
                else if (!string.IsNullOrWhiteSpace(vlcondicionPanelFiltrado))
                {
                    expresionPanel = expresionPanel + vlwhere + " (" + vlcondicionPanelFiltrado + ")";
                    vlwhere = " and ";
                }

                // Tag is rewritten on every apply. A filter with no conditions gets "" and no
                // longer counts as active.
                vloExpre.Tag = expresionPanel;
                vwexpre = vwexpre + expresionPanel;
            }
            
            if (this.grid.DataSource is DataTable)
            {
                this.FiltrarGrid(vwexpre);
            }
            else
            {
                this.FiltrarGrid(vldicexpres);
            }

            // Passes all rows after filtering, whether they are visible or not.
            if (_AplicarFiltrosRealizado != null)
            {
                var lstDataGridViewRows = _Grid.Rows.OfType<DataGridViewRow>().ToList();
                
                _AplicarFiltrosRealizado.Invoke(lstDataGridViewRows);
            }
        }

        /// <summary>
        /// Replaces the snapshot with the currently hidden rows. The return value is false only
        /// when there is no grid, and the caller ignores it.
        /// </summary>
        private bool saveNoVisibleRowsOnEntry()
        {
            if (this.grid == null)
            {
                return false;
            }

            if (this._lstNoVisibleRowsOnEntry == null)
            {
                this._lstNoVisibleRowsOnEntry = new List<object>();
            }
            else
            {
                this._lstNoVisibleRowsOnEntry.Clear();
            }
            
            
            
            var lineesQueNoComplenFiltros = this.grid.Rows.Cast<DataGridViewRow>().Where(row => !row.Visible);
            
                lineesQueNoComplenFiltros.ToList().ForEach(row => this._lstNoVisibleRowsOnEntry.Add(row));
            
            
            
            return true;
        }

        private bool isRowVisibleOnEntry(DataGridViewRow row)
        {
            // A null or empty snapshot treats every row as visible on entry. Otherwise each lookup
            // is a linear search of the list.
            if (this._lstNoVisibleRowsOnEntry == null || this._lstNoVisibleRowsOnEntry.Count == 0)
            {
                return true;
            }

            return !this._lstNoVisibleRowsOnEntry.Contains(row);
        }
        
        /// <summary>
        /// Builds the list condition for one column and appends the checked values to
        /// tlstLlistavalors. "(Vacíos)" becomes "" in the list and '' in the expression. Single
        /// quotes are doubled for the RowFilter literal. The field name is inserted as given.
        /// </summary>
        private string getCondiItems(bool tlExpreValoresSel,  
            List<string> tlstLlistaSeleccionats, List<string> tlstLlistaNoSeleccionats,
            string tcCampo,ref List<string> tlstLlistavalors)
        {
            string tcExpresio = string.Empty;
            string vlcondicio1 = string.Empty;
            foreach (string item in tlstLlistaSeleccionats)
            {
                if (item != "(Seleccionar todo)")
                {
                    if (item == "(Vacíos)")
                    {
                        // In positive mode checked values are ORed. The list still receives them
                        // in either mode.
                        if (tlExpreValoresSel)
                        {
                            tcExpresio = tcExpresio + vlcondicio1 + tcCampo +
                                      " = ''";
                            vlcondicio1 = " or ";
                        }
                        
                        tlstLlistavalors.Add("");
                        
                    }
                    else
                    {
                        if (tlExpreValoresSel)
                        {
                            tcExpresio = tcExpresio + vlcondicio1 +  tcCampo + " = '" + item.Replace("'", "''") +
                                      "'";
                            vlcondicio1 = " or ";
                        }
                        
                        tlstLlistavalors.Add(item);
                    }
                }
                else
                {
                    if (tlExpreValoresSel)
                    {
                        tcExpresio = string.Empty;
                        break;
                    }
                    
                }
            }

            if (tlExpreValoresSel)
            {
                return tcExpresio;
            }
            
            // Negative mode: every unchecked entry except select-all adds an inequality, all
            // joined with " and ".
            string vlcondicio2 = string.Empty;
            foreach (string item in tlstLlistaNoSeleccionats)
            {
                if (item != "(Seleccionar todo)")
                {
                    if (item == "(Vacíos)")
                    {
                        
                            
                        tcExpresio = tcExpresio + vlcondicio2 +  tcCampo +
                                      " <> ''";
                            vlcondicio2 = " and ";
                        
                    }
                    else
                    {
                        
                            tcExpresio = tcExpresio + vlcondicio2 +  tcCampo + " <> '" + item.Replace("'", "''") +
                                      "'";
                            vlcondicio2 = " and ";
                        
                    }
                }
            }

            return tcExpresio;
        }
        
        /// <summary>
        /// Setting RowFilter on the DataTable's DefaultView filters the grid, and an empty string
        /// shows all rows. The entry snapshot plays no part on this path.
        /// </summary>
        private void FiltrarGrid(string filtrogrid)
        {
            (this.grid.DataSource as DataTable).DefaultView.RowFilter = filtrogrid;
            
            
        }
        
        /// <summary>
        /// Sets Visible on each row. Clearing CurrentCell first keeps the current row from blocking
        /// it being hidden.
        /// </summary>
        private void FiltrarGrid(Dictionary<FrameFilter, List<string>> filtrocampos)
        {
            this.grid.CurrentCell = null;
            
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                
              if (filtrocampos.Count == 0)
              {
                  // With no filters, every row goes back to its visibility from the entry
                  // snapshot.
                  row.Visible = this.isRowVisibleOnEntry(row);
              }
              else
              {
                  bool filacumplefiltro = true;
                  bool validacionfila = true;
                  foreach (KeyValuePair<FrameFilter, List<string>> toFiltro in filtrocampos)
                  {
                      
                      
                      // Filters are ANDed, and evaluation stops at the first one the row fails.
                      validacionfila = this.evaluarFiltroColumna(toFiltro, row);
                      filacumplefiltro = filacumplefiltro && validacionfila;
                      if (!filacumplefiltro)
                      {
                          break;
                      }
                  }

                  row.Visible = this.isRowVisibleOnEntry(row) && filacumplefiltro;
              }
            }

            
        }
        
        /// <summary>
        /// Checks one row against the current filters without changing its visibility. The list
        /// part only uses checked values, stopping at select-all, and never the inequality mode
        /// that AplicarFiltrosColumnas can use.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool FilaCumpleFiltros(DataGridViewRow row)
        {
            if (this.frameFilters.Count == 0)
            {
                
                return true;
            }
            bool filacumplefiltro = true;
            bool validacionfila = true;
            
            foreach (KeyValuePair<string, FrameFilter> filter in this.frameFilters)
            {
                FrameFilter tloFiltro = filter.Value;
                List<string> toListaValores = new List<string>();
                // As in AplicarFiltrosColumnas, the first entry marks the typed condition and is
                // not compared.
                if (tloFiltro.GetValor()[0] == null)
                {
                    toListaValores.Add("");
                }
                else
                {
                    toListaValores.Add(tloFiltro.GetValor()[0].ToString());
                }

                if (tloFiltro._CheckedLisBoxValues.Count > 2)
                {
                    List<string> vlseleccionados = tloFiltro._GetCheckedValues();

                    foreach (string item in vlseleccionados)
                    {
                        if (item != "(Seleccionar todo)")
                        {
                            if (item == "(Vacíos)")
                            {
                                toListaValores.Add("");
                            }
                            else
                            {
                                {
                                    toListaValores.Add(item);
                                }

                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                KeyValuePair<FrameFilter, List<string>> filtro =
                    new KeyValuePair<FrameFilter, List<string>>(tloFiltro, toListaValores);
                
                validacionfila = this.evaluarFiltroColumna(filtro, row);
                filacumplefiltro = filacumplefiltro && validacionfila;
                if (!filacumplefiltro)
                {
                    break;
                }
            }

            return filacumplefiltro;
        }

        /// <summary>
        /// The first entry runs the FrameFilter's _Where on the cell, and filtroenexpresion reports
        /// whether a typed condition exists. If it does, its result starts the outcome. If not, the
        /// outcome starts true only when the list holds nothing but this entry. Later entries are
        /// ORed as exact matches, so for list "", A, B a cell holding B passes.
        /// </summary>
        private bool evaluarFiltroColumna(KeyValuePair<FrameFilter, List<string>> toFiltro, DataGridViewRow row)
        {
            bool primer_registro = true;
            bool validacionfila = true;
            bool validacionfilaValoresSeleccionado = true;
            bool filacumplefiltro = false;
            bool filtroenexpresion = false;
            foreach (string value in toFiltro.Value)
            {
                if (primer_registro)
                {
                    validacionfila =
                            toFiltro.Key._Where(row.Cells[this.ColumnaDeFiltro(toFiltro.Key)].Value, true, ref filtroenexpresion);
                    if (filtroenexpresion)
                    {
                        filacumplefiltro = validacionfila;
                    }
                    else
                    {
                        if (toFiltro.Value.Count == 1)
                        {
                            filacumplefiltro = true;
                        }       
                    } 
                    
                    primer_registro = false;
                    
                }
                else
                {
                    validacionfilaValoresSeleccionado =
                            this.evaluarCondicionValorSel(this.ColumnaDeFiltro(toFiltro.Key), value, row);
                    
                    filacumplefiltro = filacumplefiltro || validacionfilaValoresSeleccionado;
                    
                }
            }

            return filacumplefiltro;
        }

        /// <summary>
        /// Uses the filter's Name, which is the column name, and falls back to _Campo when Name is
        /// empty.
        /// </summary>
        private string ColumnaDeFiltro(FrameFilter filtro)
        {
            return string.IsNullOrEmpty(filtro.Name) ? filtro._Campo : filtro.Name;
        }

        /// <summary>
        /// Compares a cell with one entry of the list using the same text the list was built with.
        /// Dates at midnight use their short date form and other dates include the time, as in the list.
        /// Numbers use the formatted cell value, falling back to zero in the column's format when
        /// the formatted text is blank.
        /// </summary>
        private bool evaluarCondicionValorSel(string tcColumna, string tcValor,
            DataGridViewRow row)
        {
            bool lbRetorno = false;
            string vlvalue = "";
            
            if (row.Cells[tcColumna].Value == null)
            {
                return false;
            }   
            
            
            Type vltype = row.Cells[tcColumna].Value.GetType();
            object oFormattedvalue = row.Cells[tcColumna].FormattedValue;
            if (vltype == typeof(DateTime))
            {
                DateTime vlfecha = (DateTime)row.Cells[tcColumna].Value;
                vlvalue = vlfecha.Hour == 0 && vlfecha.Minute == 0 && vlfecha.Second == 0
                    ? vlfecha.ToShortDateString()
                    : vlfecha.ToString("dd/MM/yyyy HH:mm:ss");
            }
            else if (vltype == typeof(short) || vltype == typeof(int) || vltype == typeof(long) || vltype == typeof(decimal) || vltype == typeof(float) || vltype == typeof(double))
            {
                vlvalue = !string.IsNullOrWhiteSpace(oFormattedvalue.ToString())? oFormattedvalue.ToString() : ((0).ToString(this.grid.Columns[this.nameFiltroColumna].DefaultCellStyle.Format));
            }
            else
            {
                vlvalue = row.Cells[tcColumna].Value.ToString();
            }

            // Only a string cell compared with the empty entry is trimmed, so a whitespace-only
            // cell matches "(Vacíos)".
            if (vltype == typeof(string) && tcValor.GetType() == typeof(string) && tcValor == "")
            {
                lbRetorno = vlvalue.Trim() == tcValor.Trim();
            }
            else
            {
                lbRetorno = vlvalue == tcValor;
            }

            return lbRetorno;
        }
        
        /// <summary>
        /// A column is left out when its _SelectionColumn reads true or its _Filtrar reads false. A
        /// column type lacking either property does not lose the filter through it.
        /// </summary>
        private bool ColumnaConFiltro(object column)
        {
			bool columnavisible = true;
            bool filtrar = true;
            PropertyInfo property = column.GetType().GetProperty("_SelectionColumn",
                BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (property != null)
            {
                columnavisible =  !Convert.ToBoolean(property.GetValue(column));
            }
            property = column.GetType().GetProperty("_Filtrar",
                BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (property != null)
            {
                filtrar =  Convert.ToBoolean(property.GetValue(column));
            }
            
            return columnavisible && filtrar;
        }
        
        /// <summary>
        /// Sets the header image and left alignment through reflection, only for filterable
        /// columns. A DataTable source also needs the DataPropertyName in the table.
        /// </summary>
        private void _SetColumnFilterImage(dynamic column, Bitmap image)
        {
            PropertyInfo property = null;
            if (this.grid.DataSource is DataTable )
            {
                if ((this.grid.DataSource as DataTable).Columns.Contains(column.DataPropertyName))
                {
                    property = column.GetType().GetProperty("_ColumnHeaderImage",
                        BindingFlags.NonPublic | BindingFlags.Public |
                        BindingFlags.Instance);
                    if (property != null)
                    {
                        if (this.ColumnaConFiltro(column))
                        {
                            property.SetValue(column, image);
                            property = column.GetType().GetProperty("_ColumnHeaderImageAlign",
                                BindingFlags.NonPublic | BindingFlags.Public |
                                BindingFlags.Instance);
                            if (property != null)
                            {
                                property.SetValue(column, HorizontalAlignment.Left);
                            }
                        }
                    }
                }
            }
            else
            {
                property = column.GetType().GetProperty("_ColumnHeaderImage",
                    BindingFlags.NonPublic | BindingFlags.Public |
                    BindingFlags.Instance);

                if (property != null)
                {
                    if (this.ColumnaConFiltro(column))
                    {
                        property.SetValue(column, image);
                        property = column.GetType().GetProperty("_ColumnHeaderImageAlign",
                            BindingFlags.NonPublic | BindingFlags.Public |
                            BindingFlags.Instance);
                        if (property != null)
                        {
                            property.SetValue(column, HorizontalAlignment.Left);
                        }
                    }
                }
            }

            // property ends up null when the table lacks the column, when the type has no
            // _ColumnHeaderImage, or when an image was set but no align property exists. In each
            // of these cases the helper sets both members.
            if (property == null)
            {
                ExtensionesFUNCTIONS.__SetValue((DataGridViewColumn) column, "_ColumnHeaderImage", image);
                ExtensionesFUNCTIONS.__SetValue((DataGridViewColumn) column, "_ColumnHeaderImageAlign", HorizontalAlignment.Left);
            }
        }



        /// <summary>
        /// Applies every filter and resets the current column's saved selection before closing.
        /// Closing then still runs its restore step.
        /// </summary>
        private void EwbuttonAplicar_Click(object sender, EventArgs e)
        {
            this.AplicarFiltrosColumnas();

            this.frameFilters[this.nameFiltroColumna]._ResetFiltroSeleccioando();
            this.menuFiltroColumna.Close();
        }

        private void EwbuttonCancelar_Click(object sender, EventArgs e)
        {
            this.menuFiltroColumna.Close();
            
        }
        
        /// <summary>
        /// An Alt flag cancels the close once. Otherwise the current column's saved selection is
        /// restored, which needs an entry for nameFiltroColumna, and the sort mode is set back to
        /// Automatic if it was changed.
        /// </summary>
        private void MenuFiltroColumna_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (this.teclaaltsola)
            {
                this.teclaaltsola = false;
                e.Cancel = true;
            }
            else
            {
                this.frameFilters[this.nameFiltroColumna]._RestaurarFiltroSeleccioando();
                if (this.sortmodeAutomatic)
                {
                    this.grid.Columns[this.nameFiltroColumna].SortMode = DataGridViewColumnSortMode.Automatic;
                }
            }
        }

        private void MenuFiltroColumna_KeyDown(object sender, KeyEventArgs e)
        {
            // Sets the flag only when Alt is held and KeyValue is 0. Any other key clears it.
            if (e.Alt && e.KeyValue == 0)
            {
                this.teclaaltsola = true;
            }
            else
            {
                this.teclaaltsola = false;
            }

        }

        /// <summary>
        /// Any key pressed with Alt, in the menu or in a FrameFilter, keeps the next close from
        /// happening.
        /// </summary>
        private void MenuFiltroColumna_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.teclaaltsola = false;
            if (e.Alt )
            {
                this.teclaaltsola = true;
            }
        }

        private void FrameFilter__PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.teclaaltsola = false;
            if (e.Alt )
            {
                this.teclaaltsola = true;
            }
        }

        /// <summary>
        /// Empties the snapshot without removing the list, so isRowVisibleOnEntry then treats every
        /// row as visible.
        /// </summary>
        public void _LiberarMemoria()
        {
            if (this._lstNoVisibleRowsOnEntry != null)
            {
                this._lstNoVisibleRowsOnEntry.Clear();
            }
        }
        
        public void _BackupOrder()
        {
            if (this.grid.SortedColumn != null)
            {
                this.sortColumn = this.grid.SortedColumn.Name;
                // Any sort order other than ascending is stored as 2.
                this.sortOrder = this.grid.SortOrder == SortOrder.Ascending ? 1 : 2;
            }

            else
            {
                this.sortColumn = "";
                this.sortOrder = 0;
            }
        }

        public void _BackupFiltros()
        {
            // With no filters the earlier backup is kept untouched, rather than being cleared.
            if (this.frameFilters.Count == 0)
            {
                return;
            }

            this.frameFiltersBackup.Clear();
            foreach (KeyValuePair<string, FrameFilter> item in this.frameFilters)
            {
                FrameFilter vloFiltro = item.Value._Clonar();
                this.frameFiltersBackup.Add(item.Key, vloFiltro);
            }
        }

        public void _RestoreOrder()
        {
            if (!string.IsNullOrWhiteSpace(this.sortColumn))
            {
                // A stored 0 sorts ascending. The saved column name must still exist in the grid.
                int vlorden = this.sortOrder == 0 ? 1 : this.sortOrder;
                this.grid.Sort(this.grid.Columns[this.sortColumn],
                    vlorden == 1 ? ListSortDirection.Ascending : ListSortDirection.Descending);
            }
        }

        public void _RestoreFiltros()
        {
            if (this.frameFiltersBackup.Count == 0)
            {
                return;
            }

            this.frameFilters.Clear();
            foreach (KeyValuePair<string, FrameFilter> item in this.frameFiltersBackup)
            {
                // Each clone is hooked to the shared handlers and given the font, as the click
                // path does for new filters, and then all filters are applied together.
                FrameFilter vloFiltro = item.Value._Clonar();
                
                vloFiltro._EwcheckedlistboxValues_ItemCheck += this.FrameFilter__EwcheckedlistboxValues_ItemCheck;
                vloFiltro._PreviewKeyDown += this.FrameFilter__PreviewKeyDown;
                
                this.AplicarFuente(vloFiltro);
                this.frameFilters.Add(item.Key, vloFiltro);
            }

            this.AplicarFiltrosColumnas();
        }
        /// <summary>
        /// Clears every filter and reapplies. Without filters, a DataTable gets an empty RowFilter,
        /// other sources get their entry visibility back, and database mode raises _AplicarFiltros.
        /// </summary>
        public void _QuitarTodosFiltros()
        {
            this.frameFilters.Clear();
            this.AplicarFiltrosColumnas();
        }
    }
}
