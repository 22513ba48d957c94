/*
 * Lets the user choose a tariff, a label format and print options, writing the choices into the
 * ImprimirEtiquetas object given through _ImprimirEtiquetas. That object must be set before the
 * control is first created, because OnCreateControl reads its flags to hide the tariff rows or the
 * assign-button row and copies its print options into the options control. _Load fills the format
 * grid from ObtenerFormatos and takes the default checked format. Grid clicks and the assign
 * button store the checked format in etiquetaSeleccionada. _Valid checks the tariff and the format
 * before printing.
 */
using brinoria.functions;
using brinoria.images.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    public partial class ImpresionEtiquetas : UserControl
    {

        #region private variables

        /// <summary>
        /// Holds the options object that every handler here reads from and writes to; it stays null
        /// until the caller assigns _ImprimirEtiquetas.
        /// </summary>
        private brinoria.listados.Listados.ImprimirEtiquetas _oImprimirEtiquetas = null;

        #endregion

        #region public 

        /// <summary>
        /// Handlers are attached only when DesignMode is false, so the designer surface does not
        /// run them.
        /// </summary>
        public ImpresionEtiquetas()
        {
            InitializeComponent();

            if (!DesignMode)
                SubscripcionEventos();
        }

        public delegate void _SeleccionFormato_Handler();

		/// <summary>
		/// Hidden from designer serialization, so InitializeComponent never assigns this runtime
		/// object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public brinoria.listados.Listados.ImprimirEtiquetas _ImprimirEtiquetas
        {
            get { return _oImprimirEtiquetas; }
            set
            {
                _oImprimirEtiquetas = value;
            }
        }

        /// <summary>
        /// These four getters read the options control directly, so they return what the user has
        /// checked now, not the values first copied from _oImprimirEtiquetas.
        /// </summary>
        public bool _ImprimirIVAIncluido
        {
            get { return useretiquetasOpciones.ImprimirIVAIncluido; }
        }

        public bool _ImprimirBarras
        {
            get { return useretiquetasOpciones.ImprimirBarras; }
        }

        public bool _ImprimirImportes
        {
            get { return useretiquetasOpciones.ImprimirImportes; }
        }

        public bool _ImprimirStock
        {
            get { return useretiquetasOpciones.ImprimirStock; }
        }

        /// <summary>
        /// Raised only from the assign button, after SeleccionFormatoEtiqueta has stored the
        /// checked format.
        /// </summary>
        public event _SeleccionFormato_Handler _SeleccionFormato_Refresh;
        void SeleccionFormato_Refresh()
        {
            if (_SeleccionFormato_Refresh != null)
                _SeleccionFormato_Refresh();
        }

        #endregion

        /// <summary>
        /// FiltroTarifas and AsignarEtiquetas collapse rows first, then the print options are
        /// copied. The IVA option is hidden, but its value is still copied, so _ImprimirIVAIncluido
        /// keeps the object's setting.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (!DesignMode)
            {
                this.FiltroTarifas();
                this.AsignarEtiquetas();
                this.useretiquetasOpciones.MostrarImprimirIVAIncluido = false;
                this.useretiquetasOpciones.ImprimirIVAIncluido = this._oImprimirEtiquetas.ImprimirIVAIncluido;
                this.useretiquetasOpciones.ImprimirBarras = this._oImprimirEtiquetas.ImprimirBarras;
                this.useretiquetasOpciones.ImprimirStock = this._oImprimirEtiquetas.ImprimirStock;
                this.useretiquetasOpciones.ImprimirImportes = this._oImprimirEtiquetas.ImprimirImportes;
            }
                
        }

        /// <summary>
        /// There are three outcomes. If tariffs are shown and the list has entries, the combo gets
        /// the list, the control is bound and the stock option is hidden. If tariffs are shown but
        /// the list is empty, nothing changes. If the object is null or tariffs are not shown, the
        /// tariff title and combo are hidden and rows 0 and 1 (25 and 45 px) are collapsed to zero.
        /// </summary>
        private void FiltroTarifas()
        {
            if (this._oImprimirEtiquetas != null && this._oImprimirEtiquetas.PresentarTarifas)
            {
                if (this._oImprimirEtiquetas.Tarifas.Count > 0)
                {
                    // An empty choice is allowed only with several tariffs. With 3 tariffs the
                    // combo may stay blank; with 1 tariff it may not.
                    this.txtTarifa._Valor_Vacio = this._oImprimirEtiquetas.Tarifas.Count > 1;
                    this.txtTarifa._ListaTarifas = this._oImprimirEtiquetas.Tarifas;

                    // Tarifa is set before Bindings so the new binding reads this single tariff
                    // into the combo.
                    if (this._oImprimirEtiquetas.Tarifas.Count == 1)
                        this._oImprimirEtiquetas.Tarifa = this._oImprimirEtiquetas.Tarifas[0];

                    Bindings();

                    this.useretiquetasOpciones.MostrarImprimirStock = false;

                    return;
                }
            }
            else
            {
                this.ewPanelTarifa.Visible = false;
                this.txtTarifa.Visible = false;
                this.ewtablelayoutpanelEtiquetas.RowStyles[0].Height = 0;
                this.ewtablelayoutpanelEtiquetas.RowStyles[1].Height = 0;
            }


        }

        /// <summary>
        /// Collapses the 35 px button row when format assignment is not offered. With a null object
        /// the button stays visible.
        /// </summary>
        private void AsignarEtiquetas()
        {
            if (this._oImprimirEtiquetas != null && !this._oImprimirEtiquetas.PresentarAsignacionSeleccionFormato)
            {
                this.ewcmdAsignar.Visible = false;
                this.ewtablelayoutpanelEtiquetas.RowStyles[4].Height = 0;
            }

        }

        private void Bindings()
        {
            if (_oImprimirEtiquetas == null)
                return;


            BindearControlPropiedad(this.txtTarifa, "_Codigo", "Tarifa");


        }

        /// <summary>
        /// If the control already has a binding for that property, its first binding is read again
        /// from the source instead of being added a second time. Otherwise a binding with
        /// formatting enabled is added against _oImprimirEtiquetas.
        /// </summary>
        private void BindearControlPropiedad(Control toControl, string tcPropiedadControl, string tcPropiedadNegocio)
        {
            if (toControl.DataBindings[tcPropiedadControl] != null)
                ((BindingsCollection)toControl.DataBindings)[0].ReadValue();
            else
                toControl.DataBindings.Add(tcPropiedadControl, _oImprimirEtiquetas, tcPropiedadNegocio, true);

        }

        #region Subscripcion Eventos
        private void SubscripcionEventos()
        {
            this.ewcmdAsignar.Click += EwcmdAsignar_Click;
            this.ewgridFormatos.CellClick += EwgridFormatos_CellClick;
            this.ewgridFormatos.CellValueChanged += EwgridFormatos_CellValueChanged;
            this.ewgridFormatos.CurrentCellDirtyStateChanged += EwgridFormatos_DirtyStateChanged;

            this.VisibleChanged += ImpresionEtiquetas_VisibleChanged;
        }

        #region Eventos control

        /// <summary>
        /// Each time the control becomes visible and is not being disposed, Tarifa is reset to the
        /// first tariff in the list and pushed into the combo. This replaces any tariff chosen
        /// before the control was hidden.
        /// </summary>
        private void ImpresionEtiquetas_VisibleChanged(object sender, EventArgs e)
        {
           if(this.Visible)
                if(!this.Disposing && !this.IsDisposed)
                    if(this._oImprimirEtiquetas != null && this._oImprimirEtiquetas.PresentarTarifas)
                        if (this._oImprimirEtiquetas.Tarifas.Count > 0)
                        {
                            this._oImprimirEtiquetas.Tarifa = this._oImprimirEtiquetas.Tarifas[0];
                            this.txtTarifa._Codigo = _oImprimirEtiquetas.Tarifa;
                        }

        }
        #endregion

        #endregion


        #region Eventos controles

        /// <summary>
        /// The format is stored before the event fires, so subscribers see the updated
        /// etiquetaSeleccionada.
        /// </summary>
        private void EwcmdAsignar_Click(object sender, EventArgs e)
        {
            SeleccionFormatoEtiqueta();
            this.SeleccionFormato_Refresh();
        }

        /// <summary>
        /// Visits every row and keeps the last checked one. When no row is checked,
        /// etiquetaSeleccionada keeps its previous value. Each row must be bound to a DataRowView,
        /// which holds because the grid is bound to a DataTable.
        /// </summary>
        private void SeleccionFormatoEtiqueta()
        {
            foreach (DataGridViewRow ldrwlinea in ewgridFormatos.Rows)
            {
                DataRow lrowDatosLinea = ((DataRowView)ldrwlinea.DataBoundItem).Row;

                if (Convert.ToBoolean(lrowDatosLinea["sel"]))
                    _oImprimirEtiquetas.etiquetaSeleccionada = Convert.ToString(lrowDatosLinea["Formato"]).Trim();
            }

        }

        /// <summary>
        /// Header clicks arrive with index -1 and are ignored. A click in the "Boton" column opens
        /// that row's format through MostrarFormato; a click in any other cell reads the checked
        /// format again.
        /// </summary>
        private void EwgridFormatos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ewgridFormatos.ReadOnly)
                return;

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            if (ewgridFormatos.Columns.Contains("Boton") && e.ColumnIndex == ewgridFormatos.Columns.IndexOf(ewgridFormatos.Columns["Boton"]))
            {
                string lcFormato = string.Empty;
                lcFormato = ewgridFormatos["Formato", e.RowIndex].Value.ToString().Trim();

                _ImprimirEtiquetas.MostrarFormato(lcFormato);
            }
            else
                SeleccionFormatoEtiqueta();

        }

        /// <summary>
        /// Commits a pending checkbox edit at once, so CellValueChanged fires on the click instead
        /// of when the cell loses focus; the one-selection rule below depends on this.
        /// </summary>
        private void EwgridFormatos_DirtyStateChanged(object sender, EventArgs e)
        {
            ewgrid ldgv = (ewgrid)sender;
            if (ldgv.IsCurrentCellDirty)
                ldgv.CommitEdit(DataGridViewDataErrorContexts.Commit);

        }
        /// <summary>
        /// Reacts only to changes in the "Sel" column and ignores changes that leave a row
        /// unchecked.
        /// </summary>
        private void EwgridFormatos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            ewgrid ldgv = (ewgrid)sender;

            if (ldgv.Columns[e.ColumnIndex] == ldgv.Columns["Sel"])
            {
                var dataRowView = (DataRowView)ldgv.Rows[e.RowIndex].DataBoundItem;
                if (dataRowView != null && dataRowView["sel"] is true)
                {
                    string lcFormato = Convert.ToString(dataRowView["formato"]);
                    // Keeps at most one format selected. When a row is checked, the first other
                    // row still marked "sel" is cleared. That clearing raises this event again for
                    // that row, but that row is now unchecked, so nothing more happens.
                    if(dataRowView.DataView.Table.AsEnumerable().Where(l => l.Field<bool>("sel") == true && l.Field<string>("formato") != lcFormato).ToList() is { } lcListaSel &&
                        lcListaSel is { Count: > 0 })
                    {
                        lcListaSel.First()["sel"] = false;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// DataSource is cleared and the columns removed first, so rebinding does not mix old and
        /// new columns. AutoGenerateColumns is off, so only these three columns appear.
        /// </summary>
        private void prepararGridDatosEnviar()
        {

            ewgridFormatos.DataSource = null;

            ewgridFormatos.Columns.Clear();
            ewgridFormatos.AutoGenerateColumns = false;
            ewgridFormatos.AllowUserToAddRows = false;
            ewgridFormatos.AllowUserToDeleteRows = false;

            using (Mantegrid.ewDataGridViewCheckBoxColumn ldgvvdc = new Mantegrid.ewDataGridViewCheckBoxColumn())
            {
                ldgvvdc.Name = "Sel";
                ldgvvdc.HeaderText = "Sel.";
                ldgvvdc.DataPropertyName = "Sel";
                ldgvvdc.ValueType = typeof(bool);
                ldgvvdc.Width = 50;
                ldgvvdc.Visible = true;
                ldgvvdc.ReadOnly = false; // siempre hay que editar la columna selección
                ldgvvdc.ToolTipText = "Seleccionar formato a imprimir";
                ldgvvdc.SortMode = DataGridViewColumnSortMode.NotSortable;

                this.ewgridFormatos.Columns.Add(ldgvvdc);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn ldgvvdc = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                ldgvvdc.Name = "Formato";
                ldgvvdc.HeaderText = "Formato";
                ldgvvdc.DataPropertyName = "Formato";
                ldgvvdc.ValueType = typeof(string);
                ldgvvdc.Width = 100;
                ldgvvdc.Visible = true;
                ldgvvdc._NoParar = true;
                ldgvvdc.ReadOnly = true;
                ldgvvdc.ToolTipText = "Formato de etiqueta";
                ldgvvdc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ldgvvdc.SortMode = DataGridViewColumnSortMode.NotSortable;

                this.ewgridFormatos.Columns.Add(ldgvvdc);
            }

            using (Mantegrid.ewDataGridViewImageColumn ldgvvdc = new Mantegrid.ewDataGridViewImageColumn())
            {
                ldgvvdc.Name = "Boton";
                ldgvvdc.HeaderText = "Propiedades";
                ldgvvdc.ValueType = typeof(ewbutton);
                ldgvvdc.Visible = true;
                ldgvvdc.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ldgvvdc.SortMode = DataGridViewColumnSortMode.NotSortable;

                this.ewgridFormatos.Columns.Add(ldgvvdc);
            }

           

            // The "Boton" column has no DataPropertyName, so each row gets its icon by hand after
            // binding, once the rows exist.
            ewgridFormatos.DataSource = this._ImprimirEtiquetas.ObtenerFormatos();

            foreach (DataGridViewRow ldrw in ewgridFormatos.Rows)
            {
                ldrw.Cells["Boton"].Value = Resources.maintenance_16;
            }

            this.FormatoDefecto();

            ewgridFormatos.Refresh();

        }

        /// <summary>
        /// Takes the first row already marked "sel" in the bound DataTable as the default format.
        /// If no row is marked, etiquetaSeleccionada is left as it was.
        /// </summary>
        private void FormatoDefecto()
        {
            if(((DataTable)ewgridFormatos.DataSource).AsEnumerable().Where(l => l.Field<bool>("sel") == true).ToList() is { } oListFormatoSel 
                && oListFormatoSel is { Count: > 0})
            {
                var oRow = oListFormatoSel.First();
               _oImprimirEtiquetas.etiquetaSeleccionada = Convert.ToString(oRow["Formato"]).Trim();
            }
        }

        /// <summary>
        /// Must be called by the owner to fill the grid and load the options control; neither
        /// happens on construction.
        /// </summary>
        public void _Load()
        {
            this.prepararGridDatosEnviar();
            this.useretiquetasOpciones._Load();
        }

        /// <summary>
        /// The tariff is checked first and the format only if the tariff passed, so at most one
        /// message is shown. For example, with PresentarTarifas true and Tarifa blank, the result
        /// is false and only the tariff message appears. The format is required only when
        /// PresentarAsignacionSeleccionFormato is false.
        /// </summary>
        public bool _Valid()
        {
            bool lbValido = true;


            if (_oImprimirEtiquetas.PresentarTarifas && string.IsNullOrWhiteSpace(_oImprimirEtiquetas.Tarifa))
            {
                lbValido = false;
                FUNCTIONS._MessageBox("No se ha seleccionado la tarifa de venta a imprimir.", "Selección de tarifa",
                      MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }


            if (lbValido && string.IsNullOrWhiteSpace(_oImprimirEtiquetas.etiquetaSeleccionada) && !this._oImprimirEtiquetas.PresentarAsignacionSeleccionFormato)
            {
                lbValido = false;
                FUNCTIONS._MessageBox("No se ha seleccionado el formato de la etiqueta a  utilizar en la impresión.", "Selección de formato de impresión",
                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }


            return lbValido;

        }
    }
}
