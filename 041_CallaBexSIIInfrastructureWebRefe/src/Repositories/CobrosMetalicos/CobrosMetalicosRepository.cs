/*
 * Sends cash payment (cobros en metálico) records to a web service proxy for three operations:
 * alta, baja and consulta. The constructor builds two mappers per operation from the same config
 * and hands them, in that order, to the base together with the proxy. Each public method passes
 * its request and one proxy operation, as an uncalled delegate, to the matching base method (Alta,
 * Baja or Consulta), whose result is returned unchanged.
 */
namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Repositories.CobrosMetalicos
{
    using System;
    using Domain.Repositories;
    using eus.gipuzkoa.egoitza.optrascendtribu;
    using Interfaces;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
    using Interfaces.Repositories;
    using Interfaces.WsProxy;
    using Mappers.CobrosMetalicos;
    using Mappers.CobrosMetalicos.Respuesta;

    /// <summary>
    /// Clase de repositorio de CobrosMetalicos
    /// </summary>
    public class CobrosMetalicosRepository : RepositoryOperations<IAltaCobrosMetalicos,
        SuministroLRCobrosMetalico,
        IRespuestaAltaCobrosMetalicos,
        RespuestaLRIMetalicoType,
        IBajaCobrosMetalicos,
        BajaLRCobrosMetalico,
        IRespuestaBajaCobrosMetalicos,
        RespuestaLRBajaIMetalicoType,
        IConsultaCobrosMetalicos,
        LRConsultaCobrosMetalicoType,
        IRespuestaConsultaCobrosMetalicos,
        RespuestaConsultaLRCobrosMetalicoType>
        , ICobrosMetalicosRepository
    {
        /// <summary>
        /// The _com recibidas ws proxy
        /// </summary>
        private readonly ICobrosMetalicosWsProxy _cobrosMetalicosWsProxy;

        /// <summary>
        /// Initializes a new instance of the <see cref="CobrosMetalicosRepository" /> class.
        /// </summary>
        /// <param name="certificationKey">The certification key cache manager.</param>
        /// <param name="certificationFile">The certification file.</param>
        /// <param name="certificationPassword">The certification password.</param>
        /// <param name="config">Operation configuration.</param>
        public CobrosMetalicosRepository(String certificationKey
            , String certificationFile
            , String certificationPassword
            , ISiiConfig config
            , ICobrosMetalicosWsProxy cobrosMetalicosWsProxy)
            : base(certificationKey
                , certificationFile
                , certificationPassword
                , config
                , cobrosMetalicosWsProxy
                , new CobrosMetalicosAltaMapper(config)
                , new CobrosMetalicosAltaRespuestaMapper(config)
                , new CobrosMetalicosBajaMapper(config)
                , new CobrosMetalicosBajaRespuestaMapper(config)
                , new CobrosMetalicosConsultaMapper(config)
                , new CobrosMetalicosConsultaRespuestaMapper(config))
        {
            // The same proxy instance is also given to the base, but it is kept here under its
            // specific interface so the public methods can name its typed operations when handing
            // them to the base.
            _cobrosMetalicosWsProxy = cobrosMetalicosWsProxy;
        }

        /// <summary>
        /// Alta de cobros metalicos en el libro registro de operaciones tributarias
        /// </summary>
        /// <param name="altaCobrosMetalicoses">The alta cobros Metalicos.</param>
        /// <returns></returns>
        public IRespuestaAltaCobrosMetalicos AltaCobrosMetalicos(IAltaCobrosMetalicos altaCobrosMetalicoses)
        {
            // The method group is passed without being invoked; the base Alta decides when to call
            // it, and the reply it returns becomes the result of this method.
            return Alta(altaCobrosMetalicoses, _cobrosMetalicosWsProxy.SuministroLRCobrosMetalico);
        }

        /// <summary>
        /// Bajas the cobros metalicos.
        /// </summary>
        /// <param name="bajaCobrosMetalicoses">The baja cobros metalicos.</param>
        /// <returns></returns>
        public IRespuestaBajaCobrosMetalicos BajaCobrosMetalicos(IBajaCobrosMetalicos bajaCobrosMetalicoses)
        {
            // The baja request is sent through the proxy's anulación operation, so a baja here
            // corresponds to an AnulacionLRCobrosMetalico call on the service.
            return Baja(bajaCobrosMetalicoses, _cobrosMetalicosWsProxy.AnulacionLRCobrosMetalico);
        }

        /// <summary>
        /// Consulta de cobros metálicos en el libro registro; returns the reply produced by the
        /// base Consulta from the proxy's consulta operation.
        /// </summary>
        public IRespuestaConsultaCobrosMetalicos ConsultaCobrosMetalicos(IConsultaCobrosMetalicos consultaCobros)
        {
            return Consulta(consultaCobros, _cobrosMetalicosWsProxy.ConsultaLRCobrosMetalico);
        }
    }
}
