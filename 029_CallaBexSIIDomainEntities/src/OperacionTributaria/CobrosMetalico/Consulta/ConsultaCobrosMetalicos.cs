/*
 * Query request that adds a FiltroConsulta to ConsultaInformacion. It is typed as
 * IFiltroCobrosMetalicos but backed by the same concrete FiltroOperacionesTributarias as the other
 * filters here.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Consulta
{
    public class ConsultaCobrosMetalicos :
        ConsultaInformacion,
        IConsultaCobrosMetalicos
    {
        private readonly ObjectContainer<IFiltroCobrosMetalicos, FiltroOperacionesTributarias> _filtroConsultaField = new ObjectContainer<IFiltroCobrosMetalicos, FiltroOperacionesTributarias>();
        
        public bool FiltroConsultaInstantiated { get; set; }
        public IFiltroCobrosMetalicos FiltroConsulta
        {
            get
            {
                // A read marks the filter as instantiated before returning the container's
                // Instance.
                FiltroConsultaInstantiated = true;
                return _filtroConsultaField.Instance;
            }

            set
            {
                _filtroConsultaField.Instance = value;
                // Null clears the flag; a non-null value keeps whatever state a previous read
                // left.
                if (_filtroConsultaField.Instance == null) FiltroConsultaInstantiated = false;
            }
        }
    }
}
