/*
 * Builds the wizard window for the Sage Expenses connected-bridge flow. Two public constructors
 * differ only in the static type of the text personalization argument. Both send the same
 * arguments to the FrmConnectedBridgeWizard base and then to InternalConstructor. That method
 * stores the default Findity chart of accounts, dimensions and dimension values on the shared
 * ConnectedBridgeWizardBizRule.Instance. It then either warns that the service status check is
 * skipped or calls SageExpensesLogic.CheckSageExpensesService, and a failure there hides the form
 * and closes it on Load. Two accessors read the Findity company ID and chart of accounts back from
 * that same shared instance.
 */
using System;
using System.Collections.Generic;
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
    /// Keeps no state of its own beyond the designer container; its two accessors return results
    /// held on the shared business-rule instance.
    /// </summary>
    public class FrmSageExpensesWizard : FrmConnectedBridgeWizard
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
         /// <summary>
         /// Overload for callers holding the base personalization type. The three Findity defaults
         /// are not part of the base constructor call; they travel only through InternalConstructor
         /// to the shared instance.
         /// </summary>
         public FrmSageExpensesWizard(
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
                FindityChartOfAccounts _defaultChartOfAccounts = null,
                List<FindityDimension> _defaultDimensions = null,
                Dictionary<string, FindityDimensionValues> _defaultDimensionValues = null,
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

            // Runs after the base constructor has finished, so base setup is complete before the
            // shared instance is changed and the service is checked.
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
                _defaultChartOfAccounts,
                _defaultDimensions,
                _defaultDimensionValues,
                tokenStorageLocationPath,
                webView2EnvironmentLocationPath,
                ignoreServiceStatusCheck,
                keepSessionOpenedWebView2,
                skipNFirstSteps
                );

        }

        /// <summary>
        /// Matches the overload above except for the personalization parameter's static type; a
        /// caller with a DorneNoConnectorTextPersonalizationExpenses reference gets this one from
        /// overload resolution. That argument is later passed where
        /// DorneNoConnectorTextPersonalizationBaseSXS is expected, so it must convert implicitly to
        /// that type.
        /// </summary>
        public FrmSageExpensesWizard(
                DorneNoConnectorTextPersonalizationExpenses _textPersonalizationParam,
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
                FindityChartOfAccounts _defaultChartOfAccounts = null,
                List<FindityDimension> _defaultDimensions = null,
                Dictionary<string, FindityDimensionValues> _defaultDimensionValues = null,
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

            // Same call as in the other constructor, so both overloads end in one setup path; a
            // change to setup belongs in InternalConstructor, not in either constructor.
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
                _defaultChartOfAccounts,
                _defaultDimensions,
                _defaultDimensionValues,
                tokenStorageLocationPath,
                webView2EnvironmentLocationPath,
                ignoreServiceStatusCheck,
                keepSessionOpenedWebView2,
                skipNFirstSteps
                );
        }

        /// <summary>
        /// Stores the three Findity defaults on the shared instance and uses
        /// ignoreServiceStatusCheck to choose between warning and checking. The service check runs
        /// against the base class's _workingEnvironment rather than against the environment
        /// argument.
        /// </summary>
        private void InternalConstructor(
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
                FindityChartOfAccounts _defaultChartOfAccounts = null,
                List<FindityDimension> _defaultDimensions = null,
                Dictionary<string, FindityDimensionValues> _defaultDimensionValues = null,
                string tokenStorageLocationPath = null,
                string webView2EnvironmentLocationPath = null,
                bool ignoreServiceStatusCheck = false,
                bool keepSessionOpenedWebView2 = true,
                int skipNFirstSteps = 0
                )
        {
            InitializeComponent();
            // Sets the Sage Expenses usage on the shared instance before the defaults are stored.
            // Because Instance is shared, these values are seen by any code that reads it, not
            // only by this form.
            ConnectedBridgeWizardBizRule.Instance._IntendedUsage = ConnectedBridgeWizardBizRule.WizardIntendedUsage.ConnectedBridge_SageExpenses;
            // Null defaults are written as null as well, so values left by earlier code are
            // replaced, not kept: constructing with no chart of accounts sets
            // _defaultFindityChartOfAccounts to null.
            ConnectedBridgeWizardBizRule.Instance._defaultFindityChartOfAccounts = _defaultChartOfAccounts;
            ConnectedBridgeWizardBizRule.Instance._defaultFindityDimensions = _defaultDimensions;
            ConnectedBridgeWizardBizRule.Instance._defaultFindityDimensionValues = _defaultDimensionValues;
            try
            {
                // Skipping the check shows a warning whose title is upper-cased, and construction
                // then finishes normally.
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
                    SageExpensesLogic.CheckSageExpensesService(_workingEnvironment);
                }
            }
            catch (Exception _exc)
            {
                // Any exception in the try, including one raised while showing the warning, ends
                // here with its details discarded; the user sees only the personalized
                // connection-error text.
                MessageBox.Show(ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT),
                    ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1
                    );
                // Closing is deferred to the Load event, when the window exists; hiding it first
                // keeps it from appearing, so showing the form returns almost at once.
                Visible = false;
                Load += (object s, EventArgs e) => { Close(); };
            }

        }

        /// <summary>
        /// Reads from the shared instance rather than from this form, so the value is whatever
        /// Instance holds at the moment of the call.
        /// </summary>
        public string GetCreatedFindityCompanyID()
        {
            return (ConnectedBridgeWizardBizRule.Instance.GetFindityCompanyID());
        }

        /// <summary>
        /// Returns a string from the shared instance's GetFindityChartOfAccounts, unlike the
        /// FindityChartOfAccounts object that the constructor stores as a default.
        /// </summary>
        public string GetFindityChartOfAccounts()
        {
            return (ConnectedBridgeWizardBizRule.Instance.GetFindityChartOfAccounts());
        }

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit Dispose call, not during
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSageConnectWizard));
            this.SuspendLayout();
            //
            // FrmConnectedBridgeWizard
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 758);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSageExpensesWizard";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
