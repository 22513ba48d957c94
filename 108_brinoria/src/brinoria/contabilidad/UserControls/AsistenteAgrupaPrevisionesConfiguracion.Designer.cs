namespace brinoria.contabilidad.UserControls
{
    partial class AsistenteAgrupaPrevisionesConfiguracion
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteAgrupaPrevisionesConfiguracion));
            this.ewPanelTituloDatosBancarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloVencimientos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelFechas = new brinoria.objetos.ewpanel();
            this.chkVencimientosFPago = new brinoria.objetos.ewcheckbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtFormaPago = new brinoria.txtbox.UserControls.txtFormaPagoBase();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewFechaOperacion = new brinoria.objetos.ewdate();
            this.ewFechaEmision = new brinoria.objetos.ewdate();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloFechas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewCmbVencimientos = new brinoria.objetos.ewcombobox();
            this.ewPanelVencimientos = new brinoria.objetos.ewpanel();
            this.mantegridVencimientos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelCuentaBancaria = new brinoria.objetos.ewpanel();
            this.ewCmbAsignarCuenta = new brinoria.objetos.ewcombobox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewPanelMandatos = new brinoria.objetos.ewpanel();
            this.ewCmbAsignarMandato = new brinoria.objetos.ewcombobox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.chkMesesCompletos = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloDatosBancarios.SuspendLayout();
            this.ewPanelTituloVencimientos.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelFechas.SuspendLayout();
            this.ewPanelTituloFechas.SuspendLayout();
            this.ewPanelVencimientos.SuspendLayout();
            this.ewPanelCuentaBancaria.SuspendLayout();
            this.ewPanelMandatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloDatosBancarios
            // 
            // 
            // ewPanelTituloDatosBancarios._Panel
            // 
            this.ewPanelTituloDatosBancarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosBancarios._Panel.Name = "_Panel";
            this.ewPanelTituloDatosBancarios._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloDatosBancarios._Panel.TabIndex = 1;
            this.ewPanelTituloDatosBancarios._Titulo = "Datos bancarios de las previsiones de la agrupación";
            this.ewPanelTituloDatosBancarios.AllowDrop = true;
            this.ewPanelTituloDatosBancarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosBancarios.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosBancarios.Location = new System.Drawing.Point(18, 405);
            this.ewPanelTituloDatosBancarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosBancarios.Name = "ewPanelTituloDatosBancarios";
            this.ewPanelTituloDatosBancarios.Size = new System.Drawing.Size(737, 28);
            this.ewPanelTituloDatosBancarios.TabIndex = 6;
            // 
            // ewPanelTituloVencimientos
            // 
            // 
            // ewPanelTituloVencimientos._Panel
            // 
            this.ewPanelTituloVencimientos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVencimientos._Panel.Name = "_Panel";
            this.ewPanelTituloVencimientos._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloVencimientos._Panel.TabIndex = 1;
            this.ewPanelTituloVencimientos._Titulo = "Vencimientos de las previsiones de la agrupación";
            this.ewPanelTituloVencimientos.AllowDrop = true;
            this.ewPanelTituloVencimientos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloVencimientos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloVencimientos.Location = new System.Drawing.Point(18, 231);
            this.ewPanelTituloVencimientos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloVencimientos.Name = "ewPanelTituloVencimientos";
            this.ewPanelTituloVencimientos.Size = new System.Drawing.Size(737, 28);
            this.ewPanelTituloVencimientos.TabIndex = 5;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(624, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Configuración para crear las previsiones de la agrupación";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel2.Location = new System.Drawing.Point(17, 64);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(555, 21);
            this.ewlabel2.TabIndex = 2;
            this.ewlabel2.Text = "Defina algunos datos que se usarán para crear las previsiones de la agrupación";
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFechas);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelVencimientos);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCuentaBancaria);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelMandatos);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(18, 100);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(740, 484);
            this.ewFlowLayoutPanel1.TabIndex = 1;
            // 
            // ewPanelFechas
            // 
            this.ewPanelFechas.Controls.Add(this.chkMesesCompletos);
            this.ewPanelFechas.Controls.Add(this.chkVencimientosFPago);
            this.ewPanelFechas.Controls.Add(this.ewlabel1);
            this.ewPanelFechas.Controls.Add(this.txtFormaPago);
            this.ewPanelFechas.Controls.Add(this.ewlabel8);
            this.ewPanelFechas.Controls.Add(this.ewlabel7);
            this.ewPanelFechas.Controls.Add(this.ewFechaOperacion);
            this.ewPanelFechas.Controls.Add(this.ewFechaEmision);
            this.ewPanelFechas.Controls.Add(this.ewlabel6);
            this.ewPanelFechas.Controls.Add(this.ewPanelTituloFechas);
            this.ewPanelFechas.Controls.Add(this.ewCmbVencimientos);
            this.ewPanelFechas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelFechas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelFechas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFechas.Name = "ewPanelFechas";
            this.ewPanelFechas.Size = new System.Drawing.Size(740, 130);
            this.ewPanelFechas.TabIndex = 2;
            // 
            // chkVencimientosFPago
            // 
            this.chkVencimientosFPago._DescripcionError = "";
            this.chkVencimientosFPago._DescripcionOpcional = null;
            this.chkVencimientosFPago._EditMode = false;
            this.chkVencimientosFPago._EsOpcionalConfigUser = false;
            this.chkVencimientosFPago._GuardarEnSettings = false;
            this.chkVencimientosFPago._OpcionConfiguracion = "";
            this.chkVencimientosFPago._PermitirConfigUser = true;
            this.chkVencimientosFPago._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkVencimientosFPago._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkVencimientosFPago._UsuarioPermiteConfigUser = false;
            this.chkVencimientosFPago.AutoSize = true;
            this.chkVencimientosFPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkVencimientosFPago.Location = new System.Drawing.Point(350, 84);
            this.chkVencimientosFPago.Name = "chkVencimientosFPago";
            this.chkVencimientosFPago.Size = new System.Drawing.Size(302, 21);
            this.chkVencimientosFPago.TabIndex = 12;
            this.chkVencimientosFPago.Text = "Vencimientos según giros de la forma de pago";
            this.chkVencimientosFPago.UseVisualStyleBackColor = true;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(28, 101);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(99, 17);
            this.ewlabel1.TabIndex = 11;
            this.ewlabel1.Text = "Forma de pago";
            // 
            // txtFormaPago
            // 
            this.txtFormaPago._Alto_Despleg_Combo = 106;
            this.txtFormaPago._Ancho_Despleg_Combo = 197;
            this.txtFormaPago._AnchoCombo = 0;
            this.txtFormaPago._Autoload_Mante_FirstValue = false;
            this.txtFormaPago._CaracterAncho = ' ';
            this.txtFormaPago._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaPago._CrearManteSiCodigoNoExiste = true;
            this.txtFormaPago._DescripcionError = "";
            this.txtFormaPago._DescripcionOpcional = null;
            this.txtFormaPago._Documento = null;
            this.txtFormaPago._EditMode = false;
            this.txtFormaPago._EsOpcionalConfigUser = false;
            this.txtFormaPago._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaPago._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaPago._ListaTodosCodigos")));
            this.txtFormaPago._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFormaPago._Mostrar_Mensaje = true;
            this.txtFormaPago._PermitirConfigUser = true;
            this.txtFormaPago._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFormaPago._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFormaPago._UsuarioPermiteConfigUser = false;
            this.txtFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaPago.Location = new System.Drawing.Point(206, 98);
            this.txtFormaPago.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormaPago.Name = "txtFormaPago";
            this.txtFormaPago.Size = new System.Drawing.Size(85, 25);
            this.txtFormaPago.TabIndex = 10;
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(347, 45);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(231, 17);
            this.ewlabel8.TabIndex = 9;
            this.ewlabel8.Text = "Calcular vencimiento a partir de fecha:";
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(28, 69);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(123, 17);
            this.ewlabel7.TabIndex = 8;
            this.ewlabel7.Text = "Fecha de operación";
            // 
            // ewFechaOperacion
            // 
            this.ewFechaOperacion._ErrorValidation = false;
            this.ewFechaOperacion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaOperacion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaOperacion._Intervalo_Ejercicio = false;
            this.ewFechaOperacion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaOperacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaOperacion.Location = new System.Drawing.Point(206, 69);
            this.ewFechaOperacion.Name = "ewFechaOperacion";
            this.ewFechaOperacion.Size = new System.Drawing.Size(114, 24);
            this.ewFechaOperacion.TabIndex = 7;
            // 
            // ewFechaEmision
            // 
            this.ewFechaEmision._ErrorValidation = false;
            this.ewFechaEmision._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaEmision._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaEmision._Intervalo_Ejercicio = false;
            this.ewFechaEmision.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaEmision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaEmision.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaEmision.Location = new System.Drawing.Point(206, 39);
            this.ewFechaEmision.Name = "ewFechaEmision";
            this.ewFechaEmision.Size = new System.Drawing.Size(114, 24);
            this.ewFechaEmision.TabIndex = 6;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(28, 39);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(109, 17);
            this.ewlabel6.TabIndex = 5;
            this.ewlabel6.Text = "Fecha de emisión";
            // 
            // ewPanelTituloFechas
            // 
            // 
            // ewPanelTituloFechas._Panel
            // 
            this.ewPanelTituloFechas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFechas._Panel.Name = "_Panel";
            this.ewPanelTituloFechas._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloFechas._Panel.TabIndex = 1;
            this.ewPanelTituloFechas._Titulo = "Fechas y características de las previsiones de la agrupación";
            this.ewPanelTituloFechas.AllowDrop = true;
            this.ewPanelTituloFechas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFechas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFechas.Location = new System.Drawing.Point(3, 0);
            this.ewPanelTituloFechas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFechas.Name = "ewPanelTituloFechas";
            this.ewPanelTituloFechas.Size = new System.Drawing.Size(737, 28);
            this.ewPanelTituloFechas.TabIndex = 4;
            // 
            // ewCmbVencimientos
            // 
            this.ewCmbVencimientos._DescripcionError = "";
            this.ewCmbVencimientos._DescripcionOpcional = null;
            this.ewCmbVencimientos._EditMode = false;
            this.ewCmbVencimientos._ErrorValidation = false;
            this.ewCmbVencimientos._EsOpcionalConfigUser = false;
            this.ewCmbVencimientos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewCmbVencimientos._PermitirConfigUser = true;
            this.ewCmbVencimientos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbVencimientos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbVencimientos._UsuarioPermiteConfigUser = false;
            this.ewCmbVencimientos.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbVencimientos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbVencimientos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbVencimientos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbVencimientos.FormattingEnabled = true;
            this.ewCmbVencimientos.Location = new System.Drawing.Point(584, 42);
            this.ewCmbVencimientos.Name = "ewCmbVencimientos";
            this.ewCmbVencimientos.Size = new System.Drawing.Size(102, 24);
            this.ewCmbVencimientos.TabIndex = 8;
            // 
            // ewPanelVencimientos
            // 
            this.ewPanelVencimientos.Controls.Add(this.mantegridVencimientos);
            this.ewPanelVencimientos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelVencimientos.Location = new System.Drawing.Point(0, 130);
            this.ewPanelVencimientos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelVencimientos.Name = "ewPanelVencimientos";
            this.ewPanelVencimientos.Size = new System.Drawing.Size(740, 174);
            this.ewPanelVencimientos.TabIndex = 3;
            // 
            // mantegridVencimientos
            // 
            this.mantegridVencimientos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridVencimientos._Anadir_Text = "Añadir";
            this.mantegridVencimientos._Anadir_Tooltip = "";
            this.mantegridVencimientos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridVencimientos._Borrar_Text = "Borrar";
            this.mantegridVencimientos._Borrar_Tooltip = "";
            this.mantegridVencimientos._CurrentCel = null;
            this.mantegridVencimientos._Insertar_Text = "Insertar";
            this.mantegridVencimientos._Insertar_Tooltip = "";
            this.mantegridVencimientos._InsertarConIntro = true;
            this.mantegridVencimientos._ManteTRel = null;
            this.mantegridVencimientos._MostrarBrowMante = false;
            this.mantegridVencimientos._PrintTitle = null;
            this.mantegridVencimientos._ReadOnly = false;
            this.mantegridVencimientos._RecuadroVisible = true;
            this.mantegridVencimientos._Tactil = false;
            this.mantegridVencimientos._Texto_Borrar_Registro = "";
            this.mantegridVencimientos.Location = new System.Drawing.Point(26, 32);
            this.mantegridVencimientos.Name = "mantegridVencimientos";
            this.mantegridVencimientos.Size = new System.Drawing.Size(194, 139);
            this.mantegridVencimientos.TabIndex = 5;
            // 
            // ewPanelCuentaBancaria
            // 
            this.ewPanelCuentaBancaria.Controls.Add(this.ewCmbAsignarCuenta);
            this.ewPanelCuentaBancaria.Controls.Add(this.ewlabel3);
            this.ewPanelCuentaBancaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCuentaBancaria.Location = new System.Drawing.Point(0, 304);
            this.ewPanelCuentaBancaria.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCuentaBancaria.Name = "ewPanelCuentaBancaria";
            this.ewPanelCuentaBancaria.Size = new System.Drawing.Size(740, 90);
            this.ewPanelCuentaBancaria.TabIndex = 4;
            // 
            // ewCmbAsignarCuenta
            // 
            this.ewCmbAsignarCuenta._DescripcionError = "";
            this.ewCmbAsignarCuenta._DescripcionOpcional = null;
            this.ewCmbAsignarCuenta._EditMode = false;
            this.ewCmbAsignarCuenta._ErrorValidation = false;
            this.ewCmbAsignarCuenta._EsOpcionalConfigUser = false;
            this.ewCmbAsignarCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewCmbAsignarCuenta._PermitirConfigUser = true;
            this.ewCmbAsignarCuenta._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbAsignarCuenta._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbAsignarCuenta._UsuarioPermiteConfigUser = false;
            this.ewCmbAsignarCuenta.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbAsignarCuenta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbAsignarCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbAsignarCuenta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbAsignarCuenta.FormattingEnabled = true;
            this.ewCmbAsignarCuenta.Location = new System.Drawing.Point(124, 60);
            this.ewCmbAsignarCuenta.Name = "ewCmbAsignarCuenta";
            this.ewCmbAsignarCuenta.Size = new System.Drawing.Size(344, 24);
            this.ewCmbAsignarCuenta.TabIndex = 10;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(28, 36);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(444, 17);
            this.ewlabel3.TabIndex = 1;
            this.ewlabel3.Text = "En el caso que las previsiones a agrupar tengan cuenta bancaria diferente:";
            // 
            // ewPanelMandatos
            // 
            this.ewPanelMandatos.Controls.Add(this.ewCmbAsignarMandato);
            this.ewPanelMandatos.Controls.Add(this.ewlabel4);
            this.ewPanelMandatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelMandatos.Location = new System.Drawing.Point(0, 394);
            this.ewPanelMandatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelMandatos.Name = "ewPanelMandatos";
            this.ewPanelMandatos.Size = new System.Drawing.Size(740, 71);
            this.ewPanelMandatos.TabIndex = 4;
            // 
            // ewCmbAsignarMandato
            // 
            this.ewCmbAsignarMandato._DescripcionError = "";
            this.ewCmbAsignarMandato._DescripcionOpcional = null;
            this.ewCmbAsignarMandato._EditMode = false;
            this.ewCmbAsignarMandato._ErrorValidation = false;
            this.ewCmbAsignarMandato._EsOpcionalConfigUser = false;
            this.ewCmbAsignarMandato._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewCmbAsignarMandato._PermitirConfigUser = true;
            this.ewCmbAsignarMandato._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbAsignarMandato._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbAsignarMandato._UsuarioPermiteConfigUser = false;
            this.ewCmbAsignarMandato.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbAsignarMandato.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbAsignarMandato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbAsignarMandato.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbAsignarMandato.FormattingEnabled = true;
            this.ewCmbAsignarMandato.Location = new System.Drawing.Point(124, 34);
            this.ewCmbAsignarMandato.Name = "ewCmbAsignarMandato";
            this.ewCmbAsignarMandato.Size = new System.Drawing.Size(344, 24);
            this.ewCmbAsignarMandato.TabIndex = 3;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(28, 7);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(416, 17);
            this.ewlabel4.TabIndex = 2;
            this.ewlabel4.Text = "En el caso que las previsiones a agrupar tengan mandatos diferentes:";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // chkMesesCompletos
            // 
            this.chkMesesCompletos._DescripcionError = "";
            this.chkMesesCompletos._DescripcionOpcional = null;
            this.chkMesesCompletos._EditMode = false;
            this.chkMesesCompletos._EsOpcionalConfigUser = false;
            this.chkMesesCompletos._GuardarEnSettings = false;
            this.chkMesesCompletos._OpcionConfiguracion = "";
            this.chkMesesCompletos._PermitirConfigUser = true;
            this.chkMesesCompletos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkMesesCompletos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkMesesCompletos._UsuarioPermiteConfigUser = false;
            this.chkMesesCompletos.AutoSize = true;
            this.chkMesesCompletos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkMesesCompletos.Location = new System.Drawing.Point(350, 104);
            this.chkMesesCompletos.Name = "chkMesesCompletos";
            this.chkMesesCompletos.Size = new System.Drawing.Size(130, 21);
            this.chkMesesCompletos.TabIndex = 13;
            this.chkMesesCompletos.Text = "Meses completos";
            this.chkMesesCompletos.UseVisualStyleBackColor = true;
            // 
            // AsistenteAgrupaPrevisionesConfiguracion
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewPanelTituloDatosBancarios);
            this.Controls.Add(this.ewPanelTituloVencimientos);
            this.Controls.Add(this.ewLabelConf);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Name = "AsistenteAgrupaPrevisionesConfiguracion";
            this.Size = new System.Drawing.Size(773, 624);
            this.Load += new System.EventHandler(this.AsistenteAgrupaPrevisionesConfiguracion_Load);
            this.Enter += new System.EventHandler(this.AsistenteAgrupaPrevisionesConfiguracion_Enter);
            this.ewPanelTituloDatosBancarios.ResumeLayout(false);
            this.ewPanelTituloVencimientos.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelFechas.ResumeLayout(false);
            this.ewPanelFechas.PerformLayout();
            this.ewPanelTituloFechas.ResumeLayout(false);
            this.ewPanelVencimientos.ResumeLayout(false);
            this.ewPanelCuentaBancaria.ResumeLayout(false);
            this.ewPanelCuentaBancaria.PerformLayout();
            this.ewPanelMandatos.ResumeLayout(false);
            this.ewPanelMandatos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private objetos.ewlabel ewLabelTitulo;
        private objetos.ewlabel ewLabelConf;
        private objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private objetos.ewpanel ewPanelFechas;
        private objetos.ewpanel ewPanelVencimientos;
        private objetos.ewpanel ewPanelCuentaBancaria;
        private objetos.ewpanel ewPanelMandatos;
        private objetos.ewlabel ewlabel3;
        private objetos.ewlabel ewlabel4;
        private objetos.ewcombobox ewCmbAsignarMandato;
        private objetos.ewcombobox ewCmbVencimientos;
        private objetos.ewlabel ewlabel2;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloFechas;
        private objetos.ewlabel ewlabel8;
        private objetos.ewlabel ewlabel7;
        private objetos.ewdate ewFechaOperacion;
        private objetos.ewdate ewFechaEmision;
        private objetos.ewlabel ewlabel6;
        private objetos.ewcombobox ewCmbAsignarCuenta;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloVencimientos;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloDatosBancarios;
        private objetos.ewlabel ewlabel1;
        private txtbox.UserControls.txtFormaPagoBase txtFormaPago;
        private objetos.ewcheckbox chkVencimientosFPago;
        private objetos.UserControls.Mantegrid mantegridVencimientos;
        private objetos.ewcheckbox chkMesesCompletos;
    }
}
