/*
 * Builds a code from the current company variable and a recovered value, assigns it to the
 * document, then sets the button to Contabilizar, clicks it, abandons the document and refreshes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.interficies;

namespace brinoria.formul.Forms
{
    public partial class BrowserTabDocs : BrowserTab, brinoria.interficies.IListasPreviasDocumento, brinoria.interficies.IListasPreviasPage
    {
        protected void ContabRemesa(dynamic toDoc, dynamic toBoton)
        {
            string valor = "";

            string lempr = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            // Does nothing unless both arguments are non-null and RecuperarCodigo returns true.
            if (toDoc != null && toBoton != null && RecuperarCodigo(ref valor, "|"))
            {
                // A value already containing "|" is used as the full code.
                if (valor.Contains("|"))
                {
                    toDoc._Codigo = valor;
                }
                else
                {
                    // E.g. company "01" and value "42" give "01|        42", the value
                    // right-aligned to ten characters.
                    toDoc._Codigo = lempr + "|" + valor.Trim().PadLeft(10, ' ');
                }
                toBoton._Documento = toDoc;
                toBoton._eAccionRealizar = AccionContabDescontabRemesa.Contabilizar;
                toBoton.Enabled = true;
                toBoton.PerformClick();
                toDoc._Abandonar_Documento();
                Refresco();
            }
        }

    }
}
