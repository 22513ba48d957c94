/*
 * Keeps an IFiltroFacturasRecibidas filter on top of the query data inherited from
 * ConsultaInformacion. The filter is stored in an ObjectContainer. FiltroFacturasInstantiated
 * turns true on every read of FiltroFacturas and false when an assignment leaves the container
 * null.
 */
using CallaBex.SII.Domain.Entities.Consulta;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Consulta;
using CallaBex.SII.Interfaces.Entities.Factura;

namespace CallaBex.SII.Domain.Entities.Factura
{
    /// <summary>
	/// Wrapper class for  the XML Schema Complex Type LRConsFacturasRecibidas
    /// Corresponds to the LRConsFacturasRecibidas XML Schema complex type.
    /// </summary>

    public class ConsultaFacturasRecibidas : ConsultaInformacion, IConsultaFacturasRecibidas
    {
        #region IFiltroFacturasRecibidas FiltroFacturas Element

        #region Container Instantiation
        private readonly ObjectContainer<IFiltroFacturasRecibidas, FiltroFacturasRecibidas> _filtroConsultaField = new ObjectContainer<IFiltroFacturasRecibidas, FiltroFacturasRecibidas>();
        /// <summary>
        /// Public and writable, so callers can also force it directly; the property below sets it
        /// true only on a read and false only on a null assignment.
        /// </summary>
        public bool FiltroFacturasInstantiated { get; set; }

        public IFiltroFacturasRecibidas FiltroFacturas
        {
            get
            {
                FiltroFacturasInstantiated = true;
                return _filtroConsultaField.Instance;
            }
            set
            {
                _filtroConsultaField.Instance = value;
                if (_filtroConsultaField.Instance == null)
                    FiltroFacturasInstantiated = false;
            }
        }
        #endregion
        #endregion
     }
} 
