/*
 * Shows a borderless popup with the extra information for an NPS question, loaded into an embedded
 * UserWebBrowser and placed beside a given rectangle. Construction builds the layout, stores the
 * question and rectangle, creates the browser through LoadInfo, and hooks up the close button and
 * the header drag handlers. _Refresh later points the same browser at a new question. The position
 * is set once the window handle exists, and Dispose unhooks the handlers and disposes the browser
 * only once.
 */
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding.Properties;
using CallaBex.Onboarding.UserControls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Onboarding.Forms
{
    public partial class FormInfoNPS : Form
    {
        private UserWebBrowser _oUserWebBrowser;
        private INPSQuestion _oINPSQuestion;
        /// <summary>
        /// Stays empty when the one-argument constructor is used, so CalculateLocation places the
        /// form at X = 0 + 0 + 10 = 10.
        /// </summary>
        private Rectangle _oRectangleFormNPS = new Rectangle(new Point(0, 0), new Size(0, 0));

        /// <summary>
        /// Cursor position inside the header control at the last non-right press; MouseMove
        /// subtracts it so the grabbed point stays under the cursor.
        /// </summary>
        private Point _offsetMouse;

        /// <summary>
        /// Makes repeated Dispose calls return early instead of unhooking and disposing twice.
        /// </summary>
        private bool _disposed;

        public FormInfoNPS(INPSQuestion toINPSQuestion)
        {
            ConstructorPrivado(toINPSQuestion, _oRectangleFormNPS);
        }

        public FormInfoNPS(INPSQuestion toINPSQuestion, Rectangle toRectangleFormNPS)
        {
            ConstructorPrivado(toINPSQuestion, toRectangleFormNPS);
        }

        private void ConstructorPrivado(INPSQuestion toINPSQuestion, Rectangle toRectangleFormNPS)
        {
            this.InitializeComponent();

            // In the designer no question is given, so the icon and browser are skipped; the event
            // handlers below are still attached.
            if (!this.DesignMode)
            {
                _oRectangleFormNPS = toRectangleFormNPS;
                _oINPSQuestion = toINPSQuestion;

                pictureBoxClose.Image = Resources.close_dark16x16;

                LoadInfo();
            }

            SubscripcionEventos();
        }

        /// <summary>
        /// Relies on the browser created by the constructor; it always returns true.
        /// </summary>
        public bool _Refresh(INPSQuestion toINPSQuestion)
        {
            _oINPSQuestion = toINPSQuestion;

            Navigate();

            return true;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (!this.DesignMode)
            {
                this.CalculateLocation();
            }
        }

        private INodo NodoQuestion()
        {
            INodo lo_nodo = new Nodo();
            // Type 1 is chosen only when the address contains the lowercase text "youtube" (the
            // match is case-sensitive); any other address gets type 2.
            int li_Tipo = _oINPSQuestion._MasInfo.Contains("youtube") ? 1 : 2; 
            lo_nodo._Accion = new Accion { _Tipo = li_Tipo, _Documento = _oINPSQuestion._MasInfo };

            return lo_nodo;
        }

        private void AddWebBrowser(INodo toNodo)
        {
            _oUserWebBrowser = new UserWebBrowser(toNodo, ContentVideo.NPS);
            _oUserWebBrowser.Dock = DockStyle.Fill;
            panelDetalle.Controls.Add(_oUserWebBrowser);
        }

        private void LoadInfo()
        {
            INodo lo_nodo = NodoQuestion();

            // Creates the caption and browser only once, so a second call cannot add another
            // browser to panelDetalle.
            if(_oUserWebBrowser == null)
            { 
                RefreshCaption();
                AddWebBrowser(lo_nodo);
            }
        }

        private void RefreshCaption()
        {
            labelCaption.Text = "Más información de: " + _oINPSQuestion._Pregunta;
        }

        private void Navigate()
        {
            RefreshCaption();
            INodo lo_nodo = NodoQuestion();
            _oUserWebBrowser._Navigate(lo_nodo);
        }

        private void SubscripcionEventos()
        {
            pictureBoxClose.Click += new EventHandler(PictureBoxClose_Click);

            // The caption label covers most of the header, so both controls need the drag handlers
            // for the window to be movable.
            SubscripcioEventosMove(panelCabecera);
            SubscripcioEventosMove(labelCaption);

            pictureBoxClose.MouseHover += new EventHandler(PictureBoxClose_MouseHover);
            pictureBoxClose.MouseLeave += new EventHandler(PictureBoxClose_MouseLeave);
        }

        private void SubscripcioEventosMove(Control toControl)
        {
            toControl.MouseMove += new MouseEventHandler(PanelCabecera_MouseMove);
            toControl.MouseDown += new MouseEventHandler(PanelCabecera_MouseDown);
        }

        private void CancelarSubscripcioEventosMove(Control toControl)
        {
            toControl.MouseMove -= new MouseEventHandler(PanelCabecera_MouseMove);
            toControl.MouseDown -= new MouseEventHandler(PanelCabecera_MouseDown);
        }

        private void CancelarSubscripcionEventos()
        {
            pictureBoxClose.Click -= new EventHandler(PictureBoxClose_Click);
            CancelarSubscripcioEventosMove(panelCabecera);
            CancelarSubscripcioEventosMove(labelCaption);
            pictureBoxClose.MouseHover -= new EventHandler(PictureBoxClose_MouseHover);
            pictureBoxClose.MouseLeave -= new EventHandler(PictureBoxClose_MouseLeave);
        }

        private void PictureBoxClose_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void PictureBoxClose_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void PanelCabecera_MouseDown(object sender, MouseEventArgs e)
        {
            // Any button except the right one records the grab point.
            if (e.Button.ToString() != "Right")
            {
                _offsetMouse = e.Location;
            }
        }

        private void PanelCabecera_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Example: Left 100, grab X 20, and the mouse now at e.X 35 in the header gives a
                // new Left of 115, which moves the form 15 pixels.
                int li_Left = Left + e.X - _offsetMouse.X;
                int li_Top = Top + e.Y - _offsetMouse.Y;

                Point lo_Point = new Point(li_Left, li_Top);
                // Skips the assignment when the form would not move.
                if (Location != lo_Point)
                {
                    Location = lo_Point;
                }
            }
        }

        private void PictureBoxClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CalculateLocation()
        {
            Point lo_Point = new Point(0, 0);
            Rectangle loDesktopBounds = Screen.PrimaryScreen.WorkingArea;
            int li_LongInOut = 10;
            int li_AdjustHeight = 10;

            // The form opens 10 pixels to the right of the rectangle and is centred on it
            // vertically, then raised 10. Example: a rectangle (100, 200, 300×100) and a 320-high
            // form give X = 410 and Y = 200 + 50 − 160 − 10 = 80.
            lo_Point.X = _oRectangleFormNPS.X + _oRectangleFormNPS.Width + li_LongInOut;
            lo_Point.Y = (_oRectangleFormNPS.Y + (_oRectangleFormNPS.Height / 2) - (this.Size.Height / 2)) - li_AdjustHeight;

            // Only the working-area width is checked. Example: with a width of 1920 and a 400-wide
            // form, X becomes 1920 − 10 − 400 = 1510.
            if (lo_Point.X + this.Size.Width > loDesktopBounds.Width)
            {
                lo_Point.X = loDesktopBounds.Width - li_LongInOut - this.Size.Width;
            }

            Location = lo_Point;
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Handlers are removed while the controls still exist, before the browser and
                // components are disposed.
                this.CancelarSubscripcionEventos();

                _oUserWebBrowser?.Dispose();
                _oUserWebBrowser = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
            // The flag is set after base.Dispose, so a call that comes back in during disposal
            // would run again.
            _disposed = true;
        }
    }
}
