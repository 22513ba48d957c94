/*
 * Subclass of btMante whose constructor only sets _NombreManteNet to "problema_net".
 */
namespace gardenix.services.Visual.UserControls
{
    public class manteProblema : brinoria.botones.btMante
    {
        public manteProblema()
        {
            _NombreManteNet = "problema_net";
        }
    }
}
