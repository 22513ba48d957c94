/*
 * Runs the Windows Forms screen that edits one Envios send batch: a header with number, terminal,
 * requirement and send date, and a grid of billing records to send. The constructor creates the
 * Envios document, attaches the grid and binds the header controls; _Binding runs again after each
 * load or send to refresh the header labels, the stamp and the locks. A batch is opened by typing
 * a number and pressing Enter. Records reach the grid only through its new-row event, which
 * imports rows picked in a selection form. BtEnvio_Click saves, checks the certificate, drops
 * records whose XML file is missing under lcRutaRaizFicherosXML and hands the rest to
 * ExecuteCustomSend. Closing, navigating and starting a new batch all pass through
 * comprobacionesAbandonarDocumento, which can discard an empty batch or refuse to leave while the
 * requirement is blank.
 */
using Microsoft.CSharp.RuntimeBinder;
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.botones;
using brinoria.botones.UserControls;
using brinoria.images.Properties;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// Document form whose _oDocumento is an Envios batch; the toolbar buttons, navigation bar,
    /// line grid, panels and error provider it configures are inherited from FormBaseDocumento,
    /// since this class only uses them.
    /// </summary>
    public class frmEnviosFactuCert : FormBaseDocumento
    {
        /// <summary>
        /// Holds the same object that was passed to _Constructor_Base, typed as ewMante;
        /// BtEnvio_Click reads its _TituloMantenimiento as the caption for the certificate warning.
        /// </summary>
        public ewMante _ewMante;
        public bool _Automatico;
        private int _TotalDocumentos;
        private System.ComponentModel.IContainer components = null;
        private ewlabel ewlabelNum;
        private ewlabel ewlabelTerm;
        private ewtextbox txtNumero;
        private ewbutton btOpciones;
        private ewtextbox txtRequerimiento;
        private ewlabel ewlabelReq;
        private ewlabel ewlabelFechaEnv;
        protected ewdate txtFechaEnvio;
        protected ewlabel lblEnviosDetalle;
        private ewlabel lblRegistrosNum;
        protected ewbutton ewbtBuscar;
        private ewbutton btVerIncidencia;
        protected ewlabel lblEnviosCap;
        protected brinoria.objetos.UserControls.ewSello ewSelloEnviado;
        private ewlabel ewLabelCabEstado;
        private ewlabel lblRegistros;
        private ewcombobox cmbTerminal;
        private ewbutton BtEnvio;
        private ewbutton BtFicherosEnviados;
        private ewlabel lblEnvioPre;

        /// <summary>
        /// Assigning Documento does not just store the value: the setter reruns _Constructor_Base,
        /// which rebuilds the XML root path, the navigation filter, the terminal combo and all
        /// bindings for the new object.
        /// </summary>
        public new dynamic Documento
        {
            get { return _oDocumento; }
            set { _Constructor_Base(value); }
        }

        /// <summary>
        /// Typed view of the base document; the cast throws InvalidCastException if _oDocumento is
        /// ever something other than an Envios.
        /// </summary>
        private Envios _oEnvios { get { return (Envios)_oDocumento; } }
        /// <summary>
        /// Replaced with a new instance on each search in buscarEnvio, so the instance created here
        /// is only a placeholder until the first search.
        /// </summary>
        private btBrowEnvios _BrowserEnvios = new btBrowEnvios();
        /// <summary>
        /// Root folder for this company and year, built in _Constructor_Base; the send check reads
        /// from its C_E subfolder, the cleanup deletes from its Envio and Respuestas subfolders,
        /// and the sent-files viewer receives it.
        /// </summary>
        private string lcRutaRaizFicherosXML = "";
        /// <summary>
        /// Set by _NavegacionClickBefore from the leave checks and read by
        /// _BtNavegacion__Click_Before, which saves the current batch only while this is true.
        /// </summary>
        private Boolean _GrabarNavegacion = true;

        /// <summary>
        /// In the designer, or when the process is not the executable, the form is only laid out:
        /// no document is created and no events are hooked.
        /// </summary>
        public frmEnviosFactuCert()
        {
            InitializeComponent();
            _Pantalla = "ENVIOSNOVERIFACTU";
            ajustesVisualesFormulario();
            
            if (!DesignMode)
            {
                if (EW_GLOBAL._EsEjecutable)
                {
                    // The grid can only be attached once the Envios document exists, and _Binding
                    // runs again afterwards so the controls reread values with the grid in place,
                    // although _Constructor_Base has already bound them once.
                    _Constructor_Base(new Envios());
                    _oDocumento._Detalle._Grid = mantegridLinies;
                    _Binding();
                    // Hooked once here and released in the finalizer; BtEnvio and
                    // BtFicherosEnviados are wired in InitializeComponent instead.
                    SuscripcionEventos();
                }
            }
        }

        protected override void _Constructor_Base(dynamic toDocumento)
        {
            // Builds the root one segment at a time from global variables: with an ini server root
            // R the result is R\MODULOS\<add-on name>\<group code>\<company>\<year>. Each value is
            // trimmed, so trailing blanks in the variables do not end up in folder names.
            lcRutaRaizFicherosXML = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor").ToString().Trim(), "MODULOS");
            lcRutaRaizFicherosXML = System.IO.Path.Combine(lcRutaRaizFicherosXML, FACTUCERT._NombreAddOn);
            lcRutaRaizFicherosXML = System.IO.Path.Combine(lcRutaRaizFicherosXML, GrupoEmpresa._CodigoGrupoActual().ToString().Trim());
            lcRutaRaizFicherosXML = System.IO.Path.Combine(lcRutaRaizFicherosXML, EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
            lcRutaRaizFicherosXML = System.IO.Path.Combine(lcRutaRaizFicherosXML, EW_GLOBAL._GetVariable("wc_any").ToString().Trim());
            // The dynamic argument is converted to ewMante at run time, so an object of another
            // type fails here before the base is built.
            _ewMante = toDocumento;
            base._Constructor_Base((Envios)toDocumento);
            btNavegacion._Navegacion = _oDocumento.Navegacion;
            // Restricts navigation to records of the current company; the company value goes
            // through DB.SQLString before being joined into the condition text.
            _oDocumento.Navegacion._Condicion = " EMPRESA =" + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
            _oDocumento._Set_FormMante(this);
            _MostrarAccesoFavoritos = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = true;
            _MostrarCrearAccesoDirecto = false;
            // PrepararPantalla reads _TituloMante from the document, so it must follow the base
            // construction above.
            PrepararPantalla();
            // The combo gets its data source before _Binding adds the SelectedValue binding, so
            // the bound terminal code can match an existing item.
            PreparaComboTerminal();
            _Binding();
        }

        /// <summary>
        /// Finalizer: removes the handlers that SuscripcionEventos added.
        /// </summary>
        ~frmEnviosFactuCert()
        {
            CancelarEventos();
        }


        // ----------------------------------------------------------------------------
        public override bool _InitAccesoDirecto(object[] taParams)
        {
            // A shortcut launch ignores its parameters and opens the screen with no batch loaded.
            return _Init(null);
        }


        // Para llamar a la vista del formulario de gestion de Envios de Facturas usar el siguiente método
        public override bool _Init(object[] taParams)
        {
            // Loads a batch only when the first parameter parses as a positive integer; every path
            // returns true, so _Show never stops on this result.
            int lnNum = 0;

            if (taParams != null && taParams.Length > 0)
            {
                // For example, a parameter of 15 writes "15" into the number box, copies it into
                // the document and marks the document as loaded; "0", "-3" or "abc" leave the
                // screen empty.
                if (Int32.TryParse(taParams[0].ToString(), out lnNum) && lnNum > 0)
                {
                    txtNumero.Text = lnNum.ToString();
                    _Cargar_Propiedades_Documento();
                    _CargarDocumento();
                }
            }
            return true;
        }

        public override void _Show()
        {
            // Si no cargamos los datos necesarios del documento en _Init no mostramos el formaulario.
            if (!_Init(null))
                return;

            // The number box gets focus after showing, so the user can type a batch number and
            // press Enter straight away.
            base._Show();
            txtNumero.Focus();
        }

        public override void _ShowDialog()
        {
            // Unlike _Show, the result of _Init is not checked here before the dialog opens.
            _Init(null);
            base._ShowDialog();
            txtNumero.Focus();
        }

        // ----------------------------------------------------------------------------
        // DATABINDING y CONTROLES ESPECIALES
        // ----------------------------------------------------------------------------
        protected override void _Binding()
        {
            // The designer has no document to bind to.
            if (DesignMode) return;

            base._Binding();

            // Each control follows the same pattern: on the first call the binding to the document
            // property is added with formatting enabled; on later calls the existing binding is
            // read again, so the control shows the document's current value without duplicate
            // bindings. DataBindings[0] assumes the checked binding is the only one on that
            // control.
            if (txtNumero.DataBindings["Text"] != null) txtNumero.DataBindings[0].ReadValue();
            else txtNumero.DataBindings.Add("Text", Documento, "_Numero", true);

            if (cmbTerminal.DataBindings["SelectedValue"] != null) this.cmbTerminal.DataBindings[0].ReadValue();
            else cmbTerminal.DataBindings.Add("SelectedValue", Documento, "_Terminal", true);

            if (txtRequerimiento.DataBindings["Text"] != null) txtRequerimiento.DataBindings[0].ReadValue();
            else txtRequerimiento.DataBindings.Add("Text", Documento, "_Requerimiento", true);

            if (txtFechaEnvio.DataBindings["Value"] != null) txtFechaEnvio.DataBindings[0].ReadValue();
            else txtFechaEnvio.DataBindings.Add("Value", Documento, "_FechaEnvio", true);

            // Header labels and the sent stamp are derived from the document state, so they are
            // refreshed every time the bindings are.
            refrescarCabecera();
            refrescarSellos();
        }

        /// <summary>
        /// The leave checks can cancel the close (requirement blank and the user answered No) or
        /// allow it without saving (the user agreed to discard).
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Boolean tlGrabar = true;
            if (!comprobacionesAbandonarDocumento(ref tlGrabar))
            {
                e.Cancel = true;
                return;
            }

            // The form stays locked while the batch is saved and is unlocked before the base
            // closing logic runs.
            FUNCTIONS._BloquearFormulario(this, true);

            if (tlGrabar)
                base._Documento._Save();

            FUNCTIONS._BloquearFormulario(this, false);
            base.OnFormClosing(e);
        }

        protected override void _BtNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref Boolean tlOk)
        {
            _NavegacionClickBefore(teAccion, ref tlOk);

            // Before moving to another record, the current one is saved, unless the leave checks
            // asked to discard it, and then released.
            if (tlOk)
            {
                FUNCTIONS._BloquearFormulario(this, true);
                if (_GrabarNavegacion)
                    _oDocumento._Save();
                FUNCTIONS._BloquearFormulario(this, false);
                // Navigation goes ahead only if the document is also released; a failed release
                // blocks the move even after a successful save.
                tlOk = (Boolean)_oDocumento._Abandonar_Documento();
            }
        }

        /// <perfil>1</perfil> 
        /// <resumen> Evento lanzado antes de abandonar el registro por medio de los botones de navegación</resumen> 
        /// <param name="teAccion">Acción de navegación realizada</param> 
        /// <param name="tlOk">Aceptar o no la acción realizada en el parámetro teAccion.</param> 
        /// <remarks> Método pensado para validar información de navegación o visualización </remarks> 
        protected override void _NavegacionClickBefore(EW_GLOBAL._AccionsBotonera teAccion, ref Boolean tlOk)
        {
            // Holding Shift while navigating skips the leave checks; tlGrabar then stays true, so
            // the record is still saved by _BtNavegacion__Click_Before.
            Boolean tlGrabar = true;
            if (ModifierKeys != Keys.Shift) tlOk = comprobacionesAbandonarDocumento(ref tlGrabar);
            _GrabarNavegacion = tlGrabar;
            base._NavegacionClickBefore(teAccion, ref tlOk);
        }

        // ------------------------------------------------------- 
        // XRM TREBALL CANVIS AL FORMULARI
        // ------------------------------------------------------- 
        public override void _AddonsAddCustomObject(Control toControl)
        {
            // Each add-on control becomes a new tab. On the first call the grid is moved from the
            // interior panel into tabPageLineas and the tab control is shown; later calls find the
            // grid already there and only add the tab.
            if (toControl is ICustomObjectTab)
            {
                System.Windows.Forms.TabPage lTab = new System.Windows.Forms.TabPage(((ICustomObjectTab)toControl).TabText);
                toControl.Location = new System.Drawing.Point(0, 0);
                toControl.Dock = DockStyle.Fill;
                // TabIndex takes the page count before the new page is added, so the first custom
                // tab gets the count of the existing pages.
                toControl.TabIndex = ewtabcontrolLineas.TabPages.Count;
                lTab.Controls.Add(toControl);

                ewtabcontrolLineas.TabPages.Add(lTab);

                if ((mantegridLinies).Parent != tabPageLineas)
                {
                    ewpanelLineasInterior.Controls.Remove(mantegridLinies);
                    ewpanelLineasInterior.Controls.Add(ewtabcontrolLineas);

                    tabPageLineas.Controls.Add(mantegridLinies);
                    mantegridLinies.Top = 0;
                    mantegridLinies.Left = 0;
                    mantegridLinies.Width = tabPageLineas.Width;
                    mantegridLinies.Height = tabPageLineas.Height;
                    ewtabcontrolLineas.Visible = true;
                }
            }
            else
            {
                // Controls that do not implement ICustomObjectTab are rejected with an exception
                // instead of being added.
                throw new System.Exception("Se intenta añadir un objeto que no cumple la interfaz ICustomObjectTab");
            }
        }

        /// <perfil>1</perfil> 
        /// <resumen>Método NuevoDocumento</resumen>
        /// <remarks>Este método se lanza al pulsar el botón nuevo.</remarks>
        protected override void _Nuevo_Documento()
        {
            // Only the pass or fail result of the leave checks is used; this path does not save
            // the current batch before clearing it.
            bool tlGrabar = true;
            if (comprobacionesAbandonarDocumento(ref tlGrabar))
            {
                FUNCTIONS._BloquearFormulario(this, true);
                base._Nuevo_Documento();
                // After the base clears the document, New empties the number box so the user can
                // type or request a fresh number.
                New();
                FUNCTIONS._BloquearFormulario(this, false);
                txtNumero.Focus();
            }
        }

        /// <remarks>
        /// Se puede sobrecargar con el evento base.
        /// _Bloquear_Controles
        /// código propio…..
        /// </remarks>
        protected override void _Bloquear_Controles()
        {
            // Computed before the base call so the access and state decision is not affected by
            // the lock changes the base makes.
            Boolean tlBloquear = obtenerBloquearControles();

            // Bloqueos según locks
            base._Bloquear_Controles();

            // Bloqueos según documento
            this.txtNumero.ReadOnly = (string.IsNullOrWhiteSpace(txtNumero.Text) ? false : true);
            // The send date is never editable here; it only shows the value bound from the
            // document.
            txtFechaEnvio.Enabled = false;
            // The terminal combo stays editable only while the grid is empty.
            BloquearTerminal();
            // Only the pending states (PendienteEnvio, EnviadoIncorrecto, IncidenciaEnvio) leave
            // the requirement, grid and delete button editable; any other state locks them even
            // with full access.
            tlBloquear = tlBloquear || !EstadoPendiente();
            txtRequerimiento.ReadOnly = tlBloquear;
            mantegridLinies._ReadOnly = tlBloquear;
            btBorrar.Enabled = !tlBloquear;
        }


        /// <summary>
        /// Returns true (lock) when no batch is loaded and none is being created; otherwise it
        /// locks only for a read-only document or access other than Completo.
        /// </summary>
        protected Boolean obtenerBloquearControles()
        {
            Boolean tlOk = true;
            tlOk = (_EstadoDocumento != EstadosDocumento.HayDocumento) && _EstadoDocumento != EstadosDocumento.EntrandoNuevo;
            if (!tlOk)
            {
                tlOk = (_oDocumento._Solo_Lectura || (_NivelAcceso != _TiposAccesosPantalla.Completo));
            }
            return tlOk;
        }

        // ------------------------------------------------------- 
        // XRM BUGS BOTONERA
        // ------------------------------------------------------- 
        /// <perfil>1</perfil> 
        /// <resumen>Método Borrar_Documento</resumen>
        /// <remarks>Este método se lanza al pulsar el botón borrar.</remarks>
        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            // Deleting needs a batch number on screen and full access; the base then asks for
            // confirmation when llPreguntar is true.
            if (string.IsNullOrWhiteSpace(_oEnvios._Numero))
            {
                FUNCTIONS._MessageBox("Para poder continuar debe haber un número de envío en pantalla.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
                return;
            }
            if (_NivelAcceso != _TiposAccesosPantalla.Completo)
            {
                FUNCTIONS._MessageBox("No es posible borrar el envío debido a que el usuario activo tiene acceso a esta pantalla sólamente en modo 'Sólo lectura'.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            base._Borrar_Documento(llPreguntar);
            // Only when the delete left no document is focus returned to the number box; with a
            // document still loaded or an insert cancelled, focus is left as it is.
            switch (_EstadoDocumento)
            {
                case EstadosDocumento.NoHayDocumento:
                    txtNumero.Focus();
                    break;
                case EstadosDocumento.HayDocumento:         // Si he entrado con un documento.
                case EstadosDocumento.EntrandoNuevo:      // Si he cancelado una alta.
                    break;
            }
        }
        // -------------------------------------------------------
        // XRM ##BEGINCODE##     CARGA Y CREACIÓN DEL DOCUMENTO 
        // -------------------------------------------------------
        public void _CargarDocumento()
        {
            // _CargandoDocumento is raised while the bindings, locks and observations are
            // refreshed, and lowered only when all three have finished.
            _CargandoDocumento = true;
            _EstadoDocumento = EstadosDocumento.HayDocumento;
            _Binding();
            _Bloquear_Controles();
            _Refrescar_Observaciones();
            _CargandoDocumento = false;
        }

        /// <summary>
        /// Método que se llama antes de cambiar cualquier propiedad del documento que esta cargado en pantalla.
        /// Se tendria que llamar antes de cualquier cosa para marcar el documento como en modificación/inserción(Modificarlo que no sea donde estoy).
        /// De esta manera cuando intentes salir de la pantalla te pregunta por guardar o no los cambios que pueda haber efectuado el usuario.
        /// </summary>
        protected override void _Cargar_Propiedades_Documento()
        {
            // Copies the combo's SelectedText and the typed number into the document after the
            // base has loaded its own properties.
            base._Cargar_Propiedades_Documento();
            _oEnvios._Terminal = cmbTerminal.SelectedText;
            _oEnvios._Numero = txtNumero.Text;
        }

        // ------------------------------------------------------- 
        // XRM CONTROLS PROPIS DE LA PANTALLA
        // ------------------------------------------------------- 
        /// <perfil>3</perfil> 
        /// <resumen>Método ComprobarDocumentos</resumen> 
        public void _ComprobarDocumentos()
        {
            // Reapplies the locks from the current state and access level; no data is reloaded.
            _Bloquear_Controles();
        }

        /// <param name="tlNavegacion">
        /// Indica que la carga se hace desde los botones de navegación.
        /// </param>
        protected override void _Cargar_Documento(Boolean tlNavegacion = false)
        {
            base._Cargar_Documento(tlNavegacion);
        }

        /// <perfil>3</perfil> 
        /// <resumen> Método Refresh</resumen> 
        public void _Refresh()
        {
            // A refresh rereads all bindings, which also refreshes the header labels and the
            // stamp.
            _Binding();
        }

        /// <perfil>3</perfil> 
        /// <resumen> Método SetError_OnControl(string tcBinding, string tcMensaje)</resumen> 
        /// <remarks> Este sirve para especificar un mensaje de error a un control.</remarks>
        public void _SetError_OnControl(string tcBinding, string tcMensaje)
        {
        }

        // ---------------------------------------------- 
        // XRM   ACCIONS BOTONERA
        // ---------------------------------------------- 
        private Boolean Save()
        {
            //  GRABAR
            Boolean lgrabado = true;

            // With no document there is nothing to save and the result is true; otherwise the
            // document's own save result is returned, and BtEnvio_Click goes on only when it is
            // true.
            if (Documento != null)
                lgrabado = Documento._Save();

            return lgrabado;
        }

        private void New()
        {
            // The number box is cleared even when there is no document to reset.
            if (Documento != null)
                Documento._New();

            txtNumero.Text = "";
            txtNumero.Focus();
        }

        /// <summary>
        /// Se sobreescribe este método para ajustar los elementos visuales del formulario a los parámetros
        /// </summary>
        protected virtual void ajustesVisualesFormulario()
        {
            // Reads the ENVIO_FICHEROS_TICKETBAI section of the ini; trailing blanks are trimmed,
            // so "PRE " still shows the ENVÍO PRE label, while the comparison stays case-sensitive
            // and "pre" does not.
            string lcVal_INI = FUNCTIONS.LeerConfigIni("[ENVIO_FICHEROS_TICKETBAI]", "", "").TrimEnd();

            ewbtBuscar.Image = global::brinoria.images.Properties.Resources.zoom;
            ewbtBuscar._TeclaRapida = brinoria.formul.TeclasRapidas.Control_U;
            ewbtBuscar._Tooltip = "Buscar envío (Ctrl+U)";
            mantegridLinies._Grid._FiltrarPorColumna = true;
            mantegridLinies._Grid.AllowUserToOrderColumns = false;
            mantegridLinies._Grid.AllowUserToResizeColumns = false;
            mantegridLinies._Grid.AllowUserToResizeRows = false;
            lblEnviosCap.BringToFront();
            lblEnviosDetalle.BringToFront();
            // The base form's generic date controls are hidden because this screen shows the send
            // date in txtFechaEnvio instead.
            ewlabelFecha.Visible = false;
            txtFecha.Visible = false;
            ewSelloEnviado._Imagen = gardenix.factucert.Properties.Resources.sello_Enviado;
            ajustarTamanyoFormulario();

            if (lcVal_INI.Equals("PRE")) lblEnvioPre.Visible = true;

        }

        private void ajustarTamanyoFormulario()
        {
            // Screens under 1280 pixels wide or 768 high get a maximized window. Larger screens
            // get a fixed size centered on the working area: height above 800 gives 1280x800, 768
            // to 800 gives 1280x768. For example, a 1920x1080 screen with a 1040-pixel working
            // height gets 1280x800 with Top (1040-800)/2 = 120.
            if (Screen.PrimaryScreen.Bounds.Width >= 1280)
            {
                if (Screen.PrimaryScreen.Bounds.Height >= 768)
                {
                    if (Screen.PrimaryScreen.Bounds.Height > 800)
                    {
                        this.Size = new System.Drawing.Size(1280, 800);
                    }
                    else
                    {
                        this.Size = new System.Drawing.Size(1280, 768);
                    }

                    this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
                    this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
                }
                else
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Decides whether the current batch may be left and whether it should be saved (tlSave).
        /// With no number on screen, or with the document in use, leaving is allowed and tlSave
        /// stays true. An empty batch or a blank requirement needs confirmation: Yes discards
        /// (empty batches are deleted) and allows leaving without saving; No marks the requirement
        /// field when it is blank and refuses.
        /// </summary>
        private Boolean comprobacionesAbandonarDocumento(ref Boolean tlSave)
        {
            Boolean tlOk = true;
            tlSave = true;
            // The CAP case: nothing has been numbered yet, so there is nothing to check.
            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return tlOk;  // CAP
            if (_oDocumento._EnUso) return tlOk;
            Boolean llVacio = (Boolean)base._Documento._Documento_Vacio();
            if (llVacio || string.IsNullOrWhiteSpace(txtRequerimiento.Text))
            {

                if (_MessageBox("No se ha informado el requerimiento o no existen registros de facturación para enviar. " + System.Environment.NewLine + System.Environment.NewLine +
                    "Al salir de la pantalla no se grabará el registro de envío." + System.Environment.NewLine + System.Environment.NewLine + "¿Desea continuar?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                {
                    if (llVacio)
                        base._Documento._Delete();
                    // Any warning icon left on the requirement field by an earlier refusal is
                    // removed when the user agrees to discard.
                    OcultarAviso();
                    tlSave = false;
                    return true;
                }

                if (string.IsNullOrWhiteSpace(txtRequerimiento.Text))
                {
                    MostrarAviso(txtRequerimiento);
                }
                // Returning false makes the callers cancel the close, the navigation or the new
                // document.
                return false;
            }

            if ((Boolean)base._Documento._Documento_Vacio())
            {
                base._Documento._Delete();
                tlOk = true;
            }
            return tlOk;
        }

        /// <summary>
        /// The sent stamp is hidden for pending states and shown in front of the grid for every
        /// other state, so the user can see at once that the batch can no longer be edited.
        /// </summary>
        protected void refrescarSellos()
        {
            ewSelloEnviado.Enabled = true;
            if (EstadoPendiente())
            {
                ewSelloEnviado.Visible = false;
                return;
            }

            ewSelloEnviado.Visible = true;
            ewSelloEnviado.BringToFront();
        }

        /// <summary>
        /// Fills the header from the document: the state text, a font colour chosen by state group,
        /// the record count and the incident button, which is visible only when the incident text
        /// is not blank.
        /// </summary>
        protected void refrescarCabecera()
        {
            EstadoEnvioFactuCert lEstado = (EstadoEnvioFactuCert)((Envios)Documento)._EstadoEnvio;
            ewLabelCabEstado.Text = ((Envios)Documento)._EstadoTexto;

            // States not listed in the switch keep this starting colour.
            Color lc = Color.FromArgb(00, 00, 00);
            switch (lEstado)
            {
                case EstadoEnvioFactuCert.PendienteEnvio:
                case EstadoEnvioFactuCert.EnviadoAceptadoErrores:
                    lc = Color.FromArgb(239, 103, 0);
                    break;
                case EstadoEnvioFactuCert.EnviadoAceptado:
                    lc = Color.FromArgb(00, 138, 33);
                    break;
                case EstadoEnvioFactuCert.EnviadoRechazado:
                case EstadoEnvioFactuCert.EnviadoIncorrecto:
                case EstadoEnvioFactuCert.IncidenciaEnvio:
                    lc = Color.FromArgb(205, 56, 75);
                    break;
            }
            ewLabelCabEstado.ForeColor = lc;
            // The colour is set both on ForeColor and on the style properties, so the control's
            // own styling does not override the state colour.
            ewLabelCabEstado._PropiedadesDeEstilos._ColorFuente = lc;

            lblRegistrosNum.Text = Convert.ToString(((Envios)Documento)._NumRegistros).Trim();
            btVerIncidencia.Visible = !string.IsNullOrWhiteSpace(((Envios)Documento)._Incidencia);

        }

        /// <summary>
        /// Comprueba el estado del envío para bloquear o ocultar controles
        /// </summary>
        /// <returns> True si es pendiente o false en los otros estados</returns>
        private Boolean EstadoPendiente()
        {
            // Uses the same pending set as the locks and the stamp; a batch that was rejected as
            // incorrect or hit a send incident counts as pending and can be edited and sent again.
            EstadoEnvioFactuCert lEstado = (EstadoEnvioFactuCert)((Envios)Documento)._EstadoEnvio;
            switch (lEstado)
            {
                case EstadoEnvioFactuCert.PendienteEnvio:
                case EstadoEnvioFactuCert.EnviadoIncorrecto:
                case EstadoEnvioFactuCert.IncidenciaEnvio:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Creates the error provider on first use, then shows a warning icon inside the right edge
        /// of the control; the message always names the requirement field, whatever control is
        /// passed.
        /// </summary>
        private void MostrarAviso(Control toControl)
        {
            string lcMensaje = "Es obligatorio cumplementar el campo: Requerimiento.";
            if (_oErrorProvider == null)
            {
                _oErrorProvider = new ewErrorProvider(ewErrorProvider.ProviderIcon.Aviso);
            }
            _oErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            _oErrorProvider.SetIconAlignment(toControl, ErrorIconAlignment.MiddleRight);
            _oErrorProvider.SetIconPadding(toControl, -5);
            _oErrorProvider.SetError(toControl, lcMensaje);
        }

        /// <summary>
        /// Clears every error the provider shows, not only the one on the requirement field.
        /// </summary>
        private void OcultarAviso()
        {
            if (_oErrorProvider != null)
            {
                _oErrorProvider.Clear();
            }
        }

        // Subscripción de eventos
        private void SuscripcionEventos()
        {
            // Each handler is added once, from the constructor; CancelarEventos removes the same
            // set.
            txtNumero.KeyPress += new KeyPressEventHandler(ewtextboxNumero_KeyPress);
            btOpciones.Click += new EventHandler(BtOpciones_Click);
            ewbtBuscar.Click += new EventHandler(ewbtBuscar_Click);
            mantegridLinies._Row_New_Before += new Mantegrid._Row_New_Before_Handler(MantegridLinies__Row_New_Before);
            mantegridLinies._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(MantegridLinies__Row_Delete_Before);
            mantegridLinies._Row_Delete_After += new Mantegrid._Row_Delete_After_Handler(MantegridLinies__Row_Delete_After);
            mantegridLinies._Row_New_After += new Mantegrid._Row_New_After_Handler(MantegridLinies__Row_New_After);
            btVerIncidencia.Click += new EventHandler( BtVerIncidencia_Click);
        }

        // Desubscripción de eventos
        private void CancelarEventos()
        {
            // Removing a new delegate instance works because delegates compare equal when target
            // and method match.
            txtNumero.KeyPress -= new KeyPressEventHandler(ewtextboxNumero_KeyPress);
            btOpciones.Click -= new EventHandler(BtOpciones_Click);
            ewbtBuscar.Click -= new EventHandler(ewbtBuscar_Click);
            mantegridLinies._Row_New_Before -= new Mantegrid._Row_New_Before_Handler(MantegridLinies__Row_New_Before);
            mantegridLinies._Row_Delete_Before -= new Mantegrid._Row_Delete_Before_Handler(MantegridLinies__Row_Delete_Before);
            mantegridLinies._Row_Delete_After -= new Mantegrid._Row_Delete_After_Handler(MantegridLinies__Row_Delete_After);
            mantegridLinies._Row_New_After -= new Mantegrid._Row_New_After_Handler(MantegridLinies__Row_New_After);
            btVerIncidencia.Click -= new EventHandler(BtVerIncidencia_Click);
        }

        /// <summary>
        /// Shows the incident text in a read-only modal window; a blank incident opens nothing.
        /// </summary>
        private void BtVerIncidencia_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(((Envios)Documento)._Incidencia)) return;
            frmInformacion frm = new frmInformacion();
            frm.Text = "Incidencias";
            frm.Informacion = Convert.ToString(((Envios)Documento)._Incidencia);
            frm.MostarToolTip = false;
            frm._ReadOnly = true;
            frm._ShowDialog();
        }


        protected void ewbtBuscar_Click(object sender, EventArgs e)
        {
            buscarEnvio();
        }


        /// <summary>
        /// A fresh browser button is built for each search and given the current Envios; the
        /// handler is removed before it is added, so it is attached only once per instance.
        /// </summary>
        private void buscarEnvio()
        {
            // Creamos el botón que dispara el browser y llamamos a su evento click
            _BrowserEnvios = new btBrowEnvios();
            _BrowserEnvios._Documento = _oEnvios;
            _BrowserEnvios._Click_After -= _BrowserEnvios__Click_After;
            _BrowserEnvios._Click_After += _BrowserEnvios__Click_After;
            _BrowserEnvios.PerformClick();

        }

        // Se lanza cuando el browser devuelve el código seleccionado.
        private void _BrowserEnvios__Click_After(Boolean tlAceptar)
        {
            // Acts only when the browser was accepted and returned a non-blank code; the code is
            // trimmed before use.
            if (tlAceptar && !string.IsNullOrWhiteSpace(_BrowserEnvios._Codigo))
            {
                // Capturamos el código que nos envia el browser
                string lcCodigo = _BrowserEnvios._Codigo.Trim();
                if (!string.IsNullOrWhiteSpace(lcCodigo))
                {
                    // Grabamos el número en documento y actualizamos pantalla
                    _Nuevo_Documento();
                    txtNumero.Text = lcCodigo;
                    _oEnvios._Numero = txtNumero.Text;
                }
            }
        }
        // ------------------------------------------------------- 
        // XRM FI DE CONTROLS PROPIS DE LA PANTALLA
        // ------------------------------------------------------- 


        private void BtOpciones_Click(object sender, EventArgs e)
        {
            // Preparar menú 
            _MenuContext_Opciones.Items.Clear();

            // The menu is rebuilt on each click from the add-ons; when they add nothing, no menu
            // appears.
            _AddonPrepararMenu(_MenuContext_Opciones);
            // Mostrar menú
            if (_MenuContext_Opciones.Items.Count > 0)
            {
                btOpciones.ContextMenuStrip = _MenuContext_Opciones;
                btOpciones.ContextMenuStrip.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
            }
            // The strip is detached after being shown, so right-clicking the button does not open
            // it later.
            btOpciones.ContextMenuStrip = null;
        }

        /// <summary>
        /// Método que comprueba que la pantalla esta creada correctamente respecto a sus propiedades.
        /// </summary>
        private void PrepararPantalla()
        {
            // Takes the window title from the document and fits the interior panel 1 pixel inside
            // the lines panel and the grid inside that, 4 pixels from the top.
            this.Text = _oEnvios._TituloMante;
            ewpanelLineasInterior.Top = 1;
            ewpanelLineasInterior.Left = 1;
            ewpanelLineasInterior.Width = ewpanelLineas.Width - 2;
            ewpanelLineasInterior.Height = ewpanelLineas.Height - 2;

            mantegridLinies.Top = 4;
            mantegridLinies.Left = 0;
            mantegridLinies.Width = ewpanelLineasInterior.Width - 2;
            mantegridLinies.Height = ewpanelLineasInterior.Height - 2;
        }

        /// <summary>
        /// Evento que nos controla que hemos introducido un número de documento existente que esta en base de datos. En tal caso nos carga el documento.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewtextboxNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter on an editable number box is handled; once the box is read-only, Enter
            // does nothing.
            if (e.KeyChar != '\r' || txtNumero.ReadOnly)  // 13 = Enter  //Si no has pulsado Enter o el textbox está en ReadOnly no hacemos nada
                return;

            // Mirem que tingui permisos de manteniment per si posa un número que no existeix i forçar EE
            if (string.IsNullOrWhiteSpace(txtNumero.Text) && _NivelAcceso != _TiposAccesosPantalla.Completo)
            {
                base._MessageBox("No dispone de permisos para crear envíos.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // With a blank box a new number comes from _Suma_Numero(""); when it returns a
            // non-blank value that value is assigned to the document and focus moves to the
            // terminal, otherwise nothing changes.
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                string lcVal = "";
                lcVal = _oEnvios._Suma_Numero("");
                if (!string.IsNullOrWhiteSpace(lcVal))
                {
                    _oEnvios._Numero = lcVal;
                    System.Windows.Forms.Application.DoEvents();
                    cmbTerminal.Focus();
                }
                return;
            }

            // Tenemos el número en pantalla. Primera verificación.
            Int32 lnMaxNum = Int32.MaxValue;
            string cCodigo = txtNumero.Text;
            if (Convert.ToInt64(cCodigo) > lnMaxNum)
            {
                FUNCTIONS._MessageBox("Nº de envío superior al máximo permitido.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                txtNumero.Text = "";
                _oEnvios._Terminal = "";
                return;
            }

            // A number of zero (for example "000") is treated as no number: the box and terminal
            // are cleared and focus returns to the box.
            if (Convert.ToInt64(cCodigo) == 0)
            {
                txtNumero.Text = "";
                _oEnvios._Terminal = "";
                System.Windows.Forms.Application.DoEvents();
                txtNumero.Focus();
                return;
            }

            // Cargar envío
            if (_oEnvios._Comprobar_Existe_Documento(txtNumero.Text))
            {
                FUNCTIONS._BloquearFormulario(this, true);
                _oEnvios._Numero = txtNumero.Text;
                FUNCTIONS._BloquearFormulario(this, false);
                System.Windows.Forms.Application.DoEvents();
                cmbTerminal.Focus();
                return;
            }

            // No existe. Cargamos el número.
            _oEnvios._Numero = cCodigo;
            System.Windows.Forms.Application.DoEvents();
            cmbTerminal.Focus();
            return;
        }


        /// <summary>
        /// Asks before removing a record, with No as the default button; answering No sets tlOk to
        /// false so the grid keeps the row.
        /// </summary>
        private void MantegridLinies__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tdgvRowDelete == null) return;

            DialogResult result = base._MessageBox("¿Seguro que desea eliminar el registro de facturación seleccionado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
            tlOk = (result == DialogResult.Yes);
        }
        /// <summary>
        /// After a delete, the registered count is updated, the terminal may become editable again
        /// if the grid is now empty, and the header count is refreshed.
        /// </summary>
        private void MantegridLinies__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            _oEnvios._UpdateReg();
            BloquearTerminal();
            refrescarCabecera();
        }

        /// <summary>
        /// Kept in step with the delete handler: update the count, recheck the terminal lock and
        /// refresh the header.
        /// </summary>
        private void MantegridLinies__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            _oEnvios._UpdateReg();
            BloquearTerminal();
            refrescarCabecera();
        }

        /// <summary>
        /// Rows never come from the grid's own insert: a selection form filtered by the batch
        /// terminal is shown, its selected table is imported into the document, and tlOk is set to
        /// false so the grid adds no empty row of its own. The using block disposes the form once
        /// its selection has been read.
        /// </summary>
        private void MantegridLinies__Row_New_Before(ref Boolean tlOk, Boolean tlInsert = false)
        {
            DataTable ldt = null;
            using (frmRegFactVerifactu lFrm = new frmRegFactVerifactu(frmRegFactVerifactu.TipoSeleccion.SeleccionNoVeriFactu))
            {
                lFrm._TerminalFiltro = _oEnvios._Terminal;
                lFrm._ShowDialog();
                ldt = lFrm._dtSeleccion;
            }

            if (!_oEnvios._ImportarEnvios(ldt))
            {
                // A failed import shows a message only when the document filled _MsgError; the
                // count and header are refreshed in both cases.
                if (!string.IsNullOrWhiteSpace(_oEnvios._MsgError))
                {
                    FUNCTIONS._MessageBox(_oEnvios._MsgError, _oEnvios._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                }
            }
            _oEnvios._UpdateReg();
            BloquearTerminal();
            refrescarCabecera();
            tlOk = false;
        }
        // Comprueba el número de registros que contiene el envío para decidir si se puede o no cambiar de terminal.
        private void BloquearTerminal()
        {
            // Once the batch holds any record its terminal is fixed; with zero rows the combo is
            // editable.
            cmbTerminal.Enabled = (mantegridLinies._Grid.Rows.Count == 0);
        }

        private void PreparaComboTerminal()
        {
            // The terminal table must provide "codigo" and "nombre" columns; the code is the value
            // bound to _Terminal and the name is what the user sees.
            cmbTerminal.DataSource = _oEnvios._dtTerminales;
            this.cmbTerminal.ValueMember = "codigo";
            this.cmbTerminal.DisplayMember = "nombre";
        }

        // Lanza el envío a la AEAT
        private void BtEnvio_Click(object sender, EventArgs e)
        {
            EstadoEnvioFactuCert lEstado = (EstadoEnvioFactuCert)_oEnvios._EstadoEnvio;

            // A batch with no records or a blank requirement is refused before anything is saved.
            if (mantegridLinies._Grid.Rows.Count < 1 || string.IsNullOrWhiteSpace(txtRequerimiento.Text))
            {
                base._MessageBox("Imposible enviar." + System.Environment.NewLine + "No se han añadido registros de facturación para enviar o no se ha informado el requerimiento. ",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // The batch is saved before sending, and the certificate is checked only when
            // _CertSage is off; the helper shows the given message when the certificate is
            // missing.
            if (Save())
            {
                if (FACTUCERT._FactuCertConfig._CertSage || 
                    FunctionsFactuCert._CertificadoVerifactuDisponible("Para poder enviar documentos a la AEAT debe configurar el certificado para el terminal actual.", _ewMante._TituloMantenimiento))
                {
                    // Only pending batches can be sent; an accepted or rejected batch is refused
                    // here after the save.
                    if (!EstadoPendiente())
                    {
                        base._MessageBox("Imposible realizar el envío. Ya ha sido enviado a la AEAT.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    CertificationDA lDA = new CertificationDA();
                    // Each stored detail record must have an XML file in the C_E subfolder of the
                    // root; a blank Xml_ce or a missing file puts the record on a list of
                    // descriptions and on a list of ids to remove.
                    System.Collections.Generic.List<EstvericerDTO> lLista = lDA.EnviosLoadDetalle(_cEmpresa, _oEnvios._Guid_Id);
                    string nb = "";
                    System.Collections.Generic.List<string> listaIdEnvABorrar = new System.Collections.Generic.List<string>();
                    foreach (EstvericerDTO lDto in lLista)
                    {
                        if (string.IsNullOrWhiteSpace(lDto.Xml_ce.ToString()) || !System.IO.File.Exists(System.IO.Path.Combine(lcRutaRaizFicherosXML, "C_E\\" + lDto.Xml_ce)))
                        {
                            string lcStr = "";
                            // A TipoReg outside the enum gives an empty label, so that line reads
                            // ": " followed by the series and number, for example ": A-15".
                            if (Enum.IsDefined(typeof(TipoRegistroFactuCert), lDto.TipoReg))
                            {
                                lcStr = FUNCTIONS._GetEnumDescription((TipoRegistroFactuCert)lDto.TipoReg);
                            }
                            nb += lcStr + ": " + lDto.NumSerieFactura + System.Environment.NewLine;
                            listaIdEnvABorrar.Add(lDto.Guid_Id);
                        }
                    }

                    // With missing files the user either sends without those records (they are
                    // removed first) or cancels the whole send.
                    if (!string.IsNullOrWhiteSpace(nb))
                    {
                        if (base._MessageBox("No se ha localizado el fichero de los siguientes registros de facturación:" + System.Environment.NewLine +
                        nb + "¿Desea realizar el envío sin estos registros de facturación?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                        {
                            EliminarRegistrosSinXml(listaIdEnvABorrar);
                        }
                        else return;
                    }

                    // The result of EnviarDocumentos is not checked here.
                    EnviarDocumentos();
                }
            }
        }

        private void BtFicherosEnviados_Click(object sender, EventArgs e)
        {
            // The sent-files form is built for this batch first; it is shown only when it reports
            // records, otherwise a message says nothing has been sent.
            frmFicherosEnviados frm = new frmFicherosEnviados( _oEnvios._Guid_Id);
            if (frm._TotalRegistros > 0)
            {
                frm._cRutaRaizFicherosXml = lcRutaRaizFicherosXML;
                frm.ShowDialog();
            }
            else
                base._MessageBox("No existen ficheros enviados a la AEAT.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        /// <summary>
        /// Removes the listed records from the grid and the saved batch, then deletes the send and
        /// response files that the data layer lists for this batch.
        /// </summary>
        private void EliminarRegistrosSinXml(System.Collections.Generic.List<string> listaIdEnvABorrar)
        {
            // Del mantenimiento.
            CertificationDA lDA = new CertificationDA();
            // The loop runs from the last row to the first so removing a row does not shift the
            // rows still to be visited; each removal also lowers _NumRegistros by one, so 5
            // records with 2 missing files leave a count of 3.
            for (int i = mantegridLinies._Grid.Rows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow dr = mantegridLinies._Grid.Rows[i];
                Envios.EnviosDetalle.Linia lLinea = (Envios.EnviosDetalle.Linia)dr.DataBoundItem;
                if (listaIdEnvABorrar.Contains(lLinea._IdReg.Trim()))
                {
                    mantegridLinies._Grid.Rows.Remove(dr);
                    _oEnvios._NumRegistros -= 1;
                }
            }
            // The batch is saved once, after all removals, with true passed to _Save.
            _oEnvios._Save(true);

            // De la tabla estinfoenvver.
            System.Collections.Generic.List<string> listaFicheroEnvio = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> listaFicheroEnvioRes = new System.Collections.Generic.List<string>();
            lDA.ListadoEnviosXml_RegAdicional(_oEnvios._Guid_Id, ref listaFicheroEnvio, ref listaFicheroEnvioRes);
            // Files are deleted only if they exist, so a name listed by the data layer but already
            // gone from Envio or Respuestas is skipped.
            foreach (string nb in listaFicheroEnvio)
            {
                if (System.IO.File.Exists(System.IO.Path.Combine(lcRutaRaizFicherosXML, "Envio\\" + nb)))
                    System.IO.File.Delete(System.IO.Path.Combine(lcRutaRaizFicherosXML, "Envio\\" + nb));
            }
            foreach (string nb in listaFicheroEnvioRes)
            {
                if (System.IO.File.Exists(System.IO.Path.Combine(lcRutaRaizFicherosXML, "Respuestas\\" + nb)))
                    System.IO.File.Delete(System.IO.Path.Combine(lcRutaRaizFicherosXML, "Respuestas\\" + nb));
            }
        }

        /// <summary>
        /// Disables the send button for the whole operation and enables it again afterwards; the
        /// method returns true on every path.
        /// </summary>
        private Boolean EnviarDocumentos()
        {
            Boolean lOk = true;
            BtEnvio.Enabled = false;
            // The send runs only when FACTUCERT._TryBuy() returns false; otherwise the button is
            // just re-enabled.
            if (!FACTUCERT._TryBuy())
            {
                // The list is built from the rows currently in the grid, after any records without
                // XML have been removed.
                System.Collections.Generic.List<EnvioPendiente> lListaParaEnviar = crearListaEnvioPendienteDeLineas();

                // Llamada que realiza el envío
                CertificationControler.Instance.Methods.ExecuteCustomSend(lListaParaEnviar, _oEnvios, false);

                //Una vez realizado el envio se actualiza el documento de envio y se carga en pantalla.
                _oEnvios._Load();

                _Binding();
                _Bloquear_Controles();
                _Refrescar_Observaciones();
            }

            BtEnvio.Enabled = true;

            return lOk;
        }
        /// <summary>
        /// Turns each grid row into an EnvioPendiente. For every row the stored record is read,
        /// along with the ticket record for ticket rows or the invoice record otherwise, all for
        /// the current company and year.
        /// </summary>
        private System.Collections.Generic.List<EnvioPendiente> crearListaEnvioPendienteDeLineas()
        {
            CertificationDA lDA = new CertificationDA();
            System.Collections.Generic.List<EnvioPendiente> listaEnviarPendientes = new System.Collections.Generic.List<EnvioPendiente>();
            foreach (DataGridViewRow dr in mantegridLinies._Grid.Rows)
            {
                EnvioPendiente lEnPe = new EnvioPendiente();
                Envios.EnviosDetalle.Linia lLinea = (Envios.EnviosDetalle.Linia)dr.DataBoundItem;
                Boolean lbTipoTicket = (lLinea._TipoRegistro == (Int32)TipoRegistroFactuCert.Ticket);

                RegistroFcfactuvenDTO loFcFactuVen = null;
                EstvericerDTO loVericer = lDA.ObtenerRegistroEstvericert(_cEmpresa, lLinea._Numero, lLinea._Letra, EW_GLOBAL._GetVariable("wc_any").ToString().Trim(),
                                            lLinea._TipoRegistro, lLinea._IdReg);
                if (lbTipoTicket)
                    loFcFactuVen = lDA.ObtenerRegistroFcticket(_cEmpresa, lLinea._Letra, lLinea._Numero, EW_GLOBAL._GetVariable("wc_any").ToString().Trim());
                else
                    loFcFactuVen = lDA.ObtenerRegistroFcfactuven(_cEmpresa, lLinea._Factura, EW_GLOBAL._GetVariable("wc_any").ToString().Trim());

                // Separar la serie y el número
                if (!string.IsNullOrWhiteSpace(lLinea._Numero))
                {
                    lEnPe.Letra = lLinea._Letra;
                    lEnPe.Numero = lLinea._Numero;
                }
                else
                {
                    lEnPe.Numero = lLinea._Factura;
                }

                // Territory, draft flag and chain hash come from the ticket or invoice record, and
                // the time from the stored record's Fechareg.
                lEnPe.Territorio = loFcFactuVen.Territorio;
                lEnPe.Usuario = lLinea._Usuario;
                lEnPe.Borrador = loFcFactuVen.Borrador;
                lEnPe.Hora = Convert.ToDateTime(loVericer.Fechareg);
                lEnPe.HuellaString = loFcFactuVen.Huella;
                lEnPe.EsTicket = lbTipoTicket;
                lEnPe.EsAnulacion = (lLinea._TipoRegistro == (Int32)TipoRegistroFactuCert.FacturaAnulada);
                // Incidencia is set to true when the line's incident text is blank, and false when
                // it holds text.
                lEnPe.Incidencia = string.IsNullOrWhiteSpace(lLinea._Incidencia);
                lEnPe.Id_fc = lLinea._Id_fc;

                lEnPe.Id_reg = lLinea._IdReg.Trim();
                lEnPe.Id_env = lLinea._IdEnv;
                lEnPe.Xml_ce = loVericer.Xml_ce;
                // The record type sent is the one stored in the record read above, not the line's
                // own _TipoRegistro.
                lEnPe.TipoRegistro = (int)(TipoRegistroFactuCert )loVericer.TipoReg;
                listaEnviarPendientes.Add(lEnPe);
            }
            return listaEnviarPendientes;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only on an explicit dispose, then lets
            // the base release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnviosFactuCert));
            this.ewlabelNum = new brinoria.objetos.ewlabel();
            this.ewlabelTerm = new brinoria.objetos.ewlabel();
            this.txtNumero = new brinoria.objetos.ewtextbox();
            this.btOpciones = new brinoria.objetos.ewbutton();
            this.txtRequerimiento = new brinoria.objetos.ewtextbox();
            this.ewlabelReq = new brinoria.objetos.ewlabel();
            this.ewlabelFechaEnv = new brinoria.objetos.ewlabel();
            this.txtFechaEnvio = new brinoria.objetos.ewdate();
            this.lblEnviosDetalle = new brinoria.objetos.ewlabel();
            this.ewbtBuscar = new brinoria.objetos.ewbutton();
            this.lblRegistrosNum = new brinoria.objetos.ewlabel();
            this.btVerIncidencia = new brinoria.objetos.ewbutton();
            this.lblEnviosCap = new brinoria.objetos.ewlabel();
            this.ewSelloEnviado = new brinoria.objetos.UserControls.ewSello();
            this.lblRegistros = new brinoria.objetos.ewlabel();
            this.ewLabelCabEstado = new brinoria.objetos.ewlabel();
            this.BtEnvio = new brinoria.objetos.ewbutton();
            this.lblEnvioPre = new brinoria.objetos.ewlabel();
            this.BtFicherosEnviados = new brinoria.objetos.ewbutton();
            this.cmbTerminal = new brinoria.objetos.ewcombobox();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.FlatAppearance.BorderSize = 0;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir.FlatAppearance.BorderSize = 0;
            this.btImprimir.Location = new System.Drawing.Point(152, 2);
            this.btImprimir.TabIndex = 1;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.btSalir.TabIndex = 1;
            // 
            // btNavegacion
            // 
            this.btNavegacion.TabIndex = 0;
            // 
            // ewPanelBorderCabecera._Panel
            // 
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(1094, 118);
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(1096, 120);
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.lblEnvioPre);
            this.ewPanelContenido.Controls.Add(this.cmbTerminal);
            this.ewPanelContenido.Controls.Add(this.ewLabelCabEstado);
            this.ewPanelContenido.Controls.Add(this.btVerIncidencia);
            this.ewPanelContenido.Controls.Add(this.lblRegistrosNum);
            this.ewPanelContenido.Controls.Add(this.lblRegistros);
            this.ewPanelContenido.Controls.Add(this.txtFechaEnvio);
            this.ewPanelContenido.Controls.Add(this.ewlabelFechaEnv);
            this.ewPanelContenido.Controls.Add(this.ewlabelReq);
            this.ewPanelContenido.Controls.Add(this.txtRequerimiento);
            this.ewPanelContenido.Controls.Add(this.ewlabelNum);
            this.ewPanelContenido.Controls.Add(this.ewlabelTerm);
            this.ewPanelContenido.Controls.Add(this.txtNumero);
            this.ewPanelContenido.Size = new System.Drawing.Size(1094, 118);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelTerm, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelNum, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtRequerimiento, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelReq, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFechaEnv, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFechaEnvio, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lblRegistros, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lblRegistrosNum, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.btVerIncidencia, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewLabelCabEstado, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.cmbTerminal, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lblEnvioPre, 0);

            //
            // lbEnUso
            //
            this.lbEnUso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbEnUso.Location = new System.Drawing.Point(958, 88);
            // 
            // txtFecha
            // 
            this.txtFecha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFecha.Location = new System.Drawing.Point(634, 69);
            this.txtFecha.Size = new System.Drawing.Size(92, 24);
            this.txtFecha.TabIndex = 101;
            this.txtFecha.TabStop = false;
            this.txtFecha.Visible = false;
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelFecha.Location = new System.Drawing.Point(581, 72);
            this.ewlabelFecha.TabIndex = 100;
            this.ewlabelFecha.Visible = false;
            //
            // mantegridLinies
            //
            this.mantegridLinies._Anadir_Tooltip = "Añadir envíos";
            this.mantegridLinies._Borrar_Tooltip = "Borrar envíos";
            this.mantegridLinies.Location = new System.Drawing.Point(1, -8);
            this.mantegridLinies.Size = new System.Drawing.Size(1082, 485);
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.Location = new System.Drawing.Point(8, 227);
            this.ewpanelLineas.Size = new System.Drawing.Size(1096, 482);
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Location = new System.Drawing.Point(0, 0);
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(1094, 480);
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Controls.Add(this.BtFicherosEnviados);
            this.ewpanelCabecera.Controls.Add(this.BtEnvio);
            this.ewpanelCabecera.Controls.Add(this.ewbtBuscar);
            this.ewpanelCabecera.Controls.Add(this.btOpciones);
            this.ewpanelCabecera.Location = new System.Drawing.Point(11, 8);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btNuevo, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btBorrar, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btImprimir, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btOpciones, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.ewbtBuscar, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.BtEnvio, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.BtFicherosEnviados, 0);
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolLineas.Size = new System.Drawing.Size(992, 402);
            // 
            // tabPageLineas
            // 
            this.tabPageLineas.Size = new System.Drawing.Size(984, 373);
            // 
            // ewlabelNum
            // 
            this.ewlabelNum._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNum.AutoSize = true;
            this.ewlabelNum.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNum.Location = new System.Drawing.Point(11, 31);
            this.ewlabelNum.Name = "ewlabelNum";
            this.ewlabelNum.Size = new System.Drawing.Size(59, 17);
            this.ewlabelNum.TabIndex = 0;
            this.ewlabelNum.Text = "Número:";
            // 
            // ewlabelTerm
            // 
            this.ewlabelTerm._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTerm.AutoSize = true;
            this.ewlabelTerm.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTerm.Location = new System.Drawing.Point(229, 31);
            this.ewlabelTerm.Name = "ewlabelTerm";
            this.ewlabelTerm.Size = new System.Drawing.Size(60, 17);
            this.ewlabelTerm.TabIndex = 6;
            this.ewlabelTerm.Text = "Terminal:";
            // 
            // txtNumero
            // 
            this.txtNumero._CanChangeStyle = false;
            this.txtNumero._DescripcionError = "";
            this.txtNumero._DescripcionOpcional = null;
            this.txtNumero._EditMode = false;
            this.txtNumero._ErrorValidation = false;
            this.txtNumero._EsOpcionalConfigUser = false;
            this.txtNumero._NoMostrarTecladoTactil = false;
            this.txtNumero._PasswordChar = '\0';
            this.txtNumero._PermitirConfigUser = true;
            this.txtNumero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNumero._SoloNumeros = true;
            this.txtNumero._Tactil_Teclat_Numeric = false;
            this.txtNumero._Tooltip = "";
            this.txtNumero._UsuarioPermiteConfigUser = false;
            this.txtNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumero.Location = new System.Drawing.Point(111, 29);
            this.txtNumero.MaxLength = 0;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 24);
            this.txtNumero.TabIndex = 0;
            // 
            // btOpciones
            // 
            this.btOpciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btOpciones._Tooltip = "";
            this.btOpciones.BackColor = System.Drawing.Color.White;
            this.btOpciones.FlatAppearance.BorderSize = 0;
            this.btOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOpciones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btOpciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btOpciones.Location = new System.Drawing.Point(446, 3);
            this.btOpciones.Name = "btOpciones";
            this.btOpciones.Size = new System.Drawing.Size(70, 55);
            this.btOpciones.TabIndex = 5;
            this.btOpciones.Text = "Opciones";
            this.btOpciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btOpciones.UseVisualStyleBackColor = true;
            this.btOpciones.Visible = false;
            // 
            // txtRequerimiento
            // 
            this.txtRequerimiento._CanChangeStyle = false;
            this.txtRequerimiento._DescripcionError = "";
            this.txtRequerimiento._DescripcionOpcional = null;
            this.txtRequerimiento._EditMode = false;
            this.txtRequerimiento._ErrorValidation = false;
            this.txtRequerimiento._EsOpcionalConfigUser = false;
            this.txtRequerimiento._NoMostrarTecladoTactil = false;
            this.txtRequerimiento._PasswordChar = '\0';
            this.txtRequerimiento._PermitirConfigUser = true;
            this.txtRequerimiento._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtRequerimiento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtRequerimiento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtRequerimiento._SoloNumeros = false;
            this.txtRequerimiento._Tactil_Teclat_Numeric = false;
            this.txtRequerimiento._Tooltip = "";
            this.txtRequerimiento._UsuarioPermiteConfigUser = false;
            this.txtRequerimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRequerimiento.Location = new System.Drawing.Point(111, 69);
            this.txtRequerimiento.MaxLength = 18;
            this.txtRequerimiento.Name = "txtRequerimiento";
            this.txtRequerimiento.Size = new System.Drawing.Size(158, 24);
            this.txtRequerimiento.TabIndex = 2;
            // 
            // ewlabelReq
            // 
            this.ewlabelReq._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelReq.AutoSize = true;
            this.ewlabelReq.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelReq.Location = new System.Drawing.Point(11, 70);
            this.ewlabelReq.Name = "ewlabelReq";
            this.ewlabelReq.Size = new System.Drawing.Size(96, 17);
            this.ewlabelReq.TabIndex = 87;
            this.ewlabelReq.Text = "Requerimiento:";
            // 
            // ewlabelFechaEnv
            // 
            this.ewlabelFechaEnv._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFechaEnv.AutoSize = true;
            this.ewlabelFechaEnv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaEnv.Location = new System.Drawing.Point(521, 31);
            this.ewlabelFechaEnv.Name = "ewlabelFechaEnv";
            this.ewlabelFechaEnv.Size = new System.Drawing.Size(79, 17);
            this.ewlabelFechaEnv.TabIndex = 88;
            this.ewlabelFechaEnv.Text = "Fecha envío:";
            // 
            // txtFechaEnvio
            // 
            this.txtFechaEnvio._ErrorValidation = false;
            this.txtFechaEnvio._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaEnvio._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaEnvio._Intervalo_Ejercicio = false;
            this.txtFechaEnvio.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaEnvio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaEnvio.Location = new System.Drawing.Point(613, 29);
            this.txtFechaEnvio.Name = "txtFechaEnvio";
            this.txtFechaEnvio.Size = new System.Drawing.Size(112, 24);
            this.txtFechaEnvio.TabIndex = 89;
            this.txtFechaEnvio.TabStop = false;
            // 
            // lblEnviosDetalle
            // 
            this.lblEnviosDetalle._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEnviosDetalle._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
            this.lblEnviosDetalle.AutoSize = true;
            this.lblEnviosDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEnviosDetalle.Location = new System.Drawing.Point(11, 215);
            this.lblEnviosDetalle.Name = "lblEnviosDetalle";
            this.lblEnviosDetalle.Size = new System.Drawing.Size(220, 17);
            this.lblEnviosDetalle.TabIndex = 93;
            this.lblEnviosDetalle.Text = "Registros de facturación para enviar";
            // 
            // ewbtBuscar
            // 
            this.ewbtBuscar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtBuscar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtBuscar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtBuscar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtBuscar._Tooltip = "Buscar remesa";
            this.ewbtBuscar.FlatAppearance.BorderSize = 0;
            this.ewbtBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtBuscar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtBuscar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtBuscar.Location = new System.Drawing.Point(225, 3);
            this.ewbtBuscar.Name = "ewbtBuscar";
            this.ewbtBuscar.Size = new System.Drawing.Size(70, 55);
            this.ewbtBuscar.TabIndex = 16;
            this.ewbtBuscar.Text = "Buscar";
            this.ewbtBuscar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtBuscar.UseVisualStyleBackColor = true;
            // 
            // lblRegistrosNum
            // 
            this.lblRegistrosNum._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRegistrosNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRegistrosNum.AutoSize = true;
            this.lblRegistrosNum.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRegistrosNum.Location = new System.Drawing.Point(889, 73);
            this.lblRegistrosNum.Name = "lblRegistrosNum";
            this.lblRegistrosNum.Size = new System.Drawing.Size(15, 17);
            this.lblRegistrosNum.TabIndex = 96;
            this.lblRegistrosNum.Text = "0";
            // 
            // btVerIncidencia
            // 
            this.btVerIncidencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerIncidencia._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerIncidencia._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerIncidencia._Tooltip = "";
            this.btVerIncidencia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btVerIncidencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerIncidencia.Location = new System.Drawing.Point(957, 23);
            this.btVerIncidencia.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.btVerIncidencia.Name = "btVerIncidencia";
            this.btVerIncidencia.Size = new System.Drawing.Size(130, 26);
            this.btVerIncidencia.TabIndex = 97;
            this.btVerIncidencia.Text = "Ver incidencia";
            this.btVerIncidencia.UseVisualStyleBackColor = true;
            // 
            // lblEnviosCap
            // 
            this.lblEnviosCap._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEnviosCap._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
            this.lblEnviosCap.AutoSize = true;
            this.lblEnviosCap.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEnviosCap.Location = new System.Drawing.Point(13, 79);
            this.lblEnviosCap.Name = "lblEnviosCap";
            this.lblEnviosCap.Size = new System.Drawing.Size(135, 17);
            this.lblEnviosCap.TabIndex = 94;
            this.lblEnviosCap.Text = "Envío NO VERI*FACTU";
            // 
            // ewSelloEnviado
            // 
            this.ewSelloEnviado._ColorMarcoSelloTexto = System.Drawing.Color.Transparent;
            this.ewSelloEnviado._Font = new System.Drawing.Font("Arial", 20F);
            this.ewSelloEnviado._Imagen = ((System.Drawing.Image)(resources.GetObject("ewSelloEnviado._Imagen")));
            this.ewSelloEnviado._MarcoSelloTextoAncho = 0;
            this.ewSelloEnviado._MarcoSelloTextoMostrar = false;
            this.ewSelloEnviado._Modo_Diseño = false;
            this.ewSelloEnviado._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;
            this.ewSelloEnviado.BackColor = System.Drawing.Color.Transparent;
            this.ewSelloEnviado.GlassColor = System.Drawing.Color.Transparent;
            this.ewSelloEnviado.Location = new System.Drawing.Point(389, 300);
            this.ewSelloEnviado.Name = "ewSelloEnviado";
            this.ewSelloEnviado.Opacity = 100;
            this.ewSelloEnviado.Size = new System.Drawing.Size(200, 200);
            this.ewSelloEnviado.TabIndex = 91;
            this.ewSelloEnviado.TranspKey = System.Drawing.Color.White;
            // 
            // lblRegistros
            // 
            this.lblRegistros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRegistros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRegistros.AutoSize = true;
            this.lblRegistros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRegistros.Location = new System.Drawing.Point(749, 72);
            this.lblRegistros.Name = "lblRegistros";
            this.lblRegistros.Size = new System.Drawing.Size(134, 17);
            this.lblRegistros.TabIndex = 95;
            this.lblRegistros.Text = "Número de registros:";
            // 
            // ewLabelCabEstado
            // 
            this.ewLabelCabEstado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelCabEstado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLabelCabEstado.AutoSize = true;
            this.ewLabelCabEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCabEstado.Location = new System.Drawing.Point(749, 31);
            this.ewLabelCabEstado.Name = "ewLabelCabEstado";
            this.ewLabelCabEstado.Size = new System.Drawing.Size(119, 17);
            this.ewLabelCabEstado.TabIndex = 98;
            this.ewLabelCabEstado.Text = "Pendiente de envío";
            // 
            // BtEnvio
            // 
            this.BtEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.BtEnvio._PropiedadesDeEstilos._AplicarEstilos = false;
            this.BtEnvio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.BtEnvio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.BtEnvio._Tooltip = "";
            this.BtEnvio.BackColor = System.Drawing.Color.White;
            this.BtEnvio.FlatAppearance.BorderSize = 0;
            this.BtEnvio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtEnvio.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.BtEnvio.Image = ((System.Drawing.Image)(resources.GetObject("BtEnvio.Image")));
            this.BtEnvio.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.BtEnvio.Location = new System.Drawing.Point(298, 3);
            this.BtEnvio.Name = "BtEnvio";
            this.BtEnvio.Size = new System.Drawing.Size(70, 55);
            this.BtEnvio.TabIndex = 17;
            this.BtEnvio.Text = "Envío";
            this.BtEnvio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BtEnvio.UseVisualStyleBackColor = true;
            this.BtEnvio.Click += new System.EventHandler(this.BtEnvio_Click);
            // 
            // lblEnvioPre
            // 
            this.lblEnvioPre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEnvioPre._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Red;
            this.lblEnvioPre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnvioPre.AutoSize = true;
            this.lblEnvioPre.BackColor = System.Drawing.Color.Transparent;
            this.lblEnvioPre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEnvioPre.ForeColor = System.Drawing.Color.Red;
            this.lblEnvioPre.Location = new System.Drawing.Point(1017, 72);
            this.lblEnvioPre.Name = "lblEnvioPre";
            this.lblEnvioPre.Size = new System.Drawing.Size(72, 17);
            this.lblEnvioPre.TabIndex = 102;
            this.lblEnvioPre.Text = "ENVÍO PRE";
            this.lblEnvioPre.Visible = false;
            // 
            // BtFicherosEnviados
            // 
            this.BtFicherosEnviados._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.BtFicherosEnviados._PropiedadesDeEstilos._AplicarEstilos = false;
            this.BtFicherosEnviados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.BtFicherosEnviados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.BtFicherosEnviados._Tooltip = "";
            this.BtFicherosEnviados.BackColor = System.Drawing.Color.White;
            this.BtFicherosEnviados.FlatAppearance.BorderSize = 0;
            this.BtFicherosEnviados.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtFicherosEnviados.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.BtFicherosEnviados.Image = ((System.Drawing.Image)(resources.GetObject("BtFicherosEnviados.Image")));
            this.BtFicherosEnviados.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.BtFicherosEnviados.Location = new System.Drawing.Point(372, 3);
            this.BtFicherosEnviados.Name = "BtFicherosEnviados";
            this.BtFicherosEnviados.Size = new System.Drawing.Size(70, 55);
            this.BtFicherosEnviados.TabIndex = 17;
            this.BtFicherosEnviados.Text = "F.Enviados";
            this.BtFicherosEnviados.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BtFicherosEnviados.UseVisualStyleBackColor = true;
            this.BtFicherosEnviados.Click += new System.EventHandler(this.BtFicherosEnviados_Click);
            // 
            // cmbTerminal
            // 
            this.cmbTerminal._DescripcionError = "";
            this.cmbTerminal._DescripcionOpcional = null;
            this.cmbTerminal._EditMode = false;
            this.cmbTerminal._ErrorValidation = false;
            this.cmbTerminal._EsOpcionalConfigUser = false;
            this.cmbTerminal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbTerminal._PermitirConfigUser = true;
            this.cmbTerminal._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTerminal._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTerminal._UsuarioPermiteConfigUser = false;
            this.cmbTerminal.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTerminal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTerminal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbTerminal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTerminal.FormattingEnabled = true;
            this.cmbTerminal.Location = new System.Drawing.Point(291, 28);
            this.cmbTerminal.Name = "cmbTerminal";
            this.cmbTerminal.Size = new System.Drawing.Size(215, 24);
            this.cmbTerminal.TabIndex = 2;
            // 
            // frmEnviosFactuCert
            // 
            this._MostrarAccesoFavoritos = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1113, 718);
            this.Controls.Add(this.ewSelloEnviado);
            this.Controls.Add(this.lblEnviosCap);
            this.Controls.Add(this.lblEnviosDetalle);
            this.MinimumSize = new System.Drawing.Size(1021, 720);
            this.Name = "frmEnviosFactuCert";
            this.ShowIcon = false;
            this.Text = "Envío NO VERI*FACTU";
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.Controls.SetChildIndex(this.lblEnviosDetalle, 0);
            this.Controls.SetChildIndex(this.lblEnviosCap, 0);
            this.Controls.SetChildIndex(this.ewSelloEnviado, 0);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
