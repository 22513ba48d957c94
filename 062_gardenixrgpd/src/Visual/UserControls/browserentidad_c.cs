/*
 * Sets up a lookup browser over the RGPD entidad_c table that shows Codigo and Nombre, is keyed on
 * Codigo, defaults to Nombre and has its title and column headers set.
 */
using System.Windows.Forms;
using brinoria.botones;

namespace gardenix.rgpd.Visual.UserControls
{
    public class browserentidad_c : btBrowser
    {
        public browserentidad_c()
            : base()
        {
            _Campos = "Codigo,Nombre";
            _Campo_Predet = "Nombre";
            _Clave = "Codigo";
            _DataBase = "RGPD";
            _Tabla = "entidad_c";
            _Titulo = "Listado de mantenimiento de entidad_c";
            _Titulos_Campos = "Código,Nombre";
        }
    }
}
