namespace brinoria.usuario.Forms
{
    partial class frmAccesoEspeciales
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccesoEspeciales));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.chkOpcEsp = new brinoria.objetos.ewcheckbox();
            this.txtDescripcion = new brinoria.objetos.ewtextbox();
            this.txtBuscar = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.lstAcceso = new brinoria.objetos.ewlistbox();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lstModuls = new brinoria.objetos.ewlistbox();
            this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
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
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(493, 631);
            this.btDocCancelar1.TabIndex = 12;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(182, 254);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(368, 631);
            this.btDocAceptar1.TabIndex = 11;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(8, 148);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(143, 16);
            this.ewlabel3.TabIndex = 6;
            this.ewlabel3.Text = "Descripción del acceso";
            // 
            // chkOpcEsp
            // 
            this.chkOpcEsp._DescripcionError = "";
            this.chkOpcEsp._DescripcionOpcional = null;
            this.chkOpcEsp._EditMode = false;
            this.chkOpcEsp._EsOpcionalConfigUser = false;
            this.chkOpcEsp._GuardarEnSettings = false;
            this.chkOpcEsp._OpcionConfiguracion = "";
            this.chkOpcEsp._PermitirConfigUser = true;
            this.chkOpcEsp._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkOpcEsp._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkOpcEsp._UsuarioPermiteConfigUser = false;
            this.chkOpcEsp.AutoSize = true;
            this.chkOpcEsp.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkOpcEsp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkOpcEsp.Location = new System.Drawing.Point(346, 29);
            this.chkOpcEsp.Name = "chkOpcEsp";
            this.chkOpcEsp.Size = new System.Drawing.Size(253, 20);
            this.chkOpcEsp.TabIndex = 2;
            this.chkOpcEsp.Text = "Solo accesos especiales de la pantalla";
            this.chkOpcEsp.UseVisualStyleBackColor = true;
            this.chkOpcEsp.CheckedChanged += new System.EventHandler(this.chkOpcEsp_CheckedChanged);
            // 
            // txtDescripcion
            // 
            this.txtDescripcion._CanChangeStyle = false;
            this.txtDescripcion._DescripcionError = "";
            this.txtDescripcion._DescripcionOpcional = null;
            this.txtDescripcion._EditMode = false;
            this.txtDescripcion._ErrorValidation = false;
            this.txtDescripcion._EsOpcionalConfigUser = false;
            this.txtDescripcion._NoMostrarTecladoTactil = false;
            this.txtDescripcion._PasswordChar = '\0';
            this.txtDescripcion._PermitirConfigUser = true;
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtDescripcion._SoloNumeros = false;
            this.txtDescripcion._Tactil_Teclat_Numeric = false;
            this.txtDescripcion._Tooltip = "";
            this.txtDescripcion._UsuarioPermiteConfigUser = false;
            this.txtDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescripcion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDescripcion.Location = new System.Drawing.Point(8, 172);
            this.txtDescripcion.Multiline = true;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.ReadOnly = true;
            this.txtDescripcion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescripcion.Size = new System.Drawing.Size(594, 84);
            this.txtDescripcion.TabIndex = 3;
            this.txtDescripcion.TabStop = false;
            // 
            // txtBuscar
            // 
            this.txtBuscar._CanChangeStyle = false;
            this.txtBuscar._DescripcionError = "";
            this.txtBuscar._DescripcionOpcional = null;
            this.txtBuscar._EditMode = false;
            this.txtBuscar._ErrorValidation = false;
            this.txtBuscar._EsOpcionalConfigUser = false;
            this.txtBuscar._NoMostrarTecladoTactil = false;
            this.txtBuscar._PasswordChar = '\0';
            this.txtBuscar._PermitirConfigUser = true;
            this.txtBuscar._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtBuscar._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtBuscar._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtBuscar._SoloNumeros = false;
            this.txtBuscar._Tactil_Teclat_Numeric = false;
            this.txtBuscar._Tooltip = "";
            this.txtBuscar._UsuarioPermiteConfigUser = false;
            this.txtBuscar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtBuscar.Location = new System.Drawing.Point(65, 27);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new System.Drawing.Size(277, 22);
            this.txtBuscar.TabIndex = 1;
            this.txtBuscar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBuscar_KeyUp);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(8, 30);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(49, 16);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Buscar";
            // 
            // lstAcceso
            // 
            this.lstAcceso.FormattingEnabled = true;
            this.lstAcceso.ItemHeight = 16;
            this.lstAcceso.Location = new System.Drawing.Point(8, 56);
            this.lstAcceso.Name = "lstAcceso";
            this.lstAcceso.Size = new System.Drawing.Size(594, 84);
            this.lstAcceso.TabIndex = 3;
            this.lstAcceso.SelectedIndexChanged += new System.EventHandler(this.lstAcceso_SelectedIndexChanged);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo3, 0, 2);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.Padding = new System.Windows.Forms.Padding(3);
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 41.26627F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21.27957F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 37.45415F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(618, 682);
            this.ewtablelayoutpanel1.TabIndex = 3;
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabel3);
            this.ewPanelTitulo1._Panel.Controls.Add(this.chkOpcEsp);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtDescripcion);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtBuscar);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lstAcceso);
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(609, 265);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Accesos especiales";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(3, 3);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(609, 257);
            this.ewPanelTitulo1.TabIndex = 7;
            // 
            // ewPanelTitulo2
            // 
            // 
            // ewPanelTitulo2._Panel
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Controls.Add(this.lstModuls);
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(609, 122);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Módulos";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(3, 260);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(609, 122);
            this.ewPanelTitulo2.TabIndex = 5;
            // 
            // lstModuls
            // 
            this.lstModuls.ForeColor = System.Drawing.Color.Black;
            this.lstModuls.FormattingEnabled = true;
            this.lstModuls.ItemHeight = 16;
            this.lstModuls.Location = new System.Drawing.Point(6, 28);
            this.lstModuls.Name = "lstModuls";
            this.lstModuls.Size = new System.Drawing.Size(596, 84);
            this.lstModuls.TabIndex = 4;
            this.lstModuls.SelectedIndexChanged += new System.EventHandler(this.lstModuls_SelectedIndexChanged);
            // 
            // ewPanelTitulo3
            // 
            // 
            // ewPanelTitulo3._Panel
            // 
            this.ewPanelTitulo3._Panel.AllowDrop = true;
            this.ewPanelTitulo3._Panel.Controls.Add(this.ewtabcontrol1);
            this.ewPanelTitulo3._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo3._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo3._Panel.Name = "_Panel";
            this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(612, 232);
            this.ewPanelTitulo3._Panel.TabIndex = 1;
            this.ewPanelTitulo3._Titulo = "Usuarios";
            this.ewPanelTitulo3.AllowDrop = true;
            this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3.Location = new System.Drawing.Point(3, 392);
            this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo3.Name = "ewPanelTitulo3";
            this.ewPanelTitulo3.Size = new System.Drawing.Size(612, 234);
            this.ewPanelTitulo3.TabIndex = 8;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrol1.Controls.Add(this.tabPage1);
            this.ewtabcontrol1.Controls.Add(this.tabPage3);
            this.ewtabcontrol1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrol1.ItemSize = new System.Drawing.Size(174, 21);
            this.ewtabcontrol1.Location = new System.Drawing.Point(3, 25);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.Padding = new System.Drawing.Point(3, 3);
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(600, 195);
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
            this.tabPage1.Size = new System.Drawing.Size(592, 166);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Total";
            // 
            // btDenegar
            // 
            this.btDenegar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btDenegar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDenegar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDenegar._Tooltip = "";
            this.btDenegar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDenegar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDenegar.Location = new System.Drawing.Point(474, 122);
            this.btDenegar.Name = "btDenegar";
            this.btDenegar.Size = new System.Drawing.Size(110, 40);
            this.btDenegar.TabIndex = 6;
            this.btDenegar.Text = "Denegado";
            this.btDenegar.UseVisualStyleBackColor = true;
            this.btDenegar.Click += new System.EventHandler(this.btDenegar_Click);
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
            this.ckSelTodosTotal.Location = new System.Drawing.Point(5, 132);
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
            this.ewpanel2.Size = new System.Drawing.Size(592, 116);
            this.ewpanel2.TabIndex = 1;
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
            this.ewgridTotal.Size = new System.Drawing.Size(586, 110);
            this.ewgridTotal.TabIndex = 2;
            // 
            // ewDataGridViewTextBoxColumn1
            // 
            this.ewDataGridViewTextBoxColumn1._ColumnHeaderImage = null;
            this.ewDataGridViewTextBoxColumn1._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ewDataGridViewTextBoxColumn1._Filtrar = true;
            this.ewDataGridViewTextBoxColumn1._NoMover = false;
            this.ewDataGridViewTextBoxColumn1._NoParar = false;
            this.ewDataGridViewTextBoxColumn1._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
            this.ewDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ewDataGridViewTextBoxColumn1.DataPropertyName = "NOMBREEMAIL";
            this.ewDataGridViewTextBoxColumn1.HeaderText = "Usuario";
            this.ewDataGridViewTextBoxColumn1.Name = "ewDataGridViewTextBoxColumn1";
            this.ewDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // ewDataGridViewCheckBoxColumn1
            // 
            this.ewDataGridViewCheckBoxColumn1._ColumnHeaderImage = null;
            this.ewDataGridViewCheckBoxColumn1._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ewDataGridViewCheckBoxColumn1._ColumnHeaderText = null;
            this.ewDataGridViewCheckBoxColumn1._Filtrar = true;
            this.ewDataGridViewCheckBoxColumn1._NoMover = false;
            this.ewDataGridViewCheckBoxColumn1._NoParar = false;
            this.ewDataGridViewCheckBoxColumn1._SelectionColumn = false;
            this.ewDataGridViewCheckBoxColumn1._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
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
            this.tabPage3.Size = new System.Drawing.Size(592, 166);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Denegado";
            // 
            // btTotal
            // 
            this.btTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btTotal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btTotal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btTotal._Tooltip = "";
            this.btTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btTotal.Location = new System.Drawing.Point(474, 122);
            this.btTotal.Name = "btTotal";
            this.btTotal.Size = new System.Drawing.Size(110, 40);
            this.btTotal.TabIndex = 15;
            this.btTotal.Text = "Total";
            this.btTotal.UseVisualStyleBackColor = true;
            this.btTotal.Click += new System.EventHandler(this.btTotal_Click);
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
            this.ckTodosDenegados.Location = new System.Drawing.Point(5, 132);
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
            this.ewpanel4.Size = new System.Drawing.Size(592, 116);
            this.ewpanel4.TabIndex = 6;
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
            this.ewgridDenegado.Size = new System.Drawing.Size(586, 110);
            this.ewgridDenegado.TabIndex = 12;
            // 
            // ewDataGridViewTextBoxColumn3
            // 
            this.ewDataGridViewTextBoxColumn3._ColumnHeaderImage = null;
            this.ewDataGridViewTextBoxColumn3._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ewDataGridViewTextBoxColumn3._Filtrar = true;
            this.ewDataGridViewTextBoxColumn3._NoMover = false;
            this.ewDataGridViewTextBoxColumn3._NoParar = false;
            this.ewDataGridViewTextBoxColumn3._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
            this.ewDataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ewDataGridViewTextBoxColumn3.DataPropertyName = "NOMBREEMAIL";
            this.ewDataGridViewTextBoxColumn3.HeaderText = "Usuario";
            this.ewDataGridViewTextBoxColumn3.Name = "ewDataGridViewTextBoxColumn3";
            this.ewDataGridViewTextBoxColumn3.ReadOnly = true;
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
            // frmAccesoEspeciales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 682);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmAccesoEspeciales";
            this.Text = "Usuarios por acceso especial";
            this.Load += new System.EventHandler(this.frmAccesoEspeciales_Load);
            this.Shown += new System.EventHandler(this.frmAccesoEspeciales_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewPanelTitulo3._Panel.ResumeLayout(false);
            this.ewPanelTitulo3.ResumeLayout(false);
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

        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewcheckbox chkOpcEsp;
        private brinoria.objetos.ewtextbox txtDescripcion;
        private brinoria.objetos.ewtextbox txtBuscar;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlistbox lstAcceso;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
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
        private brinoria.objetos.ewlistbox lstModuls;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
    }
}
