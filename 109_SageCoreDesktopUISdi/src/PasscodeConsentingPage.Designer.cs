namespace Sage.Core.Desktop.UI.Sdi
{
    public class PasscodeConsentingPage : PasscodePageBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PasscodeConsentingPage()
        {
            InitializeComponent();
            EnableDisableControls();
            Subtitle = Properties.Resources.PasscodeConsenting;
        }

        private void EnableDisableControls()
        {
            CancelEnabled = false;
            OkEnabled = false;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasscodeConsentingPage));
            this.label1 = new System.Windows.Forms.Label();
            this.centrePanel = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.centrePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // centrePanel
            // 
            this.centrePanel.Controls.Add(this.label1);
            this.centrePanel.Controls.Add(this.progressBar1);
            resources.ApplyResources(this.centrePanel, "centrePanel");
            this.centrePanel.Name = "centrePanel";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // PasscodeConsentingPage
            // 
            resources.ApplyResources(this, "$this");
            this.CentreControl = this.centrePanel;
            this.Controls.Add(this.centrePanel);
            this.Name = "PasscodeConsentingPage";
            this.Controls.SetChildIndex(this.centrePanel, 0);
            this.centrePanel.ResumeLayout(false);
            this.centrePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel centrePanel;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
