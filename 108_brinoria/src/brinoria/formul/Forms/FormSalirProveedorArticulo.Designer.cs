using System;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.listados.Clases;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    partial class FormSalirProveedorArticulo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected brinoria.txtbox.UserControls.txtProveed txtProveedor;
        /// <summary>
        /// Clase,general,muestra el articulo
        /// </summary>
        protected brinoria.txtbox.UserControls.txtArticulo txtArticulo;
        /// <summary>
        /// Objetos,general,grid de datos
        /// </summary>
        protected brinoria.objetos.ewgrid ewgridDatos;
        protected brinoria.objetos.ewbutton btRefrescar;
        protected brinoria.objetos.ewbutton btCapturarArt;
        protected brinoria.objetos.ewbutton btVerPedido;
        protected brinoria.botones.Clases.btImprimir btImprimir1;

        private brinoria.objetos.ewlabel lblArticulo;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloDetalle;
        private ewpanel _oPanelDivisa;
        private cmbDivisa cmbDivisa;
        protected ewpanel _oPanelArticulo;
        private ewlabel lblDivisa;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloGeneral;
        private brinoria.objetos.ewpanel _oPanelProveedor;
        protected brinoria.objetos.gridViewList ewgridViewListDatos;
        protected ewtablelayoutpanel _oTablePpal;
        public ewFlowLayoutPanel _oFiltroHorizontal;
        public ewFlowLayoutPanel _oFiltroVertical;
        private ewFlowLayoutPanel ewFlowLayoutPanel1;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalirProveedorArticulo));
            brinoria.objetos.ewlabel lblProveedor;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            lblProveedor = new brinoria.objetos.ewlabel();
            this.lblArticulo = new brinoria.objetos.ewlabel();
            this.lblDivisa = new brinoria.objetos.ewlabel();
            this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            this.txtProveedor = new brinoria.txtbox.UserControls.txtProveed();
            this.btCapturarArt = new brinoria.objetos.ewbutton();
            this.btVerPedido = new brinoria.objetos.ewbutton();
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
            this.TituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oFiltroHorizontal = new brinoria.objetos.ewFlowLayoutPanel();
            this.TituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oFiltroVertical = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this._oPanelProveedor = new brinoria.objetos.ewpanel();
            this._oPanelArticulo = new brinoria.objetos.ewpanel();
            this._oPanelDivisa = new brinoria.objetos.ewpanel();
            this.cmbDivisa = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewgridViewListDatos = new brinoria.objetos.gridViewList();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.TituloGeneral.SuspendLayout();
            this._oTablePpal.SuspendLayout();
            this.TituloDetalle.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this._oPanelProveedor.SuspendLayout();
            this._oPanelArticulo.SuspendLayout();
            this._oPanelDivisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridViewListDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(632, 532);
            this.btSalir1.TabIndex = 6;
            // 
            // lblProveedor
            // 
            lblProveedor.AutoSize = true;
            lblProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblProveedor.Location = new System.Drawing.Point(10, 6);
            lblProveedor.Name = "lblProveedor";
            lblProveedor.Size = new System.Drawing.Size(72, 17);
            lblProveedor.TabIndex = 0;
            lblProveedor.Text = "Proveedor:";
            // 
            // lblArticulo
            // 
            this.lblArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblArticulo.Location = new System.Drawing.Point(10, 6);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new System.Drawing.Size(55, 17);
            this.lblArticulo.TabIndex = 0;
            this.lblArticulo.Text = "Artículo:";
            // 
            // lblDivisa
            // 
            this.lblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDivisa.Location = new System.Drawing.Point(10, 6);
            this.lblDivisa.Name = "lblDivisa";
            this.lblDivisa.Size = new System.Drawing.Size(45, 17);
            this.lblDivisa.TabIndex = 1;
            this.lblDivisa.Text = "Divisa:";
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._Autoload_Mante_FirstValue = false;
            this.txtArticulo._CaracterAncho = ' ';
            this.txtArticulo._Clave = "CODIGO";
            this.txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo._Database = "GESTION";
            this.txtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo._Imagen = "IMAGEN";
            this.txtArticulo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArticulo._ListaTodosCodigos")));
            this.txtArticulo._Mante = "ARTICULO";
            this.txtArticulo._Mensaje_No_Existe = "El código de artículo no existe";
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._Nombre = "NOMBRE";
            this.txtArticulo._Tabla = "ARTICULO";
            this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo.Location = new System.Drawing.Point(95, 2);
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(380, 25);
            this.txtArticulo.TabIndex = 1;
            this.txtArticulo._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtArticulo__Codigo_Cambiado);
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.ColumnHeadersDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(12, 217);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridDatos.Size = new System.Drawing.Size(710, 214);
            this.ewgridDatos.TabIndex = 1;
            // 
            // btRefrescar
            // 
            this.btRefrescar._Tooltip = "";
            this.btRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefrescar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btRefrescar.Location = new System.Drawing.Point(605, 31);
            this.btRefrescar.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(100, 44);
            this.btRefrescar.TabIndex = 3;
            this.btRefrescar.Text = "&Refrescar";
            this.btRefrescar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRefrescar.UseVisualStyleBackColor = true;
            this.btRefrescar.Visible = false;
            // 
            // txtProveedor
            // 
            this.txtProveedor._Alto_Despleg_Combo = 106;
            this.txtProveedor._Ancho_Despleg_Combo = 197;
            this.txtProveedor._Autoload_Mante_FirstValue = false;
            this.txtProveedor._Browser_Campo_Predet = "NOMBRE";
            this.txtProveedor._Browser_Campos = "CODIGO,NOMBRE";
            this.txtProveedor._Browser_Clave = "CODIGO";
            this.txtProveedor._Browser_Database = "GESTION";
            this.txtProveedor._Browser_Tabla = "PROVEED";
            this.txtProveedor._Browser_Titulo = "Listado de proveedores";
            this.txtProveedor._Browser_Titulos_Campos = "Código,Nombre";
            this.txtProveedor._CaracterAncho = ' ';
            this.txtProveedor._Clave = "CODIGO";
            this.txtProveedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveedor._Database = "GESTION";
            this.txtProveedor._Documento = null;
            this.txtProveedor._Expandir = true;
            this.txtProveedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedor._ListaTodosCodigos")));
            this.txtProveedor._Mante = "PROVEED";
            this.txtProveedor._Mensaje_No_Existe = "El código del proveedor no existe";
            this.txtProveedor._Mostrar_Mensaje = true;
            this.txtProveedor._Nombre = "NOMBRE";
            this.txtProveedor._Relleno = '0';
            this.txtProveedor._Tabla = "PROVEED";
            this.txtProveedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveedor._Valor_Vacio = true;
            this.txtProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor.Location = new System.Drawing.Point(95, 3);
            this.txtProveedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.Size = new System.Drawing.Size(380, 25);
            this.txtProveedor.TabIndex = 1;
            this.txtProveedor._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtProveedor__Codigo_Cambiado);
            // 
            // btCapturarArt
            // 
            this.btCapturarArt._Tooltip = "";
            this.btCapturarArt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCapturarArt.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCapturarArt.Location = new System.Drawing.Point(12, 532);
            this.btCapturarArt.Name = "btCapturarArt";
            this.btCapturarArt.Size = new System.Drawing.Size(90, 40);
            this.btCapturarArt.TabIndex = 3;
            this.btCapturarArt.Text = "&Capturar";
            this.btCapturarArt.UseVisualStyleBackColor = true;
            this.btCapturarArt.Visible = false;
            this.btCapturarArt.Click += new System.EventHandler(this.btCapturar_Click);
            // 
            // btVerPedido
            // 
            this.btVerPedido._Tooltip = "";
            this.btVerPedido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerPedido.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVerPedido.Location = new System.Drawing.Point(108, 532);
            this.btVerPedido.Name = "btVerPedido";
            this.btVerPedido.Size = new System.Drawing.Size(152, 40);
            this.btVerPedido.TabIndex = 4;
            this.btVerPedido.Text = "&Ir al documento";
            this.btVerPedido.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btVerPedido.UseVisualStyleBackColor = true;
            this.btVerPedido.Visible = false;
            this.btVerPedido.Click += new System.EventHandler(this.btVerPedido_Click);
            // 
            // btImprimir1
            // 
            this.btImprimir1._DataTable = null;
            this.btImprimir1._FieldNameOnAutosizeForze = "";
            this.btImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._Filtros")));
            this.btImprimir1._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._FiltrosNormales")));
            this.btImprimir1._PathFolder = "";
            this.btImprimir1._Printer = "";
            this.btImprimir1._Report = "";
            this.btImprimir1._ReportName = "";
            this.btImprimir1._SetFieldRandomBackColor = false;
            this.btImprimir1._TipoAccion = null;
            this.btImprimir1._TipoEtiqueta = null;
            this.btImprimir1._TipoReport = ((brinoria.reports.Report.TipoReport)(0));
            this.btImprimir1._Title = "INFORME";
            this.btImprimir1._TitlePreview = "";
            this.btImprimir1._Tooltip = "";
            this.btImprimir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimir1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir1.Location = new System.Drawing.Point(527, 532);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new System.Drawing.Size(99, 44);
            this.btImprimir1.TabIndex = 5;
            this.btImprimir1.Text = "&Imprimir";
            this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir1.UseVisualStyleBackColor = true;
            // 
            // TituloGeneral
            // 
            // 
            // TituloGeneral.Panel
            // 
            this.TituloGeneral._Panel.AllowDrop = true;
            this.TituloGeneral._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloGeneral._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.TituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloGeneral._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloGeneral._Panel.Name = "_Panel";
            this.TituloGeneral._Panel.Size = new System.Drawing.Size(710, 28);
            this.TituloGeneral._Panel.TabIndex = 1;
            this.TituloGeneral._Titulo = "General";
            this.TituloGeneral.AllowDrop = true;
            this.TituloGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this._oTablePpal.SetColumnSpan(this.TituloGeneral, 3);
            this.TituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloGeneral.Location = new System.Drawing.Point(0, 0);
            this.TituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.TituloGeneral.Name = "TituloGeneral";
            this.TituloGeneral.Size = new System.Drawing.Size(710, 28);
            this.TituloGeneral.TabIndex = 0;
            // 
            // _oTablePpal
            // 
            this._oTablePpal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._oTablePpal.AutoSize = true;
            this._oTablePpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTablePpal.ColumnCount = 3;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._oTablePpal.Controls.Add(this._oFiltroHorizontal, 0, 2);
            this._oTablePpal.Controls.Add(this.TituloDetalle, 0, 3);
            this._oTablePpal.Controls.Add(this.TituloGeneral, 0, 0);
            this._oTablePpal.Controls.Add(this.btRefrescar, 2, 1);
            this._oTablePpal.Controls.Add(this._oFiltroVertical, 1, 1);
            this._oTablePpal.Controls.Add(this.ewFlowLayoutPanel1, 0, 1);
            this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(12, 10);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 4;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.Size = new System.Drawing.Size(710, 186);
            this._oTablePpal.TabIndex = 0;
            // 
            // _oFiltroHorizontal
            // 
            this._oFiltroHorizontal.AutoSize = true;
            this._oFiltroHorizontal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTablePpal.SetColumnSpan(this._oFiltroHorizontal, 3);
            this._oFiltroHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFiltroHorizontal.Location = new System.Drawing.Point(3, 145);
            this._oFiltroHorizontal.MinimumSize = new System.Drawing.Size(0, 10);
            this._oFiltroHorizontal.Name = "_oFiltroHorizontal";
            this._oFiltroHorizontal.Size = new System.Drawing.Size(704, 10);
            this._oFiltroHorizontal.TabIndex = 4;
            // 
            // TituloDetalle
            // 
            // 
            // TituloDetalle.Panel
            // 
            this.TituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloDetalle._Panel.Name = "_Panel";
            this.TituloDetalle._Panel.Size = new System.Drawing.Size(200, 235);
            this.TituloDetalle._Panel.TabIndex = 1;
            this.TituloDetalle._Titulo = "Detalle";
            this.TituloDetalle.AllowDrop = true;
            this.TituloDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this._oTablePpal.SetColumnSpan(this.TituloDetalle, 3);
            this.TituloDetalle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDetalle.Location = new System.Drawing.Point(0, 158);
            this.TituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.TituloDetalle.Name = "TituloDetalle";
            this.TituloDetalle.Size = new System.Drawing.Size(710, 28);
            this.TituloDetalle.TabIndex = 5;
            // 
            // _oFiltroVertical
            // 
            this._oFiltroVertical.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._oFiltroVertical.AutoSize = true;
            this._oFiltroVertical.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFiltroVertical.Location = new System.Drawing.Point(552, 31);
            this._oFiltroVertical.Name = "_oFiltroVertical";
            this._oFiltroVertical.Size = new System.Drawing.Size(107, 108);
            this._oFiltroVertical.TabIndex = 2;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.Controls.Add(this._oPanelProveedor);
            this.ewFlowLayoutPanel1.Controls.Add(this._oPanelArticulo);
            this.ewFlowLayoutPanel1.Controls.Add(this._oPanelDivisa);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(3, 31);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(483, 108);
            this.ewFlowLayoutPanel1.TabIndex = 1;
            // 
            // _oPanelProveedor
            // 
            this._oPanelProveedor.Controls.Add(lblProveedor);
            this._oPanelProveedor.Controls.Add(this.txtProveedor);
            this._oPanelProveedor.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelProveedor.Location = new System.Drawing.Point(3, 3);
            this._oPanelProveedor.Name = "_oPanelProveedor";
            this._oPanelProveedor.Size = new System.Drawing.Size(477, 30);
            this._oPanelProveedor.TabIndex = 0;
            // 
            // _oPanelArticulo
            // 
            this._oPanelArticulo.Controls.Add(this.txtArticulo);
            this._oPanelArticulo.Controls.Add(this.lblArticulo);
            this._oPanelArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelArticulo.Location = new System.Drawing.Point(3, 39);
            this._oPanelArticulo.Name = "_oPanelArticulo";
            this._oPanelArticulo.Size = new System.Drawing.Size(477, 29);
            this._oPanelArticulo.TabIndex = 1;
            // 
            // _oPanelDivisa
            // 
            this._oPanelDivisa.Controls.Add(this.cmbDivisa);
            this._oPanelDivisa.Controls.Add(this.lblDivisa);
            this._oPanelDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelDivisa.Location = new System.Drawing.Point(3, 74);
            this._oPanelDivisa.Name = "_oPanelDivisa";
            this._oPanelDivisa.Size = new System.Drawing.Size(287, 31);
            this._oPanelDivisa.TabIndex = 2;
            // 
            // cmbDivisa
            // 
            this.cmbDivisa._Alto_Despleg_Combo = 106;
            this.cmbDivisa._Ancho_Despleg_Combo = 162;
            this.cmbDivisa._Autoload_Mante_FirstValue = false;
            this.cmbDivisa._CaracterAncho = ' ';
            this.cmbDivisa._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa._ListaTodosCodigos")));
            this.cmbDivisa._Mostrar_Mensaje = true;
            this.cmbDivisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisa._Valor_Vacio = true;
            this.cmbDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa.Location = new System.Drawing.Point(95, 3);
            this.cmbDivisa.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisa.Name = "cmbDivisa";
            this.cmbDivisa.Size = new System.Drawing.Size(190, 26);
            this.cmbDivisa.TabIndex = 0;
            // 
            // ewgridViewListDatos
            // 
            this.ewgridViewListDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridViewListDatos._Listado = null;
            this.ewgridViewListDatos._NavegacionDirecta = false;
            this.ewgridViewListDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridViewListDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridViewListDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridViewListDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridViewListDatos.DefaultCellStyle = dataGridViewCellStyle3;
            this.ewgridViewListDatos.EnableHeadersVisualStyles = false;
            this.ewgridViewListDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridViewListDatos.Location = new System.Drawing.Point(12, 217);
            this.ewgridViewListDatos.Name = "ewgridViewListDatos";
            this.ewgridViewListDatos.RowHeadersVisible = false;
            this.ewgridViewListDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridViewListDatos.Size = new System.Drawing.Size(710, 214);
            this.ewgridViewListDatos.TabIndex = 1;
            // 
            // FormSalirProveedorArticulo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 581);
            this.Controls.Add(this.ewgridViewListDatos);
            this.Controls.Add(this.ewgridDatos);
            this.Controls.Add(this._oTablePpal);
            this.Controls.Add(this.btImprimir1);
            this.Controls.Add(this.btVerPedido);
            this.Controls.Add(this.btCapturarArt);
            this.Name = "FormSalirProveedorArticulo";
            this.Text = "Proveedor";
            this.Shown += new System.EventHandler(this.FormSalirProveedorArticulo_Shown);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this._oTablePpal, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewgridDatos, 0);
            this.Controls.SetChildIndex(this.ewgridViewListDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.TituloGeneral.ResumeLayout(false);
            this._oTablePpal.ResumeLayout(false);
            this._oTablePpal.PerformLayout();
            this.TituloDetalle.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this._oPanelProveedor.ResumeLayout(false);
            this._oPanelProveedor.PerformLayout();
            this._oPanelArticulo.ResumeLayout(false);
            this._oPanelDivisa.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridViewListDatos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
