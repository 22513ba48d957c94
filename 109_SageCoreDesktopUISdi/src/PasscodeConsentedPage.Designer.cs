namespace Sage.Core.Desktop.UI.Sdi
{
    public class PasscodeConsentedPage : PasscodePageBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PasscodeConsentedPage()
        {
            InitializeComponent();
            EnableDisableControls();
            Subtitle = Properties.Resources.PasscodeComplete;
        }

        private void EnableDisableControls()
        {
            OkEnabled = true;
            CancelEnabled = false;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasscodeConsentedPage));
            this.centreLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // centreLabel
            // 
            resources.ApplyResources(this.centreLabel, "centreLabel");
            this.centreLabel.Name = "centreLabel";
            // 
            // PasscodeConsentedPage
            // 
            resources.ApplyResources(this, "$this");
            this.CentreControl = this.centreLabel;
            this.Controls.Add(this.centreLabel);
            this.Name = "PasscodeConsentedPage";
            this.Controls.SetChildIndex(this.centreLabel, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label centreLabel;
    }
}
