/*
 * Windows Forms screen that lists certified invoice records for the session's company and year in
 * up to three tabs, each hosting a GridRegistrosVeriFactu control, filtered by period, date range,
 * a state combo and an optional terminal. Construction reads session globals, builds the XML root
 * folder, removes tabs according to the stored certification state and the configured system, and
 * loads column definitions into every grid control; Load and Shown then finish grid and button
 * layout. Refresh queries the records, binds them to the hidden ewgridDatos and to the active
 * tab's control, and prepares the print button. When a send incident flag is set, the accept
 * button turns into a manual send of pending records, run by reflection on another form and
 * reported through a progress bar fed by controller events. In SeleccionNoVeriFactu mode the form
 * works as a picker whose accept button copies the No VERI*FACTU rows into _dtSeleccion.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.UserControls;
using brinoria.@global;
using brinoria.contabilidad.Clases;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static brinoria.reports.Report;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// All three tab controls share the XML root folder and the legend colors of this form, and
    /// every button handler finds its target control from the selected tab's text through
    /// Comprobar_indicePestanaActiva rather than from the tab position.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class frmRegFactVerifactu : brinoria.formul.Forms.FormSalir
    {
        /// <summary>
        /// The legend swatches' BackColor is the one source of state colors: row painting on
        /// ewgridDatos and the print forecolor columns read these properties live, while the three
        /// grid controls receive a copy of the colors when they are built in constructorVarios.
        /// </summary>
        public Color ColorAceptadas { get { return ShapeLeyendaAceptadas.BackColor; } }
        public Color ColorAceptErrores { get { return ShapeLeyendaAceptErrores.BackColor; } }
        public Color ColorRechazadas { get { return ShapeLeyendaRechazadas.BackColor; } }

        /// <summary>
        /// Only checked in frmRegFactVerifactu_Shown, so it has to be set before the form is shown;
        /// when true the active tab is loaded with obtenerDatos at that point.
        /// </summary>
        public bool _MostrarDatosAlEntrar { get; set; }
        /// <summary>
        /// Passed unchanged as the last argument of ObtenerDatosRegFactu on every refresh; it stays
        /// empty unless a caller sets it.
        /// </summary>
        public string _TerminalFiltro { get { return _cTerminalFiltro; } set { _cTerminalFiltro = value; } }

        // *** Variables privadas ***
        private string _cRutaRaizFicherosXml = string.Empty;
        private enum EstadoSistema { [System.ComponentModel.Description("VERI*FACTU")]  VERIFACTU = 0, [System.ComponentModel.Description("NO VERI*FACTU")] NOVERIFACTU = 1  };
        /// <summary>
        /// The values must match the integers stored in the idestadoadm column, because print and
        /// row painting turn that column into this enum with Convert.ToInt32 and Enum.Parse; for
        /// example 3 becomes Rechazada and the row is painted with the red swatch.
        /// </summary>
        private enum EstadoAdministracion { [System.ComponentModel.Description("Pendiente")] Pendiente = 0, [System.ComponentModel.Description("Aceptada")] Aceptada = 1, [System.ComponentModel.Description("Aceptada con errores")] AceptadaConErrores = 2, [System.ComponentModel.Description("Rechazada")] Rechazada = 3 };

        /// <summary>
        /// Amount mask for the wc_total key; configurarGrid takes the display format, decimal
        /// places and allowed range of both numeric columns from it.
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascaraImporte = new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total);

        // Variables globales
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// These session globals are read once, when the field initializers run before any
        /// constructor body, so a change to the globals after construction is not seen by an open
        /// form.
        /// </summary>
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Chooses the period code format in getPeriodo: a plain period number when false,
        /// "yy/period" when true.
        /// </summary>
        private bool _lEjerPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        private bool _llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        /// <summary>
        /// Start and end of the session period; constructorVarios copies them into the two date
        /// pickers as the initial filter range.
        /// </summary>
        private DateTime _dPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        private bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// Backing field of _TerminalFiltro.
        /// </summary>
        private string _cTerminalFiltro = string.Empty;
        /// <summary>
        /// Normal is plain browsing; SeleccionNoVeriFactu turns the form into a picker that keeps
        /// only the No VERI*FACTU tab, swaps the exit button for accept and cancel, skips row
        /// coloring and never reports a send incident.
        /// </summary>
        public enum TipoSeleccion
        {
            Normal,
            SeleccionNoVeriFactu
        };

        /// <summary>
        /// Picker result: BtDocAceptar1_Click fills it with a copy of the No VERI*FACTU control's
        /// _dtRegistros, and it stays null when that table is null or a send ran instead.
        /// </summary>
        public DataTable _dtSeleccion;
        /// <summary>
        /// One control per tab, created in constructorVarios and added to its tab page; the loaders
        /// and the subscribe and close code still call all three even after their pages are removed
        /// from the tab control.
        /// </summary>
        private UserControls.GridRegistrosVeriFactu userControl_VeriFactu;
        private UserControls.GridRegistrosVeriFactu userControl_NoVeriFactu;
        private UserControls.GridRegistrosVeriFactu userControl_Todos;
        /// <summary>
        /// Only the TipoSeleccion constructor changes it, and it does so before constructorVarios
        /// reads it to prune tabs and to build the No VERI*FACTU column definitions.
        /// </summary>
        private TipoSeleccion _lTipoSeleccion = TipoSeleccion.Normal;
        /// <summary>
        /// Value preselected in the state combo; the first Comprobar_Fc_Term call in
        /// constructorVarios runs before populateComboEstado, so an existing send incident replaces
        /// it with Pendientes and that state is the one shown.
        /// </summary>
        private EstadoEnvio _lEstadoEnvio;
        /// <summary>
        /// Number of pending documents in the current send, set in EnviarPendientes before the
        /// progress bar starts; it is both the bar's Maximum and the factor that turns a percentage
        /// into a document count.
        /// </summary>
        private int _TotalDocumentos;
        // Constructor
        public frmRegFactVerifactu()
        {
            // InitializeComponent must run first because constructorVarios and programarEventos
            // touch the designer controls; the DesignMode check skips that setup in the designer.
            // The refresh below depends on btDocAceptar1.Visible, which constructorVarios first
            // sets to false and Comprobar_Fc_Term sets back to true only when a send incident
            // exists.
            InitializeComponent();
            if (!DesignMode)
            {
                constructorVarios();
                programarEventos();
            }
            // para que haga la carga del Grid la primera vez
            // y no salga vacío
            if (this.btDocAceptar1.Visible)
            {
                // The first load goes through the same path as the Refresh button, so the hidden
                // grid, the active tab's control and the print setup are filled together.
                btRefrescar_Click(btRefrescar, new EventArgs());
            }
        }
        /// <summary>
        /// Picker constructor: the mode is stored after InitializeComponent and before
        /// constructorVarios, which reads it to remove tabs and passes it to the No VERI*FACTU
        /// column definitions.
        /// </summary>
        public frmRegFactVerifactu(TipoSeleccion tlTipoSeleccion)
        {
            InitializeComponent();
            _lTipoSeleccion = tlTipoSeleccion;

            if (!DesignMode)
            {
                constructorVarios();
                programarEventos();
            }
            // para que haga la carga del Grid la primera vez
            // y no salga vacío
            if (this.btDocAceptar1.Visible)
            {
                btRefrescar_Click(btRefrescar, new EventArgs());
            }
        }

        /// <summary>
        /// State constructor: the value is stored before constructorVarios so populateComboEstado
        /// can preselect it, though the first Comprobar_Fc_Term call replaces it with Pendientes
        /// when a send incident exists.
        /// </summary>
        public frmRegFactVerifactu(EstadoEnvio tlEstadoEnvio)
        {
            InitializeComponent();
            _lEstadoEnvio = tlEstadoEnvio;

            if (!DesignMode)
            {
                constructorVarios();
                programarEventos();
            }
            // para que haga la carga del Grid la primera vez
            // y no salga vacío
            if (this.btDocAceptar1.Visible)
            {
                btRefrescar_Click(btRefrescar, new EventArgs());
            }
        }

        // Métodos privados
        private void constructorVarios()
        {
            //Variables del Formulario padre
            _MostrarAccesoFavoritos = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = true;
            _MostrarCrearAccesoDirecto = false;

            _Pantalla = "REGFACTVERIFACTU";

            // The send widgets start hidden; Comprobar_Fc_Term shows the PRE label, and
            // EnviarPendientes and ProgressBar show the bar and its label while a send runs.
            ewLblEnvioPre.Visible = false;
            btEnvioPendientes.Visible = false;
            ewprogressbar1.Visible = false;
            ewlblProgress.Visible = false;

            // Iconos
            btDocAceptar1.Visible = false;
            btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            btRefrescar.ImageAlign = ContentAlignment.MiddleLeft;

            btImprimir.Image = brinoria.images.Properties.Resources.doc_print;
            btImprimir.ImageAlign = ContentAlignment.MiddleLeft;

            // The default range is the session period; choosing a period in txtPeriodo or
            // txtPeriodoHasta later overwrites these dates.
            dtFechaDesde.Value = this._dPeriodoIni;
            dtFechaHasta.Value = this._dPeriodoFin;

            txtPeriodo._PermitirFiltradoAutomaticoTextoParcial = false;
            ewEmpresa.Text = Convert.ToString(EW_GLOBAL._GetVariable("wc_empnombre1"));
            ewEjercicio.Text = _lcAny;

            // Builds the XML root as <wc_IniServidor>\MODULOS\<add-on name>\<group
            // code>\<company>\<year>, each part trimmed; for example server folder "S", group 1,
            // company "E" and year "Y" give "S\MODULOS\<add-on name>\1\E\Y". The grid controls
            // receive this root, and the cell click viewer adds the C_E subfolders to it.
            string cIniServidor = EW_GLOBAL._GetVariable("wc_IniServidor").ToString().Trim();
            cIniServidor = Path.Combine(cIniServidor, "MODULOS");
            cIniServidor = Path.Combine(cIniServidor, FACTUCERT._NombreAddOn);
            cIniServidor = Path.Combine(cIniServidor, brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual().ToString().Trim());
            cIniServidor = Path.Combine(cIniServidor, EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
            cIniServidor = Path.Combine(cIniServidor, EW_GLOBAL._GetVariable("wc_any").ToString().Trim());
            _cRutaRaizFicherosXml = cIniServidor;

            // This first check uses the configured system rather than the selected tab, since the
            // tabs have not been pruned yet; it runs before populateComboEstado, so a pending
            // incident ends up preselected in the combo.
            Comprobar_Fc_Term(FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu));

            // Filtro estado
            populateComboEstado(_lEstadoEnvio);

            // User controls
            userControl_VeriFactu = new GridRegistrosVeriFactu(_cRutaRaizFicherosXml)
            {
                Tag = "VERI*FACTU",
                Dock = DockStyle.Fill,
                ColorAceptadas = this.ShapeLeyendaAceptadas.BackColor,
                ColorAceptErrores = this.ShapeLeyendaAceptErrores.BackColor,
                ColorRechazadas = this.ShapeLeyendaRechazadas.BackColor,
            };

            // Built the same way as the VERI*FACTU control, only the Tag differs; the colors are
            // copied values, so a later change of a legend swatch does not reach the grid
            // controls.
            userControl_NoVeriFactu = new GridRegistrosVeriFactu(_cRutaRaizFicherosXml)
            {
                Tag = "NO VERI*FACTU",
                Dock = DockStyle.Fill,
                ColorAceptadas = this.ShapeLeyendaAceptadas.BackColor,
                ColorAceptErrores = this.ShapeLeyendaAceptErrores.BackColor,
                ColorRechazadas = this.ShapeLeyendaRechazadas.BackColor,
            };

            userControl_Todos = new GridRegistrosVeriFactu(_cRutaRaizFicherosXml)
            {
                Tag = "Todos",
                Dock = DockStyle.Fill,
                ColorAceptadas = this.ShapeLeyendaAceptadas.BackColor,
                ColorAceptErrores = this.ShapeLeyendaAceptErrores.BackColor,
                ColorRechazadas = this.ShapeLeyendaRechazadas.BackColor,
            };

            // tabPageVeriFactu-tabPageNoVeriFactu-tabPageTodos
            // ¿dónde añadimos los controles?
            this.tabPageVeriFactu.Controls.Add(this.userControl_VeriFactu);
            this.tabPageNoVeriFactu.Controls.Add(this.userControl_NoVeriFactu);
            this.tabPageTodos.Controls.Add(this.userControl_Todos);

            // The stored state for the company and year is combined with the configured system:
            // the VeriFactu system with state 0 or 2 keeps only the VERI*FACTU tab; the Requerido
            // system with state 0 or 3 keeps only the No VERI*FACTU tab and hides the state filter
            // and the legend; any other combination keeps all three tabs.
            DataAccess.Clases.CertificationDA objCertificationDA = new DataAccess.Clases.CertificationDA();
            int lEstado = objCertificationDA.ObtenerRegistroEstvericert(_cEmpresa, _lcAny);
            if (lEstado == 0 && FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) ||
                (lEstado == 2 && FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu)))
            {
                ewtcRegistros.TabPages.Remove(tabPageNoVeriFactu);
                ewtcRegistros.TabPages.Remove(tabPageTodos);
            }
            if ((lEstado == 0 && FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido)) ||
                (lEstado == 3 && FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido)))
            {
                ewtcRegistros.TabPages.Remove(tabPageVeriFactu);
                ewtcRegistros.TabPages.Remove(tabPageTodos);
                ewLblMostrarReg.Visible = false;
                cmbMostrarRegistros.Visible = false;
                ewFlowLayoutPanelLeyendas.Visible = false;
            }
            // Picker mode removes the same pages as the Requerido branch, whatever the stored
            // state is, and flattens the tab strip: button appearance with a fixed 0 by 1 item
            // size leaves the headers practically invisible.
            if (_lTipoSeleccion == TipoSeleccion.SeleccionNoVeriFactu)
            {
                ewtcRegistros.TabPages.Remove(tabPageVeriFactu);
                ewtcRegistros.TabPages.Remove(tabPageTodos);
                ewLblMostrarReg.Visible = false;
                cmbMostrarRegistros.Visible = false;
                ewtcRegistros.Appearance = TabAppearance.Buttons;
                ewtcRegistros.ItemSize = new Size(0, 1);
                ewtcRegistros.SizeMode = TabSizeMode.Fixed;
                ewFlowLayoutPanelLeyendas.Visible = false;
            }

            // Carga datos grids y configurarGrid
            SomeMethodToLoadData();
            // The grid stays hidden but is still configured in Load and bound to every query
            // result in obtenerDatos, and the print and paint handlers work from it.
            ewgridDatos.Visible = false;

            // This check reads the page name at the selected position, whereas the handlers map
            // the tab text; the copy button stays visible only when the No VERI*FACTU page is
            // selected first.
            if (ewtcRegistros.TabPages[ewtcRegistros.SelectedIndex].Name != "tabPageNoVeriFactu")
                this.btCopiarFichero.Visible = false;

            // Second check with the selected tab: the send button and PRE label are hidden unless
            // the VERI*FACTU page is selected.
            Comprobar_Fc_Term(ewtcRegistros.TabPages[ewtcRegistros.SelectedIndex].Name == "tabPageVeriFactu");

            // Hooks the events inside each grid control; OnClosing unhooks them with false, so
            // both calls have to stay paired to avoid doubled handlers.
            SuscribirEventosUserControls(true);
        }

        /// <summary>
        /// Hides the legend while No VERI*FACTU is selected and shows it for any other tab; it runs
        /// alongside ewtcRegistros_SelectedIndexChanged, which is subscribed to the same event.
        /// </summary>
        private void EwtcRegistros_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ewtcRegistros.SelectedTab.Name == "tabPageNoVeriFactu")
            {
                ewFlowLayoutPanelLeyendas.Visible = false;
                return;
            }
            ewFlowLayoutPanelLeyendas.Visible = true;
        }

        /// <summary>
        /// The form's own handlers are removed first, then the print table and the hidden grid's
        /// table are emptied, and the grid controls are unhooked last, just before the base close
        /// logic runs.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            cancelarEventos();
            // si hemos utilizado la impresión, hay que limpiar las tablas.
            if (btImprimir != null && btImprimir._DataTable != null)
            {
                btImprimir._DataTable.Clear();
                btImprimir._DataTable = null;
                // From here on the field is null; cancelarEventos, which reads btImprimir, has
                // already run above.
                btImprimir = null;
            }
            // The is check also fails on null, so only a bound DataTable is cleared.
            if (ewgridDatos != null && ewgridDatos.DataSource != null && ewgridDatos.DataSource is DataTable)
                (ewgridDatos.DataSource as DataTable).Clear();

            SuscribirEventosUserControls(false);
            base.OnClosing(e);
        }

        /// <summary>
        /// Each getter returns whatever the control's DefinicionColumnasGrid yields, and
        /// SomeMethodToLoadData hands it unchanged to LoadData; only the No VERI*FACTU control
        /// receives the form's selection mode, the other two always get Normal.
        /// </summary>
        private object GetData_VeriFactu() { return userControl_VeriFactu.DefinicionColumnasGrid(((int)EstadoSistema.VERIFACTU), TipoSeleccion.Normal); }
        private object GetData_NoVeriFactu() { return userControl_NoVeriFactu.DefinicionColumnasGrid(((int)EstadoSistema.NOVERIFACTU), _lTipoSeleccion); }
        private object GetData_Todos() { return userControl_Todos.DefinicionColumnasGrid(2, TipoSeleccion.Normal); }

        private void LoadData_Tab(int tabIndex, object dataSource)
        {
            switch (tabIndex)
            {
                case 0:
                    userControl_VeriFactu.LoadData(dataSource);
                    break;
                case 1:
                    userControl_NoVeriFactu.LoadData(dataSource);
                    break;
                case 2:
                    userControl_Todos.LoadData(dataSource);
                    break;
            }
        }

        /// <summary>
        /// Called with true at the end of constructorVarios and with false in OnClosing.
        /// </summary>
        public void SuscribirEventosUserControls(bool tlSuscribir)
        {
            if (tlSuscribir)
            {
                userControl_VeriFactu.SuscribirEventos();
                userControl_NoVeriFactu.SuscribirEventos();
                userControl_Todos.SuscribirEventos();
            }
            else
            {
                userControl_VeriFactu.CancelarEventos();
                userControl_NoVeriFactu.CancelarEventos();
                userControl_Todos.CancelarEventos();
            }
        }

        /// <summary>
        /// All three definitions are obtained before any control is loaded, then each goes to the
        /// control with the matching index.
        /// </summary>
        private void SomeMethodToLoadData()
        {
            var dsVeriFactu = GetData_VeriFactu();
            var dsNoVeriFactu = GetData_NoVeriFactu();
            var dsTodos = GetData_Todos();

            LoadData_Tab(0, dsVeriFactu);
            LoadData_Tab(1, dsNoVeriFactu);
            LoadData_Tab(2, dsTodos);
        }

        // Usamos el index que es la forma que tenéis de mapear los tabs
        private void VerAsiento_Tab(int tabIndex)
        {
            // Dispatches to the control of the mapped tab index and does nothing for other values;
            // VerDocumento_Tab, VerCliente_Tab and VerDatosCertif_Tab use the same mapping.
            switch (tabIndex)
            {
                case 0: this.userControl_VeriFactu.VerAsiento(); break;
                case 1: this.userControl_NoVeriFactu.VerAsiento(); break;
                case 2: this.userControl_Todos.VerAsiento(); break;
            }
        }

        private void VerDocumento_Tab(int tabIndex)
        {
            switch (tabIndex)
            {
                case 0: this.userControl_VeriFactu.VerDocumento(); break;
                case 1: this.userControl_NoVeriFactu.VerDocumento(); break;
                case 2: this.userControl_Todos.VerDocumento(); break;
            }
        }

        private void VerCliente_Tab(int tabIndex)
        {
            switch (tabIndex)
            {
                case 0: this.userControl_VeriFactu.VerCliente(); break;
                case 1: this.userControl_NoVeriFactu.VerCliente(); break;
                case 2: this.userControl_Todos.VerCliente(); break;
            }
        }

        private void VerDatosCertif_Tab(int tabIndex)
        {
            switch (tabIndex)
            {
                case 0: this.userControl_VeriFactu.VerDatosCertif(); break;
                case 1: this.userControl_NoVeriFactu.VerDatosCertif(); break;
                case 2: this.userControl_Todos.VerDatosCertif(); break;
            }
        }

        private void CopiarFichero_Tab(int tabIndex)
        {
            // Only the No VERI*FACTU control copies files, given the XML root and the current date
            // range; for other indexes the call does nothing, and the copy button is only visible
            // on that tab.
            switch (tabIndex)
            {
                case 1:
                        this.userControl_NoVeriFactu.CopiarFichero(_cRutaRaizFicherosXml, dtFechaDesde.Value, dtFechaHasta.Value);
                    break;
            }
        }

        #region btImprimir
        /// <summary>
        /// Just before printing, the active tab control's VerImprimir table replaces the report
        /// setup made in obtenerDatos; tlOk is left as it came.
        /// </summary>
        private void btImprimir__Click_Before(ref bool tlOk)
        {
            int tabActivoIndice = Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text);
            DataTable oTablaDatos = VerImprimir_Tab(tabActivoIndice);
            configurarImpresion(oTablaDatos);
        }

        /// <summary>
        /// An index with no match returns the new empty table created here.
        /// </summary>
        private DataTable VerImprimir_Tab(int tabIndex)
        {
            DataTable oDtTabImpresion = new DataTable();
            switch (tabIndex)
            {
                case 0: oDtTabImpresion = this.userControl_VeriFactu.VerImprimir(); break;
                case 1: oDtTabImpresion = this.userControl_NoVeriFactu.VerImprimir(); break;
                case 2: oDtTabImpresion = this.userControl_Todos.VerImprimir(); break;
            }
            return oDtTabImpresion;
        }
        #endregion

        /// <summary>
        /// The tab control gets two SelectedIndexChanged handlers whose names differ only in case,
        /// and both run on each tab change. txtPeriodoHasta's handler is wired in
        /// ConfigurarFormularioNoVeriFactu, and btImprimir._Click_Before and
        /// btEnvioPendientes.Click are wired in InitializeComponent.
        /// </summary>
        private void programarEventos()
        {
            btRefrescar.Click += new EventHandler(btRefrescar_Click);
            btVerAsiento.Click += new EventHandler(btVerAsiento_Click);
            btVerDocumento.Click += new EventHandler(btVerDocumento_Click);
            btVerCliente.Click += new EventHandler(btVerCliente_Click);
            btVerDatosCertif.Click += new EventHandler(btVerDatosCertif_Click);

            this.Shown += new EventHandler(frmRegFactVerifactu_Shown);
            this.Load += new EventHandler(frmRegFactVerifactu_Load);
            this.Resize += FrmRegFactVerifactu_Resize;

            // este cambia el período a filtrar
            txtPeriodo._Codigo_Cambiado += TxtPeriodo__Codigo_Cambiado;

            // este pinta el grid
            ewgridDatos.RowPrePaint += new DataGridViewRowPrePaintEventHandler(EwgridDatos_RowPrePaint);

            ewgridDatos.CellClick += EwgridDatos_CellClick;

            btImprimir._onPrintBefore += BtImprimir__onPrintBefore;

            this.btCopiarFichero.Click += new EventHandler(btCopiarFichero_Click);

            this.ewtcRegistros.SelectedIndexChanged += new EventHandler(ewtcRegistros_SelectedIndexChanged);
            this.ewtcRegistros.TabIndexChanged += new EventHandler(ewtcRegistros_TabIndexChanged);
            this.ewtcRegistros.SelectedIndexChanged += new EventHandler(EwtcRegistros_SelectedIndexChanged);
        }

        /// <summary>
        /// Only the No VERI*FACTU control adjusts its column widths, told whether the form is now
        /// maximized.
        /// </summary>
        private void FrmRegFactVerifactu_Resize(object sender, EventArgs e)
        {
            this.userControl_NoVeriFactu._CambiosAnchosColumnas(this.WindowState == FormWindowState.Maximized);
        }

        /// <summary>
        /// Removing with new delegate instances works because delegates are equal when target and
        /// method match; removing a handler that was never added, such as the txtPeriodoHasta one
        /// in Normal mode, is a no-op.
        /// </summary>
        private void cancelarEventos()
        {
            btRefrescar.Click -= new EventHandler(btRefrescar_Click);
            btVerAsiento.Click -= new EventHandler(btVerAsiento_Click);
            btVerDocumento.Click -= new EventHandler(btVerDocumento_Click);
            btVerCliente.Click -= new EventHandler(btVerCliente_Click);
            btVerDatosCertif.Click -= new EventHandler(btVerDatosCertif_Click);

            this.Load -= new EventHandler(frmRegFactVerifactu_Load);
            this.Shown -= new EventHandler(frmRegFactVerifactu_Shown);
            this.Resize -= FrmRegFactVerifactu_Resize;

            // este cambia el período a filtrar
            txtPeriodo._Codigo_Cambiado -= TxtPeriodo__Codigo_Cambiado;

            // este pinta el grid
            ewgridDatos.RowPrePaint -= new DataGridViewRowPrePaintEventHandler(EwgridDatos_RowPrePaint);
            ewgridDatos.CellClick -= EwgridDatos_CellClick;

            btImprimir._onPrintBefore -= BtImprimir__onPrintBefore;
            this.ewtcRegistros.SelectedIndexChanged -= new EventHandler(ewtcRegistros_SelectedIndexChanged);
            this.ewtcRegistros.TabIndexChanged -= new EventHandler(ewtcRegistros_TabIndexChanged);
            this.ewtcRegistros.SelectedIndexChanged -= new EventHandler(EwtcRegistros_SelectedIndexChanged);
            txtPeriodoHasta._Codigo_Cambiado -= FiltroHasta__Codigo_Cambiado;
        }

        //Habilitar el botón para enviar los registros pendientes, según la configuración, y el estado de certificación a VERI*FACTU
        private void Comprobar_Fc_Term(bool tabVerifactu)
        {

            // Three outcomes: VERI*FACTU tab with an incident shows and wires the send button;
            // VERI*FACTU tab without an incident changes nothing, so the earlier visibility stays;
            // any other tab hides the button and the PRE label.
            if (tabVerifactu)
            {
                if (ExisteIncidenciaEnvio())
                {
                    _lEstadoEnvio = EstadoEnvio.Pendientes;
                    // The PRE label is shown only when the environment code is exactly "PRE".
                    ewLblEnvioPre.Visible = FunctionsFactuCert._GetEntorno() == "PRE" ? true : false;
                    btDocAceptar1.Text = "Enviar pendientes";
                    // Places the button 10 pixels to the left of the exit button: with the exit
                    // button at 1126 and a width of 120 this gives 1126 - 120 - 10 = 996.
                    btDocAceptar1.Left = btSalir1.Left - btDocAceptar1.Width - 10;

                    btDocAceptar1.Visible = true;
                    // Removing before adding keeps exactly one subscription, even though every tab
                    // change calls this method again.
                    btDocAceptar1.Click -= BtDocAceptar1_Click;
                    btDocAceptar1.Click += BtDocAceptar1_Click;

                    _lEstadoEnvio = EstadoEnvio.Pendientes;
                }
            }
            else
            {
                // Leaving the VERI*FACTU tab hides both controls.
                ewLblEnvioPre.Visible = false;
                btDocAceptar1.Visible = false;
            }

        }

        /// <summary>
        /// Fills the combo from every EstadoEnvio value, with id as the integer value and nombre as
        /// the enum description. A member is preselected only when selectedvalue is a boxed
        /// EstadoEnvio equal to it, so an int or null leaves the combo's default selection.
        /// obtenerDatos sends SelectedIndex, so the row order here, which is the enum order, is
        /// what the query receives.
        /// </summary>
        private void populateComboEstado(object selectedvalue = null)
        {
            object selectedEstado = null;
            DataTable oDt = new DataTable();
            oDt.Columns.Add("id", typeof(int));
            oDt.Columns.Add("nombre", typeof(string));
            foreach (var item in (EstadoEnvio[])Enum.GetValues(typeof(EstadoEnvio)))
            {
                oDt.Rows.Add((int)item, FUNCTIONS._GetEnumDescription(item));
                if (item.Equals(selectedvalue))
                    selectedEstado = item;
            }
            cmbMostrarRegistros.DataSource = oDt;
            cmbMostrarRegistros.ValueMember = "id";
            cmbMostrarRegistros.DisplayMember = "nombre";
            if (selectedEstado != null)
                cmbMostrarRegistros.SelectedValue = selectedEstado;
        }

        /*
         * Controlar el evento Click en cada botón de los tabs, y llamar a la función del user control que sea necesaria
         */

        private void btVerAsiento_Click(object sender, EventArgs e)
        {
            // Each tab button handler maps the selected tab's text to an index and dispatches to
            // the matching control through the *_Tab helpers.
            int tabActivoIndice = Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text);
            VerAsiento_Tab(tabActivoIndice);
        }

        private void btVerDocumento_Click(object sender, EventArgs e)
        {
            int tabActivoIndice = Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text);
            VerDocumento_Tab(tabActivoIndice);
        }

        /// <summary>
        /// The first two characters of tcNumDoc are taken as the letter and the rest, trimmed and
        /// padded on the left to 8, as the number: "AB123" gives letter "AB" and number "     123".
        /// A value shorter than two characters makes Substring throw.
        /// </summary>
        private void verFacturaAnulada(string tcNumDoc, string tcEjerDoc)
        {
            frmDocVentaFraAnulada _frmDocumento = new frmDocVentaFraAnulada();
            obveVanFraAnulada oDocFraAnulada = _frmDocumento._Documento;

            if (oDocFraAnulada._Load(
                Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")),
                tcNumDoc.Substring(2).Trim().PadLeft(8),
                tcNumDoc.Substring(0, 2),
                tcEjerDoc)
                )
            {
                _frmDocumento._Mantener_Ejecucion = true;
                _frmDocumento._Show();
            }
            else
            {
                // On a failed load a message is shown only when the document object set an error
                // text; otherwise the call just returns.
                if (!string.IsNullOrEmpty(oDocFraAnulada._Mensaje_Error))
                {
                    brinoria.functions.FUNCTIONS._MessageBox(oDocFraAnulada._Mensaje_Error,
                        "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btVerCliente_Click(object sender, EventArgs e)
        {
            int tabActivoIndice = Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text);
            VerCliente_Tab(tabActivoIndice);
        }

        private void btVerDatosCertif_Click(object sender, EventArgs e)
        {
            int tabActivoIndice = Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text);
            VerDatosCertif_Tab(tabActivoIndice);
        }

        private void btCopiarFichero_Click(object sender, EventArgs e)
        {
            int tabActivoIndice = Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text);
            CopiarFichero_Tab(tabActivoIndice);
        }

        private void btEnvioPendientes_Click(object sender, EventArgs e)
        {
        }

        private void EnviarPendientes(object sender, EventArgs e)
        {

            // Trailing spaces are cut so the terminal name reads cleanly in the confirmation text.
            string terminalActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).TrimEnd();


            // The send covers every pending record of the terminal, whatever the screen filters.
            // Because btDocAceptar1 carries DialogResult.OK, answering No resets the form's
            // DialogResult to None so a modal form stays open.
            if (FUNCTIONS._MessageBox("Se realizará el envío manual, de todos los registros de facturación pendientes de envío del terminal: " + terminalActual + ", a la AEAT, independientemente de los registros filtrados en la ventana. " +
                System.Environment.NewLine + "¿Desea enviar los registros de facturación pendientes?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {

                var entorno = FunctionsFactuCert._GetEntorno();

                // The third argument is 1 for the PRE environment and 2 for any other; both filter
                // strings are empty.
                DataTable dtDocs = FunctionsFactuCert._DocumentosCertificadosPendientesEnvio("", "", entorno == "PRE" ? 1 : 2);
                _TotalDocumentos = dtDocs.Rows.Count;

                // With nothing pending the form stays open and no progress is shown.
                if (_TotalDocumentos == 0)
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                ewprogressbar1.Visible = true;
                ewlblProgress.Visible = true;

                // The pending form is built from the fetched table and flagged as not cancelable
                // and automatic before its send is started.
                var frmDocPendientes = new frmDocumentosCertificadosPendientes(dtDocs);
                frmDocPendientes._Cancelable = false;
                frmDocPendientes._Automatico = true;

                // Progress events are hooked before the send starts and unhooked right after it
                // returns, so only this send updates this form's bar.
                SuscribirEventos(true);

                // Sets Maximum to the document count and clears the label; the value argument 0 is
                // skipped by ProgressBar, so the bar keeps its current value.
                ProgressBar(true, _TotalDocumentos, 0, "");

                // Calls the other form's private instance handler by name with this click's sender
                // and args. The name must match exactly: otherwise GetMethod returns null and
                // Invoke throws a NullReferenceException. The call is synchronous, so the unhook
                // and refresh below run only after it returns.
                frmDocPendientes.GetType().GetMethod("btDocEnviarPendientes_Click",
                                   System.Reflection.BindingFlags.Instance |
                                   System.Reflection.BindingFlags.NonPublic)
                                   .Invoke(frmDocPendientes, new object[] { sender, e });

                SuscribirEventos(false);

                FunctionsFactuCert.EvaluarBanner();

                // Reloads the records so the states written by the send are shown.
                this.btRefrescar_Click(this.btRefrescar, new EventArgs());
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Hooks or unhooks the three mass-send events of the controller singleton; when
        /// FACTUCERT._TryBuy() returns true nothing is hooked, and the bar then only shows the
        /// start state set by EnviarPendientes.
        /// </summary>
        private void SuscribirEventos(bool tlSuscribe)
        {
            if (!FACTUCERT._TryBuy())
            {
                if (tlSuscribe)
                {
                    CertificationControler.Instance.Events._MassiveSendProgress += ExportadorFactuCertXML__MassiveSendProgress;
                    CertificationControler.Instance.Events._MassiveSendAbort += ExportadorFactuCertXML__MassiveSendAbort;
                    CertificationControler.Instance.Events._MassiveSendEnded += ExportadorFactuCertXML__MassiveSendEnded;
                }
                else
                {
                    CertificationControler.Instance.Events._MassiveSendProgress -= ExportadorFactuCertXML__MassiveSendProgress;
                    CertificationControler.Instance.Events._MassiveSendAbort -= ExportadorFactuCertXML__MassiveSendAbort;
                    CertificationControler.Instance.Events._MassiveSendEnded -= ExportadorFactuCertXML__MassiveSendEnded;
                }
            }

        }

        /// <summary>
        /// Visibility and label text are always applied, so the default text clears the label;
        /// Maximum and Value change only for positive arguments, so ProgressBar(true, 25) sets the
        /// maximum to 25 and keeps the value.
        /// </summary>
        private void ProgressBar(bool tlVisible, int tnMax = 0, int tnValor = 0, string tcText = "")
        {
            ewprogressbar1.Visible = tlVisible;
            ewlblProgress.Visible = tlVisible;

            if (tnMax > 0)
                ewprogressbar1.Maximum = tnMax;
            if (tnValor > 0)
                ewprogressbar1.Value = tnValor;

            ewlblProgress.Text = tcText;
            ewprogressbar1.Refresh();
        }

        /// <summary>
        /// Only a positive percentage updates the display, so a report of 0 is ignored. Each change
        /// goes through Invoke, which runs the delegate on the thread that created the control and
        /// waits for it; the label shows the double as text, for example "40% completado".
        /// </summary>
        private void ExportadorFactuCertXML__MassiveSendProgress(double tanPorCiento)
        {
            if (tanPorCiento > 0)
            {
                ewlblProgress.Invoke((MethodInvoker)delegate {
                    ewlblProgress.Text = tanPorCiento.ToString() + "% completado";
                });
                ewprogressbar1.Invoke((MethodInvoker)delegate {
                    ewprogressbar1.Visible = true;
                });
                ewprogressbar1.Invoke((MethodInvoker)delegate {
                    // The percentage is turned into a document count to fit the Maximum set in
                    // ProgressBar (_TotalDocumentos). For example, 40 % of 25 documents gives 40 *
                    // 25 = 1000, then 1000 / 100 = 10. The product goes through Convert.ToInt32,
                    // so it must stay within Int32 range.
                    ewprogressbar1.Value = Convert.ToInt32(tanPorCiento * _TotalDocumentos) / 100;
                });
                ewprogressbar1.Invoke((MethodInvoker)delegate {
                    ewprogressbar1.Refresh();
                });
            }
        }
        private void ExportadorFactuCertXML__MassiveSendAbort(ref bool tlOk)
        {
        }

        /// <summary>
        /// Hides the label and the bar through Invoke on their own thread, whatever the event
        /// arguments hold.
        /// </summary>
        private void ExportadorFactuCertXML__MassiveSendEnded(MassiveSendEndedEventArgs e, bool lMensaje = true)
        {
            ewlblProgress.Invoke((MethodInvoker)delegate {
                ewlblProgress.Visible = false;
            });
            ewprogressbar1.Invoke((MethodInvoker)delegate {
                ewprogressbar1.Visible = false;
            });
        }

        /// <summary>
        /// Shows the copy button only on the No VERI*FACTU tab and runs the send button check again
        /// for the newly selected tab.
        /// </summary>
        private void ewtcRegistros_SelectedIndexChanged(object sender, EventArgs e)
        {
            int tabActivoIndice = Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text);
            this.btCopiarFichero.Visible = ewtcRegistros.TabPages[tabActivoIndice].Name == "tabPageNoVeriFactu" ? true : false;

            Comprobar_Fc_Term(ewtcRegistros.TabPages[tabActivoIndice].Name == "tabPageVeriFactu");
        }

        /// <summary>
        /// Same body as the selection handler, but this event fires when the tab control's TabIndex
        /// property changes, not when a tab is selected.
        /// </summary>
        private void ewtcRegistros_TabIndexChanged(object sender, EventArgs e)
        {
            int tabActivoIndice = Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text);
            this.btCopiarFichero.Visible = ewtcRegistros.TabPages[tabActivoIndice].Name == "tabPageNoVeriFactu" ? true : false;

            Comprobar_Fc_Term(ewtcRegistros.TabPages[tabActivoIndice].Name == "tabPageVeriFactu");
        }

        /// <summary>
        /// Builds the hidden grid's columns before the form is first shown.
        /// </summary>
        private void frmRegFactVerifactu_Load(object sender, EventArgs e)
        {
            configurarGrid();
        }

        /// <summary>
        /// Loads the active tab only when _MostrarDatosAlEntrar is set, then lines up the print and
        /// exit buttons with the top and height of the Ver asiento button and applies the layout
        /// for the selection mode.
        /// </summary>
        private void frmRegFactVerifactu_Shown(object sender, EventArgs e)
        {
            if (_MostrarDatosAlEntrar)
            {
                LoadData_Tab(Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text), obtenerDatos());
            }
            btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            btRefrescar.ImageAlign = ContentAlignment.MiddleLeft;

            btImprimir.Top = btVerAsiento.Top;
            btImprimir.Left = ewgridDatos.Left;
            btImprimir.Height = btVerAsiento.Height;
            btImprimir.Image = brinoria.images.Properties.Resources.doc_print;

            btSalir1.Top = btVerAsiento.Top;
            btSalir1.Height = btVerAsiento.Height;
            ConfigurarFormularioNoVeriFactu();
        }

        /// <summary>
        /// Normal mode moves the period box to the X of the Desde label and hides cancel; picker
        /// mode shows the Hasta period box and its labels, hooks its handler once, hides exit,
        /// shows accept and cancel and adds the accept Click handler.
        /// </summary>
        private void ConfigurarFormularioNoVeriFactu()
        {
            if (_lTipoSeleccion == TipoSeleccion.Normal)
            {
                txtPeriodo.Location = new Point(lblDesde.Location.X, txtPeriodo.Location.Y);
                btDocCancelar1.Visible = false;
            }
            else
            {
                txtPeriodoHasta.Visible = true;
                lblPeriodoDesde.Visible = true;
                lblPeriodoHasta.Visible = true;

                txtPeriodoHasta._Codigo_Cambiado -= FiltroHasta__Codigo_Cambiado;
                txtPeriodoHasta._Codigo_Cambiado += FiltroHasta__Codigo_Cambiado;

                btSalir1.Visible = false;
                btDocAceptar1.Visible = true;
                btDocCancelar1.Visible = true;
                btDocAceptar1.Click += BtDocAceptar1_Click;
            }
        }

        /// <summary>
        /// An incident turns the click into a send and nothing is copied; otherwise the picker
        /// result is a Copy, so later changes to the control's table do not alter _dtSeleccion.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
			if (ExisteIncidenciaEnvio())
			{
                    EnviarPendientes(sender, e);
				return;
			}
            if (userControl_NoVeriFactu._dtRegistros != null)
                _dtSeleccion = userControl_NoVeriFactu._dtRegistros.Copy();
        }

        /// <summary>
        /// Picker mode never reports an incident; otherwise the INCIENVIO value read through
        /// ValorCampoFc_Term decides.
        /// </summary>
        private bool ExisteIncidenciaEnvio()
        {
			if (_lTipoSeleccion == TipoSeleccion.SeleccionNoVeriFactu)
					return false;

			return FunctionsFactuCert.ValorCampoFc_Term("INCIENVIO");
		}

        #region datos
        /// <summary>
        /// Rebuilds every column from scratch, so calling it again on each refresh adds no
        /// duplicates. With AutoGenerateColumns off only these columns show, but the bound rows
        /// keep unlisted fields such as idestadoadm, which the row painter reads. The Names
        /// XmlEnvioImg, XmlRespImg, XmlEnvioString and XmlRespString are the keys
        /// EwgridDatos_CellClick looks up.
        /// </summary>
        private void configurarGrid()
        {

            ewgridDatos.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

            ewgridDatos.ReadOnly = true;
            ewgridDatos.AutoGenerateColumns = false;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AllowUserToDeleteRows = false;

            ewgridDatos.Columns.Clear();

            #region Sistema

            // Sistema
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcSistema = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            // The only Boolean column; it is frozen and first, so it stays in place during
            // horizontal scrolling.
            ewcSistema.DataPropertyName = "Sistema";
            ewcSistema.Name = "Sistema";
            ewcSistema.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewcSistema.HeaderText = "Sistema";
            ewcSistema.ValueType = typeof(Boolean);
            ewcSistema.Visible = true;
            ewcSistema._NoParar = true;
            ewcSistema.ReadOnly = false;
            ewcSistema.DisplayIndex = 0;
            ewcSistema.Width = 100;
            ewcSistema.Frozen = true;

            ewgridDatos.Columns.Add(ewcSistema);

            #endregion

            #region Estado

            // Estado
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcEstado = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcEstado.Name = "Estado";
            ewcEstado.DataPropertyName = "Estado";
            ewcEstado.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcEstado.HeaderText = "Estado";
            // AllCells auto-sizing sizes the column from its content, so the Width set below has
            // no effect while this mode is on.
            ewcEstado.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ewcEstado.ValueType = typeof(string);
            ewcEstado.Visible = true;
            ewcEstado._NoParar = false;
            ewcEstado.ReadOnly = true;
            ewcEstado.Width = 85;

            ewgridDatos.Columns.Add(ewcEstado);

            #endregion

            #region Estado administración
            // Estado administracion
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcEstadoAdmin = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcEstadoAdmin.Name = "Estadoadm";
            ewcEstadoAdmin.DataPropertyName = "Estadoadm";
            ewcEstadoAdmin.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcEstadoAdmin.HeaderText = "Estado administr.";
            ewcEstadoAdmin.ValueType = typeof(string);
            ewcEstadoAdmin.Visible = true;
            ewcEstadoAdmin._NoParar = false;
            ewcEstadoAdmin.ReadOnly = true;
            ewcEstadoAdmin.Width = 140;

            ewgridDatos.Columns.Add(ewcEstadoAdmin);

            #endregion

            #region Incidencia

            // Incidencia
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcIncidencia = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcIncidencia.Name = "Incidencia";
            ewcIncidencia.DataPropertyName = "Incidencia";
            ewcIncidencia.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcIncidencia.HeaderText = "Incidencia";
            ewcIncidencia.ValueType = typeof(string);
            ewcIncidencia.Visible = true;
            ewcIncidencia._NoParar = false;
            ewcIncidencia.ReadOnly = true;
            ewcIncidencia.Width = 160;

            ewgridDatos.Columns.Add(ewcIncidencia);

            #endregion

            #region TipoRegistro

            // Tipo registro
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcTiporeg = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcTiporeg.Name = "Tiporeg";
            ewcTiporeg.DataPropertyName = "Tiporeg";
            ewcTiporeg.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcTiporeg.HeaderText = "Tipo registro";
            ewcTiporeg.ValueType = typeof(string);
            ewcTiporeg.Visible = true;
            ewcTiporeg._NoParar = false;
            ewcTiporeg.ReadOnly = true;
            ewcTiporeg.Width = 110;

            ewgridDatos.Columns.Add(ewcTiporeg);

            #endregion

            #region Letranumero

            // Letra numero
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcLetranumero = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcLetranumero.Name = "Letranumero";
            ewcLetranumero.DataPropertyName = "Letranumero";
            ewcLetranumero.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcLetranumero.HeaderText = "Número";
            ewcLetranumero.ValueType = typeof(string);
            ewcLetranumero.Visible = true;
            ewcLetranumero._NoParar = false;
            ewcLetranumero.ReadOnly = true;
            ewcLetranumero.Width = 85;

            ewgridDatos.Columns.Add(ewcLetranumero);

            #endregion

            #region Numfaexp
            // Nº factura exp
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcNumFactExp = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcNumFactExp.Name = "Numfraexp";
            // This column is bound through the lowercase property name "numfraexp", while its Name
            // is "Numfraexp".
            ewcNumFactExp.DataPropertyName = "numfraexp";
            ewcNumFactExp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcNumFactExp.HeaderText = "Nº factura exped.";
            ewcNumFactExp.ValueType = typeof(string);
            ewcNumFactExp.Visible = true;
            ewcNumFactExp._NoParar = false;
            ewcNumFactExp.ReadOnly = true;
            ewcNumFactExp.Width = 140;

            ewgridDatos.Columns.Add(ewcNumFactExp);

            #endregion

            #region Terminal

            // Terminal
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcTerminal = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcTerminal.Name = "Terminal";
            ewcTerminal.DataPropertyName = "Terminal";
            ewcTerminal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcTerminal.HeaderText = "Terminal";
            ewcTerminal.ValueType = typeof(string);
            ewcTerminal.Visible = true;
            ewcTerminal._NoParar = false;
            ewcTerminal.ReadOnly = true;
            ewcTerminal.Width = 150;

            ewgridDatos.Columns.Add(ewcTerminal);

            #endregion

            #region Fecha
            // Fecha
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcFecha = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcFecha.Name = "Fecha";
            ewcFecha.DataPropertyName = "Fecha";
            ewcFecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewcFecha.HeaderText = "Fecha";
            ewcFecha.ValueType = typeof(string);
            ewcFecha.Visible = true;
            ewcFecha._NoParar = false;
            ewcFecha.ReadOnly = true;
            ewcFecha.Width = 80;

            ewgridDatos.Columns.Add(ewcFecha);

            #endregion

            #region Hora
            // Hora
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcHora = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcHora.Name = "Hora";
            ewcHora.DataPropertyName = "Hora";
            ewcHora.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcHora.HeaderText = "Hora";
            ewcHora.ValueType = typeof(string);
            ewcHora.Visible = true;
            ewcHora._NoParar = false;
            ewcHora.ReadOnly = true;
            ewcHora.Width = 100;

            ewgridDatos.Columns.Add(ewcHora);

            #endregion

            #region Cliente
            // Cliente
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcCliente = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcCliente.Name = "Cliente";
            ewcCliente.DataPropertyName = "Cliente";
            ewcCliente.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcCliente.HeaderText = "Cliente";
            ewcCliente.ValueType = typeof(string);
            ewcCliente.Visible = true;
            ewcCliente._NoParar = false;
            ewcCliente.ReadOnly = true;
            ewcCliente.Width = 85;

            ewgridDatos.Columns.Add(ewcCliente);

            #endregion

            #region nombre

            // Nombre cliente
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcNombre = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcNombre.Name = "Nombre";
            ewcNombre.DataPropertyName = "Nombre";
            ewcNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcNombre.HeaderText = "Nombre";
            ewcNombre.ValueType = typeof(string);
            ewcNombre.Visible = true;
            ewcNombre._NoParar = false;
            ewcNombre.ReadOnly = true;
            ewcNombre.Width = 300;

            ewgridDatos.Columns.Add(ewcNombre);

            #endregion

            #region totaldoc

            // Total documento
            var ewcTotalDoc = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            ewcTotalDoc.Name = "Totaldoc";
            ewcTotalDoc.DataPropertyName = "Totaldoc";
            ewcTotalDoc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewcTotalDoc.HeaderText = "Importe";
            ewcTotalDoc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewcTotalDoc.ValueType = typeof(Decimal);
            ewcTotalDoc.Visible = true;
            ewcTotalDoc._NoParar = false;
            ewcTotalDoc.ReadOnly = true;
            ewcTotalDoc.Width = 100;
            // Both amount columns take their format, decimal places and range from the wc_total
            // mask; the thousands separator and Increment apply to the editing control.
            ewcTotalDoc.DefaultCellStyle.Format = this._oMascaraImporte._Mascara_Net;
            ewcTotalDoc.DecimalPlaces = this._oMascaraImporte._Num_Decimales;
            ewcTotalDoc.Maximum = this._oMascaraImporte._Rango_Max;
            ewcTotalDoc.Minimum = this._oMascaraImporte._Rango_Min;
            ewcTotalDoc.Increment = 1;
            ewcTotalDoc.ThousandsSeparator = false;

            ewgridDatos.Columns.Add(ewcTotalDoc);

            #endregion

            #region Divisa

            // Divisa documento
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcDivisa = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcDivisa.Name = "Divisa";
            // The Divisa column shows the "Montexto" field; its Name stays "Divisa" as the lookup
            // key.
            ewcDivisa.DataPropertyName = "Montexto";
            ewcDivisa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcDivisa.HeaderText = "Divisa";
            ewcDivisa.ValueType = typeof(string);
            ewcDivisa.Visible = true;
            ewcDivisa._NoParar = false;
            ewcDivisa.ReadOnly = true;
            ewcDivisa.Width = 70;

            ewgridDatos.Columns.Add(ewcDivisa);

            #endregion

            #region totaldiv
            // Total en divisa del documento
            var ewcTotalDiv = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            ewcTotalDiv.Name = "Totaldiv";
            ewcTotalDiv.DataPropertyName = "Totaldiv";
            ewcTotalDiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewcTotalDiv.HeaderText = "Importe divisa";
            ewcTotalDiv.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewcTotalDiv.ValueType = typeof(Decimal);
            ewcTotalDiv.Visible = true;
            ewcTotalDiv._NoParar = false;
            ewcTotalDiv.ReadOnly = true;
            ewcTotalDiv.Width = 120;
            ewcTotalDiv.DefaultCellStyle.Format = this._oMascaraImporte._Mascara_Net;
            ewcTotalDiv.DecimalPlaces = this._oMascaraImporte._Num_Decimales;
            ewcTotalDiv.Maximum = this._oMascaraImporte._Rango_Max;
            ewcTotalDiv.Minimum = this._oMascaraImporte._Rango_Min;
            ewcTotalDiv.Increment = 1;
            ewcTotalDiv.ThousandsSeparator = false;

            ewgridDatos.Columns.Add(ewcTotalDiv);

            #endregion

            #region XML string

            // Ruta xml envio
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcXmlEnvioString = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcXmlEnvioString.Name = "XmlEnvioString";
            // Hidden column holding the sent file's name; the click on the "Fichero" image column
            // builds the XML path from it.
            ewcXmlEnvioString.DataPropertyName = "Xmlenvio";
            ewcXmlEnvioString.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcXmlEnvioString.HeaderText = "Xml envío";
            ewcXmlEnvioString.ValueType = typeof(string);
            ewcXmlEnvioString.Visible = false;
            ewcXmlEnvioString._NoParar = false;
            ewcXmlEnvioString.ReadOnly = true;
            ewcXmlEnvioString.Width = 100;

            ewgridDatos.Columns.Add(ewcXmlEnvioString);

            #endregion

            #region XML imagen

            // Icono xml env.
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewImageColumn ewcXmlEnvioImg = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewImageColumn();
            ewcXmlEnvioImg.Name = "XmlEnvioImg";
            ewcXmlEnvioImg.DataPropertyName = "XmlEnvioImg";
            ewcXmlEnvioImg.HeaderText = "Fichero";
            // The Fichero image column is the one EwgridDatos_CellClick reacts to; a null
            // NullValue leaves empty cells blank instead of showing the image column's default
            // error image.
            ewcXmlEnvioImg.ValueType = typeof(brinoria.objetos.ewbutton);
            ewcXmlEnvioImg.Width = 125;
            ewcXmlEnvioImg.Visible = true;
            ewcXmlEnvioImg._NoParar = false;
            ewcXmlEnvioImg.ReadOnly = false;
            ewcXmlEnvioImg.DefaultCellStyle.NullValue = null;

            ewgridDatos.Columns.Add(ewcXmlEnvioImg);

            #endregion

            #region XML resp string
            // Ruta xml resp
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcXmlRespString = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcXmlRespString.Name = "XmlRespString";
            // Hidden column holding the response file's name, read when the "Respuesta" image
            // column is clicked.
            ewcXmlRespString.DataPropertyName = "Xmlresp";
            ewcXmlRespString.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcXmlRespString.HeaderText = "Xml resp.";
            ewcXmlRespString.ValueType = typeof(string);
            ewcXmlRespString.Visible = false;
            ewcXmlRespString._NoParar = false;
            ewcXmlRespString.ReadOnly = true;
            ewcXmlRespString.Width = 100;

            ewgridDatos.Columns.Add(ewcXmlRespString);

            #endregion

            #region XML resp imagen

            // Icono xml resp
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewImageColumn ewcXmlRespImg = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewImageColumn();
            ewcXmlRespImg.Name = "XmlRespImg";
            ewcXmlRespImg.DataPropertyName = "XmlRespImg";
            ewcXmlRespImg.HeaderText = "Respuesta";
            ewcXmlRespImg.ValueType = typeof(brinoria.objetos.ewbutton);
            ewcXmlRespImg.Width = 90;
            ewcXmlRespImg.Visible = true;
            ewcXmlRespImg._NoParar = false;
            ewcXmlRespImg.ReadOnly = false;
            ewcXmlRespImg.DefaultCellStyle.NullValue = null;

            ewgridDatos.Columns.Add(ewcXmlRespImg);

            #endregion

            #region Csv

            // Bound to the "Csv" field and shown with the header "CSV respuesta".
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewcCsv = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ewcCsv.Name = "Csv";
            ewcCsv.DataPropertyName = "Csv";
            ewcCsv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcCsv.HeaderText = "CSV respuesta";
            ewcCsv.ValueType = typeof(string);
            ewcCsv.Visible = true;
            ewcCsv._NoParar = false;
            ewcCsv.ReadOnly = true;
            ewcCsv.Width = 150;

            ewgridDatos.Columns.Add(ewcCsv);

            #endregion

            // Filtrado por columnas de cabecera en grid activado
            ewgridDatos._FiltrarPorColumna = true;
        }

        private void EwgridDatos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string xmlFichero = string.Empty;
            // A negative RowIndex is the header row and is skipped; the column test uses
            // CurrentCell, which is the cell the click selected.
            if (e.RowIndex >= 0)
                if (ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns["XmlEnvioImg"].Index || ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns["XmlRespImg"].Index)
                {
                    if (ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns["XmlEnvioImg"].Index)
                    {
                        // Paths are joined with literal backslashes: a root "R" and file name
                        // "f.xml" give "R\C_E\f.xml" for the sent file and "R\C_E\Respuesta\f.xml"
                        // for the response.
                        xmlFichero = this._cRutaRaizFicherosXml + @"\C_E\" + ewgridDatos.Rows[ewgridDatos.CurrentCell.RowIndex].Cells["XmlEnvioString"].Value.ToString();
                    }
                    else if (ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns["XmlRespImg"].Index)
                    {
                        xmlFichero = this._cRutaRaizFicherosXml + @"\C_E\Respuesta\" + ewgridDatos.Rows[ewgridDatos.CurrentCell.RowIndex].Cells["XmlRespString"].Value.ToString();
                    }

                    if (!string.IsNullOrWhiteSpace(xmlFichero))
                    {
                        // An existing file opens in a modal viewer; a missing one only shows an
                        // error message with the full path.
                        if (System.IO.File.Exists(xmlFichero))
                        {
                            string xmlTituloVisor = string.Empty;
                            if (ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns["XmlEnvioImg"].Index)
                            {
                                xmlTituloVisor = "Fichero XML";
                            }
                            else if (ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns["XmlRespImg"].Index)
                            {
                                xmlTituloVisor = "Fichero XML respuesta";
                            }

                            // The viewer title is the kind of file followed by the path, for
                            // example "Fichero XML - R\C_E\f.xml".
                            xmlTituloVisor = xmlTituloVisor + " - " + xmlFichero;
                            var formulario = new CallaBex.S50.Modelos.Forms.FormXMLRespuesta { _TextoBotonCancelar = "&Salir", _Titulo = xmlTituloVisor, _FicheroXML = xmlFichero };
                            formulario._ShowDialog();
                        }
                        else
                            brinoria.functions.FUNCTIONS._MessageBox("No se ha encontrado el fichero XML " + xmlFichero, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
        }

        /// <summary>
        /// Gives every data column a companion "&lt;name&gt;_forecolor" string column and fills it
        /// per row from the administrative state, so the report can color each row the way the
        /// screen does.
        /// </summary>
        private bool BtImprimir__onPrintBefore(ref DataTable toDt, brinoria.reports.Report.ReportAction toAction)
        {

            // Ponemos todas las columnas en color negro
            string cForeColor = brinoria.functions.FUNCTIONS.Color_To_Rgb(Color.Black);
            // The count is read before the loop, so the columns added inside are not visited
            // again; a table with A and B gains A_forecolor and B_forecolor, and a second call
            // adds nothing. The DefaultValue also fills existing rows, so every row starts black.
            int totalColumns = toDt.Columns.Count;
            for (int i = 0; i < totalColumns; i++)
            {
                DataColumn oColumn = toDt.Columns[i];
                if (!oColumn.ColumnName.EndsWith("_forecolor") && !toDt.Columns.Contains(oColumn.ColumnName + "_forecolor"))
                {
                    DataColumn oColumnForeCollor = new DataColumn((oColumn.ColumnName + "_forecolor"), typeof(System.String));
                    oColumnForeCollor.DefaultValue = cForeColor;
                    toDt.Columns.Add(oColumnForeCollor);
                }
            }

            foreach (DataRow oRowClient in toDt.Rows)
            {
                // The integer goes through text into Enum.Parse: 1 gives "1" and Aceptada, so the
                // row turns green. A number outside 0 to 3 parses to an unnamed value that matches
                // no case, so the row stays black; a DBNull value makes Convert.ToInt32 throw.
                switch ((EstadoAdministracion)Enum.Parse(typeof(EstadoAdministracion), Convert.ToString(Convert.ToInt32(oRowClient["idestadoadm"]))))
                {
                    case EstadoAdministracion.Aceptada:
                        // Verde
                        ponerFilaDataTableColor(oRowClient, this.ColorAceptadas);
                        break;
                    case EstadoAdministracion.AceptadaConErrores:
                        // Naranja
                        ponerFilaDataTableColor(oRowClient, this.ColorAceptErrores);
                        break;
                    case EstadoAdministracion.Rechazada:
                        // Rojo
                        ponerFilaDataTableColor(oRowClient, this.ColorRechazadas);
                        break;
                    case EstadoAdministracion.Pendiente:
                        // negro - ninguna accion
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Overwrites every forecolor column of the row, both the ones just added and any that were
        /// already in the table, with the same RGB text.
        /// </summary>
        private void ponerFilaDataTableColor(DataRow toRow, Color toColor)
        {
            foreach (DataColumn oColumn in toRow.Table.Columns)
            {
                if (oColumn.ColumnName.EndsWith("_forecolor"))
                    toRow[oColumn.ColumnName] = brinoria.functions.FUNCTIONS.Color_To_Rgb(toColor);
            }
        }

        /// <summary>
        /// Runs the query for the current filters, binds the result to the hidden grid and the
        /// print button, and shows or hides the proveedor columns in the three tab grids; the
        /// caller passes the returned table to the active control.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private DataTable obtenerDatos()
        {
            DataTable oDt = new DataTable();

            DateTime tdFechaDesde = dtFechaDesde.Value;
            DateTime tdFechaHasta = dtFechaHasta.Value;
            // Sends the combo's position, not the id stored as ValueMember by populateComboEstado.
            int cmbIndiceSeleccionado = cmbMostrarRegistros.SelectedIndex;
            int tabActivo = Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text);
            
            DataAccess.Interfaz.ICertificationDA objCertificationDA = new DataAccess.Clases.CertificationDA();
            // Company, date range, state position, mapped tab index and terminal filter go to the
            // query.
            oDt = objCertificationDA.ObtenerDatosRegFactu(_cEmpresa, tdFechaDesde, tdFechaHasta, cmbIndiceSeleccionado, tabActivo, _TerminalFiltro);

            ewgridDatos.DataSource = oDt;
            configurarImpresion(oDt);

            bool hasProveedor = oDt.AsEnumerable().Any(row => !row.IsNull("proveedor") && !string.IsNullOrWhiteSpace(row.Field<string>("proveedor")));

            // 2. Referencia al DataGridView
            var gridVeriFactu = userControl_VeriFactu._ewgridDatos;
            if (gridVeriFactu.Columns.Contains("proveedor"))
                gridVeriFactu.Columns["proveedor"].Visible = hasProveedor;
            if (gridVeriFactu.Columns.Contains("nombreproveedor"))
                gridVeriFactu.Columns["nombreproveedor"].Visible = hasProveedor;

            // 2. Referencia al DataGridView
            var gridTodos = userControl_Todos._ewgridDatos;
            if (gridTodos.Columns.Contains("proveedor"))
                gridTodos.Columns["proveedor"].Visible = hasProveedor;
            if (gridTodos.Columns.Contains("nombreproveedor"))
                gridTodos.Columns["nombreproveedor"].Visible = hasProveedor;

            // 2. Referencia al DataGridView
            var gridNoVerifactu = userControl_NoVeriFactu._ewgridDatos;
            if (gridNoVerifactu.Columns.Contains("proveedor"))
                gridNoVerifactu.Columns["proveedor"].Visible = false;
            if (gridNoVerifactu.Columns.Contains("nombreproveedor"))
                gridNoVerifactu.Columns["nombreproveedor"].Visible = false;

            return oDt;
        }

        /// <summary>
        /// Maps the tab text, as set in InitializeComponent, to the index used by every *_Tab
        /// helper; the match is exact, so "No VERI*FACTU" maps to 1 while the Tag text "NO
        /// VERI*FACTU" would fall through to 0, which is also the result for any unknown text.
        /// </summary>
        private int Comprobar_indicePestanaActiva(string tabActivo)
        {
            int indice = 0;
            switch (tabActivo)
            {
                case "VERI*FACTU": indice = 0; break;
                case "No VERI*FACTU": indice = 1; break;
                case "Todos": indice = 2; break;
            }
            return indice;
        }
        #endregion

        private void configurarImpresion(DataTable tdtRegistros)
        {
            btImprimir._Filtros.Clear();
            btImprimir._Filtros.Add("wc_fechas", dtFechaDesde.Value.ToShortDateString() + " - " + dtFechaHasta.Value.ToShortDateString());
            int tab = Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text);
            switch (tab)
            {
                case 0:
                    btImprimir._Filtros.Add("wc_mostrarregistros", cmbMostrarRegistros.Text);
                    btImprimir._Report = "registroscertificacion.report";
                    break;
                case 1:
                    btImprimir._Report = "registroscertificacionNoVeri.report";
                    break;
                case 2:
                    btImprimir._Report = "registroscertificacionTodos.report";
                    btImprimir._Filtros.Add("wc_mostrarregistros", cmbMostrarRegistros.Text);
                    break;

            }
            // DefaultView.ToTable copies the rows in the view's current sort and filter into a new
            // table, so the print data is not the grid's own table.
            btImprimir._DataTable = tdtRegistros.DefaultView.ToTable();
            btImprimir._TipoReport = brinoria.reports.Report.TipoReport.SageReports;
            btImprimir._Modulo = "FACTUCERT";
        }

        // cuando cambiamos el periodo
        private void FiltroHasta__Codigo_Cambiado()
        {
            // Only the end date follows the Hasta period; an empty or unknown code leaves the date
            // as it was.
            Periodo oPeriodoMin = getPeriodo(txtPeriodoHasta._Codigo);
            if (oPeriodoMin != null)
            { dtFechaHasta.Value = Convert.ToDateTime(oPeriodoMin._FechaFinalReper); }
            oPeriodoMin = null;
        }

        private void TxtPeriodo__Codigo_Cambiado()
        {
            // The start period is also copied into the Hasta box, and both dates take the period's
            // start and end when the period exists.
            Periodo oPeriodoMin = getPeriodo(txtPeriodo._Codigo);
            txtPeriodoHasta._Codigo = txtPeriodo._Codigo;
            if (oPeriodoMin != null)
            {
                dtFechaDesde.Value = Convert.ToDateTime(oPeriodoMin._FechaIniReper);
                dtFechaHasta.Value = Convert.ToDateTime(oPeriodoMin._FechaFinalReper);
            }
            oPeriodoMin = null;
        }

        private Periodo getPeriodo(string tcPeriodo)
        {
            // A blank code returns null without loading anything.
            Periodo oPeriodoSel = null;
            if (string.IsNullOrWhiteSpace(tcPeriodo))
                return oPeriodoSel;
            PeriodosIva oPeriodos = new PeriodosIva(_cEmpresa);
            // The company's periods are loaded again on every call.
            oPeriodos._Load();

            if (!_lEjerPartido)
            {
                // The whole code must be numeric: "3" selects period 3, while non-numeric text
                // makes Convert.ToInt32 throw a FormatException.
                int lnPeriodoSel = Convert.ToInt32(tcPeriodo);
                oPeriodoSel = oPeriodos._Items.Where(x => x._Periodo == lnPeriodoSel).FirstOrDefault();
            }
            else
            {
                string[] tcPeriodoItems = tcPeriodo.Split('/');
                if (tcPeriodoItems.Length == 2)
                {
                    // With a split fiscal year the code is "yy/period": "24/3" gives year 2024 and
                    // period 3; a code without exactly one slash returns null.
                    int lnEjercicioSel = (2000 + Convert.ToInt32(tcPeriodoItems[0]));
                    int lnPeriodoSel = Convert.ToInt32(tcPeriodoItems[1]);
                    oPeriodoSel = oPeriodos._Items.Where(x => x._Ejercicio == lnEjercicioSel && x._Periodo == lnPeriodoSel).FirstOrDefault();
                }
            }
            oPeriodos = null;
            return oPeriodoSel;
        }

        /// <summary>
        /// Paints the hidden grid's rows in the legend colors by administrative state, skipping
        /// header rows and picker mode; pending rows keep the default color.
        /// </summary>
        private void EwgridDatos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (_lTipoSeleccion == TipoSeleccion.SeleccionNoVeriFactu) return;
            var row = ewgridDatos.Rows[e.RowIndex];
            if (row == null) return;
            // DataBoundItem is a DataRowView only while the grid is bound to a DataTable, as
            // obtenerDatos binds it.
            DataRow dr = ((DataRowView)ewgridDatos.Rows[e.RowIndex].DataBoundItem).Row;
            switch ((EstadoAdministracion)Enum.Parse(typeof(EstadoAdministracion), Convert.ToString(Convert.ToInt32(dr["idestadoadm"]))))
            {
                case EstadoAdministracion.Aceptada:
                    // Verde
                    ewgridDatos.Rows[e.RowIndex].DefaultCellStyle.ForeColor = ShapeLeyendaAceptadas.BackColor;
                    break;
                case EstadoAdministracion.AceptadaConErrores:
                    // Naranja
                    ewgridDatos.Rows[e.RowIndex].DefaultCellStyle.ForeColor = ShapeLeyendaAceptErrores.BackColor;
                    break;
                case EstadoAdministracion.Rechazada:
                    // Rojo
                    ewgridDatos.Rows[e.RowIndex].DefaultCellStyle.ForeColor = ShapeLeyendaRechazadas.BackColor;
                    break;
                case EstadoAdministracion.Pendiente:
                    // negro - ninguna accion
                    break;
            }
        }

        /// <summary>
        /// Queries first, loads the result into the active tab's control, then rebuilds the hidden
        /// grid's columns and calls Initialize on both date pickers.
        /// </summary>
        private void btRefrescar_Click(object sender, EventArgs e)
        {
            DataTable oDt = obtenerDatos();
            int tabActivoIndice = Comprobar_indicePestanaActiva(ewtcRegistros.SelectedTab.Text);
            LoadData_Tab(tabActivoIndice, oDt);
            configurarGrid();
            dtFechaDesde.Initialize();
            dtFechaHasta.Initialize();
        }

        #region Diseño del formulario

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components container when disposing; the base form handles the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegFactVerifactu));
            brinoria.objetos.ewlabel ewLblPeriodo;
            brinoria.formul.Clases.Configuracion configuracion1 = new brinoria.formul.Clases.Configuracion();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btVerAsiento = new brinoria.objetos.ewbutton();
            this.btVerDocumento = new brinoria.objetos.ewbutton();
            this.btImprimir = new brinoria.botones.Clases.btImprimir();
            this._Panel = new brinoria.objetos.ewpanel();
            this.btVerCliente = new brinoria.objetos.ewbutton();
            this.btVerDatosCertif = new brinoria.objetos.ewbutton();
            this.TituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelPeriodo = new brinoria.objetos.ewpanel();
            this.txtPeriodoHasta = new brinoria.txtbox.UserControls.txtPeriodo();
            this.lblPeriodoHasta = new brinoria.objetos.ewlabel();
            this.lblPeriodoDesde = new brinoria.objetos.ewlabel();
            this.txtPeriodo = new brinoria.txtbox.UserControls.txtPeriodo();
            this.ewPanelFechas = new brinoria.objetos.ewpanel();
            this.lblDesde = new brinoria.objetos.ewlabel();
            this.dtFechaDesde = new brinoria.objetos.ewdatetime();
            this.lblHasta = new brinoria.objetos.ewlabel();
            this.dtFechaHasta = new brinoria.objetos.ewdatetime();
            this.ewLblFechas = new brinoria.objetos.ewlabel();
            this.ewPanelMostrarRegistros = new brinoria.objetos.ewpanel();
            this.cmbMostrarRegistros = new brinoria.objetos.ewcombobox();
            this.ewLblMostrarReg = new brinoria.objetos.ewlabel();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            this.TituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewEjercicio = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewEmpresa = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanelLeyendas = new brinoria.objetos.ewFlowLayoutPanel();
            this.ShapeLeyendaRechazadas = new System.Windows.Forms.Panel();
            this.ewLblLeyendaRechazadas = new brinoria.objetos.ewlabel();
            this.ShapeLeyendaAceptErrores = new System.Windows.Forms.Panel();
            this.ewLblLeyendaAceptErrores = new brinoria.objetos.ewlabel();
            this.ShapeLeyendaAceptadas = new System.Windows.Forms.Panel();
            this.ewLblLeyendaAceptadas = new brinoria.objetos.ewlabel();
            this.ewtcRegistros = new brinoria.objetos.ewTabControlAddOnsManager();
            this.tabPageVeriFactu = new System.Windows.Forms.TabPage();
            this.tabPageNoVeriFactu = new System.Windows.Forms.TabPage();
            this.tabPageTodos = new System.Windows.Forms.TabPage();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this.btCopiarFichero = new brinoria.objetos.ewbutton();
            this.btDocAceptar1 = new brinoria.botones.btDocAceptar();
            this.btDocCancelar1 = new brinoria.botones.btDocCancelar();
            this.ewLblEnvioPre = new brinoria.objetos.ewlabel();
            this.btEnvioPendientes = new brinoria.objetos.ewbutton();
            this.ewlblProgress = new brinoria.objetos.ewlabel();
            this.ewprogressbar1 = new brinoria.objetos.ewprogressbar();
            ewLblPeriodo = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.TituloGeneral.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelPeriodo.SuspendLayout();
            this.ewPanelFechas.SuspendLayout();
            this.ewPanelMostrarRegistros.SuspendLayout();
            this.TituloDetalle.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewFlowLayoutPanelLeyendas.SuspendLayout();
            this.ewtcRegistros.SuspendLayout();
            this.tabPageTodos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1._Tooltip = "Abandonar la pantalla";
            this.btSalir1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir1.Image = (System.Drawing.Image)resources.GetObject("btSalir1.Image");
            this.btSalir1.Location = new System.Drawing.Point(1126, 730);
            this.btSalir1.Size = new System.Drawing.Size(90, 40);
            this.btSalir1.TabIndex = 10;
            // 
            // ewLblPeriodo
            // 
            ewLblPeriodo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            ewLblPeriodo.AutoSize = true;
            ewLblPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewLblPeriodo.Location = new System.Drawing.Point(10, 6);
            ewLblPeriodo.Name = "ewLblPeriodo";
            ewLblPeriodo.Size = new System.Drawing.Size(57, 17);
            ewLblPeriodo.TabIndex = 0;
            ewLblPeriodo.Text = "Periodo:";
            // 
            // btVerAsiento
            // 
            this.btVerAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btVerAsiento._Tooltip = "Acceso al asiento de la factura del registro seleccionado";
            this.btVerAsiento.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btVerAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerAsiento.Location = new System.Drawing.Point(112, 730);
            this.btVerAsiento.Name = "btVerAsiento";
            this.btVerAsiento.Size = new System.Drawing.Size(131, 40);
            this.btVerAsiento.TabIndex = 6;
            this.btVerAsiento.Text = "Ver &asiento";
            this.btVerAsiento.UseVisualStyleBackColor = true;
            // 
            // btVerDocumento
            // 
            this.btVerDocumento._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btVerDocumento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btVerDocumento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btVerDocumento._Tooltip = "Acceso a la factura/ticket del registro seleccionado";
            this.btVerDocumento.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btVerDocumento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerDocumento.Location = new System.Drawing.Point(249, 730);
            this.btVerDocumento.Name = "btVerDocumento";
            this.btVerDocumento.Size = new System.Drawing.Size(131, 40);
            this.btVerDocumento.TabIndex = 7;
            this.btVerDocumento.Text = "Ver &documento";
            this.btVerDocumento.UseVisualStyleBackColor = true;
            // 
            // btImprimir
            // 
            configuracion1._Publica = false;
            this.btImprimir._Configuracion = configuracion1;
            this.btImprimir._DataTable = null;
            this.btImprimir._FieldNameOnAutosizeForze = "";
            this.btImprimir._Filtros = (System.Collections.Generic.Dictionary<string, object>)resources.GetObject("btImprimir._Filtros");
            this.btImprimir._FiltrosNormales = (System.Collections.Generic.Dictionary<string, object>)resources.GetObject("btImprimir._FiltrosNormales");
            this.btImprimir._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btImprimir._Modulo = "";
            this.btImprimir._MostrarExportacionCSV = true;
            this.btImprimir._MostrarExportacionHTML = true;
            this.btImprimir._MostrarExportacionTexto = true;
            this.btImprimir._MostrarExportacionXML = true;
            this.btImprimir._NoValidarDatosAlAbrir = false;
            this.btImprimir._Pantalla = "";
            this.btImprimir._PathFolder = "";
            this.btImprimir._Printer = "";
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btImprimir._Report = "registroscertificacion.report";
            this.btImprimir._ReportName = "";
            this.btImprimir._SetFieldRandomBackColor = false;
            this.btImprimir._TipoAccion = null;
            this.btImprimir._TipoEtiqueta = null;
            this.btImprimir._TipoReport = brinoria.reports.Report.TipoReport.Normal;
            this.btImprimir._Title = "INFORME";
            this.btImprimir._TitlePreview = "";
            this.btImprimir._Tooltip = "Imprimir registros certificados";
            this.btImprimir._UtilizarSageReportsExportacionExcel = true;
            this.btImprimir._WorksWithDivisa = false;
            this.btImprimir.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir.Image = (System.Drawing.Image)resources.GetObject("btImprimir.Image");
            this.btImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir.Location = new System.Drawing.Point(12, 730);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(94, 40);
            this.btImprimir.TabIndex = 5;
            this.btImprimir.Text = "&Imprimir";
            this.btImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir.UseVisualStyleBackColor = true;
            this.btImprimir._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(this.btImprimir__Click_Before);
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(248, 82);
            this._Panel.TabIndex = 1;
            // 
            // btVerCliente
            // 
            this.btVerCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btVerCliente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btVerCliente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btVerCliente._Tooltip = "Acceso a la ficha del cliente del registro seleccionado";
            this.btVerCliente.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btVerCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerCliente.Location = new System.Drawing.Point(386, 730);
            this.btVerCliente.Name = "btVerCliente";
            this.btVerCliente.Size = new System.Drawing.Size(131, 40);
            this.btVerCliente.TabIndex = 8;
            this.btVerCliente.Text = "Ver &cliente";
            this.btVerCliente.UseVisualStyleBackColor = true;
            // 
            // btVerDatosCertif
            // 
            this.btVerDatosCertif._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btVerDatosCertif._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btVerDatosCertif._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btVerDatosCertif._Tooltip = "Acceso a los datos de certificación del registro seleccionado";
            this.btVerDatosCertif.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btVerDatosCertif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerDatosCertif.Location = new System.Drawing.Point(523, 730);
            this.btVerDatosCertif.Name = "btVerDatosCertif";
            this.btVerDatosCertif.Size = new System.Drawing.Size(131, 40);
            this.btVerDatosCertif.TabIndex = 9;
            this.btVerDatosCertif.Text = "Datos cer&tificación";
            this.btVerDatosCertif.UseVisualStyleBackColor = true;
            // 
            // TituloGeneral
            // 
            this.TituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloGeneral._Panel.Name = "_Panel";
            this.TituloGeneral._Panel.Size = new System.Drawing.Size(200, 100);
            this.TituloGeneral._Panel.TabIndex = 1;
            this.TituloGeneral._Titulo = "Opciones para filtrado de datos";
            this.TituloGeneral.AllowDrop = true;
            this.TituloGeneral.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.TituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloGeneral.Location = new System.Drawing.Point(8, 44);
            this.TituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.TituloGeneral.Name = "TituloGeneral";
            this.TituloGeneral.Size = new System.Drawing.Size(1215, 28);
            this.TituloGeneral.TabIndex = 48;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelPeriodo);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFechas);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelMostrarRegistros);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(8, 80);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(715, 113);
            this.ewFlowLayoutPanel1.TabIndex = 49;
            // 
            // ewPanelPeriodo
            // 
            this.ewPanelPeriodo.Controls.Add(this.txtPeriodoHasta);
            this.ewPanelPeriodo.Controls.Add(this.lblPeriodoHasta);
            this.ewPanelPeriodo.Controls.Add(this.lblPeriodoDesde);
            this.ewPanelPeriodo.Controls.Add(this.txtPeriodo);
            this.ewPanelPeriodo.Controls.Add(ewLblPeriodo);
            this.ewPanelPeriodo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelPeriodo.Location = new System.Drawing.Point(3, 3);
            this.ewPanelPeriodo.Name = "ewPanelPeriodo";
            this.ewPanelPeriodo.Size = new System.Drawing.Size(702, 30);
            this.ewPanelPeriodo.TabIndex = 0;
            // 
            // txtPeriodoHasta
            // 
            this.txtPeriodoHasta._Alto_Despleg_Combo = 106;
            this.txtPeriodoHasta._Ancho_Despleg_Combo = 197;
            this.txtPeriodoHasta._AnchoCombo = 0;
            this.txtPeriodoHasta._Autoload_Mante_FirstValue = false;
            this.txtPeriodoHasta._CaracterAncho = ' ';
            this.txtPeriodoHasta._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtPeriodoHasta._ColumnasMultiLine");
            this.txtPeriodoHasta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPeriodoHasta._CrearManteSiCodigoNoExiste = true;
            this.txtPeriodoHasta._DesactivarRespuestasAutomaticas = false;
            this.txtPeriodoHasta._DescripcionError = "";
            this.txtPeriodoHasta._DescripcionOpcional = null;
            this.txtPeriodoHasta._EditMode = false;
            this.txtPeriodoHasta._EsOpcionalConfigUser = false;
            this.txtPeriodoHasta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPeriodoHasta._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtPeriodoHasta._ListaTodosCodigos");
            this.txtPeriodoHasta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPeriodoHasta._Mostrar_Mante = false;
            this.txtPeriodoHasta._Mostrar_Mensaje = true;
            this.txtPeriodoHasta._PermitirConfigUser = true;
            this.txtPeriodoHasta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPeriodoHasta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPeriodoHasta._UsuarioPermiteConfigUser = false;
            this.txtPeriodoHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtPeriodoHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPeriodoHasta.Location = new System.Drawing.Point(422, 4);
            this.txtPeriodoHasta.Margin = new System.Windows.Forms.Padding(2);
            this.txtPeriodoHasta.Name = "txtPeriodoHasta";
            this.txtPeriodoHasta.Size = new System.Drawing.Size(210, 25);
            this.txtPeriodoHasta.TabIndex = 15;
            this.txtPeriodoHasta.Visible = false;
            // 
            // lblPeriodoHasta
            // 
            this.lblPeriodoHasta._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblPeriodoHasta.AutoSize = true;
            this.lblPeriodoHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPeriodoHasta.Location = new System.Drawing.Point(371, 5);
            this.lblPeriodoHasta.Name = "lblPeriodoHasta";
            this.lblPeriodoHasta.Size = new System.Drawing.Size(44, 17);
            this.lblPeriodoHasta.TabIndex = 14;
            this.lblPeriodoHasta.Text = "Hasta:";
            this.lblPeriodoHasta.Visible = false;
            // 
            // lblPeriodoDesde
            // 
            this.lblPeriodoDesde._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblPeriodoDesde.AutoSize = true;
            this.lblPeriodoDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPeriodoDesde.Location = new System.Drawing.Point(139, 7);
            this.lblPeriodoDesde.Name = "lblPeriodoDesde";
            this.lblPeriodoDesde.Size = new System.Drawing.Size(48, 17);
            this.lblPeriodoDesde.TabIndex = 12;
            this.lblPeriodoDesde.Text = "Desde:";
            this.lblPeriodoDesde.Visible = false;
            // 
            // txtPeriodo
            // 
            this.txtPeriodo._Alto_Despleg_Combo = 106;
            this.txtPeriodo._Ancho_Despleg_Combo = 197;
            this.txtPeriodo._AnchoCombo = 0;
            this.txtPeriodo._Autoload_Mante_FirstValue = false;
            this.txtPeriodo._CaracterAncho = ' ';
            this.txtPeriodo._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtPeriodo._ColumnasMultiLine");
            this.txtPeriodo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPeriodo._CrearManteSiCodigoNoExiste = true;
            this.txtPeriodo._DesactivarRespuestasAutomaticas = false;
            this.txtPeriodo._DescripcionError = "";
            this.txtPeriodo._DescripcionOpcional = null;
            this.txtPeriodo._EditMode = false;
            this.txtPeriodo._EsOpcionalConfigUser = false;
            this.txtPeriodo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPeriodo._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtPeriodo._ListaTodosCodigos");
            this.txtPeriodo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPeriodo._Mostrar_Mante = false;
            this.txtPeriodo._Mostrar_Mensaje = true;
            this.txtPeriodo._PermitirConfigUser = true;
            this.txtPeriodo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPeriodo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPeriodo._UsuarioPermiteConfigUser = false;
            this.txtPeriodo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPeriodo.Location = new System.Drawing.Point(194, 2);
            this.txtPeriodo.Margin = new System.Windows.Forms.Padding(2);
            this.txtPeriodo.Name = "txtPeriodo";
            this.txtPeriodo.Size = new System.Drawing.Size(169, 25);
            this.txtPeriodo.TabIndex = 0;
            // 
            // ewPanelFechas
            // 
            this.ewPanelFechas.Controls.Add(this.lblDesde);
            this.ewPanelFechas.Controls.Add(this.dtFechaDesde);
            this.ewPanelFechas.Controls.Add(this.lblHasta);
            this.ewPanelFechas.Controls.Add(this.dtFechaHasta);
            this.ewPanelFechas.Controls.Add(this.ewLblFechas);
            this.ewPanelFechas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFechas.Location = new System.Drawing.Point(3, 39);
            this.ewPanelFechas.Name = "ewPanelFechas";
            this.ewPanelFechas.Size = new System.Drawing.Size(702, 29);
            this.ewPanelFechas.TabIndex = 1;
            // 
            // lblDesde
            // 
            this.lblDesde._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblDesde.AutoSize = true;
            this.lblDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDesde.Location = new System.Drawing.Point(139, 6);
            this.lblDesde.Name = "lblDesde";
            this.lblDesde.Size = new System.Drawing.Size(48, 17);
            this.lblDesde.TabIndex = 11;
            this.lblDesde.Text = "Desde:";
            // 
            // dtFechaDesde
            // 
            this.dtFechaDesde._ErrorValidation = false;
            this.dtFechaDesde.CustomFormat = "dd'/'MM'/'yyyy";
            this.dtFechaDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaDesde.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaDesde.Location = new System.Drawing.Point(194, 2);
            this.dtFechaDesde.Name = "dtFechaDesde";
            this.dtFechaDesde.Size = new System.Drawing.Size(90, 24);
            this.dtFechaDesde.TabIndex = 1;
            // 
            // lblHasta
            // 
            this.lblHasta._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblHasta.AutoSize = true;
            this.lblHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblHasta.Location = new System.Drawing.Point(371, 6);
            this.lblHasta.Name = "lblHasta";
            this.lblHasta.Size = new System.Drawing.Size(44, 17);
            this.lblHasta.TabIndex = 13;
            this.lblHasta.Text = "Hasta:";
            // 
            // dtFechaHasta
            // 
            this.dtFechaHasta._ErrorValidation = false;
            this.dtFechaHasta.CustomFormat = "dd'/'MM'/'yyyy";
            this.dtFechaHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaHasta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaHasta.Location = new System.Drawing.Point(422, 2);
            this.dtFechaHasta.Name = "dtFechaHasta";
            this.dtFechaHasta.Size = new System.Drawing.Size(90, 24);
            this.dtFechaHasta.TabIndex = 2;
            // 
            // ewLblFechas
            // 
            this.ewLblFechas._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLblFechas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblFechas.Location = new System.Drawing.Point(10, 6);
            this.ewLblFechas.Name = "ewLblFechas";
            this.ewLblFechas.Size = new System.Drawing.Size(55, 17);
            this.ewLblFechas.TabIndex = 0;
            this.ewLblFechas.Text = "Fecha:";
            // 
            // ewPanelMostrarRegistros
            // 
            this.ewPanelMostrarRegistros.Controls.Add(this.cmbMostrarRegistros);
            this.ewPanelMostrarRegistros.Controls.Add(this.ewLblMostrarReg);
            this.ewPanelMostrarRegistros.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelMostrarRegistros.Location = new System.Drawing.Point(3, 74);
            this.ewPanelMostrarRegistros.Name = "ewPanelMostrarRegistros";
            this.ewPanelMostrarRegistros.Size = new System.Drawing.Size(702, 31);
            this.ewPanelMostrarRegistros.TabIndex = 2;
            // 
            // cmbMostrarRegistros
            // 
            this.cmbMostrarRegistros._DescripcionError = "";
            this.cmbMostrarRegistros._DescripcionOpcional = null;
            this.cmbMostrarRegistros._EditMode = false;
            this.cmbMostrarRegistros._ErrorValidation = false;
            this.cmbMostrarRegistros._EsOpcionalConfigUser = false;
            this.cmbMostrarRegistros._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.cmbMostrarRegistros._PermitirConfigUser = true;
            this.cmbMostrarRegistros._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbMostrarRegistros._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbMostrarRegistros._UsuarioPermiteConfigUser = false;
            this.cmbMostrarRegistros.BackColor = System.Drawing.SystemColors.Window;
            this.cmbMostrarRegistros.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMostrarRegistros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbMostrarRegistros.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbMostrarRegistros.FormattingEnabled = true;
            this.cmbMostrarRegistros.Location = new System.Drawing.Point(142, 4);
            this.cmbMostrarRegistros.Name = "cmbMostrarRegistros";
            this.cmbMostrarRegistros.Size = new System.Drawing.Size(142, 24);
            this.cmbMostrarRegistros.TabIndex = 3;
            // 
            // ewLblMostrarReg
            // 
            this.ewLblMostrarReg._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLblMostrarReg.AutoSize = true;
            this.ewLblMostrarReg.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblMostrarReg.Location = new System.Drawing.Point(10, 6);
            this.ewLblMostrarReg.Name = "ewLblMostrarReg";
            this.ewLblMostrarReg.Size = new System.Drawing.Size(129, 17);
            this.ewLblMostrarReg.TabIndex = 1;
            this.ewLblMostrarReg.Text = "Estados VERI*FACTU:";
            // 
            // btRefrescar
            // 
            this.btRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btRefrescar._Tooltip = "Refrescar listado de registros certificados";
            this.btRefrescar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btRefrescar.Font = new System.Drawing.Font("Sage UI", 9.5F);
            this.btRefrescar.Location = new System.Drawing.Point(1111, 80);
            this.btRefrescar.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(107, 40);
            this.btRefrescar.TabIndex = 4;
            this.btRefrescar.Text = "&Refrescar";
            this.btRefrescar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRefrescar.UseVisualStyleBackColor = true;
            // 
            // TituloDetalle
            // 
            this.TituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloDetalle._Panel.Name = "_Panel";
            this.TituloDetalle._Panel.Size = new System.Drawing.Size(816, 1081);
            this.TituloDetalle._Panel.TabIndex = 1;
            this.TituloDetalle._Titulo = "Registros certificados";
            this.TituloDetalle.AllowDrop = true;
            this.TituloDetalle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.TituloDetalle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDetalle.Location = new System.Drawing.Point(11, 205);
            this.TituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.TituloDetalle.Name = "TituloDetalle";
            this.TituloDetalle.Size = new System.Drawing.Size(1215, 30);
            this.TituloDetalle.TabIndex = 51;
            // 
            // ewpanel1
            // 
            this.ewpanel1._BorderColor = System.Drawing.Color.White;
            this.ewpanel1.BackColor = System.Drawing.Color.White;
            this.ewpanel1.Controls.Add(this.ewEjercicio);
            this.ewpanel1.Controls.Add(this.ewlabel3);
            this.ewpanel1.Controls.Add(this.ewEmpresa);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewpanel1.Size = new System.Drawing.Size(1232, 33);
            this.ewpanel1.TabIndex = 52;
            // 
            // ewEjercicio
            // 
            this.ewEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewEjercicio.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ewEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewEjercicio.Location = new System.Drawing.Point(1164, 7);
            this.ewEjercicio.Name = "ewEjercicio";
            this.ewEjercicio.Size = new System.Drawing.Size(59, 17);
            this.ewEjercicio.TabIndex = 4;
            this.ewEjercicio.Text = "ewlabel4";
            this.ewEjercicio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(1108, 7);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(59, 17);
            this.ewlabel3.TabIndex = 3;
            this.ewlabel3.Text = "Ejercicio:";
            // 
            // ewEmpresa
            // 
            this.ewEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewEmpresa.AutoSize = true;
            this.ewEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewEmpresa.Location = new System.Drawing.Point(69, 7);
            this.ewEmpresa.Name = "ewEmpresa";
            this.ewEmpresa.Size = new System.Drawing.Size(59, 17);
            this.ewEmpresa.TabIndex = 2;
            this.ewEmpresa.Text = "ewlabel2";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 7);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(62, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Empresa:";
            // 
            // ewFlowLayoutPanelLeyendas
            // 
            this.ewFlowLayoutPanelLeyendas.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewFlowLayoutPanelLeyendas.AutoSize = true;
            this.ewFlowLayoutPanelLeyendas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelLeyendas.Controls.Add(this.ShapeLeyendaRechazadas);
            this.ewFlowLayoutPanelLeyendas.Controls.Add(this.ewLblLeyendaRechazadas);
            this.ewFlowLayoutPanelLeyendas.Controls.Add(this.ShapeLeyendaAceptErrores);
            this.ewFlowLayoutPanelLeyendas.Controls.Add(this.ewLblLeyendaAceptErrores);
            this.ewFlowLayoutPanelLeyendas.Controls.Add(this.ShapeLeyendaAceptadas);
            this.ewFlowLayoutPanelLeyendas.Controls.Add(this.ewLblLeyendaAceptadas);
            this.ewFlowLayoutPanelLeyendas.Location = new System.Drawing.Point(11, 697);
            this.ewFlowLayoutPanelLeyendas.Name = "ewFlowLayoutPanelLeyendas";
            this.ewFlowLayoutPanelLeyendas.Size = new System.Drawing.Size(405, 23);
            this.ewFlowLayoutPanelLeyendas.TabIndex = 56;
            // 
            // ShapeLeyendaRechazadas
            // 
            this.ShapeLeyendaRechazadas.BackColor = System.Drawing.Color.Red;
            this.ShapeLeyendaRechazadas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ShapeLeyendaRechazadas.Location = new System.Drawing.Point(3, 3);
            this.ShapeLeyendaRechazadas.Name = "ShapeLeyendaRechazadas";
            this.ShapeLeyendaRechazadas.Size = new System.Drawing.Size(16, 17);
            this.ShapeLeyendaRechazadas.TabIndex = 30;
            // 
            // ewLblLeyendaRechazadas
            // 
            this.ewLblLeyendaRechazadas._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLblLeyendaRechazadas.AutoSize = true;
            this.ewLblLeyendaRechazadas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblLeyendaRechazadas.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewLblLeyendaRechazadas.Location = new System.Drawing.Point(25, 2);
            this.ewLblLeyendaRechazadas.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.ewLblLeyendaRechazadas.Name = "ewLblLeyendaRechazadas";
            this.ewLblLeyendaRechazadas.Size = new System.Drawing.Size(77, 17);
            this.ewLblLeyendaRechazadas.TabIndex = 31;
            this.ewLblLeyendaRechazadas.Text = "Rechazadas";
            // 
            // ShapeLeyendaAceptErrores
            // 
            this.ShapeLeyendaAceptErrores.BackColor = System.Drawing.Color.Orange;
            this.ShapeLeyendaAceptErrores.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ShapeLeyendaAceptErrores.Location = new System.Drawing.Point(125, 3);
            this.ShapeLeyendaAceptErrores.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.ShapeLeyendaAceptErrores.Name = "ShapeLeyendaAceptErrores";
            this.ShapeLeyendaAceptErrores.Size = new System.Drawing.Size(16, 17);
            this.ShapeLeyendaAceptErrores.TabIndex = 26;
            // 
            // ewLblLeyendaAceptErrores
            // 
            this.ewLblLeyendaAceptErrores._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLblLeyendaAceptErrores.AutoSize = true;
            this.ewLblLeyendaAceptErrores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblLeyendaAceptErrores.Location = new System.Drawing.Point(147, 2);
            this.ewLblLeyendaAceptErrores.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.ewLblLeyendaAceptErrores.Name = "ewLblLeyendaAceptErrores";
            this.ewLblLeyendaAceptErrores.Size = new System.Drawing.Size(141, 17);
            this.ewLblLeyendaAceptErrores.TabIndex = 27;
            this.ewLblLeyendaAceptErrores.Text = "Aceptadas con errores";
            // 
            // ShapeLeyendaAceptadas
            // 
            this.ShapeLeyendaAceptadas.BackColor = System.Drawing.Color.Green;
            this.ShapeLeyendaAceptadas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ShapeLeyendaAceptadas.Location = new System.Drawing.Point(311, 3);
            this.ShapeLeyendaAceptadas.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.ShapeLeyendaAceptadas.Name = "ShapeLeyendaAceptadas";
            this.ShapeLeyendaAceptadas.Size = new System.Drawing.Size(16, 17);
            this.ShapeLeyendaAceptadas.TabIndex = 29;
            // 
            // ewLblLeyendaAceptadas
            // 
            this.ewLblLeyendaAceptadas._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLblLeyendaAceptadas.AutoSize = true;
            this.ewLblLeyendaAceptadas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblLeyendaAceptadas.Location = new System.Drawing.Point(333, 2);
            this.ewLblLeyendaAceptadas.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.ewLblLeyendaAceptadas.Name = "ewLblLeyendaAceptadas";
            this.ewLblLeyendaAceptadas.Size = new System.Drawing.Size(69, 17);
            this.ewLblLeyendaAceptadas.TabIndex = 28;
            this.ewLblLeyendaAceptadas.Text = "Aceptadas";
            // 
            // ewtcRegistros
            // 
            this.ewtcRegistros._NavegacionTeclasEspeciales = false;
            this.ewtcRegistros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcRegistros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcRegistros.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewtcRegistros.Controls.Add(this.tabPageVeriFactu);
            this.ewtcRegistros.Controls.Add(this.tabPageNoVeriFactu);
            this.ewtcRegistros.Controls.Add(this.tabPageTodos);
            this.ewtcRegistros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcRegistros.Location = new System.Drawing.Point(8, 236);
            this.ewtcRegistros.Name = "ewtcRegistros";
            this.ewtcRegistros.SelectedIndex = 0;
            this.ewtcRegistros.Size = new System.Drawing.Size(1210, 458);
            this.ewtcRegistros.TabIndex = 60;
            // 
            // tabPageVeriFactu
            // 
            this.tabPageVeriFactu.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageVeriFactu.Location = new System.Drawing.Point(4, 25);
            this.tabPageVeriFactu.Name = "tabPageVeriFactu";
            this.tabPageVeriFactu.Size = new System.Drawing.Size(1202, 429);
            this.tabPageVeriFactu.TabIndex = 3;
            this.tabPageVeriFactu.Text = "VERI*FACTU";
            // 
            // tabPageNoVeriFactu
            // 
            this.tabPageNoVeriFactu.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageNoVeriFactu.Location = new System.Drawing.Point(4, 25);
            this.tabPageNoVeriFactu.Name = "tabPageNoVeriFactu";
            this.tabPageNoVeriFactu.Size = new System.Drawing.Size(1202, 429);
            this.tabPageNoVeriFactu.TabIndex = 4;
            this.tabPageNoVeriFactu.Text = "No VERI*FACTU";
            // 
            // tabPageTodos
            // 
            this.tabPageTodos.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTodos.Controls.Add(this.ewgridDatos);
            this.tabPageTodos.Location = new System.Drawing.Point(4, 25);
            this.tabPageTodos.Name = "tabPageTodos";
            this.tabPageTodos.Size = new System.Drawing.Size(1202, 429);
            this.tabPageTodos.TabIndex = 1;
            this.tabPageTodos.Text = "Todos";
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDatos._DescripcionOpcional = null;
            this.ewgridDatos._EditMode = false;
            this.ewgridDatos._EsOpcionalConfigUser = false;
            this.ewgridDatos._PermitirConfigUser = false;
            this.ewgridDatos._UsuarioPermiteConfigUser = false;
            this.ewgridDatos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(8, 11);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridDatos.Size = new System.Drawing.Size(1185, 409);
            this.ewgridDatos.TabIndex = 2;
            // 
            // btCopiarFichero
            // 
            this.btCopiarFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btCopiarFichero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btCopiarFichero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btCopiarFichero._Tooltip = "Acceso a los datos de certificación del registro seleccionado";
            this.btCopiarFichero.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btCopiarFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCopiarFichero.Location = new System.Drawing.Point(660, 730);
            this.btCopiarFichero.Name = "btCopiarFichero";
            this.btCopiarFichero.Size = new System.Drawing.Size(131, 40);
            this.btCopiarFichero.TabIndex = 61;
            this.btCopiarFichero.Text = "Copiar &fichero";
            this.btCopiarFichero.UseVisualStyleBackColor = true;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1._Tooltip = "";
            this.btDocAceptar1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btDocAceptar1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDocAceptar1.Image = (System.Drawing.Image)resources.GetObject("btDocAceptar1.Image");
            this.btDocAceptar1.Location = new System.Drawing.Point(973, 730);
            this.btDocAceptar1.Name = "btDocAceptar1";
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 40);
            this.btDocAceptar1.TabIndex = 62;
            this.btDocAceptar1.Text = "&Aceptar";
            this.btDocAceptar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocAceptar1.UseVisualStyleBackColor = true;
            this.btDocAceptar1.Visible = false;
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1._Tooltip = "";
            this.btDocCancelar1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btDocCancelar1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btDocCancelar1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDocCancelar1.Image = (System.Drawing.Image)resources.GetObject("btDocCancelar1.Image");
            this.btDocCancelar1.Location = new System.Drawing.Point(1097, 730);
            this.btDocCancelar1.Name = "btDocCancelar1";
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 40);
            this.btDocCancelar1.TabIndex = 63;
            this.btDocCancelar1.Text = "&Cancelar";
            this.btDocCancelar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocCancelar1.UseVisualStyleBackColor = true;
            this.btDocCancelar1.Visible = false;
            // 
            // ewLblEnvioPre
            // 
            this.ewLblEnvioPre._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLblEnvioPre._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Red;
            this.ewLblEnvioPre.AutoSize = true;
            this.ewLblEnvioPre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblEnvioPre.Location = new System.Drawing.Point(1142, 703);
            this.ewLblEnvioPre.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.ewLblEnvioPre.Name = "ewLblEnvioPre";
            this.ewLblEnvioPre.Size = new System.Drawing.Size(72, 17);
            this.ewLblEnvioPre.TabIndex = 65;
            this.ewLblEnvioPre.Text = "ENVIO PRE";
            // 
            // btEnvioPendientes
            // 
            this.btEnvioPendientes._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btEnvioPendientes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btEnvioPendientes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btEnvioPendientes._Tooltip = "Acceso a los datos de certificación del registro seleccionado";
            this.btEnvioPendientes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btEnvioPendientes.BackColor = System.Drawing.SystemColors.Control;
            this.btEnvioPendientes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btEnvioPendientes.Location = new System.Drawing.Point(822, 730);
            this.btEnvioPendientes.Name = "btEnvioPendientes";
            this.btEnvioPendientes.Size = new System.Drawing.Size(131, 40);
            this.btEnvioPendientes.TabIndex = 66;
            this.btEnvioPendientes.Text = "Enviar pendientes";
            this.btEnvioPendientes.UseVisualStyleBackColor = false;
            this.btEnvioPendientes.Visible = false;
            this.btEnvioPendientes.Click += new System.EventHandler(this.btEnvioPendientes_Click);
            // 
            // ewlblProgress
            // 
            this.ewlblProgress._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblProgress.AutoSize = true;
            this.ewlblProgress.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblProgress.Location = new System.Drawing.Point(700, 703);
            this.ewlblProgress.Name = "ewlblProgress";
            this.ewlblProgress.Size = new System.Drawing.Size(59, 17);
            this.ewlblProgress.TabIndex = 68;
            this.ewlblProgress.Text = "ewlabel1";
            this.ewlblProgress.Visible = false;
            // 
            // ewprogressbar1
            // 
            this.ewprogressbar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewprogressbar1.Location = new System.Drawing.Point(822, 701);
            this.ewprogressbar1.Name = "ewprogressbar1";
            this.ewprogressbar1.Size = new System.Drawing.Size(292, 23);
            this.ewprogressbar1.TabIndex = 67;
            this.ewprogressbar1.Visible = false;
            // 
            // frmRegFactVerifactu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1232, 777);
            this.Controls.Add(this.ewlblProgress);
            this.Controls.Add(this.ewprogressbar1);
            this.Controls.Add(this.btEnvioPendientes);
            this.Controls.Add(this.ewLblEnvioPre);
            this.Controls.Add(this.btDocCancelar1);
            this.Controls.Add(this.btDocAceptar1);
            this.Controls.Add(this.btCopiarFichero);
            this.Controls.Add(this.ewtcRegistros);
            this.Controls.Add(this.ewpanel1);
            this.Controls.Add(this.TituloGeneral);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.btRefrescar);
            this.Controls.Add(this.ewFlowLayoutPanelLeyendas);
            this.Controls.Add(this.TituloDetalle);
            this.Controls.Add(this.btImprimir);
            this.Controls.Add(this.btVerAsiento);
            this.Controls.Add(this.btVerDocumento);
            this.Controls.Add(this.btVerCliente);
            this.Controls.Add(this.btVerDatosCertif);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MinimumSize = new System.Drawing.Size(900, 650);
            this.Name = "frmRegFactVerifactu";
            this.Text = "Registros de facturación";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btVerDatosCertif, 0);
            this.Controls.SetChildIndex(this.btVerCliente, 0);
            this.Controls.SetChildIndex(this.btVerDocumento, 0);
            this.Controls.SetChildIndex(this.btVerAsiento, 0);
            this.Controls.SetChildIndex(this.btImprimir, 0);
            this.Controls.SetChildIndex(this.TituloDetalle, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanelLeyendas, 0);
            this.Controls.SetChildIndex(this.btRefrescar, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.TituloGeneral, 0);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.ewtcRegistros, 0);
            this.Controls.SetChildIndex(this.btCopiarFichero, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewLblEnvioPre, 0);
            this.Controls.SetChildIndex(this.btEnvioPendientes, 0);
            this.Controls.SetChildIndex(this.ewprogressbar1, 0);
            this.Controls.SetChildIndex(this.ewlblProgress, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.TituloGeneral.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelPeriodo.ResumeLayout(false);
            this.ewPanelPeriodo.PerformLayout();
            this.ewPanelFechas.ResumeLayout(false);
            this.ewPanelFechas.PerformLayout();
            this.ewPanelMostrarRegistros.ResumeLayout(false);
            this.ewPanelMostrarRegistros.PerformLayout();
            this.TituloDetalle.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewFlowLayoutPanelLeyendas.ResumeLayout(false);
            this.ewFlowLayoutPanelLeyendas.PerformLayout();
            this.ewtcRegistros.ResumeLayout(false);
            this.tabPageTodos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewbutton btVerCliente;
        private brinoria.objetos.ewbutton btVerDatosCertif;
        private brinoria.objetos.ewbutton btVerAsiento;
        private brinoria.objetos.ewbutton btVerDocumento;
        /// <summary>
        /// Set to null in OnClosing after its print table is cleared.
        /// </summary>
        private brinoria.botones.Clases.btImprimir btImprimir;
        private brinoria.objetos.ewpanel _Panel;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloGeneral;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelPeriodo;
        private brinoria.objetos.ewpanel ewPanelFechas;
        private brinoria.objetos.ewlabel ewLblFechas;
        private brinoria.objetos.ewpanel ewPanelMostrarRegistros;
        private brinoria.objetos.ewlabel ewLblMostrarReg;
        private brinoria.objetos.ewbutton btRefrescar;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloDetalle;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel ewEjercicio;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewEmpresa;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel lblDesde;
        private brinoria.objetos.ewdatetime dtFechaDesde;
        private brinoria.objetos.ewlabel lblHasta;
        private brinoria.objetos.ewdatetime dtFechaHasta;
        private brinoria.objetos.ewcombobox cmbMostrarRegistros;
        protected brinoria.txtbox.UserControls.txtPeriodo txtPeriodo;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelLeyendas;
        /// <summary>
        /// Its BackColor is read by ColorRechazadas and copied into the grid controls; the same
        /// holds for the other two swatch panels.
        /// </summary>
        private System.Windows.Forms.Panel ShapeLeyendaRechazadas;
        protected brinoria.objetos.ewlabel ewLblLeyendaRechazadas;
        private System.Windows.Forms.Panel ShapeLeyendaAceptErrores;
        protected brinoria.objetos.ewlabel ewLblLeyendaAceptErrores;
        private System.Windows.Forms.Panel ShapeLeyendaAceptadas;
        protected brinoria.objetos.ewlabel ewLblLeyendaAceptadas;
        /// <summary>
        /// Its pages can be removed in constructorVarios, so the selected position and the mapped
        /// tab index can differ.
        /// </summary>
        private brinoria.objetos.ewTabControlAddOnsManager ewtcRegistros;
        private System.Windows.Forms.TabPage tabPageVeriFactu;
        private System.Windows.Forms.TabPage tabPageTodos;
        /// <summary>
        /// Hidden grid bound to every query result; it sits inside tabPageTodos.
        /// </summary>
        protected brinoria.objetos.ewgrid ewgridDatos;
        private System.Windows.Forms.TabPage tabPageNoVeriFactu;
        private brinoria.objetos.ewbutton btCopiarFichero;
        /// <summary>
        /// Works as "Aceptar" in picker mode and as "Enviar pendientes" when a send incident exists
        /// on the VERI*FACTU tab.
        /// </summary>
        protected brinoria.botones.btDocAceptar btDocAceptar1;
        /// <summary>
        /// Shown and wired only in picker mode, where it sets the end date from a period.
        /// </summary>
        protected brinoria.txtbox.UserControls.txtPeriodo txtPeriodoHasta;
        private brinoria.objetos.ewlabel lblPeriodoHasta;
        private brinoria.objetos.ewlabel lblPeriodoDesde;
        protected brinoria.botones.btDocCancelar btDocCancelar1;
        protected brinoria.objetos.ewlabel ewLblEnvioPre;
        private brinoria.objetos.ewbutton btEnvioPendientes;
        /// <summary>
        /// Progress text shown during a send, set through ProgressBar and the mass-send progress
        /// handler.
        /// </summary>
        private brinoria.objetos.ewlabel ewlblProgress;
        private brinoria.objetos.ewprogressbar ewprogressbar1;

        #endregion

    }
}
