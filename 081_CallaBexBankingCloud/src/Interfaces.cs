using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CallaBex.BankingCloud
{
    #region BankingService enums

    /// <summary>
    /// 	Represents environments used in Banking Cloud. Environments are the websites for Banking.Cloud. Each environment is a different instance with different users and accounts, they contain different Banking Cloud accounts and
    ///     are marked by different login URLs.
    /// </summary>
    public enum BcEnvironment
    {
        /// <summary>
        /// 	Environment is not established - incorrect environment state to process.
        /// </summary>
        NOTESTABLISHED,

        /// <summary>
        /// 	QA - for test Yodlee integrated accounts.
        /// </summary>
        QA,

        /// <summary>
        /// 	Bankdrive - for real bankdrive solutions accounts (integrated on preproduction UAT and on to production environment)
        /// </summary>
        SANDBOX,

        /// <summary>
        /// Preproduction - for real bankdrive solutions accounts (integrated on the environment - used for UAT testing)
        /// </summary>
        PREPRODUCTION,

        /// <summary>
        /// 	Commercial - for commercial SAGE sold banking feeds solutions (integrated on the environment)
        /// </summary>
        PRODUCTION,
    }

    #endregion BankingService enums
    /// <summary>
    /// Each member returns true on success and gives its result through out parameters; on failure
    /// the reason is expected in ErrorMessage.
    /// </summary>
    internal interface IBcEsBankingCloudManager
    {
        // Common
        string ErrorMessage
        {
            get;

            set;
        }

        BcEsManagerSettings Settings
        {
            get;

            set;
        }

        // Company
        bool GetCompanyObject(out object bcEsCompany);

        /// <summary>
        /// Field values are returned as object, so callers must cast to the type the service sends
        /// for that field name.
        /// </summary>
        bool GetCompanyField(string fieldname, out object fieldvalue);

        /// <summary>
        /// newCompanyID holds the identifier assigned by the service for the posted company.
        /// </summary>
        bool PostNewCompany(BcEsCompany bcEsCompany, out string newCompanyID);

        // Bank
        bool GetBankObject(string bankID, out object bcEsBank);

        /// <summary>
        /// The bank is chosen by bankID, and the field name is matched against what the service
        /// returns for that bank.
        /// </summary>
        bool GetBankField(string bankID, string fieldname, out object fieldvalue);

        // Bank Account
        bool GetBankAccountObject(string bankAccountID, out object bcEsBankAccount);

        /// <summary>
        /// Same lookup pattern as GetBankField, keyed by bankAccountID.
        /// </summary>
        bool GetBankAccountField(string bankAccountID, string fieldname, out object fieldvalue);

        /// <summary>
        /// The start and end indexes both default to 0, and scheduledTask defaults to false; how
        /// the implementer reads 0 for the range is decided there, and TransPagingSize in the
        /// settings is the related page size.
        /// </summary>
        bool GetBankAccountTransactions(string bankAccountID, out object bankTransactions, int transStartIndex = 0, int transEndIndex = 0, bool scheduledTask = false);

        /// <summary>
        /// Takes only the account identifier and reports success as a bool.
        /// </summary>
        bool ReAuthBankAccount(string bankAccountID);

        /// <summary>
        /// Takes only the account identifier and reports success as a bool.
        /// </summary>
        bool DeleteBankAccount(string bankAccountID);

        /// <summary>
        /// The organization and signing key are passed in explicitly instead of being read from
        /// Settings, so an identity other than the configured one can be checked.
        /// </summary>
        bool CheckBankingServiceOrgMigratedToAuthService(string tcOrganization, string tcSigningKey, out object migrationCheckResult);

        /// <summary>
        /// Carries the auth-service organization and its signing key together with the
        /// banking-service company being moved.
        /// </summary>
        bool MigrateToAuthService(string authServiceOrgId, string authServiceOrgSigningKey, string bankingServiceCmpId, out object migrationResult);

        // Org
        Task<object> CreateNewOrganizationAuthServiceAsync();

        // New (Setup)
        bool SetupNewBankAccount(out string bankAccountID);

        /// <summary>
        /// This overload returns every identifier created during setup, for the case where a new
        /// organization, company and admin email are produced together.
        /// </summary>
        bool SetupNewBankAccount(out string organizationID, out string companyID, out string bankAccountID, out string emailAdmin);

        // Refresh manual key
        bool ManualSigningKeyRefresh();
    }

    /// <summary>
    /// Contains identity fields, the service base addresses, signing keys and host-product details
    /// shared by the manager for one connection.
    /// </summary>
    internal interface IBcEsManagerSettings
        {
            #region General Properties

            /// <summary>
            /// Gets or sets the bank manager organization identifier.
            /// </summary>
            /// <value>
            /// The bank manager organization identifier.
            /// </value>
            string OrganizationID
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the bank manager company identifier.
            /// </summary>
            /// <value>
            /// The bank manager company identifier.
            /// </value>
            string CompanyID
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the name of the bank manager company.
            /// </summary>
            /// <value>
            /// The name of the bank manager company.
            /// </value>
            string CompanyName
            {
                get;
                set;
            }
            /// <summary>
            /// A plain string with no format rule in this contract.
            /// </summary>
            string CompanyCrmID
            {
                get;
                set;
            }

            /// <summary>
            /// A plain string; any validation is left to the implementer or the service.
            /// </summary>
            string CompanyStdIndustryCode
            {
                get;
                set;
            }

            /// <summary>
            /// A plain string with no format rule in this contract.
            /// </summary>
            string CompanyUserID
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the value added tax number - optional, only sent from the client at all if this has a value.
            /// </summary>
            /// <value>
            /// The company value added tax number.
            /// </value>
            string CompanyVatNumber
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the zip code for the bank manager company.
            /// </summary>
            /// <value>
            /// The bank manager company zip code.
            /// </value>
            string CompanyZipCode
            {
                get;
                set;
            }

            #endregion

            #region EU Agent Client API URLs

            /// <summary>
            /// Gets the Banking Cloud authentication API base URL address.
            /// </summary>
            /// <value>
            /// The base URL of the Banking Cloud authentication API.
            /// </value>
            string ConnectBankingCloudAPIAuthBaseAddress { get; }

            /// <summary>
            /// Gets the Banking Cloud UI API base URL address.
            /// </summary>
            /// <value>
            /// The base URL address of the Banking Cloud UI API remote service.
            /// </value>
            string ConnectBankingCloudWebUiAPIBaseAddress { get; }

            /// <summary>
            /// Gets the Banking Cloud Client API base URL address.
            /// </summary>
            /// <value>
            /// The base URL address of the Banking Cloud Client API remote service.
            /// </value>
            string ConnectBankingCloudAPIBaseAddress { get; }

            /// <summary>
            /// The connect token service API base address
            /// Gets the Banking Cloud token service API base URL address.
            /// </summary>
            /// <value>
            /// The base URL address of the Banking Cloud Token Service API remote service.
            /// </value>
            string ConnectTokenServiceAPIBaseAddress { get; }

            #endregion EU Agent Client API URLs

            #region EU Agent Connect Specific

            /// <summary>
            /// Gets Banking Cloud product ID
            /// Gets product ID the client uses to register with the remote Banking Cloud service.
            /// </summary>
            /// <value>
            /// The Banking Cloud product identifier.
            /// </value>
            string ConnectProductID
            {
                get;
            }

            /// <summary>
            /// Gets the provider ID.
            /// </summary>
            /// <value>
            /// The Banking Cloud provider identifier.
            /// </value>
            string ConnectProviderID
            {
                get;
            }

            /// <summary>
            /// Gets or sets the client's signing key, used to sign requests to the Banking Cloud service.
            /// </summary>
            /// <value>
            /// The (STRING) connect product signing key.
            /// </value>
            string ConnectProductSigningKey
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the email address connect admin user.
            /// </summary>
            /// <value>
            /// The bank connect admin user email.
            /// </value>
            string ConnectAdminUserEmail
            {
                get;
                set;
            }

            /// <summary>
            /// BankConnect / BankScan (.NET Core self-contained) Uses key in signing requests
            /// Gets or sets the client's SigningKey, as specified by Banking Cloud. This is an element of the security strategy. Used in signing requests to the .NET Core BankConnect Service
            /// </summary>
            /// <value>
            /// The signing key.
            /// </value>
            string ConnectSigningKey
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the connect security protocol .
            /// </summary>
            /// <value>
            /// The connect security protocol .
            /// </value>
            System.Net.SecurityProtocolType ConnectSecurityProtocol
            {
                get;
                set;
            }

            /// <summary>
            /// Gets the Configuration for new BA Set-Up
            /// </summary>
            /// <value>
            ///   <c>true</c> if connect re authentication force full messaging re authentication bank account; otherwise, <c>false</c>.
            /// </value>
            bool ConnectFullMessagingReAuthBankAccount
            {
                get;
                set;
            }

            /// <summary>
            /// Message text for the manual signing-key refresh when the admin email address
            /// changes.
            /// </summary>
            string ConnectMessageChangeEmailAddresOnManualKeyRefresh
            {
                get;
                set;
            }

            #endregion EU Agent Connect Specific

            #region Bank Manager Client Attributes

            /// <summary>
            /// Gets or sets the error message.
            /// </summary>
            string ErrorMessage
            {
                // Paired with the manager's own ErrorMessage; which one a caller reads depends on
                // the implementer.
                get;set;
            }

            /// <summary>
            /// Gets or sets the bank manager license information.
            /// </summary>
            /// <value>
            /// The bank manager license information.
            /// </value>
            Dictionary<string, string> LicenseInfoLicenseData
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the name of the parent product.
            /// </summary>
        /// <value>
        /// The name of the parent product.
        /// </value>
        string ProductAppProductName
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the parent product application window handle.
            /// </summary>
            /// <value>
            /// The parent product application window handle.
            /// </value>
            IntPtr ProductAppHandleAppWindow
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the learn more URL as specified in BV>CA>Connection Settings.
            /// </summary>
            /// <value>
            /// The learn more URL.
            /// </value>
            string ProductAppLearnMoreURL
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the client support number.
            /// </summary>
            /// <value>
            /// The support number.
            /// </value>
            string ProductAppSupportNumber
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the product applicaton embedded resource.
            /// </summary>
            /// <value>
            /// The product embedded resource.
            /// </value>
            string ProductAppEmbeddedResource
            {
                get;
                set;
            }

            #endregion Bank Manager Client Properties

            /// <summary>
            /// Gets or sets the bank manager connect environment.
            /// </summary>
            /// <value>
            /// The bank manager connect environment.
            /// </value>
            BcEnvironment ConnectEnvironment
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets a value indicating whether [configuration show calls responses API].
            /// </summary>
            /// <value>
            ///   <c>true</c> if [configuration show calls responses API]; otherwise, <c>false</c>.
            /// </value>
            bool ShowCallsResponsesApi
            {
                get;
                set;
            }

            /// <summary>
            /// Used together with the transaction index range in GetBankAccountTransactions; 0 or
            /// negative values are not excluded by the contract.
            /// </summary>
            int TransPagingSize
            {
                get;
                set;
            }
    }

    /// <summary>
    /// 	Type of connection used by the bank manager.
    /// Determines the deliveryDestination for the request. The service checks that the requesting client has the required access - throws if not.
    /// </summary>
    public enum SettingsConfigurations
    {
        /// <summary>
        /// 	The constructor.
        /// </summary>
        Constructor,

        /// <summary>
        /// 	The banking service.
        /// </summary>
        ClientApi,

        /// <summary>
        /// 	The new bank account - used to setup a new organization and bank account subscription
        /// </summary>
        SetupNewBankAccountInNewOrg,

        /// <summary>
        ///    Adding a new bank account to an existing organization and subscription
        /// </summary>
        SetupNewBankAccountInExistingOrg,

        /// <summary>
        ///    Refreshing the connection settings to have permissions (the admin e-mail is not required)
        /// </summary>
        RefreshConnectionSettingsToHavePermissions
    }
}
