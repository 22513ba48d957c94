/*
 * Holds the design-time properties of an article image control: a hidden style flag plus a Galería
 * group with gallery mode, zoom and orientation switches. Every setter stores the value as given,
 * with no checks.
 */
using System;
using System.Windows.Forms;

namespace brinoria.perfiles
{
	// --------------------------------------------------------------------------------
	/// <summary>
	/// Fecha........: 15/06/2018
	/// Descripción..: Propiedades para el control imgArticulo
	/// Objetivo.....: Definición de las propiedades de que dispone del control.
	/// </summary>
	// --------------------------------------------------------------------------------
	[Serializable]
	public class EWPropiedades_Perfil_imgArticulo : EWPropiedades_Perfil_Ampliado
	{
		private _Tipos_Si_No		_cAplicarEstilos		;

		/// <summary>
		/// _eGaleria and _eZoom start at the enum's zero value.
		/// </summary>
		private _Tipos_Si_No 			_eGaleria		;
		private _Tipos_Si_No 			_eZoom			;
		/// <summary>
		/// Initialized to Horizontal to match the DefaultValue on _Orientacion, so a fresh instance
		/// shows that property as unmodified in the grid.
		/// </summary>
		private Orientation				_eOrientacion	= Orientation.Horizontal	;

		/// <summary>
		/// Overrides the inherited style flag and hides it from the grid. Its Si default only
		/// affects how the grid marks and resets the value.
		/// </summary>
		[System.ComponentModel.Category("Estilos")]
		[System.ComponentModel.DisplayName("Aplicar estilos")]
		[System.ComponentModel.Description("Aplicar estilos.")]
		[System.ComponentModel.DefaultValue(typeof(_Tipos_Si_No), "Si")]
		[System.ComponentModel.Browsable(false)]
		public   override _Tipos_Si_No _AplicarEstilos {
			get {
				return _cAplicarEstilos;
			}
			set {
				_cAplicarEstilos 	= value;
			}
		}

		/// <summary>
		/// Bindable(false) and Localizable(false) keep these settings out of data binding and
		/// localized resources.
		/// </summary>
		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Galería" )]
		[System.ComponentModel.DisplayName( "Galería" )]
		[System.ComponentModel.DefaultValue( true )]
		[System.ComponentModel.Description( "Indica si el control se puede visualizar en modo galeria" )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.Browsable( true )]
		public _Tipos_Si_No _Galeria
		{
			get
			{
				return _eGaleria ;
			}
			set
			{
				_eGaleria = value ;
			}
		}

		
		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Galería" )]
		[System.ComponentModel.DisplayName( "Zoom" )]
		[System.ComponentModel.DefaultValue( true )]
		[System.ComponentModel.Description( "Indica si el control permite realizar Zoom" )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.Browsable( true )]
		public _Tipos_Si_No _Zoom
		{
			get
			{
				return _eZoom ;
			}
			set
			{
				_eZoom = value ;
			}
		}

		
		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Galería" )]
		[System.ComponentModel.DisplayName( "Orientación" )]
		[System.ComponentModel.DefaultValue( Orientation.Horizontal )]
		[System.ComponentModel.Description( "Indica la orientación que tendrá el control" )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.Browsable( true )]
		public Orientation _Orientacion
		{
			get
			{
				return _eOrientacion ;
			}
			set
			{
				_eOrientacion = value ;
			}
		}

	}
}
