/*
 * Connects a company to cloud services in one of two ways: a silent reconnection after a login
 * form, or a modal connection wizard. Connect reads company, user, license, account, subscription,
 * token, network and installation data as string dictionaries and copies them into DTOs through
 * the Fill methods. It then branches on Reconectar. The reconnect path shows a login form, moved
 * onto the UI thread when needed, and pumps messages until SageIdWait._IsBusy clears. It then runs
 * the authorization update synchronously and records the outcome through the company business
 * object and the log. The wizard path shows FrmConnectedBridgeWizard and, on OK, saves the created
 * identifiers through SaveWizardData.
 */
using CallaBex.S50.SageExpenses.Negocio;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Negocio;
using CallaBex.S50.SageNetwork.Visual;
using CallaBex.S50.TalteTix.DataAccess;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using Sage.DorneNo.Connector.OnPremise.UserInterface;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using static CallaBex.S50.SageNetwork.Negocio.SageNetworkOnboardingBU;
using CallaBex.S50.SageExpenses.Visual;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;

namespace CallaBex.S50.TalteTix.Negocio
{
	/// <summary>
	/// Reconectar and TipoOrigenReconexion choose what Connect does, so they must be set before
	/// calling it. SeHaCancelado and DatosEmpresaWizard are results the caller reads after Connect
	/// returns.
	/// </summary>
	internal class SXPConnectorWizard
	{
		/// <summary>
		/// Signature of the event that carries a user-facing reconnection message together with the
		/// icon to show it with.
		/// </summary>
		internal delegate void MostrarMensajeReconexionEventHandler(string mensaje, MessageBoxIcon icono);
		/// <summary>
		/// Raised only on the reconnect path, once on success and once on failure. It is invoked
		/// with ?. so having no subscriber is allowed.
		/// </summary>
		internal event MostrarMensajeReconexionEventHandler OnMostrarMensajeReconexion;

		/// <summary>
		/// The shared environment instance. Its ComponentCurrentEnv is read again on every Connect
		/// call.
		/// </summary>
		private CallaBex.S50.SageNetwork.Negocio.SageNetworkEnvironment _environment = CallaBex.S50.SageNetwork.Negocio.SageNetworkEnvironment.Instance;

		/// <summary>
		/// Backing fields for the lazily created ConnectorBU and SxpEmpresaBU properties. They stay
		/// null until first use.
		/// </summary>
		private SXPOnboardingBU oConnectorBU;
        private SXPEmpresaBU oSxpEmpresaBU;

        /// <summary>
        /// Folder handed to the connector logic objects and to the wizard for token storage. It is
        /// fixed when the instance is built.
        /// </summary>
        private readonly string tokenStorageFolder;
        /// <summary>
        /// Defaults to Otros. CambioDeLicencia changes the log service code, the messages and which
        /// company flags are updated after a reconnection.
        /// </summary>
        internal TipoOrigenReconexionServicios TipoOrigenReconexion { get; set; } = TipoOrigenReconexionServicios.Otros;
        /// <summary>
        /// Created on first read and then reused for the life of the instance. The setter replaces
        /// the cached object.
        /// </summary>
        private SXPOnboardingBU ConnectorBU
		{
			get
			{
				if (oConnectorBU == null)
				{
					oConnectorBU = new SXPOnboardingBU();
				}
				return oConnectorBU;
			}
			set { oConnectorBU = value; }
		}
        /// <summary>
        /// Same lazy pattern as ConnectorBU. Every persistence call in this class goes through this
        /// object.
        /// </summary>
        private SXPEmpresaBU SxpEmpresaBU
        {
            get
            {
                if (oSxpEmpresaBU == null)
                {
                    oSxpEmpresaBU = new SXPEmpresaBU();
                }
                return oSxpEmpresaBU;
            }
            set { oSxpEmpresaBU = value; }
        }
        /// <summary>
        /// Set only on the wizard path when the dialog was not cancelled. Its text fields are never
        /// null afterwards because null values are replaced with "".
        /// </summary>
        public CompanyInfoDTO DatosEmpresaWizard { get; set; }
        /// <summary>
        /// When true, it selects the NCA text personalization and is passed to the wizard as a
        /// new-company activation, just like altaEmpresa.
        /// </summary>
        public bool IsNCAactivation { get; set; }
        /// <summary>
        /// Created on the first reconnection and reused afterwards, so the environment and email
        /// from that first call stay in effect. The login form depends on it.
        /// </summary>
        private SageConnectLogic sageNetworkBU;
        /// <summary>
        /// Same lifetime as sageNetworkBU. It performs the authorization update on the reconnect
        /// path.
        /// </summary>
        private SageSXSLogic sageSXSBU;
        /// <summary>
        /// Reset to false at the start of every Connect. It becomes true only when the wizard
        /// closes with FINISHED_CANCEL.
        /// </summary>
        public bool SeHaCancelado { get; set; }

		/// <summary>
		/// When true, Connect takes the silent reconnection path instead of showing the wizard.
		/// </summary>
		internal bool Reconectar { get; set; }
        internal SXPConnectorWizard()
        {
            // Convert.ToString turns a null global value into "", which would leave the relative
            // path "cid_credentials".
            tokenStorageFolder = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
        }

		[ExcludeFromCodeCoverage]
		internal bool Connect(string empresa, bool altaEmpresa, string guidId, out Exception ex)
        {
			// Stays null unless an exception is caught; in that case the exception is returned
			// here and Connect returns false.
			ex = null;
            // Blank or whitespace-only names are rejected with ArgumentNullException too, not only
            // null.
            if (string.IsNullOrWhiteSpace(empresa))
            {
                throw new ArgumentNullException(nameof(empresa));
            }
            FUNCTIONS.ActivarLogSXP();
            SeHaCancelado = false; 
            
            // The keys of this dictionary are read one by one in FillCompanyInfo. A missing key
            // throws KeyNotFoundException before any try block, so it leaves Connect as an
            // exception instead of through ex.
            Dictionary<string, string> infoEmpresa = ConnectorBU.InfoEmpresa(empresa, true);
            //Reconexion
            if (!string.IsNullOrWhiteSpace(guidId))
            {
                // A non-blank guidId replaces ExternalID, which FillCompanyInfo then copies into
                // the company DTO. The same guidId is also passed to SaveWizardData.
                infoEmpresa["ExternalID"] = guidId;
            }

            Dictionary<string, string> infoSageId = ConnectorBU.InfoSageId(empresa);
            SXPUsuarioDA usuarioDA = new SXPUsuarioDA();
            (string usuarioPropietartioId, string usuarioPropietarioNombre, string usuarioPropietarioEmail) = usuarioDA.ObtenerUsuarioPropietarioDatosEmpresa(empresa, null);
            // A null owner email becomes "", which the check below treats as absent.
            string userSageIdEmail = usuarioPropietarioEmail != null ? usuarioPropietarioEmail : string.Empty;
            // The owner's email replaces UserSageIdEmail only when it is non-blank and the key
            // already exists. The key is never added here.
            if (!string.IsNullOrWhiteSpace(userSageIdEmail) && infoSageId.ContainsKey("UserSageIdEmail"))
            {
                infoSageId["UserSageIdEmail"] = userSageIdEmail;
            }

            // Each of these dictionaries is later indexed with fixed keys. Like infoEmpresa, a
            // missing key throws outside the try blocks.
            Dictionary<string, string> infoUser = ConnectorBU.InfoUser(empresa);
            Dictionary<string, string> infoLicense = ConnectorBU.InfoLicense(empresa);
            Dictionary<string, string> infoAccount = ConnectorBU.InfoAccount(empresa);
            Dictionary<string, string> infoSuscription = ConnectorBU.InfoSuscription(empresa);
            Dictionary<string, string> infoSageIdToken = ConnectorBU.InfoSageIdToken(empresa);
            Dictionary<string, string> infoSageNetwork = ConnectorBU.InfoSageNetwork(empresa);
            Dictionary<string, string> infoCompanyInstallation = ConnectorBU.InfoCompanyInstallation(empresa);  
           

            var _companyInfo = new CompanyInfoDTO();
           
            // Each out dictionary is null when the company lacks that service, and FillLicenseInfo
            // then adds no license for it.
            ObtenerInfoLicenciasServiciosAdicionales(empresa, out Dictionary<string, string> infoLicenseSageConnect, out Dictionary<string, string> infoLicenseSageExpenses);
           
            // Passing Reconectar means the installation's Overwrite flag is true only on
            // reconnection.
            FillCompanyInfo(ref _companyInfo, infoEmpresa, infoCompanyInstallation, Reconectar);



            // IsNCAactivation takes precedence, then altaEmpresa picks the new-company texts, and
            // otherwise the existing-company texts are used. Only the wizard path uses this
            // object.
            SXPNuevaEmpresaTextosWizardBU textPers = IsNCAactivation
                                            ? new SXPOnboardingEmpNCATextPers()
                                            : altaEmpresa ? new SXPNuevaEmpresaTextosWizardBU()
                                                            : new SXPOnboardingEmpExistTextPers();

            var _clientSageIdInfoDTOParam = new ClientSageIdInfoDTO();
            // Every DTO is a fresh instance filled through ref by its Fill method. On the
            // reconnect path, the email set here also goes to the logic constructors.
            FillSageIdInfo(ref _clientSageIdInfoDTOParam, infoSageId);
            var _SageUserInfoDTOParam = new SageUserInfoDTO();
            FillUserInfo(ref _SageUserInfoDTOParam, infoUser);
            var _licensingInfoDTOParam = new LicensingInfoDTO();
            FillLicenseInfo(ref _licensingInfoDTOParam, infoLicense, infoLicenseSageConnect, infoLicenseSageExpenses);
            var _suscriptionInfoDTOParam = new SuscriptionInfoDTO();
            FillSuscriptionInfo(ref _suscriptionInfoDTOParam, infoSuscription);
            var _networkSageIDTokenInfoDTO = new NetworkSageIDTokenInfoDTO();
            FillSageIdTokenInfo(ref _networkSageIDTokenInfoDTO, infoSageIdToken);
            var _sageNetworkInfoDTOParam = new DorneNoInfoDTO();
            FillSageNetworkInfo(ref _sageNetworkInfoDTOParam, infoSageNetwork);
            var _accountInfoDTOParam = new AccountInfoDTO();
            FillAccountInfo(ref _accountInfoDTOParam, infoAccount);

            if (Reconectar)
            {
                // The code is 27 when the origin is CambioDeLicencia and 24 otherwise. The success
                // and error log entries both use it.
                int codigoServicio = TipoOrigenReconexion == TipoOrigenReconexionServicios.CambioDeLicencia ? 27 : 24;
                SageConnectedBridgeOnboardingResultInfo? resultadoAuth;
                // Stays null when the login form does not report success, so the success handling
                // below is skipped.
                resultadoAuth = null;
                try
                {
                    SageSXSEnvironment environment = _environment.ComponentCurrentEnv;
                    // Both logic objects are created only once per instance. Later calls keep
                    // their first email and environment.
                    if (sageSXSBU == null) 
                    {
                        sageSXSBU = new SageSXSLogic(environment, _clientSageIdInfoDTOParam.UserSageIdEmail, new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50(), tokenStorageFolder, "", false, true);
                    }
                    if (sageNetworkBU == null) 
                    { 
                        sageNetworkBU = new SageConnectLogic(environment, _clientSageIdInfoDTOParam.UserSageIdEmail, new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50(), tokenStorageFolder, "", false, true);
                    }
                    // Must come after sageNetworkBU is created, because the login form is
                    // constructed with it.
                    ShowSageIDLoginFormFromPotentialSecondaryThread( _clientSageIdInfoDTOParam);
                    while (SageIdWait._IsBusy) Application.DoEvents();
                    if (SageIdWait._Success)
                    {
                        // Task.Run keeps the await off the caller's synchronization context, and
                        // .Result blocks until it finishes. A failure surfaces as an
                        // AggregateException and is caught below.
                        var res = Task.Run(async () => await sageSXSBU.SageConnectedBridgeUpdateAuthorization(_clientSageIdInfoDTOParam,
                            _sageNetworkInfoDTOParam,
                            _SageUserInfoDTOParam,
                            _suscriptionInfoDTOParam,
                            _licensingInfoDTOParam,
                            _companyInfo,
                            _networkSageIDTokenInfoDTO,
                            _accountInfoDTOParam));
                        resultadoAuth = res.Result;
                    }

                    if (resultadoAuth != null)
                    {
                        // The company name is trimmed before going into the message. The event
                        // subscriber decides how the message is shown.
                        string nombreEmpresa = SxpEmpresaBU.ObtenerNombreEmpresa(empresa);
                        OnMostrarMensajeReconexion?.Invoke("Se ha podido reconectar la empresa " + empresa + " - " + nombreEmpresa.Trim() + " con Servicios cloud correctamente.", System.Windows.Forms.MessageBoxIcon.Asterisk);
                            
                        // The wording differs only by whether the reconnection came from a license
                        // change.
                        string descripcionEvento = string.Empty;
                        if (TipoOrigenReconexion == TipoOrigenReconexionServicios.CambioDeLicencia)
                        { descripcionEvento = "Reconexión de la empresa con servicios cloud realizada correctamente al cambiar la licencia"; ; }
                        else
                        {
                           descripcionEvento = "Reconexión de la empresa con servicios cloud realizada correctamente";
                        }
                            // Written with the same service code as the error entry but a
                            // different level argument (2 here, 3 there).
                            SageNetworkLogDA._LogWithServicioAndSyncInfo(empresa, codigoServicio, String.Empty, String.Empty, 2, descripcionEvento, String.Empty, "", 2, "");
                        // An ordinary reconnection stores the installation configuration and
                        // clears the reconnect flag that a failure sets. A license change instead
                        // calls ActualizarOnboardLicEmpresa only.
                        if (TipoOrigenReconexion!= TipoOrigenReconexionServicios.CambioDeLicencia)
                        {
                            SxpEmpresaBU.ActualizarInstallationCfgEmpresa(empresa, infoCompanyInstallation["InstallationConfiguration"]);
                            SxpEmpresaBU.ActualizarReconectarEmpresa(empresa, false);
                        }
                        if (TipoOrigenReconexion == TipoOrigenReconexionServicios.CambioDeLicencia)
                        {
                            SxpEmpresaBU.ActualizarOnboardLicEmpresa(empresa);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // The caught exception reaches the caller through the out parameter.
                    ex = exc;

                    string descripcionError = string.Empty;
                    if (TipoOrigenReconexion == TipoOrigenReconexionServicios.CambioDeLicencia)
                    {
                        descripcionError = "No se ha podido reconectar la empresa con servicios cloud al cambiar de licencia";
                    }
                    else
                    {
                        // This text is both shown to the user and logged as the description.
                        descripcionError = "No se ha podido reconectar la empresa. Es necesario que el usuario SUPERVISOR acceda a la Consola de administración para reconectar la empresa utilizando el botón 'Reconectar empresas con servicios cloud' dentro de 'Depuración/Incidencias'.";
                    }
                    OnMostrarMensajeReconexion?.Invoke(descripcionError, System.Windows.Forms.MessageBoxIcon.Error);
                    
                    // The exception's type, message and stack trace go into the log's
                    // additional-info field.
                    string infoAdicional = "Exception: " + exc.GetType().Name + "\nMessage: " + exc.Message + "\nStackTrace: " + exc.StackTrace;
                    SageNetworkLogDA._LogWithServicioAndSyncInfo(empresa, codigoServicio, String.Empty, String.Empty, 3, descripcionError, String.Empty, infoAdicional, 2, "");
                    
                    // Outside license changes, the company is flagged for reconnection. That is
                    // the same flag a later successful reconnection clears.
                    if (TipoOrigenReconexion != TipoOrigenReconexionServicios.CambioDeLicencia)
                    {
                        SxpEmpresaBU.ActualizarReconectarEmpresa(empresa, true);
                    }
                    // The error is recorded through DB as well as the log, and the method returns
                    // false.
                    DB.Registrar_Error(exc);
                    return false;
                }
            }
            else
            {
                FrmConnectedBridgeWizard connectorWizard;
                try
                {
                    SageSXSEnvironment environment = _environment.ComponentCurrentEnv;
                    // The wizard gets the prepared DTOs, the environment and the token folder.
                    // altaEmpresa || IsNCAactivation tells it whether this is a new-company
                    // activation.
                    connectorWizard = new FrmConnectedBridgeWizard(textPers, _accountInfoDTOParam, _companyInfo, _clientSageIdInfoDTOParam, _SageUserInfoDTOParam,
                                                            _licensingInfoDTOParam, _suscriptionInfoDTOParam, false,
                                                            null, true, environment, tokenStorageFolder, null, false, true, (altaEmpresa || IsNCAactivation), false, 0);
                    // Modal: execution resumes only after the wizard closes. An exception while
                    // building or showing it is registered and returned through ex with false.
                    connectorWizard.ShowDialog();
                }
                catch (Exception exec)
                {
                    SxpEmpresaBU.Registrar_Error(exec);
                    ex = exec;
                    return false;
                }
                // Created identifiers are saved only when the dialog result is OK.
                if (connectorWizard.DialogResult == DialogResult.OK)
                {
                    Guid createdTenantIDBaseProduct = connectorWizard.GetCreatedTenantIDBaseProduct();
                    Guid createdBusinessID = connectorWizard.GetCreatedBusinessID();
                    Guid createdInstanceIDBaseProduct = connectorWizard.GetCreatedInstanceIDBaseProduct();
                    string createdRawResponse = connectorWizard.GetCreatedRawResponse();
                    Guid createdAccountID = connectorWizard.GetCreatedAccountID();
                    Guid? createdOrganizationID = connectorWizard.GetCreatedOrganizationID();
                    Guid createdUserID = connectorWizard.GetCreatedUserID();
                    Guid createdProductSubscriptionID = connectorWizard.GetCreatedProductSubscriptionID();
                    Guid? createdCompanyID = connectorWizard.GetCreatedCompanyID();

                    // Nullable company and organization IDs become empty strings, so
                    // SaveGruposEmpDatos receives "" rather than null.
                    string createdCompanyIDguid = createdCompanyID is not null ? createdCompanyID.ToString() : String.Empty;
                    string createdOrgIDguid = createdOrganizationID is not null ? createdOrganizationID.ToString() : String.Empty;
                    string createdRawAddressResponse = connectorWizard.GetCreatedAddressRawResponse();

                    // The tenant ID is passed as datasetId. InstallationConfiguration comes from
                    // the original installation dictionary, not from the wizard.
                    SaveWizardData(empresa, createdTenantIDBaseProduct.ToString(), createdBusinessID.ToString(),
                         createdInstanceIDBaseProduct.ToString(), createdRawResponse, createdAccountID.ToString(),
                         createdOrgIDguid, createdUserID.ToString(), createdProductSubscriptionID.ToString(),
                         infoCompanyInstallation["InstallationConfiguration"], createdCompanyIDguid,
                         createdRawAddressResponse, guidId, _companyInfo);
                }
                else
                {
                    // Any non-OK close with a non-blank error description is saved as a sync
                    // error.
                    string latestErrorDescription = connectorWizard.GetLatestErrorDescription();
                    if (!string.IsNullOrWhiteSpace(latestErrorDescription))
                    {
                        SaveWizardDataError(empresa, latestErrorDescription);
                    }
                    // Only FINISHED_CANCEL returns false. Other closing reasons fall through, read
                    // the company DTO and return true.
                    if (connectorWizard.GetReasonForWizardClosing().Equals(ConnectedBridgeWizardBizRule.ReasonForWizardClosing.FINISHED_CANCEL))
                    {
                        SeHaCancelado = true;
                        return false;
                    }

                }

                // Read after both OK and non-cancel closes. Only the ten text fields below are
                // normalized from null to "". Other fields such as Type and Country are left as
                // returned.
                DatosEmpresaWizard = connectorWizard.GetCompanyInfoDTO();
                if (DatosEmpresaWizard.Name == null)
                {
                    DatosEmpresaWizard.Name = "";
                }
                if (DatosEmpresaWizard.TaxNumber == null)
                {
                    DatosEmpresaWizard.TaxNumber = "";
                }
                if (DatosEmpresaWizard.Line1And2 == null)
                {
                    DatosEmpresaWizard.Line1And2 = "";
                }
                if (DatosEmpresaWizard.PostCode == null)
                {
                    DatosEmpresaWizard.PostCode = "";
                }
                if (DatosEmpresaWizard.County == null)
                {
                    DatosEmpresaWizard.County = "";
                }
                if (DatosEmpresaWizard.City == null)
                {
                    DatosEmpresaWizard.City = "";
                }
                if (DatosEmpresaWizard.Telephone == null)
                {
                    DatosEmpresaWizard.Telephone = "";
                }
                if (DatosEmpresaWizard.Mobile == null)
                {
                    DatosEmpresaWizard.Mobile = "";
                }
                if (DatosEmpresaWizard.Website == null)
                {
                    DatosEmpresaWizard.Website = "";
                }
                if (DatosEmpresaWizard.Email == null)
                {
                    DatosEmpresaWizard.Email = "";
                }
            }
           
            // Reached when a reconnection threw nothing (even if login did not succeed) and when
            // the wizard was neither cancelled nor failed to open.
            return true;
        }
        /// <summary>
        /// Matches the signature of the method below, so that method can queue itself onto the UI
        /// thread.
        /// </summary>
        internal delegate void ShowSageIDLoginFormFromSecondaryThreadDelegate(ClientSageIdInfoDTO _clientSageIdInfoDTOParam);
        [ExcludeFromCodeCoverage]
        internal void ShowSageIDLoginFormFromPotentialSecondaryThread(ClientSageIdInfoDTO _clientSageIdInfoDTOParam)
        {
            if (Application.OpenForms.Count > 0)
            {
                Form anExistingForm = Application.OpenForms[0];
                if (anExistingForm.InvokeRequired)
                {
                    // Set before queuing so that Connect's DoEvents loop waits, and so that any
                    // earlier success value does not carry over.
                    SageIdWait._IsBusy = true;
                    SageIdWait._Success = false;

                    // Verificar que el Form no este disposed antes de usar BeginInvoke
                    if (anExistingForm.IsDisposed || !anExistingForm.IsHandleCreated)
                    {
                        // Without a usable handle nothing is shown. _Success stays false, so
                        // Connect skips the authorization update.
                        SageIdWait._IsBusy = false; // Reset flag si no podemos invocar
                        return;
                    }

                    try
                    {
                        // BeginInvoke does not wait, so this call returns before the form appears.
                        // Connect's loop provides the waiting.
                        anExistingForm.BeginInvoke(new ShowSageIDLoginFormFromSecondaryThreadDelegate(ShowSageIDLoginFormFromPotentialSecondaryThread), new object[] { _clientSageIdInfoDTOParam });
                    }
                    catch
                    {
                        // Clearing the flag keeps Connect's wait loop from spinning forever. The
                        // exception is rethrown and handled by Connect's catch.
                        SageIdWait._IsBusy = false; // Reset flag en caso de error
                        throw;
                    }
                    return;
                }
            }

            // On the direct path this method sets neither flag. Whatever SageIdWait holds after
            // ShowDialog is what Connect reads.
            SageIdWait sageIDLoginForm = new(sageNetworkBU, _clientSageIdInfoDTOParam);
            sageIDLoginForm.ShowDialog();
        }
        /// <summary>
        /// Método para obtener la información de la licencia de los servicios adicionales
        /// para pasarlos en el alta de la empresa de la SXP
        /// </summary>
        /// <param name="infoLicenseSageConnect"> Información de la tabla licencias para el servicio adicional SageConnect (SXP)</param>
        /// <param name="infoLicenseSageExpenses"> Información de la tabla licencias para el servicio adicional Gestión Online de recibos </param>
        private void ObtenerInfoLicenciasServiciosAdicionales(string empresa, out Dictionary<string, string> infoLicenseSageConnect,
            out Dictionary<string, string>  infoLicenseSageExpenses)
        {
            // Both start null, so a service the company lacks yields null instead of an empty
            // dictionary.
            infoLicenseSageConnect = null;
            infoLicenseSageExpenses = null;
            // The two services are checked independently, so neither, one or both dictionaries may
            // be filled.
            if(SxpEmpresaBU.EmpresaTieneServicio(empresa, (int)brinoria.enumerations.TipoServicioSage.SageConnect))
            {
                SageNetworkOnboardingBU onboardBU = new();
                // This dictionary supplies the Network* keys read in FillLicenseInfo.
                infoLicenseSageConnect = onboardBU.InfoLicense(empresa);
            }
            if(SxpEmpresaBU.EmpresaTieneServicio(empresa, (int)brinoria.enumerations.TipoServicioSage.SageExpenses))
            {
                SageExpensesOnboardingBU onboardBU = new();
                // This dictionary supplies the AdditionalProduct* keys read in FillLicenseInfo.
                infoLicenseSageExpenses = onboardBU.InfoLicense(empresa);
            }
        }

        /// <summary>
        /// Copies fixed keys with the indexer, so any missing key throws KeyNotFoundException. The
        /// single installation is wrapped in a one-element BusinessInstallations list.
        /// </summary>
        private void FillCompanyInfo(ref CompanyInfoDTO companyInfo, Dictionary<string, string> infoEmpresa, Dictionary<string, string> infoCompanyInstallation, bool reconectar = false)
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

            var installation = new CompanyInstallationInfoDTO();
            FillCompanyInstallationInfo(ref installation, infoCompanyInstallation, reconectar);

            companyInfo.BusinessInstallations = new List<CompanyInstallationInfoDTO>
                    {
                        installation
                    };
        }

        /// <summary>
        /// Overload that always passes reconectar as false, which makes Overwrite false.
        /// </summary>
        private void FillCompanyInfo(ref CompanyInfoDTO companyInfo, Dictionary<string, string> infoEmpresa, Dictionary<string, string> infoCompanyInstallation)
        {
            FillCompanyInfo(ref companyInfo, infoEmpresa, infoCompanyInstallation, false);
        }

        private void FillCompanyInstallationInfo(ref CompanyInstallationInfoDTO installation, Dictionary<string, string> infoCompanyInstallation, bool reconectar=false)
        {
            installation.InstallationID = infoCompanyInstallation["InstallationID"];
            installation.InstallationConfiguration = infoCompanyInstallation["InstallationConfiguration"];
            installation.InstallationType = infoCompanyInstallation["InstallationType"];
            // Overwrite is true only for a reconnection, as passed in from Connect.
            installation.Overwrite = reconectar;
        }
        /// <summary>
        /// Unlike the other Fill methods, this one accepts a null dictionary and missing keys;
        /// those properties keep the DTO's defaults.
        /// </summary>
        private void FillSageIdInfo(ref ClientSageIdInfoDTO _clientSageIdInfoDTOParam, Dictionary<string, string> infoSageId)
        {
            if (infoSageId != null)
            {
                if (infoSageId.ContainsKey("UserSageIdEmail"))
                {
                    {
                        _clientSageIdInfoDTOParam.UserSageIdEmail = infoSageId["UserSageIdEmail"];
                    }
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

        /// <summary>
        /// All five keys must exist; a missing one throws KeyNotFoundException.
        /// </summary>
        private void FillUserInfo(ref SageUserInfoDTO _SageUserInfoDTOParam, Dictionary<string, string> infoUser)
        {
            _SageUserInfoDTOParam.UserFirstName = infoUser["UserFirstName"];
            _SageUserInfoDTOParam.UserLastName = infoUser["UserLastName"];
            _SageUserInfoDTOParam.UserInitials = infoUser["UserInitials"];
            _SageUserInfoDTOParam.UserLocale = infoUser["UserLocale"];
            _SageUserInfoDTOParam.UserExternalId = infoUser["UserExternalId"];
        }

        /// <summary>
        /// Método para llenar la estructura de la información de la licencia teniendo en cuenta el producto principal y los  
        /// servicios adicionales de SageConnect y Gestión Online de Recibos que se pasan por parámetro
        /// </summary>
        /// <param name="_licensingInfoDTOParam"> Estructura de datos que no tiene información </param>
        /// <param name="infoLicense"> Información de la licencia principal </param>
        /// <param name="infoLicenseSageConnect"> Información de la licencia del servicio adicional de SageConnect (JobSXP). NULL si no tenía JobSXP </param>
        /// <param name="infoLicenseSageExpenses"> Información de la licencia del servicio adicional de Gestión online de recibos </param>
        private void FillLicenseInfo(ref LicensingInfoDTO _licensingInfoDTOParam, Dictionary<string, string> infoLicense,
            Dictionary<string, string> infoLicenseSageConnect = null, Dictionary<string, string> infoLicenseSageExpenses = null)


        {
            // The main license is always the first list entry with IsMainProduct true. SageConnect
            // and then expenses licenses follow when present. With both, the list holds 3 entries;
            // with neither, 1.
            _licensingInfoDTOParam.Application = infoLicense["Application"];
            _licensingInfoDTOParam.AppVersion = infoLicense["AppVersion"];
            _licensingInfoDTOParam.LicenceProvider = infoLicense["LicenceProvider"];
            _licensingInfoDTOParam.LicenceDataPayload = infoLicense["LicenceDataPayload"];

            _licensingInfoDTOParam.Licenses = new List<IndividualProductLicenseDTO>();

            _licensingInfoDTOParam.Licenses.Add(
                new IndividualProductLicenseDTO
                {
                    Product = infoLicense["Product"],
                    ProductExpires = Convert.ToDateTime(infoLicense["ProductExpires"]),
                    ProductLicenseType = infoLicense["ProductLicenseType"],
                    IsMainProduct = true
                });

            if (infoLicenseSageConnect != null)
            {
                _licensingInfoDTOParam.Licenses.Add(
                new IndividualProductLicenseDTO
                {
                    Product = infoLicenseSageConnect["NetworkLicense"],
                    ProductExpires = Convert.ToDateTime(infoLicenseSageConnect["NetworkExpires"]),
                    ProductLicenseType = infoLicenseSageConnect["NetworkLicenseType"],
                    IsMainProduct = false
                });
            }
            if (infoLicenseSageExpenses != null)
            {
                _licensingInfoDTOParam.Licenses.Add(
                new IndividualProductLicenseDTO
                {
                    Product = infoLicenseSageExpenses["AdditionalProductLicense"],
                    ProductExpires = Convert.ToDateTime(infoLicenseSageExpenses["AdditionalProductExpires"]),
                    ProductLicenseType = infoLicenseSageExpenses["AdditionalProductLicenseType"],
                    IsMainProduct = false
                });
            }
        }
        /// <summary>
        /// Versión de la llamada sólo con XSP
        /// </summary>
        /// <param name="_licensingInfoDTOParam"></param>
        /// <param name="infoLicense"></param>
        private void FillLicenseInfo(ref LicensingInfoDTO _licensingInfoDTOParam, Dictionary<string, string> infoLicense)
        {
            FillLicenseInfo(ref _licensingInfoDTOParam, infoLicense, null, null);
        }

        /// <summary>
        /// Each key must exist, or the indexer throws.
        /// </summary>
        private void FillAccountInfo(ref AccountInfoDTO _accountInfoDTOParam, Dictionary<string, string> infoAccount)
        {
            _accountInfoDTOParam.AccountId = infoAccount["AccountId"];
            _accountInfoDTOParam.ExternalID = infoAccount["ExternalID"];
            _accountInfoDTOParam.ExternalSource = infoAccount["ExternalSource"];
        }

        private void FillSuscriptionInfo(ref SuscriptionInfoDTO _suscriptionInfoDTOParam, Dictionary<string, string> infoSuscription)
        {
            // All five subscription keys are required by the indexer.
            _suscriptionInfoDTOParam.BackofficeId = infoSuscription["BackofficeId"];
            _suscriptionInfoDTOParam.BackofficeSource = infoSuscription["BackofficeSource"];
            _suscriptionInfoDTOParam.ManagingAccountId = infoSuscription["ManagingAccountId"];
            _suscriptionInfoDTOParam.SuscriptionId = infoSuscription["SuscriptionId"];
            _suscriptionInfoDTOParam.Origin = infoSuscription["Origin"];
        }
        private void FillSageIdTokenInfo(ref NetworkSageIDTokenInfoDTO _networkSageIDTokenInfoDTO, Dictionary<string, string> infoSageIdToken)
        {
            // The dictionary key for the locale is SageIdLocale, which differs from the property
            // name SageIDLocale.
            _networkSageIDTokenInfoDTO.SageIDclientId = infoSageIdToken["SageIDclientId"];
            _networkSageIDTokenInfoDTO.SageIDredirectUri = infoSageIdToken["SageIDredirectUri"];

            _networkSageIDTokenInfoDTO.Device = infoSageIdToken["Device"];
            _networkSageIDTokenInfoDTO.UserSageIdEmail = infoSageIdToken["UserSageIdEmail"];
            _networkSageIDTokenInfoDTO.SageIDLocale = infoSageIdToken["SageIdLocale"];
        }
        private void FillSageNetworkInfo(ref DorneNoInfoDTO _sageNetworkInfoDTOParam, Dictionary<string, string> infoSageNetworkInfo)
        {
            // The dictionary keys carry a SageNetwork prefix while the DTO properties carry a
            // DorneNo prefix. The mapping is one to one.
            _sageNetworkInfoDTOParam.DorneNoCompanyId = infoSageNetworkInfo["SageNetworkCompanyId"];
            _sageNetworkInfoDTOParam.DorneNoOrgId = infoSageNetworkInfo["SageNetworkOrgId"];
            _sageNetworkInfoDTOParam.DorneNoCountry = infoSageNetworkInfo["SageNetworkCountry"];
        }

        /// <summary>
        /// Persists in this order: sync log, company row, group IDs, user config, user ID, company
        /// data, and finally the login reset. Each step goes through SxpEmpresaBU.
        /// </summary>
        private void SaveWizardData(String empresa, String datasetId, String businessId, String instanceId, String rawResponse, String accountId, string organizationId, 
            String userId, string productSubscriptionId, String installationCfg, string companyId, string rawAddress, string guidIdEmpresa, CompanyInfoDTO companyInfoDTO)
        {
            SaveSnSinclog(empresa);
            // The argument order here (rawResponse, rawAddress, installationCfg, accountId)
            // differs from SaveWizardData's parameter order. Positions must be matched by name
            // when editing.
            SaveSnEmpresa(empresa, datasetId, businessId, instanceId, rawResponse, rawAddress, installationCfg, accountId, guidIdEmpresa);
            SaveGruposEmpDatos(organizationId, companyId);
            SaveSnUsrcfg(empresa);
            UpdateUsuariosSxpuserid(userId);
            SaveEmpresaDatos(empresa, companyInfoDTO);
            ResetSxpLogin();
        }

        /// <summary>
        /// Stores the wizard's last error description for the company. It is called only when that
        /// description is non-blank.
        /// </summary>
        private void SaveWizardDataError(String empresa, String error)
        {
            SxpEmpresaBU.SaveSnSinclogError(empresa,  error);
        }

        private void SaveSnSinclog(String empresa)
        {
            SxpEmpresaBU.SaveSnSinclog(empresa);
        }
        
        private void SaveSnUsrcfg(String empresa)
        {
            SxpEmpresaBU.SaveSnUsrcfg(empresa);
        }

        /// <summary>
        /// Receives the created user GUID as a string from the wizard path.
        /// </summary>
        private void UpdateUsuariosSxpuserid(string sxpuserid)
        {
            SxpEmpresaBU.UpdateUsuariosSxpuserid(sxpuserid);
        }
        private void ResetSxpLogin()
        {
            SxpEmpresaBU.ResetSxpLogin();
        }

        private void SaveSnEmpresa(String empresa, String datasetId, String businessId, String instanceId, String rawResponse, String rawAddress, String installationCfg, String accountId, string guidIdEmpresa)
        {
            SxpEmpresaBU.SaveSnEmpresa(empresa, datasetId, businessId, instanceId, rawResponse, rawAddress, installationCfg, accountId, guidIdEmpresa);
        }

        /// <summary>
        /// Either ID may be "" when the wizard returned no organization or company ID.
        /// </summary>
        private void SaveGruposEmpDatos(String organizationId, string companyId)
        {
            SxpEmpresaBU.UpdateGruposEmp(organizationId, companyId);
        }

        /// <summary>
        /// Stores the company DTO built before the wizard ran, not the one the wizard returns.
        /// </summary>
        private void SaveEmpresaDatos(String empresa, CompanyInfoDTO companyInfoDTO)
        {
            SxpEmpresaBU.UpdateEmpresa(empresa, companyInfoDTO); 
        }
    }
}
