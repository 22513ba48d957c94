/*
 * Builds a query for intra-community operations by adding a filter object to the inherited query
 * fields. The filter lives in an object container, and reading it flags it as instantiated.
 */
namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Consulta
{
    using Entities.Consulta;

    using Interfaces.Entities.Intracomunitarias.Consulta;
    using COM;

    public class ConsultaIntracomunitarias : ConsultaInformacion, IConsultaIntracomunitarias
    {
        private readonly ObjectContainer<IFiltroIntracomunitarias, FiltroIntracomunitarias> _filtroConsultaField = new ObjectContainer<IFiltroIntracomunitarias, FiltroIntracomunitarias>();

        public bool FiltroFacturasInstantiated { get; set; }
        /// <summary>
        /// With no XmlElement attribute, XmlSerializer uses the property name FiltroFacturas as the
        /// element name.
        /// </summary>
        public IFiltroIntracomunitarias FiltroFacturas
        {
            get {
                FiltroFacturasInstantiated = true;
                return this._filtroConsultaField.Instance;
            }
            set
            {
                this._filtroConsultaField.Instance = value;
                // Clears the flag only when the container holds null afterwards; non-null values
                // keep the current flag.
                if (this._filtroConsultaField.Instance == null) FiltroFacturasInstantiated = false;
            }
        }
    }
}
