/*
 * Declares the controller contract for AgenciasViajes records. Alta, Baja and Consulta each take
 * one request entity from the matching OperacionTributaria.AgenciasViaje namespace. Each returns
 * the Respuesta interface for that same operation, so request and response types stay paired one
 * to one.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;

    public interface IControllerAgenciasViajes
    {
        IRespuestaAltaAgenciasViajes Alta(IAltaAgenciasViajes altaAgenciasViajeses);

        IRespuestaBajaAgenciasViajes Baja(IBajaAgenciasViajes bajaAgenciasViajeses);

        IRespuestaConsultaAgenciasViajes Consulta(IConsultaAgenciasViajes consultaFacturas);
    }
}
