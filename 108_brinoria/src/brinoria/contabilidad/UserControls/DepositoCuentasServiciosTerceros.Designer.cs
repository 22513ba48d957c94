namespace brinoria.contabilidad.UserControls
{
    partial class DepositoCuentasServiciosTerceros
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DepositoCuentasServiciosTerceros));
            this.panelPresentador = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcmbActividad = new brinoria.objetos.ewcombobox();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewlabel16 = new brinoria.objetos.ewlabel();
            this.ewchDocServic = new brinoria.objetos.ewcheckbox();
            this.txtPaises = new brinoria.objetos.ewtextbox();
            this.ewlabel15 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewcmbTerritorio = new brinoria.objetos.ewcombobox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtMunicipios = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtProvincias = new brinoria.objetos.ewtextbox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewcmbServicios = new brinoria.objetos.ewcombobox();
            this.panelOperaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewnumServOpe = new brinoria.objetos.ewnumericupdown();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.ewnumPresOpe = new brinoria.objetos.ewnumericupdown();
            this.ewlabel11 = new brinoria.objetos.ewlabel();
            this.ewnumSociOpe = new brinoria.objetos.ewnumericupdown();
            this.ewlabel12 = new brinoria.objetos.ewlabel();
            this.ewnumProvOpe = new brinoria.objetos.ewnumericupdown();
            this.ewlabel13 = new brinoria.objetos.ewlabel();
            this.ewnumFiduOpe = new brinoria.objetos.ewnumericupdown();
            this.ewlabel14 = new brinoria.objetos.ewlabel();
            this.ewnumAccOpe = new brinoria.objetos.ewnumericupdown();
            this.panelVolumen = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewnumEjerPrece = new brinoria.objetos.ewnumericupdown();
            this.ewnumUltimoEjer = new brinoria.objetos.ewnumericupdown();
            this.ewchIncuentificable = new brinoria.objetos.ewcheckbox();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.panelPresentador._Panel.SuspendLayout();
            this.panelPresentador.SuspendLayout();
            this.panelOperaciones._Panel.SuspendLayout();
            this.panelOperaciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumServOpe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPresOpe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumSociOpe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumProvOpe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumFiduOpe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumAccOpe)).BeginInit();
            this.panelVolumen._Panel.SuspendLayout();
            this.panelVolumen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumEjerPrece)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumUltimoEjer)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPresentador
            // 
            // 
            // panelPresentador._Panel
            // 
            this.panelPresentador._Panel.AllowDrop = true;
            this.panelPresentador._Panel.Controls.Add(this.ewcmbActividad);
            this.panelPresentador._Panel.Controls.Add(this.ewlabel8);
            this.panelPresentador._Panel.Controls.Add(this.ewlabel16);
            this.panelPresentador._Panel.Controls.Add(this.ewchDocServic);
            this.panelPresentador._Panel.Controls.Add(this.txtPaises);
            this.panelPresentador._Panel.Controls.Add(this.ewlabel15);
            this.panelPresentador._Panel.Controls.Add(this.ewlabel1);
            this.panelPresentador._Panel.Controls.Add(this.ewcmbTerritorio);
            this.panelPresentador._Panel.Controls.Add(this.ewlabel2);
            this.panelPresentador._Panel.Controls.Add(this.txtMunicipios);
            this.panelPresentador._Panel.Controls.Add(this.ewlabel3);
            this.panelPresentador._Panel.Controls.Add(this.txtProvincias);
            this.panelPresentador._Panel.Controls.Add(this.ewlabel4);
            this.panelPresentador._Panel.Controls.Add(this.ewcmbServicios);
            this.panelPresentador._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPresentador._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPresentador._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelPresentador._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelPresentador._Panel.Name = "_Panel";
            this.panelPresentador._Panel.Size = new System.Drawing.Size(1002, 252);
            this.panelPresentador._Panel.TabIndex = 1;
            this.panelPresentador._Titulo = "  Documentos sobre servicios a terceros";
            this.panelPresentador.AllowDrop = true;
            this.panelPresentador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPresentador.BackColor = System.Drawing.SystemColors.Control;
            this.panelPresentador.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPresentador.Location = new System.Drawing.Point(0, 0);
            this.panelPresentador.Margin = new System.Windows.Forms.Padding(0);
            this.panelPresentador.Name = "panelPresentador";
            this.panelPresentador.Size = new System.Drawing.Size(1002, 252);
            this.panelPresentador.TabIndex = 0;
            // 
            // ewcmbActividad
            // 
            this.ewcmbActividad._ErrorValidation = false;
            this.ewcmbActividad._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbActividad._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbActividad.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbActividad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbActividad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbActividad.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbActividad.FormattingEnabled = true;
            this.ewcmbActividad.Location = new System.Drawing.Point(854, 218);
            this.ewcmbActividad.Name = "ewcmbActividad";
            this.ewcmbActividad.Size = new System.Drawing.Size(118, 24);
            this.ewcmbActividad.TabIndex = 13;
            this.ewcmbActividad.SelectedIndexChanged += new System.EventHandler(this.ewcmbActividad_SelectedIndexChanged);
            // 
            // ewlabel8
            // 
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(31, 222);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(811, 17);
            this.ewlabel8.TabIndex = 12;
            this.ewlabel8.Text = "¿La actividad de prestación de servicios a terceros, artículo 2.1 o)  de la Ley 10/2010 de 28 de Abril, es la única y exclusiva que se presta?";
            // 
            // ewlabel16
            // 
            this.ewlabel16.AutoSize = true;
            this.ewlabel16.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel16.Location = new System.Drawing.Point(30, 105);
            this.ewlabel16.Name = "ewlabel16";
            this.ewlabel16.Size = new System.Drawing.Size(207, 17);
            this.ewlabel16.TabIndex = 4;
            this.ewlabel16.Text = "Países donde realiza operaciones:";
            // 
            // ewchDocServic
            // 
            this.ewchDocServic._GuardarEnSettings = false;
            this.ewchDocServic._OpcionConfiguracion = "";
            this.ewchDocServic._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchDocServic._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchDocServic.AutoSize = true;
            this.ewchDocServic.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewchDocServic.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewchDocServic.Location = new System.Drawing.Point(318, 49);
            this.ewchDocServic.Name = "ewchDocServic";
            this.ewchDocServic.Size = new System.Drawing.Size(15, 14);
            this.ewchDocServic.TabIndex = 1;
            this.ewchDocServic.UseVisualStyleBackColor = true;
            this.ewchDocServic.CheckedChanged += new System.EventHandler(this.ewchDocServic_CheckedChanged);
            // 
            // txtPaises
            // 
            this.txtPaises._CanChangeStyle = false;
            this.txtPaises._ErrorValidation = false;
            this.txtPaises._NoMostrarTecladoTactil = false;
            this.txtPaises._PasswordChar = '\0';
            this.txtPaises._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPaises._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPaises._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtPaises._SoloNumeros = false;
            this.txtPaises._Tactil_Teclat_Numeric = false;
            this.txtPaises._Tooltip = "";
            this.txtPaises.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaises.Location = new System.Drawing.Point(296, 102);
            this.txtPaises.MaxLength = 250;
            this.txtPaises.Name = "txtPaises";
            this.txtPaises.ReadOnly = true;
            this.txtPaises.Size = new System.Drawing.Size(677, 24);
            this.txtPaises.TabIndex = 5;
            // 
            // ewlabel15
            // 
            this.ewlabel15.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel15.Location = new System.Drawing.Point(13, 29);
            this.ewlabel15.Name = "ewlabel15";
            this.ewlabel15.Size = new System.Drawing.Size(960, 35);
            this.ewlabel15.TabIndex = 0;
            this.ewlabel15.Text = resources.GetString("ewlabel15.Text");
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(30, 76);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(206, 17);
            this.ewlabel1.TabIndex = 2;
            this.ewlabel1.Text = "Ámbito territorial de operaciones:";
            // 
            // ewcmbTerritorio
            // 
            this.ewcmbTerritorio._ErrorValidation = false;
            this.ewcmbTerritorio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTerritorio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTerritorio.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTerritorio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTerritorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbTerritorio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTerritorio.FormattingEnabled = true;
            this.ewcmbTerritorio.Location = new System.Drawing.Point(296, 73);
            this.ewcmbTerritorio.Name = "ewcmbTerritorio";
            this.ewcmbTerritorio.Size = new System.Drawing.Size(118, 24);
            this.ewcmbTerritorio.TabIndex = 3;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(30, 165);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(234, 17);
            this.ewlabel2.TabIndex = 8;
            this.ewlabel2.Text = "Municipios donde realiza operaciones:";
            // 
            // txtMunicipios
            // 
            this.txtMunicipios._CanChangeStyle = false;
            this.txtMunicipios._ErrorValidation = false;
            this.txtMunicipios._NoMostrarTecladoTactil = false;
            this.txtMunicipios._PasswordChar = '\0';
            this.txtMunicipios._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtMunicipios._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtMunicipios._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtMunicipios._SoloNumeros = false;
            this.txtMunicipios._Tactil_Teclat_Numeric = false;
            this.txtMunicipios._Tooltip = "";
            this.txtMunicipios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMunicipios.Location = new System.Drawing.Point(296, 162);
            this.txtMunicipios.MaxLength = 250;
            this.txtMunicipios.Name = "txtMunicipios";
            this.txtMunicipios.ReadOnly = true;
            this.txtMunicipios.Size = new System.Drawing.Size(677, 24);
            this.txtMunicipios.TabIndex = 9;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(30, 134);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(229, 17);
            this.ewlabel3.TabIndex = 6;
            this.ewlabel3.Text = "Provincias donde realiza operaciones:";
            // 
            // txtProvincias
            // 
            this.txtProvincias._CanChangeStyle = false;
            this.txtProvincias._ErrorValidation = false;
            this.txtProvincias._NoMostrarTecladoTactil = false;
            this.txtProvincias._PasswordChar = '\0';
            this.txtProvincias._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtProvincias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtProvincias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtProvincias._SoloNumeros = false;
            this.txtProvincias._Tactil_Teclat_Numeric = false;
            this.txtProvincias._Tooltip = "";
            this.txtProvincias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProvincias.Location = new System.Drawing.Point(296, 132);
            this.txtProvincias.MaxLength = 250;
            this.txtProvincias.Name = "txtProvincias";
            this.txtProvincias.ReadOnly = true;
            this.txtProvincias.Size = new System.Drawing.Size(677, 24);
            this.txtProvincias.TabIndex = 7;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(30, 195);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(241, 17);
            this.ewlabel4.TabIndex = 10;
            this.ewlabel4.Text = "¿Ha prestado servicios a no residentes?";
            // 
            // ewcmbServicios
            // 
            this.ewcmbServicios._ErrorValidation = false;
            this.ewcmbServicios._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbServicios._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbServicios.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbServicios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbServicios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbServicios.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbServicios.FormattingEnabled = true;
            this.ewcmbServicios.Location = new System.Drawing.Point(296, 192);
            this.ewcmbServicios.Name = "ewcmbServicios";
            this.ewcmbServicios.Size = new System.Drawing.Size(118, 24);
            this.ewcmbServicios.TabIndex = 11;
            // 
            // panelOperaciones
            // 
            // 
            // panelOperaciones._Panel
            // 
            this.panelOperaciones._Panel.Controls.Add(this.ewlabel9);
            this.panelOperaciones._Panel.Controls.Add(this.ewnumServOpe);
            this.panelOperaciones._Panel.Controls.Add(this.ewlabel10);
            this.panelOperaciones._Panel.Controls.Add(this.ewnumPresOpe);
            this.panelOperaciones._Panel.Controls.Add(this.ewlabel11);
            this.panelOperaciones._Panel.Controls.Add(this.ewnumSociOpe);
            this.panelOperaciones._Panel.Controls.Add(this.ewlabel12);
            this.panelOperaciones._Panel.Controls.Add(this.ewnumProvOpe);
            this.panelOperaciones._Panel.Controls.Add(this.ewlabel13);
            this.panelOperaciones._Panel.Controls.Add(this.ewnumFiduOpe);
            this.panelOperaciones._Panel.Controls.Add(this.ewlabel14);
            this.panelOperaciones._Panel.Controls.Add(this.ewnumAccOpe);
            this.panelOperaciones._Panel.Location = new System.Drawing.Point(0, 1);
            this.panelOperaciones._Panel.Name = "_Panel";
            this.panelOperaciones._Panel.Size = new System.Drawing.Size(999, 212);
            this.panelOperaciones._Panel.TabIndex = 1;
            this.panelOperaciones._Titulo = "  Número de Operaciones/Servicios por cuenta de terceros, prestados por el profesional o disponiendo que otras lo ejerzan";
            this.panelOperaciones.AllowDrop = true;
            this.panelOperaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOperaciones.BackColor = System.Drawing.SystemColors.Control;
            this.panelOperaciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelOperaciones.Location = new System.Drawing.Point(0, 323);
            this.panelOperaciones.Margin = new System.Windows.Forms.Padding(0);
            this.panelOperaciones.Name = "panelOperaciones";
            this.panelOperaciones.Size = new System.Drawing.Size(1002, 208);
            this.panelOperaciones.TabIndex = 2;
            // 
            // ewlabel9
            // 
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(31, 36);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(326, 17);
            this.ewlabel9.TabIndex = 0;
            this.ewlabel9.Text = "Constitución de sociedades u otras personas jurídicas:";
            // 
            // ewnumServOpe
            // 
            this.ewnumServOpe._ErrorValidation = false;
            this.ewnumServOpe._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumServOpe._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumServOpe._ReadOnly = false;
            this.ewnumServOpe._SelectOnEntry = false;
            this.ewnumServOpe._Tooltip = "";
            this.ewnumServOpe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumServOpe.Location = new System.Drawing.Point(684, 34);
            this.ewnumServOpe.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.ewnumServOpe.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.ewnumServOpe.Name = "ewnumServOpe";
            this.ewnumServOpe.Size = new System.Drawing.Size(134, 24);
            this.ewnumServOpe.TabIndex = 1;
            this.ewnumServOpe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumServOpe.ThousandsSeparator = true;
            this.ewnumServOpe.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel10
            // 
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel10.Location = new System.Drawing.Point(31, 65);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(358, 17);
            this.ewlabel10.TabIndex = 2;
            this.ewlabel10.Text = "Dirección, sercretaría y/o asesoría externa de una sociedad:";
            // 
            // ewnumPresOpe
            // 
            this.ewnumPresOpe._ErrorValidation = false;
            this.ewnumPresOpe._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumPresOpe._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumPresOpe._ReadOnly = false;
            this.ewnumPresOpe._SelectOnEntry = false;
            this.ewnumPresOpe._Tooltip = "";
            this.ewnumPresOpe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPresOpe.Location = new System.Drawing.Point(684, 63);
            this.ewnumPresOpe.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.ewnumPresOpe.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewnumPresOpe.Name = "ewnumPresOpe";
            this.ewnumPresOpe.Size = new System.Drawing.Size(134, 24);
            this.ewnumPresOpe.TabIndex = 3;
            this.ewnumPresOpe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPresOpe.ThousandsSeparator = true;
            this.ewnumPresOpe.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel11
            // 
            this.ewlabel11.AutoSize = true;
            this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel11.Location = new System.Drawing.Point(31, 95);
            this.ewlabel11.Name = "ewlabel11";
            this.ewlabel11.Size = new System.Drawing.Size(206, 17);
            this.ewlabel11.TabIndex = 4;
            this.ewlabel11.Text = "Socio de una asociación o similar:";
            // 
            // ewnumSociOpe
            // 
            this.ewnumSociOpe._ErrorValidation = false;
            this.ewnumSociOpe._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumSociOpe._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumSociOpe._ReadOnly = false;
            this.ewnumSociOpe._SelectOnEntry = false;
            this.ewnumSociOpe._Tooltip = "";
            this.ewnumSociOpe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumSociOpe.Location = new System.Drawing.Point(684, 93);
            this.ewnumSociOpe.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.ewnumSociOpe.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewnumSociOpe.Name = "ewnumSociOpe";
            this.ewnumSociOpe.Size = new System.Drawing.Size(134, 24);
            this.ewnumSociOpe.TabIndex = 5;
            this.ewnumSociOpe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumSociOpe.ThousandsSeparator = true;
            this.ewnumSociOpe.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel12
            // 
            this.ewlabel12.AutoSize = true;
            this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel12.Location = new System.Drawing.Point(31, 122);
            this.ewlabel12.Name = "ewlabel12";
            this.ewlabel12.Size = new System.Drawing.Size(588, 17);
            this.ewlabel12.TabIndex = 6;
            this.ewlabel12.Text = "Facilitar domicilio social, dirección comercial, postal, administrativa o similar a una persona jurídica:";
            // 
            // ewnumProvOpe
            // 
            this.ewnumProvOpe._ErrorValidation = false;
            this.ewnumProvOpe._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumProvOpe._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumProvOpe._ReadOnly = false;
            this.ewnumProvOpe._SelectOnEntry = false;
            this.ewnumProvOpe._Tooltip = "";
            this.ewnumProvOpe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumProvOpe.Location = new System.Drawing.Point(684, 122);
            this.ewnumProvOpe.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.ewnumProvOpe.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewnumProvOpe.Name = "ewnumProvOpe";
            this.ewnumProvOpe.Size = new System.Drawing.Size(134, 24);
            this.ewnumProvOpe.TabIndex = 7;
            this.ewnumProvOpe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumProvOpe.ThousandsSeparator = true;
            this.ewnumProvOpe.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel13
            // 
            this.ewlabel13.AutoSize = true;
            this.ewlabel13.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel13.Location = new System.Drawing.Point(31, 152);
            this.ewlabel13.Name = "ewlabel13";
            this.ewlabel13.Size = new System.Drawing.Size(416, 17);
            this.ewlabel13.TabIndex = 8;
            this.ewlabel13.Text = "Funciones fiduciarias en un fideicomiso, trust o un instrumento similar:";
            // 
            // ewnumFiduOpe
            // 
            this.ewnumFiduOpe._ErrorValidation = false;
            this.ewnumFiduOpe._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumFiduOpe._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumFiduOpe._ReadOnly = false;
            this.ewnumFiduOpe._SelectOnEntry = false;
            this.ewnumFiduOpe._Tooltip = "";
            this.ewnumFiduOpe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumFiduOpe.Location = new System.Drawing.Point(684, 152);
            this.ewnumFiduOpe.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.ewnumFiduOpe.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewnumFiduOpe.Name = "ewnumFiduOpe";
            this.ewnumFiduOpe.Size = new System.Drawing.Size(134, 24);
            this.ewnumFiduOpe.TabIndex = 9;
            this.ewnumFiduOpe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumFiduOpe.ThousandsSeparator = true;
            this.ewnumFiduOpe.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel14
            // 
            this.ewlabel14.AutoSize = true;
            this.ewlabel14.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel14.Location = new System.Drawing.Point(31, 180);
            this.ewlabel14.Name = "ewlabel14";
            this.ewlabel14.Size = new System.Drawing.Size(250, 17);
            this.ewlabel14.TabIndex = 10;
            this.ewlabel14.Text = "Funciones de accionista por cuenta ajena:";
            // 
            // ewnumAccOpe
            // 
            this.ewnumAccOpe._ErrorValidation = false;
            this.ewnumAccOpe._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumAccOpe._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumAccOpe._ReadOnly = false;
            this.ewnumAccOpe._SelectOnEntry = false;
            this.ewnumAccOpe._Tooltip = "";
            this.ewnumAccOpe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumAccOpe.Location = new System.Drawing.Point(684, 181);
            this.ewnumAccOpe.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.ewnumAccOpe.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewnumAccOpe.Name = "ewnumAccOpe";
            this.ewnumAccOpe.Size = new System.Drawing.Size(134, 24);
            this.ewnumAccOpe.TabIndex = 11;
            this.ewnumAccOpe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumAccOpe.ThousandsSeparator = true;
            this.ewnumAccOpe.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // panelVolumen
            // 
            // 
            // panelVolumen._Panel
            // 
            this.panelVolumen._Panel.Controls.Add(this.ewnumEjerPrece);
            this.panelVolumen._Panel.Controls.Add(this.ewnumUltimoEjer);
            this.panelVolumen._Panel.Controls.Add(this.ewchIncuentificable);
            this.panelVolumen._Panel.Controls.Add(this.ewlabel7);
            this.panelVolumen._Panel.Controls.Add(this.ewlabel6);
            this.panelVolumen._Panel.Controls.Add(this.ewlabel5);
            this.panelVolumen._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelVolumen._Panel.Name = "_Panel";
            this.panelVolumen._Panel.Size = new System.Drawing.Size(1002, 66);
            this.panelVolumen._Panel.TabIndex = 1;
            this.panelVolumen._Titulo = "  Volumen facturado por dichos servicios";
            this.panelVolumen.AllowDrop = true;
            this.panelVolumen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelVolumen.BackColor = System.Drawing.SystemColors.Control;
            this.panelVolumen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelVolumen.Location = new System.Drawing.Point(0, 254);
            this.panelVolumen.Margin = new System.Windows.Forms.Padding(0);
            this.panelVolumen.Name = "panelVolumen";
            this.panelVolumen.Size = new System.Drawing.Size(1002, 62);
            this.panelVolumen.TabIndex = 1;
            // 
            // ewnumEjerPrece
            // 
            this.ewnumEjerPrece._ErrorValidation = false;
            this.ewnumEjerPrece._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumEjerPrece._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumEjerPrece._ReadOnly = false;
            this.ewnumEjerPrece._SelectOnEntry = false;
            this.ewnumEjerPrece._Tooltip = "";
            this.ewnumEjerPrece.DecimalPlaces = 2;
            this.ewnumEjerPrece.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumEjerPrece.Location = new System.Drawing.Point(514, 30);
            this.ewnumEjerPrece.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.ewnumEjerPrece.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.ewnumEjerPrece.Name = "ewnumEjerPrece";
            this.ewnumEjerPrece.Size = new System.Drawing.Size(134, 24);
            this.ewnumEjerPrece.TabIndex = 3;
            this.ewnumEjerPrece.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumEjerPrece.ThousandsSeparator = true;
            this.ewnumEjerPrece.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewnumUltimoEjer
            // 
            this.ewnumUltimoEjer._ErrorValidation = false;
            this.ewnumUltimoEjer._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumUltimoEjer._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumUltimoEjer._ReadOnly = false;
            this.ewnumUltimoEjer._SelectOnEntry = false;
            this.ewnumUltimoEjer._Tooltip = "";
            this.ewnumUltimoEjer.DecimalPlaces = 2;
            this.ewnumUltimoEjer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumUltimoEjer.Location = new System.Drawing.Point(135, 30);
            this.ewnumUltimoEjer.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.ewnumUltimoEjer.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.ewnumUltimoEjer.Name = "ewnumUltimoEjer";
            this.ewnumUltimoEjer.Size = new System.Drawing.Size(134, 24);
            this.ewnumUltimoEjer.TabIndex = 1;
            this.ewnumUltimoEjer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumUltimoEjer.ThousandsSeparator = true;
            this.ewnumUltimoEjer.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewchIncuentificable
            // 
            this.ewchIncuentificable._GuardarEnSettings = false;
            this.ewchIncuentificable._OpcionConfiguracion = "";
            this.ewchIncuentificable._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchIncuentificable._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchIncuentificable.AutoSize = true;
            this.ewchIncuentificable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewchIncuentificable.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewchIncuentificable.Location = new System.Drawing.Point(866, 36);
            this.ewchIncuentificable.Name = "ewchIncuentificable";
            this.ewchIncuentificable.Size = new System.Drawing.Size(15, 14);
            this.ewchIncuentificable.TabIndex = 5;
            this.ewchIncuentificable.UseVisualStyleBackColor = true;
            this.ewchIncuentificable.CheckedChanged += new System.EventHandler(this.ewchIncuentificable_CheckedChanged);
            // 
            // ewlabel7
            // 
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(769, 32);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(93, 17);
            this.ewlabel7.TabIndex = 4;
            this.ewlabel7.Text = "Incuantificable:";
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(379, 33);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(129, 17);
            this.ewlabel6.TabIndex = 2;
            this.ewlabel6.Text = "Ejercicio precedente:";
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(31, 33);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(101, 17);
            this.ewlabel5.TabIndex = 0;
            this.ewlabel5.Text = "Último ejercicio:";
            // 
            // DepositoCuentasServiciosTerceros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelVolumen);
            this.Controls.Add(this.panelPresentador);
            this.Controls.Add(this.panelOperaciones);
            this.Name = "DepositoCuentasServiciosTerceros";
            this.Size = new System.Drawing.Size(1002, 553);
            this.panelPresentador._Panel.ResumeLayout(false);
            this.panelPresentador._Panel.PerformLayout();
            this.panelPresentador.ResumeLayout(false);
            this.panelOperaciones._Panel.ResumeLayout(false);
            this.panelOperaciones._Panel.PerformLayout();
            this.panelOperaciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumServOpe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPresOpe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumSociOpe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumProvOpe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumFiduOpe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumAccOpe)).EndInit();
            this.panelVolumen._Panel.ResumeLayout(false);
            this.panelVolumen._Panel.PerformLayout();
            this.panelVolumen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumEjerPrece)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumUltimoEjer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo panelPresentador;
        private brinoria.objetos.ewtextbox txtMunicipios;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcombobox ewcmbServicios;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewtextbox txtProvincias;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewcombobox ewcmbTerritorio;
        private brinoria.objetos.UserControls.ewPanelTitulo panelOperaciones;
        private brinoria.objetos.ewnumericupdown ewnumSociOpe;
        private brinoria.objetos.ewnumericupdown ewnumPresOpe;
        private brinoria.objetos.ewlabel ewlabel12;
        private brinoria.objetos.ewlabel ewlabel11;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.objetos.ewnumericupdown ewnumServOpe;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewnumericupdown ewnumProvOpe;
        private brinoria.objetos.ewnumericupdown ewnumFiduOpe;
        private brinoria.objetos.ewnumericupdown ewnumAccOpe;
        private brinoria.objetos.ewlabel ewlabel13;
        private brinoria.objetos.ewlabel ewlabel14;
        private brinoria.objetos.ewlabel ewlabel15;
        private brinoria.objetos.ewcheckbox ewchDocServic;
        private brinoria.objetos.ewlabel ewlabel16;
        private brinoria.objetos.ewtextbox txtPaises;
        private brinoria.objetos.UserControls.ewPanelTitulo panelVolumen;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewnumericupdown ewnumEjerPrece;
        private brinoria.objetos.ewnumericupdown ewnumUltimoEjer;
        private brinoria.objetos.ewcheckbox ewchIncuentificable;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewcombobox ewcmbActividad;
        private brinoria.objetos.ewlabel ewlabel8;
    }
}
