namespace brinoria.contabilidad
{
    partial class frmAsientosPredefinidosProgramador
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
            this.ewbtNuevo = new brinoria.objetos.ewbutton();
            this.ewtablelayoutpanelPrincipal = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloProgramacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtablelayoutpanelSuperior = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelProgramacion = new brinoria.objetos.ewpanel();
            this.ewcbSiempre = new brinoria.objetos.ewcheckbox();
            this.ewtbNombre = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewdateExpiracion = new brinoria.objetos.ewdate();
            this.ewlabelExpiracion = new brinoria.objetos.ewlabel();
            this.ewdateInicio = new brinoria.objetos.ewdate();
            this.ewlabelInicio = new brinoria.objetos.ewlabel();
            this.ewradiobuttonGroupCuando = new brinoria.objetos.ewradiobuttonGroup();
            this.ewrbDiariamente = new brinoria.objetos.ewradiobutton();
            this.ewrbSemanalmente = new brinoria.objetos.ewradiobutton();
            this.ewrbMensualmente = new brinoria.objetos.ewradiobutton();
            this.ewtablelayoutpanelProgramacion = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtabcontrolProgramacion = new brinoria.objetos.ewtabcontrol();
            this.tabPageDiariamente = new System.Windows.Forms.TabPage();
            this.ewlabelDiariamente1 = new brinoria.objetos.ewlabel();
            this.ewnupDias = new brinoria.objetos.ewnumericupdown();
            this.ewlabelDiariamente0 = new brinoria.objetos.ewlabel();
            this.tabPageSemanalmente = new System.Windows.Forms.TabPage();
            this.ewradiobuttonGroupSemanalmente = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewlabelSem1 = new brinoria.objetos.ewlabel();
            this.ewnupSemanas = new brinoria.objetos.ewnumericupdown();
            this.ewlabelSem0 = new brinoria.objetos.ewlabel();
            this.tabPageMensualmente = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanelMensualmente = new brinoria.objetos.ewtablelayoutpanel();
            this.ewrbMeses = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewtabcontrolMensualmente = new brinoria.objetos.ewtabcontrol();
            this.tabPageMDias = new System.Windows.Forms.TabPage();
            this.ewrbDias = new brinoria.objetos.ewFlowLayoutPanel();
            this.tabPageMEl = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewrbEl1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewrbEl2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloConfiguracion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtablelayoutpanelInferior = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelInferior = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelConfig = new brinoria.objetos.ewtablelayoutpanel();
            this.ewgridConfigVariables = new brinoria.objetos.UserControls.Mantegrid();
            this.ewgridConfigCuentas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewlabelConfigVariables = new brinoria.objetos.ewlabel();
            this.ewlabelConfigCuentas = new brinoria.objetos.ewlabel();
            this.ewbtBorrar = new brinoria.objetos.ewbutton();
            this.ewcombobox2 = new brinoria.objetos.ewcombobox();
            this.ewcombobox3 = new brinoria.objetos.ewcombobox();
            this.ewcombobox4 = new brinoria.objetos.ewcombobox();
            this.ewradiobutton5 = new brinoria.objetos.ewradiobutton();
            this.ewradiobutton6 = new brinoria.objetos.ewradiobutton();
            this.ewcbHabilitado = new brinoria.objetos.ewcheckbox();
            this.ewcheckbox2 = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanelPrincipal.SuspendLayout();
            this.ewPanelTituloProgramacion._Panel.SuspendLayout();
            this.ewPanelTituloProgramacion.SuspendLayout();
            this.ewtablelayoutpanelSuperior.SuspendLayout();
            this.ewpanelProgramacion.SuspendLayout();
            this.ewradiobuttonGroupCuando.SuspendLayout();
            this.ewtablelayoutpanelProgramacion.SuspendLayout();
            this.ewtabcontrolProgramacion.SuspendLayout();
            this.tabPageDiariamente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnupDias)).BeginInit();
            this.tabPageSemanalmente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnupSemanas)).BeginInit();
            this.tabPageMensualmente.SuspendLayout();
            this.ewtablelayoutpanelMensualmente.SuspendLayout();
            this.ewtabcontrolMensualmente.SuspendLayout();
            this.tabPageMDias.SuspendLayout();
            this.tabPageMEl.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTituloConfiguracion._Panel.SuspendLayout();
            this.ewPanelTituloConfiguracion.SuspendLayout();
            this.ewtablelayoutpanelInferior.SuspendLayout();
            this.ewpanelInferior.SuspendLayout();
            this.ewtablelayoutpanelConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(729, 562);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(750, 562);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(604, 562);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // ewbtNuevo
            // 
            this.ewbtNuevo._Tooltip = "";
            this.ewbtNuevo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtNuevo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtNuevo.Location = new System.Drawing.Point(15, 562);
            this.ewbtNuevo.Name = "ewbtNuevo";
            this.ewbtNuevo.Size = new System.Drawing.Size(120, 41);
            this.ewbtNuevo.TabIndex = 2;
            this.ewbtNuevo.Text = "&Nuevo";
            this.ewbtNuevo.UseVisualStyleBackColor = true;
            this.ewbtNuevo.Click += new System.EventHandler(this.EwbtNuevo_Click);
            // 
            // ewtablelayoutpanelPrincipal
            // 
            this.ewtablelayoutpanelPrincipal.ColumnCount = 1;
            this.ewtablelayoutpanelPrincipal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelPrincipal.Controls.Add(this.ewPanelTituloProgramacion, 0, 0);
            this.ewtablelayoutpanelPrincipal.Controls.Add(this.ewPanelTituloConfiguracion, 0, 1);
            this.ewtablelayoutpanelPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelPrincipal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelPrincipal.Location = new System.Drawing.Point(6, 12);
            this.ewtablelayoutpanelPrincipal.Name = "ewtablelayoutpanelPrincipal";
            this.ewtablelayoutpanelPrincipal.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ewtablelayoutpanelPrincipal.RowCount = 3;
            this.ewtablelayoutpanelPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.ewtablelayoutpanelPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.ewtablelayoutpanelPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanelPrincipal.Size = new System.Drawing.Size(852, 603);
            this.ewtablelayoutpanelPrincipal.TabIndex = 1;
            // 
            // ewPanelTituloProgramacion._Panel
            // 
            this.ewPanelTituloProgramacion._Panel.AllowDrop = true;
            this.ewPanelTituloProgramacion._Panel.Controls.Add(this.ewtablelayoutpanelSuperior);
            this.ewPanelTituloProgramacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloProgramacion._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloProgramacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloProgramacion._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloProgramacion._Panel.Name = "_Panel";
            this.ewPanelTituloProgramacion._Panel.Size = new System.Drawing.Size(840, 298);
            this.ewPanelTituloProgramacion._Panel.TabIndex = 1;
            // 
            // ewPanelTituloProgramacion
            // 
            this.ewPanelTituloProgramacion._Titulo = "Programación";
            this.ewPanelTituloProgramacion.AllowDrop = true;
            this.ewPanelTituloProgramacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloProgramacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloProgramacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloProgramacion.Location = new System.Drawing.Point(6, 0);
            this.ewPanelTituloProgramacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloProgramacion.Name = "ewPanelTituloProgramacion";
            this.ewPanelTituloProgramacion.Size = new System.Drawing.Size(840, 298);
            this.ewPanelTituloProgramacion.TabIndex = 0;
            // 
            // ewtablelayoutpanelSuperior
            // 
            this.ewtablelayoutpanelSuperior.ColumnCount = 2;
            this.ewtablelayoutpanelSuperior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.ewtablelayoutpanelSuperior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelSuperior.Controls.Add(this.ewpanelProgramacion, 0, 0);
            this.ewtablelayoutpanelSuperior.Controls.Add(this.ewradiobuttonGroupCuando, 1, 0);
            this.ewtablelayoutpanelSuperior.Controls.Add(this.ewtablelayoutpanelProgramacion, 1, 1);
            this.ewtablelayoutpanelSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelSuperior.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelSuperior.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelSuperior.Name = "ewtablelayoutpanelSuperior";
            this.ewtablelayoutpanelSuperior.RowCount = 2;
            this.ewtablelayoutpanelSuperior.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.ewtablelayoutpanelSuperior.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelSuperior.Size = new System.Drawing.Size(840, 298);
            this.ewtablelayoutpanelSuperior.TabIndex = 0;
            this.ewtablelayoutpanelSuperior.SetColumnSpan(this.ewpanelProgramacion, 2);
            // 
            // ewpanelProgramacion
            // 
            this.ewpanelProgramacion.Controls.Add(this.ewcbSiempre);
            this.ewpanelProgramacion.Controls.Add(this.ewtbNombre);
            this.ewpanelProgramacion.Controls.Add(this.ewlabel1);
            this.ewpanelProgramacion.Controls.Add(this.ewdateExpiracion);
            this.ewpanelProgramacion.Controls.Add(this.ewlabelExpiracion);
            this.ewpanelProgramacion.Controls.Add(this.ewdateInicio);
            this.ewpanelProgramacion.Controls.Add(this.ewlabelInicio);
            this.ewpanelProgramacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelProgramacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelProgramacion.Location = new System.Drawing.Point(3, 3);
            this.ewpanelProgramacion.Name = "ewpanelProgramacion";
            this.ewpanelProgramacion.Size = new System.Drawing.Size(834, 52);
            this.ewpanelProgramacion.TabIndex = 2;
            // 
            // ewcbSiempre
            // 
            this.ewcbSiempre._GuardarEnSettings = false;
            this.ewcbSiempre._OpcionConfiguracion = "";
            this.ewcbSiempre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcbSiempre.AutoSize = true;
            this.ewcbSiempre.Checked = true;
            this.ewcbSiempre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcbSiempre.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbSiempre.Location = new System.Drawing.Point(390, 26);
            this.ewcbSiempre.Name = "ewcbSiempre";
            this.ewcbSiempre.Size = new System.Drawing.Size(75, 20);
            this.ewcbSiempre.TabIndex = 2;
            this.ewcbSiempre.Text = "Siempre";
            this.ewcbSiempre.UseVisualStyleBackColor = true;
            this.ewcbSiempre.CheckedChanged += new System.EventHandler(this.EwcbSiempre_CheckedChanged);
            // 
            // ewtbNombre
            // 
            this.ewtbNombre._CanChangeStyle = false;
            this.ewtbNombre._NoMostrarTecladoTactil = false;
            this.ewtbNombre._PasswordChar = '\0';
            this.ewtbNombre._SoloNumeros = false;
            this.ewtbNombre._Tactil_Teclat_Numeric = false;
            this.ewtbNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtbNombre.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbNombre.Location = new System.Drawing.Point(69, 24);
            this.ewtbNombre.Name = "ewtbNombre";
            this.ewtbNombre.Size = new System.Drawing.Size(233, 22);
            this.ewtbNombre.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(3, 27);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(60, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Nombre:";
            // 
            // ewdateExpiracion
            // 
            this.ewdateExpiracion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateExpiracion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateExpiracion._Intervalo_Ejercicio = false;
            this.ewdateExpiracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewdateExpiracion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewdateExpiracion.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewdateExpiracion.Location = new System.Drawing.Point(716, 24);
            this.ewdateExpiracion.Name = "ewdateExpiracion";
            this.ewdateExpiracion.Size = new System.Drawing.Size(115, 22);
            this.ewdateExpiracion.TabIndex = 6;
            // 
            // ewlabelExpiracion
            // 
            this.ewlabelExpiracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelExpiracion.AutoSize = true;
            this.ewlabelExpiracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelExpiracion.Location = new System.Drawing.Point(639, 27);
            this.ewlabelExpiracion.Name = "ewlabelExpiracion";
            this.ewlabelExpiracion.Size = new System.Drawing.Size(71, 17);
            this.ewlabelExpiracion.TabIndex = 5;
            this.ewlabelExpiracion.Text = "Expiración:";
            // 
            // ewdateInicio
            // 
            this.ewdateInicio._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateInicio._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateInicio._Intervalo_Ejercicio = false;
            this.ewdateInicio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewdateInicio.Font = new System.Drawing.Font("Arial", 9.4F);
            this.ewdateInicio.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewdateInicio.Location = new System.Drawing.Point(518, 24);
            this.ewdateInicio.Name = "ewdateInicio";
            this.ewdateInicio.Size = new System.Drawing.Size(115, 22);
            this.ewdateInicio.TabIndex = 4;
            // 
            // ewlabelInicio
            // 
            this.ewlabelInicio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelInicio.AutoSize = true;
            this.ewlabelInicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelInicio.Location = new System.Drawing.Point(471, 27);
            this.ewlabelInicio.Name = "ewlabelInicio";
            this.ewlabelInicio.Size = new System.Drawing.Size(41, 17);
            this.ewlabelInicio.TabIndex = 3;
            this.ewlabelInicio.Text = "Inicio:";
            // 
            // ewradiobuttonGroupCuando
            // 
            this.ewradiobuttonGroupCuando._Tooltip = "";
            this.ewradiobuttonGroupCuando.Controls.Add(this.ewrbDiariamente);
            this.ewradiobuttonGroupCuando.Controls.Add(this.ewrbSemanalmente);
            this.ewradiobuttonGroupCuando.Controls.Add(this.ewrbMensualmente);
            this.ewradiobuttonGroupCuando.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewradiobuttonGroupCuando.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonGroupCuando.Location = new System.Drawing.Point(3, 61);
            this.ewradiobuttonGroupCuando.Name = "ewradiobuttonGroupCuando";
            this.ewradiobuttonGroupCuando.Size = new System.Drawing.Size(169, 234);
            this.ewradiobuttonGroupCuando.TabIndex = 0;
            // 
            // ewrbDiariamente
            // 
            this.ewrbDiariamente.AutoSize = true;
            this.ewrbDiariamente.Checked = true;
            this.ewrbDiariamente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbDiariamente.Location = new System.Drawing.Point(28, 28);
            this.ewrbDiariamente.Name = "ewrbDiariamente";
            this.ewrbDiariamente.Size = new System.Drawing.Size(95, 20);
            this.ewrbDiariamente.TabIndex = 0;
            this.ewrbDiariamente.TabStop = true;
            this.ewrbDiariamente.Text = "Diariamente";
            this.ewrbDiariamente.UseVisualStyleBackColor = true;
            this.ewrbDiariamente.CheckedChanged += new System.EventHandler(this.EwtabcontrolProgramacion_CheckedChanged);
            // 
            // ewrbSemanalmente
            // 
            this.ewrbSemanalmente.AutoSize = true;
            this.ewrbSemanalmente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbSemanalmente.Location = new System.Drawing.Point(28, 74);
            this.ewrbSemanalmente.Name = "ewrbSemanalmente";
            this.ewrbSemanalmente.Size = new System.Drawing.Size(113, 20);
            this.ewrbSemanalmente.TabIndex = 1;
            this.ewrbSemanalmente.Text = "Semanalmente";
            this.ewrbSemanalmente.UseVisualStyleBackColor = true;
            this.ewrbSemanalmente.CheckedChanged += new System.EventHandler(this.EwtabcontrolProgramacion_CheckedChanged);
            // 
            // ewrbMensualmente
            // 
            this.ewrbMensualmente.AutoSize = true;
            this.ewrbMensualmente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbMensualmente.Location = new System.Drawing.Point(28, 120);
            this.ewrbMensualmente.Name = "ewrbMensualmente";
            this.ewrbMensualmente.Size = new System.Drawing.Size(111, 20);
            this.ewrbMensualmente.TabIndex = 2;
            this.ewrbMensualmente.Text = "Mensualmente";
            this.ewrbMensualmente.UseVisualStyleBackColor = true;
            this.ewrbMensualmente.CheckedChanged += new System.EventHandler(this.EwtabcontrolProgramacion_CheckedChanged);
            // 
            // ewtablelayoutpanelProgramacion
            // 
            this.ewtablelayoutpanelProgramacion.ColumnCount = 1;
            this.ewtablelayoutpanelProgramacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelProgramacion.Controls.Add(this.ewtabcontrolProgramacion, 0, 0);
            this.ewtablelayoutpanelProgramacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelProgramacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelProgramacion.Location = new System.Drawing.Point(178, 61);
            this.ewtablelayoutpanelProgramacion.Name = "ewtablelayoutpanelProgramacion";
            this.ewtablelayoutpanelProgramacion.RowCount = 1;
            this.ewtablelayoutpanelProgramacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelProgramacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 234F));
            this.ewtablelayoutpanelProgramacion.Size = new System.Drawing.Size(659, 234);
            this.ewtablelayoutpanelProgramacion.TabIndex = 1;
            // 
            // ewtabcontrolProgramacion
            // 
            this.ewtabcontrolProgramacion._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolProgramacion.Controls.Add(this.tabPageDiariamente);
            this.ewtabcontrolProgramacion.Controls.Add(this.tabPageSemanalmente);
            this.ewtabcontrolProgramacion.Controls.Add(this.tabPageMensualmente);
            this.ewtabcontrolProgramacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolProgramacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrolProgramacion.Location = new System.Drawing.Point(3, 3);
            this.ewtabcontrolProgramacion.Name = "ewtabcontrolProgramacion";
            this.ewtabcontrolProgramacion.SelectedIndex = 0;
            this.ewtabcontrolProgramacion.Size = new System.Drawing.Size(653, 228);
            this.ewtabcontrolProgramacion.TabIndex = 0;
            this.ewtabcontrolProgramacion.TabStop = false;
            // 
            // tabPageDiariamente
            // 
            this.tabPageDiariamente.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDiariamente.Controls.Add(this.ewlabelDiariamente1);
            this.tabPageDiariamente.Controls.Add(this.ewnupDias);
            this.tabPageDiariamente.Controls.Add(this.ewlabelDiariamente0);
            this.tabPageDiariamente.Location = new System.Drawing.Point(4, 25);
            this.tabPageDiariamente.Name = "tabPageDiariamente";
            this.tabPageDiariamente.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDiariamente.Size = new System.Drawing.Size(645, 199);
            this.tabPageDiariamente.TabIndex = 1;
            this.tabPageDiariamente.Text = "Diariamente";
            // 
            // ewlabelDiariamente1
            // 
            this.ewlabelDiariamente1.AutoSize = true;
            this.ewlabelDiariamente1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDiariamente1.Location = new System.Drawing.Point(172, 21);
            this.ewlabelDiariamente1.Name = "ewlabelDiariamente1";
            this.ewlabelDiariamente1.Size = new System.Drawing.Size(32, 17);
            this.ewlabelDiariamente1.TabIndex = 2;
            this.ewlabelDiariamente1.Text = "días";
            // 
            // ewnupDias
            // 
            this.ewnupDias._ReadOnly = false;
            this.ewnupDias._SelectOnEntry = false;
            this.ewnupDias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnupDias.Location = new System.Drawing.Point(109, 18);
            this.ewnupDias.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.ewnupDias.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ewnupDias.Name = "ewnupDias";
            this.ewnupDias.Size = new System.Drawing.Size(57, 22);
            this.ewnupDias.TabIndex = 1;
            this.ewnupDias.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ewlabelDiariamente0
            // 
            this.ewlabelDiariamente0.AutoSize = true;
            this.ewlabelDiariamente0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDiariamente0.Location = new System.Drawing.Point(17, 21);
            this.ewlabelDiariamente0.Name = "ewlabelDiariamente0";
            this.ewlabelDiariamente0.Size = new System.Drawing.Size(85, 17);
            this.ewlabelDiariamente0.TabIndex = 0;
            this.ewlabelDiariamente0.Text = "Repetir cada:";
            // 
            // tabPageSemanalmente
            // 
            this.tabPageSemanalmente.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSemanalmente.Controls.Add(this.ewradiobuttonGroupSemanalmente);
            this.tabPageSemanalmente.Controls.Add(this.ewlabelSem1);
            this.tabPageSemanalmente.Controls.Add(this.ewnupSemanas);
            this.tabPageSemanalmente.Controls.Add(this.ewlabelSem0);
            this.tabPageSemanalmente.Location = new System.Drawing.Point(4, 25);
            this.tabPageSemanalmente.Name = "tabPageSemanalmente";
            this.tabPageSemanalmente.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSemanalmente.Size = new System.Drawing.Size(645, 199);
            this.tabPageSemanalmente.TabIndex = 2;
            this.tabPageSemanalmente.Text = "Semanalmente";
            // 
            // ewradiobuttonGroupSemanalmente
            // 
            this.ewradiobuttonGroupSemanalmente.AutoScroll = true;
            this.ewradiobuttonGroupSemanalmente.Location = new System.Drawing.Point(20, 47);
            this.ewradiobuttonGroupSemanalmente.Name = "ewradiobuttonGroupSemanalmente";
            this.ewradiobuttonGroupSemanalmente.Size = new System.Drawing.Size(535, 98);
            this.ewradiobuttonGroupSemanalmente.TabIndex = 8;
            // 
            // ewlabelSem1
            // 
            this.ewlabelSem1.AutoSize = true;
            this.ewlabelSem1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelSem1.Location = new System.Drawing.Point(172, 21);
            this.ewlabelSem1.Name = "ewlabelSem1";
            this.ewlabelSem1.Size = new System.Drawing.Size(80, 17);
            this.ewlabelSem1.TabIndex = 5;
            this.ewlabelSem1.Text = "semanas en:";
            // 
            // ewnupSemanas
            // 
            this.ewnupSemanas._ReadOnly = false;
            this.ewnupSemanas._SelectOnEntry = false;
            this.ewnupSemanas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnupSemanas.Location = new System.Drawing.Point(109, 18);
            this.ewnupSemanas.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.ewnupSemanas.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ewnupSemanas.Name = "ewnupSemanas";
            this.ewnupSemanas.Size = new System.Drawing.Size(57, 22);
            this.ewnupSemanas.TabIndex = 7;
            this.ewnupSemanas.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ewlabelSem0
            // 
            this.ewlabelSem0.AutoSize = true;
            this.ewlabelSem0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelSem0.Location = new System.Drawing.Point(17, 21);
            this.ewlabelSem0.Name = "ewlabelSem0";
            this.ewlabelSem0.Size = new System.Drawing.Size(85, 17);
            this.ewlabelSem0.TabIndex = 3;
            this.ewlabelSem0.Text = "Repetir cada:";
            // 
            // tabPageMensualmente
            // 
            this.tabPageMensualmente.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMensualmente.Controls.Add(this.ewtablelayoutpanelMensualmente);
            this.tabPageMensualmente.Location = new System.Drawing.Point(4, 25);
            this.tabPageMensualmente.Name = "tabPageMensualmente";
            this.tabPageMensualmente.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMensualmente.Size = new System.Drawing.Size(645, 199);
            this.tabPageMensualmente.TabIndex = 3;
            this.tabPageMensualmente.Text = "Mensualmente";
            // 
            // ewtablelayoutpanelMensualmente
            // 
            this.ewtablelayoutpanelMensualmente.ColumnCount = 2;
            this.ewtablelayoutpanelMensualmente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.ewtablelayoutpanelMensualmente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.ewtablelayoutpanelMensualmente.Controls.Add(this.ewrbMeses, 0, 0);
            this.ewtablelayoutpanelMensualmente.Controls.Add(this.ewtabcontrolMensualmente, 1, 0);
            this.ewtablelayoutpanelMensualmente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelMensualmente.Location = new System.Drawing.Point(6, 20);
            this.ewtablelayoutpanelMensualmente.Name = "ewtablelayoutpanelMensualmente";
            this.ewtablelayoutpanelMensualmente.RowCount = 1;
            this.ewtablelayoutpanelMensualmente.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelMensualmente.Size = new System.Drawing.Size(629, 173);
            this.ewtablelayoutpanelMensualmente.TabIndex = 3;
            // 
            // ewrbMeses
            // 
            this.ewrbMeses.AutoScroll = true;
            this.ewrbMeses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewrbMeses.Location = new System.Drawing.Point(3, 3);
            this.ewrbMeses.Name = "ewrbMeses";
            this.ewrbMeses.Size = new System.Drawing.Size(245, 167);
            this.ewrbMeses.TabIndex = 1;
            // 
            // ewtabcontrolMensualmente
            // 
            this.ewtabcontrolMensualmente._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolMensualmente.Controls.Add(this.tabPageMDias);
            this.ewtabcontrolMensualmente.Controls.Add(this.tabPageMEl);
            this.ewtabcontrolMensualmente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolMensualmente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrolMensualmente.Location = new System.Drawing.Point(254, 3);
            this.ewtabcontrolMensualmente.Name = "ewtabcontrolMensualmente";
            this.ewtabcontrolMensualmente.SelectedIndex = 0;
            this.ewtabcontrolMensualmente.Size = new System.Drawing.Size(372, 167);
            this.ewtabcontrolMensualmente.TabIndex = 2;
            // 
            // tabPageMDias
            // 
            this.tabPageMDias.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMDias.Controls.Add(this.ewrbDias);
            this.tabPageMDias.Location = new System.Drawing.Point(4, 25);
            this.tabPageMDias.Name = "tabPageMDias";
            this.tabPageMDias.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMDias.Size = new System.Drawing.Size(364, 138);
            this.tabPageMDias.TabIndex = 0;
            this.tabPageMDias.Text = "Dias";
            // 
            // ewrbDias
            // 
            this.ewrbDias.AutoScroll = true;
            this.ewrbDias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewrbDias.Location = new System.Drawing.Point(3, 3);
            this.ewrbDias.Name = "ewrbDias";
            this.ewrbDias.Size = new System.Drawing.Size(358, 132);
            this.ewrbDias.TabIndex = 0;
            // 
            // tabPageMEl
            // 
            this.tabPageMEl.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMEl.Controls.Add(this.ewtablelayoutpanel1);
            this.tabPageMEl.Location = new System.Drawing.Point(4, 25);
            this.tabPageMEl.Name = "tabPageMEl";
            this.tabPageMEl.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMEl.Size = new System.Drawing.Size(364, 138);
            this.tabPageMEl.TabIndex = 1;
            this.tabPageMEl.Text = "El";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewrbEl1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewrbEl2, 0, 2);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(3, 15);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(358, 127);
            this.ewtablelayoutpanel1.TabIndex = 4;
            // 
            // ewpanel2
            // 
            this.ewpanel2.BackColor = System.Drawing.Color.Gray;
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 53);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(352, 1);
            this.ewpanel2.TabIndex = 0;
            // 
            // ewrbEl1
            // 
            this.ewrbEl1.AutoScroll = true;
            this.ewrbEl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewrbEl1.Location = new System.Drawing.Point(3, 3);
            this.ewrbEl1.Name = "ewrbEl1";
            this.ewrbEl1.Size = new System.Drawing.Size(352, 44);
            this.ewrbEl1.TabIndex = 2;
            // 
            // ewrbEl2
            // 
            this.ewrbEl2.AutoScroll = true;
            this.ewrbEl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewrbEl2.Location = new System.Drawing.Point(3, 54);
            this.ewrbEl2.Name = "ewrbEl2";
            this.ewrbEl2.Size = new System.Drawing.Size(352, 70);
            this.ewrbEl2.TabIndex = 3;
            // 
            // ewPanelTituloConfiguracion._Panel
            // 
            this.ewPanelTituloConfiguracion._Panel.AllowDrop = true;
            this.ewPanelTituloConfiguracion._Panel.Controls.Add(this.ewtablelayoutpanelInferior);
            this.ewPanelTituloConfiguracion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloConfiguracion._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloConfiguracion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfiguracion._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloConfiguracion._Panel.Name = "_Panel";
            this.ewPanelTituloConfiguracion._Panel.Size = new System.Drawing.Size(840, 244);
            this.ewPanelTituloConfiguracion._Panel.TabIndex = 1;
            // 
            // ewPanelTituloConfiguracion
            // 
            this.ewPanelTituloConfiguracion._Titulo = "Configuración";
            this.ewPanelTituloConfiguracion.AllowDrop = true;
            this.ewPanelTituloConfiguracion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConfiguracion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloConfiguracion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloConfiguracion.Location = new System.Drawing.Point(6, 298);
            this.ewPanelTituloConfiguracion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloConfiguracion.Name = "ewPanelTituloConfiguracion";
            this.ewPanelTituloConfiguracion.Size = new System.Drawing.Size(840, 244);
            this.ewPanelTituloConfiguracion.TabIndex = 1;
            // 
            // ewtablelayoutpanelInferior
            // 
            this.ewtablelayoutpanelInferior.ColumnCount = 1;
            this.ewtablelayoutpanelInferior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelInferior.Controls.Add(this.ewpanelInferior, 0, 1);
            this.ewtablelayoutpanelInferior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelInferior.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelInferior.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelInferior.Name = "ewtablelayoutpanelInferior";
            this.ewtablelayoutpanelInferior.RowCount = 2;
            this.ewtablelayoutpanelInferior.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelInferior.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelInferior.Size = new System.Drawing.Size(840, 244);
            this.ewtablelayoutpanelInferior.TabIndex = 0;
            // 
            // ewpanelInferior
            // 
            this.ewpanelInferior.Controls.Add(this.ewtablelayoutpanelConfig);
            this.ewpanelInferior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelInferior.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelInferior.Location = new System.Drawing.Point(3, 23);
            this.ewpanelInferior.Name = "ewpanelInferior";
            this.ewpanelInferior.Size = new System.Drawing.Size(834, 218);
            this.ewpanelInferior.TabIndex = 0;
            // 
            // ewtablelayoutpanelConfig
            // 
            this.ewtablelayoutpanelConfig.ColumnCount = 2;
            this.ewtablelayoutpanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelConfig.Controls.Add(this.ewgridConfigVariables, 1, 1);
            this.ewtablelayoutpanelConfig.Controls.Add(this.ewgridConfigCuentas, 0, 1);
            this.ewtablelayoutpanelConfig.Controls.Add(this.ewlabelConfigVariables, 1, 0);
            this.ewtablelayoutpanelConfig.Controls.Add(this.ewlabelConfigCuentas, 0, 0);
            this.ewtablelayoutpanelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelConfig.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelConfig.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelConfig.Name = "ewtablelayoutpanelConfig";
            this.ewtablelayoutpanelConfig.RowCount = 2;
            this.ewtablelayoutpanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelConfig.Size = new System.Drawing.Size(834, 218);
            this.ewtablelayoutpanelConfig.TabIndex = 0;
            // 
            // ewgridConfigVariables
            // 
            this.ewgridConfigVariables._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ewgridConfigVariables._Anadir_Text = "Añadir";
            this.ewgridConfigVariables._Anadir_Visible = false;
            this.ewgridConfigVariables._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewgridConfigVariables._Borrar_Text = "Borrar";
            this.ewgridConfigVariables._Borrar_Visible = false;
            this.ewgridConfigVariables._CurrentCel = null;
            this.ewgridConfigVariables._ManteTRel = null;
            this.ewgridConfigVariables._MostrarBrowMante = false;
            this.ewgridConfigVariables._ReadOnly = false;
            this.ewgridConfigVariables._RecuadroVisible = false;
            this.ewgridConfigVariables._Tactil = false;
            this.ewgridConfigVariables._Texto_Borrar_Registro = "";
            this.ewgridConfigVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridConfigVariables.Location = new System.Drawing.Point(417, 20);
            this.ewgridConfigVariables.Margin = new System.Windows.Forms.Padding(0);
            this.ewgridConfigVariables.Name = "ewgridConfigVariables";
            this.ewgridConfigVariables.Size = new System.Drawing.Size(417, 198);
            this.ewgridConfigVariables.TabIndex = 3;
            // 
            // ewgridConfigCuentas
            // 
            this.ewgridConfigCuentas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ewgridConfigCuentas._Anadir_Text = "Añadir";
            this.ewgridConfigCuentas._Anadir_Visible = false;
            this.ewgridConfigCuentas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewgridConfigCuentas._Borrar_Text = "Borrar";
            this.ewgridConfigCuentas._Borrar_Visible = false;
            this.ewgridConfigCuentas._CurrentCel = null;
            this.ewgridConfigCuentas._ManteTRel = null;
            this.ewgridConfigCuentas._MostrarBrowMante = false;
            this.ewgridConfigCuentas._ReadOnly = false;
            this.ewgridConfigCuentas._RecuadroVisible = false;
            this.ewgridConfigCuentas._Tactil = false;
            this.ewgridConfigCuentas._Texto_Borrar_Registro = "";
            this.ewgridConfigCuentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridConfigCuentas.Location = new System.Drawing.Point(0, 20);
            this.ewgridConfigCuentas.Margin = new System.Windows.Forms.Padding(0);
            this.ewgridConfigCuentas.Name = "ewgridConfigCuentas";
            this.ewgridConfigCuentas.Size = new System.Drawing.Size(417, 198);
            this.ewgridConfigCuentas.TabIndex = 1;
            this.ewgridConfigCuentas._BeforeColChange += new brinoria.objetos.UserControls.Mantegrid._BeforeColChange_Handler(this.EwgridConfigCuentas__BeforeColChange);
            // 
            // ewlabelConfigVariables
            // 
            this.ewlabelConfigVariables.AutoSize = true;
            this.ewlabelConfigVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelConfigVariables.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelConfigVariables.Location = new System.Drawing.Point(417, 0);
            this.ewlabelConfigVariables.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelConfigVariables.Name = "ewlabelConfigVariables";
            this.ewlabelConfigVariables.Size = new System.Drawing.Size(417, 20);
            this.ewlabelConfigVariables.TabIndex = 2;
            this.ewlabelConfigVariables.Text = "Variables";
            this.ewlabelConfigVariables.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelConfigCuentas
            // 
            this.ewlabelConfigCuentas.AutoSize = true;
            this.ewlabelConfigCuentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelConfigCuentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelConfigCuentas.Location = new System.Drawing.Point(0, 0);
            this.ewlabelConfigCuentas.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelConfigCuentas.Name = "ewlabelConfigCuentas";
            this.ewlabelConfigCuentas.Size = new System.Drawing.Size(417, 20);
            this.ewlabelConfigCuentas.TabIndex = 0;
            this.ewlabelConfigCuentas.Text = "Cuentas";
            this.ewlabelConfigCuentas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewbtBorrar
            // 
            this.ewbtBorrar._Tooltip = "";
            this.ewbtBorrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtBorrar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtBorrar.Location = new System.Drawing.Point(141, 562);
            this.ewbtBorrar.Name = "ewbtBorrar";
            this.ewbtBorrar.Size = new System.Drawing.Size(120, 41);
            this.ewbtBorrar.TabIndex = 3;
            this.ewbtBorrar.Text = "&Borrar";
            this.ewbtBorrar.UseVisualStyleBackColor = true;
            this.ewbtBorrar.Click += new System.EventHandler(this.EwbtBorrar_Click);
            // 
            // ewcombobox2
            // 
            this.ewcombobox2._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox2._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcombobox2.FormattingEnabled = true;
            this.ewcombobox2.Location = new System.Drawing.Point(73, 51);
            this.ewcombobox2.Name = "ewcombobox2";
            this.ewcombobox2.Size = new System.Drawing.Size(471, 24);
            this.ewcombobox2.TabIndex = 17;
            // 
            // ewcombobox3
            // 
            this.ewcombobox3._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox3._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcombobox3.FormattingEnabled = true;
            this.ewcombobox3.Location = new System.Drawing.Point(73, 84);
            this.ewcombobox3.Name = "ewcombobox3";
            this.ewcombobox3.Size = new System.Drawing.Size(229, 24);
            this.ewcombobox3.TabIndex = 19;
            // 
            // ewcombobox4
            // 
            this.ewcombobox4._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox4._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcombobox4.FormattingEnabled = true;
            this.ewcombobox4.Location = new System.Drawing.Point(315, 84);
            this.ewcombobox4.Name = "ewcombobox4";
            this.ewcombobox4.Size = new System.Drawing.Size(229, 24);
            this.ewcombobox4.TabIndex = 20;
            // 
            // ewradiobutton5
            // 
            this.ewradiobutton5.AutoSize = true;
            this.ewradiobutton5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobutton5.Location = new System.Drawing.Point(20, 53);
            this.ewradiobutton5.Name = "ewradiobutton5";
            this.ewradiobutton5.Size = new System.Drawing.Size(56, 20);
            this.ewradiobutton5.TabIndex = 16;
            this.ewradiobutton5.TabStop = true;
            this.ewradiobutton5.Text = "Días:";
            this.ewradiobutton5.UseVisualStyleBackColor = true;
            // 
            // ewradiobutton6
            // 
            this.ewradiobutton6.AutoSize = true;
            this.ewradiobutton6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobutton6.Location = new System.Drawing.Point(20, 88);
            this.ewradiobutton6.Name = "ewradiobutton6";
            this.ewradiobutton6.Size = new System.Drawing.Size(42, 20);
            this.ewradiobutton6.TabIndex = 18;
            this.ewradiobutton6.TabStop = true;
            this.ewradiobutton6.Text = "El:";
            this.ewradiobutton6.UseVisualStyleBackColor = true;
            // 
            // ewcbHabilitado
            // 
            this.ewcbHabilitado._GuardarEnSettings = false;
            this.ewcbHabilitado._OpcionConfiguracion = "";
            this.ewcbHabilitado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcbHabilitado.AutoSize = true;
            this.ewcbHabilitado.Checked = true;
            this.ewcbHabilitado.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcbHabilitado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbHabilitado.Location = new System.Drawing.Point(768, 3);
            this.ewcbHabilitado.Name = "ewcbHabilitado";
            this.ewcbHabilitado.Size = new System.Drawing.Size(84, 20);
            this.ewcbHabilitado.TabIndex = 0;
            this.ewcbHabilitado.TabStop = false;
            this.ewcbHabilitado.Text = "Habilitado";
            this.ewcbHabilitado.UseVisualStyleBackColor = true;
            // 
            // ewcheckbox2
            // 
            this.ewcheckbox2._GuardarEnSettings = false;
            this.ewcheckbox2._OpcionConfiguracion = "";
            this.ewcheckbox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcheckbox2.AutoSize = true;
            this.ewcheckbox2.Checked = true;
            this.ewcheckbox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckbox2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckbox2.Location = new System.Drawing.Point(701, 3);
            this.ewcheckbox2.Name = "ewcheckbox2";
            this.ewcheckbox2.Size = new System.Drawing.Size(84, 20);
            this.ewcheckbox2.TabIndex = 5;
            this.ewcheckbox2.Text = "Habilitado";
            this.ewcheckbox2.UseVisualStyleBackColor = true;
            // 
            // frmAsientosPredefinidosProgramador
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 621);
            this.Controls.Add(this.ewcbHabilitado);
            this.Controls.Add(this.ewbtBorrar);
            this.Controls.Add(this.ewbtNuevo);
            this.Controls.Add(this.ewtablelayoutpanelPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmAsientosPredefinidosProgramador";
            this.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.Text = "Programación de asientos predefinidos";
            this.Controls.SetChildIndex(this.ewtablelayoutpanelPrincipal, 0);
            this.Controls.SetChildIndex(this.ewbtNuevo, 0);
            this.Controls.SetChildIndex(this.ewbtBorrar, 0);
            this.Controls.SetChildIndex(this.ewcbHabilitado, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanelPrincipal.ResumeLayout(false);
            this.ewPanelTituloProgramacion._Panel.ResumeLayout(false);
            this.ewPanelTituloProgramacion.ResumeLayout(false);
            this.ewtablelayoutpanelSuperior.ResumeLayout(false);
            this.ewpanelProgramacion.ResumeLayout(false);
            this.ewpanelProgramacion.PerformLayout();
            this.ewradiobuttonGroupCuando.ResumeLayout(false);
            this.ewradiobuttonGroupCuando.PerformLayout();
            this.ewtablelayoutpanelProgramacion.ResumeLayout(false);
            this.ewtabcontrolProgramacion.ResumeLayout(false);
            this.tabPageDiariamente.ResumeLayout(false);
            this.tabPageDiariamente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnupDias)).EndInit();
            this.tabPageSemanalmente.ResumeLayout(false);
            this.tabPageSemanalmente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnupSemanas)).EndInit();
            this.tabPageMensualmente.ResumeLayout(false);
            this.ewtablelayoutpanelMensualmente.ResumeLayout(false);
            this.ewtabcontrolMensualmente.ResumeLayout(false);
            this.tabPageMDias.ResumeLayout(false);
            this.tabPageMEl.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTituloConfiguracion._Panel.ResumeLayout(false);
            this.ewPanelTituloConfiguracion.ResumeLayout(false);
            this.ewtablelayoutpanelInferior.ResumeLayout(false);
            this.ewpanelInferior.ResumeLayout(false);
            this.ewtablelayoutpanelConfig.ResumeLayout(false);
            this.ewtablelayoutpanelConfig.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewbutton ewbtNuevo;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelPrincipal;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloProgramacion;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelSuperior;
        private brinoria.objetos.ewradiobuttonGroup ewradiobuttonGroupCuando;
        private brinoria.objetos.ewradiobutton ewrbMensualmente;
        private brinoria.objetos.ewradiobutton ewrbSemanalmente;
        private brinoria.objetos.ewradiobutton ewrbDiariamente;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelProgramacion;
        private brinoria.objetos.ewpanel ewpanelProgramacion;
        private brinoria.objetos.ewdate ewdateExpiracion;
        private brinoria.objetos.ewlabel ewlabelExpiracion;
        private brinoria.objetos.ewdate ewdateInicio;
        private brinoria.objetos.ewlabel ewlabelInicio;
        private brinoria.objetos.ewtabcontrol ewtabcontrolProgramacion;
        private System.Windows.Forms.TabPage tabPageDiariamente;
        private System.Windows.Forms.TabPage tabPageSemanalmente;
        private System.Windows.Forms.TabPage tabPageMensualmente;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConfiguracion;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelInferior;
        private brinoria.objetos.ewpanel ewpanelInferior;
        private brinoria.objetos.ewlabel ewlabelDiariamente1;
        private brinoria.objetos.ewnumericupdown ewnupDias;
        private brinoria.objetos.ewlabel ewlabelDiariamente0;
        private brinoria.objetos.ewlabel ewlabelSem1;
        private brinoria.objetos.ewnumericupdown ewnupSemanas;
        private brinoria.objetos.ewlabel ewlabelSem0;
        private brinoria.objetos.ewbutton ewbtBorrar;
        private brinoria.objetos.ewcombobox ewcombobox2;
        private brinoria.objetos.ewcombobox ewcombobox3;
        private brinoria.objetos.ewcombobox ewcombobox4;
        private brinoria.objetos.ewradiobutton ewradiobutton5;
        private brinoria.objetos.ewradiobutton ewradiobutton6;
        private brinoria.objetos.ewFlowLayoutPanel ewrbMeses;
        private brinoria.objetos.ewtabcontrol ewtabcontrolMensualmente;
        private System.Windows.Forms.TabPage tabPageMDias;
        private System.Windows.Forms.TabPage tabPageMEl;
        private brinoria.objetos.ewFlowLayoutPanel ewrbDias;
        private brinoria.objetos.ewFlowLayoutPanel ewrbEl1;
        private brinoria.objetos.ewFlowLayoutPanel ewrbEl2;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewcheckbox ewcbHabilitado;
        private brinoria.objetos.ewcheckbox ewcheckbox2;
        private brinoria.objetos.ewFlowLayoutPanel ewradiobuttonGroupSemanalmente;
        private brinoria.objetos.ewtextbox ewtbNombre;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelConfig;
        private brinoria.objetos.UserControls.Mantegrid ewgridConfigVariables;
        private brinoria.objetos.ewlabel ewlabelConfigVariables;
        private brinoria.objetos.UserControls.Mantegrid ewgridConfigCuentas;
        private brinoria.objetos.ewlabel ewlabelConfigCuentas;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelMensualmente;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewcheckbox ewcbSiempre;
    }
}
