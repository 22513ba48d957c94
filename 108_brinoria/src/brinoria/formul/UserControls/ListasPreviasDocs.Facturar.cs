/*
 * Invoices the document selected in a previous-documents list. The selected code is loaded into
 * the given document, and if it has no invoice number the document is handed to the given button
 * and the button is clicked; otherwise a warning is shown.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.SII.Interfaces;

namespace brinoria.formul.UserControls
{
    public partial class ListasPreviasDocs : ListasPreviasUI, IListasPreviasDocumento, IListasPreviasPage
    {
        #region Métodos Facturación

        protected internal virtual void Facturar(dynamic toDoc, dynamic toBoton)
        {
            string tcTipoDocGrabar = "";

            if (toDoc != null && toBoton != null && RecuperarCodigo(ref tcTipoDocGrabar, "|"))
            {
                // Splits at the first "|", so "X|Y" loads with "Y" second and "X" third; a "|" at
                // index 0 falls to the else branch.
                if (tcTipoDocGrabar.IndexOf("|") > 0) //El 3º Parámetro es Ejercicio y serie Factura
                    toDoc._Load(_EmpresaActual, tcTipoDocGrabar.Substring(tcTipoDocGrabar.IndexOf("|") + 1), tcTipoDocGrabar.Substring(0, tcTipoDocGrabar.IndexOf("|")));
                else toDoc._Load(_EmpresaActual, tcTipoDocGrabar);

                // Only a blank invoice number counts as not yet invoiced.
                if (String.IsNullOrWhiteSpace(toDoc._Cabecera._Factura))
                {
                    toDoc._MostrarMensajes = true;
                    toBoton._Documento = toDoc;
                    // Enabled first, since PerformClick does nothing on a disabled button.
                    toBoton.Enabled = true;
                    toBoton.PerformClick();
                    Refresco();
                }
                else
                    FUNCTIONS._MessageBox("El documento ya está facturado.",
                                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion
    }
}
