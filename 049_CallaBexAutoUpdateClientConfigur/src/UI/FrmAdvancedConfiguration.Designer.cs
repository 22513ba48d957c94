namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    partial class FrmAdvancedConfiguration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAdvancedConfiguration));
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.lblText1 = new System.Windows.Forms.Label();
            this.btnCheckForUpdates = new System.Windows.Forms.Button();
            this.btnInstallAll = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.lblApplications = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lvEntities = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chLocation = new System.Windows.Forms.ColumnHeader();
            this.chVersion = new System.Windows.Forms.ColumnHeader();
            this.chUpdatesAvailable = new System.Windows.Forms.ColumnHeader();
            this.chCheckMode = new System.Windows.Forms.ColumnHeader();
            this.chDownloadMode = new System.Windows.Forms.ColumnHeader();
            this.chInstallationMode = new System.Windows.Forms.ColumnHeader();
            this.chUserWarnings = new System.Windows.Forms.ColumnHeader();
            this.chCustomized = new System.Windows.Forms.ColumnHeader();
            this.chLastCheck = new System.Windows.Forms.ColumnHeader();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(982, 408);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // pnlBackground
            // 
            this.pnlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBackground.BackColor = System.Drawing.Color.White;
            this.pnlBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBackground.Controls.Add(this.lblText1);
            this.pnlBackground.Controls.Add(this.btnCheckForUpdates);
            this.pnlBackground.Controls.Add(this.btnInstallAll);
            this.pnlBackground.Controls.Add(this.btnModify);
            this.pnlBackground.Controls.Add(this.lblApplications);
            this.pnlBackground.Controls.Add(this.pbIcon);
            this.pnlBackground.Controls.Add(this.lblTitle);
            this.pnlBackground.Controls.Add(this.lvEntities);
            this.pnlBackground.Location = new System.Drawing.Point(12, 12);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(1045, 390);
            this.pnlBackground.TabIndex = 8;
            // 
            // lblText1
            // 
            this.lblText1.Location = new System.Drawing.Point(10, 81);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new System.Drawing.Size(1021, 21);
            this.lblText1.TabIndex = 55;
            this.lblText1.Text = "Puedes cambiar la configuración de cada aplicación, comprobar actualizaciones e instalar las pendientes haciendo doble click sobre la que desees de la siguiente tabla:";
            // 
            // btnCheckForUpdates
            // 
            this.btnCheckForUpdates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCheckForUpdates.Location = new System.Drawing.Point(13, 349);
            this.btnCheckForUpdates.Name = "btnCheckForUpdates";
            this.btnCheckForUpdates.Size = new System.Drawing.Size(159, 23);
            this.btnCheckForUpdates.TabIndex = 1;
            this.btnCheckForUpdates.Text = "Buscar actualizaciones ahora";
            this.btnCheckForUpdates.UseVisualStyleBackColor = true;
            this.btnCheckForUpdates.Click += new System.EventHandler(this.btnCheckForUpdates_Click);
            // 
            // btnInstallAll
            // 
            this.btnInstallAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInstallAll.Enabled = false;
            this.btnInstallAll.Location = new System.Drawing.Point(178, 349);
            this.btnInstallAll.Name = "btnInstallAll";
            this.btnInstallAll.Size = new System.Drawing.Size(159, 23);
            this.btnInstallAll.TabIndex = 2;
            this.btnInstallAll.Text = "Instalar todo ahora";
            this.btnInstallAll.UseVisualStyleBackColor = true;
            this.btnInstallAll.Click += new System.EventHandler(this.btnInstallAll_Click);
            // 
            // btnModify
            // 
            this.btnModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModify.Location = new System.Drawing.Point(956, 349);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 3;
            this.btnModify.Text = "&Modificar...";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // lblApplications
            // 
            this.lblApplications.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblApplications.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.lblApplications.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplications.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblApplications.Location = new System.Drawing.Point(10, 50);
            this.lblApplications.Name = "lblApplications";
            this.lblApplications.Size = new System.Drawing.Size(1021, 21);
            this.lblApplications.TabIndex = 11;
            this.lblApplications.Text = "Aplicaciones.";
            this.lblApplications.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbIcon
            // 
            this.pbIcon.Image = global::CallaBex.AutoUpdateClient.Configuration.Properties.Resources.Icono3;
            this.pbIcon.Location = new System.Drawing.Point(10, 10);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(32, 32);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbIcon.TabIndex = 10;
            this.pbIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(48, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(139, 15);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Configuración avanzada";
            // 
            // lvEntities
            // 
            this.lvEntities.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvEntities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chLocation,
            this.chVersion,
            this.chUpdatesAvailable,
            this.chCheckMode,
            this.chDownloadMode,
            this.chInstallationMode,
            this.chUserWarnings,
            this.chCustomized,
            this.chLastCheck});
            this.lvEntities.FullRowSelect = true;
            this.lvEntities.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvEntities.HideSelection = false;
            this.lvEntities.Location = new System.Drawing.Point(13, 105);
            this.lvEntities.MultiSelect = false;
            this.lvEntities.Name = "lvEntities";
            this.lvEntities.Size = new System.Drawing.Size(1018, 238);
            this.lvEntities.TabIndex = 0;
            this.lvEntities.UseCompatibleStateImageBehavior = false;
            this.lvEntities.View = System.Windows.Forms.View.Details;
            this.lvEntities.SelectedIndexChanged += new System.EventHandler(this.lvEntidades_SelectedIndexChanged);
            this.lvEntities.DoubleClick += new System.EventHandler(this.lvEntities_DoubleClick);
            // 
            // chName
            // 
            this.chName.Text = "Nombre";
            this.chName.Width = 130;
            // 
            // chLocation
            // 
            this.chLocation.Text = "Ubicación";
            this.chLocation.Width = 159;
            // 
            // chVersion
            // 
            this.chVersion.Text = "Versión";
            this.chVersion.Width = 100;
            // 
            // chUpdatesAvailable
            // 
            this.chUpdatesAvailable.Text = "Estado";
            this.chUpdatesAvailable.Width = 83;
            // 
            // chCheckMode
            // 
            this.chCheckMode.Text = "Comprobación";
            this.chCheckMode.Width = 100;
            // 
            // chDownloadMode
            // 
            this.chDownloadMode.Text = "Descarga";
            this.chDownloadMode.Width = 73;
            // 
            // chInstallationMode
            // 
            this.chInstallationMode.Text = "Instalación";
            this.chInstallationMode.Width = 73;
            // 
            // chUserWarnings
            // 
            this.chUserWarnings.Text = "Notificaciones";
            this.chUserWarnings.Width = 82;
            // 
            // chCustomized
            // 
            this.chCustomized.Text = "Personalizada";
            this.chCustomized.Width = 84;
            // 
            // chLastCheck
            // 
            this.chLastCheck.Text = "Última comprobación";
            this.chLastCheck.Width = 122;
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Location = new System.Drawing.Point(901, 408);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "&Aceptar";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Location = new System.Drawing.Point(12, 408);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 9;
            this.btnHelp.Text = "A&yuda";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmAdvancedConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1069, 443);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "FrmAdvancedConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuración";
            this.Load += new System.EventHandler(this.ConfigurationAvancedForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmAdvancedConfiguration_HelpRequested);
            this.pnlBackground.ResumeLayout(false);
            this.pnlBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlBackground;
        private System.Windows.Forms.Label lblApplications;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ListView lvEntities;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chLocation;
        private System.Windows.Forms.ColumnHeader chVersion;
        private System.Windows.Forms.ColumnHeader chUpdatesAvailable;
        private System.Windows.Forms.ColumnHeader chCheckMode;
        private System.Windows.Forms.ColumnHeader chLastCheck;
        private System.Windows.Forms.ColumnHeader chUserWarnings;
        private System.Windows.Forms.ColumnHeader chInstallationMode;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.ColumnHeader chDownloadMode;
        private System.Windows.Forms.Button btnCheckForUpdates;
        private System.Windows.Forms.Button btnInstallAll;
        private System.Windows.Forms.ColumnHeader chCustomized;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblText1;
    }
}
