/*
 * Edits FTP connection settings held in a ConfComOffline object, or switches to an OneDriveConfig
 * panel through two radio buttons, and can test the FTP connection. _Negocio must be set before
 * _Binding. _Binding links each field to a _Negocio property, or rereads the value if the link
 * already exists, then passes _Negocio to the panel. ProbarConfiguracion validates, snapshots the
 * controls into an FtpUserData, tests it, and keeps the snapshot on success for
 * ComprobacionEjecutada. _ReadOnly, SetReadOnlyTo and the two radio handlers together decide which
 * fields are editable.
 */
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Mantes;
using brinoria.db;
using brinoria.global;
using brinoria.global.DependencyInjection;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public partial class FtpConfigUC : UserControl
    {
        /// <summary>
        /// Set to true only by a successful ProbarConfiguracion; the ComprobacionEjecutada getter
        /// may later clear it.
        /// </summary>
        private bool _lComprobacionEjecutada = false;
        /// <summary>
        /// Snapshot of the control values that last passed the connection test.
        /// </summary>
        private FtpUserData _configuracionComprobada;
        /// <summary>
        /// Dereferenced by ValidarParametros and _Binding, so it must be assigned before either
        /// runs.
        /// </summary>
        public ConfComOffline _Negocio { get; set; }

        public OneDriveConfig _OneDriveConfig { get; set; }

        /// <summary>
        /// The getter compares a fresh ObtenerConfiguracion snapshot with the stored one using
        /// FtpUserData.Equals. Once that comparison fails, the field is overwritten with false. It
        /// then stays false until the next successful test, even if the controls are set back to
        /// the tested values.
        /// </summary>
        public bool ComprobacionEjecutada
        {
            get
            {
                if (_lComprobacionEjecutada)
                {
                    if (_configuracionComprobada != null)
                    {
                        _lComprobacionEjecutada = ObtenerConfiguracion().Equals(_configuracionComprobada);
                    }
                    else
                    {
                        _lComprobacionEjecutada = false;
                    }
                    
                }

                return _lComprobacionEjecutada;
            }
            private set => _lComprobacionEjecutada = value;
        }

        /// <summary>
        /// The field is stored before SetReadOnlyTo runs, because SetReadOnlyTo and the radio
        /// handlers read _lReadOnly rather than their argument.
        /// </summary>
        public bool _ReadOnly { get { return _lReadOnly; } 
            set 
            {
                _lReadOnly = value;
                SetReadOnlyTo(value);
            } 
        }

        private bool _lReadOnly = false;

        public FtpConfigUC()
        {
            InitializeComponent();

            // When EW_GLOBAL._EsEjecutable is false, construction stops here, so _OneDriveConfig
            // stays null and no radio handlers are attached. SetReadOnlyTo returns early under the
            // same condition, so it never touches the null panel.
            if (!EW_GLOBAL._EsEjecutable)
                return;

            _OneDriveConfig = new OneDriveConfig { Location = new Point(125, 140) };

            Controls.Add(_OneDriveConfig);

            ewradiobutton1.CheckedChanged += ewradiobutton1_CheckedChanged;
            ewradiobutton2.CheckedChanged += ewradiobutton2_CheckedChanged;
        }

        /// <summary>
        /// Locks or unlocks every FTP field and the panel at once. When unlocking, it reruns the
        /// second radio's handler. If that radio is checked, the FTP fields are locked again and
        /// the panel is opened; if not, the panel is disabled.
        /// </summary>
        void SetReadOnlyTo(bool valor)
        {
            if (!EW_GLOBAL._EsEjecutable)
                return;

            txtServidor.ReadOnly = valor;
            nudPuerto.ReadOnly = valor;
            txtProxi.ReadOnly = valor;
            txtUsuario.ReadOnly = valor;
            txtPassword.ReadOnly = valor;
            txtCarpeta.ReadOnly = valor;
            btProbarConfiguracion.Enabled = !valor;
            chkActivo.Enabled = !valor;
            chkUseSSL.Enabled = !valor;
            // Certificate validation is editable only while SSL/TLS is ticked.
            chkValidateFTPSCert.Enabled = !valor && chkUseSSL.Checked;

            _OneDriveConfig._ReadOnly = valor;
            ewradiobutton1.Enabled = !_lReadOnly;
            ewradiobutton2.Enabled = !_lReadOnly;

            if (!_lReadOnly)
            {
                ewradiobutton2_CheckedChanged(ewradiobutton2, null);
            }
        }

        private void BtProbarConfiguracion_Click(object sender, EventArgs e)
        {
            ProbarConfiguracion();
        }

        /// <summary>
        /// Comprueba el acceso a FTP según los datos de la configuración
        /// </summary>
        /// <param name="final">final es true si comprueba la configuración antes de guardar la configuración, pero sin mostrar mensaje si no error</param>
        public bool ProbarConfiguracion(bool final = false)
        {
            // With final true, only the success message is suppressed; validation and connection
            // failures are still shown. Returns true only when Comprobar_Conexion succeeds.
            bool lProbado = false;

            //Validamos parámetros de configuración
            if (!ValidarParametros(out string mensaje))
            {
                ShowMessage(mensaje);
                return lProbado;
            }

            var ftp_data = ObtenerConfiguracion();

            // The rule object comes from the injector and is switched to FTP mode with the
            // snapshot before the connection check.
            AsistenteOfflineBizRule abr = DependencyInjector.Instance.Retrieve<AsistenteOfflineBizRule>();  
            abr.IsFTP = true;
            abr.ftp_user_data = ftp_data;

            if (OfflineUpAndDown.Comprobar_Conexion(abr, false))
            {
                _configuracionComprobada = ftp_data;
                _lComprobacionEjecutada = true;
                if (!final)
                {
                    ShowMessage("Prueba de sincronización FTP completada con éxito");
                }
                lProbado = true;
            }
            else
            {
                // The error text is read from abr.ftp_user_data and then emptied after it has been
                // displayed.
                ShowMessage("Prueba de sincronización FTP no completada" + Environment.NewLine + Environment.NewLine + abr.ftp_user_data.error_message);
                abr.ftp_user_data.error_message = "";
            }

            return lProbado;
        }

        /// <summary>
        /// Checks the bound _Negocio properties, not the text boxes, so it sees only values that
        /// binding has already pushed. Every check runs and adds its own line to the message; a
        /// blank server and password produce two lines. Port and folder are not checked.
        /// </summary>
        private bool ValidarParametros(out string mensaje)
        {
            bool valido = true;
            mensaje=string.Empty;

            if (string.IsNullOrWhiteSpace(_Negocio.Servidor))
            {
                valido = false;
                mensaje += "El servidor no puede estar en blanco" + Environment.NewLine;
            }

            if (string.IsNullOrWhiteSpace(_Negocio.Usuario))
            {
                valido = false;
                mensaje += "El usuario no puede estar en blanco" + Environment.NewLine;
            }

            if (string.IsNullOrWhiteSpace(_Negocio.Password))
            {
                valido = false;
                mensaje += "El password no puede estar en blanco" + Environment.NewLine;
            }

            return valido;
        }

        /// <summary>
        /// Only trailing whitespace is trimmed; leading spaces stay. The port is taken from
        /// nudPuerto, whose maximum is 99999.
        /// </summary>
        internal FtpUserData ObtenerConfiguracion()
        {
            return new FtpUserData
            {
                server = txtServidor.Text.TrimEnd(),
                user = txtUsuario.Text.TrimEnd(),
                password = txtPassword.Text.TrimEnd(),
                port = nudPuerto.Value,
                proxy = txtProxi.Text.TrimEnd(),
                rutaserv = txtCarpeta.Text.TrimEnd(),
                ftp_activo = chkActivo.Checked,
                use_ssl_tls = chkUseSSL.Checked,
                validate_server_cert = chkValidateFTPSCert.Checked
            };

        }

        protected void ShowMessage(string message)
        {
           MessageBox.Show(message,"Configuración conexión FTP", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Calls GetCadenaEncriptada on _ConfiguracionFtp before any binding is read. For each
        /// control, an existing binding is refreshed with ReadValue, and a binding is added only if
        /// none exists. This lets _Binding run repeatedly without adding a second binding to the
        /// same property, which DataBindings rejects. Index 0 is assumed to be the binding just
        /// looked up.
        /// </summary>
        public void _Binding()
        {
            this._Negocio.GetCadenaEncriptada(this._Negocio._ConfiguracionFtp);

            // Which radio button starts checked follows _Negocio._Conexion through
            // _SelectedItemIndexEx.
            if (ewradiobuttonGroup1.DataBindings["_SelectedItemIndexEx"] != null)
                ewradiobuttonGroup1.DataBindings[0].ReadValue();
            else
                this.ewradiobuttonGroup1.DataBindings.Add("_SelectedItemIndexEx", _Negocio, "_Conexion", true);

            if (txtServidor.DataBindings["Text"] != null)
                txtServidor.DataBindings[0].ReadValue();
            else
                this.txtServidor.DataBindings.Add("Text", _Negocio, "Servidor", true);

            if (this.nudPuerto.DataBindings["Value"] != null)
                nudPuerto.DataBindings[0].ReadValue();
            else
                this.nudPuerto.DataBindings.Add("Value", _Negocio, "Puerto", true);

            if (txtProxi.DataBindings["Text"] != null)
                txtProxi.DataBindings[0].ReadValue();
            else
                this.txtProxi.DataBindings.Add("Text", _Negocio, "Proxy", true);

            if (this.chkUseSSL.DataBindings["Checked"] != null)
                this.chkUseSSL.DataBindings[0].ReadValue();
            else
                this.chkUseSSL.DataBindings.Add("Checked", this._Negocio, "Use_SSL_TLS", true);

            if (this.chkValidateFTPSCert.DataBindings["Checked"] != null)
                this.chkValidateFTPSCert.DataBindings[0].ReadValue();
            else
                this.chkValidateFTPSCert.DataBindings.Add("Checked", this._Negocio, "Validate_Server_Cert", true);

            if (this.chkActivo.DataBindings["Checked"] != null)
                this.chkActivo.DataBindings[0].ReadValue();
            else
                this.chkActivo.DataBindings.Add("Checked", this._Negocio, "FTP_Activo", true);

            if (txtUsuario.DataBindings["Text"] != null)
                txtUsuario.DataBindings[0].ReadValue();
            else
                this.txtUsuario.DataBindings.Add("Text", _Negocio, "Usuario", true);

            if (txtPassword.DataBindings["Text"] != null)
                txtPassword.DataBindings[0].ReadValue();
            else
                this.txtPassword.DataBindings.Add("Text", _Negocio, "Password", true);

            if (txtCarpeta.DataBindings["Text"] != null)
                txtCarpeta.DataBindings[0].ReadValue();
            else
                this.txtCarpeta.DataBindings.Add("Text", _Negocio, "CarpetaSrv", true);

            // The panel shares the same business object and binds its own controls.
            _OneDriveConfig._Negocio = _Negocio;
            _OneDriveConfig._Binding();
        }

        /// <summary>
        /// The event args are never read, which lets SetReadOnlyTo call this handler with null.
        /// When read-only, a checked radio changes nothing because SetReadOnlyTo has already locked
        /// everything. Unchecking always disables the panel.
        /// </summary>
        private void ewradiobutton2_CheckedChanged(object sender, EventArgs e)
        {
            ewradiobutton eWradionbutton = (ewradiobutton)sender;

            if(eWradionbutton.Checked)
            {
                if(!_lReadOnly)
                {
                    txtServidor.ReadOnly = true;
                    nudPuerto.ReadOnly = true;
                    txtProxi.ReadOnly = true;
                    txtUsuario.ReadOnly = true;
                    txtPassword.ReadOnly = true;
                    txtCarpeta.ReadOnly = true;
                    btProbarConfiguracion.Enabled = false;
                    chkActivo.Enabled = false;
                    chkUseSSL.Enabled = false;
                    chkValidateFTPSCert.Enabled = false;
                    _OneDriveConfig.Enabled = true;
                    _OneDriveConfig._BloquearControles(false);
                }
            }
            else
            {
                _OneDriveConfig.Enabled = false;
            }
        }

        /// <summary>
        /// Restores the FTP fields while keeping the certificate box tied to SSL. When unchecked it
        /// does nothing; the second radio's handler manages the panel.
        /// </summary>
        private void ewradiobutton1_CheckedChanged(object sender, EventArgs e)
        {
            ewradiobutton eWradionbutton = (ewradiobutton)sender;
            if (eWradionbutton.Checked && !_lReadOnly)
            {
                txtServidor.ReadOnly = false;
                nudPuerto.ReadOnly = false;
                txtProxi.ReadOnly = false;
                txtUsuario.ReadOnly = false;
                txtPassword.ReadOnly = false;
                txtCarpeta.ReadOnly = false;
                btProbarConfiguracion.Enabled = true;
                chkActivo.Enabled = true;
                chkUseSSL.Enabled = true;
                chkValidateFTPSCert.Enabled = chkUseSSL.Checked;
                _OneDriveConfig.Enabled = false;
            }
        }

        /// <summary>
        /// Normalises the folder to start and end with a slash: "backup" becomes "/backup/" and "
        /// /a" becomes "/a/". Text that is blank after trimming is stored as empty, "/" is kept,
        /// and validation is never cancelled.
        /// </summary>
        private void txtCarpeta_Validating(object sender, CancelEventArgs e)
        {
            string valor = txtCarpeta.Text.Trim();

            if(!string.IsNullOrWhiteSpace(valor) && valor != "/")
            {
                if (!valor.StartsWith("/"))
                {
                    valor = "/" + valor;
                }

                if (!valor.EndsWith("/"))
                {
                    valor += "/";
                }
            }

            txtCarpeta.Text = valor;
        }

        /// <summary>
        /// Testing Enabled keeps the certificate box disabled when the SSL box is itself locked,
        /// for example when binding ticks it while read-only or the second radio is checked.
        /// </summary>
        private void chkUseSSL_CheckedChanged(object sender, EventArgs e)
        {
            if(chkUseSSL.Checked && chkUseSSL.Enabled)
            {
                chkValidateFTPSCert.Enabled = true;
            }
            else
            {
                chkValidateFTPSCert.Enabled = false;
            }
        }
    }
}
