namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Repositories.Facturas
{
    using System;
    using Domain.Repositories;
    using eus.gipuzkoa.egoitza.factrecibidas;
    using Interfaces;
    using Interfaces.Entities.Factura;
    using Interfaces.Entities.Factura.FacturasRecibidas.Alta;
    using Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
    using Interfaces.Entities.Factura.FacturasRecibidas.Baja;
    using Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
    using Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
    using Interfaces.Repositories;
    using Interfaces.WsProxy;
    using Mappers.Facturas.FacturasRecibidas;
    using Mappers.Facturas.FacturasRecibidas.Respuesta;

    /// <summary>
    /// Clase de repositorio de FacturasRecibidas
    /// </summary>
    public class FacturasRecibidasRepository : RepositoryOperations<IAltaFacturasRecibidas,
        SuministroLRFacturasRecibidas,
        IRespuestaAltaFacturasRecibidas,
        RespuestaLRFRecibidasType,
        IBajaFacturasRecibidas,
        BajaLRFacturasRecibidas,
        IRespuestaBajaFacturasRecibidas,
        RespuestaLRBajaFRecibidasType,
        IConsultaFacturasRecibidas,
        global::CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.LRConsultaRecibidasType,
        IRespuestaConsultaFacturasRecibidas,
        global::CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas.RespuestaConsultaLRFacturasRecibidasType>
        , IFacturasRecibidasRepository
    {
        /// <summary>
        /// The _com recibidas ws proxy
        /// </summary>
        private readonly IFactRecibidasWsProxy _factRecibidasWsProxy;
        /// <summary>
        /// Initializes a new instance of the <see cref="FacturasRecibidasRepository" /> class.
        /// </summary>
        /// <param name="certificationKey">The certification key cache manager.</param>
        /// <param name="certificationFile">The certification file.</param>
        /// <param name="certificationPassword">The certification password.</param>
        /// <param name="config">Operation configuration.</param>
        public FacturasRecibidasRepository(String certificationKey
            , String certificationFile
            , String certificationPassword
            , ISiiConfig config
            , IFactRecibidasWsProxy factRecibidasWsProxy)
            : base(certificationKey
                , certificationFile
                , certificationPassword
                , config
                , factRecibidasWsProxy
                , new FacturasRecibidasAltaMapper(config)
                , new FacturasRecibidasAltaRespuestaMapper(config)
                , new FacturasRecibidasBajaMapper(config)
                , new FacturasRecibidasBajaRespuestaMapper(config)
                , new FacturasRecibidasConsultaMapper(config)
                , new FacturasRecibidasConsultaRespuestaMapper(config))
        {
            // The base class also receives this proxy; a local copy is kept so the public methods
            // can pass the typed service operations (register, cancel, query) as delegates, which
            // the base interface type does not expose.
            _factRecibidasWsProxy = factRecibidasWsProxy;
        }

        /// <summary>
        /// Alta de facturas recibidas en el registro da facturas
        /// recibidas
        /// </summary>
        /// <param name="altaFacturasRecibidas">The entrada.</param>
        /// <returns></returns>
        public IRespuestaAltaFacturasRecibidas AltaFacturasRecibidas(IAltaFacturasRecibidas altaFacturasRecibidas)
        {
            // The base Alta maps the entity to a SuministroLRFacturasRecibidas message, calls the
            // delegate, and maps the RespuestaLRFRecibidasType reply back; the delegate must take
            // and return exactly those types, fixed by the generic arguments above.
            return Alta(altaFacturasRecibidas, _factRecibidasWsProxy.SuministroLRFacturasRecibidas);
        }

        /// <summary>
        /// Bajas the facturas recibidas.
        /// </summary>
        /// <param name="bajaFacturasRecibidas">The baja facturas recibidas.</param>
        /// <returns></returns>
        public IRespuestaBajaFacturasRecibidas BajaFacturasRecibidas(IBajaFacturasRecibidas bajaFacturasRecibidas)
        {
            // Cancellation goes through the AnulacionLRFacturasRecibidas service operation, not a
            // separate proxy; the request is built as BajaLRFacturasRecibidas and the reply read
            // as RespuestaLRBajaFRecibidasType.
            return Baja(bajaFacturasRecibidas, _factRecibidasWsProxy.AnulacionLRFacturasRecibidas);
        }

        /// <summary>
        /// Consultas the facturas recibidas.
        /// </summary>
        /// <param name="consultaFacturas">The consulta facturas.</param>
        /// <returns></returns>
        public IRespuestaConsultaFacturasRecibidas ConsultaFacturasRecibidas(IConsultaFacturasRecibidas consultaFacturas)
        {
            // The query message and reply types are written with full global names because the
            // same type names can occur in other service namespaces imported elsewhere; the
            // delegate must match these exact generated types.
            return Consulta(consultaFacturas, _factRecibidasWsProxy.ConsultaLRFacturasRecibidas);
        }
    }
}
