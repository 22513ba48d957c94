/*
 * A WinForms user control that edits one outgoing-mail setup: the sender address and display name,
 * a signature file, SMTP server settings, and OAuth connections for Microsoft and Google. Most
 * editable controls are two-way data-bound to properties of the control itself, and the notifying
 * setters skip unchanged values, so the bindings stay in step without echo loops. The
 * connection-type combo box decides which settings tab sits next to "Datos". The selected tab and
 * _TipoConexion then decide how the connect/disconnect buttons and token-expiry labels look, based
 * on the stored refresh-token expiry that SendMailOAuth2 helpers read. A test button checks the
 * SMTP fields and sends a message from the sender address to itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase;
using System.IO;
using System.Net.Mail;
using System.Net;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.formul.Forms;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.db;
using System.ComponentModel;
namespace brinoria.objetos.UserControls
{
    #region EmailConfig
    public partial class EmailConfig : UserControl, IEmailConfig, INotifyPropertyChanged
    {
        #region Evento notificilación cambios propiedades
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is copied to a local before the null test, so a handler removed between the
        /// test and the call cannot cause a null invocation. The name passed must match the bound
        /// property exactly, e.g. "_Email"; otherwise the Binding will not refresh its control.
        /// </summary>
        private void NotifyPropertyChanged(String tcPropiedadModificada)
        {
            PropertyChangedEventHandler loPropertyChanged = PropertyChanged;
            if (loPropertyChanged != null)
            {
                loPropertyChanged(this, new PropertyChangedEventArgs(tcPropiedadModificada));
            }
        }
        #endregion evento

        #region Variables Locales
        /// <summary>
        /// Subfolder appended to _cRutaFirmas to form the signature destination. It is read only
        /// inside _Configurar_Selector_Firma, which the constructor calls with this default. A host
        /// that changes it must call that public method again.
        /// </summary>
        public string _SubRutaFirmas { get; set; } = "inforaut\\";
        private string _cUsuarioOrigen = (EW_GLOBAL._GetVariable("wc_usuario") + "").Trim();
        public string _Grupo { get; set; } = "";
        public string _Opcion { get; set; } = "";
        /// <summary>
        /// Evaluated once when the field is initialised. The + "" turns a null global into an empty
        /// string, so Path.Combine gets no null argument. For example, "C:\srv" gives
        /// "C:\srv\email\", and with the default subfolder the signature destination becomes
        /// "C:\srv\email\inforaut\".
        /// </summary>
        private string _cRutaFirmas = Path.Combine(EW_GLOBAL._GetVariable("wc_iniservidor") + "", @"email\");
        private string _cEmail = "";
        private string _cNombre = "";
        private string _cServidor_SMTP = "";
        private string _cUsuario = "";
        private string _cPassword = "";
        private string _cFirma = "";

        /// <summary>
        /// When set to false, cmbTipo_SelectedIndexChanged returns immediately. Changing the combo
        /// then neither adds or removes tabs nor assigns _TipoConexion from that handler.
        /// </summary>
        public bool _EnvioDirecto { get; set; } = true;
        #endregion

        #region CONTROLES
        private ewErrorProvider _oErrorProvider;
        /// <summary>
        /// Obtiene o establece un control de tipo ewErrorProvider.
        /// </summary>
        [Category("Varios Ew"), DefaultValue(null), Description("Obtiene o establece un control de tipo ewErrorProvider."), Browsable(false)]
        protected ewErrorProvider _ErrorProvider
        {
            get
            {
                // The provider is created on first read, with blinking turned off and the icon
                // placed middle-left. A provider passed in through the setter is used as it is,
                // without these settings.
                if (_oErrorProvider == null)
                {
                    _oErrorProvider = new ewErrorProvider();
                    _oErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    _oErrorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
                } //fin if
                return _oErrorProvider;
            }
            set
            {
                _oErrorProvider = value;
            } //fin propiedad
        }
        #endregion

        #region Declaración Public Property
        private bool lReadOnly;
        public bool _ReadOnly
        {
            get { return lReadOnly; }
            // The flag is stored before setReadOnly runs, because setReadOnly, ConectarVisual and
            // DesconectarVisual read lReadOnly/_ReadOnly to decide which buttons stay enabled.
            set { lReadOnly = value; setReadOnly(value); }
        }
        public string _Email
        {
            get { return _cEmail; }
            set
            {
                // Returning early on an equal value means no PropertyChanged is raised for a value
                // the binding has just written back. The same guard appears in every notifying
                // setter below.
                if (_cEmail == value) { return; }
                _cEmail = value;
                NotifyPropertyChanged("_Email");
            } //fin de la propiedad
        }
        public string _Nombre
        {
            get { return _cNombre; }
            set
            {
                if (_cNombre == value) { return; }
                _cNombre = value;
                NotifyPropertyChanged("_Nombre");
            } //fin de la propiedad
        }
        public string _Servidor_SMTP
        {
            get { return _cServidor_SMTP; }
            set
            {
                if (_cServidor_SMTP == value) { return; }
                _cServidor_SMTP = value;
                NotifyPropertyChanged("_Servidor_SMTP");
            } //fin de la propiedad
        }
        private int _nPuerto;
        /// <summary>
        /// Bound to nudSmtpPuerto.Value, whose designer range is 0 to 99999 with a starting value
        /// of 0. The test send rejects any port of 0 or less.
        /// </summary>
        public int _ServerPort
        {
            get { return _nPuerto; }
            set
            {
                if (_nPuerto == value) { return; }
                _nPuerto = value;
                NotifyPropertyChanged("_ServerPort");
            } //fin de la propiedad
        }
        public string _Usuario
        {
            get { return _cUsuario; }
            set
            {
                if (_cUsuario == value) { return; }
                _cUsuario = value;
                NotifyPropertyChanged("_Usuario");
            } //fin de la propiedad
        }
        public string _Password
        {
            get { return _cPassword; }
            set
            {
                if (_cPassword == value) { return; }
                _cPassword = value;
                NotifyPropertyChanged("_Password");
            } //fin de la propiedad
        }
        public string _Firma
        {
            get { return _cFirma; }
            set
            {
                if (_cFirma == value) { return; }
                _cFirma = value;
                NotifyPropertyChanged("_Firma");
            } //fin de la propiedad
        }
        private bool _lRequiere_Autentificacion;
        /// <summary>
        /// Bound to chkAutentificacion.Checked with the OnPropertyChanged mode. setReadOnly reads
        /// it to keep the user and password boxes read-only while authentication is off.
        /// </summary>
        public bool _Requiere_Autentificacion
        {
            get { return _lRequiere_Autentificacion; }
            set
            {
                if (_lRequiere_Autentificacion == value) { return; }
                _lRequiere_Autentificacion = value;
                NotifyPropertyChanged("_Requiere_Autentificacion");
            } //fin de la propiedad
        }
        private bool _lUsar_Cifrado;
        public bool _Usar_Cifrado
        {
            get { return _lUsar_Cifrado; }
            set
            {
                if (_lUsar_Cifrado == value) { return; }
                _lUsar_Cifrado = value;
                NotifyPropertyChanged("_Usar_Cifrado");
            } //fin de la propiedad
        }

        /// <summary>
        /// A plain auto-property that raises no PropertyChanged, so assigning it from code does not
        /// move cmbTipo. The combo writes it through its SelectedIndex binding, and the selection
        /// handler also assigns it. The switches treat 0 as SMTP, 1 as Microsoft and 2 as Google.
        /// </summary>
        public int _TipoConexion { get; set; }
        /// <summary>
        /// Combobox de tipo de conexión (SMTP, Microsoft)
        /// </summary>
        public bool _SelectorTipoConexionVisible
        {
            get { return cmbTipo.Visible; }
            // Combo and label are hidden or shown together, so the caption never appears without
            // its selector.
            set { cmbTipo.Visible = value; lblTipo.Visible = value; }
        }

        /// <summary>
        /// Each removal is guarded by Contains, so repeated calls are harmless and only the Datos
        /// tab remains. A later selection change in cmbTipo with _EnvioDirecto true can still add
        /// one of these tabs back.
        /// </summary>
        public void _MostrarSoloTabDatos()
        {
            if (tabEmail.TabPages.Contains(tabSMTP))
            {
                tabEmail.TabPages.Remove(tabSMTP);
            }
            if (tabEmail.TabPages.Contains(tabMicrosoft))
            {
                tabEmail.TabPages.Remove(tabMicrosoft);
            }
            if (tabEmail.TabPages.Contains(tabGoogle))
            {
                tabEmail.TabPages.Remove(tabGoogle);
            }
            _SelectorTipoConexionVisible = false;
        }

        #endregion

        #region Constructor/Destructor
        public EmailConfig()
        {
            InitializeComponent();
            // Opciones iniciales del selector de tipo de conexión
            cmbTipo.Items.AddRange(new object[] { "SMTP", "Microsoft" });

            btVerFirma.Image = global::brinoria.images.Properties.Resources.search_16;
            _Configurar_Selector_Firma();
            // Binding happens after the combo items "SMTP" and "Microsoft" are added, so binding
            // SelectedIndex to _TipoConexion (initially 0) finds an item to select.
            // Comprobar_Autentificacion(true) then syncs the checkbox from
            // _Requiere_Autentificacion and blanks the user and password if it is false.
            _Binding();
            Comprobar_Autentificacion(true);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Each handler is removed before it is added. OnVisibleChanged fires every time the
            // control is shown or hidden, and this pattern leaves exactly one subscription instead
            // of one per visibility change.
            txtSmtpServer.TextChanged -= new EventHandler(this.txtSmtpServer_TextChanged);
            txtSmtpServer.TextChanged += new EventHandler(this.txtSmtpServer_TextChanged);

            txtSmtpPassword.GotFocus -= new EventHandler(this.txtSmtpPassword_GotFocus);
            txtSmtpPassword.GotFocus += new EventHandler(this.txtSmtpPassword_GotFocus);

            txtSmtpPassword.Leave -= new EventHandler(this.txtSmtpPassword_Leave);
            txtSmtpPassword.Leave += new EventHandler(this.txtSmtpPassword_Leave);

            txtSmtpPassword.MouseUp -= this.txtSmtpPassword_MouseUp;
            txtSmtpPassword.MouseUp += this.txtSmtpPassword_MouseUp;

            txtEmail.Validating -= this.txtEmail_Validating;
            txtEmail.Validating += this.txtEmail_Validating;
        }


        /// <summary>
        /// The address is checked only while the box is editable and not blank. An invalid address
        /// raises _Error_Validar_Email so the host can report it. e.Cancel is left false, so focus
        /// can still leave the box.
        /// </summary>
        private void txtEmail_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ewtextbox oTextBox = (ewtextbox)sender;
            if (!oTextBox.Enabled || oTextBox.ReadOnly) { return; }

            if (String.IsNullOrWhiteSpace(oTextBox.Text)) { return; }

            if ((sender != null))
            {

                if (!FUNCTIONS._Validar_Email(oTextBox.Text, false))
                {
                    Raise_Error_Validar_Email($"La dirección de correo introducida {oTextBox.Text} no es correcta.");
                }

                e.Cancel = false;
            }

        }

        /// <summary>
        /// Host-facing notification that carries the error text. Raise_Error_Validar_Email passes
        /// null as the EventArgs, so subscribers must not dereference e.
        /// </summary>
        public delegate void _Error_Validar_Email_Handler(object sender, System.EventArgs e, string tcErrorMessage);
        public event _Error_Validar_Email_Handler _Error_Validar_Email;
        private void Raise_Error_Validar_Email(string tcMensaje)
        {
            _Error_Validar_Email_Handler handler = _Error_Validar_Email;
            if (handler != null)
            {
                handler(this, null, tcMensaje);
            }
        }

        #endregion

        #region Eventos Password
        /// <summary>
        /// Tracks whether the password text has already been auto-selected since the box was
        /// entered. The first click selects everything and later clicks only place the caret. Leave
        /// resets the flag.
        /// </summary>
        bool _lPwdSelecionado = false;
        private void txtSmtpPassword_MouseUp(object sender, MouseEventArgs e)
        {
            // Nothing is selected when the user has dragged a selection (SelectionLength > 0), or
            // when a select-all has already happened since focus arrived.
            if (!_lPwdSelecionado && txtSmtpPassword.SelectionLength == 0)
            {
                _lPwdSelecionado = true;
                txtSmtpPassword.SelectAll();
            }
        }
        private void txtSmtpPassword_Leave(object sender, EventArgs e)
        {
            _lPwdSelecionado = false;
        }
        private void txtSmtpPassword_GotFocus(object sender, EventArgs e)
        {
            // Applies only when focus arrives with no mouse button held, such as by Tab. Setting
            // the flag here means the next click positions the caret instead of selecting
            // everything again.
            if (MouseButtons == (int)MouseButtons.None)
            {
                txtSmtpPassword.SelectAll();
                _lPwdSelecionado = true;
            }
        }
        #endregion

        #region Funcionalidad
        /// <summary>
        /// User and password also stay read-only while authentication is not required. All four
        /// OAuth buttons are first enabled or disabled as a block. VisualizacionControlesOAuth then
        /// corrects connect versus disconnect to match the stored token, when a provider tab is
        /// selected.
        /// </summary>
        private void setReadOnly(bool tlReadOnly)
        {
            txtEmail.ReadOnly = tlReadOnly;
            txNombreSender.ReadOnly = tlReadOnly;
            txtSmtpServer.ReadOnly = tlReadOnly;
            nudSmtpPuerto.ReadOnly = tlReadOnly;
            txtSmtpUsuario.ReadOnly = tlReadOnly || !_Requiere_Autentificacion;
            txtSmtpPassword.ReadOnly = tlReadOnly || !_Requiere_Autentificacion;
            txtSelFirma.Enabled = !tlReadOnly;
            chkAutentificacion.Enabled = !tlReadOnly;
            chkSmtpSSL.Enabled = !tlReadOnly;
            cmbTipo.Enabled = !tlReadOnly;
            btnConectarMicrosoft.Enabled = !tlReadOnly;
            btnDesconectarMicrosoft.Enabled = !tlReadOnly;
            btnConectarGoogle.Enabled = !tlReadOnly;
            btnDesconectarGoogle.Enabled = !tlReadOnly;

            VisualizacionControlesOAuth();
        }

        /// <summary>
        /// For each control, an existing binding is re-read from its source; otherwise the binding
        /// is created with formatting enabled. Email, name, user and password use the default
        /// OnValidation mode, so they reach their properties only when the box validates. Server,
        /// port, signature, both checkboxes and the combo push on every change. DataBindings[0] is
        /// read on the assumption that the control's only binding is the one added here.
        /// </summary>
        private void _Binding()
        {
            if (txtEmail.DataBindings["Text"] != null)
            {
                txtEmail.DataBindings[0].ReadValue();
            }
            else
            {
                txtEmail.DataBindings.Add("Text", this, "_Email", true);
            }

            if (txNombreSender.DataBindings["Text"] != null)
            {
                txNombreSender.DataBindings[0].ReadValue();
            }
            else
            {
                txNombreSender.DataBindings.Add("Text", this, "_Nombre", true);
            }

            if (txtSmtpServer.DataBindings["Text"] != null)
            {
                txtSmtpServer.DataBindings[0].ReadValue();
            }
            else
            {
                txtSmtpServer.DataBindings.Add("Text", this, "_Servidor_SMTP", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (nudSmtpPuerto.DataBindings["Value"] != null)
            {
                nudSmtpPuerto.DataBindings[0].ReadValue();
            }
            else
            {
                nudSmtpPuerto.DataBindings.Add("Value", this, "_ServerPort", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (txtSmtpUsuario.DataBindings["Text"] != null)
            {
                txtSmtpUsuario.DataBindings[0].ReadValue();
            }
            else
            {
                txtSmtpUsuario.DataBindings.Add("Text", this, "_Usuario", true);
            }

            if (txtSmtpPassword.DataBindings["Text"] != null)
            {
                txtSmtpPassword.DataBindings[0].ReadValue();
            }
            else
            {
                txtSmtpPassword.DataBindings.Add("Text", this, "_Password", true);
            }

            if (txtSelFirma.DataBindings["_SafeFileName"] != null)
            {
                txtSelFirma.DataBindings[0].ReadValue();
            }
            else
            {
                txtSelFirma.DataBindings.Add("_SafeFileName", this, "_Firma", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (chkAutentificacion.DataBindings["Checked"] != null)
            {
                chkAutentificacion.DataBindings[0].ReadValue();
            }
            else
            {
                chkAutentificacion.DataBindings.Add("Checked", this, "_Requiere_Autentificacion", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (chkSmtpSSL.DataBindings["Checked"] != null)
            {
                chkSmtpSSL.DataBindings[0].ReadValue();
            }
            else
            {
                chkSmtpSSL.DataBindings.Add("Checked", this, "_Usar_Cifrado", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            // Selector tipo de conexión (SMTP, Microsoft)
            if (cmbTipo.DataBindings["SelectedIndex"] != null)
            {
                cmbTipo.DataBindings[0].ReadValue();
            }
            else
            {
                cmbTipo.DataBindings.Add("SelectedIndex", this, "_TipoConexion", true, DataSourceUpdateMode.OnPropertyChanged);
            }
        }

        public void _Configurar_Selector_Firma()
        {
            // The handler is detached before it is reattached, so repeated calls do not stack
            // subscriptions. The dialog is limited to html files, and the destination folder is
            // rebuilt from _cRutaFirmas and the current _SubRutaFirmas.
            txtSelFirma._Evento_Seleccion_Realizada -= new txtSelFichero.Delegar_Seleccion_Realizada(this.txtSelSmtpFirma__Evento_Seleccion_Realizada);
            txtSelFirma._Tipo_Archivos = txtSelFichero.eTipo_Archivos.html;
            txtSelFirma._PathDestino = Path.Combine(_cRutaFirmas, _SubRutaFirmas);
            txtSelFirma._PreguntaBorrar = @"¿ Desea desvincular el archivo de firma de la configuración de correo ?";
            txtSelFirma._Evento_Seleccion_Realizada += new txtSelFichero.Delegar_Seleccion_Realizada(this.txtSelSmtpFirma__Evento_Seleccion_Realizada);
        }


        private void chkAutentificacion_Click(object sender, EventArgs e)
        {
            // Passes false so the state the user just clicked is kept rather than overwritten from
            // _Requiere_Autentificacion, which the checkbox binding updates on its own.
            Comprobar_Autentificacion(false);
        }

        #region Metodo: Comprobar_Autentificacion
        public void Comprobar_Autentificacion(bool binding = true)
        {
            // The credential boxes are editable only when the control is not read-only and the
            // checkbox is ticked. With binding true, the checkbox is then set from
            // _Requiere_Autentificacion.
            txtSmtpUsuario.ReadOnly = lReadOnly || !chkAutentificacion.Checked;
            txtSmtpPassword.ReadOnly = lReadOnly || !chkAutentificacion.Checked;

            if (binding)
            {
                chkAutentificacion.Checked = this._Requiere_Autentificacion;
            }

            // When authentication is off, both properties are emptied, and ReadValue pushes the
            // empty strings into the text boxes. Those bindings would otherwise wait for
            // validation before showing the change.
            if (!chkAutentificacion.Checked)
            {
                _Usuario = "";

                if (txtSmtpUsuario.DataBindings.Count > 0)
                {
                    txtSmtpUsuario.DataBindings[0].ReadValue();
                }


                _Password = "";
                if (txtSmtpPassword.DataBindings.Count > 0)
                {
                    txtSmtpPassword.DataBindings[0].ReadValue();
                }
            }
        }
        #endregion
        #endregion

        #region Funciones Internas

        #region Función _Probar_Configuracion_SMTP
        private void _Probar_Configuracion_SMTP()
        {
            string Mensaje = "La prueba de envío ha sido satisfactoria.";
            bool llOk = true;

            // Obtenemos los valores de los controles.
            string lcEmailSender;
            string lcServerSMTP;
            string lcUsuarioSMTP;
            string lcPasswordSMTP;
            int lnPuertoSMTP;

            // Values come from the controls rather than the bound properties. Text not yet
            // validated into _Email, _Usuario or _Password is therefore still the text that gets
            // tested.
            lcEmailSender = txtEmail.Text;
            lcServerSMTP = txtSmtpServer.Text;
            lcUsuarioSMTP = txtSmtpUsuario.Text;
            lcPasswordSMTP = txtSmtpPassword.Text;
            lnPuertoSMTP = Convert.ToInt32(nudSmtpPuerto.Value);

            // An empty or invalid sender stops the test before the other fields are looked at. An
            // empty message passed to SetError clears the error icon.
            if (string.IsNullOrWhiteSpace(lcEmailSender))
            {
                _ErrorProvider.SetError(txtEmail, "Debe indicar una dirección de Email");
                return;
            }
            if (!FUNCTIONS._Validar_Email(lcEmailSender, true))
            {
                _ErrorProvider.SetError(txtEmail, "Debe indicar una dirección de Email válida");
                return;
            }
            _ErrorProvider.SetError(txtEmail, "");


            // The remaining four checks each run even after an earlier one fails, so all missing
            // fields are flagged in one pass. For example, a blank server and port 0 mark both
            // controls before the method returns. User and password are demanded here whatever the
            // authentication checkbox says.
            if (string.IsNullOrWhiteSpace(lcServerSMTP))
            {
                _ErrorProvider.SetError(txtSmtpServer, "Debe indicar la dirección del servidor SMTP");
                llOk = false;
            }
            else
            {
                _ErrorProvider.SetError(txtSmtpServer, "");
            }

            if (string.IsNullOrWhiteSpace(lcUsuarioSMTP))
            {
                _ErrorProvider.SetError(txtSmtpUsuario, "Debe indicar el usuario para el servidor SMTP");
                llOk = false;
            }
            else
            {
                _ErrorProvider.SetError(txtSmtpUsuario, "");
            }


            if (string.IsNullOrWhiteSpace(lcPasswordSMTP))
            {
                _ErrorProvider.SetError(txtSmtpPassword, "Debe indicar el password para el servidor SMTP");
                llOk = false;
            }
            else
            {
                _ErrorProvider.SetError(txtSmtpPassword, "");
            }


            if (lnPuertoSMTP <= 0)
            {
                _ErrorProvider.SetError(nudSmtpPuerto, "Debe indicar un puerto para el servidor SMTP");
                llOk = false;
            }
            else
            {
                _ErrorProvider.SetError(nudSmtpPuerto, "");
            }

            if (!llOk)
            {
                return;
            }

            // The test message goes from the sender address to itself over the network, with
            // explicit credentials and SSL following the checkbox. SmtpClient.Send is synchronous,
            // so the UI thread waits for the server.
            MailMessage mail = new MailMessage();
            SmtpClient SmtpServer = new SmtpClient(lcServerSMTP);
            mail.From = new MailAddress(lcEmailSender);
            mail.To.Add(lcEmailSender);
            mail.Subject = "Prueba de email";
            mail.Body = "Esta es una prueba de envío de correo directo";
            SmtpServer.Port = Convert.ToInt32(lnPuertoSMTP);
            SmtpServer.UseDefaultCredentials = false;
            SmtpServer.Credentials = new System.Net.NetworkCredential(lcUsuarioSMTP, lcPasswordSMTP);
            SmtpServer.EnableSsl = chkSmtpSSL.Checked;
            SmtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;


            try
            {
                // SmtpException is caught first and gets its text from
                // FUNCTIONS._CheckSmtpException. Any other exception gets a generic message with
                // its inner message appended. Both kinds are logged, and llOk is set false so the
                // result box shows the exclamation icon instead of the asterisk.
                SmtpServer.Send(mail);
            }
            catch (SmtpException ex) // Control errores de autenticación.
            {
                Mensaje = FUNCTIONS._CheckSmtpException(SmtpServer, ex);
                llOk = false;
                DB.Registrar_Error(ex);
            }
            catch (Exception en)
            {
                Mensaje = "No ha sido posible realizar el envío correctamente." + Environment.NewLine + Environment.NewLine + en.InnerException.Message;
                llOk = false;
                DB.Registrar_Error(en);
            }

            if (llOk)
            {
                FUNCTIONS._MessageBox(Mensaje, "Envío de correo directo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
            }
            else
            {
                FUNCTIONS._MessageBox(Mensaje, "Envío de correo directo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
            }

        }
        #endregion
        #endregion

        #region evento Clicl btVerFirma

        private void btVerFirma_Click(object sender, EventArgs e)
        {
            // The full path joins the selector's destination folder and its current text. If the
            // file exists, it opens in a modal frmArtFoto with navigation hidden. Otherwise the
            // message shows the exact path that was looked for.
            string lcFichero = Path.Combine(txtSelFirma._PathDestino, txtSelFirma._Text);
            if (File.Exists(lcFichero))
            {
                frmArtFoto loImagen = new frmArtFoto() { _TituloFormulario = "Firma Email", _EsconderNavegacion = true };
                loImagen._ShowImage(lcFichero);
                loImagen._ShowDialog();
                return;
            }
            FUNCTIONS._MessageBox("No se ha encontrado la firma: " + Environment.NewLine + Environment.NewLine + lcFichero, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
        }
        #endregion

        #region evento _Evento_Seleccion_Realizada

        private void txtSelSmtpFirma__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            // The preview button is enabled only when a file has been chosen.
            btVerFirma.Enabled = !String.IsNullOrWhiteSpace(txtSelFirma._FileName);
            txtSelFirma._Evento_Seleccion_Realizada -= new txtSelFichero.Delegar_Seleccion_Realizada(this.txtSelSmtpFirma__Evento_Seleccion_Realizada);
            // Only the file name is kept, e.g. "D:\firmas\corp.html" becomes "corp.html". The
            // _SafeFileName binding, in OnPropertyChanged mode, then writes that name into _Firma.
            // The handler is detached around this assignment and _Save, so any selection event
            // raised meanwhile does not re-enter it.
            txtSelFirma._SafeFileName = !String.IsNullOrWhiteSpace(txtSelFirma._FileName) ? Path.GetFileName(txtSelFirma._FileName) : "";
            txtSelFirma._Save();
            txtSelFirma._Evento_Seleccion_Realizada += new txtSelFichero.Delegar_Seleccion_Realizada(this.txtSelSmtpFirma__Evento_Seleccion_Realizada);

        }

        #endregion


        #region txtSmtpServer_TextChanged
        private void txtSmtpServer_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke but does nothing while read-only, so loading a read-only
            // configuration never changes its stored port or SSL flag.
            if (txtSmtpServer.ReadOnly || String.IsNullOrWhiteSpace(txtSmtpServer.Text)) { return; }

            // Matching is exact after lowercasing and trimming, so partial names typed along the
            // way fall through to default and leave the port alone. For example, " SMTP.Gmail.com
            // " becomes "smtp.gmail.com", which selects port 587 with SSL checked.
            string lcDireccion = txtSmtpServer.Text.ToLower().Trim();

            decimal Puerto = -1;
            switch (lcDireccion)
            {
                case "smtp.live.com":
                case "smtp.mail.yahoo.com":
                    Puerto = 25;
                    chkSmtpSSL.Checked = true;
                    break;
                case "smtp.gmail.com":
                    Puerto = 587;
                    chkSmtpSSL.Checked = true;
                    break;
                case "smtp.aol.com":
                    Puerto = 587;
                    chkSmtpSSL.Checked = false;
                    break;
                case "smtp.office365.com":
                    Puerto = 587;
                    chkSmtpSSL.Checked = true;
                    break;
                default:
                    break;
            }

            // -1 is the "no preset" marker. On a match, the port is set on the up-down control,
            // which its binding passes on to _ServerPort, and the checkbox state is copied into
            // _Usar_Cifrado explicitly.
            if (Puerto != -1)
            {
                nudSmtpPuerto.Value = Puerto;
                _Usar_Cifrado = chkSmtpSSL.Checked;
            }
        }

        #endregion

        #region btProbarConfiguracion_Click
        private void btProbarConfiguracion_Click(object sender, EventArgs e)
        {
            _Probar_Configuracion_SMTP();
        }
        #endregion

        #region CMbTipo

        private void cmbTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hay ventanas que modifican el origen de datos (AdmDefinicionInformes)
            if (!_EnvioDirecto) { return; }
            // Tabs are shown or hidden by adding or removing the pages. Add appends at the end, so
            // the chosen provider tab follows Datos. Any index other than 0, 1 or 2, such as -1
            // for no selection, sets type 0 without touching the tabs.
            switch (cmbTipo.SelectedIndex)
            {
                case 0:
                    _TipoConexion = 0;
                    if (!tabEmail.TabPages.Contains(tabSMTP))
                    {
                        tabEmail.TabPages.Add(tabSMTP);
                    }

                    if (tabEmail.TabPages.Contains(tabMicrosoft))
                    {
                        tabEmail.TabPages.Remove(tabMicrosoft);
                    }

                    if (tabEmail.TabPages.Contains(tabGoogle))
                    {
                        tabEmail.TabPages.Remove(tabGoogle);
                    }
                    break;

                case 1:
                    _TipoConexion = 1;
                    if (tabEmail.TabPages.Contains(tabSMTP))
                    {
                        tabEmail.TabPages.Remove(tabSMTP);
                    }

                    if (!tabEmail.TabPages.Contains(tabMicrosoft))
                    {
                        tabEmail.TabPages.Add(tabMicrosoft);
                    }

                    if (tabEmail.TabPages.Contains(tabGoogle))
                    {
                        tabEmail.TabPages.Remove(tabGoogle);
                    }
                    break;

                case 2:
                    _TipoConexion = 2;
                    if (tabEmail.TabPages.Contains(tabSMTP))
                    {
                        tabEmail.TabPages.Remove(tabSMTP);
                    }

                    if (tabEmail.TabPages.Contains(tabMicrosoft))
                    {
                        tabEmail.TabPages.Remove(tabMicrosoft);
                    }

                    if (!tabEmail.TabPages.Contains(tabGoogle))
                    {
                        tabEmail.TabPages.Add(tabGoogle);
                    }
                    break;

                default:
                    _TipoConexion = 0;
                    break;
            }

        }


        #endregion

        #region btnConectarMicrosoft_Click
        private void btnConectarMicrosoft_Click(object sender, EventArgs e)
        {
            // Acts only when the type is Microsoft. A blank _Grupo falls back to the current
            // company group. The option "CopiaSeg" keeps credentials in an ini file, and any other
            // option uses the database. The sender comes from the current text of the boxes, not
            // from the bound properties.
            if (_TipoConexion == 1)
            {
                SendMailOAuth2Microsoft lOAuth2 = new SendMailOAuth2Microsoft();
                lOAuth2._Grupo = !String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual();
                lOAuth2.Opcion = _Opcion;
                lOAuth2._PersistenciaCredenciales = _Opcion == "CopiaSeg" ? SendMailOAuth2.PersistanceCredentials.FicheroIni : SendMailOAuth2.PersistanceCredentials.BBDD;
                lOAuth2.From = new Tuple<string, string, System.Text.Encoding>(txtEmail.Text, txNombreSender.Text, System.Text.Encoding.UTF8);

                if (lOAuth2.Conectar())
                {
                    // The expiry key is "COMU" plus the group; for example, group "01" gives
                    // "COMU01", read together with _Opcion and "Microsoft". A failed Conectar
                    // shows the helper's own error text instead.
                    String lcGrupoAdmListados = "COMU" + (!String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual());
                    String lcExpiracion = lOAuth2.ObtenerRefreshTokenExpiracion(lcGrupoAdmListados, _Opcion, "Microsoft");
                    ConectarVisual(lcExpiracion);
                }
                else
                {
                    FUNCTIONS._MessageBox("Se ha producido un error al conectar con Microsoft. " + lOAuth2._ErrorMessage, "Error conexión", MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                }
            }

        }
        #endregion

        #region btnDesconectarMicrosoft_Click
        private void btnDesconectarMicrosoft_Click(object sender, EventArgs e)
        {
            // Unlike connect, there is no type check here. The stored expiry for the same key is
            // deleted, and the button and label layout is then chosen by _TipoConexion.
            SendMailOAuth2Microsoft lOAuth2 = new SendMailOAuth2Microsoft();
            lOAuth2._Grupo = !String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual();
            lOAuth2.Opcion = _Opcion;
            lOAuth2._PersistenciaCredenciales = _Opcion == "CopiaSeg" ? SendMailOAuth2.PersistanceCredentials.FicheroIni : SendMailOAuth2.PersistanceCredentials.BBDD;

            String lcGrupoAdmListados = "COMU" + (!String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual());
            lOAuth2.EliminarRefreshTokenExpiration(lcGrupoAdmListados, _Opcion, "Microsoft");

            DesconectarVisual();
        }

        private void tabEmail_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching tabs re-reads the stored expiry, so a provider tab always opens showing
            // the current token state.
            VisualizacionControlesOAuth();
        }

        private void VisualizacionControlesOAuth()
        {
            String lcGrupoAdmListados;
            // Only the Microsoft and Google tabs trigger a lookup, and a new helper is built each
            // time so the store is read fresh. A blank expiry means no token, which gives the
            // disconnected layout. Also runs from setReadOnly to restore the correct button
            // states.
            if (tabEmail.SelectedTab == tabMicrosoft)
            {
                SendMailOAuth2Microsoft lOAuth2 = new SendMailOAuth2Microsoft();
                lOAuth2._Grupo = !String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual();
                lOAuth2.Opcion = _Opcion;
                lOAuth2._PersistenciaCredenciales = _Opcion == "CopiaSeg" ? SendMailOAuth2.PersistanceCredentials.FicheroIni : SendMailOAuth2.PersistanceCredentials.BBDD;
                lcGrupoAdmListados = "COMU" + (!String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual());
                String lcExpiracion = lOAuth2.ObtenerRefreshTokenExpiracion(lcGrupoAdmListados, _Opcion, "Microsoft");

                if (string.IsNullOrWhiteSpace(lcExpiracion))
                {
                    DesconectarVisual();
                }
                else
                {
                    ConectarVisual(lcExpiracion);
                }
            }
            else if (tabEmail.SelectedTab == tabGoogle)
            {
                SendMailOAuth2Google lOAuth2 = new SendMailOAuth2Google();
                lOAuth2._Grupo = !String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual();
                lOAuth2.Opcion = _Opcion;
                lOAuth2._PersistenciaCredenciales = _Opcion == "CopiaSeg" ? SendMailOAuth2.PersistanceCredentials.FicheroIni : SendMailOAuth2.PersistanceCredentials.BBDD;
                lcGrupoAdmListados = "COMU" + (!String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual());
                String lcExpiracion = lOAuth2.ObtenerRefreshTokenExpiracion(lcGrupoAdmListados, _Opcion, "Google");

                if (string.IsNullOrWhiteSpace(lcExpiracion))
                {
                    DesconectarVisual();
                }
                else
                {
                    ConectarVisual(lcExpiracion);
                }
            }
        }

        private void ConectarVisual(string expiracion)
        {
            // Controls are chosen by _TipoConexion, not by the selected tab. The raw expiry text
            // is displayed. It turns red when it parses, in the current culture, to a time before
            // now, or when it fails to parse, in which case the error is logged. Otherwise it is
            // black. Both the style colour and ForeColor are set.
            switch (_TipoConexion)
            {
                case 1:
                    btnConectarMicrosoft.Enabled = false;
                    btnDesconectarMicrosoft.Enabled = !_ReadOnly;

                    lblExpiracion.Visible = true;
                    lblExpiracionFecha.Visible = true;
                    lblExpiracionFecha.Text = expiracion;
                    try
                    {

                        if (Convert.ToDateTime(expiracion) < System.DateTime.Now)
                        {
                            lblExpiracionFecha._PropiedadesDeEstilos._ColorFuente = Color.Red;
                            lblExpiracionFecha.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblExpiracionFecha._PropiedadesDeEstilos._ColorFuente = Color.Black;
                            lblExpiracionFecha.ForeColor = Color.Black;
                        }

                    }
                    catch (Exception e)
                    {
                        DB.Registrar_Error(e);
                        lblExpiracionFecha._PropiedadesDeEstilos._ColorFuente = Color.Red;
                        lblExpiracionFecha.ForeColor = Color.Red;
                    }
                    break;

                case 2:
                    btnConectarGoogle.Enabled = false;
                    btnDesconectarGoogle.Enabled = !_ReadOnly;

                    lblExpiracionGoogle.Visible = true;
                    lblExpiracionFechaGoogle.Visible = true;
                    lblExpiracionFechaGoogle.Text = expiracion;
                    try
                    {

                        if (Convert.ToDateTime(expiracion) < System.DateTime.Now)
                        {
                            lblExpiracionFechaGoogle._PropiedadesDeEstilos._ColorFuente = Color.Red;
                            lblExpiracionFechaGoogle.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblExpiracionFechaGoogle._PropiedadesDeEstilos._ColorFuente = Color.Black;
                            lblExpiracionFechaGoogle.ForeColor = Color.Black;
                        }

                    }
                    catch (Exception e)
                    {
                        DB.Registrar_Error(e);
                        lblExpiracionFechaGoogle._PropiedadesDeEstilos._ColorFuente = Color.Red;
                        lblExpiracionFechaGoogle.ForeColor = Color.Red;
                    }
                    break;

                default:
                    break;
            }
        }

        private void DesconectarVisual()
        {
            // The reverse of ConectarVisual: connect is enabled unless the control is read-only,
            // disconnect is disabled, and the expiry caption and date are hidden.
            switch (_TipoConexion)
            {
                case 1:
                    btnConectarMicrosoft.Enabled = !_ReadOnly;
                    btnDesconectarMicrosoft.Enabled = false;

                    lblExpiracion.Visible = false;
                    lblExpiracionFecha.Visible = false;
                    break;

                case 2:
                    btnConectarGoogle.Enabled = !_ReadOnly;
                    btnDesconectarGoogle.Enabled = false;

                    lblExpiracionGoogle.Visible = false;
                    lblExpiracionFechaGoogle.Visible = false;
                    break;

                default:
                    break;
            }
        }

        private void btnConectarGoogle_Click(object sender, EventArgs e)
        {
            // The Google counterpart of the Microsoft connect. It requires type 2 and reads the
            // expiry under the same "COMU" + group key, with the provider name "Google".
            if (_TipoConexion == 2)
            {
                SendMailOAuth2Google lOAuth2 = new SendMailOAuth2Google();
                lOAuth2._Grupo = !String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual();
                lOAuth2.Opcion = _Opcion;
                lOAuth2._PersistenciaCredenciales = _Opcion == "CopiaSeg" ? SendMailOAuth2.PersistanceCredentials.FicheroIni : SendMailOAuth2.PersistanceCredentials.BBDD;
                lOAuth2.From = new Tuple<string, string, System.Text.Encoding>(txtEmail.Text, txNombreSender.Text, System.Text.Encoding.UTF8);

                if (lOAuth2.Conectar())
                {
                    String lcGrupoAdmListados = "COMU" + (!String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual());
                    String lcExpiracion = lOAuth2.ObtenerRefreshTokenExpiracion(lcGrupoAdmListados, _Opcion, "Google");
                    ConectarVisual(lcExpiracion);
                }
                else
                {
                    FUNCTIONS._MessageBox("Se ha producido un error al conectar con Google. " + lOAuth2._ErrorMessage, "Error conexión", MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                }
            }
        }

        private void btnDesconectarGoogle_Click(object sender, EventArgs e)
        {
            // Deletes the stored Google expiry for the current group and option without checking
            // the type. DesconectarVisual then updates the controls that match _TipoConexion.
            SendMailOAuth2Google lOAuth2 = new SendMailOAuth2Google();
            lOAuth2._Grupo = !String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual();
            lOAuth2.Opcion = _Opcion;
            lOAuth2._PersistenciaCredenciales = _Opcion == "CopiaSeg" ? SendMailOAuth2.PersistanceCredentials.FicheroIni : SendMailOAuth2.PersistanceCredentials.BBDD;

            String lcGrupoAdmListados = "COMU" + (!String.IsNullOrWhiteSpace(_Grupo) ? _Grupo : GrupoEmpresa._CodigoGrupoActual());
            lOAuth2.EliminarRefreshTokenExpiration(lcGrupoAdmListados, _Opcion, "Google");

            DesconectarVisual();
        }
        #endregion
    }
    #endregion
}
