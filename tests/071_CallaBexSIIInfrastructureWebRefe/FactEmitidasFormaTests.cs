using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Repositories.Facturas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Enum;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11
{
    /// <summary>
    /// A SOAP server on this machine: answers each call with the next reply it was given and keeps
    /// the bodies of the requests it got.
    /// </summary>
    internal sealed class FormaSoapServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;
        private readonly List<XElement> _bodies = new List<XElement>();
        public readonly string Url;

        public FormaSoapServer(params string[] replies)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/ogasuna/sii/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            _thread = new Thread(() =>
            {
                foreach (string reply in replies)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        XElement body = XDocument.Parse(reader.ReadToEnd()).Root.Elements().Last().Elements().First();
                        lock (_bodies) _bodies.Add(body);
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(GipuzkoaV11Forma.Envelope(reply));
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true };
            _thread.Start();
        }

        /// <summary>The body element of the request the server got in the given place.</summary>
        public XElement Body(int index)
        {
            lock (_bodies) return _bodies[index];
        }

        public void Dispose()
        {
            _listener.Close();
            _thread.Join(1000);
        }
    }

    /// <summary>What the form tests of the provincial 1.1 services share.</summary>
    internal static class GipuzkoaV11Forma
    {
        public const string Ws = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/";

        /// <summary>The prefixes a reply names its namespaces by.</summary>
        public const string Ns = " xmlns:sii=\"" + Ws + "SuministroInformacion.xsd\" xmlns:siiR=\"" + Ws + "RespuestaSuministro.xsd\"" +
                                 " xmlns:siiLRRC=\"" + Ws + "RespuestaConsultaLR.xsd\"";

        private static readonly Dictionary<string, string> Prefixes = new Dictionary<string, string>
        {
            { Ws + "SuministroInformacion.xsd", "sii" },
            { Ws + "SuministroLR.xsd", "siiLR" },
            { Ws + "ConsultaLR.xsd", "siiLRC" },
            { Ws + "RespuestaSuministro.xsd", "siiR" },
            { Ws + "RespuestaConsultaLR.xsd", "siiLRRC" },
        };

        public static string Envelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Body>" +
                   body + "</env:Body></env:Envelope>";
        }

        /// <summary>
        /// An element's name, namespace and children in their order, as prefix:name(children...),
        /// down to the depth given.
        /// </summary>
        public static string Shape(XElement element, int depth = int.MaxValue)
        {
            string prefix;
            string name = (Prefixes.TryGetValue(element.Name.NamespaceName, out prefix) ? prefix : "?" + element.Name.NamespaceName) + ":" + element.Name.LocalName;
            return element.HasElements && depth > 0 ? name + "(" + string.Join(" ", element.Elements().Select(e => Shape(e, depth - 1))) + ")" : name;
        }

        /// <summary>
        /// Builds a repository as the locator does, over the web-reference's own SOAP client, sent
        /// to the server under the endpoint key the client names.
        /// </summary>
        public static T Repository<T>(FormaSoapServer server, string endpointKey, Func<string, ISiiConfig, T> create)
        {
            var config = new GipuzkoaV11TestConfig();
            config.Endpoints[endpointKey] = server.Url;
            return GipuzkoaV11Test.Repository(create, config);
        }
    }

    /// <summary>
    /// The issued-invoices book of the 1.1 service (its records as the service's schema lays them
    /// out) and its query, through the repository and the web reference's SOAP client.
    /// </summary>
    public class FactEmitidasFormaTests
    {
        [Fact]
        public void AltaFacturasEmitidas_SendsTheRecordInTheServiceShape()
        {
            var alta = new AltaFacturasEmitidas();
            alta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            alta.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            alta.Cabecera.Titular.NIF = "B20000000";
            alta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            var factura = alta.FacturasEmitidas.Create();
            factura.PeriodoImpositivo.Ejercicio = "2018";
            factura.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            factura.IDFactura.NumSerieFacturaEmisor = "E-18/0005";
            factura.IDFactura.FechaExpedicionFacturaEmisor = "02-07-2018";
            factura.IDFactura.IDEmisorFactura.NIF = "B20000000";
            var detalle = factura.FacturaEmitidaDetalle;
            detalle.TipoFactura = ClaveTipoFacturaType.R1;
            detalle.TipoRectificativa = ClaveTipoRectificativaType.I;
            detalle.TipoRectificativaSpecified = true;
            var rectificada = detalle.FacturasRectificadas.Create();
            rectificada.NumSerieFacturaEmisor = "E-18/0001";
            rectificada.FechaExpedicionFacturaEmisor = "01-07-2018";
            detalle.FacturasRectificadas.Add(rectificada);
            detalle.ImporteTotal = "-121.00";
            detalle.DescripcionOperacion = "ABONO";
            detalle.FacturaSimplificadaArticulos72_73 = SimplificadaCualificadaType.S;
            detalle.FacturaSimplificadaArticulos72_73Specified = true;
            var inmueble = detalle.DatosInmueble.Create();
            inmueble.SituacionInmueble = SituacionInmuebleType.Item1;
            inmueble.ReferenciaCatastral = "9872023VH5797S0001WX";
            detalle.DatosInmueble.Add(inmueble);
            detalle.FacturaSinIdentifDestinatarioAritculo61d = CompletaSinDestinatarioType.S;
            detalle.FacturaSinIdentifDestinatarioAritculo61dSpecified = true;
            detalle.Contraparte.NIF = "A20000000";
            detalle.Contraparte.NombreRazon = "CLIENTE SA";
            var noExenta = detalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta;
            noExenta.TipoNoExenta = TipoOperacionSujetaNoExentaType.S1;
            var iva = noExenta.DesgloseIVA.Create();
            iva.TipoImpositivo = "21";
            iva.BaseImponible = "-100.00";
            iva.CuotaRepercutida = "-21.00";
            noExenta.DesgloseIVA.Add(iva);
            alta.FacturasEmitidas.Add(factura);
            const string reply = "<siiR:RespuestaLRFacturasEmitidas" + GipuzkoaV11Forma.Ns + "><siiR:CSV>CSV-FE</siiR:CSV>" +
                                 "<siiR:EstadoEnvio>Correcto</siiR:EstadoEnvio></siiR:RespuestaLRFacturasEmitidas>";

            using (var server = new FormaSoapServer(reply))
            {
                var respuesta = GipuzkoaV11Forma.Repository(server, "EndpointSuministroFactEmitidas",
                    (key, config) => new FacturasEmitidasRepository(key, null, null, config, new FactEmitidasWsProxy())).AltaFacturasEmitidas(alta);

                Assert.Equal(
                    "siiLR:SuministroLRFacturasEmitidas(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF) sii:TipoComunicacion) " +
                    "siiLR:RegistroLRFacturasEmitidas(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) " +
                    "siiLR:IDFactura(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor) " +
                    "siiLR:FacturaExpedida(sii:TipoFactura sii:TipoRectificativa " +
                    "sii:FacturasRectificadas(sii:IDFacturaRectificada(sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor)) " +
                    "sii:ClaveRegimenEspecialOTrascendencia sii:ImporteTotal sii:DescripcionOperacion sii:FacturaSimplificadaArticulos7.2_7.3 " +
                    "sii:DatosInmueble(sii:DetalleInmueble(sii:SituacionInmueble sii:ReferenciaCatastral)) " +
                    "sii:FacturaSinIdentifDestinatarioAritculo6.1.d sii:Contraparte(sii:NombreRazon sii:NIF) " +
                    "sii:TipoDesglose(sii:DesgloseFactura(sii:Sujeta(sii:NoExenta(sii:TipoNoExenta " +
                    "sii:DesgloseIVA(sii:DetalleIVA(sii:TipoImpositivo sii:BaseImponible sii:CuotaRepercutida)))))))))",
                    GipuzkoaV11Forma.Shape(server.Body(0)));
                Assert.Equal("CSV-FE", respuesta.CSV);
            }
        }

        [Fact]
        public void ConsultaFacturasEmitidas_AsksUnderTheOperationName_AndReadsTheInvoiceData()
        {
            var consulta = new ConsultaFacturasEmitidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroFacturas.PeriodoImpositivo.Ejercicio = "2018";
            consulta.FiltroFacturas.PeriodoImpositivo.Periodo = TipoPeriodoType.Item07;
            consulta.FiltroFacturas.FechaPresentacion.Desde = "01-07-2018";
            consulta.FiltroFacturas.FechaPresentacion.Hasta = "31-07-2018";
            consulta.FiltroFacturas.FechaCuadre.Desde = "01-08-2018";
            consulta.FiltroFacturas.FechaCuadre.Hasta = "31-08-2018";
            consulta.FiltroFacturas.ClavePaginacion.NumSerieFacturaEmisor = "E-18/0004";
            consulta.FiltroFacturas.ClavePaginacion.FechaExpedicionFacturaEmisor = "01-07-2018";
            consulta.FiltroFacturas.ClavePaginacion.IDEmisorFactura.NIF = "B20000000";
            const string reply =
                "<siiLRRC:RespuestaConsultaLRFacturasEmitidas" + GipuzkoaV11Forma.Ns + ">" +
                "<siiLRRC:IndicadorPaginacion>N</siiLRRC:IndicadorPaginacion><siiLRRC:ResultadoConsulta>ConDatos</siiLRRC:ResultadoConsulta>" +
                "<siiLRRC:RegistroRespuestaConsultaLRFacturasEmitidas>" +
                "<siiLRRC:IDFactura><sii:IDEmisorFactura><sii:NIF>B20000000</sii:NIF></sii:IDEmisorFactura>" +
                "<sii:NumSerieFacturaEmisor>E-18/0005</sii:NumSerieFacturaEmisor><sii:FechaExpedicionFacturaEmisor>02-07-2018</sii:FechaExpedicionFacturaEmisor></siiLRRC:IDFactura>" +
                "<siiLRRC:DatosFacturaEmitida><siiLRRC:TipoFactura>R1</siiLRRC:TipoFactura>" +
                "<siiLRRC:ClaveRegimenEspecialOTrascendencia>01</siiLRRC:ClaveRegimenEspecialOTrascendencia>" +
                "<siiLRRC:ImporteTotal>-121.00</siiLRRC:ImporteTotal><siiLRRC:DescripcionOperacion>ABONO</siiLRRC:DescripcionOperacion>" +
                "<siiLRRC:DatosInmueble><siiLRRC:DetalleInmueble><sii:SituacionInmueble>1</sii:SituacionInmueble>" +
                "<sii:ReferenciaCatastral>9872023VH5797S0001WX</sii:ReferenciaCatastral></siiLRRC:DetalleInmueble></siiLRRC:DatosInmueble>" +
                "<siiLRRC:Contraparte><sii:NombreRazon>CLIENTE SA</sii:NombreRazon><sii:NIF>A20000000</sii:NIF></siiLRRC:Contraparte>" +
                "</siiLRRC:DatosFacturaEmitida></siiLRRC:RegistroRespuestaConsultaLRFacturasEmitidas>" +
                "</siiLRRC:RespuestaConsultaLRFacturasEmitidas>";

            using (var server = new FormaSoapServer(reply))
            {
                var respuesta = GipuzkoaV11Forma.Repository(server, "EndpointSuministroFactEmitidas",
                    (key, config) => new FacturasEmitidasRepository(key, null, null, config, new FactEmitidasWsProxy())).ConsultaFacturasEmitidas(consulta);

                Assert.Equal(
                    "siiLRC:ConsultaLRFacturasEmitidas(sii:Cabecera(sii:IDVersionSii sii:Titular(sii:NombreRazon sii:NIF)) " +
                    "siiLRC:FiltroConsulta(sii:PeriodoLiquidacion(sii:Ejercicio sii:Periodo) siiLRC:FechaPresentacion(sii:Desde sii:Hasta) " +
                    "siiLRC:FechaCuadre(sii:Desde sii:Hasta) " +
                    "siiLRC:ClavePaginacion(sii:IDEmisorFactura(sii:NIF) sii:NumSerieFacturaEmisor sii:FechaExpedicionFacturaEmisor)))",
                    GipuzkoaV11Forma.Shape(server.Body(0)));
                var factura = Assert.Single(respuesta.RespuestaConsultaLrFacturasEmitidas.ToList()).DatosFacturaEmitida;
                Assert.Equal("ABONO", factura.DescripcionOperacion);
                Assert.Equal("-121.00", factura.ImporteTotal);
                Assert.Equal("CLIENTE SA", factura.Contraparte.NombreRazon);
                Assert.Equal("9872023VH5797S0001WX", Assert.Single(factura.DatosInmueble.ToList()).ReferenciaCatastral);
            }
        }

        [Fact]
        public void ConsultaFacturasEmitidas_ACounterpartWithoutIDOtro_IsAskedByNif()
        {
            var consulta = new ConsultaFacturasEmitidas();
            consulta.Cabecera.IDVersionSii = VersionSiiType.Item11;
            consulta.Cabecera.Titular.NIF = "B20000000";
            consulta.Cabecera.Titular.NombreRazon = "EMPRESA SL";
            consulta.FiltroFacturas.Contraparte.IDOtro = null;
            consulta.FiltroFacturas.Contraparte.NIF = "A20000000";
            consulta.FiltroFacturas.Contraparte.NombreRazon = "CLIENTE SA";

            using (var server = new FormaSoapServer(
                "<siiLRRC:RespuestaConsultaLRFacturasEmitidas" + GipuzkoaV11Forma.Ns + "><siiLRRC:ResultadoConsulta>SinDatos</siiLRRC:ResultadoConsulta></siiLRRC:RespuestaConsultaLRFacturasEmitidas>"))
            {
                GipuzkoaV11Forma.Repository(server, "EndpointSuministroFactEmitidas",
                    (key, config) => new FacturasEmitidasRepository(key, null, null, config, new FactEmitidasWsProxy())).ConsultaFacturasEmitidas(consulta);

                Assert.Contains("siiLRC:Contraparte(sii:NombreRazon sii:NIF)", GipuzkoaV11Forma.Shape(server.Body(0)));
            }
        }
    }
}
