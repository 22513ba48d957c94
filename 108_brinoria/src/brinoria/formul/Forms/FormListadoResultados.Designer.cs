namespace brinoria.formul.Forms
{
    public partial class FormListadoResultados : FormBase
    {
		void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListadoResultados));
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.ewsplitcontainer2 = new brinoria.objetos.ewsplitcontainer();
			this.ewsplitcontainer3 = new brinoria.objetos.ewsplitcontainer();
			this.ewbtAyuda = new System.Windows.Forms.Button();
			this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
			this.ewContextPropiedades = new brinoria.objetos.ewcontextmenustrip(this.components);
			this.toolStripMenuPropiedades = new System.Windows.Forms.ToolStripMenuItem();
			this.tabPage1 = new brinoria.objetos.ewTabPage();
			this.ewpanelBuscar3 = new brinoria.objetos.ewpanel();
			this.pictureBoxProceso = new brinoria.objetos.ewpicturebox();
			this.ewpanel8 = new brinoria.objetos.ewpanel();
			this.ewgBuscarResultados = new brinoria.objetos.ewgrid();
			this.ewlabel6 = new brinoria.objetos.ewlabel();
			this.btColorPicker = new System.Windows.Forms.Button();
			this.btBuscarResultadosUp = new System.Windows.Forms.Button();
			this.btBuscarResultadosDown = new System.Windows.Forms.Button();
			this.ewpanelBuscar2 = new brinoria.objetos.ewpanel();
			this.ewcbBusquedaAtras = new brinoria.objetos.ewcheckbox();
			this.ewpanel2 = new brinoria.objetos.ewpanel();
			this.ewcbBuscarInicio = new brinoria.objetos.ewcheckbox();
			this.ewcbBuscarFinal = new brinoria.objetos.ewcheckbox();
			this.ewcbBuscarIncremental = new brinoria.objetos.ewcheckbox();
			this.ewcbBuscarResaltar = new brinoria.objetos.ewcheckbox();
			this.ewpanelBuscar1 = new brinoria.objetos.ewpanel();
			this.ewpanel6 = new brinoria.objetos.ewpanel();
			this.ewlabel4 = new brinoria.objetos.ewlabel();
			this.ewcbBuscarColumna = new brinoria.objetos.ewcombobox();
			this.ewlabel5 = new brinoria.objetos.ewlabel();
			this.ewtbBuscarBuscar = new brinoria.objetos.ewtextbox();
			this.ewcbBuscarCoincidir = new brinoria.objetos.ewcheckbox();
			this.tabPage3 = new brinoria.objetos.ewTabPage();
			this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
			this.ewpanelMostrar2 = new brinoria.objetos.ewpanel();
			this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
			this.ewPanelAnadirColumnas = new brinoria.objetos.ewpanel();
			this.ewlabel1 = new brinoria.objetos.ewlabel();
			this.ewpbAnadirColumnas = new brinoria.objetos.ewpicturebox();
			this.ewbutton1 = new brinoria.objetos.ewbutton();
			this.ewpanel4 = new brinoria.objetos.ewpanel();
			this.ewbtMostrarMoverRight = new brinoria.objetos.ewbutton();
			this.ewpbMostrarColumnas = new brinoria.objetos.ewpicturebox();
			this.ewlabel9 = new brinoria.objetos.ewlabel();
			this.ewbtMostrarMoverLeft = new brinoria.objetos.ewbutton();
			this.ewbtMostrarInmovilizar = new brinoria.objetos.ewbutton();
			this.ewbtMostrarOrdenar = new brinoria.objetos.ewbutton();
			this.ewPanelGuardarColumnas = new brinoria.objetos.ewpanel();
			this.ewpbMostrarRestablecer = new brinoria.objetos.ewpicturebox();
			this.ewbtMostrarOrden = new brinoria.objetos.ewbutton();
			this.ewlabel11 = new brinoria.objetos.ewlabel();
			this.ewbtMostrarPresentacion = new brinoria.objetos.ewbutton();
			this.ewPanelGuardar = new brinoria.objetos.ewpanel();
			this.ewbtMostrarGuardar = new brinoria.objetos.ewbutton();
			this.ewpbMostrarListado = new brinoria.objetos.ewpicturebox();
			this.ewpanelMostrar1 = new brinoria.objetos.ewpanel();
			this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
			this.ewpanel1 = new brinoria.objetos.ewpanel();
			this.ewclbMostrar = new FormListadoResultados.CustomCheckedListBox();
			this.ewpanel3 = new brinoria.objetos.ewpanel();
			this.ewLabelLeyendaColPersonalizadas = new brinoria.objetos.ewlabel();
			this.ewLeyendaColPersonalizadas = new brinoria.objetos.ewlabel();
			this.ewpanel10 = new brinoria.objetos.ewpanel();
			this.tabPage4 = new brinoria.objetos.ewTabPage();
			this.ewtablelayoutpanelAnalizar = new brinoria.objetos.ewtablelayoutpanel();
			this.ewpanelAnalizar1 = new brinoria.objetos.ewpanel();
			this.btAnalizar2 = new brinoria.objetos.ewbutton();
			this.btAnalizar1 = new brinoria.objetos.ewbutton();
			this.ewcbAnalizarAplicarFondo = new brinoria.objetos.ewcombobox();
			this.ewlabel19 = new brinoria.objetos.ewlabel();
			this.ewcbAnalizarAplicarLetra = new brinoria.objetos.ewcombobox();
			this.ewlabel18 = new brinoria.objetos.ewlabel();
			this.btAnalizarColorPickerFondoNo = new System.Windows.Forms.Button();
			this.btAnalizarColorPickerFondoSi = new System.Windows.Forms.Button();
			this.ewlabel16 = new brinoria.objetos.ewlabel();
			this.ewlabel17 = new brinoria.objetos.ewlabel();
			this.btAnalizarColorPickerLetraNo = new System.Windows.Forms.Button();
			this.btAnalizarColorPickerLetraSi = new System.Windows.Forms.Button();
			this.ewlabel15 = new brinoria.objetos.ewlabel();
			this.ewlabel14 = new brinoria.objetos.ewlabel();
			this.ewtbAnalizarFondo = new brinoria.objetos.ewtextbox();
			this.ewtbAnalizarLetra = new brinoria.objetos.ewtextbox();
			this.ewlabel13 = new brinoria.objetos.ewlabel();
			this.ewlabel12 = new brinoria.objetos.ewlabel();
			this.ewpbAnalizarFondo = new brinoria.objetos.ewpicturebox();
			this.ewpbAnalizarLetra = new brinoria.objetos.ewpicturebox();
			this.ewpanelAnalizarSeparador = new brinoria.objetos.ewpanel();
			this.ewpanelHorizontal = new brinoria.objetos.ewpanel();
			this.ewpanelBotonera = new brinoria.objetos.ewpanel();
			this.btSalir = new brinoria.objetos.ewbutton();
			this.ewbtHideShowPanel = new brinoria.objetos.ewbutton();
			this.gridViewList1 = new brinoria.objetos.gridViewList();
			this._ImprimirExportar = new brinoria.formul.UserControls.ImprimirExportar();
			this.ewpanelVertical = new brinoria.objetos.ewpanel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer2)).BeginInit();
			this.ewsplitcontainer2.Panel1.SuspendLayout();
			this.ewsplitcontainer2.Panel2.SuspendLayout();
			this.ewsplitcontainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer3)).BeginInit();
			this.ewsplitcontainer3.Panel1.SuspendLayout();
			this.ewsplitcontainer3.Panel2.SuspendLayout();
			this.ewsplitcontainer3.SuspendLayout();
			this.ewtabcontrol1.SuspendLayout();
			this.ewContextPropiedades.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.ewpanelBuscar3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxProceso)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewgBuscarResultados)).BeginInit();
			this.ewpanelBuscar2.SuspendLayout();
			this.ewpanelBuscar1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.ewtablelayoutpanel1.SuspendLayout();
			this.ewpanelMostrar2.SuspendLayout();
			this.ewFlowLayoutPanel1.SuspendLayout();
			this.ewPanelAnadirColumnas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewpbAnadirColumnas)).BeginInit();
			this.ewpanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewpbMostrarColumnas)).BeginInit();
			this.ewPanelGuardarColumnas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewpbMostrarRestablecer)).BeginInit();
			this.ewPanelGuardar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewpbMostrarListado)).BeginInit();
			this.ewpanelMostrar1.SuspendLayout();
			this.ewtablelayoutpanel2.SuspendLayout();
			this.ewpanel1.SuspendLayout();
			this.ewpanel3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.ewtablelayoutpanelAnalizar.SuspendLayout();
			this.ewpanelAnalizar1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewpbAnalizarFondo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewpbAnalizarLetra)).BeginInit();
			this.ewpanelBotonera.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridViewList1)).BeginInit();
			this.SuspendLayout();
			// 
			// ewsplitcontainer2
			// 
			this.ewsplitcontainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewsplitcontainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.ewsplitcontainer2.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewsplitcontainer2.IsSplitterFixed = true;
			this.ewsplitcontainer2.Location = new System.Drawing.Point(0, 0);
			this.ewsplitcontainer2.Margin = new System.Windows.Forms.Padding(0);
			this.ewsplitcontainer2.Name = "ewsplitcontainer2";
			// 
			// ewsplitcontainer2.Panel1
			// 
			this.ewsplitcontainer2.Panel1.Controls.Add(this.ewsplitcontainer3);
			// 
			// ewsplitcontainer2.Panel2
			// 
			this.ewsplitcontainer2.Panel2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.ewsplitcontainer2.Panel2.Controls.Add(this._ImprimirExportar);
			this.ewsplitcontainer2.Panel2.Controls.Add(this.ewpanelVertical);
			this.ewsplitcontainer2.Panel2MinSize = 90;
			this.ewsplitcontainer2.Size = new System.Drawing.Size(1209, 729);
			this.ewsplitcontainer2.SplitterDistance = 1112;
			this.ewsplitcontainer2.TabIndex = 1;
			// 
			// ewsplitcontainer3
			// 
			this.ewsplitcontainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewsplitcontainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.ewsplitcontainer3.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewsplitcontainer3.IsSplitterFixed = true;
			this.ewsplitcontainer3.Location = new System.Drawing.Point(0, 0);
			this.ewsplitcontainer3.Name = "ewsplitcontainer3";
			this.ewsplitcontainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// ewsplitcontainer3.Panel1
			// 
			this.ewsplitcontainer3.Panel1.Controls.Add(this.ewbtAyuda);
			this.ewsplitcontainer3.Panel1.Controls.Add(this.ewtabcontrol1);
			// 
			// ewsplitcontainer3.Panel2
			// 
			this.ewsplitcontainer3.Panel2.Controls.Add(this.ewpanelHorizontal);
			this.ewsplitcontainer3.Panel2.Controls.Add(this.ewpanelBotonera);
			this.ewsplitcontainer3.Panel2.Controls.Add(this.ewbtHideShowPanel);
			this.ewsplitcontainer3.Panel2.Controls.Add(this.gridViewList1);
			this.ewsplitcontainer3.Size = new System.Drawing.Size(1112, 729);
			this.ewsplitcontainer3.SplitterDistance = 211;
			this.ewsplitcontainer3.TabIndex = 0;
			// 
			// ewbtAyuda
			// 
			this.ewbtAyuda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ewbtAyuda.AutoSize = true;
			this.ewbtAyuda.BackColor = System.Drawing.Color.Transparent;
			this.ewbtAyuda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbtAyuda.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ewbtAyuda.Location = new System.Drawing.Point(1039, 4);
			this.ewbtAyuda.Name = "ewbtAyuda";
			this.ewbtAyuda.Size = new System.Drawing.Size(69, 29);
			this.ewbtAyuda.TabIndex = 30;
			this.ewbtAyuda.Text = "Ayuda";
			this.ewbtAyuda.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ewbtAyuda.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.ewbtAyuda.UseVisualStyleBackColor = true;
			this.ewbtAyuda.Click += new System.EventHandler(this.ewbtAyuda_Click);
			// 
			// ewtabcontrol1
			// 
			this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
			this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtabcontrol1.ContextMenuStrip = this.ewContextPropiedades;
			this.ewtabcontrol1.Controls.Add(this.tabPage1);
			this.ewtabcontrol1.Controls.Add(this.tabPage3);
			this.ewtabcontrol1.Controls.Add(this.tabPage4);
			this.ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewtabcontrol1.Location = new System.Drawing.Point(0, 0);
			this.ewtabcontrol1.Name = "ewtabcontrol1";
			this.ewtabcontrol1.Padding = new System.Drawing.Point(10, 10);
			this.ewtabcontrol1.SelectedIndex = 0;
			this.ewtabcontrol1.Size = new System.Drawing.Size(1112, 211);
			this.ewtabcontrol1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.ewtabcontrol1.TabIndex = 0;
			this.ewtabcontrol1.SelectedIndexChanged += new System.EventHandler(this.ewbtHideShowPanel_Click);
			// 
			// ewContextPropiedades
			// 
			this.ewContextPropiedades.Font = new System.Drawing.Font("Arial", (float)(9.5F));
			this.ewContextPropiedades.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuPropiedades});
			this.ewContextPropiedades.Name = "ewcontextmenustrip1";
			this.ewContextPropiedades.Size = new System.Drawing.Size(149, 26);
			this.ewContextPropiedades.Opening += new System.ComponentModel.CancelEventHandler(this.ewContextPropiedades_Opening);
			// 
			// toolStripMenuPropiedades
			// 
			this.toolStripMenuPropiedades.Name = "toolStripMenuPropiedades";
			this.toolStripMenuPropiedades.Size = new System.Drawing.Size(148, 22);
			this.toolStripMenuPropiedades.Text = "Propiedades";
			this.toolStripMenuPropiedades.Click += new System.EventHandler(this.toolStripMenuPropiedades_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage1.Controls.Add(this.ewpanelBuscar3);
			this.tabPage1.Controls.Add(this.ewpanelBuscar2);
			this.tabPage1.Controls.Add(this.ewpanelBuscar1);
			this.tabPage1.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.tabPage1.Location = new System.Drawing.Point(4, 39);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(1104, 168);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Buscar";
			// 
			// ewpanelBuscar3
			// 
			this.ewpanelBuscar3.Controls.Add(this.pictureBoxProceso);
			this.ewpanelBuscar3.Controls.Add(this.ewpanel8);
			this.ewpanelBuscar3.Controls.Add(this.ewgBuscarResultados);
			this.ewpanelBuscar3.Controls.Add(this.ewlabel6);
			this.ewpanelBuscar3.Controls.Add(this.btColorPicker);
			this.ewpanelBuscar3.Controls.Add(this.btBuscarResultadosUp);
			this.ewpanelBuscar3.Controls.Add(this.btBuscarResultadosDown);
			this.ewpanelBuscar3.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanelBuscar3.Location = new System.Drawing.Point(451, 0);
			this.ewpanelBuscar3.Name = "ewpanelBuscar3";
			this.ewpanelBuscar3.Size = new System.Drawing.Size(242, 168);
			this.ewpanelBuscar3.TabIndex = 19;
			// 
			// pictureBoxProceso
			// 
			this.pictureBoxProceso.Font = new System.Drawing.Font("Arial", (float)(9.5F));
			this.pictureBoxProceso.Location = new System.Drawing.Point(35, 49);
			this.pictureBoxProceso.Name = "pictureBoxProceso";
			this.pictureBoxProceso.Size = new System.Drawing.Size(59, 54);
			this.pictureBoxProceso.TabIndex = 14;
			this.pictureBoxProceso.TabStop = false;
			// 
			// ewpanel8
			// 
			this.ewpanel8.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ewpanel8.Dock = System.Windows.Forms.DockStyle.Right;
			this.ewpanel8.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanel8.Location = new System.Drawing.Point(241, 0);
			this.ewpanel8.Margin = new System.Windows.Forms.Padding(10);
			this.ewpanel8.Name = "ewpanel8";
			this.ewpanel8.Padding = new System.Windows.Forms.Padding(10);
			this.ewpanel8.Size = new System.Drawing.Size(1, 168);
			this.ewpanel8.TabIndex = 6;
			// 
			// ewgBuscarResultados
			// 
			this.ewgBuscarResultados._BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgBuscarResultados.BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgBuscarResultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ewgBuscarResultados.DefaultCellStyle = dataGridViewCellStyle1;
			this.ewgBuscarResultados.EnableHeadersVisualStyles = false;
			this.ewgBuscarResultados.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewgBuscarResultados.Location = new System.Drawing.Point(27, 42);
			this.ewgBuscarResultados.Name = "ewgBuscarResultados";
			this.ewgBuscarResultados.RowHeadersVisible = false;
			this.ewgBuscarResultados.Size = new System.Drawing.Size(192, 119);
			this.ewgBuscarResultados.TabIndex = 13;
			// 
			// ewlabel6
			// 
			this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel6.AutoSize = true;
			this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewlabel6.Location = new System.Drawing.Point(24, 16);
			this.ewlabel6.Name = "ewlabel6";
			this.ewlabel6.Size = new System.Drawing.Size(75, 17);
			this.ewlabel6.TabIndex = 12;
			this.ewlabel6.Text = "Resultados:";
			// 
			// btColorPicker
			// 
			this.btColorPicker.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btColorPicker.Location = new System.Drawing.Point(111, 11);
			this.btColorPicker.Name = "btColorPicker";
			this.btColorPicker.Size = new System.Drawing.Size(50, 25);
			this.btColorPicker.TabIndex = 9;
			this.btColorPicker.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btColorPicker.UseVisualStyleBackColor = true;
			// 
			// btBuscarResultadosUp
			// 
			this.btBuscarResultadosUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btBuscarResultadosUp.Location = new System.Drawing.Point(167, 12);
			this.btBuscarResultadosUp.Name = "btBuscarResultadosUp";
			this.btBuscarResultadosUp.Size = new System.Drawing.Size(24, 24);
			this.btBuscarResultadosUp.TabIndex = 10;
			this.btBuscarResultadosUp.UseVisualStyleBackColor = true;
			// 
			// btBuscarResultadosDown
			// 
			this.btBuscarResultadosDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btBuscarResultadosDown.Location = new System.Drawing.Point(195, 12);
			this.btBuscarResultadosDown.Name = "btBuscarResultadosDown";
			this.btBuscarResultadosDown.Size = new System.Drawing.Size(24, 24);
			this.btBuscarResultadosDown.TabIndex = 11;
			this.btBuscarResultadosDown.UseVisualStyleBackColor = true;
			// 
			// ewpanelBuscar2
			// 
			this.ewpanelBuscar2.Controls.Add(this.ewcbBusquedaAtras);
			this.ewpanelBuscar2.Controls.Add(this.ewpanel2);
			this.ewpanelBuscar2.Controls.Add(this.ewcbBuscarInicio);
			this.ewpanelBuscar2.Controls.Add(this.ewcbBuscarFinal);
			this.ewpanelBuscar2.Controls.Add(this.ewcbBuscarIncremental);
			this.ewpanelBuscar2.Controls.Add(this.ewcbBuscarResaltar);
			this.ewpanelBuscar2.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanelBuscar2.Location = new System.Drawing.Point(205, 1);
			this.ewpanelBuscar2.Name = "ewpanelBuscar2";
			this.ewpanelBuscar2.Size = new System.Drawing.Size(243, 168);
			this.ewpanelBuscar2.TabIndex = 18;
			// 
			// ewcbBusquedaAtras
			// 
			this.ewcbBusquedaAtras._GuardarEnSettings = false;
			this.ewcbBusquedaAtras._OpcionConfiguracion = "";
			this.ewcbBusquedaAtras._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcbBusquedaAtras._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcbBusquedaAtras.AutoSize = true;
			this.ewcbBusquedaAtras.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewcbBusquedaAtras.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcbBusquedaAtras.Location = new System.Drawing.Point(43, 74);
			this.ewcbBusquedaAtras.Name = "ewcbBusquedaAtras";
			this.ewcbBusquedaAtras.Size = new System.Drawing.Size(151, 21);
			this.ewcbBusquedaAtras.TabIndex = 6;
			this.ewcbBusquedaAtras.Text = "Búsqueda hacia atrás";
			this.ewcbBusquedaAtras.UseVisualStyleBackColor = true;
			// 
			// ewpanel2
			// 
			this.ewpanel2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanel2.Location = new System.Drawing.Point(242, 0);
			this.ewpanel2.Margin = new System.Windows.Forms.Padding(10);
			this.ewpanel2.Name = "ewpanel2";
			this.ewpanel2.Padding = new System.Windows.Forms.Padding(10);
			this.ewpanel2.Size = new System.Drawing.Size(1, 168);
			this.ewpanel2.TabIndex = 11;
			// 
			// ewcbBuscarInicio
			// 
			this.ewcbBuscarInicio._GuardarEnSettings = false;
			this.ewcbBuscarInicio._OpcionConfiguracion = "";
			this.ewcbBuscarInicio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcbBuscarInicio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcbBuscarInicio.AutoSize = true;
			this.ewcbBuscarInicio.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewcbBuscarInicio.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcbBuscarInicio.Location = new System.Drawing.Point(43, 20);
			this.ewcbBuscarInicio.Name = "ewcbBuscarInicio";
			this.ewcbBuscarInicio.Size = new System.Drawing.Size(134, 21);
			this.ewcbBuscarInicio.TabIndex = 4;
			this.ewcbBuscarInicio.Text = "Comenzar al inicio";
			this.ewcbBuscarInicio.UseVisualStyleBackColor = true;
			// 
			// ewcbBuscarFinal
			// 
			this.ewcbBuscarFinal._GuardarEnSettings = false;
			this.ewcbBuscarFinal._OpcionConfiguracion = "";
			this.ewcbBuscarFinal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcbBuscarFinal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcbBuscarFinal.AutoSize = true;
			this.ewcbBuscarFinal.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewcbBuscarFinal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcbBuscarFinal.Location = new System.Drawing.Point(43, 47);
			this.ewcbBuscarFinal.Name = "ewcbBuscarFinal";
			this.ewcbBuscarFinal.Size = new System.Drawing.Size(128, 21);
			this.ewcbBuscarFinal.TabIndex = 5;
			this.ewcbBuscarFinal.Text = "Comenzar al final";
			this.ewcbBuscarFinal.UseVisualStyleBackColor = true;
			// 
			// ewcbBuscarIncremental
			// 
			this.ewcbBuscarIncremental._GuardarEnSettings = false;
			this.ewcbBuscarIncremental._OpcionConfiguracion = "";
			this.ewcbBuscarIncremental._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcbBuscarIncremental._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcbBuscarIncremental.AutoSize = true;
			this.ewcbBuscarIncremental.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewcbBuscarIncremental.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcbBuscarIncremental.Location = new System.Drawing.Point(43, 128);
			this.ewcbBuscarIncremental.Name = "ewcbBuscarIncremental";
			this.ewcbBuscarIncremental.Size = new System.Drawing.Size(155, 21);
			this.ewcbBuscarIncremental.TabIndex = 7;
			this.ewcbBuscarIncremental.Text = "Búsqueda incremental";
			this.ewcbBuscarIncremental.UseVisualStyleBackColor = true;
			this.ewcbBuscarIncremental.Visible = false;
			// 
			// ewcbBuscarResaltar
			// 
			this.ewcbBuscarResaltar._GuardarEnSettings = false;
			this.ewcbBuscarResaltar._OpcionConfiguracion = "";
			this.ewcbBuscarResaltar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcbBuscarResaltar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcbBuscarResaltar.AutoSize = true;
			this.ewcbBuscarResaltar.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewcbBuscarResaltar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcbBuscarResaltar.Location = new System.Drawing.Point(43, 101);
			this.ewcbBuscarResaltar.Name = "ewcbBuscarResaltar";
			this.ewcbBuscarResaltar.Size = new System.Drawing.Size(146, 21);
			this.ewcbBuscarResaltar.TabIndex = 8;
			this.ewcbBuscarResaltar.Text = "Resaltar línea entera";
			this.ewcbBuscarResaltar.UseVisualStyleBackColor = true;
			// 
			// ewpanelBuscar1
			// 
			this.ewpanelBuscar1.Controls.Add(this.ewpanel6);
			this.ewpanelBuscar1.Controls.Add(this.ewlabel4);
			this.ewpanelBuscar1.Controls.Add(this.ewcbBuscarColumna);
			this.ewpanelBuscar1.Controls.Add(this.ewlabel5);
			this.ewpanelBuscar1.Controls.Add(this.ewtbBuscarBuscar);
			this.ewpanelBuscar1.Controls.Add(this.ewcbBuscarCoincidir);
			this.ewpanelBuscar1.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanelBuscar1.Location = new System.Drawing.Point(2, 2);
			this.ewpanelBuscar1.Name = "ewpanelBuscar1";
			this.ewpanelBuscar1.Size = new System.Drawing.Size(200, 168);
			this.ewpanelBuscar1.TabIndex = 17;
			// 
			// ewpanel6
			// 
			this.ewpanel6.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Right;
			this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanel6.Location = new System.Drawing.Point(199, 0);
			this.ewpanel6.Margin = new System.Windows.Forms.Padding(10);
			this.ewpanel6.Name = "ewpanel6";
			this.ewpanel6.Padding = new System.Windows.Forms.Padding(10);
			this.ewpanel6.Size = new System.Drawing.Size(1, 168);
			this.ewpanel6.TabIndex = 6;
			// 
			// ewlabel4
			// 
			this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel4.AutoSize = true;
			this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewlabel4.Location = new System.Drawing.Point(29, 21);
			this.ewlabel4.Name = "ewlabel4";
			this.ewlabel4.Size = new System.Drawing.Size(62, 17);
			this.ewlabel4.TabIndex = 0;
			this.ewlabel4.Text = "Columna:";
			// 
			// ewcbBuscarColumna
			// 
			this.ewcbBuscarColumna._ErrorValidation = false;
			this.ewcbBuscarColumna._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcbBuscarColumna._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcbBuscarColumna._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcbBuscarColumna.BackColor = System.Drawing.SystemColors.Window;
			this.ewcbBuscarColumna.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcbBuscarColumna.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewcbBuscarColumna.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcbBuscarColumna.FormattingEnabled = true;
			this.ewcbBuscarColumna.Location = new System.Drawing.Point(29, 41);
			this.ewcbBuscarColumna.Name = "ewcbBuscarColumna";
			this.ewcbBuscarColumna.Size = new System.Drawing.Size(142, 24);
			this.ewcbBuscarColumna.TabIndex = 1;
			// 
			// ewlabel5
			// 
			this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel5.AutoSize = true;
			this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewlabel5.Location = new System.Drawing.Point(29, 72);
			this.ewlabel5.Name = "ewlabel5";
			this.ewlabel5.Size = new System.Drawing.Size(49, 17);
			this.ewlabel5.TabIndex = 2;
			this.ewlabel5.Text = "Buscar:";
			// 
			// ewtbBuscarBuscar
			// 
			this.ewtbBuscarBuscar._CanChangeStyle = false;
			this.ewtbBuscarBuscar._ErrorValidation = false;
			this.ewtbBuscarBuscar._NoMostrarTecladoTactil = false;
			this.ewtbBuscarBuscar._PasswordChar = '\0';
			this.ewtbBuscarBuscar._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtbBuscarBuscar._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtbBuscarBuscar._SoloNumeros = false;
			this.ewtbBuscarBuscar._Tactil_Teclat_Numeric = false;
			this.ewtbBuscarBuscar._Tooltip = "";
			this.ewtbBuscarBuscar.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewtbBuscarBuscar.Location = new System.Drawing.Point(29, 94);
			this.ewtbBuscarBuscar.Name = "ewtbBuscarBuscar";
			this.ewtbBuscarBuscar.Size = new System.Drawing.Size(142, 24);
			this.ewtbBuscarBuscar.TabIndex = 2;
			// 
			// ewcbBuscarCoincidir
			// 
			this.ewcbBuscarCoincidir._GuardarEnSettings = false;
			this.ewcbBuscarCoincidir._OpcionConfiguracion = "";
			this.ewcbBuscarCoincidir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcbBuscarCoincidir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcbBuscarCoincidir.AutoSize = true;
			this.ewcbBuscarCoincidir.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewcbBuscarCoincidir.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcbBuscarCoincidir.Location = new System.Drawing.Point(29, 128);
			this.ewcbBuscarCoincidir.Name = "ewcbBuscarCoincidir";
			this.ewcbBuscarCoincidir.Size = new System.Drawing.Size(132, 21);
			this.ewcbBuscarCoincidir.TabIndex = 3;
			this.ewcbBuscarCoincidir.Text = "Coincidir may/min";
			this.ewcbBuscarCoincidir.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage3.Controls.Add(this.ewtablelayoutpanel1);
			this.tabPage3.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.tabPage3.Location = new System.Drawing.Point(4, 39);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(1104, 168);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Columnas";
			// 
			// ewtablelayoutpanel1
			// 
			this.ewtablelayoutpanel1.ColumnCount = 2;
			this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.ewtablelayoutpanel1.Controls.Add(this.ewpanelMostrar2, 1, 0);
			this.ewtablelayoutpanel1.Controls.Add(this.ewpanelMostrar1, 0, 0);
			this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
			this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
			this.ewtablelayoutpanel1.RowCount = 1;
			this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1104, 168);
			this.ewtablelayoutpanel1.TabIndex = 20;
			// 
			// ewpanelMostrar2
			// 
			this.ewpanelMostrar2.AutoSize = true;
			this.ewpanelMostrar2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanelMostrar2.Controls.Add(this.ewFlowLayoutPanel1);
			this.ewpanelMostrar2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanelMostrar2.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanelMostrar2.Location = new System.Drawing.Point(555, 3);
			this.ewpanelMostrar2.Name = "ewpanelMostrar2";
			this.ewpanelMostrar2.Size = new System.Drawing.Size(546, 162);
			this.ewpanelMostrar2.TabIndex = 20;
			// 
			// ewFlowLayoutPanel1
			// 
			this.ewFlowLayoutPanel1.AutoSize = true;
			this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelAnadirColumnas);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel4);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelGuardarColumnas);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelGuardar);
			this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
			this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(546, 162);
			this.ewFlowLayoutPanel1.TabIndex = 0;
			// 
			// ewPanelAnadirColumnas
			// 
			this.ewPanelAnadirColumnas.Controls.Add(this.ewlabel1);
			this.ewPanelAnadirColumnas.Controls.Add(this.ewpbAnadirColumnas);
			this.ewPanelAnadirColumnas.Controls.Add(this.ewbutton1);
			this.ewPanelAnadirColumnas.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewPanelAnadirColumnas.Location = new System.Drawing.Point(3, 3);
			this.ewPanelAnadirColumnas.Name = "ewPanelAnadirColumnas";
			this.ewPanelAnadirColumnas.Size = new System.Drawing.Size(158, 155);
			this.ewPanelAnadirColumnas.TabIndex = 20;
			// 
			// ewlabel1
			// 
			this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F), System.Drawing.FontStyle.Bold);
			this.ewlabel1.Location = new System.Drawing.Point(52, 8);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Size = new System.Drawing.Size(69, 40);
			this.ewlabel1.TabIndex = 41;
			this.ewlabel1.Text = "Añadir columnas";
			this.ewlabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ewpbAnadirColumnas
			// 
			this.ewpbAnadirColumnas.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpbAnadirColumnas.Location = new System.Drawing.Point(5, 10);
			this.ewpbAnadirColumnas.Name = "ewpbAnadirColumnas";
			this.ewpbAnadirColumnas.Size = new System.Drawing.Size(36, 36);
			this.ewpbAnadirColumnas.TabIndex = 40;
			this.ewpbAnadirColumnas.TabStop = false;
			// 
			// ewbutton1
			// 
			this.ewbutton1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbutton1._Tooltip = "";
			this.ewbutton1.FlatAppearance.BorderSize = 0;
			this.ewbutton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbutton1.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewbutton1.Location = new System.Drawing.Point(8, 56);
			this.ewbutton1.Name = "ewbutton1";
			this.ewbutton1.Size = new System.Drawing.Size(140, 23);
			this.ewbutton1.TabIndex = 39;
			this.ewbutton1.Text = "Añadir";
			this.ewbutton1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ewbutton1.UseVisualStyleBackColor = true;
			this.ewbutton1.Click += new System.EventHandler(this.ewbutton1_Click);
			// 
			// ewpanel4
			// 
			this.ewpanel4.Controls.Add(this.ewbtMostrarMoverRight);
			this.ewpanel4.Controls.Add(this.ewpbMostrarColumnas);
			this.ewpanel4.Controls.Add(this.ewlabel9);
			this.ewpanel4.Controls.Add(this.ewbtMostrarMoverLeft);
			this.ewpanel4.Controls.Add(this.ewbtMostrarInmovilizar);
			this.ewpanel4.Controls.Add(this.ewbtMostrarOrdenar);
			this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanel4.Location = new System.Drawing.Point(167, 3);
			this.ewpanel4.Name = "ewpanel4";
			this.ewpanel4.Size = new System.Drawing.Size(169, 155);
			this.ewpanel4.TabIndex = 20;
			// 
			// ewbtMostrarMoverRight
			// 
			this.ewbtMostrarMoverRight._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbtMostrarMoverRight._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbtMostrarMoverRight._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbtMostrarMoverRight._Tooltip = "";
			this.ewbtMostrarMoverRight.FlatAppearance.BorderSize = 0;
			this.ewbtMostrarMoverRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbtMostrarMoverRight.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewbtMostrarMoverRight.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ewbtMostrarMoverRight.Location = new System.Drawing.Point(82, 56);
			this.ewbtMostrarMoverRight.Name = "ewbtMostrarMoverRight";
			this.ewbtMostrarMoverRight.Size = new System.Drawing.Size(70, 23);
			this.ewbtMostrarMoverRight.TabIndex = 38;
			this.ewbtMostrarMoverRight.Text = "Mover";
			this.ewbtMostrarMoverRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ewbtMostrarMoverRight.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.ewbtMostrarMoverRight.UseVisualStyleBackColor = true;
			this.ewbtMostrarMoverRight.Click += new System.EventHandler(this.ewbtMostrarMover_Click);
			// 
			// ewpbMostrarColumnas
			// 
			this.ewpbMostrarColumnas.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpbMostrarColumnas.Location = new System.Drawing.Point(5, 10);
			this.ewpbMostrarColumnas.Name = "ewpbMostrarColumnas";
			this.ewpbMostrarColumnas.Size = new System.Drawing.Size(36, 36);
			this.ewpbMostrarColumnas.TabIndex = 23;
			this.ewpbMostrarColumnas.TabStop = false;
			// 
			// ewlabel9
			// 
			this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel9.AutoSize = true;
			this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F), System.Drawing.FontStyle.Bold);
			this.ewlabel9.Location = new System.Drawing.Point(50, 20);
			this.ewlabel9.Name = "ewlabel9";
			this.ewlabel9.Size = new System.Drawing.Size(69, 17);
			this.ewlabel9.TabIndex = 24;
			this.ewlabel9.Text = "Columnas";
			// 
			// ewbtMostrarMoverLeft
			// 
			this.ewbtMostrarMoverLeft._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbtMostrarMoverLeft._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbtMostrarMoverLeft._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbtMostrarMoverLeft._Tooltip = "";
			this.ewbtMostrarMoverLeft.FlatAppearance.BorderSize = 0;
			this.ewbtMostrarMoverLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbtMostrarMoverLeft.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewbtMostrarMoverLeft.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ewbtMostrarMoverLeft.Location = new System.Drawing.Point(5, 56);
			this.ewbtMostrarMoverLeft.Name = "ewbtMostrarMoverLeft";
			this.ewbtMostrarMoverLeft.Size = new System.Drawing.Size(70, 23);
			this.ewbtMostrarMoverLeft.TabIndex = 29;
			this.ewbtMostrarMoverLeft.Text = "Mover";
			this.ewbtMostrarMoverLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ewbtMostrarMoverLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.ewbtMostrarMoverLeft.UseVisualStyleBackColor = true;
			this.ewbtMostrarMoverLeft.Click += new System.EventHandler(this.ewbtMostrarMover_Click);
			// 
			// ewbtMostrarInmovilizar
			// 
			this.ewbtMostrarInmovilizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbtMostrarInmovilizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbtMostrarInmovilizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbtMostrarInmovilizar._Tooltip = "";
			this.ewbtMostrarInmovilizar.FlatAppearance.BorderSize = 0;
			this.ewbtMostrarInmovilizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbtMostrarInmovilizar.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewbtMostrarInmovilizar.Location = new System.Drawing.Point(5, 88);
			this.ewbtMostrarInmovilizar.Name = "ewbtMostrarInmovilizar";
			this.ewbtMostrarInmovilizar.Size = new System.Drawing.Size(147, 23);
			this.ewbtMostrarInmovilizar.TabIndex = 14;
			this.ewbtMostrarInmovilizar.Text = "Inmovilizar columnas";
			this.ewbtMostrarInmovilizar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ewbtMostrarInmovilizar.UseVisualStyleBackColor = true;
			this.ewbtMostrarInmovilizar.Click += new System.EventHandler(this.ewbtMostrarInmovilizar_Click);
			// 
			// ewbtMostrarOrdenar
			// 
			this.ewbtMostrarOrdenar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbtMostrarOrdenar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbtMostrarOrdenar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbtMostrarOrdenar._Tooltip = "";
			this.ewbtMostrarOrdenar.FlatAppearance.BorderSize = 0;
			this.ewbtMostrarOrdenar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbtMostrarOrdenar.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewbtMostrarOrdenar.Location = new System.Drawing.Point(5, 117);
			this.ewbtMostrarOrdenar.Name = "ewbtMostrarOrdenar";
			this.ewbtMostrarOrdenar.Size = new System.Drawing.Size(147, 23);
			this.ewbtMostrarOrdenar.TabIndex = 15;
			this.ewbtMostrarOrdenar.Text = "Ordenar columna";
			this.ewbtMostrarOrdenar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ewbtMostrarOrdenar.UseVisualStyleBackColor = true;
			this.ewbtMostrarOrdenar.Click += new System.EventHandler(this.ewbtMostrarOrdenar_Click);
			// 
			// ewPanelGuardarColumnas
			// 
			this.ewPanelGuardarColumnas.Controls.Add(this.ewpbMostrarRestablecer);
			this.ewPanelGuardarColumnas.Controls.Add(this.ewbtMostrarOrden);
			this.ewPanelGuardarColumnas.Controls.Add(this.ewlabel11);
			this.ewPanelGuardarColumnas.Controls.Add(this.ewbtMostrarPresentacion);
			this.ewPanelGuardarColumnas.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewPanelGuardarColumnas.Location = new System.Drawing.Point(342, 3);
			this.ewPanelGuardarColumnas.Name = "ewPanelGuardarColumnas";
			this.ewPanelGuardarColumnas.Size = new System.Drawing.Size(178, 155);
			this.ewPanelGuardarColumnas.TabIndex = 20;
			// 
			// ewpbMostrarRestablecer
			// 
			this.ewpbMostrarRestablecer.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpbMostrarRestablecer.Location = new System.Drawing.Point(5, 10);
			this.ewpbMostrarRestablecer.Name = "ewpbMostrarRestablecer";
			this.ewpbMostrarRestablecer.Size = new System.Drawing.Size(36, 36);
			this.ewpbMostrarRestablecer.TabIndex = 27;
			this.ewpbMostrarRestablecer.TabStop = false;
			// 
			// ewbtMostrarOrden
			// 
			this.ewbtMostrarOrden._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbtMostrarOrden._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbtMostrarOrden._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbtMostrarOrden._Tooltip = "";
			this.ewbtMostrarOrden.FlatAppearance.BorderSize = 0;
			this.ewbtMostrarOrden.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbtMostrarOrden.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewbtMostrarOrden.Location = new System.Drawing.Point(5, 88);
			this.ewbtMostrarOrden.Name = "ewbtMostrarOrden";
			this.ewbtMostrarOrden.Size = new System.Drawing.Size(163, 23);
			this.ewbtMostrarOrden.TabIndex = 18;
			this.ewbtMostrarOrden.Text = "Orden por defecto";
			this.ewbtMostrarOrden.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ewbtMostrarOrden.UseVisualStyleBackColor = true;
			this.ewbtMostrarOrden.Click += new System.EventHandler(this.ewbtMostrarOrden_Click);
			// 
			// ewlabel11
			// 
			this.ewlabel11._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel11.AutoSize = true;
			this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F), System.Drawing.FontStyle.Bold);
			this.ewlabel11.Location = new System.Drawing.Point(46, 20);
			this.ewlabel11.Name = "ewlabel11";
			this.ewlabel11.Size = new System.Drawing.Size(78, 17);
			this.ewlabel11.TabIndex = 28;
			this.ewlabel11.Text = "Restablecer";
			// 
			// ewbtMostrarPresentacion
			// 
			this.ewbtMostrarPresentacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbtMostrarPresentacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbtMostrarPresentacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbtMostrarPresentacion._Tooltip = "";
			this.ewbtMostrarPresentacion.FlatAppearance.BorderSize = 0;
			this.ewbtMostrarPresentacion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbtMostrarPresentacion.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewbtMostrarPresentacion.Location = new System.Drawing.Point(5, 56);
			this.ewbtMostrarPresentacion.Name = "ewbtMostrarPresentacion";
			this.ewbtMostrarPresentacion.Size = new System.Drawing.Size(163, 23);
			this.ewbtMostrarPresentacion.TabIndex = 17;
			this.ewbtMostrarPresentacion.Text = "Presentación por defecto";
			this.ewbtMostrarPresentacion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ewbtMostrarPresentacion.UseVisualStyleBackColor = true;
			this.ewbtMostrarPresentacion.Click += new System.EventHandler(this.ewbtMostrarPresentacion_Click);
			// 
			// ewPanelGuardar
			// 
			this.ewPanelGuardar.Controls.Add(this.ewbtMostrarGuardar);
			this.ewPanelGuardar.Controls.Add(this.ewpbMostrarListado);
			this.ewPanelGuardar.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewPanelGuardar.Location = new System.Drawing.Point(3, 164);
			this.ewPanelGuardar.Name = "ewPanelGuardar";
			this.ewPanelGuardar.Size = new System.Drawing.Size(200, 155);
			this.ewPanelGuardar.TabIndex = 21;
			// 
			// ewbtMostrarGuardar
			// 
			this.ewbtMostrarGuardar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbtMostrarGuardar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbtMostrarGuardar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbtMostrarGuardar._Tooltip = "";
			this.ewbtMostrarGuardar.FlatAppearance.BorderSize = 0;
			this.ewbtMostrarGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbtMostrarGuardar.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewbtMostrarGuardar.Location = new System.Drawing.Point(14, 56);
			this.ewbtMostrarGuardar.Name = "ewbtMostrarGuardar";
			this.ewbtMostrarGuardar.Size = new System.Drawing.Size(147, 23);
			this.ewbtMostrarGuardar.TabIndex = 16;
			this.ewbtMostrarGuardar.Text = "Guardar presentación";
			this.ewbtMostrarGuardar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ewbtMostrarGuardar.UseVisualStyleBackColor = true;
			this.ewbtMostrarGuardar.Click += new System.EventHandler(this.ewbtMostrarGuardar_Click);
			// 
			// ewpbMostrarListado
			// 
			this.ewpbMostrarListado.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpbMostrarListado.Location = new System.Drawing.Point(14, 9);
			this.ewpbMostrarListado.Name = "ewpbMostrarListado";
			this.ewpbMostrarListado.Size = new System.Drawing.Size(36, 36);
			this.ewpbMostrarListado.TabIndex = 25;
			this.ewpbMostrarListado.TabStop = false;
			// 
			// ewpanelMostrar1
			// 
			this.ewpanelMostrar1.AutoSize = true;
			this.ewpanelMostrar1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanelMostrar1.Controls.Add(this.ewtablelayoutpanel2);
			this.ewpanelMostrar1.Controls.Add(this.ewpanel10);
			this.ewpanelMostrar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanelMostrar1.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanelMostrar1.Location = new System.Drawing.Point(3, 3);
			this.ewpanelMostrar1.Name = "ewpanelMostrar1";
			this.ewpanelMostrar1.Size = new System.Drawing.Size(546, 162);
			this.ewpanelMostrar1.TabIndex = 18;
			// 
			// ewtablelayoutpanel2
			// 
			this.ewtablelayoutpanel2.ColumnCount = 1;
			this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel2.Controls.Add(this.ewpanel1, 0, 0);
			this.ewtablelayoutpanel2.Controls.Add(this.ewpanel3, 0, 1);
			this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
			this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
			this.ewtablelayoutpanel2.RowCount = 2;
			this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.ewtablelayoutpanel2.Size = new System.Drawing.Size(545, 162);
			this.ewtablelayoutpanel2.TabIndex = 8;
			// 
			// ewpanel1
			// 
			this.ewpanel1.Controls.Add(this.ewclbMostrar);
			this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanel1.Location = new System.Drawing.Point(3, 3);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Padding = new System.Windows.Forms.Padding(5);
			this.ewpanel1.Size = new System.Drawing.Size(539, 133);
			this.ewpanel1.TabIndex = 0;
			// 
			// ewclbMostrar
			// 
			this.ewclbMostrar.BackColor = System.Drawing.SystemColors.Control;
			this.ewclbMostrar.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ewclbMostrar.CheckOnClick = true;
			this.ewclbMostrar.ColumnWidth = 150;
			this.ewclbMostrar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewclbMostrar.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewclbMostrar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewclbMostrar.FormattingEnabled = true;
			this.ewclbMostrar.Location = new System.Drawing.Point(5, 5);
			this.ewclbMostrar.Name = "ewclbMostrar";
			this.ewclbMostrar.Size = new System.Drawing.Size(529, 123);
			this.ewclbMostrar.TabIndex = 12;
			this.ewclbMostrar.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ewclbMostrar_ItemCheck);
			this.ewclbMostrar.SelectedIndexChanged += new System.EventHandler(this.ewclbMostrar_SelectedIndexChanged);
			this.ewclbMostrar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ewclbMostrar_MouseMove);
			// 
			// ewpanel3
			// 
			this.ewpanel3.AutoSize = true;
			this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanel3.Controls.Add(this.ewLabelLeyendaColPersonalizadas);
			this.ewpanel3.Controls.Add(this.ewLeyendaColPersonalizadas);
			this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanel3.Location = new System.Drawing.Point(0, 139);
			this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
			this.ewpanel3.Name = "ewpanel3";
			this.ewpanel3.Size = new System.Drawing.Size(545, 23);
			this.ewpanel3.TabIndex = 1;
			// 
			// ewLabelLeyendaColPersonalizadas
			// 
			this.ewLabelLeyendaColPersonalizadas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewLabelLeyendaColPersonalizadas.AutoSize = true;
			this.ewLabelLeyendaColPersonalizadas.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewLabelLeyendaColPersonalizadas.Location = new System.Drawing.Point(28, 6);
			this.ewLabelLeyendaColPersonalizadas.Name = "ewLabelLeyendaColPersonalizadas";
			this.ewLabelLeyendaColPersonalizadas.Size = new System.Drawing.Size(522, 17);
			this.ewLabelLeyendaColPersonalizadas.TabIndex = 14;
			this.ewLabelLeyendaColPersonalizadas.Text = "Columnas personalizadas por el usuario, haga botón derecho para ver las propiedade" +
    "s";
			// 
			// ewLeyendaColPersonalizadas
			// 
			this.ewLeyendaColPersonalizadas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewLeyendaColPersonalizadas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ewLeyendaColPersonalizadas.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewLeyendaColPersonalizadas.Location = new System.Drawing.Point(5, 5);
			this.ewLeyendaColPersonalizadas.Name = "ewLeyendaColPersonalizadas";
			this.ewLeyendaColPersonalizadas.Size = new System.Drawing.Size(18, 18);
			this.ewLeyendaColPersonalizadas.TabIndex = 13;
			// 
			// ewpanel10
			// 
			this.ewpanel10.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ewpanel10.Dock = System.Windows.Forms.DockStyle.Right;
			this.ewpanel10.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanel10.Location = new System.Drawing.Point(545, 0);
			this.ewpanel10.Margin = new System.Windows.Forms.Padding(10);
			this.ewpanel10.Name = "ewpanel10";
			this.ewpanel10.Padding = new System.Windows.Forms.Padding(10);
			this.ewpanel10.Size = new System.Drawing.Size(1, 162);
			this.ewpanel10.TabIndex = 6;
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage4.Controls.Add(this.ewtablelayoutpanelAnalizar);
			this.tabPage4.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.tabPage4.Location = new System.Drawing.Point(4, 39);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(1104, 168);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Analizar";
			// 
			// ewtablelayoutpanelAnalizar
			// 
			this.ewtablelayoutpanelAnalizar.ColumnCount = 2;
			this.ewtablelayoutpanelAnalizar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanelAnalizar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.ewtablelayoutpanelAnalizar.Controls.Add(this.ewpanelAnalizar1, 0, 0);
			this.ewtablelayoutpanelAnalizar.Controls.Add(this.ewpanelAnalizarSeparador, 1, 0);
			this.ewtablelayoutpanelAnalizar.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewtablelayoutpanelAnalizar.Location = new System.Drawing.Point(3, 8);
			this.ewtablelayoutpanelAnalizar.Name = "ewtablelayoutpanelAnalizar";
			this.ewtablelayoutpanelAnalizar.RowCount = 1;
			this.ewtablelayoutpanelAnalizar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanelAnalizar.Size = new System.Drawing.Size(1101, 157);
			this.ewtablelayoutpanelAnalizar.TabIndex = 30;
			// 
			// ewpanelAnalizar1
			// 
			this.ewpanelAnalizar1.BackColor = System.Drawing.Color.White;
			this.ewpanelAnalizar1.Controls.Add(this.btAnalizar2);
			this.ewpanelAnalizar1.Controls.Add(this.btAnalizar1);
			this.ewpanelAnalizar1.Controls.Add(this.ewcbAnalizarAplicarFondo);
			this.ewpanelAnalizar1.Controls.Add(this.ewlabel19);
			this.ewpanelAnalizar1.Controls.Add(this.ewcbAnalizarAplicarLetra);
			this.ewpanelAnalizar1.Controls.Add(this.ewlabel18);
			this.ewpanelAnalizar1.Controls.Add(this.btAnalizarColorPickerFondoNo);
			this.ewpanelAnalizar1.Controls.Add(this.btAnalizarColorPickerFondoSi);
			this.ewpanelAnalizar1.Controls.Add(this.ewlabel16);
			this.ewpanelAnalizar1.Controls.Add(this.ewlabel17);
			this.ewpanelAnalizar1.Controls.Add(this.btAnalizarColorPickerLetraNo);
			this.ewpanelAnalizar1.Controls.Add(this.btAnalizarColorPickerLetraSi);
			this.ewpanelAnalizar1.Controls.Add(this.ewlabel15);
			this.ewpanelAnalizar1.Controls.Add(this.ewlabel14);
			this.ewpanelAnalizar1.Controls.Add(this.ewtbAnalizarFondo);
			this.ewpanelAnalizar1.Controls.Add(this.ewtbAnalizarLetra);
			this.ewpanelAnalizar1.Controls.Add(this.ewlabel13);
			this.ewpanelAnalizar1.Controls.Add(this.ewlabel12);
			this.ewpanelAnalizar1.Controls.Add(this.ewpbAnalizarFondo);
			this.ewpanelAnalizar1.Controls.Add(this.ewpbAnalizarLetra);
			this.ewpanelAnalizar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanelAnalizar1.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanelAnalizar1.Location = new System.Drawing.Point(3, 3);
			this.ewpanelAnalizar1.Name = "ewpanelAnalizar1";
			this.ewpanelAnalizar1.Size = new System.Drawing.Size(1094, 151);
			this.ewpanelAnalizar1.TabIndex = 19;
			// 
			// btAnalizar2
			// 
			this.btAnalizar2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btAnalizar2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btAnalizar2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btAnalizar2._Tooltip = "";
			this.btAnalizar2.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btAnalizar2.Location = new System.Drawing.Point(376, 105);
			this.btAnalizar2.Name = "btAnalizar2";
			this.btAnalizar2.Size = new System.Drawing.Size(24, 24);
			this.btAnalizar2.TabIndex = 26;
			this.btAnalizar2.UseVisualStyleBackColor = true;
			this.btAnalizar2.Click += new System.EventHandler(this.btAnalizar_Click);
			// 
			// btAnalizar1
			// 
			this.btAnalizar1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btAnalizar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btAnalizar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btAnalizar1._Tooltip = "";
			this.btAnalizar1.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)(8.25F), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btAnalizar1.Location = new System.Drawing.Point(376, 42);
			this.btAnalizar1.Name = "btAnalizar1";
			this.btAnalizar1.Size = new System.Drawing.Size(24, 24);
			this.btAnalizar1.TabIndex = 21;
			this.btAnalizar1.UseVisualStyleBackColor = true;
			this.btAnalizar1.Click += new System.EventHandler(this.btAnalizar_Click);
			// 
			// ewcbAnalizarAplicarFondo
			// 
			this.ewcbAnalizarAplicarFondo._ErrorValidation = false;
			this.ewcbAnalizarAplicarFondo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcbAnalizarAplicarFondo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcbAnalizarAplicarFondo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcbAnalizarAplicarFondo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcbAnalizarAplicarFondo.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewcbAnalizarAplicarFondo.FormattingEnabled = true;
			this.ewcbAnalizarAplicarFondo.Location = new System.Drawing.Point(685, 107);
			this.ewcbAnalizarAplicarFondo.Name = "ewcbAnalizarAplicarFondo";
			this.ewcbAnalizarAplicarFondo.Size = new System.Drawing.Size(145, 24);
			this.ewcbAnalizarAplicarFondo.TabIndex = 29;
			// 
			// ewlabel19
			// 
			this.ewlabel19._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel19.AutoSize = true;
			this.ewlabel19.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewlabel19.Location = new System.Drawing.Point(682, 83);
			this.ewlabel19.Name = "ewlabel19";
			this.ewlabel19.Size = new System.Drawing.Size(66, 17);
			this.ewlabel19.TabIndex = 25;
			this.ewlabel19.Text = "Aplicar en";
			// 
			// ewcbAnalizarAplicarLetra
			// 
			this.ewcbAnalizarAplicarLetra._ErrorValidation = false;
			this.ewcbAnalizarAplicarLetra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcbAnalizarAplicarLetra._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcbAnalizarAplicarLetra._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcbAnalizarAplicarLetra.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcbAnalizarAplicarLetra.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewcbAnalizarAplicarLetra.FormattingEnabled = true;
			this.ewcbAnalizarAplicarLetra.Location = new System.Drawing.Point(685, 43);
			this.ewcbAnalizarAplicarLetra.Name = "ewcbAnalizarAplicarLetra";
			this.ewcbAnalizarAplicarLetra.Size = new System.Drawing.Size(145, 24);
			this.ewcbAnalizarAplicarLetra.TabIndex = 24;
			// 
			// ewlabel18
			// 
			this.ewlabel18._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel18.AutoSize = true;
			this.ewlabel18.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewlabel18.Location = new System.Drawing.Point(682, 19);
			this.ewlabel18.Name = "ewlabel18";
			this.ewlabel18.Size = new System.Drawing.Size(66, 17);
			this.ewlabel18.TabIndex = 23;
			this.ewlabel18.Text = "Aplicar en";
			// 
			// btAnalizarColorPickerFondoNo
			// 
			this.btAnalizarColorPickerFondoNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btAnalizarColorPickerFondoNo.Location = new System.Drawing.Point(552, 106);
			this.btAnalizarColorPickerFondoNo.Name = "btAnalizarColorPickerFondoNo";
			this.btAnalizarColorPickerFondoNo.Size = new System.Drawing.Size(50, 25);
			this.btAnalizarColorPickerFondoNo.TabIndex = 28;
			this.btAnalizarColorPickerFondoNo.UseVisualStyleBackColor = true;
			// 
			// btAnalizarColorPickerFondoSi
			// 
			this.btAnalizarColorPickerFondoSi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btAnalizarColorPickerFondoSi.Location = new System.Drawing.Point(431, 106);
			this.btAnalizarColorPickerFondoSi.Name = "btAnalizarColorPickerFondoSi";
			this.btAnalizarColorPickerFondoSi.Size = new System.Drawing.Size(50, 25);
			this.btAnalizarColorPickerFondoSi.TabIndex = 27;
			this.btAnalizarColorPickerFondoSi.UseVisualStyleBackColor = true;
			// 
			// ewlabel16
			// 
			this.ewlabel16._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel16.AutoSize = true;
			this.ewlabel16.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewlabel16.Location = new System.Drawing.Point(549, 83);
			this.ewlabel16.Name = "ewlabel16";
			this.ewlabel16.Size = new System.Drawing.Size(91, 17);
			this.ewlabel16.TabIndex = 20;
			this.ewlabel16.Text = "NO se cumple";
			// 
			// ewlabel17
			// 
			this.ewlabel17._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel17.AutoSize = true;
			this.ewlabel17.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewlabel17.Location = new System.Drawing.Point(428, 83);
			this.ewlabel17.Name = "ewlabel17";
			this.ewlabel17.Size = new System.Drawing.Size(81, 17);
			this.ewlabel17.TabIndex = 19;
			this.ewlabel17.Text = "SI se cumple";
			// 
			// btAnalizarColorPickerLetraNo
			// 
			this.btAnalizarColorPickerLetraNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btAnalizarColorPickerLetraNo.Location = new System.Drawing.Point(552, 42);
			this.btAnalizarColorPickerLetraNo.Name = "btAnalizarColorPickerLetraNo";
			this.btAnalizarColorPickerLetraNo.Size = new System.Drawing.Size(50, 25);
			this.btAnalizarColorPickerLetraNo.TabIndex = 23;
			this.btAnalizarColorPickerLetraNo.UseVisualStyleBackColor = true;
			// 
			// btAnalizarColorPickerLetraSi
			// 
			this.btAnalizarColorPickerLetraSi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btAnalizarColorPickerLetraSi.Location = new System.Drawing.Point(431, 42);
			this.btAnalizarColorPickerLetraSi.Name = "btAnalizarColorPickerLetraSi";
			this.btAnalizarColorPickerLetraSi.Size = new System.Drawing.Size(50, 25);
			this.btAnalizarColorPickerLetraSi.TabIndex = 22;
			this.btAnalizarColorPickerLetraSi.UseVisualStyleBackColor = true;
			// 
			// ewlabel15
			// 
			this.ewlabel15._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel15.AutoSize = true;
			this.ewlabel15.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewlabel15.Location = new System.Drawing.Point(549, 19);
			this.ewlabel15.Name = "ewlabel15";
			this.ewlabel15.Size = new System.Drawing.Size(91, 17);
			this.ewlabel15.TabIndex = 14;
			this.ewlabel15.Text = "NO se cumple";
			// 
			// ewlabel14
			// 
			this.ewlabel14._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel14.AutoSize = true;
			this.ewlabel14.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewlabel14.Location = new System.Drawing.Point(428, 19);
			this.ewlabel14.Name = "ewlabel14";
			this.ewlabel14.Size = new System.Drawing.Size(81, 17);
			this.ewlabel14.TabIndex = 13;
			this.ewlabel14.Text = "SI se cumple";
			// 
			// ewtbAnalizarFondo
			// 
			this.ewtbAnalizarFondo._CanChangeStyle = false;
			this.ewtbAnalizarFondo._ErrorValidation = false;
			this.ewtbAnalizarFondo._NoMostrarTecladoTactil = false;
			this.ewtbAnalizarFondo._PasswordChar = '\0';
			this.ewtbAnalizarFondo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtbAnalizarFondo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtbAnalizarFondo._SoloNumeros = false;
			this.ewtbAnalizarFondo._Tactil_Teclat_Numeric = false;
			this.ewtbAnalizarFondo._Tooltip = "";
			this.ewtbAnalizarFondo.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewtbAnalizarFondo.Location = new System.Drawing.Point(118, 107);
			this.ewtbAnalizarFondo.Name = "ewtbAnalizarFondo";
			this.ewtbAnalizarFondo.Size = new System.Drawing.Size(252, 24);
			this.ewtbAnalizarFondo.TabIndex = 25;
			this.ewtbAnalizarFondo.Leave += new System.EventHandler(this.ewtbAnalizarExpresiones);
			// 
			// ewtbAnalizarLetra
			// 
			this.ewtbAnalizarLetra._CanChangeStyle = false;
			this.ewtbAnalizarLetra._ErrorValidation = false;
			this.ewtbAnalizarLetra._NoMostrarTecladoTactil = false;
			this.ewtbAnalizarLetra._PasswordChar = '\0';
			this.ewtbAnalizarLetra._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtbAnalizarLetra._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtbAnalizarLetra._SoloNumeros = false;
			this.ewtbAnalizarLetra._Tactil_Teclat_Numeric = false;
			this.ewtbAnalizarLetra._Tooltip = "";
			this.ewtbAnalizarLetra.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewtbAnalizarLetra.Location = new System.Drawing.Point(118, 43);
			this.ewtbAnalizarLetra.Name = "ewtbAnalizarLetra";
			this.ewtbAnalizarLetra.Size = new System.Drawing.Size(252, 24);
			this.ewtbAnalizarLetra.TabIndex = 20;
			this.ewtbAnalizarLetra.Leave += new System.EventHandler(this.ewtbAnalizarExpresiones);
			// 
			// ewlabel13
			// 
			this.ewlabel13._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel13.AutoSize = true;
			this.ewlabel13.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewlabel13.Location = new System.Drawing.Point(115, 88);
			this.ewlabel13.Name = "ewlabel13";
			this.ewlabel13.Size = new System.Drawing.Size(104, 17);
			this.ewlabel13.TabIndex = 10;
			this.ewlabel13.Text = "Expresión fondo";
			// 
			// ewlabel12
			// 
			this.ewlabel12._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel12.AutoSize = true;
			this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewlabel12.Location = new System.Drawing.Point(115, 19);
			this.ewlabel12.Name = "ewlabel12";
			this.ewlabel12.Size = new System.Drawing.Size(95, 17);
			this.ewlabel12.TabIndex = 9;
			this.ewlabel12.Text = "Expresión letra";
			// 
			// ewpbAnalizarFondo
			// 
			this.ewpbAnalizarFondo.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpbAnalizarFondo.Location = new System.Drawing.Point(29, 95);
			this.ewpbAnalizarFondo.Name = "ewpbAnalizarFondo";
			this.ewpbAnalizarFondo.Size = new System.Drawing.Size(36, 36);
			this.ewpbAnalizarFondo.TabIndex = 8;
			this.ewpbAnalizarFondo.TabStop = false;
			// 
			// ewpbAnalizarLetra
			// 
			this.ewpbAnalizarLetra.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpbAnalizarLetra.Location = new System.Drawing.Point(29, 26);
			this.ewpbAnalizarLetra.Name = "ewpbAnalizarLetra";
			this.ewpbAnalizarLetra.Size = new System.Drawing.Size(36, 36);
			this.ewpbAnalizarLetra.TabIndex = 7;
			this.ewpbAnalizarLetra.TabStop = false;
			// 
			// ewpanelAnalizarSeparador
			// 
			this.ewpanelAnalizarSeparador.BackColor = System.Drawing.Color.Gray;
			this.ewpanelAnalizarSeparador.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanelAnalizarSeparador.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanelAnalizarSeparador.Location = new System.Drawing.Point(1103, 3);
			this.ewpanelAnalizarSeparador.Name = "ewpanelAnalizarSeparador";
			this.ewpanelAnalizarSeparador.Size = new System.Drawing.Size(1, 151);
			this.ewpanelAnalizarSeparador.TabIndex = 21;
			// 
			// ewpanelHorizontal
			// 
			this.ewpanelHorizontal.BackColor = System.Drawing.SystemColors.ControlDark;
			this.ewpanelHorizontal.Dock = System.Windows.Forms.DockStyle.Top;
			this.ewpanelHorizontal.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanelHorizontal.Location = new System.Drawing.Point(0, 18);
			this.ewpanelHorizontal.Name = "ewpanelHorizontal";
			this.ewpanelHorizontal.Size = new System.Drawing.Size(1112, 1);
			this.ewpanelHorizontal.TabIndex = 3;
			// 
			// ewpanelBotonera
			// 
			this.ewpanelBotonera.Controls.Add(this.btSalir);
			this.ewpanelBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ewpanelBotonera.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanelBotonera.Location = new System.Drawing.Point(0, 448);
			this.ewpanelBotonera.Name = "ewpanelBotonera";
			this.ewpanelBotonera.Padding = new System.Windows.Forms.Padding(10);
			this.ewpanelBotonera.Size = new System.Drawing.Size(1112, 66);
			this.ewpanelBotonera.TabIndex = 2;
			// 
			// btSalir
			// 
			this.btSalir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSalir._Tooltip = "";
			this.btSalir.Dock = System.Windows.Forms.DockStyle.Right;
			this.btSalir.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.btSalir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btSalir.Location = new System.Drawing.Point(992, 10);
			this.btSalir.Name = "btSalir";
			this.btSalir.Size = new System.Drawing.Size(110, 46);
			this.btSalir.TabIndex = 0;
			this.btSalir.Text = "&Salir";
			this.btSalir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btSalir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btSalir.UseVisualStyleBackColor = true;
			this.btSalir.Click += new System.EventHandler(this.btSalir_Click);
			// 
			// ewbtHideShowPanel
			// 
			this.ewbtHideShowPanel._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbtHideShowPanel._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewbtHideShowPanel._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewbtHideShowPanel._Tooltip = "";
			this.ewbtHideShowPanel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.ewbtHideShowPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ewbtHideShowPanel.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaption;
			this.ewbtHideShowPanel.FlatAppearance.BorderSize = 0;
			this.ewbtHideShowPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ewbtHideShowPanel.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewbtHideShowPanel.Location = new System.Drawing.Point(0, 0);
			this.ewbtHideShowPanel.Name = "ewbtHideShowPanel";
			this.ewbtHideShowPanel.Size = new System.Drawing.Size(1112, 18);
			this.ewbtHideShowPanel.TabIndex = 1;
			this.ewbtHideShowPanel.UseVisualStyleBackColor = false;
			this.ewbtHideShowPanel.Click += new System.EventHandler(this.ewbtHideShowPanel_Click);
			// 
			// gridViewList1
			// 
			this.gridViewList1._BackgroundColor = System.Drawing.SystemColors.Window;
			this.gridViewList1._Error_Message = null;
			this.gridViewList1._Listado = null;
			this.gridViewList1._NavegacionDirecta = false;
			this.gridViewList1.BackgroundColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridViewList1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.gridViewList1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", (float)(8.25F));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridViewList1.DefaultCellStyle = dataGridViewCellStyle3;
			this.gridViewList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridViewList1.EnableHeadersVisualStyles = false;
			this.gridViewList1.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.gridViewList1.Location = new System.Drawing.Point(0, 0);
			this.gridViewList1.Name = "gridViewList1";
			this.gridViewList1.RowHeadersVisible = false;
			this.gridViewList1.Size = new System.Drawing.Size(1112, 514);
			this.gridViewList1.TabIndex = 4;
			// 
			// _ImprimirExportar
			// 
			this._ImprimirExportar._FilterDatosVisible = false;
			this._ImprimirExportar._Imprimir_CambiarFecha = false;
			this._ImprimirExportar._Imprimir_CambiarNumPagina = false;
			this._ImprimirExportar._Listado = null;
			this._ImprimirExportar._ManagerColumns = null;
			this._ImprimirExportar._Modulo = "";
			this._ImprimirExportar._RefreshButtonVisible = true;
			this._ImprimirExportar._ReportFileUserConfig = "";
			this._ImprimirExportar._ReportFilters = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("_ImprimirExportar._ReportFilters")));
			this._ImprimirExportar._ReportLink = "";
			this._ImprimirExportar._Tipo = 15;
			this._ImprimirExportar._TipoReport = brinoria.reports.Report.TipoReport.Informe;
			this._ImprimirExportar._WorksWithDivisa = false;
			this._ImprimirExportar.Dock = System.Windows.Forms.DockStyle.Fill;
			this._ImprimirExportar.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this._ImprimirExportar.Location = new System.Drawing.Point(1, 0);
			this._ImprimirExportar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this._ImprimirExportar.Name = "_ImprimirExportar";
			this._ImprimirExportar.Size = new System.Drawing.Size(92, 729);
			this._ImprimirExportar.TabIndex = 12;
			this._ImprimirExportar.VerImportes0 = false;
			// 
			// ewpanelVertical
			// 
			this.ewpanelVertical.BackColor = System.Drawing.SystemColors.ControlDark;
			this.ewpanelVertical.Dock = System.Windows.Forms.DockStyle.Left;
			this.ewpanelVertical.Font = new System.Drawing.Font("Segoe UI", (float)(9.5F));
			this.ewpanelVertical.Location = new System.Drawing.Point(0, 0);
			this.ewpanelVertical.Name = "ewpanelVertical";
			this.ewpanelVertical.Size = new System.Drawing.Size(1, 729);
			this.ewpanelVertical.TabIndex = 11;
			// 
			// FormListadoResultados
			// 
			this.ClientSize = new System.Drawing.Size(1209, 729);
			this.Controls.Add(this.ewsplitcontainer2);
			this.DoubleBuffered = true;
			this.MinimumSize = new System.Drawing.Size(800, 640);
			this.Name = "FormListadoResultados";
			this.ShowIcon = false;
			this.Text = "Resultados del listado";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ClientSizeChanged += new System.EventHandler(this._Refresh);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormListadoResultados_KeyDown);
			this.Resize += new System.EventHandler(this.FormListadoResultados_Resize);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewsplitcontainer2.Panel1.ResumeLayout(false);
			this.ewsplitcontainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer2)).EndInit();
			this.ewsplitcontainer2.ResumeLayout(false);
			this.ewsplitcontainer3.Panel1.ResumeLayout(false);
			this.ewsplitcontainer3.Panel1.PerformLayout();
			this.ewsplitcontainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer3)).EndInit();
			this.ewsplitcontainer3.ResumeLayout(false);
			this.ewtabcontrol1.ResumeLayout(false);
			this.ewContextPropiedades.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.ewpanelBuscar3.ResumeLayout(false);
			this.ewpanelBuscar3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxProceso)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewgBuscarResultados)).EndInit();
			this.ewpanelBuscar2.ResumeLayout(false);
			this.ewpanelBuscar2.PerformLayout();
			this.ewpanelBuscar1.ResumeLayout(false);
			this.ewpanelBuscar1.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.ewtablelayoutpanel1.ResumeLayout(false);
			this.ewtablelayoutpanel1.PerformLayout();
			this.ewpanelMostrar2.ResumeLayout(false);
			this.ewpanelMostrar2.PerformLayout();
			this.ewFlowLayoutPanel1.ResumeLayout(false);
			this.ewPanelAnadirColumnas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewpbAnadirColumnas)).EndInit();
			this.ewpanel4.ResumeLayout(false);
			this.ewpanel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewpbMostrarColumnas)).EndInit();
			this.ewPanelGuardarColumnas.ResumeLayout(false);
			this.ewPanelGuardarColumnas.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewpbMostrarRestablecer)).EndInit();
			this.ewPanelGuardar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewpbMostrarListado)).EndInit();
			this.ewpanelMostrar1.ResumeLayout(false);
			this.ewtablelayoutpanel2.ResumeLayout(false);
			this.ewtablelayoutpanel2.PerformLayout();
			this.ewpanel1.ResumeLayout(false);
			this.ewpanel3.ResumeLayout(false);
			this.ewpanel3.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.ewtablelayoutpanelAnalizar.ResumeLayout(false);
			this.ewpanelAnalizar1.ResumeLayout(false);
			this.ewpanelAnalizar1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewpbAnalizarFondo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewpbAnalizarLetra)).EndInit();
			this.ewpanelBotonera.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridViewList1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
