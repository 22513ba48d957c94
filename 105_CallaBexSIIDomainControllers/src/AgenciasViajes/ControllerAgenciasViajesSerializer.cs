/*
 * Turns each travel-agency request into an XML string. Each method hands the request and the
 * caller's path to SerializeToXml, which is inherited from ControllerSerializer and uses the
 * IXmlSerializerServices given to the base constructor. The three methods differ only in the
 * request type they accept, so the output format and the handling of the path are decided in the
 * base class.
 */
namespace CallaBex.SII.Domain.Controllers.AgenciasViajes {
    using Interfaces.Controllers;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
    using Interfaces.Services;
    using Services.Controllers;

    public class ControllerAgenciasViajesSerializer : ControllerSerializer, IControllerAgenciasViajesSerializer {
        /// <summary>
        /// The serializer service is only forwarded to the base class; this class keeps no field of
        /// its own.
        /// </summary>
        public ControllerAgenciasViajesSerializer(IXmlSerializerServices xmlSerializer) : base(xmlSerializer) { }

        public string Alta(IAltaAgenciasViajes altaAgenciasViajes, string path) {
            return SerializeToXml(altaAgenciasViajes, path);
        }

        public string Baja(IBajaAgenciasViajes bajaAgenciasViajes, string path) {
            return SerializeToXml(bajaAgenciasViajes, path);
        }

        public string Consulta(IConsultaAgenciasViajes consulta, string path) {
            return SerializeToXml(consulta, path);
        }
    }
}
