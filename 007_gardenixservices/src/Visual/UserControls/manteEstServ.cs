/*
 * Subclass of btMante whose constructor only sets _NombreManteNet to "estserv".
 */
namespace gardenix.services.Visual.UserControls
{
    public class manteEstServ : brinoria.botones.btMante
    {
        public manteEstServ()
        {
            _NombreManteNet = "estserv";
        }
    }
}
