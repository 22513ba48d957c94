/*
 * Configures a code lookup field over table agencia in database gestion. It is keyed on codigo
 * with names from nombre, and it supplies browse titles and tooltips.
 */
using brinoria.@global;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtAgencia : ewtxtcodlabel
    {

        public txtAgencia():base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // Called first, so the assignments below take precedence over the base values.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            // Fixed at 3 characters, whereas txtActividad reads its length from EW_GLOBAL.
            _Len = 3;
            _Expandir = false;
            _Database = "gestion";
            _Tabla = "agencia";
            _Nombre = "nombre";
            _Mante = "AGENCIA";
            _Mensaje_No_Existe = "El código de la agencia no existe";

            _Browser_Clave = "codigo";
            _Browser_Database = "gestion";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "agencia";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de agencias";

            _TooltipBrowser = "Consultar agencias";
            _TooltipMante = "Mantenimiento de agencias";
        }
    }
}
