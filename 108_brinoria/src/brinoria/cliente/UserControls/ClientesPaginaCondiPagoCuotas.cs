/*
 * Lets the user edit a client's fees (cuotas) in a grid, and tick the months each fee is charged
 * in using twelve month checkboxes. The grid is attached to the client's related-fee collection
 * (_TRelCuotas) only when that collection has no grid yet. Entering a row makes its fee the
 * current item, loads its months if none are held, and ticks the matching boxes. Ticking or
 * unticking a box adds or removes that month on the current fee. The _lOperacionesLoad flag
 * suppresses this while the page sets the boxes itself. When the host form is named
 * "frmCuentasContables", _Binding rebuilds the grid control before attaching it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace brinoria.cliente.UserControls {
    public class ClientesPaginaCondiPagoCuotas : PaginaManteBase, brinoria.interficies.ITabMante {
        #region PROPIEDADES

        /// <summary>
        /// Casts the base's _ewMante, set in the constructor, to Cliente; a different ewMante
        /// subtype makes every member that uses it throw InvalidCastException.
        /// </summary>
        public Cliente _oCliente {
            get { return (Cliente)this._ewMante; }
        }

        public string _Cliente {
            get { return _ewMante._Codigo; }
        }

        /// <summary>
        /// True only when a host form was passed and its Name is exactly "frmCuentasContables";
        /// this selects the grid-rebuilding path in _Binding.
        /// </summary>
        public bool _FromCuentasContables {
            get { return _oForm != null && _oForm.Name == "frmCuentasContables"; }
        }

        /// <summary>
        /// The setter shows or hides the client panel as well as storing the flag;
        /// constructorVarios hides the panel directly without going through this setter.
        /// </summary>
        public bool _ClienteVisible {
            get { return this._lClienteVisible; }
            set {
                this._lClienteVisible = value;
                this._oPanelCliente.Visible = value;
            }
        }

        public Mantegrid _Grid {
            get { return _oGridCuotas; }
            set { _oGridCuotas = value; }
        }

        /// <summary>
        /// Reads and writes the current item of the client's fee collection; assigning null is
        /// ignored and leaves the current item as it was.
        /// </summary>
        public Cuotas.Cuota _CurrentCuota {
            get { return this._oCliente._TRelCuotas._CurrentItem; }
            set {
                if (value != null) {
                    this._oCliente._TRelCuotas._CurrentItem = value;
                }
            }
        }

        #endregion
        #region EVENTOS

        public ClientesPaginaCondiPagoCuotas() {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: handlers are wired first, then _ewMante and _oForm are stored, and
        /// constructorVarios runs last because it reads _oCliente; in the designer the whole
        /// runtime setup is skipped.
        /// </summary>
        public ClientesPaginaCondiPagoCuotas(ewMante toCliente, FormBase loForm = null) {
            InitializeComponent();
            if (!this.DesignMode) {
                eventosControles();
                this._ewMante = toCliente;
                this._oForm = loForm;
                this.constructorVarios();
            }
        }

        /// <summary>
        /// The month dictionary is built before anything else can tick boxes. The grid is attached
        /// to the fee collection and its columns sized only if the collection has no grid yet;
        /// otherwise this page's grid stays unbound and unconfigured.
        /// </summary>
        private void constructorVarios() {
            this.montarDiccionarioCheckBoxes();
            this._oPanelCliente.Visible = false;
            _oGridCuotas._Texto_Borrar_Registro = "¿ Desea borrar el registro de cuota ?";
            this._oGridCuotas._RecuadroVisible = false;

            var toCuotas = this._oCliente._TRelCuotas;
            if (toCuotas._Grid == null) {
                toCuotas._Grid = this._Grid;
                this.configurarGrid();
            }
        }
        protected override void eventosControles() {
            this._otxtCliente._Codigo_Cambiado += this._otxtCliente__Codigo_Cambiado;
            this.eventosGridCuotas();
        }

        /// <summary>
        /// Subscribes to every grid event this page reacts to; recrearMantegridCuotas calls it
        /// again because handlers on the replaced grid do not carry over to the new instance.
        /// </summary>
        private void eventosGridCuotas() {
            _oGridCuotas._RowChange += _oGridCuotas__RowChange;
            _oGridCuotas._Grid._Event_CalendarCell_a_Null += _Grid__Event_CalendarCell_a_Null;
            _oGridCuotas._KeyPress += this._oGridCuotas__KeyPress;
            _oGridCuotas._DataSource_Row_New_Event += this._oGridCuotas__DataSource_Row_New_Event;
            _oGridCuotas._Grid.RowValidated += _Grid_RowValidated;
            _oGridCuotas._Grid.EditingControlShowing += this._Grid_EditingControlShowing;
        }

        /// <summary>
        /// Auto-size is turned off first so the fixed pixel widths below are kept; each listed
        /// column name must exist in the grid, or the indexer yields null and the Width assignment
        /// throws.
        /// </summary>
        private void configurarGrid() {
            foreach (DataGridViewColumn loCol in _oGridCuotas._Grid.Columns) {
                loCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }

            this._oGridCuotas._Grid.Columns["_Concepto"].Width = 60;
            this._oGridCuotas._Grid.Columns["_NombreConcepto"].Width = 114;
            this._oGridCuotas._Grid.Columns["_Descripcion"].Width = 169;
            this._oGridCuotas._Grid.Columns["_ImporteDiv"].Width = 85;
            this._oGridCuotas._Grid.Columns["_FechaIni"].Width = 100;
            this._oGridCuotas._Grid.Columns["_FechaFin"].Width = 100;
            this._oGridCuotas._Grid.Columns["_Copias"].Width = 56;
            this._oGridCuotas._Grid.Columns["_TipoTexto"].Width = 107;
            this._oGridCuotas._Grid.Columns["_Csb19"].Width = 62;
            this._oGridCuotas._Grid.Columns["_Mandato"].Width = 250;

            this.mantegridAjustesColumnas(this._oGridCuotas);
        }

        /// <summary>
        /// Reloads the month boxes from the current fee, and does nothing when there is no current
        /// fee.
        /// </summary>
        private void _Refresh() {
            if (this._CurrentCuota != null)
                this.loadMensualidades(this._CurrentCuota._MensualidadesCuota);
        }

        /// <summary>
        /// Reselects the cell saved by guardarPosicionGrid, but only if the first row's fee belongs
        /// to the saved client and the saved row still exists. Example: saved client "C1", row 3,
        /// and a grid of 5 rows with "C1" in row 0 selects that cell; a grid of 3 rows selects
        /// nothing. On an empty grid both strings are empty, but RowCount 0 &gt; 0 fails, so
        /// nothing happens.
        /// </summary>
        private void restablecerPosicionEnGrid() {
            var ldgvRow = string.Empty;
            if (this._oGridCuotas != null && this._oGridCuotas._Grid.RowCount > 0) {
                var loConcepto = (Cuotas.Cuota)this._oGridCuotas._Grid.Rows[0].DataBoundItem;
                ldgvRow = loConcepto._Cliente;
            }

            if (this.currentCliente == ldgvRow && this._oGridCuotas._Grid.RowCount > this.currentRowIndex)
                this._oGridCuotas._Grid[this.currentColumnIndex, this.currentRowIndex].Selected = true;
        }

        /// <summary>
        /// Captures the current grid's layout, removes it from the panel, builds a fresh Mantegrid
        /// with the designer's settings, restores the layout and rewires the events.
        /// </summary>
        private void recrearMantegridCuotas() {
            var loUbicacion = this._Grid.Location;
            var loTamano = this._Grid.Size;
            var lnAnchor = this._Grid.Anchor;
            var lnDock = this._Grid.Dock;
            var loPadding = this._Grid.Padding;
            var loMargin = this._Grid.Margin;
            var lnAutoSizeMode = this._Grid.AutoSizeMode;
            var lnTabIndex = this._Grid.TabIndex;
            if (_oPanelCuotas.Controls.Contains(this._oGridCuotas)) {
                _oPanelCuotas.Controls.Remove(this._oGridCuotas);
            }
            // Assigning through _Grid replaces the _oGridCuotas field, so the Add on the next line
            // inserts the new instance, not the removed one.
            this._Grid = new Mantegrid();
            _oPanelCuotas.Controls.Add(this._oGridCuotas);

            this._Grid._Anadir_Location = new System.Drawing.Point(0, 0);
            this._Grid._Anadir_Text = "&Añadir";
            this._Grid._Anadir_Tooltip = "";
            this._Grid._Borrar_Location = new System.Drawing.Point(82, 221);
            this._Grid._Borrar_Text = "&Borrar";
            this._Grid._Borrar_Tooltip = "";
            this._Grid._CurrentCel = null;
            this._Grid._Insertar_Text = "Insertar";
            this._Grid._Insertar_Tooltip = "";
            this._Grid._InsertarConIntro = true;
            this._Grid._ManteTRel = null;
            this._Grid._MostrarBrowMante = false;
            // The new grid is read-only while the client is only displaying a record or waiting
            // for a code.
            this._Grid._ReadOnly = this._oCliente._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro ||
                this._oCliente._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo;
            this._Grid._RecuadroVisible = false;
            this._Grid._Tactil = false;
            this._Grid._Texto_Borrar_Registro = "¿Desea eliminar el registro de la cuota?";

            this._Grid.Location = loUbicacion;
            this._Grid.Size = loTamano;
            this._Grid.Margin = loMargin;
            this._Grid.Padding = loPadding;
            this._Grid.Anchor = lnAnchor;
            this._Grid.Dock = lnDock;
            this._Grid.Name = "_oGridCuotas";
            this._Grid.TabIndex = lnTabIndex;
            this._Grid.AutoSizeMode = lnAutoSizeMode;

            this.eventosGridCuotas();
        }

        /// <summary>
        /// Records the cell position only while the grid has focus and a fee is current, using that
        /// fee's client as the key for restablecerPosicionEnGrid.
        /// </summary>
        private void _Grid_RowValidated(object sender, DataGridViewCellEventArgs e) {
            if (sender != null && this._oGridCuotas._Grid.Focused && this._CurrentCuota != null) {
                this.guardarPosicionGrid(this._CurrentCuota._Cliente);
            }
        }

        /// <summary>
        /// After a row is inserted, the boxes follow whatever fee is now current, or are cleared
        /// when there is none.
        /// </summary>
        private void _oGridCuotas__DataSource_Row_New_Event(int tnInsertLinea) {
            if (this._CurrentCuota != null) {
                this.loadMensualidades(this._CurrentCuota._MensualidadesCuota);
            } else {
                this.resetMensualidades();
            }
        }

        /// <summary>
        /// In an editable grid, '.' or backspace (char 8) clears the cell in the _FechaFin column
        /// to null. With no current cell, the placeholder column has no name, so the check fails
        /// and nothing is cleared.
        /// </summary>
        private void _oGridCuotas__KeyPress(object sender, KeyPressEventArgs e) {
            if (!this._oGridCuotas._Grid.ReadOnly) {
                if (e.KeyChar == '.' || e.KeyChar == 8) {
                    var loColumna = new DataGridViewColumn();
                    if (this._oGridCuotas._Grid.CurrentCell != null) {
                        loColumna = this._oGridCuotas._Grid.CurrentCell.OwningColumn;
                    }

                    if (!object.Equals(loColumna, null) && loColumna.Name == "_FechaFin") {
                        this._oGridCuotas._Grid.CurrentCell.Value = null;
                    }
                }
            }
        }

        /// <summary>
        /// DataGridView reuses its combo editing control across cells, so the handler is removed
        /// before being added to keep exactly one subscription.
        /// </summary>
        private void _Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            if (sender == null) 
                return;

            if (e.Control is DataGridViewComboBoxEditingControl) {
                ((DataGridViewComboBoxEditingControl)e.Control).SelectedIndexChanged -= this.cuotasClientes_SelectedIndexChanged;
                ((DataGridViewComboBoxEditingControl)e.Control).SelectedIndexChanged += this.cuotasClientes_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Passes the combo's displayed text to _CambioDeTipoCuota; when that returns true, the
        /// fee's month set changed and the boxes are reloaded. A current fee is assumed to exist.
        /// </summary>
        private void cuotasClientes_SelectedIndexChanged(object sender, EventArgs e) {
            if (sender == null)
                return;

            var loCombo = sender as DataGridViewComboBoxEditingControl;
            if (this._CurrentCuota._CambioDeTipoCuota(Convert.ToString(loCombo.EditingControlFormattedValue))) {
                this.loadMensualidades(this._CurrentCuota._MensualidadesCuota);
            }
        }

        /// <summary>
        /// Supplies a default for an empty calendar cell: today, or the fee's start date when that
        /// date is later than today. A start date five days ahead yields the start date; one in the
        /// past yields today. The value is written back as text in EW_GLOBAL._CustomFormatDate,
        /// which assumes the sender is a DataGridViewTextBoxCell.
        /// </summary>
        private void _Grid__Event_CalendarCell_a_Null(object sender, ref DateTime tdData) {
            if (sender == null)
                return;

            tdData = DateTime.Today;

            if (this._CurrentCuota != null) {
                if (this._CurrentCuota._FechaIni.HasValue) {
                    tdData = DateTime.Compare(DateTime.Today, this._CurrentCuota._FechaIni.Value) > 0 ?
                        DateTime.Today : this._CurrentCuota._FechaIni.Value;
                }
            }

            ((DataGridViewTextBoxCell)sender).Value = tdData.ToString(EW_GLOBAL._CustomFormatDate);
        }

        /// <summary>
        /// Makes the row's fee current and loads its months with _Load(false) only when its list is
        /// empty. A fee with no months is therefore reloaded each time its row is entered before
        /// the boxes are ticked.
        /// </summary>
        private void _oGridCuotas__RowChange(DataGridViewRow tdgvCurrentRow) {
            if (tdgvCurrentRow == null)
                return;

            if (tdgvCurrentRow.DataBoundItem is Cuotas.Cuota) {
                this._CurrentCuota = (Cuotas.Cuota)tdgvCurrentRow.DataBoundItem;
                if (this._CurrentCuota._MensualidadesCuota.Count == 0)
                    this._CurrentCuota._Load(false);
                this.loadMensualidades(this._CurrentCuota._MensualidadesCuota);
            }
        }

        /// <summary>
        /// Stores the client plus the current cell's row and column, falling back to 0,0 when there
        /// is no current cell.
        /// </summary>
        private void guardarPosicionGrid(string tcCliente) {
            this.currentCliente = tcCliente;
            if (this._oGridCuotas != null && this._oGridCuotas._Grid.CurrentCell != null) {
                this.currentRowIndex = this._oGridCuotas._Grid.CurrentCell.RowIndex;
                this.currentColumnIndex = this._oGridCuotas._Grid.CurrentCell.ColumnIndex;
            } else {
                this.currentRowIndex = 0;
                this.currentColumnIndex = 0;
            }
        }

        /// <summary>
        /// Boxes are cleared with the guard flag set so the unticking does not remove months from
        /// the fee that is still current. The client is then reloaded under the new code, and the
        /// grid is attached if its collection has none.
        /// </summary>
        private void _otxtCliente__Codigo_Cambiado() {
            this._CurrentCuota = null;
            this._lOperacionesLoad = true;
            this.resetMensualidades();
            this._lOperacionesLoad = false;

            this._oCliente._Codigo = this._otxtCliente._Codigo;
            this._oCliente._Load();

            if (this._oCliente._TRelCuotas._Grid == null) {
                this._oCliente._TRelCuotas._Grid = this._oGridCuotas;
            }
        }
        #endregion
        #region METODOS

        /// <summary>
        /// Saved grid position, keyed by client, written by guardarPosicionGrid and read by
        /// restablecerPosicionEnGrid.
        /// </summary>
        private string currentCliente = string.Empty;
        private int currentRowIndex;
        private int currentColumnIndex;
        /// <summary>
        /// True while the page itself sets the checkboxes; cuotasClientes_CheckedChanged ignores
        /// changes during that time.
        /// </summary>
        private bool _lOperacionesLoad = false;

        /// <summary>
        /// tnIndex is the month number (1–12) bound in montarDiccionarioCheckBoxes; a box that ends
        /// unchecked removes that month from the current fee, a checked one adds it.
        /// </summary>
        private void cuotasClientes_CheckedChanged(object sender, EventArgs e, int tnIndex) {
            if (sender == null || this._lOperacionesLoad || this._CurrentCuota == null)
                return;

            if (!this._dicMeses[tnIndex].Checked) {
                this._CurrentCuota._RemoveMensualidad(tnIndex);
            } else {
                this._CurrentCuota._AddMensualidad(tnIndex);
            }
        }


        /// <summary>
        /// Sets the guard flag, clears all twelve boxes, then ticks one per month in the list; a
        /// _Mes outside 1–12 throws KeyNotFoundException.
        /// </summary>
        private void loadMensualidades(IEnumerable<Cuotas.CuotasMeses> tlisMensualidades) {
            this._lOperacionesLoad = true;

            this.resetMensualidades();
            foreach (var loItem in tlisMensualidades) {
                this._dicMeses[loItem._Mes].Checked = true;
            }

            this._lOperacionesLoad = false;
        }

        /// <summary>
        /// Does not set the guard flag itself; callers that must not change fee data set it around
        /// the call.
        /// </summary>
        private void resetMensualidades() {
            foreach (var lnMes in this._dicMeses.Keys) {
                this._dicMeses[lnMes].Checked = false;
            }            
        }

        /// <summary>
        /// Maps 1 to chEnero through 12 to chDiciembre; any other number throws.
        /// </summary>
        private ewcheckbox getCheckboxMes(int tnMes) {
            switch (tnMes) {
                case 1: return this.chEnero;
                case 2: return this.chFebrero;
                case 3: return this.chMarzo;
                case 4: return this.chAbril;
                case 5: return this.chMayo;
                case 6: return this.chJunio;
                case 7: return this.chJulio;
                case 8: return this.chAgosto;
                case 9: return this.chSeptiembre;
                case 10: return this.chOctubre;
                case 11: return this.chNoviembre;
                case 12: return this.chDiciembre;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Month number 1–12 to its checkbox, filled by montarDiccionarioCheckBoxes.
        /// </summary>
        private Dictionary<int, ewcheckbox> _dicMeses = new Dictionary<int, ewcheckbox>();
        /// <summary>
        /// Meant to run once per instance: each call attaches another CheckedChanged handler to
        /// every box.
        /// </summary>
        private void montarDiccionarioCheckBoxes() {
            this._dicMeses = new Dictionary<int, ewcheckbox>();

            for (int lnMes = 1; lnMes <= 12; lnMes++) {
                this._dicMeses.Add(lnMes, this.getCheckboxMes(lnMes));
                // A for-loop variable is shared by all iterations, so each lambda captures this
                // per-iteration copy; without it every handler would see 13.
                int lnMesAux = lnMes;
                this.getCheckboxMes(lnMes).CheckedChanged += (sender, e) => {
                    this.cuotasClientes_CheckedChanged(sender, e, lnMesAux);
                };
            }
        }
        #endregion
        #region OVERRIDES                

        /// <summary>
        /// Applies one read-only state to the client code box, the grid, all month boxes and the
        /// fee collection, with layout suspended while they change.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas) {
            this.SuspendLayout();

            this._otxtCliente._ReadOnly = llReadOnlyPaginas;
            this._oGridCuotas._ReadOnly = llReadOnlyPaginas;
            foreach (var lnMes in this._dicMeses.Keys) {
                this._dicMeses[lnMes].Enabled = !llReadOnlyPaginas;
            }

            this._oCliente._TRelCuotas._ReadOnly = llReadOnlyPaginas;

            this.ResumeLayout();
        }

        /// <summary>
        /// On the "frmCuentasContables" path the grid is rebuilt and attached only when the
        /// collection has no grid. In every path the boxes are cleared when no fee is current.
        /// </summary>
        public override void _Binding() {
            if (this._FromCuentasContables) {
                var loCuotas = this._oCliente._TRelCuotas;
                if (loCuotas._Grid == null) {
                    // The host form is blocked while the grid is rebuilt and configured, and
                    // released afterwards.
                    FUNCTIONS._BloquearFormulario(_oForm, true); 
                    this.recrearMantegridCuotas();
                    loCuotas._Grid = this._Grid;
                    this.configurarGrid();
                    FUNCTIONS._BloquearFormulario(_oForm, false);
                }
            } else {
                var loCuotas = this._oCliente._TRelCuotas;
            }

            if (this._CurrentCuota == null) {
                resetMensualidades();
            }
        }
        #endregion
        #region PROPIEDADES DISEÑO

        private Boolean _lClienteVisible = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesPaginaCondiPagoCuotas));
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelCliente = new brinoria.objetos.ewpanel();
            this._otxtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.TituloCliente = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oPanelCuotas = new brinoria.objetos.ewpanel();
            this.TituloCuotas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oGridCuotas = new brinoria.objetos.UserControls.Mantegrid();
            this._oPanelMensualidades = new brinoria.objetos.ewpanel();
            this.TituloMensualidades = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowMeses = new brinoria.objetos.ewFlowLayoutPanel();
            this.chEnero = new brinoria.objetos.ewcheckbox();
            this.chFebrero = new brinoria.objetos.ewcheckbox();
            this.chMarzo = new brinoria.objetos.ewcheckbox();
            this.chAbril = new brinoria.objetos.ewcheckbox();
            this.chMayo = new brinoria.objetos.ewcheckbox();
            this.chJunio = new brinoria.objetos.ewcheckbox();
            this.chJulio = new brinoria.objetos.ewcheckbox();
            this.chAgosto = new brinoria.objetos.ewcheckbox();
            this.chSeptiembre = new brinoria.objetos.ewcheckbox();
            this.chOctubre = new brinoria.objetos.ewcheckbox();
            this.chNoviembre = new brinoria.objetos.ewcheckbox();
            this.chDiciembre = new brinoria.objetos.ewcheckbox();
            this._oTablePpal.SuspendLayout();
            this._oPanelCliente.SuspendLayout();
            this.TituloCliente.SuspendLayout();
            this._oPanelCuotas.SuspendLayout();
            this.TituloCuotas.SuspendLayout();
            this._oPanelMensualidades.SuspendLayout();
            this.TituloMensualidades.SuspendLayout();
            this.ewFlowMeses.SuspendLayout();
            this.SuspendLayout();
            // 
            // _oTablePpal
            // 
            this._oTablePpal.ColumnCount = 1;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Controls.Add(this._oPanelCliente, 0, 0);
            this._oTablePpal.Controls.Add(this._oPanelCuotas, 0, 1);
            this._oTablePpal.Controls.Add(this._oPanelMensualidades, 0, 2);
            this._oTablePpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(0, 0);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 3;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.Size = new System.Drawing.Size(895, 389);
            this._oTablePpal.TabIndex = 4;
            // 
            // _oPanelCliente
            // 
            this._oPanelCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this._oPanelCliente.Controls.Add(this._otxtCliente);
            this._oPanelCliente.Controls.Add(this.TituloCliente);
            this._oPanelCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelCliente.Location = new System.Drawing.Point(3, 4);
            this._oPanelCliente.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelCliente.Name = "_oPanelCliente";
            this._oPanelCliente.Size = new System.Drawing.Size(889, 86);
            this._oPanelCliente.TabIndex = 0;
            // 
            // _otxtCliente
            // 
            this._otxtCliente._Alto_Despleg_Combo = 106;
            this._otxtCliente._Ancho_Despleg_Combo = 197;
            this._otxtCliente._Autoload_Mante_FirstValue = false;
            this._otxtCliente._CaracterAncho = ' ';
            this._otxtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtCliente._Documento = null;
            this._otxtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtCliente._ListaTodosCodigos")));
            this._otxtCliente._Mostrar_Mensaje = true;
            this._otxtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this._otxtCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._otxtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtCliente.Location = new System.Drawing.Point(9, 43);
            this._otxtCliente.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._otxtCliente.Name = "_otxtCliente";
            this._otxtCliente.Size = new System.Drawing.Size(874, 25);
            this._otxtCliente.TabIndex = 4;
            // 
            // TituloCliente
            // 
            // 
            // TituloCliente.Paginas
            // 
            this.TituloCliente._Panel.AllowDrop = true;
            this.TituloCliente._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloCliente._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TituloCliente._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloCliente._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloCliente._Panel.Name = "_Panel";
            this.TituloCliente._Panel.Size = new System.Drawing.Size(889, 25);
            this.TituloCliente._Panel.TabIndex = 1;
            // 
            // TituloCliente
            // 
            this.TituloCliente._Titulo = "Cliente";
            this.TituloCliente.AllowDrop = true;
            this.TituloCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloCliente.BackColor = System.Drawing.SystemColors.Control;
            this.TituloCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloCliente.Location = new System.Drawing.Point(0, 0);
            this.TituloCliente.Margin = new System.Windows.Forms.Padding(0);
            this.TituloCliente.MinimumSize = new System.Drawing.Size(784, 25);
            this.TituloCliente.Name = "TituloCliente";
            this.TituloCliente.Size = new System.Drawing.Size(889, 25);
            this.TituloCliente.TabIndex = 3;
            // 
            // _oPanelCuotas
            // 
            this._oPanelCuotas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelCuotas.AutoSize = true;
            this._oPanelCuotas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelCuotas.Controls.Add(this.TituloCuotas);
            this._oPanelCuotas.Controls.Add(this._oGridCuotas);
            this._oPanelCuotas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelCuotas.Location = new System.Drawing.Point(3, 98);
            this._oPanelCuotas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelCuotas.Name = "_oPanelCuotas";
            this._oPanelCuotas.Size = new System.Drawing.Size(889, 165);
            this._oPanelCuotas.TabIndex = 1;
            // 
            // TituloCuotas
            // 
            // 
            // TituloCuotas.Paginas
            // 
            this.TituloCuotas._Panel.AllowDrop = true;
            this.TituloCuotas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloCuotas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TituloCuotas._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloCuotas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloCuotas._Panel.Name = "_Panel";
            this.TituloCuotas._Panel.Size = new System.Drawing.Size(889, 25);
            this.TituloCuotas._Panel.TabIndex = 1;
            // 
            // TituloCuotas
            // 
            this.TituloCuotas._Titulo = "Cuotas";
            this.TituloCuotas.AllowDrop = true;
            this.TituloCuotas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloCuotas.BackColor = System.Drawing.SystemColors.Control;
            this.TituloCuotas.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloCuotas.Location = new System.Drawing.Point(0, 0);
            this.TituloCuotas.Margin = new System.Windows.Forms.Padding(0);
            this.TituloCuotas.MinimumSize = new System.Drawing.Size(784, 25);
            this.TituloCuotas.Name = "TituloCuotas";
            this.TituloCuotas.Size = new System.Drawing.Size(889, 25);
            this.TituloCuotas.TabIndex = 2;
            // 
            // _oGridCuotas
            // 
            this._oGridCuotas._Anadir_Location = new System.Drawing.Point(0, 0);
            this._oGridCuotas._Anadir_Text = "&Añadir";
            this._oGridCuotas._Anadir_Tooltip = "";
            this._oGridCuotas._Borrar_Location = new System.Drawing.Point(82, 221);
            this._oGridCuotas._Borrar_Text = "&Borrar";
            this._oGridCuotas._Borrar_Tooltip = "";
            this._oGridCuotas._CurrentCel = null;
            this._oGridCuotas._Insertar_Text = "Insertar";
            this._oGridCuotas._Insertar_Tooltip = "";
            this._oGridCuotas._InsertarConIntro = true;
            this._oGridCuotas._ManteTRel = null;
            this._oGridCuotas._MostrarBrowMante = false;
            this._oGridCuotas._ReadOnly = false;
            this._oGridCuotas._RecuadroVisible = false;
            this._oGridCuotas._Tactil = false;
            this._oGridCuotas._Texto_Borrar_Registro = "";
            this._oGridCuotas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oGridCuotas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oGridCuotas.Location = new System.Drawing.Point(5, 28);
            this._oGridCuotas.Name = "_oGridCuotas";
            this._oGridCuotas.Size = new System.Drawing.Size(878, 127);
            this._oGridCuotas.TabIndex = 3;
            // 
            // _oPanelMensualidades
            // 
            this._oPanelMensualidades.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelMensualidades.Controls.Add(this.TituloMensualidades);
            this._oPanelMensualidades.Controls.Add(this.ewFlowMeses);
            this._oPanelMensualidades.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._oPanelMensualidades.Location = new System.Drawing.Point(3, 271);
            this._oPanelMensualidades.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelMensualidades.Name = "_oPanelMensualidades";
            this._oPanelMensualidades.Size = new System.Drawing.Size(889, 114);
            this._oPanelMensualidades.TabIndex = 2;
            // 
            // TituloMensualidades
            // 
            // 
            // TituloMensualidades.Paginas
            // 
            this.TituloMensualidades._Panel.AllowDrop = true;
            this.TituloMensualidades._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloMensualidades._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TituloMensualidades._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloMensualidades._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloMensualidades._Panel.Name = "_Panel";
            this.TituloMensualidades._Panel.Size = new System.Drawing.Size(889, 25);
            this.TituloMensualidades._Panel.TabIndex = 1;
            // 
            // TituloMensualidades
            // 
            this.TituloMensualidades._Titulo = "Meses en que se cobra la cuota";
            this.TituloMensualidades.AllowDrop = true;
            this.TituloMensualidades.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloMensualidades.BackColor = System.Drawing.SystemColors.Control;
            this.TituloMensualidades.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloMensualidades.Location = new System.Drawing.Point(0, 0);
            this.TituloMensualidades.Margin = new System.Windows.Forms.Padding(0);
            this.TituloMensualidades.MaximumSize = new System.Drawing.Size(0, 25);
            this.TituloMensualidades.MinimumSize = new System.Drawing.Size(784, 25);
            this.TituloMensualidades.Name = "TituloMensualidades";
            this.TituloMensualidades.Size = new System.Drawing.Size(889, 25);
            this.TituloMensualidades.TabIndex = 0;
            // 
            // ewFlowMeses
            // 
            this.ewFlowMeses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowMeses.Controls.Add(this.chEnero);
            this.ewFlowMeses.Controls.Add(this.chFebrero);
            this.ewFlowMeses.Controls.Add(this.chMarzo);
            this.ewFlowMeses.Controls.Add(this.chAbril);
            this.ewFlowMeses.Controls.Add(this.chMayo);
            this.ewFlowMeses.Controls.Add(this.chJunio);
            this.ewFlowMeses.Controls.Add(this.chJulio);
            this.ewFlowMeses.Controls.Add(this.chAgosto);
            this.ewFlowMeses.Controls.Add(this.chSeptiembre);
            this.ewFlowMeses.Controls.Add(this.chOctubre);
            this.ewFlowMeses.Controls.Add(this.chNoviembre);
            this.ewFlowMeses.Controls.Add(this.chDiciembre);
            this.ewFlowMeses.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowMeses.Location = new System.Drawing.Point(5, 23);
            this.ewFlowMeses.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ewFlowMeses.Name = "ewFlowMeses";
            this.ewFlowMeses.Size = new System.Drawing.Size(880, 83);
            this.ewFlowMeses.TabIndex = 1;
            // 
            // chEnero
            // 
            this.chEnero._GuardarEnSettings = false;
            this.chEnero._OpcionConfiguracion = "";
            this.chEnero.AutoSize = true;
            this.chEnero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chEnero.Location = new System.Drawing.Point(3, 3);
            this.chEnero.Name = "chEnero";
            this.chEnero.Size = new System.Drawing.Size(61, 21);
            this.chEnero.TabIndex = 0;
            this.chEnero.Text = "Enero";
            this.chEnero.UseVisualStyleBackColor = true;
            // 
            // chFebrero
            // 
            this.chFebrero._GuardarEnSettings = false;
            this.chFebrero._OpcionConfiguracion = "";
            this.chFebrero.AutoSize = true;
            this.chFebrero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chFebrero.Location = new System.Drawing.Point(3, 30);
            this.chFebrero.Name = "chFebrero";
            this.chFebrero.Size = new System.Drawing.Size(73, 21);
            this.chFebrero.TabIndex = 1;
            this.chFebrero.Text = "Febrero";
            this.chFebrero.UseVisualStyleBackColor = true;
            // 
            // chMarzo
            // 
            this.chMarzo._GuardarEnSettings = false;
            this.chMarzo._OpcionConfiguracion = "";
            this.chMarzo.AutoSize = true;
            this.chMarzo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chMarzo.Location = new System.Drawing.Point(3, 57);
            this.chMarzo.Name = "chMarzo";
            this.chMarzo.Size = new System.Drawing.Size(65, 21);
            this.chMarzo.TabIndex = 2;
            this.chMarzo.Text = "Marzo";
            this.chMarzo.UseVisualStyleBackColor = true;
            // 
            // chAbril
            // 
            this.chAbril._GuardarEnSettings = false;
            this.chAbril._OpcionConfiguracion = "";
            this.chAbril.AutoSize = true;
            this.chAbril.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chAbril.Location = new System.Drawing.Point(82, 3);
            this.chAbril.Name = "chAbril";
            this.chAbril.Size = new System.Drawing.Size(54, 21);
            this.chAbril.TabIndex = 3;
            this.chAbril.Text = "Abril";
            this.chAbril.UseVisualStyleBackColor = true;
            // 
            // chMayo
            // 
            this.chMayo._GuardarEnSettings = false;
            this.chMayo._OpcionConfiguracion = "";
            this.chMayo.AutoSize = true;
            this.chMayo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chMayo.Location = new System.Drawing.Point(82, 30);
            this.chMayo.Name = "chMayo";
            this.chMayo.Size = new System.Drawing.Size(60, 21);
            this.chMayo.TabIndex = 4;
            this.chMayo.Text = "Mayo";
            this.chMayo.UseVisualStyleBackColor = true;
            // 
            // chJunio
            // 
            this.chJunio._GuardarEnSettings = false;
            this.chJunio._OpcionConfiguracion = "";
            this.chJunio.AutoSize = true;
            this.chJunio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chJunio.Location = new System.Drawing.Point(82, 57);
            this.chJunio.Name = "chJunio";
            this.chJunio.Size = new System.Drawing.Size(57, 21);
            this.chJunio.TabIndex = 5;
            this.chJunio.Text = "Junio";
            this.chJunio.UseVisualStyleBackColor = true;
            // 
            // chJulio
            // 
            this.chJulio._GuardarEnSettings = false;
            this.chJulio._OpcionConfiguracion = "";
            this.chJulio.AutoSize = true;
            this.chJulio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chJulio.Location = new System.Drawing.Point(148, 3);
            this.chJulio.Name = "chJulio";
            this.chJulio.Size = new System.Drawing.Size(53, 21);
            this.chJulio.TabIndex = 6;
            this.chJulio.Text = "Julio";
            this.chJulio.UseVisualStyleBackColor = true;
            // 
            // chAgosto
            // 
            this.chAgosto._GuardarEnSettings = false;
            this.chAgosto._OpcionConfiguracion = "";
            this.chAgosto.AutoSize = true;
            this.chAgosto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chAgosto.Location = new System.Drawing.Point(148, 30);
            this.chAgosto.Name = "chAgosto";
            this.chAgosto.Size = new System.Drawing.Size(69, 21);
            this.chAgosto.TabIndex = 7;
            this.chAgosto.Text = "Agosto";
            this.chAgosto.UseVisualStyleBackColor = true;
            // 
            // chSeptiembre
            // 
            this.chSeptiembre._GuardarEnSettings = false;
            this.chSeptiembre._OpcionConfiguracion = "";
            this.chSeptiembre.AutoSize = true;
            this.chSeptiembre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chSeptiembre.Location = new System.Drawing.Point(148, 57);
            this.chSeptiembre.Name = "chSeptiembre";
            this.chSeptiembre.Size = new System.Drawing.Size(94, 21);
            this.chSeptiembre.TabIndex = 8;
            this.chSeptiembre.Text = "Septiembre";
            this.chSeptiembre.UseVisualStyleBackColor = true;
            // 
            // chOctubre
            // 
            this.chOctubre._GuardarEnSettings = false;
            this.chOctubre._OpcionConfiguracion = "";
            this.chOctubre.AutoSize = true;
            this.chOctubre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chOctubre.Location = new System.Drawing.Point(248, 3);
            this.chOctubre.Name = "chOctubre";
            this.chOctubre.Size = new System.Drawing.Size(74, 21);
            this.chOctubre.TabIndex = 9;
            this.chOctubre.Text = "Octubre";
            this.chOctubre.UseVisualStyleBackColor = true;
            // 
            // chNoviembre
            // 
            this.chNoviembre._GuardarEnSettings = false;
            this.chNoviembre._OpcionConfiguracion = "";
            this.chNoviembre.AutoSize = true;
            this.chNoviembre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chNoviembre.Location = new System.Drawing.Point(248, 30);
            this.chNoviembre.Name = "chNoviembre";
            this.chNoviembre.Size = new System.Drawing.Size(92, 21);
            this.chNoviembre.TabIndex = 10;
            this.chNoviembre.Text = "Noviembre";
            this.chNoviembre.UseVisualStyleBackColor = true;
            // 
            // chDiciembre
            // 
            this.chDiciembre._GuardarEnSettings = false;
            this.chDiciembre._OpcionConfiguracion = "";
            this.chDiciembre.AutoSize = true;
            this.chDiciembre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chDiciembre.Location = new System.Drawing.Point(248, 57);
            this.chDiciembre.Name = "chDiciembre";
            this.chDiciembre.Size = new System.Drawing.Size(86, 21);
            this.chDiciembre.TabIndex = 11;
            this.chDiciembre.Text = "Diciembre";
            this.chDiciembre.UseVisualStyleBackColor = true;
            // 
            // ClientesPaginaCondiPagoCuotas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._oTablePpal);
            this.Name = "ClientesPaginaCondiPagoCuotas";
            this.Size = new System.Drawing.Size(895, 439);
            this._oTablePpal.ResumeLayout(false);
            this._oTablePpal.PerformLayout();
            this._oPanelCliente.ResumeLayout(false);
            this.TituloCliente.ResumeLayout(false);
            this._oPanelCuotas.ResumeLayout(false);
            this.TituloCuotas.ResumeLayout(false);
            this._oPanelMensualidades.ResumeLayout(false);
            this.TituloMensualidades.ResumeLayout(false);
            this.ewFlowMeses.ResumeLayout(false);
            this.ewFlowMeses.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion


        private ewtablelayoutpanel _oTablePpal;
        private ewpanel _oPanelCliente;
        private txtCliente _otxtCliente;
        private ewPanelTitulo TituloCliente;
        private ewpanel _oPanelCuotas;
        /// <summary>
        /// Replaced at runtime by recrearMantegridCuotas, so any outside reference to the earlier
        /// instance no longer points to the grid on screen.
        /// </summary>
        private Mantegrid _oGridCuotas;
        private ewPanelTitulo TituloCuotas;
        private ewpanel _oPanelMensualidades;
        private ewPanelTitulo TituloMensualidades;
        private ewFlowLayoutPanel ewFlowMeses;
        private ewcheckbox chEnero;
        private ewcheckbox chFebrero;
        private ewcheckbox chMarzo;
        private ewcheckbox chAbril;
        private ewcheckbox chMayo;
        private ewcheckbox chJunio;
        private ewcheckbox chJulio;
        private ewcheckbox chAgosto;
        private ewcheckbox chSeptiembre;
        private ewcheckbox chOctubre;
        private ewcheckbox chNoviembre;
        private ewcheckbox chDiciembre;
    }
}
