/*
 * Links a sales document chosen in the dialog to the service, and handles the form's keyboard
 * navigation and its shown, closing and disposal events. _VincularDocumento resolves an invoice to
 * its first delivery note, loads the document, passes it to servicio and reports the outcome in a
 * message box. Control_Enter records the focused control in controlActual, which ProcessCmdKey
 * uses so that Enter moves focus the way Tab does.
 */
using brinoria.formul.Forms;
using System;
using System.Windows.Forms;

namespace gardenix.services.Visual.Forms
{
    public partial class frmGenerarAlbaran : FormDialog
    {
        private void _VincularDocumento()
        {
            brinoria.docventatpv.obveVanTPV doc = new brinoria.docventatpv.obveVanTPV();
            string docVinculado = "";
            bool todoOk = true;
            doc._Empresa = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            // This key is shown to the user: the letter followed by the number left-padded to
            // eight characters, so "A" and "123" give "A     123". When both parts are empty the
            // result is only spaces, and the whitespace check sends it to the unlinking branch.
            docVinculado = txtDocumentoVinculado._Letra + (txtDocumentoVinculado._Numero).PadLeft(8);
            if (!string.IsNullOrWhiteSpace(docVinculado))
            {
                // Delivery notes and tickets are linked directly by their own letter and number;
                // any other type is treated as an invoice.
                if (loTipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranVenta || loTipoDocumento == brinoria.docsven.eTipoDocumento.Ticket)
                {
                    
                    doc._Letra = txtDocumentoVinculado._Letra;
                    doc._Numero = txtDocumentoVinculado._Numero;
                }
                else
                {
                    brinoria.docsven.obveVanFRA factura = new brinoria.docsven.obveVanFRA();
                    factura._Empresa = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
                    factura._Letra = txtDocumentoVinculado._Letra;
                    factura._Numero = txtDocumentoVinculado._Numero;
                    factura._Load();
                    if (factura._AlbaranesVentaFactura != null && factura._AlbaranesVentaFactura.Count > 0)
                    {
                        doc._Letra = factura._AlbaranesVentaFactura[0]._Letra;
                        doc._Numero = factura._AlbaranesVentaFactura[0]._Numero;
                    }
                    else
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("No se ha vinculado la factura " + txtDocumentoVinculado._Letra + txtDocumentoVinculado._Numero + " no se ha encontrado la factura o su albarán origen.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        todoOk = false;
                    }
                }
                if (todoOk)
                {
                    // Linking happens only when the document loads; a failed load shows a message
                    // instead.
                    todoOk = doc._Load();
                    string textoDoc = (loTipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranVenta ? "el albarán " : loTipoDocumento == brinoria.docsven.eTipoDocumento.Ticket ? "el ticket " : "la factura ");
                    if (todoOk)
                    {
                        servicio._VincularDocumento(doc);
                        brinoria.functions.FUNCTIONS._MessageBox("Se ha vinculado " + textoDoc + docVinculado, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    else
                        brinoria.functions.FUNCTIONS._MessageBox("No se ha vinculado " + textoDoc + docVinculado + ", no se ha podido cargar.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            else
            {
                // With no key entered, servicio receives a document with only the company set.
                servicio._VincularDocumento(doc);
                brinoria.functions.FUNCTIONS._MessageBox("No se ha vinculado ningún documento al servicio.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

        }


        private void btDocCancelar1_Click(object sender, EventArgs e)
        {

        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Buttons keep their own Enter handling, so Enter still activates them.
            if ((this.ActiveControl as Button) == null)
            {
                if (keyData == Keys.Enter)
                {
                    // Focus moves forward from controlActual over tab stops, into nested controls,
                    // and wraps at the end. Returning true consumes the key.
                    this.SelectNextControl(controlActual, true, true, true, true);
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void frmGenerarAlbaran_Shown(object sender, EventArgs e)
        {
            txtClienteDefecto._ReadOnly = true;
        }

        private void frmGenerarAlbaran_FormClosed(object sender, FormClosedEventArgs e)
        {
            // cliente is released and set to null here, so it must not be used after the form
            // closes.
            cliente.Dispose();
            cliente = null;
        }

        private void Control_Enter(object sender, EventArgs e)
        {
            controlActual = sender as Control;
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
