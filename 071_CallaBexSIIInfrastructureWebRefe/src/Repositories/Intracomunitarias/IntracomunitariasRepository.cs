/*
 * Registers, cancels and queries intra-community operation details on the Gipuzkoa SII web service
 * through the generic RepositoryOperations base. The constructor passes the base the certificate
 * settings, the configuration, the proxy, and one request mapper and one response mapper per
 * operation, all built from the same config. The three public methods forward their domain request
 * and the matching proxy method as a delegate to the base Alta, Baja or Consulta, and return
 * whatever domain response that call produces.
 */
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.Intracomunitarias
{
    using CallaBex.SII.Domain.Repositories;
    using Interfaces.Entities.Intracomunitarias.Alta;
    using Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
    using eus.gipuzkoa.egoitza.opintracomunitarias;
    using Mappers.Intracomunitarias;
    using Mappers.Intracomunitarias.Respuesta;
    using Interfaces;
    using Interfaces.Entities.Intracomunitarias.Baja;
    using Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
    using Interfaces.Entities.Intracomunitarias.Consulta;
    using Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;
    using Interfaces.Repositories;
    using Interfaces.WsProxy;

    /// <summary>
    /// The type arguments are three groups of four, for registration, cancellation and query in
    /// that order. Each group is ordered domain request, service request, domain response, service
    /// response.
    /// </summary>
    public class IntracomunitariasRepository :
        RepositoryOperations<IAltaIntracomunitarias, SuministroLRDetOperacionIntracomunitaria, IRespuestaAltaIntracomunitarias, RespuestaLROComunitariasType,
        IBajaIntracomunitarias, BajaLRDetOperacionIntracomunitaria, IRespuestaBajaIntracomunitarias, RespuestaLRBajaOComunitariasType,
        IConsultaIntracomunitarias, LRConsultaDetOperIntracomunitariasType, IRespuestaConsultaIntracomunitarias, RespuestaConsultaLRDetOperIntracomunitariasType>,
        IIntracomunitariasRepository
    {
        /// <summary>
        /// This is the same instance the base receives. It is kept with its specific interface type
        /// so the methods below can name each service operation.
        /// </summary>
        private readonly IIntracomunitariasWsProxy _intraWsProxy;

        #region Constructors

        public IntracomunitariasRepository(string certificationKey, string certificationFile, string certificationPassword,
            ISiiConfig config, IIntracomunitariasWsProxy intraWsProxy) :
            base(certificationKey, certificationFile, certificationPassword, config, intraWsProxy,
            new IntracomunitariasAltaMapper(config),
            new IntracomunitariasAltaRespuestaMapper(config),
            new IntracomunitariasBajaMapper(config),
            new IntracomunitariasBajaRespuestaMapper(config),
            new IntracomunitariasConsultaMapper(config),
            new IntracomunitariasConsultaRespuestaMapper(config))
        {
            _intraWsProxy = intraWsProxy;
        }

        #endregion


        #region IIntracomunitariasRepository Members

        public IRespuestaAltaIntracomunitarias AltaIntracomunitarias(IAltaIntracomunitarias altaIntracomunitarias)
        {
            return Alta(altaIntracomunitarias, _intraWsProxy.SuministroLRDetOperacionIntracomunitaria);
        }

        public IRespuestaBajaIntracomunitarias BajaIntracomunitarias(IBajaIntracomunitarias bajaIntracomunitarias)
        {
            // Cancellation goes to the proxy's Anulacion operation.
            return Baja(bajaIntracomunitarias, _intraWsProxy.AnulacionLRDetOperacionIntracomunitaria);
        }

        public IRespuestaConsultaIntracomunitarias ConsultaIntracomunitarias(IConsultaIntracomunitarias consultaFacturas)
        {
            return Consulta(consultaFacturas, _intraWsProxy.ConsultaLRDetOperacionIntracomunitaria);
        }

        #endregion
    }
}
