/*
 * Runs a borderless contextual-help window that shows either a UserOnBoarding help panel for one
 * screen or an embedded web browser playing a video, and lets the user drag and resize it through
 * thin edge panels. The constructor that is called picks the mode: screen help goes through
 * ConstructorPrivado, while the node and URL constructors go through ConstructrorPrivadoPlayVideo,
 * which sets _lPlayVideo. In help mode the user control raises _PlayVideo to switch into browser
 * view, and the return button, Escape or closing switch back through HideWebBrowser. Moves and
 * resizes set _lSave, and SaveAyuda copies position and height into the IAyudaContextual object.
 * Losing focus can start a 500 ms timer that parks the form off screen through _Hide, and
 * _RelocatePoint brings it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding.UserControls;
using CallaBex.Onboarding.Properties;

namespace CallaBex.Onboarding.Forms
{
    public class FormOnBoarding : Form
    {
        /// <summary>
        /// Exposes _lOcultandoAyuda. SaveAyuda writes nothing while this flag is true.
        /// </summary>
        public bool _OcultandoAyuda
        {
            get { return _lOcultandoAyuda; }
        }

        /// <summary>
        /// True whenever the browser view is showing, both in play-video mode and after
        /// ShowWebBrowser. HideWebBrowser clears it.
        /// </summary>
        public bool _PlayingVideo
        {
            get { return _lShowWebBrowser; }
        }

        /// <summary>
        /// Screen key passed to UserOnBoarding. If it is empty or whitespace, ConstructorPrivado
        /// stops before building anything.
        /// </summary>
        private string _cPantalla       = string.Empty;
        /// <summary>
        /// Screen description, used only to build the tooltip text.
        /// </summary>
        private string _cDescripcion    = string.Empty;
        private IOnBoardingController _oOnBoardingController;
        private IAyudaContextual _oAyudaContextual;
        /// <summary>
        /// Mouse position inside the pressed control at MouseDown. The drag and resize handlers
        /// measure pointer movement against it.
        /// </summary>
        private Point _offsetMouse;
        private bool _lOcultandoAyuda;
        /// <summary>
        /// Set by a header drag, and by any resize once the form has been shown. SaveAyuda clears
        /// it. The header's MouseUp and FormClosing save only when it is set.
        /// </summary>
        private bool _lSave;
        /// <summary>
        /// Set from outside through _FormParentStateActived. While it is true, deactivation neither
        /// starts the hide timer nor hides the form when the timer ticks.
        /// </summary>
        private bool _lFormParentStateActived;
        /// <summary>
        /// Set by the user control while it shows a message box, so the focus lost to that box does
        /// not hide the form.
        /// </summary>
        private bool _lPresentandoMensaje;
        /// <summary>
        /// Bounds recorded just before the browser view starts. HideWebBrowser and FormClosing put
        /// them back.
        /// </summary>
        private Rectangle _oRectangle;
        /// <summary>
        /// Position that _RelocatePoint returns to after _Hide. It starts at (0,0), and
        /// ShowWebBrowser treats that value as "not yet recorded".
        /// </summary>
        private Point _oRelocatePoint = new Point(0, 0);
        private bool _lShowWebBrowser;
        /// <summary>
        /// True only for forms built by the node or URL constructors. In that mode Escape simply
        /// closes the form, and Deactivate and FormClosing are never handled.
        /// </summary>
        private bool _lPlayVideo;
        private UserOnBoarding _oUserOnBoarding;
        /// <summary>
        /// Help-mode size limits, kept so that RestoreMaximunAndMinimunSize can reapply them after
        /// the video limits.
        /// </summary>
        private Size _oMaximumSize;
        private Size _oMinimumSize;

        private IContainer components;
        protected TableLayoutPanel tableLayoutPanelOnBoarding;
        protected Panel panelCabecera;
        protected PictureBox pictureBoxClose;
        protected Panel panelResizeBottom;
        protected PictureBox pictureBoxReturn;
        protected Panel panelNodos;
        protected Panel panelResizeTop;
        protected Panel panelResizeLeft;
        protected Panel panelResizeRight;
        protected Panel panelResizeCornerTopLeft;
        protected Panel panelResizeCornerTopRight;
        protected Panel panelResizeCabeceraLeft;
        protected Panel panelResizeCabeceraRight;
        protected PictureBox pictureBoxWindowState;
        protected Label labelAyuda;
        protected Label labelCaption;
        protected PictureBox pictureBoxSaludo;
        protected ToolTip toolTipAyuda;
        protected Panel panelDetalle;
        protected TableLayoutPanel tableLayoutPanelDetalle;
        protected Panel panelResizeCornerBottomLeft;
        protected Panel panelResizeCornerBottomRight;
        protected TableLayoutPanel tableLayoutPanelRight;
        protected TableLayoutPanel tableLayoutPanelLeft;

        public bool _FormParentStateActived
        {
            get { return _lFormParentStateActived; }
            set { _lFormParentStateActived = value; }
        }

        /// <summary>
        /// Help-mode constructor. Arguments are stored only at run time, so the designer can build
        /// the form without them; ConstructorPrivado then fills panelNodos.
        /// </summary>
        public FormOnBoarding(string tcPantalla,
                              string tcDescripcion,
                              IOnBoardingController toOnBoardingController,
                              IAyudaContextual toAyudaContextual)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _cPantalla              = tcPantalla;
                _cDescripcion           = tcDescripcion;
                _oOnBoardingController  = toOnBoardingController;
                _oAyudaContextual       = toAyudaContextual;

                ConstructorPrivado();
            }
        }

        /// <summary>
        /// Opens the node's action directly in video mode. No IAyudaContextual is supplied, so
        /// _oAyudaContextual stays null for this form.
        /// </summary>
        public FormOnBoarding(IOnBoardingController toOnBoardingController, 
                              INodo toNodo)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _oOnBoardingController = toOnBoardingController;

                ConstructrorPrivadoPlayVideo(toNodo);
            }
        }

        /// <summary>
        /// Wraps the URL in a node whose action has type 1 and plays it in video mode, after a
        /// temporary OnBoardingController checks the web browser emulation. If that check returns
        /// false, the form is made fully transparent, the controller's error text appears in a
        /// warning box, and Close is called.
        /// </summary>
        public FormOnBoarding(string tcUrlVideo)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                OnBoardingController oOnBoardingController = new OnBoardingController();
                bool lOk = oOnBoardingController._RevisarEmulacionWebBrowser();
                if (lOk)
                {
                    string cMensaje = oOnBoardingController._Mensaje_Error;
                }
                oOnBoardingController.Dispose();

                if (lOk)
                {
                    IAccion oAccion = new Clases.Accion();
                    oAccion._Tipo = 1;
                    oAccion._Documento = tcUrlVideo;

                    INodo oNodo     = new Nodo();
                    oNodo._Accion   = oAccion;

                    ConstructrorPrivadoPlayVideo(oNodo);

                    return;
                }

                this.Opacity = 0;
                MessageBox.Show(oOnBoardingController._Mensaje_Error, 
                                "Ayuda contextual", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning, 
                                MessageBoxDefaultButton.Button1);
                Close();
            }
        }


        // permite que el formulario aparezca sin activar el parent
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Parks the form at (-10000,-10000), transparent and invisible. A form already at X =
        /// -10000 is left alone, so the saved return point is never overwritten with the parked
        /// position. In browser view the browser is closed first with opacity left at 0; it
        /// restores _oRectangle and does not update _oRelocatePoint.
        /// </summary>
        public void _Hide()
        {
            if (Location.X == -10000)
            {
                return;
            }

            if (_lShowWebBrowser)
            {
                HideWebBrowser(false, false);
            }
            else
            {
                _oRelocatePoint = Location;
            }

            Opacity = 0;

            Location = new Point(-10000, -10000);

            Visible = false;
        }

        /// <summary>
        /// Undoes _Hide by moving back to the saved point and making the form opaque and visible.
        /// If no point was ever saved, the form goes to (0,0).
        /// </summary>
        public void _RelocatePoint()
        {
            Location = _oRelocatePoint;
            Opacity = 1;

            Visible = true;
        }

        /// <summary>
        /// Builds help mode: icons, size limits, the UserOnBoarding control and its three events,
        /// hidden side columns, tooltips and the shared event wiring. Width is kept between 400 and
        /// 600, and height runs from 475 up to the primary working area minus 100; for example, a
        /// 1040 px working area gives a maximum of 600x940. A blank screen key or a null controller
        /// leaves the form bare.
        /// </summary>
        private void ConstructorPrivado()
        {
            if (String.IsNullOrWhiteSpace(_cPantalla) || _oOnBoardingController == null)
            {
                return;
            }

            pictureBoxSaludo.Image = Resources.HandGreet24x24;
            pictureBoxClose.Image  = Resources.close16x16;

            _oMaximumSize = new Size(600, Screen.PrimaryScreen.WorkingArea.Height - 100);
            MaximumSize = _oMaximumSize;

            _oMinimumSize = new Size(400, 475);
            MinimumSize = _oMinimumSize;

            // Because the handlers are attached before _Load is called, any of these events raised
            // during loading are already handled.
            UserOnBoarding oUserOnBoarding = new UserOnBoarding(_cPantalla, _oOnBoardingController, _oAyudaContextual);
            panelNodos.Controls.Add(oUserOnBoarding);
            oUserOnBoarding._PlayVideo += UserOnBoardingController_PlayVideo;
            oUserOnBoarding._DeactivateMessagebox += UserOnBoardingController_DeactivateMessagebox;
            oUserOnBoarding._Close += UserOnBoardingController_Close;
            oUserOnBoarding._Load();
            oUserOnBoarding.Dock = DockStyle.Fill;
            _oUserOnBoarding = oUserOnBoarding;

            // With no argument, the outer columns 0 and 2 get width 0, which hides the left and
            // right resize strips in help mode.
            WidthColumnStylesResize();

            AsignarTooltips();

            SubscripcionEventos();
        }

        /// <summary>
        /// Sets up video-only mode: black background and bottom strip, a visible maximize button, a
        /// UserWebBrowser docked in panelNodos, and an 800x600 size. _lPlayVideo must be set before
        /// SubscripcionEventos runs, because that method reads it to skip Deactivate, FormClosing
        /// and the return button. No new size limits are set, so the 400x475 minimum from
        /// InitializeComponent still applies.
        /// </summary>
        private void ConstructrorPrivadoPlayVideo(INodo toNodo)
        {
            _lPlayVideo     = true;
            _lShowWebBrowser = true;

            BackColor = Color.Black;

            pictureBoxSaludo.Image      = Resources.HandGreet24x24;
            pictureBoxClose.Image       = Resources.close16x16;
            pictureBoxWindowState.Visible = true;
            pictureBoxWindowState.Image   = Resources.maximize16x16;


            PanelColorResize(restore: false);

            UserWebBrowser oBrowser = new UserWebBrowser(toNodo, _oOnBoardingController);
            oBrowser.Dock = DockStyle.Fill;
            panelNodos.Controls.Add(oBrowser);

            Size = new Size(800, 600);

            SubscripcionEventos();

            panelCabecera.DoubleClick += WindowStateMinMax_Click;
        }

        /// <summary>
        /// The description is trimmed before use; for example, " Ventas " gives the tooltip "Ayuda
        /// contextual de Ventas" on the icon and on both caption labels.
        /// </summary>
        private void AsignarTooltips()
        {
            toolTipAyuda.SetToolTip(pictureBoxReturn, "Volver a la ayuda");

            string cTooltip = "Ayuda contextual de " + _cDescripcion.Trim();
            toolTipAyuda.SetToolTip(pictureBoxSaludo, cTooltip);
            toolTipAyuda.SetToolTip(labelCaption, cTooltip);
            toolTipAyuda.SetToolTip(labelAyuda, cTooltip);
        }

        /// <summary>
        /// The ref flag is passed on to the user control's _ShowWebBrowser, so the raiser of the
        /// event sees whatever result that call sets.
        /// </summary>
        private void UserOnBoardingController_PlayVideo(ref bool tlOk)
        {
            ShowWebBrowser(ref tlOk);
        }
        
        private void UserOnBoardingController_DeactivateMessagebox(bool tlMensaje)
        {
            _lPresentandoMensaje = tlMensaje;
        }

        private void UserOnBoardingController_Close()
        {
            // no muestra la ayuda en el siguiente formulario pq el usuario se la ha saltado.
            CloseAyuda(false);
        }

        /// <summary>
        /// Passing false stores the presentation setting as No before the save, so the choice
        /// persists. Close then raises FormClosing.
        /// </summary>
        private void CloseAyuda(bool tlPresentacionAyuda = true)
        {
            if (!tlPresentacionAyuda)
            {
                _oAyudaContextual._PresentacionAyuda = Onboarding.Interfaces.Presentacion.No;
            }

            SaveAyuda();
            Close();
        }

        /// <summary>
        /// In Windows Forms a maximum size of 0x0 means no maximum, so the video window can grow
        /// freely and shrink down to 320x240.
        /// </summary>
        private void MaximunAndMinimunSizePlayVideo()
        {
            MinimumSize = new Size(320, 240);
            MaximumSize = new Size(0, 0);
        }

        private void RestoreMaximunAndMinimunSize()
        {
            MinimumSize = _oMinimumSize;
            MaximumSize = _oMaximumSize;
        }

        /// <summary>
        /// Sets the width of the two outer columns, which hold the left and right resize strips.
        /// The columns use Absolute sizing, so the value is in pixels: 0 hides the strips and
        /// ShowWebBrowser passes 3 to expose them.
        /// </summary>
        private void WidthColumnStylesResize(int tnWidth = 0)
        {
            tableLayoutPanelOnBoarding.ColumnStyles[0].Width = tnWidth;
            tableLayoutPanelOnBoarding.ColumnStyles[2].Width = tnWidth;
        }

        /// <summary>
        /// The bottom strip matches its background: black in browser view, and white in help view,
        /// where it sits on the white detail panel.
        /// </summary>
        private void PanelColorResize(bool restore)
        {
            if (restore)
            {
                panelResizeBottom.BackColor = Color.White;
            }
            else
            {
                panelResizeBottom.BackColor = Color.Black;
            }
        }

        /// <summary>
        /// Keeps the enlarged browser on the primary working area, comparing against the area's
        /// width and height. If the form already fits, nothing moves. Otherwise it tries shifting
        /// right by its width minus 20 and down by 50. If that overflows, it pins X to 20 px from
        /// the right edge and centres Y. Example with a 1920x1040 area and an 800x600 form at
        /// (1300,300): X tries 2080, overflows and becomes 1100, while Y moves to 350 because 950
        /// fits.
        /// </summary>
        private void LocationWebBrowser()
        {
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            Point location = Location;

            if ((location.X + Size.Width) <= screen.Width && (location.Y + Size.Height) <= screen.Height)
            {
                return;
            }

            int nLeftRight = 20;
            int nTop = 50;

            location.X = Location.X + Size.Width - nLeftRight;
            location.Y = Location.Y + nTop;

            if (location.X + Size.Width > screen.Width)
            {
                location.X = screen.Width - nLeftRight - this.Width;
            }

            if (location.Y + Size.Height > screen.Height)
            {
                location.Y = (screen.Height / 2) - (this.Height / 2);
            }

            if (location != Location)
            {
                Location = location;
            }
        }

        /// <summary>
        /// Switches help mode into browser view. It records the return point and bounds, swaps the
        /// close button for the return button, and fades out. It then applies the video size limits
        /// and an 800x600 size, darkens the bottom strip, opens 3 px side strips, repositions the
        /// form, asks the user control to show the browser, and fades back in.
        /// </summary>
        private void ShowWebBrowser(ref bool tlOk)
        {
            _lShowWebBrowser = true;

            // (0,0) means "not recorded", so only the first entry stores the location.
            if (_oRelocatePoint == new Point(0, 0))
            {
                _oRelocatePoint = Location;
            }

            pictureBoxWindowState.Visible = true;
            pictureBoxWindowState.Image = Resources.maximize16x16;
            if (pictureBoxReturn.Image == null)
            {
                pictureBoxReturn.Image = Resources.prev16x16;
            }
            pictureBoxReturn.Visible = true;
            pictureBoxClose.Visible = false;

            // Bounds are captured before the size limits and size change, so HideWebBrowser can
            // restore the help-mode size.
            _oRectangle = Bounds;

            FadeOut();

            MaximunAndMinimunSizePlayVideo();
            Size = new Size(800, 600);

            PanelColorResize(restore: false);
            WidthColumnStylesResize(3);

            LocationWebBrowser();

            _oUserOnBoarding._ShowWebBrowser(ref tlOk);

            // HideWebBrowser removes this handler again, except when it is called while closing.
            panelCabecera.DoubleClick += WindowStateMinMax_Click;
            FadeIn();
        }

        /// <summary>
        /// tlClose (passed by FormClosing) skips every visual restore and only notifies the
        /// controller and returns the user control to help. tlOpacity = false (passed by _Hide)
        /// leaves opacity at 0 after the fade-out.
        /// </summary>
        private void HideWebBrowser(bool tlClose = false, bool tlOpacity = true)
        {
            if (!tlClose)
            {
                FadeOut();

                if (WindowState != FormWindowState.Normal)
                {
                    WindowState = FormWindowState.Normal;
                }

                pictureBoxReturn.Visible = false;
                pictureBoxClose.Visible = true;

                Bounds = _oRectangle;
            }

            _oOnBoardingController._OnClickAyudaContextualVideo(null, true);

            _lShowWebBrowser = false;

            _oUserOnBoarding._ReturnAyuda();

            if (!tlClose)
            {
                panelCabecera.DoubleClick -= WindowStateMinMax_Click;

                pictureBoxWindowState.Visible = false;
                PanelColorResize(restore: true);
                WidthColumnStylesResize();
                RestoreMaximunAndMinimunSize();

                if (tlOpacity)
                {
                    Opacity = 1;
                }
            }
        }

        /// <summary>
        /// Raises opacity in 0.1 steps with 1 ms sleeps on the UI thread, about ten steps. It then
        /// sets exactly 1, because repeated floating additions may miss it and SaveAyuda requires
        /// Opacity == 1.
        /// </summary>
        private void FadeIn()
        {
            while (Opacity < 1)
            {
                System.Threading.Thread.Sleep(1);
                Opacity += .1;
            }

            Opacity = 1;
        }

        /// <summary>
        /// Mirror of FadeIn, ending at exactly 0.
        /// </summary>
        private void FadeOut()
        {
            while (Opacity > 0)
            {
                System.Threading.Thread.Sleep(1);
                Opacity -= .1;
            }

            Opacity = 0;
        }

        /// <summary>
        /// Starts the hide timer only when the parent is not active, no message box is showing, the
        /// form is not in play-video mode, and the controller reports no video playing.
        /// </summary>
        private void FormOnBoarding_Deactivate(object sender, EventArgs e)
        {
            if (_lFormParentStateActived != true
                && _lPresentandoMensaje != true
                && _lPlayVideo != true
                && _oOnBoardingController._PlayingVideo != true)
            {
                TimerAyuda();
            }
        }

        /// <summary>
        /// Every deactivation creates its own 500 ms timer. The tick handler disposes it, so each
        /// timer fires once.
        /// </summary>
        private void TimerAyuda()
        {
            Timer oTimerAyudaMuestra = new Timer() { Interval = 500 };
            oTimerAyudaMuestra.Tick += TimerAyuda_Tick;
            oTimerAyudaMuestra.Start();
        }

        private void TimerAyuda_Tick(object sender, EventArgs e)
        {
            Timer oTimerAyudaMuestra = (Timer)sender;
            oTimerAyudaMuestra.Dispose();

            // The flag is checked again because the parent may have become active during the
            // half-second wait.
            if (_lFormParentStateActived != true)
            {
                _Hide();
            }
        }

        

        /// <summary>
        /// Called once from either private constructor. It wires the buttons, window dragging, edge
        /// and corner resizing, Shown and Escape handling. In play-video mode it leaves out the
        /// return button, Deactivate and FormClosing.
        /// </summary>
        private void SubscripcionEventos()
        {
            pictureBoxClose.Click += PictureBoxClose_Click;
            if (_lPlayVideo != true)
            {
                pictureBoxReturn.Click += PictureBoxReturn_Click;
            }
            pictureBoxWindowState.Click += WindowStateMinMax_Click;

            // The greeting icon, the header and both labels all drag the window, so the whole
            // title area works as a handle.
            SubscripcioEventosMove(pictureBoxSaludo);
            SubscripcioEventosMove(panelCabecera);
            SubscripcioEventosMove(labelCaption);
            SubscripcioEventosMove(labelAyuda);

            // The top and bottom strips get their own MouseMove handlers. The shared helper adds
            // only the press, cursor and release handlers.
            panelResizeBottom.MouseMove += PanelResizeBottom_MouseMove;
            SubscripcionEventosPanelesResize(panelResizeBottom);

            panelResizeTop.MouseMove += PanelResizeTop_MouseMove;
            SubscripcionEventosPanelesResize(panelResizeTop);

            SubscripcionEventosMoveLeftRight();

            SubscripcionEventosMoveCornerTopLeft();

            SubscripcionEventosMoveCornerTopRight();

            SubscripcionEventosMoveCornerBottomLeft();

            SubscripcionEventosMoveCornerBottomRight();

            this.Shown += FormOnBoarding_Shown;

            if (_lPlayVideo != true)
            {
                this.Deactivate     += FormOnBoarding_Deactivate;
                this.FormClosing    += FormOnBoarding_FormClosing;
            }
            this.KeyPress       += FormOnBoarding_KeyPress;
        }

        private void SubscripcioEventosMove(Control toControl)
        {
            toControl.MouseMove += PanelCabecera_MouseMove;
            toControl.MouseDown += PanelCabecera_MouseDown;
            toControl.MouseUp += PanelCabecera_MouseUp;
        }

        /// <summary>
        /// The header-side strips resize the same edges as the body strips, so the side edges can
        /// be grabbed along their full height.
        /// </summary>
        private void SubscripcionEventosMoveLeftRight()
        {
            SubscripcionEventosMoveLeft(panelResizeLeft);
            SubscripcionEventosMoveLeft(panelResizeCabeceraLeft);
           
            SubscripcionEventosMoveRight(panelResizeRight);
            SubscripcionEventosMoveRight(panelResizeCabeceraRight);
        }

        private void SubscripcionEventosMoveLeft(Panel toPanel)
        {
            toPanel.MouseMove += PanelResizeLeft_MouseMove;
            toPanel.MouseDown += PanelResize_MouseDown;
            toPanel.MouseLeave += PanelResizeLeftRight_MouseLeave;
            toPanel.MouseEnter += PanelResizeLeftRight_MouseEnter;
            toPanel.MouseUp += PanelResizeLeftRight_MouseUp;
        }

        private void SubscripcionEventosMoveRight(Panel toPanel)
        {
            toPanel.MouseMove += PanelResizeRight_MouseMove;
            toPanel.MouseDown += PanelResize_MouseDown;
            toPanel.MouseLeave += PanelResizeLeftRight_MouseLeave;
            toPanel.MouseEnter += PanelResizeLeftRight_MouseEnter;
            toPanel.MouseUp += PanelResizeLeftRight_MouseUp;
        }

        /// <summary>
        /// Each corner attaches two edge handlers to the same MouseMove, so one drag changes both
        /// axes. Top-right and bottom-left show the NE-SW cursor; the other two corners show NW-SE.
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

        private void SubscripcionEventosMoveCornerTopLeft()
        {
            panelResizeCornerTopLeft.MouseMove += PanelResizeTop_MouseMove;
            panelResizeCornerTopLeft.MouseMove += PanelResizeLeft_MouseMove;
            panelResizeCornerTopLeft.MouseDown += PanelResize_MouseDown;
            panelResizeCornerTopLeft.MouseLeave += PanelResizeCornerNWSE_MouseLeave;
            panelResizeCornerTopLeft.MouseEnter += PanelResizeCornerNWSE_MouseEnter;
            panelResizeCornerTopLeft.MouseUp += PanelResizCornerNWSE_MouseUp;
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

        private void SubscripcionEventosMoveCornerBottomLeft()
        {
            panelResizeCornerBottomLeft.MouseMove += PanelResizeBottom_MouseMove;
            panelResizeCornerBottomLeft.MouseMove += PanelResizeLeft_MouseMove;
            panelResizeCornerBottomLeft.MouseDown += PanelResize_MouseDown;
            panelResizeCornerBottomLeft.MouseLeave += PanelResizeCornerNESW_MouseLeave;
            panelResizeCornerBottomLeft.MouseEnter += PanelResizeCornerNESW_MouseEnter;
            panelResizeCornerBottomLeft.MouseUp += PanelResizeCornerNESW_MouseUp;
        }

        private void SubscripcionEventosPanelesResize(Panel toPanel)
        {
            toPanel.MouseDown += PanelResize_MouseDown;
            toPanel.MouseLeave += PanelResize_MouseLeave;
            toPanel.MouseEnter += PanelResizeTopBottom_MouseEnter;
            toPanel.MouseUp += PanelResizeTopBottom_MouseUp;
        }

        /// <summary>
        /// KeyPreview is set, so Escape reaches the form even when a child control has focus. In
        /// play-video mode Escape closes the form; with the browser open in help mode it returns to
        /// help; otherwise it closes the help and keeps the presentation setting.
        /// </summary>
        private void FormOnBoarding_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Escape))
            {
                if (_lPlayVideo == true)
                {
                    Close();
                }
                else if (_lShowWebBrowser)
                {
                    HideWebBrowser();
                }
                else
                {
                    CloseAyuda();
                }
            }
        }

        /// <summary>
        /// When closing from browser view, the visual steps are skipped but the normal state and
        /// the help-mode bounds are restored first. This way a pending save records the help
        /// window's position rather than the video's.
        /// </summary>
        private void FormOnBoarding_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_lShowWebBrowser)
            {
                HideWebBrowser(tlClose: true);

                if (WindowState != FormWindowState.Normal)
                {
                    WindowState = FormWindowState.Normal;
                }

                Bounds = _oRectangle;
            }

            if (_lSave)
            {
                SaveAyuda();
            }
        }

        /// <summary>
        /// Resize is attached only after the first showing, so sizing done during construction does
        /// not mark the form as needing a save. The first showing also stores the presentation
        /// setting as Si and saves it if it held any other value.
        /// </summary>
        private void FormOnBoarding_Shown(object sender, EventArgs e)
        {
            Resize += FormOnBoarding_Resize;

            if (_oAyudaContextual != null
                && _oAyudaContextual._PresentacionAyuda != Onboarding.Interfaces.Presentacion.Si)
            {
                _oAyudaContextual._PresentacionAyuda = Onboarding.Interfaces.Presentacion.Si;
                SaveAyuda();
            }
        }

        private void FormOnBoarding_Resize(object sender, EventArgs e)
        {
            _lSave = true;
        }

        /// <summary>
        /// Does nothing while the browser view is shown. Otherwise it clears _lSave and writes only
        /// when the form is undisposed, visible, fully opaque and not hiding. Top, left and height
        /// are copied unless the form is parked at X = -10000, and _Save runs in either case. Width
        /// is never stored.
        /// </summary>
        private void SaveAyuda()
        {
            if (_lShowWebBrowser)
            {
                return;
            }

            _lSave = false;

            if (this.Disposing == false
                && this.IsDisposed == false
                && Visible == true
                && Opacity == 1
                && _lOcultandoAyuda == false)
            {
                if (Location.X != -10000)
                {
                    _oAyudaContextual._Top    = Location.Y;
                    _oAyudaContextual._Left   = Location.X;
                    _oAyudaContextual._Height = Size.Height;
                }

                _oAyudaContextual._Save();
            }
        }

        /// <summary>
        /// In play-video mode the controller is notified before the save. Close then raises
        /// FormClosing.
        /// </summary>
        private void PictureBoxClose_Click(object sender, EventArgs e)
        {
            if (_oOnBoardingController != null)
            {
                if (_lPlayVideo == true)
                {
                    _oOnBoardingController._OnClickAyudaContextualVideo(null, true);
                }

                SaveAyuda();
            }

            Close();
        }

        private void PictureBoxReturn_Click(object sender, EventArgs e)
        {
            HideWebBrowser();
        }

        /// <summary>
        /// Toggles between maximized and normal, then refreshes the button icon to match the new
        /// state.
        /// </summary>
        private void WindowStateMinMax_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }
            else
            {
                WindowState = FormWindowState.Maximized;
            }

            IconoWindowState();
        }

        private void IconoWindowState()
        {
            if (WindowState == FormWindowState.Maximized)
            {
                pictureBoxWindowState.Image = Resources.minimize16x16;
            }
            else
            {
                pictureBoxWindowState.Image = Resources.maximize16x16;
            }
                
        }

        /// <summary>
        /// Any button other than the right one records the press point. A right press keeps the
        /// previous offset.
        /// </summary>
        private void PanelResize_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button.ToString() != "Right")
            {
                _offsetMouse = e.Location;
            }
        }

        private void PanelResizeCornerBottomLeft_MouseMove(object sender, MouseEventArgs e)
        {
            PanelResizeLeft_MouseMove(sender, e);
            PanelResizeTop_MouseMove(sender, e);
        }

        /// <summary>
        /// e.X is relative to the strip, which moves with the form, so its distance from the press
        /// offset is the size of one drag step. An inward step (positive) is refused once width is
        /// at or below the minimum. Otherwise the form shifts by the step and its width changes by
        /// the opposite amount, keeping the right edge fixed. Example: offset 1 and e.X -9 give
        /// -10, so the form moves 10 left and grows 10 wider.
        /// </summary>
        private void PanelResizeLeft_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size size = Size;
                Point location = Location;

                int nDifferencePos = e.X - _offsetMouse.X;

                if (nDifferencePos > 0 && MinimumSize.Width > 0 && Size.Width <= MinimumSize.Width)
                {
                    return;
                }

                location.X = location.X + nDifferencePos;
                if (location != Location)
                {
                    Location = location;
                }

                size.Width = size.Width - nDifferencePos;
                if (size != Size)
                {
                    Size = size;
                }
            }
        }

        /// <summary>
        /// The step changes the width directly, and shrinking stops at the minimum width. Example:
        /// offset 1 and e.X 6 widen the form by 5.
        /// </summary>
        private void PanelResizeRight_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size size = Size;
                Point location = Location;

                int nDifferencePos = e.X - _offsetMouse.X;

                if (nDifferencePos < 0 && MinimumSize.Width > 0 && Size.Width <= MinimumSize.Width)
                {
                    return;
                }

                size.Width = size.Width + nDifferencePos;
                if (size != Size)
                {
                    Size = size;
                }
            }
        }

        /// <summary>
        /// Same as the left edge but on Y: the form moves by the step and its height changes by the
        /// opposite amount, keeping the bottom edge fixed.
        /// </summary>
        private void PanelResizeTop_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size size = Size;
                Point location = Location;

                int nDifferencePos = e.Y - _offsetMouse.Y;

                if (nDifferencePos > 0 && MinimumSize.Height > 0 && Size.Height <= MinimumSize.Height)
                {
                    return;
                }

                location.Y = location.Y + nDifferencePos;
                if (location != Location)
                {
                    Location = location;
                }

                size.Height = size.Height - nDifferencePos;
                if (size != Size)
                {
                    Size = size;
                }
            }
        }

        /// <summary>
        /// There is no explicit minimum check here; the form's MinimumSize still limits the height
        /// that can be set.
        /// </summary>
        private void PanelResizeBottom_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size size = Size;

                int nDifferencePos = e.Y - _offsetMouse.Y;

                size.Height = size.Height + nDifferencePos;

                if (size != Size)
                {
                    Size = size;
                }
            }
        }

        /// <summary>
        /// Refresh repaints the layout after a drag. A save follows only if a move or resize set
        /// _lSave.
        /// </summary>
        private void PanelCabecera_MouseUp(object sender, MouseEventArgs e)
        {
            tableLayoutPanelOnBoarding.Refresh();

            if (_lSave)
            {
                SaveAyuda();
            }
        }

        private void PanelCabecera_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button.ToString() != "Right")
            {
                _offsetMouse = e.Location;
            }
        }

        /// <summary>
        /// The new position is the current Left/Top plus the pointer's movement from the press
        /// point. For example, pressing at (50,10) and moving the pointer to (70,5) moves the form
        /// 20 right and 5 up.
        /// </summary>
        private void PanelCabecera_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int nX = Left + e.X - _offsetMouse.X;
                int nY = Top + e.Y - _offsetMouse.Y;

                Point nuevaPosicion = new Point(nX, nY);

                if (Location != nuevaPosicion)
                {
                    Location = nuevaPosicion;
                    _lSave = true;
                }
            }
        }

        private void PanelResizeLeftRight_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.SizeWE;
        }

        /// <summary>
        /// Release and leave reset the cursor only while it still has this strip's shape, so they
        /// do not clear a shape set by another strip.
        /// </summary>
        private void PanelResizeLeftRight_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.Cursor == Cursors.SizeWE)
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void PanelResizeLeftRight_MouseLeave(object sender, EventArgs e)
        {
            if (this.Cursor == Cursors.SizeWE)
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void PanelResizeCornerNWSE_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.SizeNWSE;
        }

        private void PanelResizCornerNWSE_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.Cursor == Cursors.SizeNWSE)
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void PanelResizeCornerNWSE_MouseLeave(object sender, EventArgs e)
        {
            if (this.Cursor == Cursors.SizeNWSE)
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void PanelResizeCornerNESW_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.SizeNESW;
        }

        private void PanelResizeCornerNESW_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.Cursor == Cursors.SizeNESW)
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void PanelResizeCornerNESW_MouseLeave(object sender, EventArgs e)
        {
            if (this.Cursor == Cursors.SizeNESW)
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void PanelResizeTopBottom_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.SizeNS;
        }

        private void PanelResizeTopBottom_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.Cursor == Cursors.SizeNS)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shared by the top and bottom strips, and it resets only the vertical-resize cursor.
        /// </summary>
        private void PanelResize_MouseLeave(object sender, EventArgs e)
        {
            if (this.Cursor == Cursors.SizeNS)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Disposing the components container also disposes the tooltip, which was created with
        /// that container.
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
        /// Builds a 3x3 outer grid: 2 px side columns, a 3 px top row, a 30 px header row and a
        /// filling detail row. The side cells hold nested grids whose 10 px bottom rows are the
        /// lower corner resizers. The detail panel stacks panelNodos over the 3 px bottom strip.
        /// With no form border, these strips are the only way to resize the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanelOnBoarding = new TableLayoutPanel();
            this.panelCabecera = new Panel();
            this.pictureBoxSaludo = new PictureBox();
            this.labelAyuda = new Label();
            this.labelCaption = new Label();
            this.pictureBoxWindowState = new PictureBox();
            this.pictureBoxClose = new PictureBox();
            this.pictureBoxReturn = new PictureBox();
            this.panelResizeTop = new Panel();
            this.panelResizeCornerTopLeft = new Panel();
            this.panelResizeCornerTopRight = new Panel();
            this.panelResizeCabeceraLeft = new Panel();
            this.panelResizeCabeceraRight = new Panel();
            this.panelDetalle = new Panel();
            this.tableLayoutPanelDetalle = new TableLayoutPanel();
            this.panelNodos = new Panel();
            this.panelResizeBottom = new Panel();
            this.tableLayoutPanelRight = new TableLayoutPanel();
            this.panelResizeRight = new Panel();
            this.panelResizeCornerBottomRight = new Panel();
            this.tableLayoutPanelLeft = new TableLayoutPanel();
            this.panelResizeLeft = new Panel();
            this.panelResizeCornerBottomLeft = new Panel();
            this.toolTipAyuda = new ToolTip(this.components);
            this.tableLayoutPanelOnBoarding.SuspendLayout();
            this.panelCabecera.SuspendLayout();
            ((ISupportInitialize)this.pictureBoxSaludo).BeginInit();
            ((ISupportInitialize)this.pictureBoxWindowState).BeginInit();
            ((ISupportInitialize)this.pictureBoxClose).BeginInit();
            ((ISupportInitialize)this.pictureBoxReturn).BeginInit();
            this.panelDetalle.SuspendLayout();
            this.tableLayoutPanelDetalle.SuspendLayout();
            this.tableLayoutPanelRight.SuspendLayout();
            this.tableLayoutPanelLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelOnBoarding
            // 
            this.tableLayoutPanelOnBoarding.ColumnCount = 3;
            this.tableLayoutPanelOnBoarding.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 2F));
            this.tableLayoutPanelOnBoarding.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOnBoarding.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 2F));
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelCabecera, 1, 1);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeTop, 1, 0);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCornerTopLeft, 0, 0);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCornerTopRight, 2, 0);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCabeceraLeft, 0, 1);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCabeceraRight, 2, 1);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelDetalle, 1, 2);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.tableLayoutPanelRight, 2, 2);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.tableLayoutPanelLeft, 0, 2);
            this.tableLayoutPanelOnBoarding.Dock = DockStyle.Fill;
            this.tableLayoutPanelOnBoarding.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelOnBoarding.Location = new Point(0, 0);
            this.tableLayoutPanelOnBoarding.Margin = new Padding(0);
            this.tableLayoutPanelOnBoarding.Name = "tableLayoutPanelOnBoarding";
            this.tableLayoutPanelOnBoarding.RowCount = 3;
            this.tableLayoutPanelOnBoarding.RowStyles.Add(new RowStyle(SizeType.Absolute, 3F));
            this.tableLayoutPanelOnBoarding.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelOnBoarding.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOnBoarding.Size = new Size(400, 528);
            this.tableLayoutPanelOnBoarding.TabIndex = 1;
            // 
            // panelCabecera
            // 
            this.panelCabecera.BackColor = Color.FromArgb(0, 162, 206);
            this.panelCabecera.Controls.Add(this.pictureBoxSaludo);
            this.panelCabecera.Controls.Add(this.labelAyuda);
            this.panelCabecera.Controls.Add(this.labelCaption);
            this.panelCabecera.Controls.Add(this.pictureBoxWindowState);
            this.panelCabecera.Controls.Add(this.pictureBoxClose);
            this.panelCabecera.Controls.Add(this.pictureBoxReturn);
            this.panelCabecera.Dock = DockStyle.Fill;
            this.panelCabecera.Location = new Point(2, 3);
            this.panelCabecera.Margin = new Padding(0);
            this.panelCabecera.Name = "panelCabecera";
            this.panelCabecera.Size = new Size(396, 30);
            this.panelCabecera.TabIndex = 29;
            // 
            // pictureBoxSaludo
            // 
            this.pictureBoxSaludo.Location = new Point(5, 3);
            this.pictureBoxSaludo.Margin = new Padding(0);
            this.pictureBoxSaludo.Name = "pictureBoxSaludo";
            this.pictureBoxSaludo.Size = new Size(24, 24);
            this.pictureBoxSaludo.TabIndex = 33;
            this.pictureBoxSaludo.TabStop = false;
            // 
            // labelAyuda
            // 
            this.labelAyuda.BackColor = Color.FromArgb(0, 162, 206);
            this.labelAyuda.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelAyuda.ForeColor = Color.White;
            this.labelAyuda.Location = new Point(138, 1);
            this.labelAyuda.Margin = new Padding(0);
            this.labelAyuda.Name = "labelAyuda";
            this.labelAyuda.Size = new Size(76, 29);
            this.labelAyuda.TabIndex = 30;
            this.labelAyuda.Text = "ayuda?";
            // 
            // labelCaption
            // 
            this.labelCaption.BackColor = Color.FromArgb(0, 162, 206);
            this.labelCaption.Font = new Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.ForeColor = Color.White;
            this.labelCaption.Location = new Point(40, 1);
            this.labelCaption.Margin = new Padding(0);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new Size(102, 29);
            this.labelCaption.TabIndex = 30;
            this.labelCaption.Text = "¿Necesitas";
            // 
            // pictureBoxWindowState
            // 
            this.pictureBoxWindowState.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBoxWindowState.Location = new Point(354, 6);
            this.pictureBoxWindowState.Margin = new Padding(0);
            this.pictureBoxWindowState.Name = "pictureBoxWindowState";
            this.pictureBoxWindowState.Size = new Size(16, 16);
            this.pictureBoxWindowState.TabIndex = 31;
            this.pictureBoxWindowState.TabStop = false;
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBoxClose.Location = new Point(373, 6);
            this.pictureBoxClose.Margin = new Padding(0);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new Size(16, 16);
            this.pictureBoxClose.TabIndex = 28;
            this.pictureBoxClose.TabStop = false;
            // 
            // pictureBoxReturn
            // 
            this.pictureBoxReturn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBoxReturn.Location = new Point(373, 6);
            this.pictureBoxReturn.Margin = new Padding(0);
            this.pictureBoxReturn.Name = "pictureBoxReturn";
            this.pictureBoxReturn.Size = new Size(16, 16);
            this.pictureBoxReturn.TabIndex = 30;
            this.pictureBoxReturn.TabStop = false;
            this.pictureBoxReturn.Visible = false;
            // 
            // panelResizeTop
            // 
            this.panelResizeTop.BackColor = Color.FromArgb(0, 162, 206);
            this.panelResizeTop.Dock = DockStyle.Fill;
            this.panelResizeTop.Location = new Point(2, 0);
            this.panelResizeTop.Margin = new Padding(0);
            this.panelResizeTop.Name = "panelResizeTop";
            this.panelResizeTop.Size = new Size(396, 3);
            this.panelResizeTop.TabIndex = 31;
            // 
            // panelResizeCornerTopLeft
            // 
            this.panelResizeCornerTopLeft.BackColor = Color.FromArgb(0, 162, 206);
            this.panelResizeCornerTopLeft.Dock = DockStyle.Fill;
            this.panelResizeCornerTopLeft.Location = new Point(0, 0);
            this.panelResizeCornerTopLeft.Margin = new Padding(0);
            this.panelResizeCornerTopLeft.Name = "panelResizeCornerTopLeft";
            this.panelResizeCornerTopLeft.Size = new Size(2, 3);
            this.panelResizeCornerTopLeft.TabIndex = 34;
            // 
            // panelResizeCornerTopRight
            // 
            this.panelResizeCornerTopRight.BackColor = Color.FromArgb(0, 162, 206);
            this.panelResizeCornerTopRight.Dock = DockStyle.Fill;
            this.panelResizeCornerTopRight.Location = new Point(398, 0);
            this.panelResizeCornerTopRight.Margin = new Padding(0);
            this.panelResizeCornerTopRight.Name = "panelResizeCornerTopRight";
            this.panelResizeCornerTopRight.Size = new Size(2, 3);
            this.panelResizeCornerTopRight.TabIndex = 35;
            // 
            // panelResizeCabeceraLeft
            // 
            this.panelResizeCabeceraLeft.BackColor = Color.FromArgb(0, 162, 206);
            this.panelResizeCabeceraLeft.Dock = DockStyle.Fill;
            this.panelResizeCabeceraLeft.Location = new Point(0, 3);
            this.panelResizeCabeceraLeft.Margin = new Padding(0);
            this.panelResizeCabeceraLeft.Name = "panelResizeCabeceraLeft";
            this.panelResizeCabeceraLeft.Size = new Size(2, 30);
            this.panelResizeCabeceraLeft.TabIndex = 38;
            // 
            // panelResizeCabeceraRight
            // 
            this.panelResizeCabeceraRight.BackColor = Color.FromArgb(0, 162, 206);
            this.panelResizeCabeceraRight.Dock = DockStyle.Fill;
            this.panelResizeCabeceraRight.Location = new Point(398, 3);
            this.panelResizeCabeceraRight.Margin = new Padding(0);
            this.panelResizeCabeceraRight.Name = "panelResizeCabeceraRight";
            this.panelResizeCabeceraRight.Size = new Size(2, 30);
            this.panelResizeCabeceraRight.TabIndex = 39;
            // 
            // panelDetalle
            // 
            this.panelDetalle.BackColor = Color.White;
            this.panelDetalle.BorderStyle = BorderStyle.FixedSingle;
            this.panelDetalle.Controls.Add(this.tableLayoutPanelDetalle);
            this.panelDetalle.Dock = DockStyle.Fill;
            this.panelDetalle.Location = new Point(2, 33);
            this.panelDetalle.Margin = new Padding(0);
            this.panelDetalle.Name = "panelDetalle";
            this.panelDetalle.Size = new Size(396, 495);
            this.panelDetalle.TabIndex = 41;
            // 
            // tableLayoutPanelDetalle
            // 
            this.tableLayoutPanelDetalle.ColumnCount = 1;
            this.tableLayoutPanelDetalle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDetalle.Controls.Add(this.panelNodos, 0, 0);
            this.tableLayoutPanelDetalle.Controls.Add(this.panelResizeBottom, 0, 1);
            this.tableLayoutPanelDetalle.Dock = DockStyle.Fill;
            this.tableLayoutPanelDetalle.Location = new Point(0, 0);
            this.tableLayoutPanelDetalle.Name = "tableLayoutPanelDetalle";
            this.tableLayoutPanelDetalle.RowCount = 2;
            this.tableLayoutPanelDetalle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDetalle.RowStyles.Add(new RowStyle(SizeType.Absolute, 3F));
            this.tableLayoutPanelDetalle.Size = new Size(394, 493);
            this.tableLayoutPanelDetalle.TabIndex = 40;
            // 
            // panelNodos
            // 
            this.panelNodos.Dock = DockStyle.Fill;
            this.panelNodos.Location = new Point(0, 0);
            this.panelNodos.Margin = new Padding(0);
            this.panelNodos.Name = "panelNodos";
            this.panelNodos.Size = new Size(394, 490);
            this.panelNodos.TabIndex = 0;
            // 
            // panelResizeBottom
            // 
            this.panelResizeBottom.BackColor = Color.White;
            this.panelResizeBottom.Dock = DockStyle.Fill;
            this.panelResizeBottom.Location = new Point(0, 490);
            this.panelResizeBottom.Margin = new Padding(0);
            this.panelResizeBottom.Name = "panelResizeBottom";
            this.panelResizeBottom.Size = new Size(394, 3);
            this.panelResizeBottom.TabIndex = 30;
            // 
            // tableLayoutPanelRight
            // 
            this.tableLayoutPanelRight.ColumnCount = 1;
            this.tableLayoutPanelRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelRight.Controls.Add(this.panelResizeRight, 0, 0);
            this.tableLayoutPanelRight.Controls.Add(this.panelResizeCornerBottomRight, 0, 1);
            this.tableLayoutPanelRight.Dock = DockStyle.Fill;
            this.tableLayoutPanelRight.Location = new Point(398, 33);
            this.tableLayoutPanelRight.Margin = new Padding(0);
            this.tableLayoutPanelRight.Name = "tableLayoutPanelRight";
            this.tableLayoutPanelRight.RowCount = 2;
            this.tableLayoutPanelRight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanelRight.Size = new Size(2, 495);
            this.tableLayoutPanelRight.TabIndex = 42;
            // 
            // panelResizeRight
            // 
            this.panelResizeRight.BackColor = Color.Black;
            this.panelResizeRight.Dock = DockStyle.Fill;
            this.panelResizeRight.Location = new Point(0, 0);
            this.panelResizeRight.Margin = new Padding(0);
            this.panelResizeRight.Name = "panelResizeRight";
            this.panelResizeRight.Size = new Size(2, 485);
            this.panelResizeRight.TabIndex = 33;
            // 
            // panelResizeCornerBottomRight
            // 
            this.panelResizeCornerBottomRight.BackColor = Color.Black;
            this.panelResizeCornerBottomRight.Dock = DockStyle.Fill;
            this.panelResizeCornerBottomRight.Location = new Point(0, 485);
            this.panelResizeCornerBottomRight.Margin = new Padding(0);
            this.panelResizeCornerBottomRight.Name = "panelResizeCornerBottomRight";
            this.panelResizeCornerBottomRight.Size = new Size(2, 10);
            this.panelResizeCornerBottomRight.TabIndex = 37;
            // 
            // tableLayoutPanelLeft
            // 
            this.tableLayoutPanelLeft.ColumnCount = 1;
            this.tableLayoutPanelLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelLeft.Controls.Add(this.panelResizeLeft, 0, 0);
            this.tableLayoutPanelLeft.Controls.Add(this.panelResizeCornerBottomLeft, 0, 1);
            this.tableLayoutPanelLeft.Dock = DockStyle.Fill;
            this.tableLayoutPanelLeft.Location = new Point(0, 33);
            this.tableLayoutPanelLeft.Margin = new Padding(0);
            this.tableLayoutPanelLeft.Name = "tableLayoutPanelLeft";
            this.tableLayoutPanelLeft.RowCount = 2;
            this.tableLayoutPanelLeft.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanelLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelLeft.Size = new Size(2, 495);
            this.tableLayoutPanelLeft.TabIndex = 43;
            // 
            // panelResizeLeft
            // 
            this.panelResizeLeft.BackColor = Color.Black;
            this.panelResizeLeft.Dock = DockStyle.Fill;
            this.panelResizeLeft.Location = new Point(0, 0);
            this.panelResizeLeft.Margin = new Padding(0);
            this.panelResizeLeft.Name = "panelResizeLeft";
            this.panelResizeLeft.Size = new Size(2, 485);
            this.panelResizeLeft.TabIndex = 32;
            // 
            // panelResizeCornerBottomLeft
            // 
            this.panelResizeCornerBottomLeft.BackColor = Color.Black;
            this.panelResizeCornerBottomLeft.Dock = DockStyle.Fill;
            this.panelResizeCornerBottomLeft.Location = new Point(0, 485);
            this.panelResizeCornerBottomLeft.Margin = new Padding(0);
            this.panelResizeCornerBottomLeft.Name = "panelResizeCornerBottomLeft";
            this.panelResizeCornerBottomLeft.Size = new Size(2, 10);
            this.panelResizeCornerBottomLeft.TabIndex = 36;
            // 
            // toolTipAyuda
            // 
            this.toolTipAyuda.ShowAlways = true;
            // 
            // FormOnBoarding
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 528);
            this.Controls.Add(this.tableLayoutPanelOnBoarding);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new Size(400, 475);
            this.Name = "FormOnBoarding";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "OnBoarding";
            this.tableLayoutPanelOnBoarding.ResumeLayout(false);
            this.panelCabecera.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBoxSaludo).EndInit();
            ((ISupportInitialize)this.pictureBoxWindowState).EndInit();
            ((ISupportInitialize)this.pictureBoxClose).EndInit();
            ((ISupportInitialize)this.pictureBoxReturn).EndInit();
            this.panelDetalle.ResumeLayout(false);
            this.tableLayoutPanelDetalle.ResumeLayout(false);
            this.tableLayoutPanelRight.ResumeLayout(false);
            this.tableLayoutPanelLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
