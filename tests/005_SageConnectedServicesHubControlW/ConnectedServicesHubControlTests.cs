using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Sage.ConnectedServicesHub.Control.Common;
using Sage.ConnectedServicesHub.Control.WinForm;
using Xunit;

namespace Tests.SageConnectedServicesHubControlW
{
    public class SageConnectedServicesHubControlWTests
    {
        // The browser the host hands in (a WebView2 in the program); this one records what the
        // control asks of it.
        private sealed class RecordingBrowser : IBrowser
        {
            public readonly List<string> Posts = new List<string>();
            public readonly List<Uri> Visited = new List<Uri>();
            public Control BrowserControl { get; } = new Panel();
            public event Func<Uri, bool> NavigationStarted;
            public void Initialize(Uri url) { }
            public void NavigateTo(Uri url) { Visited.Add(url); }
            public void NavigateWithPost(string url, Stream postData, string headers)
            {
                Posts.Add(url + " | " + headers + " | " + new StreamReader(postData, Encoding.UTF8).ReadToEnd());
            }
            public bool Start(string url) { return NavigationStarted(new Uri(url)); }
        }

        private sealed class Provider : IParameterProvider
        {
            public int ServerConfig { get; set; }
            public string ProductLine => "Contabilidad";
            public string Version => "2024.1";
            public string Edition => "Estandard";
            public string Language => "es-ES";
            public string CustomerID => "C-1";
            public string VisitorID => "V-1";
            public bool ShowBannerSection => false;
            public Dictionary<string, string> Services { get; set; }
            public Dictionary<string, string> AdditionalParameters { get; set; }
        }

        [Fact]
        public void LaunchHubPostsTheProviderValuesAsJsonToTheChosenServer()
        {
            var browser = new RecordingBrowser();
            var hub = new ConnectedServicesHubControl(browser) { Delegate = new Provider { ServerConfig = ServerConfigEnum.Dev } };
            hub.SetupServicesCollection();
            hub.AddService("Bank feeds", "Active");

            hub.LaunchHub();

            string post = Assert.Single(browser.Posts);
            Assert.StartsWith("https://dev.hub-service.example/home/HubPage | Content-Type: application/json | {", post);
            Assert.Contains("\"ProductLine\":\"Contabilidad\"", post);
            Assert.Contains("\"Services\":{\"Bank feeds\":\"Active\"}", post);
        }

        [Fact]
        public void TheDirectServiceActionPageGoesToProductionByDefault()
        {
            var browser = new RecordingBrowser();
            var hub = new ConnectedServicesHubControl(browser) { Delegate = new Provider() };

            hub.LaunchDirectServiceActionPage();

            Assert.StartsWith("https://hub-service.example/home/DirectServiceActionPage | ", Assert.Single(browser.Posts));
        }

        [Fact]
        public void LaunchingWithoutAProviderIsRefused()
        {
            var hub = new ConnectedServicesHubControl(new RecordingBrowser());

            Assert.Throws<InvalidOperationException>(() => hub.LaunchHub());
        }

        [Fact]
        public void NavigateOpensTheAddressInTheBrowser()
        {
            var browser = new RecordingBrowser();
            var hub = new ConnectedServicesHubControl(browser);

            hub.Navigate("https://hub-service.example/services/bankfeeds");

            Assert.Equal(new Uri("https://hub-service.example/services/bankfeeds"), Assert.Single(browser.Visited));
        }

        [Fact]
        public void CustomSchemeLinksGoToTheHostAndBackToHubReloadsTheHub()
        {
            var browser = new RecordingBrowser();
            var hub = new ConnectedServicesHubControl(browser) { Delegate = new Provider() };
            var links = new List<Uri>();
            hub.CustomUriSchemeEvent += (s, e) => links.Add(e.Url);

            Assert.False(browser.Start("https://hub-service.example/home/HubPage"));
            Assert.True(browser.Start("clienturl:office365_edit"));
            Assert.True(browser.Start("BackToHubPage:home"));

            Assert.Equal(new[] { new Uri("clienturl:office365_edit") }, links);
            Assert.Single(browser.Posts);
        }

        [Fact]
        public void ACustomSchemeLinkStartedOnAWorkerThreadIsReportedAsHandled()
        {
            var browser = new RecordingBrowser();
            using (var hub = new ConnectedServicesHubControl(browser) { Delegate = new Provider() })
            {
                var links = new List<Uri>();
                hub.CustomUriSchemeEvent += (s, e) => links.Add(e.Url);
                IntPtr handle = hub.Handle;
                bool handled = false;

                var worker = new System.Threading.Thread(() => handled = browser.Start("clienturl:office365_edit"));
                worker.Start();
                while (worker.IsAlive)
                    Application.DoEvents();

                Assert.True(handled);
                Assert.Equal(new[] { new Uri("clienturl:office365_edit") }, links);
            }
        }
    }
}
