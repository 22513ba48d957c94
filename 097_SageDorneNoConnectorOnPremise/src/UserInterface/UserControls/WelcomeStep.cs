/*
 * Opening wizard step that sets the step title and shows the welcome RTF in a read-only
 * RichTextBox, both taken from the shared business rule's text provider. Clicking any link in that
 * text opens the address stored under WELCOME_TEXT_RTF_URL through the shell, regardless of the
 * link target written inside the RTF.
 */
using System.Windows.Forms;
using CallaBex.S50.WizardBase.UserControls;
using System.Diagnostics;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

namespace Sage.DorneNo.Connector.OnPremise.UserInterface.UserControls
{
    public class WelcomeStep : WizardBaseUserControl
    {
        private System.ComponentModel.IContainer components;
		private RichTextBox labelWelcomeText1;
		private Sage.DorneNo.Connector.OnPremise.BizRules.ConnectedBridgeWizardBizRule _wizardBizRule = ConnectedBridgeWizardBizRule.Instance;
		#region Constructors
		public WelcomeStep()
		{
			InitializeComponent();
		}
		#endregion

		private void WelcomeStep_Load(object sender, System.EventArgs e)
        {
			_Titulo = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.WELCOME_TITLE);
			labelWelcomeText1.Rtf = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.WELCOME_TEXT_RTF);
			// The handler is attached in Load rather than in the designer code. Load fires once
			// per control, so each click starts exactly one process.
			labelWelcomeText1.LinkClicked += new LinkClickedEventHandler(LabelWelcomeText1_LinkClicked);
		}

		private void LabelWelcomeText1_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			// UseShellExecute lets the shell hand the URL to the default browser; with it false,
			// Process.Start would try to run the URL as an executable.
			Process.Start(new ProcessStartInfo
			{
				FileName = _wizardBizRule._textPersonalization.GetPersonalizedText(TextStringIDs.WELCOME_TEXT_RTF_URL),
				UseShellExecute = true,
			});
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
			this.labelWelcomeText1 = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// labelWelcomeText1
			// 
			this.labelWelcomeText1.BackColor = System.Drawing.SystemColors.Window;
			this.labelWelcomeText1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.labelWelcomeText1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.labelWelcomeText1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.labelWelcomeText1.Location = new System.Drawing.Point(39, 91);
			this.labelWelcomeText1.Name = "labelWelcomeText1";
			this.labelWelcomeText1.ReadOnly = true;
			this.labelWelcomeText1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelWelcomeText1.Size = new System.Drawing.Size(710, 475);
			this.labelWelcomeText1.TabIndex = 100;
			this.labelWelcomeText1.Text = "<Load by code>";
			// 
			// WelcomeStep
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.labelWelcomeText1);
			this.Name = "WelcomeStep";
			this.Size = new System.Drawing.Size(898, 666);
			this.Load += new System.EventHandler(this.WelcomeStep_Load);
			this.Controls.SetChildIndex(this.labelWelcomeText1, 0);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
