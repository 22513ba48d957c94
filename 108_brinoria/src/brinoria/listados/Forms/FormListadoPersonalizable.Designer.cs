namespace brinoria.listados.Forms
{
    partial class FormListadoPersonalizable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private ewpanelDescripcionDesktop ewpanelPropiedad;
        private brinoria.objetos.ewlabel ewlabelName;
        private brinoria.objetos.ewtablelayoutpanel tablelayoutpanelPropertyGrid;
        private brinoria.objetos.ewtablelayoutpanel tablelayoutpanelPropiedad;
        private brinoria.objetos.ewtextbox ewlabelDisplayName;
        private brinoria.objetos.ewtablelayoutpanel tablelayoutpanelDescripcion;
        private brinoria.objetos.ewtextbox ewlabelDescripcion;
        private brinoria.objetos.ewlabel ewlabelDescripcionWidgdet;
        private ewpanelDescripcionDesktop ewpanelDescripcion;
        private brinoria.objetos.ewpanel _oPanelConfiguracion;
        private brinoria.objetos.ewpanel ewpanelConfiguracion;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tabPagePropiedades;
        private System.Windows.Forms.TabPage tabPageFiltros;
        private System.Windows.Forms.TabPage tabPageOpciones;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewtablelayoutpanelbase ewtablelayoutpanelbaseOpciones;
        private brinoria.objetos.ewFlowLayoutPanel ewFLPOpciones;
        private System.Windows.Forms.PropertyGrid propertyGridOpciones;
        private brinoria.objetos.ewpanel ewpanelOpcionesIncluidas;
        private brinoria.objetos.ewlabel ewlabelTituloOpciones;
        internal System.Windows.Forms.Button btBorrarOp;
        internal System.Windows.Forms.Button btSubirOp;
        internal System.Windows.Forms.Button btBajarOp;
        internal System.Windows.Forms.ListBox listBoxOpciones;
        private brinoria.objetos.ewbutton ewbtRefrescarListado;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewtablelayoutpanelbase ewtablelayoutpanelbase1;
        private System.Windows.Forms.PropertyGrid propertyGridFiltros;
        private brinoria.objetos.ewpanel ewpanelFiltrosIncluidos;
        private brinoria.objetos.ewlabel ewlabelTituloFiltros;
        internal System.Windows.Forms.Button btBorrar;
        internal System.Windows.Forms.ListBox listBoxOrden;
        private brinoria.objetos.ewbutton btGenerarCodigo;
        private brinoria.objetos.ewpanel ewpanelFiltrosPropiedades;
        private brinoria.objetos.ewlabel ewlabelFiltrosPropiedades;
        private brinoria.objetos.ewpanel ewpanelOpcionesPropiedades;
        private brinoria.objetos.ewlabel ewlabelOpcionesPropiedades;
        private brinoria.objetos.ewpanel ewpanelFiltrosDisponibles;
        private brinoria.objetos.ewtextbox ewtextboxBuscarFiltros;
        private brinoria.objetos.ewlabel ewlabelFiltrosDisponibles;
        private brinoria.objetos.ewFlowLayoutPanel ewFLPFiltro;
        private brinoria.objetos.ewpanel ewpanelOpcionesDisponibles;
        private brinoria.objetos.ewlabel ewlabelOpcionesDisponibles;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewcheckbox ewcbRefrescar;
        private brinoria.objetos.ewbutton btCopiarDll;
        private brinoria.objetos.ewpanel ewPanelCargaInformes;
        private brinoria.objetos.ewcombobox ewComboInformes;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewbutton btNuevoInforme;
        private brinoria.objetos.ewbutton btBorrarInforme;
        private System.Windows.Forms.TabPage tabPageHerramientas;
        private brinoria.objetos.ewpanel ewpanelHerramientas;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewbutton btImportar;
        private brinoria.objetos.ewbutton btExportar;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabelCodigoFuente;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewbutton btGuardarInforme;
        private System.Windows.Forms.TabPage tabPageActualizacion;
        private System.Windows.Forms.PropertyGrid propertyGridActualizacion;



        /// <summary>
        /// Clean up any resources being used.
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListadoPersonalizable));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tablelayoutpanelPropertyGrid = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelConfiguracion = new brinoria.objetos.ewpanel();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPagePropiedades = new System.Windows.Forms.TabPage();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.tabPageFiltros = new System.Windows.Forms.TabPage();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelbase1 = new brinoria.objetos.ewtablelayoutpanelbase();
            this.ewpanelFiltrosDisponibles = new brinoria.objetos.ewpanel();
            this.ewlabelFiltrosDisponibles = new brinoria.objetos.ewlabel();
            this.ewtextboxBuscarFiltros = new brinoria.objetos.ewtextbox();
            this.ewFLPFiltro = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelFiltrosPropiedades = new brinoria.objetos.ewpanel();
            this.ewlabelFiltrosPropiedades = new brinoria.objetos.ewlabel();
            this.propertyGridFiltros = new System.Windows.Forms.PropertyGrid();
            this.ewpanelFiltrosIncluidos = new brinoria.objetos.ewpanel();
            this.ewlabelTituloFiltros = new brinoria.objetos.ewlabel();
            this.btBorrar = new System.Windows.Forms.Button();
            this.listBoxOrden = new System.Windows.Forms.ListBox();
            this.tabPageOpciones = new System.Windows.Forms.TabPage();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelbaseOpciones = new brinoria.objetos.ewtablelayoutpanelbase();
            this.ewpanelOpcionesDisponibles = new brinoria.objetos.ewpanel();
            this.ewlabelOpcionesDisponibles = new brinoria.objetos.ewlabel();
            this.ewFLPOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelOpcionesIncluidas = new brinoria.objetos.ewpanel();
            this.ewlabelTituloOpciones = new brinoria.objetos.ewlabel();
            this.btBorrarOp = new System.Windows.Forms.Button();
            this.btSubirOp = new System.Windows.Forms.Button();
            this.btBajarOp = new System.Windows.Forms.Button();
            this.listBoxOpciones = new System.Windows.Forms.ListBox();
            this.ewpanelOpcionesPropiedades = new brinoria.objetos.ewpanel();
            this.ewlabelOpcionesPropiedades = new brinoria.objetos.ewlabel();
            this.propertyGridOpciones = new System.Windows.Forms.PropertyGrid();
            this.tabPageActualizacion = new System.Windows.Forms.TabPage();
            this.propertyGridActualizacion = new System.Windows.Forms.PropertyGrid();
            this.tabPageHerramientas = new System.Windows.Forms.TabPage();
            this.ewpanelHerramientas = new brinoria.objetos.ewpanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.btImportar = new brinoria.objetos.ewbutton();
            this.btExportar = new brinoria.objetos.ewbutton();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabelCodigoFuente = new brinoria.objetos.ewlabel();
            this.btCopiarDll = new brinoria.objetos.ewbutton();
            this.btGenerarCodigo = new brinoria.objetos.ewbutton();
            this.ewpanelPropiedad = new FormListadoPersonalizable.ewpanelDescripcionDesktop();
            this.tablelayoutpanelPropiedad = new brinoria.objetos.ewtablelayoutpanel();
            this.ewlabelDisplayName = new brinoria.objetos.ewtextbox();
            this.ewlabelName = new brinoria.objetos.ewlabel();
            this.ewpanelDescripcion = new FormListadoPersonalizable.ewpanelDescripcionDesktop();
            this.tablelayoutpanelDescripcion = new brinoria.objetos.ewtablelayoutpanel();
            this.ewlabelDescripcion = new brinoria.objetos.ewtextbox();
            this.ewlabelDescripcionWidgdet = new brinoria.objetos.ewlabel();
            this.ewPanelCargaInformes = new brinoria.objetos.ewpanel();
            this.btGuardarInforme = new brinoria.objetos.ewbutton();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.btNuevoInforme = new brinoria.objetos.ewbutton();
            this.btBorrarInforme = new brinoria.objetos.ewbutton();
            this.ewComboInformes = new brinoria.objetos.ewcombobox();
            this._oPanelConfiguracion = new brinoria.objetos.ewpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewcbRefrescar = new brinoria.objetos.ewcheckbox();
            this.ewbtRefrescarListado = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.tablelayoutpanelPropertyGrid.SuspendLayout();
            this.ewpanelConfiguracion.SuspendLayout();
            this.ewtabcontrol1.SuspendLayout();
            this.tabPagePropiedades.SuspendLayout();
            this.tabPageFiltros.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewtablelayoutpanelbase1.SuspendLayout();
            this.ewpanelFiltrosDisponibles.SuspendLayout();
            this.ewpanelFiltrosPropiedades.SuspendLayout();
            this.ewpanelFiltrosIncluidos.SuspendLayout();
            this.tabPageOpciones.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewtablelayoutpanelbaseOpciones.SuspendLayout();
            this.ewpanelOpcionesDisponibles.SuspendLayout();
            this.ewpanelOpcionesIncluidas.SuspendLayout();
            this.ewpanelOpcionesPropiedades.SuspendLayout();
            this.tabPageActualizacion.SuspendLayout();
            this.tabPageHerramientas.SuspendLayout();
            this.ewpanelHerramientas.SuspendLayout();
            this.ewpanelPropiedad.SuspendLayout();
            this.tablelayoutpanelPropiedad.SuspendLayout();
            this.ewpanelDescripcion.SuspendLayout();
            this.tablelayoutpanelDescripcion.SuspendLayout();
            this.ewPanelCargaInformes.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(898, 704);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 43);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(898, 704);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.Visible = true;
            this.btSalir1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(776, 704);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 43);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.tableLayoutPanel.Controls.Add(this.tablelayoutpanelPropertyGrid, 1, 0);
            this.tableLayoutPanel.Controls.Add(this._oPanelConfiguracion, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.ewpanel1, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(1024, 751);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // tablelayoutpanelPropertyGrid
            // 
            this.tablelayoutpanelPropertyGrid.ColumnCount = 2;
            this.tablelayoutpanelPropertyGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutpanelPropertyGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.tablelayoutpanelPropertyGrid.Controls.Add(this.ewpanelConfiguracion, 1, 1);
            this.tablelayoutpanelPropertyGrid.Controls.Add(this.ewpanelPropiedad, 1, 2);
            this.tablelayoutpanelPropertyGrid.Controls.Add(this.ewpanelDescripcion, 1, 3);
            this.tablelayoutpanelPropertyGrid.Controls.Add(this.ewPanelCargaInformes, 1, 0);
            this.tablelayoutpanelPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablelayoutpanelPropertyGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tablelayoutpanelPropertyGrid.Location = new System.Drawing.Point(627, 3);
            this.tablelayoutpanelPropertyGrid.Name = "tablelayoutpanelPropertyGrid";
            this.tablelayoutpanelPropertyGrid.RowCount = 4;
            this.tablelayoutpanelPropertyGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tablelayoutpanelPropertyGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutpanelPropertyGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tablelayoutpanelPropertyGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tablelayoutpanelPropertyGrid.Size = new System.Drawing.Size(394, 697);
            this.tablelayoutpanelPropertyGrid.TabIndex = 0;
            // 
            // ewpanelConfiguracion
            // 
            this.ewpanelConfiguracion.Controls.Add(this.ewtabcontrol1);
            this.ewpanelConfiguracion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelConfiguracion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelConfiguracion.Location = new System.Drawing.Point(-3, 67);
            this.ewpanelConfiguracion.Name = "ewpanelConfiguracion";
            this.ewpanelConfiguracion.Size = new System.Drawing.Size(394, 459);
            this.ewpanelConfiguracion.TabIndex = 0;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrol1.Controls.Add(this.tabPagePropiedades);
            this.ewtabcontrol1.Controls.Add(this.tabPageFiltros);
            this.ewtabcontrol1.Controls.Add(this.tabPageOpciones);
            this.ewtabcontrol1.Controls.Add(this.tabPageActualizacion);
            this.ewtabcontrol1.Controls.Add(this.tabPageHerramientas);
            this.ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrol1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(394, 459);
            this.ewtabcontrol1.TabIndex = 1;
            // 
            // tabPagePropiedades
            // 
            this.tabPagePropiedades.BackColor = System.Drawing.SystemColors.Control;
            this.tabPagePropiedades.Controls.Add(this.propertyGrid);
            this.tabPagePropiedades.Location = new System.Drawing.Point(4, 25);
            this.tabPagePropiedades.Name = "tabPagePropiedades";
            this.tabPagePropiedades.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePropiedades.Size = new System.Drawing.Size(386, 430);
            this.tabPagePropiedades.TabIndex = 0;
            this.tabPagePropiedades.Text = "Propiedades";
            // 
            // propertyGrid
            // 
            this.propertyGrid.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.HelpVisible = false;
            this.propertyGrid.Location = new System.Drawing.Point(3, 3);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid.Size = new System.Drawing.Size(380, 424);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            this.propertyGrid.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.propertyGrid_SelectedGridItemChanged);
            // 
            // tabPageFiltros
            // 
            this.tabPageFiltros.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFiltros.Controls.Add(this.ewpanel3);
            this.tabPageFiltros.Location = new System.Drawing.Point(4, 25);
            this.tabPageFiltros.Name = "tabPageFiltros";
            this.tabPageFiltros.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFiltros.Size = new System.Drawing.Size(386, 430);
            this.tabPageFiltros.TabIndex = 1;
            this.tabPageFiltros.Text = "Filtros";
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewtablelayoutpanelbase1);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(3, 3);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(380, 424);
            this.ewpanel3.TabIndex = 2;
            // 
            // ewtablelayoutpanelbase1
            // 
            this.ewtablelayoutpanelbase1.ColumnCount = 1;
            this.ewtablelayoutpanelbase1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelbase1.Controls.Add(this.ewpanelFiltrosDisponibles, 0, 0);
            this.ewtablelayoutpanelbase1.Controls.Add(this.ewpanelFiltrosPropiedades, 0, 2);
            this.ewtablelayoutpanelbase1.Controls.Add(this.ewpanelFiltrosIncluidos, 0, 1);
            this.ewtablelayoutpanelbase1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelbase1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelbase1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelbase1.Name = "ewtablelayoutpanelbase1";
            this.ewtablelayoutpanelbase1.RowCount = 3;
            this.ewtablelayoutpanelbase1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.ewtablelayoutpanelbase1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelbase1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelbase1.Size = new System.Drawing.Size(380, 424);
            this.ewtablelayoutpanelbase1.TabIndex = 0;
            // 
            // ewpanelFiltrosDisponibles
            // 
            this.ewpanelFiltrosDisponibles.Controls.Add(this.ewlabelFiltrosDisponibles);
            this.ewpanelFiltrosDisponibles.Controls.Add(this.ewtextboxBuscarFiltros);
            this.ewpanelFiltrosDisponibles.Controls.Add(this.ewFLPFiltro);
            this.ewpanelFiltrosDisponibles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFiltrosDisponibles.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelFiltrosDisponibles.Location = new System.Drawing.Point(3, 3);
            this.ewpanelFiltrosDisponibles.Name = "ewpanelFiltrosDisponibles";
            this.ewpanelFiltrosDisponibles.Size = new System.Drawing.Size(374, 194);
            this.ewpanelFiltrosDisponibles.TabIndex = 6;
            // 
            // ewlabelFiltrosDisponibles
            // 
            this.ewlabelFiltrosDisponibles._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFiltrosDisponibles.AutoSize = true;
            this.ewlabelFiltrosDisponibles.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelFiltrosDisponibles.Location = new System.Drawing.Point(3, 4);
            this.ewlabelFiltrosDisponibles.Name = "ewlabelFiltrosDisponibles";
            this.ewlabelFiltrosDisponibles.Size = new System.Drawing.Size(122, 17);
            this.ewlabelFiltrosDisponibles.TabIndex = 54;
            this.ewlabelFiltrosDisponibles.Text = "Filtros disponibles";
            // 
            // ewtextboxBuscarFiltros
            // 
            this.ewtextboxBuscarFiltros._CanChangeStyle = false;
            this.ewtextboxBuscarFiltros._DescripcionError = "";
            this.ewtextboxBuscarFiltros._DescripcionOpcional = null;
            this.ewtextboxBuscarFiltros._EditMode = false;
            this.ewtextboxBuscarFiltros._ErrorValidation = false;
            this.ewtextboxBuscarFiltros._EsOpcionalConfigUser = false;
            this.ewtextboxBuscarFiltros._NoMostrarTecladoTactil = false;
            this.ewtextboxBuscarFiltros._PasswordChar = '\0';
            this.ewtextboxBuscarFiltros._PermitirConfigUser = true;
            this.ewtextboxBuscarFiltros._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxBuscarFiltros._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxBuscarFiltros._SoloNumeros = false;
            this.ewtextboxBuscarFiltros._Tactil_Teclat_Numeric = false;
            this.ewtextboxBuscarFiltros._Tooltip = "";
            this.ewtextboxBuscarFiltros._UsuarioPermiteConfigUser = false;
            this.ewtextboxBuscarFiltros.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxBuscarFiltros.ForeColor = System.Drawing.Color.LightGray;
            this.ewtextboxBuscarFiltros.Location = new System.Drawing.Point(202, 1);
            this.ewtextboxBuscarFiltros.Name = "ewtextboxBuscarFiltros";
            this.ewtextboxBuscarFiltros.Size = new System.Drawing.Size(169, 22);
            this.ewtextboxBuscarFiltros.TabIndex = 55;
            this.ewtextboxBuscarFiltros.Text = "Buscar";
            this.ewtextboxBuscarFiltros.TextChanged += new System.EventHandler(this.ewtextbox1_TextChanged);
            this.ewtextboxBuscarFiltros.Enter += new System.EventHandler(this.ewtextbox1_Enter);
            this.ewtextboxBuscarFiltros.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtextbox1_KeyPress);
            this.ewtextboxBuscarFiltros.Leave += new System.EventHandler(this.ewtextbox1_Leave);
            // 
            // ewFLPFiltro
            // 
            this.ewFLPFiltro.AutoScroll = true;
            this.ewFLPFiltro.Location = new System.Drawing.Point(0, 28);
            this.ewFLPFiltro.Name = "ewFLPFiltro";
            this.ewFLPFiltro.Size = new System.Drawing.Size(371, 170);
            this.ewFLPFiltro.TabIndex = 1;
            // 
            // ewpanelFiltrosPropiedades
            // 
            this.ewpanelFiltrosPropiedades.Controls.Add(this.ewlabelFiltrosPropiedades);
            this.ewpanelFiltrosPropiedades.Controls.Add(this.propertyGridFiltros);
            this.ewpanelFiltrosPropiedades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFiltrosPropiedades.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelFiltrosPropiedades.Location = new System.Drawing.Point(3, 315);
            this.ewpanelFiltrosPropiedades.Name = "ewpanelFiltrosPropiedades";
            this.ewpanelFiltrosPropiedades.Size = new System.Drawing.Size(374, 106);
            this.ewpanelFiltrosPropiedades.TabIndex = 5;
            // 
            // ewlabelFiltrosPropiedades
            // 
            this.ewlabelFiltrosPropiedades._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFiltrosPropiedades.AutoSize = true;
            this.ewlabelFiltrosPropiedades.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelFiltrosPropiedades.Location = new System.Drawing.Point(3, 2);
            this.ewlabelFiltrosPropiedades.Name = "ewlabelFiltrosPropiedades";
            this.ewlabelFiltrosPropiedades.Size = new System.Drawing.Size(225, 17);
            this.ewlabelFiltrosPropiedades.TabIndex = 54;
            this.ewlabelFiltrosPropiedades.Text = "Propiedades del filtro seleccionado";
            // 
            // propertyGridFiltros
            // 
            this.propertyGridFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.propertyGridFiltros.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.propertyGridFiltros.HelpVisible = false;
            this.propertyGridFiltros.Location = new System.Drawing.Point(0, 19);
            this.propertyGridFiltros.Name = "propertyGridFiltros";
            this.propertyGridFiltros.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGridFiltros.Size = new System.Drawing.Size(344, 87);
            this.propertyGridFiltros.TabIndex = 3;
            this.propertyGridFiltros.ToolbarVisible = false;
            this.propertyGridFiltros.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridOpciones_PropertyValueChanged);
            this.propertyGridFiltros.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.propertyGridOpciones_SelectedGridItemChanged);
            // 
            // ewpanelFiltrosIncluidos
            // 
            this.ewpanelFiltrosIncluidos.Controls.Add(this.ewlabelTituloFiltros);
            this.ewpanelFiltrosIncluidos.Controls.Add(this.btBorrar);
            this.ewpanelFiltrosIncluidos.Controls.Add(this.listBoxOrden);
            this.ewpanelFiltrosIncluidos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFiltrosIncluidos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelFiltrosIncluidos.Location = new System.Drawing.Point(3, 203);
            this.ewpanelFiltrosIncluidos.Name = "ewpanelFiltrosIncluidos";
            this.ewpanelFiltrosIncluidos.Size = new System.Drawing.Size(374, 106);
            this.ewpanelFiltrosIncluidos.TabIndex = 4;
            // 
            // ewlabelTituloFiltros
            // 
            this.ewlabelTituloFiltros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTituloFiltros.AutoSize = true;
            this.ewlabelTituloFiltros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTituloFiltros.Location = new System.Drawing.Point(3, 1);
            this.ewlabelTituloFiltros.Name = "ewlabelTituloFiltros";
            this.ewlabelTituloFiltros.Size = new System.Drawing.Size(107, 17);
            this.ewlabelTituloFiltros.TabIndex = 53;
            this.ewlabelTituloFiltros.Text = "Filtros incluidos";
            // 
            // btBorrar
            // 
            this.btBorrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBorrar.Location = new System.Drawing.Point(346, 18);
            this.btBorrar.Name = "btBorrar";
            this.btBorrar.Size = new System.Drawing.Size(24, 24);
            this.btBorrar.TabIndex = 52;
            this.btBorrar.UseVisualStyleBackColor = true;
            this.btBorrar.Click += new System.EventHandler(this.btBorrar_Click);
            // 
            // listBoxOrden
            // 
            this.listBoxOrden.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxOrden.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBoxOrden.FormattingEnabled = true;
            this.listBoxOrden.ItemHeight = 16;
            this.listBoxOrden.Location = new System.Drawing.Point(0, 18);
            this.listBoxOrden.Name = "listBoxOrden";
            this.listBoxOrden.Size = new System.Drawing.Size(344, 98);
            this.listBoxOrden.TabIndex = 51;
            this.listBoxOrden.SelectedIndexChanged += new System.EventHandler(this.listBoxOrden_SelectedIndexChanged);
            // 
            // tabPageOpciones
            // 
            this.tabPageOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageOpciones.Controls.Add(this.ewpanel2);
            this.tabPageOpciones.Location = new System.Drawing.Point(4, 25);
            this.tabPageOpciones.Name = "tabPageOpciones";
            this.tabPageOpciones.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOpciones.Size = new System.Drawing.Size(386, 430);
            this.tabPageOpciones.TabIndex = 2;
            this.tabPageOpciones.Text = "Opciones";
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewtablelayoutpanelbaseOpciones);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 3);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(380, 424);
            this.ewpanel2.TabIndex = 0;
            // 
            // ewtablelayoutpanelbaseOpciones
            // 
            this.ewtablelayoutpanelbaseOpciones.ColumnCount = 1;
            this.ewtablelayoutpanelbaseOpciones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelbaseOpciones.Controls.Add(this.ewpanelOpcionesDisponibles, 0, 0);
            this.ewtablelayoutpanelbaseOpciones.Controls.Add(this.ewpanelOpcionesIncluidas, 0, 1);
            this.ewtablelayoutpanelbaseOpciones.Controls.Add(this.ewpanelOpcionesPropiedades, 0, 2);
            this.ewtablelayoutpanelbaseOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelbaseOpciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelbaseOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelbaseOpciones.Name = "ewtablelayoutpanelbaseOpciones";
            this.ewtablelayoutpanelbaseOpciones.RowCount = 3;
            this.ewtablelayoutpanelbaseOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.ewtablelayoutpanelbaseOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelbaseOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelbaseOpciones.Size = new System.Drawing.Size(380, 424);
            this.ewtablelayoutpanelbaseOpciones.TabIndex = 0;
            // 
            // ewpanelOpcionesDisponibles
            // 
            this.ewpanelOpcionesDisponibles.Controls.Add(this.ewlabelOpcionesDisponibles);
            this.ewpanelOpcionesDisponibles.Controls.Add(this.ewFLPOpciones);
            this.ewpanelOpcionesDisponibles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelOpcionesDisponibles.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelOpcionesDisponibles.Location = new System.Drawing.Point(3, 3);
            this.ewpanelOpcionesDisponibles.Name = "ewpanelOpcionesDisponibles";
            this.ewpanelOpcionesDisponibles.Size = new System.Drawing.Size(374, 194);
            this.ewpanelOpcionesDisponibles.TabIndex = 6;
            // 
            // ewlabelOpcionesDisponibles
            // 
            this.ewlabelOpcionesDisponibles._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelOpcionesDisponibles.AutoSize = true;
            this.ewlabelOpcionesDisponibles.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelOpcionesDisponibles.Location = new System.Drawing.Point(3, 4);
            this.ewlabelOpcionesDisponibles.Name = "ewlabelOpcionesDisponibles";
            this.ewlabelOpcionesDisponibles.Size = new System.Drawing.Size(140, 17);
            this.ewlabelOpcionesDisponibles.TabIndex = 55;
            this.ewlabelOpcionesDisponibles.Text = "Opciones disponibles";
            // 
            // ewFLPOpciones
            // 
            this.ewFLPOpciones.AutoScroll = true;
            this.ewFLPOpciones.Location = new System.Drawing.Point(0, 28);
            this.ewFLPOpciones.Name = "ewFLPOpciones";
            this.ewFLPOpciones.Size = new System.Drawing.Size(371, 170);
            this.ewFLPOpciones.TabIndex = 2;
            // 
            // ewpanelOpcionesIncluidas
            // 
            this.ewpanelOpcionesIncluidas.Controls.Add(this.ewlabelTituloOpciones);
            this.ewpanelOpcionesIncluidas.Controls.Add(this.btBorrarOp);
            this.ewpanelOpcionesIncluidas.Controls.Add(this.btSubirOp);
            this.ewpanelOpcionesIncluidas.Controls.Add(this.btBajarOp);
            this.ewpanelOpcionesIncluidas.Controls.Add(this.listBoxOpciones);
            this.ewpanelOpcionesIncluidas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelOpcionesIncluidas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelOpcionesIncluidas.Location = new System.Drawing.Point(3, 203);
            this.ewpanelOpcionesIncluidas.Name = "ewpanelOpcionesIncluidas";
            this.ewpanelOpcionesIncluidas.Size = new System.Drawing.Size(374, 106);
            this.ewpanelOpcionesIncluidas.TabIndex = 4;
            // 
            // ewlabelTituloOpciones
            // 
            this.ewlabelTituloOpciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTituloOpciones.AutoSize = true;
            this.ewlabelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTituloOpciones.Location = new System.Drawing.Point(3, 1);
            this.ewlabelTituloOpciones.Name = "ewlabelTituloOpciones";
            this.ewlabelTituloOpciones.Size = new System.Drawing.Size(124, 17);
            this.ewlabelTituloOpciones.TabIndex = 51;
            this.ewlabelTituloOpciones.Text = "Opciones incluidas";
            // 
            // btBorrarOp
            // 
            this.btBorrarOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBorrarOp.Location = new System.Drawing.Point(347, 66);
            this.btBorrarOp.Name = "btBorrarOp";
            this.btBorrarOp.Size = new System.Drawing.Size(24, 24);
            this.btBorrarOp.TabIndex = 50;
            this.btBorrarOp.UseVisualStyleBackColor = true;
            this.btBorrarOp.Click += new System.EventHandler(this.btBorrarOp_Click);
            // 
            // btSubirOp
            // 
            this.btSubirOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSubirOp.Location = new System.Drawing.Point(347, 18);
            this.btSubirOp.Name = "btSubirOp";
            this.btSubirOp.Size = new System.Drawing.Size(24, 24);
            this.btSubirOp.TabIndex = 48;
            this.btSubirOp.UseVisualStyleBackColor = true;
            this.btSubirOp.Click += new System.EventHandler(this.btSubir_Click);
            // 
            // btBajarOp
            // 
            this.btBajarOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBajarOp.Location = new System.Drawing.Point(347, 42);
            this.btBajarOp.Name = "btBajarOp";
            this.btBajarOp.Size = new System.Drawing.Size(24, 24);
            this.btBajarOp.TabIndex = 49;
            this.btBajarOp.UseVisualStyleBackColor = true;
            this.btBajarOp.Click += new System.EventHandler(this.btBajar_Click);
            // 
            // listBoxOpciones
            // 
            this.listBoxOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxOpciones.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBoxOpciones.FormattingEnabled = true;
            this.listBoxOpciones.ItemHeight = 16;
            this.listBoxOpciones.Location = new System.Drawing.Point(0, 18);
            this.listBoxOpciones.Name = "listBoxOpciones";
            this.listBoxOpciones.Size = new System.Drawing.Size(344, 98);
            this.listBoxOpciones.TabIndex = 47;
            this.listBoxOpciones.SelectedIndexChanged += new System.EventHandler(this.listBoxOpciones_SelectedIndexChanged);
            // 
            // ewpanelOpcionesPropiedades
            // 
            this.ewpanelOpcionesPropiedades.Controls.Add(this.ewlabelOpcionesPropiedades);
            this.ewpanelOpcionesPropiedades.Controls.Add(this.propertyGridOpciones);
            this.ewpanelOpcionesPropiedades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelOpcionesPropiedades.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelOpcionesPropiedades.Location = new System.Drawing.Point(3, 315);
            this.ewpanelOpcionesPropiedades.Name = "ewpanelOpcionesPropiedades";
            this.ewpanelOpcionesPropiedades.Size = new System.Drawing.Size(374, 106);
            this.ewpanelOpcionesPropiedades.TabIndex = 5;
            // 
            // ewlabelOpcionesPropiedades
            // 
            this.ewlabelOpcionesPropiedades._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelOpcionesPropiedades.AutoSize = true;
            this.ewlabelOpcionesPropiedades.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelOpcionesPropiedades.Location = new System.Drawing.Point(3, 2);
            this.ewlabelOpcionesPropiedades.Name = "ewlabelOpcionesPropiedades";
            this.ewlabelOpcionesPropiedades.Size = new System.Drawing.Size(246, 17);
            this.ewlabelOpcionesPropiedades.TabIndex = 52;
            this.ewlabelOpcionesPropiedades.Text = "Propiedades de la opción seleccionada";
            // 
            // propertyGridOpciones
            // 
            this.propertyGridOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.propertyGridOpciones.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.propertyGridOpciones.HelpVisible = false;
            this.propertyGridOpciones.Location = new System.Drawing.Point(0, 19);
            this.propertyGridOpciones.Name = "propertyGridOpciones";
            this.propertyGridOpciones.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGridOpciones.Size = new System.Drawing.Size(344, 87);
            this.propertyGridOpciones.TabIndex = 3;
            this.propertyGridOpciones.ToolbarVisible = false;
            this.propertyGridOpciones.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridOpciones_PropertyValueChanged);
            this.propertyGridOpciones.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.propertyGridOpciones_SelectedGridItemChanged);
            // 
            // tabPageActualizacion
            // 
            this.tabPageActualizacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageActualizacion.Controls.Add(this.propertyGridActualizacion);
            this.tabPageActualizacion.Location = new System.Drawing.Point(4, 25);
            this.tabPageActualizacion.Name = "tabPageActualizacion";
            this.tabPageActualizacion.Size = new System.Drawing.Size(386, 430);
            this.tabPageActualizacion.TabIndex = 4;
            this.tabPageActualizacion.Text = "Actualización";
            // 
            // propertyGridActualizacion
            // 
            this.propertyGridActualizacion.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.propertyGridActualizacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridActualizacion.HelpVisible = false;
            this.propertyGridActualizacion.Location = new System.Drawing.Point(0, 0);
            this.propertyGridActualizacion.Name = "propertyGridActualizacion";
            this.propertyGridActualizacion.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGridActualizacion.Size = new System.Drawing.Size(386, 430);
            this.propertyGridActualizacion.TabIndex = 1;
            this.propertyGridActualizacion.ToolbarVisible = false;
            this.propertyGridActualizacion.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridActualizacion_PropertyValueChanged);
            this.propertyGridActualizacion.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.propertyGridActualizacion_SelectedGridItemChanged);
            // 
            // tabPageHerramientas
            // 
            this.tabPageHerramientas.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageHerramientas.Controls.Add(this.ewpanelHerramientas);
            this.tabPageHerramientas.Location = new System.Drawing.Point(4, 25);
            this.tabPageHerramientas.Name = "tabPageHerramientas";
            this.tabPageHerramientas.Size = new System.Drawing.Size(386, 430);
            this.tabPageHerramientas.TabIndex = 3;
            this.tabPageHerramientas.Text = "Herramientas";
            // 
            // ewpanelHerramientas
            // 
            this.ewpanelHerramientas.Controls.Add(this.ewpanel4);
            this.ewpanelHerramientas.Controls.Add(this.ewlabel3);
            this.ewpanelHerramientas.Controls.Add(this.ewlabel4);
            this.ewpanelHerramientas.Controls.Add(this.btImportar);
            this.ewpanelHerramientas.Controls.Add(this.btExportar);
            this.ewpanelHerramientas.Controls.Add(this.ewlabel2);
            this.ewpanelHerramientas.Controls.Add(this.ewlabelCodigoFuente);
            this.ewpanelHerramientas.Controls.Add(this.btCopiarDll);
            this.ewpanelHerramientas.Controls.Add(this.btGenerarCodigo);
            this.ewpanelHerramientas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelHerramientas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelHerramientas.Location = new System.Drawing.Point(0, 0);
            this.ewpanelHerramientas.Name = "ewpanelHerramientas";
            this.ewpanelHerramientas.Size = new System.Drawing.Size(386, 430);
            this.ewpanelHerramientas.TabIndex = 0;
            // 
            // ewpanel4
            // 
            this.ewpanel4.BackColor = System.Drawing.Color.Gray;
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(7, 186);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(369, 1);
            this.ewpanel4.TabIndex = 9;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(19, 310);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(209, 104);
            this.ewlabel3.TabIndex = 8;
            this.ewlabel3.Text = "Importar informes personalizados. Deberá seleccionar un fichero de importación v" +
    "álido que contendrá los informes personalizables que se incluirán en su instalac" +
    "ión";
            this.ewlabel3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(19, 201);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(212, 91);
            this.ewlabel4.TabIndex = 7;
            this.ewlabel4.Text = "Exporte los informes personalizados que desee. Se generará un fichero comprimido" +
    " con el contenido de los informes que desee exportar";
            this.ewlabel4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btImportar
            // 
            this.btImportar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btImportar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImportar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImportar._Tooltip = "";
            this.btImportar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btImportar.Location = new System.Drawing.Point(266, 339);
            this.btImportar.Name = "btImportar";
            this.btImportar.Size = new System.Drawing.Size(101, 47);
            this.btImportar.TabIndex = 6;
            this.btImportar.Text = "Importar";
            this.btImportar.UseVisualStyleBackColor = true;
            this.btImportar.Click += new System.EventHandler(this.btImportar_Click);
            // 
            // btExportar
            // 
            this.btExportar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btExportar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btExportar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btExportar._Tooltip = "";
            this.btExportar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btExportar.Location = new System.Drawing.Point(266, 223);
            this.btExportar.Name = "btExportar";
            this.btExportar.Size = new System.Drawing.Size(101, 47);
            this.btExportar.TabIndex = 5;
            this.btExportar.Text = "Exportar";
            this.btExportar.UseVisualStyleBackColor = true;
            this.btExportar.Click += new System.EventHandler(this.btExportar_Click);
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(19, 100);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(212, 54);
            this.ewlabel2.TabIndex = 4;
            this.ewlabel2.Text = "Copie la librería (dll) con la clase de negocio del informe en el servidor";
            this.ewlabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ewlabelCodigoFuente
            // 
            this.ewlabelCodigoFuente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCodigoFuente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCodigoFuente.Location = new System.Drawing.Point(19, 21);
            this.ewlabelCodigoFuente.Name = "ewlabelCodigoFuente";
            this.ewlabelCodigoFuente.Size = new System.Drawing.Size(212, 65);
            this.ewlabelCodigoFuente.TabIndex = 3;
            this.ewlabelCodigoFuente.Text = "Visualize el código fuente de ejemplo del informe personalizado";
            this.ewlabelCodigoFuente.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btCopiarDll
            // 
            this.btCopiarDll._GoogleAnalytics = true;
            this.btCopiarDll._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCopiarDll._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCopiarDll._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCopiarDll._Tooltip = "";
            this.btCopiarDll.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCopiarDll.Location = new System.Drawing.Point(266, 104);
            this.btCopiarDll.Name = "btCopiarDll";
            this.btCopiarDll.Size = new System.Drawing.Size(101, 47);
            this.btCopiarDll.TabIndex = 2;
            this.btCopiarDll.Text = "Copiar libreria";
            this.btCopiarDll.UseVisualStyleBackColor = true;
            this.btCopiarDll.Click += new System.EventHandler(this.btCopiarDll_Click);
            // 
            // btGenerarCodigo
            // 
            this.btGenerarCodigo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btGenerarCodigo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btGenerarCodigo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btGenerarCodigo._Tooltip = "";
            this.btGenerarCodigo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btGenerarCodigo.Location = new System.Drawing.Point(266, 30);
            this.btGenerarCodigo.Name = "btGenerarCodigo";
            this.btGenerarCodigo.Size = new System.Drawing.Size(101, 47);
            this.btGenerarCodigo.TabIndex = 1;
            this.btGenerarCodigo.Text = "Código fuente de ejemplo";
            this.btGenerarCodigo.UseVisualStyleBackColor = true;
            this.btGenerarCodigo.Click += new System.EventHandler(this.btGenerarCodigo_Click);
            // 
            // ewpanelPropiedad
            // 
            this.ewpanelPropiedad.Controls.Add(this.tablelayoutpanelPropiedad);
            this.ewpanelPropiedad.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelPropiedad.Location = new System.Drawing.Point(0, 532);
            this.ewpanelPropiedad.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.ewpanelPropiedad.Name = "ewpanelPropiedad";
            this.ewpanelPropiedad.Size = new System.Drawing.Size(391, 78);
            this.ewpanelPropiedad.TabIndex = 1;
            // 
            // tablelayoutpanelPropiedad
            // 
            this.tablelayoutpanelPropiedad.AutoSize = true;
            this.tablelayoutpanelPropiedad.ColumnCount = 1;
            this.tablelayoutpanelPropiedad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tablelayoutpanelPropiedad.Controls.Add(this.ewlabelDisplayName, 0, 1);
            this.tablelayoutpanelPropiedad.Controls.Add(this.ewlabelName, 0, 0);
            this.tablelayoutpanelPropiedad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablelayoutpanelPropiedad.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tablelayoutpanelPropiedad.Location = new System.Drawing.Point(0, 0);
            this.tablelayoutpanelPropiedad.Margin = new System.Windows.Forms.Padding(0);
            this.tablelayoutpanelPropiedad.Name = "tablelayoutpanelPropiedad";
            this.tablelayoutpanelPropiedad.Padding = new System.Windows.Forms.Padding(3);
            this.tablelayoutpanelPropiedad.RowCount = 2;
            this.tablelayoutpanelPropiedad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tablelayoutpanelPropiedad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutpanelPropiedad.Size = new System.Drawing.Size(391, 78);
            this.tablelayoutpanelPropiedad.TabIndex = 1;
            // 
            // ewlabelDisplayName
            // 
            this.ewlabelDisplayName._CanChangeStyle = false;
            this.ewlabelDisplayName._DescripcionError = "";
            this.ewlabelDisplayName._DescripcionOpcional = null;
            this.ewlabelDisplayName._EditMode = false;
            this.ewlabelDisplayName._ErrorValidation = false;
            this.ewlabelDisplayName._EsOpcionalConfigUser = false;
            this.ewlabelDisplayName._NoMostrarTecladoTactil = false;
            this.ewlabelDisplayName._PasswordChar = '\0';
            this.ewlabelDisplayName._PermitirConfigUser = true;
            this.ewlabelDisplayName._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewlabelDisplayName._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewlabelDisplayName._PropiedadesDeEstilos._ColorFondoBloqueado = System.Drawing.Color.White;
            this.ewlabelDisplayName._SoloNumeros = false;
            this.ewlabelDisplayName._Tactil_Teclat_Numeric = false;
            this.ewlabelDisplayName._Tooltip = "";
            this.ewlabelDisplayName._UsuarioPermiteConfigUser = false;
            this.ewlabelDisplayName.BackColor = System.Drawing.Color.White;
            this.ewlabelDisplayName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ewlabelDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelDisplayName.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDisplayName.Location = new System.Drawing.Point(8, 25);
            this.ewlabelDisplayName.Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
            this.ewlabelDisplayName.Multiline = true;
            this.ewlabelDisplayName.Name = "ewlabelDisplayName";
            this.ewlabelDisplayName.ReadOnly = true;
            this.ewlabelDisplayName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewlabelDisplayName.Size = new System.Drawing.Size(383, 45);
            this.ewlabelDisplayName.TabIndex = 1;
            this.ewlabelDisplayName.TabStop = false;
            this.ewlabelDisplayName.Text = "Displayname de la propiedad";
            // 
            // ewlabelName
            // 
            this.ewlabelName._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelName.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelName.Location = new System.Drawing.Point(3, 3);
            this.ewlabelName.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelName.Name = "ewlabelName";
            this.ewlabelName.Size = new System.Drawing.Size(374, 22);
            this.ewlabelName.TabIndex = 0;
            this.ewlabelName.Text = "Propiedad";
            // 
            // ewpanelDescripcion
            // 
            this.ewpanelDescripcion.Controls.Add(this.tablelayoutpanelDescripcion);
            this.ewpanelDescripcion.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelDescripcion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDescripcion.Location = new System.Drawing.Point(0, 616);
            this.ewpanelDescripcion.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.ewpanelDescripcion.Name = "ewpanelDescripcion";
            this.ewpanelDescripcion.Size = new System.Drawing.Size(391, 78);
            this.ewpanelDescripcion.TabIndex = 2;
            // 
            // tablelayoutpanelDescripcion
            // 
            this.tablelayoutpanelDescripcion.ColumnCount = 1;
            this.tablelayoutpanelDescripcion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tablelayoutpanelDescripcion.Controls.Add(this.ewlabelDescripcion, 0, 1);
            this.tablelayoutpanelDescripcion.Controls.Add(this.ewlabelDescripcionWidgdet, 0, 0);
            this.tablelayoutpanelDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablelayoutpanelDescripcion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tablelayoutpanelDescripcion.Location = new System.Drawing.Point(0, 0);
            this.tablelayoutpanelDescripcion.Name = "tablelayoutpanelDescripcion";
            this.tablelayoutpanelDescripcion.Padding = new System.Windows.Forms.Padding(3);
            this.tablelayoutpanelDescripcion.RowCount = 2;
            this.tablelayoutpanelDescripcion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tablelayoutpanelDescripcion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutpanelDescripcion.Size = new System.Drawing.Size(391, 78);
            this.tablelayoutpanelDescripcion.TabIndex = 2;
            // 
            // ewlabelDescripcion
            // 
            this.ewlabelDescripcion._CanChangeStyle = false;
            this.ewlabelDescripcion._DescripcionError = "";
            this.ewlabelDescripcion._DescripcionOpcional = null;
            this.ewlabelDescripcion._EditMode = false;
            this.ewlabelDescripcion._ErrorValidation = false;
            this.ewlabelDescripcion._EsOpcionalConfigUser = false;
            this.ewlabelDescripcion._NoMostrarTecladoTactil = false;
            this.ewlabelDescripcion._PasswordChar = '\0';
            this.ewlabelDescripcion._PermitirConfigUser = true;
            this.ewlabelDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewlabelDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewlabelDescripcion._PropiedadesDeEstilos._ColorFondoBloqueado = System.Drawing.Color.White;
            this.ewlabelDescripcion._SoloNumeros = false;
            this.ewlabelDescripcion._Tactil_Teclat_Numeric = false;
            this.ewlabelDescripcion._Tooltip = "";
            this.ewlabelDescripcion._UsuarioPermiteConfigUser = false;
            this.ewlabelDescripcion.BackColor = System.Drawing.Color.White;
            this.ewlabelDescripcion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ewlabelDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDescripcion.Location = new System.Drawing.Point(8, 25);
            this.ewlabelDescripcion.Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
            this.ewlabelDescripcion.Multiline = true;
            this.ewlabelDescripcion.Name = "ewlabelDescripcion";
            this.ewlabelDescripcion.ReadOnly = true;
            this.ewlabelDescripcion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewlabelDescripcion.Size = new System.Drawing.Size(383, 45);
            this.ewlabelDescripcion.TabIndex = 1;
            this.ewlabelDescripcion.TabStop = false;
            this.ewlabelDescripcion.Text = "Texto de ayuda";
            // 
            // ewlabelDescripcionWidgdet
            // 
            this.ewlabelDescripcionWidgdet._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelDescripcionWidgdet.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelDescripcionWidgdet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelDescripcionWidgdet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelDescripcionWidgdet.Location = new System.Drawing.Point(3, 3);
            this.ewlabelDescripcionWidgdet.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ewlabelDescripcionWidgdet.Name = "ewlabelDescripcionWidgdet";
            this.ewlabelDescripcionWidgdet.Size = new System.Drawing.Size(385, 22);
            this.ewlabelDescripcionWidgdet.TabIndex = 0;
            this.ewlabelDescripcionWidgdet.Text = "Ayuda";
            // 
            // ewPanelCargaInformes
            // 
            this.ewPanelCargaInformes.Controls.Add(this.btGuardarInforme);
            this.ewPanelCargaInformes.Controls.Add(this.ewlabel1);
            this.ewPanelCargaInformes.Controls.Add(this.btNuevoInforme);
            this.ewPanelCargaInformes.Controls.Add(this.btBorrarInforme);
            this.ewPanelCargaInformes.Controls.Add(this.ewComboInformes);
            this.ewPanelCargaInformes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelCargaInformes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelCargaInformes.Location = new System.Drawing.Point(-3, 3);
            this.ewPanelCargaInformes.Name = "ewPanelCargaInformes";
            this.ewPanelCargaInformes.Size = new System.Drawing.Size(394, 58);
            this.ewPanelCargaInformes.TabIndex = 3;
            // 
            // btGuardarInforme
            // 
            this.btGuardarInforme._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btGuardarInforme._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btGuardarInforme._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btGuardarInforme._Tooltip = "Guardar el registro";
            this.btGuardarInforme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btGuardarInforme.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btGuardarInforme.Location = new System.Drawing.Point(312, 29);
            this.btGuardarInforme.Margin = new System.Windows.Forms.Padding(0);
            this.btGuardarInforme.Name = "btGuardarInforme";
            this.btGuardarInforme.Size = new System.Drawing.Size(24, 24);
            this.btGuardarInforme.TabIndex = 6;
            this.btGuardarInforme.UseVisualStyleBackColor = true;
            this.btGuardarInforme.Click += new System.EventHandler(this.btGuardarInforme_Click);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(8, 6);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(154, 17);
            this.ewlabel1.TabIndex = 5;
            this.ewlabel1.Text = "Informes personalizables";
            // 
            // btNuevoInforme
            // 
            this.btNuevoInforme._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btNuevoInforme._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNuevoInforme._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNuevoInforme._Tooltip = "Nuevo registro";
            this.btNuevoInforme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btNuevoInforme.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btNuevoInforme.Location = new System.Drawing.Point(365, 29);
            this.btNuevoInforme.Margin = new System.Windows.Forms.Padding(0);
            this.btNuevoInforme.Name = "btNuevoInforme";
            this.btNuevoInforme.Size = new System.Drawing.Size(24, 24);
            this.btNuevoInforme.TabIndex = 3;
            this.btNuevoInforme.UseVisualStyleBackColor = true;
            this.btNuevoInforme.Click += new System.EventHandler(this.btNuevoInforme_Click);
            // 
            // btBorrarInforme
            // 
            this.btBorrarInforme._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBorrarInforme._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrarInforme._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrarInforme._Tooltip = "Borrar el registro";
            this.btBorrarInforme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btBorrarInforme.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btBorrarInforme.Location = new System.Drawing.Point(339, 29);
            this.btBorrarInforme.Margin = new System.Windows.Forms.Padding(0);
            this.btBorrarInforme.Name = "btBorrarInforme";
            this.btBorrarInforme.Size = new System.Drawing.Size(24, 24);
            this.btBorrarInforme.TabIndex = 4;
            this.btBorrarInforme.UseVisualStyleBackColor = true;
            this.btBorrarInforme.Click += new System.EventHandler(this.btBorrarInforme_Click);
            // 
            // ewComboInformes
            // 
            this.ewComboInformes._DescripcionError = "";
            this.ewComboInformes._DescripcionOpcional = null;
            this.ewComboInformes._EditMode = false;
            this.ewComboInformes._ErrorValidation = false;
            this.ewComboInformes._EsOpcionalConfigUser = false;
            this.ewComboInformes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboInformes._PermitirConfigUser = true;
            this.ewComboInformes._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboInformes._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboInformes._UsuarioPermiteConfigUser = false;
            this.ewComboInformes.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboInformes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewComboInformes.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ewComboInformes.FormattingEnabled = true;
            this.ewComboInformes.Location = new System.Drawing.Point(6, 29);
            this.ewComboInformes.Name = "ewComboInformes";
            this.ewComboInformes.Size = new System.Drawing.Size(303, 24);
            this.ewComboInformes.TabIndex = 0;
            this.ewComboInformes.SelectedIndexChanged += new System.EventHandler(this.ewComboInformes_SelectedIndexChanged);
            // 
            // _oPanelConfiguracion
            // 
            this._oPanelConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelConfiguracion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._oPanelConfiguracion.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelConfiguracion.Location = new System.Drawing.Point(3, 3);
            this._oPanelConfiguracion.Name = "_oPanelConfiguracion";
            this._oPanelConfiguracion.Size = new System.Drawing.Size(618, 697);
            this._oPanelConfiguracion.TabIndex = 5;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewcbRefrescar);
            this.ewpanel1.Controls.Add(this.ewbtRefrescarListado);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 706);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(618, 42);
            this.ewpanel1.TabIndex = 7;
            // 
            // ewcbRefrescar
            // 
            this.ewcbRefrescar._DescripcionError = "";
            this.ewcbRefrescar._DescripcionOpcional = null;
            this.ewcbRefrescar._EditMode = false;
            this.ewcbRefrescar._EsOpcionalConfigUser = false;
            this.ewcbRefrescar._GuardarEnSettings = false;
            this.ewcbRefrescar._OpcionConfiguracion = "";
            this.ewcbRefrescar._PermitirConfigUser = true;
            this.ewcbRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcbRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcbRefrescar._UsuarioPermiteConfigUser = false;
            this.ewcbRefrescar.AutoSize = true;
            this.ewcbRefrescar.Checked = true;
            this.ewcbRefrescar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcbRefrescar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbRefrescar.Location = new System.Drawing.Point(151, 11);
            this.ewcbRefrescar.Name = "ewcbRefrescar";
            this.ewcbRefrescar.Size = new System.Drawing.Size(186, 20);
            this.ewcbRefrescar.TabIndex = 7;
            this.ewcbRefrescar.Text = "Refrescar automáticamente";
            this.ewcbRefrescar.UseVisualStyleBackColor = true;
            this.ewcbRefrescar.CheckedChanged += new System.EventHandler(this.ewcbRefrescar_CheckedChanged);
            // 
            // ewbtRefrescarListado
            // 
            this.ewbtRefrescarListado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtRefrescarListado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtRefrescarListado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtRefrescarListado._Tooltip = "";
            this.ewbtRefrescarListado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtRefrescarListado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtRefrescarListado.Location = new System.Drawing.Point(3, 0);
            this.ewbtRefrescarListado.Name = "ewbtRefrescarListado";
            this.ewbtRefrescarListado.Size = new System.Drawing.Size(142, 42);
            this.ewbtRefrescarListado.TabIndex = 6;
            this.ewbtRefrescarListado.Text = "Refrescar listado";
            this.ewbtRefrescarListado.UseVisualStyleBackColor = true;
            this.ewbtRefrescarListado.Click += new System.EventHandler(this.ewbtRefrescarListado_Click);
            // 
            // FormListadoPersonalizable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 751);
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = true;
            this.Name = "FormListadoPersonalizable";
            this.Text = "Informes y procesos personalizables";
            this.Load += new System.EventHandler(this.frmPerfilMenu_Load);
            this.Resize += new System.EventHandler(this.FormListadoPersonalizable_Resize);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tablelayoutpanelPropertyGrid.ResumeLayout(false);
            this.ewpanelConfiguracion.ResumeLayout(false);
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabPagePropiedades.ResumeLayout(false);
            this.tabPageFiltros.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewtablelayoutpanelbase1.ResumeLayout(false);
            this.ewpanelFiltrosDisponibles.ResumeLayout(false);
            this.ewpanelFiltrosDisponibles.PerformLayout();
            this.ewpanelFiltrosPropiedades.ResumeLayout(false);
            this.ewpanelFiltrosPropiedades.PerformLayout();
            this.ewpanelFiltrosIncluidos.ResumeLayout(false);
            this.ewpanelFiltrosIncluidos.PerformLayout();
            this.tabPageOpciones.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewtablelayoutpanelbaseOpciones.ResumeLayout(false);
            this.ewpanelOpcionesDisponibles.ResumeLayout(false);
            this.ewpanelOpcionesDisponibles.PerformLayout();
            this.ewpanelOpcionesIncluidas.ResumeLayout(false);
            this.ewpanelOpcionesIncluidas.PerformLayout();
            this.ewpanelOpcionesPropiedades.ResumeLayout(false);
            this.ewpanelOpcionesPropiedades.PerformLayout();
            this.tabPageActualizacion.ResumeLayout(false);
            this.tabPageHerramientas.ResumeLayout(false);
            this.ewpanelHerramientas.ResumeLayout(false);
            this.ewpanelPropiedad.ResumeLayout(false);
            this.ewpanelPropiedad.PerformLayout();
            this.tablelayoutpanelPropiedad.ResumeLayout(false);
            this.tablelayoutpanelPropiedad.PerformLayout();
            this.ewpanelDescripcion.ResumeLayout(false);
            this.tablelayoutpanelDescripcion.ResumeLayout(false);
            this.tablelayoutpanelDescripcion.PerformLayout();
            this.ewPanelCargaInformes.ResumeLayout(false);
            this.ewPanelCargaInformes.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
