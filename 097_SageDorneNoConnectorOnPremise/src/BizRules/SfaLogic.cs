/*
 * Wraps login, input validation and a set of read-only REST calls in one disposable business-rule
 * object. Its constructor first proves the network is reachable and, unless told not to, that the
 * service status endpoint answers; only then does it store its settings and create a single
 * HttpClient. Every data call follows the same path: take the process-wide semaphore, point token
 * storage at a file for the caller's email, get a bearer token, rewrite the shared client's
 * default headers, send one GET under the ERM, organisation or ledger base URL, then deserialize
 * the JSON body or throw. Token storage and default headers are instance state changed on every
 * call, so the static semaphore is what stops overlapping calls from mixing tokens or headers.
 * CheckMandatoryDataForSFAAuthorize validates and normalizes the input DTOs in place, and
 * SFAAuthorize passes the same DTOs to a newly built SageSXSLogic for the onboarding flow.
 */
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    /// <summary>
    /// Each instance holds one HttpClient for its whole lifetime, so callers should dispose it. All
    /// instances share the static semaphore below. Environment, paths and flags are per instance
    /// and fixed by the constructor; the token storage location is the exception, since the data
    /// methods and UpdateTokenStorageLocation replace it.
    /// </summary>
    [ExcludeFromCodeCoverage]  //SFALogic always use IOC DI to get BizRule Instances
    public class SFALogic : IDisposable
    {
        /// <summary>
        /// Supplies the localized login window title for every token request. The mandatory data
        /// check throws when it is null, and the token-fetching methods dereference it without a
        /// check of their own.
        /// </summary>
        private DorneNoConnectorTextPersonalizationBaseSXS _textPersonalization = null;
        /// <summary>
        /// PrepareTokenStorage replaces this whenever the computed path changes. Every data method
        /// points it at the caller's email before fetching a token, so after any call it points at
        /// the location that call chose, not at the one derived from the constructor's user ID.
        /// </summary>
        private TokenStorageHelper _tokenStorage = null;
        /// <summary>
        /// Base folder for token files. When this is empty or whitespace, PrepareTokenStorage falls
        /// back to the folder of the executing assembly.
        /// </summary>
        string _tokenStorageLocationPath = String.Empty;
        /// <summary>
        /// Passed unchanged to each token request and to the SageSXSLogic built in SFAAuthorize.
        /// </summary>
        string _webView2EnvironmentLocationPath = String.Empty;
        /// <summary>
        /// Passed as the last argument of every token request and given to SageSXSLogic in
        /// SFAAuthorize.
        /// </summary>
        bool _keepSessionOpenedWebView2 = true;
        /// <summary>
        /// Only the constructor sets this. SageIdLogin and SFAAuthorize throw ArgumentException
        /// when it is null or empty, and it names the first token file prepared by the constructor.
        /// </summary>
        string _userID = String.Empty;
        /// <summary>
        /// Kept so that SFAAuthorize can give SageSXSLogic the same choice about skipping the
        /// service status probe that this object was given.
        /// </summary>
        bool _ignoreStatusCheck = false;

        //===
        const int MAX_RETRY_ATTEMPTS = 30;           // Maximum number of retry attempts
        const int INITIAL_DELAY_MS = 500;            // Initial delay in milliseconds
        /// <summary>
        /// 500 × 8 = 4000 ms. CheckInternetConnection and CheckSFAService use it as the
        /// HttpWebRequest timeout, so each probe can block its caller for about four seconds before
        /// it fails.
        /// </summary>
        const int MAX_DELAY_MS = INITIAL_DELAY_MS * 8;       // Maximum delay between retries

        /// <summary>
        /// Static with a count of one, so only one login or data call runs at a time across every
        /// instance in the process. It guards the per-call replacement of _tokenStorage and the
        /// rewrite of DefaultRequestHeaders on the shared client.
        /// CheckMandatoryDataForSFAAuthorize, UpdateTokenStorageLocation and SFAAuthorize do not
        /// take it.
        /// </summary>
        private static readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Starts as Sandbox and is overwritten by the constructor. Every URL and audience getter
        /// branches on it, and any value other than Production resolves to the sandbox endpoints.
        /// </summary>
        SageSXSLogic.SageSXSEnvironment _sfaEnvironment = SageSXSLogic.SageSXSEnvironment.Sandbox;

        /// <summary>
        /// Created once in the constructor with a 30 second timeout and reused by every data
        /// method. Its default headers are rewritten on each call, so it is only touched while
        /// _lock is held.
        /// </summary>
        private System.Net.Http.HttpClient _httpClient;
        /// <summary>
        /// Only CreateSecureHttpClient assigns this; Dispose releases it when it is set.
        /// </summary>
        private System.Net.Http.HttpClientHandler _httpClientHandler;

        /// <summary>
        /// Within this class only the constructor assigns it, resetting it to an empty string. The
        /// private setter keeps outside code from writing it.
        /// </summary>
        public string _LastErrorMessage { get; private set; }

        // Note: We should normally use the better trough the AppClientID:
        // SBCDS/Global for Prod
        // SBCDS/global for Sandbox
        private string GetSageIDClientScope()
        {
            // The same space-separated OpenID Connect scope list is used in both environments.
            // offline_access is the standard scope that asks for a refresh token along with the
            // access token.
            return "openid email profile offline_access user:full";
        }

        private string GetSageIDClientAudience()
        {
            // The Production and Sandbox audiences differ only in the case of the last segment, so
            // the exact casing must be kept. An environment value outside these cases falls
            // through to the sandbox audience.
            switch (_sfaEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return "SBCDS/Global";
                case SageSXSLogic.SageSXSEnvironment.Sandbox:
                default:
                    return "SBCDS/global";
            }
        }

        /// <summary>
        /// Static so the constructor can probe the service before any instance field,
        /// _sfaEnvironment included, has been assigned.
        /// </summary>
        private static string GetSFAStatusCheckURL(SageSXSLogic.SageSXSEnvironment _env)
        {
            switch (_env)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return "https://api.practice-hub.example/health";
                case SageSXSLogic.SageSXSEnvironment.Sandbox:
                default:
                    return "https://api-sandbox.practice-hub.example/health";
            }
        }
        
        /// <summary>
        /// Ends in a slash, unlike the ERM, organisation and ledger bases, so a relative path added
        /// to it must not start with one.
        /// </summary>
        private static string GetSFAApiBaseURL(SageSXSLogic.SageSXSEnvironment _env)
        {
            switch (_env)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return "https://api.practice-hub.example/";
                case SageSXSLogic.SageSXSEnvironment.Sandbox:
                default:
                    return "https://api-sandbox.practice-hub.example/";
            }
        }
        
        /// <summary>
        /// Has no trailing slash. The ERM methods add a path starting with "/v1" or "/v2", which
        /// gives for example "&lt;ERM base&gt;/v2/tenant/{tenantId}/customers/{customerId}".
        /// </summary>
        private string GetERMServiceBaseURL()
        {
            switch (_sfaEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return "https://api.business-cloud.example/erm";
                case SageSXSLogic.SageSXSEnvironment.Sandbox:
                default:
                    return "https://api.sandbox.business-cloud.example/erm";
            }
        }
        
        /// <summary>
        /// Used by GetNavigationMenu and GetUserBusinesses; both add paths starting with
        /// "/v1/users".
        /// </summary>
        private string GetOrganisationServiceBaseURL()
        {
            switch (_sfaEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return "https://api.business-cloud.example/organisation";
                case SageSXSLogic.SageSXSEnvironment.Sandbox:
                default:
                    return "https://api.sandbox.business-cloud.example/organisation";
            }
        }

        /// <summary>
        /// Used by the ledger-account, financial-year and ledger-entry methods, which all add
        /// "/v1/tenant/{tenantId}/..." after it.
        /// </summary>
        private string GetLedgerServiceBaseURL()
        {
            switch (_sfaEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return "https://api.business-cloud.example/ledger";
                case SageSXSLogic.SageSXSEnvironment.Sandbox:
                default:
                    return "https://api.sandbox.business-cloud.example/ledger";
            }
        }

        /// <summary>
        /// Public and ending in a slash, so callers can join it with a relative web app path. Like
        /// the other getters, it returns the sandbox address for anything but Production.
        /// </summary>
        public string GetSFAWebAppBaseURL()
        {
            switch (_sfaEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return "https://practice-hub.example/";
                case SageSXSLogic.SageSXSEnvironment.Sandbox:
                default:
                    return "https://sandbox.practice-hub.example/";
            }
        }

        /// <summary>
        /// Probes reachability in two stages: an operating system check for any usable network
        /// interface, then a real HTTP request to an external connectivity-check address. Both
        /// stages throw an IOException with the same message, so only the debug log tells which
        /// stage failed.
        /// </summary>
        public static void CheckInternetConnection()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            // Interface availability only shows that some adapter is up, not that the internet can
            // be reached, which is why the HTTP request follows.
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No network available");
                throw new System.IO.IOException("No internet connection");
            }

            // For super safety, also check if we have internet:
            string url = "http://www.gstatic.com/generate_204";
            // 4000 ms, taken from MAX_DELAY_MS.
            int timeout = MAX_DELAY_MS; // sometimes needed with slow networks?
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // KeepAlive false asks for the connection to close after this single probe instead
                // of staying pooled.
                request.KeepAlive = false;
                request.Timeout = timeout;

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Pinging Google");
                // The response is disposed at once because only success matters. GetResponse
                // throws WebException for timeouts, name resolution failures and error status
                // codes, and all of these land in the catch.
                using (var response = (HttpWebResponse)request.GetResponse())
                { }
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No connection to Google");
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), LoggerHelper.ProcessExceptionForLog(ex));

                // The original exception is logged but not attached, so callers only see the
                // generic message.
                throw new System.IO.IOException("No internet connection");
            }
        }

        /// <summary>
        /// Probes the environment's health URL with the same 4000 ms timeout. It returns normally
        /// on success or on a 401 answer, and throws IOException for any other failure.
        /// </summary>
        public static void CheckSFAService(SageSXSLogic.SageSXSEnvironment _env)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            string url = GetSFAStatusCheckURL(_env);
            int timeout = MAX_DELAY_MS; // sometimes needed with slow networks?
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.KeepAlive = false;
                request.Timeout = timeout;

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Pinging " + url);
                using (var response = (HttpWebResponse)request.GetResponse())
                { }
            }
            catch (Exception ex)
            {
                // A 401 means a server answered, so the service counts as present. The check needs
                // a WebException that carries a response before it reads the status code.
                if (ex is WebException && (ex as WebException).Response != null && ((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
                {
                    //Probably is redirected to SAML. Anyway the service is there
                    return;
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No connection to Server");
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), LoggerHelper.ProcessExceptionForLog(ex));

                // The constructor lets this propagate, so an unreachable service stops the object
                // from being created.
                throw new System.IO.IOException("No connection to the Contoso for Accountants service");
            }
        }

        /// <summary>
        /// Both probes run before any field is set or the HttpClient exists, so a failure throws
        /// out of the constructor with nothing to dispose. The probes are synchronous and can each
        /// block for about four seconds, so constructing this object on a UI thread can freeze it
        /// that long.
        /// </summary>
        public SFALogic(SageSXSLogic.SageSXSEnvironment sfaEnvironment, string userID, DorneNoConnectorTextPersonalizationBaseSXS textPersonalization,
            string tokenStorageLocationPath = "", string webView2EnvironmentLocationPath = "", 
            bool ignoreServiceStatusCheck = false, bool keepSessionOpenedWebView2 = true /*should be false for web app usage - note web app still needs the per-user path*/ )
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating new SFALogic BizRule instance for environment " + sfaEnvironment.ToString());

            // Always runs, even when ignoreServiceStatusCheck is true; only the service health
            // probe can be skipped.
            CheckInternetConnection();

            if (!ignoreServiceStatusCheck)
            {
                CheckSFAService(sfaEnvironment);
            }

            _textPersonalization = textPersonalization;

            _tokenStorageLocationPath = tokenStorageLocationPath;
            _webView2EnvironmentLocationPath = webView2EnvironmentLocationPath;
            _keepSessionOpenedWebView2 = keepSessionOpenedWebView2;

            _userID = userID;
            // Must come after the assignment of _tokenStorageLocationPath, because
            // PrepareTokenStorage reads that field to choose the base folder. With a null dataset,
            // the file is named after the user ID alone.
            PrepareTokenStorage(userID, null);

            // Assigned after token storage is prepared. The order does not matter here, because
            // PrepareTokenStorage never reads the environment.
            _sfaEnvironment = sfaEnvironment;

            _LastErrorMessage = String.Empty;

            // A plain client without a custom handler, so default certificate validation applies.
            // Requests that take longer than 30 seconds end in a TaskCanceledException, which the
            // data methods log and rethrow.
            _httpClient = new System.Net.Http.HttpClient();
            _httpClient.Timeout = TimeSpan.FromSeconds(30);

            _ignoreStatusCheck = ignoreServiceStatusCheck;
        }

        /// <summary>
        /// Releases the client and, if one was created, the handler, then nulls both fields so a
        /// second call does nothing. The static _lock is shared by all instances and is left
        /// untouched.
        /// </summary>
        public void Dispose()
        {
            if (_httpClient != null)
            {
                _httpClient.Dispose();
                _httpClient = null;
            }
            
            if (_httpClientHandler != null)
            {
                _httpClientHandler.Dispose();
                _httpClientHandler = null;
            }
        }

        /// <summary>
        /// Creates a secure HttpClient with public key pinning
        /// </summary>
        private System.Net.Http.HttpClient CreateSecureHttpClient()
        {
            // Builds a handler whose certificate callback hands every TLS decision to
            // CertificatePinningHelper, with a Production flag captured now. It stores that
            // handler in _httpClientHandler so Dispose can release it, and returns a new client
            // with the same 30 second timeout. A second call overwrites the stored handler
            // reference.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating secure HttpClient with public key pinning");

            bool isProduction = (_sfaEnvironment == SageSXSLogic.SageSXSEnvironment.Production);

            _httpClientHandler = new System.Net.Http.HttpClientHandler
            {
                ServerCertificateCustomValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
                {
                    // The helper's return value decides whether the connection goes ahead; false
                    // makes the request fail with an HttpRequestException.
                    return CertificatePinningHelper.ValidatePublicKeyPin(sender, certificate, chain, sslPolicyErrors, isProduction);
                }
            };

            var client = new System.Net.Http.HttpClient(_httpClientHandler);
            client.Timeout = TimeSpan.FromSeconds(30);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"HttpClient created with public key pinning for {(isProduction ? "Production" : "Sandbox")} environment");

            return client;
        }

        public void UpdateTokenStorageLocation(string userID, Guid? datasetID)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                PrepareTokenStorage(userID, datasetID);
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during token storage location update: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
        }

        private void PrepareTokenStorage(string userID, Guid? datasetID)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                string path = String.IsNullOrWhiteSpace(_tokenStorageLocationPath) ? Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) : _tokenStorageLocationPath;
                // When no user ID is given, a fixed file name is used, so every caller without an
                // ID shares one token file.
                string name = string.IsNullOrWhiteSpace(userID) ? "StoreToken " : userID;

                string fullPath = Path.Combine(path, name);
                if (datasetID != null)
                {
                    fullPath += "_" + datasetID.ToString();
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating new token storage with location " + fullPath);

                // StorageLocation is compared as an exact string, so the same folder written with
                // different casing or separators creates a new helper.
                if (_tokenStorage == null || _tokenStorage.StorageLocation != fullPath)
                {
                    _tokenStorage = new TokenStorageHelper(fullPath);
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during token storage preparation: " + LoggerHelper.ProcessExceptionForLog(ex));
                // Rethrown after logging. When this runs inside the constructor, creation fails
                // after both probes have already run.
                throw;
            }
        }

        /// <summary>
        /// This method commands the ID logic to perform login and return the token
        /// </summary>
        /// <param name="clientSageIdInfoDTO"></param>
        /// <param name="forceUserLogin"></param>
        /// <param name="defaultEmail"></param>
        /// <returns></returns>
        public async Task<System.Security.SecureString> SageIdLogin(ClientSageIdInfoDTO clientSageIdInfoDTO, bool forceUserLogin, string defaultEmail)
        {
            // Performs an interactive or cached login and returns the token as a SecureString.
            // Unlike the data methods, it does not repoint token storage, so it uses whichever
            // file was prepared last, at first the one named after the constructor's user ID.
            // forceUserLogin and defaultEmail go straight to the helper.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            // Checked before taking the lock, so a misconfigured instance fails without waiting
            // behind other calls.
            if (String.IsNullOrEmpty(_userID))
            {
                throw new ArgumentException("User ID parameter on Biz Rule creation is mandatory to perform ContosoID/SXS related operations");
            }

            // Acquired outside the try so the finally only releases a semaphore this call actually
            // holds. The lock stays held while any login window is open, which blocks data calls
            // on every other instance.
            await _lock.WaitAsync();
            try
            {
                // We don't need the datasetID to initially find the ID Access Token, because it's registered under the UserSageIdEmail
                return await SageIdServiceHelper.GetAccessTokenAsSecureString(clientSageIdInfoDTO.UserSageIdAppClientID, GetSageIDClientScope(),
                    GetSageIDClientAudience(),
                    SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                    _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                    forceUserLogin, defaultEmail,
                    string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                    _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during Contoso ID login: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
            finally
            {
                // Runs on success and on failure alike, so a cancelled or failed login never
                // leaves the semaphore taken.
                _lock.Release();
            }
        }

        /// <summary>
        /// This method performs mandatory data check for SFA Integration
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="_clientSageIdInfoDTO"></param>
        /// <param name="_SageUserInfoDTO"></param>
        /// <param name="_suscriptionInfoDTO"></param>
        /// <param name="_companyInfoDTO"></param>
        /// <param name="_accountInfoDTO"></param>
        /// <returns></returns>
        public void CheckMandatoryDataForSFAAuthorize(ClientSageIdInfoDTO _clientSageIdInfoDTO, SageUserInfoDTO _SageUserInfoDTO, 
            SuscriptionInfoDTO _suscriptionInfoDTO, LicensingInfoDTO _licensingInfoDTO, CompanyInfoDTO _companyInfoDTO, 
            AccountInfoDTO _accountInfoDTO,
            bool allowEditableFieldsToBeEmpty = false, bool allowEditableSageIDAccount = false /*UserSageIdEmail*/)
        {
            // Validates in a fixed order (text personalization, account, company, client identity,
            // user, licensing, subscription) and throws ArgumentException at the first failure, so
            // each call reports only one problem. It also changes the DTOs as it goes: optional
            // string fields holding exactly "" are set to null in place, and sections already
            // passed keep that change even when a later section throws.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                // Checked first even though this method never uses it, because the token requests
                // made by this class dereference it.
                if (_textPersonalization == null)
                {
                    throw new ArgumentException("Text Personalization is mandatory");
                }

                ///CHECK ACCOUNT
                {
                    if (_accountInfoDTO == null)
                    {
                        throw new ArgumentException("Account Info is mandatory");
                    }

                    // Only exact empty strings become null; whitespace-only values such as " " are
                    // left unchanged.
                    if (_accountInfoDTO.ExternalID == string.Empty) { _accountInfoDTO.ExternalID = null; }
                    if (_accountInfoDTO.ExternalSource == string.Empty) { _accountInfoDTO.ExternalSource = null; }
                    if (_accountInfoDTO.AccountId == string.Empty) { _accountInfoDTO.AccountId = null; }
                }

                ///CHECK COMPANY
                {
                    if (_companyInfoDTO == null)
                    {
                        throw new ArgumentException("Company Info is mandatory");
                    }

                    // allowEditableFieldsToBeEmpty waives only Name, Line1And2 and Email. Type,
                    // RegisteredCountry and Country stay mandatory whatever the flag says.
                    if (string.IsNullOrWhiteSpace(_companyInfoDTO.Name) && !allowEditableFieldsToBeEmpty)
                    {
                        throw new ArgumentException("Company Info Name is mandatory");
                    }
                    if (string.IsNullOrWhiteSpace(_companyInfoDTO.Type))
                    {
                        throw new ArgumentException("Company Info Type is mandatory");
                    }
                    if (string.IsNullOrWhiteSpace(_companyInfoDTO.Line1And2) && !allowEditableFieldsToBeEmpty)
                    {
                        throw new ArgumentException("Company Info Line1And2 is mandatory");
                    }
                    if (string.IsNullOrWhiteSpace(_companyInfoDTO.Email) && !allowEditableFieldsToBeEmpty)
                    {
                        throw new ArgumentException("Company Info Email is mandatory");
                    }
                    if (string.IsNullOrWhiteSpace(_companyInfoDTO.RegisteredCountry))
                    {
                        throw new ArgumentException("Company Info RegisteredCountry is mandatory");
                    }
                    if (string.IsNullOrWhiteSpace(_companyInfoDTO.Country))
                    {
                        throw new ArgumentException("Company Info Country is mandatory");
                    }

                    // Optional company fields follow the same exact-empty-to-null rule as the
                    // account fields above.
                    if (_companyInfoDTO.BusinessID == string.Empty) { _companyInfoDTO.BusinessID = null; }
                    if (_companyInfoDTO.City == string.Empty) { _companyInfoDTO.City = null; }
                    if (_companyInfoDTO.Country == string.Empty) { _companyInfoDTO.Country = null; }
                    if (_companyInfoDTO.County == string.Empty) { _companyInfoDTO.County = null; }
                    if (_companyInfoDTO.ExternalID == string.Empty) { _companyInfoDTO.ExternalID = null; }
                    if (_companyInfoDTO.Mobile == string.Empty) { _companyInfoDTO.Mobile = null; }
                    if (_companyInfoDTO.PostCode == string.Empty) { _companyInfoDTO.PostCode = null; }
                    if (_companyInfoDTO.RegisteredLocation == string.Empty) { _companyInfoDTO.RegisteredLocation = null; }
                    if (_companyInfoDTO.RegistrationNumber == string.Empty) { _companyInfoDTO.RegistrationNumber = null; }
                    if (_companyInfoDTO.TaxNumber == string.Empty) { _companyInfoDTO.TaxNumber = null; }
                    if (_companyInfoDTO.Telephone == string.Empty) { _companyInfoDTO.Telephone = null; }
                    if (_companyInfoDTO.Website == string.Empty) { _companyInfoDTO.Website = null; }

                    // A null installation list passes, and so does an empty one; only the entries
                    // present are checked, and each needs a non-blank InstallationID.
                    if (_companyInfoDTO != null && _companyInfoDTO.BusinessInstallations != null)
                    {
                        foreach (var installation in _companyInfoDTO.BusinessInstallations)
                        {
                            //important check:
                            if (string.IsNullOrWhiteSpace(installation.InstallationID))
                            {
                                throw new ArgumentException("Company Info Business Installations - InstallationID field is mandatory");
                            }
                        }
                    }
                }

                ///CHECK CLIENT SAGE ID INFO
                {
                    if (_clientSageIdInfoDTO == null)
                    {
                        throw new ArgumentException("Client Sage Id Info is mandatory");
                    }

                    //important check:
                    if (String.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdEmail) && !allowEditableSageIDAccount)
                    {
                        throw new ArgumentException("Client Sage Id Info UserSageIdEmail is mandatory");
                    }

                    if (String.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdAppClientID))
                    {
                        throw new ArgumentException("Client Sage Id Info Client ID is mandatory");
                    }

                    // A null UseBusinessToken counts as false, so neither business-token check
                    // runs. When it is true, BusinessIDForToken must be present and not
                    // Guid.Empty.
                    if (_clientSageIdInfoDTO.UseBusinessToken.GetValueOrDefault())
                    {
                        if (_clientSageIdInfoDTO.BusinessIDForToken == null || _clientSageIdInfoDTO.BusinessIDForToken.Value == Guid.Empty)
                        {
                            throw new ArgumentException("Client Sage Id Info BusinessIDForToken is mandatory when UseBusinessToken is true");
                        }
                    }

                    // The locale is required only together with a business token; otherwise a
                    // blank locale is passed on to the token requests as it is.
                    if (_clientSageIdInfoDTO.UseBusinessToken.GetValueOrDefault() && String.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdLocale))
                    {
                        throw new ArgumentException("Client Sage Id Info UserSageIdLocale is mandatory when UseBusinessToken is true");
                    }
                }

                ///CHECK SAGE USER INFO
                {
                    if (_SageUserInfoDTO == null)
                    {
                        throw new ArgumentException("Sage User Info is mandatory");
                    }

                    //important check:
                    if (String.IsNullOrWhiteSpace(_SageUserInfoDTO.UserLastName))
                    {
                        throw new ArgumentException("Sage User Info UserLastName is mandatory");
                    }

                    if (String.IsNullOrWhiteSpace(_SageUserInfoDTO.UserLocale))
                    {
                        throw new ArgumentException("Sage User Info UserLocale is mandatory");
                    }

                    if (_SageUserInfoDTO.UserExternalId == string.Empty) { _SageUserInfoDTO.UserExternalId = null; }
                    if (_SageUserInfoDTO.UserFirstName == string.Empty) { _SageUserInfoDTO.UserFirstName = null; }
                    if (_SageUserInfoDTO.UserInitials == string.Empty) { _SageUserInfoDTO.UserInitials = null; }
                }

                ///CHECK LICENSING INFO
                {
                    if (_licensingInfoDTO == null)
                    {
                        throw new ArgumentException("Licensing Info is mandatory");
                    }

                    // Application and AppVersion are both required whatever the provider is.
                    if (string.IsNullOrWhiteSpace(_licensingInfoDTO.Application))
                    {
                        throw new ArgumentException("Licensing Info Application is mandatory");
                    }
                    if (string.IsNullOrWhiteSpace(_licensingInfoDTO.AppVersion))
                    {
                        throw new ArgumentException("Licensing Info AppVersion is mandatory");
                    }
                    // The payload may be blank only when LicenceProvider equals that exact
                    // literal. Because this runs before the provider check, a null provider with
                    // an empty payload reports the payload message: null differs from the literal,
                    // so the condition is true.
                    if (string.IsNullOrWhiteSpace(_licensingInfoDTO.LicenceDataPayload) && _licensingInfoDTO.LicenceProvider != "integrate.my.provider")
                    {
                        throw new ArgumentException("Licensing Info LicenceDataPayload is mandatory");
                    }
                    if (string.IsNullOrWhiteSpace(_licensingInfoDTO.LicenceProvider))
                    {
                        throw new ArgumentException("Licensing Info LicenceProvider is mandatory");
                    }

                    // A null or empty list fails here, before the main-product count is tried.
                    if (_licensingInfoDTO.Licenses == null || _licensingInfoDTO.Licenses.Count < 1)
                    {
                        throw new ArgumentException("Licensing Info Licenses is mandatory");
                    }
                    //important check:
                    int count = 0;
                    // Exactly one licence may have IsMainProduct set. For example, [main, addon]
                    // gives a count of 1 and passes, while [main, main] gives 2 and [addon, addon]
                    // gives 0, and both of those throw.
                    foreach (var product in _licensingInfoDTO.Licenses)
                    {
                        if (product.IsMainProduct) //important check
                            count++;
                    }
                    if (count != 1)
                    {
                        throw new ArgumentException("Licensing Info Licenses need one and only one Main Product license");
                    }
                    //minimum details check:
                    foreach (var license in _licensingInfoDTO.Licenses)
                    {
                        // Every licence, main or not, needs a non-blank Product and
                        // ProductLicenseType.
                        if (string.IsNullOrWhiteSpace(license.Product))
                        {
                            throw new ArgumentException("Licensing Info Product in Licenses list is mandatory");
                        }
                        if (string.IsNullOrWhiteSpace(license.ProductLicenseType))
                        {
                            throw new ArgumentException("Licensing Info ProductLicenseType in Licenses list is mandatory");
                        }
                    }

                    //extra check for SFA services requirements:
                    if (_licensingInfoDTO.Licenses == null || _licensingInfoDTO.Licenses.Count < 2)
                    {
                        // By this point the list is non-null and has one main product, so this
                        // step enforces at least two entries. A list holding only the main product
                        // licence passes every earlier check and fails here.
                        throw new ArgumentException("Licensing Info Licenses require minimum two licenses for Contoso for Accountants (Product+SFA)");
                    }
                }

                //CHECK SUBSCRIPTION
                {
                    // ManagingAccountId, BackofficeId, BackofficeSource and SuscriptionId are all
                    // required below; Origin is the only optional field and is normalized.
                    if (_suscriptionInfoDTO == null)
                    {
                        throw new ArgumentException("Suscription Info is mandatory");
                    }

                    //important check:
                    if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.ManagingAccountId))
                    {
                        throw new ArgumentException("Suscription Info ManagingAccountId is mandatory");
                    }
                    if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.BackofficeId))
                    {
                        throw new ArgumentException("Suscription Info BackofficeId is mandatory");
                    }
                    if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.BackofficeSource))
                    {
                        throw new ArgumentException("Suscription Info BackofficeSource is mandatory");
                    }
                    if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.SuscriptionId))
                    {
                        throw new ArgumentException("Suscription Info SuscriptionId is mandatory");
                    }

                    if (_suscriptionInfoDTO.Origin == string.Empty) { _suscriptionInfoDTO.Origin = null; }
                }

                // Reached only when every section has passed; by then the account, company, user
                // and subscription DTOs have had their empty strings turned into null.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Done checking");
            }
            catch (Exception ex)
            {
                // Also catches the ArgumentExceptions thrown above, so each validation failure is
                // logged here before being rethrown unchanged.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during mandatory data check: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
        }

        /// <summary>
        /// This method gets an ERM customer.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="tenantId">ERM Tenant ID</param>
        /// <param name="customerId">Customer ID</param>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <param name="queryParams">Query parameters for filtering/formatting</param>
        /// <returns>Customer response</returns>
        public async Task<ERMCustomerResponse> GetERMCustomer(Guid tenantId, Guid customerId, 
            ClientSageIdInfoDTO clientSageIdInfoDTO, string queryParams = null)
        {
            // Fetches one ERM customer through the v2 API and returns the deserialized object. The
            // same sequence runs in every data method below: lock, token, headers, GET, status
            // check, deserialize. clientSageIdInfoDTO must be non-null because its email is read
            // before anything else.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Taken before the try so the finally releases only a semaphore this call holds.
                // Everything up to the deserialized body runs under it, including any token
                // refresh or login.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // Token storage has just been pointed at "<base>\<email>" with no dataset
                    // suffix, which replaces any suffix set by UpdateTokenStorageLocation.
                    // forceUserLogin is fixed to false here, unlike SageIdLogin where the caller
                    // chooses it, and the email is passed as the default address.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Clearing first removes the previous call's idempotency key and bearer token
                    // from the shared client. The new values set below apply to every request this
                    // client sends until the next call clears them again.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    // The Guids are written in their default hyphenated form; for example, tenant
                    // T and customer C give "<ERM base>/v2/tenant/T/customers/C", and a bad URL or
                    // send failure is caught by the catch below.
                    try
                    {
                        // Build the URL with query parameters
                        string fullUri = GetERMServiceBaseURL() + $"/v2/tenant/{tenantId}" + $"/customers/{customerId}";
                        // queryParams is appended verbatim after "?" without any encoding, so the
                        // caller must pass an already encoded string such as "a=1&b=2". Null,
                        // empty or whitespace adds nothing.
                        if (!string.IsNullOrWhiteSpace(queryParams))
                        {
                            fullUri += "?" + queryParams;
                        }
                        
                        // new Uri throws UriFormatException if the built string is malformed, and
                        // the catch below logs and rethrows it.
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        // The response is disposed once it has been read. The lock is still held
                        // until the body has been deserialized and returned.
                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // Any status below 300 counts as success, including 204 with no body;
                            // for an empty body JsonConvert returns null, and that null is passed
                            // on to the caller.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the actual response object - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<ERMCustomerResponse>(responseText);
                                return result;
                            }
                            else
                            {
                                // Gives the error helper first chance to throw a specific
                                // exception for a recognised error body. If it returns, a generic
                                // HttpRequestException carrying the status code is thrown.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The bare throw keeps the original stack trace, and the outer finally
                        // still releases the lock.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Runs on every exit, so a failed request never leaves other calls waiting on
                    // the semaphore.
                    _lock.Release();
                }
            }
        }

        /// <summary>
        /// This method gets ERM customer registration numbers.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="tenantId">ERM Tenant ID</param>
        /// <param name="customerId">Customer ID</param>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <param name="queryParams">Query parameters for filtering/formatting</param>
        /// <returns>Registration numbers response</returns>
        public async Task<List<ERMRegistrationNumberResponse>> GetERMCustomerRegistrationNumbers(Guid tenantId, Guid customerId, 
            ClientSageIdInfoDTO clientSageIdInfoDTO, string queryParams = null)
        {
            // Follows GetERMCustomer but uses the v1 API and returns a list, from "<ERM
            // base>/v1/tenant/{tenantId}/customers/{customerId}/registration-numbers". The
            // customer object and its registration numbers come from different API versions, so
            // changing one path does not change the other.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Waits behind every other data call in the process, including calls on other
                // instances, because the semaphore is static.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // The token is fetched for the email in clientSageIdInfoDTO, not for the user
                    // ID given to the constructor, so two calls with different DTOs can act as
                    // different users on the same instance.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Because a new Guid is generated on every call, two identical requests never
                    // share an idempotency key.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    try
                    {
                        // Build the URL with query parameters
                        string fullUri = GetERMServiceBaseURL() + $"/v1/tenant/{tenantId}" + $"/customers/{customerId}" + "/registration-numbers";
                        // Appended without encoding, exactly as in the other list methods.
                        if (!string.IsNullOrWhiteSpace(queryParams))
                        {
                            fullUri += "?" + queryParams;
                        }
                        
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // The body is expected to be a JSON array. If the server returns a
                            // single object instead, JsonConvert throws, and the catch logs and
                            // rethrows that exception.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the raw structured response - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<List<ERMRegistrationNumberResponse>>(responseText);
                                return result;
                            }
                            else
                            {
                                // Error bodies the helper does not recognise fall through to the
                                // generic HttpRequestException.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the exception before rethrowing it unchanged, whether it came from
                        // sending, the status check or deserialization.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Released on every path, so the next waiting call can proceed.
                    _lock.Release();
                }
            }
        }

        /// <summary>
        /// This method gets ERM customer addresses.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="tenantId">ERM Tenant ID</param>
        /// <param name="customerId">Customer ID</param>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <param name="queryParams">Query parameters for filtering/formatting</param>
        /// <returns>Addresses response</returns>
        public async Task<List<ERMAddressResponse>> GetERMCustomerAddresses(Guid tenantId, Guid customerId, 
            ClientSageIdInfoDTO clientSageIdInfoDTO, string queryParams = null)
        {
            // Same v1 sequence as the customer registration numbers, with "/addresses" as the last
            // path segment; returns the address list as deserialized.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Held from token retrieval through deserialization, so a slow response delays
                // every other data call in the process for up to the 30 second client timeout.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // May open an interactive login window through the helper while the lock is
                    // held, so other calls wait until the login finishes.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Header state is rebuilt from scratch on every call, so nothing from an
                    // earlier call carries over to this request.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    try
                    {
                        // Build the URL with query parameters
                        string fullUri = GetERMServiceBaseURL() + $"/v1/tenant/{tenantId}" + $"/customers/{customerId}" + "/addresses";
                        // A whitespace-only queryParams is treated as absent, so no bare "?" is
                        // ever added.
                        if (!string.IsNullOrWhiteSpace(queryParams))
                        {
                            fullUri += "?" + queryParams;
                        }
                        
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // The status code is cast to short before comparing with 300, and
                            // every 1xx or 2xx result takes the deserialize branch.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the raw structured response - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<List<ERMAddressResponse>>(responseText);
                                return result;
                            }
                            else
                            {
                                // Runs while the response is still open, so the helper can read
                                // the error body before the using block disposes it.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rethrown after logging, so callers get the same exception type that was
                        // raised inside.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Release on every exit keeps the one-at-a-time rule across all instances.
                    _lock.Release();
                }
            }
        }

        /// <summary>
        /// This method gets an ERM supplier.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="tenantId">ERM Tenant ID</param>
        /// <param name="supplierId">Supplier ID</param>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <param name="queryParams">Query parameters for filtering/formatting</param>
        /// <returns>Supplier response</returns>
        public async Task<ERMSupplierResponse> GetERMSupplier(Guid tenantId, Guid supplierId, 
            ClientSageIdInfoDTO clientSageIdInfoDTO, string queryParams = null)
        {
            // Supplier counterpart of GetERMCustomer: it uses the v2 API and returns a single
            // object from "<ERM base>/v2/tenant/{tenantId}/suppliers/{supplierId}".
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Acquired before the try so a cancelled wait never reaches the finally.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // Uses the same client ID, scope, audience and login base as every other data
                    // method, so tokens stored for one endpoint are reused for the others.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Clearing also removes the Authorization value, so the bearer token set below
                    // is always the one fetched for this call.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    try
                    {
                        // Build the URL with query parameters
                        string fullUri = GetERMServiceBaseURL() + $"/v2/tenant/{tenantId}" + $"/suppliers/{supplierId}";
                        // Appended verbatim; the caller is responsible for the correct query
                        // syntax for the supplier endpoint.
                        if (!string.IsNullOrWhiteSpace(queryParams))
                        {
                            fullUri += "?" + queryParams;
                        }
                        
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // Any status below 300 is treated as success; a 3xx that HttpClient
                            // did not follow lands in the error branch.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the raw structured response - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<ERMSupplierResponse>(responseText);
                                return result;
                            }
                            else
                            {
                                // A known error body becomes the helper's exception; otherwise the
                                // status code is reported in a generic HttpRequestException.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged and rethrown unchanged.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Always released, including when deserialization throws.
                    _lock.Release();
                }
            }
        }

        /// <summary>
        /// This method gets ERM supplier registration numbers.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="tenantId">ERM Tenant ID</param>
        /// <param name="supplierId">Supplier ID</param>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <param name="queryParams">Query parameters for filtering/formatting</param>
        /// <returns>Registration numbers response</returns>
        public async Task<List<ERMRegistrationNumberResponse>> GetERMSupplierRegistrationNumbers(Guid tenantId, Guid supplierId, 
            ClientSageIdInfoDTO clientSageIdInfoDTO, string queryParams = null)
        {
            // Same flow as the customer registration numbers, but under
            // "/suppliers/{supplierId}/registration-numbers" on the v1 API.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Serialized with every other login and data call in the process.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // Token storage was first pointed at the email in clientSageIdInfoDTO, which
                    // stays the current location after this call returns.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Headers on the shared client are replaced for this call only while the lock
                    // is held.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    try
                    {
                        // Build the URL with query parameters
                        string fullUri = GetERMServiceBaseURL() + $"/v1/tenant/{tenantId}" + $"/suppliers/{supplierId}" + "/registration-numbers";
                        // Null, empty or whitespace adds no query string.
                        if (!string.IsNullOrWhiteSpace(queryParams))
                        {
                            fullUri += "?" + queryParams;
                        }
                        
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // Success is any code under 300; a 204 with no body returns null
                            // instead of an empty list.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the raw structured response - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<List<ERMRegistrationNumberResponse>>(responseText);
                                return result;
                            }
                            else
                            {
                                // The helper may throw its own exception for recognised error
                                // payloads before the generic one is built.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged and rethrown unchanged.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Always released when the method exits.
                    _lock.Release();
                }
            }
        }

        /// <summary>
        /// This method gets ERM supplier addresses.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="tenantId">ERM Tenant ID</param>
        /// <param name="supplierId">Supplier ID</param>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <param name="queryParams">Query parameters for filtering/formatting</param>
        /// <returns>Addresses response</returns>
        public async Task<List<ERMAddressResponse>> GetERMSupplierAddresses(Guid tenantId, Guid supplierId, 
            ClientSageIdInfoDTO clientSageIdInfoDTO, string queryParams = null)
        {
            // Same flow as the customer address call, under "/suppliers/{supplierId}/addresses" on
            // the v1 API; returns the deserialized address list.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Taken before the try, so a failed wait never triggers a release.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // As in every data method, forceUserLogin is false and the email doubles as
                    // the default login address.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Each request carries exactly one idempotency key and one bearer token,
                    // because the earlier values are cleared first.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    try
                    {
                        // Build the URL with query parameters
                        string fullUri = GetERMServiceBaseURL() + $"/v1/tenant/{tenantId}" + $"/suppliers/{supplierId}" + "/addresses";
                        // The query string is used verbatim, with no encoding.
                        if (!string.IsNullOrWhiteSpace(queryParams))
                        {
                            fullUri += "?" + queryParams;
                        }
                        
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // Responses below 300 are deserialized; everything else goes to the
                            // error branch.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the raw structured response - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<List<ERMAddressResponse>>(responseText);
                                return result;
                            }
                            else
                            {
                                // Known error bodies are turned into their specific exception
                                // first.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged and rethrown unchanged.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Always released.
                    _lock.Release();
                }
            }
        }
        
        /// <summary>
        /// This method gets the navigation menu for a user.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <param name="queryParams">Query parameters for filtering/formatting</param>
        /// <returns>Navigation menu response</returns>
        public async Task<NavigationResponse> GetNavigationMenu(ClientSageIdInfoDTO clientSageIdInfoDTO, string queryParams = null)
        {
            // Calls the organisation service with no tenant or user in the path, so the user is
            // identified only by the bearer token. The menu returned therefore depends on whose
            // email in clientSageIdInfoDTO was used to get that token.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Same process-wide serialization as the other data methods.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // Token storage now points at the email-based file for this user.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Default headers are rebuilt for this request.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    try
                    {
                        // Build the URL with query parameters
                        string fullUri = GetOrganisationServiceBaseURL() + "/v1/users/login/navigation";
                        // Optional query string, appended verbatim.
                        if (!string.IsNullOrWhiteSpace(queryParams))
                        {
                            fullUri += "?" + queryParams;
                        }
                        
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // Success covers every code below 300; an empty body gives null.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the raw structured response - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<NavigationResponse>(responseText);
                                return result;
                            }
                            else
                            {
                                // Known error payloads are raised through the helper first.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged and rethrown unchanged.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Always released.
                    _lock.Release();
                }
            }
        }
        
        /// <summary>
        /// This method gets user's businesses.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <param name="queryParams">Query parameters for filtering/formatting</param>
        /// <returns>Businesses response</returns>
        public async Task<List<UserBusinessResponse>> GetUserBusinesses(Guid userId, 
            ClientSageIdInfoDTO clientSageIdInfoDTO, string queryParams = null)
        {
            // Lists the businesses of the user whose Guid is placed in the path, "<organisation
            // base>/v1/users/{userId}/businesses". The token still belongs to the email in
            // clientSageIdInfoDTO, so userId and that email can refer to different users.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Acquired before the try, as in the other data methods.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // Gets the token that authorizes the request for the given userId.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Cleared, then set with a fresh key and the new token.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    try
                    {
                        // Build the URL with query parameters
                        string fullUri = GetOrganisationServiceBaseURL() + $"/v1/users/{userId}/businesses";
                        // Query parameters are appended verbatim.
                        if (!string.IsNullOrWhiteSpace(queryParams))
                        {
                            fullUri += "?" + queryParams;
                        }
                        
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // A 2xx or 1xx status leads to deserialization as a JSON array.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the raw structured response - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<List<UserBusinessResponse>>(responseText);
                                return result;
                            }
                            else
                            {
                                // Otherwise the helper may throw first, and then the generic
                                // HttpRequestException is thrown.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged and rethrown unchanged.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Always released.
                    _lock.Release();
                }
            }
        }

        /// <summary>
        /// This method gets ledger accounts.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <param name="queryParams">Query parameters for filtering/formatting</param>
        /// <returns>Ledger accounts response</returns>
        public async Task<List<LedgerAccountResponse>> GetLedgerAccounts(Guid tenantId, 
            ClientSageIdInfoDTO clientSageIdInfoDTO, string queryParams = null)
        {
            // Reads the tenant's ledger accounts from "<ledger
            // base>/v1/tenant/{tenantId}/ledger-accounts", returning the JSON array as a list.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Serialized with every other data call in the process.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // The same token parameters as the ERM and organisation calls, so one login
                    // serves all three services.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Shared headers are reset for this request.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    try
                    {
                        // Build the URL with query parameters
                        string fullUri = GetLedgerServiceBaseURL() + $"/v1/tenant/{tenantId}" + "/ledger-accounts";
                        // Filtering and paging, if any, come entirely from the caller's verbatim
                        // query string.
                        if (!string.IsNullOrWhiteSpace(queryParams))
                        {
                            fullUri += "?" + queryParams;
                        }
                        
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // Codes below 300 are deserialized; an empty body returns null.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the raw structured response - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<List<LedgerAccountResponse>>(responseText);
                                return result;
                            }
                            else
                            {
                                // Known error payloads are thrown by the helper first.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged and rethrown unchanged.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Always released.
                    _lock.Release();
                }
            }
        }

        /// <summary>
        /// This method gets financial years.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <param name="queryParams">Query parameters for filtering/formatting</param>
        /// <returns>Financial years response</returns>
        public async Task<List<FinancialYearSummaryResponse>> GetFinancialYears(Guid tenantId, 
            ClientSageIdInfoDTO clientSageIdInfoDTO, string queryParams = null)
        {
            // Lists the tenant's financial years from "<ledger
            // base>/v1/tenant/{tenantId}/financial-years" as summary objects; GetFinancialYear
            // returns the detail form of one year.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Same process-wide lock as the other data methods.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // Token for the email in clientSageIdInfoDTO.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Headers are rebuilt before the request is sent.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    try
                    {
                        // Build the URL with query parameters
                        string fullUri = GetLedgerServiceBaseURL() + $"/v1/tenant/{tenantId}" + "/financial-years";
                        // Verbatim query string, if given.
                        if (!string.IsNullOrWhiteSpace(queryParams))
                        {
                            fullUri += "?" + queryParams;
                        }
                        
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // Success below 300; the body is deserialized as an array of
                            // summaries.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the raw structured response - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<List<FinancialYearSummaryResponse>>(responseText);
                                return result;
                            }
                            else
                            {
                                // The helper throws first for recognised error bodies.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged and rethrown unchanged.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Always released.
                    _lock.Release();
                }
            }
        }

        /// <summary>
        /// This method gets a specific financial year.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="financialYearId">Financial year ID</param>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <returns>Financial year response</returns>
        public async Task<FinancialYearDetailResponse> GetFinancialYear(Guid tenantId, Guid financialYearId, 
            ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            // Fetches one financial year by its Guid. It is the only data method without a
            // queryParams parameter, so its URL is always exactly "<ledger
            // base>/v1/tenant/{tenantId}/financial-years/{financialYearId}".
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Serialized with every other data call.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // Token for the email in clientSageIdInfoDTO.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Headers are reset and repopulated for this call.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    try
                    {
                        // Build the URL
                        string fullUri = GetLedgerServiceBaseURL() + $"/v1/tenant/{tenantId}" + $"/financial-years/{financialYearId}";
                        
                        // Nothing is appended after the path, so a malformed URL can only come
                        // from the base address.
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        // The request is logged together with the shared client's current default
                        // headers.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // Codes below 300 are deserialized into a single detail object.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the raw structured response - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<FinancialYearDetailResponse>(responseText);
                                return result;
                            }
                            else
                            {
                                // Known error payloads are raised through the helper first.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged and rethrown unchanged.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Always released.
                    _lock.Release();
                }
            }
        }

        /// <summary>
        /// This method gets ledger entry items.
        /// 
        /// NOTE: PLEASE KEEP THIS WITH EXACTLY THE SAME NAME IN ALL INTEGRATIONS FOR CONSISTENCY
        /// </summary>
        /// <param name="tenantId">Tenant ID</param>
        /// <param name="clientSageIdInfoDTO">Client Sage ID Info</param>
        /// <param name="queryParams">Query parameters for filtering/formatting</param>
        /// <returns>Ledger entry items response</returns>
        public async Task<List<LedgerEntryItemResponse>> GetLedgerEntryItems(Guid tenantId, 
            ClientSageIdInfoDTO clientSageIdInfoDTO, string queryParams = null)
        {
            // Reads ledger entry items for the tenant from "<ledger
            // base>/v1/tenant/{tenantId}/ledger-entries/items", returning the JSON array as a
            // list.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            {
                // Same process-wide lock.
                await _lock.WaitAsync();
                try
                {
                    //first run the mandatory checks:
                    PrepareTokenStorage(clientSageIdInfoDTO.UserSageIdEmail, null);

                    // Token for the email in clientSageIdInfoDTO.
                    string _authToken = await SageIdServiceHelper.GetAccessToken(clientSageIdInfoDTO.UserSageIdAppClientID,
                        GetSageIDClientScope(),
                        GetSageIDClientAudience(),
                        SageIdServiceHelper.GetSageIDBaseURL(_sfaEnvironment, clientSageIdInfoDTO), _tokenStorage,
                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                        false, clientSageIdInfoDTO.UserSageIdEmail,
                        string.Empty, SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO), false, "",
                        _webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating API endpoint client");

                    //create endpoint client:
                    var endpointClient = _httpClient;

                    // Headers are reset for this call.
                    endpointClient.DefaultRequestHeaders.Clear();
                    
                    // Optional header for idempotency (recommended by the API documentation)
                    endpointClient.DefaultRequestHeaders.Add("X-Idempotency-Key", Guid.NewGuid().ToString());
                    
                    // Mandatory header authentication:
                    endpointClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _authToken);

                    try
                    {
                        // Build the URL with query parameters
                        string fullUri = GetLedgerServiceBaseURL() + $"/v1/tenant/{tenantId}" + "/ledger-entries/items";
                        // Any date range or other filter must be supplied in the verbatim query
                        // string.
                        if (!string.IsNullOrWhiteSpace(queryParams))
                        {
                            fullUri += "?" + queryParams;
                        }
                        
                        var request = new System.Net.Http.HttpRequestMessage()
                        {
                            Method = System.Net.Http.HttpMethod.Get,
                            RequestUri = new Uri(fullUri)
                        };

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Sending request. " + LoggerHelper.ProcessWebRequest(request, endpointClient.DefaultRequestHeaders));

                        using (var response = await endpointClient.SendAsync(request))
                        {
                            // Success below 300; an empty body returns null.
                            if ((short)response.StatusCode < 300)
                            {
                                string responseText = await response.Content.ReadAsStringAsync();
                                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received: " + LoggerHelper.ProcessWebResponse(response));
                                
                                // Return the raw structured response - preserve all properties for mapping
                                var result = JsonConvert.DeserializeObject<List<LedgerEntryItemResponse>>(responseText);
                                return result;
                            }
                            else
                            {
                                // Recognised error bodies are thrown by the helper first.
                                await SxpErrorResponseHelper.ThrowIfKnownSxpError(response);
                                throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged and rethrown unchanged.
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception: " + LoggerHelper.ProcessExceptionForLog(ex));
                        throw;
                    }
                }
                finally
                {
                    // Always released.
                    _lock.Release();
                }
            }
        }

        /// <summary>
        /// This method commands the SFA Logic (SXS logic) to authorize the relevant SFA info (and authenticate with the relevant
        /// services accordingly)
        /// </summary>
        /// <param name="_clientSageIdInfoDTO"></param>
        /// <param name="_sageUserInfoDTO"></param>
        /// <param name="_suscriptionInfoDTO"></param>
        /// <param name="_licensingInfoDTO"></param>
        /// <param name="_companyInfoDTO"></param>
        /// <param name="_accountInfoDTO"></param>
        /// <param name="_userManagementInfoDTO"></param>
        /// <param name="feedbackCallback"></param>
        /// <param name="allowClientSageIDAuthenticationAtStart"></param>
        /// <param name="forceSageIDAuthorisationAtEnd"></param>
        /// <param name="showSageIDTokenExpirationWarning"></param>
        public async Task<SageSXSLogic.SageConnectedBridgeOnboardingResultInfo> SFAAuthorize(ClientSageIdInfoDTO clientSageIdInfoDTO,
            SageUserInfoDTO sageUserInfoDTO,
            SuscriptionInfoDTO suscriptionInfoDTO,
            LicensingInfoDTO licensingInfoDTO,
            CompanyInfoDTO companyInfoDTO,
            AccountInfoDTO accountInfoDTO, UserManagementInfoDTO userManagementInfoDTO,
            Action<string> feedbackCallback,
            bool allowClientSageIDAuthenticationAtStart = false,
            bool forceSageIDAuthorisationAtEnd = true,
            bool showSageIDTokenExpirationWarning = false)
        {
            // Requires the constructor's user ID, then builds a new SageSXSLogic with this
            // object's environment, paths and flags and awaits its onboarding authorization,
            // returning that result directly. It does not take _lock, so it can run alongside data
            // calls.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            // Checked before SageSXSLogic is created, so a missing user ID fails without building
            // that object.
            if (String.IsNullOrEmpty(_userID))
            {
                throw new ArgumentException("User ID parameter on Biz Rule creation is mandatory to perform ContosoID/SXS related operations");
            }

            // A new instance is built on every call from the same settings this object was given,
            // so both share the environment, token base folder, WebView2 path and status-check
            // choice.
            SageSXSLogic sxsLogic = new SageSXSLogic(_sfaEnvironment, _userID, _textPersonalization, _tokenStorageLocationPath, _webView2EnvironmentLocationPath, _ignoreStatusCheck, _keepSessionOpenedWebView2);

            try
            {
                // The DTOs are passed through unchanged, with null in the two slots this class has
                // no value for; running CheckMandatoryDataForSFAAuthorize first is up to the
                // caller, since this method does not call it.
                return await sxsLogic.SageConnectedBridgeAuthorization(clientSageIdInfoDTO, null, sageUserInfoDTO, suscriptionInfoDTO,
                licensingInfoDTO,
                            companyInfoDTO, null, accountInfoDTO, userManagementInfoDTO, 
                            feedbackCallback, allowClientSageIDAuthenticationAtStart, showSageIDTokenExpirationWarning);
            }
            catch (Exception ex)
            {
                // Logged and rethrown unchanged, so the caller sees the exception raised by
                // SageSXSLogic.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during SFA authorization: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
        }

    }
}
