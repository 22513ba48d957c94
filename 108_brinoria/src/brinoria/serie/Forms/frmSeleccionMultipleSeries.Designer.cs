namespace brinoria.serie.Forms
{
    partial class frmSeleccionMultipleSeries
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()

        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeleccionMultipleSeries));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridCandidatos = new brinoria.objetos.ewgrid();
            this.gridSeleccion = new brinoria.objetos.ewgrid();
            this.tbl = new brinoria.objetos.ewtablelayoutpanel();
            this.tituloFiltros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tituloSeleccionados = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tituloCandidatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.TituloArticulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.panelDatos = new brinoria.objetos.ewpanel();
            this.lblAlmacen = new brinoria.objetos.ewlabel();
            this.lblArticulo = new brinoria.objetos.ewlabel();
            this.txtAlmacen1 = new brinoria.txtbox.UserControls.txtAlmacen();
            this.txtArticulo1 = new brinoria.txtbox.UserControls.txtArticulo();
            this.panelFiltros = new brinoria.objetos.ewpanel();
            this.btRestablecer = new brinoria.objetos.ewbutton();
            this.btFiltrar = new brinoria.objetos.ewbutton();
            this.txtFechaCompraHasta = new brinoria.txtbox.UserControls.txtFecha();
            this.txtFechaCompraDesde = new brinoria.txtbox.UserControls.txtFecha();
            this.lblFechaCompraHasta = new brinoria.objetos.ewlabel();
            this.lblFechaCompraDesde = new brinoria.objetos.ewlabel();
            this.lblFechaCompra = new brinoria.objetos.ewlabel();
            this.lblProveedorHasta = new brinoria.objetos.ewlabel();
            this.lblProveedorDesde = new brinoria.objetos.ewlabel();
            this.lblProveedor = new brinoria.objetos.ewlabel();
            this.txtProveedorHasta = new brinoria.txtbox.UserControls.txtProveed();
            this.txtProveedorDesde = new brinoria.txtbox.UserControls.txtProveed();
            this.panelInfoSeries = new brinoria.objetos.ewpanel();
            this.lblFaltan = new brinoria.objetos.ewlabel();
            this.panelModficarUnidades = new brinoria.objetos.ewpanel();
            this.chkModificarUdsOrigen = new brinoria.objetos.ewcheckbox();
            this.lblUnidades = new brinoria.objetos.ewlabel();
            this.lblPendientes = new brinoria.objetos.ewlabel();
            this.nudUnidades = new brinoria.objetos.ewnumericupdown();
            this.nudPendientes = new brinoria.objetos.ewnumericupdown();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCandidatos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSeleccion)).BeginInit();
            this.tbl.SuspendLayout();
            this.tituloFiltros.SuspendLayout();
            this.tituloSeleccionados.SuspendLayout();
            this.tituloCandidatos.SuspendLayout();
            this.TituloArticulo.SuspendLayout();
            this.panelDatos.SuspendLayout();
            this.panelFiltros.SuspendLayout();
            this.panelInfoSeries.SuspendLayout();
            this.panelModficarUnidades.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUnidades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPendientes)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(905, 629);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(167, 512);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(779, 629);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            // 
            // gridCandidatos
            // 
            this.gridCandidatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridCandidatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridCandidatos._DescripcionOpcional = null;
            this.gridCandidatos._EditMode = false;
            this.gridCandidatos._EsOpcionalConfigUser = false;
            this.gridCandidatos._PermitirConfigUser = false;
            this.gridCandidatos._UsuarioPermiteConfigUser = false;
            this.gridCandidatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridCandidatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridCandidatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridCandidatos.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridCandidatos.EnableHeadersVisualStyles = false;
            this.gridCandidatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridCandidatos.Location = new System.Drawing.Point(3, 283);
            this.gridCandidatos.Name = "gridCandidatos";
            this.gridCandidatos.RowHeadersVisible = false;
            this.gridCandidatos.Size = new System.Drawing.Size(624, 325);
            this.gridCandidatos.TabIndex = 0;
            // 
            // gridSeleccion
            // 
            this.gridSeleccion._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridSeleccion._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridSeleccion._DescripcionOpcional = null;
            this.gridSeleccion._EditMode = false;
            this.gridSeleccion._EsOpcionalConfigUser = false;
            this.gridSeleccion._PermitirConfigUser = false;
            this.gridSeleccion._UsuarioPermiteConfigUser = false;
            this.gridSeleccion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSeleccion.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridSeleccion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridSeleccion.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridSeleccion.EnableHeadersVisualStyles = false;
            this.gridSeleccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridSeleccion.Location = new System.Drawing.Point(633, 283);
            this.gridSeleccion.Name = "gridSeleccion";
            this.gridSeleccion.RowHeadersVisible = false;
            this.gridSeleccion.Size = new System.Drawing.Size(377, 325);
            this.gridSeleccion.TabIndex = 4;
            // 
            // tbl
            // 
            this.tbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbl.ColumnCount = 2;
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tbl.Controls.Add(this.gridCandidatos, 0, 6);
            this.tbl.Controls.Add(this.gridSeleccion, 1, 6);
            this.tbl.Controls.Add(this.tituloFiltros, 0, 2);
            this.tbl.Controls.Add(this.tituloSeleccionados, 1, 4);
            this.tbl.Controls.Add(this.tituloCandidatos, 0, 4);
            this.tbl.Controls.Add(this.TituloArticulo, 0, 0);
            this.tbl.Controls.Add(this.panelDatos, 0, 1);
            this.tbl.Controls.Add(this.panelFiltros, 0, 3);
            this.tbl.Controls.Add(this.panelInfoSeries, 1, 5);
            this.tbl.Controls.Add(this.panelModficarUnidades, 0, 5);
            this.tbl.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tbl.Location = new System.Drawing.Point(12, 12);
            this.tbl.Name = "tbl";
            this.tbl.RowCount = 7;
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl.Size = new System.Drawing.Size(1013, 611);
            this.tbl.TabIndex = 11;
            // 
            // tituloFiltros
            // 
            // 
            // tituloFiltros._Panel
            // 
            this.tituloFiltros._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloFiltros._Panel.Name = "_Panel";
            this.tituloFiltros._Panel.Size = new System.Drawing.Size(200, 100);
            this.tituloFiltros._Panel.TabIndex = 1;
            this.tituloFiltros._Titulo = "Filtros";
            this.tituloFiltros.AllowDrop = true;
            this.tituloFiltros.BackColor = System.Drawing.SystemColors.Control;
            this.tbl.SetColumnSpan(this.tituloFiltros, 2);
            this.tituloFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tituloFiltros.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloFiltros.Location = new System.Drawing.Point(0, 101);
            this.tituloFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.tituloFiltros.Name = "tituloFiltros";
            this.tituloFiltros.Size = new System.Drawing.Size(1013, 32);
            this.tituloFiltros.TabIndex = 6;
            // 
            // tituloSeleccionados
            // 
            // 
            // tituloSeleccionados._Panel
            // 
            this.tituloSeleccionados._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloSeleccionados._Panel.Name = "_Panel";
            this.tituloSeleccionados._Panel.Size = new System.Drawing.Size(200, 100);
            this.tituloSeleccionados._Panel.TabIndex = 1;
            this.tituloSeleccionados._Titulo = "Series seleccionadas";
            this.tituloSeleccionados.AllowDrop = true;
            this.tituloSeleccionados.BackColor = System.Drawing.SystemColors.Control;
            this.tituloSeleccionados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tituloSeleccionados.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloSeleccionados.Location = new System.Drawing.Point(630, 216);
            this.tituloSeleccionados.Margin = new System.Windows.Forms.Padding(0);
            this.tituloSeleccionados.Name = "tituloSeleccionados";
            this.tituloSeleccionados.Size = new System.Drawing.Size(383, 32);
            this.tituloSeleccionados.TabIndex = 7;
            // 
            // tituloCandidatos
            // 
            // 
            // tituloCandidatos._Panel
            // 
            this.tituloCandidatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloCandidatos._Panel.Name = "_Panel";
            this.tituloCandidatos._Panel.Size = new System.Drawing.Size(200, 100);
            this.tituloCandidatos._Panel.TabIndex = 1;
            this.tituloCandidatos._Titulo = "Series candidatas";
            this.tituloCandidatos.AllowDrop = true;
            this.tituloCandidatos.BackColor = System.Drawing.SystemColors.Control;
            this.tituloCandidatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tituloCandidatos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloCandidatos.Location = new System.Drawing.Point(0, 216);
            this.tituloCandidatos.Margin = new System.Windows.Forms.Padding(0);
            this.tituloCandidatos.Name = "tituloCandidatos";
            this.tituloCandidatos.Size = new System.Drawing.Size(630, 32);
            this.tituloCandidatos.TabIndex = 6;
            // 
            // TituloArticulo
            // 
            // 
            // TituloArticulo._Panel
            // 
            this.TituloArticulo._Panel.AllowDrop = true;
            this.TituloArticulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloArticulo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloArticulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloArticulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloArticulo._Panel.Name = "_Panel";
            this.TituloArticulo._Panel.Size = new System.Drawing.Size(1013, 32);
            this.TituloArticulo._Panel.TabIndex = 1;
            this.TituloArticulo._Titulo = "Artículo";
            this.TituloArticulo.AllowDrop = true;
            this.TituloArticulo.BackColor = System.Drawing.SystemColors.Control;
            this.tbl.SetColumnSpan(this.TituloArticulo, 2);
            this.TituloArticulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloArticulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloArticulo.Location = new System.Drawing.Point(0, 0);
            this.TituloArticulo.Margin = new System.Windows.Forms.Padding(0);
            this.TituloArticulo.Name = "TituloArticulo";
            this.TituloArticulo.Size = new System.Drawing.Size(1013, 32);
            this.TituloArticulo.TabIndex = 5;
            // 
            // panelDatos
            // 
            this.tbl.SetColumnSpan(this.panelDatos, 2);
            this.panelDatos.Controls.Add(this.nudPendientes);
            this.panelDatos.Controls.Add(this.nudUnidades);
            this.panelDatos.Controls.Add(this.lblPendientes);
            this.panelDatos.Controls.Add(this.lblUnidades);
            this.panelDatos.Controls.Add(this.lblAlmacen);
            this.panelDatos.Controls.Add(this.lblArticulo);
            this.panelDatos.Controls.Add(this.txtAlmacen1);
            this.panelDatos.Controls.Add(this.txtArticulo1);
            this.panelDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelDatos.Location = new System.Drawing.Point(3, 35);
            this.panelDatos.Name = "panelDatos";
            this.panelDatos.Size = new System.Drawing.Size(1007, 63);
            this.panelDatos.TabIndex = 8;
            // 
            // lblAlmacen
            // 
            this.lblAlmacen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblAlmacen.AutoSize = true;
            this.lblAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAlmacen.Location = new System.Drawing.Point(12, 36);
            this.lblAlmacen.Name = "lblAlmacen";
            this.lblAlmacen.Size = new System.Drawing.Size(57, 17);
            this.lblAlmacen.TabIndex = 15;
            this.lblAlmacen.Text = "Almacén";
            // 
            // lblArticulo
            // 
            this.lblArticulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblArticulo.AutoSize = true;
            this.lblArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblArticulo.Location = new System.Drawing.Point(12, 9);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new System.Drawing.Size(52, 17);
            this.lblArticulo.TabIndex = 14;
            this.lblArticulo.Text = "Artículo";
            // 
            // txtAlmacen1
            // 
            this.txtAlmacen1._Alto_Despleg_Combo = 106;
            this.txtAlmacen1._Ancho_Despleg_Combo = 197;
            this.txtAlmacen1._AnchoCombo = 0;
            this.txtAlmacen1._Autoload_Mante_FirstValue = false;
            this.txtAlmacen1._CaracterAncho = ' ';
            this.txtAlmacen1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen1._CrearManteSiCodigoNoExiste = true;
            this.txtAlmacen1._Delegacion = "";
            this.txtAlmacen1._DescripcionError = "";
            this.txtAlmacen1._DescripcionOpcional = null;
            this.txtAlmacen1._Documento = null;
            this.txtAlmacen1._EditMode = false;
            this.txtAlmacen1._EsOpcionalConfigUser = false;
            this.txtAlmacen1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen1._ListaTodosCodigos")));
            this.txtAlmacen1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAlmacen1._Mostrar_Mensaje = true;
            this.txtAlmacen1._PermitirConfigUser = true;
            this.txtAlmacen1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAlmacen1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen1._UsuarioPermiteConfigUser = false;
            this.txtAlmacen1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen1.Location = new System.Drawing.Point(134, 33);
            this.txtAlmacen1.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen1.Name = "txtAlmacen1";
            this.txtAlmacen1.Size = new System.Drawing.Size(493, 25);
            this.txtAlmacen1.TabIndex = 1;
            // 
            // txtArticulo1
            // 
            this.txtArticulo1._Alto_Despleg_Combo = 106;
            this.txtArticulo1._Ancho_Despleg_Combo = 197;
            this.txtArticulo1._AnchoCombo = 0;
            this.txtArticulo1._Autoload_Mante_FirstValue = false;
            this.txtArticulo1._Browser_Titulo = "Listado de artículos";
            this.txtArticulo1._CaracterAncho = ' ';
            this.txtArticulo1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo1._CrearManteSiCodigoNoExiste = true;
            this.txtArticulo1._DescripcionError = "";
            this.txtArticulo1._DescripcionOpcional = null;
            this.txtArticulo1._EditMode = false;
            this.txtArticulo1._EsOpcionalConfigUser = false;
            this.txtArticulo1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArticulo1._ListaTodosCodigos")));
            this.txtArticulo1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtArticulo1._Mostrar_Mensaje = true;
            this.txtArticulo1._PermitirConfigUser = true;
            this.txtArticulo1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtArticulo1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo1._UsuarioPermiteConfigUser = false;
            this.txtArticulo1._Valor_Vacio = true;
            this.txtArticulo1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo1.Location = new System.Drawing.Point(134, 4);
            this.txtArticulo1.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo1.Name = "txtArticulo1";
            this.txtArticulo1.Size = new System.Drawing.Size(493, 25);
            this.txtArticulo1.TabIndex = 0;
            // 
            // panelFiltros
            // 
            this.tbl.SetColumnSpan(this.panelFiltros, 2);
            this.panelFiltros.Controls.Add(this.btRestablecer);
            this.panelFiltros.Controls.Add(this.btFiltrar);
            this.panelFiltros.Controls.Add(this.txtFechaCompraHasta);
            this.panelFiltros.Controls.Add(this.txtFechaCompraDesde);
            this.panelFiltros.Controls.Add(this.lblFechaCompraHasta);
            this.panelFiltros.Controls.Add(this.lblFechaCompraDesde);
            this.panelFiltros.Controls.Add(this.lblFechaCompra);
            this.panelFiltros.Controls.Add(this.lblProveedorHasta);
            this.panelFiltros.Controls.Add(this.lblProveedorDesde);
            this.panelFiltros.Controls.Add(this.lblProveedor);
            this.panelFiltros.Controls.Add(this.txtProveedorHasta);
            this.panelFiltros.Controls.Add(this.txtProveedorDesde);
            this.panelFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelFiltros.Location = new System.Drawing.Point(3, 136);
            this.panelFiltros.Name = "panelFiltros";
            this.panelFiltros.Size = new System.Drawing.Size(1007, 77);
            this.panelFiltros.TabIndex = 9;
            // 
            // btRestablecer
            // 
            this.btRestablecer._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRestablecer._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRestablecer._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRestablecer._Tooltip = "";
            this.btRestablecer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRestablecer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRestablecer.Location = new System.Drawing.Point(899, 41);
            this.btRestablecer.Name = "btRestablecer";
            this.btRestablecer.Size = new System.Drawing.Size(90, 26);
            this.btRestablecer.TabIndex = 13;
            this.btRestablecer.Text = "Restablecer";
            this.btRestablecer.UseVisualStyleBackColor = true;
            this.btRestablecer.Click += new System.EventHandler(this.BtRestablecer_Click);
            // 
            // btFiltrar
            // 
            this.btFiltrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btFiltrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btFiltrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btFiltrar._Tooltip = "";
            this.btFiltrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btFiltrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btFiltrar.Location = new System.Drawing.Point(794, 41);
            this.btFiltrar.Name = "btFiltrar";
            this.btFiltrar.Size = new System.Drawing.Size(90, 26);
            this.btFiltrar.TabIndex = 12;
            this.btFiltrar.Text = "Aplicar";
            this.btFiltrar.UseVisualStyleBackColor = true;
            this.btFiltrar.Click += new System.EventHandler(this.BtFiltrar_Click);
            // 
            // txtFechaCompraHasta
            // 
            this.txtFechaCompraHasta._Alto_Despleg_Combo = 106;
            this.txtFechaCompraHasta._Ancho_Despleg_Combo = 197;
            this.txtFechaCompraHasta._AnchoCombo = 0;
            this.txtFechaCompraHasta._Autoload_Mante_FirstValue = false;
            this.txtFechaCompraHasta._Browser_Campo_Predet = "Fecha";
            this.txtFechaCompraHasta._Browser_Clave = "FECHA";
            this.txtFechaCompraHasta._Browser_Titulo = "Fechas período";
            this.txtFechaCompraHasta._Browser_Titulos_Campos = "Fecha,Día de la semana,Mes,Trimestre,Año";
            this.txtFechaCompraHasta._CaracterAncho = ' ';
            this.txtFechaCompraHasta._Clave = "Fecha";
            this.txtFechaCompraHasta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFechaCompraHasta._CrearManteSiCodigoNoExiste = true;
            this.txtFechaCompraHasta._DescripcionError = "";
            this.txtFechaCompraHasta._DescripcionOpcional = null;
            this.txtFechaCompraHasta._EditMode = false;
            this.txtFechaCompraHasta._EsOpcionalConfigUser = false;
            this.txtFechaCompraHasta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaCompraHasta._Len = 10;
            this.txtFechaCompraHasta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFechaCompraHasta._ListaTodosCodigos")));
            this.txtFechaCompraHasta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFechaCompraHasta._Mostrar_Mante = false;
            this.txtFechaCompraHasta._Mostrar_Mensaje = true;
            this.txtFechaCompraHasta._PermitirConfigUser = true;
            this.txtFechaCompraHasta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFechaCompraHasta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFechaCompraHasta._UsuarioPermiteConfigUser = false;
            this.txtFechaCompraHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaCompraHasta.Location = new System.Drawing.Point(582, 41);
            this.txtFechaCompraHasta.Margin = new System.Windows.Forms.Padding(2);
            this.txtFechaCompraHasta.Name = "txtFechaCompraHasta";
            this.txtFechaCompraHasta.Size = new System.Drawing.Size(204, 25);
            this.txtFechaCompraHasta.TabIndex = 11;
            // 
            // txtFechaCompraDesde
            // 
            this.txtFechaCompraDesde._Alto_Despleg_Combo = 106;
            this.txtFechaCompraDesde._Ancho_Despleg_Combo = 197;
            this.txtFechaCompraDesde._AnchoCombo = 0;
            this.txtFechaCompraDesde._Autoload_Mante_FirstValue = false;
            this.txtFechaCompraDesde._Browser_Campo_Predet = "Fecha";
            this.txtFechaCompraDesde._Browser_Clave = "FECHA";
            this.txtFechaCompraDesde._Browser_Titulo = "Fechas período";
            this.txtFechaCompraDesde._Browser_Titulos_Campos = "Fecha,Día de la semana,Mes,Trimestre,Año";
            this.txtFechaCompraDesde._CaracterAncho = ' ';
            this.txtFechaCompraDesde._Clave = "Fecha";
            this.txtFechaCompraDesde._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFechaCompraDesde._CrearManteSiCodigoNoExiste = true;
            this.txtFechaCompraDesde._DescripcionError = "";
            this.txtFechaCompraDesde._DescripcionOpcional = null;
            this.txtFechaCompraDesde._EditMode = false;
            this.txtFechaCompraDesde._EsOpcionalConfigUser = false;
            this.txtFechaCompraDesde._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaCompraDesde._Len = 10;
            this.txtFechaCompraDesde._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFechaCompraDesde._ListaTodosCodigos")));
            this.txtFechaCompraDesde._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFechaCompraDesde._Mostrar_Mante = false;
            this.txtFechaCompraDesde._Mostrar_Mensaje = true;
            this.txtFechaCompraDesde._PermitirConfigUser = true;
            this.txtFechaCompraDesde._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFechaCompraDesde._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFechaCompraDesde._UsuarioPermiteConfigUser = false;
            this.txtFechaCompraDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaCompraDesde.Location = new System.Drawing.Point(193, 41);
            this.txtFechaCompraDesde.Margin = new System.Windows.Forms.Padding(2);
            this.txtFechaCompraDesde.Name = "txtFechaCompraDesde";
            this.txtFechaCompraDesde.Size = new System.Drawing.Size(330, 25);
            this.txtFechaCompraDesde.TabIndex = 10;
            // 
            // lblFechaCompraHasta
            // 
            this.lblFechaCompraHasta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaCompraHasta.AutoSize = true;
            this.lblFechaCompraHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaCompraHasta.Location = new System.Drawing.Point(536, 46);
            this.lblFechaCompraHasta.Name = "lblFechaCompraHasta";
            this.lblFechaCompraHasta.Size = new System.Drawing.Size(41, 17);
            this.lblFechaCompraHasta.TabIndex = 9;
            this.lblFechaCompraHasta.Text = "Hasta";
            // 
            // lblFechaCompraDesde
            // 
            this.lblFechaCompraDesde._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaCompraDesde.AutoSize = true;
            this.lblFechaCompraDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaCompraDesde.Location = new System.Drawing.Point(131, 46);
            this.lblFechaCompraDesde.Name = "lblFechaCompraDesde";
            this.lblFechaCompraDesde.Size = new System.Drawing.Size(45, 17);
            this.lblFechaCompraDesde.TabIndex = 8;
            this.lblFechaCompraDesde.Text = "Desde";
            // 
            // lblFechaCompra
            // 
            this.lblFechaCompra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaCompra.AutoSize = true;
            this.lblFechaCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaCompra.Location = new System.Drawing.Point(12, 46);
            this.lblFechaCompra.Name = "lblFechaCompra";
            this.lblFechaCompra.Size = new System.Drawing.Size(90, 17);
            this.lblFechaCompra.TabIndex = 7;
            this.lblFechaCompra.Text = "Fecha compra";
            // 
            // lblProveedorHasta
            // 
            this.lblProveedorHasta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblProveedorHasta.AutoSize = true;
            this.lblProveedorHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProveedorHasta.Location = new System.Drawing.Point(536, 11);
            this.lblProveedorHasta.Name = "lblProveedorHasta";
            this.lblProveedorHasta.Size = new System.Drawing.Size(41, 17);
            this.lblProveedorHasta.TabIndex = 6;
            this.lblProveedorHasta.Text = "Hasta";
            // 
            // lblProveedorDesde
            // 
            this.lblProveedorDesde._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblProveedorDesde.AutoSize = true;
            this.lblProveedorDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProveedorDesde.Location = new System.Drawing.Point(131, 11);
            this.lblProveedorDesde.Name = "lblProveedorDesde";
            this.lblProveedorDesde.Size = new System.Drawing.Size(45, 17);
            this.lblProveedorDesde.TabIndex = 5;
            this.lblProveedorDesde.Text = "Desde";
            // 
            // lblProveedor
            // 
            this.lblProveedor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblProveedor.AutoSize = true;
            this.lblProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProveedor.Location = new System.Drawing.Point(12, 11);
            this.lblProveedor.Name = "lblProveedor";
            this.lblProveedor.Size = new System.Drawing.Size(69, 17);
            this.lblProveedor.TabIndex = 4;
            this.lblProveedor.Text = "Proveedor";
            // 
            // txtProveedorHasta
            // 
            this.txtProveedorHasta._Alto_Despleg_Combo = 106;
            this.txtProveedorHasta._Ancho_Despleg_Combo = 197;
            this.txtProveedorHasta._AnchoCombo = 0;
            this.txtProveedorHasta._Autoload_Mante_FirstValue = false;
            this.txtProveedorHasta._CaracterAncho = ' ';
            this.txtProveedorHasta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveedorHasta._CrearManteSiCodigoNoExiste = true;
            this.txtProveedorHasta._DescripcionError = "";
            this.txtProveedorHasta._DescripcionOpcional = null;
            this.txtProveedorHasta._Documento = null;
            this.txtProveedorHasta._EditMode = false;
            this.txtProveedorHasta._EsOpcionalConfigUser = false;
            this.txtProveedorHasta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedorHasta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedorHasta._ListaTodosCodigos")));
            this.txtProveedorHasta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtProveedorHasta._Mostrar_Mensaje = true;
            this.txtProveedorHasta._PermitirConfigUser = true;
            this.txtProveedorHasta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtProveedorHasta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveedorHasta._UsuarioPermiteConfigUser = false;
            this.txtProveedorHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedorHasta.Location = new System.Drawing.Point(582, 8);
            this.txtProveedorHasta.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveedorHasta.Name = "txtProveedorHasta";
            this.txtProveedorHasta.Size = new System.Drawing.Size(330, 25);
            this.txtProveedorHasta.TabIndex = 3;
            // 
            // txtProveedorDesde
            // 
            this.txtProveedorDesde._Alto_Despleg_Combo = 106;
            this.txtProveedorDesde._Ancho_Despleg_Combo = 197;
            this.txtProveedorDesde._AnchoCombo = 0;
            this.txtProveedorDesde._Autoload_Mante_FirstValue = false;
            this.txtProveedorDesde._CaracterAncho = ' ';
            this.txtProveedorDesde._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveedorDesde._CrearManteSiCodigoNoExiste = true;
            this.txtProveedorDesde._DescripcionError = "";
            this.txtProveedorDesde._DescripcionOpcional = null;
            this.txtProveedorDesde._Documento = null;
            this.txtProveedorDesde._EditMode = false;
            this.txtProveedorDesde._EsOpcionalConfigUser = false;
            this.txtProveedorDesde._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedorDesde._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedorDesde._ListaTodosCodigos")));
            this.txtProveedorDesde._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtProveedorDesde._Mostrar_Mensaje = true;
            this.txtProveedorDesde._PermitirConfigUser = true;
            this.txtProveedorDesde._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtProveedorDesde._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveedorDesde._UsuarioPermiteConfigUser = false;
            this.txtProveedorDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedorDesde.Location = new System.Drawing.Point(193, 8);
            this.txtProveedorDesde.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveedorDesde.Name = "txtProveedorDesde";
            this.txtProveedorDesde.Size = new System.Drawing.Size(330, 25);
            this.txtProveedorDesde.TabIndex = 2;
            // 
            // panelInfoSeries
            // 
            this.panelInfoSeries.Controls.Add(this.lblFaltan);
            this.panelInfoSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfoSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelInfoSeries.Location = new System.Drawing.Point(633, 251);
            this.panelInfoSeries.Name = "panelInfoSeries";
            this.panelInfoSeries.Size = new System.Drawing.Size(377, 26);
            this.panelInfoSeries.TabIndex = 16;
            // 
            // lblFaltan
            // 
            this.lblFaltan._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFaltan.AutoSize = true;
            this.lblFaltan.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFaltan.ForeColor = System.Drawing.Color.Red;
            this.lblFaltan.Location = new System.Drawing.Point(2, 4);
            this.lblFaltan.Name = "lblFaltan";
            this.lblFaltan.Size = new System.Drawing.Size(374, 17);
            this.lblFaltan.TabIndex = 2;
            this.lblFaltan.Text = "Se modificarán las unidades del documento orígen de XX a YY";
            // 
            // panelModficarUnidades
            // 
            this.panelModficarUnidades.Controls.Add(this.chkModificarUdsOrigen);
            this.panelModficarUnidades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelModficarUnidades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelModficarUnidades.Location = new System.Drawing.Point(3, 251);
            this.panelModficarUnidades.Name = "panelModficarUnidades";
            this.panelModficarUnidades.Size = new System.Drawing.Size(624, 26);
            this.panelModficarUnidades.TabIndex = 4;
            // 
            // chkModificarUdsOrigen
            // 
            this.chkModificarUdsOrigen._DescripcionError = "";
            this.chkModificarUdsOrigen._DescripcionOpcional = null;
            this.chkModificarUdsOrigen._EditMode = false;
            this.chkModificarUdsOrigen._EsOpcionalConfigUser = false;
            this.chkModificarUdsOrigen._GuardarEnSettings = false;
            this.chkModificarUdsOrigen._OpcionConfiguracion = "";
            this.chkModificarUdsOrigen._PermitirConfigUser = true;
            this.chkModificarUdsOrigen._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkModificarUdsOrigen._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkModificarUdsOrigen._UsuarioPermiteConfigUser = false;
            this.chkModificarUdsOrigen.AutoSize = true;
            this.chkModificarUdsOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkModificarUdsOrigen.Location = new System.Drawing.Point(3, 3);
            this.chkModificarUdsOrigen.Name = "chkModificarUdsOrigen";
            this.chkModificarUdsOrigen.Size = new System.Drawing.Size(385, 21);
            this.chkModificarUdsOrigen.TabIndex = 3;
            this.chkModificarUdsOrigen.Text = "Actualizar unidades del documento según selección de series";
            this.chkModificarUdsOrigen.UseVisualStyleBackColor = true;
            // 
            // lblUnidades
            // 
            this.lblUnidades._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUnidades.AutoSize = true;
            this.lblUnidades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblUnidades.Location = new System.Drawing.Point(632, 19);
            this.lblUnidades.Name = "lblUnidades";
            this.lblUnidades.Size = new System.Drawing.Size(63, 17);
            this.lblUnidades.TabIndex = 16;
            this.lblUnidades.Text = "Unidades";
            // 
            // lblPendientes
            // 
            this.lblPendientes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPendientes.AutoSize = true;
            this.lblPendientes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPendientes.Location = new System.Drawing.Point(844, 19);
            this.lblPendientes.Name = "lblPendientes";
            this.lblPendientes.Size = new System.Drawing.Size(71, 17);
            this.lblPendientes.TabIndex = 17;
            this.lblPendientes.Text = "Pendientes";
            // 
            // nudUnidades
            // 
            this.nudUnidades._DescripcionError = "";
            this.nudUnidades._DescripcionOpcional = null;
            this.nudUnidades._EditMode = false;
            this.nudUnidades._ErrorValidation = false;
            this.nudUnidades._EsOpcionalConfigUser = false;
            this.nudUnidades._PermitirConfigUser = true;
            this.nudUnidades._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.nudUnidades._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.nudUnidades._ReadOnly = true;
            this.nudUnidades._SelectOnEntry = false;
            this.nudUnidades._Tooltip = "";
            this.nudUnidades._UsuarioPermiteConfigUser = false;
            this.nudUnidades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.nudUnidades.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudUnidades.Location = new System.Drawing.Point(716, 17);
            this.nudUnidades.Name = "nudUnidades";
            this.nudUnidades.ReadOnly = true;
            this.nudUnidades.Size = new System.Drawing.Size(70, 24);
            this.nudUnidades.TabIndex = 18;
            this.nudUnidades.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudUnidades.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // nudPendientes
            // 
            this.nudPendientes._DescripcionError = "";
            this.nudPendientes._DescripcionOpcional = null;
            this.nudPendientes._EditMode = false;
            this.nudPendientes._ErrorValidation = false;
            this.nudPendientes._EsOpcionalConfigUser = false;
            this.nudPendientes._PermitirConfigUser = true;
            this.nudPendientes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.nudPendientes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.nudPendientes._ReadOnly = true;
            this.nudPendientes._SelectOnEntry = false;
            this.nudPendientes._Tooltip = "";
            this.nudPendientes._UsuarioPermiteConfigUser = false;
            this.nudPendientes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.nudPendientes.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudPendientes.Location = new System.Drawing.Point(932, 17);
            this.nudPendientes.Name = "nudPendientes";
            this.nudPendientes.ReadOnly = true;
            this.nudPendientes.Size = new System.Drawing.Size(70, 24);
            this.nudPendientes.TabIndex = 19;
            this.nudPendientes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPendientes.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // frmSeleccionMultipleSeries
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1037, 685);
            this.Controls.Add(this.tbl);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "frmSeleccionMultipleSeries";
            this.Text = "Selección múltiple de series";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.tbl, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCandidatos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSeleccion)).EndInit();
            this.tbl.ResumeLayout(false);
            this.tituloFiltros.ResumeLayout(false);
            this.tituloSeleccionados.ResumeLayout(false);
            this.tituloCandidatos.ResumeLayout(false);
            this.TituloArticulo.ResumeLayout(false);
            this.panelDatos.ResumeLayout(false);
            this.panelDatos.PerformLayout();
            this.panelFiltros.ResumeLayout(false);
            this.panelFiltros.PerformLayout();
            this.panelInfoSeries.ResumeLayout(false);
            this.panelInfoSeries.PerformLayout();
            this.panelModficarUnidades.ResumeLayout(false);
            this.panelModficarUnidades.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUnidades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPendientes)).EndInit();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewgrid gridCandidatos;
        private brinoria.objetos.ewgrid gridSeleccion;
        private brinoria.objetos.ewtablelayoutpanel tbl;
        private objetos.UserControls.ewPanelTitulo tituloFiltros;
        private objetos.UserControls.ewPanelTitulo tituloSeleccionados;
        private objetos.UserControls.ewPanelTitulo tituloCandidatos;
        private objetos.UserControls.ewPanelTitulo TituloArticulo;
        private objetos.ewpanel panelDatos;
        private txtbox.UserControls.txtAlmacen txtAlmacen1;
        private txtbox.UserControls.txtArticulo txtArticulo1;
        private objetos.ewlabel lblFaltan;
        private objetos.ewpanel panelFiltros;
        private objetos.ewlabel lblProveedor;
        private txtbox.UserControls.txtProveed txtProveedorHasta;
        private txtbox.UserControls.txtProveed txtProveedorDesde;
        private objetos.ewlabel lblProveedorDesde;
        private txtbox.UserControls.txtFecha txtFechaCompraHasta;
        private txtbox.UserControls.txtFecha txtFechaCompraDesde;
        private objetos.ewlabel lblFechaCompraHasta;
        private objetos.ewlabel lblFechaCompraDesde;
        private objetos.ewlabel lblFechaCompra;
        private objetos.ewlabel lblProveedorHasta;
        private objetos.ewbutton btFiltrar;
        private objetos.ewbutton btRestablecer;
        private objetos.ewcheckbox chkModificarUdsOrigen;
        private objetos.ewpanel panelModficarUnidades;
        private objetos.ewpanel panelInfoSeries;
        private objetos.ewlabel lblAlmacen;
        private objetos.ewlabel lblArticulo;
        private objetos.ewnumericupdown nudUnidades;
        private objetos.ewlabel lblPendientes;
        private objetos.ewlabel lblUnidades;
        private objetos.ewnumericupdown nudPendientes;
    }
}
