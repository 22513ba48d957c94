using System;
using System.Linq;
using Microsoft.Office.Interop.Word;
using brinoria.interficies;
using brinoria.functions;
using brinoria.reports;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Clases;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding;
using CallaBex.Onboarding.Clases;
using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using brinoria.@global;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Pagina de documentos.
    /// </summary>

    public partial class BrowserTabDocs : BrowserTab, IListasPreviasDocumento, IListasPreviasPage
    {
        #region Protegidos
        protected void accionSepaRemesa(dynamic toDoc, btRemesaGenerarSepa toBoton)
        {
            string codigo = "";
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            if (toDoc != null && toBoton != null && RecuperarCodigo(ref codigo, "|"))
            {
                // A code that already holds the separator is used as the full key. Otherwise the
                // company is prefixed and the code is right-aligned to 10 characters, so "123"
                // becomes the company, "|", then seven spaces and "123".
                if (codigo.Contains("|"))
                    toDoc._Codigo = codigo;
                else
                    toDoc._Codigo = empresa + "|" + codigo.Trim().PadLeft(10, ' ');

                // Viewing needs an existing SEPA path. The document is abandoned before returning
                // so it is not left open.
                if (toBoton._eAccion == AccionGenerarVisualizarSepaRemesa.Visualizar && string.IsNullOrWhiteSpace(toDoc._RutaSEPA))
                {
                    FUNCTIONS._MessageBox("El fichero SEPA no ha sido generado todavía." + Environment.NewLine + Environment.NewLine + "Para visualizarlo se debe generar préviamente el fichero.", "Visualización de fichero SEPA", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, (FormBase)null);
                    toDoc._Abandonar_Documento();
                    return;
                }

                // The button acts on the document assigned to it. It is enabled first because
                // PerformClick raises Click only on an enabled button.
                toBoton._Documento = toDoc;
                toBoton.Enabled = true;

                toBoton.PerformClick();

                toDoc._Abandonar_Documento();

                this.Refresco();
            };
        }
        #endregion
    }
}
