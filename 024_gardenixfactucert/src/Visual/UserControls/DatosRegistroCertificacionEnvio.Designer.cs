namespace gardenix.factucert.Visual.UserControls
{
    partial class DatosRegistroCertificacionEnvio
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatosRegistroCertificacionEnvio));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewPanelTituloRegitrosCertificacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelFactura = new brinoria.objetos.ewtablelayoutpanel();
            this.txtFactura = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.ewlabelFactura = new brinoria.objetos.ewlabel();
            this.ewpanelBorrador = new brinoria.objetos.ewpanel();
            this.txtSerieBorrador = new brinoria.txtbox.UserControls.txtSerie();
            this.ewtxtNumeroBorrador = new brinoria.objetos.ewtextbox();
            this.ewlabelBorrador = new brinoria.objetos.ewlabel();
            this.ewpanelFechaExpedicion = new brinoria.objetos.ewpanel();
            this.ewtextboxFechaExpedicion = new brinoria.objetos.ewtextbox();
            this.ewlblFechaExpedición = new brinoria.objetos.ewlabel();
            this.ewtextboxInformacionAdicional = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloDocumento = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloInformacionAdicional = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tableLayoutPanelDatos = new System.Windows.Forms.TableLayoutPanel();
            this.ewgridRegistrosCertificacion = new brinoria.objetos.ewgrid();
            this.ewpanelAnadirXml = new brinoria.objetos.ewpanel();
            this.userControlAnadirXml1 = new UserControlAnadirXml();
            this.ewPanelTituloRegitrosCertificacion.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewtablelayoutpanelFactura.SuspendLayout();
            this.ewpanelBorrador.SuspendLayout();
            this.ewpanelFechaExpedicion.SuspendLayout();
            this.ewPanelTituloDocumento.SuspendLayout();
            this.ewPanelTituloInformacionAdicional.SuspendLayout();
            this.tableLayoutPanelDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridRegistrosCertificacion)).BeginInit();
            this.ewpanelAnadirXml.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloRegitrosCertificacion
            // 
            // 
            // ewPanelTituloRegitrosCertificacion._Panel
            // 
            this.ewPanelTituloRegitrosCertificacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRegitrosCertificacion._Panel.Name = "_Panel";
            this.ewPanelTituloRegitrosCertificacion._Panel.Size = new System.Drawing.Size(200, 461);
            this.ewPanelTituloRegitrosCertificacion._Panel.TabIndex = 1;
            this.ewPanelTituloRegitrosCertificacion._Titulo = "Registro de certificación y envío del documento";
            this.ewPanelTituloRegitrosCertificacion.AllowDrop = true;
            this.ewPanelTituloRegitrosCertificacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloRegitrosCertificacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRegitrosCertificacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRegitrosCertificacion.Location = new System.Drawing.Point(7, 132);
            this.ewPanelTituloRegitrosCertificacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRegitrosCertificacion.Name = "ewPanelTituloRegitrosCertificacion";
            this.ewPanelTituloRegitrosCertificacion.Size = new System.Drawing.Size(564, 29);
            this.ewPanelTituloRegitrosCertificacion.TabIndex = 25;
            this.ewPanelTituloRegitrosCertificacion.TabStop = false;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFactura.Controls.Add(this.ewtablelayoutpanelFactura);
            this.ewpanelFactura.Controls.Add(this.ewlabelFactura);
            this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(7, 38);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(564, 30);
            this.ewpanelFactura.TabIndex = 1;
            // 
            // ewtablelayoutpanelFactura
            // 
            this.ewtablelayoutpanelFactura.ColumnCount = 2;
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.ewtablelayoutpanelFactura.Controls.Add(this.txtFactura, 0, 0);
            this.ewtablelayoutpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtablelayoutpanelFactura.Location = new System.Drawing.Point(189, 1);
            this.ewtablelayoutpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelFactura.Name = "ewtablelayoutpanelFactura";
            this.ewtablelayoutpanelFactura.RowCount = 1;
            this.ewtablelayoutpanelFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelFactura.Size = new System.Drawing.Size(286, 29);
            this.ewtablelayoutpanelFactura.TabIndex = 34;
            // 
            // txtFactura
            // 
            this.txtFactura._Factura = "          ";
            this.txtFactura._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura._Letra = "";
            this.txtFactura._ModoCompras = false;
            this.txtFactura._ModoRectificativaVentas = false;
            this.txtFactura._Numero = "";
            this.txtFactura._ReadOnly = false;
            this.txtFactura._Valor_Vacio = false;
            this.txtFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura.Location = new System.Drawing.Point(0, 0);
            this.txtFactura.Margin = new System.Windows.Forms.Padding(0);
            this.txtFactura.MinimumSize = new System.Drawing.Size(0, 28);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFactura.Size = new System.Drawing.Size(182, 28);
            this.txtFactura.TabIndex = 0;
            // 
            // ewlabelFactura
            // 
            this.ewlabelFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelFactura.AutoSize = true;
            this.ewlabelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFactura.Location = new System.Drawing.Point(10, 7);
            this.ewlabelFactura.Name = "ewlabelFactura";
            this.ewlabelFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlabelFactura.TabIndex = 0;
            this.ewlabelFactura.Text = "Factura:";
            // 
            // ewpanelBorrador
            // 
            this.ewpanelBorrador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelBorrador.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelBorrador.Controls.Add(this.txtSerieBorrador);
            this.ewpanelBorrador.Controls.Add(this.ewtxtNumeroBorrador);
            this.ewpanelBorrador.Controls.Add(this.ewlabelBorrador);
            this.ewpanelBorrador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBorrador.Location = new System.Drawing.Point(7, 100);
            this.ewpanelBorrador.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelBorrador.Name = "ewpanelBorrador";
            this.ewpanelBorrador.Size = new System.Drawing.Size(564, 30);
            this.ewpanelBorrador.TabIndex = 3;
            // 
            // txtSerieBorrador
            // 
            this.txtSerieBorrador._Alto_Despleg_Combo = 106;
            this.txtSerieBorrador._Ancho_Despleg_Combo = 41;
            this.txtSerieBorrador._AnchoCombo = 0;
            this.txtSerieBorrador._Autoload_Mante_FirstValue = false;
            this.txtSerieBorrador._CaracterAncho = ' ';
            this.txtSerieBorrador._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtSerieBorrador._ColumnasMultiLine")));
            this.txtSerieBorrador._Concepto = "codigo";
            this.txtSerieBorrador._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieBorrador._CrearManteSiCodigoNoExiste = true;
            this.txtSerieBorrador._DesactivarRespuestasAutomaticas = false;
            this.txtSerieBorrador._DescripcionError = "";
            this.txtSerieBorrador._DescripcionOpcional = null;
            this.txtSerieBorrador._EditMode = false;
            this.txtSerieBorrador._EsOpcionalConfigUser = false;
            this.txtSerieBorrador._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieBorrador._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieBorrador._ListaTodosCodigos")));
            this.txtSerieBorrador._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieBorrador._Mostrar_Browser = false;
            this.txtSerieBorrador._Mostrar_Mante = false;
            this.txtSerieBorrador._Mostrar_Mensaje = true;
            this.txtSerieBorrador._PermitirConfigUser = true;
            this.txtSerieBorrador._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieBorrador._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtSerieBorrador._UsuarioPermiteConfigUser = false;
            this.txtSerieBorrador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieBorrador.Location = new System.Drawing.Point(193, 3);
            this.txtSerieBorrador.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieBorrador.Name = "txtSerieBorrador";
            this.txtSerieBorrador.Size = new System.Drawing.Size(47, 25);
            this.txtSerieBorrador.TabIndex = 13;
            // 
            // ewtxtNumeroBorrador
            // 
            this.ewtxtNumeroBorrador._CanChangeStyle = false;
            this.ewtxtNumeroBorrador._DescripcionError = "";
            this.ewtxtNumeroBorrador._DescripcionOpcional = null;
            this.ewtxtNumeroBorrador._EditMode = false;
            this.ewtxtNumeroBorrador._ErrorValidation = false;
            this.ewtxtNumeroBorrador._EsOpcionalConfigUser = false;
            this.ewtxtNumeroBorrador._NoMostrarTecladoTactil = false;
            this.ewtxtNumeroBorrador._PasswordChar = '\0';
            this.ewtxtNumeroBorrador._PermitirConfigUser = true;
            this.ewtxtNumeroBorrador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumeroBorrador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumeroBorrador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtNumeroBorrador._SoloNumeros = false;
            this.ewtxtNumeroBorrador._Tactil_Teclat_Numeric = false;
            this.ewtxtNumeroBorrador._Tooltip = "";
            this.ewtxtNumeroBorrador._UsuarioPermiteConfigUser = false;
            this.ewtxtNumeroBorrador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtxtNumeroBorrador.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtNumeroBorrador.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ewtxtNumeroBorrador.Location = new System.Drawing.Point(242, 4);
            this.ewtxtNumeroBorrador.MaxLength = 10;
            this.ewtxtNumeroBorrador.Name = "ewtxtNumeroBorrador";
            this.ewtxtNumeroBorrador.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ewtxtNumeroBorrador.Size = new System.Drawing.Size(125, 22);
            this.ewtxtNumeroBorrador.TabIndex = 14;
            // 
            // ewlabelBorrador
            // 
            this.ewlabelBorrador._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelBorrador.AutoSize = true;
            this.ewlabelBorrador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelBorrador.Location = new System.Drawing.Point(10, 7);
            this.ewlabelBorrador.Name = "ewlabelBorrador";
            this.ewlabelBorrador.Size = new System.Drawing.Size(64, 17);
            this.ewlabelBorrador.TabIndex = 0;
            this.ewlabelBorrador.Text = "Borrador:";
            // 
            // ewpanelFechaExpedicion
            // 
            this.ewpanelFechaExpedicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFechaExpedicion.Controls.Add(this.ewtextboxFechaExpedicion);
            this.ewpanelFechaExpedicion.Controls.Add(this.ewlblFechaExpedición);
            this.ewpanelFechaExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaExpedicion.Location = new System.Drawing.Point(7, 69);
            this.ewpanelFechaExpedicion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaExpedicion.Name = "ewpanelFechaExpedicion";
            this.ewpanelFechaExpedicion.Size = new System.Drawing.Size(564, 30);
            this.ewpanelFechaExpedicion.TabIndex = 2;
            // 
            // ewtextboxFechaExpedicion
            // 
            this.ewtextboxFechaExpedicion._CanChangeStyle = false;
            this.ewtextboxFechaExpedicion._DescripcionError = "";
            this.ewtextboxFechaExpedicion._DescripcionOpcional = null;
            this.ewtextboxFechaExpedicion._EditMode = false;
            this.ewtextboxFechaExpedicion._ErrorValidation = false;
            this.ewtextboxFechaExpedicion._EsOpcionalConfigUser = false;
            this.ewtextboxFechaExpedicion._NoMostrarTecladoTactil = false;
            this.ewtextboxFechaExpedicion._PasswordChar = '\0';
            this.ewtextboxFechaExpedicion._PermitirConfigUser = true;
            this.ewtextboxFechaExpedicion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxFechaExpedicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxFechaExpedicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxFechaExpedicion._SoloNumeros = false;
            this.ewtextboxFechaExpedicion._Tactil_Teclat_Numeric = false;
            this.ewtextboxFechaExpedicion._Tooltip = "";
            this.ewtextboxFechaExpedicion._UsuarioPermiteConfigUser = false;
            this.ewtextboxFechaExpedicion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxFechaExpedicion.Location = new System.Drawing.Point(192, 4);
            this.ewtextboxFechaExpedicion.Name = "ewtextboxFechaExpedicion";
            this.ewtextboxFechaExpedicion.Size = new System.Drawing.Size(175, 22);
            this.ewtextboxFechaExpedicion.TabIndex = 3;
            // 
            // ewlblFechaExpedición
            // 
            this.ewlblFechaExpedición._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlblFechaExpedición.AutoSize = true;
            this.ewlblFechaExpedición.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaExpedición.Location = new System.Drawing.Point(10, 6);
            this.ewlblFechaExpedición.Name = "ewlblFechaExpedición";
            this.ewlblFechaExpedición.Size = new System.Drawing.Size(111, 17);
            this.ewlblFechaExpedición.TabIndex = 0;
            this.ewlblFechaExpedición.Text = "Fecha expedición:";
            // 
            // ewtextboxInformacionAdicional
            // 
            this.ewtextboxInformacionAdicional._CanChangeStyle = false;
            this.ewtextboxInformacionAdicional._DescripcionError = "";
            this.ewtextboxInformacionAdicional._DescripcionOpcional = null;
            this.ewtextboxInformacionAdicional._EditMode = false;
            this.ewtextboxInformacionAdicional._ErrorValidation = false;
            this.ewtextboxInformacionAdicional._EsOpcionalConfigUser = false;
            this.ewtextboxInformacionAdicional._NoMostrarTecladoTactil = false;
            this.ewtextboxInformacionAdicional._PasswordChar = '\0';
            this.ewtextboxInformacionAdicional._PermitirConfigUser = true;
            this.ewtextboxInformacionAdicional._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxInformacionAdicional._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxInformacionAdicional._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxInformacionAdicional._SoloNumeros = false;
            this.ewtextboxInformacionAdicional._Tactil_Teclat_Numeric = false;
            this.ewtextboxInformacionAdicional._Tooltip = "";
            this.ewtextboxInformacionAdicional._UsuarioPermiteConfigUser = false;
            this.ewtextboxInformacionAdicional.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxInformacionAdicional.Location = new System.Drawing.Point(17, 449);
            this.ewtextboxInformacionAdicional.Margin = new System.Windows.Forms.Padding(10, 3, 10, 10);
            this.ewtextboxInformacionAdicional.Multiline = true;
            this.ewtextboxInformacionAdicional.Name = "ewtextboxInformacionAdicional";
            this.ewtextboxInformacionAdicional.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxInformacionAdicional.Size = new System.Drawing.Size(544, 86);
            this.ewtextboxInformacionAdicional.TabIndex = 27;
            // 
            // ewPanelTituloDocumento
            // 
            // 
            // ewPanelTituloDocumento._Panel
            // 
            this.ewPanelTituloDocumento._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDocumento._Panel.Name = "_Panel";
            this.ewPanelTituloDocumento._Panel.Size = new System.Drawing.Size(200, 490);
            this.ewPanelTituloDocumento._Panel.TabIndex = 1;
            this.ewPanelTituloDocumento._Titulo = "Información de la factura";
            this.ewPanelTituloDocumento.AllowDrop = true;
            this.ewPanelTituloDocumento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDocumento.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDocumento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDocumento.Location = new System.Drawing.Point(7, 7);
            this.ewPanelTituloDocumento.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDocumento.Name = "ewPanelTituloDocumento";
            this.ewPanelTituloDocumento.Size = new System.Drawing.Size(564, 29);
            this.ewPanelTituloDocumento.TabIndex = 26;
            this.ewPanelTituloDocumento.TabStop = false;
            // 
            // ewPanelTituloInformacionAdicional
            // 
            // 
            // ewPanelTituloInformacionAdicional._Panel
            // 
            this.ewPanelTituloInformacionAdicional._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloInformacionAdicional._Panel.Name = "_Panel";
            this.ewPanelTituloInformacionAdicional._Panel.Size = new System.Drawing.Size(200, 521);
            this.ewPanelTituloInformacionAdicional._Panel.TabIndex = 1;
            this.ewPanelTituloInformacionAdicional._Titulo = "Información adicional";
            this.ewPanelTituloInformacionAdicional.AllowDrop = true;
            this.ewPanelTituloInformacionAdicional.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloInformacionAdicional.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloInformacionAdicional.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloInformacionAdicional.Location = new System.Drawing.Point(7, 414);
            this.ewPanelTituloInformacionAdicional.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloInformacionAdicional.Name = "ewPanelTituloInformacionAdicional";
            this.ewPanelTituloInformacionAdicional.Size = new System.Drawing.Size(564, 29);
            this.ewPanelTituloInformacionAdicional.TabIndex = 27;
            this.ewPanelTituloInformacionAdicional.TabStop = false;
            // 
            // tableLayoutPanelDatos
            // 
            this.tableLayoutPanelDatos.ColumnCount = 1;
            this.tableLayoutPanelDatos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDatos.Controls.Add(this.ewPanelTituloInformacionAdicional, 0, 6);
            this.tableLayoutPanelDatos.Controls.Add(this.ewPanelTituloDocumento, 0, 0);
            this.tableLayoutPanelDatos.Controls.Add(this.ewtextboxInformacionAdicional, 0, 7);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelFechaExpedicion, 0, 2);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelBorrador, 0, 3);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelFactura, 0, 1);
            this.tableLayoutPanelDatos.Controls.Add(this.ewPanelTituloRegitrosCertificacion, 0, 4);
            this.tableLayoutPanelDatos.Controls.Add(this.ewgridRegistrosCertificacion, 0, 5);
            this.tableLayoutPanelDatos.Controls.Add(this.ewpanelAnadirXml, 0, 8);
            this.tableLayoutPanelDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDatos.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDatos.Name = "tableLayoutPanelDatos";
            this.tableLayoutPanelDatos.Padding = new System.Windows.Forms.Padding(7, 7, 10, 0);
            this.tableLayoutPanelDatos.RowCount = 9;
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDatos.Size = new System.Drawing.Size(581, 625);
            this.tableLayoutPanelDatos.TabIndex = 1;
            // 
            // ewgridRegistrosCertificacion
            // 
            this.ewgridRegistrosCertificacion._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridRegistrosCertificacion._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridRegistrosCertificacion._DescripcionOpcional = null;
            this.ewgridRegistrosCertificacion._EditMode = false;
            this.ewgridRegistrosCertificacion._EsOpcionalConfigUser = false;
            this.ewgridRegistrosCertificacion._PermitirConfigUser = false;
            this.ewgridRegistrosCertificacion._UsuarioPermiteConfigUser = false;
            this.ewgridRegistrosCertificacion.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridRegistrosCertificacion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridRegistrosCertificacion.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridRegistrosCertificacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridRegistrosCertificacion.EnableHeadersVisualStyles = false;
            this.ewgridRegistrosCertificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridRegistrosCertificacion.Location = new System.Drawing.Point(17, 167);
            this.ewgridRegistrosCertificacion.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.ewgridRegistrosCertificacion.Name = "ewgridRegistrosCertificacion";
            this.ewgridRegistrosCertificacion.RowHeadersVisible = false;
            this.ewgridRegistrosCertificacion.Size = new System.Drawing.Size(544, 244);
            this.ewgridRegistrosCertificacion.TabIndex = 28;
            // 
            // ewpanelAnadirXml
            // 
            this.ewpanelAnadirXml.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelAnadirXml.Controls.Add(this.userControlAnadirXml1);
            this.ewpanelAnadirXml.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAnadirXml.Location = new System.Drawing.Point(10, 548);
            this.ewpanelAnadirXml.Name = "ewpanelAnadirXml";
            this.ewpanelAnadirXml.Size = new System.Drawing.Size(558, 74);
            this.ewpanelAnadirXml.TabIndex = 29;
            // 
            // userControlAnadirXml1
            // 
            this.userControlAnadirXml1._Documento = null;
            this.userControlAnadirXml1._ewMante = null;
            this.userControlAnadirXml1._FechaExpedicion = new System.DateTime(((long)(0)));
            this.userControlAnadirXml1._ReadOnly = false;
            this.userControlAnadirXml1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userControlAnadirXml1.Location = new System.Drawing.Point(3, 3);
            this.userControlAnadirXml1.Name = "userControlAnadirXml1";
            this.userControlAnadirXml1.Size = new System.Drawing.Size(520, 76);
            this.userControlAnadirXml1.TabIndex = 0;
            // 
            // DatosRegistroCertificacionEnvio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelDatos);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DatosRegistroCertificacionEnvio";
            this.Size = new System.Drawing.Size(581, 625);
            this.ewPanelTituloRegitrosCertificacion.ResumeLayout(false);
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewtablelayoutpanelFactura.ResumeLayout(false);
            this.ewpanelBorrador.ResumeLayout(false);
            this.ewpanelBorrador.PerformLayout();
            this.ewpanelFechaExpedicion.ResumeLayout(false);
            this.ewpanelFechaExpedicion.PerformLayout();
            this.ewPanelTituloDocumento.ResumeLayout(false);
            this.ewPanelTituloInformacionAdicional.ResumeLayout(false);
            this.tableLayoutPanelDatos.ResumeLayout(false);
            this.tableLayoutPanelDatos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridRegistrosCertificacion)).EndInit();
            this.ewpanelAnadirXml.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRegitrosCertificacion;
        private brinoria.objetos.ewpanel ewpanelFactura;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelFactura;
        private brinoria.objetos.UserControls.txtNumFraMultiDoc txtFactura;
        private brinoria.objetos.ewlabel ewlabelFactura;
        private brinoria.objetos.ewpanel ewpanelBorrador;
        private brinoria.objetos.ewlabel ewlabelBorrador;
        private brinoria.objetos.ewpanel ewpanelFechaExpedicion;
        private brinoria.objetos.ewtextbox ewtextboxFechaExpedicion;
        private brinoria.objetos.ewlabel ewlblFechaExpedición;
        private brinoria.objetos.ewtextbox ewtextboxInformacionAdicional;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDocumento;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloInformacionAdicional;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDatos;
        private brinoria.objetos.ewgrid ewgridRegistrosCertificacion;
        private brinoria.txtbox.UserControls.txtSerie txtSerieBorrador;
        private brinoria.objetos.ewtextbox ewtxtNumeroBorrador;
        private brinoria.objetos.ewpanel ewpanelAnadirXml;
        private UserControlAnadirXml userControlAnadirXml1;
    }
}
