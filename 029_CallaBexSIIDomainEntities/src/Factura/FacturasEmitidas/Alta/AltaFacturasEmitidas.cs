/*
 * Message deriving from SuministroInformacion that adds the FacturasEmitidas list, held as a
 * FacturaEmitidaList in an ObjectContainer behind IFacturaEmitidaList.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using _Factura = CallaBex.SII.Interfaces.Entities.Factura;
using _Suministro = CallaBex.SII.Domain.Entities.Suministro;
using _Domain = CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta;
using _Interface = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta
{
    public class AltaFacturasEmitidas
        : _Suministro.SuministroInformacion, _Interface.IAltaFacturasEmitidas
    {
        public bool FacturasEmitidasInstantiated { get; set; }

        /// <summary>
        /// XmlSerializer writes and reads this member under the element name FacturasEmitidas.
        /// </summary>
        [XmlElement("FacturasEmitidas")]
        public _Interface.IFacturaEmitidaList FacturasEmitidas
        {
            // Reading the list, even just to check it, sets FacturasEmitidasInstantiated to true.
            get { FacturasEmitidasInstantiated = true; return _facturaEmitidaList.Instance; }
            // A non-null assignment leaves the flag unchanged; only a set that leaves the
            // container null lowers it.
            set { _facturaEmitidaList.Instance = value; if (_facturaEmitidaList.Instance == null) FacturasEmitidasInstantiated = false; }
        }

        private readonly ObjectContainer<_Interface.IFacturaEmitidaList, FacturaEmitidaList> _facturaEmitidaList = new ObjectContainer<_Interface.IFacturaEmitidaList, FacturaEmitidaList>();
    }
}
