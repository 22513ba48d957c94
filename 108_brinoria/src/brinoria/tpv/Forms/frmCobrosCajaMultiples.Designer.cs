namespace brinoria.tpv.Forms {
    partial class frmCobrosCajaMultiples {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCobrosCajaMultiples));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewRecuadroImprimir = new brinoria.objetos.ewRecuadro();
            this.chkEmail = new brinoria.objetos.ewcheckbox();
            this.ewRdbNoValorado = new brinoria.objetos.ewradiobutton();
            this.chkImprimir = new brinoria.objetos.ewcheckbox();
            this.ewRdbValorado = new brinoria.objetos.ewradiobutton();
            this.ewRdbAmbos = new brinoria.objetos.ewradiobutton();
            this.ewtcCobros = new brinoria.objetos.ewTabControlAddOnsManager();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ewgridFormaCobro = new brinoria.objetos.ewgrid();
            this.ewLabelDivisa = new brinoria.objetos.ewlabel();
            this.cmbDivisaVenta = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewdateTPV1 = new brinoria.objetos.ewdate();
            this.txtOperario1 = new brinoria.txtbox.UserControls.txtOperario();
            this.txtConcepto = new brinoria.objetos.ewtextbox();
            this.chkMultiDivisa = new brinoria.objetos.ewcheckbox();
            this.lblConcepto = new brinoria.objetos.ewlabel();
            this.lblOperario = new brinoria.objetos.ewlabel();
            this.lblFecha = new brinoria.objetos.ewlabel();
            this.ewlabelTPV1 = new brinoria.objetos.ewlabel();
            this.TxtEntrega = new brinoria.objetos.txtImporte();
            this.TxtCambio = new brinoria.objetos.txtImporte();
            this.lblEntrega = new brinoria.objetos.ewlabel();
            this.lblCambio = new brinoria.objetos.ewlabel();
            this.TxtImporte = new brinoria.objetos.txtImporte();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadroImprimir.SuspendLayout();
            this.ewtcCobros.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridFormaCobro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEntrega)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtCambio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtImporte)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(881, 557);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 11;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(254, 425);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(757, 557);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 10;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadroImprimir
            // 
            this.ewRecuadroImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecuadroImprimir.Controls.Add(this.chkEmail);
            this.ewRecuadroImprimir.Controls.Add(this.ewRdbNoValorado);
            this.ewRecuadroImprimir.Controls.Add(this.chkImprimir);
            this.ewRecuadroImprimir.Controls.Add(this.ewRdbValorado);
            this.ewRecuadroImprimir.Controls.Add(this.ewRdbAmbos);
            this.ewRecuadroImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroImprimir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroImprimir.Location = new System.Drawing.Point(15, 506);
            this.ewRecuadroImprimir.Name = "ewRecuadroImprimir";
            this.ewRecuadroImprimir.Size = new System.Drawing.Size(986, 45);
            this.ewRecuadroImprimir.TabIndex = 12;
            this.ewRecuadroImprimir.TabStop = false;
            // 
            // chkEmail
            // 
            this.chkEmail._DescripcionError = "";
            this.chkEmail._DescripcionOpcional = null;
            this.chkEmail._EditMode = false;
            this.chkEmail._EsOpcionalConfigUser = false;
            this.chkEmail._GuardarEnSettings = false;
            this.chkEmail._OpcionConfiguracion = "";
            this.chkEmail._PermitirConfigUser = true;
            this.chkEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkEmail._UsuarioPermiteConfigUser = false;
            this.chkEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEmail.AutoSize = true;
            this.chkEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.chkEmail.Location = new System.Drawing.Point(131, 13);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Size = new System.Drawing.Size(76, 28);
            this.chkEmail.TabIndex = 11;
            this.chkEmail.Text = "Email";
            this.chkEmail.UseVisualStyleBackColor = true;
            this.chkEmail.CheckedChanged += new System.EventHandler(this.chkEmail_CheckedChanged);
            // 
            // ewRdbNoValorado
            // 
            this.ewRdbNoValorado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbNoValorado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbNoValorado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewRdbNoValorado.AutoSize = true;
            this.ewRdbNoValorado.Enabled = false;
            this.ewRdbNoValorado.Font = new System.Drawing.Font("Arial", 14F);
            this.ewRdbNoValorado.Location = new System.Drawing.Point(424, 15);
            this.ewRdbNoValorado.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbNoValorado.Name = "ewRdbNoValorado";
            this.ewRdbNoValorado.Size = new System.Drawing.Size(132, 26);
            this.ewRdbNoValorado.TabIndex = 13;
            this.ewRdbNoValorado.Text = "No Valorado";
            this.ewRdbNoValorado.UseVisualStyleBackColor = true;
            // 
            // chkImprimir
            // 
            this.chkImprimir._GuardarEnSettings = false;
            this.chkImprimir._OpcionConfiguracion = "";
            this.chkImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkImprimir.AutoSize = true;
            this.chkImprimir.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.chkImprimir.Location = new System.Drawing.Point(17, 13);
            this.chkImprimir.Name = "chkImprimir";
            this.chkImprimir.Size = new System.Drawing.Size(96, 28);
            this.chkImprimir.TabIndex = 10;
            this.chkImprimir.Text = "Imprimir";
            this.chkImprimir.UseVisualStyleBackColor = true;
            this.chkImprimir.CheckedChanged += new System.EventHandler(this.chkImprimir_CheckedChanged);
            // 
            // ewRdbValorado
            // 
            this.ewRdbValorado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbValorado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbValorado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewRdbValorado.AutoSize = true;
            this.ewRdbValorado.Checked = true;
            this.ewRdbValorado.Enabled = false;
            this.ewRdbValorado.Font = new System.Drawing.Font("Arial", 14F);
            this.ewRdbValorado.Location = new System.Drawing.Point(290, 14);
            this.ewRdbValorado.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbValorado.Name = "ewRdbValorado";
            this.ewRdbValorado.Size = new System.Drawing.Size(103, 26);
            this.ewRdbValorado.TabIndex = 12;
            this.ewRdbValorado.TabStop = true;
            this.ewRdbValorado.Text = "Valorado";
            this.ewRdbValorado.UseVisualStyleBackColor = true;
            // 
            // ewRdbAmbos
            // 
            this.ewRdbAmbos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbAmbos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbAmbos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewRdbAmbos.AutoSize = true;
            this.ewRdbAmbos.Enabled = false;
            this.ewRdbAmbos.Font = new System.Drawing.Font("Arial", 14F);
            this.ewRdbAmbos.Location = new System.Drawing.Point(593, 15);
            this.ewRdbAmbos.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbAmbos.Name = "ewRdbAmbos";
            this.ewRdbAmbos.Size = new System.Drawing.Size(89, 26);
            this.ewRdbAmbos.TabIndex = 14;
            this.ewRdbAmbos.Text = "Ambos";
            this.ewRdbAmbos.UseVisualStyleBackColor = true;
            // 
            // ewtcCobros
            // 
            this.ewtcCobros._NavegacionTeclasEspeciales = false;
            this.ewtcCobros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCobros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCobros.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtcCobros.Controls.Add(this.tabPage1);
            this.ewtcCobros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcCobros.Location = new System.Drawing.Point(12, 1);
            this.ewtcCobros.Name = "ewtcCobros";
            this.ewtcCobros.SelectedIndex = 0;
            this.ewtcCobros.Size = new System.Drawing.Size(991, 508);
            this.ewtcCobros.TabIndex = 13;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.ewgridFormaCobro);
            this.tabPage1.Controls.Add(this.ewLabelDivisa);
            this.tabPage1.Controls.Add(this.cmbDivisaVenta);
            this.tabPage1.Controls.Add(this.ewdateTPV1);
            this.tabPage1.Controls.Add(this.txtOperario1);
            this.tabPage1.Controls.Add(this.txtConcepto);
            this.tabPage1.Controls.Add(this.chkMultiDivisa);
            this.tabPage1.Controls.Add(this.lblConcepto);
            this.tabPage1.Controls.Add(this.lblOperario);
            this.tabPage1.Controls.Add(this.lblFecha);
            this.tabPage1.Controls.Add(this.ewlabelTPV1);
            this.tabPage1.Controls.Add(this.TxtEntrega);
            this.tabPage1.Controls.Add(this.TxtCambio);
            this.tabPage1.Controls.Add(this.lblEntrega);
            this.tabPage1.Controls.Add(this.lblCambio);
            this.tabPage1.Controls.Add(this.TxtImporte);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(983, 479);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Datos cobros";
            // 
            // ewgridFormaCobro
            // 
            this.ewgridFormaCobro._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridFormaCobro.AllowUserToAddRows = false;
            this.ewgridFormaCobro.AllowUserToDeleteRows = false;
            this.ewgridFormaCobro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridFormaCobro.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridFormaCobro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridFormaCobro.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridFormaCobro.EnableHeadersVisualStyles = false;
            this.ewgridFormaCobro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridFormaCobro.Location = new System.Drawing.Point(18, 183);
            this.ewgridFormaCobro.Name = "ewgridFormaCobro";
            this.ewgridFormaCobro.RowHeadersVisible = false;
            this.ewgridFormaCobro.Size = new System.Drawing.Size(940, 276);
            this.ewgridFormaCobro.TabIndex = 28;
            // 
            // ewLabelDivisa
            // 
            this.ewLabelDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelDivisa.AutoSize = true;
            this.ewLabelDivisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewLabelDivisa.Location = new System.Drawing.Point(14, 103);
            this.ewLabelDivisa.Name = "ewLabelDivisa";
            this.ewLabelDivisa.Size = new System.Drawing.Size(64, 24);
            this.ewLabelDivisa.TabIndex = 36;
            this.ewLabelDivisa.Text = "Divisa:";
            // 
            // cmbDivisaVenta
            // 
            this.cmbDivisaVenta._Alto_Despleg_Combo = 106;
            this.cmbDivisaVenta._Ancho_Despleg_Combo = 116;
            this.cmbDivisaVenta._AnchoCombo = 0;
            this.cmbDivisaVenta._Autoload_Mante_FirstValue = false;
            this.cmbDivisaVenta._CaracterAncho = ' ';
            this.cmbDivisaVenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisaVenta._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisaVenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisaVenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisaVenta._ListaTodosCodigos")));
            this.cmbDivisaVenta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbDivisaVenta._Mostrar_Mensaje = true;
            this.cmbDivisaVenta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbDivisaVenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisaVenta._Valor_Vacio = true;
            this.cmbDivisaVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisaVenta.Location = new System.Drawing.Point(162, 102);
            this.cmbDivisaVenta.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisaVenta.Name = "cmbDivisaVenta";
            this.cmbDivisaVenta.Size = new System.Drawing.Size(175, 25);
            this.cmbDivisaVenta.TabIndex = 35;
            // 
            // ewdateTPV1
            // 
            this.ewdateTPV1._ErrorValidation = false;
            this.ewdateTPV1._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._Intervalo_Ejercicio = false;
            this.ewdateTPV1.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateTPV1.Font = new System.Drawing.Font("Arial", 14F);
            this.ewdateTPV1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateTPV1.Location = new System.Drawing.Point(162, 61);
            this.ewdateTPV1.Name = "ewdateTPV1";
            this.ewdateTPV1.Size = new System.Drawing.Size(144, 29);
            this.ewdateTPV1.TabIndex = 34;
            // 
            // txtOperario1
            // 
            this.txtOperario1._Alto_Despleg_Combo = 106;
            this.txtOperario1._Ancho_Despleg_Combo = 197;
            this.txtOperario1._AnchoCombo = 0;
            this.txtOperario1._Autoload_Mante_FirstValue = false;
            this.txtOperario1._Browser_Campo_Predet = "NOMBRE";
            this.txtOperario1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtOperario1._Browser_Clave = "CODIGO";
            this.txtOperario1._Browser_Database = "COMUNES";
            this.txtOperario1._Browser_Tabla = "OPERARIO";
            this.txtOperario1._Browser_Titulo = "Listado de operarios";
            this.txtOperario1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtOperario1._CaracterAncho = ' ';
            this.txtOperario1._Clave = "CODIGO";
            this.txtOperario1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario1._CrearManteSiCodigoNoExiste = true;
            this.txtOperario1._Database = "COMUNES";
            this.txtOperario1._Documento = null;
            this.txtOperario1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario1._Len = 2;
            this.txtOperario1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario1._ListaTodosCodigos")));
            this.txtOperario1._Mante = "OPERARIOS";
            this.txtOperario1._Mensaje_No_Existe = "El código de operario no existe";
            this.txtOperario1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperario1._Mostrar_Mensaje = true;
            this.txtOperario1._Nombre = "NOMBRE";
            this.txtOperario1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperario1._Relleno = '0';
            this.txtOperario1._Tabla = "OPERARIO";
            this.txtOperario1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario1._ValidarClaveOperario = false;
            this.txtOperario1._Valor_Vacio = true;
            this.txtOperario1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario1.Location = new System.Drawing.Point(161, 22);
            this.txtOperario1.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario1.Name = "txtOperario1";
            this.txtOperario1.Size = new System.Drawing.Size(350, 25);
            this.txtOperario1.TabIndex = 33;
            // 
            // txtConcepto
            // 
            this.txtConcepto._CanChangeStyle = false;
            this.txtConcepto._ErrorValidation = false;
            this.txtConcepto._NoMostrarTecladoTactil = false;
            this.txtConcepto._PasswordChar = '\0';
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtConcepto._SoloNumeros = false;
            this.txtConcepto._Tactil_Teclat_Numeric = false;
            this.txtConcepto._Tooltip = "";
            this.txtConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConcepto.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.txtConcepto.Location = new System.Drawing.Point(161, 140);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(797, 29);
            this.txtConcepto.TabIndex = 32;
            // 
            // chkMultiDivisa
            // 
            this.chkMultiDivisa._GuardarEnSettings = false;
            this.chkMultiDivisa._OpcionConfiguracion = "";
            this.chkMultiDivisa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkMultiDivisa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkMultiDivisa.AutoSize = true;
            this.chkMultiDivisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.chkMultiDivisa.Location = new System.Drawing.Point(330, 63);
            this.chkMultiDivisa.Name = "chkMultiDivisa";
            this.chkMultiDivisa.Size = new System.Drawing.Size(223, 28);
            this.chkMultiDivisa.TabIndex = 21;
            this.chkMultiDivisa.Text = "Utilizar múltiples divisas";
            this.chkMultiDivisa.UseVisualStyleBackColor = true;
            // 
            // lblConcepto
            // 
            this.lblConcepto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblConcepto.AutoSize = true;
            this.lblConcepto.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblConcepto.Location = new System.Drawing.Point(14, 143);
            this.lblConcepto.Name = "lblConcepto";
            this.lblConcepto.Size = new System.Drawing.Size(97, 24);
            this.lblConcepto.TabIndex = 31;
            this.lblConcepto.Text = "Concepto:";
            // 
            // lblOperario
            // 
            this.lblOperario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOperario.AutoSize = true;
            this.lblOperario.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblOperario.Location = new System.Drawing.Point(14, 25);
            this.lblOperario.Name = "lblOperario";
            this.lblOperario.Size = new System.Drawing.Size(89, 24);
            this.lblOperario.TabIndex = 22;
            this.lblOperario.Text = "Operario:";
            // 
            // lblFecha
            // 
            this.lblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblFecha.Location = new System.Drawing.Point(14, 64);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(69, 24);
            this.lblFecha.TabIndex = 25;
            this.lblFecha.Text = "Fecha:";
            // 
            // ewlabelTPV1
            // 
            this.ewlabelTPV1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTPV1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelTPV1.AutoSize = true;
            this.ewlabelTPV1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewlabelTPV1.Location = new System.Drawing.Point(642, 23);
            this.ewlabelTPV1.Name = "ewlabelTPV1";
            this.ewlabelTPV1.Size = new System.Drawing.Size(78, 24);
            this.ewlabelTPV1.TabIndex = 23;
            this.ewlabelTPV1.Text = "Importe:";
            // 
            // TxtEntrega
            // 
            this.TxtEntrega._Divisa = "";
            this.TxtEntrega._ErrorValidation = false;
            this.TxtEntrega._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.TxtEntrega._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.TxtEntrega._ReadOnly = true;
            this.TxtEntrega._SelectOnEntry = false;
            this.TxtEntrega._Tooltip = "";
            this.TxtEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtEntrega.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F);
            this.TxtEntrega.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TxtEntrega.Location = new System.Drawing.Point(814, 59);
            this.TxtEntrega.Name = "TxtEntrega";
            this.TxtEntrega.ReadOnly = true;
            this.TxtEntrega.Size = new System.Drawing.Size(144, 33);
            this.TxtEntrega.TabIndex = 27;
            this.TxtEntrega.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // TxtCambio
            // 
            this.TxtCambio._Divisa = "";
            this.TxtCambio._ErrorValidation = false;
            this.TxtCambio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.TxtCambio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.TxtCambio._ReadOnly = true;
            this.TxtCambio._SelectOnEntry = false;
            this.TxtCambio._Tooltip = "";
            this.TxtCambio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtCambio.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F);
            this.TxtCambio.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TxtCambio.Location = new System.Drawing.Point(814, 99);
            this.TxtCambio.Name = "TxtCambio";
            this.TxtCambio.ReadOnly = true;
            this.TxtCambio.Size = new System.Drawing.Size(144, 33);
            this.TxtCambio.TabIndex = 30;
            this.TxtCambio.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblEntrega
            // 
            this.lblEntrega._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEntrega.AutoSize = true;
            this.lblEntrega.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblEntrega.Location = new System.Drawing.Point(642, 63);
            this.lblEntrega.Name = "lblEntrega";
            this.lblEntrega.Size = new System.Drawing.Size(81, 24);
            this.lblEntrega.TabIndex = 26;
            this.lblEntrega.Text = "Entrega:";
            // 
            // lblCambio
            // 
            this.lblCambio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCambio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCambio.AutoSize = true;
            this.lblCambio.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblCambio.Location = new System.Drawing.Point(642, 103);
            this.lblCambio.Name = "lblCambio";
            this.lblCambio.Size = new System.Drawing.Size(80, 24);
            this.lblCambio.TabIndex = 29;
            this.lblCambio.Text = "Cambio:";
            // 
            // TxtImporte
            // 
            this.TxtImporte._Divisa = "";
            this.TxtImporte._ErrorValidation = false;
            this.TxtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.TxtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.TxtImporte._ReadOnly = true;
            this.TxtImporte._SelectOnEntry = false;
            this.TxtImporte._Tooltip = "";
            this.TxtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtImporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F);
            this.TxtImporte.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TxtImporte.Location = new System.Drawing.Point(814, 19);
            this.TxtImporte.Name = "TxtImporte";
            this.TxtImporte.ReadOnly = true;
            this.TxtImporte.Size = new System.Drawing.Size(144, 33);
            this.TxtImporte.TabIndex = 24;
            this.TxtImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // frmCobrosCajaMultiples
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1013, 612);
            this.Controls.Add(this.ewtcCobros);
            this.Controls.Add(this.ewRecuadroImprimir);
            this.Name = "frmCobrosCajaMultiples";
            this.Text = "Cobros de Caja Múltiples";
            this.Shown += new System.EventHandler(this.frmCobrosCajaMultiples_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadroImprimir, 0);
            this.Controls.SetChildIndex(this.ewtcCobros, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadroImprimir.ResumeLayout(false);
            this.ewRecuadroImprimir.PerformLayout();
            this.ewtcCobros.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridFormaCobro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEntrega)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtCambio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtImporte)).EndInit();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewRecuadro ewRecuadroImprimir;
        private brinoria.objetos.ewradiobutton ewRdbNoValorado;
        private brinoria.objetos.ewcheckbox chkImprimir;
        private brinoria.objetos.ewradiobutton ewRdbValorado;
        private brinoria.objetos.ewradiobutton ewRdbAmbos;
        private brinoria.objetos.ewTabControlAddOnsManager ewtcCobros;
        private System.Windows.Forms.TabPage tabPage1;
        private brinoria.objetos.ewgrid ewgridFormaCobro;
        private brinoria.objetos.ewlabel ewLabelDivisa;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisaVenta;
        private brinoria.objetos.ewdate ewdateTPV1;
        private brinoria.txtbox.UserControls.txtOperario txtOperario1;
        private brinoria.objetos.ewtextbox txtConcepto;
        private brinoria.objetos.ewcheckbox chkMultiDivisa;
        private brinoria.objetos.ewlabel lblConcepto;
        private brinoria.objetos.ewlabel lblOperario;
        private brinoria.objetos.ewlabel lblFecha;
        private brinoria.objetos.ewlabel ewlabelTPV1;
        private brinoria.objetos.txtImporte TxtEntrega;
        private brinoria.objetos.txtImporte TxtCambio;
        private brinoria.objetos.ewlabel lblEntrega;
        private brinoria.objetos.ewlabel lblCambio;
        private brinoria.objetos.txtImporte TxtImporte;
        private brinoria.objetos.ewcheckbox chkEmail;
    }
}
