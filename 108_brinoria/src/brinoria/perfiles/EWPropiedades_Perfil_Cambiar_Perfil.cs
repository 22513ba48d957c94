/*
 * Holds which profile the Cambiar_Perfil control loads: a profile type, a code and a display name
 * shown in the property grid. The name is derived from the other two. Setting the code looks the
 * name up in the database and writes it through the guarded name setter. Picking a profile in the
 * grid opens a modal dialog through the nested editor. On acceptance the editor returns a sentinel
 * string, and the name setter turns that into copying type and code from PROFILES, which refreshes
 * the name.
 */
using System;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.db		;
using brinoria.perfiles.Forms;

namespace brinoria.perfiles
{
	// --------------------------------------------------------------------------------
	/// <summary>
	/// Fecha........: 21/10/2021
	/// Descripción..: Propiedades para el control Cambiar_Perfil
	/// Objetivo.....: Definición de las propiedades de que dispone del control.
	/// </summary>
	// --------------------------------------------------------------------------------
	[Serializable]
	public class EWPropiedades_Perfil_Cambiar_Perfil : EWPropiedades_Perfil_Boton
	{
		private string			_cNombre_Perfil	= string.Empty	;
		private int				_nCodigo_Perfil					;
		private int				_nTipodoc_Perfil				;

		[System.ComponentModel.Editor( typeof( Editor_Perfiles_Disponibles ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[System.ComponentModel.Category( "Perfil" )]
		[System.ComponentModel.DisplayName( "Perfil" )]
		[System.ComponentModel.Description( "Nombre del perfil a cargar. En caso de no indicar perfil, se mostrará una lista con los perfiles disponibles para el usuario actual." )]
		[System.ComponentModel.Browsable( true )]
		public string _Nombre_Perfil {
			get {
				return _cNombre_Perfil;
			}
			set {
				// The sentinel that Editor_Perfiles_Disponibles returns after an accepted dialog
				// is never stored as a name; instead it reloads type and code from PROFILES. Type
				// is copied before code because the code setter's lookup uses _Tipodoc_Perfil.
				if ( value == "Refrescar_Propiedad" )
				{
					_Tipodoc_Perfil			= PROFILES._Tipodoc_Perfil ;
					_Codigo_Perfil			= PROFILES._Codigo_Perfil ;
					return ;
				}

				// Any other value is kept only while _Cargando or _Permitir_Cambios is set;
				// otherwise the write is silently dropped.
				if ( _Cargando || _Permitir_Cambios )
				{
					_cNombre_Perfil			= value ;
				}
			}
		}

		[System.ComponentModel.Category("Perfil")]
		[System.ComponentModel.DisplayName("Perfil")]
		[System.ComponentModel.Description("Código del perfil.")]
		[System.ComponentModel.Browsable(false)]
		public int _Codigo_Perfil {
			get {
				return _nCodigo_Perfil;
			}
			set {
				_nCodigo_Perfil = value;

				// Busca el nombre del perfil
				string l_cNombre = string.Empty;
				// A code of zero or less skips the query and leaves the name empty.
				if ( _nCodigo_Perfil > 0 )
				{
					l_cNombre = Convert.ToString( DB.SQLValor( "PERFILES", "TIPODOC = " + DB.SQLString( _Tipodoc_Perfil, 0, ' ', false ) + " AND CODIGO", Convert.ToString ( _nCodigo_Perfil ), "NOMBRE", "COMUNES" ) );
				}

				// Muestra el nombre del perfil en la propiedad
				_Permitir_Cambios		= true ;
				// Raising _Permitir_Cambios lets the guarded name setter accept the looked-up
				// name. The flag is lowered afterwards even if it was true before.
				_Nombre_Perfil			= l_cNombre ;
				_Permitir_Cambios		= false ;
			}
		}

		[System.ComponentModel.Category("Perfil")]
		[System.ComponentModel.DisplayName("Perfil")]
		[System.ComponentModel.Description("Tipo de perfil.")]
		[System.ComponentModel.Browsable(false)]
		public int _Tipodoc_Perfil {
			get {
				return _nTipodoc_Perfil;
			}
			set {
				_nTipodoc_Perfil = value;
			}
		}

		public class Editor_Perfiles_Disponibles : System.Drawing.Design.UITypeEditor
		{
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
			{ 
				return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			}

			public override System.Object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, System.Object value)
			{
				if ( provider.GetService( typeof( System.Windows.Forms.Design.IWindowsFormsEditorService ) ) is System.Windows.Forms.Design.IWindowsFormsEditorService )
				{
					frmPerfilCargar l_oFrm	= new frmPerfilCargar();

					l_oFrm._ShowDialog( );

					// Only an accepted dialog returns the sentinel; a cancelled dialog, or a
					// missing editor service, returns the current value unchanged.
					if ( l_oFrm._Aceptar )
					{
						value = "Refrescar_Propiedad" ;
					}
				}

				return value;
			}
		}

	}
}
