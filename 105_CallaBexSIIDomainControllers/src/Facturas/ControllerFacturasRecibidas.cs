/*
 * Routes received-invoice (facturas recibidas) Alta, Baja and Consulta requests to the injected
 * IFacturasRecibidasRepository, and returns the repository's responses without change. The
 * repository reference is the only state. Because no checks happen here, all validation and all
 * errors for empty or null requests come from the repository implementation.
 */
namespace CallaBex.SII.Domain.Controllers.Facturas {
    using Interfaces.Controllers;
    using Interfaces.Entities.Factura;
    using Interfaces.Entities.Factura.FacturasRecibidas.Alta;
    using Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
    using Interfaces.Entities.Factura.FacturasRecibidas.Baja;
    using Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
    using Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
    using Interfaces.Repositories;

    public class ControllerFacturasRecibidas : IControllerFacturasRecibidas {
        /// <summary>
        /// Assigned once in the constructor and read by every operation. A null value is stored as
        /// is, so the NullReferenceException appears only on the first call.
        /// </summary>
        private readonly IFacturasRecibidasRepository _facturasRecibidasRepository;

        public ControllerFacturasRecibidas(IFacturasRecibidasRepository facturasRecibidasRepository) {
            _facturasRecibidasRepository = facturasRecibidasRepository;
        }

        public IRespuestaAltaFacturasRecibidas Alta(IAltaFacturasRecibidas altaFacturasRecibidas) {
            return _facturasRecibidasRepository.AltaFacturasRecibidas(altaFacturasRecibidas);
        }

        public IRespuestaBajaFacturasRecibidas Baja(IBajaFacturasRecibidas bajaFacturasRecibidas) {
            return _facturasRecibidasRepository.BajaFacturasRecibidas(bajaFacturasRecibidas);
        }

        /// <summary>
        /// IConsultaFacturasRecibidas comes from the shared Factura namespace. The query object is
        /// forwarded untouched.
        /// </summary>
        public IRespuestaConsultaFacturasRecibidas Consulta(IConsultaFacturasRecibidas consultaFacturas) {
            return _facturasRecibidasRepository.ConsultaFacturasRecibidas(consultaFacturas);
        }
    }
}
