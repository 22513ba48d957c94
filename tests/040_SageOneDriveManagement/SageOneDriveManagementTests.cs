using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Sage.DriveManagement.Interfaces;
using Sage.OneDriveManagement;
using Xunit;

namespace Tests.SageOneDriveManagement
{
    /// <summary>The drive API and its token service on 127.0.0.1: each request goes to the handler by "METHOD /path".</summary>
    sealed class SageOneDriveApiServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>();
        public Func<string, string, Tuple<int, string>> Answer;
        public string Url { get; private set; }

        public SageOneDriveApiServer(Func<string, string, Tuple<int, string>> answer)
        {
            Answer = answer;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); } catch { return; }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                string key = context.Request.HttpMethod + " " + Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                lock (Requests)
                {
                    Requests.Add(key + " " + body);
                    foreach (string name in context.Request.Headers.AllKeys) Headers[key + " " + name] = context.Request.Headers[name];
                }
                var answer = Answer(key, body);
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

    public class SageOneDriveManagementTests
    {
        private const string Token = "{\"access_token\":\"access-1\",\"refresh_token\":\"refresh-2\"}";

        /// <summary>A client pointed at the server: the token address is a public setting, the API address the client's RestClient.</summary>
        private static OneDriveClient SignedInClient(SageOneDriveApiServer server)
        {
            string tokenUri = OneDriveClient.AccessTokenUri;
            OneDriveClient.AccessTokenUri = server.Url + "token";
            try
            {
                var client = new OneDriveClient();
                client.RestClient.BaseUrl = new Uri(server.Url + "v1.0/");
                client.RenewToken("client-1", "refresh-1");
                return client;
            }
            finally
            {
                OneDriveClient.AccessTokenUri = tokenUri;
            }
        }

        [Fact]
        public void RenewToken_posts_the_refresh_grant_and_later_calls_carry_the_token()
        {
            using (var server = new SageOneDriveApiServer((key, body) =>
                key == "POST /token" ? Tuple.Create(200, Token) : Tuple.Create(200, "{\"id\":\"u1\",\"displayName\":\"Ana\",\"userPrincipalName\":\"ana@example.com\"}")))
            {
                var client = SignedInClient(server);
                var account = (AccountInfo)client.GetAccountInfo();

                string form = Uri.UnescapeDataString(server.Requests[0].Replace('+', ' '));
                Assert.Contains("client_id=client-1", form);
                Assert.Contains("refresh_token=refresh-1", form);
                Assert.Contains("grant_type=refresh_token", form);
                Assert.Contains("scope=offline_access files.readwrite.all user.read", form);
                Assert.Equal("Bearer access-1", server.Headers["GET /v1.0/me Authorization"]);
                Assert.Equal("u1", account.ODataId);
                Assert.Equal("Ana", account.DisplayName);
                Assert.Equal("ana@example.com", account.Id);
            }
        }

        [Fact]
        public void RenewToken_with_an_expired_grant_asks_for_the_credentials_again()
        {
            using (var server = new SageOneDriveApiServer((key, body) => Tuple.Create(400, "{\"error\":\"invalid_grant\",\"error_description\":\"expired\"}")))
            {
                var ex = Assert.Throws<ApplicationException>(() => SignedInClient(server));
                Assert.Equal("No tiene acceso a su cuenta de OneDrive personal. Vuelva a introducir credenciales.", ex.Message);
            }
        }

        [Fact]
        public void GetFolderId_walks_a_path_folder_by_folder()
        {
            using (var server = new SageOneDriveApiServer((key, body) =>
            {
                switch (key)
                {
                    case "POST /token": return Tuple.Create(200, Token);
                    case "GET /v1.0/me/drive/items/root/children": return Tuple.Create(200, "{\"value\":[{\"id\":\"f1\",\"name\":\"Facturas\",\"type\":\"folder\"},{\"id\":\"x\",\"name\":\"Facturas.pdf\",\"type\":\"file\"}]}");
                    case "GET /v1.0/me/drive/items/f1/children": return Tuple.Create(200, "{\"value\":[{\"id\":\"f2\",\"name\":\"2024\",\"type\":\"folder\"}]}");
                    default: return Tuple.Create(200, "{\"value\":[]}");
                }
            }))
            {
                var client = SignedInClient(server);

                Assert.Equal("f2", client.GetFolderId(@"\facturas\2024"));
                Assert.Equal("", client.GetFolderId("Otra"));
                Assert.Equal("2024", client.GetAllFoldersName("Facturas"));
            }
        }

        [Fact]
        public void GetFolderId_of_a_path_whose_last_folder_is_missing_is_empty()
        {
            using (var server = new SageOneDriveApiServer((key, body) =>
                key == "POST /token" ? Tuple.Create(200, Token)
                : key == "GET /v1.0/me/drive/items/root/children" ? Tuple.Create(200, "{\"value\":[{\"id\":\"f1\",\"name\":\"Facturas\",\"type\":\"folder\"}]}")
                : Tuple.Create(200, "{\"value\":[]}")))
            {
                Assert.Equal("", SignedInClient(server).GetFolderId(@"Facturas\2023"));
            }
        }

        [Fact]
        public void GetStructureOnlyFolders_of_a_folder_id_lists_only_its_folders()
        {
            using (var server = new SageOneDriveApiServer((key, body) =>
                key == "POST /token" ? Tuple.Create(200, Token)
                : Tuple.Create(200, "{\"value\":[{\"id\":\"f2\",\"name\":\"2024\",\"type\":\"folder\"},{\"id\":\"x\",\"name\":\"Factura.pdf\",\"type\":\"file\"}]}")))
            {
                var management = new OneDriveManagement { ClientId = "client-1", RefreshToken = "refresh-1" };
                typeof(OneDriveManagement).GetField("_OneDriveClient", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(management, SignedInClient(server));
                var connector = new OneDriveConnector();
                typeof(OneDriveConnector).GetField("_OneDriveManagement", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(connector, management);
                var drive = new DriveFromOneDrive(new Sage.FileDialog.MapDrive("OneDrive", "OneDrive", "O:", "O", typeof(DriveFromOneDrive)));
                typeof(DriveFromOneDrive).GetField("_OneDriveConnector", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(drive, connector);

                IFileDialogStructure structure = drive.GetStructureOnlyFolders("f1", true);

                Assert.Equal("2024", Assert.Single(structure.FileDialogStructureList).Name);
            }
        }

        [Fact]
        public void The_management_finds_a_folder_after_renewing_an_expired_token_and_not_one_under_a_missing_folder()
        {
            int listings = 0;
            using (var server = new SageOneDriveApiServer((key, body) =>
            {
                if (key == "POST /token") return Tuple.Create(200, Token);
                if (key == "GET /v1.0/me/drive/items/root/children")
                    return Interlocked.Increment(ref listings) == 1
                        ? Tuple.Create(401, "{\"error\":{\"code\":\"InvalidAuthenticationToken\",\"message\":\"expired\"}}")
                        : Tuple.Create(200, "{\"value\":[{\"id\":\"f1\",\"name\":\"Facturas\",\"type\":\"folder\"}]}");
                return Tuple.Create(200, "{\"value\":[]}");
            }))
            {
                var management = new OneDriveManagement { ClientId = "client-1", RefreshToken = "refresh-1" };
                typeof(OneDriveManagement).GetField("_OneDriveClient", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(management, SignedInClient(server));
                string tokenUri = OneDriveClient.AccessTokenUri;
                OneDriveClient.AccessTokenUri = server.Url + "token";
                try
                {
                    Assert.Equal("f1", management.GetFolderId("Facturas"));
                    Assert.Equal("", management.GetFolderId(@"Otra\Facturas"));
                }
                finally
                {
                    OneDriveClient.AccessTokenUri = tokenUri;
                }
            }
        }

        [Fact]
        public void AddNewFolder_creates_the_folder_under_its_parent()
        {
            using (var server = new SageOneDriveApiServer((key, body) =>
                key == "POST /token" ? Tuple.Create(200, Token) : Tuple.Create(201, "{\"id\":\"new1\",\"name\":\"Pedidos\",\"eTag\":\"e1\"}")))
            {
                var client = SignedInClient(server);

                IItem folder = client.AddNewFolder("Pedidos", "", "f1");

                Assert.Equal("new1", folder.Id);
                Assert.Contains(server.Requests, r => r.StartsWith("POST /v1.0/me/drive/items/f1/children") && r.Contains("\"name\":\"Pedidos\"") && r.Contains("\"folder\""));
            }
        }

        [Fact]
        public void AddNewFolder_reports_an_existing_folder()
        {
            using (var server = new SageOneDriveApiServer((key, body) =>
                key == "POST /token" ? Tuple.Create(200, Token) : Tuple.Create(409, "{\"error\":\"resource_already_exists\"}")))
            {
                var client = SignedInClient(server);
                var ex = Assert.Throws<ApplicationException>(() => client.AddNewFolder("Pedidos", ""));
                Assert.Equal("resource_already_exists", ex.Message);
            }
        }

        [Fact]
        public void UploadFile_creates_a_new_file_by_name_and_replaces_an_existing_one_by_id()
        {
            using (var server = new SageOneDriveApiServer((key, body) =>
            {
                if (key == "POST /token") return Tuple.Create(200, Token);
                if (key == "GET /v1.0/me/drive/items/f1/children") return Tuple.Create(200, "{\"value\":[{\"id\":\"d1\",\"name\":\"a.txt\",\"type\":\"file\"}]}");
                return Tuple.Create(key.StartsWith("PUT /v1.0/me/drive/items/f1:") ? 201 : 200, "{}");
            }))
            {
                var client = SignedInClient(server);

                client.UploadFile("f1", "b.txt", Encoding.UTF8.GetBytes("nuevo"));
                client.UploadFile("f1", "a.txt", Encoding.UTF8.GetBytes("cambiado"));

                Assert.Contains(server.Requests, r => r == "PUT /v1.0/me/drive/items/f1:/b.txt:/content nuevo");
                Assert.Contains(server.Requests, r => r == "PUT /v1.0/me/drive/items/d1/content cambiado");
            }
        }

        [Fact]
        public void DeleteFile_sends_the_item_eTag()
        {
            using (var server = new SageOneDriveApiServer((key, body) =>
            {
                if (key == "POST /token") return Tuple.Create(200, Token);
                if (key == "GET /v1.0/me/drive/items/d1") return Tuple.Create(200, "{\"id\":\"d1\",\"name\":\"a.txt\",\"eTag\":\"etag-7\"}");
                return Tuple.Create(204, "");
            }))
            {
                var client = SignedInClient(server);

                Assert.True(client.DeleteFile("d1"));
                Assert.Equal("etag-7", server.Headers["DELETE /v1.0/me/drive/items/d1 If-Match"]);
            }
        }

        [Fact]
        public void DownloadFile_writes_the_file_from_its_content_link()
        {
            string destination = Path.Combine(Path.GetTempPath(), "onedrive-" + Guid.NewGuid().ToString("N") + ".txt");
            SageOneDriveApiServer server = null;
            server = new SageOneDriveApiServer((key, body) =>
            {
                switch (key)
                {
                    case "POST /token": return Tuple.Create(200, Token);
                    case "GET /v1.0/me/drive/items/root/children": return Tuple.Create(200, "{\"value\":[{\"id\":\"f1\",\"name\":\"Docs\",\"type\":\"folder\"}]}");
                    case "GET /v1.0/me/drive/items/f1/children": return Tuple.Create(200, "{\"value\":[{\"id\":\"d1\",\"name\":\"a.txt\",\"type\":\"file\",\"webUrl\":\"" + server.Url + "web/a.txt\"}]}");
                    case "GET /v1.0/me/drive/items/d1/content": return Tuple.Create(200, "contenido");
                    default: return Tuple.Create(404, "{}");
                }
            });
            using (server)
            {
                var client = SignedInClient(server);

                Assert.True(client.DownloadFile("Docs", "A.TXT", destination));
                Assert.Equal("contenido", File.ReadAllText(destination));
                Assert.False(client.DownloadFile("Docs", "none.txt", destination + ".no"));
                Assert.False(File.Exists(destination + ".no"));
                File.Delete(destination);
            }
        }

        [Fact]
        public void Login_needs_a_client_id()
        {
            var management = new OneDriveManagement();
            var ex = Assert.Throws<MissingMemberException>(() => management.Login());
            Assert.Contains("ClientId", ex.Message);
        }
    }
}
