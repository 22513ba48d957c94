using System;
using System.Net;
using System.Collections.Generic;
using System.ComponentModel;
using Sage.BankingCloud.Client; 
using Sage.BankingCloud.Client.Interfaces;
using Sage.BankingCloud.Common;

namespace CallaBex.BankingCloud
{
    /// <summary>
    /// Representa un objeto de configuración con la información necesaria para la configuración del objeto BC Manager.
    /// </summary>
    public class BcEsManagerSettings : IBcEsManagerSettings
    {
        /// <summary>
        /// The setter of ConnectEnvironment keeps this field and the four address fields in step,
        /// so assign it through the property rather than directly.
        /// </summary>
        private BcEnvironment connectEnvironment;

        private string connectBankingCloudWebUIAPIBaseAddress = "";
        private string connectBankingCloudAPIAuthBaseAddress = "";
        private string connectBankingCloudAPIBaseAddress = "";
        private string connectTokenServiceAPIBaseAddress = "";
        private string connectProductID = "";
        private string connectProviderID = "";
        private string connectProductSigningKey = "";
        private string connectAdminUserEmail = "";
        /// <summary>
        /// TLS 1.2 is the default. Callers may pick another SecurityProtocolType through
        /// ConnectSecurityProtocol.
        /// </summary>
        private SecurityProtocolType connectSecurityProtocol = SecurityProtocolType.Tls12;
        private string connectMessageChangeEmailAddresOnManualKeyRefresh =
            "Llame al 999-999-999 si desea modificar la dirección E-Mail con la que está dado de alta en Sage Bank Feeds.";
        private bool connectFullMessagingReAuthBankAccount; 
        /// <summary>
        /// The default is IntPtr.Zero, which is used when no window handle is supplied.
        /// </summary>
        private IntPtr productAppHandleAppWindow;
        private string productAppProductName = "";
        private string productAppLearnMoreURL = "";
        private string productAppSupportNumber = "";
        private string productAppEmbeddedResource = "";
        private string organizationID = "";
        private string companyID = "";
        /// <summary>
        /// The company fields start as the four-letter text "null", not as a null reference. That
        /// text is not blank, so ValidConfiguration accepts these fields unless the caller sets
        /// them to empty or blank text.
        /// </summary>
        private string companyName = "null";
        private string companyVatNumber = "null";
        private string companyZipCode = "null";
        private string companyStdIndustryCode = "null";
        private string companyCrmID = "null";
        private string companyUserID = "null";
        private Dictionary<string, string> licenseInfoClientData = new Dictionary<string, string>();
        private Dictionary<string, string> licenseInfoLicenseData = new Dictionary<string, string>();
        internal IKeyStorage keyStorage { get; private set; }
        internal ILogger logger { get; private set; }
        private string errorMessage = "";
        /// <summary>
        /// This is the default page size for transaction requests. The parameterised constructor
        /// sets the same value of 100 again.
        /// </summary>
        private int transPagingSize = 100;
        /// <summary>
        /// Each address table is indexed by environment in the fixed order QA, SANDBOX,
        /// PREPRODUCTION, PRODUCTION. All four tables must keep four entries in that order, because
        /// establishEnvironment reads them by position.
        /// </summary>
        private readonly string[] WEBUIAPI_BASE_ADDRESS =
        {
            @"https://qa-money.vendor.example",                  
            @"https://sandbox-money.vendor.example",     
            @"https://pp-money.vendor.example",                  
            @"https://money.vendor.example"                     
        };
        private readonly string[] APIAUTH_BASE_ADDRESS =
        {
            @"https://qa-api-money.vendor.example/auth-v1",      
            @"https://sandbox-api-money.vendor.example/auth-v1", 
            @"https://pp-api-money.vendor.example/auth-v1",      
            @"https://api-money.vendor.example/auth-v1"          
        };
        private readonly string[] API_BASE_ADDRESS =
        {
            @"https://qaeu.bankdrive.example/api/v1",      
            @"https://snd01eu.bankdrive.example/api/v1",   
            @"https://ppeu.bankdrive.example/api/v1",      
            @"https://eu.bankdrive.example/api/v1"         
        };
        /// <summary>
        /// The first two entries are the same address, so QA and SANDBOX share one token service
        /// while the other addresses differ.
        /// </summary>
        private readonly string[] TOKEN_SERVICE_ADDRESS =
        {
            @"https://qa.tokenservice.example/api/v1",     
            @"https://qa.tokenservice.example/api/v1",     
            @"https://pp.tokenservice.example/api/v1",     
            @"https://www.tokenservice.example/api/v1"     
        };

        /// <summary>
        /// Entorno de conexión
        /// </summary>
        public BcEnvironment ConnectEnvironment
        {
            get
            {
                return connectEnvironment;
            }
            set
            {
                // The field must be stored before establishEnvironment runs, because that method
                // switches on ConnectEnvironment rather than on its argument.
                connectEnvironment = value;
                // Setting any environment overwrites ConnectProviderID and LicenseInfoClientData.
                // The three test environments also replace LicenseInfoLicenseData. Set the
                // environment first and any custom provider or licence values after it, or they
                // are lost.
                establishEnvironment(value);
            }
        }
        /// <summary>
        /// Base Address de las API de la WebUIAPI
        /// </summary>
        [DefaultValue("")]
        public string ConnectBankingCloudWebUiAPIBaseAddress
        {
            get
            {
                return connectBankingCloudWebUIAPIBaseAddress;
            }
        }

        /// <summary>
        /// Base Address de las API de la APIAuth.
        /// </summary>
        [DefaultValue("")]
        public string ConnectBankingCloudAPIAuthBaseAddress
        {
            get
            {
                return connectBankingCloudAPIAuthBaseAddress;
            }
        }

        /// <summary>
        /// Base Address de las API para la gestión de información principal de la configuración Banking Cloud.
        /// </summary>
        [DefaultValue("")]
        public string ConnectBankingCloudAPIBaseAddress
        {
            get
            {
                return connectBankingCloudAPIBaseAddress;
            }
        }

        /// <summary>
        /// Base Address para el servicio Token
        /// </summary>
        [DefaultValue("")]
        public string ConnectTokenServiceAPIBaseAddress
        {
            get
            {
                return connectTokenServiceAPIBaseAddress;
            }
        }

        /// <summary>
        /// ID asignado en el portal para-desarrolladores-de-sage el producto que esta integrando esta aplicación.
        /// </summary>
        [DefaultValue("")]
        public string ConnectProductID
        {
            get
            {
                return connectProductID;
            }
        }

        /// <summary>
        /// ID asignado por la entidad financiera que proporciona el acceso a la banca electrónica (BankProvider).
        /// </summary>
        [DefaultValue("")]
        public string ConnectProviderID
        {
            get
            {
                return connectProviderID;
            }
            set
            {
                connectProviderID = value;
            }
        }

        /// <summary>
        /// Clave que se emplea criptografiar o descriptografiar mensajes Http ente el servidor Banking Cloud.
        /// </summary>
        public string ConnectProductSigningKey
        {
            get
            {
                return connectProductSigningKey;
            }
            set
            {
                connectProductSigningKey = value;
            }
        }

        /// <summary>
        /// E-mail del administrador del contrato en Banca Electrónica. 
        /// El administrador en Banking Cloud que se configure a través de la aplicación que integra este Web Service, será establecido finalmente con este E-mail.
        /// Un mismo email puede ser el administrador de diferentes contratos (diferentes combinaciones, contrato-ID producto-NIF empresa-BankProvider(entidad financiera), siempre que se comprometa a ello cada vez que prueba una conexión con el contrato de Banca Electrónica correspondiente.
        /// Para modificar este valor Adminisrador de contrato previamente el requisito de este comprometerse con esta operación.
        /// </summary>
        [DefaultValue("")]
        public string ConnectAdminUserEmail
        {
            get
            {
                return connectAdminUserEmail;
            }
            set
            {
                connectAdminUserEmail = value;
            }
        }

        /// <summary>
        /// Get or Set the Key used for encrypt or decrypt messages with the Banking Cloud Server.
        /// </summary>
        public string ConnectSigningKey
        {
            get
            {
                // Each read goes to the host key store through the wrapper and is never cached
                // here. Two reads can return different keys if the host changes the stored key in
                // between.
                return keyStorage.ReadKey();
            }
            set
            {
                keyStorage.WriteKey(value);
            }
        }

        /// <summary>
        /// Protocolo usado para la conexión
        /// </summary>
        public SecurityProtocolType ConnectSecurityProtocol
        {
            get
            {
                return connectSecurityProtocol;
            }
            set
            {
                connectSecurityProtocol = value;
            }
        }

        /// <summary>
        /// Mensaje que será mostrado a usuario cuando se solicita la autorización para refrescar la Clave de encriptado (ClaveGenerada).
        /// </summary>
        public string ConnectMessageChangeEmailAddresOnManualKeyRefresh
        {
            get
            {
                return connectMessageChangeEmailAddresOnManualKeyRefresh;
            }
            set
            {
                connectMessageChangeEmailAddresOnManualKeyRefresh = value;
            }
        }

        /// <summary>
        /// This flag is only stored here and is not used by any check in this class.
        /// </summary>
        public bool ConnectFullMessagingReAuthBankAccount
        {
            get
            {
                return connectFullMessagingReAuthBankAccount;
            }
            set
            {
                connectFullMessagingReAuthBankAccount = value;
            }
        }

        /// <summary>
        /// Handle of the product window.
        /// Only will be informed for data integrator applications. Web Services applications will send a null value.
        /// Sample: new IntPtr(this.Handle.ToInt32() )
        /// </summary>
        public IntPtr ProductAppHandleAppWindow
        {
            get
            {
                return productAppHandleAppWindow;
            }
            set
            {
                productAppHandleAppWindow = value;
            }
        }

        /// <summary>
        /// El nombre del producto que aparecerá cuando se solicite autorización para refrescar la Clave de Encriptado (ClaveGenerada) para una determinada Organización. Por ejemplo.
        /// </summary>
        [DefaultValue("")]
        public string ProductAppProductName
        {
            get
            {
                return productAppProductName;
            }
            set
            {
                productAppProductName = value;
            }
        }

        /// <summary>
        ///  URL que aparecerá cuando se autoriza a re-crear la clave de encriptado, si se pulsa el botón "Más información.
        /// </summary>
        [DefaultValue("")]
        public string ProductAppLearnMoreURL
        {
            get
            {
                return productAppLearnMoreURL;
            }
            set
            {
                productAppLearnMoreURL = value;
            }
        }

        /// <summary>
        /// Número de teléfono del número de teléfono de soporte de la aplicación.
        /// </summary>
        [DefaultValue("")]
        public string ProductAppSupportNumber
        {
            get
            {
                return productAppSupportNumber;
            }
            set
            {
                productAppSupportNumber = value;
            }
        }

        /// <summary>
        /// Fichero xml que contiene los recursos que se emplearán para la comunicación con el usuario. 
        /// </summary>
        [DefaultValue("")]
        public string ProductAppEmbeddedResource
        {
            get
            {
                return productAppEmbeddedResource;
            }
            set
            {
                productAppEmbeddedResource = value;
            }
        }

        /// <summary>
        /// OrganizationID asignado a la organización que aloja la información en la aplicación que integra este servicio.
        /// </summary>
        [DefaultValue("")]
        public string OrganizationID
        {
            get
            {
                return organizationID;
            }
            set
            {
                organizationID = value;
            }
        }

        /// <summary>
        /// ID de empresa de la organización que integra la aplicación.
        /// </summary>
        [DefaultValue("")]
        public string CompanyID
        {
            get
            {
                return companyID;
            }
            set
            {
                companyID = value;
            }
        }

        /// <summary>
        /// Nombre de la empresa donde se está alojada la información en la aplicación que integra el servicio.
        /// </summary>
        [DefaultValue("null")]
        public string CompanyName
        {
            get
            {
                return companyName;
            }
            set
            {
                companyName = value;
            }
        }

        /// <summary>
        /// Vat number (NIF) de la empresa donde se está alojada la información en la aplicación que integra el servicio.
        /// </summary>
        [DefaultValue("null")]
        public string CompanyVatNumber
        {
            get
            {
                return companyVatNumber;
            }
            set
            {
                companyVatNumber = value;
            }
        }

        /// <summary>
        /// ZipCode (código postal) de la empresa donde se está alojada la información en la aplicación que integra el servicio.
        /// </summary>
        [DefaultValue("null")]
        public string CompanyZipCode
        {
            get
            {
                return companyZipCode;
            }
            set
            {
                companyZipCode = value;
            }
        }

        /// <summary>
        /// StdIndustryCode (sector de industria) de la empresa donde se está alojada la información en la aplicación que integra el servicio.
        /// </summary>
        [DefaultValue("null")]
        public string CompanyStdIndustryCode
        {
            get
            {
                return companyStdIndustryCode;
            }
            set
            {
                companyStdIndustryCode = value;
            }
        }

        /// <summary>
        /// ID asignado para la gestión externa de esta empresa (ej.: Salesforce)
        /// </summary>
        [DefaultValue("null")]
        public string CompanyCrmID
        {
            get
            {
                return companyCrmID;
            }
            set
            {
                companyCrmID = value;
            }
        }

        [DefaultValue("null")]
        public string CompanyUserID
        {
            get
            {
                return companyUserID;
            }
            set
            {
                companyUserID = value;
            }
        }

        /// <summary>
        /// The setter stores the caller's dictionary reference. Later changes to that dictionary
        /// made by the caller are seen here, and establishEnvironment may replace the reference.
        /// </summary>
        public Dictionary<string, string> LicenseInfoClientData
        {
            get
            {
                return licenseInfoClientData;
            }
            set
            {
                licenseInfoClientData = value;
            }
        }
        /// <summary>
        /// The validation for setup operations checks only that this dictionary has at least one
        /// entry, not which keys it holds.
        /// </summary>
        public Dictionary<string, string> LicenseInfoLicenseData
        {
            get
            {
                return licenseInfoLicenseData;
            }
            set
            {
                licenseInfoLicenseData = value;
            }
        }

        [DefaultValue(false)]
        public bool ShowCallsResponsesApi { get; set; }

        /// <summary>
        /// Message about the last error occurred.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            // ValidConfiguration writes this message, and callers may overwrite it.
            set
            {
                errorMessage = value;
            }
        }
        /// <summary>
        /// Max number of transactions to obtaina per transaction request.
        /// </summary>
        public int TransPagingSize
        {
            // This value is stored as given, with no range check on zero or negative values.
            get
            {
                return transPagingSize;
            }
            set
            {
                transPagingSize = value;
            }
        }

        [DefaultValue(null)]
        private object objKeyStorageProductApp { get; set; }

        [DefaultValue(null)]
        internal BcEsBankingCloudManager BcManager { get; set; }

        /// <summary>
        /// The parameterless constructor selects QA while connectProductID is still empty, so
        /// DeclararLicenciaPruebas matches no product and leaves LicenseInfoLicenseData empty. The
        /// logger and key storage wrappers are built with no host objects.
        /// </summary>
        public BcEsManagerSettings()
        {
            ConnectEnvironment = BcEnvironment.QA;
            logger = new CallaBex.BankingCloud.BcEsLogger( /* logger product app object */ null);
            keyStorage = new CallaBex.BankingCloud.BcEsKeyStorage( /* key storage product app object */ null, null);
        }

        /// <summary>
        /// Constructor of the Object for configuration of BC Manager.
        /// </summary>
        /// <param name="productID">Id number of the product. Assigned in the administration panel of the Sage Developer Portal.</param>
        /// <param name="objKeyStorageProductApp">Object to read or write the key used to encrypt and decrypt the transactions between the description integration service and the Banking Cloud server.</param>
        /// <param name="objLoggerProductApp">Object to store operation logs of the integrating product with Banking Cloud. This log can be used to detect errors that occur in the integration of the product with Banking Cloud.</param>
        public BcEsManagerSettings(string productID, object objKeyStorageProductApp, object objLoggerProductApp)
        {
            // A null, empty or whitespace product ID is rejected before the exact-match check, so
            // the caller gets a clearer message.
            if (string.IsNullOrWhiteSpace(productID))
            {
                throw new Exception(@"'productID' parameter not declared.");
            }
            // Only these three product IDs are accepted. The comparison is ordinal and
            // case-sensitive, so "Callabex.50.accounts" fails.
            if (productID != @"callabex.50.accounts" && productID != @"callabex.200.accounts" && productID != @"callabex.despachos")
            {
                throw new Exception(@"'productID' parameter is not correct.");
            }
            ErrorMessage = "";
            TransPagingSize = 100;
            connectProductID = productID;
            // Null host objects are allowed and skip the shape check. The wrappers below are then
            // built around null.
            if (objKeyStorageProductApp != null)
            {
                if (!objKeyStorageProductAppIsOk(objKeyStorageProductApp))
                {
                    throw new Exception(@"Incorrect keystorage product integration application object received in the BcEsManagerSettings constructor. Does not have the required methods ReadKey() and WriteKey(string).");
                }
            }
            if (objLoggerProductApp != null)
            {
                if (!objLoggerProductAppIsOk(objLoggerProductApp))
                {
                    throw new Exception(@"Incorrect logger product integration application object received in the BcEsManagerSettings constructor. Does not have all the required methods Error(string), Debug(string), Info(string), Warning(string).");
                }
            }
            // The logger wrapper is created before the key storage wrapper because key storage
            // receives it and logs through it.
            logger = new CallaBex.BankingCloud.BcEsLogger(objLoggerProductApp);
            keyStorage = new CallaBex.BankingCloud.BcEsKeyStorage(objKeyStorageProductApp, logger);
        }

        /// <summary>
        /// Function to validate if the properties received as arguments from the integration product allow establishing a correct connection with Banking Cloud.
        /// </summary>
        /// <param name="settingsConfiguration">Object with the properties for the operation to be performed.</param>
        /// <returns>True if the properties received as arguments from the integration product allow establishing a correct connection with Banking Cloud.</returns>
        protected internal bool ValidConfiguration(SettingsConfigurations settingsConfiguration)
        {
            // The message is cleared first so a previous failure is not reported after a
            // successful check. Checks run in order and the first failure sets the message and
            // returns false.
            ErrorMessage = "";
            // The enum's default value counts as "environment not set".
            if (ConnectEnvironment == default(BcEnvironment))
            {
                ErrorMessage = @"No se ha establecido la propiedad Settings.ConnectEnvironment.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(connectBankingCloudWebUIAPIBaseAddress))
            {
                ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.connectBankingCloudWebUIAPIBaseAddress.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(ConnectBankingCloudAPIAuthBaseAddress))
            {
                ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.ConnectBankingCloudAPIAuthBaseAddress.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(ConnectBankingCloudAPIBaseAddress))
            {
                ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.ConnectBankingCloudAPIBaseAddress.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(ConnectTokenServiceAPIBaseAddress))
            {
                ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.ConnectTokenServiceAPIBaseAddress.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(ConnectProductID))
            {
                ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.ConnectProductID.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(ConnectProviderID))
            {
                ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.ConnectProviderID.";
                return false;
            }
            // The administrator e-mail is optional only when refreshing connection settings to
            // have permissions or when setting up a bank account in a new organisation. Every
            // other configuration requires it.
            if (string.IsNullOrWhiteSpace(ConnectAdminUserEmail))
            {
                if (settingsConfiguration != SettingsConfigurations.RefreshConnectionSettingsToHavePermissions
                    && settingsConfiguration != SettingsConfigurations.SetupNewBankAccountInNewOrg)
                {
                    ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.ConnectAdminUserEmail.";
                    return false;
                }
            }
            // Licence and company data are required only when a bank account is being set up,
            // whether in a new or an existing organisation.
            if (settingsConfiguration == SettingsConfigurations.SetupNewBankAccountInExistingOrg ||
                settingsConfiguration == SettingsConfigurations.SetupNewBankAccountInNewOrg)
            {
                // An empty dictionary fails here. This happens when DeclararLicenciaPruebas ran
                // before a matching product ID was known, for example after the parameterless
                // constructor.
                if (LicenseInfoLicenseData.Count == 0)
                {
                    ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.LicenceInfo.LicenseData.";
                    return false;
                }
                
                // CompanyCrmID is not checked, so it may stay blank for setup operations.
                if (string.IsNullOrWhiteSpace(CompanyName))
                {
                    ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.CompanyInfo.Name.";
                    return false;
                }
                
                if (string.IsNullOrWhiteSpace(CompanyZipCode))
                {
                    ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.CompanyInfo.ZipCode.";
                    return false;
                }
                
                if (string.IsNullOrWhiteSpace(CompanyVatNumber))
                {
                    ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.CompanyInfo.VatNumber. ";
                    return false;
                }
                
                if (string.IsNullOrWhiteSpace(CompanyStdIndustryCode))
                {
                    ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.CompanyInfo.StdIndustryCode.";
                    return false;
                }
                if (string.IsNullOrWhiteSpace(CompanyUserID))
                {
                    ErrorMessage = @"No se ha establecido el valor de la propiedad Settings.CompanyInfo.UserID.";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Declarar Licencia de Pruebas
        /// </summary>
        private void DeclararLicenciaPruebas()
        {
            // The test licence always uses provider "es.sls", overwriting any value set earlier
            // through ConnectProviderID.
            connectProviderID = @"es.sls";
            
            // A new dictionary is built each time, so earlier licence entries are discarded rather
            // than merged.
            Dictionary<string, string> licenseData = new Dictionary<string, string>();
            // Each known product gets an installation ID and a product property ID. An
            // unrecognised product ID leaves the dictionary empty, which ValidConfiguration
            // rejects for setup operations.
            if ((connectProductID == @"callabex.50.accounts"))
            {
                licenseData.Add(@"installationId", @"INSTALLATION_ID_50_ACCOUNTS");
                licenseData.Add(@"productPropertyId", @"11800240");
            }
            else if ((connectProductID == @"callabex.200.accounts"))
            {
                licenseData.Add(@"installationId", @"INSTALLATION_ID_200_ACCOUNTS");
                licenseData.Add(@"productPropertyId", @"11800244");
            }
            else if ((connectProductID == @"callabex.despachos"))
            {
                licenseData.Add(@"installationId", @"INSTALLATION_ID_DESPACHOS");
                licenseData.Add(@"productPropertyId", @"11800244");
            }
            // The client data is reset to a new empty dictionary, dropping anything the caller
            // supplied.
            LicenseInfoClientData = new Dictionary<string, string>();
            LicenseInfoLicenseData = licenseData;
        }

        /// <summary>
        /// Establece las direcciones correspondientes a los entornos de conexión.
        /// </summary>
        /// <param name="environment">Entorno de conexión</param>
        private void establishEnvironment(BcEnvironment environment)
        {
            // Any environment value outside the four cases falls through to default and leaves all
            // addresses and licence data unchanged.
            switch (ConnectEnvironment)
            {
                case BcEnvironment.QA:
                    connectBankingCloudAPIAuthBaseAddress = APIAUTH_BASE_ADDRESS[0];
                    connectBankingCloudWebUIAPIBaseAddress = WEBUIAPI_BASE_ADDRESS[0];
                    connectBankingCloudAPIBaseAddress = API_BASE_ADDRESS[0];
                    connectTokenServiceAPIBaseAddress = TOKEN_SERVICE_ADDRESS[0];
                    DeclararLicenciaPruebas();
                    break;
                case BcEnvironment.SANDBOX:
                    connectBankingCloudAPIAuthBaseAddress = APIAUTH_BASE_ADDRESS[1];
                    connectBankingCloudWebUIAPIBaseAddress = WEBUIAPI_BASE_ADDRESS[1];
                    connectBankingCloudAPIBaseAddress = API_BASE_ADDRESS[1];
                    connectTokenServiceAPIBaseAddress = TOKEN_SERVICE_ADDRESS[1];
                    DeclararLicenciaPruebas();
                    break;
                case BcEnvironment.PREPRODUCTION:
                    connectBankingCloudAPIAuthBaseAddress = APIAUTH_BASE_ADDRESS[2];
                    connectBankingCloudWebUIAPIBaseAddress = WEBUIAPI_BASE_ADDRESS[2];
                    connectBankingCloudAPIBaseAddress = API_BASE_ADDRESS[2];
                    connectTokenServiceAPIBaseAddress = TOKEN_SERVICE_ADDRESS[2];
                    DeclararLicenciaPruebas();
                    break;
                // Production keeps whatever LicenseInfoLicenseData the caller has set. Only the
                // client data and the provider ID are reset.
                case BcEnvironment.PRODUCTION:  
                    connectBankingCloudAPIAuthBaseAddress = APIAUTH_BASE_ADDRESS[3];
                    connectBankingCloudWebUIAPIBaseAddress = WEBUIAPI_BASE_ADDRESS[3];
                    connectBankingCloudAPIBaseAddress = API_BASE_ADDRESS[3];
                    connectTokenServiceAPIBaseAddress = TOKEN_SERVICE_ADDRESS[3];
                    LicenseInfoClientData = new Dictionary<string, string>();
                    connectProviderID = @"es.sls";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Comprueba si el objeto de integración recibido como parámetro cumple con la implementación de la interface IKeyStorage.
        /// </summary>
        /// <param name="objKeyStorageProductApp">Objeto de integración a comprobar.</param>
        /// <returns>Si el objeto de integración es conforme su implementación es correcta.</returns>
        private bool objKeyStorageProductAppIsOk(object objKeyStorageProductApp)
        {
            // Check if the integration object exists.
            if (objKeyStorageProductApp != null)
            {
                // Check if the object must have the functions that must be implemented.
                if (objKeyStorageProductApp.GetType().GetMethod("ReadKey", Type.EmptyTypes) == null)
                {
                    return false;
                }

                if (objKeyStorageProductApp.GetType().GetMethod("WriteKey", new[] { typeof(string) }) == null)
                {
                    return false;
                }
            }

            // The object of integration with the module keyStorage is okay
            return true;
        }

        /// <summary>
        /// Comprueba si el objeto de integración recibido como parámetro cumple con la implementación de la interface ILogger.
        /// </summary>
        /// <param name="objLoggerProductApp">Objeto de integración a comprobar.</param>
        /// <returns>Si el objeto de integración es conforme su implementación es correcta.</returns>
        private bool objLoggerProductAppIsOk(object objLoggerProductApp)
        {
            // The logger object is matched by method shape as well. It needs public Error, Debug,
            // Info and Warning methods, each taking exactly one string, and does not have to
            // implement ILogger.
            if (null != objLoggerProductApp)
            {
                if (null == objLoggerProductApp.GetType().GetMethod("Error", new Type[] { typeof(string) }))
                {
                    return false;
                }

                if (null == objLoggerProductApp.GetType().GetMethod("Debug", new Type[] { typeof(string) }))
                {
                    return false;
                }

                if (null == objLoggerProductApp.GetType().GetMethod("Info", new Type[] { typeof(string) }))
                {
                    return false;
                }

                if (null == objLoggerProductApp.GetType().GetMethod("Warning", new Type[] { typeof(string) }))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
