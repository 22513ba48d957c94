/*
 * Exposes the Alta, Baja and Consulta operations for AgenciasViajes records by passing each
 * request to the generic RepositoryOperations base. The constructor builds six mappers from one
 * config: a request mapper and a response mapper for each operation. It passes them, along with
 * the certificate key, file and password and the proxy, to the base. Each public method supplies
 * the proxy method that matches its operation.
 */
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.WsProxy;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Infrastructure.WebReferences.Bizkaia.Mappers.AgenciasViajes;
using CallaBex.SII.Infrastructure.WebReferences.Bizkaia.Mappers.AgenciasViajes.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.optrascendtribu;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;

namespace CallaBex.SII.Infrastructure.WebReferences.Bizkaia.Repositories.AgenciasViajes
{
    public class AgenciasViajesRepository : RepositoryOperations<IAltaAgenciasViajes, SuministroLRAgenciasViajes, IRespuestaAltaAgenciasViajes, RespuestaLRAgenciasViajesType, 
        IBajaAgenciasViajes, BajaLRAgenciasViajes, IRespuestaBajaAgenciasViajes, RespuestaLRBajaAgenciasViajesType,
        IConsultaAgenciasViajes, LRConsultaAgenciasViajesType, IRespuestaConsultaAgenciasViajes, RespuestaConsultaLRAgenciasViajesType>, IAgenciasViajesRepository
    {
        /// <summary>
        /// The proxy is kept here as well as in the base so that the public methods can bind its
        /// operations as delegates.
        /// </summary>
        private readonly IAgenciasViajesWsProxy _agenciasViajesWsProxy;

        /// <summary>
        /// The mappers are created here rather than injected, so all six share the config instance
        /// given to this constructor.
        /// </summary>
        public AgenciasViajesRepository(string certificationKey, string certificationFile, string certificationPassword,
            ISiiConfig config, IAgenciasViajesWsProxy agenciasViajesWsProxy
            )
            : base(certificationKey, certificationFile, certificationPassword,
                config, agenciasViajesWsProxy,
                new AgenciasViajesAltaMapper(config), new AgenciasViajesAltaRespuestaMapper(config),
                new AgenciasViajesBajaMapper(config), new AgenciasViajesBajaRespuestaMapper(config),
                new AgenciasViajesConsultaMapper(config), new AgenciasViajesConsultaRespuestaMapper(config))
        {
            _agenciasViajesWsProxy = agenciasViajesWsProxy;
        }

        public IRespuestaAltaAgenciasViajes AltaAgenciasViajes(IAltaAgenciasViajes altaAgenciasViajes)
        {
            // The method group is bound to the stored proxy instance. The base Alta receives both
            // the domain request and the operation to call.
            return Alta(altaAgenciasViajes, _agenciasViajesWsProxy.SuministroLRAgenciasViajes);
        }

        public IRespuestaBajaAgenciasViajes BajaAgenciasViajes(IBajaAgenciasViajes bajaAgenciasViajes)
        {
            // Baja follows the same pattern, using the proxy's AnulacionLRAgenciasViajes
            // operation.
            return Baja(bajaAgenciasViajes, _agenciasViajesWsProxy.AnulacionLRAgenciasViajes);
        }

        public IRespuestaConsultaAgenciasViajes ConsultaAgenciasViajes(IConsultaAgenciasViajes consulta)
        {
            // Consulta follows the same pattern, using the proxy's ConsultaLRAgenciasViajes
            // operation and the consulta mapper pair.
            return Consulta(consulta, _agenciasViajesWsProxy.ConsultaLRAgenciasViajes);
        }
   }
}
