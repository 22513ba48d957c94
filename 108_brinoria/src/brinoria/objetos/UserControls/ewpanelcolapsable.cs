/*
 * Shows a title bar (a label or a checkbox, a collapse icon and an optional line) above a table
 * layout body, both inside a horizontal split container whose top panel is fixed. Clicking the
 * icon or double-clicking the title goes through CtrlMethod_Click, which sets Height to 31 or to
 * 31 plus the remembered body height and toggles Panel2Collapsed. At runtime, controls added to
 * the table pass through Evento_TableLayout_ControlAdded and _RecalcularMedidas, which size the
 * table and the whole control, and each Resize recomputes AutoScroll and raises
 * _Evento_Resize_Control. Color and style setters store values and call _AplicarEstilo, which does
 * nothing at design time or while _CargarEstilo is loading the XML configuration.
 */
using brinoria.@global;
using brinoria.functions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using brinoria.images.Properties;
using brinoria.objetos;
using System.Xml;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Contenedor de controles. Oculta los controles de dentro del contenedor.
    /// </summary>
    [Designer(typeof(UserControlDesigner))]
    public partial class ewPanelColapsable : UserControl
    {
        /// <summary>
        /// Same signature as EventHandler; the event is raised at the end of every run of
        /// Evento_ewPanelColapsable_Resize, including the resizes caused by collapsing or
        /// expanding.
        /// </summary>
        public delegate void _PanelColapsable_resize_Handler(object sender, EventArgs e);
        public event _PanelColapsable_resize_Handler _Evento_Resize_Control;
        
        /// <summary>
        /// Texto del título que aparecerá en el control.
        /// </summary>
        [Bindable(false),
        Category("Varios EW"),
        DisplayName("Título"),
        DefaultValue("Título"),
        Description("Text que actuará como título del control"),
        Localizable(false),
        Browsable(true)]
        public String _Titulo
        {
            // The getter reads only the label, while the setter writes the label and the checkbox,
            // so switching _ModoCheckBox keeps showing the same text.
            get { return this.lblTitulo.Text; }
            set
            {
                this.lblTitulo.Text = value;

                ewCheckTitulo.Text = value;
            }
        }

        /// <summary>
        /// Indica si el título del control se muestra como un checkbox.
        /// </summary>
        [Bindable(false),
        Category("Varios EW"),
        DisplayName("Modo Checkbox"),
        DefaultValue(false),
        Description("Convierte el título del control es un checkbox"),
        Localizable(false),
        Browsable(true)]
        public Boolean _ModoCheckBox
        {
            // Exactly one of checkbox and label is visible; that choice also decides where
            // _oPanelTitulo_Resize starts the title line.
            get { return this._lModoCheckBox; }
            set 
            { 
                this._lModoCheckBox = value;
                this.ewCheckTitulo.Visible = this._lModoCheckBox;
                this.lblTitulo.Visible = !this._lModoCheckBox;
            }
        }

        /// <summary>
        /// Estado del checkbox del título.
        /// </summary>
        [Browsable(false),
        Bindable(true)]
        public Boolean _Checked
        {
            // Reads and writes the checkbox even when _ModoCheckBox is false and the checkbox is
            // hidden.
            get { return this.ewCheckTitulo.Checked; }
            set
            {
                this.ewCheckTitulo.Checked = value;
            }
        }

        /// <summary>
        /// Indica si el checkbox del título está habilitado.
        /// </summary>
        [Browsable(false),
        Bindable(false)]
        public Boolean _Check_Enabled
        {
            get { return this.ewCheckTitulo.Enabled; }
            set
            {
                this.ewCheckTitulo.Enabled = value;
            }
        }

        /// <summary>
        /// Alto del título del control
        /// </summary>
        [Browsable(false),
        Bindable(false)]
        public int _TituloHeight
        {
            // Height of the title panel, which fills the fixed Panel1 whose SplitterDistance is 30
            // in InitializeComponent.
            get { return this._oPanelTitulo.Height; }
        }

        [Bindable(false),
        Category("Varios_Apariencia"),
        DisplayName("Color texto título"),
        DefaultValue(typeof(Color), "ControlText"),
        Description("Color del texto del título"),
        Localizable(false),
        Browsable(true)]
        public Color _ColorTextoTitulo
        {
            get
            {
                // _AplicarEstilo applies this color to both the title label and the title
                // checkbox, but only while _AplicarEstilos is true.
                return _eColorTextoTitulo;
            }
            set
            {
                // The new value is stored before reapplying, so it survives even when
                // _AplicarEstilo returns without acting (design time or during style loading).
                this._eColorTextoTitulo = value;
                this._AplicarEstilo();
            }
        }
        /// <summary>
        /// Each style property has a current field and a default field; the default fields are only
        /// read by _ResetAllProperties.
        /// </summary>
        Color _eColorTextoTitulo = SystemColors.ControlText;
        Color _eDefaultColorTextoTitulo = SystemColors.ControlText;

        [Bindable(false),
        Category("Varios_Apariencia"),
        DisplayName("Color texto control"),
        DefaultValue(typeof(Color), "ControlText"),
        Description("Color del texto del control"),
        Localizable(false),
        Browsable(true)]
        public Color _ColorTextoControl
        {
            get
            {
                // Applied by _AplicarColorControles to the ewlabel, ewcheckbox and ewradiobutton
                // controls found inside the panel, never to lblTitulo.
                return _eColorTextoControl;
            }
            set
            {
                this._eColorTextoControl = value;
                this._AplicarEstilo();
            }
        }
        Color _eColorTextoControl = SystemColors.ControlText;
        Color _eDefaultColorTextoControl = SystemColors.ControlText;

        /// <summary>
        /// Contenedor de los controles del panel.
        /// </summary>
        [Category("Varios EW"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ewtablelayoutpanel _TableLayout
        {
            get { return this._oTableLayout; }
            set
            {
                // The given table is added to Panel2 and docked to the top, and the height is
                // recomputed from its children; the ControlAdded handler is attached in OnLoad to
                // whatever table _TableLayout returns at that moment.
                this._oTableLayout = value;
                this._oSplitBase.Panel2.Controls.Add(this._oTableLayout);
                this._oTableLayout.Parent = this._oSplitBase.Panel2;
                this._oTableLayout.Margin = new Padding(0);
                this._oTableLayout.Dock = DockStyle.Top;
                this._RecalcularMedidas();
            }
        }

        /// <summary>
        /// Estilo del borde del control.
        /// </summary>
        [Bindable(false),
        Category("Varios EW"),
        DisplayName("Estilo del borde"),
        DefaultValue(typeof(BorderStyle), "None"),
        Description("Estilo del borde"),
        Localizable(false),
        Browsable(true)]
        public BorderStyle _BorderStyle
        {
            // When this is anything but None, Evento_ewPanelColapsable_Resize adds 2 pixels before
            // comparing against the minimum height.
            get { return this.BorderStyle; }
            set
            {
                this.BorderStyle = value;
            }
        }

        [Bindable(false),
        Category("Varios_Apariencia"),
        DisplayName("Color fondo título"),
        DefaultValue(typeof(Color), "ControlLight"),
        Description("Color de fondo del título"),
        Localizable(false),
        Browsable(true)]
        public Color _ColorFondoTitulo
        {
            get
            {
                // Assigned to _oPanelTitulo.BackColor by _AplicarEstilo while _AplicarEstilos is
                // true.
                return _eColorFondoTitulo;
            }
            set
            {
                this._eColorFondoTitulo = value;
                this._AplicarEstilo();
            }
        }
        Color _eColorFondoTitulo = SystemColors.ControlLight;
        Color _eDefaultColorFondoTitulo = SystemColors.ControlLight;

        [Bindable(false),
        Category("Varios_Apariencia"),
        DisplayName("Color fondo del control"),
        DefaultValue(typeof(Color), "Control"),
        Description("Color de fondo del control"),
        Localizable(false),
        Browsable(true)]
        public Color _ColorFondo
        {
            get
            {
                // _AplicarEstilo uses this as background when Enabled is true and
                // _ColorFondoDisabled otherwise; the choice is made each time _AplicarEstilo runs.
                return _eColorFondo;
            }
            set
            {
                this._eColorFondo = value;
                this._AplicarEstilo();
            }
        }
        Color _eColorFondo = SystemColors.Control;
        Color _eDefaultColorFondo = SystemColors.Control;

        [Bindable(false),
        Category("Varios_Apariencia"),
        DisplayName("Color fondo deshabilitado del control"),
        DefaultValue(typeof(Color), "ControlLight"),
        Description("Color de fondo del control deshabilitado"),
        Localizable(false),
        Browsable(true)]
        public Color _ColorFondoDisabled
        {
            get
            {
                return _eColorFondoDisabled;
            }
            set
            {
                this._eColorFondoDisabled = value;
                this._AplicarEstilo();
            }
        }
        Color _eColorFondoDisabled = SystemColors.ControlLight;
        Color _eDefaultColorFondoDisabled = SystemColors.ControlLight;

        [Category("Varios_Apariencia"), DefaultValue(true)]
        [Description("Aplicar estilo visual a los paneles colapsables.")]
        [DisplayName("Aplicar estilo")]
        public bool _AplicarEstilos
        {
            // When false, _AplicarEstilo ignores all stored colors, uses fixed system colors,
            // hides the title line and resets inner text colors to ControlText.
            get { return this._bAplicarEstilosPanelColapsable; }
            set
            {
                this._bAplicarEstilosPanelColapsable = value;
                this._AplicarEstilo();
            }
        }
        private bool _bAplicarEstilosPanelColapsable = true;
        private bool _bDefaultAplicarEstilosPanelColapsable = true;

        [Category("Varios_Apariencia"), DefaultValue(false)]
        [Description("Mostrar línea base en el título.")]
        [DisplayName("Mostrar línea título")]
        public bool _MostrarLineaTitulo
        {
            // Only takes effect while _AplicarEstilos is true; otherwise the line stays hidden.
            get { return this._bMostrarLineaTitulo; }
            set
            {
                this._bMostrarLineaTitulo = value;
                this._AplicarEstilo();
            }
        }
        private bool _bMostrarLineaTitulo;
        private bool _bDefaultMostrarLineaTitulo = false;

        /// <summary>
        /// Establece si el panel está contraído.
        /// </summary>
        [Bindable(false),
        Category("Varios EW"),
        DisplayName("Empezar Contraído"),
        Description("Determina o establece si el panel está contraído."),
        DefaultValue(false),
        Localizable(false),
        Browsable(true)]
        public Boolean _ColapsarPanel
        {
            // Unlike a click, assigning this changes neither Height, the icon image nor the
            // tooltip; CtrlMethod_Click later reads Panel2Collapsed to decide which way to toggle.
            get { return this._oSplitBase.Panel2Collapsed; }
            set
            {
                this._oSplitBase.Panel2Collapsed = value;
            }
        }

        /// <summary>
        /// Establece si el panel es colapsible.
        /// </summary>
        [Bindable(false),
        Category("Varios EW"),
        DisplayName("Colapsoble"),
        Description("Determina o establece si el panel se puede colapsar."),
        DefaultValue(true),
        Localizable(false),
        Browsable(true)]
        public Boolean _Colapsible
        {
            // Only hides the icon; double-clicking the title still toggles the body, and
            // _oPanelTitulo_Resize then stretches the line to the control's width instead.
            get { return this._oPictureBoxColapsar.Visible; }
            set
            {
                this._oPictureBoxColapsar.Visible = value;
            }
        }

        /// <summary>
        /// Establece si el panel donde se localizan los contorles usa scroll.
        /// </summary>
        [Bindable(false),
        Category("Varios EW"),
        DisplayName("Scroll"),
        Description("Determina o establece si el panel debe usar scroll."),
        DefaultValue(false),
        Localizable(false),
        Browsable(true)]
        public Boolean _AutoScroll
        {
            // At runtime Evento_ewPanelColapsable_Resize overwrites this value on every resize.
            get { return this._oSplitBase.Panel2.AutoScroll; }
            set
            {
                this._oSplitBase.Panel2.AutoScroll = value;
            }
        }

        /// <summary>
        /// -1 means not yet captured; CtrlMethod_Click stores the table height on the first toggle
        /// and reuses it for every later expansion.
        /// </summary>
        private int _nAlturaPanel2 = -1;
        /// <summary>
        /// Keys match Panel2Collapsed.ToString(), so the current collapse state selects its icon
        /// directly.
        /// </summary>
        ImageList _oListaImgsUpDown = new ImageList();
        /// <summary>
        /// Title height captured once in the constructor and used by _CalcularMedidaMínimaControl.
        /// </summary>
        private int _nAlturaPanel1;

        /// <summary>
        /// True only while _CargarEstilo runs, so the property setters it calls do not apply styles
        /// one by one.
        /// </summary>
        private bool _bCargandoEstilo;

        private bool _lModoCheckBox;

        #region Funciones
        [Bindable(false),
        Category("Varios EW"),
        Description("Determina la medida del control. Mejor que Height ya que no se ve alterada por donde esta "),
        DefaultValue(-1),
        Browsable(false)]
        public int _MinHeight
        {
            get
            {
                // With _nMinHeight at its initial -1, the getter returns the current Height;
                // values assigned through the setter are discarded.
                if (this._nMinHeight > 0)
                    return this._nMinHeight;

                return this.Height;
            }
            set { }
        }
        private int _nMinHeight = -1;

        protected void Lanzar_Evento_Panel_Colapsado()
        {
            if (_Evento_Resize_Control != null)
            {
                // EventArgs is passed as null, so subscribers must not read members of e.
                _Evento_Resize_Control(this, null);
            }
        }

        /// <summary>
        /// Constructor del control.
        /// </summary>
        public ewPanelColapsable()
        {
            // Child controls must exist before _CargarEstilo assigns their colors, so
            // InitializeComponent runs first.
            this.InitializeComponent();

            this._CargarEstilo();

            // ImageList key lookup ignores case, so the "True"/"False" produced by bool.ToString()
            // find these entries; the "false" image is shown while the body is expanded.
            _oListaImgsUpDown.Images.Add("false", Resources.collapse_16);
            _oListaImgsUpDown.Images.Add("true", Resources.expand_16);

            // Starts with the expanded-state icon, matching the designer's non-collapsed Panel2.
            this._oPictureBoxColapsar.Image = this._oListaImgsUpDown.Images["false"];

            // Taken after InitializeComponent, so it reflects the designer's 30-pixel
            // SplitterDistance.
            this._nAlturaPanel1 = this._oSplitBase.Panel1.Height;

            // With no column or row styles left, the table treats its rows as auto-sized, so each
            // added control gets a row sized to its content.
            this._TableLayout.ColumnStyles.Clear();
            this._TableLayout.RowStyles.Clear();

            // _bCargandoEstilo is false again here, so this call applies the colors loaded by
            // _CargarEstilo.
            this._AplicarEstilo();
        }


        private void Evento_ewPanelColapsable_Resize(object sender, EventArgs e)
        {
            // The control is hidden while AutoScroll changes and shown again only if it was
            // visible on entry.
            bool bVisible = this.Visible;
            if (bVisible)
                this.Visible = false;

            int iAlturaBordesPanelColapsable = 0;

            if (this.BorderStyle != BorderStyle.None)
            {
                iAlturaBordesPanelColapsable += 2;
            }
            // Example: Height 60, BorderStyle FixedSingle, Panel1 30, table 33, zero margins gives
            // a minimum of 63; 60 + 2 = 62 < 63, so Panel2 scrolls.
            this._oSplitBase.Panel2.AutoScroll = (this.Height + iAlturaBordesPanelColapsable) < this._CalcularMedidaMínimaControl();
            if (bVisible)
                this.Visible = true;
            this.Lanzar_Evento_Panel_Colapsado();
        }

        private void Evento_TableLayout_ControlAdded(object sender, ControlEventArgs e)
        {
            // Controls.Add appends, so the last control in the collection is the one just added;
            // it fills its table cell.
            _oTableLayout.Controls[_oTableLayout.Controls.Count - 1].Dock = DockStyle.Fill;

            if (e.Control is ewpanel || e.Control is ewtablelayoutpanel)
            {
                // dynamic lets one block set AutoSize and AutoSizeMode on both types, so nested
                // panels grow and shrink with their content and report a usable PreferredSize to
                // _RecalcularMedidas.
                dynamic temp = e.Control;
                temp.AutoSize = true;
                temp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            }

            _oTableLayout.Controls[_oTableLayout.Controls.Count - 1].Parent = _TableLayout;
            // Each addition resizes the whole control to fit every row added so far.
            _RecalcularMedidas();
        }

        private void _RecalcularMedidas()
        {
            // Finds the lowest bottom edge among the table's children and sizes the table, then
            // the control, to it.
            int iAlturaPanel2 = 0;
            int iPosActual = 0;

            foreach (Control objControl in _oTableLayout.Controls)
            {
                int iPosControl = 0;

                // Example: a child at Y 0 with PreferredSize height 25 and margins 3 and 3 ends at
                // 31; a child at Y 31 with PreferredSize height 0, Height 20 and margins 3 and 3
                // ends at 31 + 20 + 6 = 57 plus the table margins.
                if (objControl.PreferredSize.Height != 0)
                    iPosControl = objControl.Location.Y + objControl.PreferredSize.Height + objControl.Margin.Top + objControl.Margin.Bottom;
                else
                    iPosControl = objControl.Location.Y + objControl.Height + _oTableLayout.Margin.Top + _oTableLayout.Margin.Bottom + objControl.Margin.Top + objControl.Margin.Bottom;

                // Keeps the largest bottom edge, so child order in the collection does not matter.
                if (iPosActual < iPosControl)
                    iPosActual = iPosControl;
            }

            // With the example above and zero Panel2 margins the table becomes 57 high.
            this._oTableLayout.Height = _oSplitBase.Panel2.Margin.Top + iPosActual + _oSplitBase.Panel2.Margin.Bottom;

            // Setting Height raises Resize, which recomputes AutoScroll; continuing the example
            // with Panel1 30 and zero margins, Height becomes 87.
            this.Height = _CalcularMedidaMínimaControl();
        }

        private int _CalcularMedidaMínimaControl()
        {
            // Title height plus table height plus split container and Panel2 margins; the 1-pixel
            // splitter and any border are not included.
            return (_oSplitBase.Margin.Top + _oSplitBase.Panel2.Margin.Top + this._nAlturaPanel1 + this._oTableLayout.Height + _oSplitBase.Margin.Bottom + _oSplitBase.Panel2.Margin.Bottom);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The tooltip text is built from the title at load time and changes again only when
            // the panel is toggled.
            toolTipPanelColapsible.SetToolTip(this._oPictureBoxColapsar, "Ocultar " + this.lblTitulo.Text.ToLower());

            // At runtime only; controls added to the table before OnLoad do not pass through
            // Evento_TableLayout_ControlAdded.
            if (!DesignMode)
            {
                this._TableLayout.ControlAdded += new ControlEventHandler(this.Evento_TableLayout_ControlAdded);
                this.Resize += new EventHandler(this.Evento_ewPanelColapsable_Resize);
            }
        }

        private void Evento_oPanelTitulo_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the title and clicking the icon share the same toggle.
            CtrlMethod_Click();
        }

        private void Evento_btColapsar_Click(object sender, EventArgs e)
        {
            CtrlMethod_Click();
        }

        private void CtrlMethod_Click()
        {
            // Captured once, so a body that changes height after the first toggle still expands to
            // the first remembered height.
            if (this._nAlturaPanel2 == -1)
            {
                this._nAlturaPanel2 = this._oTableLayout.Height;
            }

            if (!this._oSplitBase.Panel2Collapsed)
            {
                // 31 is the designer's 30-pixel SplitterDistance plus the 1-pixel SplitterWidth,
                // leaving only the title visible.
                this.Height = 31;
                toolTipPanelColapsible.SetToolTip(this._oPictureBoxColapsar, "Mostrar " + this.lblTitulo.Text.ToLower());

                // While collapsed, every size change of the parent calls _Redimensionado; the
                // handler is removed on expansion.
                if (this.Parent != null)
                    this.Parent.SizeChanged += new EventHandler(ewPanelColapsable_SizeChanged);
            }
            else
            {
                // Example: with a remembered body height of 57, expanding sets Height to 88.
                this.Height = 31 + this._nAlturaPanel2;
                toolTipPanelColapsible.SetToolTip(this._oPictureBoxColapsar, "Ocultar " + this.lblTitulo.Text.ToLower());

                if (this.Parent != null)
                    this.Parent.SizeChanged -= new EventHandler(ewPanelColapsable_SizeChanged);
            }

            // The Height assignments above raise Resize before the collapsed state flips.
            this._oSplitBase.Panel2Collapsed = !this._oSplitBase.Panel2Collapsed;

            // After collapsing, Panel2Collapsed is true, so the "true" entry (the expand icon) is
            // shown.
            this._oPictureBoxColapsar.Image = this._oListaImgsUpDown.Images[this._oSplitBase.Panel2Collapsed.ToString()];
        }

        void ewPanelColapsable_SizeChanged(object sender, EventArgs e)
        {
            // Calls _Redimensionado only when the event has a sender.
            if(sender!=null)
                this._Redimensionado();
        }

        public void _Redimensionado()
        {
            // The original Dock value is restored, so the net Dock setting never changes; with the
            // designer's Fill both assignments set the same value.
            DockStyle eDockState = this._oSplitBase.Dock;
            
            this._oSplitBase.Dock=DockStyle.Fill;
            this._oSplitBase.Dock = eDockState;
        }

        /// <summary>
        /// Funcion que aplica el color seteado a los controles que existen dentro del panel colapsable
        /// </summary>
        public void _AplicarEstilo()
        {
            // Returns without acting at design time and while _CargarEstilo is loading, so in
            // those cases the setters only store their values.
            if (EW_GLOBAL._EsEjecutable && this._bCargandoEstilo == false)
            {
                //Si hemos desactivado los estilos de los paneles colapsables, se usaran como si no existieran.
                if (this._AplicarEstilos == false)
                {
                    // Fixed system colors are used whatever the stored color fields hold.
                    this.BackColor = SystemColors.ControlLight;
                    this.lblTitulo.ForeColor = SystemColors.ControlText;
                    this.ewCheckTitulo.ForeColor = SystemColors.ControlText;
                    this._oPanelTitulo.BackColor = SystemColors.ControlLight;
                    ewLine1.Visible = false;
                }
                else
                {
                    // Enabled is read at the time of the call, so the background reflects the
                    // state when styles were last applied.
                    if (this.Enabled == true)
                        this.BackColor = this._ColorFondo;
                    else
                        this.BackColor = this._ColorFondoDisabled;

                    // The title label and checkbox have their own style handling switched off
                    // before the title color is assigned to them.
                    this.lblTitulo._PropiedadesDeEstilos._AplicarEstilos = false;
                    this.lblTitulo.ForeColor = this._ColorTextoTitulo;

                    this.ewCheckTitulo._PropiedadesDeEstilos._AplicarEstilos = false;
                    this.ewCheckTitulo.ForeColor = this._ColorTextoTitulo;

                    this._oPanelTitulo.BackColor = this._ColorFondoTitulo;
                    ewLine1.Visible = _MostrarLineaTitulo;
                }

                // Convert.ToBoolean returns false for a null object and throws FormatException for
                // text other than true or false; when true, both title fonts keep family, size and
                // unit but lose bold.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
                {
                    lblTitulo.Font = new Font(lblTitulo.Font.FontFamily, lblTitulo.Font.Size, FontStyle.Regular, lblTitulo.Font.Unit);
                    ewCheckTitulo.Font = new Font(ewCheckTitulo.Font.FontFamily, ewCheckTitulo.Font.Size, FontStyle.Regular, ewCheckTitulo.Font.Unit);
                }


                //Se aplica el color correspondiente a los controles de dentro del panel.
                this._AplicarColorControles(this);
            }
        }

        /// <summary>
        /// Resets all properties to their default values
        /// </summary>
        public void _ResetAllProperties()
        {
            // Each assignment goes through its setter, so _AplicarEstilo runs once per line and
            // the last run sees every default.
            this._ColorTextoTitulo = this._eDefaultColorTextoTitulo;
            this._ColorTextoControl = this._eDefaultColorTextoControl;
            this._ColorFondoTitulo = this._eDefaultColorFondoTitulo;
            this._ColorFondo = this._eDefaultColorFondo;
            this._ColorFondoDisabled = this._eDefaultColorFondoDisabled;
            this._AplicarEstilos = this._bDefaultAplicarEstilosPanelColapsable;
            this._MostrarLineaTitulo = this._bDefaultMostrarLineaTitulo;
        }

        /// <summary>
        /// Funcion que aplica recursivamente el color a los componentes dentro del panel
        /// </summary>
        /// <param name="toControl"></param>
        public void _AplicarColorControles(Control toControl)
        {
            // Depth-first: a control's children are recolored before the control itself, starting
            // from this control, so the title panel is also visited.
            foreach (Control oControl in toControl.Controls)
            {
                //Si el control contiene otros controles los buscamos recursivamente
                if (oControl.Controls.Count > 0)
                {
                    this._AplicarColorControles(oControl);
                }
                
                //Si el control es un ewlabel
                if (oControl as ewlabel != null && !oControl.Equals(lblTitulo))
                {
                    // With styles on, both ForeColor and the control's own _ColorFuente are set.
                    if (this._AplicarEstilos == true)
                    {
                        //Ademas del Forecolor, tambien actualizamos el objeto _PropiedadesDeEstilos._ColorFuente
                        oControl.ForeColor = _ColorTextoControl;
                        ((ewlabel)oControl)._PropiedadesDeEstilos._ColorFuente = this._ColorTextoControl;
                    }
                    else
                    {
                        // With styles off, only ForeColor is reset; _ColorFuente keeps its last
                        // value.
                        oControl.ForeColor = SystemColors.ControlText;
                    }
                }

                //Si el control es un ewcheckbox
                if (oControl as ewcheckbox != null)
                {
                    if (this._AplicarEstilos == true)
                    {
                        //Ademas del Forecolor, también actualizamos el objeto _PropiedadesDeEstilos._ColorFuente
                        oControl.ForeColor = _ColorTextoControl;
                        ((ewcheckbox)oControl)._PropiedadesDeEstilos._ColorFuente = this._ColorTextoControl;
                    }
                    else
                    {
                        oControl.ForeColor = SystemColors.ControlText;
                    }
                }

                //Si el control es un ewradiobutton
                if (oControl as ewradiobutton != null)
                {
                    if (this._AplicarEstilos == true)
                    {
                        //Ademas del Forecolor, también actualizamos el objeto _PropiedadesDeEstilos._ColorFuente
                        oControl.ForeColor = _ColorTextoControl;
                        ((ewradiobutton)oControl)._PropiedadesDeEstilos._ColorFuente = this._ColorTextoControl;
                    }
                    else
                    {
                        oControl.ForeColor = SystemColors.ControlText;
                    }
                }
            }
        }

        /// <summary>
        /// Funció que establece els colors  del panelcolapsable a partir del fitxer XML
        /// </summary>
        public void _CargarEstilo()
        {
            // At design time nothing is loaded and the designer's values stay.
            if (!EW_GLOBAL._EsEjecutable)
                return;

            //Indiquem que el procés actual és la càrrega del estil predefint del panel colapsable.
            this._bCargandoEstilo = true;

            //Assignem els valors per defecte al panel perque són els que es mostraràn en cas de no existeixi el fitxer de disseny.
            this.BackColor = this._ColorFondo;
            // Without an XML configuration these field values are the ones shown.
            this.lblTitulo.ForeColor = this._ColorTextoTitulo;
            this.ewCheckTitulo.ForeColor = this._ColorTextoTitulo;
            this._oPanelTitulo.BackColor = this._ColorFondoTitulo;

            //Obtenim el node XML 'AparienceConfig' del objecte.
            XmlNode oXMLAparenceConfig = FUNCIONESESTILOS._Get_Aparence_Config(this, "brinoria.objetos.UserControls.ewPanelColapsable");

            //Guardem el valor actual de la propietat "_AplicarEstilos" per restaurar-lo al final.
            bool bBorradorAplicarEstilos = this._AplicarEstilos;

            //Desactivem la propietat "_AplicarEstilos" para asignar los valores XML, asi no se usan los estilo visuales que se ondique para los controles labels.
            this._AplicarEstilos = false;

            // With no configuration node, only the defaults above apply before _AplicarEstilos is
            // restored.
            if (oXMLAparenceConfig != null)
            {
                //Per cada node fill d'apareixement, comprovar si la propietat existeix a panelcolapsable i llavors establir el valor.
                foreach (XmlElement oXMLNodoPropiedad in oXMLAparenceConfig)
                {
                    //Al tractar-se d'un panel és possible que el node no correspongui a una propietat d'aquest i
                    //no cal tenir el compte. Per això comprovarem si existeix la propietat en la classe panelcolapsable
                    if (this.GetType().GetProperty(oXMLNodoPropiedad.Name) != null)
                    {
                        // A node is used only when its name is a property of this class and also
                        // one of the cases below; other nodes are ignored.
                        Color eColorObtenido;

                        switch (oXMLNodoPropiedad.Name)
                        {
                            case "_AplicarEstilos":
                                // Stored in the saved variable rather than the property, so it
                                // takes effect in the final assignment after the loop, which also
                                // runs _AplicarEstilo once with all loaded values.
                                bBorradorAplicarEstilos = System.Convert.ToBoolean(oXMLNodoPropiedad.InnerText);
                                break;
                            case "_ColorFondo":
                                // The color setters call _AplicarEstilo, which returns at once
                                // here because _bCargandoEstilo is true.
                                eColorObtenido = FUNCTIONS.Name_To_Color(oXMLNodoPropiedad.InnerText);
                                this._ColorFondo = eColorObtenido;
                                break;
                            case "_ColorFondoDisabled":
                                eColorObtenido = FUNCTIONS.Name_To_Color(oXMLNodoPropiedad.InnerText);
                                this._ColorFondoDisabled = eColorObtenido;
                                break;
                            case "_ColorTextoTitulo":
                                eColorObtenido = FUNCTIONS.Name_To_Color(oXMLNodoPropiedad.InnerText);
                                this._ColorTextoTitulo = eColorObtenido;
                                break;
                            case "_ColorTextoControl":
                                eColorObtenido = FUNCTIONS.Name_To_Color(oXMLNodoPropiedad.InnerText);
                                this._ColorTextoControl = eColorObtenido;
                                break;
                            case "_ColorFondoTitulo":
                                eColorObtenido = FUNCTIONS.Name_To_Color(oXMLNodoPropiedad.InnerText);
                                this._ColorFondoTitulo = eColorObtenido;
                                break;
                            case "_MostrarLineaTitulo":
                                // Convert.ToBoolean on text accepts only true or false ignoring
                                // case and surrounding spaces; other text throws FormatException.
                                this._MostrarLineaTitulo = System.Convert.ToBoolean(oXMLNodoPropiedad.InnerText);
                                break;
                        }
                    }
                }
            }

            //Con el proces de carga del estil predefinit ya acabado, podem desactivar el flag que indica que hi ha un procès de càrrega del estil.
            this._bCargandoEstilo = false;
            //Una vez realizado el proceso de asignación de valores XML, activamos la propiedad "_AplicarEstilos" de nuevo, así se aplicaran los estilos a los controles labels
            this._AplicarEstilos = bBorradorAplicarEstilos;
        }

        /// <summary>
        /// Runs on every layout of the title panel and stretches the line from the end of the
        /// visible title control to 10 pixels before the icon.
        /// </summary>
        private void _oPanelTitulo_Resize(object sender, EventArgs e)
        {
            int iInicio;

            if (this.ewCheckTitulo.Visible)
            {
                iInicio = ewCheckTitulo.Left + ewCheckTitulo.Width;
            }
            else
            {
                // Example with the designer values: label left 5 and width 44 put the line start
                // at 49.
                iInicio = lblTitulo.Left + lblTitulo.Width;
            }

            int iLongitud;

            if (_oPictureBoxColapsar.Visible)
            {
                // Continuing the example: icon left 277 gives a length of 277 - 49 - 10 = 218.
                iLongitud = _oPictureBoxColapsar.Left - iInicio - 10;
            }
            else
            {
                // Without the icon, the width of the whole control is used as the right edge.
                iLongitud = this.Width - iInicio - 10;
            }

            ewLine1.Left = iInicio;
            ewLine1.Width = iLongitud;


        }
        #endregion

    }
}
