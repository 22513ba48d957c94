/*
 * Decides whether the control's document counts as a ticket still awaiting accounting, based on
 * its header invoice value and whether it already has an accounting value.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.docsven.UserControls
{
    public partial class txtFacturaDoc : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        #region "Private Methods"

        /// <summary>
        /// Returns true only for unaccounted documents; tlLetra is set to false on every true
        /// result and left unchanged on false.
        /// </summary>
        private bool DocumentoRelacionadoTicketPendienteContabilidar(ref bool tlLetra)
        {
            if (_oDocumento == null || string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura) || !string.IsNullOrWhiteSpace(_oDocumento._Asi))
                return false;

            string lcTipo = _oDocumento._Cabecera._Factura;
            if (lcTipo.Trim() == "ALBARAN")
            {
                tlLetra = false;
                return true;
            }

            // Takes the first character of the untrimmed value, so a leading space fails the T/V
            // test.
            string lcTipoAbv = lcTipo.Substring(0, 1);
            if (lcTipoAbv == "T" || lcTipoAbv == "V")
            {
                // For example, "T123" qualifies, while a value ten or more characters long after
                // trimming does not.
                if (lcTipo.Trim().Length < 10)
                {
                    tlLetra = false;
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
