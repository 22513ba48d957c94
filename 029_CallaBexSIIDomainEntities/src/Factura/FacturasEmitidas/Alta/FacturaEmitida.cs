/*
 * Extends the shared Factura type with a FacturaEmitidaDetalle child kept in an ObjectContainer
 * behind IFacturaEmitidaDetalle. It is the element type that FacturaEmitidaList stores.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using _Interface = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using _Domain = CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta;
using _Factura = CallaBex.SII.Interfaces.Entities.Factura;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta
{
    public class FacturaEmitida : Factura, _Interface.IFacturaEmitida
    {
        public bool FacturaEmitidaDetalleInstantiated { get; set; }

        public _Factura.FacturasEmitidas.IFacturaEmitidaDetalle FacturaEmitidaDetalle
        {
            // Any read sets FacturaEmitidaDetalleInstantiated, including a read that returns null.
            get { FacturaEmitidaDetalleInstantiated = true; return _facturaEmitidaDetalleField.Instance; }
            // Assigning a non-null detail does not raise the flag; only a later read does.
            set { _facturaEmitidaDetalleField.Instance = value; if (_facturaEmitidaDetalleField.Instance == null) FacturaEmitidaDetalleInstantiated = false; }
        }

        private readonly ObjectContainer<_Factura.FacturasEmitidas.IFacturaEmitidaDetalle, FacturaEmitidaDetalle> _facturaEmitidaDetalleField = new ObjectContainer<_Factura.FacturasEmitidas.IFacturaEmitidaDetalle, FacturaEmitidaDetalle>();
    }
}
