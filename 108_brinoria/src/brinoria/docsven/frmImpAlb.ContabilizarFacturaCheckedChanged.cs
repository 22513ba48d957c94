/*
 * Validates each toggle of the 'Contabilizar factura' checkbox and puts it back when the change is
 * not allowed. Unchecking is refused while the preview or payment-posting options are checked, or
 * when the invoice holding the albarán already has an entry in _Asi. Checking is refused for a
 * sales invoice that already has an entry while ewCkRepetir is visible. The handler may then reset
 * the Sage Connect combo, and finally calls _CheckNombreBoton.
 */
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.@global;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        private void chContabilizarFactura_CheckeChanged(object sender, EventArgs e)
        {
            // When this flag is off, the handler does nothing at all, including the final
            // _CheckNombreBoton call.
            if (!_handleContabilizarFacturaCheckedChangedEvent)
                return;

            if (!chContabilizarFactura.Checked)
            {
                // Collects the labels of the options that block unchecking. With both checked, it
                // builds "'<preview>' y '<cobro>'".
                string lCadena = string.Empty;
                if (chPresentaPrevis.Checked)
                    lCadena = "'" + chPresentaPrevis.Text.Trim() + "'";
                if (chContabilizarCobro.Checked)
                {
                    if (!string.IsNullOrWhiteSpace(lCadena))
                        lCadena += " y ";
                    lCadena += "'" + chContabilizarCobro.Text.Trim() + "'";
                }
                if (!string.IsNullOrWhiteSpace(lCadena))
                {
                    _MessageBox("Para desmarcar la opción 'Contabilizar factura' debe desmarcar " + lCadena + ".",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1,
                        DialogResult.OK);
                    // Setting Checked here raises this event again, and that second pass takes the
                    // checked branch.
                    chContabilizarFactura.Checked = true;
                }
                else
                {
                    // A non-blank _cFactura together with a non-blank _Asi is treated as an
                    // invoice that is already posted.
                    if (_Documento._TipoDocumento == eTipoDocumento.Factura && !string.IsNullOrWhiteSpace(_cFactura)
                        && !string.IsNullOrWhiteSpace(_Documento._Asi.Trim()))
                    {
                        _MessageBox("No se puede desmarcar Contabilizar factura porque la factura en la cual está incluido el albarán ya está contabilizada.",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1,
                            DialogResult.OK);
                        chContabilizarFactura.Checked = true;
                    }
                }
            }
            else
            {
                if (chContabilizarFactura.Checked && _Documento._TipoDocumento == eTipoDocumento.FacturaVenta
                    && ewCkRepetir.Visible && !string.IsNullOrEmpty(_Documento._Asi.Trim()))
                {
                    // Clearing the box raises this event again, this time through the unchecked
                    // branch.
                    chContabilizarFactura.Checked = false;
                    _MessageBox("Solo se puede seleccionar si la factura no está contabilizada.",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1,
                        DialogResult.OK);
                }
                else if (chContabilizarFactura.Checked)
                {
                    // With electronic invoicing enabled for the company, the e-invoice option
                    // takes the customer's setting.
                    if (EW_GLOBAL._Empresa._EFactura)
                        chFacturaElectronicaDoc._Activado = (bool)_Documento._Cabecera._oCliente._ImprimirFacturaElectronica;
                }
            }

            if (_Documento != null && _lSageNetwork)
            {
                // The combo is reset when posting is off, or when the company or the customer is
                // not synchronised.
                if (!chContabilizarFactura.Checked || !_lEmpresaSincronizadaSageNetwork || !_lClienteSincronizadoSageNetwork)
                {
                    //Para este caso no metemos el callback en la función inicializarComboSageConnect, ya que hay varios call a este método
                    inicializarComboSageConnect(ewcmbEnvioSageConnect);
                }
            }

            _CheckNombreBoton();
        }
    }
}
