/*
 * Sets up a code-and-name input for technical assistance services, with five-character codes from
 * the serattec table of the SERVICES database. Names come from the nombre column and are shown in
 * a code and name browser.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;

namespace gardenix.services.Visual.UserControls
{
    public class txtSerAtTec : ewtxtcodlabel {

        protected override void _Cargar_Propiedades() {
            // Loads the base defaults before the overrides below; swapping the order would let the
            // base reset them.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';

            _Clave = "codigo";
            // Five characters, the widest code among the SERVICES inputs in this folder.
            _Len = 5;
            _Expandir = false;
            _Database = "SERVICES";
            _Tabla = "serattec";
            _Nombre = "nombre";
            _Mante = "serattec";
			_Mensaje_No_Existe = "El código del SAT no existe";
			_Browser_Clave = "codigo";
            _Browser_Database = "SERVICES";
            _Browser_Campo_Predet = "nombre";
            // Matched by position with _Browser_Titulos_Campos: codigo appears as Código and
            // nombre as Nombre.
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "serattec";
            _Browser_Titulos_Campos = "Código,Nombre";

            _Browser_Titulo = "Listado de mantenimiento de servicios de asistencia técnica";

			_TooltipBrowser = "Consultar servicios de asistencia técnica";
			_TooltipMante = "Mantenimiento de servicios de asistencia técnica";
		}
    }
}
