namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta
{
    using System.Xml.Serialization;
    using Interfaces.Enum;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;

    /// <summary>
    /// Filtro de consulta de operaciones de seguros.
    /// </summary>
    public class FiltroOperacionesSeguros : FiltroOperacionesTributarias, IFiltroOperacionesSeguros
    {
        /// <summary>
        /// campo de clave de operación
        /// </summary>
        private ClaveOperacionType _claveOperacionField;
        /// <summary>
        /// campo de control de clave de operación
        /// </summary>
        private bool _claveOperacionFieldSpecified;

        /// <summary>
        /// Clave de operación
        /// </summary>
        public ClaveOperacionType ClaveOperacion
        {
            // ClaveOperacion is an enum and always has a value. It is written only when
            // ClaveOperacionSpecified is true.
            get { return _claveOperacionField; }
            // Setting the value does not set ClaveOperacionSpecified. Set the flag as well, or
            // XmlSerializer leaves the element out.
            set { _claveOperacionField = value; }
        }
        /// <summary>
        /// control de clave de operación
        /// </summary>
        [XmlIgnore]
        public bool ClaveOperacionSpecified
        {
            // XmlSerializer uses this "Specified" companion to decide whether to emit
            // ClaveOperacion. XmlIgnore keeps the flag itself out of the XML.
            get { return _claveOperacionFieldSpecified; }
            // When deserializing, XmlSerializer sets this to true if ClaveOperacion was present.
            set { _claveOperacionFieldSpecified = value; }
        }
    }
}
