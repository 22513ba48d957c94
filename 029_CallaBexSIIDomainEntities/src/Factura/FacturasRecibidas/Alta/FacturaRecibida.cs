/*
 * Represents one received invoice by adding a FacturaRecibidaDetalle part to the Factura base,
 * held in an ObjectContainer behind the IFacturaRecibidaDetalle interface. Instances are the items
 * of FacturaRecibidaList.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Alta
{
    public class FacturaRecibida : Factura, IFacturaRecibida
    {
        #region ordered members
        private readonly ObjectContainer<IFacturaRecibidaDetalle, FacturaRecibidaDetalle> _facturaRecibidaDetalleField = new ObjectContainer<IFacturaRecibidaDetalle, FacturaRecibidaDetalle>();
        #endregion

        /// <remarks/>
        public bool FacturaRecibidaDetalleInstantiated { get; set; }
        public IFacturaRecibidaDetalle FacturaRecibidaDetalle
        {
            get
            {
                // Any read, including one made while serializing, marks the detail as
                // instantiated, even when Instance returns null.
                FacturaRecibidaDetalleInstantiated = true;
                return _facturaRecibidaDetalleField.Instance;
            }
            set
            {
                _facturaRecibidaDetalleField.Instance = value;
                // The check reads the container back rather than value, so the flag follows what
                // the container holds after the assignment.
                if (_facturaRecibidaDetalleField.Instance == null) FacturaRecibidaDetalleInstantiated = false;
            }
        }
    }
}
