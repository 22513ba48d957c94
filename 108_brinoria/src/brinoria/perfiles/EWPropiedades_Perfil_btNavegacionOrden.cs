/*
 * Adds one setting to the label-without-caption properties: the background colour of the
 * navigation buttons, stored without checks.
 */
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
	/// Descripción..: Propiedades para el control btNavegaciónOrden
	/// Objetivo.....: Definición de las propiedades de que dispone del control.
	/// </summary>
	// --------------------------------------------------------------------------------
	[Serializable]
	public class EWPropiedades_Perfil_btNavegacionOrden : EWPropiedades_Perfil_Label_Sin_Etiqueta
	{
		/// <summary>
		/// Starts as Color.Empty until something assigns it.
		/// </summary>
		private	Color		_oBackColorBotones		;
	
		/// <summary>
		/// Declared virtual so a derived property class can override it.
		/// </summary>
		[System.ComponentModel.Category( "Color" )]
		[System.ComponentModel.DisplayName( "Color fondo botones" )]
		[System.ComponentModel.Description( "Permite definir el color de fondo de los botones." )]
		[System.ComponentModel.Browsable( true )]
		public virtual Color _BackColorBotones {
			get {
				return _oBackColorBotones;
			}
			set {
				_oBackColorBotones		= value ;
			}
		} 
	}
}
