namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaInformesImpresion
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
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
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanelInformesImpresion = new brinoria.objetos.ewpanel();
            this.ewTablelayouttImpresion = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelImpresionRecibos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.spCopiasRecibo = new brinoria.objetos.ewnumericupdown();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelImpresionVentas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel43 = new brinoria.objetos.ewlabel();
            this.spCopiasFRA = new brinoria.objetos.ewnumericupdown();
            this.spCopiasAlbaran = new brinoria.objetos.ewnumericupdown();
            this.ewlabel58 = new brinoria.objetos.ewlabel();
            this.ewPanelImpresionCompras = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.spCopiasAlbaranCompra = new brinoria.objetos.ewnumericupdown();
            this.ewlabel118 = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelCopiasAlbaran = new brinoria.objetos.ewpanel();
            this.ewPanelCopiasFactura = new brinoria.objetos.ewpanel();
            this.ewpanelInformesImpresion.SuspendLayout();
            this.ewTablelayouttImpresion.SuspendLayout();
            this.ewPanelImpresionRecibos._Panel.SuspendLayout();
            this.ewPanelImpresionRecibos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCopiasRecibo)).BeginInit();
            this.ewPanelImpresionVentas._Panel.SuspendLayout();
            this.ewPanelImpresionVentas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCopiasFRA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCopiasAlbaran)).BeginInit();
            this.ewPanelImpresionCompras._Panel.SuspendLayout();
            this.ewPanelImpresionCompras.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCopiasAlbaranCompra)).BeginInit();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelCopiasAlbaran.SuspendLayout();
            this.ewPanelCopiasFactura.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelInformesImpresion
            // 
            this.ewpanelInformesImpresion.Controls.Add(this.ewTablelayouttImpresion);
            this.ewpanelInformesImpresion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelInformesImpresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelInformesImpresion.Location = new System.Drawing.Point(3, 3);
            this.ewpanelInformesImpresion.Name = "ewpanelInformesImpresion";
            this.ewpanelInformesImpresion.Size = new System.Drawing.Size(752, 439);
            this.ewpanelInformesImpresion.TabIndex = 0;
            // 
            // ewTablelayouttImpresion
            // 
            this.ewTablelayouttImpresion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ewTablelayouttImpresion.ColumnCount = 1;
            this.ewTablelayouttImpresion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTablelayouttImpresion.Controls.Add(this.ewPanelImpresionRecibos, 0, 2);
            this.ewTablelayouttImpresion.Controls.Add(this.ewPanelImpresionVentas, 0, 0);
            this.ewTablelayouttImpresion.Controls.Add(this.ewPanelImpresionCompras, 0, 1);
            this.ewTablelayouttImpresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTablelayouttImpresion.Location = new System.Drawing.Point(19, 0);
            this.ewTablelayouttImpresion.Margin = new System.Windows.Forms.Padding(4);
            this.ewTablelayouttImpresion.Name = "ewTablelayouttImpresion";
            this.ewTablelayouttImpresion.RowCount = 3;
            this.ewTablelayouttImpresion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayouttImpresion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayouttImpresion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayouttImpresion.Size = new System.Drawing.Size(713, 366);
            this.ewTablelayouttImpresion.TabIndex = 1;
            // 
            // ewPanelImpresionRecibos
            // 
            this.ewPanelImpresionRecibos.AllowDrop = true;
            // 
            // ewPanelImpresionRecibos.Panel
            // 
            this.ewPanelImpresionRecibos._Panel.AllowDrop = true;
            this.ewPanelImpresionRecibos._Panel.AutoSize = true;
            this.ewPanelImpresionRecibos._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelImpresionRecibos._Panel.Controls.Add(this.spCopiasRecibo);
            this.ewPanelImpresionRecibos._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelImpresionRecibos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelImpresionRecibos._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelImpresionRecibos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelImpresionRecibos._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelImpresionRecibos._Panel.Name = "_Panel";
            this.ewPanelImpresionRecibos._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.ewPanelImpresionRecibos._Panel.Size = new System.Drawing.Size(713, 88);
            this.ewPanelImpresionRecibos._Panel.TabIndex = 1;
            this.ewPanelImpresionRecibos._Titulo = "Recibos";
            this.ewPanelImpresionRecibos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelImpresionRecibos.AllowDrop = true;
            this.ewPanelImpresionRecibos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelImpresionRecibos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelImpresionRecibos.Location = new System.Drawing.Point(0, 178);
            this.ewPanelImpresionRecibos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImpresionRecibos.Name = "ewPanelImpresionRecibos";
            this.ewPanelImpresionRecibos.Size = new System.Drawing.Size(713, 88);
            this.ewPanelImpresionRecibos.TabIndex = 2;
            // 
            // spCopiasRecibo
            //
            this.spCopiasRecibo._ErrorValidation = false;
            this.spCopiasRecibo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spCopiasRecibo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.spCopiasRecibo._ReadOnly = false;
            this.spCopiasRecibo._SelectOnEntry = false;
            this.spCopiasRecibo._Tooltip = "";
            this.spCopiasRecibo.BackColor = System.Drawing.SystemColors.Window;
            this.spCopiasRecibo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spCopiasRecibo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spCopiasRecibo.Location = new System.Drawing.Point(168, 37);
            this.spCopiasRecibo.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spCopiasRecibo.Name = "spCopiasRecibo";
            this.spCopiasRecibo.Size = new System.Drawing.Size(99, 24);
            this.spCopiasRecibo.TabIndex = 4;
            this.spCopiasRecibo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spCopiasRecibo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(15, 40);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(110, 17);
            this.ewlabel1.TabIndex = 14;
            this.ewlabel1.Text = "Nº copias recibo:";
            // 
            // ewPanelImpresionVentas
            // 
            this.ewPanelImpresionVentas.AllowDrop = true;
            this.ewPanelImpresionVentas.AutoSize = true;
            this.ewPanelImpresionVentas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // ewPanelImpresionVentas.Panel
            // 
            this.ewPanelImpresionVentas._Panel.AllowDrop = true;
            this.ewPanelImpresionVentas._Panel.AutoSize = true;
            this.ewPanelImpresionVentas._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelImpresionVentas._Panel.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewPanelImpresionVentas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelImpresionVentas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelImpresionVentas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelImpresionVentas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelImpresionVentas._Panel.Name = "_Panel";
            this.ewPanelImpresionVentas._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.ewPanelImpresionVentas._Panel.Size = new System.Drawing.Size(713, 104);
            this.ewPanelImpresionVentas._Panel.TabIndex = 1;
            this.ewPanelImpresionVentas._Titulo = "Ventas";
            this.ewPanelImpresionVentas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelImpresionVentas.AutoSize = true;
            this.ewPanelImpresionVentas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelImpresionVentas.AllowDrop = true;
            this.ewPanelImpresionVentas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelImpresionVentas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelImpresionVentas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelImpresionVentas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImpresionVentas.Name = "ewPanelImpresionVentas";
            this.ewPanelImpresionVentas.Size = new System.Drawing.Size(713, 104);
            this.ewPanelImpresionVentas.TabIndex = 0;
            // 
            // ewlabel43
            // 
            this.ewlabel43.AutoSize = true;
            this.ewlabel43.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel43.Location = new System.Drawing.Point(15, 7);
            this.ewlabel43.Name = "ewlabel43";
            this.ewlabel43.Size = new System.Drawing.Size(113, 17);
            this.ewlabel43.TabIndex = 14;
            this.ewlabel43.Text = "Nº copias factura:";
            // 
            // spCopiasFRA
            //
            this.spCopiasFRA._ErrorValidation = false;
            this.spCopiasFRA._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spCopiasFRA._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.spCopiasFRA._ReadOnly = false;
            this.spCopiasFRA._SelectOnEntry = false;
            this.spCopiasFRA._Tooltip = "";
            this.spCopiasFRA.BackColor = System.Drawing.SystemColors.Window;
            this.spCopiasFRA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spCopiasFRA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spCopiasFRA.Location = new System.Drawing.Point(163, 4);
            this.spCopiasFRA.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spCopiasFRA.Name = "spCopiasFRA";
            this.spCopiasFRA.Size = new System.Drawing.Size(99, 24);
            this.spCopiasFRA.TabIndex = 2;
            this.spCopiasFRA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spCopiasFRA.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // spCopiasAlbaran
            //
            this.spCopiasAlbaran._ErrorValidation = false;
            this.spCopiasAlbaran._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spCopiasAlbaran._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.spCopiasAlbaran._ReadOnly = false;
            this.spCopiasAlbaran._SelectOnEntry = false;
            this.spCopiasAlbaran._Tooltip = "";
            this.spCopiasAlbaran.BackColor = System.Drawing.SystemColors.Window;
            this.spCopiasAlbaran.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spCopiasAlbaran.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spCopiasAlbaran.Location = new System.Drawing.Point(163, 4);
            this.spCopiasAlbaran.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spCopiasAlbaran.Name = "spCopiasAlbaran";
            this.spCopiasAlbaran.Size = new System.Drawing.Size(99, 24);
            this.spCopiasAlbaran.TabIndex = 1;
            this.spCopiasAlbaran.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spCopiasAlbaran.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel58
            // 
            this.ewlabel58.AutoSize = true;
            this.ewlabel58.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel58.Location = new System.Drawing.Point(15, 7);
            this.ewlabel58.Name = "ewlabel58";
            this.ewlabel58.Size = new System.Drawing.Size(117, 17);
            this.ewlabel58.TabIndex = 12;
            this.ewlabel58.Text = "Nº copias albarán:";
            // 
            // ewPanelImpresionCompras
            // 
            this.ewPanelImpresionCompras.AllowDrop = true;
            // 
            // ewPanelImpresionCompras.Panel
            // 
            this.ewPanelImpresionCompras._Panel.AllowDrop = true;
            this.ewPanelImpresionCompras._Panel.AutoSize = true;
            this.ewPanelImpresionCompras._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelImpresionCompras._Panel.Controls.Add(this.spCopiasAlbaranCompra);
            this.ewPanelImpresionCompras._Panel.Controls.Add(this.ewlabel118);
            this.ewPanelImpresionCompras._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelImpresionCompras._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelImpresionCompras._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelImpresionCompras._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelImpresionCompras._Panel.Name = "_Panel";
            this.ewPanelImpresionCompras._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.ewPanelImpresionCompras._Panel.Size = new System.Drawing.Size(713, 74);
            this.ewPanelImpresionCompras._Panel.TabIndex = 1;
            this.ewPanelImpresionCompras._Titulo = "Compras";
            this.ewPanelImpresionCompras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelImpresionCompras.AllowDrop = true;
            this.ewPanelImpresionCompras.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelImpresionCompras.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelImpresionCompras.Location = new System.Drawing.Point(0, 104);
            this.ewPanelImpresionCompras.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImpresionCompras.Name = "ewPanelImpresionCompras";
            this.ewPanelImpresionCompras.Size = new System.Drawing.Size(713, 74);
            this.ewPanelImpresionCompras.TabIndex = 1;
            // 
            // spCopiasAlbaranCompra
            //
            this.spCopiasAlbaranCompra._ErrorValidation = false;
            this.spCopiasAlbaranCompra._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spCopiasAlbaranCompra._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.spCopiasAlbaranCompra._ReadOnly = false;
            this.spCopiasAlbaranCompra._SelectOnEntry = false;
            this.spCopiasAlbaranCompra._Tooltip = "";
            this.spCopiasAlbaranCompra.BackColor = System.Drawing.SystemColors.Window;
            this.spCopiasAlbaranCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spCopiasAlbaranCompra.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spCopiasAlbaranCompra.Location = new System.Drawing.Point(168, 37);
            this.spCopiasAlbaranCompra.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spCopiasAlbaranCompra.Name = "spCopiasAlbaranCompra";
            this.spCopiasAlbaranCompra.Size = new System.Drawing.Size(99, 24);
            this.spCopiasAlbaranCompra.TabIndex = 3;
            this.spCopiasAlbaranCompra.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spCopiasAlbaranCompra.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel118
            // 
            this.ewlabel118.AutoSize = true;
            this.ewlabel118.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel118.Location = new System.Drawing.Point(15, 40);
            this.ewlabel118.Name = "ewlabel118";
            this.ewlabel118.Size = new System.Drawing.Size(117, 17);
            this.ewlabel118.TabIndex = 14;
            this.ewlabel118.Text = "Nº copias albarán:";
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCopiasAlbaran);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCopiasFactura);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(2, 32);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(384, 62);
            this.ewFlowLayoutPanel1.TabIndex = 15;
            // 
            // ewPanelCopiasAlbaran
            // 
            this.ewPanelCopiasAlbaran.Controls.Add(this.spCopiasAlbaran);
            this.ewPanelCopiasAlbaran.Controls.Add(this.ewlabel58);
            this.ewPanelCopiasAlbaran.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCopiasAlbaran.Location = new System.Drawing.Point(0, 0);
            this.ewPanelCopiasAlbaran.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCopiasAlbaran.Name = "ewPanelCopiasAlbaran";
            this.ewPanelCopiasAlbaran.Size = new System.Drawing.Size(384, 31);
            this.ewPanelCopiasAlbaran.TabIndex = 15;
            // 
            // ewPanelCopiasFactura
            // 
            this.ewPanelCopiasFactura.Controls.Add(this.spCopiasFRA);
            this.ewPanelCopiasFactura.Controls.Add(this.ewlabel43);
            this.ewPanelCopiasFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCopiasFactura.Location = new System.Drawing.Point(0, 31);
            this.ewPanelCopiasFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCopiasFactura.Name = "ewPanelCopiasFactura";
            this.ewPanelCopiasFactura.Size = new System.Drawing.Size(384, 31);
            this.ewPanelCopiasFactura.TabIndex = 16;
            // 
            // EmpresaPaginaInformesImpresion
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelInformesImpresion);
            this.MinimumSize = new System.Drawing.Size(758, 445);
            this.Name = "EmpresaPaginaInformesImpresion";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(758, 445);
            this.ewpanelInformesImpresion.ResumeLayout(false);
            this.ewTablelayouttImpresion.ResumeLayout(false);
            this.ewTablelayouttImpresion.PerformLayout();
            this.ewPanelImpresionRecibos._Panel.ResumeLayout(false);
            this.ewPanelImpresionRecibos._Panel.PerformLayout();
            this.ewPanelImpresionRecibos.ResumeLayout(false);
            this.ewPanelImpresionRecibos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCopiasRecibo)).EndInit();
            this.ewPanelImpresionVentas._Panel.ResumeLayout(false);
            this.ewPanelImpresionVentas._Panel.PerformLayout();
            this.ewPanelImpresionVentas.ResumeLayout(false);
            this.ewPanelImpresionVentas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCopiasFRA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCopiasAlbaran)).EndInit();
            this.ewPanelImpresionCompras._Panel.ResumeLayout(false);
            this.ewPanelImpresionCompras._Panel.PerformLayout();
            this.ewPanelImpresionCompras.ResumeLayout(false);
            this.ewPanelImpresionCompras.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCopiasAlbaranCompra)).EndInit();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelCopiasAlbaran.ResumeLayout(false);
            this.ewPanelCopiasAlbaran.PerformLayout();
            this.ewPanelCopiasFactura.ResumeLayout(false);
            this.ewPanelCopiasFactura.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelInformesImpresion;
        private brinoria.objetos.ewtablelayoutpanel ewTablelayouttImpresion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelImpresionVentas;
        private brinoria.objetos.ewlabel ewlabel43;
        private brinoria.objetos.ewnumericupdown spCopiasFRA;
        private brinoria.objetos.ewnumericupdown spCopiasAlbaran;
        private brinoria.objetos.ewlabel ewlabel58;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelImpresionCompras;
        private brinoria.objetos.ewnumericupdown spCopiasAlbaranCompra;
        private brinoria.objetos.ewlabel ewlabel118;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelImpresionRecibos;
        private brinoria.objetos.ewnumericupdown spCopiasRecibo;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelCopiasAlbaran;
        private brinoria.objetos.ewpanel ewPanelCopiasFactura;
    }
}
