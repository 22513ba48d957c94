/*
 * A btMante preset to MODREFEC as both its maintenance name and form, applied in the constructor
 * when not in design mode.
 */
namespace brinoria.botones
{
    public class btManteReferenciaCatrastrales : btMante
    {
        public btManteReferenciaCatrastrales()
        {
            if (!this.DesignMode)
                ConfigurarMante();
        }

        private void ConfigurarMante()
        {
            _NombreManteNet = "MODREFEC";
            _Form = "MODREFEC";
        }
    }
}
