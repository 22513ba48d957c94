#pragma warning disable 1591

namespace brinoria.@global
{
    /// <summary>
    /// Enumerado que recoge los posibles tipos de documento de traspaso de origen y destino
    /// </summary>
    public enum eTipoDocumentoTraspaso
    {
        /// <summary>
        /// El documento es un documento origen del traspaso
        /// </summary>
        DocumentoOrigen,

        /// <summary>
        /// El documento es un documento destino del traspaso
        /// </summary>
        DocumentoDestino
    }
}
#pragma warning restore 1591
