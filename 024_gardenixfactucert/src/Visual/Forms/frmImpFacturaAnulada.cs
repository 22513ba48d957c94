// Written from its caller (DocPrintVentaAnulada._Show_Print): the print dialog of a cancelled
// invoice, 108's sales-document print dialog (frmImprimirDocVenta) opened on that invoice.
using brinoria.docsven;

namespace gardenix.factucert.Visual.Forms
{
    public class frmImpFacturaAnulada : frmImprimirDocVenta
    {
        public frmImpFacturaAnulada(object toDocumento) : base(toDocumento)
        {
        }
    }
}
