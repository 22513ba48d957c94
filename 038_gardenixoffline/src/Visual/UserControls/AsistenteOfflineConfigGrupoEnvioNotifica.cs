/*
 * Provides the offline wizard page where the user enters the e-mail settings used for
 * notifications. The constructor prepares an embedded EmailConfig control for the offline option.
 * _Binding gives this page's ConfigComunicaBizRule to the base page's offline business object. It
 * then links each EmailConfig property two-way to a matching property on that rule, so edits on
 * the page land in the shared instance. Validation errors raised by the control are shown to the
 * user as a warning message box.
 */
namespace gardenix.offline.Visual.UserControls
{
    public class AsistenteOfflineConfigGrupoEnvioNotifica : AsistenteOfflineBasePage
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewLabelConf;
        private brinoria.objetos.ewlabel ewLabelConf2;
        private brinoria.objetos.UserControls.EmailConfig _oEmailConfig;
        /// <summary>
        /// Created together with the page and handed to base._negocioOffline in _Binding, so the
        /// offline business object holds the same instance that these controls edit.
        /// </summary>
        internal gardenix.offline.Negocio.Clases.ConfigComunicaBizRule _negocioConfigComunica = new gardenix.offline.Negocio.Clases.ConfigComunicaBizRule();

        public AsistenteOfflineConfigGrupoEnvioNotifica()
        {
            InitializeComponent();
            // These settings must follow InitializeComponent, which creates _oEmailConfig. They
            // replace the designer's "inforaut\\" sub-path before the signature selector is
            // configured from them.
            _oEmailConfig._Opcion = "Offline";
            _oEmailConfig._SubRutaFirmas = "offline\\";
            _oEmailConfig._Configurar_Selector_Firma();
        }

        public override void _Binding()
        {
            // Done before binding, so that the shared object and the bound data source are the
            // same instance.
            base._negocioOffline._negocioConfigComunica = _negocioConfigComunica;
            // _Binding can run more than once. If a binding already exists, ReadValue reloads the
            // control from the rule; adding a second binding for the same property would throw
            // ArgumentException. The same pattern is repeated for every property below.
            if (_oEmailConfig.DataBindings["_Email"] != null)
            {
                _oEmailConfig.DataBindings["_Email"].ReadValue();
            }
            else
            {
                // With OnPropertyChanged, each change in the control is written to the rule at
                // once, rather than when the control validates.
                _oEmailConfig.DataBindings.Add("_Email", _negocioConfigComunica, "_EmailFrom", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            }
            // Removing the handler before adding it keeps exactly one subscription across repeated
            // _Binding calls. Removing a delegate that was never added does nothing.
            _oEmailConfig._Error_Validar_Email -= new brinoria.objetos.UserControls.EmailConfig._Error_Validar_Email_Handler(_oEmailConfig__Error_Validar_Email);
            _oEmailConfig._Error_Validar_Email += new brinoria.objetos.UserControls.EmailConfig._Error_Validar_Email_Handler(_oEmailConfig__Error_Validar_Email);
            if (_oEmailConfig.DataBindings["_Nombre"] != null)
            {
                _oEmailConfig.DataBindings["_Nombre"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Nombre", _negocioConfigComunica, "_NombreMail", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            }
            if (_oEmailConfig.DataBindings["_Servidor_SMTP"] != null)
            {
                _oEmailConfig.DataBindings["_Servidor_SMTP"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Servidor_SMTP", _negocioConfigComunica, "_Smtp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_ServerPort"] != null)
            {
                _oEmailConfig.DataBindings["_ServerPort"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_ServerPort", _negocioConfigComunica, "_Port", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            }
            if (_oEmailConfig.DataBindings["_Usuario"] != null)
            {
                _oEmailConfig.DataBindings["_Usuario"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Usuario", _negocioConfigComunica, "_UserMail", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            }
            if (_oEmailConfig.DataBindings["_Password"] != null)
            {
                _oEmailConfig.DataBindings["_Password"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Password", _negocioConfigComunica, "_ClaveMail", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Firma"] != null)
            {
                _oEmailConfig.DataBindings["_Firma"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Firma", _negocioConfigComunica, "_Firma", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Requiere_Autentificacion"] != null)
            {
                _oEmailConfig.DataBindings["_Requiere_Autentificacion"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Requiere_Autentificacion", _negocioConfigComunica, "_RequiereAutenticacion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            }
            // Called only once the authentication flag has been read or bound from the rule, so it
            // works from the current stored value.
            _oEmailConfig.Comprobar_Autentificacion(true);

            if (_oEmailConfig.DataBindings["_Usar_Cifrado"] != null)
            {
                _oEmailConfig.DataBindings["_Usar_Cifrado"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Usar_Cifrado", _negocioConfigComunica, "_CifradoSSL", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_TipoConexion"] != null)
            {
                _oEmailConfig.DataBindings["_TipoConexion"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_TipoConexion", _negocioConfigComunica, "_TipoConexion", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            }
        }

        /// <summary>
        /// Matches the control's custom handler signature, which carries the error text as a third
        /// argument. The text is shown with an OK button and an exclamation icon.
        /// </summary>
        private void _oEmailConfig__Error_Validar_Email(object sender, System.EventArgs e, string tcErrorMessage)
        {
            brinoria.functions.FUNCTIONS._MessageBox(tcErrorMessage, "Validar email", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
        }

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base class
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the title label, the description label and the e-mail control at fixed positions.
        /// The designer's empty or zero values are overwritten by the bindings once _Binding runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewLabelConf2 = new brinoria.objetos.ewlabel();
            this._oEmailConfig = new brinoria.objetos.UserControls.EmailConfig();
            this.SuspendLayout();
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.ManualPosition;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(25, 25);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(261, 32);
            this.ewLabelConf.TabIndex = 1;
            this.ewLabelConf.Text = "Envío de notificaciones";
            // 
            // ewLabelConf2
            // 
            this.ewLabelConf2._Localizacion = brinoria.interficies.LocalizacionOpcion.ManualPosition;
            this.ewLabelConf2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelConf2.Location = new System.Drawing.Point(28, 67);
            this.ewLabelConf2.Name = "ewLabelConf2";
            this.ewLabelConf2.Size = new System.Drawing.Size(568, 44);
            this.ewLabelConf2.TabIndex = 4;
            this.ewLabelConf2.Text = "Configura los siguientes datos si quieres que se envíen notificaciones cuando se realice un envío y/o recepción de datos automática.";
            // 
            // _oEmailConfig
            // 
            this._oEmailConfig._Email = "";
            this._oEmailConfig._Firma = "";
            this._oEmailConfig._Nombre = "";
            this._oEmailConfig._Password = "";
            this._oEmailConfig._ReadOnly = false;
            this._oEmailConfig._Requiere_Autentificacion = false;
            this._oEmailConfig._ServerPort = 0;
            this._oEmailConfig._Servidor_SMTP = "";
            this._oEmailConfig._SubRutaFirmas = "inforaut\\";
            this._oEmailConfig._Usar_Cifrado = false;
            this._oEmailConfig._Usuario = "";
            this._oEmailConfig.AutoSize = true;
            this._oEmailConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oEmailConfig.Location = new System.Drawing.Point(31, 114);
            this._oEmailConfig.MinimumSize = new System.Drawing.Size(550, 318);
            this._oEmailConfig.Name = "_oEmailConfig";
            this._oEmailConfig.Size = new System.Drawing.Size(565, 324);
            this._oEmailConfig.TabIndex =  5;
            // 
            // AsistenteOfflineConfigGrupoEnvioNotifica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._oEmailConfig);
            this.Controls.Add(this.ewLabelConf2);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "AsistenteOfflineConfigGrupoEnvioNotifica";
            this.Size = new System.Drawing.Size(720, 593);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
