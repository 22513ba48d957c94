/*
 * Sets up a code-and-name input for problem definitions, with three-character codes from the
 * problema table of the SERVICES database. Names come from the nombre column.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;

namespace gardenix.services.Visual.UserControls {
    public class txtProblema : ewtxtcodlabel {

        protected override void _Cargar_Propiedades() {
            // The base defaults are loaded first and then overwritten field by field.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';

            _Clave = "codigo";
            _Len = 3;
            _Expandir = false;
            _Database = "SERVICES";
            _Tabla = "problema";
            _Nombre = "nombre";
            // Uses problema_net instead of the table name problema, so the maintenance screen and
            // the lookup table are named separately.
            _Mante = "problema_net";
			_Mensaje_No_Existe = "El código del problema no existe";
			_Browser_Clave = "codigo";
            _Browser_Database = "SERVICES";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            // Keeps the browser on the same table as _Tabla, so codes picked in the browser are
            // the ones the existence check looks up.
            _Browser_Tabla = "problema";
            _Browser_Titulos_Campos = "Código,Nombre";

            _Browser_Titulo = "Listado de definiciones de problemas";

			_TooltipBrowser = "Consultar problemas";
			_TooltipMante = "Mantenimiento de problemas";
		}
    }
}
