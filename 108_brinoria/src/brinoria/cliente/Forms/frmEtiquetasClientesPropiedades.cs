/*
 * Collects customers into a grid of label rows and turns the selected rows into the data table of
 * a chosen label format for printing. Codes picked in the multi-select customer browser, by button
 * or by F4 on the code column, go into `_Clientes`. `_RecalcularDatos` turns each pending code
 * into an `EtiquetaImprimir` appended to `_lisCodigos`, rebinds the grid to a fresh copy of that
 * list and empties `_Clientes`. The address and contact browsers write their choice into cells of
 * the current row. Before printing, `btImprimir1__Click_Before` fills a clone of the format's
 * table with blank and per-label rows, and `btImprimir1_Click` prints it. Browser events are wired
 * in `OnLoad`; grid columns and the remaining handlers are set up in the `Shown` handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.cliente.Clases;
using static brinoria.cliente.Clases.EtiquetasCliente;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.reports;

namespace brinoria.cliente.Forms
{
    public partial class frmEtiquetasClientes : FormSalir
    {
        /// <summary>
        /// Label format taken from `ucEtiquetasCliente` each time printing starts.
        /// `btImprimir1__Click_Before` sets it, or sets it to null when no format is selected, and
        /// `btImprimir1_Click` prints through it only when it is not null.
        /// </summary>
        private EtiquetasCliente.EtiquetaCliente _oEtiquetaCliente;
        private EtiquetasCliente _negocio = null;
        public object _Documento = null;
        private bool _lTrabajaConEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
        private string _cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private ewMascara loMascaraCajas = new ewMascara(EW_GLOBAL._GetMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_mascaracajas));
        private ewMascara loMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_granunidades));
        private ewMascara loMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        private bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private bool _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
        private bool _lLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        /// <summary>
        /// Master list of grid rows. The grid is bound to `ToList()` copies, so a change to this
        /// list only shows after `DataSource` is reassigned, which every handler that edits it
        /// does. The grid row order matches this list, and the delete and new-row handlers rely on
        /// that.
        /// </summary>
        public BindingList<EtiquetaImprimir> _lisCodigos = new BindingList<EtiquetaImprimir>();
        /// <summary>
        /// Pending customer codes waiting to be turned into rows. Both browser handlers store 0 as
        /// the value, and `_RecalcularDatos` passes it as the second `EtiquetaImprimir` argument.
        /// `Add` throws on a key already present, but the dictionary is emptied after each
        /// recalculation.
        /// </summary>
        public Dictionary<string, int> _Clientes = new Dictionary<string, int>(); //Lista de clientes y numero de etiquetas correspondientes.
        private string[] lcMensajeBoton = new string[] { "De&seleccionar todos", "&Seleccionar todos" };
        #region B-2. Botones
        /// <summary>
        /// Customer browser used both by the form's browse button and as the F4 browser of the
        /// `Cliente` grid column (see `Init_grid`).
        /// </summary>
        private botones.btBrowCliente _btBrowCliente = new botones.btBrowCliente();
        private botones.btManteClientes _btManteCliente = new botones.btManteClientes();
        #endregion

        public frmEtiquetasClientes()
        {
            InitializeComponent();
            _negocio = new EtiquetasCliente();
            // Multiple selection lets one browse fill `_Codigo_List` with several codes, and each
            // becomes a row.
            this._btBrowCliente._Seleccion_Multiple = true;
        }
        #region L. Load
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only the browser and key events are hooked here; the grid columns do not exist until
            // the `Shown` handler runs `Init_grid`.
            _SuscripcionEventos();
        }
        #endregion
        #region E. Eventos
        private void _SuscripcionEventos()
        {
            grdClientes._Grid.CellContentClick += _Grid_CellContentClick;
            grdClientes._Grid.KeyDown += _Grid_KeyDown;
            grdClientes._F4_AfterClick += GrdClientes__F4_AfterClick;
            _btBrowCliente._Click_After += _btBrowCliente__Click_After;
        }

        /// <summary>
        /// Runs after F4 on the `Cliente` column. Each chosen key is queued with a count of 0, then
        /// all of them are turned into rows at once. Clearing `_Codigo_List` afterwards keeps the
        /// next browse from adding these codes again as duplicate rows.
        /// </summary>
        private void GrdClientes__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
        {
            if (toBrowser._Codigo_List != null && toBrowser._Codigo_List.Count > 0)
            {
                foreach (var district in toBrowser._Codigo_List.Keys)
                {
                    _Clientes.Add(district, 0);
                }
                _RecalcularDatos();
                toBrowser._Codigo_List.Clear();
            }
        }
        /// <summary>
        /// Same flow as the F4 handler, for the browse button: queue the codes, rebuild the rows,
        /// then clear the browser's list.
        /// </summary>
        private void _btBrowCliente__Click_After(bool tlAceptar)
        {
            if (_btBrowCliente._Codigo_List != null && _btBrowCliente._Codigo_List.Count > 0)
            {
                foreach (var district in _btBrowCliente._Codigo_List.Keys)
                {
                    _Clientes.Add(district, 0);
                }
                _RecalcularDatos();
                _btBrowCliente._Codigo_List.Clear();
            }
        }
        /// <summary>
        /// F4 or the keypad plus key opens the address browser on the `Direccion` or `SelDireccion`
        /// column, and the contact browser on the `Contacto` or `SelContacto` column. Each browser
        /// opens for the customer code of the current row, and only while the matching data column
        /// is not read-only.
        /// </summary>
        private void _Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.Add)
            {
                if ((grdClientes._Grid.Columns["Direccion"] != null && grdClientes._Grid.Columns["Direccion"].Index == grdClientes._CurrentCel.ColumnIndex) || (grdClientes._Grid.Columns["SelDireccion"] != null && grdClientes._Grid.Columns["SelDireccion"].Index == grdClientes._CurrentCel.ColumnIndex))
                {
                    if (!grdClientes._Grid.Columns["Direccion"].ReadOnly) mostrarBrowserDireccion(grdClientes._Grid.Rows[grdClientes._Grid.CurrentCell.RowIndex].Cells["Cliente"].Value.ToString());
                }
                if ((grdClientes._Grid.Columns["Contacto"] != null && grdClientes._Grid.Columns["Contacto"].Index == grdClientes._CurrentCel.ColumnIndex) || (grdClientes._Grid.Columns["SelContacto"] != null && grdClientes._Grid.Columns["SelContacto"].Index == grdClientes._CurrentCel.ColumnIndex))
                {
                    if (!grdClientes._Grid.Columns["Contacto"].ReadOnly) mostrarBrowserContacto(grdClientes._Grid.Rows[grdClientes._Grid.CurrentCell.RowIndex].Cells["Cliente"].Value.ToString());
                }
            }
        }
        private void _Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row, so clicks on column headers never open a
            // browser.
            if (e.RowIndex >= 0)
            {
                if (grdClientes._Grid.Columns["SelDireccion"] != null && grdClientes._Grid.Columns["SelDireccion"].Index == e.ColumnIndex && !grdClientes._Grid.Columns["SelDireccion"].ReadOnly) //Mostrar Browser de Direcciones EW
                {
                    mostrarBrowserDireccion(grdClientes._Grid.Rows[grdClientes._Grid.CurrentCell.RowIndex].Cells["Cliente"].Value.ToString());
                }
                if (grdClientes._Grid.Columns["SelContacto"] != null && grdClientes._Grid.Columns["SelContacto"].Index == grdClientes._CurrentCel.ColumnIndex && !grdClientes._Grid.Columns["SelContacto"].ReadOnly) //Mostrar Browser de Contactos EW
                {
                    mostrarBrowserContacto(grdClientes._Grid.Rows[grdClientes._Grid.CurrentCell.RowIndex].Cells["Cliente"].Value.ToString());
                }
            }
        }

        /// <summary>
        /// Loads the customer's contacts into a single-select browser keyed by the hidden `Linea`
        /// column. The returned key is used in `DataTable.Select` to find the chosen row, and its
        /// `persona` goes into the `Contacto` cell. Cancelling leaves `_Codigo` blank and nothing
        /// changes. The method returns true in every case.
        /// </summary>
        private bool mostrarBrowserContacto(string tcCodigo)
        {
            DataTable dtDatos = _negocio._GetContactos(tcCodigo);
            botones.btBrowser loBrowser = new botones.btBrowser
            {
                _Titulo = "Selección de contactos de cliente",
                _DatatablePersonalizado = dtDatos,
                _Campo_Predet = "Persona",
                _Campos = "Tipo,Persona,Cargo,Telefono,Observa,Email",
                _Campos_No_Visibles = "Linea,Tipo_Con",
                _Clave = "Linea",
                _Condicion = "",
                _Titulos_Campos = "Tipo,Persona,Cargo,Teléfono,Observaciones,Email",
                _Seleccion_Multiple = false
            };
            loBrowser.PerformClick();
            if (!string.IsNullOrWhiteSpace(loBrowser._Codigo))
            {
                //Mostramos la persona de ese contacto
                DataRow[] laFilasMostrar = dtDatos.Select("linea = " + loBrowser._Codigo);
                // The row index is captured before rebinding, because reassigning `DataSource`
                // rebuilds the rows; it is used afterwards to put focus and scrolling back on the
                // edited row.
                int lnRow = grdClientes._Grid.CurrentRow.Index;
                if (laFilasMostrar.Length > 0)
                {
                    grdClientes._Grid.Rows[lnRow].Cells["Contacto"].Value = laFilasMostrar[0]["persona"];
                    grdClientes._Grid.SuspendLayout();
                    grdClientes._Grid.DataSource = _lisCodigos.ToList();
                    grdClientes._Grid.ResumeLayout();
                }
                grdClientes._Grid.CurrentCell = grdClientes._Grid.Rows[lnRow].Cells["Contacto"];
                grdClientes._Grid.FirstDisplayedScrollingRowIndex = lnRow;
            }
            return true;
        }
        /// <summary>
        /// Works like `mostrarBrowserContacto`, but writes four cells from the chosen address row:
        /// `direccion`, `codpos`, `poblacion` and `provincia` go into `Direccion`, `Postal`,
        /// `Poblacion` and `Provincia`.
        /// </summary>
        private bool mostrarBrowserDireccion(string tcCodigo)
        {
            DataTable dtDatos = _negocio._GetDirecciones(tcCodigo);
            botones.btBrowser loBrowser = new botones.btBrowser
            {
                _Titulo = "Selección de direcciones de cliente",
                _DatatablePersonalizado = dtDatos,
                _Campo_Predet = "Direccion",
                _Campos = "Tipo,Direccion,Codpos,Poblacion,Provincia,Telefono,Fax",
                _Campos_No_Visibles = "Linea,Tipo_Dir",
                _Clave = "Linea",
                _Condicion = "",
                _Titulos_Campos = "Tipo,Dirección,C.Postal,Población,Provincia,Teléfono,Fax",
                _Seleccion_Multiple = false
            }; ;
            loBrowser.PerformClick();
            if (!string.IsNullOrWhiteSpace(loBrowser._Codigo))
            {
                //Mostramos la Descripción de esa dirección
                DataRow[] laFilasMostrar = dtDatos.Select("linea = " + loBrowser._Codigo);
                int lnRow = grdClientes._Grid.CurrentRow.Index;
                if (laFilasMostrar.Length > 0)
                {
                    grdClientes._Grid.Rows[lnRow].Cells["Direccion"].Value = laFilasMostrar[0]["direccion"];
                    grdClientes._Grid.Rows[lnRow].Cells["Postal"].Value = laFilasMostrar[0]["codpos"];
                    grdClientes._Grid.Rows[lnRow].Cells["Poblacion"].Value = laFilasMostrar[0]["poblacion"];
                    grdClientes._Grid.Rows[lnRow].Cells["Provincia"].Value = laFilasMostrar[0]["provincia"];
                    grdClientes._Grid.SuspendLayout();
                    grdClientes._Grid.DataSource = _lisCodigos.ToList();
                    grdClientes._Grid.ResumeLayout();
                }
                grdClientes._Grid.CurrentCell = grdClientes._Grid.Rows[lnRow].Cells["Direccion"];
                grdClientes._Grid.FirstDisplayedScrollingRowIndex = lnRow;
            }
            return true;
        }
        #endregion
        #region Shown
        /// <summary>
        /// The panels and the print and exit buttons are disabled while the label formats load and
        /// the grid is built. `Application.DoEvents` repaints the form between steps. Everything is
        /// re-enabled once `Init_grid` has bound the first data.
        /// </summary>
        private void frmEtiquetasClientes_Shown(object sender, EventArgs e)
        {
            this.ewFlowLayoutPanelPrincipal.Enabled = false;
            this._oStatusLabel.Text = "";
            this._oProgressBar.Visible = false;
            Application.DoEvents();
            btImprimir1.Image = images.Properties.Resources.doc_print;
            ucEtiquetasCliente._Load();
            grdClientes._DataSource_Row_New_Event += this.mantegridLinies__DataSource_Row_New_Event;
            grdClientes._DataSource_Row_Delete_Event += this.mantegridLinies__DataSource_Row_Delete_Event;
            grdClientes._Grid.CellBeginEdit += this._Grid_CellBeginEdit;
            grdClientes._Grid.CellEndEdit += this._Grid_CellEndEdit;
            grdClientes._Grid.CellValidated += this._Grid_CellValidated;
            btImprimir1._Click_Before += this.btImprimir1__Click_Before;
            btImprimir1.Click += btImprimir1_Click;
            this.ewPanelTituloEtiquetasCliente.Enabled = false;
            this.ewPanelTituloOpciones.Enabled = false;
            this.btImprimir1.Enabled = false;
            this.btSalir1.Enabled = false;
            Application.DoEvents();
            Init_grid();
            this.ewPanelTituloEtiquetasCliente.Enabled = true;
            this.ewPanelTituloOpciones.Enabled = true;
            this.btImprimir1.Enabled = true;
            this.btSalir1.Enabled = true;
            Application.DoEvents();
            this.ewFlowLayoutPanelPrincipal.Enabled = true;
        }

        private void _Grid_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            var currentCell = ((ewgrid)sender).CurrentCell;
        }

        /// <summary>
        /// Builds every column by code, with `DataPropertyName` linking each one to an
        /// `EtiquetaImprimir` property. Apart from the two image columns, every column is added
        /// before the first binding.
        /// </summary>
        private void Init_grid()
        {
            grdClientes._Grid.EditMode = DataGridViewEditMode.EditOnEnter;
            grdClientes._MostrarBrowMante = true;
            grdClientes.BorderStyle = BorderStyle.None;
            //Column de selección
            using (var check = new ewDataGridViewCheckBoxColumn())
            {
                check.Name = "Sel";
                check.HeaderText = " ";
                check.ValueType = typeof(bool);
                check.DataPropertyName = "_Sel";
                check._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                check._SelectionColumn = true;
                check.SortMode = DataGridViewColumnSortMode.NotSortable;
                check.Width = 40;
                check._NoMover = true;
                check.Tag = "checked";
                check.Resizable = DataGridViewTriState.False;
                check.DefaultCellStyle.Font = new Font("Segoe UI", 9.5f);
                grdClientes._Grid.Columns.Add(check);
            }
            //-------
            //Column de Cliente
            using (var txt = new ewDataGridViewTextBoxColumn())
            {
                txt.Name = "Cliente";
                txt.HeaderText = "Código";
                txt.ValueType = typeof(string);
                txt.DataPropertyName = "_Codigo";
                txt.SortMode = DataGridViewColumnSortMode.NotSortable;
                txt.Width = 80;
                grdClientes._Grid.Columns.Add(txt);
                // F4 on the code column opens `_btBrowCliente`, whose result comes back through
                // `GrdClientes__F4_AfterClick`; F5 opens the customer maintenance button.
                grdClientes._TeclaF4("Cliente", _btBrowCliente);
                grdClientes._TeclaF5("Cliente", _btManteCliente);
            }
            //-------
            //Column de Definición
            using (var txt = new ewDataGridViewTextBoxColumn())
            {
                txt.Name = "Definicion";
                txt.HeaderText = "Definición";
                txt.ValueType = typeof(string);
                txt.DataPropertyName = "_Nombre";
                txt.SortMode = DataGridViewColumnSortMode.NotSortable;
                txt.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                txt.MinimumWidth = 150;
                txt.ReadOnly = true;
                grdClientes._Grid.Columns.Add(txt);
            }
            //-------
            //Column de Dirección
            using (var txt = new ewDataGridViewTextBoxColumn())
            {
                txt.Name = "Direccion";
                txt.HeaderText = "Dirección";
                txt.ValueType = typeof(string);
                txt.DataPropertyName = "_Direccion";
                txt.SortMode = DataGridViewColumnSortMode.NotSortable;
                txt.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                txt.MinimumWidth = 150;
                txt.ReadOnly = true;
                grdClientes._Grid.Columns.Add(txt);
            }
            // Column para mostrar browser de direcciones
            _AddColumnButon(images.Properties.Resources.search_16, "SelDireccion", "Seleccionar dirección");
            //-------
            //Column de C.Postal
            using (var txt = new ewDataGridViewTextBoxColumn())
            {
                txt.Name = "Postal";
                txt.HeaderText = "C.Postal";
                txt.ValueType = typeof(string);
                txt.DataPropertyName = "_Postal";
                txt.SortMode = DataGridViewColumnSortMode.NotSortable;
                txt.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                txt.MinimumWidth = 50;
                txt.ReadOnly = true;
                grdClientes._Grid.Columns.Add(txt);
            }
            //-------
            //Column de Población
            using (var txt = new ewDataGridViewTextBoxColumn())
            {
                txt.Name = "Poblacion";
                txt.HeaderText = "Población";
                txt.ValueType = typeof(string);
                txt.DataPropertyName = "_Poblacion";
                txt.SortMode = DataGridViewColumnSortMode.NotSortable;
                txt.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                txt.MinimumWidth = 150;
                txt.ReadOnly = true;
                grdClientes._Grid.Columns.Add(txt);
            }
            //-------
            //Column de Provincia
            using (var txt = new ewDataGridViewTextBoxColumn())
            {
                txt.Name = "Provincia";
                txt.HeaderText = "Provincia";
                txt.ValueType = typeof(string);
                txt.DataPropertyName = "_Provincia";
                txt.SortMode = DataGridViewColumnSortMode.NotSortable;
                txt.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                txt.MinimumWidth = 100;
                txt.ReadOnly = true;
                grdClientes._Grid.Columns.Add(txt);
            }
            //Column de Contacto
            using (var txt = new ewDataGridViewTextBoxColumn())
            {
                txt.Name = "Contacto";
                txt.HeaderText = "Contacto";
                txt.ValueType = typeof(string);
                txt.DataPropertyName = "_Contacto";
                txt.SortMode = DataGridViewColumnSortMode.NotSortable;
                txt.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                txt.MinimumWidth = 150;
                txt.ReadOnly = true;
                grdClientes._Grid.Columns.Add(txt);
            }
            // Column para mostrar browser de contactos
            _AddColumnButon(images.Properties.Resources.search_16, "SelContacto", "Seleccionar contacto");
            //Column de Etiquetas
            using (var txt = new DataGridViewNumericUpDownColumn())
            {
                txt.Name = "Etiquetas";
                txt.HeaderText = "Nº Etiquetas";
                txt.ValueType = typeof(int);
                // The label count per row is limited to 0–999 by the up-down column.
                txt.Maximum = 999;
                txt.DataPropertyName = "_Etiquetas";
                txt.SortMode = DataGridViewColumnSortMode.NotSortable;
                txt.Width = 90;
                txt.ToolTipText = "Número de etiquetas";
                txt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grdClientes._Grid.Columns.Add(txt);
            }
            // Must be set before the first `DataSource` assignment in `_RecalcularDatos`.
            // Otherwise the grid would generate its own columns for the properties of
            // `EtiquetaImprimir`.
            grdClientes._Grid.AutoGenerateColumns = false;
            // With `_Clientes` still empty, this only binds the current list and then marks every
            // row as selected.
            _RecalcularDatos(true);
        }
        /// <summary>
        /// Calcula valores desde lista de Clientes y la volca al grid
        /// </summary>
        /// <param name="tbInicial"></param>
        private void _RecalcularDatos(bool tbInicial = false)
        {
            this._oProgressBar.Visible = true;
            this._oProgressBar.Minimum = 0;
            this._oProgressBar.Maximum = _Clientes.Count;
            this._oProgressBar.Value = 0;
            this._oStatusLabel.Text = "Cargando clientes ...";
            foreach (var cliente in _Clientes)
            {
                //Elimino el último registro si hacemos intro y no esta informado
                if (_lisCodigos.Count > 0 && string.IsNullOrWhiteSpace(_lisCodigos[_lisCodigos.Count - 1]._Codigo))
                {
                    _lisCodigos.RemoveAt(_lisCodigos.Count - 1);
                }
                _lisCodigos.Add(new EtiquetaImprimir(new Cliente(cliente.Key), cliente.Value, 1));
                this._oProgressBar.Value++;
                Application.DoEvents();
            }
            this._oStatusLabel.Text = "";
            this._oProgressBar.Visible = false;
            Application.DoEvents();
            grdClientes._Grid.DataSource = _lisCodigos.ToList();
            _Clientes.Clear();
            _RecalcularGrid(tbInicial);
        }
        /// <summary>
        /// Adds a narrow, non-filterable image column that acts as a button.
        /// `_Grid_CellContentClick` and `_Grid_KeyDown` recognise it by `tcName`.
        /// </summary>
        private void _AddColumnButon(Image toImage, string tcName, string tcTooltip = "")
        {
            var lcImageButton = new ewDataGridViewImageColumn { Image = toImage, HeaderText = "", Name = tcName, ToolTipText = tcTooltip, _Filtrar = false, Width = 25, MinimumWidth = 25, AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,   };           
            grdClientes._Grid.Columns.Add(lcImageButton);
        }

        /// <summary>
        /// On the first call (`tbInicial`) every row is marked as selected, with a progress
        /// display. On later calls each `Sel` cell is reloaded from the `_Sel` of its bound item,
        /// so the check marks survive the rebinding done in `_RecalcularDatos`.
        /// </summary>
        private void _RecalcularGrid(bool tbInicial = false)
        {
            if (tbInicial)
            {
                this._oStatusLabel.Text = "Inicializando registros ...";
                this._oProgressBar.Visible = true;
                this._oProgressBar.Minimum = 0;
                this._oProgressBar.Maximum = grdClientes._Grid.Rows.Count;
                this._oProgressBar.Value = 0;
                Application.DoEvents();
            }
            foreach (DataGridViewRow dr in grdClientes._Grid.Rows)
            {
                if (tbInicial)
                {
                    //Init
                    dr.Cells["Sel"].Value = true;
                }
                else
                {
                    //Recalcular
                    dr.Cells["Sel"].Value = ((EtiquetaImprimir)dr.DataBoundItem)._Sel;
                }
                var lcCliente = (dr.Cells["cliente"].Value != null) ? Convert.ToString(dr.Cells["cliente"].Value) : "";
            }
            if (tbInicial)
            {
                this._oProgressBar.Visible = false;
                this._oStatusLabel.Text = "";
                Application.DoEvents();
            }
        }

        #region Cell
        /// <summary>
        /// Saves the code the row had before editing in the cell's `Tag`, so `_Grid_CellEndEdit`
        /// can tell whether it changed and restore it if needed.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell currentCell = ((ewgrid)sender).CurrentCell;

            // Si estamos modificando una celda que sea de cabecera, guardamos el valor actual
            if (currentCell.OwningColumn.Name == grdClientes._Grid.Columns["Cliente"].Name)
            {
                currentCell.Tag = ((dynamic)currentCell.OwningRow.DataBoundItem)._Codigo;
            }
        }
        /// <summary>
        /// Both the typed code and the saved one go through `_Punto_Por_Ceros` before they are
        /// compared. When they differ, the customer is looked up: if it exists, its stored
        /// `_Codigo` replaces what was typed; if not, a warning is shown and the previous code is
        /// put back. An unchanged code causes no lookup.
        /// </summary>
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell currentCell = ((ewgrid)sender).CurrentCell;
            if (currentCell.OwningColumn.Name == "Cliente")
            {
                var cliente = string.Empty;
                if (currentCell.Value != null) cliente = currentCell.Value.ToString();
                cliente = FUNCTIONS._Punto_Por_Ceros(cliente, 0);
                var antClienteCodigo = string.Empty;
                if (currentCell.Tag != null) antClienteCodigo = currentCell.Tag.ToString();
                antClienteCodigo = FUNCTIONS._Punto_Por_Ceros(antClienteCodigo, 0);
                if (cliente != antClienteCodigo)
                {
                    var lcli = new Cliente(cliente);
                    if (lcli._Existe_Registro())
                    {
                        currentCell.Value = lcli._Codigo;
                    }
                    else
                    {
                        _MessageBox("El cliente no existe", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        currentCell.Value = antClienteCodigo;
                        return;
                    }
                }
            }
        }
        #endregion

        #region Row
        /// <summary>
        /// Asks for confirmation, with No as the default button. On Yes it removes the list item at
        /// the grid's current row index, which is valid because the grid is bound to a copy of
        /// `_lisCodigos` in the same order, and then rebinds.
        /// </summary>
        private void mantegridLinies__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (grdClientes._Grid.RowCount == 0)
                return;
            DialogResult ldBorrar = _MessageBox("¿Seguro que desea borrar la línea seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
            if (ldBorrar == System.Windows.Forms.DialogResult.Yes)
            {
                _lisCodigos.RemoveAt(grdClientes._Grid.CurrentRow.Index);
                grdClientes._Grid.DataSource = _lisCodigos.ToList();
            }
        }

        /// <summary>
        /// Adds a blank row only when the list is empty or its last row already has a code, so
        /// there is never more than one trailing blank row. `_RecalcularDatos` removes that row
        /// again when customers are added.
        /// </summary>
        private void mantegridLinies__DataSource_Row_New_Event(int tnInsertLinea)
        {
            //Guard Clause
            if (_lisCodigos == null)
                return;
            // The last row is read at `grdClientes._Grid.RowCount - 1`, which relies on the grid
            // showing exactly one row per item of `_lisCodigos`.
            if (_lisCodigos.Count() == 0 || !string.IsNullOrWhiteSpace(_lisCodigos[grdClientes._Grid.RowCount - 1]._Codigo))
            {
                var lcli = new Cliente();
                _lisCodigos.Add(new EtiquetaImprimir(lcli, 0, 1));
                grdClientes._Grid.DataSource = _lisCodigos.ToList();
            }
        }

        #endregion
        #endregion
        //F. FUNCIONES
        #region F. FUNCIONES
        private void btImprimir1__Click_Before(ref bool tlOk)
        {
            var reports = new DataTable();
            _oEtiquetaCliente = ucEtiquetasCliente._EtiquetaSeleccionada;
            if (_oEtiquetaCliente != null)
            {
                reports = _oEtiquetaCliente._DataTable.Clone();
            }
            else
            {
                _MessageBox("Debe seleccionar un formato de etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                tlOk = false;
                return;
            }
            // The flag makes the blank rows be written once, while the first grid row is handled,
            // so they come before every label. With an empty grid no blank rows are written.
            bool lStaminaZero = false;
            foreach (DataGridViewRow dr in grdClientes._Grid.Rows)
            {
                var loCli = (EtiquetaImprimir)dr.DataBoundItem;
                if (ewnumEtiSaltar.Value > 0 && !lStaminaZero)
                {
                    //Generamos Lineas en blanco
                    lStaminaZero = true;
                    // Runs from 1 up to the spinner value inclusive, so a value of 2 writes
                    // exactly two blank rows.
                    for (int i = 1; i < ewnumEtiSaltar.Value + 1; i++)
                    {
                        DataRow drLiniSalto = reports.NewRow();
                        drLiniSalto["codigo"] = "";
                        drLiniSalto["definicion"] = "";
                        drLiniSalto["direccion"] = "";
                        drLiniSalto["postal"] = "";
                        drLiniSalto["poblacion"] = "";
                        drLiniSalto["provincia"] = "";
                        drLiniSalto["contacto"] = "";
                        reports.Rows.Add(drLiniSalto);
                    }
                }
                // A row gets labels only if it is checked and its count is above zero; rows with a
                // count of 0 are skipped even when selected.
                if (Convert.ToBoolean(dr.Cells["Sel"].Value) && Convert.ToInt32(dr.Cells["Etiquetas"].Value) > 0)
                {
                    DataRow r = reports.NewRow();
                    r["codigo"] = dr.Cells["Cliente"].Value.ToString();
                    r["definicion"] = dr.Cells["Definicion"].Value.ToString();
                    r["direccion"] = dr.Cells["Direccion"].Value.ToString();
                    r["postal"] = dr.Cells["Postal"].Value.ToString();
                    r["poblacion"] = dr.Cells["Poblacion"].Value.ToString();
                    r["provincia"] = dr.Cells["Provincia"].Value.ToString();
                    r["contacto"] = dr.Cells["Contacto"].Value.ToString();
                    reports.Rows.Add(r);
                    //Inccluimos en la matrix de impresión las lineas con más de una etiqueta 
                    if (Convert.ToInt32(dr.Cells["Etiquetas"].Value) > 1 && chkUnaEtiqueta.Checked == false)
                    {
                        // Starts at 1 because the first copy was already added above, so a count
                        // of n gives n identical rows in total.
                        for (int i = 1; i < Convert.ToInt32(dr.Cells["Etiquetas"].Value); i++)
                        {
                            DataRow r2 = reports.NewRow();
                            r2.ItemArray = r.ItemArray.Clone() as object[];
                            reports.Rows.Add(r2);
                        }
                    }
                }
            }
            // The format's table is replaced with the new rows, so every print rebuilds it from
            // the grid. `tlOk` is set to false even on this path; the actual printing is done in
            // `btImprimir1_Click` through `_oEtiquetaCliente`.
            _oEtiquetaCliente._DataTable = reports;
            tlOk = false;
        }


        #endregion

        protected virtual internal void _Configurar_Columnas()
        {
        }
        #region Button Click Events

        public void btImprimir1_Click(object sender, EventArgs e)
        {
            // Relies on `btImprimir1__Click_Before` having run first for this click; when no
            // format was selected there, the field is null and nothing is printed.
            if (_oEtiquetaCliente != null) _oEtiquetaCliente._Print();
        }
        #endregion
    }
}
