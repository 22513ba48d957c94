/*
 * Builds the Sage Copilot variant of the connected-bridge setup wizard on top of
 * FrmConnectedBridgeWizard and verifies the Copilot service when the form is constructed. Each
 * public constructor passes its arguments unchanged to the base form, together with two fixed
 * false flags, and then calls InternalConstructor. InternalConstructor lays out the form, sets the
 * shared ConnectedBridgeWizardBizRule.Instance singleton to Copilot usage, and either warns that
 * the check is skipped or runs it. An exception on that path shows a connection error and makes
 * the form close itself when it loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;

namespace Sage.DorneNo.Connector.OnPremise.UserInterface
{
     /// <summary>
     /// Adds no controls; the _workingEnvironment handed to the Copilot check is inherited from
     /// FrmConnectedBridgeWizard.
     /// </summary>
     public class FrmSageCopilotWizard : FrmConnectedBridgeWizard
    {
        /// <summary>
        /// Holds designer-owned components; Dispose frees it only when it has been set.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Overload for the base text personalization type. It takes no network token or DorneNo
        /// info, so those singleton fields keep any earlier values.
        /// </summary>
        public FrmSageCopilotWizard(DorneNoConnectorTextPersonalizationBaseSXS _textPersonalizationParam, 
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
                                        int skipNFirstSteps = 0)
                                : base(_textPersonalizationParam, 
                                        _accountInfoDTOParam, 
                                        _companyInfoDTOParam, 
                                        _clientSageIdInfoDTOParam, 
                                        _SageUserInfoDTOParam,
                                        _licensingInfoDTOParam,
                                        _suscriptionInfoDTOParam, 
                                        _showUserManagement,
                                        _userManagementInfoDTOParam,
                                        _allowEmptyUserManagement,
                                        environment,
                                        tokenStorageLocationPath,
                                        webView2EnvironmentLocationPath,
                                        ignoreServiceStatusCheck,
                                        keepSessionOpenedWebView2,
                                        false,
                                        false,
                                        skipNFirstSteps)
        {
            // The body runs only once the base constructor has returned, so the Copilot check
            // reads _workingEnvironment in whatever state the base left it. The two false literals
            // in the base call fix base options that this form does not let callers change.
            InternalConstructor(_textPersonalizationParam,
                                _accountInfoDTOParam,
                                _companyInfoDTOParam,
                                _clientSageIdInfoDTOParam,
                                _SageUserInfoDTOParam,
                                _licensingInfoDTOParam,
                                _suscriptionInfoDTOParam,
                                _showUserManagement,
                                _userManagementInfoDTOParam,
                                _allowEmptyUserManagement,
                                environment,
                                tokenStorageLocationPath,
                                webView2EnvironmentLocationPath,
                                ignoreServiceStatusCheck,
                                keepSessionOpenedWebView2,
                                skipNFirstSteps);
        }
        
        //BM Certification  comment:Sets the correct text personalization for the SageCopilot wizard
        public FrmSageCopilotWizard(DorneNoConnectorTextPersonalizationCopilot _textPersonalizationParam, 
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
                                        int skipNFirstSteps = 0)
                                : base(_textPersonalizationParam, 
                                        _accountInfoDTOParam, 
                                        _companyInfoDTOParam, 
                                        _clientSageIdInfoDTOParam, 
                                        _SageUserInfoDTOParam,
                                        _licensingInfoDTOParam,
                                        _suscriptionInfoDTOParam,   
                                        _showUserManagement,
                                        _userManagementInfoDTOParam,
                                        _allowEmptyUserManagement,
                                        environment,
                                        tokenStorageLocationPath,
                                        webView2EnvironmentLocationPath,
                                        ignoreServiceStatusCheck,
                                        keepSessionOpenedWebView2,
                                        false,
                                        false,
                                        skipNFirstSteps)
        {   
            // Reached when the caller's personalization argument is statically a
            // DorneNoConnectorTextPersonalizationCopilot. An argument typed as
            // DorneNoConnectorTextPersonalizationBaseSXS goes to the first overload instead. Both
            // hand InternalConstructor the same arguments, the Copilot object travelling as its
            // base type.
            InternalConstructor(_textPersonalizationParam,
                                _accountInfoDTOParam,
                                _companyInfoDTOParam,
                                _clientSageIdInfoDTOParam,
                                _SageUserInfoDTOParam,
                                _licensingInfoDTOParam,
                                _suscriptionInfoDTOParam,
                                _showUserManagement,
                                _userManagementInfoDTOParam,
                                _allowEmptyUserManagement,
                                environment,
                                tokenStorageLocationPath,
                                webView2EnvironmentLocationPath,
                                ignoreServiceStatusCheck,
                                keepSessionOpenedWebView2,
                                skipNFirstSteps);
        }

        /// <summary>
        /// Common tail of both constructors: it builds the form, flags Copilot as the intended
        /// usage, and then skips the service check with a warning or performs it. If anything in
        /// that step throws, the form is left set to close on its first load.
        /// </summary>
        private void InternalConstructor(DorneNoConnectorTextPersonalizationBaseSXS _textPersonalizationParam, 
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
                                                int skipNFirstSteps = 0)
        {
            // Builds size, scaling and icon before anything else, so the form is complete even
            // when it will be hidden and closed below.
            InitializeComponent();
            
            // Set before the check, so Copilot usage is recorded on the singleton even if the
            // check fails. Constructing any other wizard variant afterwards overwrites it, since
            // each writes this field.
            ConnectedBridgeWizardBizRule.Instance._IntendedUsage = ConnectedBridgeWizardBizRule.WizardIntendedUsage.ConnectedBridge_SageCopilot;
            
            // The single catch guards both branches, so an exception from the skip warning or its
            // text lookups counts as a failed check too.
            try
            {
                // Setting the flag means the Copilot service is never contacted and only a warning
                // is shown, with its title upper-cased, unlike the error box below.
                if (ignoreServiceStatusCheck)
                {
                    // Texts are taken from the singleton's personalization object, not the
                    // parameter, so one must already be held by
                    // ConnectedBridgeWizardBizRule.Instance.
                    MessageBox.Show(  ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK),
                                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE).ToUpper(),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1);
                }
                else
                {
                    // Checks the Copilot service for the inherited working environment; returning
                    // normally is success, and any exception moves control to the catch.
                    SageCopilotLogic.CheckSageCopilotService(this._workingEnvironment);
                }
            }
            catch (Exception )
            {

                // Whatever exception was thrown, its details are dropped and the user sees only
                // the generic connection error text.
                MessageBox.Show(   ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT),
                                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1);

                // Hides the form, because the constructor has no way to stop the caller from
                // showing it afterwards.
                this.Visible=false;
                
                // Close is postponed to Load: when the caller shows the form, Load fires and this
                // handler closes it at once, so no wizard step is left for the user to work
                // through.
                this.Load += (s,e) => {

                    this.Close();
                    
                };
                
            }
            
        }

        /// <summary>
        /// Frees the designer container only on an explicit dispose and when it exists, then always
        /// calls the base so the wizard form releases its own resources.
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
        /// Designer-style setup: font-based autoscaling from a 6 by 13 base unit, a 1008 by 758
        /// client area, and the icon read from this form's resources. Layout stays suspended while
        /// these are set and is performed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSageCopilotWizard));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 758);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSageCopilotWizard";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
