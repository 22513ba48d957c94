namespace Sage.Core.Desktop.UI.Sdi
{
    public class PasscodeConsentDetailsPage : PasscodePageBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public IConsentDetails Consent
        {
            get
            {
                return _consent;
            }
            set
            {
                _consent = value;
                if (_consent == null)
                {
                    return;
                }
                lblApplication.Text = _consent.Application.Name;
                lblDeveloper.Text = _consent.Developer.Name;
                lblEmail.Text = _consent.Developer.Email;
                lblDomain.Text = _consent.Application.Domain;
            }
        }

        public PasscodeConsentDetailsPage()
        {
            InitializeComponent();
            EnableDisableControls();
            Subtitle = Properties.Resources.PasscodeConsentDetails;
        }

        private void EnableDisableControls()
        {
            OkEnabled = true;
            CancelEnabled = true;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasscodeConsentDetailsPage));
            this.lblApplication = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDeveloperLabel = new System.Windows.Forms.Label();
            this.lblDeveloper = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDomain = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.centrePanel = new System.Windows.Forms.Panel();
            this.lblEmailLabel = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.centrePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblApplication
            // 
            resources.ApplyResources(this.lblApplication, "lblApplication");
            this.lblApplication.Name = "lblApplication";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblDeveloperLabel
            // 
            resources.ApplyResources(this.lblDeveloperLabel, "lblDeveloperLabel");
            this.lblDeveloperLabel.Name = "lblDeveloperLabel";
            // 
            // lblDeveloper
            // 
            resources.ApplyResources(this.lblDeveloper, "lblDeveloper");
            this.lblDeveloper.Name = "lblDeveloper";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // centrePanel
            // 
            resources.ApplyResources(this.centrePanel, "centrePanel");
            this.centrePanel.Controls.Add(this.lblEmailLabel);
            this.centrePanel.Controls.Add(this.label3);
            this.centrePanel.Controls.Add(this.lblDomain);
            this.centrePanel.Controls.Add(this.lblApplication);
            this.centrePanel.Controls.Add(this.lblEmail);
            this.centrePanel.Controls.Add(this.lblDeveloper);
            this.centrePanel.Controls.Add(this.label2);
            this.centrePanel.Controls.Add(this.lblDeveloperLabel);
            this.centrePanel.Controls.Add(this.label1);
            this.centrePanel.Name = "centrePanel";
            // 
            // lblEmailLabel
            // 
            resources.ApplyResources(this.lblEmailLabel, "lblEmailLabel");
            this.lblEmailLabel.Name = "lblEmailLabel";
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.Name = "lblEmail";
            // 
            // PasscodeConsentDetailsPage
            // 
            resources.ApplyResources(this, "$this");
            this.CentreControl = this.centrePanel;
            this.Controls.Add(this.centrePanel);
            this.Name = "PasscodeConsentDetailsPage";
            this.Controls.SetChildIndex(this.centrePanel, 0);
            this.centrePanel.ResumeLayout(false);
            this.centrePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IConsentDetails _consent;
        private System.Windows.Forms.Label lblApplication;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDeveloperLabel;
        private System.Windows.Forms.Label lblDeveloper;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel centrePanel;
        private System.Windows.Forms.Label lblEmailLabel;
        private System.Windows.Forms.Label lblEmail;
    }
}
