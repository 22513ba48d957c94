namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    partial class WizardManagerForm
    {
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.Button btnTerminateCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnHelp;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardManagerForm));
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.btnTerminateCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBotones.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlBotones.Controls.Add(this.btnHelp);
            this.pnlBotones.Controls.Add(this.lblSeparator);
            this.pnlBotones.Controls.Add(this.btnTerminateCancel);
            this.pnlBotones.Controls.Add(this.btnNext);
            this.pnlBotones.Controls.Add(this.btnPrevious);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 258);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(435, 46);
            this.pnlBotones.TabIndex = 0;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Location = new System.Drawing.Point(20, 12);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Text = "A&yuda";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblSeparator
            // 
            this.lblSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSeparator.Location = new System.Drawing.Point(20, 1);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(391, 1);
            this.lblSeparator.TabIndex = 3;
            // 
            // btnTerminateCancel
            // 
            this.btnTerminateCancel.Location = new System.Drawing.Point(336, 12);
            this.btnTerminateCancel.Name = "btnTerminateCancel";
            this.btnTerminateCancel.Size = new System.Drawing.Size(75, 23);
            this.btnTerminateCancel.TabIndex = 2;
            this.btnTerminateCancel.Text = "&Cancelar";
            this.btnTerminateCancel.UseVisualStyleBackColor = true;
            this.btnTerminateCancel.Click += new System.EventHandler(this.btnTerminateCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(255, 12);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "&Siguiente >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(174, 12);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 23);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "< &Anterior";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // WizardManagerForm
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(435, 304);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WizardManagerForm";
            this.Text = "LiveUpdate – Actualizaciones automáticas del software Contoso";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardManagerForm_FormClosing);
            this.Load += new System.EventHandler(this.WizardManagerForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.WizardConfigurationMainForm_HelpRequested);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
