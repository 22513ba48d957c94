/*
 * Holds the visual style settings for the control referenced by _oControl and exposes them to the
 * Windows Forms designer through attributed properties. Most setters store the value in a backing
 * field and then call Invalidate on the control through dynamic dispatch, so a repaint follows
 * each change. The mouse-state, disabled and graphics colors are only stored and show up on the
 * next paint. The _CargandoEstilo flag is shared state that suppresses the repaints, and
 * _ResetAllProperties raises it while writing the defaults back so one batch of assignments does
 * not queue one invalidation per property. TenimMouse is a standalone hit test of a point against
 * a rectangle.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;
using Microsoft.VisualBasic;
namespace brinoria.objetos
{
	public partial class StylePropertiesGridCombo : IStyleProperties
	{
		
		/// <summary>
		/// Requests a repaint unless a style load is in progress, and always reports true. The
		/// PaintEventArgs argument is never read, so callers may pass null as the default allows.
		/// Invalidate only queues a paint; it does not draw immediately.
		/// </summary>
		public virtual bool _AplicarEstilo(PaintEventArgs e = null)
		{
			// _oControl is cast to dynamic, so Invalidate is bound at run time on whatever object
			// it holds. It must be assigned before this or any repainting setter runs.
			if (!_CargandoEstilo)
				(_oControl as dynamic).Invalidate();
			return true;
		}
		/// <summary>
		/// Writes each stored default back through the public setters rather than the fields, so
		/// any logic inside a setter also applies to the reset. For example, the fixed value in
		/// _EstiloDeBoton still applies.
		/// </summary>
		public virtual void _ResetAllProperties()
		{
			// Raising the flag first makes the setters below skip their Invalidate call, except
			// _RadioRedondeo, which repaints unconditionally. The flag must be cleared at the end,
			// or later property changes would stop repainting the control.
			_CargandoEstilo = true;
			this._AplicarEstilos = _bDefaultAplicarEstilos;
			this._ColorFuente = _eDefaultColorFuente;
			this._EstiloDeBoton = _eDefaultEstiloDeBoton;
			this._EstiloDeBorde = _eDefaultEstiloDeBorde;
			this._RadioRedondeo = _nDefaultRadioRedondeo;
			this._AnguloDegradado = _nDefaultAnguloDegradado;
			this._DistanciaDegradado = _nDefaultDistanciaDegradado;
			this._ColorBorde = _eDefaultColorBorde;
			this._ColorResalte = _eDefaultColorResalte;
			this._ColorFondoClaro = _eDefaultColorFondoClaro;
			this._ColorFondoOscuro = _eDefaultColorFondoOscuro;
			this._ColorFondoClaroMouseMove = _eDefaultColorFondoClaroMouseMove;
			this._ColorFondoOscuroMouseMove = _eDefaultColorFondoOscuroMouseMove;
			this._ColorFondoClaroMouseDown = _eDefaultColorFondoClaroMouseDown;
			this._ColorFondoOscuroMouseDown = _eDefaultColorFondoOscuroMouseDown;
			this._ColorTransparenteImagen = _eDefaultColorTransparenteImagen;
			this._ColorDisabled = _eDefaultColorDisabled;
			this._ColorFuenteDisabled = _eDefaultColorFuenteDisabled;
			this._ColorOscuroGrafica = _eDefaultColorOscuroGrafica;
			this._ColorLiniaGrafica = _eDefaultColorLiniaGrafica;
			_CargandoEstilo = false;
		}
		
		/// <summary>
		/// Treats the point as a 1x1 rectangle and reports whether it overlaps bRect.
		/// Rectangle.IntersectsWith uses strict comparisons, so the right and bottom edges count as
		/// outside. With bRect = (0,0,10,10), point (9,9) gives true and point (10,5) gives false.
		/// </summary>
		public bool TenimMouse(Rectangle bRect, int X, int Y)
		{
			bool tenimMouseRet = default;
			Rectangle puntero = new Rectangle(X, Y, 1, 1);
			if (bRect.IntersectsWith(puntero))
			{
				tenimMouseRet = true;
			}
			else
			{
				tenimMouseRet = false;
			}
			return tenimMouseRet;
		}
		/// <summary>
		/// The DefaultValue attributes tell the designer when to serialize a property and what its
		/// Reset restores. They do not initialise the backing fields, whose defaults are the
		/// _bDefault, _eDefault and _nDefault values used by _ResetAllProperties.
		/// </summary>
		[Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(bool), "true"), Description("Indica si se aplicarán estilos visuales al control."), Localizable(true), DisplayName("Aplicar estilos")]
		public bool _AplicarEstilos
		{
			get
			{
				{
					return this._bAplicarEstilos;
				}
			}
			set
			{
				this._bAplicarEstilos = value;
				// Unlike the other setters, this one also calls Update, which forces the queued
				// paint to run before the setter returns. The control therefore shows the switch
				// at once.
				if (!_CargandoEstilo)
				{
					(_oControl as dynamic).Invalidate();
					(_oControl as dynamic).Update();
				}
			}
		}
		[Category("Varios_Apariencia"), DefaultValue(3), Description("Radio de los bordes redondeados."), DisplayName("Radio")]
		public int _RadioRedondeo
		{
			get
			{
				{
					return this._nRadioRedondeo;
				}
			}
			// This setter invalidates even while _CargandoEstilo is set, so changing the radius
			// always queues a repaint, including during _ResetAllProperties.
			set
			{
				this._nRadioRedondeo = value;
				(_oControl as dynamic).Invalidate();
			}
		}
		[Category("Varios_Apariencia"), DefaultValue(90.0f), Description("Ángulo con el que se pintará el degradado."), DisplayName("Ángulo del degradado")]
		public float _AnguloDegradado
		{
			get
			{
				{
					return this._nAnguloDegradado;
				}
			}
			set
			{
				// Any float is stored as given, without range checks or normalisation; for
				// example, 450 stays 450 rather than becoming 90.
				this._nAnguloDegradado = value;
				if (!_CargandoEstilo)
					(_oControl as dynamic).Invalidate();
			}
		}
		[Category("Varios_Apariencia_Ocult"), DefaultValue(0.0f), Description("Distancia del borde superior donde se situará el centro del degradado radial."), DisplayName("Inicio del degradado")]
		public float _DistanciaDegradado
		{
			get
			{
				{
					return this._nDistanciaDegradado;
				}
			}
			set
			{
				this._nDistanciaDegradado = value;
				if (!_CargandoEstilo)
					(_oControl as dynamic).Invalidate();
			}
		}
		[Category("Varios_Apariencia"), DefaultValue(_EstilosDeBorde.Flat), Description("Estilo con el que se dibujará el borde del botón."), DisplayName("Estilo del borde")]
		public _EstilosDeBorde _EstiloDeBorde
		{
			get
			{
				{
					return this._eEstiloDeBorde;
				}
			}
			set
			{
				this._eEstiloDeBorde = value;
				if (!_CargandoEstilo)
					(_oControl as dynamic).Invalidate();
			}
		}
		[Category("Varios_Apariencia_Ocult"), DefaultValue(_EstilosDeBotones.DegradadoLineal), Description("Estilo con el que se dibujará el botón."), DisplayName("Estilo")]
		public _EstilosDeBotones _EstiloDeBoton
		{
			get
			{
				{
					return this._eEstiloDeBoton;
				}
			}
			set
			{
				// The assigned value is discarded. Whatever the designer or code passes, the field
				// becomes DegradadoLineal, so reading the property back always yields that style.
				this._eEstiloDeBoton = _EstilosDeBotones.DegradadoLineal;
				if (!_CargandoEstilo)
					(_oControl as dynamic).Invalidate();
			}
		}
		/// <summary>
		/// The string is converted by the Color type converter into the named system color. The
		/// designer therefore compares the current value against the system ButtonFace color, not a
		/// fixed RGB value.
		/// </summary>
		[Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ButtonFace"), Description("Color claro de fondo para estilos degradados."), DisplayName("Color claro")]
		public Color _ColorFondoClaro
		{
			get
			{
				{
					return this._eColorFondoClaro;
				}
			}
			set
			{
				this._eColorFondoClaro = value;
				if (!_CargandoEstilo)
					(_oControl as dynamic).Invalidate();
			}
		}
		[Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ButtonShadow"), Description("Color oscuro de fondo para estilos degradados."), DisplayName("Color oscuro")]
		public Color _ColorFondoOscuro
		{
			get
			{
				{
					return this._eColorFondoOscuro;
				}
			}
			set
			{
				this._eColorFondoOscuro = value;
				if (!_CargandoEstilo)
					(_oControl as dynamic).Invalidate();
			}
		}
		[Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ActiveBorder"), Description("Color del borde."), DisplayName("Color del borde")]
		public Color _ColorBorde
		{
			get
			{
				{
					return this._eColorBorde;
				}
			}
			set
			{
				this._eColorBorde = value;
				if (!_CargandoEstilo)
					(_oControl as dynamic).Invalidate();
			}
		}
		[Category("Varios_Apariencia"), DefaultValue(typeof(Color), "White"), Description("Color de resalte del botón."), DisplayName("Color de resalte")]
		public Color _ColorResalte
		{
			get
			{
				{
					return this._eColorResalte;
				}
			}
			set
			{
				this._eColorResalte = value;
				if (!_CargandoEstilo)
					(_oControl as dynamic).Invalidate();
			}
		}
		[Category("Varios_Apariencia"), DefaultValue(typeof(Color), "Control"), Description("Color claro de fondo para estilos degradados cuando el ratón pasa por encima."), DisplayName("Color claro señalado")]
		public Color _ColorFondoClaroMouseMove
		{
			get
			{
				{
					return this._eColorFondoClaroMouseMove;
				}
			}
			// Only stored, with no repaint. Hover and pressed colors take effect only on whatever
			// repaint comes next.
			set
			{
				this._eColorFondoClaroMouseMove = value;
			}
		}
		[Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ControlDarkDark"), Description("Color oscuro de fondo para estilos degradados cuando el ratón pasa por encima."), DisplayName("Color oscuro señalado")]
		public Color _ColorFondoOscuroMouseMove
		{
			get
			{
				{
					return this._eColorFondoOscuroMouseMove;
				}
			}
			set
			{
				this._eColorFondoOscuroMouseMove = value;
			}
		}
		[Category("Varios_Apariencia"), DefaultValue(typeof(Color), "Control"), Description("Color claro de fondo para estilos degradados cuando se pulsa el ratón en él."), DisplayName("Color claro pulsado")]
		public Color _ColorFondoClaroMouseDown
		{
			get
			{
				{
					return this._eColorFondoClaroMouseDown;
				}
			}
			set
			{
				this._eColorFondoClaroMouseDown = value;
			}
		}
		[Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ControlDark"), Description("Color oscuro de fondo para estilos degradados cuando se pulsa el ratón en él."), DisplayName("Color oscuro pulsado")]
		public Color _ColorFondoOscuroMouseDown
		{
			get
			{
				{
					return this._eColorFondoOscuroMouseDown;
				}
			}
			set
			{
				this._eColorFondoOscuroMouseDown = value;
			}
		}
		[Category("Varios_Apariencia"), DefaultValue(typeof(Color), "Purple"), Description("Color que se transformará en transparente para dibujar la imagen del control."), DisplayName("Color transparente")]
		public Color _ColorTransparenteImagen
		{
			get
			{
				{
					return this._eColorTransparenteImagen;
				}
			}
			set
			{
				this._eColorTransparenteImagen = value;
				if (!_CargandoEstilo)
					(_oControl as dynamic).Invalidate();
			}
		}
		[Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ControlText"), Description("Obtiene o establece el color de primer plano del control."), Localizable(false), DisplayName("Color de la fuente")]
		public Color _ColorFuente
		{
			get
			{
				{
					return this._eColorFuente;
				}
			}
			set
			{
				this._eColorFuente = value;
				if (!_CargandoEstilo)
					(_oControl as dynamic).Invalidate();
			}
		}
		[Bindable(false), Category("Varios_Apariencia_Graficos"), DefaultValue(typeof(Color), "Black"), Description("Obtiene o establece el color de las líneas gráficas."), Localizable(false), Browsable(true), DisplayName("Color de líneas gráficas")]
		public Color _ColorLiniaGrafica
		{
			get
			{
				{
					return this._eColorLiniaGrafica;
				}
			}
			// Like the mouse-state colors, the three graphics colors and the two disabled colors
			// are stored without invalidating the control.
			set
			{
				this._eColorLiniaGrafica = value;
			}
		}
		[Bindable(false), Category("Varios_Apariencia_Graficos"), DefaultValue(typeof(Color), "Green"), Description("Obtiene o establece el color oscuro de las flechas."), Localizable(false), Browsable(true), DisplayName("Color oscuro de flechas")]
		public Color _ColorOscuroGrafica
		{
			get
			{
				{
					return this._eColorOscuroGrafica;
				}
			}
			set
			{
				this._eColorOscuroGrafica = value;
			}
		}
		[Bindable(false), Category("Varios_Apariencia_Graficos"), DefaultValue(typeof(Color), "White"), Description("Obtiene o establece el color claro de las flechas."), Localizable(false), Browsable(true), DisplayName("Color claro de flechas")]
		public Color _ColorClaroGrafica
		{
			get
			{
				{
					return this._eColorClaroGrafica;
				}
			}
			set
			{
				this._eColorClaroGrafica = value;
			}
		}
		[Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ControlLight"), Description("Obtiene o establece el color de fondo deshabilitado."), Localizable(false), Browsable(true), DisplayName("Color fondo deshabilitado")]
		public Color _ColorDisabled
		{
			get
			{
				{
					return this._eColorDisabled;
				}
			}
			set
			{
				this._eColorDisabled = value;
			}
		}
		[Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "GrayText"), Description("Obtiene o establece el color de la fuente del control deshabilitado."), Localizable(false), Browsable(true), DisplayName("Color fuente deshabilitado")]
		public Color _ColorFuenteDisabled
		{
			get
			{
				{
					return this._eColorFuenteDisabled;
				}
			}
			set
			{
				this._eColorFuenteDisabled = value;
			}
		}
	}
}
