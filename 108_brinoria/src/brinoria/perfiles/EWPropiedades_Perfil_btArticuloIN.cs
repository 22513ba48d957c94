/*
 * Holds the article code for a quick-sale button. When the code is set outside loading, it is
 * checked against the database, with an article search as the fallback when the typed text is not
 * an existing code.
 */
using System;
using System.Windows.Forms ;

using brinoria.functions		;
using brinoria.db			;
using brinoria.articulo		;


namespace brinoria.perfiles
{
	// --------------------------------------------------------------------------------
	/// <summary>
	/// Fecha........: 20/06/2019
	/// Descripción..: Propiedades para el control btArticuloIN
	/// Objetivo.....: Definición de las propiedades de que dispone del control.
	/// </summary>
	// --------------------------------------------------------------------------------
	[ Serializable]
	public class EWPropiedades_Perfil_btArticuloIN : EWPropiedades_Perfil_Boton
	{
		private string _cArticulo = string.Empty;

		[System.ComponentModel.Editor( typeof(tipo_ArticuloIn), typeof(System.Drawing.Design.UITypeEditor) )]
		[System.ComponentModel.Category( "Artículo" )]
		[System.ComponentModel.DisplayName( "Artículo" )]
		[System.ComponentModel.Description( "Venta rápida del artículo seleccionado." )]
		[System.ComponentModel.Browsable( true )]
		public string _Articulo
		{
			get
			{
				return _cArticulo ;
			}
			set
			{
				// The lookup runs only outside loading, and only for non-blank text that
				// DB.SQLValor does not find as an ARTICULO code. Blank text and known codes are
				// stored exactly as given.
				if ( !_Cargando
				  && !string.IsNullOrWhiteSpace( value )
				  && string.IsNullOrWhiteSpace( Convert.ToString( DB.SQLValor( "ARTICULO", "CODIGO", value, "CODIGO", "GESTION" ) ) ) )
				{
					Articulo l_oArticulo = new Articulo( ) ;
					string l_cResult = l_oArticulo._Buscar_Articulo( value ) ;
					// The search result replaces the typed text. An empty result shows a warning
					// and keeps the previous code.
					if ( string.IsNullOrWhiteSpace( l_cResult ) )
					{
						FUNCTIONS._MessageBox( "El código de artículo indicado no existe.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation ) ;
						value			= _cArticulo ;
					}
					else
					{
						value			= l_cResult ;
					}
				}

				_cArticulo = value ;
			}
		}
	}
}
