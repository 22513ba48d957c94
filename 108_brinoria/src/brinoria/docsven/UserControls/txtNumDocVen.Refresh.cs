/*
 * Copies the linked document's number and series letter into the control and locks it once a
 * number exists; with no document, refreshing does nothing.
 */
using brinoria.interficies;
using System.Windows.Forms;


namespace brinoria.docsven.UserControls
{
    public partial class txtNumDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        public void _Refresh()
        {
            if (_oDocumento != null)
            {
                // Reloads every series before the letter is assigned below, but only when a
                // numbered document's letter differs from the combo's current code.
                if (!string.IsNullOrWhiteSpace(_oDocumento._Numero) && _oDocumento._Letra != cmbFacturaDocSerie._Codigo)
                {
                    cmbFacturaDocSerie._RefreshPopulateAllSeries();
                }

                _Numero = _oDocumento._Numero;

                // A blank letter leaves the current letter unchanged.
                if (!string.IsNullOrWhiteSpace(_oDocumento._Letra))
                {
                    _Letra = _oDocumento._Letra;
                }

                // Read-only whenever the document already has a number.
                _ReadOnly = !string.IsNullOrWhiteSpace(_oDocumento._Numero);
            }

        }
    }
}
