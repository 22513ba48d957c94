namespace gardenix.sociedad.Visual.Forms
{
    partial class frmSociedad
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panelDesglose = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(1046, 612);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(1046, 612);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(920, 612);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // panelDesglose
            // 
            this.panelDesglose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDesglose.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelDesglose.Location = new System.Drawing.Point(10, 10);
            this.panelDesglose.Name = "panelDesglose";
            this.panelDesglose.Size = new System.Drawing.Size(1156, 590);
            this.panelDesglose.TabIndex = 0;
            // 
            // frmSociedad
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1176, 668);
            this.Controls.Add(this.panelDesglose);
            this.Name = "frmSociedad";
            this.Text = "Impuesto de sociedades";
            this.Load += new System.EventHandler(this.frmSociedad_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.panelDesglose, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel panelDesglose;
    }
}
