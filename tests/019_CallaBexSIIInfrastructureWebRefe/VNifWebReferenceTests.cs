using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using CallaBex.SII.Domain.Entities.ValidarNif;
using CallaBex.SII.Infrastructure.WebReferences.VNif.Repositories;
using CallaBex.SII.Infrastructure.WebReferences.VNif.WsProxy;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using Xunit;

namespace Tests.CallaBexSIIInfrastructureWebReferencesVNif
{
    public class VNifWebReferenceTests
    {
        private const string Sal = "http://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/burt/jdit/ws/VNifV2Sal.xsd";

        private static string PfxPath([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "018_CallaBexSIIDomain", "sii-test-client.pfx");
        }

        /// <summary>A one-call SOAP server on this machine; keeps the request body it got.</summary>
        private sealed class VNifSoapServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Thread _thread;
            public readonly string Url;
            public string Request;

            public VNifSoapServer(string body)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/wlpl/BURT-JDIT/ws/VNifV2SOAP/";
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

        private static string Reply(params string[] contribuyentes)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Body>" +
                   "<VNifV2Sal:VNifV2Sal xmlns:VNifV2Sal=\"" + Sal + "\">" + string.Concat(contribuyentes) + "</VNifV2Sal:VNifV2Sal></env:Body></env:Envelope>";
        }

        private static string Contribuyente(string nif, string nombre, string resultado)
        {
            return "<VNifV2Sal:Contribuyente><VNifV2Sal:Nif>" + nif + "</VNifV2Sal:Nif><VNifV2Sal:Nombre>" + nombre +
                   "</VNifV2Sal:Nombre><VNifV2Sal:Resultado>" + resultado + "</VNifV2Sal:Resultado></VNifV2Sal:Contribuyente>";
        }

        private static NifMasivoRepository Repository(VNifTestConfig config)
        {
            // The client certificate is looked up by thumbprint in the user's store, where the
            // test puts its own one for the time of the set-up.
            var certificate = new X509Certificate2(PfxPath(), "test", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                return new NifMasivoRepository(certificate.Thumbprint, null, null, config, new VNifWsMasivoProxy());
            }
            finally
            {
                store.Remove(certificate);
                store.Close();
            }
        }

        [Fact]
        public void ValidarNif_SendsTheNifsToTheServiceAndMarksUnprocessedOnes()
        {
            var config = new VNifTestConfig { FindCertificationOnlyValid = "false" };
            INIFMasivoResult[] result;
            string request;
            using (var server = new VNifSoapServer(Reply(Contribuyente("12345678Z", "ACME SL", "IDENTIFICADO"), Contribuyente("00000000T", "NADIE", "NO PROCESADO"))))
            {
                config.Endpoints["EndpointVNifMasivoWsProxy"] = server.Url;
                result = Repository(config).ValidarNif(new INIF[]
                {
                    new NIF { Nif = "12345678Z", Nombre = "ACME SL" },
                    new NIF { Nif = "00000000T", Nombre = "NADIE" }
                });
                request = server.Request;
            }

            Assert.Contains("VNifV2Ent.xsd", request);
            Assert.Contains(">12345678Z<", request);
            Assert.Contains(">NADIE<", request);
            Assert.Equal(2, result.Length);
            Assert.Equal("12345678Z", result[0].NIF.Nif);
            Assert.Equal("IDENTIFICADO", result[0].Resultado);
            Assert.True(result[0].Result);
            Assert.False(result[1].Result);
        }

        [Fact]
        public void ValidarNifList_EmptyListDoesNotCallTheService()
        {
            var config = new VNifTestConfig { FindCertificationOnlyValid = "false" };
            // Nothing listens there: a call would fail.
            config.Endpoints["EndpointVNifMasivoWsProxy"] = "http://127.0.0.1:1/none/";

            INIFMasivoResultList result = Repository(config).ValidarNifList(new NIFMasivoList { NIFList = new NIFList() });

            Assert.Equal(0, result.NIFList.Count);
        }

        [Fact]
        public void ValidarNif_WithHistoricOn_KeepsACopyOfTheRequest()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vnif-historic-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var config = new VNifTestConfig { FindCertificationOnlyValid = "false", UseHistoric = "true", PathHistoric = folder };
                using (var server = new VNifSoapServer(Reply(Contribuyente("12345678Z", "ACME SL", "IDENTIFICADO"))))
                {
                    config.Endpoints["EndpointVNifMasivoWsProxy"] = server.Url;
                    Repository(config).ValidarNif(new INIF[] { new NIF { Nif = "12345678Z", Nombre = "ACME SL" } });
                }

                string file = Assert.Single(Directory.GetFiles(folder));
                Assert.Contains(">12345678Z<", File.ReadAllText(file));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
