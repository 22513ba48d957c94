/*
 * Routes insurance-operation (operaciones seguros) Alta, Baja and Consulta requests to the
 * injected IOperacionesSegurosRepository, and returns the repository's response objects unchanged.
 * The only state is that repository reference. Since the controller neither validates nor catches,
 * every check, exception and side effect comes from the repository, so callers see exactly what
 * the repository produces.
 */
namespace CallaBex.SII.Domain.Controllers.OperacionesSeguros {
    using Interfaces.Controllers;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;
    using Interfaces.Repositories;

    public class ControllerOperacionesSeguros : IControllerOperacionesSeguros {
        /// <summary>
        /// Set once in the constructor and read by all three methods. A null argument is stored
        /// silently, so the NullReferenceException appears only when Alta, Baja or Consulta is
        /// first called.
        /// </summary>
        private readonly IOperacionesSegurosRepository _operacionesSeguroRepository;

        public ControllerOperacionesSeguros(IOperacionesSegurosRepository operacionesSeguroRepository) {
            _operacionesSeguroRepository = operacionesSeguroRepository;
        }

        public IRespuestaAltaOperacionesSeguros Alta(IAltaOperacionesSeguros altaOperacionesSeguros) {
            return _operacionesSeguroRepository.AltaOperacionesSeguros(altaOperacionesSeguros);
        }

        public IRespuestaBajaOperacionesSeguros Baja(IBajaOperacionesSeguros bajaOperacionesSeguros) {
            return _operacionesSeguroRepository.BajaOperacionesSeguros(bajaOperacionesSeguros);
        }

        /// <summary>
        /// The query is forwarded as received, with no handling of null or empty criteria at this
        /// level.
        /// </summary>
        public IRespuestaConsultaOperacionesSeguros Consulta(IConsultaOperacionesSeguros consulta) {
            return _operacionesSeguroRepository.ConsultaOperacionesSeguros(consulta);
        }
    }
}
