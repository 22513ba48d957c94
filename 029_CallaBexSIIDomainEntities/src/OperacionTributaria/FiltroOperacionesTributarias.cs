namespace CallaBex.SII.Domain.Entities.OperacionTributaria
{
    using System.Xml.Serialization;
    using COM;
    using Factura;
    using Interfaces.Entities;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
    using Interfaces.Enum;

    /// <summary>
    /// Clase que implementa la interface
    /// </summary>
    public class FiltroOperacionesTributarias : IFiltroCobrosMetalicos, IFiltroAgenciasViajes
    {
        /// <summary>
        /// campo de factura modificada
        /// </summary>
        private FacturaModificadaType _facturaModificadaField;
        /// <summary>
        /// campo de control de factura modificada
        /// </summary>
        private bool _facturaModificadaFieldSpecified;

        /// <summary>
        /// Contenedor de ClavePaginacion
        /// </summary>
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _clavePaginacionField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        /// <summary>
        /// Contenedor de objeto
        /// </summary>
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _contraparteField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        /// <summary>
        /// Contenedor de objeto
        /// </summary>
        private readonly ObjectContainer<IRangoFechaPresentacionType, RangoFechaPresentacionType> _fechaPresentacionField = new ObjectContainer<IRangoFechaPresentacionType, RangoFechaPresentacionType>();
        /// <summary>
        /// Contenedor de objeto
        /// </summary>
        private readonly ObjectContainer<IPeriodoImpositivo, PeriodoImpositivo> _periodoImpositivoField = new ObjectContainer<IPeriodoImpositivo, PeriodoImpositivo>();

        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool PeriodoImpositivoInstantiated { get; set; }

        /// <summary>
        /// Perióodo Impositivo
        /// </summary>
        public IPeriodoImpositivo PeriodoImpositivo
        {
            // Reading PeriodoImpositivo sets its flag to true. A filter that only inspects the
            // period still marks it as used.
            get { PeriodoImpositivoInstantiated = true; return this._periodoImpositivoField.Instance; }
            // A non-null assignment does not raise the flag. The getter does that.
            set
            {
                this._periodoImpositivoField.Instance = value;
                // The flag is cleared only when the stored instance is null.
                if (this._periodoImpositivoField.Instance == null) PeriodoImpositivoInstantiated = false;
            }
        }

        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool ContraparteInstantiated { get; set; }

        /// <summary>
        /// Contraparte
        /// </summary>
        public IPersonaFisicaJuridica Contraparte
        {
            // Any read of Contraparte sets ContraparteInstantiated to true.
            get { ContraparteInstantiated = true; return this._contraparteField.Instance; }
            // A null assignment clears the flag. Other values leave it unchanged.
            set
            {
                this._contraparteField.Instance = value;
                // The check is made on the container's value after storing.
                if (this._contraparteField.Instance == null) ContraparteInstantiated = false;
            }
        }

        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool FechaPresentacionInstantiated { get; set; }

        /// <summary>
        /// Rango de fechas de presentación
        /// </summary>
        public IRangoFechaPresentacionType FechaPresentacion
        {
            // Reading FechaPresentacion marks the date range as instantiated, even for a read-only
            // check.
            get { FechaPresentacionInstantiated = true; return this._fechaPresentacionField.Instance; }
            // Only a null value affects the flag here.
            set
            {
                this._fechaPresentacionField.Instance = value;
                // The flag is reset to false when the container holds null after assignment.
                if (this._fechaPresentacionField.Instance == null) FechaPresentacionInstantiated = false;
            }
        }

        /// <summary>
        /// getter setter de modificada
        /// </summary>
        public FacturaModificadaType FacturaModificada
        {
            // FacturaModificada is an enum field, so it always holds a value. Whether it is
            // written as XML depends on FacturaModificadaSpecified, not on this getter.
            get { return _facturaModificadaField; }
            // Setting the value does not set FacturaModificadaSpecified. Callers must set both, or
            // XmlSerializer leaves the element out.
            set { _facturaModificadaField = value; }
        }
        /// <summary>
        /// control de modificada
        /// </summary>
        [XmlIgnore]
        public bool FacturaModificadaSpecified
        {
            // XmlSerializer reads this "Specified" companion to decide whether to emit
            // FacturaModificada. XmlIgnore keeps the flag itself out of the XML.
            get { return _facturaModificadaFieldSpecified; }
            // When deserializing, XmlSerializer sets this to true if the element was present.
            set { _facturaModificadaFieldSpecified = value; }
        }

        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool ClavePaginacionInstantiated { get; set; }

        /// <summary>
        /// Clave de paginación
        /// </summary>
        public IPersonaFisicaJuridica ClavePaginacion
        {
            // Reading ClavePaginacion sets ClavePaginacionInstantiated to true, even when the
            // caller only wants to check it.
            get { ClavePaginacionInstantiated = true; return this._clavePaginacionField.Instance; }
            // A non-null assignment leaves the flag alone. A null assignment clears it.
            set
            {
                this._clavePaginacionField.Instance = value;
                // The flag is tested against the stored instance after the assignment.
                if (this._clavePaginacionField.Instance == null) ClavePaginacionInstantiated = false;
            }
        }
    }
}
