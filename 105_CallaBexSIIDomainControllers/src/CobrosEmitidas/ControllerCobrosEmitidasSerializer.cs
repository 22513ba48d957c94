/*
 * Serializes cobros emitidas Alta and Consulta requests to XML. Each method passes the request and
 * the caller's path to the inherited SerializeToXml and returns that string unchanged. There is no
 * Baja method.
 */
namespace CallaBex.SII.Domain.Controllers.CobrosEmitidas {
    using Interfaces.Controllers;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
    using Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
    using Interfaces.Services;
    using Services.Controllers;

    public class ControllerCobrosEmitidasSerializer : ControllerSerializer, IControllerCobrosEmitidasSerializer {
        /// <summary>
        /// Forwards the XML service to ControllerSerializer; no field is kept here.
        /// </summary>
        public ControllerCobrosEmitidasSerializer(IXmlSerializerServices xmlSerializer) : base(xmlSerializer) { }

        public string Alta(ICobrosEmitidas altaCobrosEmitidas, string path) {
            return SerializeToXml(altaCobrosEmitidas, path);
        }

        public string Consulta(IConsultaCobrosEmitidas consultaCobros, string path) {
            return SerializeToXml(consultaCobros, path);
        }
    }
}
