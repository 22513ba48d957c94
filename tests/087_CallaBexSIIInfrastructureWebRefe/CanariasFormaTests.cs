using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using CallaBex.SII;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.S50c.V_1_1.Forales;
using Tests.CallaBexSIIInfrastructureWebReferences;
using Xunit;
using Cobros = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas;
using Recibidas = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas;
using Serializadores = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers;

namespace Tests.CallaBexSIIInfrastructureWebReferencesCanarias
{
    /// <summary>
    /// Canarias's messages as its own classes in part 087 give them: the 1.1 messages under IGIC's
    /// namespaces with three elements named otherwise, and the first commit's reply types readable.
    /// </summary>
    public class CanariasFormaTests
    {
        private const string Ws = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/";

        private static string PfxPath([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "071_CallaBexSIIInfrastructureWebRefe", "gipuzkoa-v11-test-client.pfx");
        }

        /// <summary>A one-call SOAP server on this machine; keeps the request body it got.</summary>
        private sealed class Servidor : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Thread _thread;
            public readonly string Url;
            public string Peticion;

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
                        Peticion = reader.ReadToEnd();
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

        /// <summary>
        /// Points the library's settings file at a one-call server on this machine, sets the Canarias
        /// service up as the core program does and runs the call; gives the request the server got.
        /// </summary>
        private static string Enviar(string respuesta, string endpoint, Action<SiiServicesCanariasSage50> llamada)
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
                    return servidor.Peticion;
                }
            }
            finally
            {
                File.Delete(configFile);
                store.Remove(certificate);
                store.Close();
            }
        }

        private static void Factura(IAltaFacturasEmitidas alta)
        {
            alta.Cabecera.IDVersionSii = VersionSiiType.Item10;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B35000000";
            var factura = alta.FacturasEmitidas.Create();
            factura.PeriodoImpositivo.Ejercicio = "2024";
            factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item03;
            factura.IDFactura.IDEmisorFactura.NIF = "B35000000";
            factura.IDFactura.NumSerieFacturaEmisor = "C-24/0005";
            factura.IDFactura.FechaExpedicionFacturaEmisor = "05-03-2024";
            var detalle = factura.FacturaEmitidaDetalle;
            detalle.ImporteTotal = "107.00";
            detalle.NumRegistroAcuerdoFacturacion = "AUT-1";
            detalle.ImporteTransmisionSujetoAIVA = "50.00";
            detalle.RegPrevioGGEEoREDEMEoCompetenciaSpecified = true;
            detalle.RegPrevioGGEEoREDEMEoCompetencia = RegPrevioGGEEoREDEMEoCompetenciaType.S;
            detalle.Contraparte.NIF = "A35000000";
            alta.FacturasEmitidas.Add(factura);
        }

        private static void NombresDeCanarias(string xml)
        {
            Assert.Matches("<(\\w+:)?NumRegistroAutorizacionFacturacion(\\s[^>]*)?>AUT-1</", xml);
            Assert.Matches("<(\\w+:)?ImporteTransmisionInmueblesSujetoAIGIC(\\s[^>]*)?>50.00</", xml);
            Assert.Matches("<(\\w+:)?RegPrevioGGEEoREDEME(\\s[^>]*)?>S</", xml);
            Assert.DoesNotContain("NumRegistroAcuerdoFacturacion", xml);
            Assert.DoesNotContain("SujetoAIVA", xml);
            Assert.DoesNotContain("oCompetencia", xml);
        }

        [Fact]
        public void AltaFacturasEmitidas_WritesCanariasOwnNamesOfThreeElements_OnTheWireAndInTheSoapFile()
        {
            string peticion = Enviar(
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Body>"
                + "<siiR:RespuestaLRFacturasEmitidas xmlns:siiR=\"" + Ws + "RespuestaSuministro.xsd\"><siiR:CSV>CSV-IGIC-5</siiR:CSV>"
                + "<siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRFacturasEmitidas></env:Body></env:Envelope>",
                "EndpointSuministroFactEmitidas", sii =>
                {
                    IAltaFacturasEmitidas alta = sii.CreateAltaFacturasEmitidas();
                    Factura(alta);
                    sii.AltaFacturasEmitidas(alta);
                });

            NombresDeCanarias(peticion);

            IAltaFacturasEmitidas enFichero = new CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta.AltaFacturasEmitidas();
            Factura(enFichero);
            string xml = new Serializadores.AltaFacturasEmitidasXmlSerializer(new SerializeToXmlService(), new AeatTestConfig()).GetStringXml(enFichero);

            NombresDeCanarias(xml);
            Assert.Contains(Ws + "SuministroLR.xsd", xml);
        }

        [Fact]
        public void ConsultaBienesInversion_ReadsCanariasNameOfTheAgreementNumberBack()
        {
            IRespuestaConsultaBienesInversion respuesta = null;
            string peticion = Enviar(
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Body>"
                + "<siiLRRC:RespuestaConsultaLRBienesInversion xmlns:siiLRRC=\"" + Ws + "RespuestaConsultaLR.xsd\" xmlns:sii=\"" + Ws + "SuministroInformacion.xsd\">"
                + "<sii:Cabecera><sii:IDVersionSii>1.1</sii:IDVersionSii><sii:Titular><sii:NombreRazon>ISLAS SL</sii:NombreRazon><sii:NIF>B35000000</sii:NIF></sii:Titular></sii:Cabecera>"
                + "<siiLRRC:IndicadorPaginacion>N</siiLRRC:IndicadorPaginacion><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>"
                + "<siiLRRC:RegistroRespuestaConsultaLRBienesInversion>"
                + "<siiLRRC:DatosBienInversion><sii:IdentificacionBien>GRUA-2</sii:IdentificacionBien>"
                + "<sii:NumRegistroAutorizacionFacturacion>AUT-2</sii:NumRegistroAutorizacionFacturacion></siiLRRC:DatosBienInversion>"
                + "</siiLRRC:RegistroRespuestaConsultaLRBienesInversion></siiLRRC:RespuestaConsultaLRBienesInversion></env:Body></env:Envelope>",
                "EndpointSuministroBienesInversion", sii =>
                {
                    IConsultaBienesInversion consulta = sii.CreateConsultaBienesInversion();
                    consulta.Cabecera.IDVersionSii = VersionSiiType.Item10;
                    consulta.Cabecera.Titular.NIF = "B35000000";
                    consulta.FiltroConsulta.PeriodoImpositivo.Ejercicio = "2024";
                    consulta.FiltroConsulta.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;
                    respuesta = sii.ConsultaBienesInversion(consulta);
                });

            Assert.Contains(Ws + "ConsultaLR.xsd", peticion);
            var bien = Assert.Single(respuesta.RegistroRespuestaConsultaBienesInversion.ToList()).DetalleBienInversion;
            Assert.Equal("GRUA-2", bien.IdentificacionBien);
            Assert.Equal("AUT-2", bien.NumRegistroAcuerdoFacturacion);
        }

        /// <summary>The namespaces of the first commit's factrecibidas/Reference.cs, as its types name them.</summary>
        private const string WsReference = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/aeat/ssii/igic/ws/";

        private static T Leer<T>(string raiz, string xml, string ws = Ws)
        {
            var serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(raiz) { Namespace = ws + "RespuestaConsultaLR.xsd" });
            return (T)serializer.Deserialize(new StringReader(
                "<siiLRRC:" + raiz + " xmlns:siiLRRC=\"" + ws + "RespuestaConsultaLR.xsd\" xmlns:sii=\"" + ws + "SuministroInformacion.xsd\">" + xml + "</siiLRRC:" + raiz + ">"));
        }

        [Fact]
        public void FirstCommitReplyTypes_ReadTheirValueListsFromTheReply()
        {
            var emitida = Leer<Cobros.RegistroRespuestaConsultaEmitidasType>("RegistroRespuestaConsultaLRFacturasEmitidas",
                "<siiLRRC:DatosFacturaEmitida><siiLRRC:VariosDestinatarios>S</siiLRRC:VariosDestinatarios>"
                + "<siiLRRC:Cobros>S</siiLRRC:Cobros></siiLRRC:DatosFacturaEmitida>");
            var bienes = Leer<Recibidas.RegistroRespuestaConsultaBienesType>("RegistroRespuestaConsultaLRBienesInversion",
                "<siiLRRC:DatosBienInversion><sii:NumRegistroAutorizacionFacturacion>AUT-3</sii:NumRegistroAutorizacionFacturacion></siiLRRC:DatosBienInversion>"
                + "<siiLRRC:EstadoFactura><siiLRRC:EstadoRegistro>AceptadaConErrores</siiLRRC:EstadoRegistro></siiLRRC:EstadoFactura>", WsReference);
            var pago = Leer<Recibidas.DatosPagoCobroType>("DatosPago",
                "<sii:Fecha>09-03-2024</sii:Fecha><sii:Importe>53.50</sii:Importe><sii:Medio>02</sii:Medio>", WsReference);
            var factura = Leer<Recibidas.FacturaRespuestaExpedidaType>("DatosFacturaEmitida",
                "<siiLRRC:TipoFactura>F2</siiLRRC:TipoFactura><siiLRRC:ImporteTotal>107.00</siiLRRC:ImporteTotal>");

            Assert.Equal("S", emitida.DatosFacturaEmitida.Cobros.ToString());
            Assert.Equal("S", emitida.DatosFacturaEmitida.VariosDestinatarios.ToString());
            Assert.Equal("AUT-3", bienes.DatosBienInversion.NumRegistroAutorizacionFacturacion);
            Assert.Equal("AceptadaConErrores", bienes.EstadoFactura.EstadoRegistro.ToString());
            Assert.Equal("Item02", pago.Medio.ToString());
            Assert.Equal("F2", factura.TipoFactura.ToString());
            Assert.Equal("107.00", factura.ImporteTotal);
        }
    }
}
