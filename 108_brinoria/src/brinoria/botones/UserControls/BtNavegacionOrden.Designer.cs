namespace brinoria.botones.UserControls
{
    partial class btNavegacionOrden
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewlabelDisseny = new brinoria.objetos.ewlabel();
            this.ewrbAlbaran = new brinoria.objetos.ewradiobutton();
            this.ewrbCliente = new brinoria.objetos.ewradiobutton();
            this.ewrbFactura = new brinoria.objetos.ewradiobutton();
            this.SuspendLayout();
            // 
            // ewlabelDisseny
            // 
            this.ewlabelDisseny.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewlabelDisseny.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelDisseny.Location = new System.Drawing.Point(0, 0);
            this.ewlabelDisseny.Name = "ewlabelDisseny";
            this.ewlabelDisseny.Size = new System.Drawing.Size(200, 30);
            this.ewlabelDisseny.TabIndex = 4;
            this.ewlabelDisseny.Text = "Orden de navegación";
            this.ewlabelDisseny.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewrbAlbaran
            // 
            this.ewrbAlbaran.Appearance = System.Windows.Forms.Appearance.Button;
            this.ewrbAlbaran.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbAlbaran.Location = new System.Drawing.Point(3, 3);
            this.ewrbAlbaran.Name = "ewrbAlbaran";
            this.ewrbAlbaran.Size = new System.Drawing.Size(60, 24);
            this.ewrbAlbaran.TabIndex = 5;
            this.ewrbAlbaran.Text = "Albarán";
            this.ewrbAlbaran.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ewrbAlbaran.UseVisualStyleBackColor = true;
            // 
            // ewrbCliente
            // 
            this.ewrbCliente.Appearance = System.Windows.Forms.Appearance.Button;
            this.ewrbCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbCliente.Location = new System.Drawing.Point(135, 3);
            this.ewrbCliente.Name = "ewrbCliente";
            this.ewrbCliente.Size = new System.Drawing.Size(62, 24);
            this.ewrbCliente.TabIndex = 7;
            this.ewrbCliente.Text = "Cliente";
            this.ewrbCliente.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ewrbCliente.UseVisualStyleBackColor = true;
            // 
            // ewrbFactura
            // 
            this.ewrbFactura.Appearance = System.Windows.Forms.Appearance.Button;
            this.ewrbFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbFactura.Location = new System.Drawing.Point(69, 3);
            this.ewrbFactura.Name = "ewrbFactura";
            this.ewrbFactura.Size = new System.Drawing.Size(60, 24);
            this.ewrbFactura.TabIndex = 6;
            this.ewrbFactura.Text = "Factura";
            this.ewrbFactura.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ewrbFactura.UseVisualStyleBackColor = true;
            // 
            // btNavegacionOrden
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewlabelDisseny);
            this.Controls.Add(this.ewrbAlbaran);
            this.Controls.Add(this.ewrbCliente);
            this.Controls.Add(this.ewrbFactura);
            this.Name = "btNavegacionOrden";
            this.Size = new System.Drawing.Size(200, 30);
            this.Resize += new System.EventHandler(this.btNavegacionOrden_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelDisseny;
        private brinoria.objetos.ewradiobutton ewrbAlbaran;
        private brinoria.objetos.ewradiobutton ewrbCliente;
        private brinoria.objetos.ewradiobutton ewrbFactura;
    }
}
