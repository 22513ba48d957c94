/*
 * Connects insurance-operation records to the shared RepositoryOperations workflow. At
 * construction the base receives the certificate settings, the config, the insurance proxy, and
 * six mappers created from that config, covering request and response for alta, baja and consulta.
 * Afterwards each public method is a one-line forward: it gives the base the caller's request plus
 * the proxy operation that fits it. All conversion and service invocation then happen in the base
 * with those mappers.
 */
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.OperacionesSeguros;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.OperacionesSeguros.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Repositories.OperacionesSeguros
{
    /// <summary>
    /// The twelve type arguments run alta, baja, consulta, four per operation: request interface,
    /// service request type, response interface, service response type. The class also exposes them
    /// through IOperacionesSegurosRepository.
    /// </summary>
    public class OperacionesSegurosRepository : RepositoryOperations<IAltaOperacionesSeguros, SuministroLROperacionesSeguros, IRespuestaAltaOperacionesSeguros, RespuestaLROperacionesSegurosType
                                                                    , IBajaOperacionesSeguros, BajaLROperacionesSeguros, IRespuestaBajaOperacionesSeguros, RespuestaLRBajaOperacionesSegurosType
                                                                    , IConsultaOperacionesSeguros, LRConsultaLROperacionesSegurosType, IRespuestaConsultaOperacionesSeguros, RespuestaConsultaLROperacionesSegurosType>, IOperacionesSegurosRepository
    {
        /// <summary>
        /// This field holds the proxy under its concrete interface, which is what lets the methods
        /// below name its three operations.
        /// </summary>
        private readonly IOperacionesSegurosWsProxy _operacionesSegurosWsProxy;

        /// <summary>
        /// The base is built first with the proxy and mappers, and only then is the field set.
        /// Every instance owns a separate set of mappers bound to the supplied config.
        /// </summary>
        public OperacionesSegurosRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IOperacionesSegurosWsProxy operacionesSegurosWsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, operacionesSegurosWsProxy,
                    new OperacionesSegurosAltaMapper(config),
                    new OperacionesSegurosAltaRespuestaMapper(config),
                    new OperacionesSegurosBajaMapper(config),
                    new OperacionesSegurosBajaRespuestaMapper(config),
                    new OperacionesSegurosConsultaMapper(config),
                    new OperacionesSegurosConsultaRespuestaMapper(config)
            )
        {
            _operacionesSegurosWsProxy = operacionesSegurosWsProxy;
        }

        public IRespuestaAltaOperacionesSeguros AltaOperacionesSeguros(IAltaOperacionesSeguros altaOperacionesSeguros)
        {
            // The proxy's SuministroLROperacionesSeguros becomes a delegate bound to the stored
            // instance, so the base Alta controls whether and when the service call runs.
            return Alta(altaOperacionesSeguros, _operacionesSegurosWsProxy.SuministroLROperacionesSeguros);
        }

        public IRespuestaBajaOperacionesSeguros BajaOperacionesSeguros(IBajaOperacionesSeguros bajaOperacionesSeguros)
        {
            // Removal is sent through AnulacionLROperacionesSeguros, the proxy's annulment
            // operation, by way of the base Baja.
            return Baja(bajaOperacionesSeguros, _operacionesSegurosWsProxy.AnulacionLROperacionesSeguros);
        }

        public IRespuestaConsultaOperacionesSeguros ConsultaOperacionesSeguros(IConsultaOperacionesSeguros consulta)
        {
            // The query request and ConsultaLROperacionesSeguros are passed to the base Consulta,
            // and its typed response comes back as is.
            return Consulta(consulta, _operacionesSegurosWsProxy.ConsultaLROperacionesSeguros);
        }
    }
}
