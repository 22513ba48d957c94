/*
 * Checks the sales document typed into the linked-document field before it is linked to the
 * service. It picks error texts for the current document type, rejects an empty number, then loads
 * the document by company, letter and number. When the document's customer differs from the
 * service's customer, the user is asked whether to continue.
 */
#region IMPORTS
using System.Windows.Forms;
using gardenix.services.Negocio.Documentos;
using brinoria;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.reports;
using EW_DLL_FORMS = brinoria.formul.Forms;
#endregion


namespace gardenix.services.Visual.Forms
{
    public partial class frmGenerarAlbaran : FormDialog
    {
        /// <summary>
        /// Returns false when the number is blank, when no document is found, or when the user
        /// declines a customer mismatch; otherwise it returns true.
        /// </summary>
        private bool _VerificaDocumento()
        {
            bool resultado = true;
            string errorInexistente = "El albaran entrado no existe";
            string errorVacio = "El albaran entrado no puede quedar vacio";
            // The albarán texts are set before the switch as well, so any document type not listed
            // still gets the albarán messages.
            switch (loTipoDocumento)
            {
                default:
                case eTipoDocumento.AlbaranVenta:
                    errorInexistente = "El albaran entrado no existe";
                    errorVacio = "El albaran entrado no puede quedar vacio";
                    break;
                case eTipoDocumento.Factura:
                    errorInexistente = "La factura entrada no existe";
                    errorVacio = "La factura entrada no puede quedar vacia";
                    break;
                case eTipoDocumento.Ticket:
                    errorInexistente = "El ticket entrado no existe";
                    errorVacio = "El ticket entrado no puede quedar vacio";
                    break;
            }

            // A number made only of spaces counts as empty, and the letter is not checked here, so
            // a blank letter with a number still goes on to the lookup.
            if (string.IsNullOrWhiteSpace(txtDocumentoVinculado._Numero))
            {
                _MessageBox(errorVacio, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtDocumentoVinculado.Focus();
                resultado = false;
            }
            else
            {
                bool lbEncontrado = false;
                string lsCliente = "";
                // Delivery notes and tickets are loaded through the TPV sales class, and every other
                // type through the invoice class.
                if (loTipoDocumento == eTipoDocumento.AlbaranVenta || loTipoDocumento == eTipoDocumento.Ticket)
                {
                    // The company code comes from the global variable "wc_empresa", trimmed, so
                    // the lookup is limited to the current company.
                    obveVanTPV loDocVenta = new obveVanTPV() { _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim() };
                    loDocVenta._Letra = txtDocumentoVinculado._Letra;
                    loDocVenta._Numero = txtDocumentoVinculado._Numero;
                    lbEncontrado = loDocVenta._Load();
                    // The customer is read from the header whether or not the load succeeded, but
                    // it is only compared when the document was found.
                    lsCliente = loDocVenta._Cabecera._Cliente;
                }
                else
                {
                    obveVanFRA loDocVenta = new obveVanFRA() { _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim() };
                    loDocVenta._Letra = txtDocumentoVinculado._Letra;
                    loDocVenta._Numero = txtDocumentoVinculado._Numero;
                    lbEncontrado = loDocVenta._Load();
                    lsCliente = loDocVenta._Cabecera._Cliente;
                }
                if (!lbEncontrado)
                {
                    _MessageBox(errorInexistente, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Letter and number are both cleared so the user must enter the whole
                    // reference again after a failed lookup.
                    txtDocumentoVinculado._Letra = "";
                    txtDocumentoVinculado._Numero = "";
                    txtDocumentoVinculado.Focus();
                    resultado = false;
                }
                else
                {
                    // The prompt only appears when the customers differ, because the &&
                    // short-circuits. The second button, No, is the default, and only a No answer
                    // rejects the link.
                    if (lsCliente != servicio._Cliente &&
                            _MessageBox("El cliente del documento es distinto al del servicio, ¿Quieres continuar con la vinculación del documento de venta ?",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button2,
                                            DialogResult.No) == DialogResult.No)
                    {
                        resultado = false;
                    }
                }
            }

            return resultado;
        }
    }
}
