using System.Windows.Forms;
using CallaBex.Onboarding.Interfaces;

namespace CallaBex.Onboarding.UserControls
{
    /// <summary>
    /// Holds the help pages (UserOnBoarding) of a screen for the notifications panel and the
    /// widget, and passes the panel's load, refresh and video requests on to them.
    /// </summary>
    public class UserPagesOnBoarding : UserControl
    {
        public delegate void _Cambio_Pagina_Handler(TabControl toTabControl);
        public delegate void _DeactivateMessagebox_Handler(bool tlMensaje);
        public delegate void _RefreshNoticiasPendientes_Handler();
        public delegate void _Close_Handler();
        public event _Cambio_Pagina_Handler _CambioPagina;
        public event _DeactivateMessagebox_Handler _DeactivateMessagebox;
        public event _RefreshNoticiasPendientes_Handler _RefreshNoticiasPendientes;
        public event _Close_Handler _Close;
        // Written from the desktop widget (brinoria.objetos.WidgetOnBoarding), which subscribes to
        // these: a reload of the news it asks for, and a collapse or expand of the panel.
        public delegate void _RefreshOnBoarding_Handler();
        public delegate void _CollapserOnBoarding_Handler(bool tlCollapse, bool tlUserAction);
        public event _RefreshOnBoarding_Handler _RefreshOnBoarding;
        public event _CollapserOnBoarding_Handler _Collapse;

        /// <summary>
        /// Set by a widget that cannot be moved: its help panel never collapses.
        /// </summary>
        public bool _WithouthCollapse { get; set; }

        /// <summary>
        /// True while the desktop holding the widget is being edited.
        /// </summary>
        public bool _Edicion { get; set; }

        private readonly UserOnBoarding _oUserOnBoarding;

        public UserOnBoarding _UserOnBoarding
        {
            get { return _oUserOnBoarding; }
        }

        public bool _Widget
        {
            get { return _oUserOnBoarding._Widget; }
            set { _oUserOnBoarding._Widget = value; }
        }

        public UserPagesOnBoarding(string tcPantalla, IOnBoardingController toOnBoardingController,
            IAyudaContextual toAyudaContextual, bool tlWidget)
        {
            _oUserOnBoarding = new UserOnBoarding(tcPantalla, toOnBoardingController, toAyudaContextual);
            _oUserOnBoarding.Dock = DockStyle.Fill;
            _oUserOnBoarding._Widget = tlWidget;
            _oUserOnBoarding._CambioPagina += UserOnBoarding__CambioPagina;
            Controls.Add(_oUserOnBoarding);
        }

        public void _Load()
        {
            _oUserOnBoarding._Load();
        }

        public void _Refresh()
        {
            _oUserOnBoarding._Refresh();
        }

        public void _Refresh(string tcPantalla, IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual)
        {
            _oUserOnBoarding._Refresh(tcPantalla, toOnBoardingController, toAyudaContextual);
        }

        public void _ShowWebBrowser()
        {
            bool llOk = true;
            _oUserOnBoarding._ShowWebBrowser(ref llOk);
        }

        public void _ReturnAyuda()
        {
            _oUserOnBoarding._ReturnAyuda();
        }

        /// <summary>
        /// Collapsing hides the help pages and expanding shows them again, unless the panel is
        /// set not to collapse.
        /// </summary>
        public void _CollapseAyuda(bool tlCollapse)
        {
            if (_WithouthCollapse)
                return;
            _oUserOnBoarding.Visible = !tlCollapse;
        }

        /// <summary>
        /// Shows the news again once the widget has loaded them.
        /// </summary>
        public void _RefreshNoticias()
        {
            _oUserOnBoarding._Refresh();
        }

        private void UserOnBoarding__CambioPagina(TabControl toTabControl)
        {
            if (_CambioPagina != null)
                _CambioPagina(toTabControl);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _oUserOnBoarding._CambioPagina -= UserOnBoarding__CambioPagina;
            base.Dispose(disposing);
        }
    }
}
