using System.Data;
using brinoria.db;

namespace brinoria.ewbase {
    public class CategoriaEmpleado : ewMante {
		#region 'Constructor

		/// <summary>
		/// Both constructors load the table settings before any code is assigned.
		/// </summary>
		public CategoriaEmpleado() {
			_CargaPropiedades();
		}

		public CategoriaEmpleado(string tcCodigo) {

			_CargaPropiedades();

			_Codigo = tcCodigo;
		}

		#endregion

		#region 'Procedimientos Públicos

		/// <summary>
		/// Declared with new, so this hides the base member. It is private, so only the
		/// constructors here call it.
		/// </summary>
		private new void _CargaPropiedades() {
			_lTodos = true;
			_Clave = "CODIGO";

			//Nombre del DataBase
			_DataBase = "COMUNES";
			//Nombre de la tabla.
			_Tabla = "CATEGORI";
			//Titulo de la ventana de mantenimiento.
			_TituloMantenimiento = "Mantenimiento de categorías de empleado";
			//Titulo para el menu administración -> tablas de configuración
			_TituloMenu = "Categorías de empleado";
			_TituloCabecera = "Categorías de empleado";
			//Pantalla donde se desarrolla el mantenimiento
			//parametros de tipo string
			_Pantalla = "CATEGORI";

		}


		#region 'Override

		public override bool _Delete() {
			string lcCsx;
            bool lbOk;
			
            DataTable ldtCsxError = new DataTable();

            // Single quotes in the code are doubled so they cannot end the SQL literal. A null
            // code is compared as an empty string.
            lcCsx = $@"SELECT COUNT(*) FROM {DB.SQLDatabase("COMUNES", "EMPLEADO")}  WHERE CATEGORIA = '{(_Codigo ?? string.Empty).Replace("'", "''")}' ";
            DB.SQLExec(lcCsx, ref ldtCsxError);

            // The delete goes ahead when the query returns no table, no rows or a count of zero.
            // Any employee using the category blocks it.
            if (ldtCsxError == null || ldtCsxError.Rows.Count == 0 || System.Convert.ToInt32(ldtCsxError.Rows[0][0]) == 0)
            {
                // The result is that of the base delete, which runs only when no employee
                // uses the category.
                lbOk = base._Delete();

            }
            else
            {
                lbOk = false;
                _Error_Message = $"Esta definición de categoría de empleado está asignada a empleados. No se puede borrar la categoría de empleado.";
            }
			return lbOk;
		}



		#endregion

		#endregion
	}
}
