using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CallaBex.S50.Update.Classes;
using Sage.Azure.Storage.Blobs;
using Xunit;

namespace Tests.CallaBexAzureBlobs
{
    // 108 declares a JWT of its own in the global namespace, which would win over the using above.
    using JWT = CallaBex.S50.Update.Classes.JWT;

    /// <summary>
    /// A web service on 127.0.0.1: each request is logged as "METHOD path|Authorization|body" and
    /// answered by the handler's status and body.
    /// </summary>
    sealed class AzureBlobsServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<string, string, string, Tuple<int, string>> _handler;
        public readonly List<string> Requests = new List<string>();
        public string Base { get; private set; }

        public AzureBlobsServer(Func<string, string, string, Tuple<int, string>> handler)
        {
            _handler = handler;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Base = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Base + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); } catch { return; }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string path = context.Request.Url.PathAndQuery;
                string auth = context.Request.Headers["Authorization"] ?? "";
                lock (Requests) Requests.Add(context.Request.HttpMethod + " " + path + "|" + auth + "|" + body);
                Tuple<int, string> answer = _handler(path, auth, body);
                byte[] bytes = Encoding.UTF8.GetBytes(answer.Item2);
                context.Response.StatusCode = answer.Item1;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }

    public class AzureBlobsTests
    {
        private static Tuple<int, string> Answer(int status, string body) => Tuple.Create(status, body);

        [Fact]
        public void JwtLogsInAgainAndRepeatsACallTheServiceRefuses()
        {
            using (var server = new AzureBlobsServer((path, auth, body) =>
                path == "/WS/login" ? Answer(200, "{\"token\":\"nuevo\"}")
                : auth == "Bearer nuevo" ? Answer(200, "datos") : Answer(401, "")))
            {
                var jwt = new JWT(server.Base + "/WS/datos", "caducado");

                Assert.Equal("datos", jwt._HttpRequest(JWT.HttpMethod.GET));
                Assert.Equal(HttpStatusCode.OK, jwt.lastRequestStatus);
                Assert.Equal(3, server.Requests.Count);
                Assert.Equal("GET /WS/datos|Bearer caducado|", server.Requests[0]);
                string login = server.Requests[1];
                Assert.StartsWith("POST /WS/login||username=S50&password=", login);
                string password = login.Substring(login.IndexOf("password=") + 9);
                Assert.Equal(JWT.GenerateSHA512String("#Sage50S50").Substring(0, 40).ToLower(), password);
                Assert.Equal("GET /WS/datos|Bearer nuevo|", server.Requests[2]);
            }
        }

        [Fact]
        public void JwtAnswersEmptyWhenTheLoginIsRefused()
        {
            using (var server = new AzureBlobsServer((path, auth, body) => Answer(401, "no")))
            {
                var jwt = new JWT(server.Base + "/WS/datos", "");

                Assert.Equal("", jwt._HttpRequest(JWT.HttpMethod.POST, "a=1"));
                Assert.Equal(HttpStatusCode.Unauthorized, jwt.lastRequestStatus);
                // Without a token nothing but the login is sent.
                Assert.Single(server.Requests);
            }
        }

        // The blob calls themselves need Azure AD (a token from the sign-in service) and an HTTPS
        // storage endpoint: the storage client refuses a token credential for an http:// account
        // before any request leaves. So the Downloader runs here up to the storage call: the
        // secret comes from the secret service through JWT, and the listing stops there.
        [Fact]
        public void DownloaderTakesTheSecretFromTheServiceBeforeListing()
        {
            using (var server = new AzureBlobsServer((path, auth, body) =>
                path == "/WS/login" ? Answer(200, "{\"token\":\"tk\"}")
                : path == "/WS/secreto" && auth == "Bearer tk" ? Answer(200, "{\"AzureClientSecret\":\" s3 \"}")
                : Answer(404, "")))
            {
                var downloader = new Downloader(new Uri(server.Base + "/cuenta"), "updates", "tenant", "client", new Uri(server.Base + "/WS/secreto"));

                Exception ex = Record.Exception(() => downloader.ListBlobsAsync("S50/").GetAwaiter().GetResult());

                Assert.IsType<ArgumentException>(ex);
                Assert.Contains("HTTPS", ex.Message);
                Assert.Equal(new[] { "POST /WS/login", "GET /WS/secreto" }, server.Requests.Select(r => r.Substring(0, r.IndexOf('|'))).ToArray());
            }
        }

        [Fact]
        public void DownloaderStopsWhenTheSecretServiceGivesNothing()
        {
            using (var server = new AzureBlobsServer((path, auth, body) =>
                path == "/WS/login" ? Answer(200, "{\"token\":\"tk\"}") : Answer(200, "{}")))
            {
                var downloader = new Downloader(new Uri(server.Base + "/cuenta"), "updates", "tenant", "client", new Uri(server.Base + "/WS/secreto"));

                Exception ex = Record.Exception(() => downloader.ListBlobsAsync().GetAwaiter().GetResult());

                Assert.IsType<InvalidOperationException>(ex);
                Assert.Contains("AzureClientSecret", ex.InnerException.Message);
            }
        }
    }
}
