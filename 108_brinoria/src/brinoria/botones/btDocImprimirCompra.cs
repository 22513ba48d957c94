/*
 * Purchase print button that keeps the base checks and no-op print unchanged.
 */
namespace brinoria.botones
{
    public class btDocImprimirCompra : btDocImprimirBase
    {

        #region Constructor
        public btDocImprimirCompra()
        { }
        #endregion

    }
}
