namespace brinoria.contabilidad
{
    partial class frmBusquedaAsientos
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.ewbutton btVerCuenta;
        private System.Windows.Forms.Timer timer1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelPrevisiones;
        private brinoria.objetos.ewgrid ewgridDetalle;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneral;
        protected brinoria.objetos.ewbutton btBuscar;
        private brinoria.objetos.ewbutton btVerAsiento;
        private brinoria.objetos.ewbutton btVerExtracto;
        private brinoria.objetos.ewbutton btCambioCuenta;
        private brinoria.objetos.ewbutton btMoverAnalitica;
        private brinoria.objetos.ewbutton btImprimir;
        private brinoria.objetos.ewbutton btEliminar;
        private brinoria.objetos.ewbutton btExportar;
        protected brinoria.objetos.ewbutton btBorrarFiltros;
        private brinoria.objetos.ewtabcontrol ewtabBusqueda;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TabPage tabFraEmitida;
        private System.Windows.Forms.TabPage tabFraRecibida;
        private System.Windows.Forms.TabPage tabOtros;
        private System.Windows.Forms.TabPage tabAnalitica;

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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBusquedaAsientos));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ewPanelGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btBorrarFiltros = new brinoria.objetos.ewbutton();
            this.btBuscar = new brinoria.objetos.ewbutton();
            this.ewtabBusqueda = new brinoria.objetos.ewtabcontrol();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.tabFraRecibida = new System.Windows.Forms.TabPage();
            this.tabFraEmitida = new System.Windows.Forms.TabPage();
            this.tabOtros = new System.Windows.Forms.TabPage();
            this.tabAnalitica = new System.Windows.Forms.TabPage();
            this.ewPanelPrevisiones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.btVerCuenta = new brinoria.objetos.ewbutton();
            this.btVerAsiento = new brinoria.objetos.ewbutton();
            this.btVerExtracto = new brinoria.objetos.ewbutton();
            this.btCambioCuenta = new brinoria.objetos.ewbutton();
            this.btMoverAnalitica = new brinoria.objetos.ewbutton();
            this.btImprimir = new brinoria.objetos.ewbutton();
            this.btEliminar = new brinoria.objetos.ewbutton();
            this.btExportar = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelGeneral._Panel.SuspendLayout();
            this.ewPanelGeneral.SuspendLayout();
            this.ewtabBusqueda.SuspendLayout();
            this.ewPanelPrevisiones._Panel.SuspendLayout();
            this.ewPanelPrevisiones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDocCancelar1.Location = new System.Drawing.Point(1090, 713);
            this.btDocCancelar1.TabIndex = 10;
            this.btDocCancelar1.Text = "Salir";
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(1090, 713);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabIndex = 22;
            this.btSalir1.Text = "Salir";
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(1090, 713);
            this.btDocAceptar1.TabIndex = 21;
            this.btDocAceptar1.Text = "Aceptar";
            this.btDocAceptar1.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // ewPanelGeneral
            // 
            // 
            // ewPanelGeneral.Panel
            // 
            this.ewPanelGeneral._Panel.AllowDrop = true;
            this.ewPanelGeneral._Panel.Controls.Add(this.btBorrarFiltros);
            this.ewPanelGeneral._Panel.Controls.Add(this.btBuscar);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewtabBusqueda);
            this.ewPanelGeneral._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelGeneral._Panel.Location = new System.Drawing.Point(0, 2);
            this.ewPanelGeneral._Panel.Name = "_Panel";
            this.ewPanelGeneral._Panel.Size = new System.Drawing.Size(1217, 391);
            this.ewPanelGeneral._Panel.TabIndex = 1;
            this.ewPanelGeneral._Titulo = "Opciones para filtrado de búsqueda de asientos";
            this.ewPanelGeneral.AllowDrop = true;
            this.ewPanelGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneral.Location = new System.Drawing.Point(0, 2);
            this.ewPanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneral.Name = "ewPanelGeneral";
            this.ewPanelGeneral.Size = new System.Drawing.Size(1220, 389);
            this.ewPanelGeneral.TabIndex = 0;
            // 
            // btBorrarFiltros
            // 
            this.btBorrarFiltros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBorrarFiltros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrarFiltros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrarFiltros._Tooltip = "";
            this.btBorrarFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btBorrarFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBorrarFiltros.Image = ((System.Drawing.Image)(resources.GetObject("btBorrarFiltros.Image")));
            this.btBorrarFiltros.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btBorrarFiltros.Location = new System.Drawing.Point(1070, 110);
            this.btBorrarFiltros.Margin = new System.Windows.Forms.Padding(4);
            this.btBorrarFiltros.Name = "btBorrarFiltros";
            this.btBorrarFiltros.Size = new System.Drawing.Size(125, 44);
            this.btBorrarFiltros.TabIndex = 2;
            this.btBorrarFiltros.Text = "Borrar filtros";
            this.btBorrarFiltros.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btBorrarFiltros.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btBorrarFiltros.UseVisualStyleBackColor = true;
            this.btBorrarFiltros.Click += new System.EventHandler(this.btBorrarFiltros_Click);
            // 
            // btBuscar
            // 
            this.btBuscar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBuscar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBuscar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBuscar._Tooltip = "";
            this.btBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btBuscar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBuscar.Image = ((System.Drawing.Image)(resources.GetObject("btBuscar.Image")));
            this.btBuscar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btBuscar.Location = new System.Drawing.Point(1070, 60);
            this.btBuscar.Margin = new System.Windows.Forms.Padding(4);
            this.btBuscar.Name = "btBuscar";
            this.btBuscar.Size = new System.Drawing.Size(125, 44);
            this.btBuscar.TabIndex = 1;
            this.btBuscar.Text = "Buscar Asientos";
            this.btBuscar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btBuscar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btBuscar.UseVisualStyleBackColor = true;
            this.btBuscar.Click += new System.EventHandler(this.BtRefrescar_Click);
            // 
            // ewtabBusqueda
            // 
            this.ewtabBusqueda._NavegacionTeclasEspeciales = false;
            this.ewtabBusqueda._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabBusqueda._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabBusqueda.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabBusqueda.Controls.Add(this.tabGeneral);
            this.ewtabBusqueda.Controls.Add(this.tabFraRecibida);
            this.ewtabBusqueda.Controls.Add(this.tabFraEmitida);
            this.ewtabBusqueda.Controls.Add(this.tabOtros);
            this.ewtabBusqueda.Controls.Add(this.tabAnalitica);
            this.ewtabBusqueda.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabBusqueda.Location = new System.Drawing.Point(14, 24);
            this.ewtabBusqueda.Name = "ewtabBusqueda";
            this.ewtabBusqueda.SelectedIndex = 0;
            this.ewtabBusqueda.Size = new System.Drawing.Size(1194, 367);
            this.ewtabBusqueda.TabIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tabGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(1186, 338);
            this.tabGeneral.TabIndex = 2;
            this.tabGeneral.Text = "General";
            // 
            // tabFraRecibida
            // 
            this.tabFraRecibida.BackColor = System.Drawing.SystemColors.Control;
            this.tabFraRecibida.Location = new System.Drawing.Point(4, 25);
            this.tabFraRecibida.Name = "tabFraRecibida";
            this.tabFraRecibida.Size = new System.Drawing.Size(1186, 338);
            this.tabFraRecibida.TabIndex = 3;
            this.tabFraRecibida.Text = "Factura recibida";
            // 
            // tabFraEmitida
            // 
            this.tabFraEmitida.BackColor = System.Drawing.SystemColors.Control;
            this.tabFraEmitida.Location = new System.Drawing.Point(4, 25);
            this.tabFraEmitida.Name = "tabFraEmitida";
            this.tabFraEmitida.Padding = new System.Windows.Forms.Padding(3);
            this.tabFraEmitida.Size = new System.Drawing.Size(1186, 338);
            this.tabFraEmitida.TabIndex = 0;
            this.tabFraEmitida.Text = "Factura Emitida";
            // 
            // tabOtros
            // 
            this.tabOtros.BackColor = System.Drawing.SystemColors.Control;
            this.tabOtros.Location = new System.Drawing.Point(4, 25);
            this.tabOtros.Name = "tabOtros";
            this.tabOtros.Size = new System.Drawing.Size(1186, 338);
            this.tabOtros.TabIndex = 4;
            this.tabOtros.Text = "Otros filtros";
            // 
            // tabAnalitica
            // 
            this.tabAnalitica.BackColor = System.Drawing.SystemColors.Control;
            this.tabAnalitica.Location = new System.Drawing.Point(4, 25);
            this.tabAnalitica.Name = "tabAnalitica";
            this.tabAnalitica.Size = new System.Drawing.Size(1186, 338);
            this.tabAnalitica.TabIndex = 5;
            this.tabAnalitica.Text = "Analítica";
            // 
            // ewPanelPrevisiones
            // 
            // 
            // ewPanelPrevisiones.Panel
            // 
            this.ewPanelPrevisiones._Panel.Controls.Add(this.ewgridDetalle);
            this.ewPanelPrevisiones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPrevisiones._Panel.Name = "_Panel";
            this.ewPanelPrevisiones._Panel.Size = new System.Drawing.Size(1219, 314);
            this.ewPanelPrevisiones._Panel.TabIndex = 1;
            this.ewPanelPrevisiones._Titulo = "Resultado de la búsqueda";
            this.ewPanelPrevisiones.AllowDrop = true;
            this.ewPanelPrevisiones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelPrevisiones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPrevisiones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPrevisiones.Location = new System.Drawing.Point(0, 398);
            this.ewPanelPrevisiones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPrevisiones.Name = "ewPanelPrevisiones";
            this.ewPanelPrevisiones.Size = new System.Drawing.Size(1213, 312);
            this.ewPanelPrevisiones.TabIndex = 1;
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDetalle._DescripcionOpcional = null;
            this.ewgridDetalle._EditMode = false;
            this.ewgridDetalle._EsOpcionalConfigUser = false;
            this.ewgridDetalle._PermitirConfigUser = false;
            this.ewgridDetalle._UsuarioPermiteConfigUser = false;
            this.ewgridDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDetalle.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDetalle.EnableHeadersVisualStyles = false;
            this.ewgridDetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDetalle.Location = new System.Drawing.Point(17, 29);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.Size = new System.Drawing.Size(1192, 273);
            this.ewgridDetalle.TabIndex = 0;
            // 
            // btVerCuenta
            // 
            this.btVerCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerCuenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerCuenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerCuenta._Tooltip = "";
            this.btVerCuenta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerCuenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVerCuenta.Location = new System.Drawing.Point(136, 713);
            this.btVerCuenta.Name = "btVerCuenta";
            this.btVerCuenta.Size = new System.Drawing.Size(120, 44);
            this.btVerCuenta.TabIndex = 3;
            this.btVerCuenta.Text = "Ver cuenta ";
            this.btVerCuenta.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btVerCuenta.UseVisualStyleBackColor = true;
            this.btVerCuenta.Click += new System.EventHandler(this.BtVerPrevision_Click);
            // 
            // btVerAsiento
            // 
            this.btVerAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerAsiento._Tooltip = "";
            this.btVerAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerAsiento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVerAsiento.Location = new System.Drawing.Point(14, 712);
            this.btVerAsiento.Name = "btVerAsiento";
            this.btVerAsiento.Size = new System.Drawing.Size(120, 44);
            this.btVerAsiento.TabIndex = 2;
            this.btVerAsiento.Text = "Ver asiento";
            this.btVerAsiento.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btVerAsiento.UseVisualStyleBackColor = true;
            this.btVerAsiento.Click += new System.EventHandler(this.BtVerFactura_Click);
            // 
            // btVerExtracto
            // 
            this.btVerExtracto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerExtracto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerExtracto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerExtracto._Tooltip = "";
            this.btVerExtracto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerExtracto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVerExtracto.Location = new System.Drawing.Point(259, 713);
            this.btVerExtracto.Name = "btVerExtracto";
            this.btVerExtracto.Size = new System.Drawing.Size(120, 44);
            this.btVerExtracto.TabIndex = 4;
            this.btVerExtracto.Text = "Ver extracto";
            this.btVerExtracto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btVerExtracto.UseVisualStyleBackColor = true;
            // 
            // btCambioCuenta
            // 
            this.btCambioCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCambioCuenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCambioCuenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCambioCuenta._Tooltip = "";
            this.btCambioCuenta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCambioCuenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCambioCuenta.Location = new System.Drawing.Point(382, 713);
            this.btCambioCuenta.Name = "btCambioCuenta";
            this.btCambioCuenta.Size = new System.Drawing.Size(120, 44);
            this.btCambioCuenta.TabIndex = 5;
            this.btCambioCuenta.Text = "Cambio cuenta ";
            this.btCambioCuenta.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btCambioCuenta.UseVisualStyleBackColor = true;
            // 
            // btMoverAnalitica
            // 
            this.btMoverAnalitica._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btMoverAnalitica._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btMoverAnalitica._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btMoverAnalitica._Tooltip = "";
            this.btMoverAnalitica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btMoverAnalitica.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btMoverAnalitica.Location = new System.Drawing.Point(505, 713);
            this.btMoverAnalitica.Name = "btMoverAnalitica";
            this.btMoverAnalitica.Size = new System.Drawing.Size(120, 44);
            this.btMoverAnalitica.TabIndex = 6;
            this.btMoverAnalitica.Text = "Mover analitica";
            this.btMoverAnalitica.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btMoverAnalitica.UseVisualStyleBackColor = true;
            // 
            // btImprimir
            // 
            this.btImprimir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir._Tooltip = "";
            this.btImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir.Image")));
            this.btImprimir.Location = new System.Drawing.Point(720, 713);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(120, 44);
            this.btImprimir.TabIndex = 7;
            this.btImprimir.Text = "Imprimir";
            this.btImprimir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btImprimir.UseVisualStyleBackColor = true;
            // 
            // btEliminar
            // 
            this.btEliminar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btEliminar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btEliminar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btEliminar._Tooltip = "";
            this.btEliminar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btEliminar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btEliminar.Location = new System.Drawing.Point(843, 713);
            this.btEliminar.Name = "btEliminar";
            this.btEliminar.Size = new System.Drawing.Size(120, 44);
            this.btEliminar.TabIndex = 8;
            this.btEliminar.Text = "Eliminar asientos";
            this.btEliminar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btEliminar.UseVisualStyleBackColor = true;
            // 
            // btExportar
            // 
            this.btExportar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btExportar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btExportar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btExportar._Tooltip = "";
            this.btExportar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btExportar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btExportar.Location = new System.Drawing.Point(966, 713);
            this.btExportar.Name = "btExportar";
            this.btExportar.Size = new System.Drawing.Size(120, 44);
            this.btExportar.TabIndex = 9;
            this.btExportar.Text = "Exportar asientos";
            this.btExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btExportar.UseVisualStyleBackColor = true;
            // 
            // frmBusquedaAsientos
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1220, 762);
            this.Controls.Add(this.btExportar);
            this.Controls.Add(this.btEliminar);
            this.Controls.Add(this.btImprimir);
            this.Controls.Add(this.btMoverAnalitica);
            this.Controls.Add(this.btCambioCuenta);
            this.Controls.Add(this.btVerCuenta);
            this.Controls.Add(this.btVerExtracto);
            this.Controls.Add(this.btVerAsiento);
            this.Controls.Add(this.ewPanelGeneral);
            this.Controls.Add(this.ewPanelPrevisiones);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmBusquedaAsientos";
            this.Text = "Búsqueda de asientos";
            this.Shown += new System.EventHandler(this.frmBusquedaAsientos_Shown);
            this.Controls.SetChildIndex(this.ewPanelPrevisiones, 0);
            this.Controls.SetChildIndex(this.ewPanelGeneral, 0);
            this.Controls.SetChildIndex(this.btVerAsiento, 0);
            this.Controls.SetChildIndex(this.btVerExtracto, 0);
            this.Controls.SetChildIndex(this.btVerCuenta, 0);
            this.Controls.SetChildIndex(this.btCambioCuenta, 0);
            this.Controls.SetChildIndex(this.btMoverAnalitica, 0);
            this.Controls.SetChildIndex(this.btImprimir, 0);
            this.Controls.SetChildIndex(this.btEliminar, 0);
            this.Controls.SetChildIndex(this.btExportar, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelGeneral._Panel.ResumeLayout(false);
            this.ewPanelGeneral.ResumeLayout(false);
            this.ewtabBusqueda.ResumeLayout(false);
            this.ewPanelPrevisiones._Panel.ResumeLayout(false);
            this.ewPanelPrevisiones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
