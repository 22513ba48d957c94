using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Range filter whose state lives partly in ewFiltro members (_Desde, _Hasta, _lDesde, _lHasta,
    /// _lAntes_del_Load) and partly in the two txtAlbaranDoc ends it is given.
    /// </summary>
    public class txtFiltroAlbaranDoc : brinoria.txtbox.Clases.ewFiltro
    {
        /// <summary>
        /// Container that owns toolTip1; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Backing store for _oFiltroDesde; the public property only forwards get and set to it.
        /// </summary>
        private brinoria.docsven.UserControls.txtAlbaranDoc _poFiltroDesde { get; set; }
        /// <summary>
        /// The Desde end. It must be assigned before the control loads, because OnLoad subscribes
        /// to its txtAlbaranDocNum and cmbAlbaranDocSerie events without a null check.
        /// </summary>
        public virtual brinoria.docsven.UserControls.txtAlbaranDoc _oFiltroDesde
        { 
            get
            {
                return this._poFiltroDesde; 
            }
            set
            {
                this._poFiltroDesde = value;
            }
        }

        private brinoria.docsven.UserControls.txtAlbaranDoc _poFiltroHasta { get; set; }
        /// <summary>
        /// The Hasta end, with the same load-time requirement as _oFiltroDesde;
        /// TractamentCanviDesde may overwrite its series letter and number by copying from Desde.
        /// </summary>
        public virtual brinoria.docsven.UserControls.txtAlbaranDoc _oFiltroHasta
        { 
            get
            {
                return this._poFiltroHasta; 
            }
            set
            {
                this._poFiltroHasta = value;
            }
        }

        #region Variables Color
        /// <summary>
        /// Background colour captured at the end of _Init, before any layout or filter colouring is
        /// applied.
        /// </summary>
        private Color loColorBack;
        #endregion
        /// <summary>
        /// Read once per instance from the global variable wl_sage50; in the Graficos layout it
        /// selects a regular rather than bold title font.
        /// </summary>
        private Boolean _lSage50 = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_sage50"));
        /// <summary>
        /// True only while CopiarValoresEntreControles writes into the Hasta end, so
        /// TractamentCanviHasta does not call _ValidarFiltro for values that come from the copy
        /// rather than from the user.
        /// </summary>
        private bool _copiandoValores;

        /// <summary>
        /// Both constructors funnel into _Init; the second passes tlEditando on to ewFiltro first.
        /// </summary>
        public txtFiltroAlbaranDoc() { _Init(); }
        public txtFiltroAlbaranDoc(bool tlEditando = false) : base(tlEditando) { _Init(); }
        void _Init()
        {
            InitializeComponent();
            this.ewlabelTitulo.Name = "ewlabelTitulo";
            this.ewlabelDesde.Name = "ewlabelDesde";
            this.ewlabelHasta.Name = "ewlabelHasta";
            // Uses the runtime type name, so a subclass reports its own name rather than this
            // class's.
            this._Descripcion = this.GetType().Name;
            this.ewRecuadro1.Text = this._TituloFiltro;
            this.ewchkboxTodos.Text = "Todos";
            this.ewchkboxTodos.AutoSize = true;
            this.ewchkboxTodos.Checked = true;
            this.ewlabelDesde.Text = "Desde";
            this.ewlabelDesde.AutoSize = true;
            this.ewlabelHasta.Text = "Hasta";
            this.ewlabelHasta.AutoSize = true;

            this.DoubleBuffered = true;
            loColorBack = this.BackColor;
        }
        /// <summary>
        /// Event wiring is skipped in the designer, where the ends may not be assigned. The four
        /// subscriptions made here are the ones EwchkboxTodos_CheckedChanged later detaches and
        /// reattaches.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                // Manejados de eventos
                this.ewchkboxTodos.CheckedChanged += this.EwchkboxTodos_CheckedChanged;
                // For each end, a change of number text and a change of series code both lead to
                // that end's TractamentCanvi method.
                _oFiltroDesde.txtAlbaranDocNum.TextChanged += this._oFiltroDesde_ValueChanged;
                _oFiltroHasta.txtAlbaranDocNum.TextChanged += this._oFiltroHasta_ValueChanged;
                _oFiltroDesde.cmbAlbaranDocSerie._Codigo_Cambiado += CmbAlbaranDocSerieDesde__Codigo_Cambiado;
                _oFiltroHasta.cmbAlbaranDocSerie._Codigo_Cambiado += CmbAlbaranDocSerieHasta__Codigo_Cambiado;

                // A filter still at ModoVisual.None falls back to the Graficos layout.
                if (this._eModoVisual==brinoria.txtbox.Clases.ewFiltro.ModoVisual.None)
                {
                    this._ModoVisual = brinoria.txtbox.Clases.ewFiltro.ModoVisual.Graficos;
                }
            }
            // Cleared even in design mode; until this point _ValidarFiltro does nothing, so
            // changes made while the form is still loading are never compared.
            this._lAntes_del_Load = false;
        }

        void CmbAlbaranDocSerieHasta__Codigo_Cambiado()
        {
            TractamentCanviHasta();
        }

        void CmbAlbaranDocSerieDesde__Codigo_Cambiado()
        {
            TractamentCanviDesde();
        }

        void _oFiltroDesde_ValueChanged(object sender, EventArgs e)
        {
            TractamentCanviDesde();
        }
        void TractamentCanviDesde()
        {
            this._Desde = ObtenerValorDelControl(this._oFiltroDesde);
            if (ElControlTieneValores(this._oFiltroDesde))
            {
                _lDesde = true;
                // After load, unchecking runs EwchkboxTodos_CheckedChanged, whose unchecked branch
                // only switches on the filter colour.
                ewchkboxTodos.Checked = false;
                if (_lHasta && PasoDeValoresTerminado())
                {
                    this._ValidarFiltro();
                }
                else
                {
                    CopiarValoresEntreControles(_oFiltroDesde, _oFiltroHasta);
                }
            }
            else
            {
                _lDesde = false;
            }
        }
        /// <summary>
        /// Returns false only when Desde is exactly one character longer than Hasta and begins with
        /// it, meaning Hasta still holds the copy from the previous keystroke. Any other pair,
        /// including equal or unrelated values, returns true. For ends without series the trimmed
        /// values are just the digits.
        /// </summary>
        private bool PasoDeValoresTerminado()
        {

            string desde = ObtenerValorDelControl(this._oFiltroDesde).Trim();
            string hasta = ObtenerValorDelControl(this._oFiltroHasta).Trim();

            //    1702025    17020254
            //funciona comparando los valores intermedios que estan analizando.
            //solamente cuando hay un pardido total de caracteres sera el caso que se puede comparar correctamente
            //por eso comparamos de esta manera
            return (!((desde.Length - hasta.Length == 1) && desde.StartsWith(hasta)));
        }
        /// <summary>
        /// The letter is copied only when the source filters by series; otherwise the target's
        /// letter is blanked. The flag is raised around both assignments so any Hasta change
        /// handling they cause skips validation.
        /// </summary>
        private void CopiarValoresEntreControles(brinoria.docsven.UserControls.txtAlbaranDoc origen, brinoria.docsven.UserControls.txtAlbaranDoc destino)
        {
            _copiandoValores = true;
            destino._Letra = origen.FiltroSerie ? origen._Letra : "";
            destino._Numero = origen._Numero;
            _copiandoValores = false;
        }


        /// <summary>
        /// Builds the fixed-width text used as _Desde and _Hasta. With series: letter, then number
        /// left-padded to 8, e.g. A and 123 give "A     123". Without series: number left-padded to
        /// 10, e.g. 123 gives seven spaces then 123. A number already longer than the width is kept
        /// whole.
        /// </summary>
        private string ObtenerValorDelControl(brinoria.docsven.UserControls.txtAlbaranDoc ctrltxtAlbaran)
        {
            String valor = String.Empty;
            if (ctrltxtAlbaran.FiltroSerie)
            {
                valor = string.Format("{0}{1}", ctrltxtAlbaran._Letra, ctrltxtAlbaran._Numero.PadLeft(8));
            }
            else
            {
                valor = String.Format("{0}", ctrltxtAlbaran._Numero.PadLeft(10));
            }
            return valor;
        }

        /// <summary>
        /// True when either the letter or the number holds non-whitespace text, so a series letter
        /// alone already counts as a value.
        /// </summary>
        private bool ElControlTieneValores(brinoria.docsven.UserControls.txtAlbaranDoc ctrltxtAlbaran)
        {
            return !(string.IsNullOrWhiteSpace(ctrltxtAlbaran._Letra) && string.IsNullOrWhiteSpace(ctrltxtAlbaran._Numero));

        }
        /// <summary>
        /// Looks only at the number; _ValidarFiltro uses it so a Hasta holding just a series letter
        /// is not compared.
        /// </summary>
        private bool ElControlTieneNumeroInformado(brinoria.docsven.UserControls.txtAlbaranDoc ctrltxtAlbaran)
        {
            return !(string.IsNullOrWhiteSpace(ctrltxtAlbaran._Numero));
        }

        void _oFiltroHasta_ValueChanged(object sender, EventArgs e)
        {
            TractamentCanviHasta();
        }
        /// <summary>
        /// Counterpart of TractamentCanviDesde without the copy step: Hasta never writes back into
        /// Desde. Validation needs Desde to be set and no copy to be in progress.
        /// </summary>
        private void TractamentCanviHasta()
        {
            this._Hasta = ObtenerValorDelControl(this._oFiltroHasta);
            if (ElControlTieneValores(this._oFiltroHasta))
            {
                _lHasta = true;
                ewchkboxTodos.Checked = false;

                if (_lDesde && !_copiandoValores)
                {
                    this._ValidarFiltro();
                }
            }
            else
            {
                _lHasta = false;
            }
        }
        /// <summary>
        /// Does nothing before OnLoad has finished or when Hasta has no number; otherwise hands
        /// both ends to the Desde control's CompareTo.
        /// </summary>
        protected override void _ValidarFiltro()
        {
            if (!_lAntes_del_Load)
            {
                if (ElControlTieneNumeroInformado(_oFiltroHasta))
                {
                    this._oFiltroDesde.CompareTo(this._oFiltroHasta);
                }
            }
        }
        /// <summary>
        /// Both values are captured before clearing, because clearing changes what
        /// ObtenerValorDelControl returns. Only the numbers are cleared; series letters stay. The
        /// error message appears only when the captured values differed, and the cast requires the
        /// hosting form to be a FormBase.
        /// </summary>
        public virtual void _Reset_values()
        {
            
            String tcValorDesde = ObtenerValorDelControl(this._oFiltroDesde);
            String tcValorHasta = ObtenerValorDelControl(this._oFiltroHasta);
            
            this._oFiltroDesde._Numero = string.Empty;
            this._lDesde = false;
            this._oFiltroHasta._Numero = string.Empty;
            this._lHasta = false;
            this._oFiltroDesde.Focus();

            brinoria.formul.FormBase foForm = ((brinoria.formul.FormBase)(this.FindForm()));
            if (tcValorDesde != tcValorHasta)
            {
                foForm._MessageBox("El valor inicial de filtro no puede ser mayor que el final.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }
        private void EwchkboxTodos_CheckedChanged(object sender, EventArgs e)
        {
            if (ewchkboxTodos.Checked)
            {
                this._oFiltroDesde.txtAlbaranDocNum.TextChanged -= this._oFiltroDesde_ValueChanged;
                _oFiltroHasta.txtAlbaranDocNum.TextChanged -= this._oFiltroHasta_ValueChanged;
                _oFiltroDesde.cmbAlbaranDocSerie._Codigo_Cambiado -= CmbAlbaranDocSerieDesde__Codigo_Cambiado;
                _oFiltroHasta.cmbAlbaranDocSerie._Codigo_Cambiado -= CmbAlbaranDocSerieHasta__Codigo_Cambiado;

                this._Desde = "";
                this._Hasta = "";
                this._lDesde = this._lHasta = false;
                this._oFiltroHasta._Numero = string.Empty;
                this._oFiltroDesde._Numero = string.Empty;
                this._oFiltroDesde._Letra = string.Empty;
                this._oFiltroHasta._Letra = string.Empty;
                this._oFiltroDesde.Enabled = true;
                this._oFiltroHasta.Enabled = true;

                // Each -= above is matched by a += here, so this run does not add an extra
                // subscription for a handler that was already attached once.
                this._oFiltroDesde.txtAlbaranDocNum.TextChanged += this._oFiltroDesde_ValueChanged;
                _oFiltroHasta.txtAlbaranDocNum.TextChanged += this._oFiltroHasta_ValueChanged;
                _oFiltroDesde.cmbAlbaranDocSerie._Codigo_Cambiado += CmbAlbaranDocSerieDesde__Codigo_Cambiado;
                _oFiltroHasta.cmbAlbaranDocSerie._Codigo_Cambiado += CmbAlbaranDocSerieHasta__Codigo_Cambiado;
                this._DesactivateFilterColor(this);
            }
            else
            {
                this._ActivateFilterColor(this);
            }
        }
        /// <summary>
        /// Both ends are shown at width 140 with _Valor_Vacio and _Validar_Valores off. At 140 the
        /// Graficos test for ends wider than 300 px does not trigger.
        /// </summary>
        protected override void _Parametrizacion_Demorada()
        {
            this._oFiltroDesde.Visible = true;
            this._oFiltroDesde.Width = 140;
            this._oFiltroHasta.Visible = true;
            this._oFiltroHasta.Width = 140;

            this._oFiltroDesde._Valor_Vacio = this._oFiltroHasta._Valor_Vacio= false;
            this._oFiltroDesde._Validar_Valores = this._oFiltroHasta._Validar_Valores =false; //Capturen valores específicos
        }
        public override void _Modificar_Estilo_Visual(brinoria.txtbox.Clases.ewFiltro.ModoVisual _eModoVisual)
        {
            switch (_eModoVisual)
            {
                // Graficos places everything directly on the control in one row between 1 px grey
                // lines at top and bottom, and switches to two rows when the Desde end is wide.
                case brinoria.txtbox.Clases.ewFiltro.ModoVisual.Graficos:
                    Inicializar_Estilos();

                    this.BorderStyle = BorderStyle.None;

                    if (_eModoVisual == brinoria.txtbox.Clases.ewFiltro.ModoVisual.Graficos)
                    {
                        this.ewLineTop.Visible = true;
                        this.ewLineTop.BackColor = Color.FromArgb(220, 220, 220);
                        this.ewLineTop.Margin = new System.Windows.Forms.Padding(0);
                        this.ewLineTop.Padding = new System.Windows.Forms.Padding(0);
                        this.ewLineTop.MinimumSize = new Size(0, 1);
                        this.ewLineTop.MaximumSize = new Size(0, 1);
                        this.ewLineTop.Dock = DockStyle.Top;
                        this.ewLineTop.AutoSize = true;

                        // The bottom line is hidden when _OcultarLineaInferior is set.
                        this.ewLineBottom.Visible = !this._OcultarLineaInferior;
                        this.ewLineBottom.BackColor = Color.FromArgb(220, 220, 220);
                        this.ewLineBottom.Margin = new System.Windows.Forms.Padding(0);
                        this.ewLineBottom.Padding = new System.Windows.Forms.Padding(0);
                        this.ewLineBottom.MinimumSize = new Size(0, 1);
                        this.ewLineBottom.MaximumSize = new Size(0, 1);
                        this.ewLineBottom.AutoSize = true;
                        this.ewLineBottom.Dock = DockStyle.Bottom;
                        
                    }

                    this.Margin = new System.Windows.Forms.Padding(0);
                    this.Width = 700;
                    this.ewRecuadro1.Width = 700;

                    // x is the left edge of the next control, y is the top margin, and
                    // verticaldesplazamiento is the extra top offset of the Hasta row.
                    var x = 8;
                    var y = 10;

                    var verticaldesplazamiento = 0;
                    var anchocaptura = 150;
                    var es2Lineas = false;

                    this.ewRecuadro1.Visible = false;
                    this.oPanelTitulos.Visible = false;
                    this.oPanelControles.Visible = false;
                    this.Controls.Add(this.ewLineTop);
                    this.Controls.Add(this.ewLineBottom);
                    this.Controls.Add(this.ewchkboxTodos);
                    this.Controls.Add(this.ewlabelDesde);
                    this.Controls.Add(this.ewlabelHasta);
                    this.Controls.Add(this.ewlabelTitulo);
                    this.Controls.Add(_oFiltroDesde);
                    this.Controls.Add(_oFiltroHasta);
                    
                    // An end wider than 300 px starts in two-row mode, with Hasta placed under
                    // Desde.
                    if (this._oFiltroDesde.Width > 300)
                    {
                        verticaldesplazamiento += this._oFiltroHasta.Height + 5;
                        this.Height += _oFiltroHasta.Height + 5;
                        es2Lineas = true;
                    }

                    this.ewlabelTitulo.Visible = true;
                    this.ewlabelTitulo.Text = this._TituloFiltro.Trim();
                    this.ewlabelTitulo.Font = new Font(this.ewlabelTitulo.Font, _lSage50 ? FontStyle.Regular : FontStyle.Bold);
                    var textWidth = TextRenderer.MeasureText(this.ewlabelTitulo.Text, this.ewlabelTitulo.Font);
                    if (textWidth.Width>this.ewlabelTitulo.Width)
                    {
                        this.ewlabelTitulo.Width = Convert.ToInt32(textWidth.Width);
                    }
                    this.ewlabelTitulo.Location = new Point(x, y + 5);
                    this.ewlabelTitulo.Dock = DockStyle.None;
                    this.ewlabelTitulo.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    // 140 is also the x where the checkbox column begins just below.
                    _Comprobacion_longitud_titulo(this.ewlabelTitulo, 140);

                    x = 140;

                    this.ewchkboxTodos.Location = new Point(x, y + 5);
                    this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                    this.ewchkboxTodos.Dock = DockStyle.None;
                    this.ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    // Each control starts 5 px after the previous one's right edge; the Desde
                    // label gets an extra 35 px gap.
                    x = this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width + 5;

                    this.ewlabelDesde.Visible = true;
                    this.ewlabelDesde.Location = new Point(x + 35, y + 5);
                    this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    x = this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 5;

                    this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    this._oFiltroDesde.Location = new Point(x, y);
                    
                    
                    if (es2Lineas)
                    {
                        x = this.ewlabelDesde.Location.X;
                        this.Height += _oFiltroHasta.Height + 5;
                    }
                    else
                    {
                        // x + Width + 5 + (150 - Width) reduces to Desde's X + 155, so the Hasta
                        // label column does not depend on Desde's width. Example: Desde at x 285
                        // puts Hasta's label at 440.
                        x = this._oFiltroDesde.Location.X + this._oFiltroDesde.Width + 5 + (anchocaptura - this._oFiltroDesde.Width);
                    }

                    // Falls back to two rows when Hasta, taken as wide as Desde, would pass the
                    // 700 px width. Continuing the example, 440 + 140 + 5 = 585 fits; a Desde
                    // wider than 255 px would not.
                    if (!es2Lineas && this.Width < x + this._oFiltroDesde.Width + 5)
                    {
                        verticaldesplazamiento += this._oFiltroHasta.Height + 5;
                        this.Height += _oFiltroHasta.Height + 5;
                        es2Lineas = true;
                    }

                    this.ewlabelHasta.Visible = true;
                    this.ewlabelHasta.Location = new Point(x, verticaldesplazamiento + y + 5);
                    this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    // In two rows Hasta lines up under Desde; in one row it follows its own label.
                    if (es2Lineas)
                    {
                        x = this._oFiltroDesde.Location.X;
                    }
                    else
                    {
                        x = this.ewlabelHasta.Location.X + this.ewlabelHasta.Width + 5;
                    }
                    this._oFiltroHasta.Location = new Point(x, verticaldesplazamiento + y);
                    
                    this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    // Hasta takes Desde's size, so both ends render the same.
                    this._oFiltroHasta.Size = _oFiltroDesde.Size;

                    // Height is Hasta's top plus a 24 px row plus the y margin; with one row that
                    // is 10 + 24 + 10 = 44.
                    this.Height = this._oFiltroHasta.Location.Y + 24 + y;

                    break;
                case brinoria.txtbox.Clases.ewFiltro.ModoVisual.Compacto:
                    Inicializar_Estilos();

                    this.Width = 250;
                    this.ewRecuadro1.Visible = false;
                    this.oPanelTitulos.Controls.Add(this.ewlabelTitulo);
                    this.oPanelTitulos.Controls.Add(this.ewchkboxTodos);
                    this.ewlabelTitulo.Dock = DockStyle.Left;
                    ewlabelTitulo.Text = this._TituloFiltro.Trim();
                    ewlabelTitulo.TextAlign = ContentAlignment.MiddleRight;
                    this.ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(this.ewlabelTitulo.Text, this.ewlabelTitulo.Font).Width);
                    this.ewchkboxTodos.Dock = DockStyle.Right;
                    this.oPanelTitulos.Dock = DockStyle.Top;
                    this.oPanelTitulos.Height = this.ewlabelTitulo.Height;
                    this.oPanelTitulos.Visible = true;
                    this.oPanelTitulos.Width = this.Width;
                    this.Controls.Add(this.oPanelTitulos);

                    this.oPanelControles.Controls.Add(this.ewlabelDesde);
                    this.oPanelControles.Controls.Add(this.ewlabelHasta);
                    this.oPanelControles.Controls.Add(this._oFiltroDesde);
                    this.oPanelControles.Controls.Add(this._oFiltroHasta);
                    this.oPanelControles.Width = this.Width;
                    this.oPanelControles.Visible = true;
                    this.oPanelControles.Location = new Point(0, this.oPanelTitulos.Height);
                    this.Controls.Add(this.oPanelControles);

                    ewlabelTitulo.Visible = true;
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;


                    this.ewlabelDesde.Visible = false;
                    this.ewlabelDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 3, 3);
                    this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this.ewlabelHasta.Visible = false;
                    this.ewlabelHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 3, this._oFiltroDesde.Height + 5);
                    this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this._oFiltroDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, ewchkboxTodos.Location.Y);
                    this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    this._oFiltroDesde.Width = 170;

                    this._oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    this._oFiltroHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width + 5, this._oFiltroDesde.Location.Y + this._oFiltroDesde.Height + 5);
                    this._oFiltroHasta.Width = 170;

                    // The controls panel sits below the title strip, so the strip's height is
                    // added to Hasta's bottom edge.
                    this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 5 + this.oPanelTitulos.Height;

                    break;
                // CompactoPanel puts everything inside ewRecuadro1, hides the title and both range
                // labels, and stacks the two 170 px ends to the right of the checkbox.
                case brinoria.txtbox.Clases.ewFiltro.ModoVisual.CompactoPanel:
                    Inicializar_Estilos();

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
                    ewchkboxTodos.Location = new Point(8, 22);
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                    this.ewchkboxTodos.Dock = DockStyle.None;
                    this.ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this.ewlabelDesde.Visible = false;
                    this.ewlabelDesde.Location = new Point(111, 24);
                    this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this.ewlabelHasta.Visible = false;
                    this.ewlabelHasta.Location = new Point(111, 24 + this._oFiltroDesde.Height + 5);
                    this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this._oFiltroDesde.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21);
                    this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    this._oFiltroDesde.Width = 170;

                    this._oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    // Hasta goes one end's height plus 5 px below Desde's top of 21; the control
                    // height is then Hasta's bottom plus 12.
                    this._oFiltroHasta.Location = new Point(ewchkboxTodos.Location.X + ewchkboxTodos.Width, 21 + this._oFiltroHasta.Height + 5);
                    this._oFiltroHasta.Width = 170;

                    this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 12;

                    break;
                // Compacto2Lineas puts the checkbox, with its box on the right, at the top left,
                // the text Lista under it, and the labelled Desde and Hasta ends in two rows
                // beside them.
                case brinoria.txtbox.Clases.ewFiltro.ModoVisual.Compacto2Lineas:
                    Inicializar_Estilos();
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

                    ewchkboxTodos.Checked = true;
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleRight;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleRight;

                    this.ewchkboxTodos.Location = new Point(5, 13);
                    this.ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this.ewlabelDesde.Visible = true;
                    this.ewlabelDesde.Location = new Point(75, 15);
                    this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this.ewlabelHasta.Visible = true;
                    this.ewlabelHasta.Location = new Point(75, 15 + this._oFiltroDesde.Height + 5);
                    this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this.ewlabelTitulo.Visible = true;
                    this.ewlabelTitulo.Text = "Lista";
                    this.ewlabelTitulo.Font = this.ewlabelHasta.Font;
                    this.ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(this.ewlabelTitulo.Text, this.ewlabelTitulo.Font).Width);

                    this.ewlabelTitulo.Location = new Point(ewchkboxTodos.Location.X, 14 + this._oFiltroDesde.Height + 5);
                    this.ewlabelTitulo.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this._oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2);
                    this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    this._oFiltroDesde.Width = 170;

                    this._oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    this._oFiltroHasta.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y - 2 + this._oFiltroHasta.Height + 5);
                    this._oFiltroHasta.Width = 170;


                    this.Controls.Add(this.ewRecuadro1);
                    this.ewRecuadro1.Dock = DockStyle.Fill;
                    this.ewRecuadro1.Visible = true;

                    //Calcular TOP y BOTTOM 
                    this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 8;
                    // Width is recomputed to Hasta's right edge plus 12; e.g. a 38 px Desde label
                    // puts Hasta at 75 + 38 + 3 = 116, giving 116 + 170 + 12 = 298.
                    this.Width = this.ewRecuadro1.Width = this._oFiltroHasta.Location.X + this._oFiltroHasta.Width + 12;

                    break;
                case brinoria.txtbox.Clases.ewFiltro.ModoVisual.Compacto3Lineas:
                    Inicializar_Estilos();

                    this.Width = 250;
                    this.ewRecuadro1.Width = 250;

                    this.oPanelTitulos.Controls.Add(ewlabelTitulo);
                    this.oPanelTitulos.Controls.Add(ewchkboxTodos);
                    this.oPanelTitulos.Width = this.ewRecuadro1.Width;
                    this.oPanelTitulos.Visible = true;
                    this.oPanelTitulos.Height = this.ewlabelTitulo.Height;
                    this.ewRecuadro1.Controls.Add(oPanelTitulos);

                    this.oPanelTitulos.Dock = DockStyle.Top;
                    this.oPanelTitulos.Location = new Point(1, 1);

                    this.ewchkboxTodos.Dock = DockStyle.Right;

                    this.ewlabelTitulo.Visible = true;
                    this.ewlabelTitulo.Text = "Lista";
                    this.ewlabelTitulo.Width = Convert.ToInt32(TextRenderer.MeasureText(this.ewlabelTitulo.Text, this.ewlabelTitulo.Font).Width);
                    this.ewlabelTitulo.Location = new Point(ewchkboxTodos.Location.X - 5 - ewlabelTitulo.Width, ewchkboxTodos.Location.Y + 2);
                    this.ewlabelTitulo.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this.Controls.Add(this.ewRecuadro1);
                    this.ewRecuadro1.Dock = DockStyle.Fill;
                    ewRecuadro1.Visible = true;

                    this.oPanelControles.Controls.Add(this.ewlabelDesde);
                    this.oPanelControles.Controls.Add(this.ewlabelHasta);
                    this.oPanelControles.Controls.Add(this._oFiltroDesde);
                    this.oPanelControles.Controls.Add(this._oFiltroHasta);
                    this.oPanelControles.Width = this.ewRecuadro1.Width - 4;
                    this.oPanelControles.Visible = true;
                    this.ewRecuadro1.Controls.Add(this.oPanelControles);

                    this.oPanelControles.Location = new Point(1, this.oPanelTitulos.Location.Y + this.oPanelTitulos.Height + 2);

                    this.ewlabelDesde.Visible = true;
                    this.ewlabelDesde.Location = new Point(1, 5);
                    this.ewlabelDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);


                    this.ewlabelHasta.Visible = true;
                    this.ewlabelHasta.Location = new Point(1, 5 + this._oFiltroDesde.Height + 5);
                    this.ewlabelHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this._oFiltroDesde.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, 3);
                    this._oFiltroDesde.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    this._oFiltroDesde.Width = 170;

                    this._oFiltroHasta.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    this._oFiltroHasta.Location = new Point(ewlabelDesde.Location.X + ewlabelDesde.Width + 3, ewlabelDesde.Location.Y + this._oFiltroHasta.Height + 5);
                    this._oFiltroHasta.Width = 170;

                    this.oPanelControles.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 3;
                    // Height adds the title strip's bottom edge to Hasta's bottom edge inside the
                    // controls panel, plus 12 px.
                    this.Height = this.oPanelTitulos.Location.Y + this.oPanelTitulos.Height + this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 12;

                    break;
                case brinoria.txtbox.Clases.ewFiltro.ModoVisual.ShortLine:
                    Inicializar_Estilos();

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
                    // Right-aligned by position: 5 px in from the 500 px width set above.
                    ewchkboxTodos.Location = new Point(this.Width - ewchkboxTodos.Width - 5, 1);
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
                    this.ewchkboxTodos.Dock = DockStyle.None;
                    this.ewchkboxTodos.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                    this.ewlabelDesde.Visible = true;
                    // This places "Desde" at the left edge below the checkbox, and both ends follow
                    // it in one row.
                    this.ewlabelDesde.Location = new Point(5, 24);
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

                    // Height is Hasta's bottom edge plus 12; with a 20 px tall end that is 21 + 20
                    // + 12 = 53.
                    var tiLabelPos = (this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 12);
                    this.Height = tiLabelPos;

                    break;
                // Listados uses fixed coordinates in a 700 px ewRecuadro1: labels at x 111 and
                // 398, ends at 156 and 445 on one row; only Hasta's width is set here.
                case brinoria.txtbox.Clases.ewFiltro.ModoVisual.Listados:
                    Inicializar_Estilos();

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

                    ewlabelTitulo.Visible = false;
                    ewchkboxTodos.Location = new Point(8, 22);
                    ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
                    ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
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

                    this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 12;

                    break;



            }
            this.EwchkboxTodos_CheckedChanged(null, null);   
        }
        /// <summary>
        /// Undocks both ends after the base reset, because a docked control ignores Location and
        /// every layout above positions the ends by Location.
        /// </summary>
        protected override void Inicializar_Estilos()
        {
            base.Inicializar_Estilos();
            this._oFiltroDesde.Dock = DockStyle.None;
            this._oFiltroHasta.Dock = DockStyle.None;
        }

        /// <summary>
        /// Designer-style setup: creates the components container and the tooltip it owns, and sets
        /// font-based scaling at 6 by 13 units.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // txtFiltroAlbaranDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtFiltroAlbaranDoc";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes the components container, and with it toolTip1, only when disposing is true,
        /// then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
