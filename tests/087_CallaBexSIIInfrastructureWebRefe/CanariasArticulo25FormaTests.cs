using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using CallaBex.SII;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.S50c.V_1_1.Forales;
using Tests.CallaBexSIIInfrastructureWebReferences;
using Xunit;
using Serializadores = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers;

namespace Tests.CallaBexSIIInfrastructureWebReferencesCanarias
{
    /// <summary>
    /// Canarias's article 25 data of its invoices (DatosArticulo25), which its own classes in part 087 carry:
    /// written in the issued and received invoices the core program fills it in, and read back from a query.
    /// </summary>
    public class CanariasArticulo25FormaTests
    {
        private const string Ws = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/";
        private static readonly XNamespace Sii = Ws + "SuministroInformacion.xsd";

        private static string PfxPath([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "071_CallaBexSIIInfrastructureWebRefe", "gipuzkoa-v11-test-client.pfx");
        }

        /// <summary>A one-call SOAP server on this machine.</summary>
        private sealed class Servidor : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Thread _thread;
            public readonly string Url;

            public Servidor(string respuesta)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/sii/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                _thread = new Thread(() =>
                {
                    HttpListenerContext context = _listener.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream))
                        reader.ReadToEnd();
                    byte[] bytes = Encoding.UTF8.GetBytes(respuesta);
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

        /// <summary>Sets the Canarias service up as the core program does, against a one-call server here, and runs the call.</summary>
        private static void Enviar(string respuesta, string endpoint, Action<SiiServicesCanariasSage50> llamada)
        {
            string configFile = typeof(SiiServices).Assembly.Location + ".config";
            var certificate = new X509Certificate2(PfxPath(), "test", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                using (var servidor = new Servidor(respuesta))
                {
                    File.WriteAllText(configFile,
                        "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                        "<add key=\"" + endpoint + "\" value=\"" + servidor.Url + "\" />" +
                        "<add key=\"FindCertificationOnlyValid\" value=\"false\" />" +
                        "<add key=\"TraceMode\" value=\"Off\" />" +
                        "</appSettings></configuration>");
                    var sii = new SiiServicesCanariasSage50();
                    sii.InitializeConfig(certificate.Thumbprint, null);
                    llamada(sii);
                }
            }
            finally
            {
                File.Delete(configFile);
                store.Remove(certificate);
                store.Close();
            }
        }

        /// <summary>Article 25 data as the core program fills it in (AdaptadorComponenteSII's GenerarEmitidasDetalleArticulo25).</summary>
        private static void Articulo25(IDetalleArticulo25List datos)
        {
            IDetalleArticulo25 detalle = datos.Create();
            detalle.PagoAnticipadoArt25 = PagoAnticipadoArt25Type.N;
            detalle.TipoBienArt25 = TipoBienArt25Type.Inmuebles;
            IIDDocumentoArt25 documento = detalle.IDDocumentoArt25.Create();
            documento.TipoDocumArt25 = TipoDocumArt25Type.Escritura;
            documento.TipoDocumArt25Specified = true;
            documento.NumeroProtocolo = "1234";
            documento.ApellidosNombreNotario = "PEREZ PEREZ JUAN";
            detalle.IDDocumentoArt25Instantiated = true;
            detalle.IDDocumentoArt25.Add(documento);
            datos.Add(detalle);
        }

        /// <summary>An element's local name and children, as name(children...).</summary>
        private static string Forma(XElement element)
        {
            return element.HasElements ? element.Name.LocalName + "(" + string.Join(" ", element.Elements().Select(Forma)) + ")" : element.Name.LocalName;
        }

        private const string Articulo25Forma =
            "DatosArticulo25(DetalleArticulo25(IDDocumentoArt25(TipoDocumArt25 NumeroProtocolo ApellidosNombreNotario) PagoAnticipadoArt25 TipoBienArt25))";

        private static void DatosArticulo25(XElement factura, string anterior, string siguiente)
        {
            XElement datos = factura.Element(Sii + "DatosArticulo25");
            Assert.NotNull(datos);
            Assert.Equal(Articulo25Forma, Forma(datos));
            Assert.All(datos.Descendants(), e => Assert.Equal(Sii, e.Name.Namespace));
            Assert.Equal(anterior, ((XElement)datos.PreviousNode).Name.LocalName);
            Assert.Equal(siguiente, ((XElement)datos.NextNode).Name.LocalName);
            Assert.Equal(new[] { "1", "1234", "PEREZ PEREZ JUAN", "N", "1" }, datos.Descendants().Where(e => !e.HasElements).Select(e => e.Value));
        }

        [Fact]
        public void AltaFacturas_WriteDatosArticulo25_InCanariasShape()
        {
            IAltaFacturasEmitidas emitidas = new CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta.AltaFacturasEmitidas();
            emitidas.Cabecera.IDVersionSii = VersionSiiType.Item10;
            emitidas.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            emitidas.Cabecera.Titular.NIF = "B35000000";
            var emitida = emitidas.FacturasEmitidas.Create();
            emitida.IDFactura.NumSerieFacturaEmisor = "C-24/0007";
            var detalleEmitida = emitida.FacturaEmitidaDetalle;
            detalleEmitida.ImporteTotal = "250000.00";
            var inmueble = detalleEmitida.DatosInmueble.Create();
            inmueble.SituacionInmueble = SituacionInmuebleType.Item1;
            inmueble.ReferenciaCatastral = "9872023VH5797S0001WX";
            detalleEmitida.DatosInmueble.Add(inmueble);
            detalleEmitida.ImporteTransmisionSujetoAIVA = "250000.00";
            detalleEmitida.DatosArticulo25Instantiated = true;
            Articulo25(detalleEmitida.DatosArticulo25);
            emitidas.FacturasEmitidas.Add(emitida);

            IAltaFacturasRecibidas recibidas = new CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Alta.AltaFacturasRecibidas();
            recibidas.Cabecera.IDVersionSii = VersionSiiType.Item10;
            recibidas.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            recibidas.Cabecera.Titular.NIF = "B35000000";
            var recibida = recibidas.FacturasRecibidas.Create();
            recibida.IDFactura.NumSerieFacturaEmisor = "P-24/0031";
            var detalleRecibida = recibida.FacturaRecibidaDetalle;
            detalleRecibida.ImporteTotal = "250000.00";
            detalleRecibida.Macrodato = MacrodatoType.S;
            detalleRecibida.MacrodatoSpecified = true;
            detalleRecibida.DatosArticulo25Instantiated = true;
            Articulo25(detalleRecibida.DatosArticulo25);
            var iva = detalleRecibida.DesgloseFactura.DesgloseIVA.Create();
            iva.BaseImponible = "250000.00";
            detalleRecibida.DesgloseFactura.DesgloseIVA.Add(iva);
            recibidas.FacturasRecibidas.Add(recibida);

            XElement expedida = XElement.Parse(new Serializadores.AltaFacturasEmitidasXmlSerializer(new SerializeToXmlService(), new AeatTestConfig()).GetStringXml(emitidas))
                .Descendants().Single(e => e.Name.LocalName == "FacturaExpedida");
            XElement recibidaXml = XElement.Parse(new Serializadores.AltaFacturasRecibidasXmlSerializer(new SerializeToXmlService(), new AeatTestConfig()).GetStringXml(recibidas))
                .Descendants().Single(e => e.Name.LocalName == "FacturaRecibida");

            DatosArticulo25(expedida, "DatosInmueble", "ImporteTransmisionInmueblesSujetoAIGIC");
            DatosArticulo25(recibidaXml, "Macrodato", "DesgloseFactura");
        }

        private static string Respuesta(string raiz, string datos, string detalle)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Body>"
                + "<siiLRRC:" + raiz + " xmlns:siiLRRC=\"" + Ws + "RespuestaConsultaLR.xsd\" xmlns:sii=\"" + Ws + "SuministroInformacion.xsd\">"
                + "<siiLRRC:IndicadorPaginacion>N</siiLRRC:IndicadorPaginacion><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>"
                + "<siiLRRC:Registro" + raiz + "><siiLRRC:" + datos + ">" + detalle
                + "<siiLRRC:DatosArticulo25><siiLRRC:DetalleArticulo25><sii:IDDocumentoArt25><sii:TipoDocumArt25>1</sii:TipoDocumArt25>"
                + "<sii:NumeroProtocolo>1234</sii:NumeroProtocolo><sii:ApellidosNombreNotario>PEREZ PEREZ JUAN</sii:ApellidosNombreNotario></sii:IDDocumentoArt25>"
                + "<sii:PagoAnticipadoArt25>N</sii:PagoAnticipadoArt25><sii:TipoBienArt25>1</sii:TipoBienArt25></siiLRRC:DetalleArticulo25></siiLRRC:DatosArticulo25>"
                + "</siiLRRC:" + datos + "></siiLRRC:Registro" + raiz + "></siiLRRC:" + raiz + "></env:Body></env:Envelope>";
        }

        private static void LeidoArticulo25(IDetalleArticulo25List datos)
        {
            IDetalleArticulo25 detalle = Assert.Single(datos.ToList());
            Assert.Equal(PagoAnticipadoArt25Type.N, detalle.PagoAnticipadoArt25);
            Assert.Equal(TipoBienArt25Type.Inmuebles, detalle.TipoBienArt25);
            IIDDocumentoArt25 documento = Assert.Single(detalle.IDDocumentoArt25.ToList());
            Assert.True(documento.TipoDocumArt25Specified);
            Assert.Equal(TipoDocumArt25Type.Escritura, documento.TipoDocumArt25);
            Assert.Equal("1234", documento.NumeroProtocolo);
            Assert.Equal("PEREZ PEREZ JUAN", documento.ApellidosNombreNotario);
        }

        [Fact]
        public void ConsultaFacturas_ReadDatosArticulo25Back()
        {
            IDetalleArticulo25List emitida = null, recibida = null;
            Enviar(Respuesta("RespuestaConsultaLRFacturasEmitidas", "DatosFacturaEmitida",
                    "<siiLRRC:ImporteTotal>250000.00</siiLRRC:ImporteTotal>"
                    + "<siiLRRC:DatosInmueble><siiLRRC:DetalleInmueble><sii:SituacionInmueble>1</sii:SituacionInmueble></siiLRRC:DetalleInmueble></siiLRRC:DatosInmueble>"),
                "EndpointSuministroFactEmitidas", sii =>
                {
                    var consulta = sii.CreateConsultaFacturasEmitidas();
                    consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
                    consulta.Cabecera.Titular.NIF = "B35000000";
                    consulta.FiltroFacturas.PeriodoImpositivo.Ejercicio = "2024";
                    consulta.FiltroFacturas.PeriodoImpositivo.Periodo = TipoPeriodoType.Item03;
                    var factura = Assert.Single(sii.ConsultaFacturasEmitidas(consulta).RespuestaConsultaLrFacturasEmitidas.ToList()).DatosFacturaEmitida;
                    Assert.Equal("250000.00", factura.ImporteTotal);
                    emitida = factura.DatosArticulo25;
                });
            Enviar(Respuesta("RespuestaConsultaLRFacturasRecibidas", "DatosFacturaRecibida",
                    "<siiLRRC:ImporteTotal>250000.00</siiLRRC:ImporteTotal><siiLRRC:Macrodato>S</siiLRRC:Macrodato>"),
                "EndpointSuministroFactRecibidas", sii =>
                {
                    var consulta = sii.CreateConsultaFacturasRecibidas();
                    consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
                    consulta.Cabecera.Titular.NIF = "B35000000";
                    consulta.FiltroFacturas.PeriodoImpositivo.Ejercicio = "2024";
                    consulta.FiltroFacturas.PeriodoImpositivo.Periodo = TipoPeriodoType.Item03;
                    var factura = Assert.Single(sii.ConsultaFacturasRecibidas(consulta).RespuestaConsultaLrFacturasRecibidas.ToList()).DatosFacturaRecibida;
                    Assert.Equal("250000.00", factura.ImporteTotal);
                    recibida = factura.DatosArticulo25;
                });

            LeidoArticulo25(emitida);
            LeidoArticulo25(recibida);
        }
    }
}
