namespace brinoria.usuario.Forms
{
    partial class frmAccesoEmpresa
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is not null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewgrid1 = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtextbox1 = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.splitBase = new brinoria.objetos.ewsplitcontainer();
            this.ewSplitFiltros = new brinoria.objetos.ewsplitcontainer();
            this.btFiltros = new brinoria.objetos.ewbutton();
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
            this.lblFiltrosTitulo = new brinoria.objetos.ewlabel();
            this.btCloseFiltros = new brinoria.objetos.ewbutton();
            this.btnEmpresas = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).BeginInit();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitBase)).BeginInit();
            this.splitBase.Panel1.SuspendLayout();
            this.splitBase.Panel2.SuspendLayout();
            this.splitBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewSplitFiltros)).BeginInit();
            this.ewSplitFiltros.Panel1.SuspendLayout();
            this.ewSplitFiltros.Panel2.SuspendLayout();
            this.ewSplitFiltros.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(647, 407);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(482, 372);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(522, 407);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewgrid1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(469, 401);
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
            this.ewgrid1.Size = new System.Drawing.Size(463, 275);
            this.ewgrid1.TabIndex = 1;
            this.ewgrid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ewgrid1_MouseDoubleClick);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtextbox1);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(463, 54);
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
            this.ewtextbox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextbox1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextbox1.Location = new System.Drawing.Point(125, 16);
            this.ewtextbox1.Name = "ewtextbox1";
            this.ewtextbox1.ReadOnly = true;
            this.ewtextbox1.Size = new System.Drawing.Size(335, 22);
            this.ewtextbox1.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(20, 19);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(99, 16);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Empresa actual";
            // 
            // splitBase
            // 
            this.splitBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitBase.Location = new System.Drawing.Point(0, 0);
            this.splitBase.Name = "splitBase";
            this.splitBase.Panel1.Controls.Add(this.ewSplitFiltros);
            this.splitBase.Panel2.Controls.Add(this.ewtablelayoutpanel1);
            this.splitBase.Size = new System.Drawing.Size(767, 401);
            this.splitBase.SplitterDistance = 294;
            this.splitBase.TabIndex = 2;
            // 
            // ewSplitFiltros
            // 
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
            this.ewSplitFiltros.Panel2.Controls.Add(this.lblFiltrosTitulo);
            this.ewSplitFiltros.Panel2.Controls.Add(this.btCloseFiltros);
            this.ewSplitFiltros.Size = new System.Drawing.Size(294, 401);
            this.ewSplitFiltros.SplitterDistance = 87;
            this.ewSplitFiltros.TabIndex = 0;
            // 
            // btFiltros
            // 
            this.btFiltros._Tooltip = "";
            this.btFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btFiltros.Location = new System.Drawing.Point(3, 3);
            this.btFiltros.Name = "btFiltros";
            this.btFiltros.Size = new System.Drawing.Size(75, 75);
            this.btFiltros.TabIndex = 0;
            this.btFiltros.Text = "Filtros";
            this.btFiltros.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btFiltros.UseVisualStyleBackColor = true;
            this.btFiltros.Click += new System.EventHandler(this.btFiltros_Click);
            // 
            // btResetFiltros
            // 
            this.btResetFiltros._Tooltip = "";
            this.btResetFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btResetFiltros.Location = new System.Drawing.Point(142, 349);
            this.btResetFiltros.Name = "btResetFiltros";
            this.btResetFiltros.Size = new System.Drawing.Size(107, 36);
            this.btResetFiltros.TabIndex = 28;
            this.btResetFiltros.Text = "Reiniciar filtros";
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
            this.txtFiltroNombreEmpresa.Location = new System.Drawing.Point(28, 107);
            this.txtFiltroNombreEmpresa.Name = "txtFiltroNombreEmpresa";
            this.txtFiltroNombreEmpresa.Size = new System.Drawing.Size(222, 24);
            this.txtFiltroNombreEmpresa.TabIndex = 21;
            // 
            // lblNombreGrupo
            // 
            this.lblNombreGrupo.AutoSize = true;
            this.lblNombreGrupo.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.lblNombreGrupo.Location = new System.Drawing.Point(25, 89);
            this.lblNombreGrupo.Name = "lblNombreGrupo";
            this.lblNombreGrupo.Size = new System.Drawing.Size(107, 15);
            this.lblNombreGrupo.TabIndex = 33;
            this.lblNombreGrupo.Text = "Nombre (empresa)";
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
            this.txtFiltroCodigoEmpresa.Location = new System.Drawing.Point(28, 64);
            this.txtFiltroCodigoEmpresa.Name = "txtFiltroCodigoEmpresa";
            this.txtFiltroCodigoEmpresa.Size = new System.Drawing.Size(90, 24);
            this.txtFiltroCodigoEmpresa.TabIndex = 20;
            // 
            // lblCodigoEmpresa
            // 
            this.lblCodigoEmpresa.AutoSize = true;
            this.lblCodigoEmpresa.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.lblCodigoEmpresa.Location = new System.Drawing.Point(25, 45);
            this.lblCodigoEmpresa.Name = "lblCodigoEmpresa";
            this.lblCodigoEmpresa.Size = new System.Drawing.Size(102, 15);
            this.lblCodigoEmpresa.TabIndex = 32;
            this.lblCodigoEmpresa.Text = "Código (empresa)";
            // 
            // btAplicar
            // 
            this.btAplicar._Tooltip = "";
            this.btAplicar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAplicar.Location = new System.Drawing.Point(28, 349);
            this.btAplicar.Name = "btAplicar";
            this.btAplicar.Size = new System.Drawing.Size(108, 36);
            this.btAplicar.TabIndex = 27;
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
            this.txtFiltroEmail.Location = new System.Drawing.Point(28, 286);
            this.txtFiltroEmail.Name = "txtFiltroEmail";
            this.txtFiltroEmail.Size = new System.Drawing.Size(150, 24);
            this.txtFiltroEmail.TabIndex = 25;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.lblEmail.Location = new System.Drawing.Point(25, 266);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(97, 15);
            this.lblEmail.TabIndex = 31;
            this.lblEmail.Text = "Email (empresa)";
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
            this.txtFiltroTelefono.Location = new System.Drawing.Point(28, 240);
            this.txtFiltroTelefono.Name = "txtFiltroTelefono";
            this.txtFiltroTelefono.Size = new System.Drawing.Size(150, 24);
            this.txtFiltroTelefono.TabIndex = 24;
            // 
            // lblTelefono
            // 
            this.lblTelefono.AutoSize = true;
            this.lblTelefono.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.lblTelefono.Location = new System.Drawing.Point(25, 220);
            this.lblTelefono.Name = "lblTelefono";
            this.lblTelefono.Size = new System.Drawing.Size(110, 15);
            this.lblTelefono.TabIndex = 30;
            this.lblTelefono.Text = "Teléfono (empresa)";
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
            this.txtFiltroRazon.Location = new System.Drawing.Point(28, 194);
            this.txtFiltroRazon.Name = "txtFiltroRazon";
            this.txtFiltroRazon.Size = new System.Drawing.Size(221, 24);
            this.txtFiltroRazon.TabIndex = 23;
            // 
            // lblFiltroRazon
            // 
            this.lblFiltroRazon.AutoSize = true;
            this.lblFiltroRazon.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.lblFiltroRazon.Location = new System.Drawing.Point(25, 175);
            this.lblFiltroRazon.Name = "lblFiltroRazon";
            this.lblFiltroRazon.Size = new System.Drawing.Size(128, 15);
            this.lblFiltroRazon.TabIndex = 29;
            this.lblFiltroRazon.Text = "Razón social (empresa)";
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
            this.txtFiltroCif.Location = new System.Drawing.Point(28, 149);
            this.txtFiltroCif.Name = "txtFiltroCif";
            this.txtFiltroCif.Size = new System.Drawing.Size(90, 24);
            this.txtFiltroCif.TabIndex = 22;
            // 
            // lblFiltroCif
            // 
            this.lblFiltroCif.AutoSize = true;
            this.lblFiltroCif.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.lblFiltroCif.Location = new System.Drawing.Point(25, 132);
            this.lblFiltroCif.Name = "lblFiltroCif";
            this.lblFiltroCif.Size = new System.Drawing.Size(80, 15);
            this.lblFiltroCif.TabIndex = 26;
            this.lblFiltroCif.Text = "CIF (empresa)";
            // 
            // lblFiltrosTitulo
            // 
            this.lblFiltrosTitulo.AutoSize = true;
            this.lblFiltrosTitulo.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Bold);
            this.lblFiltrosTitulo.Location = new System.Drawing.Point(22, 15);
            this.lblFiltrosTitulo.Name = "lblFiltrosTitulo";
            this.lblFiltrosTitulo.Size = new System.Drawing.Size(60, 23);
            this.lblFiltrosTitulo.TabIndex = 3;
            this.lblFiltrosTitulo.Text = "Filtros";
            // 
            // btCloseFiltros
            // 
            this.btCloseFiltros._Tooltip = "";
            this.btCloseFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCloseFiltros.FlatAppearance.BorderSize = 0;
            this.btCloseFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCloseFiltros.Location = new System.Drawing.Point(232, 8);
            this.btCloseFiltros.Name = "btCloseFiltros";
            this.btCloseFiltros.Size = new System.Drawing.Size(49, 50);
            this.btCloseFiltros.TabIndex = 2;
            this.btCloseFiltros.UseVisualStyleBackColor = true;
            this.btCloseFiltros.Click += new System.EventHandler(this.btCloseFiltros_Click);
            // 
            // btnEmpresas
            // 
            this.btnEmpresas._Tooltip = "";
            this.btnEmpresas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmpresas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnEmpresas.Location = new System.Drawing.Point(397, 410);
            this.btnEmpresas.Name = "btnEmpresas";
            this.btnEmpresas.Size = new System.Drawing.Size(117, 40);
            this.btnEmpresas.TabIndex = 14;
            this.btnEmpresas.Text = "Empresa";
            this.btnEmpresas.UseVisualStyleBackColor = true;
            this.btnEmpresas.Click += new System.EventHandler(this.btnEmpresas_Click);
            // 
            // frmAccesoEmpresa
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 463);
            this.Controls.Add(this.btnEmpresas);
            this.Controls.Add(this.splitBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimumSize = new System.Drawing.Size(500, 360);
            this.Name = "frmAccesoEmpresa";
            this.Text = "Selección de la empresa";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.splitBase, 0);
            this.Controls.SetChildIndex(this.btnEmpresas, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.splitBase.Panel1.ResumeLayout(false);
            this.splitBase.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitBase)).EndInit();
            this.splitBase.ResumeLayout(false);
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
        private brinoria.objetos.ewsplitcontainer splitBase;
        private brinoria.objetos.ewsplitcontainer ewSplitFiltros;
        private brinoria.objetos.ewbutton btFiltros;
        private brinoria.objetos.ewlabel lblFiltrosTitulo;
        private brinoria.objetos.ewbutton btCloseFiltros;
        private brinoria.objetos.ewbutton btResetFiltros;
        private brinoria.objetos.ewtextbox txtFiltroNombreEmpresa;
        private brinoria.objetos.ewlabel lblNombreGrupo;
        private brinoria.objetos.ewtextbox txtFiltroCodigoEmpresa;
        private brinoria.objetos.ewlabel lblCodigoEmpresa;
        private brinoria.objetos.ewbutton btAplicar;
        private brinoria.objetos.ewtextbox txtFiltroEmail;
        private brinoria.objetos.ewlabel lblEmail;
        private brinoria.objetos.ewtextbox txtFiltroTelefono;
        private brinoria.objetos.ewlabel lblTelefono;
        private brinoria.objetos.ewtextbox txtFiltroRazon;
        private brinoria.objetos.ewlabel lblFiltroRazon;
        private brinoria.objetos.ewtextbox txtFiltroCif;
        private brinoria.objetos.ewlabel lblFiltroCif;
        private brinoria.objetos.ewbutton btnEmpresas;
    }
}
