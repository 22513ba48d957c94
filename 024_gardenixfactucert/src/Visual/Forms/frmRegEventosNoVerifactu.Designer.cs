namespace gardenix.factucert.Visual.Forms
{
    partial class frmRegEventosNoVerifactu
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegEventosNoVerifactu));
            brinoria.objetos.ewlabel ewLblPeriodo;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            brinoria.formul.Clases.Configuracion configuracion1 = new brinoria.formul.Clases.Configuracion();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this.btImprimir = new brinoria.botones.Clases.btImprimir();
            this._Panel = new brinoria.objetos.ewpanel();
            this.btVerEvento = new brinoria.objetos.ewbutton();
            this.TituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelPeriodo = new brinoria.objetos.ewpanel();
            this.txtPeriodo = new brinoria.txtbox.UserControls.txtPeriodo();
            this.ewPanelFechas = new brinoria.objetos.ewpanel();
            this.lblDesde = new brinoria.objetos.ewlabel();
            this.dtFechaDesde = new brinoria.objetos.ewdatetime();
            this.lblHasta = new brinoria.objetos.ewlabel();
            this.dtFechaHasta = new brinoria.objetos.ewdatetime();
            this.ewLblFechas = new brinoria.objetos.ewlabel();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            this.TituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewEjercicio = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewEmpresa = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.btCopiarFichero = new brinoria.objetos.ewbutton();
            ewLblPeriodo = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.TituloGeneral.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelPeriodo.SuspendLayout();
            this.ewPanelFechas.SuspendLayout();
            this.TituloDetalle.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1._Tooltip = "Abandonar la pantalla";
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(1130, 726);
            this.btSalir1.Size = new System.Drawing.Size(90, 40);
            this.btSalir1.TabIndex = 10;
            // 
            // ewLblPeriodo
            // 
            ewLblPeriodo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            ewLblPeriodo.AutoSize = true;
            ewLblPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewLblPeriodo.Location = new System.Drawing.Point(10, 6);
            ewLblPeriodo.Name = "ewLblPeriodo";
            ewLblPeriodo.Size = new System.Drawing.Size(57, 17);
            ewLblPeriodo.TabIndex = 0;
            ewLblPeriodo.Text = "Periodo:";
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
            this.ewgridDatos.Location = new System.Drawing.Point(11, 194);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridDatos.Size = new System.Drawing.Size(1208, 517);
            this.ewgridDatos.TabIndex = 1;
            // 
            // btImprimir
            // 
            configuracion1._Publica = false;
            this.btImprimir._Configuracion = configuracion1;
            this.btImprimir._DataTable = null;
            this.btImprimir._FieldNameOnAutosizeForze = "";
            this.btImprimir._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir._Filtros")));
            this.btImprimir._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir._FiltrosNormales")));
            this.btImprimir._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btImprimir._Modulo = "";
            this.btImprimir._MostrarExportacionCSV = true;
            this.btImprimir._MostrarExportacionHTML = true;
            this.btImprimir._MostrarExportacionTexto = true;
            this.btImprimir._MostrarExportacionXML = true;
            this.btImprimir._NoValidarDatosAlAbrir = false;
            this.btImprimir._Pantalla = "";
            this.btImprimir._PathFolder = "";
            this.btImprimir._Printer = "";
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir._Report = "registroscertificacion.report";
            this.btImprimir._ReportName = "";
            this.btImprimir._SetFieldRandomBackColor = false;
            this.btImprimir._TipoAccion = null;
            this.btImprimir._TipoEtiqueta = null;
            this.btImprimir._TipoReport = brinoria.reports.Report.TipoReport.Normal;
            this.btImprimir._Title = "INFORME";
            this.btImprimir._TitlePreview = "";
            this.btImprimir._Tooltip = "Imprimir registro de eventos";
            this.btImprimir._UtilizarSageReportsExportacionExcel = true;
            this.btImprimir._WorksWithDivisa = false;
            this.btImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir.Image")));
            this.btImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir.Location = new System.Drawing.Point(12, 726);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(94, 40);
            this.btImprimir.TabIndex = 5;
            this.btImprimir.Text = "&Imprimir";
            this.btImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir.UseVisualStyleBackColor = true;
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
            // btVerEvento
            // 
            this.btVerEvento._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btVerEvento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerEvento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerEvento._Tooltip = "Consultar los datos del evento seleccionado";
            this.btVerEvento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerEvento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerEvento.Location = new System.Drawing.Point(112, 726);
            this.btVerEvento.Name = "btVerEvento";
            this.btVerEvento.Size = new System.Drawing.Size(94, 40);
            this.btVerEvento.TabIndex = 9;
            this.btVerEvento.Text = "Ver &Evento";
            this.btVerEvento.UseVisualStyleBackColor = true;
            // 
            // TituloGeneral
            // 
            this.TituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloGeneral._Panel.Name = "_Panel";
            this.TituloGeneral._Panel.Size = new System.Drawing.Size(200, 100);
            this.TituloGeneral._Panel.TabIndex = 1;
            this.TituloGeneral._Titulo = "Opciones para filtrado de datos";
            this.TituloGeneral.AllowDrop = true;
            this.TituloGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.TituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloGeneral.Location = new System.Drawing.Point(8, 44);
            this.TituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.TituloGeneral.Name = "TituloGeneral";
            this.TituloGeneral.Size = new System.Drawing.Size(1215, 28);
            this.TituloGeneral.TabIndex = 48;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelPeriodo);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFechas);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(8, 80);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(715, 72);
            this.ewFlowLayoutPanel1.TabIndex = 49;
            // 
            // ewPanelPeriodo
            // 
            this.ewPanelPeriodo.Controls.Add(this.txtPeriodo);
            this.ewPanelPeriodo.Controls.Add(ewLblPeriodo);
            this.ewPanelPeriodo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelPeriodo.Location = new System.Drawing.Point(3, 3);
            this.ewPanelPeriodo.Name = "ewPanelPeriodo";
            this.ewPanelPeriodo.Size = new System.Drawing.Size(702, 30);
            this.ewPanelPeriodo.TabIndex = 0;
            // 
            // txtPeriodo
            // 
            this.txtPeriodo._Alto_Despleg_Combo = 106;
            this.txtPeriodo._Ancho_Despleg_Combo = 197;
            this.txtPeriodo._AnchoCombo = 0;
            this.txtPeriodo._Autoload_Mante_FirstValue = false;
            this.txtPeriodo._CaracterAncho = ' ';
            this.txtPeriodo._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPeriodo._ColumnasMultiLine")));
            this.txtPeriodo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPeriodo._CrearManteSiCodigoNoExiste = true;
            this.txtPeriodo._DesactivarRespuestasAutomaticas = false;
            this.txtPeriodo._DescripcionError = "";
            this.txtPeriodo._DescripcionOpcional = null;
            this.txtPeriodo._EditMode = false;
            this.txtPeriodo._EsOpcionalConfigUser = false;
            this.txtPeriodo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPeriodo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPeriodo._ListaTodosCodigos")));
            this.txtPeriodo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPeriodo._Mostrar_Mante = false;
            this.txtPeriodo._Mostrar_Mensaje = true;
            this.txtPeriodo._PermitirConfigUser = true;
            this.txtPeriodo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPeriodo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPeriodo._UsuarioPermiteConfigUser = false;
            this.txtPeriodo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPeriodo.Location = new System.Drawing.Point(134, 2);
            this.txtPeriodo.Margin = new System.Windows.Forms.Padding(2);
            this.txtPeriodo.Name = "txtPeriodo";
            this.txtPeriodo.Size = new System.Drawing.Size(439, 25);
            this.txtPeriodo.TabIndex = 0;
            // 
            // ewPanelFechas
            // 
            this.ewPanelFechas.Controls.Add(this.lblDesde);
            this.ewPanelFechas.Controls.Add(this.dtFechaDesde);
            this.ewPanelFechas.Controls.Add(this.lblHasta);
            this.ewPanelFechas.Controls.Add(this.dtFechaHasta);
            this.ewPanelFechas.Controls.Add(this.ewLblFechas);
            this.ewPanelFechas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFechas.Location = new System.Drawing.Point(3, 39);
            this.ewPanelFechas.Name = "ewPanelFechas";
            this.ewPanelFechas.Size = new System.Drawing.Size(702, 29);
            this.ewPanelFechas.TabIndex = 1;
            // 
            // lblDesde
            // 
            this.lblDesde._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblDesde.AutoSize = true;
            this.lblDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDesde.Location = new System.Drawing.Point(131, 6);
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
            this.dtFechaDesde.Location = new System.Drawing.Point(186, 2);
            this.dtFechaDesde.Name = "dtFechaDesde";
            this.dtFechaDesde.Size = new System.Drawing.Size(90, 24);
            this.dtFechaDesde.TabIndex = 1;
            // 
            // lblHasta
            // 
            this.lblHasta._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblHasta.AutoSize = true;
            this.lblHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblHasta.Location = new System.Drawing.Point(371, 6);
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
            this.dtFechaHasta.Location = new System.Drawing.Point(422, 2);
            this.dtFechaHasta.Name = "dtFechaHasta";
            this.dtFechaHasta.Size = new System.Drawing.Size(90, 24);
            this.dtFechaHasta.TabIndex = 2;
            // 
            // ewLblFechas
            // 
            this.ewLblFechas._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLblFechas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblFechas.Location = new System.Drawing.Point(10, 6);
            this.ewLblFechas.Name = "ewLblFechas";
            this.ewLblFechas.Size = new System.Drawing.Size(55, 17);
            this.ewLblFechas.TabIndex = 0;
            this.ewLblFechas.Text = "Fecha:";
            // 
            // btRefrescar
            // 
            this.btRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRefrescar._Tooltip = "Refrescar datos de registro de eventos";
            this.btRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefrescar.Font = new System.Drawing.Font("Sage UI", 9.5F);
            this.btRefrescar.Location = new System.Drawing.Point(1111, 80);
            this.btRefrescar.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(107, 40);
            this.btRefrescar.TabIndex = 4;
            this.btRefrescar.Text = "&Refrescar";
            this.btRefrescar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRefrescar.UseVisualStyleBackColor = true;
            // 
            // TituloDetalle
            // 
            this.TituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloDetalle._Panel.Name = "_Panel";
            this.TituloDetalle._Panel.Size = new System.Drawing.Size(816, 173);
            this.TituloDetalle._Panel.TabIndex = 1;
            this.TituloDetalle._Titulo = "Registros de eventos";
            this.TituloDetalle.AllowDrop = true;
            this.TituloDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.TituloDetalle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDetalle.Location = new System.Drawing.Point(11, 157);
            this.TituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.TituloDetalle.Name = "TituloDetalle";
            this.TituloDetalle.Size = new System.Drawing.Size(1215, 30);
            this.TituloDetalle.TabIndex = 51;
            // 
            // ewpanel1
            // 
            this.ewpanel1._BorderColor = System.Drawing.Color.White;
            this.ewpanel1.BackColor = System.Drawing.Color.White;
            this.ewpanel1.Controls.Add(this.ewEjercicio);
            this.ewpanel1.Controls.Add(this.ewlabel3);
            this.ewpanel1.Controls.Add(this.ewEmpresa);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewpanel1.Size = new System.Drawing.Size(1232, 33);
            this.ewpanel1.TabIndex = 52;
            // 
            // ewEjercicio
            // 
            this.ewEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewEjercicio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewEjercicio.Location = new System.Drawing.Point(1164, 7);
            this.ewEjercicio.Name = "ewEjercicio";
            this.ewEjercicio.Size = new System.Drawing.Size(59, 17);
            this.ewEjercicio.TabIndex = 4;
            this.ewEjercicio.Text = "ewlabel4";
            this.ewEjercicio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(1108, 7);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(59, 17);
            this.ewlabel3.TabIndex = 3;
            this.ewlabel3.Text = "Ejercicio:";
            // 
            // ewEmpresa
            // 
            this.ewEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewEmpresa.AutoSize = true;
            this.ewEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewEmpresa.Location = new System.Drawing.Point(69, 7);
            this.ewEmpresa.Name = "ewEmpresa";
            this.ewEmpresa.Size = new System.Drawing.Size(59, 17);
            this.ewEmpresa.TabIndex = 2;
            this.ewEmpresa.Text = "ewlabel2";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 7);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(62, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Empresa:";
            // 
            // btCopiarFichero
            // 
            this.btCopiarFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btCopiarFichero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCopiarFichero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCopiarFichero._Tooltip = "Acceso a los datos de certificación del registro seleccionado";
            this.btCopiarFichero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCopiarFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCopiarFichero.Location = new System.Drawing.Point(212, 726);
            this.btCopiarFichero.Name = "btCopiarFichero";
            this.btCopiarFichero.Size = new System.Drawing.Size(107, 40);
            this.btCopiarFichero.TabIndex = 62;
            this.btCopiarFichero.Text = "Copiar &fichero";
            this.btCopiarFichero.UseVisualStyleBackColor = true;
            // 
            // frmRegEventosNoVerifactu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1232, 777);
            this.Controls.Add(this.ewgridDatos);
            this.Controls.Add(this.btCopiarFichero);
            this.Controls.Add(this.ewpanel1);
            this.Controls.Add(this.TituloGeneral);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.btRefrescar);
            this.Controls.Add(this.TituloDetalle);
            this.Controls.Add(this.btImprimir);
            this.Controls.Add(this.btVerEvento);
            this.MinimumSize = new System.Drawing.Size(900, 650);
            this.Name = "frmRegEventosNoVerifactu";
            this.Text = "Registros de eventos";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btVerEvento, 0);
            this.Controls.SetChildIndex(this.btImprimir, 0);
            this.Controls.SetChildIndex(this.TituloDetalle, 0);
            this.Controls.SetChildIndex(this.btRefrescar, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.TituloGeneral, 0);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btCopiarFichero, 0);
            this.Controls.SetChildIndex(this.ewgridDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.TituloGeneral.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelPeriodo.ResumeLayout(false);
            this.ewPanelPeriodo.PerformLayout();
            this.ewPanelFechas.ResumeLayout(false);
            this.ewPanelFechas.PerformLayout();
            this.TituloDetalle.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        protected brinoria.objetos.ewgrid ewgridDatos;
        private brinoria.objetos.ewbutton btVerEvento;
        private brinoria.botones.Clases.btImprimir btImprimir;
        private brinoria.objetos.ewpanel _Panel;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloGeneral;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelPeriodo;
        private brinoria.objetos.ewpanel ewPanelFechas;
        private brinoria.objetos.ewlabel ewLblFechas;
        private brinoria.objetos.ewbutton btRefrescar;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloDetalle;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel ewEjercicio;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewEmpresa;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel lblDesde;
        private brinoria.objetos.ewdatetime dtFechaDesde;
        private brinoria.objetos.ewlabel lblHasta;
        private brinoria.objetos.ewdatetime dtFechaHasta;
        protected brinoria.txtbox.UserControls.txtPeriodo txtPeriodo;
        private brinoria.objetos.ewbutton btCopiarFichero;
    }
}
