/*
 * Adds an IDFactura slot to the RegistroFiltroSii filter, so one object carries the inherited
 * period, date range and modified-invoice values plus an invoice identifier.
 */
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities
{
    public class RegistroFiltroFacturasSii : RegistroFiltroSii
    {

        private readonly ObjectContainer<Interfaces.Entities.Factura.IIDFactura,Domain.Entities.Factura.IDFactura> _iDFactura = new ObjectContainer<Interfaces.Entities.Factura.IIDFactura, Domain.Entities.Factura.IDFactura>();
                
        public bool IDFacturaInstantiated { get; set; }

        public Interfaces.Entities.Factura.IIDFactura IDFactura
        {
            get
            {
                // Every read raises the flag, even one that only inspects the value; assigning a
                // non-null value does not, so the flag follows reads rather than assignments.
                IDFacturaInstantiated = true;
                return _iDFactura.Instance;
            }
            set
            {
                _iDFactura.Instance = value;
                if (_iDFactura.Instance == null)
                    IDFacturaInstantiated = false;
            }
        }
    }
}
