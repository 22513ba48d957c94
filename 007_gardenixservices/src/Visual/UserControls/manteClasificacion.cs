/*
 * Subclass of btMante whose constructor only sets _NombreManteNet to "clasificacion".
 */
namespace gardenix.services.Visual.UserControls
{
    public class manteClasificacion : brinoria.botones.btMante
    {
        public manteClasificacion()
        {
            _NombreManteNet = "clasificacion";
        }
    }
}
