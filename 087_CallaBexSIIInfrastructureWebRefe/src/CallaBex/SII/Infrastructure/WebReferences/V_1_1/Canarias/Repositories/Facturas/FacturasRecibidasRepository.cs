// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Repositories/Facturas/FacturasRecibidasRepository.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasRecibidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Repositories.Facturas
{
    /// <summary>
    /// Repository for received invoices. Sending, cancelling and querying are delegated to the
    /// generic base, which is given one request mapper and one reply mapper per operation, all
    /// built from the same config.
    /// </summary>
    public class FacturasRecibidasRepository :
        RepositoryOperations<IAltaFacturasRecibidas, SuministroLRFacturasRecibidas, IRespuestaAltaFacturasRecibidas, RespuestaLRFRecibidasType,
            IBajaFacturasRecibidas, BajaLRFacturasRecibidas, IRespuestaBajaFacturasRecibidas, RespuestaLRBajaFRecibidasType,
            IConsultaFacturasRecibidas, LRConsultaRecibidasType, IRespuestaConsultaFacturasRecibidas, RespuestaConsultaLRFacturasRecibidasType>,
            IFacturasRecibidasRepository
    {
        /// <summary>
        /// Kept here as well as in the base so each public method can pass the specific proxy
        /// operation as the web service call.
        /// </summary>
        private readonly IFactRecibidasWsProxy _factRecibidasWsProxy;

        public FacturasRecibidasRepository(string certificationKey, string certificationFile, string certificationPassword, 
            ISiiConfig config, IFactRecibidasWsProxy factRecibidasWsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, factRecibidasWsProxy,
            new FacturasRecibidasAltaMapper(config), new FacturasRecibidasAltaRespuestaMapper(config),
            new FacturasRecibidasBajaMapper(config), new FacturasRecibidasBajaRespuestaMapper(config),
            new FacturasRecibidasConsultaMapper(config), new FacturasRecibidasConsultaRespuestaMapper(config))
        {
            // The base receives the same proxy instance, so certificate setup and calls go through
            // one client.
            _factRecibidasWsProxy = factRecibidasWsProxy;
        }

        public IRespuestaAltaFacturasRecibidas AltaFacturasRecibidas(IAltaFacturasRecibidas altaFacturasRecibidas)
        {
            // The proxy method is passed as a delegate; the base maps the domain request, invokes
            // it and maps the reply back.
            return Alta(altaFacturasRecibidas, _factRecibidasWsProxy.SuministroLRFacturasRecibidas);
        }

        public IRespuestaBajaFacturasRecibidas BajaFacturasRecibidas(IBajaFacturasRecibidas bajaFacturasRecibidas)
        {
            // Cancellation uses the proxy's annulment operation with the Baja mapper pair.
            return Baja(bajaFacturasRecibidas, _factRecibidasWsProxy.AnulacionLRFacturasRecibidas);
        }

        public IRespuestaConsultaFacturasRecibidas ConsultaFacturasRecibidas(IConsultaFacturasRecibidas consultaFacturas)
        {
            // Queries pair the consulta mappers with the proxy's query operation.
            return Consulta(consultaFacturas, _factRecibidasWsProxy.ConsultaLRFacturasRecibidas);
        }
    }
}
