/*
 * Sets up a code-and-name input for cost type groups. Codes are four characters long and come from
 * the gruptipgas table of the SERVICES database, with names taken from nombre.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;

namespace gardenix.services.Visual.UserControls {
    public class txtGrupTipGas : ewtxtcodlabel {

        protected override void _Cargar_Propiedades() {
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';

            _Clave = "codigo";
            // Four characters, unlike the two or three used by the sibling inputs for
            // classifications, states, problems and solutions.
            _Len = 4;
            _Expandir = false;
            _Database = "SERVICES";
            _Tabla = "gruptipgas";
            _Nombre = "nombre";
            // No _Mensaje_No_Existe is assigned here, so the not-found message stays as the base
            // leaves it.
            _Mante = "gruptipgas";

			_Browser_Clave = "codigo";
			_Browser_Database = "SERVICES";
			_Browser_Campo_Predet = "nombre";
			// Matches the titles in _Browser_Titulos_Campos one to one and in the same order.
			_Browser_Campos = "codigo,nombre";
			_Browser_Condicion = "";
			_Browser_Tabla = "gruptipgas";
			_Browser_Titulos_Campos = "Código,Nombre";

			_Browser_Titulo = "Listado de mantenimiento de grupo tipo coste";

			_TooltipBrowser = "Consultar grupos tipo coste";
			_TooltipMante = "Mantenimiento de grupo tipo coste";
		}
    }
}
