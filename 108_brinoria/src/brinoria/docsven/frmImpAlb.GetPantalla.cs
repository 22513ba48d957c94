/*
 * Picks the screen code string for printing a sales document from its document type, where
 * printing was opened from, and its report type. Invoice-style documents get IMP_FACT (or CON_FACT
 * when posting), and everything else falls back to IMP_ALB.
 */
using System.Windows.Forms;
using brinoria.formul.Forms;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
using brinoria.db;
using Word = Microsoft.Office.Interop.Word;
using brinoria.formul.Classes;

namespace brinoria.docsven
{
    public partial class frmImpAlb:brinoria.formul.Forms.FormPrintDialog
    {
        protected virtual string _GetPantalla(object toDocVenta)
        {

            if (_Documento._TipoDocumento == eTipoDocumento.FacturaVenta)
            {
                // A sale invoice opened from posting (Contabilizar) gets its own code, CON_FACT.
                if ((_Documento._DocPrint as DocPrintVentaFRA)._OpenFrom == DocPrintVentaFRA.OpenFrom.Contabilizar)
                {
                    return "CON_FACT";
                }
                return "IMP_FACT";
            }

            // On the albatpv screen, a Factura prints as IMP_FACT whatever its report type, while
            // an AlbaranVenta still needs report type 3.
            if (_oDocumento._FormDocumento != null && _oDocumento._FormDocumento._Pantalla == "albatpv" && (_Documento._TipoDocumento == eTipoDocumento.Factura || (_Documento._TipoDocumento == eTipoDocumento.AlbaranVenta && ((DocPrintVenta)_Documento._DocPrint)._Tipo_Report == 3)))
            {
                return "IMP_FACT";
            }

            // Elsewhere both types need report type 3 to print as an invoice.
            if ((_Documento._TipoDocumento == eTipoDocumento.Factura || _Documento._TipoDocumento == eTipoDocumento.AlbaranVenta) && ((DocPrintVenta)_Documento._DocPrint)._Tipo_Report == 3)
            {
                return "IMP_FACT";
            }

            return "IMP_ALB";
        }
    }
}
