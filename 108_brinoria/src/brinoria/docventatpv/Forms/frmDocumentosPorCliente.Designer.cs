namespace brinoria.docventatpv.Forms
{
    partial class frmDocumentosPorCliente
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se están usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentosPorCliente));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.chkComentarios = new brinoria.objetos.ewcheckbox();
            this.rbTipoDoc3 = new brinoria.objetos.ewradiobutton();
            this.rbTipoDoc2 = new brinoria.objetos.ewradiobutton();
            this.rbTipoDoc1 = new brinoria.objetos.ewradiobutton();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.lbTipoDoc = new brinoria.objetos.ewlabel();
            this.panelTipoDoc = new System.Windows.Forms.Panel();
            this.rbTipoDocAlbFact = new brinoria.objetos.ewradiobutton();
            this.panelReservas = new System.Windows.Forms.Panel();
            this.lbReservas = new brinoria.objetos.ewlabel();
            this.rbReservas1 = new brinoria.objetos.ewradiobutton();
            this.rbReservas2 = new brinoria.objetos.ewradiobutton();
            this.rbReservas3 = new brinoria.objetos.ewradiobutton();
            this.lbDocumentos = new brinoria.objetos.ewlabel();
            this.toolTipEW = new System.Windows.Forms.ToolTip(this.components);
            this.lbDetalle = new brinoria.objetos.ewlabel();
            this.scDatos = new System.Windows.Forms.SplitContainer();
            this.panelComentarios = new brinoria.objetos.ewpanel();
            this.panelCancel = new System.Windows.Forms.Panel();
            this.lbCancel = new brinoria.objetos.ewlabel();
            this.rbCancel1 = new brinoria.objetos.ewradiobutton();
            this.rbCancel2 = new brinoria.objetos.ewradiobutton();
            this.rbCancel3 = new brinoria.objetos.ewradiobutton();
            this.panelTrasp = new System.Windows.Forms.Panel();
            this.lbTrasp = new brinoria.objetos.ewlabel();
            this.rbTrasp1 = new brinoria.objetos.ewradiobutton();
            this.rbTrasp2 = new brinoria.objetos.ewradiobutton();
            this.rbTrasp3 = new brinoria.objetos.ewradiobutton();
            this.PanelCapturaParaTraspasoInfo = new brinoria.objetos.ewpanel();
            this.ewImgInfoLineasSeleccionables = new brinoria.objetos.ewpicturebox();
            this.lblDetalleRequisitosCaptura = new brinoria.objetos.ewlabel();
            this.btNavegar = new brinoria.objetos.ewbutton();
            this.btListar = new brinoria.objetos.ewbutton();
            this.txtImporte = new brinoria.objetos.ewtextbox();
            this.btVerAlbaran = new brinoria.botones.Clases.btListados();
            this.lblSimboloDivisa = new brinoria.objetos.ewlabel();
            this.PanelCapturaParaTraspaso = new brinoria.objetos.ewpanel();
            this.btCapturarParaTraspaso = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            this.panelTipoDoc.SuspendLayout();
            this.panelReservas.SuspendLayout();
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
            this.btCapturarArt.Location = new System.Drawing.Point(12, 350);
            // 
            // btVerPedido
            // 
            this.btVerPedido._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerPedido._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btVerPedido.Location = new System.Drawing.Point(642, 632);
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
            this.chkComentarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkComentarios.Location = new System.Drawing.Point(10, 0);
            this.chkComentarios.Margin = new System.Windows.Forms.Padding(0);
            this.chkComentarios.Name = "chkComentarios";
            this.chkComentarios.Size = new System.Drawing.Size(137, 21);
            this.chkComentarios.TabIndex = 3;
            this.chkComentarios.Text = "Incluir comentarios";
            this.chkComentarios.UseVisualStyleBackColor = true;
            this.chkComentarios.CheckedChanged += new System.EventHandler(this.ChkComentarios_CheckedChanged);
            // 
            // rbTipoDoc3
            // 
            this.rbTipoDoc3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbTipoDoc3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbTipoDoc3.AutoSize = true;
            this.rbTipoDoc3.Checked = true;
            this.rbTipoDoc3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbTipoDoc3.Location = new System.Drawing.Point(421, 3);
            this.rbTipoDoc3.Name = "rbTipoDoc3";
            this.rbTipoDoc3.Size = new System.Drawing.Size(63, 21);
            this.rbTipoDoc3.TabIndex = 7;
            this.rbTipoDoc3.TabStop = true;
            this.rbTipoDoc3.Text = "Todos";
            this.rbTipoDoc3.UseVisualStyleBackColor = true;
            this.rbTipoDoc3.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbTipoDoc2
            // 
            this.rbTipoDoc2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbTipoDoc2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbTipoDoc2.AutoSize = true;
            this.rbTipoDoc2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbTipoDoc2.Location = new System.Drawing.Point(344, 3);
            this.rbTipoDoc2.Name = "rbTipoDoc2";
            this.rbTipoDoc2.Size = new System.Drawing.Size(65, 21);
            this.rbTipoDoc2.TabIndex = 6;
            this.rbTipoDoc2.Text = "Tickets";
            this.rbTipoDoc2.UseVisualStyleBackColor = true;
            this.rbTipoDoc2.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbTipoDoc1
            // 
            this.rbTipoDoc1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbTipoDoc1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbTipoDoc1.AutoSize = true;
            this.rbTipoDoc1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbTipoDoc1.Location = new System.Drawing.Point(112, 3);
            this.rbTipoDoc1.Name = "rbTipoDoc1";
            this.rbTipoDoc1.Size = new System.Drawing.Size(116, 21);
            this.rbTipoDoc1.TabIndex = 4;
            this.rbTipoDoc1.Text = "Alb. pendientes";
            this.rbTipoDoc1.UseVisualStyleBackColor = true;
            this.rbTipoDoc1.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle._FiltrarPorColumna = false;
            this.ewgridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDetalle.DefaultCellStyle = dataGridViewCellStyle5;
            this.ewgridDetalle.EnableHeadersVisualStyles = false;
            this.ewgridDetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDetalle.Location = new System.Drawing.Point(0, 24);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.Size = new System.Drawing.Size(985, 198);
            this.ewgridDetalle.TabIndex = 4;
            this.ewgridDetalle.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.EwgridDetalle_RowPrePaint);
            // 
            // ewlabel4
            // 
            this.ewlabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel4.Location = new System.Drawing.Point(437, 684);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(87, 17);
            this.ewlabel4.TabIndex = 21;
            this.ewlabel4.Text = "Importe total:";
            // 
            // lbTipoDoc
            // 
            this.lbTipoDoc.AutoSize = true;
            this.lbTipoDoc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbTipoDoc.Location = new System.Drawing.Point(3, 5);
            this.lbTipoDoc.Name = "lbTipoDoc";
            this.lbTipoDoc.Size = new System.Drawing.Size(107, 17);
            this.lbTipoDoc.TabIndex = 22;
            this.lbTipoDoc.Text = "Tipo documento:";
            // 
            // panelTipoDoc
            // 
            this.panelTipoDoc.AutoSize = true;
            this.panelTipoDoc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTipoDoc.Controls.Add(this.lbTipoDoc);
            this.panelTipoDoc.Controls.Add(this.rbTipoDoc1);
            this.panelTipoDoc.Controls.Add(this.rbTipoDocAlbFact);
            this.panelTipoDoc.Controls.Add(this.rbTipoDoc2);
            this.panelTipoDoc.Controls.Add(this.rbTipoDoc3);
            this.panelTipoDoc.Location = new System.Drawing.Point(146, 98);
            this.panelTipoDoc.Name = "panelTipoDoc";
            this.panelTipoDoc.Size = new System.Drawing.Size(487, 27);
            this.panelTipoDoc.TabIndex = 8;
            // 
            // rbTipoDocAlbFact
            // 
            this.rbTipoDocAlbFact._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbTipoDocAlbFact._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbTipoDocAlbFact.AutoSize = true;
            this.rbTipoDocAlbFact.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbTipoDocAlbFact.Location = new System.Drawing.Point(230, 3);
            this.rbTipoDocAlbFact.Name = "rbTipoDocAlbFact";
            this.rbTipoDocAlbFact.Size = new System.Drawing.Size(114, 21);
            this.rbTipoDocAlbFact.TabIndex = 8;
            this.rbTipoDocAlbFact.Text = "Alb. facturados";
            this.rbTipoDocAlbFact.UseVisualStyleBackColor = true;
            this.rbTipoDocAlbFact.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // panelReservas
            // 
            this.panelReservas.AutoSize = true;
            this.panelReservas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelReservas.Controls.Add(this.lbReservas);
            this.panelReservas.Controls.Add(this.rbReservas1);
            this.panelReservas.Controls.Add(this.rbReservas2);
            this.panelReservas.Controls.Add(this.rbReservas3);
            this.panelReservas.Location = new System.Drawing.Point(146, 66);
            this.panelReservas.Name = "panelReservas";
            this.panelReservas.Size = new System.Drawing.Size(410, 27);
            this.panelReservas.TabIndex = 9;
            // 
            // lbReservas
            // 
            this.lbReservas.AutoSize = true;
            this.lbReservas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbReservas.Location = new System.Drawing.Point(3, 5);
            this.lbReservas.Name = "lbReservas";
            this.lbReservas.Size = new System.Drawing.Size(63, 17);
            this.lbReservas.TabIndex = 23;
            this.lbReservas.Text = "Reservas:";
            // 
            // rbReservas1
            // 
            this.rbReservas1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbReservas1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbReservas1.AutoSize = true;
            this.rbReservas1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbReservas1.Location = new System.Drawing.Point(113, 3);
            this.rbReservas1.Name = "rbReservas1";
            this.rbReservas1.Size = new System.Drawing.Size(88, 21);
            this.rbReservas1.TabIndex = 4;
            this.rbReservas1.Text = "Reservado";
            this.rbReservas1.UseVisualStyleBackColor = true;
            this.rbReservas1.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbReservas2
            // 
            this.rbReservas2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbReservas2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbReservas2.AutoSize = true;
            this.rbReservas2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbReservas2.Location = new System.Drawing.Point(230, 3);
            this.rbReservas2.Name = "rbReservas2";
            this.rbReservas2.Size = new System.Drawing.Size(107, 21);
            this.rbReservas2.TabIndex = 6;
            this.rbReservas2.Text = "No reservado";
            this.rbReservas2.UseVisualStyleBackColor = true;
            this.rbReservas2.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbReservas3
            // 
            this.rbReservas3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbReservas3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbReservas3.AutoSize = true;
            this.rbReservas3.Checked = true;
            this.rbReservas3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbReservas3.Location = new System.Drawing.Point(344, 3);
            this.rbReservas3.Name = "rbReservas3";
            this.rbReservas3.Size = new System.Drawing.Size(63, 21);
            this.rbReservas3.TabIndex = 7;
            this.rbReservas3.TabStop = true;
            this.rbReservas3.Text = "Todos";
            this.rbReservas3.UseVisualStyleBackColor = true;
            this.rbReservas3.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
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
            this.scDatos.Panel2MinSize = 100;
            this.scDatos.Size = new System.Drawing.Size(990, 508);
            this.scDatos.SplitterDistance = 253;
            this.scDatos.SplitterWidth = 5;
            this.scDatos.TabIndex = 27;
            this.scDatos.Paint += new System.Windows.Forms.PaintEventHandler(this.ScDatos_Paint);
            // 
            // panelComentarios
            // 
            this.panelComentarios.AutoSize = true;
            this.panelComentarios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelComentarios.Controls.Add(this.chkComentarios);
            this.panelComentarios.Controls.Add(this.panelCancel);
            this.panelComentarios.Controls.Add(this.panelTrasp);
            this.panelComentarios.Controls.Add(this.panelReservas);
            this.panelComentarios.Controls.Add(this.panelTipoDoc);
            this.panelComentarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelComentarios.Location = new System.Drawing.Point(275, 27);
            this.panelComentarios.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panelComentarios.Name = "panelComentarios";
            this.panelComentarios.Size = new System.Drawing.Size(636, 128);
            this.panelComentarios.TabIndex = 26;
            // 
            // panelCancel
            // 
            this.panelCancel.AutoSize = true;
            this.panelCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelCancel.Controls.Add(this.lbCancel);
            this.panelCancel.Controls.Add(this.rbCancel1);
            this.panelCancel.Controls.Add(this.rbCancel2);
            this.panelCancel.Controls.Add(this.rbCancel3);
            this.panelCancel.Location = new System.Drawing.Point(146, 4);
            this.panelCancel.Name = "panelCancel";
            this.panelCancel.Size = new System.Drawing.Size(409, 27);
            this.panelCancel.TabIndex = 7;
            // 
            // lbCancel
            // 
            this.lbCancel.AutoSize = true;
            this.lbCancel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbCancel.Location = new System.Drawing.Point(2, 5);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new System.Drawing.Size(78, 17);
            this.lbCancel.TabIndex = 6;
            this.lbCancel.Text = "Cancelados:";
            // 
            // rbCancel1
            // 
            this.rbCancel1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbCancel1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbCancel1.AutoSize = true;
            this.rbCancel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbCancel1.Location = new System.Drawing.Point(113, 3);
            this.rbCancel1.Name = "rbCancel1";
            this.rbCancel1.Size = new System.Drawing.Size(113, 21);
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
            this.rbCancel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbCancel2.Location = new System.Drawing.Point(229, 3);
            this.rbCancel2.Name = "rbCancel2";
            this.rbCancel2.Size = new System.Drawing.Size(93, 21);
            this.rbCancel2.TabIndex = 6;
            this.rbCancel2.Text = "Cancelados";
            this.rbCancel2.UseVisualStyleBackColor = true;
            this.rbCancel2.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbCancel3
            // 
            this.rbCancel3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbCancel3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbCancel3.AutoSize = true;
            this.rbCancel3.Checked = true;
            this.rbCancel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbCancel3.Location = new System.Drawing.Point(343, 3);
            this.rbCancel3.Name = "rbCancel3";
            this.rbCancel3.Size = new System.Drawing.Size(63, 21);
            this.rbCancel3.TabIndex = 7;
            this.rbCancel3.TabStop = true;
            this.rbCancel3.Text = "Todos";
            this.rbCancel3.UseVisualStyleBackColor = true;
            this.rbCancel3.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // panelTrasp
            // 
            this.panelTrasp.AutoSize = true;
            this.panelTrasp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTrasp.Controls.Add(this.lbTrasp);
            this.panelTrasp.Controls.Add(this.rbTrasp1);
            this.panelTrasp.Controls.Add(this.rbTrasp2);
            this.panelTrasp.Controls.Add(this.rbTrasp3);
            this.panelTrasp.Location = new System.Drawing.Point(146, 35);
            this.panelTrasp.Name = "panelTrasp";
            this.panelTrasp.Size = new System.Drawing.Size(410, 27);
            this.panelTrasp.TabIndex = 5;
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
            this.rbTrasp1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbTrasp1.Location = new System.Drawing.Point(113, 3);
            this.rbTrasp1.Name = "rbTrasp1";
            this.rbTrasp1.Size = new System.Drawing.Size(89, 21);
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
            this.rbTrasp2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbTrasp2.Location = new System.Drawing.Point(230, 3);
            this.rbTrasp2.Name = "rbTrasp2";
            this.rbTrasp2.Size = new System.Drawing.Size(101, 21);
            this.rbTrasp2.TabIndex = 6;
            this.rbTrasp2.Text = "Traspasados";
            this.rbTrasp2.UseVisualStyleBackColor = true;
            this.rbTrasp2.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // rbTrasp3
            // 
            this.rbTrasp3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbTrasp3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbTrasp3.AutoSize = true;
            this.rbTrasp3.Checked = true;
            this.rbTrasp3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbTrasp3.Location = new System.Drawing.Point(344, 3);
            this.rbTrasp3.Name = "rbTrasp3";
            this.rbTrasp3.Size = new System.Drawing.Size(63, 21);
            this.rbTrasp3.TabIndex = 7;
            this.rbTrasp3.TabStop = true;
            this.rbTrasp3.Text = "Todos";
            this.rbTrasp3.UseVisualStyleBackColor = true;
            this.rbTrasp3.CheckedChanged += new System.EventHandler(this.Generic_CheckedChanged);
            // 
            // PanelCapturaParaTraspasoInfo
            // 
            this.PanelCapturaParaTraspasoInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PanelCapturaParaTraspasoInfo.Controls.Add(this.ewImgInfoLineasSeleccionables);
            this.PanelCapturaParaTraspasoInfo.Controls.Add(this.lblDetalleRequisitosCaptura);
            this.PanelCapturaParaTraspasoInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelCapturaParaTraspasoInfo.Location = new System.Drawing.Point(5, 619);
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
            // 
            // btNavegar
            // 
            this.btNavegar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNavegar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNavegar._Tooltip = "";
            this.btNavegar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btNavegar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btNavegar.Location = new System.Drawing.Point(10, 674);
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
            this.btListar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btListar.Location = new System.Drawing.Point(199, 674);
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
            this.txtImporte.Location = new System.Drawing.Point(540, 681);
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
            this.btVerAlbaran._NombreListado = "ALBA_LIS";
            this.btVerAlbaran._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerAlbaran._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerAlbaran._ShowDialog = false;
            this.btVerAlbaran._Tooltip = "";
            this.btVerAlbaran.Font = new System.Drawing.Font("Segoe UI", 9.5F);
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
            this.lblSimboloDivisa.Location = new System.Drawing.Point(665, 684);
            this.lblSimboloDivisa.Name = "lblSimboloDivisa";
            this.lblSimboloDivisa.Size = new System.Drawing.Size(23, 17);
            this.lblSimboloDivisa.TabIndex = 40;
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
            // frmDocumentosPorCliente
            // 
            this._FiltrarArticulo = true;
            this._FiltrarCliente = true;
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._OcultarPanelFiltros = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1013, 725);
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
            this.Name = "frmDocumentosPorCliente";
            this.ShowInTaskbar = false;
            this.Text = "Documentos por cliente";
            this.Shown += new System.EventHandler(this.FrmDocumentosPorCliente_Shown);
            this.Controls.SetChildIndex(this.PanelCapturaParaTraspasoInfo, 0);
            this.Controls.SetChildIndex(this.btVerAlbaran, 0);
            this.Controls.SetChildIndex(this.ewlabel4, 0);
            this.Controls.SetChildIndex(this.scDatos, 0);
            this.Controls.SetChildIndex(this.btListar, 0);
            this.Controls.SetChildIndex(this.btNavegar, 0);
            this.Controls.SetChildIndex(this.txtImporte, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.lblSimboloDivisa, 0);
            this.Controls.SetChildIndex(this.PanelCapturaParaTraspaso, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this.panelTipoDoc.ResumeLayout(false);
            this.panelTipoDoc.PerformLayout();
            this.panelReservas.ResumeLayout(false);
            this.panelReservas.PerformLayout();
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

        #endregion

        protected internal objetos.ewcheckbox chkComentarios;
        protected internal objetos.ewradiobutton rbTipoDoc3;
        protected internal objetos.ewradiobutton rbTipoDoc2;
        protected internal objetos.ewradiobutton rbTipoDoc1;
        private objetos.ewgrid ewgridDetalle;
        private objetos.ewlabel ewlabel4;
        private objetos.ewlabel lbTipoDoc;
        protected internal System.Windows.Forms.Panel panelTipoDoc;
        protected internal objetos.ewradiobutton rbTipoDocAlbFact;
        protected internal System.Windows.Forms.Panel panelReservas;
        private objetos.ewlabel lbReservas;
        protected internal objetos.ewradiobutton rbReservas1;
        private objetos.ewradiobutton rbReservas2;
        protected internal objetos.ewradiobutton rbReservas3;
        private objetos.ewlabel lbDocumentos;
        private objetos.ewlabel lbDetalle;
        private System.Windows.Forms.SplitContainer scDatos;
        protected internal System.Windows.Forms.Panel panelCancel;
        private objetos.ewlabel lbCancel;
        private objetos.ewradiobutton rbCancel1;
        protected internal objetos.ewradiobutton rbCancel2;
        protected internal objetos.ewradiobutton rbCancel3;
        protected internal System.Windows.Forms.Panel panelTrasp;
        private objetos.ewlabel lbTrasp;
        protected internal objetos.ewradiobutton rbTrasp1;
        protected internal objetos.ewradiobutton rbTrasp2;
        protected internal objetos.ewradiobutton rbTrasp3;
        private System.Windows.Forms.ToolTip toolTipEW;
        private objetos.ewbutton btNavegar;
        protected internal objetos.ewbutton btListar;
        private objetos.ewtextbox txtImporte;
        protected internal botones.Clases.btListados btVerAlbaran;
        private objetos.ewlabel lblSimboloDivisa;
        private objetos.ewpanel panelComentarios;
        private objetos.ewpanel PanelCapturaParaTraspaso;
        private objetos.ewbutton btCapturarParaTraspaso;
        private objetos.ewpanel PanelCapturaParaTraspasoInfo;
        private objetos.ewlabel lblDetalleRequisitosCaptura;
        private objetos.ewpicturebox ewImgInfoLineasSeleccionables;
    }
}
