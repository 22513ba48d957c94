/*
 * Builds a remittance document's code from the current company and a code from RecuperarCodigo,
 * then has the given button post it and refreshes the list.
 */
using brinoria.contabilidad;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
public partial class ListasPreviasDocs : ListasPreviasUI, IListasPreviasDocumento, IListasPreviasPage
{

    protected void ContabRemesa(dynamic toDoc, dynamic toBoton)
    {
        String DescontabilizadoPor = "", EmpresaContabilizada;
        EmpresaContabilizada = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Nothing happens unless both objects are non-null and RecuperarCodigo returns true.
            if (toDoc != null && toBoton != null && RecuperarCodigo(ref DescontabilizadoPor, "|"))
            {
                // A code that already contains "|" is used as is; otherwise "42" becomes the
                // company, then "|", then "42" right-aligned to ten characters.
                if (DescontabilizadoPor.Contains("|"))
                    toDoc._Codigo = DescontabilizadoPor;
                else
                    toDoc._Codigo = EmpresaContabilizada + "|" + DescontabilizadoPor.Trim().PadLeft(10, ' ');

                // The document and the action must be set on the button before PerformClick
                // triggers it.
                toBoton._Documento = toDoc;
                toBoton._eAccionRealizar = AccionContabDescontabRemesa.Contabilizar;
                toBoton.Enabled = true;
                toBoton.PerformClick();
                toBoton._Abandonar_Documento(toDoc);
                Refresco();

            }
        }

    }
}
