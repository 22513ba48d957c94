namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta
{
    using COM;
    using Interfaces.Entities;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
    using Interfaces.Enum;

    /// <summary>
    /// Datos de una operación de seguros.
    /// </summary>
    public class DatosOperacionSeguro : IDatosOperacionSeguro
    {
        /// <summary>
        /// campo de clave de operación
        /// </summary>
        private ClaveOperacionType _claveOperacionField;
        /// <summary>
        /// ImporteTotal is held as a string. No numeric parsing or range check happens in this
        /// class.
        /// </summary>
        private string _importeTotalField;

        /// <summary>
        /// Contenedor de contraparte
        /// </summary>
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _contraparteField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        /// <summary>
        /// Contenedor de entidad sucedida
        /// </summary>
        private readonly ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica> _entidadSucedidaField = new ObjectContainer<IPersonaFisicaJuridica, PersonaFisicaJuridica>();

        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool ContraparteInstantiated { get; set; }

        /// <summary>
        /// Contraparte
        /// </summary>
        public IPersonaFisicaJuridica Contraparte
        {
            // Reading Contraparte sets ContraparteInstantiated to true, even for a read-only
            // check.
            get { ContraparteInstantiated = true; return this._contraparteField.Instance; }
            // A non-null assignment leaves the flag unchanged.
            set
            {
                this._contraparteField.Instance = value;
                // The flag is cleared when the container holds null after assignment.
                if (this._contraparteField.Instance == null) ContraparteInstantiated = false;
            }
        }

        /// <summary>
        /// Clave de operación
        /// </summary>
        public ClaveOperacionType ClaveOperacion { get { return _claveOperacionField; } set { _claveOperacionField = value; } }

        /// <summary>
        /// Importe total
        /// </summary>
        public string ImporteTotal
        {
            // The value is returned exactly as stored, and may be null.
            get { return _importeTotalField; }
            set { _importeTotalField = value; }
        }

        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool EntidadSucedidaInstantiated { get; set; }

        /// <summary>
        /// Entidad sucedida
        /// </summary>
        public IPersonaFisicaJuridica EntidadSucedida
        {
            // Any read of EntidadSucedida marks it as instantiated.
            get { EntidadSucedidaInstantiated = true; return this._entidadSucedidaField.Instance; }
            // Only a null value changes the flag in this setter.
            set
            {
                this._entidadSucedidaField.Instance = value;
                // The flag follows the stored instance, so a null assignment always ends with it
                // false.
                if (this._entidadSucedidaField.Instance == null) EntidadSucedidaInstantiated = false;
            }
        }

    }
}
