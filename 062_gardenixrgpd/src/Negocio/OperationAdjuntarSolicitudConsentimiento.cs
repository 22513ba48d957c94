// Written from its caller (RgpdComunicadosOperation._ComunicadoMasivoSolicitudConsentimiento), after
// OperationSolicitudConsentimiento: attaches the file of a consent-request notice already generated
// for an entity instance.
namespace gardenix.rgpd.Negocio
{
    public class OperationAdjuntarSolicitudConsentimiento : brinoria.interficies.IOperacion
    {
        private OperationAdjuntarSolicitudConsentimiento() { }

        public OperationAdjuntarSolicitudConsentimiento(Mantes.ManteExtEntidades toInstancia, string tcRuta)
        {
            _oInstancia = toInstancia;
            _cRuta = tcRuta;
        }

        public bool _Execute()
        {
            _oInstancia._RutaFicheroTemporal = _cRuta;
            return _oInstancia._AdjuntarFicheroDelComunicadoDeSolicitudConsentimiento();
        }

        private Mantes.ManteExtEntidades _oInstancia;
        private string _cRuta;
    }
}
