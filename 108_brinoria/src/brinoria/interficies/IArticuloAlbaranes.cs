/*
 * Checks whether an article was bought in the current year.
 */
using brinoria.articulo;

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Representación gráfica de clase IArticuloAlbaranes
    /// </summary>
    public interface IArticuloAlbaranes
    {
        /// <summary>
        /// Returns the answer as a bool and fills the message and the purchase-movement type
        /// through ref.
        /// </summary>
        bool ArticuloCompradoEjercicioActual(ref string mensaje, ref ArticuloAlbaranes.TipoMovimientoCompra tipoMovimientoCompra, string empresa, string articulo);
    }
    #pragma warning restore 1591
}
