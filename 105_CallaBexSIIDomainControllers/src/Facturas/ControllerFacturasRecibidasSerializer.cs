/*
 * Turns received-invoice Alta, Baja and Consulta requests into XML strings. Each method hands the
 * request and the caller's path to SerializeToXml, inherited from ControllerSerializer, which
 * works through the IXmlSerializerServices passed to the base. The methods differ only in the
 * request type they accept.
 */
namespace CallaBex.SII.Domain.Controllers.Facturas {
    using Interfaces.Controllers;
    using Interfaces.Entities.Factura;
    using Interfaces.Entities.Factura.FacturasRecibidas.Alta;
    using Interfaces.Entities.Factura.FacturasRecibidas.Baja;
    using Interfaces.Services;
    using Services.Controllers;

    public class ControllerFacturasRecibidasSerializer : ControllerSerializer, IControllerFacturasRecibidasSerializer {
        /// <summary>
        /// The XML service is forwarded to the base class and not kept here.
        /// </summary>
        public ControllerFacturasRecibidasSerializer(IXmlSerializerServices xmlSerializer) : base(xmlSerializer) { }

        public string Alta(IAltaFacturasRecibidas altaFacturasRecibidas, string path) {
            return SerializeToXml(altaFacturasRecibidas, path);
        }

        public string Baja(IBajaFacturasRecibidas bajaFacturasRecibidas, string path) {
            return SerializeToXml(bajaFacturasRecibidas, path);
        }

        public string Consulta(IConsultaFacturasRecibidas consultaFacturas, string path) {
            return SerializeToXml(consultaFacturas, path);
        }
    }
}
