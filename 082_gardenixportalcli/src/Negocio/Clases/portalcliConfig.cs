/*
 * Module configuration whose constructor sets _DataBase to portalcli.
 */
using brinoria.ewbase;

namespace gardenix.portalcli.Negocio.Clases
{
    public class portalcliConfig : ConfigModulo
    {
        public portalcliConfig() 
        {
            _DataBase = "portalcli";
        }
    }
}
