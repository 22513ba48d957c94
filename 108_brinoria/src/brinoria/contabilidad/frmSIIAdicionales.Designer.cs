namespace brinoria.contabilidad
{
    partial class frmSIIAdicionales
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSIIAdicionales));
            this.ewtabAdicionales = new brinoria.objetos.ewtabcontrol();
            this.tabRecibidas = new System.Windows.Forms.TabPage();
            this.txtFraDescripcion = new brinoria.objetos.ewtextbox();
            this.lblFraDescripcion = new brinoria.objetos.ewlabel();
            this.txt412Justificante = new brinoria.objetos.ewtextbox();
            this.txt412Fecha = new brinoria.objetos.ewdate();
            this.lbl412Fecha = new brinoria.objetos.ewlabel();
            this.lbl412Justificante = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo412 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.chkF2 = new brinoria.objetos.ewcheckbox();
            this.txtNumeroDUA = new brinoria.objetos.ewtextbox();
            this.ewlabel21 = new brinoria.objetos.ewlabel();
            this.txtDUACLC = new brinoria.objetos.ewtextbox();
            this.lblDUACLC = new brinoria.objetos.ewlabel();
            this.txtDUA599 = new brinoria.objetos.ewtextbox();
            this.lblDUA599 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloVariosRecibidas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.chkRecibidasRECM = new brinoria.objetos.ewcheckbox();
            this.txt424Justificante = new brinoria.objetos.ewtextbox();
            this.txt424Fecha = new brinoria.objetos.ewdate();
            this.lbl424Fecha = new brinoria.objetos.ewlabel();
            this.lbl424Justificante = new brinoria.objetos.ewlabel();
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral = new brinoria.contabilidad.UserControls.DatosFacturaContabilizacionImpuestoEspecialAIEM();
            this.ewPanelTitulo424 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtDuaOriginal = new brinoria.objetos.ewtextbox();
            this.btBrowDUASII = new brinoria.botones.btBrowDUASII();
            this.txtDuaFechaAdmision = new brinoria.objetos.ewdate();
            this.txtRazonSucedidaRecibidas = new brinoria.objetos.ewtextbox();
            this.txtNifSucedidaRecibidas = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewlabel11 = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel12 = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDUA = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloSucedidaRecibidas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.chkF2Identificada = new brinoria.objetos.ewcheckbox();
            this.chkISP = new brinoria.objetos.ewcheckbox();
            this.tabIntracom = new System.Windows.Forms.TabPage();
            this.txtRazonSucedidaIntra = new brinoria.objetos.ewtextbox();
            this.txtNifSucedidaIntra = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloSucedidaIntra = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.chkTransfer = new brinoria.objetos.ewcheckbox();
            this.tabEmitidas = new System.Windows.Forms.TabPage();
            this.chkRECM = new brinoria.objetos.ewcheckbox();
            this.btBrowDERSII = new brinoria.botones.btBrowDERSII();
            this.txtDER = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloExenciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel13 = new brinoria.objetos.ewlabel();
            this.mtgExenciones = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloDER = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloVarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtRazonSucedidaEmitidas = new brinoria.objetos.ewtextbox();
            this.txtNifSucedidaEmitidas = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloSucedida = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.chkGas = new brinoria.objetos.ewcheckbox();
            this.chkF1SinIdentificar = new brinoria.objetos.ewcheckbox();
            this.txtNumFin = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtNumIni = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloResumen = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.chkTercero = new brinoria.objetos.ewcheckbox();
            this.tabSeguros = new System.Windows.Forms.TabPage();
            this.txtRazonSucedidaSeguros = new brinoria.objetos.ewtextbox();
            this.txtNifSucedidaSeguros = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tabArt25 = new System.Windows.Forms.TabPage();
            this.ewComboPagoAnticipado = new brinoria.objetos.ewcombobox();
            this.ewlabel20 = new brinoria.objetos.ewlabel();
            this.ewComboTipoBien = new brinoria.objetos.ewcombobox();
            this.ewlabel19 = new brinoria.objetos.ewlabel();
            this.ewComboTipoDoc = new brinoria.objetos.ewcombobox();
            this.ewlabel17 = new brinoria.objetos.ewlabel();
            this.ewlabel18 = new brinoria.objetos.ewlabel();
            this.ewlabel16 = new brinoria.objetos.ewlabel();
            this.txtProtocolo = new brinoria.objetos.ewtextbox();
            this.ewlabel15 = new brinoria.objetos.ewlabel();
            this.txtNotario = new brinoria.objetos.ewtextbox();
            this.ewlabel14 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo25 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tabDevengo = new System.Windows.Forms.TabPage();
            this.ewPanelTituloFacturaOriginal = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFacturaOriginal = new brinoria.objetos.ewpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewnumericupdownTpcIvaDevengo = new brinoria.objetos.ewnumericupdown();
            this.ewlabel22 = new brinoria.objetos.ewlabel();
            this.ewpanelRecargo = new brinoria.objetos.ewpanel();
            this.ewlabelRecargoDivisa = new brinoria.objetos.ewlabel();
            this.ewnumericupdownRecargoDevengo = new brinoria.objetos.ewnumericupdown();
            this.ewlabelRecargo = new brinoria.objetos.ewlabel();
            this.ewpanelIVA = new brinoria.objetos.ewpanel();
            this.ewlabelIVADivisa = new brinoria.objetos.ewlabel();
            this.ewnumericupdownIVADevengo = new brinoria.objetos.ewnumericupdown();
            this.ewlabelIVA = new brinoria.objetos.ewlabel();
            this.ewpanelEjercicio = new brinoria.objetos.ewpanel();
            this.ewtextboxAnyDevengo = new brinoria.objetos.ewtextbox();
            this.ewlabelEjercicio = new brinoria.objetos.ewlabel();
            this.ewdatetime1 = new brinoria.objetos.ewdatetime();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelFactura = new brinoria.objetos.ewtablelayoutpanel();
            this.btBrowFacturasDevengoSII = new brinoria.botones.btBrowDevengoSII();
            this.txtFacturaDevengo = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.ewlabelFactura = new brinoria.objetos.ewlabel();
            this.ewpanelFechaAsiento = new brinoria.objetos.ewpanel();
            this.ewlblFecha = new brinoria.objetos.ewlabel();
            this.ewdateFechaFacturaDevengo = new brinoria.objetos.ewdate();
            this.ewpanelBase = new brinoria.objetos.ewpanel();
            this.ewllbBaseDivisa = new brinoria.objetos.ewlabel();
            this.ewnumericupdownBaseDevengo = new brinoria.objetos.ewnumericupdown();
            this.ewllbBase = new brinoria.objetos.ewlabel();
            this.tpCAC = new System.Windows.Forms.TabPage();
            this.datosOperacionSugetaIEEGestionadoCAC = new brinoria.contabilidad.UserControls.DatosOperacionSugetaIEEGestionadoCAC();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtabAdicionales.SuspendLayout();
            this.tabRecibidas.SuspendLayout();
            this.ewPanelTitulo412.SuspendLayout();
            this.ewPanelTituloVariosRecibidas.SuspendLayout();
            this.ewPanelTitulo424.SuspendLayout();
            this.ewPanelTituloDUA.SuspendLayout();
            this.ewPanelTituloSucedidaRecibidas.SuspendLayout();
            this.tabIntracom.SuspendLayout();
            this.ewPanelTituloSucedidaIntra.SuspendLayout();
            this.tabEmitidas.SuspendLayout();
            this.ewPanelTituloExenciones.SuspendLayout();
            this.ewPanelTituloDER.SuspendLayout();
            this.ewPanelTituloVarios.SuspendLayout();
            this.ewPanelTituloSucedida.SuspendLayout();
            this.ewPanelTituloResumen.SuspendLayout();
            this.tabSeguros.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.tabArt25.SuspendLayout();
            this.ewPanelTitulo25.SuspendLayout();
            this.tabDevengo.SuspendLayout();
            this.ewPanelTituloFacturaOriginal.SuspendLayout();
            this.ewpanelFacturaOriginal.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownTpcIvaDevengo)).BeginInit();
            this.ewpanelRecargo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownRecargoDevengo)).BeginInit();
            this.ewpanelIVA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownIVADevengo)).BeginInit();
            this.ewpanelEjercicio.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewtablelayoutpanelFactura.SuspendLayout();
            this.ewpanelFechaAsiento.SuspendLayout();
            this.ewpanelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownBaseDevengo)).BeginInit();
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.SuspendLayout();
            this.tpCAC.SuspendLayout();
            this.SuspendLayout();
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBorrar.Location = new System.Drawing.Point(2, 674);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(466, 674);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(487, 674);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(341, 674);
            // 
            // ewtabAdicionales
            // 
            this.ewtabAdicionales._NavegacionTeclasEspeciales = false;
            this.ewtabAdicionales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabAdicionales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabAdicionales.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabAdicionales.Controls.Add(this.tabRecibidas);
            this.ewtabAdicionales.Controls.Add(this.tabIntracom);
            this.ewtabAdicionales.Controls.Add(this.tabEmitidas);
            this.ewtabAdicionales.Controls.Add(this.tabSeguros);
            this.ewtabAdicionales.Controls.Add(this.tabArt25);
            this.ewtabAdicionales.Controls.Add(this.tabDevengo);
            this.ewtabAdicionales.Controls.Add(this.tpCAC);
            this.ewtabAdicionales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabAdicionales.Location = new System.Drawing.Point(2, 12);
            this.ewtabAdicionales.Name = "ewtabAdicionales";
            this.ewtabAdicionales.SelectedIndex = 0;
            this.ewtabAdicionales.Size = new System.Drawing.Size(584, 656);
            this.ewtabAdicionales.TabIndex = 10;
            // 
            // tabRecibidas
            // 
            this.tabRecibidas.BackColor = System.Drawing.SystemColors.Control;
            this.tabRecibidas.Controls.Add(this.txtFraDescripcion);
            this.tabRecibidas.Controls.Add(this.lblFraDescripcion);
            this.tabRecibidas.Controls.Add(this.txt412Justificante);
            this.tabRecibidas.Controls.Add(this.txt412Fecha);
            this.tabRecibidas.Controls.Add(this.lbl412Fecha);
            this.tabRecibidas.Controls.Add(this.lbl412Justificante);
            this.tabRecibidas.Controls.Add(this.ewPanelTitulo412);
            this.tabRecibidas.Controls.Add(this.chkF2);
            this.tabRecibidas.Controls.Add(this.txtNumeroDUA);
            this.tabRecibidas.Controls.Add(this.ewlabel21);
            this.tabRecibidas.Controls.Add(this.txtDUACLC);
            this.tabRecibidas.Controls.Add(this.lblDUACLC);
            this.tabRecibidas.Controls.Add(this.txtDUA599);
            this.tabRecibidas.Controls.Add(this.lblDUA599);
            this.tabRecibidas.Controls.Add(this.ewPanelTituloVariosRecibidas);
            this.tabRecibidas.Controls.Add(this.chkRecibidasRECM);
            this.tabRecibidas.Controls.Add(this.txt424Justificante);
            this.tabRecibidas.Controls.Add(this.txt424Fecha);
            this.tabRecibidas.Controls.Add(this.lbl424Fecha);
            this.tabRecibidas.Controls.Add(this.lbl424Justificante);
            this.tabRecibidas.Controls.Add(this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral);
            this.tabRecibidas.Controls.Add(this.ewPanelTitulo424);
            this.tabRecibidas.Controls.Add(this.txtDuaOriginal);
            this.tabRecibidas.Controls.Add(this.btBrowDUASII);
            this.tabRecibidas.Controls.Add(this.txtDuaFechaAdmision);
            this.tabRecibidas.Controls.Add(this.txtRazonSucedidaRecibidas);
            this.tabRecibidas.Controls.Add(this.txtNifSucedidaRecibidas);
            this.tabRecibidas.Controls.Add(this.ewlabel11);
            this.tabRecibidas.Controls.Add(this.ewlabel5);
            this.tabRecibidas.Controls.Add(this.ewlabel12);
            this.tabRecibidas.Controls.Add(this.ewlabel6);
            this.tabRecibidas.Controls.Add(this.ewPanelTituloDUA);
            this.tabRecibidas.Controls.Add(this.ewPanelTituloSucedidaRecibidas);
            this.tabRecibidas.Controls.Add(this.chkF2Identificada);
            this.tabRecibidas.Controls.Add(this.chkISP);
            this.tabRecibidas.Location = new System.Drawing.Point(4, 25);
            this.tabRecibidas.Name = "tabRecibidas";
            this.tabRecibidas.Padding = new System.Windows.Forms.Padding(3);
            this.tabRecibidas.Size = new System.Drawing.Size(576, 627);
            this.tabRecibidas.TabIndex = 1;
            this.tabRecibidas.Text = "Recibidas";
            // 
            // txtFraDescripcion
            // 
            this.txtFraDescripcion._CanChangeStyle = false;
            this.txtFraDescripcion._DescripcionError = "";
            this.txtFraDescripcion._DescripcionOpcional = null;
            this.txtFraDescripcion._EditMode = false;
            this.txtFraDescripcion._ErrorValidation = false;
            this.txtFraDescripcion._EsOpcionalConfigUser = false;
            this.txtFraDescripcion._NoMostrarTecladoTactil = false;
            this.txtFraDescripcion._PasswordChar = '\0';
            this.txtFraDescripcion._PermitirConfigUser = true;
            this.txtFraDescripcion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtFraDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtFraDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtFraDescripcion._SoloNumeros = false;
            this.txtFraDescripcion._Tactil_Teclat_Numeric = false;
            this.txtFraDescripcion._Tooltip = "";
            this.txtFraDescripcion._UsuarioPermiteConfigUser = false;
            this.txtFraDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFraDescripcion.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtFraDescripcion.Location = new System.Drawing.Point(182, 528);
            this.txtFraDescripcion.MaxLength = 60;
            this.txtFraDescripcion.Name = "txtFraDescripcion";
            this.txtFraDescripcion.Size = new System.Drawing.Size(354, 23);
            this.txtFraDescripcion.TabIndex = 12;
            // 
            // lblFraDescripcion
            // 
            this.lblFraDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFraDescripcion.AutoSize = true;
            this.lblFraDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFraDescripcion.Location = new System.Drawing.Point(25, 529);
            this.lblFraDescripcion.Name = "lblFraDescripcion";
            this.lblFraDescripcion.Size = new System.Drawing.Size(120, 17);
            this.lblFraDescripcion.TabIndex = 48;
            this.lblFraDescripcion.Text = "Descripción factura";
            // 
            // txt412Justificante
            // 
            this.txt412Justificante._CanChangeStyle = false;
            this.txt412Justificante._DescripcionError = "";
            this.txt412Justificante._DescripcionOpcional = null;
            this.txt412Justificante._EditMode = false;
            this.txt412Justificante._ErrorValidation = false;
            this.txt412Justificante._EsOpcionalConfigUser = false;
            this.txt412Justificante._NoMostrarTecladoTactil = false;
            this.txt412Justificante._PasswordChar = '\0';
            this.txt412Justificante._PermitirConfigUser = true;
            this.txt412Justificante._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txt412Justificante._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txt412Justificante._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txt412Justificante._SoloNumeros = false;
            this.txt412Justificante._Tactil_Teclat_Numeric = false;
            this.txt412Justificante._Tooltip = "";
            this.txt412Justificante._UsuarioPermiteConfigUser = false;
            this.txt412Justificante.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt412Justificante.Location = new System.Drawing.Point(113, 323);
            this.txt412Justificante.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txt412Justificante.MinimumSize = new System.Drawing.Size(4, 26);
            this.txt412Justificante.Name = "txt412Justificante";
            this.txt412Justificante.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt412Justificante.Size = new System.Drawing.Size(212, 22);
            this.txt412Justificante.TabIndex = 8;
            // 
            // txt412Fecha
            // 
            this.txt412Fecha._ErrorValidation = false;
            this.txt412Fecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txt412Fecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txt412Fecha._Intervalo_Ejercicio = false;
            this.txt412Fecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txt412Fecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt412Fecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt412Fecha.Location = new System.Drawing.Point(420, 328);
            this.txt412Fecha.Name = "txt412Fecha";
            this.txt412Fecha.Size = new System.Drawing.Size(134, 24);
            this.txt412Fecha.TabIndex = 9;
            // 
            // lbl412Fecha
            // 
            this.lbl412Fecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbl412Fecha.AutoSize = true;
            this.lbl412Fecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbl412Fecha.Location = new System.Drawing.Point(323, 329);
            this.lbl412Fecha.Name = "lbl412Fecha";
            this.lbl412Fecha.Size = new System.Drawing.Size(96, 17);
            this.lbl412Fecha.TabIndex = 44;
            this.lbl412Fecha.Text = "F. presentación";
            // 
            // lbl412Justificante
            // 
            this.lbl412Justificante._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbl412Justificante.AutoSize = true;
            this.lbl412Justificante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbl412Justificante.Location = new System.Drawing.Point(25, 328);
            this.lbl412Justificante.Name = "lbl412Justificante";
            this.lbl412Justificante.Size = new System.Drawing.Size(89, 17);
            this.lbl412Justificante.TabIndex = 42;
            this.lbl412Justificante.Text = "Nº justificante";
            // 
            // ewPanelTitulo412
            // 
            // 
            // ewPanelTitulo412._Panel
            // 
            this.ewPanelTitulo412._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo412._Panel.Name = "_Panel";
            this.ewPanelTitulo412._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTitulo412._Panel.TabIndex = 1;
            this.ewPanelTitulo412._Titulo = "Modelo 412";
            this.ewPanelTitulo412.AllowDrop = true;
            this.ewPanelTitulo412.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo412.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo412.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo412.Location = new System.Drawing.Point(13, 292);
            this.ewPanelTitulo412.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo412.Name = "ewPanelTitulo412";
            this.ewPanelTitulo412.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTitulo412.TabIndex = 46;
            // 
            // chkF2
            // 
            this.chkF2._DescripcionError = "";
            this.chkF2._DescripcionOpcional = null;
            this.chkF2._EditMode = false;
            this.chkF2._EsOpcionalConfigUser = false;
            this.chkF2._GuardarEnSettings = false;
            this.chkF2._OpcionConfiguracion = "";
            this.chkF2._PermitirConfigUser = true;
            this.chkF2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkF2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkF2._UsuarioPermiteConfigUser = false;
            this.chkF2.AutoSize = true;
            this.chkF2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkF2.Location = new System.Drawing.Point(28, 556);
            this.chkF2.Name = "chkF2";
            this.chkF2.Size = new System.Drawing.Size(142, 20);
            this.chkF2.TabIndex = 13;
            this.chkF2.Text = "Factura simplificada";
            this.chkF2.UseVisualStyleBackColor = true;
            // 
            // txtNumeroDUA
            // 
            this.txtNumeroDUA._CanChangeStyle = false;
            this.txtNumeroDUA._DescripcionError = "";
            this.txtNumeroDUA._DescripcionOpcional = null;
            this.txtNumeroDUA._EditMode = false;
            this.txtNumeroDUA._ErrorValidation = false;
            this.txtNumeroDUA._EsOpcionalConfigUser = false;
            this.txtNumeroDUA._NoMostrarTecladoTactil = false;
            this.txtNumeroDUA._PasswordChar = '\0';
            this.txtNumeroDUA._PermitirConfigUser = true;
            this.txtNumeroDUA._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNumeroDUA._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNumeroDUA._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNumeroDUA._SoloNumeros = false;
            this.txtNumeroDUA._Tactil_Teclat_Numeric = false;
            this.txtNumeroDUA._Tooltip = "";
            this.txtNumeroDUA._UsuarioPermiteConfigUser = false;
            this.txtNumeroDUA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumeroDUA.Location = new System.Drawing.Point(183, 132);
            this.txtNumeroDUA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumeroDUA.MinimumSize = new System.Drawing.Size(4, 26);
            this.txtNumeroDUA.Name = "txtNumeroDUA";
            this.txtNumeroDUA.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumeroDUA.Size = new System.Drawing.Size(238, 22);
            this.txtNumeroDUA.TabIndex = 2;
            // 
            // ewlabel21
            // 
            this.ewlabel21._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel21.AutoSize = true;
            this.ewlabel21.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel21.Location = new System.Drawing.Point(26, 136);
            this.ewlabel21.Name = "ewlabel21";
            this.ewlabel21.Size = new System.Drawing.Size(86, 17);
            this.ewlabel21.TabIndex = 4;
            this.ewlabel21.Text = "Número DUA";
            // 
            // txtDUACLC
            // 
            this.txtDUACLC._CanChangeStyle = false;
            this.txtDUACLC._DescripcionError = "";
            this.txtDUACLC._DescripcionOpcional = null;
            this.txtDUACLC._EditMode = false;
            this.txtDUACLC._ErrorValidation = false;
            this.txtDUACLC._EsOpcionalConfigUser = false;
            this.txtDUACLC._NoMostrarTecladoTactil = false;
            this.txtDUACLC._PasswordChar = '\0';
            this.txtDUACLC._PermitirConfigUser = true;
            this.txtDUACLC._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDUACLC._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDUACLC._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtDUACLC._SoloNumeros = false;
            this.txtDUACLC._Tactil_Teclat_Numeric = false;
            this.txtDUACLC._Tooltip = "";
            this.txtDUACLC._UsuarioPermiteConfigUser = false;
            this.txtDUACLC.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDUACLC.Location = new System.Drawing.Point(182, 256);
            this.txtDUACLC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDUACLC.MinimumSize = new System.Drawing.Size(4, 26);
            this.txtDUACLC.Name = "txtDUACLC";
            this.txtDUACLC.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDUACLC.Size = new System.Drawing.Size(238, 22);
            this.txtDUACLC.TabIndex = 7;
            // 
            // lblDUACLC
            // 
            this.lblDUACLC._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDUACLC.AutoSize = true;
            this.lblDUACLC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDUACLC.Location = new System.Drawing.Point(25, 260);
            this.lblDUACLC.Name = "lblDUACLC";
            this.lblDUACLC.Size = new System.Drawing.Size(97, 17);
            this.lblDUACLC.TabIndex = 11;
            this.lblDUACLC.Text = "Justificante CLC";
            // 
            // txtDUA599
            // 
            this.txtDUA599._CanChangeStyle = false;
            this.txtDUA599._DescripcionError = "";
            this.txtDUA599._DescripcionOpcional = null;
            this.txtDUA599._EditMode = false;
            this.txtDUA599._ErrorValidation = false;
            this.txtDUA599._EsOpcionalConfigUser = false;
            this.txtDUA599._NoMostrarTecladoTactil = false;
            this.txtDUA599._PasswordChar = '\0';
            this.txtDUA599._PermitirConfigUser = true;
            this.txtDUA599._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDUA599._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDUA599._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtDUA599._SoloNumeros = false;
            this.txtDUA599._Tactil_Teclat_Numeric = false;
            this.txtDUA599._Tooltip = "";
            this.txtDUA599._UsuarioPermiteConfigUser = false;
            this.txtDUA599.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDUA599.Location = new System.Drawing.Point(182, 224);
            this.txtDUA599.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDUA599.MinimumSize = new System.Drawing.Size(4, 26);
            this.txtDUA599.Name = "txtDUA599";
            this.txtDUA599.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDUA599.Size = new System.Drawing.Size(238, 22);
            this.txtDUA599.TabIndex = 6;
            // 
            // lblDUA599
            // 
            this.lblDUA599._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDUA599.AutoSize = true;
            this.lblDUA599.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDUA599.Location = new System.Drawing.Point(25, 228);
            this.lblDUA599.Name = "lblDUA599";
            this.lblDUA599.Size = new System.Drawing.Size(145, 17);
            this.lblDUA599.TabIndex = 9;
            this.lblDUA599.Text = "Justificante modelo 599";
            // 
            // ewPanelTituloVariosRecibidas
            // 
            // 
            // ewPanelTituloVariosRecibidas._Panel
            // 
            this.ewPanelTituloVariosRecibidas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVariosRecibidas._Panel.Name = "_Panel";
            this.ewPanelTituloVariosRecibidas._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloVariosRecibidas._Panel.TabIndex = 1;
            this.ewPanelTituloVariosRecibidas._Titulo = "Varios";
            this.ewPanelTituloVariosRecibidas.AllowDrop = true;
            this.ewPanelTituloVariosRecibidas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloVariosRecibidas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloVariosRecibidas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloVariosRecibidas.Location = new System.Drawing.Point(13, 497);
            this.ewPanelTituloVariosRecibidas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloVariosRecibidas.Name = "ewPanelTituloVariosRecibidas";
            this.ewPanelTituloVariosRecibidas.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTituloVariosRecibidas.TabIndex = 40;
            // 
            // chkRecibidasRECM
            // 
            this.chkRecibidasRECM._DescripcionError = "";
            this.chkRecibidasRECM._DescripcionOpcional = null;
            this.chkRecibidasRECM._EditMode = false;
            this.chkRecibidasRECM._EsOpcionalConfigUser = false;
            this.chkRecibidasRECM._GuardarEnSettings = false;
            this.chkRecibidasRECM._OpcionConfiguracion = "";
            this.chkRecibidasRECM._PermitirConfigUser = true;
            this.chkRecibidasRECM._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkRecibidasRECM._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkRecibidasRECM._UsuarioPermiteConfigUser = false;
            this.chkRecibidasRECM.AutoSize = true;
            this.chkRecibidasRECM.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkRecibidasRECM.Location = new System.Drawing.Point(28, 602);
            this.chkRecibidasRECM.Name = "chkRecibidasRECM";
            this.chkRecibidasRECM.Size = new System.Drawing.Size(165, 20);
            this.chkRecibidasRECM.TabIndex = 15;
            this.chkRecibidasRECM.Text = "Factura sujeta al RECM";
            this.chkRecibidasRECM.UseVisualStyleBackColor = true;
            // 
            // txt424Justificante
            // 
            this.txt424Justificante._CanChangeStyle = false;
            this.txt424Justificante._DescripcionError = "";
            this.txt424Justificante._DescripcionOpcional = null;
            this.txt424Justificante._EditMode = false;
            this.txt424Justificante._ErrorValidation = false;
            this.txt424Justificante._EsOpcionalConfigUser = false;
            this.txt424Justificante._NoMostrarTecladoTactil = false;
            this.txt424Justificante._PasswordChar = '\0';
            this.txt424Justificante._PermitirConfigUser = true;
            this.txt424Justificante._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txt424Justificante._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txt424Justificante._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txt424Justificante._SoloNumeros = false;
            this.txt424Justificante._Tactil_Teclat_Numeric = false;
            this.txt424Justificante._Tooltip = "";
            this.txt424Justificante._UsuarioPermiteConfigUser = false;
            this.txt424Justificante.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt424Justificante.Location = new System.Drawing.Point(113, 391);
            this.txt424Justificante.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txt424Justificante.MinimumSize = new System.Drawing.Size(4, 26);
            this.txt424Justificante.Name = "txt424Justificante";
            this.txt424Justificante.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt424Justificante.Size = new System.Drawing.Size(212, 22);
            this.txt424Justificante.TabIndex = 10;
            // 
            // txt424Fecha
            // 
            this.txt424Fecha._ErrorValidation = false;
            this.txt424Fecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txt424Fecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txt424Fecha._Intervalo_Ejercicio = false;
            this.txt424Fecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txt424Fecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt424Fecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt424Fecha.Location = new System.Drawing.Point(420, 393);
            this.txt424Fecha.Name = "txt424Fecha";
            this.txt424Fecha.Size = new System.Drawing.Size(134, 24);
            this.txt424Fecha.TabIndex = 11;
            // 
            // lbl424Fecha
            // 
            this.lbl424Fecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbl424Fecha.AutoSize = true;
            this.lbl424Fecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbl424Fecha.Location = new System.Drawing.Point(322, 396);
            this.lbl424Fecha.Name = "lbl424Fecha";
            this.lbl424Fecha.Size = new System.Drawing.Size(96, 17);
            this.lbl424Fecha.TabIndex = 15;
            this.lbl424Fecha.Text = "F. presentación";
            // 
            // lbl424Justificante
            // 
            this.lbl424Justificante._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbl424Justificante.AutoSize = true;
            this.lbl424Justificante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbl424Justificante.Location = new System.Drawing.Point(25, 396);
            this.lbl424Justificante.Name = "lbl424Justificante";
            this.lbl424Justificante.Size = new System.Drawing.Size(89, 17);
            this.lbl424Justificante.TabIndex = 13;
            this.lbl424Justificante.Text = "Nº justificante";
            // 
            // datosFacturaContabilizacionImpuestoEspecialAIEMGeneral
            // 
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral._DatosAdicionalesFactura = null;
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral._DatosDatosSII = null;
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral._ReadOnly = false;
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral._Visible = true;
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.AllowDrop = true;
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Location = new System.Drawing.Point(13, 427);
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Name = "datosFacturaContabilizacionImpuestoEspecialAIEMGeneral";
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Size = new System.Drawing.Size(541, 60);
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.TabIndex = 38;
            // 
            // ewPanelTitulo424
            // 
            // 
            // ewPanelTitulo424._Panel
            // 
            this.ewPanelTitulo424._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo424._Panel.Name = "_Panel";
            this.ewPanelTitulo424._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTitulo424._Panel.TabIndex = 1;
            this.ewPanelTitulo424._Titulo = "Modelo 424";
            this.ewPanelTitulo424.AllowDrop = true;
            this.ewPanelTitulo424.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo424.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo424.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo424.Location = new System.Drawing.Point(13, 360);
            this.ewPanelTitulo424.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo424.Name = "ewPanelTitulo424";
            this.ewPanelTitulo424.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTitulo424.TabIndex = 33;
            // 
            // txtDuaOriginal
            // 
            this.txtDuaOriginal._CanChangeStyle = false;
            this.txtDuaOriginal._DescripcionError = "";
            this.txtDuaOriginal._DescripcionOpcional = null;
            this.txtDuaOriginal._EditMode = false;
            this.txtDuaOriginal._ErrorValidation = false;
            this.txtDuaOriginal._EsOpcionalConfigUser = false;
            this.txtDuaOriginal._NoMostrarTecladoTactil = false;
            this.txtDuaOriginal._PasswordChar = '\0';
            this.txtDuaOriginal._PermitirConfigUser = true;
            this.txtDuaOriginal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDuaOriginal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDuaOriginal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtDuaOriginal._SoloNumeros = false;
            this.txtDuaOriginal._Tactil_Teclat_Numeric = false;
            this.txtDuaOriginal._Tooltip = "";
            this.txtDuaOriginal._UsuarioPermiteConfigUser = false;
            this.txtDuaOriginal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDuaOriginal.Location = new System.Drawing.Point(182, 164);
            this.txtDuaOriginal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDuaOriginal.MinimumSize = new System.Drawing.Size(4, 26);
            this.txtDuaOriginal.Name = "txtDuaOriginal";
            this.txtDuaOriginal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDuaOriginal.Size = new System.Drawing.Size(238, 22);
            this.txtDuaOriginal.TabIndex = 3;
            // 
            // btBrowDUASII
            // 
            this.btBrowDUASII._AbrirConTeclaF4 = true;
            this.btBrowDUASII._Campo_Predet = "FACTURA";
            this.btBrowDUASII._CampoCondicionAutomatica = null;
            this.btBrowDUASII._Campos = "ejercicio,factura,siiframod,fecha,bimpo,iva";
            this.btBrowDUASII._Campos_No_Visibles = null;
            this.btBrowDUASII._Clave = "ejercicio,factura,siiframod,fecha,bimpo,iva";
            this.btBrowDUASII._ColumnasMultiLine = null;
            this.btBrowDUASII._DataBase = "GESTION";
            this.btBrowDUASII._GestionarValoresPreseleccionados = true;
            this.btBrowDUASII._GroupBy = null;
            this.btBrowDUASII._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowDUASII._OrderBy = null;
            this.btBrowDUASII._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowDUASII._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBrowDUASII._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBrowDUASII._Tabla = "IVASOPOR";
            this.btBrowDUASII._Titulo = "Listado de facturas DUA";
            this.btBrowDUASII._Titulos_Campos = "Ejercicio,Factura,Factura original,Fecha,Base,Iva";
            this.btBrowDUASII._Tooltip = "";
            this.btBrowDUASII.FlatAppearance.BorderSize = 0;
            this.btBrowDUASII.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowDUASII.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btBrowDUASII.Image = ((System.Drawing.Image)(resources.GetObject("btBrowDUASII.Image")));
            this.btBrowDUASII.Location = new System.Drawing.Point(421, 167);
            this.btBrowDUASII.Name = "btBrowDUASII";
            this.btBrowDUASII.NombreMantenimiento = "";
            this.btBrowDUASII.Size = new System.Drawing.Size(26, 22);
            this.btBrowDUASII.TabIndex = 4;
            this.btBrowDUASII.UseVisualStyleBackColor = true;
            // 
            // txtDuaFechaAdmision
            // 
            this.txtDuaFechaAdmision._ErrorValidation = false;
            this.txtDuaFechaAdmision._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtDuaFechaAdmision._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtDuaFechaAdmision._Intervalo_Ejercicio = false;
            this.txtDuaFechaAdmision.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtDuaFechaAdmision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDuaFechaAdmision.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDuaFechaAdmision.Location = new System.Drawing.Point(182, 195);
            this.txtDuaFechaAdmision.Name = "txtDuaFechaAdmision";
            this.txtDuaFechaAdmision.Size = new System.Drawing.Size(134, 24);
            this.txtDuaFechaAdmision.TabIndex = 5;
            // 
            // txtRazonSucedidaRecibidas
            // 
            this.txtRazonSucedidaRecibidas._CanChangeStyle = false;
            this.txtRazonSucedidaRecibidas._DescripcionError = "";
            this.txtRazonSucedidaRecibidas._DescripcionOpcional = null;
            this.txtRazonSucedidaRecibidas._EditMode = false;
            this.txtRazonSucedidaRecibidas._ErrorValidation = false;
            this.txtRazonSucedidaRecibidas._EsOpcionalConfigUser = false;
            this.txtRazonSucedidaRecibidas._NoMostrarTecladoTactil = false;
            this.txtRazonSucedidaRecibidas._PasswordChar = '\0';
            this.txtRazonSucedidaRecibidas._PermitirConfigUser = true;
            this.txtRazonSucedidaRecibidas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtRazonSucedidaRecibidas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtRazonSucedidaRecibidas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtRazonSucedidaRecibidas._SoloNumeros = false;
            this.txtRazonSucedidaRecibidas._Tactil_Teclat_Numeric = false;
            this.txtRazonSucedidaRecibidas._Tooltip = "";
            this.txtRazonSucedidaRecibidas._UsuarioPermiteConfigUser = false;
            this.txtRazonSucedidaRecibidas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtRazonSucedidaRecibidas.Location = new System.Drawing.Point(128, 66);
            this.txtRazonSucedidaRecibidas.MaxLength = 60;
            this.txtRazonSucedidaRecibidas.Name = "txtRazonSucedidaRecibidas";
            this.txtRazonSucedidaRecibidas.Size = new System.Drawing.Size(408, 22);
            this.txtRazonSucedidaRecibidas.TabIndex = 1;
            // 
            // txtNifSucedidaRecibidas
            // 
            this.txtNifSucedidaRecibidas._CanChangeStyle = false;
            this.txtNifSucedidaRecibidas._DescripcionError = "";
            this.txtNifSucedidaRecibidas._DescripcionOpcional = null;
            this.txtNifSucedidaRecibidas._EditMode = false;
            this.txtNifSucedidaRecibidas._ErrorValidation = false;
            this.txtNifSucedidaRecibidas._EsOpcionalConfigUser = false;
            this.txtNifSucedidaRecibidas._NoMostrarTecladoTactil = false;
            this.txtNifSucedidaRecibidas._PasswordChar = '\0';
            this.txtNifSucedidaRecibidas._PermitirConfigUser = true;
            this.txtNifSucedidaRecibidas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNifSucedidaRecibidas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNifSucedidaRecibidas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNifSucedidaRecibidas._SoloNumeros = false;
            this.txtNifSucedidaRecibidas._Tactil_Teclat_Numeric = false;
            this.txtNifSucedidaRecibidas._Tooltip = "";
            this.txtNifSucedidaRecibidas._UsuarioPermiteConfigUser = false;
            this.txtNifSucedidaRecibidas._Validacion = true;
            this.txtNifSucedidaRecibidas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNifSucedidaRecibidas.Location = new System.Drawing.Point(128, 39);
            this.txtNifSucedidaRecibidas.Name = "txtNifSucedidaRecibidas";
            this.txtNifSucedidaRecibidas.Size = new System.Drawing.Size(181, 22);
            this.txtNifSucedidaRecibidas.TabIndex = 0;
            // 
            // ewlabel11
            // 
            this.ewlabel11._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel11.AutoSize = true;
            this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel11.Location = new System.Drawing.Point(25, 198);
            this.ewlabel11.Name = "ewlabel11";
            this.ewlabel11.Size = new System.Drawing.Size(98, 17);
            this.ewlabel11.TabIndex = 7;
            this.ewlabel11.Text = "Fecha admisión";
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(25, 68);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(81, 17);
            this.ewlabel5.TabIndex = 2;
            this.ewlabel5.Text = "Razón social";
            // 
            // ewlabel12
            // 
            this.ewlabel12._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel12.AutoSize = true;
            this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel12.Location = new System.Drawing.Point(25, 168);
            this.ewlabel12.Name = "ewlabel12";
            this.ewlabel12.Size = new System.Drawing.Size(84, 17);
            this.ewlabel12.TabIndex = 6;
            this.ewlabel12.Text = "DUA Original";
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(25, 41);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(49, 17);
            this.ewlabel6.TabIndex = 0;
            this.ewlabel6.Text = "NIF/CIF";
            // 
            // ewPanelTituloDUA
            // 
            // 
            // ewPanelTituloDUA._Panel
            // 
            this.ewPanelTituloDUA._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDUA._Panel.Name = "_Panel";
            this.ewPanelTituloDUA._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloDUA._Panel.TabIndex = 1;
            this.ewPanelTituloDUA._Titulo = "Aduana liquidación complementaria";
            this.ewPanelTituloDUA.AllowDrop = true;
            this.ewPanelTituloDUA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDUA.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDUA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDUA.Location = new System.Drawing.Point(13, 100);
            this.ewPanelTituloDUA.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDUA.Name = "ewPanelTituloDUA";
            this.ewPanelTituloDUA.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTituloDUA.TabIndex = 27;
            // 
            // ewPanelTituloSucedidaRecibidas
            // 
            // 
            // ewPanelTituloSucedidaRecibidas._Panel
            // 
            this.ewPanelTituloSucedidaRecibidas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSucedidaRecibidas._Panel.Name = "_Panel";
            this.ewPanelTituloSucedidaRecibidas._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloSucedidaRecibidas._Panel.TabIndex = 1;
            this.ewPanelTituloSucedidaRecibidas._Titulo = "Entidad sucedida";
            this.ewPanelTituloSucedidaRecibidas.AllowDrop = true;
            this.ewPanelTituloSucedidaRecibidas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloSucedidaRecibidas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSucedidaRecibidas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSucedidaRecibidas.Location = new System.Drawing.Point(13, 8);
            this.ewPanelTituloSucedidaRecibidas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSucedidaRecibidas.Name = "ewPanelTituloSucedidaRecibidas";
            this.ewPanelTituloSucedidaRecibidas.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTituloSucedidaRecibidas.TabIndex = 22;
            // 
            // chkF2Identificada
            // 
            this.chkF2Identificada._DescripcionError = "";
            this.chkF2Identificada._DescripcionOpcional = null;
            this.chkF2Identificada._EditMode = false;
            this.chkF2Identificada._EsOpcionalConfigUser = false;
            this.chkF2Identificada._GuardarEnSettings = false;
            this.chkF2Identificada._OpcionConfiguracion = "";
            this.chkF2Identificada._PermitirConfigUser = true;
            this.chkF2Identificada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkF2Identificada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkF2Identificada._UsuarioPermiteConfigUser = false;
            this.chkF2Identificada.AutoSize = true;
            this.chkF2Identificada.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkF2Identificada.Location = new System.Drawing.Point(28, 579);
            this.chkF2Identificada.Name = "chkF2Identificada";
            this.chkF2Identificada.Size = new System.Drawing.Size(246, 20);
            this.chkF2Identificada.TabIndex = 14;
            this.chkF2Identificada.Text = "Factura simplificada con identificación";
            this.chkF2Identificada.UseVisualStyleBackColor = true;
            // 
            // chkISP
            // 
            this.chkISP._DescripcionError = "";
            this.chkISP._DescripcionOpcional = null;
            this.chkISP._EditMode = false;
            this.chkISP._EsOpcionalConfigUser = false;
            this.chkISP._GuardarEnSettings = false;
            this.chkISP._OpcionConfiguracion = "";
            this.chkISP._PermitirConfigUser = true;
            this.chkISP._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkISP._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkISP._UsuarioPermiteConfigUser = false;
            this.chkISP.AutoSize = true;
            this.chkISP.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkISP.Location = new System.Drawing.Point(488, 497);
            this.chkISP.Name = "chkISP";
            this.chkISP.Size = new System.Drawing.Size(47, 20);
            this.chkISP.TabIndex = 16;
            this.chkISP.Text = "ISP";
            this.chkISP.UseVisualStyleBackColor = true;
            // 
            // tabIntracom
            // 
            this.tabIntracom.BackColor = System.Drawing.SystemColors.Control;
            this.tabIntracom.Controls.Add(this.txtRazonSucedidaIntra);
            this.tabIntracom.Controls.Add(this.txtNifSucedidaIntra);
            this.tabIntracom.Controls.Add(this.ewlabel7);
            this.tabIntracom.Controls.Add(this.ewlabel8);
            this.tabIntracom.Controls.Add(this.ewPanelTituloSucedidaIntra);
            this.tabIntracom.Controls.Add(this.chkTransfer);
            this.tabIntracom.Location = new System.Drawing.Point(4, 25);
            this.tabIntracom.Name = "tabIntracom";
            this.tabIntracom.Size = new System.Drawing.Size(576, 627);
            this.tabIntracom.TabIndex = 2;
            this.tabIntracom.Text = "Det. op. intracomunitarias";
            // 
            // txtRazonSucedidaIntra
            // 
            this.txtRazonSucedidaIntra._CanChangeStyle = false;
            this.txtRazonSucedidaIntra._DescripcionError = "";
            this.txtRazonSucedidaIntra._DescripcionOpcional = null;
            this.txtRazonSucedidaIntra._EditMode = false;
            this.txtRazonSucedidaIntra._ErrorValidation = false;
            this.txtRazonSucedidaIntra._EsOpcionalConfigUser = false;
            this.txtRazonSucedidaIntra._NoMostrarTecladoTactil = false;
            this.txtRazonSucedidaIntra._PasswordChar = '\0';
            this.txtRazonSucedidaIntra._PermitirConfigUser = true;
            this.txtRazonSucedidaIntra._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtRazonSucedidaIntra._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtRazonSucedidaIntra._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtRazonSucedidaIntra._SoloNumeros = false;
            this.txtRazonSucedidaIntra._Tactil_Teclat_Numeric = false;
            this.txtRazonSucedidaIntra._Tooltip = "";
            this.txtRazonSucedidaIntra._UsuarioPermiteConfigUser = false;
            this.txtRazonSucedidaIntra.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtRazonSucedidaIntra.Location = new System.Drawing.Point(126, 75);
            this.txtRazonSucedidaIntra.MaxLength = 60;
            this.txtRazonSucedidaIntra.Name = "txtRazonSucedidaIntra";
            this.txtRazonSucedidaIntra.Size = new System.Drawing.Size(408, 22);
            this.txtRazonSucedidaIntra.TabIndex = 26;
            // 
            // txtNifSucedidaIntra
            // 
            this.txtNifSucedidaIntra._CanChangeStyle = false;
            this.txtNifSucedidaIntra._DescripcionError = "";
            this.txtNifSucedidaIntra._DescripcionOpcional = null;
            this.txtNifSucedidaIntra._EditMode = false;
            this.txtNifSucedidaIntra._ErrorValidation = false;
            this.txtNifSucedidaIntra._EsOpcionalConfigUser = false;
            this.txtNifSucedidaIntra._NoMostrarTecladoTactil = false;
            this.txtNifSucedidaIntra._PasswordChar = '\0';
            this.txtNifSucedidaIntra._PermitirConfigUser = true;
            this.txtNifSucedidaIntra._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNifSucedidaIntra._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNifSucedidaIntra._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNifSucedidaIntra._SoloNumeros = false;
            this.txtNifSucedidaIntra._Tactil_Teclat_Numeric = false;
            this.txtNifSucedidaIntra._Tooltip = "";
            this.txtNifSucedidaIntra._UsuarioPermiteConfigUser = false;
            this.txtNifSucedidaIntra._Validacion = true;
            this.txtNifSucedidaIntra.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNifSucedidaIntra.Location = new System.Drawing.Point(126, 46);
            this.txtNifSucedidaIntra.Name = "txtNifSucedidaIntra";
            this.txtNifSucedidaIntra.Size = new System.Drawing.Size(181, 22);
            this.txtNifSucedidaIntra.TabIndex = 25;
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(27, 77);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(81, 17);
            this.ewlabel7.TabIndex = 29;
            this.ewlabel7.Text = "Razón social";
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(27, 48);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(49, 17);
            this.ewlabel8.TabIndex = 28;
            this.ewlabel8.Text = "NIF/CIF";
            // 
            // ewPanelTituloSucedidaIntra
            // 
            // 
            // ewPanelTituloSucedidaIntra._Panel
            // 
            this.ewPanelTituloSucedidaIntra._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSucedidaIntra._Panel.Name = "_Panel";
            this.ewPanelTituloSucedidaIntra._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloSucedidaIntra._Panel.TabIndex = 1;
            this.ewPanelTituloSucedidaIntra._Titulo = "Entidad sucedida";
            this.ewPanelTituloSucedidaIntra.AllowDrop = true;
            this.ewPanelTituloSucedidaIntra.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloSucedidaIntra.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSucedidaIntra.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSucedidaIntra.Location = new System.Drawing.Point(13, 15);
            this.ewPanelTituloSucedidaIntra.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSucedidaIntra.Name = "ewPanelTituloSucedidaIntra";
            this.ewPanelTituloSucedidaIntra.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTituloSucedidaIntra.TabIndex = 27;
            // 
            // chkTransfer
            // 
            this.chkTransfer._DescripcionError = "";
            this.chkTransfer._DescripcionOpcional = null;
            this.chkTransfer._EditMode = false;
            this.chkTransfer._EsOpcionalConfigUser = false;
            this.chkTransfer._GuardarEnSettings = false;
            this.chkTransfer._OpcionConfiguracion = "";
            this.chkTransfer._PermitirConfigUser = true;
            this.chkTransfer._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkTransfer._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkTransfer._UsuarioPermiteConfigUser = false;
            this.chkTransfer.AutoSize = true;
            this.chkTransfer.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkTransfer.Location = new System.Drawing.Point(15, 133);
            this.chkTransfer.Name = "chkTransfer";
            this.chkTransfer.Size = new System.Drawing.Size(302, 20);
            this.chkTransfer.TabIndex = 14;
            this.chkTransfer.Text = "Incluir en el libro de facturas recibidas (Transfer)";
            this.chkTransfer.UseVisualStyleBackColor = true;
            // 
            // tabEmitidas
            // 
            this.tabEmitidas.BackColor = System.Drawing.SystemColors.Control;
            this.tabEmitidas.Controls.Add(this.chkRECM);
            this.tabEmitidas.Controls.Add(this.btBrowDERSII);
            this.tabEmitidas.Controls.Add(this.txtDER);
            this.tabEmitidas.Controls.Add(this.ewPanelTituloExenciones);
            this.tabEmitidas.Controls.Add(this.ewlabel13);
            this.tabEmitidas.Controls.Add(this.mtgExenciones);
            this.tabEmitidas.Controls.Add(this.ewPanelTituloDER);
            this.tabEmitidas.Controls.Add(this.ewPanelTituloVarios);
            this.tabEmitidas.Controls.Add(this.txtRazonSucedidaEmitidas);
            this.tabEmitidas.Controls.Add(this.txtNifSucedidaEmitidas);
            this.tabEmitidas.Controls.Add(this.ewlabel3);
            this.tabEmitidas.Controls.Add(this.ewlabel4);
            this.tabEmitidas.Controls.Add(this.ewPanelTituloSucedida);
            this.tabEmitidas.Controls.Add(this.chkGas);
            this.tabEmitidas.Controls.Add(this.chkF1SinIdentificar);
            this.tabEmitidas.Controls.Add(this.txtNumFin);
            this.tabEmitidas.Controls.Add(this.ewlabel2);
            this.tabEmitidas.Controls.Add(this.txtNumIni);
            this.tabEmitidas.Controls.Add(this.ewlabel1);
            this.tabEmitidas.Controls.Add(this.ewPanelTituloResumen);
            this.tabEmitidas.Controls.Add(this.chkTercero);
            this.tabEmitidas.Location = new System.Drawing.Point(4, 25);
            this.tabEmitidas.Name = "tabEmitidas";
            this.tabEmitidas.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmitidas.Size = new System.Drawing.Size(576, 627);
            this.tabEmitidas.TabIndex = 0;
            this.tabEmitidas.Text = "Emitidas";
            // 
            // chkRECM
            // 
            this.chkRECM._DescripcionError = "";
            this.chkRECM._DescripcionOpcional = null;
            this.chkRECM._EditMode = false;
            this.chkRECM._EsOpcionalConfigUser = false;
            this.chkRECM._GuardarEnSettings = false;
            this.chkRECM._OpcionConfiguracion = "";
            this.chkRECM._PermitirConfigUser = true;
            this.chkRECM._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkRECM._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkRECM._UsuarioPermiteConfigUser = false;
            this.chkRECM.AutoSize = true;
            this.chkRECM.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkRECM.Location = new System.Drawing.Point(27, 590);
            this.chkRECM.Name = "chkRECM";
            this.chkRECM.Size = new System.Drawing.Size(165, 20);
            this.chkRECM.TabIndex = 20;
            this.chkRECM.Text = "Factura sujeta al RECM";
            this.chkRECM.UseVisualStyleBackColor = true;
            // 
            // btBrowDERSII
            // 
            this.btBrowDERSII._AbrirConTeclaF4 = true;
            this.btBrowDERSII._Campo_Predet = "FACTURA";
            this.btBrowDERSII._CampoCondicionAutomatica = null;
            this.btBrowDERSII._Campos = "ejercicio,factura,der,fecha,bimpo,iva";
            this.btBrowDERSII._Campos_No_Visibles = null;
            this.btBrowDERSII._Clave = "ejercicio,factura,der,fecha,bimpo,iva";
            this.btBrowDERSII._ColumnasMultiLine = null;
            this.btBrowDERSII._DataBase = "GESTION";
            this.btBrowDERSII._GestionarValoresPreseleccionados = true;
            this.btBrowDERSII._GroupBy = null;
            this.btBrowDERSII._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowDERSII._OrderBy = null;
            this.btBrowDERSII._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowDERSII._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBrowDERSII._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBrowDERSII._Tabla = "IVAREPER";
            this.btBrowDERSII._Titulo = "Listado de facturas DER";
            this.btBrowDERSII._Titulos_Campos = "Ejercicio,Factura,DER,Fecha,Base,Iva";
            this.btBrowDERSII._Tooltip = "";
            this.btBrowDERSII.FlatAppearance.BorderSize = 0;
            this.btBrowDERSII.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowDERSII.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btBrowDERSII.Image = ((System.Drawing.Image)(resources.GetObject("btBrowDERSII.Image")));
            this.btBrowDERSII.Location = new System.Drawing.Point(313, 256);
            this.btBrowDERSII.Name = "btBrowDERSII";
            this.btBrowDERSII.NombreMantenimiento = "";
            this.btBrowDERSII.Size = new System.Drawing.Size(26, 22);
            this.btBrowDERSII.TabIndex = 5;
            this.btBrowDERSII.UseVisualStyleBackColor = true;
            // 
            // txtDER
            // 
            this.txtDER._CanChangeStyle = false;
            this.txtDER._DescripcionError = "";
            this.txtDER._DescripcionOpcional = null;
            this.txtDER._EditMode = false;
            this.txtDER._ErrorValidation = false;
            this.txtDER._EsOpcionalConfigUser = false;
            this.txtDER._NoMostrarTecladoTactil = false;
            this.txtDER._PasswordChar = '\0';
            this.txtDER._PermitirConfigUser = true;
            this.txtDER._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDER._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDER._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtDER._SoloNumeros = false;
            this.txtDER._Tactil_Teclat_Numeric = false;
            this.txtDER._Tooltip = "";
            this.txtDER._UsuarioPermiteConfigUser = false;
            this.txtDER.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDER.Location = new System.Drawing.Point(126, 254);
            this.txtDER.MaxLength = 60;
            this.txtDER.Name = "txtDER";
            this.txtDER.Size = new System.Drawing.Size(181, 22);
            this.txtDER.TabIndex = 4;
            // 
            // ewPanelTituloExenciones
            // 
            // 
            // ewPanelTituloExenciones._Panel
            // 
            this.ewPanelTituloExenciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloExenciones._Panel.Name = "_Panel";
            this.ewPanelTituloExenciones._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloExenciones._Panel.TabIndex = 1;
            this.ewPanelTituloExenciones._Titulo = "Desglose exenciones";
            this.ewPanelTituloExenciones.AllowDrop = true;
            this.ewPanelTituloExenciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloExenciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloExenciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloExenciones.Location = new System.Drawing.Point(13, 293);
            this.ewPanelTituloExenciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloExenciones.Name = "ewPanelTituloExenciones";
            this.ewPanelTituloExenciones.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTituloExenciones.TabIndex = 5;
            // 
            // ewlabel13
            // 
            this.ewlabel13._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel13.AutoSize = true;
            this.ewlabel13.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel13.Location = new System.Drawing.Point(27, 256);
            this.ewlabel13.Name = "ewlabel13";
            this.ewlabel13.Size = new System.Drawing.Size(84, 17);
            this.ewlabel13.TabIndex = 17;
            this.ewlabel13.Text = "Número DER";
            // 
            // mtgExenciones
            // 
            this.mtgExenciones._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgExenciones._Anadir_Text = "Añadir";
            this.mtgExenciones._Anadir_Tooltip = "";
            this.mtgExenciones._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgExenciones._Borrar_Text = "Borrar";
            this.mtgExenciones._Borrar_Tooltip = "";
            this.mtgExenciones._CurrentCel = null;
            this.mtgExenciones._Insertar_Text = "Insertar";
            this.mtgExenciones._Insertar_Tooltip = "";
            this.mtgExenciones._InsertarConIntro = true;
            this.mtgExenciones._ManteTRel = null;
            this.mtgExenciones._MostrarBrowMante = false;
            this.mtgExenciones._PrintTitle = null;
            this.mtgExenciones._ReadOnly = false;
            this.mtgExenciones._RecuadroVisible = true;
            this.mtgExenciones._Tactil = false;
            this.mtgExenciones._Texto_Borrar_Registro = "";
            this.mtgExenciones.Location = new System.Drawing.Point(27, 321);
            this.mtgExenciones.Name = "mtgExenciones";
            this.mtgExenciones.Size = new System.Drawing.Size(511, 168);
            this.mtgExenciones.TabIndex = 6;
            // 
            // ewPanelTituloDER
            // 
            // 
            // ewPanelTituloDER._Panel
            // 
            this.ewPanelTituloDER._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDER._Panel.Name = "_Panel";
            this.ewPanelTituloDER._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloDER._Panel.TabIndex = 1;
            this.ewPanelTituloDER._Titulo = "DER";
            this.ewPanelTituloDER.AllowDrop = true;
            this.ewPanelTituloDER.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDER.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDER.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDER.Location = new System.Drawing.Point(13, 216);
            this.ewPanelTituloDER.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDER.Name = "ewPanelTituloDER";
            this.ewPanelTituloDER.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTituloDER.TabIndex = 16;
            // 
            // ewPanelTituloVarios
            // 
            // 
            // ewPanelTituloVarios._Panel
            // 
            this.ewPanelTituloVarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVarios._Panel.Name = "_Panel";
            this.ewPanelTituloVarios._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloVarios._Panel.TabIndex = 1;
            this.ewPanelTituloVarios._Titulo = "Varios";
            this.ewPanelTituloVarios.AllowDrop = true;
            this.ewPanelTituloVarios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloVarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloVarios.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloVarios.Location = new System.Drawing.Point(13, 498);
            this.ewPanelTituloVarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloVarios.Name = "ewPanelTituloVarios";
            this.ewPanelTituloVarios.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTituloVarios.TabIndex = 5;
            // 
            // txtRazonSucedidaEmitidas
            // 
            this.txtRazonSucedidaEmitidas._CanChangeStyle = false;
            this.txtRazonSucedidaEmitidas._DescripcionError = "";
            this.txtRazonSucedidaEmitidas._DescripcionOpcional = null;
            this.txtRazonSucedidaEmitidas._EditMode = false;
            this.txtRazonSucedidaEmitidas._ErrorValidation = false;
            this.txtRazonSucedidaEmitidas._EsOpcionalConfigUser = false;
            this.txtRazonSucedidaEmitidas._NoMostrarTecladoTactil = false;
            this.txtRazonSucedidaEmitidas._PasswordChar = '\0';
            this.txtRazonSucedidaEmitidas._PermitirConfigUser = true;
            this.txtRazonSucedidaEmitidas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtRazonSucedidaEmitidas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtRazonSucedidaEmitidas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtRazonSucedidaEmitidas._SoloNumeros = false;
            this.txtRazonSucedidaEmitidas._Tactil_Teclat_Numeric = false;
            this.txtRazonSucedidaEmitidas._Tooltip = "";
            this.txtRazonSucedidaEmitidas._UsuarioPermiteConfigUser = false;
            this.txtRazonSucedidaEmitidas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtRazonSucedidaEmitidas.Location = new System.Drawing.Point(126, 179);
            this.txtRazonSucedidaEmitidas.MaxLength = 60;
            this.txtRazonSucedidaEmitidas.Name = "txtRazonSucedidaEmitidas";
            this.txtRazonSucedidaEmitidas.Size = new System.Drawing.Size(408, 22);
            this.txtRazonSucedidaEmitidas.TabIndex = 3;
            // 
            // txtNifSucedidaEmitidas
            // 
            this.txtNifSucedidaEmitidas._CanChangeStyle = false;
            this.txtNifSucedidaEmitidas._DescripcionError = "";
            this.txtNifSucedidaEmitidas._DescripcionOpcional = null;
            this.txtNifSucedidaEmitidas._EditMode = false;
            this.txtNifSucedidaEmitidas._ErrorValidation = false;
            this.txtNifSucedidaEmitidas._EsOpcionalConfigUser = false;
            this.txtNifSucedidaEmitidas._NoMostrarTecladoTactil = false;
            this.txtNifSucedidaEmitidas._PasswordChar = '\0';
            this.txtNifSucedidaEmitidas._PermitirConfigUser = true;
            this.txtNifSucedidaEmitidas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNifSucedidaEmitidas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNifSucedidaEmitidas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNifSucedidaEmitidas._SoloNumeros = false;
            this.txtNifSucedidaEmitidas._Tactil_Teclat_Numeric = false;
            this.txtNifSucedidaEmitidas._Tooltip = "";
            this.txtNifSucedidaEmitidas._UsuarioPermiteConfigUser = false;
            this.txtNifSucedidaEmitidas._Validacion = true;
            this.txtNifSucedidaEmitidas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNifSucedidaEmitidas.Location = new System.Drawing.Point(126, 150);
            this.txtNifSucedidaEmitidas.Name = "txtNifSucedidaEmitidas";
            this.txtNifSucedidaEmitidas.Size = new System.Drawing.Size(181, 22);
            this.txtNifSucedidaEmitidas.TabIndex = 2;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(27, 181);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(81, 17);
            this.ewlabel3.TabIndex = 19;
            this.ewlabel3.Text = "Razón social";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(27, 152);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(49, 17);
            this.ewlabel4.TabIndex = 18;
            this.ewlabel4.Text = "NIF/CIF";
            // 
            // ewPanelTituloSucedida
            // 
            // 
            // ewPanelTituloSucedida._Panel
            // 
            this.ewPanelTituloSucedida._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSucedida._Panel.Name = "_Panel";
            this.ewPanelTituloSucedida._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloSucedida._Panel.TabIndex = 1;
            this.ewPanelTituloSucedida._Titulo = "Entidad sucedida";
            this.ewPanelTituloSucedida.AllowDrop = true;
            this.ewPanelTituloSucedida.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloSucedida.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSucedida.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSucedida.Location = new System.Drawing.Point(13, 119);
            this.ewPanelTituloSucedida.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSucedida.Name = "ewPanelTituloSucedida";
            this.ewPanelTituloSucedida.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTituloSucedida.TabIndex = 4;
            // 
            // chkGas
            // 
            this.chkGas._DescripcionError = "";
            this.chkGas._DescripcionOpcional = null;
            this.chkGas._EditMode = false;
            this.chkGas._EsOpcionalConfigUser = false;
            this.chkGas._GuardarEnSettings = false;
            this.chkGas._OpcionConfiguracion = "";
            this.chkGas._PermitirConfigUser = true;
            this.chkGas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkGas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkGas._UsuarioPermiteConfigUser = false;
            this.chkGas.AutoSize = true;
            this.chkGas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkGas.Location = new System.Drawing.Point(27, 549);
            this.chkGas.Name = "chkGas";
            this.chkGas.Size = new System.Drawing.Size(473, 20);
            this.chkGas.TabIndex = 8;
            this.chkGas.Text = "Factura disposición adicional tercera y sexta del mercado organizado del gas";
            this.chkGas.UseVisualStyleBackColor = true;
            // 
            // chkF1SinIdentificar
            // 
            this.chkF1SinIdentificar._DescripcionError = "";
            this.chkF1SinIdentificar._DescripcionOpcional = null;
            this.chkF1SinIdentificar._EditMode = false;
            this.chkF1SinIdentificar._EsOpcionalConfigUser = false;
            this.chkF1SinIdentificar._GuardarEnSettings = false;
            this.chkF1SinIdentificar._OpcionConfiguracion = "";
            this.chkF1SinIdentificar._PermitirConfigUser = true;
            this.chkF1SinIdentificar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkF1SinIdentificar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkF1SinIdentificar._UsuarioPermiteConfigUser = false;
            this.chkF1SinIdentificar.AutoSize = true;
            this.chkF1SinIdentificar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkF1SinIdentificar.Location = new System.Drawing.Point(27, 570);
            this.chkF1SinIdentificar.Name = "chkF1SinIdentificar";
            this.chkF1SinIdentificar.Size = new System.Drawing.Size(437, 20);
            this.chkF1SinIdentificar.TabIndex = 9;
            this.chkF1SinIdentificar.Text = "Ventas a distancia (Factura sin identificación del destinatario art. 6.1.d)";
            this.chkF1SinIdentificar.UseVisualStyleBackColor = true;
            // 
            // txtNumFin
            // 
            this.txtNumFin._CanChangeStyle = false;
            this.txtNumFin._DescripcionError = "";
            this.txtNumFin._DescripcionOpcional = null;
            this.txtNumFin._EditMode = false;
            this.txtNumFin._ErrorValidation = false;
            this.txtNumFin._EsOpcionalConfigUser = false;
            this.txtNumFin._NoMostrarTecladoTactil = false;
            this.txtNumFin._PasswordChar = '\0';
            this.txtNumFin._PermitirConfigUser = true;
            this.txtNumFin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNumFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNumFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNumFin._SoloNumeros = false;
            this.txtNumFin._Tactil_Teclat_Numeric = false;
            this.txtNumFin._Tooltip = "";
            this.txtNumFin._UsuarioPermiteConfigUser = false;
            this.txtNumFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNumFin.Location = new System.Drawing.Point(126, 81);
            this.txtNumFin.MaxLength = 60;
            this.txtNumFin.Name = "txtNumFin";
            this.txtNumFin.Size = new System.Drawing.Size(408, 22);
            this.txtNumFin.TabIndex = 1;
            this.txtNumFin.Validated += new System.EventHandler(this.txtNumFin_Validated);
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(27, 83);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(84, 17);
            this.ewlabel2.TabIndex = 16;
            this.ewlabel2.Text = "Número final";
            // 
            // txtNumIni
            // 
            this.txtNumIni._CanChangeStyle = false;
            this.txtNumIni._DescripcionError = "";
            this.txtNumIni._DescripcionOpcional = null;
            this.txtNumIni._EditMode = false;
            this.txtNumIni._ErrorValidation = false;
            this.txtNumIni._EsOpcionalConfigUser = false;
            this.txtNumIni._NoMostrarTecladoTactil = false;
            this.txtNumIni._PasswordChar = '\0';
            this.txtNumIni._PermitirConfigUser = true;
            this.txtNumIni._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNumIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNumIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNumIni._SoloNumeros = false;
            this.txtNumIni._Tactil_Teclat_Numeric = false;
            this.txtNumIni._Tooltip = "";
            this.txtNumIni._UsuarioPermiteConfigUser = false;
            this.txtNumIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNumIni.Location = new System.Drawing.Point(126, 53);
            this.txtNumIni.MaxLength = 60;
            this.txtNumIni.Name = "txtNumIni";
            this.txtNumIni.Size = new System.Drawing.Size(408, 22);
            this.txtNumIni.TabIndex = 0;
            this.txtNumIni.Validated += new System.EventHandler(this.txtNumIni_Validated);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(27, 55);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(92, 17);
            this.ewlabel1.TabIndex = 14;
            this.ewlabel1.Text = "Número inicial";
            // 
            // ewPanelTituloResumen
            // 
            // 
            // ewPanelTituloResumen._Panel
            // 
            this.ewPanelTituloResumen._Panel.AllowDrop = true;
            this.ewPanelTituloResumen._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloResumen._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloResumen._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloResumen._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloResumen._Panel.Name = "_Panel";
            this.ewPanelTituloResumen._Panel.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTituloResumen._Panel.TabIndex = 1;
            this.ewPanelTituloResumen._Titulo = "Asiento resumen de tickets";
            this.ewPanelTituloResumen.AllowDrop = true;
            this.ewPanelTituloResumen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloResumen.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloResumen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloResumen.Location = new System.Drawing.Point(13, 15);
            this.ewPanelTituloResumen.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloResumen.Name = "ewPanelTituloResumen";
            this.ewPanelTituloResumen.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTituloResumen.TabIndex = 3;
            // 
            // chkTercero
            // 
            this.chkTercero._DescripcionError = "";
            this.chkTercero._DescripcionOpcional = null;
            this.chkTercero._EditMode = false;
            this.chkTercero._EsOpcionalConfigUser = false;
            this.chkTercero._GuardarEnSettings = false;
            this.chkTercero._OpcionConfiguracion = "";
            this.chkTercero._PermitirConfigUser = true;
            this.chkTercero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkTercero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkTercero._UsuarioPermiteConfigUser = false;
            this.chkTercero.AutoSize = true;
            this.chkTercero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkTercero.Location = new System.Drawing.Point(27, 527);
            this.chkTercero.Name = "chkTercero";
            this.chkTercero.Size = new System.Drawing.Size(293, 20);
            this.chkTercero.TabIndex = 7;
            this.chkTercero.Text = "Factura emitida por terceros o por destinatario";
            this.chkTercero.UseVisualStyleBackColor = true;
            // 
            // tabSeguros
            // 
            this.tabSeguros.BackColor = System.Drawing.SystemColors.Control;
            this.tabSeguros.Controls.Add(this.txtRazonSucedidaSeguros);
            this.tabSeguros.Controls.Add(this.txtNifSucedidaSeguros);
            this.tabSeguros.Controls.Add(this.ewlabel9);
            this.tabSeguros.Controls.Add(this.ewlabel10);
            this.tabSeguros.Controls.Add(this.ewPanelTitulo1);
            this.tabSeguros.Location = new System.Drawing.Point(4, 25);
            this.tabSeguros.Name = "tabSeguros";
            this.tabSeguros.Size = new System.Drawing.Size(576, 627);
            this.tabSeguros.TabIndex = 3;
            this.tabSeguros.Text = "Operaciones de seguros";
            // 
            // txtRazonSucedidaSeguros
            // 
            this.txtRazonSucedidaSeguros._CanChangeStyle = false;
            this.txtRazonSucedidaSeguros._DescripcionError = "";
            this.txtRazonSucedidaSeguros._DescripcionOpcional = null;
            this.txtRazonSucedidaSeguros._EditMode = false;
            this.txtRazonSucedidaSeguros._ErrorValidation = false;
            this.txtRazonSucedidaSeguros._EsOpcionalConfigUser = false;
            this.txtRazonSucedidaSeguros._NoMostrarTecladoTactil = false;
            this.txtRazonSucedidaSeguros._PasswordChar = '\0';
            this.txtRazonSucedidaSeguros._PermitirConfigUser = true;
            this.txtRazonSucedidaSeguros._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtRazonSucedidaSeguros._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtRazonSucedidaSeguros._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtRazonSucedidaSeguros._SoloNumeros = false;
            this.txtRazonSucedidaSeguros._Tactil_Teclat_Numeric = false;
            this.txtRazonSucedidaSeguros._Tooltip = "";
            this.txtRazonSucedidaSeguros._UsuarioPermiteConfigUser = false;
            this.txtRazonSucedidaSeguros.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtRazonSucedidaSeguros.Location = new System.Drawing.Point(126, 75);
            this.txtRazonSucedidaSeguros.MaxLength = 60;
            this.txtRazonSucedidaSeguros.Name = "txtRazonSucedidaSeguros";
            this.txtRazonSucedidaSeguros.Size = new System.Drawing.Size(408, 22);
            this.txtRazonSucedidaSeguros.TabIndex = 26;
            // 
            // txtNifSucedidaSeguros
            // 
            this.txtNifSucedidaSeguros._CanChangeStyle = false;
            this.txtNifSucedidaSeguros._DescripcionError = "";
            this.txtNifSucedidaSeguros._DescripcionOpcional = null;
            this.txtNifSucedidaSeguros._EditMode = false;
            this.txtNifSucedidaSeguros._ErrorValidation = false;
            this.txtNifSucedidaSeguros._EsOpcionalConfigUser = false;
            this.txtNifSucedidaSeguros._NoMostrarTecladoTactil = false;
            this.txtNifSucedidaSeguros._PasswordChar = '\0';
            this.txtNifSucedidaSeguros._PermitirConfigUser = true;
            this.txtNifSucedidaSeguros._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNifSucedidaSeguros._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNifSucedidaSeguros._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNifSucedidaSeguros._SoloNumeros = false;
            this.txtNifSucedidaSeguros._Tactil_Teclat_Numeric = false;
            this.txtNifSucedidaSeguros._Tooltip = "";
            this.txtNifSucedidaSeguros._UsuarioPermiteConfigUser = false;
            this.txtNifSucedidaSeguros._Validacion = true;
            this.txtNifSucedidaSeguros.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNifSucedidaSeguros.Location = new System.Drawing.Point(126, 46);
            this.txtNifSucedidaSeguros.Name = "txtNifSucedidaSeguros";
            this.txtNifSucedidaSeguros.Size = new System.Drawing.Size(181, 22);
            this.txtNifSucedidaSeguros.TabIndex = 25;
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(27, 77);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(81, 17);
            this.ewlabel9.TabIndex = 29;
            this.ewlabel9.Text = "Razón social";
            // 
            // ewlabel10
            // 
            this.ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel10.Location = new System.Drawing.Point(27, 48);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(49, 17);
            this.ewlabel10.TabIndex = 28;
            this.ewlabel10.Text = "NIF/CIF";
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Entidad sucedida";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(13, 15);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTitulo1.TabIndex = 27;
            // 
            // tabArt25
            // 
            this.tabArt25.BackColor = System.Drawing.SystemColors.Control;
            this.tabArt25.Controls.Add(this.ewComboPagoAnticipado);
            this.tabArt25.Controls.Add(this.ewlabel20);
            this.tabArt25.Controls.Add(this.ewComboTipoBien);
            this.tabArt25.Controls.Add(this.ewlabel19);
            this.tabArt25.Controls.Add(this.ewComboTipoDoc);
            this.tabArt25.Controls.Add(this.ewlabel17);
            this.tabArt25.Controls.Add(this.ewlabel18);
            this.tabArt25.Controls.Add(this.ewlabel16);
            this.tabArt25.Controls.Add(this.txtProtocolo);
            this.tabArt25.Controls.Add(this.ewlabel15);
            this.tabArt25.Controls.Add(this.txtNotario);
            this.tabArt25.Controls.Add(this.ewlabel14);
            this.tabArt25.Controls.Add(this.ewPanelTitulo25);
            this.tabArt25.Location = new System.Drawing.Point(4, 25);
            this.tabArt25.Name = "tabArt25";
            this.tabArt25.Size = new System.Drawing.Size(576, 627);
            this.tabArt25.TabIndex = 4;
            this.tabArt25.Text = "E5-Art.25";
            this.tabArt25.Enter += new System.EventHandler(this.tabArt25_Enter);
            // 
            // ewComboPagoAnticipado
            // 
            this.ewComboPagoAnticipado._DescripcionError = "";
            this.ewComboPagoAnticipado._DescripcionOpcional = null;
            this.ewComboPagoAnticipado._EditMode = false;
            this.ewComboPagoAnticipado._ErrorValidation = false;
            this.ewComboPagoAnticipado._EsOpcionalConfigUser = false;
            this.ewComboPagoAnticipado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboPagoAnticipado._PermitirConfigUser = true;
            this.ewComboPagoAnticipado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboPagoAnticipado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboPagoAnticipado._UsuarioPermiteConfigUser = false;
            this.ewComboPagoAnticipado.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboPagoAnticipado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewComboPagoAnticipado.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ewComboPagoAnticipado.FormattingEnabled = true;
            this.ewComboPagoAnticipado.Location = new System.Drawing.Point(139, 48);
            this.ewComboPagoAnticipado.Name = "ewComboPagoAnticipado";
            this.ewComboPagoAnticipado.Size = new System.Drawing.Size(87, 24);
            this.ewComboPagoAnticipado.TabIndex = 80;
            // 
            // ewlabel20
            // 
            this.ewlabel20._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel20.AutoSize = true;
            this.ewlabel20.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel20.Location = new System.Drawing.Point(18, 50);
            this.ewlabel20.Name = "ewlabel20";
            this.ewlabel20.Size = new System.Drawing.Size(103, 17);
            this.ewlabel20.TabIndex = 79;
            this.ewlabel20.Text = "Pago anticipado";
            // 
            // ewComboTipoBien
            // 
            this.ewComboTipoBien._DescripcionError = "";
            this.ewComboTipoBien._DescripcionOpcional = null;
            this.ewComboTipoBien._EditMode = false;
            this.ewComboTipoBien._ErrorValidation = false;
            this.ewComboTipoBien._EsOpcionalConfigUser = false;
            this.ewComboTipoBien._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboTipoBien._PermitirConfigUser = true;
            this.ewComboTipoBien._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipoBien._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoBien._UsuarioPermiteConfigUser = false;
            this.ewComboTipoBien.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipoBien.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewComboTipoBien.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ewComboTipoBien.FormattingEnabled = true;
            this.ewComboTipoBien.Location = new System.Drawing.Point(139, 81);
            this.ewComboTipoBien.Name = "ewComboTipoBien";
            this.ewComboTipoBien.Size = new System.Drawing.Size(415, 24);
            this.ewComboTipoBien.TabIndex = 78;
            this.ewComboTipoBien.SelectedIndexChanged += new System.EventHandler(this.ewComboTipoBien_SelectedIndexChanged);
            // 
            // ewlabel19
            // 
            this.ewlabel19._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel19.AutoSize = true;
            this.ewlabel19.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel19.Location = new System.Drawing.Point(18, 83);
            this.ewlabel19.Name = "ewlabel19";
            this.ewlabel19.Size = new System.Drawing.Size(82, 17);
            this.ewlabel19.TabIndex = 77;
            this.ewlabel19.Text = "Tipo de bien";
            // 
            // ewComboTipoDoc
            // 
            this.ewComboTipoDoc._DescripcionError = "";
            this.ewComboTipoDoc._DescripcionOpcional = null;
            this.ewComboTipoDoc._EditMode = false;
            this.ewComboTipoDoc._ErrorValidation = false;
            this.ewComboTipoDoc._EsOpcionalConfigUser = false;
            this.ewComboTipoDoc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboTipoDoc._PermitirConfigUser = true;
            this.ewComboTipoDoc._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipoDoc._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoDoc._UsuarioPermiteConfigUser = false;
            this.ewComboTipoDoc.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipoDoc.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewComboTipoDoc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ewComboTipoDoc.FormattingEnabled = true;
            this.ewComboTipoDoc.Location = new System.Drawing.Point(165, 154);
            this.ewComboTipoDoc.Name = "ewComboTipoDoc";
            this.ewComboTipoDoc.Size = new System.Drawing.Size(179, 24);
            this.ewComboTipoDoc.TabIndex = 76;
            this.ewComboTipoDoc.SelectedIndexChanged += new System.EventHandler(this.ewComboTipoDoc_SelectedIndexChanged);
            // 
            // ewlabel17
            // 
            this.ewlabel17._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel17.AutoSize = true;
            this.ewlabel17.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.ewlabel17.Location = new System.Drawing.Point(18, 126);
            this.ewlabel17.Name = "ewlabel17";
            this.ewlabel17.Size = new System.Drawing.Size(326, 17);
            this.ewlabel17.TabIndex = 35;
            this.ewlabel17.Text = "A cumplimentar sólo cuando el tipo de bien sea 01:";
            // 
            // ewlabel18
            // 
            this.ewlabel18._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel18.AutoSize = true;
            this.ewlabel18.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel18.Location = new System.Drawing.Point(18, 156);
            this.ewlabel18.Name = "ewlabel18";
            this.ewlabel18.Size = new System.Drawing.Size(141, 17);
            this.ewlabel18.TabIndex = 34;
            this.ewlabel18.Text = "Tipo documento art.25";
            // 
            // ewlabel16
            // 
            this.ewlabel16._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel16.AutoSize = true;
            this.ewlabel16.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.ewlabel16.Location = new System.Drawing.Point(18, 195);
            this.ewlabel16.Name = "ewlabel16";
            this.ewlabel16.Size = new System.Drawing.Size(516, 17);
            this.ewlabel16.TabIndex = 33;
            this.ewlabel16.Text = "A cumplimentar sólo cuando el tipo de bien sea 01 y el tipo de documento sea 01:";
            // 
            // txtProtocolo
            // 
            this.txtProtocolo._CanChangeStyle = false;
            this.txtProtocolo._DescripcionError = "";
            this.txtProtocolo._DescripcionOpcional = null;
            this.txtProtocolo._EditMode = false;
            this.txtProtocolo._ErrorValidation = false;
            this.txtProtocolo._EsOpcionalConfigUser = false;
            this.txtProtocolo._NoMostrarTecladoTactil = false;
            this.txtProtocolo._PasswordChar = '\0';
            this.txtProtocolo._PermitirConfigUser = true;
            this.txtProtocolo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtProtocolo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtProtocolo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtProtocolo._SoloNumeros = false;
            this.txtProtocolo._Tactil_Teclat_Numeric = false;
            this.txtProtocolo._Tooltip = "";
            this.txtProtocolo._UsuarioPermiteConfigUser = false;
            this.txtProtocolo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtProtocolo.Location = new System.Drawing.Point(18, 241);
            this.txtProtocolo.MaxLength = 60;
            this.txtProtocolo.Name = "txtProtocolo";
            this.txtProtocolo.Size = new System.Drawing.Size(326, 22);
            this.txtProtocolo.TabIndex = 31;
            // 
            // ewlabel15
            // 
            this.ewlabel15._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel15.AutoSize = true;
            this.ewlabel15.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel15.Location = new System.Drawing.Point(18, 221);
            this.ewlabel15.Name = "ewlabel15";
            this.ewlabel15.Size = new System.Drawing.Size(137, 17);
            this.ewlabel15.TabIndex = 32;
            this.ewlabel15.Text = "Número de protocolo";
            // 
            // txtNotario
            // 
            this.txtNotario._CanChangeStyle = false;
            this.txtNotario._DescripcionError = "";
            this.txtNotario._DescripcionOpcional = null;
            this.txtNotario._EditMode = false;
            this.txtNotario._ErrorValidation = false;
            this.txtNotario._EsOpcionalConfigUser = false;
            this.txtNotario._NoMostrarTecladoTactil = false;
            this.txtNotario._PasswordChar = '\0';
            this.txtNotario._PermitirConfigUser = true;
            this.txtNotario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNotario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNotario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNotario._SoloNumeros = false;
            this.txtNotario._Tactil_Teclat_Numeric = false;
            this.txtNotario._Tooltip = "";
            this.txtNotario._UsuarioPermiteConfigUser = false;
            this.txtNotario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNotario.Location = new System.Drawing.Point(18, 293);
            this.txtNotario.MaxLength = 60;
            this.txtNotario.Name = "txtNotario";
            this.txtNotario.Size = new System.Drawing.Size(536, 22);
            this.txtNotario.TabIndex = 29;
            // 
            // ewlabel14
            // 
            this.ewlabel14._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel14.AutoSize = true;
            this.ewlabel14.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel14.Location = new System.Drawing.Point(18, 273);
            this.ewlabel14.Name = "ewlabel14";
            this.ewlabel14.Size = new System.Drawing.Size(190, 17);
            this.ewlabel14.TabIndex = 30;
            this.ewlabel14.Text = "Apellidos y nombre del notario";
            // 
            // ewPanelTitulo25
            // 
            // 
            // ewPanelTitulo25._Panel
            // 
            this.ewPanelTitulo25._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo25._Panel.Name = "_Panel";
            this.ewPanelTitulo25._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTitulo25._Panel.TabIndex = 1;
            this.ewPanelTitulo25._Titulo = "Datos artículo 25";
            this.ewPanelTitulo25.AllowDrop = true;
            this.ewPanelTitulo25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo25.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo25.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo25.Location = new System.Drawing.Point(13, 15);
            this.ewPanelTitulo25.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo25.Name = "ewPanelTitulo25";
            this.ewPanelTitulo25.Size = new System.Drawing.Size(541, 28);
            this.ewPanelTitulo25.TabIndex = 28;
            // 
            // tabDevengo
            // 
            this.tabDevengo.BackColor = System.Drawing.SystemColors.Control;
            this.tabDevengo.Controls.Add(this.ewPanelTituloFacturaOriginal);
            this.tabDevengo.Controls.Add(this.ewpanelFacturaOriginal);
            this.tabDevengo.Location = new System.Drawing.Point(4, 25);
            this.tabDevengo.Name = "tabDevengo";
            this.tabDevengo.Size = new System.Drawing.Size(576, 627);
            this.tabDevengo.TabIndex = 5;
            this.tabDevengo.Text = "Pte. Devengo";
            // 
            // ewPanelTituloFacturaOriginal
            // 
            // 
            // ewPanelTituloFacturaOriginal._Panel
            // 
            this.ewPanelTituloFacturaOriginal._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFacturaOriginal._Panel.Name = "_Panel";
            this.ewPanelTituloFacturaOriginal._Panel.Size = new System.Drawing.Size(200, 266);
            this.ewPanelTituloFacturaOriginal._Panel.TabIndex = 1;
            this.ewPanelTituloFacturaOriginal._Titulo = "Factura inicial pendiente de devengo";
            this.ewPanelTituloFacturaOriginal.AllowDrop = true;
            this.ewPanelTituloFacturaOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloFacturaOriginal.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFacturaOriginal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFacturaOriginal.Location = new System.Drawing.Point(14, 13);
            this.ewPanelTituloFacturaOriginal.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFacturaOriginal.Name = "ewPanelTituloFacturaOriginal";
            this.ewPanelTituloFacturaOriginal.Size = new System.Drawing.Size(489, 29);
            this.ewPanelTituloFacturaOriginal.TabIndex = 15;
            this.ewPanelTituloFacturaOriginal.TabStop = false;
            // 
            // ewpanelFacturaOriginal
            // 
            this.ewpanelFacturaOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanel1);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelRecargo);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelIVA);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelEjercicio);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelFactura);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelFechaAsiento);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelBase);
            this.ewpanelFacturaOriginal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelFacturaOriginal.Location = new System.Drawing.Point(14, 47);
            this.ewpanelFacturaOriginal.Name = "ewpanelFacturaOriginal";
            this.ewpanelFacturaOriginal.Size = new System.Drawing.Size(490, 230);
            this.ewpanelFacturaOriginal.TabIndex = 14;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanel1.Controls.Add(this.ewnumericupdownTpcIvaDevengo);
            this.ewpanel1.Controls.Add(this.ewlabel22);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 128);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(484, 30);
            this.ewpanel1.TabIndex = 31;
            // 
            // ewnumericupdownTpcIvaDevengo
            // 
            this.ewnumericupdownTpcIvaDevengo._DescripcionError = "";
            this.ewnumericupdownTpcIvaDevengo._DescripcionOpcional = null;
            this.ewnumericupdownTpcIvaDevengo._EditMode = false;
            this.ewnumericupdownTpcIvaDevengo._ErrorValidation = false;
            this.ewnumericupdownTpcIvaDevengo._EsOpcionalConfigUser = false;
            this.ewnumericupdownTpcIvaDevengo._PermitirConfigUser = true;
            this.ewnumericupdownTpcIvaDevengo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewnumericupdownTpcIvaDevengo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumericupdownTpcIvaDevengo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumericupdownTpcIvaDevengo._ReadOnly = false;
            this.ewnumericupdownTpcIvaDevengo._SelectOnEntry = false;
            this.ewnumericupdownTpcIvaDevengo._Tooltip = "";
            this.ewnumericupdownTpcIvaDevengo._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownTpcIvaDevengo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewnumericupdownTpcIvaDevengo.Location = new System.Drawing.Point(113, 2);
            this.ewnumericupdownTpcIvaDevengo.Name = "ewnumericupdownTpcIvaDevengo";
            this.ewnumericupdownTpcIvaDevengo.Size = new System.Drawing.Size(120, 25);
            this.ewnumericupdownTpcIvaDevengo.TabIndex = 28;
            this.ewnumericupdownTpcIvaDevengo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownTpcIvaDevengo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel22
            // 
            this.ewlabel22._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel22.AutoSize = true;
            this.ewlabel22.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel22.Location = new System.Drawing.Point(10, 6);
            this.ewlabel22.Name = "ewlabel22";
            this.ewlabel22.Size = new System.Drawing.Size(94, 17);
            this.ewlabel22.TabIndex = 27;
            this.ewlabel22.Text = "Porcentaje IVA:";
            // 
            // ewpanelRecargo
            // 
            this.ewpanelRecargo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelRecargo.Controls.Add(this.ewlabelRecargoDivisa);
            this.ewpanelRecargo.Controls.Add(this.ewnumericupdownRecargoDevengo);
            this.ewpanelRecargo.Controls.Add(this.ewlabelRecargo);
            this.ewpanelRecargo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelRecargo.Location = new System.Drawing.Point(3, 193);
            this.ewpanelRecargo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRecargo.Name = "ewpanelRecargo";
            this.ewpanelRecargo.Size = new System.Drawing.Size(484, 30);
            this.ewpanelRecargo.TabIndex = 30;
            // 
            // ewlabelRecargoDivisa
            // 
            this.ewlabelRecargoDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelRecargoDivisa.AutoSize = true;
            this.ewlabelRecargoDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelRecargoDivisa.Location = new System.Drawing.Point(236, 6);
            this.ewlabelRecargoDivisa.Name = "ewlabelRecargoDivisa";
            this.ewlabelRecargoDivisa.Size = new System.Drawing.Size(23, 17);
            this.ewlabelRecargoDivisa.TabIndex = 30;
            this.ewlabelRecargoDivisa.Text = "(€)";
            this.ewlabelRecargoDivisa.Visible = false;
            // 
            // ewnumericupdownRecargoDevengo
            // 
            this.ewnumericupdownRecargoDevengo._DescripcionError = "";
            this.ewnumericupdownRecargoDevengo._DescripcionOpcional = null;
            this.ewnumericupdownRecargoDevengo._EditMode = false;
            this.ewnumericupdownRecargoDevengo._ErrorValidation = false;
            this.ewnumericupdownRecargoDevengo._EsOpcionalConfigUser = false;
            this.ewnumericupdownRecargoDevengo._PermitirConfigUser = true;
            this.ewnumericupdownRecargoDevengo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewnumericupdownRecargoDevengo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumericupdownRecargoDevengo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumericupdownRecargoDevengo._ReadOnly = false;
            this.ewnumericupdownRecargoDevengo._SelectOnEntry = false;
            this.ewnumericupdownRecargoDevengo._Tooltip = "";
            this.ewnumericupdownRecargoDevengo._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownRecargoDevengo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewnumericupdownRecargoDevengo.Location = new System.Drawing.Point(113, 2);
            this.ewnumericupdownRecargoDevengo.Name = "ewnumericupdownRecargoDevengo";
            this.ewnumericupdownRecargoDevengo.Size = new System.Drawing.Size(120, 25);
            this.ewnumericupdownRecargoDevengo.TabIndex = 28;
            this.ewnumericupdownRecargoDevengo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownRecargoDevengo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabelRecargo
            // 
            this.ewlabelRecargo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelRecargo.AutoSize = true;
            this.ewlabelRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelRecargo.Location = new System.Drawing.Point(10, 6);
            this.ewlabelRecargo.Name = "ewlabelRecargo";
            this.ewlabelRecargo.Size = new System.Drawing.Size(95, 17);
            this.ewlabelRecargo.TabIndex = 27;
            this.ewlabelRecargo.Text = "Cuota recargo:";
            // 
            // ewpanelIVA
            // 
            this.ewpanelIVA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelIVA.Controls.Add(this.ewlabelIVADivisa);
            this.ewpanelIVA.Controls.Add(this.ewnumericupdownIVADevengo);
            this.ewpanelIVA.Controls.Add(this.ewlabelIVA);
            this.ewpanelIVA.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelIVA.Location = new System.Drawing.Point(3, 162);
            this.ewpanelIVA.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelIVA.Name = "ewpanelIVA";
            this.ewpanelIVA.Size = new System.Drawing.Size(484, 30);
            this.ewpanelIVA.TabIndex = 29;
            // 
            // ewlabelIVADivisa
            // 
            this.ewlabelIVADivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelIVADivisa.AutoSize = true;
            this.ewlabelIVADivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelIVADivisa.Location = new System.Drawing.Point(235, 6);
            this.ewlabelIVADivisa.Name = "ewlabelIVADivisa";
            this.ewlabelIVADivisa.Size = new System.Drawing.Size(23, 17);
            this.ewlabelIVADivisa.TabIndex = 30;
            this.ewlabelIVADivisa.Text = "(€)";
            this.ewlabelIVADivisa.Visible = false;
            // 
            // ewnumericupdownIVADevengo
            // 
            this.ewnumericupdownIVADevengo._DescripcionError = "";
            this.ewnumericupdownIVADevengo._DescripcionOpcional = null;
            this.ewnumericupdownIVADevengo._EditMode = false;
            this.ewnumericupdownIVADevengo._ErrorValidation = false;
            this.ewnumericupdownIVADevengo._EsOpcionalConfigUser = false;
            this.ewnumericupdownIVADevengo._PermitirConfigUser = true;
            this.ewnumericupdownIVADevengo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewnumericupdownIVADevengo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumericupdownIVADevengo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumericupdownIVADevengo._ReadOnly = false;
            this.ewnumericupdownIVADevengo._SelectOnEntry = false;
            this.ewnumericupdownIVADevengo._Tooltip = "";
            this.ewnumericupdownIVADevengo._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownIVADevengo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewnumericupdownIVADevengo.Location = new System.Drawing.Point(113, 2);
            this.ewnumericupdownIVADevengo.Name = "ewnumericupdownIVADevengo";
            this.ewnumericupdownIVADevengo.Size = new System.Drawing.Size(120, 25);
            this.ewnumericupdownIVADevengo.TabIndex = 28;
            this.ewnumericupdownIVADevengo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownIVADevengo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabelIVA
            // 
            this.ewlabelIVA._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelIVA.AutoSize = true;
            this.ewlabelIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelIVA.Location = new System.Drawing.Point(10, 6);
            this.ewlabelIVA.Name = "ewlabelIVA";
            this.ewlabelIVA.Size = new System.Drawing.Size(67, 17);
            this.ewlabelIVA.TabIndex = 27;
            this.ewlabelIVA.Text = "Cuota IVA:";
            // 
            // ewpanelEjercicio
            // 
            this.ewpanelEjercicio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelEjercicio.Controls.Add(this.ewtextboxAnyDevengo);
            this.ewpanelEjercicio.Controls.Add(this.ewlabelEjercicio);
            this.ewpanelEjercicio.Controls.Add(this.ewdatetime1);
            this.ewpanelEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEjercicio.Location = new System.Drawing.Point(3, 64);
            this.ewpanelEjercicio.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelEjercicio.Name = "ewpanelEjercicio";
            this.ewpanelEjercicio.Size = new System.Drawing.Size(484, 30);
            this.ewpanelEjercicio.TabIndex = 14;
            // 
            // ewtextboxAnyDevengo
            // 
            this.ewtextboxAnyDevengo._CanChangeStyle = false;
            this.ewtextboxAnyDevengo._DescripcionError = "";
            this.ewtextboxAnyDevengo._DescripcionOpcional = null;
            this.ewtextboxAnyDevengo._EditMode = false;
            this.ewtextboxAnyDevengo._ErrorValidation = false;
            this.ewtextboxAnyDevengo._EsOpcionalConfigUser = false;
            this.ewtextboxAnyDevengo._NoMostrarTecladoTactil = false;
            this.ewtextboxAnyDevengo._PasswordChar = '\0';
            this.ewtextboxAnyDevengo._PermitirConfigUser = true;
            this.ewtextboxAnyDevengo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxAnyDevengo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxAnyDevengo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextboxAnyDevengo._SoloNumeros = false;
            this.ewtextboxAnyDevengo._Tactil_Teclat_Numeric = false;
            this.ewtextboxAnyDevengo._Tooltip = "";
            this.ewtextboxAnyDevengo._UsuarioPermiteConfigUser = false;
            this.ewtextboxAnyDevengo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxAnyDevengo.Location = new System.Drawing.Point(113, 4);
            this.ewtextboxAnyDevengo.MaxLength = 4;
            this.ewtextboxAnyDevengo.Name = "ewtextboxAnyDevengo";
            this.ewtextboxAnyDevengo.Size = new System.Drawing.Size(74, 22);
            this.ewtextboxAnyDevengo.TabIndex = 14;
            // 
            // ewlabelEjercicio
            // 
            this.ewlabelEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelEjercicio.AutoSize = true;
            this.ewlabelEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEjercicio.Location = new System.Drawing.Point(10, 7);
            this.ewlabelEjercicio.Name = "ewlabelEjercicio";
            this.ewlabelEjercicio.Size = new System.Drawing.Size(59, 17);
            this.ewlabelEjercicio.TabIndex = 13;
            this.ewlabelEjercicio.Text = "Ejercicio:";
            // 
            // ewdatetime1
            // 
            this.ewdatetime1._ErrorValidation = false;
            this.ewdatetime1.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdatetime1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdatetime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdatetime1.Location = new System.Drawing.Point(113, 3);
            this.ewdatetime1.Name = "ewdatetime1";
            this.ewdatetime1.Size = new System.Drawing.Size(0, 24);
            this.ewdatetime1.TabIndex = 1;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFactura.Controls.Add(this.ewtablelayoutpanelFactura);
            this.ewpanelFactura.Controls.Add(this.ewlabelFactura);
            this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(3, 1);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(484, 30);
            this.ewpanelFactura.TabIndex = 0;
            // 
            // ewtablelayoutpanelFactura
            // 
            this.ewtablelayoutpanelFactura.ColumnCount = 2;
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.ewtablelayoutpanelFactura.Controls.Add(this.btBrowFacturasDevengoSII, 1, 0);
            this.ewtablelayoutpanelFactura.Controls.Add(this.txtFacturaDevengo, 0, 0);
            this.ewtablelayoutpanelFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelFactura.Location = new System.Drawing.Point(110, 0);
            this.ewtablelayoutpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelFactura.Name = "ewtablelayoutpanelFactura";
            this.ewtablelayoutpanelFactura.RowCount = 1;
            this.ewtablelayoutpanelFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelFactura.Size = new System.Drawing.Size(246, 29);
            this.ewtablelayoutpanelFactura.TabIndex = 33;
            // 
            // btBrowFacturasDevengoSII
            // 
            this.btBrowFacturasDevengoSII._AbrirConTeclaF4 = true;
            this.btBrowFacturasDevengoSII._Campo_Predet = "FACTURA";
            this.btBrowFacturasDevengoSII._CampoCondicionAutomatica = null;
            this.btBrowFacturasDevengoSII._Campos = "ejercicio,factura,fecha,bimpo,tpciva,iva,recargo";
            this.btBrowFacturasDevengoSII._Campos_No_Visibles = null;
            this.btBrowFacturasDevengoSII._Clave = "ejercicio,factura,fecha,bimpo,tpciva,iva,recargo";
            this.btBrowFacturasDevengoSII._ColumnasMultiLine = null;
            this.btBrowFacturasDevengoSII._DataBase = "GESTION";
            this.btBrowFacturasDevengoSII._GestionarValoresPreseleccionados = true;
            this.btBrowFacturasDevengoSII._GroupBy = null;
            this.btBrowFacturasDevengoSII._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowFacturasDevengoSII._ModoBrowserFraSimplificada = false;
            this.btBrowFacturasDevengoSII._OrderBy = null;
            this.btBrowFacturasDevengoSII._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBrowFacturasDevengoSII._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBrowFacturasDevengoSII._Tabla = "IVAREPER";
            this.btBrowFacturasDevengoSII._Titulo = "Listado de rectificaciones";
            this.btBrowFacturasDevengoSII._Titulos_Campos = "Ejercicio,Factura,Fecha,Base,% IVA,Recargo";
            this.btBrowFacturasDevengoSII._Tooltip = "";
            this.btBrowFacturasDevengoSII.FlatAppearance.BorderSize = 0;
            this.btBrowFacturasDevengoSII.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowFacturasDevengoSII.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowFacturasDevengoSII.Image = ((System.Drawing.Image)(resources.GetObject("btBrowFacturasDevengoSII.Image")));
            this.btBrowFacturasDevengoSII.Location = new System.Drawing.Point(196, 4);
            this.btBrowFacturasDevengoSII.Margin = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.btBrowFacturasDevengoSII.Name = "btBrowFacturasDevengoSII";
            this.btBrowFacturasDevengoSII.NombreMantenimiento = "";
            this.btBrowFacturasDevengoSII.Size = new System.Drawing.Size(29, 23);
            this.btBrowFacturasDevengoSII.TabIndex = 31;
            this.btBrowFacturasDevengoSII.UseVisualStyleBackColor = true;
            // 
            // txtFacturaDevengo
            // 
            this.txtFacturaDevengo._Factura = "          ";
            this.txtFacturaDevengo._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaDevengo._Letra = "";
            this.txtFacturaDevengo._ModoCompras = false;
            this.txtFacturaDevengo._ModoRectificativaVentas = false;
            this.txtFacturaDevengo._Numero = "";
            this.txtFacturaDevengo._ReadOnly = false;
            this.txtFacturaDevengo._Valor_Vacio = false;
            this.txtFacturaDevengo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaDevengo.Location = new System.Drawing.Point(0, 0);
            this.txtFacturaDevengo.Margin = new System.Windows.Forms.Padding(0);
            this.txtFacturaDevengo.MinimumSize = new System.Drawing.Size(0, 28);
            this.txtFacturaDevengo.Name = "txtFacturaDevengo";
            this.txtFacturaDevengo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFacturaDevengo.Size = new System.Drawing.Size(194, 28);
            this.txtFacturaDevengo.TabIndex = 0;
            // 
            // ewlabelFactura
            // 
            this.ewlabelFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFactura.AutoSize = true;
            this.ewlabelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFactura.Location = new System.Drawing.Point(10, 8);
            this.ewlabelFactura.Name = "ewlabelFactura";
            this.ewlabelFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlabelFactura.TabIndex = 30;
            this.ewlabelFactura.Text = "Factura:";
            // 
            // ewpanelFechaAsiento
            // 
            this.ewpanelFechaAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFechaAsiento.Controls.Add(this.ewlblFecha);
            this.ewpanelFechaAsiento.Controls.Add(this.ewdateFechaFacturaDevengo);
            this.ewpanelFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaAsiento.Location = new System.Drawing.Point(3, 33);
            this.ewpanelFechaAsiento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaAsiento.Name = "ewpanelFechaAsiento";
            this.ewpanelFechaAsiento.Size = new System.Drawing.Size(484, 30);
            this.ewpanelFechaAsiento.TabIndex = 1;
            // 
            // ewlblFecha
            // 
            this.ewlblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFecha.AutoSize = true;
            this.ewlblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFecha.Location = new System.Drawing.Point(10, 7);
            this.ewlblFecha.Name = "ewlblFecha";
            this.ewlblFecha.Size = new System.Drawing.Size(44, 17);
            this.ewlblFecha.TabIndex = 13;
            this.ewlblFecha.Text = "Fecha:";
            // 
            // ewdateFechaFacturaDevengo
            // 
            this.ewdateFechaFacturaDevengo._ErrorValidation = false;
            this.ewdateFechaFacturaDevengo._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaFacturaDevengo._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaFacturaDevengo._Intervalo_Ejercicio = false;
            this.ewdateFechaFacturaDevengo.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaFacturaDevengo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaFacturaDevengo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaFacturaDevengo.Location = new System.Drawing.Point(113, 3);
            this.ewdateFechaFacturaDevengo.Name = "ewdateFechaFacturaDevengo";
            this.ewdateFechaFacturaDevengo.Size = new System.Drawing.Size(108, 24);
            this.ewdateFechaFacturaDevengo.TabIndex = 1;
            // 
            // ewpanelBase
            // 
            this.ewpanelBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelBase.Controls.Add(this.ewllbBaseDivisa);
            this.ewpanelBase.Controls.Add(this.ewnumericupdownBaseDevengo);
            this.ewpanelBase.Controls.Add(this.ewllbBase);
            this.ewpanelBase.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelBase.Location = new System.Drawing.Point(3, 95);
            this.ewpanelBase.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelBase.Name = "ewpanelBase";
            this.ewpanelBase.Size = new System.Drawing.Size(484, 30);
            this.ewpanelBase.TabIndex = 5;
            // 
            // ewllbBaseDivisa
            // 
            this.ewllbBaseDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewllbBaseDivisa.AutoSize = true;
            this.ewllbBaseDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewllbBaseDivisa.Location = new System.Drawing.Point(236, 6);
            this.ewllbBaseDivisa.Name = "ewllbBaseDivisa";
            this.ewllbBaseDivisa.Size = new System.Drawing.Size(23, 17);
            this.ewllbBaseDivisa.TabIndex = 30;
            this.ewllbBaseDivisa.Text = "(€)";
            this.ewllbBaseDivisa.Visible = false;
            // 
            // ewnumericupdownBaseDevengo
            // 
            this.ewnumericupdownBaseDevengo._DescripcionError = "";
            this.ewnumericupdownBaseDevengo._DescripcionOpcional = null;
            this.ewnumericupdownBaseDevengo._EditMode = false;
            this.ewnumericupdownBaseDevengo._ErrorValidation = false;
            this.ewnumericupdownBaseDevengo._EsOpcionalConfigUser = false;
            this.ewnumericupdownBaseDevengo._PermitirConfigUser = true;
            this.ewnumericupdownBaseDevengo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewnumericupdownBaseDevengo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumericupdownBaseDevengo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumericupdownBaseDevengo._ReadOnly = false;
            this.ewnumericupdownBaseDevengo._SelectOnEntry = false;
            this.ewnumericupdownBaseDevengo._Tooltip = "";
            this.ewnumericupdownBaseDevengo._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownBaseDevengo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewnumericupdownBaseDevengo.Location = new System.Drawing.Point(113, 2);
            this.ewnumericupdownBaseDevengo.Name = "ewnumericupdownBaseDevengo";
            this.ewnumericupdownBaseDevengo.Size = new System.Drawing.Size(120, 25);
            this.ewnumericupdownBaseDevengo.TabIndex = 28;
            this.ewnumericupdownBaseDevengo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownBaseDevengo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewllbBase
            // 
            this.ewllbBase._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewllbBase.AutoSize = true;
            this.ewllbBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewllbBase.Location = new System.Drawing.Point(10, 6);
            this.ewllbBase.Name = "ewllbBase";
            this.ewllbBase.Size = new System.Drawing.Size(100, 17);
            this.ewllbBase.TabIndex = 27;
            this.ewllbBase.Text = "Base imponible:";
            // 
            // tpCAC
            // 
            this.tpCAC.BackColor = System.Drawing.SystemColors.Control;
            this.tpCAC.Controls.Add(this.datosOperacionSugetaIEEGestionadoCAC);
            this.tpCAC.Location = new System.Drawing.Point(4, 25);
            this.tpCAC.Name = "tpCAC";
            this.tpCAC.Size = new System.Drawing.Size(576, 627);
            this.tpCAC.TabIndex = 7;
            this.tpCAC.Text = "Operacion sujeta II.EE gestionado por la CAC";
            // 
            // datosOperacionSugetaIEEGestionadoCAC
            // 
            this.datosOperacionSugetaIEEGestionadoCAC._DatosAdicionalesFactura = null;
            this.datosOperacionSugetaIEEGestionadoCAC._DatosDatosSII = null;
            this.datosOperacionSugetaIEEGestionadoCAC._ReadOnly = false;
            this.datosOperacionSugetaIEEGestionadoCAC._Visible = true;
            this.datosOperacionSugetaIEEGestionadoCAC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datosOperacionSugetaIEEGestionadoCAC.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datosOperacionSugetaIEEGestionadoCAC.Location = new System.Drawing.Point(0, 0);
            this.datosOperacionSugetaIEEGestionadoCAC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.datosOperacionSugetaIEEGestionadoCAC.Name = "datosOperacionSugetaIEEGestionadoCAC";
            this.datosOperacionSugetaIEEGestionadoCAC.Size = new System.Drawing.Size(576, 627);
            this.datosOperacionSugetaIEEGestionadoCAC.TabIndex = 0;
            // 
            // frmSIIAdicionales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 721);
            this.Controls.Add(this.ewtabAdicionales);
            this.MinimumSize = new System.Drawing.Size(588, 300);
            this.Name = "frmSIIAdicionales";
            this.Text = "Datos adicionales de facturas/SII";
            this.Load += new System.EventHandler(this.frmSIIAdicionales_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btBorrar, 0);
            this.Controls.SetChildIndex(this.ewtabAdicionales, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtabAdicionales.ResumeLayout(false);
            this.tabRecibidas.ResumeLayout(false);
            this.tabRecibidas.PerformLayout();
            this.ewPanelTitulo412.ResumeLayout(false);
            this.ewPanelTituloVariosRecibidas.ResumeLayout(false);
            this.ewPanelTitulo424.ResumeLayout(false);
            this.ewPanelTituloDUA.ResumeLayout(false);
            this.ewPanelTituloSucedidaRecibidas.ResumeLayout(false);
            this.tabIntracom.ResumeLayout(false);
            this.tabIntracom.PerformLayout();
            this.ewPanelTituloSucedidaIntra.ResumeLayout(false);
            this.tabEmitidas.ResumeLayout(false);
            this.tabEmitidas.PerformLayout();
            this.ewPanelTituloExenciones.ResumeLayout(false);
            this.ewPanelTituloDER.ResumeLayout(false);
            this.ewPanelTituloVarios.ResumeLayout(false);
            this.ewPanelTituloSucedida.ResumeLayout(false);
            this.ewPanelTituloResumen.ResumeLayout(false);
            this.tabSeguros.ResumeLayout(false);
            this.tabSeguros.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.tabArt25.ResumeLayout(false);
            this.tabArt25.PerformLayout();
            this.ewPanelTitulo25.ResumeLayout(false);
            this.tabDevengo.ResumeLayout(false);
            this.ewPanelTituloFacturaOriginal.ResumeLayout(false);
            this.ewpanelFacturaOriginal.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownTpcIvaDevengo)).EndInit();
            this.ewpanelRecargo.ResumeLayout(false);
            this.ewpanelRecargo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownRecargoDevengo)).EndInit();
            this.ewpanelIVA.ResumeLayout(false);
            this.ewpanelIVA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownIVADevengo)).EndInit();
            this.ewpanelEjercicio.ResumeLayout(false);
            this.ewpanelEjercicio.PerformLayout();
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewtablelayoutpanelFactura.ResumeLayout(false);
            this.ewpanelFechaAsiento.ResumeLayout(false);
            this.ewpanelFechaAsiento.PerformLayout();
            this.ewpanelBase.ResumeLayout(false);
            this.ewpanelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownBaseDevengo)).EndInit();
            this.datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.ResumeLayout(false);
            this.tpCAC.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected brinoria.objetos.ewtabcontrol ewtabAdicionales;
        private System.Windows.Forms.TabPage tabEmitidas;
        private System.Windows.Forms.TabPage tabRecibidas;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloResumen;
        public brinoria.objetos.ewtextbox txtNumFin;
        public brinoria.objetos.ewtextbox txtNumIni;
        public brinoria.objetos.ewcheckbox chkTercero;
        public brinoria.objetos.ewcheckbox chkISP;
        private System.Windows.Forms.TabPage tabIntracom;
        public brinoria.objetos.ewcheckbox chkTransfer;
        public brinoria.objetos.ewcheckbox chkF1SinIdentificar;
        public brinoria.objetos.ewcheckbox chkF2Identificada;
        public brinoria.objetos.ewcheckbox chkGas;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSucedida;
        public brinoria.objetos.ewtextbox txtRazonSucedidaEmitidas;
        public brinoria.txtbox.Clases.ewTxtCIF txtNifSucedidaEmitidas;
        public brinoria.objetos.ewtextbox txtRazonSucedidaRecibidas;
        public brinoria.txtbox.Clases.ewTxtCIF txtNifSucedidaRecibidas;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSucedidaRecibidas;
        public brinoria.objetos.ewtextbox txtRazonSucedidaIntra;
        public brinoria.txtbox.Clases.ewTxtCIF txtNifSucedidaIntra;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSucedidaIntra;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloVarios;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloExenciones;
        public brinoria.objetos.UserControls.Mantegrid mtgExenciones;
        private System.Windows.Forms.TabPage tabSeguros;
        public brinoria.objetos.ewtextbox txtRazonSucedidaSeguros;
        public brinoria.txtbox.Clases.ewTxtCIF txtNifSucedidaSeguros;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        public brinoria.objetos.ewdate txtDuaFechaAdmision;
        private brinoria.objetos.ewlabel ewlabel11;
        private brinoria.objetos.ewlabel ewlabel12;
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDUA;
        public brinoria.objetos.ewtextbox txtDuaOriginal;
        public brinoria.botones.btBrowDUASII btBrowDUASII;
        public brinoria.objetos.ewtextbox txtDER;
        public brinoria.botones.btBrowDERSII btBrowDERSII;
        private brinoria.objetos.ewlabel ewlabel13;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDER;
        private System.Windows.Forms.TabPage tabArt25;
        private brinoria.objetos.ewlabel ewlabel17;
        private brinoria.objetos.ewlabel ewlabel18;
        private brinoria.objetos.ewlabel ewlabel16;
        public brinoria.objetos.ewtextbox txtProtocolo;
        private brinoria.objetos.ewlabel ewlabel15;
        public brinoria.objetos.ewtextbox txtNotario;
        private brinoria.objetos.ewlabel ewlabel14;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo25;
        private brinoria.objetos.ewlabel ewlabel20;
        private brinoria.objetos.ewlabel ewlabel19;
        public brinoria.objetos.ewcombobox ewComboPagoAnticipado;
        public brinoria.objetos.ewcombobox ewComboTipoBien;
        public brinoria.objetos.ewcombobox ewComboTipoDoc;
        public brinoria.objetos.ewcheckbox chkRECM;
        public brinoria.objetos.ewtextbox txt424Justificante;
        public brinoria.objetos.ewdate txt424Fecha;
        private brinoria.objetos.ewlabel lbl424Fecha;
        private brinoria.objetos.ewlabel lbl424Justificante;
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo424;
        protected brinoria.contabilidad.UserControls.DatosFacturaContabilizacionImpuestoEspecialAIEM datosFacturaContabilizacionImpuestoEspecialAIEMGeneral;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloVariosRecibidas;
        public brinoria.objetos.ewcheckbox chkRecibidasRECM;
        public brinoria.objetos.ewtextbox txtDUACLC;
        private brinoria.objetos.ewlabel lblDUACLC;
        public brinoria.objetos.ewtextbox txtDUA599;
        private brinoria.objetos.ewlabel lblDUA599;
        private System.Windows.Forms.TabPage tabDevengo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFacturaOriginal;
        private brinoria.objetos.ewpanel ewpanelFacturaOriginal;
        private brinoria.objetos.ewpanel ewpanelRecargo;
        private brinoria.objetos.ewlabel ewlabelRecargoDivisa;
        public brinoria.objetos.ewnumericupdown ewnumericupdownRecargoDevengo;
        private brinoria.objetos.ewlabel ewlabelRecargo;
        private brinoria.objetos.ewpanel ewpanelIVA;
        private brinoria.objetos.ewlabel ewlabelIVADivisa;
        public brinoria.objetos.ewnumericupdown ewnumericupdownIVADevengo;
        private brinoria.objetos.ewlabel ewlabelIVA;
        private brinoria.objetos.ewpanel ewpanelEjercicio;
        public brinoria.objetos.ewtextbox ewtextboxAnyDevengo;
        private brinoria.objetos.ewlabel ewlabelEjercicio;
        private brinoria.objetos.ewdatetime ewdatetime1;
        public brinoria.objetos.ewpanel ewpanelFactura;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelFactura;
        public brinoria.botones.btBrowDevengoSII btBrowFacturasDevengoSII;
        public brinoria.objetos.UserControls.txtNumFraMultiDoc txtFacturaDevengo;
        private brinoria.objetos.ewlabel ewlabelFactura;
        private brinoria.objetos.ewpanel ewpanelFechaAsiento;
        private brinoria.objetos.ewlabel ewlblFecha;
        public brinoria.objetos.ewdate ewdateFechaFacturaDevengo;
        private brinoria.objetos.ewpanel ewpanelBase;
        private brinoria.objetos.ewlabel ewllbBaseDivisa;
        public brinoria.objetos.ewnumericupdown ewnumericupdownBaseDevengo;
        private brinoria.objetos.ewlabel ewllbBase;
        private brinoria.objetos.ewpanel ewpanel1;
        public brinoria.objetos.ewnumericupdown ewnumericupdownTpcIvaDevengo;
        private brinoria.objetos.ewlabel ewlabel22;
        public brinoria.objetos.ewtextbox txtNumeroDUA;
        private brinoria.objetos.ewlabel ewlabel21;
        public brinoria.objetos.ewcheckbox chkF2;
        public brinoria.objetos.ewtextbox txt412Justificante;
        public brinoria.objetos.ewdate txt412Fecha;
        private brinoria.objetos.ewlabel lbl412Fecha;
        private brinoria.objetos.ewlabel lbl412Justificante;
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo412;
        public brinoria.objetos.ewtextbox txtFraDescripcion;
        private brinoria.objetos.ewlabel lblFraDescripcion;
        protected System.Windows.Forms.TabPage tpCAC;
        protected brinoria.contabilidad.UserControls.DatosOperacionSugetaIEEGestionadoCAC datosOperacionSugetaIEEGestionadoCAC;
    }
}
