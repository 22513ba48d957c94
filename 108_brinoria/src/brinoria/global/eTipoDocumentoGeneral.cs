#pragma warning disable 1591

namespace brinoria.@global
{
    /// <summary>
    /// Enumerado que recoge los posibles tipos de documento de tipo no traspaso
    /// </summary>
    public enum eTipoDocumentoGeneral
    {
        /// <summary>
        /// Indica que pertenece a la agrupación de documentos de venta
        /// </summary>
        Ventas,

        /// <summary>
        /// Indica que pertenece a la agrupación de documentos de compra
        /// </summary>
        Compras,

        /// <summary>
        /// Indica que pertenece a la agrupación de documentos de movimientos de stock (inventarios, regularizaciones, entradas y salidas)
        /// </summary>
        Stocks,

        /// <summary>
        /// Indica que pertenece a otro tipo de documentos (también una agrupación pero con el objetivo de separar los que generan pedidos o albaranes de traspaso)
        /// </summary>
        Otros
    }
}
 #pragma warning restore 1591
