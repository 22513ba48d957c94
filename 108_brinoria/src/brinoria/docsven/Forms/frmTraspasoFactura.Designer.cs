namespace brinoria.docsven.Forms
{
    partial class frmTraspasoFactura
    {
        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Initializes the component
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTraspasoFactura));
            this.ewFecha = new brinoria.objetos.ewdate();
            this.lblFecha = new brinoria.objetos.ewlabel();
            this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
            this.lblAlmacen = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this._oPanelDivisa = new brinoria.objetos.ewpanel();
            this._oDivisaDocumentos = new brinoria.objetos.UserControls.DivisaDocumentos();
            this.lblCotiza = new brinoria.objetos.ewlabel();
            this._oPanelVisualizar = new brinoria.objetos.ewpanel();
            this.chkOpVisualizar = new brinoria.objetos.ewcheckbox();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewFechaOperacion = new brinoria.objetos.ewdate();
            this._oPanelAlmacen = new brinoria.objetos.ewpanel();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelContabilizar = new brinoria.objetos.ewpanel();
            this.ewchkContabilizarFactura = new brinoria.objetos.ewcheckbox();
            this.ewpanelCrearFactura = new brinoria.objetos.ewpanel();
            this.ewchkCrearFacturaElectronica = new brinoria.docsven.UserControls.chFacturaElectronicaDoc();
            this.PanelchVencimPorOperacion = new brinoria.objetos.ewpanel();
            this.chVencimPorOperacion = new brinoria.objetos.ewcheckbox();
            this.ewpanelEnvioSageNetwork = new brinoria.objetos.ewpanel();
            this.ewlblEnvioSageConnect = new brinoria.objetos.ewlabel();
            this.ewcmbEnvioSageConnect = new brinoria.objetos.ewcombobox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this._oPanelDivisa.SuspendLayout();
            this._oPanelVisualizar.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this._oFlowPpal.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this._oPanelAlmacen.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanelContabilizar.SuspendLayout();
            this.ewpanelCrearFactura.SuspendLayout();
            this.PanelchVencimPorOperacion.SuspendLayout();
            this.ewpanelEnvioSageNetwork.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(317, 407);
            this.btDocCancelar1.TabIndex = 2;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(182, 462);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(193, 407);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewFecha
            // 
            this.ewFecha._ErrorValidation = false;
            this.ewFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFecha._Intervalo_Ejercicio = false;
            this.ewFecha.CalendarFont = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewFecha.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewFecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFecha.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFecha.Location = new System.Drawing.Point(120, 4);
            this.ewFecha.Name = "ewFecha";
            this.ewFecha.Size = new System.Drawing.Size(126, 21);
            this.ewFecha.TabIndex = 1;
            // 
            // lblFecha
            // 
            this.lblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFecha.Location = new System.Drawing.Point(5, 6);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(90, 16);
            this.lblFecha.TabIndex = 0;
            this.lblFecha.Text = "Fecha factura:";
            // 
            // txtAlmacen
            // 
            this.txtAlmacen._Alto_Despleg_Combo = 106;
            this.txtAlmacen._Ancho_Despleg_Combo = 294;
            this.txtAlmacen._AnchoCombo = 0;
            this.txtAlmacen._Autoload_Mante_FirstValue = false;
            this.txtAlmacen._Browser_Campo_Predet = "NOMBRE";
            this.txtAlmacen._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAlmacen._Browser_Clave = "CODIGO";
            this.txtAlmacen._Browser_Database = "GESTION";
            this.txtAlmacen._Browser_Tabla = "ALMACEN";
            this.txtAlmacen._Browser_Titulo = "Listado de almacenes";
            this.txtAlmacen._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAlmacen._CaracterAncho = ' ';
            this.txtAlmacen._Clave = "CODIGO";
            this.txtAlmacen._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtAlmacen._ColumnasMultiLine")));
            this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen._Control_Valor_Vacio = true;
            this.txtAlmacen._CrearManteSiCodigoNoExiste = true;
            this.txtAlmacen._Database = "GESTION";
            this.txtAlmacen._Delegacion = "";
            this.txtAlmacen._DesactivarRespuestasAutomaticas = false;
            this.txtAlmacen._DescripcionError = "";
            this.txtAlmacen._DescripcionOpcional = null;
            this.txtAlmacen._Documento = null;
            this.txtAlmacen._EditMode = false;
            this.txtAlmacen._EsOpcionalConfigUser = false;
            this.txtAlmacen._Font = new System.Drawing.Font("Arial", 9.5f);
            this.txtAlmacen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen._ListaTodosCodigos")));
            this.txtAlmacen._Mante = "ALMACEN";
            this.txtAlmacen._Mensaje_No_Existe = "El código de almacén no existe";
            this.txtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAlmacen._Mostrar_Mensaje = true;
            this.txtAlmacen._Nombre = "NOMBRE";
            this.txtAlmacen._PermitirConfigUser = true;
            this.txtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAlmacen._Relleno = '0';
            this.txtAlmacen._Tabla = "ALMACEN";
            this.txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen._UsuarioPermiteConfigUser = false;
            this.txtAlmacen._Valor_Vacio = true;
            this.txtAlmacen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtAlmacen.Location = new System.Drawing.Point(86, 3);
            this.txtAlmacen.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size(335, 23);
            this.txtAlmacen.TabIndex = 4;
            // 
            // lblAlmacen
            // 
            this.lblAlmacen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblAlmacen.AutoSize = true;
            this.lblAlmacen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblAlmacen.Location = new System.Drawing.Point(5, 5);
            this.lblAlmacen.Name = "lblAlmacen";
            this.lblAlmacen.Size = new System.Drawing.Size(62, 16);
            this.lblAlmacen.TabIndex = 0;
            this.lblAlmacen.Text = "Almacén:";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewpanel1);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(431, 27);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Datos para traspasar el documento";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(5, 5);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(5);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(431, 27);
            this.ewPanelTitulo1.TabIndex = 24;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(431, 24);
            this.ewpanel1.TabIndex = 0;
            // 
            // _oPanelDivisa
            // 
            this._oPanelDivisa.AutoSize = true;
            this._oPanelDivisa.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelDivisa.Controls.Add(this._oDivisaDocumentos);
            this._oPanelDivisa.Controls.Add(this.lblCotiza);
            this._oPanelDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelDivisa.Location = new System.Drawing.Point(3, 108);
            this._oPanelDivisa.Name = "_oPanelDivisa";
            this._oPanelDivisa.Size = new System.Drawing.Size(370, 38);
            this._oPanelDivisa.TabIndex = 3;
            // 
            // _oDivisaDocumentos
            // 
            this._oDivisaDocumentos._BackColorCambioCompNegativa = System.Drawing.Color.AntiqueWhite;
            this._oDivisaDocumentos._BackColorCambioCompPositiva = System.Drawing.Color.White;
            this._oDivisaDocumentos._Browser_Condicion = "";
            this._oDivisaDocumentos._Cambio = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this._oDivisaDocumentos._CotizacionAComparar = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this._oDivisaDocumentos._DescripcionError = null;
            this._oDivisaDocumentos._DescripcionOpcional = "";
            this._oDivisaDocumentos._Divisa = "";
            this._oDivisaDocumentos._Documento = null;
            this._oDivisaDocumentos._EditMode = false;
            this._oDivisaDocumentos._EsOpcionalConfigUser = false;
            this._oDivisaDocumentos._Fecha = new System.DateTime(2025, 6, 30, 0, 0, 0, 0);
            this._oDivisaDocumentos._Mensaje_Info_Cambio = "";
            this._oDivisaDocumentos._PermitirConfigUser = false;
            this._oDivisaDocumentos._ReadOnly = false;
            this._oDivisaDocumentos._ReadOnlybtCotiza = false;
            this._oDivisaDocumentos._ReadOnlyoCmbDivisa = true;
            this._oDivisaDocumentos._ReadOnlyoNudCotiza = false;
            this._oDivisaDocumentos._TipoCambio = brinoria.ewbase.eTipoCambio.Indeterminado;
            this._oDivisaDocumentos._TooltipCambio = "";
            this._oDivisaDocumentos._UsuarioPermiteConfigUser = false;
            this._oDivisaDocumentos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oDivisaDocumentos.Location = new System.Drawing.Point(82, 4);
            this._oDivisaDocumentos.Name = "_oDivisaDocumentos";
            this._oDivisaDocumentos.oNudCotizaValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this._oDivisaDocumentos.Size = new System.Drawing.Size(285, 31);
            this._oDivisaDocumentos.TabIndex = 1;
            // 
            // lblCotiza
            // 
            this.lblCotiza._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCotiza.AutoSize = true;
            this.lblCotiza.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblCotiza.Location = new System.Drawing.Point(3, 10);
            this.lblCotiza.Name = "lblCotiza";
            this.lblCotiza.Size = new System.Drawing.Size(72, 16);
            this.lblCotiza.TabIndex = 0;
            this.lblCotiza.Text = "Cotización:";
            // 
            // _oPanelVisualizar
            // 
            this._oPanelVisualizar.AutoSize = true;
            this._oPanelVisualizar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelVisualizar.Controls.Add(this.chkOpVisualizar);
            this._oPanelVisualizar.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelVisualizar.Location = new System.Drawing.Point(3, 298);
            this._oPanelVisualizar.Name = "_oPanelVisualizar";
            this._oPanelVisualizar.Size = new System.Drawing.Size(249, 26);
            this._oPanelVisualizar.TabIndex = 4;
            // 
            // chkOpVisualizar
            // 
            this.chkOpVisualizar._DescripcionError = "";
            this.chkOpVisualizar._DescripcionOpcional = null;
            this.chkOpVisualizar._EditMode = false;
            this.chkOpVisualizar._EsOpcionalConfigUser = false;
            this.chkOpVisualizar._GuardarEnSettings = false;
            this.chkOpVisualizar._OpcionConfiguracion = "";
            this.chkOpVisualizar._PermitirConfigUser = true;
            this.chkOpVisualizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkOpVisualizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkOpVisualizar._UsuarioPermiteConfigUser = false;
            this.chkOpVisualizar.AutoSize = true;
            this.chkOpVisualizar.Checked = true;
            this.chkOpVisualizar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOpVisualizar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkOpVisualizar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkOpVisualizar.Location = new System.Drawing.Point(6, 3);
            this.chkOpVisualizar.Name = "chkOpVisualizar";
            this.chkOpVisualizar.Size = new System.Drawing.Size(240, 20);
            this.chkOpVisualizar.TabIndex = 0;
            this.chkOpVisualizar.Text = "Visualizar el documento de la factura";
            this.chkOpVisualizar.UseVisualStyleBackColor = true;
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.lblFecha);
            this.ewpanel2.Controls.Add(this.ewFecha);
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 40);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(249, 28);
            this.ewpanel2.TabIndex = 1;
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this.ewPanelTitulo1);
            this._oFlowPpal.Controls.Add(this.ewpanel2);
            this._oFlowPpal.Controls.Add(this.ewpanel3);
            this._oFlowPpal.Controls.Add(this._oPanelDivisa);
            this._oFlowPpal.Controls.Add(this._oPanelAlmacen);
            this._oFlowPpal.Controls.Add(this.ewPanelTitulo2);
            this._oFlowPpal.Controls.Add(this.ewpanelContabilizar);
            this._oFlowPpal.Controls.Add(this.ewpanelCrearFactura);
            this._oFlowPpal.Controls.Add(this._oPanelVisualizar);
            this._oFlowPpal.Controls.Add(this.PanelchVencimPorOperacion);
            this._oFlowPpal.Controls.Add(this.ewpanelEnvioSageNetwork);
            this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(5, 5);
            this._oFlowPpal.Margin = new System.Windows.Forms.Padding(3, 3, 3, 40);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Size = new System.Drawing.Size(441, 396);
            this._oFlowPpal.TabIndex = 0;
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel3.Controls.Add(this.ewlabel1);
            this.ewpanel3.Controls.Add(this.ewFechaOperacion);
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(3, 74);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(249, 28);
            this.ewpanel3.TabIndex = 2;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(5, 6);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(107, 16);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Fecha operación:";
            // 
            // ewFechaOperacion
            // 
            this.ewFechaOperacion._ErrorValidation = false;
            this.ewFechaOperacion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaOperacion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaOperacion._Intervalo_Ejercicio = false;
            this.ewFechaOperacion.CalendarFont = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewFechaOperacion.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewFechaOperacion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaOperacion.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewFechaOperacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaOperacion.Location = new System.Drawing.Point(120, 4);
            this.ewFechaOperacion.Name = "ewFechaOperacion";
            this.ewFechaOperacion.Size = new System.Drawing.Size(126, 21);
            this.ewFechaOperacion.TabIndex = 1;
            // 
            // _oPanelAlmacen
            // 
            this._oPanelAlmacen.AutoSize = true;
            this._oPanelAlmacen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelAlmacen.Controls.Add(this.lblAlmacen);
            this._oPanelAlmacen.Controls.Add(this.txtAlmacen);
            this._oPanelAlmacen.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelAlmacen.Location = new System.Drawing.Point(3, 152);
            this._oPanelAlmacen.Name = "_oPanelAlmacen";
            this._oPanelAlmacen.Size = new System.Drawing.Size(423, 28);
            this._oPanelAlmacen.TabIndex = 2;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Opciones";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(5, 188);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(5);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(431, 27);
            this.ewPanelTitulo2.TabIndex = 0;
            // 
            // ewpanelContabilizar
            // 
            this.ewpanelContabilizar.AutoSize = true;
            this.ewpanelContabilizar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelContabilizar.Controls.Add(this.ewchkContabilizarFactura);
            this.ewpanelContabilizar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelContabilizar.Location = new System.Drawing.Point(3, 223);
            this.ewpanelContabilizar.Name = "ewpanelContabilizar";
            this.ewpanelContabilizar.Size = new System.Drawing.Size(146, 26);
            this.ewpanelContabilizar.TabIndex = 3;
            // 
            // ewchkContabilizarFactura
            // 
            this.ewchkContabilizarFactura._DescripcionError = "";
            this.ewchkContabilizarFactura._DescripcionOpcional = null;
            this.ewchkContabilizarFactura._EditMode = false;
            this.ewchkContabilizarFactura._EsOpcionalConfigUser = false;
            this.ewchkContabilizarFactura._GuardarEnSettings = false;
            this.ewchkContabilizarFactura._OpcionConfiguracion = "";
            this.ewchkContabilizarFactura._PermitirConfigUser = true;
            this.ewchkContabilizarFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkContabilizarFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkContabilizarFactura._UsuarioPermiteConfigUser = false;
            this.ewchkContabilizarFactura.AutoSize = true;
            this.ewchkContabilizarFactura.Checked = true;
            this.ewchkContabilizarFactura.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchkContabilizarFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkContabilizarFactura.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkContabilizarFactura.Location = new System.Drawing.Point(6, 3);
            this.ewchkContabilizarFactura.Name = "ewchkContabilizarFactura";
            this.ewchkContabilizarFactura.Size = new System.Drawing.Size(137, 20);
            this.ewchkContabilizarFactura.TabIndex = 0;
            this.ewchkContabilizarFactura.Text = "Contabilizar factura";
            this.ewchkContabilizarFactura.UseVisualStyleBackColor = true;
            // 
            // ewpanelCrearFactura
            // 
            this.ewpanelCrearFactura.AutoSize = true;
            this.ewpanelCrearFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCrearFactura.Controls.Add(this.ewchkCrearFacturaElectronica);
            this.ewpanelCrearFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelCrearFactura.Location = new System.Drawing.Point(3, 255);
            this.ewpanelCrearFactura.Name = "ewpanelCrearFactura";
            this.ewpanelCrearFactura.Size = new System.Drawing.Size(269, 37);
            this.ewpanelCrearFactura.TabIndex = 4;
            // 
            // ewchkCrearFacturaElectronica
            // 
            this.ewchkCrearFacturaElectronica._Activado = false;
            this.ewchkCrearFacturaElectronica._DescripcionError = null;
            this.ewchkCrearFacturaElectronica._DescripcionOpcional = "";
            this.ewchkCrearFacturaElectronica._EditMode = false;
            this.ewchkCrearFacturaElectronica._EnvioAutomaticoActivo = true;
            this.ewchkCrearFacturaElectronica._EsOpcionalConfigUser = false;
            this.ewchkCrearFacturaElectronica._PermitirConfigUser = false;
            this.ewchkCrearFacturaElectronica._UsuarioPermiteConfigUser = false;
            this.ewchkCrearFacturaElectronica.AutoSize = true;
            this.ewchkCrearFacturaElectronica.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkCrearFacturaElectronica.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkCrearFacturaElectronica.Location = new System.Drawing.Point(6, 3);
            this.ewchkCrearFacturaElectronica.MinimumSize = new System.Drawing.Size(0, 24);
            this.ewchkCrearFacturaElectronica.Name = "ewchkCrearFacturaElectronica";
            this.ewchkCrearFacturaElectronica.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewchkCrearFacturaElectronica.Size = new System.Drawing.Size(260, 31);
            this.ewchkCrearFacturaElectronica.TabIndex = 0;
            // 
            // PanelchVencimPorOperacion
            // 
            this.PanelchVencimPorOperacion.AutoSize = true;
            this.PanelchVencimPorOperacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelchVencimPorOperacion.Controls.Add(this.chVencimPorOperacion);
            this.PanelchVencimPorOperacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.PanelchVencimPorOperacion.Location = new System.Drawing.Point(3, 330);
            this.PanelchVencimPorOperacion.Name = "PanelchVencimPorOperacion";
            this.PanelchVencimPorOperacion.Size = new System.Drawing.Size(248, 26);
            this.PanelchVencimPorOperacion.TabIndex = 5;
            // 
            // chVencimPorOperacion
            // 
            this.chVencimPorOperacion._DescripcionError = "";
            this.chVencimPorOperacion._DescripcionOpcional = null;
            this.chVencimPorOperacion._EditMode = false;
            this.chVencimPorOperacion._EsOpcionalConfigUser = false;
            this.chVencimPorOperacion._GuardarEnSettings = false;
            this.chVencimPorOperacion._OpcionConfiguracion = "";
            this.chVencimPorOperacion._PermitirConfigUser = true;
            this.chVencimPorOperacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chVencimPorOperacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chVencimPorOperacion._UsuarioPermiteConfigUser = false;
            this.chVencimPorOperacion.AutoSize = true;
            this.chVencimPorOperacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chVencimPorOperacion.Location = new System.Drawing.Point(6, 3);
            this.chVencimPorOperacion.Name = "chVencimPorOperacion";
            this.chVencimPorOperacion.Size = new System.Drawing.Size(239, 20);
            this.chVencimPorOperacion.TabIndex = 0;
            this.chVencimPorOperacion.Text = "Vencimientos por fecha de operación";
            this.chVencimPorOperacion.UseVisualStyleBackColor = true;
            // 
            // ewpanelEnvioSageNetwork
            // 
            this.ewpanelEnvioSageNetwork.AutoSize = true;
            this.ewpanelEnvioSageNetwork.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelEnvioSageNetwork.Controls.Add(this.ewlblEnvioSageConnect);
            this.ewpanelEnvioSageNetwork.Controls.Add(this.ewcmbEnvioSageConnect);
            this.ewpanelEnvioSageNetwork.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelEnvioSageNetwork.Location = new System.Drawing.Point(3, 362);
            this.ewpanelEnvioSageNetwork.Name = "ewpanelEnvioSageNetwork";
            this.ewpanelEnvioSageNetwork.Size = new System.Drawing.Size(275, 31);
            this.ewpanelEnvioSageNetwork.TabIndex = 25;
            // 
            // ewlblEnvioSageConnect
            // 
            this.ewlblEnvioSageConnect._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEnvioSageConnect.AutoSize = true;
            this.ewlblEnvioSageConnect.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEnvioSageConnect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblEnvioSageConnect.Location = new System.Drawing.Point(2, 5);
            this.ewlblEnvioSageConnect.Name = "ewlblEnvioSageConnect";
            this.ewlblEnvioSageConnect.Size = new System.Drawing.Size(137, 17);
            this.ewlblEnvioSageConnect.TabIndex = 15;
            this.ewlblEnvioSageConnect.Text = "Envío a Automatizar cobros:";
            // 
            // ewcmbEnvioSageConnect
            // 
            this.ewcmbEnvioSageConnect._DescripcionError = "";
            this.ewcmbEnvioSageConnect._DescripcionOpcional = null;
            this.ewcmbEnvioSageConnect._EditMode = false;
            this.ewcmbEnvioSageConnect._ErrorValidation = false;
            this.ewcmbEnvioSageConnect._EsOpcionalConfigUser = false;
            this.ewcmbEnvioSageConnect._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbEnvioSageConnect._PermitirConfigUser = true;
            this.ewcmbEnvioSageConnect._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbEnvioSageConnect._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbEnvioSageConnect._UsuarioPermiteConfigUser = false;
            this.ewcmbEnvioSageConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbEnvioSageConnect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbEnvioSageConnect.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbEnvioSageConnect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbEnvioSageConnect.FormattingEnabled = true;
            this.ewcmbEnvioSageConnect.Location = new System.Drawing.Point(175, 2);
            this.ewcmbEnvioSageConnect.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewcmbEnvioSageConnect.Name = "ewcmbEnvioSageConnect";
            this.ewcmbEnvioSageConnect.Size = new System.Drawing.Size(130, 24);
            this.ewcmbEnvioSageConnect.TabIndex = 14;
            // 
            // frmTraspasoFactura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 461);
            this.Controls.Add(this._oFlowPpal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmTraspasoFactura";
            this.Text = "Facturar ";
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this._oPanelDivisa.ResumeLayout(false);
            this._oPanelDivisa.PerformLayout();
            this._oPanelVisualizar.ResumeLayout(false);
            this._oPanelVisualizar.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this._oFlowPpal.ResumeLayout(false);
            this._oFlowPpal.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this._oPanelAlmacen.ResumeLayout(false);
            this._oPanelAlmacen.PerformLayout();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanelContabilizar.ResumeLayout(false);
            this.ewpanelContabilizar.PerformLayout();
            this.ewpanelCrearFactura.ResumeLayout(false);
            this.ewpanelCrearFactura.PerformLayout();
            this.PanelchVencimPorOperacion.ResumeLayout(false);
            this.PanelchVencimPorOperacion.PerformLayout();
            this.ewpanelEnvioSageNetwork.ResumeLayout(false);
            this.ewpanelEnvioSageNetwork.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
