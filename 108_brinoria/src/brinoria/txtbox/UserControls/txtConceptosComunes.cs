/*
 * Configures a code entry control against the concepcomu table of the COMUNES database. The key is
 * a 2-character codigo padded with '0', the name comes from nombre, and ConceptosComunes is the
 * maintenance name. The browse list shows codigo and nombre with its own tooltips.
 */
namespace brinoria.txtbox.UserControls {

    public class txtConceptosComunes : ewtxtcodlabel {

        public txtConceptosComunes() {
		}

		protected override void _Cargar_Propiedades() {

			// The base setup runs first, so the assignments below take precedence.
			base._Cargar_Propiedades();

			/* Edit */
			_Tactil = false;
			_Codigo = "";
			//	Después de modificar el código, lo recarga o agrega zeros por delante
			_Relleno = '0';

			_Clave = "codigo";
			_Len = 2;
			_Expandir = false;
			_Database = "COMUNES";
			_Tabla = "concepcomu";
			_Nombre = "nombre";
			_Mante = "ConceptosComunes";
			_Mensaje_No_Existe = "El código del concepto no existe";

			/* Browse */
			_Browser_Clave = "codigo";
			_Browser_Database = "COMUNES";
			_Browser_Campo_Predet = "nombre";
			_Browser_Campos = "codigo,nombre";
			_Browser_Condicion = "";
			_Browser_Tabla = "concepcomu";
			_Browser_Titulos_Campos = "Código,Nombre";
			_Browser_Titulo = "Listado de mantenimiento de conceptos comunes";
			_TooltipBrowser = "Consultar conceptos comunes ";
			_TooltipMante = "Mantenimiento de conceptos comunes";
		}
	}
}
