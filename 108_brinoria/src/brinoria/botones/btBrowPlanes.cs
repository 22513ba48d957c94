/*
 * Configures a lookup browser over the PLANS table of GESTION that shows code and name, searches
 * by code and returns CODIGO, with no filter.
 */
using brinoria.functions;

namespace brinoria.botones
{
    public partial class btBrowPlanes : btBrowser
    {
        public btBrowPlanes()
        {
        }

        protected internal override void _PopulateBrowser()
        {
           _Campo_Predet = "CODIGO";
           _Campos = "codigo,nombre";
           _Clave = "CODIGO";
           _Condicion = "";
           _DataBase = "GESTION";
           _Tabla = "PLANS";
           _Titulo = "Listado de planes analíticos";
           _Titulos_Campos = "Código,Nombre";
           NombreMantenimiento = "PLANS";
           _Codigo = "";
        }
    }
}
