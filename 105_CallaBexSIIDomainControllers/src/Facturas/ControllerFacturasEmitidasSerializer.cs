/*
 * Serializes issued-invoice Alta, Baja and Consulta requests to XML strings. Each method passes
 * its request and path to the inherited SerializeToXml, which uses the IXmlSerializerServices
 * handed to the base constructor. The returned string is given back as is.
 */
namespace CallaBex.SII.Domain.Controllers.Facturas {
    using Interfaces.Controllers;
    using Interfaces.Entities.Factura;
    using Interfaces.Entities.Factura.FacturasEmitidas.Alta;
    using Interfaces.Entities.Factura.FacturasEmitidas.Baja;
    using Interfaces.Services;
    using Services.Controllers;

    public class ControllerFacturasEmitidasSerializer : ControllerSerializer, IControllerFacturasEmitidasSerializer {
        /// <summary>
        /// Only forwards the XML service to ControllerSerializer; this class has no fields.
        /// </summary>
        public ControllerFacturasEmitidasSerializer(IXmlSerializerServices xmlSerializer) : base(xmlSerializer) { }

        public string Alta(IAltaFacturasEmitidas altaFacturasEmitidas, string path) {
            return SerializeToXml(altaFacturasEmitidas, path);
        }

        public string Baja(IBajaFacturasEmitidas bajaFacturasEmitidas, string path) {
            return SerializeToXml(bajaFacturasEmitidas, path);
        }

        public string Consulta(IConsultaFacturasEmitidas consultaFacturas, string path) {
            return SerializeToXml(consultaFacturas, path);
        }
    }
}
