using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Sage.O365Auth;
using Sage.O365Auth.Classes.Auth;
using Xunit;

namespace Tests.Sage053
{
    /// <summary>
    /// The token service on 127.0.0.1 and the encrypted settings file that points Config at it,
    /// set up once: Config reads its file on first use and keeps it.
    /// </summary>
    public sealed class SageO365AuthTokenService : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();
        public Func<string, Tuple<int, string>> Answer;
        public string Url { get; private set; }

        public SageO365AuthTokenService()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            string file = Path.Combine(Path.GetTempPath(), "Sage.O365Auth-" + Guid.NewGuid().ToString("N") + ".json");
            var config = new JObject
            {
                ["OrganizationalAccountClientId"] = Encrypt("client-1"),
                ["OrganizationalAccountClientSecret"] = Encrypt("secret-1"),
                ["OrganizationalAccountRedirectUri"] = Encrypt("https://localhost/redirect"),
                ["UrlTokenService"] = Encrypt(Url + "token"),
                ["UrlTokenLogOut"] = Encrypt(Url + "logout"),
                ["UrlTokenService_comment"] = "plain text",
            };
            File.WriteAllText(file, config.ToString(), Encoding.UTF8);
            Config.fileAppConfig = file;
        }

        private static string Encrypt(string text)
        {
            return SymmetricEncryptor.Encrypt(Encoding.UTF8.GetBytes(text));
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); } catch { return; }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                lock (Requests) Requests.Add(body);
                var answer = Answer(body);
                byte[] bytes = Encoding.UTF8.GetBytes(answer.Item2);
                context.Response.StatusCode = answer.Item1;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            _listener.Close();
        }
    }

    public class SageO365AuthTests : IClassFixture<SageO365AuthTokenService>
    {
        private readonly SageO365AuthTokenService _service;

        public SageO365AuthTests(SageO365AuthTokenService service)
        {
            _service = service;
            lock (_service.Requests) _service.Requests.Clear();
        }

        [Fact]
        public void GetAccessToken_redeems_the_refresh_token_and_records_the_service()
        {
            _service.Answer = body => Tuple.Create(200, "{\"token_type\":\"Bearer\",\"access_token\":\"access-2\",\"refresh_token\":\"refresh-2\"}");
            var client = new O365AuthTokenClient();

            bool ok = client.GetAccessToken("https://graph.example/files", "refresh-1", "user@example.com");

            Assert.True(ok);
            Assert.Equal("access-2", client.Token.AccessToken);
            Assert.Equal("refresh-2", client.Token.RefreshToken);
            Assert.Equal("user@example.com", client.UserEmail);
            Assert.Equal("https://graph.example/files", Assert.Single(client.Discoveries).serviceResourceId);
            string request = Uri.UnescapeDataString(Assert.Single(_service.Requests).Replace('+', ' '));
            Assert.Contains("grant_type=refresh_token", request);
            Assert.Contains("refresh_token=refresh-1", request);
            Assert.Contains("client_id=client-1", request);
            Assert.Contains("client_secret=secret-1", request);
            Assert.Contains("redirect_uri=https://localhost/redirect", request);
            Assert.Contains("scope=offline_access files.readwrite.all user.read", request);
        }

        [Fact]
        public void GetAccessToken_keeps_the_service_error_and_the_old_token()
        {
            _service.Answer = body => Tuple.Create(400, "{\"error\":\"invalid_grant\",\"error_description\":\"AADSTS70000: grant expired\"}");
            var client = new O365AuthTokenClient();

            bool ok = client.GetAccessToken(new O365AuthGrantRefreshToken("https://graph.example/files", "old"));

            Assert.False(ok);
            Assert.Null(client.Token);
            Assert.Equal("AADSTS70000: grant expired", client.ErrorMessage);
        }

        [Fact]
        public void Login_with_a_stored_refresh_token_signs_in_without_the_form()
        {
            _service.Answer = body => Tuple.Create(200, "{\"access_token\":\"access-3\",\"refresh_token\":\"refresh-3\"}");
            var client = new O365AuthTokenClient();

            Assert.True(client.Login("user@example.com", "https://graph.example/files", "refresh-1"));
            Assert.NotNull(client.GetDiscoveryByCapability(null));
            Assert.True(client.Clear());
            Assert.Null(client.Token);
        }

        // Under Mono the hidden browser never completes a page, as with a logout page that never
        // loads: Logout once waited for it for ever.
        [Fact]
        public void Logout_returns_when_the_logout_page_never_loads()
        {
            _service.Answer = body => Tuple.Create(200, "");
            var client = new O365AuthTokenClient();
            bool? cerrada = null;
            var hilo = new Thread(() => { try { cerrada = client.Logout(); } catch (Exception) { } }) { IsBackground = true };
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();

            Assert.True(hilo.Join(TimeSpan.FromSeconds(90)));
            Assert.True(cerrada);
        }

        [Fact]
        public void Config_reads_plain_settings_when_the_flag_is_the_boolean_true()
        {
            FieldInfo cache = typeof(Config).GetField("_appConfig", BindingFlags.NonPublic | BindingFlags.Static);
            object keptConfig = cache.GetValue(null);
            string keptFile = Config.fileAppConfig;
            string file = Path.Combine(Path.GetTempPath(), "Sage.O365Auth-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(file, "{\"UnencriptedConfig\": true, \"UrlTokenService\": \"https://login.example/token\"}", Encoding.UTF8);
            try
            {
                Config.fileAppConfig = file;
                cache.SetValue(null, null);

                Assert.Equal("https://login.example/token", Config.UrlTokenService);
            }
            finally
            {
                Config.fileAppConfig = keptFile;
                cache.SetValue(null, keptConfig);
                File.Delete(file);
            }
        }

        [Fact]
        public void GetAccessToken_refuses_a_blank_refresh_token()
        {
            var client = new O365AuthTokenClient();
            var ex = Assert.Throws<MissingMemberException>(() => client.GetAccessToken("https://graph.example/files", " ", "user@example.com"));
            Assert.Contains("refreshToken", ex.Message);
            Assert.Empty(_service.Requests);
        }
    }
}
