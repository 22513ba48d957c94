/*
 * Wraps a bank-feeds `Service` client so a Spanish accounting product can onboard organizations,
 * connect and re-authenticate bank accounts, read organization, company, bank and account data,
 * download transactions and migrate organizations to AuthService. The constructor validates the
 * settings and builds one `ApplicationInfo` and one `CompanyInfo`. Every operation then calls
 * `Initialize` on the shared `_service` with those two objects plus the current organization,
 * company, signing key, admin email and, where relevant, a bank account ID, before making its API
 * call. Public operations clear `ErrorMessage` on entry, return a bool (the async org creation
 * returns a result object) and hand client models back wrapped in `BcEs*` types through `object`
 * out parameters. Onboarding writes the new organization, company and admin email into `Settings`,
 * which the other operations then read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Sage.Core.BankFeeds;
using Sage.Core.BankFeeds.Models;

namespace CallaBex.BankingCloud
{
    /// <summary>
    /// An instance is bound to one settings object and one `_service` for its lifetime.
    /// `ErrorMessage` is ordinary instance state written by every operation, and several operations
    /// call each other (`DeleteBankAccount` calls `GetCompanyObject`, transaction download calls
    /// `GetBankAccountObject` and `ReAuthBankAccount`). So the message left after a call may have
    /// been set by an inner call. Overlapping calls on one instance overwrite each other's message.
    /// </summary>
    public class BcEsBankingCloudManager : IBcEsBankingCloudManager
    {
        //valores de status de cuenta bancaria más habituales
        private const string BC_ACCOUNT_PENDING = "pending";
        /// <summary>
        /// Both status constants are compared case-insensitively with `BcEsBankAccount.status` in
        /// `GetBankAccountTransactions`. The pending value stops the download outright, while the
        /// auth-required value sends the account through `ReAuthBankAccount` first, or refuses when
        /// running as a scheduled task.
        /// </summary>
        private const string BC_ACCOUNT_REQUIRE_AUTH = "authRequired";
        /// <summary>
        /// Product label concatenated into most user-facing error texts; changing it changes the
        /// wording of nearly every message this class produces.
        /// </summary>
        private const string BANKFEEDS_PRODUCTNAME_SPAIN = "Comunicación Bancaria";

        /// <summary>
        /// Created once in the constructor and reused by all operations; each operation calls
        /// `Initialize` on it again with the identity values it needs instead of relying on what an
        /// earlier call set.
        /// </summary>
        internal Service _service;
        /// <summary>
        /// Built once in the constructor from the settings and passed unchanged to every
        /// `Initialize` call; later changes to company fields in `Settings` do not reach it.
        /// </summary>
        internal CompanyInfo _companyInfo;
        /// <summary>
        /// Also built once in the constructor. `CheckBankingServiceOrgMigratedToAuthService` sets
        /// its `KeyStorage` to null for the duration of its call and puts it back on each exit
        /// path, so anything else using this object meanwhile would see no key storage.
        /// </summary>
        internal ApplicationInfo _applicationInfo;

        #region propiedades
        /// <summary>
        /// Methods read both this field and the `Settings` property interchangeably; they always
        /// refer to the same object once the setter has run.
        /// </summary>
        private  BcEsManagerSettings settings;
        public BcEsManagerSettings Settings
        {
            get { return settings; }
            set
            {
                // The setter dereferences the new value straight away, so assigning null throws a
                // `NullReferenceException` before anything else is changed.
                settings = value;
                // Gives the settings object a back-reference to the manager that owns it;
                // reassigning `Settings` to a different object moves that back-reference to the
                // new one.
                settings.BcManager = this; 
                // `ServicePointManager.SecurityProtocol` is process-wide, so this changes the
                // TLS/SSL protocols for every connection made through `ServicePointManager` in the
                // application, not just this manager. Assigning `Settings` again reapplies the
                // value.
                ServicePointManager.SecurityProtocol = Settings.ConnectSecurityProtocol;
            }
        }

        /// <summary>
        /// `DefaultValueAttribute` is metadata for designers and serializers only and does not
        /// initialize the property; it is null until some operation assigns it. Each public
        /// operation assigns an empty string before doing anything else.
        /// </summary>
        [DefaultValue("")]
        public string ErrorMessage { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// The configuration is validated before anything is created. On failure a plain
        /// `Exception` is thrown carrying the settings' own error text, and none of `Settings`,
        /// `_service` or the info objects are set.
        /// </summary>
        public BcEsBankingCloudManager(BcEsManagerSettings bcEsManagerSettings)
        {
            if (bcEsManagerSettings.ValidConfiguration(SettingsConfigurations.Constructor))
            {
                // Assigned through the property, not the field, so the back-reference and
                // security-protocol side effects happen before any of the reads below.
                Settings = bcEsManagerSettings;

                // Must exist before any operation runs, since every API call goes through this
                // single instance.
                _service = new Service();

                // When no CRM ID is configured, one is generated for this instance only. It is not
                // written back to `Settings`, so two managers built without a CRM ID get different
                // codes. The value feeds `CompanyCode`, `CrmID` and `AccountNumber` alike.
                var cmpcrmid = Settings.CompanyCrmID;
                if (String.IsNullOrWhiteSpace(cmpcrmid))
                {
                    // The generator is seeded with the current millisecond (0 to 999), and
                    // `Next(1000000, 10000000)` excludes its upper bound, so the draw is a
                    // seven-digit number from 1000000 to 9999999. Two managers constructed in the
                    // same millisecond draw the same number.
                    int idrand = (new Random(DateTime.Now.Millisecond)).Next(1000000, 10000000);
                    string strsageprodname = "C.";
                    // The prefix depends on the product ID. For example, "callabex.200.accounts"
                    // with a draw of 4821937 gives "S200ES.4821937". Any product ID not listed
                    // keeps the "C." prefix, giving something like "C.4821937".
                    switch (Settings.ConnectProductID)
                    {
                        case "callabex.50.accounts":
                            strsageprodname = "S50ES.";
                            break;
                        case "callabex.200.accounts":
                            strsageprodname = "S200ES.";
                            break;
                        case "callabex.despachos":
                            strsageprodname = "SDESES.";
                            break;
                    }
                    cmpcrmid = strsageprodname + idrand.ToString();
                }

                // `ProductName` is chosen by a nested conditional: the two accounts product IDs
                // get their own names, and any other ID, not just "callabex.despachos", falls to
                // the third name. Language and country are fixed to Spain, and `Environment` is
                // the code from `toIberiaComponentEnvironment`. The two license values are read by
                // key from `LicenseInfoLicenseData`, and `KeyStorage` is the object whose
                // `ReadKey` the onboarding overload later checks.
                _applicationInfo = new ApplicationInfo
                {
                    ProductCode = "",
                    LicenseSerialNumber = "",
                    LicenseVAT = "",
                    ProductID = Settings.ConnectProductID,
                    ProductName = Settings.ConnectProductID == "callabex.50.accounts" ? "Sage50 ES" :
                            Settings.ConnectProductID == "callabex.200.accounts" ? "Sage200 ES": 
                            "Sage Despachos", 
                        ProviderHeader = Settings.ConnectProviderID,
                    WindowHandle = settings.ProductAppHandleAppWindow.ToInt32(),
                    AccountNumber = cmpcrmid,
                    Language = "es-ES",
                    Country = "ESP",
                    Environment = toIberiaComponentEnvironment(Settings.ConnectEnvironment),
                    InstallationId = Settings.LicenseInfoLicenseData["installationId"],
                    ProductPropertyId = Settings.LicenseInfoLicenseData["productPropertyId"],
                    KeyStorage = Settings.keyStorage,
                    EmbeddedResource = "CallaBex.BankingCloud;component/Resources/DefaultSkin_es.xaml"
                };

                // `CompanyCode` and `CrmID` both receive the configured or generated CRM value.
                // `ContactTelNo` is the four-character text "null", not a null reference.
                _companyInfo = new CompanyInfo
                {
                    CompanyCode = cmpcrmid,
                    CompanyName = Settings.CompanyName,
                    StdIndustryCode = Settings.CompanyStdIndustryCode,
                    ZipCode = Settings.CompanyZipCode,
                    VatNumber = Settings.CompanyVatNumber, 
                    CrmID = cmpcrmid,
                    ContactTelNo = "null"
                };
                // Successful construction leaves here; the `throw` below is reached only when the
                // configuration check failed.
                return;
            }
            // The exception message is whatever `ValidConfiguration` left in the settings'
            // `ErrorMessage` for the constructor scope.
            throw new Exception(bcEsManagerSettings.ErrorMessage);
        }
        #endregion

        #region Api Services
        /// <summary>
        /// setups a new bank account for the specified company.
        /// </summary>
        /// <param name="bankAccountID"></param>
        /// <returns></returns>
        public bool SetupNewBankAccount(out String bankAccountID)
        {
            bool result = false;
            string strInitializationErr = string.Empty;
            // Outputs and the message are reset first so that every early return leaves an empty
            // account ID rather than a stale value.
            bankAccountID = string.Empty;
            ErrorMessage = string.Empty;

            // This overload works inside an organization and company that already exist in
            // `Settings`, normally filled by the onboarding overload or by the caller. Both IDs
            // are checked here to give a specific message before `InitializeBankAccount` could
            // give its shorter one.
            if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de configuración de nueva cuenta bancaria en una organización-compañía de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' existente debido a que no ha declarado el ID de organización en la que crear la cuenta bancaria.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(Settings.CompanyID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de configuración de nueva cuenta bancaria en una organización-compañía '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' existente debido a que no ha declarado el ID de compañía en la que crear la cuenta bancaria.";
                return false;
            }

            // Uses the `SetupNewBankAccountInExistingOrg` validation scope, which is also used by
            // `ManualSigningKeyRefresh` and `ReAuthBankAccount`; the scope's rules live in the
            // settings type.
            if (settings.ValidConfiguration(SettingsConfigurations.SetupNewBankAccountInExistingOrg))
            {
                try
                {
                    //Needs organization to exist as it is an API method for an organization admin. 
                    //Needs organization to have Admin user with registered the email given by user in an Onboarding.

                    if (!verifyBcServersAlive(false, false)) { return false; }

                    // An empty account ID initializes at organization/company level, because the
                    // account does not exist yet. The internet check just above has already set
                    // `ErrorMessage` when it returns false.
                    if (InitializeBankAccount(string.Empty, out strInitializationErr))
                    {
                        // The start date is today's date minus 89 days, sent as text in two-digit
                        // day, two-digit month, four-digit year order separated by hyphens.
                        // Changing the format string changes what the service receives.
                        var bentry = _service.SetupBankingAccount(DateTime.Today.Date.AddDays(-89).ToString("dd-MM-yyyy"));
                        if (bentry != null)
                        {
                            // A created entry yields the new account ID. A non-created entry
                            // reports its first error message. A null entry leaves `result` false
                            // with `ErrorMessage` still empty.
                            if (bentry.Created)
                            {
                                result = true;
                                bankAccountID = bentry.BankAccountID;
                            }
                            else
                            {
                                ErrorMessage = bentry.ErrorMessages[0].ToString();
                            } 
                        }
                    }
                    else
                    {
                        ErrorMessage = strInitializationErr;
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from the service are turned into text, with a 401 hint appended
                    // when relevant, so this method returns false instead of throwing.
                    ErrorMessage = exceptionExtractMessage(e);
                }
            }
            else
            {
                // Reached when the existing-org validation scope rejects the settings; the
                // settings explain why.
                ErrorMessage = Settings.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// Creación nueva organización y compañía y cuenta bancaria 
        /// </summary>
        /// <param name="organizationID"></param>
        /// <param name="companyID"></param>
        /// <param name="bankAccountID"></param>
        /// <param name="emailAdmin"></param>
        /// <returns></returns>
        public bool SetupNewBankAccount(out String organizationID, out String companyID, out String bankAccountID, out String emailAdmin)
        {
            // Two separate flags: `resultOnboarding` covers creating the organization and company,
            // `result` covers connecting the bank account. The method returns true only when both
            // succeed.
            bool result = false;
            bool resultOnboarding = false;
            string strInitializationErr = string.Empty;

            // Every output starts empty so failures before onboarding completes return blank IDs
            // and email.
            organizationID = "";
            companyID = "";
            emailAdmin = "";
            bankAccountID = "";
            ErrorMessage = "";

            // Validated with the new-org scope, so unlike the other overload this one does not
            // require an `OrganizationID` or `CompanyID` in `Settings` beforehand.
            if (!settings.ValidConfiguration(SettingsConfigurations.SetupNewBankAccountInNewOrg))
            {
                ErrorMessage = Settings.ErrorMessage;
                return false;
            }

            try
            {
                //--------------------------------------------------------------- INI onboarding --------------------------------------

                if (!verifyBcServersAlive(false, false)) { return false; }

                // Initialization passes empty strings for signing key, organization, company,
                // admin email and account ID. None of the stored `Settings` identity values are
                // used for this step.
                var initResult = _service.Initialize(_companyInfo, _applicationInfo,
                    "", "", "", "", "");

                // `Initialize` reports success as an empty `ErrorMessages` list; otherwise the
                // first entry becomes the failure text and onboarding is skipped.
                if (initResult.ErrorMessages.Count == 0)
                {
                    var onbrdresult = _service.Onboarding("");

                    if (onbrdresult != null)
                    {
                        if (onbrdresult.Created)
                        {
                            // Onboarding counts as successful only when the result carries
                            // non-empty organization and company IDs and the application's key
                            // storage returns a non-blank key. A `Created` result missing any of
                            // these is still treated as a failure.
                            if (!string.IsNullOrEmpty(onbrdresult.OrgID) &&
                                    !string.IsNullOrEmpty(onbrdresult.CompanyID) &&
                                        !string.IsNullOrWhiteSpace(_applicationInfo.KeyStorage.ReadKey()))
                            {
                                // These values are written into `Settings` before the account step
                                // because `InitializeBankAccount` below, and every later call on
                                // this manager, reads the organization, company and admin email
                                // from there.
                                Settings.OrganizationID = onbrdresult.OrgID;
                                Settings.CompanyID = onbrdresult.CompanyID;
                                Settings.ConnectAdminUserEmail = onbrdresult.AdminEmail;

                                resultOnboarding = true;
                                organizationID = onbrdresult.OrgID;
                                companyID = onbrdresult.CompanyID;
                                emailAdmin = onbrdresult.AdminEmail;
                            }
                            else
                            {
                                strInitializationErr = "El proceso de configuración de nueva cuenta bancaria en una nueva organización-compañía de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' NO finalizó correctamente.";
                            }
                        }
                        else
                        {
                            strInitializationErr = "El proceso de configuración de nueva cuenta bancaria en una nueva organización-compañía de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' NO finalizó correctamente.";
                        }
                    }
                }
                else
                {
                    strInitializationErr = initResult.ErrorMessages[0].ToString();
                }
                // When onboarding did not succeed, the bank account step is not attempted. If the
                // onboarding result was null, no text was collected and `ErrorMessage` is left
                // empty.
                if (!resultOnboarding)
                {
                    ErrorMessage = strInitializationErr;
                    return false;
                }
                //--------------------------------------------------------------- FIN onboarding ---------------------------------------- 

                // ACCOUNT CONNECTION
                if (InitializeBankAccount(string.Empty, out strInitializationErr))
                {
                    // Same 89-days-back start date and day-month-year text format as the
                    // existing-organization overload.
                    var bentry = _service.SetupBankingAccount(DateTime.Today.Date.AddDays(-89).ToString("dd-MM-yyyy"));
                    if (bentry != null)
                    {
                        if (bentry.Created)
                        {
                            result = true;
                            bankAccountID = bentry.BankAccountID;
                        }
                        else
                        {
                            strInitializationErr = bentry.ErrorMessages[0].ToString(); 
                        }
                    }
                }

                // The combined message always states that no bank account was connected. Any
                // detail from initialization or the setup entry is appended after a blank line
                // only when it is non-blank.
                if (!result)
                {
                    ErrorMessage = "No se ha conectado a ninguna cuenta bancaria." + Environment.NewLine + Environment.NewLine
                        + "El proceso de configuración de nueva cuenta bancaria en una nueva organización-compañía de '"
                        + BANKFEEDS_PRODUCTNAME_SPAIN + "' NO finalizó correctamente." 
                        + (!String.IsNullOrWhiteSpace(strInitializationErr) ? 
                            Environment.NewLine + Environment.NewLine + strInitializationErr : "");
                }
            }
            catch (Exception e)
            {
                ErrorMessage = exceptionExtractMessage(e);
            }

            // If onboarding succeeded but the account step failed, this returns false, yet the out
            // organization, company and email are filled and `Settings` already holds them. The
            // one-argument overload can then connect an account in the new organization.
            return (resultOnboarding && result);
        }

        /// <summary>
        /// Manual signing-key refresh (makes a new API call request).
        /// </summary>
        /// <returns></returns>
        public bool ManualSigningKeyRefresh()
        {
            bool result = false;
            string strInitializationErr = string.Empty;
            ErrorMessage = "";

            // Only the organization ID is checked here; a missing company ID still stops the
            // refresh, later, through `InitializeBankAccount`'s "CompanyId" message.
            if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de un nuevo código de acceso debido a que no ha declarado el ID de organización activo en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }

            // Shares the existing-organization validation scope with the one-argument
            // `SetupNewBankAccount` and `ReAuthBankAccount`.
            if (settings.ValidConfiguration(SettingsConfigurations.SetupNewBankAccountInExistingOrg))
            {
                try
                {
                    //Needs organization to exist (as it is an API method for an organization admin)
                    //Needs organization to have Admin user with registered the email given by user in an Onboarding
                    
                    if (!verifyBcServersAlive(false, false)) { return false; }

                    if (InitializeBankAccount(string.Empty, out strInitializationErr))
                    {
                        // The refresh itself happens in `_service`; this method writes nothing
                        // back to `Settings`. `GetBankAccountTransactions` calls this method and,
                        // when it returns true, retries the download.
                        var refrsult = _service.KeyRefresh();
                        if (refrsult != null)
                        {
                            if (refrsult.Result)
                            {
                                result = true;
                            }
                            else
                            {
                                ErrorMessage = refrsult.ErrorMessages[0].ToString();
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = strInitializationErr;
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = exceptionExtractMessage(e);
                    // Returning here is equivalent to falling through, since `result` is still
                    // false; the message already holds the extracted exception text.
                    return false;
                }
            }
            else
            {
                ErrorMessage = settings.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// Gets the organization object.
        /// </summary>
        /// <param name="bcEsOrganization"></param>
        /// <returns></returns>
        public bool GetOrganizationObject(out object bcEsOrganization)
        {
            bool result = false;
            ErrorMessage = "";

            // The out parameter starts as an empty `BcEsOrganization`, so callers receive a
            // non-null object even when the method returns false.
            bcEsOrganization = new BcEsOrganization();

            // A company ID is also needed even though it is not checked here:
            // `InitializeBankAccount` refuses to initialize without one and reports "CompanyId no
            // declarado.".
            if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
            {
                ErrorMessage = "No se ha podido obtener la información de la organización en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de la organización.";
                return false;
            }

            // The `ClientApi` validation scope is used by all the read operations and by
            // `PostNewCompany`, `DeleteBankAccount`, `GetBankAccountTransactions` and the
            // migration methods.
            if (Settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                {
                    string strInitializationErr = string.Empty;
                    if (InitializeBankAccount(string.Empty, out strInitializationErr))
                    {
                        // Called with an empty field name, whereas the `...Field` methods pass the
                        // requested name to the same kind of call. Here success is recognized only
                        // when the returned value is an organization model.
                        var osresult = _service.GetOrganizationFieldOrObject("");
                        if (osresult != null)
                        {
                            if (osresult.Result)
                            {
                                if (osresult.OrganizationFieldOrObjectValue != null)
                                {
                                    // A value of any other type, or a null value, leaves `result`
                                    // false without an error from the service, so the generic
                                    // fallback message below is used.
                                    if (osresult.OrganizationFieldOrObjectValue is Sage.BankingCloud.Client.Models.Organisation)
                                    {
                                        bcEsOrganization = new BcEsOrganization(osresult.OrganizationFieldOrObjectValue as Sage.BankingCloud.Client.Models.Organisation);
                                        if (bcEsOrganization != null)
                                        {
                                            if (bcEsOrganization is BcEsOrganization)
                                            {
                                                result = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ErrorMessage = osresult.ErrorMessages[0].ToString();
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = strInitializationErr;
                    }

                    // Fallback so that a failure inside this block never leaves `ErrorMessage`
                    // blank, covering null results, null values and unexpected value types.
                    if (!result && string.IsNullOrWhiteSpace(ErrorMessage))
                    {
                        ErrorMessage = "Error no determinado al obtener la información de la organización en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = settings.ErrorMessage;
            }

            return result;
        }

        /// <summary>
        /// Needs both IDs in `Settings`. `DeleteBankAccount` relies on this method to read the
        /// company's `bankAccounts` list before deleting, and the out parameter starts as an empty
        /// `BcEsCompany`.
        /// </summary>
        public bool GetCompanyObject(out object bcEsCompany)
        {
            bool result = false;
            ErrorMessage = "";

            bcEsCompany = new BcEsCompany();

            if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
            {
                ErrorMessage = "No se ha podido obtener la información de la compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de organización a la que pertenece la compañía.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(Settings.CompanyID))
            {
                ErrorMessage = "No se ha podido obtener la información de la compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de la compañía.";
                return false;
            }

            if (Settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                {
                    string strInitializationErr = string.Empty;
                    if (InitializeBankAccount(string.Empty, out strInitializationErr))
                    {
                        // Same empty-field-name call used by `GetCompanyField`. Only a returned
                        // company model is wrapped; anything else falls to the generic message.
                        var cpresult = _service.GetCompanyFieldOrObject("");
                        if (cpresult != null)
                        {
                            if (cpresult.Result)
                            {
                                if (cpresult.CompanyFieldOrObjectValue != null)
                                {
                                    if (cpresult.CompanyFieldOrObjectValue is Sage.BankingCloud.Client.Models.Company)
                                    {
                                        bcEsCompany = new BcEsCompany(cpresult.CompanyFieldOrObjectValue as Sage.BankingCloud.Client.Models.Company);
                                        if (bcEsCompany != null)
                                        {
                                            if (bcEsCompany is BcEsCompany)
                                            {
                                                result = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ErrorMessage = cpresult.ErrorMessages[0].ToString();
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = strInitializationErr;
                    }

                    if (!result && string.IsNullOrWhiteSpace(ErrorMessage))
                    {
                        ErrorMessage = "Error no determinado al obtener la información de la compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = settings.ErrorMessage;
            }

            return result;
        }

        /// <summary>
        /// Returns the raw field value exactly as the service hands it back, typed as `object`. A
        /// null value counts as failure, so a field that is genuinely empty cannot be told apart
        /// from an unknown-cause error.
        /// </summary>
        public bool GetCompanyField(string fieldname, out object fieldvalue)
        {

            bool result = false;
            ErrorMessage = "";

            fieldvalue = null;
            BcEsCompany bcEsCompany = new BcEsCompany();

            if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de campo de la compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de organización a la que pertenece la compañía.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(Settings.CompanyID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de campo de la compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de compañía.";
                return false;
            }
            // The field name is required here, and it is passed straight to
            // `GetCompanyFieldOrObject` below.
            if (string.IsNullOrWhiteSpace(fieldname))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de campo de la compañía '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el nombre de campo a obtener.";
                return false;
            }

            if (Settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                {
                    string strInitializationErr = string.Empty;
                    if (InitializeBankAccount(string.Empty, out strInitializationErr))
                    {
                        var cpresult = _service.GetCompanyFieldOrObject(fieldname);
                        if (cpresult != null)
                        {
                            if (cpresult.Result)
                            {
                                // Only a non-null value is accepted; `fieldvalue` otherwise stays
                                // null and the fallback message below is set.
                                if (cpresult.CompanyFieldOrObjectValue != null)
                                {
                                    fieldvalue = cpresult.CompanyFieldOrObjectValue;
                                    result = true;
                                }
                            }
                            else
                            {
                                ErrorMessage = cpresult.ErrorMessages[0].ToString();
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = strInitializationErr;
                    }

                    if (!result && string.IsNullOrWhiteSpace(ErrorMessage))
                    {
                        ErrorMessage = "Error desconocido en la obtención de la información de la compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = settings.ErrorMessage;
            }

            return result;
        }


        /// <summary>
        /// Requires the organization ID and signing key but not a company ID. This method calls
        /// `_service.Initialize` directly instead of `InitializeBankAccount`, passing
        /// `settings.CompanyID` even when it is empty.
        /// </summary>
        public bool PostNewCompany(BcEsCompany bcEsCompany, out System.String newCompanyID)
        {
            bool result = false;
            ErrorMessage = "";
            newCompanyID = "";

            if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
            {
                ErrorMessage = "No es posible crear una nueva compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de organización en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(Settings.ConnectSigningKey))
            {
                ErrorMessage = "No es posible crear una nueva compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado la signingkey de la organización en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            
            // The company data object is checked last among the preconditions, so a missing
            // organization or signing key is reported first.
            if (bcEsCompany == null)
            {
                ErrorMessage = "No es posible crear una nueva compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no se ha recibido un objeto de tipo BcEsCompany con los datos de la compañía a dar de alta  en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }

            if (Settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                {
                    string strInitializationErr = string.Empty;

                    //INITIALIZE. Needs organization to exist (as it is an API method for an organization admin)
                    //Needs organization to have Admin user with registered the email given by user in an Onboarding
                    var initResult = _service.Initialize(_companyInfo, _applicationInfo,
                        settings.ConnectSigningKey, settings.OrganizationID, settings.CompanyID, 
                        Settings.ConnectAdminUserEmail.Trim(), "");

                    // Initialization here passes the trimmed admin email and no account ID. A
                    // non-empty `ErrorMessages` list stops creation and prefixes the first entry
                    // with explanatory text.
                    if (initResult.ErrorMessages.Count == 0)
                    {
                        // Arguments come from the `BcEsCompany` fields in this order. Two
                        // positions receive the literal text "null" rather than a value from the
                        // company object.
                        var cpresult = _service.CreateCompany(bcEsCompany.name,
                            bcEsCompany.vatNumber,
                            bcEsCompany.contactTelephone,
                            bcEsCompany.externalId,
                            bcEsCompany.standardIndustrialCode,
                            "null",
                            bcEsCompany.postalCode,
                            "null",
                            bcEsCompany.languageCode);

                        if (cpresult != null)
                        {
                            // A non-created result with no error messages sets nothing here, so
                            // the generic "no determinado" message below is used.
                            if (!cpresult.CompanyCreated)
                            {
                                if (cpresult.ErrorMessages.Count > 0)
                                {
                                    ErrorMessage = "No se pudo crear nueva compañía en la organización activa en AuthService. Mensaje de error: " + cpresult.ErrorMessages[0].ToString();
                                }
                            }
                            else
                            {
                                result = true;
                                // The new ID is only returned to the caller. `Settings.CompanyID`
                                // is not changed, so later calls on this manager keep using the
                                // previously configured company until the caller updates it.
                                newCompanyID = cpresult.CompanyID;
                            }
                        }
                        else
                        {
                            ErrorMessage = "No se pudo crear nueva compañía en la organización activa en AuthService, error indeterminado.";
                        }
                    }
                    else
                    {
                        ErrorMessage = "No fue posible inicializar el servicio para poder proceder a crear la nueva compañía en la organización activa en AuthService. Mensaje de error: " + initResult.ErrorMessages[0].ToString();
                    }

                    if (!result && string.IsNullOrWhiteSpace(ErrorMessage))
                    {
                        ErrorMessage = "Error no determinado en la creación de una nueva compañía en la organización activa en AuthService.";
                    }
                }
                catch (Exception e)
                {
                    // Unlike most operations, the extracted exception text is prefixed with a
                    // sentence about company creation and a blank line.
                    ErrorMessage = "Error al intentar crear nueva compañía en la organización activa en AuthService, se produjo una excepción:" + Environment.NewLine + Environment.NewLine + exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = "No se puede crear nueva compañía en la organización activa en AuthService, fallo en la configuración del entorno de Banking. Mensaje de error: " + settings.ErrorMessage;
            }

            return result;
        }

        /// <summary>
        /// Only the bank ID is checked here, but `InitializeBankAccount` still needs both
        /// organization and company IDs in `Settings`. The bank is selected by the `bankID` passed
        /// to `GetBankFieldOrObject`, while initialization uses an empty account ID.
        /// </summary>
        public bool GetBankObject(String bankID, out object bcEsBank)
        {
            bool result = false;
            ErrorMessage = "";

            bcEsBank = new BcEsBank();

            if (string.IsNullOrWhiteSpace(bankID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de la información de la entidad bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de la entidad bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + ".'";
                return false;
            }

            if (Settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                {
                    string strInitializationErr = string.Empty;
                    if (InitializeBankAccount(string.Empty, out strInitializationErr))
                    {
                        var bnkresult = _service.GetBankFieldOrObject(bankID, "");
                        if (bnkresult != null)
                        {
                            if (bnkresult.Result)
                            {
                                if (bnkresult.BankFieldOrObjectValue != null)
                                {
                                    // Only a bank model is wrapped into `BcEsBank`; any other
                                    // value type leaves the empty out object and the generic
                                    // message.
                                    if (bnkresult.BankFieldOrObjectValue is Sage.BankingCloud.Client.Models.Bank)
                                    {
                                        bcEsBank = new BcEsBank(bnkresult.BankFieldOrObjectValue as Sage.BankingCloud.Client.Models.Bank);
                                        if (bcEsBank != null)
                                        {
                                            if (bcEsBank is BcEsBank)
                                            {
                                                result = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ErrorMessage = bnkresult.ErrorMessages[0].ToString();
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = strInitializationErr;
                    }

                    if (!result && string.IsNullOrWhiteSpace(ErrorMessage))
                    {
                        ErrorMessage = "Error desconocido en la obtención de la información de entidad bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = settings.ErrorMessage;
            }

            return result;
        }

        /// <summary>
        /// Same initialization as `GetBankObject`, but returns the raw value of one named field. A
        /// null value counts as failure.
        /// </summary>
        public bool GetBankField(String bankID, string fieldname, out object fieldvalue)
        {
            bool result = false;
            ErrorMessage = "";

            fieldvalue = null;

            if (string.IsNullOrWhiteSpace(bankID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de un campo de la información del banco en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID del banco en '" + BANKFEEDS_PRODUCTNAME_SPAIN + ".'";
                return false;
            }
            if (string.IsNullOrWhiteSpace(fieldname))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de un campo de la información del banco en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el nombre del campo a obtener.";
                return false;
            }

            if (Settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                {
                    string strInitializationErr = string.Empty;
                    if (InitializeBankAccount(string.Empty, out strInitializationErr))
                    {
                        // The bank ID and field name both go to the service call; initialization
                        // itself uses an empty account ID.
                        var bnkresult = _service.GetBankFieldOrObject(bankID, fieldname);
                        if (bnkresult != null)
                        {
                            if (bnkresult.Result)
                            {
                                if (bnkresult.BankFieldOrObjectValue != null)
                                {
                                    fieldvalue = bnkresult.BankFieldOrObjectValue;
                                    result = true;
                                }
                            }
                            else
                            {
                                ErrorMessage = bnkresult.ErrorMessages[0].ToString();
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = strInitializationErr;
                    }

                    if (!result && string.IsNullOrWhiteSpace(ErrorMessage))
                    {
                        ErrorMessage = "Error indeterminado en la obtención de un campo de la información del banco en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = settings.ErrorMessage;
            }

            return result;
        }

        /// <summary>
        /// The account is chosen during initialization: `bankAccountID` is passed to
        /// `InitializeBankAccount`, and the service call below takes only a field name.
        /// `GetBankAccountTransactions` depends on this method for the account's `status`,
        /// `authAlwaysRequired` and `lastTransactionId`.
        /// </summary>
        public bool GetBankAccountObject(String bankAccountID, out object bcEsBankAccount)
        {
            bool result = false;
            ErrorMessage = "";

            bcEsBankAccount = new BcEsBankAccount();

            if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de la información de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de organización en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' relacionado con la cuenta bancaria.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(Settings.CompanyID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de la información de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' relacionado con la cuenta bancaria.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(bankAccountID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de la información de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + ".'";
                return false;
            }

            if (Settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                {
                    string strInitializationErr = string.Empty;
                    if (InitializeBankAccount(bankAccountID, out strInitializationErr))
                    {
                        var baccresult = _service.GetBankAccountFieldOrObject("");
                        if (baccresult != null)
                        {
                            if (baccresult.Result)
                            {
                                if (baccresult.BankAccountFieldOrObjectValue != null)
                                {
                                    // Only a bank-account model is wrapped; any other value type
                                    // leaves the empty out object and the generic message.
                                    if (baccresult.BankAccountFieldOrObjectValue is Sage.BankingCloud.Client.Models.BankAccount)
                                    {
                                        bcEsBankAccount = new BcEsBankAccount(baccresult.BankAccountFieldOrObjectValue as Sage.BankingCloud.Client.Models.BankAccount);
                                        if (bcEsBankAccount != null)
                                        {
                                            if (bcEsBankAccount is BcEsBankAccount)
                                            {
                                                result = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ErrorMessage = baccresult.ErrorMessages[0].ToString();
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = strInitializationErr;
                    }


                    if (!result && string.IsNullOrWhiteSpace(ErrorMessage))
                    {
                        ErrorMessage = "Error desconocido en la obtención de la información de cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = settings.ErrorMessage;
            }

            return result;
        }
        /// <summary>
        /// Like `GetBankAccountObject`, but returns one named field's raw value. The account ID is
        /// supplied to initialization, and only the field name goes to the service call.
        /// </summary>
        public bool GetBankAccountField(String bankAccountID, string fieldname, out object fieldvalue)
        {
            bool result = false;
            ErrorMessage = "";

            fieldvalue = null;
            BcEsBankAccount bcEsBankAccount = new BcEsBankAccount();

            if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de campo de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de organización en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' relacionado con la cuenta bancaria.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(Settings.CompanyID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de campo de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' relacionado con la cuenta bancaria.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(bankAccountID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de campo de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de la cuenta bancaria " + " en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(fieldname))
            {
                ErrorMessage = "No es posible ejecutar el proceso de obtención de campo de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el nombre de campo a obtener.";
                return false;
            }

            if (Settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                {
                    string strInitializationErr = string.Empty;
                    // The account must be selected at initialization because
                    // `GetBankAccountFieldOrObject` takes no account ID of its own.
                    if (InitializeBankAccount(bankAccountID, out strInitializationErr))
                    {
                        var baccresult = _service.GetBankAccountFieldOrObject(fieldname);
                        if (baccresult != null)
                        {
                            if (baccresult.Result)
                            {
                                if (baccresult.BankAccountFieldOrObjectValue != null)
                                {
                                    fieldvalue = baccresult.BankAccountFieldOrObjectValue;
                                    result = true;
                                }
                            }
                            else
                            {
                                ErrorMessage = baccresult.ErrorMessages[0].ToString();
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = strInitializationErr;
                    }

                    if (!result && string.IsNullOrWhiteSpace(ErrorMessage))
                    {
                        ErrorMessage = "Error desconocido en la obtención de la información de cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = settings.ErrorMessage;
            }

            return result;
        }

        /// <summary>
        /// Re-authentication for the specified bankAccountID with specified organizationID and companyID.
        /// </summary>
        /// <param name="bankAccountID"></param>
        /// <returns>Indicates whether was re-authenticated successfully or not.</returns>
        public bool ReAuthBankAccount(string bankAccountID)
        {
            // Requires organization, company and account IDs, checks the internet connection,
            // initializes with the account ID and then asks the service to re-authenticate.
            // `GetBankAccountTransactions` calls this method before downloading when the account
            // demands authentication, and stops if it returns false.
            bool result = false;
            string strInitializationErr = string.Empty;
            ErrorMessage = "";

            if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de reautenticación debido a que no ha declarado el ID de organización en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' relacionado con la cuenta bancaria que se pretende reautenticar.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(Settings.CompanyID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de reautenticación debido a que no ha declarado el ID de compañía en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' relacionado con la cuenta bancaria que se pretende reautenticar.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(bankAccountID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de reautenticación debido a que no ha declarado el ID de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' que se pretende reautenticar.";
                return false;
            }

            if (settings.ValidConfiguration(SettingsConfigurations.SetupNewBankAccountInExistingOrg))
            {
                try
                {
                    //Needs organization to exist (as it is an API method for an organization admin)
                    //Needs organization to have Admin user with registered the email given by user in an Onboarding
                    if (!verifyBcServersAlive(false, false)) { return false; }

                    // Initializing with the account ID is what tells `ReauthBankingAccount`, which
                    // takes no arguments, which account to re-authenticate.
                    if(InitializeBankAccount(bankAccountID, out strInitializationErr))
                    {
                        var reauthentry = _service.ReauthBankingAccount();
                        if (reauthentry != null)
                        {
                            if (reauthentry.Result)
                            {
                                result = true;
                            }
                            else
                            {
                                ErrorMessage = reauthentry.ErrorMessages[0].ToString();
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = strInitializationErr;
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = exceptionExtractMessage(e);
                    // Equivalent to falling through with `result` false; the extracted exception
                    // text is already in `ErrorMessage`.
                    return false;
                }
            }
            else
            {
                ErrorMessage = settings.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// deletes the bank account on the specified organization, company and account
        /// </summary>
        /// <param name="bankAccountID"></param>
        /// <returns></returns>
        public bool DeleteBankAccount(string bankAccountID)
        {
            bool result = false;
            string strInitializationErr = string.Empty;
            ErrorMessage = "";

            if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
            {
                ErrorMessage = "No es posible desconectar la cuenta bancaria de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de organización relacionado con la cuenta bancaria.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(Settings.CompanyID))
            {
                ErrorMessage = "No es posible desconectar la cuenta bancaria de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de compañía relacionado con la cuenta bancaria.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(bankAccountID))
            {
                ErrorMessage = "No es posible desconectar la cuenta bancaria de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no ha declarado el ID de la cuenta bancaria.";
                return false;
            }

            // The connection check runs before the ownership lookup, so an offline machine fails
            // with the internet message rather than a company-lookup error.
            if (!verifyBcServersAlive(false, false)) { return false; }   
            
            object vobject = new BcEsCompany();
            // `GetCompanyObject` clears and then sets `ErrorMessage` itself. On failure its text
            // is kept, trimmed, ahead of a blank line and this method's explanation.
            if (!GetCompanyObject(out vobject))
            {
                ErrorMessage = (!string.IsNullOrWhiteSpace(ErrorMessage) ? ErrorMessage.Trim() + Environment.NewLine + Environment.NewLine : "") +
                                "No es posible desconectar la cuenta bancaria de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no se ha podido confirmar que la cuenta bancaria pertenezca a la organización-compañía activas.";
                return false;
            }

            BcEsCompany bccsCompany = vobject as BcEsCompany;
            if (bccsCompany != null)
            {
                // Deletion proceeds only when the company's account list is present and contains
                // the given ID. A null list is treated as "cannot verify" and stops the deletion.
                if (bccsCompany.bankAccounts != null)
                {
                    // Each element's `Equals` is compared with the requested ID; no match means
                    // the account is not under the active organization-company and nothing is
                    // deleted.
                    if (Array.FindAll(bccsCompany.bankAccounts, s => s.Equals(bankAccountID)).Count() == 0)
                    {
                        ErrorMessage = "No es posible desconectar la cuenta bancaria de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que la cuenta bancaria no pertenece a la organización-compañía activas.";
                        return false;
                    }
                }
                else
                {
                    ErrorMessage = "No es posible desconectar la cuenta bancaria de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no se ha podido acceder a las cuentas bancarias definidas bajo la compañía en la que supuestamente está definida la cuenta bancaria.";
                    return false;
                }
            }
            else
            {
                ErrorMessage = "No es posible desconectar la cuenta bancaria de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' debido a que no se ha podido acceder a la compañía bajo la que se encuentra definida la cuenta bancaria.";
                return false;
            }

            // The configuration is validated only after ownership has been confirmed;
            // `GetCompanyObject` has already applied the same `ClientApi` check on its own.
            if (Settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                {
                    if (InitializeBankAccount(bankAccountID, out strInitializationErr))
                    {
                        // Initializing with the account ID selects which account
                        // `DeleteBankAccount`, which takes no arguments, removes.
                        var entry = _service.DeleteBankAccount();
                        if (entry != null)
                        {
                            if (entry.Result)
                            {
                                result = true;
                            }
                            else
                            {
                                ErrorMessage = entry.ErrorMessages[0].ToString();
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = strInitializationErr;
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = settings.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// set config and sign key try download transaction list and return it as BcEsBankTransactions
        /// </summary>
        /// <param name="bankAccountID"></param>
        /// <param name="transStartIndex"></param>
        /// <param name="transEndIndex"></param>
        /// <returns></returns>
        public bool GetBankAccountTransactions(string bankAccountID, out object bankTransactions, int transStartIndex = 0, int transEndIndex = 0, bool scheduledTask = false)
        {
            // Transactions are delivered through the out parameter as a `BcEsBankTransactions`. It
            // stays null on every failure path, except when the retry after a key refresh sets it.
            bankTransactions = null; 
            ErrorMessage = "";

            if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de descarga de transacciones debido a que no ha declarado el ID de organización relacionado con la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(Settings.CompanyID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de descarga de transacciones debido a que no ha declarado el ID de compañía relacionado con la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }
            if (string.IsNullOrWhiteSpace(bankAccountID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de descarga de transacciones debido a que no ha declarado el ID de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                return false;
            }
            // An end index of 0 means "up to the last available transaction", so a start greater
            // than the end is rejected only when the end is non-zero: start 50 with end 20 fails,
            // start 50 with end 0 passes. A start below 1 is then raised to 1 before anything
            // else.
            if (transStartIndex > transEndIndex && transEndIndex != 0)
            {
                ErrorMessage = "No es posible ejecutar el proceso de descarga de transacciones debido a que la petición recibida es incorrecta, el índice de la transacción inicial (" + transStartIndex.ToString().Trim() + ") del intervalo no puede ser superior al índice de la transacción final  (" + transEndIndex.ToString().Trim() + ").";
                return false;
            }
            //el serivcio no responde si any index envia nulo o <1
            if (transStartIndex < 1) { transStartIndex = 1; }
            
            bool result = false;

            if (Settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                {
                    //--------- ini verificación estado cuenta ----
                    object vBkAccount;
                    // `GetBankAccountObject` writes its own `ErrorMessage` on failure, so
                    // returning directly keeps that explanation.
                    if (!GetBankAccountObject(bankAccountID, out vBkAccount))
                    {
                        return false;
                    }
                    BcEsBankAccount bcBkAcountStatus = vBkAccount as BcEsBankAccount;
                    if (bcBkAcountStatus == null)
                    {
                        ErrorMessage = "No es posible ejecutar el proceso de descarga de transacciones de la cuenta bancaria debido a que no se ha podido obtener información de la cuenta bancaria.";
                        return false;
                    }
                    //realizar chequeo solo status pending
                    if (string.Equals(bcBkAcountStatus.status, BC_ACCOUNT_PENDING, StringComparison.OrdinalIgnoreCase))
                    {
                        // An account whose status equals "pending" in any letter case cannot be
                        // downloaded; the message shows the status in upper case.
                        ErrorMessage = "No es posible ejecutar el proceso de descarga de transacciones de la cuenta bancaria debido a que el status actual de la cuenta en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' es '" + BC_ACCOUNT_PENDING.ToUpper() + "' y no 'ACTIVO'";
                        return false;
                    }
                    //--------- fin verificación estado cuenta ----

                    //--------- ini chequeo transacciones mínimas ----
                    int transmin = bcBkAcountStatus.lastTransactionId;
                    // `lastTransactionId` is the upper bound. With a last ID of 250: start 300
                    // returns an empty but successful result; start 1 with end 0 becomes 1 to 250;
                    // start 10 with end 500 becomes 10 to 250; start 10 with end 100 stays
                    // unchanged.
                    if (transStartIndex > transmin)
                    {
                        // The empty result is built with non-null `bankAccount` and
                        // `bankTransactionList` objects so callers can read them without null
                        // checks; its transaction array and counts are left at their defaults.
                        BcEsBankTransactions emptyBcEsBankTransactions = new BcEsBankTransactions();
                        emptyBcEsBankTransactions.bankAccount = new Sage.BankingCloud.Client.Models.BankAccount();
                        emptyBcEsBankTransactions.bankTransactionList = new Sage.BankingCloud.Client.Models.BankTransactionsCollection();

                        bankTransactions = emptyBcEsBankTransactions;
                        return true;
                    }
                    else
                    {
                        // Both an open end (0) and an end past the last transaction are clamped to
                        // the last transaction ID.
                        if (transEndIndex == 0)
                        {
                            transEndIndex = transmin;
                        }
                        else if (transEndIndex > transmin)
                        {
                            transEndIndex = transmin;
                        }
                    }
                    //--------- fin chequeo transacciones mínimas ----

                    //chequear necesidad de relizar REAUTH de cuenta bancaría (tambien si estado cuenta indica REAUTH)
                    if (bcBkAcountStatus.authAlwaysRequired || string.Equals(bcBkAcountStatus.status, BC_ACCOUNT_REQUIRE_AUTH, StringComparison.OrdinalIgnoreCase))
                    {
                        // A scheduled task cannot re-authenticate, so it fails with a message
                        // asking for user intervention. Interactive calls go through
                        // `ReAuthBankAccount`, whose own message is kept when it fails.
                        if (scheduledTask)
                        {
                            ErrorMessage = "No es posible ejecutar el proceso de descarga de transacciones de la cuenta bancaria en modo tarea programa debido a que el status actual de la cuenta en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' es 'REAUTH' y no 'ACTIVO' y requiere intervención manual por parte del usuario.";
                            return false;
                        }
                        if (!ReAuthBankAccount(bankAccountID)) { return false; }

                    }//--------- fin chequear necesidad de relizar REAUTH

                    // `downloadTransactions` clears `ErrorMessage` on entry and returns null on
                    // failure with its own message set. It fetches at most one page of
                    // `Settings.TransPagingSize` transactions.
                    var bctransrsp = downloadTransactions(bankAccountID, transStartIndex, transEndIndex);
                    if (bctransrsp != null)
                    {
                        if (bctransrsp is Sage.BankingCloud.Client.Models.BankTransactions)
                        {
                            // The client model is wrapped only when it is of the expected type; a
                            // null leaves `result` false and the fallback message below applies.
                            bankTransactions = new BcEsBankTransactions(bctransrsp);
                            result = true;
                        }
                    }

                    if (!result && string.IsNullOrWhiteSpace(ErrorMessage))
                    {
                        ErrorMessage = "Error no determinado en el proceso de descarga de transacciones de la cuenta bancaria.";
                    }
                }
                catch (Exception e)
                { 
                    // The unauthorized branch is taken only when the exception has an inner
                    // exception that the library helper matches to HTTP 401. Any other exception
                    // is simply turned into text.
                    if (e.InnerException != null && Sage.BankingCloud.Common.BusinessLogic.BankAccountModelHelpers.CheckWebException(e.InnerException, HttpStatusCode.Unauthorized))
                    { 
                        // A scheduled task fails here because refreshing the access code needs the
                        // user.
                        if (scheduledTask)
                        {
                            ErrorMessage = "No es posible ejecutar el proceso de descarga de transacciones de la cuenta bancaria en modo tarea programa debido a que el código de acceso es incorrecto y requiere refresco en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' lo cual requiere intervención manual por parte del usuario.";
                            return false;
                        }
                        else if ( ManualSigningKeyRefresh())
                        {
                            // Interactive calls refresh the signing key and call this method again
                            // with the already normalized and clamped indices. `scheduledTask` is
                            // omitted, so it takes its default of false. If the refresh fails,
                            // `result` stays false and `ErrorMessage` holds the refresh's message.
                            result = GetBankAccountTransactions(bankAccountID, out bankTransactions, transStartIndex, transEndIndex);
                        }
                    }
                    else
                    {
                        ErrorMessage = exceptionExtractMessage(e);
                    }
                }
            }
            else
            {
                ErrorMessage = settings.ErrorMessage;
            }

            return result;
        }

        //-------------------------------------------------------------------- INI Operations AuthService-Related ---------------------------------
        public bool CheckBankingServiceOrgMigratedToAuthService(string tcOrganization, string tcSigningKey, out object migrationCheckResult)
        {
            migrationCheckResult = null;
            bool lresult = false;
            ErrorMessage = "";

            // Blank arguments fall back to the organization ID and signing key in `Settings`, so
            // callers can check either the configured organization or another one.
            tcOrganization = !string.IsNullOrWhiteSpace(tcOrganization) ? tcOrganization : settings.OrganizationID;
            if (string.IsNullOrWhiteSpace(tcOrganization))
            {
                ErrorMessage = "No es posible chequear el estado de migración de la organización de BankingService a AuthService debido a que no se ha podido obtener el ID de la organización en BankingService."; return false;
            }
            tcSigningKey = !string.IsNullOrWhiteSpace(tcSigningKey) ? tcSigningKey : settings.ConnectSigningKey;
            if (string.IsNullOrWhiteSpace(tcSigningKey))
            {
                ErrorMessage = "No es posible chequear el estado de migración de la organización de BankingService a AuthService debido a que no se ha podido detectar el valor de la signingkey correspondiente a la organización en BankingService."; return false;
            }

            if (settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                // The key storage is detached while `Initialize` and the check call run, then
                // restored on each of the three exits: after the call, on initialization failure,
                // and in the catch. Any new exit path added inside this block must restore it too.
                var keyStorage = _applicationInfo.KeyStorage;
                _applicationInfo.KeyStorage = null;
                try
                {
                    //initialize service
                    string vstrInitializationErr = string.Empty;

                    //CheckBankingService Chequeo migración de org banking service (runtime windows user) a org authservice (auth cognito user).

                    var initResult = _service.Initialize(_companyInfo, _applicationInfo,
                        tcSigningKey, tcOrganization, string.Empty,
                        Settings.ConnectAdminUserEmail.Trim(),
                        string.Empty);

                    // Initialization here uses the resolved organization and key, an empty company
                    // ID and the trimmed admin email; the first initialization error becomes part
                    // of the message.
                    if (initResult.ErrorMessages.Count == 0)
                    {
                        // The key storage is put back immediately after the call returns, before
                        // its response is examined.
                        var httpcrsp = _service.CheckBankingServiceOrgMigratedToAuthService(tcOrganization);
                        _applicationInfo.KeyStorage = keyStorage;

                        if (httpcrsp != null)
                        {
                            if (!httpcrsp.isSuccessStatusCode)
                            {
                                ErrorMessage = "Se obtuvo un status code fallido en la respuesta a la petición API para chequear el estado de migración a AuthService de la organización " 
                                    + tcOrganization + " de BankingService." + Environment.NewLine + Environment.NewLine + "Error: " + httpcrsp.errorMessage;
                            }
                            else
                            {
                                lresult = true;
                            }

                            // A result object is built from the HTTP response whether or not the
                            // status code indicated success, so callers can inspect failed
                            // responses as well; `lresult` alone reports success.
                            migrationCheckResult = new BcEsMigrateToAuthServResult(httpcrsp);
                        }
                        else
                        {
                            ErrorMessage = "No fue posible chequear el estado de migración a AuthService de la organización en banking service, error desconocido, result=null.";
                        }
                    }
                    else
                    {
                        _applicationInfo.KeyStorage = keyStorage;
                        ErrorMessage = "No fue posible inicializar el servicio para chequear el estado de migración a AuthService de la organización en banking service. Mensaje de error: " + initResult.ErrorMessages[0].ToString();
                    }
                }
                catch (Exception e)
                {
                    _applicationInfo.KeyStorage = keyStorage;
                    ErrorMessage = "Error al chequear el estado de migración a AuthService de la organización en banking service, se produjo una excepción:" + Environment.NewLine + Environment.NewLine + exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = "No se puede chequear el estado de migración a AuthService de la organización en banking service, fallo en la configuración del entorno de Banking." + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + settings.ErrorMessage;
            }
            return lresult;
        }

        public bool MigrateToAuthService(string authServiceOrgId, string authServiceOrgSigningKey, string bankingServiceCmpId, out object migrationResult)
        {
            bool result = false;
            migrationResult = null;
            ErrorMessage = "";

            // Migration moves the organization in `Settings` to the given AuthService
            // organization. The target ID and target signing key are mandatory, while
            // `bankingServiceCmpId` may be blank.
            if (string.IsNullOrWhiteSpace(settings.OrganizationID))
            {
                ErrorMessage = "No es posible ejecutar el proceso de migración de la organización de BankingService a AuthService, debido a que no se ha podido obtener el ID de la organización en BankingService.";
                return false;
            }

            if(string.IsNullOrWhiteSpace(authServiceOrgId))
            {
                ErrorMessage = "No es posible ejecutar el proceso de migración de la organización " + settings.OrganizationID + " de BankingService a AuthService, debido a que no se ha declarado el ID de organización destino en AuthService.";
                return false;
            }
            if(string.IsNullOrWhiteSpace(authServiceOrgSigningKey))
            {
                ErrorMessage = "No es posible ejecutar el proceso de migración de la organización " + settings.OrganizationID + " de BankingService a AuthService, debido a que no se ha declarado la signingkey correspondiente a la organización destino en AuthService " + authServiceOrgId + ".";
                return false;
            }

            if (settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                {
                    //initialize service
                    string vstrInitializationErr = string.Empty;

                    //MigrateToAuthService: Migración de org banking service (runtime windows user) a org authservice (auth cognito user).

                    string signingKey = Settings.ConnectSigningKey;
                    // The source organization's signing key is checked inside the `try`. Unlike
                    // the migration check, this method leaves `_applicationInfo.KeyStorage` in
                    // place during initialization.
                    if (string.IsNullOrWhiteSpace(signingKey))
                    {
                        ErrorMessage = "No es posible realizar la migración de la organización " + settings.OrganizationID + " de BankingService a AuthService, debido a que no se ha podido detectar el valor de la signingkey correspondiente a la organización en BankingService.";
                        return false;    
                    }

                    var initResult = _service.Initialize(_companyInfo, _applicationInfo,
                        signingKey, settings.OrganizationID, string.Empty,
                        Settings.ConnectAdminUserEmail.Trim(), string.Empty);

                    if (initResult.ErrorMessages.Count == 0)
                    {
                        // Source organization, target organization, target key and the optional
                        // company ID are passed through unchanged; the failure message mentions
                        // the company only when one was given.
                        var httpcrsp = _service.MigrateToAuthService(settings.OrganizationID, authServiceOrgId, authServiceOrgSigningKey, bankingServiceCmpId);

                        if (httpcrsp != null)
                        {
                            if (!httpcrsp.isSuccessStatusCode)
                            {
                                ErrorMessage = "Se obtuvo un status code fallido en la respuesta a la petición API para migrar la organización " + settings.OrganizationID + " " 
                                    + (!string.IsNullOrWhiteSpace(bankingServiceCmpId) ? "y compañia " + bankingServiceCmpId + " " : "") + "de BankingService a AuthService." + Environment.NewLine + Environment.NewLine + "Error: " + httpcrsp.errorMessage;
                            }
                            else
                            {
                                result = true;
                            }

                            // As in the migration check, the result object wraps the response
                            // whatever its status code, and `result` alone says whether it
                            // succeeded.
                            migrationResult = new BcEsMigrateToAuthServResult(httpcrsp);
                        }
                        else
                        {
                            ErrorMessage = "No fue posible realizar la migración de la organización de BankingService a AuthService, error desconocido, result=null.";
                        }
                    }
                    else
                    {
                        ErrorMessage = "No fue posible inicializar el servicio para realizar la migración de la organización de BankingService a AuthService. Mensaje de error: " + initResult.ErrorMessages[0].ToString();
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = "Error al realizar la migración de la organización de BankingService a AuthService, se produjo una excepción:" + Environment.NewLine + Environment.NewLine + exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = "No se puede realizar la migración de la organización de BankingService a AuthService, fallo en la configuración del entorno de Banking. Mensaje de error: " + settings.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// Never returns null: every path ends with a `BcEsAuthServCreationNewOrgResult`, typed as
        /// `object`, which carries `ErrorMessage` whenever it reports `Created` as false.
        /// </summary>
        public async Task<object> CreateNewOrganizationAuthServiceAsync()
        {
            ErrorMessage = "";
            // Without an admin email, the method returns straight away with a non-created result
            // carrying the message, without validating the configuration.
            if (string.IsNullOrWhiteSpace(settings.ConnectAdminUserEmail))
            {
                ErrorMessage = "No ha sido posible crear una nueva organización en AuthService debido a que no se ha podido obtener la dirección email administrativa que se asociará a la nueva organización en AuthService.";
                return new BcEsAuthServCreationNewOrgResult { Created = false, ErrorMessage = ErrorMessage};
            }

            BcEsAuthServCreationNewOrgResult authServiceOrgCreationResult = null;

            if (Settings.ValidConfiguration(SettingsConfigurations.ClientApi))
            {
                try
                { 
                    string vstrInitializationErr = string.Empty;

                    //CreateNewOrganization: creación de nueva organización authservice (auth cognito user).
                    
                    var initResult = _service.Initialize(_companyInfo, _applicationInfo,
                        "", "", "",Settings.ConnectAdminUserEmail.Trim(),"");

                    // Initialization passes only the trimmed admin email; signing key,
                    // organization, company and account ID are empty strings.
                    if (initResult.ErrorMessages.Count == 0)
                    {
                        var authServiceOrgCreationResultLocal = await _service.CreateNewOrganizationAuthService(settings.ConnectAdminUserEmail);

                        if (authServiceOrgCreationResultLocal != null)
                        {
                            if (!authServiceOrgCreationResultLocal.Created)
                            {
                                if (authServiceOrgCreationResultLocal.ErrorMessages.Count > 0)
                                {
                                    ErrorMessage = "No se pudo crear nueva organización en AuthService. Mensaje de error: " + authServiceOrgCreationResultLocal.ErrorMessages[0].ToString();
                                }
                            }
                            else
                            {
                                // Only a created result is wrapped; every failure leaves
                                // `authServiceOrgCreationResult` null so the block below builds
                                // the default object.
                                authServiceOrgCreationResult = new BcEsAuthServCreationNewOrgResult(authServiceOrgCreationResultLocal);
                            }
                        }
                        else
                        {
                            ErrorMessage = "No se pudo crear nueva organización en AuthService, error indeterminado.";
                        }
                    }
                    else
                    {
                        ErrorMessage = "No fue posible inicializar el servicio para poder proceder a crear la nueva organización en AuthService. Mensaje de error: " + initResult.ErrorMessages[0].ToString();
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = "Error al intentar crear nueva organización en AuthService, se produjo una excepción:" + Environment.NewLine + Environment.NewLine + exceptionExtractMessage(e);
                }
            }
            else
            {
                ErrorMessage = "No se puede crear nueva organización en AuthService, fallo en la configuración del entorno de Banking.Mensaje de error: " + settings.ErrorMessage;
            }

            // When nothing was created, a default result object is built. Whenever the object
            // reports `Created` as false, the current `ErrorMessage` is copied into it, so the
            // message travels with the result.
            if (authServiceOrgCreationResult == null)
            {
                authServiceOrgCreationResult = new BcEsAuthServCreationNewOrgResult();
            }
            if (authServiceOrgCreationResult.Created == false)
            {
                authServiceOrgCreationResult.ErrorMessage = ErrorMessage;
            }
            return authServiceOrgCreationResult;
        }

        #endregion

        #region private methods
        /// <summary>
        /// The shared initialization step for most operations. It requires organization and company
        /// IDs in `Settings` and passes the signing key, admin email (not trimmed, unlike the
        /// direct `Initialize` calls) and the given account ID. An empty account ID initializes at
        /// company level. It returns false with the first initialization error, or a short message
        /// naming the missing ID.
        /// </summary>
        private bool InitializeBankAccount(string tcBankAccountId, out string tcMessageError)
        {
            tcMessageError = string.Empty;
            bool lInited = false;

            //initialize service with the specified configuration
            if (!string.IsNullOrWhiteSpace(Settings.OrganizationID) && !string.IsNullOrWhiteSpace(Settings.CompanyID))
            {
                //Needs organization to exist (as it is an API method for an organization admin)
                //Needs organization to have Admin user with registered the email given by user in an Onboarding
                var initResult = _service.Initialize(_companyInfo, _applicationInfo,
                    Settings.ConnectSigningKey, Settings.OrganizationID, Settings.CompanyID,
                    Settings.ConnectAdminUserEmail,
                    tcBankAccountId);

                // `Initialize` signals success as an empty `ErrorMessages` list; only the first
                // entry is reported on failure.
                if (initResult.ErrorMessages.Count == 0)
                {
                    lInited = true;
                }
                else
                {
                    tcMessageError = initResult.ErrorMessages[0].ToString();
                }
            }
            else 
            {
                // When both IDs are missing, only the organization is reported.
                if (string.IsNullOrWhiteSpace(Settings.OrganizationID))
                {
                    tcMessageError =  "OrganizationId no declarado.";
                }
                else
                {
                    tcMessageError = "CompanyId no declarado.";
                }
            }

            return lInited;
        }
        #endregion

        #region private methods accesing API services

        /// <summary>
        /// Bit-flag values that `InternetGetConnectedState` can set in its output parameter;
        /// several may be set at once.
        /// </summary>
        internal enum InternetConnectionState : int
        {
            INTERNET_CONNECTION_MODEM = 0x1,
            INTERNET_CONNECTION_LAN = 0x2,
            INTERNET_CONNECTION_PROXY = 0x4,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }

        /// <summary>
        /// P/Invoke into the Windows `wininet` library, so the connectivity check works only where
        /// that library exists.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto)]
        static extern bool InternetGetConnectedState(ref InternetConnectionState lpdwFlags, int dwReserved);

        /// <summary>
        /// Returns the API's boolean answer directly. The flags it fills in do not affect the
        /// result, and since it tests only the local connection state it does not show whether the
        /// service itself can be reached.
        /// </summary>
        private static bool internetOk()
        {
            InternetConnectionState ictstate = 0; //solo informativo no usado intern
            return InternetGetConnectedState(ref ictstate, 0);
        }

        /// <summary>
        /// Fetches a single page of transactions for the given inclusive index range and copies
        /// each one into a client `BankTransaction`. It returns null on failure with `ErrorMessage`
        /// set; `ErrorMessage` is cleared first, so any earlier text is lost.
        /// </summary>
        private Sage.BankingCloud.Client.Models.BankTransactions downloadTransactions(string bankAccountID, int transStartIndex, int transEndIndex)
        {
            ErrorMessage = "";
            bool result = false;
            Sage.BankingCloud.Client.Models.BankTransactions bankTransactions = null;

            try
            {
                // Inclusive count of requested transactions, for example start 1 and end 250 give
                // 250.
                int nnectrans = transEndIndex - transStartIndex + 1;

                //sizes of paginate
                int pageStartIndex = transStartIndex;
                int pageEndIndex = 0;

                // With start 1, end 250 and a page size of 100, the count of 250 exceeds the page
                // size, so the page ends at 1 + 100 − 1 = 100. With end 80 the page ends at 80.
                if (nnectrans > Settings.TransPagingSize) //solo intentamos descargar maximo la sizepaginagiter, otras operaciones harán más llamandas para más pag.
                {
                    pageEndIndex = transStartIndex + Settings.TransPagingSize - 1;
                }
                else
                {
                    pageEndIndex = transEndIndex;
                }

                string strInitializationErr = string.Empty;
                // Initializing with the account ID selects the account whose transactions
                // `GetTransactions` returns.
                if (InitializeBankAccount(bankAccountID, out strInitializationErr))
                {
                    var transactionsresult = _service.GetTransactions(pageStartIndex, pageEndIndex);
                    if (transactionsresult != null)
                    {
                        var bctransactions = new List<Sage.BankingCloud.Client.Models.BankTransaction>();
                        // Each service transaction is copied field by field. The posted and
                        // funds-available dates are parsed from text, while every other field is
                        // assigned as it comes.
                        foreach (var transaction in transactionsresult.Transactions)
                        {
                            var bctransaction = new Sage.BankingCloud.Client.Models.BankTransaction();
                            bctransaction.transactionType = transaction.TransactionType;
                            bctransaction.transactionStatus = transaction.TransactionStatus;

                            DateTime datetimeresult;
                            // `DateTime.TryParse` uses the current culture, so the same date text
                            // can parse differently on machines with different regional settings;
                            // unparsable or empty text becomes a null date rather than an error.
                            if (DateTime.TryParse(transaction.DatePosted, out datetimeresult))
                            {
                                bctransaction.datePosted = datetimeresult;
                            }
                            else
                            {
                                bctransaction.datePosted = null;
                            }

                            // The user-initiated date is assigned directly without parsing, unlike
                            // the two dates around it.
                            bctransaction.dateUserInitiated = transaction.DateUserInitiated;
                            if (DateTime.TryParse(transaction.DateFundsAvailable, out datetimeresult))
                            {
                                bctransaction.dateFundsAvailable = datetimeresult;
                            }
                            else
                            {
                                bctransaction.dateFundsAvailable = null;
                            }
                            bctransaction.transactionAmount = transaction.TransactionAmount;

                            bctransaction.transactionId = transaction.TransactionId;
                            bctransaction.checkNum = transaction.CheckNum;
                            bctransaction.referenceNumber = transaction.ReferenceNumber;
                            bctransaction.name = transaction.Name;
                            bctransaction.extendedName = transaction.ExtendedName;

                            bctransaction.narrative1 = transaction.Narrative1;
                            bctransaction.narrative2 = transaction.Narrative2;
                            bctransaction.currency = transaction.Currency;
                            bctransaction.transactionNarrative = transaction.TransactionNarrative;
                            bctransactions.Add(bctransaction);
                        }

                        // `bankAccount` on this result is not set here;
                        // `GetBankAccountTransactions` wraps this object into
                        // `BcEsBankTransactions`.
                        bankTransactions = new Sage.BankingCloud.Client.Models.BankTransactions();
                        bankTransactions.bankTransactionList = new Sage.BankingCloud.Client.Models.BankTransactionsCollection();
                        bankTransactions.bankTransactionList.transactions = bctransactions.ToArray();
                        // `total`, `startIndex` and `endIndex` describe the requested range, not
                        // the page actually fetched. For start 1 and end 250 with a page of 100,
                        // `total` is 250 and `endIndex` 250 while `transactions` holds at most 100
                        // entries.
                        bankTransactions.bankTransactionList.total = (transEndIndex - transStartIndex + 1);
                        bankTransactions.bankTransactionList.startIndex = transStartIndex;
                        bankTransactions.bankTransactionList.endIndex = transEndIndex;

                        result = true;
                    }
                    else
                    {
                        ErrorMessage = "Error obteniendo transacciones de cuenta bancaria.";
                    }
                }
                else
                {
                    ErrorMessage = strInitializationErr;
                }

                // The fallback text is set only when nothing more specific was recorded.
                if (!result && string.IsNullOrWhiteSpace(ErrorMessage))
                {
                    ErrorMessage = "Error desconocido en la obtención de las transacciones de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                }
            }
            catch (Exception e)
            {
                ErrorMessage = exceptionExtractMessage(e);
            }

            // Null on every failure path, including exceptions; callers must check `ErrorMessage`
            // for the reason.
            return bankTransactions;
        }


        /// <summary>
        /// The outcome depends only on `internetOk`. On false it sets the "no internet" message,
        /// and callers return at once so that message survives.
        /// </summary>
        private bool verifyBcServersAlive(bool verifyBankingCloudServer, bool verifyTokenServiceServer)
        {
            if (!internetOk())
            {
                ErrorMessage = "No hay conexión a internet activa.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns an exception into user text. For an `AggregateException`, as thrown by waiting on
        /// tasks, the first inner exception's message is used instead of the wrapper's generic one.
        /// </summary>
        private string exceptionExtractMessage(Exception e)
        {
            string exceptionmessageerror = "";

            if (e is AggregateException)
            {
                exceptionmessageerror = (e as AggregateException).InnerExceptions.First().Message;
            }
            else
            {
                exceptionmessageerror = e.Message;
            }

            // `HttpStatusCode.Unauthorized` converts to 401, so any message containing the
            // characters "401" gets the hint about requesting a new access code. For example, "The
            // remote server returned an error: (401) Unauthorized." receives the extra sentence.
            if (exceptionmessageerror.Contains(Convert.ToInt32(HttpStatusCode.Unauthorized).ToString().Trim()))
            {
                exceptionmessageerror += Environment.NewLine + Environment.NewLine + "Es posible que tenga que solicitar un nuevo código de acceso para acceder a '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
            }

            return exceptionmessageerror;
        }

        /// <summary>
        /// Maps the settings environment to the code string stored in
        /// `ApplicationInfo.Environment`: QA gives "QA", SANDBOX gives "SANDBOX", PREPRODUCTION
        /// gives "PP" and PRODUCTION gives "PR". NOTESTABLISHED and any value not listed give an
        /// empty string.
        /// </summary>
        private string toIberiaComponentEnvironment(BcEnvironment teEnvironment)
        {
            string strIberiaBankingEnv = string.Empty;
            switch (teEnvironment)
            {
                case BcEnvironment.NOTESTABLISHED:
                    strIberiaBankingEnv = string.Empty;
                    break;
                case BcEnvironment.QA:
                    strIberiaBankingEnv = "QA";
                    break;
                case BcEnvironment.SANDBOX:
                    strIberiaBankingEnv = "SANDBOX";
                    break;
                case BcEnvironment.PREPRODUCTION:
                    strIberiaBankingEnv = "PP";
                    break;
                case BcEnvironment.PRODUCTION:
                    strIberiaBankingEnv = "PR";
                    break;
                default:
                    strIberiaBankingEnv = "";
                    break;
            }
            return strIberiaBankingEnv;
        }
        #endregion
    }
}
