namespace brinoria.formul.Forms
{
    public partial class Browser
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Browser));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            brinoria.formul.Clases.Configuracion configuracion2 = new brinoria.formul.Clases.Configuracion();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            ewpictureboxLupa = new brinoria.objetos.ewpicturebox();
            buttonPlegar = new brinoria.objetos.ewbutton();
            splitContainer2 = new System.Windows.Forms.SplitContainer();
            ewbuttonVer = new brinoria.objetos.ewbutton();
            ewbuttonEditar = new brinoria.objetos.ewbutton();
            ewbNuevo = new brinoria.objetos.ewbutton();
            btFiltros = new brinoria.objetos.ewbutton();
            ewLine1 = new brinoria.objetos.ewLine();
            ewpictureboxOpciones = new brinoria.objetos.ewpicturebox();
            splitContainer3 = new System.Windows.Forms.SplitContainer();
            ewcheckboxMostrarExtensiones = new brinoria.objetos.ewcheckbox();
            ewcheckboxMayus = new brinoria.objetos.ewcheckbox();
            ewcheckboxBusqInter = new brinoria.objetos.ewcheckbox();
            ewcheckboxFiltroAutomatico = new brinoria.objetos.ewcheckbox();
            ewcheckboxMarcar = new brinoria.objetos.ewcheckbox();
            ewbuttonReset = new brinoria.objetos.ewbutton();
            ewbuttonFiltro = new brinoria.objetos.ewbutton();
            ewlabelOpciones = new brinoria.objetos.ewlabel();
            ewpanelConsultas = new brinoria.objetos.ewpanel();
            ewLine2 = new brinoria.objetos.ewLine();
            ewlabelConsultas = new brinoria.objetos.ewlabel();
            btManteConsultas = new brinoria.objetos.ewbutton();
            ewcomboboxConsultas = new brinoria.objetos.ewcombobox();
            ewLabelTitulo = new brinoria.objetos.ewlabel();
            ewsplitBrowserPropsExt = new brinoria.objetos.ewsplitcontainer();
            ewdataGridViewDades = new brinoria.objetos.ewgrid();
            ewbuttonRestablecerColumnas = new brinoria.objetos.ewbutton();
            ewbuttonKeysInfo = new brinoria.objetos.ewbutton();
            ewtextboxStatus = new brinoria.objetos.ewtextbox();
            ewpanelCabecera = new brinoria.objetos.ewpanel();
            ewlabelTitolSeleccionar = new brinoria.objetos.ewlabel();
            ewcheckboxSelTodosCap = new brinoria.objetos.ewcheckbox();
            ewbuttonResetCabecera = new brinoria.objetos.ewbutton();
            ewlabel2 = new brinoria.objetos.ewlabel();
            ewlabelMostrando = new brinoria.objetos.ewlabel();
            ewLineBottom = new brinoria.objetos.ewLine();
            ewLineSplit = new brinoria.objetos.ewLine();
            ewTabControlExtensiones = new brinoria.objetos.ewtabcontrol();
            dataRepeater1 = new Microsoft.VisualBasic.PowerPacks.DataRepeater();
            btImprimir1 = new brinoria.botones.Clases.btImprimir();
            ewlabelTitolPan = new brinoria.objetos.ewlabel();
            ewbuttonRefrescar = new brinoria.objetos.ewbutton();
            ewbuttonImagen = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ewpictureboxLupa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer2)).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ewpictureboxOpciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer3)).BeginInit();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            ewpanelConsultas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ewsplitBrowserPropsExt)).BeginInit();
            ewsplitBrowserPropsExt.Panel1.SuspendLayout();
            ewsplitBrowserPropsExt.Panel2.SuspendLayout();
            ewsplitBrowserPropsExt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ewdataGridViewDades)).BeginInit();
            ewpanelCabecera.SuspendLayout();
            SuspendLayout();
            // 
            // btDocCancelar1
            // 
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btDocCancelar1.Image = (System.Drawing.Image)resources.GetObject("btDocCancelar1.Image");
            btDocCancelar1.Location = new System.Drawing.Point(808, 702);
            btDocCancelar1.Click += new System.EventHandler(btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            btSalir1.Image = (System.Drawing.Image)resources.GetObject("btSalir1.Image");
            btSalir1.Location = new System.Drawing.Point(182, 220);
            btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btDocAceptar1.Image = (System.Drawing.Image)resources.GetObject("btDocAceptar1.Image");
            btDocAceptar1.Location = new System.Drawing.Point(686, 702);
            btDocAceptar1.Click += new System.EventHandler(btDocAceptar1_Click);
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.AutoScroll = true;
            splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            splitContainer1.Panel1.Controls.Add(ewpictureboxLupa);
            splitContainer1.Panel1.Controls.Add(buttonPlegar);
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            splitContainer1.Panel1.Controls.Add(ewpanelConsultas);
            splitContainer1.Panel1.Controls.Add(ewLabelTitulo);
            splitContainer1.Panel1MinSize = 24;
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(ewsplitBrowserPropsExt);
            splitContainer1.Panel2.Controls.Add(dataRepeater1);
            splitContainer1.Size = new System.Drawing.Size(931, 696);
            splitContainer1.SplitterDistance = 246;
            splitContainer1.TabIndex = 9;
            splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(splitContainer1_SplitterMoved);
            // 
            // ewpictureboxLupa
            // 
            ewpictureboxLupa.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpictureboxLupa.Location = new System.Drawing.Point(3, 5);
            ewpictureboxLupa.Name = "ewpictureboxLupa";
            ewpictureboxLupa.Size = new System.Drawing.Size(22, 22);
            ewpictureboxLupa.TabIndex = 7;
            ewpictureboxLupa.TabStop = false;
            ewpictureboxLupa.Visible = false;
            // 
            // buttonPlegar
            // 
            buttonPlegar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            buttonPlegar._PropiedadesDeEstilos._AplicarEstilos = false;
            buttonPlegar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            buttonPlegar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            buttonPlegar._Tooltip = "Esconder panel de filtros (Ctrl+H)";
            buttonPlegar.FlatAppearance.BorderSize = 0;
            buttonPlegar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonPlegar.Font = new System.Drawing.Font("Arial", 9.5F);
            buttonPlegar.Location = new System.Drawing.Point(203, -1);
            buttonPlegar.Name = "buttonPlegar";
            buttonPlegar.Size = new System.Drawing.Size(32, 32);
            buttonPlegar.TabIndex = 5;
            buttonPlegar.UseVisualStyleBackColor = false;
            buttonPlegar.Click += new System.EventHandler(buttonPlegar_Click);
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer2.IsSplitterFixed = true;
            splitContainer2.Location = new System.Drawing.Point(0, 82);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.AutoScroll = true;
            splitContainer2.Panel1.Controls.Add(ewbuttonVer);
            splitContainer2.Panel1.Controls.Add(ewbuttonEditar);
            splitContainer2.Panel1.Controls.Add(ewbNuevo);
            splitContainer2.Panel1.Controls.Add(btFiltros);
            splitContainer2.Panel1.Margin = new System.Windows.Forms.Padding(0, 100, 0, 0);
            splitContainer2.Panel1.Resize += new System.EventHandler(splitContainer2_Panel1_Resize);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(ewLine1);
            splitContainer2.Panel2.Controls.Add(ewpictureboxOpciones);
            splitContainer2.Panel2.Controls.Add(splitContainer3);
            splitContainer2.Panel2.Controls.Add(ewlabelOpciones);
            splitContainer2.Size = new System.Drawing.Size(244, 612);
            splitContainer2.SplitterDistance = 406;
            splitContainer2.TabIndex = 0;
            // 
            // ewbuttonVer
            // 
            ewbuttonVer._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewbuttonVer._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            ewbuttonVer._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            ewbuttonVer._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            ewbuttonVer._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            ewbuttonVer._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            ewbuttonVer._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            ewbuttonVer._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            ewbuttonVer._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            ewbuttonVer._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewbuttonVer._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewbuttonVer._Tooltip = "Mostrar panel de filtros (Ctrl+F)";
            ewbuttonVer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ewbuttonVer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewbuttonVer.Location = new System.Drawing.Point(2, 247);
            ewbuttonVer.Name = "ewbuttonVer";
            ewbuttonVer.Size = new System.Drawing.Size(75, 75);
            ewbuttonVer.TabIndex = 13;
            ewbuttonVer.Text = "&Ver";
            ewbuttonVer.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            ewbuttonVer.UseVisualStyleBackColor = true;
            ewbuttonVer.Click += new System.EventHandler(ewbuttonVer_Click);
            // 
            // ewbuttonEditar
            // 
            ewbuttonEditar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewbuttonEditar._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            ewbuttonEditar._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            ewbuttonEditar._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            ewbuttonEditar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            ewbuttonEditar._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            ewbuttonEditar._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            ewbuttonEditar._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            ewbuttonEditar._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            ewbuttonEditar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewbuttonEditar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewbuttonEditar._Tooltip = "Mostrar panel de filtros (Ctrl+F)";
            ewbuttonEditar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ewbuttonEditar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewbuttonEditar.Location = new System.Drawing.Point(2, 166);
            ewbuttonEditar.Name = "ewbuttonEditar";
            ewbuttonEditar.Size = new System.Drawing.Size(75, 75);
            ewbuttonEditar.TabIndex = 12;
            ewbuttonEditar.Text = "&Editar";
            ewbuttonEditar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            ewbuttonEditar.UseVisualStyleBackColor = true;
            ewbuttonEditar.Click += new System.EventHandler(ewbuttonEditar_Click);
            // 
            // ewbNuevo
            // 
            ewbNuevo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewbNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            ewbNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            ewbNuevo._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            ewbNuevo._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            ewbNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            ewbNuevo._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            ewbNuevo._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            ewbNuevo._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            ewbNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewbNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewbNuevo._Tooltip = "Mostrar panel de filtros (Ctrl+F)";
            ewbNuevo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ewbNuevo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewbNuevo.Location = new System.Drawing.Point(2, 85);
            ewbNuevo.Name = "ewbNuevo";
            ewbNuevo.Size = new System.Drawing.Size(75, 75);
            ewbNuevo.TabIndex = 11;
            ewbNuevo.Text = "&Nuevo";
            ewbNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            ewbNuevo.UseVisualStyleBackColor = true;
            ewbNuevo.Click += new System.EventHandler(ewbNuevo_Click);
            // 
            // btFiltros
            // 
            btFiltros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btFiltros._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            btFiltros._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            btFiltros._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            btFiltros._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            btFiltros._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            btFiltros._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            btFiltros._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            btFiltros._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            btFiltros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            btFiltros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            btFiltros._Tooltip = "Mostrar panel de filtros (Ctrl+F)";
            btFiltros.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btFiltros.Location = new System.Drawing.Point(2, 4);
            btFiltros.Name = "btFiltros";
            btFiltros.Size = new System.Drawing.Size(75, 75);
            btFiltros.TabIndex = 10;
            btFiltros.Text = "&Filtros";
            btFiltros.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btFiltros.UseVisualStyleBackColor = true;
            btFiltros.Click += new System.EventHandler(btFiltros_Click);
            // 
            // ewLine1
            // 
            ewLine1.BackColor = System.Drawing.Color.DarkGray;
            ewLine1.Dock = System.Windows.Forms.DockStyle.Top;
            ewLine1.Location = new System.Drawing.Point(0, 26);
            ewLine1.Name = "ewLine1";
            ewLine1.Size = new System.Drawing.Size(244, 1);
            ewLine1.TabIndex = 15;
            // 
            // ewpictureboxOpciones
            // 
            ewpictureboxOpciones.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpictureboxOpciones.Location = new System.Drawing.Point(3, 0);
            ewpictureboxOpciones.Name = "ewpictureboxOpciones";
            ewpictureboxOpciones.Size = new System.Drawing.Size(22, 22);
            ewpictureboxOpciones.TabIndex = 14;
            ewpictureboxOpciones.TabStop = false;
            ewpictureboxOpciones.Visible = false;
            // 
            // splitContainer3
            // 
            splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer3.IsSplitterFixed = true;
            splitContainer3.Location = new System.Drawing.Point(0, 26);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            splitContainer3.Panel1.Controls.Add(ewcheckboxMostrarExtensiones);
            splitContainer3.Panel1.Controls.Add(ewcheckboxMayus);
            splitContainer3.Panel1.Controls.Add(ewcheckboxBusqInter);
            splitContainer3.Panel1.Controls.Add(ewcheckboxFiltroAutomatico);
            splitContainer3.Panel1.Controls.Add(ewcheckboxMarcar);
            splitContainer3.Panel1.Resize += new System.EventHandler(splitContainer3_Panel1_Resize);
            // 
            // splitContainer3.Panel2
            // 
            splitContainer3.Panel2.Controls.Add(ewbuttonReset);
            splitContainer3.Panel2.Controls.Add(ewbuttonFiltro);
            splitContainer3.Size = new System.Drawing.Size(244, 176);
            splitContainer3.SplitterDistance = 126;
            splitContainer3.TabIndex = 13;
            // 
            // ewcheckboxMostrarExtensiones
            // 
            ewcheckboxMostrarExtensiones._DescripcionError = "";
            ewcheckboxMostrarExtensiones._DescripcionOpcional = null;
            ewcheckboxMostrarExtensiones._EditMode = false;
            ewcheckboxMostrarExtensiones._EsOpcionalConfigUser = false;
            ewcheckboxMostrarExtensiones._GuardarEnSettings = false;
            ewcheckboxMostrarExtensiones._OpcionConfiguracion = "";
            ewcheckboxMostrarExtensiones._PermitirConfigUser = true;
            ewcheckboxMostrarExtensiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewcheckboxMostrarExtensiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewcheckboxMostrarExtensiones._UsuarioPermiteConfigUser = false;
            ewcheckboxMostrarExtensiones.AutoEllipsis = true;
            ewcheckboxMostrarExtensiones.Checked = true;
            ewcheckboxMostrarExtensiones.CheckState = System.Windows.Forms.CheckState.Checked;
            ewcheckboxMostrarExtensiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcheckboxMostrarExtensiones.Location = new System.Drawing.Point(6, 103);
            ewcheckboxMostrarExtensiones.Name = "ewcheckboxMostrarExtensiones";
            ewcheckboxMostrarExtensiones.Size = new System.Drawing.Size(240, 19);
            ewcheckboxMostrarExtensiones.TabIndex = 4;
            ewcheckboxMostrarExtensiones.Text = "&Presentar información adicional";
            ewcheckboxMostrarExtensiones.UseVisualStyleBackColor = true;
            ewcheckboxMostrarExtensiones.CheckedChanged += new System.EventHandler(ewcheckboxMostrarExtensiones_CheckedChanged);
            // 
            // ewcheckboxMayus
            // 
            ewcheckboxMayus._DescripcionError = "";
            ewcheckboxMayus._DescripcionOpcional = null;
            ewcheckboxMayus._EditMode = false;
            ewcheckboxMayus._EsOpcionalConfigUser = false;
            ewcheckboxMayus._GuardarEnSettings = false;
            ewcheckboxMayus._OpcionConfiguracion = "wl_mayus";
            ewcheckboxMayus._PermitirConfigUser = true;
            ewcheckboxMayus._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewcheckboxMayus._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewcheckboxMayus._UsuarioPermiteConfigUser = false;
            ewcheckboxMayus.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcheckboxMayus.Location = new System.Drawing.Point(6, 9);
            ewcheckboxMayus.Name = "ewcheckboxMayus";
            ewcheckboxMayus.Size = new System.Drawing.Size(240, 19);
            ewcheckboxMayus.TabIndex = 0;
            ewcheckboxMayus.Text = "&Diferenciar mayúsculas / minúsculas";
            ewcheckboxMayus.UseVisualStyleBackColor = true;
            ewcheckboxMayus.CheckedChanged += new System.EventHandler(ewcheckboxMayus_CheckedChanged);
            // 
            // ewcheckboxBusqInter
            // 
            ewcheckboxBusqInter._DescripcionError = "";
            ewcheckboxBusqInter._DescripcionOpcional = null;
            ewcheckboxBusqInter._EditMode = false;
            ewcheckboxBusqInter._EsOpcionalConfigUser = false;
            ewcheckboxBusqInter._GuardarEnSettings = false;
            ewcheckboxBusqInter._OpcionConfiguracion = "wl_interm";
            ewcheckboxBusqInter._PermitirConfigUser = true;
            ewcheckboxBusqInter._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewcheckboxBusqInter._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewcheckboxBusqInter._UsuarioPermiteConfigUser = false;
            ewcheckboxBusqInter.AutoEllipsis = true;
            ewcheckboxBusqInter.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcheckboxBusqInter.Location = new System.Drawing.Point(6, 34);
            ewcheckboxBusqInter.Name = "ewcheckboxBusqInter";
            ewcheckboxBusqInter.Size = new System.Drawing.Size(240, 19);
            ewcheckboxBusqInter.TabIndex = 1;
            ewcheckboxBusqInter.Text = "Búsqueda in&termedia";
            ewcheckboxBusqInter.UseVisualStyleBackColor = true;
            ewcheckboxBusqInter.CheckedChanged += new System.EventHandler(ewcheckboxBusqInter_CheckedChanged);
            // 
            // ewcheckboxFiltroAutomatico
            // 
            ewcheckboxFiltroAutomatico._DescripcionError = "";
            ewcheckboxFiltroAutomatico._DescripcionOpcional = null;
            ewcheckboxFiltroAutomatico._EditMode = false;
            ewcheckboxFiltroAutomatico._EsOpcionalConfigUser = false;
            ewcheckboxFiltroAutomatico._GuardarEnSettings = false;
            ewcheckboxFiltroAutomatico._OpcionConfiguracion = "";
            ewcheckboxFiltroAutomatico._PermitirConfigUser = true;
            ewcheckboxFiltroAutomatico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewcheckboxFiltroAutomatico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewcheckboxFiltroAutomatico._UsuarioPermiteConfigUser = false;
            ewcheckboxFiltroAutomatico.AutoEllipsis = true;
            ewcheckboxFiltroAutomatico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcheckboxFiltroAutomatico.Location = new System.Drawing.Point(6, 58);
            ewcheckboxFiltroAutomatico.Name = "ewcheckboxFiltroAutomatico";
            ewcheckboxFiltroAutomatico.Size = new System.Drawing.Size(240, 19);
            ewcheckboxFiltroAutomatico.TabIndex = 2;
            ewcheckboxFiltroAutomatico.Text = "Filtrar a&utomáticamente";
            ewcheckboxFiltroAutomatico.UseVisualStyleBackColor = true;
            ewcheckboxFiltroAutomatico.CheckedChanged += new System.EventHandler(ewcheckboxFiltroAutomatico_CheckedChanged);
            // 
            // ewcheckboxMarcar
            // 
            ewcheckboxMarcar._DescripcionError = "";
            ewcheckboxMarcar._DescripcionOpcional = null;
            ewcheckboxMarcar._EditMode = false;
            ewcheckboxMarcar._EsOpcionalConfigUser = false;
            ewcheckboxMarcar._GuardarEnSettings = false;
            ewcheckboxMarcar._OpcionConfiguracion = "";
            ewcheckboxMarcar._PermitirConfigUser = true;
            ewcheckboxMarcar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewcheckboxMarcar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewcheckboxMarcar._UsuarioPermiteConfigUser = false;
            ewcheckboxMarcar.AutoEllipsis = true;
            ewcheckboxMarcar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcheckboxMarcar.Location = new System.Drawing.Point(6, 81);
            ewcheckboxMarcar.Name = "ewcheckboxMarcar";
            ewcheckboxMarcar.Size = new System.Drawing.Size(240, 19);
            ewcheckboxMarcar.TabIndex = 3;
            ewcheckboxMarcar.Text = "&Marcar/Desmarcar todo";
            ewcheckboxMarcar.UseVisualStyleBackColor = true;
            ewcheckboxMarcar.CheckedChanged += new System.EventHandler(ewcheckboxMarcar_CheckedChanged_1);
            // 
            // ewbuttonReset
            // 
            ewbuttonReset._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewbuttonReset._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewbuttonReset._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewbuttonReset._Tooltip = "";
            ewbuttonReset.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewbuttonReset.Location = new System.Drawing.Point(105, 4);
            ewbuttonReset.Name = "ewbuttonReset";
            ewbuttonReset.Size = new System.Drawing.Size(97, 36);
            ewbuttonReset.TabIndex = 15;
            ewbuttonReset.Text = "Bo&rrar filtros";
            ewbuttonReset.UseVisualStyleBackColor = true;
            ewbuttonReset.Click += new System.EventHandler(ewbuttonReset_Click);
            // 
            // ewbuttonFiltro
            // 
            ewbuttonFiltro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewbuttonFiltro._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewbuttonFiltro._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewbuttonFiltro._Tooltip = "";
            ewbuttonFiltro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewbuttonFiltro.Location = new System.Drawing.Point(2, 4);
            ewbuttonFiltro.Name = "ewbuttonFiltro";
            ewbuttonFiltro.Size = new System.Drawing.Size(97, 36);
            ewbuttonFiltro.TabIndex = 14;
            ewbuttonFiltro.Text = "Aplicar &filtros";
            ewbuttonFiltro.UseVisualStyleBackColor = true;
            ewbuttonFiltro.Click += new System.EventHandler(ewbuttonFiltro_Click);
            // 
            // ewlabelOpciones
            // 
            ewlabelOpciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelOpciones._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(105, 176, 144);
            ewlabelOpciones.Dock = System.Windows.Forms.DockStyle.Top;
            ewlabelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelOpciones.ForeColor = System.Drawing.Color.FromArgb(105, 176, 144);
            ewlabelOpciones.Location = new System.Drawing.Point(0, 0);
            ewlabelOpciones.Name = "ewlabelOpciones";
            ewlabelOpciones.Size = new System.Drawing.Size(244, 26);
            ewlabelOpciones.TabIndex = 12;
            ewlabelOpciones.Text = "Opciones";
            ewlabelOpciones.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewpanelConsultas
            // 
            ewpanelConsultas.Controls.Add(ewLine2);
            ewpanelConsultas.Controls.Add(ewlabelConsultas);
            ewpanelConsultas.Controls.Add(btManteConsultas);
            ewpanelConsultas.Controls.Add(ewcomboboxConsultas);
            ewpanelConsultas.Dock = System.Windows.Forms.DockStyle.Top;
            ewpanelConsultas.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelConsultas.Location = new System.Drawing.Point(0, 32);
            ewpanelConsultas.Name = "ewpanelConsultas";
            ewpanelConsultas.Size = new System.Drawing.Size(244, 50);
            ewpanelConsultas.TabIndex = 8;
            // 
            // ewLine2
            // 
            ewLine2.BackColor = System.Drawing.Color.DarkGray;
            ewLine2.Dock = System.Windows.Forms.DockStyle.Bottom;
            ewLine2.Location = new System.Drawing.Point(0, 49);
            ewLine2.Name = "ewLine2";
            ewLine2.Size = new System.Drawing.Size(244, 1);
            ewLine2.TabIndex = 16;
            // 
            // ewlabelConsultas
            // 
            ewlabelConsultas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelConsultas._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(105, 176, 144);
            ewlabelConsultas.AutoSize = true;
            ewlabelConsultas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelConsultas.ForeColor = System.Drawing.Color.FromArgb(105, 176, 144);
            ewlabelConsultas.Location = new System.Drawing.Point(3, 3);
            ewlabelConsultas.Name = "ewlabelConsultas";
            ewlabelConsultas.Size = new System.Drawing.Size(131, 17);
            ewlabelConsultas.TabIndex = 13;
            ewlabelConsultas.Text = "Consultas guardadas";
            ewlabelConsultas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btManteConsultas
            // 
            btManteConsultas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btManteConsultas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            btManteConsultas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            btManteConsultas._Tooltip = "Mantenimiento de consultas de browsers";
            btManteConsultas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btManteConsultas.Font = new System.Drawing.Font("Arial", 9.5F);
            btManteConsultas.Image = (System.Drawing.Image)resources.GetObject("btManteConsultas.Image");
            btManteConsultas.Location = new System.Drawing.Point(200, 4);
            btManteConsultas.Name = "btManteConsultas";
            btManteConsultas.Size = new System.Drawing.Size(41, 41);
            btManteConsultas.TabIndex = 1;
            btManteConsultas.UseVisualStyleBackColor = true;
            btManteConsultas.Click += new System.EventHandler(btManteConsultas_Click);
            // 
            // ewcomboboxConsultas
            // 
            ewcomboboxConsultas._DescripcionError = "";
            ewcomboboxConsultas._DescripcionOpcional = null;
            ewcomboboxConsultas._EditMode = false;
            ewcomboboxConsultas._ErrorValidation = false;
            ewcomboboxConsultas._EsOpcionalConfigUser = false;
            ewcomboboxConsultas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewcomboboxConsultas._PermitirConfigUser = true;
            ewcomboboxConsultas._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            ewcomboboxConsultas._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            ewcomboboxConsultas._UsuarioPermiteConfigUser = false;
            ewcomboboxConsultas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewcomboboxConsultas.BackColor = System.Drawing.SystemColors.Window;
            ewcomboboxConsultas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ewcomboboxConsultas.Font = new System.Drawing.Font("Segoe UI", 9F);
            ewcomboboxConsultas.ForeColor = System.Drawing.SystemColors.ControlText;
            ewcomboboxConsultas.FormattingEnabled = true;
            ewcomboboxConsultas.Location = new System.Drawing.Point(6, 20);
            ewcomboboxConsultas.Name = "ewcomboboxConsultas";
            ewcomboboxConsultas.Size = new System.Drawing.Size(191, 24);
            ewcomboboxConsultas.TabIndex = 0;
            ewcomboboxConsultas.SelectedIndexChanged += new System.EventHandler(ewcomboboxConsultas_SelectedIndexChanged);
            // 
            // ewLabelTitulo
            // 
            ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewLabelTitulo.BackColor = System.Drawing.Color.FromArgb(60, 65, 78);
            ewLabelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            ewLabelTitulo.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Bold);
            ewLabelTitulo.ForeColor = System.Drawing.Color.White;
            ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            ewLabelTitulo.Name = "ewLabelTitulo";
            ewLabelTitulo.Size = new System.Drawing.Size(244, 32);
            ewLabelTitulo.TabIndex = 6;
            ewLabelTitulo.Text = "Filtros";
            ewLabelTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewsplitBrowserPropsExt
            // 
            ewsplitBrowserPropsExt.Dock = System.Windows.Forms.DockStyle.Fill;
            ewsplitBrowserPropsExt.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            ewsplitBrowserPropsExt.Location = new System.Drawing.Point(0, 0);
            ewsplitBrowserPropsExt.Name = "ewsplitBrowserPropsExt";
            ewsplitBrowserPropsExt.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ewsplitBrowserPropsExt.Panel1
            // 
            ewsplitBrowserPropsExt.Panel1.Controls.Add(ewdataGridViewDades);
            ewsplitBrowserPropsExt.Panel1.Controls.Add(ewbuttonRestablecerColumnas);
            ewsplitBrowserPropsExt.Panel1.Controls.Add(ewbuttonKeysInfo);
            ewsplitBrowserPropsExt.Panel1.Controls.Add(ewtextboxStatus);
            ewsplitBrowserPropsExt.Panel1.Controls.Add(ewpanelCabecera);
            ewsplitBrowserPropsExt.Panel1.Controls.Add(ewLineBottom);
            // 
            // ewsplitBrowserPropsExt.Panel2
            // 
            ewsplitBrowserPropsExt.Panel2.Controls.Add(ewLineSplit);
            ewsplitBrowserPropsExt.Panel2.Controls.Add(ewTabControlExtensiones);
            ewsplitBrowserPropsExt.Size = new System.Drawing.Size(679, 694);
            ewsplitBrowserPropsExt.SplitterDistance = 598;
            ewsplitBrowserPropsExt.TabIndex = 22;
            // 
            // ewdataGridViewDades
            // 
            ewdataGridViewDades._AlturaFila = 24;
            ewdataGridViewDades._BackgroundColor = System.Drawing.SystemColors.Window;
            ewdataGridViewDades._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            ewdataGridViewDades._DescripcionOpcional = null;
            ewdataGridViewDades._EditMode = false;
            ewdataGridViewDades._EsOpcionalConfigUser = false;
            ewdataGridViewDades._PermitirConfigUser = false;
            ewdataGridViewDades._UsuarioPermiteConfigUser = false;
            ewdataGridViewDades.AllowUserToAddRows = false;
            ewdataGridViewDades.AllowUserToDeleteRows = false;
            ewdataGridViewDades.AllowUserToOrderColumns = true;
            ewdataGridViewDades.AllowUserToResizeRows = false;
            ewdataGridViewDades.BackgroundColor = System.Drawing.SystemColors.Window;
            ewdataGridViewDades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            ewdataGridViewDades.DefaultCellStyle = dataGridViewCellStyle2;
            ewdataGridViewDades.Dock = System.Windows.Forms.DockStyle.Fill;
            ewdataGridViewDades.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            ewdataGridViewDades.EnableHeadersVisualStyles = false;
            ewdataGridViewDades.Font = new System.Drawing.Font("Arial", 9.5F);
            ewdataGridViewDades.GridColor = System.Drawing.Color.Silver;
            ewdataGridViewDades.Location = new System.Drawing.Point(0, 85);
            ewdataGridViewDades.MultiSelect = false;
            ewdataGridViewDades.Name = "ewdataGridViewDades";
            ewdataGridViewDades.RowHeadersVisible = false;
            ewdataGridViewDades.RowHeadersWidth = 24;
            ewdataGridViewDades.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ewdataGridViewDades.RowTemplate.Height = 24;
            ewdataGridViewDades.Size = new System.Drawing.Size(679, 490);
            ewdataGridViewDades.TabIndex = 0;
            ewdataGridViewDades.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(ewdataGridViewDades_CellClick);
            ewdataGridViewDades.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(ewdataGridViewDades_CellContentClick);
            ewdataGridViewDades.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(ewdataGridViewDades_CellDoubleClick);
            ewdataGridViewDades.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(ewdataGridViewDades_ColumnDisplayIndexChanged);
            ewdataGridViewDades.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(ewdataGridViewDades_ColumnWidthChanged);
            ewdataGridViewDades.CurrentCellChanged += new System.EventHandler(ewdataGridViewDades_CurrentCellChanged);
            ewdataGridViewDades.Enter += new System.EventHandler(ewdataGridViewDades_Enter);
            ewdataGridViewDades.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ewdataGridViewDades_KeyPress);
            ewdataGridViewDades.Leave += new System.EventHandler(ewdataGridViewDades_Leave);
            ewdataGridViewDades.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(ewdataGridViewDades_PreviewKeyDown);
            // 
            // ewbuttonRestablecerColumnas
            // 
            ewbuttonRestablecerColumnas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewbuttonRestablecerColumnas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewbuttonRestablecerColumnas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewbuttonRestablecerColumnas._Tooltip = "Restablecer configuración original de las columnas";
            ewbuttonRestablecerColumnas.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            ewbuttonRestablecerColumnas.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            ewbuttonRestablecerColumnas.ForeColor = System.Drawing.Color.Gold;
            ewbuttonRestablecerColumnas.Location = new System.Drawing.Point(625, 575);
            ewbuttonRestablecerColumnas.Name = "ewbuttonRestablecerColumnas";
            ewbuttonRestablecerColumnas.Size = new System.Drawing.Size(26, 21);
            ewbuttonRestablecerColumnas.TabIndex = 22;
            ewbuttonRestablecerColumnas.UseVisualStyleBackColor = true;
            ewbuttonRestablecerColumnas.Click += new System.EventHandler(ewbuttonRestablecerColumnas_Click);
            // 
            // ewbuttonKeysInfo
            // 
            ewbuttonKeysInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewbuttonKeysInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewbuttonKeysInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewbuttonKeysInfo._Tooltip = "Información sobre teclas rápidas";
            ewbuttonKeysInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            ewbuttonKeysInfo.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            ewbuttonKeysInfo.ForeColor = System.Drawing.Color.Gold;
            ewbuttonKeysInfo.Location = new System.Drawing.Point(653, 575);
            ewbuttonKeysInfo.Name = "ewbuttonKeysInfo";
            ewbuttonKeysInfo.Size = new System.Drawing.Size(26, 21);
            ewbuttonKeysInfo.TabIndex = 14;
            ewbuttonKeysInfo.Text = "&i";
            ewbuttonKeysInfo.UseVisualStyleBackColor = true;
            ewbuttonKeysInfo.Click += new System.EventHandler(ewbutton1_Click);
            // 
            // ewtextboxStatus
            // 
            ewtextboxStatus._CanChangeStyle = false;
            ewtextboxStatus._DescripcionError = "";
            ewtextboxStatus._DescripcionOpcional = null;
            ewtextboxStatus._EditMode = false;
            ewtextboxStatus._ErrorValidation = false;
            ewtextboxStatus._EsOpcionalConfigUser = false;
            ewtextboxStatus._NoMostrarTecladoTactil = false;
            ewtextboxStatus._PasswordChar = '\0';
            ewtextboxStatus._PermitirConfigUser = true;
            ewtextboxStatus._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewtextboxStatus._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewtextboxStatus._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            ewtextboxStatus._SoloNumeros = false;
            ewtextboxStatus._Tactil_Teclat_Numeric = false;
            ewtextboxStatus._Tooltip = "";
            ewtextboxStatus._UsuarioPermiteConfigUser = false;
            ewtextboxStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            ewtextboxStatus.Font = new System.Drawing.Font("Arial", 9.5F);
            ewtextboxStatus.Location = new System.Drawing.Point(0, 575);
            ewtextboxStatus.Name = "ewtextboxStatus";
            ewtextboxStatus.ReadOnly = true;
            ewtextboxStatus.Size = new System.Drawing.Size(679, 22);
            ewtextboxStatus.TabIndex = 1;
            // 
            // ewpanelCabecera
            // 
            ewpanelCabecera.Controls.Add(ewlabelTitolSeleccionar);
            ewpanelCabecera.Controls.Add(ewcheckboxSelTodosCap);
            ewpanelCabecera.Controls.Add(ewbuttonResetCabecera);
            ewpanelCabecera.Controls.Add(ewlabel2);
            ewpanelCabecera.Controls.Add(ewlabelMostrando);
            ewpanelCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            ewpanelCabecera.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelCabecera.Location = new System.Drawing.Point(0, 0);
            ewpanelCabecera.Name = "ewpanelCabecera";
            ewpanelCabecera.Size = new System.Drawing.Size(679, 85);
            ewpanelCabecera.TabIndex = 18;
            ewpanelCabecera.Visible = false;
            ewpanelCabecera.Paint += new System.Windows.Forms.PaintEventHandler(ewpanelCabecera_Paint);
            // 
            // ewlabelTitolSeleccionar
            // 
            ewlabelTitolSeleccionar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTitolSeleccionar.AutoEllipsis = true;
            ewlabelTitolSeleccionar.AutoSize = true;
            ewlabelTitolSeleccionar.Font = new System.Drawing.Font("Segoe UI", 9F);
            ewlabelTitolSeleccionar.Location = new System.Drawing.Point(2, 2);
            ewlabelTitolSeleccionar.Name = "ewlabelTitolSeleccionar";
            ewlabelTitolSeleccionar.Size = new System.Drawing.Size(67, 15);
            ewlabelTitolSeleccionar.TabIndex = 20;
            ewlabelTitolSeleccionar.Text = "Seleccionar";
            // 
            // ewcheckboxSelTodosCap
            // 
            ewcheckboxSelTodosCap._DescripcionError = "";
            ewcheckboxSelTodosCap._DescripcionOpcional = null;
            ewcheckboxSelTodosCap._EditMode = false;
            ewcheckboxSelTodosCap._EsOpcionalConfigUser = false;
            ewcheckboxSelTodosCap._GuardarEnSettings = false;
            ewcheckboxSelTodosCap._OpcionConfiguracion = "";
            ewcheckboxSelTodosCap._PermitirConfigUser = true;
            ewcheckboxSelTodosCap._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewcheckboxSelTodosCap._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewcheckboxSelTodosCap._UsuarioPermiteConfigUser = false;
            ewcheckboxSelTodosCap.AutoSize = true;
            ewcheckboxSelTodosCap.Font = new System.Drawing.Font("Arial", 9.5F);
            ewcheckboxSelTodosCap.Location = new System.Drawing.Point(6, 22);
            ewcheckboxSelTodosCap.Name = "ewcheckboxSelTodosCap";
            ewcheckboxSelTodosCap.Size = new System.Drawing.Size(162, 20);
            ewcheckboxSelTodosCap.TabIndex = 19;
            ewcheckboxSelTodosCap.Text = "&Marcar/Desmarcar todo";
            ewcheckboxSelTodosCap.UseVisualStyleBackColor = true;
            // 
            // ewbuttonResetCabecera
            // 
            ewbuttonResetCabecera._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewbuttonResetCabecera._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            ewbuttonResetCabecera._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            ewbuttonResetCabecera._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewbuttonResetCabecera._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewbuttonResetCabecera._Tooltip = "Borrar filtros (Alt+r)";
            ewbuttonResetCabecera.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ewbuttonResetCabecera.BackColor = System.Drawing.SystemColors.ButtonFace;
            ewbuttonResetCabecera.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ewbuttonResetCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewbuttonResetCabecera.Location = new System.Drawing.Point(646, 26);
            ewbuttonResetCabecera.Name = "ewbuttonResetCabecera";
            ewbuttonResetCabecera.Size = new System.Drawing.Size(30, 30);
            ewbuttonResetCabecera.TabIndex = 18;
            ewbuttonResetCabecera.UseVisualStyleBackColor = false;
            ewbuttonResetCabecera.Click += new System.EventHandler(ewbutton1_Click_1);
            // 
            // ewlabel2
            // 
            ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel2._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.DimGray;
            ewlabel2.AutoSize = true;
            ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel2.ForeColor = System.Drawing.Color.DimGray;
            ewlabel2.Location = new System.Drawing.Point(3, 60);
            ewlabel2.Name = "ewlabel2";
            ewlabel2.Size = new System.Drawing.Size(76, 17);
            ewlabel2.TabIndex = 17;
            ewlabel2.Text = "Mostrando:";
            ewlabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ewlabel2.Click += new System.EventHandler(ewlabel2_Click);
            // 
            // ewlabelMostrando
            // 
            ewlabelMostrando._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelMostrando.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewlabelMostrando.AutoEllipsis = true;
            ewlabelMostrando.Font = new System.Drawing.Font("Segoe UI", 9F);
            ewlabelMostrando.Location = new System.Drawing.Point(80, 62);
            ewlabelMostrando.Name = "ewlabelMostrando";
            ewlabelMostrando.Size = new System.Drawing.Size(599, 17);
            ewlabelMostrando.TabIndex = 16;
            ewlabelMostrando.Text = "lblMostrando";
            ewlabelMostrando.Click += new System.EventHandler(ewlabelMostrando_Click);
            // 
            // ewLineBottom
            // 
            ewLineBottom.BackColor = System.Drawing.Color.DarkGray;
            ewLineBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            ewLineBottom.Location = new System.Drawing.Point(0, 597);
            ewLineBottom.Name = "ewLineBottom";
            ewLineBottom.Size = new System.Drawing.Size(679, 1);
            ewLineBottom.TabIndex = 26;
            // 
            // ewLineSplit
            // 
            ewLineSplit.BackColor = System.Drawing.Color.DarkGray;
            ewLineSplit.Dock = System.Windows.Forms.DockStyle.Top;
            ewLineSplit.Location = new System.Drawing.Point(0, 0);
            ewLineSplit.Name = "ewLineSplit";
            ewLineSplit.Size = new System.Drawing.Size(679, 1);
            ewLineSplit.TabIndex = 1;
            // 
            // ewTabControlExtensiones
            // 
            ewTabControlExtensiones._NavegacionTeclasEspeciales = false;
            ewTabControlExtensiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewTabControlExtensiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewTabControlExtensiones.Dock = System.Windows.Forms.DockStyle.Fill;
            ewTabControlExtensiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewTabControlExtensiones.Location = new System.Drawing.Point(0, 0);
            ewTabControlExtensiones.Name = "ewTabControlExtensiones";
            ewTabControlExtensiones.SelectedIndex = 0;
            ewTabControlExtensiones.Size = new System.Drawing.Size(679, 92);
            ewTabControlExtensiones.TabIndex = 0;
            // 
            // dataRepeater1
            // 
            dataRepeater1.AllowUserToAddItems = false;
            dataRepeater1.AllowUserToDeleteItems = false;
            dataRepeater1.BackColor = System.Drawing.Color.White;
            dataRepeater1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // dataRepeater1.ItemTemplate
            // 
            dataRepeater1.ItemTemplate.Size = new System.Drawing.Size(671, 64);
            dataRepeater1.ItemTemplate.Click += new System.EventHandler(dataRepeater1_ItemTemplate_Click);
            dataRepeater1.Location = new System.Drawing.Point(0, 85);
            dataRepeater1.Name = "dataRepeater1";
            dataRepeater1.Size = new System.Drawing.Size(679, 609);
            dataRepeater1.TabIndex = 10;
            dataRepeater1.Text = "dataRepeater1";
            dataRepeater1.Visible = false;
            dataRepeater1.DrawItem += new Microsoft.VisualBasic.PowerPacks.DataRepeaterItemEventHandler(dataRepeater1_DrawItem);
            // 
            // configuracion2
            // 
            configuracion2._Publica = false;
            // 
            // btImprimir1
            // 
            btImprimir1._Configuracion = configuracion2;
            btImprimir1._DataTable = null;
            btImprimir1._FieldNameOnAutosizeForze = "";
            btImprimir1._Filtros = (System.Collections.Generic.Dictionary<string, object>)resources.GetObject("btImprimir1._Filtros");
            btImprimir1._FiltrosNormales = (System.Collections.Generic.Dictionary<string, object>)resources.GetObject("btImprimir1._FiltrosNormales");
            btImprimir1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btImprimir1._Modulo = "";
            btImprimir1._MostrarExportacionCSV = true;
            btImprimir1._MostrarExportacionHTML = true;
            btImprimir1._MostrarExportacionTexto = true;
            btImprimir1._MostrarExportacionXML = true;
            btImprimir1._NoValidarDatosAlAbrir = false;
            btImprimir1._Pantalla = "";
            btImprimir1._PathFolder = "";
            btImprimir1._Printer = "";
            btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            btImprimir1._Report = "";
            btImprimir1._ReportName = "";
            btImprimir1._SetFieldRandomBackColor = false;
            btImprimir1._TipoAccion = null;
            btImprimir1._TipoEtiqueta = null;
            btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.Informe;
            btImprimir1._Title = "";
            btImprimir1._TitlePreview = "";
            btImprimir1._Tooltip = "";
            btImprimir1._UtilizarSageReportsExportacionExcel = true;
            btImprimir1._WorksWithDivisa = false;
            btImprimir1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btImprimir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btImprimir1.Image = (System.Drawing.Image)resources.GetObject("btImprimir1.Image");
            btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btImprimir1.Location = new System.Drawing.Point(564, 702);
            btImprimir1.Name = "btImprimir1";
            btImprimir1.Size = new System.Drawing.Size(120, 44);
            btImprimir1.TabIndex = 14;
            btImprimir1.Text = "Im&primir";
            btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btImprimir1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btImprimir1.UseVisualStyleBackColor = true;
            btImprimir1._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(btImprimir1__Click_Before);
            // 
            // ewlabelTitolPan
            // 
            ewlabelTitolPan._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTitolPan.BackColor = System.Drawing.Color.Transparent;
            ewlabelTitolPan.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            ewlabelTitolPan.Location = new System.Drawing.Point(0, 0);
            ewlabelTitolPan.Name = "ewlabelTitolPan";
            ewlabelTitolPan.Size = new System.Drawing.Size(120, 25);
            ewlabelTitolPan.TabIndex = 13;
            ewlabelTitolPan.Text = "Titulo pantalla";
            ewlabelTitolPan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ewlabelTitolPan.Visible = false;
            // 
            // ewbuttonRefrescar
            // 
            ewbuttonRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewbuttonRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewbuttonRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewbuttonRefrescar._Tooltip = "";
            ewbuttonRefrescar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            ewbuttonRefrescar.Font = new System.Drawing.Font("Arial", 9.5F);
            ewbuttonRefrescar.Location = new System.Drawing.Point(442, 702);
            ewbuttonRefrescar.Name = "ewbuttonRefrescar";
            ewbuttonRefrescar.Size = new System.Drawing.Size(120, 44);
            ewbuttonRefrescar.TabIndex = 15;
            ewbuttonRefrescar.Text = "Refre&scar";
            ewbuttonRefrescar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ewbuttonRefrescar.UseVisualStyleBackColor = true;
            ewbuttonRefrescar.Click += new System.EventHandler(ewbuttonRefrescar_Click);
            // 
            // ewbuttonImagen
            // 
            ewbuttonImagen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewbuttonImagen._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(0x58, 0xc0, 0xa3);
            ewbuttonImagen._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 0x82, 0);
            ewbuttonImagen._Tooltip = "";
            ewbuttonImagen.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            ewbuttonImagen.Font = new System.Drawing.Font("Arial", 9.5F);
            ewbuttonImagen.Location = new System.Drawing.Point(317, 702);
            ewbuttonImagen.Name = "ewbuttonImagen";
            ewbuttonImagen.Size = new System.Drawing.Size(120, 44);
            ewbuttonImagen.TabIndex = 16;
            ewbuttonImagen.Text = "&Imagen";
            ewbuttonImagen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ewbuttonImagen.UseVisualStyleBackColor = true;
            ewbuttonImagen.Click += new System.EventHandler(ewbuttonImagen_Click);
            // 
            // Browser
            // 
            AcceptButton = null;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(931, 749);
            Controls.Add(ewbuttonImagen);
            Controls.Add(ewbuttonRefrescar);
            Controls.Add(btImprimir1);
            Controls.Add(splitContainer1);
            Controls.Add(ewlabelTitolPan);
            MaximizeBox = true;
            Name = "Browser";
            Text = "Browser";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Browser_FormClosing);
            Load += new System.EventHandler(Browser_Load);
            Shown += new System.EventHandler(Browser_Shown);
            KeyDown += new System.Windows.Forms.KeyEventHandler(Browser_KeyDown);
            Controls.SetChildIndex(ewlabelTitolPan, 0);
            Controls.SetChildIndex(btSalir1, 0);
            Controls.SetChildIndex(btDocCancelar1, 0);
            Controls.SetChildIndex(splitContainer1, 0);
            Controls.SetChildIndex(btDocAceptar1, 0);
            Controls.SetChildIndex(btImprimir1, 0);
            Controls.SetChildIndex(ewbuttonRefrescar, 0);
            Controls.SetChildIndex(ewbuttonImagen, 0);
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ewpictureboxLupa)).EndInit();
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer2)).EndInit();
            splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ewpictureboxOpciones)).EndInit();
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer3)).EndInit();
            splitContainer3.ResumeLayout(false);
            ewpanelConsultas.ResumeLayout(false);
            ewpanelConsultas.PerformLayout();
            ewsplitBrowserPropsExt.Panel1.ResumeLayout(false);
            ewsplitBrowserPropsExt.Panel1.PerformLayout();
            ewsplitBrowserPropsExt.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ewsplitBrowserPropsExt)).EndInit();
            ewsplitBrowserPropsExt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ewdataGridViewDades)).EndInit();
            ewpanelCabecera.ResumeLayout(false);
            ewpanelCabecera.PerformLayout();
            ResumeLayout(false);
        }
    }
}
