namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPorProveedor
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentosPorProveedor));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.chkComentarios = new brinoria.objetos.ewcheckbox();
            this.rbFacturados3 = new brinoria.objetos.ewradiobutton();
            this.rbFacturados2 = new brinoria.objetos.ewradiobutton();
            this.rbFacturados1 = new brinoria.objetos.ewradiobutton();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.lbFacturados = new brinoria.objetos.ewlabel();
            this.panelFacturados = new System.Windows.Forms.Panel();
            this.lbDocumentos = new brinoria.objetos.ewlabel();
            this.lbDetalle = new brinoria.objetos.ewlabel();
            this.scDatos = new System.Windows.Forms.SplitContainer();
            this.panelComentarios = new brinoria.objetos.ewpanel();
            this.panelCancel = new System.Windows.Forms.Panel();
            this.lbCancel = new brinoria.objetos.ewlabel();
            this.rbCancel3 = new brinoria.objetos.ewradiobutton();
            this.rbCancel1 = new brinoria.objetos.ewradiobutton();
            this.rbCancel2 = new brinoria.objetos.ewradiobutton();
            this.panelTrasp = new System.Windows.Forms.Panel();
            this.rbTrasp3 = new brinoria.objetos.ewradiobutton();
            this.lbTrasp = new brinoria.objetos.ewlabel();
            this.rbTrasp1 = new brinoria.objetos.ewradiobutton();
            this.rbTrasp2 = new brinoria.objetos.ewradiobutton();
            this.PanelCapturaParaTraspasoInfo = new brinoria.objetos.ewpanel();
            this.ewImgInfoLineasSeleccionables = new brinoria.objetos.ewpicturebox();
            this.lblDetalleRequisitosCaptura = new brinoria.objetos.ewlabel();
            this.toolTipEW = new System.Windows.Forms.ToolTip();
            this.btNavegar = new brinoria.objetos.ewbutton();
            this.btListar = new brinoria.objetos.ewbutton();
            this.txtImporte = new brinoria.objetos.ewtextbox();
            this.btVerAlbaran = new brinoria.botones.Clases.btListados();
            this.lblSimboloDivisa = new brinoria.objetos.ewlabel();
            this.PanelCapturaParaTraspaso = new brinoria.objetos.ewpanel();
            this.btCapturarParaTraspaso = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            this.panelFacturados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scDatos)).BeginInit();
            this.scDatos.Panel1.SuspendLayout();
            this.scDatos.Panel2.SuspendLayout();
            this.scDatos.SuspendLayout();
            this.panelComentarios.SuspendLayout();
            this.panelCancel.SuspendLayout();
            this.panelTrasp.SuspendLayout();
            this.PanelCapturaParaTraspasoInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImgInfoLineasSeleccionables)).BeginInit();
            this.PanelCapturaParaTraspaso.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCapturarArt
            // 
            this.btCapturarArt._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCapturarArt._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            //
            // btVerPedido
            // 
            this.btVerPedido._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerPedido._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btVerPedido.Location = new System.Drawing.Point(642, 633);
            this.btVerPedido.Size = new System.Drawing.Size(75, 23);
            this.btVerPedido.Text = "Pedido";
            this.btVerPedido.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btImprimir1
            // 
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(759, 673);
            this.btImprimir1.Size = new System.Drawing.Size(120, 44);
            //
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(882, 673);
            this.btSalir1.Margin = new System.Windows.Forms.Padding(4);
            this.btSalir1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btSalir1.Size = new System.Drawing.Size(120, 44);
            this.btSalir1.TabIndex = 3;
            //
            // chkComentarios
            // 
            this.chkComentarios._GuardarEnSettings = false;
            this.chkComentarios._OpcionConfiguracion = "";
            this.chkComentarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkComentarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkComentarios.AutoSize = true;
            this.chkComentarios.Checked = true;
            this.chkComentarios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkComentarios.Location = new System.Drawing.Point(12, 3);
            this.chkComentarios.Name = "chkComentarios";
            this.chkComentarios.Size = new System.Drawing.Size(136, 20);
            this.chkComentarios.TabIndex = 3;
            this.chkComentarios.Text = "Incluir comentarios";
            this.chkComentarios.UseVisualStyleBackColor = true;
            this.chkComentarios.CheckedChanged += new System.EventHandler(this.ChkComentarios_CheckedChanged);
            // 
            // rbFacturados3
            // 
            this.rbFacturados3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbFacturados3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbFacturados3.AutoSize = true;
            this.rbFacturados3.Checked = true;
            this.rbFacturados3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbFacturados3.Location = new System.Drawing.Point(314, 3);
            this.rbFacturados3.Name = "rbFacturados3";
            this.rbFacturados3.Size = new System.Drawing.Size(60, 20);
            this.rbFacturados3.TabIndex = 7;
            this.rbFacturados3.TabStop = true;
            this.rbFacturados3.Text = "Todos";
            this.rbFacturados3.UseVisualStyleBackColor = true;
            this.rbFacturados3.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbFacturados2
            // 
            this.rbFacturados2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbFacturados2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbFacturados2.AutoSize = true;
            this.rbFacturados2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbFacturados2.Location = new System.Drawing.Point(206, 3);
            this.rbFacturados2.Name = "rbFacturados2";
            this.rbFacturados2.Size = new System.Drawing.Size(91, 20);
            this.rbFacturados2.TabIndex = 6;
            this.rbFacturados2.Text = "Facturados";
            this.rbFacturados2.UseVisualStyleBackColor = true;
            this.rbFacturados2.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbFacturados1
            // 
            this.rbFacturados1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbFacturados1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbFacturados1.AutoSize = true;
            this.rbFacturados1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbFacturados1.Location = new System.Drawing.Point(92, 3);
            this.rbFacturados1.Name = "rbFacturados1";
            this.rbFacturados1.Size = new System.Drawing.Size(91, 20);
            this.rbFacturados1.TabIndex = 4;
            this.rbFacturados1.Text = "Pendientes";
            this.rbFacturados1.UseVisualStyleBackColor = true;
            this.rbFacturados1.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle._FiltrarPorColumna = true;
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
            this.ewgridDetalle.Location = new System.Drawing.Point(0, 24);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.Size = new System.Drawing.Size(985, 197);
            this.ewgridDetalle.TabIndex = 4;
            this.ewgridDetalle.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.EwgridDetalle_RowPrePaint);
            // 
            // ewlabel4
            // 
            this.ewlabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel4.Location = new System.Drawing.Point(437, 685);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(87, 17);
            this.ewlabel4.TabIndex = 21;
            this.ewlabel4.Text = "Importe total:";
            // 
            // lbFacturados
            // 
            this.lbFacturados.AutoSize = true;
            this.lbFacturados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbFacturados.Location = new System.Drawing.Point(3, 5);
            this.lbFacturados.Name = "lbFacturados";
            this.lbFacturados.Size = new System.Drawing.Size(75, 17);
            this.lbFacturados.TabIndex = 22;
            this.lbFacturados.Text = "Facturados:";
            // 
            // panelFacturados
            // 
            this.panelFacturados.AutoSize = true;
            this.panelFacturados.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFacturados.Controls.Add(this.rbFacturados3);
            this.panelFacturados.Controls.Add(this.lbFacturados);
            this.panelFacturados.Controls.Add(this.rbFacturados1);
            this.panelFacturados.Controls.Add(this.rbFacturados2);
            this.panelFacturados.Location = new System.Drawing.Point(164, 2);
            this.panelFacturados.Name = "panelFacturados";
            this.panelFacturados.Size = new System.Drawing.Size(377, 26);
            this.panelFacturados.TabIndex = 8;
            // 
            // lbDocumentos
            // 
            this.lbDocumentos.AutoSize = true;
            this.lbDocumentos.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lbDocumentos.Location = new System.Drawing.Point(3, 0);
            this.lbDocumentos.Name = "lbDocumentos";
            this.lbDocumentos.Size = new System.Drawing.Size(93, 20);
            this.lbDocumentos.TabIndex = 25;
            this.lbDocumentos.Text = "Documentos";
            this.toolTipEW.SetToolTip(this.lbDocumentos, "Maximizar documentos");
            this.lbDocumentos.Click += new System.EventHandler(this.LbDocumentos_Click);
            // 
            // lbDetalle
            // 
            this.lbDetalle.AutoSize = true;
            this.lbDetalle.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lbDetalle.Location = new System.Drawing.Point(3, 4);
            this.lbDetalle.Name = "lbDetalle";
            this.lbDetalle.Size = new System.Drawing.Size(57, 20);
            this.lbDetalle.TabIndex = 26;
            this.lbDetalle.Text = "Detalle";
            this.toolTipEW.SetToolTip(this.lbDetalle, "Maximizar detalle");
            this.lbDetalle.Click += new System.EventHandler(this.LbDetalle_Click);
            // 
            // scDatos
            // 
            this.scDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scDatos.Location = new System.Drawing.Point(12, 157);
            this.scDatos.Name = "scDatos";
            this.scDatos.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scDatos.Panel1
            // 
            this.scDatos.Panel1.Controls.Add(this.panelComentarios);
            this.scDatos.Panel1.Controls.Add(this.lbDocumentos);
            this.scDatos.Panel1MinSize = 100;
            // 
            // scDatos.Panel2
            // 
            this.scDatos.Panel2.Controls.Add(this.ewgridDetalle);
            this.scDatos.Panel2.Controls.Add(this.lbDetalle);
            this.scDatos.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.scDatos.Panel2MinSize = 100;
            this.scDatos.Size = new System.Drawing.Size(990, 508);
            this.scDatos.SplitterDistance = 251;
            this.scDatos.SplitterWidth = 5;
            this.scDatos.TabIndex = 27;
            this.scDatos.Paint += new System.Windows.Forms.PaintEventHandler(this.ScDatos_Paint);
            // 
            // panelComentarios
            // 
            this.panelComentarios.AutoSize = true;
            this.panelComentarios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelComentarios.Controls.Add(this.panelCancel);
            this.panelComentarios.Controls.Add(this.chkComentarios);
            this.panelComentarios.Controls.Add(this.panelFacturados);
            this.panelComentarios.Controls.Add(this.panelTrasp);
            this.panelComentarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelComentarios.Location = new System.Drawing.Point(210, 34);
            this.panelComentarios.Name = "panelComentarios";
            this.panelComentarios.Size = new System.Drawing.Size(544, 94);
            this.panelComentarios.TabIndex = 23;
            // 
            // panelCancel
            // 
            this.panelCancel.AutoSize = true;
            this.panelCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelCancel.Controls.Add(this.lbCancel);
            this.panelCancel.Controls.Add(this.rbCancel3);
            this.panelCancel.Controls.Add(this.rbCancel1);
            this.panelCancel.Controls.Add(this.rbCancel2);
            this.panelCancel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelCancel.Location = new System.Drawing.Point(164, 65);
            this.panelCancel.Name = "panelCancel";
            this.panelCancel.Size = new System.Drawing.Size(377, 26);
            this.panelCancel.TabIndex = 7;
            // 
            // lbCancel
            // 
            this.lbCancel.AutoSize = true;
            this.lbCancel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbCancel.Location = new System.Drawing.Point(3, 5);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new System.Drawing.Size(78, 17);
            this.lbCancel.TabIndex = 6;
            this.lbCancel.Text = "Cancelados:";
            // 
            // rbCancel3
            // 
            this.rbCancel3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbCancel3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbCancel3.AutoSize = true;
            this.rbCancel3.Checked = true;
            this.rbCancel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbCancel3.Location = new System.Drawing.Point(314, 3);
            this.rbCancel3.Name = "rbCancel3";
            this.rbCancel3.Size = new System.Drawing.Size(60, 20);
            this.rbCancel3.TabIndex = 7;
            this.rbCancel3.TabStop = true;
            this.rbCancel3.Text = "Todos";
            this.rbCancel3.UseVisualStyleBackColor = true;
            this.rbCancel3.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbCancel1
            // 
            this.rbCancel1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbCancel1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbCancel1.AutoSize = true;
            this.rbCancel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbCancel1.Location = new System.Drawing.Point(92, 3);
            this.rbCancel1.Name = "rbCancel1";
            this.rbCancel1.Size = new System.Drawing.Size(112, 20);
            this.rbCancel1.TabIndex = 4;
            this.rbCancel1.Text = "No cancelados";
            this.rbCancel1.UseVisualStyleBackColor = true;
            this.rbCancel1.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbCancel2
            // 
            this.rbCancel2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbCancel2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbCancel2.AutoSize = true;
            this.rbCancel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbCancel2.Location = new System.Drawing.Point(206, 3);
            this.rbCancel2.Name = "rbCancel2";
            this.rbCancel2.Size = new System.Drawing.Size(94, 20);
            this.rbCancel2.TabIndex = 6;
            this.rbCancel2.Text = "Cancelados";
            this.rbCancel2.UseVisualStyleBackColor = true;
            this.rbCancel2.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // panelTrasp
            // 
            this.panelTrasp.AutoSize = true;
            this.panelTrasp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTrasp.Controls.Add(this.rbTrasp3);
            this.panelTrasp.Controls.Add(this.lbTrasp);
            this.panelTrasp.Controls.Add(this.rbTrasp1);
            this.panelTrasp.Controls.Add(this.rbTrasp2);
            this.panelTrasp.Location = new System.Drawing.Point(164, 33);
            this.panelTrasp.Name = "panelTrasp";
            this.panelTrasp.Size = new System.Drawing.Size(377, 26);
            this.panelTrasp.TabIndex = 5;
            // 
            // rbTrasp3
            // 
            this.rbTrasp3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbTrasp3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbTrasp3.AutoSize = true;
            this.rbTrasp3.Checked = true;
            this.rbTrasp3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbTrasp3.Location = new System.Drawing.Point(314, 3);
            this.rbTrasp3.Name = "rbTrasp3";
            this.rbTrasp3.Size = new System.Drawing.Size(60, 20);
            this.rbTrasp3.TabIndex = 7;
            this.rbTrasp3.TabStop = true;
            this.rbTrasp3.Text = "Todos";
            this.rbTrasp3.UseVisualStyleBackColor = true;
            this.rbTrasp3.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // lbTrasp
            // 
            this.lbTrasp.AutoSize = true;
            this.lbTrasp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbTrasp.Location = new System.Drawing.Point(3, 5);
            this.lbTrasp.Name = "lbTrasp";
            this.lbTrasp.Size = new System.Drawing.Size(86, 17);
            this.lbTrasp.TabIndex = 4;
            this.lbTrasp.Text = "Traspasados:";
            // 
            // rbTrasp1
            // 
            this.rbTrasp1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbTrasp1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbTrasp1.AutoSize = true;
            this.rbTrasp1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbTrasp1.Location = new System.Drawing.Point(92, 3);
            this.rbTrasp1.Name = "rbTrasp1";
            this.rbTrasp1.Size = new System.Drawing.Size(91, 20);
            this.rbTrasp1.TabIndex = 4;
            this.rbTrasp1.Text = "Pendientes";
            this.rbTrasp1.UseVisualStyleBackColor = true;
            this.rbTrasp1.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbTrasp2
            // 
            this.rbTrasp2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbTrasp2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbTrasp2.AutoSize = true;
            this.rbTrasp2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbTrasp2.Location = new System.Drawing.Point(206, 3);
            this.rbTrasp2.Name = "rbTrasp2";
            this.rbTrasp2.Size = new System.Drawing.Size(100, 20);
            this.rbTrasp2.TabIndex = 6;
            this.rbTrasp2.Text = "Traspasados";
            this.rbTrasp2.UseVisualStyleBackColor = true;
            this.rbTrasp2.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // PanelCapturaParaTraspasoInfo
            // 
            this.PanelCapturaParaTraspasoInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PanelCapturaParaTraspasoInfo.Controls.Add(this.ewImgInfoLineasSeleccionables);
            this.PanelCapturaParaTraspasoInfo.Controls.Add(this.lblDetalleRequisitosCaptura);
            this.PanelCapturaParaTraspasoInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelCapturaParaTraspasoInfo.Location = new System.Drawing.Point(5, 649);
            this.PanelCapturaParaTraspasoInfo.Name = "PanelCapturaParaTraspasoInfo";
            this.PanelCapturaParaTraspasoInfo.Size = new System.Drawing.Size(805, 24);
            this.PanelCapturaParaTraspasoInfo.TabIndex = 32;
            // 
            // ewImgInfoLineasSeleccionables
            // 
            this.ewImgInfoLineasSeleccionables.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewImgInfoLineasSeleccionables.Location = new System.Drawing.Point(16, 5);
            this.ewImgInfoLineasSeleccionables.Name = "ewImgInfoLineasSeleccionables";
            this.ewImgInfoLineasSeleccionables.Size = new System.Drawing.Size(16, 16);
            this.ewImgInfoLineasSeleccionables.TabIndex = 27;
            this.ewImgInfoLineasSeleccionables.TabStop = false;
            // 
            // lblDetalleRequisitosCaptura
            // 
            this.lblDetalleRequisitosCaptura.AutoSize = true;
            this.lblDetalleRequisitosCaptura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDetalleRequisitosCaptura.Location = new System.Drawing.Point(37, 3);
            this.lblDetalleRequisitosCaptura.Name = "lblDetalleRequisitosCaptura";
            this.lblDetalleRequisitosCaptura.Size = new System.Drawing.Size(515, 17);
            this.lblDetalleRequisitosCaptura.TabIndex = 26;
            this.lblDetalleRequisitosCaptura.Text = "Se podrán seleccionar aquellas líneas que no se encuentren parcialmente traspasada" +
    "s ";
            this.toolTipEW.SetToolTip(this.lblDetalleRequisitosCaptura, "Maximizar documentos");
            // 
            // btNavegar
            // 
            this.btNavegar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNavegar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNavegar._Tooltip = "";
            this.btNavegar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btNavegar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btNavegar.Location = new System.Drawing.Point(10, 675);
            this.btNavegar.Name = "btNavegar";
            this.btNavegar.Size = new System.Drawing.Size(183, 40);
            this.btNavegar.TabIndex = 1;
            this.btNavegar.Text = "  &Ir al documento";
            this.btNavegar.UseVisualStyleBackColor = true;
            this.btNavegar.Click += new System.EventHandler(this.BtNavegar_Click);
            // 
            // btListar
            // 
            this.btListar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btListar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btListar._Tooltip = "";
            this.btListar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btListar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btListar.Location = new System.Drawing.Point(199, 675);
            this.btListar.Name = "btListar";
            this.btListar.Size = new System.Drawing.Size(183, 40);
            this.btListar.TabIndex = 2;
            this.btListar.Text = "        &Listado de documentos";
            this.btListar.UseVisualStyleBackColor = true;
            this.btListar.Click += new System.EventHandler(this.btCapturar_Click);
            // 
            // txtImporte
            // 
            this.txtImporte._CanChangeStyle = false;
            this.txtImporte._ErrorValidation = false;
            this.txtImporte._NoMostrarTecladoTactil = false;
            this.txtImporte._PasswordChar = '\0';
            this.txtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporte._SoloNumeros = false;
            this.txtImporte._Tactil_Teclat_Numeric = false;
            this.txtImporte._Tooltip = "";
            this.txtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtImporte.Location = new System.Drawing.Point(540, 682);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(119, 24);
            this.txtImporte.TabIndex = 28;
            this.txtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btVerAlbaran
            // 
            this.btVerAlbaran._DefaultValues = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btVerAlbaran._DefaultValues")));
            this.btVerAlbaran._EjecucionTareaProgramada = false;
            this.btVerAlbaran._MostrarAccesoFavoritos = true;
            this.btVerAlbaran._MostrarCrearAccesoDirecto = true;
            this.btVerAlbaran._MostrarCrearTareaProgramada = true;
            this.btVerAlbaran._MostrarDuplicarListado = true;
            this.btVerAlbaran._MostrarGestionAccesos = true;
            this.btVerAlbaran._NavegacionDirecta = false;
            this.btVerAlbaran._NombreListado = "ALBA_LISC";
            this.btVerAlbaran._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerAlbaran._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerAlbaran._ShowDialog = false;
            this.btVerAlbaran._Tooltip = "";
            this.btVerAlbaran.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVerAlbaran.Location = new System.Drawing.Point(723, 633);
            this.btVerAlbaran.Name = "btVerAlbaran";
            this.btVerAlbaran.Size = new System.Drawing.Size(75, 23);
            this.btVerAlbaran.TabIndex = 29;
            this.btVerAlbaran.Text = "Albarán";
            this.btVerAlbaran.UseVisualStyleBackColor = true;
            this.btVerAlbaran.Visible = false;
            // 
            // lblSimboloDivisa
            // 
            this.lblSimboloDivisa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSimboloDivisa.AutoSize = true;
            this.lblSimboloDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSimboloDivisa.Location = new System.Drawing.Point(669, 686);
            this.lblSimboloDivisa.Name = "lblSimboloDivisa";
            this.lblSimboloDivisa.Size = new System.Drawing.Size(23, 17);
            this.lblSimboloDivisa.TabIndex = 30;
            this.lblSimboloDivisa.Text = "(€)";
            // 
            // PanelCapturaParaTraspaso
            // 
            this.PanelCapturaParaTraspaso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelCapturaParaTraspaso.Controls.Add(this.btCapturarParaTraspaso);
            this.PanelCapturaParaTraspaso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelCapturaParaTraspaso.Location = new System.Drawing.Point(693, 673);
            this.PanelCapturaParaTraspaso.Name = "PanelCapturaParaTraspaso";
            this.PanelCapturaParaTraspaso.Size = new System.Drawing.Size(187, 43);
            this.PanelCapturaParaTraspaso.TabIndex = 31;
            // 
            // btCapturarParaTraspaso
            // 
            this.btCapturarParaTraspaso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCapturarParaTraspaso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCapturarParaTraspaso._Tooltip = "";
            this.btCapturarParaTraspaso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCapturarParaTraspaso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCapturarParaTraspaso.Location = new System.Drawing.Point(58, -1);
            this.btCapturarParaTraspaso.Name = "btCapturarParaTraspaso";
            this.btCapturarParaTraspaso.Size = new System.Drawing.Size(120, 44);
            this.btCapturarParaTraspaso.TabIndex = 32;
            this.btCapturarParaTraspaso.Text = "&Traspasar";
            this.btCapturarParaTraspaso.UseVisualStyleBackColor = true;
            this.btCapturarParaTraspaso.Click += new System.EventHandler(this.BtCapturarParaTraspaso_Click);
            // 
            // frmDocumentosPorProveedor
            // 
            this._FiltrarArticulo = true;
            this._FiltrarProveedor = true;
            this._OcultarPanelFiltros = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1013, 726);
            this.Controls.Add(this.PanelCapturaParaTraspaso);
            this.Controls.Add(this.lblSimboloDivisa);
            this.Controls.Add(this.txtImporte);
            this.Controls.Add(this.btNavegar);
            this.Controls.Add(this.btListar);
            this.Controls.Add(this.scDatos);
            this.Controls.Add(this.ewlabel4);
            this.Controls.Add(this.btVerAlbaran);
            this.Controls.Add(this.PanelCapturaParaTraspasoInfo);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1023, 599);
            this.Name = "frmDocumentosPorProveedor";
            this.ShowInTaskbar = false;
            this.Text = "Documentos por proveedor";
            this.Shown += new System.EventHandler(this.FrmDocumentosPorProveedor_Shown);
            this.Controls.SetChildIndex(this.PanelCapturaParaTraspasoInfo, 0);
            this.Controls.SetChildIndex(this.btVerAlbaran, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.ewlabel4, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.scDatos, 0);
            this.Controls.SetChildIndex(this.btListar, 0);
            this.Controls.SetChildIndex(this.btNavegar, 0);
            this.Controls.SetChildIndex(this.txtImporte, 0);
            this.Controls.SetChildIndex(this.lblSimboloDivisa, 0);
            this.Controls.SetChildIndex(this.PanelCapturaParaTraspaso, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this.panelFacturados.ResumeLayout(false);
            this.panelFacturados.PerformLayout();
            this.scDatos.Panel1.ResumeLayout(false);
            this.scDatos.Panel1.PerformLayout();
            this.scDatos.Panel2.ResumeLayout(false);
            this.scDatos.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scDatos)).EndInit();
            this.scDatos.ResumeLayout(false);
            this.panelComentarios.ResumeLayout(false);
            this.panelComentarios.PerformLayout();
            this.panelCancel.ResumeLayout(false);
            this.panelCancel.PerformLayout();
            this.panelTrasp.ResumeLayout(false);
            this.panelTrasp.PerformLayout();
            this.PanelCapturaParaTraspasoInfo.ResumeLayout(false);
            this.PanelCapturaParaTraspasoInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImgInfoLineasSeleccionables)).EndInit();
            this.PanelCapturaParaTraspaso.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
