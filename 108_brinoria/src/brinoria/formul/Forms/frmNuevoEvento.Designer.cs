namespace brinoria.formul.Forms
{
    partial class frmNuevoEvento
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewTabPpal = new brinoria.objetos.ewtabcontrolbase();
            this.tabPageApunte = new System.Windows.Forms.TabPage();
            this._oFlowApunte = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloCalendario = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCalendario = new brinoria.objetos.ewpanel();
            this.ewcomboboxCalendario = new brinoria.objetos.ewcombobox();
            this.lblCalendario = new brinoria.objetos.ewlabel();
            this._obtReloadCalendars = new brinoria.objetos.ewbutton();
            this.ewPanelTituloProgramacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelHora = new brinoria.objetos.ewpanel();
            this._oFechaFin = new brinoria.objetos.ewdatetime();
            this.ewcheckboxAllday = new brinoria.objetos.ewcheckbox();
            this._oHoraFin = new brinoria.objetos.ewdatetime();
            this._oHoraInicio = new brinoria.objetos.ewdatetime();
            this._oFechaIni = new brinoria.objetos.ewdatetime();
            this.lblHoraFin = new brinoria.objetos.ewlabel();
            this.lblHoraInicio = new brinoria.objetos.ewlabel();
            this.ewpanelAsunto = new brinoria.objetos.ewpanel();
            this._oAsunto = new brinoria.objetos.ewtextbox();
            this.lblAsunto = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDescripcion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oDescripcion = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloAsistentes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oAsistentes = new brinoria.objetos.ewtextbox();
            this._obtUsuarios = new brinoria.objetos.ewbutton();
            this.tabPageConsulta = new System.Windows.Forms.TabPage();
            this._oFlowDatos = new brinoria.objetos.ewFlowLayoutPanel();
            this._oGridEvents = new brinoria.objetos.ewgrid();
            this._oPanelConsulta = new brinoria.objetos.ewpanel();
            this.btConsultar = new brinoria.objetos.ewbutton();
            this.lblPantalla = new brinoria.objetos.ewlabel();
            this.lblCalendarioConsulta = new brinoria.objetos.ewlabel();
            this._oComboConsultaCalendario = new brinoria.objetos.ewcombobox();
            this._oComboConsultaPantalla = new brinoria.objetos.ewcombobox();
            this._oPanelBotones = new brinoria.objetos.ewpanel();
            this._obtCalendario = new brinoria.objetos.ewbutton();
            this._oFlowBotones = new brinoria.objetos.ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oFlowPpal.SuspendLayout();
            this.ewTabPpal.SuspendLayout();
            this.tabPageApunte.SuspendLayout();
            this._oFlowApunte.SuspendLayout();
            this.ewPanelTituloCalendario._Panel.SuspendLayout();
            this.ewPanelTituloCalendario.SuspendLayout();
            this.ewpanelCalendario.SuspendLayout();
            this.ewPanelTituloProgramacion._Panel.SuspendLayout();
            this.ewPanelTituloProgramacion.SuspendLayout();
            this.ewpanelHora.SuspendLayout();
            this.ewpanelAsunto.SuspendLayout();
            this.ewPanelTituloDescripcion._Panel.SuspendLayout();
            this.ewPanelTituloDescripcion.SuspendLayout();
            this.ewPanelTituloAsistentes._Panel.SuspendLayout();
            this.ewPanelTituloAsistentes.SuspendLayout();
            this.tabPageConsulta.SuspendLayout();
            this._oFlowDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oGridEvents)).BeginInit();
            this._oPanelConsulta.SuspendLayout();
            this._oPanelBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(582, 519);
            this.btDocCancelar1.TabIndex = 0;
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(606, 518);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(450, 518);
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this.ewTabPpal);
            this._oFlowPpal.Controls.Add(this._oPanelBotones);
            this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(0, 0);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this._oFlowPpal.Size = new System.Drawing.Size(715, 568);
            this._oFlowPpal.TabIndex = 4;
            // 
            // ewTabPpal
            // 
            this.ewTabPpal.Controls.Add(this.tabPageApunte);
            this.ewTabPpal.Controls.Add(this.tabPageConsulta);
            this.ewTabPpal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTabPpal.Location = new System.Drawing.Point(8, 8);
            this.ewTabPpal.Name = "ewTabPpal";
            this.ewTabPpal.SelectedIndex = 0;
            this.ewTabPpal.Size = new System.Drawing.Size(704, 489);
            this.ewTabPpal.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.ewTabPpal.TabIndex = 1;
            // 
            // tabPageApunte
            // 
            this.tabPageApunte.Controls.Add(this._oFlowApunte);
            this.tabPageApunte.Location = new System.Drawing.Point(4, 25);
            this.tabPageApunte.Name = "tabPageApunte";
            this.tabPageApunte.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageApunte.Size = new System.Drawing.Size(696, 460);
            this.tabPageApunte.TabIndex = 0;
            this.tabPageApunte.Text = "Nuevo apunte";
            this.tabPageApunte.UseVisualStyleBackColor = true;
            // 
            // _oFlowApunte
            // 
            this._oFlowApunte.AutoSize = true;
            this._oFlowApunte.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowApunte.Controls.Add(this.ewPanelTituloCalendario);
            this._oFlowApunte.Controls.Add(this.ewPanelTituloProgramacion);
            this._oFlowApunte.Controls.Add(this.ewPanelTituloDescripcion);
            this._oFlowApunte.Controls.Add(this.ewPanelTituloAsistentes);
            this._oFlowApunte.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowApunte.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowApunte.Location = new System.Drawing.Point(3, 3);
            this._oFlowApunte.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._oFlowApunte.Name = "_oFlowApunte";
            this._oFlowApunte.Size = new System.Drawing.Size(690, 454);
            this._oFlowApunte.TabIndex = 3;
            // 
            // ewPanelTituloCalendario
            // 
            this.ewPanelTituloCalendario.AllowDrop = true;
            // 
            // ewPanelTituloCalendario._Panel
            // 
            this.ewPanelTituloCalendario._Panel.AllowDrop = true;
            this.ewPanelTituloCalendario._Panel.Controls.Add(this.ewpanelCalendario);
            this.ewPanelTituloCalendario._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCalendario._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloCalendario._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCalendario._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloCalendario._Panel.Name = "_Panel";
            this.ewPanelTituloCalendario._Panel.Size = new System.Drawing.Size(690, 87);
            this.ewPanelTituloCalendario._Panel.TabIndex = 1;
            this.ewPanelTituloCalendario._Titulo = "Calendario";
            this.ewPanelTituloCalendario.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCalendario.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCalendario.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCalendario.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCalendario.Name = "ewPanelTituloCalendario";
            this.ewPanelTituloCalendario.Size = new System.Drawing.Size(690, 87);
            this.ewPanelTituloCalendario.TabIndex = 4;
            // 
            // ewpanelCalendario
            // 
            this.ewpanelCalendario.Controls.Add(this.ewcomboboxCalendario);
            this.ewpanelCalendario.Controls.Add(this.lblCalendario);
            this.ewpanelCalendario.Controls.Add(this._obtReloadCalendars);
            this.ewpanelCalendario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelCalendario.Location = new System.Drawing.Point(3, 39);
            this.ewpanelCalendario.Name = "ewpanelCalendario";
            this.ewpanelCalendario.Size = new System.Drawing.Size(678, 31);
            this.ewpanelCalendario.TabIndex = 0;
            // 
            // ewcomboboxCalendario
            // 
            this.ewcomboboxCalendario._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxCalendario._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxCalendario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxCalendario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcomboboxCalendario.FormattingEnabled = true;
            this.ewcomboboxCalendario.Location = new System.Drawing.Point(159, 3);
            this.ewcomboboxCalendario.Name = "ewcomboboxCalendario";
            this.ewcomboboxCalendario.Size = new System.Drawing.Size(329, 24);
            this.ewcomboboxCalendario.TabIndex = 1;
            // 
            // lblCalendario
            // 
            this.lblCalendario.AutoSize = true;
            this.lblCalendario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblCalendario.Location = new System.Drawing.Point(6, 6);
            this.lblCalendario.Name = "lblCalendario";
            this.lblCalendario.Size = new System.Drawing.Size(147, 16);
            this.lblCalendario.TabIndex = 0;
            this.lblCalendario.Text = "Calendarios personales:";
            // 
            // _obtReloadCalendars
            // 
            this._obtReloadCalendars._Tooltip = "Actualiza los nombres de los calendarios propiedad del usuario";
            this._obtReloadCalendars.Font = new System.Drawing.Font("Arial", 9.5F);
            this._obtReloadCalendars.Location = new System.Drawing.Point(650, 3);
            this._obtReloadCalendars.Name = "_obtReloadCalendars";
            this._obtReloadCalendars.Size = new System.Drawing.Size(24, 24);
            this._obtReloadCalendars.TabIndex = 2;
            this._obtReloadCalendars.UseVisualStyleBackColor = true;
            this._obtReloadCalendars.Click += new System.EventHandler(this._obtReloadCalendars_Click);
            // 
            // ewPanelTituloProgramacion
            // 
            this.ewPanelTituloProgramacion.AllowDrop = true;
            // 
            // ewPanelTituloProgramacion._Panel
            // 
            this.ewPanelTituloProgramacion._Panel.AllowDrop = true;
            this.ewPanelTituloProgramacion._Panel.Controls.Add(this.ewpanelHora);
            this.ewPanelTituloProgramacion._Panel.Controls.Add(this.ewpanelAsunto);
            this.ewPanelTituloProgramacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloProgramacion._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloProgramacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloProgramacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloProgramacion._Panel.Name = "_Panel";
            this.ewPanelTituloProgramacion._Panel.Size = new System.Drawing.Size(690, 143);
            this.ewPanelTituloProgramacion._Panel.TabIndex = 1;
            this.ewPanelTituloProgramacion._Titulo = "Programación";
            this.ewPanelTituloProgramacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloProgramacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloProgramacion.Location = new System.Drawing.Point(0, 87);
            this.ewPanelTituloProgramacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloProgramacion.Name = "ewPanelTituloProgramacion";
            this.ewPanelTituloProgramacion.Size = new System.Drawing.Size(690, 143);
            this.ewPanelTituloProgramacion.TabIndex = 10;
            // 
            // ewpanelHora
            // 
            this.ewpanelHora.Controls.Add(this._oFechaFin);
            this.ewpanelHora.Controls.Add(this.ewcheckboxAllday);
            this.ewpanelHora.Controls.Add(this._oHoraFin);
            this.ewpanelHora.Controls.Add(this._oHoraInicio);
            this.ewpanelHora.Controls.Add(this._oFechaIni);
            this.ewpanelHora.Controls.Add(this.lblHoraFin);
            this.ewpanelHora.Controls.Add(this.lblHoraInicio);
            this.ewpanelHora.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelHora.Location = new System.Drawing.Point(3, 72);
            this.ewpanelHora.Name = "ewpanelHora";
            this.ewpanelHora.Size = new System.Drawing.Size(675, 56);
            this.ewpanelHora.TabIndex = 2;
            // 
            // _oFechaFin
            // 
            this._oFechaFin.CustomFormat = "dd/MM/yy";
            this._oFechaFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oFechaFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaFin.Location = new System.Drawing.Point(137, 29);
            this._oFechaFin.Name = "_oFechaFin";
            this._oFechaFin.Size = new System.Drawing.Size(104, 22);
            this._oFechaFin.TabIndex = 7;
            this._oFechaFin.CloseUp += new System.EventHandler(this._oFechaFin_CloseUp);
            this._oFechaFin.ValueChanged += new System.EventHandler(this._oFechaFin_ValueChanged);
            // 
            // ewcheckboxAllday
            // 
            this.ewcheckboxAllday._GuardarEnSettings = false;
            this.ewcheckboxAllday._OpcionConfiguracion = "";
            this.ewcheckboxAllday.AutoSize = true;
            this.ewcheckboxAllday.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckboxAllday.Location = new System.Drawing.Point(340, 5);
            this.ewcheckboxAllday.Name = "ewcheckboxAllday";
            this.ewcheckboxAllday.Size = new System.Drawing.Size(89, 20);
            this.ewcheckboxAllday.TabIndex = 6;
            this.ewcheckboxAllday.Text = "Todo el día";
            this.ewcheckboxAllday.UseVisualStyleBackColor = true;
            this.ewcheckboxAllday.CheckedChanged += new System.EventHandler(this.EwcheckboxAllday_CheckedChanged);
            // 
            // _oHoraFin
            // 
            this._oHoraFin.CustomFormat = "HH:mm";
            this._oHoraFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oHoraFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oHoraFin.Location = new System.Drawing.Point(257, 29);
            this._oHoraFin.Name = "_oHoraFin";
            this._oHoraFin.ShowUpDown = true;
            this._oHoraFin.Size = new System.Drawing.Size(60, 22);
            this._oHoraFin.TabIndex = 5;
            this._oHoraFin.ValueChanged += new System.EventHandler(this._oHoraFin_ValueChanged);
            // 
            // _oHoraInicio
            // 
            this._oHoraInicio.CustomFormat = "HH:mm";
            this._oHoraInicio.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oHoraInicio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oHoraInicio.Location = new System.Drawing.Point(257, 3);
            this._oHoraInicio.Name = "_oHoraInicio";
            this._oHoraInicio.ShowUpDown = true;
            this._oHoraInicio.Size = new System.Drawing.Size(60, 22);
            this._oHoraInicio.TabIndex = 4;
            this._oHoraInicio.ValueChanged += new System.EventHandler(this._oHoraInicio_ValueChanged);
            // 
            // _oFechaIni
            // 
            this._oFechaIni.CustomFormat = "dd/MM/yy";
            this._oFechaIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oFechaIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaIni.Location = new System.Drawing.Point(137, 3);
            this._oFechaIni.Name = "_oFechaIni";
            this._oFechaIni.Size = new System.Drawing.Size(104, 22);
            this._oFechaIni.TabIndex = 3;
            this._oFechaIni.ValueChanged += new System.EventHandler(this._oFechaIni_ValueChanged);
            // 
            // lblHoraFin
            // 
            this.lblHoraFin.AutoSize = true;
            this.lblHoraFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblHoraFin.Location = new System.Drawing.Point(6, 31);
            this.lblHoraFin.Name = "lblHoraFin";
            this.lblHoraFin.Size = new System.Drawing.Size(125, 16);
            this.lblHoraFin.TabIndex = 2;
            this.lblHoraFin.Text = "Hora de finalización:";
            // 
            // lblHoraInicio
            // 
            this.lblHoraInicio.AutoSize = true;
            this.lblHoraInicio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblHoraInicio.Location = new System.Drawing.Point(6, 6);
            this.lblHoraInicio.Name = "lblHoraInicio";
            this.lblHoraInicio.Size = new System.Drawing.Size(91, 16);
            this.lblHoraInicio.TabIndex = 1;
            this.lblHoraInicio.Text = "Hora de inicio:";
            // 
            // ewpanelAsunto
            // 
            this.ewpanelAsunto.AutoSize = true;
            this.ewpanelAsunto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelAsunto.Controls.Add(this._oAsunto);
            this.ewpanelAsunto.Controls.Add(this.lblAsunto);
            this.ewpanelAsunto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelAsunto.Location = new System.Drawing.Point(3, 35);
            this.ewpanelAsunto.Name = "ewpanelAsunto";
            this.ewpanelAsunto.Size = new System.Drawing.Size(678, 27);
            this.ewpanelAsunto.TabIndex = 1;
            // 
            // _oAsunto
            // 
            this._oAsunto._CanChangeStyle = false;
            this._oAsunto._NoMostrarTecladoTactil = false;
            this._oAsunto._PasswordChar = '\0';
            this._oAsunto._SoloNumeros = false;
            this._oAsunto._Tactil_Teclat_Numeric = false;
            this._oAsunto.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oAsunto.Location = new System.Drawing.Point(86, 2);
            this._oAsunto.Name = "_oAsunto";
            this._oAsunto.Size = new System.Drawing.Size(589, 22);
            this._oAsunto.TabIndex = 1;
            // 
            // lblAsunto
            // 
            this.lblAsunto.AutoSize = true;
            this.lblAsunto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblAsunto.Location = new System.Drawing.Point(6, 4);
            this.lblAsunto.Name = "lblAsunto";
            this.lblAsunto.Size = new System.Drawing.Size(53, 16);
            this.lblAsunto.TabIndex = 0;
            this.lblAsunto.Text = "Asunto:";
            // 
            // ewPanelTituloDescripcion
            // 
            this.ewPanelTituloDescripcion.AllowDrop = true;
            // 
            // ewPanelTituloDescripcion._Panel
            // 
            this.ewPanelTituloDescripcion._Panel.AllowDrop = true;
            this.ewPanelTituloDescripcion._Panel.Controls.Add(this._oDescripcion);
            this.ewPanelTituloDescripcion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDescripcion._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloDescripcion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDescripcion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDescripcion._Panel.Name = "_Panel";
            this.ewPanelTituloDescripcion._Panel.Size = new System.Drawing.Size(690, 141);
            this.ewPanelTituloDescripcion._Panel.TabIndex = 1;
            this.ewPanelTituloDescripcion._Titulo = "Descripción";
            this.ewPanelTituloDescripcion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDescripcion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDescripcion.Location = new System.Drawing.Point(0, 230);
            this.ewPanelTituloDescripcion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDescripcion.Name = "ewPanelTituloDescripcion";
            this.ewPanelTituloDescripcion.Size = new System.Drawing.Size(690, 141);
            this.ewPanelTituloDescripcion.TabIndex = 7;
            // 
            // _oDescripcion
            // 
            this._oDescripcion._CanChangeStyle = false;
            this._oDescripcion._NoMostrarTecladoTactil = false;
            this._oDescripcion._PasswordChar = '\0';
            this._oDescripcion._SoloNumeros = false;
            this._oDescripcion._Tactil_Teclat_Numeric = false;
            this._oDescripcion.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oDescripcion.Location = new System.Drawing.Point(6, 28);
            this._oDescripcion.Multiline = true;
            this._oDescripcion.Name = "_oDescripcion";
            this._oDescripcion.Size = new System.Drawing.Size(675, 105);
            this._oDescripcion.TabIndex = 2;
            // 
            // ewPanelTituloAsistentes
            // 
            this.ewPanelTituloAsistentes.AllowDrop = true;
            // 
            // ewPanelTituloAsistentes._Panel
            // 
            this.ewPanelTituloAsistentes._Panel.AllowDrop = true;
            this.ewPanelTituloAsistentes._Panel.Controls.Add(this._oAsistentes);
            this.ewPanelTituloAsistentes._Panel.Controls.Add(this._obtUsuarios);
            this.ewPanelTituloAsistentes._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloAsistentes._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloAsistentes._Panel.Location = new System.Drawing.Point(0, 10);
            this.ewPanelTituloAsistentes._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloAsistentes._Panel.Name = "_Panel";
            this.ewPanelTituloAsistentes._Panel.Size = new System.Drawing.Size(693, 62);
            this.ewPanelTituloAsistentes._Panel.TabIndex = 1;
            this.ewPanelTituloAsistentes._Titulo = "Asistentes";
            this.ewPanelTituloAsistentes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAsistentes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAsistentes.Location = new System.Drawing.Point(0, 371);
            this.ewPanelTituloAsistentes.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAsistentes.Name = "ewPanelTituloAsistentes";
            this.ewPanelTituloAsistentes.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.ewPanelTituloAsistentes.Size = new System.Drawing.Size(693, 72);
            this.ewPanelTituloAsistentes.TabIndex = 9;
            // 
            // _oAsistentes
            // 
            this._oAsistentes._CanChangeStyle = false;
            this._oAsistentes._NoMostrarTecladoTactil = false;
            this._oAsistentes._PasswordChar = '\0';
            this._oAsistentes._SoloNumeros = false;
            this._oAsistentes._Tactil_Teclat_Numeric = false;
            this._oAsistentes.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oAsistentes.Location = new System.Drawing.Point(3, 31);
            this._oAsistentes.Name = "_oAsistentes";
            this._oAsistentes.Size = new System.Drawing.Size(644, 22);
            this._oAsistentes.TabIndex = 2;
            // 
            // _obtUsuarios
            // 
            this._obtUsuarios._Tooltip = "Añadir usuarios del programa de gestión";
            this._obtUsuarios.Font = new System.Drawing.Font("Arial", 9.5F);
            this._obtUsuarios.Location = new System.Drawing.Point(656, 31);
            this._obtUsuarios.Name = "_obtUsuarios";
            this._obtUsuarios.Size = new System.Drawing.Size(22, 22);
            this._obtUsuarios.TabIndex = 8;
            this._obtUsuarios.UseVisualStyleBackColor = true;
            this._obtUsuarios.Click += new System.EventHandler(this._obtUsuarios_Click);
            // 
            // tabPageConsulta
            // 
            this.tabPageConsulta.Controls.Add(this._oFlowDatos);
            this.tabPageConsulta.Location = new System.Drawing.Point(4, 25);
            this.tabPageConsulta.Name = "tabPageConsulta";
            this.tabPageConsulta.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageConsulta.Size = new System.Drawing.Size(696, 460);
            this.tabPageConsulta.TabIndex = 1;
            this.tabPageConsulta.Text = "Eventos pendientes";
            this.tabPageConsulta.UseVisualStyleBackColor = true;
            // 
            // _oFlowDatos
            // 
            this._oFlowDatos.Controls.Add(this._oGridEvents);
            this._oFlowDatos.Controls.Add(this._oPanelConsulta);
            this._oFlowDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowDatos.Location = new System.Drawing.Point(3, 3);
            this._oFlowDatos.Name = "_oFlowDatos";
            this._oFlowDatos.Size = new System.Drawing.Size(690, 454);
            this._oFlowDatos.TabIndex = 15;
            // 
            // _oGridEvents
            // 
            this._oGridEvents._BackgroundColor = System.Drawing.SystemColors.Window;
            this._oGridEvents.BackgroundColor = System.Drawing.SystemColors.Window;
            this._oGridEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._oGridEvents.DefaultCellStyle = dataGridViewCellStyle1;
            this._oGridEvents.EnableHeadersVisualStyles = false;
            this._oGridEvents.Location = new System.Drawing.Point(3, 3);
            this._oGridEvents.Name = "_oGridEvents";
            this._oGridEvents.Size = new System.Drawing.Size(678, 372);
            this._oGridEvents.TabIndex = 2;
            // 
            // _oPanelConsulta
            // 
            this._oPanelConsulta.Controls.Add(this.btConsultar);
            this._oPanelConsulta.Controls.Add(this.lblPantalla);
            this._oPanelConsulta.Controls.Add(this.lblCalendarioConsulta);
            this._oPanelConsulta.Controls.Add(this._oComboConsultaCalendario);
            this._oPanelConsulta.Controls.Add(this._oComboConsultaPantalla);
            this._oPanelConsulta.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelConsulta.Location = new System.Drawing.Point(3, 381);
            this._oPanelConsulta.Name = "_oPanelConsulta";
            this._oPanelConsulta.Size = new System.Drawing.Size(684, 66);
            this._oPanelConsulta.TabIndex = 0;
            // 
            // btConsultar
            // 
            this.btConsultar._Tooltip = "Obtener datos";
            this.btConsultar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btConsultar.Location = new System.Drawing.Point(592, 28);
            this.btConsultar.Name = "btConsultar";
            this.btConsultar.Size = new System.Drawing.Size(86, 26);
            this.btConsultar.TabIndex = 2;
            this.btConsultar.Text = "Refrescar";
            this.btConsultar.UseVisualStyleBackColor = true;
            this.btConsultar.Click += new System.EventHandler(this.BtConsultar_Click);
            // 
            // lblPantalla
            // 
            this.lblPantalla.AutoSize = true;
            this.lblPantalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPantalla.Location = new System.Drawing.Point(344, 8);
            this.lblPantalla.Name = "lblPantalla";
            this.lblPantalla.Size = new System.Drawing.Size(53, 17);
            this.lblPantalla.TabIndex = 12;
            this.lblPantalla.Text = "Pantalla";
            // 
            // lblCalendarioConsulta
            // 
            this.lblCalendarioConsulta.AutoSize = true;
            this.lblCalendarioConsulta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCalendarioConsulta.Location = new System.Drawing.Point(0, 9);
            this.lblCalendarioConsulta.Name = "lblCalendarioConsulta";
            this.lblCalendarioConsulta.Size = new System.Drawing.Size(71, 17);
            this.lblCalendarioConsulta.TabIndex = 11;
            this.lblCalendarioConsulta.Text = "Calendario";
            // 
            // _oComboConsultaCalendario
            // 
            this._oComboConsultaCalendario._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this._oComboConsultaCalendario._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this._oComboConsultaCalendario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._oComboConsultaCalendario.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oComboConsultaCalendario.FormattingEnabled = true;
            this._oComboConsultaCalendario.Location = new System.Drawing.Point(0, 30);
            this._oComboConsultaCalendario.Name = "_oComboConsultaCalendario";
            this._oComboConsultaCalendario.Size = new System.Drawing.Size(310, 24);
            this._oComboConsultaCalendario.TabIndex = 0;
            // 
            // _oComboConsultaPantalla
            // 
            this._oComboConsultaPantalla._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this._oComboConsultaPantalla._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this._oComboConsultaPantalla.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._oComboConsultaPantalla.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oComboConsultaPantalla.FormattingEnabled = true;
            this._oComboConsultaPantalla.Location = new System.Drawing.Point(347, 30);
            this._oComboConsultaPantalla.Name = "_oComboConsultaPantalla";
            this._oComboConsultaPantalla.Size = new System.Drawing.Size(205, 24);
            this._oComboConsultaPantalla.TabIndex = 1;
            // 
            // _oPanelBotones
            // 
            this._oPanelBotones.Controls.Add(this._obtCalendario);
            this._oPanelBotones.Controls.Add(this._oFlowBotones);
            this._oPanelBotones.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelBotones.Location = new System.Drawing.Point(8, 503);
            this._oPanelBotones.Name = "_oPanelBotones";
            this._oPanelBotones.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._oPanelBotones.Size = new System.Drawing.Size(704, 62);
            this._oPanelBotones.TabIndex = 11;
            // 
            // _obtCalendario
            // 
            this._obtCalendario._Tooltip = "Abrir outlook web";
            this._obtCalendario.Font = new System.Drawing.Font("Arial", 9.5F);
            this._obtCalendario.Location = new System.Drawing.Point(0, 13);
            this._obtCalendario.Name = "_obtCalendario";
            this._obtCalendario.Size = new System.Drawing.Size(86, 44);
            this._obtCalendario.TabIndex = 0;
            this._obtCalendario.Text = "Calendario";
            this._obtCalendario.UseVisualStyleBackColor = true;
            this._obtCalendario.Click += new System.EventHandler(this._obtCalendario_Click);
            // 
            // _oFlowBotones
            // 
            this._oFlowBotones.AutoSize = true;
            this._oFlowBotones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this._oFlowBotones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._oFlowBotones.Location = new System.Drawing.Point(254, 10);
            this._oFlowBotones.Margin = new System.Windows.Forms.Padding(0);
            this._oFlowBotones.MinimumSize = new System.Drawing.Size(450, 50);
            this._oFlowBotones.Name = "_oFlowBotones";
            this._oFlowBotones.Size = new System.Drawing.Size(450, 52);
            this._oFlowBotones.TabIndex = 9;
            // 
            // frmNuevoEvento
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 571);
            this.Controls.Add(this._oFlowPpal);
            this.Name = "frmNuevoEvento";
            this.Text = "Apunte de calendario";
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oFlowPpal.ResumeLayout(false);
            this.ewTabPpal.ResumeLayout(false);
            this.tabPageApunte.ResumeLayout(false);
            this.tabPageApunte.PerformLayout();
            this._oFlowApunte.ResumeLayout(false);
            this.ewPanelTituloCalendario._Panel.ResumeLayout(false);
            this.ewPanelTituloCalendario.ResumeLayout(false);
            this.ewpanelCalendario.ResumeLayout(false);
            this.ewpanelCalendario.PerformLayout();
            this.ewPanelTituloProgramacion._Panel.ResumeLayout(false);
            this.ewPanelTituloProgramacion._Panel.PerformLayout();
            this.ewPanelTituloProgramacion.ResumeLayout(false);
            this.ewpanelHora.ResumeLayout(false);
            this.ewpanelHora.PerformLayout();
            this.ewpanelAsunto.ResumeLayout(false);
            this.ewpanelAsunto.PerformLayout();
            this.ewPanelTituloDescripcion._Panel.ResumeLayout(false);
            this.ewPanelTituloDescripcion._Panel.PerformLayout();
            this.ewPanelTituloDescripcion.ResumeLayout(false);
            this.ewPanelTituloAsistentes._Panel.ResumeLayout(false);
            this.ewPanelTituloAsistentes._Panel.PerformLayout();
            this.ewPanelTituloAsistentes.ResumeLayout(false);
            this.tabPageConsulta.ResumeLayout(false);
            this._oFlowDatos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oGridEvents)).EndInit();
            this._oPanelConsulta.ResumeLayout(false);
            this._oPanelConsulta.PerformLayout();
            this._oPanelBotones.ResumeLayout(false);
            this._oPanelBotones.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private objetos.ewFlowLayoutPanel _oFlowApunte;
        private objetos.ewpanel ewpanelCalendario;
        private objetos.ewlabel lblCalendario;
        private objetos.ewpanel ewpanelAsunto;
        private objetos.ewlabel lblAsunto;
        private objetos.ewpanel ewpanelHora;
        private objetos.ewlabel lblHoraFin;
        private objetos.ewlabel lblHoraInicio;

        private objetos.ewcombobox ewcomboboxCalendario;

        private objetos.ewtextbox _oAsunto;
        private objetos.ewdatetime _oHoraFin;
        private objetos.ewdatetime _oHoraInicio;
        private objetos.ewdatetime _oFechaIni;
        private objetos.ewtextbox _oDescripcion;
        private objetos.ewtextbox _oAsistentes;
        private objetos.ewbutton _obtUsuarios;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloAsistentes;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloDescripcion;
        private objetos.ewcheckbox ewcheckboxAllday;
        private objetos.ewdatetime _oFechaFin;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloProgramacion;
        private objetos.ewbutton _obtReloadCalendars;
        private objetos.ewbutton _obtCalendario;
        private objetos.ewFlowLayoutPanel _oFlowBotones;
        private objetos.ewpanel _oPanelBotones;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloCalendario;
        private objetos.ewtabcontrolbase ewTabPpal;
        private System.Windows.Forms.TabPage tabPageApunte;
        private System.Windows.Forms.TabPage tabPageConsulta;
        private objetos.ewFlowLayoutPanel _oFlowPpal;
        private objetos.ewgrid _oGridEvents;
        private objetos.ewpanel _oPanelConsulta;
        private objetos.ewlabel lblPantalla;
        private objetos.ewlabel lblCalendarioConsulta;
        private objetos.ewcombobox _oComboConsultaCalendario;
        private objetos.ewcombobox _oComboConsultaPantalla;
        private objetos.ewbutton btConsultar;
        private objetos.ewFlowLayoutPanel _oFlowDatos;
    }
}
