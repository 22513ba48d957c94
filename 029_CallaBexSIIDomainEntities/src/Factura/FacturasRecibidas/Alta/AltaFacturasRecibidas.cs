/*
 * Models the Alta request for received invoices. SuministroInformacion supplies the shared
 * submission data, and this class adds the FacturasRecibidas list, stored in an ObjectContainer
 * and serialized under that element name. Reading the property sets FacturasRecibidasInstantiated,
 * and a set clears it only when the container ends up null.
 */
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.Suministro;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Alta
{
    /// <remarks/>
    public class AltaFacturasRecibidas : SuministroInformacion, IAltaFacturasRecibidas
    {
        private readonly ObjectContainer<IFacturaRecibidaList, FacturaRecibidaList> _facturasRecibidasField = new ObjectContainer<IFacturaRecibidaList, FacturaRecibidaList>();
        public bool FacturasRecibidasInstantiated { get; set; }
        [XmlElement("FacturasRecibidas")]
        public IFacturaRecibidaList FacturasRecibidas
        {
            get
            {
                FacturasRecibidasInstantiated = true;
                return _facturasRecibidasField.Instance;
            }
            set
            {
                _facturasRecibidasField.Instance = value;
                // Assigning a non-null value leaves the flag as it was.
                if (_facturasRecibidasField.Instance == null) FacturasRecibidasInstantiated = false;
            }
        }
    }
}
