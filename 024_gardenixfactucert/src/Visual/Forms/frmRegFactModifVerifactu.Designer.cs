using brinoria.functions;
namespace gardenix.factucert.Visual.Forms
{
    partial class frmRegFactModifVerifactu
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegFactModifVerifactu));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this._Panel = new brinoria.objetos.ewpanel();
            this.btVerDetalle = new brinoria.objetos.ewbutton();
            this.TituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelCliente = new brinoria.objetos.ewpanel();
            this.txtClienteFin = new brinoria.txtbox.UserControls.txtCliente();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.lblCliente = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewPanelFechasMod = new brinoria.objetos.ewpanel();
            this.lblDesde = new brinoria.objetos.ewlabel();
            this.dtFechaDesde = new brinoria.objetos.ewdatetime();
            this.lblHasta = new brinoria.objetos.ewlabel();
            this.dtFechaHasta = new brinoria.objetos.ewdatetime();
            this.ewLblFechas = new brinoria.objetos.ewlabel();
            this.ewPanelDocumento = new brinoria.objetos.ewpanel();
            this.txtDocumentoHasta = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.lblFacturaFin = new brinoria.objetos.ewlabel();
            this.txtDocumentoDesde = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.lblFacturaIni = new brinoria.objetos.ewlabel();
            this.lblDocumento = new brinoria.objetos.ewlabel();
            this.ewPanelFechaDoc = new brinoria.objetos.ewpanel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.dtFechaDocDesde = new brinoria.objetos.ewdatetime();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.dtFechaDocHasta = new brinoria.objetos.ewdatetime();
            this.lblFechaDoc = new brinoria.objetos.ewlabel();
            this.ewPanelImporte = new brinoria.objetos.ewpanel();
            this.txtImporteHasta = new brinoria.objetos.txtImporte();
            this.txtImporteDesde = new brinoria.objetos.txtImporte();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.lblImporte = new brinoria.objetos.ewlabel();
            this.ewPanelNumeroMod = new brinoria.objetos.ewpanel();
            this.txtNumModifHasta = new brinoria.objetos.txtUnidades();
            this.txtNumModifDesde = new brinoria.objetos.txtUnidades();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.lblNumDoc = new brinoria.objetos.ewlabel();
            this.ewPanelOtros = new brinoria.objetos.ewpanel();
            this.cmbTipoRegistro = new brinoria.objetos.ewcombobox();
            this.cmbDivisa1 = new brinoria.txtbox.UserControls.cmbDivisa();
            this.lblDivisa = new brinoria.objetos.ewlabel();
            this.lblTipoRegistro = new brinoria.objetos.ewlabel();
            this.TituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.TituloGeneral.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelCliente.SuspendLayout();
            this.ewPanelFechasMod.SuspendLayout();
            this.ewPanelDocumento.SuspendLayout();
            this.ewPanelFechaDoc.SuspendLayout();
            this.ewPanelImporte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteHasta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteDesde)).BeginInit();
            this.ewPanelNumeroMod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumModifHasta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumModifDesde)).BeginInit();
            this.ewPanelOtros.SuspendLayout();
            this.TituloDetalle.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1._Tooltip = "Abandonar la pantalla";
            this.btSalir1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(1130, 726);
            this.btSalir1.Size = new System.Drawing.Size(90, 40);
            this.btSalir1.TabIndex = 102;
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDatos._DescripcionOpcional = null;
            this.ewgridDatos._EditMode = false;
            this.ewgridDatos._EsOpcionalConfigUser = false;
            this.ewgridDatos._PermitirConfigUser = false;
            this.ewgridDatos._UsuarioPermiteConfigUser = false;
            this.ewgridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(11, 336);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridDatos.Size = new System.Drawing.Size(1208, 375);
            this.ewgridDatos.TabIndex = 100;
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(248, 82);
            this._Panel.TabIndex = 1;
            // 
            // btVerDetalle
            // 
            this.btVerDetalle._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerDetalle._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btVerDetalle._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btVerDetalle._Tooltip = "Consultar detalle modificación";
            this.btVerDetalle.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btVerDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerDetalle.Location = new System.Drawing.Point(13, 726);
            this.btVerDetalle.Name = "btVerDetalle";
            this.btVerDetalle.Size = new System.Drawing.Size(146, 40);
            this.btVerDetalle.TabIndex = 101;
            this.btVerDetalle.Text = "&Detalle modificación";
            this.btVerDetalle.UseVisualStyleBackColor = true;
            // 
            // TituloGeneral
            // 
            this.TituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloGeneral._Panel.Name = "_Panel";
            this.TituloGeneral._Panel.Size = new System.Drawing.Size(200, 100);
            this.TituloGeneral._Panel.TabIndex = 1;
            this.TituloGeneral._Titulo = "Opciones para filtrado de modificaciones";
            this.TituloGeneral.AllowDrop = true;
            this.TituloGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.TituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloGeneral.Location = new System.Drawing.Point(5, 9);
            this.TituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.TituloGeneral.Name = "TituloGeneral";
            this.TituloGeneral.Size = new System.Drawing.Size(1215, 28);
            this.TituloGeneral.TabIndex = 48;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCliente);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFechasMod);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelDocumento);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFechaDoc);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelImporte);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelNumeroMod);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelOtros);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(5, 45);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(1055, 253);
            this.ewFlowLayoutPanel1.TabIndex = 49;
            // 
            // ewPanelCliente
            // 
            this.ewPanelCliente.Controls.Add(this.txtClienteFin);
            this.ewPanelCliente.Controls.Add(this.txtCliente);
            this.ewPanelCliente.Controls.Add(this.lblCliente);
            this.ewPanelCliente.Controls.Add(this.ewlabel2);
            this.ewPanelCliente.Controls.Add(this.ewlabel4);
            this.ewPanelCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelCliente.Location = new System.Drawing.Point(3, 3);
            this.ewPanelCliente.Name = "ewPanelCliente";
            this.ewPanelCliente.Size = new System.Drawing.Size(1023, 29);
            this.ewPanelCliente.TabIndex = 1;
            // 
            // txtClienteFin
            // 
            this.txtClienteFin._Alto_Despleg_Combo = 106;
            this.txtClienteFin._Ancho_Despleg_Combo = 197;
            this.txtClienteFin._AnchoCombo = 0;
            this.txtClienteFin._Autoload_Mante_FirstValue = false;
            this.txtClienteFin._CaracterAncho = ' ';
            this.txtClienteFin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtClienteFin._ColumnasMultiLine")));
            this.txtClienteFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtClienteFin._CrearManteSiCodigoNoExiste = true;
            this.txtClienteFin._DesactivarRespuestasAutomaticas = false;
            this.txtClienteFin._DescripcionError = "";
            this.txtClienteFin._DescripcionOpcional = null;
            this.txtClienteFin._Documento = null;
            this.txtClienteFin._EditMode = false;
            this.txtClienteFin._EsOpcionalConfigUser = false;
            this.txtClienteFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClienteFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtClienteFin._ListaTodosCodigos")));
            this.txtClienteFin._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtClienteFin._Mostrar_Mensaje = true;
            this.txtClienteFin._PermitirConfigUser = true;
            this.txtClienteFin._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtClienteFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtClienteFin._UsuarioPermiteConfigUser = false;
            this.txtClienteFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClienteFin.Location = new System.Drawing.Point(623, 2);
            this.txtClienteFin.Margin = new System.Windows.Forms.Padding(2);
            this.txtClienteFin.Name = "txtClienteFin";
            this.txtClienteFin.Size = new System.Drawing.Size(296, 25);
            this.txtClienteFin.TabIndex = 2;
            // 
            // txtCliente
            // 
            this.txtCliente._Alto_Despleg_Combo = 106;
            this.txtCliente._Ancho_Despleg_Combo = 197;
            this.txtCliente._AnchoCombo = 0;
            this.txtCliente._Autoload_Mante_FirstValue = false;
            this.txtCliente._CaracterAncho = ' ';
            this.txtCliente._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCliente._ColumnasMultiLine")));
            this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente._CrearManteSiCodigoNoExiste = true;
            this.txtCliente._DesactivarRespuestasAutomaticas = false;
            this.txtCliente._DescripcionError = "";
            this.txtCliente._DescripcionOpcional = null;
            this.txtCliente._Documento = null;
            this.txtCliente._EditMode = false;
            this.txtCliente._EsOpcionalConfigUser = false;
            this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
            this.txtCliente._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCliente._Mostrar_Mensaje = true;
            this.txtCliente._PermitirConfigUser = true;
            this.txtCliente._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente._UsuarioPermiteConfigUser = false;
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(225, 2);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(323, 25);
            this.txtCliente.TabIndex = 1;
            // 
            // lblCliente
            // 
            this.lblCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCliente.AutoSize = true;
            this.lblCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCliente.Location = new System.Drawing.Point(8, 6);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(50, 17);
            this.lblCliente.TabIndex = 14;
            this.lblCliente.Text = "Cliente:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(168, 6);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(48, 17);
            this.ewlabel2.TabIndex = 11;
            this.ewlabel2.Text = "Desde:";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(571, 6);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(44, 17);
            this.ewlabel4.TabIndex = 13;
            this.ewlabel4.Text = "Hasta:";
            // 
            // ewPanelFechasMod
            // 
            this.ewPanelFechasMod.Controls.Add(this.lblDesde);
            this.ewPanelFechasMod.Controls.Add(this.dtFechaDesde);
            this.ewPanelFechasMod.Controls.Add(this.lblHasta);
            this.ewPanelFechasMod.Controls.Add(this.dtFechaHasta);
            this.ewPanelFechasMod.Controls.Add(this.ewLblFechas);
            this.ewPanelFechasMod.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFechasMod.Location = new System.Drawing.Point(3, 38);
            this.ewPanelFechasMod.Name = "ewPanelFechasMod";
            this.ewPanelFechasMod.Size = new System.Drawing.Size(834, 29);
            this.ewPanelFechasMod.TabIndex = 2;
            this.ewPanelFechasMod.TabStop = true;
            // 
            // lblDesde
            // 
            this.lblDesde._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDesde.AutoSize = true;
            this.lblDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDesde.Location = new System.Drawing.Point(168, 6);
            this.lblDesde.Name = "lblDesde";
            this.lblDesde.Size = new System.Drawing.Size(48, 17);
            this.lblDesde.TabIndex = 11;
            this.lblDesde.Text = "Desde:";
            // 
            // dtFechaDesde
            // 
            this.dtFechaDesde._ErrorValidation = false;
            this.dtFechaDesde.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.dtFechaDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaDesde.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaDesde.Location = new System.Drawing.Point(222, 2);
            this.dtFechaDesde.Name = "dtFechaDesde";
            this.dtFechaDesde.Size = new System.Drawing.Size(90, 24);
            this.dtFechaDesde.TabIndex = 3;
            // 
            // lblHasta
            // 
            this.lblHasta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblHasta.AutoSize = true;
            this.lblHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblHasta.Location = new System.Drawing.Point(571, 6);
            this.lblHasta.Name = "lblHasta";
            this.lblHasta.Size = new System.Drawing.Size(44, 17);
            this.lblHasta.TabIndex = 13;
            this.lblHasta.Text = "Hasta:";
            // 
            // dtFechaHasta
            // 
            this.dtFechaHasta._ErrorValidation = false;
            this.dtFechaHasta.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.dtFechaHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaHasta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaHasta.Location = new System.Drawing.Point(623, 2);
            this.dtFechaHasta.Name = "dtFechaHasta";
            this.dtFechaHasta.Size = new System.Drawing.Size(90, 24);
            this.dtFechaHasta.TabIndex = 4;
            // 
            // ewLblFechas
            // 
            this.ewLblFechas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblFechas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblFechas.Location = new System.Drawing.Point(8, 6);
            this.ewLblFechas.Name = "ewLblFechas";
            this.ewLblFechas.Size = new System.Drawing.Size(149, 17);
            this.ewLblFechas.TabIndex = 0;
            this.ewLblFechas.Text = "Fecha de modificación:";
            // 
            // ewPanelDocumento
            // 
            this.ewPanelDocumento.Controls.Add(this.txtDocumentoHasta);
            this.ewPanelDocumento.Controls.Add(this.lblFacturaFin);
            this.ewPanelDocumento.Controls.Add(this.txtDocumentoDesde);
            this.ewPanelDocumento.Controls.Add(this.lblFacturaIni);
            this.ewPanelDocumento.Controls.Add(this.lblDocumento);
            this.ewPanelDocumento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDocumento.Location = new System.Drawing.Point(3, 73);
            this.ewPanelDocumento.Name = "ewPanelDocumento";
            this.ewPanelDocumento.Size = new System.Drawing.Size(834, 29);
            this.ewPanelDocumento.TabIndex = 3;
            // 
            // txtDocumentoHasta
            // 
            this.txtDocumentoHasta._Factura = "          ";
            this.txtDocumentoHasta._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDocumentoHasta._Letra = "";
            this.txtDocumentoHasta._ModoCompras = false;
            this.txtDocumentoHasta._ModoRectificativaVentas = false;
            this.txtDocumentoHasta._Numero = "";
            this.txtDocumentoHasta._ReadOnly = false;
            this.txtDocumentoHasta._Valor_Vacio = false;
            this.txtDocumentoHasta.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDocumentoHasta.Location = new System.Drawing.Point(623, 1);
            this.txtDocumentoHasta.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDocumentoHasta.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtDocumentoHasta.Name = "txtDocumentoHasta";
            this.txtDocumentoHasta.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDocumentoHasta.Size = new System.Drawing.Size(200, 29);
            this.txtDocumentoHasta.TabIndex = 6;
            // 
            // lblFacturaFin
            // 
            this.lblFacturaFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFacturaFin.AutoSize = true;
            this.lblFacturaFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFacturaFin.Location = new System.Drawing.Point(571, 8);
            this.lblFacturaFin.Name = "lblFacturaFin";
            this.lblFacturaFin.Size = new System.Drawing.Size(41, 16);
            this.lblFacturaFin.TabIndex = 30;
            this.lblFacturaFin.Text = "Hasta";
            // 
            // txtDocumentoDesde
            // 
            this.txtDocumentoDesde._Factura = "          ";
            this.txtDocumentoDesde._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDocumentoDesde._Letra = "";
            this.txtDocumentoDesde._ModoCompras = false;
            this.txtDocumentoDesde._ModoRectificativaVentas = false;
            this.txtDocumentoDesde._Numero = "";
            this.txtDocumentoDesde._ReadOnly = false;
            this.txtDocumentoDesde._Valor_Vacio = false;
            this.txtDocumentoDesde.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDocumentoDesde.Location = new System.Drawing.Point(220, 0);
            this.txtDocumentoDesde.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDocumentoDesde.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtDocumentoDesde.Name = "txtDocumentoDesde";
            this.txtDocumentoDesde.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDocumentoDesde.Size = new System.Drawing.Size(200, 29);
            this.txtDocumentoDesde.TabIndex = 5;
            // 
            // lblFacturaIni
            // 
            this.lblFacturaIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFacturaIni.AutoSize = true;
            this.lblFacturaIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFacturaIni.Location = new System.Drawing.Point(168, 8);
            this.lblFacturaIni.Name = "lblFacturaIni";
            this.lblFacturaIni.Size = new System.Drawing.Size(44, 16);
            this.lblFacturaIni.TabIndex = 28;
            this.lblFacturaIni.Text = "Desde";
            // 
            // lblDocumento
            // 
            this.lblDocumento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDocumento.AutoSize = true;
            this.lblDocumento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDocumento.Location = new System.Drawing.Point(8, 6);
            this.lblDocumento.Name = "lblDocumento";
            this.lblDocumento.Size = new System.Drawing.Size(78, 17);
            this.lblDocumento.TabIndex = 27;
            this.lblDocumento.Text = "Documento:";
            // 
            // ewPanelFechaDoc
            // 
            this.ewPanelFechaDoc.Controls.Add(this.ewlabel5);
            this.ewPanelFechaDoc.Controls.Add(this.dtFechaDocDesde);
            this.ewPanelFechaDoc.Controls.Add(this.ewlabel6);
            this.ewPanelFechaDoc.Controls.Add(this.dtFechaDocHasta);
            this.ewPanelFechaDoc.Controls.Add(this.lblFechaDoc);
            this.ewPanelFechaDoc.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFechaDoc.Location = new System.Drawing.Point(3, 108);
            this.ewPanelFechaDoc.Name = "ewPanelFechaDoc";
            this.ewPanelFechaDoc.Size = new System.Drawing.Size(834, 29);
            this.ewPanelFechaDoc.TabIndex = 4;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(168, 6);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(48, 17);
            this.ewlabel5.TabIndex = 11;
            this.ewlabel5.Text = "Desde:";
            // 
            // dtFechaDocDesde
            // 
            this.dtFechaDocDesde._ErrorValidation = false;
            this.dtFechaDocDesde.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.dtFechaDocDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaDocDesde.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaDocDesde.Location = new System.Drawing.Point(222, 2);
            this.dtFechaDocDesde.Name = "dtFechaDocDesde";
            this.dtFechaDocDesde.Size = new System.Drawing.Size(90, 24);
            this.dtFechaDocDesde.TabIndex = 7;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(571, 6);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(44, 17);
            this.ewlabel6.TabIndex = 13;
            this.ewlabel6.Text = "Hasta:";
            // 
            // dtFechaDocHasta
            // 
            this.dtFechaDocHasta._ErrorValidation = false;
            this.dtFechaDocHasta.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.dtFechaDocHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaDocHasta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaDocHasta.Location = new System.Drawing.Point(623, 2);
            this.dtFechaDocHasta.Name = "dtFechaDocHasta";
            this.dtFechaDocHasta.Size = new System.Drawing.Size(90, 24);
            this.dtFechaDocHasta.TabIndex = 8;
            // 
            // lblFechaDoc
            // 
            this.lblFechaDoc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaDoc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaDoc.Location = new System.Drawing.Point(8, 6);
            this.lblFechaDoc.Name = "lblFechaDoc";
            this.lblFechaDoc.Size = new System.Drawing.Size(149, 17);
            this.lblFechaDoc.TabIndex = 0;
            this.lblFechaDoc.Text = "Fecha documento:";
            // 
            // ewPanelImporte
            // 
            this.ewPanelImporte.Controls.Add(this.txtImporteHasta);
            this.ewPanelImporte.Controls.Add(this.txtImporteDesde);
            this.ewPanelImporte.Controls.Add(this.ewlabel7);
            this.ewPanelImporte.Controls.Add(this.ewlabel8);
            this.ewPanelImporte.Controls.Add(this.lblImporte);
            this.ewPanelImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelImporte.Location = new System.Drawing.Point(3, 143);
            this.ewPanelImporte.Name = "ewPanelImporte";
            this.ewPanelImporte.Size = new System.Drawing.Size(834, 29);
            this.ewPanelImporte.TabIndex = 5;
            // 
            // txtImporteHasta
            // 
            this.txtImporteHasta._DescripcionError = "";
            this.txtImporteHasta._DescripcionOpcional = null;
            this.txtImporteHasta._Divisa = "";
            this.txtImporteHasta._EditMode = false;
            this.txtImporteHasta._ErrorValidation = false;
            this.txtImporteHasta._EsOpcionalConfigUser = false;
            this.txtImporteHasta._PermitirConfigUser = true;
            this.txtImporteHasta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtImporteHasta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtImporteHasta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtImporteHasta._ReadOnly = false;
            this.txtImporteHasta._SelectOnEntry = false;
            this.txtImporteHasta._Tooltip = "";
            this.txtImporteHasta._UsuarioPermiteConfigUser = false;
            this.txtImporteHasta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteHasta.Location = new System.Drawing.Point(623, 3);
            this.txtImporteHasta.Name = "txtImporteHasta";
            this.txtImporteHasta.Size = new System.Drawing.Size(120, 22);
            this.txtImporteHasta.TabIndex = 10;
            this.txtImporteHasta.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtImporteDesde
            // 
            this.txtImporteDesde._DescripcionError = "";
            this.txtImporteDesde._DescripcionOpcional = null;
            this.txtImporteDesde._Divisa = "";
            this.txtImporteDesde._EditMode = false;
            this.txtImporteDesde._ErrorValidation = false;
            this.txtImporteDesde._EsOpcionalConfigUser = false;
            this.txtImporteDesde._PermitirConfigUser = true;
            this.txtImporteDesde._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtImporteDesde._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtImporteDesde._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtImporteDesde._ReadOnly = false;
            this.txtImporteDesde._SelectOnEntry = false;
            this.txtImporteDesde._Tooltip = "";
            this.txtImporteDesde._UsuarioPermiteConfigUser = false;
            this.txtImporteDesde.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteDesde.Location = new System.Drawing.Point(223, 3);
            this.txtImporteDesde.Name = "txtImporteDesde";
            this.txtImporteDesde.Size = new System.Drawing.Size(120, 22);
            this.txtImporteDesde.TabIndex = 9;
            this.txtImporteDesde.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(168, 6);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(48, 17);
            this.ewlabel7.TabIndex = 11;
            this.ewlabel7.Text = "Desde:";
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(571, 6);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(44, 17);
            this.ewlabel8.TabIndex = 13;
            this.ewlabel8.Text = "Hasta:";
            // 
            // lblImporte
            // 
            this.lblImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImporte.Location = new System.Drawing.Point(8, 6);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Size = new System.Drawing.Size(149, 17);
            this.lblImporte.TabIndex = 0;
            this.lblImporte.Text = "Importe documento:";
            // 
            // ewPanelNumeroMod
            // 
            this.ewPanelNumeroMod.Controls.Add(this.txtNumModifHasta);
            this.ewPanelNumeroMod.Controls.Add(this.txtNumModifDesde);
            this.ewPanelNumeroMod.Controls.Add(this.ewlabel9);
            this.ewPanelNumeroMod.Controls.Add(this.ewlabel10);
            this.ewPanelNumeroMod.Controls.Add(this.lblNumDoc);
            this.ewPanelNumeroMod.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelNumeroMod.Location = new System.Drawing.Point(3, 178);
            this.ewPanelNumeroMod.Name = "ewPanelNumeroMod";
            this.ewPanelNumeroMod.Size = new System.Drawing.Size(834, 29);
            this.ewPanelNumeroMod.TabIndex = 6;
            // 
            // txtNumModifHasta
            // 
            this.txtNumModifHasta._DescripcionError = "";
            this.txtNumModifHasta._DescripcionOpcional = null;
            this.txtNumModifHasta._EditMode = false;
            this.txtNumModifHasta._ErrorValidation = false;
            this.txtNumModifHasta._EsOpcionalConfigUser = false;
            this.txtNumModifHasta._PermitirConfigUser = true;
            this.txtNumModifHasta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNumModifHasta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNumModifHasta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNumModifHasta._ReadOnly = false;
            this.txtNumModifHasta._SelectOnEntry = false;
            this.txtNumModifHasta._Tooltip = "";
            this.txtNumModifHasta._UsuarioPermiteConfigUser = false;
            this.txtNumModifHasta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNumModifHasta.Location = new System.Drawing.Point(623, 3);
            this.txtNumModifHasta.Name = "txtNumModifHasta";
            this.txtNumModifHasta.Size = new System.Drawing.Size(120, 22);
            this.txtNumModifHasta.TabIndex = 12;
            this.txtNumModifHasta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumModifHasta.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtNumModifDesde
            // 
            this.txtNumModifDesde._DescripcionError = "";
            this.txtNumModifDesde._DescripcionOpcional = null;
            this.txtNumModifDesde._EditMode = false;
            this.txtNumModifDesde._ErrorValidation = false;
            this.txtNumModifDesde._EsOpcionalConfigUser = false;
            this.txtNumModifDesde._PermitirConfigUser = true;
            this.txtNumModifDesde._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNumModifDesde._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNumModifDesde._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNumModifDesde._ReadOnly = false;
            this.txtNumModifDesde._SelectOnEntry = false;
            this.txtNumModifDesde._Tooltip = "";
            this.txtNumModifDesde._UsuarioPermiteConfigUser = false;
            this.txtNumModifDesde.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNumModifDesde.Location = new System.Drawing.Point(223, 3);
            this.txtNumModifDesde.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtNumModifDesde.Name = "txtNumModifDesde";
            this.txtNumModifDesde.Size = new System.Drawing.Size(120, 22);
            this.txtNumModifDesde.TabIndex = 11;
            this.txtNumModifDesde.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumModifDesde.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(168, 6);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(48, 17);
            this.ewlabel9.TabIndex = 11;
            this.ewlabel9.Text = "Desde:";
            // 
            // ewlabel10
            // 
            this.ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel10.Location = new System.Drawing.Point(571, 6);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(44, 17);
            this.ewlabel10.TabIndex = 13;
            this.ewlabel10.Text = "Hasta:";
            // 
            // lblNumDoc
            // 
            this.lblNumDoc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumDoc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumDoc.Location = new System.Drawing.Point(8, 6);
            this.lblNumDoc.Name = "lblNumDoc";
            this.lblNumDoc.Size = new System.Drawing.Size(149, 17);
            this.lblNumDoc.TabIndex = 0;
            this.lblNumDoc.Text = "Número modificación:";
            // 
            // ewPanelOtros
            // 
            this.ewPanelOtros.Controls.Add(this.cmbTipoRegistro);
            this.ewPanelOtros.Controls.Add(this.cmbDivisa1);
            this.ewPanelOtros.Controls.Add(this.lblDivisa);
            this.ewPanelOtros.Controls.Add(this.lblTipoRegistro);
            this.ewPanelOtros.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelOtros.Location = new System.Drawing.Point(3, 213);
            this.ewPanelOtros.Name = "ewPanelOtros";
            this.ewPanelOtros.Size = new System.Drawing.Size(834, 30);
            this.ewPanelOtros.TabIndex = 7;
            // 
            // cmbTipoRegistro
            // 
            this.cmbTipoRegistro._DescripcionError = "";
            this.cmbTipoRegistro._DescripcionOpcional = null;
            this.cmbTipoRegistro._EditMode = false;
            this.cmbTipoRegistro._ErrorValidation = false;
            this.cmbTipoRegistro._EsOpcionalConfigUser = false;
            this.cmbTipoRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbTipoRegistro._PermitirConfigUser = true;
            this.cmbTipoRegistro._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipoRegistro._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipoRegistro._UsuarioPermiteConfigUser = false;
            this.cmbTipoRegistro.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoRegistro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbTipoRegistro.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipoRegistro.FormattingEnabled = true;
            this.cmbTipoRegistro.Location = new System.Drawing.Point(171, 4);
            this.cmbTipoRegistro.Name = "cmbTipoRegistro";
            this.cmbTipoRegistro.Size = new System.Drawing.Size(172, 24);
            this.cmbTipoRegistro.TabIndex = 13;
            // 
            // cmbDivisa1
            // 
            this.cmbDivisa1._Alto_Despleg_Combo = 106;
            this.cmbDivisa1._Ancho_Despleg_Combo = 94;
            this.cmbDivisa1._AnchoCombo = 0;
            this.cmbDivisa1._Autoload_Mante_FirstValue = false;
            this.cmbDivisa1._CaracterAncho = ' ';
            this.cmbDivisa1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbDivisa1._ColumnasMultiLine")));
            this.cmbDivisa1._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa1._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisa1._DesactivarRespuestasAutomaticas = false;
            this.cmbDivisa1._DescripcionError = "";
            this.cmbDivisa1._DescripcionOpcional = null;
            this.cmbDivisa1._EditMode = false;
            this.cmbDivisa1._EsOpcionalConfigUser = false;
            this.cmbDivisa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa1._ListaTodosCodigos")));
            this.cmbDivisa1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbDivisa1._Mostrar_Mensaje = true;
            this.cmbDivisa1._PermitirConfigUser = true;
            this.cmbDivisa1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbDivisa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisa1._UsuarioPermiteConfigUser = false;
            this.cmbDivisa1._Valor_Vacio = true;
            this.cmbDivisa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa1.Location = new System.Drawing.Point(623, 2);
            this.cmbDivisa1.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisa1.Name = "cmbDivisa1";
            this.cmbDivisa1.Size = new System.Drawing.Size(122, 25);
            this.cmbDivisa1.TabIndex = 14;
            // 
            // lblDivisa
            // 
            this.lblDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDivisa.AutoSize = true;
            this.lblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDivisa.Location = new System.Drawing.Point(571, 6);
            this.lblDivisa.Name = "lblDivisa";
            this.lblDivisa.Size = new System.Drawing.Size(42, 17);
            this.lblDivisa.TabIndex = 13;
            this.lblDivisa.Text = "Divisa";
            // 
            // lblTipoRegistro
            // 
            this.lblTipoRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipoRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoRegistro.Location = new System.Drawing.Point(8, 6);
            this.lblTipoRegistro.Name = "lblTipoRegistro";
            this.lblTipoRegistro.Size = new System.Drawing.Size(149, 17);
            this.lblTipoRegistro.TabIndex = 0;
            this.lblTipoRegistro.Text = "Tipo de registro:";
            // 
            // TituloDetalle
            // 
            this.TituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloDetalle._Panel.Name = "_Panel";
            this.TituloDetalle._Panel.Size = new System.Drawing.Size(816, 490);
            this.TituloDetalle._Panel.TabIndex = 1;
            this.TituloDetalle._Titulo = "Modificaciones";
            this.TituloDetalle.AllowDrop = true;
            this.TituloDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.TituloDetalle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDetalle.Location = new System.Drawing.Point(8, 303);
            this.TituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.TituloDetalle.Name = "TituloDetalle";
            this.TituloDetalle.Size = new System.Drawing.Size(1215, 30);
            this.TituloDetalle.TabIndex = 51;
            // 
            // btRefrescar
            // 
            this.btRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btRefrescar._Tooltip = "Refrescar datos de registro de eventos";
            this.btRefrescar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btRefrescar.Font = new System.Drawing.Font("Sage UI", 9.5F);
            this.btRefrescar.Location = new System.Drawing.Point(1108, 45);
            this.btRefrescar.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(107, 40);
            this.btRefrescar.TabIndex = 8;
            this.btRefrescar.Text = "&Refrescar";
            this.btRefrescar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRefrescar.UseVisualStyleBackColor = true;
            // 
            // frmRegFactModifVerifactu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1232, 777);
            this.Controls.Add(this.ewgridDatos);
            this.Controls.Add(this.TituloGeneral);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.btRefrescar);
            this.Controls.Add(this.TituloDetalle);
            this.Controls.Add(this.btVerDetalle);
            this.MinimumSize = new System.Drawing.Size(900, 650);
            this.Name = "frmRegFactModifVerifactu";
            this.Text = "Modificaciones de registros de facturación";
            this.Controls.SetChildIndex(this.btVerDetalle, 0);
            this.Controls.SetChildIndex(this.TituloDetalle, 0);
            this.Controls.SetChildIndex(this.btRefrescar, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.TituloGeneral, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewgridDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.TituloGeneral.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelCliente.ResumeLayout(false);
            this.ewPanelCliente.PerformLayout();
            this.ewPanelFechasMod.ResumeLayout(false);
            this.ewPanelFechasMod.PerformLayout();
            this.ewPanelDocumento.ResumeLayout(false);
            this.ewPanelDocumento.PerformLayout();
            this.ewPanelFechaDoc.ResumeLayout(false);
            this.ewPanelFechaDoc.PerformLayout();
            this.ewPanelImporte.ResumeLayout(false);
            this.ewPanelImporte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteHasta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteDesde)).EndInit();
            this.ewPanelNumeroMod.ResumeLayout(false);
            this.ewPanelNumeroMod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumModifHasta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumModifDesde)).EndInit();
            this.ewPanelOtros.ResumeLayout(false);
            this.ewPanelOtros.PerformLayout();
            this.TituloDetalle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected brinoria.objetos.ewgrid ewgridDatos;
        private brinoria.objetos.ewbutton btVerDetalle;
        private brinoria.objetos.ewpanel _Panel;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloGeneral;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelDocumento;
        private brinoria.objetos.ewpanel ewPanelFechasMod;
        private brinoria.objetos.ewlabel ewLblFechas;
        private brinoria.objetos.ewbutton btRefrescar;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloDetalle;
        private brinoria.objetos.ewlabel lblDesde;
        private brinoria.objetos.ewdatetime dtFechaDesde;
        private brinoria.objetos.ewlabel lblHasta;
        private brinoria.objetos.ewdatetime dtFechaHasta;
        private brinoria.objetos.ewpanel ewPanelCliente;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel lblCliente;
        private brinoria.txtbox.UserControls.txtCliente txtCliente;
        private brinoria.txtbox.UserControls.txtCliente txtClienteFin;
        private brinoria.objetos.ewlabel lblDocumento;
        private brinoria.objetos.ewlabel lblFacturaIni;
        private brinoria.objetos.UserControls.txtNumFraMultiDoc txtDocumentoDesde;
        private brinoria.objetos.ewlabel lblFacturaFin;
        private brinoria.objetos.UserControls.txtNumFraMultiDoc txtDocumentoHasta;
        private brinoria.objetos.ewpanel ewPanelFechaDoc;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewdatetime dtFechaDocDesde;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewdatetime dtFechaDocHasta;
        private brinoria.objetos.ewlabel lblFechaDoc;
        private brinoria.objetos.ewpanel ewPanelImporte;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewlabel lblImporte;
        private brinoria.objetos.txtImporte txtImporteDesde;
        private brinoria.objetos.txtImporte txtImporteHasta;
        private brinoria.objetos.ewpanel ewPanelNumeroMod;
        private brinoria.objetos.txtUnidades txtNumModifHasta;
        private brinoria.objetos.txtUnidades txtNumModifDesde;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.objetos.ewlabel lblNumDoc;
        private brinoria.objetos.ewpanel ewPanelOtros;
        private brinoria.objetos.ewlabel lblDivisa;
        private brinoria.objetos.ewlabel lblTipoRegistro;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisa1;
        private brinoria.objetos.ewcombobox cmbTipoRegistro;
    }
}
