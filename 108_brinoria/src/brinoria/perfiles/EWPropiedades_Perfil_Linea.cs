/*
 * Holds the design-time properties of a line control: its colour, shown in the grid, and a hidden
 * style flag, both stored without checks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace brinoria.perfiles
{
	// --------------------------------------------------------------------------------
	/// <summary>
	/// Fecha........: 24/05/2019
	/// Descripción..: Propiedades para el control Linea
	/// Objetivo.....: Definición de las propiedades de que dispone del control.
	/// </summary>
	// --------------------------------------------------------------------------------
	[Serializable]
	public class EWPropiedades_Perfil_Linea : EWPropiedades_Perfil_Sin_Tabulacion
	{
		private	Color		_colBackColor			;
		private	_Tipos_Si_No		_cAplicarEstilos		;

		[System.ComponentModel.Category( "Color" )]
		[System.ComponentModel.DisplayName( "Color de la línea" )]
		[System.ComponentModel.Description( "Permite definir el color de la línea." )]
		[System.ComponentModel.Browsable( true )]
		public virtual Color _BackColor {
			get {
				return _colBackColor;
			}
			set {
				_colBackColor		= value ;
			}
		} 

		/// <summary>
		/// Overrides the inherited style flag and hides it with Browsable(false). The DefaultValue
		/// of Si only tells the grid which value counts as default; the field itself starts at the
		/// enum's zero value.
		/// </summary>
		[System.ComponentModel.Category("Estilos")]
		[System.ComponentModel.DisplayName("Aplicar estilos")]
		[System.ComponentModel.Description("Aplicar estilos.")]
		[System.ComponentModel.DefaultValue(typeof(_Tipos_Si_No), "Si")]
		[System.ComponentModel.Browsable(false)]
		public override _Tipos_Si_No _AplicarEstilos {
			get {
				return _cAplicarEstilos;
			}
			set {
				_cAplicarEstilos 	= value;
			}
		}
	}
}
