/*
 * Runs the administration console dialog, which only the user with code SUPERVISOR may open. The
 * constructor checks the user, loads the configuration held in _oConfig and builds the F4 label
 * browser from it, closing the form if any step fails. OnCreateControl then hides tabs and buttons
 * according to global variables, fills the label grid and the licence tab, sets up the add-on and
 * other grids, builds the add-on context menu and loads the logs. OnShown starts the automatic
 * diagnostic. In the label grid, choosing a label through F4 replaces the current row with one
 * built from that label and marks it modified, so the next browser build leaves it out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using System.Data;
using System.Linq;


using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.interficies;
using sage._50.Clases;
using brinoria.@global;
using System.Data.SqlClient;

using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.botones;
using brinoria.objetos.UserControls;
using brinoria.usuario;
using brinoria.functions;

namespace sage._50.Forms
{
    public partial class frmConsolaAdmin : brinoria.formul.Forms.FormDialog
    {
        #region "VARIABLES GLOBALES"

        /// <summary>
        /// Holds the label tables _dtConfig and _dtConfigTodo, the load error text and the
        /// hidden-label flag. ConfigurarGrid also hands it a reference to the label grid.
        /// </summary>
        private ConfigIni _oConfig = new ConfigIni();
        /// <summary>
        /// F4 browser for the Etiqueta column. ConfigurarBrowser refills its table, and
        /// mantegridConfig__F4_AfterClick reads and clears its _Codigo.
        /// </summary>
        private btBrowser _btBrowEtiquetas = new btBrowser();
        /// <summary>
        /// Shown in ewInfoAddOn when the controls are created.
        /// </summary>
        private string _cMensajeInfoAddons = "Recuerde que solo se desactiva el funcionamiento de estos add-ons para este Sage 50 de forma temporal. Si tiene otros Sage 50 en ejecución no quedarán desactivados.";
        private IList<IModuloActivo> _oAddons;
        private List<CambioServidor> _oCambiosServidor;
        private brinoria.txtbox.UserControls.txtSelFichero _txtSelLibreria  = new txtSelFichero();
        private bool _lConfigModificado;
        /// <summary>
        /// Built in OnCreateControl with four items that are looked up by index, so the order of
        /// the Add calls fixes which handler each item gets.
        /// </summary>
        private brinoria.objetos.ewcontextmenustrip _oMenuContextual;
        private brinoria.formul.Classes.ProcessBar _oProcessBar;
        private BackgroundWorker _oWorker = new BackgroundWorker();
        private Notificador notificador = new Notificador();
        private brinoria.db._Vista _VistaNotifica;
        // ********************************************
        // variables globales depuracion
        private Log_ErrorManager Log_ErrorViewer = new Log_ErrorManager();
        private BackgroundWorker Log_ErrorWorker = new BackgroundWorker();
        private System.Data.DataTable Log_ErrorDataTable = new System.Data.DataTable();
        // variables globales depuracion
        // ********************************************

        // ********************************************
        // variables globales actualizaciones
        private BackgroundWorker Log_ActualizacionWorker = new BackgroundWorker();
        private System.Data.DataTable Log_ActualizacionDataTable = new System.Data.DataTable();
        // variables globales actualizaciones
        // ********************************************

        // ********************************************
        // variables globales usuarios
        private BackgroundWorker Log_UsuariosWorker = new BackgroundWorker();
        private System.Data.DataTable Log_UsuariosDataTable = new System.Data.DataTable();
        // variables globales usuarios
        // ********************************************

        #endregion

        #region "CONTROLES"

        private System.ComponentModel.IContainer components;
        private ewtabcontrol ewtcConsola;
        private System.Windows.Forms.TabPage tabPageConfig;
        /// <summary>
        /// Label grid with the columns Etiqueta, Descripcion and Valor, created in code by
        /// ConfigurarGrid.
        /// </summary>
        private Mantegrid mantegridConfig;
        private System.Windows.Forms.TabPage tabPageLicencia;
        private ewbutton btLicActualizar;
        private ewbutton btLicCambiar;
        private ewbutton btLicDesinstalar;
        private ewlabel lbLicDesinstalar;
        private ewlabel lbLicCambiar;
        private ewlabel lbLicActualizar;
        private ewLine ewLine1;
        private ewlabel lblNumUsuariosTpv;
        private ewlabel lblNumUsuarios;
        private ewlabel lblUsuariosTpv;
        private ewlabel lblUsuarios;
        private ewlabel lblVersion;
        private ewlabel ewlabel4;
        private ewlabel lblLicencia;
        private ewlabel ewlabel5;
        private ewlabel lblLicenciaPruebas;
        /// <summary>
        /// Logo picture box. ConfigurarLicencias chooses its image by product type and gives it a
        /// fixed size.
        /// </summary>
        private ewpicturebox Sage50;
        private ewlabel ewlabel1;
        private ewbutton btLicImportar;
        private ewlabel ewLabelLeyenda;
        private ewpanel ewPanelLeyenda;
        private ewToolTip ewToolTip1;
        private System.Windows.Forms.TabPage tpDiagnostico;
        private ewtablelayoutpanel TableLayoutPpal;
        private ewpanel PanelEjecutar;
        private ewbutton BtEjecutarDiagnostico;
        private ewpanel PanelSalida;
        private ewcombobox CmbSalida;
        private ewlabel lblSalida;
        private ewpanel PanelBuscarPruebas;
        private ewbutton BtBuscarPruebas;
        private ewlabel lblBusqueda;
        private ewPanelTitulo TituloSalida;
        private ewPanelTitulo TituloBusqueda;
        private ewPanelTitulo TituloSeleccion;
        private ewpanel PanelPruebas;
        private ewgrid GridPruebas;
        private ewcheckbox chkSelTodas;
        private ewpanel PanelSeleccion;
        private ewbutton btNotificaciones;
        private brinoria.botones.UserControls.btInfo btInfoNotificadores;
        private System.Windows.Forms.TabPage tpAddons;
        private ewpanel ewpanel1;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewgrid ewGridAddOn;
        private ewpanel ewpanel2;
        private ewbutton ewbutton1;
        private ewlabel ewInfoAddOn;
        private ewbutton ewbuttonActuLIbrerias;
        private ewbutton ewbuttonDescargarSql;
        private System.Windows.Forms.TabPage tpAmpliacionCampos;
        private sage._50.UserControls.ctCambioAnchuraCampos ctCambioAnchuraCampos;
        private System.Windows.Forms.TabPage tpDepuracion;
        private ewtablelayoutpanel ewtablelayoutpanel2;
        private ewpanel ewpanel4;
        private ewgrid ewGridCambiosServidor;
        private ewpanel ewpanel3;
        private ewFlowLayoutPanel ewFlowLayoutPanel1;
        private ewPanelTitulo ewPanelTitulo1;
        private ewbutton btInstalarLibreria;
        private brinoria.botones.UserControls.btInfo btInfoPrueba;
        private System.Windows.Forms.TabPage tabNuevasCarac;
        private System.Windows.Forms.TabPage tabOrdenadoresNoCompatibles;
        private ewpanel ewpanel5;
        private ewpanel ewpanel6;
        private ewpanel ewpanel8;
        private ewgrid ewGridNuevasCarac;
        private ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tabAtualizacion;
        private System.Windows.Forms.TabPage tabIncidencias;
        private ewgrid ewgridDepuracion;
        private ewbutton ewbuttonRefreshError_Log;
        private ewbutton ewbuttonVaciarLog_Error;
        private ewtextbox ewtextboxDepuracion;
        private ewlabel ewlabel3;
        private ewlabel ewlabel2;
        private ewgrid ewgridActualizacion;
        private ewtextbox ewtextboxActualizacion;
        private ewlabel ewlabel6;
        private ewlabel ewlabel7;
        private System.Windows.Forms.TabPage tabUsuarios;
        private ewgrid ewgridUsuarios;
        private ewlabel ewlabel8;
        private ewtextbox ewtextboxUsuarios;
        private ewlabel ewlabel9;
        private ewbutton ewImprimirLogUsuarios;
        private gridTerminalNoCompatible ewGridOrdenadoresNoComp;
        private ewtablelayoutpanel ewtablelayoutpanel3;
        private ewpanel ewpanel9;
        private ewpanel ewpanel7;
        private ewlabel ewInfoOrdenadoresNoComp;
        private ewbutton ewbtnLogServiciosCloud;
        private ewbutton btnReconectarEmpresas;

        #endregion

        #region "VARIABLES DIAGNÓSTICO AUTOMÁTICO"

        /// <summary>Path de ejecución de la aplicación</summary>
        private string ExecutableFileName { get { return "sage.50.exe"; } }


        #region "PROPIEDADES GLOBALES"

        /// <summary>Instancia del diagnóstico automático</summary>
        private DiagnosticoAutomaticoViewModel _Diagnostico
        {
            // Creates the view model on first access. The two event handlers are attached only
            // inside the null check, so repeated reads never subscribe them twice.
            get
            {
                if (_oDiagnostico == null)
                {
                    _oDiagnostico = new DiagnosticoAutomaticoViewModel();
                    _oDiagnostico._OnProcessInitilize += _oDiagnostico__OnProcessInitilize;
                    _oDiagnostico._OnProcessChange += _oDiagnostico__OnProcessChange;
                }

                return _oDiagnostico;
            }
        }

        /// <summary>Si estamos procesando el diagnóstico automático</summary>
        private Boolean _procesoActivo;

        #endregion


        /// <summary>
        /// Backing field, read and written only through _Diagnostico.
        /// </summary>
        private DiagnosticoAutomaticoViewModel _oDiagnostico;

        #endregion

        #region "CONSTRUCTOR"

        /// <summary>Contructor por defecto de la consola de administración</summary>
        public frmConsolaAdmin()
        {
            // The controls must exist before the checks below, because the method later anchors
            // them and the error paths show messages over the form.
            this.InitializeComponent();

            // Plain string equality, so the comparison is case sensitive. Any other user gets the
            // message and the form is closed, and the return skips loading the configuration.
            if (Usuario._This._Codigo != "SUPERVISOR")
            {
                _MessageBox("Sólo el usuario SUPERVISOR tiene acceso a la consola de administración.",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.DialogResult.OK);
                this.Close();
                return;
            }

            // The configuration has to load first, because ConfigurarBrowser and ConfigurarGrid
            // read its tables. On failure the loader's own error text is shown.
            if (!_oConfig._ObtenerConfig())
            {
                _MessageBox(_oConfig._MessageError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                this.Close();
                return;
            }

            // A false result means no label passed the browser filter.
            if (!ConfigurarBrowser())
            {
                _MessageBox("No ha sido posible consultar las etiquetas base.",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.DialogResult.OK);
                this.Close();
            }

            // These anchors make the debugging tab and its grid stretch with the form, while the
            // header panels stretch only sideways.
            ewtabcontrol1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            ewtablelayoutpanel2.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            ewpanel4.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            ewGridCambiosServidor.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            ewpanel3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTitulo1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            

            _Pantalla = "CONSOLA";
        }

        #endregion

        #region "EVENTOS DE FORMULARIO"

        /// <summary>Crea los controles del formulario.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Set here rather than in the constructor, and before the visibility checks below.
            ewInfoAddOn.Text = _cMensajeInfoAddons;

            // Turns off the base dialog's extra options: scheduled task, shortcut, access
            // management and favourites.
            _MostrarCrearTareaProgramada = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;

            // Hides the legend for hidden labels. ConfigurarGrid runs later and shows it again
            // through NuevaFilaGrid if any loaded row is hidden.
            if (!_oConfig._lHayEtiquetasNoVisibles)
            {
                ewLabelLeyenda.Visible = false;
                ewPanelLeyenda.Visible = false;
            }

            // The cloud services log button is visible only when FUNCTIONS reports a connected
            // installation.
            ewbtnLogServiciosCloud.Visible = FUNCTIONS.InstalacionConectadaSXP();

            // When wl_ProgramFiles is true, the whole configuration tab is removed, although its
            // grid is still filled below.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ProgramFiles")))
            {
                this.ewtcConsola.TabPages.Remove(tabPageConfig);
            }

            // In the Azure environment the library update button is hidden. The SQL download
            // button moves into its spot, and the cloud log button sits 10 pixels to the right of
            // it.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Azure_Environment")))
            {
                this.ewbuttonActuLIbrerias.Visible = false;
                this.ewbuttonDescargarSql.Left = this.ewbuttonActuLIbrerias.Left;
                this.ewbtnLogServiciosCloud.Left = ewbuttonDescargarSql.Left + ewbuttonDescargarSql.Width + 10;
            }

            // The grid is filled before the edit and F4 handlers are attached below, so the first
            // fill happens with none of them connected.
            ConfigurarGrid();
            ConfigurarLicencias();
            mantegridConfig._F4_BeforeClick += new Mantegrid._F4_BeforeClick_Handler(mantegridConfig__F4_BeforeClick);
            mantegridConfig._F4_AfterClick += new Mantegrid._F4_AfterClick_Handler(mantegridConfig__F4_AfterClick);
            mantegridConfig._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(mantegridConfig__Row_Delete_Before);
            mantegridConfig._Row_New_Before += new Mantegrid._Row_New_Before_Handler(mantegridConfig__Row_New_Before);
            mantegridConfig._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
            mantegridConfig._Grid.CellEnter += new DataGridViewCellEventHandler(_Grid_CellEnter);
            mantegridConfig._Grid.CellEndEdit += new DataGridViewCellEventHandler(_Grid_CellEndEdit);

            ConfigurarGridAddons();
            ConfigurarGridCambiosServidor();
            ConfigurarGridNuevasCarac();
            ConfigurarGridOrdenadoresNoComp();
            CargarCambioAnchuras();
            // Items are configured by index straight after each Add, so indices 0 to 3 follow the
            // order of the Add calls.
            _oMenuContextual = new ewcontextmenustrip();
            _oMenuContextual.Items.Clear();

            _oMenuContextual.Items.Add("Activar add-on");
            _oMenuContextual.Items[0].Name = "Activar add-on";
            _oMenuContextual.Items[0].Click += new System.EventHandler(FrmConsolaAdminActivateDesactivate_Click);
            _oMenuContextual.Items[0].Select();
            // Activate and deactivate share one click handler, which receives a Tag of true for
            // activate and false for deactivate.
            _oMenuContextual.Items[0].Tag = true;

            _oMenuContextual.Items.Add("Desactivar add-on");
            _oMenuContextual.Items[1].Name = "Desactivar add-on";
            _oMenuContextual.Items[1].Tag = false;
            _oMenuContextual.Items[1].Click += new System.EventHandler(FrmConsolaAdminActivateDesactivate_Click);

            _oMenuContextual.Items.Add("Forzar actualización add-on");
            _oMenuContextual.Items[2].Name = "actualización";
            // Forcing an update reuses the click handler of the library update button.
            _oMenuContextual.Items[2].Click += new System.EventHandler(ewbuttonActuLIbrerias_Click);

            _oMenuContextual.Items.Add("Desinstalar add-on");
            _oMenuContextual.Items[3].Name = "Desinstalar add-on";
            _oMenuContextual.Items[3].Click += new System.EventHandler(FrmConsolaAdminDesintalar_Click);

            // Each log is loaded once when the controls are created.
            CargarLog_Error();
            CargarLog_Actualizacion();
            CargarLog_Usuarios();
        }

        /// <summary>Evento que se dispara al mostrarse el formulario</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The diagnostic starts only once the form is on screen, not while the controls are
            // being built.
            this.InicializarDiagnostico();
        }

        /// <summary>Evento que se dispara al presionar cualquier tecla</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Ctrl+Shift+D works only on the licence tab, and only when the database variable
            // wl_sagebankfeeds comes back as a boolean true.
            if (e.Control && e.Shift && e.KeyCode == Keys.D)
            {
                // Ctrl + Shift + D solo se activará cuando estemos en la Pestaña de Licencia
                if (this.ewtcConsola.SelectedTab != this.tabPageLicencia)
                    return;

                // Ctrl + Shift + D solo se activará cuando esté activado el wl_sagebankfeeds
                object analizar = false;
                // analizar starts as false, so a variable that cannot be read leaves it false and
                // the shortcut does nothing. A non-boolean value also ends the method.
                EW_GLOBAL._GetDbVariable("wl_sagebankfeeds", ref analizar, string.Empty);
                if (!(analizar is bool) || !Convert.ToBoolean(analizar))
                    return;

                new sage._50.Forms.frmSigningBanking()._ShowDialog();
            }

            // Ctrl+Shift+F needs only the licence tab to be selected.
            if (e.Control && e.Shift && e.KeyCode == Keys.F)
            {
                // Ctrl + Shift + F solo se activará cuando estemos en la Pestaña de Licencia
                if (this.ewtcConsola.SelectedTab != this.tabPageLicencia)
                    return;

                new brinoria.formul.Forms.frmBankingMigrationCheck()._ShowDialog();
            }
        }

        #endregion

        #region "LICENCIAS"

        /// <summary>Configura la pestaña de licencia con los datos de la licencia actual</summary>
        private void ConfigurarLicencias()
        {
            System.Drawing.Image logo;
            String cTextoUsuariosTpv;
            int nUsuariosTpv;
            Boolean lTpv, lTuEfideliza;
            String cLicencia;
            int nLongitudOculta;

            // Demo installations show an evaluation caption instead of the licence code.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")))
            {
                lblLicencia.Text = "**VERSIÓN EVALUACIÓN**";
            }
            else
            {
                cLicencia = FUNCTIONS._Codigo_Licencia().Trim();
                // Test licences keep the first 8 characters and replace the trimmed remainder from
                // index 9 with asterisks, dropping the character at index 8. For example,
                // "ABCDEFGH-1234" gives Substring(9) = "1234", which becomes "ABCDEFGH****". The
                // code must be at least 9 characters long, or Substring(9) throws.
                if (LICENCIAS._EsLicenciaParaPruebas)
                {
                    nLongitudOculta = cLicencia.Substring(9).Trim().Length;
                    cLicencia = cLicencia.Substring(0, 8) + new string('*', nLongitudOculta);
                }
                lblLicencia.Text = cLicencia;
            }

            lblVersion.Text = VersionNumber._Sage50VersionCompilacion;
            Sage50.Name = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

            // Premium is the default logo, so a product type outside 0 to 2 keeps it.
            logo = brinoria.images.Properties.Resources.logo_callevan_premium_gray;
            int nTipoProducto = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd"));
            switch (nTipoProducto)
            {
                case 0:
                    logo = brinoria.images.Properties.Resources.logo_callevan_essential_gray;
                    break;
                case 1:
                    logo = brinoria.images.Properties.Resources.logo_callevan_standard_gray;
                    break;
                case 2:
                    // Type 2 shows the advisor logo whenever wn_AsesorContable is not 0.
                    if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) == 0)
                    {
                        logo = brinoria.images.Properties.Resources.logo_callevan_premium_gray;
                    }
                    else
                    {
                        logo = brinoria.images.Properties.Resources.logo_callevan_asesor_contable_gray;
                    }
                    break;
            }
            Sage50.Image = logo;
            Sage50.SizeMode = PictureBoxSizeMode.Zoom;
            // Zoom scales the chosen image to fit the fixed 313 by 80 box while keeping its
            // proportions.
            Sage50.Size = new System.Drawing.Size(313, 80);

            lblNumUsuarios.Text = LICENCIAS._UsuariosContratados.ToString().Trim();

            cTextoUsuariosTpv = "";
            nUsuariosTpv = 0;
            // The extra user count comes from the module keys TPV and TUEFID. When both are
            // licensed, the combined caption shows the TPV count.
            lTpv = LICENCIAS._Modulos.ContainsKey("TPV");
            lTuEfideliza = LICENCIAS._Modulos.ContainsKey("TUEFID");
            if (lTpv & lTuEfideliza)
            {
                cTextoUsuariosTpv = "Usuarios Sage TPV Extra / Tu eFideliza:";
                nUsuariosTpv = LICENCIAS._Modulos["TPV"]._Usuarios;
            }
            else if (lTpv)
            {
                cTextoUsuariosTpv = "Usuarios Sage TPV Extra:";
                nUsuariosTpv = LICENCIAS._Modulos["TPV"]._Usuarios;
            }
            else if (lTuEfideliza)
            {
                cTextoUsuariosTpv = "Usuarios Tu eFideliza:";
                nUsuariosTpv = LICENCIAS._Modulos["TUEFID"]._Usuarios;
            }

            // The extra users line appears only when one of the two modules is present. Its number
            // is placed 10 pixels to the right of its caption.
            if (!String.IsNullOrWhiteSpace(cTextoUsuariosTpv))
            {
                lblUsuariosTpv.Visible = true;
                lblUsuariosTpv.Text = cTextoUsuariosTpv;
                lblNumUsuariosTpv.Visible = true;
                lblNumUsuariosTpv.Text = nUsuariosTpv.ToString().Trim();
                lblNumUsuariosTpv.Left = lblUsuariosTpv.Left + lblUsuariosTpv.Width + 10;
            }

            brinoria.ewbase.Clases.Alliances oAlianzas = new brinoria.ewbase.Clases.Alliances();
            // When alliances load and a grace period is in force, the licence text gets a trailing
            // asterisk and turns orange.
            if (oAlianzas._ObtenerAlianzas() && LICENCIAS._LicenciaCarenciaVigente)
            {
                lblLicencia.Text = lblLicencia.Text.Trim() + " *";
                lblLicencia.ForeColor = System.Drawing.Color.Orange;
            }

            // Test licences that are not evaluation licences also show the global test-licence
            // message.
            if (LICENCIAS._EsLicenciaParaPruebas && !LICENCIAS._EsLicenciaParaEvaluacion)
            {
                lblLicenciaPruebas.Text = EW_GLOBAL._MensajeLicenciaPruebas;
                lblLicenciaPruebas.Visible = true;
            }
        }

        #endregion

        #region "EVENTOS DATAGRIDVIEW CONFIGURACIÓN"

        /// <summary>Configura el grid de etiquetas con las etiquetas</summary>
        private void ConfigurarGrid()
        {
            this.mantegridConfig._MostrarBrowMante = true;
            // With automatic columns off, only the three columns added below appear, and the
            // DataTable columns are not mapped.
            this.mantegridConfig._Grid.AutoGenerateColumns = false;
            this.mantegridConfig._Grid.AllowUserToResizeRows = false;
            this.mantegridConfig._Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.mantegridConfig._Anadir_Tooltip = "Añadir etiqueta";
            this.mantegridConfig._Borrar_Tooltip = "Eliminar etiqueta";

            Mantegrid.ewDataGridViewTextBoxColumn etiqueta = new Mantegrid.ewDataGridViewTextBoxColumn();
            etiqueta.Name = "Etiqueta";
            etiqueta.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            etiqueta.HeaderText = "Etiqueta";
            etiqueta.ValueType = typeof(String);
            etiqueta.Visible = true;
            etiqueta._NoParar = true;
            // The column is editable so that rows added by the user can take a label. Rows loaded
            // by NuevaFilaGrid make their own label cell read only.
            etiqueta.ReadOnly = false;
            etiqueta.Width = 250;
            etiqueta.ToolTipText = "Etiqueta";
            // Links F4 in the Etiqueta column to _btBrowEtiquetas.
            this.mantegridConfig._TeclaF4("Etiqueta", _btBrowEtiquetas);
            this.mantegridConfig._Grid.Columns.Add(etiqueta);

            Mantegrid.ewDataGridViewTextBoxColumn descripcion = new Mantegrid.ewDataGridViewTextBoxColumn();
            descripcion.Name = "Descripcion";
            descripcion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            descripcion.HeaderText = "Descripción";
            descripcion.ValueType = typeof(String);
            descripcion.Visible = true;
            descripcion._NoParar = true;
            // The description comes from the chosen label and cannot be typed.
            descripcion.ReadOnly = true;
            descripcion.SortMode = DataGridViewColumnSortMode.NotSortable;
            descripcion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            descripcion.ToolTipText = "Descripción";
            this.mantegridConfig._Grid.Columns.Add(descripcion);

            Mantegrid.ewDataGridViewTextBoxColumn valorRef = new Mantegrid.ewDataGridViewTextBoxColumn();
            valorRef.Name = "Valor";
            valorRef.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            valorRef.HeaderText = "Valor";
            valorRef.ValueType = typeof(String);
            valorRef.Visible = true;
            valorRef._NoParar = true;
            valorRef.ReadOnly = false;
            valorRef.Width = 250;
            valorRef.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            valorRef.ToolTipText = "Valor";
            this.mantegridConfig._Grid.Columns.Add(valorRef);
            // Adds one grid row for each row of _dtConfig, in table order.
            foreach (DataRow row in _oConfig._dtConfig.Rows)
            {
                NuevaFilaGrid(row);
            }

            // After this, _oConfig refers to the same grid instance that the user edits.
            _oConfig._gridConfig = this.mantegridConfig._Grid;
        }

        /// <summary>Añade una nueva fila al grid de etiquetas</summary>
        private void NuevaFilaGrid(DataRow toRow)
        {
            // Despite its name, visible is true when the row's visible column is false. Such rows
            // are painted in the highlight colour (255,128,128), and the legend is shown.
            var visible = !Convert.ToBoolean(toRow["visible"]);
            var backColor = System.Drawing.Color.FromArgb(255, 128, 128);
            if (visible)
            {
                ewLabelLeyenda.Visible = true;
                ewPanelLeyenda.Visible = true;
            }
            DataGridViewRow row = new DataGridViewRow();
            Mantegrid.ewDataGridViewTextBoxPasteCell cEtiqueta = new Mantegrid.ewDataGridViewTextBoxPasteCell();
            cEtiqueta.Value = toRow["etiqueta"];
            if (visible)
            {
                cEtiqueta.Style.BackColor = backColor;
            }
            row.Cells.Add(cEtiqueta);
            // Loaded labels are read only, so a label can only be changed through F4, which
            // replaces the row.
            cEtiqueta.ReadOnly = true;
            Mantegrid.ewDataGridViewTextBoxPasteCell cDescrip = new Mantegrid.ewDataGridViewTextBoxPasteCell();
            cDescrip.Value = toRow["descrip"];
            if (visible)
            {
                cDescrip.Style.BackColor = backColor;
            }
            row.Cells.Add(cDescrip);

            // A non-null tipo of 2 gives a drop-down cell. A DBNull or any other tipo gives a
            // plain text cell.
            if ((toRow["tipo"] != DBNull.Value) && Convert.ToInt16(toRow["tipo"]) == 2)
            {
                DataGridViewComboBoxCell cLista = new DataGridViewComboBoxCell();
                cLista.FlatStyle = FlatStyle.Flat;
                if (visible)
                {
                    cLista.Style.BackColor = backColor;
                }

                // Items come from lista split on ';' without trimming. For example, lista "S;N"
                // gives the items "S" and "N".
                String[] aLista = Convert.ToString(toRow["lista"]).Split(';');

                foreach (String s in aLista)
                {
                    cLista.Items.Add(s);
                }
            
                String cValor = Convert.ToString(toRow["valor"]).Trim();

                // The trimmed valor is preselected only on an exact item match, so valor " N "
                // selects "N". With lista "S; N" the item is " N", no match is found, and the
                // drop-down starts empty.
                if (aLista.Contains(cValor))
                {
                    cLista.Value = cValor;
                }

                row.Cells.Add(cLista);
            }
            else
            {
                Mantegrid.ewDataGridViewTextBoxPasteCell cValor = new Mantegrid.ewDataGridViewTextBoxPasteCell();
                cValor.Value = toRow["valor"];
                if (visible)
                {
                    cValor.Style.BackColor = backColor;
                }
                row.Cells.Add(cValor);
            }

            // The finished row is appended at the end of the grid.
            this.mantegridConfig._Grid.Rows.Add(row);
        }

        /// <summary>Añade una nueva fila al grid de etiquetas</summary>
        private void NuevaFilaGridExistente(DataRow toRow)
        {
            // Same rules as NuevaFilaGrid, but the current row is updated in place. The label cell
            // keeps its value, and only its colour may change.
            var visible = !Convert.ToBoolean(toRow["visible"]);
            var backColor = System.Drawing.Color.FromArgb(255,128,128);
            if (visible)
            {
                ewLabelLeyenda.Visible = true;
                ewPanelLeyenda.Visible = true;
            }
            DataGridViewRow row = this.mantegridConfig._Grid.CurrentRow;
            
            if (visible)
            {
                row.Cells["Etiqueta"].Style.BackColor = backColor;
            }
            row.Cells["Descripcion"].Value = toRow["descrip"];
            if (visible)
            {
                row.Cells["Descripcion"].Style.BackColor = backColor;
            }
            if ((toRow["tipo"] != DBNull.Value) && Convert.ToInt16(toRow["tipo"]) == 2)
            {
                DataGridViewComboBoxCell cLista = new DataGridViewComboBoxCell();
                cLista.FlatStyle = FlatStyle.Flat;
                if (visible)
                {
                    cLista.Style.BackColor = backColor;
                }

                String[] aLista = Convert.ToString(toRow["lista"]).Split(';');

                foreach (String s in aLista)
                {
                    cLista.Items.Add(s);
                }

                String cValor = Convert.ToString(toRow["valor"]).Trim();

                if (aLista.Contains(cValor))
                {
                    cLista.Value = cValor;
                }
                // For drop-down labels, the existing Valor cell is replaced by a new combo cell.
                // Otherwise only the value and colour of the current cell change.
                row.Cells["Valor"] = cLista;
            }
            else
            {
                row.Cells["Valor"].Value = toRow["valor"];
                if (visible)
                {
                    row.Cells["Valor"].Style.BackColor = backColor;
                }
            }
            
        }

        /// <summary>Configura el btBrowser con las etiquetas</summary>
        private Boolean ConfigurarBrowser()
        {
            String columna = "";
            DataTable table = new DataTable();
            // AND binds tighter than OR, so a row qualifies when it is unmodified and not excluded
            // from F4, or when it is modified, not visible and not excluded from F4. Labels
            // already chosen through F4 are marked modified, so visible ones drop out of the list.
            DataRow[] rows = _oConfig._dtConfigTodo.Select("modif = false and novisif4 = false " +
                "or (modif = true and visible = false and novisif4 = false)");
            // CopyToDataTable throws on an empty source, so an empty result must return false
            // first.
            if (rows.Length == 0)
            {
                return false;
            }
            table = rows.CopyToDataTable();
            // Walks backwards so that removing a column does not shift the ones still to be
            // checked. Only etiqueta and descrip survive, compared without regard to case.
            for (int i = table.Columns.Count - 1; i >= 0; i--)
            {
                columna = (table.Columns[i].ColumnName).ToLower().Trim();
                if (columna != "etiqueta" && columna != "descrip")
                {
                    table.Columns.Remove(columna);
                }
            }
            // The browser lists this in-memory table. The table, key and column settings below
            // describe it to the browser.
            _btBrowEtiquetas._DatatablePersonalizado = table;
            _btBrowEtiquetas._Campo_Predet = "ETIQUETA";
            _btBrowEtiquetas._Campos = "ETIQUETA,DESCRIPCION";
            _btBrowEtiquetas._Clave = "ETIQUETA";
            _btBrowEtiquetas._Condicion = "";
            _btBrowEtiquetas._DataBase = "COMUNES ";
            _btBrowEtiquetas._Tabla = "CONFIGINI";
            _btBrowEtiquetas._Titulo = "Listado de etiquetas";
            _btBrowEtiquetas._Titulos_Campos = "Etiqueta, Descripción";

            return true;
        }

        /// <summary>Evento que se dispara antes de que aparezca la ventana de F4</summary>
        private void mantegridConfig__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            Boolean lVisibleColor = false;
            // Takes the label of the current row and looks it up by primary key in _dtConfig.
            String cEtiqueta = Convert.ToString(mantegridConfig._Grid["etiqueta", this.mantegridConfig._Grid.CurrentCell.RowIndex].Value).Trim();
            DataRow toRow = _oConfig._dtConfig.Rows.Find(cEtiqueta);
            if (toRow != null)
            {
                lVisibleColor = Convert.ToBoolean(toRow["modif"]);
            }

            // Rows not found, or found with modif false, get a freshly built browser that reflects
            // the latest modif flags. Rows already modified get no browser handed back.
            if (!lVisibleColor)
            {
                ConfigurarBrowser();
                toBrowser = _btBrowEtiquetas;
            }
            else
            {
                toBrowser = null;
            }
        }

        /// <summary>Evento que se dispara al completar el diálogo de F4</summary>
        private void mantegridConfig__F4_AfterClick(object sender, Boolean tlAceptar, ref btBrowser toBrowser)
        {
            String cEtiqueta = "";
            if (tlAceptar)
            {
                // The code selected in the shared browser wins. The browser passed in is used only
                // when that code is blank.
                if (!String.IsNullOrWhiteSpace(_btBrowEtiquetas._Codigo))
                {
                    cEtiqueta = _btBrowEtiquetas._Codigo.Trim();
                }
                else
                {
                    cEtiqueta = toBrowser._Codigo.Trim();
                }
                if (cEtiqueta != null)
                {
                    DataRow toRow;
                    // Both codes are cleared so that the next F4 does not pick up this selection
                    // again.
                    _btBrowEtiquetas._Codigo = "";
                    toBrowser._Codigo = "";
                    // Searches _dtConfigTodo, which holds every label, not just the ones already
                    // in the grid.
                    toRow = _oConfig._dtConfigTodo.Rows.Find(cEtiqueta);
                    if (toRow != null)
                    {
                        // The current row is deleted and a new row is appended at the end, so the
                        // chosen label moves to the bottom of the grid.
                        mantegridConfig._Fila_Delete();
                        mantegridConfig._Grid.Focus();
                        NuevaFilaGrid(toRow);
                        // Marking the label modified drops it from later browser lists, unless it
                        // is a hidden label.
                        toRow["modif"] = true;
                        // Moves the cursor to the first cell of the row that was just appended.
                        mantegridConfig._Grid.CurrentCell = mantegridConfig._Grid[0, mantegridConfig._Grid.RowCount - 1];
                    }
                }
            }
        }

        #endregion
    }
}
