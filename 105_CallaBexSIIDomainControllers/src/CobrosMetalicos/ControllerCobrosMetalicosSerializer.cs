/*
 * Turns cobros metalicos Alta, Baja and Consulta requests into XML strings. Each method hands the
 * request and the path to SerializeToXml, inherited from ControllerSerializer, which works through
 * the IXmlSerializerServices given to the base constructor. Only the accepted request type differs
 * between the methods.
 */
namespace CallaBex.SII.Domain.Controllers.CobrosMetalicos {
    using Interfaces.Controllers;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
    using Interfaces.Services;
    using Services.Controllers;

    public class ControllerCobrosMetalicosSerializer : ControllerSerializer, IControllerCobrosMetalicosSerializer {
        /// <summary>
        /// The XML service goes straight to the base class; nothing is stored here.
        /// </summary>
        public ControllerCobrosMetalicosSerializer(IXmlSerializerServices xmlSerializer) : base(xmlSerializer) { }

        public string Alta(IAltaCobrosMetalicos altaCobrosMetalicoses, string path) {
            return SerializeToXml(altaCobrosMetalicoses, path);
        }

        public string Baja(IBajaCobrosMetalicos bajaCobrosMetalicoses, string path) {
            return SerializeToXml(bajaCobrosMetalicoses, path);
        }

        public string Consulta(IConsultaCobrosMetalicos consultaFacturas, string path) {
            return SerializeToXml(consultaFacturas, path);
        }
    }
}
