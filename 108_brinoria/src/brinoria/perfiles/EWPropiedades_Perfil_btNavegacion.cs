using System;
using System.Windows.Forms;
using System.Drawing;

using brinoria.functions	;
using brinoria.db		;

namespace brinoria.perfiles
{
	// --------------------------------------------------------------------------------
	/// <summary>
	/// Fecha........: 25/02/2019
	/// Descripción..: Propiedades para el control btNavegación
	/// Objetivo.....: Definición de las propiedades de que dispone del control.
	/// </summary>
	// --------------------------------------------------------------------------------
	[Serializable]
	public class EWPropiedades_Perfil_btNavegacion : EWPropiedades_Perfil_Ampliado
	{
		/// <summary>
		/// No initializer, so the colour starts as Color.Empty until a profile or the designer sets
		/// it.
		/// </summary>
		private	Color		_colBackColor			;
	
		[System.ComponentModel.Category( "Color" )]
		[System.ComponentModel.DisplayName( "Color del fondo" )]
		[System.ComponentModel.Description( "Permite definir el color a utilizar como fondo del control." )]
		[System.ComponentModel.Browsable( true )]
		public virtual Color _BackColor {
			get {
				return _colBackColor;
			}
			set {
				_colBackColor		= value ;
			}
		} 
	}
}
