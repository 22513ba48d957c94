/*
 * Defines Windows Forms base controls (group box, progress bar, panel and menu strip) that start
 * with a Segoe UI 9.5 font and carry an "apply styles" flag. The group box takes its font color
 * from the style settings of an internal ewlabel and pushes its own flag into them. The progress
 * bar paints itself into an offscreen bitmap as a vertical gradient. The panel can draw a border.
 * The menu strip hands its flag to an ewStripsBase built around itself.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Heredar de recuadro base
    /// </summary>
    public class ewRecuadrobase : System.Windows.Forms.GroupBox
    {
        /// <summary>
        /// Serves as the source of style settings: the group box reads _ColorFuente from this
        /// label's _PropiedadesDeEstilos and copies its own style flag into it.
        /// </summary>
        private ewlabel _oewlabel;
        private Color _oDefaultForeColor = SystemColors.ControlText;
        private Color _oForeColor;
        private bool _bAplicarEstilos = true;
        private bool _bCanChangeStyle = false;

        public ewRecuadrobase()
        {
            if (!DesignMode)
            {
                this.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            }   
            // Captures the fore color from before _AplicarEstilo runs; _AplicarEstilo hands it to
            // the ForeColor setter whenever styles are off.
            _oDefaultForeColor = this.ForeColor;
            _oewlabel = new ewlabel();
            // _bAplicarEstilos starts as true, so this first call takes the branch that reads the
            // label's _ColorFuente.
            _AplicarEstilo();
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Indica si se aplicarán estilos visulaes al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get
            {
                return _bAplicarEstilos;
            }
            set
            {
                _bAplicarEstilos = value;
                // The label's flag is updated before _AplicarEstilo runs, so the label's own style
                // routine at the end of that method sees the new value.
                _oewlabel._PropiedadesDeEstilos._AplicarEstilos = value;
                _AplicarEstilo();
            }
        }

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(false)]
        [Description("Permitir cambiar los estilos dentro de un form satelite.")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _CanChangeStyle
        {
            get { return _bCanChangeStyle; }
            set { _bCanChangeStyle = value; }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // The requested color is stored on every call, but it only reaches the base
                // control while _AplicarEstilos is true.
                _oForeColor = value;
                if (this._AplicarEstilos == true)
                {
                    base.ForeColor = value;
                }
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // Every assignment installs a fresh Segoe UI 9.5 font, whatever value was passed,
                // so this control always keeps that font.
                base.Font = new Font("Segoe UI", 9.5f);
            }
        }

        /// <summary>
        /// Picks the fore color from the flag: the label's _ColorFuente when styles are on, the
        /// captured default otherwise. Both paths go through the overridden ForeColor setter.
        /// </summary>
        private void _AplicarEstilo()
        {
            if (_AplicarEstilos == true)
            {
                ForeColor = _oewlabel._PropiedadesDeEstilos._ColorFuente;
            }
            else
            {
                this.ForeColor = _oDefaultForeColor;
            }

            // Runs the label's style routine once the color has been chosen, with no argument
            // passed.
            _oewlabel._PropiedadesDeEstilos._AplicarEstilo(null);
        }
    }

    /// <summary>
    /// Heredar de ProgressabrBase.
    /// </summary>
    public class ewprogressbarbase : System.Windows.Forms.ProgressBar
    {
        private bool _bAplicarEstilos = true;
        private Color _oForeColor = Color.Green;
        private Color _oBackColor = Color.White;

        public ewprogressbarbase()
        {
            if (!DesignMode)
            {
                this.Font = new System.Drawing.Font("Segoe UI", 9.5f);
                // Back and fore colors get the same green, so the vertical gradient in OnPaint
                // comes out as a single shade until either color is changed.
                _oForeColor = _oBackColor = Color.FromArgb(65, 169, 64);
            }
            // With UserPaint set, the overridden OnPaint draws the bar instead of the native
            // control.
            SetStyle(ControlStyles.UserPaint, true);
            _CambiarEstilo();
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Indica si se aplicarán estilos visulaes al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get
            {
                return _bAplicarEstilos;
            }
            set
            {
                _bAplicarEstilos = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                _oForeColor = value;
                if (this._AplicarEstilos == true)
                {
                    base.ForeColor = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                _oBackColor = value;
                if (this._AplicarEstilos == true)
                {
                    base.BackColor = value;
                }
            }
        }

        /// <summary>
        /// Left empty because OnPaint covers the whole client area with the offscreen bitmap, so no
        /// separate background pass is needed.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        private void _CambiarEstilo()
        {
            // These assignments go through the overridden setters, so they reach the base control
            // only while _AplicarEstilos is true, which it is during construction.
            this.ForeColor = _oForeColor;
            this.BackColor = _oBackColor;
        }

        /// <summary>
        /// Builds the complete image in a bitmap the size of the control: the themed track when
        /// visual styles are available, then the filled portion. It copies the result to the screen
        /// in one call.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Image offscreenImage = new Bitmap(Width, Height))
            {
                using (Graphics offscreen = Graphics.FromImage(offscreenImage))
                {
                    Rectangle rect = new Rectangle(0, 0, Width, Height);

                    if (ProgressBarRenderer.IsSupported)
                        ProgressBarRenderer.DrawHorizontalBar(offscreen, rect);

                    rect.Inflate(new Size(-2, -2)); // deflate so that 3d border is painted nicely
                    // The fill width is proportional to Value over Maximum. Example: a 204×24
                    // control deflates to 200×20, and Value 50 of Maximum 100 gives a width of
                    // 100.
                    rect.Width = (int)(rect.Width * (Value / (double)Maximum));
                    // At Value 0 the width would be 0, so it is raised to 1 to keep the gradient
                    // rectangle non-empty.
                    if (rect.Width == 0)
                        rect.Width = 1;

                    LinearGradientBrush brush = new LinearGradientBrush(rect, this.BackColor, this.ForeColor, LinearGradientMode.Vertical);

                    // Drawn at offset 2,2 to match the two-pixel deflation, so the fill sits
                    // inside the track's border.
                    offscreen.FillRectangle(brush, 2, 2, rect.Width, rect.Height);
                    e.Graphics.DrawImage(offscreenImage, 0, 0);
                    offscreenImage.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Heredar de panel base.
    /// </summary>
    public class ewpanelbase : System.Windows.Forms.Panel
    {
        private bool _bShowBorder;
        private Color _oBorderColor = Color.Black;
        private bool _bAplicarEstilos = true;

        public ewpanelbase()
        {
            if (!DesignMode)
            {
                this.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Indica si se aplicarán estilos visulaes al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get
            {
                return _bAplicarEstilos;
            }
            set
            {
                _bAplicarEstilos = value;
            }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "false")]
        [Description("Muestra u oculta el border del control.")]
        [Localizable(false)]
        [DisplayName("Mostrar border")]
        public bool _ShowBorder
        {
            get
            {
                return _bShowBorder;
            }
            set
            {
                _bShowBorder = value;
            }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("Obtiene o establece el color del border del control.")]
        [Localizable(false)]
        [DisplayName("Color del border")]
        public Color _BorderColor
        {
            get
            {
                return _oBorderColor;
            }
            set
            {
                _oBorderColor = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_ShowBorder == true)
            {
                // Paints the background over the display rectangle, then draws a one-pixel outline
                // inset by one. For a 100×50 area the outline rectangle is at 1,1 with size 98×48.
                var borderGraphics = e.Graphics;
                var rectBorder = this.DisplayRectangle;

                borderGraphics.FillRectangle(new SolidBrush(this.BackColor), rectBorder);
                rectBorder.Inflate(-1, -1);
                borderGraphics.DrawRectangle(new Pen(_BorderColor), rectBorder);
            }

            // Called after the border, so Paint event handlers draw on top of it.
            base.OnPaint(e);
        }
    }

    /// <summary>
    /// Heredar de MenuStrip base.
    /// </summary>
    [ToolboxBitmap(typeof(MenuStrip))]
    public class ewmenustripbase : System.Windows.Forms.MenuStrip
    {
        private ewStripsBase _oStripBase;
        
        public ewmenustripbase()
        {
            if (!DesignMode)
            {
                this.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            }
            // The strip helper is created with this menu strip, and _AplicarEstilos reads and
            // writes through it.
            _StripBase = new ewStripsBase(this);
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Indica si se aplicarán estilos visulaes al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            // No flag is stored here; the value lives in _StripBase, so assigning a different
            // helper changes what this property reports.
            get
            {
                return _StripBase._AplicarEstilos;
            }
            set
            {
                _StripBase._AplicarEstilos = value;
            }
        }

        public ewStripsBase _StripBase
        {
            get { return _oStripBase; }
            set { _oStripBase = value; }
        }
    }
}
