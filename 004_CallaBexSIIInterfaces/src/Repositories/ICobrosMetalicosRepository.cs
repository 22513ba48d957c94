/*
 * Declares Alta, Baja and Consulta operations for one entity family, each taking a request
 * interface and returning a response interface of its own.
 */
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface ICobrosMetalicosRepository
    {
        /// <summary>
        /// All three signatures match AltaCobrosMetalicos, BajaCobrosMetalicos and
        /// ConsultaCobrosMetalicos in ISiiServices, which also declares factory methods that create
        /// empty request objects of these types.
        /// </summary>
        IRespuestaAltaCobrosMetalicos AltaCobrosMetalicos(IAltaCobrosMetalicos altaCobrosMetalicoses);
        IRespuestaBajaCobrosMetalicos BajaCobrosMetalicos(IBajaCobrosMetalicos bajaCobrosMetalicoses);
        IRespuestaConsultaCobrosMetalicos ConsultaCobrosMetalicos(IConsultaCobrosMetalicos consultaCobros);
    }
}
