/*
 * Shows a notice panel with an icon, a bold title, a question text and a saved answer, and can
 * hide itself after a set number of seconds. Each constructor builds the designer controls, makes
 * the link label blue, applies the notice style (which also sets Visible), and hooks events
 * outside design mode. When the panel loads or becomes visible, it shows the "Ver mensaje
 * completo" link only if the question text is taller than its fixed-height panel, then starts the
 * hide timer. Clicking the link opens the full question in a message box, and Dispose unhooks the
 * handlers first.
 */
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using CallaBex.SII.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    public partial class PanelAvisoRespAuto : UserControl
    {
        public enum TipoAviso
        {
            Ninguno,
            Warning,
            Error,
            Info
        }

        public string _TextoTitulo { get { return this.ewlblTitulo.Text; } set { this.ewlblTitulo.Text = value; } }
        public string _TextoPregunta { get { return this.ewLblPregunta.Text; } set { this.ewLblPregunta.Text = value; } }
        public string _TextoRespuesta { get { return this.ewLblRespuesta.Text; } set { this.ewLblRespuesta.Text = value; } }
        public string _IdPregunta { get; set; } = "";
        /// <summary>
        /// Defaults to Info, so the parameterless constructor gets the information images and a
        /// visible panel.
        /// </summary>
        TipoAviso _oTipoAviso = TipoAviso.Info;
        /// <summary>
        /// The setter restyles at once. Assigning Ninguno clears both images and hides the panel,
        /// because changeStyle also sets Visible.
        /// </summary>
        public TipoAviso _TipoAviso
        {
            get { return this._oTipoAviso; }
            set
            {
                this._oTipoAviso = value;
                this.changeStyle(this._oTipoAviso);
            }
        }
        /// <summary>
        /// One timer is reused every time the panel is shown.
        /// </summary>
        System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Seconds before auto-hide. Zero or less turns auto-hide off, and the two constructors
        /// that take no seconds leave it at 0, so those panels stay visible.
        /// </summary>
        public int _Segundos { get; set; }
        int _nAnchoMaxPregunta = 600;
        /// <summary>
        /// Values of 290 or less are ignored, because 290 is the question label's minimum width. A
        /// MaximumSize height of 0 puts no limit on height, so long text wraps and makes the label
        /// taller instead of wider.
        /// </summary>
        public int _AnchoMaxPregunta
        {
            get { return this._nAnchoMaxPregunta; }
            set
            {
                if (value > 290 && value != this._nAnchoMaxPregunta)
                {
                    this._nAnchoMaxPregunta = value;
                    this.ewLblPregunta.MaximumSize = new Size(this._nAnchoMaxPregunta, 0);
                }
            }
        }

        #region constructor

        public PanelAvisoRespAuto()
        {
            this.InitializeComponent();
            this.constructorVarios();
            this.changeStyle(this._oTipoAviso);

            if (!this.DesignMode)
            {
                this.eventos();
            }
        }

        public PanelAvisoRespAuto(TipoAviso toTipo)
        {
            this.InitializeComponent();
            this.constructorVarios();
            // Goes through the property so the chosen style, and the visibility it implies, is
            // applied.
            this._TipoAviso = toTipo;

            if (!this.DesignMode)
            {
                this.eventos();
            }
        }

        public PanelAvisoRespAuto(string tcTitulo, string tcPregunta, string tcRespuesta, string id = "", int tnSegundos = 5, int tnAnchoMaxCampoPregunta = 600)
        {
            this.InitializeComponent();
            this.constructorVarios();
            this._IdPregunta = id;
            this._TextoTitulo = tcTitulo;
            this._TextoPregunta = tcPregunta;
            this._TextoRespuesta = tcRespuesta;
            this._Segundos = tnSegundos;
            // Width and texts are set before the style so the label already wraps when the panel
            // is first laid out.
            this._AnchoMaxPregunta = tnAnchoMaxCampoPregunta;
            this.changeStyle(this._oTipoAviso);

            if (!this.DesignMode)
            {
                this.eventos();
            }
        }

        public PanelAvisoRespAuto(TipoAviso toTipoAviso, string tcTitulo, string tcPregunta, string tcRespuesta, string id = "", int tnSegundos = 30, int tnAnchoMaxCampoPregunta = 600)
        {
            this.InitializeComponent();
            this.constructorVarios();
            this._IdPregunta = id;
            this._TextoTitulo = tcTitulo;
            this._TextoPregunta = tcPregunta;
            this._TextoRespuesta = tcRespuesta;
            this._Segundos = tnSegundos;
            this._AnchoMaxPregunta = tnAnchoMaxCampoPregunta;
            this._TipoAviso = toTipoAviso;

            if (!this.DesignMode)
            {
                this.eventos();
            }
        }
        #endregion constructor

        #region gestión de eventos y constructor varios

        void constructorVarios()
        {
            this.ewLblVerMansajeCompleto.ForeColor = Color.Blue;
            this.ewLblVerMansajeCompleto._PropiedadesDeEstilos._ColorFuente = Color.Blue;
        }


        void eventos()
        {
            // Removing the handler before adding it keeps a single VisibleChanged subscription
            // even if eventos runs again.
            this.VisibleChanged -= new System.EventHandler(this.panelAvisoRespAuto_VisibleChanged);
            this.VisibleChanged += new System.EventHandler(this.panelAvisoRespAuto_VisibleChanged);

            this.ewLblVerMansajeCompleto.MouseHover += new System.EventHandler(this.lblVerMensajeCompleto_MouseHover);
            this.ewLblVerMansajeCompleto.MouseLeave += new System.EventHandler(this.lblVerMensajeCompleto_MouseLeave);
            this.ewLblVerMansajeCompleto.Click += new System.EventHandler(this.lblVerMensajeCompleto_Click);
        }

        void desprogramarEventos()
        {
            this.VisibleChanged -= new System.EventHandler(this.panelAvisoRespAuto_VisibleChanged);
            // Tick is only hooked once programarTimer has run, but removing a handler that was
            // never added is harmless.
            if (this.oTimer != null) this.oTimer.Tick -= new System.EventHandler(this.oTimer_Tick);

            this.ewLblVerMansajeCompleto.MouseHover -= new System.EventHandler(this.lblVerMensajeCompleto_MouseHover);
            this.ewLblVerMansajeCompleto.MouseLeave -= new System.EventHandler(this.lblVerMensajeCompleto_MouseLeave);
            this.ewLblVerMansajeCompleto.Click -= new System.EventHandler(this.lblVerMensajeCompleto_Click);
        }


        void panelAvisoRespAuto_VisibleChanged(Object sender, EventArgs e)
        {
            // Only a change to visible matters. When the timer hides the panel, it has already
            // stopped itself.
            if (this.Visible)
            {
                this.checkMostrarLinkMensajeCompleto();

                this.programarTimer();
            }
        }

        void programarTimer()
        {
            // Example: with 5 seconds the interval becomes 5 × 1000 = 5000 ms.
            if (this._Segundos <= 0) return;

            this.oTimer.Interval = this._Segundos * 1000;
            // Removing before adding keeps exactly one Tick handler however many times the panel
            // is shown.
            this.oTimer.Tick -= new EventHandler(this.oTimer_Tick);
            this.oTimer.Tick += new EventHandler(this.oTimer_Tick);
            this.oTimer.Start();
        }

        void oTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before hiding, so each showing hides the panel only once.
            // Showing it again restarts the countdown through VisibleChanged.
            this.oTimer.Stop();
            this.Visible = false;
        }

        void changeStyle(TipoAviso toTipoAviso)
        {
            System.Drawing.Image logo = null;
            System.Drawing.Image fondo = null;

            // Ninguno falls to default and leaves both images null.
            switch (toTipoAviso)
            {
                case TipoAviso.Warning:
                    logo = brinoria.images.Properties.Resources.logo_label_aviso_grande;
                    fondo = brinoria.images.Properties.Resources.fondo_label_aviso_grande;
                    break;

                case TipoAviso.Error:
                    logo = brinoria.images.Properties.Resources.logo_label_error_grande;
                    fondo = brinoria.images.Properties.Resources.fondo_label_error_grande;
                    break;

                case TipoAviso.Info:
                    logo = brinoria.images.Properties.Resources.logo_label_informacion_grande;
                    fondo = brinoria.images.Properties.Resources.fondo_label_informacion_grande;
                    break;
                default:
                    break;
            }

            this.BackgroundImage = fondo;
            this.ewPanelIzquierdo.BackgroundImage = logo;

            // Every type except Ninguno makes the panel visible, which fires VisibleChanged once
            // eventos has hooked it.
            this.Visible = toTipoAviso != TipoAviso.Ninguno;
        }



        /// <summary>
        /// The cursor is set on the whole control, not just the label. The Visible check keeps a
        /// hidden link from changing it.
        /// </summary>
        void lblVerMensajeCompleto_MouseHover(object sender, EventArgs e)
        {
            if (this.ewLblVerMansajeCompleto.Visible)
            {
                this.Cursor = Cursors.Hand;
            }
        }

        void lblVerMensajeCompleto_MouseLeave(object sender, EventArgs e)
        {
            if (this.ewLblVerMansajeCompleto.Visible)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The full question text is shown in a message box whose only button is captioned
        /// "Cerrar".
        /// </summary>
        void lblVerMensajeCompleto_Click(object sender, EventArgs e)
        {
            if (this.ewLblVerMansajeCompleto.Visible)
            {
                Dictionary<eBotonesMessagebox, string> oBotones = new Dictionary<eBotonesMessagebox, string>() { { eBotonesMessagebox.Ok, "Cerrar" } };

                FUNCTIONS._MessageBox(this.ewLblPregunta.Text, "Pregunta con respuesta automática aplicada", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, oBotones);
            }
        }


        #endregion gestión de eventos

        /// <summary>
        /// The question panel is fixed at 51 px by its minimum and maximum sizes. Lines are 17 px
        /// tall, so three lines (51 px) fit and the link stays hidden. A fourth line makes the
        /// label 68 px, which is more than 51, so the link is shown.
        /// </summary>
        void checkMostrarLinkMensajeCompleto()
        {
            //para saber si hay mensaje detrás del "..."
            if (this.ewLblPregunta.Size.Height > this.ewpanelPregunta.Size.Height)
            {
                this.ewLblVerMansajeCompleto.Visible = true;
            }
            else
            {
                this.ewLblVerMansajeCompleto.Visible = false;
            }
        }

        #region OnLoad
        /// <summary>
        /// Runs the same link check and timer start as VisibleChanged, which covers a panel that is
        /// already visible when it loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.checkMostrarLinkMensajeCompleto();

            this.programarTimer();
        }
        #endregion OnLoad

        /// <summary>
        /// Handlers are detached before the base dispose, so a pending timer tick or a late mouse
        /// event cannot reach a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Desprogramar eventos al destruir el control para que no se disparen después.
            this.desprogramarEventos();

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
