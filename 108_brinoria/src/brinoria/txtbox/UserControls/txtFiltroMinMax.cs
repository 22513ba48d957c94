/*
 * Provides a numeric from/to range filter made of two amount boxes and an "all values" check box,
 * laid out by the visual mode chosen through the base filter class. Once the control loads outside
 * the designer, each box's Text is bound to the filter's _Desde/_Hasta properties. Value changes
 * only set dirty flags, and those flags are acted on when a box loses focus. On focus loss the
 * check box is cleared, the range is checked or Hasta is filled from Desde, and the typed value is
 * written back as a string. Checking the box resets both bounds to empty and zero. Every call to
 * _Modificar_Estilo_Visual ends by re-running that handler, so values and colours match the check
 * box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.txtbox.Clases;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
	/// <summary>
	/// The title, visual mode, interval flag, _Desde/_Hasta strings and the labels, panels and
	/// check box used below are not declared here; they come from ewFiltro.
	/// </summary>
	public class txtFiltroMinMax : ewFiltro
	{

		/// <summary>
		/// Dirty flags set by the boxes' ValueChanged handlers and consumed, then cleared, by the
		/// matching LostFocus handler, so checks run when the user leaves a box rather than on
		/// every value change.
		/// </summary>
		private bool llDesdeChanged;
		private bool llHastaChanged;
		private Color loColorBack;

        /// <summary>
        /// Created on first use by _SetToolTips; separate from the designer's toolTip1.
        /// </summary>
        private System.Windows.Forms.ToolTip _oToolTip;
        /// <summary>
        /// Read from the global variable table when the instance is created; when true, the
        /// Graficos title is drawn regular instead of bold.
        /// </summary>
        private bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

        private bool validarValorHasta = true;
        public bool _ValidarValorHasta
        {
            get { return this.validarValorHasta; }
            set { this.validarValorHasta = value; }
        }

		private txtImporte _poFiltroDesde { get; set; }
		/// <summary>
		/// Must be assigned before the control loads outside the designer, because OnLoad, the
		/// LostFocus handlers and every layout branch use the box directly.
		/// </summary>
		public virtual txtImporte _oFiltroDesde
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

		private txtImporte _poFiltroHasta { get; set; }
		/// <summary>
		/// Same contract as _oFiltroDesde: it must be set before load.
		/// </summary>
		public virtual txtImporte _oFiltroHasta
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

        private string _cTooltipText = "Permite acotar los datos que se van a procesar";
        [Category("Varios"),
        DefaultValue(""),
        Description("Obtiene o establece el tooltip el filtro desde - hasta importe")]
        public String _TooltipText
        {
            get
            {
                return _cTooltipText;
            }
            // Stores the text and, unless it is null, applies it to both boxes at once; a null
            // value is stored but leaves the boxes' current tooltips as they were.
            set
            {
                _cTooltipText = value;

                if (value != null)
                {
                    this._SetToolTips(_oFiltroDesde, value);
                    this._SetToolTips(_oFiltroHasta, value);
                }
            }
        }



        /// <summary>
        /// Creates the shared ToolTip on first use and attaches the text to the given control;
        /// calling again for the same control replaces its text.
        /// </summary>
        protected virtual void _SetToolTips(System.Windows.Forms.Control toControl, String tcTooltip)
        {
            if (this._oToolTip == null) { this._oToolTip = new ToolTip(); }
            this._oToolTip.SetToolTip(toControl, tcTooltip);
        }

		/// <summary>
		/// Both constructors run the same _Init; a plain new txtFiltroMinMax() binds to this
		/// parameterless overload, not to the one with the optional flag.
		/// </summary>
		public txtFiltroMinMax()
		{
			this._Init();
		}

		/// <summary>
		/// Passes the editing flag to the base constructor before initialising.
		/// </summary>
		public txtFiltroMinMax(bool tlEditando = false) : base(tlEditando)
		{
			this._Init();
		}

		private void _Init()
		{
			// Runs first because it creates the components container and toolTip1.
			InitializeComponent();
			this.ewlabelTitulo.Name = "ewlabelTitulo";
			this.ewlabelDesde.Name = "ewlabelDesde";
			this.ewlabelHasta.Name = "ewlabelHasta";
            // GetType() returns the runtime type, so a subclass reports its own name here.
            _Descripcion = this.GetType().Name;
			// Estos valores por defecto son dependientes del visual style: mirar en evento OnLoad
			this.ewRecuadro1.Text = this._TituloFiltro;
			this.ewchkboxTodos.Text = "Todos";
			this.ewchkboxTodos.AutoSize = true;
			// The filter starts unrestricted; editing either box later clears this check through
			// the LostFocus handlers.
			this.ewchkboxTodos.Checked = true;
			this.ewlabelDesde.Text = "Desde";
			this.ewlabelDesde.AutoSize = true;
			this.ewlabelHasta.Text = "Hasta";
			this.ewlabelHasta.AutoSize = true;
			this.DoubleBuffered = true;
			this.loColorBack = base.BackColor;

			this._SetToolTips(ewchkboxTodos, "Cuando está activo todos los valores son válidos");
			return;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// No es necesario que se ejecute todo esto en tiempo de diseño.
			// Esto se ha movido aqui, por la peste del parpadeo tirando del carrito de la compra
			if (!this.DesignMode)
			{
				// Handlers are attached only here, outside design mode. Because _Init already set
				// Checked = true before this point, that initial value never fired
				// ewchkboxTodos_CheckedChanged.
				this.ewchkboxTodos.CheckedChanged += ewchkboxTodos_CheckedChanged;
				this._oFiltroDesde.ValueChanged += this._oFiltroDesde_ValueChanged;
				this._oFiltroHasta.ValueChanged += this._oFiltroHasta_ValueChanged;
				this._oFiltroDesde.LostFocus += this._oFiltroDesde_LostFocus;
				this._oFiltroHasta.LostFocus += this._oFiltroHasta_LostFocus;

				// Clearing first drops any existing binding on the box, since WinForms rejects a
				// second binding to the same Text property.
				this._oFiltroDesde.DataBindings.Clear();
				this._oFiltroDesde.DataBindings.Add("Text", this, "_Desde");
				this._oFiltroHasta.DataBindings.Clear();
				this._oFiltroHasta.DataBindings.Add("Text", this, "_Hasta");
				// A filter left without a visual mode falls back to Graficos.
				if (this._eModoVisual == ModoVisual.None)
				{
					this._ModoVisual = ModoVisual.Graficos;
				}
			}
			// Cleared even in design mode; from here on _ValidarFiltro and the Desde-to-Hasta copy
			// are allowed to act.
			base._lAntes_del_Load = false;
		}

		/// <summary>
		/// Pulls the current _Hasta, then _Desde, back into the boxes through the Text binding that
		/// OnLoad added, which sits at index 0 after the Clear; a box with no binding yet is
		/// skipped.
		/// </summary>
		public override void _ReadDataBindings()
		{
			base._ReadDataBindings();
			if (this._oFiltroHasta != null && this._oFiltroHasta.DataBindings.Count > 0)
				this._oFiltroHasta.DataBindings[0].ReadValue();
			if (this._oFiltroDesde != null && this._oFiltroDesde.DataBindings.Count > 0)
				this._oFiltroDesde.DataBindings[0].ReadValue();
			return;
		}

		/// <summary>
		/// Acts only when a ValueChanged arrived since the last focus loss. Example, with interval
		/// mode after load: Desde 50 and Hasta 0 copies 50 into Hasta; Desde 50 and Hasta 30 makes
		/// _ValidarFiltro zero both boxes, so _Desde is then written as "0".
		/// </summary>
		private void _oFiltroDesde_LostFocus(System.Object sender, System.EventArgs e)
		{
			if (this.llDesdeChanged)
			{
				// Any edit ends the "all values" state; if the box was checked, this fires
				// ewchkboxTodos_CheckedChanged, which applies the active filter colour.
				this.ewchkboxTodos.Checked = false;
				if ((this._oFiltroHasta.Value == 0))
				{
					// The copy happens only after load and only when the filter works as an
					// interval.
					if (!(base._lAntes_del_Load || (!this._Intervalo)))
						this._oFiltroHasta.Value = this._oFiltroDesde.Value;
				}
				else
					this._ValidarFiltro();
				this._Desde = Convert.ToString(this._oFiltroDesde.Value);
			}
			// Reset outside the if, so a focus loss without an edit leaves nothing pending.
			this.llDesdeChanged = false;
		}

		/// <summary>
		/// Unlike Desde, Hasta is always validated, even when set to 0: with Desde 50, typing Hasta
		/// 0 gives 50 &gt; 0, so both bounds are reset.
		/// </summary>
		private void _oFiltroHasta_LostFocus(System.Object sender, System.EventArgs e)
		{
			if (this.llHastaChanged)
			{
				this.ewchkboxTodos.Checked = false;
				this._ValidarFiltro();
				this._Hasta = Convert.ToString(this._oFiltroHasta.Value);
			}
			this.llHastaChanged = false;
		}

		/// <summary>
		/// Only marks the box as dirty; all checks wait for LostFocus.
		/// </summary>
		private void _oFiltroDesde_ValueChanged(System.Object sender, System.EventArgs e)
		{
			this.llDesdeChanged = true;
		}

		private void _oFiltroHasta_ValueChanged(System.Object sender, System.EventArgs e)
		{
			this.llHastaChanged = true;
		}

		/// <summary>
		/// Checked means no restriction. ValueChanged and the Desde LostFocus handler are detached
		/// while both bounds are cleared and the boxes zeroed, so the reset does not set the dirty
		/// flags. They are attached again afterwards.
		/// </summary>
		private void ewchkboxTodos_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (this.ewchkboxTodos.Checked)

			{
				this._oFiltroDesde.ValueChanged -= this._oFiltroDesde_ValueChanged;
				this._oFiltroHasta.ValueChanged -= this._oFiltroHasta_ValueChanged;
				this._oFiltroDesde.LostFocus -= this._oFiltroDesde_LostFocus;
				this._Desde = "";
                this._Hasta = "";

				this._lDesde = this._lHasta = false;
				this._oFiltroHasta.Value = 0;
				this._oFiltroDesde.Value = 0;
				// Boxes remain enabled, so typing a bound switches the filter back on through
				// LostFocus.
				this._oFiltroDesde.Enabled = true;
				this._oFiltroHasta.Enabled = true;

				this._oFiltroDesde.ValueChanged += this._oFiltroDesde_ValueChanged;
				this._oFiltroHasta.ValueChanged += this._oFiltroHasta_ValueChanged;
				this._oFiltroDesde.LostFocus += this._oFiltroDesde_LostFocus;

				this._DesactivateFilterColor(this);
			}
			else
			{
				this._ActivateFilterColor(this);
			}
		}

		/// <summary>
		/// Acts only after load and in interval mode. If Desde is greater than Hasta (compared as
		/// decimals), both boxes and their _lDesde/_lHasta flags are reset, focus returns to Desde
		/// and the host form shows the error; equal bounds pass. The host form must derive from
		/// FormBase, because FindForm() is cast to it directly.
		/// </summary>
		protected override void _ValidarFiltro()
		{
			if (!(base._lAntes_del_Load || (!this._Intervalo)))
			{
				if (System.Convert.ToDecimal(this._oFiltroDesde.Value) > System.Convert.ToDecimal(this._oFiltroHasta.Value))
				{
					this._oFiltroDesde.Value = 0;
                    _lDesde = false;
					this._oFiltroHasta.Value = 0;
                    _lHasta = false;
					this._oFiltroDesde.Focus();
					((FormBase)this.FindForm())._MessageBox("El valor inicial de filtro no puede ser mayor que el final.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
				}
			}
		}

		/// <summary>
		/// At 100 px the Graficos layout's first two-row test (width &gt; 300) is false.
		/// </summary>
		protected override void _Parametrizacion_Demorada()
		{
			this._oFiltroDesde.Visible = true;
			this._oFiltroDesde.Width = 100;
			this._oFiltroHasta.Visible = true;
			this._oFiltroHasta.Width = 100;
		}

		/// <summary>
		/// Rebuilds the layout for the given mode by moving the shared controls between this
		/// control, ewRecuadro1 and the two panels, placing them at fixed or measured coordinates,
		/// then deriving Height, and in some modes Width, from the lowest control.
		/// </summary>
		public override void _Modificar_Estilo_Visual(ewFiltro.ModoVisual _eModoVisual)
		{
			switch (_eModoVisual)
			{
				case ewFiltro.ModoVisual.Graficos:
				case ewFiltro.ModoVisual.GraficosSinLineas:
					Inicializar_Estilos();
					this.BorderStyle = BorderStyle.None;

					// ******************************
					// Clase control principal
					// ******************************
					if (_eModoVisual == ewFiltro.ModoVisual.Graficos)
					{
						this.ewLineTop.Visible = true;
						this.ewLineTop.BackColor = System.Drawing.Color.FromArgb(220, 220, 220);
						this.ewLineTop.Margin = new System.Windows.Forms.Padding(0);
						this.ewLineTop.Padding = new System.Windows.Forms.Padding(0);
						this.ewLineTop.MinimumSize = new System.Drawing.Size(0, 1);
						this.ewLineTop.MaximumSize = new System.Drawing.Size(0, 1);
						this.ewLineTop.Dock = System.Windows.Forms.DockStyle.Top;
						this.ewLineTop.AutoSize = true;
						this.ewLineBottom.Visible = !this._OcultarLineaInferior;
						this.ewLineBottom.BackColor = System.Drawing.Color.FromArgb(220, 220, 220);
						this.ewLineBottom.Margin = new System.Windows.Forms.Padding(0);
						this.ewLineBottom.Padding = new System.Windows.Forms.Padding(0);
						this.ewLineBottom.MinimumSize = new System.Drawing.Size(0, 1);
						this.ewLineBottom.MaximumSize = new System.Drawing.Size(0, 1);
						this.ewLineBottom.AutoSize = true;
						this.ewLineBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
					}

					this.Margin = new System.Windows.Forms.Padding(0);
					this.Width = 700;
					this.ewRecuadro1.Width = 700;


					int liX = 8;
					int liY = 10;
					int liYExtra = 0;
					int liYExtraDesde = 150;
					bool llDobleLinea = false;

					// The frame and both panels are hidden and every control is placed straight on
					// this control, so all coordinates below are relative to it.
					this.ewRecuadro1.Visible = false;
					this.oPanelTitulos.Visible = false;
					this.oPanelControles.Visible = false;
					this.Controls.Add(this.ewLineTop);
					this.Controls.Add(this.ewLineBottom);
					this.Controls.Add(this.ewchkboxTodos);
					this.Controls.Add(this.ewlabelDesde);
					this.Controls.Add(this.ewlabelHasta);
					this.Controls.Add(this.ewlabelTitulo);
					this.Controls.Add(this._oFiltroDesde);
					this.Controls.Add(this._oFiltroHasta);

					// A Desde box wider than 300 px cannot share the 700 px row with Hasta, so
					// Hasta moves to a second row liYExtra lower.
					if (_oFiltroDesde.Width > 300)
					{   // Va a doble línea
						liYExtra = liYExtra + _oFiltroHasta.Height + 5;
						this.Height = this.Height + _oFiltroHasta.Height + 5;
						llDobleLinea = true;
					}

                    // ***************************
					// Label Título
					// ***************************

					this.ewlabelTitulo.Visible = true;
					this.ewlabelTitulo.Text = this._TituloFiltro.Trim();
					ewlabelTitulo.Font = new Font(ewlabelTitulo.Font, (_lSage50 ? FontStyle.Regular : FontStyle.Bold));
					SizeF llsTamanoText = System.Windows.Forms.TextRenderer.MeasureText(this.ewlabelTitulo.Text, this.ewlabelTitulo.Font);
					// The label only grows to fit the measured text; it never shrinks.
					if (llsTamanoText.Width > this.ewlabelTitulo.Width)
					{
						this.ewlabelTitulo.Width = Convert.ToInt32(llsTamanoText.Width);
					}
					this.ewlabelTitulo.Location = new Point(liX, liY + 5);
					this.ewlabelTitulo.Dock = DockStyle.None;
					this.ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left;

					_Comprobacion_longitud_titulo(ewlabelTitulo, 140);
					// Whatever the title length, the next column starts at x 140.
					liX = 140;


					if (this._Intervalo)
					{   // ***************************
						// Label Checkbox
						// ***************************

						this.ewchkboxTodos.Location = new Point(liX, liY + 5);
						this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
						this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
						this.ewchkboxTodos.Dock = DockStyle.None;
						this.ewchkboxTodos.Anchor = AnchorStyles.Top | AnchorStyles.Left;

						// With a 55 px check box, liX = 140 + 55 + 5 = 200, and the Desde label
						// goes 35 px further, at 235; a 38 px label then puts the Desde box at 235
						// + 38 + 5 = 278.
						liX = this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width + 5;

						// ***************************
						// Label Desde
						// ***************************
						this.ewlabelDesde.Visible = true;
						this.ewlabelDesde.Location = new Point(liX + 35, liY + 7);
						this.ewlabelDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;

						liX = this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 5;

						this._oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
						this._oFiltroDesde.Location = new Point(liX, liY + 4);

						if (llDobleLinea)
						{
							// In the two-row case, Hasta's label is aligned under Desde's label.
							liX = this.ewlabelDesde.Location.X;
							this.Height = this.Height + _oFiltroHasta.Height + 5;
						}
						else
						{
							// One-row case: liX becomes Desde's left edge + 155 (150 px plus a 5
							// px gap), whatever the real box width is; with Desde at 278 this
							// gives 433.
							liX = this._oFiltroDesde.Location.X + this._oFiltroDesde.Width + 5 + liYExtraDesde - this._oFiltroDesde.Width;
						}
						if (!llDobleLinea)
						{
							// Example: at x 433, a 100 px box needs 433 + 100 + 5 = 538 < 700, so
							// one row is kept; a width over 262 would force the second row.
							if (this.Width < liX + this._oFiltroDesde.Width + 5)
							{   // Va a doble línea
								liYExtra = liYExtra + _oFiltroHasta.Height + 5;
								this.Height = this.Height + _oFiltroHasta.Height + 5;
								llDobleLinea = true;
							}
						}

						// ***************************
						// Label Hasta
						// ***************************

						this.ewlabelHasta.Visible = true;
						this.ewlabelHasta.Location = new Point(liX, liYExtra + liY + 7);
						this.ewlabelHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;

						// On two rows, Hasta's box sits under Desde's box; on one row, it follows
						// its own label.
						if (llDobleLinea)
						{
							liX = this._oFiltroDesde.Location.X;
						}
						else
							liX = this.ewlabelHasta.Location.X + this.ewlabelHasta.Width + 5;

						this._oFiltroHasta.Location = new Point(liX, liYExtra + liY + 4);
						this._oFiltroDesde.Anchor = AnchorStyles.Top | AnchorStyles.Left;
						// Hasta takes Desde's size so both boxes match.
						this._oFiltroHasta.Size = this._oFiltroDesde.Size;

						// Sets the final height from Hasta's row, e.g. 14 + 24 + 10 = 48 when
						// everything fits on one row.
						this.Height = this._oFiltroHasta.Location.Y + 24 + liY;

					}
					else
					{
						// Without an interval, only the Hasta box is shown, at x 140 beside the
						// title, and the height is computed the same way.
						this.ewchkboxTodos.Visible = false;
						this._oFiltroDesde.Visible = false;
						this.ewlabelDesde.Visible = false;
						this.ewlabelHasta.Visible = false;
						this._oFiltroHasta.Location = new Point(liX, liYExtra + liY + 4);
						this._oFiltroHasta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
						this.Height = this._oFiltroHasta.Location.Y + 24 + liY;
					}

                    break;

				// The title (left) and check box (right) share the top panel; the labels are
				// hidden and the two 170 px boxes are stacked in the controls panel below it.
				case ewFiltro.ModoVisual.Compacto:
					Inicializar_Estilos();
					this.Width = 250;
					this.ewRecuadro1.Visible = false;
					this.oPanelTitulos.Controls.Add(this.ewlabelTitulo);
					this.oPanelTitulos.Controls.Add(this.ewchkboxTodos);
					this.ewlabelTitulo.Dock = DockStyle.Left;
					this.ewlabelTitulo.Text = this._TituloFiltro.Trim();
					this.ewlabelTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
					this.ewlabelTitulo.Width = System.Convert.ToInt32(System.Windows.Forms.TextRenderer.MeasureText(this.ewlabelTitulo.Text, this.ewlabelTitulo.Font).Width);
					this.ewchkboxTodos.Dock = DockStyle.Right;

					// ***************************
					// message panel
					// ***************************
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
					this.oPanelControles.Location = new System.Drawing.Point(0, oPanelTitulos.Height);
					this.Controls.Add(this.oPanelControles);


					this.ewlabelTitulo.Visible = true;
					this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
					this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
					this.ewlabelDesde.Visible = false;
					this.ewlabelDesde.Location = new Point(this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width + 3, 3);
					this.ewlabelDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this.ewlabelHasta.Visible = false;
					this.ewlabelHasta.Location = new Point(this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width + 3, this._oFiltroDesde.Height + 5);
					this.ewlabelHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;

					this._oFiltroDesde.Location = new Point(this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width + 5, this.ewchkboxTodos.Location.Y);
					this._oFiltroDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroDesde.Width = 170;
					this._oFiltroHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroHasta.Location = new Point(this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width + 5, this._oFiltroDesde.Location.Y + this._oFiltroDesde.Height + 5);
					this._oFiltroHasta.Width = 170;
					// Adds the title panel's height because the controls panel starts below it.
					this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 5 + this.oPanelTitulos.Height;
					break;

				// Everything lives inside ewRecuadro1, whose caption takes the place of the title
				// label; the boxes stack at the check box's right edge, starting at y 21.
				case ewFiltro.ModoVisual.CompactoPanel:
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

					// ***************************
					// message panel
					// ***************************

					// Ahora el PanelTitulos no se muestra ==> se sustituye por el recuadro interno
					this.ewRecuadro1.Visible = true;
					this.oPanelTitulos.Visible = false;
					this.oPanelControles.Visible = false;
					this.ewlabelTitulo.Visible = false;

					this.ewchkboxTodos.Location = new Point(8, 22);
					this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
					this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
					this.ewchkboxTodos.Dock = DockStyle.None;
					this.ewchkboxTodos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this.ewlabelDesde.Visible = false;
					this.ewlabelDesde.Location = new Point(111, 24);
					this.ewlabelDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this.ewlabelHasta.Visible = false;
					this.ewlabelHasta.Location = new Point(111, 24 + this._oFiltroDesde.Height + 5);
					this.ewlabelHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroDesde.Location = new Point(this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width, 21);
					this._oFiltroDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroDesde.Width = 170;
					this._oFiltroHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroHasta.Location = new Point(this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width, 21 + this._oFiltroHasta.Height + 5);
					this._oFiltroHasta.Width = 170;
					this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 7 + 5;
					break;

				// The labels are shown at x 75, and the title label becomes a fixed "Lista"
				// caption under the check box.
				case ewFiltro.ModoVisual.Compacto2Lineas:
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

					// ***************************
					// message panel
					// ***************************

					// Ahora el PanelTitulos no se muestra ==> se sustituye por el recuadro interno
					this.oPanelTitulos.Visible = false;
					this.oPanelControles.Visible = false;
					// Forcing Checked here fires the handler when the box was unchecked and
					// handlers are already attached, which clears both bounds.
					this.ewchkboxTodos.Checked = true;
					this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleRight;
					this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleRight;
					this.ewchkboxTodos.Location = new Point(5, 13);
					this.ewchkboxTodos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this.ewlabelDesde.Visible = true;
					this.ewlabelDesde.Location = new Point(75, 15);
					ewlabelDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this.ewlabelHasta.Visible = true;
					this.ewlabelHasta.Location = new Point(75, 15 + this._oFiltroDesde.Height + 5);
					this.ewlabelHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this.ewlabelTitulo.Visible = true;
					this.ewlabelTitulo.Text = "Lista";
					this.ewlabelTitulo.Font = this.ewlabelHasta.Font;
					this.ewlabelTitulo.Width = System.Convert.ToInt32(System.Windows.Forms.TextRenderer.MeasureText(this.ewlabelTitulo.Text, this.ewlabelTitulo.Font).Width);
					this.ewlabelTitulo.Location = new Point(this.ewchkboxTodos.Location.X, 14 + this._oFiltroDesde.Height + 5);
					this.ewlabelTitulo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroDesde.Location = new Point(this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 3, this.ewlabelDesde.Location.Y - 2);
					this._oFiltroDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroDesde.Width = 170;
					this._oFiltroHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroHasta.Location = new Point(this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 3, this.ewlabelDesde.Location.Y - 2 + this._oFiltroHasta.Height + 5);
					this._oFiltroHasta.Width = 170;

					this.Controls.Add(this.ewRecuadro1);
					this.ewRecuadro1.Dock = DockStyle.Fill;
					this.ewRecuadro1.Visible = true;

					this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 8;

					// Width shrinks to Hasta's right edge + 12; with a 38 px Desde label, Hasta
					// sits at 75 + 38 + 3 = 116, giving 116 + 170 + 12 = 298.
					this.Width = this.ewRecuadro1.Width =
						this._oFiltroHasta.Location.X + this._oFiltroHasta.Width + 12;
					break;

				// The title panel is docked at the top inside the frame, and the controls panel is
				// placed 2 px below it.
				case ewFiltro.ModoVisual.Compacto3Lineas:
					Inicializar_Estilos();
					this.Width = 250;
					this.ewRecuadro1.Width = 250;

					// ***************************
					// message panel
					// ***************************

					// Se crea un recuadro ya que corresponde al título del filtro
					this.oPanelTitulos.Controls.Add(this.ewlabelTitulo);
					this.oPanelTitulos.Controls.Add(this.ewchkboxTodos);
					this.oPanelTitulos.Width = this.ewRecuadro1.Width;
					this.oPanelTitulos.Visible = true;
					this.oPanelTitulos.Height = ewlabelTitulo.Height;
					this.ewRecuadro1.Controls.Add(this.oPanelTitulos);
					this.oPanelTitulos.Dock = DockStyle.Top;
					this.oPanelTitulos.Location = new System.Drawing.Point(1, 1);
					this.ewchkboxTodos.Dock = DockStyle.Left;
					this.ewlabelTitulo.Visible = true;
					this.ewlabelTitulo.Text = "Lista";
					this.ewlabelTitulo.Width = System.Convert.ToInt32(System.Windows.Forms.TextRenderer.MeasureText(this.ewlabelTitulo.Text, this.ewlabelTitulo.Font).Width);
					// The title is placed to the right of the check box, after its width plus 5 px.
					this.ewlabelTitulo.Location = new Point(this.ewchkboxTodos.Location.X + this.ewchkboxTodos.Width + 5, this.ewchkboxTodos.Location.Y + 2);
					this.ewlabelTitulo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;


					this.Controls.Add(this.ewRecuadro1);
					this.ewRecuadro1.Dock = DockStyle.Fill;
					this.ewRecuadro1.Visible = true;

					// Se crea un Recuadro de borde simple para acotar los valores minimo y máximo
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
					this.ewlabelDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this.ewlabelHasta.Visible = true;
					this.ewlabelHasta.Location = new Point(1, 5 + this._oFiltroDesde.Height + 5);
					this.ewlabelHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;

					this._oFiltroDesde.Location = new Point(this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 3, 3);
					this._oFiltroDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroDesde.Width = 170;
					this._oFiltroHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroHasta.Location = new Point(this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 3, this.ewlabelDesde.Location.Y + this._oFiltroHasta.Height + 5);
					this._oFiltroHasta.Width = 170;

					this.oPanelControles.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 3;
					// The total stacks the title panel, Hasta's position inside the controls panel
					// and a 12 px bottom margin.
					this.Height = this.oPanelTitulos.Location.Y + this.oPanelTitulos.Height + this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 7 + 5;
					break;

				case ewFiltro.ModoVisual.ShortLine:
					Inicializar_Estilos();
					// Places everything on one row: Desde label, box, Hasta label and box, each 5
					// px after the previous one.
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
					this.ewlabelTitulo.Visible = false;
					// In ShortLine the check box sits at the right edge of the 500 px control, and
					// the labels and boxes are placed from the left edge below it.
					this.ewchkboxTodos.Location = new Point(this.Width - this.ewchkboxTodos.Width - 5, 1);
					this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
					this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
					this.ewchkboxTodos.Dock = DockStyle.None;
					this.ewchkboxTodos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;

					this.ewlabelDesde.Visible = true;
					this.ewlabelDesde.Location = new Point(8, 24);
					this.ewlabelDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this.ewlabelDesde.Dock = DockStyle.None;

					this._oFiltroDesde.Location = new Point(this.ewlabelDesde.Location.X + this.ewlabelDesde.Width + 5, 21);
					this._oFiltroDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroDesde.Dock = DockStyle.None;
					this._oFiltroDesde.Width = 170;
					this.ewlabelHasta.Visible = true;
					this.ewlabelHasta.Location = new Point(this._oFiltroDesde.Location.X + this._oFiltroDesde.Width + 5, 24);
					this.ewlabelHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this.ewlabelHasta.Dock = DockStyle.None;
					this._oFiltroHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroHasta.Dock = DockStyle.None;
					this._oFiltroHasta.Location = new Point(this.ewlabelHasta.Location.X + this.ewlabelHasta.Width + 5, 21);
					this._oFiltroHasta.Width = 170;
					int ewlinebottomy = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 7 + 5;
					this.Height = ewlinebottomy;
					break;

				// Uses fixed coordinates for a 700 px row; Desde keeps whatever width it already
				// has, while Hasta is set to 237.
				case ewFiltro.ModoVisual.Listados:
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

					// ***************************
					// message panel
					// ***************************

					// Ahora el PanelTitulos no se muestra ==> se sustituye por el recuadro interno
					this.ewRecuadro1.Visible = true;
					this.oPanelTitulos.Visible = false;
					this.oPanelControles.Visible = false;
					this.ewlabelTitulo.Visible = false;

					this.ewchkboxTodos.Location = new Point(8, 22);
					this.ewchkboxTodos.CheckAlign = ContentAlignment.MiddleLeft;
					this.ewchkboxTodos.TextAlign = ContentAlignment.MiddleLeft;
					this.ewchkboxTodos.Dock = DockStyle.None;
					this.ewchkboxTodos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this.ewlabelDesde.Visible = true;
					this.ewlabelDesde.Location = new Point(111, 24);
					this.ewlabelDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this.ewlabelHasta.Visible = true;
					this.ewlabelHasta.Location = new Point(398, 24);
					this.ewlabelHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroDesde.Location = new Point(156, 21);
					this._oFiltroDesde.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroHasta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
					this._oFiltroHasta.Location = new Point(445, 21);
					this._oFiltroHasta.Width = 237;
					this.Height = this._oFiltroHasta.Location.Y + this._oFiltroHasta.Height + 7 + 5;
					break;
			}
			// Re-applies the check box state after every layout: when it is checked, both bounds
			// are cleared and the inactive colour is applied; otherwise the active colour is
			// applied. The handler never reads the null sender and args.
			this.ewchkboxTodos_CheckedChanged(null, null);
		}

		/// <summary>
		/// Docked controls ignore Location, so both boxes are undocked before each layout places
		/// them.
		/// </summary>
		protected override void Inicializar_Estilos()
		{
			base.Inicializar_Estilos();

			this._oFiltroDesde.Dock = DockStyle.None;
			this._oFiltroHasta.Dock = DockStyle.None;

			return;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container owns toolTip1, so disposing it releases that tooltip.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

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
			// txtFiltroMinMax
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "txtFiltroMinMax";
			this.ResumeLayout(false);

		}

		#endregion
		/// <summary>
		/// Created by InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;
	}
}
