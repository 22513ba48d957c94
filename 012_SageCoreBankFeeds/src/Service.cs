/*
 * Exposes the library's COM-visible entry object, which caches the company, application and
 * credential details given to Initialize and passes each later operation to a short-lived worker
 * object. Initialize must run first. It stores the application and company info, and BuildAuth
 * then turns them and the ids into a DefaultBankCloudDetails whose endpoints come from
 * GetEndPoint. Each operation method builds a new OnBoardingWizard, BankWizard or
 * TransactionsManager from those cached fields, makes one call, closes the wizard and returns its
 * result. The synchronous migration methods run the asynchronous wizard calls on the thread pool
 * and block until they finish.
 */
using System;
using Sage.BankingCloud.Client.Defaults;
using Sage.BankingCloud.Common;
using Sage.BankingCloud.Common.BusinessLogic;
using Sage.Core.BankFeeds.Interfaces;
using Sage.Core.BankFeeds.Models;
using Sage.Core.Browser;
using Sage.BankingCloud.Client.Interfaces;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Net;
using Microsoft.Win32;

namespace Sage.Core.BankFeeds
{
    /// <summary>
    /// Banking Service shell. This is the entry point to the library. 
    /// See the <see cref="Interfaces.IService"/> for a detailed explanation of usage.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Service : IService
    {
        /// <summary>
        /// One static logger shared by every instance and named after the Service type.
        /// LogHelper.Initialize in the constructor configures it, and it is passed on to most
        /// wizard calls.
        /// </summary>
        private static log4net.ILog _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// the cached Banking Cloud auth credentials 
        /// </summary>
        private ApplicationInfo _appInfo;
        /// <summary>
        /// Credentials and endpoints built by Initialize. This is null until then, or when
        /// BuildAuth failed. SetupBankingAccount changes its TransactionStartDate, so that change
        /// carries over to later calls on this instance.
        /// </summary>
        private DefaultBankCloudDetails _auth;
        /// <summary>
        /// Company details from Initialize. BuildAuth reads CompanyName from this object, so it
        /// must be set before BuildAuth runs.
        /// </summary>
        private CompanyInfo _companyInformation;

        /// <summary>
        /// Message of the last exception caught in BuildAuth. Initialize reports it only when _auth
        /// came back null.
        /// </summary>
        private string _errorMessage = "";

        /// <summary>
        /// default constructor
        /// </summary>
        public Service()
        {
            // Sets TLS 1.2 for every connection made through ServicePointManager in the whole
            // process, not only for this object.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // LogHelper guards this with a flag, so creating several Service objects configures
            // log4net from the log4net.config beside the assembly only the first time.
            LogHelper.Initialize();
            _log.Info("OnBoardingWizard ->Initialize");
        }

        /// <summary>
        /// Implements <see cref="IService.Initialize(CompanyInfo,ApplicationInfo,string,string,string,string,string)"/>
        /// </summary>
        /// <param name="CompanyInformation"></param>
        /// <param name="AppInformation"></param>
        /// <param name="SigningKey"></param>
        /// <param name="OrganisationId"></param>
        /// <param name="CompanyId"></param>
        /// <param name="AdminUserId"></param>
        /// <param name="BankAccountId"></param>
        /// <returns>The initialize result, votes, errors, and warnings.</returns>

        public InitializeResult Initialize(CompanyInfo CompanyInformation, ApplicationInfo AppInformation, string SigningKey, string OrganisationId, string CompanyId, string AdminUserId, string BankAccountId)
        {
            // Both fields must be stored before BuildAuth. It reads _appInfo for the product id,
            // provider header, key storage and environment, and _companyInformation for
            // CompanyName.
            _companyInformation = CompanyInformation;

            _appInfo = AppInformation;

            // BuildAuth returns null instead of throwing when anything inside it fails, and leaves
            // the exception text in _errorMessage.
            _auth = BuildAuth(SigningKey, OrganisationId, CompanyId, AdminUserId, BankAccountId);
            
            // The signing key never reaches the log: it appears as *** when present and as empty
            // text otherwise, while the ids are logged as given.
            _log.Info("BuildAuth - SigningKey=" + (string.IsNullOrEmpty(SigningKey) ? "" : "***") + " OrganisationId= " + OrganisationId + " CompanyId= " + CompanyId+ " AdminUserId= " +  AdminUserId + " BankAccountId= " +  BankAccountId);
            
            //process Initialize
            InitializeResult result = new InitializeResult();
            // Failure is reported through the result instead of an exception. A successful build
            // adds no error message here.
            if (_auth == null)
            { 
                result.ErrorMessages.Add(_errorMessage);
            }

            return result;
        }

        /// <summary>
        /// Implements <see cref="IService.Onboarding(string)"/>
        /// </summary>
        /// <param name="AdminEmail"></param>        
        /// <returns>The onboarding result, votes, errors, and warnings.</returns>

        public OnboardingResult Onboarding(string AdminEmail)
        {
            // Requires Initialize to have run, because _appInfo is dereferenced just below and a
            // null _appInfo throws NullReferenceException. A fresh wizard is built from the cached
            // state on every call.
            OnBoardingWizard wizard = new OnBoardingWizard(_auth, _appInfo, _companyInformation, _log);

            // The product name comes from the cached application info, so onboarding uses the
            // product passed to Initialize.
            OnboardingResult result = wizard.Open(AdminEmail, _appInfo.ProductName);

            wizard.Close();

            return result;
        }

        /// <summary>
        /// Onboarding without form
        /// </summary>
        /// <param name="AdminEmail"></param>
        /// <returns></returns>
        public async Task<OnboardingResult> OnboardingWithoutForm(string AdminEmail)
        {
            OnBoardingWizard wizard = new OnBoardingWizard(_auth, _appInfo, _companyInformation, _log);

            // Same create, call and close sequence as Onboarding, but it awaits the wizard's
            // asynchronous Open2.
            OnboardingResult result = await wizard.Open2(AdminEmail, _appInfo.ProductName);

            wizard.Close();

            return result;
        }

        /// <summary>
        /// To migrate an organisation in banking service to authservice asynchronously
        /// </summary>
        /// <param name="bankingServiceOrgId"></param>
        /// <param name="authServiceOrgId"></param>
        /// <param name="authServiceOrgSigningKey"></param>
        /// <param name="bankingServiceCmpId"></param>
        /// <returns>The migration result</returns>
        public async Task<MigrateToAuthServResult> MigrateToAuthServiceAsync(string bankingServiceOrgId, string authServiceOrgId, string authServiceOrgSigningKey, string bankingServiceCmpId)
        {

            // The wizard still receives the cached credentials and info, but the organisation ids
            // and signing key for the migration come from the arguments.
            OnBoardingWizard onboardingWizard = new OnBoardingWizard(_auth, _appInfo, _companyInformation, _log);

            var migrateResult = await onboardingWizard.MigrateToAuthService(bankingServiceOrgId, authServiceOrgId, authServiceOrgSigningKey, bankingServiceCmpId);


            onboardingWizard.Close();

            return migrateResult;
        }

        /// <summary>
        /// To migrate an organisation in banking service to authservice
        /// </summary>
        /// <param name="bankingServiceOrgId"></param>
        /// <param name="authServiceOrgId"></param>
        /// <param name="authServiceOrgSigningKey"></param>
        /// <param name="bankingServiceCmpId"></param>
        /// <returns></returns>
        public MigrateToAuthServResult MigrateToAuthService(string bankingServiceOrgId, string authServiceOrgId, string authServiceOrgSigningKey, string bankingServiceCmpId)
        {
            OnBoardingWizard onboardingWizard = new OnBoardingWizard(_auth, _appInfo, _companyInformation, _log);
            MigrateToAuthServResult migrateResult=null;

            // Runs the asynchronous migration on a thread-pool thread and blocks the caller until
            // it completes. The lambda writes the outcome into migrateResult, and a failure
            // surfaces from Wait wrapped in an AggregateException.
            Task.Run(
                async () => migrateResult = await onboardingWizard.MigrateToAuthService(bankingServiceOrgId, authServiceOrgId, authServiceOrgSigningKey, bankingServiceCmpId)
            ).Wait();

            onboardingWizard.Close();

            return migrateResult;
        }

        /// <summary>
        /// To check whether a banking service organization was migrated to authservice
        /// </summary>
        /// <param name="bankingServiceOrganizationId"></param>
        /// <returns></returns>
        public async Task<MigrateToAuthServResult> CheckBankingServiceOrgMigratedToAuthServiceAsync(string bankingServiceOrganizationId)
        {
            OnBoardingWizard onboardingWizard = new OnBoardingWizard(_auth, _appInfo, _companyInformation, _log);
            MigrateToAuthServResult migrateResult =null;

            // The wizard is closed only after the awaited check has produced its answer.
            migrateResult = await onboardingWizard.CheckBankingServiceOrgMigratedToAuthServiceAsync(bankingServiceOrganizationId);

            onboardingWizard.Close();

            return migrateResult;
        }

        /// <summary>
        /// To check whether a banking service organization was migrated to authservice
        /// </summary>
        /// <param name="bankingServiceOrganizationId"></param>
        /// <returns></returns>
        public MigrateToAuthServResult CheckBankingServiceOrgMigratedToAuthService(string bankingServiceOrganizationId)
        {
            
            MigrateToAuthServResult migrateResult = null;
            OnBoardingWizard onboardingWizard = new OnBoardingWizard(_auth, _appInfo, _companyInformation, _log);

            // Blocking counterpart of the async check. The lambda copies the result out, and Wait
            // rethrows any failure inside an AggregateException.
            Task.Run(
                async () => migrateResult = await onboardingWizard.CheckBankingServiceOrgMigratedToAuthServiceAsync(bankingServiceOrganizationId)
            ).Wait();

            onboardingWizard.Close();

            return migrateResult;
        }

        /// <summary>
        /// Method that returns when creation of a new organization is done
        /// </summary>
        /// <param name="emailAdmin"></param>       
        public async Task<OnboardingResult> CreateNewOrganizationAuthService(string emailAdmin)
        {
            // Adds no behaviour of its own, because creating an organisation here is exactly the
            // form-less onboarding flow.
            return await OnboardingWithoutForm(emailAdmin);
        }
        /// <summary>
        /// Implements <see cref="IService.SetupBankingAccount(string)"/>
        /// </summary>
        /// <param name="TransactionDate"></param>
        /// <returns>The banking account result, votes, errors, and warnings.</returns>
        public BankAccountResult SetupBankingAccount(string TransactionDate)
        {
            string strTransactionDate = TransactionDate;
            DateTime dateTime;
            // A blank, whitespace-only or unparseable date leaves _auth.TransactionStartDate as it
            // was, which may be a value set by an earlier call.
            if (!string.IsNullOrWhiteSpace(strTransactionDate) )
            {
                // TryParse uses the current culture, so the same text can give a different day, or
                // fail, on machines with different regional settings.
                if (DateTime.TryParse(strTransactionDate, out dateTime))
                {
                    // Writes into the cached credentials object, so the date stays set for every
                    // later call that uses _auth.
                    _auth.TransactionStartDate = dateTime;
                }                                
            }

            // Each bank operation below creates its own BankWizard in the application's language
            // and closes it once the call returns.
            BankWizard wizard = new BankWizard(_appInfo.Language);

            // The web UI address is resolved per call, through the same environment and registry
            // rules that BuildAuth uses for the API endpoints.
            BankAccountResult result = wizard.Setup(_auth, _appInfo , _log, GetEndPoint("WebUIEndpoint"));

            wizard.Close();

            return result;
        }

        /// <summary>
        /// Implements <see cref="IService.ReauthBankingAccount"/>
        /// </summary>        
        /// <returns>The banking account result, votes, errors, and warnings.</returns>
        public BankAccountResult ReauthBankingAccount()
        {
            BankWizard wizard = new BankWizard(_appInfo.Language);

            // Re-authorisation passes the same wizard inputs as setup but leaves
            // TransactionStartDate untouched.
            BankAccountResult result = wizard.Reauth(_auth, _appInfo, _log, GetEndPoint("WebUIEndpoint"));

            wizard.Close();

            return result;
        }

        /// <summary>
        /// Implements <see cref="IService.KeyRefresh"/>
        /// </summary>        
        /// <returns>The banking account result, votes, errors, and warnings.</returns>
        public BankAccountResult KeyRefresh()
        {
            BankWizard wizard = new BankWizard(_appInfo.Language);

            // Unlike the other bank operations, this call hands no logger to the wizard.
            BankAccountResult result = wizard.KeyRefresh(_auth, _appInfo, GetEndPoint("WebUIEndpoint"));
            
            wizard.Close();

            return result;
        }

        /// <summary>
        /// Implements <see cref="IService.DeleteBankAccount"/>
        /// </summary>        
        /// <returns>The banking account result, votes, errors, and warnings.</returns>
        public BankAccountResult DeleteBankAccount()
        {
            BankWizard wizard = new BankWizard(_appInfo.Language);

            // Delete receives only the credentials and the logger, with no application info or UI
            // endpoint.
            BankAccountResult result = wizard.Delete(_auth, _log);

            wizard.Close();

            return result;
        }

        /// <summary>
        /// Implements <see cref="IService.GetBankAccountFieldOrObject"/>
        /// </summary>        
        /// <returns>The banking account result, votes, errors, and warnings.</returns>
        public BankAccountResult GetBankAccountFieldOrObject(string tcFieldName = "")
        {
            BankWizard wizard = new BankWizard(_appInfo.Language);

            // The default empty tcFieldName is forwarded as it is, and the same holds for the
            // other field getters below.
            BankAccountResult result = wizard.GetBankAccountFieldOrObject(_auth, _appInfo, _log, tcFieldName);

            wizard.Close();

            return result;
        }

        /// <summary>
        /// Implements <see cref="IService.GetBankFieldOrObject"/>
        /// </summary>        
        /// <returns>The banking account result, votes, errors, and warnings.</returns>
        public BankAccountResult GetBankFieldOrObject(string tcBankId, string tcFieldName = "")
        {
            BankWizard wizard = new BankWizard(_appInfo.Language);

            BankAccountResult result = wizard.GetBankFieldOrObject(_auth, _appInfo, _log, tcBankId, tcFieldName);

            wizard.Close();

            return result;
        }

        /// <summary>
        /// Implements <see cref="IService.GetOrganizationFieldOrObject"/>
        /// </summary>        
        /// <returns>The banking account result, votes, errors, and warnings.</returns>
        public BankAccountResult GetOrganizationFieldOrObject(string tcFieldName = "")
        {
            BankWizard wizard = new BankWizard(_appInfo.Language);

            BankAccountResult result = wizard.GetOrganizationFieldOrObject(_auth, _appInfo, _log, tcFieldName);

            wizard.Close();

            return result;
        }

        /// <summary>
        /// Implements <see cref="IService.GetCompanyFieldOrObject"/>
        /// </summary>        
        /// <returns>The banking account result, votes, errors, and warnings.</returns>
        public BankAccountResult GetCompanyFieldOrObject(string tcFieldName = "")
        {            
            BankWizard wizard = new BankWizard(_appInfo.Language);

            BankAccountResult result = wizard.GetCompanyFieldOrObject(_auth, _appInfo, _log, tcFieldName);

            wizard.Close();

            return result;
        }

        /// <summary>
        /// Implements <see cref="IService.CreateCompany"/>
        /// </summary>        
        /// <returns>The banking account result, votes, errors, and warnings.</returns>
        public OnboardingResult CreateCompany(string tcName, string tcTaxNumber, string tcContactTelNo, string tcExternalId, string tcStandardIndustrialCode, string tcCrmId, string tcZipCode, string  tcUserId, string tcLanguage)
        {
            // Blank optional fields are sent as the literal four-letter text null, not as empty
            // text. For example, a tcZipCode of three spaces becomes "null". Name, tax number,
            // telephone and language are passed on unchanged even when blank.
            if (string.IsNullOrWhiteSpace(tcExternalId))
            {
                tcExternalId = "null";
            }

            if (string.IsNullOrWhiteSpace(tcStandardIndustrialCode))
            {
                tcStandardIndustrialCode = "null";
            }

            if (string.IsNullOrWhiteSpace(tcCrmId))
            {
                tcCrmId = "null";
            }

            if (string.IsNullOrWhiteSpace(tcZipCode))
            {
                tcZipCode = "null";
            }

            if (string.IsNullOrWhiteSpace(tcUserId))
            {
                tcUserId = "null";
            }
           

            BankWizard wizard = new BankWizard(_appInfo.Language);

            OnboardingResult result = wizard.CreateCompany(_auth, _appInfo, _log, tcName, tcTaxNumber, tcContactTelNo, tcExternalId, tcStandardIndustrialCode, tcCrmId, tcZipCode, tcUserId, tcLanguage);

            wizard.Close();

            return result;
        }

        /// <summary>
        /// Implements <see cref="IService.GetTransactions"/>
        /// </summary>
        /// <param name="StartIndex"></param>
        /// <param name="EndIndex"></param>
        /// <returns>The transactions result, votes, errors, and warnings.</returns>
        public TransactionsResult GetTransactions(int StartIndex, int EndIndex)
        {
            // Creates a new manager per call and hands it the cached credentials, the requested
            // index range and the application language. The range is forwarded without any check
            // here.
            TransactionsManager transactionsManager = new TransactionsManager();

            return transactionsManager.GetTransactions(_auth, StartIndex, EndIndex, _log,_appInfo.Language);
        }

        /// <summary>
        /// Builds an authentication object to be used with the bank cloud API
        /// </summary>
        /// <param name="SigningKey"></param>
        /// <param name="OrganisationId"></param>
        /// <param name="CompanyId"></param>
        /// <param name="AdminUserId"></param>
        /// <param name="BankAccountId"></param>
        /// <returns></returns>
        private DefaultBankCloudDetails BuildAuth(string SigningKey, string OrganisationId, string CompanyId, string AdminUserId, string BankAccountId)
        {
            // Any exception in this block becomes a null return. That includes a
            // NullReferenceException when _appInfo is null (GetEndPoint reads
            // _appInfo.Environment) or when _companyInformation is null.
            try
            {
                // Product id and provider header fall back to fixed default texts when the
                // application info lacks them. Each of the three API endpoints is resolved by
                // GetEndPoint, the region is always EU and the bank name starts empty.
                DefaultBankCloudDetails auth = new DefaultBankCloudDetails()
                {
                    ProductID = !string.IsNullOrEmpty(_appInfo?.ProductID) ? _appInfo.ProductID : "YOUR_PRODUCT_ID",
                    ProviderHeader = !string.IsNullOrEmpty(_appInfo?.ProviderHeader) ? _appInfo.ProviderHeader : "YOUR_PROVIDER_HEADER",
                    APIEndpoint = GetEndPoint("apiEndPoint"),
                    APITokenServiceEndpoint = GetEndPoint("apiTokenServiceEndpoint"),
                    APIAuthEndpoint = GetEndPoint("apiAuthEndpoint"),
                    OrgID = OrganisationId,
                    CompanyID = CompanyId,
                    AdminUserID = AdminUserId,
                    CompanyName = _companyInformation.CompanyName,
                    BankAccountID = BankAccountId,
                    APIRegion = "EU",
                    BankName = "",
                };

                // Check signing key
                auth.SigningKey = _appInfo?.KeyStorage ?? new DefaultKeyStorage(new DefaultLogger());
                // Only a DefaultKeyStorage, whether newly created or supplied by the caller,
                // receives the SigningKey argument, and only when that text is not blank. Any
                // other KeyStorage is used as it is.
                if (auth.SigningKey is DefaultKeyStorage
                    && !string.IsNullOrWhiteSpace(SigningKey))
                    auth.SigningKey.WriteKey(SigningKey);

                // _errorMessage is not reset on success, but Initialize ignores it because _auth
                // is then non-null.
                return auth;
            }
            catch (Exception ex)
            {
                // Only the message is kept and the exception itself is dropped. Initialize copies
                // this text into its result.
                _errorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Obtains the corresponding endpoint for the specified environment
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        private string GetEndPoint(string Url)
        {

            // An explicit Environment in the application info takes precedence. The registry is
            // read only when Environment is null or empty.
            if (!string.IsNullOrEmpty(_appInfo.Environment))
            {
                // Url is a key name, not an address, and it is matched case-sensitively. BuildAuth
                // uses apiEndPoint, apiAuthEndpoint and apiTokenServiceEndpoint, and the bank
                // wizard calls use WebUIEndpoint. Any other key yields an empty string.
                switch (Url)
                {
                    case "apiEndPoint":
                        // Environment names are compared exactly. SANDBOX, QA, PP and PR each pick
                        // their own address, and anything else, such as lowercase qa, falls to the
                        // default, which in every group matches PR.
                        switch (_appInfo.Environment)
                        {
                            case "SANDBOX":
                                return "https://sandbox.feeds-gateway.example/api/v1";

                            case "QA":
                                return "https://qa.feeds-gateway.example";

                            case "PP":
                                return "https://pp.feeds-gateway.example";

                            case "PR":
                                return "https://feeds-gateway.example";

                            default:
                                return "https://feeds-gateway.example";
                        }

                    case "apiAuthEndpoint":
                        switch (_appInfo.Environment)
                        {
                            case "SANDBOX":
                                return "https://sandbox.auth-gateway.example/auth-v1";

                            case "QA":
                                return "https://qa.auth-gateway.example/auth-v1";

                            case "PP":
                                return "https://pp.auth-gateway.example/auth-v1";

                            case "PR":
                                return "https://auth-gateway.example/auth-v1";

                            default:
                                return "https://auth-gateway.example/auth-v1";
                        }

                    case "apiTokenServiceEndpoint":
                        switch (_appInfo.Environment)
                        {
                            case "SANDBOX":
                                return "https://qa.token-gateway.example/api/v1";

                            case "QA":
                                return "https://qa.token-gateway.example/api/v1";

                            case "PP":
                                return "https://pp.token-gateway.example/api/v1";

                            case "PR":
                                return "https://www.token-gateway.example/api/v1";

                            default:
                                return "https://www.token-gateway.example/api/v1";
                        }

                    case "WebUIEndpoint":
                        switch (_appInfo.Environment)
                        {
                            case "SANDBOX":
                                return "https://sandbox.portal-gateway.example";

                            case "QA":
                                return "https://qa.portal-gateway.example";

                            case "PP":
                                return "https://pp.portal-gateway.example";

                            case "PR":
                                return "https://portal-gateway.example";

                            default:
                                return "https://portal-gateway.example";
                        }
                    default:
                        return "";
                }
            }

            // mode first holds the MODE registry value and is then reused for the endpoint read
            // from the matching subkey.
            string mode = "";
            // These are per-user settings. A missing key or MODE value leaves mode empty, which
            // leads to the built-in defaults below.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Sage\2070\Bank Feeds");
            if (rk != null)
            {
                mode = rk.GetValue("MODE", string.Empty).ToString();
            }

            if(!string.IsNullOrEmpty(mode))
            {
                // MODE names a subkey under the same path, and the value read there is named after
                // the Url key. For example, with no Environment set, MODE set to QA and a QA
                // subkey holding an apiEndPoint value, that value is returned as the API endpoint.
                rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Sage\2070\Bank Feeds\" + mode);
                if (rk != null)
                {
                    // If the subkey has no value for this key, GetValue's empty default leaves
                    // mode empty, so the default below is used.
                    mode = rk.GetValue(Url, string.Empty).ToString();
                }
                else
                {
                    // A MODE that names a subkey which does not exist also falls back to the
                    // defaults instead of failing.
                    mode = "";
                }
            }

            // These fallbacks are the same addresses that the PR environment gives above.
            if (string.IsNullOrEmpty(mode))
            {
                switch (Url)
                {
                    case "apiEndPoint":
                        return "https://feeds-gateway.example";

                    case "apiAuthEndpoint":
                        return "https://auth-gateway.example/auth-v1";

                    case "apiTokenServiceEndpoint":
                        return "https://www.token-gateway.example/api/v1";

                    case "WebUIEndpoint":
                        return "https://portal-gateway.example";

                    default:
                        return "";
                }
            }
            else
                return mode;
        }
    }
}
