/*
 * Handles Alta, Baja and Consulta for FacturasRecibidas through the same generic base pattern as
 * the other repositories. The constructor passes the base the certification strings, the
 * configuration, the proxy, and six FacturasRecibidas mappers, a request and response pair per
 * operation. Each public method sends its entity and one proxy operation, bound as a delegate, to
 * the inherited Alta, Baja or Consulta, and returns that method's result directly.
 */
namespace CallaBex.SII.Infrastructure.WebReferences.Repositories.Facturas
{
    using CallaBex.SII.Domain.Repositories;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasRecibidas;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasRecibidas.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.Factura; 
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
    using CallaBex.SII.Interfaces.Repositories;
    using CallaBex.SII.Interfaces.WsProxy;

    /// <summary>
    /// There are twelve generic arguments, four per operation in the order Alta, Baja, Consulta.
    /// Each group lists the caller request, service request, caller response and service response.
    /// </summary>
    public class FacturasRecibidasRepository : RepositoryOperations<IAltaFacturasRecibidas, SuministroLRFacturasRecibidas, IRespuestaAltaFacturasRecibidas, RespuestaLRFRecibidasType, IBajaFacturasRecibidas, BajaLRFacturasRecibidas, IRespuestaBajaFacturasRecibidas, RespuestaLRBajaFRecibidasType, IConsultaFacturasRecibidas, LRConsultaRecibidasType, IRespuestaConsultaFacturasRecibidas, RespuestaConsultaLRFacturasRecibidasType>, IFacturasRecibidasRepository
    {
        /// <summary>
        /// This is the proxy instance also given to the base, kept under IFactRecibidasWsProxy so
        /// its three service operations can be named.
        /// </summary>
        private readonly IFactRecibidasWsProxy _factRecibidasWsProxy;

        /// <summary>
        /// The six mappers are each built from the config parameter. Their order must match the
        /// generic argument groups of the base class.
        /// </summary>
        public FacturasRecibidasRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IFactRecibidasWsProxy factRecibidasWsProxy):
            base(certificationKey, certificationFile, certificationPassword, config, factRecibidasWsProxy, new FacturasRecibidasAltaMapper(config), new FacturasRecibidasAltaRespuestaMapper(config), 
            new FacturasRecibidasBajaMapper(config), new FacturasRecibidasBajaRespuestaMapper(config), new FacturasRecibidasConsultaMapper(config), new FacturasRecibidasConsultaRespuestaMapper(config))
        {
             _factRecibidasWsProxy = factRecibidasWsProxy;
        }

        /// <summary>
        /// Alta de Facturas Recibidas
        /// </summary>
        /// <param name="altaFacturasRecibidas"></param>
        /// <returns></returns>
        public IRespuestaAltaFacturasRecibidas AltaFacturasRecibidas(IAltaFacturasRecibidas altaFacturasRecibidas)
        {
            // SuministroLRFacturasRecibidas is passed as a method group that C# binds to
            // _factRecibidasWsProxy. The inherited Alta invokes it.
            return Alta(altaFacturasRecibidas, _factRecibidasWsProxy.SuministroLRFacturasRecibidas);
        }

        /// <summary>
        /// Anulacion de Facturas Recibidas
        /// </summary>
        /// <param name="bajaFacturasRecibidas"></param>
        /// <returns></returns>
        public IRespuestaBajaFacturasRecibidas BajaFacturasRecibidas(IBajaFacturasRecibidas bajaFacturasRecibidas)
        {
            // Baja uses the proxy's AnulacionLRFacturasRecibidas operation with
            // BajaLRFacturasRecibidas as the service request type.
            return Baja(bajaFacturasRecibidas, _factRecibidasWsProxy.AnulacionLRFacturasRecibidas);
        }

        /// <summary>
        /// Runs the Consulta operation for FacturasRecibidas, mapping IConsultaFacturasRecibidas to
        /// LRConsultaRecibidasType.
        /// </summary>
        public IRespuestaConsultaFacturasRecibidas ConsultaFacturasRecibidas(IConsultaFacturasRecibidas consultaFacturas)
        {
            // ConsultaLRFacturasRecibidas is bound as a delegate, and its
            // RespuestaConsultaLRFacturasRecibidasType result is mapped back by the inherited
            // Consulta.
            return Consulta(consultaFacturas, _factRecibidasWsProxy.ConsultaLRFacturasRecibidas);
        }
    }
}
