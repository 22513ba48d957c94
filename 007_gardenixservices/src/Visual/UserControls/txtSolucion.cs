/*
 * Sets up a code-and-name input for solution definitions, with three-character codes from the
 * solucion table of the SERVICES database. Names come from the nombre column.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;

namespace gardenix.services.Visual.UserControls {
    public class txtSolucion : ewtxtcodlabel {

        protected override void _Cargar_Propiedades() {
            // Loads the base settings first so that the assignments below override them.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';

            _Clave = "codigo";
            _Len = 3;
            _Expandir = false;
            _Database = "SERVICES";
            _Tabla = "solucion";
            _Nombre = "nombre";
            // Opens the maintenance screen solucion_net, which is named differently from the
            // solucion lookup table.
            _Mante = "solucion_net";
			_Mensaje_No_Existe = "El código de la solución no existe";
			_Browser_Clave = "codigo";
            _Browser_Database = "SERVICES";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "solucion";
            // Lists codigo and nombre under the titles Código and Nombre, in the same order as
            // _Browser_Campos.
            _Browser_Titulos_Campos = "Código,Nombre";

            _Browser_Titulo = "Listado de definiciones de soluciones";

			_TooltipBrowser = "Consultar soluciones";
			_TooltipMante = "Mantenimiento de soluciones";
		}
    }
}
