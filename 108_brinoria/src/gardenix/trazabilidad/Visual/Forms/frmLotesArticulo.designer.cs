using brinoria.formul.Forms;
using brinoria.objetos;

namespace gardenix.trazabilidad.Visual.Forms
{
    partial class frmLotesArticulo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLotesArticulo));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.lblstockalm = new brinoria.objetos.ewlabel();
            this.lbDocumentos = new brinoria.objetos.ewlabel();
            this.lbDetalle = new brinoria.objetos.ewlabel();
            this.scDatos = new System.Windows.Forms.SplitContainer();
            this.panelAlmacen = new brinoria.objetos.ewpanel();
            this.lblAlmacen = new brinoria.objetos.ewlabel();
            this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
            this.toolTipEW = new System.Windows.Forms.ToolTip(this.components);
            this.btNavegar = new brinoria.objetos.ewbutton();
            this.panelStock = new System.Windows.Forms.Panel();
            this.rbStock3 = new brinoria.objetos.ewradiobutton();
            this.rbStock1 = new brinoria.objetos.ewradiobutton();
            this.rbStock2 = new brinoria.objetos.ewradiobutton();
            this.lbTrasp = new brinoria.objetos.ewlabel();
            this.txtUnidades = new brinoria.objetos.ewtextbox();
            this.txtPeso = new brinoria.objetos.ewtextbox();
            this.btOpciones = new brinoria.objetos.ewbutton();
            this.panelFiltrosStock = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scDatos)).BeginInit();
            this.scDatos.Panel1.SuspendLayout();
            this.scDatos.Panel2.SuspendLayout();
            this.scDatos.SuspendLayout();
            this.panelAlmacen.SuspendLayout();
            this.panelStock.SuspendLayout();
            this.panelFiltrosStock.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCliente
            // 
            this.txtCliente.Location = new System.Drawing.Point(64, 0);
            // 
            // btVerPedido
            // 
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btImprimir1
            // 
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(809, 675);
            this.btImprimir1.Size = new System.Drawing.Size(100, 44);
            this.btImprimir1._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(this.btImprimir1__Click_Before);
            // 
            // txtArticulo
            // 
            this.txtArticulo._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtArticulo__Codigo_Cambiado);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(912, 675);
            this.btSalir1.Margin = new System.Windows.Forms.Padding(4);
            this.btSalir1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btSalir1.TabIndex = 3;
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._AplicarEstilos = false;
            this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDetalle.DefaultCellStyle = dataGridViewCellStyle5;
            this.ewgridDetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDetalle.Location = new System.Drawing.Point(0, 24);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.Size = new System.Drawing.Size(985, 198);
            this.ewgridDetalle.TabIndex = 4;
            this.ewgridDetalle.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.ewgridDetalle_RowPrePaint);
            // 
            // lblstockalm
            // 
            this.lblstockalm._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblstockalm.AutoSize = true;
            this.lblstockalm.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblstockalm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblstockalm.Location = new System.Drawing.Point(4, 40);
            this.lblstockalm.Name = "lblstockalm";
            this.lblstockalm.Size = new System.Drawing.Size(112, 17);
            this.lblstockalm.TabIndex = 21;
            this.lblstockalm.Text = "Stock en almacén:";
            // 
            // lbDocumentos
            // 
            this.lbDocumentos._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lbDocumentos.AutoSize = true;
            this.lbDocumentos.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDocumentos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDocumentos.Location = new System.Drawing.Point(3, 0);
            this.lbDocumentos.Name = "lbDocumentos";
            this.lbDocumentos.Size = new System.Drawing.Size(92, 17);
            this.lbDocumentos.TabIndex = 25;
            this.lbDocumentos.Text = "Documentos";
            this.toolTipEW.SetToolTip(this.lbDocumentos, "Maximizar documentos");
            this.lbDocumentos.Click += new System.EventHandler(this.lbDocumentos_Click);
            // 
            // lbDetalle
            // 
            this.lbDetalle._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lbDetalle.AutoSize = true;
            this.lbDetalle.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDetalle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDetalle.Location = new System.Drawing.Point(3, 4);
            this.lbDetalle.Name = "lbDetalle";
            this.lbDetalle.Size = new System.Drawing.Size(53, 17);
            this.lbDetalle.TabIndex = 26;
            this.lbDetalle.Text = "Detalle";
            this.toolTipEW.SetToolTip(this.lbDetalle, "Maximizar detalle");
            this.lbDetalle.Click += new System.EventHandler(this.lbDetalle_Click);
            // 
            // scDatos
            // 
            this.scDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scDatos.Location = new System.Drawing.Point(12, 100);
            this.scDatos.Name = "scDatos";
            this.scDatos.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scDatos.Panel1
            // 
            this.scDatos.Panel1.Controls.Add(this.panelAlmacen);
            this.scDatos.Panel1.Controls.Add(this.lbDocumentos);
            this.scDatos.Panel1MinSize = 100;
            // 
            // scDatos.Panel2
            // 
            this.scDatos.Panel2.Controls.Add(this.ewgridDetalle);
            this.scDatos.Panel2.Controls.Add(this.lbDetalle);
            this.scDatos.Panel2MinSize = 100;
            this.scDatos.Size = new System.Drawing.Size(990, 560);
            this.scDatos.SplitterDistance = 279;
            this.scDatos.SplitterWidth = 5;
            this.scDatos.TabIndex = 27;
            this.scDatos.Paint += new System.Windows.Forms.PaintEventHandler(this.scDatos_Paint);
            // 
            // panelAlmacen
            // 
            this.panelAlmacen.AutoSize = true;
            this.panelAlmacen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelAlmacen.Controls.Add(this.lblAlmacen);
            this.panelAlmacen.Controls.Add(this.txtAlmacen);
            this.panelAlmacen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelAlmacen.Location = new System.Drawing.Point(313, 29);
            this.panelAlmacen.Name = "panelAlmacen";
            this.panelAlmacen.Size = new System.Drawing.Size(387, 29);
            this.panelAlmacen.TabIndex = 41;
            // 
            // lblAlmacen
            // 
            this.lblAlmacen._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblAlmacen.AutoSize = true;
            this.lblAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAlmacen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAlmacen.Location = new System.Drawing.Point(10, 6);
            this.lblAlmacen.Name = "lblAlmacen";
            this.lblAlmacen.Size = new System.Drawing.Size(60, 17);
            this.lblAlmacen.TabIndex = 3;
            this.lblAlmacen.Text = "Almacén:";
            // 
            // txtAlmacen
            // 
            this.txtAlmacen._Alto_Despleg_Combo = 106;
            this.txtAlmacen._Ancho_Despleg_Combo = 197;
            this.txtAlmacen._Autoload_Mante_FirstValue = false;
            this.txtAlmacen._Browser_Campo_Predet = "NOMBRE";
            this.txtAlmacen._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAlmacen._Browser_Clave = "CODIGO";
            this.txtAlmacen._Browser_Database = "GESTION";
            this.txtAlmacen._Browser_Tabla = "ALMACEN";
            this.txtAlmacen._Browser_Titulo = "Listado de almacenes";
            this.txtAlmacen._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAlmacen._CaracterAncho = ' ';
            this.txtAlmacen._Clave = "CODIGO";
            this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen._Control_Valor_Vacio = true;
            this.txtAlmacen._Database = "GESTION";
            this.txtAlmacen._Delegacion = "";
            this.txtAlmacen._Documento = null;
            this.txtAlmacen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen._ListaTodosCodigos")));
            this.txtAlmacen._Mante = "ALMACEN";
            this.txtAlmacen._Mensaje_No_Existe = "El código de almacén no existe";
            this.txtAlmacen._Mostrar_Mensaje = true;
            this.txtAlmacen._Nombre = "NOMBRE";
            this.txtAlmacen._Relleno = '0';
            this.txtAlmacen._Tabla = "ALMACEN";
            this.txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen._Valor_Vacio = true;
            this.txtAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen.Location = new System.Drawing.Point(75, 2);
            this.txtAlmacen.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size(310, 25);
            this.txtAlmacen.TabIndex = 4;
            this.txtAlmacen._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtAlmacen__Codigo_Cambiado);
            // 
            // btNavegar
            // 
            this.btNavegar._Tooltip = "";
            this.btNavegar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btNavegar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btNavegar.Location = new System.Drawing.Point(10, 675);
            this.btNavegar.Name = "btNavegar";
            this.btNavegar.Size = new System.Drawing.Size(174, 44);
            this.btNavegar.TabIndex = 1;
            this.btNavegar.Text = "  &Ir al documento";
            this.btNavegar.UseVisualStyleBackColor = true;
            this.btNavegar.Click += new System.EventHandler(this.btNavegar_Click);
            // 
            // panelStock
            // 
            this.panelStock.AutoSize = true;
            this.panelStock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelStock.Controls.Add(this.rbStock3);
            this.panelStock.Controls.Add(this.rbStock1);
            this.panelStock.Controls.Add(this.rbStock2);
            this.panelStock.Location = new System.Drawing.Point(119, 6);
            this.panelStock.Name = "panelStock";
            this.panelStock.Size = new System.Drawing.Size(288, 24);
            this.panelStock.TabIndex = 6;
            // 
            // rbStock3
            // 
            this.rbStock3._PropiedadesDeEstilos._AplicarEstilos = false;
            this.rbStock3.AutoSize = true;
            this.rbStock3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbStock3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbStock3.Location = new System.Drawing.Point(225, 1);
            this.rbStock3.Name = "rbStock3";
            this.rbStock3.Size = new System.Drawing.Size(60, 20);
            this.rbStock3.TabIndex = 7;
            this.rbStock3.Text = "Todos";
            this.rbStock3.UseVisualStyleBackColor = true;
            this.rbStock3.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbStock1
            // 
            this.rbStock1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.rbStock1.AutoSize = true;
            this.rbStock1.Checked = true;
            this.rbStock1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbStock1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbStock1.Location = new System.Drawing.Point(7, 1);
            this.rbStock1.Name = "rbStock1";
            this.rbStock1.Size = new System.Drawing.Size(87, 20);
            this.rbStock1.TabIndex = 4;
            this.rbStock1.TabStop = true;
            this.rbStock1.Text = "Con Stock";
            this.rbStock1.UseVisualStyleBackColor = true;
            this.rbStock1.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbStock2
            // 
            this.rbStock2._PropiedadesDeEstilos._AplicarEstilos = false;
            this.rbStock2.AutoSize = true;
            this.rbStock2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbStock2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbStock2.Location = new System.Drawing.Point(123, 1);
            this.rbStock2.Name = "rbStock2";
            this.rbStock2.Size = new System.Drawing.Size(82, 20);
            this.rbStock2.TabIndex = 6;
            this.rbStock2.Text = "Stock a 0";
            this.rbStock2.UseVisualStyleBackColor = true;
            this.rbStock2.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // lbTrasp
            // 
            this.lbTrasp._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lbTrasp.AutoSize = true;
            this.lbTrasp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbTrasp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbTrasp.Location = new System.Drawing.Point(3, 7);
            this.lbTrasp.Name = "lbTrasp";
            this.lbTrasp.Size = new System.Drawing.Size(86, 17);
            this.lbTrasp.TabIndex = 5;
            this.lbTrasp.Text = "Traspasados:";
            // 
            // txtUnidades
            // 
            this.txtUnidades._CanChangeStyle = false;
            this.txtUnidades._NoMostrarTecladoTactil = false;
            this.txtUnidades._PasswordChar = '\0';
            this.txtUnidades._SoloNumeros = false;
            this.txtUnidades._Tactil_Teclat_Numeric = false;
            this.txtUnidades._Tooltip = "";
            this.txtUnidades.Font = new System.Drawing.Font("Arial", 9F);
            this.txtUnidades.Location = new System.Drawing.Point(253, 39);
            this.txtUnidades.Name = "txtUnidades";
            this.txtUnidades.ReadOnly = true;
            this.txtUnidades.Size = new System.Drawing.Size(119, 21);
            this.txtUnidades.TabIndex = 28;
            this.txtUnidades.TabStop = false;
            this.txtUnidades.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPeso
            // 
            this.txtPeso._CanChangeStyle = false;
            this.txtPeso._NoMostrarTecladoTactil = false;
            this.txtPeso._PasswordChar = '\0';
            this.txtPeso._SoloNumeros = false;
            this.txtPeso._Tactil_Teclat_Numeric = false;
            this.txtPeso._Tooltip = "";
            this.txtPeso.Font = new System.Drawing.Font("Arial", 9F);
            this.txtPeso.Location = new System.Drawing.Point(119, 39);
            this.txtPeso.Name = "txtPeso";
            this.txtPeso.ReadOnly = true;
            this.txtPeso.Size = new System.Drawing.Size(119, 21);
            this.txtPeso.TabIndex = 29;
            this.txtPeso.TabStop = false;
            this.txtPeso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPeso.Visible = false;
            // 
            // btOpciones
            // 
            this.btOpciones._Tooltip = "";
            this.btOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOpciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btOpciones.Location = new System.Drawing.Point(703, 675);
            this.btOpciones.Name = "btOpciones";
            this.btOpciones.Size = new System.Drawing.Size(100, 44);
            this.btOpciones.TabIndex = 28;
            this.btOpciones.Text = "Opciones";
            this.btOpciones.UseVisualStyleBackColor = true;
            this.btOpciones.Click += new System.EventHandler(this.btOpciones_Click);
            // 
            // panelFiltrosStock
            // 
            this.panelFiltrosStock.AutoSize = true;
            this.panelFiltrosStock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFiltrosStock.Controls.Add(this.lbTrasp);
            this.panelFiltrosStock.Controls.Add(this.panelStock);
            this.panelFiltrosStock.Controls.Add(this.lblstockalm);
            this.panelFiltrosStock.Controls.Add(this.txtUnidades);
            this.panelFiltrosStock.Controls.Add(this.txtPeso);
            this.panelFiltrosStock.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelFiltrosStock.Location = new System.Drawing.Point(325, 48);
            this.panelFiltrosStock.Name = "panelFiltrosStock";
            this.panelFiltrosStock.Size = new System.Drawing.Size(410, 63);
            this.panelFiltrosStock.TabIndex = 40;
            // 
            // frmLotesArticulo
            // 
            this._FiltrarArticulo = true;
            this._FiltrarCliente = true;
            this._OcultarPanelFiltros = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1013, 726);
            this.Controls.Add(this.panelFiltrosStock);
            this.Controls.Add(this.btOpciones);
            this.Controls.Add(this.btNavegar);
            this.Controls.Add(this.scDatos);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1023, 599);
            this.Name = "frmLotesArticulo";
            this.ShowInTaskbar = false;
            this.Text = "Partidas por artículo";
            this.Shown += new System.EventHandler(this.frmLotesArticulo_Shown);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.scDatos, 0);
            this.Controls.SetChildIndex(this.btNavegar, 0);
            this.Controls.SetChildIndex(this.btOpciones, 0);
            this.Controls.SetChildIndex(this.panelFiltrosStock, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this.scDatos.Panel1.ResumeLayout(false);
            this.scDatos.Panel1.PerformLayout();
            this.scDatos.Panel2.ResumeLayout(false);
            this.scDatos.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scDatos)).EndInit();
            this.scDatos.ResumeLayout(false);
            this.panelAlmacen.ResumeLayout(false);
            this.panelAlmacen.PerformLayout();
            this.panelStock.ResumeLayout(false);
            this.panelStock.PerformLayout();
            this.panelFiltrosStock.ResumeLayout(false);
            this.panelFiltrosStock.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ewgrid ewgridDetalle;
        private ewlabel lblstockalm;
        private ewlabel lbDocumentos;
        private ewlabel lbDetalle;
        private System.Windows.Forms.SplitContainer scDatos;
        private System.Windows.Forms.ToolTip toolTipEW;
        private ewbutton btNavegar;
        private System.Windows.Forms.Panel panelStock;
        private ewradiobutton rbStock3;
        private ewradiobutton rbStock1;
        private ewradiobutton rbStock2;
        private ewlabel lbTrasp;
        private ewtextbox txtUnidades;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
        private ewlabel lblAlmacen;
        private ewtextbox txtPeso;
        private ewbutton btOpciones;
        private ewpanel panelAlmacen;
        private ewpanel panelFiltrosStock;
    }
}
