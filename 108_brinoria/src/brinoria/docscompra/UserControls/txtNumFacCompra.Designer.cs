namespace brinoria.docscompra.UserControls
{
    partial class txtNumFacCompra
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
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.txtFacturaCompra = new brinoria.objetos.ewtextbox();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Controls.Add(this.txtFacturaCompra, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(140, 29);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // txtFacturaCompra
            // 
            this.txtFacturaCompra._CanChangeStyle = false;
            this.txtFacturaCompra._NoMostrarTecladoTactil = false;
            this.txtFacturaCompra._PasswordChar = '\0';
            this.txtFacturaCompra._SoloNumeros = false;
            this.txtFacturaCompra._Tactil_Teclat_Numeric = false;
            this.txtFacturaCompra.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFacturaCompra.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaCompra.Location = new System.Drawing.Point(1, 3);
            this.txtFacturaCompra.Margin = new System.Windows.Forms.Padding(1, 3, 5, 3);
            this.txtFacturaCompra.MaxLength = 10;
            this.txtFacturaCompra.Name = "txtFacturaCompra";
            this.txtFacturaCompra.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFacturaCompra.Size = new System.Drawing.Size(134, 25);
            this.txtFacturaCompra.TabIndex = 3;
            this.txtFacturaCompra.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFacturaCompra.Click += new System.EventHandler(this.txtFacturaCompra_Click);
            this.txtFacturaCompra.Enter += new System.EventHandler(this.txtFacturaCompra_Enter);
            this.txtFacturaCompra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFacturaCompra_Keypress);
            this.txtFacturaCompra.Validated += new System.EventHandler(this.txtFacturaCompra_Validated);
            // 
            // txtNumFacCompra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(0, 28);
            this.Name = "txtNumFacCompra";
            this.Size = new System.Drawing.Size(140, 29);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        public brinoria.objetos.ewtextbox txtFacturaCompra;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
    }
}
