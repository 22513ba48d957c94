namespace brinoria.contabilidad.UserControls
{
    partial class DepositoCuentasCOVID
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo panelMedidas;
        private brinoria.objetos.ewlabel ewlblSolicitudERTE;
        private brinoria.objetos.ewlabel ewlblDuracion;
        private brinoria.objetos.ewlabel ewlblPorcentajePermiso;
        private brinoria.objetos.ewcombobox ewcmbERTE;
        private brinoria.objetos.UserControls.ewPanelTitulo panelAvales;
        private brinoria.objetos.ewnumericupdown ewnumPorcentajeCantidad;
        private brinoria.objetos.ewnumericupdown ewnumCantidad;
        private brinoria.objetos.ewlabel ewlblPorcentajeCantidad;
        private brinoria.objetos.ewlabel ewlblCantidad;
        private brinoria.objetos.ewlabel ewlblAvalConcedido;
        private brinoria.objetos.ewlabel ewlblMotivado;
        private brinoria.objetos.UserControls.ewPanelTitulo panelAlquileres;
        private brinoria.objetos.ewlabel ewlblAlquileres;
        private brinoria.objetos.ewnumericupdown ewnumTrabajadores;
        private brinoria.objetos.ewlabel ewlbltrabajadores;
        private brinoria.objetos.ewnumericupdown ewnumPlantilla;
        private brinoria.objetos.ewlabel ewlblPlantilla;
        private brinoria.objetos.ewcombobox ewcmbDeterminado;
        private brinoria.objetos.ewlabel ewlblDeterminado;
        private brinoria.objetos.ewcombobox ewcmbMotivado;
        private brinoria.objetos.ewnumericupdown ewnumDias;
        private brinoria.objetos.ewlabel ewlblDias;
        private brinoria.objetos.ewnumericupdown ewnumPorcentajePermiso;
        private brinoria.objetos.ewlabel ewlblPermiso;
        private brinoria.objetos.ewlabel ewlblFechaFin;
        private brinoria.objetos.ewlabel ewlblFechaInicio;
        private brinoria.objetos.ewnumericupdown ewnumPorcentajeBaja;
        private brinoria.objetos.ewlabel ewlblPorcentajeBaja;
        private brinoria.objetos.ewlabel ewlblBaja;
        private brinoria.objetos.ewcombobox ewcmbArrendadores;
        private brinoria.objetos.ewlabel ewlblArrendadores;
        private brinoria.objetos.ewcombobox ewcmbAlquileres;
        private brinoria.objetos.ewcombobox ewcmbFinancieras;
        private brinoria.objetos.ewlabel ewlblFinancieras;
        private brinoria.objetos.UserControls.ewPanelTitulo panelAyudas;
        private brinoria.objetos.ewlabel ewlblAyudasPublicas;
        private brinoria.objetos.ewtextbox txtAyudasPublicas;
        private brinoria.objetos.ewdate ewdateFechaFin;
        private brinoria.objetos.ewdate ewdateFechaInicio;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelOtros;
        private brinoria.objetos.ewcombobox ewcmbNoHipotecaria;
        private brinoria.objetos.ewlabel ewlblNoHipotecaria;
        private brinoria.objetos.ewcombobox ewcmbMoratoria;
        private brinoria.objetos.ewlabel ewlblMoratoria;
        private brinoria.objetos.ewcombobox ewcmbTurismo;
        private brinoria.objetos.ewlabel ewlblTurismo;
        private brinoria.objetos.ewcombobox ewcmbSuministros;
        private brinoria.objetos.ewlabel ewlblSuministros;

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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMedidas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewdateFechaFin = new brinoria.objetos.ewdate();
            this.ewdateFechaInicio = new brinoria.objetos.ewdate();
            this.ewnumPorcentajeBaja = new brinoria.objetos.ewnumericupdown();
            this.ewlblPorcentajeBaja = new brinoria.objetos.ewlabel();
            this.ewlblBaja = new brinoria.objetos.ewlabel();
            this.ewnumDias = new brinoria.objetos.ewnumericupdown();
            this.ewlblDias = new brinoria.objetos.ewlabel();
            this.ewnumPorcentajePermiso = new brinoria.objetos.ewnumericupdown();
            this.ewlblPermiso = new brinoria.objetos.ewlabel();
            this.ewlblFechaFin = new brinoria.objetos.ewlabel();
            this.ewlblFechaInicio = new brinoria.objetos.ewlabel();
            this.ewnumTrabajadores = new brinoria.objetos.ewnumericupdown();
            this.ewlbltrabajadores = new brinoria.objetos.ewlabel();
            this.ewnumPlantilla = new brinoria.objetos.ewnumericupdown();
            this.ewlblPlantilla = new brinoria.objetos.ewlabel();
            this.ewcmbDeterminado = new brinoria.objetos.ewcombobox();
            this.ewlblDeterminado = new brinoria.objetos.ewlabel();
            this.ewcmbMotivado = new brinoria.objetos.ewcombobox();
            this.ewlblMotivado = new brinoria.objetos.ewlabel();
            this.ewlblSolicitudERTE = new brinoria.objetos.ewlabel();
            this.ewcmbERTE = new brinoria.objetos.ewcombobox();
            this.ewlblPorcentajePermiso = new brinoria.objetos.ewlabel();
            this.ewlblDuracion = new brinoria.objetos.ewlabel();
            this.panelAvales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblAvalConcedido = new brinoria.objetos.ewlabel();
            this.ewlblCantidad = new brinoria.objetos.ewlabel();
            this.ewnumCantidad = new brinoria.objetos.ewnumericupdown();
            this.ewlblPorcentajeCantidad = new brinoria.objetos.ewlabel();
            this.ewnumPorcentajeCantidad = new brinoria.objetos.ewnumericupdown();
            this.panelAlquileres = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblFinancieras = new brinoria.objetos.ewlabel();
            this.ewcmbFinancieras = new brinoria.objetos.ewcombobox();
            this.ewcmbArrendadores = new brinoria.objetos.ewcombobox();
            this.ewlblArrendadores = new brinoria.objetos.ewlabel();
            this.ewcmbAlquileres = new brinoria.objetos.ewcombobox();
            this.ewlblAlquileres = new brinoria.objetos.ewlabel();
            this.panelAyudas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtAyudasPublicas = new brinoria.objetos.ewtextbox();
            this.ewlblAyudasPublicas = new brinoria.objetos.ewlabel();
            this.ewPanelOtros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcmbTurismo = new brinoria.objetos.ewcombobox();
            this.ewlblTurismo = new brinoria.objetos.ewlabel();
            this.ewcmbSuministros = new brinoria.objetos.ewcombobox();
            this.ewlblSuministros = new brinoria.objetos.ewlabel();
            this.ewcmbNoHipotecaria = new brinoria.objetos.ewcombobox();
            this.ewlblNoHipotecaria = new brinoria.objetos.ewlabel();
            this.ewcmbMoratoria = new brinoria.objetos.ewcombobox();
            this.ewlblMoratoria = new brinoria.objetos.ewlabel();
            this.panelMedidas._Panel.SuspendLayout();
            this.panelMedidas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPorcentajeBaja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumDias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPorcentajePermiso)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumTrabajadores)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPlantilla)).BeginInit();
            this.panelAvales._Panel.SuspendLayout();
            this.panelAvales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumCantidad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPorcentajeCantidad)).BeginInit();
            this.panelAlquileres._Panel.SuspendLayout();
            this.panelAlquileres.SuspendLayout();
            this.panelAyudas._Panel.SuspendLayout();
            this.panelAyudas.SuspendLayout();
            this.ewPanelOtros._Panel.SuspendLayout();
            this.ewPanelOtros.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMedidas
            // 
            this.panelMedidas.AllowDrop = true;
            // 
            // panelMedidas._Panel
            // 
            this.panelMedidas._Panel.AllowDrop = true;
            this.panelMedidas._Panel.Controls.Add(this.ewdateFechaFin);
            this.panelMedidas._Panel.Controls.Add(this.ewdateFechaInicio);
            this.panelMedidas._Panel.Controls.Add(this.ewnumPorcentajeBaja);
            this.panelMedidas._Panel.Controls.Add(this.ewlblPorcentajeBaja);
            this.panelMedidas._Panel.Controls.Add(this.ewlblBaja);
            this.panelMedidas._Panel.Controls.Add(this.ewnumDias);
            this.panelMedidas._Panel.Controls.Add(this.ewlblDias);
            this.panelMedidas._Panel.Controls.Add(this.ewnumPorcentajePermiso);
            this.panelMedidas._Panel.Controls.Add(this.ewlblPermiso);
            this.panelMedidas._Panel.Controls.Add(this.ewlblFechaFin);
            this.panelMedidas._Panel.Controls.Add(this.ewlblFechaInicio);
            this.panelMedidas._Panel.Controls.Add(this.ewnumTrabajadores);
            this.panelMedidas._Panel.Controls.Add(this.ewlbltrabajadores);
            this.panelMedidas._Panel.Controls.Add(this.ewnumPlantilla);
            this.panelMedidas._Panel.Controls.Add(this.ewlblPlantilla);
            this.panelMedidas._Panel.Controls.Add(this.ewcmbDeterminado);
            this.panelMedidas._Panel.Controls.Add(this.ewlblDeterminado);
            this.panelMedidas._Panel.Controls.Add(this.ewcmbMotivado);
            this.panelMedidas._Panel.Controls.Add(this.ewlblMotivado);
            this.panelMedidas._Panel.Controls.Add(this.ewlblSolicitudERTE);
            this.panelMedidas._Panel.Controls.Add(this.ewcmbERTE);
            this.panelMedidas._Panel.Controls.Add(this.ewlblPorcentajePermiso);
            this.panelMedidas._Panel.Controls.Add(this.ewlblDuracion);
            this.panelMedidas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMedidas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelMedidas._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelMedidas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelMedidas._Panel.Name = "_Panel";
            this.panelMedidas._Panel.Size = new System.Drawing.Size(1002, 252);
            this.panelMedidas._Panel.TabIndex = 1;
            this.panelMedidas._Titulo = "Medidas laborales aplicadas a la empresa";
            this.panelMedidas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMedidas.BackColor = System.Drawing.SystemColors.Control;
            this.panelMedidas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelMedidas.Location = new System.Drawing.Point(0, 0);
            this.panelMedidas.Margin = new System.Windows.Forms.Padding(0);
            this.panelMedidas.Name = "panelMedidas";
            this.panelMedidas.Size = new System.Drawing.Size(1002, 252);
            this.panelMedidas.TabIndex = 0;
            // 
            // ewdateFechaFin
            // 
            this.ewdateFechaFin._ErrorValidation = false;
            this.ewdateFechaFin._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaFin._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaFin._Intervalo_Ejercicio = false;
            this.ewdateFechaFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaFin.Location = new System.Drawing.Point(877, 123);
            this.ewdateFechaFin.Name = "ewdateFechaFin";
            this.ewdateFechaFin.Size = new System.Drawing.Size(103, 24);
            this.ewdateFechaFin.TabIndex = 14;
            // 
            // ewdateFechaInicio
            // 
            this.ewdateFechaInicio._ErrorValidation = false;
            this.ewdateFechaInicio._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaInicio._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaInicio._Intervalo_Ejercicio = false;
            this.ewdateFechaInicio.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaInicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaInicio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaInicio.Location = new System.Drawing.Point(405, 123);
            this.ewdateFechaInicio.Name = "ewdateFechaInicio";
            this.ewdateFechaInicio.Size = new System.Drawing.Size(103, 24);
            this.ewdateFechaInicio.TabIndex = 12;
            // 
            // ewnumPorcentajeBaja
            // 
            this.ewnumPorcentajeBaja._DescripcionError = "";
            this.ewnumPorcentajeBaja._DescripcionOpcional = null;
            this.ewnumPorcentajeBaja._EditMode = false;
            this.ewnumPorcentajeBaja._ErrorValidation = false;
            this.ewnumPorcentajeBaja._EsOpcionalConfigUser = false;
            this.ewnumPorcentajeBaja._PermitirConfigUser = true;
            this.ewnumPorcentajeBaja._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumPorcentajeBaja._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumPorcentajeBaja._ReadOnly = false;
            this.ewnumPorcentajeBaja._SelectOnEntry = false;
            this.ewnumPorcentajeBaja._Tooltip = "";
            this.ewnumPorcentajeBaja._UsuarioPermiteConfigUser = false;
            this.ewnumPorcentajeBaja.DecimalPlaces = 2;
            this.ewnumPorcentajeBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPorcentajeBaja.Location = new System.Drawing.Point(446, 223);
            this.ewnumPorcentajeBaja.Name = "ewnumPorcentajeBaja";
            this.ewnumPorcentajeBaja.Size = new System.Drawing.Size(62, 24);
            this.ewnumPorcentajeBaja.TabIndex = 22;
            this.ewnumPorcentajeBaja.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPorcentajeBaja.ThousandsSeparator = true;
            this.ewnumPorcentajeBaja.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblPorcentajeBaja
            // 
            this.ewlblPorcentajeBaja._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPorcentajeBaja.AutoSize = true;
            this.ewlblPorcentajeBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPorcentajeBaja.Location = new System.Drawing.Point(58, 225);
            this.ewlblPorcentajeBaja.Name = "ewlblPorcentajeBaja";
            this.ewlblPorcentajeBaja.Size = new System.Drawing.Size(223, 17);
            this.ewlblPorcentajeBaja.TabIndex = 21;
            this.ewlblPorcentajeBaja.Text = "Porcentaje de personal fijo afectado:";
            // 
            // ewlblBaja
            // 
            this.ewlblBaja._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBaja.AutoSize = true;
            this.ewlblBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBaja.Location = new System.Drawing.Point(31, 197);
            this.ewlblBaja.Name = "ewlblBaja";
            this.ewlblBaja.Size = new System.Drawing.Size(225, 17);
            this.ewlblBaja.TabIndex = 20;
            this.ewlblBaja.Text = "3. Baja Laboral por el CORONAVIRUS";
            // 
            // ewnumDias
            // 
            this.ewnumDias._DescripcionError = "";
            this.ewnumDias._DescripcionOpcional = null;
            this.ewnumDias._EditMode = false;
            this.ewnumDias._ErrorValidation = false;
            this.ewnumDias._EsOpcionalConfigUser = false;
            this.ewnumDias._PermitirConfigUser = true;
            this.ewnumDias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumDias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumDias._ReadOnly = false;
            this.ewnumDias._SelectOnEntry = false;
            this.ewnumDias._Tooltip = "";
            this.ewnumDias._UsuarioPermiteConfigUser = false;
            this.ewnumDias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumDias.Location = new System.Drawing.Point(918, 169);
            this.ewnumDias.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.ewnumDias.Name = "ewnumDias";
            this.ewnumDias.Size = new System.Drawing.Size(62, 24);
            this.ewnumDias.TabIndex = 19;
            this.ewnumDias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumDias.ThousandsSeparator = true;
            this.ewnumDias.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblDias
            // 
            this.ewlblDias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDias.AutoSize = true;
            this.ewlblDias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDias.Location = new System.Drawing.Point(730, 171);
            this.ewlblDias.Name = "ewlblDias";
            this.ewlblDias.Size = new System.Drawing.Size(170, 17);
            this.ewlblDias.TabIndex = 18;
            this.ewlblDias.Text = "Duración (Número de días):";
            // 
            // ewnumPorcentajePermiso
            // 
            this.ewnumPorcentajePermiso._DescripcionError = "";
            this.ewnumPorcentajePermiso._DescripcionOpcional = null;
            this.ewnumPorcentajePermiso._EditMode = false;
            this.ewnumPorcentajePermiso._ErrorValidation = false;
            this.ewnumPorcentajePermiso._EsOpcionalConfigUser = false;
            this.ewnumPorcentajePermiso._PermitirConfigUser = true;
            this.ewnumPorcentajePermiso._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumPorcentajePermiso._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumPorcentajePermiso._ReadOnly = false;
            this.ewnumPorcentajePermiso._SelectOnEntry = false;
            this.ewnumPorcentajePermiso._Tooltip = "";
            this.ewnumPorcentajePermiso._UsuarioPermiteConfigUser = false;
            this.ewnumPorcentajePermiso.DecimalPlaces = 2;
            this.ewnumPorcentajePermiso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPorcentajePermiso.Location = new System.Drawing.Point(557, 169);
            this.ewnumPorcentajePermiso.Name = "ewnumPorcentajePermiso";
            this.ewnumPorcentajePermiso.Size = new System.Drawing.Size(62, 24);
            this.ewnumPorcentajePermiso.TabIndex = 17;
            this.ewnumPorcentajePermiso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPorcentajePermiso.ThousandsSeparator = true;
            this.ewnumPorcentajePermiso.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblPermiso
            // 
            this.ewlblPermiso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPermiso.AutoSize = true;
            this.ewlblPermiso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPermiso.Location = new System.Drawing.Point(30, 148);
            this.ewlblPermiso.Name = "ewlblPermiso";
            this.ewlblPermiso.Size = new System.Drawing.Size(473, 17);
            this.ewlblPermiso.TabIndex = 15;
            this.ewlblPermiso.Text = "2. Permiso Retribuido Recuperable (Real Decreto-Ley 10/2020, de 29 de marzo)";
            // 
            // ewlblFechaFin
            // 
            this.ewlblFechaFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaFin.AutoSize = true;
            this.ewlblFechaFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaFin.Location = new System.Drawing.Point(542, 125);
            this.ewlblFechaFin.Name = "ewlblFechaFin";
            this.ewlblFechaFin.Size = new System.Drawing.Size(62, 17);
            this.ewlblFechaFin.TabIndex = 13;
            this.ewlblFechaFin.Text = "Fecha fin:";
            // 
            // ewlblFechaInicio
            // 
            this.ewlblFechaInicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaInicio.AutoSize = true;
            this.ewlblFechaInicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaInicio.Location = new System.Drawing.Point(258, 125);
            this.ewlblFechaInicio.Name = "ewlblFechaInicio";
            this.ewlblFechaInicio.Size = new System.Drawing.Size(78, 17);
            this.ewlblFechaInicio.TabIndex = 11;
            this.ewlblFechaInicio.Text = "Fecha inicio:";
            // 
            // ewnumTrabajadores
            // 
            this.ewnumTrabajadores._DescripcionError = "";
            this.ewnumTrabajadores._DescripcionOpcional = null;
            this.ewnumTrabajadores._EditMode = false;
            this.ewnumTrabajadores._ErrorValidation = false;
            this.ewnumTrabajadores._EsOpcionalConfigUser = false;
            this.ewnumTrabajadores._PermitirConfigUser = true;
            this.ewnumTrabajadores._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumTrabajadores._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumTrabajadores._ReadOnly = false;
            this.ewnumTrabajadores._SelectOnEntry = false;
            this.ewnumTrabajadores._Tooltip = "";
            this.ewnumTrabajadores._UsuarioPermiteConfigUser = false;
            this.ewnumTrabajadores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumTrabajadores.Location = new System.Drawing.Point(918, 93);
            this.ewnumTrabajadores.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.ewnumTrabajadores.Name = "ewnumTrabajadores";
            this.ewnumTrabajadores.Size = new System.Drawing.Size(62, 24);
            this.ewnumTrabajadores.TabIndex = 9;
            this.ewnumTrabajadores.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumTrabajadores.ThousandsSeparator = true;
            this.ewnumTrabajadores.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlbltrabajadores
            // 
            this.ewlbltrabajadores._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbltrabajadores.AutoSize = true;
            this.ewlbltrabajadores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbltrabajadores.Location = new System.Drawing.Point(542, 95);
            this.ewlbltrabajadores.Name = "ewlbltrabajadores";
            this.ewlbltrabajadores.Size = new System.Drawing.Size(289, 17);
            this.ewlbltrabajadores.TabIndex = 8;
            this.ewlbltrabajadores.Text = "Número de trabajadores afectados por el ERTE:";
            // 
            // ewnumPlantilla
            // 
            this.ewnumPlantilla._DescripcionError = "";
            this.ewnumPlantilla._DescripcionOpcional = null;
            this.ewnumPlantilla._EditMode = false;
            this.ewnumPlantilla._ErrorValidation = false;
            this.ewnumPlantilla._EsOpcionalConfigUser = false;
            this.ewnumPlantilla._PermitirConfigUser = true;
            this.ewnumPlantilla._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumPlantilla._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumPlantilla._ReadOnly = false;
            this.ewnumPlantilla._SelectOnEntry = false;
            this.ewnumPlantilla._Tooltip = "";
            this.ewnumPlantilla._UsuarioPermiteConfigUser = false;
            this.ewnumPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPlantilla.Location = new System.Drawing.Point(446, 93);
            this.ewnumPlantilla.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.ewnumPlantilla.Name = "ewnumPlantilla";
            this.ewnumPlantilla.Size = new System.Drawing.Size(62, 24);
            this.ewnumPlantilla.TabIndex = 7;
            this.ewnumPlantilla.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPlantilla.ThousandsSeparator = true;
            this.ewnumPlantilla.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblPlantilla
            // 
            this.ewlblPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPlantilla.AutoSize = true;
            this.ewlblPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPlantilla.Location = new System.Drawing.Point(58, 95);
            this.ewlblPlantilla.Name = "ewlblPlantilla";
            this.ewlblPlantilla.Size = new System.Drawing.Size(313, 17);
            this.ewlblPlantilla.TabIndex = 6;
            this.ewlblPlantilla.Text = "Número de trabajadores en plantilla antes del ERTE:";
            // 
            // ewcmbDeterminado
            // 
            this.ewcmbDeterminado._DescripcionError = "";
            this.ewcmbDeterminado._DescripcionOpcional = null;
            this.ewcmbDeterminado._EditMode = false;
            this.ewcmbDeterminado._ErrorValidation = false;
            this.ewcmbDeterminado._EsOpcionalConfigUser = false;
            this.ewcmbDeterminado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbDeterminado._PermitirConfigUser = true;
            this.ewcmbDeterminado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbDeterminado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbDeterminado._UsuarioPermiteConfigUser = false;
            this.ewcmbDeterminado.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbDeterminado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbDeterminado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbDeterminado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbDeterminado.FormattingEnabled = true;
            this.ewcmbDeterminado.Location = new System.Drawing.Point(654, 65);
            this.ewcmbDeterminado.Name = "ewcmbDeterminado";
            this.ewcmbDeterminado.Size = new System.Drawing.Size(326, 24);
            this.ewcmbDeterminado.TabIndex = 5;
            // 
            // ewlblDeterminado
            // 
            this.ewlblDeterminado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDeterminado.AutoSize = true;
            this.ewlblDeterminado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDeterminado.Location = new System.Drawing.Point(542, 68);
            this.ewlblDeterminado.Name = "ewlblDeterminado";
            this.ewlblDeterminado.Size = new System.Drawing.Size(106, 17);
            this.ewlblDeterminado.TabIndex = 4;
            this.ewlblDeterminado.Text = "Ha determinado:";
            // 
            // ewcmbMotivado
            // 
            this.ewcmbMotivado._DescripcionError = "";
            this.ewcmbMotivado._DescripcionOpcional = null;
            this.ewcmbMotivado._EditMode = false;
            this.ewcmbMotivado._ErrorValidation = false;
            this.ewcmbMotivado._EsOpcionalConfigUser = false;
            this.ewcmbMotivado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbMotivado._PermitirConfigUser = true;
            this.ewcmbMotivado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbMotivado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbMotivado._UsuarioPermiteConfigUser = false;
            this.ewcmbMotivado.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbMotivado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbMotivado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbMotivado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbMotivado.FormattingEnabled = true;
            this.ewcmbMotivado.Location = new System.Drawing.Point(178, 61);
            this.ewcmbMotivado.Name = "ewcmbMotivado";
            this.ewcmbMotivado.Size = new System.Drawing.Size(330, 24);
            this.ewcmbMotivado.TabIndex = 3;
            // 
            // ewlblMotivado
            // 
            this.ewlblMotivado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblMotivado.AutoSize = true;
            this.ewlblMotivado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMotivado.Location = new System.Drawing.Point(57, 64);
            this.ewlblMotivado.Name = "ewlblMotivado";
            this.ewlblMotivado.Size = new System.Drawing.Size(115, 17);
            this.ewlblMotivado.TabIndex = 2;
            this.ewlblMotivado.Text = "Ha sido motivado:";
            // 
            // ewlblSolicitudERTE
            // 
            this.ewlblSolicitudERTE._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblSolicitudERTE.AutoSize = true;
            this.ewlblSolicitudERTE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSolicitudERTE.Location = new System.Drawing.Point(30, 35);
            this.ewlblSolicitudERTE.Name = "ewlblSolicitudERTE";
            this.ewlblSolicitudERTE.Size = new System.Drawing.Size(410, 17);
            this.ewlblSolicitudERTE.TabIndex = 0;
            this.ewlblSolicitudERTE.Text = "1. Solicitud de ERTE durante el ejercicio y motivado por la pandemia:";
            // 
            // ewcmbERTE
            // 
            this.ewcmbERTE._DescripcionError = "";
            this.ewcmbERTE._DescripcionOpcional = null;
            this.ewcmbERTE._EditMode = false;
            this.ewcmbERTE._ErrorValidation = false;
            this.ewcmbERTE._EsOpcionalConfigUser = false;
            this.ewcmbERTE._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbERTE._PermitirConfigUser = true;
            this.ewcmbERTE._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbERTE._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbERTE._UsuarioPermiteConfigUser = false;
            this.ewcmbERTE.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbERTE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbERTE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbERTE.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbERTE.FormattingEnabled = true;
            this.ewcmbERTE.Location = new System.Drawing.Point(446, 32);
            this.ewcmbERTE.Name = "ewcmbERTE";
            this.ewcmbERTE.Size = new System.Drawing.Size(62, 24);
            this.ewcmbERTE.TabIndex = 1;
            // 
            // ewlblPorcentajePermiso
            // 
            this.ewlblPorcentajePermiso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPorcentajePermiso.AutoSize = true;
            this.ewlblPorcentajePermiso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPorcentajePermiso.Location = new System.Drawing.Point(57, 171);
            this.ewlblPorcentajePermiso.Name = "ewlblPorcentajePermiso";
            this.ewlblPorcentajePermiso.Size = new System.Drawing.Size(494, 17);
            this.ewlblPorcentajePermiso.TabIndex = 16;
            this.ewlblPorcentajePermiso.Text = "Porcentaje de personal, fijo o temporal, acogido a permiso retribuido recuperable" +
    ":";
            // 
            // ewlblDuracion
            // 
            this.ewlblDuracion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDuracion.AutoSize = true;
            this.ewlblDuracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDuracion.Location = new System.Drawing.Point(58, 125);
            this.ewlblDuracion.Name = "ewlblDuracion";
            this.ewlblDuracion.Size = new System.Drawing.Size(63, 17);
            this.ewlblDuracion.TabIndex = 10;
            this.ewlblDuracion.Text = "Duración:";
            // 
            // panelAvales
            // 
            this.panelAvales.AllowDrop = true;
            // 
            // panelAvales._Panel
            // 
            this.panelAvales._Panel.Controls.Add(this.ewlblAvalConcedido);
            this.panelAvales._Panel.Controls.Add(this.ewlblCantidad);
            this.panelAvales._Panel.Controls.Add(this.ewnumCantidad);
            this.panelAvales._Panel.Controls.Add(this.ewlblPorcentajeCantidad);
            this.panelAvales._Panel.Controls.Add(this.ewnumPorcentajeCantidad);
            this.panelAvales._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAvales._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelAvales._Panel.Name = "_Panel";
            this.panelAvales._Panel.Size = new System.Drawing.Size(1002, 97);
            this.panelAvales._Panel.TabIndex = 1;
            this.panelAvales._Titulo = "Avales ICO";
            this.panelAvales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAvales.BackColor = System.Drawing.SystemColors.Control;
            this.panelAvales.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAvales.Location = new System.Drawing.Point(0, 378);
            this.panelAvales.Margin = new System.Windows.Forms.Padding(0);
            this.panelAvales.Name = "panelAvales";
            this.panelAvales.Size = new System.Drawing.Size(1002, 97);
            this.panelAvales.TabIndex = 2;
            // 
            // ewlblAvalConcedido
            // 
            this.ewlblAvalConcedido._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblAvalConcedido.AutoSize = true;
            this.ewlblAvalConcedido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAvalConcedido.Location = new System.Drawing.Point(31, 36);
            this.ewlblAvalConcedido.Name = "ewlblAvalConcedido";
            this.ewlblAvalConcedido.Size = new System.Drawing.Size(899, 17);
            this.ewlblAvalConcedido.TabIndex = 0;
            this.ewlblAvalConcedido.Text = "Importe del aval concedido, en su caso, por el ICO en aplicación de lo establecid" +
    "o en los artículos 29 y 30 del Real Decreto-Ley 8/2020, de 17 de marzo.";
            // 
            // ewlblCantidad
            // 
            this.ewlblCantidad._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCantidad.AutoSize = true;
            this.ewlblCantidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCantidad.Location = new System.Drawing.Point(31, 65);
            this.ewlblCantidad.Name = "ewlblCantidad";
            this.ewlblCantidad.Size = new System.Drawing.Size(82, 17);
            this.ewlblCantidad.TabIndex = 1;
            this.ewlblCantidad.Text = "Cantidad (€):";
            // 
            // ewnumCantidad
            // 
            this.ewnumCantidad._DescripcionError = "";
            this.ewnumCantidad._DescripcionOpcional = null;
            this.ewnumCantidad._EditMode = false;
            this.ewnumCantidad._ErrorValidation = false;
            this.ewnumCantidad._EsOpcionalConfigUser = false;
            this.ewnumCantidad._PermitirConfigUser = true;
            this.ewnumCantidad._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumCantidad._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumCantidad._ReadOnly = false;
            this.ewnumCantidad._SelectOnEntry = false;
            this.ewnumCantidad._Tooltip = "";
            this.ewnumCantidad._UsuarioPermiteConfigUser = false;
            this.ewnumCantidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumCantidad.Location = new System.Drawing.Point(134, 63);
            this.ewnumCantidad.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.ewnumCantidad.Name = "ewnumCantidad";
            this.ewnumCantidad.Size = new System.Drawing.Size(122, 24);
            this.ewnumCantidad.TabIndex = 2;
            this.ewnumCantidad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumCantidad.ThousandsSeparator = true;
            this.ewnumCantidad.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblPorcentajeCantidad
            // 
            this.ewlblPorcentajeCantidad._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPorcentajeCantidad.AutoSize = true;
            this.ewlblPorcentajeCantidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPorcentajeCantidad.Location = new System.Drawing.Point(370, 65);
            this.ewlblPorcentajeCantidad.Name = "ewlblPorcentajeCantidad";
            this.ewlblPorcentajeCantidad.Size = new System.Drawing.Size(498, 17);
            this.ewlblPorcentajeCantidad.TabIndex = 3;
            this.ewlblPorcentajeCantidad.Text = "¿Qué porcentaje representa el importe concedido sobre el importe total solicitad" +
    "o?";
            // 
            // ewnumPorcentajeCantidad
            // 
            this.ewnumPorcentajeCantidad._DescripcionError = "";
            this.ewnumPorcentajeCantidad._DescripcionOpcional = null;
            this.ewnumPorcentajeCantidad._EditMode = false;
            this.ewnumPorcentajeCantidad._ErrorValidation = false;
            this.ewnumPorcentajeCantidad._EsOpcionalConfigUser = false;
            this.ewnumPorcentajeCantidad._PermitirConfigUser = true;
            this.ewnumPorcentajeCantidad._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumPorcentajeCantidad._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumPorcentajeCantidad._ReadOnly = false;
            this.ewnumPorcentajeCantidad._SelectOnEntry = false;
            this.ewnumPorcentajeCantidad._Tooltip = "";
            this.ewnumPorcentajeCantidad._UsuarioPermiteConfigUser = false;
            this.ewnumPorcentajeCantidad.DecimalPlaces = 2;
            this.ewnumPorcentajeCantidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPorcentajeCantidad.Location = new System.Drawing.Point(918, 63);
            this.ewnumPorcentajeCantidad.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewnumPorcentajeCantidad.Name = "ewnumPorcentajeCantidad";
            this.ewnumPorcentajeCantidad.Size = new System.Drawing.Size(62, 24);
            this.ewnumPorcentajeCantidad.TabIndex = 4;
            this.ewnumPorcentajeCantidad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPorcentajeCantidad.ThousandsSeparator = true;
            this.ewnumPorcentajeCantidad.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // panelAlquileres
            // 
            this.panelAlquileres.AllowDrop = true;
            // 
            // panelAlquileres._Panel
            // 
            this.panelAlquileres._Panel.Controls.Add(this.ewlblFinancieras);
            this.panelAlquileres._Panel.Controls.Add(this.ewcmbFinancieras);
            this.panelAlquileres._Panel.Controls.Add(this.ewcmbArrendadores);
            this.panelAlquileres._Panel.Controls.Add(this.ewlblArrendadores);
            this.panelAlquileres._Panel.Controls.Add(this.ewcmbAlquileres);
            this.panelAlquileres._Panel.Controls.Add(this.ewlblAlquileres);
            this.panelAlquileres._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAlquileres._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelAlquileres._Panel.Name = "_Panel";
            this.panelAlquileres._Panel.Size = new System.Drawing.Size(1002, 121);
            this.panelAlquileres._Panel.TabIndex = 1;
            this.panelAlquileres._Titulo = "Alquileres (artículos 1 al 15 del Real Decreto-Ley 11/2020)";
            this.panelAlquileres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAlquileres.BackColor = System.Drawing.SystemColors.Control;
            this.panelAlquileres.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAlquileres.Location = new System.Drawing.Point(0, 254);
            this.panelAlquileres.Margin = new System.Windows.Forms.Padding(0);
            this.panelAlquileres.Name = "panelAlquileres";
            this.panelAlquileres.Size = new System.Drawing.Size(1002, 121);
            this.panelAlquileres.TabIndex = 1;
            // 
            // ewlblFinancieras
            // 
            this.ewlblFinancieras._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFinancieras.AutoSize = true;
            this.ewlblFinancieras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFinancieras.Location = new System.Drawing.Point(31, 95);
            this.ewlblFinancieras.Name = "ewlblFinancieras";
            this.ewlblFinancieras.Size = new System.Drawing.Size(549, 17);
            this.ewlblFinancieras.TabIndex = 4;
            this.ewlblFinancieras.Text = "3. Ha recibido ayudas financieras públicas (incluidos avales) al alquiler del loca" +
    "l de negocios:";
            // 
            // ewcmbFinancieras
            // 
            this.ewcmbFinancieras._DescripcionError = "";
            this.ewcmbFinancieras._DescripcionOpcional = null;
            this.ewcmbFinancieras._EditMode = false;
            this.ewcmbFinancieras._ErrorValidation = false;
            this.ewcmbFinancieras._EsOpcionalConfigUser = false;
            this.ewcmbFinancieras._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbFinancieras._PermitirConfigUser = true;
            this.ewcmbFinancieras._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbFinancieras._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbFinancieras._UsuarioPermiteConfigUser = false;
            this.ewcmbFinancieras.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbFinancieras.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbFinancieras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbFinancieras.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbFinancieras.FormattingEnabled = true;
            this.ewcmbFinancieras.Location = new System.Drawing.Point(654, 92);
            this.ewcmbFinancieras.Name = "ewcmbFinancieras";
            this.ewcmbFinancieras.Size = new System.Drawing.Size(326, 24);
            this.ewcmbFinancieras.TabIndex = 5;
            // 
            // ewcmbArrendadores
            // 
            this.ewcmbArrendadores._DescripcionError = "";
            this.ewcmbArrendadores._DescripcionOpcional = null;
            this.ewcmbArrendadores._EditMode = false;
            this.ewcmbArrendadores._ErrorValidation = false;
            this.ewcmbArrendadores._EsOpcionalConfigUser = false;
            this.ewcmbArrendadores._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbArrendadores._PermitirConfigUser = true;
            this.ewcmbArrendadores._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbArrendadores._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbArrendadores._UsuarioPermiteConfigUser = false;
            this.ewcmbArrendadores.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbArrendadores.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbArrendadores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbArrendadores.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbArrendadores.FormattingEnabled = true;
            this.ewcmbArrendadores.Location = new System.Drawing.Point(654, 61);
            this.ewcmbArrendadores.Name = "ewcmbArrendadores";
            this.ewcmbArrendadores.Size = new System.Drawing.Size(326, 24);
            this.ewcmbArrendadores.TabIndex = 3;
            // 
            // ewlblArrendadores
            // 
            this.ewlblArrendadores._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblArrendadores.AutoSize = true;
            this.ewlblArrendadores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblArrendadores.Location = new System.Drawing.Point(31, 64);
            this.ewlblArrendadores.Name = "ewlblArrendadores";
            this.ewlblArrendadores.Size = new System.Drawing.Size(505, 17);
            this.ewlblArrendadores.TabIndex = 2;
            this.ewlblArrendadores.Text = "2. Pequeños Arrendadores. Ha concedido moratorias voluntarias a los arrendatarios" +
    ":";
            // 
            // ewcmbAlquileres
            // 
            this.ewcmbAlquileres._DescripcionError = "";
            this.ewcmbAlquileres._DescripcionOpcional = null;
            this.ewcmbAlquileres._EditMode = false;
            this.ewcmbAlquileres._ErrorValidation = false;
            this.ewcmbAlquileres._EsOpcionalConfigUser = false;
            this.ewcmbAlquileres._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbAlquileres._PermitirConfigUser = true;
            this.ewcmbAlquileres._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbAlquileres._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbAlquileres._UsuarioPermiteConfigUser = false;
            this.ewcmbAlquileres.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbAlquileres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbAlquileres.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbAlquileres.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbAlquileres.FormattingEnabled = true;
            this.ewcmbAlquileres.Location = new System.Drawing.Point(654, 30);
            this.ewcmbAlquileres.Name = "ewcmbAlquileres";
            this.ewcmbAlquileres.Size = new System.Drawing.Size(326, 24);
            this.ewcmbAlquileres.TabIndex = 1;
            // 
            // ewlblAlquileres
            // 
            this.ewlblAlquileres._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblAlquileres.AutoSize = true;
            this.ewlblAlquileres.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAlquileres.Location = new System.Drawing.Point(31, 33);
            this.ewlblAlquileres.Name = "ewlblAlquileres";
            this.ewlblAlquileres.Size = new System.Drawing.Size(381, 17);
            this.ewlblAlquileres.TabIndex = 0;
            this.ewlblAlquileres.Text = "1. Alquileres a Terceros (Grandes Arrendadores). Ha concedido:";
            // 
            // panelAyudas
            // 
            this.panelAyudas.AllowDrop = true;
            // 
            // panelAyudas._Panel
            // 
            this.panelAyudas._Panel.Controls.Add(this.txtAyudasPublicas);
            this.panelAyudas._Panel.Controls.Add(this.ewlblAyudasPublicas);
            this.panelAyudas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAyudas._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelAyudas._Panel.Name = "_Panel";
            this.panelAyudas._Panel.Size = new System.Drawing.Size(1002, 120);
            this.panelAyudas._Panel.TabIndex = 1;
            this.panelAyudas._Titulo = "Ayudas públicas";
            this.panelAyudas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAyudas.BackColor = System.Drawing.SystemColors.Control;
            this.panelAyudas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAyudas.Location = new System.Drawing.Point(0, 479);
            this.panelAyudas.Margin = new System.Windows.Forms.Padding(0);
            this.panelAyudas.Name = "panelAyudas";
            this.panelAyudas.Size = new System.Drawing.Size(1002, 120);
            this.panelAyudas.TabIndex = 3;
            // 
            // txtAyudasPublicas
            // 
            this.txtAyudasPublicas._CanChangeStyle = false;
            this.txtAyudasPublicas._DescripcionError = "";
            this.txtAyudasPublicas._DescripcionOpcional = null;
            this.txtAyudasPublicas._EditMode = false;
            this.txtAyudasPublicas._ErrorValidation = false;
            this.txtAyudasPublicas._EsOpcionalConfigUser = false;
            this.txtAyudasPublicas._NoMostrarTecladoTactil = false;
            this.txtAyudasPublicas._PasswordChar = '\0';
            this.txtAyudasPublicas._PermitirConfigUser = true;
            this.txtAyudasPublicas._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtAyudasPublicas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAyudasPublicas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtAyudasPublicas._SoloNumeros = false;
            this.txtAyudasPublicas._Tactil_Teclat_Numeric = false;
            this.txtAyudasPublicas._Tooltip = "";
            this.txtAyudasPublicas._UsuarioPermiteConfigUser = false;
            this.txtAyudasPublicas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAyudasPublicas.Location = new System.Drawing.Point(33, 62);
            this.txtAyudasPublicas.Multiline = true;
            this.txtAyudasPublicas.Name = "txtAyudasPublicas";
            this.txtAyudasPublicas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAyudasPublicas.Size = new System.Drawing.Size(947, 47);
            this.txtAyudasPublicas.TabIndex = 1;
            // 
            // ewlblAyudasPublicas
            // 
            this.ewlblAyudasPublicas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblAyudasPublicas.AutoSize = true;
            this.ewlblAyudasPublicas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAyudasPublicas.Location = new System.Drawing.Point(31, 36);
            this.ewlblAyudasPublicas.Name = "ewlblAyudasPublicas";
            this.ewlblAyudasPublicas.Size = new System.Drawing.Size(772, 17);
            this.ewlblAyudasPublicas.TabIndex = 0;
            this.ewlblAyudasPublicas.Text = "Describir el plan o programa al que se acoge, el concedente y el sistema (avales," +
    " moratoria, aplazamiento, interés bonificado, etc.)";
            // 
            // ewPanelOtros
            // 
            this.ewPanelOtros.AllowDrop = true;
            // 
            // ewPanelOtros._Panel
            // 
            this.ewPanelOtros._Panel.Controls.Add(this.ewcmbTurismo);
            this.ewPanelOtros._Panel.Controls.Add(this.ewlblTurismo);
            this.ewPanelOtros._Panel.Controls.Add(this.ewcmbSuministros);
            this.ewPanelOtros._Panel.Controls.Add(this.ewlblSuministros);
            this.ewPanelOtros._Panel.Controls.Add(this.ewcmbNoHipotecaria);
            this.ewPanelOtros._Panel.Controls.Add(this.ewlblNoHipotecaria);
            this.ewPanelOtros._Panel.Controls.Add(this.ewcmbMoratoria);
            this.ewPanelOtros._Panel.Controls.Add(this.ewlblMoratoria);
            this.ewPanelOtros._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelOtros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelOtros._Panel.Name = "_Panel";
            this.ewPanelOtros._Panel.Size = new System.Drawing.Size(1002, 160);
            this.ewPanelOtros._Panel.TabIndex = 1;
            this.ewPanelOtros._Titulo = "";
            this.ewPanelOtros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelOtros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelOtros.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelOtros.Location = new System.Drawing.Point(0, 601);
            this.ewPanelOtros.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelOtros.Name = "ewPanelOtros";
            this.ewPanelOtros.Size = new System.Drawing.Size(1002, 160);
            this.ewPanelOtros.TabIndex = 13;
            // 
            // ewcmbTurismo
            // 
            this.ewcmbTurismo._DescripcionError = "";
            this.ewcmbTurismo._DescripcionOpcional = null;
            this.ewcmbTurismo._EditMode = false;
            this.ewcmbTurismo._ErrorValidation = false;
            this.ewcmbTurismo._EsOpcionalConfigUser = false;
            this.ewcmbTurismo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbTurismo._PermitirConfigUser = true;
            this.ewcmbTurismo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTurismo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTurismo._UsuarioPermiteConfigUser = false;
            this.ewcmbTurismo.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTurismo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTurismo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbTurismo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTurismo.FormattingEnabled = true;
            this.ewcmbTurismo.Location = new System.Drawing.Point(914, 126);
            this.ewcmbTurismo.Name = "ewcmbTurismo";
            this.ewcmbTurismo.Size = new System.Drawing.Size(62, 24);
            this.ewcmbTurismo.TabIndex = 11;
            // 
            // ewlblTurismo
            // 
            this.ewlblTurismo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTurismo.AutoSize = true;
            this.ewlblTurismo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTurismo.Location = new System.Drawing.Point(31, 129);
            this.ewlblTurismo.Name = "ewlblTurismo";
            this.ewlblTurismo.Size = new System.Drawing.Size(837, 17);
            this.ewlblTurismo.TabIndex = 10;
            this.ewlblTurismo.Text = "Turismo. Se ha acogido a las medidas de apoyo del sector del Turismo de los artícu" +
    "los 12 y 13 del Real Decreto-Ley 7/2020, de 12 de marzo:";
            // 
            // ewcmbSuministros
            // 
            this.ewcmbSuministros._DescripcionError = "";
            this.ewcmbSuministros._DescripcionOpcional = null;
            this.ewcmbSuministros._EditMode = false;
            this.ewcmbSuministros._ErrorValidation = false;
            this.ewcmbSuministros._EsOpcionalConfigUser = false;
            this.ewcmbSuministros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbSuministros._PermitirConfigUser = true;
            this.ewcmbSuministros._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbSuministros._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbSuministros._UsuarioPermiteConfigUser = false;
            this.ewcmbSuministros.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbSuministros.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbSuministros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbSuministros.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbSuministros.FormattingEnabled = true;
            this.ewcmbSuministros.Location = new System.Drawing.Point(914, 95);
            this.ewcmbSuministros.Name = "ewcmbSuministros";
            this.ewcmbSuministros.Size = new System.Drawing.Size(62, 24);
            this.ewcmbSuministros.TabIndex = 9;
            // 
            // ewlblSuministros
            // 
            this.ewlblSuministros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblSuministros.AutoSize = true;
            this.ewlblSuministros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSuministros.Location = new System.Drawing.Point(31, 98);
            this.ewlblSuministros.Name = "ewlblSuministros";
            this.ewlblSuministros.Size = new System.Drawing.Size(710, 17);
            this.ewlblSuministros.TabIndex = 8;
            this.ewlblSuministros.Text = "Suministros. Se ha solicitado flexibilización y suspensión de suministros (artícu" +
    "los 42 a 44 del Real Decreto-Ley 11/2020):";
            // 
            // ewcmbNoHipotecaria
            // 
            this.ewcmbNoHipotecaria._DescripcionError = "";
            this.ewcmbNoHipotecaria._DescripcionOpcional = null;
            this.ewcmbNoHipotecaria._EditMode = false;
            this.ewcmbNoHipotecaria._ErrorValidation = false;
            this.ewcmbNoHipotecaria._EsOpcionalConfigUser = false;
            this.ewcmbNoHipotecaria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbNoHipotecaria._PermitirConfigUser = true;
            this.ewcmbNoHipotecaria._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbNoHipotecaria._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbNoHipotecaria._UsuarioPermiteConfigUser = false;
            this.ewcmbNoHipotecaria.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbNoHipotecaria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbNoHipotecaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbNoHipotecaria.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbNoHipotecaria.FormattingEnabled = true;
            this.ewcmbNoHipotecaria.Location = new System.Drawing.Point(914, 64);
            this.ewcmbNoHipotecaria.Name = "ewcmbNoHipotecaria";
            this.ewcmbNoHipotecaria.Size = new System.Drawing.Size(62, 24);
            this.ewcmbNoHipotecaria.TabIndex = 7;
            // 
            // ewlblNoHipotecaria
            // 
            this.ewlblNoHipotecaria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNoHipotecaria.AutoSize = true;
            this.ewlblNoHipotecaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNoHipotecaria.Location = new System.Drawing.Point(31, 67);
            this.ewlblNoHipotecaria.Name = "ewlblNoHipotecaria";
            this.ewlblNoHipotecaria.Size = new System.Drawing.Size(554, 17);
            this.ewlblNoHipotecaria.TabIndex = 6;
            this.ewlblNoHipotecaria.Text = "Moratoria no hipotecaria (artículos 18, 21 a 26 del Real Decreto-Ley 11/2020). Se" +
    " ha acogido:";
            // 
            // ewcmbMoratoria
            // 
            this.ewcmbMoratoria._DescripcionError = "";
            this.ewcmbMoratoria._DescripcionOpcional = null;
            this.ewcmbMoratoria._EditMode = false;
            this.ewcmbMoratoria._ErrorValidation = false;
            this.ewcmbMoratoria._EsOpcionalConfigUser = false;
            this.ewcmbMoratoria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbMoratoria._PermitirConfigUser = true;
            this.ewcmbMoratoria._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbMoratoria._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbMoratoria._UsuarioPermiteConfigUser = false;
            this.ewcmbMoratoria.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbMoratoria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbMoratoria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbMoratoria.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbMoratoria.FormattingEnabled = true;
            this.ewcmbMoratoria.Location = new System.Drawing.Point(914, 33);
            this.ewcmbMoratoria.Name = "ewcmbMoratoria";
            this.ewcmbMoratoria.Size = new System.Drawing.Size(62, 24);
            this.ewcmbMoratoria.TabIndex = 5;
            // 
            // ewlblMoratoria
            // 
            this.ewlblMoratoria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblMoratoria.AutoSize = true;
            this.ewlblMoratoria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMoratoria.Location = new System.Drawing.Point(31, 36);
            this.ewlblMoratoria.Name = "ewlblMoratoria";
            this.ewlblMoratoria.Size = new System.Drawing.Size(514, 17);
            this.ewlblMoratoria.TabIndex = 4;
            this.ewlblMoratoria.Text = "Moratoria hipotecaria (artículos 16 a 19 del Real Decreto-Ley 11/2020). Se ha aco" +
    "gido:";
            // 
            // DepositoCuentasCOVID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelOtros);
            this.Controls.Add(this.panelAyudas);
            this.Controls.Add(this.panelAlquileres);
            this.Controls.Add(this.panelMedidas);
            this.Controls.Add(this.panelAvales);
            this.Name = "DepositoCuentasCOVID";
            this.Size = new System.Drawing.Size(1002, 760);
            this.panelMedidas._Panel.ResumeLayout(false);
            this.panelMedidas._Panel.PerformLayout();
            this.panelMedidas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPorcentajeBaja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumDias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPorcentajePermiso)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumTrabajadores)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPlantilla)).EndInit();
            this.panelAvales._Panel.ResumeLayout(false);
            this.panelAvales._Panel.PerformLayout();
            this.panelAvales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumCantidad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPorcentajeCantidad)).EndInit();
            this.panelAlquileres._Panel.ResumeLayout(false);
            this.panelAlquileres._Panel.PerformLayout();
            this.panelAlquileres.ResumeLayout(false);
            this.panelAyudas._Panel.ResumeLayout(false);
            this.panelAyudas._Panel.PerformLayout();
            this.panelAyudas.ResumeLayout(false);
            this.ewPanelOtros._Panel.ResumeLayout(false);
            this.ewPanelOtros._Panel.PerformLayout();
            this.ewPanelOtros.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
