// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Repositories/CobrosMetalicos/CobrosMetalicosRepository.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosMetalicos;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosMetalicos.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Repositories.CobrosMetalicos
{
    /// <summary>
    /// Repository for cash collections, built on the same generic base as received invoices, with
    /// the cash collection message and reply types in the same alta, baja and consulta order.
    /// </summary>
    public class CobrosMetalicosRepository :
        RepositoryOperations<IAltaCobrosMetalicos, SuministroLRCobrosMetalico, IRespuestaAltaCobrosMetalicos, RespuestaLRIMetalicoType,
            IBajaCobrosMetalicos, BajaLRCobrosMetalico, IRespuestaBajaCobrosMetalicos, RespuestaLRBajaIMetalicoType,
            IConsultaCobrosMetalicos, LRConsultaCobrosMetalicoType, IRespuestaConsultaCobrosMetalicos, RespuestaConsultaLRCobrosMetalicoType>,
            ICobrosMetalicosRepository
    {
        /// <summary>
        /// Typed proxy reference so the public methods can pick the operation to invoke.
        /// </summary>
        private readonly ICobrosMetalicosWsProxy _cobrosMetalicosWsProxy;

        public CobrosMetalicosRepository(string certificationKey, string certificationFile, string certificationPassword, 
            ISiiConfig config, ICobrosMetalicosWsProxy cobrosMetalicosWsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, cobrosMetalicosWsProxy,
            new CobrosMetalicosAltaMapper(config), new CobrosMetalicosAltaRespuestaMapper(config),
            new CobrosMetalicosBajaMapper(config), new CobrosMetalicosBajaRespuestaMapper(config),
            new CobrosMetalicosConsultaMapper(config), new CobrosMetalicosConsultaRespuestaMapper(config))
        {
            // Same instance handed to the base, so both refer to one client.
            _cobrosMetalicosWsProxy = cobrosMetalicosWsProxy;
        }

        public IRespuestaAltaCobrosMetalicos AltaCobrosMetalicos(IAltaCobrosMetalicos altaCobrosMetalicoses)
        {
            // Sending goes through the base with the proxy's supply operation as the service call.
            return Alta(altaCobrosMetalicoses, _cobrosMetalicosWsProxy.SuministroLRCobrosMetalico);
        }

        public IRespuestaBajaCobrosMetalicos BajaCobrosMetalicos(IBajaCobrosMetalicos bajaCobrosMetalicoses)
        {
            // Cancellation maps through the Baja mapper pair and calls the annulment operation.
            return Baja(bajaCobrosMetalicoses, _cobrosMetalicosWsProxy.AnulacionLRCobrosMetalico);
        }

        public IRespuestaConsultaCobrosMetalicos ConsultaCobrosMetalicos(IConsultaCobrosMetalicos consultaCobros)
        {
            // Query maps the request, calls the query operation and maps the reply.
            return Consulta(consultaCobros, _cobrosMetalicosWsProxy.ConsultaLRCobrosMetalico);
        }
    }
}
