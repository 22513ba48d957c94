/*
 * Handles cobros emitidas through the injected repository. Alta and Consulta each forward their
 * request object and return the repository's response unchanged. There is no Baja path here, and
 * the class keeps no state apart from the repository reference.
 */
namespace CallaBex.SII.Domain.Controllers.CobrosEmitidas {
    using Interfaces.Controllers;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;
    using Interfaces.Repositories;

    public class ControllerCobrosEmitidas : IControllerCobrosEmitidas {
        /// <summary>
        /// Set once by the constructor. A null argument is accepted and only fails on the first
        /// call.
        /// </summary>
        private readonly ICobrosEmitidasRepository _cobrosEmitidasRepository;

        public ControllerCobrosEmitidas(ICobrosEmitidasRepository cobrosEmitidasRepository) {
            _cobrosEmitidasRepository = cobrosEmitidasRepository;
        }

        /// <summary>
        /// Takes ICobrosEmitidas directly rather than a separate Alta request type, and gets back
        /// IRespuestaCobrosEmitidas.
        /// </summary>
        public IRespuestaCobrosEmitidas Alta(ICobrosEmitidas altaCobrosEmitidas) {
            return _cobrosEmitidasRepository.AltaCobrosEmitidas(altaCobrosEmitidas);
        }

        public IRespuestaConsultaCobrosEmitidas Consulta(IConsultaCobrosEmitidas consultaCobros) {
            return _cobrosEmitidasRepository.ConsultaCobrosEmitidas(consultaCobros);
        }
    }
}
