/*
 * Extends a label profile with a setting for how the item total is counted (lines, distinct
 * articles or units), starting at Artículos. The property is not virtual, so subclasses can hide
 * it but not override it.
 */
using System.ComponentModel;

namespace brinoria.perfiles
{
	/// <summary>
	/// Descripción breve de EWPropiedades_Perfil_Total_Articulos.
	/// </summary>
	public class EWPropiedades_Perfil_Total_Articulos : EWPropiedades_Perfil_Label_Sin_Etiqueta
	{
		public EWPropiedades_Perfil_Total_Articulos()
		{
		}
		private _Tipos_Calculo _cTipo_Calculo = _Tipos_Calculo.Artículos;
		[Category("Tipo de cálculo")]
		[DisplayName("Tipo de cálculo")]
		[Description("Número total de líneas, artículos diferentes o unidades .")]
		[Browsable(true)]
		public _Tipos_Calculo _Tipo_Calculo
		{
			get { return _cTipo_Calculo; }
			set { _cTipo_Calculo = value; }
		}
	}
}
