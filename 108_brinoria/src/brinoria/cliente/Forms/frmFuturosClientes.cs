/*
 * Runs the maintenance screen for prospective customers. Its data is a FuturoCliente held in the
 * inherited _ewMante field, which every override and handler here reads or writes. FormMante's
 * hooks are overridden to bind each control to a property of that object, lock the controls
 * outside editing states, cap text lengths and add two context-menu items. The form opens fully
 * transparent and a timer reveals it once it is visible. When the access level is not Completo,
 * the code-field handlers block the creation of new records. Postal-code events copy town and
 * province into the object, and a menu action converts the prospect into a Cliente and opens it in
 * customer maintenance.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.objetos;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.cliente.Forms
{
    public class frmFuturosClientes : FormMante
    {
        private ewlabel ewlabel4;

        private txtCodPos txtCodPos;

        private ewtextbox txtDireccion;

        private ewlabel ewlabel3;

        private ewtextbox txtFAX;

        private ewlabel ewlabel10;

        private ewTxtCIF txtDNI;

        private ewlabel ewlabel11;

        private ewtextbox txtTelefono;

        private ewlabel ewlabel9;

        private ewlabel ewlabel7;

        private txtPaises txtPaises;

        private ewtextbox txtProvincia;

        private ewlabel ewlabel6;

        private ewtextbox txtPoblacion;

        private ewlabel ewlabel5;

        private OpenFileDialog openFileDialog;

        private ewlabel ewlabel15;

        private ewlabel lblEmail;

        private txtTarifa txtTarifa;

        private ewlabel ewlabel1;

        private txtEmail txtEmail;

        private txtWeb txtWebLinkedin;

        private txtWeb txtWebFacebook;

        private txtWeb txtWebTwitter;

        private ewlabel ewlabel12;

        private ewlabel ewlabel8;

        private ewlabel ewlabel2;

        private ewlabel ewlabel16;

        private ewlabel ewlabel14;

        private txtActividad txtActividad;

        private txtRuta txtRuta;

        private ewlabel ewlabel13;

        private txtIdioma txtIdioma;

        private ewlabel ewlabel17;

        private txtWeb txtWebHttp;

        private ewtextbox txtMobil;

        private ewlabel ewlabel18;

        private ewtextbox txtContacto;

        private ewlabel ewlabel20;

        private txtVendedor txtVendedor;

        private ewlabel ewlabel19;

        private ewtextbox txtCargo;

        private ewlabel ewlabel21;

        private ewpanel ewpanelEmail;

        private ewpanel ewpanelLinkedin;

        private ewpanel ewpanelFacebook;

        private ewpanel ewpanelTwitter;

        private ewpanel ewpanelWeb;

        private TabPage tpObservaciones;

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;

        private ewpanel ewpanel1;

        private ewtextbox txtObservaciones;

        private TabPage tpModulos;

        /// <summary>
        /// Created in OnLoad, started in OnShown, and stopped by its own Tick handler once the form
        /// is visible.
        /// </summary>
        private Timer _oTimerCargaPantalla;

        private IContainer components;

        //
        // Constructor
        //
        public frmFuturosClientes()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, and _Binding binds every data field to this
            // object, so it must be set before the base class binds.
            this._ewMante = new FuturoCliente();

            //Eventos
            if (!this.DesignMode)
            {
                // Attached only at run time, so the designer never runs the code-field checks.
                this.ewtextboxCodigo.KeyPress += new KeyPressEventHandler(this.ewtextboxCodigo_KeyPress);
                this.ewtextboxCodigo.Validating += new CancelEventHandler(this.ewtextboxCodigo_Validating);
            }
        }

        /// <summary>
        /// Works on the caller's FuturoCliente instead of creating a new one.
        /// </summary>
        public frmFuturosClientes(FuturoCliente toObjeto)
        { //Constructor
            InitializeComponent();

            this._ewMante = toObjeto;

            //Eventos
            if (!this.DesignMode)
            {
                this.ewtextboxCodigo.KeyPress += new KeyPressEventHandler(this.ewtextboxCodigo_KeyPress);
                this.ewtextboxCodigo.Validating += new CancelEventHandler(this.ewtextboxCodigo_Validating);
            }
        }

        //Sobreescribir OnLoad y OnShow
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //Oculta la ventana
            if (!this.DesignMode)
            {
                // Keeps the form invisible while it loads; timerCargaPantalla_Tick raises the
                // opacity again.
                this.Opacity = 0;
                this._oTimerCargaPantalla = new Timer();
                this._oTimerCargaPantalla.Enabled = false;
            }
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            // The reveal timer is started only outside design mode and only when
            // EW_GLOBAL._EdicionPerfiles is false.
            if (!this.DesignMode && !(EW_GLOBAL._EdicionPerfiles))
            {
                //Si nose utiliza para edición de perfiles activa el timer
                this._oTimerCargaPantalla.Enabled = true;
                // Uses the shortest interval, so the first tick comes as soon as the message loop
                // is idle after the form is shown.
                this._oTimerCargaPantalla.Interval = 1;
                this._oTimerCargaPantalla.Tick += new EventHandler(this.timerCargaPantalla_Tick);
            }
        }

        protected override void _PrepararImagenesOpciones()
        {
            // Keys are tab page names and must match the Name given to each TabPage in
            // InitializeComponent.
            this._ImagenesOpciones.Add("tpGeneral", Resources.general);
            // By name: FormMante's constructor calls this before the pages are created.
            this._ImagenesOpciones.Add("tpObservaciones", Resources.observa_24x24);
            this._ImagenesOpciones.Add("tpModulos", Resources.add_ons);

            base._PrepararImagenesOpciones();
        }

        /// <summary>
        /// Each control's bindings are cleared before Add because binding the same control property
        /// twice throws, so this method can run more than once.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            //Binding
            this.txtDireccion.DataBindings.Clear(); this.txtDireccion.DataBindings.Add("Text", this._ewMante, "_Direccion");
            // Lookup controls bind their _Codigo property and plain text boxes bind Text.
            this.txtCodPos.DataBindings.Clear(); this.txtCodPos.DataBindings.Add("_Codigo", this._ewMante, "_CodPost");
            this.txtPoblacion.DataBindings.Clear(); this.txtPoblacion.DataBindings.Add("Text", this._ewMante, "_Poblacion");
            this.txtProvincia.DataBindings.Clear(); this.txtProvincia.DataBindings.Add("Text", this._ewMante, "_Provincia");
            this.txtTelefono.DataBindings.Clear(); this.txtTelefono.DataBindings.Add("Text", this._ewMante, "_Telefono");
            this.txtFAX.DataBindings.Clear(); this.txtFAX.DataBindings.Add("Text", this._ewMante, "_Fax");
            this.txtDNI.DataBindings.Clear(); this.txtDNI.DataBindings.Add("Text", this._ewMante, "_CIF");
            this.txtPaises.DataBindings.Clear(); this.txtPaises.DataBindings.Add("_Codigo", this._ewMante, "_Pais");
            // The email and web controls bind their _Web property with formatting enabled.
            this.txtEmail.DataBindings.Clear(); this.txtEmail.DataBindings.Add("_Web", this._ewMante, "_Email", true);
            this.txtTarifa.DataBindings.Clear(); this.txtTarifa.DataBindings.Add("_Codigo", this._ewMante, "_TarifaVenta");
            this.txtWebTwitter.DataBindings.Clear(); this.txtWebTwitter.DataBindings.Add("_Web", this._ewMante, "_Twitter", true);
            this.txtWebFacebook.DataBindings.Clear(); this.txtWebFacebook.DataBindings.Add("_Web", this._ewMante, "_Facebook", true);
            this.txtWebLinkedin.DataBindings.Clear(); this.txtWebLinkedin.DataBindings.Add("_Web", this._ewMante, "_Linkedin", true);
            this.txtMobil.DataBindings.Clear(); this.txtMobil.DataBindings.Add("Text", this._ewMante, "_Mobil");
            this.txtContacto.DataBindings.Clear(); this.txtContacto.DataBindings.Add("Text", this._ewMante, "_Contacto");
            this.txtCargo.DataBindings.Clear(); this.txtCargo.DataBindings.Add("Text", this._ewMante, "_Cargo");
            this.txtWebHttp.DataBindings.Clear(); this.txtWebHttp.DataBindings.Add("_Web", this._ewMante, "_Http", true);
            this.txtActividad.DataBindings.Clear(); this.txtActividad.DataBindings.Add("_Codigo", this._ewMante, "_Actividad");
            this.txtRuta.DataBindings.Clear(); this.txtRuta.DataBindings.Add("_Codigo", this._ewMante, "_Ruta");
            this.txtVendedor.DataBindings.Clear(); this.txtVendedor.DataBindings.Add("_Codigo", this._ewMante, "_Vendedor");
            this.txtIdioma.DataBindings.Clear(); this.txtIdioma.DataBindings.Add("_Codigo", this._ewMante, "_Idioma");
            this.txtObservaciones.DataBindings.Clear(); this.txtObservaciones.DataBindings.Add("Text", this._ewMante, "_Observaciones");

            this.bindingSelectedTabAddons();
        }

        protected override void _Revisar_MaxLength_txtboxes()
        {
            base._Revisar_MaxLength_txtboxes();

            // The observations limit comes from the FuturoCliente field metadata under
            // "NOCOMUOBS". The name limit is fixed at 120 and replaces whatever the base set,
            // because the base runs first.
            this.txtObservaciones.MaxLength = _ewMante._GetMaxLength("NOCOMUOBS");
            this.ewtextboxNombre.MaxLength = 120;
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            //Si no se esta trabajando con un registro (vacio,cargando...) bloquear controles.
            Boolean tlBloquear = false;
            // States not listed here, such as EsperandoCodigo, leave tlBloquear false, so the
            // controls stay editable.
            switch (this._ewMante._Estado)
            {
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
                    tlBloquear = false;
                    break;

                case brinoria.ewbase.ewMante._EstadosMantenimiento.SinRegistro:
                case brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
                    tlBloquear = true;
                    break;
            }

            //Bloquear/Desbloquear
            this.txtDireccion.ReadOnly = tlBloquear;
            // Lookup controls expose _ReadOnly, while plain text boxes use the standard ReadOnly.
            this.txtCodPos._ReadOnly = tlBloquear;
            this.txtPoblacion.ReadOnly = tlBloquear;
            this.txtProvincia.ReadOnly = tlBloquear;
            this.txtTelefono.ReadOnly = tlBloquear;
            this.txtFAX.ReadOnly = tlBloquear;
            this.txtDNI.ReadOnly = tlBloquear;
            this.txtPaises._ReadOnly = tlBloquear;
            this.txtEmail._ReadOnly = tlBloquear;
            this.txtTarifa._ReadOnly = tlBloquear;
            this.txtWebTwitter._ReadOnly = tlBloquear;
            this.txtWebFacebook._ReadOnly = tlBloquear;
            this.txtWebLinkedin._ReadOnly = tlBloquear;
            this.txtMobil.ReadOnly = tlBloquear;
            this.txtContacto.ReadOnly = tlBloquear;
            this.txtCargo.ReadOnly = tlBloquear;
            this.txtWebHttp._ReadOnly = tlBloquear;
            this.txtActividad._ReadOnly = tlBloquear;
            this.txtRuta._ReadOnly = tlBloquear;
            this.txtVendedor._ReadOnly = tlBloquear;
            this.txtIdioma._ReadOnly = tlBloquear;
            this.txtObservaciones.ReadOnly = tlBloquear;

            // The add-ons tab follows the same lock flag as the general fields.
            this.bloquearControlesTabControlAddons(tlBloquear);
        }

        protected override void _MenuOpcProc()
        {
            int liIndex = 0;

            //Convertir a cliente
            liIndex = this._MenuContext_OpcProc.Items.IndexOfKey("convertircliente");
            // IndexOfKey returns -1 when _PrepararMenu has not added the item, and then the item
            // is left alone.
            if (liIndex != -1)
            {
                // Conversion is disabled while editing, while entering a new record, with no
                // record, or when the object is read-only. It is enabled in any other state, for
                // example while a saved record is shown.
                if (this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro ||
                   this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo ||
                   this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.SinRegistro ||
                   this._ewMante._ReadOnly)
                {
                    this._MenuContext_OpcProc.Items[liIndex].Enabled = false;
                }
                else
                {
                    this._MenuContext_OpcProc.Items[liIndex].Enabled = true;
                }
            }
            base._MenuOpcProc();
        }

        /// <summary>
        /// Appends two items whose Names are the keys that _MenuOpcProc looks up. Items.Count - 1
        /// addresses the item just added.
        /// </summary>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            //Exportar Observaciones a Word
            toMenuStrip.Items.Add("Exportar observaciones a Word");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "exportarword";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(this._Menu_ExportarWord_Click);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;

            //Convertir Cliente
            toMenuStrip.Items.Add("Convertir a cliente");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "convertircliente";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(this._Menu_Convertir_a_Cliente_Click);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
        }

        /// <summary>
        /// Returns true unconditionally and adds no prospect-specific condition to deletion;
        /// _Eliminar_After below does nothing.
        /// </summary>
        protected override bool _Eliminar_Before()
        {
            return true;
        }

        protected override void _Eliminar_After(Boolean tlBorradoRegistro)
        {
        }

        private void timerCargaPantalla_Tick(object sender, EventArgs e)
        {
            // While the form is not yet visible the timer keeps ticking; the first tick that finds
            // it visible stops the timer and shows the form.
            if (this.Visible == true)
            {
                Timer timerCargaPantalla = (Timer)sender;
                timerCargaPantalla.Enabled = false;
                this.Opacity = 100;
                this.BringToFront();
            }
        }

        /// <summary>
        /// An empty code passes. With restricted access, a code that does not exist yet would start
        /// a new record, so it is refused. For example, typing "123" when no such prospect exists
        /// shows the message, clears the box, sets the state back to EsperandoCodigo and cancels,
        /// which keeps the focus in the code box.
        /// </summary>
        private void ewtextboxCodigo_Validating(object sender, CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(this.ewtextboxCodigo.Text))
            {
                return;
            }

            if (this._NivelAcceso != _TiposAccesosPantalla.Completo)
            {
                // A separate instance used only for the existence check, so _ewMante is not
                // touched.
                FuturoCliente frmFuturoCliente = new FuturoCliente();
                frmFuturoCliente._Codigo = this.ewtextboxCodigo.Text;

                if (!frmFuturoCliente._Existe_Registro())
                {
                    this._MessageBox("Acceso de sólo lectura a la pantalla. No se permite crear registros nuevos.",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1,
                        System.Windows.Forms.DialogResult.None);

                    this.ewtextboxCodigo.Text = "";
                    this._ewMante._Estado = ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void frmFuturosClientes_Load(object sender, EventArgs e)
        {
            // Replaces the design-time condition "empresa = ''" with one built from the wc_empresa
            // global, so the language browser is filtered by the current company.
            this.txtIdioma._Browser_Condicion = "empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
        }

        private void txtCodPos__Browser_Click_After(Boolean tlAceptar)
        {
            // When the browser is cancelled nothing changes. On accept, the code comes from the
            // "CODIGO" entry, and only the visible town and province boxes are filled, each in
            // both the control and _ewMante.
            if (tlAceptar == true)
            {
                this.txtCodPos._Codigo = this.txtCodPos._CodigosDiccionario["CODIGO"].ToString();

                //Visibles
                if (txtPoblacion.Visible)
                {
                    this.txtPoblacion.Text = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                    this._ewMante._Campo("POBLACION", this.txtPoblacion.Text);
                }
                if (txtProvincia.Visible)
                {
                    this.txtProvincia.Text = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                    this._ewMante._Campo("PROVINCIA", this.txtProvincia.Text);
                }
            }
        }

        /// <summary>
        /// Skips the update while a loaded record is being shown, so loading does not overwrite the
        /// stored town and province.
        /// </summary>
        private void txtCodPos__Codigo_Cambiado()
        {
            //En caso de cargar recordset, no realizar ningún actualización.
            if (this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro ||
                this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                return;
            }

            // Loads the postal code row. Town and province are written through _Campo only when it
            // exists, and no control is refreshed here, unlike
            // txtCodPos__CodigoDiccionario_Establecido.
            CPostal oCp = new CPostal(this.txtCodPos._Codigo);
            oCp._Load();
            if (oCp._Existe_Registro())
            {
                //Negocio
                this._ewMante._Campo("POBLACION", oCp._Poblacion);
                this._ewMante._Campo("PROVINCIA", oCp._Provincia);
            }

        }

        /// <summary>
        /// Only Enter (char 13) on an empty code matters. With restricted access it shows the
        /// read-only message and stops. Otherwise it asks the FuturoCliente for a new number. Other
        /// keys pass through unchanged.
        /// </summary>
        void ewtextboxCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            ewtextbox lewTxt = (ewtextbox)sender;
            //Comprobar existencia
            if (e.KeyChar == (char)13 && String.IsNullOrWhiteSpace(lewTxt.Text) && this._NivelAcceso != _TiposAccesosPantalla.Completo)
            {
                this._MessageBox("Acceso de sólo lectura a la pantalla. No se permite crear registros nuevos.",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.DialogResult.None);
                return;
            }
            if (e.KeyChar == (char)13 && String.IsNullOrWhiteSpace(((ewtextbox)sender).Text))
            {
                //Obtener número
                ((FuturoCliente)this._ewMante)._Obtener_Numero();
            }
        }

        private void _Menu_ExportarWord_Click(object sender, EventArgs e)
        {
            // Exports the trimmed observations held by the object, not the text box contents.
            FUNCTIONS.ExportarTextoAWord(((FuturoCliente)this._ewMante)._Observaciones.Trim());
        }

        private void _Menu_Convertir_a_Cliente_Click(object sender, EventArgs e)
        {
            // Code and name come from the header text boxes, falling back to the values stored in
            // _ewMante when a box is blank. Both must end up non-blank before conversion is
            // attempted.
            string lcCodigo = this.ewtextboxCodigo.Text;
            if (string.IsNullOrWhiteSpace(lcCodigo))
            {
                lcCodigo = this._ewMante._Codigo;
            }

            string lcNombre = this.ewtextboxNombre.Text;
            if (string.IsNullOrWhiteSpace(lcNombre))
            {
                lcNombre = this._ewMante._Nombre;
            }

            if (string.IsNullOrWhiteSpace(lcCodigo))
            {
                FUNCTIONS._MessageBox("Debe situarse en un cliente potencial para poder convertirlo a cliente.",
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    this);

                return;
            }

            if (string.IsNullOrWhiteSpace(lcNombre))
            {
                FUNCTIONS._MessageBox("Debe introducir un nombre al cliente potencial para poder convertirlo a cliente.",
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    this);
                return;
            }

            // When the conversion returns null nothing more happens here.
            Cliente liCliente = ((FuturoCliente)this._ewMante)._Convertir_a_Cliente();
            if (liCliente != null)
            {
                // Puts the screen back into code-entry state and starts a new blank entry, so the
                // converted prospect is no longer shown.
                this._ewMante._Estado = ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
                _Nuevo();

                Refresh();

                // Customer maintenance is opened through its launcher button rather than by
                // building that form here.
                var btManteClientes = new btManteClientes();
                // Customers flagged _Torbetro are opened by their _ClienteERP code and all others by
                // their own code. The customer maintenance button then loads that code as if it
                // had been clicked.
                if (liCliente._Torbetro)
                {
                    btManteClientes._Codigo = liCliente._ClienteERP;
                }
                else
                {
                    btManteClientes._Codigo = liCliente._Codigo;
                }

                //Llamar a una rutina que haga lo mismo que el click en el botón para cargar los datos.
                btManteClientes.PerformClick();
            }
        }

        /// <summary>
        /// Uses the same loading guard as txtCodPos__Codigo_Cambiado.
        /// </summary>
        private void txtCodPos__CodigoDiccionario_Establecido()
        {
            //En caso de cargar recordset, no realizar ningún actualización.
            if (this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro ||
                this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                return;
            }

            // TrimEnd strips padding from the dictionary values, so "MADRID   " is stored as
            // "MADRID".
            this._ewMante._Campo("POBLACION", txtCodPos._CodigosDiccionario["POBLACION"].ToString().TrimEnd());
            this._ewMante._Campo("PROVINCIA", txtCodPos._CodigosDiccionario["PROVINCIA"].ToString().TrimEnd());

            // _Campo changes only the object, so the two bound controls re-read their values to
            // show them.
            this.ActualizarControlVisualConValorDeNegocio(txtPoblacion);
            this.ActualizarControlVisualConValorDeNegocio(txtProvincia);
        }

        /// <summary>
        /// ReadValue on the first binding reloads the control property from _ewMante. Controls with
        /// no binding are ignored. txtPoblacion and txtProvincia each get exactly one Text binding
        /// in _Binding.
        /// </summary>
        private void ActualizarControlVisualConValorDeNegocio(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
            {
                toControl.DataBindings[0].ReadValue();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when it exists, then lets the base release the
            // rest.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the new controls and suspends layout on both the inherited containers and the new
        /// ones while they are configured. It adds the Observaciones and Add-ons tabs. Each
        /// SetChildIndex(x, 0) moves x to the front, so the calls for tpModulos, tpObservaciones
        /// and tpGeneral leave the order General, Observaciones, Add-ons. The Twitter, Facebook and
        /// Linkedin boxes and labels start hidden, the postal-code events are wired here, and the
        /// screen key is set to "AGENDA".
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFuturosClientes));
            txtDireccion = new ewtextbox();
            ewlabel3 = new ewlabel();
            ewlabel4 = new ewlabel();
            txtPoblacion = new ewtextbox();
            ewlabel5 = new ewlabel();
            txtProvincia = new ewtextbox();
            ewlabel6 = new ewlabel();
            ewlabel7 = new ewlabel();
            txtTelefono = new ewtextbox();
            ewlabel9 = new ewlabel();
            txtFAX = new ewtextbox();
            ewlabel10 = new ewlabel();
            ewlabel11 = new ewlabel();
            openFileDialog = new OpenFileDialog();
            ewlabel15 = new ewlabel();
            lblEmail = new ewlabel();
            ewlabel1 = new ewlabel();
            ewlabel2 = new ewlabel();
            ewlabel8 = new ewlabel();
            ewlabel12 = new ewlabel();
            ewlabel13 = new ewlabel();
            ewlabel14 = new ewlabel();
            ewlabel16 = new ewlabel();
            ewlabel17 = new ewlabel();
            txtMobil = new ewtextbox();
            ewlabel18 = new ewlabel();
            ewlabel19 = new ewlabel();
            txtContacto = new ewtextbox();
            ewlabel20 = new ewlabel();
            txtCargo = new ewtextbox();
            ewlabel21 = new ewlabel();
            ewpanelEmail = new ewpanel();
            txtEmail = new txtEmail();
            ewpanelWeb = new ewpanel();
            txtWebHttp = new txtWeb();
            ewpanelTwitter = new ewpanel();
            txtWebTwitter = new txtWeb();
            ewpanelFacebook = new ewpanel();
            txtWebFacebook = new txtWeb();
            ewpanelLinkedin = new ewpanel();
            txtWebLinkedin = new txtWeb();
            this.tpObservaciones = new TabPage();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new ewpanel();
            this.txtObservaciones = new ewtextbox();
            txtVendedor = new txtVendedor();
            txtActividad = new txtActividad();
            txtRuta = new txtRuta();
            txtIdioma = new txtIdioma();
            txtTarifa = new txtTarifa();
            txtDNI = new ewTxtCIF();
            txtPaises = new txtPaises();
            txtCodPos = new txtCodPos();
            this.tpModulos = new TabPage();
            ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            _oToolStripContainer.SuspendLayout();
            ewPanelTituloLineaDetalles.SuspendLayout();
            ((ISupportInitialize)(_oErrorProvider)).BeginInit();
            ewpanelEmail.SuspendLayout();
            ewpanelWeb.SuspendLayout();
            ewpanelTwitter.SuspendLayout();
            ewpanelFacebook.SuspendLayout();
            ewpanelLinkedin.SuspendLayout();
            this.tpObservaciones.SuspendLayout();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            SuspendLayout();
            _btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            _btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            _btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            _btBrowser._UsarExtensiones = eUsarExtensionesBrowser.Default;
            _btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            ewtextboxNombre.Size = new Size(520, 24);
            ewtextboxNombre.TabIndex = 3;
            // 
            // ewtextboxCodigo
            // 
            ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            ewlabelNombre.TabIndex = 2;
            // 
            // ewtcCodigoNombre
            // 
            ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            // 
            // ewtcPaginas
            // 
            ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewtcPaginas.Controls.Add(this.tpObservaciones);
            ewtcPaginas.Controls.Add(this.tpModulos);
            ewtcPaginas.Size = new Size(637, 423);
            ewtcPaginas.Controls.SetChildIndex(this.tpModulos, 0);
            ewtcPaginas.Controls.SetChildIndex(this.tpObservaciones, 0);
            ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(ewpanelLinkedin);
            this.tpGeneral.Controls.Add(ewpanelFacebook);
            this.tpGeneral.Controls.Add(ewpanelTwitter);
            this.tpGeneral.Controls.Add(ewpanelWeb);
            this.tpGeneral.Controls.Add(ewpanelEmail);
            this.tpGeneral.Controls.Add(txtCargo);
            this.tpGeneral.Controls.Add(ewlabel21);
            this.tpGeneral.Controls.Add(txtContacto);
            this.tpGeneral.Controls.Add(ewlabel20);
            this.tpGeneral.Controls.Add(txtVendedor);
            this.tpGeneral.Controls.Add(ewlabel19);
            this.tpGeneral.Controls.Add(txtMobil);
            this.tpGeneral.Controls.Add(ewlabel18);
            this.tpGeneral.Controls.Add(ewlabel17);
            this.tpGeneral.Controls.Add(ewlabel16);
            this.tpGeneral.Controls.Add(ewlabel14);
            this.tpGeneral.Controls.Add(txtActividad);
            this.tpGeneral.Controls.Add(txtRuta);
            this.tpGeneral.Controls.Add(ewlabel13);
            this.tpGeneral.Controls.Add(txtIdioma);
            this.tpGeneral.Controls.Add(ewlabel12);
            this.tpGeneral.Controls.Add(ewlabel8);
            this.tpGeneral.Controls.Add(ewlabel2);
            this.tpGeneral.Controls.Add(txtTarifa);
            this.tpGeneral.Controls.Add(ewlabel1);
            this.tpGeneral.Controls.Add(lblEmail);
            this.tpGeneral.Controls.Add(txtFAX);
            this.tpGeneral.Controls.Add(ewlabel10);
            this.tpGeneral.Controls.Add(txtDNI);
            this.tpGeneral.Controls.Add(ewlabel11);
            this.tpGeneral.Controls.Add(txtTelefono);
            this.tpGeneral.Controls.Add(ewlabel9);
            this.tpGeneral.Controls.Add(ewlabel7);
            this.tpGeneral.Controls.Add(txtPaises);
            this.tpGeneral.Controls.Add(ewlabel6);
            this.tpGeneral.Controls.Add(ewlabel5);
            this.tpGeneral.Controls.Add(ewlabel4);
            this.tpGeneral.Controls.Add(txtCodPos);
            this.tpGeneral.Controls.Add(txtDireccion);
            this.tpGeneral.Controls.Add(ewlabel3);
            this.tpGeneral.Controls.Add(txtProvincia);
            this.tpGeneral.Controls.Add(txtPoblacion);
            this.tpGeneral.Size = new Size(629, 391);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            _oToolStripContainer.ContentPanel.Size = new Size(637, 595);
            _oToolStripContainer.Size = new Size(637, 620);
            _oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            ewPanelTituloLineaDetalles._Panel.Size = new Size(626, 17);
            ewPanelTituloLineaDetalles.Size = new Size(626, 17);
            // 
            // txtDireccion
            // 
            this.txtDireccion._CanChangeStyle = false;
            this.txtDireccion._DescripcionError = "";
            this.txtDireccion._DescripcionOpcional = null;
            this.txtDireccion._EditMode = false;
            this.txtDireccion._ErrorValidation = false;
            this.txtDireccion._EsOpcionalConfigUser = false;
            this.txtDireccion._NoMostrarTecladoTactil = false;
            this.txtDireccion._PasswordChar = '\0';
            this.txtDireccion._PermitirConfigUser = true;
            this.txtDireccion._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtDireccion._SoloNumeros = false;
            this.txtDireccion._Tactil_Teclat_Numeric = false;
            this.txtDireccion._Tooltip = "";
            this.txtDireccion._UsuarioPermiteConfigUser = false;
            this.txtDireccion.Font = new Font("Segoe UI", 9.5F);
            this.txtDireccion.Location = new Point(92, 47);
            this.txtDireccion.MaxLength = 50;
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Size = new Size(529, 24);
            this.txtDireccion.TabIndex = 3;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new Point(12, 50);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new Size(65, 17);
            this.ewlabel3.TabIndex = 2;
            this.ewlabel3.Text = "Dirección:";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new Point(12, 84);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new Size(61, 17);
            this.ewlabel4.TabIndex = 4;
            this.ewlabel4.Text = "C. Postal:";
            // 
            // txtPoblacion
            // 
            this.txtPoblacion._CanChangeStyle = false;
            this.txtPoblacion._DescripcionError = "";
            this.txtPoblacion._DescripcionOpcional = null;
            this.txtPoblacion._EditMode = false;
            this.txtPoblacion._ErrorValidation = false;
            this.txtPoblacion._EsOpcionalConfigUser = false;
            this.txtPoblacion._NoMostrarTecladoTactil = false;
            this.txtPoblacion._PasswordChar = '\0';
            this.txtPoblacion._PermitirConfigUser = true;
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtPoblacion._SoloNumeros = false;
            this.txtPoblacion._Tactil_Teclat_Numeric = false;
            this.txtPoblacion._Tooltip = "";
            this.txtPoblacion._UsuarioPermiteConfigUser = false;
            this.txtPoblacion.Font = new Font("Segoe UI", 9.5F);
            this.txtPoblacion.Location = new Point(92, 114);
            this.txtPoblacion.Name = "txtPoblacion";
            this.txtPoblacion.Size = new Size(220, 24);
            this.txtPoblacion.TabIndex = 7;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new Point(12, 117);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new Size(68, 17);
            this.ewlabel5.TabIndex = 6;
            this.ewlabel5.Text = "Población:";
            // 
            // txtProvincia
            // 
            this.txtProvincia._CanChangeStyle = false;
            this.txtProvincia._DescripcionError = "";
            this.txtProvincia._DescripcionOpcional = null;
            this.txtProvincia._EditMode = false;
            this.txtProvincia._ErrorValidation = false;
            this.txtProvincia._EsOpcionalConfigUser = false;
            this.txtProvincia._NoMostrarTecladoTactil = false;
            this.txtProvincia._PasswordChar = '\0';
            this.txtProvincia._PermitirConfigUser = true;
            this.txtProvincia._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtProvincia._SoloNumeros = false;
            this.txtProvincia._Tactil_Teclat_Numeric = false;
            this.txtProvincia._Tooltip = "";
            this.txtProvincia._UsuarioPermiteConfigUser = false;
            this.txtProvincia.Font = new Font("Segoe UI", 9.5F);
            this.txtProvincia.Location = new Point(401, 114);
            this.txtProvincia.Name = "txtProvincia";
            this.txtProvincia.Size = new Size(220, 24);
            this.txtProvincia.TabIndex = 9;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new Point(331, 117);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new Size(63, 17);
            this.ewlabel6.TabIndex = 8;
            this.ewlabel6.Text = "Provincia:";
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new Point(331, 224);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new Size(34, 17);
            this.ewlabel7.TabIndex = 22;
            this.ewlabel7.Text = "País:";
            // 
            // txtTelefono
            // 
            this.txtTelefono._CanChangeStyle = false;
            this.txtTelefono._DescripcionError = "";
            this.txtTelefono._DescripcionOpcional = null;
            this.txtTelefono._EditMode = false;
            this.txtTelefono._ErrorValidation = false;
            this.txtTelefono._EsOpcionalConfigUser = false;
            this.txtTelefono._NoMostrarTecladoTactil = false;
            this.txtTelefono._PasswordChar = '\0';
            this.txtTelefono._PermitirConfigUser = true;
            this.txtTelefono._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtTelefono._SoloNumeros = false;
            this.txtTelefono._Tactil_Teclat_Numeric = false;
            this.txtTelefono._Tooltip = "";
            this.txtTelefono._UsuarioPermiteConfigUser = false;
            this.txtTelefono.Font = new Font("Segoe UI", 9.5F);
            this.txtTelefono.Location = new Point(301, 184);
            this.txtTelefono.Name = "txtTelefono";
            this.txtTelefono.Size = new Size(140, 24);
            this.txtTelefono.TabIndex = 17;
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new Point(238, 187);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new Size(61, 17);
            this.ewlabel9.TabIndex = 16;
            this.ewlabel9.Text = "Teléfono:";
            // 
            // txtFAX
            // 
            this.txtFAX._CanChangeStyle = false;
            this.txtFAX._DescripcionError = "";
            this.txtFAX._DescripcionOpcional = null;
            this.txtFAX._EditMode = false;
            this.txtFAX._ErrorValidation = false;
            this.txtFAX._EsOpcionalConfigUser = false;
            this.txtFAX._NoMostrarTecladoTactil = false;
            this.txtFAX._PasswordChar = '\0';
            this.txtFAX._PermitirConfigUser = true;
            this.txtFAX._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtFAX._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtFAX._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtFAX._SoloNumeros = false;
            this.txtFAX._Tactil_Teclat_Numeric = false;
            this.txtFAX._Tooltip = "";
            this.txtFAX._UsuarioPermiteConfigUser = false;
            this.txtFAX.Font = new Font("Segoe UI", 9.5F);
            this.txtFAX.Location = new Point(481, 184);
            this.txtFAX.Name = "txtFAX";
            this.txtFAX.Size = new Size(140, 24);
            this.txtFAX.TabIndex = 19;
            // 
            // ewlabel10
            // 
            this.ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel10.Location = new Point(449, 187);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new Size(30, 17);
            this.ewlabel10.TabIndex = 18;
            this.ewlabel10.Text = "Fax:";
            // 
            // ewlabel11
            // 
            this.ewlabel11._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel11.AutoSize = true;
            this.ewlabel11.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel11.Location = new Point(12, 16);
            this.ewlabel11.Name = "ewlabel11";
            this.ewlabel11.Size = new Size(28, 17);
            this.ewlabel11.TabIndex = 0;
            this.ewlabel11.Text = "CIF:";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Title = "Seleccione ";
            // 
            // ewlabel15
            // 
            this.ewlabel15._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel15.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel15.Location = new Point(0, 0);
            this.ewlabel15.Name = "ewlabel15";
            this.ewlabel15.Size = new Size(100, 23);
            this.ewlabel15.TabIndex = 0;
            // 
            // lblEmail
            // 
            this.lblEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new Font("Segoe UI", 9.5F);
            this.lblEmail.Location = new Point(12, 327);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(42, 17);
            this.lblEmail.TabIndex = 32;
            this.lblEmail.Text = "Email:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new Point(12, 259);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new Size(43, 17);
            this.ewlabel1.TabIndex = 24;
            this.ewlabel1.Text = "Tarifa:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new Point(12, 396);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new Size(49, 17);
            this.ewlabel2.TabIndex = 36;
            this.ewlabel2.Text = "Twitter:";
            this.ewlabel2.Visible = false;
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new Point(12, 430);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new Size(67, 17);
            this.ewlabel8.TabIndex = 38;
            this.ewlabel8.Text = "Facebook:";
            this.ewlabel8.Visible = false;
            // 
            // ewlabel12
            // 
            this.ewlabel12._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel12.AutoSize = true;
            this.ewlabel12.Enabled = false;
            this.ewlabel12.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel12.Location = new Point(12, 464);
            this.ewlabel12.Name = "ewlabel12";
            this.ewlabel12.Size = new Size(58, 17);
            this.ewlabel12.TabIndex = 40;
            this.ewlabel12.Text = "Linkedin:";
            this.ewlabel12.Visible = false;
            // 
            // ewlabel13
            // 
            this.ewlabel13._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel13.AutoSize = true;
            this.ewlabel13.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel13.Location = new Point(12, 223);
            this.ewlabel13.Name = "ewlabel13";
            this.ewlabel13.Size = new Size(51, 17);
            this.ewlabel13.TabIndex = 20;
            this.ewlabel13.Text = "Idioma:";
            // 
            // ewlabel14
            // 
            this.ewlabel14._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel14.AutoSize = true;
            this.ewlabel14.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel14.Location = new Point(331, 292);
            this.ewlabel14.Name = "ewlabel14";
            this.ewlabel14.Size = new Size(37, 17);
            this.ewlabel14.TabIndex = 30;
            this.ewlabel14.Text = "Ruta:";
            // 
            // ewlabel16
            // 
            this.ewlabel16._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel16.AutoSize = true;
            this.ewlabel16.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel16.Location = new Point(12, 292);
            this.ewlabel16.Name = "ewlabel16";
            this.ewlabel16.Size = new Size(64, 17);
            this.ewlabel16.TabIndex = 28;
            this.ewlabel16.Text = "Actividad:";
            // 
            // ewlabel17
            // 
            this.ewlabel17._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel17.AutoSize = true;
            this.ewlabel17.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel17.Location = new Point(12, 362);
            this.ewlabel17.Name = "ewlabel17";
            this.ewlabel17.Size = new Size(80, 17);
            this.ewlabel17.TabIndex = 34;
            this.ewlabel17.Text = "Página Web:";
            // 
            // txtMobil
            // 
            this.txtMobil._CanChangeStyle = false;
            this.txtMobil._DescripcionError = "";
            this.txtMobil._DescripcionOpcional = null;
            this.txtMobil._EditMode = false;
            this.txtMobil._ErrorValidation = false;
            this.txtMobil._EsOpcionalConfigUser = false;
            this.txtMobil._NoMostrarTecladoTactil = false;
            this.txtMobil._PasswordChar = '\0';
            this.txtMobil._PermitirConfigUser = true;
            this.txtMobil._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtMobil._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtMobil._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtMobil._SoloNumeros = false;
            this.txtMobil._Tactil_Teclat_Numeric = false;
            this.txtMobil._Tooltip = "";
            this.txtMobil._UsuarioPermiteConfigUser = false;
            this.txtMobil.Font = new Font("Segoe UI", 9.5F);
            this.txtMobil.Location = new Point(92, 184);
            this.txtMobil.Name = "txtMobil";
            this.txtMobil.Size = new Size(140, 24);
            this.txtMobil.TabIndex = 15;
            // 
            // ewlabel18
            // 
            this.ewlabel18._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel18.AutoSize = true;
            this.ewlabel18.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel18.Location = new Point(12, 187);
            this.ewlabel18.Name = "ewlabel18";
            this.ewlabel18.Size = new Size(43, 17);
            this.ewlabel18.TabIndex = 14;
            this.ewlabel18.Text = "Móvil:";
            // 
            // ewlabel19
            // 
            this.ewlabel19._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel19.AutoSize = true;
            this.ewlabel19.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel19.Location = new Point(331, 259);
            this.ewlabel19.Name = "ewlabel19";
            this.ewlabel19.Size = new Size(68, 17);
            this.ewlabel19.TabIndex = 26;
            this.ewlabel19.Text = "Vendedor:";
            // 
            // txtContacto
            // 
            this.txtContacto._CanChangeStyle = false;
            this.txtContacto._DescripcionError = "";
            this.txtContacto._DescripcionOpcional = null;
            this.txtContacto._EditMode = false;
            this.txtContacto._ErrorValidation = false;
            this.txtContacto._EsOpcionalConfigUser = false;
            this.txtContacto._NoMostrarTecladoTactil = false;
            this.txtContacto._PasswordChar = '\0';
            this.txtContacto._PermitirConfigUser = true;
            this.txtContacto._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtContacto._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtContacto._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtContacto._SoloNumeros = false;
            this.txtContacto._Tactil_Teclat_Numeric = false;
            this.txtContacto._Tooltip = "";
            this.txtContacto._UsuarioPermiteConfigUser = false;
            this.txtContacto.Font = new Font("Segoe UI", 9.5F);
            this.txtContacto.Location = new Point(92, 149);
            this.txtContacto.Name = "txtContacto";
            this.txtContacto.Size = new Size(220, 24);
            this.txtContacto.TabIndex = 11;
            // 
            // ewlabel20
            // 
            this.ewlabel20._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel20.AutoSize = true;
            this.ewlabel20.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel20.Location = new Point(12, 152);
            this.ewlabel20.Name = "ewlabel20";
            this.ewlabel20.Size = new Size(63, 17);
            this.ewlabel20.TabIndex = 10;
            this.ewlabel20.Text = "Contacto:";
            // 
            // txtCargo
            // 
            this.txtCargo._CanChangeStyle = false;
            this.txtCargo._DescripcionError = "";
            this.txtCargo._DescripcionOpcional = null;
            this.txtCargo._EditMode = false;
            this.txtCargo._ErrorValidation = false;
            this.txtCargo._EsOpcionalConfigUser = false;
            this.txtCargo._NoMostrarTecladoTactil = false;
            this.txtCargo._PasswordChar = '\0';
            this.txtCargo._PermitirConfigUser = true;
            this.txtCargo._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtCargo._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtCargo._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtCargo._SoloNumeros = false;
            this.txtCargo._Tactil_Teclat_Numeric = false;
            this.txtCargo._Tooltip = "";
            this.txtCargo._UsuarioPermiteConfigUser = false;
            this.txtCargo.Font = new Font("Segoe UI", 9.5F);
            this.txtCargo.Location = new Point(401, 149);
            this.txtCargo.Name = "txtCargo";
            this.txtCargo.Size = new Size(220, 24);
            this.txtCargo.TabIndex = 13;
            // 
            // ewlabel21
            // 
            this.ewlabel21._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel21.AutoSize = true;
            this.ewlabel21.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel21.Location = new Point(331, 152);
            this.ewlabel21.Name = "ewlabel21";
            this.ewlabel21.Size = new Size(47, 17);
            this.ewlabel21.TabIndex = 12;
            this.ewlabel21.Text = "Cargo:";
            // 
            // ewpanelEmail
            // 
            ewpanelEmail.Controls.Add(txtEmail);
            ewpanelEmail.Font = new Font("Arial", 9.5F);
            ewpanelEmail.Location = new Point(92, 323);
            ewpanelEmail.Name = "ewpanelEmail";
            ewpanelEmail.Size = new Size(533, 24);
            ewpanelEmail.TabIndex = 42;
            // 
            // txtEmail
            // 
            txtEmail._Font = new Font("Segoe UI", 9.5F);
            txtEmail._ForzarEnviarActivado = false;
            txtEmail._MaxLength = 150;
            txtEmail._Web = "";
            txtEmail.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            txtEmail.Dock = DockStyle.Fill;
            txtEmail.Location = new Point(0, 0);
            txtEmail.Margin = new Padding(0);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(533, 24);
            txtEmail.TabIndex = 33;
            // 
            // ewpanelWeb
            // 
            ewpanelWeb.Controls.Add(txtWebHttp);
            ewpanelWeb.Font = new Font("Arial", 9.5F);
            ewpanelWeb.Location = new Point(92, 359);
            ewpanelWeb.Name = "ewpanelWeb";
            ewpanelWeb.Size = new Size(533, 24);
            ewpanelWeb.TabIndex = 43;
            // 
            // txtWebHttp
            // 
            txtWebHttp._Font = new Font("Segoe UI", 9.5F);
            txtWebHttp._MaxLength = 32767;
            txtWebHttp._Web = "";
            txtWebHttp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            txtWebHttp.Dock = DockStyle.Fill;
            txtWebHttp.Location = new Point(0, 0);
            txtWebHttp.Margin = new Padding(0);
            txtWebHttp.Name = "txtWebHttp";
            txtWebHttp.Size = new Size(533, 24);
            txtWebHttp.TabIndex = 35;
            // 
            // ewpanelTwitter
            // 
            ewpanelTwitter.Controls.Add(txtWebTwitter);
            ewpanelTwitter.Font = new Font("Arial", 9.5F);
            ewpanelTwitter.Location = new Point(92, 393);
            ewpanelTwitter.Name = "ewpanelTwitter";
            ewpanelTwitter.Size = new Size(533, 24);
            ewpanelTwitter.TabIndex = 44;
            // 
            // txtWebTwitter
            // 
            txtWebTwitter._Font = new Font("Segoe UI", 9.5F);
            txtWebTwitter._MaxLength = 32767;
            txtWebTwitter._Web = "";
            txtWebTwitter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            txtWebTwitter.Dock = DockStyle.Fill;
            txtWebTwitter.Location = new Point(0, 0);
            txtWebTwitter.Margin = new Padding(0);
            txtWebTwitter.Name = "txtWebTwitter";
            txtWebTwitter.Size = new Size(533, 24);
            txtWebTwitter.TabIndex = 37;
            txtWebTwitter.Visible = false;
            // 
            // ewpanelFacebook
            // 
            ewpanelFacebook.Controls.Add(txtWebFacebook);
            ewpanelFacebook.Font = new Font("Arial", 9.5F);
            ewpanelFacebook.Location = new Point(92, 427);
            ewpanelFacebook.Name = "ewpanelFacebook";
            ewpanelFacebook.Size = new Size(533, 24);
            ewpanelFacebook.TabIndex = 44;
            // 
            // txtWebFacebook
            // 
            txtWebFacebook._Font = new Font("Segoe UI", 9.5F);
            txtWebFacebook._MaxLength = 32767;
            txtWebFacebook._Web = "";
            txtWebFacebook.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            txtWebFacebook.Dock = DockStyle.Fill;
            txtWebFacebook.Location = new Point(0, 0);
            txtWebFacebook.Margin = new Padding(0);
            txtWebFacebook.Name = "txtWebFacebook";
            txtWebFacebook.Size = new Size(533, 24);
            txtWebFacebook.TabIndex = 39;
            txtWebFacebook.Visible = false;
            // 
            // ewpanelLinkedin
            // 
            ewpanelLinkedin.Controls.Add(txtWebLinkedin);
            ewpanelLinkedin.Font = new Font("Arial", 9.5F);
            ewpanelLinkedin.Location = new Point(92, 460);
            ewpanelLinkedin.Name = "ewpanelLinkedin";
            ewpanelLinkedin.Size = new Size(533, 24);
            ewpanelLinkedin.TabIndex = 45;
            // 
            // txtWebLinkedin
            // 
            txtWebLinkedin._Font = new Font("Segoe UI", 9.5F);
            txtWebLinkedin._MaxLength = 32767;
            txtWebLinkedin._Web = "";
            txtWebLinkedin.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            txtWebLinkedin.Dock = DockStyle.Fill;
            txtWebLinkedin.Location = new Point(0, 0);
            txtWebLinkedin.Margin = new Padding(0);
            txtWebLinkedin.Name = "txtWebLinkedin";
            txtWebLinkedin.Size = new Size(533, 24);
            txtWebLinkedin.TabIndex = 41;
            txtWebLinkedin.Visible = false;
            // 
            // tpObservaciones
            // 
            this.tpObservaciones.BackColor = SystemColors.Control;
            this.tpObservaciones.Controls.Add(this.ewPanelTitulo1);
            this.tpObservaciones.Location = new Point(4, 28);
            this.tpObservaciones.Name = "tpObservaciones";
            this.tpObservaciones.Size = new Size(629, 175);
            this.tpObservaciones.TabIndex = 2;
            this.tpObservaciones.Text = "Observaciones";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewpanel1);
            this.ewPanelTitulo1._Panel.Dock = DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new Padding(4, 4, 4, 4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new Size(619, 382);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Observaciones";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.ewPanelTitulo1.BackColor = SystemColors.Control;
            this.ewPanelTitulo1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new Point(5, 2);
            this.ewPanelTitulo1.Margin = new Padding(0, 0, 0, 0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new Size(619, 382);
            this.ewPanelTitulo1.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.BackColor = Color.Transparent;
            this.ewpanel1.Controls.Add(this.txtObservaciones);
            this.ewpanel1.Dock = DockStyle.Fill;
            this.ewpanel1.Font = new Font("Arial", 9.5F);
            this.ewpanel1.Location = new Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new Size(619, 382);
            this.ewpanel1.TabIndex = 0;
            // 
            // txtObservaciones
            // 
            this.txtObservaciones._CanChangeStyle = false;
            this.txtObservaciones._DescripcionError = "";
            this.txtObservaciones._DescripcionOpcional = null;
            this.txtObservaciones._EditMode = false;
            this.txtObservaciones._ErrorValidation = false;
            this.txtObservaciones._EsOpcionalConfigUser = false;
            this.txtObservaciones._NoMostrarTecladoTactil = false;
            this.txtObservaciones._PasswordChar = '\0';
            this.txtObservaciones._PermitirConfigUser = true;
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtObservaciones._SoloNumeros = false;
            this.txtObservaciones._Tactil_Teclat_Numeric = false;
            this.txtObservaciones._Tooltip = "";
            this.txtObservaciones._UsuarioPermiteConfigUser = false;
            this.txtObservaciones.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.txtObservaciones.Font = new Font("Segoe UI", 9.5F);
            this.txtObservaciones.Location = new Point(8, 33);
            this.txtObservaciones.Multiline = true;
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.ScrollBars = ScrollBars.Vertical;
            this.txtObservaciones.Size = new Size(600, 334);
            this.txtObservaciones.TabIndex = 7;
            // 
            // txtVendedor
            // 
            txtVendedor._Alto_Despleg_Combo = 106;
            txtVendedor._Ancho_Despleg_Combo = 197;
            txtVendedor._AnchoCombo = 0;
            txtVendedor._Autoload_Mante_FirstValue = false;
            txtVendedor._CaracterAncho = ' ';
            txtVendedor._ColumnasMultiLine = resources.GetObject("txtVendedor._ColumnasMultiLine") as Dictionary<String, Int32>;
            txtVendedor._Consultar_Usuario_Seleccion_Multiple = true;
            txtVendedor._CrearManteSiCodigoNoExiste = true;
            txtVendedor._DescripcionError = "";
            txtVendedor._DescripcionOpcional = null;
            txtVendedor._Documento = null;
            txtVendedor._EditMode = false;
            txtVendedor._EsOpcionalConfigUser = false;
            txtVendedor._Font = new Font("Segoe UI", 9.5F);
            txtVendedor._ListaTodosCodigos = resources.GetObject("txtVendedor._ListaTodosCodigos") as List<String>;
            txtVendedor._MensajeNoSePuedeCrear = "El código no es válido.";
            txtVendedor._Mostrar_Mensaje = true;
            txtVendedor._PermitirConfigUser = true;
            txtVendedor._PermitirFiltradoAutomaticoTextoParcial = true;
            txtVendedor._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtVendedor._UsuarioPermiteConfigUser = false;
            txtVendedor.Font = new Font("Segoe UI", 9.5F);
            txtVendedor.Location = new Point(402, 255);
            txtVendedor.Margin = new Padding(2, 2, 2, 2);
            txtVendedor.Name = "txtVendedor";
            txtVendedor.Size = new Size(217, 25);
            txtVendedor.TabIndex = 27;
            // 
            // txtActividad
            // 
            txtActividad._Alto_Despleg_Combo = 106;
            txtActividad._Ancho_Despleg_Combo = 197;
            txtActividad._AnchoCombo = 0;
            txtActividad._Autoload_Mante_FirstValue = false;
            txtActividad._CaracterAncho = ' ';
            txtActividad._ColumnasMultiLine = resources.GetObject("txtActividad._ColumnasMultiLine") as Dictionary<String, Int32>;
            txtActividad._Consultar_Usuario_Seleccion_Multiple = true;
            txtActividad._CrearManteSiCodigoNoExiste = true;
            txtActividad._DescripcionError = "";
            txtActividad._DescripcionOpcional = null;
            txtActividad._EditMode = false;
            txtActividad._EsOpcionalConfigUser = false;
            txtActividad._Font = new Font("Segoe UI", 9.5F);
            txtActividad._ListaTodosCodigos = resources.GetObject("txtActividad._ListaTodosCodigos") as List<String>;
            txtActividad._MensajeNoSePuedeCrear = "El código no es válido.";
            txtActividad._Mostrar_Mensaje = true;
            txtActividad._PermitirConfigUser = true;
            txtActividad._PermitirFiltradoAutomaticoTextoParcial = true;
            txtActividad._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtActividad._UsuarioPermiteConfigUser = false;
            txtActividad.Font = new Font("Segoe UI", 9.5F);
            txtActividad.Location = new Point(92, 289);
            txtActividad.Margin = new Padding(2, 2, 2, 2);
            txtActividad.Name = "txtActividad";
            txtActividad.Size = new Size(221, 25);
            txtActividad.TabIndex = 29;
            // 
            // txtRuta
            // 
            txtRuta._Alto_Despleg_Combo = 106;
            txtRuta._Ancho_Despleg_Combo = 197;
            txtRuta._AnchoCombo = 0;
            txtRuta._Autoload_Mante_FirstValue = false;
            txtRuta._CaracterAncho = ' ';
            txtRuta._ColumnasMultiLine = resources.GetObject("txtRuta._ColumnasMultiLine") as Dictionary<String, Int32>;
            txtRuta._Consultar_Usuario_Seleccion_Multiple = true;
            txtRuta._CrearManteSiCodigoNoExiste = true;
            txtRuta._DescripcionError = "";
            txtRuta._DescripcionOpcional = null;
            txtRuta._Documento = null;
            txtRuta._EditMode = false;
            txtRuta._EsOpcionalConfigUser = false;
            txtRuta._Font = new Font("Segoe UI", 9.5F);
            txtRuta._ListaTodosCodigos = resources.GetObject("txtRuta._ListaTodosCodigos") as List<String>;
            txtRuta._MensajeNoSePuedeCrear = "El código no es válido.";
            txtRuta._Mostrar_Mensaje = true;
            txtRuta._PermitirConfigUser = true;
            txtRuta._PermitirFiltradoAutomaticoTextoParcial = true;
            txtRuta._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtRuta._UsuarioPermiteConfigUser = false;
            txtRuta.Font = new Font("Segoe UI", 9.5F);
            txtRuta.Location = new Point(402, 289);
            txtRuta.Margin = new Padding(2, 2, 2, 2);
            txtRuta.Name = "txtRuta";
            txtRuta.Size = new Size(220, 25);
            txtRuta.TabIndex = 31;
            // 
            // txtIdioma
            // 
            txtIdioma._Alto_Despleg_Combo = 106;
            txtIdioma._Ancho_Despleg_Combo = 197;
            txtIdioma._AnchoCombo = 0;
            txtIdioma._Autoload_Mante_FirstValue = false;
            txtIdioma._Browser_Condicion = "empresa = ''";
            txtIdioma._CaracterAncho = ' ';
            txtIdioma._ColumnasMultiLine = resources.GetObject("txtIdioma._ColumnasMultiLine") as Dictionary<String, Int32>;
            txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            txtIdioma._CrearManteSiCodigoNoExiste = true;
            txtIdioma._DescripcionError = "";
            txtIdioma._DescripcionOpcional = null;
            txtIdioma._EditMode = false;
            txtIdioma._EsOpcionalConfigUser = false;
            txtIdioma._Font = new Font("Segoe UI", 9.5F);
            txtIdioma._ListaTodosCodigos = resources.GetObject("txtIdioma._ListaTodosCodigos") as List<String>;
            txtIdioma._MensajeNoSePuedeCrear = "El código no es válido.";
            txtIdioma._Mostrar_Mensaje = true;
            txtIdioma._PermitirConfigUser = true;
            txtIdioma._PermitirFiltradoAutomaticoTextoParcial = true;
            txtIdioma._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtIdioma._UsuarioPermiteConfigUser = false;
            txtIdioma.Font = new Font("Segoe UI", 9.5F);
            txtIdioma.Location = new Point(92, 220);
            txtIdioma.Margin = new Padding(2, 2, 2, 2);
            txtIdioma.Name = "txtIdioma";
            txtIdioma.Size = new Size(220, 25);
            txtIdioma.TabIndex = 21;
            // 
            // txtTarifa
            // 
            txtTarifa._Alto_Despleg_Combo = 106;
            txtTarifa._Ancho_Despleg_Combo = 197;
            txtTarifa._AnchoCombo = 0;
            txtTarifa._Autoload_Mante_FirstValue = false;
            txtTarifa._Browser_Campo_Predet = "NOMBRE";
            txtTarifa._Browser_Campos = "CODIGO,NOMBRE";
            txtTarifa._Browser_Clave = "CODIGO";
            txtTarifa._Browser_Database = "GESTION";
            txtTarifa._Browser_Tabla = "TARIFAS";
            txtTarifa._Browser_Titulo = "Listado de tarifas";
            txtTarifa._Browser_Titulos_Campos = "Código,Nombre";
            txtTarifa._CaracterAncho = ' ';
            txtTarifa._Clave = "CODIGO";
            txtTarifa._ColumnasMultiLine = resources.GetObject("txtTarifa._ColumnasMultiLine") as Dictionary<String, Int32>;
            txtTarifa._Consultar_Usuario_Seleccion_Multiple = true;
            txtTarifa._CrearManteSiCodigoNoExiste = true;
            txtTarifa._Database = "GESTION";
            txtTarifa._DescripcionError = "";
            txtTarifa._DescripcionOpcional = null;
            txtTarifa._Documento = null;
            txtTarifa._EditMode = false;
            txtTarifa._EsOpcionalConfigUser = false;
            txtTarifa._Font = new Font("Segoe UI", 9.5F);
            txtTarifa._Len = 2;
            txtTarifa._ListaTodosCodigos = resources.GetObject("txtTarifa._ListaTodosCodigos") as List<String>;
            txtTarifa._Mante = "TARIFAS1";
            txtTarifa._Mensaje_No_Existe = "El código de tarifa introducido no existe.";
            txtTarifa._MensajeNoSePuedeCrear = "El código no es válido.";
            txtTarifa._Mostrar_Mensaje = true;
            txtTarifa._Nombre = "NOMBRE";
            txtTarifa._PermitirConfigUser = true;
            txtTarifa._PermitirFiltradoAutomaticoTextoParcial = true;
            txtTarifa._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtTarifa._UsuarioPermiteConfigUser = false;
            txtTarifa.Font = new Font("Segoe UI", 9.5F);
            txtTarifa.Location = new Point(92, 256);
            txtTarifa.Margin = new Padding(2, 2, 2, 2);
            txtTarifa.Name = "txtTarifa";
            txtTarifa.Size = new Size(220, 25);
            txtTarifa.TabIndex = 25;
            // 
            // txtDNI
            // 
            this.txtDNI._CanChangeStyle = false;
            this.txtDNI._DescripcionError = "";
            this.txtDNI._DescripcionOpcional = null;
            this.txtDNI._EditMode = false;
            this.txtDNI._ErrorValidation = false;
            this.txtDNI._EsOpcionalConfigUser = false;
            this.txtDNI._NoMostrarTecladoTactil = false;
            this.txtDNI._PasswordChar = '\0';
            this.txtDNI._PermitirConfigUser = true;
            this.txtDNI._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtDNI._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtDNI._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtDNI._SoloNumeros = false;
            this.txtDNI._Tactil_Teclat_Numeric = false;
            this.txtDNI._Tooltip = "";
            this.txtDNI._UsuarioPermiteConfigUser = false;
            this.txtDNI._Validacion = true;
            this.txtDNI.Font = new Font("Segoe UI", 9.5F);
            this.txtDNI.Location = new Point(92, 13);
            this.txtDNI.Name = "txtDNI";
            this.txtDNI.Size = new Size(221, 24);
            this.txtDNI.TabIndex = 1;
            // 
            // txtPaises
            // 
            txtPaises._Alto_Despleg_Combo = 106;
            txtPaises._Ancho_Despleg_Combo = 197;
            txtPaises._AnchoCombo = 0;
            txtPaises._Autoload_Mante_FirstValue = false;
            txtPaises._Browser_Campo_Predet = "NOMBRE";
            txtPaises._Browser_Campos = "CODIGO,NOMBRE";
            txtPaises._Browser_Clave = "CODIGO";
            txtPaises._Browser_Database = "COMUNES";
            txtPaises._Browser_Tabla = "PAISES";
            txtPaises._Browser_Titulo = "Listado de paises";
            txtPaises._Browser_Titulos_Campos = "Código,Nombre";
            txtPaises._CaracterAncho = ' ';
            txtPaises._Clave = "CODIGO";
            txtPaises._ColumnasMultiLine = resources.GetObject("txtPaises._ColumnasMultiLine") as Dictionary<String, Int32>;
            txtPaises._Consultar_Usuario_Seleccion_Multiple = true;
            txtPaises._CrearManteSiCodigoNoExiste = true;
            txtPaises._Database = "COMUNES";
            txtPaises._DescripcionError = "";
            txtPaises._DescripcionOpcional = null;
            txtPaises._EditMode = false;
            txtPaises._EsOpcionalConfigUser = false;
            txtPaises._Font = new Font("Segoe UI", 9.5F);
            txtPaises._Len = 3;
            txtPaises._ListaTodosCodigos = resources.GetObject("txtPaises._ListaTodosCodigos") as List<String>;
            txtPaises._Mante = "PAISES";
            txtPaises._Mensaje_No_Existe = "El código de país no existe";
            txtPaises._MensajeNoSePuedeCrear = "El código no es válido.";
            txtPaises._Mostrar_Mensaje = true;
            txtPaises._Nombre = "NOMBRE";
            txtPaises._PermitirConfigUser = true;
            txtPaises._PermitirFiltradoAutomaticoTextoParcial = true;
            txtPaises._Relleno = '0';
            txtPaises._Tabla = "PAISES";
            txtPaises._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtPaises._UsuarioPermiteConfigUser = false;
            txtPaises._Valor_Vacio = true;
            txtPaises.Font = new Font("Segoe UI", 9.5F);
            txtPaises.Location = new Point(401, 221);
            txtPaises.Margin = new Padding(2, 2, 2, 2);
            txtPaises.Name = "txtPaises";
            txtPaises.Size = new Size(218, 25);
            txtPaises.TabIndex = 23;
            // 
            // txtCodPos
            // 
            txtCodPos._Alto_Despleg_Combo = 106;
            txtCodPos._Ancho_Despleg_Combo = 197;
            txtCodPos._AnchoCombo = 0;
            txtCodPos._Autoload_Mante_FirstValue = false;
            txtCodPos._Browser_Campo_Predet = "poblacion";
            txtCodPos._Browser_Campos = "codigo,linea,poblacion,provincia";
            txtCodPos._Browser_Clave = "CODIGO,LINEA,POBLACION,PROVINCIA";
            txtCodPos._Browser_Tabla = "codpos";
            txtCodPos._Browser_Titulo = "Listado de códigos postales";
            txtCodPos._Browser_Titulos_Campos = "Código, Línea, Población, Provincia";
            txtCodPos._CaracterAncho = ' ';
            txtCodPos._Clave = "codigo";
            txtCodPos._CodigosDiccionarioBrowser = false;
            txtCodPos._ColumnasMultiLine = resources.GetObject("txtCodPos._ColumnasMultiLine") as Dictionary<String, Int32>;
            txtCodPos._Concepto = "poblacion";
            txtCodPos._Consultar_Usuario_Seleccion_Multiple = true;
            txtCodPos._CrearManteSiCodigoNoExiste = true;
            txtCodPos._Database = "gestion";
            txtCodPos._DescripcionError = "";
            txtCodPos._DescripcionOpcional = null;
            txtCodPos._EditMode = false;
            txtCodPos._Esconder_Label = true;
            txtCodPos._EsOpcionalConfigUser = false;
            txtCodPos._Font = new Font("Segoe UI", 9.5F);
            txtCodPos._Len = 10;
            txtCodPos._ListaTodosCodigos = resources.GetObject("txtCodPos._ListaTodosCodigos") as List<String>;
            txtCodPos._Mante = "codpos";
            txtCodPos._Mensaje_No_Existe = "El código postal no existe";
            txtCodPos._MensajeNoSePuedeCrear = "El código no es válido.";
            txtCodPos._Mostrar_Mensaje = true;
            txtCodPos._Nombre = "poblacion";
            txtCodPos._PermitirConfigUser = true;
            txtCodPos._PermitirFiltradoAutomaticoTextoParcial = true;
            txtCodPos._Tabla = "codpos";
            txtCodPos._TextBoxFixedWidth = 0;
            txtCodPos._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtCodPos._UsuarioPermiteConfigUser = false;
            txtCodPos._Valor_Vacio = true;
            txtCodPos.Font = new Font("Segoe UI", 9.5F);
            txtCodPos.Location = new Point(92, 81);
            txtCodPos.Margin = new Padding(2, 2, 2, 2);
            txtCodPos.Name = "txtCodPos";
            txtCodPos.Size = new Size(191, 25);
            txtCodPos.TabIndex = 5;
            txtCodPos._Browser_Click_After += new txtCodPos.Delegar_Browser_After(txtCodPos__Browser_Click_After);
            txtCodPos._Codigo_Cambiado += new txtCodPos.Delegar_Codigo_Cambiado(txtCodPos__Codigo_Cambiado);
            txtCodPos._CodigoDiccionario_Establecido += new txtCodPos.Delegar_CodigoDiccionario_Establecido(txtCodPos__CodigoDiccionario_Establecido);
            // 
            // tpModulos
            // 
            this.tpModulos.BackColor = SystemColors.Control;
            this.tpModulos.Location = new Point(4, 28);
            this.tpModulos.Name = "tpModulos";
            this.tpModulos.Size = new Size(629, 175);
            this.tpModulos.TabIndex = 3;
            this.tpModulos.Text = "Add-ons";
            // 
            // _Pantalla
            // 
            this._Pantalla = "AGENDA";
            this._TituloCabecera = "Clientes potenciales";
            this._TituloMenu = "Cliente potencial";
            // 
            // frmFuturosClientes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(637, 653);
            this.Name = "frmFuturosClientes";
            this.Text = "Mantenimiento de clientes potenciales";
            this.Load += new EventHandler(this.frmFuturosClientes_Load);
            Controls.SetChildIndex(_oToolStripContainer, 0);
            ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            _oToolStripContainer.ResumeLayout(false);
            _oToolStripContainer.PerformLayout();
            ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((ISupportInitialize)(_oErrorProvider)).EndInit();
            ewpanelEmail.ResumeLayout(false);
            ewpanelWeb.ResumeLayout(false);
            ewpanelTwitter.ResumeLayout(false);
            ewpanelFacebook.ResumeLayout(false);
            ewpanelLinkedin.ResumeLayout(false);
            this.tpObservaciones.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
