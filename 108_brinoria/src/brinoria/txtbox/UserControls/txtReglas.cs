/*
 * Code-and-name text box for rules in COMUNES table reglas, with maintenance reglas and a browser
 * of codigo and nombre.
 */
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.reports;

namespace brinoria.txtbox.UserControls
{
	public class txtReglas : ewtxtcodlabel
	{

		public txtReglas()
		{
		}

		protected override void _Cargar_Propiedades()
		{
			base._Cargar_Propiedades();

			#region Propiedades generales
			_Tactil = false;
			_Codigo = "";
			// Codes are ten characters with '0' as the fill character. No not-found message is set
			// here, so the base value applies.
			_Relleno = '0';
			_Clave = "codigo";
			_Len = 10;
			_Expandir = false;
			#endregion

			#region Propiedades de la tabla de datos
			_Database = "COMUNES";
			_Tabla = "reglas";
			_Nombre = "nombre";
			#endregion

			#region Propiedades del mantenimiento
			_Mante = "reglas";
			#endregion
			#region Propiedades del browser
			_Browser_Clave = "codigo";
			_Browser_Database = "COMUNES";
			_Browser_Campo_Predet = "nombre";
			_Browser_Campos = "codigo,nombre";
			_Browser_Condicion = "";
			_Browser_Tabla = "reglas";
			_Browser_Titulos_Campos = "Código,Nombre";
			_Browser_Titulo = "Listado de mantenimiento de reglas";
			#endregion
		}

	}
}
