namespace brinoria.formul.Forms
{
    partial class frmTraspasoTickets2Facturas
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTraspasoTickets2Facturas));
            this.ewgridResultados = new brinoria.objetos.ewgrid();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewbtBuscarCliente = new brinoria.botones.btBrowCliente();
            this.ewcbSelectAll = new brinoria.objetos.ewcheckbox();
            this._FechaFacturacion = new brinoria.objetos.ewdate();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this._GenerarFactura = new brinoria.objetos.ewcheckbox();
            this.ewbtOpcionesImprimir = new brinoria.objetos.ewbutton();
            this.txtIdioma1 = new brinoria.txtbox.UserControls.txtIdioma();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewnumericupdown1 = new brinoria.objetos.ewnumericupdown();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewcheckbox5 = new brinoria.objetos.ewcheckbox();
            this.ewcheckbox4 = new brinoria.objetos.ewcheckbox();
            this.ewcheckbox3 = new brinoria.objetos.ewcheckbox();
            this.ewradiobuttonGroup1 = new brinoria.objetos.ewradiobuttonGroup();
            this.ewradiobutton2 = new brinoria.objetos.ewradiobutton();
            this.ewradiobutton1 = new brinoria.objetos.ewradiobutton();
            this.ewcheckbox1 = new brinoria.objetos.ewcheckbox();
            this.ewbtImprimir = new brinoria.objetos.ewbutton();
            this.ctMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmVerCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCambiarCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmVerTicket = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmVerAlbaran = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmVerFactura = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelT3 = new brinoria.objetos.ewpanel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewpanelT2 = new brinoria.objetos.ewpanel();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewOpcionesImp = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResultados)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdown1)).BeginInit();
            this.ewradiobuttonGroup1.SuspendLayout();
            this.ctMenuStrip.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanelT3.SuspendLayout();
            this.ewpanelT2.SuspendLayout();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewOpcionesImp._Panel.SuspendLayout();
            this.ewOpcionesImp.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(876, 676);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(751, 676);
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // ewgridResultados
            // 
            this.ewgridResultados._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridResultados.AllowUserToAddRows = false;
            this.ewgridResultados.AllowUserToDeleteRows = false;
            this.ewgridResultados.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridResultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridResultados.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridResultados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridResultados.EnableHeadersVisualStyles = false;
            this.ewgridResultados.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridResultados.Location = new System.Drawing.Point(0, 0);
            this.ewgridResultados.Name = "ewgridResultados";
            this.ewgridResultados.RowHeadersVisible = false;
            this.ewgridResultados.Size = new System.Drawing.Size(984, 512);
            this.ewgridResultados.TabIndex = 2;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(211, 72);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(129, 16);
            this.ewlabel2.TabIndex = 8;
            this.ewlabel2.Text = "Fecha de facturación";
            // 
            // ewbtBuscarCliente
            // 
            this.ewbtBuscarCliente._Campo_Imagen = "";
            this.ewbtBuscarCliente._Campo_Predet = "NOMBRE";
            this.ewbtBuscarCliente._Campos = "codigo,nombre,nombre2,cif";
            this.ewbtBuscarCliente._Campos_No_Visibles = null;
            this.ewbtBuscarCliente._Clave = "CODIGO";
            this.ewbtBuscarCliente._Codigo = "";
            this.ewbtBuscarCliente._Codigo_List = null;
            this.ewbtBuscarCliente._CodigosDiccionario = null;
            this.ewbtBuscarCliente._Condicion = "";
            this.ewbtBuscarCliente._ConsultaPersonalizada = "";
            this.ewbtBuscarCliente._DataBase = "GESTION";
            this.ewbtBuscarCliente._DatatablePersonalizado = null;
            this.ewbtBuscarCliente._GroupBy = null;
            this.ewbtBuscarCliente._Seleccion_Multiple = false;
            this.ewbtBuscarCliente._Tabla = "CLIENTES";
            this.ewbtBuscarCliente._Titulo = "Listado de clientes";
            this.ewbtBuscarCliente._Titulos_Campos = "Código,Nombre,Razón Social,CIF";
            this.ewbtBuscarCliente._Tooltip = "";
            this.ewbtBuscarCliente._ValoresPreseleccionados = null;
            this.ewbtBuscarCliente.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ewbtBuscarCliente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtBuscarCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtBuscarCliente.Image = ((System.Drawing.Image)(resources.GetObject("ewbtBuscarCliente.Image")));
            this.ewbtBuscarCliente.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtBuscarCliente.Location = new System.Drawing.Point(733, 71);
            this.ewbtBuscarCliente.Name = "ewbtBuscarCliente";
            this.ewbtBuscarCliente.NombreMantenimiento = "CLIENTES";
            this.ewbtBuscarCliente.Size = new System.Drawing.Size(121, 26);
            this.ewbtBuscarCliente.TabIndex = 6;
            this.ewbtBuscarCliente.Text = " Buscar cliente";
            this.ewbtBuscarCliente.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtBuscarCliente.UseVisualStyleBackColor = true;
            this.ewbtBuscarCliente.Visible = false;
            this.ewbtBuscarCliente._Click_Before += new brinoria.botones.btBrowser._Click_Before_Handler(this.EwbtBuscarCliente__Click_Before);
            this.ewbtBuscarCliente._Click_After += new brinoria.botones.btBrowser._Click_After_Handler(this.EwbtBuscarCliente__Click_After);
            // 
            // ewcbSelectAll
            // 
            this.ewcbSelectAll._GuardarEnSettings = false;
            this.ewcbSelectAll._OpcionConfiguracion = "";
            this.ewcbSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewcbSelectAll.Appearance = System.Windows.Forms.Appearance.Button;
            this.ewcbSelectAll.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbSelectAll.Location = new System.Drawing.Point(861, 71);
            this.ewcbSelectAll.Name = "ewcbSelectAll";
            this.ewcbSelectAll.Size = new System.Drawing.Size(120, 26);
            this.ewcbSelectAll.TabIndex = 7;
            this.ewcbSelectAll.Text = "Seleccionar todo";
            this.ewcbSelectAll.UseVisualStyleBackColor = true;
            this.ewcbSelectAll.Visible = false;
            this.ewcbSelectAll.CheckedChanged += new System.EventHandler(this.Ewcheckbox2_CheckedChanged);
            // 
            // _FechaFacturacion
            // 
            this._FechaFacturacion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this._FechaFacturacion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this._FechaFacturacion._Intervalo_Ejercicio = false;
            this._FechaFacturacion.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this._FechaFacturacion.Checked = false;
            this._FechaFacturacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this._FechaFacturacion.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._FechaFacturacion.Location = new System.Drawing.Point(354, 69);
            this._FechaFacturacion.Name = "_FechaFacturacion";
            this._FechaFacturacion.Size = new System.Drawing.Size(104, 22);
            this._FechaFacturacion.TabIndex = 7;
            // 
            // ewlabel1
            // 
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(3, 25);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(972, 41);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = resources.GetString("ewlabel1.Text");
            // 
            // _GenerarFactura
            // 
            this._GenerarFactura._GuardarEnSettings = false;
            this._GenerarFactura._OpcionConfiguracion = "";
            this._GenerarFactura.AutoSize = true;
            this._GenerarFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this._GenerarFactura.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GenerarFactura.Location = new System.Drawing.Point(6, 71);
            this._GenerarFactura.Name = "_GenerarFactura";
            this._GenerarFactura.Size = new System.Drawing.Size(116, 20);
            this._GenerarFactura.TabIndex = 6;
            this._GenerarFactura.Text = "Generar factura";
            this._GenerarFactura.UseVisualStyleBackColor = true;
            // 
            // ewbtOpcionesImprimir
            // 
            this.ewbtOpcionesImprimir._Tooltip = "";
            this.ewbtOpcionesImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtOpcionesImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtOpcionesImprimir.Location = new System.Drawing.Point(12, 676);
            this.ewbtOpcionesImprimir.Name = "ewbtOpcionesImprimir";
            this.ewbtOpcionesImprimir.Size = new System.Drawing.Size(157, 40);
            this.ewbtOpcionesImprimir.TabIndex = 4;
            this.ewbtOpcionesImprimir.Text = " Imprimir facturas";
            this.ewbtOpcionesImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtOpcionesImprimir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtOpcionesImprimir.UseVisualStyleBackColor = true;
            this.ewbtOpcionesImprimir.Click += new System.EventHandler(this.EwbtOpcionesImprimir_Click);
            // 
            // txtIdioma1
            // 
            this.txtIdioma1._Alto_Despleg_Combo = 106;
            this.txtIdioma1._Ancho_Despleg_Combo = 227;
            this.txtIdioma1._Autoload_Mante_FirstValue = false;
            this.txtIdioma1._Browser_Campo_Predet = "nombre";
            this.txtIdioma1._Browser_Campos = "codigo, nombre";
            this.txtIdioma1._Browser_Clave = "codigo";
            this.txtIdioma1._Browser_Condicion = "empresa = \'\'";
            this.txtIdioma1._Browser_Database = "gestion";
            this.txtIdioma1._Browser_Tabla = "idioma";
            this.txtIdioma1._Browser_Titulo = "Listado de idiomas";
            this.txtIdioma1._Browser_Titulos_Campos = "Código, Nombre";
            this.txtIdioma1._CaracterAncho = ' ';
            this.txtIdioma1._Clave = "codigo";
            this.txtIdioma1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIdioma1._Database = "gestion";
            this.txtIdioma1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma1._Len = 3;
            this.txtIdioma1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIdioma1._ListaTodosCodigos")));
            this.txtIdioma1._Mante = "idioma";
            this.txtIdioma1._Mensaje_No_Existe = "El código del idioma no existe";
            this.txtIdioma1._Mostrar_Mensaje = true;
            this.txtIdioma1._Nombre = "nombre";
            this.txtIdioma1._Relleno = '0';
            this.txtIdioma1._Tabla = "idioma";
            this.txtIdioma1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtIdioma1._Valor_Vacio = true;
            this.txtIdioma1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma1.Location = new System.Drawing.Point(499, 86);
            this.txtIdioma1.Margin = new System.Windows.Forms.Padding(2);
            this.txtIdioma1.Name = "txtIdioma1";
            this.txtIdioma1.Size = new System.Drawing.Size(212, 26);
            this.txtIdioma1.TabIndex = 9;
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(447, 90);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(46, 16);
            this.ewlabel5.TabIndex = 8;
            this.ewlabel5.Text = "Idioma";
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(176, 86);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(124, 16);
            this.ewlabel4.TabIndex = 7;
            this.ewlabel4.Text = "(Empresa + Cliente)";
            // 
            // ewnumericupdown1
            // 
            this.ewnumericupdown1._ReadOnly = false;
            this.ewnumericupdown1._SelectOnEntry = false;
            this.ewnumericupdown1._Tooltip = "";
            this.ewnumericupdown1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnumericupdown1.Location = new System.Drawing.Point(88, 83);
            this.ewnumericupdown1.Name = "ewnumericupdown1";
            this.ewnumericupdown1.Size = new System.Drawing.Size(82, 22);
            this.ewnumericupdown1.TabIndex = 6;
            this.ewnumericupdown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdown1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(36, 86);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(48, 16);
            this.ewlabel3.TabIndex = 5;
            this.ewlabel3.Text = "Copias";
            // 
            // ewcheckbox5
            // 
            this.ewcheckbox5._GuardarEnSettings = false;
            this.ewcheckbox5._OpcionConfiguracion = "";
            this.ewcheckbox5.AutoSize = true;
            this.ewcheckbox5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckbox5.Location = new System.Drawing.Point(447, 58);
            this.ewcheckbox5.Name = "ewcheckbox5";
            this.ewcheckbox5.Size = new System.Drawing.Size(268, 20);
            this.ewcheckbox5.TabIndex = 4;
            this.ewcheckbox5.Text = "Exportar PDF, Word, Excel, HTML, Email";
            this.ewcheckbox5.UseVisualStyleBackColor = true;
            // 
            // ewcheckbox4
            // 
            this.ewcheckbox4._GuardarEnSettings = false;
            this.ewcheckbox4._OpcionConfiguracion = "";
            this.ewcheckbox4.AutoSize = true;
            this.ewcheckbox4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckbox4.Location = new System.Drawing.Point(447, 26);
            this.ewcheckbox4.Name = "ewcheckbox4";
            this.ewcheckbox4.Size = new System.Drawing.Size(202, 20);
            this.ewcheckbox4.TabIndex = 3;
            this.ewcheckbox4.Text = "Agrupar impresión por familias";
            this.ewcheckbox4.UseVisualStyleBackColor = true;
            // 
            // ewcheckbox3
            // 
            this.ewcheckbox3._GuardarEnSettings = false;
            this.ewcheckbox3._OpcionConfiguracion = "";
            this.ewcheckbox3.AutoSize = true;
            this.ewcheckbox3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckbox3.Location = new System.Drawing.Point(36, 56);
            this.ewcheckbox3.Name = "ewcheckbox3";
            this.ewcheckbox3.Size = new System.Drawing.Size(147, 20);
            this.ewcheckbox3.TabIndex = 2;
            this.ewcheckbox3.Text = "Presentar cabeceras";
            this.ewcheckbox3.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonGroup1
            // 
            this.ewradiobuttonGroup1._SelectedItemIndex = -1;
            this.ewradiobuttonGroup1._Tooltip = "";
            this.ewradiobuttonGroup1.Controls.Add(this.ewradiobutton2);
            this.ewradiobuttonGroup1.Controls.Add(this.ewradiobutton1);
            this.ewradiobuttonGroup1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonGroup1.Location = new System.Drawing.Point(170, 22);
            this.ewradiobuttonGroup1.Name = "ewradiobuttonGroup1";
            this.ewradiobuttonGroup1.Size = new System.Drawing.Size(201, 28);
            this.ewradiobuttonGroup1.TabIndex = 1;
            // 
            // ewradiobutton2
            // 
            this.ewradiobutton2.AutoSize = true;
            this.ewradiobutton2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobutton2.Location = new System.Drawing.Point(102, 4);
            this.ewradiobutton2.Name = "ewradiobutton2";
            this.ewradiobutton2.Size = new System.Drawing.Size(90, 20);
            this.ewradiobutton2.TabIndex = 1;
            this.ewradiobutton2.TabStop = true;
            this.ewradiobutton2.Text = "por albarán";
            this.ewradiobutton2.UseVisualStyleBackColor = true;
            // 
            // ewradiobutton1
            // 
            this.ewradiobutton1.AutoSize = true;
            this.ewradiobutton1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobutton1.Location = new System.Drawing.Point(4, 4);
            this.ewradiobutton1.Name = "ewradiobutton1";
            this.ewradiobutton1.Size = new System.Drawing.Size(90, 20);
            this.ewradiobutton1.TabIndex = 0;
            this.ewradiobutton1.TabStop = true;
            this.ewradiobutton1.Text = "por artículo";
            this.ewradiobutton1.UseVisualStyleBackColor = true;
            // 
            // ewcheckbox1
            // 
            this.ewcheckbox1._GuardarEnSettings = false;
            this.ewcheckbox1._OpcionConfiguracion = "";
            this.ewcheckbox1.AutoSize = true;
            this.ewcheckbox1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckbox1.Location = new System.Drawing.Point(0, 0);
            this.ewcheckbox1.Name = "ewcheckbox1";
            this.ewcheckbox1.Size = new System.Drawing.Size(128, 20);
            this.ewcheckbox1.TabIndex = 0;
            this.ewcheckbox1.Text = "Factura agrupada";
            this.ewcheckbox1.UseVisualStyleBackColor = true;
            // 
            // ewbtImprimir
            // 
            this.ewbtImprimir._Tooltip = "";
            this.ewbtImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtImprimir.Location = new System.Drawing.Point(832, 42);
            this.ewbtImprimir.Name = "ewbtImprimir";
            this.ewbtImprimir.Size = new System.Drawing.Size(114, 46);
            this.ewbtImprimir.TabIndex = 10;
            this.ewbtImprimir.Text = "Imprimir";
            this.ewbtImprimir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtImprimir.UseVisualStyleBackColor = true;
            this.ewbtImprimir.Click += new System.EventHandler(this.EwbtImprimir_Click);
            // 
            // ctMenuStrip
            // 
            this.ctMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmVerCliente,
            this.tsmCambiarCliente,
            this.toolStripSeparator1,
            this.tsmVerTicket,
            this.tsmVerAlbaran,
            this.tsmVerFactura,
            this.toolStripSeparator2,
            this.tsmSelectAll});
            this.ctMenuStrip.Name = "ctMenuStrip";
            this.ctMenuStrip.Size = new System.Drawing.Size(163, 148);
            // 
            // tsmVerCliente
            // 
            this.tsmVerCliente.Name = "tsmVerCliente";
            this.tsmVerCliente.Size = new System.Drawing.Size(162, 22);
            this.tsmVerCliente.Text = "Ver cliente";
            // 
            // tsmCambiarCliente
            // 
            this.tsmCambiarCliente.Name = "tsmCambiarCliente";
            this.tsmCambiarCliente.Size = new System.Drawing.Size(162, 22);
            this.tsmCambiarCliente.Text = "Cambiar cliente";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(159, 6);
            // 
            // tsmVerTicket
            // 
            this.tsmVerTicket.Name = "tsmVerTicket";
            this.tsmVerTicket.Size = new System.Drawing.Size(162, 22);
            this.tsmVerTicket.Text = "Ver ticket";
            // 
            // tsmVerAlbaran
            // 
            this.tsmVerAlbaran.Name = "tsmVerAlbaran";
            this.tsmVerAlbaran.Size = new System.Drawing.Size(162, 22);
            this.tsmVerAlbaran.Text = "Ver albarán";
            // 
            // tsmVerFactura
            // 
            this.tsmVerFactura.Name = "tsmVerFactura";
            this.tsmVerFactura.Size = new System.Drawing.Size(162, 22);
            this.tsmVerFactura.Text = "Ver factura";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(159, 6);
            // 
            // tsmSelectAll
            // 
            this.tsmSelectAll.Name = "tsmSelectAll";
            this.tsmSelectAll.Size = new System.Drawing.Size(162, 22);
            this.tsmSelectAll.Text = "Seleccionar todo";
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewgridResultados);
            this.ewpanel4.Controls.Add(this.ewpanel1);
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(12, 112);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(984, 543);
            this.ewpanel4.TabIndex = 10;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 512);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(984, 31);
            this.ewpanel1.TabIndex = 16;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.ewtablelayoutpanel1.ColumnCount = 5;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelT3, 3, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelT2, 1, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(984, 31);
            this.ewtablelayoutpanel1.TabIndex = 13;
            // 
            // ewpanelT3
            // 
            this.ewpanelT3.BackColor = System.Drawing.Color.LightGreen;
            this.ewpanelT3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelT3.Controls.Add(this.ewlabel6);
            this.ewpanelT3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelT3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelT3.Location = new System.Drawing.Point(496, 4);
            this.ewpanelT3.Name = "ewpanelT3";
            this.ewpanelT3.Size = new System.Drawing.Size(283, 23);
            this.ewpanelT3.TabIndex = 10;
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(0, 0);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(125, 16);
            this.ewlabel6.TabIndex = 6;
            this.ewlabel6.Text = "Tickets traspasados";
            // 
            // ewpanelT2
            // 
            this.ewpanelT2.BackColor = System.Drawing.Color.Moccasin;
            this.ewpanelT2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelT2.Controls.Add(this.ewlabel7);
            this.ewpanelT2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelT2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelT2.Location = new System.Drawing.Point(5, 4);
            this.ewpanelT2.Name = "ewpanelT2";
            this.ewpanelT2.Size = new System.Drawing.Size(283, 23);
            this.ewpanelT2.TabIndex = 2;
            // 
            // ewlabel7
            // 
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabel7.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(0, 0);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(215, 16);
            this.ewlabel7.TabIndex = 10;
            this.ewlabel7.Text = "Tickets que no se pueden traspasar";
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabel2);
            this.ewPanelTitulo1._Panel.Controls.Add(this._FechaFacturacion);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelTitulo1._Panel.Controls.Add(this._GenerarFactura);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewbtBuscarCliente);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewcbSelectAll);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(984, 109);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Seleccione los tickets que desea traspasar";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(12, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(984, 109);
            this.ewPanelTitulo1.TabIndex = 9;
            // 
            // ewOpcionesImp
            // 
            // 
            // ewOpcionesImp._Panel
            // 
            this.ewOpcionesImp._Panel.AllowDrop = true;
            this.ewOpcionesImp._Panel.Controls.Add(this.txtIdioma1);
            this.ewOpcionesImp._Panel.Controls.Add(this.ewlabel5);
            this.ewOpcionesImp._Panel.Controls.Add(this.ewlabel4);
            this.ewOpcionesImp._Panel.Controls.Add(this.ewnumericupdown1);
            this.ewOpcionesImp._Panel.Controls.Add(this.ewlabel3);
            this.ewOpcionesImp._Panel.Controls.Add(this.ewcheckbox5);
            this.ewOpcionesImp._Panel.Controls.Add(this.ewcheckbox4);
            this.ewOpcionesImp._Panel.Controls.Add(this.ewcheckbox3);
            this.ewOpcionesImp._Panel.Controls.Add(this.ewradiobuttonGroup1);
            this.ewOpcionesImp._Panel.Controls.Add(this.ewcheckbox1);
            this.ewOpcionesImp._Panel.Controls.Add(this.ewbtImprimir);
            this.ewOpcionesImp._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewOpcionesImp._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewOpcionesImp._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewOpcionesImp._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewOpcionesImp._Panel.Name = "_Panel";
            this.ewOpcionesImp._Panel.Size = new System.Drawing.Size(984, 141);
            this.ewOpcionesImp._Panel.TabIndex = 1;
            this.ewOpcionesImp._Titulo = "Opciones de impresión";
            this.ewOpcionesImp.AllowDrop = true;
            this.ewOpcionesImp.BackColor = System.Drawing.SystemColors.Control;
            this.ewOpcionesImp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewOpcionesImp.Location = new System.Drawing.Point(12, 520);
            this.ewOpcionesImp.Margin = new System.Windows.Forms.Padding(0);
            this.ewOpcionesImp.Name = "ewOpcionesImp";
            this.ewOpcionesImp.Size = new System.Drawing.Size(984, 141);
            this.ewOpcionesImp.TabIndex = 20;
            this.ewOpcionesImp.Visible = false;
            // 
            // btRefrescar
            // 
            this.btRefrescar._Tooltip = "";
            this.btRefrescar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btRefrescar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btRefrescar.Location = new System.Drawing.Point(175, 676);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(120, 40);
            this.btRefrescar.TabIndex = 5;
            this.btRefrescar.Text = "Refrescar";
            this.btRefrescar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRefrescar.UseVisualStyleBackColor = true;
            this.btRefrescar.Click += new System.EventHandler(this.BtRefrescar_Click);
            // 
            // frmTraspasoTickets2Facturas
            // 
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.ewpanel4);
            this.Controls.Add(this.ewOpcionesImp);
            this.Controls.Add(this.ewbtOpcionesImprimir);
            this.Controls.Add(this.btRefrescar);
            this.Controls.Add(this.ewPanelTitulo1);
            this.MaximumSize = new System.Drawing.Size(1024, 768);
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmTraspasoTickets2Facturas";
            this.Text = "Traspaso de tickets a albaranes facturables";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            this.Controls.SetChildIndex(this.btRefrescar, 0);
            this.Controls.SetChildIndex(this.ewbtOpcionesImprimir, 0);
            this.Controls.SetChildIndex(this.ewOpcionesImp, 0);
            this.Controls.SetChildIndex(this.ewpanel4, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResultados)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdown1)).EndInit();
            this.ewradiobuttonGroup1.ResumeLayout(false);
            this.ewradiobuttonGroup1.PerformLayout();
            this.ctMenuStrip.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanelT3.ResumeLayout(false);
            this.ewpanelT3.PerformLayout();
            this.ewpanelT2.ResumeLayout(false);
            this.ewpanelT2.PerformLayout();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewOpcionesImp._Panel.ResumeLayout(false);
            this.ewOpcionesImp._Panel.PerformLayout();
            this.ewOpcionesImp.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewgrid ewgridResultados;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcheckbox ewcbSelectAll;
        private brinoria.objetos.ewbutton ewbtOpcionesImprimir;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewnumericupdown ewnumericupdown1;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewcheckbox ewcheckbox5;
        private brinoria.objetos.ewcheckbox ewcheckbox4;
        private brinoria.objetos.ewcheckbox ewcheckbox3;
        private brinoria.objetos.ewradiobuttonGroup ewradiobuttonGroup1;
        private brinoria.objetos.ewradiobutton ewradiobutton2;
        private brinoria.objetos.ewradiobutton ewradiobutton1;
        private brinoria.objetos.ewcheckbox ewcheckbox1;
        private brinoria.txtbox.UserControls.txtIdioma txtIdioma1;
        private brinoria.objetos.ewbutton ewbtImprimir;
        private brinoria.botones.btBrowCliente ewbtBuscarCliente;
        private System.Windows.Forms.ContextMenuStrip ctMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmCambiarCliente;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmVerTicket;
        private System.Windows.Forms.ToolStripMenuItem tsmVerAlbaran;
        private System.Windows.Forms.ToolStripMenuItem tsmVerFactura;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsmVerCliente;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanelT3;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewpanel ewpanelT2;
        private brinoria.objetos.ewlabel ewlabel7;
        public brinoria.objetos.ewdate _FechaFacturacion;
        public brinoria.objetos.ewcheckbox _GenerarFactura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewOpcionesImp;
        private brinoria.objetos.ewbutton btRefrescar;
    }
}
