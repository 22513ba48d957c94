namespace Sage.Core.Desktop.UI.Sdi
{
    public class PasscodeGettingDetailsPage : PasscodePageBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PasscodeGettingDetailsPage()
        {
            InitializeComponent();
            Subtitle = Properties.Resources.PasscodeGettingDetails;
            EnableDisableControls();
        }

        private void EnableDisableControls()
        {
            CancelEnabled = true;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasscodeGettingDetailsPage));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.centrePanel = new System.Windows.Forms.Panel();
            this.centrePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // centrePanel
            // 
            resources.ApplyResources(this.centrePanel, "centrePanel");
            this.centrePanel.Controls.Add(this.label1);
            this.centrePanel.Controls.Add(this.progressBar1);
            this.centrePanel.Name = "centrePanel";
            // 
            // PasscodeGettingDetailsPage
            // 
            resources.ApplyResources(this, "$this");
            this.CentreControl = this.centrePanel;
            this.Controls.Add(this.centrePanel);
            this.Name = "PasscodeGettingDetailsPage";
            this.Controls.SetChildIndex(this.centrePanel, 0);
            this.centrePanel.ResumeLayout(false);
            this.centrePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel centrePanel;
    }
}
