/*
 * Handles the repeat option and the accept button caption for this print dialog, and lists the
 * option controls kept out of user configuration. Ticking repeat is allowed only when the
 * document's _Asi value is not blank. Every change to the check box ends by recomputing the button
 * caption.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.txtbox;
using brinoria.docsven.UserControls;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;


namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog     
    {
        private void ewCkRepetir_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while _lLoading is set, so checks applied during loading raise no warning.
            if (!_lLoading && ewCkRepetir.Checked)
            {
                if (string.IsNullOrEmpty(_Documento._Asi.Trim()))
                {
                    // Unchecking raises this handler again; with Checked false it only refreshes
                    // the caption.
                    ewCkRepetir.Checked = false;
                    _MessageBox("Solo se puede seleccionar si la factura ya está contabilizada.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else
                {
                    if (EW_GLOBAL._Empresa._EFactura)
                    {
                        // Only when the company's _EFactura is on, the check box follows the
                        // customer's setting.
                        chFacturaElectronicaDoc._Activado = _Documento._Cabecera._oCliente._ImprimirFacturaElectronica;
                    }
                }
            }
            _CheckNombreBoton();
        }

        private void _CheckNombreBoton()
        {
            // Other document types keep their existing caption.
            if (_Documento is obveVanFRA)
            {
                // Precedence is Repetir, then Contabilizar, then Imprimir, else Aceptar; for
                // example, with both boxes unchecked and action Nada, the caption stays "Aceptar".
                string sText = "Aceptar"; 
                if (ewCkRepetir.Checked)
                {
                    sText = "Repetir";
                }
                else if (chContabilizarFactura.Checked)
                {
                    sText = "Contabilizar";
                }
                else 
                {                     
                    // The type test also covers a null or non-TipoAccion selected value, leaving
                    // "Aceptar".
                    if (ewComboActionAfter.SelectedValue is TipoAccion && (TipoAccion)ewComboActionAfter.SelectedValue != TipoAccion.Nada)
                    {
                        sText = "Imprimir";
                    }
                }
                this.btDocAceptar1.Text = sText;
            }
        }

        public override List<string> _ConfigUserOptionsDisabled()
        {
            // A new list is built on each call.
            return new List<string>() {"cmbTipoImpresion","txtSerie", "ewTabDatosContabilizacion", "ewTabDatosRectificativas", "chRectificativa", "ewcmbEnvioSageConnect"};
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
