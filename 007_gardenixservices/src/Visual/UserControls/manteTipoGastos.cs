/*
 * Subclass of btMante whose constructor only sets _NombreManteNet to "tipogastos".
 */
namespace gardenix.services.Visual.UserControls
{
    public class manteTipoGastos : brinoria.botones.btMante
    {
        public manteTipoGastos()
        {
            _NombreManteNet = "tipogastos";
        }
    }
}
