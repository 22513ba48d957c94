/*
 * Runs the open action of AccionCerrarAbrirRemesa on a button for a given document, but only when
 * both are non-null and RecuperarCodigo succeeds.
 */
using System;
using brinoria.contabilidad;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.formul.Forms
{
    public partial class BrowserTabDocs : BrowserTab, IListasPreviasDocumento, IListasPreviasPage
    {
        // AbrirRemesa
        protected void AbrirRemesa(dynamic toDoc, dynamic toBoton)
        {
            string text = "";
            string text2 = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            bool flag = Convert.ToBoolean(toDoc != null);
            dynamic obj;
            if (flag)
            {
                flag = Convert.ToBoolean(toBoton != null);
                if (flag)
                {
                    // RecuperarCodigo fills text by reference, and its result decides whether
                    // anything below runs.
                    obj = (flag & RecuperarCodigo(ref text, "|"));
                }
                else
                {
                    obj = flag;
                }
            }
            else
            {
                obj = flag;
            }
            bool flag2 = obj;
            if (flag2)
            {
                bool flag3 = text.Contains("|");
                if (flag3)
                {
                    toDoc._Codigo = text;
                }
                else
                {
                    // A code without "|" is prefixed with the company code and padded to 10
                    // characters; for example "01" and "42" give "01|        42".
                    toDoc._Codigo = text2 + "|" + text.Trim().PadLeft(10, ' ');
                }
                toBoton._Documento = toDoc;
                toBoton._eAccionRealizar = AccionCerrarAbrirRemesa.Abrir;
                toBoton.Enabled = true;
                // The click runs while the button still holds the document; only afterwards is the
                // document abandoned and the view refreshed.
                toBoton.PerformClick();
                toDoc._Abandonar_Documento();
                Refresco();
            }
        }
    }
}
