/*
 * Validates a single NIF by forwarding it to the injected INifRepository and returning its
 * INIFResult unchanged. No check is made here, and no state is kept beyond the repository
 * reference.
 */
namespace CallaBex.SII.Domain.Controllers.ValidarNif {
    using Interfaces.Controllers;
    using Interfaces.Entities.ValidarNif;
    using Interfaces.Repositories;

    public class ControllerValidarNif : IControllerValidarNif {
        private readonly INifRepository _nifRepository;

        public ControllerValidarNif(INifRepository nifRepository) {
            _nifRepository = nifRepository;
        }

        public INIFResult ValidarNif(INIF nif) {
            return _nifRepository.ValidarNif(nif);
        }
    }
}
