using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Sage.DriveManagement.Interfaces;
using Sage.O365Auth;
using Sage.O365Auth.Classes.Auth;
using Sage.O365Management.Classes;
using Calendars = Sage.O365Management.Classes.OData.Calendars;
using Contact = Sage.O365Management.Classes.OData.Contact;
using Contacts = Sage.O365Management.Classes.OData.Contacts;
using DateTimeTimeZone = Sage.O365Management.Classes.OData.DateTimeTimeZone;
using Event = Sage.O365Management.Classes.OData.Event;
using Message = Sage.O365Management.Classes.OData.Message;
using Messages = Sage.O365Management.Classes.OData.Messages;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests.SageO365ManagementClasses
{
    /// <summary>
    /// The O365 client and manager against a service stand-in on 127.0.0.1: the client is set up as
    /// RenewToken leaves it (the endpoint of its discovery and the access token); the sign-in test
    /// serves the token service too.
    /// </summary>
    public class SageO365ManagementClassesTests : IDisposable
    {
        private class Request
        {
            public string Method, Path, Body, Authorization;
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _url;
        private readonly List<Request> _requests = new List<Request>();
        private Func<Request, Tuple<int, string>> _answer;

        private class SignedIn : O365Client
        {
            public SignedIn(string endpoint) : base(new O365AuthTokenClient())
            {
                _baseEndpointUri = endpoint;
                _accessToken = "access-9";
            }
        }

        /// <summary>The manager as a caller leaves it with a stored session and its client made.</summary>
        private class SignedInManagement : O365Management
        {
            public SignedInManagement(string endpoint)
            {
                _O365Client = new SignedIn(endpoint);
                RefreshToken = "refresh-1";
                ServiceResourceIds = new O365Service[] { new O365Service("MyFiles", "files-1", endpoint) };
            }
        }

        public SageO365ManagementClassesTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(_url);
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); } catch { return; }
                    var request = new Request
                    {
                        Method = context.Request.HttpMethod,
                        Path = Uri.UnescapeDataString(context.Request.Url.PathAndQuery),
                        Authorization = context.Request.Headers["Authorization"],
                    };
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) request.Body = reader.ReadToEnd();
                    lock (_requests) _requests.Add(request);
                    var answer = _answer(request);
                    byte[] bytes = Encoding.UTF8.GetBytes(answer.Item2);
                    context.Response.StatusCode = answer.Item1;
                    context.Response.ContentType = "application/json";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
            _listener.Close();
        }

        private string Endpoint => _url.TrimEnd('/');

        private static Tuple<int, string> Ok(string json) => Tuple.Create(200, json);

        [Fact]
        public void GetCalendars_reads_the_calendars_of_the_signed_in_account()
        {
            _answer = r => Ok("{\"@odata.context\":\"x\",\"value\":[{\"id\":\"c1\",\"name\":\"Work\"},{\"id\":\"c2\",\"name\":\"Home\"}]}");

            var calendars = (Calendars)new SignedIn(Endpoint).GetCalendars();

            Assert.Equal(new[] { "c1", "c2" }, calendars.Data.Select(c => c.Id).ToArray());
            Assert.Equal("Work", calendars.Data.First().Name);
            Assert.StartsWith("/me/calendars", _requests.Single().Path);
            Assert.Equal("Bearer access-9", _requests.Single().Authorization);
        }

        [Fact]
        public void NewFolder_finds_the_existing_levels_and_creates_the_missing_one()
        {
            _answer = r =>
                r.Path == "/me/drive/items/root/children" ? Ok("{\"value\":[{\"id\":\"d1\",\"name\":\"docs\",\"folder\":{\"childCount\":0}},{\"id\":\"f1\",\"name\":\"Docs\",\"file\":{}}]}")
                : r.Method == "GET" ? Ok("{\"value\":[]}")
                : Ok("{\"id\":\"n1\",\"name\":\"2024\",\"folder\":{\"childCount\":0}}");

            var folder = (IItem)new SignedInManagement(Endpoint).NewFolder(@"Docs\2024");

            Assert.Equal("n1", folder.Id);
            var create = _requests.Last();
            Assert.Equal("PUT", create.Method);
            Assert.EndsWith("d1/children/2024", create.Path);
            Assert.Equal("2024", (string)JObject.Parse(create.Body)["name"]);
        }

        [Fact]
        public void GetFolderId_of_a_path_whose_first_level_is_missing_is_null_despite_a_root_folder_of_its_last_name()
        {
            _answer = r =>
                r.Path == "/me/drive/items/root/children" ? Ok("{\"value\":[{\"id\":\"r24\",\"name\":\"2024\",\"folder\":{}}]}")
                : Ok("{\"value\":[]}");

            Assert.Null(new SignedInManagement(Endpoint).GetFolderId(@"Docs\2024"));
        }

        [Fact]
        public void DownloadFile_writes_the_content_of_the_named_file_of_the_folder()
        {
            _answer = r =>
                r.Path == "/me/drive/items/root/children" ? Ok("{\"value\":[{\"id\":\"d1\",\"name\":\"Docs\",\"folder\":{}}]}")
                : r.Path == "/me/drive/items//d1/children" ? Ok("{\"value\":[{\"id\":\"x1\",\"name\":\"Other.txt\",\"file\":{}},{\"id\":\"x2\",\"name\":\"Invoice.TXT\",\"file\":{},\"eTag\":\"\\\"e2,1\\\"\"}]}")
                : r.Path == "/me/drive/items//x2/content" ? Ok("invoice 7")
                : Tuple.Create(404, "{\"error\":{\"code\":\"itemNotFound\",\"message\":\"" + r.Path + "\"}}");
            string target = Path.Combine(Path.GetTempPath(), "o365-" + Guid.NewGuid().ToString("N") + ".txt");

            try
            {
                Assert.True(new SignedInManagement(Endpoint).DownloadFile("Docs", "invoice.txt", target));
                Assert.Equal("invoice 7", File.ReadAllText(target));
            }
            finally
            {
                File.Delete(target);
            }
        }

        [Fact]
        public void CreateEvent_posts_the_event_with_the_default_time_zone_to_the_calendar()
        {
            _answer = r => Tuple.Create(201, "{\"id\":\"e1\",\"originalStartTimeZone\":\"Central European Standard Time\",\"start\":{\"dateTime\":\"2024-05-02T10:00:00\",\"timeZone\":\"Central European Standard Time\"}}");
            var newEvent = new Event { Start = new DateTimeTimeZone { DateTime = "2024-05-02T10:00:00" }, End = new DateTimeTimeZone { DateTime = "2024-05-02T11:00:00", TimeZone = "UTC" } };

            var created = (Event)new SignedInManagement(Endpoint).CreateEvent(newEvent, "cal-1");

            Assert.Equal("e1", created.Id);
            Assert.Equal("2024-05-02T10:00:00", created.Start.DateTime);
            var post = _requests.Single();
            Assert.Equal("POST", post.Method);
            Assert.Equal("/me/calendars/cal-1/events", post.Path);
            var body = JObject.Parse(post.Body);
            Assert.Equal("Central European Standard Time", (string)body["Start"]["TimeZone"]);
            Assert.Equal("UTC", (string)body["End"]["TimeZone"]);
            Assert.Equal("Central European Standard Time", (string)body["OriginalEndTimeZone"]);
        }

        [Fact]
        public void SendMail_posts_the_message_and_GetMails_filters_the_received_mail()
        {
            _answer = r => r.Method == "POST" ? Tuple.Create(202, "") : Ok("{\"value\":[{\"id\":\"m1\"}]}");
            var management = new SignedInManagement(Endpoint);

            Assert.True(management.SendMail(new Mail { Message = new Message { Id = "draft-1" }, SaveToSentItems = true }));
            var messages = (Messages)management.GetMailsWithOperationFilter("from/emailAddress/address eq 'a@example.com'");

            Assert.Equal("/me/sendmail", _requests[0].Path);
            Assert.True((bool)JObject.Parse(_requests[0].Body)["saveToSentItems"]);
            Assert.Equal("draft-1", (string)JObject.Parse(_requests[0].Body)["message"]["Id"]);
            Assert.Contains("$filter=receivedDateTime ge 1900-01-01 AND from/emailAddress/address eq 'a@example.com'", _requests[1].Path);
            Assert.Equal(new[] { "m1" }, messages.Data.Select(m => m.Id).ToArray());
        }

        [Fact]
        public void Contacts_are_read_and_created_through_the_contacts_service()
        {
            _answer = r => r.Method == "POST" ? Tuple.Create(201, "{\"id\":\"p9\"}") : Ok("{\"value\":[{\"id\":\"p1\"},{\"id\":\"p2\"}]}");
            var management = new SignedInManagement(Endpoint);

            var contacts = (Contacts)management.GetContacts();
            var created = (Contact)management.CreateContact(new Contact());

            Assert.Equal(new[] { "p1", "p2" }, contacts.Data.Select(c => c.Id).ToArray());
            Assert.Equal("p9", created.Id);
            Assert.Equal(new[] { "GET /me/contacts", "POST /me/contacts" }, _requests.Select(r => r.Method + " " + r.Path).ToArray());
        }

        [Fact]
        public void Login_with_the_stored_session_then_GetStructure_lists_the_drive_root()
        {
            int tokens = 0;
            _answer = r =>
                r.Path == "/token" ? Ok("{\"token_type\":\"Bearer\",\"access_token\":\"access-" + (++tokens) + "\",\"refresh_token\":\"refresh-" + (tokens + 1) + "\"}")
                : Ok("{\"value\":[{\"id\":\"d1\",\"name\":\"Docs\",\"folder\":{}},{\"id\":\"f1\",\"name\":\"a.pdf\",\"file\":{}}]}");
            var management = new O365Management
            {
                ClientId = "files-1",
                RefreshToken = "refresh-1",
                ServiceResourceIds = new O365Service[] { new O365Service("MyFiles", "files-1", Endpoint) },
            };

            O365TokenService.With(_url + "token", () =>
            {
                Assert.True(management.Login("user@example.com"));
                Assert.Equal("refresh-2", management.RefreshToken);
                Assert.Equal("access-1", management.AccessToken);

                var content = management.GetStructure("");

                Assert.Equal(new[] { "folder:Docs", "file:a.pdf" }, content.Data.Select(i => i.Type + ":" + i.Name).ToArray());
            });
            Assert.Equal("/me/drive/items/root/children", _requests.Last().Path);
            Assert.Equal("Bearer access-2", _requests.Last().Authorization);
            Assert.Contains("refresh_token=refresh-2", Uri.UnescapeDataString(_requests[1].Body));
        }

        [Fact]
        public void Items_read_their_parent_id_from_the_nested_parent_reference()
        {
            _answer = r => r.Method == "PUT"
                ? Ok("{\"id\":\"n1\",\"name\":\"2024\",\"folder\":{},\"parentReference\":{\"driveId\":\"v1\",\"id\":\"d1\"}}")
                : Ok("{\"value\":[{\"id\":\"d1\",\"name\":\"Docs\",\"folder\":{},\"parentReference\":{\"driveId\":\"v1\",\"id\":\"root-1\"}}]}");
            var client = new SignedIn(Endpoint);

            var created = (Item)client.AddNewFolder("2024", "", "d1");
            // A listing's items are built by the drive library's converter, as its own Item.
            var listed = (Sage.DriveManagement.Item)client.GetContent("").Data.Single();

            Assert.Equal("d1", created.ParentId);
            Assert.Equal("root-1", listed.ParentId);
        }

        [Fact]
        public void GetlinkPage_follows_the_next_links_to_the_last_page_and_ends()
        {
            _answer = r =>
                r.Path == "/page2" ? Ok("{\"value\":[{\"id\":\"m2\"}],\"@odata.nextLink\":\"" + _url + "page3\"}")
                : Ok("{\"value\":[{\"id\":\"m3\"}]}");
            var client = new SignedIn(Endpoint);

            var read = System.Threading.Tasks.Task.Run(() => (Messages)client.GetlinkPage(_url + "page2"));
            Assert.True(read.Wait(20000), "the next page is still being fetched");
            // Another filled argument beside the link does not replace the link.
            var mail = new O365APIMail(new System.Net.Http.HttpClient(), Endpoint, "access-9", "", _url + "page3", "isRead eq false", "", "", "")
            {
                OperationRequest = enumOperationMail.GetlinkPage
            };
            var last = (Messages)mail.processOperationReturnObject();

            Assert.Equal("m3", read.Result.Data.Single().Id);
            Assert.Equal("m3", last.Data.Single().Id);
            Assert.Equal(new[] { "/page2", "/page3", "/page3" }, _requests.Select(r => r.Path).ToArray());
        }

        [Fact]
        public void GetAllFoldersName_of_a_folder_that_does_not_exist_is_empty()
        {
            _answer = r => Ok("{\"value\":[{\"id\":\"d1\",\"name\":\"Docs\",\"folder\":{}}]}");

            Assert.Equal("", new SignedIn(Endpoint).GetAllFoldersName("Facturas"));
        }

        [Fact]
        public void Services_given_as_a_plain_object_array_serve_the_calls()
        {
            _answer = r =>
                r.Path == "/token" ? Ok("{\"token_type\":\"Bearer\",\"access_token\":\"access-1\",\"refresh_token\":\"refresh-2\"}")
                : r.Path == "/me/drive/items/root/children" ? Ok("{\"value\":[{\"id\":\"d1\",\"name\":\"Docs\",\"folder\":{}}]}")
                : Ok("{\"value\":[{\"id\":\"y1\",\"name\":\"2024\",\"folder\":{}}]}");
            var management = new O365Management
            {
                RefreshToken = "refresh-1",
                ServiceResourceIds = new object[] { new O365Service("MyFiles", "files-1", Endpoint) },
            };

            O365TokenService.With(_url + "token", () =>
            {
                Assert.Equal("Docs", management.GetStructure("").Data.Single().Name);
                Assert.Equal("2024", management.GetAllFoldersName("Docs"));
            });
        }
    }

    /// <summary>
    /// 053's settings are read from a file once per process and kept: the tests that sign in through
    /// them (here and in 011's) take the file 053 ships beside its library, point its token service
    /// at their own for the call and give the settings back afterwards, so 053's own tests keep theirs.
    /// </summary>
    internal static class O365TokenService
    {
        public static void With(string tokenUrl, Action action)
        {
            var cache = typeof(Config).GetField("_appConfig", BindingFlags.NonPublic | BindingFlags.Static);
            object keptCache = cache.GetValue(null);
            string keptFile = Config.fileAppConfig;
            string file = Path.Combine(Path.GetTempPath(), "Sage.O365Auth-" + Guid.NewGuid().ToString("N") + ".json");
            // Beside the library as built (CodeBase), not beside the runner's shadow copy of it.
            var settings = JObject.Parse(File.ReadAllText(new Uri(typeof(Config).Assembly.CodeBase).LocalPath + ".json", Encoding.UTF8));
            settings["UrlTokenService"] = tokenUrl;
            File.WriteAllText(file, settings.ToString(), Encoding.UTF8);
            try
            {
                cache.SetValue(null, null);
                Config.fileAppConfig = file;
                action();
            }
            finally
            {
                cache.SetValue(null, keptCache);
                Config.fileAppConfig = keptFile;
                File.Delete(file);
            }
        }
    }
}
