/*
 * Wizard step where the user verifies the account used for the cloud connection. On load it takes
 * its texts from the shared wizard business rule and binds the email box to the rule's account
 * DTO. The edit box and the verify button are enabled only while that DTO reports no logged-in
 * user. A click stores the trimmed email, locks wizard navigation and awaits the rule's login,
 * warning on a false result, a cancellation or any other exception. Afterwards it derives the
 * button, the box and the confirmation text again from the DTO's logged-in flag.
 */
using System.Windows.Forms;
using CallaBex.S50.WizardBase.UserControls;
using Sage.CloudID.OAuthClient.Exceptions;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;

namespace Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls
{
	public class SageIdAccountStep : WizardBaseUserControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The shared singleton instance. Texts, the editing permission and the account DTO all
		/// come from it, so values written here remain on that instance after this control is gone.
		/// </summary>
		private Sage.DorneNo.Connector.OnPremise.BizRules.ConnectedBridgeWizardBizRule _wizardBizRule = ConnectedBridgeWizardBizRule.Instance;
		private System.Windows.Forms.Label lblSageId;
		private System.Windows.Forms.TextBox txtSageId;
		private System.Windows.Forms.Button btn_Login;
		private System.Windows.Forms.RichTextBox lblSageIdIntroText;
		private System.Windows.Forms.RichTextBox lblSageIdConnectedText;
		#region Constructors
		public SageIdAccountStep()
		{
			InitializeComponent();
		}
		#endregion
		private void SageIdAccountStep_Load(object sender, System.EventArgs e)
        {
			_Titulo = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.SAGE_ID_ACCOUNT_TITLE);

			lblSageIdIntroText.Rtf = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.SAGE_ID_INTRO_TEXT_RTF);
			lblSageId.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.SAGE_ID_LABEL_TEXT);
			// The email box is editable only when the rule allows editing and nobody has logged in
			// yet. An already logged-in user always sees the box locked.
			txtSageId.Enabled = _wizardBizRule._allowEditingSageIDAccount && !_wizardBizRule._clientSageIdInfoDTO.UserSageIdIsLoggedIn;
			BindData();

			btn_Login.Text = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.SAGE_ID_LOGIN_BUTTON);
			btn_Login.Enabled = !_wizardBizRule._clientSageIdInfoDTO.UserSageIdIsLoggedIn;
			// The green style is applied only while the button is active. A logged-in user keeps
			// the designer default look.
			if (btn_Login.Enabled)
			{
				btn_Login.BackColor = System.Drawing.Color.FromArgb(65, 169, 64);
				btn_Login.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			}
			
			lblSageIdConnectedText.Rtf = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.SAGE_ID_CONNECTED_TEXT_RTF);
			lblSageIdConnectedText.Visible = _wizardBizRule._clientSageIdInfoDTO.UserSageIdIsLoggedIn;		
		}

		public void BindData()
        {
			// Two-way binding of Text to UserSageIdEmail. Calling this a second time on the same
			// control would add a second binding for Text, which DataBindings rejects with an
			// ArgumentException, so it must run once per control.
			txtSageId.DataBindings.Add("Text", _wizardBizRule._clientSageIdInfoDTO, "UserSageIdEmail");
		}

		private async void btn_Login_Click(object sender, System.EventArgs e)
        {
			// An empty or whitespace email never reaches the login call; focus returns to the box
			// instead.
			if (string.IsNullOrWhiteSpace(txtSageId.Text))
			{
				txtSageId.Focus();
				return;
			}
			_wizardBizRule.UpdateTokenStorageLocation();

			// The DTO receives the trimmed value explicitly before login, so the rule works with
			// it rather than with the raw text in the box.
			_wizardBizRule._clientSageIdInfoDTO.UserSageIdEmail = txtSageId.Text.Trim();
			btn_Login.Enabled = false;
			// Wizard navigation stays locked while the login is awaited. It is unlocked again
			// after every handled outcome.
			_DeshabilitarBotonesAsistente(true);

			try
			{
				// login OAuth
				if (!await ConnectedBridgeWizardBizRule.Instance.PerformSageIdLogin())
					MessageBox.Show(
						ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.SAGE_ID_LOGIN_REQUIRED_ALERT_TEXT),
						ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1);
            }
			catch (OAuthCancelledException)
            {
				MessageBox.Show(
						ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.SAGE_ID_LOGIN_REQUIRED_ALERT_TEXT),
						ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1);
			}
            catch (Exception)
            {
				MessageBox.Show(
						ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.SAGE_ID_LOGIN_ERROR_TEXT),
						ConnectedBridgeWizardBizRule.Instance._textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1);
			}
            // The new state comes from the DTO flag, not from the call's result. A refused or
            // cancelled login therefore leaves the button enabled for another try.
            btn_Login.Enabled = !_wizardBizRule._clientSageIdInfoDTO.UserSageIdIsLoggedIn;
            lblSageIdConnectedText.Visible = _wizardBizRule._clientSageIdInfoDTO.UserSageIdIsLoggedIn;
			if (!btn_Login.Enabled)
            {
				// On success the button is greyed and the box locked, matching what Load shows for
				// a user who is already logged in.
				btn_Login.BackColor = System.Drawing.SystemColors.ButtonFace;
				txtSageId.Enabled = false;
			}

			_DeshabilitarBotonesAsistente(false);
		}

        #region Component Designer generated code

        /// <summary>
        /// Liberar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        ///  Método necesario para admitir el Diseñador. No se puede modificar
        ///  el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
        {
            this.lblSageId = new System.Windows.Forms.Label();
            this.txtSageId = new System.Windows.Forms.TextBox();
            this.btn_Login = new System.Windows.Forms.Button();
            this.lblSageIdIntroText = new System.Windows.Forms.RichTextBox();
            this.lblSageIdConnectedText = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // lblSageId
            // 
            this.lblSageId.AutoSize = true;
            this.lblSageId.Location = new System.Drawing.Point(75, 198);
            this.lblSageId.Name = "lblSageId";
            this.lblSageId.Size = new System.Drawing.Size(35, 13);
            this.lblSageId.TabIndex = 101;
            this.lblSageId.Text = "label1";
            // 
            // txtSageId
            // 
            this.txtSageId.Enabled = false;
            this.txtSageId.Location = new System.Drawing.Point(210, 195);
            this.txtSageId.Name = "txtSageId";
            this.txtSageId.Size = new System.Drawing.Size(374, 20);
            this.txtSageId.TabIndex = 102;
            // 
            // btn_Login
            // 
            this.btn_Login.Location = new System.Drawing.Point(590, 188);
            this.btn_Login.Name = "btn_Login";
            this.btn_Login.Size = new System.Drawing.Size(121, 34);
            this.btn_Login.TabIndex = 103;
            this.btn_Login.Text = "Iniciar sesión";
            this.btn_Login.UseVisualStyleBackColor = true;
            this.btn_Login.Click += new System.EventHandler(this.btn_Login_Click);
            // 
            // lblSageIdIntroText
            // 
            this.lblSageIdIntroText.BackColor = System.Drawing.SystemColors.Window;
            this.lblSageIdIntroText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSageIdIntroText.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblSageIdIntroText.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblSageIdIntroText.Location = new System.Drawing.Point(40, 87);
            this.lblSageIdIntroText.Name = "lblUserManagementIntroText";
            this.lblSageIdIntroText.ReadOnly = true;
            this.lblSageIdIntroText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSageIdIntroText.Size = new System.Drawing.Size(710, 95);
            this.lblSageIdIntroText.TabIndex = 104;
            this.lblSageIdIntroText.Text = "<Load by code>";
            // 
            // lblSageIdConnectedText
            // 
            this.lblSageIdConnectedText.BackColor = System.Drawing.SystemColors.Window;
            this.lblSageIdConnectedText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSageIdConnectedText.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblSageIdConnectedText.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblSageIdConnectedText.Location = new System.Drawing.Point(40, 238);
            this.lblSageIdConnectedText.Name = "lblUserManagementExplanationText";
            this.lblSageIdConnectedText.ReadOnly = true;
            this.lblSageIdConnectedText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSageIdConnectedText.Size = new System.Drawing.Size(710, 95);
            this.lblSageIdConnectedText.TabIndex = 105;
            this.lblSageIdConnectedText.Text = "<Load by code>";
            // 
            // SageIdAccountStep
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblSageIdConnectedText);
            this.Controls.Add(this.lblSageIdIntroText);
            this.Controls.Add(this.btn_Login);
            this.Controls.Add(this.txtSageId);
            this.Controls.Add(this.lblSageId);
            this.Name = "SageIdAccountStep";
            this.Size = new System.Drawing.Size(898, 666);
            this.Load += new System.EventHandler(this.SageIdAccountStep_Load);
            this.Controls.SetChildIndex(this.lblSageId, 0);
            this.Controls.SetChildIndex(this.txtSageId, 0);
            this.Controls.SetChildIndex(this.btn_Login, 0);
            this.Controls.SetChildIndex(this.lblSageIdIntroText, 0);
            this.Controls.SetChildIndex(this.lblSageIdConnectedText, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
