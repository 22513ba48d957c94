using brinoria.articulo;


namespace brinoria.interficies
{
    /// <summary>
    /// Precio de un artículo a recalcular en una tarifa.
    /// </summary>
    public interface IArticuloPrecio
    {
        string _Articulo { get; set; }
        string _Nombre { get; set; }
        string _Talla { get; set; }
        string _Color { get; set; }
        /// <summary>
        /// Optional input price. Null lets the stored price be used.
        /// </summary>
        decimal? _PrecioIN { get; set; }
        /// <summary>
        /// Result price. Null means the line was not priced and will not be written.
        /// </summary>
        decimal? _PrecioOUT { get; }
        string _Incidencia { get; }
    }
}
