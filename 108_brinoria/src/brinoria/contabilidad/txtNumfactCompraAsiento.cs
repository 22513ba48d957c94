/*
 * Adds duplicate checking and automatic numbering to a purchase invoice number box used in
 * accounting entries. The company code is read once from the global "wc_empresa" variable when the
 * control is built outside design mode, and the host supplies the supplier through _Proveedor.
 * Setting the supplier and leaving the box both run ValidarFacturaExistente, which clears the
 * number if that company and supplier already have it. Pressing Enter on an empty number asks
 * CONTABILIDAD for the next purchase invoice number and records whether it was filled in
 * automatically.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.@global;
using brinoria.functions;
using brinoria.docscompra.UserControls;

namespace brinoria.contabilidad
{
    #region " Clase de txtNumfactCompraAsiento "

    public class txtNumfactCompraAsiento : txtNumFacCompra
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ContadorFacturas = false;
        /// <summary>
        /// Set by the Enter handler: true only when the counter returned a non-blank number, false
        /// when it returned nothing.
        /// </summary>
        public bool _ContadorAutomatico = false;

        private IContainer components;
        private string _cProveedor = string.Empty;
        private string _cEmpresa = string.Empty;

        /// <summary>
        /// When false, ValidarFacturaExistente never queries CONTABILIDAD and never clears the
        /// number.
        /// </summary>
        public bool _ValidarFacturaExistente = true;

        public delegate void _SumaNumeroBeforeHandler(object sender, System.Windows.Forms.KeyPressEventArgs e);
        public event _SumaNumeroBeforeHandler _SumaNumeroBefore;

        public txtNumfactCompraAsiento()
        {
            this.InitializeComponent();

            if (!this.DesignMode)
            {
                _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
                this.SubscripcionEventos();
            }
        }

        [DefaultValue("")]
        public string _Proveedor
        {
            get { return _cProveedor; }
            set
            {
                // Assigning the supplier revalidates at once, so a number typed before the
                // supplier was chosen is still checked for duplicates.
                _cProveedor = value;
                this.ValidarFacturaExistente();
            }
        }




        private void SubscripcionEventos()
        {
            this.Leave += new EventHandler(this.txtNumfactCompraAsiento_Leave);
        }

        private void txtNumfactCompraAsiento_Leave(object sender, EventArgs e)
        {
            this.ValidarFacturaExistente();
        }

        private void ValidarFacturaExistente()
        {
            // Needs both an invoice and a supplier; with either one blank there is nothing to look
            // up, so nothing is checked or cleared.
            if (string.IsNullOrWhiteSpace(_Factura) || string.IsNullOrWhiteSpace(_cProveedor)) 
                return;

            if (_ValidarFacturaExistente && CONTABILIDAD._Existe_Factura_Compra(_cEmpresa, _Factura, _Proveedor, true))
            {
                FUNCTIONS._MessageBox("El número de factura de compra '" + _Factura + "' ya existe para el proveedor '" + _Proveedor + "' , introduzca otro número.", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                // Clearing the number makes the user enter a different one.
                _Factura = string.Empty;
                return;
            }
        }

        protected override void _TxtFacturaCompra_Keypress(object sender, KeyPressEventArgs e)
        {
            // Numbering runs only when the global "wl_factucom" flag or _ContadorFacturas is true;
            // returning here also skips recording the key in _cUltima_Tecla_Pulsada.
            if (!Convert.ToBoolean(global::brinoria.@global.EW_GLOBAL._GetVariable("wl_factucom")) && !_ContadorFacturas)
                return;

            // Subscribers see the key before any number is generated, so if they fill _Factura the
            // Enter branch below does not run.
            if (_SumaNumeroBefore != null) _SumaNumeroBefore(sender, e);

            // Example: with an empty box and Enter, a counter result of " 123 " sets _Factura to
            // "123" and _ContadorAutomatico to true; a blank result sets _Factura to empty and the
            // flag to false.
            if (string.IsNullOrWhiteSpace(this._Factura) && e.KeyChar == '\r')
            {
                string lcNumero = CONTABILIDAD._Suma_Numero_Factura_Compra(_cEmpresa);

                if (string.IsNullOrWhiteSpace(lcNumero))
                {
                    lcNumero = string.Empty;
                }
                else
                {
                    lcNumero = lcNumero.Trim();
                }

                this._ContadorAutomatico = (!string.IsNullOrWhiteSpace(lcNumero));

                this._Factura = lcNumero;
            }

            this._cUltima_Tecla_Pulsada = e.KeyChar;
        }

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }

    #endregion

}
