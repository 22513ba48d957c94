/*
 * Collects a client ID and client secret, passes them to the expenses business-rule object for a
 * login, and keeps the returned credentials as a SecureString for the caller. The constructor
 * stores the text provider, shows the company name and builds the business-rule object. The Load
 * handler replaces the designer's placeholder texts with personalized ones and styles the button.
 * The Continue click checks the input, awaits the login and sets DialogResult, after which the
 * caller reads the stored credentials or their deserialized token response.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

namespace Sage.DorneNo.Connector.OnPremise.UserInterface
{
    public partial class FrmFindityApiConnection : Form
    {
        private readonly DorneNoConnectorTextPersonalizationBaseSXS _textPersonalization;
        private readonly SageExpensesLogic _LanteLixBizRule;

        /// <summary>
        /// Written only by the Continue click, which clears it first, so after a failed attempt it
        /// holds null or whatever the login returned.
        /// </summary>
        public System.Security.SecureString _RetrievedCredentials { get; private set; }

        public string _ProvidedClientID
        {
            get
            {
                return txtClientID.Text;
            }
        }

        public string _ProvidedClientSecret
        {
            get
            {
                return txtClientSecret.Text;
            }
        }

        /// <summary>
        /// Deserialized again from the stored SecureString as JSON on every read; null when no
        /// credentials are held, while an empty SecureString is not checked here.
        /// </summary>
        public FindityTokenResponse _RetrievedTokenResponse
        {
            get
            {
                if (_RetrievedCredentials == null)
                {
                    return null;
                }
                return Newtonsoft.Json.JsonConvert.DeserializeObject<FindityTokenResponse>(SecureStringHelper.ConvertFromSecureString(_RetrievedCredentials));
            }
        }

        public FrmFindityApiConnection(DorneNoConnectorTextPersonalizationExpenses textPersonalizationParam, string companyNameParam, SageSXSEnvironment environment)
        {
            this.InitializeComponent();

            this._textPersonalization = textPersonalizationParam;
            this.lblBusinessName.Text = companyNameParam;
            // Only this object's login call is used by the dialog; the empty strings and the
            // false/true flags are passed as they stand.
            _LanteLixBizRule = new SageExpensesLogic(environment, string.Empty, textPersonalizationParam, string.Empty, string.Empty,                                        
                                                        false, true);
        }

        private void FrmApiConnection_Load(object sender, EventArgs e)
        {
            ShowIcon = false;

            Text = _textPersonalization.GetPersonalizedText(TextStringIDs.EXPENSES_CREDENTIALS_TITLE);
            lblConnectingBusiness.Text = _textPersonalization.GetPersonalizedText(TextStringIDs.EXPENSES_CREDENTIALS_CONNECTING_BUSINESS);
            lblBusinessNameLabel.Text = _textPersonalization.GetPersonalizedText(TextStringIDs.EXPENSES_CREDENTIALS_BUSINESS_NAME_LABEL);
            lblClientID.Text = _textPersonalization.GetPersonalizedText(TextStringIDs.EXPENSES_CREDENTIALS_CLIENT_ID_LABEL);
            lblClientSecret.Text = _textPersonalization.GetPersonalizedText(TextStringIDs.EXPENSES_CREDENTIALS_CLIENT_SECRET_LABEL);
            // Assigned through Rtf rather than Text, so the personalized string for this ID must
            // be RTF markup.
            lblContinueIntroText.Rtf = _textPersonalization.GetPersonalizedText(TextStringIDs.EXPENSES_CREDENTIALS_CONTINUE_RTF);
            btnContinue.FlatStyle = FlatStyle.Flat;
            // Flat green button with white text and no border, set at load time rather than in the
            // designer.
            btnContinue.BackColor = Color.FromArgb(65, 169, 64);
            btnContinue.ForeColor = Color.FromArgb(255, 255, 255);
            btnContinue.FlatAppearance.BorderSize = 0;
            btnContinue.Text = _textPersonalization.GetPersonalizedText(TextStringIDs.CONTINUE_BUTTON_TEXT);
        }

        private async void btnContinue_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled while the login is awaited so a second click cannot start another
                // attempt; the finally block re-enables it on every path, including when the login
                // throws.
                btnContinue.Enabled = false;

                _RetrievedCredentials = null;

                // Blank or whitespace-only input warns and returns without setting DialogResult,
                // so a modal dialog stays open for correction.
                if (string.IsNullOrWhiteSpace(txtClientID.Text)
                    || string.IsNullOrWhiteSpace(txtClientSecret.Text))
                {
                    MessageBox.Show(_textPersonalization.GetPersonalizedText(TextStringIDs.EXPENSES_CREDENTIALS_WRONG_INPUT),
                                    _textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }

                _RetrievedCredentials = await _LanteLixBizRule.PerformFindityLogin(SecureStringHelper.ConvertToSecureString(txtClientID.Text),
                                                                                         SecureStringHelper.ConvertToSecureString(txtClientSecret.Text));

                // A null or zero-length result counts as a failed login; setting Cancel closes a
                // modal dialog.
                if (_RetrievedCredentials == null || _RetrievedCredentials.Length == 0)
                {
                    MessageBox.Show(_textPersonalization.GetPersonalizedText(TextStringIDs.EXPENSES_CREDENTIALS_ERROR),
                                    _textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1);
                    DialogResult = DialogResult.Cancel;
                    return;
                }

                // Setting OK closes a modal dialog with the credentials kept for the caller.
                DialogResult = DialogResult.OK;
            }
            finally
            {
                btnContinue.Enabled = true;
            }
        }
    }
}
