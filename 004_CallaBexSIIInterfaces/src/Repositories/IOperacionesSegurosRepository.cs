/*
 * Declares Alta, Baja and Consulta operations for one entity family, each taking a request
 * interface and returning a response interface of its own.
 */
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface IOperacionesSegurosRepository
    {
        /// <summary>
        /// The three signatures match AltaOperacionesSeguros, BajaOperacionesSeguros and
        /// ConsultaOperacionesSeguros in ISiiServices, which also declares factories that create
        /// empty request objects of these types.
        /// </summary>
        IRespuestaAltaOperacionesSeguros AltaOperacionesSeguros(IAltaOperacionesSeguros altaOperacionesSeguroses);
        IRespuestaBajaOperacionesSeguros BajaOperacionesSeguros(IBajaOperacionesSeguros bajaOperacionesSeguroses);
        IRespuestaConsultaOperacionesSeguros ConsultaOperacionesSeguros(IConsultaOperacionesSeguros consulta);
    }
}
