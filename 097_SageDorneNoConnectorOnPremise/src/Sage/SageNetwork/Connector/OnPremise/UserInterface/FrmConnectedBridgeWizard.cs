/*
 * Runs a step-by-step connection wizard as a FormWizard subclass, with all data kept in the shared
 * ConnectedBridgeWizardBizRule.Instance singleton rather than in the form. The constructor resets
 * that singleton and copies every argument into it. It then checks mandatory data, internet access
 * and the service status, and only if those pass does it build the list of pages. The overridden
 * hooks dispatch on page-name strings to Load and Controls helpers, and OnNext can block moving
 * forward. Once the wizard ends, callers read the IDs, DTOs and closing reason back through the
 * Get accessors, which read the same singleton.
 */
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;
using Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using CallaBex.S50.WizardBase.Clases;
using CallaBex.S50.WizardBase.Forms;

namespace Sage.DorneNo.Connector.OnPremise.UserInterface
{
    public class FrmConnectedBridgeWizard : FormWizard
    {
        #region VARIABLES GLOBALES
        /// <summary>
        /// Page being saved, set by _SaveWizardPage just before it dispatches. The Controls methods
        /// read its _ControlPagina, so they must only run from that dispatch.
        /// </summary>
        protected PaginaPasoWizard _oPagina;
        /// <summary>
        /// Worker from the same _SaveWizardPage call that sets _oPagina. It is stored alongside the
        /// page.
        /// </summary>
        protected BackgroundWorker _oWorker;
        /// <summary>
        /// Agreement text, filled from GetEula in ConstructorPrivado. AddEula can later splice
        /// extra text into it.
        /// </summary>
        protected String _Contrato = "";
        /// <summary>
        /// Production until the constructor overwrites it. The value is then copied into the
        /// singleton and passed to CheckSXSService.
        /// </summary>
        protected SageSXSEnvironment _workingEnvironment = SageSXSEnvironment.Production;
        private IContainer components;
        #endregion

        #region EVENTOS

        /// <summary>
        /// Constructor para iniciar el asistente
        /// </summary>
        /// <param name="_textPersonalizationParam">Objeto clase de personalización de textos del asistente</param>
        /// <param name="_accountInfoDTOParam">Datos de cuenta del asistente</param>
        /// <param name="_companyInfoDTOParam">Datos de la empresa que se dará de alta en Sage Network, si se indican unos existentes o bien unos vacíos</param>
        /// <param name="environment">Entorno en que se trabajará 0: Producción 1-Desarrollo</param>
        public FrmConnectedBridgeWizard(
            DorneNoConnectorTextPersonalizationBaseSXS _textPersonalizationParam,
            AccountInfoDTO _accountInfoDTOParam,
            CompanyInfoDTO _companyInfoDTOParam,
            ClientSageIdInfoDTO _clientSageIdInfoDTOParam, 
            SageUserInfoDTO _SageUserInfoDTOParam,
            LicensingInfoDTO _licensingInfoDTOParam, 
            SuscriptionInfoDTO _suscriptionInfoDTOParam,
            bool _showUserManagement, 
            UserManagementInfoDTO _userManagementInfoDTOParam,
            bool _allowEmptyUserManagement,
            SageSXSEnvironment environment, 
            string tokenStorageLocationPath = null,
            string webView2EnvironmentLocationPath = null,
            bool ignoreServiceStatusCheck = false,
            bool keepSessionOpenedWebView2 = true,
            bool allowEditingCompanyData = false,
            bool allowEditingSageIDAccount = false,
            int skipNFirstSteps = 0
            )
        {
            // Runs first so the icon, size and FormClosing handler exist even when a failed check
            // below returns early.
            InitializeComponent();

            _workingEnvironment = environment;

            // The assignments that follow come after the reset. That way the pages and Get
            // accessors see this call's values rather than leftovers from an earlier wizard.
            ConnectedBridgeWizardBizRule.ClearInstance(); // Una instancia previa podría influir en los datos, la limpiamos.

            // Every argument is pushed into the singleton, because the step controls and accessors
            // read it rather than this form.
            ConnectedBridgeWizardBizRule.Instance._workingEnvironment = _workingEnvironment;
            ConnectedBridgeWizardBizRule.Instance._IntendedUsage = ConnectedBridgeWizardBizRule.WizardIntendedUsage.ConnectedBridge_SXPOnly; // Se fuerza el tipo de uso a conectar con SXP
            ConnectedBridgeWizardBizRule.Instance._textPersonalization = _textPersonalizationParam;
            ConnectedBridgeWizardBizRule.Instance._accountInfoDTO = _accountInfoDTOParam;
            ConnectedBridgeWizardBizRule.Instance._companyInfoDTO = _companyInfoDTOParam;
            ConnectedBridgeWizardBizRule.Instance._clientSageIdInfoDTO = _clientSageIdInfoDTOParam;
            ConnectedBridgeWizardBizRule.Instance._SageUserInfoDTO = _SageUserInfoDTOParam;
            ConnectedBridgeWizardBizRule.Instance._licensingInfoDTO = _licensingInfoDTOParam;
            ConnectedBridgeWizardBizRule.Instance._suscriptionInfoDTO = _suscriptionInfoDTOParam;
            ConnectedBridgeWizardBizRule.Instance._tokenStorageLocationPath = tokenStorageLocationPath;
            ConnectedBridgeWizardBizRule.Instance._webView2EnvironmentLocationPath = webView2EnvironmentLocationPath;
            ConnectedBridgeWizardBizRule.Instance._ignoreServiceStatusCheck = ignoreServiceStatusCheck;
            ConnectedBridgeWizardBizRule.Instance._keepSessionOpenedWebView2 = keepSessionOpenedWebView2;
            ConnectedBridgeWizardBizRule.Instance._allowEditingCompanyData = allowEditingCompanyData;
            ConnectedBridgeWizardBizRule.Instance._allowEditingSageIDAccount = allowEditingSageIDAccount;
            ConnectedBridgeWizardBizRule.Instance._userManagementInfoDTO = _userManagementInfoDTOParam;
            ConnectedBridgeWizardBizRule.Instance._showUserManagementStep = _showUserManagement;
            ConnectedBridgeWizardBizRule.Instance._allowEmptyUserManagement = _allowEmptyUserManagement;

            // Unlike the call in OnNext, this one has no try/catch. Anything it throws leaves the
            // constructor, and no form is returned.
            ConnectedBridgeWizardBizRule.Instance.CheckMandatoryData(); // Comprobación inicial de los datos obligatorios

            // The internet check runs before the service check. Each failure has its own message,
            // and both end with the same hide-and-close handling.
            try
            {
                // Antes de arrancar el wizard, comprobamos conectividad con internet
                SageSXSLogic.CheckInternetConnection();

            }
            catch (System.Exception)
            {
                MessageBox.Show(
                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.NO_INTERNET_CONNECTION_ERROR_TEXT),
                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.GENERIC_MESSAGE_TITLE),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);

                // Instead of closing from inside the constructor, the form is hidden, and a Load
                // handler closes it once it is shown.
                this.Visible = false;
                this.Load += (s, e) => Close();

                // Returning here skips ConstructorPrivado, so no pages are added. The accessors
                // then return whatever the freshly reset singleton holds.
                return;
            }

            try
            {                
                // When true, only a warning with an upper-cased title is shown and the service is
                // not contacted. When false, a throwing CheckSXSService lands in the catch below.
                if (ignoreServiceStatusCheck)
                {
                    MessageBox.Show(
                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK),
                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.GENERIC_MESSAGE_TITLE).ToUpper(), // El título del mensaje de advertencia se fuerza a mayúsculas, para que sea más llamativo
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
                } else
                {                   
                    // Comprobamos estado del gateway antes de arrancar
                    SageSXSLogic.CheckSXSService(_workingEnvironment);
                }

            }
            catch (System.Exception)
            {
                // Same hide-and-close path as the internet failure, but with the
                // service-connection text.
                MessageBox.Show(
                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT),
                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.GENERIC_MESSAGE_TITLE),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);

                this.Visible = false;
                this.Load += (s, e) => Close();

                return;
            }
            // Reached only when both checks passed without throwing.
            ConstructorPrivado(skipNFirstSteps);

        } // Constructor


        #endregion

        #region EVENTOS PROTECTED

        /// <summary>
        /// Sets the base-class display fields from the text personalization, then appends pages in
        /// a fixed order: welcome, data info, account, optional user management, connection.
        /// skipNFirstSteps is spent one unit per leading slot. For example, 2 drops welcome and
        /// data info, so the account page comes first. Zero or negative values skip nothing. The
        /// connection page is added whatever the skip count.
        /// </summary>
        private void ConstructorPrivado(int skipNFirstSteps)
        {
            _Titulo = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.WIZARD_TITLE_BANNER);
            _PictureTituloSuperiorAsistente = null;

            String _version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + '.' + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() + '.' + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build.ToString();
            _Caption = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.WIZARD_TITLE) + " (v. " + _version + ")";

            // Nuestro procedimiento no tendrá pestaña de descripción larga, ni tendrá texto de llamar por teléfono (teléfono de soporte tampoco)
            _VerDescripcionLarga = false;
            // These flags, with _VerGuia and _VerRequisitos below, turn off the optional help
            // areas of the base form.
            _VerTelefonoAyuda = false;
            _VerTelefonoLlamar = false;

            // Eula del sistema
            _Contrato = GetEula();

            // La url de marketing queda vacía
            _UrlMarketing = "";

            // El label de Llamar por teléfono  
            _LlamarTexto = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.HELP_LINK);

            _VerGuia = false; // No tenemos guía en un principio
            _VerRequisitos = false; // No tenemos ventana de requisitos de instalación

            _TextoBotonRequisitos = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.GUIDE_LINK);
            // _LlamarUrl, _UrlGuia and _UrlRequisitos all take the URL_GUIDE_LINK text, so these
            // three links lead to the same address.
            _LlamarUrl = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.URL_GUIDE_LINK);
            _UrlGuia = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.URL_GUIDE_LINK);
            _UrlRequisitos = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.URL_GUIDE_LINK);

            // Alert de cerrar el asistente
            _ClosingMessage = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.WIZARD_CLOSING_MESSAGE);

            // Pestaña de bienvenida
            if (skipNFirstSteps > 0)
            {
                // One unit of the skip count is used up by the welcome slot, and no page is added
                // for it.
                skipNFirstSteps--;
            }
            else
            {
                string welcome_header = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.WELCOME_HEADER);
                string welcome_page_description = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.WELCOME_DESCRIPTION);
                AddPagina("pgWelcome", welcome_header, welcome_page_description, "Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls.WelcomeStep", welcome_header);
            }

            // Pestaña de información previa del alta
            if (skipNFirstSteps > 0)
            {
                // Second slot: data info is skipped instead of added.
                skipNFirstSteps--;
            }
            else
            {
                string preInfo_header = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.INFO_HEADER);
                string preInfo_page_description = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.INFO_DESCRIPTION);
                AddPagina("pgDataInfo", preInfo_header, preInfo_page_description, "Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls.DataInfoStep", preInfo_header);
            }

            // Pestaña de cuenta Sage ID
            if (skipNFirstSteps > 0)
            {
                // Third slot: the account page is skipped instead of added.
                skipNFirstSteps--;
            }
            else
            {
                string sageIdStep_header = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.SAGE_ID_ACCOUNT_HEADER);
                string sageIdStep_page_description = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.SAGE_ID_ACCOUNT_DESCRIPTION);
                AddPagina("pgSageId", sageIdStep_header, sageIdStep_page_description, "Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls.SageIdAccountStep", sageIdStep_header);
            }

            // The decrement comes before the flag test, so this slot consumes a skip unit even
            // when the user-management step would not be shown. With 4, the first four slots are
            // spent and the connection page stands alone, whether or not _showUserManagementStep
            // is true.
            if (skipNFirstSteps > 0)
            {
                skipNFirstSteps--;
            } else
            if (ConnectedBridgeWizardBizRule.Instance._showUserManagementStep) {
                string userManagementStep_header = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.USER_MANAGEMENT_HEADER);
                string userManagementStep_page_description = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.USER_MANAGEMENT_DESCRIPTION);
                AddPagina("pgUserManagement", userManagementStep_header, userManagementStep_page_description, "Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls.UserManagementStep", userManagementStep_header);
            }

            // Any count left after four slots is rejected. For example, 5 leaves 1 here, and the
            // exception escapes the constructor.
            if (skipNFirstSteps > 0)
            {
                throw new NotSupportedException("Cannot skip more than the first four steps available in the wizard.");
            }

            // Pestaña de conexión (siempre genera el enlace de conexión)

            string connectionStep_header = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.CONNECTION_HEADER);
            string connectionStep_page_description = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.CONNECTION_DESCRIPTION);
            // Always the last page. OnNext checks for a business ID here before letting the wizard
            // move on.
            AddPagina("pgConnection", connectionStep_header, connectionStep_page_description, "Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls.ConnectionStep", connectionStep_header);


            // En este caso los textos de los botones no serán configurable desde otro lado, así que los forzo todos
            _TextoBaseBotonAnterior = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.WIZARD_PREV_BUTTON_TEXT);
            // The previous, cancel, next and finish captions are all taken from the
            // personalization, overriding the base-form texts.
            _TextoBaseBotonCancelar = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.WIZARD_CANCEL_BUTTON_TEXT);
            _TextoBaseBotonSiguiente = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.WIZARD_NEXT_BUTTON_TEXT);
            _TextoBaseBotonFinalizar = ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(Sage.DorneNo.Connector.OnPremise.TextPersonalization.TextStringIDs.WIZARD_FINISH_BUTTON_TEXT);
        }

        /// <summary>
        /// Each Get accessor below is a direct pass-through to the singleton. The value reflects
        /// the most recent wizard, because a later constructor call resets the singleton.
        /// </summary>
        public Guid GetCreatedTenantIDBaseProduct()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetBaseProductTenantID();
        }
        public Guid GetCreatedInstanceIDBaseProduct()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetBaseProductInstanceID();
        }

        public Guid GetCreatedTenantIDAdditionalProduct()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetAdditionalProductTenantID();
        }

        public Guid GetCreatedDatasetIDAdditionalProduct()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetAdditionalProductDatasetID();
        }

        public Guid GetCreatedInstanceIDAdditionalProduct()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetAdditionalProductInstanceID();
        }

        public Guid GetCreatedBusinessID()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetSXSBusinessID();
        }

        public Guid GetCreatedAccountID()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetSXSAccountID();
        }

        public String GetCreatedRawResponse()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetSXSRawResponse();
        }

        public String GetCreatedAddressRawResponse()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetSXSAddressRawResponse();
        }

        /// <summary>
        /// Organization and company IDs are nullable here, whereas the other IDs come back as plain
        /// Guid values.
        /// </summary>
        public Guid? GetCreatedOrganizationID()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetSXSOrganizationID();
        }

        public Guid GetCreatedUserID()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetSXSUserID();
        }

        public Guid GetCreatedProductSubscriptionID()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetSXSProductSubscriptionID();
        }

        public Guid? GetCreatedCompanyID()
        {
            return ConnectedBridgeWizardBizRule.Instance.GetSXSCompanyID();
        }

        //metodo GetLatestErrorDescription una vez creada la cuenta se obtiene el ultimo mensaje de error
        public String GetLatestErrorDescription()
        {
            // Read from the type itself rather than from Instance, unlike the other accessors.
            return ConnectedBridgeWizardBizRule._lastProcessedError;
        }

        // Ontiene la informaciñon de la nueva empresa creada o actualizada
        public CompanyInfoDTO GetCompanyInfoDTO()
        {
            // Returns the DTO reference the singleton currently holds, which the constructor set
            // from the caller's argument.
            return ConnectedBridgeWizardBizRule.Instance._companyInfoDTO;
        }

        // Obtiene la información del cliente Sage ID
        public ClientSageIdInfoDTO GetClientSageIdInfoDTO()
        {
            return ConnectedBridgeWizardBizRule.Instance._clientSageIdInfoDTO;
        }

        // Obtiene la informacion seleccionada en el componente de gestion de usuarios (Lista de usuarios locales y sus roles).
        public UserManagementInfoDTO GetUserManagementInfoDTO()
        {
            // When leaving the user-management page, ControlsUserManagementPage calls the step's
            // PushGridDataIntoDTO.
            return ConnectedBridgeWizardBizRule.Instance._userManagementInfoDTO;
        }

        // Obtiene el motivo del cierre del wizard
        public ConnectedBridgeWizardBizRule.ReasonForWizardClosing GetReasonForWizardClosing()
        {
            return ConnectedBridgeWizardBizRule.Instance.reasonForWizardClosing;
        }

        /// <summary>
        /// Carga control en página del asistente
        /// </summary>
        /// <param name="toPaginaPaso">Datos de la página del asistente</param>
        /// <param name="toControl">Control a cargar</param>
        /// <returns></returns>
        protected override Boolean _LoadWizardPage(PaginaPasoWizard toPaginaPaso, Object toControl)
        {
            // Defaults to true, so a page name not listed in the switch loads without extra work.
            Boolean llRetorno = true;
            String lcNombrePagina = toPaginaPaso._NombrePagina;

            // The page title is copied to any control deriving from WizardBaseUserControl before
            // the page-specific loader runs.
            if (toControl is CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl) ((CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl)toControl)._Titulo = toPaginaPaso._Titulo;

            // The case labels must match the names given to AddPagina exactly. A mismatch silently
            // falls through to the default.
            switch (lcNombrePagina)
            {
                case "pgWelcome":
                    llRetorno = LoadWelcomePage(toControl);
                    break;
                case "pgDataInfo":
                    llRetorno = LoadDataInfoPage(toControl);
                    break;
                case "pgSageId":
                    llRetorno = LoadSageIdPage(toControl);
                    break;
                case "pgUserManagement":
                    llRetorno = LoadUserManagementPage(toControl);
                    break;
                case "pgConnection":
                    llRetorno = LoadConnectionPage(toControl);
                    break;
                default:
                    break;
            }
            return llRetorno;
        }

        /// <summary>
        /// Indica si se produce carga posterior del control a la página
        /// </summary>
        /// <param name="tcNombrePagina">Nombre de página</param>
        /// <param name="toControl">Control a cargar</param>
        /// <returns></returns>
        protected override Boolean _LoadWizardPageAfter(String tcNombrePagina, Object toControl)
        {
            // Returns true for every page, with no work after loading.
            return true;
        }

        /// <summary>
        /// Acción a realizar al volver a página anterior del asistente
        /// </summary>
        /// <returns></returns>
        protected override Boolean _PageBefore()
        {
            // Moving back is allowed from any page, with no checks.
            return true;
        }

        /// <summary>
        /// Se ejecuta cuando se muestra la página del asistente
        /// </summary>
        /// <param name="toPagina">Datos de la página del asistente</param>
        protected override void OnShow(PaginaPasoWizard toPagina)
        {
        }

        /// <summary>
        /// Se ejecuta cuando se cuando se avanza a la página del asistente
        /// </summary>
        /// <param name="toPagina">Datos de la página del asistente</param>
        protected override Boolean OnNext(PaginaPasoWizard toPagina)
        {
            // On the connection page, moving on needs a non-empty business ID. An ID of Guid.Empty
            // and a throwing GetSXSBusinessID both show the same alert and return false. This
            // check reads _ActivePage, while the data-info branch reads toPagina.
            if (_ActivePage._NombrePagina == "pgConnection")
            {
                try
                {
                    var _SXSBusinessID = ConnectedBridgeWizardBizRule.Instance.GetSXSBusinessID();
                    var _EmptyID = Guid.Empty;
                    if (_EmptyID.Equals(_SXSBusinessID))
                    {
                        MessageBox.Show(
                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTED_BRIDGE_REQUIRED_ALERT_TEXT),
                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);

                        return false;
                    }
                }
                catch
                {
                    MessageBox.Show(
                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTED_BRIDGE_REQUIRED_ALERT_TEXT),
                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);

                    return false;
                }
                
            }
            else if (toPagina._NombrePagina == "pgDataInfo")
            {
                // Comprobamos que se haya completado la información necesaria para el alta
                try
                {
                    // Passes true here, unlike the constructor call. Any exception counts as
                    // incomplete data: it shows the mandatory-fields alert, is logged, and keeps
                    // the user on the page.
                    ConnectedBridgeWizardBizRule.Instance.CheckMandatoryData(true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.MANDATORY_FIELDS_ALERT_TEXT),
                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);

                    // The exception text is logged at debug level only; the user sees the generic
                    // alert.
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Failed CheckMandatoryData check. Result: " + LoggerHelper.ProcessExceptionForLog(ex));
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Se ejecuta cuando se guarda la página del asistente
        /// </summary>
        /// <param name="toPagina">Datos de la página del asistente</param>
        /// <param name="toWorker">BackgroundWorker asociado a la página del asistente</param>
        /// <returns></returns>
        protected override Boolean _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            Boolean llRetorno = true;
            // Pages whose control was never created pass at once, and _oPagina keeps its previous
            // value.
            if (toPagina._ControlPagina == null) return true;
            // Both fields must be set before the switch, because every Controls method reads
            // _oPagina.
            _oPagina = toPagina;
            _oWorker = toWorker;

            // The result of the matching Controls method decides whether the save succeeds;
            // unknown names succeed.
            switch (toPagina._NombrePagina)
            {
                case "pgWelcome":
                    llRetorno = ControlsWelcomePage();
                    break;
                case "pgDataInfo":
                    llRetorno = ControlsDataInfoPage();
                    break;
                case "pgSageId":
                    llRetorno = ControlsSageIdPage();
                    break;
                case "pgUserManagement":
                    llRetorno = ControlsUserManagementPage();
                    break;
                case "pgConnection":
                    llRetorno = ControlsConnectionPage();
                    break;
                default:
                    break;
            }
            return llRetorno;
        }

        /// <summary>
        /// Se ejecuta cuando se cancela al asistente
        /// </summary>
        /// <param name="toWorker">BackgroundWorker asociado a las páginas del asistente</param>
        /// <returns></returns>
        protected override Boolean _CancelWizard(BackgroundWorker toWorker)
        {
            // Cancelling is always allowed, with no cleanup here.
            return true;
        }

        /// <summary>
        /// Se ejecuta cuando se finaliza al asistente
        /// </summary>
        /// <param name="toPagina">Datos de la página del asistente</param>
        /// <param name="toWorker">BackgroundWorker asociado a las páginas del asistente</param>
        /// <returns></returns>
        protected override Boolean _FinishWizard(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            // Finishing is always accepted. Any result data is read later through the accessors.
            return true;
        }

        /// <summary>
        /// Muestra la url de marketing
        /// </summary>
        protected override void _ShowUrlMarketing()
        {
            // Opens only a non-empty URL. ConstructorPrivado sets it to empty, so nothing opens.
            if (!String.IsNullOrEmpty(_UrlMarketing)) Functions.OpenUrl(_UrlMarketing);
        }

        /// <summary>
        /// Page order is the order of AddPagina calls. tcDesc becomes the short step description
        /// and tcDescPaso the long one. tcClase holds the full name of the step control class as
        /// text. The Controls methods return false, and the Load methods throw, when the control is
        /// of another type, so this string and those casts must stay in step.
        /// </summary>
        protected void AddPagina(String tcNombre, String tcDesc, String tcDescPaso, String tcClase, String tcTitulo, String tcTextoBotonSiguiente = "")
        {
            PaginaPasoWizard loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = tcNombre;
            loPagina._DescripcionPaso = tcDesc;
            loPagina._DescripcionLargaPaso = tcDescPaso;
            loPagina._ClasePagina = tcClase;
            loPagina._Titulo = tcTitulo;
            loPagina._TextoBotonSiguiente = tcTextoBotonSiguiente;

            _ListaPaginas.Add(loPagina);
        }

        /// <summary>
        /// Controles al terminar la carga de página de bienvenida
        /// </summary>
        /// <returns></returns>
        private Boolean ControlsWelcomePage()
        {
            // A control of another type fails the save. Otherwise, saving the welcome page runs
            // the duplicate-process check.
            if (!(_oPagina._ControlPagina is WelcomeStep loStep)) return false;

            // Comprobamos que no sea una instancia ya en ejecución
            if (!CheckInstanciaPrevia())
            {
                // Shown when another process with this executable's name is running. The save
                // fails and the wizard stays on the welcome page.
                MessageBox.Show(
                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.ALREADY_IN_USE_ALERT_TEXT),
                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);

                return false;
            }

            return true;

        }

        private Boolean ControlsDataInfoPage()
        {
            // Only verifies the control type. The data checks themselves run in OnNext.
            if (!(_oPagina._ControlPagina is DataInfoStep loStep)) return false;
            return true;
        }

        private Boolean ControlsSageIdPage()
        {
            // Passing requires the login flag on the singleton's client DTO. Without it, an alert
            // is shown and the save fails.
            if (!(_oPagina._ControlPagina is SageIdAccountStep loStep)) return false;

            bool _userDataLoaded = true;

            if (!(ConnectedBridgeWizardBizRule.Instance._clientSageIdInfoDTO.UserSageIdIsLoggedIn))
            {
                MessageBox.Show(
                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.SAGE_ID_LOGIN_REQUIRED_ALERT_TEXT),
                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);

                _userDataLoaded = false;
            }

            return _userDataLoaded;
        }

        private Boolean ControlsUserManagementPage()
        {
            if (!(_oPagina._ControlPagina is UserManagementStep loStep)) return false;

            // Whether the grid contents could be written into the DTO decides whether the save
            // succeeds.
            return loStep.PushGridDataIntoDTO();
        }

        /// <summary>
        /// Controles al terminar la carga de página de conexión
        /// </summary>
        /// <returns></returns>
        private Boolean ControlsConnectionPage()
        {
            // Only the control type is checked here. The business-ID rule lives in OnNext.
            if (!(_oPagina._ControlPagina is ConnectionStep loStep)) return false;

            return true;
        }

        /// <summary>
        /// Carga la página de bienvenida
        /// </summary>
        /// <param name="toControl">Control de la página</param>
        /// <returns></returns>
        private Boolean LoadWelcomePage(Object toControl)
        {
            // A null control counts as loaded. Otherwise the hard cast throws InvalidCastException
            // for a control of another type, unlike the Controls methods, which return false.
            if (toControl == null) return true;
            WelcomeStep loStep = (WelcomeStep)toControl;

            return true;
        }

        /// <summary>
        /// Same pattern as LoadWelcomePage: null passes, and the cast enforces DataInfoStep.
        /// </summary>
        private Boolean LoadDataInfoPage(Object toControl)
        {
            if (toControl == null) return true;
            DataInfoStep loStep = (DataInfoStep)toControl;

            return true;
        }

        /// <summary>
        /// Same pattern: null passes, and the cast enforces SageIdAccountStep.
        /// </summary>
        private Boolean LoadSageIdPage(Object toControl)
        {
            if (toControl == null) return true;
            SageIdAccountStep loStep = (SageIdAccountStep)toControl;

            return true;
        }

        /// <summary>
        /// Same pattern: null passes, and the cast enforces UserManagementStep.
        /// </summary>
        private Boolean LoadUserManagementPage(Object toControl)
        {
            if (toControl == null) return true;
            UserManagementStep loStep = (UserManagementStep)toControl;

            return true;
        }
        
        /// <summary>
        /// Carga la página de conexión
        /// </summary>
        /// <param name="toControl">Control de la página</param>
        /// <returns></returns>
        private Boolean LoadConnectionPage(Object toControl)
        {
            // Same pattern: null passes, and the cast enforces ConnectionStep.
            if (toControl == null) return true;
            ConnectionStep loStep = (ConnectionStep)toControl;

            return true;
        }

        /// <summary>
        /// Cierra / abre conexión con aplicación
        /// </summary>
        /// <param name="llClose">Indica si se cierra / abre conexión con aplicación</param>
        private void OpenApplication(Boolean llClose = false)
        {
            // Closes the form only when asked; false does nothing.
            if (llClose) Close();
        }

        /// <summary>
        /// Comprueba si hay una instancia de la aplicación previa en ejecución
        /// </summary>
        private Boolean CheckInstanciaPrevia()
        {
            // Counts processes sharing this process's name. The count includes the current one, so
            // two running copies give 2, and the method returns false.
            string lcGestionaExe = Process.GetCurrentProcess().ProcessName;

            List<string> aExes = new List<string>();
            aExes.Add(lcGestionaExe);

            int lProcessCountFinal = Process.GetProcessesByName(lcGestionaExe).Length;

            foreach (string lcExe in aExes)
            {
                // The list holds only the current name, so this extra count is not added for it.
                // The check below therefore rests on the first count.
                if (lcExe.ToUpper() != lcGestionaExe.ToUpper())
                    lProcessCountFinal += Process.GetProcessesByName(lcExe).Length;

                if (lProcessCountFinal > 1)
                    // Existe alguno, salimos y mostramos el mensaje del error.
                    return false;
            }

            // Todo correcto
            return true;
        } // CheckInstanciaPrevia

        /// <summary>
        /// Wired to FormClosing in InitializeComponent, with no body.
        /// </summary>
        private void FrmConnectedBridgeWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        protected string GetEula()
        {
            // Always empty, which leaves _Contrato empty after ConstructorPrivado.
            return "";
        }

        private void AddEula(String lcEula)
        {
            // Blank or whitespace text is ignored. Otherwise the text plus a newline goes before
            // every "</body>" in _Contrato, and if no such tag exists nothing changes.
            if (!String.IsNullOrWhiteSpace(lcEula)) _Contrato = _Contrato.Replace("</body>", lcEula + Environment.NewLine + "</body>");
        }

        /// <summary>
        /// Raises ConnectionStepFinalizedButtonClick with the URL when a handler is subscribed and
        /// returns true. With no subscriber it returns false, so the caller can fall back to its
        /// own handling.
        /// </summary>
        internal bool OnConnectionStepFinalizedButtonClick(string _url)
        {
            if (ConnectionStepFinalizedButtonClick != null)
            {
                ConnectionStepFinalizedButtonClick(_url);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reports whether any handler is subscribed, without raising the event.
        /// </summary>
        internal bool ConnectionStepFinalizedButtonClickEventDefined()
        {
            if (ConnectionStepFinalizedButtonClick != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Subscribed by the wizard's host and raised through OnConnectionStepFinalizedButtonClick
        /// with a URL string.
        /// </summary>
        public event ConnectionStepFinalizedButtonClickHandler ConnectionStepFinalizedButtonClick;
        #endregion

        /// <summary>
        /// Disposes components only when disposing and not null, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Font-based autoscaling uses a 6x13 base. The client area is 1008x758, and the icon is
        /// read from the form's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmConnectedBridgeWizard));
            this.SuspendLayout();
            // 
            // FrmConnectedBridgeWizard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 758);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FrmConnectedBridgeWizard";
            this.ShowIcon = true;
            this.Text = "FrmConnectedBridgeWizard";
            this.FormClosing += new FormClosingEventHandler(this.FrmConnectedBridgeWizard_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
