/*
 * Handles received payments (pagos recibidas) through the injected IPagosRecibidasRepository. Alta
 * and Consulta each forward their request and return the response object unchanged. There is no
 * Baja path, and the class keeps no state apart from the repository reference.
 */
namespace CallaBex.SII.Domain.Controllers.PagosRecibidas {
    using Interfaces.Controllers;
    using Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
    using Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
    using Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
    using Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;
    using Interfaces.Repositories;

    public class ControllerPagosRecibidas : IControllerPagosRecibidas {
        /// <summary>
        /// Assigned once by the constructor. A null argument is not checked and fails on first use.
        /// </summary>
        private readonly IPagosRecibidasRepository _pagosRecibidasRepository;

        public ControllerPagosRecibidas(IPagosRecibidasRepository pagosRecibidasRepository) {
            _pagosRecibidasRepository = pagosRecibidasRepository;
        }

        /// <summary>
        /// Takes IPagosRecibidas directly rather than a separate Alta request type, and gets back
        /// IRespuestaPagosRecibidas.
        /// </summary>
        public IRespuestaPagosRecibidas Alta(IPagosRecibidas altaPagosRecibidas) {
            return _pagosRecibidasRepository.AltaPagosRecibidas(altaPagosRecibidas);
        }

        public IRespuestaConsultaPagosRecibidas Consulta(IConsultaPagosRecibidas consultaCobros) {
            return _pagosRecibidasRepository.ConsultaPagosRecibidas(consultaCobros);
        }
    }
}
