namespace brinoria.contabilidad
{
    partial class frmAsientosIvaRECCRepercutido
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private txtNumfactVentaAsiento txtFactura;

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
            this.txtFactura = new brinoria.contabilidad.txtNumfactVentaAsiento();
            this.ewPanelTituloDatosCobroPago.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelFacturaRECC.SuspendLayout();
            this.ewPanelTituloDesgloseIva.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelTituloDatosCobroPago
            // 
            this.ewPanelTituloDatosCobroPago._Panel.Size = new System.Drawing.Size(750, 29);
            // 
            // ewpanelFacturaRECC
            // 
            this.ewpanelFacturaRECC.Controls.Add(this.txtFactura);
            // 
            // ewPanelTituloDesgloseIva
            // 
            this.ewPanelTituloDesgloseIva._Panel.Size = new System.Drawing.Size(752, 29);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(658, 417);
            // 
            // txtFactura
            // 
            this.txtFactura._Documento = null;
            this.txtFactura._Factura = "";
            this.txtFactura._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura._Letra = "";
            this.txtFactura._Numero = "";
            this.txtFactura._ReadOnly = false;
            this.txtFactura._Valor_Vacio = false;
            this.txtFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura.Location = new System.Drawing.Point(0, 1);
            this.txtFactura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFactura.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFactura.Size = new System.Drawing.Size(210, 28);
            this.txtFactura.TabIndex = 0;
            // 
            // frmAsientosIvaRECCRepercutido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 467);
            this.Name = "frmAsientosIvaRECCRepercutido";
            this.Text = "Desglose de IVA RECC en asientos de cobros";
            this.ewPanelTituloDatosCobroPago.ResumeLayout(false);
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelFacturaRECC.ResumeLayout(false);
            this.ewPanelTituloDesgloseIva.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
