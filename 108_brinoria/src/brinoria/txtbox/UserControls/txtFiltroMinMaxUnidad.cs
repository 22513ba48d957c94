using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.txtbox.Clases;


namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Filtro multivalor (desde - hasta)
    /// </summary>
    public class txtFiltroMinMaxUnidad : ewFiltro
    {
        /// <summary>
        /// Read once for each instance from the global variable "wl_sage50"; Convert.ToBoolean
        /// yields false for a null value. In this class it only decides whether the title in the
        /// Graficos layout is drawn regular or bold.
        /// </summary>
        bool _lSage50 = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50"));

        public bool _ValidarValorHasta
        {
            get { return validarValorHasta; }
            set { validarValorHasta = value; }
        }

        /// <summary>
        /// Dirty flags. The ValueChanged handlers set them, and the LostFocus handlers read them
        /// and then clear them, so leaving a box that was not edited changes nothing.
        /// </summary>
        bool llDesdeChanged;
        bool llHastaChanged;
        bool validarValorHasta = true;

        /// <summary>
        /// Container created in InitializeComponent; it owns toolTip1 and is disposed in Dispose.
        /// The tooltips this class actually shows go through _oToolTip instead.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Caja de texto Desde
        /// </summary>
        brinoria.objetos.txtUnidades _poFiltroDesde { get; set; }
        /// <summary>
        /// Start-of-range box, stored in a private auto-property and exposed as virtual, so a
        /// subclass may override the accessor. OnLoad and _Modificar_Estilo_Visual dereference it
        /// without a null check, so it must be assigned before either runs.
        /// </summary>
        public virtual brinoria.objetos.txtUnidades _oFiltroDesde
        {
            get
            {
                return _poFiltroDesde;
            }
            set
            {
                _poFiltroDesde = value;
            }
        }

        /// <summary>
        /// Caja de texto Hasta
        /// </summary>
        brinoria.objetos.txtUnidades _poFiltroHasta { get; set; }
        /// <summary>
        /// End-of-range box, following the same pattern. In the Graficos layout without an
        /// interval, it is the only box shown and holds a single value.
        /// </summary>
        public virtual brinoria.objetos.txtUnidades _oFiltroHasta
        {
            get
            {
                return _poFiltroHasta;
            }
            set
            {
                _poFiltroHasta = value;
            }
        }

        Color loColorBack;

        /// <summary>
        /// Constructor
        /// </summary>
        public txtFiltroMinMaxUnidad()
        {
            // Parameterless constructor, which runs the base parameterless constructor. A call
            // with no arguments binds here rather than to the overload below, because C# prefers
            // the candidate that needs no default argument.
            _Init();
        }

        /// <summary>
        /// Passes the editing flag to the base constructor; both constructors then share _Init.
        /// </summary>
        public txtFiltroMinMaxUnidad(bool tlEditando = false) : base(tlEditando)
        { 
            _Init();
        }

        private void _Init()
        {
            // The designer setup runs before any caption or property is assigned, so the values
            // set below are not overwritten by it.
            InitializeComponent();

            ewlabelTitulo.Name = "ewlabelTitulo";
            ewlabelDesde.Name = "ewlabelDesde";
            ewlabelHasta.Name = "ewlabelHasta";

            // Uses the runtime type, so an instance of a subclass gets the subclass name rather
            // than "txtFiltroMinMaxUnidad".
            _Descripcion = this.GetType().Name;
            // Copies the title as it is at construction time; the layout modes read _TituloFiltro
            // again for ewlabelTitulo.
            ewRecuadro1.Text = _TituloFiltro;

            ewchkboxTodos.Text = "Todos";
            ewchkboxTodos.AutoSize = true;
            // Starts checked, meaning no restriction. Its CheckedChanged handler is not subscribed
            // until OnLoad, so no reset runs during construction.
            ewchkboxTodos.Checked = true;

            ewlabelDesde.Text = "Desde";
            ewlabelDesde.AutoSize = true;
            ewlabelHasta.Text = "Hasta";
            ewlabelHasta.AutoSize = true;

            // Reduces flicker while the layout methods move many child controls.
            this.DoubleBuffered = true;

            loColorBack = this.BackColor;

            // Goes through _SetToolTips, which creates the shared _oToolTip on first use.
            _SetToolTips(ewchkboxTodos, "Cuando está activo todos los valores son válidos");
        }

        /// <summary>
        /// Default text. It reaches the boxes only when _TooltipText is assigned; nothing in this
        /// class pushes this initial value to them.
        /// </summary>
        private string _cTooltipText = "Permite acotar los datos que se van a procesar";
        [Category("Varios"),
        DefaultValue(""),
        Description("Obtiene o establece el tooltip el filtro desde - hasta unidad")]
        public string _TooltipText
        {
            get
            {
                return _cTooltipText;
            }
            set
            {
                _cTooltipText = value;

                // A null value is stored and returned by the getter but not pushed to the boxes,
                // which keep their previous tooltip.
                if (value != null)
                {
                    _SetToolTips(_oFiltroDesde, value);
                    _SetToolTips(_oFiltroHasta, value);
                }
            }
        }


        /// <summary>
        /// Created lazily and shared by every _SetToolTips call, so the check box and both boxes
        /// use one ToolTip instance.
        /// </summary>
        ToolTip _oToolTip;
        /// <summary>
        /// Overridable. This version creates _oToolTip on the first call, and each later call
        /// replaces any earlier text for the same control.
        /// </summary>
        protected virtual void _SetToolTips(Control toControl, string tcTooltip)
        {
            if (_oToolTip == null)
                _oToolTip = new ToolTip();

            _oToolTip.SetToolTip(toControl, tcTooltip);
        }

        /// <summary>
        /// Event wiring and bindings happen only at run time. In the designer, only the base load
        /// runs and _lAntes_del_Load is cleared.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                ewchkboxTodos.CheckedChanged += ewchkboxTodos_CheckedChanged;

                _oFiltroDesde.ValueChanged += _oFiltroDesde_ValueChanged;
                _oFiltroHasta.ValueChanged += _oFiltroHasta_ValueChanged;
                _oFiltroDesde.LostFocus += _oFiltroDesde_LostFocus;
                _oFiltroHasta.LostFocus += _oFiltroHasta_LostFocus;

                // Clearing first keeps a repeated load from binding Text twice, which WinForms
                // rejects with an ArgumentException. It also makes the Text binding the one at
                // index 0 that _ReadDataBindings reads.
                _oFiltroDesde.DataBindings.Clear();
                _oFiltroDesde.DataBindings.Add("Text", this, "_Desde");
                _oFiltroHasta.DataBindings.Clear();
                _oFiltroHasta.DataBindings.Add("Text", this, "_Hasta");

                // Defaults to the Graficos layout when no mode has been chosen. The assignment
                // goes through the _ModoVisual property, not the _eModoVisual field that was
                // tested.
                if (_eModoVisual == ModoVisual.None)
                    _ModoVisual = ModoVisual.Graficos;
            }

            // While this flag is still true, the copy in the start box's LostFocus and the check
            // in _ValidarFiltro are both skipped.
            _lAntes_del_Load = false;
        }

        /// <summary>
        /// Pulls the current _Hasta value and then the _Desde value back into the boxes through
        /// their first binding, which is the Text binding OnLoad adds after clearing the
        /// collection. A box that is null or has no bindings is skipped.
        /// </summary>
        public override void _ReadDataBindings()
        {
            base._ReadDataBindings();

            txtFiltroMinMaxUnidad _oControl = this;

            if (_oControl._oFiltroHasta != null && _oControl._oFiltroHasta != null && _oControl._oFiltroHasta.DataBindings.Count > 0)
                _oControl._oFiltroHasta.DataBindings[0].ReadValue();

            if (_oControl._oFiltroDesde != null && _oControl._oFiltroDesde != null && _oControl._oFiltroDesde.DataBindings.Count > 0)
                _oControl._oFiltroDesde.DataBindings[0].ReadValue();
        }

        private void _oFiltroDesde_LostFocus(System.Object sender, System.EventArgs e)
        {
            if (llDesdeChanged)
            {
                ewchkboxTodos.Checked = false;

                if (_oFiltroHasta.Value == 0)
                {
                    if (!_lAntes_del_Load && _Intervalo)
                        _oFiltroHasta.Value = _oFiltroDesde.Value;
                }
                else
                    _ValidarFiltro();

                // Runs after either branch, so the bound _Desde receives the final value,
                // including a reset 0.
                _Desde = Convert.ToString(_oFiltroDesde.Value);
            }

            // Cleared even when nothing changed, so the next LostFocus acts only on a new edit.
            llDesdeChanged = false;
        }
        /// <summary>
        /// Unlike the start box, there is no copy step and every change is validated. An end of 0
        /// with a start of 5 fails the 5 &gt; 0 test, and both boxes return to 0.
        /// </summary>
        private void _oFiltroHasta_LostFocus(System.Object sender, System.EventArgs e)
        {
            if (llHastaChanged)
            {
                ewchkboxTodos.Checked = false;

                _ValidarFiltro();

                _Hasta = Convert.ToString(_oFiltroHasta.Value);
            }

            llHastaChanged = false;
        }

        /// <summary>
        /// Only marks the box as edited. The work waits for LostFocus, so the checks run once when
        /// the user leaves the box rather than on each value change.
        /// </summary>
        private void _oFiltroDesde_ValueChanged(System.Object sender, System.EventArgs e)
        {
            llDesdeChanged = true;
        }
        private void _oFiltroHasta_ValueChanged(object sender, EventArgs e)
        {
            llHastaChanged = true;
        }

        private void ewchkboxTodos_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Checked means no restriction: both range texts become empty, both flags become
            // false, and both boxes go to 0 and are enabled.
            if (ewchkboxTodos.Checked)
            {
                //Desenganchamos eventos
                this._oFiltroDesde.ValueChanged -= new System.EventHandler(_oFiltroDesde_ValueChanged);
                this._oFiltroHasta.ValueChanged -= new System.EventHandler(_oFiltroHasta_ValueChanged);
                // Only the start box's LostFocus is removed and re-added. The end box keeps its
                // LostFocus subscription, which acts only while llHastaChanged is set.
                this._oFiltroDesde.LostFocus -= new System.EventHandler(_oFiltroDesde_LostFocus);
                // The range is cleared and the boxes are zeroed while their ValueChanged handlers
                // are detached, so zeroing marks neither box as edited.
                _Desde = "";
                _Hasta = "";
                _lDesde = _lHasta = false;
                this._oFiltroHasta.Value = 0;
                this._oFiltroDesde.Value = 0;
                this._oFiltroDesde.Enabled = true;
                this._oFiltroHasta.Enabled = true;
                //Enganchamos eventos
                this._oFiltroDesde.ValueChanged += new System.EventHandler(_oFiltroDesde_ValueChanged);
                // Removing a handler that is not subscribed does nothing, so if this runs before
                // OnLoad, these additions are the first subscriptions.
                this._oFiltroHasta.ValueChanged += new System.EventHandler(_oFiltroHasta_ValueChanged);
                this._oFiltroDesde.LostFocus += new System.EventHandler(_oFiltroDesde_LostFocus);

                // Clearing the range goes with the base _DesactivateFilterColor; the else branch
                // pairs an active range with _ActivateFilterColor.
                _DesactivateFilterColor(this);
            }
            else
            {
                _ActivateFilterColor(this);
            }
        }

        /// <summary>
        /// Runs only in interval mode after load. The values are compared as decimals, and equal
        /// values pass. For example, 5 and 5 is valid, while 7 and 5 resets both boxes to 0, clears
        /// _lDesde and _lHasta, returns focus to the start box, and shows the message through the
        /// containing form, which is cast to FormBase.
        /// </summary>
        protected override void _ValidarFiltro()
        {
            if (!_lAntes_del_Load && _Intervalo &&
                (Convert.ToDecimal(_oFiltroDesde.Value) > Convert.ToDecimal(_oFiltroHasta.Value)))
            {
                _oFiltroDesde.Value = 0;
                _lDesde = false;
                _oFiltroHasta.Value = 0;
                _lHasta = false;
                _oFiltroDesde.Focus();

                (FindForm() as brinoria.formul.FormBase)._MessageBox("El valor inicial de filtro no puede ser mayor que el final.");
            }
        }

        /// <summary>
        /// Base hook override that shows both boxes at a width of 100. The layout modes later set
        /// widths of their own, such as 170 in the compact modes.
        /// </summary>
        protected override void _Parametrizacion_Demorada()
        {
            _oFiltroDesde.Visible = true;
            _oFiltroDesde.Width = 100;
            _oFiltroHasta.Visible = true;
            _oFiltroHasta.Width = 100;
        }

        #region Funciones específicas del control
        /// <summary>
        /// Places the shared child controls for the chosen mode. The parameter hides the member of
        /// the same name, so the switch and the Graficos test use the argument. Each case starts
        /// with Inicializar_Estilos, which undocks both boxes so the Location values below take
        /// effect. A mode that is not listed gets no layout, but the closing check box call still
        /// runs.
        /// </summary>
        public override void _Modificar_Estilo_Visual(ewFiltro.ModoVisual _eModoVisual)
        {
            switch (_eModoVisual)
            {
                #region Estilo Gráfico
                // Graficos and GraficosSinLineas place the controls directly on this control and
                // hide the frame and both panels. Only Graficos shows the one-pixel grey top and
                // bottom lines.
                case ewFiltro.ModoVisual.Graficos:
                case ewFiltro.ModoVisual.GraficosSinLineas:
                    Inicializar_Estilos();

                    this.BorderStyle = BorderStyle.None;

                    if (_eModoVisual == ewFiltro.ModoVisual.Graficos)
                    {
                        ewLineTop.Visible = true;
                        ewLineTop.BackColor = Color.FromArgb(220, 220, 220);
                        ewLineTop.Margin = new Padding(0, 0, 0, 0);
                        ewLineTop.Padding = new Padding(0, 0, 0, 0);
                        // A minimum and maximum height of 1 with width 0 fixes the line at one
                        // pixel high while leaving its width free for the dock to stretch.
                        ewLineTop.MinimumSize = new Size(0, 1);
                        ewLineTop.MaximumSize = new Size(0, 1);
                        ewLineTop.Dock = DockStyle.Top;
                        ewLineTop.AutoSize = true;

                        ewLineBottom.Visible = !_OcultarLineaInferior;
                        ewLineBottom.BackColor = Color.FromArgb(220, 220, 220);
                        ewLineBottom.Margin = new Padding(0, 0, 0, 0);
                        ewLineBottom.Padding = new Padding(0, 0, 0, 0);
                        ewLineBottom.MinimumSize = new Size(0, 1);
                        ewLineBottom.MaximumSize = new Size(0, 1);
                        ewLineBottom.AutoSize = true;
                        ewLineBottom.Dock = DockStyle.Bottom;
                    }

                    this.Margin = new Padding(0, 0, 0, 0);
                    this.Width = 700;
                    ewRecuadro1.Width = 700;

                    // Left and Top track the next free position. lnTop_Adicional is the extra
                    // vertical offset used when the end box wraps to a second row, and llAdicional
                    // records that it has wrapped.
                    int Left = 8;
                    int Top = 10;

                    int lnTop_Adicional = 0;
                    int lnAncho_Min_Label = 150;
                    bool llAdicional = false;

                    ewRecuadro1.Visible = false;
                    oPanelTitulos.Visible = false;
                    oPanelControles.Visible = false;

                    this.Controls.Add(ewLineTop);
                    this.Controls.Add(ewLineBottom);
                    this.Controls.Add(ewchkboxTodos);
                    this.Controls.Add(ewlabelDesde);
                    this.Controls.Add(ewlabelHasta);
                    this.Controls.Add(ewlabelTitulo);
                    this.Controls.Add(_oFiltroDesde);
                    this.Controls.Add(_oFiltroHasta);

                    // A start box wider than 300 pixels forces the end box onto a second row from
                    // the outset.
                    if (_oFiltroDesde.Width > 300)
                    {
                        lnTop_Adicional += _oFiltroHasta.Height + 5;
                        this.Height += _oFiltroHasta.Height + 5;
                        llAdicional = true;
                    }

                    ewlabelTitulo.Visible = true;
                    ewlabelTitulo.Text = _TituloFiltro.Trim();
                    // Regular when _lSage50 is set, bold otherwise. The label is then widened to
                    // the measured text but never narrowed.
                    ewlabelTitulo.Font = new Font(ewlabelTitulo.Font, _lSage50 ? FontStyle.Regular : FontStyle.Bold);
                    SizeF loSize = TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font);
                    if (loSize.Width > ewlabelTitulo.Width)
                        ewlabelTitulo.Width = Convert.ToInt32(loSize.Width);
                    ewlabelTitulo.Location = new Point(Left, Top + 5);
                    ewlabelTitulo.Dock = DockStyle.None;
                    ewlabelTitulo.Anchor = (AnchorStyles.Top | AnchorStyles.Left);


                    _Comprobacion_longitud_titulo(ewlabelTitulo, 140);

                    // Everything after the title starts at the fixed column x = 140.
                    Left = 140;

                    if (_Intervalo)
                    {
                        ewchkboxTodos.Location = new Point(Left, Top + 5);
                        ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                        ewchkboxTodos.Dock = DockStyle.None;
                        ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        Left = ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5;


                        ewlabelDesde.Visible = true;
                        // The start label sits 35 pixels past the 5-pixel gap after the check box.
                        ewlabelDesde.Location = new Point(Left + 35, Top + 7);
                        ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        Left = ewlabelDesde.Location.X + ewlabelDesde.Width + 5;

                        _oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        _oFiltroDesde.Location = new Point(Left, Top + 4);

                        if (llAdicional)
                        {
                            // On a wrapped row, the end label aligns under the start label.
                            Left = (ewlabelDesde.Location.X);
                            this.Height += _oFiltroHasta.Height + 5;
                        }
                        else
                        {
                            // This works out to the start box X + 155 regardless of its width. For
                            // example, a start box at x = 300 puts the end label at 455.
                            Left = (_oFiltroDesde.Location.X + _oFiltroDesde.Width + 5) + (lnAncho_Min_Label - _oFiltroDesde.Width);
                        }

                        // Wraps when the end box would overflow the 700-pixel width. With the
                        // label at 455, a 100-pixel box needs 560 and fits, while a 250-pixel box
                        // needs 710 and moves to the second row.
                        if (!llAdicional && this.Width < (Left + _oFiltroDesde.Width + 5))
                        {
                            lnTop_Adicional += _oFiltroHasta.Height + 5;
                            this.Height += _oFiltroHasta.Height + 5;
                            llAdicional = true;
                        }

                        ewlabelHasta.Visible = true;
                        ewlabelHasta.Location = new Point(Left, (lnTop_Adicional + Top + 7));
                        ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        // When wrapped, the end box aligns under the start box; otherwise it
                        // follows its label.
                        if (llAdicional)
                            Left = _oFiltroDesde.Location.X;
                        else
                            Left = (ewlabelHasta.Location.X + ewlabelHasta.Width + 5);

                        _oFiltroHasta.Location = new Point(Left, (lnTop_Adicional + Top + 4));
                        _oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        _oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        // The end box takes the start box's size, so both boxes have the same
                        // width in this mode.
                        _oFiltroHasta.Size = _oFiltroDesde.Size;

                        // Overwrites the earlier Height increments. Without a wrap, the end box
                        // sits at Y 14, giving 14 + 24 + 10 = 48. With a 20-pixel box and a wrap,
                        // Y is 39 and the height is 73.
                        this.Height = (_oFiltroHasta.Location.Y + 24) + Top;
                    }
                    else
                    {
                        // Without an interval, only the end box stays visible, at x = 140, as a
                        // single value. Without a wrap, the height is 48.
                        ewchkboxTodos.Visible = false;

                        _oFiltroDesde.Visible = false;
                        ewlabelDesde.Visible = false;

                        ewlabelHasta.Visible = false;

                        _oFiltroHasta.Location = new Point(Left, (lnTop_Adicional + Top + 4));
                        _oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this.Height = (_oFiltroHasta.Location.Y + 24) + Top;
                    }

                    break;
                #endregion
                #region Estilo Compacto
                // Compacto places the title and check box in a top panel, docked left and right. A
                // second panel below holds both boxes stacked at 170 pixels, with their labels
                // hidden.
                case ewFiltro.ModoVisual.Compacto:
                    Inicializar_Estilos();

                    this.Width = 250;
                    ewRecuadro1.Visible = false;

                    oPanelTitulos.Controls.Add(ewlabelTitulo);
                    oPanelTitulos.Controls.Add(ewchkboxTodos);

                    ewlabelTitulo.Dock = DockStyle.Left;
                    ewlabelTitulo.Text = _TituloFiltro.Trim();
                    ewlabelTitulo.TextAlign = ContentAlignment.MiddleRight;
                    // The title width is set to the measured text, so unlike in Graficos it can
                    // also shrink.
                    ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                    ewchkboxTodos.Dock = DockStyle.Right;

                    oPanelTitulos.Dock = DockStyle.Top;
                    oPanelTitulos.Height = ewlabelTitulo.Height;
                    oPanelTitulos.Visible = true;
                    oPanelTitulos.Width = this.Width;

                    this.Controls.Add(oPanelTitulos);

                    oPanelControles.Controls.Add(ewlabelDesde);
                    oPanelControles.Controls.Add(ewlabelHasta);
                    oPanelControles.Controls.Add(_oFiltroDesde);
                    oPanelControles.Controls.Add(_oFiltroHasta);

                    oPanelControles.Width = this.Width;
                    oPanelControles.Visible = true;
                    oPanelControles.Location = new Point(0, oPanelTitulos.Height);

                    this.Controls.Add(oPanelControles);

                    ewlabelTitulo.Visible = true;

                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;

                    ewlabelDesde.Visible = false;
                    ewlabelDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 3, 3);
                    ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    ewlabelHasta.Visible = false;
                    ewlabelHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 3, _oFiltroDesde.Height + 5);
                    ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    // The box positions use the check box's X and Y, although the check box sits
                    // in the title panel and the boxes sit in the controls panel.
                    _oFiltroDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, ewchkboxTodos.Location.Y);
                    _oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    _oFiltroHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, _oFiltroDesde.Location.Y + _oFiltroDesde.Height + 5);
                    _oFiltroHasta.Width = 170;

                    // Adds the title panel height because the box positions are relative to the
                    // controls panel placed below it.
                    this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 5 + oPanelTitulos.Height;
                    break;

                #endregion
                #region Estilo Compacto con Panel incluido
                // CompactoPanel puts everything inside the frame, which fills this control. The
                // title and both labels are hidden, and the boxes stack to the right of the check
                // box at (8, 22).
                case ewFiltro.ModoVisual.CompactoPanel:
                    Inicializar_Estilos();

                    this.Width = 250;
                    ewRecuadro1.Width = 250;

                    ewRecuadro1.Controls.Add(ewchkboxTodos);
                    ewRecuadro1.Controls.Add(ewlabelDesde);
                    ewRecuadro1.Controls.Add(ewlabelHasta);
                    ewRecuadro1.Controls.Add(_oFiltroDesde);
                    ewRecuadro1.Controls.Add(_oFiltroHasta);

                    this.Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;

                    oPanelTitulos.Visible = false;
                    oPanelControles.Visible = false;

                    ewlabelTitulo.Visible = false;

                    ewchkboxTodos.Location = new Point(8, 22);
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.Dock = DockStyle.None;
                    ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    ewlabelDesde.Visible = false;
                    ewlabelDesde.Location = new Point(111, 24);
                    ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    ewlabelHasta.Visible = false;
                    ewlabelHasta.Location = new Point(111, 24 + _oFiltroDesde.Height + 5);
                    ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    _oFiltroDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21);
                    _oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    // The end box's Y uses its own height: with a 20-pixel box it sits at 46, and
                    // the control height becomes 46 + 20 + 12 = 78.
                    _oFiltroHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21 + _oFiltroHasta.Height + 5);
                    _oFiltroHasta.Width = 170;

                    this.Height = (_oFiltroHasta.Location.Y + _oFiltroHasta.Height) + 12;
                    break;

                #endregion
                #region Estilo Compacto en 2 lineas
                // Compacto2Lineas works inside the frame with the labels visible, and reuses
                // ewlabelTitulo with the literal text "Lista" in the label font, under the check
                // box.
                case ewFiltro.ModoVisual.Compacto2Lineas:
                    Inicializar_Estilos();

                    this.Width = 265;
                    ewRecuadro1.Width = 265;

                    ewRecuadro1.Controls.Add(ewchkboxTodos);
                    ewRecuadro1.Controls.Add(ewlabelDesde);
                    ewRecuadro1.Controls.Add(ewlabelHasta);
                    ewRecuadro1.Controls.Add(_oFiltroDesde);
                    ewRecuadro1.Controls.Add(_oFiltroHasta);
                    ewRecuadro1.Controls.Add(ewlabelTitulo);

                    this.Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;

                    oPanelTitulos.Visible = false;
                    oPanelControles.Visible = false;

                    ewchkboxTodos.Checked = true;
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleRight;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleRight;
                    ewchkboxTodos.Location = new Point(5, 13);
                    ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    ewlabelDesde.Visible = true;
                    ewlabelDesde.Location = new Point(75, 15);
                    ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(75, 15 + _oFiltroDesde.Height + 5);
                    ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    ewlabelTitulo.Visible = true;
                    ewlabelTitulo.Text = "Lista";
                    ewlabelTitulo.Font = ewlabelHasta.Font;
                    ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                    ewlabelTitulo.Location = new Point(ewchkboxTodos.Location.X, 14 + _oFiltroDesde.Height + 5);
                    ewlabelTitulo.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    _oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2);
                    _oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    _oFiltroHasta.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2 + _oFiltroHasta.Height + 5);
                    _oFiltroHasta.Width = 170;

                    this.Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;

                    this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 8;
                    // The final width follows the end box. With a 40-pixel start label, the boxes
                    // start at 75 + 40 + 3 = 118 and the width becomes 118 + 170 + 12 = 300,
                    // replacing the 265 set at the top.
                    this.Width = ewRecuadro1.Width = (_oFiltroHasta.Location.X + _oFiltroHasta.Width) + 12;
                    break;

                #endregion
                #region Estilos Compacto en 3 lineas
                // In Compacto3Lineas, the title panel, docked to the top inside the frame, holds
                // the check box docked left and "Lista". The controls panel below it holds the
                // labels and boxes stacked at x = 1.
                case ewFiltro.ModoVisual.Compacto3Lineas:
                    Inicializar_Estilos();

                    this.Width = 250;
                    ewRecuadro1.Width = 250;

                    oPanelTitulos.Controls.Add(ewlabelTitulo);
                    oPanelTitulos.Controls.Add(ewchkboxTodos);

                    oPanelTitulos.Width = ewRecuadro1.Width;
                    oPanelTitulos.Visible = true;
                    oPanelTitulos.Height = ewlabelTitulo.Height;

                    ewRecuadro1.Controls.Add(oPanelTitulos);
                    oPanelTitulos.Dock = DockStyle.Top;
                    oPanelTitulos.Location = new Point(1, 1);

                    ewchkboxTodos.Dock = DockStyle.Left;

                    ewlabelTitulo.Visible = true;
                    ewlabelTitulo.Text = "Lista";
                    ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                    ewlabelTitulo.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, ewchkboxTodos.Location.Y + 2);
                    ewlabelTitulo.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this.Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;

                    oPanelControles.Controls.Add(ewlabelDesde);
                    oPanelControles.Controls.Add(ewlabelHasta);
                    oPanelControles.Controls.Add(_oFiltroDesde);
                    oPanelControles.Controls.Add(_oFiltroHasta);

                    oPanelControles.Width = ewRecuadro1.Width - 4;
                    oPanelControles.Visible = true;
                    ewRecuadro1.Controls.Add(oPanelControles);
                    // Placed 2 pixels under the bottom edge of the title panel.
                    oPanelControles.Location = new Point(1, oPanelTitulos.Location.Y + oPanelTitulos.Height + 2);

                    ewlabelDesde.Visible = true;
                    ewlabelDesde.Location = new Point(1, 5);
                    ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(1, 5 + _oFiltroDesde.Height + 5);
                    ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    _oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, 3);
                    _oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    _oFiltroHasta.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y + _oFiltroHasta.Height + 5);
                    _oFiltroHasta.Width = 170;

                    oPanelControles.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 3;
                    // Adds the title panel's bottom edge to the end box's bottom edge inside the
                    // controls panel, plus a 12-pixel margin.
                    this.Height = (oPanelTitulos.Location.Y + oPanelTitulos.Height) + (_oFiltroHasta.Location.Y + _oFiltroHasta.Height) + 12;
                    break;

                #endregion
                #region Estilo una linea
                // ShortLine lays out a single row in a 500-pixel frame. The check box goes to the
                // top-right corner, and label, box, label, box run left to right at y 21 to 24.
                case ewFiltro.ModoVisual.ShortLine:
                    Inicializar_Estilos();

                    this.Width = 500;
                    ewRecuadro1.Width = 500;

                    ewRecuadro1.Controls.Add(ewchkboxTodos);
                    ewRecuadro1.Controls.Add(ewlabelDesde);
                    ewRecuadro1.Controls.Add(ewlabelHasta);
                    ewRecuadro1.Controls.Add(_oFiltroDesde);
                    ewRecuadro1.Controls.Add(_oFiltroHasta);

                    this.Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;

                    oPanelTitulos.Visible = false;
                    oPanelControles.Visible = false;

                    ewlabelTitulo.Visible = false;

                    // x = 500 − check box width − 5; a 60-pixel check box lands at 435.
                    ewchkboxTodos.Location = new Point(this.Width - ewchkboxTodos.Width - 5, 1);
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.Dock = DockStyle.None;
                    ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    ewlabelDesde.Visible = true;
                    ewlabelDesde.Location = new Point(8, 24);
                    ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    ewlabelDesde.Dock = DockStyle.None;

                    _oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 5, 21);
                    _oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    _oFiltroDesde.Dock = DockStyle.None;
                    _oFiltroDesde.Width = 170;

                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(_oFiltroDesde.Location.X + _oFiltroDesde.Width + 5, 24);
                    ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    ewlabelHasta.Dock = DockStyle.None;

                    _oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    _oFiltroHasta.Dock = DockStyle.None;
                    _oFiltroHasta.Location = new Point(ewlabelHasta.Location.X + ewlabelHasta.Width + 5, 21);
                    _oFiltroHasta.Width = 170;

                    // The height depends only on the end box: a 20-pixel box gives 21 + 20 + 12 =
                    // 53.
                    int lalto = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;

                    this.Height = lalto;
                    break;

                #endregion
                #region Estilo Listados Reports
                // Listados uses fixed coordinates in a 700-pixel frame. The start box keeps its
                // current width at x = 156, and the end box is 237 wide at x = 445, ending at 682.
                case ewFiltro.ModoVisual.Listados:
                    Inicializar_Estilos();

                    this.Width = 700;
                    ewRecuadro1.Width = 700;

                    ewRecuadro1.Controls.Add(ewchkboxTodos);
                    ewRecuadro1.Controls.Add(ewlabelDesde);
                    ewRecuadro1.Controls.Add(ewlabelHasta);
                    ewRecuadro1.Controls.Add(_oFiltroDesde);
                    ewRecuadro1.Controls.Add(_oFiltroHasta);

                    this.Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;


                    oPanelTitulos.Visible = false;
                    oPanelControles.Visible = false;

                    ewlabelTitulo.Visible = false;

                    ewchkboxTodos.Location = new Point(8, 22);
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.Dock = DockStyle.None;
                    ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    ewlabelDesde.Visible = true;
                    ewlabelDesde.Location = new Point(111, 24);
                    ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(398, 24);
                    ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    _oFiltroDesde.Location = new Point(156, 21);
                    _oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    _oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    _oFiltroHasta.Location = new Point(445, 21);
                    _oFiltroHasta.Width = 237;

                    this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;
                    break;

                    #endregion
            }

            // Re-applies the check box state after every layout: checked zeroes and clears the
            // range, unchecked activates the filter colour.
            ewchkboxTodos_CheckedChanged(null, null);
        }
        #endregion

        /// <summary>
        /// Applies the base styling first, then undocks both boxes so each layout's absolute
        /// Location values take effect, since a docked control has its position set by its parent.
        /// </summary>
        protected override void Inicializar_Estilos()
        {
            base.Inicializar_Estilos();
            _oFiltroDesde.Dock = DockStyle.None;
            _oFiltroHasta.Dock = DockStyle.None;
        }

        /// <summary>
        /// Disposes the designer container, and with it toolTip1, before disposing the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // txtFiltroMinMaxUnidad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtFiltroMinMaxUnidad";
            this.ResumeLayout(false);

        }
    }
}
