/*
 * Wraps Sage ID login, DorneNo onboarding and data-sync calls for one user against the DorneNo
 * environment chosen at construction. The constructor first probes network reachability and,
 * unless told to skip it, the service health endpoint, then builds a file-based token store. Each
 * environment-specific URL, audience and SDK tag comes from a switch on the stored
 * SageSXSEnvironment, and any value not listed falls back to the non-production choice. Onboarding
 * and offboarding are handed to a fresh SageSXSLogic built from this instance's settings, after
 * which DorneNoAuthorize may run a second login whose tokens land in a store keyed by email and
 * dataset. Sync work runs CreateEmptySyncTask, then UploadSyncZipFile, then UpdateSyncTask,
 * serialised by a static semaphore, while a static sync ID blocks a new task until the previous
 * one is updated or its upload fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WelreVo.NetStandard20.Messages;
using WelreVo.NetStandard20.Models;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;
using System.Net;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    /// <summary>
    /// Settings such as environment, paths and user are per instance, but the lock and the running
    /// sync ID are static. Two instances in one process therefore wait on each other for sync calls
    /// and share one "sync in progress" slot, even when they target different users or
    /// environments.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SageConnectLogic
    {
        /// <summary>
        /// Replaced by PrepareTokenStorage whenever the computed location changes. Every Sage ID
        /// and sync helper call receives this object, so the location set just before a call
        /// decides which stored tokens that call reads and writes.
        /// </summary>
        private TokenStorageHelper _tokenStorage;
        /// <summary>
        /// Supplies the login window title and the token-expiry warning text passed to each helper
        /// call. Only CheckMandatoryDataForDorneNoAuthorize tests it for null; the other methods
        /// read from it directly.
        /// </summary>
        private DorneNoConnectorTextPersonalizationBaseSXS _textPersonalization;

        /// <summary>
        /// Folder that holds the token files. When it is blank, PrepareTokenStorage uses the folder
        /// of the executing assembly instead.
        /// </summary>
        private string _tokenStorageLocationPath;
        /// <summary>
        /// Forwarded unchanged to every login and sync helper and to each SageSXSLogic this class
        /// creates. An empty string is passed through as is, without substitution here.
        /// </summary>
        private string _webView2EnvironmentLocationPath;

        /// <summary>
        /// Forwarded to every helper and to SageSXSLogic. Through the constructor it defaults to
        /// true.
        /// </summary>
        private bool _keepSessionOpenedWebView2;

        /// <summary>
        /// Used as the key of the first token store and passed to each SageSXSLogic. Later sync
        /// calls rekey the store by the network-token email instead, so this value only governs the
        /// store until then.
        /// </summary>
        private string _userID;
        /// <summary>
        /// Kept only so that each SageSXSLogic created later receives the same choice about
        /// skipping the service health check.
        /// </summary>
        private bool _ignoreStatusCheck;

        /// <summary>
        /// Drives every URL, audience and SDK-tag switch below. It is assigned last in the
        /// constructor, after the health check, which is why that check takes the parameter
        /// directly.
        /// </summary>
        private SageSXSEnvironment _dorneNoEnvironment;

        /// <summary>
        /// Static semaphore with a count of one. SageIdLogin and every sync method await it and
        /// release it in finally, so across all instances in the process only one of them runs at a
        /// time. DorneNoAuthorize, Login, OffboardDorneNo and the token-store methods do not take
        /// it. Because SemaphoreSlim is not reentrant, a locked method that called another locked
        /// method would wait on itself.
        /// </summary>
        private static readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// ID of a sync task that was created but not yet closed. CreateEmptySyncTask sets it on
        /// success, UpdateSyncTask clears it in every outcome, and UploadSyncZipFile clears it only
        /// on failure. While it is non-empty, CreateEmptySyncTask refuses to start another task. It
        /// is static, so all instances share it.
        /// </summary>
        private static string _processingSyncId = null;

        /// <summary>
        /// Maps the environment to the web app base URL. Production gets its own host, while Demo,
        /// Sandbox, Internationalization and any value not listed all share the integration host.
        /// It is static so the mapping can be used without an instance.
        /// </summary>
        private static string GetDorneNoAppBaseURLStatic(SageSXSLogic.SageSXSEnvironment _env)
        {
            switch (_env)
            {
                case SageSXSLogic.SageSXSEnvironment.Production: return "https://portal.vendor.example/app";
                case SageSXSLogic.SageSXSEnvironment.Demo: return "https://portal-int.vendor.example/app";
                case SageSXSLogic.SageSXSEnvironment.Sandbox: return "https://portal-int.vendor.example/app";
                case SageSXSLogic.SageSXSEnvironment.Internationalization: return "https://portal-int.vendor.example/app";
            }
            return "https://portal-int.vendor.example/app";
        }

        /// <summary>
        /// Applies the stored environment to the static lookup, so the result depends on the
        /// environment given to the constructor.
        /// </summary>
        public string GetDorneNoAppBaseURL()
        {
            return GetDorneNoAppBaseURLStatic(_dorneNoEnvironment);
        }

        /// <summary>
        /// API base URL passed to every sync helper. Only Production differs; the other three cases
        /// and the default all return the integration host.
        /// </summary>
        private string GetDorneNoAPIBaseURL()
        {
            switch (_dorneNoEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production: return "https://api.vendor.example";
                case SageSXSLogic.SageSXSEnvironment.Demo: return "https://api-int.vendor.example";
                case SageSXSLogic.SageSXSEnvironment.Sandbox: return "https://api-int.vendor.example";
                case SageSXSLogic.SageSXSEnvironment.Internationalization: return "https://api-int.vendor.example";
            }
            return "https://api-int.vendor.example";
        }

        /// <summary>
        /// Short environment tag handed to the sync helpers next to the API base URL. It follows
        /// the same production-versus-rest split as GetDorneNoAPIBaseURL, so a new environment case
        /// needs adding to both switches to keep them paired.
        /// </summary>
        private string GetDorneNoAPISDKEnvironment()
        {
            switch (_dorneNoEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production: return "prd";
                case SageSXSLogic.SageSXSEnvironment.Demo: return "int";
                case SageSXSLogic.SageSXSEnvironment.Sandbox: return "int";
                case SageSXSLogic.SageSXSEnvironment.Internationalization: return "int";
            }
            return "int";
        }

        /// <summary>
        /// Bridge v4 base URL by environment. Production has its own host and every other value,
        /// including the default, gets the sandbox host.
        /// </summary>
        private static string GetConnectedBridgeBaseURLStatic(SageSXSLogic.SageSXSEnvironment _env)
        {
            switch (_env)
            {
                case SageSXSLogic.SageSXSEnvironment.Production: return "https://bridge.vendor.example/bridge/v4";
                case SageSXSLogic.SageSXSEnvironment.Demo: return "https://bridge-sandbox.vendor.example/bridge/v4";
                case SageSXSLogic.SageSXSEnvironment.Sandbox: return "https://bridge-sandbox.vendor.example/bridge/v4";
                case SageSXSLogic.SageSXSEnvironment.Internationalization: return "https://bridge-sandbox.vendor.example/bridge/v4";
            };
            return "https://bridge-sandbox.vendor.example/bridge/v4";

        }

        /// <summary>
        /// Health endpoint probed by CheckSageConnectService. It takes the environment as a
        /// parameter because that check runs in the constructor before _dorneNoEnvironment is
        /// assigned.
        /// </summary>
        private static string GetDorneNoServiceStatusCheckURL(SageSXSLogic.SageSXSEnvironment _env)
        {
            switch (_env)
            {
                case SageSXSLogic.SageSXSEnvironment.Production: return "https://api.vendor.example/connectors/erp/health";
                case SageSXSLogic.SageSXSEnvironment.Demo: return "https://api-int.vendor.example/connectors/erp/health";
                case SageSXSLogic.SageSXSEnvironment.Sandbox: return "https://api-int.vendor.example/connectors/erp/health";
                case SageSXSLogic.SageSXSEnvironment.Internationalization: return "https://api-int.vendor.example/connectors/erp/health";
            };
            return "https://api-int.vendor.example/connectors/erp/health";

        }

        /// <summary>
        /// Resolves the bridge v4 base URL for the environment stored at construction.
        /// </summary>
        private string GetConnectedBridgeBaseURL()
        {
            return GetConnectedBridgeBaseURLStatic(_dorneNoEnvironment);
        }

        /// <summary>
        /// Offboarding base URL on the bridge v1 path rather than v4, chosen by the same
        /// production-versus-sandbox split as the other bridge lookup.
        /// </summary>
        private string GetConnectedBridgeOffboardingBaseURL()
        {
            switch (_dorneNoEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production: return "https://bridge.vendor.example/bridge/v1/";
                case SageSXSLogic.SageSXSEnvironment.Demo: return "https://bridge-sandbox.vendor.example/bridge/v1";
                case SageSXSLogic.SageSXSEnvironment.Sandbox: return "https://bridge-sandbox.vendor.example/bridge/v1";
                case SageSXSLogic.SageSXSEnvironment.Internationalization: return "https://bridge-sandbox.vendor.example/bridge/v1";
            };
            return "https://bridge-sandbox.vendor.example/bridge/v1";

        }

        /// <summary>
        /// Audience requested for the network-service token used by Login and by all sync calls.
        /// Production asks for a different audience than every other environment, which share the
        /// same one.
        /// </summary>
        private string GetSageIDAuthAudience()
        {
            switch (_dorneNoEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production: return "snet-cloudops/network/api";
                case SageSXSLogic.SageSXSEnvironment.Demo: return "snet-dev/network/api";
                case SageSXSLogic.SageSXSEnvironment.Sandbox: return "snet-dev/network/api";
                case SageSXSLogic.SageSXSEnvironment.Internationalization: return "snet-dev/network/api";
            };
            return "snet-dev/network/api";
        }

        /// <summary>
        /// Scope for the network-service token: identity claims plus offline_access, the standard
        /// OpenID Connect scope that asks for a refresh token. Login and every sync call use it.
        /// </summary>
        private string GetSageIDAuthScope()
        {
            return "openid email profile offline_access";
        }

        /// <summary>
        /// Scope for the client login in SageIdLogin. It is the auth scope above with user:full
        /// added.
        /// </summary>
        private string GetSageIDClientScope()
        {
            return "openid email profile offline_access user:full";
        }

        /// <summary>
        /// Client audience for SageIdLogin. Production and the other environments differ only in
        /// the letter case of the final segment, and that difference is kept as written.
        /// </summary>
        private string GetSageIDClientAudience()
        {
            switch (_dorneNoEnvironment)
            {
                case SageSXSLogic.SageSXSEnvironment.Production: return "SBCDS/Global";
                case SageSXSLogic.SageSXSEnvironment.Demo: return "SBCDS/global";
                case SageSXSLogic.SageSXSEnvironment.Sandbox: return "SBCDS/global";
                case SageSXSLogic.SageSXSEnvironment.Internationalization: return "SBCDS/global";
            }
            return "SBCDS/global";
        }
        
        /// <summary>
        /// Throws IOException unless the operating system reports an available network and a
        /// plain-HTTP request to a fixed endpoint completes within four seconds. It returns nothing
        /// on success and is static, so callers can test connectivity before constructing an
        /// instance.
        /// </summary>
        public static void CheckInternetConnection()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            // First, check if there is a network conection at all. Skip to the connection test if there is.

            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No network available");

                throw new IOException("No internet connection");
            }

            // We just need a site that does not require SSL, everything is decided by network QoS.

            string urlAddress = "http://www.gstatic.com/generate_204";

            // HttpWebRequest.Timeout is in milliseconds, so this is a four-second limit. The
            // service check below uses the same value.
            int TimeOut = 4000;

            try
            {
                HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(urlAddress);
                // With KeepAlive off, the connection closes after this single probe instead of
                // staying in the pool.
                Request.KeepAlive = false;
                Request.Timeout = TimeOut;

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Pinging Google");

                // Only the arrival of a response matters. The empty using block disposes it at
                // once, releasing the connection. A non-success status makes GetResponse throw a
                // WebException, which the catch treats the same as having no connection.
                using (var response = (HttpWebResponse)Request.GetResponse())
                {
                }
            }
            catch
            {           
                // Every failure maps to the same IOException: name resolution, timeout, refused
                // connection or an HTTP error status. The bare catch also swallows the original
                // exception, so only the debug line records that the probe failed.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No connection to Google");

                throw new IOException("No internet connection");
            }
        }

        /// <summary>
        /// Probes the environment's health endpoint with a four-second limit. Any reply counts as
        /// reachable, including 401, which the check expects because the endpoint needs
        /// credentials. Only a missing response or another error status throws IOException.
        /// </summary>
        public static void CheckSageConnectService(SageSXSEnvironment _env)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            string CloudServiceStatusUrl = GetDorneNoServiceStatusCheckURL(_env);

            int TimeOut = 4000;

            try
            {
                HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(CloudServiceStatusUrl);
                Request.KeepAlive = false;
                Request.Timeout = TimeOut;

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Pinging " + CloudServiceStatusUrl);

                // A success status returns normally from here. A 401 arrives as a WebException
                // instead and is accepted in the catch.
                using (var response = (HttpWebResponse)Request.GetResponse())
                {
                }
            }
            catch (Exception ex)
            {
                // The URL doesn't allow anonymous access so it will return an error, but the error will show there is a response 

                if (ex is WebException 
                    && (ex as WebException).Response != null 
                    && ((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
                    return;

                // Reached when the WebException carries no response, such as a timeout or
                // name-resolution failure, when the response status is anything other than 401
                // (for example 404 or 500), or when the exception is not a WebException at all.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No connection to Server");
                throw new IOException("No connection to the DorneNo");
            }
        }

        /// <summary>
        /// Initialises the Sage Connect module. Throws if there is no internet connection or, unless ignored, if the service cannot be reached
        /// </summary>
        public SageConnectLogic(SageSXSEnvironment dorneNoEnvironment
                            , string userID
                            , DorneNoConnectorTextPersonalizationBaseSXS textPersonalization
                            , string tokenStorageLocationPath = ""
                            , string webView2EnvironmentLocationPath = ""
                            , bool ignoreServiceStatusCheck = false
                            , bool keepSessionOpenedWebView2 = true)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating new Biz Rule instance for environment " + dorneNoEnvironment.ToString());

            // Runs first, so on an offline machine construction fails with IOException before any
            // field is assigned.
            CheckInternetConnection();

            // Stored before the optional check so that every SageSXSLogic built later by
            // DorneNoAuthorize or OffboardDorneNo receives the same skip flag.
            _ignoreStatusCheck = ignoreServiceStatusCheck;

            // Only test this if ignoreServiceStatusCheck is false
            if (!ignoreServiceStatusCheck)
            {
                // Uses the parameter because _dorneNoEnvironment has not yet been assigned at this
                // point.
                CheckSageConnectService(dorneNoEnvironment);
            }

            _textPersonalization = textPersonalization;
            _tokenStorageLocationPath = tokenStorageLocationPath;
            _webView2EnvironmentLocationPath = webView2EnvironmentLocationPath;

            _keepSessionOpenedWebView2 = keepSessionOpenedWebView2;

            _userID = userID;

            // Builds the initial token store keyed by the user ID, with no dataset suffix.
            // PrepareTokenStorage reads _tokenStorageLocationPath, so this call must stay after
            // that field is assigned.
            PrepareTokenStorage(userID, null);

            // Assigned last. PrepareTokenStorage does not read the environment, so the store path
            // built just above does not depend on this order.
            _dorneNoEnvironment = dorneNoEnvironment;
        }

        /// <summary>
        /// Authenticates and returns the OAuth2 Token in secure string format
        /// </summary>
        /// <param name="clientSageIdInfoDTO">Information regarding the External Client authenticating on Sage Id</param>
        /// <param name="forceUserLogin"></param>
        /// <param name="defaultEmail"></param>
        /// <returns></returns>
        public async Task<SecureString> SageIdLogin(ClientSageIdInfoDTO clientSageIdInfoDTO, bool forceUserLogin, string defaultEmail)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            // Shares the static lock with the sync methods, so a login waits for any sync call in
            // progress in any instance, and a sync call waits for the login.
            await _lock.WaitAsync();

            try
            {
                // Client login: the app client ID, the client scope and audience, and a base URL
                // the helper derives from the environment and client info. The context hint also
                // comes from the client info. No device is passed, and the argument after the hint
                // is false, whereas Login passes true in that position. The token comes back as a
                // SecureString and is also handed to the current _tokenStorage.
                return await SageIdServiceHelper.GetAccessTokenAsSecureString(
                                            clientSageIdInfoDTO.UserSageIdAppClientID,
                                            GetSageIDClientScope(),
                                            GetSageIDClientAudience(),
                                            SageIdServiceHelper.GetSageIDBaseURL(_dorneNoEnvironment, clientSageIdInfoDTO),
                                            _tokenStorage,
                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                            forceUserLogin,
                                            defaultEmail,
                                            "",
                                            SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
                                            false,
                                            "",
                                            _webView2EnvironmentLocationPath,
                                            clientSageIdInfoDTO.UserSageIdLocale,
                                            _keepSessionOpenedWebView2);
            }
            catch (Exception e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during Sage ID login: " + LoggerHelper.ProcessExceptionForLog(e));
                // A bare throw keeps the original stack trace, and finally still releases the lock
                // before the exception leaves.
                throw;
            }
            finally
            {
                // Releasing in finally keeps the semaphore count at one even when the login
                // throws. Without it, every later locked call in the process would wait forever.
                _lock.Release();
            }
        }

        /// <summary>
        /// Validates the eight DTOs in a fixed order and throws ArgumentException at the first
        /// problem. It also mutates several DTOs, turning optional fields that equal the empty
        /// string into null; whitespace-only values stay as they are, because the test is equality
        /// with String.Empty. allowEditableFieldsToBeEmpty waives only the company name, address
        /// line and email, and allowEditableSageIDAccount waives only the two Sage ID email checks.
        /// DorneNoAuthorize does not call this method, so callers run it themselves before
        /// authorising.
        /// </summary>
        public void CheckMandatoryDataForDorneNoAuthorize(ClientSageIdInfoDTO _clientSageIdInfoDTO
            , DorneNoInfoDTO _DorneNoInfoDTO
            , SageUserInfoDTO _SageUserInfoDTO
            , SuscriptionInfoDTO _suscriptionInfoDTO
            , LicensingInfoDTO _licensingInfoDTO
            , CompanyInfoDTO _companyInfoDTO
            , NetworkSageIDTokenInfoDTO _networkSageIDTokenInfoDTO
            , AccountInfoDTO _accountInfoDTO
            , bool allowEditableFieldsToBeEmpty = false
            , bool allowEditableSageIDAccount = false)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
            // The catch only logs and rethrows, so callers still receive the ArgumentException
            // with its original message.
            try
            {
                // Text personalization
                if (_textPersonalization == null)
                {
                    // Checked first because the login windows read their title from it. The
                    // constructor accepts null here without complaint, so this is the first place
                    // a missing value is reported.
                    throw new ArgumentException("Text Personalization is mandatory");
                }

                #region Account Info (editable)

                if (_accountInfoDTO == null)
                {
                    throw new ArgumentException("Account Info is mandatory");
                }

                // Optional account IDs equal to the empty string become null, so later code sees
                // them as absent rather than blank. A value of a single space is left unchanged.
                if (_accountInfoDTO.ExternalID == String.Empty)
                {
                    _accountInfoDTO.ExternalID = null;
                }

                if (_accountInfoDTO.ExternalSource == String.Empty)
                {
                    _accountInfoDTO.ExternalSource = null;
                }

                if (_accountInfoDTO.AccountId == String.Empty)
                {
                    _accountInfoDTO.AccountId = null;
                }

                #endregion

                #region Company Info (editable)

                if (_companyInfoDTO == null)
                {
                    throw new ArgumentException("Company Info is mandatory");
                }

                // The flag can waive name, address line and email, but Type, RegisteredCountry and
                // Country are always required.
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

                // From here the optional company fields are normalised: an exact empty string
                // becomes null, and any other value, including whitespace, is kept.
                if (_companyInfoDTO.BusinessID == String.Empty)
                {
                    _companyInfoDTO.BusinessID = null;
                }

                if (_companyInfoDTO.City == String.Empty)
                {
                    _companyInfoDTO.City = null;
                }

                if (_companyInfoDTO.Country == String.Empty)
                {
                    _companyInfoDTO.Country = null;
                }

                if (_companyInfoDTO.County == String.Empty)
                {
                    _companyInfoDTO.County = null;
                }

                if (_companyInfoDTO.ExternalID == String.Empty)
                {
                    _companyInfoDTO.ExternalID = null;
                }

                if (_companyInfoDTO.Mobile == String.Empty)
                {
                    _companyInfoDTO.Mobile = null;
                }

                if (_companyInfoDTO.PostCode == String.Empty)
                {
                    _companyInfoDTO.PostCode = null;
                }

                if (_companyInfoDTO.RegisteredLocation == String.Empty)
                {
                    _companyInfoDTO.RegisteredLocation = null;
                }

                if (_companyInfoDTO.RegistrationNumber == String.Empty)
                {
                    _companyInfoDTO.RegistrationNumber = null;
                }

                if (_companyInfoDTO.TaxNumber == String.Empty)
                {
                    _companyInfoDTO.TaxNumber = null;
                }

                if (_companyInfoDTO.Telephone == String.Empty)
                {
                    _companyInfoDTO.Telephone = null;
                }

                if (_companyInfoDTO.Website == String.Empty)
                {
                    _companyInfoDTO.Website = null;
                }

                // Every listed installation must carry a non-blank InstallationID. A null or empty
                // list passes without error.
                if (_companyInfoDTO != null && _companyInfoDTO.BusinessInstallations != null)
                {
                    foreach (CompanyInstallationInfoDTO ci in _companyInfoDTO.BusinessInstallations)
                    {
                        if (String.IsNullOrWhiteSpace(ci.InstallationID))
                        {
                            throw new ArgumentException("Company Info Business Installations - InstallationID field is mandatory");
                        }
                    }
                }

                #endregion

                #region Sage ID Info (editable)
                if (_clientSageIdInfoDTO == null)
                {
                    throw new ArgumentException("Client Sage Id Info is mandatory");
                }

                // Waived when allowEditableSageIDAccount is true. The client ID check below always
                // applies.
                if (String.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdEmail) && !allowEditableSageIDAccount)
                {
                    throw new ArgumentException("Client Sage Id Info UserSageIdEmail is mandatory");
                }

                if (String.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdAppClientID))
                {
                    throw new ArgumentException("Client Sage Id Info Client ID is mandatory");
                }

                // GetValueOrDefault treats a null flag as false, so the business-token rules apply
                // only when the flag is explicitly true.
                if (_clientSageIdInfoDTO.UseBusinessToken.GetValueOrDefault())
                {
                    // With a business token, BusinessIDForToken must be present and not
                    // Guid.Empty. The cast is reached only after the null test, so it cannot fail.
                    if (_clientSageIdInfoDTO.BusinessIDForToken == null || (Guid)_clientSageIdInfoDTO.BusinessIDForToken == Guid.Empty)
                    {
                        throw new ArgumentException("Client Sage Id Info BusinessIDForToken is mandatory when UseBusinessToken is true");
                    }
                }

                // The business-token path also needs a non-blank locale. Without a business token,
                // a blank locale is accepted here.
                if (_clientSageIdInfoDTO.UseBusinessToken.GetValueOrDefault() && String.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdLocale))
                {
                    throw new ArgumentException("Client Sage Id Info UserSageIdLocale is mandatory when UseBusinessToken is true");
                }


                #endregion

                #region  Sage User Info (non-editable)

                if (_SageUserInfoDTO == null)
                {
                    throw new ArgumentException("Sage User Info is mandatory");
                }


                // Last name and locale are required. First name, initials and external ID are
                // optional and normalised to null when they equal the empty string.
                if (String.IsNullOrWhiteSpace(_SageUserInfoDTO.UserLastName))
                {
                    throw new ArgumentException("Sage User Info UserLastName is mandatory");
                }

                if (String.IsNullOrWhiteSpace(_SageUserInfoDTO.UserLocale))
                {
                    throw new ArgumentException("Sage User Info UserLocale is mandatory");
                }

                if (_SageUserInfoDTO.UserExternalId == String.Empty)
                {
                    _SageUserInfoDTO.UserExternalId = null;
                }

                if (_SageUserInfoDTO.UserFirstName == String.Empty)
                {
                    _SageUserInfoDTO.UserFirstName = null;
                }

                if (_SageUserInfoDTO.UserInitials == String.Empty)
                {
                    _SageUserInfoDTO.UserInitials = null;
                }

                #endregion

                #region Licensing Info (non-editable)
                if (_licensingInfoDTO == null)
                {
                    throw new ArgumentException("Licensing Info is mandatory");
                }

                if (String.IsNullOrWhiteSpace(_licensingInfoDTO.Application))
                {
                    throw new ArgumentException("Licensing Info Application is mandatory");
                }

                if (String.IsNullOrWhiteSpace(_licensingInfoDTO.AppVersion))
                {
                    throw new ArgumentException("Licensing Info AppVersion is mandatory");
                }
                
                // The payload may be blank only when LicenceProvider equals this exact literal;
                // for every other provider it is required. This test runs before the provider
                // check, so when both are blank the payload message is the one thrown.
                if (String.IsNullOrWhiteSpace(_licensingInfoDTO.LicenceDataPayload) && _licensingInfoDTO.LicenceProvider != "integrate.my.provider")
                {
                    throw new ArgumentException("Licensing Info LicenceDataPayload is mandatory");
                }
                
                if (String.IsNullOrWhiteSpace(_licensingInfoDTO.LicenceProvider))
                {
                    throw new ArgumentException("Licensing Info LicenceProvider is mandatory");
                }

                // Rejects a null or empty list. After this point Licenses is known to be non-null
                // for the counting and looping below.
                if (_licensingInfoDTO.Licenses == null || _licensingInfoDTO.Licenses.Count < 1)
                {
                    throw new ArgumentException("Licensing Info Licenses is mandatory");
                }

                // Exactly one entry may compare equal to true on IsMainProduct. For example, a
                // list with no main entry counts zero and a list with two main entries counts two,
                // and both throw.
                if (_licensingInfoDTO.Licenses.Count((IndividualProductLicenseDTO L) => L.IsMainProduct == true) != 1)
                {
                    throw new ArgumentException("Licensing Info Licenses need one and only one Main Product license");
                }

                // Every licence, main or not, needs both Product and ProductLicenseType.
                foreach (IndividualProductLicenseDTO il in _licensingInfoDTO.Licenses)
                {
                    if (String.IsNullOrWhiteSpace(il.Product))
                    {
                        throw new ArgumentException("Licensing Info Product in Licenses list is mandatory");
                    }

                    if (String.IsNullOrWhiteSpace(il.ProductLicenseType))
                    {
                        throw new ArgumentException("Licensing Info ProductLicenseType in Licenses list is mandatory");
                    }
                }


                // Together with the single-main rule above, at least two licences means at least
                // one non-main licence exists. DorneNoAuthorize picks the first such licence as
                // the connect product.
                if (_licensingInfoDTO.Licenses == null || _licensingInfoDTO.Licenses.Count < 2)
                {
                    throw new ArgumentException("Licensing Info Licenses require minimum two licenses for Sage Connect (Product+Connect)");
                }

                #endregion

                #region Suscription Info (editable)
                if (_suscriptionInfoDTO == null)
                {
                    throw new ArgumentException("Suscription Info is mandatory");
                }

                // The managing account, back-office ID, back-office source and subscription ID are
                // all required. Only Origin is optional, normalised to null when it is an empty
                // string.
                if (String.IsNullOrWhiteSpace(_suscriptionInfoDTO.ManagingAccountId))
                {
                    throw new ArgumentException("Suscription Info ManagingAccountId is mandatory");
                }

                if (String.IsNullOrWhiteSpace(_suscriptionInfoDTO.BackofficeId))
                {
                    throw new ArgumentException("Suscription Info BackofficeId is mandatory");
                }

                if (String.IsNullOrWhiteSpace(_suscriptionInfoDTO.BackofficeSource))
                {
                    throw new ArgumentException("Suscription Info BackofficeSource is mandatory");
                }

                if (String.IsNullOrWhiteSpace(_suscriptionInfoDTO.SuscriptionId))
                {
                    throw new ArgumentException("Suscription Info SuscriptionId is mandatory");
                }

                if (_suscriptionInfoDTO.Origin == String.Empty)
                {
                    _suscriptionInfoDTO.Origin = null;
                }
                #endregion

                #region Network Token Info (editable)

                if (_networkSageIDTokenInfoDTO == null)
                {
                    throw new ArgumentException("Network Token Info is mandatory");
                }

                // Client ID, redirect URI and Device are always required. Device is later passed
                // to Login and to every sync helper.
                if (String.IsNullOrWhiteSpace(_networkSageIDTokenInfoDTO.SageIDclientId))
                {
                    throw new ArgumentException("Network Token Info SageIDclientId is mandatory");
                }

                if (String.IsNullOrWhiteSpace(_networkSageIDTokenInfoDTO.SageIDredirectUri))
                {
                    throw new ArgumentException("Network Token Info SageIDredirectUri is mandatory");
                }

                if (String.IsNullOrWhiteSpace(_networkSageIDTokenInfoDTO.Device))
                {
                    throw new ArgumentException("Network Token Info Device is mandatory");
                }

                // The network-token email has the same waiver as the client email above. The sync
                // methods, however, reject an empty network email regardless of this flag.
                if (String.IsNullOrWhiteSpace(_networkSageIDTokenInfoDTO.UserSageIdEmail) && !allowEditableSageIDAccount)
                {
                    throw new ArgumentException("Network Token Info UserSageIdEmail is mandatory");
                }
                #endregion
                #region DorneNo Info
                // Only the object's presence is required. Its three IDs are optional and
                // normalised to null when they equal the empty string.
                if (_DorneNoInfoDTO == null)
                {
                    throw new ArgumentException("DorneNo Info is mandatory");
                }

                if (_DorneNoInfoDTO.DorneNoCompanyId == string.Empty)
                {
                    _DorneNoInfoDTO.DorneNoCompanyId = null;
                }

                if (_DorneNoInfoDTO.DorneNoCountry == string.Empty)
                {
                    _DorneNoInfoDTO.DorneNoCountry = null;
                }

                if (_DorneNoInfoDTO.DorneNoOrgId == string.Empty)
                {
                    _DorneNoInfoDTO.DorneNoOrgId = null;
                }
                #endregion

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Done checking");
            }
            catch (Exception e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during mandatory data check: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }

        }

        /// <summary>
        /// Authorises the current instance against DorneNo using all the personal information of the Client
        /// </summary>
        /// <param name="clientSageIdInfoDTO">Info from the external app to authenticate against Sage ID</param>
        /// <param name="dorneNoInfoDTO">Info generated by Sage</param>
        /// <param name="sageUserInfoDTO">External user information</param>
        /// <param name="suscriptionInfoDTO">How &amp; where this suscription was purchased</param>
        /// <param name="licensingInfoDTO">Licensing Info - this is a custom placeholder</param>
        /// <param name="companyInfoDTO">Information about the Selected company running on the host</param>
        /// <param name="networkSageIDTokenInfoDTO">Information regarding the user trying to authenticate</param>
        /// <param name="accountInfoDTO">Information regarding the account specifics of the application</param>
        /// <param name="userManagementInfoDTO">Information regarding the User Management invitation</param>
        /// <param name="feedbackCallback">This function receives progress messages from the connector on the UI. The connector will show those using the given callback.</param>
        /// <param name="allowClientSageIDAuthenticationAtStart">This boolean decides whether we want to give users a chance to authenticate using the client's Sage ID (false) or use DorneNo's one (true). Defaults to false</param>
        /// <returns></returns>
        public async Task<SageConnectedBridgeOnboardingResultInfo> DorneNoAuthorize(ClientSageIdInfoDTO clientSageIdInfoDTO
                                                                                        , DorneNoInfoDTO dorneNoInfoDTO
                                                                                        , SageUserInfoDTO sageUserInfoDTO
                                                                                        , SuscriptionInfoDTO suscriptionInfoDTO
                                                                                        , LicensingInfoDTO licensingInfoDTO
                                                                                        , CompanyInfoDTO companyInfoDTO
                                                                                        , NetworkSageIDTokenInfoDTO networkSageIDTokenInfoDTO
                                                                                        , AccountInfoDTO accountInfoDTO
                                                                                        , UserManagementInfoDTO userManagementInfoDTO
                                                                                        , Action<string> feedbackCallback
                                                                                        , bool allowClientSageIDAuthenticationAtStart = false
                                                                                        , bool forceSageIDAuthorisationAtEnd = true
                                                                                        , bool showSageIDTokenExpirationWarning = false)

        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                // A new SageSXSLogic for each call, built from the settings this instance
                // received, so onboarding uses the same environment, user, text, paths and flags.
                SageSXSLogic sageSXSLogic = new SageSXSLogic(_dorneNoEnvironment,
                                                                                        _userID,
                                                                                        _textPersonalization,
                                                                                        _tokenStorageLocationPath,
                                                                                        _webView2EnvironmentLocationPath,
                                                                                        _ignoreStatusCheck,
                                                                                        _keepSessionOpenedWebView2);

                // Performs the onboarding itself. forceSageIDAuthorisationAtEnd is not passed on;
                // it only controls the second login below. Any exception from onboarding reaches
                // the catch at the end and is rethrown.
                var resultInfo = await sageSXSLogic.SageConnectedBridgeAuthorization(clientSageIdInfoDTO,
                                                                                        dorneNoInfoDTO,
                                                                                        sageUserInfoDTO,
                                                                                        suscriptionInfoDTO,
                                                                                        licensingInfoDTO,
                                                                                        companyInfoDTO,
                                                                                        networkSageIDTokenInfoDTO,
                                                                                        accountInfoDTO,
                                                                                        userManagementInfoDTO,
                                                                                        feedbackCallback,
                                                                                        allowClientSageIDAuthenticationAtStart,
                                                                                        showSageIDTokenExpirationWarning
                                                                                        );

                // Launch the authorisation to Sage ID again

                string authContext, sageConnectProductName = String.Empty, sageHostProductName = String.Empty;

                // The connect product is the first licence whose IsMainProduct compares equal to
                // false. If there is none, the ?. operator sets the name to null.
                if (licensingInfoDTO.Licenses != null && licensingInfoDTO.Licenses.Count > 0)
                {
                    sageConnectProductName = licensingInfoDTO.Licenses.Where((IndividualProductLicenseDTO L) => L.IsMainProduct == false).FirstOrDefault()?.Product;
                }

                // The host product is the first licence marked main. With the single-main rule
                // enforced by the mandatory-data check, this is the only main licence.
                if (licensingInfoDTO.Licenses != null && licensingInfoDTO.Licenses.Count > 0)
                {
                    sageHostProductName = licensingInfoDTO.Licenses.Where((IndividualProductLicenseDTO L) => L.IsMainProduct == true).FirstOrDefault()?.Product;
                }

                // The second login runs only when requested and when both product names were
                // found. Otherwise the onboarding result is returned without it.
                if (forceSageIDAuthorisationAtEnd && !String.IsNullOrWhiteSpace(sageConnectProductName) && !String.IsNullOrWhiteSpace(sageHostProductName))
                {
                    // NOTE: This is for logging in to any DorneNo service without the need for an application

                    List<String> networkServicesFeatures = new List<String> { "erp" };

                    // For a connect product named "network", the context uses that product's
                    // dataset; for any other name it uses the host product's dataset. For example,
                    // with a main "host" licence and a non-main "network" licence, the hint
                    // carries the network instance's DataSetIdProduct. First throws
                    // InvalidOperationException if the onboarding result has no instance for the
                    // chosen product.
                    if (sageConnectProductName == "network")
                    {
                        authContext = SageIdServiceHelper.BuildContextHintConnect(resultInfo.BusinessId,
                                                                                        resultInfo.ProductInstances.First((SageConnectedBridgeProductInstancesOnboardingResultInfo L) => L.Product == sageConnectProductName).DataSetIdProduct,
                                                                                        networkServicesFeatures,
                                                                                        clientSageIdInfoDTO.UserSageIdEmail);
                    }
                    else
                    {
                        authContext = SageIdServiceHelper.BuildContextHintConnect(resultInfo.BusinessId,
                                                                                        resultInfo.ProductInstances.First((SageConnectedBridgeProductInstancesOnboardingResultInfo L) => L.Product == sageHostProductName).DataSetIdProduct,
                                                                                        networkServicesFeatures,
                                                                                        clientSageIdInfoDTO.UserSageIdEmail);
                    }

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Processing Authorisation Login after successfull onboarding. Context: " + authContext);

                    // Rekeys the token store to the network-token email plus the same dataset
                    // chosen for the context. Tokens from the login below are then saved where the
                    // sync methods look when they are called with that dataset.
                    if (sageConnectProductName == "network")
                    {
                        PrepareTokenStorage(networkSageIDTokenInfoDTO.UserSageIdEmail, resultInfo.ProductInstances.First((SageConnectedBridgeProductInstancesOnboardingResultInfo L) => L.Product == sageConnectProductName).DataSetIdProduct);
                    }
                    else
                    {
                        PrepareTokenStorage(networkSageIDTokenInfoDTO.UserSageIdEmail, resultInfo.ProductInstances.First((SageConnectedBridgeProductInstancesOnboardingResultInfo L) => L.Product == sageHostProductName).DataSetIdProduct);
                    }

                    // Give SBC some time to create the product instances for the app - Internal Experiment shows a second is not enough
                    Thread.Sleep(5000);

                    // An exception here leaves DorneNoAuthorize through the catch even though
                    // onboarding already completed, so the caller gets no result object in that
                    // case.
                    await Login(authContext,
                                networkSageIDTokenInfoDTO.SageIDclientId,
                                networkSageIDTokenInfoDTO.Device, 
                                clientSageIdInfoDTO.UserSageIdEmail,
                                clientSageIdInfoDTO.UserSageIdLocale);
                }

                // The log line looks up the connect product's instance with First. It therefore
                // needs a matching entry in ProductInstances even when the second login was
                // skipped.
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Success. Returning DatasetID/TenantID of Connect: "
                    + resultInfo.ProductInstances.First((SageConnectedBridgeProductInstancesOnboardingResultInfo L) => L.Product == sageConnectProductName).DataSetIdProduct.ToString()
                    + " / BusinessId: " + resultInfo.BusinessId.ToString()
                    + " / InstanceId: " + resultInfo.ProductInstances.First((SageConnectedBridgeProductInstancesOnboardingResultInfo L) => L.Product == sageConnectProductName).InstanceIdProduct.ToString());


                return resultInfo;
            }
            catch (Exception e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during authorisation: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }
        }

        /// <summary>
        /// Update/Refreshes the authorisation
        /// </summary>
        /// <param name="clientSageIdInfoDTO">Info from te external app to authenticate against Sage ID</param>
        /// <param name="dorneNoInfoDTO">Info generated by Sage</param>
        /// <param name="sageUserInfoDTO">External user information</param>
        /// <param name="suscriptionInfoDTO">How &amp; where this suscription was purchased</param>
        /// <param name="licensingInfoDTO">Licensing Info - this is a custom placeholder</param>
        /// <param name="companyInfoDTO">Information about the Selected company running on the host</param>
        /// <param name="networkSageIDTokenInfoDTO">Information regarding the user trying to authenticate</param>
        /// <param name="accountInfoDTO">Information regarding the account specifics of the application</param>
        /// <returns></returns>
        public async Task<SageConnectedBridgeOnboardingResultInfo> DorneNoUpdateAuthorization(ClientSageIdInfoDTO clientSageIdInfoDTO
                                                                                        , DorneNoInfoDTO dorneNoInfoDTO
                                                                                        , SageUserInfoDTO sageUserInfoDTO
                                                                                        , SuscriptionInfoDTO suscriptionInfoDTO
                                                                                        , LicensingInfoDTO licensingInfoDTO
                                                                                        , CompanyInfoDTO companyInfoDTO
                                                                                        , NetworkSageIDTokenInfoDTO networkSageIDTokenInfoDTO
                                                                                        , AccountInfoDTO accountInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting and calling DorneNoAuthorize");

            try
            {
                // Repeats the full authorisation with no user-management info and no progress
                // callback. It passes true for allowClientSageIDAuthenticationAtStart, false for
                // forceSageIDAuthorisationAtEnd so no second login runs, and true for the
                // token-expiry warning.
                SageConnectedBridgeOnboardingResultInfo resultInfo = await DorneNoAuthorize(
                                                                                clientSageIdInfoDTO,
                                                                                dorneNoInfoDTO,
                                                                                sageUserInfoDTO,
                                                                                suscriptionInfoDTO,
                                                                                licensingInfoDTO,
                                                                                companyInfoDTO,
                                                                                networkSageIDTokenInfoDTO,
                                                                                accountInfoDTO,
                                                                                null,
                                                                                null,
                                                                                true,
                                                                                false,
                                                                                true);

                return resultInfo;
            }
            catch (Exception e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during update authorisation: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }
        }

        /// <summary>
        /// Login to ID
        /// </summary>
        /// <param name="contextHint">The context hint for the login</param>
        /// <param name="ClientIdAuth">The client ID used for the login</param>
        /// <param name="device">The Device name</param>
        /// <param name="defaultEmail">The email proposed on the login window</param>
        /// <param name="textLocale">The locale of the login window</param>
        /// <returns></returns>
        private async Task Login(String contextHint, String ClientIdAuth, String device, string defaultEmail, String textLocale)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                // Network-service login using the auth scope, auth audience and auth base URL,
                // plus the device and the given context hint. Any value the helper returns is not
                // used here; the token's effect is through the current _tokenStorage. Unlike
                // SageIdLogin, this call does not take the static lock.
                await SageIdServiceHelper.GetAccessToken(
                                            ClientIdAuth,
                                            GetSageIDAuthScope(),
                                            GetSageIDAuthAudience(),
                                            SageIdServiceHelper.GetSageIDAuthBaseURL(_dorneNoEnvironment),
                                            _tokenStorage,
                                            _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                            true,
                                            defaultEmail,
                                            device,
                                            contextHint,
                                            true,
                                            "",
                                            _webView2EnvironmentLocationPath,
                                            textLocale,
                                            _keepSessionOpenedWebView2);
            }
            catch (Exception e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during login: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }
        }


        /// <summary>
        /// Creates a new Sync task (partial upload)
        /// </summary>
        /// <param name="dataSetId"></param>
        /// <param name="businessId"></param>
        /// <param name="fullUpload"></param>
        /// <param name="networkSageIDTokenInfoDTO"></param>
        /// <returns></returns>
        public async Task<SyncTaskCreationResultInfo> CreateEmptySyncTask(Guid dataSetId, Guid businessId, bool fullUpload, NetworkSageIDTokenInfoDTO networkSageIDTokenInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            // Held until finally, so the _processingSyncId test and the later assignment cannot
            // interleave with another locked call in any instance.
            await _lock.WaitAsync();

            try
            {
                // A Guid.Empty for either ID is rejected before any network work. These checks
                // throw plain Exception rather than ArgumentException, and the catch logs and
                // rethrows them.
                if (dataSetId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the DataSet ID.");
                }

                if (businessId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the Business ID.");
                }

                // The email and client ID are needed both to key the token store and to request
                // the token, so a missing one stops the call here.
                if (networkSageIDTokenInfoDTO == null || String.IsNullOrEmpty(networkSageIDTokenInfoDTO.UserSageIdEmail) || String.IsNullOrEmpty(networkSageIDTokenInfoDTO.SageIDclientId))
                {
                    throw new Exception("Pass a correctly formed NetworkSageIDTokenInfoDTO object including the ClientID for DorneNo and the Sage ID user Email.");
                }

                // Single-task guard. A successful creation leaves its ID here until UpdateSyncTask
                // runs or an upload fails. For example, if creating task A succeeds and create is
                // called again before A is updated, the second call throws with A's ID in the
                // message.
                if (!String.IsNullOrEmpty(_processingSyncId))
                {
                    throw new Exception("Another sync process with ID " + _processingSyncId + " was previously started. Cannot start a new one until that one is completed.");
                }

                // fullUpload true gives "Full" and false gives "Partial". The text becomes the
                // request's PackageType.
                string packageType = fullUpload ? "Full" : "Partial";

                // Keys the store by email plus dataset, the same location DorneNoAuthorize
                // prepares for that dataset, so tokens saved there are found again.
                PrepareTokenStorage(networkSageIDTokenInfoDTO.UserSageIdEmail, dataSetId);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating empty package of type: " + packageType);

                SyncRequestMessage syncMessage = CreateEmptySyncMessage(packageType);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Calling CreateEmptySyncTask");

                // The context hint names the business, the dataset and the single "erp" feature.
                // Every sync method builds this same hint from its own arguments.
                SyncResponseMessage response = await SyncServiceHelper.CreateEmptySyncTask(dataSetId,
                                                                                        syncMessage,
                                                                                        networkSageIDTokenInfoDTO.SageIDclientId,
                                                                                        GetSageIDAuthScope(),
                                                                                        GetSageIDAuthAudience(),
                                                                                        SageIdServiceHelper.GetSageIDAuthBaseURL(_dorneNoEnvironment),
                                                                                        networkSageIDTokenInfoDTO.UserSageIdEmail,
                                                                                        networkSageIDTokenInfoDTO.Device,
                                                                                        SageIdServiceHelper.BuildContextHintConnect(businessId, dataSetId, new List<string> { "erp" }, networkSageIDTokenInfoDTO.UserSageIdEmail),
                                                                                        GetDorneNoAPISDKEnvironment(),
                                                                                        GetDorneNoAPIBaseURL(),
                                                                                        _tokenStorage,
                                                                                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                                                                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                                                                        _webView2EnvironmentLocationPath,
                                                                                        networkSageIDTokenInfoDTO.SageIDLocale,
                                                                                        _keepSessionOpenedWebView2);

                // A null response falls through to the failure exception. A non-null one must
                // carry Data.Id and at least one Included entry, otherwise the parsing below
                // throws.
                if (response != null)
                {
                    // Guid.Parse throws on a null or malformed Id. The upload URL is read by
                    // turning the first Included item back into JSON with ToString and
                    // deserialising it as an AttachmentMessage.
                    SyncTaskCreationResultInfo taskCreationResultInfo = new SyncTaskCreationResultInfo
                    {
                        SyncTaskId = Guid.Parse(response.Data?.Id),
                        AttachmentId = response.Data?.Relationships?.Attachment?.Data?.Id,
                        UploadUri = JsonConvert.DeserializeObject<AttachmentMessage>(response.Included?.FirstOrDefault().ToString()).Attributes?.UploadUrl
                    };

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Success. Returning data: SyncTaskId -> " + taskCreationResultInfo.SyncTaskId.ToString() + " / AttachmentId ->" + taskCreationResultInfo.AttachmentId);

                    // Recorded only after the result object is built, so a parsing failure above
                    // leaves no task marked as running.
                    _processingSyncId = (response?.Data?.Id);

                    return taskCreationResultInfo;
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Failed task creation");

                throw new Exception("Failed to create sync task");
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during sync task creation: " + LoggerHelper.ProcessExceptionForLog(ex));
                // Unlike the upload and update methods, this catch leaves _processingSyncId as it
                // was.
                throw;
            }
            finally
            {
                _lock.Release();
            }
        }


        /// <summary>
        /// Uploads the zip file bundle into an existing Sync task
        /// </summary>
        /// <param name="dataSetId"></param>
        /// <param name="businessId"></param>
        /// <param name="zipFilePath"></param>
        /// <param name="zipFileChecksum"></param>
        /// <param name="uploadUrl"></param>
        /// <param name="syncTaskID"></param>
        /// <param name="networkSageIDTokenInfoDTO"></param>
        /// <returns></returns>
        public async Task UploadSyncZipFile(Guid dataSetId, Guid businessId, String zipFilePath, String zipFileChecksum, String uploadUrl, Guid syncTaskID, NetworkSageIDTokenInfoDTO networkSageIDTokenInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            // Taken before validation, so even a call that fails on its arguments waits for any
            // running locked call first.
            await _lock.WaitAsync();

            try
            {
                if (dataSetId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the DataSet ID.");
                }

                if (businessId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the Business ID.");
                }

                if (networkSageIDTokenInfoDTO == null || String.IsNullOrEmpty(networkSageIDTokenInfoDTO.UserSageIdEmail) || String.IsNullOrEmpty(networkSageIDTokenInfoDTO.SageIDclientId))
                {
                    throw new Exception("Pass a correctly formed NetworkSageIDTokenInfoDTO object including the ClientID for DorneNo and the Sage ID user Email.");
                }

                // A missing file skips the whole block and reaches the "File not found." exception
                // at the end.
                if (File.Exists(zipFilePath))
                {

                    // The supplied checksum must equal the helper's SHA-256 string exactly, using
                    // ordinal string comparison. The caller therefore has to produce the same
                    // format and letter case that FileChecksumHelper returns.
                    if (zipFileChecksum != FileChecksumHelper.CalculateSHA256(zipFilePath))
                    {
                        throw new Exception("Checksum testing failed for the Zip file provided.");
                    }
                    
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Reading file " + zipFilePath);

                    // Opened with FileMode.Open and default access and sharing. The using block
                    // disposes the stream whether the upload returns or throws.
                    using (FileStream fileStream = new FileStream(zipFilePath, FileMode.Open))
                    {
                        // A blank upload URL skips the upload and reaches the failure exception,
                        // and so does a false result from the helper. Only a true result returns
                        // normally.
                        if (!String.IsNullOrWhiteSpace(uploadUrl))
                        {
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Uploading actual Zip file");

                            // Rekeys the token store before uploading, in the same way as the
                            // other sync calls.
                            PrepareTokenStorage(networkSageIDTokenInfoDTO.UserSageIdEmail, dataSetId);

                            if (await SyncServiceHelper.UploadZipFile(uploadUrl,
                                                                        fileStream,
                                                                        dataSetId,
                                                                        networkSageIDTokenInfoDTO.SageIDclientId,
                                                                        GetSageIDAuthScope(),
                                                                        GetSageIDAuthAudience(),
                                                                        SageIdServiceHelper.GetSageIDAuthBaseURL(_dorneNoEnvironment),
                                                                        networkSageIDTokenInfoDTO.UserSageIdEmail,
                                                                        networkSageIDTokenInfoDTO.Device,
                                                                        SageIdServiceHelper.BuildContextHintConnect(businessId, dataSetId, new List<string> { "erp" }, networkSageIDTokenInfoDTO.UserSageIdEmail),
                                                                        GetDorneNoAPISDKEnvironment(),
                                                                        GetDorneNoAPIBaseURL(),
                                                                        _tokenStorage,
                                                                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                                                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                                                        _webView2EnvironmentLocationPath,
                                                                        networkSageIDTokenInfoDTO.SageIDLocale,
                                                                        _keepSessionOpenedWebView2))
                                return;
                        }

                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Failed to upload file");

                        throw new Exception("Failed to upload file.");
                    }
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "File not found " + zipFilePath);

                throw new Exception("File not found.");
            }
            catch (Exception ex)
            {
                // Any failure clears the running sync ID, including a checksum mismatch, a missing
                // file or an upload returning false, so a new task can be created afterwards. On
                // success the ID stays set until UpdateSyncTask closes the task.
                _processingSyncId = null;

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during zip file upload: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Caller-facing counts that UpdateSyncTask copies field by field into SummaryDetails.
        /// Unset counts stay at zero.
        /// </summary>
        public class UploadedFileDetails
        {
            public int TotalInvoices { get; set; }
            public int TotalPayments { get; set; }
            public int TotalCompanies { get; set; }
            public int TotalContacts { get; set; }
            public int TotalGlAccounts { get; set; }
            public int TotalGlAccountEntries { get; set; }
            public int TotalCustomFields { get; set; }
        }

        /// <summary>
        /// Updates an existing Sync task
        /// </summary>
        /// <param name="dataSetId"></param>
        /// <param name="businessId"></param>
        /// <param name="syncTaskID"></param>
        /// <param name="attachmentId"></param>
        /// <param name="uploadedFileDetails"></param>
        /// <param name="networkSageIDTokenInfoDTO"></param>
        /// <returns></returns>
        public async Task UpdateSyncTask(Guid dataSetId, Guid businessId, Guid syncTaskID, String attachmentId, UploadedFileDetails uploadedFileDetails, NetworkSageIDTokenInfoDTO networkSageIDTokenInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            await _lock.WaitAsync();

            try
            {
                if (dataSetId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the DataSet ID.");
                }

                if (businessId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the Business ID.");
                }

                if (networkSageIDTokenInfoDTO == null || String.IsNullOrEmpty(networkSageIDTokenInfoDTO.UserSageIdEmail) || String.IsNullOrEmpty(networkSageIDTokenInfoDTO.SageIDclientId))
                {
                    throw new Exception("Pass a correctly formed NetworkSageIDTokenInfoDTO object including the ClientID for DorneNo and the Sage ID user Email.");
                }

                // Null details or a blank attachment ID are rejected. The counts themselves are
                // not range-checked, so any int, including a negative one, is sent as given.
                if (uploadedFileDetails == null)
                {
                    throw new Exception("Provide the details of the file in the Sync Task.");
                }

                if (String.IsNullOrWhiteSpace(attachmentId))
                {
                    throw new Exception("Create a sync task first and provide the AttachmentId ID.");
                }

                // Maps the public count class to the message model one field at a time, so a count
                // added to UploadedFileDetails needs its own line here as well.
                SummaryDetails uploadedDetails = new SummaryDetails
                {
                    TotalInvoices = uploadedFileDetails.TotalInvoices,
                    TotalPayments = uploadedFileDetails.TotalPayments,
                    TotalCompanies = uploadedFileDetails.TotalCompanies,
                    TotalContacts = uploadedFileDetails.TotalContacts,
                    TotalGlAccounts = uploadedFileDetails.TotalGlAccounts,
                    TotalGlAccountEntries = uploadedFileDetails.TotalGlAccountEntries,
                    TotalCustomFields = uploadedFileDetails.TotalCustomFields,
                };

                PrepareTokenStorage(networkSageIDTokenInfoDTO.UserSageIdEmail, dataSetId);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating Sync Message " + syncTaskID.ToString() + " with attachmentId " + attachmentId + " and details:" + JsonConvert.SerializeObject(uploadedDetails));

                // The message ties the task ID to its attachment ID and the summary counts, as
                // built by CreateUpdateSyncMessage.
                UpdateSyncRequestModel syncMessage = CreateUpdateSyncMessage(syncTaskID, attachmentId, uploadedDetails);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Updating Sync on dataset " + dataSetId.ToString());

                bool success = await SyncServiceHelper.UpdateSyncTask(dataSetId,
                                                                        syncMessage,
                                                                        networkSageIDTokenInfoDTO.SageIDclientId,
                                                                        GetSageIDAuthScope(),
                                                                        GetSageIDAuthAudience(),
                                                                        SageIdServiceHelper.GetSageIDAuthBaseURL(_dorneNoEnvironment),
                                                                        networkSageIDTokenInfoDTO.UserSageIdEmail,
                                                                        networkSageIDTokenInfoDTO.Device,
                                                                        SageIdServiceHelper.BuildContextHintConnect(businessId, dataSetId, new List<string> { "erp" }, networkSageIDTokenInfoDTO.UserSageIdEmail),
                                                                        GetDorneNoAPISDKEnvironment(),
                                                                        GetDorneNoAPIBaseURL(),
                                                                        _tokenStorage,
                                                                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
                                                                        _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE),
                                                                        _webView2EnvironmentLocationPath,
                                                                        networkSageIDTokenInfoDTO.SageIDLocale,
                                                                        _keepSessionOpenedWebView2);

                // Cleared before the result is checked, so a false return also frees the slot. The
                // catch clears it again for exceptions thrown before this point.
                _processingSyncId = null;

                if (success)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Success");

                    return;
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Failed to update sync task");

                // Passes through the catch, which clears the ID again, logs and rethrows.
                throw new Exception("Failed to update sync task.");
            }
            catch (Exception ex)
            {
                _processingSyncId = null;

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during sync task update: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Retrieve the details of a given SyncTask under a given DataSet ID.
        /// </summary>
        /// <param name="dataSetId"></param>
        /// <param name="businessId"></param>
        /// <param name="syncTaskID"></param>
        /// <param name="networkSageIDTokenInfoDTO"></param>
        /// <returns></returns>
        public async Task<string> RetreiveSyncTask(Guid dataSetId, Guid businessId, Guid syncTaskID, NetworkSageIDTokenInfoDTO networkSageIDTokenInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            await _lock.WaitAsync();

            try
            {
                if (dataSetId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the DataSet ID.");
                }

                if (businessId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the Business ID.");
                }

                if (networkSageIDTokenInfoDTO == null || string.IsNullOrEmpty(networkSageIDTokenInfoDTO.UserSageIdEmail) || string.IsNullOrEmpty(networkSageIDTokenInfoDTO.SageIDclientId))
                {
                    throw new Exception("Pass a correctly formed NetworkSageIDTokenInfoDTO object including the ClientID for DorneNo and the Sage ID user Email.");
                }

                PrepareTokenStorage(networkSageIDTokenInfoDTO.UserSageIdEmail, dataSetId);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Calling GetSyncTask for SyncTaskId -> " + syncTaskID.ToString() + " / DataSetId ->" + dataSetId.ToString());

                // Returns the helper's string unchanged. This method neither reads nor changes
                // _processingSyncId, so it can run while a task is still open.
                return await SyncServiceHelper.GetSyncTask(syncTaskID, 
                                                             dataSetId, 
                                                             networkSageIDTokenInfoDTO.SageIDclientId, 
                                                             GetSageIDAuthScope(), 
                                                             GetSageIDAuthAudience(), 
                                                             SageIdServiceHelper.GetSageIDAuthBaseURL(_dorneNoEnvironment), 
                                                             networkSageIDTokenInfoDTO.UserSageIdEmail, 
                                                             networkSageIDTokenInfoDTO.Device, 
                                                             SageIdServiceHelper.BuildContextHintConnect(businessId, dataSetId, new List<string> { "erp" }, networkSageIDTokenInfoDTO.UserSageIdEmail), 
                                                             GetDorneNoAPISDKEnvironment(), 
                                                             GetDorneNoAPIBaseURL(), 
                                                             _tokenStorage, 
                                                             _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), 
                                                             _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), 
                                                             _webView2EnvironmentLocationPath,
                                                             networkSageIDTokenInfoDTO.SageIDLocale,
                                                             _keepSessionOpenedWebView2);
            }
            catch (Exception e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during sync task retrieval: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Fixed first page: skip 0 and take 10. Apart from that it behaves the same as the
        /// overload below.
        /// </summary>
        public async Task<string> QuerySyncTask(Guid dataSetId, Guid businessId, NetworkSageIDTokenInfoDTO networkSageIDTokenInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            await _lock.WaitAsync();

            try
            {
                if (dataSetId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the DataSet ID.");
                }

                if (businessId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the Business ID.");
                }

                if (networkSageIDTokenInfoDTO == null || String.IsNullOrEmpty(networkSageIDTokenInfoDTO.UserSageIdEmail) || String.IsNullOrEmpty(networkSageIDTokenInfoDTO.SageIDclientId))
                {
                    throw new Exception("Pass a correctly formed NetworkSageIDTokenInfoDTO object including the ClientID for DorneNo and the Sage ID user Email.");
                }

                PrepareTokenStorage(networkSageIDTokenInfoDTO.UserSageIdEmail, dataSetId);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Calling QuerySyncTask for the last 10 tasks on DataSetId ->" + dataSetId.ToString());

                // The 0 and 10 in the argument list are the skip and take values, matching the log
                // line above.
                return await SyncServiceHelper.QuerySyncTask(dataSetId, 
                                                             networkSageIDTokenInfoDTO.SageIDclientId, 
                                                             GetSageIDAuthScope(), 
                                                             GetSageIDAuthAudience(), 
                                                             SageIdServiceHelper.GetSageIDAuthBaseURL(_dorneNoEnvironment), 
                                                             networkSageIDTokenInfoDTO.UserSageIdEmail, 
                                                             networkSageIDTokenInfoDTO.Device, 
                                                             SageIdServiceHelper.BuildContextHintConnect(businessId, dataSetId, new List<string> { "erp" }, networkSageIDTokenInfoDTO.UserSageIdEmail), 
                                                             GetDorneNoAPISDKEnvironment(), 
                                                             GetDorneNoAPIBaseURL(), 
                                                             _tokenStorage, 
                                                             0, 
                                                             10, 
                                                             _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), 
                                                             _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), 
                                                             _webView2EnvironmentLocationPath,
                                                             networkSageIDTokenInfoDTO.SageIDLocale,
                                                             _keepSessionOpenedWebView2);
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during sync task query: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Same query with caller-chosen paging, forwarded without checks. For example, skip 10 and
        /// take 10 asks for the second group of ten tasks.
        /// </summary>
        public async Task<string> QuerySyncTask(Guid dataSetId, Guid businessId, NetworkSageIDTokenInfoDTO networkSageIDTokenInfoDTO, int numberOfTasksToSkip, int numberOfTasksReturned)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            await _lock.WaitAsync();

            try
            {
                if (dataSetId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the DataSet ID.");
                }

                if (businessId == Guid.Empty)
                {
                    throw new Exception("Create a DorneNo Dataset first and provide the Business ID.");
                }

                if (networkSageIDTokenInfoDTO == null || String.IsNullOrEmpty(networkSageIDTokenInfoDTO.UserSageIdEmail) || String.IsNullOrEmpty(networkSageIDTokenInfoDTO.SageIDclientId))
                {
                    throw new Exception("Pass a correctly formed NetworkSageIDTokenInfoDTO object including the ClientID for DorneNo and the Sage ID user Email.");
                }

                // Rekeys the store by email and dataset before the query, so the query uses the
                // tokens saved for that dataset.
                PrepareTokenStorage(networkSageIDTokenInfoDTO.UserSageIdEmail, dataSetId);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Calling QuerySyncTask for " + numberOfTasksReturned.ToString() + " tasks skipping " + numberOfTasksToSkip.ToString() + " on DataSetId ->" + dataSetId.ToString());

                return await SyncServiceHelper.QuerySyncTask(dataSetId, 
                                                             networkSageIDTokenInfoDTO.SageIDclientId, 
                                                             GetSageIDAuthScope(), 
                                                             GetSageIDAuthAudience(), 
                                                             SageIdServiceHelper.GetSageIDAuthBaseURL(_dorneNoEnvironment), 
                                                             networkSageIDTokenInfoDTO.UserSageIdEmail, 
                                                             networkSageIDTokenInfoDTO.Device, 
                                                             SageIdServiceHelper.BuildContextHintConnect(businessId, dataSetId, new List<string> { "erp" }, networkSageIDTokenInfoDTO.UserSageIdEmail), 
                                                             GetDorneNoAPISDKEnvironment(), 
                                                             GetDorneNoAPIBaseURL(), 
                                                             _tokenStorage, 
                                                             numberOfTasksToSkip, 
                                                             numberOfTasksReturned, 
                                                             _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE), 
                                                             _textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE), 
                                                             _webView2EnvironmentLocationPath,
                                                             networkSageIDTokenInfoDTO.SageIDLocale,
                                                             _keepSessionOpenedWebView2);
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during sync task query: " + LoggerHelper.ProcessExceptionForLog(ex));
                throw;
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Call this to Offboard & sync all the data
        /// </summary>
        /// <param name="businessId">The business ID that was obtained with at the login stage</param>
        /// <param name="instanceId">The instance ID that was obtained with at the login stage</param>
        /// <returns></returns>
        public async Task<bool> OffboardDorneNo(Guid businessId, Guid instanceId, ClientSageIdInfoDTO clientSageIdInfoDTO)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                // Built from the same settings as in DorneNoAuthorize. This method does not take
                // the static lock, so it can overlap a running sync call.
                SageSXSLogic sageSXSLogic = new SageSXSLogic(_dorneNoEnvironment,
                                                                                        _userID,
                                                                                        _textPersonalization,
                                                                                        _tokenStorageLocationPath,
                                                                                        _webView2EnvironmentLocationPath,
                                                                                        _ignoreStatusCheck,
                                                                                        _keepSessionOpenedWebView2);

                // Returns SageSXSLogic's result as is. _processingSyncId is not touched, so an
                // open task stays marked after offboarding.
                return await sageSXSLogic.OffboardInstanceConnectedBridge(businessId, instanceId, clientSageIdInfoDTO);
            }
            catch (Exception e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during offboarding: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }
        }

        /// <summary>
        /// This creates an empty sync message that we use to create the sync task on DorneNo
        /// </summary>
        /// <returns></returns>
        private SyncRequestMessage CreateEmptySyncMessage(String packageType)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            // Sets only the package type and the resource type; every other field keeps its
            // default value.
            return new SyncRequestMessage
            {
                Data = new SyncRequestData
                {
                    Attributes = new SyncRequestDataAttributes
                    {
                        PackageType = packageType
                    },
                    Type = "SyncTask"
                }
            };
        }


        /// <summary>
        /// This creates an upload message (that can be empty) that we use to update an existing Sync Task
        /// </summary>
        /// <param name="syncTaskId"></param>
        /// <param name="attachmentId"></param>
        /// <param name="uploadDetails"></param>
        /// <returns></returns>
        private UpdateSyncRequestModel CreateUpdateSyncMessage(Guid syncTaskId, String attachmentId, SummaryDetails uploadDetails)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            // Links the task to its attachment through Relationships and carries the counts in
            // Attributes.Summary. The type strings here are lowercase, unlike the create message's
            // "SyncTask", and each is sent exactly as written.
            UpdateSyncRequestModel updateSyncRequestModel = new UpdateSyncRequestModel
            {
                Data = new UpdateSyncData
                {
                    Id = syncTaskId,
                    Type = "synctask",
                    Attributes = new UpdateSyncAttributes()
                    {
                        Summary = uploadDetails
                    },
                    Relationships = new UpdateSyncRelationships()
                    {
                        Attachment = new UpdateSyncAttachment
                        {
                            Data = new SyncBaseModel()
                            {
                                Id = attachmentId,
                                Type = "attachment"
                            }
                        }
                    }
                }
            };

            return updateSyncRequestModel;
        }

        /// <summary>
        /// For Cloud Add-Un data can be in the database instead, this requires a new Tokenstorage location pointing there
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="datasetID"></param>
        public void UpdateTokenStorageLocation(String userID, Guid? datasetID)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                // Public route into PrepareTokenStorage. A null datasetID gives a location without
                // the dataset suffix.
                PrepareTokenStorage(userID, datasetID);
            }
            catch (Exception e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during token storage location update: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }
        }

        /// <summary>
        /// Building out tokenStorage, this just carries data about how and where we store the Access tokens for the app
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="datasetID"></param>
        /// <returns></returns>
        private void PrepareTokenStorage(String userID, Guid? datasetID)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

            try
            {
                // A blank configured path falls back to the folder of the executing assembly.
                string _tokenStorageLocation = String.IsNullOrWhiteSpace(_tokenStorageLocationPath) ? Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) : _tokenStorageLocationPath;

                // A blank user ID uses a fixed default file name. Otherwise the user ID itself
                // becomes the file name.
                var _tokenStorageLocationFull = String.IsNullOrWhiteSpace(userID) ? "StoreToken " : userID;

                _tokenStorageLocationFull = Path.Combine(_tokenStorageLocation, _tokenStorageLocationFull);

                if (datasetID != null)
                {
                    _tokenStorageLocationFull += "_" + ((Guid)datasetID).ToString();
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating new token storage with location " + _tokenStorageLocationFull);

                // A new helper is built only when the location changes, so repeated calls with the
                // same user and dataset keep the existing object and whatever it holds.
                if (_tokenStorage == null || _tokenStorage.StorageLocation != _tokenStorageLocationFull)
                {
                    _tokenStorage = new TokenStorageHelper(_tokenStorageLocationFull);
                }
            }
            catch (Exception e)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during token storage preparation: " + LoggerHelper.ProcessExceptionForLog(e));
                throw;
            }
        }

        /// <summary>
        /// Returned by CreateEmptySyncTask and holds the task ID, attachment ID and upload address
        /// that the upload and update calls need. UploadUri is a Uri, while UploadSyncZipFile takes
        /// the address as a string.
        /// </summary>
        public struct SyncTaskCreationResultInfo
        {
            public Guid SyncTaskId;
            public string AttachmentId;
            public Uri UploadUri;
        }
    }
}
