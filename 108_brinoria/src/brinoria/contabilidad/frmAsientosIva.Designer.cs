// Written from its callers: the designers of frmAsientosIvaSoportado and frmAsientosIvaRepercutido
// lay out and extend these controls (the invoice data panel with its title, account, concept,
// dates and invoice panels, and the VAT breakdown tab), laid out as in frmAsientosIvaExento.
#pragma warning disable 108
namespace brinoria.contabilidad
{
    partial class frmAsientosIva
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
            this.ewPanelTituloDatosFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosFactura = new brinoria.objetos.ewpanel();
            this.ewpanelCuenta = new brinoria.objetos.ewpanel();
            this.ewlblCuenta = new brinoria.objetos.ewlabel();
            this.txtCuenta = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewpanelConcepto = new brinoria.objetos.ewpanel();
            this.ewlblConcepto = new brinoria.objetos.ewlabel();
            this.txtConcepto = new brinoria.objetos.ewtextbox();
            this.ewpanelFechaFactura = new brinoria.objetos.ewpanel();
            this.ewlblFechaFactura = new brinoria.objetos.ewlabel();
            this.ewdateFechaFactura = new brinoria.objetos.ewdatetime();
            this.ewpanelRegistroContable = new brinoria.objetos.ewpanel();
            this.ewlblFechaRegistroContable = new brinoria.objetos.ewlabel();
            this.ewdateFechaRegistroContable = new brinoria.objetos.ewdatetime();
            this.ewpanelTipo_Iva = new brinoria.objetos.ewpanel();
            this.ewlblTipo_Iva = new brinoria.objetos.ewlabel();
            this.txtTipoIva = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewlblFactura = new brinoria.objetos.ewlabel();
            this.ewpanelFacturaIVA = new brinoria.objetos.ewpanel();
            this.ewtabcontrolDetalle = new brinoria.objetos.ewtabcontrol();
            this.tabIVA = new System.Windows.Forms.TabPage();
            this.ewpanelDesgloseIva = new brinoria.objetos.ewpanel();
            this.gridDesgloseIva = new brinoria.contabilidad.gridIvaAsientos();
            this.ewPanelTituloDatosFactura.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewpanelCuenta.SuspendLayout();
            this.ewpanelConcepto.SuspendLayout();
            this.ewpanelFechaFactura.SuspendLayout();
            this.ewpanelRegistroContable.SuspendLayout();
            this.ewpanelTipo_Iva.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewtabcontrolDetalle.SuspendLayout();
            this.tabIVA.SuspendLayout();
            this.ewpanelDesgloseIva.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloDatosFactura
            // 
            this.ewPanelTituloDatosFactura._Titulo = "Datos de la factura";
            this.ewPanelTituloDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDatosFactura.Location = new System.Drawing.Point(10, 9);
            this.ewPanelTituloDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosFactura.Name = "ewPanelTituloDatosFactura";
            this.ewPanelTituloDatosFactura.Size = new System.Drawing.Size(750, 29);
            this.ewPanelTituloDatosFactura.TabIndex = 0;
            this.ewPanelTituloDatosFactura.TabStop = false;
            // 
            // ewpanelDatosFactura
            // 
            this.ewpanelDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelRegistroContable);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelTipo_Iva);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFechaFactura);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelFactura);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelConcepto);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelCuenta);
            this.ewpanelDatosFactura.Location = new System.Drawing.Point(10, 38);
            this.ewpanelDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDatosFactura.Name = "ewpanelDatosFactura";
            this.ewpanelDatosFactura.Size = new System.Drawing.Size(751, 200);
            this.ewpanelDatosFactura.TabIndex = 1;
            // 
            // ewpanelCuenta
            // 
            this.ewpanelCuenta.Controls.Add(this.txtCuenta);
            this.ewpanelCuenta.Controls.Add(this.ewlblCuenta);
            this.ewpanelCuenta.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelCuenta.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCuenta.Name = "ewpanelCuenta";
            this.ewpanelCuenta.Size = new System.Drawing.Size(751, 35);
            this.ewpanelCuenta.TabIndex = 0;
            this.ewlblCuenta.AutoSize = true;
            this.ewlblCuenta.Location = new System.Drawing.Point(10, 7);
            this.ewlblCuenta.Name = "ewlblCuenta";
            this.ewlblCuenta.Text = "Cuenta:";
            this.txtCuenta.Location = new System.Drawing.Point(167, 2);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(570, 29);
            this.txtCuenta.TabIndex = 0;
            // 
            // ewpanelConcepto
            // 
            this.ewpanelConcepto.Controls.Add(this.txtConcepto);
            this.ewpanelConcepto.Controls.Add(this.ewlblConcepto);
            this.ewpanelConcepto.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelConcepto.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelConcepto.Name = "ewpanelConcepto";
            this.ewpanelConcepto.Size = new System.Drawing.Size(751, 35);
            this.ewpanelConcepto.TabIndex = 1;
            this.ewlblConcepto.AutoSize = true;
            this.ewlblConcepto.Location = new System.Drawing.Point(10, 7);
            this.ewlblConcepto.Name = "ewlblConcepto";
            this.ewlblConcepto.Text = "Concepto:";
            this.txtConcepto.Location = new System.Drawing.Point(167, 4);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.ReadOnly = true;
            this.txtConcepto.Size = new System.Drawing.Size(570, 25);
            this.txtConcepto.TabIndex = 0;
            this.txtConcepto.TabStop = false;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Controls.Add(this.ewpanelFacturaIVA);
            this.ewpanelFactura.Controls.Add(this.ewlblFactura);
            this.ewpanelFactura.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(751, 35);
            this.ewpanelFactura.TabIndex = 2;
            this.ewlblFactura.AutoSize = true;
            this.ewlblFactura.Location = new System.Drawing.Point(10, 7);
            this.ewlblFactura.Name = "ewlblFactura";
            this.ewlblFactura.Text = "Factura:";
            this.ewpanelFacturaIVA.Location = new System.Drawing.Point(167, 2);
            this.ewpanelFacturaIVA.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFacturaIVA.Name = "ewpanelFacturaIVA";
            this.ewpanelFacturaIVA.Size = new System.Drawing.Size(300, 31);
            this.ewpanelFacturaIVA.TabIndex = 0;
            // 
            // ewpanelFechaFactura
            // 
            this.ewpanelFechaFactura.Controls.Add(this.ewdateFechaFactura);
            this.ewpanelFechaFactura.Controls.Add(this.ewlblFechaFactura);
            this.ewpanelFechaFactura.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelFechaFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaFactura.Name = "ewpanelFechaFactura";
            this.ewpanelFechaFactura.Size = new System.Drawing.Size(751, 35);
            this.ewpanelFechaFactura.TabIndex = 3;
            this.ewlblFechaFactura.AutoSize = true;
            this.ewlblFechaFactura.Location = new System.Drawing.Point(10, 7);
            this.ewlblFechaFactura.Name = "ewlblFechaFactura";
            this.ewlblFechaFactura.Text = "Fecha factura:";
            this.ewdateFechaFactura.Location = new System.Drawing.Point(167, 4);
            this.ewdateFechaFactura.Name = "ewdateFechaFactura";
            this.ewdateFechaFactura.Size = new System.Drawing.Size(110, 25);
            this.ewdateFechaFactura.TabIndex = 0;
            // 
            // ewpanelTipo_Iva
            // 
            this.ewpanelTipo_Iva.Controls.Add(this.txtTipoIva);
            this.ewpanelTipo_Iva.Controls.Add(this.ewlblTipo_Iva);
            this.ewpanelTipo_Iva.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelTipo_Iva.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipo_Iva.Name = "ewpanelTipo_Iva";
            this.ewpanelTipo_Iva.Size = new System.Drawing.Size(751, 35);
            this.ewpanelTipo_Iva.TabIndex = 4;
            this.ewlblTipo_Iva.AutoSize = true;
            this.ewlblTipo_Iva.Location = new System.Drawing.Point(10, 7);
            this.ewlblTipo_Iva.Name = "ewlblTipo_Iva";
            this.ewlblTipo_Iva.Text = "Tipo de IVA:";
            this.txtTipoIva.Location = new System.Drawing.Point(167, 2);
            this.txtTipoIva.Name = "txtTipoIva";
            this.txtTipoIva.Size = new System.Drawing.Size(570, 29);
            this.txtTipoIva.TabIndex = 0;
            // 
            // ewpanelRegistroContable
            // 
            this.ewpanelRegistroContable.Controls.Add(this.ewdateFechaRegistroContable);
            this.ewpanelRegistroContable.Controls.Add(this.ewlblFechaRegistroContable);
            this.ewpanelRegistroContable.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelRegistroContable.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRegistroContable.Name = "ewpanelRegistroContable";
            this.ewpanelRegistroContable.Size = new System.Drawing.Size(751, 35);
            this.ewpanelRegistroContable.TabIndex = 5;
            this.ewpanelRegistroContable.Visible = false;
            this.ewlblFechaRegistroContable.AutoSize = true;
            this.ewlblFechaRegistroContable.Location = new System.Drawing.Point(10, 7);
            this.ewlblFechaRegistroContable.Name = "ewlblFechaRegistroContable";
            this.ewlblFechaRegistroContable.Text = "Fecha registro contable:";
            this.ewdateFechaRegistroContable.Location = new System.Drawing.Point(167, 4);
            this.ewdateFechaRegistroContable.Name = "ewdateFechaRegistroContable";
            this.ewdateFechaRegistroContable.Size = new System.Drawing.Size(110, 25);
            this.ewdateFechaRegistroContable.TabIndex = 0;
            // 
            // ewtabcontrolDetalle
            // 
            this.ewtabcontrolDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrolDetalle.Controls.Add(this.tabIVA);
            this.ewtabcontrolDetalle.Location = new System.Drawing.Point(12, 449);
            this.ewtabcontrolDetalle.Name = "ewtabcontrolDetalle";
            this.ewtabcontrolDetalle.SelectedIndex = 0;
            this.ewtabcontrolDetalle.Size = new System.Drawing.Size(751, 96);
            this.ewtabcontrolDetalle.TabIndex = 2;
            // 
            // tabIVA
            // 
            this.tabIVA.Controls.Add(this.ewpanelDesgloseIva);
            this.tabIVA.Margin = new System.Windows.Forms.Padding(0);
            this.tabIVA.Name = "tabIVA";
            this.tabIVA.Size = new System.Drawing.Size(743, 67);
            this.tabIVA.TabIndex = 0;
            this.tabIVA.Text = "Detalle de IVA";
            // 
            // ewpanelDesgloseIva
            // 
            this.ewpanelDesgloseIva.Controls.Add(this.gridDesgloseIva);
            this.ewpanelDesgloseIva.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDesgloseIva.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDesgloseIva.Name = "ewpanelDesgloseIva";
            this.ewpanelDesgloseIva.TabIndex = 0;
            // 
            // gridDesgloseIva
            // 
            this.gridDesgloseIva.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDesgloseIva.Margin = new System.Windows.Forms.Padding(0);
            this.gridDesgloseIva.Name = "gridDesgloseIva";
            this.gridDesgloseIva.TabIndex = 0;
            // 
            // frmAsientosIva
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 603);
            this.Controls.Add(this.ewtabcontrolDetalle);
            this.Controls.Add(this.ewpanelDatosFactura);
            this.Controls.Add(this.ewPanelTituloDatosFactura);
            this.Name = "frmAsientosIva";
            this.Text = "Desglose de IVA";
            this.ewPanelTituloDatosFactura.ResumeLayout(false);
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelCuenta.ResumeLayout(false);
            this.ewpanelCuenta.PerformLayout();
            this.ewpanelConcepto.ResumeLayout(false);
            this.ewpanelConcepto.PerformLayout();
            this.ewpanelFechaFactura.ResumeLayout(false);
            this.ewpanelFechaFactura.PerformLayout();
            this.ewpanelRegistroContable.ResumeLayout(false);
            this.ewpanelRegistroContable.PerformLayout();
            this.ewpanelTipo_Iva.ResumeLayout(false);
            this.ewpanelTipo_Iva.PerformLayout();
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewtabcontrolDetalle.ResumeLayout(false);
            this.tabIVA.ResumeLayout(false);
            this.ewpanelDesgloseIva.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosFactura;
        protected brinoria.objetos.ewpanel ewpanelDatosFactura;
        protected brinoria.objetos.ewpanel ewpanelCuenta;
        protected brinoria.objetos.ewlabel ewlblCuenta;
        protected brinoria.txtbox.UserControls.txtCuenta txtCuenta;
        protected brinoria.objetos.ewpanel ewpanelConcepto;
        protected brinoria.objetos.ewlabel ewlblConcepto;
        protected brinoria.objetos.ewtextbox txtConcepto;
        protected brinoria.objetos.ewpanel ewpanelFechaFactura;
        protected brinoria.objetos.ewlabel ewlblFechaFactura;
        protected brinoria.objetos.ewdatetime ewdateFechaFactura;
        protected brinoria.objetos.ewpanel ewpanelRegistroContable;
        protected brinoria.objetos.ewlabel ewlblFechaRegistroContable;
        protected brinoria.objetos.ewdatetime ewdateFechaRegistroContable;
        protected brinoria.objetos.ewpanel ewpanelTipo_Iva;
        protected brinoria.objetos.ewlabel ewlblTipo_Iva;
        protected brinoria.txtbox.UserControls.txtTipoIva txtTipoIva;
        protected brinoria.objetos.ewpanel ewpanelFactura;
        protected brinoria.objetos.ewlabel ewlblFactura;
        protected brinoria.objetos.ewpanel ewpanelFacturaIVA;
        protected brinoria.objetos.ewtabcontrol ewtabcontrolDetalle;
        protected System.Windows.Forms.TabPage tabIVA;
        protected brinoria.objetos.ewpanel ewpanelDesgloseIva;
        protected brinoria.contabilidad.gridIvaAsientos gridDesgloseIva;
    }
}
