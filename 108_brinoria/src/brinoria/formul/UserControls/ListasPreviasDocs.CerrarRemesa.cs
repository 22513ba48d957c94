/*
 * Closes a remittance picked from a preview list: it gets the selected code, builds the
 * company-prefixed key when needed, hands the document to a button set to close and clicks it,
 * then abandons the document and refreshes the list.
 */
using System;
using brinoria.contabilidad;
using brinoria.interficies;

namespace brinoria.formul.UserControls
{
    public partial class ListasPreviasDocs : ListasPreviasUI, IListasPreviasDocumento, IListasPreviasPage
    {
        protected void CerrarRemesa(dynamic toDoc, dynamic toBoton)
        {
            string toCosa = "";
            string ls_empresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));
            if (toDoc != null && toBoton != null)
            {
                // RecuperarCodigo fills toCosa by reference; if it returns false, nothing happens.
                if (RecuperarCodigo(ref toCosa, "|"))
                {
                    // A code that already contains "|" is used as the full key.
                    if (toCosa.Contains("|"))
                    {
                      toDoc._Codigo = toCosa;
                    }
                    else
                    {
                      // For example, company "01" and code " 123 " give "01|       123", because
                      // the trimmed code is right-aligned to width 10.
                      toDoc._Codigo = ls_empresa + "|" + toCosa.Trim().PadLeft(10);//<--Para Incluir el nº de Empresa en la PK.
                    }
                    toBoton._Documento = toDoc;
                    toBoton._eAccionRealizar = AccionCerrarAbrirRemesa.Cerrar;
                    toBoton.Enabled = true;
                    toBoton.PerformClick();
                    toDoc._Abandonar_Documento();
                    Refresco();
                }
            }
        }        
    }
}
