/*
 * A Windows form whose handle and icon act as the parent window and icon for a manual signing-key
 * refresh. KeyRefresh sets up logging from the language and builds an app-info object and a CRUD
 * manager from the caller's ApplicationInfo and bank-cloud details. It then passes both to
 * SetupAccount.ManualSigningKeyRefresh and turns the boolean answer into a BankAccountResult. The
 * nested WebViewBrowser is the custom browser the app-info object carries: it exposes a callback
 * object to page script and blocks Backspace-driven navigation. KeyRefresh sets the logger and
 * localization manager before BuildAppInfo reads them, and that order must be kept.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using Sage.BankingCloud.Client;
using Sage.BankingCloud.Common.BusinessLogic;
using Sage.BankingCloud.Common.UI;
using Sage.BankingCloud.Client.Interfaces;
using Sage.BankingCloud.Common.UI.SetupAccount;
using System.IO;
using System.Reflection;

using Sage.Core.BankFeeds.Models;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Core.Raw;



namespace Sage.Core.BankFeeds
{
    public class RefreshSigningKey : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null unless configureLogger finds the logging configuration file; BuildAppInfo
        /// passes it on either way.
        /// </summary>
        private BCLogger _logger;
        private LocalizationManager _localizationManager;

        #region Constructor | Start
        public RefreshSigningKey()
        {
            InitializeComponent();

            // This sets the process-wide protocols used by every ServicePointManager connection in
            // the AppDomain, not just this form's.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12; ;

        }
        #endregion Constructor | End


        #region Functions | Start
        /// <summary>
        /// On success, Result is true and SigningKey holds the key read back from auth.SigningKey
        /// after the library call returns. On failure, one localized message is added to
        /// ErrorMessages and Result stays false. applicationInfo must not be null, because its
        /// Language is read before any check.
        /// </summary>
        public BankAccountResult KeyRefresh(DefaultBankCloudDetails auth, ApplicationInfo applicationInfo, LocalizationManager localizationManager, string webUIEndpoint)
        {
            BankAccountResult result = new BankAccountResult();

            // Must be set before BuildAppInfo, because the DoManualKeyRefresh callback built there
            // reads this field whenever it runs.
            _localizationManager = localizationManager;
            // Runs before BuildAppInfo so the app-info object receives the logger, or null if no
            // configuration file was found.
            configureLogger(applicationInfo.Language);

            #region Creation of setup classes (AppInfo and CrudManager)  | Start
            DefaultAppInfo Appinfo = BuildAppInfo(applicationInfo, webUIEndpoint);

            IBankCloudCrudManager CrudManager = BuildCloudCrudManager(Appinfo, auth);
            CrudManager.IsAuthServiceOrg = true; // Sets Authentication Service to true
            #endregion Creation of setup classes (AppInfo and CrudManager) | End

            // ManualSigningKeyRefresh is used to refesh the Signing key from the Bank Feeds portal.
            // Signing Key is changed and a new one will be returned. Then the user must update the app with this new Signing Key.

            if (SetupAccount.ManualSigningKeyRefresh(Appinfo, CrudManager,applicationInfo.MessageManualKeyRefresh, auth.AdminUserID, auth.SigningKey))
            {
                result.Result = true;
                // The key is read after the call returns, from the same storage object that was
                // handed to the refresh call.
                result.SigningKey = auth.SigningKey.ReadKey();
                Finish(auth);
            }
            else
            {
                result.ErrorMessages.Add(_localizationManager.GetString("WarningMessage2", "Não foi possível efetuar a atualização. Por favor tente mais tarde."));
                result.Result = false; 

            }


            return result;

        }
        /// <summary>
        /// Chooses a logging config path by language: es-ES uses the file beside this assembly, and
        /// any other value, null included, uses a fixed folder under the 32-bit common program
        /// files directory. The path only decides whether a logger is built: BCLogger receives the
        /// language alone. A missing file leaves _logger unchanged from any earlier call.
        /// </summary>
        private void configureLogger(string language)
        {
            string configFilePath = string.Empty;
            if (language != "es-ES")
            {
                //Nao Localizado
                configFilePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFilesX86),
                       @"Sage\2070\Core\Sage.Core.BankingCloud 1.0\log4net.config");
            }
            else
            {
                //localizado
                configFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),"log4net.config");
            }

            if (File.Exists(configFilePath))
            {
                _logger = new BCLogger(language);
                  
            }
        }
        /// <summary>
        /// BuildAppInfo always sets MultipleAccounts to false, so the manager is created in
        /// single-account mode.
        /// </summary>
        private IBankCloudCrudManager BuildCloudCrudManager(DefaultAppInfo Appinfo, DefaultBankCloudDetails Auth)
        {
            return new AppCrudManager(Auth, Appinfo.MultipleAccounts == true);
        }

        /// <summary>
        /// Maps the caller's settings onto the library's app-info: the form's handle and icon, and
        /// a default product name when none is given. es-ES selects region ESP and passes the
        /// embedded resource; any other language selects PRT with an empty resource. Reading
        /// this.Handle creates the form's window handle if it does not exist yet.
        /// DoManualKeyRefresh shows a localized message box.
        /// </summary>
        private DefaultAppInfo BuildAppInfo(ApplicationInfo appInfo, string webUIEndpoint)
        {
            return new DefaultAppInfo
            {
                AppWindow = this.Handle,
                ProductName = !String.IsNullOrEmpty(appInfo?.ProductName) ? appInfo.ProductName : "Sage Bank Feeds",
                WebUIEndpoint = webUIEndpoint,
                AppIcon = this.Icon,
                SupportedRegion = appInfo.Language == "es-ES" ? "ESP" : "PRT",
                DefaultLanguageTag = appInfo.Language,
                EmbeddedResource = appInfo.Language == "es-ES" ? appInfo.EmbeddedResource : "",
                MultipleAccounts = false,
                Logger = _logger,
                CustomBrowser = new WebViewBrowser(),
                DoManualKeyRefresh = () => { System.Windows.Forms.MessageBox.Show(_localizationManager.GetString("ErrorMessage3", "Credencias erradas")); return; }
            };
        }

        /// <summary>
        /// Reads the key once more when both auth and its key are present and does nothing
        /// otherwise; the value read is not kept.
        /// </summary>
        protected void Finish(DefaultBankCloudDetails auth)
        {
            if (auth != null && auth.SigningKey != null)
            {
                auth.SigningKey.ReadKey();
            }

        }

        /// <summary>
        /// Keeps the library's CRUD behaviour except for the multiple-accounts add/update hook,
        /// which only shows a message box with the id; status is not used.
        /// </summary>
        public class AppCrudManager : DefaultBankCloudCrudManager
        {
            public AppCrudManager(IBankCloudDetails productBankCloudDetails, bool multipleAccounts = false) : base(productBankCloudDetails, multipleAccounts)
            {

            }

            public override void MultipleAccountsAddUpdateBankAccount(string id, string status)
            {
                MessageBox.Show("added bank " + id);
            }
        }
        #region Browser class | Start
        /// <summary>
        /// Lets the library drive a WebView2 control. Initialize creates the control,
        /// SetupJScriptObject stores the callback that page script later reaches as
        /// window.external, and the control's completion event is relayed as NavigationCompleted.
        /// The callback is registered once, when the core finishes initializing, so a later
        /// SetupJScriptObject call does not reach the page.
        /// </summary>
        public class WebViewBrowser : Sage.BankingCloud.Common.UI.IBrowser
        {

            object m_responseCallback;
            /// <summary>
            /// Cleared by a Backspace press and read, then reset, by the navigation-starting
            /// handler.
            /// </summary>
            bool AllowNavigation { get; set; } = true;

            public WebViewBrowser()
            {
            }
            /// <summary>
            /// The url argument is not used here; pages are loaded through NavigateTo.
            /// </summary>
            public void Initialize(System.Uri url)
            {
                InitializeWebBrowser();
            }
            public void NavigateTo(System.Uri url)
            {
                // Requires Initialize to have run first, because WebBrowserControl is null until
                // then.
                WebBrowserControl.Source = url;
            }
            public void SetupJScriptObject(object responseCallback)
            {
                m_responseCallback = responseCallback;
            }
            public void Stop()
            {
                WebBrowserControl.Stop();
            }
            public System.Uri CurrentUrl
            {
                get
                {
                    // Copies the control's current Source into a new Uri each time it is read.
                    return new System.Uri(WebBrowserControl.Source.ToString());
                }
            }
            public System.Windows.Forms.Control BrowserControl
            {
                get
                {
                    return WebBrowserControl;
                }
            }
            public event EventHandler<EventArgs> NavigationCompleted;

            protected WebView2 WebBrowserControl { get; set; }

            /// <summary>
            /// Because this is async void, Initialize returns as soon as EnsureCoreWebView2Async
            /// starts, and readiness is signalled only through the ready handler. Once the control
            /// exists, a second call does nothing.
            /// </summary>
            protected async void InitializeWebBrowser()
            {

                if (WebBrowserControl == null)
                {
                    WebBrowserControl = new WebView2();
                    // Subscribed before EnsureCoreWebView2Async is awaited so the ready
                    // notification cannot be missed.
                    WebBrowserControl.CoreWebView2InitializationCompleted += m_webBrowser_CoreWebView2Ready;

                    // Browser profile data goes to a per-user folder under roaming application
                    // data, shared by every instance that uses this path.
                    WebBrowserControl.CreationProperties = new CoreWebView2CreationProperties()
                    {
                        UserDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "Bank Feeds")
                    };

                    await WebBrowserControl.EnsureCoreWebView2Async();

                }
            }

            /// <summary>
            /// Disables the default context menu and exposes the stored callback to script as the
            /// host object sageJSwv. It then injects a script on every new document that points
            /// window.external at that object's synchronous proxy, so page calls reach the callback
            /// synchronously. Key and navigation events are hooked only after that.
            /// </summary>
            private void m_webBrowser_CoreWebView2Ready(object sender, EventArgs e)
            {
                WebBrowserControl.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
                WebBrowserControl.CoreWebView2.AddHostObjectToScript("sageJSwv", m_responseCallback);
                WebBrowserControl.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync("window.external = window.chrome.webview.hostObjects.sync.sageJSwv;");

                this.WebBrowserControl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.WebBrowserControl_PreviewKeyDown);
                WebBrowserControl.NavigationStarting += WebBrowserControl_Navigating;
                WebBrowserControl.NavigationCompleted += WebBrowserControl_NavigationCompleted;
            }
            /// <summary>
            /// Relays completion with empty EventArgs, so the success and error details of the
            /// WebView2 arguments are not passed on.
            /// </summary>
            private void WebBrowserControl_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
            {
                EventArgs eventArgs = new EventArgs();
                NavigationCompleted?.Invoke(this, eventArgs);
            }
            private void WebBrowserControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                // Backspace blocks only the next navigation if it was not started by the user, so it
                // cannot act as a back key; the flag resets after that navigation or any other key.
                this.AllowNavigation = e.KeyCode != Keys.Back;
            }

            /// <summary>
            /// For example, Backspace followed by a script-started back navigation is cancelled,
            /// while Backspace followed by a user click goes through.
            /// </summary>
            private void WebBrowserControl_Navigating(object sender, CoreWebView2NavigationStartingEventArgs e)
            {
                if (!this.AllowNavigation)
                {
                    e.Cancel = !e.IsUserInitiated;
                    this.AllowNavigation = true;
                }
            }
        }
        #endregion Browser class | End
        #endregion Functions | End

        #region Designer and Dispose  | Start
        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, not from the finalizer,
        /// before Form releases the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RefreshSigningKey));
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RefreshSigningKey";
            this.Text = "Sage Bank Feeds";
            this.ResumeLayout(false);



        }

        #endregion
        #endregion Designer and Dispose | End


    }
}
