using System;
using System.Collections.Generic;
using System.Text;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    using System;
    using System.Windows.Forms;
    partial class FrmConfiguration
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfiguration));
            this.btnPersonalizacion = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.chkUserWarnings = new System.Windows.Forms.CheckBox();
            this.btnRefrescarLog = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.chkIpv6 = new System.Windows.Forms.CheckBox();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.MaskedTextBox();
            this.lblServicePortTitle = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnContinue = new System.Windows.Forms.Button();
            this.lblStateService = new System.Windows.Forms.Label();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.pnlUpdates = new System.Windows.Forms.Panel();
            this.lblCustomEntities = new System.Windows.Forms.Label();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.lblSubTitle2 = new System.Windows.Forms.Label();
            this.lblUpdateModeForInstallUpdates = new System.Windows.Forms.Label();
            this.lblUpdateModeForCheckUpdates = new System.Windows.Forms.Label();
            this.lblUpdateModeForDownloadUpdates = new System.Windows.Forms.Label();
            this.lblText1 = new System.Windows.Forms.Label();
            this.lblText3 = new System.Windows.Forms.Label();
            this.cboUpdateModeForInstallUpdates = new System.Windows.Forms.ComboBox();
            this.cboUpdateModeForDownloadUpdates = new System.Windows.Forms.ComboBox();
            this.cboUpdateModeForCheckUpdates = new System.Windows.Forms.ComboBox();
            this.cboAtTimeOfDayForDownloadUpdates = new System.Windows.Forms.ComboBox();
            this.cboAtTimeOfDayForInstallUpdates = new System.Windows.Forms.ComboBox();
            this.cboAtTimeOfDayForCheckUpdates = new System.Windows.Forms.ComboBox();
            this.lblTitleStatus = new System.Windows.Forms.Label();
            this.pbRestoreDefault = new System.Windows.Forms.PictureBox();
            this.lnkApplyInitConfig = new System.Windows.Forms.LinkLabel();
            this.lblApplications = new System.Windows.Forms.Label();
            this.lblOptionsTitle = new System.Windows.Forms.Label();
            this.imgUpdates = new System.Windows.Forms.PictureBox();
            this.pnlService = new System.Windows.Forms.Panel();
            this.btnProxy = new System.Windows.Forms.Button();
            this.btnViewLog = new System.Windows.Forms.Button();
            this.lblServiceVersion = new System.Windows.Forms.Label();
            this.lblServiceVersionTitle = new System.Windows.Forms.Label();
            this.lblServiceStatusTitle = new System.Windows.Forms.Label();
            this.lnkUpdateServiceStatus = new System.Windows.Forms.LinkLabel();
            this.lblServiceLog = new System.Windows.Forms.Label();
            this.lblServiceConfiguration = new System.Windows.Forms.Label();
            this.lblServiceStatus = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pbIcono = new System.Windows.Forms.PictureBox();
            this.lbOptions = new OptionListBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlUpdates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRestoreDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUpdates)).BeginInit();
            this.pnlService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcono)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPersonalizacion
            // 
            this.btnPersonalizacion.Location = new System.Drawing.Point(344, 433);
            this.btnPersonalizacion.Name = "btnPersonalizacion";
            this.btnPersonalizacion.Size = new System.Drawing.Size(164, 23);
            this.btnPersonalizacion.TabIndex = 8;
            this.btnPersonalizacion.Text = "Configuración avanzada...";
            this.btnPersonalizacion.UseVisualStyleBackColor = true;
            this.btnPersonalizacion.Click += new System.EventHandler(this.btnAvanzado_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(669, 562);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 23);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(750, 562);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // chkUserWarnings
            // 
            this.chkUserWarnings.Checked = true;
            this.chkUserWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUserWarnings.Location = new System.Drawing.Point(24, 283);
            this.chkUserWarnings.Name = "chkUserWarnings";
            this.chkUserWarnings.Size = new System.Drawing.Size(479, 37);
            this.chkUserWarnings.TabIndex = 6;
            this.chkUserWarnings.Text = "Avísarme cuando haya disponible una actualización o cuando una de mis aplicacione" +
                "s se haya actualizado";
            this.chkUserWarnings.UseVisualStyleBackColor = true;
            // 
            // btnRefrescarLog
            // 
            this.btnRefrescarLog.Location = new System.Drawing.Point(492, 321);
            this.btnRefrescarLog.Name = "btnRefrescarLog";
            this.btnRefrescarLog.Size = new System.Drawing.Size(75, 23);
            this.btnRefrescarLog.TabIndex = 7;
            this.btnRefrescarLog.Text = "Refrescar";
            this.btnRefrescarLog.UseVisualStyleBackColor = true;
            this.btnRefrescarLog.Click += new System.EventHandler(this.btnRefrescarLog_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(22, 321);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(464, 206);
            this.txtLog.TabIndex = 6;
            // 
            // chkIpv6
            // 
            this.chkIpv6.AutoSize = true;
            this.chkIpv6.Enabled = false;
            this.chkIpv6.Location = new System.Drawing.Point(34, 255);
            this.chkIpv6.Name = "chkIpv6";
            this.chkIpv6.Size = new System.Drawing.Size(82, 17);
            this.chkIpv6.TabIndex = 5;
            this.chkIpv6.Text = "Utilizar IPv6";
            this.chkIpv6.UseVisualStyleBackColor = true;
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(168, 205);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.ReadOnly = true;
            this.txtServerName.Size = new System.Drawing.Size(178, 20);
            this.txtServerName.TabIndex = 3;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(168, 234);
            this.txtPort.Mask = "####";
            this.txtPort.Name = "txtPort";
            this.txtPort.PromptChar = ' ';
            this.txtPort.ReadOnly = true;
            this.txtPort.Size = new System.Drawing.Size(178, 20);
            this.txtPort.TabIndex = 4;
            this.txtPort.Text = "8845";
            // 
            // lblServicePortTitle
            // 
            this.lblServicePortTitle.AutoSize = true;
            this.lblServicePortTitle.Location = new System.Drawing.Point(31, 237);
            this.lblServicePortTitle.Name = "lblServicePortTitle";
            this.lblServicePortTitle.Size = new System.Drawing.Size(41, 13);
            this.lblServicePortTitle.TabIndex = 1;
            this.lblServicePortTitle.Text = "Puerto:";
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Location = new System.Drawing.Point(31, 202);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(129, 26);
            this.lblServerName.TabIndex = 0;
            this.lblServerName.Text = "Nombre del equipo donde\r\nestá instalado el servicio:\r\n";
            // 
            // btnPause
            // 
            this.btnPause.Location = new System.Drawing.Point(492, 87);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(75, 23);
            this.btnPause.TabIndex = 0;
            this.btnPause.Text = "Pausar";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(492, 114);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(75, 23);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.Text = "Continuar";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // lblStateService
            // 
            this.lblStateService.AutoSize = true;
            this.lblStateService.Location = new System.Drawing.Point(190, 86);
            this.lblStateService.Name = "lblStateService";
            this.lblStateService.Size = new System.Drawing.Size(70, 13);
            this.lblStateService.TabIndex = 0;
            this.lblStateService.Text = "Desconocido";
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "semvacio.ico");
            this.imgList.Images.SetKeyName(1, "semrojo.ico");
            this.imgList.Images.SetKeyName(2, "semamari.ico");
            this.imgList.Images.SetKeyName(3, "semverde.ico");
            // 
            // pnlUpdates
            // 
            this.pnlUpdates.BackColor = System.Drawing.Color.White;
            this.pnlUpdates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUpdates.Controls.Add(this.lblCustomEntities);
            this.pnlUpdates.Controls.Add(this.lnkHelp);
            this.pnlUpdates.Controls.Add(this.lblSubTitle2);
            this.pnlUpdates.Controls.Add(this.lblUpdateModeForInstallUpdates);
            this.pnlUpdates.Controls.Add(this.lblUpdateModeForCheckUpdates);
            this.pnlUpdates.Controls.Add(this.lblUpdateModeForDownloadUpdates);
            this.pnlUpdates.Controls.Add(this.lblText1);
            this.pnlUpdates.Controls.Add(this.lblText3);
            this.pnlUpdates.Controls.Add(this.cboUpdateModeForInstallUpdates);
            this.pnlUpdates.Controls.Add(this.cboUpdateModeForDownloadUpdates);
            this.pnlUpdates.Controls.Add(this.cboUpdateModeForCheckUpdates);
            this.pnlUpdates.Controls.Add(this.cboAtTimeOfDayForDownloadUpdates);
            this.pnlUpdates.Controls.Add(this.cboAtTimeOfDayForInstallUpdates);
            this.pnlUpdates.Controls.Add(this.cboAtTimeOfDayForCheckUpdates);
            this.pnlUpdates.Controls.Add(this.lblTitleStatus);
            this.pnlUpdates.Controls.Add(this.pbRestoreDefault);
            this.pnlUpdates.Controls.Add(this.lnkApplyInitConfig);
            this.pnlUpdates.Controls.Add(this.lblApplications);
            this.pnlUpdates.Controls.Add(this.lblOptionsTitle);
            this.pnlUpdates.Controls.Add(this.chkUserWarnings);
            this.pnlUpdates.Controls.Add(this.imgUpdates);
            this.pnlUpdates.Controls.Add(this.btnPersonalizacion);
            this.pnlUpdates.Location = new System.Drawing.Point(247, 12);
            this.pnlUpdates.Name = "pnlUpdates";
            this.pnlUpdates.Size = new System.Drawing.Size(578, 543);
            this.pnlUpdates.TabIndex = 0;
            // 
            // lblCustomEntities
            // 
            this.lblCustomEntities.ForeColor = System.Drawing.Color.Green;
            this.lblCustomEntities.Location = new System.Drawing.Point(24, 326);
            this.lblCustomEntities.Name = "lblCustomEntities";
            this.lblCustomEntities.Size = new System.Drawing.Size(534, 39);
            this.lblCustomEntities.TabIndex = 60;
            this.lblCustomEntities.Text = "Existen aplicaciones con configuración personalizada para su actualización, podrá" +
                "s consultarlas desde la opción de Configuración Avanzada.";
            this.lblCustomEntities.Visible = false;
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.LinkArea = new System.Windows.Forms.LinkArea(32, 5);
            this.lnkHelp.Location = new System.Drawing.Point(24, 489);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(210, 17);
            this.lnkHelp.TabIndex = 9;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "¿Tienes dudas? Consulta nuestra ayuda.";
            this.lnkHelp.UseCompatibleTextRendering = true;
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // lblSubTitle2
            // 
            this.lblSubTitle2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSubTitle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.lblSubTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubTitle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblSubTitle2.Location = new System.Drawing.Point(10, 402);
            this.lblSubTitle2.Name = "lblSubTitle2";
            this.lblSubTitle2.Size = new System.Drawing.Size(553, 23);
            this.lblSubTitle2.TabIndex = 58;
            this.lblSubTitle2.Text = "Configuración personalizada";
            this.lblSubTitle2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUpdateModeForInstallUpdates
            // 
            this.lblUpdateModeForInstallUpdates.AutoSize = true;
            this.lblUpdateModeForInstallUpdates.Location = new System.Drawing.Point(23, 256);
            this.lblUpdateModeForInstallUpdates.Name = "lblUpdateModeForInstallUpdates";
            this.lblUpdateModeForInstallUpdates.Size = new System.Drawing.Size(152, 13);
            this.lblUpdateModeForInstallUpdates.TabIndex = 57;
            this.lblUpdateModeForInstallUpdates.Text = "Instalación de actualizaciones:";
            // 
            // lblUpdateModeForCheckUpdates
            // 
            this.lblUpdateModeForCheckUpdates.AutoSize = true;
            this.lblUpdateModeForCheckUpdates.Location = new System.Drawing.Point(23, 202);
            this.lblUpdateModeForCheckUpdates.Name = "lblUpdateModeForCheckUpdates";
            this.lblUpdateModeForCheckUpdates.Size = new System.Drawing.Size(224, 13);
            this.lblUpdateModeForCheckUpdates.TabIndex = 55;
            this.lblUpdateModeForCheckUpdates.Text = "Comprobación de actualizaciones disponibles:";
            // 
            // lblUpdateModeForDownloadUpdates
            // 
            this.lblUpdateModeForDownloadUpdates.AutoSize = true;
            this.lblUpdateModeForDownloadUpdates.Location = new System.Drawing.Point(23, 229);
            this.lblUpdateModeForDownloadUpdates.Name = "lblUpdateModeForDownloadUpdates";
            this.lblUpdateModeForDownloadUpdates.Size = new System.Drawing.Size(202, 13);
            this.lblUpdateModeForDownloadUpdates.TabIndex = 56;
            this.lblUpdateModeForDownloadUpdates.Text = "Descarga de actualizaciones disponibles:";
            // 
            // lblText1
            // 
            this.lblText1.Location = new System.Drawing.Point(23, 155);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new System.Drawing.Size(534, 39);
            this.lblText1.TabIndex = 54;
            this.lblText1.Text = resources.GetString("lblText1.Text");
            // 
            // lblText3
            // 
            this.lblText3.Location = new System.Drawing.Point(26, 433);
            this.lblText3.Name = "lblText3";
            this.lblText3.Size = new System.Drawing.Size(312, 55);
            this.lblText3.TabIndex = 53;
            this.lblText3.Text = "Si prefieres configurar estas opciones de manera independiente para cada una de t" +
                "us aplicaciones, accede a Configuración Avanzada.";
            // 
            // cboUpdateModeForInstallUpdates
            // 
            this.cboUpdateModeForInstallUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpdateModeForInstallUpdates.FormattingEnabled = true;
            this.cboUpdateModeForInstallUpdates.Items.AddRange(new object[] {
            "Manual",
            "Automático"});
            this.cboUpdateModeForInstallUpdates.Location = new System.Drawing.Point(254, 253);
            this.cboUpdateModeForInstallUpdates.Name = "cboUpdateModeForInstallUpdates";
            this.cboUpdateModeForInstallUpdates.Size = new System.Drawing.Size(121, 21);
            this.cboUpdateModeForInstallUpdates.TabIndex = 4;
            this.cboUpdateModeForInstallUpdates.SelectedIndexChanged += new System.EventHandler(this.cboUpdateModeForInstallUpdates_SelectedIndexChanged);
            // 
            // cboUpdateModeForDownloadUpdates
            // 
            this.cboUpdateModeForDownloadUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpdateModeForDownloadUpdates.FormattingEnabled = true;
            this.cboUpdateModeForDownloadUpdates.Items.AddRange(new object[] {
            "Manual",
            "Automático"});
            this.cboUpdateModeForDownloadUpdates.Location = new System.Drawing.Point(254, 226);
            this.cboUpdateModeForDownloadUpdates.Name = "cboUpdateModeForDownloadUpdates";
            this.cboUpdateModeForDownloadUpdates.Size = new System.Drawing.Size(121, 21);
            this.cboUpdateModeForDownloadUpdates.TabIndex = 2;
            this.cboUpdateModeForDownloadUpdates.SelectedIndexChanged += new System.EventHandler(this.cboUpdateModeForDownloadUpdates_SelectedIndexChanged);
            // 
            // cboUpdateModeForCheckUpdates
            // 
            this.cboUpdateModeForCheckUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpdateModeForCheckUpdates.FormattingEnabled = true;
            this.cboUpdateModeForCheckUpdates.Items.AddRange(new object[] {
            "Manual",
            "Automático"});
            this.cboUpdateModeForCheckUpdates.Location = new System.Drawing.Point(254, 199);
            this.cboUpdateModeForCheckUpdates.Name = "cboUpdateModeForCheckUpdates";
            this.cboUpdateModeForCheckUpdates.Size = new System.Drawing.Size(121, 21);
            this.cboUpdateModeForCheckUpdates.TabIndex = 0;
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
            this.cboAtTimeOfDayForDownloadUpdates.Location = new System.Drawing.Point(382, 226);
            this.cboAtTimeOfDayForDownloadUpdates.Name = "cboAtTimeOfDayForDownloadUpdates";
            this.cboAtTimeOfDayForDownloadUpdates.Size = new System.Drawing.Size(121, 21);
            this.cboAtTimeOfDayForDownloadUpdates.TabIndex = 3;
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
            this.cboAtTimeOfDayForInstallUpdates.Location = new System.Drawing.Point(382, 253);
            this.cboAtTimeOfDayForInstallUpdates.Name = "cboAtTimeOfDayForInstallUpdates";
            this.cboAtTimeOfDayForInstallUpdates.Size = new System.Drawing.Size(121, 21);
            this.cboAtTimeOfDayForInstallUpdates.TabIndex = 5;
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
            this.cboAtTimeOfDayForCheckUpdates.Location = new System.Drawing.Point(382, 199);
            this.cboAtTimeOfDayForCheckUpdates.Name = "cboAtTimeOfDayForCheckUpdates";
            this.cboAtTimeOfDayForCheckUpdates.Size = new System.Drawing.Size(122, 21);
            this.cboAtTimeOfDayForCheckUpdates.TabIndex = 1;
            // 
            // lblTitleStatus
            // 
            this.lblTitleStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleStatus.ForeColor = System.Drawing.Color.Red;
            this.lblTitleStatus.Location = new System.Drawing.Point(23, 51);
            this.lblTitleStatus.Name = "lblTitleStatus";
            this.lblTitleStatus.Size = new System.Drawing.Size(511, 56);
            this.lblTitleStatus.TabIndex = 43;
            this.lblTitleStatus.Text = "Tienes actualizaciones pendientes de instalar para alguna de tus aplicaciones\r\n";
            // 
            // pbRestoreDefault
            // 
            this.pbRestoreDefault.Image = global::CallaBex.AutoUpdateClient.Configuration.Properties.Resources.Default;
            this.pbRestoreDefault.Location = new System.Drawing.Point(24, 368);
            this.pbRestoreDefault.Name = "pbRestoreDefault";
            this.pbRestoreDefault.Size = new System.Drawing.Size(16, 16);
            this.pbRestoreDefault.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbRestoreDefault.TabIndex = 22;
            this.pbRestoreDefault.TabStop = false;
            this.pbRestoreDefault.Visible = false;
            // 
            // lnkApplyInitConfig
            // 
            this.lnkApplyInitConfig.AutoSize = true;
            this.lnkApplyInitConfig.Location = new System.Drawing.Point(23, 368);
            this.lnkApplyInitConfig.Name = "lnkApplyInitConfig";
            this.lnkApplyInitConfig.Size = new System.Drawing.Size(242, 13);
            this.lnkApplyInitConfig.TabIndex = 7;
            this.lnkApplyInitConfig.TabStop = true;
            this.lnkApplyInitConfig.Text = "Aplicar la configuración general a las aplicaciones";
            this.lnkApplyInitConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkApplyInitConfig_LinkClicked);
            // 
            // lblApplications
            // 
            this.lblApplications.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblApplications.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.lblApplications.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplications.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblApplications.Location = new System.Drawing.Point(13, 114);
            this.lblApplications.Name = "lblApplications";
            this.lblApplications.Size = new System.Drawing.Size(554, 23);
            this.lblApplications.TabIndex = 20;
            this.lblApplications.Text = "Configuración por defecto para nuevas aplicaciones";
            this.lblApplications.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOptionsTitle
            // 
            this.lblOptionsTitle.AutoSize = true;
            this.lblOptionsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOptionsTitle.Location = new System.Drawing.Point(64, 10);
            this.lblOptionsTitle.Name = "lblOptionsTitle";
            this.lblOptionsTitle.Size = new System.Drawing.Size(359, 15);
            this.lblOptionsTitle.TabIndex = 19;
            this.lblOptionsTitle.Text = "Opciones para la comprobación e instalación de actualizaciones";
            // 
            // imgUpdates
            // 
            this.imgUpdates.Image = global::CallaBex.AutoUpdateClient.Configuration.Properties.Resources.Icono21;
            this.imgUpdates.Location = new System.Drawing.Point(26, 10);
            this.imgUpdates.Name = "imgUpdates";
            this.imgUpdates.Size = new System.Drawing.Size(32, 32);
            this.imgUpdates.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgUpdates.TabIndex = 10;
            this.imgUpdates.TabStop = false;
            // 
            // pnlService
            // 
            this.pnlService.BackColor = System.Drawing.Color.White;
            this.pnlService.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlService.Controls.Add(this.btnProxy);
            this.pnlService.Controls.Add(this.btnViewLog);
            this.pnlService.Controls.Add(this.lblServiceVersion);
            this.pnlService.Controls.Add(this.lblServiceVersionTitle);
            this.pnlService.Controls.Add(this.lblServiceStatusTitle);
            this.pnlService.Controls.Add(this.lnkUpdateServiceStatus);
            this.pnlService.Controls.Add(this.lblServiceLog);
            this.pnlService.Controls.Add(this.chkIpv6);
            this.pnlService.Controls.Add(this.btnRefrescarLog);
            this.pnlService.Controls.Add(this.lblServiceConfiguration);
            this.pnlService.Controls.Add(this.txtLog);
            this.pnlService.Controls.Add(this.txtServerName);
            this.pnlService.Controls.Add(this.txtPort);
            this.pnlService.Controls.Add(this.btnPause);
            this.pnlService.Controls.Add(this.lblServicePortTitle);
            this.pnlService.Controls.Add(this.lblServiceStatus);
            this.pnlService.Controls.Add(this.lblServerName);
            this.pnlService.Controls.Add(this.btnContinue);
            this.pnlService.Controls.Add(this.pbIcon);
            this.pnlService.Controls.Add(this.lblTitle);
            this.pnlService.Controls.Add(this.pbIcono);
            this.pnlService.Controls.Add(this.lblStateService);
            this.pnlService.Location = new System.Drawing.Point(247, 13);
            this.pnlService.Name = "pnlService";
            this.pnlService.Size = new System.Drawing.Size(578, 543);
            this.pnlService.TabIndex = 2;
            // 
            // btnProxy
            // 
            this.btnProxy.Location = new System.Drawing.Point(492, 202);
            this.btnProxy.Name = "btnProxy";
            this.btnProxy.Size = new System.Drawing.Size(75, 23);
            this.btnProxy.TabIndex = 22;
            this.btnProxy.Text = "Proxy";
            this.btnProxy.UseVisualStyleBackColor = true;
            this.btnProxy.Click += new System.EventHandler(this.btnProxy_Click);
            // 
            // btnViewLog
            // 
            this.btnViewLog.Location = new System.Drawing.Point(492, 350);
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.Size = new System.Drawing.Size(75, 23);
            this.btnViewLog.TabIndex = 21;
            this.btnViewLog.Text = "Ver";
            this.btnViewLog.UseVisualStyleBackColor = true;
            this.btnViewLog.Click += new System.EventHandler(this.btnViewLog_Click);
            // 
            // lblServiceVersion
            // 
            this.lblServiceVersion.AutoSize = true;
            this.lblServiceVersion.Location = new System.Drawing.Point(190, 114);
            this.lblServiceVersion.Name = "lblServiceVersion";
            this.lblServiceVersion.Size = new System.Drawing.Size(70, 13);
            this.lblServiceVersion.TabIndex = 20;
            this.lblServiceVersion.Text = "Desconocido";
            // 
            // lblServiceVersionTitle
            // 
            this.lblServiceVersionTitle.AutoSize = true;
            this.lblServiceVersionTitle.Location = new System.Drawing.Point(31, 114);
            this.lblServiceVersionTitle.Name = "lblServiceVersionTitle";
            this.lblServiceVersionTitle.Size = new System.Drawing.Size(101, 13);
            this.lblServiceVersionTitle.TabIndex = 19;
            this.lblServiceVersionTitle.Text = "Versión del servicio:";
            // 
            // lblServiceStatusTitle
            // 
            this.lblServiceStatusTitle.AutoSize = true;
            this.lblServiceStatusTitle.Location = new System.Drawing.Point(31, 86);
            this.lblServiceStatusTitle.Name = "lblServiceStatusTitle";
            this.lblServiceStatusTitle.Size = new System.Drawing.Size(131, 13);
            this.lblServiceStatusTitle.TabIndex = 18;
            this.lblServiceStatusTitle.Text = "Estado actual del servicio:";
            // 
            // lnkUpdateServiceStatus
            // 
            this.lnkUpdateServiceStatus.AutoSize = true;
            this.lnkUpdateServiceStatus.Location = new System.Drawing.Point(31, 136);
            this.lnkUpdateServiceStatus.Name = "lnkUpdateServiceStatus";
            this.lnkUpdateServiceStatus.Size = new System.Drawing.Size(187, 13);
            this.lnkUpdateServiceStatus.TabIndex = 2;
            this.lnkUpdateServiceStatus.TabStop = true;
            this.lnkUpdateServiceStatus.Text = "Refrescar el estado actual del servicio";
            this.lnkUpdateServiceStatus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpdateServiceStatus_LinkClicked);
            // 
            // lblServiceLog
            // 
            this.lblServiceLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.lblServiceLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceLog.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblServiceLog.Location = new System.Drawing.Point(10, 285);
            this.lblServiceLog.Name = "lblServiceLog";
            this.lblServiceLog.Size = new System.Drawing.Size(557, 27);
            this.lblServiceLog.TabIndex = 16;
            this.lblServiceLog.Text = "Histórico de operaciones";
            this.lblServiceLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblServiceConfiguration
            // 
            this.lblServiceConfiguration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.lblServiceConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceConfiguration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblServiceConfiguration.Location = new System.Drawing.Point(10, 167);
            this.lblServiceConfiguration.Name = "lblServiceConfiguration";
            this.lblServiceConfiguration.Size = new System.Drawing.Size(557, 27);
            this.lblServiceConfiguration.TabIndex = 15;
            this.lblServiceConfiguration.Text = "Configuración";
            this.lblServiceConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblServiceStatus
            // 
            this.lblServiceStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.lblServiceStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblServiceStatus.Location = new System.Drawing.Point(10, 49);
            this.lblServiceStatus.Name = "lblServiceStatus";
            this.lblServiceStatus.Size = new System.Drawing.Size(557, 27);
            this.lblServiceStatus.TabIndex = 14;
            this.lblServiceStatus.Text = "Estado";
            this.lblServiceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbIcon
            // 
            this.pbIcon.Image = global::CallaBex.AutoUpdateClient.Configuration.Properties.Resources.Icono4;
            this.pbIcon.Location = new System.Drawing.Point(26, 10);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(32, 32);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIcon.TabIndex = 13;
            this.pbIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(64, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(390, 15);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.Text = "Cambia la configuración del servicio encargado de las actualizaciones";
            // 
            // pbIcono
            // 
            this.pbIcono.Location = new System.Drawing.Point(168, 83);
            this.pbIcono.Name = "pbIcono";
            this.pbIcono.Size = new System.Drawing.Size(16, 16);
            this.pbIcono.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbIcono.TabIndex = 1;
            this.pbIcono.TabStop = false;
            // 
            // lbOptions
            // 
            this.lbOptions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbOptions.FormattingEnabled = true;
            this.lbOptions.ItemHeight = 27;
            this.lbOptions.Items.AddRange(new object[] {
            "Actualizaciones",
            "Servicio"});
            this.lbOptions.Location = new System.Drawing.Point(12, 12);
            this.lbOptions.Name = "lbOptions";
            this.lbOptions.Size = new System.Drawing.Size(229, 544);
            this.lbOptions.TabIndex = 0;
            this.lbOptions.SelectedIndexChanged += new System.EventHandler(this.lbOptions_SelectedIndexChanged);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(12, 562);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 5;
            this.btnHelp.Text = "A&yuda";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(833, 590);
            this.Controls.Add(this.pnlUpdates);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lbOptions);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.pnlService);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Opciones";
            this.Load += new System.EventHandler(this.FrmConfiguration_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.btnHelp_HelpRequested);
            this.pnlUpdates.ResumeLayout(false);
            this.pnlUpdates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRestoreDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgUpdates)).EndInit();
            this.pnlService.ResumeLayout(false);
            this.pnlService.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcono)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnPersonalizacion;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.PictureBox imgUpdates;
        private System.Windows.Forms.PictureBox pbIcono;
        private System.Windows.Forms.Label lblStateService;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.CheckBox chkIpv6;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.MaskedTextBox txtPort;
        private System.Windows.Forms.Label lblServicePortTitle;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.CheckBox chkUserWarnings;
        private System.Windows.Forms.Button btnRefrescarLog;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Panel pnlUpdates;
        private System.Windows.Forms.Panel pnlService;
        private System.Windows.Forms.Label lblServiceLog;
        private System.Windows.Forms.Label lblServiceConfiguration;
        private System.Windows.Forms.Label lblServiceStatus;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblTitle;
        private OptionListBox lbOptions;
        private System.Windows.Forms.Label lblServiceStatusTitle;
        private System.Windows.Forms.LinkLabel lnkUpdateServiceStatus;
        private System.Windows.Forms.Label lblServiceVersion;
        private System.Windows.Forms.Label lblServiceVersionTitle;
        private System.Windows.Forms.Label lblOptionsTitle;
        private System.Windows.Forms.Label lblApplications;
        private System.Windows.Forms.PictureBox pbRestoreDefault;
        private System.Windows.Forms.LinkLabel lnkApplyInitConfig;
        private System.Windows.Forms.Button btnViewLog;
        private System.Windows.Forms.Button btnProxy;
        private System.Windows.Forms.Label lblTitleStatus;
        private System.Windows.Forms.Label lblText3;
        private System.Windows.Forms.ComboBox cboUpdateModeForInstallUpdates;
        private System.Windows.Forms.ComboBox cboUpdateModeForDownloadUpdates;
        private System.Windows.Forms.ComboBox cboUpdateModeForCheckUpdates;
        private System.Windows.Forms.ComboBox cboAtTimeOfDayForCheckUpdates;
        private System.Windows.Forms.ComboBox cboAtTimeOfDayForDownloadUpdates;
        private System.Windows.Forms.ComboBox cboAtTimeOfDayForInstallUpdates;
        private System.Windows.Forms.Label lblUpdateModeForInstallUpdates;
        private System.Windows.Forms.Label lblUpdateModeForCheckUpdates;
        private System.Windows.Forms.Label lblUpdateModeForDownloadUpdates;
        private Label lblText1;
        private Label lblSubTitle2;
        private LinkLabel lnkHelp;
        private Label lblCustomEntities;
        private Button btnHelp;
    }
}
