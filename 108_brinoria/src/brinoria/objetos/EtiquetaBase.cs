/*
 * Implements a desktop widget that shows a title strip, a large result value and a comment in a
 * three-row table, with properties that store a value and push it into the child controls.
 * _Loading restores settings from a string dictionary and _Saving writes the same keys back.
 * _OnShow docks the control and calls _OnRefresh, which recomputes the date interval from
 * _TipoCalculo and fetches the result either inline or through the desktop element's background
 * worker. On the worker path, _WidgetExecuteRunWorker calls the virtual _Obtener_Resultado and
 * _WidgetRunWorkerCompleted applies its output, falling back to the inline path on error. Resizing
 * re-lays the result label and decides how many comment lines fit, which in turn drives the
 * tooltips.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
	[TypeConverter(typeof(PropertyTypeConverterDesktop))]
	public partial class EtiquetaBase : UserControl, IElemento, IElementoTitulo, IElementoContorno, IElementoResizable, IElementoBackgroudWorker
	{
		/// <summary>
		/// Number of comment lines that fit (0, 1 or 2), recomputed by SizeComentario on every
		/// resize and read by ToolTipComentario. It starts at 2, so no comment text appears in any
		/// tooltip until the first resize has measured the space.
		/// </summary>
		private int _nLineasComentarios = 2;
		private int _nAlto = 130;
		private int _nAncho = 230;
		private Color _oColorFondoEtiqueta = Color.RoyalBlue;

		private string _cTitulo = "Título";
		private Color _oForeColorTitulo = Color.Black;
		private Color _oBackColorTitulo = Color.LightSteelBlue;
		private Font _oFontTitulo = new Font("Segoe UI", 9.5f, FontStyle.Bold);

		private string _cResultado = "Resultado";
		/// <summary>
		/// These font defaults differ from the Arial fonts the designer gives the labels, and are
		/// not applied to the labels at construction; a label only takes the field's font once the
		/// matching property setter runs, for instance from _Loading.
		/// </summary>
		private Font _oFuenteResultado = new Font("Segoe UI", 20);
		private Color _oColorFuenteResultado = Color.White;

		private string _cComentario = "Comentario";
		private Font _oFuenteComentario = new Font("Segoe UI", 9.5f);
		private Color _oColorFuenteComentario = Color.WhiteSmoke;

		private bool _lDatosAsincronos = true;
		private bool _lEscalable = true;
		private bool _lResizable = true;
		private int _nTiempoMaximo = 10;

		#region propiedades genericas
		[Category("General"), DisplayName("X"), Description("Indica la posición horizontal del widget")]
		public int _X { get; set; }
		[Category("General"), DisplayName("Y"), Description("Indica la posición vertical del widget")]
		public int _Y { get; set; }
		[Category("General"), DisplayName("Alto"), DefaultValue(130), Description("Indica el alto del objeto expresado en píxeles."), Browsable(true)]
		public int _Alto
		{
			get { return _nAlto; }
			set
			{
				_nAlto = value;
				// Assigning Height raises Resize, so the result label and comment row are re-laid
				// through EtiquetaBase_Resize.
				this.Height = _nAlto;
			}
		}
		[Category("General"), DisplayName("Ancho"), DefaultValue(230), Description("Indica el ancho del objeto expresado en píxeles."), Browsable(true)]
		public int _Ancho
		{
			get { return _nAncho; }
			set
			{
				_nAncho = value;
				this.Width = _nAncho;
			}
		}

		[Category("Personalizado"), DisplayName("Color fondo etiqueta"), DefaultValue(typeof(Color), "RoyalBlue"), Description("Indica el color de fondo para la etiqueta"), Browsable(true)]
		public Color _ColorFondoEtiqueta
		{
			get { return _oColorFondoEtiqueta; }
			set
			{
				_oColorFondoEtiqueta = value;
				// Only the result and comment panels take this color; the title panel keeps its
				// own _BackColorTitulo.
				ewpanelResultado.BackColor = _oColorFondoEtiqueta;
				ewpanelComentario.BackColor = _oColorFondoEtiqueta;
			}
		}
		#endregion

		#region Titulo

		[Category("Widget"), DisplayName("Título"), DefaultValue("Título"), Description("Indica el título que presentará el widget en el escritorio"), Browsable(true)]
		public string _Titulo
		{
			get { return _cTitulo; }
			set
			{
				_cTitulo = value;
				ewlabelTitulo.Text = _cTitulo;
				// Every assignment, including the empty one made in the constructor, sets row 0 to
				// an absolute height of 0, so the title strip is collapsed whatever text is given.
				ewtlpEtiqueta.RowStyles[0].SizeType = SizeType.Absolute;
				ewtlpEtiqueta.RowStyles[0].Height = 0;
			}
		}

		[Category("Widget"), DisplayName("Color de fuente del título"), DefaultValue(typeof(Color), "Black"), Description("Indica el color de la fuente para el título"), Browsable(true)]
		public Color _ForeColorTitulo
		{
			get { return _oForeColorTitulo; }
			set
			{
				_oForeColorTitulo = value;
				ewlabelTitulo.ForeColor = _oForeColorTitulo;
			}
		}

		[Category("Widget"), DisplayName("Color de fondo del título"), DefaultValue(typeof(Color), "LightSteelBlue"), Description("Indica el color de fondo para el título"), Browsable(true)]
		public Color _BackColorTitulo
		{
			get { return _oBackColorTitulo; }
			set
			{
				_oBackColorTitulo = value;
				ewpanelTitulo.BackColor = _oBackColorTitulo;
			}
		}

		[Category("Widget"), DisplayName("Fuente del título"), Description("Indica la fuente para el título"), DefaultValue(typeof(Font), "Segoe UI,9.5F,FontStyle.Bold")]
		public Font _FuenteTitulo
		{
			get { return _oFontTitulo; }
			// Only the field is stored here; ewlabelTitulo keeps the font it already has.
			set { _oFontTitulo = value; }
		}
		#endregion

		#region Resultado
		[Category("Personalizado"), DisplayName("Resultado"), DefaultValue("Resultado"), Description("Indica el texto a mostrar en el resultado"), Browsable(false)]
		public string _Resultado
		{
			get { return _cResultado; }
			set
			{
				_cResultado = value;
				ewlabelResultado.Text = _cResultado;
			}
		}

		[Category("Personalizado"), DisplayName("Fuente del resultado"), DefaultValue(typeof(Font), "Segoe UI,20F"), Description("Indica la fuente para el resultado"), Browsable(true)]
		public Font _FuenteResultado
		{
			get { return _oFuenteResultado; }
			set
			{
				_oFuenteResultado = value;
				ewlabelResultado.Font = _oFuenteResultado;
			}
		}
		[Category("Personalizado"), DisplayName("Color fuente resultado"), DefaultValue(typeof(Color), "White"), Description("Indica el color de la fuente para el resultado"), Browsable(true)]
		public Color _ColorFuenteResultado
		{
			get { return _oColorFuenteResultado; }
			set
			{
				_oColorFuenteResultado = value;
				ewlabelResultado.ForeColor = _oColorFuenteResultado;
			}
		}

		private ePosicion _oPosicionResultado;
		[Category("Personalizado"), DisplayName("Posición del resultado"), DefaultValue(typeof(ePosicion), "Arriba"), Description("Indica la posición de la etiqueta de resultado"), Browsable(true)]
		public ePosicion _PosicionResultado
		{
			get { return _oPosicionResultado; }
			set
			{
				// Assigning the current value does nothing, so the rows are never swapped twice
				// for the same position.
				if (_oPosicionResultado != value)
				{
					_oPosicionResultado = value;
					var postionPrimerControl = ewtlpEtiqueta.GetControlFromPosition(0, 1);
					var postionSegundoControl = ewtlpEtiqueta.GetControlFromPosition(0, 2);
					// Rows 1 and 2 always hold the result and comment panels in one order or the
					// other, so checking which panel sits in row 1 is enough to know the current
					// layout.
					var lbienPuestoPrimerControl = postionPrimerControl.Name == ewpanelResultado.Name; // que siga igual donde esta el control de resultado si corresponde
					// Swaps only when the layout disagrees with the requested value. Example:
					// asking for Abajo while the result panel is in row 1 moves it to row 2 and
					// the comment panel to row 1.
					if ((_oPosicionResultado == ePosicion.Arriba && !lbienPuestoPrimerControl) || (_oPosicionResultado == ePosicion.Abajo && lbienPuestoPrimerControl))
					{
						ewtlpEtiqueta.SetCellPosition(postionPrimerControl, new TableLayoutPanelCellPosition(0, 2));
						ewtlpEtiqueta.SetCellPosition(postionSegundoControl, new TableLayoutPanelCellPosition(0, 1));

						ConfigureRowStyles();
					}
				}
			}
		}

		/// <summary>
		/// Gives the stretching (100 percent) row to the result panel and a fixed 40 px row to the
		/// comment panel, wherever each one currently sits. SizeComentario later replaces that
		/// fixed height with 0, 25 or 50 on resize.
		/// </summary>
		private void ConfigureRowStyles()
		{
			if (_oPosicionResultado == ePosicion.Arriba) // resultado arriba och2(comentario)
			{
				ewtlpEtiqueta.RowStyles[1].SizeType = SizeType.Percent;
				ewtlpEtiqueta.RowStyles[1].Height = 100;
				ewtlpEtiqueta.RowStyles[2].SizeType = SizeType.Absolute;
				ewtlpEtiqueta.RowStyles[2].Height = 40;
			}
			else // comentario och1 arriba, resultado och2
			{
				ewtlpEtiqueta.RowStyles[1].SizeType = SizeType.Absolute;
				ewtlpEtiqueta.RowStyles[1].Height = 40;
				ewtlpEtiqueta.RowStyles[2].SizeType = SizeType.Percent;
				ewtlpEtiqueta.RowStyles[2].Height = 100;
			}
		}
		#endregion

		#region Comentario
		[Category("Personalizado"), DisplayName("Comentario"), DefaultValue("Comentario"), Description("Indica el texto a mostrar como comentario del valor del resultado."), Browsable(true)]
		public string _Comentario
		{
			get { return _cComentario; }
			set
			{
				_cComentario = value;
				ewlabelComentario.Text = _cComentario;
				// Measures the comment with word wrapping at the table width minus 2 and unbounded
				// height, then caps the auto-sizing label at that measured size so it wraps
				// instead of widening past the widget.
				var size = new Size(ewtlpEtiqueta.Width - 2, Int32.MaxValue);
				size = TextRenderer.MeasureText(ewlabelComentario.Text, ewlabelComentario.Font, size, TextFormatFlags.WordBreak);
				ewlabelComentario.MaximumSize = size;
			}
		}

		[Category("Personalizado"), DisplayName("Fuente del comentario"), DefaultValue(typeof(Font), "Segoe UI,9.5F"), Description("Indica la fuente para el comentario"), Browsable(true)]
		public Font _FuenteComentario
		{
			get { return _oFuenteComentario; }
			set
			{
				_oFuenteComentario = value;
				ewlabelComentario.Font = _oFuenteComentario;
			}
		}

		[Category("Personalizado"), DisplayName("Color fuente comentario"), DefaultValue(typeof(Color), "WhiteSmoke"), Description("Indica el color de la fuente para el comentario"), Browsable(true)]
		public Color _ColorFuenteComentario
		{
			get { return _oColorFuenteComentario; }
			set
			{
				_oColorFuenteComentario = value;
				ewlabelComentario.ForeColor = _oColorFuenteComentario;
			}
		}
		#endregion

		[Browsable(false), Category("Personalizado"), DisplayName("Segundo plano"), DefaultValue(true), Description("Indica si hay que obtener los datos de forma trabajando en segundo plano o en linea. El trabajo en segundo plano evita que el programa se congele esperando los resultados.")]
		public bool _Datos_Asincronos
		{
			get { return _lDatosAsincronos; }
			set { _lDatosAsincronos = value; }
		}

		#region Periodo de cálculo

		private eTipoCalculo _oTipoCalculo;
		[Category("Personalizado"), DisplayName("Tipo de cálculo"), DefaultValue(typeof(eTipoCalculo), "Anual"), Description("Indica el tipo de cálculo para el resultado"), Browsable(true)]
		public virtual eTipoCalculo _TipoCalculo
		{
			get { return _oTipoCalculo; }
			set
			{
				// The periodicity is derived from the type: Anual maps to año, Mensual to mes, and
				// any other value falls back to año. The virtual _CalcularIntervaloFechas then
				// rewrites _dFechaIni and _dFechaFin, so a subclass override runs here too.
				_oTipoCalculo = value;

				// Calcular el periodo de datos.
				eTipoPeriodicidad loTipoPeriodicidad;
				switch (_oTipoCalculo)
				{
					case eTipoCalculo.Anual:
						loTipoPeriodicidad = eTipoPeriodicidad.año;
						break;
					case eTipoCalculo.Mensual:
						loTipoPeriodicidad = eTipoPeriodicidad.mes;
						break;
					default:
						loTipoPeriodicidad = eTipoPeriodicidad.año;
						break;
				}
				_CalcularIntervaloFechas(loTipoPeriodicidad);
			}
		}

		decimal _nTotalResultado;

		/// <summary>
		/// Hidden from designer serialization, so the total is kept only at run time and never
		/// written into designer code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public decimal _TotalResultado
		{
			get { return _nTotalResultado; }
			set { _nTotalResultado = value; }
		}

		#endregion

		#region IElemento
		[Category("General"), DisplayName("AplicarEstilos"), DefaultValue(true), Description("Indica si el control debe aplicar estilos"), Browsable(false)]
		public bool _AplicarEstilos { get; set; }
		[Category("Widget"), DisplayName("ID"), Description("Indica el identificador interno del widget"), ReadOnly(true)]
		public string _NombreID { get; set; }

		private bool _lEditando;
		[Category("General"), DisplayName("Editando"), DefaultValue(false), Description("Indica si el control está en modo de edición"), Browsable(false)]
		public bool _Editando
		{
			get { return _lEditando; }
			set
			{
				// Any assignment, true or false, makes the result and comment panels visible.
				_lEditando = value;
				// contenedores y elementos/contenedores gestionan visibiliad
				VisibilidadWidget(true);
			}
		}
		[Category("General"), DisplayName("Imagen sin configuración"), Description("Indica la imagen a mostra cuando el control carece de configuración"), Browsable(false)]
		public Image _ImagenPersonalizable { get; set; }

		[Category("General"), DisplayName("Intervalo"), DefaultValue(300), Description("Indica el intervalo de refresco"), Browsable(false)]
		public int _Intervalo { get; set; }
		[Category("General"), DisplayName("Refrescar"), DefaultValue(true), Description("Indica si el control debe ser refrescado"), Browsable(false)]
		public bool _Refrescar { get; set; }
		[Category("General"), DisplayName("Menú"), DefaultValue(null), Description("Indica el menú contextual"), Browsable(false)]
		public ewcontextmenustrip _Menu { get; set; }

		#endregion IElemento

		#region IElementoContorno

		private bool _lContorno;

		[Category("General"), DisplayName("Contorno"), Description("Indica si se debe de presentar el contorno del widget"), DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		public bool _Contorno
		{
			get
			{
				// Runs in the getter as well as the setter, so whenever the property grid reads
				// the flag while editing, _ColorContorno's read-only state is passed the inverse
				// of the contour flag; RefreshProperties.All makes the grid redraw every property
				// after a change.
				if (_Editando) this.__ChangeReadOnlyProperty("_ColorContorno", !_lContorno);
				return _lContorno;
			}
			set
			{
				if (_Editando) this.__ChangeReadOnlyProperty("_ColorContorno", !value);
				_lContorno = value;
			}
		}

		[Category("General"), DisplayName("Color de fondo del contorno"), Description("Indica el color de fondo para el contorno del widget")]
		[ReadOnly(false)]
		public Color _ColorContorno { get; set; }

		#endregion
		#region IElementoResizable
		[Category("General"), DisplayName("Escalable"), Description("Indica si el widget es escalable"), Browsable(false), DefaultValue(true)]
		public bool _Escalable { get { return _lEscalable; } set { _lEscalable = value; } }
		#endregion

		#region elementos comunes de edición y vista
		[Browsable(false)]
		public ControladorDesktop _ControladorDesktop { get; set; }

		public Color _ColorLetra { get; set; }
		public Font _Fuente { get; set; }
		#endregion elementos comunes de edición y vista
		#region IElementoParametrizable

		[Category("Widget"), DisplayName("Resizable"), Description("Indica si el widget se puede redimensionar en tiempo de edición del escritorio"), Browsable(false), DefaultValue(true)]
		public bool _Resizable { get { return _lResizable; } set { _lResizable = value; } }

		#endregion

		/// <summary>
		/// The base version returns an empty string together with the current background color and
		/// comment. Both the inline and worker paths ignore a blank result, so a widget that does
		/// not override this keeps showing its static text.
		/// </summary>
		public virtual string _Obtener_Resultado(DateTime tdFechaIni, DateTime tdFechaFin, out Color toColorEtiqueta, out string tcComentario)
		{
			toColorEtiqueta = this._oColorFondoEtiqueta;
			tcComentario = _cComentario;
			return "";
		}

		/// <summary>
		/// Parses the name written by _Saving (the enum's ToString); any unrecognised text,
		/// including a missing match, loads as Arriba.
		/// </summary>
		private ePosicion _Obtener_Posicion(string tcPosicion)
		{
			switch (tcPosicion)
			{
				case "Arriba":
					return ePosicion.Arriba;
				case "Abajo":
					return ePosicion.Abajo;
				default:
					return ePosicion.Arriba;
			}
		}

		/// <summary>
		/// Same scheme as _Obtener_Posicion: "Anual" and "Mensual" are recognised and anything else
		/// loads as Anual.
		/// </summary>
		private eTipoCalculo _Obtener_TipoCalculo(string tcTipoCalculo)
		{
			switch (tcTipoCalculo)
			{
				case "Anual":
					return eTipoCalculo.Anual;
				case "Mensual":
					return eTipoCalculo.Mensual;
				default:
					return eTipoCalculo.Anual;
			}
		}

		protected DateTime _dFechaIni;
		protected DateTime _dFechaFin;
		/// <summary>
		/// Holds the dictionary last passed to _Loading, the same instance and not a copy; Dispose
		/// clears it.
		/// </summary>
		public Dictionary<string, string> _Configuracion;
		private ToolTip _oToolTip;
		private ToolTip _oToolTipComentario;
		/// <summary>
		/// When false, the default, a worker result updates only the result text; color and comment
		/// from the worker are applied only when a subclass sets this to true. The inline path
		/// applies them regardless.
		/// </summary>
		protected bool ActualizaTextosColores;

		/// <summary>
		/// Control creation order matters: InitializeComponent must run first because every setter
		/// below writes into the designer's child controls.
		/// </summary>
		public EtiquetaBase()
		{
			InitializeComponent();

			_Refrescar = true;
			_Titulo = "";

			ewlabelTitulo._PropiedadesDeEstilos._AplicarEstilos = false;
			ewlabelComentario._PropiedadesDeEstilos._AplicarEstilos = false;
			ewlabelResultado._PropiedadesDeEstilos._AplicarEstilos = false;

			if (!DesignMode)
			{
				VisibilidadWidget(); // Ocultar etiqueta hasta después de OnShow.
				// Subscribed after InitializeComponent, so on the comment label the designer's
				// EtiquetaBase_MouseEnter handler runs before EwlabelComentario_MouseEnter.
				SubcscripcionEventos();
			}
		}

		#region Tool Tip

		private void SubcscripcionEventos()
		{
			// contenedor padre
			this.Resize += new System.EventHandler(EtiquetaBase_Resize);
			// comentario
			ewlabelComentario.MouseEnter += new System.EventHandler(EwlabelComentario_MouseEnter);
			ewlabelComentario.MouseLeave += new System.EventHandler(EwlabelComentario_MouseLeave);
		}

		private void CancelarSubcscripcionEventos()
		{
			// contenedor padre
			this.Resize -= new System.EventHandler(EtiquetaBase_Resize);
			// comentario
			ewlabelComentario.MouseEnter -= new System.EventHandler(EwlabelComentario_MouseEnter);
			ewlabelComentario.MouseLeave -= new System.EventHandler(EwlabelComentario_MouseLeave);
		}

		/// <summary>
		/// Called with no argument it hides the result and comment panels; the title panel and
		/// table are left as they are.
		/// </summary>
		private void VisibilidadWidget(bool tlVisible = false)
		{
			ewpanelResultado.Visible = tlVisible;
			ewpanelComentario.Visible = tlVisible;
		}

		private void EtiquetaBase_Resize(object sender, EventArgs e)
		{
			// Order matters: SizeComentario reads the result label's Location.Y and Height, which
			// LocationResultado may just have changed.
			LocationResultado();
			SizeComentario();
		}

		private void LocationResultado()
		{
			// Below 100 px the vertical padding is dropped and the label moved up to (5,2);
			// otherwise padding of 10 above and below is restored at (5,6). Comparing first means
			// the label is only touched when the band actually changes, not on every resize event.
			if (Height < 100)
			{
				if (ewlabelResultado.Padding != new Padding(0, 0, 0, 0))
				{
					ewlabelResultado.Padding = new Padding(0, 0, 0, 0);
					ewlabelResultado.Location = new Point(5, 2);
				}
			}
			else
			{
				if (ewlabelResultado.Padding != new Padding(0, 10, 0, 10))
				{
					ewlabelResultado.Padding = new Padding(0, 10, 0, 10);
					ewlabelResultado.Location = new Point(5, 6);
				}
			}
		}
		private void SizeComentario()
		{
			// The comment panel sits in row 2, or in row 1 when the result has been moved below
			// it.
			var lnRow = 2;
			if (_PosicionResultado == ePosicion.Abajo) lnRow = 1;

			int lnHeight;
			// Free space below the result label, less a 20 px margin. Example: Height 75 with the
			// label ending at 40 gives 75 - 20 - 40 = 15, which is under 20, so one line and a 25
			// px row; Height 130 with the label ending at 58 gives 52, so two lines and 50 px; a
			// negative value hides the row with height 0.
			var delta = Height - 20 - (ewlabelResultado.Height + ewlabelResultado.Location.Y);
			if (delta < 0)
			{
				_nLineasComentarios = 0;
				lnHeight = 0;
			}
			else if (delta < 20)
			{
				_nLineasComentarios = 1;
				lnHeight = 25;
			}
			else
			{
				_nLineasComentarios = 2;
				lnHeight = 50;
			}

			// Assigns only on change to avoid re-laying the table on every resize.
			if (ewtlpEtiqueta.RowStyles[lnRow].Height != lnHeight) ewtlpEtiqueta.RowStyles[lnRow].Height = lnHeight;
		}

		private void EtiquetaBase_MouseEnter(object sender, EventArgs e)
		{
			if (_oToolTip == null) _oToolTip = new ToolTip();
			_oToolTip.ToolTipTitle = "Periodo comprendido";
			// The period is the interval last computed by _CalcularIntervaloFechas, formatted as
			// day/month/year; the comment is appended only when ToolTipComentario finds it hidden.
			var ltxt = _dFechaIni.ToString("dd/MM/yyyy") + " - " + _dFechaFin.ToString("dd/MM/yyyy");
			ltxt += ToolTipComentario(true);
			// The cursor position is converted to this control's client coordinates, not to
			// ewlabelResultado's.
			_oToolTip.Show(ltxt, ewlabelResultado, this.PointToClient(Cursor.Position));
		}

		private void EtiquetaBase_MouseLeave(object sender, EventArgs e)
		{
			HideToolTipResultado();
		}

		private void HideToolTipResultado()
		{
			if (_oToolTip != null) _oToolTip.Hide(ewlabelResultado);
		}

		/// <summary>
		/// Decides what comment text a tooltip must carry. With 2 lines or a blank comment it
		/// returns empty. With 1 line it returns the text for the comment label (tlWidget false)
		/// and empty for the widget tooltip. With 0 lines it returns the text, preceded by two line
		/// breaks when it will be appended to the period tooltip.
		/// </summary>
		private string ToolTipComentario(bool tlWidget)
		{
			if (_nLineasComentarios == 2 || string.IsNullOrWhiteSpace(ewlabelComentario.Text)) return string.Empty;
			var ltxt = string.Empty;

			if (_nLineasComentarios > 0) // tiene una linea visible
			{
				// For the comment label with one visible line, an overflowing label returns the
				// text early; a label that fits falls through to the same result at the final
				// check, so both cases yield the full text.
				if (ewlabelComentario.Width + ewlabelComentario.Location.X > this.Width && !tlWidget) // linea y ancho excedido
				{
					ltxt += ewlabelComentario.Text;
					return ltxt;
				}
			}
			else if (tlWidget) ltxt = Environment.NewLine + Environment.NewLine;
			if (_nLineasComentarios == 0 || !tlWidget) ltxt += ewlabelComentario.Text;
			
			return ltxt;
		}

		private void EwlabelComentario_MouseEnter(object sender, EventArgs e)
		{
			var lctxt = ToolTipComentario(false);
			if (string.IsNullOrWhiteSpace(lctxt)) HideToolTipComentario();
			else
			{
				// Entering the comment label has already shown the period tooltip through the
				// designer-wired EtiquetaBase_MouseEnter, so it is hidden first to keep only the
				// comment tooltip on screen.
				HideToolTipResultado();
				
				if (_oToolTipComentario == null) _oToolTipComentario = new ToolTip();
				var point = this.PointToClient(Cursor.Position);
				// Shifted up by the label's height so the tooltip lands above the cursor rather
				// than over the label.
				point.Y -= ewlabelComentario.Height;
				_oToolTipComentario.Show(lctxt, ewlabelComentario, point);
			}
		}

		private void HideToolTipComentario()
		{
			if (_oToolTipComentario != null) _oToolTipComentario.Hide(ewlabelComentario);
		}

		private void EwlabelComentario_MouseLeave(object sender, EventArgs e)
		{
			HideToolTipComentario();
		}

		#endregion

		#region Implementación de interfaces

		/// <summary>
		/// Writes one entry per key that _Loading reads; enums are stored by name so
		/// _Obtener_Posicion and _Obtener_TipoCalculo can parse them back.
		/// </summary>
		public virtual Dictionary<string, string> _Saving()
		{
			return new Dictionary<string, string>
			{
				{ "resultado", this._Resultado },
				{ "fuenteresultado", this._oFuenteResultado._Font_To_String() },
				{ "colorfuenteresultado", this._oColorFuenteResultado.Color_To_Name() },
				{ "posicionresultado", this._oPosicionResultado.ToString() },
				{ "comentario", this._cComentario },
				{ "fuentecomentario", this._oFuenteComentario._Font_To_String() },
				{ "colorfuentecomentario", this._oColorFuenteComentario.Color_To_Name() },
				{ "colorfondoetiqueta", this._oColorFondoEtiqueta.Color_To_Name() },
				{ "tipocalculo", this._oTipoCalculo.ToString() }
			};
		}
		/// <summary>
		/// Keys absent from the dictionary leave the current value untouched. The dictionary must
		/// not be null because Count is read. A yearly interval is computed first; a stored
		/// tipocalculo, applied last, then recomputes it for that type through the _TipoCalculo
		/// setter.
		/// </summary>
		public virtual bool _Loading(Dictionary<string, string> tdictPersonalizado)
		{
			_Configuracion = tdictPersonalizado;
			_CalcularIntervaloFechas(eTipoPeriodicidad.año);
			if (_Configuracion.Count > 0)
			{
				if (_Configuracion.ContainsKey("fuenteresultado"))
					this._FuenteResultado = _Configuracion["fuenteresultado"]._String_To_Font();
				if (_Configuracion.ContainsKey("colorfuenteresultado"))
					this._ColorFuenteResultado = _Configuracion["colorfuenteresultado"].Name_To_Color();
				if (_Configuracion.ContainsKey("resultado"))
					this._Resultado = _Configuracion["resultado"];
				if (_Configuracion.ContainsKey("posicionresultado"))
					this._PosicionResultado = _Obtener_Posicion(_Configuracion["posicionresultado"]);
				if (_Configuracion.ContainsKey("fuentecomentario"))
					this._FuenteComentario = _Configuracion["fuentecomentario"]._String_To_Font();
				if (_Configuracion.ContainsKey("colorfuentecomentario"))
					this._ColorFuenteComentario = _Configuracion["colorfuentecomentario"].Name_To_Color();
				if (_Configuracion.ContainsKey("comentario"))
					this._Comentario = _Configuracion["comentario"];
				if (_Configuracion.ContainsKey("colorfondoetiqueta"))
					this._ColorFondoEtiqueta = _Configuracion["colorfondoetiqueta"].Name_To_Color();
				if (_Configuracion.ContainsKey("tipocalculo"))
					this._TipoCalculo = _Obtener_TipoCalculo(_Configuracion["tipocalculo"]);
			}

			return true;
		}

		public bool _Deleting()
		{
			return true;
		}

		/// <summary>
		/// Filtra la información en función de la configuración del control. Llamado desde los contenedores padre.
		/// </summary>
		/// <param name="tlBefore">Before-After</param>
		/// <returns>Resultado</returns>
		public bool _Filtrar(bool tlBefore = false)
		{
			return true;
		}

		/// <summary>
		/// Inicia el control con la información. Pínta la información inicial o interviene en la inicialización.
		/// </summary>
		/// <returns>Resultado</returns>
		public bool _OnShow()
		{
			// Expandir contenedor un 100%.
			Dock = DockStyle.Fill;
			if (Parent != null)
			{
				// Copies the parent's size straight away, raising Resize so the labels are laid
				// out before the first refresh.
				Width = Parent.Width;
				Height = Parent.Height;
			}
			return _OnRefresh();
		}

		/// <summary>
		/// Refresca la información en función de la configuración del control.
		/// </summary>
		/// <returns>Resultado</returns>
		public bool _OnRefresh()
		{
			// Every refresh recomputes the interval for the current _TipoCalculo before fetching.
			_CalcularIntervaloFechas(_oTipoCalculo == eTipoCalculo.Mensual ? eTipoPeriodicidad.mes : eTipoPeriodicidad.año);
			if (_lDatosAsincronos) _GetData_Async();
			else _GetData_Sync();
			return true;
		}

		#endregion Implementación de interfaces

		#region Intervalo

		/// <summary>
		/// Takes the current time as reference and lets __Calcular_Intervalo_Fechas fill both
		/// interval fields for the given periodicity; every fetch reads these fields.
		/// </summary>
		public virtual void _CalcularIntervaloFechas(eTipoPeriodicidad toPeriodicidad)
		{
			DateTime ltDate = DateTime.Now;
			ltDate.__Calcular_Intervalo_Fechas(toPeriodicidad, out _dFechaIni, out _dFechaFin);
		}

		#endregion Intervalo

		#region Obtener datos

		private void _GetData_Sync()
		{
			Color loColor = new Color();
			string lcComentario = "";
			var lcResultado = _Obtener_Resultado(_dFechaIni, _dFechaFin, out loColor, out lcComentario);
			// A blank result leaves result, color and comment as they were.
			if (!String.IsNullOrWhiteSpace(lcResultado))
			{
				this._Resultado = lcResultado;
				_ColorFondoEtiqueta = loColor;
				_Comentario = lcComentario;
			}
		}

		public bool _Before_RunWorkerAsync()
		{
			_SetWorkingImage();
			return true;
		}

		private void _GetData_Async()
		{
			// Does nothing without a desktop element or while its worker is already running; the
			// actual RunWorkerAsync happens on the desktop side.
			if (_oUserElementoDesktop != null && !_oUserElementoDesktop._BackgroudWorkerIsRunning) _oUserElementoDesktop._GetData_Async();
			// RunWorkerAsync en pantalla de escritorio
		}

		public IUserElementoDesktop_GetData_Async _UserElementoDesktop { get { return _oUserElementoDesktop; } set { _oUserElementoDesktop = value; } }
		private IUserElementoDesktop_GetData_Async _oUserElementoDesktop;

		public int _TiempoMaximo { get { return _nTiempoMaximo; } set { _nTiempoMaximo = value; } }

		/// <summary>
		/// Expects e.Result to already hold a WidgetResultadoBackgroundWorker on entry. It fills
		/// its _Resultado entries and hands the same object back through e.Result, so the
		/// completion handler always receives it.
		/// </summary>
		public void _WidgetExecuteRunWorker(object sender, DoWorkEventArgs e)
		{
			var loWork = (WidgetResultadoBackgroundWorker)e.Result;

			Color loColor = new Color();
			var lcComentario = "";
			try
			{
				loWork._Resultado["_Resultado"] = _Obtener_Resultado(_dFechaIni, _dFechaFin, out loColor, out lcComentario);
				loWork._Resultado["_ColorEtiqueta"] = loColor;
				loWork._Resultado["_Comentario"] = lcComentario;
			}
			catch (Exception ex)
			{
				// Any exception from _Obtener_Resultado is logged and turned into a displayable
				// result: the text "Error", a red background and the exception message as comment.
				DB.Escribir_En_Log_Error(DB.Modo_Registro.GrabacionAutomatica, ex);
				loWork._Resultado["_Resultado"] = "Error";
				loWork._Resultado["_ColorEtiqueta"] = Color.Red;
				loWork._Resultado["_Comentario"] = ex.Message;
			}
			e.Result = loWork;
		}

		private struct oResutado
		{
			private string _cResultado;
			public string _Resultado { get { return _cResultado; } set { _cResultado = value; } }
			private Color _oColorEtiqueta;
			public Color _ColorEtiqueta { get { return _oColorEtiqueta; } set { _oColorEtiqueta = value; } }
			private string _cComentario;
			public string _Comentario { get { return _cComentario; } set { _cComentario = value; } }
		}

		public void _WidgetRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Only a completed, error-free run carrying a result is applied, and even then a blank
			// result text changes nothing.
			if (!e.Cancelled && e.Error == null && e.Result != null)
			{
				var laResult = (WidgetResultadoBackgroundWorker)e.Result;
				var cResultado = Convert.ToString(laResult._Resultado["_Resultado"]);
				if (!String.IsNullOrWhiteSpace(cResultado))
				{
					_Resultado = cResultado;
					if (ActualizaTextosColores)
					{
						_ColorFondoEtiqueta = ((Color)laResult._Resultado["_ColorEtiqueta"]);
						_Comentario = Convert.ToString(laResult._Resultado["_Comentario"]);
					}
				}
			}
			else if (e.Error != null)
			{
				EwTools._WriteTrace(EwTools.eMethodStatus.start, "Excepcion Asincrona");
				// After a worker error the data is fetched again inline on this thread.
				_GetData_Sync();
			}

			// Reached in every case, including cancellation, so the panels hidden since
			// construction appear once a worker run ends.
			VisibilidadWidget(true);
			ewtlpEtiqueta.Visible = true;
		}

		private void _SetWorkingImage()
		{
			// Shows a processing image through the desktop element, which _Before_RunWorkerAsync
			// calls before a worker run; without a desktop element nothing is shown.
			if (_oUserElementoDesktop != null) _oUserElementoDesktop._SetWorkingImage(brinoria.images.Properties.Resources.offline_process);
		}
		#endregion
	}
}
