// Canarias (IGIC) copy of 015's (Araba 1.0) Repositories/BienesInversion/BienesInversionRepository.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.bienesinversion;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.BienesInversion;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.BienesInversion.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Repositories.BienesInversion
{
    /// <summary>
    /// Type arguments come in fours per operation, in Alta, Baja, Consulta order: domain request,
    /// SOAP request, domain reply, SOAP reply. The mappers built in the constructor must convert
    /// between exactly these pairs.
    /// </summary>
    public class BienesInversionRepository: RepositoryOperations<IAltaBienesInversion, SuministroLRBienesInversion, IRespuestaAltaBienesInversion, RespuestaLRBienesInversionType, IBajaBienesInversion, BajaLRBienesInversion, IRespuestaBajaBienesInversion, RespuestaLRBajaBienesInversionType, IConsultaBienesInversion, LRConsultaBienesInversionType, IRespuestaConsultaBienesInversion, RespuestaConsultaLRBienesInversionType>, IBienesInversionRepository
    {
        /// <summary>
        /// Kept under its own interface type so the methods below can hand its specific SOAP calls
        /// to the base operations.
        /// </summary>
        private readonly IBienesInversionWsProxy _bienesWsProxy;

        #region Constructor

        /// <summary>
        /// All six mappers share the config given here. The proxy goes to the base and is also kept
        /// in the field.
        /// </summary>
        public BienesInversionRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IBienesInversionWsProxy bienesWsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, bienesWsProxy, new BienesInversionAltaMapper(config), new BienesInversionAltaRespuestaMapper(config),
            new BienesInversionBajaMapper(config), new BienesInversionBajaRespuestaMapper(config),
            new BienesInversionConsultaMapper(config), new BienesInversionConsultaRespuestaMapper(config))
        {
            _bienesWsProxy = bienesWsProxy;
        }

        #endregion

        #region Metodos públicos

        public IRespuestaAltaBienesInversion AltaBienesInversion(IAltaBienesInversion altaBienesInversion)
        {
            // The proxy method is not called here; Alta receives the method itself.
            return Alta(altaBienesInversion, _bienesWsProxy.SuministroLRBienesInversion);
        }

        public IRespuestaBajaBienesInversion BajaBienesInversion(IBajaBienesInversion bajaBienesInversion)
        {
            // Baja is sent through the service's Anulacion call.
            return Baja(bajaBienesInversion, _bienesWsProxy.AnulacionLRBienesInversion);
        }

        public IRespuestaConsultaBienesInversion ConsultaBienesInversion(IConsultaBienesInversion consultaBienesInversion)
        {
            return Consulta(consultaBienesInversion, _bienesWsProxy.ConsultaLRBienesInversion);
        }


        #endregion
    }
}
