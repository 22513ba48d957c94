using System;
using System.Drawing;
using System.Windows.Forms;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding.Properties;

namespace CallaBex.Onboarding.UserControls
{
    /// <summary>
    /// Holds the help pages (UserOnBoarding) and the news of a screen for the notifications panel,
    /// the screens' side panel and the desktop widget, and passes the panel's load, refresh and
    /// video requests on to them. Written from those callers: the news page lists the screen's
    /// news (UserNoNews when there are none), opening one marks it read, which raises
    /// _RefreshNoticiasPendientes and _RefreshOnBoarding; its link to hide the panel until there
    /// is something new raises _Close; the collapse button raises _Collapse; a message shown by
    /// the pages is wrapped in _DeactivateMessagebox, as UserOnBoarding does.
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

        private bool _lWithouthCollapse;

        /// <summary>
        /// Set by a widget that cannot be moved: its help panel never collapses.
        /// </summary>
        public bool _WithouthCollapse
        {
            get { return _lWithouthCollapse; }
            set
            {
                _lWithouthCollapse = value;
                pictureBoxCollapse.Visible = !value;
            }
        }

        /// <summary>
        /// True while the desktop holding the widget is being edited.
        /// </summary>
        public bool _Edicion { get; set; }

        private readonly UserOnBoarding _oUserOnBoarding;
        private IOnBoardingController _oOnBoardingController;
        private IAyudaContextual _oAyudaContextual;
        private bool _lCollapsed;
        private bool _lPaginaNoticias;
        private readonly Panel panelCabecera = new Panel { Dock = DockStyle.Top, Height = 26, Name = "panelCabecera" };
        private readonly LinkLabel linkLabelAyuda = new LinkLabel { Text = "Ayuda", AutoSize = true, Location = new Point(6, 5), Name = "linkLabelAyuda" };
        private readonly LinkLabel linkLabelNoticias = new LinkLabel { Text = "Noticias", AutoSize = true, Location = new Point(60, 5), Name = "linkLabelNoticias" };
        private readonly PictureBox pictureBoxCollapse = new PictureBox { Dock = DockStyle.Right, Width = 26, SizeMode = PictureBoxSizeMode.CenterImage, Cursor = Cursors.Hand, Name = "pictureBoxCollapse" };
        private readonly Panel panelNoticias = new Panel { Dock = DockStyle.Fill, Visible = false, Name = "panelNoticias" };
        private readonly FlowLayoutPanel flowLayoutPanelNoticias = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Name = "flowLayoutPanelNoticias" };
        private readonly UserNoNews _oUserNoNews = new UserNoNews { Dock = DockStyle.Fill };
        private readonly LinkLabel linkLabelPosponer = new LinkLabel { Text = "No mostrar hasta que haya novedades", Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleCenter, Name = "linkLabelPosponer" };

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
            _oOnBoardingController = toOnBoardingController;
            _oAyudaContextual = toAyudaContextual;
            _oUserOnBoarding = new UserOnBoarding(tcPantalla, toOnBoardingController, toAyudaContextual);
            _oUserOnBoarding.Dock = DockStyle.Fill;
            _oUserOnBoarding._Widget = tlWidget;
            _oUserOnBoarding._CambioPagina += UserOnBoarding__CambioPagina;

            pictureBoxCollapse.Image = Resources.plegar_noticia20x20;
            panelCabecera.Controls.Add(pictureBoxCollapse);
            panelCabecera.Controls.Add(linkLabelAyuda);
            panelCabecera.Controls.Add(linkLabelNoticias);
            panelNoticias.Controls.Add(flowLayoutPanelNoticias);
            panelNoticias.Controls.Add(linkLabelPosponer);
            Controls.Add(_oUserOnBoarding);
            Controls.Add(panelNoticias);
            Controls.Add(panelCabecera);

            linkLabelAyuda.LinkClicked += (s, e) => MostrarNoticias(false);
            linkLabelNoticias.LinkClicked += (s, e) => MostrarNoticias(true);
            linkLabelPosponer.LinkClicked += (s, e) => _Close?.Invoke();
            pictureBoxCollapse.Click += (s, e) =>
            {
                _CollapseAyuda(!_lCollapsed);
                _Collapse?.Invoke(_lCollapsed, true);
            };
        }

        public void _Load()
        {
            _oUserOnBoarding._Load();
            CargarNoticias();
        }

        public void _Refresh()
        {
            _oUserOnBoarding._Refresh();
            CargarNoticias();
        }

        public void _Refresh(string tcPantalla, IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual)
        {
            _oOnBoardingController = toOnBoardingController;
            _oAyudaContextual = toAyudaContextual;
            _oUserOnBoarding._Refresh(tcPantalla, toOnBoardingController, toAyudaContextual);
            CargarNoticias();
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
        /// Collapsing hides the pages (help or news) and expanding shows them again, unless the
        /// panel is set not to collapse; the header with the collapse button stays.
        /// </summary>
        public void _CollapseAyuda(bool tlCollapse)
        {
            if (_WithouthCollapse)
                return;
            _lCollapsed = tlCollapse;
            pictureBoxCollapse.Image = tlCollapse ? Resources.desplegar_noticia20x20 : Resources.plegar_noticia20x20;
            MostrarNoticias(_lPaginaNoticias);
        }

        /// <summary>
        /// Shows the news again once the widget has loaded them.
        /// </summary>
        public void _RefreshNoticias()
        {
            _oUserOnBoarding._Refresh();
            CargarNoticias();
        }

        private void MostrarNoticias(bool tlNoticias)
        {
            // The page shown is kept, so collapsing and expanding return to it.
            _lPaginaNoticias = tlNoticias;
            panelNoticias.Visible = tlNoticias && !_lCollapsed;
            _oUserOnBoarding.Visible = !tlNoticias && !_lCollapsed;
        }

        /// <summary>
        /// One link per news item of the screen (unread ones in bold), or UserNoNews when it has
        /// none.
        /// </summary>
        private void CargarNoticias()
        {
            flowLayoutPanelNoticias.SuspendLayout();
            flowLayoutPanelNoticias.Controls.Clear();
            if (_oAyudaContextual == null || _oAyudaContextual._Noticias.Count == 0)
            {
                panelNoticias.Controls.Add(_oUserNoNews);
                _oUserNoNews.BringToFront();
                flowLayoutPanelNoticias.Visible = false;
            }
            else
            {
                panelNoticias.Controls.Remove(_oUserNoNews);
                flowLayoutPanelNoticias.Visible = true;
                foreach (INoticia loNoticia in _oAyudaContextual._Noticias)
                {
                    LinkLabel loEnlace = new LinkLabel { Text = loNoticia._Titulo, AutoSize = true, Margin = new Padding(6, 4, 6, 4) };
                    if (!loNoticia._FechaLeida.HasValue)
                        loEnlace.Font = new Font(loEnlace.Font, FontStyle.Bold);
                    INoticia loLeida = loNoticia;
                    loEnlace.LinkClicked += (s, e) => Noticia_Click(loLeida);
                    flowLayoutPanelNoticias.Controls.Add(loEnlace);
                }
            }
            linkLabelNoticias.Text = _oAyudaContextual != null && _oAyudaContextual._NoticiasPendientesLeer > 0
                ? "Noticias (" + _oAyudaContextual._NoticiasPendientesLeer + ")" : "Noticias";
            flowLayoutPanelNoticias.ResumeLayout();
        }

        /// <summary>
        /// Opens the news item (a local notification or a guided tour through the controller's
        /// walkthrough, a web link through its URL); the first time, it is saved as read and the
        /// hosts are told that the pending news changed.
        /// </summary>
        private void Noticia_Click(INoticia toNoticia)
        {
            bool llAbierta = toNoticia._TipoNoticia == FormatoNoticia.Walkthrough || (!toNoticia._EsUrlHttp() && toNoticia._Url.Contains("IDNOTIFICA="))
                ? _oOnBoardingController._OnClickNoticiasWalkthrough(toNoticia, _oAyudaContextual)
                : _oOnBoardingController._OnClickNoticiasURL(toNoticia);
            if (!llAbierta)
            {
                Messagebox(_oOnBoardingController._Mensaje_Error);
                return;
            }
            if (toNoticia._FechaLeida.HasValue)
                return;
            toNoticia._FechaLeida = DateTime.Now;
            _oOnBoardingController._SaveNoticias(_oAyudaContextual);
            CargarNoticias();
            _RefreshNoticiasPendientes?.Invoke();
            _RefreshOnBoarding?.Invoke();
        }

        private void Messagebox(string tcMensaje)
        {
            _DeactivateMessagebox?.Invoke(true);
            MessageBox.Show(tcMensaje, "Noticias", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            _DeactivateMessagebox?.Invoke(false);
        }

        private void UserOnBoarding__CambioPagina(TabControl toTabControl)
        {
            if (_CambioPagina != null)
                _CambioPagina(toTabControl);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _oUserOnBoarding._CambioPagina -= UserOnBoarding__CambioPagina;
                _oUserNoNews.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
