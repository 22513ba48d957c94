/*
 * Derives from SuministroInformacion like AltaFacturasEmitidas. Instead of FacturaEmitida entries
 * with detail, it carries a RegistroBajaExpedida list of plain Factura entries held as a
 * FacturaList.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.COM;
using _Interface = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using _Factura = CallaBex.SII.Interfaces.Entities.Factura;
using _Domain = CallaBex.SII.Domain.Entities.Suministro;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Baja
{
    public class BajaFacturasEmitidas :
        _Domain.SuministroInformacion, _Interface.IBajaFacturasEmitidas
    {
        public bool RegistroBajaExpedidaInstantiated { get; set; }

        /// <summary>
        /// The element name is set explicitly to RegistroBajaExpedida for XmlSerializer.
        /// </summary>
        [XmlElement("RegistroBajaExpedida")]
        public _Factura.IFacturaList RegistroBajaExpedida
        {
            get { RegistroBajaExpedidaInstantiated = true; return _registroBajaExpedidaField.Instance; }
            set { _registroBajaExpedidaField.Instance = value; if (_registroBajaExpedidaField.Instance == null) RegistroBajaExpedidaInstantiated = false; }
        }

        private readonly ObjectContainer<_Factura.IFacturaList, FacturaList> _registroBajaExpedidaField = new ObjectContainer<_Factura.IFacturaList, FacturaList>();
    }
}
