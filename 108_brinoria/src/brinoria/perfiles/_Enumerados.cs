using System;
using System.Windows.Forms;
using brinoria.formul;

namespace brinoria.perfiles
{
	/// <summary>
	/// Visible and Visible2 carry different numeric values (1 and 0), so stored values must not be
	/// swapped between them.
	/// </summary>
	[Obsolete("Al dejar de utilizar dataset para localizar propiedades este enumerado deja de tener sentido, pendiente de refactorizar usos.", false)]
	public enum _ReadOnly
	{
		/// <summary>
		/// Visible (sí es modificable)
		/// </summary>
		Visible = 1,
		/// <summary>
		/// Value 0, kept so stored rows holding 0 still map to a member.
		/// </summary>
		Visible2 = 0
	}

	public enum _Tipos_Alineaciones
	{
		/// <summary>
		/// Texto centrado
		/// </summary>
		Centrado,
		/// <summary>
		/// Texto alineado a la izquierda. Lateral izquierdo fijo, deriva hacia la derecha.
		/// </summary>
		Izquierda,
		/// <summary>
		/// Texto alineado a la derecha. Lateral derecho fijo, deriva hacia la izquierda.
		/// </summary>
		Derecha,
	}

	public enum _Tipos_BorderStyle
	{
		/// <summary>
		/// Sin borde
		/// </summary>
		Ninguno,
		/// <summary>
		/// Borde sencillo
		/// </summary>
		Sencillo,
		/// <summary>
		/// Borde tridimensional
		/// </summary>
		Tridimensional,
	}

	/// <summary>
	/// Basis used to count a calculation: document lines, distinct articles, or units.
	/// </summary>
	public enum _Tipos_Calculo
	{
		Líneas,
		Artículos,
		Unidades
	}

	/// <summary>
	/// Layout style used for pages of a form.
	/// </summary>
	public enum _Tipos_Estilos_Paginas
	{
		Normal,
		Botones,
		Flotante
	}

	public enum _Tipos_Propiedades_Formularios
	{
		/// <summary>
		/// En este tipo se espera que el form y todos los panles que tiene sean redimensionables
		/// </summary>
		Normal,
		/// <summary>
		/// En este tipo se espera que el form no sea redimensionable (no tenga habilitados los extremos)
		/// </summary>
		Táctil
	}
		
	/// <summary>
	/// Si is 0 and No is 1, the reverse of a boolean cast.
	/// </summary>
	public enum _Tipos_Si_No
	{
		/// <summary>
		/// Si
		/// </summary>
		Si,
		/// <summary>
		/// No
		/// </summary>
		No
	}


	/// <summary>
	/// Layout used to present a screen's content.
	/// </summary>
	public enum _Tipos_Visuales
	{
		Estandar,
		Lista,
		Cuadrícula,
		Híbrido,
	}
	
	public enum _Tipos_Visuales_txtSelTipoDoc
	{
		/// <summary>
		/// La vista en la que se visualizarán los documentos es una lista
		/// </summary>
		Lista,
		/// <summary>
		/// La vista en la que se visualizarán los documentos es una Cuadricula
		/// </summary>
		Cuadrícula

	}


}
