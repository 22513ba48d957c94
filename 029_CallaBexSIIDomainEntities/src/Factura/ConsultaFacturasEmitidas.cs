/*
 * Keeps a filter for a ConsultaFacturasEmitidas query on top of the shared query data it inherits
 * from ConsultaInformacion. The filter sits in an ObjectContainer. A public flag tracks its use:
 * reading FiltroFacturas sets the flag, and an assignment that leaves the container reporting null
 * clears it.
 */
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Consulta;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Consulta;

namespace CallaBex.SII.Domain.Entities.Factura
{
    /// <summary>
    /// Wrapper class for XML schema type ConsultaFacturasEmitidas.
    /// </summary>

    public class ConsultaFacturasEmitidas : ConsultaInformacion, IConsultaFacturasEmitidas
    {
        #region IFiltroFacturasEmitidas FiltroFacturas Element

        #region Container Instantiation
        private readonly ObjectContainer<IFiltroFacturasEmitidas, FiltroFacturasEmitidas> _filtroConsultaField = new ObjectContainer<IFiltroFacturasEmitidas, FiltroFacturasEmitidas>();
        public bool FiltroFacturasInstantiated { get; set; }

        public IFiltroFacturasEmitidas FiltroFacturas
        {
            get
            {
                FiltroFacturasInstantiated = true;
                return _filtroConsultaField.Instance;
            }
            set
            {
                // A non-null value leaves the flag as it was, so on a fresh object the flag stays
                // false until the property is read.
                _filtroConsultaField.Instance = value;
                if (_filtroConsultaField.Instance == null)
                    FiltroFacturasInstantiated = false;
            }
        }
        #endregion
        #endregion
    }
}
