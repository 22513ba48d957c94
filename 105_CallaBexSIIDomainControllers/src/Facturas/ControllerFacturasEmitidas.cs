/*
 * Routes issued-invoice (facturas emitidas) Alta, Baja and Consulta requests to the injected
 * IFacturasEmitidasRepository, and returns each response object as the repository produced it. The
 * class holds no state beyond that reference. It performs no validation, so how empty, null or
 * rejected invoices are handled is decided in the repository.
 */
namespace CallaBex.SII.Domain.Controllers.Facturas {
    using Interfaces.Controllers;
    using Interfaces.Entities.Factura;
    using Interfaces.Entities.Factura.FacturasEmitidas.Alta;
    using Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
    using Interfaces.Entities.Factura.FacturasEmitidas.Baja;
    using Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
    using Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
    using Interfaces.Repositories;

    public class ControllerFacturasEmitidas : IControllerFacturasEmitidas {
        /// <summary>
        /// Set once by the constructor and shared by all three operations. A null argument is not
        /// checked and only fails on first use.
        /// </summary>
        private readonly IFacturasEmitidasRepository _facturasEmitidasRepository;

        public ControllerFacturasEmitidas(IFacturasEmitidasRepository facturasEmitidasRepository) {
            _facturasEmitidasRepository = facturasEmitidasRepository;
        }

        public IRespuestaAltaFacturasEmitidas Alta(IAltaFacturasEmitidas altaFacturasEmitidas) {
            return _facturasEmitidasRepository.AltaFacturasEmitidas(altaFacturasEmitidas);
        }

        public IRespuestaBajaFacturasEmitidas Baja(IBajaFacturasEmitidas bajaFacturasEmitidas) {
            return _facturasEmitidasRepository.BajaFacturasEmitidas(bajaFacturasEmitidas);
        }

        /// <summary>
        /// IConsultaFacturasEmitidas comes from the shared Factura namespace rather than a Consulta
        /// sub-namespace. The query is passed through unchanged.
        /// </summary>
        public IRespuestaConsultaFacturasEmitidas Consulta(IConsultaFacturasEmitidas consultaFacturas) {
            return _facturasEmitidasRepository.ConsultaFacturasEmitidas(consultaFacturas);
        }
    }
}
