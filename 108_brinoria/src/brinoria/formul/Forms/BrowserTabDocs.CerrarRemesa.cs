/*
 * Closes the selected row's document: recovers its key, builds a company-qualified code, gives the
 * document to a button set to AccionCerrarAbrirRemesa.Cerrar, clicks it, then abandons the
 * document and refreshes the view.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using brinoria;
using brinoria.@global;
using brinoria.reports;
using brinoria.contabilidad;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using System.Runtime.CompilerServices;
using brinoria.interficies;

#pragma warning disable CA1416
namespace brinoria.formul.Forms
{
    public partial class BrowserTabDocs : BrowserTab, IListasPreviasDocumento, IListasPreviasPage
    {
        protected void CerrarRemesa(dynamic toDoc, dynamic toBoton)
        {
            string tsKeyCadena = "";
            string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Nothing runs unless both the document and the button are given.
            if ((toDoc == null) ? false : toBoton != null)
            {
                if (RecuperarCodigo(ref tsKeyCadena, "|"))
                {
                    // A key that already has the separator is kept whole; otherwise the company is
                    // prefixed and the trimmed key is padded left to 10, so "42" becomes company,
                    // "|", eight spaces, "42".
                    if (tsKeyCadena.Contains("|"))
                        toDoc._Codigo = tsKeyCadena;
                    else
                        toDoc._Codigo = cEmpresa + "|" + tsKeyCadena.Trim().PadLeft(10, ' ');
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
