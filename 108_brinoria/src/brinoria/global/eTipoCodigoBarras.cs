#pragma warning disable 1591

namespace brinoria.@global
{
    /// <summary>
    /// Enumerado que recoge los tipos de código de barras.
    /// </summary>
    public enum eTipoCodigoBarras
    {
        /// <summary>
        /// Código de barras normal.
        /// </summary>
        Normal = 0,

        /// <summary>  
        /// Código de barras por peso.
        /// </summary>
        Peso,

        /// <summary>
        /// Código de barras por precio.
        /// </summary>
        Precio
    }
}
#pragma warning restore 1591
