namespace gardenix.amortiza.Visual.UserControls
{
    partial class PartidasPaginaGeneral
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartidasPaginaGeneral));
            this.ewPanelTituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosBancarios = new brinoria.objetos.ewpanel();
            this.ewlabelTipo = new brinoria.objetos.ewlabel();
            this.cmbTipo = new brinoria.objetos.ewcombobox();
            this.cmbMetodo = new brinoria.objetos.ewcombobox();
            this.ewlabelMetodo = new brinoria.objetos.ewlabel();
            this.ewPanelTituloContabilizacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelContabilizacion = new brinoria.objetos.ewpanel();
            this.txtFechaFinal = new brinoria.objetos.ewdate();
            this.ewlabelFechaFinal = new brinoria.objetos.ewlabel();
            this.txtFechaAlta = new brinoria.objetos.ewdate();
            this.txtFechaInicio = new brinoria.objetos.ewdate();
            this.ewlabelFechaInicio = new brinoria.objetos.ewlabel();
            this.ewlabelFechaAlta = new brinoria.objetos.ewlabel();
            this.ewlabelFechaBaja = new brinoria.objetos.ewlabel();
            this.txtFechaBaja = new brinoria.objetos.ewdate();
            this.ewPanelTituloContable = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabelAviso = new brinoria.objetos.ewlabel();
            this.ewpanelContable = new brinoria.objetos.ewpanel();
            this.txtContablePorcentaje = new brinoria.objetos.ewnumericupdown();
            this.ewtxtContablePendiente = new brinoria.objetos.ewtextbox();
            this.ewtxtContableAmortizado = new brinoria.objetos.ewtextbox();
            this.ewlabelContableAmortizado = new brinoria.objetos.ewlabel();
            this.ewlabelContablePendiente = new brinoria.objetos.ewlabel();
            this.ewlabelContablePorcentaje = new brinoria.objetos.ewlabel();
            this.ewPanelTituloFiscal = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFiscal = new brinoria.objetos.ewpanel();
            this.txtFiscalPorcentaje = new brinoria.objetos.ewnumericupdown();
            this.ewtxtFiscalPendiente = new brinoria.objetos.ewtextbox();
            this.ewtxtFiscalAmortizado = new brinoria.objetos.ewtextbox();
            this.ewlabelFiscalAmortizado = new brinoria.objetos.ewlabel();
            this.ewlabelFiscalPendiente = new brinoria.objetos.ewlabel();
            this.ewlabelFiscalPorcentaje = new brinoria.objetos.ewlabel();
            this.ewPanelTituloBaja = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelBaja = new brinoria.objetos.ewpanel();
            this.txtMotivoBaja = new txtMotivoBaja();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloGeneral.SuspendLayout();
            this.ewpanelDatosBancarios.SuspendLayout();
            this.ewPanelTituloContabilizacion.SuspendLayout();
            this.ewpanelContabilizacion.SuspendLayout();
            this.ewPanelTituloContable.SuspendLayout();
            this.ewpanelContable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtContablePorcentaje)).BeginInit();
            this.ewPanelTituloFiscal.SuspendLayout();
            this.ewpanelFiscal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFiscalPorcentaje)).BeginInit();
            this.ewPanelTituloBaja.SuspendLayout();
            this.ewPanelBaja.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloGeneral
            // 
            this.ewPanelTituloGeneral._Panel.AllowDrop = true;
            this.ewPanelTituloGeneral._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloGeneral._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloGeneral._Panel.Name = "_Panel";
            this.ewPanelTituloGeneral._Panel.Size = new System.Drawing.Size(1000, 30);
            this.ewPanelTituloGeneral._Panel.TabIndex = 1;
            this.ewPanelTituloGeneral._Titulo = "General";
            this.ewPanelTituloGeneral.AllowDrop = true;
            this.ewPanelTituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloGeneral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloGeneral.Name = "ewPanelTituloGeneral";
            this.ewPanelTituloGeneral.Size = new System.Drawing.Size(1000, 30);
            this.ewPanelTituloGeneral.TabIndex = 0;
            // 
            // ewpanelDatosBancarios
            // 
            this.ewpanelDatosBancarios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosBancarios.Controls.Add(this.ewlabelTipo);
            this.ewpanelDatosBancarios.Controls.Add(this.cmbTipo);
            this.ewpanelDatosBancarios.Controls.Add(this.cmbMetodo);
            this.ewpanelDatosBancarios.Controls.Add(this.ewlabelMetodo);
            this.ewpanelDatosBancarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosBancarios.Location = new System.Drawing.Point(3, 33);
            this.ewpanelDatosBancarios.Name = "ewpanelDatosBancarios";
            this.ewpanelDatosBancarios.Size = new System.Drawing.Size(994, 38);
            this.ewpanelDatosBancarios.TabIndex = 1;
            // 
            // ewlabelTipo
            // 
            this.ewlabelTipo.AutoSize = true;
            this.ewlabelTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTipo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelTipo.Location = new System.Drawing.Point(10, 9);
            this.ewlabelTipo.Name = "ewlabelTipo";
            this.ewlabelTipo.Size = new System.Drawing.Size(37, 17);
            this.ewlabelTipo.TabIndex = 0;
            this.ewlabelTipo.Text = "Tipo:";
            // 
            // cmbTipo
            // 
            this.cmbTipo._ErrorValidation = false;
            this.cmbTipo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipo.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTipo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipo.FormattingEnabled = true;
            this.cmbTipo.Location = new System.Drawing.Point(118, 6);
            this.cmbTipo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmbTipo.Name = "cmbTipo";
            this.cmbTipo.Size = new System.Drawing.Size(120, 24);
            this.cmbTipo.TabIndex = 1;
            this.cmbTipo.SelectedIndexChanged += new System.EventHandler(this.cmbTipo_SelectedIndexChanged);
            // 
            // cmbMetodo
            // 
            this.cmbMetodo._ErrorValidation = false;
            this.cmbMetodo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbMetodo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbMetodo.BackColor = System.Drawing.SystemColors.Window;
            this.cmbMetodo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMetodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbMetodo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbMetodo.FormattingEnabled = true;
            this.cmbMetodo.Location = new System.Drawing.Point(359, 6);
            this.cmbMetodo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmbMetodo.Name = "cmbMetodo";
            this.cmbMetodo.Size = new System.Drawing.Size(160, 24);
            this.cmbMetodo.TabIndex = 3;
            this.cmbMetodo.SelectedIndexChanged += new System.EventHandler(this.cmbMetodo_SelectedIndexChanged);
            // 
            // ewlabelMetodo
            // 
            this.ewlabelMetodo.AutoSize = true;
            this.ewlabelMetodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelMetodo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelMetodo.Location = new System.Drawing.Point(260, 9);
            this.ewlabelMetodo.Name = "ewlabelMetodo";
            this.ewlabelMetodo.Size = new System.Drawing.Size(58, 17);
            this.ewlabelMetodo.TabIndex = 2;
            this.ewlabelMetodo.Text = "Método:";
            // 
            // ewPanelTituloContabilizacion
            // 
            this.ewPanelTituloContabilizacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloContabilizacion._Panel.Name = "_Panel";
            this.ewPanelTituloContabilizacion._Panel.Size = new System.Drawing.Size(200, 461);
            this.ewPanelTituloContabilizacion._Panel.TabIndex = 1;
            this.ewPanelTituloContabilizacion._Titulo = "Contabilización de la amortización";
            this.ewPanelTituloContabilizacion.AllowDrop = true;
            this.ewPanelTituloContabilizacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloContabilizacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloContabilizacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloContabilizacion.Location = new System.Drawing.Point(0, 75);
            this.ewPanelTituloContabilizacion.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloContabilizacion.Name = "ewPanelTituloContabilizacion";
            this.ewPanelTituloContabilizacion.Size = new System.Drawing.Size(1000, 30);
            this.ewPanelTituloContabilizacion.TabIndex = 2;
            // 
            // ewpanelContabilizacion
            // 
            this.ewpanelContabilizacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelContabilizacion.Controls.Add(this.txtFechaFinal);
            this.ewpanelContabilizacion.Controls.Add(this.ewlabelFechaFinal);
            this.ewpanelContabilizacion.Controls.Add(this.txtFechaAlta);
            this.ewpanelContabilizacion.Controls.Add(this.txtFechaInicio);
            this.ewpanelContabilizacion.Controls.Add(this.ewlabelFechaInicio);
            this.ewpanelContabilizacion.Controls.Add(this.ewlabelFechaAlta);
            this.ewpanelContabilizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContabilizacion.Location = new System.Drawing.Point(3, 108);
            this.ewpanelContabilizacion.Name = "ewpanelContabilizacion";
            this.ewpanelContabilizacion.Size = new System.Drawing.Size(994, 38);
            this.ewpanelContabilizacion.TabIndex = 3;
            // 
            // txtFechaFinal
            // 
            this.txtFechaFinal._ErrorValidation = false;
            this.txtFechaFinal._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaFinal._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaFinal._Intervalo_Ejercicio = false;
            this.txtFechaFinal.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaFinal.Checked = false;
            this.txtFechaFinal.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaFinal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaFinal.Location = new System.Drawing.Point(609, 6);
            this.txtFechaFinal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaFinal.Name = "txtFechaFinal";
            this.txtFechaFinal.Size = new System.Drawing.Size(120, 24);
            this.txtFechaFinal.TabIndex = 5;
            // 
            // ewlabelFechaFinal
            // 
            this.ewlabelFechaFinal.AutoSize = true;
            this.ewlabelFechaFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaFinal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFechaFinal.Location = new System.Drawing.Point(510, 9);
            this.ewlabelFechaFinal.Name = "ewlabelFechaFinal";
            this.ewlabelFechaFinal.Size = new System.Drawing.Size(79, 17);
            this.ewlabelFechaFinal.TabIndex = 4;
            this.ewlabelFechaFinal.Text = "Final amort.:";
            // 
            // txtFechaAlta
            // 
            this.txtFechaAlta._ErrorValidation = false;
            this.txtFechaAlta._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaAlta._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaAlta._Intervalo_Ejercicio = false;
            this.txtFechaAlta.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaAlta.Checked = false;
            this.txtFechaAlta.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaAlta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaAlta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaAlta.Location = new System.Drawing.Point(118, 6);
            this.txtFechaAlta.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaAlta.Name = "txtFechaAlta";
            this.txtFechaAlta.Size = new System.Drawing.Size(120, 24);
            this.txtFechaAlta.TabIndex = 1;
            // 
            // txtFechaInicio
            // 
            this.txtFechaInicio._ErrorValidation = false;
            this.txtFechaInicio._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaInicio._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaInicio._Intervalo_Ejercicio = false;
            this.txtFechaInicio.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaInicio.Checked = false;
            this.txtFechaInicio.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaInicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaInicio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaInicio.Location = new System.Drawing.Point(359, 6);
            this.txtFechaInicio.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaInicio.Name = "txtFechaInicio";
            this.txtFechaInicio.Size = new System.Drawing.Size(120, 24);
            this.txtFechaInicio.TabIndex = 3;
            // 
            // ewlabelFechaInicio
            // 
            this.ewlabelFechaInicio.AutoSize = true;
            this.ewlabelFechaInicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaInicio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFechaInicio.Location = new System.Drawing.Point(260, 9);
            this.ewlabelFechaInicio.Name = "ewlabelFechaInicio";
            this.ewlabelFechaInicio.Size = new System.Drawing.Size(83, 17);
            this.ewlabelFechaInicio.TabIndex = 2;
            this.ewlabelFechaInicio.Text = "Inicio amort.:";
            // 
            // ewlabelFechaAlta
            // 
            this.ewlabelFechaAlta.AutoSize = true;
            this.ewlabelFechaAlta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaAlta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFechaAlta.Location = new System.Drawing.Point(10, 9);
            this.ewlabelFechaAlta.Name = "ewlabelFechaAlta";
            this.ewlabelFechaAlta.Size = new System.Drawing.Size(33, 17);
            this.ewlabelFechaAlta.TabIndex = 0;
            this.ewlabelFechaAlta.Text = "Alta:";
            // 
            // ewlabelFechaBaja
            // 
            this.ewlabelFechaBaja.AutoSize = true;
            this.ewlabelFechaBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaBaja.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFechaBaja.Location = new System.Drawing.Point(10, 9);
            this.ewlabelFechaBaja.Name = "ewlabelFechaBaja";
            this.ewlabelFechaBaja.Size = new System.Drawing.Size(35, 17);
            this.ewlabelFechaBaja.TabIndex = 0;
            this.ewlabelFechaBaja.Text = "Baja:";
            // 
            // txtFechaBaja
            // 
            this.txtFechaBaja._ErrorValidation = false;
            this.txtFechaBaja._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaBaja._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaBaja._Intervalo_Ejercicio = false;
            this.txtFechaBaja.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaBaja.Checked = false;
            this.txtFechaBaja.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaBaja.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaBaja.Location = new System.Drawing.Point(118, 6);
            this.txtFechaBaja.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaBaja.Name = "txtFechaBaja";
            this.txtFechaBaja.Size = new System.Drawing.Size(120, 24);
            this.txtFechaBaja.TabIndex = 1;
            this.txtFechaBaja.TabStop = false;
            // 
            // ewPanelTituloContable
            // 
            this.ewPanelTituloContable._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloContable._Panel.Name = "_Panel";
            this.ewPanelTituloContable._Panel.Size = new System.Drawing.Size(200, 461);
            this.ewPanelTituloContable._Panel.TabIndex = 1;
            this.ewPanelTituloContable._Titulo = "Contable";
            this.ewPanelTituloContable.AllowDrop = true;
            this.ewPanelTituloContable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloContable.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloContable.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloContable.Location = new System.Drawing.Point(0, 150);
            this.ewPanelTituloContable.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloContable.Name = "ewPanelTituloContable";
            this.ewPanelTituloContable.Size = new System.Drawing.Size(1000, 30);
            this.ewPanelTituloContable.TabIndex = 4;
            // 
            // ewlabelAviso
            // 
            this.ewlabelAviso.AutoSize = true;
            this.ewlabelAviso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAviso.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelAviso.Location = new System.Drawing.Point(13, 383);
            this.ewlabelAviso.Name = "ewlabelAviso";
            this.ewlabelAviso.Size = new System.Drawing.Size(790, 17);
            this.ewlabelAviso.TabIndex = 10;
            this.ewlabelAviso.Text = "Para modificar datos de la tabla contable y/o tabla fiscal debe utilizar el proceso \'Revisar tablas de amortización\' del botón Opciones";
            // 
            // ewpanelContable
            // 
            this.ewpanelContable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelContable.Controls.Add(this.txtContablePorcentaje);
            this.ewpanelContable.Controls.Add(this.ewtxtContablePendiente);
            this.ewpanelContable.Controls.Add(this.ewtxtContableAmortizado);
            this.ewpanelContable.Controls.Add(this.ewlabelContableAmortizado);
            this.ewpanelContable.Controls.Add(this.ewlabelContablePendiente);
            this.ewpanelContable.Controls.Add(this.ewlabelContablePorcentaje);
            this.ewpanelContable.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContable.Location = new System.Drawing.Point(3, 183);
            this.ewpanelContable.Name = "ewpanelContable";
            this.ewpanelContable.Size = new System.Drawing.Size(994, 38);
            this.ewpanelContable.TabIndex = 5;
            // 
            // txtContablePorcentaje
            // 
            this.txtContablePorcentaje._ErrorValidation = false;
            this.txtContablePorcentaje._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtContablePorcentaje._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtContablePorcentaje._ReadOnly = false;
            this.txtContablePorcentaje._SelectOnEntry = false;
            this.txtContablePorcentaje._Tooltip = "";
            this.txtContablePorcentaje.BackColor = System.Drawing.SystemColors.Window;
            this.txtContablePorcentaje.DecimalPlaces = 2;
            this.txtContablePorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContablePorcentaje.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtContablePorcentaje.Location = new System.Drawing.Point(118, 6);
            this.txtContablePorcentaje.Name = "txtContablePorcentaje";
            this.txtContablePorcentaje.Size = new System.Drawing.Size(77, 24);
            this.txtContablePorcentaje.TabIndex = 1;
            this.txtContablePorcentaje.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtContablePorcentaje.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewtxtContablePendiente
            // 
            this.ewtxtContablePendiente._CanChangeStyle = false;
            this.ewtxtContablePendiente._ErrorValidation = false;
            this.ewtxtContablePendiente._NoMostrarTecladoTactil = false;
            this.ewtxtContablePendiente._PasswordChar = '\0';
            this.ewtxtContablePendiente._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtContablePendiente._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtContablePendiente._SoloNumeros = false;
            this.ewtxtContablePendiente._Tactil_Teclat_Numeric = false;
            this.ewtxtContablePendiente._Tooltip = "";
            this.ewtxtContablePendiente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtContablePendiente.Location = new System.Drawing.Point(609, 6);
            this.ewtxtContablePendiente.Name = "ewtxtContablePendiente";
            this.ewtxtContablePendiente.Size = new System.Drawing.Size(86, 24);
            this.ewtxtContablePendiente.TabIndex = 5;
            this.ewtxtContablePendiente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewtxtContableAmortizado
            // 
            this.ewtxtContableAmortizado._CanChangeStyle = false;
            this.ewtxtContableAmortizado._ErrorValidation = false;
            this.ewtxtContableAmortizado._NoMostrarTecladoTactil = false;
            this.ewtxtContableAmortizado._PasswordChar = '\0';
            this.ewtxtContableAmortizado._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtContableAmortizado._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtContableAmortizado._SoloNumeros = false;
            this.ewtxtContableAmortizado._Tactil_Teclat_Numeric = false;
            this.ewtxtContableAmortizado._Tooltip = "";
            this.ewtxtContableAmortizado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtContableAmortizado.Location = new System.Drawing.Point(359, 6);
            this.ewtxtContableAmortizado.Name = "ewtxtContableAmortizado";
            this.ewtxtContableAmortizado.Size = new System.Drawing.Size(86, 24);
            this.ewtxtContableAmortizado.TabIndex = 3;
            this.ewtxtContableAmortizado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelContableAmortizado
            // 
            this.ewlabelContableAmortizado.AutoSize = true;
            this.ewlabelContableAmortizado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelContableAmortizado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelContableAmortizado.Location = new System.Drawing.Point(260, 9);
            this.ewlabelContableAmortizado.Name = "ewlabelContableAmortizado";
            this.ewlabelContableAmortizado.Size = new System.Drawing.Size(79, 17);
            this.ewlabelContableAmortizado.TabIndex = 2;
            this.ewlabelContableAmortizado.Text = "Amortizado:";
            // 
            // ewlabelContablePendiente
            // 
            this.ewlabelContablePendiente.AutoSize = true;
            this.ewlabelContablePendiente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelContablePendiente.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelContablePendiente.Location = new System.Drawing.Point(510, 9);
            this.ewlabelContablePendiente.Name = "ewlabelContablePendiente";
            this.ewlabelContablePendiente.Size = new System.Drawing.Size(68, 17);
            this.ewlabelContablePendiente.TabIndex = 4;
            this.ewlabelContablePendiente.Text = "Pendiente:";
            // 
            // ewlabelContablePorcentaje
            // 
            this.ewlabelContablePorcentaje.AutoSize = true;
            this.ewlabelContablePorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelContablePorcentaje.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelContablePorcentaje.Location = new System.Drawing.Point(10, 9);
            this.ewlabelContablePorcentaje.Name = "ewlabelContablePorcentaje";
            this.ewlabelContablePorcentaje.Size = new System.Drawing.Size(72, 17);
            this.ewlabelContablePorcentaje.TabIndex = 0;
            this.ewlabelContablePorcentaje.Text = "Porcentaje:";
            // 
            // ewPanelTituloFiscal
            // 
            this.ewPanelTituloFiscal._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFiscal._Panel.Name = "_Panel";
            this.ewPanelTituloFiscal._Panel.Size = new System.Drawing.Size(200, 461);
            this.ewPanelTituloFiscal._Panel.TabIndex = 1;
            this.ewPanelTituloFiscal._Titulo = "Fiscal";
            this.ewPanelTituloFiscal.AllowDrop = true;
            this.ewPanelTituloFiscal.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFiscal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFiscal.Location = new System.Drawing.Point(0, 225);
            this.ewPanelTituloFiscal.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloFiscal.Name = "ewPanelTituloFiscal";
            this.ewPanelTituloFiscal.Size = new System.Drawing.Size(1000, 30);
            this.ewPanelTituloFiscal.TabIndex = 6;
            // 
            // ewpanelFiscal
            // 
            this.ewpanelFiscal.Controls.Add(this.txtFiscalPorcentaje);
            this.ewpanelFiscal.Controls.Add(this.ewtxtFiscalPendiente);
            this.ewpanelFiscal.Controls.Add(this.ewtxtFiscalAmortizado);
            this.ewpanelFiscal.Controls.Add(this.ewlabelFiscalAmortizado);
            this.ewpanelFiscal.Controls.Add(this.ewlabelFiscalPendiente);
            this.ewpanelFiscal.Controls.Add(this.ewlabelFiscalPorcentaje);
            this.ewpanelFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFiscal.Location = new System.Drawing.Point(3, 258);
            this.ewpanelFiscal.Name = "ewpanelFiscal";
            this.ewpanelFiscal.Size = new System.Drawing.Size(994, 38);
            this.ewpanelFiscal.TabIndex = 7;
            // 
            // txtFiscalPorcentaje
            // 
            this.txtFiscalPorcentaje._ErrorValidation = false;
            this.txtFiscalPorcentaje._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtFiscalPorcentaje._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtFiscalPorcentaje._ReadOnly = false;
            this.txtFiscalPorcentaje._SelectOnEntry = false;
            this.txtFiscalPorcentaje._Tooltip = "";
            this.txtFiscalPorcentaje.BackColor = System.Drawing.SystemColors.Window;
            this.txtFiscalPorcentaje.DecimalPlaces = 2;
            this.txtFiscalPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiscalPorcentaje.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtFiscalPorcentaje.Location = new System.Drawing.Point(118, 6);
            this.txtFiscalPorcentaje.Name = "txtFiscalPorcentaje";
            this.txtFiscalPorcentaje.Size = new System.Drawing.Size(77, 24);
            this.txtFiscalPorcentaje.TabIndex = 1;
            this.txtFiscalPorcentaje.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFiscalPorcentaje.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewtxtFiscalPendiente
            // 
            this.ewtxtFiscalPendiente._CanChangeStyle = false;
            this.ewtxtFiscalPendiente._ErrorValidation = false;
            this.ewtxtFiscalPendiente._NoMostrarTecladoTactil = false;
            this.ewtxtFiscalPendiente._PasswordChar = '\0';
            this.ewtxtFiscalPendiente._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFiscalPendiente._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtFiscalPendiente._SoloNumeros = false;
            this.ewtxtFiscalPendiente._Tactil_Teclat_Numeric = false;
            this.ewtxtFiscalPendiente._Tooltip = "";
            this.ewtxtFiscalPendiente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtFiscalPendiente.Location = new System.Drawing.Point(609, 6);
            this.ewtxtFiscalPendiente.Name = "ewtxtFiscalPendiente";
            this.ewtxtFiscalPendiente.Size = new System.Drawing.Size(86, 24);
            this.ewtxtFiscalPendiente.TabIndex = 5;
            this.ewtxtFiscalPendiente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewtxtFiscalAmortizado
            // 
            this.ewtxtFiscalAmortizado._CanChangeStyle = false;
            this.ewtxtFiscalAmortizado._ErrorValidation = false;
            this.ewtxtFiscalAmortizado._NoMostrarTecladoTactil = false;
            this.ewtxtFiscalAmortizado._PasswordChar = '\0';
            this.ewtxtFiscalAmortizado._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFiscalAmortizado._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtFiscalAmortizado._SoloNumeros = false;
            this.ewtxtFiscalAmortizado._Tactil_Teclat_Numeric = false;
            this.ewtxtFiscalAmortizado._Tooltip = "";
            this.ewtxtFiscalAmortizado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtFiscalAmortizado.Location = new System.Drawing.Point(359, 6);
            this.ewtxtFiscalAmortizado.Name = "ewtxtFiscalAmortizado";
            this.ewtxtFiscalAmortizado.Size = new System.Drawing.Size(86, 24);
            this.ewtxtFiscalAmortizado.TabIndex = 3;
            this.ewtxtFiscalAmortizado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelFiscalAmortizado
            // 
            this.ewlabelFiscalAmortizado.AutoSize = true;
            this.ewlabelFiscalAmortizado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFiscalAmortizado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFiscalAmortizado.Location = new System.Drawing.Point(260, 9);
            this.ewlabelFiscalAmortizado.Name = "ewlabelFiscalAmortizado";
            this.ewlabelFiscalAmortizado.Size = new System.Drawing.Size(79, 17);
            this.ewlabelFiscalAmortizado.TabIndex = 2;
            this.ewlabelFiscalAmortizado.Text = "Amortizado:";
            // 
            // ewlabelFiscalPendiente
            // 
            this.ewlabelFiscalPendiente.AutoSize = true;
            this.ewlabelFiscalPendiente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFiscalPendiente.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFiscalPendiente.Location = new System.Drawing.Point(510, 9);
            this.ewlabelFiscalPendiente.Name = "ewlabelFiscalPendiente";
            this.ewlabelFiscalPendiente.Size = new System.Drawing.Size(68, 17);
            this.ewlabelFiscalPendiente.TabIndex = 4;
            this.ewlabelFiscalPendiente.Text = "Pendiente:";
            // 
            // ewlabelFiscalPorcentaje
            // 
            this.ewlabelFiscalPorcentaje.AutoSize = true;
            this.ewlabelFiscalPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFiscalPorcentaje.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFiscalPorcentaje.Location = new System.Drawing.Point(10, 8);
            this.ewlabelFiscalPorcentaje.Name = "ewlabelFiscalPorcentaje";
            this.ewlabelFiscalPorcentaje.Size = new System.Drawing.Size(72, 17);
            this.ewlabelFiscalPorcentaje.TabIndex = 0;
            this.ewlabelFiscalPorcentaje.Text = "Porcentaje:";
            // 
            // ewPanelTituloBaja
            // 
            this.ewPanelTituloBaja._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloBaja._Panel.Name = "_Panel";
            this.ewPanelTituloBaja._Panel.Size = new System.Drawing.Size(200, 120);
            this.ewPanelTituloBaja._Panel.TabIndex = 1;
            this.ewPanelTituloBaja._Titulo = "Baja de la partida";
            this.ewPanelTituloBaja.AllowDrop = true;
            this.ewPanelTituloBaja.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloBaja.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloBaja.Location = new System.Drawing.Point(-1, 300);
            this.ewPanelTituloBaja.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloBaja.Name = "ewPanelTituloBaja";
            this.ewPanelTituloBaja.Size = new System.Drawing.Size(1000, 30);
            this.ewPanelTituloBaja.TabIndex = 8;
            // 
            // ewPanelBaja
            // 
            this.ewPanelBaja.Controls.Add(this.txtMotivoBaja);
            this.ewPanelBaja.Controls.Add(this.ewlabel1);
            this.ewPanelBaja.Controls.Add(this.txtFechaBaja);
            this.ewPanelBaja.Controls.Add(this.ewlabelFechaBaja);
            this.ewPanelBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBaja.Location = new System.Drawing.Point(2, 333);
            this.ewPanelBaja.Name = "ewPanelBaja";
            this.ewPanelBaja.Size = new System.Drawing.Size(994, 38);
            this.ewPanelBaja.TabIndex = 9;
            // 
            // txtMotivoBaja
            // 
            this.txtMotivoBaja._Alto_Despleg_Combo = 106;
            this.txtMotivoBaja._Ancho_Despleg_Combo = 336;
            this.txtMotivoBaja._AnchoCombo = 0;
            this.txtMotivoBaja._Autoload_Mante_FirstValue = false;
            this.txtMotivoBaja._CaracterAncho = ' ';
            this.txtMotivoBaja._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtMotivoBaja._CrearManteSiCodigoNoExiste = true;
            this.txtMotivoBaja._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMotivoBaja._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtMotivoBaja._ListaTodosCodigos")));
            this.txtMotivoBaja._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtMotivoBaja._Mostrar_Mante = false;
            this.txtMotivoBaja._Mostrar_Mensaje = true;
            this.txtMotivoBaja._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtMotivoBaja._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtMotivoBaja._Valor_Vacio = true;
            this.txtMotivoBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMotivoBaja.Location = new System.Drawing.Point(359, 6);
            this.txtMotivoBaja.Margin = new System.Windows.Forms.Padding(2);
            this.txtMotivoBaja.Name = "txtMotivoBaja";
            this.txtMotivoBaja.Size = new System.Drawing.Size(336, 25);
            this.txtMotivoBaja.TabIndex = 3;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabel1.Location = new System.Drawing.Point(260, 9);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(52, 17);
            this.ewlabel1.TabIndex = 2;
            this.ewlabel1.Text = "Motivo:";
            // 
            // PartidasPaginaGeneral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloBaja);
            this.Controls.Add(this.ewPanelBaja);
            this.Controls.Add(this.ewPanelTituloGeneral);
            this.Controls.Add(this.ewpanelDatosBancarios);
            this.Controls.Add(this.ewPanelTituloContabilizacion);
            this.Controls.Add(this.ewpanelContabilizacion);
            this.Controls.Add(this.ewPanelTituloContable);
            this.Controls.Add(this.ewpanelContable);
            this.Controls.Add(this.ewPanelTituloFiscal);
            this.Controls.Add(this.ewpanelFiscal);
            this.Controls.Add(this.ewlabelAviso);
            this.Name = "PartidasPaginaGeneral";
            this.Size = new System.Drawing.Size(1000, 413);
            this.ewPanelTituloGeneral.ResumeLayout(false);
            this.ewpanelDatosBancarios.ResumeLayout(false);
            this.ewpanelDatosBancarios.PerformLayout();
            this.ewPanelTituloContabilizacion.ResumeLayout(false);
            this.ewpanelContabilizacion.ResumeLayout(false);
            this.ewpanelContabilizacion.PerformLayout();
            this.ewPanelTituloContable.ResumeLayout(false);
            this.ewpanelContable.ResumeLayout(false);
            this.ewpanelContable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtContablePorcentaje)).EndInit();
            this.ewPanelTituloFiscal.ResumeLayout(false);
            this.ewpanelFiscal.ResumeLayout(false);
            this.ewpanelFiscal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFiscalPorcentaje)).EndInit();
            this.ewPanelTituloBaja.ResumeLayout(false);
            this.ewPanelBaja.ResumeLayout(false);
            this.ewPanelBaja.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFiscal;
        private brinoria.objetos.ewpanel ewpanelFiscal;
        private brinoria.objetos.ewlabel ewlabelFiscalAmortizado;
        private brinoria.objetos.ewlabel ewlabelFiscalPendiente;
        private brinoria.objetos.ewlabel ewlabelFiscalPorcentaje;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloContable;
        private brinoria.objetos.ewpanel ewpanelContable;
        private brinoria.objetos.ewlabel ewlabelContableAmortizado;
        private brinoria.objetos.ewlabel ewlabelContablePendiente;
        private brinoria.objetos.ewlabel ewlabelContablePorcentaje;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloContabilizacion;
        private brinoria.objetos.ewpanel ewpanelContabilizacion;
        private brinoria.objetos.ewdate txtFechaFinal;
        private brinoria.objetos.ewlabel ewlabelFechaBaja;
        private brinoria.objetos.ewlabel ewlabelFechaFinal;
        private brinoria.objetos.ewdate txtFechaBaja;
        private brinoria.objetos.ewdate txtFechaAlta;
        private brinoria.objetos.ewdate txtFechaInicio;
        private brinoria.objetos.ewlabel ewlabelFechaInicio;
        private brinoria.objetos.ewlabel ewlabelFechaAlta;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGeneral;
        private brinoria.objetos.ewpanel ewpanelDatosBancarios;
        private brinoria.objetos.ewlabel ewlabelTipo;
        private brinoria.objetos.ewcombobox cmbTipo;
        private brinoria.objetos.ewcombobox cmbMetodo;
        private brinoria.objetos.ewlabel ewlabelMetodo;
        private brinoria.objetos.ewtextbox ewtxtContableAmortizado;
        private brinoria.objetos.ewtextbox ewtxtFiscalAmortizado;
        private brinoria.objetos.ewtextbox ewtxtContablePendiente;
        private brinoria.objetos.ewtextbox ewtxtFiscalPendiente;
        private brinoria.objetos.ewnumericupdown txtContablePorcentaje;
        private brinoria.objetos.ewnumericupdown txtFiscalPorcentaje;
        private brinoria.objetos.ewlabel ewlabelAviso;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloBaja;
        private brinoria.objetos.ewpanel ewPanelBaja;
        private txtMotivoBaja txtMotivoBaja;
        private brinoria.objetos.ewlabel ewlabel1;
    }
}
