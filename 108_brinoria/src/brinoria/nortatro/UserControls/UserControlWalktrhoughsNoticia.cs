/*
 * Shows an onboarding news item, or a guide of several steps, inside an embedded web view,
 * together with step selector dots, a read/unread toggle, a like/dislike rating and a
 * remember-later button. Each constructor stores the references it gets, and ConstructorPrivado
 * takes the size, title and step count from the guide when there is one, or from the news
 * otherwise. When the handle is created, OnHandleCreated hides the rating and button rows for the
 * FRMNPS screen or when there is no news, then adds the web view. Later step selections load each
 * step's HTML or URL into that view. The button and rating handlers update the news, pass it to
 * the onboarding controller, save through it and raise _Click_Noticia so the host can react.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.images;
using brinoria.objetos;
using CallaBex.Onboarding;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Interfaces;
using CallaBex.S50.WebView;
using WebView = brinoria.objetos.WebView;

namespace brinoria.nortatro.UserControls
{
    public partial class UserControlWalktrhoughsNoticia : UserControlWalktrhoughsBase
    {
        // Controlador del Onboarding -> Facade
        private IOnBoardingController _oOnBoardingController;
        // Propiedades de la ayuda contextual en la clase
        private IAyudaContextual _oAyudaContextual;
        // Propiedades de la Noticia en la clase
        private INoticia _oNoticia;
        // Propiedades de la NoticiaGuia en la clase
        private INoticiaGuia _oNoticiaGuia;
        // Navegador web incrustado
        private WebView _oWebBrowser;
        // Numero de walkthoughts
        private int _nWalkThroughts;

        /// <summary>
        /// Set only after a remember-later result for this screen arrives without error; it is read
        /// through _Remember.
        /// </summary>
        private bool _lRemember;

        /// <summary>
        /// Read state is taken from the button, which ConstructorPrivado and NoticiaLeida_Click
        /// keep in step with the news's _FechaLeida.
        /// </summary>
        public bool _Leida => buttonLeida._Leida;
        public bool _Archivada => _oNoticia != null && _oNoticia._Archivada;
        public bool _Remember => _lRemember;

        /// <summary>
        /// Both screen checks are false while no contextual help is set, as happens with the
        /// guide-only constructor.
        /// </summary>
        private bool _lEsPantalla0 => _oAyudaContextual != null && _oAyudaContextual._Pantalla == "PANTALLA0";
        /// <summary>
        /// For the FRMNPS screen no event handlers are attached or detached, and the rating, read
        /// and remember-later controls are hidden.
        /// </summary>
        private bool _lEsFRMNPS => _oAyudaContextual != null && _oAyudaContextual._Pantalla == "FRMNPS";
        /// <summary>
        /// Evento _Click_Noticia_Handler
        /// </summary>
        public event _Click_Noticia_Handler _Click_Noticia;
        /// <summary>
        /// Evento _Click_Paso_Handler
        /// </summary>
        public event _Click_Paso_Handler _Click_Paso;

        /// <summary>
        /// Constructor con parámetro, para la Pantalla2
        /// </summary>
        /// <param name="toNoticiaGuia">Objeto que contiene las propiedades de la noticiaGuia</param>
        /// <param name="tnWalkThroughts">walkthrought</param>
        public UserControlWalktrhoughsNoticia(INoticiaGuia toNoticiaGuia, int tnWalkThroughts)
        {
            // Controls must exist before any data is applied; in design mode the constructor stops
            // right after building them.
            InitializeComponent();
            if (this.DesignMode) return;
            // Unlike the other constructors, this one leaves the controller, the help and the news
            // null, does not load the rating control and subscribes no events.
            _oNoticiaGuia = toNoticiaGuia;
            ConstructorPrivado(tnWalkThroughts);
        }
        /// <summary>
        /// Constructor con parámetro
        /// </summary>
        /// <param name="toOnBoardingController">Controlador del OnBoarding</param>
        /// <param name="toAyudaContextual">Ayuda contextual de la pagina</param>
        /// <param name="toNoticia">Objeto que contiene las propiedades de la noticia</param>
        /// <param name="toNoticiaGuia">Objeto que contiene las propiedades de la noticiaGuia</param>
        /// <param name="tnWalkThroughts">walkthrought</param>
        public UserControlWalktrhoughsNoticia(IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual, INoticia toNoticia, INoticiaGuia toNoticiaGuia, int tnWalkThroughts)
        {
            InitializeComponent();
            if (this.DesignMode) return;
            _oOnBoardingController = toOnBoardingController;
            _oAyudaContextual = toAyudaContextual;
            _oNoticia = toNoticia;
            _oNoticiaGuia = toNoticiaGuia;

            // The rating control is loaded with the news before ConstructorPrivado runs, and
            // events are subscribed last, once all fields are set.
            userRateNoticia._Load(_oNoticia);
            ConstructorPrivado(tnWalkThroughts);
            SubscripcionEventos();
        }
        /// <summary>
        /// Constructor con parámetro
        /// </summary>
        /// <param name="toOnBoardingController">Controlador del OnBoarding</param>
        /// <param name="toAyudaContextual">Ayuda contextual de la pagina</param>
        /// <param name="toNoticia">Objeto que contiene las propiedades de la noticia</param>
        /// <param name="tnWalkThroughts">walkthrought</param>
        public UserControlWalktrhoughsNoticia(IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual, INoticia toNoticia, int tnWalkThroughts)
        {
            InitializeComponent();
            if (this.DesignMode) return;
            _oOnBoardingController = toOnBoardingController;
            _oAyudaContextual = toAyudaContextual;
            _oNoticia = toNoticia;
            // The guide is taken from the news itself; if it is null, ConstructorPrivado falls
            // back to the news's own title and URL.
            _oNoticiaGuia = toNoticia._Guia;

            userRateNoticia._Load(_oNoticia);
            ConstructorPrivado(tnWalkThroughts);
            SubscripcionEventos();
        }
        private void ConstructorPrivado(int tnWalkThroughts)
        {
            // With a guide, the size comes from the guide and the step count equals its number of
            // steps; the news id is copied only when a news item is present.
            if (_oNoticiaGuia != null)
            {
                _Size = new Size(_oNoticiaGuia._Ancho, _oNoticiaGuia._Alto);
                if (_oNoticia != null)
                    _nId = _oNoticia._Id;
                _Titulo = _oNoticiaGuia._Nombre;
                _NumeroPasos = _oNoticiaGuia._Pasos.Count;
            }
            else
            {
                // Without a guide, a single step is assumed and row 1, which holds the step dots,
                // is collapsed to zero height. This branch reads _oNoticia, so a news item is
                // required here.
                _Size = new Size(800, 600);
                _nId = _oNoticia._Id;
                _Titulo = _oNoticia._Titulo;
                _NumeroPasos = 1;
                tableLayoutPanel.RowStyles[1].Height = 0;
            }

            // The comparison with true turns a null news into false, so the button shows unread
            // when there is no news.
            buttonLeida._Leida = _oNoticia?._FechaLeida.HasValue == true;
            _nWalkThroughts = tnWalkThroughts;
        }
        /// <summary>
        /// Método que devuelve el titulo de la noticiaguiapasos en función de la pantalla, si es null devuelve el titulo de la noticia
        /// </summary>
        /// <param name="tnNumPaso"></param>
        /// <returns></returns>
        public override string _GetTituloPaso(int tnNumPaso)
        {
            // Steps are numbered from 1. Without a guide the news title is returned, which is null
            // when there is also no news.
            if (_oNoticiaGuia == null)
                return _oNoticia?._Titulo;

            // A number past the last step gives an empty string. For example, with 3 steps, step 4
            // returns "" and step 3 reads index 2.
            if (_oNoticiaGuia._Pasos.Count < tnNumPaso)
                return string.Empty;

            return _oNoticiaGuia._Pasos[tnNumPaso - 1]._Descripcion;
        }

        /// <summary>
        /// Evento para cuando se cree el control
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (this.DesignMode) return;
            // With no news there is nothing to mark or postpone, so both buttons are hidden.
            if (_oNoticia == null)
            {
                buttonLeida.Visible = false;
                buttonRecordarMasTarde.Visible = false;
            }
            // Rows 1 and 2, the step dots and the rating/buttons bar, are collapsed, so row 0, the
            // web view, takes the full height.
            if (_lEsFRMNPS || _oNoticia == null)
            {
                tableLayoutPanel.RowStyles[1].Height = 0;
                tableLayoutPanel.RowStyles[2].Height = 0;
                userRateNoticia.Visible = false;
                buttonLeida.Visible = false;
                buttonRecordarMasTarde.Visible = false;
                ewlabelPregunta.Visible = false;
            }
            // The web view exists only from this point, so any step navigation through
            // LoadNoticiaGuiaPaso has to happen after the handle is created.
            AddWebBrowser();
        }
     

        /// <summary>
        /// Evento que suscribe eventos
        /// </summary>
        private void SubscripcionEventos()
        {
            // Must match CancelarSubscripcionEventos, which skips detaching under the same
            // condition.
            if (_lEsFRMNPS) return;
           
            userRateNoticia._Click_Rate += UserRateNoticia__Click_Rate;
            buttonLeida.Click += ButtonLeida_Click;
            buttonRecordarMasTarde.Click += ButtonRememberLater_Click;
            Resize += UserControlWalktrhoughsNoticia_Resize;
        }
        /// <summary>
        /// Evento que cancela la suscripción de eventos
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            if (_lEsFRMNPS) return;
            
            userRateNoticia._Click_Rate -= UserRateNoticia__Click_Rate;
            buttonLeida.Click -= ButtonLeida_Click;
            buttonRecordarMasTarde.Click -= ButtonRememberLater_Click;
            // Also detaches the remember-later result handler in case a request is still pending
            // when the control is disposed.
            _oOnBoardingController._EventRememberLaterResult -= _oOnBoardingController__EventRememberLaterResult;
        }
        
        private void UserControlWalktrhoughsNoticia_Resize(object sender, EventArgs e)
        {
            // Dots are only created when there is more than one step, so there is nothing to
            // re-centre otherwise.
            if (_NumeroPasos > 1)
            {
                CenterBalls();
            }
        }
        #region Metodos privados
        /// <summary>
        /// Creador de las bolitas de referencia de pasos
        /// </summary>
        public void _CreateBalls()
        {
            ewToolTip tooltip = new ewToolTip();
            // Clearing first lets repeated calls rebuild the dots without duplicates.
            ewFlowLayoutPasos.Controls.Clear();
            if (_NumeroPasos > 1)
            {
                for (int i = 1; i <= _NumeroPasos; i++)
                {
                    ewImagen oAux = new ewImagen();
                    // Dot 1 starts as selected and all the others start unselected.
                    oAux.Image = i > 1 ? brinoria.images.Properties.Resources.selector_desktop : brinoria.images.Properties.Resources.selector_desktop_selected;
                    oAux.Margin = new Padding(2);
                    oAux.Size = new Size(15, 15);
                    oAux.SizeMode = PictureBoxSizeMode.StretchImage;
                    oAux.Cursor = Cursors.Hand;
                    // The Tag holds the 1-based step number that ImagePaso_Click passes on to
                    // SeleccionarPaso.
                    oAux.Tag = i;
                    oAux.Click += ImagePaso_Click;
                    tooltip.SetToolTip(oAux, string.Format("Paso {0}", i));
                    ewFlowLayoutPasos.Controls.Add(oAux);
                }
                CenterBalls();
            }
        }
        private void CenterBalls()
        {
            // 19 px per dot is the 15 px image plus the 2 px margin on each side. With 4 steps the
            // panel is 76 px wide, and on a 699 px strip it is placed at x = (699 - 76) / 2 = 311.
            ewFlowLayoutPasos.Size = new Size(_NumeroPasos * 19, ewFlowLayoutPasos.Size.Height);

            int xCoord = (ewPanelBolitas.Width - ewFlowLayoutPasos.Width) / 2;
            int yCoord = (ewPanelBolitas.Height - ewFlowLayoutPasos.Height) / 2;
            ewFlowLayoutPasos.Location = new Point(xCoord, yCoord);
        }
        private void ImagePaso_Click(object sender, EventArgs e)
        {
            ewImagen oAux = (ewImagen)sender;
            // Passing true means a click by the user, so _Click_Paso is raised after the step
            // loads.
            SeleccionarPaso(Convert.ToInt32(oAux.Tag), true);
        }
        /// <summary>
        /// Método que selecciona el paso
        /// </summary>
        /// <param name="tnPaso"></param>
        private void SeleccionarPaso(int tnPaso, bool tlEvento = false) 
        {
            // Dots are matched to steps by their position in the flow panel, counting from 1, and
            // only the dot at tnPaso gets the selected image.
            int nContador = 1;
            _nPasoActual = tnPaso;

            foreach (Control oControl in ewFlowLayoutPasos.Controls)
            {
                if (oControl is ewImagen)
                {
                    ((ewImagen)oControl).Image = nContador == tnPaso ? brinoria.images.Properties.Resources.selector_desktop_selected : brinoria.images.Properties.Resources.selector_desktop;
                }
                nContador++;
            }
            // Loads the step content before notifying listeners, so handlers of _Click_Paso see
            // the new step already showing.
            LoadNoticiaGuiaPaso();
            if (tlEvento) /*Click en el paso*/
                _Click_Paso?.Invoke(tnPaso);
        }
        private void ButtonLeida_Click(object sender, EventArgs e)
        {
            NoticiaLeida_Click();
        }
        private void MensajeArchivada(INoticia toNoticia)
        {
            // Archived news cannot change its read state; a message is shown instead.
            if (_oNoticia._Archivada)
            {
                if (_oNoticia._FechaLeida == null)
                {
                    MessageBox.Show($"Esta noticia caducó el {_oNoticia._FechaMax} y ha quedado archivada {(_oNoticia._FechaLeida == null ? "automáticamente" : "")} por lo que no puede cambiarse el estado a “No leída”.", "Noticia archivada", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show("Esta noticia se ha archivado automáticamente por lo que no puede cambiarse el estado a “No leída”.", "Noticia archivada", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
        }
        /// <summary>
        /// Evento que lanza cuando se ha clickado en el marcar leido. y dispara el evento de archivado y leido
        /// </summary>
        private void NoticiaLeida_Click(bool tlRefreshLeidaRate = true)
        {
            // Archived news is left untouched: no date change, no save and no event.
            if (_oNoticia._Archivada)
            {
                MensajeArchivada(_oNoticia);
                return;
            }

            // The read state before the toggle decides below whether a pending remember-later is
            // dismissed.
            var nLeidaOriginal = _oNoticia._FechaLeida != null;

            // Toggles: unread news becomes read with the current time and is reported as Read,
            // while read news has its date cleared and is reported as Dismiss.
            var lLeida = !(_oNoticia._FechaLeida != null);
            var teAccionNoritica = AccionNoticia.Dismiss;
            if (tlRefreshLeidaRate)
            {
                buttonLeida._Leida = lLeida;
                if (lLeida)
                {
                    _oNoticia._FechaLeida = DateTime.Now;
                    teAccionNoritica = AccionNoticia.Read;
                }
                else
                {
                    _oNoticia._FechaLeida = null;
                }
                
                // The controller is told about the toggled state before the save below.
                _oOnBoardingController._OnClickRateNoticias(_oNoticia, teAccionNoritica);
            }
            else
            {
                // When called from a rating with the read state kept, no date changes, but the
                // action is still reported as Read.
                teAccionNoritica = AccionNoticia.Read;
            }

            /*guardar la accion*/
            if (!_oOnBoardingController._SaveNoticias(_oAyudaContextual))
            {
                // A failed save shows the controller's error message, if it has one, but the event
                // is still raised afterwards.
                MensajeError();
            }
            /*Eliminamos el remember*/
            if (!nLeidaOriginal)
            {
                // Only news that was unread before this call has its remember-later dismissed.
                _oOnBoardingController._DismissRememberLater(_oNoticia);
            }
            /*disparar el evento*/
            _Click_Noticia?.Invoke(teAccionNoritica);
        }

        /// <summary>
        /// Evento que lanza cuando se clicka en el recordar más tarde
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonRememberLater_Click(object sender, EventArgs e)
        {
            // Detaching before attaching keeps a single subscription even after repeated clicks.
            _oOnBoardingController._EventRememberLaterResult -= _oOnBoardingController__EventRememberLaterResult;
            _oOnBoardingController._EventRememberLaterResult += _oOnBoardingController__EventRememberLaterResult;

            // The screen tag Walkthroughs lets the result handler ignore results meant for other
            // screens.
            var oParam = new NoticiaParam(_oNoticia, eRememberPantalla.Walkthroughs, eRememberAccion.Indeterminado);
            _oOnBoardingController._OnClickRememberLater(oParam);
        }

        private void _oOnBoardingController__EventRememberLaterResult(INoticiaParam toNoticiaParam)
        {
            // The handler detaches itself on the first result, so each click gets at most one
            // response.
            _oOnBoardingController._EventRememberLaterResult -= _oOnBoardingController__EventRememberLaterResult;
            // A null result, or one for another screen, is ignored.
            if (toNoticiaParam != null && toNoticiaParam._Pantalla == eRememberPantalla.Walkthroughs)
            {
                /*error*/
                if (toNoticiaParam._Error && !string.IsNullOrWhiteSpace(toNoticiaParam._Mensaje_Error))
                {
                    MensajeError();
                    return;
                }
                // Runs before _Click_Noticia, so any read state chosen in the remember-later flow
                // is already saved when listeners react.
                MarcarNoticiaComoLeida(toNoticiaParam);

                _Click_Noticia?.Invoke(AccionNoticia.RememberLater);
                _lRemember = true;
            }
        }

        /// <summary>
        /// Applies only when the chosen action is MarcarLeida and the news is neither read nor
        /// archived; it then stamps the date, reports Read and saves.
        /// </summary>
        private void MarcarNoticiaComoLeida(INoticiaParam toNoticiaParam)
        {
            if (toNoticiaParam._Accion == eRememberAccion.MarcarLeida)
            {
                if (toNoticiaParam._Noticia._FechaLeida == null && !toNoticiaParam._Noticia._Archivada)
                {
                    toNoticiaParam._Noticia._FechaLeida = DateTime.Now;
                    _oOnBoardingController._OnClickRateNoticias(toNoticiaParam._Noticia, AccionNoticia.Read);
                    _oOnBoardingController._SaveNoticias(_oAyudaContextual);
                }
            }
        }

        private void MensajeError()
        {
            // Shows nothing when the controller has no error text.
            if (!string.IsNullOrWhiteSpace(_oOnBoardingController._Mensaje_Error))
            {
                MessageBox.Show(_oOnBoardingController._Mensaje_Error, "Notificaciones", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }


        private void UserRateNoticia__Click_Rate(AccionNoticia teAccionNoticia, bool tlRate)
        {
            // True only when the news is unread and the rating was just set. For example, liking
            // unread news gives true, so NoticiaLeida_Click marks it read; liking read news gives
            // false, so the state stays and Read is reported.
            var lLeida = _oNoticia._FechaLeida == null & tlRate;

            switch (teAccionNoticia)
            {
                case AccionNoticia.Like:
                    _oNoticia._Like = tlRate;
                    break;
                case AccionNoticia.Dislike:
                    _oNoticia._Dislike = tlRate;
                    break;
            }

            _oOnBoardingController._OnClickRateNoticias(_oNoticia, teAccionNoticia);
            // Clearing the last rating, with neither like nor dislike left, only notifies the
            // controller and does not touch the read state or save.
            if (_oNoticia._Like || _oNoticia._Dislike)
            {
                NoticiaLeida_Click(lLeida);
            }
        }

        private void LoadNoticiaGuiaPaso()
        {
            if (_oNoticiaGuia != null)
            {
                // _nPasoActual is 1-based; a step past the end loads nothing.
                if (_oNoticiaGuia._Pasos.Count >= _nPasoActual)
                {
                    INoticiaGuiaPasos oPaso = _oNoticiaGuia._Pasos[_nPasoActual - 1];
                    if (string.IsNullOrWhiteSpace(oPaso._Url))
                    {
                        // A step without a URL shows its inline HTML instead.
                        _oWebBrowser.NavigateToString(oPaso._Html);
                    }
                    else
                    {
                        // While the step URL loads, links do not open in the default browser; the
                        // completion handler below turns this back on and detaches itself.
                        _oWebBrowser._OpenLinkDefaultBrowser = false;
                        
                        // A null char array makes TrimEnd remove trailing white space from the
                        // URL.
                        _oWebBrowser.Navigate(oPaso._Url.TrimEnd(default(char[])));

                        _oWebBrowser._NavigationCompleted += WebBrowser_RestoreCancelNewWindowRequested__NavigationCompleted;
                    }
                }
            }
            else
            {
                // Without a guide, the news's own URL is shown.
                _oWebBrowser.Navigate(_oNoticia._Url);
            }
        }

        private void WebBrowser_RestoreCancelNewWindowRequested__NavigationCompleted(string tcUrl, bool tlIsSuccess)
        {
            _oWebBrowser._NavigationCompleted -= WebBrowser_RestoreCancelNewWindowRequested__NavigationCompleted;
            _oWebBrowser._OpenLinkDefaultBrowser = true;
        }
        #endregion

        #region Metodos publicos

        public override void _SeleccionarPaso(int tnNumPaso)
        {
            // Always loads the step without raising _Click_Paso, because SeleccionarPaso's event
            // flag defaults to false.
            _nPasoActual = tnNumPaso;
            SeleccionarPaso(tnNumPaso);
        }

        /// <summary>
        /// Método que añade el navegador incrustado al user control Noticia
        /// </summary>

        private void AddWebBrowser()
        {
            _oWebBrowser = new WebView();

            _oWebBrowser.Dock = DockStyle.Fill;

            // The FRMNPS screen leaves _ResponseReceived unset.
            if (!_lEsFRMNPS)
                _oWebBrowser._ResponseReceived = true;

            // Goes into row 0, which takes whatever height rows 1 and 2 leave free.
            tableLayoutPanel.Controls.Add(_oWebBrowser, 0, 0);
        }

        #endregion
        #region Delegados y eventos
        /// <summary>
        /// Receives the action that was done: Read, Dismiss, RememberLater, or the like/dislike
        /// action passed on by the rating.
        /// </summary>
        public delegate void _Click_Noticia_Handler(AccionNoticia teAccionNoticia);
        /// <summary>
        /// Receives the 1-based step number that the user clicked.
        /// </summary>
        public delegate void _Click_Paso_Handler(int tnPaso);
        #endregion
    }
}
