using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesCanarias
{
    public class CanariasWebReferenceTests
    {
        [Fact]
        public void PagingKey_IsWrittenInTheIgicSchemaNamespace_WithoutUnsetElements()
        {
            var clave = new ClavePaginacionClienteType { NumSerieFacturaEmisor = "F-2024/0001", FechaExpedicionFacturaEmisor = "01-02-2024" };

            var writer = new StringWriter();
            new XmlSerializer(typeof(ClavePaginacionClienteType)).Serialize(writer, clave);
            XElement root = XElement.Parse(writer.ToString());

            XNamespace ns = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd";
            Assert.Equal("F-2024/0001", (string)root.Element(ns + "NumSerieFacturaEmisor"));
            Assert.Equal("01-02-2024", (string)root.Element(ns + "FechaExpedicionFacturaEmisor"));
            Assert.Null(root.Element(ns + "Cliente"));
        }
    }
}
