/*
 * Builds the wizard window for the combined connected-bridge flow. Most inputs go to the
 * FrmConnectedBridgeWizard base constructor, and the rest are stored on the shared
 * ConnectedBridgeWizardBizRule.Instance. The constructor then either warns that the service status
 * check is skipped or runs SageConnectLogic.CheckSageConnectService against the base class's
 * _workingEnvironment. If anything in that step throws, an error dialog is shown and the form
 * hides itself and closes on its first Load, so showing it ends at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using WelreVo;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;

namespace Sage.DorneNo.Connector.OnPremise.UserInterface
{
    /// <summary>
    /// Defines only a constructor and designer plumbing; everything else it does is inherited from
    /// FrmConnectedBridgeWizard.
    /// </summary>
    public class FrmSageCombinedWizard : FrmConnectedBridgeWizard
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// The network token and DorneNo DTOs are not passed to the base constructor; they reach
        /// the wizard only through the shared instance below. The two literal false arguments fill
        /// base parameters that this form never exposes to its callers.
        /// </summary>
        public FrmSageCombinedWizard(
                DorneNoConnectorTextPersonalizationBaseSXS _textPersonalizationParam,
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
                : base(
                _textPersonalizationParam,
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
                skipNFirstSteps
                )
        {
            InitializeComponent();
            // These writes run after the base constructor has finished. Because Instance is
            // shared, the values are visible to any code that reads it, not just to this form.
            ConnectedBridgeWizardBizRule.Instance._IntendedUsage = ConnectedBridgeWizardBizRule.WizardIntendedUsage.ConnectedBridge_Combined;
            ConnectedBridgeWizardBizRule.Instance._networkSageIDTokenInfoDTO = _networkSageIDTokenInfoDTO;
            ConnectedBridgeWizardBizRule.Instance._DorneNoInfoDTO = _dorneNoInfoDTOParam;

            try
            {
                // When the check is skipped, only a warning is shown and construction goes on
                // normally; this title is upper-cased, unlike the error title below.
                if (ignoreServiceStatusCheck)
                {
                    MessageBox.Show(ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK),
                                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE).ToUpper(),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1);
                }
                else
                {
                    // Only an exception from this call stops the wizard; any return value is
                    // ignored.
                    SageConnectLogic.CheckSageConnectService(_workingEnvironment);
                }
            }
            catch (Exception _exc)
            {
                // Any exception raised inside the try, including one from showing the warning
                // dialog, lands here with its details discarded. The user sees only the
                // personalized connection-error text.
                MessageBox.Show(ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT),
                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1
                    );
                // Closing is deferred to the Load event, when the window exists; hiding it first
                // keeps it from appearing, so Show or ShowDialog returns almost at once.
                Visible = false;
                Load += (object s, EventArgs e) => { Close(); };
            }

        }
        
        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components only on an explicit Dispose call, not during
            // finalization, then hands over to the base form's cleanup.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSageCombinedWizard));
            this.SuspendLayout();
            //
            // FrmConnectedBridgeWizard
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 758);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmConnectedBridgeWizard";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
