/*
 * Provides a row of four record-navigation buttons (first, previous, next, last) whose clicks move
 * through data held by an ewBonotera instance. A click records the action in the static
 * _LastUserAction and raises _Click_Before, which can cancel through its ref flag. It then
 * re-initialises date controls on a profile form, calls _Navegacion._GoTo and raises _Click_After
 * with the returned dictionary. Data properties pass straight through to _Navegacion. Style,
 * colour and read-only settings are stored and pushed to the buttons once the control is created,
 * with OnCreateControl applying whatever was set before creation.
 */
using brinoria.ewbase;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones.UserControls
{
	public class btNavegacion : UserControl
	{
		/// <summary>
		/// toClave receives the Dictionary&lt;string, object&gt; that _Navegacion._GoTo returned
		/// for the action.
		/// </summary>
		public delegate void _Click_After_Handler(EW_GLOBAL._AccionsBotonera teAccion, object toClave);

		/// <summary>
		/// Handlers can set tlOk to false to cancel the move; the flag starts true and, with
		/// several subscribers, later handlers see and may overwrite earlier ones' value.
		/// </summary>
		public delegate void _Click_Before_Handler(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk);

		/// <summary>
		/// Static, so it is shared by every instance; the click handlers set it before navigating,
		/// so it holds the action even when _Click_Before cancels it.
		/// </summary>
		public static EW_GLOBAL._AccionsBotonera? _LastUserAction;

		[Category("Varios_Apariencia")]
		[DefaultValue(true)]
		[Description("Aplicar estilos visuales al control.")]
		[DisplayName("Aplicar estilos")]
		public bool _AplicarEstilos
		{
			get
			{
				return _lAplicarEstilos;
			}
			// Before the handle exists the value is only stored; OnCreateControl copies it to all
			// four buttons at creation.
			set
			{
				_lAplicarEstilos = value;
				if (base.Created)
				{
					ewbuttonAnterior._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
					ewbuttonPrimer._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
					ewbuttonSeguent._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
					ewbuttonUltim._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
				}
			}
		}

		[Bindable(false)]
		[Category("Varios_Apariencia")]
		[DefaultValue(typeof(SystemColors), "Control")]
		[Description("Color del fondo del control.")]
		[Localizable(false)]
		[DisplayName("Color Fondo")]
		public Color _BackColor
		{
			get
			{
				return base.BackColor;
			}
			// The control's own BackColor always changes, but the buttons only take it when styles
			// are off and the control exists; with styles on they keep their styled colours.
			set
			{
				base.BackColor = value;
				if (!_lAplicarEstilos && base.Created)
				{
					SetBackColor(value);
				}
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(false)]
		[Description("Bloquea el control.")]
		[Localizable(false)]
		[Browsable(true)]
		public virtual bool _ReadOnly
		{
			get
			{
				return _bReadOnly;
			}
			// Read-only disables all four buttons rather than blocking clicks some other way;
			// before creation OnCreateControl applies the stored value.
			set
			{
				_bReadOnly = value;
				if (base.Created)
				{
					SetReadOnly(value);
				}
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(formul.TeclasFuncion.Shift_F7)]
		[Description("Obtiene o establece la tecla de función para el botón primero.")]
		[Localizable(false)]
		[DisplayName("Tecla de función para botón primero")]
		[Browsable(false)]
		public formul.TeclasFuncion _TeclaFuncionPrimero
		{
			get
			{
				return _nTeclaFuncionPrimero;
			}
			// Unlike the style properties, the key setters write to the button immediately with no
			// Created check; OnCreateControl rewrites all four keys only when
			// EW_GLOBAL._EsEjecutable is true.
			set
			{
				_nTeclaFuncionPrimero = value;
				ewbuttonPrimer._TeclaFuncion = _nTeclaFuncionPrimero;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(formul.TeclasFuncion.F7)]
		[Description("Obtiene o establece la tecla de función para el botón anterior.")]
		[Localizable(false)]
		[DisplayName("Tecla de función para botón anterior")]
		[Browsable(false)]
		public formul.TeclasFuncion _TeclaFuncionAnterior
		{
			get
			{
				return _nTeclaFuncionAnterior;
			}
			set
			{
				_nTeclaFuncionAnterior = value;
				ewbuttonAnterior._TeclaFuncion = _nTeclaFuncionAnterior;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(formul.TeclasFuncion.F8)]
		[Description("Obtiene o establece la tecla de función para el botón siguiente.")]
		[Localizable(false)]
		[DisplayName("Tecla de función para botón siguiente")]
		[Browsable(false)]
		public formul.TeclasFuncion _TeclaFuncionSiguiente
		{
			get
			{
				return _nTeclaFuncionSiguiente;
			}
			set
			{
				_nTeclaFuncionSiguiente = value;
				ewbuttonSeguent._TeclaFuncion = _nTeclaFuncionSiguiente;
			}
		}

		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(formul.TeclasFuncion.Shift_F8)]
		[Description("Obtiene o establece la tecla de función para el botón último.")]
		[Localizable(false)]
		[DisplayName("Tecla de función para botón último")]
		[Browsable(false)]
		public formul.TeclasFuncion _TeclaFuncionUltimo
		{
			get
			{
				return _nTeclaFuncionUltimo;
			}
			set
			{
				_nTeclaFuncionUltimo = value;
				ewbuttonUltim._TeclaFuncion = _nTeclaFuncionUltimo;
			}
		}

		/// <summary>
		/// These data properties keep no local copy and read and write _Navegacion directly, so
		/// they reflect whatever instance that public field holds.
		/// </summary>
		public string _DataBase
		{
			get
			{
				return _Navegacion._DataBase;
			}
			set
			{
				_Navegacion._DataBase = value;
			}
		}

		public string _Tabla
		{
			get
			{
				return _Navegacion._Tabla;
			}
			set
			{
				_Navegacion._Tabla = value;
			}
		}

		public string _Clave
		{
			get
			{
				return _Navegacion._Clave;
			}
			set
			{
				_Navegacion._Clave = value;
			}
		}

		public string _Condicion
		{
			get
			{
				return _Navegacion._Condicion;
			}
			set
			{
				_Navegacion._Condicion = value;
			}
		}

		public DataTable _DataTableNavegacion
		{
			get
			{
				return _Navegacion._DataTableNavegacion;
			}
			set
			{
				_Navegacion._DataTableNavegacion = value;
			}
		}

		[DefaultValue(false)]
		public bool _Botones_Planos
		{
			get
			{
				return _lBotones_Planos;
			}
			// Only true is acted on: it removes the border and flattens all four buttons. Setting
			// false stores the flag and leaves the buttons' current flat style as it is.
			set
			{
				_lBotones_Planos = value;
				if (_lBotones_Planos)
				{
					ewbuttonPrimer.FlatAppearance.BorderSize = 0;
					ewbuttonPrimer.FlatStyle = FlatStyle.Flat;
					ewbuttonAnterior.FlatAppearance.BorderSize = 0;
					ewbuttonAnterior.FlatStyle = FlatStyle.Flat;
					ewbuttonSeguent.FlatAppearance.BorderSize = 0;
					ewbuttonSeguent.FlatStyle = FlatStyle.Flat;
					ewbuttonUltim.FlatAppearance.BorderSize = 0;
					ewbuttonUltim.FlatStyle = FlatStyle.Flat;
				}
			}
		}

		[DefaultValue(false)]
		public bool _Botones_Redondeados
		{
			get
			{
				return _lBotones_Redondeados;
			}
			// True switches each button to a rounded border, a linear-gradient style and a
			// rounding radius of 30; false only stores the flag.
			set
			{
				_lBotones_Redondeados = value;
				if (_lBotones_Redondeados)
				{
					ewbuttonPrimer._PropiedadesDeEstilos._EstiloDeBorde = objetos._EstilosDeBorde.Redondeado;
					ewbuttonPrimer._PropiedadesDeEstilos._EstiloDeBoton = objetos._EstilosDeBotones.DegradadoLineal;
					ewbuttonPrimer._PropiedadesDeEstilos._RadioRedondeo = 30;
					ewbuttonAnterior._PropiedadesDeEstilos._EstiloDeBorde = objetos._EstilosDeBorde.Redondeado;
					ewbuttonAnterior._PropiedadesDeEstilos._EstiloDeBoton = objetos._EstilosDeBotones.DegradadoLineal;
					ewbuttonAnterior._PropiedadesDeEstilos._RadioRedondeo = 30;
					ewbuttonSeguent._PropiedadesDeEstilos._EstiloDeBorde = objetos._EstilosDeBorde.Redondeado;
					ewbuttonSeguent._PropiedadesDeEstilos._EstiloDeBoton = objetos._EstilosDeBotones.DegradadoLineal;
					ewbuttonSeguent._PropiedadesDeEstilos._RadioRedondeo = 30;
					ewbuttonUltim._PropiedadesDeEstilos._EstiloDeBorde = objetos._EstilosDeBorde.Redondeado;
					ewbuttonUltim._PropiedadesDeEstilos._EstiloDeBoton = objetos._EstilosDeBotones.DegradadoLineal;
					ewbuttonUltim._PropiedadesDeEstilos._RadioRedondeo = 30;
				}
			}
		}

		public event _Click_Before_Handler _Click_Before;

		public event _Click_After_Handler _Click_After;

		private bool _bReadOnly;

		private bool _lBotones_Planos;

		private bool _lBotones_Redondeados;

		private bool _lAplicarEstilos = true;

		private formul.TeclasFuncion _nTeclaFuncionPrimero = formul.TeclasFuncion.Shift_F7;

		private formul.TeclasFuncion _nTeclaFuncionAnterior = formul.TeclasFuncion.F7;

		private formul.TeclasFuncion _nTeclaFuncionSiguiente = formul.TeclasFuncion.F8;

		private formul.TeclasFuncion _nTeclaFuncionUltimo = formul.TeclasFuncion.Shift_F8;

		/// <summary>
		/// Navigation engine shared by the data properties and all four Goto methods; its _GoTo
		/// result becomes the _Click_After payload.
		/// </summary>
		public ewBonotera _Navegacion = new ewBonotera();

		private void SetBackColor(Color toColor)
		{
			ewbuttonPrimer.BackColor = toColor;
			ewbuttonAnterior.BackColor = toColor;
			ewbuttonSeguent.BackColor = toColor;
			ewbuttonUltim.BackColor = toColor;
		}

		private void SetReadOnly(bool tlValue)
		{
			ewbuttonPrimer.Enabled = !tlValue;
			ewbuttonAnterior.Enabled = !tlValue;
			ewbuttonSeguent.Enabled = !tlValue;
			ewbuttonUltim.Enabled = !tlValue;
		}

		public btNavegacion()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Applies the state stored before the handle existed, in this order: function keys (run
		/// time only), style flag, background colour, read-only. It does this before
		/// base.OnCreateControl, which for a UserControl raises Load.
		/// </summary>
		protected override void OnCreateControl()
		{
			if (EW_GLOBAL._EsEjecutable)
			{
				ewbuttonAnterior._TeclaFuncion = _nTeclaFuncionAnterior;
				ewbuttonPrimer._TeclaFuncion = _nTeclaFuncionPrimero;
				ewbuttonSeguent._TeclaFuncion = _nTeclaFuncionSiguiente;
				ewbuttonUltim._TeclaFuncion = _nTeclaFuncionUltimo;
			}
			ewbuttonAnterior._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
			ewbuttonPrimer._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
			ewbuttonSeguent._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
			ewbuttonUltim._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
			// Unlike the _BackColor setter, this copies the colour to the buttons whether or not
			// styles are applied.
			SetBackColor(_BackColor);
			SetReadOnly(_ReadOnly);
			base.OnCreateControl();
		}

		/// <summary>
		/// Shared pattern of all four Goto methods: ask _Click_Before, and only if allowed reset
		/// profile date controls, navigate, then raise _Click_After; a cancelled move raises
		/// neither of the last two, and the empty initial dictionary is always replaced when the
		/// move runs.
		/// </summary>
		private void Goto_Anterior()
		{
			bool tlOk = true;
			Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
			if (this._Click_Before != null)
			{
				this._Click_Before(EW_GLOBAL._AccionsBotonera.Anterior, ref tlOk);
			}
			if (tlOk)
			{
				inicializarControlesFechaPefil();
				keyValuePairs = _Navegacion._GoTo(EW_GLOBAL._AccionsBotonera.Anterior);
				if (this._Click_After != null)
				{
					this._Click_After(EW_GLOBAL._AccionsBotonera.Anterior, keyValuePairs);
				}
			}
		}

		private void Goto_Seguent()
		{
			bool tlOk = true;
			Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
			if (this._Click_Before != null)
			{
				this._Click_Before(EW_GLOBAL._AccionsBotonera.Siguiente, ref tlOk);
			}
			if (tlOk)
			{
				inicializarControlesFechaPefil();
				keyValuePairs = _Navegacion._GoTo(EW_GLOBAL._AccionsBotonera.Siguiente);
				if (this._Click_After != null)
				{
					this._Click_After(EW_GLOBAL._AccionsBotonera.Siguiente, keyValuePairs);
				}
			}
		}

		private void Goto_Ultim()
		{
			bool tlOk = true;
			Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
			if (this._Click_Before != null)
			{
				this._Click_Before(EW_GLOBAL._AccionsBotonera.Ultimo, ref tlOk);
			}
			if (tlOk)
			{
				inicializarControlesFechaPefil();
				keyValuePairs = _Navegacion._GoTo(EW_GLOBAL._AccionsBotonera.Ultimo);
				if (this._Click_After != null)
				{
					this._Click_After(EW_GLOBAL._AccionsBotonera.Ultimo, keyValuePairs);
				}
			}
		}

		private void Goto_Primer()
		{
			bool tlOk = true;
			Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
			if (this._Click_Before != null)
			{
				this._Click_Before(EW_GLOBAL._AccionsBotonera.Primero, ref tlOk);
			}
			if (tlOk)
			{
				inicializarControlesFechaPefil();
				keyValuePairs = _Navegacion._GoTo(EW_GLOBAL._AccionsBotonera.Primero);
				if (this._Click_After != null)
				{
					this._Click_After(EW_GLOBAL._AccionsBotonera.Primero, keyValuePairs);
				}
			}
		}

		/// <summary>
		/// Acts only when the hosting form is frmGestionPerfil; FindForm returns null when the
		/// control is not on a form, and then nothing happens.
		/// </summary>
		private void inicializarControlesFechaPefil()
		{
			Form form = FindForm();
			if (form != null && form is brinoria.perfiles.Forms.frmGestionPerfil)
			{
				functions.FUNCTIONS._InicializarControlesFecha(form);
			}
		}

		private void ewbuttonPrimer_Click(object sender, EventArgs e)
		{
			// The action is recorded before navigation, so it is set even if the move is later
			// cancelled.
			_LastUserAction = EW_GLOBAL._AccionsBotonera.Primero;
			Goto_Primer();
		}

		private void ewbuttonAnterior_Click(object sender, EventArgs e)
		{
			_LastUserAction = EW_GLOBAL._AccionsBotonera.Anterior;
			Goto_Anterior();
		}

		private void ewbuttonSeguent_Click(object sender, EventArgs e)
		{
			_LastUserAction = EW_GLOBAL._AccionsBotonera.Siguiente;
			Goto_Seguent();
		}

		private void ewbuttonUltim_Click(object sender, EventArgs e)
		{
			_LastUserAction = EW_GLOBAL._AccionsBotonera.Ultimo;
			Goto_Ultim();
		}

		private void btNavegacion_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Splits the client width into four equal buttons at full height; integer division drops
		/// the remainder, e.g. width 95 gives 23 each and leaves 3 pixels unused at the right.
		/// ewbuttonPrimer keeps its Left and the others are chained after it.
		/// </summary>
		private void btNavegacion_Resize(object sender, EventArgs e)
		{
			int width = base.ClientRectangle.Width / 4;
			ewbuttonAnterior.Size = new Size(width, base.ClientRectangle.Height);
			ewbuttonSeguent.Size = new Size(width, base.ClientRectangle.Height);
			ewbuttonUltim.Size = new Size(width, base.ClientRectangle.Height);
			ewbuttonPrimer.Size = new Size(width, base.ClientRectangle.Height);
			ewbuttonAnterior.Left = ewbuttonPrimer.Left + width;
			ewbuttonSeguent.Left = ewbuttonAnterior.Left + width;
			ewbuttonUltim.Left = ewbuttonSeguent.Left + width;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: four flat, white, 24×24 buttons at x 0, 23, 46 and 69, so each overlaps
		/// the previous by one pixel until Resize runs; styles start off and each button gets an
		/// image from the resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(btNavegacion));
			this.ewbuttonUltim = new brinoria.botones.UserControls.btNavegacionewbuttonUltim();
			this.ewbuttonSeguent = new brinoria.botones.UserControls.btNavegacionewbuttonSeguent();
			this.ewbuttonAnterior = new brinoria.botones.UserControls.btNavegacionewbuttonAnterior();
			this.ewbuttonPrimer = new brinoria.botones.UserControls.btNavegacionewbuttonPrimer();
			this.SuspendLayout();
			// 
			// ewbuttonUltim
			// 
			this.ewbuttonUltim._PropiedadesDeEstilos._AplicarEstilos = false;
			this.ewbuttonUltim._Tooltip = "";
			this.ewbuttonUltim.BackColor = System.Drawing.Color.White;
			this.ewbuttonUltim.FlatAppearance.BorderSize = 0;
			this.ewbuttonUltim.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbuttonUltim.Font = new Font("Arial", 9.5F);
			this.ewbuttonUltim.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonUltim.Image")));
			this.ewbuttonUltim.Location = new System.Drawing.Point(69, 0);
			this.ewbuttonUltim.Name = "ewbuttonUltim";
			this.ewbuttonUltim.Size = new System.Drawing.Size(24, 24);
			this.ewbuttonUltim.TabIndex = 3;
			this.ewbuttonUltim.UseVisualStyleBackColor = false;
			this.ewbuttonUltim.Click += new System.EventHandler(this.ewbuttonUltim_Click);
			// 
			// ewbuttonSeguent
			// 
			this.ewbuttonSeguent._PropiedadesDeEstilos._AplicarEstilos = false;
			this.ewbuttonSeguent._Tooltip = "";
			this.ewbuttonSeguent.BackColor = System.Drawing.Color.White;
			this.ewbuttonSeguent.FlatAppearance.BorderSize = 0;
			this.ewbuttonSeguent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbuttonSeguent.Font = new Font("Arial", 9.5F);
			this.ewbuttonSeguent.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonSeguent.Image")));
			this.ewbuttonSeguent.Location = new System.Drawing.Point(46, 0);
			this.ewbuttonSeguent.Name = "ewbuttonSeguent";
			this.ewbuttonSeguent.Size = new System.Drawing.Size(24, 24);
			this.ewbuttonSeguent.TabIndex = 2;
			this.ewbuttonSeguent.UseVisualStyleBackColor = false;
			this.ewbuttonSeguent.Click += new System.EventHandler(this.ewbuttonSeguent_Click);
			// 
			// ewbuttonAnterior
			// 
			this.ewbuttonAnterior._PropiedadesDeEstilos._AplicarEstilos = false;
			this.ewbuttonAnterior._Tooltip = "";
			this.ewbuttonAnterior.BackColor = System.Drawing.Color.White;
			this.ewbuttonAnterior.FlatAppearance.BorderSize = 0;
			this.ewbuttonAnterior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbuttonAnterior.Font = new Font("Arial", 9.5F);
			this.ewbuttonAnterior.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonAnterior.Image")));
			this.ewbuttonAnterior.Location = new System.Drawing.Point(23, 0);
			this.ewbuttonAnterior.Name = "ewbuttonAnterior";
			this.ewbuttonAnterior.Size = new System.Drawing.Size(24, 24);
			this.ewbuttonAnterior.TabIndex = 1;
			this.ewbuttonAnterior.UseVisualStyleBackColor = false;
			this.ewbuttonAnterior.Click += new System.EventHandler(this.ewbuttonAnterior_Click);
			// 
			// ewbuttonPrimer
			// 
			this.ewbuttonPrimer._PropiedadesDeEstilos._AplicarEstilos = false;
			this.ewbuttonPrimer._Tooltip = "";
			this.ewbuttonPrimer.BackColor = System.Drawing.Color.White;
			this.ewbuttonPrimer.FlatAppearance.BorderSize = 0;
			this.ewbuttonPrimer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbuttonPrimer.Font = new Font("Arial", 9.5F);
			this.ewbuttonPrimer.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonPrimer.Image")));
			this.ewbuttonPrimer.Location = new System.Drawing.Point(0, 0);
			this.ewbuttonPrimer.Name = "ewbuttonPrimer";
			this.ewbuttonPrimer.Size = new System.Drawing.Size(24, 24);
			this.ewbuttonPrimer.TabIndex = 0;
			this.ewbuttonPrimer.UseVisualStyleBackColor = false;
			this.ewbuttonPrimer.Click += new System.EventHandler(this.ewbuttonPrimer_Click);
			// 
			// btNavegacion
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ewbuttonUltim);
			this.Controls.Add(this.ewbuttonSeguent);
			this.Controls.Add(this.ewbuttonAnterior);
			this.Controls.Add(this.ewbuttonPrimer);
			this.Name = "btNavegacion";
			this.Size = new System.Drawing.Size(95, 25);
			this.Load += new System.EventHandler(this.btNavegacion_Load);
			this.Resize += new System.EventHandler(this.btNavegacion_Resize);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Never assigned in InitializeComponent, so it stays null and Dispose's null check skips
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Each button is its own subclass type; Goto actions are wired to them only through the
		/// Click handlers set in InitializeComponent.
		/// </summary>
		private btNavegacionewbuttonPrimer ewbuttonPrimer;

		private btNavegacionewbuttonAnterior ewbuttonAnterior;

		private btNavegacionewbuttonSeguent ewbuttonSeguent;

		private btNavegacionewbuttonUltim ewbuttonUltim;
	}
}
