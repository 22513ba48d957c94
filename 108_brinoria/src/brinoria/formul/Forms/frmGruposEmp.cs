/*
 * Windows Forms maintenance screen for company groups. It is built on FormMante and works on an
 * ewbase.GrupoEmpresa held in _ewMante. The constructor and designer build tabbed pages for the
 * group's companies, Microsoft 365 controls obtained from a factory, backups, contacts and
 * dashboard sync, access links and new-fiscal-year settings. _Binding wires each page to the
 * entity, and _BloquearControles enables or locks the pages from the read-only state of the name
 * box. _Guardar and _Eliminar wrap the base save and delete with checks, dialogs and SQL Server
 * database steps, and _Eliminar picks the delete mode that _Eliminar_Before then acts on. A UI
 * timer started on Shown polls whether a contacts sync is running, and closing the form refreshes
 * desktop widgets after a group was created, saved or removed.
 */
using brinoria.objetos;
using brinoria.interficies;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace brinoria.formul.Forms
{
    using ewbase = brinoria.ewbase;
    using ew_enum = brinoria.enumerations;
    using Functions = brinoria.functions.FUNCTIONS;
    using ew_gVar = brinoria.global.EW_GLOBAL;
    using ew_Usuario = brinoria.usuario.Usuario;
    using NuevoEjercicio = CallaBex.S50.NuevoEjercicio;
    using CallaBex.Onboarding.Interfaces;
    using CallaBex.Onboarding.Clases;

    /// <summary>
    /// Every override below casts _ewMante to ewbase.GrupoEmpresa, so the base must hold a
    /// GrupoEmpresa whenever they run; a direct cast throws otherwise.
    /// </summary>
    public class frmGruposEmp : brinoria.formul.Forms.FormMante
    {
        #region constructor
        /// <summary>
        /// InitializeComponent must run first, because it creates the tab pages that the factory
        /// controls are added to. It also assigns _Pantalla, which the assignment below replaces.
        /// Each factory control is optional: when the factory throws, the Obtener method logs the
        /// error and returns null, and that page simply stays empty.
        /// </summary>
        public frmGruposEmp()
        {
            this.InitializeComponent();

            System.Windows.Forms.UserControl c = this.ObtenerControlCfgCuentaOffice365();
            if (c != null)
            {
                // Pages are looked up by their designer names; TabPages returns null for a name
                // that does not exist.
                this.ewtabcontrolMicrosoft.TabPages["tabPage365"].Controls.Add(c);
            }

            System.Windows.Forms.UserControl control = this.ObtenerControlO365Login();
            if (control != null)
            {
                this.ewtabcontrolMicrosoft.TabPages["tabPageOnedrive"].Controls.Add(control);
            }

            System.Windows.Forms.Control c2 = this.ObtenerControlCalendarioCompartido();
            if (c2 != null)
            {
                this.ewtabcontrolMicrosoft.TabPages["tabPageCalendarioOnline"].Controls.Add(c2);
            }

            ewPanelTituloLineaDetalles._Titulo = "Empresas";
            // Replaces the "OPERARIO" value set in InitializeComponent, since this line runs after
            // it.
            this._Pantalla = "GRUPOSEMP";
            this._Relleno = '0';
            // _Eliminar later replaces this text according to the delete mode chosen in the delete
            // dialog.
            this._Pregunta_Borrar = "Por última vez ¿ Está seguro de querer borrar el grupo de empresas ?";

            // ObtenerControlO365Login leaves _Empresa empty; here it gets the current company from
            // the global variables, and the help address is built by appending a relative page
            // path to the downloads base.
            if (this.ControlO365Login != null)
            {
                this.ControlO365Login._Empresa = Convert.ToString(ew_gVar._GetVariable("wc_empresa"));
                this.ControlO365Login._WebInfo = ew_gVar._GetVariable("wc_DescargasSage50").ToString() + "help/onedrive_empresa.html";
            }

            // Opening the configuration sub-page re-filters the balance grid rows against the
            // dashboard checks through ActualizarGridPygBal.
            this.ewtabcontrol1.SelectedIndexChanged += new EventHandler(this.Ewtabcontrol1_SelectedIndexChanged);
            this.ewchkGrupoPrincipal.Click += new EventHandler(this.ewchkGrupoPrincipal_Click);

            // When the account control raises its release event, UncheckContactsGrid clears the
            // contact, capture and user-roles flags of every company row.
            if (ControlCuentaOffice365 != null)
                ControlCuentaOffice365._CuentaLiberada += CfgCuentaOffice365__CuentaLiberada;
        }

        /// <summary>
        /// Typed view over the base _ewMante; the getter is a plain cast and the setter writes
        /// straight back to the base field.
        /// </summary>
        ewbase.GrupoEmpresa _GrupoEmpresa
        {
            get { return (ewbase.GrupoEmpresa)this._ewMante; }
            set { this._ewMante = value; }
        }
        #endregion

        #region atributes
        /// <summary>
        /// Created by progressBarInicializar. progressBarActualizar uses it without a null test, so
        /// a window must exist before any progress report arrives.
        /// </summary>
        protected internal frmProgreso _oFrmProgreso = null;
        /// <summary>
        /// Read once when the form is built. When it is true, the code box KeyPress and Validating
        /// handlers apply the licence limit on new groups.
        /// </summary>
        private bool _lAzureEnvironment = Convert.ToBoolean(ew_gVar._GetVariable("wl_Azure_Environment"));
        /// <summary>
        /// Replaced by a fresh worker for each full delete in _Eliminar_Before and set to null when
        /// that delete ends.
        /// </summary>
        protected internal BackgroundWorker _BackGroundWorker = new BackgroundWorker();
        private string _cNameProd = Convert.ToString(ew_gVar._GetVariable("wc_nameproducto"));
        /// <summary>
        /// Set after a successful create, save or delete; OnFormClosing reads it to refresh the
        /// desktop group widgets.
        /// </summary>
        protected internal bool _lRefrescarWidgetGruposEmp = false;
        private bool _lGestionUsuarios = ew_Usuario._This._Opcesp("0049");
        /// <summary>
        /// Set by the gestión comercial checkbox when it is turned off for the group that is
        /// currently connected. _Guardar then switches the module to Contabilidad, and both
        /// _Guardar and _Cancelar clear the flag.
        /// </summary>
        private bool _lRevisarGestionComercial = false;
        /// <summary>
        /// Product type read at construction; a value of 0 hides the dashboard column, the
        /// dashboard frequency combo and the configuration sub-page.
        /// </summary>
        private int _nProducto = Convert.ToInt16(ew_gVar._GetVariable("wn_TipoProd"));
        /// <summary>
        /// Stays true until FormBase_Load asks the entity. When false,
        /// evaluarVisibilidadPaginaSageApps removes the contacts page button instead of just
        /// disabling it.
        /// </summary>
        bool _lContactsCaptureEnabled = true;
        /// <summary>
        /// Updated on each timer tick from _HaySincroContactsActiva, and forced to true when a
        /// manual sync starts.
        /// </summary>
        private bool _OverdriveActivoSegundoPlano = true;
        /// <summary>
        /// Delete mode chosen in _Eliminar and read by _Eliminar_Before; it is assigned only when
        /// the delete dialog returns OK with one of the two known modes.
        /// </summary>
        frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa _TipoBorrado;
        /// <summary>
        /// Created only on the server terminal with administrator rights and null otherwise;
        /// FinalizarTimerComprobacionOverdrive accepts the null case.
        /// </summary>
        private Timer _OverdriveTimer;
        /// <summary>
        /// These three fields hold the factory controls through their interfaces. Each is null when
        /// the factory failed or when the created control does not implement the interface.
        /// </summary>
        private ICuentaOffice365UC ControlCuentaOffice365;
        private IO365LoginUC ControlO365Login;
        private IRecorderSharedCalendarUC ControlCalendarioCompartido;
        private IOnBoardingController oOnBoardingControllerSage50;
        /// <summary>
        /// Created on first use by AccionesAdicionales and then kept for the life of the form.
        /// </summary>
        IOnBoardingController _oOnBoardingControllerSage50
        {
            get
            {
                if (oOnBoardingControllerSage50 == null)
                {
                    oOnBoardingControllerSage50 = Functions._OnBoardingController();
                }
                return oOnBoardingControllerSage50;
            }
        }

        #endregion
        #region methods

        /// <summary>
        /// Builds the shared calendar control with a fixed position and size. Its minimum and
        /// maximum sizes equal its size, so the host cannot resize it. On any exception the error
        /// is logged and whatever was created so far, possibly null, is returned.
        /// </summary>
        private Control ObtenerControlCalendarioCompartido()
        {
            UserControl control = null;
            try
            {

                control = ew_gVar.O365Factory._NewRecorderSharedCalendar();
                control.Location = new Point(3, 32);
                control.MaximumSize = new Size(515, 150);
                control.MinimumSize = new Size(515, 150);
                control.Name = "recorderSharedCalendar1";
                control.Size = new Size(515, 150);
                control.TabIndex = 0;

            }
            catch (Exception exception)
            {
                brinoria.db.DB.Registrar_Error(exception);
            }
            // The as cast yields null when the control lacks IRecorderSharedCalendarUC, so the
            // interface field can be null while a control is still returned and placed on the
            // page.
            this.ControlCalendarioCompartido = control as IRecorderSharedCalendarUC;
            return control as Control;
        }

        /// <summary>
        /// Same pattern for the account control placed on tabPage365: fixed layout, failures
        /// logged, and null when creation fails.
        /// </summary>
        private UserControl ObtenerControlCfgCuentaOffice365()
        {
            UserControl control = null;
            try
            {

                control = ew_gVar.O365Factory._NewCuentaOffice365();
                control.Location = new Point(0, 0);
                control.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                control.Name = "cfgCuentaOffice365";
                control.Size = new Size(1087, 343);
                control.TabIndex = 7;

            }
            catch (Exception exception)
            {
                brinoria.db.DB.Registrar_Error(exception);
            }
            this.ControlCuentaOffice365 = control as ICuentaOffice365UC;
            return control;
        }

        /// <summary>
        /// Same pattern for the OneDrive login control. When created, it is preset for a OneDrive
        /// export connection with an empty company, which the constructor fills in afterwards.
        /// </summary>
        private UserControl ObtenerControlO365Login()
        {
            UserControl control = null;
            try
            {

                control = ew_gVar.O365Factory._NewO365Login();
                control.Location = new Point(3, 32);
                control.Name = "o365Login";
                control.TabIndex = 0;

            }
            catch (Exception exception)
            {
                brinoria.db.DB.Registrar_Error(exception);
            }
            this.ControlO365Login = control as IO365LoginUC;
            if (control != null)
            {
                this.ControlO365Login._Empresa = "";
                this.ControlO365Login._Tipo = ew_enum.TipoConexion.OneDrive;
                this.ControlO365Login._TipoOneDrive = ew_enum.TipoOneDrive.Exportacion;

            }
            return control;
        }

        /// <summary>
        /// Selecting the Office 365 page raises ewtcPaginas_SelectedIndexChanged when the selection
        /// actually changes, which starts the account login when the terminal and rights allow it.
        /// </summary>
        public void _EstablecerFocoO365()
        {
            ewtcPaginas.SelectedTab = this.tpOffice365;
        }

        /// <summary>
        /// Runs after the base load, so the designer controls already exist. Each new-fiscal-year
        /// part of the entity is linked to its control, found by name, and that control is pointed
        /// back at the part, making the link two-way. Controls that are not found are skipped.
        /// </summary>
        protected override void FormBase_Load(object sender, EventArgs e)
        {
            base.FormBase_Load(sender, e);

            var control = _FindControl("grupoEmpNuevoEjer");
            if (control != null)
            {
                this._GrupoEmpresa._NuevoEjercicio._General._GupoEmpNuevoEjer = (NuevoEjercicio.UserControls.GupoEmpConfigNuevoEjer)control;
                this._GrupoEmpresa._NuevoEjercicio._General._GupoEmpNuevoEjer._General = this._GrupoEmpresa._NuevoEjercicio._General;
            }

            control = _FindControl("grupoEmpContadores");
            if (control != null)
            {
                this._GrupoEmpresa._NuevoEjercicio._Contadores._GrupoEmpContadores = (NuevoEjercicio.UserControls.GrupoEmpContadores)control;
                this._GrupoEmpresa._NuevoEjercicio._Contadores._GrupoEmpContadores._MantegridContadores._Contadores = this._GrupoEmpresa._NuevoEjercicio._Contadores;
            }

            control = _FindControl("grupoEmpTraspasoDatos");
            if (control != null)
            {
                this._GrupoEmpresa._NuevoEjercicio._TraspasoDatos._GrupoEmpTraspasoDatos = (NuevoEjercicio.UserControls.GrupoEmpTraspasoDatos)control;
                this._GrupoEmpresa._NuevoEjercicio._TraspasoDatos._GrupoEmpTraspasoDatos._ManteGridTraspasarDatos._TraspasoDatos = this._GrupoEmpresa._NuevoEjercicio._TraspasoDatos;
            }

            // Cached here because evaluarVisibilidadPaginaSageApps runs on every _Binding and
            // needs this answer each time.
            this._lContactsCaptureEnabled = this._GrupoEmpresa.IsConctactsEnabled();
        }


        /// <summary>
        /// Rebinds every page to the current entity. Grids are configured only the first time,
        /// while DataSource is still null; later calls only swap in the entity's current company
        /// table. Simple-control bindings follow the same rule: they are added once and then
        /// refreshed with ReadValue.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            // binding check grupo principal only read
            if (ewchkGrupoPrincipal.DataBindings["Checked"] != null)
            {
                // Pulls the current record's _Pripal into the checkbox without adding a second
                // binding.
                ewchkGrupoPrincipal.DataBindings[0].ReadValue();
            }
            else
            {
                ewchkGrupoPrincipal.DataBindings.Add("Checked", this._ewMante, "_Pripal", true);
            }

            var gE = (ewbase.GrupoEmpresa)this._ewMante;

            ewgrid1.BorderStyle = BorderStyle.Fixed3D;
            if (ewgrid1.DataSource == null)
            {
                // The column indices follow the column order of _dtEmpresasGrupo. Only code and
                // name are shown, both read-only, and the remaining six columns are hidden.
                ewgrid1.__ReadOnly();
                ewgrid1.DataSource = gE._dtEmpresasGrupo;

                ewgrid1.Columns[0].Width = 100;
                ewgrid1.Columns[0].ReadOnly = true;
                ewgrid1.Columns[0].HeaderText = "Código";

                ewgrid1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgrid1.Columns[1].ReadOnly = true;
                ewgrid1.Columns[1].HeaderText = "Nombre";

                ewgrid1.Columns[2].Visible = false;
                ewgrid1.Columns[3].Visible = false;
                ewgrid1.Columns[4].Visible = false;
                ewgrid1.Columns[5].Visible = false;
                ewgrid1.Columns[6].Visible = false;
                ewgrid1.Columns[7].Visible = false;
            }
            else ewgrid1.DataSource = gE._dtEmpresasGrupo;

            // Order matters at the end: VisualizarComboFrecuenciaDashboard reads the contacts grid
            // that _Binding_Contactos has just bound.
            BindingGestionComercial();
            this._Binding_Contactos();
            this._Binding_Backup();
            this._Binding_URLs();
            this._BindingDashBoardGrid();

            this.VisualizarComboFrecuenciaDashboard();
        }

        /// <summary>
        /// After the base switches to editing, this warns when the current page is one of the
        /// server-restricted pages. For the backup page it keeps the control locked unless the user
        /// is an administrator and the record is new or being edited.
        /// </summary>
        protected override void _Editar()
        {
            base._Editar();

            //Bloqueo Pestaña Office365
            if (this.ewtcPaginas.SelectedTab == this.ewtcPaginas.TabPages["tpOffice365"] || this.ewtcPaginas.SelectedTab == this.ewtcPaginas.TabPages["tpSageContacts"])
                this._MensajePestanyaBloqueadaServidor(this.ewtcPaginas.SelectedTab);

            if (ewtcPaginas.SelectedTab == ewtcPaginas.TabPages["tpCopias"])
            {
                if (!Functions.IsAdministrator())
                {
                    this.cfgBackup._BloquearControles(true);
                    if (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                        this._MensajePestanyaBloqueadaServidor(this.ewtcPaginas.SelectedTab);
                }
                else
                    this.cfgBackup._BloquearControles((this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo) || (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro) ? false : true);
            }
        }

        /// <summary>
        /// Runs the named VFP function with no arguments; it is called after a group has been
        /// created successfully.
        /// </summary>
        private void ActualizarCfgCliSrv()
        {
            object[] parametros = new object[] { };
            brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("SAGE50_CFGCLISRV_XML2DBF", parametros);
        }

        /// <summary>
        /// Passes the group's common database name to the named VFP function; for code 0003 the
        /// argument is "COMU0003". It is called after either delete mode succeeds.
        /// </summary>
        void BorrarComunesCfgCliSrv(string tcComunes)
        {
            object[] parametros = new object[] { "COMU" + tcComunes };
            brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("SAGE50_CFGCLISRV_BORRAR_REGCOMUNES", parametros);
        }

        /// <summary>
        /// Builds the dashboard grid the first time. A combo column bound to pyg_bal is added
        /// before the company table is attached; it lists the entity's _PerAnual rows by nombre and
        /// stores their codigo. Code and name get fixed widths, columns 2 to 6 are hidden, and
        /// column 7 becomes the Balance column, shown third. Later calls only rebind the table.
        /// Both paths end with ActualizarGridPygBal, so the visible rows follow the dashboard
        /// checks.
        /// </summary>
        private void _BindingDashBoardGrid()
        {
            var lE = ((ewbase.GrupoEmpresa)this._ewMante);
            if (this.grdPygBal.DataSource == null)
            {
                BindingSource cbsource = new BindingSource();
                cbsource.DataSource = lE._PerAnual;
                DataGridViewComboBoxColumn cbdc = new DataGridViewComboBoxColumn();
                cbdc.DataPropertyName = "pyg_bal";
                cbdc.HeaderText = "Balance";
                cbdc.Width = 120;
                cbdc.DataSource = cbsource;
                cbdc.ValueMember = "codigo";
                cbdc.DisplayMember = "nombre";
                grdPygBal.Columns.Add(cbdc);

                grdPygBal.DataSource = lE._dtEmpresasGrupo;
                grdPygBal.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                grdPygBal.Columns[0].Width = 100;
                grdPygBal.Columns[0].ReadOnly = true;
                grdPygBal.Columns[0].HeaderText = "Código";

                grdPygBal.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                grdPygBal.Columns[1].Width = 500;
                grdPygBal.Columns[1].ReadOnly = true;
                grdPygBal.Columns[1].HeaderText = "Nombre";

                grdPygBal.Columns[2].Visible = false;
                grdPygBal.Columns[3].Visible = false;
                grdPygBal.Columns[4].Visible = false;
                grdPygBal.Columns[5].Visible = false;
                grdPygBal.Columns[6].Visible = false;
                grdPygBal.Columns[7].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                grdPygBal.Columns[7].HeaderText = "Balance";
                grdPygBal.Columns[7].DisplayIndex = 2;
                ActualizarGridPygBal();
            }
            else
            {
                grdPygBal.DataSource = lE._dtEmpresasGrupo;
                ActualizarGridPygBal();
            }
        }

        /// <summary>
        /// Clears the grid rows, then copies each company row's codigo into the grid row at the
        /// same position.
        /// </summary>
        private void RefreshDashboardPygBal()
        {
            var entity = ((ewbase.GrupoEmpresa)this._ewMante);

            grdPygBal.Rows.Clear();
            var lIndice = 0;
            foreach (System.Data.DataRow lrow in entity._dtEmpresasGrupo.Rows)
            {
                grdPygBal.Rows[lIndice].Cells["codigo"].Value = lrow["codigo"];
                lIndice++;
            }
        }

        /// <summary>
        /// Attaches the URL grid to the entity's URL collection only once; later binds keep the
        /// same grid.
        /// </summary>
        private void _Binding_URLs()
        {
            var _URLs = this._GrupoEmpresa._URLs;

            if (_URLs._Grid == null)
                _URLs._Grid = this.mantegridURLs;
        }

        /// <summary>
        /// Binds the contacts grid to the same company table as the other grids. Code and name stay
        /// read-only, while the flag columns at indices 2, 4, 5 and 6 are editable. Column 5 is
        /// always hidden, and column 6 is hidden when the product type is 0. The method then binds
        /// the last-sync date, both frequency combos and the fiscal-year combo to entity
        /// properties, adding each binding once.
        /// </summary>
        private void _Binding_Contactos()
        {
            var gE = (ewbase.GrupoEmpresa)this._ewMante;

            if (ewgridEmpContacts.DataSource == null)
            {
                ewgridEmpContacts.DataSource = gE._dtEmpresasGrupo;

                ewgridEmpContacts.Columns[0].Width = 100;
                ewgridEmpContacts.Columns[0].ReadOnly = true;
                ewgridEmpContacts.Columns[0].HeaderText = "Código";

                ewgridEmpContacts.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridEmpContacts.Columns[1].ReadOnly = true;
                ewgridEmpContacts.Columns[1].HeaderText = "Nombre";

                ewgridEmpContacts.Columns[2].ReadOnly = false;
                ewgridEmpContacts.Columns[2].HeaderText = "Sage Contact";

                ewgridEmpContacts.Columns[3].Visible = false;

                ewgridEmpContacts.Columns[4].ReadOnly = false;
                ewgridEmpContacts.Columns[4].HeaderText = "User Roles";

                ewgridEmpContacts.Columns[5].ReadOnly = false;
                ewgridEmpContacts.Columns[5].HeaderText = "Sage Capture";
                ewgridEmpContacts.Columns[5].Visible = false;

                ewgridEmpContacts.Columns[6].ReadOnly = false;
                ewgridEmpContacts.Columns[6].HeaderText = "Sage Dashboard";
                if (this._nProducto == 0)
                    ewgridEmpContacts.Columns[6].Visible = false;

                ewgridEmpContacts.Columns[7].Visible = false;
            }
            else ewgridEmpContacts.DataSource = gE._dtEmpresasGrupo;

            if (txtUltimaSincro.DataBindings["Text"] != null)
            {
                txtUltimaSincro.DataBindings[0].ReadValue();
            }
            else
            {
                txtUltimaSincro.DataBindings.Add("Text", _ewMante, "_UltimaSincronizacion", true);
            }

            if (cmbFrecuencia.DataBindings["SelectedValue"] != null)
            {
                cmbFrecuencia.DataBindings[0].ReadValue();
            }
            else
            {
                cmbFrecuencia.DataBindings.Add("SelectedValue", _ewMante, "_FrecuenciaContactos", true);
            }

            if (cmbFrecDashboard.DataBindings["SelectedValue"] != null)
            {
                cmbFrecDashboard.DataBindings[0].ReadValue();
            }
            else
            {
                cmbFrecDashboard.DataBindings.Add("SelectedValue", _ewMante, "_FrecuenciaDashboard", true);
            }

            // The fiscal-year combo is refilled on every bind with every entry of _Ejercicios
            // except the first. This happens before its SelectedItem binding is refreshed, so the
            // bound value can match an item.
            cmbEjercicioContacts.Items.Clear();
            foreach (string ejercicio in ((ewbase.GrupoEmpresa)_ewMante)._Ejercicios.Skip(1).ToArray())
                cmbEjercicioContacts.Items.Add(ejercicio);

            if (cmbEjercicioContacts.DataBindings["SelectedItem"] != null)
                cmbEjercicioContacts.DataBindings[0].ReadValue();
            else
                cmbEjercicioContacts.DataBindings.Add("SelectedItem", _ewMante, "_EjercicioContacts", true);
        }

        /// <summary>
        /// The backup control binds itself to the entity it is given.
        /// </summary>
        private void _Binding_Backup()
        {
            this.cfgBackup._Binding(this._ewMante);
        }

        /// <summary>
        /// Moves back to the first page before the base starts a new record.
        /// </summary>
        protected override void _Nuevo()
        {
            if (this.ewtcPaginas.SelectedTab != this.ewtcPaginas.TabPages[0])
                this.ewtcPaginas.SelectedTab = this.ewtcPaginas.TabPages[0];

            base._Nuevo();
        }

        /// <summary>
        /// Delete entry point. It refuses with a message when the group is the principal group,
        /// when the program lacks administrator rights, when the group's common database is the one
        /// currently connected, or when bank accounts of the group are still connected. Otherwise a
        /// dialog chooses unlink or full delete, a confirmation follows, and base._Eliminar carries
        /// out the delete. On success the local configuration is updated, licences are synced and
        /// the onboarding controller reloads its groups.
        /// </summary>
        protected override bool _Eliminar()
        {
            var gE = (ewbase.GrupoEmpresa)_ewMante;
            if (gE._Pripal)
            {
                _MessageBox("El grupo de empresas que pretende eliminar es grupo principal y no puede borrarse.",
                     MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            if (!Functions.IsAdministrator())
            {
                _MessageBox("Para eliminar un grupo de empresas debe ejecutar " + Convert.ToString(ew_gVar._GetVariable("wc_nameproducto")) + " con permisos de administrador.",
                     MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            // Name of the group's common database; code 0003 gives "COMU0003". Later Substring(4,
            // 4) on it recovers the code, which therefore needs at least four characters.
            string tcNombreBBDD = "COMU" + gE._Codigo;

            //Si el grupo que pretende borrar es el activo el usuario no podrá casi nada desde la aplicación..
            if (brinoria.db.DB.DbComunes.ToUpper().Trim() == tcNombreBBDD.ToUpper().Trim())
            {
                _MessageBox("Para eliminar el grupo " + gE._Codigo + " éste NO debe ser el grupo activo de la conexión al servidor SQL, debe estar conectado a otro grupo.",
                     MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            //Comprobar que no existen cuentas bancarias conectadas en el grupo
            int numCuentasSBFConectadas = 0;
            // Fills numCuentasSBFConectadas with the count that the refusal message quotes.
            if (brinoria.functions.SageBankFeeds.ExistenCuentasConectadasSageBankFeeds(out numCuentasSBFConectadas, this._ewMante._Codigo))
            {
                Functions._MessageBox("No es posible eliminar el grupo debido a que se han detectado " + numCuentasSBFConectadas.ToString().Trim() + " cuentas bancarias de" + _cNameProd + " conectadas a cuentas bancarias reales con el add-on de '" + brinoria.functions.SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'."
                              + Environment.NewLine
                              + Environment.NewLine
                              + "Debe desconectar primero las cuentas cuentas bancarias conectadas, desde el mantenimiento de cuentas bancarias.",
                              "Eliminar grupo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // The dialog reports the chosen mode in _TipoBorrado, and any result other than OK
            // ends the delete with false.
            var valFrmBorrarCrearGrupoEmp = new frmBorrarCrearGrupoEmp(frmBorrarCrearGrupoEmp.OperativaPantalla.BorrarGrupo);
            valFrmBorrarCrearGrupoEmp._GrupoCrearBorrar = this._ewMante._Codigo;
            valFrmBorrarCrearGrupoEmp._ShowDialog();

            if (valFrmBorrarCrearGrupoEmp.DialogResult == DialogResult.OK)
            {
                String ltcMensajePregunta = "";
                // Each mode sets the question text, records the mode for _Eliminar_Before and
                // replaces the base's final confirmation text. Any other mode leaves an empty
                // question and keeps the previous _TipoBorrado.
                switch (valFrmBorrarCrearGrupoEmp._TipoBorrado)
                {
                    case frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa.Desvincular:
                        ltcMensajePregunta = "ATENCIÓN: Ha seleccionado la opción 'Desvincular'.\n"
                                             + "\n"
                                             + "Al desvincular este grupo de empresas no podrá acceder al grupo desde " + _cNameProd + " si bien las bases de datos del grupo permanecerán en el servidor SQL.\n"
                                             + "\n"
                                             + "¿ Está seguro de desvincular el grupo de empresas '" + gE._Codigo + "' de " + this._cNameProd + " ?";
                        this._TipoBorrado = frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa.Desvincular;
                        this._Pregunta_Borrar = "Por última vez ¿ Está seguro de querer desvincular el grupo de empresas ?";
                        break;
                    case frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa.Eliminar:
                        ltcMensajePregunta = "ATENCIÓN: Ha seleccionado la opción 'Eliminar'.\n"
                                             + "\n"
                                             + "Al borrar este grupo de empresas todas las empresas del grupo serán borradas y todos los documentos de venta, compra y movimientos asociados a ésta (Albaranes, Pedidos, Presupuestos, Depósitos, Asientos, Previsiones, etc) también serán borrados.\n"
                                             + "\n"
                                             + "¿ Está seguro de borrar el grupo de empresas '" + gE._Codigo + "' ?";
                        this._TipoBorrado = frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa.Eliminar;
                        this._Pregunta_Borrar = "Por última vez ¿ Está seguro de querer borrar el grupo de empresas ?";
                        break;
                    default:
                        break;
                }

                // Button2 is the default, so pressing Enter answers No and the delete stops.
                if (this._MessageBox(ltcMensajePregunta,
                     MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.Cancel) == DialogResult.Yes)
                {

                    // The result of the base delete decides everything that follows. On false, the
                    // GrupoempTools error message and log path are shown, and false is returned.
                    bool llOpcionBorradoEliminar = base._Eliminar();

                    if (llOpcionBorradoEliminar)
                    {
                        this._lRefrescarWidgetGruposEmp = true;
                        // Only the unlink mode removes the group from the configuration and
                        // rewrites gruposemp.xml in the server start path taken from
                        // wc_iniservidor.
                        if (_TipoBorrado == frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa.Desvincular)
                        {
                            String lcRutaInicial = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor"));
                            brinoria.db.GrupoempTools._Euroserv = lcRutaInicial;
                            brinoria.db.GrupoempTools._BorrarGrupo_QuitarGrupo_CfgCliSrv(tcNombreBBDD.Substring(4, 4));
                            brinoria.db.DB._GrupoEmpresa_Table2Xml(Path.Combine(lcRutaInicial, "gruposemp.xml"));
                        }
                        // Runs for both modes once the base delete has succeeded.
                        this.BorrarComunesCfgCliSrv(tcNombreBBDD.Substring(4, 4));

                        if (this.ewtcPaginas.SelectedTab != this.ewtcPaginas.TabPages[0])
                            this.ewtcPaginas.SelectedTab = this.ewtcPaginas.TabPages[0];
                        AccionesAdicionales();
                        //Actualizar licencia.
                        ewbase.LICENCIAS._SincronizarLicencia(ewbase.TipoProducto.NoAsignado);
                    }
                    else
                    {
                        _MessageBox("Hubo un error en la eliminación del grupo de empresa." + Environment.NewLine + "Mensaje de error: " + brinoria.db.GrupoempTools._Error_Message + Environment.NewLine + "Puede consultar más detalles en el fichero de log del proceso: " + Environment.NewLine + brinoria.db.GrupoempTools._RutaFicheroLog
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);

                    }

                    return llOpcionBorradoEliminar;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Acts only after the base pre-delete check passes. For a full delete it sets up
        /// GrupoempTools logging, starts a background worker for progress reporting, deletes the
        /// Overdrive configuration, drops the group with _Borrar_Grupo, and then tears down the
        /// worker and the progress window. For unlinking it only removes the Overdrive
        /// configuration while showing a status line. In full-delete mode the returned flag is the
        /// result of _Borrar_Grupo.
        /// </summary>
        protected override bool _Eliminar_Before()
        {
            var llOpcionBorradoGrupo = base._Eliminar_Before();
            if (llOpcionBorradoGrupo)
            {
                if (this._TipoBorrado == frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa.Eliminar)
                {
                    // Logging is set up before _Borrar_Grupo runs, so that a failure message can
                    // point the user at _RutaFicheroLog.
                    brinoria.db.GrupoempTools._Log = true;
                    brinoria.db.GrupoempTools._RutaFicheroLog = brinoria.db.GrupoempTools._Obtener_RutaLog_Automatica(this._ewMante._Codigo, 2);
                    brinoria.db.GrupoempTools._Euroserv = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor"));

                    //Lanzar thread de progreso
                    _BackGroundWorker = new BackgroundWorker();
                    _BackGroundWorker.DoWork += new DoWorkEventHandler(this._BackgroundWorker_DoWork);
                    _BackGroundWorker.ProgressChanged += new ProgressChangedEventHandler(this._BackgroundWorker_ProgressChanged);
                    _BackGroundWorker.WorkerReportsProgress = true;
                    _BackGroundWorker.WorkerSupportsCancellation = true;

                    // GrupoempTools receives the worker and a total of 13 steps starting at 0. The
                    // progress window is then created with the same maximum of 13 right after the
                    // worker starts.
                    brinoria.db.GrupoempTools._Worker = this._BackGroundWorker;
                    brinoria.db.GrupoempTools._TotalPasosProgreso = 13;
                    brinoria.db.GrupoempTools._PasoProgreso = 0;

                    _BackGroundWorker.RunWorkerAsync();
                    this.progressBarInicializar("Un momento por favor, eliminando grupo de empresas " + this._ewMante._Codigo + " - " + this._ewMante._Nombre.Trim(), brinoria.db.GrupoempTools._TotalPasosProgreso);

                    ((ewbase.GrupoEmpresa)this._ewMante)._DeleteConfiguracionesOverdrive();

                    // The deletion itself runs here on the calling thread; the worker's DoWork
                    // does no part of it.
                    llOpcionBorradoGrupo = brinoria.db.GrupoempTools._Borrar_Grupo(this._ewMante._Codigo);

                    // Cancels the spinning worker and pumps messages until it has stopped. It then
                    // unhooks both handlers and clears the shared reference, so a later delete
                    // starts with a fresh worker.
                    if (_BackGroundWorker != null && _BackGroundWorker.IsBusy)
                        _BackGroundWorker.CancelAsync();
                    while (_BackGroundWorker.IsBusy) Application.DoEvents();
                    _BackGroundWorker.DoWork -= new DoWorkEventHandler(this._BackgroundWorker_DoWork);
                    _BackGroundWorker.ProgressChanged -= new ProgressChangedEventHandler(this._BackgroundWorker_ProgressChanged);
                    _BackGroundWorker = null;
                    brinoria.db.GrupoempTools._Worker = null;

                    this.progressBarCerrar();

                    if (!llOpcionBorradoGrupo)
                    {
                        this._MessageBox("Hubo un error en la eliminación del grupo de empresa." + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + brinoria.db.GrupoempTools._Error_Message + Environment.NewLine + Environment.NewLine + "Puede consultar más detalles en el fichero de log del proceso de creación del grupo: " + Environment.NewLine + brinoria.db.GrupoempTools._RutaFicheroLog
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                else if (this._TipoBorrado == frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa.Desvincular)
                {
                    // Unlinking keeps the databases, so only the Overdrive configuration is
                    // deleted. The status line is shown meanwhile, and DoEvents lets it paint
                    // before and after.
                    this._Operacion_visible = false;
                    this._Progreso_visible = false;
                    this._Estado = "Un momento por favor, desvinculando grupo ...";
                    Application.DoEvents();

                    ((ewbase.GrupoEmpresa)this._ewMante)._DeleteConfiguracionesOverdrive();

                    this._Estado = "";
                    Application.DoEvents();
                }
            }
            return llOpcionBorradoGrupo;
        }

        /// <summary>
        /// Save entry point with two paths. A new record goes through validation, a create dialog,
        /// a confirmation and the server administrator password before the base save builds the
        /// group; every branch of that path returns. An existing record goes through the backup,
        /// new-fiscal-year and shared-calendar checks, then the base save, then the module switch
        /// when gestión comercial was turned off for the connected group.
        /// </summary>
        protected override bool _Guardar()
        {
            bool tlSave = false;

            System.Data.DataTable ltable = new System.Data.DataTable();

            if (this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                //Solo hay que comprobar ciertos valores cuando el grupo es nuevo..
                #region CHECK
                /* Comprobar -> "El grupo de empresas es obligatorio y no se ha declarado, declare un grupo de empresas."
                 *           -> "El código de grupo de empresas es obligatorio y no se ha declarado, declare un código de grupo de empresa."*/
                if (string.IsNullOrWhiteSpace(this._ewMante._Nombre))
                {
                    this._MessageBox("ATENCIÓN: El campo 'Nombre' es obligatorio, debe declararlo.",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    this.ewtextboxNombre.Focus();
                    return false;
                }

                //No permitir registros duplicados por el mismo grupo principal y por el código que se desea crear.
                string lcCodigoPripal = brinoria.db.GrupoempTools._Obtener_CodGrupoPripal(brinoria.db.DB.DbComunes.Trim().Substring(4, 4));

                // Looks up the principal-group code of the connected common database, using the
                // four characters after its prefix. Any gruposemp row with the same code but a
                // different principal group means another installation on the same server already
                // uses this code; the first such row's codpripal is quoted in the message.
                tlSave = brinoria.db.DB.SQLExec("select codigo,codpripal from " + brinoria.db.DB.SQLDatabase("zallaviasys", "gruposemp")
                                                + " where codigo=" + brinoria.db.DB.SQLString(this._ewMante._Codigo) + " AND CODPRIPAL!=" + brinoria.db.DB.SQLString(lcCodigoPripal), ref ltable);

                if (ltable.Rows.Count >= 1)
                {
                    string lcCodpripal = Convert.ToString(ltable.Rows[0]["codpripal"]);
                    this._MessageBox("ATENCIÓN: El código de grupo " + this._ewMante._Codigo + " ya está siendo utilizado en otra instalación de " + this._cNameProd + " cuyo grupo principal es " + lcCodpripal + "que trabaja contra la misma instancia del servidor SQL." +
                        "\n\nImposible crear nuevo grupo de empresa con este código, introduzca otro código de grupo.",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    return false;
                }


                string tcNombreBBDD = "COMU" + this._ewMante._Codigo;
                // Even without a table row, an existing common database with that name blocks the
                // creation.
                if (brinoria.db.DB._SQLExisteBBDD(tcNombreBBDD))
                {
                    this._MessageBox("ATENCIÓN: La base de datos " + tcNombreBBDD + " correspondiente al grupo que pretende crear ya existe en el servidor SQL." +
                    "\n\nImposible crear nuevo grupo de empresa con este código, introduzca otro código de grupo.",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }


                var valFrmBorrarCrearGrupoEmp = new frmBorrarCrearGrupoEmp(frmBorrarCrearGrupoEmp.OperativaPantalla.CrearGrupo);
                valFrmBorrarCrearGrupoEmp._ShowDialog();
                #endregion

                if (valFrmBorrarCrearGrupoEmp.DialogResult == DialogResult.OK)
                {
                    if (this._MessageBox("ATENCIÓN: va a crear un nuevo grupo de empresas.\n\n¿ Está seguro de continuar ?",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.Cancel) == DialogResult.Yes)
                    {
                        // The create path needs the password of the server administrator login.
                        // permisoUsuario may prompt for it and leaves the string empty when it is
                        // not obtained, which stops the save here.
                        var _grupoEmp = (ewbase.GrupoEmpresa)this._ewMante;
                        string tcConPass = "";
                        this.permisoUsuario(out tcConPass);

                        if (string.IsNullOrWhiteSpace(tcConPass))
                        {
                            this._MessageBox("El proceso de creación de grupo de empresas no puede continuar sin la contraseña del usuario 'sa'..",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                            return false;
                        }

                        // Copies every creation choice from the dialog onto the entity, so the
                        // choices are in place when base._Guardar runs.
                        _grupoEmp._CfgCrearGrupo_NombreEmpresa = valFrmBorrarCrearGrupoEmp._CfgCrearGrupo_NombreEmpresa;
                        _grupoEmp._CfgCrearGrupo_CifEmpresa = valFrmBorrarCrearGrupoEmp._CfgCrearGrupo_CifEmpresa;
                        _grupoEmp._CfgCrearGrupo_ConservarClientes = valFrmBorrarCrearGrupoEmp._CfgCrearGrupo_ConservarClientes;
                        _grupoEmp._CfgCrearGrupo_ConservarUsuarios = valFrmBorrarCrearGrupoEmp._CfgCrearGrupo_ConservarUsuarios;
                        _grupoEmp._CfgCrearGrupo_LongitudesEstandar = valFrmBorrarCrearGrupoEmp._CfgCrearGrupo_LongitudesEstandar;
                        _grupoEmp._CfgCrearGrupo_Ejercicio = valFrmBorrarCrearGrupoEmp._CfgCrearGrupo_Ejercicio;
                        _grupoEmp._CfgCrearGrupo_EjerParti = valFrmBorrarCrearGrupoEmp._CfgCrearGrupo_EjerPartido;
                        _grupoEmp._CfgCrearGrupo_FIniEjerParti = valFrmBorrarCrearGrupoEmp._CfgCrearGrupo_FInicial;
                        _grupoEmp._CfgCrearGrupo_FFinEjerParti = valFrmBorrarCrearGrupoEmp._CfgCrearGrupo_FFinal;
                        _grupoEmp._CfgCrearGrupoP = tcConPass;

                        this._ewMante._Error_Message = "";
                        // On success the company list is reloaded and rebound, the configuration
                        // and licences are refreshed and the onboarding controller reloads; the
                        // user is then told to restart to reach the new group. On failure only a
                        // non-empty _Error_Message is shown, which is why it is cleared just
                        // before the save.
                        tlSave = base._Guardar();
                        if (tlSave)
                        {
                            this._lRefrescarWidgetGruposEmp = true;
                            _grupoEmp._dtEmpresasGrupo = _grupoEmp._Obtener_Empresas_Grupo();
                            this._Binding();
                            this.ActualizarCfgCliSrv();

                            //Actualizar licencia.
                            ewbase.LICENCIAS._SincronizarLicencia(ewbase.TipoProducto.NoAsignado);

                            AccionesAdicionales();
                            Functions._MessageBox("Se ha creado el grupo de empresas correctamente. " + Environment.NewLine + Environment.NewLine + "Recuerde salir de la aplicación para poder acceder al nuevo grupo.", this.Text, MessageBoxButtons.OK);
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(this._ewMante._Error_Message))
                                this._MessageBox(this._ewMante._Error_Message,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                        }

                        return tlSave;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // For a copied record, rebinding refreshes the pages from the entity before the checks
            // run.
            if (_GrupoEmpresa._Copia)
                this._Binding();

            // A failed backup check stops the save; the backup control handles its own messages.
            if (!this.cfgBackup._ComprobacionesGuardar())
                return false;

            //Comprobar configuración nuevo ejercicio para cada empresa en los apartados 'General', 'Contadores' y 'Traspaso de datos'..
            if (!grupoEmpNuevoEjer._ComprobacionesGuardarGruposEmp())
            {
                // On failure the form opens the General sub-page of the new-fiscal-year tab, so
                // the section that failed is on screen.
                this.ewtcPaginas.SelectedTab = this.tpNuevoEjer;
                this.tbcNuevoEjercicio.SelectedTab = this.tbpNuevoEjercicioGeneral;
                return false;
            }

            // If the shared calendar control exists and _Accept fails, nothing is saved and the
            // method returns false.
            if (this.ControlCalendarioCompartido == null || this.ControlCalendarioCompartido._Accept())
            {
                // The status line is shown during the base save, and DoEvents lets it paint before
                // and after the save.
                this._Operacion_visible = false;
                this._Progreso_visible = false;
                this._Estado = "Guardando cambios en grupo de empresas ...";
                Application.DoEvents();

                tlSave = base._Guardar();

                this._Estado = "";
                Application.DoEvents();

                if (tlSave)
                    this._lRefrescarWidgetGruposEmp = true;
            }
            else tlSave = false;

            // Runs only when the save succeeded and the checkbox handler flagged that gestión
            // comercial was turned off for the connected group.
            if (tlSave && this._lRevisarGestionComercial)
            {
                //Si hemos quitado gestión comercial,hemos de poner el trabajar con en Trabajos (por si acaso LIQ294)
                ew_gVar.__Modulo_S50 = ew_gVar.eModulos.Contabilidad;
                Functions._GuardarConfigIni("[MODULO_S50]", "Contabilidad", "", "config.ini");
                Functions._SaveUsrDeskAcc(Convert.ToString(ew_gVar._GetVariable("wc_usuario")), 1);
            }

            // Cleared whatever the outcome, so a later save does not repeat the module switch.
            this._lRevisarGestionComercial = false;
            return tlSave;
        }

        /// <summary>
        /// Before the base closing logic, refreshes the desktop group widgets through the global
        /// desktop controller, when one is registered and a change was flagged.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this._lRefrescarWidgetGruposEmp)
            {
                var _ControladorDesktop = (ControladorDesktop)brinoria.global.EW_GLOBAL._GetVariable("wo_ControladorDesktop");
                if (_ControladorDesktop != null)
                    _ControladorDesktop._RefreshWidgets(new GruposEmpresa());
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Uses the read-only state of the name box, set by the base, as the lock flag for this
        /// form's extra controls. The sync buttons work the other way round and are enabled only
        /// while not editing. Outside the server terminal or without administrator rights, the
        /// account page, sync panel, contacts grid and backup settings stay locked regardless. Both
        /// sync buttons are disabled when no company has the contact flag.
        /// </summary>
        protected override void _BloquearControles()
        {
            // bloqueo controles de este form
            base._BloquearControles();
            // The principal-group flag is never editable on this screen.
            ewchkGrupoPrincipal.Enabled = false;

            bool lBloquear = ewtextboxNombre.ReadOnly;
            ewgridEmpContacts.ReadOnly = lBloquear;
            cmbFrecuencia.Enabled = !lBloquear;
            cmbFrecDashboard.Enabled = !lBloquear;
            btnSincronizar.Enabled = lBloquear;
            btnResetSync.Enabled = lBloquear;
            grdPygBal.ReadOnly = lBloquear;
            cmbEjercicioContacts.Enabled = !lBloquear;
            if (ControlCalendarioCompartido != null)
                ((UserControl)this.ControlCalendarioCompartido).Enabled = !lBloquear;

            if (ControlO365Login != null)
                ((UserControl)this.ControlO365Login).Enabled = !lBloquear;

            this.mantegridURLs._ReadOnly = lBloquear;

            // bloqueo pestañas/subpestañas relativas a Office365/OneDrive y Sage Apps
            if (!Functions._EsTerminalDelServidor() || !Functions.IsAdministrator())
            {
                this.ewtabcontrolMicrosoft.TabPages["tabPage365"].Enabled = false;
                this.ewPanelTitulo1.Enabled = false;
                this.ewgridEmpContacts.ReadOnly = true;
                this.cfgBackup._BloquearControles(true);
            }
            else this.cfgBackup._BloquearControles(lBloquear);

            // Scans for any company row with contact set and stops at the first one found.
            var _GrupoEmp = ((ewbase.GrupoEmpresa)this._ewMante);
            var lbContacts = false;
            foreach (DataRow dr in _GrupoEmp._dtEmpresasGrupo.Rows)
            {
                if (Convert.ToBoolean(dr["contact"])) { lbContacts = true; break; }
            }

            if (!lbContacts)
            {
                this.btnResetSync.Enabled = false;
                this.btnSincronizar.Enabled = false;
            }

            // The three new-fiscal-year sections follow the same lock flag as the rest of the
            // form.
            _GrupoEmp._NuevoEjercicio._General._Bloquear_Controles(lBloquear);
            _GrupoEmp._NuevoEjercicio._Contadores._Bloquear_Controles(lBloquear);
            _GrupoEmp._NuevoEjercicio._TraspasoDatos._Bloquear_Controles(lBloquear);

            chkActivarGestionComercial.Enabled = !lBloquear;
        }

        /// <summary>
        /// The keys are the names of the main tab pages in ewtcPaginas, so each image appears next
        /// to its page.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();

            //Comprobar pestañas..
            this._ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.companies);
            this._ImagenesOpciones.Add("tpOffice365", brinoria.images.Properties.Resources.Office365);
            this._ImagenesOpciones.Add("tpCopias", brinoria.images.Properties.Resources.TimeProgram);
            this._ImagenesOpciones.Add("tpSageContacts", brinoria.images.Properties.Resources.capture_1);
            this._ImagenesOpciones.Add("tpURLs", brinoria.images.Properties.Resources.AccessTo);
            this._ImagenesOpciones.Add("tpNuevoEjer", brinoria.images.Properties.Resources.icon_change_32x32);

        }
        #endregion

        #region Events

        /// <summary>
        /// Each report from the worker advances the progress window by one step.
        /// </summary>
        private void _BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBarActualizar();

        }

        /// <summary>
        /// Does no work of its own. It loops until _Eliminar_Before calls CancelAsync, then marks
        /// itself cancelled and ends.
        /// </summary>
        private void _BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                if (_BackGroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    Application.DoEvents();
                    return;
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Creates a new progress window on every call, widens it and its bar by 100 pixels, and
        /// shows it if it is not yet visible. It must run before any call to progressBarActualizar.
        /// </summary>
        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            _oFrmProgreso = new frmProgreso();
            _oFrmProgreso._ValorMaximo = tnValorMaximo;
            _oFrmProgreso._CaptionProgreso = tcCaption;
            _oFrmProgreso._ewprogressbar.Width = _oFrmProgreso._ewprogressbar.Width + 100;
            _oFrmProgreso.Width = _oFrmProgreso.Width + 100;

            if (!_oFrmProgreso.Visible)
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();
            }
            Application.DoEvents();

        }

        /// <summary>
        /// Shows the window again if it was hidden, waits 20 ms and advances one step; with a
        /// maximum of 13, the bar fills after 13 reports.
        /// </summary>
        private void progressBarActualizar()
        {
            if (!_oFrmProgreso.Visible)
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();

            }
            Thread.Sleep(20);
            _oFrmProgreso._PerformStep();
        }

        /// <summary>
        /// Changes the caption only when a progress window exists.
        /// </summary>
        private void progressBarCambiarCaption(string tcCaption)
        {
            if (_oFrmProgreso != null)
                _oFrmProgreso._CaptionProgreso = tcCaption;
        }

        /// <summary>
        /// Fills the bar to its maximum and waits half a second, so the full bar is seen before the
        /// window closes. The field keeps its reference to the closed window.
        /// </summary>
        private void progressBarCerrar()
        {
            if (_oFrmProgreso != null)
            {
                _oFrmProgreso._ewprogressbar.Value = _oFrmProgreso._ewprogressbar.Maximum;
                Thread.Sleep(500);
                _oFrmProgreso.Close();

            }
            Application.DoEvents();
        }

        /// <summary>
        /// Rejects any change to the flag. Click fires after Checked has toggled, so writing the
        /// opposite of Checked into _Pripal restores the previous value, and ReadValue puts it back
        /// into the box. Nothing happens while the form is disabled.
        /// </summary>
        private void ewchkGrupoPrincipal_Click(object sender, EventArgs e)
        {
            if (!this.Enabled)
                return;

            Functions._MessageBox("No está permitido cambiar el valor de este campo.", "Grupos de empresa", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            var _GrupoEmp = (ewbase.GrupoEmpresa)this._ewMante;
            _GrupoEmp._Pripal = !this.ewchkGrupoPrincipal.Checked;
            if (ewchkGrupoPrincipal.DataBindings.Count > 0)
                ewchkGrupoPrincipal.DataBindings[0].ReadValue();
        }

        /// <summary>
        /// Only the configuration sub-page needs the balance rows re-filtered.
        /// </summary>
        private void Ewtabcontrol1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ewtabcontrol1.SelectedTab == ewtabcontrol1.TabPages["tpConfiguracion"])
                ActualizarGridPygBal();

        }

        /// <summary>
        /// Pressing Enter on an empty code box offers to create a group with a generated code. This
        /// is blocked without full access. In the Azure environment it is also blocked when the
        /// licence allows no more groups, which puts the entity back to waiting for a code.
        /// </summary>
        private void ewtextboxCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Cuando el operario pulsa enter con el control vacio, automatizar la adición de un nuevo grupo. No debe permitirse el borrado del campo una vez escrito nada.
            var Codigo = sender as ewtextbox;
            //13 -> Enter.
            if (e.KeyChar == 13 && string.IsNullOrWhiteSpace(Codigo.Text))
            {
                if (this._NivelAcceso != _TiposAccesosPantalla.Completo)
                {
                    this._MessageBox("Acceso de sólo lectura en la pantalla de grupo de empresas. Imposible crear grupos nuevos.",
                   MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }

                if (_lAzureEnvironment)
                {
                    int nNum;
                    if (!brinoria.functions.FuncsPlaya._PuedeCrearNuevoGrupoEmpresa(out nNum))
                    {
                        // Chooses singular or plural for the limit; a limit of 1 reads "1 grupo"
                        // and a limit of 3 reads "3 grupos".
                        string cSingularPlural = (nNum > 1 ? "grupos" : "grupo");
                        this._MessageBox($"Su licencia actual de Sage 50 permite crear un máximo de {nNum} " + cSingularPlural + " de empresa." +
                            System.Environment.NewLine + System.Environment.NewLine + "Para crear grupos adicionales, es necesario ampliar la licencia. Contacte con su comercial habitual o distribuidor autorizado.",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        this._ewMante._Estado = ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
                        return;
                    }

                }
                if (this._MessageBox("¿ Desea crear un grupo nuevo asignando automáticamente su código ?",
                             MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                {
                    // When a free code is found, it is written into the box and a Tab keystroke
                    // moves focus on, which runs ewtextboxCodigo_Validating on the new code.
                    string lcCodigoNuevo = brinoria.db.GrupoempTools._Obtener_CodigoGrupo_Inexistente();
                    if (!string.IsNullOrWhiteSpace(lcCodigoNuevo))
                    {
                        Codigo.Text = lcCodigoNuevo;
                        SendKeys.Send("{TAB}");
                    }
                }
            }
        }

        /// <summary>
        /// Validates the code only while creating, that is during a new entry or while waiting for
        /// a code. Non-numeric codes are rejected. While waiting for a code, a stale gruposemp row
        /// without databases is removed and reported, and in the Azure environment the licence
        /// limit applies to codes not yet in use. Every rejection cancels the focus change, empties
        /// the box and resets the state to waiting for a code.
        /// </summary>
        private void ewtextboxCodigo_Validating(object sender, CancelEventArgs e)
        {
            var Codigo = sender as ewtextbox;
            //Comprobaciones del código de grupo a la hora de crear un nuevo grupo
            int i = 0;
            string tcCodigoGrupo = "";

            #region CHECK
            /*Comprobar -> "Solo se permiten códigos de grupo numéricos. Otro tipo de datos acarrean distintos problemas en el procesamiento del grupo."
             *          -> "El ░CODIGO░ de grupo ░COD_IN░ ya esta siendo utilizado en otra instalación S50 cuyo grupo principal es ░COD_PRI░ que trabaja contra la misma instancia del servidor SQL.
                          ░FIN_MESSAGE░ Imposible crear nuevo grupo de empresa con este código, introduzca otro código de grupo."
            */

            //El código de grupo no está informado, no se controla para evitar una doble validación al pulsar enter en self-invoking..
            if (string.IsNullOrWhiteSpace(Codigo.Text))
                return;

            if (this._ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo
                && this._ewMante._Estado !=  ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
                return;

                // The trimmed code is what the numeric check examines.
                tcCodigoGrupo = Codigo.Text.Trim();
            Boolean tlNoNumerico = false;
            // Stops at the first character that Char.IsNumber rejects; for "12A4" the loop stops
            // at index 2. Char.IsNumber accepts any Unicode numeric character, not only 0 to 9.
            for (i = 0; i < tcCodigoGrupo.Length; i++)
            {
                if (!Char.IsNumber(tcCodigoGrupo, i))
                {
                    tlNoNumerico = true;
                    break;
                }
            }

            if (tlNoNumerico)
            {
                this._MessageBox("No se permiten códigos de grupo no numéricos.",
                   MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);

                e.Cancel = true;
                Codigo.Text = "";
                this._ewMante._Estado = ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
                return;
            }

            if (this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.verificarRegistroErroneo(Codigo.Text))
                {
                    this._MessageBox("Detectado registro del grupo en la tabla de grupos de empresa, pero no se han detectado bases de datos.",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    e.Cancel = true;
                    Codigo.Text = "";
                    this._ewMante._Estado = ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
                    return;
                }

                // Existing groups pass freely; only a code that would create a new group counts
                // against the licence.
                if (_lAzureEnvironment && !ewbase.GrupoEmpresa._ExisteGrupo(Codigo.Text))
                {
                    int nNum;
                    if (!brinoria.functions.FuncsPlaya._PuedeCrearNuevoGrupoEmpresa(out nNum))
                    {
                        string cSingularPlural = (nNum > 1 ? "grupos" : "grupo");
                        this._MessageBox($"Su licencia actual de Sage 50 permite crear un máximo de {nNum} " + cSingularPlural + " de empresa." +
                            System.Environment.NewLine + System.Environment.NewLine + "Para crear grupos adicionales, es necesario ampliar la licencia. Contacte con su comercial habitual o distribuidor autorizado.",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        e.Cancel = true;
                        Codigo.Text = "";
                        this._ewMante._Estado = ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
                        return;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Verificar si existen regitros del grupo en la tabla de grupos pero no las bases de datos. 
        /// En este caso elimino el registro de la tabla ya que se trata de un registro erroneo.
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        private bool verificarRegistroErroneo(string tcCodigo)
        {
            // A code of any other length after trimming is left alone and reported as not stale.
            if (string.IsNullOrWhiteSpace(tcCodigo) || tcCodigo.Trim().Length != 4)
                return false;

            if (!string.IsNullOrWhiteSpace(Convert.ToString(brinoria.db.DB.SQLValor("gruposemp", "codigo", tcCodigo, "codigo", "zallaviasys"))))
            {
                if (!brinoria.db.DB._SQLExisteBBDD("COMU" + tcCodigo))
                {
                    brinoria.db.DB.SQLExec("delete from " + brinoria.db.DB.SQLDatabase("zallaviasys", "gruposemp") + " where codigo=" + brinoria.db.DB.SQLString(tcCodigo));
                    if (brinoria.db.DB._oAliasDB.ContainsKey("COMU" + tcCodigo))
                        brinoria.db.DB._oAliasDB.Remove("COMU" + tcCodigo);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs setup when a page is opened. The Office 365 and contacts pages are locked outside
        /// the server terminal or without administrator rights, with a warning while editing.
        /// Otherwise the account control logs in, or the last-sync date is reloaded after an
        /// operating-system check. The backup page follows the same lock rule as _Editar, plus the
        /// same operating-system check.
        /// </summary>
        private void ewtcPaginas_SelectedIndexChanged(object sender, EventArgs e)
        {
            var _GrupoEmp = (ewbase.GrupoEmpresa)this._ewMante;

            if (this.ewtcPaginas.SelectedTab == this.ewtcPaginas.TabPages["tpOffice365"])
            {
                if (!Functions._EsTerminalDelServidor() || !Functions.IsAdministrator())
                {
                    this.ewtabcontrolMicrosoft.TabPages["tabPage365"].Enabled = false;

                    if (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                        this._MensajePestanyaBloqueadaServidor(this.ewtcPaginas.SelectedTab);
                }
                else
                {
                    this._Operacion_visible = false;
                    this._Progreso_visible = false;

                    this._Estado = "Configurando Microsoft 365 Overdrive ...";
                    Application.DoEvents();

                    this.ControlCuentaOffice365?._Login();

                    this._Estado = "";
                    Application.DoEvents();
                }
            }

            if (this.ewtcPaginas.SelectedTab == this.ewtcPaginas.TabPages["tpSageContacts"])
            {
                if (!Functions._EsTerminalDelServidor() || !Functions.IsAdministrator())
                {
                    this.ewPanelTitulo1.Enabled = false;
                    this.ewgridEmpContacts.ReadOnly = true;

                    if (this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                        this._MensajePestanyaBloqueadaServidor(this.ewtcPaginas.SelectedTab);
                }
                else
                {
                    string tcMensajeSO;
                    // Requires Windows NT 6.0 or later. If the requirement is not met, a message
                    // that closes itself after 120000 ms, that is 120 seconds, is shown, and setup
                    // still continues.
                    if (!Functions._RequisitosVersionSO(out tcMensajeSO, PlatformID.Win32NT, 6, 0))
                    {
                        brinoria.functions.AutoClosingMessageBox._Show(tcMensajeSO, "Requisitos de sistema operativo", 120000);
                    }

                    this._Operacion_visible = false;
                    this._Progreso_visible = false;

                    this._Estado = "Configurando Sage Contact ...";
                    Application.DoEvents();

                    _GrupoEmp._ActualizarUltimaFechaSync(false);
                    if (this.txtUltimaSincro.DataBindings["Text"] != null)
                    {
                        this.txtUltimaSincro.DataBindings[0].ReadValue();
                    }

                    this._Estado = "";
                    Application.DoEvents();
                }
            }

            if (this.ewtcPaginas.SelectedTab == this.ewtcPaginas.TabPages["tpCopias"])
            {
                if (!Functions.IsAdministrator())
                {
                    this.cfgBackup._BloquearControles(true);
                    if (this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                        this._MensajePestanyaBloqueadaServidor(this.ewtcPaginas.SelectedTab);
                }
                else
                {
                    this.cfgBackup._BloquearControles((this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo) || (this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro) ? false : true);
                    string tcMensajeSO;
                    if (!Functions._RequisitosVersionSO(out tcMensajeSO, PlatformID.Win32NT, 6, 0))
                    {
                        brinoria.functions.AutoClosingMessageBox._Show(tcMensajeSO, "Requisitos de sistema operativo", 120000);
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the account control's release event, subscribed in the constructor.
        /// </summary>
        private void CfgCuentaOffice365__CuentaLiberada()
        {
            this.UncheckContactsGrid();
        }


        /// <summary>
        /// The grid event handlers are attached here rather than in the constructor, so changes
        /// made to the grids during load and binding do not reach them. The form is then prepared
        /// and the Overdrive polling timer is started.
        /// </summary>
        private void frmGruposEmp_Shown(object sender, EventArgs e)
        {
            this.ewgridEmpContacts.CurrentCellDirtyStateChanged += new System.EventHandler(this.ewgridEmpContacts_CurrentCellDirtyStateChanged);
            this.ewgridEmpContacts.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridEmpContacts_CellContentClick);
            this.grdPygBal.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.GrdPygBal_ColumnAdded);
            this._PrepararFormulario();
            this.InicializarTimerComprobacionOverdrive();
        }

        /// <summary>
        /// Stops the polling timer so it no longer ticks after the form has closed.
        /// </summary>
        private void FrmGruposEmp_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.FinalizarTimerComprobacionOverdrive();
        }

        /// <summary>
        /// Besides the base cancel, discards pending shared-calendar changes and any pending module
        /// switch.
        /// </summary>
        protected override void _Cancelar()
        {
            base._Cancelar();
            ControlCalendarioCompartido?._Cancel();
            this._lRevisarGestionComercial = false;
        }
        #endregion

        #region Comportamiento del form
        /// <summary>
        /// Runs once from Shown. It links the account and backup controls to the entity, fills both
        /// frequency combos from their enums, sets help addresses, hides dashboard items for
        /// product type 0, adjusts page visibility and sizes the new-fiscal-year controls.
        /// </summary>
        private void _PrepararFormulario()
        {
            var _GrupoEmp = (ewbase.GrupoEmpresa)this._ewMante;
            if (this.ControlCuentaOffice365 != null)
                this.ControlCuentaOffice365._GrupoEmpresa = _GrupoEmp;
            this.cfgBackup._PrepararControl(this._ewMante);

            //1. combobox de frecuencia..
            var lFrecuencia = new Dictionary<string, ewbase.GrupoEmpresa.FrecuenciaSincro>();
            // Each enum value is listed by its description and stored as the combo value. Two
            // values with the same description would make Dictionary.Add throw.
            foreach (ewbase.GrupoEmpresa.FrecuenciaSincro Frecuencia in Enum.GetValues(typeof(ewbase.GrupoEmpresa.FrecuenciaSincro)))
            {
                lFrecuencia.Add(Frecuencia.__GetDescription(), Frecuencia);
            }
            cmbFrecuencia.DisplayMember = "Key";
            cmbFrecuencia.ValueMember = "Value";
            cmbFrecuencia.DataSource = lFrecuencia.ToList();

            var lFrecDashBoard = new Dictionary<string, ewbase.GrupoEmpresa.FrecuenciaSincroDashBoard>();
            foreach (ewbase.GrupoEmpresa.FrecuenciaSincroDashBoard FrecuenciaDash in Enum.GetValues(typeof(ewbase.GrupoEmpresa.FrecuenciaSincroDashBoard)))
            {
                lFrecDashBoard.Add(FrecuenciaDash.__GetDescription(), FrecuenciaDash);
            }
            cmbFrecDashboard.DisplayMember = "Key";
            cmbFrecDashboard.ValueMember = "Value";
            cmbFrecDashboard.DataSource = lFrecDashBoard.ToList();

            mantegridURLs._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            if (this.ControlCalendarioCompartido != null)
            {
                ControlCalendarioCompartido._WebInfo = ew_gVar._GetVariable("wc_DescargasSage50").ToString() + "help/o365_info.html";
                ControlCalendarioCompartido._WebActivar = ew_gVar._GetVariable("wc_DescargasSage50").ToString() + "help/o365_activo.html";
            }

            // Product type 0 also hides the dashboard frequency label and combo, matching the
            // hidden dashboard column.
            if (_nProducto == 0)
            {
                this.lblSincroDashboard.Visible = false;
                this.cmbFrecDashboard.Visible = false;
            }

            this.VisualizarConfigCapture();

            // The picture button gets its image but stays hidden and out of the tab order.
            btnPegg.Image = brinoria.images.Properties.Resources.pegg_rect;
            btnPegg.TabStop = false;
            btnPegg.Visible = false;

            #region Nuevo ejercicio
            this.tbcNuevoEjercicio.Size = new System.Drawing.Size(1093, 364);
            this.grupoEmpNuevoEjer.Size = new System.Drawing.Size(1079, 331);
            this.grupoEmpContadores.Size = new System.Drawing.Size(1079, 329);
            this.grupoEmpTraspasoDatos.Size = new System.Drawing.Size(1079, 335);

            this._GrupoEmpresa._NuevoEjercicio._General._GupoEmpNuevoEjer._WebInfo = ew_gVar._GetVariable("wc_DescargasSage50").ToString() + "help/nuevoejer_infofechanotificacion.html";
            this._GrupoEmpresa._NuevoEjercicio._General._GupoEmpNuevoEjer._WebInfoTipoProceso = ew_gVar._GetVariable("wc_DescargasSage50").ToString() + "help/nuevoejer_infotipoproceso.html";
            #endregion
        }

        /// <summary>
        /// Product type 0 removes the second sub-page, the configuration page with the balance
        /// grid; any other type moves the dashboard panel to the top of that page.
        /// </summary>
        private void VisualizarConfigCapture()
        {
            if (_nProducto == 0)
            {
                this.ewtabcontrol1.TabPages.RemoveAt(1);
            }

            if (_nProducto > 0)
            {
                this.ewPanelDashboard.Location = new System.Drawing.Point(3, 3);
            }
        }

        /// <summary>
        /// The dashboard frequency combo is usable only while editing and when at least one company
        /// has the dashboard flag.
        /// </summary>
        private void VisualizarComboFrecuenciaDashboard()
        {
            bool lReadOnly = ewtextboxNombre.ReadOnly;
            var lDashboard = false;
            foreach (DataGridViewRow r in ewgridEmpContacts.Rows)
            {

                if (Convert.ToBoolean(r.Cells["dashboard"].Value))
                {
                    lDashboard = true;
                    break;
                }
            }
            cmbFrecDashboard.Enabled = !lReadOnly && lDashboard;
        }

        /// <summary>
        /// Commits a checkbox edit as soon as the cell becomes dirty. Otherwise the new value stays
        /// pending until the cell loses focus, and CellContentClick would read the old value.
        /// </summary>
        private void ewgridEmpContacts_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewCell cell = ((ewgrid)sender).CurrentCell;
            if (ewgridEmpContacts.IsCurrentCellDirty) ewgridEmpContacts.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Keeps the flag columns of the clicked row consistent. User roles and dashboard both
        /// require contact, so checking either one checks contact, and unchecking contact clears
        /// both. Checking contact or dashboard also gives the matching frequency a default when it
        /// is unset or set to no sync. Header clicks (row -1) are ignored in these branches, and
        /// nothing changes while the grid is read-only.
        /// </summary>
        private void ewgridEmpContacts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            System.Windows.Forms.DataGridViewCell cell = ((ewgrid)sender).CurrentCell;
            System.Windows.Forms.DataGridViewRow row = ((ewgrid)sender).CurrentRow;

            // These values are read after the commit in the dirty-state handler, so they already
            // reflect the click.
            var contact = Convert.ToBoolean(row.Cells["contact"].Value);
            var dashboard = Convert.ToBoolean(row.Cells["dashboard"].Value);
            var user_rol = Convert.ToBoolean(row.Cells["user_rol"].Value);
            #region User Rol

            if (cell.OwningColumn.Name == "user_rol" && !ewgridEmpContacts.ReadOnly) //si es el control de user rol..
            {
                if (e.RowIndex == -1)
                    return;
                if (user_rol && !contact)
                {
                    Functions._MessageBox("Se marcará automáticamente el check Sage Contact", "User Roles");
                    row.Cells["contact"].Value = true;
                    ewgridEmpContacts.Invalidate();
                }
            }

            if (cell.OwningColumn.Name == "contact" && !ewgridEmpContacts.ReadOnly)
            {
                if (!contact && user_rol)
                {
                    if (e.RowIndex == -1)
                        return;
                    Functions._MessageBox("Se desmarcará automáticamente el check User Roles", "User Roles");
                    row.Cells["user_rol"].Value = false;
                    ewgridEmpContacts.Invalidate();
                }

                if (contact)
                {
                    if ((cmbFrecuencia.SelectedValue == null) || ((ewbase.GrupoEmpresa.FrecuenciaSincro)cmbFrecuencia.SelectedValue == ewbase.GrupoEmpresa.FrecuenciaSincro.NoSincronizar))
                    {
                        // Index 3 is taken as the UnaHora entry of the combo built in
                        // _PrepararFormulario; the entity is set directly as well, so both hold
                        // the same value.
                        cmbFrecuencia.SelectedIndex = 3;
                        this._GrupoEmpresa._FrecuenciaContactos = ewbase.GrupoEmpresa.FrecuenciaSincro.UnaHora;
                    }
                }
            }

            #endregion
            #region Sage Dashboard

            if (cell.OwningColumn.Name == "dashboard" && !ewgridEmpContacts.ReadOnly)
            {
                if (e.RowIndex == -1)
                    return;
                if (dashboard && !contact)
                {
                    Functions._MessageBox("Se marcará automáticamente el check Sage Contact", "Sage Dashboard");

                    row.Cells["contact"].Value = true;
                    ewgridEmpContacts.Invalidate();

                    if ((cmbFrecuencia.SelectedValue == null) || ((ewbase.GrupoEmpresa.FrecuenciaSincro)cmbFrecuencia.SelectedValue == ewbase.GrupoEmpresa.FrecuenciaSincro.NoSincronizar))
                    {
                        cmbFrecuencia.SelectedIndex = 3;
                        this._GrupoEmpresa._FrecuenciaContactos = ewbase.GrupoEmpresa.FrecuenciaSincro.UnaHora;
                    }
                }

                if (dashboard)
                {
                    if ((cmbFrecDashboard.SelectedValue == null) || ((ewbase.GrupoEmpresa.FrecuenciaSincroDashBoard)cmbFrecDashboard.SelectedValue == ewbase.GrupoEmpresa.FrecuenciaSincroDashBoard.NoSincronizar))
                    {
                        // In the same way, index 4 is paired with VeintecuatroHoras for the
                        // dashboard combo.
                        cmbFrecDashboard.SelectedIndex = 4;
                        this._GrupoEmpresa._FrecuenciaDashboard = ewbase.GrupoEmpresa.FrecuenciaSincroDashBoard.VeintecuatroHoras;
                    }
                }
                // After any click on the dashboard column, the balance grid rows and the dashboard
                // frequency combo are refreshed.
                ActualizarGridPygBal();
                VisualizarComboFrecuenciaDashboard();
            }

            if (cell.OwningColumn.Name == "contact" && !ewgridEmpContacts.ReadOnly && !contact && dashboard)
            {
                if (e.RowIndex == -1)
                    return;
                Functions._MessageBox("Se desmarcará automáticamente el check Sage Dashboard", "Sage Dashboard");
                row.Cells["dashboard"].Value = false;
                ewgridEmpContacts.Invalidate();
            }

            #endregion
        }

        /// <summary>
        /// Shows every balance row, then hides each row whose trimmed codigo matches a contacts row
        /// with the dashboard flag off. Example: with companies 0001 and 0002 and dashboard set
        /// only for 0002, row 0001 is hidden. Binding is suspended around this because a bound
        /// DataGridView refuses to hide the row at the currency manager's current position.
        /// </summary>
        private void ActualizarGridPygBal()
        {
            CurrencyManager currencyManager = (CurrencyManager)this.grdPygBal.BindingContext[this.grdPygBal.DataSource];
            currencyManager.SuspendBinding();
            foreach (DataGridViewRow gridViewRow in (IEnumerable)this.grdPygBal.Rows)
            {
                this.grdPygBal.Rows[gridViewRow.Index].Visible = true;
            }
            foreach (DataGridViewRow gridViewRow1 in (IEnumerable)this.ewgridEmpContacts.Rows)
            {
                if (!Convert.ToBoolean(gridViewRow1.Cells["dashboard"].Value))
                {
                    foreach (DataGridViewRow gridViewRow2 in (IEnumerable)this.grdPygBal.Rows)
                    {
                        if (Convert.ToString(gridViewRow2.Cells["codigo"].Value).Trim() == Convert.ToString(gridViewRow1.Cells["codigo"].Value).Trim())
                        {
                            this.grdPygBal.Rows[gridViewRow2.Index].Visible = false;
                        }
                    }
                }
            }
            currencyManager.ResumeBinding();
            grdPygBal.Invalidate();
        }

        /// <summary>
        /// Every column added to the balance grid is made non-sortable, including the ones
        /// generated when the table is attached.
        /// </summary>
        private void GrdPygBal_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Clears the contact, capture and user-roles flags on every row and leaves the dashboard
        /// flag unchanged.
        /// </summary>
        private void UncheckContactsGrid()
        {
            foreach (System.Windows.Forms.DataGridViewRow row in ewgridEmpContacts.Rows)
            {
                row.Cells["contact"].Value = false;
                row.Cells["capture"].Value = false;
                row.Cells["user_rol"].Value = false;
            }
        }

        /// <summary>
        /// Starts an on-demand sync and disables both sync buttons; the polling timer enables them
        /// again once no sync is active. The last-sync text is reloaded either way, and a message
        /// appears only when the start succeeded.
        /// </summary>
        private void btnSincronizar_Click(object sender, EventArgs e)
        {
            var _GrupoEmp = (ewbase.GrupoEmpresa)this._ewMante;

            this._Operacion_visible = false;
            this._Progreso_visible = false;
            this._Estado = "Sincronizando contactos ...";
            this.btnSincronizar.Enabled = this.btnResetSync.Enabled = false;
            this._OverdriveActivoSegundoPlano = true;
            Application.DoEvents();

            var result = _GrupoEmp._SincronizarContactsAhora();

            if (this.txtUltimaSincro.DataBindings["Text"] != null)
            {
                this.txtUltimaSincro.DataBindings[0].ReadValue();
            }

            if (result == true)
            {
                Functions._MessageBox("Se ha comenzado a sincronizar los datos de tus Sage Apps con éxito. Ahora la sincronización continuará en segundo plano. Dependiendo del volumen de información y de si es la primera vez que se sincronizan este proceso podrá durar varios minutos. Puedes continuar trabajando con tu " + _cNameProd + " mientras tanto, pero no verás actualizada la información en Microsoft hasta que el proceso se haya completado.", "Sage Apps");
            }
        }

        /// <summary>
        /// Polls once right away so the buttons are correct from the start, then every 10000 ms.
        /// The timer is created at most once, and only on the server terminal with administrator
        /// rights.
        /// </summary>
        private void InicializarTimerComprobacionOverdrive()
        {
            if (this._OverdriveTimer == null && Functions._EsTerminalDelServidor() && Functions.IsAdministrator())
            {
                this.OnOverdriveTimerEvent(null, null);
                this._OverdriveTimer = new Timer();
                _OverdriveTimer.Interval = 10000; // 10seg
                _OverdriveTimer.Tick += OnOverdriveTimerEvent;
                _OverdriveTimer.Start();
            }
        }

        /// <summary>
        /// Timer ticks run on the UI thread, so the buttons can be set directly. The status line is
        /// changed only while the contacts page is selected.
        /// </summary>
        private void OnOverdriveTimerEvent(Object source, EventArgs e)
        {
            var _GrupoEmp = (ewbase.GrupoEmpresa)this._ewMante;
            this._OverdriveActivoSegundoPlano = _GrupoEmp._HaySincroContactsActiva();

            if (this._OverdriveActivoSegundoPlano)
            {
                this.btnSincronizar.Enabled = this.btnResetSync.Enabled = false;

                if (this.ewtcPaginas.SelectedTab == this.ewtcPaginas.TabPages["tpSageContacts"])
                    this._Estado = "Sincronizando contactos ...";
            }
            else
            {
                this.btnSincronizar.Enabled = this.btnResetSync.Enabled = true;

                if (this.ewtcPaginas.SelectedTab == this.ewtcPaginas.TabPages["tpSageContacts"])
                    this._Estado = "";
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Stops and unhooks the timer and clears the field; this is safe to call when no timer was
        /// created.
        /// </summary>
        private void FinalizarTimerComprobacionOverdrive()
        {
            if (this._OverdriveTimer != null)
            {
                this._OverdriveTimer.Stop();
                this._OverdriveTimer.Tick -= OnOverdriveTimerEvent;
                this._OverdriveTimer = null;
            }
        }

        /// <summary>
        /// After confirmation, resets the group's contact sync and then starts a new sync through
        /// the sync button.
        /// </summary>
        private void btnResetSync_Click(object sender, EventArgs e)
        {
            if (Functions._MessageBox("¿Desea resetear la sincronización de Sage Contact para este grupo de empresas y volver a sincronizar?", "Reset Contacts",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var _GrupoEmp = (ewbase.GrupoEmpresa)this._ewMante;

                this._Operacion_visible = false;
                this._Progreso_visible = false;
                this._Estado = "Reseteando sincronización de contactos ...";
                Application.DoEvents();

                _GrupoEmp._ResetContactos();

                this._Estado = "";
                Application.DoEvents();

                // Actualizar la interfaz y lanzar la sincronización..
                this.btnSincronizar.PerformClick();
            }
        }

        /// <summary>
        /// Mensaje de advertencia por bloqueo de pestañas de configuración de aplicaciones complementarias por no ejecutarse en el terminal del servidor
        /// o por no elevar la aplicación con privilegios de administrador.
        /// </summary>
        /// <param name="selectedTab"></param>
        private void _MensajePestanyaBloqueadaServidor(TabPage selectedTab)
        {
            switch (selectedTab.Name)
            {
                case "tpOffice365":
                    {
                        if (!Functions.IsAdministrator())
                        {
                            Functions._MessageBox("La funcionalidad contenida en esta área requiere permisos de administrador dado que permite crear servicios y tareas programados de Windows. Para poder acceder a ellas acceda a " + _cNameProd + " desde el terminal desde el cual lo instaló y ejecute el programa mediante el botón derecho del ratón, seleccionando \"Ejecutar como administrador\". ", "Permisos de Administrador necesarios");
                            break;
                        }

                        if (!Functions._EsTerminalDelServidor() && Functions.IsAdministrator())
                        {
                            ewbase.Clases.Link link = new ewbase.Clases.Link();
                            link._TextoEnlace = "Consulte aquí cómo revisar el fichero terminal.xml";
                            link._Enlace = "https://kb.vendor.example/solucion/terminal-xml";
                            link._Posicion = new System.Drawing.Point(100, 125);
                            link._forzarPosicion = true;
                            link._ForeColor = System.Drawing.Color.Green;
                            link._forzarForeColor = true;
                            link._Size = new System.Drawing.Size(300, 20);
                            link._forzarSize = true;

                            Functions._MessageBox("La ruta del terminal en el servidor no es válida . Por favor revise el fichero terminal.xml.", "Acceso denegado", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, link);
                            break;
                        }
                        break;
                    }
                case "tpSageContacts":
                    {
                        if (!Functions.IsAdministrator() || !Functions._EsTerminalDelServidor())
                            Functions._MessageBox("La funcionalidad contenida en esta área requiere permisos de administrador dado que permite crear servicios y tareas programados de Windows. Para poder acceder a ellas acceda a " + _cNameProd + " desde el terminal desde el cual lo instaló y ejecute el programa mediante el botón derecho del ratón, seleccionando \"Ejecutar como administrador\". ", "Permisos de Administrador necesarios");

                        break;
                    }
                case "tpCopias":
                    {
                        if (!Functions.IsAdministrator())
                            Functions._MessageBox("La funcionalidad contenida en esta área requiere permisos de administrador dado que permite crear servicios y tareas programados de Windows. Para poder acceder a ellas acceda a " + _cNameProd + " desde el terminal desde el cual lo instaló y ejecute el programa mediante el botón derecho del ratón, seleccionando \"Ejecutar como administrador\". ", "Permisos de Administrador necesarios");
                        break;
                    }
            }
        }

        /// <summary>
        /// Comprobar si el usuario es 'sa' y la contraseña es la correcta o si la conexión es por usuario de Windows..
        /// </summary>
        /// <returns></returns>
        private bool permisoUsuario(out string tcPasswordSa)
        {
            bool tlConnect = false;
            tcPasswordSa = "";

            string tcUsuario = string.Empty;
            string tcPassword = string.Empty;
            bool authWin;

            this.datosConexionActual(out tcUsuario, out tcPassword, out authWin);

            // The user name is compared trimmed and in lower case.
            if (tcUsuario.Trim().ToLower() == "sage50")
            {
                tcPasswordSa = tcPassword;
                return true;
            }

            tlConnect = this.conectarUsuario("sa");
            if (authWin)
                tlConnect = false; //forzar siempre la pregunta de la contraseña de sa

            if (!tlConnect)
            {
                CallaBex.S50.NuevoEjercicio.frmPassword valFrmPassword = new CallaBex.S50.NuevoEjercicio.frmPassword();
                valFrmPassword._ShowDialog();

                while (valFrmPassword.DialogResult == DialogResult.OK)
                {
                    tlConnect = this.conectarUsuario("sa", valFrmPassword._Password);

                    if (!tlConnect)
                    {
                        System.Windows.Forms.MessageBox.Show("Contraseña del usuario sa incorrecta", "Contraseña SQL Server",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                        valFrmPassword._ShowDialog();
                    }
                    else
                    {
                        tcPasswordSa = valFrmPassword._Password; tlConnect = true;
                        break;
                    }
                }


                // Cancelling after a wrong password leaves tlConnect false and tcPasswordSa empty.
                if (valFrmPassword.DialogResult == DialogResult.Cancel) tlConnect = false;

            }
            else
            {
                tcPasswordSa = tcPassword;
            }

            conectarUsuario(tcUsuario, tcPassword);

            return tlConnect;
        }


        /// <summary>
        /// Connects to the server of the current connection string and the current common database.
        /// An empty password falls back to the current one, and an empty user name selects Windows
        /// authentication through the last argument.
        /// </summary>
        private bool conectarUsuario(string tcUsuario = "sa", string tcPass = "")
        {
            var connectStringBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder(brinoria.db.DB.Conexion);
            string server = connectStringBuilder.DataSource;

            string tcDatabase = brinoria.db.DB.DbComunes;
            return brinoria.db.DB.SQLConnect(server, tcUsuario, string.IsNullOrWhiteSpace(tcPass) ? connectStringBuilder.Password : tcPass, tcDatabase,
                                    "master", 0, "sqlserver", "", 1800, (string.IsNullOrWhiteSpace(tcUsuario) ? true : false));
        }

        /// <summary>
        /// Reads the user, password and integrated-security flag from the current connection
        /// string, without connecting.
        /// </summary>
        private void datosConexionActual(out string tcUsuario, out string tcPassword, out bool authWin)
        {
            var connectStringBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder(brinoria.db.DB.Conexion);
            tcUsuario = connectStringBuilder.UserID;
            tcPassword = connectStringBuilder.Password;
            authWin = connectStringBuilder.IntegratedSecurity;
        }
        #endregion

        private void _obtInfo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens a modal informational window on a fixed web page.
        /// </summary>
        private void btnPegg_Click(object sender, EventArgs e)
        {
            frmInformativo oFrmInformativo = new frmInformativo(true);
            oFrmInformativo._Web = "https://www.vendor.example/productos/asistente/";
            oFrmInformativo.ShowDialog();
        }

        #region GESTION COMERCIAL
        /// <summary>
        /// Shows and binds the gestión comercial checkbox only when the entity allows it. The
        /// handler is removed before it is added, so repeated binds keep a single subscription.
        /// When the checkbox is hidden, its bindings and handler are removed. The contacts page
        /// button is re-evaluated in both cases.
        /// </summary>
        private void BindingGestionComercial()
        {
            var _GrupoEmp = (ewbase.GrupoEmpresa)this._ewMante;
            if (_GrupoEmp._GestionComercialVisible)
            {
                this.chkActivarGestionComercial.Visible = true;
                this.BindearControlPropiedadMante(this.chkActivarGestionComercial, "Checked", "_GestionComercial");
                this.chkActivarGestionComercial.CheckedChanged -= this.chkActivarGestionComercial_CheckedChanged;
                this.chkActivarGestionComercial.CheckedChanged += this.chkActivarGestionComercial_CheckedChanged;
            }
            else
            {
                this.chkActivarGestionComercial.Visible = false;
                this.chkActivarGestionComercial.DataBindings.Clear();
                this.chkActivarGestionComercial.CheckedChanged -= this.chkActivarGestionComercial_CheckedChanged;
            }
            evaluarVisibilidadPaginaSageApps();
        }

        /// <summary>
        /// lVale is true when the checkbox differs from the entity value. Turning the option off is
        /// refused when the FACTUCERT module is present: the box is set back to checked while the
        /// handler is detached. Otherwise the entity is updated. On a real change, the module
        /// switch is flagged only when the option is turned off for the connected group, and then
        /// the restart and web notifications follow.
        /// </summary>
        private void chkActivarGestionComercial_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                var lVale = !(this._GrupoEmpresa._GestionComercial == chkActivarGestionComercial.Checked);

                if (lVale && !chkActivarGestionComercial.Checked && brinoria.global.EW_GLOBAL._ModuloExiste("FACTUCERT"))
                {
                    this._MessageBox(
                        "Se ha detectado que tiene instalado el add-on de Facturación certificada." + Environment.NewLine +
                        "No se puede desactivar la gestión comercial.",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    chkActivarGestionComercial.CheckedChanged -= chkActivarGestionComercial_CheckedChanged;
                    chkActivarGestionComercial.Checked = true;
                    chkActivarGestionComercial.CheckedChanged += chkActivarGestionComercial_CheckedChanged;
                }
                else
                {
                    this._GrupoEmpresa._GestionComercial = chkActivarGestionComercial.Checked;
                    evaluarVisibilidadPaginaSageApps();

                    //Sólo preguntar sobre reiniciar la aplicación si el valor cambia y estamos modificando el grupo actual..      
                    if (lVale)
                    {
                        // The connected group's code is the four characters after the prefix of
                        // DbComunes; "COMU0003" gives "0003".
                        this._lRevisarGestionComercial = !chkActivarGestionComercial.Checked && this._GrupoEmpresa._Codigo == brinoria.db.DB.DbComunes.Trim().Substring(4, 4);
                        notificarReinicioRequerido();
                        NotificacionWebSoloContabilidad();
                    }
                }
            }
        }


        private void NotificacionWebSoloContabilidad()
        {
            _GrupoEmpresa.NotificacionWebSoloContabilidad();
        }

        private void notificarReinicioRequerido()
        {
            this._MessageBox("Los cambios serán efectivos la próxima vez que se inicie la aplicación.",
               MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None);
        }

        /// <summary>
        /// Decides the state of the contacts page button. It is removed when contacts are not
        /// enabled, disabled when wn_AsesorContable is positive, and enabled for a group without a
        /// code yet. Otherwise, when gestión comercial is visible, the button is enabled or
        /// disabled to match that option; when it is not visible, the button keeps its current
        /// state.
        /// </summary>
        private void evaluarVisibilidadPaginaSageApps()
        {
            if (!this._lContactsCaptureEnabled)
            {
                this.setTabPageSageAppsRemove();
                return;
            }

            if (Convert.ToInt32(ew_gVar._GetVariable("wn_AsesorContable")) > 0)
            {
                this.setTabPageSageAppsEnabledTo(false);
                return;
            }
            if (string.IsNullOrWhiteSpace(this._GrupoEmpresa._Codigo))
            {
                this.setTabPageSageAppsEnabledTo(true);
                return;
            }

            if (this._GrupoEmpresa._GestionComercialVisible)
            {
                if (this._GrupoEmpresa._GestionComercial)
                {
                    this.setTabPageSageAppsEnabledTo(true);
                    return;
                }
                this.setTabPageSageAppsEnabledTo(false);
            }

        }

        /// <summary>
        /// The page button is looked up by name, and nothing happens if it is missing.
        /// </summary>
        private void setTabPageSageAppsEnabledTo(bool tlEnabled)
        {
            var control = this._FindControl("ewButtonPaginas3");
            if (control != null)
                control.Enabled = tlEnabled;
        }

        /// <summary>
        /// Collapses the button's column to zero width and hides the button. This relies on the
        /// button's index in the panel matching its column index.
        /// </summary>
        private void setTabPageSageAppsRemove()
        {
            var control = this._FindControl("ewButtonPaginas3");
            if (control != null)
            {
                var _position = ewtablelayoutpanelPaginas.Controls.IndexOf(control);
                ewtablelayoutpanelPaginas.ColumnStyles[_position].Width = 0;
                control.Visible = false;
            }
            ewtablelayoutpanelPaginas.Refresh();
        }

        /// <summary>
        /// Asks the onboarding controller, when there is one, to reload its group list after a
        /// create or delete.
        /// </summary>
        private void AccionesAdicionales()
        {
            var _OnBoardingController = (OnBoardingControllerSage50)_oOnBoardingControllerSage50;
            if (_OnBoardingController != null)
                _OnBoardingController._ReloadChangeGrupos();
        }
        #endregion

        #region Diseñador
        /// <summary>
        /// Container for designer components, disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewgrid ewgrid1;
        private brinoria.objetos.ewcheckbox ewchkGrupoPrincipal;
        private System.Windows.Forms.TabPage tpOffice365;
        private System.Windows.Forms.TabPage tpCopias;
        private System.Windows.Forms.TabPage tpSageContacts;
        private brinoria.objetos.UserControls.ewPanelTitulo panelCopias;
        private brinoria.ewbase.UserControls.ConfigBackup cfgBackup;
        private System.Windows.Forms.TabPage tpURLs;
        private brinoria.objetos.UserControls.ewPanelTitulo ewpaneltituloURLs;
        private brinoria.objetos.UserControls.Mantegrid mantegridURLs;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tpSeleccionEmpresas;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelEmpresasContacts;
        private brinoria.objetos.ewgrid ewgridEmpContacts;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewbutton btnResetSync;
        private brinoria.objetos.ewbutton btnSincronizar;
        private brinoria.objetos.ewtextbox txtUltimaSincro;
        private brinoria.objetos.ewlabel lblUltimaSincro;
        private brinoria.objetos.ewcombobox cmbFrecuencia;
        private brinoria.objetos.ewlabel lblSincroCada;
        private System.Windows.Forms.TabPage tpConfiguracion;
        private brinoria.objetos.ewpicturebox btnPegg;
        private brinoria.objetos.ewcheckbox chkActivarGestionComercial;
        private brinoria.objetos.ewlabel lblSincroDashboard;
        private brinoria.objetos.ewcombobox cmbFrecDashboard;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelDashboard;
        private brinoria.objetos.ewgrid grdPygBal;
        private brinoria.objetos.ewcombobox cmbEjercicioContacts;
        private brinoria.objetos.ewlabel lblEjercicioSincro;
        private System.Windows.Forms.TabPage tpNuevoEjer;
        private CallaBex.S50.NuevoEjercicio.UserControls.GupoEmpConfigNuevoEjer grupoEmpNuevoEjer;
        private brinoria.objetos.ewtabcontrol tbcNuevoEjercicio;
        private System.Windows.Forms.TabPage tbpNuevoEjercicioGeneral;
        private System.Windows.Forms.TabPage tbpNuevoEjercicioContadores;
        private System.Windows.Forms.TabPage tbpNuevoEjercicioTraspasoDatos;
        private CallaBex.S50.NuevoEjercicio.UserControls.GrupoEmpContadores grupoEmpContadores;
        private CallaBex.S50.NuevoEjercicio.UserControls.GrupoEmpTraspasoDatos grupoEmpTraspasoDatos;
        /// <summary>
        /// Hosts the three Microsoft 365 pages that the constructor fills with factory controls by
        /// page name.
        /// </summary>
        private brinoria.objetos.ewtabcontrol ewtabcontrolMicrosoft;
        private System.Windows.Forms.TabPage tabPage365;
        private System.Windows.Forms.TabPage tabPageOnedrive;
        private System.Windows.Forms.TabPage tabPageCalendarioOnline;

        /// <summary>
        /// Disposes the designer components only on explicit disposal, then lets the base release
        /// everything else.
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
        /// Designer layout. It builds the pages, grids, combos and buttons, and hooks the code box,
        /// main tab control, picture button, sync buttons, Shown and FormClosed events. It also
        /// sets _Pantalla, which the constructor overrides. The new-fiscal-year controls created
        /// here are the ones FormBase_Load finds by name.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGruposEmp));
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewgrid1 = new brinoria.objetos.ewgrid();
            this.chkActivarGestionComercial = new brinoria.objetos.ewcheckbox();
            this.ewchkGrupoPrincipal = new brinoria.objetos.ewcheckbox();
            this.tpOffice365 = new System.Windows.Forms.TabPage();
            this.ewtabcontrolMicrosoft = new brinoria.objetos.ewtabcontrol();
            this.tabPage365 = new System.Windows.Forms.TabPage();
            this.tabPageOnedrive = new System.Windows.Forms.TabPage();
            this.tabPageCalendarioOnline = new System.Windows.Forms.TabPage();
            this.tpCopias = new System.Windows.Forms.TabPage();
            this.panelCopias = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.cfgBackup = new brinoria.ewbase.UserControls.ConfigBackup();
            this.tpSageContacts = new System.Windows.Forms.TabPage();
            this.btnPegg = new brinoria.objetos.ewpicturebox();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tpSeleccionEmpresas = new System.Windows.Forms.TabPage();
            this.ewPanelEmpresasContacts = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridEmpContacts = new brinoria.objetos.ewgrid();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.cmbEjercicioContacts = new brinoria.objetos.ewcombobox();
            this.lblEjercicioSincro = new brinoria.objetos.ewlabel();
            this.cmbFrecDashboard = new brinoria.objetos.ewcombobox();
            this.lblSincroDashboard = new brinoria.objetos.ewlabel();
            this.btnResetSync = new brinoria.objetos.ewbutton();
            this.btnSincronizar = new brinoria.objetos.ewbutton();
            this.txtUltimaSincro = new brinoria.objetos.ewtextbox();
            this.lblUltimaSincro = new brinoria.objetos.ewlabel();
            this.cmbFrecuencia = new brinoria.objetos.ewcombobox();
            this.lblSincroCada = new brinoria.objetos.ewlabel();
            this.tpConfiguracion = new System.Windows.Forms.TabPage();
            this.ewPanelDashboard = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.grdPygBal = new brinoria.objetos.ewgrid();
            this.tpURLs = new System.Windows.Forms.TabPage();
            this.ewpaneltituloURLs = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.mantegridURLs = new brinoria.objetos.UserControls.Mantegrid();
            this.tpNuevoEjer = new System.Windows.Forms.TabPage();
            this.tbcNuevoEjercicio = new brinoria.objetos.ewtabcontrol();
            this.tbpNuevoEjercicioGeneral = new System.Windows.Forms.TabPage();
            this.grupoEmpNuevoEjer = new CallaBex.S50.NuevoEjercicio.UserControls.GupoEmpConfigNuevoEjer();
            this.tbpNuevoEjercicioContadores = new System.Windows.Forms.TabPage();
            this.grupoEmpContadores = new CallaBex.S50.NuevoEjercicio.UserControls.GrupoEmpContadores();
            this.tbpNuevoEjercicioTraspasoDatos = new System.Windows.Forms.TabPage();
            this.grupoEmpTraspasoDatos = new CallaBex.S50.NuevoEjercicio.UserControls.GrupoEmpTraspasoDatos();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).BeginInit();
            this.tpOffice365.SuspendLayout();
            this.ewtabcontrolMicrosoft.SuspendLayout();
            this.tpCopias.SuspendLayout();
            this.panelCopias._Panel.SuspendLayout();
            this.panelCopias.SuspendLayout();
            this.tpSageContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPegg)).BeginInit();
            this.ewtabcontrol1.SuspendLayout();
            this.tpSeleccionEmpresas.SuspendLayout();
            this.ewPanelEmpresasContacts._Panel.SuspendLayout();
            this.ewPanelEmpresasContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEmpContacts)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.tpConfiguracion.SuspendLayout();
            this.ewPanelDashboard._Panel.SuspendLayout();
            this.ewPanelDashboard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPygBal)).BeginInit();
            this.tpURLs.SuspendLayout();
            this.ewpaneltituloURLs._Panel.SuspendLayout();
            this.ewpaneltituloURLs.SuspendLayout();
            this.tpNuevoEjer.SuspendLayout();
            this.tbcNuevoEjercicio.SuspendLayout();
            this.tbpNuevoEjercicioGeneral.SuspendLayout();
            this.tbpNuevoEjercicioContadores.SuspendLayout();
            this.tbpNuevoEjercicioTraspasoDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtextboxCodigo_KeyPress);
            this.ewtextboxCodigo.Validating += new System.ComponentModel.CancelEventHandler(this.ewtextboxCodigo_Validating);
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(37, 43);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1101, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Controls.Add(this.ewchkGrupoPrincipal);
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1093, 88);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewchkGrupoPrincipal, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpOffice365);
            this.ewtcPaginas.Controls.Add(this.tpCopias);
            this.ewtcPaginas.Controls.Add(this.tpSageContacts);
            this.ewtcPaginas.Controls.Add(this.tpURLs);
            this.ewtcPaginas.Controls.Add(this.tpNuevoEjer);
            this.ewtcPaginas.Size = new System.Drawing.Size(1101, 396);
            this.ewtcPaginas.SelectedIndexChanged += new System.EventHandler(this.ewtcPaginas_SelectedIndexChanged);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpNuevoEjer, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpURLs, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpSageContacts, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCopias, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpOffice365, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewpanel2);
            this.tpGeneral.Size = new System.Drawing.Size(1093, 364);
            this.tpGeneral.Text = "Empresas";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1101, 568);
            this._oToolStripContainer.Size = new System.Drawing.Size(1101, 590);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(1087, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(1087, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(47855, 1);
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewgrid1);
            this.ewpanel2.Controls.Add(this.chkActivarGestionComercial);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 3);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(13);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(0, 8, 0, 13);
            this.ewpanel2.Size = new System.Drawing.Size(1087, 358);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewgrid1
            // 
            this.ewgrid1._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgrid1._DescripcionOpcional = null;
            this.ewgrid1._EditMode = false;
            this.ewgrid1._EsOpcionalConfigUser = false;
            this.ewgrid1._PermitirConfigUser = false;
            this.ewgrid1._UsuarioPermiteConfigUser = false;
            this.ewgrid1.AllowUserToResizeColumns = false;
            this.ewgrid1.AllowUserToResizeRows = false;
            this.ewgrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid1.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid1.EnableHeadersVisualStyles = false;
            this.ewgrid1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgrid1.Location = new System.Drawing.Point(0, 8);
            this.ewgrid1.Name = "ewgrid1";
            this.ewgrid1.RowHeadersVisible = false;
            this.ewgrid1.Size = new System.Drawing.Size(1087, 284);
            this.ewgrid1.TabIndex = 6;
            // 
            // chkActivarGestionComercial
            // 
            this.chkActivarGestionComercial._DescripcionError = "";
            this.chkActivarGestionComercial._DescripcionOpcional = null;
            this.chkActivarGestionComercial._EditMode = false;
            this.chkActivarGestionComercial._EsOpcionalConfigUser = false;
            this.chkActivarGestionComercial._GuardarEnSettings = false;
            this.chkActivarGestionComercial._OpcionConfiguracion = "";
            this.chkActivarGestionComercial._PermitirConfigUser = true;
            this.chkActivarGestionComercial._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkActivarGestionComercial._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkActivarGestionComercial._UsuarioPermiteConfigUser = false;
            this.chkActivarGestionComercial.AutoSize = true;
            this.chkActivarGestionComercial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkActivarGestionComercial.Location = new System.Drawing.Point(10, 325);
            this.chkActivarGestionComercial.Name = "chkActivarGestionComercial";
            this.chkActivarGestionComercial.Size = new System.Drawing.Size(173, 21);
            this.chkActivarGestionComercial.TabIndex = 10;
            this.chkActivarGestionComercial.Text = "Activar gestión comercial";
            this.chkActivarGestionComercial.UseVisualStyleBackColor = true;
            // 
            // ewchkGrupoPrincipal
            // 
            this.ewchkGrupoPrincipal._DescripcionError = "";
            this.ewchkGrupoPrincipal._DescripcionOpcional = null;
            this.ewchkGrupoPrincipal._EditMode = false;
            this.ewchkGrupoPrincipal._EsOpcionalConfigUser = false;
            this.ewchkGrupoPrincipal._GuardarEnSettings = false;
            this.ewchkGrupoPrincipal._OpcionConfiguracion = "";
            this.ewchkGrupoPrincipal._PermitirConfigUser = true;
            this.ewchkGrupoPrincipal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkGrupoPrincipal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkGrupoPrincipal._UsuarioPermiteConfigUser = false;
            this.ewchkGrupoPrincipal.AutoSize = true;
            this.ewchkGrupoPrincipal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkGrupoPrincipal.Location = new System.Drawing.Point(478, 41);
            this.ewchkGrupoPrincipal.Name = "ewchkGrupoPrincipal";
            this.ewchkGrupoPrincipal.Size = new System.Drawing.Size(114, 20);
            this.ewchkGrupoPrincipal.TabIndex = 7;
            this.ewchkGrupoPrincipal.Text = "Grupo principal";
            this.ewchkGrupoPrincipal.UseVisualStyleBackColor = true;
            // 
            // tpOffice365
            // 
            this.tpOffice365.BackColor = System.Drawing.SystemColors.Control;
            this.tpOffice365.Controls.Add(this.ewtabcontrolMicrosoft);
            this.tpOffice365.Location = new System.Drawing.Point(4, 28);
            this.tpOffice365.Name = "tpOffice365";
            this.tpOffice365.Size = new System.Drawing.Size(629, 175);
            this.tpOffice365.TabIndex = 1;
            this.tpOffice365.Text = "Cuenta Microsoft 365";
            // 
            // ewtabcontrolMicrosoft
            // 
            this.ewtabcontrolMicrosoft._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolMicrosoft._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolMicrosoft._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolMicrosoft.Controls.Add(this.tabPage365);
            this.ewtabcontrolMicrosoft.Controls.Add(this.tabPageOnedrive);
            this.ewtabcontrolMicrosoft.Controls.Add(this.tabPageCalendarioOnline);
            this.ewtabcontrolMicrosoft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolMicrosoft.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolMicrosoft.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrolMicrosoft.Name = "ewtabcontrolMicrosoft";
            this.ewtabcontrolMicrosoft.SelectedIndex = 0;
            this.ewtabcontrolMicrosoft.Size = new System.Drawing.Size(629, 175);
            this.ewtabcontrolMicrosoft.TabIndex = 0;
            // 
            // tabPage365
            // 
            this.tabPage365.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage365.Location = new System.Drawing.Point(4, 25);
            this.tabPage365.Name = "tabPage365";
            this.tabPage365.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage365.Size = new System.Drawing.Size(621, 146);
            this.tabPage365.TabIndex = 0;
            this.tabPage365.Text = "Microsoft 365";
            // 
            // tabPageOnedrive
            // 
            this.tabPageOnedrive.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageOnedrive.Location = new System.Drawing.Point(4, 25);
            this.tabPageOnedrive.Name = "tabPageOnedrive";
            this.tabPageOnedrive.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOnedrive.Size = new System.Drawing.Size(621, 168);
            this.tabPageOnedrive.TabIndex = 1;
            this.tabPageOnedrive.Text = "Onedrive";
            // 
            // tabPageCalendarioOnline
            // 
            this.tabPageCalendarioOnline.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCalendarioOnline.Location = new System.Drawing.Point(4, 25);
            this.tabPageCalendarioOnline.Name = "tabPageCalendarioOnline";
            this.tabPageCalendarioOnline.Size = new System.Drawing.Size(621, 168);
            this.tabPageCalendarioOnline.TabIndex = 2;
            this.tabPageCalendarioOnline.Text = "Calendario online";
            // 
            // tpCopias
            // 
            this.tpCopias.BackColor = System.Drawing.SystemColors.Control;
            this.tpCopias.Controls.Add(this.panelCopias);
            this.tpCopias.Location = new System.Drawing.Point(4, 28);
            this.tpCopias.Name = "tpCopias";
            this.tpCopias.Size = new System.Drawing.Size(1093, 364);
            this.tpCopias.TabIndex = 2;
            this.tpCopias.Text = "Copias de seguridad";
            // 
            // panelCopias
            // 
            this.panelCopias._Panel.AllowDrop = true;
            this.panelCopias._Panel.Controls.Add(this.cfgBackup);
            this.panelCopias._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCopias._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelCopias._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelCopias._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelCopias._Panel.Name = "_Panel";
            this.panelCopias._Panel.Size = new System.Drawing.Size(1093, 364);
            this.panelCopias._Panel.TabIndex = 1;
            this.panelCopias._Titulo = "Configuración";
            this.panelCopias.AllowDrop = true;
            this.panelCopias.BackColor = System.Drawing.SystemColors.Control;
            this.panelCopias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCopias.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelCopias.Location = new System.Drawing.Point(0, 0);
            this.panelCopias.Margin = new System.Windows.Forms.Padding(0);
            this.panelCopias.Name = "panelCopias";
            this.panelCopias.Size = new System.Drawing.Size(1093, 364);
            this.panelCopias.TabIndex = 1;
            // 
            // cfgBackup
            // 
            this.cfgBackup.Location = new System.Drawing.Point(1, 30);
            this.cfgBackup.MinimumSize = new System.Drawing.Size(755, 291);
            this.cfgBackup.Name = "cfgBackup";
            this.cfgBackup.Size = new System.Drawing.Size(1084, 331);
            this.cfgBackup.TabIndex = 2;
            // 
            // tpSageContacts
            // 
            this.tpSageContacts.BackColor = System.Drawing.SystemColors.Control;
            this.tpSageContacts.Controls.Add(this.btnPegg);
            this.tpSageContacts.Controls.Add(this.ewtabcontrol1);
            this.tpSageContacts.Location = new System.Drawing.Point(4, 28);
            this.tpSageContacts.Name = "tpSageContacts";
            this.tpSageContacts.Size = new System.Drawing.Size(629, 175);
            this.tpSageContacts.TabIndex = 4;
            this.tpSageContacts.Text = "Sage Apps";
            // 
            // btnPegg
            // 
            this.btnPegg.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btnPegg.Location = new System.Drawing.Point(820, -3);
            this.btnPegg.Name = "btnPegg";
            this.btnPegg.Size = new System.Drawing.Size(212, 37);
            this.btnPegg.TabIndex = 4;
            this.btnPegg.TabStop = false;
            this.btnPegg.Click += new System.EventHandler(this.btnPegg_Click);
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrol1.Controls.Add(this.tpSeleccionEmpresas);
            this.ewtabcontrol1.Controls.Add(this.tpConfiguracion);
            this.ewtabcontrol1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(12, 13);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(1081, 351);
            this.ewtabcontrol1.TabIndex = 0;
            // 
            // tpSeleccionEmpresas
            // 
            this.tpSeleccionEmpresas.BackColor = System.Drawing.SystemColors.Control;
            this.tpSeleccionEmpresas.Controls.Add(this.ewPanelEmpresasContacts);
            this.tpSeleccionEmpresas.Controls.Add(this.ewPanelTitulo1);
            this.tpSeleccionEmpresas.Location = new System.Drawing.Point(4, 25);
            this.tpSeleccionEmpresas.Name = "tpSeleccionEmpresas";
            this.tpSeleccionEmpresas.Padding = new System.Windows.Forms.Padding(3);
            this.tpSeleccionEmpresas.Size = new System.Drawing.Size(1073, 322);
            this.tpSeleccionEmpresas.TabIndex = 0;
            this.tpSeleccionEmpresas.Text = "Selección de empresas";
            // 
            // ewPanelEmpresasContacts
            // 
            this.ewPanelEmpresasContacts._Panel.AllowDrop = true;
            this.ewPanelEmpresasContacts._Panel.Controls.Add(this.ewgridEmpContacts);
            this.ewPanelEmpresasContacts._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelEmpresasContacts._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelEmpresasContacts._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelEmpresasContacts._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelEmpresasContacts._Panel.Name = "_Panel";
            this.ewPanelEmpresasContacts._Panel.Size = new System.Drawing.Size(1067, 188);
            this.ewPanelEmpresasContacts._Panel.TabIndex = 1;
            this.ewPanelEmpresasContacts._Titulo = "Selección de empresas";
            this.ewPanelEmpresasContacts.AllowDrop = true;
            this.ewPanelEmpresasContacts.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelEmpresasContacts.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelEmpresasContacts.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelEmpresasContacts.Location = new System.Drawing.Point(3, 3);
            this.ewPanelEmpresasContacts.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelEmpresasContacts.Name = "ewPanelEmpresasContacts";
            this.ewPanelEmpresasContacts.Size = new System.Drawing.Size(1067, 188);
            this.ewPanelEmpresasContacts.TabIndex = 2;
            // 
            // ewgridEmpContacts
            // 
            this.ewgridEmpContacts._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEmpContacts._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridEmpContacts._DescripcionOpcional = null;
            this.ewgridEmpContacts._EditMode = false;
            this.ewgridEmpContacts._EsOpcionalConfigUser = false;
            this.ewgridEmpContacts._PermitirConfigUser = false;
            this.ewgridEmpContacts._UsuarioPermiteConfigUser = false;
            this.ewgridEmpContacts.AllowUserToAddRows = false;
            this.ewgridEmpContacts.AllowUserToDeleteRows = false;
            this.ewgridEmpContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridEmpContacts.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEmpContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridEmpContacts.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridEmpContacts.EnableHeadersVisualStyles = false;
            this.ewgridEmpContacts.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridEmpContacts.Location = new System.Drawing.Point(3, 27);
            this.ewgridEmpContacts.Name = "ewgridEmpContacts";
            this.ewgridEmpContacts.RowHeadersVisible = false;
            this.ewgridEmpContacts.Size = new System.Drawing.Size(1061, 158);
            this.ewgridEmpContacts.TabIndex = 0;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.cmbEjercicioContacts);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblEjercicioSincro);
            this.ewPanelTitulo1._Panel.Controls.Add(this.cmbFrecDashboard);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblSincroDashboard);
            this.ewPanelTitulo1._Panel.Controls.Add(this.btnResetSync);
            this.ewPanelTitulo1._Panel.Controls.Add(this.btnSincronizar);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtUltimaSincro);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblUltimaSincro);
            this.ewPanelTitulo1._Panel.Controls.Add(this.cmbFrecuencia);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblSincroCada);
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(1065, 118);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Sincronización";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(3, 191);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1067, 128);
            this.ewPanelTitulo1.TabIndex = 3;
            // 
            // cmbEjercicioContacts
            // 
            this.cmbEjercicioContacts._DescripcionError = "";
            this.cmbEjercicioContacts._DescripcionOpcional = null;
            this.cmbEjercicioContacts._EditMode = false;
            this.cmbEjercicioContacts._ErrorValidation = false;
            this.cmbEjercicioContacts._EsOpcionalConfigUser = false;
            this.cmbEjercicioContacts._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbEjercicioContacts._PermitirConfigUser = true;
            this.cmbEjercicioContacts._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbEjercicioContacts._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbEjercicioContacts._UsuarioPermiteConfigUser = false;
            this.cmbEjercicioContacts.BackColor = System.Drawing.SystemColors.Window;
            this.cmbEjercicioContacts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEjercicioContacts.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbEjercicioContacts.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbEjercicioContacts.FormattingEnabled = true;
            this.cmbEjercicioContacts.Location = new System.Drawing.Point(299, 88);
            this.cmbEjercicioContacts.Name = "cmbEjercicioContacts";
            this.cmbEjercicioContacts.Size = new System.Drawing.Size(121, 24);
            this.cmbEjercicioContacts.TabIndex = 9;
            // 
            // lblEjercicioSincro
            // 
            this.lblEjercicioSincro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEjercicioSincro.AutoSize = true;
            this.lblEjercicioSincro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEjercicioSincro.Location = new System.Drawing.Point(5, 90);
            this.lblEjercicioSincro.Name = "lblEjercicioSincro";
            this.lblEjercicioSincro.Size = new System.Drawing.Size(145, 17);
            this.lblEjercicioSincro.TabIndex = 8;
            this.lblEjercicioSincro.Text = "Ejercicio sincronización:";
            // 
            // cmbFrecDashboard
            // 
            this.cmbFrecDashboard._DescripcionError = "";
            this.cmbFrecDashboard._DescripcionOpcional = null;
            this.cmbFrecDashboard._EditMode = false;
            this.cmbFrecDashboard._ErrorValidation = false;
            this.cmbFrecDashboard._EsOpcionalConfigUser = false;
            this.cmbFrecDashboard._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbFrecDashboard._PermitirConfigUser = true;
            this.cmbFrecDashboard._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbFrecDashboard._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbFrecDashboard._UsuarioPermiteConfigUser = false;
            this.cmbFrecDashboard.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFrecDashboard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFrecDashboard.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbFrecDashboard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbFrecDashboard.FormattingEnabled = true;
            this.cmbFrecDashboard.Location = new System.Drawing.Point(299, 60);
            this.cmbFrecDashboard.Name = "cmbFrecDashboard";
            this.cmbFrecDashboard.Size = new System.Drawing.Size(121, 24);
            this.cmbFrecDashboard.TabIndex = 7;
            // 
            // lblSincroDashboard
            // 
            this.lblSincroDashboard._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSincroDashboard.AutoSize = true;
            this.lblSincroDashboard.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSincroDashboard.Location = new System.Drawing.Point(5, 62);
            this.lblSincroDashboard.Name = "lblSincroDashboard";
            this.lblSincroDashboard.Size = new System.Drawing.Size(247, 17);
            this.lblSincroDashboard.TabIndex = 6;
            this.lblSincroDashboard.Text = "Calcular datos de Sage Dashboard cada:";
            // 
            // btnResetSync
            // 
            this.btnResetSync._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnResetSync._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnResetSync._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnResetSync._Tooltip = "";
            this.btnResetSync.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btnResetSync.Location = new System.Drawing.Point(851, 67);
            this.btnResetSync.Name = "btnResetSync";
            this.btnResetSync.Size = new System.Drawing.Size(163, 32);
            this.btnResetSync.TabIndex = 5;
            this.btnResetSync.Text = "Reiniciar sincronización";
            this.btnResetSync.UseVisualStyleBackColor = true;
            this.btnResetSync.Click += new System.EventHandler(this.btnResetSync_Click);
            // 
            // btnSincronizar
            // 
            this.btnSincronizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnSincronizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnSincronizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnSincronizar._Tooltip = "";
            this.btnSincronizar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btnSincronizar.Location = new System.Drawing.Point(720, 67);
            this.btnSincronizar.Name = "btnSincronizar";
            this.btnSincronizar.Size = new System.Drawing.Size(125, 32);
            this.btnSincronizar.TabIndex = 4;
            this.btnSincronizar.Text = "Sincronizar ahora";
            this.btnSincronizar.UseVisualStyleBackColor = true;
            this.btnSincronizar.Click += new System.EventHandler(this.btnSincronizar_Click);
            // 
            // txtUltimaSincro
            // 
            this.txtUltimaSincro._CanChangeStyle = false;
            this.txtUltimaSincro._DescripcionError = "";
            this.txtUltimaSincro._DescripcionOpcional = null;
            this.txtUltimaSincro._EditMode = false;
            this.txtUltimaSincro._ErrorValidation = false;
            this.txtUltimaSincro._EsOpcionalConfigUser = false;
            this.txtUltimaSincro._NoMostrarTecladoTactil = false;
            this.txtUltimaSincro._PasswordChar = '\0';
            this.txtUltimaSincro._PermitirConfigUser = true;
            this.txtUltimaSincro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtUltimaSincro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtUltimaSincro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtUltimaSincro._SoloNumeros = false;
            this.txtUltimaSincro._Tactil_Teclat_Numeric = false;
            this.txtUltimaSincro._Tooltip = "";
            this.txtUltimaSincro._UsuarioPermiteConfigUser = false;
            this.txtUltimaSincro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtUltimaSincro.Location = new System.Drawing.Point(866, 30);
            this.txtUltimaSincro.Name = "txtUltimaSincro";
            this.txtUltimaSincro.ReadOnly = true;
            this.txtUltimaSincro.Size = new System.Drawing.Size(148, 22);
            this.txtUltimaSincro.TabIndex = 3;
            // 
            // lblUltimaSincro
            // 
            this.lblUltimaSincro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUltimaSincro.AutoSize = true;
            this.lblUltimaSincro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblUltimaSincro.Location = new System.Drawing.Point(726, 32);
            this.lblUltimaSincro.Name = "lblUltimaSincro";
            this.lblUltimaSincro.Size = new System.Drawing.Size(134, 17);
            this.lblUltimaSincro.TabIndex = 2;
            this.lblUltimaSincro.Text = "Última sincronización:";
            // 
            // cmbFrecuencia
            // 
            this.cmbFrecuencia._DescripcionError = "";
            this.cmbFrecuencia._DescripcionOpcional = null;
            this.cmbFrecuencia._EditMode = false;
            this.cmbFrecuencia._ErrorValidation = false;
            this.cmbFrecuencia._EsOpcionalConfigUser = false;
            this.cmbFrecuencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbFrecuencia._PermitirConfigUser = true;
            this.cmbFrecuencia._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbFrecuencia._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbFrecuencia._UsuarioPermiteConfigUser = false;
            this.cmbFrecuencia.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFrecuencia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFrecuencia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbFrecuencia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbFrecuencia.FormattingEnabled = true;
            this.cmbFrecuencia.Location = new System.Drawing.Point(299, 32);
            this.cmbFrecuencia.Name = "cmbFrecuencia";
            this.cmbFrecuencia.Size = new System.Drawing.Size(121, 24);
            this.cmbFrecuencia.TabIndex = 1;
            // 
            // lblSincroCada
            // 
            this.lblSincroCada._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSincroCada.AutoSize = true;
            this.lblSincroCada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSincroCada.Location = new System.Drawing.Point(5, 34);
            this.lblSincroCada.Name = "lblSincroCada";
            this.lblSincroCada.Size = new System.Drawing.Size(211, 17);
            this.lblSincroCada.TabIndex = 0;
            this.lblSincroCada.Text = "Sincronizar datos Sage Apps cada:";
            // 
            // tpConfiguracion
            // 
            this.tpConfiguracion.BackColor = System.Drawing.SystemColors.Control;
            this.tpConfiguracion.Controls.Add(this.ewPanelDashboard);
            this.tpConfiguracion.Location = new System.Drawing.Point(4, 25);
            this.tpConfiguracion.Name = "tpConfiguracion";
            this.tpConfiguracion.Padding = new System.Windows.Forms.Padding(3);
            this.tpConfiguracion.Size = new System.Drawing.Size(1073, 322);
            this.tpConfiguracion.TabIndex = 1;
            this.tpConfiguracion.Text = "Configuración";
            // 
            // ewPanelDashboard
            // 
            this.ewPanelDashboard._Panel.AllowDrop = true;
            this.ewPanelDashboard._Panel.Controls.Add(this.grdPygBal);
            this.ewPanelDashboard._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelDashboard._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDashboard._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDashboard._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelDashboard._Panel.Name = "_Panel";
            this.ewPanelDashboard._Panel.Size = new System.Drawing.Size(1063, 168);
            this.ewPanelDashboard._Panel.TabIndex = 1;
            this.ewPanelDashboard._Titulo = "Sage Dashboard";
            this.ewPanelDashboard.AllowDrop = true;
            this.ewPanelDashboard.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDashboard.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDashboard.Location = new System.Drawing.Point(3, 151);
            this.ewPanelDashboard.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDashboard.Name = "ewPanelDashboard";
            this.ewPanelDashboard.Size = new System.Drawing.Size(1063, 168);
            this.ewPanelDashboard.TabIndex = 6;
            // 
            // grdPygBal
            // 
            this.grdPygBal._BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdPygBal._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.grdPygBal._DescripcionOpcional = null;
            this.grdPygBal._EditMode = false;
            this.grdPygBal._EsOpcionalConfigUser = false;
            this.grdPygBal._PermitirConfigUser = false;
            this.grdPygBal._UsuarioPermiteConfigUser = false;
            this.grdPygBal.AllowDrop = true;
            this.grdPygBal.AllowUserToAddRows = false;
            this.grdPygBal.AllowUserToDeleteRows = false;
            this.grdPygBal.AllowUserToResizeRows = false;
            this.grdPygBal.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdPygBal.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdPygBal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdPygBal.DefaultCellStyle = dataGridViewCellStyle3;
            this.grdPygBal.EnableHeadersVisualStyles = false;
            this.grdPygBal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.grdPygBal.Location = new System.Drawing.Point(9, 32);
            this.grdPygBal.Name = "grdPygBal";
            this.grdPygBal.RowHeadersVisible = false;
            this.grdPygBal.Size = new System.Drawing.Size(995, 110);
            this.grdPygBal.TabIndex = 0;
            // 
            // tpURLs
            // 
            this.tpURLs.BackColor = System.Drawing.SystemColors.Control;
            this.tpURLs.Controls.Add(this.ewpaneltituloURLs);
            this.tpURLs.Location = new System.Drawing.Point(4, 28);
            this.tpURLs.Name = "tpURLs";
            this.tpURLs.Size = new System.Drawing.Size(629, 175);
            this.tpURLs.TabIndex = 6;
            this.tpURLs.Text = "Acceso a";
            // 
            // ewpaneltituloURLs
            // 
            this.ewpaneltituloURLs._Panel.Controls.Add(this.ewlabel2);
            this.ewpaneltituloURLs._Panel.Controls.Add(this.ewlabel1);
            this.ewpaneltituloURLs._Panel.Controls.Add(this.mantegridURLs);
            this.ewpaneltituloURLs._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewpaneltituloURLs._Panel.Name = "_Panel";
            this.ewpaneltituloURLs._Panel.Size = new System.Drawing.Size(1087, 298);
            this.ewpaneltituloURLs._Panel.TabIndex = 1;
            this.ewpaneltituloURLs._Titulo = "Configuración del menú de acceso del escritorio";
            this.ewpaneltituloURLs.AllowDrop = true;
            this.ewpaneltituloURLs.BackColor = System.Drawing.SystemColors.Control;
            this.ewpaneltituloURLs.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpaneltituloURLs.Location = new System.Drawing.Point(3, 0);
            this.ewpaneltituloURLs.Margin = new System.Windows.Forms.Padding(0);
            this.ewpaneltituloURLs.Name = "ewpaneltituloURLs";
            this.ewpaneltituloURLs.Size = new System.Drawing.Size(1089, 298);
            this.ewpaneltituloURLs.TabIndex = 3;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(2, 272);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(512, 17);
            this.ewlabel2.TabIndex = 7;
            this.ewlabel2.Text = "• Todas la opciones incluidas en este apartado serán accesibles por cualquier usuario.";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(2, 256);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(858, 17);
            this.ewlabel1.TabIndex = 6;
            this.ewlabel1.Text = "• En caso de que la opción requiera usuario y contraseña para autentificarse automáticamente se debe indicar en las columnas que correspondan.";
            // 
            // mantegridURLs
            // 
            this.mantegridURLs._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridURLs._Anadir_Text = "Añadir";
            this.mantegridURLs._Anadir_Tooltip = "";
            this.mantegridURLs._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridURLs._Borrar_Text = "Borrar";
            this.mantegridURLs._Borrar_Tooltip = "";
            this.mantegridURLs._CurrentCel = null;
            this.mantegridURLs._Insertar_Text = "Insertar";
            this.mantegridURLs._Insertar_Tooltip = "";
            this.mantegridURLs._InsertarConIntro = true;
            this.mantegridURLs._ManteTRel = null;
            this.mantegridURLs._MostrarBrowMante = false;
            this.mantegridURLs._PrintTitle = null;
            this.mantegridURLs._ReadOnly = false;
            this.mantegridURLs._RecuadroVisible = true;
            this.mantegridURLs._Tactil = false;
            this.mantegridURLs._Texto_Borrar_Registro = "";
            this.mantegridURLs.Location = new System.Drawing.Point(-1, 28);
            this.mantegridURLs.Name = "mantegridURLs";
            this.mantegridURLs.Size = new System.Drawing.Size(1087, 240);
            this.mantegridURLs.TabIndex = 5;
            // 
            // tpNuevoEjer
            // 
            this.tpNuevoEjer.BackColor = System.Drawing.SystemColors.Control;
            this.tpNuevoEjer.Controls.Add(this.tbcNuevoEjercicio);
            this.tpNuevoEjer.Location = new System.Drawing.Point(4, 28);
            this.tpNuevoEjer.Name = "tpNuevoEjer";
            this.tpNuevoEjer.Size = new System.Drawing.Size(629, 175);
            this.tpNuevoEjer.TabIndex = 7;
            this.tpNuevoEjer.Text = "Nuevo ejercicio";
            // 
            // tbcNuevoEjercicio
            // 
            this.tbcNuevoEjercicio._NavegacionTeclasEspeciales = false;
            this.tbcNuevoEjercicio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.tbcNuevoEjercicio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.tbcNuevoEjercicio.Controls.Add(this.tbpNuevoEjercicioGeneral);
            this.tbcNuevoEjercicio.Controls.Add(this.tbpNuevoEjercicioContadores);
            this.tbcNuevoEjercicio.Controls.Add(this.tbpNuevoEjercicioTraspasoDatos);
            this.tbcNuevoEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tbcNuevoEjercicio.Location = new System.Drawing.Point(0, 0);
            this.tbcNuevoEjercicio.Name = "tbcNuevoEjercicio";
            this.tbcNuevoEjercicio.SelectedIndex = 0;
            this.tbcNuevoEjercicio.Size = new System.Drawing.Size(1525, 364);
            this.tbcNuevoEjercicio.TabIndex = 8;
            // 
            // tbpNuevoEjercicioGeneral
            // 
            this.tbpNuevoEjercicioGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tbpNuevoEjercicioGeneral.Controls.Add(this.grupoEmpNuevoEjer);
            this.tbpNuevoEjercicioGeneral.Location = new System.Drawing.Point(4, 25);
            this.tbpNuevoEjercicioGeneral.Name = "tbpNuevoEjercicioGeneral";
            this.tbpNuevoEjercicioGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tbpNuevoEjercicioGeneral.Size = new System.Drawing.Size(1517, 335);
            this.tbpNuevoEjercicioGeneral.TabIndex = 0;
            this.tbpNuevoEjercicioGeneral.Text = "General";
            // 
            // grupoEmpNuevoEjer
            // 
            this.grupoEmpNuevoEjer._ewMante = null;
            this.grupoEmpNuevoEjer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grupoEmpNuevoEjer.Location = new System.Drawing.Point(4, 0);
            this.grupoEmpNuevoEjer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grupoEmpNuevoEjer.Name = "grupoEmpNuevoEjer";
            this.grupoEmpNuevoEjer.Size = new System.Drawing.Size(1085, 331);
            this.grupoEmpNuevoEjer.TabIndex = 7;
            // 
            // tbpNuevoEjercicioContadores
            // 
            this.tbpNuevoEjercicioContadores.BackColor = System.Drawing.SystemColors.Control;
            this.tbpNuevoEjercicioContadores.Controls.Add(this.grupoEmpContadores);
            this.tbpNuevoEjercicioContadores.Location = new System.Drawing.Point(4, 25);
            this.tbpNuevoEjercicioContadores.Name = "tbpNuevoEjercicioContadores";
            this.tbpNuevoEjercicioContadores.Padding = new System.Windows.Forms.Padding(3);
            this.tbpNuevoEjercicioContadores.Size = new System.Drawing.Size(1517, 335);
            this.tbpNuevoEjercicioContadores.TabIndex = 1;
            this.tbpNuevoEjercicioContadores.Text = "Contadores";
            // 
            // grupoEmpContadores
            // 
            this.grupoEmpContadores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grupoEmpContadores.Location = new System.Drawing.Point(3, 3);
            this.grupoEmpContadores.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grupoEmpContadores.Name = "grupoEmpContadores";
            this.grupoEmpContadores.Size = new System.Drawing.Size(1511, 329);
            this.grupoEmpContadores.TabIndex = 0;
            // 
            // tbpNuevoEjercicioTraspasoDatos
            // 
            this.tbpNuevoEjercicioTraspasoDatos.BackColor = System.Drawing.SystemColors.Control;
            this.tbpNuevoEjercicioTraspasoDatos.Controls.Add(this.grupoEmpTraspasoDatos);
            this.tbpNuevoEjercicioTraspasoDatos.Location = new System.Drawing.Point(4, 25);
            this.tbpNuevoEjercicioTraspasoDatos.Name = "tbpNuevoEjercicioTraspasoDatos";
            this.tbpNuevoEjercicioTraspasoDatos.Size = new System.Drawing.Size(1517, 335);
            this.tbpNuevoEjercicioTraspasoDatos.TabIndex = 2;
            this.tbpNuevoEjercicioTraspasoDatos.Text = "Traspaso de datos";
            // 
            // grupoEmpTraspasoDatos
            // 
            this.grupoEmpTraspasoDatos.Location = new System.Drawing.Point(3, 3);
            this.grupoEmpTraspasoDatos.Name = "grupoEmpTraspasoDatos";
            this.grupoEmpTraspasoDatos.Size = new System.Drawing.Size(1079, 335);
            this.grupoEmpTraspasoDatos.TabIndex = 0;
            // 
            // frmGruposEmp
            // 
            this._Pantalla = "OPERARIO";
            this._TituloCabecera = "Grupos de empresa";
            this._TituloMenu = "Grupo de empresa";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1101, 623);
            this.Name = "frmGruposEmp";
            this.Text = "Mantenimiento grupos de empresa";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmGruposEmp_FormClosed);
            this.Shown += new System.EventHandler(this.frmGruposEmp_Shown);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).EndInit();
            this.tpOffice365.ResumeLayout(false);
            this.ewtabcontrolMicrosoft.ResumeLayout(false);
            this.tpCopias.ResumeLayout(false);
            this.panelCopias._Panel.ResumeLayout(false);
            this.panelCopias.ResumeLayout(false);
            this.tpSageContacts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPegg)).EndInit();
            this.ewtabcontrol1.ResumeLayout(false);
            this.tpSeleccionEmpresas.ResumeLayout(false);
            this.ewPanelEmpresasContacts._Panel.ResumeLayout(false);
            this.ewPanelEmpresasContacts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEmpContacts)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.tpConfiguracion.ResumeLayout(false);
            this.ewPanelDashboard._Panel.ResumeLayout(false);
            this.ewPanelDashboard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPygBal)).EndInit();
            this.tpURLs.ResumeLayout(false);
            this.ewpaneltituloURLs._Panel.ResumeLayout(false);
            this.ewpaneltituloURLs._Panel.PerformLayout();
            this.ewpaneltituloURLs.ResumeLayout(false);
            this.tpNuevoEjer.ResumeLayout(false);
            this.tbcNuevoEjercicio.ResumeLayout(false);
            this.tbpNuevoEjercicioGeneral.ResumeLayout(false);
            this.tbpNuevoEjercicioContadores.ResumeLayout(false);
            this.tbpNuevoEjercicioTraspasoDatos.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
