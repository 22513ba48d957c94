namespace TestLiveUpdate
{
    partial class FrmLiveUpdate
    {
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.Button btnShowConfiguration;
        private System.Windows.Forms.Button btnShowWizard;
        private System.Windows.Forms.GroupBox gbCreateEntity;
        private System.Windows.Forms.Button btnCreateEntity;
        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.TextBox txtProductIdCreateEntity;
        private System.Windows.Forms.Label lblProductIdCreateEntity;
        private System.Windows.Forms.Button btnKeyFileCreateEntity;
        private System.Windows.Forms.TextBox txtKeyFileCreateEntity;
        private System.Windows.Forms.Label lblKeyFileCreateEntity;
        private System.Windows.Forms.TextBox txtSerialNumber;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.ComboBox cboCulture;
        private System.Windows.Forms.Label lblCulture;
        private System.Windows.Forms.Button btnCheckService;
        private System.Windows.Forms.GroupBox gbRegistrarPlugIn;
        private System.Windows.Forms.Button btnRegistrarPlugIn;
        private System.Windows.Forms.TextBox txtNameSpace;
        private System.Windows.Forms.Label lblNameSpace;
        private System.Windows.Forms.TextBox txtAssemblyName;
        private System.Windows.Forms.Label lblAssemblyName;
        private System.Windows.Forms.TextBox txtClassName;
        private System.Windows.Forms.Label lblClassName;
        private System.Windows.Forms.ComboBox cboPlugInType;
        private System.Windows.Forms.Label lblPlugInType;
        private System.Windows.Forms.Label lblTexto1;
        private System.Windows.Forms.Label lblTexto2;
        private System.Windows.Forms.Button btnUnRegisterPlugIn;
        private System.Windows.Forms.GroupBox gbNotifications;
        private System.Windows.Forms.Button btnShowAll;
        private System.Windows.Forms.Button btnShowPendingUpdates;
        private System.Windows.Forms.Button btnShowInstalledUpdates;
        private System.Windows.Forms.Button btnRunListener;
        private System.Windows.Forms.Button btnKeyFile2;
        private System.Windows.Forms.TextBox txtKeyFile2;
        private System.Windows.Forms.Label lblKeyFile2;
        private System.Windows.Forms.GroupBox gbDeleteEntity;
        private System.Windows.Forms.Button btnDeleteEntity;
        private System.Windows.Forms.Button btnKeyFileDeleteEntity;
        private System.Windows.Forms.TextBox txtKeyFileDeleteEntity;
        private System.Windows.Forms.Label lblKeyFileDeleteEntity;
        private System.Windows.Forms.Label lblTexto3;
        private System.Windows.Forms.GroupBox gbGetInfoEntity;
        private System.Windows.Forms.Label lblTexto4;
        private System.Windows.Forms.Button btnKeyFileGetInfoEntity;
        private System.Windows.Forms.TextBox txtKeyFileGetInfoEntity;
        private System.Windows.Forms.Label lblKeyFileGetInfoEntity;
        private System.Windows.Forms.TextBox txtProductIdGetInfoEntity;
        private System.Windows.Forms.Label lblProductIdGetInfoEntity;
        private System.Windows.Forms.Button btnGetInfoEntity;
        private System.Windows.Forms.ComboBox cboUpdateModeForCheck;
        private System.Windows.Forms.Label lblUpdateModeForCheck;
        private System.Windows.Forms.ComboBox cboAtTimeOfDayForInstallUpdates;
        private System.Windows.Forms.Label lblAtTimeOfDayForInstallUpdates;
        private System.Windows.Forms.ComboBox cboAtTimeOfDayForDownloadUpdates;
        private System.Windows.Forms.Label lblAtTimeOfDayForDownloadUpdates;
        private System.Windows.Forms.ComboBox cboAtTimeOfDayForCheckUpdates;
        private System.Windows.Forms.Label lblAtTimeOfDayForCheckUpdates;
        private System.Windows.Forms.CheckBox chkUserWarning;
        private System.Windows.Forms.ComboBox cboUpdateModeForInstall;
        private System.Windows.Forms.Label lblUpdateModeForInstall;
        private System.Windows.Forms.ComboBox cboUpdateModeForDownload;
        private System.Windows.Forms.Label lblUpdateModeForDownload;
        private System.Windows.Forms.TextBox txtFileMapping;
        private System.Windows.Forms.Label lblFileMapping;
        private System.Windows.Forms.RadioButton rbCreateEntityByFileMapping;
        private System.Windows.Forms.RadioButton rbCreateEntityByProductId;
        private System.Windows.Forms.Button btnGetServiceVersion;
        private System.Windows.Forms.Button btnGetAllPlugInVersion;
        private System.Windows.Forms.Label lblTextOptionalParameter;
        private System.Windows.Forms.TextBox txtOptionalParameter;
        private System.Windows.Forms.Button btnCreateNotification;
        private System.Windows.Forms.TextBox txtCreateNotification;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox txtFriendlyName;
        private System.Windows.Forms.Label lblFriendlyName;
        private System.Windows.Forms.Button btnEditFileMapping;
        private System.Windows.Forms.Button btnTest01;
        private System.Windows.Forms.Button btnTest02;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLiveUpdate));
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.btnExit = new System.Windows.Forms.Button();
            this.btnShowConfiguration = new System.Windows.Forms.Button();
            this.btnShowWizard = new System.Windows.Forms.Button();
            this.gbCreateEntity = new System.Windows.Forms.GroupBox();
            this.btnEditFileMapping = new System.Windows.Forms.Button();
            this.txtFriendlyName = new System.Windows.Forms.TextBox();
            this.lblFriendlyName = new System.Windows.Forms.Label();
            this.lblTextOptionalParameter = new System.Windows.Forms.Label();
            this.txtOptionalParameter = new System.Windows.Forms.TextBox();
            this.rbCreateEntityByFileMapping = new System.Windows.Forms.RadioButton();
            this.rbCreateEntityByProductId = new System.Windows.Forms.RadioButton();
            this.txtFileMapping = new System.Windows.Forms.TextBox();
            this.lblFileMapping = new System.Windows.Forms.Label();
            this.cboUpdateModeForInstall = new System.Windows.Forms.ComboBox();
            this.lblUpdateModeForInstall = new System.Windows.Forms.Label();
            this.cboUpdateModeForDownload = new System.Windows.Forms.ComboBox();
            this.lblUpdateModeForDownload = new System.Windows.Forms.Label();
            this.chkUserWarning = new System.Windows.Forms.CheckBox();
            this.cboAtTimeOfDayForInstallUpdates = new System.Windows.Forms.ComboBox();
            this.lblAtTimeOfDayForInstallUpdates = new System.Windows.Forms.Label();
            this.cboAtTimeOfDayForDownloadUpdates = new System.Windows.Forms.ComboBox();
            this.lblAtTimeOfDayForDownloadUpdates = new System.Windows.Forms.Label();
            this.cboAtTimeOfDayForCheckUpdates = new System.Windows.Forms.ComboBox();
            this.lblAtTimeOfDayForCheckUpdates = new System.Windows.Forms.Label();
            this.cboUpdateModeForCheck = new System.Windows.Forms.ComboBox();
            this.lblUpdateModeForCheck = new System.Windows.Forms.Label();
            this.lblTexto1 = new System.Windows.Forms.Label();
            this.cboCulture = new System.Windows.Forms.ComboBox();
            this.lblCulture = new System.Windows.Forms.Label();
            this.txtSerialNumber = new System.Windows.Forms.TextBox();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.btnKeyFileCreateEntity = new System.Windows.Forms.Button();
            this.txtKeyFileCreateEntity = new System.Windows.Forms.TextBox();
            this.lblKeyFileCreateEntity = new System.Windows.Forms.Label();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.txtProductIdCreateEntity = new System.Windows.Forms.TextBox();
            this.lblProductIdCreateEntity = new System.Windows.Forms.Label();
            this.btnCreateEntity = new System.Windows.Forms.Button();
            this.btnCheckService = new System.Windows.Forms.Button();
            this.gbRegistrarPlugIn = new System.Windows.Forms.GroupBox();
            this.btnGetAllPlugInVersion = new System.Windows.Forms.Button();
            this.btnUnRegisterPlugIn = new System.Windows.Forms.Button();
            this.lblTexto2 = new System.Windows.Forms.Label();
            this.cboPlugInType = new System.Windows.Forms.ComboBox();
            this.lblPlugInType = new System.Windows.Forms.Label();
            this.txtClassName = new System.Windows.Forms.TextBox();
            this.lblClassName = new System.Windows.Forms.Label();
            this.txtNameSpace = new System.Windows.Forms.TextBox();
            this.lblNameSpace = new System.Windows.Forms.Label();
            this.txtAssemblyName = new System.Windows.Forms.TextBox();
            this.lblAssemblyName = new System.Windows.Forms.Label();
            this.btnRegistrarPlugIn = new System.Windows.Forms.Button();
            this.gbNotifications = new System.Windows.Forms.GroupBox();
            this.btnCreateNotification = new System.Windows.Forms.Button();
            this.txtCreateNotification = new System.Windows.Forms.TextBox();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.btnShowPendingUpdates = new System.Windows.Forms.Button();
            this.btnShowInstalledUpdates = new System.Windows.Forms.Button();
            this.btnRunListener = new System.Windows.Forms.Button();
            this.btnKeyFile2 = new System.Windows.Forms.Button();
            this.txtKeyFile2 = new System.Windows.Forms.TextBox();
            this.lblKeyFile2 = new System.Windows.Forms.Label();
            this.gbDeleteEntity = new System.Windows.Forms.GroupBox();
            this.btnDeleteEntity = new System.Windows.Forms.Button();
            this.btnKeyFileDeleteEntity = new System.Windows.Forms.Button();
            this.txtKeyFileDeleteEntity = new System.Windows.Forms.TextBox();
            this.lblKeyFileDeleteEntity = new System.Windows.Forms.Label();
            this.lblTexto3 = new System.Windows.Forms.Label();
            this.gbGetInfoEntity = new System.Windows.Forms.GroupBox();
            this.lblTexto4 = new System.Windows.Forms.Label();
            this.btnKeyFileGetInfoEntity = new System.Windows.Forms.Button();
            this.txtKeyFileGetInfoEntity = new System.Windows.Forms.TextBox();
            this.lblKeyFileGetInfoEntity = new System.Windows.Forms.Label();
            this.txtProductIdGetInfoEntity = new System.Windows.Forms.TextBox();
            this.lblProductIdGetInfoEntity = new System.Windows.Forms.Label();
            this.btnGetInfoEntity = new System.Windows.Forms.Button();
            this.btnGetServiceVersion = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnTest01 = new System.Windows.Forms.Button();
            this.btnTest02 = new System.Windows.Forms.Button();
            this.gbCreateEntity.SuspendLayout();
            this.gbRegistrarPlugIn.SuspendLayout();
            this.gbNotifications.SuspendLayout();
            this.gbDeleteEntity.SuspendLayout();
            this.gbGetInfoEntity.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "semvacio.ico");
            this.imgList.Images.SetKeyName(1, "semrojo.ico");
            this.imgList.Images.SetKeyName(2, "semamari.ico");
            this.imgList.Images.SetKeyName(3, "semverde.ico");
            this.imgList.Images.SetKeyName(4, "ejecutar.ico");
            this.imgList.Images.SetKeyName(5, "close.ico");
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(783, 497);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(85, 53);
            this.btnExit.TabIndex = 9;
            this.btnExit.Text = "&Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnShowConfiguration
            // 
            this.btnShowConfiguration.Location = new System.Drawing.Point(783, 34);
            this.btnShowConfiguration.Name = "btnShowConfiguration";
            this.btnShowConfiguration.Size = new System.Drawing.Size(85, 53);
            this.btnShowConfiguration.TabIndex = 0;
            this.btnShowConfiguration.Text = "Show configuration";
            this.btnShowConfiguration.UseVisualStyleBackColor = true;
            this.btnShowConfiguration.Click += new System.EventHandler(this.btnShowConfiguration_Click);
            // 
            // btnShowWizard
            // 
            this.btnShowWizard.Location = new System.Drawing.Point(783, 93);
            this.btnShowWizard.Name = "btnShowWizard";
            this.btnShowWizard.Size = new System.Drawing.Size(85, 53);
            this.btnShowWizard.TabIndex = 1;
            this.btnShowWizard.Text = "Show wizard";
            this.btnShowWizard.UseVisualStyleBackColor = true;
            this.btnShowWizard.Click += new System.EventHandler(this.btnShowWizard_Click);
            // 
            // gbCreateEntity
            // 
            this.gbCreateEntity.Controls.Add(this.btnEditFileMapping);
            this.gbCreateEntity.Controls.Add(this.txtFriendlyName);
            this.gbCreateEntity.Controls.Add(this.lblFriendlyName);
            this.gbCreateEntity.Controls.Add(this.lblTextOptionalParameter);
            this.gbCreateEntity.Controls.Add(this.txtOptionalParameter);
            this.gbCreateEntity.Controls.Add(this.rbCreateEntityByFileMapping);
            this.gbCreateEntity.Controls.Add(this.rbCreateEntityByProductId);
            this.gbCreateEntity.Controls.Add(this.txtFileMapping);
            this.gbCreateEntity.Controls.Add(this.lblFileMapping);
            this.gbCreateEntity.Controls.Add(this.cboUpdateModeForInstall);
            this.gbCreateEntity.Controls.Add(this.lblUpdateModeForInstall);
            this.gbCreateEntity.Controls.Add(this.cboUpdateModeForDownload);
            this.gbCreateEntity.Controls.Add(this.lblUpdateModeForDownload);
            this.gbCreateEntity.Controls.Add(this.chkUserWarning);
            this.gbCreateEntity.Controls.Add(this.cboAtTimeOfDayForInstallUpdates);
            this.gbCreateEntity.Controls.Add(this.lblAtTimeOfDayForInstallUpdates);
            this.gbCreateEntity.Controls.Add(this.cboAtTimeOfDayForDownloadUpdates);
            this.gbCreateEntity.Controls.Add(this.lblAtTimeOfDayForDownloadUpdates);
            this.gbCreateEntity.Controls.Add(this.cboAtTimeOfDayForCheckUpdates);
            this.gbCreateEntity.Controls.Add(this.lblAtTimeOfDayForCheckUpdates);
            this.gbCreateEntity.Controls.Add(this.cboUpdateModeForCheck);
            this.gbCreateEntity.Controls.Add(this.lblUpdateModeForCheck);
            this.gbCreateEntity.Controls.Add(this.lblTexto1);
            this.gbCreateEntity.Controls.Add(this.cboCulture);
            this.gbCreateEntity.Controls.Add(this.lblCulture);
            this.gbCreateEntity.Controls.Add(this.txtSerialNumber);
            this.gbCreateEntity.Controls.Add(this.lblSerialNumber);
            this.gbCreateEntity.Controls.Add(this.btnKeyFileCreateEntity);
            this.gbCreateEntity.Controls.Add(this.txtKeyFileCreateEntity);
            this.gbCreateEntity.Controls.Add(this.lblKeyFileCreateEntity);
            this.gbCreateEntity.Controls.Add(this.txtVersion);
            this.gbCreateEntity.Controls.Add(this.lblVersion);
            this.gbCreateEntity.Controls.Add(this.txtProductIdCreateEntity);
            this.gbCreateEntity.Controls.Add(this.lblProductIdCreateEntity);
            this.gbCreateEntity.Controls.Add(this.btnCreateEntity);
            this.gbCreateEntity.Location = new System.Drawing.Point(6, 6);
            this.gbCreateEntity.Name = "gbCreateEntity";
            this.gbCreateEntity.Size = new System.Drawing.Size(740, 406);
            this.gbCreateEntity.TabIndex = 4;
            this.gbCreateEntity.TabStop = false;
            this.gbCreateEntity.Text = "Create entity";
            // 
            // btnEditFileMapping
            // 
            this.btnEditFileMapping.Enabled = false;
            this.btnEditFileMapping.Location = new System.Drawing.Point(701, 55);
            this.btnEditFileMapping.Name = "btnEditFileMapping";
            this.btnEditFileMapping.Size = new System.Drawing.Size(25, 23);
            this.btnEditFileMapping.TabIndex = 54;
            this.btnEditFileMapping.Text = "...";
            this.btnEditFileMapping.UseVisualStyleBackColor = true;
            this.btnEditFileMapping.Click += new System.EventHandler(this.btnEditFileMapping_Click);
            // 
            // txtFriendlyName
            // 
            this.txtFriendlyName.Location = new System.Drawing.Point(155, 142);
            this.txtFriendlyName.Name = "txtFriendlyName";
            this.txtFriendlyName.Size = new System.Drawing.Size(205, 20);
            this.txtFriendlyName.TabIndex = 6;
            // 
            // lblFriendlyName
            // 
            this.lblFriendlyName.AutoSize = true;
            this.lblFriendlyName.Location = new System.Drawing.Point(12, 145);
            this.lblFriendlyName.Name = "lblFriendlyName";
            this.lblFriendlyName.Size = new System.Drawing.Size(75, 13);
            this.lblFriendlyName.TabIndex = 53;
            this.lblFriendlyName.Text = "Friendly name:";
            // 
            // lblTextOptionalParameter
            // 
            this.lblTextOptionalParameter.AutoSize = true;
            this.lblTextOptionalParameter.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblTextOptionalParameter.Location = new System.Drawing.Point(378, 202);
            this.lblTextOptionalParameter.Name = "lblTextOptionalParameter";
            this.lblTextOptionalParameter.Size = new System.Drawing.Size(293, 13);
            this.lblTextOptionalParameter.TabIndex = 51;
            this.lblTextOptionalParameter.Text = "Parámetro opcional: -ENTITY_MASK=mask1,mask2...maskn";
            // 
            // txtOptionalParameter
            // 
            this.txtOptionalParameter.Enabled = false;
            this.txtOptionalParameter.Location = new System.Drawing.Point(381, 218);
            this.txtOptionalParameter.Name = "txtOptionalParameter";
            this.txtOptionalParameter.Size = new System.Drawing.Size(345, 20);
            this.txtOptionalParameter.TabIndex = 17;
            this.txtOptionalParameter.Text = ".SagePlus.";
            // 
            // rbCreateEntityByFileMapping
            // 
            this.rbCreateEntityByFileMapping.AutoSize = true;
            this.rbCreateEntityByFileMapping.Location = new System.Drawing.Point(377, 45);
            this.rbCreateEntityByFileMapping.Name = "rbCreateEntityByFileMapping";
            this.rbCreateEntityByFileMapping.Size = new System.Drawing.Size(165, 17);
            this.rbCreateEntityByFileMapping.TabIndex = 1;
            this.rbCreateEntityByFileMapping.Text = "Crear entidad por file mapping";
            this.rbCreateEntityByFileMapping.UseVisualStyleBackColor = true;
            this.rbCreateEntityByFileMapping.CheckedChanged += new System.EventHandler(this.rbCreateEntityByFileMapping_CheckedChanged);
            // 
            // rbCreateEntityByProductId
            // 
            this.rbCreateEntityByProductId.AutoSize = true;
            this.rbCreateEntityByProductId.Checked = true;
            this.rbCreateEntityByProductId.Location = new System.Drawing.Point(11, 42);
            this.rbCreateEntityByProductId.Name = "rbCreateEntityByProductId";
            this.rbCreateEntityByProductId.Size = new System.Drawing.Size(146, 17);
            this.rbCreateEntityByProductId.TabIndex = 0;
            this.rbCreateEntityByProductId.TabStop = true;
            this.rbCreateEntityByProductId.Text = "Crear entidad por campos";
            this.rbCreateEntityByProductId.UseVisualStyleBackColor = true;
            this.rbCreateEntityByProductId.CheckedChanged += new System.EventHandler(this.rbCreateEntityByProductId_CheckedChanged);
            // 
            // txtFileMapping
            // 
            this.txtFileMapping.Enabled = false;
            this.txtFileMapping.Location = new System.Drawing.Point(381, 81);
            this.txtFileMapping.Multiline = true;
            this.txtFileMapping.Name = "txtFileMapping";
            this.txtFileMapping.Size = new System.Drawing.Size(345, 118);
            this.txtFileMapping.TabIndex = 16;
            this.txtFileMapping.Text = resources.GetString("txtFileMapping.Text");
            // 
            // lblFileMapping
            // 
            this.lblFileMapping.AutoSize = true;
            this.lblFileMapping.Location = new System.Drawing.Point(380, 65);
            this.lblFileMapping.Name = "lblFileMapping";
            this.lblFileMapping.Size = new System.Drawing.Size(69, 13);
            this.lblFileMapping.TabIndex = 46;
            this.lblFileMapping.Text = "File mapping:";
            // 
            // cboUpdateModeForInstall
            // 
            this.cboUpdateModeForInstall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpdateModeForInstall.FormattingEnabled = true;
            this.cboUpdateModeForInstall.Items.AddRange(new object[] {
            "",
            "Manual",
            "Automatic"});
            this.cboUpdateModeForInstall.Location = new System.Drawing.Point(155, 222);
            this.cboUpdateModeForInstall.Name = "cboUpdateModeForInstall";
            this.cboUpdateModeForInstall.Size = new System.Drawing.Size(205, 21);
            this.cboUpdateModeForInstall.TabIndex = 9;
            // 
            // lblUpdateModeForInstall
            // 
            this.lblUpdateModeForInstall.AutoSize = true;
            this.lblUpdateModeForInstall.Location = new System.Drawing.Point(14, 225);
            this.lblUpdateModeForInstall.Name = "lblUpdateModeForInstall";
            this.lblUpdateModeForInstall.Size = new System.Drawing.Size(118, 13);
            this.lblUpdateModeForInstall.TabIndex = 45;
            this.lblUpdateModeForInstall.Text = "Update mode for install:";
            // 
            // cboUpdateModeForDownload
            // 
            this.cboUpdateModeForDownload.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpdateModeForDownload.FormattingEnabled = true;
            this.cboUpdateModeForDownload.Items.AddRange(new object[] {
            "",
            "Manual",
            "Automatic"});
            this.cboUpdateModeForDownload.Location = new System.Drawing.Point(155, 195);
            this.cboUpdateModeForDownload.Name = "cboUpdateModeForDownload";
            this.cboUpdateModeForDownload.Size = new System.Drawing.Size(205, 21);
            this.cboUpdateModeForDownload.TabIndex = 8;
            // 
            // lblUpdateModeForDownload
            // 
            this.lblUpdateModeForDownload.AutoSize = true;
            this.lblUpdateModeForDownload.Location = new System.Drawing.Point(14, 198);
            this.lblUpdateModeForDownload.Name = "lblUpdateModeForDownload";
            this.lblUpdateModeForDownload.Size = new System.Drawing.Size(138, 13);
            this.lblUpdateModeForDownload.TabIndex = 43;
            this.lblUpdateModeForDownload.Text = "Update mode for download:";
            // 
            // chkUserWarning
            // 
            this.chkUserWarning.AutoSize = true;
            this.chkUserWarning.Location = new System.Drawing.Point(155, 383);
            this.chkUserWarning.Name = "chkUserWarning";
            this.chkUserWarning.Size = new System.Drawing.Size(91, 17);
            this.chkUserWarning.TabIndex = 15;
            this.chkUserWarning.Text = "User warning:";
            this.chkUserWarning.UseVisualStyleBackColor = true;
            // 
            // cboAtTimeOfDayForInstallUpdates
            // 
            this.cboAtTimeOfDayForInstallUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAtTimeOfDayForInstallUpdates.FormattingEnabled = true;
            this.cboAtTimeOfDayForInstallUpdates.Items.AddRange(new object[] {
            "",
            "At_00_Oclock",
            "At_01_Oclock",
            "At_02_Oclock",
            "At_03_Oclock",
            "At_04_Oclock",
            "At_05_Oclock",
            "At_06_Oclock",
            "At_07_Oclock",
            "At_08_Oclock",
            "At_09_Oclock",
            "At_10_Oclock",
            "At_11_Oclock",
            "At_12_Oclock",
            "At_13_Oclock",
            "At_14_Oclock",
            "At_15_Oclock",
            "At_16_Oclock",
            "At_17_Oclock",
            "At_18_Oclock",
            "At_19_Oclock",
            "At_20_Oclock",
            "At_21_Oclock",
            "At_22_Oclock",
            "At_23_Oclock"});
            this.cboAtTimeOfDayForInstallUpdates.Location = new System.Drawing.Point(155, 303);
            this.cboAtTimeOfDayForInstallUpdates.Name = "cboAtTimeOfDayForInstallUpdates";
            this.cboAtTimeOfDayForInstallUpdates.Size = new System.Drawing.Size(205, 21);
            this.cboAtTimeOfDayForInstallUpdates.TabIndex = 12;
            // 
            // lblAtTimeOfDayForInstallUpdates
            // 
            this.lblAtTimeOfDayForInstallUpdates.AutoSize = true;
            this.lblAtTimeOfDayForInstallUpdates.Location = new System.Drawing.Point(12, 306);
            this.lblAtTimeOfDayForInstallUpdates.Name = "lblAtTimeOfDayForInstallUpdates";
            this.lblAtTimeOfDayForInstallUpdates.Size = new System.Drawing.Size(78, 13);
            this.lblAtTimeOfDayForInstallUpdates.TabIndex = 40;
            this.lblAtTimeOfDayForInstallUpdates.Text = "Install updates:";
            // 
            // cboAtTimeOfDayForDownloadUpdates
            // 
            this.cboAtTimeOfDayForDownloadUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAtTimeOfDayForDownloadUpdates.FormattingEnabled = true;
            this.cboAtTimeOfDayForDownloadUpdates.Items.AddRange(new object[] {
            "",
            "At_00_Oclock",
            "At_01_Oclock",
            "At_02_Oclock",
            "At_03_Oclock",
            "At_04_Oclock",
            "At_05_Oclock",
            "At_06_Oclock",
            "At_07_Oclock",
            "At_08_Oclock",
            "At_09_Oclock",
            "At_10_Oclock",
            "At_11_Oclock",
            "At_12_Oclock",
            "At_13_Oclock",
            "At_14_Oclock",
            "At_15_Oclock",
            "At_16_Oclock",
            "At_17_Oclock",
            "At_18_Oclock",
            "At_19_Oclock",
            "At_20_Oclock",
            "At_21_Oclock",
            "At_22_Oclock",
            "At_23_Oclock"});
            this.cboAtTimeOfDayForDownloadUpdates.Location = new System.Drawing.Point(155, 276);
            this.cboAtTimeOfDayForDownloadUpdates.Name = "cboAtTimeOfDayForDownloadUpdates";
            this.cboAtTimeOfDayForDownloadUpdates.Size = new System.Drawing.Size(205, 21);
            this.cboAtTimeOfDayForDownloadUpdates.TabIndex = 11;
            // 
            // lblAtTimeOfDayForDownloadUpdates
            // 
            this.lblAtTimeOfDayForDownloadUpdates.AutoSize = true;
            this.lblAtTimeOfDayForDownloadUpdates.Location = new System.Drawing.Point(12, 279);
            this.lblAtTimeOfDayForDownloadUpdates.Name = "lblAtTimeOfDayForDownloadUpdates";
            this.lblAtTimeOfDayForDownloadUpdates.Size = new System.Drawing.Size(99, 13);
            this.lblAtTimeOfDayForDownloadUpdates.TabIndex = 38;
            this.lblAtTimeOfDayForDownloadUpdates.Text = "Download updates:";
            // 
            // cboAtTimeOfDayForCheckUpdates
            // 
            this.cboAtTimeOfDayForCheckUpdates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAtTimeOfDayForCheckUpdates.FormattingEnabled = true;
            this.cboAtTimeOfDayForCheckUpdates.Items.AddRange(new object[] {
            "",
            "At_00_Oclock",
            "At_01_Oclock",
            "At_02_Oclock",
            "At_03_Oclock",
            "At_04_Oclock",
            "At_05_Oclock",
            "At_06_Oclock",
            "At_07_Oclock",
            "At_08_Oclock",
            "At_09_Oclock",
            "At_10_Oclock",
            "At_11_Oclock",
            "At_12_Oclock",
            "At_13_Oclock",
            "At_14_Oclock",
            "At_15_Oclock",
            "At_16_Oclock",
            "At_17_Oclock",
            "At_18_Oclock",
            "At_19_Oclock",
            "At_20_Oclock",
            "At_21_Oclock",
            "At_22_Oclock",
            "At_23_Oclock"});
            this.cboAtTimeOfDayForCheckUpdates.Location = new System.Drawing.Point(155, 249);
            this.cboAtTimeOfDayForCheckUpdates.Name = "cboAtTimeOfDayForCheckUpdates";
            this.cboAtTimeOfDayForCheckUpdates.Size = new System.Drawing.Size(205, 21);
            this.cboAtTimeOfDayForCheckUpdates.TabIndex = 10;
            // 
            // lblAtTimeOfDayForCheckUpdates
            // 
            this.lblAtTimeOfDayForCheckUpdates.AutoSize = true;
            this.lblAtTimeOfDayForCheckUpdates.Location = new System.Drawing.Point(12, 252);
            this.lblAtTimeOfDayForCheckUpdates.Name = "lblAtTimeOfDayForCheckUpdates";
            this.lblAtTimeOfDayForCheckUpdates.Size = new System.Drawing.Size(82, 13);
            this.lblAtTimeOfDayForCheckUpdates.TabIndex = 36;
            this.lblAtTimeOfDayForCheckUpdates.Text = "Check updates:";
            // 
            // cboUpdateModeForCheck
            // 
            this.cboUpdateModeForCheck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpdateModeForCheck.FormattingEnabled = true;
            this.cboUpdateModeForCheck.Items.AddRange(new object[] {
            "",
            "Manual",
            "Automatic"});
            this.cboUpdateModeForCheck.Location = new System.Drawing.Point(155, 168);
            this.cboUpdateModeForCheck.Name = "cboUpdateModeForCheck";
            this.cboUpdateModeForCheck.Size = new System.Drawing.Size(205, 21);
            this.cboUpdateModeForCheck.TabIndex = 7;
            // 
            // lblUpdateModeForCheck
            // 
            this.lblUpdateModeForCheck.AutoSize = true;
            this.lblUpdateModeForCheck.Location = new System.Drawing.Point(14, 171);
            this.lblUpdateModeForCheck.Name = "lblUpdateModeForCheck";
            this.lblUpdateModeForCheck.Size = new System.Drawing.Size(122, 13);
            this.lblUpdateModeForCheck.TabIndex = 32;
            this.lblUpdateModeForCheck.Text = "Update mode for check:";
            // 
            // lblTexto1
            // 
            this.lblTexto1.AutoSize = true;
            this.lblTexto1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblTexto1.Location = new System.Drawing.Point(6, 23);
            this.lblTexto1.Name = "lblTexto1";
            this.lblTexto1.Size = new System.Drawing.Size(359, 13);
            this.lblTexto1.TabIndex = 30;
            this.lblTexto1.Text = "Para poder crear entidades debe estar corriendo el servico de Live Update";
            // 
            // cboCulture
            // 
            this.cboCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCulture.FormattingEnabled = true;
            this.cboCulture.Items.AddRange(new object[] {
            "",
            "es-ES"});
            this.cboCulture.Location = new System.Drawing.Point(155, 356);
            this.cboCulture.Name = "cboCulture";
            this.cboCulture.Size = new System.Drawing.Size(205, 21);
            this.cboCulture.TabIndex = 14;
            // 
            // lblCulture
            // 
            this.lblCulture.AutoSize = true;
            this.lblCulture.Location = new System.Drawing.Point(14, 359);
            this.lblCulture.Name = "lblCulture";
            this.lblCulture.Size = new System.Drawing.Size(43, 13);
            this.lblCulture.TabIndex = 29;
            this.lblCulture.Text = "Culture:";
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.Location = new System.Drawing.Point(155, 330);
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.Size = new System.Drawing.Size(205, 20);
            this.txtSerialNumber.TabIndex = 13;
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Location = new System.Drawing.Point(12, 333);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(74, 13);
            this.lblSerialNumber.TabIndex = 26;
            this.lblSerialNumber.Text = "Serial number:";
            // 
            // btnKeyFileCreateEntity
            // 
            this.btnKeyFileCreateEntity.Location = new System.Drawing.Point(335, 88);
            this.btnKeyFileCreateEntity.Name = "btnKeyFileCreateEntity";
            this.btnKeyFileCreateEntity.Size = new System.Drawing.Size(25, 23);
            this.btnKeyFileCreateEntity.TabIndex = 4;
            this.btnKeyFileCreateEntity.Text = "...";
            this.btnKeyFileCreateEntity.UseVisualStyleBackColor = true;
            this.btnKeyFileCreateEntity.Click += new System.EventHandler(this.btnKeyFile_Click);
            // 
            // txtKeyFileCreateEntity
            // 
            this.txtKeyFileCreateEntity.Location = new System.Drawing.Point(155, 90);
            this.txtKeyFileCreateEntity.Name = "txtKeyFileCreateEntity";
            this.txtKeyFileCreateEntity.Size = new System.Drawing.Size(174, 20);
            this.txtKeyFileCreateEntity.TabIndex = 3;
            // 
            // lblKeyFileCreateEntity
            // 
            this.lblKeyFileCreateEntity.AutoSize = true;
            this.lblKeyFileCreateEntity.Location = new System.Drawing.Point(12, 93);
            this.lblKeyFileCreateEntity.Name = "lblKeyFileCreateEntity";
            this.lblKeyFileCreateEntity.Size = new System.Drawing.Size(51, 13);
            this.lblKeyFileCreateEntity.TabIndex = 11;
            this.lblKeyFileCreateEntity.Text = "* Key file:";
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(155, 116);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(205, 20);
            this.txtVersion.TabIndex = 5;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(12, 119);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(52, 13);
            this.lblVersion.TabIndex = 9;
            this.lblVersion.Text = "* Versión:";
            // 
            // txtProductIdCreateEntity
            // 
            this.txtProductIdCreateEntity.Location = new System.Drawing.Point(155, 64);
            this.txtProductIdCreateEntity.Name = "txtProductIdCreateEntity";
            this.txtProductIdCreateEntity.Size = new System.Drawing.Size(205, 20);
            this.txtProductIdCreateEntity.TabIndex = 2;
            // 
            // lblProductIdCreateEntity
            // 
            this.lblProductIdCreateEntity.AutoSize = true;
            this.lblProductIdCreateEntity.Location = new System.Drawing.Point(12, 67);
            this.lblProductIdCreateEntity.Name = "lblProductIdCreateEntity";
            this.lblProductIdCreateEntity.Size = new System.Drawing.Size(66, 13);
            this.lblProductIdCreateEntity.TabIndex = 7;
            this.lblProductIdCreateEntity.Text = "* Product Id:";
            // 
            // btnCreateEntity
            // 
            this.btnCreateEntity.Location = new System.Drawing.Point(641, 347);
            this.btnCreateEntity.Name = "btnCreateEntity";
            this.btnCreateEntity.Size = new System.Drawing.Size(85, 53);
            this.btnCreateEntity.TabIndex = 18;
            this.btnCreateEntity.Text = "Create Entity";
            this.btnCreateEntity.UseVisualStyleBackColor = true;
            this.btnCreateEntity.Click += new System.EventHandler(this.btnCreateEntity_Click);
            // 
            // btnCheckService
            // 
            this.btnCheckService.Location = new System.Drawing.Point(783, 152);
            this.btnCheckService.Name = "btnCheckService";
            this.btnCheckService.Size = new System.Drawing.Size(85, 53);
            this.btnCheckService.TabIndex = 2;
            this.btnCheckService.Text = "Check Service";
            this.btnCheckService.UseVisualStyleBackColor = true;
            this.btnCheckService.Click += new System.EventHandler(this.btnCheckService_Click);
            // 
            // gbRegistrarPlugIn
            // 
            this.gbRegistrarPlugIn.Controls.Add(this.btnGetAllPlugInVersion);
            this.gbRegistrarPlugIn.Controls.Add(this.btnUnRegisterPlugIn);
            this.gbRegistrarPlugIn.Controls.Add(this.lblTexto2);
            this.gbRegistrarPlugIn.Controls.Add(this.cboPlugInType);
            this.gbRegistrarPlugIn.Controls.Add(this.lblPlugInType);
            this.gbRegistrarPlugIn.Controls.Add(this.txtClassName);
            this.gbRegistrarPlugIn.Controls.Add(this.lblClassName);
            this.gbRegistrarPlugIn.Controls.Add(this.txtNameSpace);
            this.gbRegistrarPlugIn.Controls.Add(this.lblNameSpace);
            this.gbRegistrarPlugIn.Controls.Add(this.txtAssemblyName);
            this.gbRegistrarPlugIn.Controls.Add(this.lblAssemblyName);
            this.gbRegistrarPlugIn.Controls.Add(this.btnRegistrarPlugIn);
            this.gbRegistrarPlugIn.Location = new System.Drawing.Point(6, 6);
            this.gbRegistrarPlugIn.Name = "gbRegistrarPlugIn";
            this.gbRegistrarPlugIn.Size = new System.Drawing.Size(325, 305);
            this.gbRegistrarPlugIn.TabIndex = 5;
            this.gbRegistrarPlugIn.TabStop = false;
            this.gbRegistrarPlugIn.Text = "Register Plug-in";
            // 
            // btnGetAllPlugInVersion
            // 
            this.btnGetAllPlugInVersion.Location = new System.Drawing.Point(229, 237);
            this.btnGetAllPlugInVersion.Name = "btnGetAllPlugInVersion";
            this.btnGetAllPlugInVersion.Size = new System.Drawing.Size(85, 53);
            this.btnGetAllPlugInVersion.TabIndex = 10;
            this.btnGetAllPlugInVersion.Text = "Get All PlugIn Version";
            this.btnGetAllPlugInVersion.UseVisualStyleBackColor = true;
            this.btnGetAllPlugInVersion.Click += new System.EventHandler(this.btnGetAllPlugInVersion_Click);
            // 
            // btnUnRegisterPlugIn
            // 
            this.btnUnRegisterPlugIn.Location = new System.Drawing.Point(109, 237);
            this.btnUnRegisterPlugIn.Name = "btnUnRegisterPlugIn";
            this.btnUnRegisterPlugIn.Size = new System.Drawing.Size(85, 53);
            this.btnUnRegisterPlugIn.TabIndex = 5;
            this.btnUnRegisterPlugIn.Text = "UnRegister Plug-in";
            this.btnUnRegisterPlugIn.UseVisualStyleBackColor = true;
            this.btnUnRegisterPlugIn.Click += new System.EventHandler(this.btnUnRegisterPlugIn_Click);
            // 
            // lblTexto2
            // 
            this.lblTexto2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblTexto2.Location = new System.Drawing.Point(6, 20);
            this.lblTexto2.Name = "lblTexto2";
            this.lblTexto2.Size = new System.Drawing.Size(308, 39);
            this.lblTexto2.TabIndex = 40;
            this.lblTexto2.Text = "Para poder registrar Plug-In  debe estar corriendo el servico de Live Update";
            // 
            // cboPlugInType
            // 
            this.cboPlugInType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlugInType.FormattingEnabled = true;
            this.cboPlugInType.Items.AddRange(new object[] {
            "Custom Attributes",
            "Custom GetVersion",
            "Custom Installation",
            "Custom Notifications",
            "Custom Updates"});
            this.cboPlugInType.Location = new System.Drawing.Point(109, 68);
            this.cboPlugInType.Name = "cboPlugInType";
            this.cboPlugInType.Size = new System.Drawing.Size(205, 21);
            this.cboPlugInType.TabIndex = 0;
            // 
            // lblPlugInType
            // 
            this.lblPlugInType.AutoSize = true;
            this.lblPlugInType.Location = new System.Drawing.Point(6, 77);
            this.lblPlugInType.Name = "lblPlugInType";
            this.lblPlugInType.Size = new System.Drawing.Size(66, 13);
            this.lblPlugInType.TabIndex = 38;
            this.lblPlugInType.Text = "Plug-In type:";
            // 
            // txtClassName
            // 
            this.txtClassName.Location = new System.Drawing.Point(109, 148);
            this.txtClassName.Name = "txtClassName";
            this.txtClassName.Size = new System.Drawing.Size(205, 20);
            this.txtClassName.TabIndex = 3;
            // 
            // lblClassName
            // 
            this.lblClassName.AutoSize = true;
            this.lblClassName.Location = new System.Drawing.Point(6, 151);
            this.lblClassName.Name = "lblClassName";
            this.lblClassName.Size = new System.Drawing.Size(64, 13);
            this.lblClassName.TabIndex = 36;
            this.lblClassName.Text = "Class name:";
            // 
            // txtNameSpace
            // 
            this.txtNameSpace.Location = new System.Drawing.Point(109, 122);
            this.txtNameSpace.Name = "txtNameSpace";
            this.txtNameSpace.Size = new System.Drawing.Size(205, 20);
            this.txtNameSpace.TabIndex = 2;
            // 
            // lblNameSpace
            // 
            this.lblNameSpace.AutoSize = true;
            this.lblNameSpace.Location = new System.Drawing.Point(6, 125);
            this.lblNameSpace.Name = "lblNameSpace";
            this.lblNameSpace.Size = new System.Drawing.Size(70, 13);
            this.lblNameSpace.TabIndex = 34;
            this.lblNameSpace.Text = "Name space:";
            // 
            // txtAssemblyName
            // 
            this.txtAssemblyName.Location = new System.Drawing.Point(109, 96);
            this.txtAssemblyName.Name = "txtAssemblyName";
            this.txtAssemblyName.Size = new System.Drawing.Size(205, 20);
            this.txtAssemblyName.TabIndex = 1;
            // 
            // lblAssemblyName
            // 
            this.lblAssemblyName.AutoSize = true;
            this.lblAssemblyName.Location = new System.Drawing.Point(6, 99);
            this.lblAssemblyName.Name = "lblAssemblyName";
            this.lblAssemblyName.Size = new System.Drawing.Size(83, 13);
            this.lblAssemblyName.TabIndex = 32;
            this.lblAssemblyName.Text = "Assembly name:";
            // 
            // btnRegistrarPlugIn
            // 
            this.btnRegistrarPlugIn.Location = new System.Drawing.Point(109, 178);
            this.btnRegistrarPlugIn.Name = "btnRegistrarPlugIn";
            this.btnRegistrarPlugIn.Size = new System.Drawing.Size(85, 53);
            this.btnRegistrarPlugIn.TabIndex = 4;
            this.btnRegistrarPlugIn.Text = "Register Plug-in";
            this.btnRegistrarPlugIn.UseVisualStyleBackColor = true;
            this.btnRegistrarPlugIn.Click += new System.EventHandler(this.btnRegistrarPlugIn_Click);
            // 
            // gbNotifications
            // 
            this.gbNotifications.Controls.Add(this.btnCreateNotification);
            this.gbNotifications.Controls.Add(this.txtCreateNotification);
            this.gbNotifications.Controls.Add(this.btnShowAll);
            this.gbNotifications.Controls.Add(this.btnShowPendingUpdates);
            this.gbNotifications.Controls.Add(this.btnShowInstalledUpdates);
            this.gbNotifications.Controls.Add(this.btnRunListener);
            this.gbNotifications.Controls.Add(this.btnKeyFile2);
            this.gbNotifications.Controls.Add(this.txtKeyFile2);
            this.gbNotifications.Controls.Add(this.lblKeyFile2);
            this.gbNotifications.Location = new System.Drawing.Point(6, 6);
            this.gbNotifications.Name = "gbNotifications";
            this.gbNotifications.Size = new System.Drawing.Size(385, 212);
            this.gbNotifications.TabIndex = 6;
            this.gbNotifications.TabStop = false;
            this.gbNotifications.Text = "Notifications";
            // 
            // btnCreateNotification
            // 
            this.btnCreateNotification.Location = new System.Drawing.Point(288, 148);
            this.btnCreateNotification.Name = "btnCreateNotification";
            this.btnCreateNotification.Size = new System.Drawing.Size(85, 53);
            this.btnCreateNotification.TabIndex = 16;
            this.btnCreateNotification.Text = "Create Notification";
            this.btnCreateNotification.UseVisualStyleBackColor = true;
            this.btnCreateNotification.Click += new System.EventHandler(this.btnCreateNotification_Click);
            // 
            // txtCreateNotification
            // 
            this.txtCreateNotification.Location = new System.Drawing.Point(15, 106);
            this.txtCreateNotification.Multiline = true;
            this.txtCreateNotification.Name = "txtCreateNotification";
            this.txtCreateNotification.Size = new System.Drawing.Size(267, 100);
            this.txtCreateNotification.TabIndex = 15;
            // 
            // btnShowAll
            // 
            this.btnShowAll.Location = new System.Drawing.Point(288, 47);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(85, 53);
            this.btnShowAll.TabIndex = 7;
            this.btnShowAll.Text = "Show All";
            this.btnShowAll.UseVisualStyleBackColor = true;
            this.btnShowAll.Click += new System.EventHandler(this.btnShowAllUpdates_Click);
            // 
            // btnShowPendingUpdates
            // 
            this.btnShowPendingUpdates.Location = new System.Drawing.Point(197, 47);
            this.btnShowPendingUpdates.Name = "btnShowPendingUpdates";
            this.btnShowPendingUpdates.Size = new System.Drawing.Size(85, 53);
            this.btnShowPendingUpdates.TabIndex = 6;
            this.btnShowPendingUpdates.Text = "Show Pending Updates";
            this.btnShowPendingUpdates.UseVisualStyleBackColor = true;
            this.btnShowPendingUpdates.Click += new System.EventHandler(this.btnShowPendingUpdates_Click);
            // 
            // btnShowInstalledUpdates
            // 
            this.btnShowInstalledUpdates.Location = new System.Drawing.Point(106, 47);
            this.btnShowInstalledUpdates.Name = "btnShowInstalledUpdates";
            this.btnShowInstalledUpdates.Size = new System.Drawing.Size(85, 53);
            this.btnShowInstalledUpdates.TabIndex = 5;
            this.btnShowInstalledUpdates.Text = "Show Installed Updates";
            this.btnShowInstalledUpdates.UseVisualStyleBackColor = true;
            this.btnShowInstalledUpdates.Click += new System.EventHandler(this.btnShowInstalledUpdates_Click);
            // 
            // btnRunListener
            // 
            this.btnRunListener.Location = new System.Drawing.Point(15, 47);
            this.btnRunListener.Name = "btnRunListener";
            this.btnRunListener.Size = new System.Drawing.Size(85, 53);
            this.btnRunListener.TabIndex = 4;
            this.btnRunListener.Text = "Run listener";
            this.btnRunListener.UseVisualStyleBackColor = true;
            this.btnRunListener.Click += new System.EventHandler(this.btnRunListener_Click);
            // 
            // btnKeyFile2
            // 
            this.btnKeyFile2.Location = new System.Drawing.Point(348, 17);
            this.btnKeyFile2.Name = "btnKeyFile2";
            this.btnKeyFile2.Size = new System.Drawing.Size(25, 23);
            this.btnKeyFile2.TabIndex = 3;
            this.btnKeyFile2.Text = "...";
            this.btnKeyFile2.UseVisualStyleBackColor = true;
            this.btnKeyFile2.Click += new System.EventHandler(this.btnKeyFile2_Click);
            // 
            // txtKeyFile2
            // 
            this.txtKeyFile2.Location = new System.Drawing.Point(69, 19);
            this.txtKeyFile2.Name = "txtKeyFile2";
            this.txtKeyFile2.Size = new System.Drawing.Size(273, 20);
            this.txtKeyFile2.TabIndex = 2;
            // 
            // lblKeyFile2
            // 
            this.lblKeyFile2.AutoSize = true;
            this.lblKeyFile2.Location = new System.Drawing.Point(12, 23);
            this.lblKeyFile2.Name = "lblKeyFile2";
            this.lblKeyFile2.Size = new System.Drawing.Size(44, 13);
            this.lblKeyFile2.TabIndex = 14;
            this.lblKeyFile2.Text = "Key file:";
            // 
            // gbDeleteEntity
            // 
            this.gbDeleteEntity.Controls.Add(this.btnDeleteEntity);
            this.gbDeleteEntity.Controls.Add(this.btnKeyFileDeleteEntity);
            this.gbDeleteEntity.Controls.Add(this.txtKeyFileDeleteEntity);
            this.gbDeleteEntity.Controls.Add(this.lblKeyFileDeleteEntity);
            this.gbDeleteEntity.Controls.Add(this.lblTexto3);
            this.gbDeleteEntity.Location = new System.Drawing.Point(6, 418);
            this.gbDeleteEntity.Name = "gbDeleteEntity";
            this.gbDeleteEntity.Size = new System.Drawing.Size(740, 88);
            this.gbDeleteEntity.TabIndex = 8;
            this.gbDeleteEntity.TabStop = false;
            this.gbDeleteEntity.Text = "Delete entity";
            // 
            // btnDeleteEntity
            // 
            this.btnDeleteEntity.Location = new System.Drawing.Point(641, 25);
            this.btnDeleteEntity.Name = "btnDeleteEntity";
            this.btnDeleteEntity.Size = new System.Drawing.Size(85, 53);
            this.btnDeleteEntity.TabIndex = 37;
            this.btnDeleteEntity.Text = "Delete Entity";
            this.btnDeleteEntity.UseVisualStyleBackColor = true;
            this.btnDeleteEntity.Click += new System.EventHandler(this.btnDeleteEntity_Click);
            // 
            // btnKeyFileDeleteEntity
            // 
            this.btnKeyFileDeleteEntity.Location = new System.Drawing.Point(339, 54);
            this.btnKeyFileDeleteEntity.Name = "btnKeyFileDeleteEntity";
            this.btnKeyFileDeleteEntity.Size = new System.Drawing.Size(25, 23);
            this.btnKeyFileDeleteEntity.TabIndex = 34;
            this.btnKeyFileDeleteEntity.Text = "...";
            this.btnKeyFileDeleteEntity.UseVisualStyleBackColor = true;
            this.btnKeyFileDeleteEntity.Click += new System.EventHandler(this.btnKeyFileDeleteEntity_Click);
            // 
            // txtKeyFileDeleteEntity
            // 
            this.txtKeyFileDeleteEntity.Location = new System.Drawing.Point(66, 56);
            this.txtKeyFileDeleteEntity.Name = "txtKeyFileDeleteEntity";
            this.txtKeyFileDeleteEntity.Size = new System.Drawing.Size(267, 20);
            this.txtKeyFileDeleteEntity.TabIndex = 33;
            // 
            // lblKeyFileDeleteEntity
            // 
            this.lblKeyFileDeleteEntity.AutoSize = true;
            this.lblKeyFileDeleteEntity.Location = new System.Drawing.Point(16, 59);
            this.lblKeyFileDeleteEntity.Name = "lblKeyFileDeleteEntity";
            this.lblKeyFileDeleteEntity.Size = new System.Drawing.Size(44, 13);
            this.lblKeyFileDeleteEntity.TabIndex = 36;
            this.lblKeyFileDeleteEntity.Text = "Key file:";
            // 
            // lblTexto3
            // 
            this.lblTexto3.AutoSize = true;
            this.lblTexto3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblTexto3.Location = new System.Drawing.Point(0, 25);
            this.lblTexto3.Name = "lblTexto3";
            this.lblTexto3.Size = new System.Drawing.Size(370, 13);
            this.lblTexto3.TabIndex = 31;
            this.lblTexto3.Text = "Para poder eliminar entidades debe estar corriendo el servico de Live Update";
            // 
            // gbGetInfoEntity
            // 
            this.gbGetInfoEntity.Controls.Add(this.lblTexto4);
            this.gbGetInfoEntity.Controls.Add(this.btnKeyFileGetInfoEntity);
            this.gbGetInfoEntity.Controls.Add(this.txtKeyFileGetInfoEntity);
            this.gbGetInfoEntity.Controls.Add(this.lblKeyFileGetInfoEntity);
            this.gbGetInfoEntity.Controls.Add(this.txtProductIdGetInfoEntity);
            this.gbGetInfoEntity.Controls.Add(this.lblProductIdGetInfoEntity);
            this.gbGetInfoEntity.Controls.Add(this.btnGetInfoEntity);
            this.gbGetInfoEntity.Location = new System.Drawing.Point(10, 226);
            this.gbGetInfoEntity.Name = "gbGetInfoEntity";
            this.gbGetInfoEntity.Size = new System.Drawing.Size(385, 177);
            this.gbGetInfoEntity.TabIndex = 7;
            this.gbGetInfoEntity.TabStop = false;
            this.gbGetInfoEntity.Text = "Get info entity";
            // 
            // lblTexto4
            // 
            this.lblTexto4.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblTexto4.Location = new System.Drawing.Point(14, 20);
            this.lblTexto4.Name = "lblTexto4";
            this.lblTexto4.Size = new System.Drawing.Size(346, 39);
            this.lblTexto4.TabIndex = 41;
            this.lblTexto4.Text = "Para poder obtener información de una entidad debe estar corriendo el servico de Live Update";
            // 
            // btnKeyFileGetInfoEntity
            // 
            this.btnKeyFileGetInfoEntity.Location = new System.Drawing.Point(335, 86);
            this.btnKeyFileGetInfoEntity.Name = "btnKeyFileGetInfoEntity";
            this.btnKeyFileGetInfoEntity.Size = new System.Drawing.Size(25, 23);
            this.btnKeyFileGetInfoEntity.TabIndex = 2;
            this.btnKeyFileGetInfoEntity.Text = "...";
            this.btnKeyFileGetInfoEntity.UseVisualStyleBackColor = true;
            this.btnKeyFileGetInfoEntity.Click += new System.EventHandler(this.btnKeyFileGetInfoEntity_Click);
            // 
            // txtKeyFileGetInfoEntity
            // 
            this.txtKeyFileGetInfoEntity.Location = new System.Drawing.Point(155, 88);
            this.txtKeyFileGetInfoEntity.Name = "txtKeyFileGetInfoEntity";
            this.txtKeyFileGetInfoEntity.Size = new System.Drawing.Size(174, 20);
            this.txtKeyFileGetInfoEntity.TabIndex = 1;
            // 
            // lblKeyFileGetInfoEntity
            // 
            this.lblKeyFileGetInfoEntity.AutoSize = true;
            this.lblKeyFileGetInfoEntity.Location = new System.Drawing.Point(12, 91);
            this.lblKeyFileGetInfoEntity.Name = "lblKeyFileGetInfoEntity";
            this.lblKeyFileGetInfoEntity.Size = new System.Drawing.Size(44, 13);
            this.lblKeyFileGetInfoEntity.TabIndex = 11;
            this.lblKeyFileGetInfoEntity.Text = "Key file:";
            // 
            // txtProductIdGetInfoEntity
            // 
            this.txtProductIdGetInfoEntity.Location = new System.Drawing.Point(155, 62);
            this.txtProductIdGetInfoEntity.Name = "txtProductIdGetInfoEntity";
            this.txtProductIdGetInfoEntity.Size = new System.Drawing.Size(205, 20);
            this.txtProductIdGetInfoEntity.TabIndex = 0;
            // 
            // lblProductIdGetInfoEntity
            // 
            this.lblProductIdGetInfoEntity.AutoSize = true;
            this.lblProductIdGetInfoEntity.Location = new System.Drawing.Point(12, 65);
            this.lblProductIdGetInfoEntity.Name = "lblProductIdGetInfoEntity";
            this.lblProductIdGetInfoEntity.Size = new System.Drawing.Size(59, 13);
            this.lblProductIdGetInfoEntity.TabIndex = 7;
            this.lblProductIdGetInfoEntity.Text = "Product Id:";
            // 
            // btnGetInfoEntity
            // 
            this.btnGetInfoEntity.Location = new System.Drawing.Point(275, 115);
            this.btnGetInfoEntity.Name = "btnGetInfoEntity";
            this.btnGetInfoEntity.Size = new System.Drawing.Size(85, 53);
            this.btnGetInfoEntity.TabIndex = 10;
            this.btnGetInfoEntity.Text = "Get Info Entity";
            this.btnGetInfoEntity.UseVisualStyleBackColor = true;
            this.btnGetInfoEntity.Click += new System.EventHandler(this.btnGetInfoEntity_Click);
            // 
            // btnGetServiceVersion
            // 
            this.btnGetServiceVersion.Location = new System.Drawing.Point(783, 213);
            this.btnGetServiceVersion.Name = "btnGetServiceVersion";
            this.btnGetServiceVersion.Size = new System.Drawing.Size(85, 53);
            this.btnGetServiceVersion.TabIndex = 3;
            this.btnGetServiceVersion.Text = "Get Version Service";
            this.btnGetServiceVersion.UseVisualStyleBackColor = true;
            this.btnGetServiceVersion.Click += new System.EventHandler(this.btnGetServiceVersion_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(765, 542);
            this.tabControl.TabIndex = 10;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gbCreateEntity);
            this.tabPage1.Controls.Add(this.gbDeleteEntity);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(757, 516);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Entidades";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gbRegistrarPlugIn);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(757, 516);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Plug-In";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnTest02);
            this.tabPage3.Controls.Add(this.btnTest01);
            this.tabPage3.Controls.Add(this.gbNotifications);
            this.tabPage3.Controls.Add(this.gbGetInfoEntity);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(757, 516);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Otros";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnTest01
            // 
            this.btnTest01.Location = new System.Drawing.Point(572, 9);
            this.btnTest01.Name = "btnTest01";
            this.btnTest01.Size = new System.Drawing.Size(85, 53);
            this.btnTest01.TabIndex = 11;
            this.btnTest01.Text = "Test 01";
            this.btnTest01.UseVisualStyleBackColor = true;
            this.btnTest01.Click += new System.EventHandler(this.btnTest01_Click);
            // 
            // btnTest02
            // 
            this.btnTest02.Location = new System.Drawing.Point(572, 68);
            this.btnTest02.Name = "btnTest02";
            this.btnTest02.Size = new System.Drawing.Size(85, 53);
            this.btnTest02.TabIndex = 12;
            this.btnTest02.Text = "Test 02";
            this.btnTest02.UseVisualStyleBackColor = true;
            this.btnTest02.Click += new System.EventHandler(this.btnTest02_Click);
            // 
            // FrmLiveUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(879, 559);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnGetServiceVersion);
            this.Controls.Add(this.btnCheckService);
            this.Controls.Add(this.btnShowWizard);
            this.Controls.Add(this.btnShowConfiguration);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLiveUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Live Update Demo";
            this.gbCreateEntity.ResumeLayout(false);
            this.gbCreateEntity.PerformLayout();
            this.gbRegistrarPlugIn.ResumeLayout(false);
            this.gbRegistrarPlugIn.PerformLayout();
            this.gbNotifications.ResumeLayout(false);
            this.gbNotifications.PerformLayout();
            this.gbDeleteEntity.ResumeLayout(false);
            this.gbDeleteEntity.PerformLayout();
            this.gbGetInfoEntity.ResumeLayout(false);
            this.gbGetInfoEntity.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
