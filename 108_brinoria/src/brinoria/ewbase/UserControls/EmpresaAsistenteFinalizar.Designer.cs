namespace brinoria.ewbase.UserControls
{
    partial class EmpresaAsistenteFinalizar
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelLinks = new brinoria.objetos.ewpanel();
            this.imgExcel = new brinoria.objetos.ewpicturebox();
            this.imgMigrar = new brinoria.objetos.ewpicturebox();
            this.imgCentroUsuarios = new brinoria.objetos.ewpicturebox();
            this.imgInfoExcel = new brinoria.objetos.ewpicturebox();
            this.imgInfoMigrar = new brinoria.objetos.ewpicturebox();
            this.imgInfoListados = new brinoria.objetos.ewpicturebox();
            this.imgInfoDocumentos = new brinoria.objetos.ewpicturebox();
            this.imgInfoEscritorio = new brinoria.objetos.ewpicturebox();
            this.imgInfoOffice = new brinoria.objetos.ewpicturebox();
            this.imgInfoCentro = new brinoria.objetos.ewpicturebox();
            this.ewPanelTituloMigrar = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloPersonaliza = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloConecta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloUsuarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.linkLabelOffice365 = new System.Windows.Forms.LinkLabel();
            this.linkLabelMigracion = new System.Windows.Forms.LinkLabel();
            this.chkConfigAvanzado = new brinoria.objetos.ewcheckbox();
            this.linkLabelListados = new System.Windows.Forms.LinkLabel();
            this.linkLabelImpresion = new System.Windows.Forms.LinkLabel();
            this.linkLabelImportacion = new System.Windows.Forms.LinkLabel();
            this.linkLabelUsuarios = new System.Windows.Forms.LinkLabel();
            this.linkLabelEscritorio = new System.Windows.Forms.LinkLabel();
            this.ewToolTipfinalizar = new brinoria.objetos.ewToolTip();
            this.ewPanelLinks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgMigrar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCentroUsuarios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoMigrar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoListados)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoDocumentos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoEscritorio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoOffice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoCentro)).BeginInit();
            this.ewPanelTituloMigrar.SuspendLayout();
            this.ewPanelTituloPersonaliza.SuspendLayout();
            this.ewPanelTituloConecta.SuspendLayout();
            this.ewPanelTituloUsuarios.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(10, 24);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(485, 20);
            this.ewlabel1.TabIndex = 12;
            this.ewlabel1.Text = "Te puede interesar conocer más sobre las siguientes funcionalidades";
            // 
            // ewPanelLinks
            // 
            this.ewPanelLinks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelLinks.Controls.Add(this.imgExcel);
            this.ewPanelLinks.Controls.Add(this.imgMigrar);
            this.ewPanelLinks.Controls.Add(this.imgCentroUsuarios);
            this.ewPanelLinks.Controls.Add(this.imgInfoExcel);
            this.ewPanelLinks.Controls.Add(this.imgInfoMigrar);
            this.ewPanelLinks.Controls.Add(this.imgInfoListados);
            this.ewPanelLinks.Controls.Add(this.imgInfoDocumentos);
            this.ewPanelLinks.Controls.Add(this.imgInfoEscritorio);
            this.ewPanelLinks.Controls.Add(this.imgInfoOffice);
            this.ewPanelLinks.Controls.Add(this.imgInfoCentro);
            this.ewPanelLinks.Controls.Add(this.ewPanelTituloMigrar);
            this.ewPanelLinks.Controls.Add(this.ewPanelTituloPersonaliza);
            this.ewPanelLinks.Controls.Add(this.ewPanelTituloConecta);
            this.ewPanelLinks.Controls.Add(this.ewPanelTituloUsuarios);
            this.ewPanelLinks.Controls.Add(this.linkLabelOffice365);
            this.ewPanelLinks.Controls.Add(this.linkLabelMigracion);
            this.ewPanelLinks.Controls.Add(this.chkConfigAvanzado);
            this.ewPanelLinks.Controls.Add(this.linkLabelListados);
            this.ewPanelLinks.Controls.Add(this.linkLabelImpresion);
            this.ewPanelLinks.Controls.Add(this.linkLabelImportacion);
            this.ewPanelLinks.Controls.Add(this.linkLabelUsuarios);
            this.ewPanelLinks.Controls.Add(this.linkLabelEscritorio);
            this.ewPanelLinks.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelLinks.Location = new System.Drawing.Point(11, 46);
            this.ewPanelLinks.Name = "ewPanelLinks";
            this.ewPanelLinks.Size = new System.Drawing.Size(542, 465);
            this.ewPanelLinks.TabIndex = 11;
            // 
            // imgExcel
            // 
            this.imgExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgExcel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgExcel.Location = new System.Drawing.Point(438, 312);
            this.imgExcel.Name = "imgExcel";
            this.imgExcel.Size = new System.Drawing.Size(16, 16);
            this.imgExcel.TabIndex = 26;
            this.imgExcel.TabStop = false;
            this.ewToolTipfinalizar.SetToolTip(this.imgExcel, "Acceso a las guías de importación");
            this.imgExcel.Click += new System.EventHandler(this.imgExcel_Click);
            // 
            // imgMigrar
            // 
            this.imgMigrar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgMigrar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgMigrar.Location = new System.Drawing.Point(329, 287);
            this.imgMigrar.Name = "imgMigrar";
            this.imgMigrar.Size = new System.Drawing.Size(16, 16);
            this.imgMigrar.TabIndex = 25;
            this.imgMigrar.TabStop = false;
            this.ewToolTipfinalizar.SetToolTip(this.imgMigrar, "Acceso al asistente de migración de datos");
            this.imgMigrar.Click += new System.EventHandler(this.imgMigrar_Click);
            // 
            // imgCentroUsuarios
            // 
            this.imgCentroUsuarios.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgCentroUsuarios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgCentroUsuarios.Location = new System.Drawing.Point(302, 45);
            this.imgCentroUsuarios.Name = "imgCentroUsuarios";
            this.imgCentroUsuarios.Size = new System.Drawing.Size(16, 16);
            this.imgCentroUsuarios.TabIndex = 24;
            this.imgCentroUsuarios.TabStop = false;
            this.ewToolTipfinalizar.SetToolTip(this.imgCentroUsuarios, "Acceso a la gestión de usuarios");
            this.imgCentroUsuarios.Click += new System.EventHandler(this.imgCentroUsuarios_Click);
            // 
            // imgInfoExcel
            // 
            this.imgInfoExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgInfoExcel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgInfoExcel.Location = new System.Drawing.Point(412, 312);
            this.imgInfoExcel.Name = "imgInfoExcel";
            this.imgInfoExcel.Size = new System.Drawing.Size(16, 16);
            this.imgInfoExcel.TabIndex = 23;
            this.imgInfoExcel.TabStop = false;
            this.ewToolTipfinalizar.SetToolTip(this.imgInfoExcel, "Ampliar información");
            this.imgInfoExcel.Click += new System.EventHandler(this.imgInfo_Click);
            // 
            // imgInfoMigrar
            // 
            this.imgInfoMigrar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgInfoMigrar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgInfoMigrar.Location = new System.Drawing.Point(303, 287);
            this.imgInfoMigrar.Name = "imgInfoMigrar";
            this.imgInfoMigrar.Size = new System.Drawing.Size(16, 16);
            this.imgInfoMigrar.TabIndex = 22;
            this.imgInfoMigrar.TabStop = false;
            this.ewToolTipfinalizar.SetToolTip(this.imgInfoMigrar, "Ampliar información");
            this.imgInfoMigrar.Click += new System.EventHandler(this.imgInfo_Click);
            // 
            // imgInfoListados
            // 
            this.imgInfoListados.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgInfoListados.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgInfoListados.Location = new System.Drawing.Point(218, 223);
            this.imgInfoListados.Name = "imgInfoListados";
            this.imgInfoListados.Size = new System.Drawing.Size(16, 16);
            this.imgInfoListados.TabIndex = 21;
            this.imgInfoListados.TabStop = false;
            this.ewToolTipfinalizar.SetToolTip(this.imgInfoListados, "Ampliar información");
            this.imgInfoListados.Click += new System.EventHandler(this.imgInfo_Click);
            // 
            // imgInfoDocumentos
            // 
            this.imgInfoDocumentos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgInfoDocumentos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgInfoDocumentos.Location = new System.Drawing.Point(301, 198);
            this.imgInfoDocumentos.Name = "imgInfoDocumentos";
            this.imgInfoDocumentos.Size = new System.Drawing.Size(16, 16);
            this.imgInfoDocumentos.TabIndex = 20;
            this.imgInfoDocumentos.TabStop = false;
            this.ewToolTipfinalizar.SetToolTip(this.imgInfoDocumentos, "Ampliar información");
            this.imgInfoDocumentos.Click += new System.EventHandler(this.imgInfo_Click);
            // 
            // imgInfoEscritorio
            // 
            this.imgInfoEscritorio.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgInfoEscritorio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgInfoEscritorio.Location = new System.Drawing.Point(224, 173);
            this.imgInfoEscritorio.Name = "imgInfoEscritorio";
            this.imgInfoEscritorio.Size = new System.Drawing.Size(16, 16);
            this.imgInfoEscritorio.TabIndex = 19;
            this.imgInfoEscritorio.TabStop = false;
            this.ewToolTipfinalizar.SetToolTip(this.imgInfoEscritorio, "Ampliar información");
            this.imgInfoEscritorio.Click += new System.EventHandler(this.imgInfo_Click);
            // 
            // imgInfoOffice
            // 
            this.imgInfoOffice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgInfoOffice.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgInfoOffice.Location = new System.Drawing.Point(227, 109);
            this.imgInfoOffice.Name = "imgInfoOffice";
            this.imgInfoOffice.Size = new System.Drawing.Size(16, 16);
            this.imgInfoOffice.TabIndex = 18;
            this.imgInfoOffice.TabStop = false;
            this.ewToolTipfinalizar.SetToolTip(this.imgInfoOffice, "Ampliar información");
            this.imgInfoOffice.Click += new System.EventHandler(this.imgInfo_Click);
            // 
            // imgInfoCentro
            // 
            this.imgInfoCentro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgInfoCentro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgInfoCentro.Location = new System.Drawing.Point(276, 45);
            this.imgInfoCentro.Name = "imgInfoCentro";
            this.imgInfoCentro.Size = new System.Drawing.Size(16, 16);
            this.imgInfoCentro.TabIndex = 16;
            this.imgInfoCentro.TabStop = false;
            this.ewToolTipfinalizar.SetToolTip(this.imgInfoCentro, "Ampliar información");
            this.imgInfoCentro.Click += new System.EventHandler(this.imgInfo_Click);
            // 
            // ewPanelTituloMigrar
            // 
            this.ewPanelTituloMigrar._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloMigrar._Panel.Name = "_Panel";
            this.ewPanelTituloMigrar._Panel.Size = new System.Drawing.Size(200, 163);
            this.ewPanelTituloMigrar._Panel.TabIndex = 1;
            this.ewPanelTituloMigrar._Titulo = "Migra tus datos";
            this.ewPanelTituloMigrar.AllowDrop = true;
            this.ewPanelTituloMigrar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloMigrar.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloMigrar.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloMigrar.Location = new System.Drawing.Point(17, 251);
            this.ewPanelTituloMigrar.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloMigrar.Name = "ewPanelTituloMigrar";
            this.ewPanelTituloMigrar.Size = new System.Drawing.Size(487, 26);
            this.ewPanelTituloMigrar.TabIndex = 14;
            // 
            // ewPanelTituloPersonaliza
            // 
            this.ewPanelTituloPersonaliza._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPersonaliza._Panel.Name = "_Panel";
            this.ewPanelTituloPersonaliza._Panel.Size = new System.Drawing.Size(200, 163);
            this.ewPanelTituloPersonaliza._Panel.TabIndex = 1;
            this.ewPanelTituloPersonaliza._Titulo = "Personaliza tu entorno de trabajo";
            this.ewPanelTituloPersonaliza.AllowDrop = true;
            this.ewPanelTituloPersonaliza.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloPersonaliza.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPersonaliza.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloPersonaliza.Location = new System.Drawing.Point(17, 137);
            this.ewPanelTituloPersonaliza.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPersonaliza.Name = "ewPanelTituloPersonaliza";
            this.ewPanelTituloPersonaliza.Size = new System.Drawing.Size(487, 26);
            this.ewPanelTituloPersonaliza.TabIndex = 13;
            // 
            // ewPanelTituloConecta
            // 
            this.ewPanelTituloConecta._Panel.AllowDrop = true;
            this.ewPanelTituloConecta._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloConecta._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloConecta._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConecta._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloConecta._Panel.Name = "_Panel";
            this.ewPanelTituloConecta._Panel.Size = new System.Drawing.Size(487, 26);
            this.ewPanelTituloConecta._Panel.TabIndex = 1;
            this.ewPanelTituloConecta._Titulo = "Conecta con tus clientes, proveedores y trabajadores";
            this.ewPanelTituloConecta.AllowDrop = true;
            this.ewPanelTituloConecta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloConecta.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConecta.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloConecta.Location = new System.Drawing.Point(17, 73);
            this.ewPanelTituloConecta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloConecta.Name = "ewPanelTituloConecta";
            this.ewPanelTituloConecta.Size = new System.Drawing.Size(487, 26);
            this.ewPanelTituloConecta.TabIndex = 12;
            // 
            // ewPanelTituloUsuarios
            // 
            this.ewPanelTituloUsuarios._Panel.AllowDrop = true;
            this.ewPanelTituloUsuarios._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloUsuarios._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloUsuarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloUsuarios._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloUsuarios._Panel.Name = "_Panel";
            this.ewPanelTituloUsuarios._Panel.Size = new System.Drawing.Size(487, 27);
            this.ewPanelTituloUsuarios._Panel.TabIndex = 1;
            this.ewPanelTituloUsuarios._Titulo = "Gestiona los permisos de tus usuarios";
            this.ewPanelTituloUsuarios.AllowDrop = true;
            this.ewPanelTituloUsuarios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloUsuarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloUsuarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloUsuarios.Location = new System.Drawing.Point(17, 8);
            this.ewPanelTituloUsuarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloUsuarios.Name = "ewPanelTituloUsuarios";
            this.ewPanelTituloUsuarios.Size = new System.Drawing.Size(487, 27);
            this.ewPanelTituloUsuarios.TabIndex = 11;
            // 
            // linkLabelOffice365
            // 
            this.linkLabelOffice365.AutoSize = true;
            this.linkLabelOffice365.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelOffice365.Location = new System.Drawing.Point(38, 107);
            this.linkLabelOffice365.Name = "linkLabelOffice365";
            this.linkLabelOffice365.Size = new System.Drawing.Size(183, 17);
            this.linkLabelOffice365.TabIndex = 2;
            this.linkLabelOffice365.TabStop = true;
            this.linkLabelOffice365.Text = "Integración con Microsoft 365";
            // 
            // linkLabelMigracion
            // 
            this.linkLabelMigracion.AutoSize = true;
            this.linkLabelMigracion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelMigracion.Location = new System.Drawing.Point(38, 285);
            this.linkLabelMigracion.Name = "linkLabelMigracion";
            this.linkLabelMigracion.Size = new System.Drawing.Size(256, 17);
            this.linkLabelMigracion.TabIndex = 10;
            this.linkLabelMigracion.TabStop = true;
            this.linkLabelMigracion.Text = "Migrar datos desde FacturaPlus/ContaPlus";
            // 
            // chkConfigAvanzado
            // 
            this.chkConfigAvanzado._DescripcionError = "";
            this.chkConfigAvanzado._DescripcionOpcional = null;
            this.chkConfigAvanzado._EditMode = false;
            this.chkConfigAvanzado._EsOpcionalConfigUser = false;
            this.chkConfigAvanzado._GuardarEnSettings = false;
            this.chkConfigAvanzado._OpcionConfiguracion = "";
            this.chkConfigAvanzado._PermitirConfigUser = true;
            this.chkConfigAvanzado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkConfigAvanzado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkConfigAvanzado._UsuarioPermiteConfigUser = false;
            this.chkConfigAvanzado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkConfigAvanzado.AutoSize = true;
            this.chkConfigAvanzado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkConfigAvanzado.Location = new System.Drawing.Point(15, 419);
            this.chkConfigAvanzado.Name = "chkConfigAvanzado";
            this.chkConfigAvanzado.Size = new System.Drawing.Size(202, 21);
            this.chkConfigAvanzado.TabIndex = 0;
            this.chkConfigAvanzado.Text = "Ir a la configuración avanzada";
            this.chkConfigAvanzado.UseVisualStyleBackColor = true;
            this.chkConfigAvanzado.CheckedChanged += new System.EventHandler(this.chkConfigAvanzado_CheckedChanged);
            // 
            // linkLabelListados
            // 
            this.linkLabelListados.AutoSize = true;
            this.linkLabelListados.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelListados.Location = new System.Drawing.Point(38, 221);
            this.linkLabelListados.Name = "linkLabelListados";
            this.linkLabelListados.Size = new System.Drawing.Size(169, 17);
            this.linkLabelListados.TabIndex = 9;
            this.linkLabelListados.TabStop = true;
            this.linkLabelListados.Text = "Personalización de Listados";
            // 
            // linkLabelImpresion
            // 
            this.linkLabelImpresion.AutoSize = true;
            this.linkLabelImpresion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelImpresion.Location = new System.Drawing.Point(38, 196);
            this.linkLabelImpresion.Name = "linkLabelImpresion";
            this.linkLabelImpresion.Size = new System.Drawing.Size(252, 17);
            this.linkLabelImpresion.TabIndex = 8;
            this.linkLabelImpresion.TabStop = true;
            this.linkLabelImpresion.Text = "Personalización de Documentos impresos";
            // 
            // linkLabelImportacion
            // 
            this.linkLabelImportacion.AutoSize = true;
            this.linkLabelImportacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelImportacion.Location = new System.Drawing.Point(38, 310);
            this.linkLabelImportacion.Name = "linkLabelImportacion";
            this.linkLabelImportacion.Size = new System.Drawing.Size(363, 17);
            this.linkLabelImportacion.TabIndex = 5;
            this.linkLabelImportacion.TabStop = true;
            this.linkLabelImportacion.Text = "Importación de datos desde otra aplicación a partir de Excel";
            // 
            // linkLabelUsuarios
            // 
            this.linkLabelUsuarios.AutoSize = true;
            this.linkLabelUsuarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelUsuarios.LinkArea = new System.Windows.Forms.LinkArea(0, 37);
            this.linkLabelUsuarios.Location = new System.Drawing.Point(38, 43);
            this.linkLabelUsuarios.Name = "linkLabelUsuarios";
            this.linkLabelUsuarios.Size = new System.Drawing.Size(226, 22);
            this.linkLabelUsuarios.TabIndex = 7;
            this.linkLabelUsuarios.TabStop = true;
            this.linkLabelUsuarios.Text = "Configuración de usuarios y permisos";
            this.linkLabelUsuarios.UseCompatibleTextRendering = true;
            // 
            // linkLabelEscritorio
            // 
            this.linkLabelEscritorio.AutoSize = true;
            this.linkLabelEscritorio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelEscritorio.Location = new System.Drawing.Point(38, 171);
            this.linkLabelEscritorio.Name = "linkLabelEscritorio";
            this.linkLabelEscritorio.Size = new System.Drawing.Size(176, 17);
            this.linkLabelEscritorio.TabIndex = 6;
            this.linkLabelEscritorio.TabStop = true;
            this.linkLabelEscritorio.Text = "Personalización de Escritorio";
            // 
            // EmpresaAsistenteFinalizar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewPanelLinks);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EmpresaAsistenteFinalizar";
            this.Size = new System.Drawing.Size(556, 525);
            this.ewPanelLinks.ResumeLayout(false);
            this.ewPanelLinks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgMigrar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCentroUsuarios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoMigrar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoListados)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoDocumentos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoEscritorio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoOffice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoCentro)).EndInit();
            this.ewPanelTituloMigrar.ResumeLayout(false);
            this.ewPanelTituloPersonaliza.ResumeLayout(false);
            this.ewPanelTituloConecta.ResumeLayout(false);
            this.ewPanelTituloUsuarios.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewcheckbox chkConfigAvanzado;
        private System.Windows.Forms.LinkLabel linkLabelOffice365;
        private System.Windows.Forms.LinkLabel linkLabelImportacion;
        private System.Windows.Forms.LinkLabel linkLabelEscritorio;
        private System.Windows.Forms.LinkLabel linkLabelUsuarios;
        private System.Windows.Forms.LinkLabel linkLabelImpresion;
        private System.Windows.Forms.LinkLabel linkLabelListados;
        private System.Windows.Forms.LinkLabel linkLabelMigracion;
        private brinoria.objetos.ewpanel ewPanelLinks;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloUsuarios;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloMigrar;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPersonaliza;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConecta;
        private brinoria.objetos.ewpicturebox imgInfoCentro;
        private brinoria.objetos.ewpicturebox imgInfoExcel;
        private brinoria.objetos.ewpicturebox imgInfoMigrar;
        private brinoria.objetos.ewpicturebox imgInfoListados;
        private brinoria.objetos.ewpicturebox imgInfoDocumentos;
        private brinoria.objetos.ewpicturebox imgInfoEscritorio;
        private brinoria.objetos.ewpicturebox imgInfoOffice;
        private brinoria.objetos.ewpicturebox imgCentroUsuarios;
        private brinoria.objetos.ewpicturebox imgExcel;
        private brinoria.objetos.ewpicturebox imgMigrar;
        private brinoria.objetos.ewToolTip ewToolTipfinalizar;
        private brinoria.objetos.ewlabel ewlabel1;
    }
}
