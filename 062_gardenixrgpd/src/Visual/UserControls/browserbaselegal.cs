/*
 * Sets up a lookup browser over the RGPD baselegal table that shows Codigo and Nombre, is keyed on
 * Codigo, defaults to Nombre and has its title and column headers set.
 */
using System.Windows.Forms;
using brinoria.botones;

namespace gardenix.rgpd.Visual.UserControls
{
    public class browserbaselegal : btBrowser
    {
        public browserbaselegal()
            : base()
        {
            _Campos = "Codigo,Nombre";
            _Campo_Predet = "Nombre";
            _Clave = "Codigo";
            _DataBase = "RGPD";
            _Tabla = "baselegal";
            _Titulo = "Listado de mantenimiento de base legal";
            _Titulos_Campos = "Código,Nombre";
        }
    }
}
