namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta
{
    using COM;
    using Domain.Entities.Consulta;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;

    /// <summary>
    /// Consulta de operaciones de seguros.
    /// </summary>
    public class ConsultaOperacionesSeguros : ConsultaInformacion, IConsultaOperacionesSeguros
    {
        /// <summary>
        /// Contenedor del filtro de consulta.
        /// </summary>
        private readonly ObjectContainer<IFiltroOperacionesSeguros, FiltroOperacionesSeguros> _filtroConsultaField = new ObjectContainer<IFiltroOperacionesSeguros, FiltroOperacionesSeguros>();

        /// <summary>
        /// propiedad de control de instanciación
        /// </summary>
        public bool FiltroConsultaInstantiated { get; set; }

        /// <summary>
        /// Filtro de consulta
        /// </summary>
        public IFiltroOperacionesSeguros FiltroConsulta
        {
            // Reading FiltroConsulta sets FiltroConsultaInstantiated to true, even if the filter
            // is only being inspected.
            get { FiltroConsultaInstantiated = true; return this._filtroConsultaField.Instance; }
            // Only a null assignment changes the flag, setting it to false.
            set
            {
                _filtroConsultaField.Instance = value;
                // The flag is tested on the container's value after storing.
                if (this._filtroConsultaField.Instance == null) FiltroConsultaInstantiated = false;
            }
        }
    }
}
