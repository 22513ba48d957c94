/*
 * Describes one article, size and colour with an input price, plus an output price and an
 * incidence that callers can only read.
 */
namespace brinoria.interficies
{
    #pragma warning disable 1591
    /// <summary>
    /// Representación gráfica de clase IArticuloPrecio
    /// </summary>
    public interface IArticuloPrecio
    {
        string _Articulo { get; set; }

        string _Nombre { get; set; }

        string _Talla { get; set; }

        string _Color { get; set; }

        /// <summary>
        /// Both prices are nullable, so null stands for a missing price instead of zero.
        /// </summary>
        decimal? _PrecioIN { get; set; }

        decimal? _PrecioOUT { get; }

        string _Incidencia { get; }
    }
    #pragma warning restore 1591
}
