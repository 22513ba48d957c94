using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.ValidarNif;
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.PluginManager;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.Services.UnityLocator;
using CallaBex.SII.Domain.Services.Validation;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.WsProxy;
using Xunit;

namespace Tests.CallaBexSIIDomain
{
    public class SiiDomainTests
    {
        private static string PfxPath([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "sii-test-client.pfx");
        }

        private static PluginManager EntitiesAsPlugins()
        {
            return new PluginManager(VersionSiiLocatorType.Item11, "http://127.0.0.1/sii/",
                                     new WebReferencesPlugin("CallaBex.SII.Domain.Entities"),
                                     new EntitiesPlugin("CallaBex.SII.Domain.Entities"),
                                     new ControllersPlugin("CallaBex.SII.Domain.Entities"));
        }

        [Fact]
        public void PluginManager_LoadsPluginAssembliesByNamespaceAndFindsTypesByName()
        {
            PluginManager plugins = EntitiesAsPlugins();

            Assert.Equal(typeof(NIF), plugins.EntitiesPlugin.GetType("NIF"));
            Assert.Null(plugins.WebReferencesPlugin.GetType("NoSuchClass"));
        }

        [Fact]
        public void UnityLocator_ResolvesPluginTypeRegisteredByName_ThroughInterceptionProxy()
        {
            var locator = new UnityLocator(new SiiDomainTestConfig());
            locator.InitContainer(EntitiesAsPlugins());
            locator.RegisterObjectDll<INIF>("NIF");

            INIF nif = locator.InstanceOf<INIF>();
            nif.Nif = "12345678Z";

            Assert.True(RemotingServices.IsTransparentProxy(nif));
            Assert.Equal("12345678Z", nif.Nif);
            Assert.Null(locator.InstanceOf<IXmlSerializer>());
            Assert.Throws<Exception>(() => locator.InitContainer());
        }

        [Fact]
        public void UnityLocator_RegisterObjectDll_UnknownClassFailsNamingIt()
        {
            var locator = new UnityLocator(new SiiDomainTestConfig()) { Interceptions = false };
            locator.InitContainer(EntitiesAsPlugins());

            var ex = Assert.Throws<Exception>(() => locator.RegisterObjectDll<INIF>("NifInexistente"));
            Assert.Contains("NifInexistente", ex.Message);
        }

        [Fact]
        public void DefaultXmlSerializer_WritesAndReadsBackEntity_DroppingCharsXmlForbids()
        {
            var serializer = new DefaultXmlSerializer();
            string xml = serializer.GetStringXml(new NIF { Nif = "12345678Z", Nombre = "ACME\u0001 SL" });

            Assert.Contains("<Nombre>ACME SL</Nombre>", xml);
            var back = (NIF) serializer.FromStringXml(new NIF(), xml);
            Assert.Equal("12345678Z", back.Nif);
            Assert.Equal("ACME SL", back.Nombre);
        }

        [Fact]
        public void DefaultXmlSerializer_WritesFileOnceAndRefusesToOverwrite()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            var serializer = new DefaultXmlSerializer();
            try
            {
                Assert.True(serializer.GetFileXml(new NIF { Nif = "X1234567L" }, path));
                Assert.Equal("X1234567L", ((NIF) serializer.FromStringXml(new NIF(), path)).Nif);
                Assert.Throws<Exception>(() => serializer.GetFileXml(new NIF(), path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SerializeToXmlSoapService_WrapsRequestInSoapEnvelopeAndUnwrapsReply()
        {
            var soap = new SerializeToXmlSoapService(new XsltSelector(typeof(NIF), "http://127.0.0.1/sii/"), "VNifV2Ent");

            string xml = soap.SerializeToXml(new NIF { Nif = "12345678Z" });

            Assert.Contains("http://schemas.xmlsoap.org/soap/envelope/", xml);
            Assert.Contains("siiLR:VNifV2Ent", xml);
            Assert.Contains("http://127.0.0.1/sii/SuministroLR.xsd", xml);
            Assert.Contains("<Nif>12345678Z</Nif>", xml);

            string reply = "<SOAP:Envelope xmlns:SOAP='http://schemas.xmlsoap.org/soap/envelope/'><SOAP:Body>" +
                           "<NIF><Nif>B12345678</Nif><Nombre>ACME</Nombre></NIF></SOAP:Body></SOAP:Envelope>";
            var nif = (NIF) soap.DeserializeFromXml(new NIF(), reply);
            Assert.Equal("B12345678", nif.Nif);
        }

        [Fact]
        public void XmlSerializerServices_UsesRecordSerializerForItsEntityAndDefaultOtherwise()
        {
            var services = new XmlFacturasEmitidasSerializerServices(
                new DefaultXmlSerializer(),
                new IXmlSerializer[] { new XmlSerializer<INIF, string[]>(new SerializeToXmlService(), new NifToArrayMapper(new SiiDomainTestConfig())) });

            string mapped = services.ToXml(new NIF { Nif = "12345678Z", Nombre = "ACME" });
            string plain = services.ToXml(new DatosPagoCobro { Importe = "121.00" });

            Assert.Contains("<string>12345678Z</string>", mapped);
            Assert.Contains("<Importe>121.00</Importe>", plain);
        }

        [Fact]
        public void RepositoryOperations_ConfiguresServiceThenMapsCallAndReply()
        {
            var config = new SiiDomainTestConfig { UseProxy = "true", ProxyAddress = "127.0.0.1", ProxyPort = "3128", ProxyDefaultCredentials = "true", FindCertificationOnlyValid = "false" };
            config.Endpoints["NifEndpoint"] = "http://127.0.0.1:1/sii";
            var service = new FakeSiiService();
            var mapper = new NifToArrayMapper(config);

            // The client certificate is looked up by thumbprint in the user's store, where the test
            // puts its own one for the time of the call.
            var certificate = new X509Certificate2(PfxPath(), "test", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                var repository = new RepositoryOperations<INIF, string[], INIF, string[], INIF, string[], INIF, string[], INIF, string[], INIF, string[]>(
                    certificate.Thumbprint, null, null, config, service, mapper, mapper, mapper, mapper, mapper, mapper);

                INIF reply = repository.Alta(new NIF { Nif = "12345678z", Nombre = "acme" },
                                             request => Array.ConvertAll(request, s => s.ToUpperInvariant()));

                Assert.Equal("http://127.0.0.1:1/sii", service.Url);
                Assert.Equal(new Uri("http://127.0.0.1:3128/"), ((WebProxy) service.Proxy).Address);
                Assert.Equal(certificate.Thumbprint, ((X509Certificate2) Assert.Single(service.ClientCertificates)).Thumbprint);
                Assert.Equal("12345678Z", reply.Nif);
                Assert.Equal("ACME", reply.Nombre);
            }
            finally
            {
                store.Remove(certificate);
                store.Close();
            }
        }

        [Fact]
        public void RepositoryOperations_WithoutCertificateRefusesToStart()
        {
            Assert.Throws<SecurityException>(() =>
                new RepositoryOperations<INIF, string[], INIF, string[], INIF, string[], INIF, string[], INIF, string[], INIF, string[]>(
                    null, null, null, new SiiDomainTestConfig(), new FakeSiiService(), null, null, null, null, null, null));
        }

        [Theory]
        [InlineData("12345678Z", true)]
        [InlineData("X1234567L", true)]
        [InlineData("12345678A", false)]
        [InlineData("1234", false)]
        public void ValidateNIFAttribute_ChecksControlLetterOfNifAndNie(string nif, bool valid)
        {
            Assert.Equal(valid, new ValidateNIFAttribute().IsValid(nif));
        }

        [Fact]
        public void ValidateDecimalAttribute_WithDefaultArguments_ValidatesADecimal()
        {
            Assert.True(new ValidateDecimalAttribute().IsValid("1234.5"));
        }

        private sealed class NifToArrayMapper : MapperBase<INIF, string[]>
        {
            public NifToArrayMapper(ISiiConfig config) : base(config)
            {
            }

            public override string[] MapDomainToInfra(INIF from)
            {
                return new[] { from.Nif, from.Nombre };
            }

            public override INIF MapInfraToDomain(string[] from)
            {
                return new NIF { Nif = from[0], Nombre = from[1] };
            }
        }

        private sealed class FakeSiiService : IsiiService
        {
            private readonly X509CertificateCollection _certificates = new X509CertificateCollection();

            public string PathHistoric { get; set; }
            public bool UseHistoric { get; set; }
            public string NameEndpointKey { get { return "NifEndpoint"; } }
            public string Url { get; set; }
            public X509CertificateCollection ClientCertificates { get { return _certificates; } }
            public IWebProxy Proxy { get; set; }
            public void Dispose() { }
        }
    }
}
