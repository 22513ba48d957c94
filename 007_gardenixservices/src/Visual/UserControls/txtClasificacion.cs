/*
 * Sets up a code-and-name input for classifications. Codes are two characters long and come from
 * the codigo column of the clasificacion table in the SERVICES database. The name comes from the
 * nombre column, and the browser lists code and name.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;

namespace gardenix.services.Visual.UserControls {
    public class txtClasificacion : ewtxtcodlabel {

        protected override void _Cargar_Propiedades() {
            // The base runs first, so every assignment below replaces a default it may have set.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';

            _Clave = "codigo";
            _Len = 2;
            _Expandir = false;
            _Database = "SERVICES";
            _Tabla = "clasificacion";
            _Nombre = "nombre";
            _Mante = "clasificacion";
			_Mensaje_No_Existe = "El código de la clasificación no existe";
			_Browser_Clave = "codigo";
            _Browser_Database = "SERVICES";
            _Browser_Campo_Predet = "nombre";
            // Matches _Browser_Titulos_Campos by position: codigo appears under Código and nombre
            // under Nombre, so both lists must keep the same order and count.
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "clasificacion";
            _Browser_Titulos_Campos = "Código,Nombre";

            _Browser_Titulo = "Listado de mantenimiento de clasificación";

			_TooltipBrowser = "Consultar clasificaciones";
			_TooltipMante = "Mantenimiento de clasificaciones";
		}
    }
}
