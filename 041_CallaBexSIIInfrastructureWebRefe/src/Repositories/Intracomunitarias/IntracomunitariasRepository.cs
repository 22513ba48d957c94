/*
 * Applies the same RepositoryOperations pattern to intra-community operation records. The
 * constructor passes the base the certificate key, file and password, the config, the proxy, and
 * six config-built mappers: request and response for alta, baja and consulta. The three public
 * methods add no logic of their own. Each pairs the caller's request with one proxy operation and
 * lets the base run it, so any change to mapping or error handling belongs in the mappers or the
 * base.
 */
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Intracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Intracomunitarias.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Repositories.Intracomunitarias
{
    /// <summary>
    /// The generic arguments are three groups of four for alta, baja and consulta. Each group gives
    /// the request interface, the service request type, the response interface and the service
    /// response type.
    /// </summary>
    public class IntracomunitariasRepository : RepositoryOperations<IAltaIntracomunitarias, SuministroLRDetOperacionIntracomunitaria, IRespuestaAltaIntracomunitarias, RespuestaLROComunitariasType
                                                                        , IBajaIntracomunitarias, BajaLRDetOperacionIntracomunitaria, IRespuestaBajaIntracomunitarias, RespuestaLRBajaOComunitariasType
                                                                        , IConsultaIntracomunitarias, LRConsultaDetOperIntracomunitariasType, IRespuestaConsultaIntracomunitarias, RespuestaConsultaLRDetOperIntracomunitariasType>, IIntracomunitariasRepository
    {
        /// <summary>
        /// The concrete proxy interface is kept here because the operation methods passed to the
        /// base are reached through it.
        /// </summary>
        private readonly IIntracomunitariasWsProxy _intraWsProxy;

        /// <summary>
        /// The field is assigned only after the base constructor has finished. The six mappers are
        /// new per instance and all share the one config.
        /// </summary>
        public IntracomunitariasRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IIntracomunitariasWsProxy intraWsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, intraWsProxy,
                         new IntracomunitariasAltaMapper(config),
                         new IntracomunitariasAltaRespuestaMapper(config),
                         new IntracomunitariasBajaMapper(config),
                         new IntracomunitariasBajaRespuestaMapper(config),
                         new IntracomunitariasConsultaMapper(config),
                         new IntracomunitariasConsultaRespuestaMapper(config)
            )
        {
            _intraWsProxy = intraWsProxy;
        }

        public IRespuestaAltaIntracomunitarias AltaIntracomunitarias(IAltaIntracomunitarias altaIntracomunitarias)
        {
            // The SuministroLRDetOperacionIntracomunitaria method group is turned into a delegate
            // on the stored proxy, and the base Alta decides when to call it.
            return Alta(altaIntracomunitarias, _intraWsProxy.SuministroLRDetOperacionIntracomunitaria);
        }

        public IRespuestaBajaIntracomunitarias BajaIntracomunitarias(IBajaIntracomunitarias bajaIntracomunitarias)
        {
            // Cancellation goes through the proxy's AnulacionLRDetOperacionIntracomunitaria
            // operation via the base Baja.
            return Baja(bajaIntracomunitarias, _intraWsProxy.AnulacionLRDetOperacionIntracomunitaria);
        }

        public IRespuestaConsultaIntracomunitarias ConsultaIntracomunitarias(IConsultaIntracomunitarias consultaFacturas)
        {
            // The parameter is named consultaFacturas, but it carries an intra-community query. It
            // is handed to the base Consulta with ConsultaLRDetOperacionIntracomunitaria.
            return Consulta(consultaFacturas, _intraWsProxy.ConsultaLRDetOperacionIntracomunitaria);
        }
    }
}
