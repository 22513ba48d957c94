using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos.UserControls;

namespace brinoria.docsven.UserControls
{
    /// <summary>
    /// Grid de artículos para ventas
    /// </summary>
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        #region Row_Delete_After
        /// <summary>
        /// Controlador del evento Row_Delete_After
        /// </summary>
        private void gridArtDocVenta__Row_Delete_After(DataGridViewRow trRowDelete)
        {
        }
        #endregion
    }
}
