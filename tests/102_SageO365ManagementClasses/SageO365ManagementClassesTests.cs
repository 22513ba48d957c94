using System;
using System.Linq;
using Sage.O365Auth.Classes.Auth;
using Sage.O365Management.Classes;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests.SageO365ManagementClasses
{
    /// <summary>
    /// The O365 client against a service stand-in on 127.0.0.1: the client is set up as RenewToken
    /// leaves it (the endpoint of its discovery and the access token).
    /// </summary>
    public class SageO365ManagementClassesTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _url;
        private Func<string, Tuple<int, string>> _answer;
        private string _lastPath, _lastAuthorization;

        private class SignedIn : O365Client
        {
            public SignedIn(string endpoint) : base(new O365AuthTokenClient())
            {
                _baseEndpointUri = endpoint;
                _accessToken = "access-9";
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
                    _lastPath = context.Request.Url.PathAndQuery;
                    _lastAuthorization = context.Request.Headers["Authorization"];
                    var answer = _answer(_lastPath);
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

        private O365Client SignedInClient()
        {
            return new SignedIn(_url.TrimEnd('/'));
        }

        [Fact]
        public void GetCalendars_reads_the_calendars_of_the_signed_in_account()
        {
            _answer = path => Tuple.Create(200, "{\"@odata.context\":\"x\",\"value\":[{\"id\":\"c1\",\"name\":\"Work\"},{\"id\":\"c2\",\"name\":\"Home\"}]}");

            var calendars = (Sage.O365Management.Classes.OData.Calendars)SignedInClient().GetCalendars();

            Assert.Equal(new[] { "c1", "c2" }, calendars.Data.Select(c => c.Id).ToArray());
            Assert.Equal("Work", calendars.Data.First().Name);
            Assert.StartsWith("/me/calendars", _lastPath);
            Assert.Equal("Bearer access-9", _lastAuthorization);
        }
    }
}
