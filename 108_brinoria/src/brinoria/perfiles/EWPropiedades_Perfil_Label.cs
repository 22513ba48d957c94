/*
 * Defines the display profile for labels: border style, title and text and background colors on
 * top of the font profile, with the entry-order switch hidden and starting at No. A derived
 * profile for a status label hides its overridden title and colors from the grid and keeps its own
 * backing fields with preset colors. It also adds text and background color pairs for four invoice
 * states reported to AEAT: pending, accepted, accepted with errors and rejected. Every property
 * here is a plain stored value, and nothing in these classes chooses which state pair applies.
 */
using System.ComponentModel;
using System.Drawing;

namespace brinoria.perfiles
{
	/// <summary>
	/// Clase que valida todos los perfiles que afectan a todo tipo de labels.
	/// </summary>
	public class EWPropiedades_Perfil_Label : EWPropiedades_Perfil_Fuente
	{
		// Propiedades
		private string _cTitulo;
		/// <summary>
		/// Both colors start as default(Color), which is Color.Empty, and the title starts as null,
		/// so nothing is set until a value is assigned.
		/// </summary>
		private System.Drawing.Color _colForeColor;
		private System.Drawing.Color _colBackColor;
		/// <summary>
		/// Starts at the enum's zero value until a border style is assigned.
		/// </summary>
		private _Tipos_BorderStyle _tipo_Borde_Label;
		/// <summary>
		/// Starts at No and the property is hidden from the grid, so a label reports No for entry
		/// order unless code changes it.
		/// </summary>
		private _Tipos_Si_No _cTabulacion = _Tipos_Si_No.No;

		[Category("Introducción")]
		[DisplayName("Introducción")]
		[Description("Tener en cuenta en el orden de introducción.")]
		[Browsable(false)]
		public override _Tipos_Si_No _Tabulacion
		{
			get { return _cTabulacion; }
			set { _cTabulacion = value; }
		}

		[Category("Estilos")]
		[DisplayName("Estilo del borde")]
		[Description("Permite seleccionar el estilo del borde.")]
		[Browsable(true)]
		public virtual _Tipos_BorderStyle _Borde
		{
			get { return _tipo_Borde_Label; }
			set { _tipo_Borde_Label = value; }
		}

		[Category("Etiqueta")]
		[DisplayName("Título")]
		[Description("Título de la etiqueta.")]
		[Browsable(true)]
		public virtual string _Titulo 
		{
			get { return _cTitulo; }
			set { _cTitulo = value; }
		}

		[Category("Color")]
		[DisplayName("Color de la letra")]
		[Description("Permite definir el color a utilizar en el texto del campo.")]
		[Browsable(true)]
		public virtual System.Drawing.Color _ForeColor
		{
			get { return _colForeColor; }
			set { _colForeColor = value; }
		}

		[Category("Color")]
		[DisplayName("Color del fondo")]
		[Description("Permite definir el color a utilizar como fondo del campo.")]
		[Browsable(true)]
		public virtual System.Drawing.Color _BackColor
		{
			get { return _colBackColor; }
			set { _colBackColor = value; }
		}
	}

	/// <summary>
	/// The overridden title and colors and all the added state colors are Browsable(false), so they
	/// can only be set from code. Font and border style stay visible as inherited.
	/// </summary>
	public class EWPropiedades_Perfil_lblEstadoSII : EWPropiedades_Perfil_Label
	{
		/// <summary>
		/// Separate from the base class's title field; because _Titulo is overridden, reads through
		/// the property return this field, not the base one.
		/// </summary>
		private string _cTitulo;

		[Category("Etiqueta")]
		[DisplayName("Título")]
		[Description("Título de la etiqueta.")]
		[Browsable(false)]
		public override string _Titulo 
		{
			get { return _cTitulo; }
			set { _cTitulo = value; }
		}

		/// <summary>
		/// Starts as White text on FromArgb(65, 169, 64), the same pair as the accepted state
		/// below, so the label begins with the accepted colors.
		/// </summary>
		[Category("Color")]
		[DisplayName("Color de la letra")]
		[Description("Permite definir el color a utilizar en el texto del campo.")]
		[Browsable(false)]
		public override System.Drawing.Color _ForeColor
		{
			get { return _colForeColor; }
			set { _colForeColor = value; }
		}
		/// <summary>
		/// Field initializers run before the constructor no matter where the field is declared, so
		/// White is in place before the first read.
		/// </summary>
		private System.Drawing.Color _colForeColor = Color.White;

		[Category("Color")]
		[DisplayName("Color del fondo")]
		[Description("Permite definir el color a utilizar como fondo del campo.")]
		[Browsable(false)]
		public override System.Drawing.Color _BackColor
		{
			get { return _colBackColor; }
			set { _colBackColor = value; }
		}
		private System.Drawing.Color _colBackColor = Color.FromArgb(65, 169, 64);

		/// <summary>
		/// The pending state uses Salmon text on White, the reverse of the other three states,
		/// which all use White text on a colored background.
		/// </summary>
		[Category("Color pendiente de envío AEAT")]
		[DisplayName("Color de la letra")]
		[Description("Permite definir el color a utilizar en el texto del campo si el estado de la factura es pendiente de envío AEAT.")]
		[Browsable(false)]
		public virtual System.Drawing.Color _ForeColorPendiente
		{
			get { return _colForeColorPendiente; }
			set { _colForeColorPendiente = value; }
		}
		private System.Drawing.Color _colForeColorPendiente = Color.Salmon;

		[Category("Color pendiente de envío AEAT")]
		[DisplayName("Color del fondo")]
		[Description("Permite definir el color a utilizar como fondo del campo si el estado de la factura es pendiente de envío AEAT.")]
		[Browsable(false)]
		public virtual System.Drawing.Color _BackColorPendiente
		{
			get { return _colBackColorPendiente; }
			set { _colBackColorPendiente = value; }
		}
		private System.Drawing.Color _colBackColorPendiente = Color.White;

		/// <summary>
		/// Accepted state: White on FromArgb(65, 169, 64), matching the label's starting colors.
		/// </summary>
		[Category("Color aceptada AEAT")]
		[DisplayName("Color de la letra")]
		[Description("Permite definir el color a utilizar en el texto del campo si el estado de la factura es aceptada AEAT.")]
		[Browsable(false)]
		public virtual System.Drawing.Color _ForeColorAceptada
		{
			get { return _colForeColorAceptada; }
			set { _colForeColorAceptada = value; }
		}
		private System.Drawing.Color _colForeColorAceptada = Color.White;

		[Category("Color aceptada AEAT")]
		[DisplayName("Color del fondo")]
		[Description("Permite definir el color a utilizar como fondo del campo si el estado de la factura es aceptada AEAT.")]
		[Browsable(false)]
		public virtual System.Drawing.Color _BackColorAceptada
		{
			get { return _colBackColorAceptada; }
			set { _colBackColorAceptada = value; }
		}
		private System.Drawing.Color _colBackColorAceptada = Color.FromArgb(65, 169, 64);

		/// <summary>
		/// Accepted with errors: White text on DarkOrange.
		/// </summary>
		[Category("Color aceptada con errores AEAT")]
		[DisplayName("Color de la letra")]
		[Description("Permite definir el color a utilizar en el texto del campo si el estado de la factura es aceptada con errores AEAT.")]
		[Browsable(false)]
		public virtual System.Drawing.Color _ForeColorAceptadaErrores
		{
			get { return _colForeColorAceptadaErrores; }
			set { _colForeColorAceptadaErrores = value; }
		}
		private System.Drawing.Color _colForeColorAceptadaErrores = Color.White;

		[Category("Color aceptada con errores AEAT")]
		[DisplayName("Color del fondo")]
		[Description("Permite definir el color a utilizar como fondo del campo si el estado de la factura es aceptada con errores AEAT.")]
		[Browsable(false)]
		public virtual System.Drawing.Color _BackColorAceptadaErrores
		{
			get { return _colBackColorAceptadaErrores; }
			set { _colBackColorAceptadaErrores = value; }
		}
		private System.Drawing.Color _colBackColorAceptadaErrores = Color.DarkOrange;

		/// <summary>
		/// Rejected: White text on Red.
		/// </summary>
		[Category("Color rechazada AEAT")]
		[DisplayName("Color de la letra")]
		[Description("Permite definir el color a utilizar en el texto del campo si el estado de la factura es rechazada AEAT.")]
		[Browsable(false)]
		public virtual System.Drawing.Color _ForeColorRechazada
		{
			get { return _colForeColorRechazada; }
			set { _colForeColorRechazada = value; }
		}
		private System.Drawing.Color _colForeColorRechazada = Color.White;

		[Category("Color rechazada AEAT")]
		[DisplayName("Color del fondo")]
		[Description("Permite definir el color a utilizar como fondo del campo si el estado de la factura es rechazada AEAT.")]
		[Browsable(false)]
		public virtual System.Drawing.Color _BackColorRechazada
		{
			get { return _colBackColorRechazada; }
			set { _colBackColorRechazada = value; }
		}
		private System.Drawing.Color _colBackColorRechazada = Color.Red;

	}
}
