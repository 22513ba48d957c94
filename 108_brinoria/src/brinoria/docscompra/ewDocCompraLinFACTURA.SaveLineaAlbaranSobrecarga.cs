/*
 * Gives the invoice line class a parameterless SaveLineaAlbaran that delegates to its boolean
 * overload.
 */
using System.Windows.Forms;


namespace brinoria.docscompra
{
    using DbParams = System.Collections.Generic.Dictionary<string, object>;
    public partial class ewDocCompraLinFACTURA : ewDocCompraLinALBARAN
    {
        #region Overrides

        private bool SaveLineaAlbaran()
        {
            // Always passes false; callers needing true must call the overload directly.
            return SaveLineaAlbaran(false);
        }

        #endregion
    }
}
