namespace brinoria.usuario.Forms
{
    partial class frmUsuarioIndicadores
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsuarioIndicadores));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.ewtbUsuario = new brinoria.objetos.ewtextbox();
            this.txtEmpresa1 = new brinoria.txtbox.UserControls.txtEmpresa();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btTotal_a_Denegado = new brinoria.objetos.ewbutton();
            this.btTotal_a_Lectura = new brinoria.objetos.ewbutton();
            this.ckTotal_SelTodos = new brinoria.objetos.ewcheckbox();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewgridTotal = new brinoria.objetos.ewgrid();
            this.Column1 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.Column2 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btLectura_a_Denegado = new brinoria.objetos.ewbutton();
            this.btLectura_a_Total = new brinoria.objetos.ewbutton();
            this.ckLectura_SelTodos = new brinoria.objetos.ewcheckbox();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewgridSoloLectura = new brinoria.objetos.ewgrid();
            this.ewDataGridViewTextBoxColumn1 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btDenegado_a_Lectura = new brinoria.objetos.ewbutton();
            this.btDenegado_a_Total = new brinoria.objetos.ewbutton();
            this.ckDenegado_SelTodos = new brinoria.objetos.ewcheckbox();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewgridDenegado = new brinoria.objetos.ewgrid();
            this.ewDataGridViewTextBoxColumn2 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.ewDataGridViewCheckBoxColumn2 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewcbModulos = new brinoria.objetos.ewcombobox();
            this.ewtbBuscar = new brinoria.objetos.ewtextbox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewDataGridViewTextBoxColumn3 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewRecuadro1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewtabcontrol1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridTotal)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridSoloLectura)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDenegado)).BeginInit();
            this.ewRecuadro2.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(419, 553);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(440, 553);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(294, 553);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.panel1, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.Padding = new System.Windows.Forms.Padding(3);
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(548, 606);
            this.ewtablelayoutpanel1.TabIndex = 5;
            // 
            // ewpanel1
            // 
            this.ewpanel1.BackColor = System.Drawing.Color.Transparent;
            this.ewpanel1.Controls.Add(this.ewRecuadro1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanel1.Size = new System.Drawing.Size(542, 80);
            this.ewpanel1.TabIndex = 6;
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.ewtbUsuario);
            this.ewRecuadro1.Controls.Add(this.txtEmpresa1);
            this.ewRecuadro1.Controls.Add(this.ewlabel2);
            this.ewRecuadro1.Controls.Add(this.ewlabel1);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(6, 3);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(530, 77);
            this.ewRecuadro1.TabIndex = 5;
            this.ewRecuadro1.TabStop = false;
            // 
            // ewtbUsuario
            // 
            this.ewtbUsuario._CanChangeStyle = false;
            this.ewtbUsuario._NoMostrarTecladoTactil = false;
            this.ewtbUsuario._PasswordChar = '\0';
            this.ewtbUsuario._SoloNumeros = false;
            this.ewtbUsuario._Tactil_Teclat_Numeric = false;
            this.ewtbUsuario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbUsuario.Location = new System.Drawing.Point(90, 15);
            this.ewtbUsuario.Name = "ewtbUsuario";
            this.ewtbUsuario.ReadOnly = true;
            this.ewtbUsuario.Size = new System.Drawing.Size(430, 22);
            this.ewtbUsuario.TabIndex = 3;
            // 
            // txtEmpresa1
            // 
            this.txtEmpresa1._Alto_Despleg_Combo = 106;
            this.txtEmpresa1._Ancho_Despleg_Combo = 438;
            this.txtEmpresa1._Browser_Campo_Predet = "codigo";
            this.txtEmpresa1._Browser_Campos = "codigo,nombre";
            this.txtEmpresa1._Browser_Clave = "codigo";
            this.txtEmpresa1._Browser_Database = "gestion";
            this.txtEmpresa1._Browser_Tabla = "empresa";
            this.txtEmpresa1._Browser_Titulo = "Listado de empresas";
            this.txtEmpresa1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtEmpresa1._Clave = "codigo";
            this.txtEmpresa1._Database = "gestion";
            this.txtEmpresa1._Expandir = false;
            this.txtEmpresa1._FiltrarResultados = false;
            this.txtEmpresa1._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtEmpresa1._IncluirEmpresaActual = true;
            this.txtEmpresa1._IncluirEmpresasConPassword = true;
            this.txtEmpresa1._Len = 2;
            this.txtEmpresa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEmpresa1._ListaTodosCodigos")));
            this.txtEmpresa1._Mensaje_No_Existe = "El código de la empresa no existe";
            this.txtEmpresa1._Mostrar_Mante = false;
            this.txtEmpresa1._Mostrar_Mensaje = true;
            this.txtEmpresa1._Nombre = "codigo";
            this.txtEmpresa1._Relleno = ' ';
            this.txtEmpresa1._Tabla = "empresa";
            this.txtEmpresa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtEmpresa1.Location = new System.Drawing.Point(90, 45);
            this.txtEmpresa1.Margin = new System.Windows.Forms.Padding(2);
            this.txtEmpresa1.Name = "txtEmpresa1";
            this.txtEmpresa1.Size = new System.Drawing.Size(430, 25);
            this.txtEmpresa1.TabIndex = 2;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(9, 49);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(60, 16);
            this.ewlabel2.TabIndex = 1;
            this.ewlabel2.Text = "Empresa";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(9, 18);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(52, 16);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Usuario";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 548);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(542, 55);
            this.panel1.TabIndex = 7;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewtablelayoutpanel2);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(6, 86);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(536, 459);
            this.ewpanel2.TabIndex = 8;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewtabcontrol1, 0, 1);
            this.ewtablelayoutpanel2.Controls.Add(this.ewRecuadro2, 0, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 2;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(536, 459);
            this.ewtablelayoutpanel2.TabIndex = 0;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1.Controls.Add(this.tabPage1);
            this.ewtabcontrol1.Controls.Add(this.tabPage2);
            this.ewtabcontrol1.Controls.Add(this.tabPage3);
            this.ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrol1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrol1.ItemSize = new System.Drawing.Size(174, 21);
            this.ewtabcontrol1.Location = new System.Drawing.Point(3, 63);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.Padding = new System.Drawing.Point(3, 3);
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(530, 393);
            this.ewtabcontrol1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.ewtabcontrol1.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btTotal_a_Denegado);
            this.tabPage1.Controls.Add(this.btTotal_a_Lectura);
            this.tabPage1.Controls.Add(this.ckTotal_SelTodos);
            this.tabPage1.Controls.Add(this.ewpanel4);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 50);
            this.tabPage1.Size = new System.Drawing.Size(522, 364);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Total";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btTotal_a_Denegado
            // 
            this.btTotal_a_Denegado._Tooltip = "";
            this.btTotal_a_Denegado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btTotal_a_Denegado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btTotal_a_Denegado.Location = new System.Drawing.Point(406, 320);
            this.btTotal_a_Denegado.Name = "btTotal_a_Denegado";
            this.btTotal_a_Denegado.Size = new System.Drawing.Size(110, 40);
            this.btTotal_a_Denegado.TabIndex = 6;
            this.btTotal_a_Denegado.Text = "Denegado";
            this.btTotal_a_Denegado.UseVisualStyleBackColor = true;
            // 
            // btTotal_a_Lectura
            // 
            this.btTotal_a_Lectura._Tooltip = "";
            this.btTotal_a_Lectura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btTotal_a_Lectura.BackColor = System.Drawing.Color.Transparent;
            this.btTotal_a_Lectura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btTotal_a_Lectura.Location = new System.Drawing.Point(288, 320);
            this.btTotal_a_Lectura.Name = "btTotal_a_Lectura";
            this.btTotal_a_Lectura.Size = new System.Drawing.Size(110, 40);
            this.btTotal_a_Lectura.TabIndex = 5;
            this.btTotal_a_Lectura.Text = "Solo lectura";
            this.btTotal_a_Lectura.UseVisualStyleBackColor = false;
            // 
            // ckTotal_SelTodos
            // 
            this.ckTotal_SelTodos._GuardarEnSettings = false;
            this.ckTotal_SelTodos._OpcionConfiguracion = "";
            this.ckTotal_SelTodos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckTotal_SelTodos.AutoSize = true;
            this.ckTotal_SelTodos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckTotal_SelTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckTotal_SelTodos.Location = new System.Drawing.Point(8, 320);
            this.ckTotal_SelTodos.Name = "ckTotal_SelTodos";
            this.ckTotal_SelTodos.Size = new System.Drawing.Size(131, 20);
            this.ckTotal_SelTodos.TabIndex = 3;
            this.ckTotal_SelTodos.Text = "Seleccionar todos";
            this.ckTotal_SelTodos.UseVisualStyleBackColor = true;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewgridTotal);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanel4.Size = new System.Drawing.Size(522, 314);
            this.ewpanel4.TabIndex = 1;
            // 
            // ewgridTotal
            // 
            this.ewgridTotal.AllowUserToAddRows = false;
            this.ewgridTotal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridTotal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridTotal.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridTotal.EnableHeadersVisualStyles = false;
            this.ewgridTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridTotal.Location = new System.Drawing.Point(3, 3);
            this.ewgridTotal.Name = "ewgridTotal";
            this.ewgridTotal.RowHeadersVisible = false;
            this.ewgridTotal.Size = new System.Drawing.Size(516, 308);
            this.ewgridTotal.TabIndex = 2;
            // 
            // Column1
            // 
            this.Column1._NoParar = false;
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.DataPropertyName = "DESCRIPCION";
            this.Column1.HeaderText = "Nombre del indicador";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2._NoParar = false;
            this.Column2.DataPropertyName = "SEL";
            this.Column2.FalseValue = "False";
            this.Column2.HeaderText = "Sel.";
            this.Column2.Name = "Column2";
            this.Column2.TrueValue = "True";
            this.Column2.Width = 60;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btLectura_a_Denegado);
            this.tabPage2.Controls.Add(this.btLectura_a_Total);
            this.tabPage2.Controls.Add(this.ckLectura_SelTodos);
            this.tabPage2.Controls.Add(this.ewpanel5);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 50);
            this.tabPage2.Size = new System.Drawing.Size(522, 364);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Solo lectura";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btLectura_a_Denegado
            // 
            this.btLectura_a_Denegado._Tooltip = "";
            this.btLectura_a_Denegado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btLectura_a_Denegado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btLectura_a_Denegado.Location = new System.Drawing.Point(406, 320);
            this.btLectura_a_Denegado.Name = "btLectura_a_Denegado";
            this.btLectura_a_Denegado.Size = new System.Drawing.Size(110, 40);
            this.btLectura_a_Denegado.TabIndex = 11;
            this.btLectura_a_Denegado.Text = "Denegado";
            this.btLectura_a_Denegado.UseVisualStyleBackColor = true;
            // 
            // btLectura_a_Total
            // 
            this.btLectura_a_Total._Tooltip = "";
            this.btLectura_a_Total.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btLectura_a_Total.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btLectura_a_Total.Location = new System.Drawing.Point(288, 320);
            this.btLectura_a_Total.Name = "btLectura_a_Total";
            this.btLectura_a_Total.Size = new System.Drawing.Size(110, 40);
            this.btLectura_a_Total.TabIndex = 10;
            this.btLectura_a_Total.Text = "Total";
            this.btLectura_a_Total.UseVisualStyleBackColor = true;
            // 
            // ckLectura_SelTodos
            // 
            this.ckLectura_SelTodos._GuardarEnSettings = false;
            this.ckLectura_SelTodos._OpcionConfiguracion = "";
            this.ckLectura_SelTodos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckLectura_SelTodos.AutoSize = true;
            this.ckLectura_SelTodos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckLectura_SelTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckLectura_SelTodos.Location = new System.Drawing.Point(8, 320);
            this.ckLectura_SelTodos.Name = "ckLectura_SelTodos";
            this.ckLectura_SelTodos.Size = new System.Drawing.Size(131, 20);
            this.ckLectura_SelTodos.TabIndex = 8;
            this.ckLectura_SelTodos.Text = "Seleccionar todos";
            this.ckLectura_SelTodos.UseVisualStyleBackColor = true;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewgridSoloLectura);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanel5.Size = new System.Drawing.Size(522, 314);
            this.ewpanel5.TabIndex = 6;
            // 
            // ewgridSoloLectura
            // 
            this.ewgridSoloLectura.AllowUserToAddRows = false;
            this.ewgridSoloLectura.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridSoloLectura.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ewDataGridViewTextBoxColumn1,
            this.Column3});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridSoloLectura.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridSoloLectura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridSoloLectura.EnableHeadersVisualStyles = false;
            this.ewgridSoloLectura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridSoloLectura.Location = new System.Drawing.Point(3, 3);
            this.ewgridSoloLectura.Margin = new System.Windows.Forms.Padding(0);
            this.ewgridSoloLectura.Name = "ewgridSoloLectura";
            this.ewgridSoloLectura.RowHeadersVisible = false;
            this.ewgridSoloLectura.Size = new System.Drawing.Size(516, 308);
            this.ewgridSoloLectura.TabIndex = 7;
            // 
            // ewDataGridViewTextBoxColumn1
            // 
            this.ewDataGridViewTextBoxColumn1._NoParar = false;
            this.ewDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ewDataGridViewTextBoxColumn1.DataPropertyName = "DESCRIPCION";
            this.ewDataGridViewTextBoxColumn1.HeaderText = "Nombre del indicador";
            this.ewDataGridViewTextBoxColumn1.Name = "ewDataGridViewTextBoxColumn1";
            this.ewDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Sel.";
            this.Column3.Name = "Column3";
            this.Column3.Width = 60;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btDenegado_a_Lectura);
            this.tabPage3.Controls.Add(this.btDenegado_a_Total);
            this.tabPage3.Controls.Add(this.ckDenegado_SelTodos);
            this.tabPage3.Controls.Add(this.ewpanel6);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 50);
            this.tabPage3.Size = new System.Drawing.Size(522, 364);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Denegado";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btDenegado_a_Lectura
            // 
            this.btDenegado_a_Lectura._Tooltip = "";
            this.btDenegado_a_Lectura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDenegado_a_Lectura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDenegado_a_Lectura.Location = new System.Drawing.Point(406, 320);
            this.btDenegado_a_Lectura.Name = "btDenegado_a_Lectura";
            this.btDenegado_a_Lectura.Size = new System.Drawing.Size(110, 40);
            this.btDenegado_a_Lectura.TabIndex = 16;
            this.btDenegado_a_Lectura.Text = "Solo lectura";
            this.btDenegado_a_Lectura.UseVisualStyleBackColor = true;
            // 
            // btDenegado_a_Total
            // 
            this.btDenegado_a_Total._Tooltip = "";
            this.btDenegado_a_Total.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDenegado_a_Total.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDenegado_a_Total.Location = new System.Drawing.Point(288, 320);
            this.btDenegado_a_Total.Name = "btDenegado_a_Total";
            this.btDenegado_a_Total.Size = new System.Drawing.Size(110, 40);
            this.btDenegado_a_Total.TabIndex = 15;
            this.btDenegado_a_Total.Text = "Total";
            this.btDenegado_a_Total.UseVisualStyleBackColor = true;
            // 
            // ckDenegado_SelTodos
            // 
            this.ckDenegado_SelTodos._GuardarEnSettings = false;
            this.ckDenegado_SelTodos._OpcionConfiguracion = "";
            this.ckDenegado_SelTodos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckDenegado_SelTodos.AutoSize = true;
            this.ckDenegado_SelTodos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckDenegado_SelTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckDenegado_SelTodos.Location = new System.Drawing.Point(8, 320);
            this.ckDenegado_SelTodos.Name = "ckDenegado_SelTodos";
            this.ckDenegado_SelTodos.Size = new System.Drawing.Size(131, 20);
            this.ckDenegado_SelTodos.TabIndex = 13;
            this.ckDenegado_SelTodos.Text = "Seleccionar todos";
            this.ckDenegado_SelTodos.UseVisualStyleBackColor = true;
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.ewgridDenegado);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanel6.Size = new System.Drawing.Size(522, 314);
            this.ewpanel6.TabIndex = 6;
            // 
            // ewgridDenegado
            // 
            this.ewgridDenegado.AllowUserToAddRows = false;
            this.ewgridDenegado.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridDenegado.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ewDataGridViewTextBoxColumn2,
            this.ewDataGridViewCheckBoxColumn2});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDenegado.DefaultCellStyle = dataGridViewCellStyle3;
            this.ewgridDenegado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridDenegado.EnableHeadersVisualStyles = false;
            this.ewgridDenegado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDenegado.Location = new System.Drawing.Point(3, 3);
            this.ewgridDenegado.Margin = new System.Windows.Forms.Padding(0);
            this.ewgridDenegado.Name = "ewgridDenegado";
            this.ewgridDenegado.RowHeadersVisible = false;
            this.ewgridDenegado.Size = new System.Drawing.Size(516, 308);
            this.ewgridDenegado.TabIndex = 12;
            // 
            // ewDataGridViewTextBoxColumn2
            // 
            this.ewDataGridViewTextBoxColumn2._NoParar = false;
            this.ewDataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ewDataGridViewTextBoxColumn2.DataPropertyName = "DESCRIPCION";
            this.ewDataGridViewTextBoxColumn2.HeaderText = "Nombre del indicador";
            this.ewDataGridViewTextBoxColumn2.Name = "ewDataGridViewTextBoxColumn2";
            this.ewDataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // ewDataGridViewCheckBoxColumn2
            // 
            this.ewDataGridViewCheckBoxColumn2._NoParar = false;
            this.ewDataGridViewCheckBoxColumn2.DataPropertyName = "SEL";
            this.ewDataGridViewCheckBoxColumn2.HeaderText = "Sel.";
            this.ewDataGridViewCheckBoxColumn2.Name = "ewDataGridViewCheckBoxColumn2";
            this.ewDataGridViewCheckBoxColumn2.Width = 60;
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Controls.Add(this.ewpanel3);
            this.ewRecuadro2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro2.Location = new System.Drawing.Point(3, 3);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.ewRecuadro2.Size = new System.Drawing.Size(530, 54);
            this.ewRecuadro2.TabIndex = 4;
            this.ewRecuadro2.TabStop = false;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewcbModulos);
            this.ewpanel3.Controls.Add(this.ewtbBuscar);
            this.ewpanel3.Controls.Add(this.ewlabel4);
            this.ewpanel3.Controls.Add(this.ewlabel3);
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(3, 11);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(524, 35);
            this.ewpanel3.TabIndex = 1;
            // 
            // ewcbModulos
            // 
            this.ewcbModulos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcbModulos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbModulos.FormattingEnabled = true;
            this.ewcbModulos.Location = new System.Drawing.Point(52, 5);
            this.ewcbModulos.Name = "ewcbModulos";
            this.ewcbModulos.Size = new System.Drawing.Size(179, 24);
            this.ewcbModulos.TabIndex = 3;
            // 
            // ewtbBuscar
            // 
            this.ewtbBuscar._CanChangeStyle = false;
            this.ewtbBuscar._NoMostrarTecladoTactil = false;
            this.ewtbBuscar._PasswordChar = '\0';
            this.ewtbBuscar._SoloNumeros = false;
            this.ewtbBuscar._Tactil_Teclat_Numeric = false;
            this.ewtbBuscar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbBuscar.Location = new System.Drawing.Point(300, 6);
            this.ewtbBuscar.Name = "ewtbBuscar";
            this.ewtbBuscar.Size = new System.Drawing.Size(217, 22);
            this.ewtbBuscar.TabIndex = 2;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(245, 9);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(49, 16);
            this.ewlabel4.TabIndex = 1;
            this.ewlabel4.Text = "Buscar";
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(5, 9);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(41, 16);
            this.ewlabel3.TabIndex = 0;
            this.ewlabel3.Text = "Filtrar";
            // 
            // ewDataGridViewTextBoxColumn3
            // 
            this.ewDataGridViewTextBoxColumn3._NoParar = false;
            this.ewDataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ewDataGridViewTextBoxColumn3.DataPropertyName = "MODULO";
            this.ewDataGridViewTextBoxColumn3.HeaderText = "Nombre de la pantalla";
            this.ewDataGridViewTextBoxColumn3.Name = "ewDataGridViewTextBoxColumn3";
            this.ewDataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // frmUsuarioIndicadores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 606);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "frmUsuarioIndicadores";
            this.Text = "Gestión de accesos a indicadores";
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridTotal)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridSoloLectura)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ewpanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDenegado)).EndInit();
            this.ewRecuadro2.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.txtbox.UserControls.txtEmpresa txtEmpresa1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private System.Windows.Forms.Panel panel1;
        private brinoria.objetos.ewtextbox ewtbUsuario;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tabPage1;
        private brinoria.objetos.ewbutton btTotal_a_Denegado;
        private brinoria.objetos.ewbutton btTotal_a_Lectura;
        private brinoria.objetos.ewcheckbox ckTotal_SelTodos;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewgrid ewgridTotal;
        private System.Windows.Forms.TabPage tabPage2;
        private brinoria.objetos.ewbutton btLectura_a_Denegado;
        private brinoria.objetos.ewbutton btLectura_a_Total;
        private brinoria.objetos.ewcheckbox ckLectura_SelTodos;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewgrid ewgridSoloLectura;
        private System.Windows.Forms.TabPage tabPage3;
        private brinoria.objetos.ewbutton btDenegado_a_Lectura;
        private brinoria.objetos.ewbutton btDenegado_a_Total;
        private brinoria.objetos.ewcheckbox ckDenegado_SelTodos;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.objetos.ewgrid ewgridDenegado;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn3;
        private brinoria.objetos.ewRecuadro ewRecuadro2;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewtextbox ewtbBuscar;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewcombobox ewcbModulos;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn Column1;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn Column2;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column3;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn2;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumn2;
    }
}
