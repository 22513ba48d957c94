/*
 * Subclass of btMante whose constructor only sets _NombreManteNet to "tecnicos".
 */
namespace gardenix.services.Visual.UserControls
{
    public class manteTecnicos : brinoria.botones.btMante
    {
        public manteTecnicos()
        {
            _NombreManteNet = "tecnicos";
        }
    }
}
