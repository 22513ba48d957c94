/*
 * Wraps a WinForms WebView2 control behind IBrowser, creating it lazily and configuring its
 * CoreWebView2 once asynchronous initialization finishes. The constructor, Initialize and every
 * read of WebBrowserControl start creation. It happens only once, and only when
 * FUNCTIONS._CanUseWebView(false) allows it. NavigateTo and NavigateWithPost use CoreWebView2
 * directly, so callers wait for OnCompleteInitialize or IsCompleteInitialize before navigating.
 * Each navigation start is handed to NavigationStarted, which can cancel it.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using brinoria.functions;
using brinoria.@global;
using System;
using System.IO;

namespace Sage.ConnectedServicesHub.Control.WinForm
{
    /// <summary>
    /// Navegador basado en WebView2
    /// </summary>
    public class WebViewBrowser : IBrowser
    {
        public delegate void CompleteInitializeHandler();
        public delegate void ScriptDialogOpeningHandler(object sender, CoreWebView2ScriptDialogOpeningEventArgs e);

        private WebView2 m_webBrowser;

        /// <summary>
        /// A subscriber returns true to cancel a navigation; with several subscribers only the last
        /// return value counts.
        /// </summary>
        public event Func<Uri, bool> NavigationStarted;
        public event ScriptDialogOpeningHandler _ScriptDialogOpening;
        public event CompleteInitializeHandler OnCompleteInitialize;

        public bool IsCompleteInitialize { get; internal set; }

        public System.Windows.Forms.Control BrowserControl
        {
            // Null when WebView2 cannot be used, because the control is then never created.
            get { return WebBrowserControl; }
        }

        public WebView2 WebBrowserControl
        {
            get
            {
                InitializeWebBrowser();
                return m_webBrowser;
            }
        }

        public WebViewBrowser()
        {
            InitializeWebBrowser();
        }

        public void Initialize(Uri url)
        {
            // The url argument is not used; this call only makes sure creation has started.
            InitializeWebBrowser();
        }

        public void NavigateTo(Uri url)
        {
            WebBrowserControl.CoreWebView2.Navigate(url.ToString());
        }

        public void NavigateWithPost(string url, Stream postData, string headers)
        {
            // Builds a POST request from the body stream and the raw header string, and navigates
            // with it instead of a plain Navigate.
            CoreWebView2WebResourceRequest loPeticion = WebBrowserControl.CoreWebView2.Environment.CreateWebResourceRequest(url, "POST", postData, headers);
            WebBrowserControl.CoreWebView2.NavigateWithWebResourceRequest(loPeticion);
        }

        /// <summary>
        /// Because this method is async void, it returns at the first await. The constructor and
        /// getters therefore come back before CoreWebView2 exists, and exceptions thrown here do
        /// not reach callers.
        /// </summary>
        protected async void InitializeWebBrowser()
        {
            if (m_webBrowser == null && FUNCTIONS._CanUseWebView(false))
            {
                m_webBrowser = new WebView2();
                // Subscribing before EnsureCoreWebView2Async ensures the ready event is not
                // missed. The getter does not create a second control here because m_webBrowser is
                // already set.
                WebBrowserControl.CoreWebView2InitializationCompleted += m_webBrowser_CoreWebView2Ready;

                // Browser profile data goes to librerias\WebView2ConnectedServices under the
                // wc_pathinicio folder. The null first argument of CreateAsync lets WebView2 use
                // its installed runtime.
                string lcCarpetaDatos = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "librerias\\WebView2ConnectedServices");
                CoreWebView2Environment loEntorno = await CoreWebView2Environment.CreateAsync(null, lcCarpetaDatos, null);
                await m_webBrowser.EnsureCoreWebView2Async(loEntorno);
            }
        }

        private void m_webBrowser_CoreWebView2Ready(object sender, EventArgs e)
        {
            // If initialization failed, CoreWebView2 is null: nothing is configured,
            // IsCompleteInitialize stays false and OnCompleteInitialize is not raised.
            if (WebBrowserControl.CoreWebView2 != null)
            {
                IsCompleteInitialize = true;
                WebBrowserControl.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
                // JavaScript dialogs are not shown by default. They are only raised through
                // CoreWebView2's ScriptDialogOpening, which this class forwards to
                // _ScriptDialogOpening.
                WebBrowserControl.CoreWebView2.Settings.AreDefaultScriptDialogsEnabled = false;
                WebBrowserControl.CoreWebView2.ScriptDialogOpening += (s, a) => _ScriptDialogOpening?.Invoke(s, a);
                WebBrowserControl.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
                WebBrowserControl.NavigationStarting += WebBrowserControl_Navigating;
                WebBrowserControl.NavigationCompleted += WebBrowserControl_NavigationCompleted;
                WebBrowserControl.WebMessageReceived += WebBrowserControl_WebMessageReceived;
                // Raised last, so subscribers find the settings and handlers already in place.
                OnCompleteInitialize?.Invoke();
            }
        }

        private void WebBrowserControl_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
        }

        private void WebBrowserControl_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
        }

        private void WebBrowserControl_Navigating(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            Uri loUri = new Uri(e.Uri);
            // With no subscriber the result is false and the navigation goes ahead.
            e.Cancel = NavigationStarted?.Invoke(loUri) ?? false;
        }
    }
}
