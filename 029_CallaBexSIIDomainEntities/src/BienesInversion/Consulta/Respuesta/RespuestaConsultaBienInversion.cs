namespace CallaBex.SII.Domain.Entities.BienesInversion.Consulta.Respuesta
{
    using CallaBex.SII.Domain.Entities.BienesInversion;
    using CallaBex.SII.Domain.Entities.BienesInversion.Alta;
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Domain.Entities.Factura;
    using CallaBex.SII.Domain.Entities.Respuesta;
    using CallaBex.SII.Interfaces.Entities;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Factura;

    /// <summary>
    /// One record in a capital goods query reply; each of the four parts carries its own flag
    /// recording whether it has been touched.
    /// </summary>
    public class RespuestaConsultaBienInversion : IRespuestaConsultaBienInversion
    {
        #region Private members

        /// <summary>
        /// The interface-typed parts are held in containers typed with both the interface and the
        /// concrete class, so the property exposes the interface and the container holds a concrete
        /// instance.
        /// </summary>
        private readonly ObjectContainer<IDetalleBienInversion, DetalleBienInversion> _datosBienInversionField = new ObjectContainer<IDetalleBienInversion, DetalleBienInversion>();
        private readonly ObjectContainer<IDatosPresentacion, DatosPresentacion> _datosPresentacionField = new ObjectContainer<IDatosPresentacion, DatosPresentacion>();
        private readonly ObjectContainer<IEstadoFactura, EstadoFactura> _estadoFacturaField = new ObjectContainer<IEstadoFactura, EstadoFactura>();
        private readonly ObjectContainer<IIDFactura, IDFactura> _iDFacturaEmitidaField = new ObjectContainer<IIDFactura, IDFactura>();
        #endregion

        /// <summary>
        /// Obtiene o establece IDFacturaInstantiated del
        /// IDFactura de la RespuestaConsultaBienInversion
        /// </summary>
        public bool IDFacturaInstantiated { get; set; }

        /// <summary>
        /// Obtiene o establece la propiedad IDFactura de la RespuestaConsultaBienInversion
        /// </summary>
        public IIDFactura IDFactura
        {
            // Any read sets the flag, including a read made only to inspect the invoice
            // identifier, so inspecting code also marks the part as filled in.
            get
            {
                this.IDFacturaInstantiated = true;
                return this._iDFacturaEmitidaField.Instance;
            }

            // Only a null assignment resets the flag; a non-null value leaves it unchanged until
            // the next read.
            set
            {
                this._iDFacturaEmitidaField.Instance = value;
                if (this._iDFacturaEmitidaField.Instance == null) { this.IDFacturaInstantiated = false; }
            }
        }

        /// <summary>
        /// Obtiene o establece DetalleBienInversionInstantiated del
        /// DetalleBienInversion de la RespuestaConsultaBienInversion
        /// </summary>
        public bool DetalleBienInversionInstantiated { get; set; }

        /// <summary>
        /// Obtiene o establece la propiedad DetalleBienInversion de la RespuestaConsultaBienInversion
        /// </summary>
        public IDetalleBienInversion DetalleBienInversion
        {
            // Same rule as the invoice identifier: a read sets the flag, and the serialized part
            // depends on it.
            get
            {
                this.DetalleBienInversionInstantiated = true;
                return this._datosBienInversionField.Instance;
            }

            // Setting null is the only way through this property to mark the part as empty again.
            set
            {
                this._datosBienInversionField.Instance = value;
                if (this._datosBienInversionField.Instance == null) { this.DetalleBienInversionInstantiated = false; }
            }
        }

        /// <summary>
        /// Obtiene o establece DatosPresentacionInstantiated del
        /// DatosPresentacion de la RespuestaConsultaBienInversion
        /// </summary>
        public bool DatosPresentacionInstantiated { get; set; }

        /// <summary>
        /// Obtiene o establece la propiedad DatosPresentacion de la RespuestaConsultaBienInversion
        /// </summary>
        public IDatosPresentacion DatosPresentacion
        {
            // A read marks the submission data as filled in, whether or not any of its fields are
            // then set.
            get
            {
                this.DatosPresentacionInstantiated = true;
                return this._datosPresentacionField.Instance;
            }

            // A null value clears the flag; any other value leaves it to be set by the next read.
            set
            {
                this._datosPresentacionField.Instance = value;
                if (this._datosPresentacionField.Instance == null) { this.DatosPresentacionInstantiated = false; }
            }
        }

        /// <summary>
        /// Obtiene o establece EstadoFacturaInstantiated del
        /// EstadoFactura de la RespuestaConsultaBienInversion
        /// </summary>
        public bool EstadoFacturaInstantiated { get; set; }

        /// <summary>
        /// Obtiene o establece la propiedad EstadoFactura de la RespuestaConsultaBienInversion
        /// </summary>
        public IEstadoFactura EstadoFactura
        {
            // A read marks the invoice status as filled in.
            get
            {
                this.EstadoFacturaInstantiated = true;
                return this._estadoFacturaField.Instance;
            }

            // Assigning null resets the flag; a non-null value leaves it unchanged.
            set
            {
                this._estadoFacturaField.Instance = value;
                if (this._estadoFacturaField.Instance == null) { this.EstadoFacturaInstantiated = false; }
            }
        }
    }
}
