/*
 * Adds an IFiltroInmueblesAdicionales filter to the query data inherited from ConsultaInformacion.
 * The filter is held in an ObjectContainer. Reading the property sets
 * FiltroInmueblesAdicionalesInstantiated, and an assignment that leaves the container null clears
 * it.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta;
using CallaBex.SII.Domain.Entities.Consulta;

namespace CallaBex.SII.Domain.Entities.InmueblesAdicionales.Consulta
{
    public class ConsultaInmueblesAdicionales : ConsultaInformacion, IConsultaInmueblesAdicionales
    {
        #region IFiltroInmueblesAdicionales FiltroInmueblesAdicionales Element

        #region Container Instantiation
        private readonly ObjectContainer<IFiltroInmueblesAdicionales, FiltroInmueblesAdicionales> _filtroConsultaField = new ObjectContainer<IFiltroInmueblesAdicionales, FiltroInmueblesAdicionales>();
        public bool FiltroInmueblesAdicionalesInstantiated { get; set; }

        public IFiltroInmueblesAdicionales FiltroInmueblesAdicionales
        {
            get
            {
                FiltroInmueblesAdicionalesInstantiated = true;
                return _filtroConsultaField.Instance;
            }
            set
            {
                // A non-null filter leaves the flag unchanged; it becomes true only on the next
                // read.
                _filtroConsultaField.Instance = value;
                if (_filtroConsultaField.Instance == null)
                    FiltroInmueblesAdicionalesInstantiated = false;
            }
        }
        #endregion
        #endregion
    }
}
