/*
 * Connects a company (empresa) to an online service in one of two modes: it either refreshes the
 * license authorization or runs the full connection wizard. Connect asks the onboarding business
 * object for nine string dictionaries about the company and copies them into DTOs through the Fill
 * helpers. It then hands those DTOs either to SageConnectLogic, once the SageIdWait sign-in form
 * reports success, or to FrmSageConnectWizard. When the wizard closes with OK, SaveWizardData
 * writes the created identifiers, user records and group data through connectorBU and sxpUsuarioBU
 * and then resets the login state; otherwise the wizard's last error is logged.
 */
using brinoria.@global;
using CallaBex.S50.SageNetwork.Interficies;
using CallaBex.S50.SageNetwork.Visual;
using CallaBex.S50.TalteTix.Negocio;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.IO;
using System.Data;
using CallaBex.S50.SageExpenses.Visual;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.UserInterface;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;

namespace CallaBex.S50.SageNetwork.Negocio
{
    [ExcludeFromCodeCoverage]
    internal class SageNetworkConnectorWizard
    {
        /// <summary>
        /// Set only by the constructors that take an onboarding object.
        /// GetEmpresasParaActualizarLicencia creates a default one when it is null. Connect and the
        /// save helpers use it directly, so it must be set before they run.
        /// </summary>
        private ISageNetworkOnboardingBU connectorBU;
        /// <summary>
        /// Created on first use in the license-update branch of Connect and kept for later calls.
        /// The same instance is handed to SageIdWait, so it must exist before the sign-in form is
        /// shown.
        /// </summary>
        private SageConnectLogic sageNetworkBU;


        /// <summary>
        /// Starts as a default instance and is replaced by the constructors that receive an
        /// ISXPUsuarioBU. Used to load the company's users and to create their records.
        /// </summary>
        private ISXPUsuarioBU sxpUsuarioBU = new SXPUsuarioBU();

        /// <summary>
        /// Shared environment object; Connect reads its ComponentCurrentEnv on each call rather
        /// than caching it.
        /// </summary>
        private SageNetworkEnvironment _environment = SageNetworkEnvironment.Instance;

        /// <summary>
        /// Ruta carpeta donde se guardan las credenciales.
        /// </summary>
        string tokenStorageFolder;


        /// <summary>
        /// Chains to the two-argument constructor with default business objects, so both
        /// connectorBU and sxpUsuarioBU are set.
        /// </summary>
        internal SageNetworkConnectorWizard() : this(new SageNetworkOnboardingBU(), new SXPUsuarioBU())
        { }


        /// <summary>
        /// Sets only connectorBU; sxpUsuarioBU keeps the instance from its field initializer.
        /// </summary>
        internal SageNetworkConnectorWizard(ISageNetworkOnboardingBU onboardingBU)
        {
            // Builds the credential folder from the wc_pathinicio global plus "cid_credentials".
            // Convert.ToString turns a null global into an empty string, so the result would then
            // be the relative path "cid_credentials". The folder is passed to SageConnectLogic and
            // to the wizard form.
            tokenStorageFolder = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
            this.connectorBU = onboardingBU;
        }

        /// <summary>
        /// Sets only sxpUsuarioBU; connectorBU stays null until GetEmpresasParaActualizarLicencia
        /// creates one.
        /// </summary>
        internal SageNetworkConnectorWizard(ISXPUsuarioBU _sxpUsuarioBU)
        {
            tokenStorageFolder = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
            this.sxpUsuarioBU = _sxpUsuarioBU;
        }

        internal SageNetworkConnectorWizard(ISageNetworkOnboardingBU onboardingBU, ISXPUsuarioBU _sxpUsuarioBU)
        {
            tokenStorageFolder = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
            this.connectorBU = onboardingBU;
            this.sxpUsuarioBU = _sxpUsuarioBU;
        }


        /// <summary>
        /// Returns false with ex set only when an exception is caught inside one of the two try
        /// blocks. It returns true in every other case, including a cancelled wizard or a failed
        /// sign-in, so true means "no exception caught", not "connected". A blank empresa throws
        /// before anything is read.
        /// </summary>
        internal bool Connect(string empresa, bool OnlyUpdateLicense, out Exception ex)
        {
            ex = null;
            if (string.IsNullOrWhiteSpace(empresa))
            {
                throw new ArgumentNullException("empresa");
            }



            brinoria.functions.FUNCTIONS.ActivarLogSXP();




            // These calls, and the Fill helpers below, run outside any try block. A failure here
            // reaches the caller as an exception instead of being reported through ex.
            Dictionary<string, string> infoEmpresa = connectorBU.InfoEmpresa(empresa, false);
            Dictionary<string, string> infoSageId = connectorBU.InfoSageId(empresa);
            Dictionary<string, string> infoUser = connectorBU.InfoUser(empresa);
            Dictionary<string, string> infoLicense = connectorBU.InfoLicense(empresa);
            Dictionary<string, string> infoAccount = connectorBU.InfoAccount(empresa);
            Dictionary<string, string> infoSuscription = connectorBU.InfoSuscription(empresa);
            Dictionary<string, string> infoSageIdToken = connectorBU.InfoSageIdToken(empresa);
            Dictionary<string, string> infoSageNetwork = connectorBU.InfoSageNetwork(empresa);
            Dictionary<string, string> infoCompanyInstallation = connectorBU.InfoCompanyInstallation(empresa);

            // Most Fill helpers index their dictionary directly, so a missing key throws
            // KeyNotFoundException. FillSageIdInfo is the exception: it tolerates a null
            // dictionary and absent keys.
            CompanyInfoDTO _companyInfo = new CompanyInfoDTO();
            FillCompanyInfo(ref _companyInfo, infoEmpresa, infoCompanyInstallation);

            // Used only by the wizard branch; the license-update branch builds its own instance
            // for SageConnectLogic.
            SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50 textPersonalization = new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50();




            ClientSageIdInfoDTO _clientSageIdInfoDTOParam = new ClientSageIdInfoDTO();
            FillSageIdInfo(ref _clientSageIdInfoDTOParam, infoSageId);


            SageUserInfoDTO _SageUserInfoDTOParam = new SageUserInfoDTO();
            FillUserInfo(ref _SageUserInfoDTOParam, infoUser);

            LicensingInfoDTO _licensingInfoDTOParam = new LicensingInfoDTO();
            FillLicenseInfo(ref _licensingInfoDTOParam, infoLicense);


            SuscriptionInfoDTO _suscriptionInfoDTOParam = new SuscriptionInfoDTO();
            FillSuscriptionInfo(ref _suscriptionInfoDTOParam, infoSuscription);


            NetworkSageIDTokenInfoDTO _networkSageIDTokenInfoDTO = new NetworkSageIDTokenInfoDTO();
            FillSageIdTokenInfo(ref _networkSageIDTokenInfoDTO, infoSageIdToken);
            DorneNoInfoDTO _sageNetworkInfoDTOParam = new DorneNoInfoDTO();
            FillSageNetworkInfo(ref _sageNetworkInfoDTOParam, infoSageNetwork);

            AccountInfoDTO _accountInfoDTOParam = new AccountInfoDTO();
            FillAccountInfo(ref _accountInfoDTOParam, infoAccount);



            // License-only mode: no wizard is shown. The user signs in, the authorization is
            // refreshed, and the company's license timestamp is updated only when a non-blank
            // response comes back.
            if (OnlyUpdateLicense)
            {
                // Stays null when sign-in does not succeed, which skips the timestamp update
                // below.
                SageConnectedBridgeOnboardingResultInfo? bridgeOnboardingResultInfo = null;
                try
                {
                    SageSXSEnvironment currentEnv = _environment.ComponentCurrentEnv;

                    // Built with the e-mail read from infoSageId, which may be unset if that
                    // dictionary lacked the key. If a previous call already created the object,
                    // that instance and its original e-mail are reused.
                    if (sageNetworkBU == null)
                        sageNetworkBU = new SageConnectLogic(currentEnv, _clientSageIdInfoDTOParam.UserSageIdEmail,
                        new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50(), tokenStorageFolder, "", false, true);


                    // Invoke runs the method on the thread of the first open form and waits for it
                    // to return. Inside the method, InvokeRequired is then false, so the modal
                    // form is shown directly. With no open forms, the form is shown on the current
                    // thread.
                    if (Application.OpenForms.Count > 0 && Application.OpenForms[0].InvokeRequired)
                        Application.OpenForms[0].Invoke(new ShowSageIDLoginFormFromSecondaryThreadDelegate(ShowSageIDLoginFormFromPotentialSecondaryThread), _clientSageIdInfoDTOParam);
                    else
                        ShowSageIDLoginFormFromPotentialSecondaryThread(_clientSageIdInfoDTOParam);

                    // SageIdWait is shown modally with ShowDialog. When called off the UI thread
                    // it is run there with Invoke, which waits until the sign-in form closes, so
                    // this loop only pumps messages while the form still reports _IsBusy. Reading
                    // _Success before the form closes would read the result before the user has
                    // signed in.
                    while (SageIdWait._IsBusy)
                    {
                        Application.DoEvents();
                    }

                    if (SageIdWait._Success)
                    {
                        // The async call runs on a thread-pool thread and .Result blocks until it
                        // finishes. Because the await does not resume on a blocked UI context, the
                        // wait can complete. Failures surface as an AggregateException, which the
                        // catch below logs and returns through ex.
                        Task<SageConnectedBridgeOnboardingResultInfo> resultTask = Task.Run(async () =>
                 await sageNetworkBU.DorneNoUpdateAuthorization(_clientSageIdInfoDTOParam, _sageNetworkInfoDTOParam, _SageUserInfoDTOParam,
                                               _suscriptionInfoDTOParam, _licensingInfoDTOParam, _companyInfo, _networkSageIDTokenInfoDTO, _accountInfoDTOParam));


                        bridgeOnboardingResultInfo = resultTask.Result;
                    }
                }
                catch (Exception e)
                {
                    brinoria.db.DB.Registrar_Error(e);
                    ex = e;
                    return false;
                }

                // Requires both a value and a non-blank RawResponse; the cast is equivalent to
                // reading .Value.
                if (bridgeOnboardingResultInfo.HasValue &&
                    !(string.IsNullOrWhiteSpace(((SageConnectedBridgeOnboardingResultInfo)bridgeOnboardingResultInfo).RawResponse)))
                {
                    UpdateCompanyTimeStampData(empresa);
                }
            }
            else
            {
                // Declared outside the try because it is read after it. The catch returns, so the
                // form is always assigned when it is read.
                FrmSageConnectWizard frmConecta;
                try
                {
                    SageSXSEnvironment currentEnv = _environment.ComponentCurrentEnv;
                    UserManagementInfoDTO userManagementList = CargarUsuarios(empresa);
                    // True only when the user list and its inner collection exist and hold at
                    // least one entry.
                    bool userRegistations = userManagementList != null && userManagementList.userManagementUserInfo != null && userManagementList.userManagementUserInfo.Count > 0;
                    // 2 when the company is already connected for ServicioSXP, otherwise 0; the
                    // form interprets the value.
                    int duplicatedLicensesCondition = (this.connectorBU.IsConnectTipoServicioSage(empresa, brinoria.enumerations.TipoServicioSage.ServicioSXP) ? 2 : 0);
                    frmConecta = new FrmSageConnectWizard(textPersonalization, _accountInfoDTOParam, _companyInfo, _clientSageIdInfoDTOParam, _SageUserInfoDTOParam, _licensingInfoDTOParam, _suscriptionInfoDTOParam, _networkSageIDTokenInfoDTO, _sageNetworkInfoDTOParam, userRegistations, userManagementList, true, currentEnv, tokenStorageFolder, null, false, false, duplicatedLicensesCondition);

                    // Blocks until the wizard closes; the outcome is then read from DialogResult.
                    // The steps after this try block, including the save, the sync and the
                    // message, are not covered by a catch here.
                    frmConecta.ShowDialog();
                }
                catch (Exception e)
                {
                    brinoria.db.DB.Registrar_Error(e);
                    ex = e;
                    return false;
                }

                Guid createdDatasetIDAdditionalProduct = Guid.Empty;
                Guid createdTenantIDBaseProduct = Guid.Empty;
                Guid createdBusinessID = Guid.Empty;
                Guid createdInstanceIDAdditionalProduct = Guid.Empty;
                Guid createdInstanceIDBaseProduct = Guid.Empty;
                string createdRawResponse = string.Empty;
                Guid createdAccountID = Guid.Empty;
                Guid? createdOrganizationID = Guid.Empty;
                Guid? createdUserID = Guid.Empty;
                Guid? createdCompanyID = Guid.Empty;
                UserManagementInfoDTO userManagementInfoDTO = null;
                // Only an OK result reads the created identifiers from the form; any other result
                // leaves them at their defaults.
                if (frmConecta.DialogResult == DialogResult.OK)
                {
                    //Registrar la empresa como conectada desde el wizard
                    createdDatasetIDAdditionalProduct = frmConecta.GetCreatedDatasetIDAdditionalProduct();
                    createdTenantIDBaseProduct = frmConecta.GetCreatedTenantIDBaseProduct();
                    createdBusinessID = frmConecta.GetCreatedBusinessID();
                    createdInstanceIDAdditionalProduct = frmConecta.GetCreatedInstanceIDAdditionalProduct();
                    createdInstanceIDBaseProduct = frmConecta.GetCreatedInstanceIDBaseProduct();
                    createdRawResponse = frmConecta.GetCreatedRawResponse();
                    createdAccountID = frmConecta.GetCreatedAccountID();
                    createdOrganizationID = frmConecta.GetCreatedOrganizationID();
                    createdUserID = (Guid?)frmConecta.GetCreatedUserID();
                    Guid? createdProductSubscriptionID = (Guid?)frmConecta.GetCreatedProductSubscriptionID();
                    createdCompanyID = frmConecta.GetCreatedCompanyID();
                    userManagementInfoDTO = frmConecta.GetUserManagementInfoDTO();
                    // Nullable IDs become an empty string when null, instead of a GUID string.
                    // Non-nullable IDs are always passed as their GUID text, including Guid.Empty
                    // when the form did not set them.
                    string userManagementCompanyID = (createdCompanyID.HasValue) ? ((Guid)createdCompanyID).ToString() : string.Empty;
                    string userManagementOrganizationID = (createdOrganizationID.HasValue) ? ((Guid)createdOrganizationID).ToString() : string.Empty;
                    string createAddressRawResponse = frmConecta.GetCreatedAddressRawResponse();
                    // InstallationConfiguration is read again from the raw dictionary and matches
                    // the value copied into the company DTO. Saving must finish before the initial
                    // synchronization and the success message.
                    SaveWizardData(empresa, createdDatasetIDAdditionalProduct.ToString(), createdBusinessID.ToString(),
                                                                  createdInstanceIDAdditionalProduct.ToString(), createdRawResponse, createdAccountID.ToString(),
                                                                  userManagementOrganizationID, infoCompanyInstallation["InstallationConfiguration"], userManagementCompanyID, createAddressRawResponse, createdTenantIDBaseProduct.ToString(), createdInstanceIDBaseProduct.ToString(), userManagementInfoDTO);

                    // Runs only after every record has been written, so the synchronization sees
                    // the saved connection data.
                    connectorBU.sincronizacionInicial(empresa);

                    brinoria.functions.FUNCTIONS._MessageBox("El proceso ha finalizado con éxito." + Environment.NewLine + Environment.NewLine + "Las opciones asociadas a Automatizar cobros ya están disponibles.", "Conexión con Automatizar cobros", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The error is logged only when the form reports a non-blank description.
                    // Closing the wizard without an error writes nothing.
                    string msgError = frmConecta.GetLatestErrorDescription();
                    if (!string.IsNullOrWhiteSpace(msgError))
                    {
                        SaveWizardDataError(empresa, msgError);
                    }
                    createdDatasetIDAdditionalProduct = Guid.Empty;
                }
            }
            return true;
        }

        /// <summary>
        /// When called off the UI thread, BeginInvoke queues this same method on the first open
        /// form's thread and returns at once, without waiting for the form. The queued call then
        /// sees InvokeRequired as false and shows SageIdWait modally. Connect's own Invoke means
        /// its call normally arrives already on the UI thread.
        /// </summary>
        internal void ShowSageIDLoginFormFromPotentialSecondaryThread(ClientSageIdInfoDTO _clientSageIdInfoDTOParam)
        {
            if (Application.OpenForms.Count > 0 && Application.OpenForms[0].InvokeRequired)
            {
                Application.OpenForms[0].BeginInvoke(new ShowSageIDLoginFormFromSecondaryThreadDelegate(ShowSageIDLoginFormFromPotentialSecondaryThread), _clientSageIdInfoDTOParam);
            }
            else
            {
                // SageIdWait receives sageNetworkBU, so that field must be set first; Connect
                // creates it just before this call.
                SageIdWait frm = new SageIdWait(sageNetworkBU, _clientSageIdInfoDTOParam);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Signature matching ShowSageIDLoginFormFromPotentialSecondaryThread, so that method can
        /// be passed to Invoke and BeginInvoke.
        /// </summary>
        internal delegate void ShowSageIDLoginFormFromSecondaryThreadDelegate(ClientSageIdInfoDTO _clientSageIdInfoDTOParam);


        /// <summary>
        /// Creates a default onboarding object when this instance has none, and keeps it in
        /// connectorBU for later calls.
        /// </summary>
        internal DataTable GetEmpresasParaActualizarLicencia()
        {
            if (connectorBU == null)
            {
                connectorBU = new SageNetworkOnboardingBU();
            }
            return connectorBU.GetEmpresasParaActualizarLicencia();

        }


        /// <summary>
        /// Copies sixteen company fields by key. It wraps the single installation built from
        /// infoCompanyInstallation in a one-element BusinessInstallations list.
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

            CompanyInstallationInfoDTO installation = new CompanyInstallationInfoDTO();
            FillCompanyInstallationInfo(ref installation, infoCompanyInstallation);

            companyInfo.BusinessInstallations = new List<CompanyInstallationInfoDTO>() { installation };
        }

        /// <summary>
        /// Overwrite is always false for the installation sent with the company data.
        /// </summary>
        private void FillCompanyInstallationInfo(ref CompanyInstallationInfoDTO installation, Dictionary<string, string> infoCompanyInstallation)
        {
            installation.InstallationID = infoCompanyInstallation["InstallationID"];
            installation.InstallationConfiguration = infoCompanyInstallation["InstallationConfiguration"];
            installation.InstallationType = infoCompanyInstallation["InstallationType"];
            installation.Overwrite = false;
        }

        /// <summary>
        /// A null dictionary or an absent key leaves the matching DTO property at its default. That
        /// default e-mail can then reach the SageConnectLogic constructor.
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

        private void FillLicenseInfo(ref LicensingInfoDTO _licensingInfoDTOParam, Dictionary<string, string> infoLicense)
        {
            _licensingInfoDTOParam.Application = infoLicense["Application"];
            _licensingInfoDTOParam.AppVersion = infoLicense["AppVersion"];
            _licensingInfoDTOParam.LicenceProvider = infoLicense["LicenceProvider"];
            _licensingInfoDTOParam.LicenceDataPayload = infoLicense["LicenceDataPayload"];
            _licensingInfoDTOParam.Licenses = new List<IndividualProductLicenseDTO>();
            // The Licenses list always holds two entries: the main product first, with
            // IsMainProduct true, then the network license. Convert.ToDateTime parses with the
            // current culture; a null value gives DateTime.MinValue and unparsable text throws
            // FormatException.
            _licensingInfoDTOParam.Licenses.Add(new IndividualProductLicenseDTO()
            {
                Product = infoLicense["Product"],
                ProductExpires = Convert.ToDateTime(infoLicense["ProductExpires"]),
                ProductLicenseType = infoLicense["ProductLicenseType"],
                IsMainProduct = true
            });

            _licensingInfoDTOParam.Licenses.Add(new IndividualProductLicenseDTO()
            {
                Product = infoLicense["NetworkLicense"],
                ProductExpires = Convert.ToDateTime(infoLicense["NetworkExpires"]),
                ProductLicenseType = infoLicense["NetworkLicenseType"],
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
        /// Reads five fixed keys; the locale is stored under "SageIdLocale" and copied into
        /// SageIDLocale.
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
        /// The dictionary keys start with "SageNetwork" while the DTO properties start with
        /// "DorneNo"; the keys must match the onboarding object's output.
        /// </summary>
        private void FillSageNetworkInfo(ref DorneNoInfoDTO _sageNetworkInfoDTOParam, Dictionary<string, string> infoSageNetworkInfo)
        {
            _sageNetworkInfoDTOParam.DorneNoCompanyId = infoSageNetworkInfo["SageNetworkCompanyId"];
            _sageNetworkInfoDTOParam.DorneNoOrgId = infoSageNetworkInfo["SageNetworkOrgId"];
            _sageNetworkInfoDTOParam.DorneNoCountry = infoSageNetworkInfo["SageNetworkCountry"];
        }

        /// <summary>
        /// Writes in a fixed order: the log entry, an administrator record for the current user,
        /// the SageConnect company row, then a ServicioSXP row if needed. After that come the
        /// invited users' records, the group data and finally the login reset. datasetIdBaseProduct
        /// and instanceIdModulo are used only for the ServicioSXP row.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void SaveWizardData(string empresa, string datasetId, string businessId, string instanceId, string rawResponse, string accountId, string organizationId, string installationCfg, string companyId, string rawAddress, string datasetIdBaseProduct, string instanceIdModulo, UserManagementInfoDTO userManagementInfoDTO)
        {
            // The current application user is recorded with the fixed role
            // "Sage50ES_Administrator" and Guid.Empty as the invitation.
            string usuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();

            // Evaluated before any write, so the rows saved in this method do not change the
            // decision. For example, a company already connected for ServicioSXP gets only the
            // SageConnect row.
            bool needRegisterBaseProduct = !this.connectorBU.IsConnectTipoServicioSage(empresa, brinoria.enumerations.TipoServicioSage.ServicioSXP);

            SaveLogDatos(empresa);

            CrearRegistroUsuarioSXP(empresa, usuario, brinoria.enumerations.TipoServicioSage.ServicioSXP, "Sage50ES_Administrator", Guid.Empty);

            SaveEmpresaDatos(empresa, datasetId, businessId, instanceId, rawResponse, rawAddress, installationCfg, accountId, brinoria.enumerations.TipoServicioSage.SageConnect);
            if (needRegisterBaseProduct)
            {
                SaveEmpresaDatos(empresa, datasetIdBaseProduct, businessId, instanceIdModulo, rawResponse, rawAddress, installationCfg, accountId, brinoria.enumerations.TipoServicioSage.ServicioSXP);
            }

            //el installationCfg es global, no depende de dataset/instancia.

            if (userManagementInfoDTO != null && userManagementInfoDTO.userManagementUserInfo != null && userManagementInfoDTO.userManagementUserInfo.Count > 0)
            {
                // Each selected user with a non-blank invitation GUID gets one record per role
                // name. A user with roles A and B produces two calls. When the GUID text fails to
                // parse, invitationId stays Guid.Empty and the records are still created.
                foreach (UserManagementUserInfoDTO item in userManagementInfoDTO.userManagementUserInfo)
                {
                    if (item.ProductUserSelected && !string.IsNullOrWhiteSpace(item.ProductUserInvitationGuid))
                    {
                        Guid invitationId;
                        Guid.TryParse(item.ProductUserInvitationGuid, out invitationId);
                        if (item.ProductUserRoleNames != null)
                        {
                            foreach (string rolName in item.ProductUserRoleNames)
                            {
                                CrearRegistroUsuarioSXP(empresa, item.ProductUserName, brinoria.enumerations.TipoServicioSage.ServicioSXP, rolName, invitationId);
                            }
                        }
                    }
                }
            }

            // organizationId and companyId arrive as empty strings when the wizard returned no
            // organization or company.
            SaveGruposEmpDatos(organizationId, companyId);

            // Runs last, after all company and user records are saved.
            ResetSxpLogin();
        }

        [ExcludeFromCodeCoverage]
        private void ResetSxpLogin()
        {
            // A new SXPEmpresaBU is created on each call; nothing is kept between resets.
            SXPEmpresaBU sxp = new SXPEmpresaBU();
            sxp.ResetSxpLogin();
        }


        /// <summary>
        /// Reached only when the wizard ends without OK and reports a non-blank error description.
        /// </summary>
        private void SaveWizardDataError(string empresa, string error)
        {
            this.connectorBU.saveLogDatosError(empresa, error);

        }


        /// <summary>
        /// Called only after an authorization refresh that returned a non-blank raw response.
        /// </summary>
        private void UpdateCompanyTimeStampData(string empresa)
        {
            this.connectorBU.UpdateTimeStampLicenciaEmpresa(empresa);
        }

        /// <summary>
        /// Called first in SaveWizardData, before any company or user record is written.
        /// </summary>
        private void SaveLogDatos(string empresa)
        {
            this.connectorBU.saveLogDatos(empresa);
        }

        /// <summary>
        /// Called once or twice per wizard save; tipoServicioSage tells the SageConnect row apart
        /// from the ServicioSXP row.
        /// </summary>
        private void SaveEmpresaDatos(string empresa, string datasetId, string businessId, string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId, brinoria.enumerations.TipoServicioSage tipoServicioSage)
        {
            this.connectorBU.saveDatosEmpresa(empresa, datasetId, businessId, instanceId, rawResponse, rawAddress, installationCfg, accountId, tipoServicioSage);
        }

        private void SaveGruposEmpDatos(string organizationId, string companyId)
        {
            this.connectorBU.saveDatosGruposEmp(organizationId, companyId);

        }

        /// <summary>
        /// Used both for the current user's administrator record and, once per role, for each
        /// invited user.
        /// </summary>
        private void CrearRegistroUsuarioSXP(string empresa, string usuario, brinoria.enumerations.TipoServicioSage tipoServicio, string roleName, Guid invitationId)
        {
            this.sxpUsuarioBU.CrearRegistroUsuarioSXP(empresa, usuario, tipoServicio, roleName, invitationId);
        }

        /// <summary>
        /// May return null. Connect treats null or an empty user list as having no user
        /// registrations.
        /// </summary>
        private UserManagementInfoDTO CargarUsuarios(string empresa)
        {
            return sxpUsuarioBU.CargarUsuarios(empresa);
        }

    }
}
