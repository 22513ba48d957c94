/*
 * Hosts a borderless, self-moving and self-resizing window that runs in one of two modes: help
 * mode, which embeds a UserPagesOnBoarding control and can switch it to a temporary video view, or
 * pure video mode (_lPlayVideo), which embeds a UserWebBrowser directly. The constructors pick the
 * mode; the private setup methods then build the content and call SubscripcionEventos to wire the
 * header drag handlers, the edge and corner resize panels, and the window events. In help mode the
 * window position and height are stored in the IAyudaContextual object through SaveAyuda. That
 * happens when the form is shown, closed or dragged, or when it is resized and a drag then ends.
 * Hiding parks the form off-screen at -10000 and remembers where it was, so _RelocatePoint can put
 * it back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding.Properties;
using CallaBex.Onboarding.UserControls;

namespace CallaBex.Onboarding.Forms
{
    public partial class FormPanelNotificaciones : Form
    {
        /// <summary>
        /// Help-mode constructor with an explicit caption; a blank caption falls back to the
        /// default text built from the controller's _Aplicacion.
        /// </summary>
        public FormPanelNotificaciones(string tcPantalla, string tcDescripcion,
        IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual, string tcCaption)
    {
        ConstructorPrivado(tcPantalla, tcDescripcion, toOnBoardingController, toAyudaContextual, tcCaption);
    }

    /// <summary>
    /// Help-mode constructor without a caption; passing "" makes ConstructorPrivado use the default
    /// caption.
    /// </summary>
    public FormPanelNotificaciones(string tcPantalla, string tcDescripcion,
        IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual)
    {
        ConstructorPrivado(tcPantalla, tcDescripcion, toOnBoardingController, toAyudaContextual, "");
    }

        /// <summary>
        /// Video-mode constructor for a node that already carries its action; the given controller
        /// is kept so the close button and Escape can stop playback through it.
        /// </summary>
        public FormPanelNotificaciones(IOnBoardingController toOnBoardingController, INodo toNodo)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                _oOnBoardingController = toOnBoardingController;
                ConstructrorPrivadoPlayVideo(toNodo);
            }
        }

        /// <summary>
        /// Video-mode constructor for a bare URL. It uses a short-lived OnBoardingController only
        /// to run the _RevisarEmulacionWebBrowser check, then wraps the URL in a new Accion and
        /// Nodo so the same ConstructrorPrivadoPlayVideo path as the node constructor can be
        /// reused.
        /// </summary>
        public FormPanelNotificaciones(string tcUrlVideo)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                OnBoardingController loOnBoardingController = new OnBoardingController();
                // The result decides the branch below: true builds the video view, false shows the
                // controller's error text and closes the form.
                bool rlPlayVideo = loOnBoardingController._RevisarEmulacionWebBrowser();
                if (rlPlayVideo)
                {
                    string rcMensajeError = loOnBoardingController._Mensaje_Error;
                }

                // The controller is disposed here in both cases, so _oOnBoardingController stays
                // null for this form and PictureBoxClose_Click skips its controller calls.
                loOnBoardingController.Dispose();

                if (rlPlayVideo)
                {
                    // The action is built with _Tipo 1 and the URL as _Documento, then attached to
                    // a new node for UserWebBrowser.
                    IAccion loAccion = new Accion();
                    loAccion._Tipo = 1;
                    loAccion._Documento = tcUrlVideo;

                    INodo loNodo = new Nodo();
                    loNodo._Accion = loAccion;
                    ConstructrorPrivadoPlayVideo(loNodo);
                }
                else
                {
                    // Opacity is set to 0 before the warning so the empty window does not show
                    // behind the message box.
                    Opacity = 0;
                    MessageBox.Show(loOnBoardingController._Mensaje_Error, "Ayuda contextual",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    this.Close();
                }
            }
        }

        // disable focus
        protected override bool ShowWithoutActivation { get { return true; } }

        private string _cPantalla = string.Empty;
        private string _cDescripcion = string.Empty;
        /// <summary>
        /// Set from outside through _FormParentStateActived. While it is true, losing focus does
        /// not hide the help, and the hide timer checks it again when it fires.
        /// </summary>
        private bool _lFormParentStateActived = true;
        private IOnBoardingController _oOnBoardingController;
        private IAyudaContextual _oAyudaContextual;
        /// <summary>
        /// Mouse position inside the pressed control, captured on mouse down. The drag and resize
        /// handlers measure each move against it.
        /// </summary>
        private Point _offsetMouse;
        /// <summary>
        /// Location to return to after _Hide. The value (0,0) is treated as not yet set by
        /// ShowWebBrowser.
        /// </summary>
        private Point _oRelocatePoint = new Point(0, 0);
        private bool _lOcultandoAyuda;
        public bool _OcultandoAyuda { get { return _lOcultandoAyuda; } }
        private bool _lSave;
        private bool _lPresentandoMensaje;
        /// <summary>
        /// Bounds of the help window just before the video view opened; HideWebBrowser and
        /// FormClosing restore them.
        /// </summary>
        private Rectangle _oRectangle;
        /// <summary>
        /// True while a video is shown, either inside help mode or in pure video mode; SaveAyuda
        /// does nothing while it is set.
        /// </summary>
        private bool _lShowWebBrowser;
        public bool _PlayingVideo { get { return _lShowWebBrowser; } }
        /// <summary>
        /// True only for the pure video constructors. It leaves out the return button, Deactivate
        /// and FormClosing wiring in SubscripcionEventos, and makes Escape close the form.
        /// </summary>
        private bool _lPlayVideo;
        private UserPagesOnBoarding _oUserPagesOnBoarding;
        public bool _FormParentStateActived { get { return _lFormParentStateActived; } set { _lFormParentStateActived = value; } }
        /// <summary>
        /// Size limits for help mode, computed in ConstructorPrivado and put back by
        /// RestoreMaximunAndMinimunSize after a video.
        /// </summary>
        private Size _oMaximumSize;
        private Size _oMinimumSize;

        /// <summary>
        /// Hides without closing. The form is made transparent and moved to (-10000, -10000), and
        /// that X value marks it as already hidden. If a video is open, the help view is restored
        /// first. Opacity stays 0 here, and _oRelocatePoint is not overwritten, so the place from
        /// before the video is kept.
        /// </summary>
        public void _Hide()
        {
            // Repeated calls while already parked off-screen would otherwise overwrite
            // _oRelocatePoint with the off-screen point.
            if (Location.X == -10000)
                return;

            if (_lShowWebBrowser)
                HideWebBrowser(false, false);
            else
                this._oRelocatePoint = Location;
            Opacity = 0;
            Location = new Point(-10000, -10000);
            this.Visible = false;
        }

        /// <summary>
        /// Reverses _Hide by moving back to the remembered location and making the form opaque and
        /// visible.
        /// </summary>
        public void _RelocatePoint()
        {
            Location = this._oRelocatePoint;
            Opacity = 1;
            this.Visible = true;
        }

        /// <summary>
        /// Shared setup for the help-mode constructors. It stores the inputs, sets the caption,
        /// then builds the content. Nothing is built or wired in design mode.
        /// </summary>
        private void ConstructorPrivado(string tcPantalla, string tcDescripcion,
            IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual, string tcCaption = "")
        {
            InitializeComponent();
            if (!DesignMode)
            {
                _cPantalla = tcPantalla;
                _cDescripcion = tcDescripcion;
                _oOnBoardingController = toOnBoardingController;
                _oAyudaContextual = toAyudaContextual;
                // Example: a null controller and a blank caption give the default text with an
                // empty application part, because of the ?. access.
                if (!string.IsNullOrWhiteSpace(tcCaption))
                    labelCaption.Text = tcCaption;
                else
                    labelCaption.Text = $"Panel de Notificaciones de Sage {toOnBoardingController?._Aplicacion}";

                ConstructorPrivado();
            }
        }

        /// <summary>
        /// Builds the help content. It returns with nothing embedded and no events wired when the
        /// screen name is blank or there is no controller. In that case the form keeps only its
        /// designer layout.
        /// </summary>
        private void ConstructorPrivado()
        {
            if (string.IsNullOrWhiteSpace(_cPantalla) || _oOnBoardingController == null)
                return;

            pictureBoxSaludo.Image = Resources.HandGreet24x24;
            pictureBoxClose.Image = Resources.close16x16;

            // Help mode is capped at 600 pixels wide and 100 pixels short of the primary
            // working-area height, for example 600x940 on a 1040-pixel-high working area.
            _oMaximumSize = new Size(600, Screen.PrimaryScreen.WorkingArea.Height - 100);
            this.MaximumSize = _oMaximumSize;

            // The same 400x475 minimum as the designer, kept in a field so it can be restored
            // after a video.
            _oMinimumSize = new Size(400, 475);
            this.MinimumSize = _oMinimumSize;

            // Handlers are attached to both the pages control and its inner _UserOnBoarding, so a
            // close, message or video request from either one reaches this form.
            UserPagesOnBoarding loUserPages = new UserPagesOnBoarding(_cPantalla,
                _oOnBoardingController, _oAyudaContextual, false);
            panelNodos.Controls.Add(loUserPages);
            loUserPages._UserOnBoarding._PlayVideo += UserPagesOnBoarding_PlayVideo;
            loUserPages._UserOnBoarding._DeactivateMessagebox += UserPagesOnBoarding_DeactivateMessagebox;
            loUserPages._DeactivateMessagebox += UserPagesOnBoarding_DeactivateMessagebox;
            loUserPages._RefreshNoticiasPendientes += UserPagesOnBoarding__RefreshNoticiasPendientes;
            loUserPages._UserOnBoarding._Close += UserPagesOnBoarding_Close;
            loUserPages._Close += UserPagesOnBoarding_Close;
            // _Load runs only after the handlers are attached, so events raised while loading are
            // already caught.
            loUserPages._Load();
            loUserPages.Dock = DockStyle.Fill;
            _oUserPagesOnBoarding = loUserPages;

            // Called with no argument, this sets the outer side columns to width 0. The left and
            // right resize strips and the header side panels then take no space, so help mode can
            // be resized only from the top and bottom.
            WidthColumnStylesResize();
            AsignarTooltips();
            SubscripcionEventos();
        }

        /// <summary>
        /// Called from Dispose. It removes the header double-click handler even if it was never
        /// added, since removing an absent handler does nothing, and then detaches from the pages
        /// control if one exists.
        /// </summary>
        private void CancelarSubscripcionEventosUserPagesOnBoarding()
        {
            panelCabecera.DoubleClick -= WindowStateMinMax_Click;
            if (_oUserPagesOnBoarding == null)
                return;

            _oUserPagesOnBoarding._UserOnBoarding._PlayVideo -= UserPagesOnBoarding_PlayVideo;
            _oUserPagesOnBoarding._UserOnBoarding._DeactivateMessagebox -= UserPagesOnBoarding_DeactivateMessagebox;
            _oUserPagesOnBoarding._DeactivateMessagebox -= UserPagesOnBoarding_DeactivateMessagebox;            
            _oUserPagesOnBoarding._RefreshNoticiasPendientes -= UserPagesOnBoarding__RefreshNoticiasPendientes;
            _oUserPagesOnBoarding._UserOnBoarding._Close -= UserPagesOnBoarding_Close;
            _oUserPagesOnBoarding._Close -= UserPagesOnBoarding_Close;
        }

        /// <summary>
        /// Sets up pure video mode. The background turns black, the maximize button is shown, and
        /// the browser fills the node panel. The side columns keep their designer width of 2, so
        /// all edges can resize.
        /// </summary>
        private void ConstructrorPrivadoPlayVideo(INodo toNodo)
        {
            // Both flags are set before SubscripcionEventos so that it skips the help-only
            // handlers.
            _lPlayVideo = true;
            _lShowWebBrowser = true;
            BackColor = Color.Black;

            pictureBoxSaludo.Image = Resources.HandGreet24x24;
            pictureBoxClose.Image = Resources.close16x16;
            pictureBoxWindowState.Visible = true;
            pictureBoxWindowState.Image = Resources.maximize16x16;
            PanelColorResize(false);

            UserWebBrowser loBrowser = new UserWebBrowser(toNodo, _oOnBoardingController);
            loBrowser.Dock = DockStyle.Fill;
            panelNodos.Controls.Add(loBrowser);

            // Only the designer limits apply in this mode (400x475 minimum, no maximum), so
            // 800x600 is kept as given.
            Size = new Size(800, 600);
            SubscripcionEventos();
            // A double-click on the header toggles maximize, matching the window-state button.
            panelCabecera.DoubleClick += WindowStateMinMax_Click;
        }

        private void AsignarTooltips()
        {
        }

        void UserPagesOnBoarding_PlayVideo(ref bool tlOk)
        {
            ShowWebBrowser(ref tlOk);
        }

        /// <summary>
        /// Records whether the pages are showing a message. FormOnBoarding_Deactivate ignores focus
        /// loss while this is true, so the dialog does not trigger hiding.
        /// </summary>
        void UserPagesOnBoarding_DeactivateMessagebox(bool tlMensaje)
        {
            _lPresentandoMensaje = tlMensaje;
        }

        /// <summary>
        /// Raised whenever the embedded pages raise their own _RefreshNoticiasPendientes, so the
        /// owner of this form can react.
        /// </summary>
        public delegate void _RefreshNoticiasPendientes_Handler();
        public event _RefreshNoticiasPendientes_Handler _RefreshNoticiasPendientes;
        void UserPagesOnBoarding__RefreshNoticiasPendientes()
        {
            if (_RefreshNoticiasPendientes != null)
                _RefreshNoticiasPendientes();
        }

        /// <summary>
        /// Closing from inside the pages postpones the help instead of confirming it (see
        /// CloseAyuda).
        /// </summary>
        void UserPagesOnBoarding_Close()
        {
            CloseAyuda(false);
        }

        /// <summary>
        /// With false, presentation is set to PosponerPresentacionAyuda and SaveAyuda stamps
        /// _FechaNoVolverMostrar with the current time. With the default true, that date is
        /// cleared. Either way the form then closes, which raises FormClosing.
        /// </summary>
        void CloseAyuda(bool tlPresentacionAyuda = true)
        {
            if (!tlPresentacionAyuda)
                _oAyudaContextual._PresentacionAyuda = Presentacion.PosponerPresentacionAyuda;

            SaveAyuda(tlPresentacionAyuda);
            Close();
        }

        /// <summary>
        /// Limits used while a video is shown: at least 320x240 and no upper bound, because a
        /// MaximumSize of (0,0) means no maximum in Windows Forms.
        /// </summary>
        private void MaximunAndMinimunSizePlayVideo()
        {
            this.MinimumSize = new Size(320, 240);
            this.MaximumSize = new Size(0, 0);
        }

        /// <summary>
        /// Puts back the help-mode limits saved by ConstructorPrivado.
        /// </summary>
        private void RestoreMaximunAndMinimunSize()
        {
            this.MinimumSize = _oMinimumSize;
            this.MaximumSize = _oMaximumSize;
        }

        /// <summary>
        /// Sets the width of the outer left and right columns, which hold the side resize strips. 0
        /// hides them (help mode) and 3 exposes them (video inside help).
        /// </summary>
        private void WidthColumnStylesResize(int tnWidth = 0)
        {
            tableLayoutPanelOnBoarding.ColumnStyles[0].Width = tnWidth;
            tableLayoutPanelOnBoarding.ColumnStyles[2].Width = tnWidth;
        }

        /// <summary>
        /// The bottom strip is white in help mode, so it blends into the white detail panel, and
        /// black while a video is shown.
        /// </summary>
        private void PanelColorResize(bool tlRestore)
        {
            if (tlRestore)
                panelResizeBottom.BackColor = Color.White;
            else
                panelResizeBottom.BackColor = Color.Black;
        }

        /// <summary>
        /// Moves the enlarged video window only if it would run past the primary working area. It
        /// checks against the area's Width and Height.
        /// </summary>
        private void LocationWebBrowser()
        {
            Rectangle loScreen = Screen.PrimaryScreen.WorkingArea;
            Point lnewLocation = Location;
            // Example: with a 1920x1040 working area, a form at (1500,100) of size 800x600 reaches
            // 2300 and must move.
            if (lnewLocation.X + Size.Width <= loScreen.Width && lnewLocation.Y + Size.Height <= loScreen.Height)
                return;

            // The first try shifts right by the width minus 20 and down by 50: (1500+800-20,
            // 100+50) = (2280, 150).
            int lnXOffset = 20;
            int lnTopOffset = 50;
            lnewLocation.X = Location.X + Size.Width - lnXOffset;
            lnewLocation.Y = Location.Y + lnTopOffset;

            // 2280+800 is more than 1920, so X becomes 1920-20-800 = 1100. Y stays 150 because
            // 150+600 fits in 1040, giving (1100,150).
            if (lnewLocation.X + Size.Width > loScreen.Width)
                lnewLocation.X = loScreen.Width - lnXOffset - this.Width;
            // Too tall for the remaining space: the window is centered vertically in the working
            // area instead.
            if (lnewLocation.Y + Size.Height > loScreen.Height)
                lnewLocation.Y = (loScreen.Height / 2 - this.Height / 2);
            if (lnewLocation != Location)
                Location = lnewLocation;
        }

        /// <summary>
        /// Switches help mode into the video view when the pages raise _PlayVideo. tlOk is passed
        /// by reference from the event but not assigned here. The sequence fades out, enlarges and
        /// repositions the window, tells the pages to show the browser, and fades back in.
        /// </summary>
        void ShowWebBrowser(ref bool tlOk)
        {
            _lShowWebBrowser = true;

            // The return point is taken only the first time, while it still holds the (0,0)
            // marker, so opening several videos keeps the original help location.
            if (_oRelocatePoint == new Point(0, 0))
                this._oRelocatePoint = Location;
            pictureBoxWindowState.Visible = true;
            pictureBoxWindowState.Image = Resources.maximize16x16;
            if (pictureBoxReturn.Image == null)
                pictureBoxReturn.Image = Resources.prev16x16;
            pictureBoxReturn.Visible = true;
            pictureBoxClose.Visible = false;

            // The help bounds are saved before any size change so HideWebBrowser can restore them
            // exactly.
            _oRectangle = this.Bounds;
            FadeOut();
            // Limits are loosened before the video size is set. Otherwise the 600-wide help
            // maximum would clamp the 800x600 video size and the position check would work on the
            // wrong width.
            MaximunAndMinimunSizePlayVideo();
            Size = new Size(800, 600);
            PanelColorResize(false);
            // A width of 3 makes the left and right resize strips usable for the larger video
            // window.
            WidthColumnStylesResize(3);
            // Runs after the new size is set, because the overflow check depends on the 800x600
            // size.
            LocationWebBrowser();
            _oUserPagesOnBoarding._ShowWebBrowser();
            // Removed again in HideWebBrowser, so the double-click works only while the video is
            // shown.
            panelCabecera.DoubleClick += WindowStateMinMax_Click;
            FadeIn();
        }

        /// <summary>
        /// Leaves the video view inside help mode. With tlClose true (used from FormClosing), the
        /// visual restore is skipped and only playback is stopped and the pages returned. With
        /// tlOpacity false (used by _Hide), everything is restored but the form stays transparent.
        /// </summary>
        void HideWebBrowser(bool tlClose = false, bool tlOpacity = true)
        {
            // The window must leave maximized state before the old bounds are assigned; otherwise
            // they would not take effect as the normal size.
            if (!tlClose)
            {
                FadeOut();
                if (WindowState != FormWindowState.Normal)
                    WindowState = FormWindowState.Normal;

                pictureBoxReturn.Visible = false;
                pictureBoxClose.Visible = true;
                this.Bounds = _oRectangle;
            }

            // STop target player video
            _oOnBoardingController._OnClickAyudaContextualVideo(null, true);

            // Cleared before _ReturnAyuda and before the limits are restored, so SaveAyuda and
            // Escape treat the form as back in help mode.
            _lShowWebBrowser = false;
            _oUserPagesOnBoarding._ReturnAyuda();

            if (!tlClose)
            {
                panelCabecera.DoubleClick -= WindowStateMinMax_Click;
                pictureBoxWindowState.Visible = false;
                PanelColorResize(true);
                WidthColumnStylesResize();
                RestoreMaximunAndMinimunSize();

                // FadeOut left Opacity at 0; without this the help view would stay invisible.
                if (tlOpacity)
                    Opacity = 1;
            }
        }

        /// <summary>
        /// Raises opacity in steps of 0.1 with a 1 ms pause each, about ten steps, on the calling
        /// thread, then sets it to exactly 1 to clear any rounding remainder. FadeOut mirrors this
        /// toward 0.
        /// </summary>
        private void FadeIn()
        {
            while (this.Opacity < 1.0)
            {
                System.Threading.Thread.Sleep(1);
                this.Opacity += 0.1;
            }
            this.Opacity = 1;
        }

        private void FadeOut()
        {
            while (this.Opacity > 0.0)
            {
                System.Threading.Thread.Sleep(1);
                this.Opacity -= 0.1;
            }
            this.Opacity = 0;
        }

        /// <summary>
        /// Hides help mode shortly after it loses focus, unless the parent is active, a message is
        /// showing, a pure video form is open, or the controller reports a video playing.
        /// </summary>
        void FormOnBoarding_Deactivate(object sender, EventArgs e)
        {
            if (_lFormParentStateActived || _lPresentandoMensaje || _lPlayVideo || _oOnBoardingController._PlayingVideo)
                return;

            TimerAyuda();
        }

        /// <summary>
        /// A one-shot 500 ms Windows Forms timer, so the hide runs on the UI thread after a short
        /// delay.
        /// </summary>
        private void TimerAyuda()
        {
            Timer lTimer = new Timer
            {
                Interval = 500
            };
            lTimer.Tick += TimerAyuda_Tick;
            lTimer.Start();
        }

        /// <summary>
        /// The timer disposes itself on its first tick, so it fires only once.
        /// </summary>
        void TimerAyuda_Tick(object sender, EventArgs e)
        {
            ((Timer)sender).Dispose();
            // The parent state is checked again, because the parent may have become active during
            // the 500 ms delay.
            if (!_lFormParentStateActived)
            {
                _Hide();
            }
        }

        #region events

        /// <summary>
        /// Wires every interactive part. CancelarSubscripcionEventos mirrors it and runs from
        /// Dispose, so both must be changed together.
        /// </summary>
        private void SubscripcionEventos()
        {
            pictureBoxClose.Click += PictureBoxClose_Click;
            // Pure video mode has no help view to return to, so the return button is not wired.
            if (!_lPlayVideo)
                pictureBoxReturn.Click += PictureBoxReturn_Click;
            pictureBoxWindowState.Click += WindowStateMinMax_Click;

            // Dragging works from the header panel, its caption label and the greeting picture,
            // since those cover most of the header.
            SubscripcioEventosMove(pictureBoxSaludo);
            SubscripcioEventosMove(panelCabecera);
            SubscripcioEventosMove(labelCaption);
            
            // Resize Bottom
            panelResizeBottom.MouseMove += PanelResizeBottom_MouseMove;
            
            // Bottom-Top
            SubscripcionEventosPanelesResize(panelResizeBottom);
            // The top strip has its own move handler; the bottom strip's move handler is attached
            // just above.
            panelResizeTop.MouseMove += PanelResizeTop_MouseMove;
            SubscripcionEventosPanelesResize(panelResizeTop);

            // Left Right
            SubscripcionEventosMoveLeftRight();

            // Corners
            SubscripcionEventosMoveCornerTopLeft();
            SubscripcionEventosMoveCornerTopRight();
            SubscripcionEventosMoveCornerBottomLeft();
            SubscripcionEventosMoveCornerBottomRight();

            // Deactivate and FormClosing handle help-mode behavior (auto hide, saving, closing the
            // video view) and are left out in pure video mode.
            Shown += FormOnBoarding_Shown;
            if (!_lPlayVideo)
            {
                Deactivate += FormOnBoarding_Deactivate;
                FormClosing += FormOnBoarding_FormClosing;
            }
            KeyPress += FormOnBoarding_KeyPress;
        }

        /// <summary>
        /// Removes exactly the handlers added by SubscripcionEventos. Removing ones that were never
        /// added (the return click or Deactivate in video mode) does nothing.
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            pictureBoxClose.Click -= PictureBoxClose_Click;
            pictureBoxReturn.Click -= PictureBoxReturn_Click;
            pictureBoxWindowState.Click -= WindowStateMinMax_Click;

            CancelarSubscripcioEventosMove(pictureBoxSaludo);
            CancelarSubscripcioEventosMove(panelCabecera);
            CancelarSubscripcioEventosMove(labelCaption);
            
            // Resize Bottom
            panelResizeBottom.MouseMove -= PanelResizeBottom_MouseMove;
            
            // Bottom-Top
            CancelarSubscripcionEventosPanelesResize(panelResizeBottom);
            panelResizeTop.MouseMove -= PanelResizeTop_MouseMove;
            CancelarSubscripcionEventosPanelesResize(panelResizeTop);

            CancelarSubscripcionEventosMoveLeftRight();

            // Corners
            CancelarSubscripcionEventosMoveCornerTopLeft();
            CancelarSubscripcionEventosMoveCornerTopRight();
            CancelarSubscripcionEventosMoveCornerBottomLeft();
            CancelarSubscripcionEventosMoveCornerBottomRight();

            Shown -= FormOnBoarding_Shown;
            Deactivate -= FormOnBoarding_Deactivate;
            FormClosing -= FormOnBoarding_FormClosing;
            KeyPress -= FormOnBoarding_KeyPress;
        }

        /// <summary>
        /// All three header parts share the same offset field. Windows Forms keeps sending mouse
        /// events to the pressed control while the button is down, so the offset and the move
        /// coordinates come from the same control.
        /// </summary>
        private void SubscripcioEventosMove(Control toControl)
        {
            toControl.MouseMove += PanelCabecera_MouseMove;
            toControl.MouseDown += PanelCabecera_MouseDown;
            toControl.MouseUp += PanelCabecera_MouseUp;
        }

        private void CancelarSubscripcioEventosMove(Control toControl)
        {
            toControl.MouseMove -= PanelCabecera_MouseMove;
            toControl.MouseDown -= PanelCabecera_MouseDown;
            toControl.MouseUp -= PanelCabecera_MouseUp;
        }

        /// <summary>
        /// Left handlers go on both the body side strip and the header side strip, and the same for
        /// the right, so the full height of each edge resizes.
        /// </summary>
        private void SubscripcionEventosMoveLeftRight()
        {
            // Resize Left-Right
            SubscripcionEventosMoveLeft(panelResizeLeft);
            SubscripcionEventosMoveLeft(panelResizeCabeceraLeft);
            SubscripcionEventosMoveRight(panelResizeRight);
            SubscripcionEventosMoveRight(panelResizeCabeceraRight);
        }

        private void CancelarSubscripcionEventosMoveLeftRight()
        {
            CancelarSubscripcionEventosMoveLeft(panelResizeLeft);
            CancelarSubscripcionEventosMoveLeft(panelResizeCabeceraLeft);
            CancelarSubscripcionEventosMoveRight(panelResizeRight);
            CancelarSubscripcionEventosMoveRight(panelResizeCabeceraRight);
        }

        /// <summary>
        /// Attaches the left-edge width handler plus the shared mouse-down and horizontal cursor
        /// handlers.
        /// </summary>
        private void SubscripcionEventosMoveLeft(Panel toPanel)
        {
            toPanel.MouseMove += PanelResizeLeft_MouseMove;
            toPanel.MouseDown += PanelResize_MouseDown;
            toPanel.MouseLeave += PanelResizeLeftRight_MouseLeave;
            toPanel.MouseEnter += PanelResizeLeftRight_MouseEnter;
            toPanel.MouseUp += PanelResizeLeftRight_MouseUp;
        }

        private void CancelarSubscripcionEventosMoveLeft(Panel toPanel)
        {
            toPanel.MouseMove -= PanelResizeLeft_MouseMove;
            toPanel.MouseDown -= PanelResize_MouseDown;
            toPanel.MouseLeave -= PanelResizeLeftRight_MouseLeave;
            toPanel.MouseEnter -= PanelResizeLeftRight_MouseEnter;
            toPanel.MouseUp -= PanelResizeLeftRight_MouseUp;
        }

        private void SubscripcionEventosMoveRight(Panel toPanel)
        {
            toPanel.MouseMove += PanelResizeRight_MouseMove;
            toPanel.MouseDown += PanelResize_MouseDown;
            toPanel.MouseLeave += PanelResizeLeftRight_MouseLeave;
            toPanel.MouseEnter += PanelResizeLeftRight_MouseEnter;
            toPanel.MouseUp += PanelResizeLeftRight_MouseUp;
        }

        private void CancelarSubscripcionEventosMoveRight(Panel toPanel)
        {
            toPanel.MouseMove -= PanelResizeRight_MouseMove;
            toPanel.MouseDown -= PanelResize_MouseDown;
            toPanel.MouseLeave -= PanelResizeLeftRight_MouseLeave;
            toPanel.MouseEnter -= PanelResizeLeftRight_MouseEnter;
            toPanel.MouseUp -= PanelResizeLeftRight_MouseUp;
        }

        /// <summary>
        /// A corner gets two move handlers, one per axis. Each one reads its own coordinate from
        /// the same event, so a diagonal drag resizes both dimensions.
        /// </summary>
        private void SubscripcionEventosMoveCornerTopRight()
        {
    panelResizeCornerTopRight.MouseMove += PanelResizeTop_MouseMove;
    panelResizeCornerTopRight.MouseMove += PanelResizeRight_MouseMove;
            panelResizeCornerTopRight.MouseDown += PanelResize_MouseDown;
            panelResizeCornerTopRight.MouseLeave += PanelResizeCornerNESW_MouseLeave;
            panelResizeCornerTopRight.MouseEnter += PanelResizeCornerNESW_MouseEnter;
            panelResizeCornerTopRight.MouseUp += PanelResizeCornerNESW_MouseUp;
        }

        private void CancelarSubscripcionEventosMoveCornerTopRight()
        {
            panelResizeCornerTopRight.MouseMove -= PanelResizeTop_MouseMove;
            panelResizeCornerTopRight.MouseMove -= PanelResizeRight_MouseMove;
            panelResizeCornerTopRight.MouseDown -= PanelResize_MouseDown;
            panelResizeCornerTopRight.MouseLeave -= PanelResizeCornerNESW_MouseLeave;
            panelResizeCornerTopRight.MouseEnter -= PanelResizeCornerNESW_MouseEnter;
            panelResizeCornerTopRight.MouseUp -= PanelResizeCornerNESW_MouseUp;
        }

        /// <summary>
        /// The top-left and bottom-right corners use the NWSE diagonal cursor; the other two use
        /// NESW.
        /// </summary>
        private void SubscripcionEventosMoveCornerTopLeft()
        {
            panelResizeCornerTopLeft.MouseMove += PanelResizeTop_MouseMove;
            panelResizeCornerTopLeft.MouseMove += PanelResizeLeft_MouseMove;
            panelResizeCornerTopLeft.MouseDown += PanelResize_MouseDown;
            panelResizeCornerTopLeft.MouseLeave += PanelResizeCornerNWSE_MouseLeave;
            panelResizeCornerTopLeft.MouseEnter += PanelResizeCornerNWSE_MouseEnter;
            panelResizeCornerTopLeft.MouseUp += PanelResizCornerNWSE_MouseUp;
        }

        private void CancelarSubscripcionEventosMoveCornerTopLeft()
        {
            panelResizeCornerTopLeft.MouseMove -= PanelResizeTop_MouseMove;
            panelResizeCornerTopLeft.MouseMove -= PanelResizeLeft_MouseMove;
            panelResizeCornerTopLeft.MouseDown -= PanelResize_MouseDown;
            panelResizeCornerTopLeft.MouseLeave -= PanelResizeCornerNWSE_MouseLeave;
            panelResizeCornerTopLeft.MouseEnter -= PanelResizeCornerNWSE_MouseEnter;
            panelResizeCornerTopLeft.MouseUp -= PanelResizCornerNWSE_MouseUp;
        }

        private void SubscripcionEventosMoveCornerBottomRight()
        {
            panelResizeCornerBottomRight.MouseMove += PanelResizeBottom_MouseMove;
            panelResizeCornerBottomRight.MouseMove += PanelResizeRight_MouseMove;
            panelResizeCornerBottomRight.MouseDown += PanelResize_MouseDown;
            panelResizeCornerBottomRight.MouseLeave += PanelResizeCornerNWSE_MouseLeave;
            panelResizeCornerBottomRight.MouseEnter += PanelResizeCornerNWSE_MouseEnter;
            panelResizeCornerBottomRight.MouseUp += PanelResizCornerNWSE_MouseUp;
        }

        private void CancelarSubscripcionEventosMoveCornerBottomRight()
        {
            panelResizeCornerBottomRight.MouseMove -= PanelResizeBottom_MouseMove;
            panelResizeCornerBottomRight.MouseMove -= PanelResizeRight_MouseMove;
            panelResizeCornerBottomRight.MouseDown -= PanelResize_MouseDown;
            panelResizeCornerBottomRight.MouseLeave -= PanelResizeCornerNWSE_MouseLeave;
            panelResizeCornerBottomRight.MouseEnter -= PanelResizeCornerNWSE_MouseEnter;
            panelResizeCornerBottomRight.MouseUp -= PanelResizCornerNWSE_MouseUp;
        }

        private void SubscripcionEventosMoveCornerBottomLeft()
        {
            panelResizeCornerBottomLeft.MouseMove += PanelResizeBottom_MouseMove;
            panelResizeCornerBottomLeft.MouseMove += PanelResizeLeft_MouseMove;
            panelResizeCornerBottomLeft.MouseDown += PanelResize_MouseDown;
            panelResizeCornerBottomLeft.MouseLeave += PanelResizeCornerNESW_MouseLeave;
            panelResizeCornerBottomLeft.MouseEnter += PanelResizeCornerNESW_MouseEnter;
            panelResizeCornerBottomLeft.MouseUp += PanelResizeCornerNESW_MouseUp;
        }

        private void CancelarSubscripcionEventosMoveCornerBottomLeft()
        {
            panelResizeCornerBottomLeft.MouseMove -= PanelResizeBottom_MouseMove;
            panelResizeCornerBottomLeft.MouseMove -= PanelResizeLeft_MouseMove;
            panelResizeCornerBottomLeft.MouseDown -= PanelResize_MouseDown;
            panelResizeCornerBottomLeft.MouseLeave -= PanelResizeCornerNESW_MouseLeave;
            panelResizeCornerBottomLeft.MouseEnter -= PanelResizeCornerNESW_MouseEnter;
            panelResizeCornerBottomLeft.MouseUp -= PanelResizeCornerNESW_MouseUp;
        }

        /// <summary>
        /// Shared mouse-down and vertical cursor handling for the top and bottom strips; their move
        /// handlers are attached separately.
        /// </summary>
        private void SubscripcionEventosPanelesResize(Panel toPanel)
        {
            toPanel.MouseDown += PanelResize_MouseDown;
            toPanel.MouseLeave += PanelResize_MouseLeave;
            toPanel.MouseEnter += PanelResizeTopBottom_MouseEnter;
            toPanel.MouseUp += PanelResizeTopBottom_MouseUp;
        }

        private void CancelarSubscripcionEventosPanelesResize(Panel toPanel)
        {
            toPanel.MouseDown -= PanelResize_MouseDown;
            toPanel.MouseLeave -= PanelResize_MouseLeave;
            toPanel.MouseEnter -= PanelResizeTopBottom_MouseEnter;
            toPanel.MouseUp -= PanelResizeTopBottom_MouseUp;
        }

        /// <summary>
        /// Escape works at three levels: it closes a pure video form, returns from an embedded
        /// video to the help, or otherwise closes the help as confirmed.
        /// </summary>
        void FormOnBoarding_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Escape))
            {
                if (_lPlayVideo)
                    Close();
                else if (_lShowWebBrowser)
                    HideWebBrowser();
                else
                    CloseAyuda();
            }
        }

        /// <summary>
        /// Closing during a video stops playback and restores the help bounds before any save.
        /// Unsaved move or resize changes are then written.
        /// </summary>
        void FormOnBoarding_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_lShowWebBrowser)
            {
                HideWebBrowser(true);
                if (WindowState != FormWindowState.Normal)
                    WindowState = FormWindowState.Normal;
                this.Bounds = _oRectangle;
            }

            // SaveAyuda still returns early here if the video flag is set.
            if (_lSave)
            {
                SaveAyuda();
            }
        }

        /// <summary>
        /// The Resize handler is attached only after the form is shown, so size changes made during
        /// construction do not mark changes to save. The first display also records presentation as
        /// Si.
        /// </summary>
        private void FormOnBoarding_Shown(object sender, EventArgs e)
        {
            Resize += FormOnBoarding_Resize;
            if (_oAyudaContextual != null && _oAyudaContextual._PresentacionAyuda != Presentacion.Si)
            {
                _oAyudaContextual._PresentacionAyuda = Presentacion.Si;
                SaveAyuda();
            }
        }

        /// <summary>
        /// Only marks pending changes; they are written on header mouse up or on closing.
        /// </summary>
        private void FormOnBoarding_Resize(object sender, EventArgs e)
        {
            _lSave = true;
        }

        /// <summary>
        /// Writes presentation date, position and height to the help object and calls its _Save. It
        /// does nothing while a video is shown, or when the form is disposing, hidden, not fully
        /// opaque or being hidden. This stops saves during fades and off-screen parking.
        /// </summary>
        void SaveAyuda(bool tlPresentacionAyuda = true)
        {
            // _lSave stays set in this case, so a later call can still write the pending changes.
            if (_lShowWebBrowser)
                return;

            _lSave = false;
            if (!this.Disposing && !this.IsDisposed && this.Visible && Opacity == 1 && !_lOcultandoAyuda)
            {
                // true clears the "do not show again" date and false sets it to now, so a
                // postponed close stores when it was postponed.
                if (tlPresentacionAyuda)
                {
                    if (_oAyudaContextual._FechaNoVolverMostrar != null)
                        _oAyudaContextual._FechaNoVolverMostrar = null;
                }
                else
                    _oAyudaContextual._FechaNoVolverMostrar = DateTime.Now;

                // The -10000 off-screen position from _Hide is never stored as the help position.
                if (Location.X != -10000)
                {
                    _oAyudaContextual._Top = Location.Y;
                    _oAyudaContextual._Left = Location.X;
                    _oAyudaContextual._Height = Size.Height;
                }

                _oAyudaContextual._Save();
            }
        }

        /// <summary>
        /// Stops playback in pure video mode, saves (which does nothing while a video flag is set),
        /// and closes.
        /// </summary>
        private void PictureBoxClose_Click(object sender, EventArgs e)
        {
            if (_oOnBoardingController != null)
            {
                if (_lPlayVideo)
                    _oOnBoardingController._OnClickAyudaContextualVideo(null, true);
                SaveAyuda();
            }

            this.Close();
        }

        /// <summary>
        /// Returns from an embedded video to the help and restores opacity.
        /// </summary>
        void PictureBoxReturn_Click(object sender, EventArgs e)
        {
            HideWebBrowser(false);
        }

        /// <summary>
        /// Shared by the window-state button and the header double-click. It does nothing unless
        /// the button is visible, which is the case only in the video views.
        /// </summary>
        void WindowStateMinMax_Click(object sender, EventArgs e)
        {
            if (!pictureBoxWindowState.Visible)
                return;

            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
            IconoWindowState();
        }

        /// <summary>
        /// The button shows the action it will perform next: minimize16x16 while maximized,
        /// otherwise maximize16x16.
        /// </summary>
        void IconoWindowState()
        {
            if (WindowState == FormWindowState.Maximized)
                pictureBoxWindowState.Image = Resources.minimize16x16;
            else
                pictureBoxWindowState.Image = Resources.maximize16x16;
        }

        /// <summary>
        /// Any button except the right one records the press point that the resize handlers measure
        /// against.
        /// </summary>
        private void PanelResize_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button.ToString() != "Right")
                this._offsetMouse = e.Location;
        }

        private void PanelResizeCornerBottomLeft_MouseMove(object sender, MouseEventArgs e)
        {
            PanelResizeLeft_MouseMove(sender, e);
            PanelResizeTop_MouseMove(sender, e);
        }

        /// <summary>
        /// Dragging the left edge moves the window's left side and changes the width by the
        /// opposite amount, so the right edge stays in place.
        /// </summary>
        private void PanelResizeLeft_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size newSize = Size;
                Point newLocation = Location;

                // Example: pressed at x=1 on the strip, pointer now at x=-4, so iX=-5: the form
                // moves 5 pixels left and grows 5 pixels wider.
                int iX = e.X - this._offsetMouse.X;

                // When shrinking and already at the minimum width, the method returns. Otherwise
                // the location would shift while the Size setter clamps the width, and the window
                // would slide.
                if (iX > 0)
                {
                    if (this.MinimumSize.Width > 0)
                    {
                        if (this.Size.Width <= this.MinimumSize.Width)
                            return;
                    }
                }

                // Location is set before Size, so the right edge stays fixed for the same change.
                newLocation.X = newLocation.X + iX;
                if (newLocation != Location)
                    Location = newLocation;

                newSize.Width = newSize.Width - iX;
                if (newSize != Size)
                    Size = newSize;
            }
        }

        /// <summary>
        /// Only the width changes; a negative iX shrinks the window and stops at the minimum width.
        /// </summary>
        private void PanelResizeRight_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size newSize = Size;
                Point newLocation = Location;

                int iX = e.X - this._offsetMouse.X;
                if (iX < 0)
                {
                    if (this.MinimumSize.Width > 0)
                    {
                        if (this.Size.Width <= this.MinimumSize.Width)
                            return;
                    }
                }

                newSize.Width = newSize.Width + iX;
                if (newSize != Size)
                    Size = newSize;
            }
        }

        /// <summary>
        /// Like the left edge but vertical: the top moves by iY and the height changes by the
        /// opposite amount, so the bottom stays in place.
        /// </summary>
        private void PanelResizeTop_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size newSize = Size;
                Point newLocation = Location;

                // Holds the vertical difference despite its name. A positive value shrinks, and is
                // refused once the height is at the minimum.
                int iX = e.Y - this._offsetMouse.Y;

                if (iX > 0)
                {
                    if (this.MinimumSize.Height > 0)
                    {
                        if (this.Size.Height <= this.MinimumSize.Height)
                            return;
                    }
                }

                newLocation.Y = newLocation.Y + iX;
                if (newLocation != Location)
                    Location = newLocation;

                newSize.Height = newSize.Height - iX;
                if (newSize != Size)
                    Size = newSize;
            }
        }

        /// <summary>
        /// Only the height changes. There is no explicit minimum check; the form's MinimumSize and
        /// MaximumSize clamp the assigned value.
        /// </summary>
        private void PanelResizeBottom_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size newSize = Size;

                // Example: pressed at y=1, pointer now at y=21, so the height grows by 20.
                newSize.Height = newSize.Height + e.Y - this._offsetMouse.Y;

                if (newSize != Size)
                    Size = newSize;
            }
        }

        /// <summary>
        /// Redraws the layout after a drag and saves if the drag or a resize marked changes.
        /// </summary>
        private void PanelCabecera_MouseUp(object sender, MouseEventArgs e)
        {
            tableLayoutPanelOnBoarding.Refresh();
            if (_lSave)
                SaveAyuda();
        }

        /// <summary>
        /// Records the press point that PanelCabecera_MouseMove uses to keep the pointer at the
        /// same spot on the header.
        /// </summary>
        private void PanelCabecera_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button.ToString() != "Right")
                this._offsetMouse = e.Location;
        }

        /// <summary>
        /// Moves the form so that the grabbed point follows the pointer.
        /// </summary>
        private void PanelCabecera_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Example: grabbed at (10,5) and now at (30,5): the form moves 20 pixels right and
                // its top stays the same.
                int x = this.Left + e.X - this._offsetMouse.X;
                int y = this.Top + e.Y - this._offsetMouse.Y;

                Point loPoint = new Point(x, y);
                if (Location != loPoint)
                {
                    Location = loPoint;
                    _lSave = true;
                }
            }
        }

        /// <summary>
        /// The cursor is set on the whole form, so it stays while the pointer moves across the
        /// strip.
        /// </summary>
        void PanelResizeLeftRight_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.SizeWE;
        }

        void PanelResizeLeftRight_MouseUp(object sender, MouseEventArgs e)
        {
            // Reset only if the cursor is still the horizontal one, so a cursor set by another
            // strip or corner is not overwritten. The other up and leave handlers follow the same
            // rule for their shape.
            if (Cursor == Cursors.SizeWE)
                Cursor = Cursors.Default;
        }

        void PanelResizeLeftRight_MouseLeave(object sender, EventArgs e)
        {
            if (Cursor == Cursors.SizeWE)
                Cursor = Cursors.Default;
        }

        void PanelResizeCornerNWSE_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.SizeNWSE;
        }

        void PanelResizCornerNWSE_MouseUp(object sender, MouseEventArgs e)
        {
            if (Cursor == Cursors.SizeNWSE)
                Cursor = Cursors.Default;
        }

        void PanelResizeCornerNWSE_MouseLeave(object sender, EventArgs e)
        {
            if (Cursor == Cursors.SizeNWSE)
                Cursor = Cursors.Default;
        }
        void PanelResizeCornerNESW_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.SizeNESW;
        }

        void PanelResizeCornerNESW_MouseUp(object sender, MouseEventArgs e)
        {
            if (Cursor == Cursors.SizeNESW)
                Cursor = Cursors.Default;
        }

        void PanelResizeCornerNESW_MouseLeave(object sender, EventArgs e)
        {
            if (Cursor == Cursors.SizeNESW)
                Cursor = Cursors.Default;
        }

        void PanelResizeTopBottom_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.SizeNS;
        }

        void PanelResizeTopBottom_MouseUp(object sender, MouseEventArgs e)
        {
            if (Cursor == Cursors.SizeNS)
                Cursor = Cursors.Default;
        }

        /// <summary>
        /// Mouse-leave handler for the top and bottom strips; it resets only the vertical resize
        /// cursor.
        /// </summary>
        void PanelResize_MouseLeave(object sender, EventArgs e)
        {
            if (Cursor == Cursors.SizeNS)
                Cursor = Cursors.Default;
        }
        #endregion
    }
}
