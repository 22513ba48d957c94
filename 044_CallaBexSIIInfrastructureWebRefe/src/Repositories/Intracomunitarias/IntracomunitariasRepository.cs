/*
 * Exposes submit, cancel and query operations for intra-community operations on the same generic
 * RepositoryOperations base as the other repositories here. The constructor forwards the
 * certificate arguments, config and proxy, plus one request mapper and one response mapper per
 * operation. Each public method passes its domain request and the proxy method for that operation,
 * as a delegate, to the inherited Alta, Baja or Consulta. The repository keeps no state of its own
 * beyond the typed proxy reference.
 */
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Intracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Intracomunitarias.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.Repositories.Intracomunitarias
{
    /// <summary>
    /// Type arguments are grouped in fours per operation (alta, baja, consulta): domain request,
    /// web-service request, domain response, web-service response. The web-service types carry the
    /// DetOperacionIntracomunitaria and OComunitarias naming used by the proxy.
    /// </summary>
    public class IntracomunitariasRepository : RepositoryOperations<IAltaIntracomunitarias, SuministroLRDetOperacionIntracomunitaria, IRespuestaAltaIntracomunitarias, RespuestaLROComunitariasType,
                                                                      IBajaIntracomunitarias, BajaLRDetOperacionIntracomunitaria, IRespuestaBajaIntracomunitarias, RespuestaLRBajaOComunitariasType,
                                                                      IConsultaIntracomunitarias, LRConsultaDetOperIntracomunitariasType, IRespuestaConsultaIntracomunitarias, RespuestaConsultaLRDetOperIntracomunitariasType>, IIntracomunitariasRepository
    {
        /// <summary>
        /// Typed reference to the same proxy given to the base, kept so the operation methods can
        /// pick its specific methods by name.
        /// </summary>
        private readonly IIntracomunitariasWsProxy _intraWsProxy;
        /// <summary>
        /// The six mappers are created fresh for each repository instance and all share the config
        /// argument.
        /// </summary>
        public IntracomunitariasRepository(string certificationKey, string certificationFile, string certificationPassword,
                                           ISiiConfig config,
                                           IIntracomunitariasWsProxy intraWsProxy) :
                                                base(certificationKey, certificationFile, certificationPassword,
                                                     config, intraWsProxy,
                                                     new IntracomunitariasAltaMapper(config),
                                                     new IntracomunitariasAltaRespuestaMapper(config),
                                                     new IntracomunitariasBajaMapper(config),
                                                     new IntracomunitariasBajaRespuestaMapper(config),
                                                     new IntracomunitariasConsultaMapper(config),
                                                     new IntracomunitariasConsultaRespuestaMapper(config))
        {
            _intraWsProxy = intraWsProxy;
        }

        public IRespuestaAltaIntracomunitarias AltaIntracomunitarias(IAltaIntracomunitarias altaIntracomunitarias)
        {
            // Passes SuministroLRDetOperacionIntracomunitaria uncalled. Whether and when it runs
            // is decided by the inherited Alta.
            return Alta(altaIntracomunitarias, _intraWsProxy.SuministroLRDetOperacionIntracomunitaria);
        }

        public IRespuestaBajaIntracomunitarias BajaIntracomunitarias(IBajaIntracomunitarias bajaIntracomunitarias)
        {
            // Cancellation maps to the proxy's Anulacion method.
            return Baja(bajaIntracomunitarias, _intraWsProxy.AnulacionLRDetOperacionIntracomunitaria);
        }

        public IRespuestaConsultaIntracomunitarias ConsultaIntracomunitarias(IConsultaIntracomunitarias consultaFacturas)
        {
            // The parameter name says invoices, but it carries an intra-community query request.
            return Consulta(consultaFacturas, _intraWsProxy.ConsultaLRDetOperacionIntracomunitaria);
        }
    }
}
