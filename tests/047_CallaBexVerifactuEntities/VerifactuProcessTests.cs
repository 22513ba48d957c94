using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using CallaBex.Verifactu.Entities;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using Xunit;

namespace Tests.CallaBexVerifactuEntities
{
    public class VerifactuProcessTests : IDisposable
    {
        private const string Emisor = "B12345678";
        private static readonly DateTime Generado = new DateTime(2024, 5, 1, 10, 30, 0);

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "t047_" + Guid.NewGuid().ToString("N"));
        private readonly string _pfx;

        public VerifactuProcessTests()
        {
            Directory.CreateDirectory(_folder);
            _pfx = Path.Combine(_folder, "firma.pfx");
            File.WriteAllBytes(_pfx, Convert.FromBase64String(Tests.CallaBexERPSignXAdES.SignXAdESTests.Pfx));
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private Config NewConfig(bool firmar)
        {
            return new Config
            {
                TraceFile = Path.Combine(_folder, "trace.log"),
                CertificateFileName = _pfx,
                CertificatePassword = "1234",
                FirmarDocumento = firmar,
                UrlQR = "https://qr.example/ValidarQR"
            };
        }

        private static RegistroFacturacionAltaCom Alta(string emisor, string numSerie, object encadenamiento)
        {
            var alta = new RegistroFacturacionAltaCom
            {
                IDVersion = VersionEnum.Item10,
                IDFactura = new IDFacturaExpedidaCom { IDEmisorFactura = emisor, NumSerieFactura = numSerie, FechaExpedicionFactura = "01-05-2024" },
                NombreRazonEmisor = "Empresa Prueba SL",
                TipoFactura = ClaveTipoFacturaEnum.F1,
                DescripcionOperacion = "Venta",
                CuotaTotal = "21.00",
                ImporteTotal = "121.00",
                Encadenamiento = new RegistroFacturacionAltaTypeEncadenamientoCom { Item = encadenamiento },
                SistemaInformatico = new SistemaInformaticoCom { Item = Emisor, NombreRazon = "Empresa Prueba SL", NombreSistemaInformatico = "ERP", IdSistemaInformatico = "01", Version = "1.0", NumeroInstalacion = "1" },
                FechaHoraHusoGenRegistro = Generado,
                TipoHuella = TipoHuellaEnum.Item01
            };
            alta.AddDesglose(new DetalleCom { Impuesto = ImpuestoEnum.Item01, ImpuestoSpecified = true, Item = CalificacionOperacionEnum.S1, TipoImpositivo = "21", BaseImponibleOimporteNoSujeto = "100.00", CuotaRepercutida = "21.00" });
            return alta;
        }

        private Process Generated(RegistroFacturacionAltaCom alta, bool firmar, string output)
        {
            var process = new Process { ShowProgressbar = false, Config = NewConfig(firmar), FacturasEmitidasCom = alta, OutputFileName = output };
            process.GenerateCom();
            return process;
        }

        private static string Sha256(string text)
        {
            using (SHA256 sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        private static string Huella(string numSerie, string huellaAnterior)
        {
            return Sha256("IDEmisorFactura=" + Emisor + "&NumSerieFactura=" + numSerie + "&FechaExpedicionFactura=01-05-2024"
                + "&TipoFactura=F1&CuotaTotal=21.00&ImporteTotal=121.00&Huella=" + huellaAnterior
                + "&FechaHoraHusoGenRegistro=" + Generado.ToString("yyyy-MM-ddTHH:mm:sszzz"));
        }

        [Fact]
        public void ChainsEachInvoiceRecordToThePreviousRecordsFingerprint()
        {
            var primera = Alta(Emisor, "A-1", PrimerRegistroCadenaEnum.S);
            string salida1 = Path.Combine(_folder, "A-1.xml");
            Generated(primera, false, salida1);

            Assert.Equal(Huella("A-1", ""), primera.Huella);
            string xml1 = File.ReadAllText(salida1);
            Assert.Contains("<sum1:Huella>" + primera.Huella + "</sum1:Huella>", xml1);
            Assert.Contains("<sum1:PrimerRegistroCadena>S</sum1:PrimerRegistroCadena>", xml1);
            Assert.Contains("<sum1:CalificacionOperacion>S1</sum1:CalificacionOperacion>", xml1);

            var anterior = new EncadenamientoFacturaAnteriorCom { IDEmisorFactura = Emisor, NumSerieFactura = "A-1", FechaExpedicionFactura = "01-05-2024", Huella = primera.Huella };
            var segunda = Alta(Emisor, "A-2", anterior);
            string salida2 = Path.Combine(_folder, "A-2.xml");
            Generated(segunda, false, salida2);

            Assert.Equal(Huella("A-2", primera.Huella), segunda.Huella);
            var doc = new XmlDocument();
            doc.Load(salida2);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("sum1", "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd");
            Assert.Equal(primera.Huella, doc.SelectSingleNode("//sum1:Encadenamiento/sum1:RegistroAnterior/sum1:Huella", ns).InnerText);
            Assert.Equal(segunda.Huella, doc.SelectSingleNode("/*/sum1:Huella", ns).InnerText);
        }

        [Fact]
        public void AnIssuerIdShorterThanNineCharactersGetsNoFingerprint()
        {
            var alta = Alta("B1234", "A-1", PrimerRegistroCadenaEnum.S);

            Generated(alta, false, Path.Combine(_folder, "corta.xml"));

            Assert.Null(alta.Huella);
        }

        [Fact]
        public void SignsTheInvoiceRecordWithTheConfiguredCertificate()
        {
            var alta = Alta(Emisor, "A-1", PrimerRegistroCadenaEnum.S);
            string salida = Path.Combine(_folder, "firmada.xml");

            Process process = Generated(alta, true, salida);
            Assert.True(File.Exists(salida), process.InfoError?.Categoria + ": " + process.InfoError?.Detalle);

            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(salida);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
            XmlNode signature = doc.SelectSingleNode("/*/ds:Signature", ns);
            Assert.NotNull(signature);
            Assert.False(string.IsNullOrEmpty(process.SignatureString));
            Assert.Equal(process.SignatureString, signature.SelectSingleNode("ds:SignatureValue", ns).InnerText.TrimEnd());
            Assert.Contains(alta.Huella, doc.OuterXml);
        }

        [Fact]
        public void RecordsAnEventWithItsOwnFingerprint()
        {
            var evento = new EventoCom
            {
                SistemaInformatico = new SistemaInformaticoCom { Item = Emisor, NombreRazon = "Empresa Prueba SL", NombreSistemaInformatico = "ERP", IdSistemaInformatico = "01", Version = "1.0", NumeroInstalacion = "1" },
                ObligadoEmision = new PersonaFisicaJuridicaESCom { NombreRazon = "Empresa Prueba SL", NIF = Emisor },
                FechaHoraHusoGenEvento = Generado,
                TipoEvento = TipoEventoEnum.Item04,
                DatosPropiosEvento = new DatosPropiosEventoCom
                {
                    Item = new LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom
                    {
                        RealizadoProcesoSobreIntegridadHuellasRegFacturacion = SiNoEnum.S,
                        RealizadoProcesoSobreIntegridadFirmasRegFacturacion = SiNoEnum.N,
                        RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion = SiNoEnum.S,
                        RealizadoProcesoSobreTrazabilidadFechasRegFacturacion = SiNoEnum.N
                    }
                },
                Encadenamiento = new EncadenamientoCom { Item = "S" },
                TipoHuella = TipoHuellaEnum.Item01
            };
            string salida = Path.Combine(_folder, "evento.xml");
            var process = new Process { ShowProgressbar = false, Config = NewConfig(false), EventoCom = evento, OutputFileName = salida };

            process.GenerateCom();

            Assert.Equal(Sha256("NIF=" + Emisor + "&ID=&IdSistemaInformatico=01&Version=1.0&NumeroInstalacion=1&NIF=" + Emisor
                + "&TipoEvento=Item04&HuellaEvento=S&FechaHoraHusoGenEvento=" + Generado.ToString("yyyy-MM-ddTHH:mm:sszzz")), evento.HuellaEvento);
            var doc = new XmlDocument();
            doc.Load(salida);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("sf", "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd");
            Assert.Equal("04", doc.SelectSingleNode("//sf:TipoEvento", ns).InnerText);
            Assert.Equal("S", doc.SelectSingleNode("//sf:RealizadoProcesoSobreIntegridadHuellasRegFacturacion", ns).InnerText);
            Assert.Equal("N", doc.SelectSingleNode("//sf:RealizadoProcesoSobreIntegridadFirmasRegFacturacion", ns).InnerText);
            Assert.Equal(evento.HuellaEvento, doc.SelectSingleNode("//sf:HuellaEvento", ns).InnerText);
        }

        [Fact]
        public void GeneratesARecordWhenNoOutputFileIsGiven()
        {
            var alta = Alta(Emisor, "A-1", PrimerRegistroCadenaEnum.S);
            var process = new Process { ShowProgressbar = false, Config = NewConfig(false), FacturasEmitidasCom = alta };

            Assert.True(process.GenerateCom(), process.InfoError?.Detalle);
            Assert.Equal(alta.Huella, process.GetStringVerifactu);
        }

        [Fact]
        public void ASubmissionWhoseAttachedFileIsMissingFailsAndNamesTheFile()
        {
            var envio = new RegFactuSistemaFacturacionCom
            {
                Cabecera = new CabeceraCom { ObligadoEmision = new PersonaFisicaJuridicaESCom { NombreRazon = "Empresa Prueba SL", NIF = Emisor } }
            };
            var alta = Alta(Emisor, "A-1", PrimerRegistroCadenaEnum.S);
            alta.Huella = Huella("A-1", "");
            envio.AddRegistroAlta(alta);
            Config config = NewConfig(false);
            config.EnvioDiferido = true;
            string adjunto = Path.Combine(_folder, "Ticket_A-0.xml");
            var process = new Process { ShowProgressbar = false, Config = config, RegFactuSistemaFacturacionCom = envio, OutputFileName = Path.Combine(_folder, "envio.xml") };
            process.FilesToAttachInFormatCE = new[] { adjunto };

            Assert.False(process.GenerateCom());

            Assert.Contains(adjunto, process.InfoError.Detalle);
            Assert.False(File.Exists(Path.Combine(_folder, "envio.xml")));
        }

        [Fact]
        public void ValidatingASignedXsigOutputKeepsTheFile()
        {
            string salida = Path.Combine(_folder, "A-1.xsig");
            Process process = Generated(Alta(Emisor, "A-1", PrimerRegistroCadenaEnum.S), true, salida);
            Assert.True(File.Exists(salida), process.InfoError?.Detalle);

            process.ValidateSignature(salida);

            Assert.True(File.Exists(salida));
        }

        private const string Respuesta =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Header/><env:Body>" +
            "<tikR:RespuestaRegFactuSistemaFacturacion xmlns:tikR=\"https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd\" xmlns:tik=\"https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd\">" +
            "<tikR:CSV>A-CSV12345</tikR:CSV>" +
            "<tikR:Cabecera><tik:ObligadoEmision><tik:NombreRazon>Empresa Prueba SL</tik:NombreRazon><tik:NIF>B12345678</tik:NIF></tik:ObligadoEmision></tikR:Cabecera>" +
            "<tikR:TiempoEsperaEnvio>60</tikR:TiempoEsperaEnvio>" +
            "<tikR:EstadoEnvio>Correcto</tikR:EstadoEnvio>" +
            "<tikR:RespuestaLinea><tikR:IDFactura><tik:IDEmisorFactura>B12345678</tik:IDEmisorFactura><tik:NumSerieFactura>A-1</tik:NumSerieFactura><tik:FechaExpedicionFactura>01-05-2024</tik:FechaExpedicionFactura></tikR:IDFactura>" +
            "<tikR:EstadoRegistro>AceptadoConErrores</tikR:EstadoRegistro><tikR:CodigoErrorRegistro>1100</tikR:CodigoErrorRegistro></tikR:RespuestaLinea>" +
            "</tikR:RespuestaRegFactuSistemaFacturacion></env:Body></env:Envelope>";

        private const string Registro =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<sum:RegFactuSistemaFacturacion xmlns:sum=\"https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroLR.xsd\">" +
            "<sum:Cabecera /></sum:RegFactuSistemaFacturacion>";

        /// <summary>A one-request HTTP server on 127.0.0.1 that answers with the given status and body.</summary>
        private static string Serve(int status, string body, Action<string> received)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port + "/wlpl/TIKE-CONT/ws/SistemaFacturacion/VerifactuSOAP/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() =>
            {
                HttpListenerContext context = listener.GetContext();
                using (var reader = new StreamReader(context.Request.InputStream))
                    received(reader.ReadToEnd());
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
                // Not stopped here: under Mono, Stop right after Close can cut the answer short.
            }) { IsBackground = true }.Start();
            return url;
        }

        private Process Sender(string host, out string registro)
        {
            registro = Path.Combine(_folder, "registro.xml");
            File.WriteAllText(registro, Registro);
            Config config = NewConfig(true);
            config.EnvioDiferido = true;
            config.SendFact = new SendFact { XmlFact = registro, Host = host };
            return new Process { ShowProgressbar = false, Config = config };
        }

        [Fact]
        public void SendPostsTheSavedRecordInASoapEnvelopeAndReadsTheAgencyReply()
        {
            string request = null;
            string host = Serve(200, Respuesta, body => request = body);
            Process process = Sender(host, out string registro);

            Assert.True(process.Send(), process.InfoError?.Detalle);

            var sent = new XmlDocument();
            sent.LoadXml(request);
            Assert.Equal("Envelope", sent.DocumentElement.LocalName);
            Assert.Equal("http://schemas.xmlsoap.org/soap/envelope/", sent.DocumentElement.NamespaceURI);
            Assert.Equal("RegFactuSistemaFacturacion", sent.DocumentElement.LastChild.FirstChild.LocalName);
            Assert.Equal("A-CSV12345", process.RespuestaEnvioCom.CSV);
            IRespuestaExpedidaCom linea = Assert.Single(process.RespuestaEnvioCom.RespuestaLinea);
            Assert.Equal("A-1", linea.IDFactura.NumSerieFactura);
            Assert.Equal(EstadoRegistroEnum.AceptadoConErrores, linea.EstadoRegistro);
            Assert.Equal("1100", linea.CodigoErrorRegistro);
            Assert.False(File.Exists(Path.Combine(_folder, "registro_Send.xml")));
            Assert.True(File.Exists(registro));
        }

        [Fact]
        public void SendReportsAnEnvioErrorWhenTheServerRefusesTheRecord()
        {
            string host = Serve(500, "<fault>Error interno</fault>", body => { });
            Process process = Sender(host, out _);

            Assert.False(process.Send());

            Assert.Equal("Envio", process.InfoError.Categoria);
            Assert.Contains("Error interno", process.InfoError.Detalle);
        }
    }
}
