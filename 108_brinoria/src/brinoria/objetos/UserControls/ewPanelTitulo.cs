/*
 * A titled panel: a header strip holds a bold title label and an optional line, and sits above a
 * fill-docked content panel that the designer exposes for dropping child controls. _CargarEstilo
 * fills the colour properties from the appearance configuration node, and _AplicarEstilo then
 * pushes them onto the header, the content panel and, recursively, every contained label, checkbox
 * and radio button. Each colour setter reapplies the style, so _CargarEstilo raises a loading flag
 * that turns those calls into no-ops, and the constructor applies the style once at the end.
 * Resize handlers keep the header as wide as the control and stretch the title line to its right
 * edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using brinoria.@global;
using brinoria.functions;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    ///     Control de panel con título
    /// </summary>
    [Designer(typeof(UserControlDesignerPanelTitulo))]
    public class ewPanelTitulo : UserControl
    {
        #region Fields - Diseño

        /// <summary>
        /// Set by the first Dispose call, so any later call returns at once instead of disposing
        /// the inner panel and the components again.
        /// </summary>
        private bool disposed;
        private System.ComponentModel.IContainer components;
        private ewpanel ewpanelSuperior;
        private ewlabel lblTitulo;
        private ewpanel _oPanel;
        private ewLine ewLine1;

        #endregion

        #region Properties - Varios EW

        /// <summary>
        /// Content serialization makes the designer write out the controls placed inside the inner
        /// panel.
        /// </summary>
        [Category("Varios EW")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ewpanel _Panel
        {
            get
            {
                return this._oPanel;
            }
            // Assigning a panel adds it to this control, reparents it, and docks it to fill with
            // no margin.
            set
            {
                this._oPanel = value;
                this.Controls.Add(this._oPanel);
                this._oPanel.Parent = this;
                this._oPanel.Margin = new System.Windows.Forms.Padding(0);
                this._oPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }


        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Título")]
        [DefaultValue("Título")]
        [Description("Texto que actuará como título del control")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Titulo
        {
            get
            {
                return this.lblTitulo.Text;
            }
            // The label text is always set, but the title line is only repositioned for a non-null
            // title.
            set
            {
                this.lblTitulo.Text = value;
                if (value != null)
                {
                    this.ResizeLineaTitulo();
                }
            }
        }
        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Estilo del borde")]
        [DefaultValue(BorderStyle.None)]
        [Description("Estilo del borde")]
        [Localizable(false)]
        [Browsable(true)]
        public BorderStyle _BorderStyle
        {
            get
            {
                return BorderStyle;
            }
            // Forwards to the inherited UserControl.BorderStyle so that it can be listed under the
            // custom category.
            set
            {
                BorderStyle = value;
            }
        }
        #endregion

        #region Properties - Varios_Apariencia

        /// <summary>
        /// Each _eDefault* field keeps its initial value and is only read by _ResetAllProperties.
        /// </summary>
        Color _eColorTextoControl = SystemColors.ControlText;
        Color _eDefaultColorTextoControl = SystemColors.ControlText;
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "ControlText")]
        [DisplayName("Color texto control")]
        [Description("Color del texto del control")]
        [Localizable(false)]
        [Browsable(true)]
        public System.Drawing.Color _ColorTextoControl
        {
            get
            {
                return this._eColorTextoControl;
            }
            // Every colour setter stores the value and calls _AplicarEstilo, which does nothing
            // while _bCargandoEstilo is set or when the executable check in it fails.
            set
            {
                this._eColorTextoControl = value;
                this._AplicarEstilo();
            }
        }
        /// <summary>
        /// True only inside _CargarEstilo. It turns the _AplicarEstilo calls made by property
        /// setters into no-ops, so loading a set of values does not restyle the control once per
        /// value.
        /// </summary>
        private bool _bCargandoEstilo;

        Color _eColorTextoTitulo = SystemColors.ControlText;
        Color _eDefaultColorTextoTitulo = SystemColors.ControlText;
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "ControlText")]
        [DisplayName("Color texto título")]
        [Description("Color del texto del título")]
        [Localizable(false)]
        [Browsable(true)]
        public System.Drawing.Color _ColorTextoTitulo
        {
            get
            {
                return this._eColorTextoTitulo;
            }
            set
            {
                this._eColorTextoTitulo = value;
                this._AplicarEstilo();
            }
        }
        Color _eColorFondoTitulo = SystemColors.ControlLight;
        Color _eDefaultColorFondoTitulo = SystemColors.ControlLight;
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DisplayName("Color fondo título")]
        [DefaultValue(typeof(Color), "ControlLight")]
        [Description("Color de fondo del título")]
        [Localizable(false)]
        [Browsable(true)]
        public System.Drawing.Color _ColorFondoTitulo
        {
            get
            {
                return this._eColorFondoTitulo;
            }
            set
            {
                _eColorFondoTitulo = value;
                this._AplicarEstilo();
            }
        }
        Color _eColorFondo = SystemColors.Control;
        Color _eDefaultColorFondo = SystemColors.Control;
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Control")]
        [DisplayName("Color fondo del control")]
        [Description("Color de fondo del control")]
        [Localizable(false)]
        [Browsable(true)]
        public System.Drawing.Color _ColorFondo
        {
            get
            {
                return this._eColorFondo;
            }
            set
            {
                this._eColorFondo = value;
                this._AplicarEstilo();
            }
        }

        bool _bAplicarEstilosPanelTitulo = true;
        bool _bDefaultAplicarEstilosPanelTitulo = true; // aplicar estilos es TRUE por defecto

        /// <summary>
        /// Propiedad Aplicar Estilo
        /// </summary>
        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilo visual a los paneles de título.")]
        [DisplayName("Aplicar estilo")]
        public bool _AplicarEstilos
        {
            get
            {
                return this._bAplicarEstilosPanelTitulo;
            }
            // The setter only stores the flag and does not reapply the style. Callers change it
            // and then call _AplicarEstilo, as the constructor does after _CargarEstilo.
            set
            {
                this._bAplicarEstilosPanelTitulo = value;
            }
        }

        bool _bMostrarLineaTitulo;
        bool _bDefaultMostrarLineaTitulo = false;
        /// <summary>
        ///     Propiedad para mostrar una línea debajo del título
        /// </summary>
        [Category("Varios_Apariencia")]
        [DefaultValue(false)]
        [Description("Mostrar línea base en el título.")]
        [DisplayName("Mostrar línea título")]
        public bool _MostrarLineaTitulo
        {
            get
            {
                return this._bMostrarLineaTitulo;
            }
            set
            {
                this._bMostrarLineaTitulo = value;
                this._AplicarEstilo();
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here. The child controls must exist before _CargarEstilo touches them, and
        /// _AplicarEstilo must run afterwards because the loading flag suppressed the setters' own
        /// calls.
        /// </summary>
        public ewPanelTitulo()
        {
            this.InitializeComponent();
            _CargarEstilo();
            _AplicarEstilo();
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Permite cargar el estilo del control en la apariente configurada
        /// </summary>
        public void _CargarEstilo()
        {
            _bCargandoEstilo = true;
            // These three lines paint with the current property values before any configuration is
            // read, and they take effect even where _AplicarEstilo would skip.
            this.BackColor = this._ColorFondo;
            this.lblTitulo.ForeColor = this._ColorTextoTitulo;
            this.ewpanelSuperior.BackColor = this._ColorFondoTitulo;

            // The configuration node is looked up under the ewPanelColapsable type and name, so
            // this panel shares that control's appearance settings.
            System.Xml.XmlNode vNodoApariencia = FUNCIONESESTILOS._Get_Aparence_Config(typeof(brinoria.objetos.UserControls.ewPanelColapsable), "brinoria.objetos.UserControls.ewPanelColapsable");

            bool vAplicarEstilo = this._AplicarEstilos;
            // The loaded _AplicarEstilos value is held in vAplicarEstilo and written back only
            // after the loop, so it is the last value set.
            this._AplicarEstilos = false; // forzamos que no se aplique el estilo cuando se cargue el estilo

            if (vNodoApariencia != null)
            {
                // Each child element names a property. Elements whose name is not a public
                // property of the runtime type, or not one of the six cases, are ignored. Flags
                // are read from the element text with Convert.ToBoolean (for example "true" or
                // "False"), and colours go through Name_To_Color.
                foreach (System.Xml.XmlElement vDatoApariencia in vNodoApariencia)
                {
                    if (this.GetType().GetProperty(vDatoApariencia.Name) != null)
                        switch (vDatoApariencia.Name)
                        {
                            case "_AplicarEstilos":
                                vAplicarEstilo = System.Convert.ToBoolean(vDatoApariencia.InnerText);
                                break;
                            case "_ColorFondo":
                                Color vColor = FUNCTIONS.Name_To_Color(vDatoApariencia.InnerText);
                                this._ColorFondo = vColor;
                                break;
                            case "_ColorTextoTitulo":
                                vColor = FUNCTIONS.Name_To_Color(vDatoApariencia.InnerText);
                                this._ColorTextoTitulo = vColor;
                                break;
                            case "_ColorFondoTitulo":
                                vColor = FUNCTIONS.Name_To_Color(vDatoApariencia.InnerText);
                                this._ColorFondoTitulo = vColor;
                                break;
                            case "_ColorTextoControl":
                                vColor = FUNCTIONS.Name_To_Color(vDatoApariencia.InnerText);
                                this._ColorTextoControl = vColor;
                                break;
                            case "_MostrarLineaTitulo":
                                this._MostrarLineaTitulo = System.Convert.ToBoolean(vDatoApariencia.InnerText);
                                break;
                        }
                }
            }
            // Loading ends here. Restoring the flag does not restyle the control; the caller's
            // next _AplicarEstilo does.
            this._bCargandoEstilo = false;
            this._AplicarEstilos = vAplicarEstilo;
        }
        /// <summary>
        ///     Aplica el estilo configurado al control y a los controles que contiene
        /// </summary>
        public void _AplicarEstilo()
        {
            if (EW_GLOBAL._EsEjecutable && !_bCargandoEstilo)
            {
                // With styles off, fixed system colours are used and the title line is hidden
                // whatever _MostrarLineaTitulo says.
                if (!this._AplicarEstilos)
                {
                    this.BackColor = SystemColors.ControlLight;
                    this.lblTitulo.ForeColor = SystemColors.ControlText;
                    this._oPanel.BackColor = SystemColors.ControlLight;
                    this.ewpanelSuperior.BackColor = SystemColors.ControlDark;
                    this.ewLine1.Visible = false;   
                }
                else
                {
                    this.BackColor = this._ColorFondo;
                    this._oPanel.BackColor = this._ColorFondo;
                    this.lblTitulo.ForeColor = this._ColorTextoTitulo;
                    this.ewpanelSuperior.BackColor = this._ColorFondoTitulo;
                    this.ewLine1.Visible = this._MostrarLineaTitulo;
                }

                // Under this global setting the title font keeps its family, size and unit but
                // loses the bold style set in InitializeComponent.
                if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
                {
                    lblTitulo.Font = new Font(lblTitulo.Font.FontFamily, lblTitulo.Font.Size, FontStyle.Regular, lblTitulo.Font.Unit);
                }
                // Contained labels, checkboxes and radio buttons are recoloured on every apply,
                // walking the whole control tree from this control down.
                this._AplicarColorControles(this);
            }
        }
        /// <summary>
        ///     Permite restaurar a los colores del DISEÑADOR
        /// </summary>
        public void _ResetAllProperties()
        {
            // Each colour setter reapplies the style, and _AplicarEstilos is only restored after
            // the colours. The applies triggered here therefore still see the previous flag, and
            // the _MostrarLineaTitulo setter, which runs last, is the one that applies with the
            // restored flag.
            this._ColorTextoTitulo = this._eDefaultColorTextoTitulo;
            this._ColorTextoControl = this._eDefaultColorTextoControl;
            this._ColorFondoTitulo = this._eDefaultColorFondoTitulo;
            this._ColorFondo = this._eDefaultColorFondo;
            this._AplicarEstilos = this._bDefaultAplicarEstilosPanelTitulo;
            this._MostrarLineaTitulo = this._bDefaultMostrarLineaTitulo;
        }
        /// <summary>
        ///     Permite aplicar el color a los controles contenidos dentro de los usercontrol dependiendo de si se aplica estilo o no
        /// </summary>
        public void _AplicarColorControles(Control toControl)
        {
            // Depth-first: each control's children are handled before the control itself.
            foreach (Control c in toControl.Controls)
            {
                if (c.Controls.Count > 0)
                    _AplicarColorControles(c);

                // The title label is skipped so that it keeps _ColorTextoTitulo. With styles on,
                // both ForeColor and the label's own style font colour are set. With styles off,
                // only ForeColor returns to ControlText and the stored style colour is left as it
                // was.
                if (c as ewlabel != null && !c.Equals(this.lblTitulo))
                {
                    if (this._AplicarEstilos)
                    {
                        c.ForeColor = this._ColorTextoControl;
                        ((ewlabel)c)._PropiedadesDeEstilos._ColorFuente = this._ColorTextoControl;
                    }
                    else
                    {
                        c.ForeColor = SystemColors.ControlText;
                    }
                }

                // Checkboxes follow the same rule as labels, with no exclusion.
                if (c as ewcheckbox != null)
                {
                    if (this._AplicarEstilos)
                    {
                        c.ForeColor = this._ColorTextoControl;
                        ((ewcheckbox)c)._PropiedadesDeEstilos._ColorFuente = this._ColorTextoControl;
                    }
                    else
                    {
                        c.ForeColor = SystemColors.ControlText;
                    }
                }
                // Radio buttons follow the same rule as labels and checkboxes.
                if (c as ewradiobutton != null)
                {
                    if (this._AplicarEstilos)
                    {
                        c.ForeColor = this._ColorTextoControl;
                        ((ewradiobutton)c)._PropiedadesDeEstilos._ColorFuente = this._ColorTextoControl;
                    }
                    else
                    {
                        c.ForeColor = SystemColors.ControlText;
                    }
                }              
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Keeps the header strip as wide as the control while keeping its height. The header's own
        /// Resize then moves the title line.
        /// </summary>
        private void ewPanelTitulo_Resize(object sender, EventArgs e)
        {
            ewpanelSuperior.Size = new System.Drawing.Size(this.Size.Width, ewpanelSuperior.Size.Height);
        }
        #endregion

        #region Privates
        /// <summary>
        /// Ajustar la línea del título
        /// </summary>
        private void ResizeLineaTitulo()
        {
            // The line starts right after the label and ends 10 px before the control's right
            // edge. For example, a label at Left 4 with Width 45 on a 304 px control gives a line
            // at Left 49 with Width 304 - 49 - 10 = 245.
            int lineaEnIzquierdaX = lblTitulo.Left + lblTitulo.Width;
            int lineaAncho = this.Width - lineaEnIzquierdaX - 10; // margen
            ewLine1.Left = lineaEnIzquierdaX;
            ewLine1.Width = lineaAncho;
        }

        #endregion

        /// <summary>
        /// Fires whenever the header is resized, including by the control's Resize handler, so the
        /// title line tracks width changes.
        /// </summary>
        private void ewpanelSuperior_Resize(object sender, EventArgs e)
        {
            this.ResizeLineaTitulo();
        }

        #region Diseño

        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                if (_oPanel != null)
                    _oPanel.Dispose();
                if (components != null)
                    components.Dispose();
            }
            disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header is added before the content panel, so it sits in front of it in z-order and
        /// covers the top of the fill-docked panel. It is placed at (-1,-1) and is 306 px wide on a
        /// 304 px control. The title label's own style application is turned off so that this
        /// control sets its colours.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanelSuperior = new ewpanel();
            this.ewLine1 = new ewLine();
            this.lblTitulo = new ewlabel();
            this._oPanel = new ewpanel();
            this.ewpanelSuperior.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelSuperior
            // 
            this.ewpanelSuperior.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewpanelSuperior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelSuperior.Controls.Add(this.ewLine1);
            this.ewpanelSuperior.Controls.Add(this.lblTitulo);
            this.ewpanelSuperior.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelSuperior.Location = new System.Drawing.Point(-1, -1);
            this.ewpanelSuperior.Margin = new System.Windows.Forms.Padding(4);
            this.ewpanelSuperior.Name = "ewpanelSuperior";
            this.ewpanelSuperior.Size = new System.Drawing.Size(306, 26);
            this.ewpanelSuperior.TabIndex = 0;
            this.ewpanelSuperior.Resize += new System.EventHandler(this.ewpanelSuperior_Resize);
            // 
            // ewLine1
            // 
            this.ewLine1.BackColor = System.Drawing.Color.Gainsboro;
            this.ewLine1.Location = new System.Drawing.Point(53, 13);
            this.ewLine1.Name = "ewLine1";
            this.ewLine1.Size = new System.Drawing.Size(239, 1);
            this.ewLine1.TabIndex = 5;
            this.ewLine1.Visible = false;
            // 
            // lblTitulo
            // 
            this.lblTitulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(4, 5);
            this.lblTitulo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(45, 17);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Título";
            // 
            // _oPanel
            // 
            this._oPanel.AllowDrop = true;
            this._oPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._oPanel.Location = new System.Drawing.Point(0, 0);
            this._oPanel.Margin = new System.Windows.Forms.Padding(4);
            this._oPanel.Name = "_oPanel";
            this._oPanel.Size = new System.Drawing.Size(304, 188);
            this._oPanel.TabIndex = 1;
            // 
            // ewPanelTitulo
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanelSuperior);
            this.Controls.Add(this._oPanel);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ewPanelTitulo";
            this.Size = new System.Drawing.Size(304, 188);
            this.Resize += new System.EventHandler(this.ewPanelTitulo_Resize);
            this.ewpanelSuperior.ResumeLayout(false);
            this.ewpanelSuperior.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
    #region Usercontrol de Diseño

    /// <summary>
    ///     Usercontrol usado con subcontrol para permitir añadir controles en otros tipos por herencia
    /// </summary>
    public class UserControlDesignerPanelTitulo : ParentControlDesigner
    {
        #region Overrides

        /// <summary>
        /// Runs when the designer attaches. For an ewPanelTitulo it turns the inner _Panel into a
        /// nested design surface named "_Panel", so controls can be dropped into it on hosting or
        /// derived forms.
        /// </summary>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            if (Control as ewPanelTitulo != null)
                EnableDesignMode(((ewPanelTitulo)Control)._Panel, "_Panel");
        }

        #endregion
    }

    #endregion
}
