/*
 * Declares three operations for one family of entities, Alta, Baja and Consulta, each taking its
 * own request interface and returning a matching response interface.
 */
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface IAgenciasViajesRepository
    {
        /// <summary>
        /// The signatures of all three methods here match the same-named methods declared in
        /// ISiiServices.
        /// </summary>
        IRespuestaAltaAgenciasViajes AltaAgenciasViajes(IAltaAgenciasViajes altaAgenciasViajeses);
        IRespuestaBajaAgenciasViajes BajaAgenciasViajes(IBajaAgenciasViajes bajaAgenciasViajeses);
        IRespuestaConsultaAgenciasViajes ConsultaAgenciasViajes(IConsultaAgenciasViajes consulta);
    }
}
