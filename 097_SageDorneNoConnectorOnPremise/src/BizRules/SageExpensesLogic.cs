/*
 * Wraps the Findity-hosted Sage Expenses web APIs for one user and environment: it obtains and
 * refreshes OAuth tokens and reads or writes partner, organization and chart-of-accounts data. The
 * constructor first checks that the network is reachable and, unless told to skip it, that the
 * service status endpoint answers. If either check fails it throws IOException; otherwise it
 * stores the settings and creates one shared HttpClient that every request method uses. Each
 * environment-dependent URL comes from a switch that gives Production the live host and every
 * other environment the stage host. Request methods clear _LastErrorMessage, send one request, and
 * return the raw response text, or return null with _LastErrorMessage set if anything throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using WelreVo;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    [ExcludeFromCodeCoverage]
    public partial class SageExpensesLogic : IDisposable
    {
        /// <summary>
        /// Supplied by the caller and stored as is; nothing in this class reads it.
        /// </summary>
        private DorneNoConnectorTextPersonalizationBaseSXS _textPersonalization;
        /// <summary>
        /// Set up elsewhere in the partial class, not in the methods here.
        /// </summary>
        private TokenStorageHelper _tokenStorage;
        /// <summary>
        /// Empty string when the caller does not pass a path, because that is the constructor's
        /// default.
        /// </summary>
        private string _tokenStorageLocationPath;
        // Location of the WebView2 environment
        private string _webView2EnvironmentLocationPath;

        // Indicates whether the session created in the WebView2 control should be kept open or reset when the Authorization window is closed
        private bool _keepSessionOpenedWebView2;

        // The userID associated with the token
        private string _userID;
        // Indicates if status check must be ignored
        private bool _ignoreStatusCheck;

        /// <summary>
        /// Holds the message from the most recent request method only. Each of those methods resets
        /// it to empty on entry and sets it again in its catch block, so callers should read it
        /// right after getting a null result.
        /// </summary>
        public string _LastErrorMessage { get; private set; } = string.Empty;

        // The maximum number of attempts to retry a network operation
        private const int MAX_RETRY_ATTEMPTS = 30;

        // The initial delay in milliseconds before the first retry attempt
        private const int INITIAL_DELAY_MS = 500;

        // The maximum delay in milliseconds between retry attempts
        private const int MAX_DELAY_MS = 4000;

        /// <summary>
        /// Chooses which host every URL getter returns. Only Production maps to the live hosts;
        /// every other value falls to the stage hosts.
        /// </summary>
        private SageSXSLogic.SageSXSEnvironment _sageExpensesEnvironment;
        /// <summary>
        /// Built once in the constructor with a 30 second timeout and the default handler. It is
        /// set to null by Dispose, so any request made after Dispose fails inside its try block and
        /// returns null.
        /// </summary>
        private HttpClient _httpClient;
        /// <summary>
        /// Assigned only by CreateSecureHttpClient, so it stays null, and Dispose skips it, until
        /// that method has run.
        /// </summary>
        private HttpClientHandler _httpClientHandler;

        /// <summary>
        /// Space-separated OAuth scope list; offline_access is the scope that asks for a refresh
        /// token.
        /// </summary>
        private string GetSageIDClientScope()
            => "openid email profile offline_access user:full";

        private string GetSageIDClientAudience()
        {
            // The two audience strings differ only in the case of the last word, so any code that
            // compares them must do so case-sensitively to tell Production from the other
            // environments.
            switch (_sageExpensesEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return "SBCDS/Global";
                default:
                    return "SBCDS/global";
            }
        }

        #region Private methods for retrieving data
        /// <summary>
        /// Status check URL; it is identical to the Sage API base returned by
        /// GetSageExpensesBaseEndpoint.
        /// </summary>
        private static string GetSageExpensesStatusCheckURL(SageSXSLogic.SageSXSEnvironment _env)
        {
            switch (_env)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return @"https://sage.findity.com/api/";
                default:
                    return @"https://stage-sage.findity.com/api/";
            }
        }

        /// <summary>
        /// OAuth token endpoint, used both by the client-credentials login and by the refresh-token
        /// grant.
        /// </summary>
        private static string GetFindityLoginEndpoint(SageSXSLogic.SageSXSEnvironment _env)
        {
            switch (_env)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return @"https://api.findity.com/api/oauth/token";
                default:
                    return @"https://stage-api.findity.com/api/oauth/token";
            }
        }

        /// <summary>
        /// Findity API root on the api host, which is separate from the token endpoint and from the
        /// expense host.
        /// </summary>
        private static string GetFindityApiEndpoint(SageSXSLogic.SageSXSEnvironment _env)
        {
            switch (_env)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return @"https://api.findity.com/api/";
                default:
                    return @"https://stage-api.findity.com/api/";
            }
        }

        /// <summary>
        /// Base for the admin/partners and admin/organizations calls. The calls append the relative
        /// path directly, so this base must keep its trailing slash.
        /// </summary>
        private static string GetExpensesBaseEndpoint(SageSXSLogic.SageSXSEnvironment _env)
        {
            switch (_env)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return @"https://expense.findity.com/api/";
                default:
                    return @"https://stage-expense.findity.com/api/";
            }
        }

        /// <summary>
        /// Base for the chart-of-accounts call; the trailing slash is needed for the same reason.
        /// </summary>
        private static string GetSageExpensesBaseEndpoint(SageSXSLogic.SageSXSEnvironment _env)
        {
            switch (_env)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return @"https://sage.findity.com/api/";
                default:
                    return @"https://stage-sage.findity.com/api/";
            }
        }

        /// <summary>
        /// Login page of the web app for the current environment, read from the instance field
        /// rather than taken as a parameter.
        /// </summary>
        public string GetSageExpensesWebAppBaseURL()
        {
            switch (_sageExpensesEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return @"https://sage.findity.com/login/";
                default:
                    return @"https://stage-sage.findity.com/login/";
            }
        }

        /// <summary>
        /// Static so it can be called without an instance; the instance wrapper below passes in the
        /// stored environment.
        /// </summary>
        private static string GetConnectedBridgeBaseURLStatic(SageSXSLogic.SageSXSEnvironment _env)
        {
            switch (_env)
            {
                case SageSXSLogic.SageSXSEnvironment.Production:
                    return @"https://api.bridge.example/bridge/v4";
                default:
                    return @"https://api.sandbox.bridge.example/bridge/v4";
            }
        }

        private string GetConnectedBridgeBaseURL()
            => GetConnectedBridgeBaseURLStatic(_sageExpensesEnvironment);
        #endregion

        /// <summary>
        /// Throws IOException when offline and returns normally otherwise. The constructor calls it
        /// first, so no instance is ever created without a working connection.
        /// </summary>
        public static void CheckInternetConnection()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            // Catches the case where no network adapter is up before any request is made, which
            // avoids waiting out the timeout.
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No network available");
                throw new IOException("No internet connection");
            }

            // Any response that GetResponse returns without throwing counts as connected; the
            // response body is never read.
            string TestConnectionURL = "http://www.gstatic.com/generate_204";
            // HttpWebRequest.Timeout is in milliseconds, so the probe waits at most 4000 ms, or 4
            // seconds.
            int TestConnectionTimeout = MAX_DELAY_MS;

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(TestConnectionURL);
                request.KeepAlive = false;
                request.Timeout = TestConnectionTimeout;
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Pinging Google");
                // The using block disposes the response straight away so the connection is
                // released.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return;
                }
            }
            catch (Exception webError)
            {
                // Timeouts, DNS failures and HTTP error statuses all land here and all become the
                // same generic IOException, so callers cannot tell them apart.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No connection to Google");
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), LoggerHelper.ProcessExceptionForLog(webError));
                throw new IOException($"No internet connection");
            }
        }

        /// <summary>
        /// Static, so it can be run before construction and again before each login. It takes the
        /// environment as a parameter and succeeds if the Sage status URL answers at all.
        /// </summary>
        public static void CheckSageExpensesService(SageSXSLogic.SageSXSEnvironment _env)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            // Timeout is 4000 ms, the same as the internet probe.
            string TestConnectionURL = GetSageExpensesStatusCheckURL(_env);
            int TestConnectionTimeout = MAX_DELAY_MS;

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(TestConnectionURL);
                request.KeepAlive = false;
                request.Timeout = TestConnectionTimeout;
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Pinging {TestConnectionURL}");
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return;
                }
            }
            catch (Exception webError)
            {
                // An unauthenticated probe of the API root may get 401 back. That still proves the
                // service is up and answering, so it counts as success. Any other error status,
                // for example 500 or 404, falls through and throws.
                if ((webError is WebException) && ((webError as WebException).Response != null) && (((webError as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized))
                {
                    return;
                }
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No connection to Server");
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), LoggerHelper.ProcessExceptionForLog(webError));
                // The IOException carries only a fixed message; the cause is written only to the
                // debug log.
                throw new IOException($"No connection to the Sage Connected Bridge");
            }
        }

        /// <summary>
        /// Either check can throw IOException out of the constructor. Setting
        /// ignoreServiceStatusCheck to true skips only the service check; the internet check always
        /// runs.
        /// </summary>
        public SageExpensesLogic(SageSXSLogic.SageSXSEnvironment sageConnectEnvironment, string userID, DorneNoConnectorTextPersonalizationBaseSXS textPersonalization, string tokenStorageLocationPath = "", string webView2EnvironmentLocationPath = "", bool ignoreServiceStatusCheck = false, bool keepSessionOpenedWebView2 = true)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Creating new SageExpensesLogic BizRule instance for environment {sageConnectEnvironment.ToString()}");

            // Runs before any field is assigned, so a failure here leaves no partly built object
            // behind.
            CheckInternetConnection();
            if (!ignoreServiceStatusCheck)
            {
                CheckSageExpensesService(sageConnectEnvironment);
            }
            _textPersonalization = textPersonalization;
            _tokenStorageLocationPath = tokenStorageLocationPath;
            _webView2EnvironmentLocationPath = webView2EnvironmentLocationPath;
            _keepSessionOpenedWebView2 = keepSessionOpenedWebView2;

            _userID = userID;
            // Runs after the user ID and the storage and WebView2 paths have been stored, but
            // before _sageExpensesEnvironment is set.
            PrepareTokenStorage(userID);

            _sageExpensesEnvironment = sageConnectEnvironment;
            // Starts empty so the first caller does not see a stale message.
            _LastErrorMessage = string.Empty;
            
            // Uses the default handler, so this client does not apply the public key pinning set
            // up in CreateSecureHttpClient.
            _httpClient = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(30)
            };
            // _ignoreStatusCheck is stored so PerformFindityLogin and RefreshFindityLogin also
            // skip CheckSageExpensesService when it is true.
            _ignoreStatusCheck = ignoreServiceStatusCheck;
        }

        /// <summary>
        /// Each field is checked for null and then cleared, so calling Dispose more than once does
        /// nothing after the first call.
        /// </summary>
        public void Dispose()
        {
            if (_httpClient != null)
            {
                _httpClient.Dispose();
                _httpClient = null;
            }
            
            // This handler exists only if CreateSecureHttpClient has been called.
            if (_httpClientHandler != null)
            {
                _httpClientHandler.Dispose();
                _httpClientHandler = null;
            }
        }

        /// <summary>
        /// Creates a secure HttpClient with public key pinning enabled
        /// </summary>
        /// <returns>A configured HttpClient with certificate validation</returns>
        private HttpClient CreateSecureHttpClient()
        {
            // Each call replaces _httpClientHandler, so Dispose only reaches the handler from the
            // latest call. The returned client is owned by the caller, and disposing it also
            // disposes its handler, because HttpClient(handler) disposes the handler by default.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating secure HttpClient with public key pinning");

            // Determine if we should use production or sandbox pins
            bool isProduction = _sageExpensesEnvironment == SageSXSLogic.SageSXSEnvironment.Production;

            // The lambda captures isProduction when the client is created, so the set of pins used
            // by this client does not change even if the environment field changes later.
            _httpClientHandler = new HttpClientHandler
            {
                ServerCertificateCustomValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
                {
                    // Whatever the helper returns decides whether the TLS handshake may go on;
                    // returning false makes the request fail with an HttpRequestException.
                    return CertificatePinningHelper.ValidatePublicKeyPin(sender, certificate, chain, sslPolicyErrors, isProduction);
                }
            };

            var httpClient = new HttpClient(_httpClientHandler)
            {
                Timeout = TimeSpan.FromSeconds(30)
            };

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"HttpClient created with public key pinning for {(isProduction ? "Production" : "Sandbox")} environment");
            
            return httpClient;
        }

        /// <summary>
        /// Runs the OAuth client-credentials grant and returns the whole JSON response body inside
        /// a SecureString, leaving the caller to parse out the tokens. Returns null on any failure,
        /// including a failed status check, which throws IOException inside the try block.
        /// </summary>
        public async Task<SecureString> PerformFindityLogin(SecureString clientID, SecureString clientSecret)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                // Skipped when the instance was built with ignoreServiceStatusCheck set to true.
                if (!_ignoreStatusCheck)
                {
                    CheckSageExpensesService(_sageExpensesEnvironment);
                }

                // Copied into a local variable. After Dispose the local is null, and reading
                // DefaultRequestHeaders below throws NullReferenceException, which the catch turns
                // into a null result.
                var httpClient = _httpClient;

                // The ID and secret are converted to plain strings here and sent as
                // form-urlencoded fields in the body, not as a Basic auth header.
                var request = new HttpRequestMessage() 
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(GetFindityLoginEndpoint(_sageExpensesEnvironment)),
                    Headers =
                    {
                        { "accept", "application/json"}
                    },
                    Content = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        {"client_id" , SecureStringHelper.ConvertFromSecureString(clientID)},
                        {"client_secret" , SecureStringHelper.ConvertFromSecureString(clientSecret)},
                        {"grant_type", "client_credentials" },
                    })
                };

                // The request is logged before it is sent; what ProcessWebRequest keeps or hides
                // from the form body is decided in that helper.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                using (var response = await httpClient.SendAsync(request))
                {
                    // A non-success status is turned into an exception so that it goes through the
                    // same catch, logging and null return as network errors.
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    var json = await response.Content.ReadAsStringAsync();

                    // The body is not logged because it holds the access and refresh tokens.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Response received. Redacted");

                    // The raw JSON is wrapped as is; nothing checks here that it contains a token.
                    return SecureStringHelper.ConvertToSecureString(json);
                }
            }
            catch (Exception ex)
            {
                // The prefix is the same as in RefreshFindityLogin, so the message alone does not
                // say which of the two grants failed.
                _LastErrorMessage = "Error getting Findity credentials. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Same flow as PerformFindityLogin but with the refresh_token grant. Only the grant type
        /// and the token are sent, with no client ID or secret. The result is the raw JSON body in
        /// a SecureString, or null.
        /// </summary>
        public async Task<SecureString> RefreshFindityLogin(SecureString refreshToken)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                // Reset before the status check so that a failed check leaves only its own
                // message.
                _LastErrorMessage = string.Empty;

                if (!_ignoreStatusCheck)
                {
                    CheckSageExpensesService(_sageExpensesEnvironment);
                }

                // Same shared client and the same behaviour after Dispose as in
                // PerformFindityLogin.
                var httpClient = _httpClient;

                // The refresh token is converted to a plain string only for the form body.
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(GetFindityLoginEndpoint(_sageExpensesEnvironment)),
                    Headers =
                    {
                        { "accept", "application/json"}
                    },
                    Content = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        {"grant_type", "refresh_token" },
                        {"refresh_token" , SecureStringHelper.ConvertFromSecureString(refreshToken)},
                    })
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                using (var response = await httpClient.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // An expired or revoked refresh token arrives here as a non-success status
                        // and ends as a null return.
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    var json = await response.Content.ReadAsStringAsync();

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Response received: Redacted");

                    // Returning the response wrapped in SecureString keeps the new token pair out
                    // of ordinary strings for the caller.
                    return SecureStringHelper.ConvertToSecureString(json);
                }
            }
            catch (Exception ex)
            {
                _LastErrorMessage = "Error getting Findity credentials. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Sends a GET to admin/partners on the expense host and returns the raw JSON text, or null
        /// on any error. No status check runs before the request.
        /// </summary>
        public async Task<string> GetListPartners(SecureString bearerToken)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                // Cleared on entry, so a success leaves it empty even if an earlier call failed.
                _LastErrorMessage = string.Empty;

                var httpClient = _httpClient;

                var EndPointDetail = GetExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/partners";

                // The bearer token goes in the authorization header. X-Findity-ApiVersion is set
                // to 3 on each expense-host admin request.
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(EndPointDetail),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken)},
                        { "X-Findity-ApiVersion", "3"}
                    }
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                // The response is disposed after the body has been read as a string.
                using (var response = await httpClient.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    var json = await response.Content.ReadAsStringAsync();

                    // Unlike the login methods, this response is passed to the logging helper.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Response received: {LoggerHelper.ProcessWebResponse(response)}");

                    return json;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a null bearerToken that makes the conversion throw,
                // ends here with this prefix.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage);
                return null;
            }
        }
        
        /// <summary>
        /// Same flow as GetListPartners but for admin/organizations; it returns the raw JSON text
        /// or null.
        /// </summary>
        public async Task<string> GetListOrganizations(SecureString bearerToken)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                var httpClient = _httpClient;

                var EndPointDetail = GetExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";

                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(EndPointDetail),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken)},
                        { "X-Findity-ApiVersion", "3"}
                    }
                };

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                using (var response = await httpClient.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    var json = await response.Content.ReadAsStringAsync();

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Response received: {LoggerHelper.ProcessWebResponse(response)}");

                    return json;
                }
            }
            catch (Exception ex)
            {
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// POSTs the serialized organization. With no Id it creates an organization; with an Id it
        /// edits the one at that path. Returns the raw response text or null.
        /// </summary>
        public async Task<string> CreateOrEditOrganization(SecureString bearerToken, FindityOrganization organization)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                var httpClient = _httpClient;

                // A null organization throws NullReferenceException on the Id check below, which
                // the catch turns into a null return.
                var EndPointDetail = GetExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";
                // An empty or whitespace Id means a new organization, so the POST goes to the
                // collection URL.
                if (!string.IsNullOrWhiteSpace(organization.Id))
                {
                    EndPointDetail += "/" + organization.Id;
                }

                // Both create and edit use POST; only the URL tells them apart.
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(EndPointDetail),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken)},
                        { "X-Findity-ApiVersion", "3"}
                    },
                    Content = new StringContent(JsonConvert.SerializeObject(organization), Encoding.UTF8, "application/json")
                };

                // The JSON body uses Json.NET's default settings, so property names and null
                // members are written as that library emits them by default.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                using (var response = await httpClient.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    // The body is returned unparsed, so the caller must read any new Id from the
                    // JSON.
                    var json = await response.Content.ReadAsStringAsync();

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Response received: {LoggerHelper.ProcessWebResponse(response)}");

                    return json;
                }
            }
            catch (Exception ex)
            {
                // The prefix is the generic retrieval message even though this call writes data.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage);
                return null;
            }
        }

        // Returns the chart of account information for Sage Company
        public async Task<string> GetChartOfAccounts(SecureString bearerToken, string companyID)
        {
            // Calls the Sage host, not the expense host, and sends no X-Findity-ApiVersion header.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                _LastErrorMessage = string.Empty;

                var httpClient = _httpClient;

                // Starts from the Sage base and appends the company path below.
                var EndPointDetail = GetSageExpensesBaseEndpoint(_sageExpensesEnvironment) + "admin/organizations";
                // The company ID is required, so an empty or whitespace ID returns null before any
                // request is sent.
                if (!string.IsNullOrWhiteSpace(companyID))
                {
                    EndPointDetail += "/" + companyID + "/expenseservice";
                }
                else
                {
                    // This early return skips the catch, so this message is the only one logged
                    // for this case.
                    _LastErrorMessage = "Error: companyID is null or empty";
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage);
                    // The null result matches the failure signal of the other methods, so callers
                    // need to check for only one kind of failure.
                    return null;
                }

                // A GET with only the bearer token header; no body is sent.
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(EndPointDetail),
                    Headers =
                    {
                        { "authorization", "Bearer " + SecureStringHelper.ConvertFromSecureString(bearerToken)},
                    }
                };

                // Logged the same way as the other admin calls before sending.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Sending request. {LoggerHelper.ProcessWebRequest(request, httpClient.DefaultRequestHeaders)}");

                using (var response = await httpClient.SendAsync(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new HttpRequestException($"Unexpected status code of {response.StatusCode}. Message received: " + LoggerHelper.ProcessWebResponse(response));
                    }
                    var json = await response.Content.ReadAsStringAsync();

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Response received: {LoggerHelper.ProcessWebResponse(response)}");

                    // Returns the raw JSON text as received, without checking its shape.
                    return json;
                }
            }
            catch (Exception ex)
            {
                // Network errors, timeouts and non-success statuses all end here and give null.
                _LastErrorMessage = "Error during retrieval. Details: " + LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), _LastErrorMessage);
                return null;
            }
        }
    }
}
