/*
 * Hosts a WinForms form whose public methods let a host application connect a bank account to a
 * banking cloud service, renew or re-authorise its signing key, delete the account, read account,
 * bank, company or organisation data, and create a company. Setup and Reauth build a
 * DefaultAppInfo and a crud manager, then hand them to the library's SetupAccount wizard, which
 * shows pages in the nested WebView2-based browser. The data methods block on private async
 * helpers. Each helper first gets a JWT from GetAccessToken, which signs its request with Sign
 * using the stored signing key, and then sends one REST call. The static _language field and the
 * instance fields _log and _localizationManager are set by the public entry points and read later
 * by the helpers and the browser, so one of those entry points must run first.
 */
using log4net;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.BankingCloud.Client.Interfaces;
using Sage.BankingCloud.Client.Models;
using Sage.BankingCloud.Common.BusinessLogic;
using Sage.BankingCloud.Common.UI;
using Sage.BankingCloud.Common.UI.SetupAccount;
using Sage.Core.BankFeeds.Models;
using Sage.Core.Browser;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Sage.Core.BankFeeds
{
    /// <summary>
    /// A form that is never shown directly by this code; its window handle and icon are passed to
    /// the wizard as the owner window and application icon, and its methods do the cloud calls.
    /// </summary>
    internal class BankWizard : Form
    {
        /// <summary>
        /// Crud manager handed to the wizard; it keeps the base behaviour apart from the
        /// multiple-accounts callback.
        /// </summary>
        public class AppCrudManager : DefaultBankCloudCrudManager
        {
            public AppCrudManager(IBankCloudDetails productBankCloudDetails, bool multipleAccounts = false) : base(productBankCloudDetails, multipleAccounts)
            {
            }

            /// <summary>
            /// Only shows a message box with the id it receives; the status argument is ignored and
            /// nothing is stored.
            /// </summary>
            public override void MultipleAccountsAddUpdateBankAccount(string id, string status)
            {
                MessageBox.Show("added bank " + id);
            }
        }

        /// <summary>
        /// Browser adapter given to the wizard as its CustomBrowser. It wraps a WebView2 user
        /// control, exposes a callback object to page script, blocks Backspace history navigation
        /// and re-raises navigation completion as a plain EventArgs event.
        /// </summary>
        public class WebViewBrowser : IBrowser
        {
            /// <summary>
            /// Object exposed to page script. It must be set through SetupJScriptObject before the
            /// control finishes initialising, because the initialisation handler reads it at that
            /// moment.
            /// </summary>
            private object m_responseCallback;
            public WebViewBrowser()
            {

            }

            /// <summary>
            /// Cleared when Backspace is pressed and restored by the next BeforeNavigate, so
            /// exactly one navigation after that key is cancelled.
            /// </summary>
            private bool AllowNavigation { get; set; } = true;

            /// <summary>
            /// The url argument is not used here; this only creates and starts the control, and the
            /// caller navigates separately with NavigateTo.
            /// </summary>
            public void Initialize(Uri url)
            {
                InitializeWebBrowser();
            }

            /// <summary>
            /// Requires Initialize to have run first; until then SageBrowserControl is null and
            /// this call throws NullReferenceException.
            /// </summary>
            public void NavigateTo(Uri url)
            {
                this.SageBrowserControl.Navigate(url.ToString());
            }

            /// <summary>
            /// Stores the callback only. It reaches page script once initialisation completes, so a
            /// later call changes nothing already registered.
            /// </summary>
            public void SetupJScriptObject(object responseCallback)
            {
                this.m_responseCallback = responseCallback;
            }

            // Stop any background loading/transitions
            public void Stop()
            {
                // Like NavigateTo, this needs the control created by Initialize.
                this.SageBrowserControl.Stop();
            }

            // Get the Url the Browser is currently on
            public Uri CurrentUrl
            {
                get
                {
                    // A new Uri is built from the control's Source on each read, so the value
                    // always matches the current page and is never cached.
                    return new Uri(this.SageBrowserControl.Source);
                }
            }

            /// <summary>
            /// Hands the wizard the control so that it can place it in its own window.
            /// </summary>
            public Control BrowserControl
            {
                get { return this.SageBrowserControl; }
            }
            

            /// <summary>
            /// Raised from the control's NavigationCompleted handler with empty EventArgs; the
            /// browser-specific event data is not passed on.
            /// </summary>
            public event EventHandler<EventArgs> NavigationCompleted;

            /// <summary>
            /// Null until InitializeWebBrowser runs; every member that touches it depends on that
            /// call.
            /// </summary>
            protected WebView2UserControl SageBrowserControl { get; set; }

            /// <summary>
            /// The null check makes repeated Initialize calls reuse the first control and attach
            /// its completion handler only once.
            /// </summary>
            protected async void InitializeWebBrowser()
            {
                if (this.SageBrowserControl == null)
                {
                    this.SageBrowserControl = new WebView2UserControl();

                    // Reads the static _language, so Setup or Reauth must have set it before the
                    // wizard initialises the browser.
                    this.SageBrowserControl.Initialize(_language, "");
                    // Subscribes after calling Initialize; if the control raised the completion
                    // event inside that call, the handler would not run.
                    this.SageBrowserControl.InitializationCompletedEvent += this.SageBrowserControl_InitializationCompletedEvent;
                }

            }

            /// <summary>
            /// Runs once the control is ready. It publishes the callback object to script and hooks
            /// the key and navigation events, so none of these behaviours works before
            /// initialisation ends.
            /// </summary>
            private void SageBrowserControl_InitializationCompletedEvent(BrowserEventArgs eventArgs)
            {
                // Registers m_responseCallback as a WebView2 host object under the given name; if
                // SetupJScriptObject was never called, the registered value is null.
                this.SageBrowserControl.RegisterJavascriptObject("sageJSwv", this.m_responseCallback);
                // Injected into every new document before its own scripts run, so a page that
                // calls window.external reaches the registered host object through the synchronous
                // proxy.
                this.SageBrowserControl.AddScriptToExecuteOnDocumentCreated("window.external = window.chrome.webview.hostObjects.sync.sageJSwv;");

                ((Control)this.SageBrowserControl).PreviewKeyDown += this.SageBrowserControl_PreviewKeyDown;
                // Without this hook the Backspace flag set in PreviewKeyDown would never cancel
                // anything.
                this.SageBrowserControl.BeforeNavigate += this.SageBrowserControl_BeforeNavigate;
                this.SageBrowserControl.NavigationCompleted += SageBrowserControl_NavigationCompleted;
            }

            /// <summary>
            /// Fires for every key; it records only whether the last key was Backspace.
            /// </summary>
            private void SageBrowserControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                // Backspace is only flagged here; BeforeNavigate cancels the next navigation and
                // clears the flag. Any other key clears it too.
                this.AllowNavigation = e.KeyCode != Keys.Back;
            }

            /// <summary>
            /// Navigations pass through untouched unless the flag is down.
            /// </summary>
            private void SageBrowserControl_BeforeNavigate(BrowserEventArgs eventArgs)
            {
                // Block the history navigation triggered by the Back key.
                if (!this.AllowNavigation)
                {
                    // Cancelling here stops the navigation before it starts, so the wizard page
                    // stays loaded.
                    eventArgs.Cancel = true;
                    // Resetting at once lets the next navigation through, so only a single
                    // navigation is blocked per Backspace press.
                    this.AllowNavigation = true;
                    return;
                }
            }

            /// <summary>
            /// Translates the control's event into the IBrowser event the wizard listens to.
            /// </summary>
            private void SageBrowserControl_NavigationCompleted(Sage.Core.Browser.BrowserEventArgs eventArgs)
            {
                var temp = new System.EventArgs();
                // The null-conditional call skips raising the event when no one has subscribed.
                this.NavigationCompleted?.Invoke(this, temp);
            }

        }

        /// <summary>
        /// Static and shared by all instances; the browser adapter, region choice and
        /// DeleteBankAccount all read the last value written by an entry point.
        /// </summary>
        private static string _language = "";
        private DefaultBankCloudDetails _auth;
        /// <summary>
        /// Stays null unless configureLogger finds the log configuration file; BuildAppInfo passes
        /// it to the wizard either way.
        /// </summary>
        private BCLogger _logger;

        /// <summary>
        /// Endpoint for the wizard's web pages, copied into DefaultAppInfo by BuildAppInfo; Setup
        /// and Reauth must store it before building that object.
        /// </summary>
        private string _webUIEndpoint = "";
        /// <summary>
        /// Static and replaced by each public entry point, so every helper logs through the logger
        /// that the latest caller passed.
        /// </summary>
        private static log4net.ILog _log;

        /// <summary>
        /// Folder searched by CurrentDomain_AssemblyResolve; SetupAssemblyLoad sets it before the
        /// handler is registered.
        /// </summary>
        private string _coreBrowse;
        /// <summary>
        /// Rebuilt for the current language by each entry point. DeleteBankAccount builds it from
        /// whatever _language already holds.
        /// </summary>
        private LocalizationManager _localizationManager;
        private System.ComponentModel.IContainer components;
        private string _coreBrowseAdic = string.Empty;

        /// <summary>
        /// Registers the assembly resolver before InitializeComponent, so assemblies from the
        /// browser folder can be found when the form and its dependencies load.
        /// </summary>
        public BankWizard()
        {
            SetupAssemblyLoad();
            InitializeComponent();
            // Replaces the process-wide ServicePointManager protocol set, which affects every
            // later HTTP call in the process, not only this form's.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// The language picks the folder used for assembly probing; only "es-ES" selects the
        /// executing assembly's own folder.
        /// </summary>
        public BankWizard(string language)
        {
            SetupAssemblyLoad(language);
            InitializeComponent();
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Runs the account-connection wizard modally and maps its outcome into a
        /// BankAccountResult, reading the key, account id and start date back from auth.
        /// </summary>
        public BankAccountResult Setup(DefaultBankCloudDetails auth, ApplicationInfo appInfo, log4net.ILog log4net, string webUIEndpoint)
        {
            BankAccountResult bankResult = new BankAccountResult();

            _log = log4net;
            _webUIEndpoint = webUIEndpoint;
            _language = appInfo.Language;

            // Localisation must exist before any branch below adds a translated error message.
            this._localizationManager = new LocalizationManager(_language);

            // Called after _language is set; the language decides which log configuration path is
            // checked.
            configureLogger(appInfo.Language);

            _auth = auth;
            bankResult.Created = false;

            _log.Info("BankWizard - Setup ->BuildAppInfo - OrgID=" + auth.OrgID + " CompanyID=" + auth.CompanyID + " AdminUserID=" + auth.AdminUserID);
            // Building the app info reads this.Handle, which makes the form create its window
            // handle if it has none yet.
            DefaultAppInfo AppInfo = BuildAppInfo(appInfo);
            var cloudManager = this.BuildCloudCrudManager(AppInfo, auth);
            // Blocks until the wizard closes and returns the HTTP status it ended with.
            HttpStatusCode result = SetupAccount.ShowWizard(AppInfo, cloudManager);

            // BadRequest is the only status treated as a failure here; any other status goes on to
            // the OrgID check.
            if (result == HttpStatusCode.BadRequest)
            {
                bankResult.ErrorMessages.Add(this._localizationManager.GetString("WarningMessage1", "Pedido errado"));
                bankResult.Result = false;
                _log.Info("BankWizard - Setup ->BadRequest - ");
                return bankResult;
            }
            else
            {
                // Success is judged by auth.OrgID being non-empty once the wizard returns, not by
                // the status code.
                if (!string.IsNullOrEmpty(auth.OrgID))
                {
                    if (auth != null && auth.SigningKey != null)
                    {
                        bankResult.SigningKey = auth.SigningKey.ReadKey();
                    }

                    // For an OK outcome Created is set to true, and the key, account id and start
                    // date are copied from auth.
                    bankResult.Created = true;
                    bankResult.SigningKey = auth.SigningKey.ReadKey();
                    bankResult.BankAccountID = auth.BankAccountID;
                    // TransactionStartDate is turned to text with the current culture's default
                    // format.
                    bankResult.TransactionDate = auth.TransactionStartDate.ToString();

                    _log.Info("BankWizard - Setup ->BankAccountID= " + bankResult.BankAccountID);

                    return bankResult;
                }
                else
                {
                    // Reached when the wizard ended without a BadRequest but auth has no OrgID.
                    // The result keeps Created false and carries no error message; only the log
                    // records the code.
                    _log.Error("BankWizard - Setup ->Code " + result.ToString());
                    return bankResult;
                }
            }
        }

        /// <summary>
        /// Resets the shared language and localisation, then hands all the work to
        /// RefreshSigningKey.
        /// </summary>
        public BankAccountResult KeyRefresh(DefaultBankCloudDetails auth, ApplicationInfo applicationInfo, string WebUIEndpoint)
        {
            _language = applicationInfo.Language;
            this._localizationManager = new LocalizationManager(_language);

            // The returned result comes straight from RefreshSigningKey, so its shape is decided
            // there.
            return new RefreshSigningKey().KeyRefresh(auth, applicationInfo, this._localizationManager, WebUIEndpoint);
        }

        /// <summary>
        /// Same preparation as Setup, but runs the wizard's re-authentication flow for an existing
        /// connection.
        /// </summary>
        public BankAccountResult Reauth(DefaultBankCloudDetails auth, ApplicationInfo appInfo, log4net.ILog log4net, string webUIEndpoint)
        {
            BankAccountResult bankResult = new BankAccountResult();

            _log = log4net;
            _webUIEndpoint = webUIEndpoint;
            _language = appInfo.Language;

            this._localizationManager = new LocalizationManager(appInfo.Language);

            configureLogger(appInfo.Language);

            _auth = auth;
            bankResult.Created = false;

            _log.Info("BankWizard - Reauth ->BuildAppInfo - OrgID=" + auth.OrgID + " CompanyID=" + auth.CompanyID + " AdminUserID=" + auth.AdminUserID);
            DefaultAppInfo AppInfo = BuildAppInfo(appInfo);
            var cloudManager = this.BuildCloudCrudManager(AppInfo, auth);
            // The false argument is passed to the library unchanged; its meaning is defined by
            // SetupAccount.
            HttpStatusCode result = SetupAccount.IndirectReAuth(AppInfo, cloudManager, false);
            // Unlike Setup, only an OK status counts as success here; any other code, BadRequest
            // included, yields the failure message.
            if (result == HttpStatusCode.OK)
            {
                bankResult.Created = true;
                // The key is read from auth after the flow, so it reflects whatever the
                // re-authentication stored there.
                bankResult.SigningKey = auth.SigningKey.ReadKey();
                _log.Info("BankWizard - Reauth ->BankAccountID= " + bankResult.BankAccountID);
                bankResult.Result = true;
                return bankResult;
            }
            else
            {
                bankResult.ErrorMessages.Add(this._localizationManager.GetString("WarningMessage3", "Nova autenticação falhada."));
                bankResult.Result = false;
                return bankResult;
            }
        }

        /// <summary>
        /// Synchronous wrapper around DeleteBankAccount. It does not set the language, so messages
        /// use whatever _language earlier calls left.
        /// </summary>
        public BankAccountResult Delete(DefaultBankCloudDetails Auth, log4net.ILog Log4net)
        {
            BankAccountResult bankResult = new BankAccountResult();
            _log = Log4net;
            // Running the async helper on a pool thread and waiting on it blocks the caller
            // without capturing a UI synchronisation context, which avoids a deadlock when called
            // from the form's thread. Exceptions surface wrapped in AggregateException.
            Task.Run(async () =>
            {
                bankResult = await DeleteBankAccount(Auth);
            }).Wait();
            return bankResult;
        }

        /// <summary>
        /// Blocking wrapper; the overload with no logger parameter does the request.
        /// </summary>
        public BankAccountResult GetBankAccountFieldOrObject(DefaultBankCloudDetails Auth, ApplicationInfo appInfo, log4net.ILog Log4net, string tcFieldName)
        {
            BankAccountResult bankResult = new BankAccountResult();
            _log = Log4net;
            Task.Run(async () =>
            {
                bankResult = await GetBankAccountFieldOrObject(Auth, appInfo, tcFieldName);
            }).Wait();
            return bankResult;
        }

        /// <summary>
        /// Blocking wrapper for the bank lookup by tcBankId.
        /// </summary>
        public BankAccountResult GetBankFieldOrObject(DefaultBankCloudDetails Auth, ApplicationInfo appInfo, log4net.ILog Log4net, string tcBankId, string tcFieldName)
        {
            BankAccountResult bankResult = new BankAccountResult();
            _log = Log4net;
            Task.Run(async () =>
            {
                bankResult = await GetBankFieldOrObject(Auth, appInfo, tcBankId, tcFieldName);
            }).Wait();
            return bankResult;
        }

        /// <summary>
        /// Blocking wrapper for the organisation lookup.
        /// </summary>
        public BankAccountResult GetOrganizationFieldOrObject(DefaultBankCloudDetails Auth, ApplicationInfo appInfo, log4net.ILog Log4net, string tcFieldName)
        {
            BankAccountResult bankResult = new BankAccountResult();
            _log = Log4net;
            Task.Run(async () =>
            {
                bankResult = await GetOrganizationFieldOrObject(Auth, appInfo, tcFieldName);
            }).Wait();
            return bankResult;
        }

        /// <summary>
        /// Blocking wrapper for the company lookup.
        /// </summary>
        public BankAccountResult GetCompanyFieldOrObject(DefaultBankCloudDetails Auth, ApplicationInfo appInfo, log4net.ILog Log4net, string tcFieldName)
        {
            BankAccountResult bankResult = new BankAccountResult();
            _log = Log4net;
            Task.Run(async () =>
            {
                bankResult = await GetCompanyFieldOrObject(Auth, appInfo, tcFieldName);
            }).Wait();
            return bankResult;
        }

        /// <summary>
        /// Blocking wrapper for company creation; the outcome is reported through OnboardingResult
        /// rather than by an exception.
        /// </summary>
        public OnboardingResult CreateCompany(
                            DefaultBankCloudDetails Auth,
                            ApplicationInfo appInfo,
                            log4net.ILog Log4net,
                            string tcName,
                            string tcTaxNumber,
                            string tcContactTelNo,
                            string tcExternalId,
                            string tcStandardIndustrialCode,
                            string tcCrmId,
                            string tcZipCode,
                            string tcUserId,
                            string tcLanguage)
        {
            OnboardingResult onboardingResult = new OnboardingResult();
            _log = Log4net;
            Task.Run(async () =>
            {
                // Same pool-thread-and-wait pattern as Delete, with all arguments passed through
                // unchanged.
                onboardingResult = await CreateCompany(Auth, appInfo, tcName, tcTaxNumber, tcContactTelNo, tcExternalId, tcStandardIndustrialCode, tcCrmId, tcZipCode, tcUserId, tcLanguage);
            }).Wait();

            return onboardingResult;
        }

        /// <summary>
        /// Creates a BCLogger only when the log4net configuration file exists at the path chosen by
        /// language; otherwise _logger keeps its old value.
        /// </summary>
        private void configureLogger(string language)
        {
            string st_logfilePath = string.Empty;

            // Any language other than "es-ES", including empty, uses the shared Common Program
            // Files (x86) location; "es-ES" looks next to the executing assembly.
            if (language != "es-ES")
            {
                st_logfilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), @"Sage\2070\Core\Sage.Core.BankingCloud 1.0\log4net.config");
            }
            else
            {
                st_logfilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "log4net.config");
            }

            if (File.Exists(st_logfilePath))
            {
                this._logger = new BCLogger(language);
            }
        }

        /// <summary>
        /// The multiple-accounts flag comes from the app info; with BuildAppInfo setting it to
        /// false, GetValueOrDefault yields false here.
        /// </summary>
        private IBankCloudCrudManager BuildCloudCrudManager(DefaultAppInfo Appinfo, DefaultBankCloudDetails Auth)
        {
            return new AppCrudManager(Auth, Appinfo.MultipleAccounts.GetValueOrDefault());
        }

        /// <summary>
        /// Assembles the settings the wizard needs from the caller's ApplicationInfo and this
        /// form's shared fields.
        /// </summary>
        private DefaultAppInfo BuildAppInfo(ApplicationInfo AppInfo)
        {
            // ProductName falls back to a fixed default when AppInfo is null or its name is empty.
            // SupportedRegion is "ESP" only for "es-ES" and "PRT" for every other language. A new
            // WebViewBrowser is created on each call.
            return new DefaultAppInfo
            {
                AppWindow = Handle,
                ProductName = !string.IsNullOrEmpty(AppInfo?.ProductName) ? AppInfo.ProductName : "Sage Bank Feeds",
                WebUIEndpoint = this._webUIEndpoint,
                AppIcon = Icon,
                SupportedRegion = _language == "es-ES" ? "ESP" : "PRT",
                DefaultLanguageTag = _language,
                EmbeddedResource = "",
                MultipleAccounts = false,
                Logger = this._logger,
                CustomBrowser = new WebViewBrowser(),
                DoManualKeyRefresh = () =>
                {
                    // Callback the wizard calls for a manual key refresh; it only shows a
                    // localised message and does not refresh anything.
                    MessageBox.Show(_localizationManager.GetString("ErrorMessage3", "Credencias erradas"));
                }
            };
        }

        /// <summary>
        /// Reads the signing key only when auth and its key are present; the value read is
        /// discarded.
        /// </summary>
        protected void Finish(DefaultBankCloudDetails auth)
        {
            if (auth != null && auth.SigningKey != null)
            {
                auth.SigningKey.ReadKey();
            }
        }

        /// <summary>
        /// Gets the bank account named by Auth's organisation, company and account ids. It returns
        /// either the whole BankAccount or one of its public properties chosen by name in
        /// tcFieldName.
        /// </summary>
        private async Task<BankAccountResult> GetBankAccountFieldOrObject(DefaultBankCloudDetails Auth, ApplicationInfo appInfo, string tcFieldName)
        {
            // Refreshes the shared language and localisation so this call's messages use appInfo's
            // language.
            _language = appInfo.Language;
            this._localizationManager = new LocalizationManager(_language);

            // Built by plain concatenation, so an empty id leaves an empty path segment and a
            // malformed endpoint makes the Uri constructor throw outside the try block.
            string tcGetBankAccountUrl = Auth.APIEndpoint + "/api/v1/organisations/" + Auth.OrgID + "/companies/" + Auth.CompanyID + "/bankaccounts/" + Auth.BankAccountID;

            BankAccountResult resultQuery = new BankAccountResult();

            // A blank or whitespace-only field name means the whole object is wanted; only the log
            // line differs at this point.
            if (!string.IsNullOrWhiteSpace(tcFieldName))
            {
                _log.Info("BankWizard -> GetBankBankAccountFieldOrObject - Field queried: " + tcFieldName + " - " + tcGetBankAccountUrl);
            }
            else
            {
                _log.Info("BankWizard -> GetBankBankAccountFieldOrObject - " + tcGetBankAccountUrl);
            }
            var postUri = new Uri(tcGetBankAccountUrl);
            // A new client per call; the headers below are added to this instance only.
            HttpClient httpCli = new HttpClient();

            var nonce = Guid.NewGuid().ToString();

            // Token failure is reported only through the empty-token branch at the end, never as
            // an exception.
            string jwtAccessToken = await GetAccessToken(Auth);

            if (!string.IsNullOrEmpty(jwtAccessToken))
            {
                // This API takes the JWT with a Bearer prefix plus a fresh nonce, unlike the
                // auth-endpoint calls, which send the token without a prefix.
                httpCli.DefaultRequestHeaders.Add("Authorization", "Bearer " + jwtAccessToken);
                httpCli.DefaultRequestHeaders.Add("X-Nonce", nonce);
                httpCli.DefaultRequestHeaders.Add("x-application", Auth.ProductID);

                try
                {
                    // Any network or timeout exception from here on is caught below and turned
                    // into an error message.
                    var response = await httpCli.GetAsync(postUri);

                    if (response.IsSuccessStatusCode)
                    {
                        string responseContent;

                        // Set before the body is checked; each later failure branch sets it back
                        // to false, so true survives only when a value was stored.
                        resultQuery.Result = true;

                        responseContent = await response.Content.ReadAsStringAsync();

                        if (!string.IsNullOrEmpty(responseContent))
                        {
                            // A body of exactly "null" deserialises to null and takes the
                            // bad-format branch; malformed JSON throws and lands in the catch.
                            object convertedObject = JsonConvert.DeserializeObject<BankAccount>(responseContent.ToString());

                            if (convertedObject != null && convertedObject is BankAccount)
                            {
                                _log.Info("BankWizard -> GetBankBankAccountFieldOrObject - Response ok.");

                                // Example: "" or "  " returns the whole BankAccount object; a name
                                // such as "Foo" is looked up as a property.
                                if (string.IsNullOrWhiteSpace(tcFieldName))
                                {
                                    resultQuery.BankAccountFieldOrObjectValue = convertedObject;
                                }
                                else
                                {
                                    // GetProperty matches public properties by exact,
                                    // case-sensitive name, so a name differing only in case is
                                    // reported as not found.
                                    PropertyInfo propertyInfo = convertedObject.GetType().GetProperty(tcFieldName);

                                    if (propertyInfo != null)
                                    {
                                        // The property's raw value is returned boxed, so a null
                                        // property gives a null value with Result still true.
                                        resultQuery.BankAccountFieldOrObjectValue = propertyInfo.GetValue(convertedObject);
                                    }
                                    else
                                    {
                                        // An unknown field name is a failure even though the HTTP
                                        // call succeeded; the message ends with the success status
                                        // code.
                                        resultQuery.Result = false;
                                        resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage4", "Erro: O processo de recuperação do campo da conta bancária não pode ser executado porque especificou um nome de campo incorreto.")
                                            + " " + this._localizationManager.GetString("ErrorMessage1", "Erro:") + response.StatusCode.ToString());
                                        _log.Error("BankWizard -> GetBankBankAccountFieldOrObject - Not detected a property with the fieldname queried.");
                                    }
                                }
                            }
                            else
                            {
                                // The status code is appended straight after the localised text
                                // with no separator.
                                resultQuery.Result = false;
                                resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage2", "Erro: Os dados são inválidos ou estão num formato errado.") + response.StatusCode.ToString());
                                _log.Error("BankWizard -> GetBankBankAccountFieldOrObject - The object got in the API request has bad format.");
                            }
                        }
                        else
                        {
                            resultQuery.Result = false;
                            resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage2", "Erro: Os dados são inválidos ou estão num formato errado.") + response.StatusCode.ToString());
                            _log.Error("BankWizard -> GetBankBankAccountFieldOrObject - The response got in the API request is empty.");
                        }
                    }
                    else
                    {
                        // Non-success statuses report the code plus the request method and URI,
                        // taken from the response's RequestMessage.
                        resultQuery.Result = false;
                        string innerMessage = this._localizationManager.GetString("ErrorMessage1", "Erro: ") + response.StatusCode.ToString() + Environment.NewLine + response.RequestMessage.Method + " " + response.RequestMessage.RequestUri;
                        resultQuery.ErrorMessages.Add(innerMessage);
                        _log.Error("BankWizard -> GetBankBankAccountFieldOrObject - Response Status Code=" + Convert.ToString((int)response.StatusCode) + "-" + response.StatusCode.ToString() + " " + response.RequestMessage.Method + " " + response.RequestMessage.RequestUri);
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions keep only their message for the caller; the full exception goes
                    // to the log.
                    resultQuery.Result = false;
                    resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage1", "Erro: ") + ex.Message);
                    _log.Error("BankWizard -> GetBankBankAccountFieldOrObject - ", ex);
                }
            }
            else
            {
                // Reached when GetAccessToken returned null or empty; no request is sent.
                resultQuery.Result = false;
                resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage7", "Erro: Falha ao obter um token JWT."));
                _log.Error("BankWizard -> GetBankBankAccountFieldOrObject - IsNullOrEmpty(jwtAccessToken)");
            }

            return resultQuery;
        }

        /// <summary>
        /// Same flow as GetBankAccountFieldOrObject, but fetches a single bank by tcBankId and
        /// fills BankFieldOrObjectValue.
        /// </summary>
        private async Task<BankAccountResult> GetBankFieldOrObject(DefaultBankCloudDetails Auth, ApplicationInfo appInfo, string tcBankId, string tcFieldName)
        {
            _language = appInfo.Language;
            this._localizationManager = new LocalizationManager(_language);

            // Only the bank id is needed; the organisation and company in Auth are not part of
            // this path.
            string tcGetBankAccountUrl = Auth.APIEndpoint + "/api/v1/banks/" + tcBankId;

            BankAccountResult resultQuery = new BankAccountResult();

            if (!string.IsNullOrWhiteSpace(tcFieldName))
            {
                _log.Info("BankWizard -> GetBankFieldOrObject - Field queried: " + tcFieldName + " - " + tcGetBankAccountUrl);
            }
            else
            {
                _log.Info("BankWizard -> GetBankFieldOrObject - " + tcGetBankAccountUrl);
            }
            var postUri = new Uri(tcGetBankAccountUrl);
            HttpClient httpCli = new HttpClient();

            var nonce = Guid.NewGuid().ToString();

            string jwtAccessToken = await GetAccessToken(Auth);

            if (!string.IsNullOrEmpty(jwtAccessToken))
            {
                httpCli.DefaultRequestHeaders.Add("Authorization", "Bearer " + jwtAccessToken);
                httpCli.DefaultRequestHeaders.Add("X-Nonce", nonce);
                httpCli.DefaultRequestHeaders.Add("x-application", Auth.ProductID);

                try
                {
                    var response = await httpCli.GetAsync(postUri);

                    if (response.IsSuccessStatusCode)
                    {
                        resultQuery.Result = true;
                        string responseContent = await response.Content.ReadAsStringAsync();

                        if (!string.IsNullOrEmpty(responseContent))
                        {
                            // Deserialised as Bank; the field lookup below works on that type's
                            // public properties.
                            object convertedObject = JsonConvert.DeserializeObject<Bank>(responseContent.ToString());

                            if (convertedObject != null && convertedObject is Bank)
                            {
                                _log.Info("BankWizard -> GetBankFieldOrObject - Response ok.");

                                if (string.IsNullOrWhiteSpace(tcFieldName))
                                {
                                    resultQuery.BankFieldOrObjectValue = convertedObject;
                                }
                                else
                                {
                                    // Same case-sensitive lookup as for bank accounts; failure
                                    // uses the ErrorMessage5 text.
                                    PropertyInfo propertyInfo = convertedObject.GetType().GetProperty(tcFieldName);

                                    if (propertyInfo != null)
                                    {
                                        resultQuery.BankFieldOrObjectValue = propertyInfo.GetValue(convertedObject);
                                    }
                                    else
                                    {
                                        resultQuery.Result = false;
                                        resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage5", "Erro: O processo de recuperação do campo da entidade bancária não pode ser executado porque especificou um nome de campo incorreto.")
                                            + " " + this._localizationManager.GetString("ErrorMessage1", "Erro:") + response.StatusCode.ToString());
                                        _log.Error("BankWizard -> GetBankFieldOrObject - Not detected a property with the fieldname queried.");
                                    }
                                }
                            }
                            else
                            {
                                resultQuery.Result = false;
                                resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage2", "Erro: Os dados são inválidos ou estão num formato errado.") + response.StatusCode.ToString());
                                _log.Error("BankWizard -> GetBankFieldOrObject - The object got in the API request has bad format.");
                            }
                        }
                        else
                        {
                            resultQuery.Result = false;
                            resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage2", "Erro: Os dados são inválidos ou estão num formato errado.") + response.StatusCode.ToString());
                            _log.Error("BankWizard -> GetBankFieldOrObject - The response got in the API request is empty.");
                        }

                    }
                    else
                    {
                        resultQuery.Result = false;
                        resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage1", "Erro: ") + response.StatusCode.ToString() + Environment.NewLine + response.RequestMessage.Method + " " + response.RequestMessage.RequestUri);
                        _log.Error("BankWizard -> GetBankFieldOrObject - Response Status Code=" + Convert.ToString((int)response.StatusCode) + "-" + response.StatusCode.ToString() + " " + response.RequestMessage.Method + " " + response.RequestMessage.RequestUri);
                    }

                }
                catch (Exception ex)
                {
                    resultQuery.Result = false;
                    resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage1", "Erro: ") + ex.Message);
                    _log.Error("BankWizard -> GetBankFieldOrObject - ", ex);
                }
            }
            else
            {
                resultQuery.Result = false;
                resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage7", "Erro: Falha ao obter um token JWT."));
                _log.Error("BankWizard -> GetBankFieldOrObject - IsNullOrEmpty(jwtAccessToken)");
            }

            return resultQuery;
        }

        /// <summary>
        /// Same flow again for the company named by Auth's organisation and company ids, filling
        /// CompanyFieldOrObjectValue.
        /// </summary>
        private async Task<BankAccountResult> GetCompanyFieldOrObject(DefaultBankCloudDetails Auth, ApplicationInfo appInfo, string tcFieldName)
        {
            _language = appInfo.Language;
            this._localizationManager = new LocalizationManager(_language);

            // Identical to the bank-account path without the trailing account segment.
            string tcGetCompanyUrl = Auth.APIEndpoint + "/api/v1/organisations/" + Auth.OrgID + "/companies/" + Auth.CompanyID;

            BankAccountResult resultQuery = new BankAccountResult();

            if (!string.IsNullOrWhiteSpace(tcFieldName))
            {
                _log.Info("BankWizard -> GetCompanyFieldOrObject - Field queried: " + tcFieldName + " - " + tcGetCompanyUrl);
            }
            else
            {
                _log.Info("BankWizard -> GetCompanyFieldOrObject - " + tcGetCompanyUrl);
            }
            var postUri = new Uri(tcGetCompanyUrl);
            HttpClient httpCli = new HttpClient();

            var nonce = Guid.NewGuid().ToString();

            string jwtAccessToken = await GetAccessToken(Auth);

            if (!string.IsNullOrEmpty(jwtAccessToken))
            {
                httpCli.DefaultRequestHeaders.Add("Authorization", "Bearer " + jwtAccessToken);
                httpCli.DefaultRequestHeaders.Add("X-Nonce", nonce);
                httpCli.DefaultRequestHeaders.Add("x-application", Auth.ProductID);

                try
                {
                    var response = await httpCli.GetAsync(postUri);

                    if (response.IsSuccessStatusCode)
                    {
                        resultQuery.Result = true;

                        string responseContent = await response.Content.ReadAsStringAsync();

                        if (!string.IsNullOrEmpty(responseContent))
                        {
                            // Deserialised as Company; a "null" body takes the bad-format branch.
                            object convertedObject = JsonConvert.DeserializeObject<Company>(responseContent.ToString());

                            if (convertedObject != null && convertedObject is Company)
                            {
                                _log.Info("BankWizard -> GetCompanyFieldOrObject - Response ok.");

                                if (string.IsNullOrWhiteSpace(tcFieldName))
                                {
                                    resultQuery.CompanyFieldOrObjectValue = convertedObject;
                                }
                                else
                                {
                                    PropertyInfo propertyInfo = convertedObject.GetType().GetProperty(tcFieldName);

                                    if (propertyInfo != null)
                                    {
                                        resultQuery.CompanyFieldOrObjectValue = propertyInfo.GetValue(convertedObject);
                                    }
                                    else
                                    {
                                        resultQuery.Result = false;
                                        resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage6", "Erro, não é possível realizar o processo de recuperação do campo da companhia porque especificou um nome de campo incorreto.")
                                            + " " + this._localizationManager.GetString("ErrorMessage1", "Erro:") + response.StatusCode.ToString());
                                        _log.Error("BankWizard -> GetCompanyFieldOrObject - Not detected a property with the fieldname queried.");
                                    }
                                }
                            }
                            else
                            {
                                resultQuery.Result = false;
                                resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage2", "Erro: Os dados são inválidos ou estão num formato errado.") + response.StatusCode.ToString());
                                _log.Error("BankWizard -> GetCompanyFieldOrObject - The object got in the API request has bad format.");
                            }
                        }
                        else
                        {
                            resultQuery.Result = false;
                            resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage2", "Erro: Os dados são inválidos ou estão num formato errado.") + response.StatusCode.ToString());
                            _log.Error("BankWizard -> GetCompanyFieldOrObject - The response got in the API request is empty.");
                        }
                    }
                    else
                    {
                        resultQuery.Result = false;
                        resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage1", "Erro: ") + response.StatusCode.ToString() + Environment.NewLine + response.RequestMessage.Method + " " + response.RequestMessage.RequestUri);
                        _log.Error("BankWizard -> GetCompanyFieldOrObject - Response Status Code=" + Convert.ToString((int)response.StatusCode) + "-" + response.StatusCode.ToString() + " " + response.RequestMessage.Method + " " + response.RequestMessage.RequestUri);
                    }

                }
                catch (Exception ex)
                {
                    resultQuery.Result = false;
                    resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage1", "Erro: ") + ex.Message);
                    _log.Error("BankWizard -> GetCompanyFieldOrObject  - ", ex);
                }
            }
            else
            {
                resultQuery.Result = false;
                resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage7", "Erro: Falha ao obter um token JWT."));
                _log.Error("BankWizard -> GetCompanyFieldOrObject  - IsNullOrEmpty(jwtAccessToken)");
            }

            return resultQuery;
        }

        /// <summary>
        /// Makes sure the organisation can be read, then posts a new company. CompanyCreated and
        /// CompanyID depend only on whether a company id came back.
        /// </summary>
        private async Task<OnboardingResult> CreateCompany(DefaultBankCloudDetails Auth,
                                 ApplicationInfo appInfo,
                                 string tcName,
                                 string tcTaxNumber,
                                 string tcContactTelNo,
                                 string tcExternalId,
                                 string tcStandardIndustrialCode,
                                 string tcCrmId,
                                 string tcZipCode,
                                 string tcUserId,
                                 string tcLanguage)
        {
            string lcNewCompanyId = string.Empty;
            OnboardingResult tmpResult = new OnboardingResult();

            _log.Info("BankWizard -> CreateCompany - Getting accessToken");
            // One token serves both the organisation check and the company post.
            string accessToken = await GetAccessToken(Auth);

            if (!string.IsNullOrWhiteSpace(accessToken))
            {
                _log.Info("BankWizard -> CreateCompany - Got accessToken.");
            }
            else
            {
                _log.Info("BankWizard -> CreateCompany - Not got accessToken.");
            }

            // With no token, both calls are skipped and lcNewCompanyId stays empty, which the
            // block below reports as no company created.
            if (!string.IsNullOrEmpty(accessToken))
            {
                _log.Info("BankWizard -> CreateCompany - Ensuring organization " + Auth.OrgID + " exists.");

                // The check passes on any successful, non-empty response from the organisations
                // endpoint; the content itself is not inspected.
                bool cbOrganisationExists = await GetOrganisations(accessToken, Auth);
                _log.Info("BankWizard -> CreateCompany - Ensuring organization " + Auth.OrgID + " exists: "
                    + (cbOrganisationExists ? "Organization exists." : "doesn't exist."));

                if (cbOrganisationExists)
                {
                    _log.Info("BankWizard -> CreateCompany - Posting new company into organization " + Auth.OrgID + ".");
                    // Returns null on any failure, which the whitespace check below treats like an
                    // empty id.
                    lcNewCompanyId = await PostCompany(accessToken, Auth,
                        tcName, tcTaxNumber, tcContactTelNo, tcExternalId, tcStandardIndustrialCode, tcCrmId,
                        tcZipCode, tcUserId, tcLanguage);

                    if (!string.IsNullOrWhiteSpace(lcNewCompanyId))
                    {
                        _log.Info("BankWizard -> CreateCompany - Created new company: " + lcNewCompanyId);
                    }
                    else
                    {
                        _log.Error("BankWizard -> CreateCompany - Failed to create new company.");
                    }
                }
            }

            // Every failure path, whether token, organisation or post, ends here with the same
            // fixed, non-localised message.
            if (string.IsNullOrWhiteSpace(lcNewCompanyId))
            {
                tmpResult.CompanyCreated = false;
                tmpResult.CompanyID = string.Empty;
                tmpResult.ErrorMessages.Add("No company created.");
            }
            else
            {
                tmpResult.CompanyCreated = true;
                tmpResult.CompanyID = lcNewCompanyId;
            }

            return tmpResult;
        }

        /// <summary>
        /// Returns true only for a success status with a non-empty body. Errors are logged and give
        /// false instead of being thrown.
        /// </summary>
        private async Task<bool> GetOrganisations(string accessToken, DefaultBankCloudDetails auth)
        {
            bool result = false;

            // This call goes to the auth endpoint, not the API endpoint used by the account and
            // bank calls.
            var postUri = new Uri(auth.APIAuthEndpoint + "/organisations");
            HttpClient httpCli = new HttpClient();

            // The token is sent as the raw header value with no Bearer prefix, and no nonce header
            // is added for this endpoint.
            httpCli.DefaultRequestHeaders.Add("Authorization", accessToken);
            httpCli.DefaultRequestHeaders.Add("x-application", auth.ProductID);

            try
            {
                var response = await httpCli.GetAsync(postUri);

                if (response.IsSuccessStatusCode)
                {
                    string responseContent = await response.Content.ReadAsStringAsync();

                    if (!string.IsNullOrEmpty(responseContent))
                    {
                        result = true;
                    }
                    else
                    {
                        _log.Error("BankWizard -> CreateCompany -> GetOrganisations -> IsNullOrEmpty(response)");
                    }
                }
                else
                {
                    _log.Error("BankWizard -> CreateCompany -> GetOrganisations -> IsSuccessStatusCode=false, Status Code=" + Convert.ToString((int)response.StatusCode) + "-" + response.StatusCode.ToString());
                }

            }
            catch (Exception ex)
            {
                _log.Error("BankWizard -> CreateCompany -> GetOrganisations ", ex);
            }

            return result;
        }

        /// <summary>
        /// Reads the organisation from the auth endpoint's organisations resource and returns the
        /// whole object or one named property.
        /// </summary>
        private async Task<BankAccountResult> GetOrganizationFieldOrObject(DefaultBankCloudDetails Auth, ApplicationInfo appInfo, string tcFieldName)
        {
            _language = appInfo.Language;
            this._localizationManager = new LocalizationManager(_language);

            // The path holds no id; which organisation comes back depends on the token's identity.
            string tcGetOrganizationUrl = Auth.APIAuthEndpoint + "/organisations";

            BankAccountResult resultQuery = new BankAccountResult();

            if (!string.IsNullOrWhiteSpace(tcFieldName))
            {
                _log.Info("BankWizard -> GetOrganizationFieldOrObject - Field queried: " + tcFieldName + " - " + tcGetOrganizationUrl);
            }
            else
            {
                _log.Info("BankWizard -> GetOrganizationFieldOrObject - " + tcGetOrganizationUrl);
            }
            var postUri = new Uri(tcGetOrganizationUrl);
            HttpClient httpCli = new HttpClient();

            var nonce = Guid.NewGuid().ToString();

            string accessToken = await GetAccessToken(Auth);

            if (!string.IsNullOrEmpty(accessToken))
            {
                // Follows the auth-endpoint convention: raw token and product header only, with no
                // Bearer prefix and no nonce.
                httpCli.DefaultRequestHeaders.Add("Authorization", accessToken);
                httpCli.DefaultRequestHeaders.Add("x-application", Auth.ProductID);

                try
                {
                    var response = await httpCli.GetAsync(postUri);

                    if (response.IsSuccessStatusCode)
                    {
                        resultQuery.Result = true;

                        string responseContent = await response.Content.ReadAsStringAsync();

                        if (!string.IsNullOrEmpty(responseContent))
                        {
                            // Deserialised as a single Organisation; a body that is a JSON array
                            // makes this throw, which the catch turns into an error message.
                            object convertedObject = JsonConvert.DeserializeObject<Organisation>(responseContent.ToString());

                            if (convertedObject != null && convertedObject is Organisation)
                            {
                                _log.Info("BankWizard -> GetOrganizationFieldOrObject - Response ok.");

                                if (string.IsNullOrWhiteSpace(tcFieldName))
                                {
                                    resultQuery.OrganizationFieldOrObjectValue = convertedObject;
                                }
                                else
                                {
                                    PropertyInfo propertyInfo = convertedObject.GetType().GetProperty(tcFieldName);

                                    if (propertyInfo != null)
                                    {
                                        resultQuery.OrganizationFieldOrObjectValue = propertyInfo.GetValue(convertedObject);
                                    }
                                    else
                                    {
                                        resultQuery.Result = false;
                                        resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage6", "Erro, não é possível realizar o processo de recuperação do campo da organização porque especificou um nome de campo incorreto.")
                                            + " " + this._localizationManager.GetString("ErrorMessage1", "Erro:") + response.StatusCode.ToString());
                                        _log.Error("BankWizard -> GetOrganizationFieldOrObject - Not detected a property with the fieldname queried.");

                                    }
                                }
                            }
                            else
                            {
                                resultQuery.Result = false;
                                resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage2", "Erro: Os dados são inválidos ou estão num formato errado.") + response.StatusCode.ToString());
                                _log.Error("BankWizard -> GetOrganizationFieldOrObject - The object got in the API request has bad format.");
                            }
                        }
                        else
                        {
                            resultQuery.Result = false;
                            resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage2", "Erro: Os dados são inválidos ou estão num formato errado.") + response.StatusCode.ToString());
                            _log.Error("BankWizard -> GetOrganizationFieldOrObject - The response got in the API request is empty.");
                        }
                    }
                    else
                    {
                        resultQuery.Result = false;
                        resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage1", "Erro: ") + response.StatusCode.ToString() + Environment.NewLine + response.RequestMessage.Method + " " + response.RequestMessage.RequestUri);
                        _log.Error("BankWizard -> GetOrganizationFieldOrObject - Response Status Code=" + Convert.ToString((int)response.StatusCode) + "-" + response.StatusCode.ToString() + " " + response.RequestMessage.Method + " " + response.RequestMessage.RequestUri);
                    }
                }
                catch (Exception ex)
                {
                    resultQuery.Result = false;
                    resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage1", "Erro: ") + ex.Message);
                    _log.Error("BankWizard -> GetOrganizationFieldOrObject  - ", ex);
                }
            }
            else
            {
                resultQuery.Result = false;
                resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage7", "Erro: Falha ao obter um token JWT."));
                _log.Error("BankWizard -> GetOrganizationFieldOrObject  - IsNullOrEmpty(jwtAccessToken)");
            }

            return resultQuery;
        }

        /// <summary>
        /// Posts the new company as JSON to the auth endpoint and returns the "companyId" value
        /// from the reply, or null on any failure.
        /// </summary>
        private async Task<string> PostCompany(string accessToken, DefaultBankCloudDetails auth,
            string tcName, string tcTaxNumber, string tcContactTelNo, string tcExternalId, string tcStandardIndustrialCode, string tcCrmId,
            string tcZipCode, string tcUserId, string tcLanguage)
        {
            _log.Info("BankWizard -> CreateCompany -> PostCompany - taxNumber=" + tcTaxNumber);

            string companyId = null;

            // Only these six values are sent; the JSON property names come from the anonymous
            // type's member names.
            var postData = new
            {
                name = tcName,
                externalId = tcExternalId,
                taxNumber = tcTaxNumber,
                standardIndustrialCode = tcStandardIndustrialCode,
                contactNumber = tcContactTelNo,
                language = tcLanguage
            };

            // Company creation uses the auth endpoint with the same header style as
            // GetOrganisations.
            var postUri = new Uri(auth.APIAuthEndpoint + "/companies");
            HttpClient httpCli = new HttpClient();

            httpCli.DefaultRequestHeaders.Add("Authorization", accessToken);
            httpCli.DefaultRequestHeaders.Add("x-application", auth.ProductID);

            try
            {
                // JToken.FromObject turns the anonymous object into JSON text sent as UTF-8
                // application/json.
                var postContent = new StringContent(JToken.FromObject(postData).ToString(), Encoding.UTF8, "application/json");

                var response = await httpCli.PostAsync(postUri, postContent);

                if (response.IsSuccessStatusCode)
                {
                    string responseContent = await response.Content.ReadAsStringAsync();

                    if (!string.IsNullOrEmpty(responseContent))
                    {
                        JToken responseGot = JToken.Parse(responseContent);
                        // Value<string> yields null when the reply has no "companyId" property, so
                        // the caller sees the same null as a failed call.
                        companyId = responseGot.Value<string>("companyId");
                    }
                    else
                    {
                        _log.Error("BankWizard -> CreateCompany -> PostCompany -> IsNullOrEmpty(response)");
                    }
                }
                else
                {
                    _log.Error("BankWizard -> CreateCompany -> PostCompany -> IsSuccessStatusCode=false, Status Code=" + Convert.ToString((int)response.StatusCode) + "-" + response.StatusCode.ToString());
                }
            }
            catch (Exception e)
            {
                _log.Error("BankWizard -> CreateCompany -> PostCompany", e);
            }

            return companyId;
        }

        /// <summary>
        /// Sends an HTTP DELETE for the account named by Auth's ids; Result reflects only whether
        /// the status was a success.
        /// </summary>
        private async Task<BankAccountResult> DeleteBankAccount(DefaultBankCloudDetails Auth)
        {
            string tcDeleteAccountUrl = Auth.APIEndpoint + "/api/v1/organisations/" + Auth.OrgID + "/companies/" + Auth.CompanyID + "/bankaccounts/" + Auth.BankAccountID;

            // Uses the static _language left by an earlier entry point, because Delete takes no
            // ApplicationInfo.
            this._localizationManager = new LocalizationManager(_language);

            BankAccountResult resultQuery = new BankAccountResult();

            _log.Info("DeleteBankAccount - " + tcDeleteAccountUrl);
            var postUri = new Uri(tcDeleteAccountUrl);
            HttpClient httpCli = new HttpClient();

            var nonce = Guid.NewGuid().ToString();

            // Same Bearer-plus-nonce header set as the GET helpers on the API endpoint.
            string jwtAccessToken = await GetAccessToken(Auth);

            if (!string.IsNullOrEmpty(jwtAccessToken))
            {
                httpCli.DefaultRequestHeaders.Add("Authorization", "Bearer " + jwtAccessToken);
                httpCli.DefaultRequestHeaders.Add("X-Nonce", nonce);
                httpCli.DefaultRequestHeaders.Add("x-application", Auth.ProductID);

                try
                {
                    // A success status of any kind, such as 200 or 204, counts as deleted; the
                    // response body is not read.
                    var response = await httpCli.DeleteAsync(postUri);

                    if (response.IsSuccessStatusCode)
                    {
                        resultQuery.Result = true;
                    }
                    else
                    {
                        resultQuery.Result = false;
                        resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage1", "Erro: ") + response.StatusCode.ToString() + Environment.NewLine + response.RequestMessage.Method + " " + response.RequestMessage.RequestUri);
                    }
                    // Logged for both outcomes, after Result has been decided.
                    _log.Info("DeleteBankAccount - ResponseStatusCode= " + response.StatusCode.ToString() + "  " + response.RequestMessage.Method + " " + response.RequestMessage.RequestUri);
                }
                catch (Exception ex)
                {
                    resultQuery.Result = false;
                    resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage1", "Erro: ") + ex.Message);
                    _log.Error("DeleteBankAccount  - ", ex);
                }
            }
            else
            {

                // Reached when no token could be obtained; no DELETE is sent.
                resultQuery.Result = false;
                resultQuery.ErrorMessages.Add(this._localizationManager.GetString("ErrorMessage2", "Erro: Os dados são inválidos ou estão num formato errado."));
                _log.Error("DeleteBankAccount  - IsNullOrEmpty(jwtAccessToken)");
            }

            return resultQuery;
        }

        /// <summary>
        /// Requests a JWT from the auth endpoint with a signed GET, returning the "jwt" value or
        /// null when signing, the request or parsing fails.
        /// </summary>
        private async Task<string> GetAccessToken(DefaultBankCloudDetails Auth)
        {
            string result = null;

            // The same nonce goes into the signature and the X-Nonce header, so the two must stay
            // identical.
            var postNonce = Guid.NewGuid().ToString();

            var postUri = new Uri(Auth.APIAuthEndpoint + "/accesstoken");
            HttpClient httpCli = new HttpClient();

            // Organisation id and nonce headers are sent with every token request.
            httpCli.DefaultRequestHeaders.Add("X-Organisation-Id", Auth.OrgID);
            httpCli.DefaultRequestHeaders.Add("X-Nonce", postNonce);
            // The route signed is the full absolute URI with no body. ReadKey runs before the try
            // block, so an exception from it reaches the caller instead of becoming a null token.
            var postSignature = Sign(Auth.SigningKey.ReadKey(), postUri.ToString(), "GET", postNonce, null);
            // When Sign fails and returns null, no request is sent and the method returns null.
            if (!string.IsNullOrEmpty(postSignature))
            {
                httpCli.DefaultRequestHeaders.Add("X-Signature", postSignature);
                httpCli.DefaultRequestHeaders.Add("x-application", Auth.ProductID);
                try
                {
                    // A failure status falls through with result still null; only exceptions take
                    // the catch.
                    var response = await httpCli.GetAsync(postUri);
                    if (response.IsSuccessStatusCode)
                    {
                        string responseContent = await response.Content.ReadAsStringAsync();
                        if (!string.IsNullOrEmpty(responseContent))
                        {
                            JToken responseGot = JToken.Parse(responseContent);
                            // Returns null when the reply has no "jwt" property.
                            result = responseGot.Value<string>("jwt");
                        }
                    }
                }
                catch (Exception)
                {
                    // Every exception during the request or parsing becomes a null token, which
                    // callers treat as authentication failure.
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a canonical string of method, lowercased route without its query, sorted
        /// parameters and nonce, each escaped, joined with '&amp;', and returns its Base64
        /// HMAC-SHA1 keyed by the signing key with a fixed suffix. Returns null on any exception.
        /// </summary>
        private string Sign(string signingKey, string route, string method, string nonce, string body)
        {
            string value = null;
            Dictionary<string, string> paramsDict = new Dictionary<string, string>();

            try
            {
                // The body, when present, becomes a parameter named "body": Base64 of its UTF-8
                // bytes, then escaped. Example: "{}" gives "e30=", stored as "e30%3D".
                if (!string.IsNullOrEmpty(body))
                {
                    Console.WriteLine(body);
                    string encodedBody = Convert.ToBase64String(Encoding.UTF8.GetBytes(body));
                    Console.WriteLine(encodedBody);
                    paramsDict["body"] = Uri.EscapeDataString(encodedBody);
                }

                string query = null;
                // Everything from the first '?' onward is kept as the query text; a route without
                // '?' skips parameter parsing.
                int queryStart = route.IndexOf('?');
                if (queryStart >= 0)
                {
                    query = route.Substring(queryStart);
                }

                if (!string.IsNullOrEmpty(query))
                {
                    // Pairs that do not split into exactly two parts on '=' are dropped, and a
                    // repeated key makes ToDictionary throw, which the catch turns into a null
                    // signature.
                    var queryParams = query.Split('&').
                        Select(item => item.Split('=')).
                        Where(item => item.Length == 2).
                        ToDictionary(item => item[0], item => item[1]);

                    foreach (var item in queryParams)
                    {
                        // Parameters with empty values are left out of the signature; keys and
                        // values are escaped before they are stored.
                        if (!string.IsNullOrEmpty(item.Value))
                        {
                            string key = Uri.EscapeDataString(item.Key);
                            string val = Uri.EscapeDataString(item.Value);
                            paramsDict[key] = val;
                        }
                    }
                }

                // Keys are sorted with the default string comparer so that the parameter order
                // does not depend on the order in the URL.
                var orderedKeys = paramsDict.Keys.ToList();
                orderedKeys.Sort();
                var orderedParams = String.Join("&", orderedKeys.Select(k => k + "=" + paramsDict[k]));

                // Only the part before '?' is the route, so the query counts once, through the
                // sorted parameters.
                var correctRoute = route.Split('?')[0];
                // The joined parameters are escaped a second time, so the "body=e30%3D" example
                // becomes "body%3De30%253D". With no parameters, as in GetAccessToken, two
                // ampersands sit side by side: "GET&" + escaped route + "&&" + escaped nonce.
                var canonicalString = method.ToUpper() + "&" + Uri.EscapeDataString(correctRoute.ToLower()) + "&" + Uri.EscapeDataString(orderedParams) + "&" + Uri.EscapeDataString(nonce);

                // The key text joins the signing key and a fixed suffix with '&' and is used as
                // UTF-8 bytes; changing either part changes every signature.
                using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(signingKey + "&" + "null")))
                {
                    value = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(canonicalString)));
                }

            }
            catch (Exception)
            {
                // Any failure, including a null signing key or route, yields null, and
                // GetAccessToken then sends no request.
                value = null;
            }

            return value;
        }

        /// <summary>
        /// Picks the folder probed for missing assemblies, then hooks the resolver, so it must run
        /// before any code needs those assemblies.
        /// </summary>
        private void SetupAssemblyLoad(string language = "")
        {
            // The default empty language, like any value other than "es-ES", selects the shared
            // browser-components folder under Common Program Files (x86).
            if (language != "es-ES")
            {
                _coreBrowse = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86);
                _coreBrowse = Path.Combine(_coreBrowse, @"Sage\2070\Core\Sage.Core.Browser 1.0\");
            }
            else
            {
                _coreBrowse = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }

            // Each call adds another handler to the process-wide event; all of them stay
            // registered for the AppDomain's lifetime.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        /// <summary>
        /// Called by the runtime when normal probing fails. It looks for a DLL named after the
        /// assembly's simple name in _coreBrowse and loads it if found.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly assembly = null;
            // The first comma-separated part of the full assembly name is the simple name;
            // version, culture and key token are ignored when matching the file.
            var splitAssemblyString = args.Name.Split(',');

            try
            {
                if (File.Exists(Path.Combine(_coreBrowse, splitAssemblyString[0] + ".dll")))
                {
                    assembly = Assembly.LoadFrom(Path.Combine(_coreBrowse, splitAssemblyString[0] + ".dll"));
                }
            }
            catch
            {
            }

            // Returns null when the file is missing or loading throws, which tells the runtime
            // this handler could not resolve the assembly.
            return assembly;
        }

        /// <summary>
        /// Standard form disposal; components is never assigned in this code, so only the base
        /// disposal does work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Sets the fixed form size, font, border and title, and loads the icon from resources;
        /// BuildAppInfo later hands that icon to the wizard.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BankWizard));
            this.SuspendLayout();
            // 
            // BankWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 519);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BankWizard";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Text = "Sage Bank Feeds";
            this.ResumeLayout(false);

        }
    }
}
