// Written from its callers: the designers of frmAsientosIvaRECCSoportado and
// frmAsientosIvaRECCRepercutido extend these controls (the payment or collection data title, the
// invoice data panel with the invoice panel that holds their invoice box, the collection or
// payment date ewdateFechaRECC, and the cash-basis VAT breakdown with its title).
#pragma warning disable 108
namespace brinoria.contabilidad
{
    partial class frmAsientosIvaRECC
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.ewPanelTituloDatosCobroPago = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosFactura = new brinoria.objetos.ewpanel();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewlblFactura = new brinoria.objetos.ewlabel();
            this.ewpanelFacturaRECC = new brinoria.objetos.ewpanel();
            this.ewpanelFechaRECC = new brinoria.objetos.ewpanel();
            this.ewlblFechaRECC = new brinoria.objetos.ewlabel();
            this.ewdateFechaRECC = new brinoria.objetos.ewdatetime();
            this.ewPanelTituloDesgloseIva = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.gridDesgloseIva = new brinoria.contabilidad.gridIvaRECCAsientos();
            this.ewPanelTituloDatosCobroPago.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelFacturaRECC.SuspendLayout();
            this.ewpanelFechaRECC.SuspendLayout();
            this.ewPanelTituloDesgloseIva.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloDatosCobroPago
            // 
            this.ewPanelTituloDatosCobroPago._Titulo = "Datos del cobro o pago";
            this.ewPanelTituloDatosCobroPago.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDatosCobroPago.Location = new System.Drawing.Point(2, 9);
            this.ewPanelTituloDatosCobroPago.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosCobroPago.Name = "ewPanelTituloDatosCobroPago";
            this.ewPanelTituloDatosCobroPago.Size = new System.Drawing.Size(750, 29);
            this.ewPanelTituloDatosCobroPago.TabIndex = 0;
            this.ewPanelTituloDatosCobroPago.TabStop = false;
            // 
            // ewpanelDatosFactura
            // 
            this.ewpanelDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFechaRECC);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFactura);
            this.ewpanelDatosFactura.Location = new System.Drawing.Point(2, 38);
            this.ewpanelDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDatosFactura.Name = "ewpanelDatosFactura";
            this.ewpanelDatosFactura.Size = new System.Drawing.Size(752, 70);
            this.ewpanelDatosFactura.TabIndex = 1;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Controls.Add(this.ewpanelFacturaRECC);
            this.ewpanelFactura.Controls.Add(this.ewlblFactura);
            this.ewpanelFactura.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(752, 35);
            this.ewpanelFactura.TabIndex = 0;
            this.ewlblFactura.AutoSize = true;
            this.ewlblFactura.Location = new System.Drawing.Point(10, 7);
            this.ewlblFactura.Name = "ewlblFactura";
            this.ewlblFactura.Text = "Factura:";
            this.ewpanelFacturaRECC.Location = new System.Drawing.Point(167, 2);
            this.ewpanelFacturaRECC.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFacturaRECC.Name = "ewpanelFacturaRECC";
            this.ewpanelFacturaRECC.Size = new System.Drawing.Size(300, 31);
            this.ewpanelFacturaRECC.TabIndex = 0;
            // 
            // ewpanelFechaRECC
            // 
            this.ewpanelFechaRECC.Controls.Add(this.ewdateFechaRECC);
            this.ewpanelFechaRECC.Controls.Add(this.ewlblFechaRECC);
            this.ewpanelFechaRECC.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelFechaRECC.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaRECC.Name = "ewpanelFechaRECC";
            this.ewpanelFechaRECC.Size = new System.Drawing.Size(752, 35);
            this.ewpanelFechaRECC.TabIndex = 1;
            this.ewlblFechaRECC.AutoSize = true;
            this.ewlblFechaRECC.Location = new System.Drawing.Point(10, 7);
            this.ewlblFechaRECC.Name = "ewlblFechaRECC";
            this.ewlblFechaRECC.Text = "Fecha:";
            this.ewdateFechaRECC.Location = new System.Drawing.Point(167, 4);
            this.ewdateFechaRECC.Name = "ewdateFechaRECC";
            this.ewdateFechaRECC.Size = new System.Drawing.Size(110, 25);
            this.ewdateFechaRECC.TabIndex = 0;
            // 
            // ewPanelTituloDesgloseIva
            // 
            this.ewPanelTituloDesgloseIva._Titulo = "Desglose de IVA";
            this.ewPanelTituloDesgloseIva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDesgloseIva.Location = new System.Drawing.Point(2, 118);
            this.ewPanelTituloDesgloseIva.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDesgloseIva.Name = "ewPanelTituloDesgloseIva";
            this.ewPanelTituloDesgloseIva.Size = new System.Drawing.Size(752, 29);
            this.ewPanelTituloDesgloseIva.TabIndex = 2;
            this.ewPanelTituloDesgloseIva.TabStop = false;
            // 
            // gridDesgloseIva
            // 
            this.gridDesgloseIva.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDesgloseIva.Location = new System.Drawing.Point(2, 150);
            this.gridDesgloseIva.Margin = new System.Windows.Forms.Padding(0);
            this.gridDesgloseIva.Name = "gridDesgloseIva";
            this.gridDesgloseIva.Size = new System.Drawing.Size(752, 250);
            this.gridDesgloseIva.TabIndex = 3;
            // 
            // frmAsientosIvaRECC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 467);
            this.Controls.Add(this.gridDesgloseIva);
            this.Controls.Add(this.ewPanelTituloDesgloseIva);
            this.Controls.Add(this.ewpanelDatosFactura);
            this.Controls.Add(this.ewPanelTituloDatosCobroPago);
            this.Name = "frmAsientosIvaRECC";
            this.Text = "Desglose de IVA RECC";
            this.ewPanelTituloDatosCobroPago.ResumeLayout(false);
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelFacturaRECC.ResumeLayout(false);
            this.ewpanelFechaRECC.ResumeLayout(false);
            this.ewpanelFechaRECC.PerformLayout();
            this.ewPanelTituloDesgloseIva.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosCobroPago;
        protected brinoria.objetos.ewpanel ewpanelDatosFactura;
        protected brinoria.objetos.ewpanel ewpanelFactura;
        protected brinoria.objetos.ewlabel ewlblFactura;
        protected brinoria.objetos.ewpanel ewpanelFacturaRECC;
        protected brinoria.objetos.ewpanel ewpanelFechaRECC;
        protected brinoria.objetos.ewlabel ewlblFechaRECC;
        protected brinoria.objetos.ewdatetime ewdateFechaRECC;
        protected brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDesgloseIva;
        protected brinoria.contabilidad.gridIvaRECCAsientos gridDesgloseIva;
    }
}
