/*
 * Configures a browser button over table IAEMADEF in database INFORAUT, listing LINEA, DEFINICION
 * and EMAIL keyed by LINEA, with three titles given in the same order.
 */
using brinoria.botones;

namespace gardenix.infconfig.Visual.UserControls
{
    public class btBrowEmails : btBrowser
    {
        public btBrowEmails()
        {
            _Campo_Predet = "DEFINICION";
            _Campos = "LINEA,DEFINICION,EMAIL";
            _Clave = "LINEA";
            _DataBase = "INFORAUT";
            _Tabla = "IAEMADEF";
            _Titulo = "Listado de emails";
            _Titulos_Campos = "Línea,Definición,Nombre";
            _Campo_Imagen = "";
            _Codigo = "";
        }
    }
}
