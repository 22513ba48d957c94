using brinoria.interficies;
using System;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class BrowserTabDocs : BrowserTab, IListasPreviasDocumento, IListasPreviasPage
    {
        protected internal virtual void Facturar(dynamic toDoc, dynamic toBoton)
        {
            string localVarTipoDoc = "";
            // Nothing happens if either argument is null or RecuperarCodigo returns false.
            if (toDoc != null && toBoton != null && RecuperarCodigo(ref localVarTipoDoc, "|"))
            {
                // A separator at index 0 does not split the code, so the whole string goes to the
                // two-argument _Load.
                if (localVarTipoDoc.IndexOf("|") > 0)
                {
                    // For "A|123", "123" is passed second and "A" last.
                    toDoc._Load(_EmpresaActual, localVarTipoDoc.Substring(localVarTipoDoc.IndexOf("|") + 1), localVarTipoDoc.Substring(0, localVarTipoDoc.IndexOf("|")));
                }
                else
                {
                    toDoc._Load(_EmpresaActual, localVarTipoDoc);
                }
                if (string.IsNullOrWhiteSpace(toDoc._Cabecera._Factura))
                {
                    toBoton._Documento = toDoc;
                    toBoton.Enabled = true;
                    // The button is enabled first because PerformClick does nothing on a disabled
                    // button.
                    toBoton.PerformClick();
                    Refresco();
                    return;
                }
                _MessageBox("El documento ya está facturado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
