/*
 * Exposes submit (alta), cancel (baja) and query (consulta) operations for issued invoices by
 * plugging a web-service proxy and six mappers into the generic RepositoryOperations base. Each
 * public method hands its domain request, together with the matching proxy method as a delegate,
 * to the inherited Alta, Baja or Consulta. What happens to the request and reply from there is up
 * to the base. The certificate key, file and password and the config pass straight through to the
 * base constructor.
 */
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factemitidas;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasEmitidas;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.Repositories.Facturas
{
    /// <summary>
    /// The twelve type arguments form three groups of four, one group per operation in alta, baja,
    /// consulta order. Each group lists the domain request interface, the web-service request type,
    /// the domain response interface and the web-service response type.
    /// </summary>
    public class FacturasEmitidasRepository : RepositoryOperations<IAltaFacturasEmitidas, SuministroLRFacturasEmitidas, IRespuestaAltaFacturasEmitidas, RespuestaLRFEmitidasType,
                                                                      IBajaFacturasEmitidas, BajaLRFacturasEmitidas, IRespuestaBajaFacturasEmitidas, RespuestaLRBajaFEmitidasType,
                                                                      IConsultaFacturasEmitidas, LRConsultaEmitidasType, IRespuestaConsultaFacturasEmitidas, RespuestaConsultaLRFacturasEmitidasType>, IFacturasEmitidasRepository
    {
        /// <summary>
        /// Held under its specific interface so the methods below can name this proxy's submit,
        /// cancellation and query methods. The same instance also goes to the base constructor.
        /// </summary>
        private readonly IFactEmitidasWsProxy _factEmitidasWsProxy;
        /// <summary>
        /// Mappers go to the base in pairs per operation, request mapper then response mapper, and
        /// all six are built from the one config passed in here.
        /// </summary>
        public FacturasEmitidasRepository(string certificationKey, string certificationFile, string certificationPassword,
                                          ISiiConfig config,
                                          IFactEmitidasWsProxy factEmitidasWsProxy) :
                                                base(certificationKey, certificationFile, certificationPassword,
                                                     config, factEmitidasWsProxy,
                                                     new FacturasEmitidasAltaMapper(config),
                                                     new FacturasEmitidasAltaRespuestaMapper(config),
                                                     new FacturasEmitidasBajaMapper(config),
                                                     new FacturasEmitidasBajaRespuestaMapper(config),
                                                     new FacturasEmitidasConsultaMapper(config),
                                                     new FacturasEmitidasConsultaRespuestaMapper(config))
        {
            _factEmitidasWsProxy = factEmitidasWsProxy;
        }

        public IRespuestaAltaFacturasEmitidas AltaFacturasEmitidas(IAltaFacturasEmitidas altaFacturasEmitidas)
        {
            // The proxy method is passed as a method group, not invoked here, so any web-service
            // call happens inside the inherited Alta.
            return Alta(altaFacturasEmitidas, _factEmitidasWsProxy.SuministroLRFacturasEmitidas);
        }

        public IRespuestaBajaFacturasEmitidas BajaFacturasEmitidas(IBajaFacturasEmitidas bajaFacturasEmitidas)
        {
            // Cancellation is routed to the proxy's AnulacionLRFacturasEmitidas method.
            return Baja(bajaFacturasEmitidas, _factEmitidasWsProxy.AnulacionLRFacturasEmitidas);
        }

        public IRespuestaConsultaFacturasEmitidas ConsultaFacturasEmitidas(IConsultaFacturasEmitidas consultaFacturas)
        {
            // The query result comes back as the domain response interface rather than the
            // web-service response type.
            return Consulta(consultaFacturas, _factEmitidasWsProxy.ConsultaLRFacturasEmitidas);
        }
    }
}
