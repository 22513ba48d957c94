namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    partial class FrmApplicationConfiguration
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmApplicationConfiguration));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.txtVersionAvailable = new System.Windows.Forms.TextBox();
            this.lblVersionsAvailable = new System.Windows.Forms.Label();
            this.txtVersionInstalled = new System.Windows.Forms.TextBox();
            this.lblVersionInstalada = new System.Windows.Forms.Label();
            this.txtKeyFile = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtProductId = new System.Windows.Forms.TextBox();
            this.lblApplicationName = new System.Windows.Forms.Label();
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.lblText = new System.Windows.Forms.Label();
            this.lblUpdateModeForInstallUpdates = new System.Windows.Forms.Label();
            this.lblUpdateModeForCheckUpdates = new System.Windows.Forms.Label();
            this.lblUpdateModeForDownloadUpdates = new System.Windows.Forms.Label();
            this.cboUpdateModeForInstallUpdates = new System.Windows.Forms.ComboBox();
            this.cboUpdateModeForDownloadUpdates = new System.Windows.Forms.ComboBox();
            this.cboUpdateModeForCheckUpdates = new System.Windows.Forms.ComboBox();
            this.cboAtTimeOfDayForDownloadUpdates = new System.Windows.Forms.ComboBox();
            this.cboAtTimeOfDayForInstallUpdates = new System.Windows.Forms.ComboBox();
            this.cboAtTimeOfDayForCheckUpdates = new System.Windows.Forms.ComboBox();
            this.chkUserWarning = new System.Windows.Forms.CheckBox();
            this.btnInstall = new System.Windows.Forms.Button();
            this.btnCheckForUpdates = new System.Windows.Forms.Button();
            this.lblConfiguration = new System.Windows.Forms.Label();
            this.lblApplications = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(507, 531);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Location = new System.Drawing.Point(426, 531);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 1;
            this.btnAccept.Text = "&Aceptar";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // txtVersionAvailable
            // 
            this.txtVersionAvailable.Location = new System.Drawing.Point(149, 190);
            this.txtVersionAvailable.Multiline = true;
            this.txtVersionAvailable.Name = "txtVersionAvailable";
            this.txtVersionAvailable.ReadOnly = true;
            this.txtVersionAvailable.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtVersionAvailable.Size = new System.Drawing.Size(388, 79);
            this.txtVersionAvailable.TabIndex = 4;
            // 
            // lblVersionsAvailable
            // 
            this.lblVersionsAvailable.AutoSize = true;
            this.lblVersionsAvailable.Location = new System.Drawing.Point(26, 190);
            this.lblVersionsAvailable.Name = "lblVersionsAvailable";
            this.lblVersionsAvailable.Size = new System.Drawing.Size(111, 13);
            this.lblVersionsAvailable.TabIndex = 28;
            this.lblVersionsAvailable.Text = "Versiones disponibles:";
            // 
            // txtVersionInstalled
            // 
            this.txtVersionInstalled.Location = new System.Drawing.Point(149, 132);
            this.txtVersionInstalled.Name = "txtVersionInstalled";
            this.txtVersionInstalled.ReadOnly = true;
            this.txtVersionInstalled.Size = new System.Drawing.Size(388, 20);
            this.txtVersionInstalled.TabIndex = 2;
            // 
            // lblVersionInstalada
            // 
            this.lblVersionInstalada.AutoSize = true;
            this.lblVersionInstalada.Location = new System.Drawing.Point(26, 135);
            this.lblVersionInstalada.Name = "lblVersionInstalada";
            this.lblVersionInstalada.Size = new System.Drawing.Size(90, 13);
            this.lblVersionInstalada.TabIndex = 26;
            this.lblVersionInstalada.Text = "Versión instalada:";
            // 
            // txtKeyFile
            // 
            this.txtKeyFile.Location = new System.Drawing.Point(149, 106);
            this.txtKeyFile.Name = "txtKeyFile";
            this.txtKeyFile.ReadOnly = true;
            this.txtKeyFile.Size = new System.Drawing.Size(388, 20);
            this.txtKeyFile.TabIndex = 1;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(26, 109);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(58, 13);
            this.lblPath.TabIndex = 24;
            this.lblPath.Text = "Ubicación:";
            // 
            // txtProductId
            // 
            this.txtProductId.Location = new System.Drawing.Point(149, 80);
            this.txtProductId.Name = "txtProductId";
            this.txtProductId.ReadOnly = true;
            this.txtProductId.Size = new System.Drawing.Size(388, 20);
            this.txtProductId.TabIndex = 0;
            // 
            // lblApplicationName
            // 
            this.lblApplicationName.AutoSize = true;
            this.lblApplicationName.Location = new System.Drawing.Point(26, 83);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.Size = new System.Drawing.Size(59, 13);
            this.lblApplicationName.TabIndex = 22;
            this.lblApplicationName.Text = "Aplicación:";
            // 
            // pnlBackground
            // 
            this.pnlBackground.BackColor = System.Drawing.Color.White;
            this.pnlBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBackground.Controls.Add(this.lblText);
            this.pnlBackground.Controls.Add(this.lblUpdateModeForInstallUpdates);
            this.pnlBackground.Controls.Add(this.lblUpdateModeForCheckUpdates);
            this.pnlBackground.Controls.Add(this.lblUpdateModeForDownloadUpdates);
            this.pnlBackground.Controls.Add(this.cboUpdateModeForInstallUpdates);
            this.pnlBackground.Controls.Add(this.cboUpdateModeForDownloadUpdates);
            this.pnlBackground.Controls.Add(this.cboUpdateModeForCheckUpdates);
            this.pnlBackground.Controls.Add(this.cboAtTimeOfDayForDownloadUpdates);
            this.pnlBackground.Controls.Add(this.cboAtTimeOfDayForInstallUpdates);
            this.pnlBackground.Controls.Add(this.cboAtTimeOfDayForCheckUpdates);
            this.pnlBackground.Controls.Add(this.chkUserWarning);
            this.pnlBackground.Controls.Add(this.btnInstall);
            this.pnlBackground.Controls.Add(this.btnCheckForUpdates);
            this.pnlBackground.Controls.Add(this.lblConfiguration);
            this.pnlBackground.Controls.Add(this.txtVersionAvailable);
            this.pnlBackground.Controls.Add(this.lblApplications);
            this.pnlBackground.Controls.Add(this.lblVersionsAvailable);
            this.pnlBackground.Controls.Add(this.pbIcon);
            this.pnlBackground.Controls.Add(this.txtVersionInstalled);
            this.pnlBackground.Controls.Add(this.lblTitle);
            this.pnlBackground.Controls.Add(this.lblVersionInstalada);
            this.pnlBackground.Controls.Add(this.txtProductId);
            this.pnlBackground.Controls.Add(this.txtKeyFile);
            this.pnlBackground.Controls.Add(this.lblApplicationName);
            this.pnlBackground.Controls.Add(this.lblPath);
            this.pnlBackground.Location = new System.Drawing.Point(12, 12);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(570, 513);
            this.pnlBackground.TabIndex = 0;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblText.Location = new System.Drawing.Point(26, 426);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(496, 26);
            this.lblText.TabIndex = 67;
            this.lblText.Text = "En el caso de seleccionar la opción de actualización \"Manual\" debes comprobar, descargar y/o instalar\r\ndesde la opción de LiveUpdate.";
            // 
            // lblUpdateModeForInstallUpdates
            // 
            this.lblUpdateModeForInstallUpdates.AutoSize = true;
            this.lblUpdateModeForInstallUpdates.Location = new System.Drawing.Point(26, 387);
            this.lblUpdateModeForInstallUpdates.Name = "lblUpdateModeForInstallUpdates";
            this.lblUpdateModeForInstallUpdates.Size = new System.Drawing.Size(152, 13);
            this.lblUpdateModeForInstallUpdates.TabIndex = 66;
            this.lblUpdateModeForInstallUpdates.Text = "Instalación de actualizaciones:";
            // 
            // lblUpdateModeForCheckUpdates
            // 
            this.lblUpdateModeForCheckUpdates.AutoSize = true;
            this.lblUpdateModeForCheckUpdates.Location = new System.Drawing.Point(26, 333);
            this.lblUpdateModeForCheckUpdates.Name = "lblUpdateModeForCheckUpdates";
            this.lblUpdateModeForCheckUpdates.Size = new System.Drawing.Size(224, 13);
            this.lblUpdateModeForCheckUpdates.TabIndex = 64;
            this.lblUpdateModeForCheckUpdates.Text = "Comprobación de actualizaciones disponibles:";
            // 
            // lblUpdateModeForDownloadUpdates
            // 
            this.lblUpdateModeForDownloadUpdates.AutoSize = true;
            this.lblUpdateModeForDownloadUpdates.Location = new System.Drawing.Point(26, 360);
            this.lblUpdateModeForDownloadUpdates.Name = "lblUpdateModeForDownloadUpdates";
            this.lblUpdateModeForDownloadUpdates.Size = new System.Drawing.Size(202, 13);
            this.lblUpdateModeForDownloadUpdates.TabIndex = 65;
            this.lblUpdateModeForDownloadUpdates.Text = "Descarga de actualizaciones disponibles:";
            // 
            // cboUpdateModeForInstallUpdates
            // 
            this.cboUpdateModeForInstallUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpdateModeForInstallUpdates.FormattingEnabled = true;
            this.cboUpdateModeForInstallUpdates.Items.AddRange(new object[] {
            "Manual",
            "Automático"});
            this.cboUpdateModeForInstallUpdates.Location = new System.Drawing.Point(257, 384);
            this.cboUpdateModeForInstallUpdates.Name = "cboUpdateModeForInstallUpdates";
            this.cboUpdateModeForInstallUpdates.Size = new System.Drawing.Size(121, 21);
            this.cboUpdateModeForInstallUpdates.TabIndex = 10;
            this.cboUpdateModeForInstallUpdates.SelectedIndexChanged += new System.EventHandler(this.cboUpdateModeForInstallUpdates_SelectedIndexChanged);
            // 
            // cboUpdateModeForDownloadUpdates
            // 
            this.cboUpdateModeForDownloadUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpdateModeForDownloadUpdates.FormattingEnabled = true;
            this.cboUpdateModeForDownloadUpdates.Items.AddRange(new object[] {
            "Manual",
            "Automático"});
            this.cboUpdateModeForDownloadUpdates.Location = new System.Drawing.Point(257, 357);
            this.cboUpdateModeForDownloadUpdates.Name = "cboUpdateModeForDownloadUpdates";
            this.cboUpdateModeForDownloadUpdates.Size = new System.Drawing.Size(121, 21);
            this.cboUpdateModeForDownloadUpdates.TabIndex = 8;
            this.cboUpdateModeForDownloadUpdates.SelectedIndexChanged += new System.EventHandler(this.cboUpdateModeForDownloadUpdates_SelectedIndexChanged);
            // 
            // cboUpdateModeForCheckUpdates
            // 
            this.cboUpdateModeForCheckUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpdateModeForCheckUpdates.FormattingEnabled = true;
            this.cboUpdateModeForCheckUpdates.Items.AddRange(new object[] {
            "Manual",
            "Automático"});
            this.cboUpdateModeForCheckUpdates.Location = new System.Drawing.Point(257, 330);
            this.cboUpdateModeForCheckUpdates.Name = "cboUpdateModeForCheckUpdates";
            this.cboUpdateModeForCheckUpdates.Size = new System.Drawing.Size(121, 21);
            this.cboUpdateModeForCheckUpdates.TabIndex = 6;
            this.cboUpdateModeForCheckUpdates.SelectedIndexChanged += new System.EventHandler(this.cboUpdateModeForCheckUpdates_SelectedIndexChanged);
            // 
            // cboAtTimeOfDayForDownloadUpdates
            // 
            this.cboAtTimeOfDayForDownloadUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAtTimeOfDayForDownloadUpdates.FormattingEnabled = true;
            this.cboAtTimeOfDayForDownloadUpdates.Items.AddRange(new object[] {
            "A las 0:00 horas",
            "A las 1:00 horas",
            "A las 2:00 horas",
            "A las 3:00 horas",
            "A las 4:00 horas",
            "A las 5:00 horas",
            "A las 6:00 horas",
            "A las 7:00 horas",
            "A las 8:00 horas",
            "A las 9:00 horas",
            "A las 10:00 horas",
            "A las 11:00 horas",
            "A las 12:00 horas",
            "A las 13:00 horas",
            "A las 14:00 horas",
            "A las 15:00 horas",
            "A las 16:00 horas",
            "A las 17:00 horas",
            "A las 18:00 horas",
            "A las 19:00 horas",
            "A las 20:00 horas",
            "A las 21:00 horas",
            "A las 22:00 horas",
            "A las 23:00 horas"});
            this.cboAtTimeOfDayForDownloadUpdates.Location = new System.Drawing.Point(385, 357);
            this.cboAtTimeOfDayForDownloadUpdates.Name = "cboAtTimeOfDayForDownloadUpdates";
            this.cboAtTimeOfDayForDownloadUpdates.Size = new System.Drawing.Size(121, 21);
            this.cboAtTimeOfDayForDownloadUpdates.TabIndex = 9;
            // 
            // cboAtTimeOfDayForInstallUpdates
            // 
            this.cboAtTimeOfDayForInstallUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAtTimeOfDayForInstallUpdates.FormattingEnabled = true;
            this.cboAtTimeOfDayForInstallUpdates.Items.AddRange(new object[] {
            "A las 0:00 horas",
            "A las 1:00 horas",
            "A las 2:00 horas",
            "A las 3:00 horas",
            "A las 4:00 horas",
            "A las 5:00 horas",
            "A las 6:00 horas",
            "A las 7:00 horas",
            "A las 8:00 horas",
            "A las 9:00 horas",
            "A las 10:00 horas",
            "A las 11:00 horas",
            "A las 12:00 horas",
            "A las 13:00 horas",
            "A las 14:00 horas",
            "A las 15:00 horas",
            "A las 16:00 horas",
            "A las 17:00 horas",
            "A las 18:00 horas",
            "A las 19:00 horas",
            "A las 20:00 horas",
            "A las 21:00 horas",
            "A las 22:00 horas",
            "A las 23:00 horas"});
            this.cboAtTimeOfDayForInstallUpdates.Location = new System.Drawing.Point(385, 384);
            this.cboAtTimeOfDayForInstallUpdates.Name = "cboAtTimeOfDayForInstallUpdates";
            this.cboAtTimeOfDayForInstallUpdates.Size = new System.Drawing.Size(121, 21);
            this.cboAtTimeOfDayForInstallUpdates.TabIndex = 11;
            // 
            // cboAtTimeOfDayForCheckUpdates
            // 
            this.cboAtTimeOfDayForCheckUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAtTimeOfDayForCheckUpdates.FormattingEnabled = true;
            this.cboAtTimeOfDayForCheckUpdates.Items.AddRange(new object[] {
            "A las 0:00 horas",
            "A las 1:00 horas",
            "A las 2:00 horas",
            "A las 3:00 horas",
            "A las 4:00 horas",
            "A las 5:00 horas",
            "A las 6:00 horas",
            "A las 7:00 horas",
            "A las 8:00 horas",
            "A las 9:00 horas",
            "A las 10:00 horas",
            "A las 11:00 horas",
            "A las 12:00 horas",
            "A las 13:00 horas",
            "A las 14:00 horas",
            "A las 15:00 horas",
            "A las 16:00 horas",
            "A las 17:00 horas",
            "A las 18:00 horas",
            "A las 19:00 horas",
            "A las 20:00 horas",
            "A las 21:00 horas",
            "A las 22:00 horas",
            "A las 23:00 horas"});
            this.cboAtTimeOfDayForCheckUpdates.Location = new System.Drawing.Point(385, 330);
            this.cboAtTimeOfDayForCheckUpdates.Name = "cboAtTimeOfDayForCheckUpdates";
            this.cboAtTimeOfDayForCheckUpdates.Size = new System.Drawing.Size(122, 21);
            this.cboAtTimeOfDayForCheckUpdates.TabIndex = 7;
            // 
            // chkUserWarning
            // 
            this.chkUserWarning.Location = new System.Drawing.Point(13, 470);
            this.chkUserWarning.Name = "chkUserWarning";
            this.chkUserWarning.Size = new System.Drawing.Size(524, 37);
            this.chkUserWarning.TabIndex = 12;
            this.chkUserWarning.Text = "Avísarme cuando haya disponible una actualización o cuando una de mis aplicaciones se haya actualizado";
            this.chkUserWarning.UseVisualStyleBackColor = true;
            // 
            // btnInstall
            // 
            this.btnInstall.Enabled = false;
            this.btnInstall.Location = new System.Drawing.Point(448, 275);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(89, 23);
            this.btnInstall.TabIndex = 5;
            this.btnInstall.Text = "Instalar";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // btnCheckForUpdates
            // 
            this.btnCheckForUpdates.Location = new System.Drawing.Point(26, 158);
            this.btnCheckForUpdates.Name = "btnCheckForUpdates";
            this.btnCheckForUpdates.Size = new System.Drawing.Size(192, 23);
            this.btnCheckForUpdates.TabIndex = 3;
            this.btnCheckForUpdates.Text = "Comprobar versiones disponibles";
            this.btnCheckForUpdates.UseVisualStyleBackColor = true;
            this.btnCheckForUpdates.Click += new System.EventHandler(this.btnCheckForUpdates_Click);
            // 
            // lblConfiguration
            // 
            this.lblConfiguration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.lblConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfiguration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblConfiguration.Location = new System.Drawing.Point(10, 301);
            this.lblConfiguration.Name = "lblConfiguration";
            this.lblConfiguration.Size = new System.Drawing.Size(547, 23);
            this.lblConfiguration.TabIndex = 14;
            this.lblConfiguration.Text = "Configuración";
            this.lblConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblApplications
            // 
            this.lblApplications.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.lblApplications.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplications.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblApplications.Location = new System.Drawing.Point(10, 50);
            this.lblApplications.Name = "lblApplications";
            this.lblApplications.Size = new System.Drawing.Size(547, 23);
            this.lblApplications.TabIndex = 13;
            this.lblApplications.Text = "Información";
            this.lblApplications.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbIcon
            // 
            this.pbIcon.Image = global::CallaBex.AutoUpdateClient.Configuration.Properties.Resources.Icono6;
            this.pbIcon.Location = new System.Drawing.Point(26, 10);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(32, 32);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIcon.TabIndex = 12;
            this.pbIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(64, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(310, 15);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "Configura de manera individual una de las aplicaciones";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(12, 531);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = "A&yuda";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmApplicationConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(590, 561);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmApplicationConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuración de aplicación";
            this.Load += new System.EventHandler(this.FrmApplicationConfiguration_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmApplicationConfiguration_HelpRequested);
            this.pnlBackground.ResumeLayout(false);
            this.pnlBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.TextBox txtVersionAvailable;
        private System.Windows.Forms.Label lblVersionsAvailable;
        private System.Windows.Forms.TextBox txtVersionInstalled;
        private System.Windows.Forms.Label lblVersionInstalada;
        private System.Windows.Forms.TextBox txtKeyFile;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtProductId;
        private System.Windows.Forms.Label lblApplicationName;
        private System.Windows.Forms.Panel pnlBackground;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblApplications;
        private System.Windows.Forms.Label lblConfiguration;
        private System.Windows.Forms.Button btnCheckForUpdates;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.CheckBox chkUserWarning;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblUpdateModeForInstallUpdates;
        private System.Windows.Forms.Label lblUpdateModeForCheckUpdates;
        private System.Windows.Forms.Label lblUpdateModeForDownloadUpdates;
        private System.Windows.Forms.ComboBox cboUpdateModeForInstallUpdates;
        private System.Windows.Forms.ComboBox cboUpdateModeForDownloadUpdates;
        private System.Windows.Forms.ComboBox cboUpdateModeForCheckUpdates;
        private System.Windows.Forms.ComboBox cboAtTimeOfDayForDownloadUpdates;
        private System.Windows.Forms.ComboBox cboAtTimeOfDayForInstallUpdates;
        private System.Windows.Forms.ComboBox cboAtTimeOfDayForCheckUpdates;
        private System.Windows.Forms.Button btnHelp;
    }
}
