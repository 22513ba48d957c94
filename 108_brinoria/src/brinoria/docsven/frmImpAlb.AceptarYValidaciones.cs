/*
 * Runs the accept action of the print dialog and the checks that gate it. The print-type combo
 * picks the path: index 0 prints the delivery note with argument 2, placed between
 * _Imprimir_Firma(false) and _Imprimir_Firma(true); index 1 prints the ticket report; index 2
 * either repeats an existing sales invoice or invoices the document. If invoicing is rejected, the
 * dialog stays open and the last user action is not saved. _Validaciones runs the date check, the
 * electronic-invoice check, the tab-control validation and then the accounting and rectificative
 * tab validators, stopping at the first failure.
 */
using brinoria.contabilidad;
using brinoria.docsven.UserControls;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        #region SOBREESCRITAS
        /// <summary>
        /// Evento producido al aceptar.
        /// </summary>
        /// <param name="toDocPrint">Propiedades de la impresión</param>
        protected override void _DoAceptar(interficies.IDocPrint toDocPrint)
        {
            // Only the invoicing case can set this to false, so a print through index 0 or 1
            // always counts as accepted.
            bool llAceptado = true;

            // Disabled while the work runs, so the button cannot be clicked again. It is enabled
            // again after the switch, whatever the outcome.
            btDocAceptar1.Enabled = false;

            _VistaPrevia = toDocPrint._Vista_Preliminar;

            switch (cmbTipoImpresion.SelectedIndex)
            {
                case 0:
                    _Imprimir_Firma(false);
                    _Imprimir_Albaran(2);
                    _Imprimir_Firma(true);
                    break;

                case 1:
                    _Imprimir_Albaran(Convert.ToInt32(DocPrintVenta.TipoImpresionReport.Ticket));
                    break;

                case 2:
                    // Factura
                    _Imprimir_Firma(false);

                    // Each option counts only when its checkbox is both enabled and checked, so a
                    // checked but disabled box is read as false.
                    bool llRectificativa = chRectificativa.Enabled && chRectificativa.Checked;
                    bool llPresentaPrevis = chPresentaPrevis.Enabled && chPresentaPrevis.Checked;
                    bool llVtoCobro = chContabilizarCobro.Enabled && chContabilizarCobro.Checked;
                    bool llVtoPorOper = chVencimPorOperacion.Enabled && chVencimPorOperacion.Checked;
                    bool llContabilizar = chContabilizarFactura.Enabled && chContabilizarFactura.Checked;
                    bool llTabsContaOk = ewTabImpr.TabPages.Contains(ewTabDatosContabilizacion);
                    // The rectificative data is usable only if its tab is in the tab control and
                    // _TabRectificativasEnabled is also true.
                    bool llTabsRectifOk = ewTabImpr.TabPages.Contains(ewTabDatosRectificativas) && _TabRectificativasEnabled;

                    // A document that is already a sales invoice is sent to _RepetirFactura. Any
                    // other type is invoiced, and _Imprimir_Firma(true) is called only if that
                    // succeeds.
                    if (_Documento._TipoDocumento == eTipoDocumento.FacturaVenta)
                    {
                        llAceptado = _RepetirFactura(llRectificativa, llPresentaPrevis, llVtoCobro, llVtoPorOper, llContabilizar, llTabsContaOk, llTabsRectifOk);
                    }
                    else
                    {
                        llAceptado = _Facturar(llRectificativa, llPresentaPrevis, llVtoCobro, llVtoPorOper, llContabilizar, llTabsContaOk, llTabsRectifOk);
                        if (llAceptado) _Imprimir_Firma(true);
                    }
                    break;
            }

            if (llAceptado) _SaveLastUserAction();

            btDocAceptar1.Enabled = true; // Vuelve a habilitar el botón Aceptar

            if (!llAceptado)
            {
                // Setting None keeps the modal dialog open after a rejected accept.
                this.DialogResult = DialogResult.None; // Anula el evento click del botón "Aceptar"
            }
        }

        public bool _Validaciones(bool tlForzarConta = false, bool tlForzarRectificativas = false)
        {
            // The checks run in order and return false at the first failure.
            if (!ValidFechas()) return false;

            if (!ValidaFacturaElectronica()) return false;

            string lcMsgError = string.Empty;

            // Validaciones generales
            var llIsOk = ewTabImpr.Validate(AddOnsUserControlController.ActionType.IgnoreErrors).AsEnumerable().Where(r => !r.Result).ToList();

            if (llIsOk.Count > 0) return false;

            // Pestaña Contabilización
            if ((tlForzarConta || (cmbTipoImpresion.SelectedIndex == 2 && ewTabImpr.TabPages.Contains(ewTabDatosContabilizacion))) && !datosFacturaContabilizacionImp._Validar(ref lcMsgError))
            {
                ewTabImpr.SelectedTab = ewTabDatosContabilizacion;
                return false;
            }

            // Here only the Checked state matters, not whether the checkbox is enabled, unlike in
            // the accept handler.
            bool llContabilizar = ewCkRepetir.Checked || chContabilizarFactura.Checked;

            // Pestaña Rectificativas
            if ((tlForzarRectificativas || (llContabilizar && cmbTipoImpresion.SelectedIndex == 2 && _TabRectificativasEnabled && ewTabImpr.TabPages.Contains(ewTabDatosRectificativas))) && !datosFacturaRectificativaImp._Validar(ref lcMsgError))
            {
                ewTabImpr.SelectedTab = ewTabDatosRectificativas;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validaciones específicas.
        /// </summary>
        protected bool Valid(bool tlForzarConta = false, bool tlForzarRectificativas = false)
        {

            return _Validaciones(tlForzarConta, tlForzarRectificativas);
        }

        #endregion SOBREESCRITAS

        #region FACTURA ELECTRÓNICA
        private bool ValidaFacturaElectronica()
        {
            // Si el cliente no imprime factura electrónica desactivamos el check
            if (!_Documento._Cabecera._oCliente._ImprimirFacturaElectronica) chFacturaElectronicaDoc._Activado = false;

            // Rejects only when the company uses electronic invoicing, the check is still on,
            // accounting is unchecked and the document's _Asi is blank after trimming.
            if (EW_GLOBAL._Empresa._EFactura && chFacturaElectronicaDoc._Activado && !chContabilizarFactura.Checked && string.IsNullOrEmpty(_Documento._Asi.Trim()))
            {
                FUNCTIONS._MessageBox("Imposible crear factura electrónica." + Environment.NewLine + "Para crear factura electrónica se debe contabilizar la factura.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                return false;
            }

            return true;
        }
        #endregion FACTURA ELECTRÓNICA
    }
}
