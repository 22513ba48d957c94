/*
 * User control for picking a font through a shared FontDialog, showing the font name in a label
 * beside a button and optionally previewing the font there. The choice is held both as a Font in
 * _Font and as text in _Font_String, in the form "Name, Size, Style" written by _FontToString and
 * read back by _StringToFont. Every assignment to _Font raises _Evento_Seleccion_Realizada. The
 * _lFromDialog flag stops the dialog path from re-parsing the string it has just produced.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using brinoria.objetos;
using brinoria.formul;
using System.Linq;
using System.ComponentModel;
namespace brinoria.txtbox
{
    /// <summary>
    /// Nombre de clase: txtSelFuente
    /// Descripción: Caja de texto enriquecida para la selccción de fuentes
    /// </summary>
    public partial class txtSelFuente : UserControl
    {
        public System.Windows.Forms.FontDialog _oFontDialog = new System.Windows.Forms.FontDialog();

        private bool _lReadOnly = false;
        private bool _bAplicarEstilos = false;
        private string _cFontName = null;
        /// <summary>
        /// True only while the button handler writes _Font and _Font_String, so the _Font_String
        /// setter stores the text without parsing it again or raising the event a second time.
        /// </summary>
        private bool _lFromDialog = false;
        /// <summary>
        /// Starts as Arial 9.5, matching the designer font and the DefaultValue of _Font.
        /// </summary>
        private System.Drawing.Font _oFont = new System.Drawing.Font("Arial", 9.5F);
        private bool _lpreview = true;

        [Bindable(false),
        Category("Varios"),
        DefaultValue(false),
        Description("Obtiene o establece el estado de Solo Lectura."),
        Localizable(false),
        Browsable(true)]
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                _Set_ReadOnly();
            }
        }

        /// <summary>
        /// Hides the inherited Enabled: it mirrors the inverse of _lReadOnly and only enables or
        /// disables the button.
        /// </summary>
        public new bool Enabled
        {
            get { return !(_lReadOnly); }
            set
            {
                _lReadOnly = !(value);
                _Set_ReadOnly();
            }
        }

        [Bindable(false),
        Category("Varios_Apariencia"),
        DefaultValue(false),
        Description("Indica si se aplicarán estilos visulaes al control."),
        Localizable(true),
        DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _bAplicarEstilos; }
            set { _bAplicarEstilos = value; }
        }

        [Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(Font), "Arial; 9.5pt"),
        Description("Muestar el cuadro de diálogo Seleccionar Fuente."),
        DisplayName("SelFuente"),
        Browsable(true)]
        public System.Drawing.Font _Font
        {
            get { return _oFont; }
            // Every assignment raises the selection event, even for the same font; the label is
            // not updated here.
            set
            {
                _oFont = value;
                Lanzar_Evento_Seleccion_Realizada();
            }
        }

        [Category("Varios"),
        Description("Nombre de la fuente seleccionda."),
        DisplayName("SelFuenteName"),
        Browsable(true)]
        public string _Font_String
        {
            get { return _cFontName; }
            set
            {
                _cFontName = value;
                // Outside the dialog path, the text is parsed and the label shows the font name,
                // or the default caption with Arial 9.5 when the text is blank. The label font
                // follows _oFont even when _Preview is false.
                if (!_lFromDialog)
                {
                    if (!String.IsNullOrWhiteSpace(value))
                    {
                        this._Font = _StringToFont(value);
                        this.lblFuente.Text = _oFont.Name;
                    }
                    else
                    {
                        _Font = new Font("Arial", 9.5f);
                        this.lblFuente.Text = "Selector de fuente: ";
                    }
                    this.lblFuente.Font = this._oFont;
                }
            }
        }

        [Bindable(false),
        Category("Varios"),
        DefaultValue(true),
        Description("Previsualiza en el propio control la fuente seleccionada."),
        DisplayName("Previsualización"),
        Browsable(true)]
        public bool _Preview
        {
            get { return this._lpreview; }
            set { this._lpreview = value; }
        }

        public override System.Drawing.Font Font
        {
            get { return base.Font; }
        }


        public delegate void Delegar_Seleccion_Realizada(object sender);
        public event Delegar_Seleccion_Realizada _Evento_Seleccion_Realizada;
        
        private void Lanzar_Evento_Seleccion_Realizada()
        {
            if (_Evento_Seleccion_Realizada != null)
                _Evento_Seleccion_Realizada(this);
        }

        public txtSelFuente()
            : base()
        {
            // The font is read before InitializeComponent sets Arial 9.5 on the control, so the
            // button keeps the font the control had beforehand.
            Font oFont = this.Font;
            InitializeComponent();
            ewbtnFuente.Font = oFont;
        }

        public string _FontToString(Font toFont)
        {
            // Commas in the size become dots, so Arial 9.5 in bold italic gives "Arial, 9.5, Bold,
            // Italic".
            return (toFont.Name + ", " + toFont.Size.ToString().Replace(',', '.') + ", " + toFont.Style.ToString());
        }

        public Font _StringToFont(string tcFontString)
        {
            // Blank text, or text with no comma, returns the control's own font.
            Font retorno = this.Font;
            if (!String.IsNullOrWhiteSpace(tcFontString))
            {
                string[] vFont = tcFontString.Split(',');

                switch (vFont.Count())
                {
                    case 0:
                    case 1:
                        break;
                    case 2:
                        // Two parts give a name and a size parsed with the current culture, in
                        // regular style.
                        retorno = new Font(vFont[0], Single.Parse(vFont[1]));
                        break;
                    case 3:
                    default:
                        // When the third part is not blank, parts 2 to 6 are rejoined as the
                        // style, so combined style names reach Enum.Parse together; any parts
                        // beyond the seventh are ignored.
                        if (!String.IsNullOrWhiteSpace(vFont[2]))
                        {
                            string strStyle = vFont[2];
                            if (vFont.Length > 3)
                                strStyle = strStyle + "," + vFont[3];
                            if (vFont.Length > 4)
                                strStyle = strStyle + "," + vFont[4];
                            if (vFont.Length > 5)
                                strStyle = strStyle + "," + vFont[5];
                            if (vFont.Length > 6)
                                strStyle = strStyle + "," + vFont[6];
                            
                            // The group separator in the size is swapped for the decimal
                            // separator. Under a culture that groups with a dot and uses a comma
                            // for decimals, "9.5" becomes "9,5" and parses as 9.5.
                            retorno = new Font(vFont[0], 
                                               Single.Parse(vFont[1].Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator,
                                                                             System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)), 
                                                                             (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), strStyle));
                        }
                        else
                            retorno = new Font(vFont[0], Single.Parse(vFont[1]));
                        break;
                }
            }
            return retorno;
        }

        private void _Resize()
        {
            int MarginEdge = 0;

            // The border takes 4 pixels for Fixed3D, 2 for FixedSingle and none otherwise.
            switch (this.BorderStyle)
            {
                case BorderStyle.Fixed3D:
                    MarginEdge = 4;
                    break;
                case BorderStyle.FixedSingle:
                    MarginEdge = 2;
                    break;
                case BorderStyle.None:
                    MarginEdge = 0;
                    break;
            }
            this.ewbtnFuente.Top = 0;
            // The button sits at the right and is two pixels wider than it is tall. At the default
            // 132x22 with no border, it is 24 wide and 22 high at left 108, which leaves the label
            // 107 pixels wide.
            this.ewbtnFuente.Height = this.Height - MarginEdge;
            this.ewbtnFuente.Width = this.Height - MarginEdge + 2;
            this.ewbtnFuente.Left = this.Width - this.ewbtnFuente.Width - MarginEdge;

            this.lblFuente.Left = 1;
            this.lblFuente.Top = 1;
            this.lblFuente.Height = this.Height - MarginEdge - 2;
            this.lblFuente.Width = this.ewbtnFuente.Left - 1;
        }

        private void txtSelFuente_Resize(object sender, EventArgs e)
        {
            _Resize();
        }

        private void ewbtnFuente_Click(object sender, EventArgs e)
        {
            try
            {
                _oFontDialog.Font = this.lblFuente.Font;

                if (_oFontDialog.ShowDialog() == DialogResult.OK)
                {
                    _lFromDialog = true;
                    // Assigning _Font raises the selection event once; the following _Font_String
                    // assignment only stores the text, because _lFromDialog is set.
                    this._Font = this._oFontDialog.Font;
                    this._Font_String = _FontToString(this._oFont);
                    // The label font changes only when preview is on, but the label text always
                    // shows the chosen name.
                    if (_lpreview)
                        this.lblFuente.Font = this._oFont;

                    this.lblFuente.Text = this._oFont.Name;
                    _lFromDialog = false;
                }
            }
            catch (ArgumentException ex)
            {
                (this.FindForm() as FormBase)._MessageBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        private void _Set_ReadOnly()
        {
            // Only the button is toggled, so the label keeps showing the font while the control is
            // read-only.
            this.ewbtnFuente.Enabled = !(_lReadOnly);
        }
    }
}
