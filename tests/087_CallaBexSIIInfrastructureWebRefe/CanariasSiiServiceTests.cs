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
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.S50c.V_1_1.Forales;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesCanarias
{
    public class CanariasSiiServiceTests
    {
        private const string Ws = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/";

        private static string PfxPath([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "071_CallaBexSIIInfrastructureWebRefe", "gipuzkoa-v11-test-client.pfx");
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
                Url = "http://127.0.0.1:" + port + "/wlpl/SSII-FACT/ws/fe/SiiFactFEV1SOAP/";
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

        private const string Reply =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?><env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Body>" +
            "<siiR:RespuestaLRFacturasEmitidas xmlns:siiR=\"" + Ws + "RespuestaSuministro.xsd\" xmlns:sii=\"" + Ws + "SuministroInformacion.xsd\">" +
            "<siiR:CSV>CSV-IGIC-1</siiR:CSV><siiR:EstadoEnvio>ParcialmenteCorrecto</siiR:EstadoEnvio>" +
            "<siiR:RespuestaLinea><siiR:IDFactura><sii:IDEmisorFactura><sii:NIF>B35000000</sii:NIF></sii:IDEmisorFactura>" +
            "<sii:NumSerieFacturaEmisor>C-24/0002</sii:NumSerieFacturaEmisor><sii:FechaExpedicionFacturaEmisor>02-03-2024</sii:FechaExpedicionFacturaEmisor></siiR:IDFactura>" +
            "<siiR:EstadoRegistro>Incorrecto</siiR:EstadoRegistro><siiR:CodigoErrorRegistro>1104</siiR:CodigoErrorRegistro></siiR:RespuestaLinea>" +
            "</siiR:RespuestaLRFacturasEmitidas></env:Body></env:Envelope>";

        /// <summary>
        /// Points the library's settings file at a one-call server on this machine, sets the
        /// Canarias service up as the core program does (thumbprint of a certificate in the user's
        /// store) and runs the call; gives the request the server got.
        /// </summary>
        private static string Post(string reply, string endpointKey, Action<SiiServicesCanariasSage50> call)
        {
            string configFile = typeof(SiiServices).Assembly.Location + ".config";
            var certificate = new X509Certificate2(PfxPath(), "test", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                using (var server = new SoapServer(reply))
                {
                    File.WriteAllText(configFile,
                        "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                        "<add key=\"" + endpointKey + "\" value=\"" + server.Url + "\" />" +
                        "<add key=\"FindCertificationOnlyValid\" value=\"false\" />" +
                        "<add key=\"TraceMode\" value=\"Off\" />" +
                        "</appSettings></configuration>");
                    var sii = new SiiServicesCanariasSage50();
                    sii.InitializeConfig(certificate.Thumbprint, null);
                    call(sii);
                    return server.Request;
                }
            }
            finally
            {
                File.Delete(configFile);
                store.Remove(certificate);
                store.Close();
            }
        }

        [Fact]
        public void AltaFacturasEmitidas_PostsTheIssuedInvoicesBookToTheConfiguredService_AndReadsTheReply()
        {
            IRespuestaAltaFacturasEmitidas respuesta = null;
            string request = Post(Reply, "EndpointSuministroFactEmitidas", sii =>
            {
                // As the core program does for Canarias (version 1.0 in the header).
                IAltaFacturasEmitidas alta = sii.CreateAltaFacturasEmitidas();
                alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
                alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
                alta.Cabecera.Titular.NIF = "B35000000";
                alta.Cabecera.Titular.NombreRazon = "ISLAS SL";
                foreach (string numSerie in new[] { "C-24/0001", "C-24/0002" })
                {
                    var factura = alta.FacturasEmitidas.Create();
                    factura.PeriodoImpositivo.Ejercicio = "2024";
                    factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item03;
                    factura.IDFactura.NumSerieFacturaEmisor = numSerie;
                    factura.IDFactura.FechaExpedicionFacturaEmisor = "02-03-2024";
                    factura.IDFactura.IDEmisorFactura.NIF = "B35000000";
                    factura.FacturaEmitidaDetalle.ImporteTotal = "107.00";
                    factura.FacturaEmitidaDetalle.Contraparte.NIF = "A35000000";
                    factura.FacturaEmitidaDetalle.Contraparte.NombreRazon = "CLIENTE CANARIO SA";
                    alta.FacturasEmitidas.Add(factura);
                }
                respuesta = sii.AltaFacturasEmitidas(alta);
            });

            Assert.Contains("<SuministroLRFacturasEmitidas xmlns=\"" + Ws + "SuministroLR.xsd\"><Cabecera xmlns=\"" + Ws + "SuministroInformacion.xsd\">", request);
            Assert.Contains(">C-24/0001<", request);
            Assert.Contains(">C-24/0002<", request);
            Assert.Contains(">CLIENTE CANARIO SA<", request);
            Assert.Contains(">1.0<", request);
            Assert.Equal("CSV-IGIC-1", respuesta.CSV);
            Assert.Equal(EstadoEnvioType.ParcialmenteCorrecto, respuesta.EstadoEnvio);
            var linea = Assert.Single(respuesta.RespuestaFacturaLinea.ToList());
            Assert.Equal("1104", linea.CodigoErrorRegistro);
        }

        [Fact]
        public void AltaPagosRecibidas_PostsThePaymentsOfAReceivedInvoice()
        {
            const string reply =
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Body>" +
                "<siiR:RespuestaLRPagosRecibidas xmlns:siiR=\"" + Ws + "RespuestaSuministro.xsd\"><siiR:CSV>CSV-PAG</siiR:CSV>" +
                "<siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRPagosRecibidas></env:Body></env:Envelope>";
            IRespuestaPagosRecibidas respuesta = null;
            string request = Post(reply, "EndpointSuministroPagosRecibidas", sii =>
            {
                IPagosRecibidas alta = sii.CreateAltaPagosRecibidas();
                alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
                alta.Cabecera.Titular.NIF = "B35000000";
                var registro = alta.RegistroPagos.Create();
                registro.IdFactura.NumSerieFacturaEmisor = "P-24/0007";
                registro.IdFactura.IDEmisorFactura.NIF = "A35000000";
                var pago = registro.Pagos.Create();
                pago.Fecha = "09-03-2024";
                pago.Importe = "53.50";
                registro.Pagos.Add(pago);
                alta.RegistroPagos.Add(registro);
                respuesta = sii.AltaPagosRecibidas(alta);
            });

            Assert.Contains("<SuministroLRPagosRecibidas xmlns=\"" + Ws + "SuministroLR.xsd\">", request);
            Assert.Contains(">P-24/0007<", request);
            Assert.Contains(">53.50<", request);
            Assert.Equal("CSV-PAG", respuesta.CSV);
            Assert.Equal(EstadoEnvioType.Correcto, respuesta.EstadoEnvio);
        }
    }
}
