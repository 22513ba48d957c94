// Written from the state agency's BienesInversion repository (part 044): the first commit's Gipuzkoa 1.1 part lacks it.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.BienesInversion
{
    using CallaBex.SII.Domain.Repositories;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.bienesinversion;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.BienesInversion;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.BienesInversion.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Repositories;
    using CallaBex.SII.Interfaces.Entities.BienesInversion;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;
    using CallaBex.SII.Interfaces.WsProxy;

    /// <summary>
    /// Repository for capital goods: the base class holds the register, cancel and query flow, and
    /// this class only supplies the types, mappers and proxy methods.
    /// </summary>
    public class BienesInversionRepository : RepositoryOperations<IAltaBienesInversion, SuministroLRBienesInversion, IRespuestaAltaBienesInversion, RespuestaLRBienesInversionType, IBajaBienesInversion, BajaLRBienesInversion, IRespuestaBajaBienesInversion, RespuestaLRBajaBienesInversionType, IConsultaBienesInversion, LRConsultaBienesInversionType, IRespuestaConsultaBienesInversion, RespuestaConsultaLRBienesInversionType>, IBienesInversionRepository
    {
        /// <summary>
        /// The same proxy instance given to the base, kept under its specific interface so the
        /// capital-goods service methods can be reached.
        /// </summary>
        private readonly IBienesInversionWsProxy _bienesWsProxy;

        /// <summary>
        /// Each of the six mappers is built with the same config and passed to the base in its
        /// generic-parameter order: register, register reply, cancel, cancel reply, query, query
        /// reply.
        /// </summary>
        public BienesInversionRepository(string certificationKey, string certificationFile, string certificationPassword, 
            ISiiConfig config, IBienesInversionWsProxy bienesWsProxy): 
            base(certificationKey, certificationFile, certificationPassword, config, 
                bienesWsProxy, new BienesInversionAltaMapper(config), new BienesInversionAltaRespuestaMapper(config),new BienesInversionBajaMapper(config),
            new BienesInversionBajaRespuestaMapper(config),new BienesInversionConsultaMapper(config), new BienesInversionConsultaRespuestaMapper(config))
        {
            _bienesWsProxy = bienesWsProxy;
        }

        /// <summary>
        /// Alta Bienes Inversion
        /// </summary>
        /// <param name="altaBienesInversion"></param>
        /// <returns></returns>
        public IRespuestaAltaBienesInversion AltaBienesInversion(IAltaBienesInversion altaBienesInversion)
        {
            // The base maps the request to SuministroLRBienesInversion, calls this proxy method
            // and maps RespuestaLRBienesInversionType back.
            return Alta(altaBienesInversion, _bienesWsProxy.SuministroLRBienesInversion);
        }

        /// <summary>
        ///  Anulacion Bienes Inversion
        /// </summary>
        /// <param name="bajaBienesInversion"></param>
        /// <returns></returns>
        public IRespuestaBajaBienesInversion BajaBienesInversion(IBajaBienesInversion bajaBienesInversion)
        {
            // Cancellation calls the anulacion service method through the base Baja flow.
            return Baja(bajaBienesInversion, _bienesWsProxy.AnulacionLRBienesInversion);
        }

        /// <summary>
        /// Consulta de Bienes Inversion
        /// </summary>
        /// <param name="consultaBienesInversion"></param>
        /// <returns></returns>
        public IRespuestaConsultaBienesInversion ConsultaBienesInversion(IConsultaBienesInversion consultaBienesInversion)
        {
            // The query sends an LRConsultaBienesInversionType message and maps the query-specific
            // reply type back.
            return Consulta(consultaBienesInversion, _bienesWsProxy.ConsultaLRBienesInversion);
        }
    }
}
