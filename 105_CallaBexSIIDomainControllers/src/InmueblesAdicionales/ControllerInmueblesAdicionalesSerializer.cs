/*
 * Serializes additional-property Alta and Consulta requests to XML. Each method passes the request
 * and path to the inherited SerializeToXml, which uses the IXmlSerializerServices given to the
 * base constructor, and returns the resulting string. There is no Baja method.
 */
namespace CallaBex.SII.Domain.Controllers.InmueblesAdicionales {
    using Interfaces.Controllers;
    using Interfaces.Entities.InmueblesAdicionales.Alta;
    using Interfaces.Entities.InmueblesAdicionales.Consulta;
    using Interfaces.Services;
    using Services.Controllers;

    public class ControllerInmueblesAdicionalesSerializer : ControllerSerializer, IControllerInmueblesAdicionalesSerializer {

        /// <summary>
        /// Only forwards the XML service to ControllerSerializer.
        /// </summary>
        public ControllerInmueblesAdicionalesSerializer(IXmlSerializerServices xmlSerializer) : base(xmlSerializer) { }

        public string Alta(IAltaInmueblesAdicionales altaInmueblesAdicionales, string path) {
            return SerializeToXml(altaInmueblesAdicionales, path);
        }

        public string Consulta(IConsultaInmueblesAdicionales consultaCobros, string path) {
            return SerializeToXml(consultaCobros, path);
        }
    }
}
