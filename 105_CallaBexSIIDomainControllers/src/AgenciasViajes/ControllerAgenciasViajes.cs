/*
 * Passes travel-agency registration (Alta), cancellation (Baja) and query (Consulta) requests to
 * the injected agencias viajes repository, and returns the repository's response object unchanged.
 * The only state is that repository reference. Results, exceptions and side effects all come from
 * the repository, because this class adds no validation, mapping or retry.
 */
namespace CallaBex.SII.Domain.Controllers.AgenciasViajes {
    using Interfaces.Controllers;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;
    using Interfaces.Repositories;

    public class ControllerAgenciasViajes : IControllerAgenciasViajes {
        /// <summary>
        /// Assigned once in the constructor and never replaced. A null argument is stored as is, so
        /// it fails only later, with a NullReferenceException on the first Alta, Baja or Consulta
        /// call.
        /// </summary>
        private readonly IAgenciasViajesRepository _agenciasViajesRepository;

        public ControllerAgenciasViajes(IAgenciasViajesRepository agenciasViajesRepository) {
            _agenciasViajesRepository = agenciasViajesRepository;
        }

        public IRespuestaAltaAgenciasViajes Alta(IAltaAgenciasViajes altaAgenciasViajeses) {
            return _agenciasViajesRepository.AltaAgenciasViajes(altaAgenciasViajeses);
        }

        public IRespuestaBajaAgenciasViajes Baja(IBajaAgenciasViajes bajaAgenciasViajeses) {
            return _agenciasViajesRepository.BajaAgenciasViajes(bajaAgenciasViajeses);
        }

        /// <summary>
        /// The request object reaches the repository as given. An empty or null query is not caught
        /// here.
        /// </summary>
        public IRespuestaConsultaAgenciasViajes Consulta(IConsultaAgenciasViajes consultaFacturas) {
            return _agenciasViajesRepository.ConsultaAgenciasViajes(consultaFacturas);
        }
    }
}
