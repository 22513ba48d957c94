using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.txtbox
{
    namespace UserControls
    {
        
        using System;
        using System.Drawing;
        using System.Windows.Forms;
        

        /// <summary>
        /// _Desde, _Hasta, _lDesde, _lHasta, _lAntes_del_Load, _eModoVisual and the labels, frame
        /// and panels used here are not declared in this class, so they come through ewFiltro.
        /// </summary>
        public class txtFiltroPedidoDoc : txtbox.Clases.ewFiltro
        {
            #region Methods and Functions

            /// <summary>
            /// A call of new txtFiltroPedidoDoc() binds to this overload rather than the one with
            /// the optional parameter, so the base gets its parameterless constructor; both
            /// overloads end in the same _Init.
            /// </summary>
            public txtFiltroPedidoDoc()
            {
                this._Init();
            }

            /// <summary>
            /// Used only when an argument is passed explicitly; tlEditando goes straight to the
            /// ewFiltro constructor before the shared setup runs.
            /// </summary>
            public txtFiltroPedidoDoc(bool tlEditando = false) : base(tlEditando)
            {
                this._Init();
            }

            private void _Init()
            {
                // Creates only the component container, the tooltip and the font scaling; the
                // labels, checkbox and frame set below are not created here and must already exist
                // when this runs.
                InitializeComponent();
                this.ewlabelTitulo.Name = "ewlabelTitulo";
                this.ewlabelDesde.Name = "ewlabelDesde";
                this.ewlabelHasta.Name = "ewlabelHasta";

                // Takes the runtime type name, so a subclass reports its own name instead of
                // txtFiltroPedidoDoc.
                this._Descripcion = this.GetType().Name;
                // Uses _TituloFiltro as it stands at construction; the layouts in
                // _Modificar_Estilo_Visual read the title again when they run.
                this.ewRecuadro1.Text = this._TituloFiltro;

                this.ewchkboxTodos.Text = "Todos";
                this.ewchkboxTodos.AutoSize = true;
                // The filter starts as "all documents". The CheckedChanged handler is not attached
                // until OnLoad, so this initial check runs none of the clearing logic.
                this.ewchkboxTodos.Checked = true;
                this.ewlabelDesde.Text = "Desde";
                this.ewlabelDesde.AutoSize = true;
                this.ewlabelHasta.Text = "Hasta";
                this.ewlabelHasta.AutoSize = true;
                this.DoubleBuffered = true;
                this.loColorBack = this.BackColor;
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                // Handlers and bindings are attached only at run time, so placing the control in
                // the designer never triggers the range logic.
                if (!this.DesignMode)
                {
                    // Attached after the constructor has already checked the box, so only later
                    // changes reach the handler.
                    this.ewchkboxTodos.CheckedChanged += new EventHandler(EwchkboxTodos_CheckedChanged);
                    // Listens to the inner number text box, so each change to the start number
                    // rebuilds _Desde through TractamentCanviDesde.
                    this._oFiltroDesde.txtPedidoDocNum.TextChanged += new EventHandler(this._oFiltroDesde_ValueChanged);
                    this._oFiltroHasta.txtPedidoDocNum.TextChanged += new EventHandler(this._oFiltroHasta_ValueChanged);
                    // Clearing first matters because WinForms throws when two bindings in one
                    // collection target the same property, and this block runs on each load.
                    this._oFiltroDesde.DataBindings.Clear();
                    // Ties the editor's _Pedido to this control's _Desde; _ReadDataBindings later
                    // pushes the stored value back into the editor through this binding.
                    this._oFiltroDesde.DataBindings.Add  ("_Pedido",this, "_Desde");
                    this._oFiltroHasta.DataBindings.Clear();
                    this._oFiltroHasta.DataBindings.Add("_Pedido",this, "_Hasta");

                    // A mode chosen before load is kept; only None falls back to Graficos.
                    if (this._eModoVisual == Clases.ewFiltro.ModoVisual.None)
                    {
                        this._ModoVisual = Clases.ewFiltro.ModoVisual.Graficos;
                    }
                }
                // From here on _ValidarFiltro is active, because it does nothing while
                // _lAntes_del_Load is true.
                this._lAntes_del_Load = false;
            }
            /// <summary>
            /// Re-reads both editor bindings with _lAntes_del_Load raised. Any text changes that
            /// come from the values pushed in then reach _ValidarFiltro while it is switched off,
            /// so the stored start is never copied over the stored end on the way in.
            /// </summary>
            public override void _ReadDataBindings()
            {
                base._ReadDataBindings();

                this._lAntes_del_Load = true;
                var loMesFiltro = this;
                // After OnLoad, index 0 holds the _Pedido binding it added; ReadValue copies this
                // control's _Desde into the editor.
                if (loMesFiltro._oFiltroDesde != null && loMesFiltro._oFiltroDesde != null && loMesFiltro._oFiltroDesde.DataBindings.Count > 0)
                { loMesFiltro._oFiltroDesde.DataBindings[0].ReadValue(); }
                if (loMesFiltro._oFiltroHasta != null && loMesFiltro._oFiltroHasta != null && loMesFiltro._oFiltroHasta.DataBindings.Count > 0)
                { loMesFiltro._oFiltroHasta.DataBindings[0].ReadValue(); }
                // Lowered again so user edits are validated as usual.
                this._lAntes_del_Load = false;
            }

            /// <summary>
            /// Handles the inner text box of the start editor; the matching end handler below
            /// differs only in the range end it rebuilds.
            /// </summary>
            private void _oFiltroDesde_ValueChanged(object sender, EventArgs e)
            {
                if (this._lLimpiandoRango) return;
                this.TractamentCanviDesde();
            }

            private void _oFiltroHasta_ValueChanged(object sender, EventArgs e)
            {
                if (this._lLimpiandoRango) return;
                this.TractamentCanviHasta();
            }
            private void TractamentCanviDesde()
            {
                ewchkboxTodos.Checked = false;
                _ValidarFiltro();
                // Example: letter "A" and number "123" give "A" plus five spaces plus "123";
                // PadLeft leaves numbers of eight or more characters unpadded.
                this._Desde = $"{this._oFiltroDesde._Letra}{this._oFiltroDesde._Numero.PadLeft(8)}";
            }
            /// <summary>
            /// No validation runs on this path, so within this class an end lowered below the start
            /// is caught only by _oFiltro_LostFocus.
            /// </summary>
            private void TractamentCanviHasta()
            {
                ewchkboxTodos.Checked = false;
                this._Hasta = $"{this._oFiltroHasta._Letra}{this._oFiltroHasta._Numero.PadLeft(8)}";
            }

            /// <summary>
            /// Runs when either inner number box loses focus. The order of the range is checked
            /// only when both letters match and both numbers are filled, so a range spanning two
            /// letters is never rejected here.
            /// </summary>
            private void _oFiltro_LostFocus(object sender, EventArgs e)
            {
                // The numbers are padded to 8 characters before comparing, so "9" sorts before
                // "10".
                if (_oFiltroHasta._Letra == _oFiltroDesde._Letra &&
                  !string.IsNullOrEmpty(_oFiltroDesde._Numero) && 
                  !string.IsNullOrEmpty(_oFiltroHasta._Numero) && 
                  string.CompareOrdinal(this._oFiltroDesde._Numero.PadLeft(8), _oFiltroHasta._Numero.PadLeft(8)) > 0 ) 
                {
                    // Empties both ends before the message appears. _lLimpiandoRango is not raised
                    // here, so any text change this causes goes through the normal change
                    // handlers. The host form must be a formul.FormBase, otherwise the cast fails.
                    _oFiltroDesde._Numero= _oFiltroHasta._Numero = string.Empty;
                    ((formul.FormBase)this.FindForm())._MessageBox(
                        "El valor inicial de filtro no puede ser mayor que el final.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                }
            }

            /// <summary>
            /// Runs on a real checkbox change and also directly, with null arguments, at the end of
            /// _Modificar_Estilo_Visual; sender and e are not read, so both uses behave the same.
            /// </summary>
            private void EwchkboxTodos_CheckedChanged(object sender, EventArgs e)
            {
                if (ewchkboxTodos.Checked)
                {
                    // Empty strings are what the bound _Pedido properties receive on the next
                    // binding read while the box is checked.
                    this._Desde = "";
                    this._Hasta = "";
                    this._lDesde = this._lHasta = false;
                    // Raised just around the two clearing assignments; the editors are written end
                    // first, then start.
                    this._lLimpiandoRango = true;
                    this._oFiltroHasta._Numero =string.Empty;
                    this._oFiltroDesde._Numero = string.Empty;
                    this._lLimpiandoRango = false;
                    this._oFiltroDesde.Enabled = true;
                    this._oFiltroHasta.Enabled = true;
                    this._oFiltroDesde.txtPedidoDocNum.LostFocus += new EventHandler(_oFiltro_LostFocus);
                    this._oFiltroHasta.txtPedidoDocNum.LostFocus += new EventHandler(_oFiltro_LostFocus);
                    _DesactivateFilterColor(this);
                }
                else
                {
                    // An unchecked box means a range is in force, so the filter colour is switched
                    // on; the ends are left as they are.
                    _ActivateFilterColor(this);
                }
            }

            /// <summary>
            /// Fills or corrects the end from the start. Example: start "A" "15" with an empty end
            /// gives the end "A" "15".
            /// </summary>
            protected override void _ValidarFiltro()
            {
                // Skipped during _ReadDataBindings and until OnLoad has lowered the flag.
                if (!this._lAntes_del_Load)
                {
                    // A start with no end makes a one-value range.
                    if (!String.IsNullOrEmpty(this._oFiltroDesde._Numero) && String.IsNullOrEmpty(_oFiltroHasta._Numero))
                    {
                        // Establece valor por defecto en el HASTA si no se ha puesto
                        this._oFiltroHasta._Letra = this._oFiltroDesde._Letra;
                        this._oFiltroHasta._Numero = this._oFiltroDesde._Numero;
                    }else if (!String.IsNullOrEmpty(this._oFiltroDesde._Numero) && !string.IsNullOrEmpty(this._oFiltroHasta._Numero) && string.CompareOrdinal(this._oFiltroDesde._Numero.PadLeft(8), _oFiltroHasta._Numero.PadLeft(8)) > 0)
                    {
                        // Letters are not compared in this branch. Example: start "B" "5" and end
                        // "A" "3" compare "       5" to "       3", which is greater, so the end
                        // becomes "B" "5".
                        this._oFiltroHasta._Letra = this._oFiltroDesde._Letra;
                        this._oFiltroHasta._Numero = this._oFiltroDesde._Numero;
                    }
                }

            }

            /// <summary>
            /// Shows both editors at 140 pixels. The Listados layout does not set the start
            /// editor's width, so it keeps this 140 there.
            /// </summary>
            protected override void _Parametrizacion_Demorada()
            {
                this._oFiltroDesde.Visible = true;
                this._oFiltroDesde.Width = 140;
                this._oFiltroHasta.Visible = true;
                this._oFiltroHasta.Width = 140;

                this._oFiltroDesde._Valor_Vacio = _oFiltroHasta._Valor_Vacio = false;
            }
            /// <summary>
            /// Each case moves the same label, checkbox and editor instances into the container
            /// chosen for that mode and places them. A control added to a new parent leaves its old
            /// one, so switching modes repeatedly is possible. The final height is worked out from
            /// the end editor's position.
            /// </summary>
            public override void _Modificar_Estilo_Visual(txtbox.Clases.ewFiltro.ModoVisual _eModoVisual)
            {
                switch (_eModoVisual)
                {
                    case Clases.ewFiltro.ModoVisual.Graficos:

                        // Inicializar_Estilos undocks both editors; a docked control ignores
                        // Location, so this must come before the positions below.
                        this.Inicializar_Estilos();
                        this.BorderStyle = BorderStyle.None;
                        if (_eModoVisual == Clases.ewFiltro.ModoVisual.Graficos)
                        {
                            this.ewLineTop.Visible = true;
                            // With minimum and maximum height both at 1, the line stays one pixel
                            // high; a width of 0 in these sizes leaves the width unconstrained, so
                            // it spans the docked edge.
                            this.ewLineTop.BackColor = Color.FromArgb(220, 220, 220);
                            this.ewLineTop.Margin = new Padding(0);
                            this.ewLineTop.Padding = new Padding(0);
                            this.ewLineTop.MinimumSize = new Size(0, 1);
                            this.ewLineTop.MaximumSize = new Size(0, 1);
                            this.ewLineTop.Dock = DockStyle.Top;
                            this.ewLineTop.AutoSize = true;

                            // The bottom line is shown unless _OcultarLineaInferior is set.
                            this.ewLineBottom.Visible = !_OcultarLineaInferior;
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
                        this.ewRecuadro1.Width = 700;
                        // liPosX walks across one row; liPosY is the top margin; liCorrec is the
                        // extra vertical offset for the end row when it wraps; liWidth_Filtro is
                        // the slot width reserved for the start editor.
                        int liPosX = 8;
                        int liPosY = 10;
                        int liCorrec = 0;
                        int liWidth_Filtro = 150;
                        bool llTercera_linea = false;

                        // In this mode the controls sit directly on the filter itself, so the
                        // frame and both panels are hidden.
                        this.ewRecuadro1.Visible = false;
                        this.oPanelTitulos.Visible = false;
                        this.oPanelControles.Visible = false;

                        this.Controls.Add(ewLineTop);
                        this.Controls.Add(ewLineBottom);
                        this.Controls.Add(this.ewchkboxTodos);
                        this.Controls.Add(this.ewlabelDesde);
                        this.Controls.Add(this.ewlabelHasta);
                        this.Controls.Add(this.ewlabelTitulo);
                        this.Controls.Add(this._oFiltroDesde);
                        this.Controls.Add(this._oFiltroHasta);

                        // A start editor wider than 300 pixels cannot share a row, so the end goes
                        // on a row of its own, offset by its own height plus 5.
                        if (_oFiltroDesde.Width > 300)
                        {
                            liCorrec += _oFiltroHasta.Height + 5;
                            this.Height += _oFiltroHasta.Height + 5;
                            llTercera_linea = true;
                        }
                        ewlabelTitulo.Visible = true;
                        ewlabelTitulo.Text = _TituloFiltro.Trim();
                        // _lSage50 picks a regular title font instead of bold.
                        ewlabelTitulo.Font = new Font(ewlabelTitulo.Font,  _lSage50 ? FontStyle.Regular : FontStyle.Bold);
                        SizeF loSize = TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font);

                        // The label only grows to fit the measured text; it never shrinks.
                        if (loSize.Width > ewlabelTitulo.Width)
                        {
                            ewlabelTitulo.Width = Convert.ToInt32(loSize.Width);
                        }

                        ewlabelTitulo.Location = new Point(liPosX, liPosY + 5);
                        ewlabelTitulo.Dock = DockStyle.None;
                        ewlabelTitulo.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._Comprobacion_longitud_titulo(ewlabelTitulo, 140);

                        // Arreglo de los controles
                        liPosX = 140;
                        // The checkbox column starts at x 140, the same width passed to
                        // _Comprobacion_longitud_titulo just above.
                        this.ewchkboxTodos.Location = new Point(liPosX, liPosY + 5);
                        this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.Dock = DockStyle.None;
                        this.ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        liPosX = ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5;

                        this.ewlabelDesde.Visible = true;
                        // The start label sits 35 pixels past the checkbox's right edge plus 5,
                        // and its editor follows it 5 pixels later.
                        this.ewlabelDesde.Location = new Point(liPosX + 35, liPosY + 7);
                        this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        liPosX = ewlabelDesde.Location.X + ewlabelDesde.Width + 5;
                        this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroDesde.Location = new Point(liPosX, liPosY);

                        // When wrapped, the end label lines up under the start label.
                        if (llTercera_linea)
                        {
                            liPosX = ewlabelDesde.Location.X;
                            this.Height += _oFiltroHasta.Height + 5;
                        }
                        else
                        {
                            // This reduces to start editor X + 155, a fixed 150-pixel slot plus 5.
                            // Example: an editor at X 300, 140 wide, gives 300 + 140 + 5 + 10 =
                            // 455.
                            liPosX = _oFiltroDesde.Location.X + _oFiltroDesde.Width + 5 + (liWidth_Filtro - (_oFiltroDesde.Width));
                        }

                        // Wraps as well when an end editor as wide as the start one would run past
                        // the 700-pixel width.
                        if (!llTercera_linea && this.Width < (liPosX + _oFiltroDesde.Width + 5))
                        {
                            liCorrec += _oFiltroHasta.Height + 5;
                            this.Height += _oFiltroHasta.Height + 5;
                            llTercera_linea = true;
                        }

                        this.ewlabelHasta.Visible = true;
                        // liCorrec is 0 on one row, so both labels then share y 17.
                        this.ewlabelHasta.Location = new Point(liPosX, liCorrec + liPosY + 7);
                        this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        if (llTercera_linea)
                        {
                            // A wrapped end editor is left-aligned with the start editor;
                            // otherwise it follows its own label by 5 pixels.
                            liPosX = _oFiltroDesde.Location.X;
                        } else {
                            liPosX = ewlabelHasta.Location.X + ewlabelHasta.Width + 5;
                        }

                        this._oFiltroHasta.Location = new Point(liPosX, liCorrec + liPosY);
                        _oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        _oFiltroHasta.Size = _oFiltroDesde.Size;
                        
                        // Overrides the earlier Height increments. Example with 21-pixel editors:
                        // one row gives 10 + 24 + 10 = 44; wrapped, liCorrec is 26, the end
                        // editor's Y is 36 and the height is 70.
                        this.Height = _oFiltroHasta.Location.Y + 24 + liPosY;

                        break;

                    // Puts the title and checkbox in a top strip, and the two editors stacked in a
                    // panel below it.
                    case Clases.ewFiltro.ModoVisual.Compacto:

                        this.Inicializar_Estilos();
                        this.Width = 250;
                        this.ewRecuadro1.Visible = false;
                        this.oPanelTitulos.Controls.Add(this.ewlabelTitulo);
                        this.oPanelTitulos.Controls.Add(this.ewchkboxTodos);

                        this.ewlabelTitulo.Dock = DockStyle.Left;
                        this.ewlabelTitulo.Text = _TituloFiltro.Trim();
                        this.ewlabelTitulo.TextAlign = ContentAlignment.MiddleRight;
                        // The title is sized exactly to its measured text and right-aligned
                        // against the checkbox docked on the right.
                        this.ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(this.ewlabelTitulo.Text, this.ewlabelTitulo.Font).Width);
                        this.ewchkboxTodos.Dock = DockStyle.Right;

                        this.oPanelTitulos.Dock = DockStyle.Top;
                        // The strip is one title-label high; the controls panel below starts at
                        // that height.
                        this.oPanelTitulos.Height = ewlabelTitulo.Height;
                        this.oPanelTitulos.Visible = true;
                        this.oPanelTitulos.Width = this.Width;
                        this.Controls.Add(this.oPanelTitulos);

                        this.oPanelControles.Controls.Add(ewlabelDesde);
                        this.oPanelControles.Controls.Add(ewlabelHasta);
                        this.oPanelControles.Controls.Add(_oFiltroDesde);
                        this.oPanelControles.Controls.Add(_oFiltroHasta);
                        this.oPanelControles.Width = this.Width;
                        this.oPanelControles.Visible = true;
                        this.oPanelControles.Location = new Point(0,oPanelTitulos.Height);
                        this.Controls.Add(this.oPanelControles);

                        ewlabelTitulo.Visible = true;
                        this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                        // Both range labels stay hidden here, so the editors go unlabelled; they
                        // are still placed in case another mode shows them.
                        this.ewlabelDesde.Visible = false;
                        this.ewlabelDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 3, 3);
                        this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this.ewlabelHasta.Visible = false;
                        this.ewlabelHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 3, _oFiltroDesde.Height + 5);
                        this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, ewchkboxTodos.Location.Y);
                        this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroDesde.Width = 170;
                        this._oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        // The end editor sits one editor height plus 5 below the start editor,
                        // both 170 wide.
                        this._oFiltroHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, _oFiltroDesde.Location.Y + _oFiltroDesde.Height + 5);
                        this._oFiltroHasta.Width = 170;
                        // Adds the strip height because the editor positions are measured inside
                        // the controls panel, below the strip.
                        this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 5 + oPanelTitulos.Height;
                        break;

                    // Puts everything in the framed box with no title label and unlabelled
                    // editors, the start one beside the checkbox and the end one under it.
                    case Clases.ewFiltro.ModoVisual.CompactoPanel:

                        this.Inicializar_Estilos();
                        this.Width = 250;
                        this.ewRecuadro1.Width = 250;
                        this.ewRecuadro1.Controls.Add(this.ewchkboxTodos);
                        this.ewRecuadro1.Controls.Add(this.ewlabelDesde);
                        this.ewRecuadro1.Controls.Add(this.ewlabelHasta);
                        this.ewRecuadro1.Controls.Add(this._oFiltroDesde);
                        this.ewRecuadro1.Controls.Add(this._oFiltroHasta);
                        this.Controls.Add(this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;
                        this.ewRecuadro1.Visible = true;

                        this.oPanelTitulos.Visible = false;
                        this.oPanelControles.Visible = false;

                        ewlabelTitulo.Visible = false;
                        this.ewchkboxTodos.Location = new Point(8, 22);
                        this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.Dock = DockStyle.None;
                        this.ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        this.ewlabelDesde.Visible = false;
                        this.ewlabelDesde.Location = new Point(111, 24);
                        this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this.ewlabelHasta.Visible = false;
                        this.ewlabelHasta.Location = new Point(111, 24 + _oFiltroDesde.Height + 5);
                        this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        // The editors start right at the checkbox's right edge, with no gap.
                        this._oFiltroDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21);
                        this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroDesde.Width = 170;
                        this._oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21 + _oFiltroHasta.Height + 5);
                        this._oFiltroHasta.Width = 170;

                        // Example with 21-pixel editors: the end editor's Y is 21 + 21 + 5 = 47,
                        // so the height is 47 + 21 + 12 = 80.
                        this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;

                        break;

                    // Framed box with labelled editors on two rows and the title label reused as a
                    // "Lista" caption under the checkbox.
                    case Clases.ewFiltro.ModoVisual.Compacto2Lineas:

                        this.Inicializar_Estilos();
                        this.Width = 265;
                        this.ewRecuadro1.Width = 265;
                        this.ewRecuadro1.Controls.Add(this.ewchkboxTodos);
                        this.ewRecuadro1.Controls.Add(this.ewlabelDesde);
                        this.ewRecuadro1.Controls.Add(this.ewlabelHasta);
                        this.ewRecuadro1.Controls.Add(this._oFiltroDesde);
                        this.ewRecuadro1.Controls.Add(this._oFiltroHasta);
                        this.ewRecuadro1.Controls.Add(this.ewlabelTitulo);
                        this.Controls.Add(this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;

                        this.oPanelTitulos.Visible = false;
                        this.oPanelControles.Visible = false;

                        // Checking the box here runs the CheckedChanged handler if it was
                        // unchecked and the handler is attached, so entering this mode after load
                        // clears any range.
                        this.ewchkboxTodos.Checked = true;
                        this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleRight;
                        this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleRight;

                        this.ewchkboxTodos.Location = new Point(5, 13);
                        this.ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        this.ewlabelDesde.Visible = true;
                        this.ewlabelDesde.Location = new Point(75, 15);
                        this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this.ewlabelHasta.Visible = true;
                        this.ewlabelHasta.Location = new Point(75, 15 + _oFiltroDesde.Height + 5);
                        this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        this.ewlabelTitulo.Visible = true;
                        this.ewlabelTitulo.Text = "Lista";
                        // The caption borrows the range labels' font so the second row reads
                        // evenly.
                        this.ewlabelTitulo.Font = this.ewlabelHasta.Font;
                        this.ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(this.ewlabelTitulo.Text, this.ewlabelTitulo.Font).Width);
                        // Placed on the second row: 14 + the start editor's height + 5 pixels
                        // down.
                        this.ewlabelTitulo.Location = new Point(ewchkboxTodos.Location.X, 14 + _oFiltroDesde.Height + 5);
                        this.ewlabelTitulo.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        this._oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2);
                        this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroDesde.Width = 170;
                        this._oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroHasta.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2 + _oFiltroHasta.Height + 5);
                        this._oFiltroHasta.Width = 170;
                        this.Controls.Add(this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;
                        this.ewRecuadro1.Visible = true;

                        this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 8;
                        // The final width fits the end editor plus a 12-pixel margin. Example: a
                        // 38-pixel label gives X 75 + 38 + 3 = 116, so the width is 116 + 170 + 12
                        // = 298.
                        this.Width = this.ewRecuadro1.Width = _oFiltroHasta.Location.X + _oFiltroHasta.Width + 12;

                        break;

                    // Frame containing a title strip and, below it, a panel with the two labelled
                    // editors.
                    case Clases.ewFiltro.ModoVisual.Compacto3Lineas:

                        this.Inicializar_Estilos();
                        this.Width = 250;
                        this.ewRecuadro1.Width = 250;
                        this.oPanelTitulos.Controls.Add(this.ewlabelTitulo);
                        this.oPanelTitulos.Controls.Add(this.ewchkboxTodos);
                        this.oPanelTitulos.Width = this.ewRecuadro1.Width;
                        this.oPanelTitulos.Visible = true;
                        this.oPanelTitulos.Height = this.ewlabelTitulo.Height;
                        this.ewRecuadro1.Controls.Add(this.oPanelTitulos);
                        this.oPanelTitulos.Dock = DockStyle.Top;
                        this.oPanelTitulos.Location = new Point(1, 1);

                        this.ewchkboxTodos.Dock = DockStyle.Right;

                        this.ewlabelTitulo.Visible = true;
                        this.ewlabelTitulo.Text = "Lista";
                        this.ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(this.ewlabelTitulo.Text, this.ewlabelTitulo.Font).Width);
                        // The checkbox is docked right in the strip, so its Location comes from
                        // docking; the "Lista" caption goes 5 pixels to its left.
                        this.ewlabelTitulo.Location = new Point(ewchkboxTodos.Location.X - 5 - ewlabelTitulo.Width, ewchkboxTodos.Location.Y + 2);
                        this.ewlabelTitulo.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        this.Controls.Add(this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;
                        this.ewRecuadro1.Visible = true;

                        this.oPanelControles.Controls.Add(this.ewlabelDesde);
                        this.oPanelControles.Controls.Add(this.ewlabelHasta);
                        this.oPanelControles.Controls.Add(this._oFiltroDesde);
                        this.oPanelControles.Controls.Add(this._oFiltroHasta);
                        // 4 pixels narrower than the frame so the panel stays inside its border.
                        this.oPanelControles.Width = ewRecuadro1.Width - 4;
                        this.oPanelControles.Visible = true;
                        this.ewRecuadro1.Controls.Add(this.oPanelControles);
                        this.oPanelControles.Location = new Point(1, this.oPanelTitulos.Location.Y + this.oPanelTitulos.Height + 2);

                        this.ewlabelDesde.Visible = true;
                        this.ewlabelDesde.Location = new Point(1, 5);
                        this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this.ewlabelHasta.Visible = true;
                        this.ewlabelHasta.Location = new Point(1, 5 + _oFiltroDesde.Height + 5);
                        this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        this._oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, 3);
                        this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroDesde.Width = 170;
                        this._oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        // Measured from the start label's Y of 5 rather than the start editor's 3.
                        // Example with 21-pixel editors: 5 + 21 + 5 = 31.
                        this._oFiltroHasta.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y + _oFiltroHasta.Height + 5);
                        this._oFiltroHasta.Width = 170;
                        this.oPanelControles.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 3;

                        // Adds the strip's bottom edge to the end editor's bottom inside the
                        // panel, plus a 12-pixel margin.
                        this.Height = this.oPanelTitulos.Location.Y + this.oPanelTitulos.Height + _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;

                        break;

                    // One framed row: start label and editor, then end label and editor, with the
                    // checkbox in the top-right corner.
                    case Clases.ewFiltro.ModoVisual.ShortLine:

                        this.Inicializar_Estilos();
                        this.Width = 500;
                        this.ewRecuadro1.Width = 500;
                        this.ewRecuadro1.Controls.Add(this.ewchkboxTodos);
                        this.ewRecuadro1.Controls.Add(this.ewlabelDesde);
                        this.ewRecuadro1.Controls.Add(this.ewlabelHasta);
                        this.ewRecuadro1.Controls.Add(this._oFiltroDesde);
                        this.ewRecuadro1.Controls.Add(this._oFiltroHasta);
                        this.Controls.Add(this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;
                        this.ewRecuadro1.Visible = true;

                        this.oPanelTitulos.Visible = false;
                        this.oPanelControles.Visible = false;

                        ewlabelTitulo.Visible = false;
                        // Right-aligned within the 500-pixel width set just above, 5 pixels in
                        // from the edge.
                        this.ewchkboxTodos.Location = new Point(this.Width - ewchkboxTodos.Width - 5, 1);
                        this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.Dock = DockStyle.None;
                        this.ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        this.ewlabelDesde.Visible = true;
                        this.ewlabelDesde.Location = new Point(8, 24);
                        this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this.ewlabelDesde.Dock = DockStyle.None;

                        this._oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 5, 21);
                        this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroDesde.Dock = DockStyle.None;
                        this._oFiltroDesde.Width = 170;

                        this.ewlabelHasta.Visible = true;
                        this.ewlabelHasta.Location = new Point(_oFiltroDesde.Location.X + _oFiltroDesde.Width + 5, 24);
                        this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this.ewlabelHasta.Dock = DockStyle.None;

                        this._oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroHasta.Dock = DockStyle.None;
                        this._oFiltroHasta.Location = new Point(ewlabelHasta.Location.X + ewlabelHasta.Width + 5, 21);
                        this._oFiltroHasta.Width = 170;

                        // One row, so the height is the end editor's bottom plus a 12-pixel
                        // margin.
                        int liAltoCtrls = this._oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;
                        this.Height = liAltoCtrls;

                        break;

                    // Same framed row as ShortLine but at fixed coordinates in 700 pixels; only
                    // the end editor is resized (237), and the start editor keeps whatever width
                    // it already has.
                    case Clases.ewFiltro.ModoVisual.Listados:

                        this.Inicializar_Estilos();
                        this.Width = 700;
                        this.ewRecuadro1.Width = 700;
                        this.ewRecuadro1.Controls.Add(this.ewchkboxTodos);
                        this.ewRecuadro1.Controls.Add(this.ewlabelDesde);
                        this.ewRecuadro1.Controls.Add(this.ewlabelHasta);
                        this.ewRecuadro1.Controls.Add(this._oFiltroDesde);
                        this.ewRecuadro1.Controls.Add(this._oFiltroHasta);
                        this.Controls.Add(this.ewRecuadro1);
                        this.ewRecuadro1.Dock = DockStyle.Fill;
                        this.ewRecuadro1.Visible = true;

                        this.oPanelTitulos.Visible = false;
                        this.oPanelControles.Visible = false;

                        this.ewlabelTitulo.Visible = false;
                        this.ewchkboxTodos.Location = new Point(8, 22);
                        this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                        this.ewchkboxTodos.Dock = DockStyle.None;
                        this.ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        this.ewlabelDesde.Visible = true;
                        this.ewlabelDesde.Location = new Point(111, 24);
                        this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this.ewlabelHasta.Visible = true;
                        this.ewlabelHasta.Location = new Point(398, 24);
                        this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                        this._oFiltroDesde.Location = new Point(156, 21);
                        this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                        this._oFiltroHasta.Location = new Point(445, 21);
                        this._oFiltroHasta.Width = 237;

                        int liAltoCtrls2 = this._oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;
                        this.Height = liAltoCtrls2;

                        break;

                    // None and any unlisted mode place nothing, yet the checkbox state after the
                    // switch is still replayed.
                    default:
                        break;

                }
                // Situacion de los chkTodos y modificamos la posición de hasta y desde
                EwchkboxTodos_CheckedChanged(null, null);
            }

            /// <summary>
            /// Runs the base style reset, then undocks both editors so each layout can position
            /// them with Location.
            /// </summary>
            protected override void Inicializar_Estilos()
            {
                base.Inicializar_Estilos();
                this._oFiltroDesde.Dock = DockStyle.None;
                this._oFiltroHasta.Dock = DockStyle.None;
            }

            #region Propiedades

            // Para poder Utilizar "_DataBindings" en su control visual hay que ponerlo en "Public" !!!
            docsven.UserControls.txtPedidoDoc _poFiltroDesde;

            /// <summary>
            /// OnLoad, the change handlers and every layout case use this editor with no null
            /// check, so it must be assigned before the control loads; its txtPedidoDocNum, _Letra
            /// and _Numero supply the range start.
            /// </summary>
            public virtual docsven.UserControls.txtPedidoDoc _oFiltroDesde
            {
                get { return _poFiltroDesde; }
                set { _poFiltroDesde = value; }
            }

            // Para poder Utilizar "_DataBindings" en su control visual hay que ponerlo en "Public" !!!
            docsven.UserControls.txtPedidoDoc _poFiltroHasta;

            /// <summary>
            /// Same contract as the start editor; this one supplies the range end.
            /// </summary>
            public virtual docsven.UserControls.txtPedidoDoc _oFiltroHasta
            {
                get { return _poFiltroHasta; }
                set { _poFiltroHasta = value; }
            }

            #endregion

            #endregion

            #region Variables

            private Color loColorBack;
            /// <summary>
            /// True only during the two clearing assignments in EwchkboxTodos_CheckedChanged; both
            /// value-change handlers return at once while it is set.
            /// </summary>
            private bool _lLimpiandoRango;
            /// <summary>
            /// Read once per instance from a global variable; Convert.ToBoolean turns a null result
            /// into false and throws on a string other than true or false, which would fail
            /// construction.
            /// </summary>
            private bool _lSage50 = System.Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_sage50"));

            #endregion

            #region Dispose
            /// <summary>
            /// components owns toolTip1, so disposing it releases the tooltip before the base class
            /// disposes the rest.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            #endregion

            #region Designer generated code

            /// <summary> 
            /// Required method for Designer support - do not modify 
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
                this.SuspendLayout();
                 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Name = "txtFiltroPedidoDoc";
                this.ResumeLayout(false);
            }
            #endregion

            #region Controles
            /// <summary>
            /// Created in InitializeComponent as the owner of toolTip1 and disposed in Dispose.
            /// </summary>
            private System.ComponentModel.IContainer components;
            private ToolTip toolTip1;

            #endregion

        }
    }
}
