// Written from the state agency's OperacionesSeguros repository (part 044): the first commit's Gipuzkoa 1.1 part lacks it.
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.OperacionesSeguros;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.OperacionesSeguros.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.OperacionesSeguros
{
    /// <summary>
    /// Generic arguments come in three groups of four for registration, cancellation and query:
    /// domain request, service request, domain reply, service reply. Each mapper passed to the base
    /// must match its group's types.
    /// </summary>
    public class OperacionesSegurosRepository : RepositoryOperations<IAltaOperacionesSeguros, SuministroLROperacionesSeguros, IRespuestaAltaOperacionesSeguros, RespuestaLROperacionesSegurosType,
                                                                      IBajaOperacionesSeguros, BajaLROperacionesSeguros, IRespuestaBajaOperacionesSeguros, RespuestaLRBajaOperacionesSegurosType,
                                                                      IConsultaOperacionesSeguros, LRConsultaLROperacionesSegurosType, IRespuestaConsultaOperacionesSeguros, RespuestaConsultaLROperacionesSegurosType>, IOperacionesSegurosRepository
    {
        private readonly IOperacionesSegurosWsProxy _operacionesSegurosWsProxy;
        /// <summary>
        /// The six mappers are built here in the fixed order the base constructor expects:
        /// registration, registration reply, cancellation, cancellation reply, query, query reply.
        /// Swapping two of them breaks the build only where their types differ.
        /// </summary>
        public OperacionesSegurosRepository(string certificationKey, string certificationFile, string certificationPassword,
                                            ISiiConfig config,
                                            IOperacionesSegurosWsProxy operacionesSegurosWsProxy) :
                                                base(certificationKey, certificationFile, certificationPassword,
                                                     config, operacionesSegurosWsProxy,
                                                     new OperacionesSegurosAltaMapper(config),
                                                     new OperacionesSegurosAltaRespuestaMapper(config),
                                                     new OperacionesSegurosBajaMapper(config),
                                                     new OperacionesSegurosBajaRespuestaMapper(config),
                                                     new OperacionesSegurosConsultaMapper(config),
                                                     new OperacionesSegurosConsultaRespuestaMapper(config))
        {
            // Kept so each operation can pick the matching service method on the concrete proxy
            // type.
            _operacionesSegurosWsProxy = operacionesSegurosWsProxy;
        }

        public IRespuestaAltaOperacionesSeguros AltaOperacionesSeguros(IAltaOperacionesSeguros altaOperacionesSeguros)
        {
            return Alta(altaOperacionesSeguros, _operacionesSegurosWsProxy.SuministroLROperacionesSeguros);
        }

        public IRespuestaBajaOperacionesSeguros BajaOperacionesSeguros(IBajaOperacionesSeguros bajaOperacionesSeguros)
        {
            // Cancellation goes to the service's Anulacion method, not a method named Baja.
            return Baja(bajaOperacionesSeguros, _operacionesSegurosWsProxy.AnulacionLROperacionesSeguros);
        }

        public IRespuestaConsultaOperacionesSeguros ConsultaOperacionesSeguros(IConsultaOperacionesSeguros consulta)
        {
            return Consulta(consulta, _operacionesSegurosWsProxy.ConsultaLROperacionesSeguros);
        }
    }
}
