/*
 * Subclass of btMante whose constructor only sets _NombreManteNet to "solucion_net".
 */
namespace gardenix.services.Visual.UserControls
{
    public class manteSolucion : brinoria.botones.btMante
    {
        public manteSolucion()
        {
            _NombreManteNet = "solucion_net";
        }
    }
}
