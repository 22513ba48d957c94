/*
 * Runs the onboarding wizard that connects one company (empresa) to the SageExpenses service and
 * stores the outcome. Connect loads nine key/value dictionaries for the company from a lazily
 * created SageExpensesOnboardingBU and copies them into DTOs through the Fill helpers. It then
 * fetches the chart of accounts and shows FrmSageExpensesWizard modally. When the dialog ends with
 * OK, the identifiers the form created are read back and passed to SaveWizardData, which writes
 * log entries, company rows, group data and, when there were accounts, the sent chart; any other
 * outcome only records an error text. All reads and writes go through the same onboarding
 * instance.
 */
using CallaBex.S50.SageExpenses.Visual;
using Microsoft;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using Sage.DorneNo.Connector.OnPremise.UserInterface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.UserInterface;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;
namespace CallaBex.S50.SageExpenses.Negocio
{
    [ExcludeFromCodeCoverage]
    internal class SageExpensesConnectorWizard
    {
        /// <summary>
        /// Backing field for expensesOnboardingBU; it stays null until the property getter first
        /// runs, and it can be replaced through the setter.
        /// </summary>
        private SageExpensesOnboardingBU oExpensesOnboardingBU;
        /// <summary>
        /// Handed to the SageIdWait form as its first argument; this class never assigns it.
        /// </summary>
        private SageExpensesLogic sageExpensesBU;
        /// <summary>
        /// Worked out once in the constructor and passed unchanged to every wizard form this
        /// instance shows.
        /// </summary>
        private string tokenStorageFolder;
        /// <summary>
        /// Creates the instance on first read, so callers never get null unless the setter was
        /// given null, and every later read returns that same object.
        /// </summary>
        private SageExpensesOnboardingBU expensesOnboardingBU
        {
            get
            {
                if (this.oExpensesOnboardingBU == null)
                {
                    this.oExpensesOnboardingBU = new SageExpensesOnboardingBU();
                }
                return this.oExpensesOnboardingBU;
            }
            set { this.oExpensesOnboardingBU = value; }
        }

        /// <summary>
        /// Its signature matches ShowSageIDLoginFormFromPotentialSecondaryThread, so that method
        /// can be queued on the UI thread through BeginInvoke with its single argument boxed in an
        /// object array.
        /// </summary>
        internal delegate void ShowSageIDLoginFormFromSecondaryThreadDelegate(ClientSageIdInfoDTO _clientSageIdInfoDTOParam);
        /// <summary>
        /// The singleton is captured when this object is built, but ComponentCurrentEnv is only
        /// read inside Connect, so each wizard run gets the environment that is current at that
        /// moment.
        /// </summary>
        private SageExpensesEnvironment _environment = SageExpensesEnvironment.Instance;
        internal SageExpensesConnectorWizard()
        {
            // Places the credential store in a "cid_credentials" subfolder of the path held in the
            // global variable "wc_pathinicio"; the folder is only combined here and is not
            // created.
            tokenStorageFolder = System.IO.Path.Combine(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
        }
        [ExcludeFromCodeCoverage]
        internal bool Connect(string empresa, bool tlEmpresaYaConectadaSXP, out Exception ex)
        {
            ex = null;
            // A null, empty or whitespace-only company code is rejected before any data is loaded
            // or any log is touched.
            if (string.IsNullOrWhiteSpace(empresa))
            {
                throw new ArgumentNullException("empresa");
            }
            brinoria.functions.FUNCTIONS.ActivarLogSXP();
            // All nine lookups run before the try block, so a failure while loading them, or a
            // missing key in the Fill helpers below, goes straight to the caller instead of being
            // logged and returned through ex.
            Dictionary<string, string> infoEmpresa = expensesOnboardingBU.InfoEmpresa(empresa);
            Dictionary<string, string> infoUser = expensesOnboardingBU.InfoUser(empresa);
            Dictionary<string, string> infoLicense = expensesOnboardingBU.InfoLicense(empresa);
            Dictionary<string, string> infoSuscription = expensesOnboardingBU.InfoSuscription(empresa);
            Dictionary<string, string> infoAccount = expensesOnboardingBU.InfoAccount(empresa);
            Dictionary<string, string> infoSageId = expensesOnboardingBU.InfoSageId(empresa);
            Dictionary<string, string> infoSageIdToken = expensesOnboardingBU.InfoSageIdToken(empresa);
            Dictionary<string, string> infoSageNetwork = expensesOnboardingBU.InfoSageNetwork(empresa);
            Dictionary<string, string> infoCompanyInstallation = expensesOnboardingBU.InfoCompanyInstallation(empresa);



            CompanyInfoDTO companyInfo = new CompanyInfoDTO();
            // Apart from FillSageIdInfo, each Fill helper reads its keys with the dictionary
            // indexer, so a missing key throws KeyNotFoundException and stops Connect here.
            this.FillCompanyInfo(ref companyInfo, infoEmpresa, infoCompanyInstallation);
            DorneNoConnectorTextPersonalizationExpenses textPersonalization = new DorneNoConnectorTextPersonalizationExpenses();
            ClientSageIdInfoDTO clientSageIdInfo = new ClientSageIdInfoDTO();
            this.FillSageIdInfo(ref clientSageIdInfo, infoSageId);
            SageUserInfoDTO userInfo = new SageUserInfoDTO();
            this.FillUserInfo(ref userInfo, infoUser);
            LicensingInfoDTO licenseInfo = new LicensingInfoDTO();
            this.FillLicenseInfo(ref licenseInfo, infoLicense);
            SuscriptionInfoDTO suscriptionInfo = new SuscriptionInfoDTO();
            this.FillSuscriptionInfo(ref suscriptionInfo, infoSuscription);
            NetworkSageIDTokenInfoDTO tokenInfoDTO = new NetworkSageIDTokenInfoDTO();
            this.FillSageIdTokenInfo(ref tokenInfoDTO, infoSageIdToken);
            DorneNoInfoDTO networkInfoDTO = new DorneNoInfoDTO();
            this.FillSageNetworkInfo(ref networkInfoDTO, infoSageNetwork);
            AccountInfoDTO accountInfoDTO = new AccountInfoDTO();
            this.FillAccountInfo(ref accountInfoDTO, infoAccount);
            // The chart is loaded before the wizard opens, both to hand it to the form and to
            // decide up front whether accounts will be logged as sent and stored afterwards.
            FindityChartOfAccounts chartOfAccounts = SageExpensesSincroControler.Instance.Methods.GetCuentasContablesEnvioConexionInicial(empresa);
            // True only when the chart exists, has a list and that list holds at least one entry;
            // for example, a chart whose AccountingNumbers has 0 items gives false, so
            // SaveAccounts is skipped and the "no accounts found" log entry is written.
            bool haCuentasContablesAEnviar = chartOfAccounts != null && chartOfAccounts.AccountingNumbers != null && chartOfAccounts.AccountingNumbers.Count > 0;


            FrmSageExpensesWizard frmSageExpensesWizard;
            // Only the building and showing of the form are guarded; the later reads of created
            // IDs and the saving of data run outside this try.
            try
            {
                SageSXSEnvironment sageXSEnvironment = this._environment.ComponentCurrentEnv;

                frmSageExpensesWizard = new FrmSageExpensesWizard(
                    textPersonalization,
                    accountInfoDTO,
                    companyInfo,
                    clientSageIdInfo,
                    userInfo,
                    licenseInfo,
                    suscriptionInfo,
                    false,
                    null,
                    true,
                    sageXSEnvironment,
                    chartOfAccounts,
                    null,
                     null,
                    tokenStorageFolder,
                    null,
                    false,
                    true,
                    tlEmpresaYaConectadaSXP
                        ? 2  //SXP ya conectada
                        : 0  //SXP no conectada
                        );

                // Blocks until the user closes the wizard; its DialogResult then decides which
                // branch below runs.
                frmSageExpensesWizard.ShowDialog();
            }
            catch (System.Exception e)
            {
                // The message is stored as an onboarding error only when it has visible text,
                // while the exception itself is always registered, handed back through ex and
                // turned into a false result.
                string errorEx = e.Message;
                if (!string.IsNullOrWhiteSpace(errorEx))
                {
                    SaveWizardDataError(empresa, errorEx);
                }

                brinoria.db.DB.Registrar_Error(e);
                ex = e;

                return false;
            }


            // Only an OK result counts as success; cancelling or closing the wizard in any other
            // way leaves every created ID unread and nothing is saved apart from a possible error
            // text.
            if (frmSageExpensesWizard.DialogResult == DialogResult.OK)
            {
                Guid? businessId = frmSageExpensesWizard.GetCreatedBusinessID();
                Guid? tenantIdBaseProduct = frmSageExpensesWizard.GetCreatedTenantIDBaseProduct();
                Guid? instanceIdBaseProduct = frmSageExpensesWizard.GetCreatedInstanceIDBaseProduct();
                Guid? datasetIdAdditionalProduct = frmSageExpensesWizard.GetCreatedDatasetIDAdditionalProduct();
                Guid? instanceIdAdditionalProduct = frmSageExpensesWizard.GetCreatedInstanceIDAdditionalProduct();
                string rawresponse = frmSageExpensesWizard.GetCreatedRawResponse();
                string rawAddress = frmSageExpensesWizard.GetCreatedAddressRawResponse();
                string findityCompanyID = frmSageExpensesWizard.GetCreatedFindityCompanyID();
                Guid? accountId = frmSageExpensesWizard.GetCreatedAccountID();
                Guid? productSubscriptionId = frmSageExpensesWizard.GetCreatedProductSubscriptionID();
                Guid? userId = frmSageExpensesWizard.GetCreatedUserID();
                Guid? organizationId = frmSageExpensesWizard.GetCreatedOrganizationID();
                // Written out explicitly, but it behaves like the other Guid? values passed below,
                // since Nullable.ToString also returns an empty string when there is no value.
                string organizationIdStr = organizationId != null ? organizationId.ToString() : string.Empty;

                Guid? companyId = frmSageExpensesWizard.GetCreatedCompanyID();
                string companyIdStr = companyId != null ? companyId.ToString() : string.Empty;
                string jsonFindityChartOfAccounts = frmSageExpensesWizard.GetFindityChartOfAccounts();

                // The base product tenant ID goes into the datasetIdBaseProduct parameter and the
                // additional product IDs go into the datasetIdExpenses and instanceIdExpenses
                // parameters, so the column each value lands in follows parameter order, not the
                // local names.
                SaveWizardData(
                    tlEmpresaYaConectadaSXP,
                    empresa,
                    tenantIdBaseProduct.ToString(),
                    instanceIdBaseProduct.ToString(),
                    datasetIdAdditionalProduct.ToString(), instanceIdAdditionalProduct.ToString(),
                    businessId.ToString(),
                    accountId.ToString(),
                    productSubscriptionId.ToString(),
                    userId.ToString(),
                    rawresponse, rawAddress,
                    organizationIdStr,
                    infoCompanyInstallation["InstallationConfiguration"],
                    companyIdStr,
                    findityCompanyID,
                    jsonFindityChartOfAccounts,
                    haCuentasContablesAEnviar);
            }
            else
            {
                // Reached for any result other than OK; an error is logged only if the form
                // reports a non-blank description, so a plain cancel leaves no trace.
                string lstrErrorConnection = frmSageExpensesWizard.GetLatestErrorDescription();
                if (!string.IsNullOrWhiteSpace(lstrErrorConnection))
                {
                    SaveWizardDataError(empresa, lstrErrorConnection);
                }
            }

            // True means the wizard was shown and closed without throwing, not that the company
            // got connected; callers must not read it as a success flag.
            return true;
        }
        /// <summary>
        /// Can be called from any thread; when the first open form reports InvokeRequired, the call
        /// is queued to re-enter this same method on that form's thread and returns at once without
        /// waiting for the login form.
        /// </summary>
        internal void ShowSageIDLoginFormFromPotentialSecondaryThread(ClientSageIdInfoDTO _clientSageIdInfoDTOParam)
        {
            // With no open forms there is no control to marshal through, so the wait form is shown
            // on whatever thread made the call.
            if (Application.OpenForms.Count > 0)
            {
                Form mainForm = Application.OpenForms[0];
                if (mainForm.InvokeRequired)
                {
                    mainForm.BeginInvoke(
                        new ShowSageIDLoginFormFromSecondaryThreadDelegate(this.ShowSageIDLoginFormFromPotentialSecondaryThread),
                        new object[] { _clientSageIdInfoDTOParam }
                        );
                    return;
                }
            }

            // Shown modally on the current thread, so this method returns only after the wait form
            // closes, except on the queued path above.
            SageIdWait lFrmSageIdWait = new SageIdWait(this.sageExpensesBU, _clientSageIdInfoDTOParam);
            lFrmSageIdWait.ShowDialog();
        }
        /// <summary>
        /// Reads the list of companies whose licence data should be refreshed; the null check
        /// creates the same instance the property getter would already supply.
        /// </summary>
        internal DataTable GetEmpresasParaActualizarLicencia()
        {
            if (this.expensesOnboardingBU == null)
            {
                this.expensesOnboardingBU = new SageExpensesOnboardingBU();
            }

            return this.expensesOnboardingBU.GetEmpresasParaActualizarLicencia();
        }
        /// <summary>
        /// Fills the company fields from infoEmpresa and attaches a list that always holds exactly
        /// one installation, built from infoCompanyInstallation.
        /// </summary>
        private void FillCompanyInfo(ref CompanyInfoDTO companyInfo, Dictionary<string, string> infoEmpresa, Dictionary<string, string> infoCompanyInstallation)
        {
            companyInfo.Name = infoEmpresa["Name"];
            companyInfo.TaxNumber = infoEmpresa["TaxNumber"];
            companyInfo.Type = infoEmpresa["Type"];
            companyInfo.Line1And2 = infoEmpresa["Line1And2"];
            companyInfo.PostCode = infoEmpresa["PostCode"];
            companyInfo.City = infoEmpresa["City"];
            companyInfo.County = infoEmpresa["County"];
            companyInfo.Country = infoEmpresa["Country"];
            companyInfo.Telephone = infoEmpresa["Telephone"];
            companyInfo.Mobile = infoEmpresa["Mobile"];
            companyInfo.Email = infoEmpresa["Email"];
            companyInfo.Website = infoEmpresa["Website"];
            companyInfo.RegistrationNumber = infoEmpresa["RegistrationNumber"];
            companyInfo.RegisteredLocation = infoEmpresa["RegisteredLocation"];
            companyInfo.RegisteredCountry = infoEmpresa["RegisteredCountry"];

            companyInfo.ExternalID = infoEmpresa["ExternalID"];
            CompanyInstallationInfoDTO infoDTO = new CompanyInstallationInfoDTO();
            this.FillCompanyInstallationInfo(ref infoDTO, infoCompanyInstallation);
            companyInfo.BusinessInstallations = new List<CompanyInstallationInfoDTO>(new CompanyInstallationInfoDTO[] { infoDTO });
        }
        /// <summary>
        /// Overwrite is always set to false, whatever the dictionary holds, so the installation
        /// record never requests an overwrite.
        /// </summary>
        void FillCompanyInstallationInfo(ref CompanyInstallationInfoDTO installation, Dictionary<string, string> infoCompanyInstallation)
        {
            installation.InstallationID = infoCompanyInstallation["InstallationID"];
            installation.InstallationConfiguration = infoCompanyInstallation["InstallationConfiguration"];
            installation.InstallationType = infoCompanyInstallation["InstallationType"];
            installation.Overwrite = false;
        }
        /// <summary>
        /// The only Fill helper that tolerates a null dictionary or missing keys: any absent value
        /// just leaves that property as the DTO already had it.
        /// </summary>
        private void FillSageIdInfo(ref ClientSageIdInfoDTO _clientSageIdInfoDTOParam, Dictionary<string, string> infoSageId)
        {
            if (infoSageId != null)
            {
                if (infoSageId.ContainsKey("UserSageIdEmail"))
                {
                    _clientSageIdInfoDTOParam.UserSageIdEmail = infoSageId["UserSageIdEmail"];
                }

                if (infoSageId.ContainsKey("UserSageIdAppClientID"))
                {
                    _clientSageIdInfoDTOParam.UserSageIdAppClientID = infoSageId["UserSageIdAppClientID"];
                }

                if (infoSageId.ContainsKey("UserSageIdLocale"))
                {
                    _clientSageIdInfoDTOParam.UserSageIdLocale = infoSageId["UserSageIdLocale"];
                }
            }
        }
        private void FillUserInfo(ref SageUserInfoDTO _SageUserInfoDTOParam, Dictionary<string, string> infoUser)
        {
            _SageUserInfoDTOParam.UserFirstName = infoUser["UserFirstName"];
            _SageUserInfoDTOParam.UserLastName = infoUser["UserLastName"];
            _SageUserInfoDTOParam.UserInitials = infoUser["UserInitials"];
            _SageUserInfoDTOParam.UserLocale = infoUser["UserLocale"];
            _SageUserInfoDTOParam.UserExternalId = infoUser["UserExternalId"];
        }
        /// <summary>
        /// Builds exactly two licence entries in a fixed order, the main product first with
        /// IsMainProduct true and the additional product second with it false.
        /// </summary>
        private void FillLicenseInfo(ref LicensingInfoDTO _licensingInfoDTOParam, Dictionary<string, string> infoLicense)
        {
            _licensingInfoDTOParam.Application = infoLicense["Application"];
            _licensingInfoDTOParam.AppVersion = infoLicense["AppVersion"];
            _licensingInfoDTOParam.LicenceProvider = infoLicense["LicenceProvider"];
            _licensingInfoDTOParam.LicenceDataPayload = infoLicense["LicenceDataPayload"];

            _licensingInfoDTOParam.Licenses = new List<IndividualProductLicenseDTO>();
            _licensingInfoDTOParam.Licenses.Add(
                new IndividualProductLicenseDTO()
                {
                    Product = infoLicense["Product"],
                    ProductExpires = Convert.ToDateTime(infoLicense["ProductExpires"]),
                    ProductLicenseType = infoLicense["ProductLicenseType"],
                    IsMainProduct = true
                });

            _licensingInfoDTOParam.Licenses.Add(
                new IndividualProductLicenseDTO()
                {
                    Product = infoLicense["AdditionalProductLicense"],
                    ProductLicenseType = infoLicense["AdditionalProductLicenseType"],
                    ProductExpires = Convert.ToDateTime(infoLicense["AdditionalProductExpires"]),
                    IsMainProduct = false
                });
        }
        private void FillAccountInfo(ref AccountInfoDTO _accountInfoDTOParam, Dictionary<string, string> infoAccount)
        {
            _accountInfoDTOParam.AccountId = infoAccount["AccountId"];
            _accountInfoDTOParam.ExternalID = infoAccount["ExternalID"];
            _accountInfoDTOParam.ExternalSource = infoAccount["ExternalSource"];
        }
        private void FillSuscriptionInfo(ref SuscriptionInfoDTO _suscriptionInfoDTOParam, Dictionary<string, string> infoSuscription)
        {
            _suscriptionInfoDTOParam.BackofficeId = infoSuscription["BackofficeId"];
            _suscriptionInfoDTOParam.BackofficeSource = infoSuscription["BackofficeSource"];
            _suscriptionInfoDTOParam.ManagingAccountId = infoSuscription["ManagingAccountId"];
            _suscriptionInfoDTOParam.SuscriptionId = infoSuscription["SuscriptionId"];
            _suscriptionInfoDTOParam.Origin = infoSuscription["Origin"];
        }
        /// <summary>
        /// The locale is read under the key "SageIdLocale" and written to the SageIDLocale
        /// property, so the dictionary must use that exact spelling.
        /// </summary>
        private void FillSageIdTokenInfo(ref NetworkSageIDTokenInfoDTO _networkSageIDTokenInfoDTO, Dictionary<string, string> infoSageIdToken)
        {
            _networkSageIDTokenInfoDTO.SageIDclientId = infoSageIdToken["SageIDclientId"];
            _networkSageIDTokenInfoDTO.SageIDredirectUri = infoSageIdToken["SageIDredirectUri"];
            _networkSageIDTokenInfoDTO.Device = infoSageIdToken["Device"];
            _networkSageIDTokenInfoDTO.UserSageIdEmail = infoSageIdToken["UserSageIdEmail"];
            _networkSageIDTokenInfoDTO.SageIDLocale = infoSageIdToken["SageIdLocale"];
        }
        /// <summary>
        /// Dictionary keys carry the SageNetwork prefix while the DTO properties carry the DorneNo
        /// prefix; the values are copied across as they are.
        /// </summary>
        private void FillSageNetworkInfo(ref DorneNoInfoDTO _sageNetworkInfoDTOParam, Dictionary<string, string> infoSageNetworkInfo)
        {
            _sageNetworkInfoDTOParam.DorneNoCompanyId = infoSageNetworkInfo["SageNetworkCompanyId"];
            _sageNetworkInfoDTOParam.DorneNoOrgId = infoSageNetworkInfo["SageNetworkOrgId"];
            _sageNetworkInfoDTOParam.DorneNoCountry = infoSageNetworkInfo["SageNetworkCountry"];
        }

        /// <summary>
        /// Runs the persistence steps in a fixed sequence with no exception handling, so if one
        /// store call throws, the steps after it do not run and the exception leaves Connect.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void SaveWizardData(bool tlEmpresaYaConectadaSXP, string empresa, string datasetIdBaseProduct, string instanceIdBaseProduct, string datasetIdExpenses, string instanceIdExpenses, string businessId, string accountId, string productSubscriptionId, string userId,
            string rawResponse, string rawAddress, string organizationId, string installationCfg, string companyId, string findityCompanyId, string jsonFindityChartOfAccounts, bool tlHayCuentasEnviar)
        {
            SaveLogDatos(tlEmpresaYaConectadaSXP, empresa, tlHayCuentasEnviar);
            SaveEmpresaDatos(empresa, datasetIdBaseProduct, instanceIdBaseProduct, datasetIdExpenses, instanceIdExpenses, businessId, rawResponse, rawAddress, findityCompanyId, tlHayCuentasEnviar, installationCfg, accountId);
            SaveGruposEmpDatos(organizationId, userId, productSubscriptionId, companyId);
            SaveSnUsrcfg(empresa);
            ResetSxpLogin();
            // Uses the same flag that picked the accounts log message, so the chart is stored only
            // when the log also says accounts were sent.
            if (tlHayCuentasEnviar)
            {
                SaveAccounts(empresa, jsonFindityChartOfAccounts);
            }
        }

        /// <summary>
        /// Records the error text against the company under the SageExpenses service type only,
        /// even when the failure happened during an earlier stage.
        /// </summary>
        private void SaveWizardDataError(string empresa, string error)
        {
            expensesOnboardingBU.saveLogDatosError(empresa, error, brinoria.enumerations.TipoServicioSage.SageExpenses);
        }
        //Updates company data timestamp - Temporal criteria (to know if must do license update requests)
        void UpdateCompanyTimeStampData(string empresa)
        {
            expensesOnboardingBU.UpdateTimeStampLicenciaEmpresa(empresa);
        }
        [ExcludeFromCodeCoverage]
        private void SaveLogDatos(bool tlEmpresaYaConectadaSXP, string empresa, bool tlHayCuentasEnviar)
        {
            // The ServicioSXP success entry is added only for companies not yet linked to SXP, so
            // a second run for an already connected company does not log it again.
            if (!tlEmpresaYaConectadaSXP)  //Si no está ya conectada con SXP, la conexion con SXP debe ser correcta
            {
                expensesOnboardingBU.saveLogDatos(empresa, 2, 2, "Conexión de la empresa con servicios cloud realizada correctamente.", brinoria.enumerations.TipoServicioSage.ServicioSXP, string.Empty);
            }

            // Written on every successful run, followed by exactly one of the two accounts entries
            // depending on tlHayCuentasEnviar.
            expensesOnboardingBU.saveLogDatos(empresa, 7, 2, "Conexión de la empresa con Sage Expenses realizada correctamente.", brinoria.enumerations.TipoServicioSage.SageExpenses, string.Empty);

            if (tlHayCuentasEnviar)
            {
                expensesOnboardingBU.saveLogDatos(empresa, 8, 2, "Envío de cuentas contables realizado correctamente a Sage Expenses.", brinoria.enumerations.TipoServicioSage.SageExpenses, string.Empty);
            }
            else
            {
                expensesOnboardingBU.saveLogDatos(empresa, 8, 2, "No se encontraron cuentas contables para enviar a Sage Expenses.", brinoria.enumerations.TipoServicioSage.SageExpenses, string.Empty);
            }
        }

        /// <summary>
        /// Writes two company records, one per service type: the ServicioSXP record gets the base
        /// product IDs, an empty company ID and a false accounts flag, while the SageExpenses
        /// record gets the additional product IDs, the findity company ID and the real flag.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void SaveEmpresaDatos(string empresa, string datasetIdBaseProduct, string instanceIdBaseProduct, string datasetIdExpenses, string instanceIdExpenses, string businessId, string rawResponse, string rawAddress, string findityCompanyId, bool tlHayCuentasEnviar, string installationCfg, string accountId)
        {
           expensesOnboardingBU.saveDatosEmpresa(empresa, datasetIdBaseProduct, instanceIdBaseProduct, businessId, rawResponse, rawAddress, brinoria.enumerations.TipoServicioSage.ServicioSXP, string.Empty, false, installationCfg, accountId);
           expensesOnboardingBU.saveDatosEmpresa(empresa, datasetIdExpenses, instanceIdExpenses, businessId, rawResponse, rawAddress, brinoria.enumerations.TipoServicioSage.SageExpenses, findityCompanyId, tlHayCuentasEnviar, installationCfg, accountId);
        }

        [ExcludeFromCodeCoverage]
        private void SaveGruposEmpDatos(string organizationId, string userId, string productSubscriptionId, string companyId)
        {
            // The organization, user, subscription and company IDs reach this call as strings; any
            // of them that was null in the wizard comes through as an empty string.
            expensesOnboardingBU.UpdateGruposEmp(organizationId, userId, productSubscriptionId, companyId);
        }

        [ExcludeFromCodeCoverage]
        private void SaveSnUsrcfg(string empresa)
        {
            expensesOnboardingBU.SaveSnUsrcfg(empresa);
        }

        [ExcludeFromCodeCoverage]
        private void ResetSxpLogin()
        {
            // A new SXPEmpresaBU is created for each call, so this step does not rely on any state
            // held by this class.
            CallaBex.S50.TalteTix.Negocio.SXPEmpresaBU sxp = new CallaBex.S50.TalteTix.Negocio.SXPEmpresaBU();
            sxp.ResetSxpLogin();
        }

        /// <summary>
        /// Passes the given SXP user ID to the onboarding instance so it is stored in the users
        /// data.
        /// </summary>
        void UpdateUsuariosSxpuserid(string sxpuserid)
        {
            expensesOnboardingBU.UpdateUsuariosSxpuserid(sxpuserid);
        }
        [ExcludeFromCodeCoverage]
        private void SaveAccounts(string empresa, string jsonFindityChartOfAccounts)
        {
            // Hands the JSON chart returned by the wizard to the sync controller, which updates
            // the accounts that were sent during this first connection.
            SageExpensesSincroControler.Instance.Methods.ActualizarCuentasContablesEnviadasConexionInicial(empresa, jsonFindityChartOfAccounts);
        }

    }
}
