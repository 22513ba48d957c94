using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Sage.O365Forms.Entities;
using Sage.O365Forms.Services;
using Sage.O365Forms.UI;
using Tests.SageO365ManagementClasses;
using Xunit;

namespace Tests.SageO365Forms
{
    /// <summary>
    /// The calendar form against the token and calendar services on 127.0.0.1: the stored session
    /// names the service's address as its client id, as a files service without endpoint does.
    /// </summary>
    public class SageO365FormsTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _url;
        private readonly List<string> _requests = new List<string>();

        public SageO365FormsTests()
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
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                    string path = Uri.UnescapeDataString(context.Request.Url.PathAndQuery);
                    lock (_requests) _requests.Add(context.Request.HttpMethod + " " + path + " " + body);
                    string answer =
                        path == "/token" ? "{\"access_token\":\"access-1\",\"refresh_token\":\"refresh-2\"}"
                        : path == "/me/calendars" ? "{\"value\":[{\"id\":\"c1\",\"name\":\"Work\"},{\"id\":\"c2\",\"name\":\"Home\"}]}"
                        : context.Request.HttpMethod == "POST" ? "{\"id\":\"e7\"}"
                        : "{\"value\":[]}";
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.StatusCode = context.Request.HttpMethod == "POST" && path != "/token" ? 201 : 200;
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

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void CalendarForm_creates_the_event_in_the_chosen_calendar()
        {
            var data = (CalendarFormData)new FormService().CreateCalendarData("refresh-1", _url.TrimEnd('/'), "[]");
            data.Description = "Review";
            data.Attendees = "ana@example.com; luis@example.com";
            data.AllowAttendees = true;

            O365TokenService.With(_url + "token", () =>
            {
                using (var form = new CalendarForm(data, null, IntPtr.Zero))
                {
                    form.Show();
                    var calendars = Find<ComboBox>(form, "comboBoxCalendar");
                    var watch = Stopwatch.StartNew();
                    while (calendars.Items.Count == 0 && watch.ElapsedMilliseconds < 10000)
                        Application.DoEvents();
                    calendars.SelectedIndex = 1;
                    Find<TextBox>(form, "textBoxSubject").Text = "Stock count";
                    Find<TextBox>(form, "textBoxLocation").Text = "Store 2";

                    Find<Button>(form, "buttonOK").PerformClick();

                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
            });

            Assert.Equal("e7", data.EventID);
            Assert.Equal("c2", data.CalendarID);
            string post;
            lock (_requests) post = _requests.Single(r => r.StartsWith("POST /me/calendars/"));
            Assert.StartsWith("POST /me/calendars/c2/events ", post);
            var body = JObject.Parse(post.Substring(post.IndexOf('{')));
            Assert.Equal("Stock count", (string)body["Subject"]);
            Assert.Equal("Store 2", (string)body["Location"]["DisplayName"]);
            Assert.Equal("Review", (string)body["Body"]["Content"]);
            Assert.Equal(new[] { "ana@example.com", "luis@example.com" }, body["Attendees"].Select(a => (string)a["EmailAddress"]["Address"]).ToArray());
        }
    }
}
