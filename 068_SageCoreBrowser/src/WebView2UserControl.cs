/*
 * Hosts a WebView2 browser in a Windows Forms user control, exposes it to COM, and turns WebView2
 * events into the simpler argument types declared alongside. Initialize records the language and
 * data folder and starts asynchronous setup; the WebView2 completion handler then subscribes to
 * core events, completes webViewInitialized and raises InitializationCompletedEvent. Navigate,
 * RegisterJavascriptObject, ExecuteScript and AddScriptToExecuteOnDocumentCreated reject calls
 * made before Initialize, and otherwise wait on webViewInitialized. The other public methods use
 * CoreWebView2 directly and turn a NullReferenceException into the localized not-initialized
 * error.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Win32;

using CoreSysProperties = Sage.Core.Browser.Properties;

namespace Sage.Core.Browser
{
    [ClassInterface(ClassInterfaceType.None),
    ComSourceInterfaces(typeof(IWebView2UserControlEvents)),
    ComDefaultInterface(typeof(IWebView2UserControl)),
    ProgId("SageCoreBrowser.WebView2UserControl"),
    ComVisible(true),
    Guid("24613AD9-E451-41D5-8CF7-00F48B8EC005")]
    public partial class WebView2UserControl : UserControl, IWebView2UserControl
    {
        /// <summary>
        /// True from NavigationStarting until the next NavigationCompleted; IsBusy returns it
        /// unchanged.
        /// </summary>
        private bool _isBusy;
        private string _language;
        private string _folder;
        private string _url;
        /// <summary>
        /// _initializing runs from the start of setup until the completion handler or a setup
        /// exception; _initialized is set by the completion handler and never cleared, so after
        /// that a further Initialize does nothing.
        /// </summary>
        private bool _initializing = false;
        private bool _initialized = false;

        /// <summary>
        /// Replaced on each setup attempt and completed with true by the completion handler, or
        /// with false by a setup exception; the deferred operations await it.
        /// </summary>
        private TaskCompletionSource<bool> webViewInitialized;

        public event OnNavigationCompleted NavigationCompleted;
        public delegate void OnNavigationCompleted(BrowserEventArgs eventArgs);

        public event OnBeforeNavigate BeforeNavigate;
        public delegate void OnBeforeNavigate(BrowserEventArgs eventArgs);

        public event OnScriptRequest ScriptResult;
        public delegate void OnScriptRequest(BrowserEventArgs eventArgs);

        public event OnNavigationError NavigateError;
        public delegate void OnNavigationError(BrowserEventArgs eventArgs);

        /// <summary>
        /// Unlike the other events, this one also passes a sender: the CoreWebView2 that raised the
        /// underlying event.
        /// </summary>
        public event WebResourceResponseReceived WebResourceResponseReceivedEvent;
        public delegate void WebResourceResponseReceived(object sender, BrowserWebResourceResponseReceivedEventArgs e);

        public event WebMessageReceived WebMessageReceivedEvent;
        public delegate void WebMessageReceived(BrowserEventArgs eventArgs);

        public event InitializationCompleted InitializationCompletedEvent;
        public delegate void InitializationCompleted(BrowserEventArgs eventArgs);

        /// <summary>
        /// URL recorded by the last completed navigation; null until one completes.
        /// </summary>
        public string Source
        {
            get
            {
                return _url;
            }
        }

        private ResourceManager rm = new ResourceManager("Sage.Core.Browser.Resources", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Builds the designer layout and fills the parent, but does not start WebView2; Initialize
        /// has to be called first.
        /// </summary>
        public WebView2UserControl()
        {
            InitializeComponent();
            InitializeUserControl();
        }

        private void InitializeUserControl()
        {
            Dock = DockStyle.Fill;
            Visible = true;
        }

        /// <summary>
        /// Sets the calling thread's culture from language, so an unknown culture name throws here,
        /// before setup starts. Setup then runs fire-and-forget and reports its outcome only
        /// through InitializationCompletedEvent.
        /// </summary>
        public void Initialize(string language = "pt-PT", string installFolder = "")
        {
            _language = language;
            _folder = installFolder;
            CultureInfo.CurrentCulture = new CultureInfo(language);

            InitializeAsyncInternal();
        }

        private async void InitializeAsyncInternal()
        {
            bool ContextMenusEnabled = false;
            try
            {

                // A repeated call returns here, and the finally block still resets the cursor.
                if (_initialized || _initializing) return;

                // GetTempPath ends with a separator, so this yields a path such as
                // ...\Temp\WebView2; a non-empty installFolder replaces it.
                string userDataFolder = Path.GetTempPath() + "WebView2";

                _initializing = true;

                Cursor = Cursors.WaitCursor;

                // A fresh task source per attempt, so a retry after a failed attempt waits on a
                // new task, not a completed one.
                webViewInitialized = new TaskCompletionSource<bool>();

                // Subscribed before EnsureCoreWebView2Async so the completion handler runs for
                // this attempt.
                browser.CoreWebView2InitializationCompleted += Browser_CoreWebView2InitializationCompleted;

                // The language is passed both as the --accept-lang browser argument and as the
                // environment's language option.
                CoreWebView2EnvironmentOptions options = new CoreWebView2EnvironmentOptions(
                    $"--accept-lang={_language}",
                    _language);

                if (!String.IsNullOrEmpty(_folder))
                    userDataFolder = _folder;

                // Awaits the environment and then the attach step, so the UI thread keeps running.
                var env = await CoreWebView2Environment.CreateAsync(null, userDataFolder, options);

                await browser.EnsureCoreWebView2Async(env);

                // Web messages must be enabled for WebMessageReceived to fire.
                browser.CoreWebView2.Settings.IsWebMessageEnabled = true;

                // Default context menus stay off unless the registry setting read by
                // UseMenuContext enables them.
                if (UseMenuContext())
                    ContextMenusEnabled = true;

                browser.CoreWebView2.Settings.AreDefaultContextMenusEnabled = ContextMenusEnabled;

                // Returns only once the completion handler has completed the task source.
                await webViewInitialized.Task;
            }
            catch (Exception ex)
            {
                // This runs inside an async void method, so the failure is reported through
                // InitializationCompletedEvent rather than thrown.
                _initializing = false;
                // Reports only if the completion handler has not already run, so a failure after
                // success raises no second initialization event.
                if (!_initialized)
                {
                    webViewInitialized?.TrySetResult(false);
                    BrowserEventArgs eventArgs = new BrowserEventArgs();
                    eventArgs.Message = ex.ToString();
                    InitializationCompletedEvent?.Invoke(eventArgs);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Hooks the four core events once, from the completion handler, and does nothing if no
        /// core object was created.
        /// </summary>
        private void SubscriveEvents()
        {
            if (browser.CoreWebView2 != null)
            {
                browser.CoreWebView2.NavigationStarting += CoreWebView2_NavigationStarting;
                browser.CoreWebView2.NavigationCompleted += CoreWebView2_NavigationCompleted;
                browser.CoreWebView2.WebResourceResponseReceived += CoreWebView2_WebResourceResponseReceived;
                browser.CoreWebView2.WebMessageReceived += CoreWebView2_WebMessageReceived;
            }
        }



        /// <summary>
        /// The payload is passed as JSON, so a string posted from the page arrives quoted: "hi"
        /// becomes "\"hi\"".
        /// </summary>
        private void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            var args = new BrowserEventArgs();
            args.Message = e.WebMessageAsJson;
            args.Url = e.Source;

            WebMessageReceivedEvent?.Invoke(args);
        }

        /// <summary>
        /// Request data and status are copied before the await, and the event is raised only after
        /// the body read has finished.
        /// </summary>
        private async void CoreWebView2_WebResourceResponseReceived(object sender, CoreWebView2WebResourceResponseReceivedEventArgs e)
        {
            var args = new BrowserWebResourceResponseReceivedEventArgs();

            args.RequestMethod = e.Request.Method;
            args.RequestUri = e.Request.Uri;
            args.ResponseStatusCode = e.Response.StatusCode;

            try
            {
                // Reading the body can throw COMException; subscribers then receive a null stream.
                args.ResponseContent = await e.Response.GetContentAsync();
            }
            catch (COMException)
            {
                args.ResponseContent = null;
            }

            WebResourceResponseReceivedEvent?.Invoke(sender, args);
        }


        /// <summary>
        /// Runs whether or not WebView2 started. The task source is completed with true in both
        /// cases, Message carries the initialization exception text (null on success), and the
        /// control is marked initialized either way.
        /// </summary>
        private void Browser_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            SubscriveEvents();
            // Releases the deferred operations waiting on the task.
            webViewInitialized.TrySetResult(true);

            BrowserEventArgs eventArgs = new BrowserEventArgs();
            eventArgs.Message = e.InitializationException?.ToString();
            InitializationCompletedEvent?.Invoke(eventArgs);

            // The flags change only after the event is raised, so a handler that calls back in
            // still sees setup in progress, and its operations await the task that is already
            // completed.
            _initialized = true;
            _initializing = false;
        }

        /// <summary>
        /// Clears the busy flag for every completed navigation, successful or not, and records the
        /// resulting URL.
        /// </summary>
        private void CoreWebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            _isBusy = false;

            var args = new BrowserEventArgs();
            // An exception from reading the source, or from a NavigationCompleted subscriber, is
            // reported through NavigateError with its message.
            try
            {
                _url = browser.CoreWebView2.Source;
                args.Url = _url;

                NavigationCompleted?.Invoke(args);

            }
            catch (Exception ex)
            {
                args.Message = ex.Message;
                NavigateError?.Invoke(args);
            }

        }

        private void CoreWebView2_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            var args = new BrowserEventArgs();
            args.Url = e.Uri;
            // The Cancel value is written back, so a handler setting args.Cancel stops the
            // navigation.
            args.Cancel = e.Cancel;
            BeforeNavigate?.Invoke(args);
            if (args.Cancel != e.Cancel)
                e.Cancel = args.Cancel;
            // Set even when a handler has just cancelled the navigation.
            _isBusy = true;
        }

        /// <summary>
        /// Rejects calls made before Initialize, or after a setup attempt that threw, when
        /// CoreWebView2 is null. The navigation itself runs in an async void helper, so failures
        /// inside it never reach this caller.
        /// </summary>
        public void Navigate(string url)
        {
            try
            {
                if (!this.Visible)
                    this.Visible = true;

                if (!_initializing && browser.CoreWebView2 == null)
                    throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);

                NavigateAsyncInternal(url);
            }
            catch (NullReferenceException)
            {
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);
            }
            catch (ArgumentNullException)
            {
                throw new Exception(CoreSysProperties.Resources.EMPTY_URL);
            }
            catch (UriFormatException)
            {
                throw new Exception(CoreSysProperties.Resources.INVALID_URL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private async void NavigateAsyncInternal(string url)
        {
            // Waits only while initialization is in progress; if it failed CoreWebView2 is null
            // and the navigation is skipped.
            if (!_initialized && _initializing)
                await webViewInitialized.Task;

            browser.CoreWebView2?.Navigate(url);
        }

        /// <summary>
        /// Does not wait for setup. During setup CoreWebView2 is still null, so the call ends in
        /// the not-initialized error.
        /// </summary>
        public void SetInnerHtml(string html)
        {
            if (!this.Visible)
                this.Visible = true;

            try
            {
                browser.CoreWebView2.NavigateToString(html);
            }
            catch (NullReferenceException)
            {
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stops the current navigation, with the same not-initialized mapping as SetInnerHtml.
        /// </summary>
        public void Stop()
        {
            try
            {
                browser.CoreWebView2.Stop();
            }
            catch (NullReferenceException)
            {
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool IsBusy()
        {
            return _isBusy;
        }

        /// <summary>
        /// Uses the same early guard as Navigate, then defers the registration until setup
        /// completes. Page script then reaches the object through chrome.webview.hostObjects under
        /// objectName.
        /// </summary>
        public void RegisterJavascriptObject(string objectName, object javascriptObject)
        {
            if (!_initializing && browser.CoreWebView2 == null)
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);

            AddHostObjectToScript(objectName, javascriptObject);
        }

        private async void AddHostObjectToScript(string objectName, object javascriptObject)
        {
            try
            {
                // Waits while initialization is pending; calls before Initialize are rejected earlier.
                if (!_initialized || _initializing)
                    await webViewInitialized.Task;

                browser.CoreWebView2.AddHostObjectToScript(objectName, javascriptObject);
            }
            catch (NullReferenceException)
            {
                // These catches run after the await inside an async void method, so a rethrown
                // error goes to the synchronization context, not to RegisterJavascriptObject's
                // caller.
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The script's result arrives later through ScriptResult, not as a return value.
        /// </summary>
        public void ExecuteScript(string script)
        {
            if (!_initializing && browser.CoreWebView2 == null)
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);

            ExecuteScriptAsync(script);

        }

        private async void ExecuteScriptAsync(string script)
        {
            try
            {
                var args = new BrowserEventArgs(); ;

                if (!_initialized || _initializing)
                    await webViewInitialized.Task;

                // The result is JSON-encoded: 1+1 yields "2" and a string result comes back
                // quoted. It is passed on as Message.
                string jsonValue = await browser.ExecuteScriptAsync(script);
                args.Message = jsonValue;

                ScriptResult?.Invoke(args);
            }
            catch (NullReferenceException)
            {
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Registers the script for every later document, deferred like ExecuteScript; the script
        /// id that WebView2 returns is not kept.
        /// </summary>
        public void AddScriptToExecuteOnDocumentCreated(string script)
        {
            if (!_initializing && browser.CoreWebView2 == null)
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);

            AddScriptToExecuteOnDocumentCreatedAsync(script);
        }

        private async void AddScriptToExecuteOnDocumentCreatedAsync(string script)
        {
            try
            {
                if (!_initialized || _initializing)
                    await webViewInitialized.Task;

                await browser.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(script);
            }
            catch (NullReferenceException)
            {
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses CoreWebView2 directly, so it needs completed setup; an empty collection changes
        /// nothing.
        /// </summary>
        public void SetCookies(CookieCollection cookies)
        {
            try
            {
                // Each cookie keeps the domain, path and secure flag of the source cookie; an
                // empty path becomes the root path.
                foreach (Cookie cookie in cookies)
                {
                    // A null cookie value is stored as an empty string.
                    var newCookie = browser.CoreWebView2.CookieManager.CreateCookie(cookie.Name, cookie.Value ?? string.Empty, cookie.Domain, string.IsNullOrEmpty(cookie.Path) ? "/" : cookie.Path);
                    newCookie.Expires = cookie.Expires;
                    newCookie.IsSecure = cookie.Secure;
                    // Replaces any existing cookie with the same name, domain and path.
                    browser.CoreWebView2.CookieManager.AddOrUpdateCookie(newCookie);
                }
            }
            catch (NullReferenceException)
            {
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes every cookie held by this WebView2 profile's cookie manager.
        /// </summary>
        public void ClearCookies()
        {
            try
            {
                browser.CoreWebView2.CookieManager.DeleteAllCookies();
            }
            catch (NullReferenceException)
            {
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void ClearCache()
        {
            try
            {
                // Clears the HTTP cache through the DevTools Network.clearBrowserCache method. The
                // task is not awaited, so this returns before the cache is cleared, and later
                // errors are not seen here.
                browser.CoreWebView2.CallDevToolsProtocolMethodAsync("Network.clearBrowserCache", "{}");
            }
            catch (NullReferenceException)
            {
                throw new Exception(CoreSysProperties.Resources.NOT_INITIALIZED);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads UseMenuContext from a fixed HKLM key. Only a value whose text is exactly "1" (a
        /// string or a DWORD) returns true; a missing key or value returns false.
        /// </summary>
        private bool UseMenuContext()
        {
            using (var OurKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Sage\2070\Sage.Core.Browser"))
            {
                if (OurKey != null)
                {
                    object get = OurKey.GetValue("UseMenuContext");

                    if (get != null && get.ToString() == "1")
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
