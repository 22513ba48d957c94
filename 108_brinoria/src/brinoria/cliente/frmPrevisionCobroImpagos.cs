/*
 * Dialog hosting a PrevisionCobroImpagos control that edits the impago fields of a PrevisionCobro
 * exposed through _PrevisionCobro. Accepting asks the control to validate, and when that fails it
 * shows the control's error and keeps the dialog open. Cancelling, by the cancel button or by any
 * close with a Cancel result, returns the impago fields to defaults through ResetearValores, and
 * reseteadoAlCancelar stops that reset from running twice.
 */
using brinoria.contabilidad;
using brinoria.formul.Forms;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace brinoria.cliente {
	public class frmPrevisionCobroImpagos : FormDialog {

		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created in InitializeComponent; the property below reads and writes its PrevisionCobro
        /// directly, so caller and control share one object.
        /// </summary>
        PrevisionCobroImpagos previsionCobroImpagos;

        private bool reseteadoAlCancelar;

        /// <summary>
        /// Creates an empty PrevisionCobro on first read when none was set, so ResetearValores and
        /// callers never get null.
        /// </summary>
        public PrevisionCobro _PrevisionCobro {
            get {
                if (previsionCobroImpagos._PrevisionCobro == null) {
                    previsionCobroImpagos._PrevisionCobro = new PrevisionCobro();
                }
                return previsionCobroImpagos._PrevisionCobro;
            }
            set {
                previsionCobroImpagos._PrevisionCobro = value;
            }
        }

        public frmPrevisionCobroImpagos() {
            InitializeComponent();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e) {
            if (!previsionCobroImpagos._Validar()) {
                _MessageBox(previsionCobroImpagos._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                // None overrides the result so the modal dialog stays open for correction.
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        private void btDocCancelar1_Click(object sender, EventArgs e) {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // The flag is set after the reset so the FormClosing handler that follows skips a
            // second reset.
            ResetearValores();
            reseteadoAlCancelar = true;
        }

        private void ResetearValores() {
            // Read first because the number is cleared below but is still needed for the
            // CONTABILIDAD call at the end.
            string numeroFactura = _PrevisionCobro._ImpagoNuevaFacturaNumero;
            _PrevisionCobro._ImpagoGastosBancariosContabilizar = false;
            _PrevisionCobro._ImpagoGastosBancariosFecha = null;
            _PrevisionCobro._ImpagoGastosBancariosDivisa = _PrevisionCobro._Divisa;
            _PrevisionCobro._ImpagoGastosBancariosCambio = _PrevisionCobro._Cambio;
            _PrevisionCobro._ImpagoGastosBancariosImporte = 0;
            _PrevisionCobro._ImpagoGastosBancariosCuenta = String.Empty;

            _PrevisionCobro._ImpagoNuevaFacturaGenerar = false;
            _PrevisionCobro._ImpagoNuevaFacturaNumero = String.Empty;
            _PrevisionCobro._ImpagoNuevaFacturaCuenta = String.Empty;
            _PrevisionCobro._ImpagoNuevaFacturaTipoIva = String.Empty;
            _PrevisionCobro._ImpagoNuevaFacturaContabilizar = false;
            _PrevisionCobro._ImpagoRepercutirGastos = false;
            _PrevisionCobro._ImpagoRepercutirImporte = 0;
            _PrevisionCobro._ImpagoRepercutirFacturaGenerar = false;
            _PrevisionCobro._ImpagoRepercutirTipoIva = String.Empty;
            _PrevisionCobro._ImpagoRepercutirCuenta = String.Empty;

            _PrevisionCobro._ImpagoGastosBancariosDivisa = String.Empty;
            // Only when the global wl_factucom converts to true is the captured number passed to
            // CONTABILIDAD with the company.
            if(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom"))){
                CONTABILIDAD._Resta_Numero_Factura_Compra(_PrevisionCobro._Empresa, numeroFactura);
            }
        }

        private void frmPrevisionCobroImpagos_FormClosing(object sender, FormClosingEventArgs e) {
            // Covers any close with a Cancel result that did not go through the cancel button
            // handler.
            if (DialogResult == System.Windows.Forms.DialogResult.Cancel && !reseteadoAlCancelar) {
                ResetearValores();
            }
            // Cleared so a later showing of the same form resets again.
            reseteadoAlCancelar = false;
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.previsionCobroImpagos = new PrevisionCobroImpagos();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(498, 479);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(519, 479);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDocAceptar1.Location = new System.Drawing.Point(373, 479);
            this.btDocAceptar1.Text = "&Contabilizar";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // previsionCobroImpagos
            // 
            this.previsionCobroImpagos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.previsionCobroImpagos.Location = new System.Drawing.Point(3, 1);
            this.previsionCobroImpagos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.previsionCobroImpagos.Name = "previsionCobroImpagos";
            this.previsionCobroImpagos.Size = new System.Drawing.Size(623, 470);
            this.previsionCobroImpagos.TabIndex = 3;
            // 
            // frmPrevisionCobroImpagos
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 532);
            this.Controls.Add(this.previsionCobroImpagos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmPrevisionCobroImpagos";
            this.Text = "Impagos de previsiones de cobro";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrevisionCobroImpagos_FormClosing);
            this.Controls.SetChildIndex(this.previsionCobroImpagos, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

		}

	}
}
