#pragma warning disable 1591

namespace brinoria.functions
{
    /// <summary>
    /// Tipos de documentos de S50ERP Frontal según el Codigo de documento S50ERP que se compruebe
    /// </summary>
    public enum eTiposDocumentoImpresionMasiva
    {
        /// <summary>
        /// Explicit values 0 and 1, so casts from stored integers keep working if members are
        /// reordered.
        /// </summary>
        FacturasVenta = 0,
        AlbaranesVenta = 1
    }
}

#pragma warning restore 1591
