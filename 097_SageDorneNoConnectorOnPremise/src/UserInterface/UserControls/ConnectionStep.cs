/*
 * Runs the wizard step that creates the connection. On load it fills the personalized texts, hides
 * the follow-up button and stops the progress bar. The Connect button then awaits the creation on
 * _wizardBizRule, and the status messages it reports are logged with timestamps through
 * UpdateStatusPanel. The outcome is recorded in reasonForWizardClosing and decides which wizard
 * buttons end up enabled. After a successful run, the follow-up button hands the web app URL to
 * the hosting form or opens it directly.
 */
using Newtonsoft.Json;
using CallaBex.S50.WizardBase.Clases;
using CallaBex.S50.WizardBase.UserControls;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.Exceptions;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Windows.Forms;

namespace Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls
{
    public partial class ConnectionStep : WizardBaseUserControl
    {
        /// <summary>
        /// Taken from ConnectedBridgeWizardBizRule.Instance when the control is constructed; it
        /// supplies the texts and the connection call, and it receives the closing reason.
        /// </summary>
        private ConnectedBridgeWizardBizRule _wizardBizRule = ConnectedBridgeWizardBizRule.Instance;        

        public ConnectionStep()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to Load in the designer. Personalized texts replace the designer placeholders, and
        /// the bar is stopped because the designer leaves it in Marquee style.
        /// </summary>
        private void WelcomeStep_Load(object sender, EventArgs e)
        {
            _Titulo = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_TITLE);
            lblConnectionIntroText.Rtf = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_INTRO_TEXT_RTF);
            btnConnect.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_BUTTON_TEXT);
            btnOpenEndServiceWeb.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.BUTTON_OPEN_URL_SXP_SERVICE_WEB);
            
            btnOpenEndServiceWeb.Visible = false;
            btnOpenEndServiceWeb.BackColor = System.Drawing.Color.FromArgb(65, 169, 64);
            btnOpenEndServiceWeb.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            StopProgressBar();

            // Disable next button until connection is made
            _DeshabilitarBotonSiguiente(true);
        }

        /// <summary>
        /// An async void event handler, so every exception from the awaited creation is handled by
        /// the catch blocks below. Connect is disabled first so that a second click cannot start
        /// another run while one is pending.
        /// </summary>
        private async void btnConnect_Click(object sender, EventArgs e)
        {
            // UpdateStatusPanel only appends, so the log is cleared here to give each attempt its
            // own history.
            txtConnectionResults.Text = "";
            UpdateStatusPanel(_wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_STARTED));

            btnConnect.Enabled = false;
            _DeshabilitarBotonesAsistente(true);

            try
            {
                {
                    // Call the SXP API with the right information
                    StartProgressBar();
                    // UpdateStatusPanel is passed as the progress callback. ConfigureAwait(true)
                    // resumes on the captured UI context, which the control updates after the
                    // await need.
                    await _wizardBizRule.PerformConnectedBridgeCreation(this.UpdateStatusPanel).ConfigureAwait(true);
                    // Fills the bar to Maximum to show completion; the failure paths only stop it.
                    StopProgressBarFull();

                    String lStrExitoso = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_COMPLETED);
                    UpdateStatusPanel(lStrExitoso);

                    MessageBox.Show(lStrExitoso, _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                                             MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // Check if we are dealing with first time configuration
                    Boolean clientApplicationFinalized = false;
                    // If the step is not hosted in FrmConnectedBridgeWizard,
                    // clientApplicationFinalized stays false.
                    FrmConnectedBridgeWizard lParentForm = this.ParentForm as FrmConnectedBridgeWizard;
                    if (lParentForm != null)
                        clientApplicationFinalized = lParentForm.ConnectionStepFinalizedButtonClickEventDefined();

                    // If we are not in the first configuration or the finalized button is defined on the client app, show the button
                    if (_wizardBizRule._IntendedUsage != ConnectedBridgeWizardBizRule.IntendedUsageMode.FIRST_TIME_CONFIGURATION || clientApplicationFinalized)
                    {
                        btnOpenEndServiceWeb.Visible = true;
                    }

                    // Only the success path passes false here and sets FINISHED_OK. The finally
                    // block repeats the same value because btnConnect is still disabled.
                    _DeshabilitarBotonSiguiente(false);
                    _wizardBizRule.reasonForWizardClosing = ConnectedBridgeWizardBizRule.ReasonForWizardClosing.FINISHED_OK;
                }
            }
            catch (SxpApiException ex)
            {
                // Manage the error detail

                StopProgressBar();
                // A null name part concatenates as empty, and Trim drops the space left behind.
                // For example, FirstName null and LastName "X" gives "X". A null Email becomes an
                // empty format argument.
                String fullAdminUserName = (ex.FirstName + " " + ex.LastName).Trim();
                String lStrFailed = String.Format(_wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_FAILED_NON_ADMIN_USER),
                                                  fullAdminUserName, ex.Email ?? String.Empty);
                UpdateStatusPanel(lStrFailed);

                MessageBox.Show(lStrFailed, _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Re-enabled on both failure paths so the user can retry; the finally block reads
                // this flag.
                btnConnect.Enabled = true;
                _wizardBizRule.reasonForWizardClosing = ConnectedBridgeWizardBizRule.ReasonForWizardClosing.FINISHED_ERROR;
            }
            catch (Exception ex) // Unknown error
            {
                StopProgressBar();
                // This catch must stay after the SxpApiException one, since C# rejects a specific
                // catch that follows a general one. Only the exception's Message is shown.
                String lStrFailed = String.Format(_wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.CONNECTION_FAILED), ex.Message);
                UpdateStatusPanel(lStrFailed);

                MessageBox.Show(lStrFailed, _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                btnConnect.Enabled = true;
                _wizardBizRule.reasonForWizardClosing = ConnectedBridgeWizardBizRule.ReasonForWizardClosing.FINISHED_ERROR;
            }
            finally
            {
                // btnConnect.Enabled serves as the outcome flag here. After success it is false,
                // so Siguiente gets false and Cancelar gets true. After a failure both arguments
                // flip.
                _DeshabilitarBotonesAsistente(false);
                _DeshabilitarBotonAnterior(true);
                _DeshabilitarBotonSiguiente(btnConnect.Enabled);
                _DeshabilitarBotonCancelar(!btnConnect.Enabled);
            }
        }

        /// <summary>
        /// Appends one line per call, in the form "&lt;local long time&gt; - &lt;status&gt;".
        /// </summary>
        private void UpdateStatusPanel(String updatedStatus)
        {
            txtConnectionResults.Text += DateTime.Now.ToLongTimeString() + " - " + updatedStatus + Environment.NewLine;
        }


        /// <summary>
        /// Offers the URL to the hosting form first. A true result means the form handled it;
        /// otherwise Functions.OpenUrl opens it. Outside FrmConnectedBridgeWizard the fallback is
        /// always taken.
        /// </summary>
        private void btnOpenEndServiceWeb_Click(object sender, EventArgs e)
        {
            Boolean clientApplicationFinalized = false;
            String lStrWebServiceUrl = _wizardBizRule.GetSXPEndServiceWebAppUrl();

            // Check if the finalized button is defined on the client app and if there is defined error
            FrmConnectedBridgeWizard lParentForm = this.ParentForm as FrmConnectedBridgeWizard;
            if (lParentForm != null)
                clientApplicationFinalized = lParentForm.OnConnectionStepFinalizedButtonClick(lStrWebServiceUrl);

            if (!clientApplicationFinalized)
            {
                Functions.OpenUrl(lStrWebServiceUrl);
            }
        }

        /// <summary>
        /// Marquee animates without a value, which suits a call of unknown length; the speed is in
        /// milliseconds between updates.
        /// </summary>
        private void StartProgressBar()
        {
            progressBar1.Style = ProgressBarStyle.Marquee;
            progressBar1.MarqueeAnimationSpeed = 10;
        }

        /// <summary>
        /// Blocks with speed 0 halts the animation and leaves Value unchanged.
        /// </summary>
        private void StopProgressBar()
        {
            progressBar1.Style = ProgressBarStyle.Blocks;
            progressBar1.MarqueeAnimationSpeed = 0;
        }

        private void StopProgressBarFull()
        {
            progressBar1.Style = ProgressBarStyle.Blocks;
            progressBar1.MarqueeAnimationSpeed = 0;
            progressBar1.Value = progressBar1.Maximum;
        }

    }
}
