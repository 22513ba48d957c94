namespace brinoria.formul.UserControls
{
    public partial class BrowserUserControl : System.Windows.Forms.UserControl, brinoria.interficies.IBrowserUIExtended, brinoria.interficies.IBrowserUI, brinoria.interficies.IBrowserAddons, brinoria.interficies.IBrowserColumnsAddons
    {
        #region Código generado por el diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowserUserControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewsplitBrowserPropsExt = new brinoria.objetos.ewsplitcontainer();
            this.ewdataGridViewDades = new brinoria.objetos.ewgrid();
            this.ewbuttonRestablecerColumnas = new brinoria.formul.UserControls.ewbuttonRestablecerColumnasBrowser();
            this.ewbuttonKeysInfo = new brinoria.objetos.ewbutton();
            this.ewtextboxStatus = new brinoria.objetos.ewtextbox();
            this.ewLineBottom = new brinoria.objetos.ewLine();
            this.ewpanelCabecera = new brinoria.objetos.ewpanel();
            this.ewbuttonLocalizar = new brinoria.formul.UserControls.ewbuttonResetCabeceraBrowser();
            this.ewcomboboxSelFiltro = new brinoria.objetos.ewcombobox();
            this.ewtextboxGenericSearch = new brinoria.objetos.ewtextbox();
            this.ewlabelTitolSeleccionar = new brinoria.objetos.ewlabel();
            this.ewbuttonResetCabecera = new brinoria.formul.UserControls.ewbuttonResetCabeceraBrowser();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabelMostrando = new brinoria.objetos.ewlabel();
            this.ewLineSplit = new brinoria.objetos.ewLine();
            this.ewTabControlExtensiones = new brinoria.objetos.ewtabcontrol();
            this.ewpanelPanels = new brinoria.objetos.ewpanel();
            this.ewbuttonAcoplarPanel = new brinoria.formul.UserControls.ewbuttonAcoplarPanelBrowser();
            this.panelSplit = new System.Windows.Forms.Panel();
            this.ewtabcontrolPanels = new brinoria.objetos.ewtabcontrol();
            this.tabPageFiltros = new System.Windows.Forms.TabPage();
            this.ewPanelTituloFiltros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFiltros = new brinoria.objetos.ewpanel();
            this.ewpanelFiltrosCabecera = new brinoria.objetos.ewpanel();
            this.ewpanelFiltrosPie = new brinoria.objetos.ewpanel();
            this.ewbuttonFiltro = new brinoria.objetos.ewbutton();
            this.ewbuttonReset = new brinoria.objetos.ewbutton();
            this.ewpanelFiltrosCap = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.tabPageOpciones = new System.Windows.Forms.TabPage();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcheckboxGuardarColBusqueda = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxMayus = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxBusqInter = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxFiltroAutomatico = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloOpcionesSeleccionMultiple = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcheckboxSelTodosCap = new brinoria.objetos.ewcheckbox();
            this.ewbuttonDesmarcarTodo = new brinoria.objetos.ewbutton();
            this.ewPanelTituloOpcionesOptimizacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcheckboxMostrarExtensiones = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxOcultarRegistrosTotales = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxEjecutarFiltroDesdeBoton = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloConfBrowser = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcheckboxNumeroFiltro = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxPanelFlotante = new brinoria.objetos.ewcheckbox();
            this.ewpanelOpcionesCap = new brinoria.objetos.ewpanel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.tabPagePersonalizadas = new System.Windows.Forms.TabPage();
            this.ewPanelTituloConsultasGuardadas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridPersonalizadas = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewcomboboxConsultas = new brinoria.objetos.ewcombobox();
            this.btManteConsultas = new brinoria.formul.UserControls.btManteConsultasBrowser();
            this.ewbuttonAplicarPersonalizada = new brinoria.formul.UserControls.ewbuttonAplicarPersonalizadaBrowser();
            this.ewbuttonRestaurarOriginal = new brinoria.formul.UserControls.ewbuttonRestaurarOriginalBrowser();
            this.ewpanelPersonalizadasCap = new brinoria.objetos.ewpanel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanelButtonsPanels = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewbuttonAvanzadas = new brinoria.formul.UserControls.ewbuttonleftpanel();
            this.ewbuttonOpciones = new brinoria.formul.UserControls.ewbuttonleftpanel();
            this.ewbuttonPersonalizadas = new brinoria.formul.UserControls.ewbuttonleftpanel();
            this.pictureIconoVerdeGris = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitBrowserPropsExt)).BeginInit();
            this.ewsplitBrowserPropsExt.Panel1.SuspendLayout();
            this.ewsplitBrowserPropsExt.Panel2.SuspendLayout();
            this.ewsplitBrowserPropsExt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewdataGridViewDades)).BeginInit();
            this.ewpanelCabecera.SuspendLayout();
            this.ewpanelPanels.SuspendLayout();
            this.ewtabcontrolPanels.SuspendLayout();
            this.tabPageFiltros.SuspendLayout();
            this.ewPanelTituloFiltros._Panel.SuspendLayout();
            this.ewPanelTituloFiltros.SuspendLayout();
            this.ewpanelFiltrosPie.SuspendLayout();
            this.ewpanelFiltrosCap.SuspendLayout();
            this.tabPageOpciones.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelTituloOpciones._Panel.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.SuspendLayout();
            this.ewPanelTituloOpcionesSeleccionMultiple.SuspendLayout();
            this.ewPanelTituloOpcionesOptimizacion._Panel.SuspendLayout();
            this.ewPanelTituloOpcionesOptimizacion.SuspendLayout();
            this.ewPanelTituloConfBrowser._Panel.SuspendLayout();
            this.ewPanelTituloConfBrowser.SuspendLayout();
            this.ewpanelOpcionesCap.SuspendLayout();
            this.tabPagePersonalizadas.SuspendLayout();
            this.ewPanelTituloConsultasGuardadas._Panel.SuspendLayout();
            this.ewPanelTituloConsultasGuardadas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPersonalizadas)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewpanelPersonalizadasCap.SuspendLayout();
            this.ewFlowLayoutPanelButtonsPanels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIconoVerdeGris)).BeginInit();
            this.SuspendLayout();
            // 
            // ewsplitBrowserPropsExt
            // 
            this.ewsplitBrowserPropsExt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewsplitBrowserPropsExt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitBrowserPropsExt.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.ewsplitBrowserPropsExt.Location = new System.Drawing.Point(331, 0);
            this.ewsplitBrowserPropsExt.Name = "ewsplitBrowserPropsExt";
            this.ewsplitBrowserPropsExt.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ewsplitBrowserPropsExt.Panel1
            // 
            this.ewsplitBrowserPropsExt.Panel1.Controls.Add(this.ewdataGridViewDades);
            this.ewsplitBrowserPropsExt.Panel1.Controls.Add(this.ewbuttonRestablecerColumnas);
            this.ewsplitBrowserPropsExt.Panel1.Controls.Add(this.ewbuttonKeysInfo);
            this.ewsplitBrowserPropsExt.Panel1.Controls.Add(this.ewtextboxStatus);
            this.ewsplitBrowserPropsExt.Panel1.Controls.Add(this.ewLineBottom);
            this.ewsplitBrowserPropsExt.Panel1.Controls.Add(this.ewpanelCabecera);
            // 
            // ewsplitBrowserPropsExt.Panel2
            // 
            this.ewsplitBrowserPropsExt.Panel2.Controls.Add(this.ewLineSplit);
            this.ewsplitBrowserPropsExt.Panel2.Controls.Add(this.ewTabControlExtensiones);
            this.ewsplitBrowserPropsExt.Size = new System.Drawing.Size(842, 666);
            this.ewsplitBrowserPropsExt.SplitterDistance = 570;
            this.ewsplitBrowserPropsExt.TabIndex = 22;
            this.ewsplitBrowserPropsExt.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.ewsplitBrowserPropsExt_SplitterMoved);
            // 
            // ewdataGridViewDades
            // 
            this.ewdataGridViewDades._AlturaFila = 24;
            this.ewdataGridViewDades._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewdataGridViewDades._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewdataGridViewDades._DescripcionOpcional = null;
            this.ewdataGridViewDades._EditMode = false;
            this.ewdataGridViewDades._EsOpcionalConfigUser = false;
            this.ewdataGridViewDades._PermitirConfigUser = false;
            this.ewdataGridViewDades._UsuarioPermiteConfigUser = false;
            this.ewdataGridViewDades.AllowUserToAddRows = false;
            this.ewdataGridViewDades.AllowUserToDeleteRows = false;
            this.ewdataGridViewDades.AllowUserToOrderColumns = true;
            this.ewdataGridViewDades.AllowUserToResizeRows = false;
            this.ewdataGridViewDades.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewdataGridViewDades.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewdataGridViewDades.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ewdataGridViewDades.ColumnHeadersHeight = 26;
            this.ewdataGridViewDades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewdataGridViewDades.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewdataGridViewDades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewdataGridViewDades.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.ewdataGridViewDades.EnableHeadersVisualStyles = false;
            this.ewdataGridViewDades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdataGridViewDades.GridColor = System.Drawing.Color.Silver;
            this.ewdataGridViewDades.Location = new System.Drawing.Point(0, 59);
            this.ewdataGridViewDades.MultiSelect = false;
            this.ewdataGridViewDades.Name = "ewdataGridViewDades";
            this.ewdataGridViewDades.RowHeadersVisible = false;
            this.ewdataGridViewDades.RowHeadersWidth = 24;
            this.ewdataGridViewDades.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.ewdataGridViewDades.RowTemplate.Height = 24;
            this.ewdataGridViewDades.Size = new System.Drawing.Size(840, 484);
            this.ewdataGridViewDades.TabIndex = 0;
            // 
            // ewbuttonRestablecerColumnas
            // 
            this.ewbuttonRestablecerColumnas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonRestablecerColumnas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonRestablecerColumnas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonRestablecerColumnas._Tooltip = "Restablecer configuración original de las columnas";
            this.ewbuttonRestablecerColumnas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonRestablecerColumnas.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbuttonRestablecerColumnas.ForeColor = System.Drawing.Color.Gold;
            this.ewbuttonRestablecerColumnas.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonRestablecerColumnas.Image")));
            this.ewbuttonRestablecerColumnas.Location = new System.Drawing.Point(786, 545);
            this.ewbuttonRestablecerColumnas.Name = "ewbuttonRestablecerColumnas";
            this.ewbuttonRestablecerColumnas.Size = new System.Drawing.Size(26, 21);
            this.ewbuttonRestablecerColumnas.TabIndex = 22;
            this.ewbuttonRestablecerColumnas.UseVisualStyleBackColor = true;
            this.ewbuttonRestablecerColumnas.Click += new System.EventHandler(this.ewbuttonRestablecerColumnas_Click);
            // 
            // ewbuttonKeysInfo
            // 
            this.ewbuttonKeysInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonKeysInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonKeysInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonKeysInfo._Tooltip = "Información sobre teclas rápidas";
            this.ewbuttonKeysInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonKeysInfo.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbuttonKeysInfo.ForeColor = System.Drawing.Color.Gold;
            this.ewbuttonKeysInfo.Location = new System.Drawing.Point(814, 545);
            this.ewbuttonKeysInfo.Name = "ewbuttonKeysInfo";
            this.ewbuttonKeysInfo.Size = new System.Drawing.Size(26, 21);
            this.ewbuttonKeysInfo.TabIndex = 14;
            this.ewbuttonKeysInfo.Text = "i";
            this.ewbuttonKeysInfo.UseVisualStyleBackColor = true;
            this.ewbuttonKeysInfo.Click += new System.EventHandler(this.ewbuttonKeysInfo_Click);
            // 
            // ewtextboxStatus
            // 
            this.ewtextboxStatus._CanChangeStyle = false;
            this.ewtextboxStatus._DescripcionError = "";
            this.ewtextboxStatus._DescripcionOpcional = null;
            this.ewtextboxStatus._EditMode = false;
            this.ewtextboxStatus._ErrorValidation = false;
            this.ewtextboxStatus._EsOpcionalConfigUser = false;
            this.ewtextboxStatus._NoMostrarTecladoTactil = false;
            this.ewtextboxStatus._PasswordChar = '\0';
            this.ewtextboxStatus._PermitirConfigUser = true;
            this.ewtextboxStatus._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxStatus._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxStatus._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxStatus._SoloNumeros = false;
            this.ewtextboxStatus._Tactil_Teclat_Numeric = false;
            this.ewtextboxStatus._Tooltip = "";
            this.ewtextboxStatus._UsuarioPermiteConfigUser = false;
            this.ewtextboxStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewtextboxStatus.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxStatus.Location = new System.Drawing.Point(0, 543);
            this.ewtextboxStatus.Name = "ewtextboxStatus";
            this.ewtextboxStatus.ReadOnly = true;
            this.ewtextboxStatus.Size = new System.Drawing.Size(840, 24);
            this.ewtextboxStatus.TabIndex = 1;
            // 
            // ewLineBottom
            // 
            this.ewLineBottom.BackColor = System.Drawing.Color.DarkGray;
            this.ewLineBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewLineBottom.Location = new System.Drawing.Point(0, 567);
            this.ewLineBottom.Name = "ewLineBottom";
            this.ewLineBottom.Size = new System.Drawing.Size(840, 1);
            this.ewLineBottom.TabIndex = 26;
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Controls.Add(this.ewbuttonLocalizar);
            this.ewpanelCabecera.Controls.Add(this.ewcomboboxSelFiltro);
            this.ewpanelCabecera.Controls.Add(this.ewtextboxGenericSearch);
            this.ewpanelCabecera.Controls.Add(this.ewlabelTitolSeleccionar);
            this.ewpanelCabecera.Controls.Add(this.ewbuttonResetCabecera);
            this.ewpanelCabecera.Controls.Add(this.ewlabel2);
            this.ewpanelCabecera.Controls.Add(this.ewlabelMostrando);
            this.ewpanelCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCabecera.Location = new System.Drawing.Point(0, 0);
            this.ewpanelCabecera.Name = "ewpanelCabecera";
            this.ewpanelCabecera.Size = new System.Drawing.Size(840, 59);
            this.ewpanelCabecera.TabIndex = 18;
            // 
            // ewbuttonLocalizar
            // 
            this.ewbuttonLocalizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonLocalizar._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.ewbuttonLocalizar._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.ewbuttonLocalizar._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonLocalizar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonLocalizar._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.ewbuttonLocalizar._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonLocalizar._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonLocalizar._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            this.ewbuttonLocalizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonLocalizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonLocalizar._Tooltip = "Buscar";
            this.ewbuttonLocalizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonLocalizar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ewbuttonLocalizar.Enabled = false;
            this.ewbuttonLocalizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbuttonLocalizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonLocalizar.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonLocalizar.Image")));
            this.ewbuttonLocalizar.Location = new System.Drawing.Point(770, 21);
            this.ewbuttonLocalizar.Name = "ewbuttonLocalizar";
            this.ewbuttonLocalizar.Size = new System.Drawing.Size(30, 30);
            this.ewbuttonLocalizar.TabIndex = 18;
            this.ewbuttonLocalizar.TabStop = false;
            this.ewbuttonLocalizar.UseVisualStyleBackColor = false;
            this.ewbuttonLocalizar.Click += new System.EventHandler(this.ewbuttonLocalizar_Click);
            // 
            // ewcomboboxSelFiltro
            // 
            this.ewcomboboxSelFiltro._DescripcionError = "";
            this.ewcomboboxSelFiltro._DescripcionOpcional = null;
            this.ewcomboboxSelFiltro._EditMode = false;
            this.ewcomboboxSelFiltro._ErrorValidation = false;
            this.ewcomboboxSelFiltro._EsOpcionalConfigUser = false;
            this.ewcomboboxSelFiltro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxSelFiltro._PermitirConfigUser = true;
            this.ewcomboboxSelFiltro._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxSelFiltro._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxSelFiltro._UsuarioPermiteConfigUser = false;
            this.ewcomboboxSelFiltro.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxSelFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxSelFiltro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxSelFiltro.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxSelFiltro.FormattingEnabled = true;
            this.ewcomboboxSelFiltro.Location = new System.Drawing.Point(6, 25);
            this.ewcomboboxSelFiltro.Name = "ewcomboboxSelFiltro";
            this.ewcomboboxSelFiltro.Size = new System.Drawing.Size(186, 24);
            this.ewcomboboxSelFiltro.TabIndex = 0;
            this.ewcomboboxSelFiltro.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxSelFiltro_SelectedIndexChanged);
            // 
            // ewtextboxGenericSearch
            // 
            this.ewtextboxGenericSearch._CanChangeStyle = false;
            this.ewtextboxGenericSearch._DescripcionError = "";
            this.ewtextboxGenericSearch._DescripcionOpcional = null;
            this.ewtextboxGenericSearch._EditMode = false;
            this.ewtextboxGenericSearch._ErrorValidation = false;
            this.ewtextboxGenericSearch._EsOpcionalConfigUser = false;
            this.ewtextboxGenericSearch._NoMostrarTecladoTactil = false;
            this.ewtextboxGenericSearch._PasswordChar = '\0';
            this.ewtextboxGenericSearch._PermitirConfigUser = true;
            this.ewtextboxGenericSearch._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxGenericSearch._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxGenericSearch._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxGenericSearch._SoloNumeros = false;
            this.ewtextboxGenericSearch._Tactil_Teclat_Numeric = false;
            this.ewtextboxGenericSearch._Tooltip = "";
            this.ewtextboxGenericSearch._UsuarioPermiteConfigUser = false;
            this.ewtextboxGenericSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxGenericSearch.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxGenericSearch.Location = new System.Drawing.Point(196, 25);
            this.ewtextboxGenericSearch.Name = "ewtextboxGenericSearch";
            this.ewtextboxGenericSearch.Size = new System.Drawing.Size(568, 24);
            this.ewtextboxGenericSearch.TabIndex = 1;
            this.ewtextboxGenericSearch.TextChanged += new System.EventHandler(this.ewtextboxGenericSearch_TextChanged);
            this.ewtextboxGenericSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ewtextboxGenericSearch_KeyDown);
            this.ewtextboxGenericSearch.LostFocus += new System.EventHandler(this.ewtextboxGenericSearch_LostFocus);
            // 
            // ewlabelTitolSeleccionar
            // 
            this.ewlabelTitolSeleccionar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTitolSeleccionar.AutoEllipsis = true;
            this.ewlabelTitolSeleccionar.AutoSize = true;
            this.ewlabelTitolSeleccionar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelTitolSeleccionar.Location = new System.Drawing.Point(2, 5);
            this.ewlabelTitolSeleccionar.Name = "ewlabelTitolSeleccionar";
            this.ewlabelTitolSeleccionar.Size = new System.Drawing.Size(61, 15);
            this.ewlabelTitolSeleccionar.TabIndex = 0;
            this.ewlabelTitolSeleccionar.Text = "Filtrar &por:";
            // 
            // ewbuttonResetCabecera
            // 
            this.ewbuttonResetCabecera._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonResetCabecera._Tooltip = "Borrar filtros (Ctrl+Alt+R)";
            this.ewbuttonResetCabecera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonResetCabecera.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ewbuttonResetCabecera.Enabled = false;
            this.ewbuttonResetCabecera.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbuttonResetCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonResetCabecera.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonResetCabecera.Image")));
            this.ewbuttonResetCabecera.Location = new System.Drawing.Point(806, 21);
            this.ewbuttonResetCabecera.Name = "ewbuttonResetCabecera";
            this.ewbuttonResetCabecera.Size = new System.Drawing.Size(30, 30);
            this.ewbuttonResetCabecera.TabIndex = 3;
            this.ewbuttonResetCabecera.TabStop = false;
            this.ewbuttonResetCabecera.UseVisualStyleBackColor = false;
            this.ewbuttonResetCabecera.Click += new System.EventHandler(this.ewbuttonResetCabecera_Click);
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.DimGray;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.ForeColor = System.Drawing.Color.DimGray;
            this.ewlabel2.Location = new System.Drawing.Point(99, 5);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(76, 17);
            this.ewlabel2.TabIndex = 17;
            this.ewlabel2.Text = "Mostrando:";
            this.ewlabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewlabel2.Visible = false;
            // 
            // ewlabelMostrando
            // 
            this.ewlabelMostrando._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelMostrando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelMostrando.AutoEllipsis = true;
            this.ewlabelMostrando.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelMostrando.Location = new System.Drawing.Point(176, 6);
            this.ewlabelMostrando.Name = "ewlabelMostrando";
            this.ewlabelMostrando.Size = new System.Drawing.Size(660, 16);
            this.ewlabelMostrando.TabIndex = 16;
            this.ewlabelMostrando.Text = "lblMostrando";
            this.ewlabelMostrando.Visible = false;
            // 
            // ewLineSplit
            // 
            this.ewLineSplit.BackColor = System.Drawing.Color.DarkGray;
            this.ewLineSplit.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewLineSplit.Location = new System.Drawing.Point(0, 0);
            this.ewLineSplit.Name = "ewLineSplit";
            this.ewLineSplit.Size = new System.Drawing.Size(840, 1);
            this.ewLineSplit.TabIndex = 1;
            // 
            // ewTabControlExtensiones
            // 
            this.ewTabControlExtensiones._NavegacionTeclasEspeciales = false;
            this.ewTabControlExtensiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabControlExtensiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabControlExtensiones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabControlExtensiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabControlExtensiones.Location = new System.Drawing.Point(0, 0);
            this.ewTabControlExtensiones.Name = "ewTabControlExtensiones";
            this.ewTabControlExtensiones.SelectedIndex = 0;
            this.ewTabControlExtensiones.Size = new System.Drawing.Size(840, 90);
            this.ewTabControlExtensiones.TabIndex = 0;
            // 
            // ewpanelPanels
            // 
            this.ewpanelPanels.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelPanels.Controls.Add(this.ewbuttonAcoplarPanel);
            this.ewpanelPanels.Controls.Add(this.panelSplit);
            this.ewpanelPanels.Controls.Add(this.ewtabcontrolPanels);
            this.ewpanelPanels.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewpanelPanels.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPanels.Location = new System.Drawing.Point(31, 0);
            this.ewpanelPanels.Name = "ewpanelPanels";
            this.ewpanelPanels.Size = new System.Drawing.Size(300, 666);
            this.ewpanelPanels.TabIndex = 17;
            this.ewpanelPanels.Visible = false;
            this.ewpanelPanels.Leave += new System.EventHandler(this.ewpanelPanels_Leave);
            this.ewpanelPanels.Resize += new System.EventHandler(this.ewpanelPanels_Resize);
            // 
            // ewbuttonAcoplarPanel
            // 
            this.ewbuttonAcoplarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonAcoplarPanel.FlatAppearance.BorderSize = 0;
            this.ewbuttonAcoplarPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbuttonAcoplarPanel.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbuttonAcoplarPanel.ForeColor = System.Drawing.Color.White;
            this.ewbuttonAcoplarPanel.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonAcoplarPanel.Image")));
            this.ewbuttonAcoplarPanel.Location = new System.Drawing.Point(271, 4);
            this.ewbuttonAcoplarPanel.Name = "ewbuttonAcoplarPanel";
            this.ewbuttonAcoplarPanel.Size = new System.Drawing.Size(19, 18);
            this.ewbuttonAcoplarPanel.TabIndex = 17;
            this.ewbuttonAcoplarPanel.TabStop = false;
            this.ewbuttonAcoplarPanel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbuttonAcoplarPanel.Click += new System.EventHandler(this.ewbuttonAcoplarPanel_Click);
            // 
            // panelSplit
            // 
            this.panelSplit.BackColor = System.Drawing.Color.LightGray;
            this.panelSplit.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.panelSplit.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSplit.Location = new System.Drawing.Point(294, 0);
            this.panelSplit.Name = "panelSplit";
            this.panelSplit.Size = new System.Drawing.Size(4, 664);
            this.panelSplit.TabIndex = 16;
            this.panelSplit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.panelSplit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelSplit_MouseMove);
            this.panelSplit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            // 
            // ewtabcontrolPanels
            // 
            this.ewtabcontrolPanels._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolPanels._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolPanels._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolPanels.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.ewtabcontrolPanels.Controls.Add(this.tabPageFiltros);
            this.ewtabcontrolPanels.Controls.Add(this.tabPageOpciones);
            this.ewtabcontrolPanels.Controls.Add(this.tabPagePersonalizadas);
            this.ewtabcontrolPanels.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.ewtabcontrolPanels.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrolPanels.Name = "ewtabcontrolPanels";
            this.ewtabcontrolPanels.SelectedIndex = 0;
            this.ewtabcontrolPanels.Size = new System.Drawing.Size(300, 663);
            this.ewtabcontrolPanels.TabIndex = 15;
            // 
            // tabPageFiltros
            // 
            this.tabPageFiltros.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFiltros.Controls.Add(this.ewPanelTituloFiltros);
            this.tabPageFiltros.Controls.Add(this.ewpanelFiltrosCap);
            this.tabPageFiltros.Location = new System.Drawing.Point(4, 4);
            this.tabPageFiltros.Name = "tabPageFiltros";
            this.tabPageFiltros.Size = new System.Drawing.Size(292, 634);
            this.tabPageFiltros.TabIndex = 3;
            this.tabPageFiltros.Text = "Avanzada";
            // 
            // pictureIconoVerdeGris
            // 
            this.pictureIconoVerdeGris.Image = brinoria.images.Properties.Resources.chincheta_verde;
            this.pictureIconoVerdeGris.BackColor = System.Drawing.Color.Transparent;
            this.pictureIconoVerdeGris.Location = new System.Drawing.Point(266, 10);
            this.pictureIconoVerdeGris.Name = "pictureIconoVerdeGris";
            this.pictureIconoVerdeGris.Size = new System.Drawing.Size(16, 16);
            this.pictureIconoVerdeGris.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureIconoVerdeGris.TabIndex = 100;
            this.pictureIconoVerdeGris.TabStop = false;
            this.pictureIconoVerdeGris.Visible = true;
            // 
            // ewPanelTituloFiltros._Panel
            // 
            this.ewPanelTituloFiltros._Panel.Controls.Add(this.ewpanelFiltros);
            this.ewPanelTituloFiltros._Panel.Controls.Add(this.ewpanelFiltrosCabecera);
            this.ewPanelTituloFiltros._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFiltros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFiltros._Panel.Name = "_Panel";
            this.ewPanelTituloFiltros._Panel.Size = new System.Drawing.Size(292, 564);
            this.ewPanelTituloFiltros._Panel.TabIndex = 1;
            this.ewPanelTituloFiltros._Titulo = "Filtros";
            // 
            // ewPanelTituloFiltros
            // 
            this.ewPanelTituloFiltros.AllowDrop = true;
            this.ewPanelTituloFiltros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFiltros.Controls.Add(this.ewpanelFiltrosPie);
            this.ewPanelTituloFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFiltros.Location = new System.Drawing.Point(0, 19);
            this.ewPanelTituloFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFiltros.Name = "ewPanelTituloFiltros";
            this.ewPanelTituloFiltros.Size = new System.Drawing.Size(292, 615);
            this.ewPanelTituloFiltros.TabIndex = 17;
            // 
            // ewpanelFiltros
            // 
            this.ewpanelFiltros.AutoScroll = true;
            this.ewpanelFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFiltros.Location = new System.Drawing.Point(0, 36);
            this.ewpanelFiltros.Name = "ewpanelFiltros";
            this.ewpanelFiltros.Size = new System.Drawing.Size(292, 528);
            this.ewpanelFiltros.TabIndex = 10;
            this.ewpanelFiltros.Paint += new System.Windows.Forms.PaintEventHandler(this.ewpanelFiltros_Paint);
            // 
            // ewpanelFiltrosCabecera
            // 
            this.ewpanelFiltrosCabecera.AutoScroll = true;
            this.ewpanelFiltrosCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelFiltrosCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFiltrosCabecera.Location = new System.Drawing.Point(0, 0);
            this.ewpanelFiltrosCabecera.Name = "ewpanelFiltrosCabecera";
            this.ewpanelFiltrosCabecera.Size = new System.Drawing.Size(292, 36);
            this.ewpanelFiltrosCabecera.TabIndex = 11;
            // 
            // ewpanelFiltrosPie
            // 
            this.ewpanelFiltrosPie.Controls.Add(this.ewbuttonFiltro);
            this.ewpanelFiltrosPie.Controls.Add(this.ewbuttonReset);
            this.ewpanelFiltrosPie.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewpanelFiltrosPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFiltrosPie.Location = new System.Drawing.Point(0, 564);
            this.ewpanelFiltrosPie.Name = "ewpanelFiltrosPie";
            this.ewpanelFiltrosPie.Size = new System.Drawing.Size(292, 51);
            this.ewpanelFiltrosPie.TabIndex = 17;
            // 
            // ewbuttonFiltro
            // 
            this.ewbuttonFiltro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonFiltro._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonFiltro._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonFiltro._Tooltip = "";
            this.ewbuttonFiltro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonFiltro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonFiltro.Location = new System.Drawing.Point(3, 4);
            this.ewbuttonFiltro.Name = "ewbuttonFiltro";
            this.ewbuttonFiltro.Size = new System.Drawing.Size(97, 39);
            this.ewbuttonFiltro.TabIndex = 14;
            this.ewbuttonFiltro.Text = "Aplicar filtros";
            this.ewbuttonFiltro.UseVisualStyleBackColor = true;
            this.ewbuttonFiltro.Click += new System.EventHandler(this.ewbuttonFiltro_Click);
            // 
            // ewbuttonReset
            // 
            this.ewbuttonReset._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonReset._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonReset._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonReset._Tooltip = "";
            this.ewbuttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonReset.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonReset.Location = new System.Drawing.Point(101, 4);
            this.ewbuttonReset.Name = "ewbuttonReset";
            this.ewbuttonReset.Size = new System.Drawing.Size(97, 39);
            this.ewbuttonReset.TabIndex = 15;
            this.ewbuttonReset.Text = "Borrar filtros";
            this.ewbuttonReset.UseVisualStyleBackColor = true;
            this.ewbuttonReset.Click += new System.EventHandler(this.ewbuttonReset_Click);
            // 
            // ewpanelFiltrosCap
            // 
            this.ewpanelFiltrosCap.Controls.Add(this.ewlabel1);
            this.ewpanelFiltrosCap.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelFiltrosCap.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFiltrosCap.Location = new System.Drawing.Point(0, 0);
            this.ewpanelFiltrosCap.Name = "ewpanelFiltrosCap";
            this.ewpanelFiltrosCap.Size = new System.Drawing.Size(292, 19);
            this.ewpanelFiltrosCap.TabIndex = 18;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoEllipsis = true;
            this.ewlabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(0, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(292, 19);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Consulta avanzada";
            // 
            // tabPageOpciones
            // 
            this.tabPageOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageOpciones.Controls.Add(this.ewFlowLayoutPanel1);
            this.tabPageOpciones.Controls.Add(this.ewpanelOpcionesCap);
            this.tabPageOpciones.Location = new System.Drawing.Point(4, 4);
            this.tabPageOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageOpciones.Name = "tabPageOpciones";
            this.tabPageOpciones.Size = new System.Drawing.Size(292, 634);
            this.tabPageOpciones.TabIndex = 1;
            this.tabPageOpciones.Text = "Opciones";
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloOpciones);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloOpcionesSeleccionMultiple);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloOpcionesOptimizacion);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloConfBrowser);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 19);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(292, 615);
            this.ewFlowLayoutPanel1.TabIndex = 17;
            // 
            // ewPanelTituloOpciones._Panel
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewcheckboxGuardarColBusqueda);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewcheckboxMayus);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewcheckboxBusqInter);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewcheckboxFiltroAutomatico);
            this.ewPanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(315, 139);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones de consulta";
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(315, 139);
            this.ewPanelTituloOpciones.TabIndex = 14;
            // 
            // ewcheckboxGuardarColBusqueda
            // 
            this.ewcheckboxGuardarColBusqueda._DescripcionError = "";
            this.ewcheckboxGuardarColBusqueda._DescripcionOpcional = null;
            this.ewcheckboxGuardarColBusqueda._EditMode = false;
            this.ewcheckboxGuardarColBusqueda._EsOpcionalConfigUser = false;
            this.ewcheckboxGuardarColBusqueda._GuardarEnSettings = false;
            this.ewcheckboxGuardarColBusqueda._OpcionConfiguracion = "";
            this.ewcheckboxGuardarColBusqueda._PermitirConfigUser = true;
            this.ewcheckboxGuardarColBusqueda._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxGuardarColBusqueda._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxGuardarColBusqueda._UsuarioPermiteConfigUser = false;
            this.ewcheckboxGuardarColBusqueda.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcheckboxGuardarColBusqueda.AutoSize = true;
            this.ewcheckboxGuardarColBusqueda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxGuardarColBusqueda.Location = new System.Drawing.Point(7, 120);
            this.ewcheckboxGuardarColBusqueda.Name = "ewcheckboxGuardarColBusqueda";
            this.ewcheckboxGuardarColBusqueda.Size = new System.Drawing.Size(209, 21);
            this.ewcheckboxGuardarColBusqueda.TabIndex = 3;
            this.ewcheckboxGuardarColBusqueda.Text = "Guardar columna de búsqueda";
            this.ewcheckboxGuardarColBusqueda.UseVisualStyleBackColor = true;
            this.ewcheckboxGuardarColBusqueda.CheckedChanged += new System.EventHandler(this.ewcheckboxGuardarColBusqueda_CheckedChanged);
            // 
            // ewcheckboxMayus
            // 
            this.ewcheckboxMayus._DescripcionError = "";
            this.ewcheckboxMayus._DescripcionOpcional = null;
            this.ewcheckboxMayus._EditMode = false;
            this.ewcheckboxMayus._EsOpcionalConfigUser = false;
            this.ewcheckboxMayus._GuardarEnSettings = false;
            this.ewcheckboxMayus._OpcionConfiguracion = "wl_mayus";
            this.ewcheckboxMayus._PermitirConfigUser = true;
            this.ewcheckboxMayus._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxMayus._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxMayus._UsuarioPermiteConfigUser = false;
            this.ewcheckboxMayus.AutoSize = true;
            this.ewcheckboxMayus.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxMayus.Location = new System.Drawing.Point(7, 37);
            this.ewcheckboxMayus.Name = "ewcheckboxMayus";
            this.ewcheckboxMayus.Size = new System.Drawing.Size(236, 21);
            this.ewcheckboxMayus.TabIndex = 0;
            this.ewcheckboxMayus.Text = "&Diferenciar mayúsculas / minúsculas";
            this.ewcheckboxMayus.UseVisualStyleBackColor = true;
            this.ewcheckboxMayus.CheckedChanged += new System.EventHandler(this.ewcheckboxMayus_CheckedChanged);
            // 
            // ewcheckboxBusqInter
            // 
            this.ewcheckboxBusqInter._DescripcionError = "";
            this.ewcheckboxBusqInter._DescripcionOpcional = null;
            this.ewcheckboxBusqInter._EditMode = false;
            this.ewcheckboxBusqInter._EsOpcionalConfigUser = false;
            this.ewcheckboxBusqInter._GuardarEnSettings = false;
            this.ewcheckboxBusqInter._OpcionConfiguracion = "wl_interm";
            this.ewcheckboxBusqInter._PermitirConfigUser = true;
            this.ewcheckboxBusqInter._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxBusqInter._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxBusqInter._UsuarioPermiteConfigUser = false;
            this.ewcheckboxBusqInter.AutoSize = true;
            this.ewcheckboxBusqInter.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxBusqInter.Location = new System.Drawing.Point(7, 64);
            this.ewcheckboxBusqInter.Name = "ewcheckboxBusqInter";
            this.ewcheckboxBusqInter.Size = new System.Drawing.Size(274, 21);
            this.ewcheckboxBusqInter.TabIndex = 1;
            this.ewcheckboxBusqInter.Text = "Buscar por \'[ ] Contiene\' en filtros de texto";
            this.ewcheckboxBusqInter.UseVisualStyleBackColor = true;
            this.ewcheckboxBusqInter.CheckedChanged += new System.EventHandler(this.ewcheckboxBusqInter_CheckedChanged);
            // 
            // ewcheckboxFiltroAutomatico
            // 
            this.ewcheckboxFiltroAutomatico._DescripcionError = "";
            this.ewcheckboxFiltroAutomatico._DescripcionOpcional = null;
            this.ewcheckboxFiltroAutomatico._EditMode = false;
            this.ewcheckboxFiltroAutomatico._EsOpcionalConfigUser = false;
            this.ewcheckboxFiltroAutomatico._GuardarEnSettings = false;
            this.ewcheckboxFiltroAutomatico._OpcionConfiguracion = "";
            this.ewcheckboxFiltroAutomatico._PermitirConfigUser = true;
            this.ewcheckboxFiltroAutomatico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxFiltroAutomatico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxFiltroAutomatico._UsuarioPermiteConfigUser = false;
            this.ewcheckboxFiltroAutomatico.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcheckboxFiltroAutomatico.AutoEllipsis = true;
            this.ewcheckboxFiltroAutomatico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxFiltroAutomatico.Location = new System.Drawing.Point(7, 90);
            this.ewcheckboxFiltroAutomatico.Name = "ewcheckboxFiltroAutomatico";
            this.ewcheckboxFiltroAutomatico.Size = new System.Drawing.Size(311, 30);
            this.ewcheckboxFiltroAutomatico.TabIndex = 2;
            this.ewcheckboxFiltroAutomatico.Text = "Filtrar automáticamente en consulta avanzada";
            this.ewcheckboxFiltroAutomatico.UseVisualStyleBackColor = true;
            this.ewcheckboxFiltroAutomatico.CheckedChanged += new System.EventHandler(this.ewcheckboxFiltroAutomatico_CheckedChanged);
            // 
            // ewPanelTituloOpcionesSeleccionMultiple._Panel
            // 
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.AllowDrop = true;
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.Controls.Add(this.ewcheckboxSelTodosCap);
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.Controls.Add(this.ewbuttonDesmarcarTodo);
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.Name = "_Panel";
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.Size = new System.Drawing.Size(315, 116);
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.TabIndex = 1;
            this.ewPanelTituloOpcionesSeleccionMultiple._Titulo = "Selección múltiple";
            // 
            // ewPanelTituloOpcionesSeleccionMultiple
            // 
            this.ewPanelTituloOpcionesSeleccionMultiple.AllowDrop = true;
            this.ewPanelTituloOpcionesSeleccionMultiple.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloOpcionesSeleccionMultiple.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpcionesSeleccionMultiple.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpcionesSeleccionMultiple.Location = new System.Drawing.Point(0, 139);
            this.ewPanelTituloOpcionesSeleccionMultiple.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpcionesSeleccionMultiple.Name = "ewPanelTituloOpcionesSeleccionMultiple";
            this.ewPanelTituloOpcionesSeleccionMultiple.Size = new System.Drawing.Size(315, 116);
            this.ewPanelTituloOpcionesSeleccionMultiple.TabIndex = 15;
            // 
            // ewcheckboxSelTodosCap
            // 
            this.ewcheckboxSelTodosCap._DescripcionError = "";
            this.ewcheckboxSelTodosCap._DescripcionOpcional = null;
            this.ewcheckboxSelTodosCap._EditMode = false;
            this.ewcheckboxSelTodosCap._EsOpcionalConfigUser = false;
            this.ewcheckboxSelTodosCap._GuardarEnSettings = false;
            this.ewcheckboxSelTodosCap._OpcionConfiguracion = "";
            this.ewcheckboxSelTodosCap._PermitirConfigUser = true;
            this.ewcheckboxSelTodosCap._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxSelTodosCap._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxSelTodosCap._UsuarioPermiteConfigUser = false;
            this.ewcheckboxSelTodosCap.AutoSize = true;
            this.ewcheckboxSelTodosCap.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxSelTodosCap.Location = new System.Drawing.Point(7, 37);
            this.ewcheckboxSelTodosCap.Name = "ewcheckboxSelTodosCap";
            this.ewcheckboxSelTodosCap.Size = new System.Drawing.Size(211, 21);
            this.ewcheckboxSelTodosCap.TabIndex = 19;
            this.ewcheckboxSelTodosCap.Text = "Marcar/Desmarcar visualizados";
            this.ewcheckboxSelTodosCap.UseVisualStyleBackColor = true;
            this.ewcheckboxSelTodosCap.CheckedChanged += new System.EventHandler(this.ewcheckboxSelTodosCap_CheckedChanged);
            // 
            // ewbuttonDesmarcarTodo
            // 
            this.ewbuttonDesmarcarTodo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonDesmarcarTodo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonDesmarcarTodo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonDesmarcarTodo._Tooltip = "";
            this.ewbuttonDesmarcarTodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonDesmarcarTodo.Location = new System.Drawing.Point(7, 73);
            this.ewbuttonDesmarcarTodo.Name = "ewbuttonDesmarcarTodo";
            this.ewbuttonDesmarcarTodo.Size = new System.Drawing.Size(119, 38);
            this.ewbuttonDesmarcarTodo.TabIndex = 20;
            this.ewbuttonDesmarcarTodo.Text = "Desmarcar todos";
            this.ewbuttonDesmarcarTodo.UseVisualStyleBackColor = true;
            this.ewbuttonDesmarcarTodo.Click += new System.EventHandler(this.ewbuttonDesmarcarTodo_Click);
            // 
            // ewPanelTituloOpcionesOptimizacion._Panel
            // 
            this.ewPanelTituloOpcionesOptimizacion._Panel.Controls.Add(this.ewcheckboxOcultarRegistrosTotales);
            this.ewPanelTituloOpcionesOptimizacion._Panel.Controls.Add(this.ewcheckboxEjecutarFiltroDesdeBoton);
            this.ewPanelTituloOpcionesOptimizacion._Panel.Controls.Add(this.ewcheckboxMostrarExtensiones);
            this.ewPanelTituloOpcionesOptimizacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpcionesOptimizacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpcionesOptimizacion._Panel.Name = "_Panel";
            this.ewPanelTituloOpcionesOptimizacion._Panel.Size = new System.Drawing.Size(315, 110);
            this.ewPanelTituloOpcionesOptimizacion._Panel.TabIndex = 1;
            this.ewPanelTituloOpcionesOptimizacion._Titulo = "Opciones de optimización";
            // 
            // ewPanelTituloOpcionesOptimizacion
            // 
            this.ewPanelTituloOpcionesOptimizacion.AllowDrop = true;
            this.ewPanelTituloOpcionesOptimizacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloOpcionesOptimizacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpcionesOptimizacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpcionesOptimizacion.Location = new System.Drawing.Point(0, 255);
            this.ewPanelTituloOpcionesOptimizacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpcionesOptimizacion.Name = "ewPanelTituloOpcionesOptimizacion";
            this.ewPanelTituloOpcionesOptimizacion.Size = new System.Drawing.Size(315, 110);
            this.ewPanelTituloOpcionesOptimizacion.TabIndex = 16;
            // 
            // ewcheckboxOcultarRegistrosTotales
            // 
            this.ewcheckboxOcultarRegistrosTotales._DescripcionError = "";
            this.ewcheckboxOcultarRegistrosTotales._DescripcionOpcional = null;
            this.ewcheckboxOcultarRegistrosTotales._EditMode = false;
            this.ewcheckboxOcultarRegistrosTotales._EsOpcionalConfigUser = false;
            this.ewcheckboxOcultarRegistrosTotales._GuardarEnSettings = false;
            this.ewcheckboxOcultarRegistrosTotales._OpcionConfiguracion = "";
            this.ewcheckboxOcultarRegistrosTotales._PermitirConfigUser = true;
            this.ewcheckboxOcultarRegistrosTotales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxOcultarRegistrosTotales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxOcultarRegistrosTotales._UsuarioPermiteConfigUser = false;
            this.ewcheckboxOcultarRegistrosTotales.AutoSize = true;
            this.ewcheckboxOcultarRegistrosTotales.Checked = true;
            this.ewcheckboxOcultarRegistrosTotales.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckboxOcultarRegistrosTotales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxOcultarRegistrosTotales.Location = new System.Drawing.Point(7, 37);
            this.ewcheckboxOcultarRegistrosTotales.Name = "ewcheckboxOcultarRegistrosTotales";
            this.ewcheckboxOcultarRegistrosTotales.Size = new System.Drawing.Size(236, 21);
            this.ewcheckboxOcultarRegistrosTotales.TabIndex = 4;
            this.ewcheckboxOcultarRegistrosTotales.Text = "&Ocultar número de registros totales";
            this.ewcheckboxOcultarRegistrosTotales.UseVisualStyleBackColor = true;
            this.ewcheckboxOcultarRegistrosTotales.CheckedChanged += new System.EventHandler(this.ewcheckboxOcultarRegistrosTotales_CheckedChanged);
            // 
            // ewcheckboxEjecutarFiltroDesdeBoton
            // 
            this.ewcheckboxEjecutarFiltroDesdeBoton._DescripcionError = "";
            this.ewcheckboxEjecutarFiltroDesdeBoton._DescripcionOpcional = null;
            this.ewcheckboxEjecutarFiltroDesdeBoton._EditMode = false;
            this.ewcheckboxEjecutarFiltroDesdeBoton._EsOpcionalConfigUser = false;
            this.ewcheckboxEjecutarFiltroDesdeBoton._GuardarEnSettings = false;
            this.ewcheckboxEjecutarFiltroDesdeBoton._OpcionConfiguracion = "";
            this.ewcheckboxEjecutarFiltroDesdeBoton._PermitirConfigUser = true;
            this.ewcheckboxEjecutarFiltroDesdeBoton._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxEjecutarFiltroDesdeBoton._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxEjecutarFiltroDesdeBoton._UsuarioPermiteConfigUser = false;
            this.ewcheckboxEjecutarFiltroDesdeBoton.AutoSize = true;
            this.ewcheckboxEjecutarFiltroDesdeBoton.Checked = true;
            this.ewcheckboxEjecutarFiltroDesdeBoton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckboxEjecutarFiltroDesdeBoton.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxEjecutarFiltroDesdeBoton.Location = new System.Drawing.Point(7, 64);
            this.ewcheckboxEjecutarFiltroDesdeBoton.Name = "ewcheckboxEjecutarFiltroDesdeBoton";
            this.ewcheckboxEjecutarFiltroDesdeBoton.Size = new System.Drawing.Size(282, 21);
            this.ewcheckboxEjecutarFiltroDesdeBoton.TabIndex = 4;
            this.ewcheckboxEjecutarFiltroDesdeBoton.Text = "&Ejecutar filtro con botón Buscar/INTRO/TAB";
            this.ewcheckboxEjecutarFiltroDesdeBoton.UseVisualStyleBackColor = true;
            this.ewcheckboxEjecutarFiltroDesdeBoton.CheckedChanged += new System.EventHandler(this.ewcheckboxEjecutarFiltroDesdeBoton_CheckedChanged);
            // 
            // ewcheckboxMostrarExtensiones
            // 
            this.ewcheckboxMostrarExtensiones._DescripcionError = "";
            this.ewcheckboxMostrarExtensiones._DescripcionOpcional = null;
            this.ewcheckboxMostrarExtensiones._EditMode = false;
            this.ewcheckboxMostrarExtensiones._EsOpcionalConfigUser = false;
            this.ewcheckboxMostrarExtensiones._GuardarEnSettings = false;
            this.ewcheckboxMostrarExtensiones._OpcionConfiguracion = "";
            this.ewcheckboxMostrarExtensiones._PermitirConfigUser = true;
            this.ewcheckboxMostrarExtensiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxMostrarExtensiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxMostrarExtensiones._UsuarioPermiteConfigUser = false;
            this.ewcheckboxMostrarExtensiones.AutoSize = true;
            this.ewcheckboxMostrarExtensiones.Checked = true;
            this.ewcheckboxMostrarExtensiones.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckboxMostrarExtensiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxMostrarExtensiones.Location = new System.Drawing.Point(7, 90);
            this.ewcheckboxMostrarExtensiones.Name = "ewcheckboxMostrarExtensiones";
            this.ewcheckboxMostrarExtensiones.Size = new System.Drawing.Size(211, 21);
            this.ewcheckboxMostrarExtensiones.TabIndex = 4;
            this.ewcheckboxMostrarExtensiones.Text = "&Presentar información adicional";
            this.ewcheckboxMostrarExtensiones.UseVisualStyleBackColor = true;
            this.ewcheckboxMostrarExtensiones.CheckedChanged += new System.EventHandler(this.ewcheckboxMostrarExtensiones_CheckedChanged);
            // 
            // ewPanelTituloConfBrowser._Panel
            // 
            this.ewPanelTituloConfBrowser._Panel.Controls.Add(this.ewcheckboxNumeroFiltro);
            this.ewPanelTituloConfBrowser._Panel.Controls.Add(this.ewcheckboxPanelFlotante);
            this.ewPanelTituloConfBrowser._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloConfBrowser._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfBrowser._Panel.Name = "_Panel";
            this.ewPanelTituloConfBrowser._Panel.Size = new System.Drawing.Size(315, 103);
            this.ewPanelTituloConfBrowser._Panel.TabIndex = 1;
            this.ewPanelTituloConfBrowser._Titulo = "Opciones de presentación";
            // 
            // ewPanelTituloConfBrowser
            // 
            this.ewPanelTituloConfBrowser.AllowDrop = true;
            this.ewPanelTituloConfBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloConfBrowser.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConfBrowser.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloConfBrowser.Location = new System.Drawing.Point(0, 365);
            this.ewPanelTituloConfBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloConfBrowser.Name = "ewPanelTituloConfBrowser";
            this.ewPanelTituloConfBrowser.Size = new System.Drawing.Size(315, 103);
            this.ewPanelTituloConfBrowser.TabIndex = 18;
            // 
            // ewcheckboxNumeroFiltro
            // 
            this.ewcheckboxNumeroFiltro._DescripcionError = "";
            this.ewcheckboxNumeroFiltro._DescripcionOpcional = null;
            this.ewcheckboxNumeroFiltro._EditMode = false;
            this.ewcheckboxNumeroFiltro._EsOpcionalConfigUser = false;
            this.ewcheckboxNumeroFiltro._GuardarEnSettings = false;
            this.ewcheckboxNumeroFiltro._OpcionConfiguracion = "";
            this.ewcheckboxNumeroFiltro._PermitirConfigUser = true;
            this.ewcheckboxNumeroFiltro._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxNumeroFiltro._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxNumeroFiltro._UsuarioPermiteConfigUser = false;
            this.ewcheckboxNumeroFiltro.AutoSize = true;
            this.ewcheckboxNumeroFiltro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxNumeroFiltro.Location = new System.Drawing.Point(7, 65);
            this.ewcheckboxNumeroFiltro.Name = "ewcheckboxNumeroFiltro";
            this.ewcheckboxNumeroFiltro.Size = new System.Drawing.Size(265, 21);
            this.ewcheckboxNumeroFiltro.TabIndex = 6;
            this.ewcheckboxNumeroFiltro.Text = "Mostrar número en los filtros avanzados";
            this.ewcheckboxNumeroFiltro.UseVisualStyleBackColor = true;
            this.ewcheckboxNumeroFiltro.CheckedChanged += new System.EventHandler(this.ewcheckboxNumeroFiltro_CheckedChanged);
            // 
            // ewcheckboxPanelFlotante
            // 
            this.ewcheckboxPanelFlotante._DescripcionError = "";
            this.ewcheckboxPanelFlotante._DescripcionOpcional = null;
            this.ewcheckboxPanelFlotante._EditMode = false;
            this.ewcheckboxPanelFlotante._EsOpcionalConfigUser = false;
            this.ewcheckboxPanelFlotante._GuardarEnSettings = false;
            this.ewcheckboxPanelFlotante._OpcionConfiguracion = "";
            this.ewcheckboxPanelFlotante._PermitirConfigUser = true;
            this.ewcheckboxPanelFlotante._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxPanelFlotante._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxPanelFlotante._UsuarioPermiteConfigUser = false;
            this.ewcheckboxPanelFlotante.AutoSize = true;
            this.ewcheckboxPanelFlotante.Checked = true;
            this.ewcheckboxPanelFlotante.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckboxPanelFlotante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxPanelFlotante.Location = new System.Drawing.Point(7, 37);
            this.ewcheckboxPanelFlotante.Name = "ewcheckboxPanelFlotante";
            this.ewcheckboxPanelFlotante.Size = new System.Drawing.Size(106, 21);
            this.ewcheckboxPanelFlotante.TabIndex = 5;
            this.ewcheckboxPanelFlotante.Text = "Panel flotante";
            this.ewcheckboxPanelFlotante.UseVisualStyleBackColor = true;
            this.ewcheckboxPanelFlotante.CheckedChanged += new System.EventHandler(this.ewcheckboxPanelFlotante_CheckedChanged);
            // 
            // ewpanelOpcionesCap
            // 
            this.ewpanelOpcionesCap.Controls.Add(this.ewlabel3);
            this.ewpanelOpcionesCap.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelOpcionesCap.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOpcionesCap.Location = new System.Drawing.Point(0, 0);
            this.ewpanelOpcionesCap.Name = "ewpanelOpcionesCap";
            this.ewpanelOpcionesCap.Size = new System.Drawing.Size(292, 19);
            this.ewpanelOpcionesCap.TabIndex = 19;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoEllipsis = true;
            this.ewlabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(0, 0);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(292, 19);
            this.ewlabel3.TabIndex = 2;
            this.ewlabel3.Text = "Opciones";
            // 
            // tabPagePersonalizadas
            // 
            this.tabPagePersonalizadas.BackColor = System.Drawing.SystemColors.Control;
            this.tabPagePersonalizadas.Controls.Add(this.ewPanelTituloConsultasGuardadas);
            this.tabPagePersonalizadas.Controls.Add(this.ewpanelPersonalizadasCap);
            this.tabPagePersonalizadas.Location = new System.Drawing.Point(4, 4);
            this.tabPagePersonalizadas.Name = "tabPagePersonalizadas";
            this.tabPagePersonalizadas.Size = new System.Drawing.Size(292, 634);
            this.tabPagePersonalizadas.TabIndex = 2;
            this.tabPagePersonalizadas.Text = "Personalizadas";
            // 
            // ewPanelTituloConsultasGuardadas._Panel
            // 
            this.ewPanelTituloConsultasGuardadas._Panel.AllowDrop = true;
            this.ewPanelTituloConsultasGuardadas._Panel.Controls.Add(this.ewgridPersonalizadas);
            this.ewPanelTituloConsultasGuardadas._Panel.Controls.Add(this.ewpanel1);
            this.ewPanelTituloConsultasGuardadas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloConsultasGuardadas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloConsultasGuardadas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConsultasGuardadas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloConsultasGuardadas._Panel.Name = "_Panel";
            this.ewPanelTituloConsultasGuardadas._Panel.Size = new System.Drawing.Size(292, 615);
            this.ewPanelTituloConsultasGuardadas._Panel.TabIndex = 1;
            this.ewPanelTituloConsultasGuardadas._Titulo = "Consultas personalizadas";
            // 
            // ewPanelTituloConsultasGuardadas
            // 
            this.ewPanelTituloConsultasGuardadas.AllowDrop = true;
            this.ewPanelTituloConsultasGuardadas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConsultasGuardadas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloConsultasGuardadas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloConsultasGuardadas.Location = new System.Drawing.Point(0, 19);
            this.ewPanelTituloConsultasGuardadas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloConsultasGuardadas.Name = "ewPanelTituloConsultasGuardadas";
            this.ewPanelTituloConsultasGuardadas.Size = new System.Drawing.Size(292, 615);
            this.ewPanelTituloConsultasGuardadas.TabIndex = 14;
            // 
            // ewgridPersonalizadas
            // 
            this.ewgridPersonalizadas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPersonalizadas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridPersonalizadas._DescripcionOpcional = null;
            this.ewgridPersonalizadas._EditMode = false;
            this.ewgridPersonalizadas._EsOpcionalConfigUser = false;
            this.ewgridPersonalizadas._PermitirConfigUser = false;
            this.ewgridPersonalizadas._UsuarioPermiteConfigUser = false;
            this.ewgridPersonalizadas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPersonalizadas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridPersonalizadas.DefaultCellStyle = dataGridViewCellStyle3;
            this.ewgridPersonalizadas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridPersonalizadas.EnableHeadersVisualStyles = false;
            this.ewgridPersonalizadas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridPersonalizadas.Location = new System.Drawing.Point(0, 86);
            this.ewgridPersonalizadas.Name = "ewgridPersonalizadas";
            this.ewgridPersonalizadas.RowHeadersVisible = false;
            this.ewgridPersonalizadas.Size = new System.Drawing.Size(292, 529);
            this.ewgridPersonalizadas.TabIndex = 2;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewcomboboxConsultas);
            this.ewpanel1.Controls.Add(this.btManteConsultas);
            this.ewpanel1.Controls.Add(this.ewbuttonAplicarPersonalizada);
            this.ewpanel1.Controls.Add(this.ewbuttonRestaurarOriginal);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(292, 86);
            this.ewpanel1.TabIndex = 5;
            // 
            // ewcomboboxConsultas
            // 
            this.ewcomboboxConsultas._DescripcionError = "";
            this.ewcomboboxConsultas._DescripcionOpcional = null;
            this.ewcomboboxConsultas._EditMode = false;
            this.ewcomboboxConsultas._ErrorValidation = false;
            this.ewcomboboxConsultas._EsOpcionalConfigUser = false;
            this.ewcomboboxConsultas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxConsultas._PermitirConfigUser = true;
            this.ewcomboboxConsultas._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxConsultas._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxConsultas._UsuarioPermiteConfigUser = false;
            this.ewcomboboxConsultas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcomboboxConsultas.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxConsultas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxConsultas.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewcomboboxConsultas.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxConsultas.FormattingEnabled = true;
            this.ewcomboboxConsultas.Location = new System.Drawing.Point(122, 47);
            this.ewcomboboxConsultas.Name = "ewcomboboxConsultas";
            this.ewcomboboxConsultas.Size = new System.Drawing.Size(162, 24);
            this.ewcomboboxConsultas.TabIndex = 0;
            this.ewcomboboxConsultas.Visible = false;
            this.ewcomboboxConsultas.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxConsultas_SelectedIndexChanged);
            // 
            // btManteConsultas
            // 
            this.btManteConsultas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btManteConsultas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btManteConsultas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btManteConsultas._Tooltip = "Mantenimiento de consultas personalizadas";
            this.btManteConsultas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btManteConsultas.Image = ((System.Drawing.Image)(resources.GetObject("btManteConsultas.Image")));
            this.btManteConsultas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btManteConsultas.Location = new System.Drawing.Point(3, 41);
            this.btManteConsultas.Name = "btManteConsultas";
            this.btManteConsultas.Size = new System.Drawing.Size(27, 39);
            this.btManteConsultas.TabIndex = 1;
            this.btManteConsultas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btManteConsultas.UseVisualStyleBackColor = true;
            this.btManteConsultas.Click += new System.EventHandler(this.btManteConsultas_Click);
            // 
            // ewbuttonAplicarPersonalizada
            // 
            this.ewbuttonAplicarPersonalizada._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonAplicarPersonalizada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonAplicarPersonalizada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonAplicarPersonalizada._Tooltip = "Aplicar consulta seleccionada";
            this.ewbuttonAplicarPersonalizada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonAplicarPersonalizada.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonAplicarPersonalizada.Image")));
            this.ewbuttonAplicarPersonalizada.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbuttonAplicarPersonalizada.Location = new System.Drawing.Point(31, 41);
            this.ewbuttonAplicarPersonalizada.Name = "ewbuttonAplicarPersonalizada";
            this.ewbuttonAplicarPersonalizada.Size = new System.Drawing.Size(27, 39);
            this.ewbuttonAplicarPersonalizada.TabIndex = 3;
            this.ewbuttonAplicarPersonalizada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewbuttonAplicarPersonalizada.UseVisualStyleBackColor = true;
            this.ewbuttonAplicarPersonalizada.Click += new System.EventHandler(this.ewbuttonAplicarPersonalizada_Click);
            // 
            // ewbuttonRestaurarOriginal
            // 
            this.ewbuttonRestaurarOriginal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonRestaurarOriginal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonRestaurarOriginal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonRestaurarOriginal._Tooltip = "Restaurar consulta original";
            this.ewbuttonRestaurarOriginal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonRestaurarOriginal.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonRestaurarOriginal.Image")));
            this.ewbuttonRestaurarOriginal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbuttonRestaurarOriginal.Location = new System.Drawing.Point(59, 41);
            this.ewbuttonRestaurarOriginal.Name = "ewbuttonRestaurarOriginal";
            this.ewbuttonRestaurarOriginal.Size = new System.Drawing.Size(27, 39);
            this.ewbuttonRestaurarOriginal.TabIndex = 4;
            this.ewbuttonRestaurarOriginal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewbuttonRestaurarOriginal.UseVisualStyleBackColor = true;
            this.ewbuttonRestaurarOriginal.Click += new System.EventHandler(this.ewbuttonRestaurarOriginal_Click);
            // 
            // ewpanelPersonalizadasCap
            // 
            this.ewpanelPersonalizadasCap.Controls.Add(this.ewlabel4);
            this.ewpanelPersonalizadasCap.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelPersonalizadasCap.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPersonalizadasCap.Location = new System.Drawing.Point(0, 0);
            this.ewpanelPersonalizadasCap.Name = "ewpanelPersonalizadasCap";
            this.ewpanelPersonalizadasCap.Size = new System.Drawing.Size(292, 19);
            this.ewpanelPersonalizadasCap.TabIndex = 19;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoEllipsis = true;
            this.ewlabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(0, 0);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(292, 19);
            this.ewlabel4.TabIndex = 2;
            this.ewlabel4.Text = "Personalizadas";
            // 
            // ewFlowLayoutPanelButtonsPanels
            // 
            this.ewFlowLayoutPanelButtonsPanels.Controls.Add(this.ewbuttonAvanzadas);
            this.ewFlowLayoutPanelButtonsPanels.Controls.Add(this.ewbuttonOpciones);
            this.ewFlowLayoutPanelButtonsPanels.Controls.Add(this.ewbuttonPersonalizadas);
            this.ewFlowLayoutPanelButtonsPanels.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewFlowLayoutPanelButtonsPanels.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanelButtonsPanels.Name = "ewFlowLayoutPanelButtonsPanels";
            this.ewFlowLayoutPanelButtonsPanels.Size = new System.Drawing.Size(31, 666);
            this.ewFlowLayoutPanelButtonsPanels.TabIndex = 23;
            // 
            // ewbuttonAvanzadas
            // 
            this.ewbuttonAvanzadas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonAvanzadas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonAvanzadas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonAvanzadas._Tooltip = "Consulta avanzada";
            this.ewbuttonAvanzadas.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewbuttonAvanzadas.Location = new System.Drawing.Point(3, 3);
            this.ewbuttonAvanzadas.Name = "ewbuttonAvanzadas";
            this.ewbuttonAvanzadas.Size = new System.Drawing.Size(32, 80);
            this.ewbuttonAvanzadas.TabIndex = 2;
            this.ewbuttonAvanzadas.TabStop = false;
            this.ewbuttonAvanzadas.Text = "Avanzada";
            this.ewbuttonAvanzadas.Click += new System.EventHandler(this.ewbuttonAvanzadas_Click);
            this.ewbuttonAvanzadas.MouseEnter += new System.EventHandler(this.buttonpanel_MouseEnter);
            this.ewbuttonAvanzadas.MouseLeave += new System.EventHandler(this.buttonpanel_MouseLeave);
            this.ewbuttonAvanzadas.Controls.Add(this.pictureIconoVerdeGris);
            // 
            // ewbuttonOpciones
            // 
            this.ewbuttonOpciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonOpciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonOpciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonOpciones._Tooltip = "Opciones";
            this.ewbuttonOpciones.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewbuttonOpciones.Location = new System.Drawing.Point(3, 89);
            this.ewbuttonOpciones.Name = "ewbuttonOpciones";
            this.ewbuttonOpciones.Size = new System.Drawing.Size(32, 80);
            this.ewbuttonOpciones.TabIndex = 0;
            this.ewbuttonOpciones.TabStop = false;
            this.ewbuttonOpciones.Text = "Opciones";
            this.ewbuttonOpciones.Click += new System.EventHandler(this.ewbuttonOpciones_Click);
            this.ewbuttonOpciones.MouseEnter += new System.EventHandler(this.buttonpanel_MouseEnter);
            this.ewbuttonOpciones.MouseLeave += new System.EventHandler(this.buttonpanel_MouseLeave);
            // 
            // ewbuttonPersonalizadas
            // 
            this.ewbuttonPersonalizadas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonPersonalizadas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonPersonalizadas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonPersonalizadas._Tooltip = "Consultas personalizadas";
            this.ewbuttonPersonalizadas.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewbuttonPersonalizadas.Location = new System.Drawing.Point(3, 175);
            this.ewbuttonPersonalizadas.Name = "ewbuttonPersonalizadas";
            this.ewbuttonPersonalizadas.Size = new System.Drawing.Size(32, 100);
            this.ewbuttonPersonalizadas.TabIndex = 1;
            this.ewbuttonPersonalizadas.TabStop = false;
            this.ewbuttonPersonalizadas.Text = "Personalizadas";
            this.ewbuttonPersonalizadas.UseVisualStyleBackColor = true;
            this.ewbuttonPersonalizadas.Click += new System.EventHandler(this.ewbuttonPersonalizadas_Click);
            this.ewbuttonPersonalizadas.MouseEnter += new System.EventHandler(this.buttonpanel_MouseEnter);
            this.ewbuttonPersonalizadas.MouseLeave += new System.EventHandler(this.buttonpanel_MouseLeave);
            // 
            // BrowserUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ewsplitBrowserPropsExt);
            this.Controls.Add(this.ewpanelPanels);
            this.Controls.Add(this.ewFlowLayoutPanelButtonsPanels);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "BrowserUserControl";
            this.Size = new System.Drawing.Size(1173, 666);
            this.Resize += new System.EventHandler(this.BrowserUserControl_Resize);
            this.ewsplitBrowserPropsExt.Panel1.ResumeLayout(false);
            this.ewsplitBrowserPropsExt.Panel1.PerformLayout();
            this.ewsplitBrowserPropsExt.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitBrowserPropsExt)).EndInit();
            this.ewsplitBrowserPropsExt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewdataGridViewDades)).EndInit();
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewpanelCabecera.PerformLayout();
            this.ewpanelPanels.ResumeLayout(false);
            this.ewtabcontrolPanels.ResumeLayout(false);
            this.tabPageFiltros.ResumeLayout(false);
            this.ewPanelTituloFiltros._Panel.ResumeLayout(false);
            this.ewPanelTituloFiltros.ResumeLayout(false);
            this.ewpanelFiltrosPie.ResumeLayout(false);
            this.ewpanelFiltrosCap.ResumeLayout(false);
            this.tabPageOpciones.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelTituloOpciones._Panel.ResumeLayout(false);
            this.ewPanelTituloOpciones._Panel.PerformLayout();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.ResumeLayout(false);
            this.ewPanelTituloOpcionesSeleccionMultiple._Panel.PerformLayout();
            this.ewPanelTituloOpcionesSeleccionMultiple.ResumeLayout(false);
            this.ewPanelTituloOpcionesOptimizacion._Panel.ResumeLayout(false);
            this.ewPanelTituloOpcionesOptimizacion._Panel.PerformLayout();
            this.ewPanelTituloOpcionesOptimizacion.ResumeLayout(false);
            this.ewPanelTituloConfBrowser._Panel.ResumeLayout(false);
            this.ewPanelTituloConfBrowser._Panel.PerformLayout();
            this.ewPanelTituloConfBrowser.ResumeLayout(false);
            this.ewpanelOpcionesCap.ResumeLayout(false);
            this.tabPagePersonalizadas.ResumeLayout(false);
            this.ewPanelTituloConsultasGuardadas._Panel.ResumeLayout(false);
            this.ewPanelTituloConsultasGuardadas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPersonalizadas)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanelPersonalizadasCap.ResumeLayout(false);
            this.ewFlowLayoutPanelButtonsPanels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureIconoVerdeGris)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Controles obligatorios
        private brinoria.objetos.ewLine ewLineBottom;
        private System.Windows.Forms.PictureBox pictureIconoVerdeGris;
        #endregion
    }
}
