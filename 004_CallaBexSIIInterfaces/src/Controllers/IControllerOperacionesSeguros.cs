/*
 * Declares the controller contract for OperacionesSeguros records with Alta, Baja and Consulta
 * methods. The request and response types come from the OperacionTributaria.OperacionesSeguro
 * namespaces, singular, while the interface and its types use the plural OperacionesSeguros. Each
 * method maps one request entity to its own Respuesta interface.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;

    public interface IControllerOperacionesSeguros
    {
        IRespuestaAltaOperacionesSeguros Alta(IAltaOperacionesSeguros altaOperacionesSeguroses);

        IRespuestaBajaOperacionesSeguros Baja(IBajaOperacionesSeguros bajaOperacionesSeguroses);

        IRespuestaConsultaOperacionesSeguros Consulta(IConsultaOperacionesSeguros consultaFacturas);
    }
}
