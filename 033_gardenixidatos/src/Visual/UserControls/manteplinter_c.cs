/*
 * A btMante button whose only setting is the maintenance name "plinter_c".
 */
namespace gardenix.idatos.Visual.UserControls
{
    public class manteplinter_c: brinoria.botones.btMante
    {
        public manteplinter_c()
        {
            _NombreManteNet = "plinter_c";
        }
    }
}
