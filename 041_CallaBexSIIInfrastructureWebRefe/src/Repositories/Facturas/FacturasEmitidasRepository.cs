/*
 * Adapts the RepositoryOperations base to issued-invoice submissions. The constructor hands the
 * base the certificate settings, the configuration, the web-service proxy and six mappers built
 * from the same config: one request mapper and one response mapper each for alta, baja and
 * consulta. Each public method then forwards the caller's request, together with the matching
 * proxy operation, to the base's Alta, Baja or Consulta. The base therefore decides how and when
 * the service is called.
 */
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.factemitidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Facturas.FacturasEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Repositories.Facturas
{
    /// <summary>
    /// The twelve generic arguments come in three groups of four, in the order alta, baja,
    /// consulta. Each group lists the caller-facing request interface, the service request type,
    /// the caller-facing response interface and the service response type.
    /// </summary>
    public class FacturasEmitidasRepository : RepositoryOperations<IAltaFacturasEmitidas, SuministroLRFacturasEmitidas, IRespuestaAltaFacturasEmitidas, RespuestaLRFEmitidasType
                                                                    , IBajaFacturasEmitidas, BajaLRFacturasEmitidas, IRespuestaBajaFacturasEmitidas, RespuestaLRBajaFEmitidasType
                                                                    , IConsultaFacturasEmitidas, LRConsultaEmitidasType, IRespuestaConsultaFacturasEmitidas, RespuestaConsultaLRFacturasEmitidasType>, IFacturasEmitidasRepository
    {
        /// <summary>
        /// This field is typed as the issued-invoice proxy interface so that the three operation
        /// methods below can be named as method groups. The base receives the same instance through
        /// its constructor.
        /// </summary>
        private readonly IFactEmitidasWsProxy _factEmitidasWsProxy;
        /// <summary>
        /// The base constructor runs before this body, so nothing it does can read
        /// _factEmitidasWsProxy. Each repository instance creates its own six mappers around the
        /// config it is given.
        /// </summary>
        public FacturasEmitidasRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IFactEmitidasWsProxy factEmitidasWsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, factEmitidasWsProxy,
                        new FacturasEmitidasAltaMapper(config),
                        new FacturasEmitidasAltaRespuestaMapper(config),
                        new FacturasEmitidasBajaMapper(config),
                        new FacturasEmitidasBajaRespuestaMapper(config),
                        new FacturasEmitidasConsultaMapper(config),
                        new FacturasEmitidasConsultaRespuestaMapper(config)
            )
        {
            _factEmitidasWsProxy = factEmitidasWsProxy;
        }

        public IRespuestaAltaFacturasEmitidas AltaFacturasEmitidas(IAltaFacturasEmitidas altaFacturasEmitidas)
        {
            // The method group becomes a delegate bound to the stored proxy, so the service is
            // called only if and when the base Alta invokes it. The base's result is returned
            // unchanged.
            return Alta(altaFacturasEmitidas, _factEmitidasWsProxy.SuministroLRFacturasEmitidas);
        }

        public IRespuestaBajaFacturasEmitidas BajaFacturasEmitidas(IBajaFacturasEmitidas bajaFacturasEmitidas)
        {
            // Baja is wired to the proxy's annulment operation, AnulacionLRFacturasEmitidas.
            return Baja(bajaFacturasEmitidas, _factEmitidasWsProxy.AnulacionLRFacturasEmitidas);
        }

        public IRespuestaConsultaFacturasEmitidas ConsultaFacturasEmitidas(IConsultaFacturasEmitidas consultaFacturas)
        {
            // The query follows the same pattern: the request and ConsultaLRFacturasEmitidas go to
            // the base Consulta.
            return Consulta(consultaFacturas, _factEmitidasWsProxy.ConsultaLRFacturasEmitidas);
        }
    }
}
