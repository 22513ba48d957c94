/*
 * Declares the controller contract for Intracomunitarias records. Alta, Baja and Consulta each
 * take a request entity from the matching Intracomunitarias namespace and return that operation's
 * Respuesta interface, with one response object per call.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;

    public interface IControllerIntracomunitarias
    {
        IRespuestaAltaIntracomunitarias Alta(IAltaIntracomunitarias altaIntracomunitarias);

        IRespuestaBajaIntracomunitarias Baja(IBajaIntracomunitarias bajaIntracomunitarias);

        IRespuestaConsultaIntracomunitarias Consulta(IConsultaIntracomunitarias consultaFacturas);
    }
}
