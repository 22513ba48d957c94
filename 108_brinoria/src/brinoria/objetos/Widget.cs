/*
 * Two desktop widget base classes. Texto is a label-style control whose underscore properties map
 * onto Text, ForeColor, Font and BackColor. Its _Saving/_Loading pair round-trips them through a
 * string dictionary, and an optional autosize mode rescales the font as the parent's width
 * changes. Its visibility is recomputed whenever the text or edit mode changes, hiding one fixed
 * welcome text outside edit mode. WidgetFormBase is a fill-docked container that hosts one
 * borderless child form, and its other lifecycle methods are simple defaults for subclasses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos.Widgets;

namespace brinoria.objetos
{
    /// <summary>
    /// _X, _Y, _Alto and _Ancho are plain stored numbers here and are not tied to Location or Size
    /// in this class. _Alto/_Ancho are used as the autosize baseline.
    /// </summary>
    [TypeConverter(typeof(PropertyTypeConverterDesktop))]
    public class Texto : ewlabel, brinoria.interficies.IElemento, interficies.IElementoContorno, interficies.IElementoBackColor, interficies.IElementoResizable
    {
        private bool _bAplicarEstilos;
        
        private bool _lEditando;
        private bool _lRefrescar;
        #region Propiedades públicas
        #region Widget
        [Category("General"), DisplayName("X"), Description("Indica la posición horizontal del widget")]
        public int _X { get; set; }

        [Category("General"), DisplayName("Y"), Description("Indica la posición vertical del widget")]
        public int _Y { get; set; }

        [Category("General"), DisplayName("Aplicar estilos"), Description("Indica si debe aplicar estilos al widget"), Browsable(false)]
        public bool _AplicarEstilos
        {
            get { return _bAplicarEstilos; }
            set { _bAplicarEstilos = value; }
        }
        #endregion

        #region Display
        [Category("General"), DisplayName("Alto"), Description("Alto del objeto expresado en píxeles.")]
        public int _Alto { get; set; }

        [Category("General"), DisplayName("Ancho"), Description("Ancho del objeto expresado en píxeles.")]
        public int _Ancho { get; set; }

        [Browsable(false)]
        public bool _Editando
        {
            // The setter re-runs Visibilidad, so entering edit mode reveals a label hidden for
            // showing the welcome text.
            get { return _lEditando; }
            set
            {
                _lEditando = value;
                Visibilidad();
            }
        }
        #endregion

        #region Refresco
        [Category("General"), DisplayName("Refresco automático"), Description("Indica si debe de refrescar el widgeto automáticamente segun el intérvalo especificado"), Browsable(false),  DefaultValue(true)]
        public bool _Refrescar
        {
            get
            {
                return _lRefrescar;
            }
            set
            {
                _lRefrescar = value;
            }
        }

        [Category("General"), DisplayName("Intérvalo"), Description("Indica el tiempo de ciclo en milisegundos de refresco del widget"), Browsable(false)]
        public int _Intervalo { get; set; }
        #endregion

        #region Controlador
        [Browsable(false)]
        public ControladorDesktop _ControladorDesktop { get; set; }
        #endregion

        #region Escalable
        private bool _lEscalable = true;
        [Category("General"), DisplayName("Escalable"), Description("Indica si el widget es escalable"), Browsable(false), DefaultValue(true)]
        public bool _Escalable //Redimensiona el contenido del widget
        {
            get { return _lEscalable; }
            set { _lEscalable = value; }
        }
        #endregion

        #region Contorno
        private bool _lContorno;
        [Category("General"), DisplayName("Contorno"), Description("Indica si se debe de presentar el contorno del widget"), DefaultValue(false), RefreshProperties(RefreshProperties.All)]
        public bool _Contorno
        {
            get
            {
                // In edit mode, every read and write makes the outline colour read-only exactly
                // when the outline is off, so the grid reflects the current value.
                if (_Editando)
                {
                    this.__ChangeReadOnlyProperty("_ColorContorno", !_lContorno);
                }
                return _lContorno;
            }

            set
            {
                if (_Editando)
                {
                    this.__ChangeReadOnlyProperty("_ColorContorno", !value);
                }
                _lContorno = value;
            }
        }

        [Category("General"), DisplayName("Color del contorno"), Description("Indica el color de la línea del contorno del widget"), ReadOnly(true)]
        public Color _ColorContorno { get; set; }
        #endregion

        #region Identificador de widgets
        [Category("Widget"), DisplayName("ID"), Description("Indica el identificador interno del widget"), ReadOnly(true)]
        public string _NombreID { get; set; }
        #endregion

        [Category("Personalizado"), DisplayName("Color de fondo"), Browsable(true), Description("Indica el color de fondo para el texto"), RefreshProperties(RefreshProperties.All)]
        public Color _BackColor
        {
            get
            {
                return BackColor;
            }
            set
            {
                BackColor = value;
            }
        }

        #region Resizable
        private bool _lResizable = true;
        [Category("Widget"), DisplayName("Resizable"), Description("Indica si el widget se puede redimensionar en tiempo de edición del escritorio"), Browsable(false), DefaultValue(true)]
        public bool _Resizable //Redimensiona el contenido del widget
        {
            get { return _lResizable; }
            set { _lResizable = value; }
        }
        #endregion

        #region AutoSize para crecimiento de fuente en Dock = Fill
        /// <summary>
        /// /Set _AutoSize in true to aplly Resize event to change Font.Size
        /// </summary>
        private bool _lAutoSize;
        [Category("Widget"), DisplayName("Adaptación del texto"), Description("El tamaño del texto crece o mengua en relación al tamaño de su contenedor"), Browsable(true), DefaultValue(false)]
        public bool _AutoSize
        {
            get { return _lAutoSize; }
            set
            {
                // Enabling captures the current _Ancho/_Alto and font size as the baseline for
                // LabelFont_Resize. If a saved width is known and differs, the font is scaled to
                // this width: saved 400, now 200 gives 0.5, so 12pt becomes 6pt. The handler is
                // attached only here and removed when disabled.
                _lAutoSize = value;
                if (value) //Attach event
                {
                    initialHeight = this._Alto;
                    initialWidth = this._Ancho;
                    initialFontSize = this.Font.Size;
                    if(_nAnchoAutosize > 0 && initialWidth != _nAnchoAutosize)
                    {
                        float width_scale = initialWidth / (float)_nAnchoAutosize;
                        initialFontSize = initialFontSize * width_scale; // para calcular el tamaño de fuente tomando como referencia el width de este dispositivo a partir del width en el que se guardó el texto por primera vez.
                    }
                    this.Resize += new EventHandler(LabelFont_Resize);
                }
                else //Detach event
                {
                    this.Resize -= new EventHandler(LabelFont_Resize);
                }
            }
        }
        private int initialWidth;
        private int initialHeight;
        private float initialFontSize;
        /// <summary>
        /// Width and height at save time as restored by _Loading. Zero means none was loaded, and
        /// the font baseline is then left unscaled.
        /// </summary>
        private int _nAnchoAutosize = 0;
        private int _nAltoAutosize = 0;
        #endregion
        #endregion

        #region Propiedades personalizables
        [Category("Personalizado"), DisplayName("Texto"), Description("Indica el texto a mostrar"),
            Browsable(true), DefaultValue("Texto")]
        public string _Texto
        {
            get
            {
                return _lcText;
            }
            set
            {
                // A blank or whitespace value is refused with a warning, and the previous text is
                // kept and reapplied.
                if (String.IsNullOrWhiteSpace(value))
                {
                    brinoria.functions.FUNCTIONS._MessageBox(string.Concat("No se puede indicar un texto en blanco a la etiqueta."), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                    value = _lcText;
                }

                _lcText = value;
                Text = _lcText;
                Visibilidad();
            }
        }
        /// <summary>
        /// Shared backing store for the text. Subclasses write it directly to show blank results
        /// without the setter's warning.
        /// </summary>
        protected internal string _lcText = "Texto";
        

        private Color _oColorLetra = Color.Black;
        [Category("Personalizado"), DisplayName("Color de fuente"), Description("Indica el color de la fuente de letra para el texto"),
            Browsable(true)]
        public Color _ColorLetra
        {
            get
            {
                return _oColorLetra;
            }
            set
            {
                _oColorLetra = value;
                ForeColor = _oColorLetra;
            }
        }

        private System.Drawing.Font _oFuente = new System.Drawing.Font("Segoe UI", 9.5F);
        [Category("Personalizado"), DisplayName("Fuente"), Description("Indica el tipo de fuente de letra para el texto"),
            Browsable(true), DefaultValue(typeof(System.Drawing.Font), "Segoe UI,9.5F,FontStyle.Normal")]
        public System.Drawing.Font _Fuente
        {
            get
            {
                return _oFuente;
            }
            set
            {
                _oFuente = value;
                Font = _oFuente;
            }
        }
        #endregion

        public virtual Dictionary<String,String> _Saving() 
        {
            // Width and height are saved as AnchoAutosize/AltoAutosize so a later load can scale
            // the font to a different width. Booleans go through Convert.ToString as
            // "True"/"False", and _Loading reads them back with Convert.ToBoolean.
            Dictionary<String, String> ldictPersonalizado = new Dictionary<string, string>
                                                                {
                                                                    {"Text", _Texto},
                                                                    {"ColorLetra", FUNCTIONS.Color_To_Name(_ColorLetra)},
                                                                    {"Fuente", FUNCTIONS._Font_To_String(_Fuente)},
                                                                    {"tc_autosize", Convert.ToString(_AutoSize)},
                                                                    {"AnchoAutosize", Convert.ToString(_Ancho)},
                                                                    {"AltoAutosize", Convert.ToString(_Alto)}
                                                                };

            return ldictPersonalizado;
        }
        
        /// <returns>Returns false if loading fails.</returns>
        public virtual bool _Loading(Dictionary<String, String> tdictPersonalizado)
        {
            // A missing Text key resets the text to "Texto", while other missing keys keep their
            // current values. A malformed number or boolean makes Convert throw instead of
            // returning false.
            if (tdictPersonalizado.ContainsKey("Text"))
            {
                _Texto = tdictPersonalizado["Text"];
            }
            else
            {
                _Texto ="Texto";
            }
            if (tdictPersonalizado.ContainsKey("ColorLetra"))
            {
                _ColorLetra = FUNCTIONS.Name_To_Color(tdictPersonalizado["ColorLetra"]);
            }
            if (tdictPersonalizado.ContainsKey("Fuente"))
            {
                _Fuente = FUNCTIONS._String_To_Font(tdictPersonalizado["Fuente"]);
            }

            // The saved width and height are read before tc_autosize, so the _AutoSize setter
            // below can already scale against the saved width.
            if(tdictPersonalizado.ContainsKey("AnchoAutosize"))
            {
                _nAnchoAutosize = Convert.ToInt32(tdictPersonalizado["AnchoAutosize"]);
            }
            if (tdictPersonalizado.ContainsKey("AltoAutosize"))
            {
                _nAltoAutosize = Convert.ToInt32(tdictPersonalizado["AltoAutosize"]);
            }

            if (tdictPersonalizado.ContainsKey("tc_autosize"))
            {
                // Applied last so the baseline captures the font restored above.
                _AutoSize = Convert.ToBoolean(tdictPersonalizado["tc_autosize"]);
            }
            return true;
        }

        public bool _Deleting()
        {
            return true;
        }

        public virtual bool _Filtrar(bool tlBefore = false)
        {
            // The base always keeps the text field visible in the grid, and subclasses override
            // this to hide it.
            this.__ChangeBrowsableProperty("_Texto", true);
            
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


        private void LabelFont_Resize(object sender, EventArgs e)
        {
            // The font is scaled by the ratio of parent width to baseline width, e.g. baseline 220
            // wide at 9.5pt inside a 110-wide parent gives 4.75pt. If the result exceeds the
            // configured font size (a 440-wide parent gives 19pt), it falls back to the baseline
            // size, so text only shrinks. In edit mode the baseline width is refreshed from _Ancho
            // on every resize.
            if (_AutoSize && Parent!=null)
            {
                if (_Editando)
                {
                    initialWidth = _Ancho;
                    initialHeight = _Alto;
                }
                float width_scale = Parent.Width / (float)initialWidth;
                float nuevoFontSize = initialFontSize * width_scale;

                if(nuevoFontSize > _Fuente.Size)
                {
                    nuevoFontSize = initialFontSize;
                }
                if (this.Font.Size != nuevoFontSize)
                {
                    this.SuspendLayout();
                    var originalDockStyle = this.Dock; //Avoid exception if the current dock value is fill. Modify dock, font and again dock
                    var originalSize = this.Size;

                    if (originalDockStyle != DockStyle.None)
                    {
                        // The handler is detached while undocked, so the size changes caused by
                        // the font change and re-docking do not call this method again. The size
                        // is restored before docking back.
                        this.Resize -= new EventHandler(LabelFont_Resize);
                        this.Dock = DockStyle.None;
                    }
                    this.Font = new Font(this.Font.FontFamily, nuevoFontSize, this.Font.Style);
                    if (originalDockStyle != DockStyle.None)
                    {
                        this.Size = originalSize;
                        this.Dock = originalDockStyle;
                        this.Resize += new EventHandler(LabelFont_Resize);
                    }
                    this.ResumeLayout();
                }
            }
        }

        public Texto()
        {
            // Outside design mode, styles are switched off and the current size and font become
            // the initial autosize baseline. Enabling _AutoSize replaces this baseline.
            if (!DesignMode)
            {
                _PropiedadesDeEstilos._AplicarEstilos = false;

                initialWidth = this.Width;
                initialHeight = this.Height;
                initialFontSize = this.Font.Size;
            }
        }

        private void Visibilidad()
        {
            // The label is hidden only when its trimmed text equals this fixed welcome string and
            // it is not being edited. Visible is assigned only when it would change.
            bool visible = _lcText.Trim() != "Bienvenid@ a Sage 50" || _Editando;
            if(Visible != visible)
            {
                Visible = visible;
            }
        }
    }

    /// <summary>
    /// Hosts a child form that fills the widget. It defaults to 800x640 at position 10,10 and docks
    /// to fill its parent.
    /// </summary>
    [TypeConverter(typeof(PropertyTypeConverterDesktop))]
    public class WidgetFormBase : UserControlIWidgetTitulo, interficies.IElemento, interficies.IElementoBackColor
    {
        private System.ComponentModel.IContainer components;

        public WidgetFormBase()
        {
            InitializeComponent();
            _X = 10;
            _Y = 10;
            _Alto = 640;
            _Ancho = 800;
            this.Dock = DockStyle.Fill;
        }

        [Category("Personalizado"), DisplayName("Color de fondo"), Browsable(true), Description("Indica el color de fondo del widget"), RefreshProperties(RefreshProperties.All)]
        public Color _BackColor
        {
            get
            {
                return this.BackColor;
            }
            set
            {
                this.BackColor = value;
            }
        }

        [Browsable(false)]
        public bool _Refrescar { get; set; }

        public virtual bool _Deleting()
        {
            return true;
        }

        public virtual bool _Filtrar(bool tlBefore = false)
        {
            return false;
        }

        public virtual bool _Loading(Dictionary<String, String> tdictPersonalizado)
        {
            return true;
        }

        public virtual bool _OnRefresh()
        {
            // If the first child control is a form, it is restored to Normal state on each
            // refresh.
            if ((Controls.Count > 0) && ((Controls[0] as Form) != null))
            {
                (Controls[0] as Form).WindowState = FormWindowState.Normal;
            }
            return true;
        }

        public virtual bool _OnShow()
        {
            return false;
        }

        public virtual Dictionary<String, String> _Saving()
        {
            return new Dictionary<String, String>();
        }
        
        protected internal brinoria.formul.FormBase FormularioAdjunto;

        /// <summary>
        /// Returns false when a form is already attached, after activating that form, and the new
        /// form is not added. Otherwise the form is made borderless and non-top-level, which
        /// WinForms requires before a Form can be added to a Controls collection.
        /// </summary>
        protected internal bool AddForm(brinoria.formul.FormBase toForm)
        {
            if(FormularioAdjunto != null)
            {
                FormularioAdjunto.Activate();
                return false;
            }

            // configurar formulario
            toForm.FormBorderStyle = FormBorderStyle.None;
            toForm.Visible = false;
            // Its minimum size is the widget's size at the time of attaching, so it cannot be
            // shrunk below that later.
            toForm.MinimumSize = this.Size;
            toForm.TopLevel = false;
            toForm.MaximizeBox = false;
            toForm.MinimizeBox = false;
            toForm.ShowIcon = false;
            toForm._Show();

            // anadir manejadores de eventos
            toForm.Shown += (a, b) =>
            {
                // The form stays hidden until its Shown event fires, and only then becomes visible
                // and fills the widget.
                toForm.Visible = true;
                toForm.Dock = System.Windows.Forms.DockStyle.Fill;
            };

            this.Controls.Add(toForm);

            // cerrar formulario previo del mismo menu que se acaba de anadir a la ventana
            if (EW_GLOBAL._OpenForms.Count > 1 && EW_GLOBAL._OpenForms.Peek().Name == toForm.Name) { EW_GLOBAL._OpenForms.Pop(); }

            // Nothing in this class resets FormularioAdjunto, so later calls only re-activate this
            // form.
            FormularioAdjunto = toForm; return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Only the designer container is disposed here, and the base class handles the
                // child controls.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "WidgetFormBase";
            this.ResumeLayout(false);
        }
    }
}
