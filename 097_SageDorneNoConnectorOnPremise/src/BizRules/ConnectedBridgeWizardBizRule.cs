/*
 * Holds the wizard's state for setting up a connected bridge and routes each step to one of five
 * product logic objects, chosen by _IntendedUsage. One shared instance, reached through Instance,
 * carries the DTOs and flags the wizard fills in. Each logic object is built lazily from the
 * environment, the user email and the path fields on first use, so those fields and
 * _clientSageIdInfoDTO must be set before any routed call. PerformSageIdLogin stores the access
 * token in the client DTO. PerformConnectedBridgeCreation copies the returned IDs into private
 * fields, which the Get accessors expose and guard with "not completed" exceptions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    /// <summary>
    /// All wizard data lives in public mutable fields of one process-wide instance rather than
    /// being passed between calls, so every caller that uses Instance sees and changes the same
    /// state.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ConnectedBridgeWizardBizRule
    {
        /// <summary>
        /// Backing field for the lazy singleton; it stays null until Instance is first read, or
        /// again after ClearInstance.
        /// </summary>
        private static ConnectedBridgeWizardBizRule _instance;

        /// <summary>
        /// Dropping the instance also drops the cached logic objects and all created IDs, so the
        /// next read of Instance starts from field defaults: SXPOnly usage, FINISHED_CANCEL and
        /// empty GUIDs.
        /// </summary>
        public static void ClearInstance()
        {
            _instance = null;
        }

        public static ConnectedBridgeWizardBizRule Instance
        {
            get
            {
                // The check and the assignment are not guarded by a lock, so the instance is
                // created on first access from whichever thread reads it.
                if (_instance == null)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(Instance)), "Creating new ConnectedBridgeWizardBizRule instance");
                    try
                    {
                        _instance = new ConnectedBridgeWizardBizRule();
                    }
                    catch (Exception e)
                    {
                        // A failed construction is only logged, not rethrown: Instance then
                        // returns null, and the next read tries again because _instance is still
                        // null.
                        _lastProcessedError = LoggerHelper.ProcessExceptionForLog(e);
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(Instance)), $"Error creating new ConnectedBridgeWizardBizRule instance: {_lastProcessedError}");
                    }
                }

                return _instance;
            }
        }


        public DorneNoConnectorTextPersonalizationBaseSXS _textPersonalization;
        public string _tokenStorageLocationPath;
        public string _webView2EnvironmentLocationPath;

        /// <summary>
        /// Only the backing field is read when building a logic object, so setting this after a
        /// logic object exists changes nothing for that object; only a fresh instance picks up the
        /// new environment.
        /// </summary>
        public SageSXSLogic.SageSXSEnvironment _workingEnvironment
        {
            get { return workingEnvironment; }
            set
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(_workingEnvironment)), $"Changing ConnectedBridgeWizardBizRule environment to {value.ToString()}");
                workingEnvironment = value;
            }
        }
        public bool _ignoreServiceStatusCheck;

        /// <summary>
        /// Defaults to true and is passed to every logic object's constructor at creation time.
        /// </summary>
        public bool _keepSessionOpenedWebView2 = true;

        /// <summary>
        /// An auto-property of an enum whose first member is ConnectedBridge_SXPOnly, so an
        /// instance nobody has configured behaves as SXPOnly in every switch below.
        /// </summary>
        public WizardIntendedUsage _IntendedUsage { get; set; }


        public AccountInfoDTO _accountInfoDTO;
        public CompanyInfoDTO _companyInfoDTO;
        public ClientSageIdInfoDTO _clientSageIdInfoDTO;
        public SageUserInfoDTO _SageUserInfoDTO;
        public LicensingInfoDTO _licensingInfoDTO;
        public SuscriptionInfoDTO _suscriptionInfoDTO;
        public NetworkSageIDTokenInfoDTO _networkSageIDTokenInfoDTO;
        public DorneNoInfoDTO _DorneNoInfoDTO;
        public UserManagementInfoDTO _userManagementInfoDTO;

        public FindityChartOfAccounts _defaultFindityChartOfAccounts;
        public List<FindityDimension> _defaultFindityDimensions;
        public Dictionary<string, FindityDimensionValues> _defaultFindityDimensionValues;

        public bool _showUserManagementStep;
        public bool _allowEmptyUserManagement;
        public bool _allowEditingCompanyData;
        public bool _allowEditingSageIDAccount;

        /// <summary>
        /// Starts as FINISHED_CANCEL, so closing the wizard counts as a cancel unless another value
        /// is stored here first.
        /// </summary>
        public ReasonForWizardClosing reasonForWizardClosing = ReasonForWizardClosing.FINISHED_CANCEL;

        /// <summary>
        /// The created IDs start as Guid.Empty and are only overwritten by
        /// PerformConnectedBridgeCreation; the getters treat Guid.Empty (or an empty string) as
        /// "not provisioned yet".
        /// </summary>
        private Guid createdDataSetIDAdditionalProduct = Guid.Empty;
        private Guid createdTenantIDAdditionalProduct = Guid.Empty;
        private Guid createdInstaceIDAdditionalProduct = Guid.Empty;
        private Guid createdTenantIDBaseProduct = Guid.Empty;
        private Guid createdInstaceIDBaseProduct = Guid.Empty;

        private Guid createdBusinessID = Guid.Empty;
        private Guid createdAccountID = Guid.Empty;
        /// <summary>
        /// Nullable because the authorize result's organization and company IDs are nullable; a
        /// null differs from Guid.Empty, which changes what the matching getters do.
        /// </summary>
        private Guid? createdOrganizationID = Guid.Empty;
        private Guid createdUserID = Guid.Empty;
        private Guid createdProductSubscriptionID = Guid.Empty;
        private Guid? createdCompanyID = Guid.Empty;
        private string createdFindityCompanyID = string.Empty;
        private string findityChartOfAccounts = string.Empty;
        private string createdRawResponse = string.Empty;
        private string createdAddressRawResponse = string.Empty;

        private SageSXSLogic.SageSXSEnvironment workingEnvironment;

        /// <summary>
        /// Each of the five logic objects uses a double-underscore backing field and a lazy
        /// property; only the one matching _IntendedUsage is normally created.
        /// </summary>
        private SageConnectLogic __sageConnectBizRule;
        
        private SageConnectLogic _sageConnectBizRule
        {
            get
            {
                if (__sageConnectBizRule == null)
                {
                    // Reads _clientSageIdInfoDTO.UserSageIdEmail, so the DTO must be non-null at
                    // first access or a NullReferenceException follows; the values captured here
                    // are fixed for the life of this object.
                    __sageConnectBizRule = new SageConnectLogic(workingEnvironment, _clientSageIdInfoDTO.UserSageIdEmail, _textPersonalization, _tokenStorageLocationPath, _webView2EnvironmentLocationPath, _ignoreServiceStatusCheck, _keepSessionOpenedWebView2);
                }
                return __sageConnectBizRule;
            }
        }

        private SageSXSLogic __sageSXSBizRule;
        
        private SageSXSLogic _sageSXSBizRule
        {
            get
            {
                if (__sageSXSBizRule == null)
                {
                    __sageSXSBizRule = new SageSXSLogic(workingEnvironment, _clientSageIdInfoDTO.UserSageIdEmail, _textPersonalization, _tokenStorageLocationPath, _webView2EnvironmentLocationPath, _ignoreServiceStatusCheck, _keepSessionOpenedWebView2);
                }
                return __sageSXSBizRule;
            }
        }

        private SageExpensesLogic __sageExpensesBizRule;
        
        private SageExpensesLogic _sageExpensesBizRule
        {
            get
            {
                if (__sageExpensesBizRule == null)
                {
                    __sageExpensesBizRule = new SageExpensesLogic(workingEnvironment, _clientSageIdInfoDTO.UserSageIdEmail, _textPersonalization, _tokenStorageLocationPath, _webView2EnvironmentLocationPath, _ignoreServiceStatusCheck, _keepSessionOpenedWebView2);
                }
                return __sageExpensesBizRule;
            }
        }

        private SageCopilotLogic __sageCopilotBizRule;
        
        private SageCopilotLogic _sageCopilotBizRule
        {
            get
            {
                if (__sageCopilotBizRule == null)
                {
                    __sageCopilotBizRule = new SageCopilotLogic(workingEnvironment, _clientSageIdInfoDTO.UserSageIdEmail, _textPersonalization, _tokenStorageLocationPath, _webView2EnvironmentLocationPath, _ignoreServiceStatusCheck, _keepSessionOpenedWebView2);
                }
                return __sageCopilotBizRule;
            }
        }

        private SFALogic __sfaBizRule;
        
        private SFALogic _sfaBizRule
        {
            get
            {
                if (__sfaBizRule == null)
                {
                    __sfaBizRule = new SFALogic(workingEnvironment, _clientSageIdInfoDTO.UserSageIdEmail, _textPersonalization, _tokenStorageLocationPath, _webView2EnvironmentLocationPath, _ignoreServiceStatusCheck, _keepSessionOpenedWebView2);
                }
                return __sfaBizRule;
            }
        }

        /// <summary>
        /// Static, so it survives ClearInstance and holds the text of the most recent recorded
        /// failure from any instance.
        /// </summary>
        public static string _lastProcessedError { get; private set; }



        /// <summary>
        /// The two force flags can only turn editing permission off for the check: with
        /// _allowEditingCompanyData true and forceCompanyChecks true, the logic receives false.
        /// With _allowEditingCompanyData false, it receives false whatever the flag is.
        /// </summary>
        public void CheckMandatoryData(bool forceCompanyChecks = false, bool forceSageIDChecks = false)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CheckMandatoryData)), "Starting");
            try
            {
                switch (_IntendedUsage)
                {
                    case WizardIntendedUsage.ConnectedBridge_SageConnect:
                    case WizardIntendedUsage.ConnectedBridge_Combined:
                        // SageConnect and Combined share one path and are the only usages whose
                        // check also receives _DorneNoInfoDTO and _networkSageIDTokenInfoDTO.
                        _sageConnectBizRule.CheckMandatoryDataForDorneNoAuthorize(_clientSageIdInfoDTO, _DorneNoInfoDTO, _SageUserInfoDTO, _suscriptionInfoDTO, _licensingInfoDTO, _companyInfoDTO, _networkSageIDTokenInfoDTO, _accountInfoDTO, _allowEditingCompanyData && !forceCompanyChecks, _allowEditingSageIDAccount && !forceSageIDChecks);
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SXPOnly:
                        // The SXPOnly check receives neither _DorneNoInfoDTO nor
                        // _networkSageIDTokenInfoDTO. Those two are only validated for SageConnect
                        // and Combined.
                        _sageSXSBizRule.CheckMandatoryDataForSageConnectedBridgeAuthorize(_clientSageIdInfoDTO, _SageUserInfoDTO, _suscriptionInfoDTO, _licensingInfoDTO, _companyInfoDTO,  _accountInfoDTO, _allowEditingCompanyData && !forceCompanyChecks, _allowEditingSageIDAccount && !forceSageIDChecks);
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SageExpenses:
                        _sageExpensesBizRule.CheckMandatoryDataForSageExpensesAuthorize(_clientSageIdInfoDTO, _SageUserInfoDTO, _suscriptionInfoDTO, _licensingInfoDTO, _companyInfoDTO,  _accountInfoDTO, _allowEditingCompanyData && !forceCompanyChecks, _allowEditingSageIDAccount && !forceSageIDChecks);
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SageCopilot:
                        _sageCopilotBizRule.CheckMandatoryDataForSageCopilotAuthorize(_clientSageIdInfoDTO, _SageUserInfoDTO, _suscriptionInfoDTO, _licensingInfoDTO, _companyInfoDTO,  _accountInfoDTO, _allowEditingCompanyData && !forceCompanyChecks, _allowEditingSageIDAccount && !forceSageIDChecks);
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SFA:
                        _sfaBizRule.CheckMandatoryDataForSFAAuthorize(_clientSageIdInfoDTO, _SageUserInfoDTO, _suscriptionInfoDTO, _licensingInfoDTO, _companyInfoDTO,  _accountInfoDTO, _allowEditingCompanyData && !forceCompanyChecks, _allowEditingSageIDAccount && !forceSageIDChecks);
                        break;
                    // Reached only for a value outside the six enum members, for example a cast
                    // integer.
                    default:
                        throw new ArgumentException("Invalid Intended Usage");
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CheckMandatoryData)), "Done checking");
            }
            catch (Exception ex)
            {
                _lastProcessedError = LoggerHelper.ProcessExceptionForLog(ex);
                throw;
            }
        }

        /// <summary>
        /// No try/catch here, so a failure, including the SXPOnly NotSupportedException, leaves
        /// _lastProcessedError unchanged.
        /// </summary>
        public string GetSXPEndServiceWebAppUrl()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXPEndServiceWebAppUrl)), "Starting");

            switch (_IntendedUsage)
            {
                case WizardIntendedUsage.ConnectedBridge_SageConnect:
                case WizardIntendedUsage.ConnectedBridge_Combined:
                    // For SageConnect and Combined the result is the DorneNo app base URL with
                    // "/home" appended; the other usages return their base URL as given.
                    return _sageConnectBizRule.GetDorneNoAppBaseURL() + "/home";
                case WizardIntendedUsage.ConnectedBridge_SXPOnly:
                    throw new NotSupportedException("SXP Only Mode does not have a defined Web URL");
                case WizardIntendedUsage.ConnectedBridge_SageExpenses:
                    return _sageExpensesBizRule.GetSageExpensesWebAppBaseURL();
                case WizardIntendedUsage.ConnectedBridge_SageCopilot:
                    return _sageCopilotBizRule.GetSageCopilotWebAppBaseURL();
                case WizardIntendedUsage.ConnectedBridge_SFA:
                    return _sfaBizRule.GetSFAWebAppBaseURL();
                default:
                    throw new ArgumentException("Invalid Intended Usage");
            }
        }

        public async Task<bool> PerformSageIdLogin()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(PerformSageIdLogin)), "Starting");

            try
            {
                // This check runs before the switch because each logic property dereferences
                // _clientSageIdInfoDTO while creating its object.
                if (_clientSageIdInfoDTO == null)
                {
                    throw new ArgumentException("Client Sage Id Info is mandatory");
                }

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(PerformSageIdLogin)), "Calling Biz Rule");
                System.Security.SecureString accessToken;
                switch (_IntendedUsage)
                {
                    case WizardIntendedUsage.ConnectedBridge_SageConnect:
                    case WizardIntendedUsage.ConnectedBridge_Combined:
                        // Every usage calls SageIdLogin with the same three arguments; only the
                        // receiving logic object differs.
                        accessToken = await _sageConnectBizRule.SageIdLogin(_clientSageIdInfoDTO, false, _clientSageIdInfoDTO.UserSageIdEmail);
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SXPOnly:
                        accessToken = await _sageSXSBizRule.SageIdLogin(_clientSageIdInfoDTO, false, _clientSageIdInfoDTO.UserSageIdEmail);
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SageExpenses:
                        accessToken = await _sageExpensesBizRule.SageIdLogin(_clientSageIdInfoDTO, false, _clientSageIdInfoDTO.UserSageIdEmail);
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SageCopilot:
                        accessToken = await _sageCopilotBizRule.SageIdLogin(_clientSageIdInfoDTO, false, _clientSageIdInfoDTO.UserSageIdEmail);
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SFA:
                        accessToken = await _sfaBizRule.SageIdLogin(_clientSageIdInfoDTO, false, _clientSageIdInfoDTO.UserSageIdEmail);
                        break;
                    default:
                        throw new ArgumentException("Invalid Intended Usage");
                }
                
                // A null token is reported as false rather than thrown, so callers must test the
                // returned bool. Only a successful login overwrites the token stored in the client
                // DTO.
                if (accessToken != null)
                {
                    _clientSageIdInfoDTO.UserSageIdAccessToken = accessToken;
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(PerformSageIdLogin)), "Success");
                    return true;
                }
                else
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(PerformSageIdLogin)), "Error");
                    return false;
                }
            }
            catch (Exception ex)
            {
                _lastProcessedError = LoggerHelper.ProcessExceptionForLog(ex);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(PerformSageIdLogin)), $"Error performing SageID login : {LoggerHelper.ProcessExceptionForLog(ex)}");
                throw;
            }
        }

        /// <summary>
        /// Runs the selected authorization, then records the resulting IDs; nothing here resets
        /// earlier values, so fields this run does not set keep whatever an earlier run stored.
        /// </summary>
        public async Task PerformConnectedBridgeCreation(Action<string> feedbackCallback)
        {
            try
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(PerformConnectedBridgeCreation)), "Starting");

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(PerformConnectedBridgeCreation)), "Calling BizRule for DorneNo Authorisation");
                SageSXSLogic.SageConnectedBridgeOnboardingResultInfo authorizeResultInfo;
                switch (_IntendedUsage)
                {

                    case WizardIntendedUsage.ConnectedBridge_SageConnect:
                    case WizardIntendedUsage.ConnectedBridge_Combined:
                        authorizeResultInfo = await _sageConnectBizRule.DorneNoAuthorize(_clientSageIdInfoDTO, _DorneNoInfoDTO, _SageUserInfoDTO, _suscriptionInfoDTO, _licensingInfoDTO, _companyInfoDTO, _networkSageIDTokenInfoDTO, _accountInfoDTO, _userManagementInfoDTO, feedbackCallback, false, true, false);
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SXPOnly:
                        // The SXPOnly authorization takes two trailing booleans, where the other
                        // usages take three.
                        authorizeResultInfo = await _sageSXSBizRule.SageConnectedBridgeAuthorization(_clientSageIdInfoDTO, _DorneNoInfoDTO, _SageUserInfoDTO, _suscriptionInfoDTO, _licensingInfoDTO, _companyInfoDTO, _networkSageIDTokenInfoDTO, _accountInfoDTO,  _userManagementInfoDTO, feedbackCallback, false, true);
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SageExpenses:
                        // SageExpenses alone returns a wrapper result, and it alone passes the
                        // default chart of accounts, dimensions and dimension values. The inner
                        // bridge result is unwrapped below, and the Findity company ID and raw
                        // chart response are kept for their getters.
                        SageExpensesLogic.SageExpensesSXSOnboardingResultInfo onboardingResultInfo = await _sageExpensesBizRule.SageExpensesAuthorize(_clientSageIdInfoDTO, _SageUserInfoDTO, _suscriptionInfoDTO, _licensingInfoDTO, _companyInfoDTO, _accountInfoDTO,  _userManagementInfoDTO, _defaultFindityChartOfAccounts, _defaultFindityDimensions, _defaultFindityDimensionValues, feedbackCallback, false, true, false);
                        authorizeResultInfo = onboardingResultInfo.sageConnectedBridgeOnboardingResultInfo;
                        createdFindityCompanyID = onboardingResultInfo.findityCompanyId;
                        findityChartOfAccounts = onboardingResultInfo.chartOfAccountsRawResponse;
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SageCopilot:
                        authorizeResultInfo = await _sageCopilotBizRule.SageCopilotAuthorize(_clientSageIdInfoDTO, _SageUserInfoDTO, _suscriptionInfoDTO, _licensingInfoDTO, _companyInfoDTO, _accountInfoDTO,  _userManagementInfoDTO, feedbackCallback, false, true, false);
                        break;
                    case WizardIntendedUsage.ConnectedBridge_SFA:
                        authorizeResultInfo = await _sfaBizRule.SFAAuthorize(_clientSageIdInfoDTO, _SageUserInfoDTO, _suscriptionInfoDTO, _licensingInfoDTO, _companyInfoDTO, _accountInfoDTO,  _userManagementInfoDTO, feedbackCallback, false, true, false);
                        break;
                    default:
                        throw new ArgumentException("Invalid Intended Usage");
                }

                // Enumerable.First throws InvalidOperationException when no license is flagged as
                // main product; that exception is recorded and rethrown like any authorization
                // failure.
                String mainProduct = _licensingInfoDTO.Licenses.First(L => L.IsMainProduct).Product;

                // Instances whose Product equals the main product fill the base-product fields,
                // and every other instance fills the additional-product fields. With several
                // non-main instances, the last one in the list wins.
                foreach (SageSXSLogic.SageConnectedBridgeProductInstancesOnboardingResultInfo productInstance in authorizeResultInfo.ProductInstances)
                {
                    if (productInstance.Product == mainProduct)
                    {
                        createdTenantIDBaseProduct = productInstance.TenantIdProduct;
                        createdInstaceIDBaseProduct = productInstance.InstanceIdProduct;
                    }
                    else
                    {
                        createdDataSetIDAdditionalProduct = productInstance.DataSetIdProduct;
                        createdTenantIDAdditionalProduct = productInstance.TenantIdProduct;
                        createdInstaceIDAdditionalProduct = productInstance.InstanceIdProduct;
                    }
                }

                createdBusinessID = authorizeResultInfo.BusinessId;
                createdAccountID = authorizeResultInfo.AccountId;
                createdOrganizationID = authorizeResultInfo.OrganizationId;
                createdUserID = authorizeResultInfo.UserId;
                createdProductSubscriptionID = authorizeResultInfo.ProductSubscriptionId;
                createdRawResponse = authorizeResultInfo.RawResponse;
                createdAddressRawResponse = authorizeResultInfo.AddressRawResponse;
                createdCompanyID = authorizeResultInfo.CompanyId;
            }
            catch (Exception ex)
            {
                _lastProcessedError = LoggerHelper.ProcessExceptionForLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Throws only when both this ID and the business ID are empty. After a provisioning that
        /// yields a business ID but no additional product, it returns Guid.Empty instead of
        /// throwing.
        /// </summary>
        public Guid GetAdditionalProductDatasetID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetAdditionalProductDatasetID)), "Starting");
            if (createdDataSetIDAdditionalProduct == Guid.Empty && createdBusinessID == Guid.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdDataSetIDAdditionalProduct;
        }

        public Guid GetAdditionalProductTenantID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetAdditionalProductTenantID)), "Starting");
            if (createdTenantIDAdditionalProduct == Guid.Empty && createdBusinessID == Guid.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdTenantIDAdditionalProduct;
        }

        public Guid GetBaseProductTenantID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetBaseProductTenantID)), "Starting");
            if (createdTenantIDBaseProduct == Guid.Empty && createdBusinessID == Guid.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdTenantIDBaseProduct;
        }

        /// <summary>
        /// The business ID is the marker the product-level getters use to tell "not provisioned"
        /// from "provisioned without that product".
        /// </summary>
        public Guid GetSXSBusinessID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSBusinessID)), "Starting");
            if (createdBusinessID == Guid.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdBusinessID;
        }

        public Guid GetAdditionalProductInstanceID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetAdditionalProductInstanceID)), "Starting");
            if (createdInstaceIDAdditionalProduct == Guid.Empty && createdBusinessID == Guid.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdInstaceIDAdditionalProduct;
        }

        public Guid GetBaseProductInstanceID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetBaseProductInstanceID)), "Starting");
            if (createdInstaceIDBaseProduct == Guid.Empty && createdBusinessID == Guid.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdInstaceIDBaseProduct;
        }


        public Guid GetSXSAccountID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSAccountID)), "Starting");
            if (createdAccountID == Guid.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdAccountID;
        }

        public Guid? GetSXSOrganizationID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSOrganizationID)), "Starting");
            // Comparing a Guid? with Guid.Empty is false for null, so a null organization ID from
            // the result is returned as null, while the initial Guid.Empty still throws.
            if (createdOrganizationID == Guid.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdOrganizationID;
        }

        public Guid GetSXSUserID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSUserID)), "Starting");
            if (createdUserID == Guid.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdUserID;
        }

        public Guid GetSXSProductSubscriptionID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSProductSubscriptionID)), "Starting");
            if (createdProductSubscriptionID == Guid.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdProductSubscriptionID;
        }

        public Guid? GetSXSCompanyID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSCompanyID)), "Starting");
            if (createdCompanyID == Guid.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdCompanyID;
        }

        /// <summary>
        /// Set only by the SageExpenses path, so under any other usage this throws unless an
        /// earlier SageExpenses run in the same instance stored a value.
        /// </summary>
        public string GetFindityCompanyID()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetFindityCompanyID)), "Starting");
            if (String.IsNullOrWhiteSpace(createdFindityCompanyID))
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdFindityCompanyID;
        }

        public string GetFindityChartOfAccounts()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetFindityChartOfAccounts)), "Starting");
            // Guarded by the Findity company ID, not by the chart field itself, so it can return
            // an empty or null chart once a company ID exists.
            if (String.IsNullOrWhiteSpace(createdFindityCompanyID))
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return findityChartOfAccounts;
        }

        public string GetSXSRawResponse()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSRawResponse)), "Starting");
            // Only the initial empty string triggers the exception; a null raw response from the
            // result is not equal to string.Empty and is returned as null.
            if (createdRawResponse == string.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdRawResponse;
        }

        public string GetSXSAddressRawResponse()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSXSAddressRawResponse)), "Starting");
            if (createdAddressRawResponse == string.Empty)
            {
                throw new ArgumentException("DorneNo Provision not completed");
            }
            return createdAddressRawResponse;
        }


        /// <summary>
        /// Routes to the active logic object with the user's email and null as the second argument,
        /// creating that object if needed; it has no error recording.
        /// </summary>
        public void UpdateTokenStorageLocation()
        {
            switch (_IntendedUsage)
            {
                case WizardIntendedUsage.ConnectedBridge_SageConnect:
                case WizardIntendedUsage.ConnectedBridge_Combined:
                    _sageConnectBizRule.UpdateTokenStorageLocation(_clientSageIdInfoDTO.UserSageIdEmail, null);
                    break;
                case WizardIntendedUsage.ConnectedBridge_SXPOnly:
                    _sageSXSBizRule.UpdateTokenStorageLocation(_clientSageIdInfoDTO.UserSageIdEmail, null);
                    break;
                case WizardIntendedUsage.ConnectedBridge_SageExpenses:
                    _sageExpensesBizRule.UpdateTokenStorageLocation(_clientSageIdInfoDTO.UserSageIdEmail, null);
                    break;
                case WizardIntendedUsage.ConnectedBridge_SageCopilot:
                    _sageCopilotBizRule.UpdateTokenStorageLocation(_clientSageIdInfoDTO.UserSageIdEmail, null);
                    break;
                case WizardIntendedUsage.ConnectedBridge_SFA:
                    _sfaBizRule.UpdateTokenStorageLocation(_clientSageIdInfoDTO.UserSageIdEmail, null);
                    break;
                default:
                    throw new ArgumentException("Invalid Intended Usage");
            }
        }
        
        public bool IsValidEmail(string email)
        {
            // Null, empty and whitespace-only input return false before the regex runs.
            if (String.IsNullOrWhiteSpace(email))
            {
                return false; 
            }
            string emailPattern = @"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$";
            return System.Text.RegularExpressions.Regex.IsMatch(email, emailPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
      
        }

        public enum ReasonForWizardClosing
        {
            FINISHED_OK,
            FINISHED_CANCEL,
            FINISHED_ERROR
        }

        /// <summary>
        /// Written from its caller (ConnectionStep compares _IntendedUsage with it): the first
        /// configuration is the wizard forced to connect only with SXP, the one usage that has no
        /// service web to open (GetSXPEndServiceWebAppUrl).
        /// </summary>
        public static class IntendedUsageMode
        {
            /// <summary>
            /// Since SXPOnly is the enum's first member, this constant equals
            /// default(WizardIntendedUsage), so a comparison with it is also true for an instance
            /// whose usage was never set.
            /// </summary>
            public const WizardIntendedUsage FIRST_TIME_CONFIGURATION = WizardIntendedUsage.ConnectedBridge_SXPOnly;
        }

        /// <summary>
        /// The order fixes the numeric values (SXPOnly is 0); reordering changes the default usage
        /// and any stored integer values.
        /// </summary>
        public enum WizardIntendedUsage
        {
            ConnectedBridge_SXPOnly,
            ConnectedBridge_SageConnect,
            ConnectedBridge_SageExpenses,
            ConnectedBridge_Combined,
            ConnectedBridge_SageCopilot,
            ConnectedBridge_SFA
        }
    }


}
