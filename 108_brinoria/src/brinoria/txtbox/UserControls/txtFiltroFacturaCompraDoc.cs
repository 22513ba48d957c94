using brinoria.docscompra.UserControls;
using brinoria.formul;
using brinoria.txtbox.Clases;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// The labels, checkbox, frame, panels, _Desde/_Hasta and the mode members are not declared
    /// here and the class is not partial, so all of them are inherited from ewFiltro.
    /// </summary>
    public class txtFiltroFacturaCompraDoc : ewFiltro
    {
        /// <summary>
        /// Nothing in this class assigns this backing property, so the host must set _oFiltroDesde
        /// before OnLoad, which dereferences it to subscribe _Factura_Changed.
        /// </summary>
        private txtNumFacCompra _poFiltroDesde { get; set;}
        /// <summary>
        /// Lower bound of the range; its _Factura text feeds _Desde and is compared against the
        /// upper bound.
        /// </summary>
        public virtual txtNumFacCompra _oFiltroDesde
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
        /// Backing store for the upper bound; like the lower one it must be assigned before OnLoad
        /// runs.
        /// </summary>
        private txtNumFacCompra _poFiltroHasta { get; set; }
        /// <summary>
        /// Upper bound of the range; its _Factura text feeds _Hasta, and _ValidarFiltro may
        /// overwrite it from the lower bound.
        /// </summary>
        public virtual txtNumFacCompra _oFiltroHasta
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

        private Color loColorBack;
        /// <summary>
        /// A field initializer runs before any constructor body, so this global flag is read once
        /// per instance; in Graficos mode it selects a regular title font instead of bold.
        /// </summary>
        private bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

        /// <summary>
        /// Created by InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Calls the base parameterless constructor implicitly; a plain "new
        /// txtFiltroFacturaCompraDoc()" binds here, because C# prefers the overload that needs no
        /// default argument.
        /// </summary>
        public txtFiltroFacturaCompraDoc()
        {
            this._Init(false);
        }

        /// <summary>
        /// Forwards tlEditando to the base; _Init still receives false in both constructors.
        /// </summary>
        public txtFiltroFacturaCompraDoc(bool tlEditando = false) : base(tlEditando)
        {
            this._Init(false);
        }

        private void _Init(bool tlEditando = false)
        {
            InitializeComponent();
            ewlabelTitulo.Name = "ewlabelTitulo";
            ewlabelDesde.Name = "ewlabelDesde";
            ewlabelHasta.Name = "ewlabelHasta";
            // Uses the runtime type name, so a derived class reports its own name rather than this
            // one.
            this._Descripcion = this.GetType().Name;
            // The frame title is copied from _TituloFiltro here; the layouts read _TituloFiltro
            // again whenever they run.
            this.ewRecuadro1.Text = this._TituloFiltro;
            this.ewchkboxTodos.Text = "Todos";
            this.ewchkboxTodos.AutoSize = true;
            // No CheckedChanged handler exists yet (OnLoad attaches it), so this initial check
            // clears nothing and changes no colour.
            this.ewchkboxTodos.Checked = true;
            ewlabelDesde.Text = "Desde";
            ewlabelDesde.AutoSize = true;
            ewlabelHasta.Text = "Hasta";
            ewlabelHasta.AutoSize = true;
            this.DoubleBuffered = true;
            this.loColorBack = this.BackColor;
        }

        /// <summary>
        /// Hooks the runtime events only after the base load work is done, then marks the control
        /// as loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer no handlers are attached and no mode is forced; only the loaded flag
            // below changes.
            if (!this.DesignMode)
            {
                this.ewchkboxTodos.CheckedChanged += new System.EventHandler(ewchkboxTodos_CheckedChanged);
                this._oFiltroDesde._Factura_Changed += new txtNumFacCompra._Factura_Changed_Handler(_oFiltroDesde__Factura_Changed);
                this._oFiltroHasta._Factura_Changed += new txtNumFacCompra._Factura_Changed_Handler(_oFiltroHasta__Factura_Changed);
                // A mode chosen before load is kept; only a control still at None gets Graficos as
                // its default.
                if (this._eModoVisual == ModoVisual.None)
                {
                    this._ModoVisual = ModoVisual.Graficos;
                }
            }
            // Cleared even in design mode; from here on _ValidarFiltro acts on changes to the
            // "from" bound.
            this._lAntes_del_Load = false;
        }

        /// <summary>
        /// Routes an upper-bound edit to the "to" handling.
        /// </summary>
        void _oFiltroHasta__Factura_Changed(object sender, EventArgs e)
        {
            this.tractamentCanviHasta();
        }

        /// <summary>
        /// Routes a lower-bound edit to the "from" handling.
        /// </summary>
        void _oFiltroDesde__Factura_Changed(object sender, EventArgs e)
        {
            this.tractamentCanviDesde();
        }

        /// <summary>
        /// Handles a new lower bound: leave "all" mode, sync the upper bound, then store the padded
        /// value.
        /// </summary>
        private void tractamentCanviDesde()
        {
            ewchkboxTodos.Checked = false;
            // Runs before _Desde is stored; it may copy "from" into an empty or smaller "to", as
            // described on _ValidarFiltro.
            this._ValidarFiltro();
            // PadLeft(20) right-aligns the number, e.g. "123" becomes 17 spaces then "123"; text
            // already 20 or more characters long is kept as is, and the format call adds nothing.
            this._Desde = string.Format("{0}", this._oFiltroDesde._Factura.PadLeft(20));
        }

        /// <summary>
        /// The upper-bound path stores the value without running _ValidarFiltro, so a "to" below
        /// "from" is caught only by the LostFocus check.
        /// </summary>
        private void tractamentCanviHasta()
        {
            ewchkboxTodos.Checked = false;
            this._Hasta = string.Format("{0}", this._oFiltroHasta._Factura.PadLeft(20));
        }

        /// <summary>
        /// Attached to the inner text box of each bound; when both hold text and "from" sorts after
        /// "to", both are emptied and a warning is shown.
        /// </summary>
        private void _oFiltro_LostFocus(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this._oFiltroDesde._Factura) && !string.IsNullOrEmpty(this._oFiltroHasta._Factura))
            {
                // _Factura comes left-padded to the field length, so shorter numbers sort first.
                if (this._oFiltroDesde._Factura.CompareTo(this._oFiltroHasta._Factura) > 0)
                {
                    // Chained assignment runs right to left: the upper bound is emptied first,
                    // then the lower one.
                    this._oFiltroDesde._Factura = this._oFiltroHasta._Factura = string.Empty;
                    ((FormBase)this.FindForm())._MessageBox("El valor inicial de filtro no puede ser mayor que el final.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }
        }

        /// <summary>
        /// Also called directly, with null arguments, at the end of _Modificar_Estilo_Visual;
        /// neither argument is read.
        /// </summary>
        private void ewchkboxTodos_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ewchkboxTodos.Checked)
            {
                this._Desde = "";
                this._Hasta = "";
                this._lDesde = this._lHasta = false;
                this._oFiltroHasta._Factura = string.Empty;
                this._oFiltroDesde._Factura = string.Empty;
                this._oFiltroDesde.Enabled = true;
                this._oFiltroHasta.Enabled = true;
                this._oFiltroDesde.txtFacturaCompra.LostFocus += _oFiltro_LostFocus;
                this._oFiltroHasta.txtFacturaCompra.LostFocus += _oFiltro_LostFocus;
                // Checked restores the normal colour; the unchecked branch marks the control as
                // actively filtering.
                this._DesactivateFilterColor(this);
            }
            else
            {
                this._ActivateFilterColor(this);
            }
        }

        /// <summary>
        /// Acts only after load. If "from" is filled and "to" is empty, "to" copies "from", giving
        /// a one-invoice range. If both are filled, "to" is overwritten with "from" only when
        /// "from" sorts after "to".
        /// </summary>
        protected override void _ValidarFiltro()
        {
            if (!this._lAntes_del_Load)
            {
                if (!string.IsNullOrEmpty(this._oFiltroDesde._Factura) && string.IsNullOrEmpty(this._oFiltroHasta._Factura))
                {
                    this._oFiltroHasta._Factura = this._oFiltroDesde._Factura;
                }
                else
                {
                    if (!string.IsNullOrEmpty(this._oFiltroDesde._Factura) && !string.IsNullOrEmpty(this._oFiltroHasta._Factura))
                    {
                        // CompareTo is culture-aware string ordering, not numeric; e.g. "from"
                        // "200" with "to" "150" makes "to" "200", a one-invoice range, whereas the
                        // LostFocus check would instead clear both.
                        if (this._oFiltroDesde._Factura.CompareTo(this._oFiltroHasta._Factura) > 0)
                        {
                            this._oFiltroHasta._Factura = this._oFiltroDesde._Factura;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows both bounds at width 140; at this width the Graficos test for a lower bound wider
        /// than 300 is false.
        /// </summary>
        protected override void _Parametrizacion_Demorada()
        {
            _oFiltroDesde.Visible = true;
            _oFiltroDesde.Width = 140;
            _oFiltroHasta.Visible = true;
            _oFiltroHasta.Width = 140;
        }

        public override void _Modificar_Estilo_Visual(ewFiltro.ModoVisual _eModoVisual)
        {
            switch (_eModoVisual)
            {
                case ewFiltro.ModoVisual.Graficos:
                    {
                        this.Inicializar_Estilos();
                        this.BorderStyle = BorderStyle.None;
                        if (_eModoVisual == ModoVisual.Graficos)
                        {
                            this.ewLineTop.Visible = true;
                            this.ewLineTop.BackColor = Color.FromArgb(220, 220, 220);
                            this.ewLineTop.Margin = new Padding(0);
                            this.ewLineTop.Padding = new Padding(0);
                            // Minimum and maximum height 1 with the zero width limits fix each
                            // docked line at one pixel tall across the full width.
                            this.ewLineTop.MinimumSize = new Size(0, 1);
                            this.ewLineTop.MaximumSize = new Size(0, 1);
                            this.ewLineTop.Dock = DockStyle.Top;
                            this.ewLineTop.AutoSize = true;
                            // The bottom rule is shown unless _OcultarLineaInferior asks to hide
                            // it.
                            this.ewLineBottom.Visible = !this._OcultarLineaInferior;
                            this.ewLineBottom.BackColor = Color.FromArgb(220, 220, 220);
                            this.ewLineBottom.Margin = new Padding(0);
                            this.ewLineBottom.Padding = new Padding(0);
                            this.ewLineBottom.MinimumSize = new Size(0, 1);
                            this.ewLineBottom.MaximumSize = new Size(0, 1);
                            this.ewLineBottom.AutoSize = true;
                            this.ewLineBottom.Dock = DockStyle.Bottom;
                        }
                        this.Margin = new Padding(0);
                        this.Width = 700;
                        ewRecuadro1.Width = 700;
                        // x is the running left edge, y the top margin, vOffSetY the extra height
                        // of a second row, limit the slot width kept for the lower bound, and
                        // bFiltroDos marks a two-row layout.
                        int x = 8;
                        int y = 10;
                        int vOffSetY = 0;
                        int limit = 150;
                        bool bFiltroDos = false;
                        this.ewRecuadro1.Visible = false;
                        this.oPanelTitulos.Visible = false;
                        this.oPanelControles.Visible = false;

                        // Adding a control to this collection takes it out of whatever frame or
                        // panel an earlier mode put it in.
                        this.Controls.Add((Control)this.ewLineTop);
                        this.Controls.Add((Control)this.ewLineBottom);
                        this.Controls.Add((Control)this.ewchkboxTodos);
                        this.Controls.Add((Control)this.ewlabelDesde);
                        this.Controls.Add((Control)this.ewlabelHasta);
                        this.Controls.Add((Control)this.ewlabelTitulo);
                        this.Controls.Add((Control)this._oFiltroDesde);
                        this.Controls.Add((Control)this._oFiltroHasta);

                        // A lower bound wider than 300 forces the upper bound onto a second row;
                        // e.g. with an upper bound 20 tall, vOffSetY becomes 25.
                        if (this._oFiltroDesde.Width > 300)
                        {
                            vOffSetY += this._oFiltroHasta.Height + 5;
                            this.Height += this._oFiltroHasta.Height + 5;
                            bFiltroDos = true;
                        }
                        this.ewlabelTitulo.Visible = true;
                        this.ewlabelTitulo.Text = this._TituloFiltro.Trim();
                        ewlabelTitulo.Font = new System.Drawing.Font(ewlabelTitulo.Font, _lSage50 ? System.Drawing.FontStyle.Regular : System.Drawing.FontStyle.Bold);
                        System.Drawing.SizeF ofSize = TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font);
                        // The title only grows to its measured text width and never shrinks below
                        // its current width.
                        if (ofSize.Width > ewlabelTitulo.Width)
                        {
                            ewlabelTitulo.Width = Convert.ToInt32(ofSize.Width);
                        }
                        ewlabelTitulo.Location = new Point(x, (y + 5));
                        this.ewlabelTitulo.Dock = DockStyle.None;
                        this.ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        // 140 matches the x where the checkbox column starts just below.
                        _Comprobacion_longitud_titulo(this.ewlabelTitulo, 140);

                        x = 140;

                        this.ewchkboxTodos.Location = new Point(x, (y + 5));
                        ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.Dock = DockStyle.None;
                        this.ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        // The "from" label starts 40 px after the checkbox's right edge (5 here
                        // plus 35), and the lower bound 5 px after that label.
                        x = (this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width) + 5;
                        this.ewlabelDesde.Visible = true;
                        this.ewlabelDesde.Location = new Point(x + 35, y + 7);
                        this.ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        x = ewlabelDesde.Location.X + ewlabelDesde.Width + 5;

                        this._oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this._oFiltroDesde.Location = new Point((x), y);
                        if (bFiltroDos)
                        {
                            x = ewlabelDesde.Location.X;
                            this.Height += _oFiltroHasta.Height + 5;
                        }
                        else
                        {
                            // Reduces to Desde.X + 155 whatever the bound's width; e.g. a lower
                            // bound at 300 puts the "to" label at 455.
                            x = _oFiltroDesde.Location.X + _oFiltroDesde.Width + 5 + (limit - _oFiltroDesde.Width);
                        }


                        // Wraps when the upper bound would pass the 700 px width: at x 455 with
                        // width 140, 455 + 145 = 600 fits; at x 560, 705 does not.
                        if (!bFiltroDos && this.Width < (x + _oFiltroDesde.Width + 5))
                        {
                            vOffSetY += this._oFiltroHasta.Height + 5;
                            this.Height += this._oFiltroHasta.Height + 5;
                            bFiltroDos = true;
                        }

                        this.ewlabelHasta.Visible = true;
                        this.ewlabelHasta.Location = new Point(x, vOffSetY + y + 7);
                        this.ewlabelHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
                        // On two rows the upper bound lines up under the lower one; on one row it
                        // follows its label by 5 px.
                        if (bFiltroDos)
                        {
                            x = _oFiltroDesde.Location.X;
                        }
                        else
                        {
                            x = ewlabelHasta.Location.X + ewlabelHasta.Width + 5;
                        }
                        this._oFiltroHasta.Location = new Point((x), (y + vOffSetY));

                        this._oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        // The upper bound takes the lower bound's size, so both boxes always match
                        // in this mode.
                        _oFiltroHasta.Size = _oFiltroDesde.Size;

                        // Height is recomputed from the upper bound's Y, replacing the increments
                        // above; e.g. one row gives 10 + 24 + 10 = 44, and a second row with
                        // vOffSetY 25 gives 69.
                        this.Height = this._oFiltroHasta.Location.Y + 24 + y;
                        break;
                    }
                // Compacto: title and checkbox share a top strip (title docked left and sized to
                // its text, checkbox docked right); below it the two bounds are stacked at width
                // 170, with their labels hidden.
                case ewFiltro.ModoVisual.Compacto:
                    {
                        this.Inicializar_Estilos();
                        this.Width = 250;
                        this.ewRecuadro1.Visible = false;
                        this.oPanelTitulos.Controls.Add(ewlabelTitulo);
                        this.oPanelTitulos.Controls.Add(ewchkboxTodos);

                        ewlabelTitulo.Dock = DockStyle.Left;
                        ewlabelTitulo.Text = _TituloFiltro.Trim();
                        ewlabelTitulo.TextAlign = ContentAlignment.MiddleRight;
                        ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);

                        this.ewchkboxTodos.Dock = DockStyle.Right;
                        this.oPanelTitulos.Dock = DockStyle.Top;
                        this.oPanelTitulos.Height = this.ewlabelTitulo.Height;
                        this.oPanelTitulos.Visible = true;
                        this.oPanelTitulos.Width = this.Width;
                        this.Controls.Add((Control)this.oPanelTitulos);

                        this.oPanelControles.Controls.Add(ewlabelDesde);
                        this.oPanelControles.Controls.Add((Control)this.ewlabelHasta);
                        this.oPanelControles.Controls.Add((Control)this._oFiltroDesde);
                        this.oPanelControles.Controls.Add((Control)this._oFiltroHasta);
                        this.oPanelControles.Width = this.Width;
                        this.oPanelControles.Visible = true;
                        this.oPanelControles.Location = new Point(0, this.oPanelTitulos.Height);
                        this.Controls.Add((Control)this.oPanelControles);


                        this.ewlabelTitulo.Visible = true;
                        this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;

                        this.ewlabelDesde.Visible = false;
                        this.ewlabelDesde.Location = new Point(this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width + 3, 3);
                        this.ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this.ewlabelHasta.Visible = false;
                        this.ewlabelHasta.Location = new Point(this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width + 3, this._oFiltroDesde.Height + 5);
                        this.ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this._oFiltroDesde.Location = new Point((this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width + 5), this.ewchkboxTodos.Location.Y);
                        this._oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this._oFiltroDesde.Width = 170;
                        this._oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this._oFiltroHasta.Location = new Point((this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width + 5), this._oFiltroDesde.Location.Y + this._oFiltroDesde.Height + 5);
                        this._oFiltroHasta.Width = 170;
                        // Height covers the stacked bounds plus the title strip's height and a 5
                        // px margin.
                        this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 5 + this.oPanelTitulos.Height;
                        break;
                    }
                // CompactoPanel: everything sits inside the frame, which fills the control; no
                // title, hidden labels, checkbox at (8,22) and both bounds stacked just to its
                // right.
                case ewFiltro.ModoVisual.CompactoPanel:
                    {
                        this.Inicializar_Estilos();
                        this.Width = 250;
                        this.ewRecuadro1.Width = 250;
                        this.ewRecuadro1.Controls.Add((Control)this.ewchkboxTodos);
                        this.ewRecuadro1.Controls.Add((Control)this.ewlabelDesde);
                        this.ewRecuadro1.Controls.Add((Control)this.ewlabelHasta);
                        this.ewRecuadro1.Controls.Add((Control)this._oFiltroDesde);
                        this.ewRecuadro1.Controls.Add((Control)this._oFiltroHasta);
                        this.Controls.Add((Control)this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;
                        this.ewRecuadro1.Visible = true;

                        this.oPanelTitulos.Visible = false;
                        this.oPanelControles.Visible = false;
                        this.ewlabelTitulo.Visible = false;
                        this.ewchkboxTodos.Location = new Point(8, 22);
                        this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.Dock = DockStyle.None;
                        this.ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.ewlabelDesde.Visible = false;
                        this.ewlabelDesde.Location = new Point(111, 24);
                        this.ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.ewlabelHasta.Visible = false;
                        this.ewlabelHasta.Location = new Point(111, 24 + this._oFiltroDesde.Height + 5);
                        this.ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this._oFiltroDesde.Location = new Point((this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width), 21);
                        this._oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this._oFiltroDesde.Width = 170;
                        this._oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        // The row step uses the upper bound's own height plus 5, so both rows stay
                        // the same height as long as both bounds are equally tall.
                        this._oFiltroHasta.Location = new Point((this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width), 21 + this._oFiltroHasta.Height + 5);
                        this._oFiltroHasta.Width = 170;
                        this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 12;
                        break;
                    }
                // Compacto2Lineas: the frame holds the checkbox top-left, visible "Desde"/"Hasta"
                // labels at x 75 with the bounds after them, and the title reused as a "Lista"
                // caption under the checkbox.
                case ewFiltro.ModoVisual.Compacto2Lineas:
                    {
                        this.Inicializar_Estilos();
                        this.Width = 265;
                        this.ewRecuadro1.Width = 265;
                        this.ewRecuadro1.Controls.Add((Control)this.ewchkboxTodos);
                        this.ewRecuadro1.Controls.Add((Control)this.ewlabelDesde);
                        this.ewRecuadro1.Controls.Add((Control)this.ewlabelHasta);
                        this.ewRecuadro1.Controls.Add((Control)this._oFiltroDesde);
                        this.ewRecuadro1.Controls.Add((Control)this._oFiltroHasta);
                        this.ewRecuadro1.Controls.Add((Control)this.ewlabelTitulo);
                        this.Controls.Add((Control)this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;

                        this.oPanelTitulos.Visible = false;
                        this.oPanelControles.Visible = false;

                        // After load this raises CheckedChanged if the box was unchecked, clearing
                        // both bounds before the closing handler call runs.
                        this.ewchkboxTodos.Checked = true;
                        // MiddleRight places the check box to the right of its text.
                        this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleRight;
                        this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleRight;
                        this.ewchkboxTodos.Location = new Point(5, 13);
                        this.ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.ewlabelDesde.Visible = true;
                        this.ewlabelDesde.Location = new Point(75, 15);
                        this.ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.ewlabelHasta.Visible = true;
                        this.ewlabelHasta.Location = new Point(75, (15 + this._oFiltroDesde.Height + 5));
                        this.ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.ewlabelTitulo.Visible = true;
                        this.ewlabelTitulo.Text = "Lista";
                        // The caption copies the "Hasta" label's font so the two rows look alike.
                        this.ewlabelTitulo.Font = ewlabelHasta.Font;
                        this.ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                        this.ewlabelTitulo.Location = new Point(this.ewchkboxTodos.Location.X, 14 + this._oFiltroDesde.Height + 5);
                        this.ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this._oFiltroDesde.Location = new Point((this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 3), this.ewlabelDesde.Location.Y - 2);
                        this._oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this._oFiltroDesde.Width = 170;

                        this._oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this._oFiltroHasta.Location = new Point((this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 3), this.ewlabelDesde.Location.Y - 2 + this._oFiltroHasta.Height + 5);
                        this._oFiltroHasta.Width = 170;

                        this.Controls.Add((Control)this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;
                        this.ewRecuadro1.Visible = true;
                        this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 8;
                        // Final width is the upper bound's right edge plus 12; e.g. a 40 px
                        // "Desde" label puts the bound at 118, giving 118 + 170 + 12 = 300.
                        this.Width = this.ewRecuadro1.Width = this._oFiltroHasta.Location.X + this._oFiltroHasta.Width + 12;
                        break;
                    }
                // Compacto3Lineas: inside the frame, a top panel holds the "Lista" title and the
                // right-docked checkbox, and a second panel below holds the labels and the stacked
                // bounds.
                case ewFiltro.ModoVisual.Compacto3Lineas:
                    {
                        this.Inicializar_Estilos();
                        this.Width = 250;
                        this.ewRecuadro1.Width = 250;
                        this.oPanelTitulos.Controls.Add((Control)this.ewlabelTitulo);
                        this.oPanelTitulos.Controls.Add((Control)this.ewchkboxTodos);
                        this.oPanelTitulos.Width = this.ewRecuadro1.Width;
                        this.oPanelTitulos.Visible = true;
                        this.oPanelTitulos.Height = this.ewlabelTitulo.Height;
                        this.ewRecuadro1.Controls.Add((Control)this.oPanelTitulos);

                        this.oPanelTitulos.Dock = DockStyle.Top;
                        this.oPanelTitulos.Location = new Point(1, 1);

                        this.ewchkboxTodos.Dock = DockStyle.Right;

                        this.ewlabelTitulo.Visible = true;
                        this.ewlabelTitulo.Text = "Lista";
                        this.ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                        // The title is placed left of the checkbox by its own width plus 5.
                        this.ewlabelTitulo.Location = new Point(this.ewchkboxTodos.Location.X - 5 - ewlabelTitulo.Width, this.ewchkboxTodos.Location.Y + 2);
                        this.ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.Controls.Add((Control)this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;
                        this.ewRecuadro1.Visible = true;

                        this.oPanelControles.Controls.Add((Control)this.ewlabelDesde);
                        this.oPanelControles.Controls.Add((Control)this.ewlabelHasta);
                        this.oPanelControles.Controls.Add((Control)this._oFiltroDesde);
                        this.oPanelControles.Controls.Add((Control)this._oFiltroHasta);
                        // The controls panel is 4 px narrower than the frame, matching its 1 px
                        // left offset plus a margin.
                        this.oPanelControles.Width = this.ewRecuadro1.Width - 4;
                        this.oPanelControles.Visible = true;
                        this.ewRecuadro1.Controls.Add((Control)this.oPanelControles);

                        this.oPanelControles.Location = new Point(1, this.oPanelTitulos.Location.Y + this.oPanelTitulos.Height + 2);
                        this.ewlabelDesde.Visible = true;
                        this.ewlabelDesde.Location = new Point(1, 5);
                        this.ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.ewlabelHasta.Visible = true;
                        this.ewlabelHasta.Location = new Point(1, 5 + this._oFiltroDesde.Height + 5);
                        this.ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this._oFiltroDesde.Location = new Point((this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 3), 3);
                        this._oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this._oFiltroDesde.Width = 170;

                        this._oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this._oFiltroHasta.Location = new Point((this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 3), this.ewlabelDesde.Location.Y + this._oFiltroHasta.Height + 5);
                        this._oFiltroHasta.Width = 170;

                        this.oPanelControles.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 3;

                        // Total height adds the title panel's position and height to the upper
                        // bound's bottom edge, plus 12 px.
                        this.Height = this.oPanelTitulos.Location.Y + this.oPanelTitulos.Height + this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 12;
                        break;
                    }
                // ShortLine: one row inside a 500 px frame with no title, and the checkbox in the
                // top-right corner.
                case ewFiltro.ModoVisual.ShortLine:
                    {
                        this.Inicializar_Estilos();
                        this.Width = 500;
                        this.ewRecuadro1.Width = 500;
                        this.ewRecuadro1.Controls.Add((Control)this.ewchkboxTodos);
                        this.ewRecuadro1.Controls.Add((Control)this.ewlabelDesde);
                        this.ewRecuadro1.Controls.Add((Control)this.ewlabelHasta);
                        this.ewRecuadro1.Controls.Add((Control)this._oFiltroDesde);
                        this.ewRecuadro1.Controls.Add((Control)this._oFiltroHasta);
                        this.Controls.Add((Control)this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;
                        this.ewRecuadro1.Visible = true;

                        this.oPanelTitulos.Visible = false;
                        this.oPanelControles.Visible = false;
                        this.ewlabelTitulo.Visible = false;
                        // The checkbox is pinned 5 px from the right edge of the 500 px width.
                        // Desde and Hasta follow from the left edge, below it.
                        this.ewchkboxTodos.Location = new Point(this.Width - this.ewchkboxTodos.Width - 5, 1);
                        this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.Dock = DockStyle.None;
                        this.ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.ewlabelDesde.Visible = true;
                        this.ewlabelDesde.Location = new Point(8, 24);
                        this.ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this.ewlabelDesde.Dock = DockStyle.None;

                        this._oFiltroDesde.Location = new Point((this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 5), 21);
                        this._oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this._oFiltroDesde.Dock = DockStyle.None;
                        this._oFiltroDesde.Width = 170;

                        this.ewlabelHasta.Visible = true;
                        // Each element follows the previous one by 5 px; e.g. a 40 px "Desde"
                        // label puts the lower bound at 53 to 223 and the "Hasta" label at 228.
                        this.ewlabelHasta.Location = new Point(this._oFiltroDesde.Location.X + this._oFiltroDesde.Width + 5, 24);
                        this.ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this.ewlabelHasta.Dock = DockStyle.None;

                        this._oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this._oFiltroHasta.Dock = DockStyle.None;
                        this._oFiltroHasta.Location = new Point((this.ewlabelHasta.Location.X + this.ewlabelHasta.Width + 5), 21);
                        this._oFiltroHasta.Width = 170;

                        int AltoMinimo = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 12;
                        this.Height = AltoMinimo;
                        break;
                    }
                // Listados: fixed coordinates inside a 700 px frame; the lower bound keeps its
                // current width while the upper one is 237 wide at x 445, ending at 682.
                case ewFiltro.ModoVisual.Listados:
                    {
                        this.Inicializar_Estilos();
                        this.Width = 700;
                        this.ewRecuadro1.Width = 700;
                        this.ewRecuadro1.Controls.Add((Control)this.ewchkboxTodos);
                        this.ewRecuadro1.Controls.Add((Control)this.ewlabelDesde);
                        this.ewRecuadro1.Controls.Add((Control)this.ewlabelHasta);
                        this.ewRecuadro1.Controls.Add((Control)this._oFiltroDesde);
                        this.ewRecuadro1.Controls.Add((Control)this._oFiltroHasta);
                        this.Controls.Add((Control)this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;
                        this.ewRecuadro1.Visible = true;

                        this.oPanelTitulos.Visible = false;
                        this.oPanelControles.Visible = false;
                        this.ewlabelTitulo.Visible = false;

                        this.ewchkboxTodos.Location = new Point(8, 22);
                        this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.Dock = DockStyle.None;
                        this.ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.ewlabelDesde.Visible = true;
                        this.ewlabelDesde.Location = new Point(111, 24);
                        this.ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.ewlabelHasta.Visible = true;
                        this.ewlabelHasta.Location = new Point(398, 24);
                        this.ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this._oFiltroDesde.Location = new Point(156, 21);
                        this._oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this._oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        this._oFiltroHasta.Location = new Point(445, 21);
                        this._oFiltroHasta.Width = 237;

                        this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 12;
                        break;
                    }
                // Any other mode changes no layout, but still reaches the handler call below.
                default:
                    {
                        break;
                    }
            }
            this.ewchkboxTodos_CheckedChanged(null, null);
        }

        /// <summary>
        /// Undocks both bounds after the base styling, because a docked control ignores the
        /// Location and Width values that each layout assigns.
        /// </summary>
        protected override void Inicializar_Estilos()
        {
            base.Inicializar_Estilos();
            this._oFiltroDesde.Dock = DockStyle.None;
            this._oFiltroHasta.Dock = DockStyle.None;
        }

        /// <summary>
        /// Disposes the components container when disposing, then lets the base dispose the rest.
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
        /// Only creates the components container and sets font-based scaling; every visible child
        /// comes from the base class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
