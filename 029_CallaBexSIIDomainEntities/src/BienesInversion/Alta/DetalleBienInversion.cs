namespace CallaBex.SII.Domain.Entities.BienesInversion.Alta
{
    using CallaBex.SII.Domain.Entities.COM;
    using CallaBex.SII.Interfaces.Entities;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;

    /// <summary>
    /// Details of one capital good. The plain text fields carry no flag, and only the successor
    /// entity tracks whether it was touched.
    /// </summary>
    public class DetalleBienInversion : IDetalleBienInversion
    {
        #region Private members

        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _entidadSucedidaField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        #endregion

        #region Propiedades
        /// <summary>
        /// Dates and amounts are kept as strings and passed through as given, with no parsing,
        /// format check or range check here.
        /// </summary>
        private string _fechaInicioUtilizacionField;

        private string _identificacionBienField;

        private string _identificacionEntregaField;

        /// <summary>
        /// This is held as text, so no numeric range is enforced on it here.
        /// </summary>
        private string _prorrataAnualDefinitivaField;

        /// <summary>
        /// Held as text with no numeric check; the value is stored exactly as assigned.
        /// </summary>
        private string _regularizacionAnualDeduccionField;

        /// <summary>
        /// Held as text with no numeric check; the value is stored exactly as assigned.
        /// </summary>
        private string _regularizacionDeduccionEfectuadaField;

        private string _refExternaField;

        private string _numRegistroAcuerdoFacturacionField;

        /// <summary>
        /// Obtiene o establece la propiedad IdentificacionBien de la DetalleBienInversion
        /// </summary>
        public string IdentificacionBien
        {
            // Plain fields have no flag, so reading them never changes what is marked as filled
            // in.
            get
            {
                return this._identificacionBienField;
            }
            set
            {
                this._identificacionBienField = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la propiedad FechaInicioUtilizacion de la DetalleBienInversion
        /// </summary>
        public string FechaInicioUtilizacion
        {
            get
            {
                return this._fechaInicioUtilizacionField;
            }
            set
            {
                this._fechaInicioUtilizacionField = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la propiedad ProrrataAnualDefinitiva de la DetalleBienInversion
        /// </summary>
        public string ProrrataAnualDefinitiva
        {
            get
            {
                return this._prorrataAnualDefinitivaField;
            }
            set
            {
                this._prorrataAnualDefinitivaField = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la propiedad RegularizacionAnualDeduccion de la DetalleBienInversion
        /// </summary>
        public string RegularizacionAnualDeduccion
        {
            get
            {
                return this._regularizacionAnualDeduccionField;
            }
            set
            {
                this._regularizacionAnualDeduccionField = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la propiedad IdentificacionEntrega de la DetalleBienInversion
        /// </summary>
        public string IdentificacionEntrega
        {
            get
            {
                return this._identificacionEntregaField;
            }
            set
            {
                this._identificacionEntregaField = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la propiedad RegularizacionDeduccionEfectuada de la DetalleBienInversion
        /// </summary>
        public string RegularizacionDeduccionEfectuada
        {
            get
            {
                return this._regularizacionDeduccionEfectuadaField;
            }
            set
            {
                this._regularizacionDeduccionEfectuadaField = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la propiedad RefExterna de la DetalleBienInversion
        /// </summary>
        public string RefExterna
        {
            get
            {
                return this._refExternaField;
            }
            set
            {
                this._refExternaField = value;
            }
        }

        /// <summary>
        /// Obtiene o establece EntidadSucedidaInstantiated del
        /// EntidadSucedida de la DetalleBienInversion
        /// </summary>
        public bool EntidadSucedidaInstantiated { get; set; }

        /// <summary>
        /// Obtiene o establece la propiedad EntidadSucedida de la DetalleBienInversion
        /// </summary>
        public IPersonaFisicaJuridica EntidadSucedida
        {
            // Unlike the string fields, a read here sets the flag, so inspecting the successor
            // entity marks it as filled in.
            get
            {
                this.EntidadSucedidaInstantiated = true;
                return this._entidadSucedidaField.Instance;
            }

            // A null value clears the flag; a non-null value leaves it unchanged until the next
            // read.
            set
            {
                this._entidadSucedidaField.Instance = value;
                if (this._entidadSucedidaField.Instance == null) { this.EntidadSucedidaInstantiated = false; }
            }
        }

        /// <summary>
        /// Obtiene o establece la propiedad NumRegistroAcuerdoFacturacion de la DetalleBienInversion
        /// </summary>
        public string NumRegistroAcuerdoFacturacion
        {
            get
            {
                return this._numRegistroAcuerdoFacturacionField;
            }
            set
            {
                this._numRegistroAcuerdoFacturacionField = value;
            }
        }
        #endregion Propiedades
    }
}
