// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Repositories/CobrosEmitidas/CobrosEmitidasRepository.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Domain.Services.Mappers.Mapping;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosEmitidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Repositories.CobrosEmitidas
{
    /// <summary>
    /// Collections on issued invoices support only sending and querying, so this class derives from
    /// the plain base and wires its own mapper pairs instead of the generic three-operation base.
    /// </summary>
    public class CobrosEmitidasRepository : RepositoryBase, ICobrosEmitidasRepository
    {
        /// <summary>
        /// Typed proxy used to select the operation each public method invokes.
        /// </summary>
        private readonly ICobrosEmitidasWsProxy _cobrosEmitidasWsProxy;

        /// <summary>
        /// Each OperationMapper pairs a request mapper with a reply mapper for one service
        /// operation.
        /// </summary>
        private readonly OperationMapper<ICobrosEmitidas, SuministroLRCobrosEmitidas, IRespuestaCobrosEmitidas, RespuestaLRCobrosEmitidasType> _mapperAlta;
        private readonly OperationMapper<IConsultaCobrosEmitidas, ConsultaCobrosType, IRespuestaConsultaCobrosEmitidas, RespuestaConsultaCobrosType> _mapperConsulta;

        public CobrosEmitidasRepository(string certificationKey, string certificationFile, string certificationPassword,
            ISiiConfig config, ICobrosEmitidasWsProxy cobrosEmitidasWsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, cobrosEmitidasWsProxy)
        {
            _cobrosEmitidasWsProxy = cobrosEmitidasWsProxy;

            // Mappers read the config stored by the base constructor, which has run before this
            // body.
            var mapperAlta = new CobrosEmitidasAltaMapper(_config);
            var respuestaMapperAlta = new CobrosEmitidasAltaRespuestaMapper(_config);
            _mapperAlta = new OperationMapper<ICobrosEmitidas, SuministroLRCobrosEmitidas, IRespuestaCobrosEmitidas, RespuestaLRCobrosEmitidasType>(mapperAlta, respuestaMapperAlta);

            var mapperConsulta = new CobrosEmitidasConsultaMapper(_config);
            var respuestaMapperConsulta = new CobrosEmitidasConsultaRespuestaMapper(_config);
            _mapperConsulta = new OperationMapper<IConsultaCobrosEmitidas, ConsultaCobrosType, IRespuestaConsultaCobrosEmitidas, RespuestaConsultaCobrosType>(mapperConsulta, respuestaMapperConsulta);

            // Called last, after the proxy and mappers are assigned; the generic base receives the
            // proxy through its constructor instead.
            InitializeWs();
        }

        public IRespuestaCobrosEmitidas AltaCobrosEmitidas(ICobrosEmitidas altaCobrosEmitidas)
        {
            // Maps the domain collections to the supply message, calls the service and maps the
            // reply.
            return _mapperAlta.Map(altaCobrosEmitidas, _cobrosEmitidasWsProxy.SuministroLRCobrosEmitidas);
        }

        public IRespuestaConsultaCobrosEmitidas ConsultaCobrosEmitidas(IConsultaCobrosEmitidas consultaCobros)
        {
            // Maps the query request, calls the query operation and maps the reply.
            return _mapperConsulta.Map(consultaCobros, _cobrosEmitidasWsProxy.ConsultaLRCobrosEmitidas);
        }
    }
}
