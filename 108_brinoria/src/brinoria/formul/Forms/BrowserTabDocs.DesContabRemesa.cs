/*
 * Runs the Descontabilizar action of AccionContabDescontabRemesa on the selected record by setting
 * the code on the document, passing it to the button and clicking it, then releasing the document
 * and refreshing.
 */
using System;
using brinoria.@global;
using brinoria.contabilidad;

namespace brinoria.formul.Forms
{
    public partial class BrowserTabDocs : BrowserTab, brinoria.interficies.IListasPreviasPage, brinoria.interficies.IListasPreviasDocumento
    {
        protected void DesContabRemesa(object toDoc, object toBoton)
        {
            String cDocumentos = "";

            string idEmpresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Nothing happens if either argument is null or RecuperarCodigo fails.
            if (((dynamic)toDoc) != null && ((dynamic)toBoton) != null && RecuperarCodigo(ref cDocumentos, "|"))
            {
                // A code without "|" gets the current company prefixed and is padded to ten
                // characters, so "123" becomes company + "|       123".
                if (cDocumentos.Contains("|"))
                {
                    ((dynamic)toDoc)._Codigo = cDocumentos;
                }
                else
                {
                    ((dynamic)toDoc)._Codigo = idEmpresaActual + "|" + cDocumentos.Trim().PadLeft(10, ' ');
                }

                ((dynamic)toBoton)._Documento = toDoc;
                ((dynamic)toBoton)._eAccionRealizar = AccionContabDescontabRemesa.Descontabilizar;
                ((dynamic)toBoton).Enabled = true;
                ((dynamic)toBoton).PerformClick();
                ((dynamic)toDoc)._Abandonar_Documento();
                // Refreshes once the click has run and the document is released.
                Refresco();
            }
        }
    }
}
