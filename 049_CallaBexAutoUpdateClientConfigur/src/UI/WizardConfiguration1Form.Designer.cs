namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    partial class WizardConfiguration1Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardConfiguration1Form));
            cboAtTimeOfDayForInstallUpdates = new System.Windows.Forms.ComboBox();
            chkUserWarnings = new System.Windows.Forms.CheckBox();
            lblUpdateModeForDownloadUpdates = new System.Windows.Forms.Label();
            lblUpdateModeForCheckUpdates = new System.Windows.Forms.Label();
            lblTitle = new System.Windows.Forms.Label();
            lblText1 = new System.Windows.Forms.Label();
            cboAtTimeOfDayForCheckUpdates = new System.Windows.Forms.ComboBox();
            cboAtTimeOfDayForDownloadUpdates = new System.Windows.Forms.ComboBox();
            cboUpdateModeForCheckUpdates = new System.Windows.Forms.ComboBox();
            cboUpdateModeForDownloadUpdates = new System.Windows.Forms.ComboBox();
            cboUpdateModeForInstallUpdates = new System.Windows.Forms.ComboBox();
            lblUpdateModeForInstallUpdates = new System.Windows.Forms.Label();
            lnkHelp = new System.Windows.Forms.LinkLabel();
            lblSubTitle1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // cboAtTimeOfDayForInstallUpdates
            // 
            cboAtTimeOfDayForInstallUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboAtTimeOfDayForInstallUpdates.FormattingEnabled = true;
            cboAtTimeOfDayForInstallUpdates.Items.AddRange(new object[] { "A las 0:00 horas", "A las 1:00 horas", "A las 2:00 horas", "A las 3:00 horas", "A las 4:00 horas", "A las 5:00 horas", "A las 6:00 horas", "A las 7:00 horas", "A las 8:00 horas", "A las 9:00 horas", "A las 10:00 horas", "A las 11:00 horas", "A las 12:00 horas", "A las 13:00 horas", "A las 14:00 horas", "A las 15:00 horas", "A las 16:00 horas", "A las 17:00 horas", "A las 18:00 horas", "A las 19:00 horas", "A las 20:00 horas", "A las 21:00 horas", "A las 22:00 horas", "A las 23:00 horas" });
            cboAtTimeOfDayForInstallUpdates.Location = new System.Drawing.Point(381, 166);
            cboAtTimeOfDayForInstallUpdates.Name = "cboAtTimeOfDayForInstallUpdates";
            cboAtTimeOfDayForInstallUpdates.Size = new System.Drawing.Size(121, 21);
            cboAtTimeOfDayForInstallUpdates.TabIndex = 5;
            cboAtTimeOfDayForInstallUpdates.SelectedIndexChanged += new System.EventHandler(cboAtTimeOfDayForInstallUpdates_SelectedIndexChanged);
            // 
            // chkUserWarnings
            // 
            chkUserWarnings.AutoSize = true;
            chkUserWarnings.Checked = true;
            chkUserWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
            chkUserWarnings.Location = new System.Drawing.Point(26, 196);
            chkUserWarnings.Name = "chkUserWarnings";
            chkUserWarnings.Size = new System.Drawing.Size(531, 17);
            chkUserWarnings.TabIndex = 6;
            chkUserWarnings.Text = "Avisarme cuando haya disponible una actualización o cuando una de mis aplicaciones se haya actualizado";
            chkUserWarnings.UseVisualStyleBackColor = true;
            chkUserWarnings.CheckedChanged += new System.EventHandler(chkUserWarnings_CheckedChanged);
            // 
            // lblUpdateModeForDownloadUpdates
            // 
            lblUpdateModeForDownloadUpdates.AutoSize = true;
            lblUpdateModeForDownloadUpdates.Location = new System.Drawing.Point(23, 142);
            lblUpdateModeForDownloadUpdates.Name = "lblUpdateModeForDownloadUpdates";
            lblUpdateModeForDownloadUpdates.Size = new System.Drawing.Size(202, 13);
            lblUpdateModeForDownloadUpdates.TabIndex = 28;
            lblUpdateModeForDownloadUpdates.Text = "Descarga de actualizaciones disponibles:";
            // 
            // lblUpdateModeForCheckUpdates
            // 
            lblUpdateModeForCheckUpdates.AutoSize = true;
            lblUpdateModeForCheckUpdates.Location = new System.Drawing.Point(23, 115);
            lblUpdateModeForCheckUpdates.Name = "lblUpdateModeForCheckUpdates";
            lblUpdateModeForCheckUpdates.Size = new System.Drawing.Size(224, 13);
            lblUpdateModeForCheckUpdates.TabIndex = 27;
            lblUpdateModeForCheckUpdates.Text = "Comprobación de actualizaciones disponibles:";
            // 
            // lblTitle
            // 
            lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblTitle.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            lblTitle.Location = new System.Drawing.Point(12, 11);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(553, 23);
            lblTitle.TabIndex = 22;
            lblTitle.Text = "Asistente de configuración (paso 2 de 4)";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblText1
            // 
            lblText1.Location = new System.Drawing.Point(23, 76);
            lblText1.Name = "lblText1";
            lblText1.Size = new System.Drawing.Size(534, 33);
            lblText1.TabIndex = 23;
            lblText1.Text = "La configuración general se aplica a todas las aplicaciones.";
            // 
            // cboAtTimeOfDayForCheckUpdates
            // 
            cboAtTimeOfDayForCheckUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboAtTimeOfDayForCheckUpdates.FormattingEnabled = true;
            cboAtTimeOfDayForCheckUpdates.Items.AddRange(new object[] { "A las 0:00 horas", "A las 1:00 horas", "A las 2:00 horas", "A las 3:00 horas", "A las 4:00 horas", "A las 5:00 horas", "A las 6:00 horas", "A las 7:00 horas", "A las 8:00 horas", "A las 9:00 horas", "A las 10:00 horas", "A las 11:00 horas", "A las 12:00 horas", "A las 13:00 horas", "A las 14:00 horas", "A las 15:00 horas", "A las 16:00 horas", "A las 17:00 horas", "A las 18:00 horas", "A las 19:00 horas", "A las 20:00 horas", "A las 21:00 horas", "A las 22:00 horas", "A las 23:00 horas" });
            cboAtTimeOfDayForCheckUpdates.Location = new System.Drawing.Point(380, 112);
            cboAtTimeOfDayForCheckUpdates.Name = "cboAtTimeOfDayForCheckUpdates";
            cboAtTimeOfDayForCheckUpdates.Size = new System.Drawing.Size(122, 21);
            cboAtTimeOfDayForCheckUpdates.TabIndex = 1;
            cboAtTimeOfDayForCheckUpdates.SelectedIndexChanged += new System.EventHandler(cboAtTimeOfDayForCheckUpdates_SelectedIndexChanged);
            // 
            // cboAtTimeOfDayForDownloadUpdates
            // 
            cboAtTimeOfDayForDownloadUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboAtTimeOfDayForDownloadUpdates.FormattingEnabled = true;
            cboAtTimeOfDayForDownloadUpdates.Items.AddRange(new object[] { "A las 0:00 horas", "A las 1:00 horas", "A las 2:00 horas", "A las 3:00 horas", "A las 4:00 horas", "A las 5:00 horas", "A las 6:00 horas", "A las 7:00 horas", "A las 8:00 horas", "A las 9:00 horas", "A las 10:00 horas", "A las 11:00 horas", "A las 12:00 horas", "A las 13:00 horas", "A las 14:00 horas", "A las 15:00 horas", "A las 16:00 horas", "A las 17:00 horas", "A las 18:00 horas", "A las 19:00 horas", "A las 20:00 horas", "A las 21:00 horas", "A las 22:00 horas", "A las 23:00 horas" });
            cboAtTimeOfDayForDownloadUpdates.Location = new System.Drawing.Point(381, 139);
            cboAtTimeOfDayForDownloadUpdates.Name = "cboAtTimeOfDayForDownloadUpdates";
            cboAtTimeOfDayForDownloadUpdates.Size = new System.Drawing.Size(121, 21);
            cboAtTimeOfDayForDownloadUpdates.TabIndex = 3;
            cboAtTimeOfDayForDownloadUpdates.SelectedIndexChanged += new System.EventHandler(cboAtTimeOfDayForDownloadUpdates_SelectedIndexChanged);
            // 
            // cboUpdateModeForCheckUpdates
            // 
            cboUpdateModeForCheckUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboUpdateModeForCheckUpdates.FormattingEnabled = true;
            cboUpdateModeForCheckUpdates.Items.AddRange(new object[] { "Manual", "Automático" });
            cboUpdateModeForCheckUpdates.Location = new System.Drawing.Point(253, 112);
            cboUpdateModeForCheckUpdates.Name = "cboUpdateModeForCheckUpdates";
            cboUpdateModeForCheckUpdates.Size = new System.Drawing.Size(121, 21);
            cboUpdateModeForCheckUpdates.TabIndex = 0;
            cboUpdateModeForCheckUpdates.SelectedIndexChanged += new System.EventHandler(cboUpdateModeForCheckUpdates_SelectedIndexChanged);
            // 
            // cboUpdateModeForDownloadUpdates
            // 
            cboUpdateModeForDownloadUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboUpdateModeForDownloadUpdates.FormattingEnabled = true;
            cboUpdateModeForDownloadUpdates.Items.AddRange(new object[] { "Manual", "Automático" });
            cboUpdateModeForDownloadUpdates.Location = new System.Drawing.Point(254, 139);
            cboUpdateModeForDownloadUpdates.Name = "cboUpdateModeForDownloadUpdates";
            cboUpdateModeForDownloadUpdates.Size = new System.Drawing.Size(121, 21);
            cboUpdateModeForDownloadUpdates.TabIndex = 2;
            cboUpdateModeForDownloadUpdates.SelectedIndexChanged += new System.EventHandler(cboUpdateModeForDownloadUpdates_SelectedIndexChanged);
            // 
            // cboUpdateModeForInstallUpdates
            // 
            cboUpdateModeForInstallUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboUpdateModeForInstallUpdates.FormattingEnabled = true;
            cboUpdateModeForInstallUpdates.Items.AddRange(new object[] { "Manual", "Automático" });
            cboUpdateModeForInstallUpdates.Location = new System.Drawing.Point(253, 166);
            cboUpdateModeForInstallUpdates.Name = "cboUpdateModeForInstallUpdates";
            cboUpdateModeForInstallUpdates.Size = new System.Drawing.Size(121, 21);
            cboUpdateModeForInstallUpdates.TabIndex = 4;
            cboUpdateModeForInstallUpdates.SelectedIndexChanged += new System.EventHandler(cboUpdateModeForInstallUpdates_SelectedIndexChanged);
            // 
            // lblUpdateModeForInstallUpdates
            // 
            lblUpdateModeForInstallUpdates.AutoSize = true;
            lblUpdateModeForInstallUpdates.Location = new System.Drawing.Point(23, 169);
            lblUpdateModeForInstallUpdates.Name = "lblUpdateModeForInstallUpdates";
            lblUpdateModeForInstallUpdates.Size = new System.Drawing.Size(152, 13);
            lblUpdateModeForInstallUpdates.TabIndex = 33;
            lblUpdateModeForInstallUpdates.Text = "Instalación de actualizaciones:";
            // 
            // lnkHelp
            // 
            lnkHelp.AutoSize = true;
            lnkHelp.LinkArea = new System.Windows.Forms.LinkArea(32, 5);
            lnkHelp.Location = new System.Drawing.Point(26, 309);
            lnkHelp.Name = "lnkHelp";
            lnkHelp.Size = new System.Drawing.Size(210, 17);
            lnkHelp.TabIndex = 8;
            lnkHelp.TabStop = true;
            lnkHelp.Text = "¿Tienes dudas? Consulta nuestra ayuda.";
            lnkHelp.UseCompatibleTextRendering = true;
            lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkHelp_LinkClicked);
            // 
            // lblSubTitle1
            // 
            lblSubTitle1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblSubTitle1.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            lblSubTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblSubTitle1.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            lblSubTitle1.Location = new System.Drawing.Point(12, 44);
            lblSubTitle1.Name = "lblSubTitle1";
            lblSubTitle1.Size = new System.Drawing.Size(553, 23);
            lblSubTitle1.TabIndex = 36;
            lblSubTitle1.Text = "Configuración general";
            lblSubTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WizardConfiguration1Form
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = new System.Drawing.Size(577, 331);
            Controls.Add(lblSubTitle1);
            Controls.Add(lnkHelp);
            Controls.Add(lblUpdateModeForInstallUpdates);
            Controls.Add(cboUpdateModeForInstallUpdates);
            Controls.Add(cboUpdateModeForDownloadUpdates);
            Controls.Add(cboUpdateModeForCheckUpdates);
            Controls.Add(cboAtTimeOfDayForDownloadUpdates);
            Controls.Add(cboAtTimeOfDayForInstallUpdates);
            Controls.Add(cboAtTimeOfDayForCheckUpdates);
            Controls.Add(chkUserWarnings);
            Controls.Add(lblText1);
            Controls.Add(lblTitle);
            Controls.Add(lblUpdateModeForCheckUpdates);
            Controls.Add(lblUpdateModeForDownloadUpdates);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WizardConfiguration1Form";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "WizardConfiguration1";
            Load += new System.EventHandler(WizardConfiguration1Form_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox cboAtTimeOfDayForInstallUpdates;
        private System.Windows.Forms.CheckBox chkUserWarnings;
        private System.Windows.Forms.Label lblUpdateModeForDownloadUpdates;
        private System.Windows.Forms.Label lblUpdateModeForCheckUpdates;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText1;
        private System.Windows.Forms.ComboBox cboAtTimeOfDayForCheckUpdates;
        private System.Windows.Forms.ComboBox cboAtTimeOfDayForDownloadUpdates;
        private System.Windows.Forms.ComboBox cboUpdateModeForCheckUpdates;
        private System.Windows.Forms.ComboBox cboUpdateModeForDownloadUpdates;
        private System.Windows.Forms.ComboBox cboUpdateModeForInstallUpdates;
        private System.Windows.Forms.Label lblUpdateModeForInstallUpdates;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.Label lblSubTitle1;
    }
}
