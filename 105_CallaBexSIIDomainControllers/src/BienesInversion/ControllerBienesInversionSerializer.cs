/*
 * Serializes investment-goods Alta, Baja and Consulta requests to XML strings. Each method hands
 * the request and path to the inherited SerializeToXml of ControllerSerializer, which uses the
 * IXmlSerializerServices passed to the base constructor. No method reads the path itself.
 */
namespace CallaBex.SII.Domain.Controllers.BienesInversion {
    using Interfaces.Controllers;
    using Interfaces.Entities.BienesInversion.Alta;
    using Interfaces.Entities.BienesInversion.Baja;
    using Interfaces.Entities.BienesInversion.Consulta;
    using Interfaces.Services;
    using Services.Controllers;

    public class ControllerBienesInversionSerializer : ControllerSerializer, IControllerBienesInversionSerializer {
        /// <summary>
        /// Only forwards the serializer service to the base; this class stores nothing.
        /// </summary>
        public ControllerBienesInversionSerializer(IXmlSerializerServices xmlSerializer) : base(xmlSerializer) { }
        public string Alta(IAltaBienesInversion altaBienesInversion, string path) {
            return SerializeToXml(altaBienesInversion, path);
        }

        public string Baja(IBajaBienesInversion bajaBienesInversion, string path) {
            return SerializeToXml(bajaBienesInversion, path);
        }

        public string Consulta(IConsultaBienesInversion consultaFacturas, string path) {
            return SerializeToXml(consultaFacturas, path);
        }
    }
}
