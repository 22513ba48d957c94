/*
 * Passes investment-goods (bienes inversion) Alta, Baja and Consulta requests to the injected
 * IBienesInversionRepository, and returns each response unchanged. The class holds no state
 * besides that repository. It adds no checks of its own, so any failure on empty or null input
 * comes from the repository.
 */
namespace CallaBex.SII.Domain.Controllers.BienesInversion {
    using Interfaces.Controllers;
    using Interfaces.Entities.BienesInversion.Alta;
    using Interfaces.Entities.BienesInversion.Alta.Respuesta;
    using Interfaces.Entities.BienesInversion.Baja;
    using Interfaces.Entities.BienesInversion.Baja.Respuesta;
    using Interfaces.Entities.BienesInversion.Consulta;
    using Interfaces.Entities.BienesInversion.Consulta.Respuesta;
    using Interfaces.Repositories;

    public class ControllerBienesInversion : IControllerBienesInversion {
        /// <summary>
        /// Holds the IBienesInversionRepository given to the constructor; all three operations call
        /// through it. A null value is not rejected here, so it shows up as a
        /// NullReferenceException on first use.
        /// </summary>
        private readonly IBienesInversionRepository _intracomunitariasRepository;

        public ControllerBienesInversion(IBienesInversionRepository intracomunitariasRepository) {
            _intracomunitariasRepository = intracomunitariasRepository;
        }

        public IRespuestaAltaBienesInversion Alta(IAltaBienesInversion altaBienesInversion) {
            return _intracomunitariasRepository.AltaBienesInversion(altaBienesInversion);
        }

        public IRespuestaBajaBienesInversion Baja(IBajaBienesInversion bajaBienesInversion) {
            return _intracomunitariasRepository.BajaBienesInversion(bajaBienesInversion);
        }

        /// <summary>
        /// The query object is forwarded without inspection.
        /// </summary>
        public IRespuestaConsultaBienesInversion Consulta(IConsultaBienesInversion consultaFacturas) {
            return _intracomunitariasRepository.ConsultaBienesInversion(consultaFacturas);
        }
    }
}
