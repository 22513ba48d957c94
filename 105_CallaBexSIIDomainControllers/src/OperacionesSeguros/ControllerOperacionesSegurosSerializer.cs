/*
 * Serializes insurance-operation Alta, Baja and Consulta requests to XML strings. Each method
 * passes the request and path to SerializeToXml, inherited from ControllerSerializer, which works
 * through the IXmlSerializerServices given to the base constructor. The methods differ only in
 * request type, so the output format and the use of the path are fixed in the base class.
 */
namespace CallaBex.SII.Domain.Controllers.OperacionesSeguros {
    using Interfaces.Controllers;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
    using Interfaces.Services;
    using Services.Controllers;

    public class ControllerOperacionesSegurosSerializer : ControllerSerializer, IControllerOperacionesSegurosSerializer {
        /// <summary>
        /// Only forwards the XML service to the base class.
        /// </summary>
        public ControllerOperacionesSegurosSerializer(IXmlSerializerServices xmlSerializer) : base(xmlSerializer) { }

        public string Alta(IAltaOperacionesSeguros altaOperacionesSeguros, string path) {
            return SerializeToXml(altaOperacionesSeguros, path);
        }

        public string Baja(IBajaOperacionesSeguros bajaOperacionesSeguros, string path) {
            return SerializeToXml(bajaOperacionesSeguros, path);
        }

        public string Consulta(IConsultaOperacionesSeguros consulta, string path) {
            return SerializeToXml(consulta, path);
        }
    }
}
