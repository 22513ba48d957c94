namespace brinoria.lote.Clases
{
    /// <summary>
    /// Clase para gestionar lotes de documentos de stock incial
    /// </summary>
    public partial class LoteDocStockINI : Lote, brinoria.interficies.IStockExt, ILinVenDetOperable
    {
        /// <summary>
        /// Stock control is off for opening-stock batches only when the opening-stock batch setting
        /// says so.
        /// </summary>
        public override bool _Desactivar_Control_Stock()
        {
            // Reads the setting each call, so a changed batch configuration takes effect
            // immediately.
            return _oLotesConfig._SinMov_Ltstini;
        }
    }
}
