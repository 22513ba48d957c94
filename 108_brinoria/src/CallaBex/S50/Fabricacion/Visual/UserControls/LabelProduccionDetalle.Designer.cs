namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    partial class LabelProduccionDetalle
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
            this.ewlabelPesoActual = new brinoria.objetos.ewlabel();
            this.ewlabelStockDisponible = new brinoria.objetos.ewlabel();
            this.ewlabelStockActual = new brinoria.objetos.ewlabel();
            this.ewlabelArticulo = new brinoria.objetos.ewlabel();
            this.ewlabelDiferencia = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewlabelPesoActual
            // 
            this.ewlabelPesoActual.AutoSize = true;
            this.ewlabelPesoActual.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelPesoActual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPesoActual.Location = new System.Drawing.Point(283, 1);
            this.ewlabelPesoActual.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelPesoActual.Name = "ewlabelPesoActual";
            this.ewlabelPesoActual.Size = new System.Drawing.Size(118, 16);
            this.ewlabelPesoActual.TabIndex = 5;
            this.ewlabelPesoActual.Text = "ewlabelPesoActual";
            this.ewlabelPesoActual.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabelStockDisponible
            // 
            this.ewlabelStockDisponible.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelStockDisponible.AutoSize = true;
            this.ewlabelStockDisponible.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelStockDisponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelStockDisponible.Location = new System.Drawing.Point(419, 1);
            this.ewlabelStockDisponible.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelStockDisponible.Name = "ewlabelStockDisponible";
            this.ewlabelStockDisponible.Size = new System.Drawing.Size(145, 16);
            this.ewlabelStockDisponible.TabIndex = 7;
            this.ewlabelStockDisponible.Text = "ewlabelStockDisponible";
            this.ewlabelStockDisponible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelStockActual
            // 
            this.ewlabelStockActual.AutoSize = true;
            this.ewlabelStockActual.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelStockActual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelStockActual.Location = new System.Drawing.Point(143, 1);
            this.ewlabelStockActual.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelStockActual.Name = "ewlabelStockActual";
            this.ewlabelStockActual.Size = new System.Drawing.Size(122, 16);
            this.ewlabelStockActual.TabIndex = 6;
            this.ewlabelStockActual.Text = "ewlabelStockActual";
            this.ewlabelStockActual.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewlabelArticulo
            // 
            this.ewlabelArticulo.AutoSize = true;
            this.ewlabelArticulo.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelArticulo.Location = new System.Drawing.Point(3, 1);
            this.ewlabelArticulo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelArticulo.Name = "ewlabelArticulo";
            this.ewlabelArticulo.Size = new System.Drawing.Size(136, 16);
            this.ewlabelArticulo.TabIndex = 8;
            this.ewlabelArticulo.Text = "Artículo seleccionado:";
            this.ewlabelArticulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelDiferencia
            // 
            this.ewlabelDiferencia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelDiferencia.AutoSize = true;
            this.ewlabelDiferencia.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelDiferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDiferencia.Location = new System.Drawing.Point(589, 1);
            this.ewlabelDiferencia.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelDiferencia.Name = "ewlabelDiferencia";
            this.ewlabelDiferencia.Size = new System.Drawing.Size(108, 16);
            this.ewlabelDiferencia.TabIndex = 9;
            this.ewlabelDiferencia.Text = "ewlabelDiferencia";
            this.ewlabelDiferencia.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelProduccionDetalle
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LemonChiffon;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ewlabelDiferencia);
            this.Controls.Add(this.ewlabelArticulo);
            this.Controls.Add(this.ewlabelPesoActual);
            this.Controls.Add(this.ewlabelStockDisponible);
            this.Controls.Add(this.ewlabelStockActual);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "LabelProduccionDetalle";
            this.Size = new System.Drawing.Size(700, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelPesoActual;
        private brinoria.objetos.ewlabel ewlabelStockDisponible;
        private brinoria.objetos.ewlabel ewlabelStockActual;
        private brinoria.objetos.ewlabel ewlabelArticulo;
        private brinoria.objetos.ewlabel ewlabelDiferencia;
    }
}
