namespace brinoria.docscompra
{
    /// <summary>
    /// Parámetro para elegir como se guarda en los documentos de compra,
    /// el Código de Barras del proveedor (el proveedor puede generar el suyo propio para cada artículo vendido).
    /// Esta funcionalidad se habilitará a través de un nuevo parámetro general accesible…
    /// desde Utilidades - Opciones del Sistema de gestión de S50. 
    /// Los valores posibles para este parámetro son: 
    /// - Ninguno
    /// - Actualizar Referencia del Proveedor en el Artículo.
    /// - Guardar aparte cada referencia de cada proveedor con cada artículo para mantenerlas todas.
    /// </summary>
    public enum eReferenciaProveedor
    {
        /// <summary>
        /// Nada is the default, 0, so unless set otherwise the supplier's barcode is not stored.
        /// Actualizar overwrites the single reference kept on the item. ConservarRegistro keeps one
        /// record per supplier and item.
        /// </summary>
        Nada,
        Actualizar,
        ConservarRegistro,
    }
}
