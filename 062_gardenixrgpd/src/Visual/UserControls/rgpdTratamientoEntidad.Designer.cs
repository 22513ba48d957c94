#pragma warning disable
namespace gardenix.rgpd.Visual.UserControls
{
    partial class rgpdTratamientoEntidad
    {
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rgpdTratamientoEntidad));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblCodigo = new brinoria.objetos.ewlabel();
            this.chkTratamiento = new brinoria.objetos.ewcheckbox();
            this.lblInteresado = new brinoria.objetos.ewlabel();
            this.txtInteresado = new brinoria.objetos.ewtextbox();
            this._oFechaSolicitud = new brinoria.objetos.ewdate();
            this._oFechaLimiteConsentimiento = new brinoria.objetos.ewdate();
            this.lblOrigen = new brinoria.objetos.ewlabel();
            this.ewcheckboxPUBLICIDrgpd = new brinoria.objetos.ewcheckbox();
            this.chkAutorizaCesionDatos = new brinoria.objetos.ewcheckbox();
            this.lblAutorizaCesionDatos = new brinoria.objetos.ewlabel();
            this.txtAutorizaCesionDatos = new brinoria.objetos.ewtextbox();
            this.chkTransferenciaInternacional = new brinoria.objetos.ewcheckbox();
            this.lblTransferenciaInternacional = new brinoria.objetos.ewlabel();
            this.txtTransferenciaInternacional = new brinoria.objetos.ewtextbox();
            this.ewlabelCODSUPRrgpd = new brinoria.objetos.ewlabel();
            this.lblFechaSolicitudSupresion = new brinoria.objetos.ewlabel();
            this._oFechaSolicitudSupresion = new brinoria.objetos.ewdate();
            this.lblFechaInicioBloqueo = new brinoria.objetos.ewlabel();
            this._oFechaInicioBloqueo = new brinoria.objetos.ewdate();
            this.chkDatosSuprimidos = new brinoria.objetos.ewcheckbox();
            this.lblFechaEmisionPortabilidad = new brinoria.objetos.ewlabel();
            this._oFechaEmisionPortabilidad = new brinoria.objetos.ewdate();
            this.tpTratamientoEntidad = new brinoria.objetos.ewtabcontrol();
            this.tpDatosPersonales = new System.Windows.Forms.TabPage();
            this._oTableTratamiento = new brinoria.objetos.ewtablelayoutpanel();
            this._oGridResumen = new brinoria.objetos.ewgrid();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.TituloDatosPersonales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblInstrucciones = new brinoria.objetos.ewlabel();
            this.tpConsentimiento = new System.Windows.Forms.TabPage();
            this._oTableConssentimientoPpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oTableFechasTratamiento = new brinoria.objetos.ewtablelayoutpanel();
            this._oFechaAutorizacionTratamiento = new brinoria.objetos.ewdate();
            this.lblFechaAutorizacionTratamiento = new brinoria.objetos.ewlabel();
            this.lblFechaLimiteConsentimiento = new brinoria.objetos.ewlabel();
            this.TituloUsoConsentimiento = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oTableConsentimientoRecibido = new brinoria.objetos.ewtablelayoutpanel();
            this._oFechaConsentimiento = new brinoria.objetos.ewdate();
            this.gestdocRgpdFileIDFCONS = new gardenix.rgpd.Visual.UserControls.GestdocRgpdFile();
            this.TituloConsentimientoRecibido = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblFechaRecepcionConsentimiento = new brinoria.objetos.ewlabel();
            this._oTableUsoDatos = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelOrigenDatos = new brinoria.objetos.ewpanel();
            this.txtorigenDatos = new txtorigen();
            this.TituloSolicitudConsentimiento = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oTableSolicitudConsentimiento = new brinoria.objetos.ewtablelayoutpanel();
            this.lblFechaSolicitudConsentimiento = new brinoria.objetos.ewlabel();
            this.gestdocRgpdFileIDFSOL = new gardenix.rgpd.Visual.UserControls.GestdocRgpdFile();
            this.tpSupresion = new System.Windows.Forms.TabPage();
            this._oTableSupresionPrincipal = new brinoria.objetos.ewtablelayoutpanel();
            this.TituloSolicitudSupresion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oTableSupresion = new brinoria.objetos.ewtablelayoutpanel();
            this.chkNoEnviarComunicados = new brinoria.objetos.ewcheckbox();
            this.gestdocRgpdFileIDFRECSO = new gardenix.rgpd.Visual.UserControls.GestdocRgpdFile();
            this.gestdocRgpdFileIDFSOLSU = new gardenix.rgpd.Visual.UserControls.GestdocRgpdFile();
            this.lblFechaAcuseReciboSolicitudSupresion = new brinoria.objetos.ewlabel();
            this._oFechaAcuseReciboSolicitudSupresion = new brinoria.objetos.ewdate();
            this._oPanelMotivoSupresion = new brinoria.objetos.ewpanel();
            this.FiltroMotivoSupresion = new gardenix.rgpd.Visual.UserControls.txtmotisupr();
            this._oTableAnonimizacion = new brinoria.objetos.ewtablelayoutpanel();
            this._oFechaPropuestaAnonimizacion = new brinoria.objetos.ewdate();
            this.lblFechaPropuestaAnonimizacion = new brinoria.objetos.ewlabel();
            this.TituloAnonimizacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btRealizarSupresion = new brinoria.objetos.ewbutton();
            this.tpPortabilidad = new System.Windows.Forms.TabPage();
            this._oTablePortabilidadPpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oTableDerechoAcceso = new brinoria.objetos.ewtablelayoutpanel();
            this.gestdocRgpdFileIDFCONAC = new gardenix.rgpd.Visual.UserControls.GestdocRgpdFile();
            this.gestdocRgpdFileIDFSOLAC = new gardenix.rgpd.Visual.UserControls.GestdocRgpdFile();
            this._oFechaSolicitudAcceso = new brinoria.objetos.ewdate();
            this.lblFechaSolicitudAcceso = new brinoria.objetos.ewlabel();
            this.lblFechaEmisionAcceso = new brinoria.objetos.ewlabel();
            this._oFechaEmisionAcceso = new brinoria.objetos.ewdate();
            this.TituloSolicitudAcceso = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.TituloPortabilidad = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oTableEmisionPortabilidad = new brinoria.objetos.ewtablelayoutpanel();
            this.gestdocRgpdFileIDFEMIPO = new gardenix.rgpd.Visual.UserControls.GestdocRgpdFile();
            this._oTableSolicitudPortabilidad = new brinoria.objetos.ewtablelayoutpanel();
            this.lblFechaSolicitudPortabilidad = new brinoria.objetos.ewlabel();
            this._oFechaSolicitudPortabilidad = new brinoria.objetos.ewdate();
            this.gestdocRgpdFileIDFPORTA = new gardenix.rgpd.Visual.UserControls.GestdocRgpdFile();
            this.tpInformes = new System.Windows.Forms.TabPage();
            this._oTableRegistroActividad = new brinoria.objetos.ewtablelayoutpanel();
            this.TituloRegistroActividad = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oGridRegistroActividad = new brinoria.objetos.ewgrid();
            this.lblOrigenDatos = new brinoria.objetos.ewlabel();
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelCodigo = new brinoria.objetos.ewpanel();
            this._oPanelEntidad = new brinoria.objetos.ewpanel();
            this.lblEntidad = new brinoria.objetos.ewlabel();
            this.FiltroEntidad = new gardenix.rgpd.Visual.UserControls.txtentidad_c();
            this.ewlabelCODIGOrgpd = new brinoria.objetos.ewlabel();
            this.gestdocRgpdFileConsentimiento = new gardenix.rgpd.Visual.UserControls.GestdocRgpdFile();
            this.FiltroTxtentidad_c = new gardenix.rgpd.Visual.UserControls.txtentidad_c();
            this.tpTratamientoEntidad.SuspendLayout();
            this.tpDatosPersonales.SuspendLayout();
            this._oTableTratamiento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oGridResumen)).BeginInit();
            this.ewPanelTitulo1.SuspendLayout();
            this.TituloDatosPersonales.SuspendLayout();
            this.tpConsentimiento.SuspendLayout();
            this._oTableConssentimientoPpal.SuspendLayout();
            this._oTableFechasTratamiento.SuspendLayout();
            this.TituloUsoConsentimiento.SuspendLayout();
            this._oTableConsentimientoRecibido.SuspendLayout();
            this.TituloConsentimientoRecibido.SuspendLayout();
            this._oTableUsoDatos.SuspendLayout();
            this._oPanelOrigenDatos.SuspendLayout();
            this.TituloSolicitudConsentimiento.SuspendLayout();
            this._oTableSolicitudConsentimiento.SuspendLayout();
            this.tpSupresion.SuspendLayout();
            this._oTableSupresionPrincipal.SuspendLayout();
            this.TituloSolicitudSupresion.SuspendLayout();
            this._oTableSupresion.SuspendLayout();
            this._oPanelMotivoSupresion.SuspendLayout();
            this._oTableAnonimizacion.SuspendLayout();
            this.TituloAnonimizacion.SuspendLayout();
            this.tpPortabilidad.SuspendLayout();
            this._oTablePortabilidadPpal.SuspendLayout();
            this._oTableDerechoAcceso.SuspendLayout();
            this.TituloSolicitudAcceso.SuspendLayout();
            this.TituloPortabilidad.SuspendLayout();
            this._oTableEmisionPortabilidad.SuspendLayout();
            this._oTableSolicitudPortabilidad.SuspendLayout();
            this.tpInformes.SuspendLayout();
            this._oTableRegistroActividad.SuspendLayout();
            this.TituloRegistroActividad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oGridRegistroActividad)).BeginInit();
            this._oTablePpal.SuspendLayout();
            this._oPanelCodigo.SuspendLayout();
            this._oPanelEntidad.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCodigo.Location = new System.Drawing.Point(5, 5);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(54, 17);
            this.lblCodigo.TabIndex = 0;
            this.lblCodigo.Text = "Código:";
            // 
            // chkTratamiento
            // 
            this.chkTratamiento._GuardarEnSettings = false;
            this.chkTratamiento._OpcionConfiguracion = "";
            this.chkTratamiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkTratamiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkTratamiento.AutoSize = true;
            this._oTableTratamiento.SetColumnSpan(this.chkTratamiento, 2);
            this.chkTratamiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkTratamiento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkTratamiento.Location = new System.Drawing.Point(3, 72);
            this.chkTratamiento.Name = "chkTratamiento";
            this.chkTratamiento.Padding = new System.Windows.Forms.Padding(5);
            this.chkTratamiento.Size = new System.Drawing.Size(198, 31);
            this.chkTratamiento.TabIndex = 0;
            this.chkTratamiento.Text = "Gestionar datos personales";
            this.chkTratamiento.UseVisualStyleBackColor = true;
            // 
            // lblInteresado
            // 
            this.lblInteresado.AutoSize = true;
            this.lblInteresado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInteresado.Location = new System.Drawing.Point(3, 106);
            this.lblInteresado.Name = "lblInteresado";
            this.lblInteresado.Padding = new System.Windows.Forms.Padding(5);
            this.lblInteresado.Size = new System.Drawing.Size(83, 27);
            this.lblInteresado.TabIndex = 1;
            this.lblInteresado.Text = "Interesado:";
            // 
            // txtInteresado
            // 
            this.txtInteresado._CanChangeStyle = false;
            this.txtInteresado._ErrorValidation = false;
            this.txtInteresado._NoMostrarTecladoTactil = false;
            this.txtInteresado._PasswordChar = '\0';
            this.txtInteresado._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtInteresado._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtInteresado._SoloNumeros = false;
            this.txtInteresado._Tactil_Teclat_Numeric = false;
            this.txtInteresado._Tooltip = "";
            this.txtInteresado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtInteresado.Location = new System.Drawing.Point(92, 109);
            this.txtInteresado.MaxLength = 0;
            this.txtInteresado.Name = "txtInteresado";
            this.txtInteresado.Size = new System.Drawing.Size(460, 24);
            this.txtInteresado.TabIndex = 2;
            // 
            // _oFechaSolicitud
            // 
            this._oFechaSolicitud._ErrorValidation = false;
            this._oFechaSolicitud._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaSolicitud._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaSolicitud._Intervalo_Ejercicio = false;
            this._oFechaSolicitud.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaSolicitud.Font = new System.Drawing.Font("Segoe UI", 9.099998F);
            this._oFechaSolicitud.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaSolicitud.Location = new System.Drawing.Point(205, 3);
            this._oFechaSolicitud.Name = "_oFechaSolicitud";
            this._oFechaSolicitud.Size = new System.Drawing.Size(120, 24);
            this._oFechaSolicitud.TabIndex = 1;
            // 
            // _oFechaLimiteConsentimiento
            // 
            this._oFechaLimiteConsentimiento._ErrorValidation = false;
            this._oFechaLimiteConsentimiento._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaLimiteConsentimiento._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaLimiteConsentimiento._Intervalo_Ejercicio = false;
            this._oFechaLimiteConsentimiento.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaLimiteConsentimiento.Font = new System.Drawing.Font("Segoe UI", 9.199999F);
            this._oFechaLimiteConsentimiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaLimiteConsentimiento.Location = new System.Drawing.Point(447, 3);
            this._oFechaLimiteConsentimiento.Name = "_oFechaLimiteConsentimiento";
            this._oFechaLimiteConsentimiento.Size = new System.Drawing.Size(120, 24);
            this._oFechaLimiteConsentimiento.TabIndex = 1;
            // 
            // lblOrigen
            // 
            this.lblOrigen.AutoSize = true;
            this.lblOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOrigen.Location = new System.Drawing.Point(3, 6);
            this.lblOrigen.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblOrigen.Name = "lblOrigen";
            this.lblOrigen.Padding = new System.Windows.Forms.Padding(5);
            this.lblOrigen.Size = new System.Drawing.Size(138, 27);
            this.lblOrigen.TabIndex = 7;
            this.lblOrigen.Text = "Orígen de los datos:";
            // 
            // ewcheckboxPUBLICIDrgpd
            // 
            this.ewcheckboxPUBLICIDrgpd._GuardarEnSettings = false;
            this.ewcheckboxPUBLICIDrgpd._OpcionConfiguracion = "";
            this.ewcheckboxPUBLICIDrgpd._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxPUBLICIDrgpd._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxPUBLICIDrgpd.AutoSize = true;
            this.ewcheckboxPUBLICIDrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxPUBLICIDrgpd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckboxPUBLICIDrgpd.Location = new System.Drawing.Point(3, 3);
            this.ewcheckboxPUBLICIDrgpd.Name = "ewcheckboxPUBLICIDrgpd";
            this.ewcheckboxPUBLICIDrgpd.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.ewcheckboxPUBLICIDrgpd.Size = new System.Drawing.Size(133, 26);
            this.ewcheckboxPUBLICIDrgpd.TabIndex = 0;
            this.ewcheckboxPUBLICIDrgpd.Text = "Envío publicidad";
            this.ewcheckboxPUBLICIDrgpd.UseVisualStyleBackColor = true;
            // 
            // chkAutorizaCesionDatos
            // 
            this.chkAutorizaCesionDatos._GuardarEnSettings = false;
            this.chkAutorizaCesionDatos._OpcionConfiguracion = "";
            this.chkAutorizaCesionDatos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkAutorizaCesionDatos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkAutorizaCesionDatos.AutoSize = true;
            this.chkAutorizaCesionDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkAutorizaCesionDatos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkAutorizaCesionDatos.Location = new System.Drawing.Point(3, 35);
            this.chkAutorizaCesionDatos.Name = "chkAutorizaCesionDatos";
            this.chkAutorizaCesionDatos.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.chkAutorizaCesionDatos.Size = new System.Drawing.Size(182, 26);
            this.chkAutorizaCesionDatos.TabIndex = 1;
            this.chkAutorizaCesionDatos.Text = "Autoriza cesión de datos";
            this.chkAutorizaCesionDatos.UseVisualStyleBackColor = true;
            // 
            // lblAutorizaCesionDatos
            // 
            this.lblAutorizaCesionDatos.AutoSize = true;
            this.lblAutorizaCesionDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAutorizaCesionDatos.Location = new System.Drawing.Point(3, 64);
            this.lblAutorizaCesionDatos.Name = "lblAutorizaCesionDatos";
            this.lblAutorizaCesionDatos.Padding = new System.Windows.Forms.Padding(5);
            this.lblAutorizaCesionDatos.Size = new System.Drawing.Size(188, 27);
            this.lblAutorizaCesionDatos.TabIndex = 2;
            this.lblAutorizaCesionDatos.Text = "Destinatario cesión de datos:";
            // 
            // txtAutorizaCesionDatos
            // 
            this.txtAutorizaCesionDatos._CanChangeStyle = false;
            this.txtAutorizaCesionDatos._ErrorValidation = false;
            this.txtAutorizaCesionDatos._NoMostrarTecladoTactil = false;
            this.txtAutorizaCesionDatos._PasswordChar = '\0';
            this.txtAutorizaCesionDatos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAutorizaCesionDatos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtAutorizaCesionDatos._SoloNumeros = false;
            this.txtAutorizaCesionDatos._Tactil_Teclat_Numeric = false;
            this.txtAutorizaCesionDatos._Tooltip = "";
            this.txtAutorizaCesionDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAutorizaCesionDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAutorizaCesionDatos.Location = new System.Drawing.Point(257, 67);
            this.txtAutorizaCesionDatos.MaxLength = 0;
            this.txtAutorizaCesionDatos.Multiline = true;
            this.txtAutorizaCesionDatos.Name = "txtAutorizaCesionDatos";
            this.txtAutorizaCesionDatos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAutorizaCesionDatos.Size = new System.Drawing.Size(310, 42);
            this.txtAutorizaCesionDatos.TabIndex = 3;
            // 
            // chkTransferenciaInternacional
            // 
            this.chkTransferenciaInternacional._GuardarEnSettings = false;
            this.chkTransferenciaInternacional._OpcionConfiguracion = "";
            this.chkTransferenciaInternacional._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkTransferenciaInternacional._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkTransferenciaInternacional.AutoSize = true;
            this.chkTransferenciaInternacional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkTransferenciaInternacional.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkTransferenciaInternacional.Location = new System.Drawing.Point(3, 115);
            this.chkTransferenciaInternacional.Name = "chkTransferenciaInternacional";
            this.chkTransferenciaInternacional.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.chkTransferenciaInternacional.Size = new System.Drawing.Size(192, 26);
            this.chkTransferenciaInternacional.TabIndex = 4;
            this.chkTransferenciaInternacional.Text = "Transferencia internacional";
            this.chkTransferenciaInternacional.UseVisualStyleBackColor = true;
            // 
            // lblTransferenciaInternacional
            // 
            this.lblTransferenciaInternacional.AutoSize = true;
            this.lblTransferenciaInternacional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTransferenciaInternacional.Location = new System.Drawing.Point(3, 144);
            this.lblTransferenciaInternacional.Name = "lblTransferenciaInternacional";
            this.lblTransferenciaInternacional.Padding = new System.Windows.Forms.Padding(5);
            this.lblTransferenciaInternacional.Size = new System.Drawing.Size(248, 27);
            this.lblTransferenciaInternacional.TabIndex = 5;
            this.lblTransferenciaInternacional.Text = "Destinatario transferencia internacional:";
            // 
            // txtTransferenciaInternacional
            // 
            this.txtTransferenciaInternacional._CanChangeStyle = false;
            this.txtTransferenciaInternacional._ErrorValidation = false;
            this.txtTransferenciaInternacional._NoMostrarTecladoTactil = false;
            this.txtTransferenciaInternacional._PasswordChar = '\0';
            this.txtTransferenciaInternacional._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTransferenciaInternacional._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTransferenciaInternacional._SoloNumeros = false;
            this.txtTransferenciaInternacional._Tactil_Teclat_Numeric = false;
            this.txtTransferenciaInternacional._Tooltip = "";
            this.txtTransferenciaInternacional.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTransferenciaInternacional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTransferenciaInternacional.Location = new System.Drawing.Point(257, 147);
            this.txtTransferenciaInternacional.MaxLength = 0;
            this.txtTransferenciaInternacional.Multiline = true;
            this.txtTransferenciaInternacional.Name = "txtTransferenciaInternacional";
            this.txtTransferenciaInternacional.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTransferenciaInternacional.Size = new System.Drawing.Size(310, 42);
            this.txtTransferenciaInternacional.TabIndex = 6;
            // 
            // ewlabelCODSUPRrgpd
            // 
            this.ewlabelCODSUPRrgpd.AutoSize = true;
            this.ewlabelCODSUPRrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCODSUPRrgpd.Location = new System.Drawing.Point(1, 5);
            this.ewlabelCODSUPRrgpd.Name = "ewlabelCODSUPRrgpd";
            this.ewlabelCODSUPRrgpd.Padding = new System.Windows.Forms.Padding(5);
            this.ewlabelCODSUPRrgpd.Size = new System.Drawing.Size(123, 27);
            this.ewlabelCODSUPRrgpd.TabIndex = 3;
            this.ewlabelCODSUPRrgpd.Text = "Motivo supresión:";
            // 
            // lblFechaSolicitudSupresion
            // 
            this.lblFechaSolicitudSupresion.AutoSize = true;
            this.lblFechaSolicitudSupresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaSolicitudSupresion.Location = new System.Drawing.Point(3, 0);
            this.lblFechaSolicitudSupresion.Name = "lblFechaSolicitudSupresion";
            this.lblFechaSolicitudSupresion.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaSolicitudSupresion.Size = new System.Drawing.Size(165, 23);
            this.lblFechaSolicitudSupresion.TabIndex = 1;
            this.lblFechaSolicitudSupresion.Text = "Fecha solicitud supresión:";
            // 
            // _oFechaSolicitudSupresion
            // 
            this._oFechaSolicitudSupresion._ErrorValidation = false;
            this._oFechaSolicitudSupresion._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaSolicitudSupresion._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaSolicitudSupresion._Intervalo_Ejercicio = false;
            this._oFechaSolicitudSupresion.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaSolicitudSupresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oFechaSolicitudSupresion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaSolicitudSupresion.Location = new System.Drawing.Point(207, 3);
            this._oFechaSolicitudSupresion.Name = "_oFechaSolicitudSupresion";
            this._oFechaSolicitudSupresion.Size = new System.Drawing.Size(120, 24);
            this._oFechaSolicitudSupresion.TabIndex = 2;
            // 
            // lblFechaInicioBloqueo
            // 
            this.lblFechaInicioBloqueo.AutoSize = true;
            this.lblFechaInicioBloqueo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaInicioBloqueo.Location = new System.Drawing.Point(3, 210);
            this.lblFechaInicioBloqueo.Name = "lblFechaInicioBloqueo";
            this.lblFechaInicioBloqueo.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaInicioBloqueo.Size = new System.Drawing.Size(139, 23);
            this.lblFechaInicioBloqueo.TabIndex = 1;
            this.lblFechaInicioBloqueo.Text = "Fecha inicio bloqueo:";
            // 
            // _oFechaInicioBloqueo
            // 
            this._oFechaInicioBloqueo._ErrorValidation = false;
            this._oFechaInicioBloqueo._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaInicioBloqueo._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaInicioBloqueo._Intervalo_Ejercicio = false;
            this._oFechaInicioBloqueo.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaInicioBloqueo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oFechaInicioBloqueo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaInicioBloqueo.Location = new System.Drawing.Point(207, 213);
            this._oFechaInicioBloqueo.Name = "_oFechaInicioBloqueo";
            this._oFechaInicioBloqueo.Size = new System.Drawing.Size(120, 24);
            this._oFechaInicioBloqueo.TabIndex = 2;
            // 
            // chkDatosSuprimidos
            // 
            this.chkDatosSuprimidos._GuardarEnSettings = false;
            this.chkDatosSuprimidos._OpcionConfiguracion = "";
            this.chkDatosSuprimidos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkDatosSuprimidos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkDatosSuprimidos.AutoSize = true;
            this.chkDatosSuprimidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkDatosSuprimidos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkDatosSuprimidos.Location = new System.Drawing.Point(3, 96);
            this.chkDatosSuprimidos.Name = "chkDatosSuprimidos";
            this.chkDatosSuprimidos.Padding = new System.Windows.Forms.Padding(5);
            this.chkDatosSuprimidos.Size = new System.Drawing.Size(140, 31);
            this.chkDatosSuprimidos.TabIndex = 3;
            this.chkDatosSuprimidos.Text = "Datos suprimidos";
            this.chkDatosSuprimidos.UseVisualStyleBackColor = true;
            // 
            // lblFechaEmisionPortabilidad
            // 
            this.lblFechaEmisionPortabilidad.AutoSize = true;
            this.lblFechaEmisionPortabilidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaEmisionPortabilidad.Location = new System.Drawing.Point(3, 0);
            this.lblFechaEmisionPortabilidad.Name = "lblFechaEmisionPortabilidad";
            this.lblFechaEmisionPortabilidad.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaEmisionPortabilidad.Size = new System.Drawing.Size(177, 23);
            this.lblFechaEmisionPortabilidad.TabIndex = 1;
            this.lblFechaEmisionPortabilidad.Text = "Fecha emisión portabilidad:";
            // 
            // _oFechaEmisionPortabilidad
            // 
            this._oFechaEmisionPortabilidad._ErrorValidation = false;
            this._oFechaEmisionPortabilidad._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaEmisionPortabilidad._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaEmisionPortabilidad._Intervalo_Ejercicio = false;
            this._oFechaEmisionPortabilidad.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaEmisionPortabilidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oFechaEmisionPortabilidad.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaEmisionPortabilidad.Location = new System.Drawing.Point(186, 3);
            this._oFechaEmisionPortabilidad.Name = "_oFechaEmisionPortabilidad";
            this._oFechaEmisionPortabilidad.Size = new System.Drawing.Size(120, 24);
            this._oFechaEmisionPortabilidad.TabIndex = 2;
            // 
            // tpTratamientoEntidad
            // 
            this.tpTratamientoEntidad._NavegacionTeclasEspeciales = false;
            this.tpTratamientoEntidad._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.tpTratamientoEntidad._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.tpTratamientoEntidad.Controls.Add(this.tpDatosPersonales);
            this.tpTratamientoEntidad.Controls.Add(this.tpConsentimiento);
            this.tpTratamientoEntidad.Controls.Add(this.tpSupresion);
            this.tpTratamientoEntidad.Controls.Add(this.tpPortabilidad);
            this.tpTratamientoEntidad.Controls.Add(this.tpInformes);
            this.tpTratamientoEntidad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpTratamientoEntidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tpTratamientoEntidad.Location = new System.Drawing.Point(3, 66);
            this.tpTratamientoEntidad.Name = "tpTratamientoEntidad";
            this.tpTratamientoEntidad.SelectedIndex = 0;
            this.tpTratamientoEntidad.Size = new System.Drawing.Size(683, 321);
            this.tpTratamientoEntidad.TabIndex = 2;
            // 
            // tpDatosPersonales
            // 
            this.tpDatosPersonales.AutoScroll = true;
            this.tpDatosPersonales.BackColor = System.Drawing.SystemColors.Control;
            this.tpDatosPersonales.Controls.Add(this._oTableTratamiento);
            this.tpDatosPersonales.Location = new System.Drawing.Point(4, 25);
            this.tpDatosPersonales.Margin = new System.Windows.Forms.Padding(15);
            this.tpDatosPersonales.Name = "tpDatosPersonales";
            this.tpDatosPersonales.Padding = new System.Windows.Forms.Padding(3);
            this.tpDatosPersonales.Size = new System.Drawing.Size(675, 292);
            this.tpDatosPersonales.TabIndex = 0;
            this.tpDatosPersonales.Text = "General";
            // 
            // _oTableTratamiento
            // 
            this._oTableTratamiento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oTableTratamiento.AutoSize = true;
            this._oTableTratamiento.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableTratamiento.ColumnCount = 2;
            this._oTableTratamiento.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableTratamiento.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableTratamiento.Controls.Add(this._oGridResumen, 0, 6);
            this._oTableTratamiento.Controls.Add(this.ewPanelTitulo1, 0, 5);
            this._oTableTratamiento.Controls.Add(this.TituloDatosPersonales, 0, 0);
            this._oTableTratamiento.Controls.Add(this.chkTratamiento, 0, 2);
            this._oTableTratamiento.Controls.Add(this.txtInteresado, 1, 3);
            this._oTableTratamiento.Controls.Add(this.lblInteresado, 0, 3);
            this._oTableTratamiento.Controls.Add(this.lblInstrucciones, 0, 1);
            this._oTableTratamiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableTratamiento.Location = new System.Drawing.Point(10, 15);
            this._oTableTratamiento.MinimumSize = new System.Drawing.Size(647, 0);
            this._oTableTratamiento.Name = "_oTableTratamiento";
            this._oTableTratamiento.RowCount = 7;
            this._oTableTratamiento.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._oTableTratamiento.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableTratamiento.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableTratamiento.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableTratamiento.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._oTableTratamiento.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._oTableTratamiento.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 360F));
            this._oTableTratamiento.Size = new System.Drawing.Size(647, 531);
            this._oTableTratamiento.TabIndex = 0;
            // 
            // _oGridResumen
            // 
            this._oGridResumen._BackgroundColor = System.Drawing.SystemColors.Window;
            this._oGridResumen.BackgroundColor = System.Drawing.SystemColors.Window;
            this._oGridResumen.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._oGridResumen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._oTableTratamiento.SetColumnSpan(this._oGridResumen, 2);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._oGridResumen.DefaultCellStyle = dataGridViewCellStyle1;
            this._oGridResumen.EnableHeadersVisualStyles = false;
            this._oGridResumen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oGridResumen.Location = new System.Drawing.Point(3, 174);
            this._oGridResumen.Name = "_oGridResumen";
            this._oGridResumen.RowHeadersVisible = false;
            this._oGridResumen.Size = new System.Drawing.Size(473, 340);
            this._oGridResumen.TabIndex = 0;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(647, 25);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Resumen de estado del RGPD/LOPDGDD";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this._oTableTratamiento.SetColumnSpan(this.ewPanelTitulo1, 2);
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 146);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(647, 25);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // TituloDatosPersonales
            // 
            this.TituloDatosPersonales._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloDatosPersonales._Panel.Name = "_Panel";
            this.TituloDatosPersonales._Panel.Size = new System.Drawing.Size(200, 136);
            this.TituloDatosPersonales._Panel.TabIndex = 1;
            this.TituloDatosPersonales._Titulo = "Detalle datos personales";
            this.TituloDatosPersonales.AllowDrop = true;
            this.TituloDatosPersonales.BackColor = System.Drawing.SystemColors.Control;
            this._oTableTratamiento.SetColumnSpan(this.TituloDatosPersonales, 2);
            this.TituloDatosPersonales.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloDatosPersonales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDatosPersonales.Location = new System.Drawing.Point(0, 0);
            this.TituloDatosPersonales.Margin = new System.Windows.Forms.Padding(0);
            this.TituloDatosPersonales.Name = "TituloDatosPersonales";
            this.TituloDatosPersonales.Size = new System.Drawing.Size(647, 25);
            this.TituloDatosPersonales.TabIndex = 72;
            // 
            // lblInstrucciones
            // 
            this.lblInstrucciones._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Red;
            this.lblInstrucciones.AutoSize = true;
            this._oTableTratamiento.SetColumnSpan(this.lblInstrucciones, 2);
            this.lblInstrucciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInstrucciones.ForeColor = System.Drawing.Color.Red;
            this.lblInstrucciones.Location = new System.Drawing.Point(5, 30);
            this.lblInstrucciones.Margin = new System.Windows.Forms.Padding(5);
            this.lblInstrucciones.Name = "lblInstrucciones";
            this.lblInstrucciones.Size = new System.Drawing.Size(632, 34);
            this.lblInstrucciones.TabIndex = 73;
            this.lblInstrucciones.Text = "Para poder gestionar el consentimiento, supresión, acceso y el registro de actividad debe activar la casilla 'Gestionar datos personales'";
            // 
            // tpConsentimiento
            // 
            this.tpConsentimiento.AutoScroll = true;
            this.tpConsentimiento.BackColor = System.Drawing.SystemColors.Control;
            this.tpConsentimiento.Controls.Add(this._oTableConssentimientoPpal);
            this.tpConsentimiento.Location = new System.Drawing.Point(4, 25);
            this.tpConsentimiento.Name = "tpConsentimiento";
            this.tpConsentimiento.Size = new System.Drawing.Size(675, 292);
            this.tpConsentimiento.TabIndex = 1;
            this.tpConsentimiento.Text = "Consentimiento";
            // 
            // _oTableConssentimientoPpal
            // 
            this._oTableConssentimientoPpal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oTableConssentimientoPpal.AutoSize = true;
            this._oTableConssentimientoPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableConssentimientoPpal.ColumnCount = 1;
            this._oTableConssentimientoPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableConssentimientoPpal.Controls.Add(this._oTableFechasTratamiento, 0, 4);
            this._oTableConssentimientoPpal.Controls.Add(this.TituloUsoConsentimiento, 0, 3);
            this._oTableConssentimientoPpal.Controls.Add(this._oTableConsentimientoRecibido, 0, 2);
            this._oTableConssentimientoPpal.Controls.Add(this._oTableUsoDatos, 0, 5);
            this._oTableConssentimientoPpal.Controls.Add(this.TituloSolicitudConsentimiento, 0, 0);
            this._oTableConssentimientoPpal.Controls.Add(this._oTableSolicitudConsentimiento, 0, 1);
            this._oTableConssentimientoPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableConssentimientoPpal.Location = new System.Drawing.Point(7, 12);
            this._oTableConssentimientoPpal.Name = "_oTableConssentimientoPpal";
            this._oTableConssentimientoPpal.RowCount = 6;
            this._oTableConssentimientoPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._oTableConssentimientoPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableConssentimientoPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableConssentimientoPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._oTableConssentimientoPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableConssentimientoPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableConssentimientoPpal.Size = new System.Drawing.Size(570, 521);
            this._oTableConssentimientoPpal.TabIndex = 69;
            // 
            // _oTableFechasTratamiento
            // 
            this._oTableFechasTratamiento.ColumnCount = 5;
            this._oTableFechasTratamiento.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableFechasTratamiento.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this._oTableFechasTratamiento.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableFechasTratamiento.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableFechasTratamiento.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableFechasTratamiento.Controls.Add(this._oFechaAutorizacionTratamiento, 1, 0);
            this._oTableFechasTratamiento.Controls.Add(this.lblFechaAutorizacionTratamiento, 0, 0);
            this._oTableFechasTratamiento.Controls.Add(this.lblFechaLimiteConsentimiento, 3, 0);
            this._oTableFechasTratamiento.Controls.Add(this._oFechaLimiteConsentimiento, 4, 0);
            this._oTableFechasTratamiento.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oTableFechasTratamiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableFechasTratamiento.Location = new System.Drawing.Point(0, 251);
            this._oTableFechasTratamiento.Margin = new System.Windows.Forms.Padding(0);
            this._oTableFechasTratamiento.Name = "_oTableFechasTratamiento";
            this._oTableFechasTratamiento.RowCount = 1;
            this._oTableFechasTratamiento.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableFechasTratamiento.Size = new System.Drawing.Size(570, 37);
            this._oTableFechasTratamiento.TabIndex = 70;
            // 
            // _oFechaAutorizacionTratamiento
            // 
            this._oFechaAutorizacionTratamiento._ErrorValidation = false;
            this._oFechaAutorizacionTratamiento._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaAutorizacionTratamiento._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaAutorizacionTratamiento._Intervalo_Ejercicio = false;
            this._oFechaAutorizacionTratamiento.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaAutorizacionTratamiento.Font = new System.Drawing.Font("Segoe UI", 9.199999F);
            this._oFechaAutorizacionTratamiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaAutorizacionTratamiento.Location = new System.Drawing.Point(207, 3);
            this._oFechaAutorizacionTratamiento.Name = "_oFechaAutorizacionTratamiento";
            this._oFechaAutorizacionTratamiento.Size = new System.Drawing.Size(120, 24);
            this._oFechaAutorizacionTratamiento.TabIndex = 72;
            // 
            // lblFechaAutorizacionTratamiento
            // 
            this.lblFechaAutorizacionTratamiento.AutoSize = true;
            this.lblFechaAutorizacionTratamiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaAutorizacionTratamiento.Location = new System.Drawing.Point(3, 0);
            this.lblFechaAutorizacionTratamiento.Name = "lblFechaAutorizacionTratamiento";
            this.lblFechaAutorizacionTratamiento.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaAutorizacionTratamiento.Size = new System.Drawing.Size(198, 23);
            this.lblFechaAutorizacionTratamiento.TabIndex = 71;
            this.lblFechaAutorizacionTratamiento.Text = "Fecha autorización tratamiento:";
            // 
            // lblFechaLimiteConsentimiento
            // 
            this.lblFechaLimiteConsentimiento.AutoSize = true;
            this.lblFechaLimiteConsentimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaLimiteConsentimiento.Location = new System.Drawing.Point(283, 0);
            this.lblFechaLimiteConsentimiento.Name = "lblFechaLimiteConsentimiento";
            this.lblFechaLimiteConsentimiento.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaLimiteConsentimiento.Size = new System.Drawing.Size(158, 23);
            this.lblFechaLimiteConsentimiento.TabIndex = 0;
            this.lblFechaLimiteConsentimiento.Text = "Fecha límite tratamiento:";
            // 
            // TituloUsoConsentimiento
            // 
            this.TituloUsoConsentimiento._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloUsoConsentimiento._Panel.Name = "_Panel";
            this.TituloUsoConsentimiento._Panel.Size = new System.Drawing.Size(200, 136);
            this.TituloUsoConsentimiento._Panel.TabIndex = 1;
            this.TituloUsoConsentimiento._Titulo = "Detalle de uso del consentimiento recibido";
            this.TituloUsoConsentimiento.AllowDrop = true;
            this.TituloUsoConsentimiento.BackColor = System.Drawing.SystemColors.Control;
            this.TituloUsoConsentimiento.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloUsoConsentimiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloUsoConsentimiento.Location = new System.Drawing.Point(0, 226);
            this.TituloUsoConsentimiento.Margin = new System.Windows.Forms.Padding(0);
            this.TituloUsoConsentimiento.Name = "TituloUsoConsentimiento";
            this.TituloUsoConsentimiento.Size = new System.Drawing.Size(570, 20);
            this.TituloUsoConsentimiento.TabIndex = 4;
            // 
            // _oTableConsentimientoRecibido
            // 
            this._oTableConsentimientoRecibido.AutoSize = true;
            this._oTableConsentimientoRecibido.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableConsentimientoRecibido.ColumnCount = 2;
            this._oTableConsentimientoRecibido.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableConsentimientoRecibido.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableConsentimientoRecibido.Controls.Add(this._oFechaConsentimiento, 1, 1);
            this._oTableConsentimientoRecibido.Controls.Add(this.gestdocRgpdFileIDFCONS, 0, 2);
            this._oTableConsentimientoRecibido.Controls.Add(this.TituloConsentimientoRecibido, 0, 0);
            this._oTableConsentimientoRecibido.Controls.Add(this.lblFechaRecepcionConsentimiento, 0, 1);
            this._oTableConsentimientoRecibido.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oTableConsentimientoRecibido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableConsentimientoRecibido.Location = new System.Drawing.Point(3, 116);
            this._oTableConsentimientoRecibido.Name = "_oTableConsentimientoRecibido";
            this._oTableConsentimientoRecibido.RowCount = 3;
            this._oTableConsentimientoRecibido.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableConsentimientoRecibido.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableConsentimientoRecibido.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableConsentimientoRecibido.Size = new System.Drawing.Size(564, 107);
            this._oTableConsentimientoRecibido.TabIndex = 3;
            // 
            // _oFechaConsentimiento
            // 
            this._oFechaConsentimiento._ErrorValidation = false;
            this._oFechaConsentimiento._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaConsentimiento._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaConsentimiento._Intervalo_Ejercicio = false;
            this._oFechaConsentimiento.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaConsentimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oFechaConsentimiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaConsentimiento.Location = new System.Drawing.Point(214, 28);
            this._oFechaConsentimiento.Name = "_oFechaConsentimiento";
            this._oFechaConsentimiento.Size = new System.Drawing.Size(120, 24);
            this._oFechaConsentimiento.TabIndex = 5;
            // 
            // gestdocRgpdFileIDFCONS
            // 
            this.gestdocRgpdFileIDFCONS._IdFichero = 0;
            this.gestdocRgpdFileIDFCONS._ModoFuncionamiento = gardenix.rgpd.Visual.UserControls.eTipoFichero.ConcesionConsentimiento;
            this.gestdocRgpdFileIDFCONS._ReadOnly = false;
            this.gestdocRgpdFileIDFCONS.AutoSize = true;
            this.gestdocRgpdFileIDFCONS.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableConsentimientoRecibido.SetColumnSpan(this.gestdocRgpdFileIDFCONS, 2);
            this.gestdocRgpdFileIDFCONS.Location = new System.Drawing.Point(3, 58);
            this.gestdocRgpdFileIDFCONS.Name = "gestdocRgpdFileIDFCONS";
            this.gestdocRgpdFileIDFCONS.Size = new System.Drawing.Size(331, 46);
            this.gestdocRgpdFileIDFCONS.TabIndex = 2;
            // 
            // TituloConsentimientoRecibido
            // 
            this.TituloConsentimientoRecibido._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloConsentimientoRecibido._Panel.Name = "_Panel";
            this.TituloConsentimientoRecibido._Panel.Size = new System.Drawing.Size(200, 136);
            this.TituloConsentimientoRecibido._Panel.TabIndex = 1;
            this.TituloConsentimientoRecibido._Titulo = "Recepcion de consentimiento / Recogida de datos";
            this.TituloConsentimientoRecibido.AllowDrop = true;
            this.TituloConsentimientoRecibido.BackColor = System.Drawing.SystemColors.Control;
            this._oTableConsentimientoRecibido.SetColumnSpan(this.TituloConsentimientoRecibido, 2);
            this.TituloConsentimientoRecibido.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloConsentimientoRecibido.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloConsentimientoRecibido.Location = new System.Drawing.Point(0, 0);
            this.TituloConsentimientoRecibido.Margin = new System.Windows.Forms.Padding(0);
            this.TituloConsentimientoRecibido.Name = "TituloConsentimientoRecibido";
            this.TituloConsentimientoRecibido.Size = new System.Drawing.Size(564, 25);
            this.TituloConsentimientoRecibido.TabIndex = 2;
            // 
            // lblFechaRecepcionConsentimiento
            // 
            this.lblFechaRecepcionConsentimiento.AutoSize = true;
            this.lblFechaRecepcionConsentimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaRecepcionConsentimiento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFechaRecepcionConsentimiento.Location = new System.Drawing.Point(3, 25);
            this.lblFechaRecepcionConsentimiento.Name = "lblFechaRecepcionConsentimiento";
            this.lblFechaRecepcionConsentimiento.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaRecepcionConsentimiento.Size = new System.Drawing.Size(205, 23);
            this.lblFechaRecepcionConsentimiento.TabIndex = 4;
            this.lblFechaRecepcionConsentimiento.Text = "Fecha recepción consentimiento:";
            // 
            // _oTableUsoDatos
            // 
            this._oTableUsoDatos.AutoSize = true;
            this._oTableUsoDatos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableUsoDatos.ColumnCount = 2;
            this._oTableUsoDatos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableUsoDatos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableUsoDatos.Controls.Add(this._oPanelOrigenDatos, 0, 5);
            this._oTableUsoDatos.Controls.Add(this.ewcheckboxPUBLICIDrgpd, 0, 0);
            this._oTableUsoDatos.Controls.Add(this.lblTransferenciaInternacional, 0, 4);
            this._oTableUsoDatos.Controls.Add(this.chkAutorizaCesionDatos, 0, 1);
            this._oTableUsoDatos.Controls.Add(this.chkTransferenciaInternacional, 0, 3);
            this._oTableUsoDatos.Controls.Add(this.lblAutorizaCesionDatos, 0, 2);
            this._oTableUsoDatos.Controls.Add(this.txtAutorizaCesionDatos, 1, 2);
            this._oTableUsoDatos.Controls.Add(this.txtTransferenciaInternacional, 1, 4);
            this._oTableUsoDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oTableUsoDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableUsoDatos.Location = new System.Drawing.Point(0, 288);
            this._oTableUsoDatos.Margin = new System.Windows.Forms.Padding(0);
            this._oTableUsoDatos.Name = "_oTableUsoDatos";
            this._oTableUsoDatos.RowCount = 6;
            this._oTableUsoDatos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableUsoDatos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableUsoDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this._oTableUsoDatos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableUsoDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this._oTableUsoDatos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableUsoDatos.Size = new System.Drawing.Size(570, 233);
            this._oTableUsoDatos.TabIndex = 5;
            // 
            // _oPanelOrigenDatos
            // 
            this._oTableUsoDatos.SetColumnSpan(this._oPanelOrigenDatos, 2);
            this._oPanelOrigenDatos.Controls.Add(this.lblOrigen);
            this._oPanelOrigenDatos.Controls.Add(this.txtorigenDatos);
            this._oPanelOrigenDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelOrigenDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelOrigenDatos.Location = new System.Drawing.Point(0, 192);
            this._oPanelOrigenDatos.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelOrigenDatos.Name = "_oPanelOrigenDatos";
            this._oPanelOrigenDatos.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this._oPanelOrigenDatos.Size = new System.Drawing.Size(570, 41);
            this._oPanelOrigenDatos.TabIndex = 70;
            // 
            // txtorigenDatos
            // 
            this.txtorigenDatos._Alto_Despleg_Combo = 106;
            this.txtorigenDatos._Ancho_Despleg_Combo = 302;
            this.txtorigenDatos._AnchoCombo = 0;
            this.txtorigenDatos._Autoload_Mante_FirstValue = false;
            this.txtorigenDatos._CaracterAncho = ' ';
            this.txtorigenDatos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtorigenDatos._CrearManteSiCodigoNoExiste = true;
            this.txtorigenDatos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtorigenDatos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtorigenDatos._ListaTodosCodigos")));
            this.txtorigenDatos._Mante = "RGPDORIGEN";
            this.txtorigenDatos._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtorigenDatos._Mostrar_Mensaje = true;
            this.txtorigenDatos._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtorigenDatos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtorigenDatos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtorigenDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtorigenDatos.Location = new System.Drawing.Point(169, 8);
            this.txtorigenDatos.Margin = new System.Windows.Forms.Padding(2, 6, 2, 2);
            this.txtorigenDatos.Name = "txtorigenDatos";
            this.txtorigenDatos.Size = new System.Drawing.Size(386, 25);
            this.txtorigenDatos.TabIndex = 8;
            // 
            // TituloSolicitudConsentimiento
            // 
            this.TituloSolicitudConsentimiento._Panel.AllowDrop = true;
            this.TituloSolicitudConsentimiento._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloSolicitudConsentimiento._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TituloSolicitudConsentimiento._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloSolicitudConsentimiento._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloSolicitudConsentimiento._Panel.Name = "_Panel";
            this.TituloSolicitudConsentimiento._Panel.Size = new System.Drawing.Size(570, 25);
            this.TituloSolicitudConsentimiento._Panel.TabIndex = 1;
            this.TituloSolicitudConsentimiento._Titulo = "Solicitud de consentimiento / Recogida de datos";
            this.TituloSolicitudConsentimiento.AllowDrop = true;
            this.TituloSolicitudConsentimiento.BackColor = System.Drawing.SystemColors.Control;
            this.TituloSolicitudConsentimiento.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloSolicitudConsentimiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloSolicitudConsentimiento.Location = new System.Drawing.Point(0, 0);
            this.TituloSolicitudConsentimiento.Margin = new System.Windows.Forms.Padding(0);
            this.TituloSolicitudConsentimiento.Name = "TituloSolicitudConsentimiento";
            this.TituloSolicitudConsentimiento.Size = new System.Drawing.Size(570, 25);
            this.TituloSolicitudConsentimiento.TabIndex = 0;
            // 
            // _oTableSolicitudConsentimiento
            // 
            this._oTableSolicitudConsentimiento.AutoSize = true;
            this._oTableSolicitudConsentimiento.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableSolicitudConsentimiento.ColumnCount = 2;
            this._oTableSolicitudConsentimiento.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableSolicitudConsentimiento.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableSolicitudConsentimiento.Controls.Add(this._oFechaSolicitud, 1, 0);
            this._oTableSolicitudConsentimiento.Controls.Add(this.lblFechaSolicitudConsentimiento, 0, 0);
            this._oTableSolicitudConsentimiento.Controls.Add(this.gestdocRgpdFileIDFSOL, 0, 1);
            this._oTableSolicitudConsentimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableSolicitudConsentimiento.Location = new System.Drawing.Point(3, 28);
            this._oTableSolicitudConsentimiento.Name = "_oTableSolicitudConsentimiento";
            this._oTableSolicitudConsentimiento.RowCount = 2;
            this._oTableSolicitudConsentimiento.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSolicitudConsentimiento.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSolicitudConsentimiento.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._oTableSolicitudConsentimiento.Size = new System.Drawing.Size(328, 82);
            this._oTableSolicitudConsentimiento.TabIndex = 1;
            // 
            // lblFechaSolicitudConsentimiento
            // 
            this.lblFechaSolicitudConsentimiento.AutoSize = true;
            this.lblFechaSolicitudConsentimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaSolicitudConsentimiento.Location = new System.Drawing.Point(3, 0);
            this.lblFechaSolicitudConsentimiento.Name = "lblFechaSolicitudConsentimiento";
            this.lblFechaSolicitudConsentimiento.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaSolicitudConsentimiento.Size = new System.Drawing.Size(196, 23);
            this.lblFechaSolicitudConsentimiento.TabIndex = 0;
            this.lblFechaSolicitudConsentimiento.Text = "Fecha solicitud consentimiento:";
            // 
            // gestdocRgpdFileIDFSOL
            // 
            this.gestdocRgpdFileIDFSOL._IdFichero = 0;
            this.gestdocRgpdFileIDFSOL._ModoFuncionamiento = gardenix.rgpd.Visual.UserControls.eTipoFichero.SolicitudConsentimiento;
            this.gestdocRgpdFileIDFSOL._ReadOnly = false;
            this.gestdocRgpdFileIDFSOL.AutoSize = true;
            this.gestdocRgpdFileIDFSOL.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableSolicitudConsentimiento.SetColumnSpan(this.gestdocRgpdFileIDFSOL, 2);
            this.gestdocRgpdFileIDFSOL.Location = new System.Drawing.Point(3, 33);
            this.gestdocRgpdFileIDFSOL.Name = "gestdocRgpdFileIDFSOL";
            this.gestdocRgpdFileIDFSOL.Size = new System.Drawing.Size(248, 46);
            this.gestdocRgpdFileIDFSOL.TabIndex = 3;
            // 
            // tpSupresion
            // 
            this.tpSupresion.AutoScroll = true;
            this.tpSupresion.BackColor = System.Drawing.SystemColors.Control;
            this.tpSupresion.Controls.Add(this._oTableSupresionPrincipal);
            this.tpSupresion.Location = new System.Drawing.Point(4, 25);
            this.tpSupresion.Name = "tpSupresion";
            this.tpSupresion.Size = new System.Drawing.Size(675, 292);
            this.tpSupresion.TabIndex = 2;
            this.tpSupresion.Text = "Supresión/Bloqueo";
            // 
            // _oTableSupresionPrincipal
            // 
            this._oTableSupresionPrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oTableSupresionPrincipal.AutoSize = true;
            this._oTableSupresionPrincipal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableSupresionPrincipal.ColumnCount = 1;
            this._oTableSupresionPrincipal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableSupresionPrincipal.Controls.Add(this.TituloSolicitudSupresion, 0, 0);
            this._oTableSupresionPrincipal.Controls.Add(this._oTableSupresion, 0, 1);
            this._oTableSupresionPrincipal.Controls.Add(this._oTableAnonimizacion, 0, 2);
            this._oTableSupresionPrincipal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableSupresionPrincipal.Location = new System.Drawing.Point(10, 15);
            this._oTableSupresionPrincipal.Name = "_oTableSupresionPrincipal";
            this._oTableSupresionPrincipal.RowCount = 3;
            this._oTableSupresionPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._oTableSupresionPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSupresionPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSupresionPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._oTableSupresionPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._oTableSupresionPrincipal.Size = new System.Drawing.Size(576, 440);
            this._oTableSupresionPrincipal.TabIndex = 70;
            // 
            // TituloSolicitudSupresion
            // 
            this.TituloSolicitudSupresion._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloSolicitudSupresion._Panel.Name = "_Panel";
            this.TituloSolicitudSupresion._Panel.Size = new System.Drawing.Size(200, 136);
            this.TituloSolicitudSupresion._Panel.TabIndex = 1;
            this.TituloSolicitudSupresion._Titulo = "Derecho de supresión";
            this.TituloSolicitudSupresion.AllowDrop = true;
            this.TituloSolicitudSupresion.BackColor = System.Drawing.SystemColors.Control;
            this.TituloSolicitudSupresion.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloSolicitudSupresion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloSolicitudSupresion.Location = new System.Drawing.Point(0, 0);
            this.TituloSolicitudSupresion.Margin = new System.Windows.Forms.Padding(0);
            this.TituloSolicitudSupresion.Name = "TituloSolicitudSupresion";
            this.TituloSolicitudSupresion.Size = new System.Drawing.Size(576, 25);
            this.TituloSolicitudSupresion.TabIndex = 0;
            // 
            // _oTableSupresion
            // 
            this._oTableSupresion.AutoSize = true;
            this._oTableSupresion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableSupresion.ColumnCount = 2;
            this._oTableSupresion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableSupresion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableSupresion.Controls.Add(this.chkNoEnviarComunicados, 0, 7);
            this._oTableSupresion.Controls.Add(this._oFechaInicioBloqueo, 1, 6);
            this._oTableSupresion.Controls.Add(this.lblFechaInicioBloqueo, 0, 6);
            this._oTableSupresion.Controls.Add(this.gestdocRgpdFileIDFRECSO, 0, 5);
            this._oTableSupresion.Controls.Add(this._oFechaSolicitudSupresion, 1, 0);
            this._oTableSupresion.Controls.Add(this.lblFechaSolicitudSupresion, 0, 0);
            this._oTableSupresion.Controls.Add(this.gestdocRgpdFileIDFSOLSU, 1, 1);
            this._oTableSupresion.Controls.Add(this.lblFechaAcuseReciboSolicitudSupresion, 0, 4);
            this._oTableSupresion.Controls.Add(this._oFechaAcuseReciboSolicitudSupresion, 1, 4);
            this._oTableSupresion.Controls.Add(this._oPanelMotivoSupresion, 0, 3);
            this._oTableSupresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableSupresion.Location = new System.Drawing.Point(3, 28);
            this._oTableSupresion.Name = "_oTableSupresion";
            this._oTableSupresion.RowCount = 8;
            this._oTableSupresion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSupresion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSupresion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSupresion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSupresion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSupresion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSupresion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSupresion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSupresion.Size = new System.Drawing.Size(570, 273);
            this._oTableSupresion.TabIndex = 1;
            // 
            // chkNoEnviarComunicados
            // 
            this.chkNoEnviarComunicados._GuardarEnSettings = false;
            this.chkNoEnviarComunicados._OpcionConfiguracion = "";
            this.chkNoEnviarComunicados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkNoEnviarComunicados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkNoEnviarComunicados.AutoSize = true;
            this.chkNoEnviarComunicados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkNoEnviarComunicados.Location = new System.Drawing.Point(3, 243);
            this.chkNoEnviarComunicados.Name = "chkNoEnviarComunicados";
            this.chkNoEnviarComunicados.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.chkNoEnviarComunicados.Size = new System.Drawing.Size(173, 27);
            this.chkNoEnviarComunicados.TabIndex = 72;
            this.chkNoEnviarComunicados.Text = "No enviar comunicados";
            this.chkNoEnviarComunicados.UseVisualStyleBackColor = true;
            // 
            // gestdocRgpdFileIDFRECSO
            // 
            this.gestdocRgpdFileIDFRECSO._IdFichero = 0;
            this.gestdocRgpdFileIDFRECSO._ModoFuncionamiento = gardenix.rgpd.Visual.UserControls.eTipoFichero.ComunicadoRecepcionSolicitudSupresion;
            this.gestdocRgpdFileIDFRECSO._ReadOnly = false;
            this.gestdocRgpdFileIDFRECSO.AutoSize = true;
            this.gestdocRgpdFileIDFRECSO.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableSupresion.SetColumnSpan(this.gestdocRgpdFileIDFRECSO, 2);
            this.gestdocRgpdFileIDFRECSO.Location = new System.Drawing.Point(3, 161);
            this.gestdocRgpdFileIDFRECSO.Name = "gestdocRgpdFileIDFRECSO";
            this.gestdocRgpdFileIDFRECSO.Size = new System.Drawing.Size(240, 46);
            this.gestdocRgpdFileIDFRECSO.TabIndex = 8;
            // 
            // gestdocRgpdFileIDFSOLSU
            // 
            this.gestdocRgpdFileIDFSOLSU._IdFichero = 0;
            this.gestdocRgpdFileIDFSOLSU._ModoFuncionamiento = gardenix.rgpd.Visual.UserControls.eTipoFichero.SupresionConsentimiento;
            this.gestdocRgpdFileIDFSOLSU._ReadOnly = false;
            this.gestdocRgpdFileIDFSOLSU.AutoSize = true;
            this.gestdocRgpdFileIDFSOLSU.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableSupresion.SetColumnSpan(this.gestdocRgpdFileIDFSOLSU, 2);
            this.gestdocRgpdFileIDFSOLSU.Location = new System.Drawing.Point(3, 33);
            this.gestdocRgpdFileIDFSOLSU.Name = "gestdocRgpdFileIDFSOLSU";
            this.gestdocRgpdFileIDFSOLSU.Size = new System.Drawing.Size(261, 46);
            this.gestdocRgpdFileIDFSOLSU.TabIndex = 5;
            // 
            // lblFechaAcuseReciboSolicitudSupresion
            // 
            this.lblFechaAcuseReciboSolicitudSupresion.AutoSize = true;
            this.lblFechaAcuseReciboSolicitudSupresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaAcuseReciboSolicitudSupresion.Location = new System.Drawing.Point(3, 128);
            this.lblFechaAcuseReciboSolicitudSupresion.Name = "lblFechaAcuseReciboSolicitudSupresion";
            this.lblFechaAcuseReciboSolicitudSupresion.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaAcuseReciboSolicitudSupresion.Size = new System.Drawing.Size(198, 23);
            this.lblFechaAcuseReciboSolicitudSupresion.TabIndex = 6;
            this.lblFechaAcuseReciboSolicitudSupresion.Text = "Fecha emisión acuse de recibo:";
            // 
            // _oFechaAcuseReciboSolicitudSupresion
            // 
            this._oFechaAcuseReciboSolicitudSupresion._ErrorValidation = false;
            this._oFechaAcuseReciboSolicitudSupresion._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaAcuseReciboSolicitudSupresion._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaAcuseReciboSolicitudSupresion._Intervalo_Ejercicio = false;
            this._oFechaAcuseReciboSolicitudSupresion.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaAcuseReciboSolicitudSupresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oFechaAcuseReciboSolicitudSupresion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaAcuseReciboSolicitudSupresion.Location = new System.Drawing.Point(207, 131);
            this._oFechaAcuseReciboSolicitudSupresion.Name = "_oFechaAcuseReciboSolicitudSupresion";
            this._oFechaAcuseReciboSolicitudSupresion.Size = new System.Drawing.Size(120, 24);
            this._oFechaAcuseReciboSolicitudSupresion.TabIndex = 7;
            // 
            // _oPanelMotivoSupresion
            // 
            this._oTableSupresion.SetColumnSpan(this._oPanelMotivoSupresion, 2);
            this._oPanelMotivoSupresion.Controls.Add(this.FiltroMotivoSupresion);
            this._oPanelMotivoSupresion.Controls.Add(this.ewlabelCODSUPRrgpd);
            this._oPanelMotivoSupresion.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelMotivoSupresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelMotivoSupresion.Location = new System.Drawing.Point(3, 85);
            this._oPanelMotivoSupresion.Name = "_oPanelMotivoSupresion";
            this._oPanelMotivoSupresion.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this._oPanelMotivoSupresion.Size = new System.Drawing.Size(564, 40);
            this._oPanelMotivoSupresion.TabIndex = 71;
            // 
            // FiltroMotivoSupresion
            // 
            this.FiltroMotivoSupresion._Alto_Despleg_Combo = 106;
            this.FiltroMotivoSupresion._Ancho_Despleg_Combo = 302;
            this.FiltroMotivoSupresion._AnchoCombo = 0;
            this.FiltroMotivoSupresion._Autoload_Mante_FirstValue = false;
            this.FiltroMotivoSupresion._CaracterAncho = ' ';
            this.FiltroMotivoSupresion._Consultar_Usuario_Seleccion_Multiple = true;
            this.FiltroMotivoSupresion._CrearManteSiCodigoNoExiste = true;
            this.FiltroMotivoSupresion._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FiltroMotivoSupresion._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("FiltroMotivoSupresion._ListaTodosCodigos")));
            this.FiltroMotivoSupresion._Mante = "RGPDMOTISUPR";
            this.FiltroMotivoSupresion._MensajeNoSePuedeCrear = "El código no es válido.";
            this.FiltroMotivoSupresion._Mostrar_Mensaje = true;
            this.FiltroMotivoSupresion._PermitirFiltradoAutomaticoTextoParcial = true;
            this.FiltroMotivoSupresion._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.FiltroMotivoSupresion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FiltroMotivoSupresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FiltroMotivoSupresion.Location = new System.Drawing.Point(148, 7);
            this.FiltroMotivoSupresion.Margin = new System.Windows.Forms.Padding(2);
            this.FiltroMotivoSupresion.Name = "FiltroMotivoSupresion";
            this.FiltroMotivoSupresion.Size = new System.Drawing.Size(405, 25);
            this.FiltroMotivoSupresion.TabIndex = 4;
            // 
            // _oTableAnonimizacion
            // 
            this._oTableAnonimizacion.AutoSize = true;
            this._oTableAnonimizacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableAnonimizacion.ColumnCount = 2;
            this._oTableAnonimizacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableAnonimizacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableAnonimizacion.Controls.Add(this._oFechaPropuestaAnonimizacion, 1, 1);
            this._oTableAnonimizacion.Controls.Add(this.lblFechaPropuestaAnonimizacion, 0, 1);
            this._oTableAnonimizacion.Controls.Add(this.TituloAnonimizacion, 0, 0);
            this._oTableAnonimizacion.Controls.Add(this.btRealizarSupresion, 0, 2);
            this._oTableAnonimizacion.Controls.Add(this.chkDatosSuprimidos, 0, 3);
            this._oTableAnonimizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableAnonimizacion.Location = new System.Drawing.Point(3, 307);
            this._oTableAnonimizacion.Name = "_oTableAnonimizacion";
            this._oTableAnonimizacion.RowCount = 4;
            this._oTableAnonimizacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._oTableAnonimizacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableAnonimizacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableAnonimizacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableAnonimizacion.Size = new System.Drawing.Size(570, 130);
            this._oTableAnonimizacion.TabIndex = 71;
            // 
            // _oFechaPropuestaAnonimizacion
            // 
            this._oFechaPropuestaAnonimizacion._ErrorValidation = false;
            this._oFechaPropuestaAnonimizacion._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaPropuestaAnonimizacion._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaPropuestaAnonimizacion._Intervalo_Ejercicio = false;
            this._oFechaPropuestaAnonimizacion.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaPropuestaAnonimizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oFechaPropuestaAnonimizacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaPropuestaAnonimizacion.Location = new System.Drawing.Point(212, 28);
            this._oFechaPropuestaAnonimizacion.Name = "_oFechaPropuestaAnonimizacion";
            this._oFechaPropuestaAnonimizacion.Size = new System.Drawing.Size(120, 24);
            this._oFechaPropuestaAnonimizacion.TabIndex = 7;
            // 
            // lblFechaPropuestaAnonimizacion
            // 
            this.lblFechaPropuestaAnonimizacion.AutoSize = true;
            this.lblFechaPropuestaAnonimizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaPropuestaAnonimizacion.Location = new System.Drawing.Point(3, 25);
            this.lblFechaPropuestaAnonimizacion.Name = "lblFechaPropuestaAnonimizacion";
            this.lblFechaPropuestaAnonimizacion.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaPropuestaAnonimizacion.Size = new System.Drawing.Size(203, 23);
            this.lblFechaPropuestaAnonimizacion.TabIndex = 4;
            this.lblFechaPropuestaAnonimizacion.Text = "Fecha propuesta anonimización:";
            // 
            // TituloAnonimizacion
            // 
            this.TituloAnonimizacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloAnonimizacion._Panel.Name = "_Panel";
            this.TituloAnonimizacion._Panel.Size = new System.Drawing.Size(200, 136);
            this.TituloAnonimizacion._Panel.TabIndex = 1;
            this.TituloAnonimizacion._Titulo = "Detalle anonimización";
            this.TituloAnonimizacion.AllowDrop = true;
            this.TituloAnonimizacion.BackColor = System.Drawing.SystemColors.Control;
            this._oTableAnonimizacion.SetColumnSpan(this.TituloAnonimizacion, 2);
            this.TituloAnonimizacion.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloAnonimizacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloAnonimizacion.Location = new System.Drawing.Point(0, 0);
            this.TituloAnonimizacion.Margin = new System.Windows.Forms.Padding(0);
            this.TituloAnonimizacion.Name = "TituloAnonimizacion";
            this.TituloAnonimizacion.Size = new System.Drawing.Size(570, 25);
            this.TituloAnonimizacion.TabIndex = 3;
            // 
            // btRealizarSupresion
            // 
            this.btRealizarSupresion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRealizarSupresion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRealizarSupresion._Tooltip = "";
            this.btRealizarSupresion.AutoSize = true;
            this.btRealizarSupresion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btRealizarSupresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRealizarSupresion.Location = new System.Drawing.Point(7, 58);
            this.btRealizarSupresion.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.btRealizarSupresion.MinimumSize = new System.Drawing.Size(181, 32);
            this.btRealizarSupresion.Name = "btRealizarSupresion";
            this.btRealizarSupresion.Size = new System.Drawing.Size(181, 32);
            this.btRealizarSupresion.TabIndex = 6;
            this.btRealizarSupresion.Text = "Realizar supresión de datos";
            this.btRealizarSupresion.UseVisualStyleBackColor = true;
            this.btRealizarSupresion.Click += new System.EventHandler(this.btRealizarSupresion_Click);
            // 
            // tpPortabilidad
            // 
            this.tpPortabilidad.AutoScroll = true;
            this.tpPortabilidad.BackColor = System.Drawing.SystemColors.Control;
            this.tpPortabilidad.Controls.Add(this._oTablePortabilidadPpal);
            this.tpPortabilidad.Location = new System.Drawing.Point(4, 25);
            this.tpPortabilidad.Name = "tpPortabilidad";
            this.tpPortabilidad.Size = new System.Drawing.Size(675, 292);
            this.tpPortabilidad.TabIndex = 3;
            this.tpPortabilidad.Text = "Acceso/Portabilidad";
            // 
            // _oTablePortabilidadPpal
            // 
            this._oTablePortabilidadPpal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oTablePortabilidadPpal.AutoSize = true;
            this._oTablePortabilidadPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTablePortabilidadPpal.ColumnCount = 1;
            this._oTablePortabilidadPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePortabilidadPpal.Controls.Add(this._oTableDerechoAcceso, 0, 1);
            this._oTablePortabilidadPpal.Controls.Add(this.TituloSolicitudAcceso, 0, 0);
            this._oTablePortabilidadPpal.Controls.Add(this.TituloPortabilidad, 0, 2);
            this._oTablePortabilidadPpal.Controls.Add(this._oTableEmisionPortabilidad, 0, 4);
            this._oTablePortabilidadPpal.Controls.Add(this._oTableSolicitudPortabilidad, 0, 3);
            this._oTablePortabilidadPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePortabilidadPpal.Location = new System.Drawing.Point(14, 15);
            this._oTablePortabilidadPpal.MinimumSize = new System.Drawing.Size(647, 306);
            this._oTablePortabilidadPpal.Name = "_oTablePortabilidadPpal";
            this._oTablePortabilidadPpal.RowCount = 6;
            this._oTablePortabilidadPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._oTablePortabilidadPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePortabilidadPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._oTablePortabilidadPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePortabilidadPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePortabilidadPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePortabilidadPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._oTablePortabilidadPpal.Size = new System.Drawing.Size(647, 396);
            this._oTablePortabilidadPpal.TabIndex = 73;
            // 
            // _oTableDerechoAcceso
            // 
            this._oTableDerechoAcceso.AutoSize = true;
            this._oTableDerechoAcceso.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableDerechoAcceso.ColumnCount = 2;
            this._oTableDerechoAcceso.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableDerechoAcceso.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableDerechoAcceso.Controls.Add(this.gestdocRgpdFileIDFCONAC, 0, 3);
            this._oTableDerechoAcceso.Controls.Add(this.gestdocRgpdFileIDFSOLAC, 0, 1);
            this._oTableDerechoAcceso.Controls.Add(this._oFechaSolicitudAcceso, 1, 0);
            this._oTableDerechoAcceso.Controls.Add(this.lblFechaSolicitudAcceso, 0, 0);
            this._oTableDerechoAcceso.Controls.Add(this.lblFechaEmisionAcceso, 0, 2);
            this._oTableDerechoAcceso.Controls.Add(this._oFechaEmisionAcceso, 1, 2);
            this._oTableDerechoAcceso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableDerechoAcceso.Location = new System.Drawing.Point(3, 28);
            this._oTableDerechoAcceso.Name = "_oTableDerechoAcceso";
            this._oTableDerechoAcceso.RowCount = 4;
            this._oTableDerechoAcceso.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableDerechoAcceso.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableDerechoAcceso.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableDerechoAcceso.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableDerechoAcceso.Size = new System.Drawing.Size(431, 164);
            this._oTableDerechoAcceso.TabIndex = 74;
            // 
            // gestdocRgpdFileIDFCONAC
            // 
            this.gestdocRgpdFileIDFCONAC._IdFichero = 0;
            this.gestdocRgpdFileIDFCONAC._ModoFuncionamiento = gardenix.rgpd.Visual.UserControls.eTipoFichero.DerechoAcceso;
            this.gestdocRgpdFileIDFCONAC._ReadOnly = false;
            this.gestdocRgpdFileIDFCONAC.AutoSize = true;
            this.gestdocRgpdFileIDFCONAC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableDerechoAcceso.SetColumnSpan(this.gestdocRgpdFileIDFCONAC, 2);
            this.gestdocRgpdFileIDFCONAC.Location = new System.Drawing.Point(3, 115);
            this.gestdocRgpdFileIDFCONAC.Name = "gestdocRgpdFileIDFCONAC";
            this.gestdocRgpdFileIDFCONAC.Size = new System.Drawing.Size(347, 46);
            this.gestdocRgpdFileIDFCONAC.TabIndex = 7;
            // 
            // gestdocRgpdFileIDFSOLAC
            // 
            this.gestdocRgpdFileIDFSOLAC._IdFichero = 0;
            this.gestdocRgpdFileIDFSOLAC._ModoFuncionamiento = gardenix.rgpd.Visual.UserControls.eTipoFichero.SolicitudAcceso;
            this.gestdocRgpdFileIDFSOLAC._ReadOnly = false;
            this.gestdocRgpdFileIDFSOLAC.AutoSize = true;
            this.gestdocRgpdFileIDFSOLAC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableDerechoAcceso.SetColumnSpan(this.gestdocRgpdFileIDFSOLAC, 2);
            this.gestdocRgpdFileIDFSOLAC.Location = new System.Drawing.Point(3, 33);
            this.gestdocRgpdFileIDFSOLAC.Name = "gestdocRgpdFileIDFSOLAC";
            this.gestdocRgpdFileIDFSOLAC.Size = new System.Drawing.Size(265, 46);
            this.gestdocRgpdFileIDFSOLAC.TabIndex = 4;
            // 
            // _oFechaSolicitudAcceso
            // 
            this._oFechaSolicitudAcceso._ErrorValidation = false;
            this._oFechaSolicitudAcceso._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaSolicitudAcceso._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaSolicitudAcceso._Intervalo_Ejercicio = false;
            this._oFechaSolicitudAcceso.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaSolicitudAcceso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oFechaSolicitudAcceso.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaSolicitudAcceso.Location = new System.Drawing.Point(308, 3);
            this._oFechaSolicitudAcceso.Name = "_oFechaSolicitudAcceso";
            this._oFechaSolicitudAcceso.Size = new System.Drawing.Size(120, 24);
            this._oFechaSolicitudAcceso.TabIndex = 4;
            // 
            // lblFechaSolicitudAcceso
            // 
            this.lblFechaSolicitudAcceso.AutoSize = true;
            this.lblFechaSolicitudAcceso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaSolicitudAcceso.Location = new System.Drawing.Point(3, 0);
            this.lblFechaSolicitudAcceso.Name = "lblFechaSolicitudAcceso";
            this.lblFechaSolicitudAcceso.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaSolicitudAcceso.Size = new System.Drawing.Size(299, 23);
            this.lblFechaSolicitudAcceso.TabIndex = 4;
            this.lblFechaSolicitudAcceso.Text = "Fecha recepción solicitud de derecho de acceso:";
            // 
            // lblFechaEmisionAcceso
            // 
            this.lblFechaEmisionAcceso.AutoSize = true;
            this.lblFechaEmisionAcceso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaEmisionAcceso.Location = new System.Drawing.Point(3, 82);
            this.lblFechaEmisionAcceso.Name = "lblFechaEmisionAcceso";
            this.lblFechaEmisionAcceso.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaEmisionAcceso.Size = new System.Drawing.Size(216, 23);
            this.lblFechaEmisionAcceso.TabIndex = 5;
            this.lblFechaEmisionAcceso.Text = "Fecha emisión derecho de acceso:";
            // 
            // _oFechaEmisionAcceso
            // 
            this._oFechaEmisionAcceso._ErrorValidation = false;
            this._oFechaEmisionAcceso._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaEmisionAcceso._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaEmisionAcceso._Intervalo_Ejercicio = false;
            this._oFechaEmisionAcceso.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaEmisionAcceso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oFechaEmisionAcceso.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaEmisionAcceso.Location = new System.Drawing.Point(308, 85);
            this._oFechaEmisionAcceso.Name = "_oFechaEmisionAcceso";
            this._oFechaEmisionAcceso.Size = new System.Drawing.Size(120, 24);
            this._oFechaEmisionAcceso.TabIndex = 6;
            // 
            // TituloSolicitudAcceso
            // 
            this.TituloSolicitudAcceso._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloSolicitudAcceso._Panel.Name = "_Panel";
            this.TituloSolicitudAcceso._Panel.Size = new System.Drawing.Size(200, 136);
            this.TituloSolicitudAcceso._Panel.TabIndex = 1;
            this.TituloSolicitudAcceso._Titulo = "Detalle acceso";
            this.TituloSolicitudAcceso.AllowDrop = true;
            this.TituloSolicitudAcceso.BackColor = System.Drawing.SystemColors.Control;
            this.TituloSolicitudAcceso.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloSolicitudAcceso.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloSolicitudAcceso.Location = new System.Drawing.Point(0, 0);
            this.TituloSolicitudAcceso.Margin = new System.Windows.Forms.Padding(0);
            this.TituloSolicitudAcceso.Name = "TituloSolicitudAcceso";
            this.TituloSolicitudAcceso.Size = new System.Drawing.Size(647, 25);
            this.TituloSolicitudAcceso.TabIndex = 2;
            // 
            // TituloPortabilidad
            // 
            this.TituloPortabilidad._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloPortabilidad._Panel.Name = "_Panel";
            this.TituloPortabilidad._Panel.Size = new System.Drawing.Size(200, 136);
            this.TituloPortabilidad._Panel.TabIndex = 1;
            this.TituloPortabilidad._Titulo = "Detalle de portabilidad";
            this.TituloPortabilidad.AllowDrop = true;
            this.TituloPortabilidad.BackColor = System.Drawing.SystemColors.Control;
            this.TituloPortabilidad.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloPortabilidad.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloPortabilidad.Location = new System.Drawing.Point(0, 195);
            this.TituloPortabilidad.Margin = new System.Windows.Forms.Padding(0);
            this.TituloPortabilidad.Name = "TituloPortabilidad";
            this.TituloPortabilidad.Size = new System.Drawing.Size(647, 25);
            this.TituloPortabilidad.TabIndex = 0;
            // 
            // _oTableEmisionPortabilidad
            // 
            this._oTableEmisionPortabilidad.AutoSize = true;
            this._oTableEmisionPortabilidad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableEmisionPortabilidad.ColumnCount = 2;
            this._oTableEmisionPortabilidad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableEmisionPortabilidad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableEmisionPortabilidad.Controls.Add(this.lblFechaEmisionPortabilidad, 0, 0);
            this._oTableEmisionPortabilidad.Controls.Add(this.gestdocRgpdFileIDFEMIPO, 0, 1);
            this._oTableEmisionPortabilidad.Controls.Add(this._oFechaEmisionPortabilidad, 1, 0);
            this._oTableEmisionPortabilidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableEmisionPortabilidad.Location = new System.Drawing.Point(3, 311);
            this._oTableEmisionPortabilidad.Name = "_oTableEmisionPortabilidad";
            this._oTableEmisionPortabilidad.RowCount = 2;
            this._oTableEmisionPortabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableEmisionPortabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableEmisionPortabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._oTableEmisionPortabilidad.Size = new System.Drawing.Size(309, 82);
            this._oTableEmisionPortabilidad.TabIndex = 3;
            // 
            // gestdocRgpdFileIDFEMIPO
            // 
            this.gestdocRgpdFileIDFEMIPO._IdFichero = 0;
            this.gestdocRgpdFileIDFEMIPO._ModoFuncionamiento = gardenix.rgpd.Visual.UserControls.eTipoFichero.ComunicadoEmisionProtabilidad;
            this.gestdocRgpdFileIDFEMIPO._ReadOnly = false;
            this.gestdocRgpdFileIDFEMIPO.AutoSize = true;
            this.gestdocRgpdFileIDFEMIPO.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableEmisionPortabilidad.SetColumnSpan(this.gestdocRgpdFileIDFEMIPO, 2);
            this.gestdocRgpdFileIDFEMIPO.Location = new System.Drawing.Point(3, 33);
            this.gestdocRgpdFileIDFEMIPO.Name = "gestdocRgpdFileIDFEMIPO";
            this.gestdocRgpdFileIDFEMIPO.Size = new System.Drawing.Size(236, 46);
            this.gestdocRgpdFileIDFEMIPO.TabIndex = 4;
            // 
            // _oTableSolicitudPortabilidad
            // 
            this._oTableSolicitudPortabilidad.AutoSize = true;
            this._oTableSolicitudPortabilidad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableSolicitudPortabilidad.ColumnCount = 2;
            this._oTableSolicitudPortabilidad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTableSolicitudPortabilidad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableSolicitudPortabilidad.Controls.Add(this.lblFechaSolicitudPortabilidad, 0, 0);
            this._oTableSolicitudPortabilidad.Controls.Add(this._oFechaSolicitudPortabilidad, 1, 0);
            this._oTableSolicitudPortabilidad.Controls.Add(this.gestdocRgpdFileIDFPORTA, 0, 1);
            this._oTableSolicitudPortabilidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableSolicitudPortabilidad.Location = new System.Drawing.Point(3, 223);
            this._oTableSolicitudPortabilidad.Name = "_oTableSolicitudPortabilidad";
            this._oTableSolicitudPortabilidad.RowCount = 2;
            this._oTableSolicitudPortabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSolicitudPortabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableSolicitudPortabilidad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._oTableSolicitudPortabilidad.Size = new System.Drawing.Size(312, 82);
            this._oTableSolicitudPortabilidad.TabIndex = 1;
            // 
            // lblFechaSolicitudPortabilidad
            // 
            this.lblFechaSolicitudPortabilidad.AutoSize = true;
            this.lblFechaSolicitudPortabilidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaSolicitudPortabilidad.Location = new System.Drawing.Point(3, 0);
            this.lblFechaSolicitudPortabilidad.Name = "lblFechaSolicitudPortabilidad";
            this.lblFechaSolicitudPortabilidad.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblFechaSolicitudPortabilidad.Size = new System.Drawing.Size(180, 23);
            this.lblFechaSolicitudPortabilidad.TabIndex = 1;
            this.lblFechaSolicitudPortabilidad.Text = "Fecha solicitud portabilidad:";
            // 
            // _oFechaSolicitudPortabilidad
            // 
            this._oFechaSolicitudPortabilidad._ErrorValidation = false;
            this._oFechaSolicitudPortabilidad._FechaFinIntervalo = new System.DateTime(0);
            this._oFechaSolicitudPortabilidad._FechaIniIntervalo = new System.DateTime(0);
            this._oFechaSolicitudPortabilidad._Intervalo_Ejercicio = false;
            this._oFechaSolicitudPortabilidad.CustomFormat = "dd'/'MM'/'yyyy";
            this._oFechaSolicitudPortabilidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oFechaSolicitudPortabilidad.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._oFechaSolicitudPortabilidad.Location = new System.Drawing.Point(189, 3);
            this._oFechaSolicitudPortabilidad.Name = "_oFechaSolicitudPortabilidad";
            this._oFechaSolicitudPortabilidad.Size = new System.Drawing.Size(120, 24);
            this._oFechaSolicitudPortabilidad.TabIndex = 2;
            // 
            // gestdocRgpdFileIDFPORTA
            // 
            this.gestdocRgpdFileIDFPORTA._IdFichero = 0;
            this.gestdocRgpdFileIDFPORTA._ModoFuncionamiento = gardenix.rgpd.Visual.UserControls.eTipoFichero.SolicitudPortabilidad;
            this.gestdocRgpdFileIDFPORTA._ReadOnly = false;
            this.gestdocRgpdFileIDFPORTA.AutoSize = true;
            this.gestdocRgpdFileIDFPORTA.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTableSolicitudPortabilidad.SetColumnSpan(this.gestdocRgpdFileIDFPORTA, 2);
            this.gestdocRgpdFileIDFPORTA.Location = new System.Drawing.Point(3, 33);
            this.gestdocRgpdFileIDFPORTA.Name = "gestdocRgpdFileIDFPORTA";
            this.gestdocRgpdFileIDFPORTA.Size = new System.Drawing.Size(297, 46);
            this.gestdocRgpdFileIDFPORTA.TabIndex = 3;
            // 
            // tpInformes
            // 
            this.tpInformes.AutoScroll = true;
            this.tpInformes.BackColor = System.Drawing.SystemColors.Control;
            this.tpInformes.Controls.Add(this._oTableRegistroActividad);
            this.tpInformes.Location = new System.Drawing.Point(4, 25);
            this.tpInformes.Name = "tpInformes";
            this.tpInformes.Size = new System.Drawing.Size(675, 292);
            this.tpInformes.TabIndex = 4;
            this.tpInformes.Text = "Registro de actividad";
            // 
            // _oTableRegistroActividad
            // 
            this._oTableRegistroActividad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oTableRegistroActividad.ColumnCount = 1;
            this._oTableRegistroActividad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableRegistroActividad.Controls.Add(this.TituloRegistroActividad, 0, 0);
            this._oTableRegistroActividad.Controls.Add(this._oGridRegistroActividad, 0, 1);
            this._oTableRegistroActividad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTableRegistroActividad.Location = new System.Drawing.Point(14, 15);
            this._oTableRegistroActividad.Name = "_oTableRegistroActividad";
            this._oTableRegistroActividad.RowCount = 2;
            this._oTableRegistroActividad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableRegistroActividad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableRegistroActividad.Size = new System.Drawing.Size(553, 431);
            this._oTableRegistroActividad.TabIndex = 2;
            // 
            // TituloRegistroActividad
            // 
            this.TituloRegistroActividad._Panel.AllowDrop = true;
            this.TituloRegistroActividad._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloRegistroActividad._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TituloRegistroActividad._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloRegistroActividad._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloRegistroActividad._Panel.Name = "_Panel";
            this.TituloRegistroActividad._Panel.Size = new System.Drawing.Size(553, 25);
            this.TituloRegistroActividad._Panel.TabIndex = 1;
            this.TituloRegistroActividad._Titulo = "Detalle del registro de actividad";
            this.TituloRegistroActividad.AllowDrop = true;
            this.TituloRegistroActividad.BackColor = System.Drawing.SystemColors.Control;
            this.TituloRegistroActividad.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloRegistroActividad.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloRegistroActividad.Location = new System.Drawing.Point(0, 0);
            this.TituloRegistroActividad.Margin = new System.Windows.Forms.Padding(0);
            this.TituloRegistroActividad.Name = "TituloRegistroActividad";
            this.TituloRegistroActividad.Size = new System.Drawing.Size(553, 25);
            this.TituloRegistroActividad.TabIndex = 1;
            // 
            // _oGridRegistroActividad
            // 
            this._oGridRegistroActividad._BackgroundColor = System.Drawing.SystemColors.Window;
            this._oGridRegistroActividad.BackgroundColor = System.Drawing.SystemColors.Window;
            this._oGridRegistroActividad.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._oGridRegistroActividad.DefaultCellStyle = dataGridViewCellStyle2;
            this._oGridRegistroActividad.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oGridRegistroActividad.EnableHeadersVisualStyles = false;
            this._oGridRegistroActividad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oGridRegistroActividad.Location = new System.Drawing.Point(3, 28);
            this._oGridRegistroActividad.Name = "_oGridRegistroActividad";
            this._oGridRegistroActividad.RowHeadersVisible = false;
            this._oGridRegistroActividad.Size = new System.Drawing.Size(547, 400);
            this._oGridRegistroActividad.TabIndex = 0;
            // 
            // lblOrigenDatos
            // 
            this.lblOrigenDatos.AutoSize = true;
            this.lblOrigenDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOrigenDatos.Location = new System.Drawing.Point(530, 427);
            this.lblOrigenDatos.Name = "lblOrigenDatos";
            this.lblOrigenDatos.Size = new System.Drawing.Size(68, 17);
            this.lblOrigenDatos.TabIndex = 19;
            this.lblOrigenDatos.Text = "Orígen de los datos:";
            // 
            // _oTablePpal
            // 
            this._oTablePpal.ColumnCount = 1;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Controls.Add(this._oPanelCodigo, 0, 1);
            this._oTablePpal.Controls.Add(this._oPanelEntidad, 0, 0);
            this._oTablePpal.Controls.Add(this.tpTratamientoEntidad, 0, 2);
            this._oTablePpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(0, 0);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 3;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Size = new System.Drawing.Size(689, 390);
            this._oTablePpal.TabIndex = 0;
            // 
            // _oPanelCodigo
            // 
            this._oPanelCodigo.AutoSize = true;
            this._oPanelCodigo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelCodigo.Controls.Add(this.lblCodigo);
            this._oPanelCodigo.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelCodigo.Location = new System.Drawing.Point(3, 38);
            this._oPanelCodigo.Name = "_oPanelCodigo";
            this._oPanelCodigo.Size = new System.Drawing.Size(683, 22);
            this._oPanelCodigo.TabIndex = 1;
            // 
            // _oPanelEntidad
            // 
            this._oPanelEntidad.AutoSize = true;
            this._oPanelEntidad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelEntidad.Controls.Add(this.lblEntidad);
            this._oPanelEntidad.Controls.Add(this.FiltroEntidad);
            this._oPanelEntidad.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelEntidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelEntidad.Location = new System.Drawing.Point(3, 3);
            this._oPanelEntidad.Name = "_oPanelEntidad";
            this._oPanelEntidad.Size = new System.Drawing.Size(683, 29);
            this._oPanelEntidad.TabIndex = 0;
            // 
            // lblEntidad
            // 
            this.lblEntidad.AutoSize = true;
            this.lblEntidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEntidad.Location = new System.Drawing.Point(5, 5);
            this.lblEntidad.Name = "lblEntidad";
            this.lblEntidad.Size = new System.Drawing.Size(55, 17);
            this.lblEntidad.TabIndex = 0;
            this.lblEntidad.Text = "Entidad:";
            // 
            // FiltroEntidad
            // 
            this.FiltroEntidad._Alto_Despleg_Combo = 106;
            this.FiltroEntidad._Ancho_Despleg_Combo = 197;
            this.FiltroEntidad._AnchoCombo = 0;
            this.FiltroEntidad._Autoload_Mante_FirstValue = false;
            this.FiltroEntidad._CaracterAncho = ' ';
            this.FiltroEntidad._Consultar_Usuario_Seleccion_Multiple = true;
            this.FiltroEntidad._CrearManteSiCodigoNoExiste = true;
            this.FiltroEntidad._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FiltroEntidad._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("FiltroEntidad._ListaTodosCodigos")));
            this.FiltroEntidad._MensajeNoSePuedeCrear = "El código no es válido.";
            this.FiltroEntidad._Mostrar_Mensaje = true;
            this.FiltroEntidad._PermitirFiltradoAutomaticoTextoParcial = true;
            this.FiltroEntidad._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.FiltroEntidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FiltroEntidad.Location = new System.Drawing.Point(120, 2);
            this.FiltroEntidad.Margin = new System.Windows.Forms.Padding(2);
            this.FiltroEntidad.Name = "FiltroEntidad";
            this.FiltroEntidad.Size = new System.Drawing.Size(482, 25);
            this.FiltroEntidad.TabIndex = 1;
            // 
            // ewlabelCODIGOrgpd
            // 
            this.ewlabelCODIGOrgpd.AutoSize = true;
            this.ewlabelCODIGOrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCODIGOrgpd.Location = new System.Drawing.Point(26, 483);
            this.ewlabelCODIGOrgpd.Name = "ewlabelCODIGOrgpd";
            this.ewlabelCODIGOrgpd.Size = new System.Drawing.Size(60, 17);
            this.ewlabelCODIGOrgpd.TabIndex = 3;
            this.ewlabelCODIGOrgpd.Text = "CODIGO:";
            // 
            // gestdocRgpdFileConsentimiento
            // 
            this.gestdocRgpdFileConsentimiento._IdFichero = 0;
            this.gestdocRgpdFileConsentimiento._ModoFuncionamiento = gardenix.rgpd.Visual.UserControls.eTipoFichero.SolicitudConsentimiento;
            this.gestdocRgpdFileConsentimiento._ReadOnly = false;
            this.gestdocRgpdFileConsentimiento.AutoSize = true;
            this.gestdocRgpdFileConsentimiento.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gestdocRgpdFileConsentimiento.Location = new System.Drawing.Point(13, 44);
            this.gestdocRgpdFileConsentimiento.Name = "gestdocRgpdFileConsentimiento";
            this.gestdocRgpdFileConsentimiento.Size = new System.Drawing.Size(430, 37);
            this.gestdocRgpdFileConsentimiento.TabIndex = 61;
            // 
            // FiltroTxtentidad_c
            // 
            this.FiltroTxtentidad_c._Alto_Despleg_Combo = 106;
            this.FiltroTxtentidad_c._Ancho_Despleg_Combo = 197;
            this.FiltroTxtentidad_c._AnchoCombo = 0;
            this.FiltroTxtentidad_c._Autoload_Mante_FirstValue = false;
            this.FiltroTxtentidad_c._CaracterAncho = ' ';
            this.FiltroTxtentidad_c._Consultar_Usuario_Seleccion_Multiple = true;
            this.FiltroTxtentidad_c._CrearManteSiCodigoNoExiste = true;
            this.FiltroTxtentidad_c._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FiltroTxtentidad_c._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("FiltroTxtentidad_c._ListaTodosCodigos")));
            this.FiltroTxtentidad_c._MensajeNoSePuedeCrear = "El código no es válido.";
            this.FiltroTxtentidad_c._Mostrar_Mensaje = true;
            this.FiltroTxtentidad_c._PermitirFiltradoAutomaticoTextoParcial = true;
            this.FiltroTxtentidad_c._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.FiltroTxtentidad_c.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FiltroTxtentidad_c.Location = new System.Drawing.Point(2, 2);
            this.FiltroTxtentidad_c.Margin = new System.Windows.Forms.Padding(2);
            this.FiltroTxtentidad_c.Name = "FiltroTxtentidad_c";
            this.FiltroTxtentidad_c.Size = new System.Drawing.Size(482, 25);
            this.FiltroTxtentidad_c.TabIndex = 64;
            // 
            // rgpdTratamientoEntidad
            // 
            this.Controls.Add(this._oTablePpal);
            this.Name = "rgpdTratamientoEntidad";
            this.Size = new System.Drawing.Size(689, 390);
            this.tpTratamientoEntidad.ResumeLayout(false);
            this.tpDatosPersonales.ResumeLayout(false);
            this.tpDatosPersonales.PerformLayout();
            this._oTableTratamiento.ResumeLayout(false);
            this._oTableTratamiento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oGridResumen)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.TituloDatosPersonales.ResumeLayout(false);
            this.tpConsentimiento.ResumeLayout(false);
            this.tpConsentimiento.PerformLayout();
            this._oTableConssentimientoPpal.ResumeLayout(false);
            this._oTableConssentimientoPpal.PerformLayout();
            this._oTableFechasTratamiento.ResumeLayout(false);
            this._oTableFechasTratamiento.PerformLayout();
            this.TituloUsoConsentimiento.ResumeLayout(false);
            this._oTableConsentimientoRecibido.ResumeLayout(false);
            this._oTableConsentimientoRecibido.PerformLayout();
            this.TituloConsentimientoRecibido.ResumeLayout(false);
            this._oTableUsoDatos.ResumeLayout(false);
            this._oTableUsoDatos.PerformLayout();
            this._oPanelOrigenDatos.ResumeLayout(false);
            this._oPanelOrigenDatos.PerformLayout();
            this.TituloSolicitudConsentimiento.ResumeLayout(false);
            this._oTableSolicitudConsentimiento.ResumeLayout(false);
            this._oTableSolicitudConsentimiento.PerformLayout();
            this.tpSupresion.ResumeLayout(false);
            this.tpSupresion.PerformLayout();
            this._oTableSupresionPrincipal.ResumeLayout(false);
            this._oTableSupresionPrincipal.PerformLayout();
            this.TituloSolicitudSupresion.ResumeLayout(false);
            this._oTableSupresion.ResumeLayout(false);
            this._oTableSupresion.PerformLayout();
            this._oPanelMotivoSupresion.ResumeLayout(false);
            this._oPanelMotivoSupresion.PerformLayout();
            this._oTableAnonimizacion.ResumeLayout(false);
            this._oTableAnonimizacion.PerformLayout();
            this.TituloAnonimizacion.ResumeLayout(false);
            this.tpPortabilidad.ResumeLayout(false);
            this.tpPortabilidad.PerformLayout();
            this._oTablePortabilidadPpal.ResumeLayout(false);
            this._oTablePortabilidadPpal.PerformLayout();
            this._oTableDerechoAcceso.ResumeLayout(false);
            this._oTableDerechoAcceso.PerformLayout();
            this.TituloSolicitudAcceso.ResumeLayout(false);
            this.TituloPortabilidad.ResumeLayout(false);
            this._oTableEmisionPortabilidad.ResumeLayout(false);
            this._oTableEmisionPortabilidad.PerformLayout();
            this._oTableSolicitudPortabilidad.ResumeLayout(false);
            this._oTableSolicitudPortabilidad.PerformLayout();
            this.tpInformes.ResumeLayout(false);
            this._oTableRegistroActividad.ResumeLayout(false);
            this.TituloRegistroActividad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oGridRegistroActividad)).EndInit();
            this._oTablePpal.ResumeLayout(false);
            this._oTablePpal.PerformLayout();
            this._oPanelCodigo.ResumeLayout(false);
            this._oPanelCodigo.PerformLayout();
            this._oPanelEntidad.ResumeLayout(false);
            this._oPanelEntidad.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
#pragma warning restore
