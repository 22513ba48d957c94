#pragma warning disable 108
namespace brinoria.contabilidad
{
    partial class frmAsientosIvaExento
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosIvaExento));
            this.ewpanelTipo_Iva = new brinoria.objetos.ewpanel();
            this.ewlblTipo_Iva = new brinoria.objetos.ewlabel();
            this.txtTipoIva = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewPanelTituloDatosFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosFactura = new brinoria.objetos.ewpanel();
            this.ewpanelFraExpedicion = new brinoria.objetos.ewpanel();
            this.txtNumFraExpedicion = new brinoria.docsven.UserControls.txtNumFraExpedicion();
            this.lblNumFraExpedicion = new brinoria.objetos.ewlabel();
            this.ewpanelFechaFactura = new brinoria.objetos.ewpanel();
            this.ewdateFechaOperacion = new brinoria.objetos.ewdatetime();
            this.ewlblFechaOperacion = new brinoria.objetos.ewlabel();
            this.ewpanelRegistroContable = new brinoria.objetos.ewpanel();
            this.ewdateFechaRegistroContable = new brinoria.objetos.ewdatetime();
            this.ewlblFechaRegistroContable = new brinoria.objetos.ewlabel();
            this.ewpanelTipo = new brinoria.objetos.ewpanel();
            this.txtTipoExento = new brinoria.txtbox.txtTipoExento();
            this.ewlblTipo = new brinoria.objetos.ewlabel();
            this.ewpanelCuenta = new brinoria.objetos.ewpanel();
            this.ewlblCuenta = new brinoria.objetos.ewlabel();
            this.txtCuenta = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewpanelFechaAsiento = new brinoria.objetos.ewpanel();
            this.ewlblFecha = new brinoria.objetos.ewlabel();
            this.ewdateFechaFactura = new brinoria.objetos.ewdatetime();
            this.ewpanelImporte = new brinoria.objetos.ewpanel();
            this.ewlabelImporteDivisa = new brinoria.objetos.ewlabel();
            this.ewnumericupdownImporte = new brinoria.objetos.ewnumericupdown();
            this.ewlblImporte = new brinoria.objetos.ewlabel();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewpanelFacturaExento = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanelFactura = new brinoria.objetos.ewFlowLayoutPanel();
            this.txtNumfactVentaAsiento = new brinoria.contabilidad.txtNumfactVentaAsiento();
            this.txtNumFacCompraAsiento = new brinoria.contabilidad.txtNumfactCompraAsiento();
            this.ewlblFactura = new brinoria.objetos.ewlabel();
            this.ewtabcontrolDetalle = new brinoria.objetos.ewtabcontrol();
            this.tabIVA = new System.Windows.Forms.TabPage();
            this.ewpanelDesgloseIva = new brinoria.objetos.ewpanel();
            this.gridDesgloseIva = new brinoria.contabilidad.gridIvaExentoAsientos();
            this.ewbuttonInfoFechaOper = new brinoria.botones.UserControls.btInfo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelTipo_Iva.SuspendLayout();
            this.ewPanelTituloDatosFactura.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewpanelFraExpedicion.SuspendLayout();
            this.ewpanelFechaFactura.SuspendLayout();
            this.ewpanelRegistroContable.SuspendLayout();
            this.ewpanelTipo.SuspendLayout();
            this.ewpanelCuenta.SuspendLayout();
            this.ewpanelFechaAsiento.SuspendLayout();
            this.ewpanelImporte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownImporte)).BeginInit();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelFacturaExento.SuspendLayout();
            this.ewFlowLayoutPanelFactura.SuspendLayout();
            this.ewtabcontrolDetalle.SuspendLayout();
            this.tabIVA.SuspendLayout();
            this.ewpanelDesgloseIva.SuspendLayout();
            this.SuspendLayout();
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.Location = new System.Drawing.Point(10, 449);
            this.btBorrar.TabIndex = 5;
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(534, 450);
            this.btDocCancelar1.TabIndex = 4;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(559, 450);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(409, 450);
            this.btDocAceptar1.TabIndex = 3;
            // 
            // ewpanelTipo_Iva
            // 
            this.ewpanelTipo_Iva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTipo_Iva.Controls.Add(this.ewlblTipo_Iva);
            this.ewpanelTipo_Iva.Controls.Add(this.txtTipoIva);
            this.ewpanelTipo_Iva.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelTipo_Iva.Location = new System.Drawing.Point(3, 204);
            this.ewpanelTipo_Iva.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipo_Iva.Name = "ewpanelTipo_Iva";
            this.ewpanelTipo_Iva.Size = new System.Drawing.Size(639, 35);
            this.ewpanelTipo_Iva.TabIndex = 7;
            // 
            // ewlblTipo_Iva
            // 
            this.ewlblTipo_Iva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipo_Iva.AutoSize = true;
            this.ewlblTipo_Iva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipo_Iva.Location = new System.Drawing.Point(10, 7);
            this.ewlblTipo_Iva.Name = "ewlblTipo_Iva";
            this.ewlblTipo_Iva.Size = new System.Drawing.Size(78, 17);
            this.ewlblTipo_Iva.TabIndex = 5;
            this.ewlblTipo_Iva.Text = "Tipo de IVA:";
            // 
            // txtTipoIva
            // 
            this.txtTipoIva._Alto_Despleg_Combo = 106;
            this.txtTipoIva._Ancho_Despleg_Combo = 197;
            this.txtTipoIva._AnchoCombo = 0;
            this.txtTipoIva._Autoload_Mante_FirstValue = false;
            this.txtTipoIva._CaracterAncho = ' ';
            this.txtTipoIva._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoIva._CrearManteSiCodigoNoExiste = true;
            this.txtTipoIva._DescripcionError = "";
            this.txtTipoIva._DescripcionOpcional = null;
            this.txtTipoIva._EditMode = false;
            this.txtTipoIva._EsOpcionalConfigUser = false;
            this.txtTipoIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIva._ListaTodosCodigos")));
            this.txtTipoIva._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoIva._Mostrar_Mensaje = true;
            this.txtTipoIva._MostrarBotonesAdicionales = true;
            this.txtTipoIva._PermitirConfigUser = true;
            this.txtTipoIva._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoIva._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoIva._TooltipParaTextBox = null;
            this.txtTipoIva._UsuarioPermiteConfigUser = false;
            this.txtTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIva.Location = new System.Drawing.Point(128, 5);
            this.txtTipoIva.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtTipoIva.Name = "txtTipoIva";
            this.txtTipoIva.Size = new System.Drawing.Size(478, 25);
            this.txtTipoIva.TabIndex = 0;
            // 
            // ewPanelTituloDatosFactura
            // 
            // 
            // ewPanelTituloDatosFactura._Panel
            // 
            this.ewPanelTituloDatosFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosFactura._Panel.Name = "_Panel";
            this.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(200, 1464);
            this.ewPanelTituloDatosFactura._Panel.TabIndex = 1;
            this.ewPanelTituloDatosFactura._Titulo = "Datos de la factura";
            this.ewPanelTituloDatosFactura.AllowDrop = true;
            this.ewPanelTituloDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDatosFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosFactura.Location = new System.Drawing.Point(10, 9);
            this.ewPanelTituloDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosFactura.Name = "ewPanelTituloDatosFactura";
            this.ewPanelTituloDatosFactura.Size = new System.Drawing.Size(645, 29);
            this.ewPanelTituloDatosFactura.TabIndex = 0;
            this.ewPanelTituloDatosFactura.TabStop = false;
            // 
            // ewpanelDatosFactura
            // 
            this.ewpanelDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFraExpedicion);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFechaFactura);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelRegistroContable);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelTipo);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelCuenta);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFechaAsiento);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelImporte);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelTipo_Iva);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFactura);
            this.ewpanelDatosFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDatosFactura.Location = new System.Drawing.Point(10, 43);
            this.ewpanelDatosFactura.Name = "ewpanelDatosFactura";
            this.ewpanelDatosFactura.Size = new System.Drawing.Size(646, 309);
            this.ewpanelDatosFactura.TabIndex = 1;
            // 
            // ewpanelFraExpedicion
            // 
            this.ewpanelFraExpedicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFraExpedicion.Controls.Add(this.txtNumFraExpedicion);
            this.ewpanelFraExpedicion.Controls.Add(this.lblNumFraExpedicion);
            this.ewpanelFraExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelFraExpedicion.Location = new System.Drawing.Point(3, 274);
            this.ewpanelFraExpedicion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFraExpedicion.Name = "ewpanelFraExpedicion";
            this.ewpanelFraExpedicion.Size = new System.Drawing.Size(639, 30);
            this.ewpanelFraExpedicion.TabIndex = 31;
            // 
            // txtNumFraExpedicion
            // 
            this.txtNumFraExpedicion._CanChangeStyle = false;
            this.txtNumFraExpedicion._DescripcionError = "";
            this.txtNumFraExpedicion._DescripcionOpcional = null;
            this.txtNumFraExpedicion._Documento = null;
            this.txtNumFraExpedicion._EditMode = false;
            this.txtNumFraExpedicion._ErrorValidation = false;
            this.txtNumFraExpedicion._EsOpcionalConfigUser = false;
            this.txtNumFraExpedicion._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumFraExpedicion._NoMostrarTecladoTactil = false;
            this.txtNumFraExpedicion._Numero = "";
            this.txtNumFraExpedicion._PasswordChar = '\0';
            this.txtNumFraExpedicion._PermitirConfigUser = true;
            this.txtNumFraExpedicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumFraExpedicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNumFraExpedicion._ReadOnly = false;
            this.txtNumFraExpedicion._SoloNumeros = false;
            this.txtNumFraExpedicion._Tactil_Teclat_Numeric = false;
            this.txtNumFraExpedicion._Tooltip = "";
            this.txtNumFraExpedicion._UsuarioPermiteConfigUser = false;
            this.txtNumFraExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumFraExpedicion.Location = new System.Drawing.Point(128, 3);
            this.txtNumFraExpedicion.MaxLength = 60;
            this.txtNumFraExpedicion.Name = "txtNumFraExpedicion";
            this.txtNumFraExpedicion.Size = new System.Drawing.Size(322, 24);
            this.txtNumFraExpedicion.TabIndex = 0;
            this.txtNumFraExpedicion.Leave += new System.EventHandler(this.txtNumFraExpedicion_Leave);
            // 
            // lblNumFraExpedicion
            // 
            this.lblNumFraExpedicion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumFraExpedicion.AutoSize = true;
            this.lblNumFraExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumFraExpedicion.Location = new System.Drawing.Point(10, 6);
            this.lblNumFraExpedicion.Name = "lblNumFraExpedicion";
            this.lblNumFraExpedicion.Size = new System.Drawing.Size(117, 17);
            this.lblNumFraExpedicion.TabIndex = 27;
            this.lblNumFraExpedicion.Text = "Nº fra. expedición:";
            // 
            // ewpanelFechaFactura
            // 
            this.ewpanelFechaFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFechaFactura.Controls.Add(this.ewdateFechaOperacion);
            this.ewpanelFechaFactura.Controls.Add(this.ewlblFechaOperacion);
            this.ewpanelFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelFechaFactura.Location = new System.Drawing.Point(3, 67);
            this.ewpanelFechaFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaFactura.Name = "ewpanelFechaFactura";
            this.ewpanelFechaFactura.Size = new System.Drawing.Size(632, 35);
            this.ewpanelFechaFactura.TabIndex = 3;
            // 
            // ewdateFechaOperacion
            // 
            this.ewdateFechaOperacion._ErrorValidation = false;
            this.ewdateFechaOperacion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaOperacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaOperacion.Location = new System.Drawing.Point(128, 5);
            this.ewdateFechaOperacion.Name = "ewdateFechaOperacion";
            this.ewdateFechaOperacion.Size = new System.Drawing.Size(108, 24);
            this.ewdateFechaOperacion.TabIndex = 0;
            // 
            // ewlblFechaOperacion
            // 
            this.ewlblFechaOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaOperacion.AutoSize = true;
            this.ewlblFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaOperacion.Location = new System.Drawing.Point(10, 9);
            this.ewlblFechaOperacion.Name = "ewlblFechaOperacion";
            this.ewlblFechaOperacion.Size = new System.Drawing.Size(107, 17);
            this.ewlblFechaOperacion.TabIndex = 27;
            this.ewlblFechaOperacion.Text = "Fecha operación:";
            // 
            // ewbuttonInfoFechaOper
            // 
            this.ewbuttonInfoFechaOper._NavegadorExterno = false;
            this.ewbuttonInfoFechaOper._UrlMasInformacion = null;
            this.ewbuttonInfoFechaOper._UrlWeb = null;
            this.ewbuttonInfoFechaOper.Location = new System.Drawing.Point(241, 4);
            this.ewbuttonInfoFechaOper.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewbuttonInfoFechaOper.Name = "ewbuttonInfoFechaOper";
            this.ewbuttonInfoFechaOper.Size = new System.Drawing.Size(27, 27);
            this.ewbuttonInfoFechaOper.TabIndex = 0;
            this.ewbuttonInfoFechaOper.Visible = false;
            this.ewpanelFechaFactura.Controls.Add(this.ewbuttonInfoFechaOper);
            // 
            // ewpanelRegistroContable
            // 
            this.ewpanelRegistroContable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelRegistroContable.Controls.Add(this.ewdateFechaRegistroContable);
            this.ewpanelRegistroContable.Controls.Add(this.ewlblFechaRegistroContable);
            this.ewpanelRegistroContable.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelRegistroContable.Location = new System.Drawing.Point(1, 103);
            this.ewpanelRegistroContable.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRegistroContable.Name = "ewpanelRegistroContable";
            this.ewpanelRegistroContable.Size = new System.Drawing.Size(643, 35);
            this.ewpanelRegistroContable.TabIndex = 4;
            // 
            // ewdateFechaRegistroContable
            // 
            this.ewdateFechaRegistroContable._ErrorValidation = false;
            this.ewdateFechaRegistroContable.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaRegistroContable.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaRegistroContable.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaRegistroContable.Location = new System.Drawing.Point(130, 5);
            this.ewdateFechaRegistroContable.Name = "ewdateFechaRegistroContable";
            this.ewdateFechaRegistroContable.Size = new System.Drawing.Size(108, 24);
            this.ewdateFechaRegistroContable.TabIndex = 0;
            // 
            // ewlblFechaRegistroContable
            // 
            this.ewlblFechaRegistroContable._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaRegistroContable.AutoSize = true;
            this.ewlblFechaRegistroContable.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaRegistroContable.Location = new System.Drawing.Point(12, 8);
            this.ewlblFechaRegistroContable.Name = "ewlblFechaRegistroContable";
            this.ewlblFechaRegistroContable.Size = new System.Drawing.Size(94, 17);
            this.ewlblFechaRegistroContable.TabIndex = 27;
            this.ewlblFechaRegistroContable.Text = "Fecha registro:";
            // 
            // ewpanelTipo
            // 
            this.ewpanelTipo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTipo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTipo.Controls.Add(this.txtTipoExento);
            this.ewpanelTipo.Controls.Add(this.ewlblTipo);
            this.ewpanelTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipo.Location = new System.Drawing.Point(3, 2);
            this.ewpanelTipo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipo.Name = "ewpanelTipo";
            this.ewpanelTipo.Size = new System.Drawing.Size(639, 30);
            this.ewpanelTipo.TabIndex = 1;
            // 
            // txtTipoExento
            // 
            this.txtTipoExento._Alto_Despleg_Combo = 106;
            this.txtTipoExento._Ancho_Despleg_Combo = 202;
            this.txtTipoExento._AnchoCombo = 0;
            this.txtTipoExento._Autoload_Mante_FirstValue = false;
            this.txtTipoExento._CaracterAncho = ' ';
            this.txtTipoExento._Clave = "codigo";
            this.txtTipoExento._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoExento._CrearManteSiCodigoNoExiste = true;
            this.txtTipoExento._DescripcionError = "";
            this.txtTipoExento._DescripcionOpcional = null;
            this.txtTipoExento._EditMode = false;
            this.txtTipoExento._EsOpcionalConfigUser = false;
            this.txtTipoExento._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoExento._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoExento._ListaTodosCodigos")));
            this.txtTipoExento._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoExento._Mostrar_Mante = false;
            this.txtTipoExento._Mostrar_Mensaje = true;
            this.txtTipoExento._PermitirConfigUser = true;
            this.txtTipoExento._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoExento._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtTipoExento._UsuarioPermiteConfigUser = false;
            this.txtTipoExento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoExento.Location = new System.Drawing.Point(128, 3);
            this.txtTipoExento.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtTipoExento.Name = "txtTipoExento";
            this.txtTipoExento.Size = new System.Drawing.Size(202, 25);
            this.txtTipoExento.TabIndex = 0;
            // 
            // ewlblTipo
            // 
            this.ewlblTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipo.AutoSize = true;
            this.ewlblTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipo.Location = new System.Drawing.Point(10, 7);
            this.ewlblTipo.Name = "ewlblTipo";
            this.ewlblTipo.Size = new System.Drawing.Size(37, 17);
            this.ewlblTipo.TabIndex = 30;
            this.ewlblTipo.Text = "Tipo:";
            // 
            // ewpanelCuenta
            // 
            this.ewpanelCuenta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCuenta.Controls.Add(this.ewlblCuenta);
            this.ewpanelCuenta.Controls.Add(this.txtCuenta);
            this.ewpanelCuenta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelCuenta.Location = new System.Drawing.Point(3, 140);
            this.ewpanelCuenta.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCuenta.Name = "ewpanelCuenta";
            this.ewpanelCuenta.Size = new System.Drawing.Size(639, 30);
            this.ewpanelCuenta.TabIndex = 5;
            // 
            // ewlblCuenta
            // 
            this.ewlblCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCuenta.AutoSize = true;
            this.ewlblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCuenta.Location = new System.Drawing.Point(10, 7);
            this.ewlblCuenta.Name = "ewlblCuenta";
            this.ewlblCuenta.Size = new System.Drawing.Size(51, 17);
            this.ewlblCuenta.TabIndex = 28;
            this.ewlblCuenta.Text = "Cuenta:";
            // 
            // txtCuenta
            // 
            this.txtCuenta._Alto_Despleg_Combo = 106;
            this.txtCuenta._Ancho_Despleg_Combo = 197;
            this.txtCuenta._AnchoCombo = 0;
            this.txtCuenta._Autoload_Mante_FirstValue = false;
            this.txtCuenta._Browser_Campo_Predet = "NOMBRE";
            this.txtCuenta._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCuenta._Browser_Clave = "CODIGO";
            this.txtCuenta._Browser_Database = "GESTION";
            this.txtCuenta._Browser_Tabla = "CUENTAS";
            this.txtCuenta._Browser_Titulo = "Listado de cuentas";
            this.txtCuenta._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCuenta._CaracterAncho = ' ';
            this.txtCuenta._Clave = "CODIGO";
            this.txtCuenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuenta._CrearManteSiCodigoNoExiste = true;
            this.txtCuenta._Database = "GESTION";
            this.txtCuenta._DescripcionError = "";
            this.txtCuenta._DescripcionOpcional = null;
            this.txtCuenta._EditMode = false;
            this.txtCuenta._EsOpcionalConfigUser = false;
            this.txtCuenta._Expandir = true;
            this.txtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta._ListaTodosCodigos")));
            this.txtCuenta._Mante = "CUENTAS";
            this.txtCuenta._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCuenta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuenta._Mostrar_Mensaje = true;
            this.txtCuenta._MostrarCif = false;
            this.txtCuenta._Nombre = "NOMBRE";
            this.txtCuenta._PermitirConfigUser = true;
            this.txtCuenta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuenta._Relleno = '0';
            this.txtCuenta._Tabla = "CUENTAS";
            this.txtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuenta._UsuarioPermiteConfigUser = false;
            this.txtCuenta._Valor_Vacio = true;
            this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta.Location = new System.Drawing.Point(128, 3);
            this.txtCuenta.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(474, 25);
            this.txtCuenta.TabIndex = 0;
            // 
            // ewpanelFechaAsiento
            // 
            this.ewpanelFechaAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFechaAsiento.Controls.Add(this.ewlblFecha);
            this.ewpanelFechaAsiento.Controls.Add(this.ewdateFechaFactura);
            this.ewpanelFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaAsiento.Location = new System.Drawing.Point(3, 34);
            this.ewpanelFechaAsiento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaAsiento.Name = "ewpanelFechaAsiento";
            this.ewpanelFechaAsiento.Size = new System.Drawing.Size(639, 30);
            this.ewpanelFechaAsiento.TabIndex = 2;
            // 
            // ewlblFecha
            // 
            this.ewlblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFecha.AutoSize = true;
            this.ewlblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFecha.Location = new System.Drawing.Point(10, 7);
            this.ewlblFecha.Name = "ewlblFecha";
            this.ewlblFecha.Size = new System.Drawing.Size(96, 17);
            this.ewlblFecha.TabIndex = 13;
            this.ewlblFecha.Text = "Fecha fra./exp.:";
            // 
            // ewdateFechaFactura
            // 
            this.ewdateFechaFactura._ErrorValidation = false;
            this.ewdateFechaFactura.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaFactura.Location = new System.Drawing.Point(128, 3);
            this.ewdateFechaFactura.Name = "ewdateFechaFactura";
            this.ewdateFechaFactura.Size = new System.Drawing.Size(108, 24);
            this.ewdateFechaFactura.TabIndex = 0;
            // 
            // ewpanelImporte
            // 
            this.ewpanelImporte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelImporte.Controls.Add(this.ewlabelImporteDivisa);
            this.ewpanelImporte.Controls.Add(this.ewnumericupdownImporte);
            this.ewpanelImporte.Controls.Add(this.ewlblImporte);
            this.ewpanelImporte.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelImporte.Location = new System.Drawing.Point(3, 241);
            this.ewpanelImporte.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelImporte.Name = "ewpanelImporte";
            this.ewpanelImporte.Size = new System.Drawing.Size(639, 30);
            this.ewpanelImporte.TabIndex = 8;
            // 
            // ewlabelImporteDivisa
            // 
            this.ewlabelImporteDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelImporteDivisa.AutoSize = true;
            this.ewlabelImporteDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelImporteDivisa.Location = new System.Drawing.Point(251, 6);
            this.ewlabelImporteDivisa.Name = "ewlabelImporteDivisa";
            this.ewlabelImporteDivisa.Size = new System.Drawing.Size(23, 17);
            this.ewlabelImporteDivisa.TabIndex = 1;
            this.ewlabelImporteDivisa.Text = "(€)";
            this.ewlabelImporteDivisa.Visible = false;
            // 
            // ewnumericupdownImporte
            // 
            this.ewnumericupdownImporte._DescripcionError = "";
            this.ewnumericupdownImporte._DescripcionOpcional = null;
            this.ewnumericupdownImporte._EditMode = false;
            this.ewnumericupdownImporte._ErrorValidation = false;
            this.ewnumericupdownImporte._EsOpcionalConfigUser = false;
            this.ewnumericupdownImporte._PermitirConfigUser = true;
            this.ewnumericupdownImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewnumericupdownImporte._ReadOnly = false;
            this.ewnumericupdownImporte._SelectOnEntry = false;
            this.ewnumericupdownImporte._Tooltip = "";
            this.ewnumericupdownImporte._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownImporte.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewnumericupdownImporte.Location = new System.Drawing.Point(128, 2);
            this.ewnumericupdownImporte.Name = "ewnumericupdownImporte";
            this.ewnumericupdownImporte.Size = new System.Drawing.Size(120, 25);
            this.ewnumericupdownImporte.TabIndex = 0;
            this.ewnumericupdownImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblImporte
            // 
            this.ewlblImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblImporte.AutoSize = true;
            this.ewlblImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblImporte.Location = new System.Drawing.Point(10, 6);
            this.ewlblImporte.Name = "ewlblImporte";
            this.ewlblImporte.Size = new System.Drawing.Size(115, 17);
            this.ewlblImporte.TabIndex = 27;
            this.ewlblImporte.Text = "Importe no sujeto:";
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFactura.Controls.Add(this.ewpanelFacturaExento);
            this.ewpanelFactura.Controls.Add(this.ewlblFactura);
            this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(3, 173);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(643, 30);
            this.ewpanelFactura.TabIndex = 6;
            // 
            // ewpanelFacturaExento
            // 
            this.ewpanelFacturaExento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFacturaExento.Controls.Add(this.ewFlowLayoutPanelFactura);
            this.ewpanelFacturaExento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelFacturaExento.Location = new System.Drawing.Point(125, 0);
            this.ewpanelFacturaExento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFacturaExento.Name = "ewpanelFacturaExento";
            this.ewpanelFacturaExento.Size = new System.Drawing.Size(512, 30);
            this.ewpanelFacturaExento.TabIndex = 6;
            // 
            // ewFlowLayoutPanelFactura
            // 
            this.ewFlowLayoutPanelFactura.Controls.Add(this.txtNumfactVentaAsiento);
            this.ewFlowLayoutPanelFactura.Controls.Add(this.txtNumFacCompraAsiento);
            this.ewFlowLayoutPanelFactura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanelFactura.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanelFactura.Name = "ewFlowLayoutPanelFactura";
            this.ewFlowLayoutPanelFactura.Size = new System.Drawing.Size(512, 30);
            this.ewFlowLayoutPanelFactura.TabIndex = 0;
            // 
            // txtNumfactVentaAsiento
            // 
            this.txtNumfactVentaAsiento._Documento = null;
            this.txtNumfactVentaAsiento._EnabledLetra = true;
            this.txtNumfactVentaAsiento._Factura = "";
            this.txtNumfactVentaAsiento._Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtNumfactVentaAsiento._Letra = "";
            this.txtNumfactVentaAsiento._Numero = "";
            this.txtNumfactVentaAsiento._ReadOnly = false;
            this.txtNumfactVentaAsiento._Valor_Vacio = true;
            this.txtNumfactVentaAsiento.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtNumfactVentaAsiento.Location = new System.Drawing.Point(0, 0);
            this.txtNumfactVentaAsiento.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.txtNumfactVentaAsiento.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtNumfactVentaAsiento.Name = "txtNumfactVentaAsiento";
            this.txtNumfactVentaAsiento.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumfactVentaAsiento.Size = new System.Drawing.Size(150, 34);
            this.txtNumfactVentaAsiento.TabIndex = 0;
            // 
            // txtNumFacCompraAsiento
            // 
            this.txtNumFacCompraAsiento._Documento = null;
            this.txtNumFacCompraAsiento._Factura = "";
            this.txtNumFacCompraAsiento._Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtNumFacCompraAsiento._ReadOnly = false;
            this.txtNumFacCompraAsiento._txtNumero = null;
            this.txtNumFacCompraAsiento.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtNumFacCompraAsiento.Location = new System.Drawing.Point(151, 0);
            this.txtNumFacCompraAsiento.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.txtNumFacCompraAsiento.MinimumSize = new System.Drawing.Size(0, 28);
            this.txtNumFacCompraAsiento.Name = "txtNumFacCompraAsiento";
            this.txtNumFacCompraAsiento.Size = new System.Drawing.Size(150, 34);
            this.txtNumFacCompraAsiento.TabIndex = 1;
            // 
            // ewlblFactura
            // 
            this.ewlblFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFactura.AutoSize = true;
            this.ewlblFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFactura.Location = new System.Drawing.Point(10, 7);
            this.ewlblFactura.Name = "ewlblFactura";
            this.ewlblFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlblFactura.TabIndex = 30;
            this.ewlblFactura.Text = "Factura:";
            // 
            // ewtabcontrolDetalle
            // 
            this.ewtabcontrolDetalle._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolDetalle._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolDetalle._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrolDetalle.Controls.Add(this.tabIVA);
            this.ewtabcontrolDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolDetalle.Location = new System.Drawing.Point(10, 358);
            this.ewtabcontrolDetalle.Name = "ewtabcontrolDetalle";
            this.ewtabcontrolDetalle.SelectedIndex = 0;
            this.ewtabcontrolDetalle.Size = new System.Drawing.Size(640, 76);
            this.ewtabcontrolDetalle.TabIndex = 2;
            // 
            // tabIVA
            // 
            this.tabIVA.BackColor = System.Drawing.SystemColors.Control;
            this.tabIVA.Controls.Add(this.ewpanelDesgloseIva);
            this.tabIVA.Location = new System.Drawing.Point(4, 25);
            this.tabIVA.Margin = new System.Windows.Forms.Padding(0);
            this.tabIVA.Name = "tabIVA";
            this.tabIVA.Size = new System.Drawing.Size(632, 47);
            this.tabIVA.TabIndex = 0;
            this.tabIVA.Text = "Detalle de IVA";
            // 
            // ewpanelDesgloseIva
            // 
            this.ewpanelDesgloseIva.Controls.Add(this.gridDesgloseIva);
            this.ewpanelDesgloseIva.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDesgloseIva.Location = new System.Drawing.Point(-1, 0);
            this.ewpanelDesgloseIva.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDesgloseIva.Name = "ewpanelDesgloseIva";
            this.ewpanelDesgloseIva.Size = new System.Drawing.Size(632, 48);
            this.ewpanelDesgloseIva.TabIndex = 11;
            // 
            // gridDesgloseIva
            // 
            this.gridDesgloseIva.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDesgloseIva.Location = new System.Drawing.Point(0, 0);
            this.gridDesgloseIva.Margin = new System.Windows.Forms.Padding(0);
            this.gridDesgloseIva.Name = "gridDesgloseIva";
            this.gridDesgloseIva.Size = new System.Drawing.Size(632, 48);
            this.gridDesgloseIva.TabIndex = 11;
            // 
            // frmAsientosIvaExento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(663, 500);
            this.Controls.Add(this.ewtabcontrolDetalle);
            this.Controls.Add(this.ewPanelTituloDatosFactura);
            this.Controls.Add(this.ewpanelDatosFactura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmAsientosIvaExento";
            this.Text = "Importe no sujeto a IVA";
            this.Controls.SetChildIndex(this.btBorrar, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewpanelDatosFactura, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosFactura, 0);
            this.Controls.SetChildIndex(this.ewtabcontrolDetalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelTipo_Iva.ResumeLayout(false);
            this.ewpanelTipo_Iva.PerformLayout();
            this.ewPanelTituloDatosFactura.ResumeLayout(false);
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelFraExpedicion.ResumeLayout(false);
            this.ewpanelFraExpedicion.PerformLayout();
            this.ewpanelFechaFactura.ResumeLayout(false);
            this.ewpanelFechaFactura.PerformLayout();
            this.ewpanelRegistroContable.ResumeLayout(false);
            this.ewpanelRegistroContable.PerformLayout();
            this.ewpanelTipo.ResumeLayout(false);
            this.ewpanelTipo.PerformLayout();
            this.ewpanelCuenta.ResumeLayout(false);
            this.ewpanelCuenta.PerformLayout();
            this.ewpanelFechaAsiento.ResumeLayout(false);
            this.ewpanelFechaAsiento.PerformLayout();
            this.ewpanelImporte.ResumeLayout(false);
            this.ewpanelImporte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownImporte)).EndInit();
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelFacturaExento.ResumeLayout(false);
            this.ewFlowLayoutPanelFactura.ResumeLayout(false);
            this.ewtabcontrolDetalle.ResumeLayout(false);
            this.tabIVA.ResumeLayout(false);
            this.ewpanelDesgloseIva.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelTipo_Iva;
        private brinoria.objetos.ewlabel ewlblTipo_Iva;
        private brinoria.txtbox.UserControls.txtTipoIva txtTipoIva;
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosFactura;
        private brinoria.objetos.ewpanel ewpanelCuenta;
        private brinoria.objetos.ewlabel ewlblCuenta;
        private brinoria.txtbox.UserControls.txtCuenta txtCuenta;

        private brinoria.objetos.ewpanel ewpanelFechaAsiento;
        private brinoria.objetos.ewlabel ewlblFecha;
        private brinoria.objetos.ewdatetime ewdateFechaFactura;
        public brinoria.objetos.ewpanel ewpanelFactura;
        public brinoria.objetos.ewpanel ewpanelFacturaExento;
        private brinoria.objetos.ewlabel ewlblFactura;

        private brinoria.objetos.ewpanel ewpanelImporte;
        private brinoria.objetos.ewnumericupdown ewnumericupdownImporte;
        private brinoria.objetos.ewlabel ewlblImporte;
        public brinoria.objetos.ewpanel ewpanelTipo;
        private brinoria.objetos.ewlabel ewlblTipo;
        private brinoria.txtbox.txtTipoExento txtTipoExento;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelFactura;
        private txtNumfactCompraAsiento txtNumFacCompraAsiento;
        private brinoria.objetos.ewpanel ewpanelDatosFactura;
        private txtNumfactVentaAsiento txtNumfactVentaAsiento;
        private brinoria.objetos.ewlabel ewlabelImporteDivisa;
        private objetos.ewpanel ewpanelRegistroContable;
        private objetos.ewdatetime ewdateFechaRegistroContable;
        private objetos.ewlabel ewlblFechaRegistroContable;
        private objetos.ewpanel ewpanelFechaFactura;
        private objetos.ewdatetime ewdateFechaOperacion;
        private objetos.ewlabel ewlblFechaOperacion;
        private objetos.ewpanel ewpanelFraExpedicion;
        private objetos.ewlabel lblNumFraExpedicion;
        private docsven.UserControls.txtNumFraExpedicion txtNumFraExpedicion;
        private brinoria.objetos.ewtabcontrol ewtabcontrolDetalle;
        private System.Windows.Forms.TabPage tabIVA;
        private brinoria.objetos.ewpanel ewpanelDesgloseIva;
        private gridIvaExentoAsientos gridDesgloseIva;
        private brinoria.botones.UserControls.btInfo ewbuttonInfoFechaOper;
    }
}
