using System.IO;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Utils;
using Xunit;

namespace Tests.CallaBexSIIInterfaces
{
    // The rest of the part is interfaces only; these test its two pieces of logic.
    public class CallaBexSIIInterfacesTests
    {
        public class Cabecera
        {
            public VersionSiiType IDVersionSii { get; set; }
            public TipoPeriodoType Periodo { get; set; }
            public ClaveTipoFacturaType TipoFactura { get; set; }
        }

        [Fact]
        public void EnumsGoToXmlAsTheSchemaCodesAndBack()
        {
            var serializer = new XmlSerializer(typeof(Cabecera));
            var writer = new StringWriter();
            serializer.Serialize(writer, new Cabecera { IDVersionSii = VersionSiiType.Item11, Periodo = TipoPeriodoType.Item0A, TipoFactura = ClaveTipoFacturaType.R4 });
            string xml = writer.ToString();
            Assert.Contains("<IDVersionSii>1.1</IDVersionSii>", xml);
            Assert.Contains("<Periodo>0A</Periodo>", xml);
            Assert.Contains("<TipoFactura>R4</TipoFactura>", xml);

            var back = (Cabecera)serializer.Deserialize(new StringReader(xml.Replace(">0A<", ">07<")));
            Assert.Equal(TipoPeriodoType.Item07, back.Periodo);
            Assert.Equal(VersionSiiType.Item11, back.IDVersionSii);
        }

        [Fact]
        public void StaticListSharesOneTablePerTypeAcrossInstances()
        {
            var first = new StaticList<string>();
            var second = new StaticList<string>();
            first.Add("sii-test-key", "uno");
            second.Add("sii-test-key", "dos");
            Assert.Equal("dos", first.Get("sii-test-key"));
            Assert.False(new StaticList<object>().ContainsKey("sii-test-key"));

            first.Remove("sii-test-key");
            Assert.False(second.ContainsKey("sii-test-key"));
            Assert.Null(second.Get("sii-test-key"));
        }
    }
}
