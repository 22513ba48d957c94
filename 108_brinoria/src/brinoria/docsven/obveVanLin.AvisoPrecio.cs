/*
 * Asks whether a sale line's price should change when the new price differs from the previous one,
 * and returns the user's answer as a boolean.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using brinoria.interficies;
using brinoria.@global;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {

            /// <summary>
            /// Returns true whenever no question is shown, so a false result only comes from the
            /// user declining.
            /// </summary>
            private bool Aviso_Precio(decimal tnPrecioAnt, decimal tnPrecioAct)
            {
                bool aRetVal = true;

                // Both prices are rounded with the sale price mask before comparing, so with a
                // two-decimal mask 1.004 and 1.001 count as equal and no prompt appears.
                if (_lPresentarAviso && EW_GLOBAL._Moneda._MascaraPrecioVenta.Redondeo(tnPrecioAct) != EW_GLOBAL._Moneda._MascaraPrecioVenta.Redondeo(tnPrecioAnt) && _oDocVentaRef._llAvisAlb)
                {
                    string tcTmp = "Precio anterior: " + EW_GLOBAL._Moneda._MascaraPrecioVenta.StringFormatNet(tnPrecioAnt) + " \n" +
                    "Precio actual: " + EW_GLOBAL._Moneda._MascaraPrecioVenta.StringFormatNet(tnPrecioAct) +
                    " \n\n¿Desea cambiarlo?";

                    // Button2 (No) is the default, so pressing Enter yields false.
                    aRetVal = (_oDocVentaRef._MessageBox(tcTmp, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.Yes);

                }
                return aRetVal;

            }
        }
    }
}
