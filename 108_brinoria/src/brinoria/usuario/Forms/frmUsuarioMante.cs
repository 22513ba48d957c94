/*
 * Maintenance form for one user record: it edits a `Usuario` business instance held in the base
 * form's `_ewMante` slot. The base `FormMante` drives the life cycle through the overrides
 * `_Nuevo`, `_Editar`, `_Guardar`, `_Eliminar`, `_Cancelar` and `_Refresh`. `_Binding` wires every
 * control to the instance, and `_BloquearControles` locks or unlocks them from `_ewMante._Estado`.
 * Saving runs several steps in order: it validates the name, e-mails, password and recovery
 * question, creates the user through `Usuario._New` when new, and copies the photo to the shared
 * folder. It then calls the base save, stores preferences and, when cloud id is active, copies
 * changes to the other company groups. Create, delete and editing other users are allowed only to
 * the SUPERVISOR login or to users with special option "0049".
 */
using brinoria.cliente;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.enumerations;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.objetos;
using CallaBex.S50.TalteTix.DataAccess;
using CallaBex.S50.TalteTix.Negocio;
using CallaBex.S50.TalteTix.Negocio.Clases;
using CallaBex.S50.TalteTix.Visual;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using CallaBex.S50.TalteTix.Negocio.Exceptions;
using brinoria.usuario.Clases;

namespace brinoria.usuario.Forms
{
    public partial class frmUsuarioMante : FormMante
    {
        /// <summary>
        /// Typed view over the base `_ewMante` slot: the getter uses `as`, so it yields null when
        /// the slot holds something other than a `Usuario`. The setter writes the same slot, so
        /// `_oUsuario` and `_ewMante` always refer to one object.
        /// </summary>
        new public Usuario _oUsuario
        {
            get
            {
                return base._ewMante as Usuario;
            }

            set
            {
                base._ewMante = value;
            }
        }

        /// <summary>
        /// Starts true but is overwritten in `_Constructor` from `Usuario._This.CloudIdActivo()`.
        /// It decides whether the login tab and role combo stay, whether a delete cascades to other
        /// groups and whether a save is copied to them.
        /// </summary>
        private bool _lCloudId = true;
        /// <summary>
        /// Read once in the field initializer, before the constructor body runs;
        /// `Convert.ToBoolean` of a null variable gives false. It gates the SMTP test menu item,
        /// the signature sub-path reset in `_Refresh` and the reduced e-mail config view in
        /// `_Constructor`.
        /// </summary>
        private bool _lEnvioSmtp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dirmail"));
        /// <summary>
        /// Permission from special option "0049". Together with a SUPERVISOR login, it lets the
        /// current user create, delete or edit other users and open the user centre.
        /// </summary>
        private bool _lGestionUsuarios = Usuario._This._Opcesp("0049");
        /// <summary>
        /// Trimmed login code of the session user. `_Editar` and `_Eliminar` compare it with the
        /// untrimmed `ewtextboxCodigo.Text` to detect "editing myself".
        /// </summary>
        private string _cUsuarioOrigen = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim();
        private string _cEmpresaBase = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();

        //la ruta absoluta para guardar las fotos es: wc_iniservidor + comunes\fotos\
        private string _cRutaFotos = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "comunes\\fotos\\");
        //la ruta absoluta para la configuracion de firmas de email es: wc_iniservidor + email\
        private string _cRutaFirmas = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "email\\");

        /// <summary>
        /// Snapshot of `_Foto` taken in `_Editar`. `_Copiar_Foto_Servidor` compares it to skip a
        /// copy when the photo did not change, and `_Guardar` compares it to decide whether the
        /// main form's user menu must be rebuilt.
        /// </summary>
        private string _cFotoAnterior = "";
        /// <summary>
        /// Account e-mail captured in `_Editar`. After a successful save, `GuardarCuentaSage` runs
        /// only when the trimmed current value differs from this snapshot.
        /// </summary>
        private string lcEmailEdito = "";
        /// <summary>
        /// Helper for cross-group work: it finds groups sharing the same id and deletes, saves or
        /// re-roles the user in them.
        /// </summary>
        private UnificacionUsuarios _UniUsuarios = new UnificacionUsuarios();
        /// <summary>
        /// Set in `_Editar` and cleared after a save while cloud id is active. While true, a save
        /// with an `_IdUsuario` is copied to the other groups of the same id.
        /// </summary>
        private bool lbEdito;
        /// <summary>
        /// Evaluated once per form instance at construction, for the group that is current at that
        /// moment. Only the delete cascade in `_Eliminar` uses it.
        /// </summary>
        private string idSage50 = DB.SQLValor("GRUPOSEMP", "CODIGO", GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), "IDSAGE50",
                                              "ZALLAVIASYS").ToString(); //Obtiene el IdSage50 del registro de Zallavia

        /// <summary>
        /// Order matters: `InitializeComponent` must build the designer controls before
        /// `_Constructor` touches them. Only then is a fresh empty `Usuario` placed in `_ewMante`.
        /// </summary>
        public frmUsuarioMante()
            : base()
        {
            InitializeComponent();
            _Constructor();
            this._ewMante = new Usuario();
        }

        /// <summary>
        /// Same construction order as the default constructor, but it maintains the caller's
        /// `Usuario` instead of a new one.
        /// </summary>
        public frmUsuarioMante(Usuario toUsuario)
            : base()
        {
            InitializeComponent();
            _Constructor();
            this._ewMante = toUsuario;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, so the overrides below apply on top of whatever it sets
            // up. The designer value of 32767 for the e-mail length is cut to 250 here.
            base.OnLoad(e);
            txtEmail._MaxLength = 250;

            //si estamos editando un usuario no cargar el primero al comienzo
            if (string.IsNullOrWhiteSpace(_oUsuario._Codigo))
            {
                // With no code there is nothing to show, so the base must not auto-load the first
                // record. With a code, the state is forced to MostrandoRegistro, so the form opens
                // read-only on that user.
                _ewMante._AutoLoadFirst = false;
            }
            else
            {
                //cuando se inicia el formulario, no cargar propiedades hasta refresh
                _ewMante._Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;
            }

            _btBrowser.NombreMantenimiento = "";
            // The e-mail config option key and signature folder are keyed by user code. For
            // example, code "ANA" gives option "Usuario_ANA" and sub-path "ANA\". The signature
            // selector is then rebuilt for that folder.
            _oEmailConfig._Opcion = "Usuario_" + _oUsuario._Codigo;
            _oEmailConfig._SubRutaFirmas = _oUsuario._Codigo + "\\";
            _oEmailConfig._Configurar_Selector_Firma();
            _ConfigurarVisibilidadPanelAdminCloud();

            // Subscribed on each load. The preferences grid is reloaded every time its tab is
            // selected, in addition to the load done in `_Binding`.
            ewtcPaginas.SelectedIndexChanged += EwtcPaginas_SelectedIndexChanged;
        }

        private void EwtcPaginas_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ewtcPaginas.SelectedTab == tpPreferencias)
            {
                // Reloads from storage each time the tab is chosen, so unsaved grid edits are
                // replaced by stored values.
                CargarPreferenciasUsuario();
            }
        }

        private void CargarPreferenciasUsuario()
        {
            // Errors are logged and shown but not rethrown, so a failing grid neither aborts
            // `_Binding` nor blocks tab switching.
            try
            {
                if (gridPreferenciasUsuarios != null)
                {
                    gridPreferenciasUsuarios._CargarDatos();
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _MessageBox($"Error al cargar las preferencias de usuario: {ex.Message}",
                           MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        protected override void _PrepararImagenesOpciones()
        {
            // Keys are tab page `Name` values, so a renamed tab loses its icon. The preferences
            // tab reuses the general icon. The base call runs after all entries are added.
            _ImagenesOpciones.Add("tpGeneral", Resources.general);
            _ImagenesOpciones.Add("tpEmailDirecto", Resources.email);
            _ImagenesOpciones.Add("tpUsabilidad", Resources.user_usability);
            _ImagenesOpciones.Add("tpCuentaSage", Resources.cuenta_sage);
            _ImagenesOpciones.Add("tpModulos", Resources.add_ons);
            _ImagenesOpciones.Add("tpPreferencias", Resources.general);

            base._PrepararImagenesOpciones();
        }

        /// <summary>
        /// Binding de los elementos visuales del mantenimiento con la instancia de negocio
        /// Eviar usar en el binding propiedades _Database
        /// </summary>
        protected override void _Binding()
        {
            // The base binding runs first; the rest then binds person data, photo and main e-mail
            // through the shared helper. For `txtEmail`, the control property bound is `_Web`, not
            // `Text`.
            base._Binding();
            BindearControlPropiedadMante(txtNombrePersona, "Text", "_NombrePersona");
            BindearControlPropiedadMante(txtApellidosPersona, "Text", "_ApellidosPersona");
            BindearControlPropiedadMante(txtTelefonoPersona, "Text", "_TelefonoPersona");

            BindearControlPropiedadMante(txtFoto, "Text", "_Foto");
            BindearControlPropiedadMante(txtEmail, "_Web", "_Mail");

            //Cuando se trata de la instancia de trabajo, a veces no se rellena _Rol porque no se hace ofistens en el constructor
            //la correccion de esto sería hacerlo en el constructor, pero posiblemente hacer ofisiten es mucho tráfico en la instanciación
            //ya que solo interesa saber el rol del usuario en los usuarios de negocio, en la instancia de trabajo podemos asegurar el rol por defecto.
            this.cmbTipoUsuario1._Rol = (int)Rol.Empresa;
            // The combo was just set to Rol.Empresa. The role is loaded from storage only for
            // users with an `_IdUsuario`, and the combo is overwritten only when that role is
            // something else.
            if (!string.IsNullOrEmpty(((Usuario)this._ewMante)._IdUsuario))
            {
                _oUsuario.ObtenerRolUsuario();
                if (_oUsuario._Rol != (int)Rol.Empresa)
                {
                    ActualizarControlVisualConValorDeNegocio();
                }
            }

            //este si viene en el constructor
            BindearControlPropiedadMante(ewtbPreguntaControl, "Text", "_PreguntaControl");
            BindearControlPropiedadMante(ewtbRespuestaControl, "Text", "_RespuestaControl");

            // Run after the question and answer bindings, so the password panel mode and data
            // match the current state before the user sees them.
            _Refrescar_Passwords();

            // Each binding is cleared before it is added, because `_Binding` can run many times
            // per form. WinForms throws when a second binding targets the same control property.
            this.txtDireccion.DataBindings.Clear();
            this.txtDireccion.DataBindings.Add("Text", this._ewMante, "_DireccionPersona");
            this.txtCodPos.DataBindings.Clear();
            this.txtCodPos.DataBindings.Add("_Codigo", this._ewMante, "_CodigoPostalPersona");
            this.txtPoblacion.DataBindings.Clear();
            this.txtPoblacion.DataBindings.Add("Text", this._ewMante, "_PoblacionPersona");
            // Lengths come from the business instance's field definitions, not from the designer.
            this.txtPoblacion.MaxLength = _ewMante._GetMaxLength("_POBLACIONPersona");
            this.txtProvincia.DataBindings.Clear();
            this.txtProvincia.DataBindings.Add("Text", this._ewMante, "_ProvinciaPersona");
            this.txtProvincia.MaxLength = _ewMante._GetMaxLength("_PROVINCIAPersona");
            this.txtPaises.DataBindings.Clear();
            this.txtPaises.DataBindings.Add("_Codigo", this._ewMante, "_PaisPersona");

            // BINDINGS CON EMAILCONFIG

            if (_oEmailConfig.DataBindings["_Email"] != null)
            {
                // Pattern used for every `EmailConfig` property: if a binding already exists,
                // `ReadValue` re-pulls the value from its data source; otherwise a new one is
                // added. OnPropertyChanged pushes each change back to the instance immediately,
                // not only on validation.
                _oEmailConfig.DataBindings["_Email"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Email", _ewMante, "_Mail", true, DataSourceUpdateMode.OnPropertyChanged);
            }
            // Removing before adding keeps exactly one subscription, however often `_Binding`
            // runs.
            _oEmailConfig._Error_Validar_Email -= _oEmailConfig__Error_Validar_Email;
            _oEmailConfig._Error_Validar_Email += _oEmailConfig__Error_Validar_Email;

            if (_oEmailConfig.DataBindings["_Nombre"] != null)
            {
                _oEmailConfig.DataBindings["_Nombre"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Nombre", _ewMante, "_NombreMail", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Firma"] != null)
            {
                _oEmailConfig.DataBindings["_Firma"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Firma", _ewMante, "_Firma", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Servidor_SMTP"] != null)
            {
                _oEmailConfig.DataBindings["_Servidor_SMTP"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Servidor_SMTP", _ewMante, "_Smtp", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Usuario"] != null)
            {
                _oEmailConfig.DataBindings["_Usuario"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Usuario", _ewMante, "_UserMail", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Password"] != null)
            {
                _oEmailConfig.DataBindings["_Password"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Password", _ewMante, "_ClaveMail", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_ServerPort"] != null)
            {
                _oEmailConfig.DataBindings["_ServerPort"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_ServerPort", _ewMante, "_SmtpPort", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Requiere_Autentificacion"] != null)
            {
                _oEmailConfig.DataBindings["_Requiere_Autentificacion"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Requiere_Autentificacion", _ewMante, "_Autenticado", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_Usar_Cifrado"] != null)
            {
                _oEmailConfig.DataBindings["_Usar_Cifrado"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_Usar_Cifrado", _ewMante, "_CifradoSSL", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (_oEmailConfig.DataBindings["_TipoConexion"] != null)
            {
                _oEmailConfig.DataBindings["_TipoConexion"].ReadValue();
            }
            else
            {
                _oEmailConfig.DataBindings.Add("_TipoConexion", _ewMante, "_TipoConexion", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            // The CCO box maps to `_EmailsCopia` and the CC box to `_EmailsCC`. Both are validated
            // on leave and again on save.
            this.ewTxtEmailsCCO.DataBindings.Clear();
            this.ewTxtEmailsCCO.DataBindings.Add("Text", this._ewMante, "_EmailsCopia");
            this.ewTxtEmailsCC.DataBindings.Clear();
            this.ewTxtEmailsCC.DataBindings.Add("Text", this._ewMante, "_EmailsCC");


            //CUENTA AIRTABLE Y FLUJOS ESCRITORIO
            _oUsuario = (Usuario)this._ewMante;
            // The account control gets a back-reference to this form and the current user
            // instance, so it works on the same object as the rest of the form.
            cuentaSageMante._frmUsuario = this;
            cuentaSageMante.CuentaSage(this._oUsuario);

            //señalar que este usuario es el administrador sxp.
            BindearControlPropiedadMante(chkIsAdmin, "Checked", "_SxpAdmin");
            
            // usabilidad
            chkGuardarPosicion.DataBindings.Clear();
            // Binding the checkbox may set `Checked`, which raises
            // `ChkGuardarPosicion_CheckedChanged` with its confirmation logic.
            chkGuardarPosicion.DataBindings.Add("Checked", _ewMante, "_PosicionFormulario");

            // preferencias de usuario
            CargarPreferenciasUsuario();
            // add-ons - carga de preferencias para modulos específicos
            this.bindingSelectedTabAddons();
        }

        protected override void _BloquearControles()
        {
            // The base locks first. States not listed in the switch keep `_lBloquear` false and so
            // leave these controls editable.
            base._BloquearControles();
            bool _lBloquear = false;

            switch (this._ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    _lBloquear = false;
                    break;

                case ewMante._EstadosMantenimiento.NoSeSabe:
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    _lBloquear = true;
                    break;
            }

            // The name box is editable only while entering a new user; it stays read-only even in
            // EditandoRegistro.
            ewtextboxNombre.ReadOnly = !(_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo);

            txtFoto.ReadOnly = _lBloquear;
            btFileOpen.Enabled = !_lBloquear;
            txtEmail._ReadOnly = _lBloquear;

            txtNombrePersona.ReadOnly = _lBloquear;
            txtApellidosPersona.ReadOnly = _lBloquear;
            txtTelefonoPersona.ReadOnly = _lBloquear;

            ewtbPreguntaControl.ReadOnly = _lBloquear;
            ewtbRespuestaControl.ReadOnly = _lBloquear;
            _oFlowPwd._ReadOnly = _lBloquear;

            cmbTipoUsuario1.Enabled = !_lBloquear;

            this.txtDireccion.ReadOnly = _lBloquear;
            this.txtCodPos._ReadOnly = _lBloquear;
            this.txtPaises._ReadOnly = _lBloquear;
            this.txtPoblacion.ReadOnly = _lBloquear;
            this.txtProvincia.ReadOnly = _lBloquear;

            this.chkIsAdmin.Enabled = !_lBloquear;

            _oEmailConfig._ReadOnly = _lBloquear;
            ewTxtEmailsCCO.ReadOnly = _lBloquear;
            ewTxtEmailsCC.ReadOnly = _lBloquear;

            // The account sub-control and the Add-ons tab lock their own children from the same
            // flag.
            cuentaSageMante._BloquearControles(_lBloquear);

            chkGuardarPosicion.Enabled = !_lBloquear;

            // pestaña preferencias - bloquear si no está en modo edición
            gridPreferenciasUsuarios._ReadOnly = _lBloquear;

            // pestaña Add-ons - desactiva controles dependiendo de si está en modo edición o no
            this.bloquearControlesTabControlAddons(_lBloquear);
        }

        protected override void _Nuevo()
        {
            // Permission gate: only a SUPERVISOR login or holders of option "0049" may create
            // users. The message names the SUPERVISOR account when that user has one; otherwise
            // that part is left out.
            if (_cUsuarioOrigen != "SUPERVISOR" && !_lGestionUsuarios)
            {
                Usuario oUsu = new Usuario("SUPERVISOR");
                string cCuentaSage = oUsu.ObtenerCuentaSage().Trim();
                _MessageBox("Sólo el usuario SUPERVISOR "
                                + (!string.IsNullOrWhiteSpace(cCuentaSage) ? " - " + cCuentaSage : "")
                                + " y los usuarios con acceso para gestionar usuarios pueden crear nuevos usuarios.", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult);
                return;
            }
            else
            {
                // After the base switches to EntrandoNuevo, `_Refrescar_Passwords` puts the
                // password panel in SolicitarPassword mode and skips loading stored data.
                base._Nuevo();
                _Refrescar_Passwords();
            }
        }

        private void EwTxtEmailsCopia_LostFocus(object sender, EventArgs e)
        {
            this._ValidaEmail(ewTxtEmailsCCO);
        }

        private bool _ValidaEmails()
        {
            // `&&` short-circuits, so the boxes are checked in the order main e-mail, CCO, CC and
            // checking stops at the first failure. Each call clears the error provider first, so
            // only that first failing box ends up marked.
            var lbValido = _ValidaEmail(txtEmail._GetTxtBox) && _ValidaEmail(ewTxtEmailsCCO) && _ValidaEmail(ewTxtEmailsCC);
            return lbValido;
        }

        private bool _ValidaEmail(ewtextbox ewtxtEmails)
        {
            List<string> _loEMailsFail = new List<string>();
            this._oErrorProvider.Clear();
            if (!string.IsNullOrEmpty(ewtxtEmails.Text))
            {
                List<string> _loEmails = new List<string>(ewtxtEmails.Text.Split(';'));
                _loEmails.ForEach(f =>
                {
                    if (!brinoria.functions.FUNCTIONS._Validar_Email(f))
                    {
                        _loEMailsFail.Add(f);
                    }
                });
                if (_loEMailsFail.Count > 0)
                {
                    string lcMessage = _loEMailsFail.Count == 1 ? $"La dirección de correo introducida {_loEMailsFail.First()} no es correcta." : $"Las direcciones de correo introducidas {string.Join(";", _loEMailsFail)} no son correctas.";
                    this._oErrorProvider.SetError(ewtxtEmails, lcMessage);
                    // The tab holding the bad box is selected: the main e-mail lives on General,
                    // and CC and CCO on the e-mail tab.
                    if (ewtxtEmails == txtEmail._GetTxtBox)
                    {
                        ewtcPaginas.SelectedTab = tpGeneral;
                    }
                    else
                    {
                        ewtcPaginas.SelectedTab = tpEmailDirecto;
                    }
                }
            }

            return (_loEMailsFail.Count == 0);
        }

        protected override void _Editar()
        {
            // A user may always edit their own record. Editing someone else needs a SUPERVISOR
            // login or option "0049".
            if (_cUsuarioOrigen != ewtextboxCodigo.Text && _cUsuarioOrigen != "SUPERVISOR" && !_lGestionUsuarios)
            {
                _MessageBox("Sólo puede modificar los datos del usuario " + _cUsuarioOrigen, MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult);
                return;
            }
            else
            {
                // After the base enters edit mode, the password panel is loaded from the instance
                // in Restablecer mode. The photo, the account e-mail and the edit flag are
                // captured for comparison at save time. The signature path is built as, for
                // example, `Path.Combine("\\", "ANA\\")`, which gives "\ANA\".
                base._Editar();
                _oFlowPwd._Usuario = this._oUsuario;
                _oFlowPwd._CargarDatosDesdeInstancia();
                _oFlowPwd._ModoOperacion = ePasswordOperationsMode.Restablecer;
                _cFotoAnterior = _oUsuario._Foto;
                lbEdito = true;
                lcEmailEdito = _oUsuario._EmailCuentaSage;
                //Prepara la ruta para la configuración de firmas.
                _oEmailConfig._SubRutaFirmas = System.IO.Path.Combine("\\",
                                                                      ewtextboxCodigo.Text.Trim() + "\\");
            }
        }

        protected override bool _Eliminar()
        {
            // The SUPERVISOR account is loaded up front because three of the refusal messages
            // below quote it.
            Usuario oUsu = new Usuario("SUPERVISOR");
            string cCuentaSage = oUsu.ObtenerCuentaSage().Trim();

            // Refusals are checked in this order: missing permission, deleting the logged-in user,
            // deleting SUPERVISOR, deleting the cloud services admin. The first match returns
            // false.
            if (_cUsuarioOrigen != "SUPERVISOR" && !_lGestionUsuarios)
            {
                _MessageBox("Sólo el usuario SUPERVISOR "
                                + (!string.IsNullOrWhiteSpace(cCuentaSage) ? " - " + cCuentaSage : "")
                                        + " y los usuarios con acceso para gestionar usuarios pueden eliminar usuarios.", MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult);
                return false;
            }

            else if (_cUsuarioOrigen == ewtextboxCodigo.Text)
            {
                _MessageBox("No se puede borrar el usuario con el que se ha iniciado sesión", MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult);
                return false;
            }

            else if (ewtextboxCodigo.Text == "SUPERVISOR")
            {
                _MessageBox("El usuario SUPERVISOR "
                                + (!string.IsNullOrWhiteSpace(cCuentaSage) ? " - " + cCuentaSage : "")
                                    + " no puede ser eliminado", MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult);
                return false;
            }

            else if (this._oUsuario._SxpAdmin)
            {
                _MessageBox("No se puede eliminar el usuario porque es el usuario Administrador de Servicios Cloud. Para poder eliminar el usuario debes primero cambiar el administrador desde el botón 'Administrar servicios cloud' en el mantenimiento de empresas.",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult);
                return false;
            }

            else
            {
                // Code and id are copied before `base._Eliminar` and are used afterwards for the
                // cross-group cascade.
                bool lbUnificado = false;
                string lCodiUsuario = this._oUsuario._Codigo;
                string lCodiIdUsuario = this._oUsuario._IdUsuario;
                if (_lCloudId && !string.IsNullOrEmpty(this._oUsuario._IdUsuario))
                {
                    lbUnificado = true;
                    // When the user exists in several groups, the confirmation text shown by the
                    // base delete is replaced with one warning about deletion in all groups. The
                    // replaced text stays set on the form.
                    if (this._UniUsuarios.ExisteVariosGrupos())
                    {
                        cCuentaSage = this._oUsuario.ObtenerCuentaSage().Trim();
                        _Pregunta_Borrar = "El usuario " + this._oUsuario._Nombre +
                                           (!string.IsNullOrWhiteSpace(cCuentaSage) ? " - " + cCuentaSage : "")
                                           + " se eliminará en todos los grupos de empresa. Si lo que quiere es que el usuario no tenga acceso a un grupo de empresa puede denegar acceso desde el Centro de usuarios en el botón Opciones" + Environment.NewLine +
                                           "¿Seguro que desea eliminar el usuario?";
                    }
                }

                bool lbResult = false;
                try
                {
                    // Business exceptions show their user message. Any other exception is only
                    // logged. Both make the delete report false.
                    lbResult = base._Eliminar();
                }
                catch(SXPBusinessException ex)
                {
                    functions.FUNCTIONS._MessageBox(ex.UserFriendlyMessage ?? "", MessageBoxButtons.OK, 
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                    return false;
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    return false;
                }
                // The cascade runs only after a successful local delete of a unified user, and
                // only when other groups share the id. It removes the user in those groups, then
                // the access rows for `idSage50`, then the unified-user link.
                if (lbResult && lbUnificado)
                {
                    var loGrupos = this._UniUsuarios.GruposMismoIdSage50();
                    if (loGrupos.Count > 0)
                    {
                        this._UniUsuarios.EliminarUsuariosRestoGrupos(lCodiUsuario, loGrupos);
                        this._UniUsuarios.BorrarAccesoGrup(idSage50, lCodiUsuario); //Elimina los registros del zallavia si IdSage es igual al IdSage del grupo actual
                        this._UniUsuarios.BorrarUniusers(lCodiIdUsuario, idSage50);
                    }
                }

                return lbResult;
            }
        }

        protected override void _Cancelar()
        {
            // After the base discards changes, the password panel is reset to the restored state
            // and any leftover validation marks are removed.
            base._Cancelar();

            _Refrescar_Passwords();
            _oErrorProvider.Clear();
        }

        //Datos del usuario pueden haber cambiado, necesitamos refrescar el Workspace de negocio
        public override void _Refresh()
        {
            // Errors are cleared after the base reload. With direct SMTP on, the signature path is
            // rebuilt from the code shown, in the same way as in `_Editar`. The admin panel
            // visibility is recomputed for the reloaded user.
            base._Refresh();

            _oErrorProvider.Clear();
            if (_lEnvioSmtp)
            {
                _oEmailConfig._SubRutaFirmas = System.IO.Path.Combine("\\",
                                                                      ewtextboxCodigo.Text.Trim() + "\\");
            }
            _ConfigurarVisibilidadPanelAdminCloud();
        }

        protected override bool _Guardar()
        {
            // Each guard below returns false and leaves the record in edit mode. They run in
            // order: name, e-mails, password data, validity, recovery question, then creation and
            // role.
            _oErrorProvider.Clear();

            //que el usuario al menos tenga nombre
            if (string.IsNullOrWhiteSpace(ewtextboxNombre.Text))
            {
                _oErrorProvider.SetError(ewtextboxNombre, "Debe introducir un nombre para el usuario");
                return false;
            }

            //validar email para evitar errores de exchange/office365
            if (!_ValidaEmails())
            {
                return false;
            }

            // The panel's name is set from the form before its checks run.
            _oFlowPwd._Nombre = ewtextboxNombre.Text;

            //cambios sanos entendemso que significa que el usuario ha seleccionado usar el password
            //y ha escrito un password que se puede usar
            bool lbComprobacionSana = true;

            // Password and validity rules are checked only when the panel reports a change, so
            // saving other fields never forces a password retype.
            if (SeHaCambiadoElPassword())
            {
                lbComprobacionSana = _oFlowPwd._CheckDatos();

                if (!lbComprobacionSana)
                {
                    return false;
                }
            }

            if (SeHaCambiadoLaValidez())
            {
                lbComprobacionSana = _oFlowPwd._CheckValidez();

                if (!lbComprobacionSana)
                {
                    return false;
                }
            }

            // Question and answer are read from the bound instance, and both are mandatory on
            // every save, new or edited.
            if (string.IsNullOrWhiteSpace(_oUsuario._PreguntaControl) || string.IsNullOrWhiteSpace(_oUsuario._RespuestaControl))
            {
                FUNCTIONS._MessageBox("Para guardar cambios debe informar Pregunta y Respuesta para recuperación de contraseña en la pestaña Inicio sesión.", "Pregunta y Respuesta",
                                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                                            MessageBoxDefaultButton.Button1);
                return false;
                }

            //creando
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                // A new user needs a base user from which accesses are copied. If the instance has
                // none, a selection dialog asks for one, and cancelling it aborts the save. The
                // base company falls back to the session company.
                string cUsuarioBase = "";
                if (string.IsNullOrWhiteSpace(_oUsuario._UsuarioBase))
                {
                    frmUsuarioSeleccion frmUsuario = new frmUsuarioSeleccion();
                    frmUsuario._Descripcion = "Seleccione el usuario origen para la creación del nuevo usuario. Se utilizará para la creación de accesos.";
                    frmUsuario._ShowDialog();
                    if (frmUsuario.DialogResult == DialogResult.OK)
                    {
                        cUsuarioBase = frmUsuario._Usuario;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    cUsuarioBase = _oUsuario._UsuarioBase;
                }

                string cEmpresaBase = _oUsuario._EmpresaBase;
                if (string.IsNullOrWhiteSpace(cEmpresaBase))
                {
                    cEmpresaBase = _cEmpresaBase;
                }

                // The real account is created through a separate instance. On success, the stored
                // password and its date are copied into the edited instance, and the validity
                // comes from the panel.
                Usuario oNuevoUsuario = new Usuario();
                oNuevoUsuario._UsuarioCreado = true;
                if (!oNuevoUsuario._New(ewtextboxCodigo.Text, _oFlowPwd._NewPassword, cUsuarioBase, cEmpresaBase))
                {
                    _MessageBox("No ha sido posible crear el usuario. " + oNuevoUsuario._Error_Message,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult);
                    return false;
                }
                ((Usuario)_ewMante)._Password = oNuevoUsuario._Password;
                ((Usuario)_ewMante)._ValidezPassword = _oFlowPwd._Validez;
                ((Usuario)_ewMante)._FechaPassword = oNuevoUsuario._FechaPassword;
            }
            else
            {
                // When editing, a change in validity alone still calls `_Establecer_Password`,
                // with its last argument true. For example, validity 30→60 with no new password
                // gives `lbPasswordHashOValidezCambiaron` true and `!SeHaCambiadoElPassword()`
                // true.
                bool lbPasswordHashOValidezCambiaron = false;

                // Comprobar el cambio de la validez del password
                if (SeHaCambiadoLaValidez())
                {
                    ((Usuario)_ewMante)._ValidezPassword = _oFlowPwd._Validez;
                    lbPasswordHashOValidezCambiaron = true;
                }

                // Comprobar el cambio del password
                if (lbPasswordHashOValidezCambiaron || SeHaCambiadoElPassword())
                {
                    // Se ha cambiado el password
                    // Indicar el nuevo password. La función _Establecer_Password se encargará de generar el salt y el hash
                    ((Usuario)_ewMante)._Establecer_Password(_oFlowPwd._NewPassword, ewtbPreguntaControl.Text, ewtbRespuestaControl.Text, !SeHaCambiadoElPassword());
                }
            }

            // With cloud id active, the role combo must be set to something other than
            // Rol.Empresa.
            if (cmbTipoUsuario1._Rol == (int)Rol.Empresa && FUNCTIONS.CloudIdActivo())
            {
                _MessageBox("Para guardar cambios debe informar la Función en la empresa del usuario en la pestaña General.", MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult);
                return false;
            }

            // The panel is reloaded with the stored password hash and validity, and switched to
            // SolicitarPassword, so a later save does not see a pending password change.
            ActualizarValoresFlowPassword();
            _oFlowPwd._ModoOperacion = ePasswordOperationsMode.SolicitarPassword;

            // A copy is tried only when a photo is set. `TxtFoto_TextChanged` keeps `_Foto` empty
            // unless the file exists.
            if (!string.IsNullOrWhiteSpace(_oUsuario._Foto))
            {
                _Copiar_Foto_Servidor();
            }

            // Everything below runs only after a successful base save; `_Refresh` at the end runs
            // either way.
            lbComprobacionSana = base._Guardar();

            if (lbComprobacionSana)
            {
                // guardar preferencias de usuario
                try
                {
                    // Preferences are stored only if the grid has loaded its table. Errors are
                    // logged and do not change the save result.
                    if (gridPreferenciasUsuarios != null && gridPreferenciasUsuarios._DtPreferencias != null)
                    {
                        gridPreferenciasUsuarios._Guardar();
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    // No mostrar error al usuario, es informativo y el mantenimiento principal se guardó correctamente
                }

                //Solo recargar el menu si ha cambiado la foto
                if (_cFotoAnterior != _oUsuario._Foto)
                {
                    // The main form is found by name among open forms and called late-bound. If it
                    // is not open, nothing happens.
                    dynamic loForm = Application.OpenForms["frmPrincipal"];

                    if (loForm != null)
                    {
                        loForm._ConfigurarMenuUsuario();
                    }
                }

                if (_lCloudId)
                {
                    // Changes are copied to the other groups of the same id only when this save
                    // followed `_Editar` and the user has an `_IdUsuario`.
                    if (!string.IsNullOrEmpty(((Usuario)this._ewMante)._IdUsuario) && lbEdito)
                    {
                        //Actualizamos en el resto de bases de  datos del resto de grupos del mismo idSage50
                        var loGrupos = this._UniUsuarios.GruposMismoIdSage50();

                        this._UniUsuarios.GuardarUsuariosRestoGrupos(((Usuario)this._ewMante), loGrupos);
                    }

                    lbEdito = false;

                    // The account e-mail is stored in the shared account only when it is set and
                    // differs, after trimming, from the value captured at edit start.
                    if (!string.IsNullOrEmpty(((Usuario)this._ewMante)._EmailCuentaSage) && ((Usuario)this._ewMante)._EmailCuentaSage.Trim() != lcEmailEdito.Trim())
                    {
                        _UniUsuarios.GuardarCuentaSage(((Usuario)this._ewMante));
                    }

                    // The role is updated only when the combo differs from the role on the
                    // instance.
                    if (((Usuario)this._ewMante)._Rol != cmbTipoUsuario1._Rol) 
                    {
                        _UniUsuarios.UpdateRolUsuario(((Usuario)this._ewMante), cmbTipoUsuario1._Rol);
                    }
                }
                
                // de modo que sólo habrá un usuario que pueda ser el administrador
                if (this.chkIsAdmin.Visible && this.chkIsAdmin.Checked)
                {
                    // quitar los otros usuarios que también eran administradores
                    SXPUsuarioBU usuario = new SXPUsuarioBU();
                    // The admin is set across all groups only when the checkbox is both visible
                    // and checked. `_ConfigurarVisibilidadPanelAdminCloud` shows it only when no
                    // admin exists yet.
                    usuario.EstablecerAdministradorSXPTodosGrupos(this._oUsuario._Codigo);
                }

            }

            _Refresh();
            return lbComprobacionSana;
        }

        private bool SeHaCambiadoElPassword()
        {
            // Delegates to the password panel, which compares its fields with the data loaded into
            // it.
            return _oFlowPwd._HayCambiosEnElPassword();
        }

        private bool SeHaCambiadoLaValidez()
        {
            return _oFlowPwd._HayCambiosEnLaValidez();
        }

        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            // The item is added and then named and wired through the last index, `Count - 1`, so
            // each `Add` must be followed at once by its own setup.
            toMenuStrip.Items.Add("Centro de usuarios");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "centrousuarios";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(LtsiCentroUsuarios_Click);

            if (_lEnvioSmtp)
            {
                // The SMTP test item exists only when direct SMTP sending is enabled.
                toMenuStrip.Items.Add("Probar configuración SMTP");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "probarsmtp";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(LtsiProbarSmtp_Click);
            }

            toMenuStrip.Items.Add("Establecer credenciales Microsoft 365");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "credencialeso365";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new System.EventHandler(LtsiCredencialesO365_Click);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);            
        }
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // When the cloud features are hidden, closing goes straight to the base.
            if (SXPHelperFunctions._SxpFuncionalidadOculta())
            {
                base.OnFormClosing(e);
                return;
            }
            ISXPUsuarioDA usuarioDA = new SXPUsuarioDA();

            // If there is no admin, this user is not the admin and at least one user has an
            // account, a selection dialog is shown before closing. Its result is not checked, and
            // closing always continues.
            var datosSXPAdmin = usuarioDA.ObtenerDatosAdministradorSXP();
            bool existeAdministradorSxp = datosSXPAdmin.Item1 != null && datosSXPAdmin.Item2 != null;
            bool existenUsuariosConCuentaSage = usuarioDA.ExisteAlgunUsuarioConCuentaSage();
            if (!existeAdministradorSxp && !this._oUsuario._SxpAdmin && existenUsuariosConCuentaSage)
            {
                CallaBex.S50.TalteTix.Visual.frmSelectAdminCloudServices frm = new frmSelectAdminCloudServices();
                frm.ShowDialog();
            }
            base.OnFormClosing(e);
        }

        private void _Constructor()
        {
            // Cloud id is read first, because later blocks in this method branch on it.
            _lCloudId = Usuario._This.CloudIdActivo();

            // The placeholder image is scaled to the picture box, and the view button stays
            // disabled until `TxtFoto_TextChanged` finds a real file.
            ewImage.Image = FUNCTIONS._RedimensionarImagen(Resources.picture_no_available, ewImage.Height, ewImage.Width);
            btShowImg.Image = Resources.search_16;
            btShowImg.Enabled = false;
            _Pantalla = "USUARIOS";

            // Password strength display and enforcement both follow the session user's
            // strong-password setting. The name field is hidden, and the existence check is off.
            _oFlowPwd._MostrarFortaleza = Usuario._This._UtilizarPasswordFuerte();
            _oFlowPwd._MostrarNombre = false;
            _oFlowPwd._UtilizarFortaleza = Usuario._This._UtilizarPasswordFuerte();
            _oFlowPwd._ComprobarExistenciaUsuario = false;

            // The usability tab is always removed from the tab control, even though its checkbox
            // is still bound and locked.
            ewtcPaginas.TabPages.Remove(tpUsabilidad);


            #region Email SMTP
            // Without direct SMTP, the config control is limited to its data tab and direct
            // sending is turned off.
            if (!_lEnvioSmtp)
            {
                _oEmailConfig._EnvioDirecto = false;
                _oEmailConfig._MostrarSoloTabDatos();
            }
            #endregion

            #region cloudid
            // Without cloud id, the login tab and the role combo with its label are dropped. With
            // it, the panel titles depend on whether the STUDENT subscription is active;
            // `DesignMode` skips that licence check in the designer.
            if (!_lCloudId)
            {
                ewtcPaginas.TabPages.Remove(tpCuentaSage);
                //El modo estudiante no funciona con cloudid
                ewlabel11.Visible = false;
                cmbTipoUsuario1.Visible = false;
            }
            else
            {
                ewPanelPassword._Titulo = "Contraseña para primer inicio de sesión o inicio de sesión sin conexión a internet";
                ewPanelPregunta._Titulo = "Recuperación de contraseña para primer inicio de sesión o inicio de sesión sin conexión a internet";

                if (!DesignMode && !LICENCIAS._BajaSuscripcion("STUDENT"))
                {
                    ewPanelPassword._Titulo = "Contraseña de acceso a Sage 50";
                    ewPanelPregunta._Titulo = "Recuperación de contraseña";
                }
            }
            #endregion

            //para evitar validaciones autooculta algunos componentes para permitir configuracion personalizada.
            this.txtEmail._ValidarEmail = false;
            // The e-mail control's own validation is turned off, and leaving its inner box runs
            // this form's `_ValidaEmail` instead. The postal-code control gets three handlers that
            // fill town and province.
            this.txtEmail._SetToolTipButton("Prueba de envío de Email");
            this.txtEmail._GetTxtBox.Leave += this._GetTxtBox_Leave;
            this.txtCodPos._Browser_Click_After += TxtCodPos__Browser_Click_After;
            this.txtCodPos._Codigo_Cambiado += TxtCodPos__Codigo_Cambiado;
            this.txtCodPos._CodigoDiccionario_Establecido += TxtCodPos__CodigoDiccionario_Establecido;

            if (Usuario._This._UtilizarPasswordFuerte())
            {
                // With strong passwords, both the form and the login table grow by 55 pixels.
                Height += 55;
                TableLayoutGeneral.Height += 55;
            }
            ConfiguracionUsabilidad();
            adminCloudServices1.CambioAdministradorClick += AdminCloudServices1_CambioAdministradorClick;
            
        }

        private void ConfiguracionUsabilidad()
        {

            //Icono de guardar posición del formulario
            this.btnGuardarPosicion._TextoInformacion = new TextoInformacion()
            {
                _Titulo = "Guardar posición y tamaño de formularios",
                _TextoParrafos = new List<string>()

                {
                    @"Si activas esta opción, cada vez que salgas de un formulario va a guardarse la posición y el tamaño que tenga, de forma que al volver a abrirlo, quedará situado automáticamente en la misma posición y con el mismo tamaño. <br/> <br/>
                     También se guardará el monitor en el que se encuentre el formulario en el momento en que lo cierras."

                }
            };

            // Subscribed once at construction. Changes coming from binding also reach the handler.
            chkGuardarPosicion.CheckedChanged += ChkGuardarPosicion_CheckedChanged;
        }

        private void AdminCloudServices1_CambioAdministradorClick(object sender, EventArgs e)
        {
            // The admin cannot be changed while this user is being edited. A successful selection
            // reloads the user and recomputes which admin controls are shown.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                FUNCTIONS._MessageBox("Imposible cambiar usuario administrador. Estás editando el usuario. Para cambiar usuario administrador debes guardar los cambios.",
                            "Cambiar usuario administrador", MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
                return;
            }
            CallaBex.S50.TalteTix.Visual.frmSelectAdminCloudServices frm = new frmSelectAdminCloudServices();
                 
                if (frm.ShowDialog() == DialogResult.OK) 
                {           
                    this._oUsuario._Reload();  
                    _ConfigurarVisibilidadPanelAdminCloud();
                }
        }

        private void ChkGuardarPosicion_CheckedChanged(object sender, EventArgs e)
        {
            // With an `_IdUsuario`, unchecking asks for confirmation, and Cancel re-checks the
            // box. That re-raises this handler with `Checked` true, which does nothing. Without an
            // id, checking shows a notice and unchecks the box. The re-raise with `Checked` false
            // also does nothing.
            if (!string.IsNullOrWhiteSpace(_oUsuario._IdUsuario))
            {
                if (!chkGuardarPosicion.Checked)
                {
                    string mensaje = "Si desactiva esta opción, no se guardará la última posición de los formularios ni su tamaño." + Environment.NewLine + "¿Desea continuar?";
                    if (_MessageBox(mensaje, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, DialogResult.OK) == DialogResult.Cancel)
                    {
                        chkGuardarPosicion.Checked = true;
                        return;
                    }
                }
            }
            else
            {
                if (chkGuardarPosicion.Checked)
                {
                    string mensaje = "Se ha detectado que este usuario no está unificado para todos los grupos de empresa." + Environment.NewLine + Environment.NewLine +
                        "Para poder utilizar esta funcionalidad, realiza el proceso de unificación desde la pestaña \"Cuenta Sage\" de este mantenimiento.";
                    _MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    chkGuardarPosicion.Checked = false;
                }
            }
        }

        private void _Refrescar_Passwords()
        {
            // EditandoRegistro maps to NuevoUsuario mode. The listed read and new states map to
            // SolicitarPassword. NoSeSabe is not listed and keeps the current mode.
            switch (this._ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    _oFlowPwd._ModoOperacion = ePasswordOperationsMode.NuevoUsuario;
                    break;
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.SinRegistro:
                    _oFlowPwd._ModoOperacion = ePasswordOperationsMode.SolicitarPassword;
                    break;
            }



            // Si el usuario no existe en el contexto de negocio actual, no cargar los datos
            if (_oUsuario != null && !string.IsNullOrWhiteSpace(_oUsuario._Codigo) && this._ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                // Stored password data is loaded only for an existing user with a code. A new user
                // starts with an empty panel.
                _oFlowPwd._Usuario = this._oUsuario;
                _oFlowPwd._CargarDatosDesdeInstancia();
            }
        }

        //usado desde el formulario principal al modificar en la revision de correos.
        public void ActualizarDatosPersonales()
        {
            ((Usuario)this._ewMante)._Reload(); //recargar datos usuario
        }

        //metodo reservado para guardar el usuario desde fuera del formulario

        public void GuardarDatosUsuario()
        {
            // Runs the full form save, with every validation and dialog, for callers outside the
            // form.
            _Guardar();
        }

        //usado desde el formulario principal
        public void RefrescarDatos()
        {
            ((Usuario)this._ewMante)._Reload(); //recargar datos usuario
            // Reloads from storage and saves through the base directly, skipping all of this
            // form's checks and follow-up steps.
            base._Guardar();
        }

        private void ActualizarValoresFlowPassword()
        {
            // Current, confirmation and new password are all set to the stored value, so the panel
            // sees no difference and reports no change.
            _oFlowPwd._Nombre = _oUsuario._Codigo;
            _oFlowPwd._CurrentPassword = _oUsuario._Password;
            _oFlowPwd._ConfirmaPassword = _oUsuario._Password;
            _oFlowPwd._NewPassword = _oUsuario._Password;
            _oFlowPwd._Validez = _oUsuario._ValidezPassword;
        }

        //Obtiene el filtro necesario para coger imágenes
        private string Filtro_para_Imagenes()
        {
            StringBuilder lcTipoSoportado = new StringBuilder();
            string lcPrefix = "";

            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            Dictionary<string, string> detailEncoder = new Dictionary<string, string>();

            foreach (ImageCodecInfo encoder in encoders)
            {
                lcTipoSoportado.Append(lcPrefix);
                lcTipoSoportado.Append(encoder.FilenameExtension);
                lcPrefix = ";";

                detailEncoder.Add(string.Format("{0} Archivos: ({1})", encoder.FormatDescription, encoder.FilenameExtension), encoder.FilenameExtension);
            }

            StringBuilder lcFilter = new StringBuilder();
            if (lcTipoSoportado.Length > 0)
            {
                lcFilter.AppendFormat("{0}|{1}", "Todo tipo de imagenes", lcTipoSoportado.ToString());
            }

            foreach (KeyValuePair<string, string> var in detailEncoder)
            {
                lcFilter.AppendFormat("|{0}|{1}", var.Key, var.Value);
            }

            return (lcFilter.ToString());
        }

        private void BtFileOpen_Click(object sender, EventArgs e)
        {
            // The full local path is written to `txtFoto`, which raises `TxtFoto_TextChanged`. The
            // file is copied to the server only at save time.
            openFileDialog.Filter = Filtro_para_Imagenes();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtFoto.Text = openFileDialog.FileName;
            }
        }

        private void EwShowImage_Click(object sender, EventArgs e)
        {
            // `Path.Combine` returns a rooted second argument unchanged. A full local path chosen
            // before saving therefore resolves to itself, while a bare name such as "yo.png"
            // resolves inside `_cRutaFotos`.
            string cfoto = System.IO.Path.Combine(_cRutaFotos, txtFoto.Text);
            if (File.Exists(cfoto))
            {
                frmArtFoto frm = new frmArtFoto();
                frm._TituloFormulario = "Foto del usuario";
                frm._EsconderNavegacion = true;
                frm._ShowImage(cfoto);
                frm._ShowDialog();
            }
            else
            {
                _MessageBox("No se ha encontrado la foto: " + Environment.NewLine + Environment.NewLine +
                            cfoto, MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1, DialogResult);
            }
        }

        private void TxtFoto_TextChanged(object sender, EventArgs e)
        {
            // The handler can run during `InitializeComponent`, before `_ewMante` is set; the null
            // check covers that case.
            if (_oUsuario == null)
                return;
            // `_Foto` becomes either a path that exists or an empty string. The view button and
            // preview follow the same rule.
            string cfoto = System.IO.Path.Combine(_cRutaFotos, txtFoto.Text);
            if (!string.IsNullOrEmpty(txtFoto.Text) && File.Exists(cfoto))
            {
                _oUsuario._Foto = txtFoto.Text;
                btShowImg.Enabled = true;
                ewImage.Image = FUNCTIONS._RedimensionarImagen(Image.FromFile(cfoto), ewImage.Height, ewImage.Width);
            }
            else
            {
                _oUsuario._Foto = string.Empty;
                btShowImg.Enabled = false;
                ewImage.Image = FUNCTIONS._RedimensionarImagen(Resources.picture_no_available, ewImage.Height, ewImage.Width);
            }
        }

        /// <summary>
        /// Copies a newly chosen local photo into the shared photos folder and leaves only the file
        /// name in `_Foto`.
        /// </summary>
        private void _Copiar_Foto_Servidor()
        {
            //Copiar imagen al servidor
            if (_cFotoAnterior == _oUsuario._Foto)
                return;
            if (!File.Exists(_oUsuario._Foto))
                return;
            // The target is the photos folder plus the source file name. On a name clash, 10
            // characters from `_Random_Asi` are inserted before the extension. For example,
            // "C:\img\yo.png" becomes "yo" + those characters + ".png".
            string testfile = Path.Combine(new string[] { _cRutaFotos + Path.GetFileName(_oUsuario._Foto) });
            if (File.Exists(testfile))
            {
                _MessageBox(
                    "En el servidor ya existe una foto con el mismo nombre que la foto seleccionada, se le asignará un nombre automático.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                    DialogResult);
                testfile = Path.Combine(new string[] {
                                            _cRutaFotos + Path.GetFileNameWithoutExtension(_oUsuario._Foto) +
                                            FUNCTIONS._Random_Asi(10, '0') +
                                            Path.GetExtension(_oUsuario._Foto)
                                        });
            }

            // When source and target are the same file (case-insensitive), there is nothing to
            // copy.
            if (_oUsuario._Foto.Trim().ToUpper() == testfile.Trim().ToUpper())
                return;

            try
            {
                // A failed copy shows and logs the error and leaves `_Foto` as the local path.
                File.Copy(_oUsuario._Foto, testfile, true);
            }
            catch (Exception ex)
            {
                _MessageBox("No ha sido posible copiar la foto seleccionada al servidor." + Environment.NewLine +
                            Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1, DialogResult);
                DB.Registrar_Error(ex);
                return;
            }

            // Setting the text raises `TxtFoto_TextChanged`, which now finds the file in the
            // photos folder. `_Foto` is then assigned the bare name again here.
            txtFoto.Text = Path.GetFileName(testfile);
            _oUsuario._Foto = txtFoto.Text;
        }

        private void LtsiCentroUsuarios_Click(object sender, EventArgs e)
        {
            // Same permission rule as for creating users.
            if (_cUsuarioOrigen != "SUPERVISOR" && !_lGestionUsuarios)
            {
                Usuario oUsu = new Usuario("SUPERVISOR");
                string cCuentaSage = oUsu.ObtenerCuentaSage().Trim();
                _MessageBox("Sólo el usuario SUPERVISOR "
                                + (!string.IsNullOrWhiteSpace(cCuentaSage) ? " - " + cCuentaSage : "")
                                + " y los usuarios con acceso para gestionar usuarios pueden acceder al centro de usuarios.", MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult);
                return;
            }
            new frmUsuarios()._ShowDialog();
        }

        private void LtsiProbarSmtp_Click(object sender, EventArgs e)
        {
            _Probar_Configuracion_SMTP();
        }

        private void LtsiCredencialesO365_Click(object sender, EventArgs e)
        {
            // Credentials can be reset only for the logged-in user's own record. For anyone else,
            // a message names the product from a global variable, falling back to "aplicación".
            if(_oUsuario._Codigo != Usuario._This._Codigo)
            {
                var lcMensajeUsuario = $"Para poder cambiar credenciales de este usuario deberá entrar en la {Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto", "aplicación"))} con el usuario {_oUsuario._Nombre.TrimEnd()}";
                _MessageBox(lcMensajeUsuario, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
            }            
            else
            {
                EW_GLOBAL.O365Factory._Resetear_Credenciales(_oUsuario);                
            }
        }

        private void _Probar_Configuracion_SMTP()
        {
            // Sends one test mail from the user's own address to itself, using the stored server,
            // port, account, password and SSL flag, and shows the outcome.
            string lcmensaje = "La prueba de envío ha sido satisfactoria";
            bool lbSatisfactorio = true;
            bool SSL = false;

            //normalmente usar _Mail es buena practica, pero en este caso el mensaje va al emailremitente
            string lcEMailDesde = "";
            string lcpassword = "";
            string lcservidorSMTP = "";
            string lcemailorigen = "";
            string lcnombreorigen = "";
            int port = 0;

            // The sender data is read from the user instance, whichever tab is selected. If the
            // address is empty, the check below stops the test.
            if (_oUsuario != null)
            {
                //el usuario envia
                lcnombreorigen = _oUsuario._NombreMail;
                lcEMailDesde = _oUsuario._Mail;
                lcservidorSMTP = _oUsuario._Smtp;
                lcemailorigen = _oUsuario._UserMail;
                lcpassword = _oUsuario._ClaveMail;
                port = _oUsuario._SmtpPort;
                SSL = _oUsuario._CifradoSSL;
            }

            // With no sender address, the main e-mail box is marked and the General tab is
            // selected instead of sending.
            if (string.IsNullOrWhiteSpace(lcEMailDesde))
            {
                _oErrorProvider.SetError(txtEmail._GetTxtBox, "Debe indicar una dirección de Email");
                ewtcPaginas.SelectedTab = tpGeneral;
                return;
            }

            if (!lbSatisfactorio)
            {
                ewtcPaginas.SelectedTab = tpEmailDirecto;
                return;
            }

            MailMessage mailMessage = new MailMessage();
            SmtpClient smtpClient = new SmtpClient(lcservidorSMTP);

            mailMessage.From = new MailAddress(lcEMailDesde, lcnombreorigen, Encoding.UTF8);
            mailMessage.To.Add(lcEMailDesde);
            mailMessage.Subject = "Prueba de email";
            mailMessage.Body = "Esta es una prueba de envío de correo directo";

            // Explicit credentials are always sent. `UseDefaultCredentials` is set false before
            // `Credentials` is assigned.
            smtpClient.Port = Convert.ToInt32(port);
            smtpClient.UseDefaultCredentials = false;
            smtpClient.Credentials = new NetworkCredential(lcemailorigen, lcpassword);
            smtpClient.EnableSsl = SSL;
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

            try
            {
                smtpClient.Send(mailMessage);
            }
            catch (SmtpException ex)
            {
                // SMTP errors are turned into a readable text by `_CheckSmtpException`; other
                // errors show their message. Both are logged, and the result box uses an
                // exclamation icon.
                lcmensaje = FUNCTIONS._CheckSmtpException(smtpClient, ex);
                lbSatisfactorio = false;
                DB.Registrar_Error(ex);
            }
            catch (Exception exx)
            {
                lcmensaje = "No ha sido posible realizar el envío correctamente." + Environment.NewLine +
                            Environment.NewLine + exx.Message;
                lbSatisfactorio = false;
                DB.Registrar_Error(exx);
            }
            _MessageBox(lcmensaje, "Envío de correo directo", MessageBoxButtons.OK,
                        lbSatisfactorio ? MessageBoxIcon.Information : MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
        }

        private void EwtextboxNombre_Enter(object sender, EventArgs e)
        {
            //cuando lo creamos de cero, al insertar el nombre actualizamos el flow password
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                _oFlowPwd._Usuario = this._oUsuario;
                _oFlowPwd._CargarDatosDesdeInstancia();
                _oFlowPwd._ModoOperacion = ePasswordOperationsMode.NuevoUsuario;
            }
        }

        public void ActualizarControlVisualConValorDeNegocio()
        {
            // Copies the role from the business instance to the combo. `_Binding` uses this when
            // the stored role is not Rol.Empresa.
            this.cmbTipoUsuario1._Rol = _oUsuario._Rol;
        }

        private void TxtCodPos__Browser_Click_After(bool tlAceptar)
        {
            // While only showing a record, a postal-code lookup must not change any data.
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || this._ewMante._Estado == ewMante._EstadosMantenimiento.NoSeSabe)
            {
                return;
            }
            if (tlAceptar)
            {
                // On accept, the code and, for each visible box, town and province are copied from
                // the selected row. They are written both to the control text and to the instance
                // through `_Campo`.
                this.txtCodPos._Codigo = this.txtCodPos._CodigosDiccionario["CODIGO"].ToString();
                if (txtPoblacion.Visible)
                {
                    txtPoblacion.Text = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                    _ewMante._Campo("POBLACION", this.txtPoblacion.Text);
                }
                if (txtProvincia.Visible)
                {
                    txtProvincia.Text = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                    _ewMante._Campo("PROVINCIA", this.txtProvincia.Text);
                }
            }
        }
        private void TxtCodPos__Codigo_Cambiado()
        {
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || this._ewMante._Estado == ewMante._EstadosMantenimiento.NoSeSabe)
            {
                return;
            }
            // The typed code is looked up in the postal-code table. If it exists, town and
            // province are set on the instance and the two boxes re-read their bindings to show
            // them. An unknown code leaves both untouched.
            CPostal _CPostal = new CPostal(this.txtCodPos._Codigo);
            _CPostal._Load();
            if (_CPostal._Existe_Registro())
            {
                ((Usuario)this._ewMante)._PoblacionPersona = _CPostal._Poblacion;
                ((Usuario)this._ewMante)._ProvinciaPersona = _CPostal._Provincia;
                ActualizarControlVisualConValorDeNegocio(this.txtPoblacion);
                ActualizarControlVisualConValorDeNegocio(this.txtProvincia);
            }

        }

        private void ActualizarControlVisualConValorDeNegocio(Control toControl)
        {
            // Only the first binding is re-read. `txtPoblacion` and `txtProvincia` each get
            // exactly one `Text` binding in `_Binding`.
            if (toControl.DataBindings.Count > 0)
            {
                toControl.DataBindings[0].ReadValue();
            }
        }

        private void TxtCodPos__CodigoDiccionario_Establecido()
        {
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || this._ewMante._Estado == ewMante._EstadosMantenimiento.NoSeSabe)
            {
                return;
            }
            ((Usuario)this._ewMante)._PoblacionPersona = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString().TrimEnd();
            ((Usuario)this._ewMante)._ProvinciaPersona = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString().TrimEnd();
            ActualizarControlVisualConValorDeNegocio(this.txtPoblacion);
            ActualizarControlVisualConValorDeNegocio(this.txtProvincia);
        }

        #region AdminCloudServices
        private void _ConfigurarVisibilidadPanelAdminCloud()
        {
            // When the cloud features are hidden, the whole panel is hidden and nothing is
            // queried.
            if (SXPHelperFunctions._SxpFuncionalidadOculta())
            {
                this.panelAdminCloud.Visible = false;
                return;
            }
            if (this._oUsuario != null && this.panelAdminCloud != null)
            {
                // If an admin exists, the panel is shown only to that admin, with the services
                // control visible and the checkbox hidden. For the admin, the management controls
                // appear only if some account users lack companies. If no admin exists, users with
                // an account e-mail see only the checkbox, and the rest see no panel.
                var datosSXPAdmin = new SXPUsuarioDA().ObtenerDatosAdministradorSXP();
                if (datosSXPAdmin.Item1 != null && datosSXPAdmin.Item2 != null)
                {
                    adminCloudServices1.Visible = true;
                    this.chkIsAdmin.Visible = false;
                    panelAdminCloud.Visible = (this._oUsuario._SxpAdmin);
                    if(this._oUsuario._SxpAdmin)
                    {
                        var usuarioBU = new SXPUsuarioBU();
                        bool existenUsuariosConCuentaSageSinEmpresasSXP = usuarioBU.ExistenUsuariosConCuentaSageSinEmpresasSXP();
                    adminCloudServices1.MostrarControlesAdministrador = existenUsuariosConCuentaSageSinEmpresasSXP;
                    }

                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(this._oUsuario._EmailCuentaSage))
                    {
                        adminCloudServices1.Visible = false;
                        this.chkIsAdmin.Visible = true;
                        panelAdminCloud.Visible = true;
                    }
                    else
                    {
                        panelAdminCloud.Visible = false;
                    }
                }
            }
        }
        #endregion

        #region Email

        #region Eventos EmailConfig

        private void EwTxtEmailsCC_Leave(object sender, EventArgs e)
        {
            // Leave validation is skipped in read-only states, so browsing records never marks
            // boxes.
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || this._ewMante._Estado == ewMante._EstadosMantenimiento.NoSeSabe)
            {
                return;
            }

            _ValidaEmail(ewTxtEmailsCC);
        }

        private void EwTxtEmailsCCO_Leave(object sender, EventArgs e)
        {
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || this._ewMante._Estado == ewMante._EstadosMantenimiento.NoSeSabe)
            {
                return;
            }

            _ValidaEmail(ewTxtEmailsCCO);
        }

        /// <summary>
        /// Leave handler for the inner text box of `txtEmail`, attached in `_Constructor`.
        /// </summary>
        private void _GetTxtBox_Leave(object sender, EventArgs e)
        {
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || this._ewMante._Estado == ewMante._EstadosMantenimiento.NoSeSabe)
            {
                return;
            }

            _ValidaEmail(txtEmail._GetTxtBox);
        }

        private void Evento_Error_Validar_Email(object sender, EventArgs e, string tcErrorMessage)
        {
            FUNCTIONS._MessageBox(tcErrorMessage, "Validar email destinatarios", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Shows errors raised by the e-mail config control's own validation. It is attached once
        /// per `_Binding`.
        /// </summary>
        private void _oEmailConfig__Error_Validar_Email(object sender, EventArgs e, string tcErrorMessage)
        {
            FUNCTIONS._MessageBox(tcErrorMessage, "Validar email", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        #endregion

        #endregion
    }
}
