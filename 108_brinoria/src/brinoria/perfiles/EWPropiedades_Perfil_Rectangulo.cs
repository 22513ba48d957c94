/*
 * Holds the design-time properties of a rectangle control: a border colour and a fill colour shown
 * in the grid, plus a hidden style flag. All three are stored as given, without checks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace brinoria.perfiles
{
	// --------------------------------------------------------------------------------
	/// <summary>
	/// Fecha........: 24/05/2019
	/// Descripción..: Propiedades para el control Rectangulo
	/// Objetivo.....: Definición de las propiedades de que dispone del control.
	/// </summary>
	// --------------------------------------------------------------------------------
	[Serializable]
	public class EWPropiedades_Perfil_Rectangulo : EWPropiedades_Perfil_Sin_Tabulacion
	{
		/// <summary>
		/// Both colours start as Color.Empty until something assigns them.
		/// </summary>
		private Color _colForeColor;
		private Color _colBackColor;
		private _Tipos_Si_No _cAplicarEstilos;


		/// <summary>
		/// _ForeColor carries the border colour, as its display name says, not a text colour.
		/// </summary>
		[System.ComponentModel.Category("Color")]
		[System.ComponentModel.DisplayName("Color del borde")]
		[System.ComponentModel.Description("Permite definir el color del borde a utilizar.")]
		[System.ComponentModel.Browsable(true)]
		public virtual Color _ForeColor
		{
			get
			{
				return _colForeColor;
			}
			set
			{
				_colForeColor = value;
			}
		}

		[System.ComponentModel.Category("Color")]
		[System.ComponentModel.DisplayName("Color del fondo")]
		[System.ComponentModel.Description("Permite definir el color del fondo a utilizar.")]
		[System.ComponentModel.Browsable(true)]
		public virtual Color _BackColor
		{
			get
			{
				return _colBackColor;
			}
			set
			{
				_colBackColor = value;
			}
		}

		/// <summary>
		/// Overrides the inherited style flag and keeps it out of the grid. Si is only the grid's
		/// declared default; the field starts at the enum's zero value.
		/// </summary>
		[System.ComponentModel.Category("Estilos")]
		[System.ComponentModel.DisplayName("Aplicar estilos")]
		[System.ComponentModel.Description("Aplicar estilos.")]
		[System.ComponentModel.DefaultValue(typeof(_Tipos_Si_No), "Si")]
		[System.ComponentModel.Browsable(false)]
		public override _Tipos_Si_No _AplicarEstilos
		{
			get
			{
				return _cAplicarEstilos;
			}
			set
			{
				_cAplicarEstilos = value;
			}
		}
	}
}
