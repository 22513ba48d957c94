/*
 * Hosts an email settings control and ties it to a single communications rule object for the
 * offline mode. The constructor sets the offline option and signature subfolder, then configures
 * the signature selector. _Binding links each control property to a property of the rule object
 * with two-way updates, or re-reads links that already exist. _Load and _Save pass straight
 * through to the rule object, and _Save also reports any error it returns.
 */
using brinoria.functions;
using brinoria.objetos.UserControls;
using brinoria.interficies;
using System.Windows.Forms;
using System;

namespace gardenix.offline.Visual.UserControls
{
    public partial class ConfigOfflineComunicaciones : brinoria.formul.UserControls.PaginaManteBase, ITabMante
    {
        /// <summary>
        /// Every binding created in _Binding points at this one instance, and _Load and _Save act
        /// on it. Assigning a new instance later would leave the existing bindings tied to the old
        /// one, because _Binding only re-reads them.
        /// </summary>
        Negocio.Clases.ConfigComunicaBizRule _negocioConfigComunica = new Negocio.Clases.ConfigComunicaBizRule();

        internal EmailConfig _EmailConfig
        {
            get { return _oEmailConfig; }
        }

        public ConfigOfflineComunicaciones()
        {
            InitializeComponent();

            // Both values are set before _Configurar_Selector_Firma is called, so the designer's
            // "inforaut\\" subfolder is replaced before the selector is configured.
            _oEmailConfig._Opcion = "Offline";
            _oEmailConfig._SubRutaFirmas = "offline\\";
            _oEmailConfig._Configurar_Selector_Firma();
        }

        /// <summary>
        /// Read-only mode disables the whole email control rather than individual fields.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _oEmailConfig.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Can run many times. The first call adds one binding per property. Later calls find that
        /// binding by property name and call ReadValue to refresh the control from the rule object.
        /// Adding a second binding to the same property would make DataBindings.Add throw.
        /// </summary>
        public override void _Binding()
        {
            if (_oEmailConfig.DataBindings["_Email"] != null)
            {                
                _oEmailConfig.DataBindings["_Email"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Email", _negocioConfigComunica,
                    "_EmailFrom", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            // Removing the handler before adding it keeps exactly one subscription, however often
            // _Binding runs, so a validation error shows a single message box.
            _oEmailConfig._Error_Validar_Email -= new EmailConfig._Error_Validar_Email_Handler(_oEmailConfig__Error_Validar_Email);
            _oEmailConfig._Error_Validar_Email += new EmailConfig._Error_Validar_Email_Handler(_oEmailConfig__Error_Validar_Email);

            if (_oEmailConfig.DataBindings["_Nombre"] != null)
            {
                _oEmailConfig.DataBindings["_Nombre"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Nombre", _negocioConfigComunica,
                    "_NombreMail", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Servidor_SMTP"] != null)
            {
                _oEmailConfig.DataBindings["_Servidor_SMTP"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Servidor_SMTP", _negocioConfigComunica,
                    "_Smtp", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_ServerPort"] != null)
            {
                _oEmailConfig.DataBindings["_ServerPort"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_ServerPort", _negocioConfigComunica,
                    "_Port", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Usuario"] != null)
            {
                _oEmailConfig.DataBindings["_Usuario"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Usuario", _negocioConfigComunica,
                    "_UserMail", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Password"] != null)
            {
                _oEmailConfig.DataBindings["_Password"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Password", _negocioConfigComunica,
                    "_ClaveMail", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Firma"] != null)
            {
                _oEmailConfig.DataBindings["_Firma"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Firma", _negocioConfigComunica,
                    "_Firma", true, DataSourceUpdateMode.OnPropertyChanged);
            }
            if (_oEmailConfig.DataBindings["_Requiere_Autentificacion"] != null)
            {
                _oEmailConfig.DataBindings["_Requiere_Autentificacion"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Requiere_Autentificacion", _negocioConfigComunica,
                    "_RequiereAutenticacion", true, DataSourceUpdateMode.OnPropertyChanged);
            }
            // Runs only after the authentication flag has been bound or re-read, so it works with
            // the current value from the rule object.
            _oEmailConfig.Comprobar_Autentificacion(true);

            if (_oEmailConfig.DataBindings["_Usar_Cifrado"] != null)
            {
                _oEmailConfig.DataBindings["_Usar_Cifrado"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Usar_Cifrado", _negocioConfigComunica, "_CifradoSSL", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_TipoConexion"] != null)
            {
                _oEmailConfig.DataBindings["_TipoConexion"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_TipoConexion", _negocioConfigComunica, "_TipoConexion", true, DataSourceUpdateMode.OnPropertyChanged);
            }
        }

        private void _oEmailConfig__Error_Validar_Email(object sender, EventArgs e, string tcErrorMessage)
        {
            FUNCTIONS._MessageBox(tcErrorMessage, "Validar email",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Returns the rule object's result unchanged. A message appears only when the save fails
        /// and the error text is not blank; a failure with empty text returns false silently.
        /// </summary>
        public bool _Save()
        {
            bool lbOK = _negocioConfigComunica._Save();

            if (!lbOK && !string.IsNullOrWhiteSpace(_negocioConfigComunica._ErrorMessage))
            {
                FUNCTIONS._MessageBox(_negocioConfigComunica._ErrorMessage,
                    "Configuración notificaciones",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return lbOK;
        }

        /// <summary>
        /// Only the rule object is reloaded here. For controls that are already bound, the
        /// ReadValue calls in _Binding are what copy the reloaded values into them.
        /// </summary>
        public void _Load()
        {
            _negocioConfigComunica._Load();
        }
    }
}
