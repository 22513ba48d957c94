/*
 * A desktop note widget built from a multiline text box inside a docked panel. The text box shows
 * a gray placeholder when it is empty and calls _ControladorDesktop._Save on every real edit. Its
 * text, color, font and border are saved to and restored from a string dictionary. The focus
 * handlers swap the placeholder in and out with TextChanged detached, so the swap never triggers a
 * save. Pressing the mouse inside the text box clears _Movable until release, and _AddScrollBar
 * shows the vertical scrollbar only when the wrapped text is taller than the box.
 */
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace brinoria.objetos
{
    [TypeConverter(typeof(PropertyTypeConverterDesktop))]
    public partial class Notas : UserControlIWidgetTitulo, IElemento, IElementoContorno, IElementoBackColor, IElementoTitulo, IElementoMovable
    {
        /// <summary>
        /// Placeholder detection compares the text to this exact string, so a user who types
        /// exactly this text gets it treated as the placeholder.
        /// </summary>
        private const string _TextPlaceHolder = "Guarde sus notas aquí ...";
        Color _oColorLetra = Color.Black;
        private Font _oFuente = new Font("Segoe UI", 9.5f);
        /// <summary>
        /// Backs _Alto and _Ancho; their setters raise any value below 120 to 120 before storing it
        /// here.
        /// </summary>
        private int _nAlto;
        private int _nAncho;
        private bool _lMovable = true;
        public Notas()
        {
            InitializeComponent();

            // Run-time setup only; in the designer the control keeps what InitializeComponent set.
            if (DesignMode == false)
            {
                ewtextbox1._PropiedadesDeEstilos._AplicarEstilos = false;
                ewpanel1.Padding = new Padding(10);

                ewtextbox1.Dock = DockStyle.Fill;

                // AutoScroll is switched off while the horizontal scroll settings are applied and
                // then back on, so only vertical scrolling remains.
                ewpanel1.AutoScroll = false;
                ewpanel1.HorizontalScroll.Enabled = false;
                ewpanel1.HorizontalScroll.Visible = false;
                ewpanel1.HorizontalScroll.Maximum = 0;
                ewpanel1.AutoScroll = true;

                ewtextbox1.Enter += ewtextbox1_GotFocus;
                // Both Leave and LostFocus run the same handler. A second call is harmless: the
                // text already holds the placeholder, so it only sets gray again.
                ewtextbox1.Leave += ewtextbox1_LostFocus;
                ewtextbox1.LostFocus += ewtextbox1_LostFocus;

                ewtextbox1.MouseDown += ewtextbox1_MouseDown;
                ewtextbox1.MouseUp += ewtextbox1_MouseUp;

                ewtextbox1.SizeChanged += ewtextbox1_SizeChanged;
                // Runs after the handlers are wired, so the placeholder logic in defaultStyle
                // applies from the start.
                defaultStyle();
            }
        }

        private void ewtextbox1_SizeChanged(object sender, EventArgs e)
        {
            _AddScrollBar();
        }
        private void ewtextbox1_MouseUp(object sender, MouseEventArgs e)
        {
            _Movable = true;
        }
        private void ewtextbox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Clearing _Movable while the button is down lets text selection by dragging not move
            // the widget; MouseUp restores it.
            _Movable = false;

        }

        /// <summary>
        /// Sets the initial size, color, border and title. It then calls the lost-focus handler
        /// directly to put the placeholder into the still-empty box; the handler ignores its null
        /// arguments.
        /// </summary>
        private void defaultStyle()
        {
            _Alto = 200;
            _Ancho = 150;
            _BackColor = Color.Yellow;
            _BorderStyle = BorderStyle.None;
            _Titulo = "Notas";
            ewtextbox1_LostFocus(null, null);
        }
        private void ewtextbox1_LostFocus(object sender, EventArgs e)
        {
            // TextChanged is detached around the assignment, so inserting the placeholder is not
            // saved as user text.
            if (_Texto == "")
            {
                ewtextbox1.TextChanged -= ewtextbox1_TextChanged;
                _Texto = _TextPlaceHolder;
                ewtextbox1.TextChanged += ewtextbox1_TextChanged;
            }

            if (_Texto == _TextPlaceHolder)
            {
                ewtextbox1.ForeColor = Color.Gray;
                return;
            }
            ewtextbox1.ForeColor = _ColorLetra;
        }
        /// <summary>
        /// On entry, removes the placeholder without a save and switches to the user's color so
        /// typing starts in an empty box.
        /// </summary>
        private void ewtextbox1_GotFocus(object sender, EventArgs e)
        {
            if (_Texto == _TextPlaceHolder)
            {
                ewtextbox1.TextChanged -= ewtextbox1_TextChanged;
                _Texto = "";
                ewtextbox1.TextChanged += ewtextbox1_TextChanged;
                ewtextbox1.ForeColor = _ColorLetra;
            }
        }

        /// <summary>
        /// Fires only for real edits, since every programmatic placeholder swap and _Loading detach
        /// this handler first.
        /// </summary>
        private void ewtextbox1_TextChanged(object sender, EventArgs e)
        {
            _ControladorDesktop._Save(this, false);

            _AddScrollBar();
        }

        private void _AddScrollBar()
        {
            // Whitespace-only or empty text returns early and keeps whatever scrollbar setting was
            // last chosen.
            if (string.IsNullOrWhiteSpace(ewtextbox1.Text))
            {
                return;
            }

            // Measures the text with word wrap at the box width and unbounded height. The extra
            // newline accounts for the last line. For example, a measured height of 240 in a
            // 200-pixel box selects Vertical, while 180 selects None.
            Size proposedSize = TextRenderer.MeasureText(this.ewtextbox1.Text + Environment.NewLine, this.ewtextbox1.Font, new System.Drawing.Size(this.ewtextbox1.Width, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);

            // Changing ScrollBars on a multiline text box can recreate its native handle and drop
            // focus, so focus is restored if the box had it.
            bool lTeniaFoco = ewtextbox1.Focused;
            try
            {
                ewtextbox1.ScrollBars = proposedSize.Height > this.ewtextbox1.Height ? ScrollBars.Vertical : ScrollBars.None;
                if (lTeniaFoco)
                {
                    ewtextbox1.Focus();
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {

            }
        }

        #region Properties
        [Browsable(false)]
        public bool _Refrescar { get; set; }


        [Category("Personalizado")]
        [DisplayName("Texto")]
        [Description("Indica el texto a mostrar")]
        [Browsable(true)]
        [DefaultValue("Texto")]
        public string _Texto
        {
            get { return this.ewtextbox1.Text; }
            set
            {
                // Writes only when the value differs, so assigning the same text raises no
                // TextChanged; the scrollbar is still rechecked either way.
                if (this.ewtextbox1.Text != value)
                {
                    this.ewtextbox1.Text = value;
                }
                _AddScrollBar();
            }
        }

        [Category("Personalizado")]
        [DisplayName("Color de fuente")]
        [Description("Indica el color de la fuente de letra para el texto")]
        [Browsable(true)]
        public Color _ColorLetra
        {
            get { return _oColorLetra; }
            set
            {
                _oColorLetra = value;

                // While the placeholder shows, the new color is only stored and the text stays
                // gray; it is applied when focus clears the placeholder.
                if (_Texto == _TextPlaceHolder)
                {
                    this.ewtextbox1.ForeColor = Color.Gray;
                    return;
                }
                this.ewtextbox1.ForeColor = _oColorLetra;
            }
        }

        [Category("Personalizado")]
        [DisplayName("Fuente")]
        [Description("Indica el tipo de fuente de letra para el texto")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "Segoe UI,9.5F,FontStyle.Normal")]

        public Font _Fuente
        {
            get { return _oFuente; }
            set
            {
                _oFuente = value;
                this.ewtextbox1.Font = _oFuente;
            }
        }

        [Category("Personalizado")]
        [DisplayName("Estilo")]
        [Browsable(true)]
        [Description("Indica el estilo de la nota (3D, Normal, Sin borde)")]
        [DefaultValue(BorderStyle.None)]
        public BorderStyle _BorderStyle
        {
            get { return this.ewtextbox1.BorderStyle; }
            set
            {
                this.ewtextbox1.BorderStyle = value;
            }
        }


        [Category("General")]
        [DisplayName("Alto")]
        [Description("Indica el alto del widget. No puede ser inferior a 120.")]
        public int _Alto
        {
            get { return _nAlto; }
            set
            {
                // Values below the minimum are raised, not rejected: setting 90 stores 120.
                if (value < 120)
                {
                    value = 120;
                }

                _nAlto = value;
            }
        }

        [Category("General")]
        [DisplayName("Ancho")]
        [Description("Indica el ancho del widget. No puede ser inferior a 120.")]
        public int _Ancho
        {
            get { return _nAncho; }
            set
            {
                if (value < 120)
                {
                    value = 120;
                }

                _nAncho = value;
            }
        }

        [Category("Personalizado")]
        [DisplayName("Color de fondo")]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Indica el color de fondo para el texto")]
        public Color _BackColor
        {
            get { return this.ewtextbox1.BackColor; }
            set
            {
                this.ewtextbox1.BackColor = value;
            }
        }

        [Category("Widget")]
        [DisplayName("Movable")]
        [Description("Indica si el widget se puede mover en tiempo de ejecución del escritorio")]
        [Browsable(false)]
        [DefaultValue(true)]
        public bool _Movable
        {
            get { return _lMovable; }
            set { _lMovable = value; }
        }
        #endregion

        /// <summary>
        /// Produces the keys that _Loading reads back: the text and the color and font as strings
        /// from FUNCTIONS. The border style is stored as its XmlSerializer output so _Loading can
        /// deserialize it with the same type.
        /// </summary>
        public virtual Dictionary<string, string> _Saving()
        {
            Dictionary<string, string> tdict = new Dictionary<string, string>();
            tdict.Add("Texto", _Texto);
            tdict.Add("ColorLetra", FUNCTIONS.Color_To_Name(_ColorLetra));
            tdict.Add("Fuente", FUNCTIONS._Font_To_String(_Fuente));

            string stringXmlBorderStyle = string.Empty;
            // The serialized value is the BorderStyle enum, so the type used here and in _Loading
            // is the same.
            XmlSerializer xs = new XmlSerializer(this._BorderStyle.GetType());
            using (var sww = new System.IO.StringWriter())
            {
                xs.Serialize(sww, this._BorderStyle);
                stringXmlBorderStyle = sww.ToString();
            }
            tdict.Add("_BorderStyle", stringXmlBorderStyle);

            return tdict;
        }
        /// <summary>
        /// Applies only the keys that are present; missing keys keep the current values.
        /// TextChanged is detached for the whole load so restoring values does not call _Save. The
        /// text is set before the color, so the color setter sees the loaded text when it decides
        /// between gray and the stored color.
        /// </summary>
        public virtual bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            ewtextbox1.TextChanged -= ewtextbox1_TextChanged;

            if (tdictPersonalizado.ContainsKey("Texto"))
            {
                _Texto = tdictPersonalizado["Texto"];
            }

            if (tdictPersonalizado.ContainsKey("ColorLetra"))
            {
                this._ColorLetra = FUNCTIONS.Name_To_Color(tdictPersonalizado["ColorLetra"]);
            }

            if (tdictPersonalizado.ContainsKey("Fuente"))
            {
                this._Fuente = FUNCTIONS._String_To_Font(tdictPersonalizado["Fuente"]);
            }
            if (tdictPersonalizado.ContainsKey("_BorderStyle"))
            {
                string stringxmlbordertype = tdictPersonalizado["_BorderStyle"];

                XmlSerializer sr = new XmlSerializer(this._BorderStyle.GetType());
                using (System.IO.TextReader reader = new System.IO.StringReader(stringxmlbordertype))
                {
                    _BorderStyle = (BorderStyle)sr.Deserialize(reader);
                }
            }
            ewtextbox1.TextChanged += ewtextbox1_TextChanged;
            return true;
        }
        /// <summary>
        /// This and the following hooks do no work and report success.
        /// </summary>
        public bool _Deleting()
        {
            return true;
        }
        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }
        public bool _OnShow()
        {
            return true;
        }
        public virtual bool _OnRefresh()
        {
            return true;

        }
    }
}
