// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Repositories/Facturas/FacturasEmitidasRepository.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Repositories.Facturas
{
    using Domain.Repositories;
    using es.agenciatributaria.www.factemitidas;
    using Mappers.Facturas.FacturasEmitidas;
    using Mappers.Facturas.FacturasEmitidas.Respuesta;
    using Interfaces;
    using Interfaces.Entities.Factura;
    using Interfaces.Entities.Factura.FacturasEmitidas.Alta;
    using Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
    using Interfaces.Entities.Factura.FacturasEmitidas.Baja;
    using Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
    using Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
    using Interfaces.Repositories;
    using Interfaces.WsProxy;

    /// <summary>
    /// Repository for issued invoices; submit, cancel and query go through the shared
    /// RepositoryOperations base with the mappers given in the constructor.
    /// </summary>
    public class FacturasEmitidasRepository :
        RepositoryOperations<IAltaFacturasEmitidas, SuministroLRFacturasEmitidas, IRespuestaAltaFacturasEmitidas, RespuestaLRFEmitidasType,
        IBajaFacturasEmitidas, BajaLRFacturasEmitidas, IRespuestaBajaFacturasEmitidas, RespuestaLRBajaFEmitidasType, IConsultaFacturasEmitidas,
        LRConsultaEmitidasType, IRespuestaConsultaFacturasEmitidas, RespuestaConsultaLRFacturasEmitidasType>, IFacturasEmitidasRepository
    {
        private readonly IFactEmitidasWsProxy _factEmitidasWsProxy;

        #region Constructors

        /// <summary>
        /// The mappers are passed in the order submit, submit response, cancel, cancel response,
        /// query, query response, matching the base type's generic arguments.
        /// </summary>
        public FacturasEmitidasRepository(string certificationKey, string certificationFile, string certificationPassword,
            ISiiConfig config, IFactEmitidasWsProxy factEmitidasWsProxy) :
            base(certificationKey, certificationFile, certificationPassword, config,
            factEmitidasWsProxy, new FacturasEmitidasAltaMapper(config), new FacturasEmitidasAltaRespuestaMapper(config),
            new FacturasEmitidasBajaMapper(config), new FacturasEmitidasBajaRespuestaMapper(config),
            new FacturasEmitidasConsultaMapper(config), new FacturasEmitidasConsultaRespuestaMapper(config))
        {
            _factEmitidasWsProxy = factEmitidasWsProxy;
        }

        #endregion


        #region IFacturasEmitidasRepository Members

        public IRespuestaAltaFacturasEmitidas AltaFacturasEmitidas(IAltaFacturasEmitidas altaFacturasEmitidas)
        {
            return Alta(altaFacturasEmitidas, _factEmitidasWsProxy.SuministroLRFacturasEmitidas);
        }

        public IRespuestaBajaFacturasEmitidas BajaFacturasEmitidas(IBajaFacturasEmitidas bajaFacturasEmitidas)
        {
            // Cancelling issued invoices uses the service's annulment method.
            return Baja(bajaFacturasEmitidas, _factEmitidasWsProxy.AnulacionLRFacturasEmitidas);
        }

        public IRespuestaConsultaFacturasEmitidas ConsultaFacturasEmitidas(IConsultaFacturasEmitidas consultaFacturas)
        {
            // Only a query response interface is imported here, while the request type comes from
            // the Factura entities namespace.
            return Consulta(consultaFacturas, _factEmitidasWsProxy.ConsultaLRFacturasEmitidas);
        }

        #endregion
    }
}
