/*
 * Adds a font setting to the extended profile and defines variants for document-number fields and
 * for hiding the apply-styles switch. Each subclass overrides an inherited property only to change
 * its property-grid attributes (Browsable, ReadOnly, DefaultValue). Each override stores the value
 * in its own private field, so reads and writes through the property go to that field.
 */
using System.ComponentModel;
using System.Drawing;

namespace brinoria.perfiles
{
	public class EWPropiedades_Perfil_Fuente : EWPropiedades_Perfil_Ampliado
	{

		/// <summary>
		/// Null until a font is assigned; the getter returns it as it is, with no fallback font.
		/// </summary>
		private Font _fntFuente;
		[Category("Fuente")]
		[DisplayName("Fuente")]
		[Description("Permite cambiar la fuente, el tamaño y el estilo de la letra a utilizar.")]
		[Browsable(true)]
		public virtual Font _Fuente
		{
			get { return _fntFuente; }
			set { 
				_fntFuente = value;
			}
		}
	}

	public class EWPropiedades_Perfil_Fuente_SinAplicarEstilos : EWPropiedades_Perfil_Fuente
	{

		private _Tipos_Si_No _cAplicarEstilos;
		/// <summary>
		/// DefaultValue only tells the grid which value counts as the default; it does not
		/// initialize the field, which starts at the enum's zero value.
		/// </summary>
		[Category("Estilos")]
		[DisplayName("Aplicar estilos")]
		[Description("Aplicar estilos.")]
		[DefaultValue(_Tipos_Si_No.Si)]
		[Browsable(false)]
		public override _Tipos_Si_No _AplicarEstilos
		{
			get { return _cAplicarEstilos; }
			set { _cAplicarEstilos = value; }
		}
	}

	public class EWPropiedades_Perfil_txtNumDocVen : EWPropiedades_Perfil_Fuente
	{

		/// <summary>
		/// Starts at No, and ReadOnly(true) stops the grid from editing it, so it stays No unless
		/// code sets it.
		/// </summary>
		private _Tipos_Si_No _cTabulacion = _Tipos_Si_No.No;
		[Category("Introducción")]
		[DisplayName("Introducción")]
		[ReadOnly(true)]
		[Description("Tener en cuenta en el orden de introducción.")]
		[Browsable(true)]
		public override _Tipos_Si_No _Tabulacion
		{
			get { return _cTabulacion; }
			set { _cTabulacion = value; }
		}
	}

	public class EWPropiedades_Perfil_txtNumDocVenTabulacion : EWPropiedades_Perfil_Fuente
	{
		/// <summary>
		/// Same start value as in EWPropiedades_Perfil_txtNumDocVen; ReadOnly(false) is the only
		/// difference, letting the user change it in the grid.
		/// </summary>
		private _Tipos_Si_No _cTabulacion = _Tipos_Si_No.No;
		[Category("Introducción")]
		[DisplayName("Introducción")]
		[ReadOnly(false)]
		[Description("Tener en cuenta en el orden de introducción.")]
		[Browsable(true)]
		public override _Tipos_Si_No _Tabulacion
		{
			get { return _cTabulacion; }
			set { _cTabulacion = value; }
		}

		public EWPropiedades_Perfil_txtNumDocVenTabulacion()
		{
		}
	}

	/// <summary>
	/// Inherits the font setting and every other property unchanged.
	/// </summary>
	public class EWPropiedades_Perfil_txtNumDocVen_Tactil : EWPropiedades_Perfil_Fuente
	{
	}
}
