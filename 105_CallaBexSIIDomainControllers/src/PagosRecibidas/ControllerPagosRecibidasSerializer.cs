/*
 * Serializes received-payment Alta and Consulta requests to XML. Each method passes the request
 * and the caller's path to the inherited SerializeToXml and returns that string unchanged. There
 * is no Baja method.
 */
namespace CallaBex.SII.Domain.Controllers.PagosRecibidas {
    using Interfaces.Controllers;
    using Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
    using Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
    using Interfaces.Services;
    using Services.Controllers;

    public class ControllerPagosRecibidasSerializer : ControllerSerializer, IControllerPagosRecibidasSerializer {

        /// <summary>
        /// Forwards the XML service to ControllerSerializer; no field is kept.
        /// </summary>
        public ControllerPagosRecibidasSerializer(IXmlSerializerServices xmlSerializer) : base(xmlSerializer) { }

        public string Alta(IPagosRecibidas altaPagosRecibidas, string path) {
            return SerializeToXml(altaPagosRecibidas, path);
        }

        public string Consulta(IConsultaPagosRecibidas consultaCobros, string path) {
            return SerializeToXml(consultaCobros, path);
        }
    }
}
