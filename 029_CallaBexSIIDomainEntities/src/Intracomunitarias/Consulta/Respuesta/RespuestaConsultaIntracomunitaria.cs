/*
 * Represents one record in the reply to an intra-community query, grouping the invoice identifier,
 * the operation detail, presentation data and invoice status. Each of the four parts sits in its
 * own object container with a matching Instantiated flag. Reading a property sets its flag to
 * true, and assigning null clears it. The flags are independent, so reading IDFactura says nothing
 * about EstadoFactura.
 */
namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Consulta.Respuesta
{
    using COM;

    using Interfaces.Entities.Factura;
    using Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;
    using Interfaces.Entities;

    public class RespuestaConsultaIntracomunitaria : IRespuestaConsultaIntracomunitaria
    {
        /// <summary>
        /// Backs DetalleRespuestaIntracomunitaria. The container's type pair names the interface
        /// exposed and the concrete class it holds.
        /// </summary>
        private readonly ObjectContainer<IDetalleRespuestaConsultaIntracomunitaria, DetalleRespuestaConsultaIntracomunitaria> _datosDetOperIntracomunitariasField = new ObjectContainer<IDetalleRespuestaConsultaIntracomunitaria, DetalleRespuestaConsultaIntracomunitaria>();

        private readonly ObjectContainer<IDatosPresentacion, DatosPresentacion> _datosPresentacionField = new ObjectContainer<IDatosPresentacion, DatosPresentacion>();

        private readonly ObjectContainer<IEstadoFactura, Entities.Factura.EstadoFactura> _estadoFacturaField = new ObjectContainer<IEstadoFactura, Entities.Factura.EstadoFactura>();

        /// <summary>
        /// Backs the IDFactura property; like the other containers it is created once and never
        /// replaced.
        /// </summary>
        private readonly ObjectContainer<IIDFactura, Entities.Factura.IDFactura> _iDFacturaEmitidaField = new ObjectContainer<IIDFactura, Entities.Factura.IDFactura>();

        /// <summary>
        /// True after any read of IDFactura; reset only by an assignment that leaves the container
        /// holding null.
        /// </summary>
        public bool IDFacturaInstantiated { get; set; }

        public IIDFactura IDFactura
        {
            get {
                // Set before returning, so even a caller that only checks the value for null marks
                // it as instantiated.
                IDFacturaInstantiated = true;
                return this._iDFacturaEmitidaField.Instance;
            }
            set
            {
                this._iDFacturaEmitidaField.Instance = value;
                if (this._iDFacturaEmitidaField.Instance == null) IDFacturaInstantiated = false;
            }
        }
        /// <summary>
        /// Flag for DetalleRespuestaIntracomunitaria, following the same rule: a read sets it and a
        /// null assignment clears it.
        /// </summary>
        public bool DetalleRespuestaIntracomunitariaInstantiated { get; set; }
        public IDetalleRespuestaConsultaIntracomunitaria DetalleRespuestaIntracomunitaria
        {
            get {
                DetalleRespuestaIntracomunitariaInstantiated = true;
                return this._datosDetOperIntracomunitariasField.Instance;
            }
            set
            {
                this._datosDetOperIntracomunitariasField.Instance = value;
                if (this._datosDetOperIntracomunitariasField.Instance == null) DetalleRespuestaIntracomunitariaInstantiated = false;
            }
        }
        /// <summary>
        /// Flag for DatosPresentacion, independent of the other three.
        /// </summary>
        public bool DatosPresentacionInstantiated { get; set; }
        public IDatosPresentacion DatosPresentacion
        {
            get {
                DatosPresentacionInstantiated = true;
                return this._datosPresentacionField.Instance;
            }
            set
            {
                this._datosPresentacionField.Instance = value;
                if (this._datosPresentacionField.Instance == null) DatosPresentacionInstantiated = false;
            }
        }

        /// <summary>
        /// Flag for EstadoFactura; reading the status sets it even when no status is held.
        /// </summary>
        public bool EstadoFacturaInstantiated { get; set; }
        public IEstadoFactura EstadoFactura
        {
            get {
                EstadoFacturaInstantiated = true;
                return this._estadoFacturaField.Instance;
            }
            set
            {
                this._estadoFacturaField.Instance = value;
                // Checks the container after assignment, so a non-null EstadoFactura leaves the
                // flag as previously set.
                if (this._estadoFacturaField.Instance == null) EstadoFacturaInstantiated = false;
            }
        }
    }
}
