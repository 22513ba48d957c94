/*
 * Handles Alta, Baja and Consulta for CobrosMetalicos entities, mapped to the service types in the
 * optrascendtribu namespace. The constructor gives the generic base the certification strings, the
 * configuration, the proxy, and a request mapper and response mapper per operation, six in all,
 * each built from the config parameter. Each public method forwards its entity and one proxy
 * operation, bound as a delegate, to the inherited Alta, Baja or Consulta. It returns whatever
 * typed response that method produces. All three operations reach the service through the single
 * proxy instance passed in.
 */
namespace CallaBex.SII.Infrastructure.WebReferences.Repositories.CobrosMetalicos
{
    using CallaBex.SII.Domain.Repositories;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosMetalicos;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosMetalicos.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Repositories;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
    using CallaBex.SII.Interfaces.WsProxy;

    /// <summary>
    /// The generic arguments group in fours for Alta, Baja and Consulta. Within each group the
    /// caller type and service type alternate, request first, then response. The mapper order in
    /// the base call below mirrors this.
    /// </summary>
    public class CobrosMetalicosRepository : RepositoryOperations<IAltaCobrosMetalicos, SuministroLRCobrosMetalico, IRespuestaAltaCobrosMetalicos, RespuestaLRIMetalicoType, IBajaCobrosMetalicos, BajaLRCobrosMetalico, IRespuestaBajaCobrosMetalicos, RespuestaLRBajaIMetalicoType, IConsultaCobrosMetalicos, LRConsultaCobrosMetalicoType, IRespuestaConsultaCobrosMetalicos, RespuestaConsultaLRCobrosMetalicoType>, ICobrosMetalicosRepository
    {
        /// <summary>
        /// This is the same proxy handed to the base constructor, kept with its
        /// CobrosMetalicos-specific interface.
        /// </summary>
        private readonly ICobrosMetalicosWsProxy _cobrosMetalicosWsProxy;

        public CobrosMetalicosRepository(string certificationKey, string certificationFile, string certificationPassword, 
            ISiiConfig config, ICobrosMetalicosWsProxy cobrosMetalicosWsProxy): 
            base(certificationKey, certificationFile, certificationPassword, config, 
                cobrosMetalicosWsProxy, new CobrosMetalicosAltaMapper(config), new CobrosMetalicosAltaRespuestaMapper(config),new CobrosMetalicosBajaMapper(config),
            new CobrosMetalicosBajaRespuestaMapper(config),new CobrosMetalicosConsultaMapper(config), new CobrosMetalicosConsultaRespuestaMapper(config))
        {
            // The base constructor has already run with the proxy and mappers, so the body only
            // keeps the typed reference.
            _cobrosMetalicosWsProxy = cobrosMetalicosWsProxy;
        }

        /// <summary>
        /// Alta Cobros Metalicos
        /// </summary>
        /// <param name="altaCobrosMetalicoses"></param>
        /// <returns></returns>
        public IRespuestaAltaCobrosMetalicos AltaCobrosMetalicos(IAltaCobrosMetalicos altaCobrosMetalicoses)
        {
            // SuministroLRCobrosMetalico is passed as a method group, not invoked here. C# binds
            // it to _cobrosMetalicosWsProxy, and the inherited Alta calls it.
            return Alta(altaCobrosMetalicoses, _cobrosMetalicosWsProxy.SuministroLRCobrosMetalico);
        }

        /// <summary>
        ///  Anulacion Cobros Metalicos
        /// </summary>
        /// <param name="bajaCobrosMetalicoses"></param>
        /// <returns></returns>
        public IRespuestaBajaCobrosMetalicos BajaCobrosMetalicos(IBajaCobrosMetalicos bajaCobrosMetalicoses)
        {
            // Baja maps IBajaCobrosMetalicos to BajaLRCobrosMetalico and passes the proxy's
            // AnulacionLRCobrosMetalico as the operation.
            return Baja(bajaCobrosMetalicoses, _cobrosMetalicosWsProxy.AnulacionLRCobrosMetalico);
        }

        /// <summary>
        /// Consulta de Cobros
        /// </summary>
        /// <param name="consultaCobros"></param>
        /// <returns></returns>
        public IRespuestaConsultaCobrosMetalicos ConsultaCobrosMetalicos(IConsultaCobrosMetalicos consultaCobros)
        {
            // The result is whatever the inherited Consulta builds, typed as
            // IRespuestaConsultaCobrosMetalicos after RespuestaConsultaLRCobrosMetalicoType is
            // mapped back.
            return Consulta(consultaCobros, _cobrosMetalicosWsProxy.ConsultaLRCobrosMetalico);
        }
    }
}
