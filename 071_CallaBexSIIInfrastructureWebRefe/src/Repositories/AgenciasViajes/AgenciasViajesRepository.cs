// Written from Araba's travel-agency repository (part 015): the first commit's Gipuzkoa 1.1 part lacks it.
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.AgenciasViajes;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.AgenciasViajes.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.AgenciasViajes
{
    /// <summary>
    /// Same layout as the investment-goods repository: four type arguments per operation, Alta,
    /// Baja and Consulta in turn, each set matching one mapper pair in the constructor.
    /// </summary>
    public class AgenciasViajesRepository : RepositoryOperations<IAltaAgenciasViajes, SuministroLRAgenciasViajes, IRespuestaAltaAgenciasViajes, RespuestaLRAgenciasViajesType, IBajaAgenciasViajes, BajaLRAgenciasViajes, IRespuestaBajaAgenciasViajes, RespuestaLRBajaAgenciasViajesType, IConsultaAgenciasViajes, LRConsultaAgenciasViajesType, IRespuestaConsultaAgenciasViajes, RespuestaConsultaLRAgenciasViajesType>, IAgenciasViajesRepository
    {
        /// <summary>
        /// Kept typed so its Suministro, Anulacion and Consulta methods can be passed to the base
        /// operations below.
        /// </summary>
        private readonly IAgenciasViajesWsProxy _agenciasViajesWsProxy;

        #region Constructor

        /// <summary>
        /// Every mapper is built with the same config. The proxy is passed to the base and also
        /// stored in the field.
        /// </summary>
        public AgenciasViajesRepository (string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IAgenciasViajesWsProxy agenciasViajesWsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, agenciasViajesWsProxy, new AgenciasViajesAltaMapper(config), new AgenciasViajesAltaRespuestaMapper(config),
            new AgenciasViajesBajaMapper(config), new AgenciasViajesBajaRespuestaMapper(config),
            new AgenciasViajesConsultaMapper(config), new AgenciasViajesConsultaRespuestaMapper(config))
        {
            _agenciasViajesWsProxy = agenciasViajesWsProxy;
        }

        #endregion

        #region Metodos públicos


        public IRespuestaAltaAgenciasViajes AltaAgenciasViajes(IAltaAgenciasViajes altaAgenciasViajes)
        {
            // Only the method group is passed; Alta receives it uncalled.
            return Alta(altaAgenciasViajes, _agenciasViajesWsProxy.SuministroLRAgenciasViajes);
        }

        public IRespuestaBajaAgenciasViajes BajaAgenciasViajes(IBajaAgenciasViajes bajaAgenciasViajes)
        {
            // Baja is sent through the service's Anulacion call.
            return Baja(bajaAgenciasViajes, _agenciasViajesWsProxy.AnulacionLRAgenciasViajes);
        }

        public IRespuestaConsultaAgenciasViajes ConsultaAgenciasViajes(IConsultaAgenciasViajes consulta)
        {
            return Consulta(consulta, _agenciasViajesWsProxy.ConsultaLRAgenciasViajes);
        }
        #endregion
    }
}
