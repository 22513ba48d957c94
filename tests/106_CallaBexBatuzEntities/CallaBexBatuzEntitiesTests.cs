using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using CallaBex.Batuz.Entities;
using CallaBex.Batuz.Interfaces.Entities;
using Xunit;
using Com140 = CallaBex.Batuz.Entities.ComModel._140;
using Com240 = CallaBex.Batuz.Entities.ComModel._240;

namespace Tests.CallaBexBatuzEntities
{
    /// <summary>
    /// The Batuz (LROE) books: a record set of model 140 or 240 is turned into the request XML by
    /// Process, and a generated request is sent to the agency host named in SendFact.Host, here a
    /// small HTTP server on 127.0.0.1.
    /// </summary>
    public class CallaBexBatuzEntitiesTests : IDisposable
    {
        private readonly string _dir;
        private readonly string _pfx;

        public CallaBexBatuzEntitiesTests()
        {
            _dir = Path.Combine(Path.GetTempPath(), "batuz106_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            _pfx = Path.Combine(_dir, "firma.pfx");
            File.WriteAllBytes(_pfx, Convert.FromBase64String(Tests.CallaBexERPSignXAdES.SignXAdESTests.Pfx));
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch { }
        }

        private Config NewConfig(string host)
        {
            return new Config
            {
                TraceMode = "Off",
                CertificateFileName = _pfx,
                CertificatePassword = "1234",
                EnvioDiferido = true,
                SendFact = new SendFact { Host = host }
            };
        }

        private static Com140.Annulation.Bienes_Alta_AnulCom Book140()
        {
            var book = new Com140.Annulation.Bienes_Alta_AnulCom
            {
                Cabecera = new Com140.Common.CabeceraCom
                {
                    Modelo = ModeloEnum._140,
                    Ejercicio = 2024,
                    ObligadoTributario = new Com140.Common.NIFPersonaCom { NIF = "12345678Z", ApellidosNombreRazonSocial = "ANA|RUIZ|SOTO" }
                }
            };
            book.AddBienesAlta(new Com140.Common.AnulacionBienCom { IDBien = new Com140.Common.IDBienInversionModelo140Com { ReferenciaBien = "BIEN-7" } });
            return book;
        }

        private static XElement Child(XElement e, string name)
        {
            return e.Element(XName.Get(name, ""));
        }

        [Fact]
        public void Book140_IsWrittenAsTheAnnulationRequest_AndValidatedAgainstTheAgencySchema()
        {
            string xml = Path.Combine(_dir, "bienes140.xml");
            var process = new Process { Model = ModeloEnum._140, Config = NewConfig("http://127.0.0.1:1/") };
            process.TypeBook = Book140();
            process.OutputFileName = xml;

            bool ok = process.GenerateCom();

            Assert.True(ok, process.MsgError);
            XElement root = XDocument.Load(xml).Root;
            Assert.Equal("LROEPF140BienesAltaAnulacionPeticion", root.Name.LocalName);
            Assert.Equal("https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_3_1_Bienes_Alta_AnulacionPeticion_V1_0_0.xsd", root.Name.NamespaceName);
            XElement cab = Child(root, "Cabecera");
            Assert.Equal("140", Child(cab, "Modelo").Value);
            Assert.Equal("2024", Child(cab, "Ejercicio").Value);
            Assert.Equal("12345678Z", Child(Child(cab, "ObligadoTributario"), "NIF").Value);
            Assert.Contains("BIEN-7", root.ToString());
        }

        [Fact]
        public void Book240_IssuedInvoicesConSG_IsWrittenThroughItsMapper()
        {
            string xml = Path.Combine(_dir, "emitidas240.xml");
            var book = new Com240.Invoice.FacturasEmitidas_ConSGCom
            {
                Cabecera = new Com240.Common.CabeceraCom
                {
                    Modelo = ModeloEnum._240,
                    Ejercicio = 2024,
                    ObligadoTributario = new Com240.Common.NIFPersonaCom { NIF = "B00000000", ApellidosNombreRazonSocial = "EMPRESA SL" }
                }
            };
            book.AddFacturasEmitidas(new Com240.Invoice.DetalleEmitidaCom { TicketBai = "VElDS0VUQkFJ" });
            var process = new Process { Model = ModeloEnum._240, Config = NewConfig("http://127.0.0.1:1/") };
            process.TypeBook = book;
            process.OutputFileName = xml;

            Assert.True(process.GenerateCom(), process.MsgError);

            XElement root = XDocument.Load(xml).Root;
            Assert.Equal("LROEPJ240FacturasEmitidasConSGAltaPeticion", root.Name.LocalName);
            Assert.Equal("240", Child(Child(root, "Cabecera"), "Modelo").Value);
            Assert.Contains("VElDS0VUQkFJ", root.ToString());
        }

        // With no certificate file the certificate is taken by name from the local store, as 024's
        // model generation configures it; the book is generated.
        [Fact]
        public void Book140_WithTheCertificateOfTheLocalStore_IsGenerated()
        {
            string xml = Path.Combine(_dir, "local140.xml");
            Config config = NewConfig("http://127.0.0.1:1/");
            config.CertificateFileName = null;
            config.Certificate = "ANA RUIZ SOTO";
            config.CertificateThumbprint = "";
            config.CertificateStore = CertificateStore.Local;
            var process = new Process { Model = ModeloEnum._140, Config = config };
            process.TypeBook = Book140();
            process.OutputFileName = xml;

            Assert.True(process.GenerateCom(), process.MsgError);
            Assert.True(File.Exists(xml));
        }

        [Fact]
        public void Book140_WithoutItsTaxpayersNif_IsRefusedByTheAgencySchema()
        {
            Com140.Annulation.Bienes_Alta_AnulCom book = Book140();
            book.Cabecera.ObligadoTributario.NIF = null;
            var process = new Process { Model = ModeloEnum._140, Config = NewConfig("http://127.0.0.1:1/") };
            process.TypeBook = book;
            process.OutputFileName = Path.Combine(_dir, "bienes140.xml");

            Assert.False(process.GenerateCom());

            Assert.Contains("Esquema", process.MsgError);
            Assert.Contains("ApellidosNombreRazonSocial", process.MsgError);
        }

        [Fact]
        public void Book140_IsGeneratedValidatedAndSentAtOnce()
        {
            const string answer = "<LROEPF140BienesAltaAnulacionRespuesta><Registros><Registro><EstadoRegistro>Correcto</EstadoRegistro></Registro></Registros></LROEPF140BienesAltaAnulacionRespuesta>";
            using (var agency = new AgencyStub("Correcto", answer))
            {
                string xml = Path.Combine(_dir, "inmediato140.xml");
                Config config = NewConfig(agency.Url);
                config.EnvioDiferido = false;
                var process = new Process { Model = ModeloEnum._140, Config = config };
                process.TypeBook = Book140();
                process.OutputFileName = xml;

                Assert.True(process.GenerateCom(), process.MsgError);
                agency.Dispose();

                Assert.Equal(File.ReadAllText(xml), agency.Body);
                Assert.Contains("\"apa\": \"3.1\"", agency.Data);
                Assert.Equal(answer, config.SendFact.MsgAnswerRequest);
                Assert.Equal("", process.MsgError);
            }
        }

        [Fact]
        public void Send_ThreeBooksInARowToTheSameHost()
        {
            const string answer = "<LROEPF140BienesAltaAnulacionRespuesta><Registros><Registro><EstadoRegistro>Correcto</EstadoRegistro></Registro></Registros></LROEPF140BienesAltaAnulacionRespuesta>";
            using (var agency = new AgencyStub("Correcto", answer, 3))
            {
                string xml;
                Process process = Generated140(agency, out xml);

                // Each send gives its connection back; otherwise the third waits for a free one
                // until it times out.
                for (int i = 0; i < 3; i++)
                {
                    process.Config.SendFact.XmlFact = xml;
                    Assert.True(process.Send(), "send " + (i + 1) + ": " + process.MsgError);
                }
            }
        }

        /// <summary>An HTTP server on 127.0.0.1 standing for the agency host, for one request or more.</summary>
        private sealed class AgencyStub : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Thread _thread;
            public readonly string Url;
            public string Body, Data, Encoding;

            public AgencyStub(string tipoRespuesta, string answer, int requests = 1)
            {
                var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
                int port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                _thread = new Thread(() =>
                {
                  for (int i = 0; i < requests; i++)
                  {
                    HttpListenerContext ctx = _listener.GetContext();
                    Data = ctx.Request.Headers["eus-bizkaia-n3-data"];
                    Encoding = ctx.Request.Headers["Content-Encoding"];
                    using (var zip = new GZipStream(ctx.Request.InputStream, CompressionMode.Decompress))
                    using (var r = new StreamReader(zip)) Body = r.ReadToEnd();
                    ctx.Response.Headers.Add("eus-bizkaia-n3-tipo-respuesta", tipoRespuesta);
                    byte[] b = System.Text.Encoding.UTF8.GetBytes(answer);
                    ctx.Response.ContentLength64 = b.Length;
                    ctx.Response.OutputStream.Write(b, 0, b.Length);
                    ctx.Response.Close();
                  }
                });
                _thread.IsBackground = true;
                _thread.Start();
            }

            public void Dispose()
            {
                _thread.Join(10000);
                _listener.Close();
            }
        }

        private Process Generated140(AgencyStub agency, out string xml)
        {
            xml = Path.Combine(_dir, "envio140.xml");
            var process = new Process { Model = ModeloEnum._140, Config = NewConfig(agency.Url) };
            process.TypeBook = Book140();
            process.OutputFileName = xml;
            process.GenerateCom();
            // GenerateCom releases the book; a deferred send names it again for its header and
            // its messages.
            process.TypeBook = Book140();
            process.Config.SendFact.XmlFact = xml;
            return process;
        }

        [Fact]
        public void Send_PostsTheGzippedRequestWithTheBookHeader_AndKeepsTheAnswer()
        {
            const string answer = "<LROEPF140BienesAltaAnulacionRespuesta><Registros><Registro><EstadoRegistro>Correcto</EstadoRegistro></Registro></Registros></LROEPF140BienesAltaAnulacionRespuesta>";
            using (var agency = new AgencyStub("Correcto", answer))
            {
                string xml;
                Process process = Generated140(agency, out xml);

                Assert.True(process.Send());
                agency.Dispose();

                Assert.Equal("gzip", agency.Encoding);
                Assert.Equal(File.ReadAllText(xml), agency.Body);
                Assert.Contains("\"apa\": \"3.1\"", agency.Data);
                Assert.Contains("\"nif\":\"12345678Z\"", agency.Data);
                Assert.Contains("\"nrs\":\"ANA\", \"ap1\":\"RUIZ\", \"ap2\": \"SOTO\"", agency.Data);
                Assert.Contains("\"mode\": \"140\"", agency.Data);
                Assert.Equal(answer, process.Config.SendFact.MsgAnswerRequest);
                // The deferred copy is removed once sent.
                Assert.False(File.Exists(Path.Combine(_dir, "envio140_Send.xml")));
            }
        }

        // A Correcto reply whose body holds records accepted with errors lists those records.
        [Fact]
        public void Send_AcceptedWithErrors_ReturnsTrueWithTheRejectedRecords()
        {
            const string answer = "<R><EstadoEnvio>AceptadoConErrores</EstadoEnvio><Registros><Registro><Identificador><ReferenciaBien>BIEN-7</ReferenciaBien></Identificador><SituacionRegistro><EstadoRegistro>Incorrecto</EstadoRegistro><CodigoErrorRegistro>B4_2000003</CodigoErrorRegistro><DescripcionErrorRegistroES>Registro duplicado</DescripcionErrorRegistroES></SituacionRegistro></Registro></Registros></R>";
            using (var agency = new AgencyStub("Correcto", answer))
            {
                string xml;
                Process process = Generated140(agency, out xml);

                Assert.True(process.Send());

                string msg = process.MsgError;
                Assert.Contains("5001", msg);
                Assert.Contains("B4_2000003", msg);
                Assert.Contains("Registro duplicado", msg);
            }
        }

        // Releasing a header that holds rectified invoices, and a NIF holder set by its NIF.
        [Fact]
        public void Dispose_OfAHeaderWithRectifiedInvoicesAndOfANifHolder_DoesNotThrow()
        {
            var cabecera = new Com140.Invoice.CabeceraFacturaCom();
            cabecera.AddFacturasRectificadasSustituidas(new Com140.Common.IDFacturaCom { SerieFactura = "A", NumFactura = "1" });
            cabecera.Dispose();
            Assert.Null(cabecera.FacturasRectificadasSustituidas);
            cabecera.FacturasRectificadasSustituidas = new CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IIDFacturaCom[] { new Com140.Common.IDFacturaCom { SerieFactura = "A", NumFactura = "2" } };
            cabecera.Dispose();
            Assert.Null(cabecera.FacturasRectificadasSustituidas);

            var nif = new Com240.Common.NIFNIFIVACom { Item_NIF = "B00000000" };
            nif.Dispose();
        }

        [Fact]
        public void Send_RejectedByTheAgency_ReturnsFalseWithTheRecordError()
        {
            const string answer = "<R><Registros><Registro><Identificador><ReferenciaBien>BIEN-7</ReferenciaBien></Identificador><SituacionRegistro><EstadoRegistro>Incorrecto</EstadoRegistro><CodigoErrorRegistro>B4_2000003</CodigoErrorRegistro><DescripcionErrorRegistroES>Registro duplicado</DescripcionErrorRegistroES></SituacionRegistro></Registro></Registros></R>";
            using (var agency = new AgencyStub("Incorrecto", answer))
            {
                string xml;
                Process process = Generated140(agency, out xml);

                Assert.False(process.Send());

                Assert.Contains("Registro duplicado", process.MsgError);
                Assert.Contains("B4_2000003", process.MsgError);
            }
        }
    }
}
