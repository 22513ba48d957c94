/*
 * Adapts an entity maintenance instance to the operation interface. Executing it asks that
 * instance to generate its consent-request communication and returns the instance's success flag.
 */
namespace gardenix.rgpd.Negocio
{
    public class OperationSolicitudConsentimiento : brinoria.interficies.IOperacion
    {
        /// <summary>
        /// Private, so an instance can only be built with the entity it acts on.
        /// </summary>
        private OperationSolicitudConsentimiento() { }

        public OperationSolicitudConsentimiento(Mantes.ManteExtEntidades toInstancia)
        {
            _oInstancia = toInstancia;
        }

        public bool _Execute()
        {
            return _oInstancia._GenerarComunicadoSolicitudConsentimiento();
        }

        private Mantes.ManteExtEntidades _oInstancia;
    }
}
