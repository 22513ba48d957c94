namespace brinoria.formul.Forms
{
    partial class frmAppaerance
    {


        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAppaerance));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Pantallas");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Listados");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Mantenimientos");
            this.ewlabel7 = new System.Windows.Forms.Label();
            this.textBoxLicencia = new System.Windows.Forms.TextBox();
            this.tabPageForm = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ewgridXMLMaster = new brinoria.objetos.ewgrid();
            this.Descripcio = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.btDocCancelarBase = new brinoria.botones.btDocCancelar();
            this.btDocAceptarBase = new brinoria.botones.btDocAceptar();
            this.ewtextboxpantalla = new brinoria.objetos.ewtextbox();
            this.ewstatusstrippantalla = new brinoria.objetos.ewstatusstrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.segundoElementoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.primerElementoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ewPanelColapsableXMLMaster = new brinoria.objetos.UserControls.ewPanelColapsable();
            this.ewradiobuttonpantalla = new System.Windows.Forms.RadioButton();
            this.ewcheckboxpantalla = new System.Windows.Forms.CheckBox();
            this.ewlabelXMLMaster = new brinoria.objetos.ewlabel();
            this.btNavegacionpantalla = new brinoria.botones.UserControls.btNavegacion();
            this.ewcomboboxpantalla = new brinoria.objetos.ewcombobox();
            this.ewbuttonXMLMaster = new brinoria.objetos.ewbutton();
            this.btToolStripPantalla = new brinoria.botones.UserControls.btToolStripMantenimientos();
            this.menuStripPantalla = new brinoria.objetos.ewmenustrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonRestablecerForm = new System.Windows.Forms.Button();
            this.pgewFormBase = new System.Windows.Forms.PropertyGrid();
            this.comboBoxElementos = new System.Windows.Forms.ComboBox();
            this.ewlabel1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbEstiloNuevo = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tstbEstiloNombre = new System.Windows.Forms.ToolStripComboBox();
            this.tsbEstiloPredeterminado = new System.Windows.Forms.ToolStripButton();
            this.tsbEstiloGuardar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEstiloBorrar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEstiloRestablecer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEstiloAnterior = new System.Windows.Forms.ToolStripButton();
            this.tsbEstiloSiguiente = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCerrar = new System.Windows.Forms.ToolStripButton();
            this.treeViewObjectes = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.pbLateral = new System.Windows.Forms.PictureBox();
            this.imageListNodes = new System.Windows.Forms.ImageList(this.components);
            this.buttonRestablecerTodo = new System.Windows.Forms.Button();
            this.tabPageListados = new System.Windows.Forms.TabPage();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.ewpanelListadosFiltros = new System.Windows.Forms.Panel();
            this.ewpanelListadosFiltroBase3 = new System.Windows.Forms.Panel();
            this.ewbutton3 = new brinoria.objetos.ewbutton();
            this.ewcheckbox4 = new System.Windows.Forms.CheckBox();
            this.ewlabel13 = new System.Windows.Forms.Label();
            this.ewpanelListadosFiltroBase2 = new System.Windows.Forms.Panel();
            this.ewbutton2 = new brinoria.objetos.ewbutton();
            this.ewcheckbox3 = new System.Windows.Forms.CheckBox();
            this.ewlabel12 = new System.Windows.Forms.Label();
            this.ewpanelListadosFiltroActivo1 = new System.Windows.Forms.Panel();
            this.ewbutton1 = new brinoria.objetos.ewbutton();
            this.ewcheckbox2 = new System.Windows.Forms.CheckBox();
            this.ewlabel9 = new System.Windows.Forms.Label();
            this.ewpanelListadosFiltroBase1 = new System.Windows.Forms.Panel();
            this.ewbuttonFiltro1 = new brinoria.objetos.ewbutton();
            this.ewcheckbox1 = new System.Windows.Forms.CheckBox();
            this.ewlabel5 = new System.Windows.Forms.Label();
            this.btDocCancelar1 = new brinoria.botones.btDocCancelar();
            this.btDocAceptar1 = new brinoria.botones.btDocAceptar();
            this.ewpictureboxListadosTitulo = new brinoria.objetos.ewpicturebox();
            this.ewlabelListadoTitulo = new System.Windows.Forms.Label();
            this.ewpanelListadosOpcionesTitulo = new System.Windows.Forms.Panel();
            this.ewpictureboxListadosOpciones = new brinoria.objetos.ewpicturebox();
            this.ewlabelListadoOpciones = new System.Windows.Forms.Label();
            this.ewpanelListadosOpciones = new System.Windows.Forms.Panel();
            this.ewcheckboxListadosOpciones = new System.Windows.Forms.CheckBox();
            this.panelCaptionListados = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ewlabel11 = new System.Windows.Forms.Label();
            this.buttonRestablecerListados = new System.Windows.Forms.Button();
            this.pgewListados = new System.Windows.Forms.PropertyGrid();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPageMantenimientos = new System.Windows.Forms.TabPage();
            this.splitContainer7 = new System.Windows.Forms.SplitContainer();
            this.panelPanelCentralColapsable = new System.Windows.Forms.Panel();
            this.ewLinePanelCentral = new brinoria.objetos.ewLine();
            this.ewlabelTextoPanelMantenimiento = new System.Windows.Forms.Label();
            this.ewpicturebox1 = new brinoria.objetos.ewpicturebox();
            this.labelTituloPanelCentral = new System.Windows.Forms.Label();
            this.panelPanelCentral = new System.Windows.Forms.Panel();
            this.ewtextboxCodigo = new brinoria.objetos.ewtextbox();
            this.ewtextboxNombre = new brinoria.objetos.ewtextbox();
            this.ewlabelCodigo = new System.Windows.Forms.Label();
            this.ewlabelNombre = new System.Windows.Forms.Label();
            this.btToolStripMantenimientos = new brinoria.botones.UserControls.btToolStripMantenimientos();
            this.menuStripMantenimiento = new brinoria.objetos.ewmenustrip();
            this.mantenimientoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbIrA = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbPrimero = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAnterior = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbSiguiente = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbUltimo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbBuscar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbEliminar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLista = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbImprimir = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSalir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbEdicion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbEditar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbGuardar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbCancelar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAccesos = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFavoritos = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTactil = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbProcesos = new System.Windows.Forms.ToolStripMenuItem();
            this.panelIzquierdoMantenimiento = new System.Windows.Forms.Panel();
            this.btTabsMantesBase = new brinoria.botones.btTabsMantes();
            this.panelTituloMantenimiento = new System.Windows.Forms.Panel();
            this.btNavegacionMantenimiento = new brinoria.botones.UserControls.btNavegacion();
            this.ewpictureboxMantenimiento = new brinoria.objetos.ewpicturebox();
            this.labelTituloMantenimiento = new System.Windows.Forms.Label();
            this.panelCaptionMantenimientos = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonRestablecerMantenimientos = new System.Windows.Forms.Button();
            this.pgewMantenimientos = new System.Windows.Forms.PropertyGrid();
            this.label8 = new System.Windows.Forms.Label();
            this.ewDataGridViewTextBoxColumn1 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.ewDataGridViewTextBoxColumn2 = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.toolTipPanelColapsible = new System.Windows.Forms.ToolTip(this.components);
            this.lblPredeterminado = new System.Windows.Forms.Label();
            this.ewbuttonEstilosBase = new brinoria.objetos.ewbutton();
            this.ewtextboxEstilosBase = new brinoria.objetos.ewtextbox();
            this.ewPanelColapsableBase = new brinoria.objetos.UserControls.ewPanelColapsable();
            this.ewlabelEstilosBase = new brinoria.objetos.ewlabel();
            this.ewTabAsistente.SuspendLayout();
            this.tabInicio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tabPageForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridXMLMaster)).BeginInit();
            this.ewtabcontrol1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.ewstatusstrippantalla.SuspendLayout();
            this.menuStripPantalla.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLateral)).BeginInit();
            this.tabPageListados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.ewpanelListadosFiltros.SuspendLayout();
            this.ewpanelListadosFiltroBase3.SuspendLayout();
            this.ewpanelListadosFiltroBase2.SuspendLayout();
            this.ewpanelListadosFiltroActivo1.SuspendLayout();
            this.ewpanelListadosFiltroBase1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxListadosTitulo)).BeginInit();
            this.ewpanelListadosOpcionesTitulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxListadosOpciones)).BeginInit();
            this.ewpanelListadosOpciones.SuspendLayout();
            this.panelCaptionListados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabPageMantenimientos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).BeginInit();
            this.splitContainer7.Panel1.SuspendLayout();
            this.splitContainer7.Panel2.SuspendLayout();
            this.splitContainer7.SuspendLayout();
            this.panelPanelCentralColapsable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).BeginInit();
            this.panelPanelCentral.SuspendLayout();
            this.menuStripMantenimiento.SuspendLayout();
            this.panelIzquierdoMantenimiento.SuspendLayout();
            this.panelTituloMantenimiento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxMantenimiento)).BeginInit();
            this.panelCaptionMantenimientos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.SuspendLayout();
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancelar.Location = new System.Drawing.Point(874, 626);
            this.btCancelar.Size = new System.Drawing.Size(104, 29);
            this.btCancelar.Text = "&Salir";
            // 
            // btEjecutar
            // 
            this.btEjecutar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btEjecutar.Location = new System.Drawing.Point(764, 626);
            this.btEjecutar.Size = new System.Drawing.Size(104, 29);
            this.btEjecutar.Visible = false;
            // 
            // btSiguiente
            // 
            this.btSiguiente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSiguiente.Location = new System.Drawing.Point(634, 626);
            this.btSiguiente.Size = new System.Drawing.Size(104, 29);
            // 
            // btAnterior
            // 
            this.btAnterior.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnterior.Location = new System.Drawing.Point(524, 626);
            this.btAnterior.Size = new System.Drawing.Size(104, 29);
            // 
            // ewLabelInicioDescripcion
            // 
            this.ewLabelInicioDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelInicioDescripcion.Size = new System.Drawing.Size(450, 257);
            this.ewLabelInicioDescripcion.Text = "Este asistente le permitirá establecer los colores de los objetos más utilizados" +
    " en la aplicación, así como proporcionar efectos tridimensionales a algunos de e" +
    "llos.";
            // 
            // ewLabelInicioTitulo
            // 
            this.ewLabelInicioTitulo.AutoSize = false;
            this.ewLabelInicioTitulo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelInicioTitulo.Size = new System.Drawing.Size(440, 56);
            this.ewLabelInicioTitulo.Text = "Bienvenido al asistente de configuración de colores y efectos visuales";
            // 
            // ewTabAsistente
            // 
            this.ewTabAsistente.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTabAsistente.Controls.Add(this.tabPageForm);
            this.ewTabAsistente.Controls.Add(this.tabPageListados);
            this.ewTabAsistente.Controls.Add(this.tabPageMantenimientos);
            this.ewTabAsistente.Location = new System.Drawing.Point(132, 67);
            this.ewTabAsistente.Size = new System.Drawing.Size(849, 557);
            this.ewTabAsistente.TabIndex = 3;
            this.ewTabAsistente.Controls.SetChildIndex(this.tabPageMantenimientos, 0);
            this.ewTabAsistente.Controls.SetChildIndex(this.tabPageListados, 0);
            this.ewTabAsistente.Controls.SetChildIndex(this.tabPageForm, 0);
            this.ewTabAsistente.Controls.SetChildIndex(this.tabInicio, 0);
            // 
            // tabInicio
            // 
            this.tabInicio.BackColor = System.Drawing.SystemColors.Control;
            this.tabInicio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabInicio.Size = new System.Drawing.Size(841, 528);
            // 
            // ewlabel7
            // 
            this.ewlabel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel7.Location = new System.Drawing.Point(0, 0);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(984, 42);
            this.ewlabel7.TabIndex = 0;
            this.ewlabel7.Text = " Editor para la configuración de colores y efectos visuales";
            this.ewlabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLicencia
            // 
            this.textBoxLicencia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxLicencia.Location = new System.Drawing.Point(-10, 625);
            this.textBoxLicencia.Name = "textBoxLicencia";
            this.textBoxLicencia.Size = new System.Drawing.Size(116, 20);
            this.textBoxLicencia.TabIndex = 14;
            this.textBoxLicencia.Visible = false;
            // 
            // tabPageForm
            // 
            this.tabPageForm.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageForm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageForm.Controls.Add(this.splitContainer2);
            this.tabPageForm.Controls.Add(this.ewlabel1);
            this.tabPageForm.Location = new System.Drawing.Point(4, 25);
            this.tabPageForm.Name = "tabPageForm";
            this.tabPageForm.Size = new System.Drawing.Size(841, 528);
            this.tabPageForm.TabIndex = 1;
            this.tabPageForm.Text = "Pantallas";
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 27);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.ewgridXMLMaster);
            this.splitContainer2.Panel1.Controls.Add(this.ewtabcontrol1);
            this.splitContainer2.Panel1.Controls.Add(this.btDocCancelarBase);
            this.splitContainer2.Panel1.Controls.Add(this.btDocAceptarBase);
            this.splitContainer2.Panel1.Controls.Add(this.ewtextboxpantalla);
            this.splitContainer2.Panel1.Controls.Add(this.ewstatusstrippantalla);
            this.splitContainer2.Panel1.Controls.Add(this.ewPanelColapsableXMLMaster);
            this.splitContainer2.Panel1.Controls.Add(this.ewradiobuttonpantalla);
            this.splitContainer2.Panel1.Controls.Add(this.ewcheckboxpantalla);
            this.splitContainer2.Panel1.Controls.Add(this.ewlabelXMLMaster);
            this.splitContainer2.Panel1.Controls.Add(this.btNavegacionpantalla);
            this.splitContainer2.Panel1.Controls.Add(this.ewcomboboxpantalla);
            this.splitContainer2.Panel1.Controls.Add(this.ewbuttonXMLMaster);
            this.splitContainer2.Panel1.Controls.Add(this.btToolStripPantalla);
            this.splitContainer2.Panel1.Controls.Add(this.menuStripPantalla);
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            this.splitContainer2.Panel1.Controls.Add(this.label2);
            this.splitContainer2.Panel1.Click += new System.EventHandler(this.splitContainer2_Panel1_Enter);
            this.splitContainer2.Panel1.Enter += new System.EventHandler(this.splitContainer2_Panel1_Enter);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.buttonRestablecerForm);
            this.splitContainer2.Panel2.Controls.Add(this.pgewFormBase);
            this.splitContainer2.Panel2.Controls.Add(this.comboBoxElementos);
            this.splitContainer2.Size = new System.Drawing.Size(839, 499);
            this.splitContainer2.SplitterDistance = 580;
            this.splitContainer2.TabIndex = 1;
            // 
            // ewgridXMLMaster
            // 
            this.ewgridXMLMaster._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridXMLMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridXMLMaster.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridXMLMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridXMLMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Descripcio});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridXMLMaster.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridXMLMaster.EnableHeadersVisualStyles = false;
            this.ewgridXMLMaster.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridXMLMaster.Location = new System.Drawing.Point(12, 229);
            this.ewgridXMLMaster.Name = "ewgridXMLMaster";
            this.ewgridXMLMaster.RowHeadersVisible = false;
            this.ewgridXMLMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridXMLMaster.Size = new System.Drawing.Size(318, 260);
            this.ewgridXMLMaster.TabIndex = 6;
            this.ewgridXMLMaster.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.ewgridXMLMaster_RowPrePaint);
            this.ewgridXMLMaster.SelectionChanged += new System.EventHandler(this.ewgridXMLMaster_SelectionChanged);
            this.ewgridXMLMaster.Enter += new System.EventHandler(this.ewgridpantalla_Enter);
            // 
            // Descripcio
            // 
            this.Descripcio._NoParar = false;
            this.Descripcio.HeaderText = "Descripción de las líneas";
            this.Descripcio.Name = "Descripcio";
            this.Descripcio.Width = 300;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1.Controls.Add(this.tabPage1);
            this.ewtabcontrol1.Controls.Add(this.tabPage2);
            this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(9, 162);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(324, 55);
            this.ewtabcontrol1.TabIndex = 22;
            this.ewtabcontrol1.Enter += new System.EventHandler(this.ewtabcontrol1_Enter);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(316, 26);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Página 1";
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Grupo de páginas";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(316, 26);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Página 2";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 16);
            this.label5.TabIndex = 1;
            this.label5.Text = "Grupo de páginas";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // btDocCancelarBase
            // 
            this.btDocCancelarBase._Tooltip = "";
            this.btDocCancelarBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDocCancelarBase.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btDocCancelarBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocCancelarBase.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelarBase.Image")));
            this.btDocCancelarBase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDocCancelarBase.Location = new System.Drawing.Point(457, 451);
            this.btDocCancelarBase.Name = "btDocCancelarBase";
            this.btDocCancelarBase.Size = new System.Drawing.Size(117, 40);
            this.btDocCancelarBase.TabIndex = 18;
            this.btDocCancelarBase.Text = "Cancelar";
            this.btDocCancelarBase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocCancelarBase.UseVisualStyleBackColor = true;
            this.btDocCancelarBase.Click += new System.EventHandler(this.btDocCancelarBase_Click);
            this.btDocCancelarBase.Enter += new System.EventHandler(this.btDocCancelarBase_Enter);
            // 
            // btDocAceptarBase
            // 
            this.btDocAceptarBase._Tooltip = "";
            this.btDocAceptarBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDocAceptarBase.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btDocAceptarBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocAceptarBase.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptarBase.Image")));
            this.btDocAceptarBase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDocAceptarBase.Location = new System.Drawing.Point(337, 451);
            this.btDocAceptarBase.Name = "btDocAceptarBase";
            this.btDocAceptarBase.Size = new System.Drawing.Size(117, 40);
            this.btDocAceptarBase.TabIndex = 17;
            this.btDocAceptarBase.Text = "Aceptar";
            this.btDocAceptarBase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocAceptarBase.UseVisualStyleBackColor = true;
            this.btDocAceptarBase.Click += new System.EventHandler(this.btDocAceptarBase_Click);
            this.btDocAceptarBase.Enter += new System.EventHandler(this.btDocAceptarBase_Enter);
            // 
            // ewtextboxpantalla
            // 
            this.ewtextboxpantalla._CanChangeStyle = false;
            this.ewtextboxpantalla._NoMostrarTecladoTactil = false;
            this.ewtextboxpantalla._PasswordChar = '\0';
            this.ewtextboxpantalla._SoloNumeros = false;
            this.ewtextboxpantalla._Tactil_Teclat_Numeric = false;
            this.ewtextboxpantalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxpantalla.Location = new System.Drawing.Point(79, 129);
            this.ewtextboxpantalla.Name = "ewtextboxpantalla";
            this.ewtextboxpantalla.Size = new System.Drawing.Size(232, 22);
            this.ewtextboxpantalla.TabIndex = 5;
            this.ewtextboxpantalla.Text = "Cuadros de texto";
            this.ewtextboxpantalla.Click += new System.EventHandler(this.ewtextboxpantalla_Enter);
            this.ewtextboxpantalla.Enter += new System.EventHandler(this.ewtextboxpantalla_Enter);
            // 
            // ewstatusstrippantalla
            // 
            this.ewstatusstrippantalla.BackColor = System.Drawing.SystemColors.Control;
            this.ewstatusstrippantalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewstatusstrippantalla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewstatusstrippantalla.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripButton1,
            this.toolStripSeparator17,
            this.toolStripDropDownButton1});
            this.ewstatusstrippantalla.Location = new System.Drawing.Point(0, 474);
            this.ewstatusstrippantalla.Name = "ewstatusstrippantalla";
            this.ewstatusstrippantalla.Size = new System.Drawing.Size(578, 23);
            this.ewstatusstrippantalla.TabIndex = 13;
            this.ewstatusstrippantalla.Visible = false;
            this.ewstatusstrippantalla.Click += new System.EventHandler(this.menuStripPantalla_Enter);
            this.ewstatusstrippantalla.Enter += new System.EventHandler(this.menuStripPantalla_Enter);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(56, 21);
            this.toolStripLabel1.Text = "Etiqueta";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(62, 21);
            this.toolStripButton1.Text = "Botón";
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.segundoElementoToolStripMenuItem,
            this.primerElementoToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(142, 21);
            this.toolStripDropDownButton1.Text = "Menú desplegable";
            // 
            // segundoElementoToolStripMenuItem
            // 
            this.segundoElementoToolStripMenuItem.Name = "segundoElementoToolStripMenuItem";
            this.segundoElementoToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.segundoElementoToolStripMenuItem.Text = "Segundo elemento";
            // 
            // primerElementoToolStripMenuItem
            // 
            this.primerElementoToolStripMenuItem.Name = "primerElementoToolStripMenuItem";
            this.primerElementoToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.primerElementoToolStripMenuItem.Text = "Primer elemento";
            // 
            // ewPanelColapsableXMLMaster
            // 
            this.ewPanelColapsableXMLMaster._AutoScroll = true;
            this.ewPanelColapsableXMLMaster._BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewPanelColapsableXMLMaster._Check_Enabled = true;
            this.ewPanelColapsableXMLMaster._Checked = false;
            this.ewPanelColapsableXMLMaster._Colapsible = false;
            this.ewPanelColapsableXMLMaster._MinHeight = 106;
            this.ewPanelColapsableXMLMaster._TableLayout.ColumnCount = 1;
            this.ewPanelColapsableXMLMaster._TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 268096F));
            this.ewPanelColapsableXMLMaster._TableLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelColapsableXMLMaster._TableLayout.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelColapsableXMLMaster._TableLayout.Location = new System.Drawing.Point(0, 0);
            this.ewPanelColapsableXMLMaster._TableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelColapsableXMLMaster._TableLayout.Name = "_TableLayout";
            this.ewPanelColapsableXMLMaster._TableLayout.RowCount = 1;
            this.ewPanelColapsableXMLMaster._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 579222F));
            this.ewPanelColapsableXMLMaster._TableLayout.Size = new System.Drawing.Size(274, 75);
            this.ewPanelColapsableXMLMaster._TableLayout.TabIndex = 2;
            this.ewPanelColapsableXMLMaster._TableLayout.Click += new System.EventHandler(this.ewPanelColapsablepantalla_Enter);
            this.ewPanelColapsableXMLMaster._TableLayout.Enter += new System.EventHandler(this.ewPanelColapsablepantalla_Enter);
            this.ewPanelColapsableXMLMaster._Titulo = "Panel colapsable";
            this.ewPanelColapsableXMLMaster.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelColapsableXMLMaster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewPanelColapsableXMLMaster.Location = new System.Drawing.Point(340, 333);
            this.ewPanelColapsableXMLMaster.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelColapsableXMLMaster.Name = "ewPanelColapsableXMLMaster";
            this.ewPanelColapsableXMLMaster.Size = new System.Drawing.Size(228, 106);
            this.ewPanelColapsableXMLMaster.TabIndex = 12;
            this.ewPanelColapsableXMLMaster.Click += new System.EventHandler(this.ewPanelColapsablepantalla_Enter);
            this.ewPanelColapsableXMLMaster.Enter += new System.EventHandler(this.ewPanelColapsablepantalla_Enter);
            // 
            // ewradiobuttonpantalla
            // 
            this.ewradiobuttonpantalla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewradiobuttonpantalla.AutoSize = true;
            this.ewradiobuttonpantalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonpantalla.Location = new System.Drawing.Point(340, 167);
            this.ewradiobuttonpantalla.Name = "ewradiobuttonpantalla";
            this.ewradiobuttonpantalla.Size = new System.Drawing.Size(148, 20);
            this.ewradiobuttonpantalla.TabIndex = 8;
            this.ewradiobuttonpantalla.TabStop = true;
            this.ewradiobuttonpantalla.Text = "Selector de opciones";
            this.ewradiobuttonpantalla.UseVisualStyleBackColor = true;
            this.ewradiobuttonpantalla.Click += new System.EventHandler(this.ewlabelpantalla_Click);
            this.ewradiobuttonpantalla.Enter += new System.EventHandler(this.ewlabelpantalla_Click);
            // 
            // ewcheckboxpantalla
            // 
            this.ewcheckboxpantalla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcheckboxpantalla.AutoSize = true;
            this.ewcheckboxpantalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxpantalla.Location = new System.Drawing.Point(340, 141);
            this.ewcheckboxpantalla.Name = "ewcheckboxpantalla";
            this.ewcheckboxpantalla.Size = new System.Drawing.Size(158, 20);
            this.ewcheckboxpantalla.TabIndex = 7;
            this.ewcheckboxpantalla.Text = "Casillas de verificación";
            this.ewcheckboxpantalla.UseVisualStyleBackColor = true;
            this.ewcheckboxpantalla.Click += new System.EventHandler(this.ewlabelpantalla_Click);
            this.ewcheckboxpantalla.Enter += new System.EventHandler(this.ewlabelpantalla_Click);
            // 
            // ewlabelXMLMaster
            // 
            this.ewlabelXMLMaster.AutoSize = true;
            this.ewlabelXMLMaster.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelXMLMaster.Location = new System.Drawing.Point(9, 132);
            this.ewlabelXMLMaster.Name = "ewlabelXMLMaster";
            this.ewlabelXMLMaster.Size = new System.Drawing.Size(63, 16);
            this.ewlabelXMLMaster.TabIndex = 4;
            this.ewlabelXMLMaster.Text = "Etiquetas";
            this.ewlabelXMLMaster.Click += new System.EventHandler(this.ewlabelpantalla_Click);
            // 
            // btNavegacionpantalla
            // 
            this.btNavegacionpantalla._BackColor = System.Drawing.Color.Transparent;
            this.btNavegacionpantalla._Clave = "";
            this.btNavegacionpantalla._Condicion = "";
            this.btNavegacionpantalla._DataBase = null;
            this.btNavegacionpantalla._Tabla = null;
            this.btNavegacionpantalla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btNavegacionpantalla.BackColor = System.Drawing.Color.Transparent;
            this.btNavegacionpantalla.Location = new System.Drawing.Point(340, 286);
            this.btNavegacionpantalla.Name = "btNavegacionpantalla";
            this.btNavegacionpantalla.Size = new System.Drawing.Size(182, 38);
            this.btNavegacionpantalla.TabIndex = 11;
            this.btNavegacionpantalla.Enter += new System.EventHandler(this.btNavegacionpantalla_Enter);
            // 
            // ewcomboboxpantalla
            // 
            this.ewcomboboxpantalla._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxpantalla._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxpantalla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcomboboxpantalla.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxpantalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxpantalla.FormattingEnabled = true;
            this.ewcomboboxpantalla.Items.AddRange(new object[] {
            "Listas desplegables",
            "Segundo item"});
            this.ewcomboboxpantalla.Location = new System.Drawing.Point(340, 253);
            this.ewcomboboxpantalla.Name = "ewcomboboxpantalla";
            this.ewcomboboxpantalla.Size = new System.Drawing.Size(150, 24);
            this.ewcomboboxpantalla.TabIndex = 10;
            this.ewcomboboxpantalla.Click += new System.EventHandler(this.botones_Enter);
            this.ewcomboboxpantalla.Enter += new System.EventHandler(this.botones_Enter);
            // 
            // ewbuttonXMLMaster
            // 
            this.ewbuttonXMLMaster._Tooltip = "";
            this.ewbuttonXMLMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonXMLMaster.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonXMLMaster.Location = new System.Drawing.Point(340, 206);
            this.ewbuttonXMLMaster.Name = "ewbuttonXMLMaster";
            this.ewbuttonXMLMaster.Size = new System.Drawing.Size(150, 38);
            this.ewbuttonXMLMaster.TabIndex = 9;
            this.ewbuttonXMLMaster.Text = "Botones";
            this.ewbuttonXMLMaster.UseVisualStyleBackColor = true;
            this.ewbuttonXMLMaster.Click += new System.EventHandler(this.botones_Enter);
            this.ewbuttonXMLMaster.Enter += new System.EventHandler(this.botones_Enter);
            // 
            // btToolStripPantalla
            // 
            this.btToolStripPantalla._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
            this.btToolStripPantalla.BackColor = System.Drawing.SystemColors.Control;
            this.btToolStripPantalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btToolStripPantalla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btToolStripPantalla.Location = new System.Drawing.Point(0, 91);
            this.btToolStripPantalla.Name = "btToolStripPantalla";
            this.btToolStripPantalla.Size = new System.Drawing.Size(578, 27);
            this.btToolStripPantalla.TabIndex = 3;
            this.btToolStripPantalla.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btToolStripPantalla_ItemClicked);
            this.btToolStripPantalla.Click += new System.EventHandler(this.menuStripPantalla_Enter);
            this.btToolStripPantalla.Enter += new System.EventHandler(this.menuStripPantalla_Enter);
            // 
            // menuStripPantalla
            // 
            this.menuStripPantalla.BackColor = System.Drawing.SystemColors.Control;
            this.menuStripPantalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.menuStripPantalla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.menuStripPantalla.GripMargin = new System.Windows.Forms.Padding(0);
            this.menuStripPantalla.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem13});
            this.menuStripPantalla.Location = new System.Drawing.Point(0, 67);
            this.menuStripPantalla.Name = "menuStripPantalla";
            this.menuStripPantalla.Padding = new System.Windows.Forms.Padding(0);
            this.menuStripPantalla.Size = new System.Drawing.Size(578, 24);
            this.menuStripPantalla.TabIndex = 2;
            this.menuStripPantalla.Text = "menuStrip1";
            this.menuStripPantalla.Click += new System.EventHandler(this.menuStripPantalla_Enter);
            this.menuStripPantalla.Enter += new System.EventHandler(this.menuStripPantalla_Enter);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripSeparator9,
            this.toolStripMenuItem7,
            this.toolStripSeparator10,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripSeparator11,
            this.toolStripMenuItem10,
            this.toolStripSeparator12,
            this.toolStripMenuItem11,
            this.toolStripSeparator13,
            this.toolStripMenuItem12});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(62, 24);
            this.toolStripMenuItem1.Text = "Archivo";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(170, 22);
            this.toolStripMenuItem2.Text = "Ir a";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Shift)));
            this.toolStripMenuItem3.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItem3.Text = "Primero";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.toolStripMenuItem4.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItem4.Text = "Anterior";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.toolStripMenuItem5.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItem5.Text = "Siguiente";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F8 | System.Windows.Forms.Keys.Shift)));
            this.toolStripMenuItem6.Size = new System.Drawing.Size(195, 22);
            this.toolStripMenuItem6.Text = "Último";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(167, 6);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem7.Size = new System.Drawing.Size(170, 22);
            this.toolStripMenuItem7.Text = "Buscar";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(167, 6);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem8.Size = new System.Drawing.Size(170, 22);
            this.toolStripMenuItem8.Text = "Nuevo";
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem9.Size = new System.Drawing.Size(170, 22);
            this.toolStripMenuItem9.Text = "Eliminar";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(167, 6);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem10.Size = new System.Drawing.Size(170, 22);
            this.toolStripMenuItem10.Text = "Lista";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(167, 6);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem11.Size = new System.Drawing.Size(170, 22);
            this.toolStripMenuItem11.Text = "Informes";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(167, 6);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(170, 22);
            this.toolStripMenuItem12.Text = "Salir";
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem14,
            this.toolStripMenuItem15,
            this.toolStripMenuItem16,
            this.toolStripSeparator14,
            this.toolStripMenuItem17,
            this.toolStripSeparator15,
            this.toolStripMenuItem18,
            this.toolStripSeparator16,
            this.toolStripMenuItem19});
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(63, 24);
            this.toolStripMenuItem13.Text = "Edición";
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(273, 22);
            this.toolStripMenuItem14.Text = "Editar";
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(273, 22);
            this.toolStripMenuItem15.Text = "Aceptar cambios";
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(273, 22);
            this.toolStripMenuItem16.Text = "Deshacer";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(270, 6);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(273, 22);
            this.toolStripMenuItem17.Text = "Gestión de accesos de la pantalla";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(270, 6);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(273, 22);
            this.toolStripMenuItem18.Text = "Añadir a menú favoritos";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(270, 6);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new System.Drawing.Size(273, 22);
            this.toolStripMenuItem19.Text = "Visualizar en modo táctil";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox7);
            this.panel1.Controls.Add(this.pictureBox8);
            this.panel1.Controls.Add(this.pictureBox9);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(578, 30);
            this.panel1.TabIndex = 1;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(466, 1);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(113, 30);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox7.TabIndex = 2;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(2, 1);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(63, 30);
            this.pictureBox8.TabIndex = 0;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.Location = new System.Drawing.Point(3, 1);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(572, 30);
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox9.TabIndex = 1;
            this.pictureBox9.TabStop = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(578, 37);
            this.label2.TabIndex = 0;
            this.label2.Text = "Seleccione los elementos para ver sus propiedades";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonRestablecerForm
            // 
            this.buttonRestablecerForm.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRestablecerForm.Location = new System.Drawing.Point(81, 26);
            this.buttonRestablecerForm.Name = "buttonRestablecerForm";
            this.buttonRestablecerForm.Size = new System.Drawing.Size(99, 22);
            this.buttonRestablecerForm.TabIndex = 2;
            this.buttonRestablecerForm.Text = "Restablecer";
            this.buttonRestablecerForm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRestablecerForm.UseVisualStyleBackColor = true;
            this.buttonRestablecerForm.Click += new System.EventHandler(this.buttonRestablecerForm_Click);
            // 
            // pgewFormBase
            // 
            this.pgewFormBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgewFormBase.Location = new System.Drawing.Point(0, 24);
            this.pgewFormBase.Name = "pgewFormBase";
            this.pgewFormBase.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.pgewFormBase.Size = new System.Drawing.Size(253, 473);
            this.pgewFormBase.TabIndex = 1;
            this.pgewFormBase.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgewFormBase_PropertyValueChanged);
            // 
            // comboBoxElementos
            // 
            this.comboBoxElementos.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxElementos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxElementos.FormattingEnabled = true;
            this.comboBoxElementos.Location = new System.Drawing.Point(0, 0);
            this.comboBoxElementos.Name = "comboBoxElementos";
            this.comboBoxElementos.Size = new System.Drawing.Size(253, 24);
            this.comboBoxElementos.TabIndex = 0;
            this.comboBoxElementos.SelectedIndexChanged += new System.EventHandler(this.comboBoxElementos_SelectedIndexChanged);
            // 
            // ewlabel1
            // 
            this.ewlabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(0, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(839, 27);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Pantallas base";
            this.ewlabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbEstiloNuevo,
            this.toolStripLabel2,
            this.tstbEstiloNombre,
            this.tsbEstiloPredeterminado,
            this.tsbEstiloGuardar,
            this.toolStripSeparator18,
            this.tsbEstiloBorrar,
            this.toolStripSeparator19,
            this.tsbEstiloRestablecer,
            this.toolStripSeparator20,
            this.tsbEstiloAnterior,
            this.tsbEstiloSiguiente,
            this.toolStripSeparator21,
            this.tsbCerrar});
            this.toolStrip1.Location = new System.Drawing.Point(0, 42);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(984, 26);
            this.toolStrip1.TabIndex = 17;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbEstiloNuevo
            // 
            this.tsbEstiloNuevo.Image = ((System.Drawing.Image)(resources.GetObject("tsbEstiloNuevo.Image")));
            this.tsbEstiloNuevo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEstiloNuevo.Name = "tsbEstiloNuevo";
            this.tsbEstiloNuevo.Size = new System.Drawing.Size(62, 23);
            this.tsbEstiloNuevo.Text = "&Nuevo";
            this.tsbEstiloNuevo.Click += new System.EventHandler(this.tsbEstiloNuevo_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(54, 23);
            this.toolStripLabel2.Text = "Nombre:";
            this.toolStripLabel2.Visible = false;
            // 
            // tstbEstiloNombre
            // 
            this.tstbEstiloNombre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tstbEstiloNombre.Name = "tstbEstiloNombre";
            this.tstbEstiloNombre.Size = new System.Drawing.Size(200, 26);
            this.tstbEstiloNombre.Sorted = true;
            this.tstbEstiloNombre.Click += new System.EventHandler(this.tstbEstiloNombre_Click);
            this.tstbEstiloNombre.SelectedIndexChanged += new System.EventHandler(this.tstbEstiloNombre_SelectedIndexChanged);
            this.tstbEstiloNombre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbEstiloNombre_KeyPress);
            this.tstbEstiloNombre.Enter += new System.EventHandler(this.tstbEstiloNombre_Enter);
            this.tstbEstiloNombre.Leave += new System.EventHandler(this.tstbEstiloNombre_Leave);
            // 
            // tsbEstiloPredeterminado
            // 
            this.tsbEstiloPredeterminado.Checked = true;
            this.tsbEstiloPredeterminado.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbEstiloPredeterminado.Image = ((System.Drawing.Image)(resources.GetObject("tsbEstiloPredeterminado.Image")));
            this.tsbEstiloPredeterminado.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEstiloPredeterminado.Name = "tsbEstiloPredeterminado";
            this.tsbEstiloPredeterminado.Size = new System.Drawing.Size(112, 23);
            this.tsbEstiloPredeterminado.Text = "Predeterminado";
            this.tsbEstiloPredeterminado.ToolTipText = "Estilo que se aplicará a las pantallas que no se cargan desde los perfiles";
            this.tsbEstiloPredeterminado.Click += new System.EventHandler(this.tsbEstiloPredeterminado_Click);
            // 
            // tsbEstiloGuardar
            // 
            this.tsbEstiloGuardar.Image = ((System.Drawing.Image)(resources.GetObject("tsbEstiloGuardar.Image")));
            this.tsbEstiloGuardar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEstiloGuardar.Name = "tsbEstiloGuardar";
            this.tsbEstiloGuardar.Size = new System.Drawing.Size(69, 23);
            this.tsbEstiloGuardar.Text = "&Guardar";
            this.tsbEstiloGuardar.Click += new System.EventHandler(this.tsbEstiloGuardar_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(6, 26);
            // 
            // tsbEstiloBorrar
            // 
            this.tsbEstiloBorrar.Image = ((System.Drawing.Image)(resources.GetObject("tsbEstiloBorrar.Image")));
            this.tsbEstiloBorrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEstiloBorrar.Name = "tsbEstiloBorrar";
            this.tsbEstiloBorrar.Size = new System.Drawing.Size(59, 23);
            this.tsbEstiloBorrar.Text = "&Borrar";
            this.tsbEstiloBorrar.Click += new System.EventHandler(this.tsbEstiloBorrar_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(6, 26);
            // 
            // tsbEstiloRestablecer
            // 
            this.tsbEstiloRestablecer.Image = ((System.Drawing.Image)(resources.GetObject("tsbEstiloRestablecer.Image")));
            this.tsbEstiloRestablecer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEstiloRestablecer.Name = "tsbEstiloRestablecer";
            this.tsbEstiloRestablecer.Size = new System.Drawing.Size(87, 23);
            this.tsbEstiloRestablecer.Text = "Restablecer";
            this.tsbEstiloRestablecer.Click += new System.EventHandler(this.tsbEstiloRestablecer_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(6, 26);
            // 
            // tsbEstiloAnterior
            // 
            this.tsbEstiloAnterior.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEstiloAnterior.Image = ((System.Drawing.Image)(resources.GetObject("tsbEstiloAnterior.Image")));
            this.tsbEstiloAnterior.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEstiloAnterior.Name = "tsbEstiloAnterior";
            this.tsbEstiloAnterior.Size = new System.Drawing.Size(23, 23);
            this.tsbEstiloAnterior.Text = "Estilo anterior";
            this.tsbEstiloAnterior.Click += new System.EventHandler(this.tsbEstiloAnterior_Click);
            // 
            // tsbEstiloSiguiente
            // 
            this.tsbEstiloSiguiente.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEstiloSiguiente.Image = ((System.Drawing.Image)(resources.GetObject("tsbEstiloSiguiente.Image")));
            this.tsbEstiloSiguiente.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEstiloSiguiente.Name = "tsbEstiloSiguiente";
            this.tsbEstiloSiguiente.Size = new System.Drawing.Size(23, 23);
            this.tsbEstiloSiguiente.Text = "Estilo siguiente";
            this.tsbEstiloSiguiente.Click += new System.EventHandler(this.tsbEstiloSiguiente_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(6, 26);
            // 
            // tsbCerrar
            // 
            this.tsbCerrar.Image = ((System.Drawing.Image)(resources.GetObject("tsbCerrar.Image")));
            this.tsbCerrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCerrar.Name = "tsbCerrar";
            this.tsbCerrar.Size = new System.Drawing.Size(87, 23);
            this.tsbCerrar.Text = "Cerrar";
            this.tsbCerrar.Click += new System.EventHandler(this.btCancelar_Click);
            // 
            // treeViewObjectes
            // 
            this.treeViewObjectes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeViewObjectes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewObjectes.FullRowSelect = true;
            this.treeViewObjectes.HideSelection = false;
            this.treeViewObjectes.Location = new System.Drawing.Point(6, 100);
            this.treeViewObjectes.Name = "treeViewObjectes";
            treeNode1.Name = "tabPageForm";
            treeNode1.Text = "Pantallas";
            treeNode2.Name = "tabPageListados";
            treeNode2.Text = "Listados";
            treeNode3.Name = "tabPageMantenimientos";
            treeNode3.Text = "Mantenimientos";
            this.treeViewObjectes.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            this.treeViewObjectes.ShowLines = false;
            this.treeViewObjectes.ShowPlusMinus = false;
            this.treeViewObjectes.ShowRootLines = false;
            this.treeViewObjectes.Size = new System.Drawing.Size(135, 520);
            this.treeViewObjectes.TabIndex = 2;
            this.treeViewObjectes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 29);
            this.label1.TabIndex = 1;
            this.label1.Text = "Elementos";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbLateral
            // 
            this.pbLateral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pbLateral.BackColor = System.Drawing.Color.White;
            this.pbLateral.Image = ((System.Drawing.Image)(resources.GetObject("pbLateral.Image")));
            this.pbLateral.Location = new System.Drawing.Point(7, 73);
            this.pbLateral.Name = "pbLateral";
            this.pbLateral.Size = new System.Drawing.Size(134, 546);
            this.pbLateral.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLateral.TabIndex = 15;
            this.pbLateral.TabStop = false;
            // 
            // imageListNodes
            // 
            this.imageListNodes.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListNodes.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListNodes.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonRestablecerTodo
            // 
            this.buttonRestablecerTodo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRestablecerTodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.buttonRestablecerTodo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRestablecerTodo.Location = new System.Drawing.Point(7, 626);
            this.buttonRestablecerTodo.Name = "buttonRestablecerTodo";
            this.buttonRestablecerTodo.Size = new System.Drawing.Size(129, 29);
            this.buttonRestablecerTodo.TabIndex = 16;
            this.buttonRestablecerTodo.Text = "Restablecer todo";
            this.buttonRestablecerTodo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRestablecerTodo.UseVisualStyleBackColor = true;
            this.buttonRestablecerTodo.Visible = false;
            this.buttonRestablecerTodo.Click += new System.EventHandler(this.buttonRestablecerTodo_Click);
            // 
            // tabPageListados
            // 
            this.tabPageListados.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageListados.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageListados.Controls.Add(this.splitContainer5);
            this.tabPageListados.Controls.Add(this.label4);
            this.tabPageListados.Location = new System.Drawing.Point(4, 25);
            this.tabPageListados.Name = "tabPageListados";
            this.tabPageListados.Size = new System.Drawing.Size(841, 528);
            this.tabPageListados.TabIndex = 5;
            this.tabPageListados.Text = "Listados";
            // 
            // splitContainer5
            // 
            this.splitContainer5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Location = new System.Drawing.Point(0, 27);
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.ewpanelListadosFiltros);
            this.splitContainer5.Panel1.Controls.Add(this.ewpanelListadosOpcionesTitulo);
            this.splitContainer5.Panel1.Controls.Add(this.panelCaptionListados);
            this.splitContainer5.Panel1.Controls.Add(this.ewlabel11);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.buttonRestablecerListados);
            this.splitContainer5.Panel2.Controls.Add(this.pgewListados);
            this.splitContainer5.Size = new System.Drawing.Size(839, 499);
            this.splitContainer5.SplitterDistance = 580;
            this.splitContainer5.TabIndex = 2;
            this.splitContainer5.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer5_SplitterMoved);
            // 
            // ewpanelListadosFiltros
            // 
            this.ewpanelListadosFiltros.BackColor = System.Drawing.SystemColors.Control;
            this.ewpanelListadosFiltros.Controls.Add(this.ewpanelListadosFiltroBase3);
            this.ewpanelListadosFiltros.Controls.Add(this.ewpanelListadosFiltroBase2);
            this.ewpanelListadosFiltros.Controls.Add(this.ewpanelListadosFiltroActivo1);
            this.ewpanelListadosFiltros.Controls.Add(this.ewpanelListadosFiltroBase1);
            this.ewpanelListadosFiltros.Controls.Add(this.btDocCancelar1);
            this.ewpanelListadosFiltros.Controls.Add(this.btDocAceptar1);
            this.ewpanelListadosFiltros.Controls.Add(this.ewpictureboxListadosTitulo);
            this.ewpanelListadosFiltros.Controls.Add(this.ewlabelListadoTitulo);
            this.ewpanelListadosFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelListadosFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelListadosFiltros.Location = new System.Drawing.Point(0, 67);
            this.ewpanelListadosFiltros.Name = "ewpanelListadosFiltros";
            this.ewpanelListadosFiltros.Size = new System.Drawing.Size(393, 430);
            this.ewpanelListadosFiltros.TabIndex = 2;
            // 
            // ewpanelListadosFiltroBase3
            // 
            this.ewpanelListadosFiltroBase3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelListadosFiltroBase3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelListadosFiltroBase3.Controls.Add(this.ewbutton3);
            this.ewpanelListadosFiltroBase3.Controls.Add(this.ewcheckbox4);
            this.ewpanelListadosFiltroBase3.Controls.Add(this.ewlabel13);
            this.ewpanelListadosFiltroBase3.Location = new System.Drawing.Point(2, 206);
            this.ewpanelListadosFiltroBase3.Name = "ewpanelListadosFiltroBase3";
            this.ewpanelListadosFiltroBase3.Size = new System.Drawing.Size(392, 48);
            this.ewpanelListadosFiltroBase3.TabIndex = 4;
            // 
            // ewbutton3
            // 
            this.ewbutton3._Tooltip = "";
            this.ewbutton3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbutton3.Image = ((System.Drawing.Image)(resources.GetObject("ewbutton3.Image")));
            this.ewbutton3.Location = new System.Drawing.Point(252, 7);
            this.ewbutton3.Name = "ewbutton3";
            this.ewbutton3.Size = new System.Drawing.Size(32, 32);
            this.ewbutton3.TabIndex = 6;
            this.ewbutton3.UseVisualStyleBackColor = true;
            // 
            // ewcheckbox4
            // 
            this.ewcheckbox4.AutoSize = true;
            this.ewcheckbox4.Checked = true;
            this.ewcheckbox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckbox4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckbox4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckbox4.Location = new System.Drawing.Point(153, 13);
            this.ewcheckbox4.Name = "ewcheckbox4";
            this.ewcheckbox4.Size = new System.Drawing.Size(61, 20);
            this.ewcheckbox4.TabIndex = 1;
            this.ewcheckbox4.Text = "Todos";
            this.ewcheckbox4.UseVisualStyleBackColor = true;
            // 
            // ewlabel13
            // 
            this.ewlabel13.AutoSize = true;
            this.ewlabel13.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel13.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.ewlabel13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabel13.Location = new System.Drawing.Point(6, 15);
            this.ewlabel13.Name = "ewlabel13";
            this.ewlabel13.Size = new System.Drawing.Size(41, 16);
            this.ewlabel13.TabIndex = 0;
            this.ewlabel13.Text = "Filtro";
            // 
            // ewpanelListadosFiltroBase2
            // 
            this.ewpanelListadosFiltroBase2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelListadosFiltroBase2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelListadosFiltroBase2.Controls.Add(this.ewbutton2);
            this.ewpanelListadosFiltroBase2.Controls.Add(this.ewcheckbox3);
            this.ewpanelListadosFiltroBase2.Controls.Add(this.ewlabel12);
            this.ewpanelListadosFiltroBase2.Location = new System.Drawing.Point(2, 159);
            this.ewpanelListadosFiltroBase2.Name = "ewpanelListadosFiltroBase2";
            this.ewpanelListadosFiltroBase2.Size = new System.Drawing.Size(392, 48);
            this.ewpanelListadosFiltroBase2.TabIndex = 3;
            // 
            // ewbutton2
            // 
            this.ewbutton2._Tooltip = "";
            this.ewbutton2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbutton2.Image = ((System.Drawing.Image)(resources.GetObject("ewbutton2.Image")));
            this.ewbutton2.Location = new System.Drawing.Point(252, 7);
            this.ewbutton2.Name = "ewbutton2";
            this.ewbutton2.Size = new System.Drawing.Size(32, 32);
            this.ewbutton2.TabIndex = 6;
            this.ewbutton2.UseVisualStyleBackColor = true;
            // 
            // ewcheckbox3
            // 
            this.ewcheckbox3.AutoSize = true;
            this.ewcheckbox3.Checked = true;
            this.ewcheckbox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckbox3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckbox3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckbox3.Location = new System.Drawing.Point(153, 13);
            this.ewcheckbox3.Name = "ewcheckbox3";
            this.ewcheckbox3.Size = new System.Drawing.Size(61, 20);
            this.ewcheckbox3.TabIndex = 1;
            this.ewcheckbox3.Text = "Todos";
            this.ewcheckbox3.UseVisualStyleBackColor = true;
            // 
            // ewlabel12
            // 
            this.ewlabel12.AutoSize = true;
            this.ewlabel12.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.ewlabel12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabel12.Location = new System.Drawing.Point(6, 15);
            this.ewlabel12.Name = "ewlabel12";
            this.ewlabel12.Size = new System.Drawing.Size(41, 16);
            this.ewlabel12.TabIndex = 0;
            this.ewlabel12.Text = "Filtro";
            // 
            // ewpanelListadosFiltroActivo1
            // 
            this.ewpanelListadosFiltroActivo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelListadosFiltroActivo1.BackColor = System.Drawing.Color.LightGray;
            this.ewpanelListadosFiltroActivo1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelListadosFiltroActivo1.Controls.Add(this.ewbutton1);
            this.ewpanelListadosFiltroActivo1.Controls.Add(this.ewcheckbox2);
            this.ewpanelListadosFiltroActivo1.Controls.Add(this.ewlabel9);
            this.ewpanelListadosFiltroActivo1.Location = new System.Drawing.Point(2, 112);
            this.ewpanelListadosFiltroActivo1.Name = "ewpanelListadosFiltroActivo1";
            this.ewpanelListadosFiltroActivo1.Size = new System.Drawing.Size(392, 48);
            this.ewpanelListadosFiltroActivo1.TabIndex = 2;
            // 
            // ewbutton1
            // 
            this.ewbutton1._Tooltip = "";
            this.ewbutton1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbutton1.Image = ((System.Drawing.Image)(resources.GetObject("ewbutton1.Image")));
            this.ewbutton1.Location = new System.Drawing.Point(252, 7);
            this.ewbutton1.Name = "ewbutton1";
            this.ewbutton1.Size = new System.Drawing.Size(32, 32);
            this.ewbutton1.TabIndex = 6;
            this.ewbutton1.UseVisualStyleBackColor = true;
            // 
            // ewcheckbox2
            // 
            this.ewcheckbox2.AutoSize = true;
            this.ewcheckbox2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckbox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckbox2.Location = new System.Drawing.Point(153, 13);
            this.ewcheckbox2.Name = "ewcheckbox2";
            this.ewcheckbox2.Size = new System.Drawing.Size(61, 20);
            this.ewcheckbox2.TabIndex = 1;
            this.ewcheckbox2.Text = "Todos";
            this.ewcheckbox2.UseVisualStyleBackColor = true;
            // 
            // ewlabel9
            // 
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.ewlabel9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabel9.Location = new System.Drawing.Point(6, 15);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(83, 16);
            this.ewlabel9.TabIndex = 0;
            this.ewlabel9.Text = "Filtro activo";
            // 
            // ewpanelListadosFiltroBase1
            // 
            this.ewpanelListadosFiltroBase1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelListadosFiltroBase1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelListadosFiltroBase1.Controls.Add(this.ewbuttonFiltro1);
            this.ewpanelListadosFiltroBase1.Controls.Add(this.ewcheckbox1);
            this.ewpanelListadosFiltroBase1.Controls.Add(this.ewlabel5);
            this.ewpanelListadosFiltroBase1.Location = new System.Drawing.Point(2, 65);
            this.ewpanelListadosFiltroBase1.Name = "ewpanelListadosFiltroBase1";
            this.ewpanelListadosFiltroBase1.Size = new System.Drawing.Size(392, 48);
            this.ewpanelListadosFiltroBase1.TabIndex = 1;
            // 
            // ewbuttonFiltro1
            // 
            this.ewbuttonFiltro1._Tooltip = "";
            this.ewbuttonFiltro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonFiltro1.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonFiltro1.Image")));
            this.ewbuttonFiltro1.Location = new System.Drawing.Point(252, 7);
            this.ewbuttonFiltro1.Name = "ewbuttonFiltro1";
            this.ewbuttonFiltro1.Size = new System.Drawing.Size(32, 32);
            this.ewbuttonFiltro1.TabIndex = 5;
            this.ewbuttonFiltro1.UseVisualStyleBackColor = true;
            // 
            // ewcheckbox1
            // 
            this.ewcheckbox1.AutoSize = true;
            this.ewcheckbox1.Checked = true;
            this.ewcheckbox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckbox1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckbox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckbox1.Location = new System.Drawing.Point(153, 13);
            this.ewcheckbox1.Name = "ewcheckbox1";
            this.ewcheckbox1.Size = new System.Drawing.Size(61, 20);
            this.ewcheckbox1.TabIndex = 1;
            this.ewcheckbox1.Text = "Todos";
            this.ewcheckbox1.UseVisualStyleBackColor = true;
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.ewlabel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabel5.Location = new System.Drawing.Point(6, 15);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(41, 16);
            this.ewlabel5.TabIndex = 0;
            this.ewlabel5.Text = "Filtro";
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._Tooltip = "";
            this.btDocCancelar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDocCancelar1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDocCancelar1.Location = new System.Drawing.Point(267, 385);
            this.btDocCancelar1.Name = "btDocCancelar1";
            this.btDocCancelar1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btDocCancelar1.Size = new System.Drawing.Size(122, 40);
            this.btDocCancelar1.TabIndex = 6;
            this.btDocCancelar1.Text = "&Cancelar";
            this.btDocCancelar1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btDocCancelar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocCancelar1.UseVisualStyleBackColor = true;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._Tooltip = "";
            this.btDocAceptar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDocAceptar1.Location = new System.Drawing.Point(148, 385);
            this.btDocAceptar1.Name = "btDocAceptar1";
            this.btDocAceptar1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btDocAceptar1.Size = new System.Drawing.Size(117, 40);
            this.btDocAceptar1.TabIndex = 5;
            this.btDocAceptar1.Text = "&Aceptar";
            this.btDocAceptar1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btDocAceptar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocAceptar1.UseVisualStyleBackColor = true;
            // 
            // ewpictureboxListadosTitulo
            // 
            this.ewpictureboxListadosTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpictureboxListadosTitulo.Location = new System.Drawing.Point(10, 8);
            this.ewpictureboxListadosTitulo.Name = "ewpictureboxListadosTitulo";
            this.ewpictureboxListadosTitulo.Size = new System.Drawing.Size(40, 40);
            this.ewpictureboxListadosTitulo.TabIndex = 1;
            this.ewpictureboxListadosTitulo.TabStop = false;
            // 
            // ewlabelListadoTitulo
            // 
            this.ewlabelListadoTitulo.AutoSize = true;
            this.ewlabelListadoTitulo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.ewlabelListadoTitulo.Location = new System.Drawing.Point(52, 19);
            this.ewlabelListadoTitulo.Name = "ewlabelListadoTitulo";
            this.ewlabelListadoTitulo.Size = new System.Drawing.Size(107, 19);
            this.ewlabelListadoTitulo.TabIndex = 0;
            this.ewlabelListadoTitulo.Text = "Título listado";
            // 
            // ewpanelListadosOpcionesTitulo
            // 
            this.ewpanelListadosOpcionesTitulo.BackColor = System.Drawing.Color.DarkGray;
            this.ewpanelListadosOpcionesTitulo.Controls.Add(this.ewpictureboxListadosOpciones);
            this.ewpanelListadosOpcionesTitulo.Controls.Add(this.ewlabelListadoOpciones);
            this.ewpanelListadosOpcionesTitulo.Controls.Add(this.ewpanelListadosOpciones);
            this.ewpanelListadosOpcionesTitulo.Dock = System.Windows.Forms.DockStyle.Right;
            this.ewpanelListadosOpcionesTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelListadosOpcionesTitulo.Location = new System.Drawing.Point(393, 67);
            this.ewpanelListadosOpcionesTitulo.Name = "ewpanelListadosOpcionesTitulo";
            this.ewpanelListadosOpcionesTitulo.Size = new System.Drawing.Size(185, 430);
            this.ewpanelListadosOpcionesTitulo.TabIndex = 3;
            // 
            // ewpictureboxListadosOpciones
            // 
            this.ewpictureboxListadosOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpictureboxListadosOpciones.Location = new System.Drawing.Point(8, 8);
            this.ewpictureboxListadosOpciones.Name = "ewpictureboxListadosOpciones";
            this.ewpictureboxListadosOpciones.Size = new System.Drawing.Size(40, 40);
            this.ewpictureboxListadosOpciones.TabIndex = 2;
            this.ewpictureboxListadosOpciones.TabStop = false;
            // 
            // ewlabelListadoOpciones
            // 
            this.ewlabelListadoOpciones.AutoSize = true;
            this.ewlabelListadoOpciones.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.ewlabelListadoOpciones.Location = new System.Drawing.Point(50, 19);
            this.ewlabelListadoOpciones.Name = "ewlabelListadoOpciones";
            this.ewlabelListadoOpciones.Size = new System.Drawing.Size(82, 19);
            this.ewlabelListadoOpciones.TabIndex = 0;
            this.ewlabelListadoOpciones.Text = "Opciones";
            // 
            // ewpanelListadosOpciones
            // 
            this.ewpanelListadosOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelListadosOpciones.BackColor = System.Drawing.Color.Gainsboro;
            this.ewpanelListadosOpciones.Controls.Add(this.ewcheckboxListadosOpciones);
            this.ewpanelListadosOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelListadosOpciones.Location = new System.Drawing.Point(0, 54);
            this.ewpanelListadosOpciones.Name = "ewpanelListadosOpciones";
            this.ewpanelListadosOpciones.Size = new System.Drawing.Size(185, 376);
            this.ewpanelListadosOpciones.TabIndex = 4;
            // 
            // ewcheckboxListadosOpciones
            // 
            this.ewcheckboxListadosOpciones.AutoSize = true;
            this.ewcheckboxListadosOpciones.BackColor = System.Drawing.Color.Transparent;
            this.ewcheckboxListadosOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxListadosOpciones.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckboxListadosOpciones.Location = new System.Drawing.Point(23, 14);
            this.ewcheckboxListadosOpciones.Name = "ewcheckboxListadosOpciones";
            this.ewcheckboxListadosOpciones.Size = new System.Drawing.Size(82, 20);
            this.ewcheckboxListadosOpciones.TabIndex = 1;
            this.ewcheckboxListadosOpciones.Text = "Opciones";
            this.ewcheckboxListadosOpciones.UseVisualStyleBackColor = false;
            // 
            // panelCaptionListados
            // 
            this.panelCaptionListados.Controls.Add(this.pictureBox3);
            this.panelCaptionListados.Controls.Add(this.pictureBox1);
            this.panelCaptionListados.Controls.Add(this.pictureBox2);
            this.panelCaptionListados.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaptionListados.Location = new System.Drawing.Point(0, 37);
            this.panelCaptionListados.Name = "panelCaptionListados";
            this.panelCaptionListados.Size = new System.Drawing.Size(578, 30);
            this.panelCaptionListados.TabIndex = 1;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(466, 1);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(113, 30);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 2;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(2, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(63, 30);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(3, 1);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(572, 30);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // ewlabel11
            // 
            this.ewlabel11.BackColor = System.Drawing.SystemColors.Control;
            this.ewlabel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabel11.Location = new System.Drawing.Point(0, 0);
            this.ewlabel11.Name = "ewlabel11";
            this.ewlabel11.Size = new System.Drawing.Size(578, 37);
            this.ewlabel11.TabIndex = 0;
            this.ewlabel11.Text = "Seleccione el color para cada elemento";
            this.ewlabel11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonRestablecerListados
            // 
            this.buttonRestablecerListados.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRestablecerListados.Location = new System.Drawing.Point(81, 2);
            this.buttonRestablecerListados.Name = "buttonRestablecerListados";
            this.buttonRestablecerListados.Size = new System.Drawing.Size(99, 22);
            this.buttonRestablecerListados.TabIndex = 3;
            this.buttonRestablecerListados.Text = "Restablecer";
            this.buttonRestablecerListados.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRestablecerListados.UseVisualStyleBackColor = true;
            this.buttonRestablecerListados.Click += new System.EventHandler(this.buttonRestablecerListados_Click);
            // 
            // pgewListados
            // 
            this.pgewListados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgewListados.Location = new System.Drawing.Point(0, 0);
            this.pgewListados.Name = "pgewListados";
            this.pgewListados.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.pgewListados.Size = new System.Drawing.Size(253, 497);
            this.pgewListados.TabIndex = 2;
            this.pgewListados.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgewListados_PropertyValueChanged);
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(839, 27);
            this.label4.TabIndex = 0;
            this.label4.Text = "Listados";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageMantenimientos
            // 
            this.tabPageMantenimientos.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMantenimientos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageMantenimientos.Controls.Add(this.splitContainer7);
            this.tabPageMantenimientos.Controls.Add(this.label8);
            this.tabPageMantenimientos.Location = new System.Drawing.Point(4, 25);
            this.tabPageMantenimientos.Name = "tabPageMantenimientos";
            this.tabPageMantenimientos.Size = new System.Drawing.Size(841, 528);
            this.tabPageMantenimientos.TabIndex = 7;
            this.tabPageMantenimientos.Text = "Mantenimientos";
            // 
            // splitContainer7
            // 
            this.splitContainer7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer7.Location = new System.Drawing.Point(0, 27);
            this.splitContainer7.Name = "splitContainer7";
            // 
            // splitContainer7.Panel1
            // 
            this.splitContainer7.Panel1.Controls.Add(this.panelPanelCentralColapsable);
            this.splitContainer7.Panel1.Controls.Add(this.panelPanelCentral);
            this.splitContainer7.Panel1.Controls.Add(this.btToolStripMantenimientos);
            this.splitContainer7.Panel1.Controls.Add(this.menuStripMantenimiento);
            this.splitContainer7.Panel1.Controls.Add(this.panelIzquierdoMantenimiento);
            this.splitContainer7.Panel1.Controls.Add(this.panelTituloMantenimiento);
            this.splitContainer7.Panel1.Controls.Add(this.panelCaptionMantenimientos);
            this.splitContainer7.Panel1.Controls.Add(this.label7);
            this.splitContainer7.Panel1.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // splitContainer7.Panel2
            // 
            this.splitContainer7.Panel2.Controls.Add(this.buttonRestablecerMantenimientos);
            this.splitContainer7.Panel2.Controls.Add(this.pgewMantenimientos);
            this.splitContainer7.Size = new System.Drawing.Size(839, 499);
            this.splitContainer7.SplitterDistance = 580;
            this.splitContainer7.TabIndex = 3;
            this.splitContainer7.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer7_SplitterMoved);
            // 
            // panelPanelCentralColapsable
            // 
            this.panelPanelCentralColapsable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPanelCentralColapsable.BackColor = System.Drawing.SystemColors.Control;
            this.panelPanelCentralColapsable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPanelCentralColapsable.Controls.Add(this.ewLinePanelCentral);
            this.panelPanelCentralColapsable.Controls.Add(this.ewlabelTextoPanelMantenimiento);
            this.panelPanelCentralColapsable.Controls.Add(this.ewpicturebox1);
            this.panelPanelCentralColapsable.Controls.Add(this.labelTituloPanelCentral);
            this.panelPanelCentralColapsable.Location = new System.Drawing.Point(97, 261);
            this.panelPanelCentralColapsable.Name = "panelPanelCentralColapsable";
            this.panelPanelCentralColapsable.Size = new System.Drawing.Size(477, 208);
            this.panelPanelCentralColapsable.TabIndex = 8;
            this.panelPanelCentralColapsable.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // ewLinePanelCentral
            // 
            this.ewLinePanelCentral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLinePanelCentral.BackColor = System.Drawing.Color.Gainsboro;
            this.ewLinePanelCentral.Location = new System.Drawing.Point(135, 13);
            this.ewLinePanelCentral.Name = "ewLinePanelCentral";
            this.ewLinePanelCentral.Size = new System.Drawing.Size(313, 1);
            this.ewLinePanelCentral.TabIndex = 4;
            this.ewLinePanelCentral.Visible = false;
            this.ewLinePanelCentral.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // ewlabelTextoPanelMantenimiento
            // 
            this.ewlabelTextoPanelMantenimiento.AutoSize = true;
            this.ewlabelTextoPanelMantenimiento.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelTextoPanelMantenimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTextoPanelMantenimiento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelTextoPanelMantenimiento.Location = new System.Drawing.Point(5, 33);
            this.ewlabelTextoPanelMantenimiento.Name = "ewlabelTextoPanelMantenimiento";
            this.ewlabelTextoPanelMantenimiento.Size = new System.Drawing.Size(110, 16);
            this.ewlabelTextoPanelMantenimiento.TabIndex = 3;
            this.ewlabelTextoPanelMantenimiento.Text = "Texto del controls";
            this.ewlabelTextoPanelMantenimiento.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // ewpicturebox1
            // 
            this.ewpicturebox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpicturebox1.BackColor = System.Drawing.Color.Transparent;
            this.ewpicturebox1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpicturebox1.Location = new System.Drawing.Point(455, 3);
            this.ewpicturebox1.Name = "ewpicturebox1";
            this.ewpicturebox1.Size = new System.Drawing.Size(17, 17);
            this.ewpicturebox1.TabIndex = 2;
            this.ewpicturebox1.TabStop = false;
            this.ewpicturebox1.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // labelTituloPanelCentral
            // 
            this.labelTituloPanelCentral.BackColor = System.Drawing.Color.Silver;
            this.labelTituloPanelCentral.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTituloPanelCentral.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.labelTituloPanelCentral.Location = new System.Drawing.Point(0, 0);
            this.labelTituloPanelCentral.Name = "labelTituloPanelCentral";
            this.labelTituloPanelCentral.Size = new System.Drawing.Size(475, 24);
            this.labelTituloPanelCentral.TabIndex = 0;
            this.labelTituloPanelCentral.Text = "Título panel central";
            this.labelTituloPanelCentral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTituloPanelCentral.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // panelPanelCentral
            // 
            this.panelPanelCentral.BackColor = System.Drawing.SystemColors.Control;
            this.panelPanelCentral.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPanelCentral.Controls.Add(this.ewtextboxCodigo);
            this.panelPanelCentral.Controls.Add(this.ewtextboxNombre);
            this.panelPanelCentral.Controls.Add(this.ewlabelCodigo);
            this.panelPanelCentral.Controls.Add(this.ewlabelNombre);
            this.panelPanelCentral.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPanelCentral.Location = new System.Drawing.Point(93, 180);
            this.panelPanelCentral.Name = "panelPanelCentral";
            this.panelPanelCentral.Size = new System.Drawing.Size(485, 77);
            this.panelPanelCentral.TabIndex = 7;
            this.panelPanelCentral.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._CanChangeStyle = false;
            this.ewtextboxCodigo._NoMostrarTecladoTactil = false;
            this.ewtextboxCodigo._PasswordChar = '\0';
            this.ewtextboxCodigo._SoloNumeros = false;
            this.ewtextboxCodigo._Tactil_Teclat_Numeric = false;
            this.ewtextboxCodigo.BackColor = System.Drawing.SystemColors.Window;
            this.ewtextboxCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxCodigo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ewtextboxCodigo.Location = new System.Drawing.Point(71, 10);
            this.ewtextboxCodigo.Name = "ewtextboxCodigo";
            this.ewtextboxCodigo.ReadOnly = true;
            this.ewtextboxCodigo.Size = new System.Drawing.Size(47, 22);
            this.ewtextboxCodigo.TabIndex = 5;
            this.ewtextboxCodigo.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._CanChangeStyle = false;
            this.ewtextboxNombre._NoMostrarTecladoTactil = false;
            this.ewtextboxNombre._PasswordChar = '\0';
            this.ewtextboxNombre._SoloNumeros = false;
            this.ewtextboxNombre._Tactil_Teclat_Numeric = false;
            this.ewtextboxNombre.BackColor = System.Drawing.SystemColors.Window;
            this.ewtextboxNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNombre.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ewtextboxNombre.Location = new System.Drawing.Point(71, 39);
            this.ewtextboxNombre.Name = "ewtextboxNombre";
            this.ewtextboxNombre.ReadOnly = true;
            this.ewtextboxNombre.Size = new System.Drawing.Size(321, 22);
            this.ewtextboxNombre.TabIndex = 6;
            this.ewtextboxNombre.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.AutoSize = true;
            this.ewlabelCodigo.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCodigo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelCodigo.Location = new System.Drawing.Point(9, 13);
            this.ewlabelCodigo.Name = "ewlabelCodigo";
            this.ewlabelCodigo.Size = new System.Drawing.Size(52, 16);
            this.ewlabelCodigo.TabIndex = 3;
            this.ewlabelCodigo.Text = "Código:";
            this.ewlabelCodigo.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.AutoSize = true;
            this.ewlabelNombre.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNombre.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelNombre.Location = new System.Drawing.Point(9, 42);
            this.ewlabelNombre.Name = "ewlabelNombre";
            this.ewlabelNombre.Size = new System.Drawing.Size(57, 16);
            this.ewlabelNombre.TabIndex = 4;
            this.ewlabelNombre.Text = "Nombre:";
            this.ewlabelNombre.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // btToolStripMantenimientos
            // 
            this.btToolStripMantenimientos._AplicarEstilos = false;
            this.btToolStripMantenimientos._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
            this.btToolStripMantenimientos.BackColor = System.Drawing.SystemColors.Control;
            this.btToolStripMantenimientos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btToolStripMantenimientos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btToolStripMantenimientos.Location = new System.Drawing.Point(93, 153);
            this.btToolStripMantenimientos.Name = "btToolStripMantenimientos";
            this.btToolStripMantenimientos.Size = new System.Drawing.Size(485, 27);
            this.btToolStripMantenimientos.TabIndex = 9;
            this.btToolStripMantenimientos.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // menuStripMantenimiento
            // 
            this.menuStripMantenimiento._AplicarEstilos = false;
            this.menuStripMantenimiento.BackColor = System.Drawing.SystemColors.Control;
            this.menuStripMantenimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.menuStripMantenimiento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.menuStripMantenimiento.GripMargin = new System.Windows.Forms.Padding(0);
            this.menuStripMantenimiento.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mantenimientoMenuItem,
            this.tsbEdicion,
            this.tsbProcesos});
            this.menuStripMantenimiento.Location = new System.Drawing.Point(93, 129);
            this.menuStripMantenimiento.Name = "menuStripMantenimiento";
            this.menuStripMantenimiento.Padding = new System.Windows.Forms.Padding(0);
            this.menuStripMantenimiento.Size = new System.Drawing.Size(485, 24);
            this.menuStripMantenimiento.TabIndex = 5;
            this.menuStripMantenimiento.Text = "menuStrip1";
            this.menuStripMantenimiento.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // mantenimientoMenuItem
            // 
            this.mantenimientoMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbIrA,
            this.toolStripSeparator1,
            this.tsbBuscar,
            this.toolStripSeparator8,
            this.tsbNuevo,
            this.tsbEliminar,
            this.toolStripSeparator2,
            this.tsbLista,
            this.toolStripSeparator3,
            this.tsbImprimir,
            this.toolStripSeparator4,
            this.tsbSalir});
            this.mantenimientoMenuItem.Name = "mantenimientoMenuItem";
            this.mantenimientoMenuItem.Size = new System.Drawing.Size(105, 24);
            this.mantenimientoMenuItem.Text = "Mantenimiento";
            // 
            // tsbIrA
            // 
            this.tsbIrA.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPrimero,
            this.tsbAnterior,
            this.tsbSiguiente,
            this.tsbUltimo});
            this.tsbIrA.Name = "tsbIrA";
            this.tsbIrA.Size = new System.Drawing.Size(170, 22);
            this.tsbIrA.Text = "Ir a";
            // 
            // tsbPrimero
            // 
            this.tsbPrimero.Name = "tsbPrimero";
            this.tsbPrimero.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Shift)));
            this.tsbPrimero.Size = new System.Drawing.Size(195, 22);
            this.tsbPrimero.Text = "Primero";
            // 
            // tsbAnterior
            // 
            this.tsbAnterior.Name = "tsbAnterior";
            this.tsbAnterior.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.tsbAnterior.Size = new System.Drawing.Size(195, 22);
            this.tsbAnterior.Text = "Anterior";
            // 
            // tsbSiguiente
            // 
            this.tsbSiguiente.Name = "tsbSiguiente";
            this.tsbSiguiente.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.tsbSiguiente.Size = new System.Drawing.Size(195, 22);
            this.tsbSiguiente.Text = "Siguiente";
            // 
            // tsbUltimo
            // 
            this.tsbUltimo.Name = "tsbUltimo";
            this.tsbUltimo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F8 | System.Windows.Forms.Keys.Shift)));
            this.tsbUltimo.Size = new System.Drawing.Size(195, 22);
            this.tsbUltimo.Text = "Último";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
            // 
            // tsbBuscar
            // 
            this.tsbBuscar.Name = "tsbBuscar";
            this.tsbBuscar.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control)));
            this.tsbBuscar.Size = new System.Drawing.Size(170, 22);
            this.tsbBuscar.Text = "Buscar";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(167, 6);
            // 
            // tsbNuevo
            // 
            this.tsbNuevo.Name = "tsbNuevo";
            this.tsbNuevo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.tsbNuevo.Size = new System.Drawing.Size(170, 22);
            this.tsbNuevo.Text = "Nuevo";
            // 
            // tsbEliminar
            // 
            this.tsbEliminar.Name = "tsbEliminar";
            this.tsbEliminar.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.tsbEliminar.Size = new System.Drawing.Size(170, 22);
            this.tsbEliminar.Text = "Eliminar";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
            // 
            // tsbLista
            // 
            this.tsbLista.Name = "tsbLista";
            this.tsbLista.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control)));
            this.tsbLista.Size = new System.Drawing.Size(170, 22);
            this.tsbLista.Text = "Lista";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(167, 6);
            // 
            // tsbImprimir
            // 
            this.tsbImprimir.Name = "tsbImprimir";
            this.tsbImprimir.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.tsbImprimir.Size = new System.Drawing.Size(170, 22);
            this.tsbImprimir.Text = "Informes";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(167, 6);
            // 
            // tsbSalir
            // 
            this.tsbSalir.Name = "tsbSalir";
            this.tsbSalir.Size = new System.Drawing.Size(170, 22);
            this.tsbSalir.Text = "Salir";
            // 
            // tsbEdicion
            // 
            this.tsbEdicion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbEditar,
            this.tsbGuardar,
            this.tsbCancelar,
            this.toolStripSeparator5,
            this.tsbAccesos,
            this.toolStripSeparator6,
            this.tsbFavoritos,
            this.toolStripSeparator7,
            this.tsbTactil});
            this.tsbEdicion.Name = "tsbEdicion";
            this.tsbEdicion.Size = new System.Drawing.Size(63, 24);
            this.tsbEdicion.Text = "Edición";
            // 
            // tsbEditar
            // 
            this.tsbEditar.Name = "tsbEditar";
            this.tsbEditar.Size = new System.Drawing.Size(273, 22);
            this.tsbEditar.Text = "Editar";
            // 
            // tsbGuardar
            // 
            this.tsbGuardar.Name = "tsbGuardar";
            this.tsbGuardar.Size = new System.Drawing.Size(273, 22);
            this.tsbGuardar.Text = "Aceptar cambios";
            // 
            // tsbCancelar
            // 
            this.tsbCancelar.Name = "tsbCancelar";
            this.tsbCancelar.Size = new System.Drawing.Size(273, 22);
            this.tsbCancelar.Text = "Deshacer";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(270, 6);
            // 
            // tsbAccesos
            // 
            this.tsbAccesos.Name = "tsbAccesos";
            this.tsbAccesos.Size = new System.Drawing.Size(273, 22);
            this.tsbAccesos.Text = "Gestión de accesos de la pantalla";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(270, 6);
            // 
            // tsbFavoritos
            // 
            this.tsbFavoritos.Name = "tsbFavoritos";
            this.tsbFavoritos.Size = new System.Drawing.Size(273, 22);
            this.tsbFavoritos.Text = "Añadir a menú favoritos";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(270, 6);
            // 
            // tsbTactil
            // 
            this.tsbTactil.Name = "tsbTactil";
            this.tsbTactil.Size = new System.Drawing.Size(273, 22);
            this.tsbTactil.Text = "Visualizar en modo táctil";
            // 
            // tsbProcesos
            // 
            this.tsbProcesos.Name = "tsbProcesos";
            this.tsbProcesos.Size = new System.Drawing.Size(75, 24);
            this.tsbProcesos.Text = "Procesos";
            // 
            // panelIzquierdoMantenimiento
            // 
            this.panelIzquierdoMantenimiento.BackColor = System.Drawing.Color.DarkGray;
            this.panelIzquierdoMantenimiento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelIzquierdoMantenimiento.Controls.Add(this.btTabsMantesBase);
            this.panelIzquierdoMantenimiento.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelIzquierdoMantenimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelIzquierdoMantenimiento.Location = new System.Drawing.Point(0, 129);
            this.panelIzquierdoMantenimiento.Name = "panelIzquierdoMantenimiento";
            this.panelIzquierdoMantenimiento.Size = new System.Drawing.Size(93, 368);
            this.panelIzquierdoMantenimiento.TabIndex = 4;
            this.panelIzquierdoMantenimiento.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // btTabsMantesBase
            // 
            this.btTabsMantesBase._Tooltip = "";
            this.btTabsMantesBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btTabsMantesBase.Image = ((System.Drawing.Image)(resources.GetObject("btTabsMantesBase.Image")));
            this.btTabsMantesBase.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btTabsMantesBase.Location = new System.Drawing.Point(7, 8);
            this.btTabsMantesBase.Name = "btTabsMantesBase";
            this.btTabsMantesBase.Size = new System.Drawing.Size(76, 64);
            this.btTabsMantesBase.TabIndex = 0;
            this.btTabsMantesBase.Text = "General";
            this.btTabsMantesBase.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btTabsMantesBase.UseVisualStyleBackColor = true;
            this.btTabsMantesBase.Click += new System.EventHandler(this.btTabsMantesBase_Click);
            this.btTabsMantesBase.Enter += new System.EventHandler(this.btTabsMantesBase_Enter);
            // 
            // panelTituloMantenimiento
            // 
            this.panelTituloMantenimiento.BackColor = System.Drawing.Color.White;
            this.panelTituloMantenimiento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTituloMantenimiento.Controls.Add(this.btNavegacionMantenimiento);
            this.panelTituloMantenimiento.Controls.Add(this.ewpictureboxMantenimiento);
            this.panelTituloMantenimiento.Controls.Add(this.labelTituloMantenimiento);
            this.panelTituloMantenimiento.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTituloMantenimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelTituloMantenimiento.Location = new System.Drawing.Point(0, 67);
            this.panelTituloMantenimiento.Name = "panelTituloMantenimiento";
            this.panelTituloMantenimiento.Size = new System.Drawing.Size(578, 62);
            this.panelTituloMantenimiento.TabIndex = 3;
            this.panelTituloMantenimiento.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // btNavegacionMantenimiento
            // 
            this.btNavegacionMantenimiento._BackColor = System.Drawing.Color.Transparent;
            this.btNavegacionMantenimiento._Clave = "";
            this.btNavegacionMantenimiento._Condicion = "";
            this.btNavegacionMantenimiento._DataBase = null;
            this.btNavegacionMantenimiento._Tabla = null;
            this.btNavegacionMantenimiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btNavegacionMantenimiento.BackColor = System.Drawing.Color.Transparent;
            this.btNavegacionMantenimiento.Location = new System.Drawing.Point(457, 16);
            this.btNavegacionMantenimiento.Name = "btNavegacionMantenimiento";
            this.btNavegacionMantenimiento.Size = new System.Drawing.Size(110, 26);
            this.btNavegacionMantenimiento.TabIndex = 2;
            this.btNavegacionMantenimiento.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // ewpictureboxMantenimiento
            // 
            this.ewpictureboxMantenimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpictureboxMantenimiento.Location = new System.Drawing.Point(9, 6);
            this.ewpictureboxMantenimiento.Name = "ewpictureboxMantenimiento";
            this.ewpictureboxMantenimiento.Size = new System.Drawing.Size(48, 48);
            this.ewpictureboxMantenimiento.TabIndex = 1;
            this.ewpictureboxMantenimiento.TabStop = false;
            this.ewpictureboxMantenimiento.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // labelTituloMantenimiento
            // 
            this.labelTituloMantenimiento.AutoSize = true;
            this.labelTituloMantenimiento.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.labelTituloMantenimiento.Location = new System.Drawing.Point(59, 21);
            this.labelTituloMantenimiento.Name = "labelTituloMantenimiento";
            this.labelTituloMantenimiento.Size = new System.Drawing.Size(169, 19);
            this.labelTituloMantenimiento.TabIndex = 0;
            this.labelTituloMantenimiento.Text = "Título mantenimiento";
            this.labelTituloMantenimiento.Click += new System.EventHandler(this.FormMante_Click);
            // 
            // panelCaptionMantenimientos
            // 
            this.panelCaptionMantenimientos.Controls.Add(this.pictureBox4);
            this.panelCaptionMantenimientos.Controls.Add(this.pictureBox5);
            this.panelCaptionMantenimientos.Controls.Add(this.pictureBox6);
            this.panelCaptionMantenimientos.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaptionMantenimientos.Location = new System.Drawing.Point(0, 37);
            this.panelCaptionMantenimientos.Name = "panelCaptionMantenimientos";
            this.panelCaptionMantenimientos.Size = new System.Drawing.Size(578, 30);
            this.panelCaptionMantenimientos.TabIndex = 2;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(466, 1);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(113, 30);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 2;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(2, 1);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(63, 30);
            this.pictureBox5.TabIndex = 0;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(3, 1);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(572, 30);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox6.TabIndex = 1;
            this.pictureBox6.TabStop = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.Control;
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(578, 37);
            this.label7.TabIndex = 1;
            this.label7.Text = "Seleccione el color para cada elemento";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonRestablecerMantenimientos
            // 
            this.buttonRestablecerMantenimientos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRestablecerMantenimientos.Location = new System.Drawing.Point(81, 2);
            this.buttonRestablecerMantenimientos.Name = "buttonRestablecerMantenimientos";
            this.buttonRestablecerMantenimientos.Size = new System.Drawing.Size(99, 22);
            this.buttonRestablecerMantenimientos.TabIndex = 1;
            this.buttonRestablecerMantenimientos.Text = "Restablecer";
            this.buttonRestablecerMantenimientos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRestablecerMantenimientos.UseVisualStyleBackColor = true;
            this.buttonRestablecerMantenimientos.Click += new System.EventHandler(this.buttonRestablecerMantenimientos_Click);
            // 
            // pgewMantenimientos
            // 
            this.pgewMantenimientos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgewMantenimientos.Location = new System.Drawing.Point(0, 0);
            this.pgewMantenimientos.Name = "pgewMantenimientos";
            this.pgewMantenimientos.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.pgewMantenimientos.Size = new System.Drawing.Size(253, 497);
            this.pgewMantenimientos.TabIndex = 0;
            this.pgewMantenimientos.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgewMantenimientos_PropertyValueChanged);
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Top;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(839, 27);
            this.label8.TabIndex = 2;
            this.label8.Text = "Mantenimientos";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewDataGridViewTextBoxColumn1
            // 
            this.ewDataGridViewTextBoxColumn1._NoParar = false;
            this.ewDataGridViewTextBoxColumn1.HeaderText = "Código";
            this.ewDataGridViewTextBoxColumn1.Name = "ewDataGridViewTextBoxColumn1";
            // 
            // ewDataGridViewTextBoxColumn2
            // 
            this.ewDataGridViewTextBoxColumn2._NoParar = false;
            this.ewDataGridViewTextBoxColumn2.HeaderText = "Nombre";
            this.ewDataGridViewTextBoxColumn2.Name = "ewDataGridViewTextBoxColumn2";
            this.ewDataGridViewTextBoxColumn2.Width = 200;
            // 
            // lblPredeterminado
            // 
            this.lblPredeterminado.BackColor = System.Drawing.SystemColors.Info;
            this.lblPredeterminado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPredeterminado.Location = new System.Drawing.Point(572, 13);
            this.lblPredeterminado.Name = "lblPredeterminado";
            this.lblPredeterminado.Size = new System.Drawing.Size(365, 21);
            this.lblPredeterminado.TabIndex = 20;
            this.lblPredeterminado.Text = "Este estilo se aplicará a las pantallas que no se cargan desde los perfiles";
            this.lblPredeterminado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPredeterminado.Visible = false;
            // 
            // ewbuttonEstilosBase
            // 
            this.ewbuttonEstilosBase._Tooltip = "";
            this.ewbuttonEstilosBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonEstilosBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonEstilosBase.Location = new System.Drawing.Point(142, 626);
            this.ewbuttonEstilosBase.Name = "ewbuttonEstilosBase";
            this.ewbuttonEstilosBase.Size = new System.Drawing.Size(72, 28);
            this.ewbuttonEstilosBase.TabIndex = 21;
            this.ewbuttonEstilosBase.Text = "Botones";
            this.ewbuttonEstilosBase.UseVisualStyleBackColor = true;
            this.ewbuttonEstilosBase.Visible = false;
            // 
            // ewtextboxEstilosBase
            // 
            this.ewtextboxEstilosBase._CanChangeStyle = false;
            this.ewtextboxEstilosBase._NoMostrarTecladoTactil = false;
            this.ewtextboxEstilosBase._PasswordChar = '\0';
            this.ewtextboxEstilosBase._SoloNumeros = false;
            this.ewtextboxEstilosBase._Tactil_Teclat_Numeric = false;
            this.ewtextboxEstilosBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxEstilosBase.Location = new System.Drawing.Point(343, 631);
            this.ewtextboxEstilosBase.Name = "ewtextboxEstilosBase";
            this.ewtextboxEstilosBase.Size = new System.Drawing.Size(111, 22);
            this.ewtextboxEstilosBase.TabIndex = 22;
            this.ewtextboxEstilosBase.Text = "Cuadros de texto";
            this.ewtextboxEstilosBase.Visible = false;
            // 
            // ewPanelColapsableBase
            // 
            this.ewPanelColapsableBase._AutoScroll = true;
            this.ewPanelColapsableBase._Check_Enabled = true;
            this.ewPanelColapsableBase._Checked = false;
            this.ewPanelColapsableBase._Colapsible = false;
            this.ewPanelColapsableBase._MinHeight = 29;
            this.ewPanelColapsableBase._TableLayout.ColumnCount = 1;
            this.ewPanelColapsableBase._TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 268096F));
            this.ewPanelColapsableBase._TableLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelColapsableBase._TableLayout.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelColapsableBase._TableLayout.Location = new System.Drawing.Point(0, 0);
            this.ewPanelColapsableBase._TableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelColapsableBase._TableLayout.Name = "_TableLayout";
            this.ewPanelColapsableBase._TableLayout.RowCount = 1;
            this.ewPanelColapsableBase._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 579222F));
            this.ewPanelColapsableBase._TableLayout.Size = new System.Drawing.Size(274, 75);
            this.ewPanelColapsableBase._TableLayout.TabIndex = 2;
            this.ewPanelColapsableBase._TableLayout.Click += new System.EventHandler(this.ewPanelColapsablepantalla_Enter);
            this.ewPanelColapsableBase._TableLayout.Enter += new System.EventHandler(this.ewPanelColapsablepantalla_Enter);
            this.ewPanelColapsableBase._Titulo = "Panel colapsable";
            this.ewPanelColapsableBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelColapsableBase.Location = new System.Drawing.Point(217, 626);
            this.ewPanelColapsableBase.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelColapsableBase.Name = "ewPanelColapsableBase";
            this.ewPanelColapsableBase.Size = new System.Drawing.Size(124, 29);
            this.ewPanelColapsableBase.TabIndex = 23;
            this.ewPanelColapsableBase.Visible = false;
            // 
            // ewlabelEstilosBase
            // 
            this.ewlabelEstilosBase.AutoSize = true;
            this.ewlabelEstilosBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEstilosBase.Location = new System.Drawing.Point(457, 634);
            this.ewlabelEstilosBase.Name = "ewlabelEstilosBase";
            this.ewlabelEstilosBase.Size = new System.Drawing.Size(63, 16);
            this.ewlabelEstilosBase.TabIndex = 24;
            this.ewlabelEstilosBase.Text = "Etiquetas";
            this.ewlabelEstilosBase.Visible = false;
            // 
            // frmAppaerance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 662);
            this.Controls.Add(this.ewlabelEstilosBase);
            this.Controls.Add(this.ewPanelColapsableBase);
            this.Controls.Add(this.ewtextboxEstilosBase);
            this.Controls.Add(this.ewbuttonEstilosBase);
            this.Controls.Add(this.lblPredeterminado);
            this.Controls.Add(this.buttonRestablecerTodo);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeViewObjectes);
            this.Controls.Add(this.textBoxLicencia);
            this.Controls.Add(this.ewlabel7);
            this.Controls.Add(this.pbLateral);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmAppaerance";
            this.Text = "Editor para la configuración de colores y efectos visuales";
            this.Load += new System.EventHandler(this.frmAppaerance_Load);
            this.Shown += new System.EventHandler(this.frmAppaerance_Shown);
            this.Controls.SetChildIndex(this.pbLateral, 0);
            this.Controls.SetChildIndex(this.ewlabel7, 0);
            this.Controls.SetChildIndex(this.textBoxLicencia, 0);
            this.Controls.SetChildIndex(this.treeViewObjectes, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            this.Controls.SetChildIndex(this.buttonRestablecerTodo, 0);
            this.Controls.SetChildIndex(this.lblPredeterminado, 0);
            this.Controls.SetChildIndex(this.ewbuttonEstilosBase, 0);
            this.Controls.SetChildIndex(this.ewtextboxEstilosBase, 0);
            this.Controls.SetChildIndex(this.ewPanelColapsableBase, 0);
            this.Controls.SetChildIndex(this.ewlabelEstilosBase, 0);
            this.Controls.SetChildIndex(this.ewTabAsistente, 0);
            this.Controls.SetChildIndex(this.btAnterior, 0);
            this.Controls.SetChildIndex(this.btSiguiente, 0);
            this.Controls.SetChildIndex(this.btEjecutar, 0);
            this.Controls.SetChildIndex(this.btCancelar, 0);
            this.ewTabAsistente.ResumeLayout(false);
            this.tabInicio.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tabPageForm.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridXMLMaster)).EndInit();
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ewstatusstrippantalla.ResumeLayout(false);
            this.ewstatusstrippantalla.PerformLayout();
            this.menuStripPantalla.ResumeLayout(false);
            this.menuStripPantalla.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLateral)).EndInit();
            this.tabPageListados.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.ewpanelListadosFiltros.ResumeLayout(false);
            this.ewpanelListadosFiltros.PerformLayout();
            this.ewpanelListadosFiltroBase3.ResumeLayout(false);
            this.ewpanelListadosFiltroBase3.PerformLayout();
            this.ewpanelListadosFiltroBase2.ResumeLayout(false);
            this.ewpanelListadosFiltroBase2.PerformLayout();
            this.ewpanelListadosFiltroActivo1.ResumeLayout(false);
            this.ewpanelListadosFiltroActivo1.PerformLayout();
            this.ewpanelListadosFiltroBase1.ResumeLayout(false);
            this.ewpanelListadosFiltroBase1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxListadosTitulo)).EndInit();
            this.ewpanelListadosOpcionesTitulo.ResumeLayout(false);
            this.ewpanelListadosOpcionesTitulo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxListadosOpciones)).EndInit();
            this.ewpanelListadosOpciones.ResumeLayout(false);
            this.ewpanelListadosOpciones.PerformLayout();
            this.panelCaptionListados.ResumeLayout(false);
            this.panelCaptionListados.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabPageMantenimientos.ResumeLayout(false);
            this.splitContainer7.Panel1.ResumeLayout(false);
            this.splitContainer7.Panel1.PerformLayout();
            this.splitContainer7.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
            this.splitContainer7.ResumeLayout(false);
            this.panelPanelCentralColapsable.ResumeLayout(false);
            this.panelPanelCentralColapsable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).EndInit();
            this.panelPanelCentral.ResumeLayout(false);
            this.panelPanelCentral.PerformLayout();
            this.menuStripMantenimiento.ResumeLayout(false);
            this.menuStripMantenimiento.PerformLayout();
            this.panelIzquierdoMantenimiento.ResumeLayout(false);
            this.panelTituloMantenimiento.ResumeLayout(false);
            this.panelTituloMantenimiento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxMantenimiento)).EndInit();
            this.panelCaptionMantenimientos.ResumeLayout(false);
            this.panelCaptionMantenimientos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion




    }
}
