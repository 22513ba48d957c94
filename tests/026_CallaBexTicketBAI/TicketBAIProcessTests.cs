using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using CallaBex.TicketBAI.Entities;
using CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0;
using CallaBex.TicketBAI.Entities.ComModel.Osatu.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Osatu.V1_0;
using Xunit;
using AnnulationHuellaTBAICom = CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0.HuellaTBAICom;
using AnnulationCabeceraFacturaTypeCom = CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0.CabeceraFacturaTypeCom;
using InvoiceHuellaTBAICom = CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.HuellaTBAICom;
using InvoiceCabeceraFacturaTypeCom = CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.CabeceraFacturaTypeCom;
using CommonCabeceraCom = CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.CabeceraCom;
using OsatuIDFacturaCom = CallaBex.TicketBAI.Entities.ComModel.Osatu.V1_0.IDFacturaCom;
using OsatuCabeceraCom = CallaBex.TicketBAI.Entities.ComModel.Osatu.V1_0.CabeceraCom;

namespace Tests.CallaBexTicketBAI
{
    public class TicketBAIProcessTests : IDisposable
    {
        private const string Emisor = "B12345678";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "t026_" + Guid.NewGuid().ToString("N"));
        private readonly string _pfx;

        public TicketBAIProcessTests()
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
                DeleteFiles = false,
                EnvioDiferido = true,
                UrlQR = "https://batuz.example/QRTBAI",
                SendFact = new SendFact { Territorio = "4" }
            };
        }

        private static SoftwareFacturacionTypeCom Software()
        {
            return new SoftwareFacturacionTypeCom
            {
                LicenciaTBAI = "TBAIPRUEBA0001",
                EntidadDesarrolladora = new EntidadDesarrolladoraTypeCom { Item_NIF = "B87654321" },
                Nombre = "ERP",
                Version = "1.0"
            };
        }

        private static TicketBaiCom Factura(string numero, EncadenamientoFacturaAnteriorTypeCom anterior)
        {
            return new TicketBaiCom
            {
                Cabecera = new CommonCabeceraCom { IDVersionTBAI = "1.2" },
                Sujetos = new SujetosCom
                {
                    Emisor = new EmisorCom { NIF = Emisor, ApellidosNombreRazonSocial = "Empresa Prueba SL", Territorio = "4" },
                    Destinatarios = new[]
                    {
                        new IDDestinatarioCom
                        {
                            Item_IDOtro = new IDOtroCom { CodigoPais = "FR", CodigoPaisSpecified = true, IDType = "Item02", ID = "FR12345678901" },
                            ApellidosNombreRazonSocial = "Client SARL"
                        }
                    }
                },
                Factura = new FacturaCom
                {
                    CabeceraFactura = new InvoiceCabeceraFacturaTypeCom { SerieFactura = "A", NumFactura = numero, FechaExpedicionFactura = "01-05-2024", HoraExpedicionFactura = "10:30:00" },
                    DatosFactura = new DatosFacturaTypeCom
                    {
                        DescripcionFactura = "Venta",
                        ImporteTotalFactura = "121,00",
                        Claves = new[] { new IDClaveTypeCom { ClaveRegimenIvaOpTrascendencia = "Item01" } }
                    },
                    TipoDesglose = new TipoDesgloseTypeCom
                    {
                        Item_DesgloseFacturaType = new DesgloseFacturaTypeCom
                        {
                            Sujeta = new SujetaTypeCom
                            {
                                NoExenta = new[]
                                {
                                    new DetalleNoExentaTypeCom
                                    {
                                        TipoNoExenta = "S1",
                                        DesgloseIVA = new[] { new DetalleIVATypeCom { BaseImponible = "100.00", TipoImpositivo = "21.00", CuotaImpuesto = "21.00" } }
                                    }
                                }
                            }
                        }
                    }
                },
                HuellaTBAI = new InvoiceHuellaTBAICom { EncadenamientoFacturaAnterior = anterior, Software = Software() }
            };
        }

        private static XmlDocument Load(string file, out XmlNamespaceManager ns)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(file);
            ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("T", "urn:ticketbai:emision");
            ns.AddNamespace("A", "urn:ticketbai:anulacion");
            ns.AddNamespace("O", "urn:ticketbai:osatu");
            ns.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
            return doc;
        }

        private Process Generated(Process process, string output)
        {
            process.Config = NewConfig();
            process.OutputFileName = output;
            Assert.True(process.GenerateCom(), process.MsgError);
            return process;
        }

        [Fact]
        public void GeneratesValidatesAndSendsTheInvoiceWithItsIdentifierAndQR()
        {
            string recibido = null;
            string host = Serve(200, Respuesta("00", ""), body => recibido = body);
            Config config = NewConfig();
            config.EnvioDiferido = false;
            config.SendFact = new SendFact { Territorio = "4", Host = host };
            var process = new Process { TicketBaiCom_V1_0 = Factura("1", null), Config = config, OutputFileName = Path.Combine(_folder, "A-1.txt") };

            Assert.True(process.GenerateCom(), process.MsgError);

            Assert.StartsWith("TBAI-" + Emisor + "-", process.GetStringTBAI);
            Assert.Contains("-" + process.SignatureString.Substring(0, 13) + "-", process.GetStringTBAI);
            Assert.StartsWith("https://batuz.example/QRTBAI?id=TBAI-" + Emisor + "-", process.GetStringQR);
            Assert.Contains("&s=A&nf=1&i=121.00&cr=", process.GetStringQR);
            var enviado = new XmlDocument();
            enviado.LoadXml(recibido);
            Assert.Equal("TicketBai", enviado.DocumentElement.LocalName);
            Assert.Equal("CSV-0001", process.TicketBaiResponseCom.Salida.CSV);
        }

        [Fact]
        public void AnInvoiceWithoutItsDescriptionIsRefusedByTheSchema()
        {
            TicketBaiCom factura = Factura("1", null);
            factura.Factura.DatosFactura.DescripcionFactura = null;
            var process = new Process { TicketBaiCom_V1_0 = factura, Config = NewConfig(), OutputFileName = Path.Combine(_folder, "A-1.txt") };

            Assert.False(process.GenerateCom());

            Assert.Contains("Esquema", process.MsgError);
            Assert.Contains("ImporteTotalFactura", process.MsgError);
            Assert.Equal("", process.GetStringTBAI);
        }

        [Fact]
        public void SignsTheInvoiceAndChainsTheNextOneToItsSignature()
        {
            string salida1 = Path.Combine(_folder, "A-1.txt");
            Process primera = Generated(new Process { TicketBaiCom_V1_0 = Factura("1", null) }, salida1);

            string original1 = Path.Combine(_folder, "A-1_Original.txt");
            XmlDocument doc1 = Load(original1, out XmlNamespaceManager ns);
            Assert.Equal(File.ReadAllText(original1), Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(salida1))));
            Assert.NotNull(doc1.SelectSingleNode("/T:TicketBai", ns));
            Assert.Equal("1.2", doc1.SelectSingleNode("/T:TicketBai/Cabecera/IDVersionTBAI", ns).InnerText);
            Assert.Equal("FR", doc1.SelectSingleNode("//Destinatarios/IDDestinatario/IDOtro/CodigoPais", ns).InnerText);
            Assert.Equal("02", doc1.SelectSingleNode("//Destinatarios/IDDestinatario/IDOtro/IDType", ns).InnerText);
            Assert.Equal("121.00", doc1.SelectSingleNode("//DatosFactura/ImporteTotalFactura", ns).InnerText);
            Assert.Equal("01", doc1.SelectSingleNode("//Claves/IDClave/ClaveRegimenIvaOpTrascendencia", ns).InnerText);
            Assert.Equal("21.00", doc1.SelectSingleNode("//DesgloseFactura/Sujeta/NoExenta/DetalleNoExenta/DesgloseIVA/DetalleIVA/CuotaImpuesto", ns).InnerText);
            Assert.Equal("B87654321", doc1.SelectSingleNode("//HuellaTBAI/Software/EntidadDesarrolladora/NIF", ns).InnerText);
            string signatureValue = doc1.SelectSingleNode("/T:TicketBai/ds:Signature/ds:SignatureValue", ns).InnerText;
            Assert.Equal(100, primera.SignatureString.Length);
            Assert.StartsWith(primera.SignatureString, signatureValue);

            var anterior = new EncadenamientoFacturaAnteriorTypeCom
            {
                SerieFacturaAnterior = "A",
                NumFacturaAnterior = "1",
                FechaExpedicionFacturaAnterior = "01-05-2024",
                SignatureValueFirmaFacturaAnterior = primera.SignatureString
            };
            Process segunda = Generated(new Process { TicketBaiCom_V1_0 = Factura("2", anterior) }, Path.Combine(_folder, "A-2.txt"));

            XmlDocument doc2 = Load(Path.Combine(_folder, "A-2_Original.txt"), out ns);
            Assert.Equal(primera.SignatureString, doc2.SelectSingleNode("//HuellaTBAI/EncadenamientoFacturaAnterior/SignatureValueFirmaFacturaAnterior", ns).InnerText);
            Assert.Equal("1", doc2.SelectSingleNode("//HuellaTBAI/EncadenamientoFacturaAnterior/NumFacturaAnterior", ns).InnerText);
            Assert.NotEqual(primera.SignatureString, segunda.SignatureString);
        }

        [Fact]
        public void AnUnknownCountryCodeIsAMappingError()
        {
            TicketBaiCom factura = Factura("1", null);
            ((IDOtroCom)factura.Sujetos.Destinatarios[0].Item).CodigoPais = "XX";
            var process = new Process { TicketBaiCom_V1_0 = factura, Config = NewConfig(), OutputFileName = Path.Combine(_folder, "mal.txt") };

            Assert.False(process.GenerateCom());

            Assert.Contains("Automapping | No se ha podido mapear las entidades", process.MsgError);
            Assert.Contains("Sujetos", process.MsgError);
            Assert.False(File.Exists(Path.Combine(_folder, "mal.txt")));
        }

        [Fact]
        public void SignsTheAnnulmentOfAnInvoice()
        {
            var anula = new AnulaTicketBaiCom
            {
                Cabecera = new CommonCabeceraCom { IDVersionTBAI = "1.2" },
                IDFactura = new CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0.IDFacturaCom
                {
                    Emisor = new EmisorCom { NIF = Emisor, ApellidosNombreRazonSocial = "Empresa Prueba SL", Territorio = "4" },
                    CabeceraFactura = new AnnulationCabeceraFacturaTypeCom { SerieFactura = "A", NumFactura = "1", FechaExpedicionFactura = "01-05-2024" }
                },
                HuellaTBAI = new AnnulationHuellaTBAICom { Software = Software() }
            };
            Process process = Generated(new Process { AnulaTicketBaiCom_V1_0 = anula }, Path.Combine(_folder, "baja.txt"));

            XmlDocument doc = Load(Path.Combine(_folder, "baja_Original.txt"), out XmlNamespaceManager ns);
            Assert.Equal("1.2", doc.SelectSingleNode("/A:AnulaTicketBai/Cabecera/IDVersionTBAI", ns).InnerText);
            Assert.Equal(Emisor, doc.SelectSingleNode("/A:AnulaTicketBai/IDFactura/Emisor/NIF", ns).InnerText);
            Assert.Equal("1", doc.SelectSingleNode("/A:AnulaTicketBai/IDFactura/CabeceraFactura/NumFactura", ns).InnerText);
            Assert.NotNull(doc.SelectSingleNode("/A:AnulaTicketBai/ds:Signature", ns));
            Assert.False(string.IsNullOrEmpty(process.SignatureString));
        }

        // Annulments mapped at once on several threads: one call reset the process-wide mapper
        // while another mapped, and that mapping came back empty.
        [Fact]
        public void AnnulmentsMappedAtOnceOnSeveralThreadsAllMap()
        {
            var anula = new AnulaTicketBaiCom
            {
                Cabecera = new CommonCabeceraCom { IDVersionTBAI = "1.2" },
                IDFactura = new CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0.IDFacturaCom
                {
                    Emisor = new EmisorCom { NIF = Emisor, ApellidosNombreRazonSocial = "Empresa Prueba SL", Territorio = "4" },
                    CabeceraFactura = new AnnulationCabeceraFacturaTypeCom { SerieFactura = "A", NumFactura = "1", FechaExpedicionFactura = "01-05-2024" }
                },
                HuellaTBAI = new AnnulationHuellaTBAICom { Software = Software() }
            };
            int vacias = 0;
            var hilos = new Thread[4];
            for (int h = 0; h < hilos.Length; h++)
            {
                hilos[h] = new Thread(() =>
                {
                    for (int i = 0; i < 250; i++)
                        if (CallaBex.TicketBAI.Entities.Mapping.Annulation.V1_2.AnulaTicketBaiAutomapper.EntitiesAutoMapping(anula) == null)
                            Interlocked.Increment(ref vacias);
                });
                hilos[h].Start();
            }
            foreach (Thread hilo in hilos)
                hilo.Join();

            Assert.Equal(0, vacias);
        }

        [Fact]
        public void WritesTheOsatuDataOfAnInvoiceUnsigned()
        {
            var datos = new OsatuOtrosDatosTributariosCom { ReferenciaExterna = "REF-1", Cupon = SiEnumCom.S, CuponSpecified = true };
            datos.AddInmueble(new DetalleInmuebleCom { SituacionInmueble = SituacionInmuebleEnumCom.item2, ReferenciaCatastral = "1234567AB1234C0001DE" });
            var osatu = new OsatuTicketBAICom
            {
                Cabecera = new OsatuCabeceraCom { IDVersionTBAI = IDVersionEnum.item10 },
                IDFactura = new OsatuIDFacturaCom { NIF = Emisor, SerieFactura = "A", NumFactura = "1", FechaExpedicionFactura = "01-05-2024" },
                OsatuOtrosDatosTributarios = datos
            };
            Process process = Generated(new Process { OsatuTicketBAICom_V1_0 = osatu }, Path.Combine(_folder, "osatu.txt"));

            XmlDocument doc = Load(Path.Combine(_folder, "osatu_Original.txt"), out XmlNamespaceManager ns);
            Assert.Equal("1.0", doc.SelectSingleNode("/O:OsatuTicketBAI/Cabecera/IDVersion", ns).InnerText);
            Assert.Equal("1", doc.SelectSingleNode("/O:OsatuTicketBAI/IDFactura/NumFactura", ns).InnerText);
            Assert.Equal("2", doc.SelectSingleNode("//Inmuebles/DetalleInmueble/SituacionInmueble", ns).InnerText);
            Assert.Equal("S", doc.SelectSingleNode("//OsatuOtrosDatosTributarios/Cupon", ns).InnerText);
            Assert.Null(doc.SelectSingleNode("//ds:Signature", ns));
            Assert.Equal("", process.SignatureString);
        }

        [Fact]
        public void WritesTheCorrectionOfAnInvoiceUnsigned()
        {
            TicketBaiCom factura = Factura("1", null);
            var subsanacion = new SubsanacionModificacionTicketBaiCom
            {
                Cabecera = new CabeceraZuzenduCom { IDVersion = "1.0", Accion = "SUBSANAR" },
                Sujetos = factura.Sujetos,
                Factura = factura.Factura,
                HuellaTBAI = factura.HuellaTBAI,
                SignatureValueFirmaFactura = "FIRMA-ORIGINAL"
            };
            Process process = Generated(new Process { SubsanacionModificacionTicketBaiCom_V1_0 = subsanacion }, Path.Combine(_folder, "zuzendu.txt"));

            XmlDocument doc = Load(Path.Combine(_folder, "zuzendu_Original.txt"), out XmlNamespaceManager ns);
            ns.AddNamespace("Z", "urn:ticketbai:zuzendu-alta");
            Assert.Equal("1.0", doc.SelectSingleNode("/Z:SubsanacionModificacionTicketBAI/Cabecera/IDVersion", ns).InnerText);
            Assert.Equal("SUBSANAR", doc.SelectSingleNode("/Z:SubsanacionModificacionTicketBAI/Cabecera/Accion", ns).InnerText);
            Assert.Equal("S1", doc.SelectSingleNode("//DesgloseIVA/../TipoNoExenta", ns).InnerText);
            Assert.Equal("FIRMA-ORIGINAL", doc.SelectSingleNode("/Z:SubsanacionModificacionTicketBAI/SignatureValueFirmaFactura", ns).InnerText);
            Assert.Null(doc.SelectSingleNode("//ds:Signature", ns));
        }

        [Fact]
        public void WritesTheCorrectionOfAnAnnulmentUnsigned()
        {
            var subsanacion = new SubsanacionAnulacionTicketBaiCom
            {
                Cabecera = new CabeceraZuzenduCom { IDVersion = "1.0" },
                IDFactura = new CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0.IDFacturaCom
                {
                    Emisor = new EmisorCom { NIF = Emisor, ApellidosNombreRazonSocial = "Empresa Prueba SL", Territorio = "4" },
                    CabeceraFactura = new AnnulationCabeceraFacturaTypeCom { SerieFactura = "A", NumFactura = "1", FechaExpedicionFactura = "01-05-2024" }
                },
                HuellaTBAI = new AnnulationHuellaTBAICom { Software = Software() },
                SignatureValueFirmaAnulacion = "FIRMA-ANULACION"
            };
            Generated(new Process { SubsanacionAnulacionTicketBaiCom_V1_0 = subsanacion }, Path.Combine(_folder, "zuzendubaja.txt"));

            XmlDocument doc = Load(Path.Combine(_folder, "zuzendubaja_Original.txt"), out XmlNamespaceManager ns);
            ns.AddNamespace("Z", "urn:ticketbai:zuzendu-baja");
            Assert.Equal("1.0", doc.SelectSingleNode("/Z:SubsanacionAnulacionTicketBAI/Cabecera/IDVersion", ns).InnerText);
            Assert.Equal("1", doc.SelectSingleNode("/Z:SubsanacionAnulacionTicketBAI/IDFactura/CabeceraFactura/NumFactura", ns).InnerText);
            Assert.Equal("FIRMA-ANULACION", doc.SelectSingleNode("/Z:SubsanacionAnulacionTicketBAI/SignatureValueFirmaAnulacion", ns).InnerText);
        }

        /// <summary>A one-request HTTP server on 127.0.0.1 that answers with the given status and body.</summary>
        private static string Serve(int status, string body, Action<string> received)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port + "/N3B4000M/aurkezpena/";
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
                context.Response.ContentType = "application/xml;charset=UTF-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
                // Not stopped here: under Mono, Stop right after Close can cut the answer short.
            }) { IsBackground = true }.Start();
            return url;
        }

        private const string Factura1 = "<?xml version=\"1.0\" encoding=\"utf-8\"?><T:TicketBai xmlns:T=\"urn:ticketbai:emision\"><Cabecera><IDVersionTBAI>1.2</IDVersionTBAI></Cabecera></T:TicketBai>";

        private static string Respuesta(string estado, string resultados)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><T:TicketBaiResponse xmlns:T=\"urn:ticketbai:emision\"><Salida>"
                + "<IdentificadorTBAI>TBAI-B12345678-010524-ABCDEFGHIJKLM-123</IdentificadorTBAI><FechaRecepcion>01-05-2024 10:31:00</FechaRecepcion>"
                + "<Estado>" + estado + "</Estado><Descripcion>Recibido</Descripcion><Azalpena>Jasota</Azalpena>" + resultados
                + "<CSV>CSV-0001</CSV></Salida></T:TicketBaiResponse>";
        }

        private Process Sender(string host, out string guardada)
        {
            guardada = Path.Combine(_folder, "A-1.txt");
            File.WriteAllText(guardada, Convert.ToBase64String(Encoding.UTF8.GetBytes(Factura1)));
            Config config = NewConfig();
            config.SendFact = new SendFact { XmlFact = guardada, Territorio = "4", Host = host };
            return new Process { Config = config };
        }

        [Fact]
        public void SendPostsTheSavedInvoiceAndReadsTheAgencyReply()
        {
            string recibido = null;
            string host = Serve(200, Respuesta("00", ""), body => recibido = body);
            Process process = Sender(host, out string guardada);

            Assert.True(process.Send(), process.MsgError);

            Assert.Equal(Factura1, recibido);
            Assert.Equal("00", process.TicketBaiResponseCom.Salida.Estado);
            Assert.Equal("CSV-0001", process.TicketBaiResponseCom.Salida.CSV);
            Assert.StartsWith("TBAI-B12345678-010524", process.TicketBaiResponseCom.Salida.IdentificadorTBAI);
            Assert.Contains("<Estado>00</Estado>", process.Config.SendFact.MsgAnswerRequest);
            Assert.True(File.Exists(guardada));
            Assert.False(File.Exists(Path.Combine(_folder, "A-1_Send.txt")));
            Assert.True(File.Exists(Path.Combine(_folder, "respuesta", "A-1_Resp.txt")));
        }

        [Fact]
        public void SendReportsTheAgencysRejection()
        {
            string rechazo = "<ResultadosValidacion><Codigo>005</Codigo><Descripcion>Firma no valida</Descripcion><Azalpena>Sinadura ez da baliozkoa</Azalpena></ResultadosValidacion>";
            Process process = Sender(Serve(200, Respuesta("01", rechazo), body => { }), out _);

            Assert.False(process.Send());

            Assert.Equal("01", process.TicketBaiResponseCom.Salida.Estado);
            Assert.Equal("005", Assert.Single(process.TicketBaiResponseCom.Salida.ResultadosValidacion).Codigo);
        }

        // An output folder named like the file's extension ("lote.txt") once turned the "_Send"
        // copy's path into a folder that does not exist, in immediate and in deferred sending.
        [Fact]
        public void AnOutputFolderNamedLikeTheExtensionStillSends()
        {
            string lote = Path.Combine(_folder, "lote.txt");
            Directory.CreateDirectory(lote);
            string inmediato = null;
            Config config = NewConfig();
            config.EnvioDiferido = false;
            config.SendFact = new SendFact { Territorio = "4", Host = Serve(200, Respuesta("00", ""), body => inmediato = body) };
            var process = new Process { TicketBaiCom_V1_0 = Factura("1", null), Config = config, OutputFileName = Path.Combine(lote, "A-1.txt") };

            Assert.True(process.GenerateCom(), process.MsgError);
            Assert.Equal("TicketBai", new XmlDocument { InnerXml = inmediato }.DocumentElement.LocalName);
            Assert.True(File.Exists(Path.Combine(lote, "A-1_Original.txt")));

            string diferido = null;
            string guardada = Path.Combine(lote, "A-2.txt");
            File.WriteAllText(guardada, Convert.ToBase64String(Encoding.UTF8.GetBytes(Factura1)));
            Config diferida = NewConfig();
            diferida.SendFact = new SendFact { XmlFact = guardada, Territorio = "4", Host = Serve(200, Respuesta("00", ""), body => diferido = body) };

            Assert.True(new Process { Config = diferida }.Send());
            Assert.Equal(Factura1, diferido);
            Assert.False(File.Exists(Path.Combine(lote, "A-2_Send.txt")));
        }

        [Fact]
        public void SendReportsAServerThatCannotBeReached()
        {
            Process process = Sender(Serve(500, "<error>interno</error>", body => { }), out _);

            Assert.False(process.Send());

            Assert.Contains("No se ha podido cargar servicio de env", process.MsgError);
            Assert.Null(process.TicketBaiResponseCom);
        }
    }
}
