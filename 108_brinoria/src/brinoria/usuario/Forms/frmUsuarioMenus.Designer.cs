namespace brinoria.usuario.Forms
{
    partial class frmUsuarioMenus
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsuarioMenus));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.cmbEmpresa = new brinoria.objetos.ewcombobox();
            this.ewtbUsuario = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btDenegadoTotal = new brinoria.objetos.ewbutton();
            this.ckSelTodosTotal = new brinoria.objetos.ewcheckbox();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewgridTotal = new brinoria.objetos.ewgrid();
            this.Column1 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.Column2 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btTotalDenegado = new brinoria.objetos.ewbutton();
            this.ckTodosDenegados = new brinoria.objetos.ewcheckbox();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewgridDenegado = new brinoria.objetos.ewgrid();
            this.ewDataGridViewTextBoxColumn2 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.ewDataGridViewCheckBoxColumn2 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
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
            this.tabPage3.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDenegado)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(419, 553);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(440, 553);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(294, 553);
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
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
            this.ewtablelayoutpanel1.TabIndex = 6;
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
            this.ewRecuadro1.Controls.Add(this.cmbEmpresa);
            this.ewRecuadro1.Controls.Add(this.ewtbUsuario);
            this.ewRecuadro1.Controls.Add(this.ewlabel2);
            this.ewRecuadro1.Controls.Add(this.ewlabel1);
            this.ewRecuadro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(6, 3);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(530, 77);
            this.ewRecuadro1.TabIndex = 5;
            this.ewRecuadro1.TabStop = false;
            // 
            // cmbEmpresa
            // 
            this.cmbEmpresa._DescripcionError = "";
            this.cmbEmpresa._DescripcionOpcional = null;
            this.cmbEmpresa._EditMode = false;
            this.cmbEmpresa._ErrorValidation = false;
            this.cmbEmpresa._EsOpcionalConfigUser = false;
            this.cmbEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbEmpresa._PermitirConfigUser = true;
            this.cmbEmpresa._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbEmpresa._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbEmpresa._UsuarioPermiteConfigUser = false;
            this.cmbEmpresa.BackColor = System.Drawing.SystemColors.Window;
            this.cmbEmpresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbEmpresa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbEmpresa.FormattingEnabled = true;
            this.cmbEmpresa.Location = new System.Drawing.Point(90, 45);
            this.cmbEmpresa.Name = "cmbEmpresa";
            this.cmbEmpresa.Size = new System.Drawing.Size(430, 24);
            this.cmbEmpresa.TabIndex = 4;
            // 
            // ewtbUsuario
            // 
            this.ewtbUsuario._CanChangeStyle = false;
            this.ewtbUsuario._DescripcionError = "";
            this.ewtbUsuario._DescripcionOpcional = null;
            this.ewtbUsuario._EditMode = false;
            this.ewtbUsuario._ErrorValidation = false;
            this.ewtbUsuario._EsOpcionalConfigUser = false;
            this.ewtbUsuario._NoMostrarTecladoTactil = false;
            this.ewtbUsuario._PasswordChar = '\0';
            this.ewtbUsuario._PermitirConfigUser = true;
            this.ewtbUsuario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtbUsuario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtbUsuario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtbUsuario._SoloNumeros = false;
            this.ewtbUsuario._Tactil_Teclat_Numeric = false;
            this.ewtbUsuario._Tooltip = "";
            this.ewtbUsuario._UsuarioPermiteConfigUser = false;
            this.ewtbUsuario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbUsuario.Location = new System.Drawing.Point(90, 15);
            this.ewtbUsuario.Name = "ewtbUsuario";
            this.ewtbUsuario.ReadOnly = true;
            this.ewtbUsuario.Size = new System.Drawing.Size(430, 22);
            this.ewtbUsuario.TabIndex = 3;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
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
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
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
            this.ewtablelayoutpanel2.Controls.Add(this.ewtabcontrol1, 0, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 1;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 459F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(536, 459);
            this.ewtablelayoutpanel2.TabIndex = 0;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrol1.Controls.Add(this.tabPage1);
            this.ewtabcontrol1.Controls.Add(this.tabPage3);
            this.ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrol1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrol1.ItemSize = new System.Drawing.Size(174, 21);
            this.ewtabcontrol1.Location = new System.Drawing.Point(3, 3);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.Padding = new System.Drawing.Point(3, 3);
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(530, 453);
            this.ewtabcontrol1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.ewtabcontrol1.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.btDenegadoTotal);
            this.tabPage1.Controls.Add(this.ckSelTodosTotal);
            this.tabPage1.Controls.Add(this.ewpanel4);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 50);
            this.tabPage1.Size = new System.Drawing.Size(522, 424);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Total";
            // 
            // btDenegadoTotal
            // 
            this.btDenegadoTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btDenegadoTotal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDenegadoTotal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDenegadoTotal._Tooltip = "";
            this.btDenegadoTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDenegadoTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDenegadoTotal.Location = new System.Drawing.Point(406, 380);
            this.btDenegadoTotal.Name = "btDenegadoTotal";
            this.btDenegadoTotal.Size = new System.Drawing.Size(110, 40);
            this.btDenegadoTotal.TabIndex = 6;
            this.btDenegadoTotal.Text = "Denegado";
            this.btDenegadoTotal.UseVisualStyleBackColor = true;
            this.btDenegadoTotal.Click += new System.EventHandler(this.BtDenegadoTotal_Click);
            // 
            // ckSelTodosTotal
            // 
            this.ckSelTodosTotal._DescripcionError = "";
            this.ckSelTodosTotal._DescripcionOpcional = null;
            this.ckSelTodosTotal._EditMode = false;
            this.ckSelTodosTotal._EsOpcionalConfigUser = false;
            this.ckSelTodosTotal._GuardarEnSettings = false;
            this.ckSelTodosTotal._OpcionConfiguracion = "";
            this.ckSelTodosTotal._PermitirConfigUser = true;
            this.ckSelTodosTotal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckSelTodosTotal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckSelTodosTotal._UsuarioPermiteConfigUser = false;
            this.ckSelTodosTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckSelTodosTotal.AutoSize = true;
            this.ckSelTodosTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckSelTodosTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckSelTodosTotal.Location = new System.Drawing.Point(8, 380);
            this.ckSelTodosTotal.Name = "ckSelTodosTotal";
            this.ckSelTodosTotal.Size = new System.Drawing.Size(131, 20);
            this.ckSelTodosTotal.TabIndex = 3;
            this.ckSelTodosTotal.Text = "Seleccionar todos";
            this.ckSelTodosTotal.UseVisualStyleBackColor = true;
            this.ckSelTodosTotal.CheckedChanged += new System.EventHandler(this.CkSelTodosTotal_CheckedChanged);
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewgridTotal);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanel4.Size = new System.Drawing.Size(522, 374);
            this.ewpanel4.TabIndex = 1;
            // 
            // ewgridTotal
            // 
            this.ewgridTotal._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridTotal._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridTotal._DescripcionOpcional = null;
            this.ewgridTotal._EditMode = false;
            this.ewgridTotal._EsOpcionalConfigUser = false;
            this.ewgridTotal._PermitirConfigUser = false;
            this.ewgridTotal._UsuarioPermiteConfigUser = false;
            this.ewgridTotal.AllowUserToAddRows = false;
            this.ewgridTotal.BackgroundColor = System.Drawing.SystemColors.Window;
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
            this.ewgridTotal.Size = new System.Drawing.Size(516, 368);
            this.ewgridTotal.TabIndex = 2;
            // 
            // Column1
            // 
            this.Column1._ColumnHeaderImage = null;
            this.Column1._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.Column1._Filtrar = true;
            this.Column1._NoMover = false;
            this.Column1._NoParar = false;
            this.Column1._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.DataPropertyName = "MODULO";
            this.Column1.HeaderText = "Menú";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2._ColumnHeaderImage = null;
            this.Column2._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.Column2._ColumnHeaderText = null;
            this.Column2._Filtrar = true;
            this.Column2._NoMover = false;
            this.Column2._NoParar = false;
            this.Column2._SelectionColumn = false;
            this.Column2._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
            this.Column2.DataPropertyName = "SEL";
            this.Column2.FalseValue = "False";
            this.Column2.HeaderText = "Sel.";
            this.Column2.Name = "Column2";
            this.Column2.TrueValue = "True";
            this.Column2.Width = 60;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.btTotalDenegado);
            this.tabPage3.Controls.Add(this.ckTodosDenegados);
            this.tabPage3.Controls.Add(this.ewpanel6);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 50);
            this.tabPage3.Size = new System.Drawing.Size(522, 424);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Denegado";
            // 
            // btTotalDenegado
            // 
            this.btTotalDenegado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btTotalDenegado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btTotalDenegado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btTotalDenegado._Tooltip = "";
            this.btTotalDenegado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btTotalDenegado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btTotalDenegado.Location = new System.Drawing.Point(406, 380);
            this.btTotalDenegado.Name = "btTotalDenegado";
            this.btTotalDenegado.Size = new System.Drawing.Size(110, 40);
            this.btTotalDenegado.TabIndex = 15;
            this.btTotalDenegado.Text = "Total";
            this.btTotalDenegado.UseVisualStyleBackColor = true;
            this.btTotalDenegado.Click += new System.EventHandler(this.BtTotalDenegado_Click);
            // 
            // ckTodosDenegados
            // 
            this.ckTodosDenegados._DescripcionError = "";
            this.ckTodosDenegados._DescripcionOpcional = null;
            this.ckTodosDenegados._EditMode = false;
            this.ckTodosDenegados._EsOpcionalConfigUser = false;
            this.ckTodosDenegados._GuardarEnSettings = false;
            this.ckTodosDenegados._OpcionConfiguracion = "";
            this.ckTodosDenegados._PermitirConfigUser = true;
            this.ckTodosDenegados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckTodosDenegados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckTodosDenegados._UsuarioPermiteConfigUser = false;
            this.ckTodosDenegados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckTodosDenegados.AutoSize = true;
            this.ckTodosDenegados.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckTodosDenegados.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckTodosDenegados.Location = new System.Drawing.Point(8, 380);
            this.ckTodosDenegados.Name = "ckTodosDenegados";
            this.ckTodosDenegados.Size = new System.Drawing.Size(131, 20);
            this.ckTodosDenegados.TabIndex = 13;
            this.ckTodosDenegados.Text = "Seleccionar todos";
            this.ckTodosDenegados.UseVisualStyleBackColor = true;
            this.ckTodosDenegados.CheckedChanged += new System.EventHandler(this.CkTodosDenegados_CheckedChanged);
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.ewgridDenegado);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanel6.Size = new System.Drawing.Size(522, 374);
            this.ewpanel6.TabIndex = 6;
            // 
            // ewgridDenegado
            // 
            this.ewgridDenegado._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDenegado._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDenegado._DescripcionOpcional = null;
            this.ewgridDenegado._EditMode = false;
            this.ewgridDenegado._EsOpcionalConfigUser = false;
            this.ewgridDenegado._PermitirConfigUser = false;
            this.ewgridDenegado._UsuarioPermiteConfigUser = false;
            this.ewgridDenegado.AllowUserToAddRows = false;
            this.ewgridDenegado.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDenegado.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridDenegado.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ewDataGridViewTextBoxColumn2,
            this.ewDataGridViewCheckBoxColumn2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDenegado.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridDenegado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridDenegado.EnableHeadersVisualStyles = false;
            this.ewgridDenegado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDenegado.Location = new System.Drawing.Point(3, 3);
            this.ewgridDenegado.Margin = new System.Windows.Forms.Padding(0);
            this.ewgridDenegado.Name = "ewgridDenegado";
            this.ewgridDenegado.RowHeadersVisible = false;
            this.ewgridDenegado.Size = new System.Drawing.Size(516, 368);
            this.ewgridDenegado.TabIndex = 12;
            // 
            // ewDataGridViewTextBoxColumn2
            // 
            this.ewDataGridViewTextBoxColumn2._ColumnHeaderImage = null;
            this.ewDataGridViewTextBoxColumn2._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ewDataGridViewTextBoxColumn2._Filtrar = true;
            this.ewDataGridViewTextBoxColumn2._NoMover = false;
            this.ewDataGridViewTextBoxColumn2._NoParar = false;
            this.ewDataGridViewTextBoxColumn2._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
            this.ewDataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ewDataGridViewTextBoxColumn2.DataPropertyName = "MODULO";
            this.ewDataGridViewTextBoxColumn2.HeaderText = "Menú";
            this.ewDataGridViewTextBoxColumn2.Name = "ewDataGridViewTextBoxColumn2";
            this.ewDataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // ewDataGridViewCheckBoxColumn2
            // 
            this.ewDataGridViewCheckBoxColumn2._ColumnHeaderImage = null;
            this.ewDataGridViewCheckBoxColumn2._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ewDataGridViewCheckBoxColumn2._ColumnHeaderText = null;
            this.ewDataGridViewCheckBoxColumn2._Filtrar = true;
            this.ewDataGridViewCheckBoxColumn2._NoMover = false;
            this.ewDataGridViewCheckBoxColumn2._NoParar = false;
            this.ewDataGridViewCheckBoxColumn2._SelectionColumn = false;
            this.ewDataGridViewCheckBoxColumn2._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
            this.ewDataGridViewCheckBoxColumn2.DataPropertyName = "SEL";
            this.ewDataGridViewCheckBoxColumn2.HeaderText = "Sel.";
            this.ewDataGridViewCheckBoxColumn2.Name = "ewDataGridViewCheckBoxColumn2";
            this.ewDataGridViewCheckBoxColumn2.Width = 60;
            // 
            // frmUsuarioMenus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 606);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "frmUsuarioMenus";
            this.Text = "Gestión de accesos a menús";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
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
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ewpanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDenegado)).EndInit();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.objetos.ewtextbox ewtbUsuario;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private System.Windows.Forms.Panel panel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tabPage1;
        private brinoria.objetos.ewbutton btDenegadoTotal;
        private brinoria.objetos.ewcheckbox ckSelTodosTotal;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewgrid ewgridTotal;
        private System.Windows.Forms.TabPage tabPage3;
        private brinoria.objetos.ewbutton btTotalDenegado;
        private brinoria.objetos.ewcheckbox ckTodosDenegados;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.objetos.ewgrid ewgridDenegado;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn Column1;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn Column2;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn2;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumn2;
        private brinoria.objetos.ewcombobox cmbEmpresa;
    }
}
