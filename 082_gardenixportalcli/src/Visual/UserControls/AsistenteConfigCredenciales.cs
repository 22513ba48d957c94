/*
 * Wizard page where the operator picks a Sage 50 user, links a Sage account to that user and
 * enters the portal credentials. Choosing a user loads both the account and the portal data, then
 * decides whether the portal fields are locked as already configured. _Valid runs the checks in
 * order, logs in only when needed, then loads the company connection and refreshes the companies
 * page. _Save then persists the user configuration. Everything is reached through the host form,
 * so the control must sit on a FormAsistentePortal.
 */
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Visual.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using System;
using System.Windows.Forms;

namespace gardenix.portalcli.Visual.UserControls
{
    /// <summary>
    /// Página del asistente para asignar las credenciales del portal a un usuario
    /// </summary>
    public partial class AsistenteConfigCredenciales : UserControl
    {
        #region Propiedades

        /// <summary>
        /// Empty means no account is linked, which both blocks _Valid and leaves
        /// _lPortalConfigurado false.
        /// </summary>
        public string _CuentaSageVinculada => cuentaSage._EmailVinculado.Trim();

        private CfgPortalCli _oPortalCli
        {
            get
            {
                Form lForm = FindForm();
                // Resolved through the host form on every access; null until the control is on a
                // form, and the cast throws if the host is another form type.
                return lForm == null ? null : ((FormAsistentePortal)lForm)._PortalCli;
            }
        }

        private AsistenteConfigEmpresas _oPagEmpresas
        {
            get
            {
                Form lForm = FindForm();
                // Null before the control is on a form, in which case ValidEmpConnect skips
                // refreshing the companies page.
                return lForm == null ? null : ((FormAsistentePortal)lForm)._PagEmpresas;
            }
        }

        /// <summary>
        /// Set only when _Save fails, so after a success it may still hold an older message.
        /// </summary>
        public string _Error_Message { get; set; }

        #endregion Propiedades

        public AsistenteConfigCredenciales()
        {
            InitializeComponent();
        }

        #region Eventos

        private void AsistenteConfigCredenciales_Load(object sender, EventArgs e)
        {
            userUsuarioPortal._ModoAsistente = true;
            userUsuarioPortal._LabelUsuario = "Email usuario:";
            // Set before SuscripcionEventos, so the initial user is loaded by the explicit call
            // below rather than by the change handler.
            txtUsuarioSage50._Codigo = PORTALCLI._Usuario.Trim();

            SuscripcionEventos();

            cuentaSage._MostrarLabelAyuda = true;
            // Set before the user is loaded into the account control.
            cuentaSage._SoloVincular = true;
            ConfigurarCuentaSageConUsuarioSel();
        }

        private void SuscripcionEventos()
        {
            txtUsuarioSage50._Codigo_Cambiado += TxtUsuarioSage50__Codigo_Cambiado;
            txtUsuarioSage50._Mante_Click_Before += TxtUsuarioSage50__Mante_Click_Before;
            txtUsuarioSage50._Mante_Click_After += TxtUsuarioSage50__Mante_Click_After;
        }

        /// <summary>
        /// True when the selected user already has both a linked account and a portal user; the
        /// portal fields then become read-only and _Valid skips the login.
        /// </summary>
        private bool _lPortalConfigurado = false;
        private Usuario _oUserSel;
        private void ConfigurarCuentaSageConUsuarioSel()
        {
            // With no code selected, the previous _oUserSel and _lPortalConfigurado are kept.
            if (string.IsNullOrWhiteSpace(txtUsuarioSage50._Codigo))
                return;

            _oUserSel = new Usuario(txtUsuarioSage50._Codigo);
            cuentaSage.CuentaSage(_oUserSel);

            userUsuarioPortal._Load(txtUsuarioSage50._Codigo);

            //Ambos campos pueden ser de configuración activa en el asistente, si el usuario ha cambiado uno de los 2 no estará configurado
            _lPortalConfigurado = !string.IsNullOrWhiteSpace(_CuentaSageVinculada) && !string.IsNullOrWhiteSpace(userUsuarioPortal._UsuarioPortal);
            userUsuarioPortal._ReadOnly(_lPortalConfigurado);
        }

        private void CancelarSuscripcionEventos()
        {
            txtUsuarioSage50._Codigo_Cambiado -= TxtUsuarioSage50__Codigo_Cambiado;
            txtUsuarioSage50._Mante_Click_Before -= TxtUsuarioSage50__Mante_Click_Before;
            txtUsuarioSage50._Mante_Click_After -= TxtUsuarioSage50__Mante_Click_After;
        }

        private void TxtUsuarioSage50__Codigo_Cambiado()
        {
            ConfigurarCuentaSageConUsuarioSel();
        }

        private void TxtUsuarioSage50__Mante_Click_Before(ref bool tlOk)
        {
            //Mientras está abierto el mantenimiento de usuarios no se atiende el cambio de código; se vuelve a suscribir al cerrarlo.
            txtUsuarioSage50._Codigo_Cambiado -= TxtUsuarioSage50__Codigo_Cambiado;
        }

        private void TxtUsuarioSage50__Mante_Click_After()
        {
            // Restores the subscription removed in the Before handler; the pair must stay balanced
            // or code changes would be missed or handled twice.
            txtUsuarioSage50._Codigo_Cambiado += TxtUsuarioSage50__Codigo_Cambiado;
        }

        private bool ValidEmpConnect()
        {
            _oPortalCli._EmpConnect._Asistente = true;
            // A failed load still shows its message and still refreshes the companies page before
            // returning false.
            bool lResultLoad = _oPortalCli._EmpConnect._Load(txtUsuarioSage50._Codigo);
            if (!lResultLoad)
                FUNCTIONS._MessageBox(_oPortalCli._EmpConnect._Error_Message, "Asistente de configuración", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            if (_oPagEmpresas != null)
                Invoke(new MethodInvoker(() => _oPagEmpresas._Load()));

            return lResultLoad;
        }

        #endregion Eventos

        #region Métodos

        /// <summary>
        /// Validación de los datos antes de continuar con el asistente
        /// </summary>
        /// <returns></returns>
        public bool _Valid()
        {
            // First failing check stops validation, so later steps such as the login never run.
            if (!userUsuarioPortal._Valid())
                return false;

            if (string.IsNullOrWhiteSpace(_CuentaSageVinculada))
            {
                FUNCTIONS._MessageBox("Para poder seguir con el asistente debe vincular una Cuenta Sage con el usuario de Sage 50.", "Asistente de configuración", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Stored before the login attempt, so it stays in the configuration even when the
            // login fails.
            _oPortalCli._CfgUser._UsuarioPortal = userUsuarioPortal._UsuarioPortal;
            //Si ya está configurado no hay que volver a hacer un login
            if (!_lPortalConfigurado && !_oPortalCli._Alvilia._Init(userUsuarioPortal._UsuarioPortal, userUsuarioPortal._PasswordUsuarioPortal))
            {
                FUNCTIONS._MessageBox(_oPortalCli._Alvilia._MensajeError, "Asistente de configuración", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The final answer depends on loading the company connection for the selected Sage 50
            // user.
            return ValidEmpConnect();
        }

        /// <summary>
        /// Guarda los datos de configuración del usuario
        /// </summary>
        /// <returns></returns>
        public bool _Save()
        {
            // Persists the user configuration whose portal user _Valid filled in, so _Valid is
            // expected to run first.
            bool lResultSave = _oPortalCli._CfgUser._Save();
            if (!lResultSave)
                _Error_Message = DB.Error_Message;

            return lResultSave;
        }

        #endregion Métodos
    }
}
