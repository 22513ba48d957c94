using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.BienesInversion.Alta;
using CallaBex.SII.Domain.Entities.BienesInversion.Baja;
using CallaBex.SII.Domain.Entities.BienesInversion.Consulta;
using CallaBex.SII.Infrastructure.WebReferences.Araba.Repositories.BienesInversion;
using CallaBex.SII.Interfaces.Enum;
using Xunit;
using Bienes = CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.bienesinversion;
using Intra = CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias;

namespace Tests.CallaBexSIIInfrastructureWebReferencesAraba
{
    /// <summary>Araba's messages in the shape of the first commit's copy of its services (opintracomunitarias.cs).</summary>
    public class BienesInversionFormaTests
    {
        private const string Documentos = "https://sii.araba.eus/documentos/";

        private static string PfxPath([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "018_CallaBexSIIDomain", "sii-test-client.pfx");
        }

        /// <summary>The repository as the locator builds it, its client certificate put in the user's store for the set-up.</summary>
        private static BienesInversionRepository Repositorio(ArabaServiceDouble service)
        {
            var config = new ArabaTestConfig { FindCertificationOnlyValid = "false" };
            var certificate = new X509Certificate2(PfxPath(), "test", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                return new BienesInversionRepository(certificate.Thumbprint, null, null, config, service);
            }
            finally
            {
                store.Remove(certificate);
                store.Close();
            }
        }

        private static XElement Xml(object mensaje)
        {
            var writer = new StringWriter();
            new XmlSerializer(mensaje.GetType()).Serialize(writer, mensaje);
            return XElement.Parse(writer.ToString());
        }

        private static XElement Hijo(XElement e, string nombre)
        {
            return e.Elements().First(x => x.Name.LocalName == nombre);
        }

        [Fact]
        public void BienesInversion_KeepTheInvoiceInSuministroLRAndThePagingKeyInSuministroInformacion()
        {
            var service = new ArabaServiceDouble { Reply = new Bienes.RespuestaLRBienesInversionType { EstadoEnvio = EstadoEnvioType.Correcto } };
            var repositorio = Repositorio(service);
            var alta = new AltaBienesInversion();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var bien = alta.RegistroBienesInversion.Create();
            bien.PeriodoImpositivo.Ejercicio = "2017";
            bien.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            bien.IDFactura.IDEmisorFactura.NIF = "A01000000";
            bien.IDFactura.NumSerieFacturaEmisor = "F-17/0007";
            bien.IDFactura.FechaExpedicionFacturaEmisor = "07-07-2017";
            bien.DetalleBienInversion.IdentificacionBien = "CAMION-1";
            alta.RegistroBienesInversion.Add(bien);

            repositorio.AltaBienesInversion(alta);

            XElement registro = Hijo(Xml(service.Sent), "RegistroLRBienesInversion");
            Assert.Equal(XName.Get("IDFactura", Documentos + "SuministroLR.xsd"), Hijo(registro, "IDFactura").Name);

            var baja = new BajaBienesInversion();
            baja.Cabecera.IDVersionSii = VersionSiiType.Item10;
            var anulado = baja.RegistroBajaBienesInversion.Create();
            anulado.IDFactura.IDEmisorFactura.NIF = "A01000000";
            anulado.IDFactura.NumSerieFacturaEmisor = "F-17/0007";
            anulado.DetalleBienInversion.IdentificacionBien = "CAMION-1";
            baja.RegistroBajaBienesInversion.Add(anulado);
            service.Reply = new Bienes.RespuestaLRBajaBienesInversionType { EstadoEnvio = EstadoEnvioType.Correcto };

            repositorio.BajaBienesInversion(baja);

            XElement registroBaja = Hijo(Xml(service.Sent), "RegistroLRBajaBienesInversion");
            Assert.Equal(XName.Get("IDFactura", Documentos + "SuministroLR.xsd"), Hijo(registroBaja, "IDFactura").Name);

            var consulta = new ConsultaBienesInversion();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2017";
            consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
            consulta.FiltroConsulta.ClavePaginacion.IDEmisorFactura.NIF = "A01000000";
            consulta.FiltroConsulta.ClavePaginacion.NumSerieFacturaEmisor = "F-17/0008";
            consulta.FiltroConsulta.ClavePaginacion.FechaExpedicionFacturaEmisor = "08-07-2017";
            service.Reply = new Bienes.RespuestaConsultaLRBienesInversionType();

            repositorio.ConsultaBienesInversion(consulta);

            XElement clave = Hijo(Hijo(Xml(service.Sent), "FiltroConsulta"), "ClavePaginacion");
            Assert.Equal(XName.Get("ClavePaginacion", Documentos + "ConsultaLR.xsd"), clave.Name);
            Assert.Equal(new[] { "IDEmisorFactura", "NumSerieFacturaEmisor", "FechaExpedicionFacturaEmisor" }, clave.Elements().Select(e => e.Name.LocalName));
            Assert.All(clave.Elements(), e => Assert.Equal(Documentos + "SuministroInformacion.xsd", e.Name.NamespaceName));
        }

        [Fact]
        public void ConsultaLROperacionesSeguros_KeepsTheHeaderOfItsConsultaInformacionBase()
        {
            string consulta = "<ConsultaLROperacionesSeguros xmlns='" + Documentos + "ConsultaLR.xsd' xmlns:sii='" + Documentos + "SuministroInformacion.xsd'>"
                + "<sii:Cabecera><sii:IDVersionSii>1.0</sii:IDVersionSii><sii:Titular><sii:NombreRazon>EMPRESA SL</sii:NombreRazon><sii:NIF>B01000000</sii:NIF></sii:Titular></sii:Cabecera>"
                + "<FiltroConsulta><sii:PeriodoImpositivo><sii:Ejercicio>2017</sii:Ejercicio><sii:Periodo>0A</sii:Periodo></sii:PeriodoImpositivo></FiltroConsulta>"
                + "</ConsultaLROperacionesSeguros>";
            var serializer = new XmlSerializer(typeof(Intra.LRConsultaLROperacionesSegurosType), new XmlRootAttribute("ConsultaLROperacionesSeguros") { Namespace = Documentos + "ConsultaLR.xsd" });

            var leida = serializer.Deserialize(new StringReader(consulta));
            var writer = new StringWriter();
            serializer.Serialize(writer, leida);

            XElement xml = XElement.Parse(writer.ToString());
            XElement cabecera = Hijo(xml, "Cabecera");
            Assert.Equal(XName.Get("Cabecera", Documentos + "SuministroInformacion.xsd"), cabecera.Name);
            Assert.Equal("B01000000", Hijo(Hijo(cabecera, "Titular"), "NIF").Value);
            Assert.Equal("0A", Hijo(Hijo(Hijo(xml, "FiltroConsulta"), "PeriodoImpositivo"), "Periodo").Value);
        }
    }
}
