namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    partial class WizardConfiguration2Form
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardConfiguration2Form));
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
            this.chLastCheck = new System.Windows.Forms.ColumnHeader();
            this.btnModify = new System.Windows.Forms.Button();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.lblText2 = new System.Windows.Forms.Label();
            this.lblSubTitle1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(553, 23);
            this.lblTitle.TabIndex = 23;
            this.lblTitle.Text = "Asistente de configuración (paso 3 de 4)";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.chLastCheck});
            this.lvEntities.FullRowSelect = true;
            this.lvEntities.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvEntities.HideSelection = false;
            this.lvEntities.Location = new System.Drawing.Point(12, 109);
            this.lvEntities.MultiSelect = false;
            this.lvEntities.Name = "lvEntities";
            this.lvEntities.Size = new System.Drawing.Size(553, 190);
            this.lvEntities.TabIndex = 0;
            this.lvEntities.UseCompatibleStateImageBehavior = false;
            this.lvEntities.View = System.Windows.Forms.View.Details;
            this.lvEntities.SelectedIndexChanged += new System.EventHandler(this.lvEntities_SelectedIndexChanged);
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
            this.chLocation.Width = 180;
            // 
            // chVersion
            // 
            this.chVersion.Text = "Versión";
            this.chVersion.Width = 100;
            // 
            // chUpdatesAvailable
            // 
            this.chUpdatesAvailable.Text = "Estado";
            this.chUpdatesAvailable.Width = 115;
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
            // chLastCheck
            // 
            this.chLastCheck.Text = "Última comprobación";
            this.chLastCheck.Width = 122;
            // 
            // btnModify
            // 
            this.btnModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModify.Location = new System.Drawing.Point(490, 305);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 1;
            this.btnModify.Text = "&Modificar...";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.LinkArea = new System.Windows.Forms.LinkArea(32, 5);
            this.lnkHelp.Location = new System.Drawing.Point(12, 305);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(210, 17);
            this.lnkHelp.TabIndex = 2;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "¿Tienes dudas? Consulta nuestra ayuda.";
            this.lnkHelp.UseCompatibleTextRendering = true;
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // lblText2
            // 
            this.lblText2.Location = new System.Drawing.Point(12, 60);
            this.lblText2.Name = "lblText2";
            this.lblText2.Size = new System.Drawing.Size(553, 46);
            this.lblText2.TabIndex = 36;
            this.lblText2.Text = resources.GetString("lblText2.Text");
            // 
            // lblSubTitle1
            // 
            this.lblSubTitle1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSubTitle1.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.lblSubTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubTitle1.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lblSubTitle1.Location = new System.Drawing.Point(12, 37);
            this.lblSubTitle1.Name = "lblSubTitle1";
            this.lblSubTitle1.Size = new System.Drawing.Size(553, 23);
            this.lblSubTitle1.TabIndex = 37;
            this.lblSubTitle1.Text = "Configuración personalizada";
            this.lblSubTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WizardConfiguration2Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(577, 331);
            this.Controls.Add(this.lblSubTitle1);
            this.Controls.Add(this.lblText2);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.lvEntities);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardConfiguration2Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WizardConfiguration2";
            this.Load += new System.EventHandler(this.WizardConfiguration2Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ListView lvEntities;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chLocation;
        private System.Windows.Forms.ColumnHeader chVersion;
        private System.Windows.Forms.ColumnHeader chUpdatesAvailable;
        private System.Windows.Forms.ColumnHeader chCheckMode;
        private System.Windows.Forms.ColumnHeader chDownloadMode;
        private System.Windows.Forms.ColumnHeader chInstallationMode;
        private System.Windows.Forms.ColumnHeader chUserWarnings;
        private System.Windows.Forms.ColumnHeader chLastCheck;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.Label lblText2;
        private System.Windows.Forms.Label lblSubTitle1;
    }
}
