/*
 * Holds a full set of colors for a tool strip or menu control and applies them to the control it
 * wraps. When styling is off, it falls back to the control's own colors. The constructor builds a
 * professional renderer whose color table is given this object, records the control's starting
 * fore and back colors, and loads overrides from the appearance configuration. The loader matches
 * XML element names to this class's public properties through reflection. Every property setter
 * calls _AplicarEstilo, so any change is pushed to the control at once, whether it comes from the
 * designer, the loader or _ResetAllProperties. Each color exists twice: a current field that the
 * property exposes, and a default field that _ResetAllProperties copies back.
 */
using brinoria.functions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Implementing ICustomProfessionalColors lets this instance be passed to
    /// CustomProfessionalColors in the constructor.
    /// </summary>
    public class ewStripsBase : ICustomProfessionalColors
    {

        #region Métodos
        /// <summary>
        /// Held as dynamic so ForeColor, BackColor and Renderer are bound at run time for whichever
        /// strip type is passed. A control lacking one of them fails only when that member is first
        /// used, which for Renderer is inside _AplicarEstilo.
        /// </summary>
        public dynamic _oControl;
        /// <summary>
        /// Null for ewToolStripContainer. For every other control it is created once and reassigned
        /// to the control each time styling is switched on.
        /// </summary>
        private ToolStripProfessionalRenderer _oRender;
        /// <summary>
        /// These are the fore and back colors the control had when it was wrapped. _AplicarEstilo
        /// puts them back when styling is off, and nothing updates them afterwards.
        /// </summary>
        private Color loColorFuente;
        private Color loColorFondo;

        /// <summary>
        /// The current and default values of the styling switch. The default is what
        /// _ResetAllProperties restores, so a reset turns styling back on even if the configuration
        /// had turned it off.
        /// </summary>
        private bool _bAplicarEstilos = true;
        private bool _bDefaultAplicarEstilos = true;

        /// <summary>
        /// Each color below comes as a pair: the _eColor field behind the public property, and an
        /// _eDefault field with the same starting value that only _ResetAllProperties reads. Keep
        /// both equal to the DefaultValue attribute of the matching property.
        /// </summary>
        private Color _eColorFuente =  System.Drawing.SystemColors.ControlText;
        private Color _eDefaultColorFuente = System.Drawing.SystemColors.ControlText;

        private Color _eColorFondo =  System.Drawing.SystemColors.Control;
        private Color _eDefaultColorFondo = System.Drawing.SystemColors.Control;

        private Color _eColorMenuItemSelected =  Color.FromArgb(196, 225, 255);
        private Color _eDefaultColorMenuItemSelected =  Color.FromArgb(196, 225, 255);

        private Color _eColorMenuItemPressedGradientBegin =  Color.FromArgb(252, 252, 252);
        private Color _eDefaultColorMenuItemPressedGradientBegin =  Color.FromArgb(252, 252, 252);

        private Color _eColorMenuItemPressedGradientEnd =  Color.FromArgb(248, 248, 248);
        private Color _eDefaultColorMenuItemPressedGradientEnd =  Color.FromArgb(248, 248, 248);

        private Color _eColorMenuItemBorder =  System.Drawing.SystemColors.Highlight;
        private Color _eDefaultColorMenuItemBorder =  System.Drawing.SystemColors.Highlight;

        private Color _eColorMenuItemSelectedGradientBegin =  Color.FromArgb(194, 224, 255);
        private Color _eDefaultColorMenuItemSelectedGradientBegin =  Color.FromArgb(194, 224, 255);

        private Color _eColorMenuItemSelectedGradientEnd =  Color.FromArgb(194, 224, 255);
        private Color _eDefaultColorMenuItemSelectedGradientEnd =  Color.FromArgb(194, 224, 255);

        private Color _eColorMenuBorder =  Color.Gray;
        private Color _eDefaultColorMenuBorder =  Color.Gray;

        private Color _eColorToolStripDropDownBackground =  Color.FromArgb(253, 253, 253);
        private Color _eDefaultColorToolStripDropDownBackground =  Color.FromArgb(253, 253, 253);

        private Color _eColorImageMarginGradientBegin =  Color.FromArgb(252, 252, 252);
        private Color _eDefaultColorImageMarginGradientBegin =  Color.FromArgb(252, 252, 252);

        private Color _eColorImageMarginGradientEnd = System.Drawing.SystemColors.Control;
        private Color _eDefaultColorImageMarginGradientEnd = System.Drawing.SystemColors.Control;

        private Color _eColorImageMarginGradientMiddle = Color.FromArgb(248, 248, 248) ;
        private Color _eDefaultColorImageMarginGradientMiddle = Color.FromArgb(248, 248, 248);

        private Color _eColorButtonSelectedBorder = System.Drawing.SystemColors.Highlight;
        private Color _eDefaultColorButtonSelectedBorder = System.Drawing.SystemColors.Highlight;

        private Color _eColorButtonSelectedGradientBegin = Color.FromArgb(194, 224, 255);
        private Color _eDefaultColorButtonSelectedGradientBegin = Color.FromArgb(194, 224, 255);

        private Color _eColorButtonSelectedGradientEnd = Color.FromArgb(194, 224, 255);
        private Color _eDefaultColorButtonSelectedGradientEnd = Color.FromArgb(194, 224, 255);

        private Color _eColorButtonPressedGradientBegin = Color.FromArgb(153, 204, 255);
        private Color _eDefaultColorButtonPressedGradientBegin = Color.FromArgb(153, 204, 255);

        private Color _eColorButtonPressedGradientEnd = Color.FromArgb(153, 204, 255);
        private Color _eDefaultColorButtonPressedGradientEnd = Color.FromArgb(153, 204, 255);

        private Color _eColorSeparatorDark = Color.FromArgb(189, 189, 189);
        private Color _eDefaultColorSeparatorDark = Color.FromArgb(189, 189, 189);

        private Color _eColorSeparatorLight = System.Drawing.SystemColors.ButtonHighlight;
        private Color _eDefaultColorSeparatorLight = System.Drawing.SystemColors.ButtonHighlight;

        /// <summary>
        /// Order matters here. The renderer and _oControl must exist and the original colors must
        /// be captured before _CargarEstilo runs, because loading a setting calls _AplicarEstilo,
        /// which reads _oControl and may restore loColorFondo and loColorFuente.
        /// </summary>
        public ewStripsBase(Control toControl)
        {
            if (toControl is ewToolStripContainer)
            {
                // Containers get no renderer. _AplicarEstilo also skips them entirely, so the
                // color properties never change a container.
                _oRender = null;
            }
            else
            {
                // The color table receives this object, tying the renderer to this instance's
                // color properties.
                _oRender = new ToolStripProfessionalRenderer(new CustomProfessionalColors(this));
            }

            _oControl = toControl;
            loColorFuente = _oControl.ForeColor;
            loColorFondo = _oControl.BackColor;
            // Outside an executable run, _CargarEstilo sets nothing, so the control keeps its own
            // look until a property is set.
            _CargarEstilo();

        }

        /// <summary>
        /// Loads the saved appearance for this type, but only when EW_GLOBAL._EsEjecutable is true.
        /// With no configuration, styling is switched off, and through the setter that clears the
        /// renderer and restores the control's original colors.
        /// </summary>
        public void _CargarEstilo()
        {
            Color loColor;
            string lcValor;

            // The lookup uses this class's full name. The result is null when there is no
            // configuration; otherwise it is enumerated as XML elements, one per setting.
            var lxExisteConfig = FUNCIONESESTILOS._Get_Aparence_Config(this, "brinoria.objetos.ewStripsBase");

            //si se está ejecutando el componente en un formulario
            if (brinoria.global.EW_GLOBAL._EsEjecutable)
            {
                //comprobar si no hay ficheros de configuración de estilos, en ese caso plantamos el estilo tradicional de sage
                //y desactivamos el estilo aplicado.
                if (lxExisteConfig == null)
                {
                    this._AplicarEstilos = false;
                }
                else
                {
                    // Styling stays off while the elements are read. Every color setter runs
                    // _AplicarEstilo, and with the flag false each call only restores the original
                    // look instead of showing a partly loaded style. The wanted flag value is kept
                    // in AplicarEstilosAux and assigned once at the end.
                    var AplicarEstilosAux = this._AplicarEstilos;
                    this._AplicarEstilos = false;
                    foreach (System.Xml.XmlElement lxHijo in lxExisteConfig)
                    {
                        // The element name must equal a public property name exactly; for example,
                        // an element named _ColorFondo sets _ColorFondo. Names matching no
                        // property are ignored without error.
                        var oProp = this.GetType().GetProperty(lxHijo.Name);

                        if (oProp != null) //si existe la propiedad
                        {
                            if (lxHijo.Name == "_AplicarEstilos")
                            {
                                // Any text other than "true" after trimming and lowering,
                                // including an empty element, means false. The value is only
                                // stored here and is assigned after the loop.
                                AplicarEstilosAux = lxHijo.InnerText.Trim().ToLower() == "true";
                            }
                            else
                            {
                                lcValor = lxHijo.InnerText;
                                // Blank color elements are skipped, leaving that color at its
                                // current value.
                                if (!string.IsNullOrWhiteSpace(lcValor))
                                {
                                    // Every other matching property is treated as a Color, since
                                    // _AplicarEstilos is the only property of another type.
                                    loColor = FUNCTIONS.Name_To_Color(lcValor);
                                    oProp.SetValue(this, loColor, null);
                                }
                            }
                        }
                    }

                    // This single assignment triggers the _AplicarEstilo call that shows the
                    // finished style. If the configuration did not mention _AplicarEstilos, the
                    // flag keeps the value it had before loading.
                    this._AplicarEstilos = AplicarEstilosAux;
                }
            }
        }

        /// <summary>
        /// Pushes the current state onto the control. With styling on, it installs the custom
        /// renderer and the font and back colors; with styling off, it removes the renderer and
        /// restores the captured colors. Containers are left untouched in both branches, and
        /// context menu strips only get their renderer changed, never their colors.
        /// </summary>
        public void _AplicarEstilo()
        {

            if (_AplicarEstilos)
            {
                if (!(_oControl is ewToolStripContainer))
                {
                    // Only the renderer is given this object, so reassigning it is the path by
                    // which menu, button, separator and margin colors reach the control.
                    _oControl.Renderer = _oRender;

                    if (!(_oControl is ewcontextmenustrip))
                    {
                        _oControl.BackColor = _ColorFondo;
                        _oControl.ForeColor = _ColorFuente;
                    }
                }
            }
            else
            {
                if (!(_oControl is ewToolStripContainer))
                {
                    // Setting null removes the custom renderer rather than leaving the last styled
                    // one in place.
                    _oControl.Renderer = null;

                    if (!(_oControl is ewcontextmenustrip))
                    {
                        _oControl.BackColor = loColorFondo;
                        _oControl.ForeColor = loColorFuente;
                    }
                }
            }
        }

        /// <summary>
        /// Copies every default field back through its property, so each of the 21 assignments
        /// calls _AplicarEstilo. _AplicarEstilos comes first, so with its default of true the
        /// remaining assignments reapply the style one color at a time.
        /// </summary>
        public void _ResetAllProperties()
        {
            _AplicarEstilos = _bDefaultAplicarEstilos;
            _ColorButtonPressedGradientBegin = _eDefaultColorButtonPressedGradientBegin;
            _ColorButtonPressedGradientEnd = _eDefaultColorButtonPressedGradientEnd;
            _ColorSeparatorDark = _eDefaultColorSeparatorDark;
            _ColorSeparatorLight = _eDefaultColorSeparatorLight;
            _ColorButtonSelectedBorder = _eDefaultColorButtonSelectedBorder;
            _ColorButtonSelectedGradientBegin = _eDefaultColorButtonSelectedGradientBegin;
            _ColorButtonSelectedGradientEnd = _eDefaultColorButtonSelectedGradientEnd;
            _ColorFondo = _eDefaultColorFondo;
            _ColorFuente = _eDefaultColorFuente;
            _ColorImageMarginGradientBegin = _eDefaultColorImageMarginGradientBegin;
            _ColorImageMarginGradientEnd = _eDefaultColorImageMarginGradientEnd;
            _ColorImageMarginGradientMiddle = _eDefaultColorImageMarginGradientMiddle;
            _ColorMenuBorder = _eDefaultColorMenuBorder;
            _ColorMenuItemBorder = _eDefaultColorMenuItemBorder;
            _ColorMenuItemPressedGradientBegin = _eDefaultColorMenuItemPressedGradientBegin;
            _ColorMenuItemPressedGradientEnd = _eDefaultColorMenuItemPressedGradientEnd;
            _ColorMenuItemSelected = _eDefaultColorMenuItemSelected;
            _ColorMenuItemSelectedGradientBegin = _eDefaultColorMenuItemSelectedGradientBegin;
            _ColorMenuItemSelectedGradientEnd = _eDefaultColorMenuItemSelectedGradientEnd;
            _ColorToolStripDropDownBackground = _eDefaultColorToolStripDropDownBackground;
        }

        #endregion


        #region Propiedades


        /// <summary>
        /// Setting this from the designer, the loader or code applies or removes the style
        /// immediately through _AplicarEstilo.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Indica si se aplicarán estilos visulaes al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _bAplicarEstilos; }
            set { _bAplicarEstilos = value; _AplicarEstilo(); }
        }


        /// <summary>
        /// DefaultValue names the system color ControlText, matching the field initializer, so the
        /// designer treats that value as unchanged. It reaches the control's ForeColor only when
        /// the control is neither a container nor a context menu strip.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("Obtiene o establece el color de primer plano del control.")]
        [Localizable(false)]
        [DisplayName("Color de la fuente")]
        public Color _ColorFuente
        {
            get { return _eColorFuente; }
            set { _eColorFuente = value; _AplicarEstilo(); }
        }



        /// <summary>
        /// Like _ColorFuente, this is copied to the control's BackColor only while styling is on
        /// and the control is neither a container nor a context menu strip.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Control")]
        [Description("Obtiene o establece el color de fondo del control.")]
        [Localizable(false)]
        [DisplayName("Color del fondo")]
        public Color _ColorFondo
        {
            get { return _eColorFondo; }
            set { _eColorFondo = value; _AplicarEstilo(); }
        }




        /// <summary>
        /// The Color converter reads the DefaultValue string as red, green and blue, giving 196,
        /// 225, 255, the same as both field initializers. If one changes without the others, the
        /// designer's default and the value restored by _ResetAllProperties disagree.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "196, 225, 255")]
        [Description("Obtiene o establece el color de fondo del elemento de menú seleccionado.")]
        [Localizable(false)]
        [DisplayName("Color de fondo del menú seleccionado")]
        public Color _ColorMenuItemSelected
        {
            get { return _eColorMenuItemSelected; }
            set { _eColorMenuItemSelected = value; _AplicarEstilo(); }
        }




        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "252, 252, 252")]
        [Description("Obtiene o establece el color oscuro del elemento de menú presionado.")]
        [Localizable(false)]
        [DisplayName("Color oscuro del menú presionado")]
        public Color _ColorMenuItemPressedGradientBegin
        {
            get { return _eColorMenuItemPressedGradientBegin; }
            set { _eColorMenuItemPressedGradientBegin = value; _AplicarEstilo(); }
        }




        /// <summary>
        /// By default, pressed menu items run from 252, 252, 252 at the begin color to 248, 248,
        /// 248 at the end.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "248, 248, 248")]
        [Description("Obtiene o establece el color claro del elemento de menú presionado.")]
        [Localizable(false)]
        [DisplayName("Color claro del menú presionado")]
        public Color _ColorMenuItemPressedGradientEnd
        {
            get { return _eColorMenuItemPressedGradientEnd; }
            set { _eColorMenuItemPressedGradientEnd = value; _AplicarEstilo(); }
        }


        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Highlight")]
        [Description("Obtiene o establece el color del borde del elemento del menú señalado.")]
        [Localizable(false)]
        [DisplayName("Color del borde del menú señalado")]
        public Color _ColorMenuItemBorder
        {
            get { return _eColorMenuItemBorder; }
            set { _eColorMenuItemBorder = value; _AplicarEstilo(); }
        }




        /// <summary>
        /// Begin and end both default to 194, 224, 255. When both ends of a gradient pair hold one
        /// color, the pair draws a single flat color until one end is changed.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "194, 224, 255")]
        [Description("Obtiene o establece el color de fondo claro del elemento del menú señalado.")]
        [Localizable(false)]
        [DisplayName("Color de fondo claro del menú señalado")]
        public Color _ColorMenuItemSelectedGradientBegin
        {
            get { return _eColorMenuItemSelectedGradientBegin; }
            set { _eColorMenuItemSelectedGradientBegin = value; _AplicarEstilo(); }
        }



        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "194, 224, 255")]
        [Description("Obtiene o establece el color de fondo oscuro del elemento del menú señalado.")]
        [Localizable(false)]
        [DisplayName("Color de fondo oscuro del menú señalado")]
        public Color _ColorMenuItemSelectedGradientEnd
        {
            get { return _eColorMenuItemSelectedGradientEnd; }
            set { _eColorMenuItemSelectedGradientEnd = value; _AplicarEstilo(); }
        }




        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Gray")]
        [Description("Obtiene o establece el color del borde del menú.")]
        [Localizable(false)]
        [DisplayName("Color del borde del menú presionado")]
        public Color _ColorMenuBorder
        {
            get { return _eColorMenuBorder; }
            set { _eColorMenuBorder = value; _AplicarEstilo(); }
        }



        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "253, 253, 253")]
        [Description("Obtiene o establece el color de fondo del menú.")]
        [Localizable(false)]
        [DisplayName("Color de fondo del menú")]
        public Color _ColorToolStripDropDownBackground
        {
            get { return _eColorToolStripDropDownBackground; }
            set { _eColorToolStripDropDownBackground = value; _AplicarEstilo(); }
        }




        /// <summary>
        /// The side margin uses three colors: begin 252, 252, 252, middle 248, 248, 248, and end
        /// the system Control color.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "252, 252, 252")]
        [Description("Obtiene o establece el color de fondo de fondo claro para el degradado lateral del menu.")]
        [Localizable(false)]
        [DisplayName("Color de fondo claro lateral")]
        public Color _ColorImageMarginGradientBegin
        {
            get { return _eColorImageMarginGradientBegin; }
            set { _eColorImageMarginGradientBegin = value;  _AplicarEstilo(); }
        }



        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Control")]
        [Description("Obtiene o establece el color de fondo de fondo oscuro para el degradado lateral del menu.")]
        [Localizable(false)]
        [DisplayName("Color de fondo oscuro lateral")]
        public Color _ColorImageMarginGradientEnd
        {
            get { return _eColorImageMarginGradientEnd; }
            set { _eColorImageMarginGradientEnd = value; _AplicarEstilo(); }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "248, 248, 248")]
        [Description("Obtiene o establece el color de fondo de fondo medio para el degradado lateral del menu.")]
        [Localizable(false)]
        [DisplayName("Color de fondo medio lateral")]
        public Color _ColorImageMarginGradientMiddle
        {
            get { return _eColorImageMarginGradientMiddle; }
            set { _eColorImageMarginGradientMiddle = value; _AplicarEstilo(); }
        }


        /// <summary>
        /// This shares the system Highlight default with _ColorMenuItemBorder, so buttons and menu
        /// items get the same border unless one of them is configured.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Highlight")]
        [Description("Obtiene o establece el color del borde del botón.")]
        [Localizable(false)]
        [DisplayName("Color del borde del botón")]
        public Color _ColorButtonSelectedBorder
        {
            get { return _eColorButtonSelectedBorder; }
            set { _eColorButtonSelectedBorder = value; _AplicarEstilo(); }
        }




        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "194, 224, 255")]
        [Description("Obtiene o establece el color de fondo claro del botón señalado.")]
        [Localizable(false)]
        [DisplayName("Color de fondo claro del botón señalado")]
        public Color _ColorButtonSelectedGradientBegin
        {
            get { return _eColorButtonSelectedGradientBegin; }
            set { _eColorButtonSelectedGradientBegin = value; _AplicarEstilo(); }
        }




        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "194, 224, 255")]
        [Description("Obtiene o establece el color de fondo oscuro del botón señalado.")]
        [Localizable(false)]
        [DisplayName("Color de fondo oscuro del botón señalado")]
        public Color _ColorButtonSelectedGradientEnd
        {
            get { return _eColorButtonSelectedGradientEnd; }
            set { _eColorButtonSelectedGradientEnd = value; _AplicarEstilo(); }
        }


        /// <summary>
        /// Begin and end both default to 153, 204, 255, darker than the 194, 224, 255 used for
        /// selected buttons.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "153, 204, 255")]
        [Description("Obtiene o establece el color oscuro del botón presionado.")]
        [Localizable(false)]
        [DisplayName("Color oscuro del botón presionado")]
        public Color _ColorButtonPressedGradientBegin
        {
            get { return _eColorButtonPressedGradientBegin; }
            set { _eColorButtonPressedGradientBegin = value; _AplicarEstilo(); }
        }




        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "153, 204, 255")]
        [Description("Obtiene o establece el color claro del botón presionado.")]
        [Localizable(false)]
        [DisplayName("Color claro del botón presionado")]
        public Color _ColorButtonPressedGradientEnd
        {
            get { return _eColorButtonPressedGradientEnd; }
            set { _eColorButtonPressedGradientEnd = value; _AplicarEstilo(); }
        }






        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "189, 189, 189")]
        [Description("Obtiene o establece el color oscuro de la línea de separación entre botones.")]
        [Localizable(false)]
        [DisplayName("Color oscuro del separador")]
        public Color _ColorSeparatorDark
        {
            get { return _eColorSeparatorDark; }
            set { _eColorSeparatorDark = value; _AplicarEstilo(); }
        }



        /// <summary>
        /// As with every color property, the setter only re-runs _AplicarEstilo. The new value
        /// reaches drawing through the renderer that was given this object.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "ButtonHighlight")]
        [Description("Obtiene o establece el color claro de la línea de separación entre botones.")]
        [Localizable(false)]
        [DisplayName("Color claro del separador")]
        public Color _ColorSeparatorLight
        {
            get { return _eColorSeparatorLight; }
            set { _eColorSeparatorLight = value; _AplicarEstilo(); }
        }


        #endregion




    }
}
