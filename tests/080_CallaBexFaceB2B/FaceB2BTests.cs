using System;
using System.IO;
using System.Security;
using CallaBex.FaceB2B;
using CallaBex.FaceB2B.Interfaces;
using Xunit;

namespace Tests.CallaBexFaceB2B
{
    /// <summary>
    /// The FACeB2B invoice sender: its settings (from the library's .config, joined with those
    /// given), the refusal of a user certificate that is not there, and the checks SendInvoice makes
    /// before it calls the service. The call itself builds a WS-Security binding that Mono's WCF
    /// does not implement (CreateMutualCertificateDuplexBindingElement throws
    /// NotImplementedException), so under Mono it stops there and no request leaves the machine.
    /// </summary>
    public class FaceB2BTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "faceb2b080_" + Guid.NewGuid().ToString("N"));

        public FaceB2BTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { try { Directory.Delete(_dir, true); } catch (IOException) { } }

        [Fact]
        public void CreateConfig_reads_the_settings_of_the_library_config()
        {
            string configFile = typeof(Services).Assembly.Location + ".config";
            File.WriteAllText(configFile, "<?xml version=\"1.0\"?><configuration><appSettings>" +
                "<add key=\"Endpoint\" value=\"https://127.0.0.1:8443/faceb2b\" /><add key=\"UseProxy\" value=\"True\" />" +
                "<add key=\"TraceMode\" value=\"2\" /></appSettings></configuration>");
            try
            {
                var services = new Services();
                services.CreateConfig();

                Assert.IsType<Config>(services.Config);
                Assert.Equal("https://127.0.0.1:8443/faceb2b", services.Config.Endpoint);
                Assert.Equal("true", services.Config.UseProxy);
                Assert.Equal("2", services.Config.TraceMode);
                Assert.Null(services.Config.ProxyAddress);
            }
            finally
            {
                File.Delete(configFile);
            }
        }

        [Fact]
        public void Joined_settings_keep_the_left_value_and_fill_the_gaps_from_the_right()
        {
            IConfig left = new Config { Endpoint = "https://izquierda/", ProxyPort = null };
            IConfig right = new Config { Endpoint = "https://derecha/", ProxyPort = "8080" };

            IConfig union = new ConfigUnionBuilder().UnionConfigs(left, right);

            Assert.Equal("https://izquierda/", union.Endpoint);
            Assert.Equal("8080", union.ProxyPort);
            Assert.Same(right, new ConfigUnionBuilder().UnionConfigs(null, right));
        }

        [Fact]
        public void A_user_certificate_is_loaded_from_its_pfx_file()
        {
            string pfx = Path.Combine(_dir, "firma.pfx");
            File.WriteAllBytes(pfx, Convert.FromBase64String(Tests.CallaBexERPSignXAdES.SignXAdESTests.Pfx));

            var certificate = new CertificationServices().GetCertificationFile(pfx, "1234");

            Assert.True(certificate.HasPrivateKey);
            Assert.False(string.IsNullOrEmpty(certificate.Thumbprint));
        }

        [Fact]
        public void A_user_certificate_that_is_not_given_or_not_found_is_refused()
        {
            var certificates = new CertificationServices();

            var missing = Assert.Throws<SecurityException>(() => certificates.GetCertificationFile(Path.Combine(_dir, "no.pfx"), "1234"));
            Assert.Contains("requiere un certificado", missing.Message);
            Assert.Throws<SecurityException>(() => certificates.FindCertification(""));
            var unknown = Assert.Throws<SecurityException>(() => certificates.FindCertification("0000000000000000000000000000000000000000"));
            Assert.Contains("no se encuentra", unknown.Message);
        }

        [Fact]
        public void SendInvoice_without_settings_or_endpoint_sends_nothing_and_says_why()
        {
            var services = new Services();
            Assert.Null(services.SendInvoice(Path.Combine(_dir, "factura.xml")));
            Assert.Equal("No se ha especificado la configuración del servicio.", services.Error_message);

            string trace = Path.Combine(_dir, "trazas.log");
            services.Config = new Config { Endpoint = "https://127.0.0.1:8443/faceb2b", TraceMode = "2", TraceFile = trace };
            // Initialize is not called, so the service has no endpoint yet.
            Assert.Null(services.SendInvoice(Path.Combine(_dir, "factura.xml")));
            Assert.Equal("No se ha especificado EndPoint.", services.Error_message);
            Assert.Contains("No se ha especificado EndPoint.", File.ReadAllText(trace));
        }
    }
}
