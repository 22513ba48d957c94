/*
 * Builds the Sage Connect variant of the connected-bridge setup wizard on top of
 * FrmConnectedBridgeWizard and checks the Sage Connect service before the user sees anything. Both
 * public constructors pass the base form every argument except the network token and DorneNo info,
 * plus two fixed false flags, and then run InternalConstructor. That method lays out the form and
 * writes the intended usage and the two extra DTOs onto the shared
 * ConnectedBridgeWizardBizRule.Instance singleton. It then runs or skips the service check, and on
 * any exception the user gets a connection error and the form closes itself as soon as it is
 * loaded.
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
    /// Declares no controls of its own; the _workingEnvironment passed to the service check is
    /// inherited from FrmConnectedBridgeWizard.
    /// </summary>
    public class FrmSageConnectWizard : FrmConnectedBridgeWizard
    {
        /// <summary>
        /// Designer component container, released in Dispose only when it is not null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Takes the base personalization type, so it is chosen for any caller whose argument is
        /// not statically a DorneNoConnectorTextPersonalizationConnect. The token and DorneNo DTOs
        /// are not given to the base constructor. They are handed on only to InternalConstructor,
        /// which writes them to the singleton.
        /// </summary>
        public FrmSageConnectWizard(DorneNoConnectorTextPersonalizationBaseSXS _textPersonalizationParam, 
                                        AccountInfoDTO _accountInfoDTOParam, 
                                        CompanyInfoDTO _companyInfoDTOParam, 
                                        ClientSageIdInfoDTO _clientSageIdInfoDTOParam, 
                                        SageUserInfoDTO _SageUserInfoDTOParam,
                                        LicensingInfoDTO _licensingInfoDTOParam,
                                        SuscriptionInfoDTO _suscriptionInfoDTOParam,   
                                        NetworkSageIDTokenInfoDTO _networkSageIDTokenInfoDTO,
                                        DorneNoInfoDTO _dorneNoInfoDTOParam,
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
            // Runs after the base constructor has returned, so the service check reads
            // _workingEnvironment as the base left it. The two false literals above fill base
            // parameters that callers of this form cannot set.
            InternalConstructor(_textPersonalizationParam,
                                _accountInfoDTOParam,
                                _companyInfoDTOParam,
                                _clientSageIdInfoDTOParam,
                                _SageUserInfoDTOParam,
                                _licensingInfoDTOParam,
                                _suscriptionInfoDTOParam,
                                _networkSageIDTokenInfoDTO,
                                _dorneNoInfoDTOParam,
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
        
        //BM Certification  comment:Sets the correct text personalization for the SageConnect wizard
        public FrmSageConnectWizard(DorneNoConnectorTextPersonalizationConnect _textPersonalizationParam, 
                                        AccountInfoDTO _accountInfoDTOParam, 
                                        CompanyInfoDTO _companyInfoDTOParam, 
                                        ClientSageIdInfoDTO _clientSageIdInfoDTOParam, 
                                        SageUserInfoDTO _SageUserInfoDTOParam,
                                        LicensingInfoDTO _licensingInfoDTOParam,
                                        SuscriptionInfoDTO _suscriptionInfoDTOParam,   
                                        NetworkSageIDTokenInfoDTO _networkSageIDTokenInfoDTO,
                                        DorneNoInfoDTO _dorneNoInfoDTOParam,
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
            // Chosen by overload resolution when the personalization argument is statically a
            // DorneNoConnectorTextPersonalizationConnect. The object is then passed on to
            // InternalConstructor as its base type, with the same arguments the other constructor
            // passes.
            InternalConstructor(_textPersonalizationParam,
                                _accountInfoDTOParam,
                                _companyInfoDTOParam,
                                _clientSageIdInfoDTOParam,
                                _SageUserInfoDTOParam,
                                _licensingInfoDTOParam,
                                _suscriptionInfoDTOParam,
                                _networkSageIDTokenInfoDTO,
                                _dorneNoInfoDTOParam,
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
        /// Shared second half of both constructors: it builds the form, puts the Sage Connect usage
        /// and the caller's token and DorneNo info on the singleton, and then warns about or runs
        /// the service check. Any exception on that check path leaves a form that closes itself on
        /// first load.
        /// </summary>
        private void InternalConstructor(DorneNoConnectorTextPersonalizationBaseSXS _textPersonalizationParam, 
                                                AccountInfoDTO _accountInfoDTOParam, 
                                                CompanyInfoDTO _companyInfoDTOParam, 
                                                ClientSageIdInfoDTO _clientSageIdInfoDTOParam, 
                                                SageUserInfoDTO _SageUserInfoDTOParam,
                                                LicensingInfoDTO _licensingInfoDTOParam,
                                                SuscriptionInfoDTO _suscriptionInfoDTOParam,      
                                                NetworkSageIDTokenInfoDTO _networkSageIDTokenInfoDTO,
                                                DorneNoInfoDTO _dorneNoInfoDTOParam,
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
            // Layout and icon are applied first, so the form is complete even on the path where it
            // ends up hidden and closed.
            InitializeComponent();
            
            // All three singleton writes happen before the try block, so they stick even when the
            // service check fails and this form closes. A wizard variant constructed later
            // overwrites the usage value, but not the two DTO fields.
            ConnectedBridgeWizardBizRule.Instance._IntendedUsage = ConnectedBridgeWizardBizRule.WizardIntendedUsage.ConnectedBridge_SageConnect;
            // Only this wizard hands over the network token and DorneNo info; the other two
            // constructors take no such arguments and leave these fields as they are.
            ConnectedBridgeWizardBizRule.Instance._networkSageIDTokenInfoDTO=_networkSageIDTokenInfoDTO;
            // Assigned as given, so a null argument clears any DorneNo info already on the
            // singleton instead of keeping it.
            ConnectedBridgeWizardBizRule.Instance._DorneNoInfoDTO=_dorneNoInfoDTOParam;
            
            // The catch spans both branches, so an exception from the skip warning or its text
            // lookups is treated like a failed service check.
            try
            {
                // With the flag set, Sage Connect is not contacted and the user only sees a
                // warning. Its title is upper-cased, unlike the error box below.
                if (ignoreServiceStatusCheck)
                {
                    // Texts come from the singleton's personalization object rather than the
                    // constructor parameter, so they rely on one already being held there.
                    MessageBox.Show(  ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK),
                                        ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE).ToUpper(),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1);
                }
                else
                {
                    // Checks Sage Connect for the inherited working environment; a normal return
                    // counts as success, and any exception goes to the catch.
                    SageConnectLogic.CheckSageConnectService(this._workingEnvironment);
                }
            }
            catch (Exception )
            {

                // Every exception type lands here and its details are discarded; the user sees
                // only the generic connection error.
                MessageBox.Show(   ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT),
                                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1);

                // Keeps the form from appearing, since the constructor cannot stop the caller from
                // going on to show it.
                this.Visible=false;
                
                // Closing waits for Load: once the caller shows the form, Load fires and this
                // handler closes it, so the wizard ends before the user can work through it. The
                // token, DorneNo info and usage written above stay on the singleton.
                this.Load += (s,e) => {

                    this.Close();

                };
                
            }
            
        }

        /// <summary>
        /// Releases the designer container only on an explicit dispose and only when it exists,
        /// then always defers to the base form to free its own resources.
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
        /// Designer-style setup: font autoscaling from a 6 by 13 base unit, a 1008 by 758 client
        /// area, and the icon from this form's resource file. Layout is suspended while these are
        /// set and performed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSageConnectWizard));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 758);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmConnectedBridgeWizard";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
