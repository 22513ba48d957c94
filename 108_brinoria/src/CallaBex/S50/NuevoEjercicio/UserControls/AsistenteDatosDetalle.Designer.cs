namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    partial class AsistenteDatosDetalle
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewGridDetalle = new brinoria.objetos.ewgrid();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewdate1 = new brinoria.objetos.ewdate();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewPanelDetalle = new brinoria.objetos.ewpanel();
            this.ewlblFacturasEjer = new brinoria.objetos.ewlabel();
            this.panelFacturasEjer = new System.Windows.Forms.Panel();
            this.ewbtRefrescar = new brinoria.objetos.ewbutton();
            this.lblNavegaSoloLectura = new brinoria.objetos.ewlabel();
            this.txtEmpresaEjer = new txtEmpresaEjer();
            this.ewchkFacturable = new brinoria.objetos.ewcheckbox();
            this.ewlblEnUso = new brinoria.objetos.ewlabel();
            this.panelEnUso = new System.Windows.Forms.Panel();
            this.ewbtNavegar = new brinoria.objetos.ewbutton();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ewPanelTituloTipo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridTipoDato = new brinoria.objetos.ewgrid();
            this.ewPanelTituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelPagina = new brinoria.objetos.ewpanel();
            this.ewToolTip = new brinoria.objetos.ewToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridDetalle)).BeginInit();
            this.ewPanelDetalle.SuspendLayout();
            this.ewPanelTituloTipo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridTipoDato)).BeginInit();
            this.ewPanelTituloDetalle.SuspendLayout();
            this.ewPanelPagina.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(309, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Detalle de datos a traspasar";
            // 
            // ewGridDetalle
            // 
            this.ewGridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridDetalle._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridDetalle._DescripcionOpcional = null;
            this.ewGridDetalle._EditMode = false;
            this.ewGridDetalle._EsOpcionalConfigUser = false;
            this.ewGridDetalle._PermitirConfigUser = false;
            this.ewGridDetalle._UsuarioPermiteConfigUser = false;
            this.ewGridDetalle.AllowUserToAddRows = false;
            this.ewGridDetalle.AllowUserToDeleteRows = false;
            this.ewGridDetalle.AllowUserToResizeRows = false;
            this.ewGridDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewGridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridDetalle.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridDetalle.EnableHeadersVisualStyles = false;
            this.ewGridDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridDetalle.Location = new System.Drawing.Point(2, 31);
            this.ewGridDetalle.Name = "ewGridDetalle";
            this.ewGridDetalle.RowHeadersVisible = false;
            this.ewGridDetalle.Size = new System.Drawing.Size(736, 309);
            this.ewGridDetalle.TabIndex = 6;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(3, 11);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(721, 22);
            this.ewlabel1.TabIndex = 7;
            this.ewlabel1.Text = "Revise para cada tipo de dato su detalle y marque aquellos registros que desea traspasar de ejercicio.";
            // 
            // ewdate1
            // 
            this.ewdate1._ErrorValidation = false;
            this.ewdate1._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdate1._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdate1._Intervalo_Ejercicio = false;
            this.ewdate1.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdate1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdate1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdate1.Location = new System.Drawing.Point(345, 4);
            this.ewdate1.Name = "ewdate1";
            this.ewdate1.Size = new System.Drawing.Size(121, 24);
            this.ewdate1.TabIndex = 15;
            this.ewdate1.ValueChanged += new System.EventHandler(this.ewdate1_ValueChanged);
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(291, 6);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(48, 17);
            this.ewlabel8.TabIndex = 14;
            this.ewlabel8.Text = "Desde:";
            // 
            // ewPanelDetalle
            // 
            this.ewPanelDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelDetalle.Controls.Add(this.ewlblFacturasEjer);
            this.ewPanelDetalle.Controls.Add(this.panelFacturasEjer);
            this.ewPanelDetalle.Controls.Add(this.ewbtRefrescar);
            this.ewPanelDetalle.Controls.Add(this.lblNavegaSoloLectura);
            this.ewPanelDetalle.Controls.Add(this.txtEmpresaEjer);
            this.ewPanelDetalle.Controls.Add(this.ewchkFacturable);
            this.ewPanelDetalle.Controls.Add(this.ewlblEnUso);
            this.ewPanelDetalle.Controls.Add(this.panelEnUso);
            this.ewPanelDetalle.Controls.Add(this.ewbtNavegar);
            this.ewPanelDetalle.Controls.Add(this.ewdate1);
            this.ewPanelDetalle.Controls.Add(this.ewlabel8);
            this.ewPanelDetalle.Controls.Add(this.ewGridDetalle);
            this.ewPanelDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelDetalle.Location = new System.Drawing.Point(7, 205);
            this.ewPanelDetalle.Name = "ewPanelDetalle";
            this.ewPanelDetalle.Size = new System.Drawing.Size(741, 369);
            this.ewPanelDetalle.TabIndex = 18;
            // 
            // ewlblFacturasEjer
            // 
            this.ewlblFacturasEjer._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFacturasEjer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblFacturasEjer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFacturasEjer.Location = new System.Drawing.Point(347, 343);
            this.ewlblFacturasEjer.Name = "ewlblFacturasEjer";
            this.ewlblFacturasEjer.Size = new System.Drawing.Size(222, 19);
            this.ewlblFacturasEjer.TabIndex = 30;
            this.ewlblFacturasEjer.Text = " Facturas con fecha ejercicio anterior";
            // 
            // panelFacturasEjer
            // 
            this.panelFacturasEjer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFacturasEjer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(103)))), ((int)(((byte)(0)))));
            this.panelFacturasEjer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelFacturasEjer.Location = new System.Drawing.Point(327, 344);
            this.panelFacturasEjer.Name = "panelFacturasEjer";
            this.panelFacturasEjer.Size = new System.Drawing.Size(18, 18);
            this.panelFacturasEjer.TabIndex = 29;
            // 
            // ewbtRefrescar
            // 
            this.ewbtRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtRefrescar._Tooltip = "";
            this.ewbtRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtRefrescar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtRefrescar.Location = new System.Drawing.Point(2, 343);
            this.ewbtRefrescar.Name = "ewbtRefrescar";
            this.ewbtRefrescar.Size = new System.Drawing.Size(113, 23);
            this.ewbtRefrescar.TabIndex = 28;
            this.ewbtRefrescar.Text = "Refrescar";
            this.ewbtRefrescar.UseVisualStyleBackColor = true;
            this.ewbtRefrescar.Click += new System.EventHandler(this.ewbtRefrescar_Click);
            // 
            // lblNavegaSoloLectura
            // 
            this.lblNavegaSoloLectura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNavegaSoloLectura._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblNavegaSoloLectura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNavegaSoloLectura.AutoSize = true;
            this.lblNavegaSoloLectura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNavegaSoloLectura.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
            this.lblNavegaSoloLectura.Location = new System.Drawing.Point(242, 345);
            this.lblNavegaSoloLectura.Name = "lblNavegaSoloLectura";
            this.lblNavegaSoloLectura.Size = new System.Drawing.Size(261, 17);
            this.lblNavegaSoloLectura.TabIndex = 27;
            this.lblNavegaSoloLectura.Text = "Se visualizará el documento de solo lectura";
            this.ewToolTip.SetToolTip(this.lblNavegaSoloLectura, "Los documentos mostrados pertenecen a un ejercicio diferente del actual, por lo que estos se visualizarán en modo solo lectura.");
            this.lblNavegaSoloLectura.Visible = false;
            // 
            // txtEmpresaEjer
            // 
            this.txtEmpresaEjer._Empresa = "";
            this.txtEmpresaEjer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresaEjer.Location = new System.Drawing.Point(-5, 4);
            this.txtEmpresaEjer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtEmpresaEjer.Name = "txtEmpresaEjer";
            this.txtEmpresaEjer.Size = new System.Drawing.Size(271, 24);
            this.txtEmpresaEjer.TabIndex = 26;
            // 
            // ewchkFacturable
            // 
            this.ewchkFacturable._DescripcionError = "";
            this.ewchkFacturable._DescripcionOpcional = null;
            this.ewchkFacturable._EditMode = false;
            this.ewchkFacturable._EsOpcionalConfigUser = false;
            this.ewchkFacturable._GuardarEnSettings = false;
            this.ewchkFacturable._OpcionConfiguracion = "";
            this.ewchkFacturable._PermitirConfigUser = true;
            this.ewchkFacturable._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkFacturable._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkFacturable._UsuarioPermiteConfigUser = false;
            this.ewchkFacturable.AutoSize = true;
            this.ewchkFacturable.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkFacturable.Location = new System.Drawing.Point(493, 5);
            this.ewchkFacturable.Name = "ewchkFacturable";
            this.ewchkFacturable.Size = new System.Drawing.Size(182, 21);
            this.ewchkFacturable.TabIndex = 25;
            this.ewchkFacturable.Text = "Solo albaranes facturables";
            this.ewchkFacturable.UseVisualStyleBackColor = true;
            this.ewchkFacturable.Visible = false;
            this.ewchkFacturable.CheckedChanged += new System.EventHandler(this.ewchkFacturable_CheckedChanged);
            // 
            // ewlblEnUso
            // 
            this.ewlblEnUso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEnUso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblEnUso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEnUso.Location = new System.Drawing.Point(625, 343);
            this.ewlblEnUso.Name = "ewlblEnUso";
            this.ewlblEnUso.Size = new System.Drawing.Size(119, 19);
            this.ewlblEnUso.TabIndex = 24;
            this.ewlblEnUso.Text = "Documento en uso";
            // 
            // panelEnUso
            // 
            this.panelEnUso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEnUso.BackColor = System.Drawing.Color.Red;
            this.panelEnUso.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEnUso.Location = new System.Drawing.Point(604, 344);
            this.panelEnUso.Name = "panelEnUso";
            this.panelEnUso.Size = new System.Drawing.Size(18, 18);
            this.panelEnUso.TabIndex = 23;
            // 
            // ewbtNavegar
            // 
            this.ewbtNavegar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtNavegar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtNavegar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtNavegar._Tooltip = "";
            this.ewbtNavegar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtNavegar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtNavegar.Location = new System.Drawing.Point(116, 343);
            this.ewbtNavegar.Name = "ewbtNavegar";
            this.ewbtNavegar.Size = new System.Drawing.Size(113, 23);
            this.ewbtNavegar.TabIndex = 18;
            this.ewbtNavegar.Text = "Ver documento";
            this.ewbtNavegar.UseVisualStyleBackColor = true;
            this.ewbtNavegar.Click += new System.EventHandler(this.ewbtNavegar_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.DataPropertyName = "datos";
            this.dataGridViewImageColumn1.HeaderText = "Datos";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 182;
            // 
            // ewPanelTituloTipo
            // 
            this.ewPanelTituloTipo._Panel.Location = new System.Drawing.Point(7, 28);
            this.ewPanelTituloTipo._Panel.Name = "_Panel";
            this.ewPanelTituloTipo._Panel.Size = new System.Drawing.Size(718, 5);
            this.ewPanelTituloTipo._Panel.TabIndex = 1;
            this.ewPanelTituloTipo._Titulo = "Tipo de dato a traspasar";
            this.ewPanelTituloTipo.AllowDrop = true;
            this.ewPanelTituloTipo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloTipo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTipo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipo.Location = new System.Drawing.Point(1, 44);
            this.ewPanelTituloTipo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTipo.Name = "ewPanelTituloTipo";
            this.ewPanelTituloTipo.Size = new System.Drawing.Size(746, 30);
            this.ewPanelTituloTipo.TabIndex = 27;
            // 
            // ewgridTipoDato
            // 
            this.ewgridTipoDato._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridTipoDato._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridTipoDato._DescripcionOpcional = null;
            this.ewgridTipoDato._EditMode = false;
            this.ewgridTipoDato._EsOpcionalConfigUser = false;
            this.ewgridTipoDato._PermitirConfigUser = false;
            this.ewgridTipoDato._UsuarioPermiteConfigUser = false;
            this.ewgridTipoDato.AllowUserToAddRows = false;
            this.ewgridTipoDato.AllowUserToDeleteRows = false;
            this.ewgridTipoDato.AllowUserToResizeColumns = false;
            this.ewgridTipoDato.AllowUserToResizeRows = false;
            this.ewgridTipoDato.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridTipoDato.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridTipoDato.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridTipoDato.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridTipoDato.EnableHeadersVisualStyles = false;
            this.ewgridTipoDato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridTipoDato.Location = new System.Drawing.Point(9, 73);
            this.ewgridTipoDato.Name = "ewgridTipoDato";
            this.ewgridTipoDato.RowHeadersVisible = false;
            this.ewgridTipoDato.Size = new System.Drawing.Size(738, 106);
            this.ewgridTipoDato.TabIndex = 25;
            // 
            // ewPanelTituloDetalle
            // 
            this.ewPanelTituloDetalle._Panel.Location = new System.Drawing.Point(7, 31);
            this.ewPanelTituloDetalle._Panel.Name = "_Panel";
            this.ewPanelTituloDetalle._Panel.Size = new System.Drawing.Size(718, 8);
            this.ewPanelTituloDetalle._Panel.TabIndex = 1;
            this.ewPanelTituloDetalle._Titulo = "Detalle";
            this.ewPanelTituloDetalle.AllowDrop = true;
            this.ewPanelTituloDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDetalle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDetalle.Location = new System.Drawing.Point(1, 183);
            this.ewPanelTituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDetalle.Name = "ewPanelTituloDetalle";
            this.ewPanelTituloDetalle.Size = new System.Drawing.Size(746, 27);
            this.ewPanelTituloDetalle.TabIndex = 27;
            // 
            // ewPanelPagina
            // 
            this.ewPanelPagina.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelPagina.Controls.Add(this.ewPanelTituloTipo);
            this.ewPanelPagina.Controls.Add(this.ewPanelDetalle);
            this.ewPanelPagina.Controls.Add(this.ewPanelTituloDetalle);
            this.ewPanelPagina.Controls.Add(this.ewlabel1);
            this.ewPanelPagina.Controls.Add(this.ewgridTipoDato);
            this.ewPanelPagina.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPagina.Location = new System.Drawing.Point(12, 21);
            this.ewPanelPagina.Name = "ewPanelPagina";
            this.ewPanelPagina.Size = new System.Drawing.Size(754, 579);
            this.ewPanelPagina.TabIndex = 28;
            // 
            // ewToolTip
            // 
            this.ewToolTip.Tag = "";
            // 
            // AsistenteDatosDetalle
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewPanelPagina);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "AsistenteDatosDetalle";
            this.Size = new System.Drawing.Size(769, 603);
            this.Load += new System.EventHandler(this.AsistenteDatosDetalle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridDetalle)).EndInit();
            this.ewPanelDetalle.ResumeLayout(false);
            this.ewPanelDetalle.PerformLayout();
            this.ewPanelTituloTipo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridTipoDato)).EndInit();
            this.ewPanelTituloDetalle.ResumeLayout(false);
            this.ewPanelPagina.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewLabelConf;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private brinoria.objetos.ewgrid ewGridDetalle;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewdate ewdate1;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewpanel ewPanelDetalle;
        private brinoria.objetos.ewbutton ewbtNavegar;
        private brinoria.objetos.ewlabel ewlblEnUso;
        private System.Windows.Forms.Panel panelEnUso;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTipo;
        private brinoria.objetos.ewgrid ewgridTipoDato;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDetalle;
        private brinoria.objetos.ewpanel ewPanelPagina;
        private brinoria.objetos.ewcheckbox ewchkFacturable;
        private txtEmpresaEjer txtEmpresaEjer;
        private brinoria.objetos.ewlabel lblNavegaSoloLectura;
        private brinoria.objetos.ewToolTip ewToolTip;
        private brinoria.objetos.ewbutton ewbtRefrescar;
        private brinoria.objetos.ewlabel ewlblFacturasEjer;
        private System.Windows.Forms.Panel panelFacturasEjer;
    }
}
