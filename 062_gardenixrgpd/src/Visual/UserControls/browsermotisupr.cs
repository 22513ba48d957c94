/*
 * Sets up a lookup browser over the RGPD motisupr table of deletion reasons that shows Codigo and
 * Nombre, is keyed on Codigo and defaults to Nombre, with its headers set.
 */
using System.Windows.Forms;
using brinoria.botones;

namespace gardenix.rgpd.Visual.UserControls
{
    public class browsermotisupr : btBrowser
    {
        public browsermotisupr()
            : base()
        {
            _Campos = "Codigo,Nombre";
            _Campo_Predet = "Nombre";
            _Clave = "Codigo";
            _DataBase = "RGPD";
            _Tabla = "motisupr";
            _Titulo = "Listado de mantenimiento de motivos de supresión";
            _Titulos_Campos = "Código,Nombre";
        }
    }
}
