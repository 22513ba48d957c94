/*
 * Subclass of btMante whose constructor only sets _NombreManteNet to "tipogaran".
 */
namespace gardenix.services.Visual.UserControls
{
    public class manteTipoGaran : brinoria.botones.btMante
    {
        public manteTipoGaran()
        {
            _NombreManteNet = "tipogaran";
        }
    }
}
