/*
 * Turns intra-community Alta, Baja and Consulta requests into XML strings. Each method hands the
 * request and the caller's path to SerializeToXml, inherited from ControllerSerializer, which uses
 * the IXmlSerializerServices passed to the base constructor. The string comes back unchanged, and
 * only the accepted request type differs between the methods.
 */
namespace CallaBex.SII.Domain.Controllers.Intracomunitarias {
    using Interfaces.Controllers;
    using Interfaces.Entities.Intracomunitarias.Alta;
    using Interfaces.Entities.Intracomunitarias.Baja;
    using Interfaces.Entities.Intracomunitarias.Consulta;
    using Interfaces.Services;
    using Services.Controllers;

    public class ControllerIntracomunitariasSerializer : ControllerSerializer, IControllerIntracomunitariasSerializer {
        /// <summary>
        /// The XML service is handed to the base class; no field is kept here.
        /// </summary>
        public ControllerIntracomunitariasSerializer(IXmlSerializerServices xmlSerializer) : base(xmlSerializer) { }
        public string Alta(IAltaIntracomunitarias altaIntracomunitarias, string path) {
            return SerializeToXml(altaIntracomunitarias, path);
        }

        public string Baja(IBajaIntracomunitarias bajaIntracomunitarias, string path) {
            return SerializeToXml(bajaIntracomunitarias, path);
        }

        public string Consulta(IConsultaIntracomunitarias consultaFacturas, string path) {
            return SerializeToXml(consultaFacturas, path);
        }
    }
}
