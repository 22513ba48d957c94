namespace brinoria.contabilidad.UserControls
{
    partial class AsientoCierreAsientoRegularizacionProrrata
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewPanelResultado1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelResultado;
        private brinoria.objetos.ewbutton btGenerar;
        private brinoria.objetos.UserControls.Mantegrid ewgridDatos;
        private brinoria.objetos.ewpanel ewpanelDatos1;
        private brinoria.objetos.ewbutton ewbtHistorico;
        protected brinoria.objetos.ewtextbox ewtxtPeriodo;
        protected brinoria.objetos.ewlabel ewlblAjustesNegativos;
        protected brinoria.objetos.ewlabel ewlblPeriodo;
        protected brinoria.objetos.ewlabel ewlblConcepto;
        protected brinoria.objetos.ewtextbox ewtxtConcepto;
        protected brinoria.objetos.ewlabel ewlblDefinitivo;
        protected brinoria.objetos.ewlabel ewlblProvisional;
        private brinoria.objetos.ewnumericupdown ewnumDefinitivo;
        protected brinoria.objetos.ewnumericupdown ewnumProvisional;
        protected brinoria.txtbox.UserControls.txtCuenta txtCuentaAjustesNegativos;
        protected brinoria.objetos.ewlabel ewlblAjustesPositivos;
        protected brinoria.txtbox.UserControls.txtCuenta txtCuentaAjustesPositivos;
        protected brinoria.objetos.ewlabel ewlblFechaAsiento;
        protected brinoria.objetos.ewdateAsiento ewdateFechaAsiento;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsientoCierreAsientoRegularizacionProrrata));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelResultado1 = new brinoria.objetos.ewpanel();
            this.btGenerar = new brinoria.objetos.ewbutton();
            this.ewgridDatos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanelDatos1 = new brinoria.objetos.ewpanel();
            this.ewbtHistorico = new brinoria.objetos.ewbutton();
            this.ewtxtPeriodo = new brinoria.objetos.ewtextbox();
            this.ewlblAjustesNegativos = new brinoria.objetos.ewlabel();
            this.ewlblPeriodo = new brinoria.objetos.ewlabel();
            this.ewlblConcepto = new brinoria.objetos.ewlabel();
            this.ewtxtConcepto = new brinoria.objetos.ewtextbox();
            this.ewlblDefinitivo = new brinoria.objetos.ewlabel();
            this.ewlblProvisional = new brinoria.objetos.ewlabel();
            this.ewnumDefinitivo = new brinoria.objetos.ewnumericupdown();
            this.ewnumProvisional = new brinoria.objetos.ewnumericupdown();
            this.txtCuentaAjustesNegativos = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlblAjustesPositivos = new brinoria.objetos.ewlabel();
            this.txtCuentaAjustesPositivos = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlblFechaAsiento = new brinoria.objetos.ewlabel();
            this.ewdateFechaAsiento = new brinoria.objetos.ewdateAsiento();
            this.ewPanelResultado = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProviderErrorAsientos)).BeginInit();
            this.ewPanelDatos.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelResultado1.SuspendLayout();
            this.ewpanelDatos1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumDefinitivo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumProvisional)).BeginInit();
            this.ewPanelResultado.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelDatos
            // 
            this.ewPanelDatos.Controls.Add(this.ewtablelayoutpanel1);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelResultado1, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelDatos1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelResultado, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(890, 480);
            this.ewtablelayoutpanel1.TabIndex = 21;
            // 
            // ewPanelResultado1
            // 
            this.ewPanelResultado1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelResultado1.Controls.Add(this.btGenerar);
            this.ewPanelResultado1.Controls.Add(this.ewgridDatos);
            this.ewPanelResultado1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelResultado1.Location = new System.Drawing.Point(3, 225);
            this.ewPanelResultado1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelResultado1.Name = "ewPanelResultado1";
            this.ewPanelResultado1.Size = new System.Drawing.Size(884, 251);
            this.ewPanelResultado1.TabIndex = 10;
            this.ewPanelResultado1.TabStop = true;
            // 
            // btGenerar
            // 
            this.btGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btGenerar._Tooltip = "";
            this.btGenerar.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btGenerar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btGenerar.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btGenerar.Location = new System.Drawing.Point(744, -3);
            this.btGenerar.Margin = new System.Windows.Forms.Padding(4);
            this.btGenerar.Name = "btGenerar";
            this.btGenerar.Size = new System.Drawing.Size(121, 31);
            this.btGenerar.TabIndex = 22;
            this.btGenerar.Text = "Generar asiento";
            this.btGenerar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btGenerar.UseVisualStyleBackColor = false;
            this.btGenerar.Visible = false;
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ewgridDatos._Anadir_Text = "Añadir";
            this.ewgridDatos._Anadir_Tooltip = "";
            this.ewgridDatos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewgridDatos._Borrar_Text = "Borrar";
            this.ewgridDatos._Borrar_Tooltip = "";
            this.ewgridDatos._CurrentCel = null;
            this.ewgridDatos._Insertar_Text = "Insertar";
            this.ewgridDatos._Insertar_Tooltip = "";
            this.ewgridDatos._InsertarConIntro = true;
            this.ewgridDatos._ManteTRel = null;
            this.ewgridDatos._MostrarBrowMante = false;
            this.ewgridDatos._ReadOnly = false;
            this.ewgridDatos._RecuadroVisible = false;
            this.ewgridDatos._Tactil = false;
            this.ewgridDatos._Texto_Borrar_Registro = "";
            this.ewgridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDatos.Location = new System.Drawing.Point(2, 3);
            this.ewgridDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.Size = new System.Drawing.Size(876, 250);
            this.ewgridDatos.TabIndex = 8;
            // 
            // ewpanelDatos1
            // 
            this.ewpanelDatos1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatos1.AutoSize = true;
            this.ewpanelDatos1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDatos1.Controls.Add(this.ewbtHistorico);
            this.ewpanelDatos1.Controls.Add(this.ewtxtPeriodo);
            this.ewpanelDatos1.Controls.Add(this.ewlblAjustesNegativos);
            this.ewpanelDatos1.Controls.Add(this.ewlblPeriodo);
            this.ewpanelDatos1.Controls.Add(this.ewlblConcepto);
            this.ewpanelDatos1.Controls.Add(this.ewtxtConcepto);
            this.ewpanelDatos1.Controls.Add(this.ewlblDefinitivo);
            this.ewpanelDatos1.Controls.Add(this.ewlblProvisional);
            this.ewpanelDatos1.Controls.Add(this.ewnumDefinitivo);
            this.ewpanelDatos1.Controls.Add(this.ewnumProvisional);
            this.ewpanelDatos1.Controls.Add(this.txtCuentaAjustesNegativos);
            this.ewpanelDatos1.Controls.Add(this.ewlblAjustesPositivos);
            this.ewpanelDatos1.Controls.Add(this.txtCuentaAjustesPositivos);
            this.ewpanelDatos1.Controls.Add(this.ewlblFechaAsiento);
            this.ewpanelDatos1.Controls.Add(this.ewdateFechaAsiento);
            this.ewpanelDatos1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatos1.Location = new System.Drawing.Point(3, 4);
            this.ewpanelDatos1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanelDatos1.Name = "ewpanelDatos1";
            this.ewpanelDatos1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewpanelDatos1.Size = new System.Drawing.Size(884, 185);
            this.ewpanelDatos1.TabIndex = 3;
            this.ewpanelDatos1.TabStop = true;
            // 
            // ewbtHistorico
            // 
            this.ewbtHistorico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtHistorico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtHistorico._Tooltip = "Histórico de cambios de configuración de prorrata";
            this.ewbtHistorico.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtHistorico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtHistorico.Image = ((System.Drawing.Image)(resources.GetObject("ewbtHistorico.Image")));
            this.ewbtHistorico.Location = new System.Drawing.Point(568, 42);
            this.ewbtHistorico.Name = "ewbtHistorico";
            this.ewbtHistorico.Size = new System.Drawing.Size(29, 24);
            this.ewbtHistorico.TabIndex = 3;
            this.ewbtHistorico.UseVisualStyleBackColor = true;
            // 
            // ewtxtPeriodo
            // 
            this.ewtxtPeriodo._CanChangeStyle = false;
            this.ewtxtPeriodo._ErrorValidation = false;
            this.ewtxtPeriodo._NoMostrarTecladoTactil = false;
            this.ewtxtPeriodo._PasswordChar = '\0';
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtPeriodo._SoloNumeros = false;
            this.ewtxtPeriodo._Tactil_Teclat_Numeric = false;
            this.ewtxtPeriodo._Tooltip = "";
            this.ewtxtPeriodo.Enabled = false;
            this.ewtxtPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtPeriodo.Location = new System.Drawing.Point(175, 5);
            this.ewtxtPeriodo.MaxLength = 50;
            this.ewtxtPeriodo.Name = "ewtxtPeriodo";
            this.ewtxtPeriodo.Size = new System.Drawing.Size(109, 24);
            this.ewtxtPeriodo.TabIndex = 7;
            this.ewtxtPeriodo.TabStop = false;
            // 
            // ewlblAjustesNegativos
            // 
            this.ewlblAjustesNegativos.AutoSize = true;
            this.ewlblAjustesNegativos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAjustesNegativos.Location = new System.Drawing.Point(7, 121);
            this.ewlblAjustesNegativos.Name = "ewlblAjustesNegativos";
            this.ewlblAjustesNegativos.Size = new System.Drawing.Size(138, 17);
            this.ewlblAjustesNegativos.TabIndex = 14;
            this.ewlblAjustesNegativos.Text = "Cta. Ajustes negativos:";
            // 
            // ewlblPeriodo
            // 
            this.ewlblPeriodo.AutoSize = true;
            this.ewlblPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPeriodo.Location = new System.Drawing.Point(7, 8);
            this.ewlblPeriodo.Name = "ewlblPeriodo";
            this.ewlblPeriodo.Size = new System.Drawing.Size(162, 17);
            this.ewlblPeriodo.TabIndex = 4;
            this.ewlblPeriodo.Text = "Periodo de regularización:";
            // 
            // ewlblConcepto
            // 
            this.ewlblConcepto.AutoSize = true;
            this.ewlblConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblConcepto.Location = new System.Drawing.Point(7, 157);
            this.ewlblConcepto.Name = "ewlblConcepto";
            this.ewlblConcepto.Size = new System.Drawing.Size(113, 17);
            this.ewlblConcepto.TabIndex = 16;
            this.ewlblConcepto.Text = "Concepto asiento:";
            // 
            // ewtxtConcepto
            // 
            this.ewtxtConcepto._CanChangeStyle = false;
            this.ewtxtConcepto._ErrorValidation = false;
            this.ewtxtConcepto._NoMostrarTecladoTactil = false;
            this.ewtxtConcepto._PasswordChar = '\0';
            this.ewtxtConcepto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtConcepto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtConcepto._SoloNumeros = false;
            this.ewtxtConcepto._Tactil_Teclat_Numeric = false;
            this.ewtxtConcepto._Tooltip = "";
            this.ewtxtConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtConcepto.Location = new System.Drawing.Point(175, 153);
            this.ewtxtConcepto.MaxLength = 100;
            this.ewtxtConcepto.Name = "ewtxtConcepto";
            this.ewtxtConcepto.Size = new System.Drawing.Size(693, 24);
            this.ewtxtConcepto.TabIndex = 7;
            this.ewtxtConcepto.Validated += new System.EventHandler(this.ewtxtConcepto_Validated);
            // 
            // ewlblDefinitivo
            // 
            this.ewlblDefinitivo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblDefinitivo.AutoSize = true;
            this.ewlblDefinitivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDefinitivo.Location = new System.Drawing.Point(629, 46);
            this.ewlblDefinitivo.Name = "ewlblDefinitivo";
            this.ewlblDefinitivo.Size = new System.Drawing.Size(131, 17);
            this.ewlblDefinitivo.TabIndex = 18;
            this.ewlblDefinitivo.Text = "% Prorrata definitivo:";
            // 
            // ewlblProvisional
            // 
            this.ewlblProvisional.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblProvisional.AutoSize = true;
            this.ewlblProvisional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblProvisional.Location = new System.Drawing.Point(342, 46);
            this.ewlblProvisional.Name = "ewlblProvisional";
            this.ewlblProvisional.Size = new System.Drawing.Size(142, 17);
            this.ewlblProvisional.TabIndex = 8;
            this.ewlblProvisional.Text = "% Prorrata provisional:";
            // 
            // ewnumDefinitivo
            // 
            this.ewnumDefinitivo._ErrorValidation = false;
            this.ewnumDefinitivo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumDefinitivo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumDefinitivo._ReadOnly = false;
            this.ewnumDefinitivo._SelectOnEntry = true;
            this.ewnumDefinitivo._Tooltip = "";
            this.ewnumDefinitivo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewnumDefinitivo.DecimalPlaces = 2;
            this.ewnumDefinitivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumDefinitivo.Location = new System.Drawing.Point(771, 42);
            this.ewnumDefinitivo.Name = "ewnumDefinitivo";
            this.ewnumDefinitivo.Size = new System.Drawing.Size(89, 24);
            this.ewnumDefinitivo.TabIndex = 4;
            this.ewnumDefinitivo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumDefinitivo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewnumProvisional
            // 
            this.ewnumProvisional._ErrorValidation = false;
            this.ewnumProvisional._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumProvisional._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumProvisional._ReadOnly = false;
            this.ewnumProvisional._SelectOnEntry = true;
            this.ewnumProvisional._Tooltip = "";
            this.ewnumProvisional.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewnumProvisional.DecimalPlaces = 2;
            this.ewnumProvisional.Enabled = false;
            this.ewnumProvisional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumProvisional.Location = new System.Drawing.Point(493, 42);
            this.ewnumProvisional.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.ewnumProvisional.Minimum = new decimal(new int[] {
            99,
            0,
            0,
            -2147483648});
            this.ewnumProvisional.Name = "ewnumProvisional";
            this.ewnumProvisional.Size = new System.Drawing.Size(69, 24);
            this.ewnumProvisional.TabIndex = 2;
            this.ewnumProvisional.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumProvisional.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtCuentaAjustesNegativos
            // 
            this.txtCuentaAjustesNegativos._Alto_Despleg_Combo = 106;
            this.txtCuentaAjustesNegativos._Ancho_Despleg_Combo = 197;
            this.txtCuentaAjustesNegativos._AnchoCombo = 0;
            this.txtCuentaAjustesNegativos._Autoload_Mante_FirstValue = false;
            this.txtCuentaAjustesNegativos._CaracterAncho = ' ';
            this.txtCuentaAjustesNegativos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaAjustesNegativos._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaAjustesNegativos._Expandir = true;
            this.txtCuentaAjustesNegativos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaAjustesNegativos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaAjustesNegativos._ListaTodosCodigos")));
            this.txtCuentaAjustesNegativos._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaAjustesNegativos._Mostrar_Mensaje = true;
            this.txtCuentaAjustesNegativos._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaAjustesNegativos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaAjustesNegativos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaAjustesNegativos.Location = new System.Drawing.Point(175, 117);
            this.txtCuentaAjustesNegativos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaAjustesNegativos.Name = "txtCuentaAjustesNegativos";
            this.txtCuentaAjustesNegativos.Size = new System.Drawing.Size(705, 25);
            this.txtCuentaAjustesNegativos.TabIndex = 6;
            // 
            // ewlblAjustesPositivos
            // 
            this.ewlblAjustesPositivos.AutoSize = true;
            this.ewlblAjustesPositivos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAjustesPositivos.Location = new System.Drawing.Point(7, 85);
            this.ewlblAjustesPositivos.Name = "ewlblAjustesPositivos";
            this.ewlblAjustesPositivos.Size = new System.Drawing.Size(134, 17);
            this.ewlblAjustesPositivos.TabIndex = 12;
            this.ewlblAjustesPositivos.Text = "Cta. Ajustes positivos:";
            // 
            // txtCuentaAjustesPositivos
            // 
            this.txtCuentaAjustesPositivos._Alto_Despleg_Combo = 106;
            this.txtCuentaAjustesPositivos._Ancho_Despleg_Combo = 197;
            this.txtCuentaAjustesPositivos._AnchoCombo = 0;
            this.txtCuentaAjustesPositivos._Autoload_Mante_FirstValue = false;
            this.txtCuentaAjustesPositivos._CaracterAncho = ' ';
            this.txtCuentaAjustesPositivos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaAjustesPositivos._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaAjustesPositivos._Expandir = true;
            this.txtCuentaAjustesPositivos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaAjustesPositivos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaAjustesPositivos._ListaTodosCodigos")));
            this.txtCuentaAjustesPositivos._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaAjustesPositivos._Mostrar_Mensaje = true;
            this.txtCuentaAjustesPositivos._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaAjustesPositivos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaAjustesPositivos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaAjustesPositivos.Location = new System.Drawing.Point(175, 81);
            this.txtCuentaAjustesPositivos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaAjustesPositivos.Name = "txtCuentaAjustesPositivos";
            this.txtCuentaAjustesPositivos.Size = new System.Drawing.Size(705, 25);
            this.txtCuentaAjustesPositivos.TabIndex = 5;
            // 
            // ewlblFechaAsiento
            // 
            this.ewlblFechaAsiento.AutoSize = true;
            this.ewlblFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaAsiento.Location = new System.Drawing.Point(7, 46);
            this.ewlblFechaAsiento.Name = "ewlblFechaAsiento";
            this.ewlblFechaAsiento.Size = new System.Drawing.Size(90, 17);
            this.ewlblFechaAsiento.TabIndex = 6;
            this.ewlblFechaAsiento.Text = "Fecha asiento:";
            // 
            // ewdateFechaAsiento
            // 
            this.ewdateFechaAsiento._ErrorValidation = false;
            this.ewdateFechaAsiento._FechaFinIntervalo = new System.DateTime(0L);
            this.ewdateFechaAsiento._FechaIniIntervalo = new System.DateTime(0L);
            this.ewdateFechaAsiento._Intervalo_Ejercicio = false;
            this.ewdateFechaAsiento.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaAsiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaAsiento.Location = new System.Drawing.Point(175, 42);
            this.ewdateFechaAsiento.Name = "ewdateFechaAsiento";
            this.ewdateFechaAsiento.Size = new System.Drawing.Size(109, 24);
            this.ewdateFechaAsiento.TabIndex = 1;
            this.ewdateFechaAsiento.ValueChanged += new System.EventHandler(this.ewdateFechaAsiento_ValueChanged);
            // 
            // ewPanelResultado
            // 
            this.ewPanelResultado._Panel.AllowDrop = true;
            this.ewPanelResultado._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelResultado._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelResultado._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelResultado._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelResultado._Panel.Name = "_Panel";
            this.ewPanelResultado._Panel.Size = new System.Drawing.Size(890, 28);
            this.ewPanelResultado._Panel.TabIndex = 20;
            this.ewPanelResultado._Titulo = "Resultado cuotas deducibles";
            // 
            // ewPanelResultado
            // 
            this.ewPanelResultado.AllowDrop = true;
            this.ewPanelResultado.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelResultado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelResultado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelResultado.Location = new System.Drawing.Point(0, 193);
            this.ewPanelResultado.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelResultado.Name = "ewPanelResultado";
            this.ewPanelResultado.Size = new System.Drawing.Size(890, 28);
            this.ewPanelResultado.TabIndex = 19;
            // 
            // AsientoCierreAsientoRegularizacionProrrata
            // 
            _Descripcion = "Generar asientos de regularización";
            _Titulo = "Regularización prorrata";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AsientoCierreAsientoRegularizacionProrrata";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProviderErrorAsientos)).EndInit();
            this.ewPanelDatos.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewPanelResultado1.ResumeLayout(false);
            this.ewpanelDatos1.ResumeLayout(false);
            this.ewpanelDatos1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumDefinitivo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumProvisional)).EndInit();
            this.ewPanelResultado.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
