/*
 * Holds the design-time properties of the Opciones button control: a menu list and titles, each
 * edited in the grid through its own custom editor, plus a hidden DataTable of options.
 * Pasar_Datos hands a table over to the shared PROFILES state.
 */
using System;
using System.Windows.Forms;
using System.Data;

using brinoria.functions;
using brinoria.db;

namespace brinoria.perfiles
{
	// --------------------------------------------------------------------------------
	/// <summary>
	/// Fecha........: 30/09/2021
	/// Descripción..: Clase para generar el control de Opciones
	/// </summary>
	// --------------------------------------------------------------------------------
	[Serializable]
	public class EWPropiedades_Perfil_Opciones : EWPropiedades_Perfil_Boton
	{
		#region Documentación
		// Descripción..: Propiedad _Lista_Menu
		// Objetivo.....: Indica los valores del Menú
		#endregion Documentación
		private	string				_cLista_Menu			;
		private string				_cTitulo				= string.Empty	;
		private DataTable			_dtOpciones;

		[System.ComponentModel.Editor(typeof(tipoMenus), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category( "Opciones" )]
		[System.ComponentModel.DisplayName( "Opciones" )]
		[System.ComponentModel.Description( "Lista de Opciones" )]
		[System.ComponentModel.Browsable( true )]
		public string _Lista_Menu {
			get {
				return _cLista_Menu;
			}
			set {
				value				= _cLista_Menu;
				_cLista_Menu		= value ;
			}
		}
	
		[System.ComponentModel.Editor(typeof(editorTitulos), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category( "Etiqueta" )]
		[System.ComponentModel.DisplayName( "Títulos" )]
		[System.ComponentModel.Description( "Títulos." )]
		[System.ComponentModel.Browsable( true )]
		public override string _Titulo {
			get {
				return _cTitulo;
			}
			set {
				_cTitulo		= value ;
			}
		}

		/// <summary>
		/// Hidden from the grid; the setter keeps a reference to the table it is given, not a copy.
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		public DataTable _Opciones
		{
			get { return _dtOpciones; }
			set { _dtOpciones = value; }
		}

		public void Pasar_Datos( string tcTipo, DataTable tdtDatos )
		{
			// One copy of the incoming table is assigned to both PROFILES.dtOrdenacion and
			// PROFILES.dtTitulos, so the two share a single instance. Later changes to tdtDatos do
			// not reach that copy, and a null table throws at Copy.
			PROFILES.dtOrdenacion = PROFILES.dtTitulos = tdtDatos.Copy( );
		}

	}
}
