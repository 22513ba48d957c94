namespace gardenix.factucert.Visual.Forms
{
    partial class frmRegFactModDetVerifactu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegFactModDetVerifactu));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this._Panel = new brinoria.objetos.ewpanel();
            this.TituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelCliente = new brinoria.objetos.ewpanel();
            this.txtTerminal = new brinoria.objetos.ewtextbox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.txtEstadoCert = new brinoria.objetos.ewtextbox();
            this.txtNumeroMod = new brinoria.objetos.ewtextbox();
            this.txtFechaMod = new brinoria.objetos.ewtextbox();
            this.txtDocumento = new brinoria.objetos.ewtextbox();
            this.txtTipoRegistro = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.lblTipo = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.btVerRegCert = new brinoria.objetos.ewbutton();
            this.TituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.TituloGeneral.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelCliente.SuspendLayout();
            this.TituloDetalle.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1._Tooltip = "Abandonar la pantalla";
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(1005, 726);
            this.btSalir1.Size = new System.Drawing.Size(90, 40);
            this.btSalir1.TabIndex = 10;
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDatos._DescripcionOpcional = null;
            this.ewgridDatos._EditMode = false;
            this.ewgridDatos._EsOpcionalConfigUser = false;
            this.ewgridDatos._PermitirConfigUser = false;
            this.ewgridDatos._UsuarioPermiteConfigUser = false;
            this.ewgridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(11, 170);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridDatos.Size = new System.Drawing.Size(1084, 541);
            this.ewgridDatos.TabIndex = 1;
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(248, 82);
            this._Panel.TabIndex = 1;
            // 
            // TituloGeneral
            // 
            // 
            // TituloGeneral._Panel
            // 
            this.TituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloGeneral._Panel.Name = "_Panel";
            this.TituloGeneral._Panel.Size = new System.Drawing.Size(200, 100);
            this.TituloGeneral._Panel.TabIndex = 1;
            this.TituloGeneral._Titulo = "Registro de facturación";
            this.TituloGeneral.AllowDrop = true;
            this.TituloGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.TituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloGeneral.Location = new System.Drawing.Point(5, 9);
            this.TituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.TituloGeneral.Name = "TituloGeneral";
            this.TituloGeneral.Size = new System.Drawing.Size(1090, 28);
            this.TituloGeneral.TabIndex = 48;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCliente);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(5, 45);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(1098, 90);
            this.ewFlowLayoutPanel1.TabIndex = 49;
            // 
            // ewPanelCliente
            // 
            this.ewPanelCliente.Controls.Add(this.txtTerminal);
            this.ewPanelCliente.Controls.Add(this.ewlabel5);
            this.ewPanelCliente.Controls.Add(this.txtEstadoCert);
            this.ewPanelCliente.Controls.Add(this.txtNumeroMod);
            this.ewPanelCliente.Controls.Add(this.txtFechaMod);
            this.ewPanelCliente.Controls.Add(this.txtDocumento);
            this.ewPanelCliente.Controls.Add(this.txtTipoRegistro);
            this.ewPanelCliente.Controls.Add(this.ewlabel3);
            this.ewPanelCliente.Controls.Add(this.ewlabel1);
            this.ewPanelCliente.Controls.Add(this.lblTipo);
            this.ewPanelCliente.Controls.Add(this.ewlabel2);
            this.ewPanelCliente.Controls.Add(this.ewlabel4);
            this.ewPanelCliente.Controls.Add(this.btVerRegCert);
            this.ewPanelCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelCliente.Location = new System.Drawing.Point(3, 3);
            this.ewPanelCliente.Name = "ewPanelCliente";
            this.ewPanelCliente.Size = new System.Drawing.Size(1087, 72);
            this.ewPanelCliente.TabIndex = 14;
            // 
            // txtTerminal
            // 
            this.txtTerminal._CanChangeStyle = false;
            this.txtTerminal._DescripcionError = "";
            this.txtTerminal._DescripcionOpcional = null;
            this.txtTerminal._EditMode = false;
            this.txtTerminal._ErrorValidation = false;
            this.txtTerminal._EsOpcionalConfigUser = false;
            this.txtTerminal._NoMostrarTecladoTactil = false;
            this.txtTerminal._PasswordChar = '\0';
            this.txtTerminal._PermitirConfigUser = true;
            this.txtTerminal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtTerminal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTerminal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTerminal._SoloNumeros = false;
            this.txtTerminal._Tactil_Teclat_Numeric = false;
            this.txtTerminal._Tooltip = "";
            this.txtTerminal._UsuarioPermiteConfigUser = false;
            this.txtTerminal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTerminal.Location = new System.Drawing.Point(727, 38);
            this.txtTerminal.Name = "txtTerminal";
            this.txtTerminal.ReadOnly = true;
            this.txtTerminal.Size = new System.Drawing.Size(357, 22);
            this.txtTerminal.TabIndex = 23;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(603, 40);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(60, 17);
            this.ewlabel5.TabIndex = 22;
            this.ewlabel5.Text = "Terminal:";
            // 
            // txtEstadoCert
            // 
            this.txtEstadoCert._CanChangeStyle = false;
            this.txtEstadoCert._DescripcionError = "";
            this.txtEstadoCert._DescripcionOpcional = null;
            this.txtEstadoCert._EditMode = false;
            this.txtEstadoCert._ErrorValidation = false;
            this.txtEstadoCert._EsOpcionalConfigUser = false;
            this.txtEstadoCert._NoMostrarTecladoTactil = false;
            this.txtEstadoCert._PasswordChar = '\0';
            this.txtEstadoCert._PermitirConfigUser = true;
            this.txtEstadoCert._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtEstadoCert._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtEstadoCert._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtEstadoCert._SoloNumeros = false;
            this.txtEstadoCert._Tactil_Teclat_Numeric = false;
            this.txtEstadoCert._Tooltip = "";
            this.txtEstadoCert._UsuarioPermiteConfigUser = false;
            this.txtEstadoCert.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtEstadoCert.Location = new System.Drawing.Point(135, 38);
            this.txtEstadoCert.Name = "txtEstadoCert";
            this.txtEstadoCert.ReadOnly = true;
            this.txtEstadoCert.Size = new System.Drawing.Size(249, 22);
            this.txtEstadoCert.TabIndex = 21;
            // 
            // txtNumeroMod
            // 
            this.txtNumeroMod._CanChangeStyle = false;
            this.txtNumeroMod._DescripcionError = "";
            this.txtNumeroMod._DescripcionOpcional = null;
            this.txtNumeroMod._EditMode = false;
            this.txtNumeroMod._ErrorValidation = false;
            this.txtNumeroMod._EsOpcionalConfigUser = false;
            this.txtNumeroMod._NoMostrarTecladoTactil = false;
            this.txtNumeroMod._PasswordChar = '\0';
            this.txtNumeroMod._PermitirConfigUser = true;
            this.txtNumeroMod._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNumeroMod._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNumeroMod._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNumeroMod._SoloNumeros = false;
            this.txtNumeroMod._Tactil_Teclat_Numeric = false;
            this.txtNumeroMod._Tooltip = "";
            this.txtNumeroMod._UsuarioPermiteConfigUser = false;
            this.txtNumeroMod.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNumeroMod.Location = new System.Drawing.Point(1020, 6);
            this.txtNumeroMod.Name = "txtNumeroMod";
            this.txtNumeroMod.ReadOnly = true;
            this.txtNumeroMod.Size = new System.Drawing.Size(64, 22);
            this.txtNumeroMod.TabIndex = 20;
            // 
            // txtFechaMod
            // 
            this.txtFechaMod._CanChangeStyle = false;
            this.txtFechaMod._DescripcionError = "";
            this.txtFechaMod._DescripcionOpcional = null;
            this.txtFechaMod._EditMode = false;
            this.txtFechaMod._ErrorValidation = false;
            this.txtFechaMod._EsOpcionalConfigUser = false;
            this.txtFechaMod._NoMostrarTecladoTactil = false;
            this.txtFechaMod._PasswordChar = '\0';
            this.txtFechaMod._PermitirConfigUser = true;
            this.txtFechaMod._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtFechaMod._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtFechaMod._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtFechaMod._SoloNumeros = false;
            this.txtFechaMod._Tactil_Teclat_Numeric = false;
            this.txtFechaMod._Tooltip = "";
            this.txtFechaMod._UsuarioPermiteConfigUser = false;
            this.txtFechaMod.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFechaMod.Location = new System.Drawing.Point(727, 6);
            this.txtFechaMod.Name = "txtFechaMod";
            this.txtFechaMod.ReadOnly = true;
            this.txtFechaMod.Size = new System.Drawing.Size(131, 22);
            this.txtFechaMod.TabIndex = 19;
            // 
            // txtDocumento
            // 
            this.txtDocumento._CanChangeStyle = false;
            this.txtDocumento._DescripcionError = "";
            this.txtDocumento._DescripcionOpcional = null;
            this.txtDocumento._EditMode = false;
            this.txtDocumento._ErrorValidation = false;
            this.txtDocumento._EsOpcionalConfigUser = false;
            this.txtDocumento._NoMostrarTecladoTactil = false;
            this.txtDocumento._PasswordChar = '\0';
            this.txtDocumento._PermitirConfigUser = true;
            this.txtDocumento._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDocumento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDocumento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtDocumento._SoloNumeros = false;
            this.txtDocumento._Tactil_Teclat_Numeric = false;
            this.txtDocumento._Tooltip = "";
            this.txtDocumento._UsuarioPermiteConfigUser = false;
            this.txtDocumento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDocumento.Location = new System.Drawing.Point(394, 6);
            this.txtDocumento.Name = "txtDocumento";
            this.txtDocumento.ReadOnly = true;
            this.txtDocumento.Size = new System.Drawing.Size(121, 22);
            this.txtDocumento.TabIndex = 18;
            // 
            // txtTipoRegistro
            // 
            this.txtTipoRegistro._CanChangeStyle = false;
            this.txtTipoRegistro._DescripcionError = "";
            this.txtTipoRegistro._DescripcionOpcional = null;
            this.txtTipoRegistro._EditMode = false;
            this.txtTipoRegistro._ErrorValidation = false;
            this.txtTipoRegistro._EsOpcionalConfigUser = false;
            this.txtTipoRegistro._NoMostrarTecladoTactil = false;
            this.txtTipoRegistro._PasswordChar = '\0';
            this.txtTipoRegistro._PermitirConfigUser = true;
            this.txtTipoRegistro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtTipoRegistro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTipoRegistro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTipoRegistro._SoloNumeros = false;
            this.txtTipoRegistro._Tactil_Teclat_Numeric = false;
            this.txtTipoRegistro._Tooltip = "";
            this.txtTipoRegistro._UsuarioPermiteConfigUser = false;
            this.txtTipoRegistro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTipoRegistro.Location = new System.Drawing.Point(135, 6);
            this.txtTipoRegistro.Name = "txtTipoRegistro";
            this.txtTipoRegistro.ReadOnly = true;
            this.txtTipoRegistro.Size = new System.Drawing.Size(99, 22);
            this.txtTipoRegistro.TabIndex = 17;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(8, 40);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(124, 17);
            this.ewlabel3.TabIndex = 16;
            this.ewlabel3.Text = "Estado certificación:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(875, 8);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(137, 17);
            this.ewlabel1.TabIndex = 15;
            this.ewlabel1.Text = "Número modificación:";
            // 
            // lblTipo
            // 
            this.lblTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipo.AutoSize = true;
            this.lblTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipo.Location = new System.Drawing.Point(8, 8);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(106, 17);
            this.lblTipo.TabIndex = 14;
            this.lblTipo.Text = "Tipo de registro:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(309, 8);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(78, 17);
            this.ewlabel2.TabIndex = 11;
            this.ewlabel2.Text = "Documento:";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(603, 8);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(122, 17);
            this.ewlabel4.TabIndex = 13;
            this.ewlabel4.Text = "Fecha modificación:";
            // 
            // btVerRegCert
            // 
            this.btVerRegCert._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerRegCert._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btVerRegCert._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btVerRegCert._Tooltip = "Refrescar datos de registro de eventos";
            this.btVerRegCert.Font = new System.Drawing.Font("Sage UI", 9.5F);
            this.btVerRegCert.Location = new System.Drawing.Point(394, 37);
            this.btVerRegCert.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.btVerRegCert.Name = "btVerRegCert";
            this.btVerRegCert.Size = new System.Drawing.Size(178, 25);
            this.btVerRegCert.TabIndex = 4;
            this.btVerRegCert.Text = "&Ver registro certificación";
            this.btVerRegCert.UseVisualStyleBackColor = true;
            // 
            // TituloDetalle
            // 
            // 
            // TituloDetalle._Panel
            // 
            this.TituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloDetalle._Panel.Name = "_Panel";
            this.TituloDetalle._Panel.Size = new System.Drawing.Size(816, 301);
            this.TituloDetalle._Panel.TabIndex = 1;
            this.TituloDetalle._Titulo = "Detalle de datos modificados";
            this.TituloDetalle.AllowDrop = true;
            this.TituloDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.TituloDetalle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDetalle.Location = new System.Drawing.Point(8, 137);
            this.TituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.TituloDetalle.Name = "TituloDetalle";
            this.TituloDetalle.Size = new System.Drawing.Size(1087, 30);
            this.TituloDetalle.TabIndex = 51;
            // 
            // frmRegFactModDetVerifactu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1107, 777);
            this.Controls.Add(this.ewgridDatos);
            this.Controls.Add(this.TituloGeneral);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.TituloDetalle);
            this.MinimumSize = new System.Drawing.Size(900, 650);
            this.Name = "frmRegFactModDetVerifactu";
            this.Text = "Detalle de modificación de documento certificado";
            this.Controls.SetChildIndex(this.TituloDetalle, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.TituloGeneral, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewgridDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.TituloGeneral.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelCliente.ResumeLayout(false);
            this.ewPanelCliente.PerformLayout();
            this.TituloDetalle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected brinoria.objetos.ewgrid ewgridDatos;
        private brinoria.objetos.ewpanel _Panel;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloGeneral;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewbutton btVerRegCert;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloDetalle;
        private brinoria.objetos.ewpanel ewPanelCliente;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel lblTipo;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtextbox txtTerminal;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewtextbox txtEstadoCert;
        private brinoria.objetos.ewtextbox txtNumeroMod;
        private brinoria.objetos.ewtextbox txtFechaMod;
        private brinoria.objetos.ewtextbox txtDocumento;
        private brinoria.objetos.ewtextbox txtTipoRegistro;
    }
}
