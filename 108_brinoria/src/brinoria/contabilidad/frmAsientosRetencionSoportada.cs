/*
 * Validates and binds the invoice number of a supported-retention entry line, building on the
 * inherited retention entry form. _Binding ties the txtFactura control to the bound line's
 * _Factura. The handlers hooked in _SuscripcionEventosRetencion keep a counter-drawn number in
 * _cFactura and pass it to CONTABILIDAD._Resta_Numero_Factura_Venta once the control holds a
 * different invoice. _VisibleChanged sets the entry type and the control's validation flags
 * whenever the form becomes visible. _Validar runs the base checks, then requires an invoice, then
 * calls ValidarFactura.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace brinoria.contabilidad
{
    public   class frmAsientosRetencionSoportada : frmAsientosRetencion
    {
        IContainer components = null;
        txtNumfactVentaAsiento txtFactura;

        public frmAsientosRetencionSoportada()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Two checks. Each one shows the entity's _Mensaje_Error, clears it so it is not shown
        /// again later, focuses the invoice and fails. The first applies only when a retention
        /// line's invoice differs from the bound one, that line is the last VAT record for the
        /// invoice, and _ConsultarPrevisionesAlbaranes returns false. The second fails when the
        /// bound entry already holds that invoice under output VAT for the retention account.
        /// </summary>
        private bool ValidarFactura()
        {
            if (_oAsientoLinea._EsRetencion && _oAsientoLinea._Factura != _oAsientoLineaBind._Factura && ((Asientos)_oAsiento)._EsUltimoRegistroIva(_oAsientoLinea._Linea, _oAsientoLinea._Factura) && !((Asientos)_oAsiento)._ConsultarPrevisionesAlbaranes(_oAsientoLinea._Factura, _oAsientoLinea._DatosRetencion._Cuenta, false, true))
            {
                _MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                _oAsiento._Mensaje_Error = string.Empty;
                txtFactura.Focus();
                return false;
            }

            if (((Asientos)_oAsientoBind)._ExisteFacturaAsiento(eTipoCuenta.IVARepercutido, _oAsientoLineaBind._Factura, _oAsientoLineaBind._DatosRetencion._Cuenta))
            {
                _MessageBox(_oAsientoBind._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                _oAsientoBind._Mensaje_Error = string.Empty;
                txtFactura.Focus();
                return false;
            }

            return true;
        }
    protected override void _SuscripcionEventosRetencion()
        {
            base._SuscripcionEventosRetencion();
            txtFactura.txtFacturaDocNum.Leave += new System.EventHandler(txtFacturaDocNum_Leave);
            txtFactura.txtFacturaDocNum.TextChanged += TxtFacturaDocNum_TextChanged;
            txtFactura._SumaNumeroBefore += TxtFactura__SumaNumeroBefore;
        }

        /// <summary>
        /// Before the counter produces another number, a number kept in _cFactura that no longer
        /// matches the control is passed to _Resta_Numero_Factura_Venta and forgotten.
        /// </summary>
        private void TxtFactura__SumaNumeroBefore(object sender, KeyPressEventArgs e)
        {
            if(!string.IsNullOrWhiteSpace(_cFactura))
                if (txtFactura._Factura!= _cFactura)
                {
                    CONTABILIDAD._Resta_Numero_Factura_Venta(_oAsientoLineaBind._Empresa, _cFactura);
                    _cFactura = string.Empty;
                }
        }
        private void TxtFacturaDocNum_TextChanged(object sender, EventArgs e)
        {
            // If _ModificarNumeroFactura refuses the change, the control is reset to the line's
            // invoice. Any TextChanged this raises finds the two values equal and stops.
            if (_oAsientoLinea._Factura != txtFactura._Factura)
                if (!_ModificarNumeroFactura())
                {
                    txtFactura._Factura = _oAsientoLinea._Factura;
                    return;
                }
        }
        private void txtFacturaDocNum_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_cFactura))
                if (txtFactura._Factura != _cFactura)
                {
                    CONTABILIDAD._Resta_Numero_Factura_Venta(_oAsientoLineaBind._Empresa, _cFactura);
                    _cFactura = string.Empty;
                }

            // A number is remembered only when it came from the automatic counter and both invoice
            // and number are filled. An emptied invoice switches the counter off.
            if (txtFactura._ContadorAutomatico && !string.IsNullOrWhiteSpace(txtFactura._Factura) && !string.IsNullOrWhiteSpace(txtFactura._Numero))
                    _cFactura = txtFactura._Factura;
            if(string.IsNullOrWhiteSpace(txtFactura._Factura)&& txtFactura._ContadorAutomatico)
                txtFactura._ContadorAutomatico = false;
        }

        protected override void _VisibleChanged()
        {
            // Setup runs only while the form is visible or being disposed, so hiding it skips this
            // block.
            if (IsDisposed || Disposing || Visible)
            {
                base._VisibleChanged();
                if (_oAsientoBind != null && ((Asientos)_oAsientoBind)._eTipoAsiento != eTipoAsiento.AsientoDefecto)
                    _eTipoAsiento = ((Asientos)_oAsientoBind)._eTipoAsiento;
                else
                    _eTipoAsiento = eTipoAsiento.AsientoFacturaVenta;
                if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("Wl_SerFact")) &&
                            Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("Wl_FactSer")))
                {
                    txtFactura.Location = new Point(txtFactura.Location.X-2, txtFactura.Location.Y);
                }
                _cRetencion = "soportada";
                txtFactura._ValidarCambioSerie = true;
                txtFactura._ValidarFacturaExistente = false;
            }
        }

        protected override void _Binding()
        {
            base._Binding();
            // Drops the first existing binding so that calling _Binding again does not bind
            // _Factura twice, which Add would reject.
            if (txtFactura.DataBindings.Count > 0) txtFactura.DataBindings.RemoveAt(0);
            txtFactura.DataBindings.Add("_Factura", _oAsientoLineaBind, "_Factura", true);
        }

        protected override bool _Validar()
        {
            if (!base._Validar())
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(_oAsientoLineaBind._Factura))
            {
                _MessageBox("Es necesario indicar la factura.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button2, DialogResult.No);
                txtFactura.Focus();
                return false;
            }

            if (!ValidarFactura())
                return false;

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosRetencionSoportada));
            this.txtFactura = new brinoria.contabilidad.txtNumfactVentaAsiento();
            this.ewPanelTituloDatosFactura.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelFacturaRetencion.SuspendLayout();
            this.ewPanelTituloDatosRetencion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this._oErrorProvider).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelTituloDatosFactura
            // 
            this.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(644, 29);
            this.ewPanelTituloDatosFactura.Size = new System.Drawing.Size(644, 29);
            // 
            // ewpanelFacturaRetencion
            // 
            this.ewpanelFacturaRetencion.Controls.Add((System.Windows.Forms.Control)this.txtFactura);
            // 
            // ewPanelTituloDatosRetencion
            // 
            this.ewPanelTituloDatosRetencion._Panel.Size = new System.Drawing.Size(646, 29);
            this.ewPanelTituloDatosRetencion.Size = new System.Drawing.Size(646, 29);
            // 
            // ewchkRelacion
            // 
            this.ewchkRelacion.Location = new System.Drawing.Point(9, 318);
            // 
            // btBorrar
            // 
            this.btBorrar.Location = new System.Drawing.Point(8, 342);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(531, 342);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(559, 344);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(410, 342);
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
            this.txtFactura.Location = new System.Drawing.Point(-1, -2);
            this.txtFactura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFactura.MinimumSize = new System.Drawing.Size(0, 28);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFactura.Size = new System.Drawing.Size(150, 29);
            this.txtFactura.TabIndex = 0;
            // 
            // frmAsientosRetencionSoportada
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 391);
            this.Name = "frmAsientosRetencionSoportada";
            this.Text = "Cuadro de retención soportada";
            this.ewPanelTituloDatosFactura.ResumeLayout(false);
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelFacturaRetencion.ResumeLayout(false);
            this.ewPanelTituloDatosRetencion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this._oErrorProvider).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
