namespace brinoria.usuario.Forms
{
    partial class frmAccesoWidget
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.cmbWidgets = new brinoria.objetos.ewcombobox();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.cmbEscritorios = new brinoria.objetos.ewcombobox();
            this.lblUsuario = new brinoria.objetos.ewlabel();
            this.txtUsuario = new brinoria.objetos.ewtextbox();
            this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new brinoria.objetos.ewTabPage();
            this.btDenegar = new brinoria.objetos.ewbutton();
            this.ckSelTodosTotal = new brinoria.objetos.ewcheckbox();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewgridTotal = new brinoria.objetos.ewgrid();
            this.ewDataGridViewTextBoxColumn1 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.ewDataGridViewCheckBoxColumn1 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            this.tabPage3 = new brinoria.objetos.ewTabPage();
            this.btTotal = new brinoria.objetos.ewbutton();
            this.ckTodosDenegados = new brinoria.objetos.ewcheckbox();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewgridDenegado = new brinoria.objetos.ewgrid();
            this.ewDataGridViewTextBoxColumn3 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.ewDataGridViewCheckBoxColumn2 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo2._Panel.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewPanelTitulo3._Panel.SuspendLayout();
            this.ewPanelTitulo3.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewtabcontrol1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridTotal)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDenegado)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(542, 528);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(563, 528);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(417, 528);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo3, 0, 2);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 345F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(671, 581);
            this.ewtablelayoutpanel1.TabIndex = 3;
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.cmbWidgets);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(671, 69);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Widgets";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 107);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(671, 69);
            this.ewPanelTitulo1.TabIndex = 4;
            // 
            // cmbWidgets
            // 
            this.cmbWidgets._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbWidgets._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbWidgets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWidgets.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbWidgets.FormattingEnabled = true;
            this.cmbWidgets.Location = new System.Drawing.Point(16, 35);
            this.cmbWidgets.Name = "cmbWidgets";
            this.cmbWidgets.Size = new System.Drawing.Size(643, 24);
            this.cmbWidgets.TabIndex = 1;
            // 
            // ewPanelTitulo2
            // 
            // 
            // ewPanelTitulo2._Panel
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Controls.Add(this.cmbEscritorios);
            this.ewPanelTitulo2._Panel.Controls.Add(this.lblUsuario);
            this.ewPanelTitulo2._Panel.Controls.Add(this.txtUsuario);
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(671, 107);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Escritorios";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(671, 107);
            this.ewPanelTitulo2.TabIndex = 6;
            // 
            // cmbEscritorios
            // 
            this.cmbEscritorios._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbEscritorios._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbEscritorios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEscritorios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbEscritorios.FormattingEnabled = true;
            this.cmbEscritorios.Location = new System.Drawing.Point(16, 68);
            this.cmbEscritorios.Name = "cmbEscritorios";
            this.cmbEscritorios.Size = new System.Drawing.Size(643, 24);
            this.cmbEscritorios.TabIndex = 3;
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblUsuario.Location = new System.Drawing.Point(13, 36);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(56, 17);
            this.lblUsuario.TabIndex = 1;
            this.lblUsuario.Text = "Usuario:";
            // 
            // txtUsuario
            // 
            this.txtUsuario._CanChangeStyle = false;
            this.txtUsuario._NoMostrarTecladoTactil = false;
            this.txtUsuario._PasswordChar = '\0';
            this.txtUsuario._SoloNumeros = false;
            this.txtUsuario._Tactil_Teclat_Numeric = false;
            this.txtUsuario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtUsuario.Location = new System.Drawing.Point(75, 34);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(147, 22);
            this.txtUsuario.TabIndex = 0;
            // 
            // ewPanelTitulo3
            // 
            // 
            // ewPanelTitulo3._Panel
            // 
            this.ewPanelTitulo3._Panel.AllowDrop = true;
            this.ewPanelTitulo3._Panel.Controls.Add(this.ewpanel1);
            this.ewPanelTitulo3._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo3._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo3._Panel.Name = "_Panel";
            this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(671, 345);
            this.ewPanelTitulo3._Panel.TabIndex = 1;
            this.ewPanelTitulo3._Titulo = "Usuarios";
            this.ewPanelTitulo3.AllowDrop = true;
            this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3.Location = new System.Drawing.Point(0, 176);
            this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo3.Name = "ewPanelTitulo3";
            this.ewPanelTitulo3.Size = new System.Drawing.Size(671, 345);
            this.ewPanelTitulo3.TabIndex = 7;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtabcontrol1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(5, 30, 5, 0);
            this.ewpanel1.Size = new System.Drawing.Size(671, 345);
            this.ewpanel1.TabIndex = 8;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1.Controls.Add(this.tabPage1);
            this.ewtabcontrol1.Controls.Add(this.tabPage3);
            this.ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrol1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrol1.ItemSize = new System.Drawing.Size(174, 21);
            this.ewtabcontrol1.Location = new System.Drawing.Point(5, 30);
            this.ewtabcontrol1.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.Padding = new System.Drawing.Point(3, 3);
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(661, 315);
            this.ewtabcontrol1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.ewtabcontrol1.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.btDenegar);
            this.tabPage1.Controls.Add(this.ckSelTodosTotal);
            this.tabPage1.Controls.Add(this.ewpanel2);
            this.tabPage1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 50);
            this.tabPage1.Size = new System.Drawing.Size(653, 286);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Total";
            // 
            // btDenegar
            // 
            this.btDenegar._Tooltip = "";
            this.btDenegar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDenegar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDenegar.Location = new System.Drawing.Point(525, 242);
            this.btDenegar.Name = "btDenegar";
            this.btDenegar.Size = new System.Drawing.Size(120, 40);
            this.btDenegar.TabIndex = 6;
            this.btDenegar.Text = "  Denegado";
            this.btDenegar.UseVisualStyleBackColor = true;
            this.btDenegar.Click += new System.EventHandler(this.btDenegar_Click);
            // 
            // ckSelTodosTotal
            // 
            this.ckSelTodosTotal._GuardarEnSettings = false;
            this.ckSelTodosTotal._OpcionConfiguracion = "";
            this.ckSelTodosTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckSelTodosTotal.AutoSize = true;
            this.ckSelTodosTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckSelTodosTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckSelTodosTotal.Location = new System.Drawing.Point(16, 252);
            this.ckSelTodosTotal.Name = "ckSelTodosTotal";
            this.ckSelTodosTotal.Size = new System.Drawing.Size(131, 20);
            this.ckSelTodosTotal.TabIndex = 3;
            this.ckSelTodosTotal.Text = "Seleccionar todos";
            this.ckSelTodosTotal.UseVisualStyleBackColor = true;
            this.ckSelTodosTotal.CheckedChanged += new System.EventHandler(this.ckSelTodosTotal_CheckedChanged);
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewgridTotal);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanel2.Size = new System.Drawing.Size(653, 236);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewgridTotal
            // 
            this.ewgridTotal._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridTotal.AllowUserToAddRows = false;
            this.ewgridTotal.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridTotal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridTotal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ewDataGridViewTextBoxColumn1,
            this.ewDataGridViewCheckBoxColumn1});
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
            this.ewgridTotal.Size = new System.Drawing.Size(647, 230);
            this.ewgridTotal.TabIndex = 2;
            // 
            // ewDataGridViewTextBoxColumn1
            // 
            this.ewDataGridViewTextBoxColumn1._NoParar = false;
            this.ewDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ewDataGridViewTextBoxColumn1.DataPropertyName = "NOMBREEMAIL";
            this.ewDataGridViewTextBoxColumn1.HeaderText = "Usuario";
            this.ewDataGridViewTextBoxColumn1.Name = "ewDataGridViewTextBoxColumn1";
            this.ewDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // ewDataGridViewCheckBoxColumn1
            // 
            this.ewDataGridViewCheckBoxColumn1._ColumnHeaderImage = null;
            this.ewDataGridViewCheckBoxColumn1._NoParar = false;
            this.ewDataGridViewCheckBoxColumn1.DataPropertyName = "SEL";
            this.ewDataGridViewCheckBoxColumn1.FalseValue = "False";
            this.ewDataGridViewCheckBoxColumn1.HeaderText = "Sel.";
            this.ewDataGridViewCheckBoxColumn1.Name = "ewDataGridViewCheckBoxColumn1";
            this.ewDataGridViewCheckBoxColumn1.TrueValue = "True";
            this.ewDataGridViewCheckBoxColumn1.Width = 60;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.btTotal);
            this.tabPage3.Controls.Add(this.ckTodosDenegados);
            this.tabPage3.Controls.Add(this.ewpanel4);
            this.tabPage3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 50);
            this.tabPage3.Size = new System.Drawing.Size(663, 290);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Denegado";
            // 
            // btTotal
            // 
            this.btTotal._Tooltip = "";
            this.btTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btTotal.Location = new System.Drawing.Point(542, 243);
            this.btTotal.Name = "btTotal";
            this.btTotal.Size = new System.Drawing.Size(120, 40);
            this.btTotal.TabIndex = 15;
            this.btTotal.Text = "Total";
            this.btTotal.UseVisualStyleBackColor = true;
            this.btTotal.Click += new System.EventHandler(this.btTotal_Click);
            // 
            // ckTodosDenegados
            // 
            this.ckTodosDenegados._GuardarEnSettings = false;
            this.ckTodosDenegados._OpcionConfiguracion = "";
            this.ckTodosDenegados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckTodosDenegados.AutoSize = true;
            this.ckTodosDenegados.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckTodosDenegados.Location = new System.Drawing.Point(16, 253);
            this.ckTodosDenegados.Name = "ckTodosDenegados";
            this.ckTodosDenegados.Size = new System.Drawing.Size(131, 20);
            this.ckTodosDenegados.TabIndex = 13;
            this.ckTodosDenegados.Text = "Seleccionar todos";
            this.ckTodosDenegados.UseVisualStyleBackColor = true;
            this.ckTodosDenegados.CheckedChanged += new System.EventHandler(this.ckTodosDenegados_CheckedChanged);
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewgridDenegado);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanel4.Size = new System.Drawing.Size(663, 240);
            this.ewpanel4.TabIndex = 6;
            // 
            // ewgridDenegado
            // 
            this.ewgridDenegado._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDenegado.AllowUserToAddRows = false;
            this.ewgridDenegado.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDenegado.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridDenegado.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ewDataGridViewTextBoxColumn3,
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
            this.ewgridDenegado.Size = new System.Drawing.Size(657, 234);
            this.ewgridDenegado.TabIndex = 12;
            // 
            // ewDataGridViewTextBoxColumn3
            // 
            this.ewDataGridViewTextBoxColumn3._NoParar = false;
            this.ewDataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ewDataGridViewTextBoxColumn3.DataPropertyName = "NOMBREEMAIL";
            this.ewDataGridViewTextBoxColumn3.HeaderText = "Usuario";
            this.ewDataGridViewTextBoxColumn3.Name = "ewDataGridViewTextBoxColumn3";
            this.ewDataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // ewDataGridViewCheckBoxColumn2
            // 
            this.ewDataGridViewCheckBoxColumn2._ColumnHeaderImage = null;
            this.ewDataGridViewCheckBoxColumn2._NoParar = false;
            this.ewDataGridViewCheckBoxColumn2.DataPropertyName = "SEL";
            this.ewDataGridViewCheckBoxColumn2.HeaderText = "Sel.";
            this.ewDataGridViewCheckBoxColumn2.Name = "ewDataGridViewCheckBoxColumn2";
            this.ewDataGridViewCheckBoxColumn2.Width = 60;
            // 
            // frmAccesoWidget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(671, 581);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmAccesoWidget";
            this.Text = "Accesos a Widgets";
            this.Load += new System.EventHandler(this.frmAccesoWidget_Load);
            this.Shown += new System.EventHandler(this.frmAccesoWidget_Shown);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.PerformLayout();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewPanelTitulo3._Panel.ResumeLayout(false);
            this.ewPanelTitulo3.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridTotal)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDenegado)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewlabel lblUsuario;
        private brinoria.objetos.ewtextbox txtUsuario;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private brinoria.objetos.ewTabPage tabPage1;
        private brinoria.objetos.ewbutton btDenegar;
        private brinoria.objetos.ewcheckbox ckSelTodosTotal;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewgrid ewgridTotal;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn1;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumn1;
        private brinoria.objetos.ewTabPage tabPage3;
        private brinoria.objetos.ewbutton btTotal;
        private brinoria.objetos.ewcheckbox ckTodosDenegados;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewgrid ewgridDenegado;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn3;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumn2;
        private brinoria.objetos.ewcombobox cmbEscritorios;
        private brinoria.objetos.ewcombobox cmbWidgets;
        private objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
        private brinoria.objetos.ewpanel ewpanel1;
    }
}
