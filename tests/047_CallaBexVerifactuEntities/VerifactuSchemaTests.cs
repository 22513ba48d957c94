using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using CallaBex.Verifactu.Entities;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using Xunit;

namespace Tests.CallaBexVerifactuEntities
{
    /// <summary>
    /// A record is generated and validated against the agency's schemas beside the DLL, gets its
    /// fingerprint and QR link, and is then sent in a submission to a server on 127.0.0.1.
    /// </summary>
    public class VerifactuSchemaTests : IDisposable
    {
        private const string Emisor = "B12345678";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "t047s_" + Guid.NewGuid().ToString("N"));
        private readonly string _pfx;

        public VerifactuSchemaTests()
        {
            Directory.CreateDirectory(_folder);
            _pfx = Path.Combine(_folder, "firma.pfx");
            File.WriteAllBytes(_pfx, Convert.FromBase64String(Tests.CallaBexERPSignXAdES.SignXAdESTests.Pfx));
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private Config NewConfig()
        {
            return new Config
            {
                TraceFile = Path.Combine(_folder, "trace.log"),
                CertificateFileName = _pfx,
                CertificatePassword = "1234",
                FirmarDocumento = true,
                UrlQR = "https://qr.example/ValidarQR"
            };
        }

        private static RegistroFacturacionAltaCom Alta()
        {
            var alta = new RegistroFacturacionAltaCom
            {
                IDVersion = VersionEnum.Item10,
                IDFactura = new IDFacturaExpedidaCom { IDEmisorFactura = Emisor, NumSerieFactura = "F/7", FechaExpedicionFactura = "02-06-2024" },
                NombreRazonEmisor = "Talleres Norte SL",
                TipoFactura = ClaveTipoFacturaEnum.F1,
                DescripcionOperacion = "Reparación",
                CuotaTotal = "10.50",
                ImporteTotal = "60.50",
                Encadenamiento = new RegistroFacturacionAltaTypeEncadenamientoCom { Item = PrimerRegistroCadenaEnum.S },
                SistemaInformatico = new SistemaInformaticoCom { Item = Emisor, NombreRazon = "Talleres Norte SL", NombreSistemaInformatico = "ERP", IdSistemaInformatico = "01", Version = "1.0", NumeroInstalacion = "1" },
                FechaHoraHusoGenRegistro = new DateTime(2024, 6, 2, 9, 15, 0),
                TipoHuella = TipoHuellaEnum.Item01
            };
            alta.AddDesglose(new DetalleCom { Impuesto = ImpuestoEnum.Item01, ImpuestoSpecified = true, Item = CalificacionOperacionEnum.S1, TipoImpositivo = "21", BaseImponibleOimporteNoSujeto = "50.00", CuotaRepercutida = "10.50" });
            return alta;
        }

        private static RegFactuSistemaFacturacionCom Envio(RegistroFacturacionAltaCom alta)
        {
            var envio = new RegFactuSistemaFacturacionCom
            {
                Cabecera = new CabeceraCom { ObligadoEmision = new PersonaFisicaJuridicaESCom { NombreRazon = "Talleres Norte SL", NIF = Emisor } }
            };
            envio.AddRegistroAlta(alta);
            return envio;
        }

        private const string Respuesta =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Header/><env:Body>" +
            "<tikR:RespuestaRegFactuSistemaFacturacion xmlns:tikR=\"https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd\" xmlns:tik=\"https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd\">" +
            "<tikR:CSV>A-CSV777</tikR:CSV><tikR:TiempoEsperaEnvio>60</tikR:TiempoEsperaEnvio><tikR:EstadoEnvio>Correcto</tikR:EstadoEnvio>" +
            "<tikR:RespuestaLinea><tikR:IDFactura><tik:IDEmisorFactura>B12345678</tik:IDEmisorFactura><tik:NumSerieFactura>F/7</tik:NumSerieFactura><tik:FechaExpedicionFactura>02-06-2024</tik:FechaExpedicionFactura></tikR:IDFactura>" +
            "<tikR:EstadoRegistro>Correcto</tikR:EstadoRegistro></tikR:RespuestaLinea>" +
            "</tikR:RespuestaRegFactuSistemaFacturacion></env:Body></env:Envelope>";

        /// <summary>A one-request HTTP server on 127.0.0.1 that answers with the agency's reply.</summary>
        private static string Serve(Action<string> received)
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
                byte[] bytes = Encoding.UTF8.GetBytes(Respuesta);
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }) { IsBackground = true }.Start();
            return url;
        }

        [Fact]
        public void GeneratesValidatesAndSendsARecordWithItsFingerprintAndQRLink()
        {
            RegistroFacturacionAltaCom alta = Alta();
            var registro = new Process { ShowProgressbar = false, Config = NewConfig(), FacturasEmitidasCom = alta, OutputFileName = Path.Combine(_folder, "F7.xml") };

            Assert.True(registro.GenerateCom(), registro.InfoError?.Categoria + ": " + registro.InfoError?.Detalle);

            Assert.Equal(64, registro.GetStringVerifactu.Length);
            Assert.Equal(alta.Huella, registro.GetStringVerifactu);
            Assert.Equal("https://qr.example/ValidarQR?nif=B12345678&numserie=F%2F7&fecha=02-06-2024&importe=60.50", registro.GetStringQR);

            string enviado = null;
            Config config = NewConfig();
            config.SendFact = new SendFact { Host = Serve(body => enviado = body) };
            var envio = new Process { ShowProgressbar = false, Config = config, RegFactuSistemaFacturacionCom = Envio(alta), OutputFileName = Path.Combine(_folder, "envio.xml") };

            Assert.True(envio.GenerateCom(), envio.InfoError?.Categoria + ": " + envio.InfoError?.Detalle);

            var doc = new XmlDocument();
            doc.LoadXml(enviado);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("sum1", "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd");
            Assert.Equal(alta.Huella, doc.SelectSingleNode("//sum1:RegistroAlta/sum1:Huella", ns).InnerText);
            Assert.Equal("A-CSV777", envio.RespuestaEnvioCom.CSV);
            Assert.Equal(EstadoRegistroEnum.Correcto, Assert.Single(envio.RespuestaEnvioCom.RespuestaLinea).EstadoRegistro);
        }

        [Fact]
        public void ASubmissionWhoseRecordLacksItsTotalIsRefusedByTheSchema()
        {
            RegistroFacturacionAltaCom alta = Alta();
            alta.ImporteTotal = null;
            Config config = NewConfig();
            config.EnvioDiferido = true;
            var envio = new Process { ShowProgressbar = false, Config = config, RegFactuSistemaFacturacionCom = Envio(alta), OutputFileName = Path.Combine(_folder, "envio.xml") };

            Assert.False(envio.GenerateCom());

            Assert.Equal("Esquema", envio.InfoError.Categoria);
            Assert.Contains("ImporteTotal", envio.InfoError.Detalle);
        }
    }
}
