namespace gardenix.portalcli.Visual.UserControls
{
    /// <summary>
    /// User exportacion
    /// </summary>
    public partial class UserExportacion
    {

        private brinoria.objetos.gridViewList gridViewListAsientos;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelExportacion;
        private System.Windows.Forms.TableLayoutPanel TablelayoutPanelBotones;
        private brinoria.objetos.ewradiobuttonTabMante radioButtonAsientos;
        private brinoria.objetos.ewradiobuttonTabMante radioButtonFacturasEmitidas;
        private brinoria.objetos.ewradiobuttonTabMante radioButtonFacturasRecibidas;
        private brinoria.objetos.ewtabcontrol ewtabcontrolListados;
        private System.Windows.Forms.TabPage tabPageAsientos;
        private System.Windows.Forms.TabPage tabPageFacturasEmitidas;
        private System.Windows.Forms.TabPage tabPageFacturasRecibidas;
        private brinoria.objetos.gridViewList gridViewListFacturasEmitidas;
        private brinoria.objetos.gridViewList gridViewListFacturasRecibidas;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConfiguracionExportacion;
        private brinoria.objetos.ewcheckbox ewcheckboxEnviar;
        private brinoria.objetos.ewlabel ewlabelRuta;
        private brinoria.objetos.ewpanel ewpanelPie;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelBotonera;
        private brinoria.botones.btNavigate ewbuttonVerAsiento;
        private brinoria.objetos.ewbutton ewbuttonRutaExportacion;
        private brinoria.objetos.ewtextbox ewtextboxRutaExportacion;
        private brinoria.objetos.AbortableBackgroundWorker abortableBackgroundWorker1;
        private brinoria.objetos.ewlabel ewlabelEntorno;
        private brinoria.objetos.ewpanel ewpanelCabecera;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelAsientosSinRelacion;
        private brinoria.objetos.ewlabel ewlblAsientoSinRelacion;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutpanelExportacion = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtabcontrolListados = new brinoria.objetos.ewtabcontrol();
            this.tabPageAsientos = new System.Windows.Forms.TabPage();
            this.gridViewListAsientos = new brinoria.objetos.gridViewList();
            this.tabPageFacturasEmitidas = new System.Windows.Forms.TabPage();
            this.gridViewListFacturasEmitidas = new brinoria.objetos.gridViewList();
            this.tabPageFacturasRecibidas = new System.Windows.Forms.TabPage();
            this.gridViewListFacturasRecibidas = new brinoria.objetos.gridViewList();
            this.ewpanelPie = new brinoria.objetos.ewpanel();
            this.ewbuttonRutaExportacion = new brinoria.objetos.ewbutton();
            this.ewtextboxRutaExportacion = new brinoria.objetos.ewtextbox();
            this.ewtablelayoutpanelBotonera = new brinoria.objetos.ewtablelayoutpanel();
            this.ewbuttonVerAsiento = new brinoria.botones.btNavigate();
            this.ewlabelRuta = new brinoria.objetos.ewlabel();
            this.ewcheckboxEnviar = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloConfiguracionExportacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCabecera = new brinoria.objetos.ewpanel();
            this.ewlabelEntorno = new brinoria.objetos.ewlabel();
            this.TablelayoutPanelBotones = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonAsientos = new brinoria.objetos.ewradiobuttonTabMante();
            this.radioButtonFacturasEmitidas = new brinoria.objetos.ewradiobuttonTabMante();
            this.radioButtonFacturasRecibidas = new brinoria.objetos.ewradiobuttonTabMante();
            this.abortableBackgroundWorker1 = new brinoria.objetos.AbortableBackgroundWorker();
            this.ewPanelAsientosSinRelacion = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewlblAsientoSinRelacion = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelExportacion.SuspendLayout();
            this.ewtabcontrolListados.SuspendLayout();
            this.tabPageAsientos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewListAsientos)).BeginInit();
            this.tabPageFacturasEmitidas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewListFacturasEmitidas)).BeginInit();
            this.tabPageFacturasRecibidas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewListFacturasRecibidas)).BeginInit();
            this.ewpanelPie.SuspendLayout();
            this.ewtablelayoutpanelBotonera.SuspendLayout();
            this.ewPanelTituloConfiguracionExportacion.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.TablelayoutPanelBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanelExportacion
            // 
            this.ewtablelayoutpanelExportacion.ColumnCount = 1;
            this.ewtablelayoutpanelExportacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelExportacion.Controls.Add(this.ewtabcontrolListados, 0, 1);
            this.ewtablelayoutpanelExportacion.Controls.Add(this.ewpanelPie, 0, 2);
            this.ewtablelayoutpanelExportacion.Controls.Add(this.ewpanelCabecera, 0, 0);
            this.ewtablelayoutpanelExportacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelExportacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelExportacion.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelExportacion.Name = "ewtablelayoutpanelExportacion";
            this.ewtablelayoutpanelExportacion.RowCount = 3;
            this.ewtablelayoutpanelExportacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanelExportacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelExportacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.ewtablelayoutpanelExportacion.Size = new System.Drawing.Size(990, 621);
            this.ewtablelayoutpanelExportacion.TabIndex = 4;
            // 
            // ewtabcontrolListados
            // 
            this.ewtabcontrolListados._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolListados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolListados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolListados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrolListados.Controls.Add(this.tabPageAsientos);
            this.ewtabcontrolListados.Controls.Add(this.tabPageFacturasEmitidas);
            this.ewtabcontrolListados.Controls.Add(this.tabPageFacturasRecibidas);
            this.ewtabcontrolListados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolListados.Location = new System.Drawing.Point(0, 40);
            this.ewtabcontrolListados.Margin = new System.Windows.Forms.Padding(0);
            this.ewtabcontrolListados.Name = "ewtabcontrolListados";
            this.ewtabcontrolListados.Padding = new System.Drawing.Point(6, 0);
            this.ewtabcontrolListados.SelectedIndex = 0;
            this.ewtabcontrolListados.Size = new System.Drawing.Size(990, 406);
            this.ewtabcontrolListados.TabIndex = 0;
            // 
            // tabPageAsientos
            // 
            this.tabPageAsientos.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAsientos.Controls.Add(this.gridViewListAsientos);
            this.tabPageAsientos.Location = new System.Drawing.Point(4, 23);
            this.tabPageAsientos.Name = "tabPageAsientos";
            this.tabPageAsientos.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAsientos.Size = new System.Drawing.Size(982, 379);
            this.tabPageAsientos.TabIndex = 0;
            this.tabPageAsientos.Text = "Asientos";
            // 
            // gridViewListAsientos
            // 
            this.gridViewListAsientos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridViewListAsientos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridViewListAsientos._DescripcionOpcional = null;
            this.gridViewListAsientos._EditMode = false;
            this.gridViewListAsientos._Error_Message = null;
            this.gridViewListAsientos._EsOpcionalConfigUser = false;
            this.gridViewListAsientos._Listado = null;
            this.gridViewListAsientos._NavegacionDirecta = false;
            this.gridViewListAsientos._PermitirConfigUser = false;
            this.gridViewListAsientos._UsuarioPermiteConfigUser = false;
            this.gridViewListAsientos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridViewListAsientos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridViewListAsientos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridViewListAsientos.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridViewListAsientos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewListAsientos.EnableHeadersVisualStyles = false;
            this.gridViewListAsientos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridViewListAsientos.Location = new System.Drawing.Point(3, 3);
            this.gridViewListAsientos.Margin = new System.Windows.Forms.Padding(0);
            this.gridViewListAsientos.Name = "gridViewListAsientos";
            this.gridViewListAsientos.RowHeadersVisible = false;
            this.gridViewListAsientos.Size = new System.Drawing.Size(976, 373);
            this.gridViewListAsientos.TabIndex = 0;
            // 
            // tabPageFacturasEmitidas
            // 
            this.tabPageFacturasEmitidas.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFacturasEmitidas.Controls.Add(this.gridViewListFacturasEmitidas);
            this.tabPageFacturasEmitidas.Location = new System.Drawing.Point(4, 23);
            this.tabPageFacturasEmitidas.Name = "tabPageFacturasEmitidas";
            this.tabPageFacturasEmitidas.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFacturasEmitidas.Size = new System.Drawing.Size(982, 379);
            this.tabPageFacturasEmitidas.TabIndex = 1;
            this.tabPageFacturasEmitidas.Text = "Facturas Emitidas";
            // 
            // gridViewListFacturasEmitidas
            // 
            this.gridViewListFacturasEmitidas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridViewListFacturasEmitidas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridViewListFacturasEmitidas._DescripcionOpcional = null;
            this.gridViewListFacturasEmitidas._EditMode = false;
            this.gridViewListFacturasEmitidas._Error_Message = null;
            this.gridViewListFacturasEmitidas._EsOpcionalConfigUser = false;
            this.gridViewListFacturasEmitidas._Listado = null;
            this.gridViewListFacturasEmitidas._NavegacionDirecta = false;
            this.gridViewListFacturasEmitidas._PermitirConfigUser = false;
            this.gridViewListFacturasEmitidas._UsuarioPermiteConfigUser = false;
            this.gridViewListFacturasEmitidas.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridViewListFacturasEmitidas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridViewListFacturasEmitidas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridViewListFacturasEmitidas.DefaultCellStyle = dataGridViewCellStyle4;
            this.gridViewListFacturasEmitidas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewListFacturasEmitidas.EnableHeadersVisualStyles = false;
            this.gridViewListFacturasEmitidas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridViewListFacturasEmitidas.Location = new System.Drawing.Point(3, 3);
            this.gridViewListFacturasEmitidas.Margin = new System.Windows.Forms.Padding(0);
            this.gridViewListFacturasEmitidas.Name = "gridViewListFacturasEmitidas";
            this.gridViewListFacturasEmitidas.RowHeadersVisible = false;
            this.gridViewListFacturasEmitidas.Size = new System.Drawing.Size(976, 373);
            this.gridViewListFacturasEmitidas.TabIndex = 1;
            // 
            // tabPageFacturasRecibidas
            // 
            this.tabPageFacturasRecibidas.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFacturasRecibidas.Controls.Add(this.gridViewListFacturasRecibidas);
            this.tabPageFacturasRecibidas.Location = new System.Drawing.Point(4, 23);
            this.tabPageFacturasRecibidas.Name = "tabPageFacturasRecibidas";
            this.tabPageFacturasRecibidas.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFacturasRecibidas.Size = new System.Drawing.Size(982, 379);
            this.tabPageFacturasRecibidas.TabIndex = 2;
            this.tabPageFacturasRecibidas.Text = "Facturas Recibidas";
            // 
            // gridViewListFacturasRecibidas
            // 
            this.gridViewListFacturasRecibidas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridViewListFacturasRecibidas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridViewListFacturasRecibidas._DescripcionOpcional = null;
            this.gridViewListFacturasRecibidas._EditMode = false;
            this.gridViewListFacturasRecibidas._Error_Message = null;
            this.gridViewListFacturasRecibidas._EsOpcionalConfigUser = false;
            this.gridViewListFacturasRecibidas._Listado = null;
            this.gridViewListFacturasRecibidas._NavegacionDirecta = false;
            this.gridViewListFacturasRecibidas._PermitirConfigUser = false;
            this.gridViewListFacturasRecibidas._UsuarioPermiteConfigUser = false;
            this.gridViewListFacturasRecibidas.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridViewListFacturasRecibidas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridViewListFacturasRecibidas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridViewListFacturasRecibidas.DefaultCellStyle = dataGridViewCellStyle6;
            this.gridViewListFacturasRecibidas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridViewListFacturasRecibidas.EnableHeadersVisualStyles = false;
            this.gridViewListFacturasRecibidas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridViewListFacturasRecibidas.Location = new System.Drawing.Point(3, 3);
            this.gridViewListFacturasRecibidas.Margin = new System.Windows.Forms.Padding(0);
            this.gridViewListFacturasRecibidas.Name = "gridViewListFacturasRecibidas";
            this.gridViewListFacturasRecibidas.RowHeadersVisible = false;
            this.gridViewListFacturasRecibidas.Size = new System.Drawing.Size(976, 373);
            this.gridViewListFacturasRecibidas.TabIndex = 1;
            // 
            // ewpanelPie
            // 
            this.ewpanelPie.Controls.Add(this.ewlblAsientoSinRelacion);
            this.ewpanelPie.Controls.Add(this.ewPanelAsientosSinRelacion);
            this.ewpanelPie.Controls.Add(this.ewbuttonRutaExportacion);
            this.ewpanelPie.Controls.Add(this.ewtextboxRutaExportacion);
            this.ewpanelPie.Controls.Add(this.ewtablelayoutpanelBotonera);
            this.ewpanelPie.Controls.Add(this.ewlabelRuta);
            this.ewpanelPie.Controls.Add(this.ewcheckboxEnviar);
            this.ewpanelPie.Controls.Add(this.ewPanelTituloConfiguracionExportacion);
            this.ewpanelPie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPie.Location = new System.Drawing.Point(3, 449);
            this.ewpanelPie.Name = "ewpanelPie";
            this.ewpanelPie.Size = new System.Drawing.Size(984, 169);
            this.ewpanelPie.TabIndex = 22;
            // 
            // ewbuttonRutaExportacion
            // 
            this.ewbuttonRutaExportacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Directa;
            this.ewbuttonRutaExportacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonRutaExportacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonRutaExportacion._Tooltip = "";
            this.ewbuttonRutaExportacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonRutaExportacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonRutaExportacion.Location = new System.Drawing.Point(927, 57);
            this.ewbuttonRutaExportacion.Name = "ewbuttonRutaExportacion";
            this.ewbuttonRutaExportacion.Size = new System.Drawing.Size(28, 27);
            this.ewbuttonRutaExportacion.TabIndex = 24;
            this.ewbuttonRutaExportacion.UseVisualStyleBackColor = true;
            // 
            // ewtextboxRutaExportacion
            // 
            this.ewtextboxRutaExportacion._CanChangeStyle = false;
            this.ewtextboxRutaExportacion._DescripcionError = "";
            this.ewtextboxRutaExportacion._DescripcionOpcional = null;
            this.ewtextboxRutaExportacion._EditMode = false;
            this.ewtextboxRutaExportacion._ErrorValidation = false;
            this.ewtextboxRutaExportacion._EsOpcionalConfigUser = false;
            this.ewtextboxRutaExportacion._NoMostrarTecladoTactil = false;
            this.ewtextboxRutaExportacion._PasswordChar = '\0';
            this.ewtextboxRutaExportacion._PermitirConfigUser = true;
            this.ewtextboxRutaExportacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxRutaExportacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxRutaExportacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxRutaExportacion._SoloNumeros = false;
            this.ewtextboxRutaExportacion._Tactil_Teclat_Numeric = false;
            this.ewtextboxRutaExportacion._Tooltip = "";
            this.ewtextboxRutaExportacion._UsuarioPermiteConfigUser = false;
            this.ewtextboxRutaExportacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxRutaExportacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxRutaExportacion.Location = new System.Drawing.Point(182, 58);
            this.ewtextboxRutaExportacion.Name = "ewtextboxRutaExportacion";
            this.ewtextboxRutaExportacion.ReadOnly = true;
            this.ewtextboxRutaExportacion.Size = new System.Drawing.Size(742, 24);
            this.ewtextboxRutaExportacion.TabIndex = 23;
            // 
            // ewtablelayoutpanelBotonera
            // 
            this.ewtablelayoutpanelBotonera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtablelayoutpanelBotonera.ColumnCount = 3;
            this.ewtablelayoutpanelBotonera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ewtablelayoutpanelBotonera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 121F));
            this.ewtablelayoutpanelBotonera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 356F));
            this.ewtablelayoutpanelBotonera.Controls.Add(this.ewbuttonVerAsiento, 1, 0);
            this.ewtablelayoutpanelBotonera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelBotonera.Location = new System.Drawing.Point(413, 118);
            this.ewtablelayoutpanelBotonera.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelBotonera.Name = "ewtablelayoutpanelBotonera";
            this.ewtablelayoutpanelBotonera.RowCount = 1;
            this.ewtablelayoutpanelBotonera.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelBotonera.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewtablelayoutpanelBotonera.Size = new System.Drawing.Size(569, 50);
            this.ewtablelayoutpanelBotonera.TabIndex = 22;
            // 
            // ewbuttonVerAsiento
            // 
            this.ewbuttonVerAsiento._Clave = "VerAsiento";
            this.ewbuttonVerAsiento._Grid = null;
            this.ewbuttonVerAsiento._Listado = null;
            this.ewbuttonVerAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Directa;
            this.ewbuttonVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonVerAsiento._Tooltip = "";
            this.ewbuttonVerAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonVerAsiento.Location = new System.Drawing.Point(103, 3);
            this.ewbuttonVerAsiento.Name = "ewbuttonVerAsiento";
            this.ewbuttonVerAsiento.Size = new System.Drawing.Size(115, 44);
            this.ewbuttonVerAsiento.TabIndex = 0;
            this.ewbuttonVerAsiento.Text = "Ver asiento";
            this.ewbuttonVerAsiento.UseVisualStyleBackColor = true;
            // 
            // ewlabelRuta
            // 
            this.ewlabelRuta._Localizacion = brinoria.interficies.LocalizacionOpcion.Directa;
            this.ewlabelRuta.AutoSize = true;
            this.ewlabelRuta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelRuta.Location = new System.Drawing.Point(5, 60);
            this.ewlabelRuta.Name = "ewlabelRuta";
            this.ewlabelRuta.Size = new System.Drawing.Size(160, 17);
            this.ewlabelRuta.TabIndex = 21;
            this.ewlabelRuta.Text = "Ruta exportación ficheros:";
            // 
            // ewcheckboxEnviar
            // 
            this.ewcheckboxEnviar._DescripcionError = "";
            this.ewcheckboxEnviar._DescripcionOpcional = null;
            this.ewcheckboxEnviar._EditMode = false;
            this.ewcheckboxEnviar._EsOpcionalConfigUser = false;
            this.ewcheckboxEnviar._GuardarEnSettings = false;
            this.ewcheckboxEnviar._OpcionConfiguracion = "";
            this.ewcheckboxEnviar._PermitirConfigUser = true;
            this.ewcheckboxEnviar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxEnviar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxEnviar._UsuarioPermiteConfigUser = false;
            this.ewcheckboxEnviar.AutoSize = true;
            this.ewcheckboxEnviar.Checked = true;
            this.ewcheckboxEnviar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckboxEnviar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxEnviar.Location = new System.Drawing.Point(8, 90);
            this.ewcheckboxEnviar.Name = "ewcheckboxEnviar";
            this.ewcheckboxEnviar.Size = new System.Drawing.Size(439, 21);
            this.ewcheckboxEnviar.TabIndex = 20;
            this.ewcheckboxEnviar.Text = "Enviar fichero de exportación al Portal del cliente con Sage Despachos";
            this.ewcheckboxEnviar.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloConfiguracionExportacion
            // 
            this.ewPanelTituloConfiguracionExportacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfiguracionExportacion._Panel.Name = "_Panel";
            this.ewPanelTituloConfiguracionExportacion._Panel.Size = new System.Drawing.Size(200, 554);
            this.ewPanelTituloConfiguracionExportacion._Panel.TabIndex = 1;
            this.ewPanelTituloConfiguracionExportacion._Titulo = "Configuración de exportación";
            this.ewPanelTituloConfiguracionExportacion.AllowDrop = true;
            this.ewPanelTituloConfiguracionExportacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloConfiguracionExportacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConfiguracionExportacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloConfiguracionExportacion.Location = new System.Drawing.Point(0, 28);
            this.ewPanelTituloConfiguracionExportacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloConfiguracionExportacion.Name = "ewPanelTituloConfiguracionExportacion";
            this.ewPanelTituloConfiguracionExportacion.Size = new System.Drawing.Size(984, 23);
            this.ewPanelTituloConfiguracionExportacion.TabIndex = 17;
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Controls.Add(this.ewlabelEntorno);
            this.ewpanelCabecera.Controls.Add(this.TablelayoutPanelBotones);
            this.ewpanelCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCabecera.Location = new System.Drawing.Point(0, 0);
            this.ewpanelCabecera.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCabecera.Name = "ewpanelCabecera";
            this.ewpanelCabecera.Size = new System.Drawing.Size(990, 40);
            this.ewpanelCabecera.TabIndex = 23;
            // 
            // ewlabelEntorno
            // 
            this.ewlabelEntorno._Localizacion = brinoria.interficies.LocalizacionOpcion.Directa;
            this.ewlabelEntorno._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelEntorno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelEntorno.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEntorno.ForeColor = System.Drawing.Color.Red;
            this.ewlabelEntorno.Location = new System.Drawing.Point(887, 13);
            this.ewlabelEntorno.Name = "ewlabelEntorno";
            this.ewlabelEntorno.Size = new System.Drawing.Size(100, 24);
            this.ewlabelEntorno.TabIndex = 1;
            this.ewlabelEntorno.Text = "ENVÍO PRE";
            this.ewlabelEntorno.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ewlabelEntorno.Visible = false;
            // 
            // TablelayoutPanelBotones
            // 
            this.TablelayoutPanelBotones.ColumnCount = 3;
            this.TablelayoutPanelBotones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.66337F));
            this.TablelayoutPanelBotones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.66337F));
            this.TablelayoutPanelBotones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.67327F));
            this.TablelayoutPanelBotones.Controls.Add(this.radioButtonAsientos, 0, 0);
            this.TablelayoutPanelBotones.Controls.Add(this.radioButtonFacturasEmitidas, 1, 0);
            this.TablelayoutPanelBotones.Controls.Add(this.radioButtonFacturasRecibidas, 2, 0);
            this.TablelayoutPanelBotones.Location = new System.Drawing.Point(0, 8);
            this.TablelayoutPanelBotones.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.TablelayoutPanelBotones.Name = "TablelayoutPanelBotones";
            this.TablelayoutPanelBotones.RowCount = 2;
            this.TablelayoutPanelBotones.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TablelayoutPanelBotones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TablelayoutPanelBotones.Size = new System.Drawing.Size(489, 30);
            this.TablelayoutPanelBotones.TabIndex = 3;
            // 
            // radioButtonAsientos
            // 
            this.radioButtonAsientos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.radioButtonAsientos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.radioButtonAsientos.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonAsientos.AutoSize = true;
            this.radioButtonAsientos.Checked = true;
            this.radioButtonAsientos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonAsientos.FlatAppearance.BorderSize = 0;
            this.radioButtonAsientos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonAsientos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonAsientos.Location = new System.Drawing.Point(0, 0);
            this.radioButtonAsientos.Margin = new System.Windows.Forms.Padding(0);
            this.radioButtonAsientos.Name = "radioButtonAsientos";
            this.radioButtonAsientos.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.radioButtonAsientos.Size = new System.Drawing.Size(164, 27);
            this.radioButtonAsientos.TabIndex = 3;
            this.radioButtonAsientos.TabStop = true;
            this.radioButtonAsientos.Text = "Asientos";
            this.radioButtonAsientos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonAsientos.UseVisualStyleBackColor = true;
            // 
            // radioButtonFacturasEmitidas
            // 
            this.radioButtonFacturasEmitidas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.radioButtonFacturasEmitidas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.radioButtonFacturasEmitidas.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonFacturasEmitidas.AutoSize = true;
            this.radioButtonFacturasEmitidas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonFacturasEmitidas.FlatAppearance.BorderSize = 0;
            this.radioButtonFacturasEmitidas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonFacturasEmitidas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonFacturasEmitidas.Location = new System.Drawing.Point(164, 0);
            this.radioButtonFacturasEmitidas.Margin = new System.Windows.Forms.Padding(0);
            this.radioButtonFacturasEmitidas.Name = "radioButtonFacturasEmitidas";
            this.radioButtonFacturasEmitidas.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.radioButtonFacturasEmitidas.Size = new System.Drawing.Size(164, 27);
            this.radioButtonFacturasEmitidas.TabIndex = 4;
            this.radioButtonFacturasEmitidas.Text = "Facturas emitidas";
            this.radioButtonFacturasEmitidas.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonFacturasEmitidas.UseVisualStyleBackColor = true;
            // 
            // radioButtonFacturasRecibidas
            // 
            this.radioButtonFacturasRecibidas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.radioButtonFacturasRecibidas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.radioButtonFacturasRecibidas.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonFacturasRecibidas.AutoSize = true;
            this.radioButtonFacturasRecibidas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonFacturasRecibidas.FlatAppearance.BorderSize = 0;
            this.radioButtonFacturasRecibidas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonFacturasRecibidas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonFacturasRecibidas.Location = new System.Drawing.Point(328, 0);
            this.radioButtonFacturasRecibidas.Margin = new System.Windows.Forms.Padding(0);
            this.radioButtonFacturasRecibidas.Name = "radioButtonFacturasRecibidas";
            this.radioButtonFacturasRecibidas.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.radioButtonFacturasRecibidas.Size = new System.Drawing.Size(161, 27);
            this.radioButtonFacturasRecibidas.TabIndex = 5;
            this.radioButtonFacturasRecibidas.Text = "Facturas recibidas";
            this.radioButtonFacturasRecibidas.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonFacturasRecibidas.UseVisualStyleBackColor = true;
            // 
            // ewPanelAsientosSinRelacion
            // 
            this.ewPanelAsientosSinRelacion._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelAsientosSinRelacion._Panel.AllowDrop = true;
            this.ewPanelAsientosSinRelacion._Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(103)))), ((int)(((byte)(0)))));
            this.ewPanelAsientosSinRelacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelAsientosSinRelacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelAsientosSinRelacion._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelAsientosSinRelacion._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAsientosSinRelacion._Panel.Name = "_Panel";
            this.ewPanelAsientosSinRelacion._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelAsientosSinRelacion._Panel.TabIndex = 0;
            this.ewPanelAsientosSinRelacion.AllowDrop = true;
            this.ewPanelAsientosSinRelacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelAsientosSinRelacion.Location = new System.Drawing.Point(8, 6);
            this.ewPanelAsientosSinRelacion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelAsientosSinRelacion.Name = "ewPanelAsientosSinRelacion";
            this.ewPanelAsientosSinRelacion.Size = new System.Drawing.Size(17, 17);
            this.ewPanelAsientosSinRelacion.TabIndex = 43;
            // 
            // ewlblAsientoSinRelacion
            // 
            this.ewlblAsientoSinRelacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Directa;
            this.ewlblAsientoSinRelacion.AutoSize = true;
            this.ewlblAsientoSinRelacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAsientoSinRelacion.Location = new System.Drawing.Point(32, 6);
            this.ewlblAsientoSinRelacion.Name = "ewlblAsientoSinRelacion";
            this.ewlblAsientoSinRelacion.Size = new System.Drawing.Size(295, 17);
            this.ewlblAsientoSinRelacion.TabIndex = 44;
            this.ewlblAsientoSinRelacion.Text = "Asiento de factura emitida sin información de IVA";
            // 
            // UserExportacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanelExportacion);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UserExportacion";
            this.Size = new System.Drawing.Size(990, 621);
            this.ewtablelayoutpanelExportacion.ResumeLayout(false);
            this.ewtabcontrolListados.ResumeLayout(false);
            this.tabPageAsientos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewListAsientos)).EndInit();
            this.tabPageFacturasEmitidas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewListFacturasEmitidas)).EndInit();
            this.tabPageFacturasRecibidas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewListFacturasRecibidas)).EndInit();
            this.ewpanelPie.ResumeLayout(false);
            this.ewpanelPie.PerformLayout();
            this.ewtablelayoutpanelBotonera.ResumeLayout(false);
            this.ewPanelTituloConfiguracionExportacion.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.TablelayoutPanelBotones.ResumeLayout(false);
            this.TablelayoutPanelBotones.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
