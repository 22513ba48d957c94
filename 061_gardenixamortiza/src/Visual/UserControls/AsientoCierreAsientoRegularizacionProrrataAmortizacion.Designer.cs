using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace gardenix.amortiza.Visual.UserControls
{
    partial class AsientoCierreAsientoRegularizacionProrrataAmortizacion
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsientoCierreAsientoRegularizacionProrrataAmortizacion));
            this.ewtablelayoutpanelDatos = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelPrincipal = new brinoria.objetos.ewpanel();
            this.ewchkBaja = new brinoria.objetos.ewcheckbox();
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
            this.ewPanelGrid = new brinoria.objetos.ewpanel();
            this.ewgridDatos = new brinoria.objetos.UserControls.Mantegrid();
            this.btPartida = new brinoria.objetos.ewbutton();
            this.ewchkSeleccionar = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProviderErrorAsientos)).BeginInit();
            this.ewPanelDatos.SuspendLayout();
            this.ewtablelayoutpanelDatos.SuspendLayout();
            this.ewpanelPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumDefinitivo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumProvisional)).BeginInit();
            this.ewPanelResultado.SuspendLayout();
            this.ewPanelGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelDatos
            // 
            this.ewPanelDatos.Controls.Add(this.ewtablelayoutpanelDatos);
            // 
            // ewtablelayoutpanelDatos
            // 
            this.ewtablelayoutpanelDatos.ColumnCount = 1;
            this.ewtablelayoutpanelDatos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelDatos.Controls.Add(this.ewpanelPrincipal, 0, 0);
            this.ewtablelayoutpanelDatos.Controls.Add(this.ewPanelResultado, 0, 1);
            this.ewtablelayoutpanelDatos.Controls.Add(this.ewPanelGrid, 0, 2);
            this.ewtablelayoutpanelDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelDatos.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelDatos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtablelayoutpanelDatos.Name = "ewtablelayoutpanelDatos";
            this.ewtablelayoutpanelDatos.RowCount = 4;
            this.ewtablelayoutpanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelDatos.Size = new System.Drawing.Size(890, 480);
            this.ewtablelayoutpanelDatos.TabIndex = 21;
            // 
            // ewpanelPrincipal
            // 
            this.ewpanelPrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelPrincipal.AutoSize = true;
            this.ewpanelPrincipal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPrincipal.Controls.Add(this.ewchkBaja);
            this.ewpanelPrincipal.Controls.Add(this.ewbtHistorico);
            this.ewpanelPrincipal.Controls.Add(this.ewtxtPeriodo);
            this.ewpanelPrincipal.Controls.Add(this.ewlblAjustesNegativos);
            this.ewpanelPrincipal.Controls.Add(this.ewlblPeriodo);
            this.ewpanelPrincipal.Controls.Add(this.ewlblConcepto);
            this.ewpanelPrincipal.Controls.Add(this.ewtxtConcepto);
            this.ewpanelPrincipal.Controls.Add(this.ewlblDefinitivo);
            this.ewpanelPrincipal.Controls.Add(this.ewlblProvisional);
            this.ewpanelPrincipal.Controls.Add(this.ewnumDefinitivo);
            this.ewpanelPrincipal.Controls.Add(this.ewnumProvisional);
            this.ewpanelPrincipal.Controls.Add(this.txtCuentaAjustesNegativos);
            this.ewpanelPrincipal.Controls.Add(this.ewlblAjustesPositivos);
            this.ewpanelPrincipal.Controls.Add(this.txtCuentaAjustesPositivos);
            this.ewpanelPrincipal.Controls.Add(this.ewlblFechaAsiento);
            this.ewpanelPrincipal.Controls.Add(this.ewdateFechaAsiento);
            this.ewpanelPrincipal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPrincipal.Location = new System.Drawing.Point(3, 4);
            this.ewpanelPrincipal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanelPrincipal.Name = "ewpanelPrincipal";
            this.ewpanelPrincipal.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewpanelPrincipal.Size = new System.Drawing.Size(884, 185);
            this.ewpanelPrincipal.TabIndex = 3;
            this.ewpanelPrincipal.TabStop = true;
            // 
            // ewchkBaja
            // 
            this.ewchkBaja._GuardarEnSettings = false;
            this.ewchkBaja._OpcionConfiguracion = "";
            this.ewchkBaja._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkBaja._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkBaja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewchkBaja.AutoSize = true;
            this.ewchkBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkBaja.Location = new System.Drawing.Point(345, 8);
            this.ewchkBaja.Name = "ewchkBaja";
            this.ewchkBaja.Size = new System.Drawing.Size(360, 21);
            this.ewchkBaja.TabIndex = 19;
            this.ewchkBaja.Text = "Mostrar partidas de inventario de baja sin regularización";
            this.ewchkBaja.UseVisualStyleBackColor = true;
            // 
            // ewbtHistorico
            // 
            this.ewbtHistorico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtHistorico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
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
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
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
            this.ewtxtConcepto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtConcepto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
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
            this.ewnumDefinitivo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumDefinitivo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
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
            this.ewnumProvisional._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumProvisional._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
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
            this.ewdateFechaAsiento._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaAsiento._FechaIniIntervalo = new System.DateTime(((long)(0)));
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
            // ewPanelGrid
            // 
            this.ewPanelGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelGrid.Controls.Add(this.ewgridDatos);
            this.ewPanelGrid.Controls.Add(this.btPartida);
            this.ewPanelGrid.Controls.Add(this.ewchkSeleccionar);
            this.ewPanelGrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelGrid.Location = new System.Drawing.Point(3, 225);
            this.ewPanelGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelGrid.Name = "ewPanelGrid";
            this.ewPanelGrid.Size = new System.Drawing.Size(884, 251);
            this.ewPanelGrid.TabIndex = 10;
            this.ewPanelGrid.TabStop = true;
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
            this.ewgridDatos.Size = new System.Drawing.Size(876, 206);
            this.ewgridDatos.TabIndex = 8;
            // 
            // btPartida
            // 
            this.btPartida._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btPartida._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btPartida._Tooltip = "";
            this.btPartida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btPartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btPartida.Location = new System.Drawing.Point(748, 208);
            this.btPartida.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btPartida.Name = "btPartida";
            this.btPartida.Size = new System.Drawing.Size(120, 40);
            this.btPartida.TabIndex = 0;
            this.btPartida.Text = "Ver partida";
            this.btPartida.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btPartida.UseVisualStyleBackColor = true;
            // 
            // ewchkSeleccionar
            // 
            this.ewchkSeleccionar._GuardarEnSettings = false;
            this.ewchkSeleccionar._OpcionConfiguracion = "";
            this.ewchkSeleccionar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkSeleccionar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkSeleccionar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchkSeleccionar.AutoSize = true;
            this.ewchkSeleccionar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkSeleccionar.Location = new System.Drawing.Point(10, 219);
            this.ewchkSeleccionar.Name = "ewchkSeleccionar";
            this.ewchkSeleccionar.Size = new System.Drawing.Size(175, 21);
            this.ewchkSeleccionar.TabIndex = 20;
            this.ewchkSeleccionar.Text = "Marcar/Desmarcar todos";
            this.ewchkSeleccionar.UseVisualStyleBackColor = true;
            // 
            // AsientoCierreAsientoRegularizacionProrrataAmortizacion
            // 
            this._Descripcion = "Generar asientos de regularización";
            this._Titulo = "Regularización prorrata";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AsientoCierreAsientoRegularizacionProrrataAmortizacion";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProviderErrorAsientos)).EndInit();
            this.ewPanelDatos.ResumeLayout(false);
            this.ewtablelayoutpanelDatos.ResumeLayout(false);
            this.ewtablelayoutpanelDatos.PerformLayout();
            this.ewpanelPrincipal.ResumeLayout(false);
            this.ewpanelPrincipal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumDefinitivo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumProvisional)).EndInit();
            this.ewPanelResultado.ResumeLayout(false);
            this.ewPanelGrid.ResumeLayout(false);
            this.ewPanelGrid.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private ewtablelayoutpanel ewtablelayoutpanelDatos;
        private ewpanel ewPanelGrid;
        private Mantegrid ewgridDatos;
        private ewpanel ewpanelPrincipal;
        private ewbutton ewbtHistorico;
        protected ewtextbox ewtxtPeriodo;
        protected ewlabel ewlblAjustesNegativos;
        protected ewlabel ewlblPeriodo;
        protected ewlabel ewlblConcepto;
        protected ewtextbox ewtxtConcepto;
        protected ewlabel ewlblDefinitivo;
        protected ewlabel ewlblProvisional;
        private ewnumericupdown ewnumDefinitivo;
        protected ewnumericupdown ewnumProvisional;
        protected txtCuenta txtCuentaAjustesNegativos;
        protected ewlabel ewlblAjustesPositivos;
        protected txtCuenta txtCuentaAjustesPositivos;
        protected ewlabel ewlblFechaAsiento;
        protected ewdateAsiento ewdateFechaAsiento;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelResultado;
        private ewbutton btPartida;
        private ewcheckbox ewchkBaja;
        private ewcheckbox ewchkSeleccionar;
    }
}
