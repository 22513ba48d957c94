namespace brinoria.contabilidad.UserControls
{
    partial class AsientoCierreAsientoRegularizacion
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutPpal = new brinoria.objetos.ewtablelayoutpanel();
            this.PanelDatos = new brinoria.objetos.ewpanel();
            this.tpGridsDatos = new brinoria.objetos.ewtabcontrol();
            this.tpDivisas = new System.Windows.Forms.TabPage();
            this.ewGridCambiosDivisa = new brinoria.objetos.ewgrid();
            this.tpRegularizacion = new System.Windows.Forms.TabPage();
            this.GridRegularizacion = new brinoria.objetos.ewgrid();
            this.tpAsientoCierre = new System.Windows.Forms.TabPage();
            this.GridCierre = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewLabelError = new brinoria.objetos.ewlabel();
            this.ewLeyenda = new brinoria.objetos.ewlabel();
            this.ewCkGenerarDiferencias = new brinoria.objetos.ewcheckbox();
            this.chkGenerarAsientoApertura = new brinoria.objetos.ewcheckbox();
            this.ewdateAsiento = new brinoria.objetos.ewdate();
            this.lblFechaAsiento = new brinoria.objetos.ewlabel();
            this.ewFlowBotones = new brinoria.objetos.ewFlowLayoutPanel();
            this.btExtracto = new brinoria.objetos.ewbutton();
            this.btEstadistica = new brinoria.objetos.ewbutton();
            this.btMayor = new brinoria.objetos.ewbutton();
            this.btRevision = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProviderErrorAsientos)).BeginInit();
            this.ewPanelDatos.SuspendLayout();
            this.ewtablelayoutPpal.SuspendLayout();
            this.PanelDatos.SuspendLayout();
            this.tpGridsDatos.SuspendLayout();
            this.tpDivisas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridCambiosDivisa)).BeginInit();
            this.tpRegularizacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridRegularizacion)).BeginInit();
            this.tpAsientoCierre.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridCierre)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewFlowBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelDatos
            // 
            this.ewPanelDatos.Controls.Add(this.ewtablelayoutPpal);
            // 
            // ewtablelayoutPpal
            // 
            this.ewtablelayoutPpal.ColumnCount = 1;
            this.ewtablelayoutPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutPpal.Controls.Add(this.PanelDatos, 0, 1);
            this.ewtablelayoutPpal.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutPpal.Controls.Add(this.ewFlowBotones, 0, 2);
            this.ewtablelayoutPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutPpal.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutPpal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtablelayoutPpal.Name = "ewtablelayoutPpal";
            this.ewtablelayoutPpal.RowCount = 3;
            this.ewtablelayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewtablelayoutPpal.Size = new System.Drawing.Size(890, 480);
            this.ewtablelayoutPpal.TabIndex = 2;
            // 
            // PanelDatos
            // 
            this.PanelDatos.Controls.Add(this.tpGridsDatos);
            this.PanelDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelDatos.Location = new System.Drawing.Point(0, 69);
            this.PanelDatos.Margin = new System.Windows.Forms.Padding(0);
            this.PanelDatos.Name = "PanelDatos";
            this.PanelDatos.Padding = new System.Windows.Forms.Padding(10);
            this.PanelDatos.Size = new System.Drawing.Size(890, 361);
            this.PanelDatos.TabIndex = 1;
            // 
            // tpGridsDatos
            // 
            this.tpGridsDatos._NavegacionTeclasEspeciales = false;
            this.tpGridsDatos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.tpGridsDatos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.tpGridsDatos.Controls.Add(this.tpDivisas);
            this.tpGridsDatos.Controls.Add(this.tpRegularizacion);
            this.tpGridsDatos.Controls.Add(this.tpAsientoCierre);
            this.tpGridsDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpGridsDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tpGridsDatos.Location = new System.Drawing.Point(10, 10);
            this.tpGridsDatos.Margin = new System.Windows.Forms.Padding(0);
            this.tpGridsDatos.Name = "tpGridsDatos";
            this.tpGridsDatos.Padding = new System.Drawing.Point(0, 0);
            this.tpGridsDatos.SelectedIndex = 0;
            this.tpGridsDatos.Size = new System.Drawing.Size(870, 341);
            this.tpGridsDatos.TabIndex = 1;
            // 
            // tpDivisas
            // 
            this.tpDivisas.BackColor = System.Drawing.SystemColors.Control;
            this.tpDivisas.Controls.Add(this.ewGridCambiosDivisa);
            this.tpDivisas.Location = new System.Drawing.Point(4, 25);
            this.tpDivisas.Name = "tpDivisas";
            this.tpDivisas.Padding = new System.Windows.Forms.Padding(3);
            this.tpDivisas.Size = new System.Drawing.Size(862, 312);
            this.tpDivisas.TabIndex = 2;
            this.tpDivisas.Text = "Cambio Divisa";
            // 
            // ewGridCambiosDivisa
            // 
            this.ewGridCambiosDivisa._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridCambiosDivisa._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridCambiosDivisa._DescripcionOpcional = null;
            this.ewGridCambiosDivisa._EditMode = false;
            this.ewGridCambiosDivisa._EsOpcionalConfigUser = false;
            this.ewGridCambiosDivisa._PermitirConfigUser = false;
            this.ewGridCambiosDivisa._UsuarioPermiteConfigUser = false;
            this.ewGridCambiosDivisa.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridCambiosDivisa.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridCambiosDivisa.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridCambiosDivisa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridCambiosDivisa.EnableHeadersVisualStyles = false;
            this.ewGridCambiosDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridCambiosDivisa.Location = new System.Drawing.Point(3, 3);
            this.ewGridCambiosDivisa.Name = "ewGridCambiosDivisa";
            this.ewGridCambiosDivisa.RowHeadersVisible = false;
            this.ewGridCambiosDivisa.Size = new System.Drawing.Size(856, 306);
            this.ewGridCambiosDivisa.TabIndex = 0;
            // 
            // tpRegularizacion
            // 
            this.tpRegularizacion.BackColor = System.Drawing.SystemColors.Control;
            this.tpRegularizacion.Controls.Add(this.GridRegularizacion);
            this.tpRegularizacion.Location = new System.Drawing.Point(4, 25);
            this.tpRegularizacion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tpRegularizacion.Name = "tpRegularizacion";
            this.tpRegularizacion.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tpRegularizacion.Size = new System.Drawing.Size(862, 311);
            this.tpRegularizacion.TabIndex = 0;
            this.tpRegularizacion.Text = "Asiento regularización";
            // 
            // GridRegularizacion
            // 
            this.GridRegularizacion._BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridRegularizacion._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.GridRegularizacion._DescripcionOpcional = null;
            this.GridRegularizacion._EditMode = false;
            this.GridRegularizacion._EsOpcionalConfigUser = false;
            this.GridRegularizacion._PermitirConfigUser = false;
            this.GridRegularizacion._UsuarioPermiteConfigUser = false;
            this.GridRegularizacion.BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridRegularizacion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridRegularizacion.DefaultCellStyle = dataGridViewCellStyle2;
            this.GridRegularizacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridRegularizacion.EnableHeadersVisualStyles = false;
            this.GridRegularizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.GridRegularizacion.Location = new System.Drawing.Point(3, 4);
            this.GridRegularizacion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GridRegularizacion.Name = "GridRegularizacion";
            this.GridRegularizacion.RowHeadersVisible = false;
            this.GridRegularizacion.Size = new System.Drawing.Size(856, 303);
            this.GridRegularizacion.TabIndex = 0;
            // 
            // tpAsientoCierre
            // 
            this.tpAsientoCierre.BackColor = System.Drawing.SystemColors.Control;
            this.tpAsientoCierre.Controls.Add(this.GridCierre);
            this.tpAsientoCierre.Location = new System.Drawing.Point(4, 25);
            this.tpAsientoCierre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tpAsientoCierre.Name = "tpAsientoCierre";
            this.tpAsientoCierre.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tpAsientoCierre.Size = new System.Drawing.Size(862, 311);
            this.tpAsientoCierre.TabIndex = 1;
            this.tpAsientoCierre.Text = "Asiento cierre";
            // 
            // GridCierre
            // 
            this.GridCierre._BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridCierre._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.GridCierre._DescripcionOpcional = null;
            this.GridCierre._EditMode = false;
            this.GridCierre._EsOpcionalConfigUser = false;
            this.GridCierre._PermitirConfigUser = false;
            this.GridCierre._UsuarioPermiteConfigUser = false;
            this.GridCierre.BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridCierre.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridCierre.DefaultCellStyle = dataGridViewCellStyle3;
            this.GridCierre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridCierre.EnableHeadersVisualStyles = false;
            this.GridCierre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.GridCierre.Location = new System.Drawing.Point(3, 4);
            this.GridCierre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GridCierre.Name = "GridCierre";
            this.GridCierre.RowHeadersVisible = false;
            this.GridCierre.Size = new System.Drawing.Size(856, 303);
            this.GridCierre.TabIndex = 2;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.ewLabelError);
            this.ewpanel1.Controls.Add(this.ewLeyenda);
            this.ewpanel1.Controls.Add(this.ewCkGenerarDiferencias);
            this.ewpanel1.Controls.Add(this.chkGenerarAsientoApertura);
            this.ewpanel1.Controls.Add(this.ewdateAsiento);
            this.ewpanel1.Controls.Add(this.lblFechaAsiento);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 4);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(884, 61);
            this.ewpanel1.TabIndex = 2;
            // 
            // ewLabelError
            // 
            this.ewLabelError._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelError.AutoSize = true;
            this.ewLabelError.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelError.Location = new System.Drawing.Point(358, 37);
            this.ewLabelError.Name = "ewLabelError";
            this.ewLabelError.Size = new System.Drawing.Size(474, 17);
            this.ewLabelError.TabIndex = 1;
            this.ewLabelError.Text = "Revise las cuentas en rojo, no se pueden crear las diferencias automáticamente.";
            this.ewLabelError.Visible = false;
            // 
            // ewLeyenda
            // 
            this.ewLeyenda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLeyenda.BackColor = System.Drawing.Color.Red;
            this.ewLeyenda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewLeyenda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLeyenda.Location = new System.Drawing.Point(332, 35);
            this.ewLeyenda.Name = "ewLeyenda";
            this.ewLeyenda.Size = new System.Drawing.Size(20, 20);
            this.ewLeyenda.TabIndex = 0;
            this.ewLeyenda.Visible = false;
            // 
            // ewCkGenerarDiferencias
            // 
            this.ewCkGenerarDiferencias._DescripcionError = "";
            this.ewCkGenerarDiferencias._DescripcionOpcional = null;
            this.ewCkGenerarDiferencias._EditMode = false;
            this.ewCkGenerarDiferencias._EsOpcionalConfigUser = false;
            this.ewCkGenerarDiferencias._GuardarEnSettings = false;
            this.ewCkGenerarDiferencias._OpcionConfiguracion = "";
            this.ewCkGenerarDiferencias._PermitirConfigUser = true;
            this.ewCkGenerarDiferencias._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkGenerarDiferencias._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkGenerarDiferencias._UsuarioPermiteConfigUser = false;
            this.ewCkGenerarDiferencias.AutoSize = true;
            this.ewCkGenerarDiferencias.Checked = true;
            this.ewCkGenerarDiferencias.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewCkGenerarDiferencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkGenerarDiferencias.Location = new System.Drawing.Point(335, 3);
            this.ewCkGenerarDiferencias.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewCkGenerarDiferencias.Name = "ewCkGenerarDiferencias";
            this.ewCkGenerarDiferencias.Size = new System.Drawing.Size(391, 21);
            this.ewCkGenerarDiferencias.TabIndex = 4;
            this.ewCkGenerarDiferencias.Text = "Generar asiento de diferencias de cambio al cerrar el ejercicio";
            this.ewCkGenerarDiferencias.UseVisualStyleBackColor = true;
            // 
            // chkGenerarAsientoApertura
            // 
            this.chkGenerarAsientoApertura._DescripcionError = "";
            this.chkGenerarAsientoApertura._DescripcionOpcional = null;
            this.chkGenerarAsientoApertura._EditMode = false;
            this.chkGenerarAsientoApertura._EsOpcionalConfigUser = false;
            this.chkGenerarAsientoApertura._GuardarEnSettings = false;
            this.chkGenerarAsientoApertura._OpcionConfiguracion = "";
            this.chkGenerarAsientoApertura._PermitirConfigUser = true;
            this.chkGenerarAsientoApertura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkGenerarAsientoApertura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkGenerarAsientoApertura._UsuarioPermiteConfigUser = false;
            this.chkGenerarAsientoApertura.AutoSize = true;
            this.chkGenerarAsientoApertura.Checked = true;
            this.chkGenerarAsientoApertura.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGenerarAsientoApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkGenerarAsientoApertura.Location = new System.Drawing.Point(7, 3);
            this.chkGenerarAsientoApertura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkGenerarAsientoApertura.Name = "chkGenerarAsientoApertura";
            this.chkGenerarAsientoApertura.Size = new System.Drawing.Size(299, 21);
            this.chkGenerarAsientoApertura.TabIndex = 2;
            this.chkGenerarAsientoApertura.Text = "Generar asiento de apertura en ejercicio XXXX";
            this.chkGenerarAsientoApertura.UseVisualStyleBackColor = true;
            // 
            // ewdateAsiento
            // 
            this.ewdateAsiento._ErrorValidation = false;
            this.ewdateAsiento._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateAsiento._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateAsiento._Intervalo_Ejercicio = false;
            this.ewdateAsiento.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateAsiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateAsiento.Location = new System.Drawing.Point(143, 33);
            this.ewdateAsiento.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewdateAsiento.Name = "ewdateAsiento";
            this.ewdateAsiento.Size = new System.Drawing.Size(109, 24);
            this.ewdateAsiento.TabIndex = 3;
            this.ewdateAsiento.Validated += new System.EventHandler(this.ewdateAsiento_Validated);
            // 
            // lblFechaAsiento
            // 
            this.lblFechaAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaAsiento.AutoSize = true;
            this.lblFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaAsiento.Location = new System.Drawing.Point(7, 37);
            this.lblFechaAsiento.Name = "lblFechaAsiento";
            this.lblFechaAsiento.Size = new System.Drawing.Size(90, 17);
            this.lblFechaAsiento.TabIndex = 2;
            this.lblFechaAsiento.Text = "Fecha asiento:";
            // 
            // ewFlowBotones
            // 
            this.ewFlowBotones.AutoSize = true;
            this.ewFlowBotones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtablelayoutPpal.SetColumnSpan(this.ewFlowBotones, 2);
            this.ewFlowBotones.Controls.Add(this.btExtracto);
            this.ewFlowBotones.Controls.Add(this.btEstadistica);
            this.ewFlowBotones.Controls.Add(this.btMayor);
            this.ewFlowBotones.Controls.Add(this.btRevision);
            this.ewFlowBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowBotones.Location = new System.Drawing.Point(0, 430);
            this.ewFlowBotones.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowBotones.Name = "ewFlowBotones";
            this.ewFlowBotones.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ewFlowBotones.Size = new System.Drawing.Size(890, 50);
            this.ewFlowBotones.TabIndex = 4;
            // 
            // btExtracto
            // 
            this.btExtracto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btExtracto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btExtracto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btExtracto._Tooltip = "";
            this.btExtracto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btExtracto.Location = new System.Drawing.Point(9, 4);
            this.btExtracto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btExtracto.Name = "btExtracto";
            this.btExtracto.Size = new System.Drawing.Size(120, 40);
            this.btExtracto.TabIndex = 0;
            this.btExtracto.Text = "Extracto";
            this.btExtracto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btExtracto.UseVisualStyleBackColor = true;
            // 
            // btEstadistica
            // 
            this.btEstadistica._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btEstadistica._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btEstadistica._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btEstadistica._Tooltip = "";
            this.btEstadistica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btEstadistica.Location = new System.Drawing.Point(135, 4);
            this.btEstadistica.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btEstadistica.Name = "btEstadistica";
            this.btEstadistica.Size = new System.Drawing.Size(120, 40);
            this.btEstadistica.TabIndex = 1;
            this.btEstadistica.Text = "Estadística";
            this.btEstadistica.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btEstadistica.UseVisualStyleBackColor = true;
            // 
            // btMayor
            // 
            this.btMayor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btMayor._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btMayor._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btMayor._Tooltip = "";
            this.btMayor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btMayor.Location = new System.Drawing.Point(261, 4);
            this.btMayor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btMayor.Name = "btMayor";
            this.btMayor.Size = new System.Drawing.Size(120, 40);
            this.btMayor.TabIndex = 2;
            this.btMayor.Text = "Mayor";
            this.btMayor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btMayor.UseVisualStyleBackColor = true;
            // 
            // btRevision
            // 
            this.btRevision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRevision._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRevision._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRevision._Tooltip = "";
            this.btRevision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRevision.Location = new System.Drawing.Point(387, 4);
            this.btRevision.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btRevision.Name = "btRevision";
            this.btRevision.Size = new System.Drawing.Size(120, 40);
            this.btRevision.TabIndex = 3;
            this.btRevision.Text = "Revisión";
            this.btRevision.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRevision.UseVisualStyleBackColor = true;
            // 
            // AsientoCierreAsientoRegularizacion
            // 
            this._Descripcion = "Generar asientos de regularización y cierre";
            this._Titulo = "Regularización y cierre";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AsientoCierreAsientoRegularizacion";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProviderErrorAsientos)).EndInit();
            this.ewPanelDatos.ResumeLayout(false);
            this.ewtablelayoutPpal.ResumeLayout(false);
            this.ewtablelayoutPpal.PerformLayout();
            this.PanelDatos.ResumeLayout(false);
            this.tpGridsDatos.ResumeLayout(false);
            this.tpDivisas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridCambiosDivisa)).EndInit();
            this.tpRegularizacion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridRegularizacion)).EndInit();
            this.tpAsientoCierre.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridCierre)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewFlowBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutPpal;
        private brinoria.objetos.ewpanel PanelDatos;
        private brinoria.objetos.ewtabcontrol tpGridsDatos;
        private System.Windows.Forms.TabPage tpRegularizacion;
        private brinoria.objetos.ewgrid GridRegularizacion;
        private System.Windows.Forms.TabPage tpAsientoCierre;
        private brinoria.objetos.ewgrid GridCierre;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewcheckbox chkGenerarAsientoApertura;
        private brinoria.objetos.ewdate ewdateAsiento;
        private brinoria.objetos.ewlabel lblFechaAsiento;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowBotones;
        private brinoria.objetos.ewbutton btExtracto;
        private brinoria.objetos.ewbutton btEstadistica;
        private brinoria.objetos.ewbutton btMayor;
        private brinoria.objetos.ewbutton btRevision;
        private System.Windows.Forms.TabPage tpDivisas;
        private brinoria.objetos.ewgrid ewGridCambiosDivisa;
        private brinoria.objetos.ewcheckbox ewCkGenerarDiferencias;
        private brinoria.objetos.ewlabel ewLabelError;
        private brinoria.objetos.ewlabel ewLeyenda;
    }
}
