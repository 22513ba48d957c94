/*
 * Builds the SFA variant of the connected-bridge setup wizard on top of FrmConnectedBridgeWizard
 * and checks that the SFA service can be reached before the user sees anything. Both public
 * constructors pass the same arguments to the base form, plus two fixed false flags, and then run
 * InternalConstructor. InternalConstructor lays out the form, marks the shared
 * ConnectedBridgeWizardBizRule.Instance singleton for SFA use, and runs the service check. If the
 * check or its warning throws, the user gets a connection error and the form closes itself as soon
 * as it is loaded.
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
    /// Declares no controls of its own; _workingEnvironment, which the service check reads, is
    /// inherited from FrmConnectedBridgeWizard.
    /// </summary>
    public class FrmSFAWizard : FrmConnectedBridgeWizard
    {
        /// <summary>
        /// Designer container for owned components; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Overload for the base personalization type. No network token or DorneNo info is taken,
        /// so the singleton keeps earlier values for those.
        /// </summary>
        public FrmSFAWizard(DorneNoConnectorTextPersonalizationBaseSXS _textPersonalizationParam, 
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
            // Runs after the base constructor has returned, so the service check below reads
            // _workingEnvironment as the base left it. The two false literals passed to the base
            // fill parameters this form never exposes, so no caller of this wizard can turn them
            // on.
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

        //BM Certification  comment:Sets the correct text personalization for the SFA wizard
        public FrmSFAWizard(DorneNoConnectorTextPersonalizationSFA _textPersonalizationParam, 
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
            // Overload resolution picks this constructor when the personalization argument is
            // statically typed as DorneNoConnectorTextPersonalizationSFA. It picks the first
            // constructor when the argument is typed as
            // DorneNoConnectorTextPersonalizationBaseSXS. Either way, InternalConstructor then
            // receives the same arguments, with the SFA object passed on as its base type.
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
        /// Shared second half of both constructors: it builds the form, records SFA as the intended
        /// usage, and then either warns that the service check is skipped or runs it. A failure in
        /// either branch leaves a form that closes itself on first load.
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
            // Size, scaling and icon are set first, so the form is fully built even on the path
            // where it is hidden and closed below.
            InitializeComponent();
            
            // Stored on the shared singleton before the check, so the usage is recorded even if
            // the check fails. Each wizard variant writes this field when it is constructed, so
            // the most recently constructed wizard decides its value.
            ConnectedBridgeWizardBizRule.Instance._IntendedUsage = ConnectedBridgeWizardBizRule.WizardIntendedUsage.ConnectedBridge_SFA;
            
            // The catch covers the whole if/else, so an exception from the skip warning or its
            // text lookups is handled the same way as a failed service check.
            try
            {
                // With the flag set, the SFA service is not contacted at all and the user only
                // gets a warning. Its title is upper-cased, unlike the title of the error box
                // below.
                if (ignoreServiceStatusCheck)
                {
                    // Texts are looked up through the singleton's personalization object, not the
                    // constructor parameter, so they depend on
                    // ConnectedBridgeWizardBizRule.Instance already holding one.
                    MessageBox.Show(  ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK),
                                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE).ToUpper(),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1);
                }
                else
                {
                    // Checks the SFA service for the inherited working environment; a normal
                    // return counts as success, and any exception it throws goes to the catch
                    // below.
                    SFALogic.CheckSFAService(this._workingEnvironment);
                }
            }
            catch (Exception )
            {

                // Every exception type lands here and its details are dropped; the user sees only
                // the generic connection error text.
                MessageBox.Show(   ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT),
                                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1);

                // Keeps the form from appearing, because the constructor cannot stop the caller
                // from going on to show it.
                this.Visible=false;
                
                // Closing is deferred to Load: once the caller shows the form, Load fires and this
                // handler closes it straight away, so the wizard ends before the user can work
                // through any of it.
                this.Load += (s,e) => {

                    this.Close();
                    
                };
                
            }
            
        }

        /// <summary>
        /// Releases the designer container only on an explicit dispose and only when it exists,
        /// then always hands on to the base form so it frees its own resources.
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
        /// client area, and the icon from this form's resource file. SuspendLayout and
        /// ResumeLayout(false) batch these changes, and PerformLayout then lays the form out once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSFAWizard));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 758);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSFAWizard";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
