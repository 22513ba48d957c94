namespace brinoria.usuario.Forms
{
    partial class frmAccesoGruposEmpresa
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccesoGruposEmpresa));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewgrid1 = new brinoria.objetos.ewgrid();
            this.ewgridEmpresas = new brinoria.objetos.ewgrid();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewtextboxEmpresa = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtextbox1 = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.btnGrupos = new brinoria.objetos.ewbutton();
            this.btnEmpresas = new brinoria.objetos.ewbutton();
            this.splitContainer = new brinoria.objetos.ewsplitcontainer();
            this.ewSplitFiltros = new brinoria.objetos.ewsplitcontainer();
            this.btResetFiltros = new brinoria.objetos.ewbutton();
            this.txtFiltroNombreEmpresa = new brinoria.objetos.ewtextbox();
            this.lblNombreGrupo = new brinoria.objetos.ewlabel();
            this.txtFiltroCodigoEmpresa = new brinoria.objetos.ewtextbox();
            this.lblCodigoEmpresa = new brinoria.objetos.ewlabel();
            this.btAplicar = new brinoria.objetos.ewbutton();
            this.txtFiltroEmail = new brinoria.objetos.ewtextbox();
            this.lblEmail = new brinoria.objetos.ewlabel();
            this.txtFiltroTelefono = new brinoria.objetos.ewtextbox();
            this.lblTelefono = new brinoria.objetos.ewlabel();
            this.txtFiltroRazon = new brinoria.objetos.ewtextbox();
            this.lblFiltroRazon = new brinoria.objetos.ewlabel();
            this.txtFiltroCif = new brinoria.objetos.ewtextbox();
            this.lblFiltroCif = new brinoria.objetos.ewlabel();
            this.txtFiltroEjer = new brinoria.objetos.ewtextbox();
            this.lblFiltroEjer = new brinoria.objetos.ewlabel();
            this.txtFiltroCodigo = new brinoria.objetos.ewtextbox();
            this.lblFiltroCodigo = new brinoria.objetos.ewlabel();
            this.txtFiltroNombre = new brinoria.objetos.ewtextbox();
            this.lblFiltroNombre = new brinoria.objetos.ewlabel();
            this.lblFiltrosTitulo = new brinoria.objetos.ewlabel();
            this.btCloseFiltros = new brinoria.objetos.ewbutton();
            this.btFiltros = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEmpresas)).BeginInit();
            this.ewpanel2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewSplitFiltros)).BeginInit();
            this.ewSplitFiltros.Panel1.SuspendLayout();
            this.ewSplitFiltros.Panel2.SuspendLayout();
            this.ewSplitFiltros.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(805, 595);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(625, 545);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(680, 595);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewgridEmpresas, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewgrid1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 57.14285F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.85715F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(619, 589);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // ewgrid1
            // 
            this.ewgrid1._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid1.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgrid1.EnableHeadersVisualStyles = false;
            this.ewgrid1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgrid1.Location = new System.Drawing.Point(3, 63);
            this.ewgrid1.Name = "ewgrid1";
            this.ewgrid1.RowHeadersVisible = false;
            this.ewgrid1.Size = new System.Drawing.Size(613, 261);
            this.ewgrid1.TabIndex = 1;
            this.ewgrid1.CurrentCellChanged += new System.EventHandler(this.ewgrid1_CurrentCellChanged);
            // 
            // ewgridEmpresas
            // 
            this.ewgridEmpresas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEmpresas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEmpresas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridEmpresas.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridEmpresas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridEmpresas.EnableHeadersVisualStyles = false;
            this.ewgridEmpresas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridEmpresas.Location = new System.Drawing.Point(3, 390);
            this.ewgridEmpresas.Name = "ewgridEmpresas";
            this.ewgridEmpresas.RowHeadersVisible = false;
            this.ewgridEmpresas.Size = new System.Drawing.Size(613, 196);
            this.ewgridEmpresas.TabIndex = 6;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewtextboxEmpresa);
            this.ewpanel2.Controls.Add(this.ewlabel2);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 330);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(613, 54);
            this.ewpanel2.TabIndex = 5;
            // 
            // ewtextboxEmpresa
            // 
            this.ewtextboxEmpresa._CanChangeStyle = false;
            this.ewtextboxEmpresa._NoMostrarTecladoTactil = false;
            this.ewtextboxEmpresa._PasswordChar = '\0';
            this.ewtextboxEmpresa._SoloNumeros = false;
            this.ewtextboxEmpresa._Tactil_Teclat_Numeric = false;
            this.ewtextboxEmpresa._Tooltip = "";
            this.ewtextboxEmpresa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxEmpresa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxEmpresa.Location = new System.Drawing.Point(108, 16);
            this.ewtextboxEmpresa.Name = "ewtextboxEmpresa";
            this.ewtextboxEmpresa.ReadOnly = true;
            this.ewtextboxEmpresa.Size = new System.Drawing.Size(498, 22);
            this.ewtextboxEmpresa.TabIndex = 1;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(7, 19);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(99, 16);
            this.ewlabel2.TabIndex = 0;
            this.ewlabel2.Text = "Empresa actual";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtextbox1);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(613, 54);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewtextbox1
            // 
            this.ewtextbox1._CanChangeStyle = false;
            this.ewtextbox1._NoMostrarTecladoTactil = false;
            this.ewtextbox1._PasswordChar = '\0';
            this.ewtextbox1._SoloNumeros = false;
            this.ewtextbox1._Tactil_Teclat_Numeric = false;
            this.ewtextbox1._Tooltip = "";
            this.ewtextbox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextbox1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextbox1.Location = new System.Drawing.Point(108, 16);
            this.ewtextbox1.Name = "ewtextbox1";
            this.ewtextbox1.ReadOnly = true;
            this.ewtextbox1.Size = new System.Drawing.Size(498, 22);
            this.ewtextbox1.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(20, 19);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(82, 16);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Grupo actual";
            // 
            // btnGrupos
            // 
            this.btnGrupos._Tooltip = "";
            this.btnGrupos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGrupos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnGrupos.Location = new System.Drawing.Point(433, 598);
            this.btnGrupos.Name = "btnGrupos";
            this.btnGrupos.Size = new System.Drawing.Size(116, 40);
            this.btnGrupos.TabIndex = 13;
            this.btnGrupos.Text = "Grupo";
            this.btnGrupos.UseVisualStyleBackColor = true;
            this.btnGrupos.Click += new System.EventHandler(this.btnGrupos_Click);
            // 
            // btnEmpresas
            // 
            this.btnEmpresas._Tooltip = "";
            this.btnEmpresas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmpresas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnEmpresas.Location = new System.Drawing.Point(556, 598);
            this.btnEmpresas.Name = "btnEmpresas";
            this.btnEmpresas.Size = new System.Drawing.Size(117, 40);
            this.btnEmpresas.TabIndex = 13;
            this.btnEmpresas.Text = "Empresa";
            this.btnEmpresas.UseVisualStyleBackColor = true;
            this.btnEmpresas.Click += new System.EventHandler(this.btnEmpresas_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.ewSplitFiltros);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.ewtablelayoutpanel1);
            this.splitContainer.Size = new System.Drawing.Size(925, 589);
            this.splitContainer.SplitterDistance = 302;
            this.splitContainer.TabIndex = 2;
            // 
            // ewSplitFiltros
            // 
            this.ewSplitFiltros.BackColor = System.Drawing.Color.White;
            this.ewSplitFiltros.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewSplitFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewSplitFiltros.Location = new System.Drawing.Point(0, 0);
            this.ewSplitFiltros.Name = "ewSplitFiltros";
            // 
            // ewSplitFiltros.Panel1
            // 
            this.ewSplitFiltros.Panel1.Controls.Add(this.btFiltros);
            this.ewSplitFiltros.Panel1Collapsed = true;
            // 
            // ewSplitFiltros.Panel2
            // 
            this.ewSplitFiltros.Panel2.AutoScroll = true;
            this.ewSplitFiltros.Panel2.Controls.Add(this.btResetFiltros);
            this.ewSplitFiltros.Panel2.Controls.Add(this.txtFiltroNombreEmpresa);
            this.ewSplitFiltros.Panel2.Controls.Add(this.lblNombreGrupo);
            this.ewSplitFiltros.Panel2.Controls.Add(this.txtFiltroCodigoEmpresa);
            this.ewSplitFiltros.Panel2.Controls.Add(this.lblCodigoEmpresa);
            this.ewSplitFiltros.Panel2.Controls.Add(this.btAplicar);
            this.ewSplitFiltros.Panel2.Controls.Add(this.txtFiltroEmail);
            this.ewSplitFiltros.Panel2.Controls.Add(this.lblEmail);
            this.ewSplitFiltros.Panel2.Controls.Add(this.txtFiltroTelefono);
            this.ewSplitFiltros.Panel2.Controls.Add(this.lblTelefono);
            this.ewSplitFiltros.Panel2.Controls.Add(this.txtFiltroRazon);
            this.ewSplitFiltros.Panel2.Controls.Add(this.lblFiltroRazon);
            this.ewSplitFiltros.Panel2.Controls.Add(this.txtFiltroCif);
            this.ewSplitFiltros.Panel2.Controls.Add(this.lblFiltroCif);
            this.ewSplitFiltros.Panel2.Controls.Add(this.txtFiltroEjer);
            this.ewSplitFiltros.Panel2.Controls.Add(this.lblFiltroEjer);
            this.ewSplitFiltros.Panel2.Controls.Add(this.txtFiltroCodigo);
            this.ewSplitFiltros.Panel2.Controls.Add(this.lblFiltroCodigo);
            this.ewSplitFiltros.Panel2.Controls.Add(this.txtFiltroNombre);
            this.ewSplitFiltros.Panel2.Controls.Add(this.lblFiltroNombre);
            this.ewSplitFiltros.Panel2.Controls.Add(this.lblFiltrosTitulo);
            this.ewSplitFiltros.Panel2.Controls.Add(this.btCloseFiltros);
            this.ewSplitFiltros.Size = new System.Drawing.Size(302, 589);
            this.ewSplitFiltros.SplitterDistance = 192;
            this.ewSplitFiltros.TabIndex = 0;
            // 
            // btResetFiltros
            // 
            this.btResetFiltros._Tooltip = "";
            this.btResetFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btResetFiltros.Location = new System.Drawing.Point(143, 544);
            this.btResetFiltros.Name = "btResetFiltros";
            this.btResetFiltros.Size = new System.Drawing.Size(107, 36);
            this.btResetFiltros.TabIndex = 11;
            this.btResetFiltros.Text = "Borrar filtros";
            this.btResetFiltros.UseVisualStyleBackColor = true;
            this.btResetFiltros.Click += new System.EventHandler(this.btResetFiltros_Click);
            // 
            // txtFiltroNombreEmpresa
            // 
            this.txtFiltroNombreEmpresa._CanChangeStyle = false;
            this.txtFiltroNombreEmpresa._NoMostrarTecladoTactil = false;
            this.txtFiltroNombreEmpresa._PasswordChar = '\0';
            this.txtFiltroNombreEmpresa._SoloNumeros = false;
            this.txtFiltroNombreEmpresa._Tactil_Teclat_Numeric = false;
            this.txtFiltroNombreEmpresa._Tooltip = "";
            this.txtFiltroNombreEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroNombreEmpresa.Location = new System.Drawing.Point(29, 286);
            this.txtFiltroNombreEmpresa.Name = "txtFiltroNombreEmpresa";
            this.txtFiltroNombreEmpresa.Size = new System.Drawing.Size(222, 24);
            this.txtFiltroNombreEmpresa.TabIndex = 5;
            // 
            // lblNombreGrupo
            // 
            this.lblNombreGrupo.AutoSize = true;
            this.lblNombreGrupo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblNombreGrupo.Location = new System.Drawing.Point(26, 267);
            this.lblNombreGrupo.Name = "lblNombreGrupo";
            this.lblNombreGrupo.Size = new System.Drawing.Size(124, 15);
            this.lblNombreGrupo.TabIndex = 19;
            this.lblNombreGrupo.Text = "5.- Nombre (empresa)";
            // 
            // txtFiltroCodigoEmpresa
            // 
            this.txtFiltroCodigoEmpresa._CanChangeStyle = false;
            this.txtFiltroCodigoEmpresa._NoMostrarTecladoTactil = false;
            this.txtFiltroCodigoEmpresa._PasswordChar = '\0';
            this.txtFiltroCodigoEmpresa._SoloNumeros = false;
            this.txtFiltroCodigoEmpresa._Tactil_Teclat_Numeric = false;
            this.txtFiltroCodigoEmpresa._Tooltip = "";
            this.txtFiltroCodigoEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroCodigoEmpresa.Location = new System.Drawing.Point(29, 230);
            this.txtFiltroCodigoEmpresa.Name = "txtFiltroCodigoEmpresa";
            this.txtFiltroCodigoEmpresa.Size = new System.Drawing.Size(221, 24);
            this.txtFiltroCodigoEmpresa.TabIndex = 4;
            // 
            // lblCodigoEmpresa
            // 
            this.lblCodigoEmpresa.AutoSize = true;
            this.lblCodigoEmpresa.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblCodigoEmpresa.Location = new System.Drawing.Point(26, 211);
            this.lblCodigoEmpresa.Name = "lblCodigoEmpresa";
            this.lblCodigoEmpresa.Size = new System.Drawing.Size(119, 15);
            this.lblCodigoEmpresa.TabIndex = 16;
            this.lblCodigoEmpresa.Text = "4.- Código (empresa)";
            // 
            // btAplicar
            // 
            this.btAplicar._Tooltip = "";
            this.btAplicar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAplicar.Location = new System.Drawing.Point(29, 544);
            this.btAplicar.Name = "btAplicar";
            this.btAplicar.Size = new System.Drawing.Size(108, 36);
            this.btAplicar.TabIndex = 10;
            this.btAplicar.Text = "Aplicar filtros";
            this.btAplicar.UseVisualStyleBackColor = true;
            this.btAplicar.Click += new System.EventHandler(this.btAplicar_Click);
            // 
            // txtFiltroEmail
            // 
            this.txtFiltroEmail._CanChangeStyle = false;
            this.txtFiltroEmail._NoMostrarTecladoTactil = false;
            this.txtFiltroEmail._PasswordChar = '\0';
            this.txtFiltroEmail._SoloNumeros = false;
            this.txtFiltroEmail._Tactil_Teclat_Numeric = false;
            this.txtFiltroEmail._Tooltip = "";
            this.txtFiltroEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroEmail.Location = new System.Drawing.Point(29, 509);
            this.txtFiltroEmail.Name = "txtFiltroEmail";
            this.txtFiltroEmail.Size = new System.Drawing.Size(221, 24);
            this.txtFiltroEmail.TabIndex = 9;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblEmail.Location = new System.Drawing.Point(26, 489);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(109, 15);
            this.lblEmail.TabIndex = 15;
            this.lblEmail.Text = "9.- Email (empresa)";
            // 
            // txtFiltroTelefono
            // 
            this.txtFiltroTelefono._CanChangeStyle = false;
            this.txtFiltroTelefono._NoMostrarTecladoTactil = false;
            this.txtFiltroTelefono._PasswordChar = '\0';
            this.txtFiltroTelefono._SoloNumeros = false;
            this.txtFiltroTelefono._Tactil_Teclat_Numeric = false;
            this.txtFiltroTelefono._Tooltip = "";
            this.txtFiltroTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroTelefono.Location = new System.Drawing.Point(29, 452);
            this.txtFiltroTelefono.Name = "txtFiltroTelefono";
            this.txtFiltroTelefono.Size = new System.Drawing.Size(221, 24);
            this.txtFiltroTelefono.TabIndex = 8;
            // 
            // lblTelefono
            // 
            this.lblTelefono.AutoSize = true;
            this.lblTelefono.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblTelefono.Location = new System.Drawing.Point(26, 432);
            this.lblTelefono.Name = "lblTelefono";
            this.lblTelefono.Size = new System.Drawing.Size(127, 15);
            this.lblTelefono.TabIndex = 13;
            this.lblTelefono.Text = "8.- Teléfono (empresa)";
            // 
            // txtFiltroRazon
            // 
            this.txtFiltroRazon._CanChangeStyle = false;
            this.txtFiltroRazon._NoMostrarTecladoTactil = false;
            this.txtFiltroRazon._PasswordChar = '\0';
            this.txtFiltroRazon._SoloNumeros = false;
            this.txtFiltroRazon._Tactil_Teclat_Numeric = false;
            this.txtFiltroRazon._Tooltip = "";
            this.txtFiltroRazon.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroRazon.Location = new System.Drawing.Point(29, 396);
            this.txtFiltroRazon.Name = "txtFiltroRazon";
            this.txtFiltroRazon.Size = new System.Drawing.Size(221, 24);
            this.txtFiltroRazon.TabIndex = 7;
            // 
            // lblFiltroRazon
            // 
            this.lblFiltroRazon.AutoSize = true;
            this.lblFiltroRazon.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblFiltroRazon.Location = new System.Drawing.Point(26, 376);
            this.lblFiltroRazon.Name = "lblFiltroRazon";
            this.lblFiltroRazon.Size = new System.Drawing.Size(145, 15);
            this.lblFiltroRazon.TabIndex = 11;
            this.lblFiltroRazon.Text = "7.- Razón social (empresa)";
            // 
            // txtFiltroCif
            // 
            this.txtFiltroCif._CanChangeStyle = false;
            this.txtFiltroCif._NoMostrarTecladoTactil = false;
            this.txtFiltroCif._PasswordChar = '\0';
            this.txtFiltroCif._SoloNumeros = false;
            this.txtFiltroCif._Tactil_Teclat_Numeric = false;
            this.txtFiltroCif._Tooltip = "";
            this.txtFiltroCif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroCif.Location = new System.Drawing.Point(29, 341);
            this.txtFiltroCif.Name = "txtFiltroCif";
            this.txtFiltroCif.Size = new System.Drawing.Size(221, 24);
            this.txtFiltroCif.TabIndex = 6;
            // 
            // lblFiltroCif
            // 
            this.lblFiltroCif.AutoSize = true;
            this.lblFiltroCif.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblFiltroCif.Location = new System.Drawing.Point(26, 322);
            this.lblFiltroCif.Name = "lblFiltroCif";
            this.lblFiltroCif.Size = new System.Drawing.Size(97, 15);
            this.lblFiltroCif.TabIndex = 9;
            this.lblFiltroCif.Text = "6.- CIF (empresa)";
            // 
            // txtFiltroEjer
            // 
            this.txtFiltroEjer._CanChangeStyle = false;
            this.txtFiltroEjer._NoMostrarTecladoTactil = false;
            this.txtFiltroEjer._PasswordChar = '\0';
            this.txtFiltroEjer._SoloNumeros = false;
            this.txtFiltroEjer._Tactil_Teclat_Numeric = false;
            this.txtFiltroEjer._Tooltip = "";
            this.txtFiltroEjer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroEjer.Location = new System.Drawing.Point(28, 174);
            this.txtFiltroEjer.Name = "txtFiltroEjer";
            this.txtFiltroEjer.Size = new System.Drawing.Size(223, 24);
            this.txtFiltroEjer.TabIndex = 3;
            // 
            // lblFiltroEjer
            // 
            this.lblFiltroEjer.AutoSize = true;
            this.lblFiltroEjer.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblFiltroEjer.Location = new System.Drawing.Point(25, 155);
            this.lblFiltroEjer.Name = "lblFiltroEjer";
            this.lblFiltroEjer.Size = new System.Drawing.Size(111, 15);
            this.lblFiltroEjer.TabIndex = 7;
            this.lblFiltroEjer.Text = "3.- Ejercicio (grupo)";
            // 
            // txtFiltroCodigo
            // 
            this.txtFiltroCodigo._CanChangeStyle = false;
            this.txtFiltroCodigo._NoMostrarTecladoTactil = false;
            this.txtFiltroCodigo._PasswordChar = '\0';
            this.txtFiltroCodigo._SoloNumeros = false;
            this.txtFiltroCodigo._Tactil_Teclat_Numeric = false;
            this.txtFiltroCodigo._Tooltip = "";
            this.txtFiltroCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroCodigo.Location = new System.Drawing.Point(28, 64);
            this.txtFiltroCodigo.Name = "txtFiltroCodigo";
            this.txtFiltroCodigo.Size = new System.Drawing.Size(222, 24);
            this.txtFiltroCodigo.TabIndex = 1;
            // 
            // lblFiltroCodigo
            // 
            this.lblFiltroCodigo.AutoSize = true;
            this.lblFiltroCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblFiltroCodigo.Location = new System.Drawing.Point(25, 45);
            this.lblFiltroCodigo.Name = "lblFiltroCodigo";
            this.lblFiltroCodigo.Size = new System.Drawing.Size(106, 15);
            this.lblFiltroCodigo.TabIndex = 4;
            this.lblFiltroCodigo.Text = "1.- Código (grupo)";
            // 
            // txtFiltroNombre
            // 
            this.txtFiltroNombre._CanChangeStyle = false;
            this.txtFiltroNombre._NoMostrarTecladoTactil = false;
            this.txtFiltroNombre._PasswordChar = '\0';
            this.txtFiltroNombre._SoloNumeros = false;
            this.txtFiltroNombre._Tactil_Teclat_Numeric = false;
            this.txtFiltroNombre._Tooltip = "";
            this.txtFiltroNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroNombre.Location = new System.Drawing.Point(28, 118);
            this.txtFiltroNombre.Name = "txtFiltroNombre";
            this.txtFiltroNombre.Size = new System.Drawing.Size(222, 24);
            this.txtFiltroNombre.TabIndex = 2;
            // 
            // lblFiltroNombre
            // 
            this.lblFiltroNombre.AutoSize = true;
            this.lblFiltroNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblFiltroNombre.Location = new System.Drawing.Point(25, 99);
            this.lblFiltroNombre.Name = "lblFiltroNombre";
            this.lblFiltroNombre.Size = new System.Drawing.Size(111, 15);
            this.lblFiltroNombre.TabIndex = 3;
            this.lblFiltroNombre.Text = "2.- Nombre (grupo)";
            // 
            // lblFiltrosTitulo
            // 
            this.lblFiltrosTitulo.AutoSize = true;
            this.lblFiltrosTitulo.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Bold);
            this.lblFiltrosTitulo.Location = new System.Drawing.Point(22, 15);
            this.lblFiltrosTitulo.Name = "lblFiltrosTitulo";
            this.lblFiltrosTitulo.Size = new System.Drawing.Size(60, 23);
            this.lblFiltrosTitulo.TabIndex = 1;
            this.lblFiltrosTitulo.Text = "Filtros";
            // 
            // btCloseFiltros
            // 
            this.btCloseFiltros._Tooltip = "";
            this.btCloseFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCloseFiltros.FlatAppearance.BorderSize = 0;
            this.btCloseFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCloseFiltros.Location = new System.Drawing.Point(241, 8);
            this.btCloseFiltros.Name = "btCloseFiltros";
            this.btCloseFiltros.Size = new System.Drawing.Size(49, 50);
            this.btCloseFiltros.TabIndex = 0;
            this.btCloseFiltros.UseVisualStyleBackColor = true;
            this.btCloseFiltros.Click += new System.EventHandler(this.btCloseFiltros_Click);
            // 
            // btFiltros
            // 
            this.btFiltros._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btFiltros._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btFiltros._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            this.btFiltros._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btFiltros._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btFiltros._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            this.btFiltros._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btFiltros._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btFiltros._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            this.btFiltros._Tooltip = "";
            this.btFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btFiltros.Location = new System.Drawing.Point(0, 3);
            this.btFiltros.Name = "btFiltros";
            this.btFiltros.Size = new System.Drawing.Size(75, 75);
            this.btFiltros.TabIndex = 0;
            this.btFiltros.Text = "Filtros";
            this.btFiltros.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btFiltros.UseVisualStyleBackColor = true;
            this.btFiltros.Click += new System.EventHandler(this.btFiltros_Click);
            // 
            // frmAccesoGruposEmpresa
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(927, 646);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.btnGrupos);
            this.Controls.Add(this.btnEmpresas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(500, 360);
            this.Name = "frmAccesoGruposEmpresa";
            this.Text = "Selección de grupos de empresa";
            this.Controls.SetChildIndex(this.btnEmpresas, 0);
            this.Controls.SetChildIndex(this.btnGrupos, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.splitContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEmpresas)).EndInit();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ewSplitFiltros.Panel1.ResumeLayout(false);
            this.ewSplitFiltros.Panel2.ResumeLayout(false);
            this.ewSplitFiltros.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewSplitFiltros)).EndInit();
            this.ewSplitFiltros.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtextbox ewtextbox1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewgrid ewgrid1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewtextbox ewtextboxEmpresa;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewgrid ewgridEmpresas;
        private brinoria.objetos.ewbutton btnGrupos;
        private brinoria.objetos.ewbutton btnEmpresas;
        private brinoria.objetos.ewsplitcontainer splitContainer;
        private brinoria.objetos.ewsplitcontainer ewSplitFiltros;
        private brinoria.objetos.ewbutton btCloseFiltros;
        private brinoria.objetos.ewlabel lblFiltrosTitulo;
        private brinoria.objetos.ewlabel lblFiltroNombre;
        private brinoria.objetos.ewtextbox txtFiltroNombre;
        private brinoria.objetos.ewtextbox txtFiltroCodigo;
        private brinoria.objetos.ewlabel lblFiltroCodigo;
        private brinoria.objetos.ewtextbox txtFiltroEjer;
        private brinoria.objetos.ewlabel lblFiltroEjer;
        private brinoria.objetos.ewtextbox txtFiltroCif;
        private brinoria.objetos.ewlabel lblFiltroCif;
        private brinoria.objetos.ewtextbox txtFiltroRazon;
        private brinoria.objetos.ewlabel lblFiltroRazon;
        private brinoria.objetos.ewtextbox txtFiltroTelefono;
        private brinoria.objetos.ewlabel lblTelefono;
        private brinoria.objetos.ewtextbox txtFiltroEmail;
        private brinoria.objetos.ewlabel lblEmail;
        private brinoria.objetos.ewbutton btAplicar;
        private brinoria.objetos.ewtextbox txtFiltroNombreEmpresa;
        private brinoria.objetos.ewlabel lblNombreGrupo;
        private brinoria.objetos.ewtextbox txtFiltroCodigoEmpresa;
        private brinoria.objetos.ewlabel lblCodigoEmpresa;
        private brinoria.objetos.ewbutton btResetFiltros;
        private brinoria.objetos.ewbutton btFiltros;
    }
}
