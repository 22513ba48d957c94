/*
 * Builds and runs a search window for journal entries. The constructor places five search-criteria
 * controls on the pages of ewtabBusqueda. OnLoad turns the search button into a refresh button,
 * derives the period range from global variables and the database year aliases, and then reloads
 * the results unless two global codes are too short. The results grid gets its handlers only once
 * the form has been shown and loses them when it is closing. ConfigurarGrid builds its fixed
 * column set on first use only, and restores saved column filters on every call except during a
 * refresh-button reload. A reload can also be requested through _lForzarRecarga, which the next
 * activation consumes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.db;
using brinoria.formul.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad {
    public partial class frmBusquedaAsientos : FormDialog {
        #region Miembros

        private int lnColInd = -1;
        private int lnRowInd = -1;

        private bool _lBloquearDivisa = false;
        private DataTable dtPrev = null;
        /// <summary>
        /// Last state reported by the grid's select-all toggle event; it is stored before focus is
        /// moved off the grid.
        /// </summary>
        private bool _lSelTodas;
        /// <summary>
        /// Read by Timer1_Tick, which stops at once when this is null, empty or whitespace.
        /// </summary>
        public string _Cliente = "";
        public string _Factura = string.Empty;
        public string _Divisa = "";
        /// <summary>
        /// One-shot reload request. OnActivated clears it before reloading, so each request causes
        /// a single reload even if the form is activated again while that reload runs.
        /// </summary>
        private bool _lForzarRecarga;
        /// <summary>
        /// True only while a refresh-button reload runs. ConfigurarGrid then skips restoring saved
        /// column filters and order, because BtRefrescar_Click has just removed them.
        /// </summary>
        private bool lRecargarFiltrosColumnas;
        public TipoEsquemaRemesaSepa _TipoEsquemaSepaDefecto;

        private readonly int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        /// <summary>
        /// Field initializers run before the constructor body, so these global values are read once
        /// when the form is created; later changes to them are not seen by this instance.
        /// </summary>
        private readonly bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private readonly string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private readonly string _lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
        private readonly bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
        private readonly bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));

        private ewbase.ewMascara loMascaraImport = new ewbase.ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
        private readonly bool _lDivisaActiva = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
        /// <summary>
        /// Company currency code, trimmed, which OnLoad uses as the default currency.
        /// </summary>
        private readonly string _MonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim();
        /// <summary>
        /// When true, OnLoad keeps the year read from wd_periodofin instead of replacing it with
        /// the year of the last database alias key.
        /// </summary>
        private readonly bool _bEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));

        /// <summary>
        /// Created by field initializers, before InitializeComponent runs, and attached to the tab
        /// pages in _Constructor. As children in the form's control tree, they are disposed
        /// together with the form.
        /// </summary>
        private brinoria.contablidad.BusquedaAsientosGeneral busquedaAsientosGeneral = new brinoria.contablidad.BusquedaAsientosGeneral();
        private brinoria.contablidad.BusquedaAsientosFraEmitida busquedaAsientosFraEmitida = new brinoria.contablidad.BusquedaAsientosFraEmitida();
        private brinoria.contablidad.BusquedaAsientosFraRecibida busquedaAsientosFraRecibida = new brinoria.contablidad.BusquedaAsientosFraRecibida();
        private brinoria.contablidad.BusquedaAsientosOtros busquedaAsientosOtros = new brinoria.contablidad.BusquedaAsientosOtros();
        private brinoria.contablidad.BusquedaAsientosAnalitica busquedaAsientosAnalitica = new brinoria.contablidad.BusquedaAsientosAnalitica();

        #endregion

        #region Constructores
        /// <summary>
        /// The parameterless constructor does no setup of its own; everything lives in
        /// _Constructor.
        /// </summary>
        public frmBusquedaAsientos() {
            _Constructor();
        }

        /// <summary>
        /// InitializeComponent must run first. The tab control, its pages and the buttons used
        /// below do not exist until it creates them, and touching them any earlier throws
        /// NullReferenceException.
        /// </summary>
        private void _Constructor() {
            this.InitializeComponent();
            this._Pantalla = "BUSCAR_ASI";

            // añadir usecontrols a los tabpage correspondientes
            this.ewtabBusqueda.TabPages[0].Controls.Add(this.busquedaAsientosGeneral);
            // Pages are taken by position in TabPages, which follows the order in which the
            // designer added them. Reordering or inserting a page therefore changes which page
            // hosts each search control.
            this.ewtabBusqueda.TabPages[1].Controls.Add(this.busquedaAsientosFraEmitida);
            this.ewtabBusqueda.TabPages[2].Controls.Add(this.busquedaAsientosFraRecibida);
            this.ewtabBusqueda.TabPages[3].Controls.Add(this.busquedaAsientosOtros);
            this.ewtabBusqueda.TabPages[4].Controls.Add(this.busquedaAsientosAnalitica);

            //Carga de iconos
            this.btVerAsiento.Image = global::brinoria.images.Properties.Resources.doc_navigate;
            // These images replace any image set by InitializeComponent because this code runs
            // after it. btDocAceptar1 stays hidden, and btDocCancelar1 gets the exit icon.
            this.btVerCuenta.Image = global::brinoria.images.Properties.Resources.doc_forecast;
            this.btDocAceptar1.Visible = false;
            this.btDocCancelar1.Image = global::brinoria.images.Properties.Resources.salir;
        }

        /// <summary>
        /// Ignores taParams entirely, so null or any array is accepted, and always reports success.
        /// </summary>
        public override bool _Init(object[] taParams) {
            return true;
        }
        #endregion

        #region Eventos Forms

        protected override void OnActivated(EventArgs e) {
            // base.OnActivated runs first, so Activated subscribers are notified before any reload
            // starts.
            base.OnActivated(e);

            if (this._lForzarRecarga) {
                // The flag is cleared before the reload, not after it; an activation raised during
                // the reload therefore finds it false and does not start a second reload.
                this._lForzarRecarga = false;
                this.Recargar_Previsiones();
            }
        }


        protected override void OnLoad(EventArgs e) {
            // base.OnLoad raises Load before the settings below are applied, so Load subscribers
            // still see the designer's button text and enabled states.
            base.OnLoad(e);

            ewPanelGeneral.BackColor = this.BackColor;

            #region botones barra
            // The search button becomes a refresh button. The ampersand in &Refrescar makes Alt+R
            // press it, and its designer Click wiring to BtRefrescar_Click is unchanged.
            this.btBuscar.Image = global::brinoria.images.Properties.Resources.refresh;
            this.btBuscar.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btBuscar.Text = "&Refrescar";
            this.btBuscar.TextAlign = ContentAlignment.MiddleRight;

            #endregion
            this.MaximizeBox = true;
            this.MinimizeBox = true;

            // Both view buttons start disabled. Following the designer wiring, btVerCuenta's click
            // goes to BtVerPrevision_Click and btVerAsiento's click goes to BtVerFactura_Click.
            this.btVerCuenta.Enabled = false;
            this.btVerAsiento.Enabled = false;

            DateTime ldFecIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldFecFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            // Keeps the month and day of the period start but takes the year from the first key of
            // DB._oAliasDBEjer, in that collection's enumeration order. First() throws on an empty
            // collection, Convert.ToInt16 throws on a non-numeric key, and the DateTime
            // constructor throws when the day is 29 February in a non-leap year.
            ldFecIni = new DateTime(Convert.ToInt16(DB._oAliasDBEjer.First().Key), ldFecIni.Month, ldFecIni.Day);

            // Example: with alias keys for three consecutive years and _bEjercicioPartido false,
            // the range runs from the start day in the first year to the end day in the third
            // year. With _bEjercicioPartido true, the end keeps the year read from wd_periodofin.
            if (!_bEjercicioPartido)
            {
                ldFecFin = new DateTime(Convert.ToInt16(DB._oAliasDBEjer.Last().Key), ldFecFin.Month, ldFecFin.Day);
            }

            // Both bounds are formatted with EW_GLOBAL._CustomFormatDate, so the text follows
            // whatever pattern that global holds.
            string lcFechaIni = ldFecIni.ToString(EW_GLOBAL._CustomFormatDate);
            string lcFechaFin = ldFecFin.ToString(EW_GLOBAL._CustomFormatDate);

            string lcFechaHoy = ldFecFin.ToString(EW_GLOBAL._CustomFormatDate);

            // Guard: if either the wc_CtaEnt value or the wc_banco value is shorter than three
            // characters after trimming, loading stops here. SuprimirOpcionTodas and the reload
            // are then skipped and the grid stays empty; a blank value counts as length zero.
            if (EW_GLOBAL._GetVariable("wc_CtaEnt").ToString().Trim().Length < 3 ||
                EW_GLOBAL._GetVariable("wc_banco").ToString().Trim().Length < 3) return;
            this.SuprimirOpcionTodas();

            // Se setea la divisa por Empresa
            string DivisaDefecto = "";
            if (string.IsNullOrWhiteSpace(Convert.ToString(DivisaDefecto))) DivisaDefecto = _MonedaEmpresa;

            Recargar_Previsiones();
        }

        protected override void OnShown(EventArgs e) {
            // base.OnShown raises Shown and so runs frmBusquedaAsientos_Shown before the grid
            // handlers are attached. Grid events raised before this point, such as during loading
            // or filling, are not handled.
            base.OnShown(e);
            this.SuscripcionEventos();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            base.OnClosing(e);
            // Each -= builds a new delegate, which still removes the earlier handler because
            // delegates compare equal by target and method.
            this.CancelarSuscripcionEventos();
        }
        #endregion

        #region Eventos Grid
        private void EwgridDetalle__Event_ToggleSeleccionCheck(bool tlEstado) {
            bool lmDivisa = false;

            this._lSelTodas = tlEstado;
            // Moving focus to btSalir1 takes it off the grid, which ends any cell edit in progress
            // there.
            this.btSalir1.Focus();
            if (this.ewgridDetalle.Rows.Count > 0) {
                for (int i = 0; i < this.ewgridDetalle.Rows.Count; i++) {
                }
            }
        }

        private void EwgridDetalle_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e) {


            // Clicks on a header report RowIndex -1 and are dropped, so a double-click on a header
            // is never forwarded.
            if (e.RowIndex == -1) return;
            // A double-click on cell content is handled like a single click. The grid also raises
            // CellContentClick for the first click of a double-click, so the click logic runs
            // twice for one double-click.
            this.EwgridDetalle_CellContentClick(sender, e);
        }

        private void EwgridDetalle_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            // The header check comes before the Rows indexer, which throws for index -1.
            if (e.RowIndex == -1 || this.ewgridDetalle.Rows[e.RowIndex] == null) return;

            // The column name is trimmed and lowercased before comparing, so 'sel', 'Sel' and '
            // SEL ' all match the selection column built in ConfigurarGrid.
            if (this.ewgridDetalle.Columns[e.ColumnIndex].Name.Trim().ToLower() == "sel") {

                if (this.ewgridDetalle.CurrentRow != null) {
                    DataGridViewRow row = this.ewgridDetalle.CurrentRow;
                }

            }
        }

        private void EwgridDetalle_CellValidated(object sender, DataGridViewCellEventArgs e) {
            foreach (DataGridViewRow row in this.ewgridDetalle.Rows) {

            }

        }

        private void EwgridDetalle_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            // Header cells report RowIndex -1 and are skipped before any indexing.
            if (e.RowIndex == -1) return;

            // The name is normalized the same way as in the click handler, so 'Entrega' or
            // 'ENTREGA DIVISA' also match below.
            string lcColName = this.ewgridDetalle.Columns[e.ColumnIndex].Name.Trim().ToLower();

            if (lcColName == "entrega" || lcColName == "entrega divisa") {

                if (this.ewgridDetalle.CurrentRow != null) {
                    DataGridViewRow row = this.ewgridDetalle.CurrentRow;

                    // Convert.ToBoolean gives false for a null cell value but throws
                    // InvalidCastException for DBNull.
                    bool lmSelOld = Convert.ToBoolean(row.Cells["sel"].Value);

                    bool lmSelNew = Convert.ToBoolean(row.Cells["sel"].Value);
                }
            }
        }
        #endregion

        #region Suscribir eventos
        /// <summary>
        /// Called once, from OnShown. A second call would attach each handler again, and each would
        /// then run twice per event.
        /// </summary>
        private void SuscripcionEventos() {
            this.ewgridDetalle.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridDetalle_CellContentClick);
            this.ewgridDetalle.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridDetalle_CellContentDoubleClick);
            this.ewgridDetalle._Event_ToggleSeleccionCheck += new brinoria.objetos.ewgrid._ToggleSeleccionCheck(this.EwgridDetalle__Event_ToggleSeleccionCheck);
            this.ewgridDetalle.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.EwgridDetalle_CellValidating);
            this.ewgridDetalle.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridDetalle_CellValidated);
            this.ewgridDetalle.RowEnter += new DataGridViewCellEventHandler(this.EwgridDetalle_RowEnter);
        }

        /// <summary>
        /// Must remove exactly the handlers that SuscripcionEventos adds; removing a handler that
        /// was never added does nothing.
        /// </summary>
        private void CancelarSuscripcionEventos() {
            this.ewgridDetalle.CellContentClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridDetalle_CellContentClick);
            this.ewgridDetalle.CellContentDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridDetalle_CellContentDoubleClick);
            this.ewgridDetalle._Event_ToggleSeleccionCheck -= new brinoria.objetos.ewgrid._ToggleSeleccionCheck(this.EwgridDetalle__Event_ToggleSeleccionCheck);
            this.ewgridDetalle.CellValidating -= new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.EwgridDetalle_CellValidating);
            this.ewgridDetalle.CellValidated -= new System.Windows.Forms.DataGridViewCellEventHandler(this.EwgridDetalle_CellValidated);
            this.ewgridDetalle.RowEnter -= new DataGridViewCellEventHandler(this.EwgridDetalle_RowEnter);
        }
        #endregion

        #region Configurar grid
        /// <summary>
        /// lcClienteIni and lcClienteFin decide only whether the Cuenta and Cliente columns are
        /// visible, and only at the moment the columns are first built.
        /// </summary>
        private void ConfigurarGrid(string lcClienteIni, string lcClienteFin) {

            this.ewgridDetalle.Refresh();
            // With automatic generation off, only the columns created below appear; source fields
            // without a matching DataPropertyName are not shown.
            this.ewgridDetalle.AutoGenerateColumns = false;
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.AllowUserToAddRows = false;
            this.ewgridDetalle.AllowUserToDeleteRows = false;
            this.ewgridDetalle._FiltrarPorColumna = true;
            this.ewgridDetalle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ewgridDetalle.AllowUserToResizeRows = false;
            this.ewgridDetalle.AllowUserToResizeColumns = true;
            this.ewgridDetalle.AllowUserToOrderColumns = false;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Barras de desplazamiento
            this.ewgridDetalle.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            // Facilitar pasar a Excel las previsiones 
            this.ewgridDetalle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.ewgridDetalle.MultiSelect = true;

            // No recargar o borrar los filtros de columnas al cambiar criterios de búsqueda
            if (!this.lRecargarFiltrosColumnas) {
                // Runs on every call except during a refresh-button reload. That reload has just
                // removed all column filters, and restoring them would bring back the filters the
                // user asked to clear.
                ewgridDetalle._PanelFiltrosColumnas._RestoreFiltros();
                ewgridDetalle._PanelFiltrosColumnas._RestoreOrder();
            }

            // Columns are created only while the grid has none, so later calls keep the first set
            // unchanged. For example, a first call with '430' and '430' hides Cuenta and Cliente,
            // and a later call with different values does not show them.
            if (this.ewgridDetalle.Columns.Count <= 0) {

                #region Sel
                // The only editable column. Its name 'sel' is what the click and validating
                // handlers look up, and it binds to a source field named sel when the source has
                // one.
                using (ewDataGridViewCheckBoxColumn col = new ewDataGridViewCheckBoxColumn()) {
                    col.Name = "sel";
                    col.HeaderText = " ";
                    col._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                    col._SelectionColumn = true;
                    col.ValueType = typeof(bool);
                    col.Visible = true;
                    col.ReadOnly = false;
                    col.Width = 30;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "sel";

                    this.ewgridDetalle.Columns.Add(col);
                }
                #endregion

                #region Cliente
                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Cuenta";
                    col.HeaderText = "Cuenta";
                    col.ValueType = typeof(string);
                    col.Width = 70;
                    col.Visible = (lcClienteIni != lcClienteFin); // mostrar solo si el filtro están relajado
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // The header reads Cuenta, but the value comes from the source field cliente;
                    // the Cliente column below takes its text from nombre.
                    col.DataPropertyName = "cliente";
                    col.ValueType = typeof(string);

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Cliente";
                    col.HeaderText = "Cliente";
                    col.ValueType = typeof(string);
                    col.Width = 180;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.MinimumWidth = 180;
                    col.Visible = (lcClienteIni != lcClienteFin); // mostrar solo si el filtro están relajado
                    col.DataPropertyName = "nombre";
                    col.ValueType = typeof(string);

                    this.ewgridDetalle.Columns.Add(col);
                }
                #endregion

                #region Factura

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Factura";
                    col.HeaderText = "Nº factura"; // Factura
                    col.ValueType = typeof(string);
                    col.Width = 100;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    // AllCells sizing measures every row during layout, so the width of 100 is
                    // only a starting value. The minimum of 85 below keeps the column from
                    // shrinking further.
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    col.MinimumWidth = 85;
                    col.DataPropertyName = "factura";
                    col.ValueType = typeof(string);

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Orden";
                    col.HeaderText = "Orden";
                    col.ValueType = typeof(int);
                    col.Width = 60;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "orden";

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Referencia";
                    col.HeaderText = "Referencia"; // Referencia
                    col.ValueType = typeof(string);
                    col.Width = 100;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.MinimumWidth = 85;
                    col.DataPropertyName = "referencia";
                    col.ValueType = typeof(string);

                    this.ewgridDetalle.Columns.Add(col);
                }
                #endregion
                #region num fra expedicion
                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "FraExpedicion";
                    col.HeaderText = "Nº Fra. Expedición"; // Factura
                    col.ValueType = typeof(string);
                    col.Width = 100;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.MinimumWidth = 85;
                    // Bound to the source field siiframod, not to a field named after the column.
                    col.DataPropertyName = "siiframod";
                    col.ValueType = typeof(string);

                    this.ewgridDetalle.Columns.Add(col);
                }
                #endregion
                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Emision";
                    col.HeaderText = "Emisión";
                    col.ValueType = typeof(DateTime);
                    // The dd/MM/yyyy format applies only when the cell value is a DateTime; string
                    // values from the source are shown unformatted.
                    col.DefaultCellStyle.Format = "dd/MM/yyyy";
                    col.Width = 75;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "emision";

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Vencim";
                    col.HeaderText = "Vencimiento";
                    col.ValueType = typeof(DateTime);
                    col.DefaultCellStyle.Format = "dd/MM/yyyy";
                    col.Width = 85;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "vencim";

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewCheckBoxColumn col = new ewDataGridViewCheckBoxColumn()) {
                    col.Name = "Impago";
                    col.HeaderText = "Impago";
                    col.ValueType = typeof(bool);
                    // This column is hidden whenever wl_torbetro is set.
                    col.Visible = !_llTorbetro;
                    col.ReadOnly = true;
                    col.Width = 75;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.DataPropertyName = "impago";
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewCheckBoxColumn col = new ewDataGridViewCheckBoxColumn()) {
                    col.Name = "Cobrada";
                    col.HeaderText = "Cobrada";
                    col.ValueType = typeof(bool);
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.Width = 80;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "cobrada";

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "pagare";
                    col.HeaderText = "Pagaré";
                    col.ValueType = typeof(string);
                    col.Width = 75;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "pagare";
                    col.ValueType = typeof(string);

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "remesa";
                    col.HeaderText = "Remesa";
                    col.ValueType = typeof(string);
                    col.Width = 75;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "num_remesa";
                    col.ValueType = typeof(string);

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Periodo";
                    col.HeaderText = "Periodo";
                    col.ValueType = typeof(string);
                    col.Width = 80;
                    // Hidden but still bound, like Pendiente, Empresa and Impagado below, so code
                    // can read these values from each row by column name.
                    col.Visible = false;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.DataPropertyName = "periodo";
                    col.ValueType = typeof(string);

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Pendiente";
                    col.HeaderText = "Pendiente";
                    col.ValueType = typeof(string);
                    col.Width = 80;
                    col.Visible = false;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.DataPropertyName = "pendiente";
                    col.ValueType = typeof(string);

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Empresa";
                    col.HeaderText = "Empresa";
                    col.ValueType = typeof(string);
                    col.Width = 80;
                    col.Visible = false;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.DataPropertyName = "empresa";
                    col.ValueType = typeof(string);

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Impagado";
                    col.HeaderText = "Impagado";
                    // Impagado is a hidden numeric column bound to impagado, separate from the
                    // visible Impago checkbox bound to impago.
                    col.ValueType = typeof(int);
                    col.Visible = false;
                    col.ReadOnly = true;
                    col.Width = 80;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.DataPropertyName = "impagado";

                    this.ewgridDetalle.Columns.Add(col);
                }
                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "FPago";
                    col.HeaderText = "F.Pago";
                    col.ValueType = typeof(string);
                    col.Width = 150;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "fnombre";
                    col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Mandato";
                    col.HeaderText = "Mandato";
                    col.ValueType = typeof(string);
                    col.Width = 220;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "mandato";
                    col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "tiposepa";
                    col.HeaderText = "Esquema SEPA";
                    col.ValueType = typeof(string);
                    col.Width = 60;
                    // Hidden companion of the visible Sepa column: this one is bound to tiposepa
                    // and that one to nomsepa.
                    col.Visible = false;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.DataPropertyName = "tiposepa";
                    col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Sepa";
                    col.HeaderText = "Esq. SEPA";
                    col.ValueType = typeof(string);
                    col.Width = 85;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic; ;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "nomsepa";
                    col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "Banco";
                    col.HeaderText = "Banco";
                    col.ValueType = typeof(string);
                    col.Width = 100;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "banco";
                    col.ValueType = typeof(string);

                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "BancoPrev";
                    col.HeaderText = "Banco previsto";
                    col.ValueType = typeof(string);
                    col.Width = 120;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // Bound to banco_prev, separate from the Banco column above, which reads
                    // banco.
                    col.DataPropertyName = "banco_prev";
                    col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(col);
                }

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn()) {
                    col.Name = "refundir";
                    col.HeaderText = "Agrupación";
                    col.ValueType = typeof(string);
                    col.Width = 130;
                    col.Visible = true;
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.SortMode = DataGridViewColumnSortMode.Automatic;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.DataPropertyName = "refundir";
                    col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(col);
                }
            }
        }
        #endregion

        #region Eventos Botones
        private void BtDocCancelar1_Click(object sender, EventArgs e) {
            // Close raises the closing events, so OnClosing still removes the grid handlers when
            // the user leaves through this button.
            this.Close();
        }

        /// <summary>
        /// Handles btVerCuenta through the designer wiring; OnLoad disables that button.
        /// </summary>
        private void BtVerPrevision_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Handles btVerAsiento through the designer wiring; OnLoad also disables that button.
        /// </summary>
        private void BtVerFactura_Click(object sender, EventArgs e) {
        }

        private void EwgridDetalle_RowEnter(object sender, DataGridViewCellEventArgs e) {

            int lnRow = e.RowIndex;

        }
        #endregion

        #region Códigos
        private void CmbDivisa1__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk) {
        }
        #endregion

        #region Timer
        private void Timer1_Tick(object sender, EventArgs e) {
            // The timer disables itself first, so each start yields exactly one tick even with the
            // designer's 50 ms interval.
            this.timer1.Enabled = false;

            string lcStart = _Cliente;
            // A blank _Cliente ends the tick with nothing else done.
            if (string.IsNullOrWhiteSpace(lcStart)) return;
        }
        #endregion

        #region Acciones

        #region Actualización de datos
        private void Recargar_Previsiones() {

        }

        private void BtRefrescar_Click(object sender, EventArgs e) {
            // Clears every column filter before reloading. lRecargarFiltrosColumnas is true only
            // around the reload call, so ConfigurarGrid does not restore the filters just cleared.
            this.ewgridDetalle._PanelFiltrosColumnas._QuitarTodosFiltros();
            this.lRecargarFiltrosColumnas = true;
            this.Recargar_Previsiones();
            // The flag is reset only after a normal return. If the reload throws, the flag stays
            // true and the next reload also skips restoring filters.
            this.lRecargarFiltrosColumnas = false;
        }
        #endregion

        #endregion

        #region Suprimir opción todas
        private void SuprimirOpcionTodas() {
        }
        #endregion

        /// <summary>
        /// Wired to Shown in InitializeComponent and run from base.OnShown, before the grid
        /// handlers are attached.
        /// </summary>
        private void frmBusquedaAsientos_Shown(object sender, EventArgs e) {
            System.Drawing.Rectangle Res = Screen.PrimaryScreen.WorkingArea;

            // Compares the outer size with the working area of the primary screen only, whichever
            // screen the form is on. Example: a client height of 762 plus borders exceeds a
            // working area 728 pixels high, so the form opens maximized even though its width
            // fits.
            if (this.Size.Width > Res.Width || this.Size.Height > Res.Height) {
                this.WindowState = FormWindowState.Maximized;
            }

        }

        private void btBorrarFiltros_Click(object sender, EventArgs e) {

        }
    }
}
