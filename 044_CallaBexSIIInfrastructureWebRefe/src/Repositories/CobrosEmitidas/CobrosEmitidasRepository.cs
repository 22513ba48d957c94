/*
 * Supports two CobrosEmitidas operations, Alta and Consulta, and has no Baja. It derives from
 * RepositoryBase and builds its own mapping instead of handing mappers to a shared operations
 * class. For each operation, a request mapper and a response mapper are paired in an
 * OperationMapper. Each public method calls that pair's Map with the caller's entity and a proxy
 * method bound as a delegate. The constructor body runs after the base constructor. It stores the
 * proxy, builds both mapper pairs, and calls InitializeWs last.
 */
namespace CallaBex.SII.Infrastructure.WebReferences.Repositories.CobrosEmitidas
{
    using CallaBex.SII.Domain.Repositories;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.Services.Mappers.Mapping;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.cobrosemitidas;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosEmitidas;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosEmitidas.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Repositories;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;
    using CallaBex.SII.Interfaces.WsProxy;

    public class CobrosEmitidasRepository : RepositoryBase, ICobrosEmitidasRepository
    {
        /// <summary>
        /// This holds the same proxy passed to RepositoryBase, under its CobrosEmitidas-specific
        /// interface so its operations can be named.
        /// </summary>
        private readonly ICobrosEmitidasWsProxy _cobrosEmitidasWsProxy;
        /// <summary>
        /// The generic order is caller request, service request (SuministroLRCobrosEmitidas),
        /// caller response, then service response.
        /// </summary>
        private readonly OperationMapper<ICobrosEmitidas, SuministroLRCobrosEmitidas, IRespuestaCobrosEmitidas, RespuestaLRCobrosEmitidasType> _mapperAlta;
        private readonly OperationMapper<IConsultaCobrosEmitidas, ConsultaCobrosType, IRespuestaConsultaCobrosEmitidas, RespuestaConsultaCobrosType> _mapperConsulta;

        public CobrosEmitidasRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, ICobrosEmitidasWsProxy cobrosEmitidasWsProxy): 
            base(certificationKey, certificationFile, certificationPassword, config, cobrosEmitidasWsProxy)
        {
            _cobrosEmitidasWsProxy = cobrosEmitidasWsProxy;

            // The mappers are built from the inherited _config, not the config parameter, so they
            // see whatever the base constructor left in that field.
            var mapperAlta = new CobrosEmitidasAltaMapper(_config);
            var mapperRespuestaAlta = new CobrosEmitidasAltaRespuestaMapper(_config);
            // The request mapper and response mapper must be given in this order to match the
            // generic arguments of OperationMapper.
            _mapperAlta = new OperationMapper<ICobrosEmitidas, SuministroLRCobrosEmitidas, IRespuestaCobrosEmitidas, RespuestaLRCobrosEmitidasType>(mapperAlta, mapperRespuestaAlta);

            var mapperConsulta = new CobrosEmitidasConsultaMapper(_config);
            var mapperRespuestaConsulta = new CobrosEmitidasConsultaRespuestaMapper(_config);
            // For Consulta the service request type is ConsultaCobrosType, not an LR-prefixed type
            // as in the other repositories.
            _mapperConsulta = new OperationMapper<IConsultaCobrosEmitidas, ConsultaCobrosType, IRespuestaConsultaCobrosEmitidas, RespuestaConsultaCobrosType>(mapperConsulta, mapperRespuestaConsulta);
            // This call comes after both OperationMapper fields are assigned, so any code it
            // reaches already finds them set.
            InitializeWs();
            
        }

        /// <summary>
        /// Alta Cobros Emitidas
        /// </summary>
        /// <returns></returns>
        public IRespuestaCobrosEmitidas AltaCobrosEmitidas(ICobrosEmitidas altaCobrosEmitidas)
        {
            // SuministroLRCobrosEmitidas is passed as a method group, which C# binds to
            // _cobrosEmitidasWsProxy as a delegate. Map receives it along with the entity.
            return _mapperAlta.Map(altaCobrosEmitidas, _cobrosEmitidasWsProxy.SuministroLRCobrosEmitidas);
        }

        /// <summary>
        /// Consulta Cobros Emitidas
        /// </summary>
        /// <param name="consultaCobros"></param>
        /// <returns></returns>
        public IRespuestaConsultaCobrosEmitidas ConsultaCobrosEmitidas(IConsultaCobrosEmitidas consultaCobros)
        {
            // This works like Alta but uses the Consulta pair and the proxy's
            // ConsultaLRCobrosEmitidas operation.
            return _mapperConsulta.Map(consultaCobros, _cobrosEmitidasWsProxy.ConsultaLRCobrosEmitidas);
        }
    }
}
