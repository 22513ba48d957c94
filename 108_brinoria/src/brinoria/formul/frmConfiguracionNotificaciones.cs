/*
 * Hosts a user control for choosing news categories, giving it the onboarding controller and
 * contextual help objects before use. The control loads when the form's control is created and
 * saves when Accept is pressed. Accept calls the control's _Save. If that fails, the control's
 * error message is shown and the dialog stays open. If it succeeds, the control's _Modificada flag
 * is copied into this form's _Modificada and the form closes. Cancel closes without saving. Button
 * handlers are attached in the constructor and detached in Dispose.
 */
namespace brinoria.formul
{
    using System;
    using System.Windows.Forms;
    using CallaBex.Onboarding.UserControls;
    using CallaBex.Onboarding.Interfaces;

    public partial class frmConfiguracionNotificaciones : brinoria.formul.Forms.FormDialog
    {
        private IAyudaContextual _oAyudaContextual;
        private IOnBoardingController _oOnBoardingController;
        private bool _lModificada = false;
        private bool _disposed;

        /// <summary>
        /// Stays false unless Accept led to a successful save, so callers can read it after the
        /// dialog closes to see whether the control reported changes.
        /// </summary>
        public bool _Modificada
        {
            get { return _lModificada; }
        }

        public frmConfiguracionNotificaciones()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runtime constructor: it hands the control its controller and help objects before the
        /// control is loaded.
        /// </summary>
        public frmConfiguracionNotificaciones(IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual)
        {
            ConstructorPrivado(toOnBoardingController, toAyudaContextual);
        }

        private void ConstructorPrivado(IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual)
        {
            InitializeComponent();

            string lsCuentaUsuario = "";

            // In design mode the dependencies and the account lookup are skipped, so the designer
            // can build the form without them.
            if (!DesignMode)
            {
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
                _MostrarGestionAccesos = false;

                _oOnBoardingController = toOnBoardingController;
                _oAyudaContextual = toAyudaContextual;

                userConfiguracionNoticias._OnBoardingController = toOnBoardingController;
                userConfiguracionNoticias._AyudaContextual = toAyudaContextual;

                lsCuentaUsuario = brinoria.usuario.Usuario._This.ObtenerCuentaSage().Trim();
            }

            // The title always includes the user name and adds " - account" only when the trimmed
            // account is non-blank; a blank account leaves just the name after the fixed text.
            this.Text = "Configuración de noticias de usuario " + brinoria.usuario.Usuario._This._Nombre +
                (!string.IsNullOrWhiteSpace(lsCuentaUsuario) ? " - " + lsCuentaUsuario : "");

            SubscripcionEventos();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            CenterToScreen();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (!DesignMode)
            {
                // Loading waits until control creation, after the constructor has set the
                // control's dependencies, and is skipped in design mode.
                userConfiguracionNoticias._Load();
            }
        }

        private void SubscripcionEventos()
        {
            btDocAceptar1.Click += new EventHandler(ButtonAceptar_Click);
            btDocCancelar1.Click += new EventHandler(ButtonCancelar_Click);

            SubscripcionEventosSizeChanged();
        }

        private void CancelarSubscripcionEventos()
        {
            // Removing a newly created delegate works because delegates for the same method and
            // target compare equal.
            btDocAceptar1.Click -= new EventHandler(ButtonAceptar_Click);
            btDocCancelar1.Click -= new EventHandler(ButtonCancelar_Click);

            CancelarSubscripcionEventosSizeChanged();
        }

        private void CancelarSubscripcionEventosSizeChanged()
        {
            userConfiguracionNoticias.SizeChanged -= new EventHandler(UserConfiguracionNoticias_SizeChanged);
        }

        private void SubscripcionEventosSizeChanged()
        {

        }

        private void UserConfiguracionNoticias_SizeChanged(object sender, EventArgs e)
        {
        }

        private void ButtonAceptar_Click(object sender, EventArgs e)
        {
            // When the save fails, Save has already shown the error, and the form stays open for
            // the user to correct it.
            if (Save())
            {
                _lModificada = userConfiguracionNoticias._Modificada;

                Close();
            }
        }

        private void ButtonCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns the control's _Save result; on false, shows the control's _Mensaje_Error with
        /// the form title as caption.
        /// </summary>
        private bool Save()
        {
            bool lbOk;

            lbOk = userConfiguracionNoticias._Save();

            if (!lbOk)
            {
                MessageBox.Show(userConfiguracionNoticias._Mensaje_Error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }

            return lbOk;
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls no-ops; _disposed is set only after base.Dispose
            // returns.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Handlers and references are released only on explicit disposal, not on the
                // finalizer path.
                CancelarSubscripcionEventos();

                _oAyudaContextual = null;
                _oOnBoardingController = null;

                // Dispose managed resources.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);

            _disposed = true;
        }

        #endregion
    }
}
