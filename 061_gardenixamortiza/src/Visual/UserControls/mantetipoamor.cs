/*
 * Maintenance button whose constructor only sets _NombreManteNet to "tipoamor".
 */
using brinoria.objetos;
using brinoria.botones;
using brinoria.txtbox;
using brinoria.ewbase;

namespace gardenix.amortiza.Visual.UserControls
{
    public class mantetipoamor : btMante
    {
        
        public mantetipoamor()
        {
            _NombreManteNet = "tipoamor";
        }
    }
}
