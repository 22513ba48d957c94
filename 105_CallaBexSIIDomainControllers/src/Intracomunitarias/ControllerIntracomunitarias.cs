/*
 * Passes intra-community operation (intracomunitarias) Alta, Baja and Consulta requests to the
 * injected IIntracomunitariasRepository, and returns each response as received. The class keeps
 * only the repository reference. It adds no validation, mapping or error handling, so the
 * behaviour on empty, null or rejected input is decided in the repository.
 */
namespace CallaBex.SII.Domain.Controllers.Intracomunitarias {
    using Interfaces.Controllers;
    using Interfaces.Entities.Intracomunitarias.Alta;
    using Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
    using Interfaces.Entities.Intracomunitarias.Baja;
    using Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
    using Interfaces.Entities.Intracomunitarias.Consulta;
    using Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;
    using Interfaces.Repositories;

    public class ControllerIntracomunitarias : IControllerIntracomunitarias {
        /// <summary>
        /// Assigned once by the constructor and shared by all three operations. A null value fails
        /// only on the first method call.
        /// </summary>
        private readonly IIntracomunitariasRepository _intracomunitariasRepository;

        public ControllerIntracomunitarias(IIntracomunitariasRepository intracomunitariasRepository) {
            _intracomunitariasRepository = intracomunitariasRepository;
        }

        public IRespuestaAltaIntracomunitarias Alta(IAltaIntracomunitarias altaIntracomunitarias) {
            return _intracomunitariasRepository.AltaIntracomunitarias(altaIntracomunitarias);
        }

        public IRespuestaBajaIntracomunitarias Baja(IBajaIntracomunitarias bajaIntracomunitarias) {
            return _intracomunitariasRepository.BajaIntracomunitarias(bajaIntracomunitarias);
        }

        /// <summary>
        /// The query object is passed through unchanged.
        /// </summary>
        public IRespuestaConsultaIntracomunitarias Consulta(IConsultaIntracomunitarias consultaFacturas) {
            return _intracomunitariasRepository.ConsultaIntracomunitarias(consultaFacturas);
        }
    }
}
