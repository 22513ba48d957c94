/*
 * Two pre-click checks for the grouping buttons of a purchase-document line grid. Each reads the
 * document line at the grid's current row and clears the caller's flag to block the click. They
 * rely on the row index also indexing _oDocumento._Lineas.
 */
using brinoria.interficies;
using brinoria.objetos.UserControls;

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        #region Bloque b)
        /// <summary>
        /// When every check passes, tlOk keeps whatever value the caller passed in.
        /// </summary>
        private void _btManteAgrupacion__Click_Before(ref bool tlOk)
        {
            if (string.IsNullOrWhiteSpace((string)_oDocumento._Lineas[_Grid.CurrentRow.Index]._Articulo))
            {
                tlOk = false;
                return;
            }
            // A line needs both groupings and a loaded article object. Either one missing cancels
            // the click.
            if (!_oDocumento._Lineas[_Grid.CurrentRow.Index]._TieneAgrupaciones || _oDocumento._Lineas[_Grid.CurrentRow.Index]._oArticulo == null)
            {
                tlOk = false;
                return;
            }
        }
        #endregion Bloque b)

        #region Bloque e)
        /// <summary>
        /// Same rules as the maintenance button, applied to the browse button.
        /// </summary>
        private void _btBrowAgrupacion__Click_Before(ref bool tlOk)
        {
            if (string.IsNullOrWhiteSpace(_oDocumento._Lineas[_Grid.CurrentRow.Index]._Articulo))
            {
                tlOk = false;
                return;
            }

            if (!_oDocumento._Lineas[_Grid.CurrentRow.Index]._TieneAgrupaciones || _oDocumento._Lineas[_Grid.CurrentRow.Index]._oArticulo == null)
            {
                tlOk = false;
                return;
            }
        }
        #endregion Bloque e)
    }
}
