/*
 * Subclass of btMante whose constructor only sets _NombreManteNet to "tiposerv".
 */
namespace gardenix.services.Visual.UserControls
{
    public class manteTipoServ : brinoria.botones.btMante
    {
        public manteTipoServ()
        {
            _NombreManteNet = "tiposerv";
        }
    }
}
