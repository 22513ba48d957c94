using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Sage.AppMirror.Pendo
{
    /// <summary>
    /// Written for the build: no file of the first commit holds this form. It is the worker's
    /// renderer (OPFactory.CreateMirrorRender): a window that is never shown, whose WebView2 loads
    /// each interaction address and whose page answers through OPWorkerScripting, exposed to script
    /// as "appMirror". Guide requests go back to the worker's queue and in-product guides to
    /// OnIPDGuide. Requests to the mirror host that lack the API key header get it here.
    /// </summary>
    internal sealed class EdgeMirrorForm : Form, IOPMirrorView
    {
        private const string SCRIPTING_NAME = "appMirror";

        private readonly OPWorker _worker;
        private readonly OPWorkerScripting _scripting = new OPWorkerScripting();
        private readonly WebView2 _browser = new WebView2();
        private Task _initialized;

        public EdgeMirrorForm(OPWorker worker)
        {
            _worker = worker;
            ShowInTaskbar = false;
            _browser.Dock = DockStyle.Fill;
            Controls.Add(_browser);
            _scripting.ShowGuideRequest += (s, url) => _worker.QueueGuide(url);
            _scripting.IPDGuideNotification += (s, url) => _worker.OnIPDGuide(url);
            _scripting.Status += (s, status) => OPFactory.TraceInteraction(_worker.Session, string.Empty, string.Empty, nameof(EdgeMirrorForm), nameof(OPWorkerScripting.Status), status);
        }

        public async void Process(Uri url)
        {
            try
            {
                if (_initialized == null)
                {
                    _initialized = InitializeBrowser();
                }
                await _initialized;
                _browser.CoreWebView2.Navigate(url.ToString());
            }
            catch (Exception e)
            {
                OPFactory.TraceInteraction(_worker.Session, string.Empty, string.Empty, nameof(EdgeMirrorForm), nameof(Process), e.Message);
            }
        }

        private async Task InitializeBrowser()
        {
            await _browser.EnsureCoreWebView2Async(null);
            _browser.CoreWebView2.AddHostObjectToScript(SCRIPTING_NAME, _scripting);
            _browser.CoreWebView2.AddWebResourceRequestedFilter(_worker.AppMirrorHost + "/*", CoreWebView2WebResourceContext.All);
            _browser.CoreWebView2.WebResourceRequested += Browser_WebResourceRequested;
        }

        private void Browser_WebResourceRequested(object sender, CoreWebView2WebResourceRequestedEventArgs e)
        {
            if (e.Request.Headers.IsInvalid())
            {
                e.Request.Headers.SetHeader(OPFactory.HEADER_API_KEY_NAME, _worker.ApiKey ?? string.Empty);
            }
        }
    }
}
