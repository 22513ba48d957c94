/*
 * Shows a numeric or text range filter with a lower box (_oFiltroDesde), an upper box
 * (_oFiltroHasta) and an "all" checkbox (ewchkboxTodos), in several layouts chosen by ModoVisual.
 * The constructor sets default captions. OnLoad wires the change handlers outside design mode and
 * then clears _lAntes_del_Load, so range checks through _ValidarFiltro start only after load.
 * Typing in either box records the text in the inherited _Desde/_Hasta values and unchecks "all".
 * Checking "all" clears both boxes. _Modificar_Estilo_Visual moves the same child controls into
 * this control, its panels or ewRecuadro1, positions them for the chosen mode, and ends by running
 * the checkbox handler so colors and values match the checkbox state.
 */
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

using System.Windows.Forms;
using brinoria.txtbox.Clases;



namespace brinoria.txtbox.UserControls
{
    public partial class txtFiltroewtextboxMinMax : brinoria.txtbox.Clases.ewFiltro
    {
        /// <summary>
        /// Holds the BackColor this control had when _Init ran, before any style mode changed it.
        /// </summary>
        private System.Drawing.Color loColorBack;

        /// <summary>
        /// Backing storage for the lower bound box; it has no default value here, so it must be
        /// assigned before OnLoad runs outside design mode, because OnLoad and the handlers
        /// dereference it.
        /// </summary>
        public virtual brinoria.objetos.ewtextbox _poFiltroDesde
        {
            get;
            set;
        }
        /// <summary>
        /// Alias used throughout the class for the lower bound box; reads and writes go straight to
        /// _poFiltroDesde, so overriding either property in a subclass changes which box the
        /// handlers see.
        /// </summary>
        public virtual brinoria.objetos.ewtextbox _oFiltroDesde
        {
            get { return _poFiltroDesde; }
            set { _poFiltroDesde = value; }
        }

        public virtual brinoria.objetos.ewtextbox _poFiltroHasta
        {
            get;
            set;
        }
        public virtual brinoria.objetos.ewtextbox _oFiltroHasta
        {
            get { return _poFiltroHasta; }
            set { _poFiltroHasta = value; }
        }

        /// <summary>
        /// A call with no arguments binds to this constructor rather than the optional-parameter
        /// one, so it always starts with tlEditando false.
        /// </summary>
        public txtFiltroewtextboxMinMax()
        {
            _Init();
        }

        /// <summary>
        /// Passes tlEditando through to _Init, which stores it in _Editando after the rest of the
        /// setup.
        /// </summary>
        public txtFiltroewtextboxMinMax(bool tlEditando = false)
        {
            _Init(tlEditando);
        }

        /// <summary>
        /// Shared setup for both constructors; InitializeComponent must run first because it
        /// creates the components container and toolTip1.
        /// </summary>
        private void _Init(bool tlEditando = false)
        {
            InitializeComponent();

            // The names are set in code rather than by the designer, which only creates the
            // tooltip.
            ewlabelTitulo.Name = "ewlabelTitulo";
            ewlabelDesde.Name = "ewlabelDesde";
            ewlabelHasta.Name = "ewlabelHasta";

            // GetType returns the runtime type, so a subclass gets its own class name as
            // _Descripcion, not this class's name.
            _Descripcion = this.GetType().Name;

            ewRecuadro1.Text = _TituloFiltro;
            // The checkbox starts checked, which means no range is applied, and hidden; handlers
            // are not attached yet, so setting Checked here does not run
            // ewchkboxTodos_CheckedChanged.
            ewchkboxTodos.Text = "Todos";
            ewchkboxTodos.AutoSize = true;
            ewchkboxTodos.Checked = true;
            ewchkboxTodos.Visible = false;

            ewlabelDesde.Text = "Desde";
            ewlabelDesde.AutoSize = true;
            ewlabelHasta.Text = "Hasta";
            ewlabelHasta.AutoSize = true;

            // Double buffering reduces flicker while the layout code moves many child controls.
            this.DoubleBuffered = true;

            // Captured after InitializeComponent, so it is the color from the designer settings,
            // not one set by a later style mode.
            loColorBack = this.BackColor;
            _Editando = tlEditando;
        }


        /// <summary>
        /// Attaches the change handlers only at load, so any text or Checked values assigned
        /// earlier, in the constructor or by the form, do not trigger range logic.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // In the designer the boxes may not be assigned and the handlers would alter values
            // while designing, so all wiring is skipped there.
            if (this.DesignMode == false)
            {
                //// No usar el evento CheckedChanged en _oFiltroDesde_TextChanged, para evitar pisar el cambio que se produce en el OnLoad al cargar el control Marcado
                ewchkboxTodos.CheckedChanged += new System.EventHandler(ewchkboxTodos_CheckedChanged);
                // Both boxes raise TextChanged; each handler updates its own bound and can write
                // into the other box, so the two handlers can call each other through the Text
                // setter.
                _oFiltroDesde.TextChanged += new System.EventHandler(_oFiltroDesde_TextChanged);
                _oFiltroHasta.TextChanged += new System.EventHandler(_oFiltroHasta_TextChanged);

                _oFiltroDesde.LostFocus += new System.EventHandler(_oFiltroDesde_LostFocus);
                _oFiltroHasta.LostFocus += new System.EventHandler(_oFiltroHasta_LostFocus);


                // _eModoVisual here is the inherited field, not a parameter; a mode that is still
                // None is replaced by Graficos through the _ModoVisual property.
                if(_eModoVisual == ModoVisual.None)
                {
                    _ModoVisual = ModoVisual.Graficos; // Por defecto el modo visual para versión 1.4 va a ser el anterior a 1.4
                }
            }

            // Runs even in design mode; until this flag is false, _ValidarFiltro makes no
            // corrections.
            _lAntes_del_Load = false;
        }


        /// <summary>
        /// Copies the upper box text into _Hasta on every change, including empty, so _Hasta always
        /// mirrors the box.
        /// </summary>
        private void _oFiltroHasta_TextChanged(object sender, EventArgs e)
        {
            _Hasta = System.Convert.ToString(_oFiltroHasta.Text);
            if (!String.IsNullOrEmpty(_oFiltroHasta.Text))
            {
                // A non-empty upper bound counts as an active filter, so "all" is unchecked; that
                // fires the checkbox handler, which activates the filter color.
                _lHasta = true;
                ewchkboxTodos.Checked = false;
                // Validation runs only once both bounds hold text; with only the upper bound
                // filled nothing is compared.
                if (_lDesde)
                    _ValidarFiltro();
            }
            else
            {
                _lHasta = false;
            }
        }


        /// <summary>
        /// Mirror of the upper bound handler with one difference: a lower bound typed while the
        /// upper box is empty is also copied into the upper box.
        /// </summary>
        private void _oFiltroDesde_TextChanged(object sender, EventArgs e)
        {
            _Desde = System.Convert.ToString(_oFiltroDesde.Text);
            if (!String.IsNullOrEmpty(_oFiltroDesde.Text))
            {
                _lDesde = true;
                ewchkboxTodos.Checked = false;
                // Example: upper box empty, user types "5". _lDesde becomes true, _lHasta is
                // false, so "5" is written to the upper box. That raises the upper handler, which
                // sets _lHasta true and, since _lDesde is already true, calls _ValidarFiltro; "5"
                // against "5" needs no correction.
                if (_lHasta)
                    _ValidarFiltro();
                else
                    _oFiltroHasta.Text = _oFiltroDesde.Text;
            }
            else
            {
                _lDesde = false;
            }
        }

        /// <summary>
        /// Empty handlers, attached in OnLoad; losing focus currently changes nothing.
        /// </summary>
        private void _oFiltroHasta_LostFocus(object sender, EventArgs e)
        {
        }
        private void _oFiltroDesde_LostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Has no use for sender or e, so _Modificar_Estilo_Visual calls it directly with nulls to
        /// apply the current checkbox state.
        /// </summary>
        private void ewchkboxTodos_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ewchkboxTodos.Checked)
            {
                // Resets the stored bounds and flags, then empties the boxes. Emptying the boxes
                // raises their TextChanged handlers, which take the empty branch and only set the
                // flags false again, so no validation or copying happens during the reset.
                _Desde = "";
                _Hasta = "";
                _lDesde = _lHasta = false;
                _oFiltroHasta.Text = "";
                _oFiltroDesde.Text = "";                
                _oFiltroDesde.Enabled = true;
                _oFiltroHasta.Enabled = true;

                // Both branches pass this control, so the filter color follows the checkbox: off
                // when everything is selected, on when a range is in use.
                _DesactivateFilterColor(this);
            }
            else
            {
                // Unchecking "all" leaves whatever text the boxes hold; typing into a box is what
                // unchecks it in the first place.
                _ActivateFilterColor(this);
            }

        }



        #region " _ValidarFiltro "
        /// <summary>
        /// Valida que el filtro sea correcto. En caso de que no lo sea, lo corrige.
        /// </summary>
        protected override void _ValidarFiltro()
        {
            // Skipped before OnLoad finishes, so values loaded into the boxes earlier are not
            // rewritten.
            if (!_lAntes_del_Load)
            {
                // String.CompareTo is a culture-aware text comparison, not a numeric one. Example:
                // lower "B", upper "A" gives a positive result, so the upper box becomes "B".
                // Lower "10", upper "9" gives a negative result because '1' sorts before '9', so
                // nothing changes. Writing the upper box re-enters its TextChanged handler, which
                // calls this method again with equal texts and stops.
                if ((_oFiltroDesde.Text.CompareTo(_oFiltroHasta.Text) > 0))
                {
                    _oFiltroHasta.Text = _oFiltroDesde.Text;
                }
            }
        }
        #endregion



        /// <summary>
        /// Base setup runs first; the boxes are then shown at width 100. If this runs before the
        /// Graficos layout, that width keeps the boxes on one line, since wrapping is forced only
        /// above 300.
        /// </summary>
        protected override void _Parametrizacion_Demorada()
        {
            base._Parametrizacion_Demorada();

            // These widths are later overwritten by the modes that set 170 or 237, but Graficos
            // and the Desde box in Listados keep them.
            _oFiltroDesde.Visible = true;
            _oFiltroDesde.Width = 100;
            _oFiltroHasta.Visible = true;
            _oFiltroHasta.Width = 100;
        }



        /// <summary>
        /// Each case calls Inicializar_Estilos, reparents the shared child controls and computes
        /// positions and the final Height (and Width where set) from fixed offsets and measured
        /// sizes. After the switch, the checkbox handler runs, so a checked "all" empties both
        /// boxes.
        /// </summary>
        public override void _Modificar_Estilo_Visual(ModoVisual _eModoVisual)
        {
            
            // Only the cases listed are handled; any other mode, such as None, changes no layout
            // but still runs the checkbox handler.
            switch (_eModoVisual)
            {
                case ModoVisual.Graficos:
                case ModoVisual.GraficosSinLineas:
                    Inicializar_Estilos();

                    // Graficos and GraficosSinLineas share the same layout; only Graficos adds
                    // one-pixel gray lines docked at the top and bottom.
                    this.BorderStyle = BorderStyle.None;
                    if (_eModoVisual == ModoVisual.Graficos)
                    {
                        ewLineTop.Visible = true;
                        ewLineTop.BackColor = Color.DarkGray;
                        ewLineTop.Margin = new Padding(0); ;
                        ewLineTop.Padding = new Padding(0); ;
                        ewLineTop.MinimumSize = new Size(0, 1);
                        ewLineTop.MaximumSize = new Size(0, 1);
                        ewLineTop.Dock = DockStyle.Top;
                        ewLineTop.AutoSize = true;

                        // The bottom line is shown unless _OcultarLineaInferior is set; the top
                        // line is always shown in Graficos.
                        ewLineBottom.Visible = !_OcultarLineaInferior;
                        ewLineBottom.BackColor = Color.DarkGray;
                        ewLineBottom.Margin = new Padding(0); ;
                        ewLineBottom.Padding = new Padding(0); ;
                        ewLineBottom.MinimumSize = new Size(0, 1);
                        ewLineBottom.MaximumSize = new Size(0, 1);
                        ewLineBottom.AutoSize = true;
                        ewLineBottom.Dock = DockStyle.Bottom;
                    }

                    // Layout starts at a fixed width of 700. Desplazamiento_x is the running left
                    // edge of the next control, and Desplazamiento_y the extra vertical offset
                    // once the upper box moves to a second row.
                    this.Margin = new Padding(0);
                    this.Width = 700; ewRecuadro1.Width = 700;
                    int Desplazamiento_y = 0;
                    int Desplazamiento_x = 8;
                    int top_rectangulo = 10;
                    // The Hasta label is placed at least this far past the start of the Desde box,
                    // whatever the box width.
                    int left_tamaño_minimo_filtro_desde_hasta = 150;
                    bool lObligado_saltar_de_linea_entre_desde_hasta = false;

                    ewRecuadro1.Visible = false; //No se usa el recuadro
                    oPanelTitulos.Visible = false; //No se ve el panel de los títulos
                    oPanelControles.Visible = false; //No se ve el panel de los controles

                    // Controls are added straight to this control because the frame and both
                    // panels are hidden in this mode.
                    this.Controls.Add(ewLineTop);
                    this.Controls.Add(ewLineBottom);
                    this.Controls.Add(ewchkboxTodos);
                    this.Controls.Add(ewlabelDesde);
                    this.Controls.Add(ewlabelHasta);
                    this.Controls.Add(ewlabelTitulo);

                    this.Controls.Add(_oFiltroDesde);
                    this.Controls.Add(_oFiltroHasta);

                    // A lower box wider than 300 always forces the upper bound onto a second row;
                    // the height is raised by one box height plus 5 pixels.
                    if (_oFiltroDesde.Width > 300)
                    {
                        Desplazamiento_y += (_oFiltroHasta.Height + 5);
                        this.Height += (_oFiltroHasta.Height + 5);
                        lObligado_saltar_de_linea_entre_desde_hasta = true;
                    }

                    //TituloFiltro
                    ewlabelTitulo.Visible = true;
                    ewlabelTitulo.Text = _TituloFiltro.Trim();
                    ewlabelTitulo.Font = new System.Drawing.Font(ewlabelTitulo.Font, System.Drawing.FontStyle.Bold);
                    // Bold text is measured after the font change, so the width fits the bold
                    // caption; the label is only ever widened here, never narrowed.
                    SizeF size = TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font);

                    if(size.Width > ewlabelTitulo.Width)
                    {
                        ewlabelTitulo.Width = Convert.ToInt32(size.Width);
                    }
                    ewlabelTitulo.Location = new System.Drawing.Point(Desplazamiento_x, top_rectangulo + 5);
                    ewlabelTitulo.Dock = DockStyle.None;
                    ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _Comprobacion_longitud_titulo(ewlabelTitulo, 140);

                    // The title column is fixed at 140 pixels, so the checkbox and bounds start at
                    // x 140 whatever the title width.
                    Desplazamiento_x = 140;



                    // With _Intervalo the full range layout is used; without it only the upper box
                    // is shown, at x 140.
                    if (_Intervalo)
                    {
                        ewchkboxTodos.Location = new System.Drawing.Point(Desplazamiento_x, top_rectangulo + 5);
                        ewchkboxTodos.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        ewchkboxTodos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        ewchkboxTodos.Dock = DockStyle.None;
                        ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        // Each step moves Desplazamiento_x to the right edge of the control just
                        // placed plus 5 pixels.
                        Desplazamiento_x = ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5;


                        
                        ewlabelDesde.Visible = true;
                        // The Desde label sits 40 pixels past that edge and 2 pixels lower than
                        // the box, so the text lines up with the box.
                        ewlabelDesde.Location = new Point(Desplazamiento_x + 40, top_rectangulo+7);
                        ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        Desplazamiento_x = ewlabelDesde.Location.X + ewlabelDesde.Width + 5;
                        
                        
                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        _oFiltroDesde.Location = new System.Drawing.Point(Desplazamiento_x, (top_rectangulo + 4));
                        // When wrapping, the Hasta label will sit below the Desde label, so x
                        // returns to that label's left edge.
                        if(lObligado_saltar_de_linea_entre_desde_hasta)
                        {
                            Desplazamiento_x = ewlabelDesde.Location.X;
                            this.Height += (_oFiltroHasta.Height + 5);
                        }
                        else
                        {
                            // This equals Desde.X + 155 whatever the box width. Example: a box at
                            // x 250 puts the Hasta label at x 405, for a width of 100 or of 150.
                            Desplazamiento_x = _oFiltroDesde.Location.X + _oFiltroDesde.Width + 5 + (left_tamaño_minimo_filtro_desde_hasta - _oFiltroDesde.Width);
                        }

                        // Second wrap test: if a Hasta box as wide as the Desde box would pass the
                        // 700 pixel width, the upper bound moves to the next row. Example: label
                        // at x 405 and width 100 gives 510, so it stays on one row.
                        if (lObligado_saltar_de_linea_entre_desde_hasta == false && (this.Width < Desplazamiento_x + _oFiltroDesde.Width + 5))
                        {
                            Desplazamiento_y += (_oFiltroHasta.Height + 5);
                            this.Height += (_oFiltroHasta.Height + 5);
                            lObligado_saltar_de_linea_entre_desde_hasta = true;
                        }

                        ewlabelHasta.Visible = true;
                        ewlabelHasta.Location = new Point(Desplazamiento_x, Desplazamiento_y + top_rectangulo + 7);
                        ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        // On a second row the Hasta box lines up under the Desde box; on the same
                        // row it follows its own label.
                        if(lObligado_saltar_de_linea_entre_desde_hasta)
                        {
                            Desplazamiento_x = _oFiltroDesde.Location.X;
                            
                        } else
                        {
                            Desplazamiento_x = ewlabelHasta.Location.X + ewlabelHasta.Width + 5;
                        }
                        
                        _oFiltroHasta.Location = new System.Drawing.Point(Desplazamiento_x, Desplazamiento_y + top_rectangulo + 4);
                        _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        // The upper box always takes the lower box's size in this mode.
                        _oFiltroHasta.Size = _oFiltroDesde.Size;

                        // Height is recalculated from the upper box position, replacing the
                        // earlier increments: a box at y 14 gives 14 + 34 = 48, and with one wrap
                        // and a 20 pixel box, y is 39 and Height 73.
                        this.Height = _oFiltroHasta.Location.Y + (24+top_rectangulo);
                       
                    }
                    else
                    {
                        // Single value layout: only the upper box stays visible, at the fixed x
                        // 140 left after the title.
                        ewchkboxTodos.Visible = false;
                        _oFiltroDesde.Visible = false;
                        ewlabelDesde.Visible = false;
                        ewlabelHasta.Visible = false;
                        _oFiltroHasta.Location = new System.Drawing.Point(Desplazamiento_x, Desplazamiento_y + top_rectangulo + 4);
                        _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.Height = _oFiltroHasta.Location.Y + (24+top_rectangulo);
                    }

                    break;
                // Title and checkbox go in oPanelTitulos docked to the top; both boxes, 170 wide
                // and stacked, go in oPanelControles below it. Their labels are hidden.
                case ModoVisual.Compacto:
                    Inicializar_Estilos();

                    this.Width = 250;
                    ewRecuadro1.Visible = false;                    
                    // The title is docked left and the checkbox docked right inside the title
                    // panel, whose height follows the title label.
                    oPanelTitulos.Controls.Add(ewlabelTitulo);
                    oPanelTitulos.Controls.Add(ewchkboxTodos);
                    
                    ewlabelTitulo.Dock = DockStyle.Left;
                    ewlabelTitulo.Text = _TituloFiltro.Trim();
                    ewlabelTitulo.TextAlign = ContentAlignment.MiddleRight;
                    ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                    
                    ewchkboxTodos.Dock = DockStyle.Right;
                    
                    oPanelTitulos.Dock = DockStyle.Top;
                    oPanelTitulos.Height = ewlabelTitulo.Height;
                    oPanelTitulos.Visible = true;
                    oPanelTitulos.Width = this.Width;
                    this.Controls.Add(oPanelTitulos);

                    // The bounds are positioned from the checkbox's location even though they sit
                    // in a different panel.
                    oPanelControles.Controls.Add(ewlabelDesde);
                    oPanelControles.Controls.Add(ewlabelHasta);
                    oPanelControles.Controls.Add(_oFiltroDesde);
                    oPanelControles.Controls.Add(_oFiltroHasta);
                    oPanelControles.Width = this.Width;
                    oPanelControles.Visible = true;

                    oPanelControles.Location = new System.Drawing.Point(0, oPanelTitulos.Height);
                    this.Controls.Add(oPanelControles);

                    ewlabelTitulo.Visible = true;

                    ewchkboxTodos.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

                    ewlabelDesde.Visible = false;
                    ewlabelDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 3, 3);
                    ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelHasta.Visible = false;
                    ewlabelHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 3, _oFiltroDesde.Height + 5);
                    ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    _oFiltroDesde.Location = new System.Drawing.Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, ewchkboxTodos.Location.Y);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Location = new System.Drawing.Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, _oFiltroDesde.Location.Y + _oFiltroDesde.Height + 5);
                    _oFiltroHasta.Width = 170;
                    // Height adds the title panel height to the bottom of the upper box plus 5
                    // pixels.
                    this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 5 + oPanelTitulos.Height;
                    break;
                // Everything sits inside ewRecuadro1 filling a 250 pixel control: checkbox at (8,
                // 22), then two stacked 170 pixel boxes to its right with their labels hidden and
                // no title.
                case ModoVisual.CompactoPanel:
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

                    // The checkbox position is fixed, and the box x is derived from its width, so
                    // a longer caption pushes both boxes right.
                    ewchkboxTodos.Location = new System.Drawing.Point(8, 22);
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

                    // The second box starts one box height plus 5 pixels below y 21; for a 20
                    // pixel box that is y 46.
                    _oFiltroDesde.Location = new System.Drawing.Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Location = new System.Drawing.Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21 + _oFiltroHasta.Height + 5);
                    _oFiltroHasta.Width = 170;

                    // The height leaves 12 pixels under the upper box for the frame border.
                    this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;
                    break;
                // Two rows inside ewRecuadro1: the checkbox and Desde row on top, a "Lista"
                // caption and the Hasta row below, with labels at x 75 and boxes just after them.
                case ModoVisual.Compacto2Lineas:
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

                    // Forcing Checked true fires the checkbox handler when the state changes after
                    // load, clearing both boxes; the handler runs again at the end of this method
                    // anyway.
                    ewchkboxTodos.Checked = true;
                    ewchkboxTodos.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                    ewchkboxTodos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    ewchkboxTodos.Location = new System.Drawing.Point(5 , 13);
                    ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelDesde.Visible = true;
                    ewlabelDesde.Location = new Point(75, 15);
                    ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(75, 15 + _oFiltroDesde.Height + 5);
                    ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelTitulo.Visible = true;
                    // The title is replaced with the fixed caption "Lista" in the label font, and
                    // placed under the checkbox to the left of the Hasta row.
                    ewlabelTitulo.Text = "Lista";
                    ewlabelTitulo.Font = ewlabelHasta.Font;
                    ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(ewlabelTitulo.Text, ewlabelTitulo.Font).Width);
                    ewlabelTitulo.Location = new Point(ewchkboxTodos.Location.X, 14 + _oFiltroDesde.Height + 5);
                    ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    _oFiltroDesde.Location = new System.Drawing.Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Location = new System.Drawing.Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2 + _oFiltroHasta.Height + 5);
                    _oFiltroHasta.Width = 170;



                    this.Controls.Add(ewRecuadro1);
                    ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;

                    this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 8;
                    // Width is recomputed to fit: upper box x plus 170 plus 12, replacing the
                    // earlier 265.
                    this.Width = ewRecuadro1.Width = _oFiltroHasta.Location.X + _oFiltroHasta.Width + 12;

                    break;
                // Three rows: a title panel docked at the top of ewRecuadro1, then a controls
                // panel with the Desde and Hasta rows stacked below it.
                case ModoVisual.Compacto3Lineas:
                    Inicializar_Estilos();

                    this.Width = 250; ewRecuadro1.Width = 250;

                    //Titulos
                    oPanelTitulos.Controls.Add(ewlabelTitulo);
                    // The checkbox is docked right in the title panel and the "Lista" caption is
                    // placed 5 pixels to its left.
                    oPanelTitulos.Controls.Add(ewchkboxTodos);
                    oPanelTitulos.Width = ewRecuadro1.Width;
                    oPanelTitulos.Visible = true;
                    oPanelTitulos.Height = ewlabelTitulo.Height; ;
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

                    //Controles
                    oPanelControles.Controls.Add(ewlabelDesde);
                    oPanelControles.Controls.Add(ewlabelHasta);
                    oPanelControles.Controls.Add(_oFiltroDesde);
                    oPanelControles.Controls.Add(_oFiltroHasta);
                    oPanelControles.Width = ewRecuadro1.Width - 4;
                    oPanelControles.Visible = true;
                    ewRecuadro1.Controls.Add(oPanelControles);
                    // The controls panel starts 2 pixels below the title panel; its height is set
                    // after the boxes are placed.
                    oPanelControles.Location = new Point(1, oPanelTitulos.Location.Y + oPanelTitulos.Height + 2);

                    ewlabelDesde.Visible = true;
                    ewlabelDesde.Location = new Point(1, 5);
                    ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(1, 5 + _oFiltroDesde.Height + 5);
                    ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    _oFiltroDesde.Location = new System.Drawing.Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, 3);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroDesde.Width = 170;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Location = new System.Drawing.Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y + _oFiltroHasta.Height + 5);
                    _oFiltroHasta.Width = 170;

                    oPanelControles.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 3;
                    // Height adds the title panel's bottom to the upper box's bottom inside the
                    // controls panel, plus 12 pixels for the frame.
                    this.Height = oPanelTitulos.Location.Y + oPanelTitulos.Height + _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;

                    break;
                // One row in a 500 pixel frame: checkbox, Desde label, 170 pixel Desde box, Hasta
                // label, 170 pixel Hasta box, each 5 pixels after the previous one.
                case ModoVisual.ShortLine:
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

                    ewchkboxTodos.Location = new Point(8, 22);
                    ewchkboxTodos.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    ewchkboxTodos.Dock = DockStyle.None;
                    ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelDesde.Visible = true;
                    // Each x is the previous control's right edge plus 5, so wider captions or
                    // checkbox text push later controls right, possibly past the 500 pixel width.
                    ewlabelDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, 24);
                    ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    ewlabelDesde.Dock = DockStyle.None;

                    _oFiltroDesde.Location = new System.Drawing.Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 5, 21);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroDesde.Dock = DockStyle.None;
                    _oFiltroDesde.Width = 170;

                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(_oFiltroDesde.Location.X + _oFiltroDesde.Width + 5, 24);
                    ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    ewlabelHasta.Dock = DockStyle.None;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Dock = DockStyle.None;
                    _oFiltroHasta.Location = new System.Drawing.Point(ewlabelHasta.Location.X + ewlabelHasta.Width + 5, 21);
                    _oFiltroHasta.Width = 170;

                    // The height depends only on the upper box: its y of 21 plus its height plus
                    // 12.
                    int height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;
                    this.Height = height;
                    break;
                // Fixed 700 pixel layout with hard-coded positions: labels at x 111 and 398 and
                // boxes at x 156 and 445, all on one row.
                case ModoVisual.Listados:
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

                    ewchkboxTodos.Location = new System.Drawing.Point(8, 22);
                    ewchkboxTodos.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    ewchkboxTodos.Dock = DockStyle.None;
                    ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    ewlabelDesde.Visible = true;
                    // The Desde box keeps whatever width it already had, while the Hasta box is
                    // set to 237.
                    ewlabelDesde.Location = new Point(111, 24);
                    ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;


                    ewlabelHasta.Visible = true;
                    ewlabelHasta.Location = new Point(398, 24);
                    ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    _oFiltroDesde.Location = new System.Drawing.Point(156, 21);
                    _oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    _oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _oFiltroHasta.Location = new System.Drawing.Point(445, 21);
                    _oFiltroHasta.Width = 237;

                    this.Height = _oFiltroHasta.Location.Y + _oFiltroHasta.Height + 12;
                    break;
            }

            //Para que oculte o muestre el chkBox Todos
            ewchkboxTodos_CheckedChanged(null, null);
        }


        /// <summary>
        /// Docked controls ignore Location, so both boxes are undocked before any mode places them
        /// by coordinates.
        /// </summary>
        protected override void Inicializar_Estilos()
        {
            base.Inicializar_Estilos();

            // The base setup runs first so these settings are not overwritten by it.
            _oFiltroDesde.Dock = DockStyle.None;
            _oFiltroHasta.Dock = DockStyle.None;
        }

    }
}
