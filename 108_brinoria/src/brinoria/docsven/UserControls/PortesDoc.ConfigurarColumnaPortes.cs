/*
 * Sets the headers of the portes amount columns in the albaranes grid, with a VAT-included label
 * when that checkbox is checked and currency symbols when the sale is in another currency.
 */
using System.Windows.Forms;

using brinoria.ewbase;

namespace brinoria.docsven.UserControls
{
    public partial class PortesDoc : UserControl, brinoria.interficies.IObjetoDocumento
    {
        private void ConfigurarColumnaPortes()
        {
            string lcColHeader = ewChkIvaInc.Checked ? "Importe IVA portes" : "Importe portes";
            // Unless the document's currency is non-blank and differs from _lcMoneda, column 3
            // keeps its current header.
            if (_llDivisaVenta && _oDocVentaRef != null && !string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Divisa) && _oDocVentaRef._Cabecera._Divisa != _lcMoneda)
            {
                // Column 2 shows the company currency and column 3 the document's.
                ewgridAlbaranes.Columns[2].HeaderText = lcColHeader + " (" + Divisa._ObtenerSimboloDivisa(_loDivMonedaEmpresa._Codigo) + ") ";
                ewgridAlbaranes.Columns[3].HeaderText = lcColHeader + " (" + Divisa._ObtenerSimboloDivisa(_oDocVentaRef._Cabecera._oDivisa._Codigo) + ") ";
            }
            else
            {
                ewgridAlbaranes.Columns[2].HeaderText = lcColHeader;
            }
        }
    }
}
