/*
 * Colour picker control: a label beside a "..." button that opens a ColorDialog. The chosen colour
 * is kept in three linked forms: the Color itself, a name (a colour name or HTML hex) and a Win32
 * integer. Setting _Color_Name or _Color_Int from outside converts the value to _Color, paints the
 * button and fires the selection event. A blank name or a negative integer instead resets to black
 * and fires the reset event. The dialog path sets _lFromDialog so those setters only store values,
 * and the layout is recomputed on resize and font change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.global;
using System.Drawing;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    public partial class txtSelColor : UserControl
    {
        // ---------------------------------------------------------------------------------------------

        [Category("Varios")]
        [Bindable(false)]
        [DefaultValue(false)]
        [Localizable(false)]
        [Browsable(true)]
        [Description("Obtiene o establece el estado de Solo Lectura.")]
        public bool _ReadOnly
        {
            get { return this._lReadOnly; }

            // Setting the flag enables or disables the button through _Set_ReadOnly; the label is
            // never touched.
            set { this._lReadOnly = value; this._Set_ReadOnly(); }
        }
        private bool _lReadOnly = false;
        // ---------------------------------------------------------------------------------------------

        public bool Enabled
        {
            // Hides Control.Enabled with the inverse of _ReadOnly, so it toggles only the button,
            // and only when used through a txtSelColor reference; through a Control reference the
            // base Enabled applies.
            get { return !this._lReadOnly; }
            set { this._lReadOnly = !value; this._Set_ReadOnly(); }
        }

        // ---------------------------------------------------------------------------------------------

        [Category("Varios")]
        [Bindable(false)]
        [DefaultValue(typeof(System.Drawing.Color), "Black")]
        [Browsable(true)]
        [DisplayName("SelColor")]
        [Description("Muestar el cuadro de diálogo Seleccionar Color.")]
        public System.Drawing.Color _Color
        {
            get { return _oColor; }

            // Any assignment, even of the same colour, raises _Evento_Seleccion_Realizada; the
            // button colour is not painted here, so callers set ewbtnColor.BackColor themselves.
            set
            {
                _oColor = value;
                Lanzar_Evento_Seleccion_Realizada();
            }
        }
        private System.Drawing.Color _oColor;
        /// <summary>
        /// Public so callers can configure the dialog; ewbtnColor_Click seeds it with the current
        /// colour on every open.
        /// </summary>
        public System.Windows.Forms.ColorDialog _oColorDialog = new ColorDialog();

        /// <summary>
        /// True only while ewbtnColor_Click writes back the dialog result, so the _Color_Name and
        /// _Color_Int setters store values without converting again or firing more events.
        /// </summary>
        private bool _lFromDialog = false;

        /// <summary>
        /// Holds the colour in ColorTranslator.ToWin32 form. The setter converts only at run time,
        /// when EW_GLOBAL._EsEjecutable is true, and not during a dialog write-back.
        /// </summary>
        public int _Color_Int
        {
            get { return this._nColor_Int; }
            set
            {
                this._nColor_Int = value;
                if (!_lFromDialog && EW_GLOBAL._EsEjecutable)
                {
                    // Example: 255 becomes ARGB 255,0,0, which is not a named colour, so the name
                    // stored is "#FF0000". Storing it runs the _Color_Name setter, which sets
                    // _Color, paints the button and fires the selection event.
                    if (value >= 0)
                    {
                        _Color_Name = Color_To_Name(Int_To_Color(value));
                        this.ewbtnColor.BackColor = _oColor;
                    }
                    else
                    {
                        // A negative integer clears the choice: _Color falls back to black (firing
                        // the selection event), the button takes the default back colour, and then
                        // the reset event fires.
                        this._Color = System.Drawing.Color.Black;
                        this.ewbtnColor.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        Lanzar_Evento_Restablecer_Valores();
                    }
                }
            }
        }
        /// <summary>
        /// Starts at 0, which in Win32 order is black.
        /// </summary>
        private int _nColor_Int = 0;

        [DefaultValue("")]
        public string _Color_Name
        {
            get { return this._cColor_Name; }
            set
            {
                this._cColor_Name = value;
                if (!_lFromDialog && EW_GLOBAL._EsEjecutable)
                {
                    // Unlike the dialog path, a name set here does not update _Color_Int.
                    if (!String.IsNullOrWhiteSpace(value))
                    {
                        this._Color = Name_To_Color(value);
                        this.ewbtnColor.BackColor = _oColor;
                    }
                    else
                    {
                        // Blank or whitespace-only text resets exactly as a negative _Color_Int
                        // does.
                        this._Color = System.Drawing.Color.Black;
                        this.ewbtnColor.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        Lanzar_Evento_Restablecer_Valores();
                    }
                }
            }
        }
        private string _cColor_Name = String.Empty;
        // ---------------------------------------------------------------------------------------------

        private System.Drawing.Font loFont;

        /// <summary>
        /// The label follows the new font but the button keeps loFont, the font captured before
        /// InitializeComponent, so only the caption changes size; the layout is then recomputed.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                lblColor.Font = value;
                ewbtnColor.Font = loFont;
                _Resize();
            }
        }
        // ---------------------------------------------------------------------------------------------

        public string _Texto
        {
            get { return lblColor.Text; }
            set { lblColor.Text = value; }
        }
        // ---------------------------------------------------------------------------------------------

        public event Delegar_Seleccion_Realizada _Evento_Seleccion_Realizada;
        public delegate void Delegar_Seleccion_Realizada(Object sender);

        private void Lanzar_Evento_Seleccion_Realizada()
        {
            if (_Evento_Seleccion_Realizada != null) { _Evento_Seleccion_Realizada(this); }
        }
        public event Delegar_Restablecer_Valores _Evento_Restablecer_Valores;
        public delegate void Delegar_Restablecer_Valores(Object sender);

        private void Lanzar_Evento_Restablecer_Valores()
        {
            if (_Evento_Restablecer_Valores != null) { _Evento_Restablecer_Valores(this); }
        }
        // ---------------------------------------------------------------------------------------------

        public txtSelColor()
        {
            // Captured before the designer code runs so the button can keep this font whatever
            // Font is set later.
            this.loFont = this.Font;

            InitializeComponent();
            this.ewbtnColor.Font = this.loFont;
        }
        // ---------------------------------------------------------------------------------------------

        private void txtSelColor_Resize(object sender, EventArgs e)
        {
            _Resize();
        }
        // ---------------------------------------------------------------------------------------------

        private void ewbtnColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current colour; on Cancel nothing changes and no event
            // fires.
            _oColorDialog.Color = _oColor;

            if (_oColorDialog.ShowDialog() == DialogResult.OK)
            {
                // With the flag set, the name and integer setters only store their values, so all
                // three forms are written once and only the _Color assignment fires the selection
                // event.
                _lFromDialog = true;
                this._Color = _oColorDialog.Color;
                _Color_Name = Color_To_Name(_oColor);
                _Color_Int = Color_To_Int(_oColor);
                ewbtnColor.BackColor = _oColor;
                _lFromDialog = false;
            }
        }
        // ---------------------------------------------------------------------------------------------

        private void _Resize()
        {
            // The button sits at the right edge and the label fills the rest. Example: Height 22,
            // Width 132, FixedSingle border gives a button 20 high and 22 wide at Left 108, and a
            // label 18 high and 107 wide.
            int nHeightBorder = 0;
            switch (BorderStyle)
            {
                case BorderStyle.Fixed3D: { nHeightBorder = 4; break; }
                case BorderStyle.FixedSingle: { nHeightBorder = 2; break; }
                case BorderStyle.None: { nHeightBorder = 0; break; }
            }
            ewbtnColor.Top = 0;
            ewbtnColor.Height = this.Height - nHeightBorder;
            ewbtnColor.Width = this.Height - nHeightBorder + 2;
            ewbtnColor.Left = this.Width - ewbtnColor.Width - nHeightBorder;
            lblColor.Left = 1;
            lblColor.Top = 1;
            lblColor.Height = this.Height - nHeightBorder - 2;
            lblColor.Width = ewbtnColor.Left - 1;
        }
        // ---------------------------------------------------------------------------------------------

        private string Color_To_Name(System.Drawing.Color toColor)
        {
            // System, named and known colours all return their Name, such as "Red"; any other
            // colour becomes HTML hex without alpha, so ARGB 255,128,0 gives "#FF8000".
            string lcResult = "";

            if (toColor.IsSystemColor)
            {
                lcResult = toColor.Name;
            }
            else if (toColor.IsNamedColor)
            {
                lcResult = toColor.Name;
            }
            else if (toColor.IsKnownColor)
            {
                lcResult = toColor.Name;
            }
            else
            {
                lcResult = ColorTranslator.ToHtml(toColor);
            }
            return lcResult;
        }
        // ---------------------------------------------------------------------------------------------

        private int Color_To_Int(System.Drawing.Color toColor)
        {
            // Win32 order drops alpha and swaps red and blue, so Color.Red gives 255.
            return ColorTranslator.ToWin32(toColor);
        }
        // ---------------------------------------------------------------------------------------------

        private System.Drawing.Color Int_To_Color(int tnColor)
        {
            return ColorTranslator.FromWin32(tnColor);
        }
        // ---------------------------------------------------------------------------------------------

        private System.Drawing.Color Name_To_Color(string tcNomColor)
        {
            System.Drawing.Color lcResult;

            // Only the _Color_Name setter calls this, always with non-blank text, so Substring has
            // a first character; a leading # selects hex parsing, and any other text is trimmed
            // and looked up by name.
            if (tcNomColor.Substring(0, 1) == "#")
            {
                lcResult = ColorTranslator.FromHtml(tcNomColor);
            }
            else
            {
                lcResult = System.Drawing.Color.FromName(tcNomColor.Trim());
            }
            return lcResult;
        }
        // ---------------------------------------------------------------------------------------------

        private void _Set_ReadOnly()
        {
            ewbtnColor.Enabled = !_lReadOnly;
        }
    }
}
