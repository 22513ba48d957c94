/*
 * Passes cash-collection (cobros metalicos) Alta, Baja and Consulta requests to the injected
 * ICobrosMetalicosRepository, and returns its responses untouched. The class keeps only the
 * repository reference. Validation, error handling and side effects all belong to the repository,
 * so this layer can be replaced by a test double of that interface without changing behaviour.
 */
namespace CallaBex.SII.Domain.Controllers.CobrosMetalicos {
    using Interfaces.Controllers;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
    using Interfaces.Repositories;

    public class ControllerCobrosMetalicos : IControllerCobrosMetalicos {
        /// <summary>
        /// Assigned once in the constructor and read by all three methods. A null value is stored
        /// silently and fails only when a method is first called.
        /// </summary>
        private readonly ICobrosMetalicosRepository _cobrosMetalicosRepository;

        public ControllerCobrosMetalicos(ICobrosMetalicosRepository cobrosMetalicosRepository) {
            _cobrosMetalicosRepository = cobrosMetalicosRepository;
        }

        public IRespuestaAltaCobrosMetalicos Alta(IAltaCobrosMetalicos altaCobrosMetalicoses) {
            return _cobrosMetalicosRepository.AltaCobrosMetalicos(altaCobrosMetalicoses);
        }

        public IRespuestaBajaCobrosMetalicos Baja(IBajaCobrosMetalicos bajaCobrosMetalicoses) {
            return _cobrosMetalicosRepository.BajaCobrosMetalicos(bajaCobrosMetalicoses);
        }

        /// <summary>
        /// The query is forwarded as received. Null or empty criteria are not handled at this
        /// level.
        /// </summary>
        public IRespuestaConsultaCobrosMetalicos Consulta(IConsultaCobrosMetalicos consultaFacturas) {
            return _cobrosMetalicosRepository.ConsultaCobrosMetalicos(consultaFacturas);
        }
    }
}
