namespace brinoria.formul
{
    partial class frmBuscarArticuloImagen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuscarArticuloImagen));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ewgridArticulos = new brinoria.objetos.ewgridBase();
            this.cNombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cUnidades = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cEliminar = new System.Windows.Forms.DataGridViewImageColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtClasificacion1 = new brinoria.txtbox.UserControls.txtClasificacion();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.imgClasificacion = new brinoria.objetos.ewpicturebox();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.imgSubFamilias = new brinoria.objetos.ewpicturebox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtSubFamilia1 = new brinoria.txtbox.UserControls.txtSubFamilia();
            this.txtFamilia1 = new brinoria.txtbox.UserControls.txtFamilia();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.imgFamilias = new brinoria.objetos.ewpicturebox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.imgMarcas = new brinoria.objetos.ewpicturebox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtMarca1 = new brinoria.txtbox.UserControls.txtMarca();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.txtArticulo1 = new brinoria.txtbox.UserControls.txtArticulo();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.imgArticulos = new brinoria.objetos.ewpicturebox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.eckFiltrarTodo = new brinoria.objetos.ewcheckbox();
            this.btManteArticulos1 = new brinoria.botones.btManteArticulos();
            this.btArticuloFoto1 = new brinoria.botones.btArticuloFoto();
            this.btDocCancelar1 = new brinoria.botones.btDocCancelar();
            this.btDocAceptar1 = new brinoria.botones.btDocAceptar();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridArticulos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgClasificacion)).BeginInit();
            this.ewpanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSubFamilias)).BeginInit();
            this.ewpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgFamilias)).BeginInit();
            this.ewpanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMarcas)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgArticulos)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.ewpanel1, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1083, 807);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.ewgridArticulos, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1083, 727);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // ewgridArticulos
            // 
            this.ewgridArticulos._AlturaFila = 30;
            this.ewgridArticulos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridArticulos._ColorFondoSelCelda = System.Drawing.Color.White;
            this.ewgridArticulos._ColorFuenteSelCelda = System.Drawing.SystemColors.ControlText;
            this.ewgridArticulos.AllowUserToAddRows = false;
            this.ewgridArticulos.AllowUserToDeleteRows = false;
            this.ewgridArticulos.AllowUserToOrderColumns = true;
            this.ewgridArticulos.AllowUserToResizeColumns = false;
            this.ewgridArticulos.AllowUserToResizeRows = false;
            this.ewgridArticulos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridArticulos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridArticulos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cNombre,
            this.cUnidades,
            this.cEliminar});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridArticulos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridArticulos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridArticulos.EnableHeadersVisualStyles = false;
            this.ewgridArticulos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridArticulos.Location = new System.Drawing.Point(822, 0);
            this.ewgridArticulos.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.ewgridArticulos.Name = "ewgridArticulos";
            this.ewgridArticulos.RowHeadersVisible = false;
            this.ewgridArticulos.RowTemplate.Height = 30;
            this.ewgridArticulos.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ewgridArticulos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridArticulos.Size = new System.Drawing.Size(261, 727);
            this.ewgridArticulos.TabIndex = 2;
            this.ewgridArticulos.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridBase1_CellContentClick);
            this.ewgridArticulos.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridBase1_CellValueChanged);
            // 
            // cNombre
            // 
            this.cNombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cNombre.DataPropertyName = "articulo";
            this.cNombre.HeaderText = "Artículo";
            this.cNombre.Name = "cNombre";
            this.cNombre.ReadOnly = true;
            // 
            // cUnidades
            // 
            this.cUnidades.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cUnidades.DataPropertyName = "unidades";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.cUnidades.DefaultCellStyle = dataGridViewCellStyle2;
            this.cUnidades.HeaderText = "Unidades";
            this.cUnidades.Name = "cUnidades";
            this.cUnidades.Width = 80;
            // 
            // cEliminar
            // 
            this.cEliminar.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.cEliminar.HeaderText = "";
            this.cEliminar.Name = "cEliminar";
            this.cEliminar.ReadOnly = true;
            this.cEliminar.ToolTipText = "Quitar";
            this.cEliminar.Width = 5;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel2);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel4);
            this.splitContainer1.Size = new System.Drawing.Size(812, 727);
            this.splitContainer1.SplitterDistance = 246;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 4;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.txtClasificacion1, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.ewpanel4, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.ewpanel3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtSubFamilia1, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtFamilia1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.ewpanel2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ewpanel6, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.txtMarca1, 0, 5);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 8;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(246, 727);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // txtClasificacion1
            // 
            this.txtClasificacion1._Alto_Despleg_Combo = 106;
            this.txtClasificacion1._Ancho_Despleg_Combo = 197;
            this.txtClasificacion1._Autoload_Mante_FirstValue = false;
            this.txtClasificacion1._Browser_Campo_Predet = "NOMBRE";
            this.txtClasificacion1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtClasificacion1._Browser_Clave = "CODIGO";
            this.txtClasificacion1._Browser_Database = "COMUNES";
            this.txtClasificacion1._Browser_Tabla = "CLASIF";
            this.txtClasificacion1._Browser_Titulo = "Listado de clasificaciones";
            this.txtClasificacion1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtClasificacion1._CampoBackColor = "BACKCOLOR";
            this.txtClasificacion1._CampoForeColor = "FORECOLOR";
            this.txtClasificacion1._Clave = "CODIGO";
            this.txtClasificacion1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtClasificacion1._Database = "COMUNES";
            this.txtClasificacion1._Expandir = false;
            this.txtClasificacion1._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtClasificacion1._Grid_Columnas = 4;
            this.txtClasificacion1._Imagen = "FOTO";
            this.txtClasificacion1._Len = 5;
            this.txtClasificacion1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtClasificacion1._ListaTodosCodigos")));
            this.txtClasificacion1._Mante = "ARTICULO";
            this.txtClasificacion1._Mensaje_No_Existe = "El código de artículo no existe";
            this.txtClasificacion1._Mostrar_Mensaje = true;
            this.txtClasificacion1._Nombre = "NOMBRE";
            this.txtClasificacion1._Tabla = "CLASIF";
            this.txtClasificacion1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid;
            this.txtClasificacion1._Valor_Vacio = true;
            this.txtClasificacion1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtClasificacion1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClasificacion1.Location = new System.Drawing.Point(0, 578);
            this.txtClasificacion1.Margin = new System.Windows.Forms.Padding(0);
            this.txtClasificacion1.Name = "txtClasificacion1";
            this.txtClasificacion1.Size = new System.Drawing.Size(246, 149);
            this.txtClasificacion1.TabIndex = 11;
            this.txtClasificacion1._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtClasificacion1__Codigo_Cambiado);
            this.txtClasificacion1.SizeChanged += new System.EventHandler(this.txt_SizeChanged);
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewlabel5);
            this.ewpanel4.Controls.Add(this.imgClasificacion);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 543);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(246, 35);
            this.ewpanel4.TabIndex = 7;
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel5.Location = new System.Drawing.Point(41, 10);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(89, 16);
            this.ewlabel5.TabIndex = 4;
            this.ewlabel5.Text = "Clasificación";
            // 
            // imgClasificacion
            // 
            this.imgClasificacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgClasificacion.Location = new System.Drawing.Point(12, 5);
            this.imgClasificacion.Name = "imgClasificacion";
            this.imgClasificacion.Size = new System.Drawing.Size(24, 24);
            this.imgClasificacion.TabIndex = 3;
            this.imgClasificacion.TabStop = false;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.imgSubFamilias);
            this.ewpanel3.Controls.Add(this.ewlabel2);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 181);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(246, 35);
            this.ewpanel3.TabIndex = 6;
            // 
            // imgSubFamilias
            // 
            this.imgSubFamilias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgSubFamilias.Location = new System.Drawing.Point(12, 6);
            this.imgSubFamilias.Name = "imgSubFamilias";
            this.imgSubFamilias.Size = new System.Drawing.Size(24, 24);
            this.imgSubFamilias.TabIndex = 2;
            this.imgSubFamilias.TabStop = false;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel2.Location = new System.Drawing.Point(41, 10);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(83, 16);
            this.ewlabel2.TabIndex = 1;
            this.ewlabel2.Text = "Subfamilias";
            // 
            // txtSubFamilia1
            // 
            this.txtSubFamilia1._Alto_Despleg_Combo = 106;
            this.txtSubFamilia1._Ancho_Despleg_Combo = 197;
            this.txtSubFamilia1._Autoload_Mante_FirstValue = false;
            this.txtSubFamilia1._Browser_Campo_Predet = "NOMBRE";
            this.txtSubFamilia1._Browser_Clave = "CODIGO";
            this.txtSubFamilia1._Browser_Database = "GESTION";
            this.txtSubFamilia1._Browser_Tabla = "SUBFAM";
            this.txtSubFamilia1._Browser_Titulo = "Listado de subfamilias";
            this.txtSubFamilia1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtSubFamilia1._CampoBackColor = "BACKCOLOR";
            this.txtSubFamilia1._CampoFont = "FONTTPV";
            this.txtSubFamilia1._CampoForeColor = "FORECOLOR";
            this.txtSubFamilia1._CampoVisible = "VERTPV";
            this.txtSubFamilia1._Clave = "CODIGO";
            this.txtSubFamilia1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSubFamilia1._Database = "GESTION";
            this.txtSubFamilia1._Expandir = false;
            this.txtSubFamilia1._Familia = "";
            this.txtSubFamilia1._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtSubFamilia1._Grid_Columnas = 4;
            this.txtSubFamilia1._Imagen = "FOTO";
            this.txtSubFamilia1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSubFamilia1._ListaTodosCodigos")));
            this.txtSubFamilia1._Mante = "SUBFAMI";
            this.txtSubFamilia1._Mensaje_No_Existe = "El código de la subfamilia no existe";
            this.txtSubFamilia1._Mostrar_Mensaje = true;
            this.txtSubFamilia1._Nombre = "NOMBRE";
            this.txtSubFamilia1._Relleno = '0';
            this.txtSubFamilia1._Tabla = "SUBFAM";
            this.txtSubFamilia1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid;
            this.txtSubFamilia1._Valor_Vacio = true;
            this.txtSubFamilia1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSubFamilia1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSubFamilia1.Location = new System.Drawing.Point(0, 216);
            this.txtSubFamilia1.Margin = new System.Windows.Forms.Padding(0);
            this.txtSubFamilia1.Name = "txtSubFamilia1";
            this.txtSubFamilia1.Size = new System.Drawing.Size(246, 146);
            this.txtSubFamilia1.TabIndex = 3;
            this.txtSubFamilia1._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtSubFamilia1__Codigo_Cambiado);
            this.txtSubFamilia1.SizeChanged += new System.EventHandler(this.txt_SizeChanged);
            // 
            // txtFamilia1
            // 
            this.txtFamilia1._Alto_Despleg_Combo = 106;
            this.txtFamilia1._Ancho_Despleg_Combo = 197;
            this.txtFamilia1._Autoload_Mante_FirstValue = false;
            this.txtFamilia1._Browser_Campo_Predet = "ORDEN,NOMBRE";
            this.txtFamilia1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtFamilia1._Browser_Clave = "CODIGO";
            this.txtFamilia1._Browser_Database = "GESTION";
            this.txtFamilia1._Browser_Tabla = "FAMILIAS";
            this.txtFamilia1._Browser_Titulo = "Listado de familias";
            this.txtFamilia1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtFamilia1._CampoBackColor = "BACKCOLOR";
            this.txtFamilia1._CampoFont = "FONTTPV";
            this.txtFamilia1._CampoForeColor = "FORECOLOR";
            this.txtFamilia1._CampoVisible = "VERTPV";
            this.txtFamilia1._Clave = "CODIGO";
            this.txtFamilia1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFamilia1._Database = "GESTION";
            this.txtFamilia1._Esconder_Label = true;
            this.txtFamilia1._Expandir = false;
            this.txtFamilia1._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFamilia1._Grid_Columnas = 4;
            this.txtFamilia1._Imagen = "FOTO";
            this.txtFamilia1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFamilia1._ListaTodosCodigos")));
            this.txtFamilia1._Mante = "FAMILIAS";
            this.txtFamilia1._Mensaje_No_Existe = "El código de la familia no existe";
            this.txtFamilia1._Mostrar_Mensaje = true;
            this.txtFamilia1._Nombre = "NOMBRE";
            this.txtFamilia1._Relleno = '0';
            this.txtFamilia1._Tabla = "FAMILIAS";
            this.txtFamilia1._Tactil = true;
            this.txtFamilia1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid;
            this.txtFamilia1._Valor_Vacio = true;
            this.txtFamilia1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFamilia1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFamilia1.Location = new System.Drawing.Point(0, 35);
            this.txtFamilia1.Margin = new System.Windows.Forms.Padding(0);
            this.txtFamilia1.Name = "txtFamilia1";
            this.txtFamilia1.Size = new System.Drawing.Size(246, 146);
            this.txtFamilia1.TabIndex = 0;
            this.txtFamilia1._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtFamilia1__Codigo_Cambiado);
            this.txtFamilia1.SizeChanged += new System.EventHandler(this.txt_SizeChanged);
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.imgFamilias);
            this.ewpanel2.Controls.Add(this.ewlabel1);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(246, 35);
            this.ewpanel2.TabIndex = 5;
            // 
            // imgFamilias
            // 
            this.imgFamilias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgFamilias.Location = new System.Drawing.Point(12, 6);
            this.imgFamilias.Name = "imgFamilias";
            this.imgFamilias.Size = new System.Drawing.Size(24, 24);
            this.imgFamilias.TabIndex = 1;
            this.imgFamilias.TabStop = false;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(41, 10);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(62, 16);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Familias";
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.imgMarcas);
            this.ewpanel6.Controls.Add(this.ewlabel3);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 362);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(246, 35);
            this.ewpanel6.TabIndex = 8;
            // 
            // imgMarcas
            // 
            this.imgMarcas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgMarcas.Location = new System.Drawing.Point(12, 6);
            this.imgMarcas.Name = "imgMarcas";
            this.imgMarcas.Size = new System.Drawing.Size(24, 24);
            this.imgMarcas.TabIndex = 2;
            this.imgMarcas.TabStop = false;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel3.Location = new System.Drawing.Point(41, 10);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(53, 16);
            this.ewlabel3.TabIndex = 1;
            this.ewlabel3.Text = "Marcas";
            // 
            // txtMarca1
            // 
            this.txtMarca1._Alto_Despleg_Combo = 106;
            this.txtMarca1._Ancho_Despleg_Combo = 197;
            this.txtMarca1._Autoload_Mante_FirstValue = false;
            this.txtMarca1._Browser_Campo_Predet = "NOMBRE";
            this.txtMarca1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtMarca1._Browser_Clave = "CODIGO";
            this.txtMarca1._Browser_Database = "GESTION";
            this.txtMarca1._Browser_Tabla = "MARCAS";
            this.txtMarca1._Browser_Titulo = "Listado de marcas";
            this.txtMarca1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtMarca1._CampoBackColor = "BACKCOLOR";
            this.txtMarca1._CampoFont = "FONTTPV";
            this.txtMarca1._CampoForeColor = "FORECOLOR";
            this.txtMarca1._CampoVisible = "VERTPV";
            this.txtMarca1._Clave = "CODIGO";
            this.txtMarca1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtMarca1._Database = "GESTION";
            this.txtMarca1._Expandir = false;
            this.txtMarca1._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtMarca1._Grid_Columnas = 4;
            this.txtMarca1._Imagen = "FOTO";
            this.txtMarca1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtMarca1._ListaTodosCodigos")));
            this.txtMarca1._Mante = "MARCAS";
            this.txtMarca1._Mensaje_No_Existe = "El código de la marca no existe";
            this.txtMarca1._Mostrar_Mensaje = true;
            this.txtMarca1._Nombre = "NOMBRE";
            this.txtMarca1._Relleno = '0';
            this.txtMarca1._Tabla = "MARCAS";
            this.txtMarca1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid;
            this.txtMarca1._Valor_Vacio = true;
            this.txtMarca1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMarca1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMarca1.Location = new System.Drawing.Point(0, 397);
            this.txtMarca1.Margin = new System.Windows.Forms.Padding(0);
            this.txtMarca1.Name = "txtMarca1";
            this.txtMarca1.Size = new System.Drawing.Size(246, 146);
            this.txtMarca1.TabIndex = 10;
            this.txtMarca1._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtMarca1__Codigo_Cambiado);
            this.txtMarca1.SizeChanged += new System.EventHandler(this.txt_SizeChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.txtArticulo1, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.ewpanel5, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(565, 727);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // txtArticulo1
            // 
            this.txtArticulo1._Alto_Despleg_Combo = 106;
            this.txtArticulo1._Alto_Filas = 100;
            this.txtArticulo1._Ancho_Despleg_Combo = 197;
            this.txtArticulo1._Autoload_Mante_FirstValue = false;
            this.txtArticulo1._Clave = "CODIGO";
            this.txtArticulo1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo1._Control_Valor_Vacio = true;
            this.txtArticulo1._Database = "GESTION";
            this.txtArticulo1._Expandir = false;
            this.txtArticulo1._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtArticulo1._Grid_Columnas = 4;
            this.txtArticulo1._Imagen = "IMAGEN";
            this.txtArticulo1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArticulo1._ListaTodosCodigos")));
            this.txtArticulo1._Mante = "ARTICULO";
            this.txtArticulo1._Mensaje_No_Existe = "El código de artículo no existe";
            this.txtArticulo1._Mostrar_Mensaje = true;
            this.txtArticulo1._Nombre = "NOMBRE";
            this.txtArticulo1._Tabla = "ARTICULO";
            this.txtArticulo1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid;
            this.txtArticulo1._Valor_Vacio = true;
            this.txtArticulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtArticulo1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo1.Location = new System.Drawing.Point(0, 35);
            this.txtArticulo1.Margin = new System.Windows.Forms.Padding(0);
            this.txtArticulo1.Name = "txtArticulo1";
            this.txtArticulo1.Size = new System.Drawing.Size(565, 692);
            this.txtArticulo1.TabIndex = 1;
            this.txtArticulo1._Click_Celda += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Click_Celda(this.txtArticulo1__Click_Celda);
            this.txtArticulo1.SizeChanged += new System.EventHandler(this.txt_SizeChanged);
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.imgArticulos);
            this.ewpanel5.Controls.Add(this.ewlabel4);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 0);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(565, 35);
            this.ewpanel5.TabIndex = 2;
            // 
            // imgArticulos
            // 
            this.imgArticulos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgArticulos.Location = new System.Drawing.Point(5, 6);
            this.imgArticulos.Name = "imgArticulos";
            this.imgArticulos.Size = new System.Drawing.Size(24, 24);
            this.imgArticulos.TabIndex = 2;
            this.imgArticulos.TabStop = false;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel4.Location = new System.Drawing.Point(35, 10);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(63, 16);
            this.ewlabel4.TabIndex = 1;
            this.ewlabel4.Text = "Artículos";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.eckFiltrarTodo);
            this.ewpanel1.Controls.Add(this.btManteArticulos1);
            this.ewpanel1.Controls.Add(this.btArticuloFoto1);
            this.ewpanel1.Controls.Add(this.btDocCancelar1);
            this.ewpanel1.Controls.Add(this.btDocAceptar1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 730);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(1077, 74);
            this.ewpanel1.TabIndex = 3;
            // 
            // eckFiltrarTodo
            // 
            this.eckFiltrarTodo._GuardarEnSettings = false;
            this.eckFiltrarTodo._OpcionConfiguracion = "";
            this.eckFiltrarTodo.AutoSize = true;
            this.eckFiltrarTodo.Checked = true;
            this.eckFiltrarTodo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.eckFiltrarTodo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.eckFiltrarTodo.Location = new System.Drawing.Point(8, 11);
            this.eckFiltrarTodo.Name = "eckFiltrarTodo";
            this.eckFiltrarTodo.Size = new System.Drawing.Size(293, 20);
            this.eckFiltrarTodo.TabIndex = 6;
            this.eckFiltrarTodo.Text = "Filtrar articulos por familia, subfamilia y marca";
            this.eckFiltrarTodo.UseVisualStyleBackColor = true;
            // 
            // btManteArticulos1
            // 
            this.btManteArticulos1._Codigo = "";
            this.btManteArticulos1._Form = "Articulo";
            this.btManteArticulos1._NombreManteNet = "ARTICULO";
            this.btManteArticulos1._Tooltip = "";
            this.btManteArticulos1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btManteArticulos1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteArticulos1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btManteArticulos1.Image = ((System.Drawing.Image)(resources.GetObject("btManteArticulos1.Image")));
            this.btManteArticulos1.Location = new System.Drawing.Point(599, 15);
            this.btManteArticulos1.Name = "btManteArticulos1";
            this.btManteArticulos1.Size = new System.Drawing.Size(75, 45);
            this.btManteArticulos1.TabIndex = 5;
            this.btManteArticulos1.UseVisualStyleBackColor = true;
            // 
            // btArticuloFoto1
            // 
            this.btArticuloFoto1._Documento = null;
            this.btArticuloFoto1._Tooltip = "";
            this.btArticuloFoto1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btArticuloFoto1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btArticuloFoto1.Location = new System.Drawing.Point(680, 15);
            this.btArticuloFoto1.Name = "btArticuloFoto1";
            this.btArticuloFoto1.Size = new System.Drawing.Size(75, 45);
            this.btArticuloFoto1.TabIndex = 4;
            this.btArticuloFoto1.UseVisualStyleBackColor = true;
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._Tooltip = "";
            this.btDocCancelar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btDocCancelar1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btDocCancelar1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(920, 15);
            this.btDocCancelar1.Name = "btDocCancelar1";
            this.btDocCancelar1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btDocCancelar1.Size = new System.Drawing.Size(148, 45);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Text = "&Cancelar";
            this.btDocCancelar1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btDocCancelar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocCancelar1.UseVisualStyleBackColor = true;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._Tooltip = "";
            this.btDocAceptar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btDocAceptar1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(762, 15);
            this.btDocAceptar1.Name = "btDocAceptar1";
            this.btDocAceptar1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btDocAceptar1.Size = new System.Drawing.Size(148, 45);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Text = "&Aceptar";
            this.btDocAceptar1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btDocAceptar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocAceptar1.UseVisualStyleBackColor = true;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "articulo";
            this.dataGridViewTextBoxColumn1.HeaderText = "Artículo";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "unidades";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn2.HeaderText = "Unidades";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 80;
            // 
            // frmBuscarArticuloImagen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1083, 807);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Name = "frmBuscarArticuloImagen";
            this.ShowIcon = false;
            this.Text = "Buscar articulo ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridArticulos)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgClasificacion)).EndInit();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSubFamilias)).EndInit();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgFamilias)).EndInit();
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMarcas)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgArticulos)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private brinoria.objetos.ewpanel ewpanel1;
        protected brinoria.botones.btDocCancelar btDocCancelar1;
        protected brinoria.botones.btDocAceptar btDocAceptar1;
        private brinoria.objetos.ewgridBase ewgridArticulos;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private brinoria.txtbox.UserControls.txtSubFamilia txtSubFamilia1;
        private brinoria.txtbox.UserControls.txtFamilia txtFamilia1;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo1;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.botones.btArticuloFoto btArticuloFoto1;
        private brinoria.objetos.ewpicturebox imgMarcas;
        private brinoria.objetos.ewpicturebox imgSubFamilias;
        private brinoria.objetos.ewpicturebox imgFamilias;
        private brinoria.objetos.ewpicturebox imgArticulos;
        private System.Windows.Forms.DataGridViewTextBoxColumn cNombre;
        private System.Windows.Forms.DataGridViewTextBoxColumn cUnidades;
        private System.Windows.Forms.DataGridViewImageColumn cEliminar;
        private brinoria.botones.btManteArticulos btManteArticulos1;
        private brinoria.objetos.ewcheckbox eckFiltrarTodo;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewpicturebox imgClasificacion;
        private brinoria.txtbox.UserControls.txtClasificacion txtClasificacion1;
        private brinoria.txtbox.UserControls.txtMarca txtMarca1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}
