using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.txtbox.Clases;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Inherits from ewFiltro, which supplies the state this class drives (_Desde, _Hasta, _lDesde,
    /// _lHasta, _TituloFiltro) and the labels, panels and frame it arranges.
    /// </summary>
    public class txtFiltroFacturaDoc : ewFiltro
    {
        /// <summary>
        /// Guarda el color del fondo del control
        /// </summary>
        private System.Drawing.Color loColorBack;

        /// <summary>
        /// Holds the tool tip created in InitializeComponent, and is disposed in Dispose(bool) only
        /// when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Private backing for _oFiltroDesde. It must be assigned before OnLoad runs, because
        /// OnLoad subscribes to it and binds it without checking for null.
        /// </summary>
        brinoria.docsven.UserControls.txtFacturaDoc _poFiltroDesde { get; set; }
        /// <summary>
        /// Filtro desde.
        /// </summary>
        public virtual brinoria.docsven.UserControls.txtFacturaDoc _oFiltroDesde
        {
            get { return _poFiltroDesde; }
            set
            {
                // Assigning only stores the reference. The event subscription and the data binding
                // are made later, in OnLoad.
                _poFiltroDesde = value;
            }
        }
        /// <summary>
        /// Private backing for _oFiltroHasta. Like the start control, it must be set before OnLoad,
        /// which dereferences it directly.
        /// </summary>
        brinoria.docsven.UserControls.txtFacturaDoc _poFiltroHasta { get; set; }
        /// <summary>
        /// Filtro hasta.
        /// </summary>
        public virtual brinoria.docsven.UserControls.txtFacturaDoc _oFiltroHasta
        {
            get { return _poFiltroHasta; }
            set
            {
                // Only stores the reference. Wiring happens in OnLoad, and layout happens in
                // _Modificar_Estilo_Visual.
                _poFiltroHasta = value;
            }
        }

        /// <summary>
        /// Read from a global variable when the instance is created, as a field initializer that
        /// runs before the constructor body. Convert.ToBoolean gives false for a null object. The
        /// only use shown is choosing a regular rather than a bold title font in Graficos mode.
        /// </summary>
        private bool _lSage50 = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50"));

        /// <summary>
        /// A call with no arguments binds to this overload rather than to the one with the optional
        /// parameter, because C# prefers the candidate that needs no default filled in.
        /// </summary>
        public txtFiltroFacturaDoc() : base()
        {
            _Init();
        }
        /// <summary>
        /// Passes tlEditando to the base constructor only. _Init is called without it, so it takes
        /// its default of false.
        /// </summary>
        public txtFiltroFacturaDoc(bool tlEditando = false) : base(tlEditando)
        {
            _Init();
        }

        /// <summary>
        /// Shared setup for both constructors. It builds the designer parts, then sets the fixed
        /// captions and the initial checked state.
        /// </summary>
        private void _Init(bool tlEditando = false)
        {
            InitializeComponent();
            ewlabelTitulo.Name = "ewlabelTitulo";
            ewlabelDesde.Name = "ewlabelDesde";
            ewlabelHasta.Name = "ewlabelHasta";
            // Uses the runtime type, so a subclass reports its own class name rather than this
            // one.
            _Descripcion = this.GetType().Name;

            // Copies _TituloFiltro as it stands during construction. A title set later is applied
            // by the layout modes, which read _TituloFiltro again.
            ewRecuadro1.Text = _TituloFiltro;
            ewchkboxTodos.Text = "Todos";
            ewchkboxTodos.AutoSize = true;
            // Starts in the "all documents" state. The CheckedChanged handler is not attached
            // until OnLoad, so this assignment runs no handler.
            ewchkboxTodos.Checked = true;
            ewlabelDesde.Text = "Desde";
            ewlabelDesde.AutoSize = true;
            ewlabelHasta.Text = "Hasta";
            ewlabelHasta.AutoSize = true;
            DoubleBuffered = true;

            // Captures the background colour after InitializeComponent has run, before any filter
            // colour is applied.
            loColorBack = this.BackColor;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Keeps the designer from wiring events and bindings, since the two child controls are
            // normally unassigned at design time.
            if (!DesignMode)
            {
                // Attached here rather than in _Init, so the Checked = true set during
                // construction does not run the handler.
                ewchkboxTodos.CheckedChanged += this.ewchkboxTodos_CheckedChanged;

                _oFiltroDesde._Factura_Changed += _oFiltroDesde__Factura_Changed;
                _oFiltroHasta._Factura_Changed += _oFiltroHasta__Factura_Changed;
                // Clearing first matters because WinForms throws ArgumentException when a second
                // binding is added for the same property. Without the Clear, a repeated OnLoad
                // would fail.
                _oFiltroDesde.DataBindings.Clear();
                // Binds the child's _Factura property to this control's _Desde property, so the
                // two values travel through the Binding instead of being copied by hand.
                _oFiltroDesde.DataBindings.Add("_Factura", this, "_Desde");
                _oFiltroHasta.DataBindings.Clear();
                _oFiltroHasta.DataBindings.Add("_Factura", this, "_Hasta");

                // A control with no mode chosen falls back to Graficos. The layout itself happens
                // through the _ModoVisual setter in the base class.
                if (_eModoVisual == ewFiltro.ModoVisual.None)
                    _ModoVisual = ModoVisual.Graficos;
            }
            // Cleared last, after the bindings exist, so validation becomes active only once the
            // control is fully wired.
            _lAntes_del_Load = false;            
        }
        /// <summary>
        /// Refreshes both children from their data sources after the base refresh. The flag is
        /// raised around the reads so that _ValidarFiltro does nothing while the values arrive.
        /// </summary>
        public override void _ReadDataBindings()
        {
            base._ReadDataBindings();
            _lAntes_del_Load = true;
            {
                var withBlock = this;
                // DataBindings[0] is the _Factura binding that OnLoad added after clearing the
                // collection. ReadValue pushes the source value into the child control.
                if (withBlock._oFiltroDesde != null && withBlock._oFiltroDesde != null && withBlock._oFiltroDesde.DataBindings.Count > 0)
                    withBlock._oFiltroDesde.DataBindings[0].ReadValue();
                if (withBlock._oFiltroHasta != null && withBlock._oFiltroHasta != null && withBlock._oFiltroHasta.DataBindings.Count > 0)
                    withBlock._oFiltroHasta.DataBindings[0].ReadValue();
            }
            // Sets the flag to false rather than restoring its earlier value, so calling this
            // before OnLoad also leaves validation active.
            _lAntes_del_Load = false;
        }

        /// <summary>
        /// Handles a change in the end control. Unlike the start handler, this path does not
        /// validate.
        /// </summary>
        private void _oFiltroHasta__Factura_Changed(object sender, EventArgs e)
        {
            tractamentCanviHasta();
        }
        /// <summary>
        /// Handles a change in the start control. This is the only path shown that calls
        /// _ValidarFiltro on a user change.
        /// </summary>
        private void _oFiltroDesde__Factura_Changed(object sender, EventArgs e)
        {
            tractamentCanviDesde();
        }

        private void tractamentCanviDesde()
        {
            ewchkboxTodos.Checked = false;
            _ValidarFiltro();
            // For example, _Letra "A" and _Numero "123" give "A" plus five spaces plus "123".
            // PadLeft leaves a number longer than eight characters as it is.
            _Desde = $"{_oFiltroDesde._Letra}{_oFiltroDesde._Numero.PadLeft(8)}";
        }

        /// <summary>
        /// Mirrors the start path, but without calling _ValidarFiltro, so a lower end value typed
        /// here is not corrected at this point.
        /// </summary>
        private void tractamentCanviHasta()
        {
            ewchkboxTodos.Checked = false;
            _Hasta = $"{_oFiltroHasta._Letra}{_oFiltroHasta._Numero.PadLeft(8)}";
        }

        private void _oFiltro_LostFocus(System.Object sender, System.EventArgs e)
        {
            {
                var withBlock = _oFiltroDesde;
                {
                    var withBlock1 = _oFiltroHasta;
                    // Padding to ten characters makes the ordinal comparison follow the numeric
                    // order. For example, "99" becomes eight spaces plus "99" and "100" becomes
                    // seven spaces plus "100". A space sorts below "1", so 99 < 100, whereas
                    // unpadded "99" would compare greater than "100".
                    if (withBlock1._Letra == withBlock._Letra && !string.IsNullOrEmpty(withBlock._Numero) && !string.IsNullOrEmpty(withBlock1._Numero) && string.CompareOrdinal(withBlock._Numero.PadLeft(10), withBlock1._Numero.PadLeft(10)) > 0)
                    {
                        // Blanks both numbers with ten spaces instead of swapping them. The
                        // message needs the host form to derive from brinoria.formul.FormBase, or
                        // the cast throws InvalidCastException.
                        withBlock._Numero = withBlock1._Numero = "".PadLeft(10, ' ');
                        ((brinoria.formul.FormBase)FindForm())._MessageBox("El valor inicial de filtro no puede ser mayor que el final.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void ewchkboxTodos_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            {
                var withBlock = this;
                if (withBlock.ewchkboxTodos.Checked)
                {
                    // Ten spaces, the same blank width used by the range checks and by the
                    // LostFocus reset.
                    string lcTodos = "".PadLeft(10, ' ');
                    withBlock._Desde = lcTodos;
                    withBlock._Hasta = lcTodos;
                    // Marks both ends as inactive. The unchecked branch sets them back to true.
                    withBlock._lDesde = withBlock._lHasta = false;
                    withBlock._oFiltroHasta._Numero = lcTodos;
                    withBlock._oFiltroDesde._Numero = lcTodos;

                    withBlock._oFiltroDesde.Enabled = true;
                    withBlock._oFiltroHasta.Enabled = true;

                    // These subscriptions are made only in this branch, each time it runs.
                    withBlock._oFiltroDesde.txtFacturaDocNum.LostFocus += _oFiltro_LostFocus;
                    withBlock._oFiltroHasta.txtFacturaDocNum.LostFocus += _oFiltro_LostFocus;

                    // The filter colour is removed here and applied in the other branch, so the
                    // colour tracks whether the range is active.
                    withBlock._DesactivateFilterColor(this);
                }
                else
                {
                    withBlock._lDesde = withBlock._lHasta = true;
                    withBlock._ActivateFilterColor(this);
                }
            }
        }

        /// <summary>
        /// Keeps the range usable once validation is enabled. An empty end takes the start's _Letra
        /// and _Numero. An end whose padded number is below the start's is overwritten with the
        /// start.
        /// </summary>
        protected override void _ValidarFiltro()
        {
            if (!_lAntes_del_Load)
            {
                // IsNullOrEmpty treats a blank-padded string such as ten spaces as not empty, so
                // this branch only applies when _Numero really is empty or null.
                if (!string.IsNullOrEmpty(_oFiltroDesde._Numero) && string.IsNullOrEmpty(_oFiltroHasta._Numero))
                {
                    _oFiltroHasta._Letra = _oFiltroDesde._Letra;
                    _oFiltroHasta._Numero = _oFiltroDesde._Numero;
                }
                else if (!string.IsNullOrEmpty(_oFiltroDesde._Numero) && !string.IsNullOrEmpty(_oFiltroHasta._Numero) && string.CompareOrdinal(_oFiltroDesde._Numero.PadLeft(10), _oFiltroHasta._Numero.PadLeft(10)) > 0)
                {
                    // Unlike the LostFocus check, this comparison ignores _Letra, and it copies
                    // the start's _Letra into the end even when the two differed. For example,
                    // start "200" and end "50", padded to ten characters, compare greater, so the
                    // end becomes 200.
                    _oFiltroHasta._Letra = _oFiltroDesde._Letra;
                    _oFiltroHasta._Numero = _oFiltroDesde._Numero;
                }
            }
        }

        /// <summary>
        /// Sets both child controls visible and 140 pixels wide. The Graficos layout later uses
        /// that width to decide whether the end control needs a second row.
        /// </summary>
        protected override void _Parametrizacion_Demorada()
        {
            {
                var withBlock = _oFiltroDesde;
                withBlock.Visible = true;
                withBlock.Width = 140;

                withBlock = _oFiltroHasta;
                withBlock.Visible = true;
                withBlock.Width = 140;            
            }
            // Sets _Valor_Vacio on both child controls in one chained assignment.
            _oFiltroDesde._Valor_Vacio = _oFiltroHasta._Valor_Vacio = true;
        }

        /// <summary>
        /// The parameter has the same name as the member that OnLoad reads, so inside this method
        /// _eModoVisual means the argument. Each case moves the shared labels and child controls
        /// into its own container before placing them.
        /// </summary>
        public override void _Modificar_Estilo_Visual(ModoVisual _eModoVisual)
        {
            switch (_eModoVisual)
            {
                case ModoVisual.Graficos:
                    {
                        // Includes undocking both child controls, so that the explicit Location
                        // values below take effect.
                        Inicializar_Estilos();
                        this.BorderStyle = BorderStyle.None;

                        if (_eModoVisual == ModoVisual.Graficos)
                        {
                            // The top and bottom lines are one-pixel grey strips. Their minimum
                            // and maximum height are both 1, and docking stretches them across the
                            // control.
                            ewLineTop.Visible = true;
                            ewLineTop.BackColor = System.Drawing.Color.FromArgb(220, 220, 220);
                            ewLineTop.Margin = new Padding(0);
                            ewLineTop.Padding = new Padding(0);
                            ewLineTop.MinimumSize = new Size(0, 1);
                            ewLineTop.MaximumSize = new Size(0, 1);
                            ewLineTop.Dock = DockStyle.Top;
                            ewLineTop.AutoSize = true;

                            // The bottom strip is hidden when _OcultarLineaInferior is set, so
                            // stacked filters do not draw a doubled line.
                            ewLineBottom.Visible = !_OcultarLineaInferior;
                            ewLineBottom.BackColor = System.Drawing.Color.FromArgb(220, 220, 220);
                            ewLineBottom.Margin = new Padding(0);
                            ewLineBottom.Padding = new Padding(0);
                            ewLineBottom.MinimumSize = new Size(0, 1);
                            ewLineBottom.MaximumSize = new Size(0, 1);
                            ewLineBottom.AutoSize = true;
                            ewLineBottom.Dock = DockStyle.Bottom;
                        }

                        this.Margin = new Padding(0);
                        this.Width = 700;
                        ewRecuadro1.Width = 700;

                        // lnX is the running left edge and lnY the top margin. lnDesplazar is the
                        // extra vertical offset for the second row. lnDesplazarHasta is the
                        // spacing from the start control to the end label.
                        int lnX = 8;
                        int lnY = 10;
                        int lnDesplazar = 0;
                        int lnDesplazarHasta = 150;
                        bool llSegundaLinea = false;

                        
                        // In this mode the frame and both panels are hidden, and every part is
                        // placed directly on this control.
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

                        // A start control wider than 300 pixels forces the end onto a second row
                        // from the outset. With the 140-pixel width from
                        // _Parametrizacion_Demorada, this does not apply.
                        if (_oFiltroDesde.Width > 300)
                        {
                            lnDesplazar = lnDesplazar + _oFiltroHasta.Height + 5;
                            this.Height = this.Height + _oFiltroHasta.Height + 5;
                            llSegundaLinea = true;
                        }

                        ewlabelTitulo.Visible = true;
                        ewlabelTitulo.Text = _TituloFiltro.Trim();
                        ewlabelTitulo.Font = new System.Drawing.Font(ewlabelTitulo.Font, _lSage50 == true ? System.Drawing.FontStyle.Regular : System.Drawing.FontStyle.Bold);
                        System.Drawing.SizeF lo_size = TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font);
                        // Only widens the title label to fit the measured text. It never narrows
                        // it.
                        if (lo_size.Width > ewlabelTitulo.Width)
                        {
                            ewlabelTitulo.Width = Convert.ToInt32(lo_size.Width);
                        }
                        ewlabelTitulo.Location = new Point(lnX, lnY + 5);
                        ewlabelTitulo.Dock = DockStyle.None;
                        ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        // Passes 140, the X at which the check box is placed next.
                        _Comprobacion_longitud_titulo(ewlabelTitulo, 140);

                        lnX = 140;
                        ewchkboxTodos.Location = new Point(lnX, lnY + 5);
                        ewchkboxTodos.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        ewchkboxTodos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        ewchkboxTodos.Dock = DockStyle.None;
                        ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        // **** Primera línea ***
                        lnX = ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5;
                        ewlabelDesde.Visible = true;
                        // The extra 35 pixels leave a gap between the check box and the "Desde"
                        // label.
                        ewlabelDesde.Location = new Point(lnX + 35, lnY + 7);
                        ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        lnX = ewlabelDesde.Location.X + ewlabelDesde.Width + 5;

                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroDesde.Location = new Point(lnX, lnY);


                        // On one row, lnX works out to Desde.X + 155 whatever the start control's
                        // width, because the width is added and then subtracted. For example,
                        // Desde.X 285 gives an end label at 440.
                        if (llSegundaLinea)
                        {
                            lnX = ewlabelDesde.Location.X;
                            this.Height = this.Height + _oFiltroHasta.Height + 5;
                        }
                        else
                            lnX = _oFiltroDesde.Location.X + _oFiltroDesde.Width + 5 + (lnDesplazarHasta - _oFiltroDesde.Width);

                        // Wraps the end onto a second row when it would run past the right edge.
                        // With the example above, 440 + 140 + 5 = 585 fits within 700, so it stays
                        // on one row.
                        if (!llSegundaLinea && this.Width < (lnX + _oFiltroDesde.Width + 5))
                        {
                            lnDesplazar = lnDesplazar + _oFiltroHasta.Height + 5;
                            this.Height = this.Height + _oFiltroHasta.Height + 5;
                            llSegundaLinea = true;
                        }


                        // *** Segunda línea **
                        ewlabelHasta.Visible = true;
                        ewlabelHasta.Location = new Point(lnX, lnDesplazar + lnY + 7);
                        ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        // On a second row, the end control lines up under the start control. On
                        // one row, it follows its own label.
                        if (llSegundaLinea)
                            lnX = _oFiltroDesde.Location.X;
                        else
                            lnX = ewlabelHasta.Location.X + ewlabelHasta.Width + 5;

                        _oFiltroHasta.Location = new Point(lnX, lnDesplazar + lnY);

                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        // The end control takes the start control's size, so both match in every
                        // Graficos layout.
                        _oFiltroHasta.Size = _oFiltroDesde.Size;

                        // This replaces the earlier height increments. For example, a one-row
                        // layout with lnY 10 gives 10 + 24 + 10 = 44 pixels.
                        this.Height = _oFiltroHasta.Location.Y + 24 + lnY;

                        break;
                    }

                // Title and check box go in a panel on top, and both child controls are stacked in
                // a panel below it, each 170 pixels wide.
                case ModoVisual.Compacto:
                    {
                        Inicializar_Estilos();
                        this.Width = 250;
                        ewRecuadro1.Visible = false;

                        oPanelTitulos.Controls.Add(ewlabelTitulo);
                        oPanelTitulos.Controls.Add(ewchkboxTodos);
                        ewlabelTitulo.Dock = DockStyle.Left;
                        ewlabelTitulo.Text = _TituloFiltro.Trim();
                        ewlabelTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                        int lnAno = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                        ewlabelTitulo.Width = lnAno;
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
                        ewchkboxTodos.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        ewchkboxTodos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

                        ewlabelDesde.Visible = false;
                        // The "Desde" and "Hasta" labels are hidden in this mode, though they are
                        // still positioned.
                        ewlabelDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 3, 3);
                        ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        ewlabelHasta.Visible = false;
                        ewlabelHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 3, _oFiltroDesde.Height + 5);
                        ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        // These positions are computed from the check box's location inside the
                        // title panel, but they are applied inside the controls panel.
                        _oFiltroDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, ewchkboxTodos.Location.Y);
                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroDesde.Width = 170;
                        _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, _oFiltroDesde.Location.Y + _oFiltroDesde.Height + 5);
                        _oFiltroHasta.Width = 170;

                        // The height includes the title panel, because the controls panel is
                        // placed below it at Y = oPanelTitulos.Height.
                        this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 5 + oPanelTitulos.Height;

                        break;
                    }
                case ModoVisual.CompactoPanel:
                    {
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
                        ewchkboxTodos.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        ewchkboxTodos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        ewchkboxTodos.Dock = DockStyle.None;
                        ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        ewlabelDesde.Visible = false;
                        ewlabelDesde.Location = new Point(111, 24);
                        ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        ewlabelHasta.Visible = false;
                        ewlabelHasta.Location = new Point(111, 24 + _oFiltroDesde.Height + 5);
                        ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        _oFiltroDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21);
                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroDesde.Width = 170;
                        _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21 + _oFiltroHasta.Height + 5);
                        _oFiltroHasta.Width = 170;

                        // Height is the bottom of the end control plus a 12-pixel margin.
                        this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;

                        break;
                    }
                case ModoVisual.Compacto2Lineas:
                    {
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

                        // Forces the "all" state. After OnLoad has attached the handler, this runs
                        // it if the box was unchecked.
                        ewchkboxTodos.Checked = true;
                        ewchkboxTodos.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                        ewchkboxTodos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                        ewchkboxTodos.Location = new Point(5, 13);
                        ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        ewlabelDesde.Visible = true;
                        ewlabelDesde.Location = new Point(75, 15);
                        ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        ewlabelHasta.Visible = true;
                        ewlabelHasta.Location = new Point(75, 15 + _oFiltroDesde.Height + 5);
                        ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        ewlabelTitulo.Visible = true;
                        ewlabelTitulo.Text = "Lista";
                        ewlabelTitulo.Font = ewlabelHasta.Font;
                        ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                        ewlabelTitulo.Location = new Point(ewchkboxTodos.Location.X, 14 + _oFiltroDesde.Height + 5);
                        ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        // Placed 3 pixels right of the "Desde" label and 2 pixels higher, to line
                        // up with its baseline.
                        _oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2);
                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroDesde.Width = 170;
                        _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroHasta.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2 + _oFiltroHasta.Height + 5);
                        _oFiltroHasta.Width = 170;

                        this.Controls.Add(ewRecuadro1);
                        ewRecuadro1.Dock = DockStyle.Fill;
                        ewRecuadro1.Visible = true;
                        this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 8;
                        // Shrinks the control to fit its contents. For example, a "Desde" label 40
                        // pixels wide gives 75 + 40 + 3 + 170 + 12 = 300.
                        this.Width = ewRecuadro1.Width = _oFiltroHasta.Location.X + _oFiltroHasta.Width + 12;
                        break;
                    }

                case ModoVisual.Compacto3Lineas:
                    {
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
                        ewchkboxTodos.Dock = DockStyle.Right;

                        ewlabelTitulo.Visible = true;
                        ewlabelTitulo.Text = "Lista";

                        ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                        ewlabelTitulo.Location = new Point(ewchkboxTodos.Location.X - 5 - ewlabelTitulo.Width, ewchkboxTodos.Location.Y + 2);
                        ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.Controls.Add(ewRecuadro1);
                        ewRecuadro1.Dock = DockStyle.Fill;
                        ewRecuadro1.Visible = true;

                        oPanelControles.Controls.Add(ewlabelDesde);
                        oPanelControles.Controls.Add(ewlabelHasta);
                        oPanelControles.Controls.Add(_oFiltroDesde);
                        oPanelControles.Controls.Add(_oFiltroHasta);

                        // Four pixels narrower than the frame, so the panel sits inside the
                        // frame's border.
                        oPanelControles.Width = ewRecuadro1.Width - 4;
                        oPanelControles.Visible = true;

                        ewRecuadro1.Controls.Add(oPanelControles);

                        oPanelControles.Location = new Point(1, oPanelTitulos.Location.Y + oPanelTitulos.Height + 2);

                        ewlabelDesde.Visible = true;
                        ewlabelDesde.Location = new Point(1, 5);
                        ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        ewlabelHasta.Visible = true;
                        ewlabelHasta.Location = new Point(1, 5 + _oFiltroDesde.Height + 5);
                        ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        _oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, 3);
                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroDesde.Width = 170;
                        _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroHasta.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y + _oFiltroHasta.Height + 5);
                        _oFiltroHasta.Width = 170;
                        oPanelControles.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 3;

                        // Adds the title panel's bottom edge to the end control's bottom edge
                        // inside the controls panel, plus a 12-pixel margin.
                        this.Height = oPanelTitulos.Location.Y + oPanelTitulos.Height + _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;

                        break;
                    }
                case ModoVisual.ShortLine:
                    {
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
                        ewchkboxTodos.Location = new Point(this.Width - ewchkboxTodos.Width - 5, 1);
                        ewchkboxTodos.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        ewchkboxTodos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        ewchkboxTodos.Dock = DockStyle.None;
                        ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        ewlabelDesde.Visible = true;
                        ewlabelDesde.Location = new Point(8, 24);
                        ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        ewlabelDesde.Dock = DockStyle.None;

                        _oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 5, 21);
                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroDesde.Dock = DockStyle.None;
                        _oFiltroDesde.Width = 170;

                        ewlabelHasta.Visible = true;
                        ewlabelHasta.Location = new Point(_oFiltroDesde.Location.X + _oFiltroDesde.Width + 5, 24);
                        ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        ewlabelHasta.Dock = DockStyle.None;

                        _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroHasta.Dock = DockStyle.None;
                        _oFiltroHasta.Location = new Point(ewlabelHasta.Location.X + ewlabelHasta.Width + 5, 21);
                        _oFiltroHasta.Width = 170;

                        // This lnY is a new local in this case's own block, not the Graficos
                        // variable.
                        int lnY = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;
                        this.Height = lnY;

                        break;
                    }
                // Uses fixed coordinates inside a 700-pixel frame. The end control is 237 pixels
                // wide, and the start control keeps whatever width it already had.
                case ModoVisual.Listados:
                    {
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
                        ewchkboxTodos.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        ewchkboxTodos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        ewchkboxTodos.Dock = DockStyle.None;
                        ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        ewlabelDesde.Visible = true;
                        ewlabelDesde.Location = new Point(111, 24);
                        ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        ewlabelHasta.Visible = true;
                        ewlabelHasta.Location = new Point(398, 24);
                        ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        _oFiltroDesde.Location = new Point(156, 21);
                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroHasta.Location = new Point(445, 21);
                        _oFiltroHasta.Width = 237;

                        this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;

                        break;
                    }
            }
            ewchkboxTodos_CheckedChanged(null, null);
        }

        /// <summary>
        /// Runs the base styling, then undocks both child controls, so each layout mode can
        /// position them with Location and Anchor.
        /// </summary>
        protected override void Inicializar_Estilos()
        {
            base.Inicializar_Estilos();

            _oFiltroDesde.Dock = DockStyle.None;
            _oFiltroHasta.Dock = DockStyle.None;          
        }

        /// <summary>
        /// Disposes the component container, and the tool tip with it, only when called with
        /// disposing true, then lets the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. It creates the tool tip and sets font-based scaling from a 7 by 17 base,
        /// the Segoe UI 9.5 font, and a default size of 817 by 75.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "txtFiltroFacturaDoc";
            this.Size = new System.Drawing.Size(817, 75);
            this.ResumeLayout(false);
        }
    }
}
