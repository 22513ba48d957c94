using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using CallaBex.SII;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.V_1_1;
using Xunit;

namespace Tests.CallaBexSIIS50cV11
{
    /// <summary>
    /// The issued-invoices book as 108 sends it with SII 1.1, through the service class of each tax
    /// agency, its plug-in and its SOAP client, to a server on this machine named in
    /// CallaBex.SII.dll.config.
    /// </summary>
    public class SendsTheIssuedInvoicesBookTests
    {
        private static readonly string ConfigFile = typeof(SiiServices).Assembly.Location + ".config";

        private static string PfxPath([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "018_CallaBexSIIDomain", "sii-test-client.pfx");
        }

        /// <summary>A one-call SOAP server on this machine; keeps the request body it got.</summary>
        private sealed class SoapServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Thread _thread;
            public readonly string Url;
            public string Request;

            public SoapServer(string body)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/SSII-FACT/ws/fe/SiiFactFEV1SOAP/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                _thread = new Thread(() =>
                {
                    HttpListenerContext context = _listener.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream))
                        Request = reader.ReadToEnd();
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }) { IsBackground = true };
                _thread.Start();
            }

            public void Dispose()
            {
                _thread.Join(1000);
                _listener.Close();
            }
        }

        /// <summary>The agency's answer: the whole book taken in part, one invoice refused.</summary>
        private static string Reply(string ns)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Body>" +
                   "<siiR:RespuestaLRFacturasEmitidas xmlns:siiR=\"" + ns + "RespuestaSuministro.xsd\">" +
                   "<siiR:CSV>CSV-0001</siiR:CSV><siiR:EstadoEnvio>ParcialmenteCorrecto</siiR:EstadoEnvio>" +
                   "<siiR:RespuestaLinea><siiR:EstadoRegistro>Correcto</siiR:EstadoRegistro></siiR:RespuestaLinea>" +
                   "<siiR:RespuestaLinea><siiR:EstadoRegistro>Incorrecto</siiR:EstadoRegistro><siiR:CodigoErrorRegistro>1100</siiR:CodigoErrorRegistro></siiR:RespuestaLinea>" +
                   "</siiR:RespuestaLRFacturasEmitidas></env:Body></env:Envelope>";
        }

        private static void SendsTheBook(SiiServicesV_1_1 service, string ns)
        {
            using (var server = new SoapServer(Reply(ns)))
            {
                File.WriteAllText(ConfigFile,
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                    "<add key=\"EndpointSuministroFactEmitidas\" value=\"" + server.Url + "\" />" +
                    "<add key=\"FindCertificationOnlyValid\" value=\"false\" />" +
                    "<add key=\"TraceMode\" value=\"Off\" />" +
                    "</appSettings></configuration>");
                // The client certificate is looked up by thumbprint in the user's store, where the
                // test puts its own one for the time of the set-up.
                var certificate = new X509Certificate2(PfxPath(), "test", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
                var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
                try
                {
                    service.Initialize(certificate.Thumbprint);
                }
                finally
                {
                    store.Remove(certificate);
                    store.Close();
                    File.Delete(ConfigFile);
                }

                var alta = service.CreateAltaFacturasEmitidas();
                alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
                alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
                alta.Cabecera.Titular.NIF = "B20000000";
                alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
                foreach (string numSerie in new[] { "E-18/0001", "E-18/0002" })
                {
                    var factura = alta.FacturasEmitidas.Create();
                    factura.PeriodoImpositivo.Ejercicio = "2018";
                    factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
                    factura.IDFactura.NumSerieFacturaEmisor = numSerie;
                    factura.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2018";
                    factura.IDFactura.IDEmisorFactura.NIF = "B20000000";
                    factura.FacturaEmitidaDetalle.ImporteTotal = "121.00";
                    factura.FacturaEmitidaDetalle.Contraparte.NIF = "A20000000";
                    factura.FacturaEmitidaDetalle.Contraparte.NombreRazon = "CLIENTE SA";
                    alta.FacturasEmitidas.Add(factura);
                }

                var respuesta = service.AltaFacturasEmitidas(alta);

                Assert.Contains("<SuministroLRFacturasEmitidas xmlns=\"" + ns + "SuministroLR.xsd\"", server.Request);
                Assert.Contains(ns + "SuministroLR.xsd", server.Request);
                Assert.Contains(ns + "SuministroInformacion.xsd", server.Request);
                Assert.Contains(">E-18/0001<", server.Request);
                Assert.Contains(">E-18/0002<", server.Request);
                Assert.Contains(">CLIENTE SA<", server.Request);
                Assert.Contains(">1.1<", server.Request);
                Assert.Equal("CSV-0001", respuesta.CSV);
                Assert.Equal(EstadoEnvioType.ParcialmenteCorrecto, respuesta.EstadoEnvio);
                Assert.Equal(new[] { null, "1100" }, respuesta.RespuestaFacturaLinea.ToList().Select(l => l.CodigoErrorRegistro).ToArray());
            }
        }

        /// <summary>The SOAP file 108 writes of the book (AltaFacturasEmitidasXmlSoap), under the agency's names.</summary>
        [Fact]
        public void StateAgency_WritesTheIssuedInvoicesSoapFile_UnderItsNamespaces()
        {
            const string ns = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/";
            var service = new CallaBex.SII.S50c.V_1_1.SiiServicesSoapSage50();
            File.WriteAllText(ConfigFile,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                "<add key=\"TraceMode\" value=\"Off\" />" +
                "</appSettings></configuration>");
            try
            {
                service.Initialize();
            }
            finally
            {
                File.Delete(ConfigFile);
            }

            var alta = service.CreateAltaFacturasEmitidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var factura = alta.FacturasEmitidas.Create();
            factura.PeriodoImpositivo.Ejercicio = "2018";
            factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            factura.IDFactura.NumSerieFacturaEmisor = "E-18/0001";
            factura.IDFactura.FechaExpedicionFacturaEmisor = "01-07-2018";
            factura.IDFactura.IDEmisorFactura.NIF = "B20000000";
            factura.FacturaEmitidaDetalle.ImporteTotal = "121.00";
            factura.FacturaEmitidaDetalle.Contraparte.NIF = "A20000000";
            factura.FacturaEmitidaDetalle.Contraparte.NombreRazon = "CLIENTE SA";
            alta.FacturasEmitidas.Add(factura);

            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                service.AltaFacturasEmitidasXmlSoap(alta, path);
                string xml = File.ReadAllText(path);

                Assert.Contains(ns + "SuministroLR.xsd", xml);
                Assert.Contains(ns + "SuministroInformacion.xsd", xml);
                Assert.DoesNotContain("gipuzkoa", xml);
                Assert.Contains(">E-18/0001<", xml);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void StateAgency_PostsTheIssuedInvoicesBook_AndReadsTheAnswer()
        {
            SendsTheBook(new CallaBex.SII.S50c.V_1_1.SiiServicesSage50(),
                "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/");
        }

        [Fact]
        public void Araba_PostsTheIssuedInvoicesBook_AndReadsTheAnswer()
        {
            SendsTheBook(new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesArabaSage50(), "https://sii.araba.eus/documentos/");
        }

        [Fact]
        public void Bizkaia_PostsTheIssuedInvoicesBook_AndReadsTheAnswer()
        {
            SendsTheBook(new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesBizkaiaSage50(), "http://www.bizkaia.eus/ogasuna/sii/documentos/");
        }

        [Fact]
        public void Gipuzkoa_PostsTheIssuedInvoicesBook_AndReadsTheAnswer()
        {
            SendsTheBook(new CallaBex.SII.S50c.V_1_1.Forales.SiiServicesGipuzkoaSage50(), "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/");
        }
    }
}
