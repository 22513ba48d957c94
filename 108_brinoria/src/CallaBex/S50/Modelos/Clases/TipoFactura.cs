namespace CallaBex.S50.Modelos.Clases
{
    using System.ComponentModel;

    /// <summary>
    /// Enumerado tipo de factura (ventas o compras)
    /// </summary>
    public enum TipoFactura
    {
        /// <summary>
        /// Numbering starts at 1; a stored 0 does not match any member.
        /// </summary>
        [Description("Factura de venta")]
        FacturaVenta = 1,
        [Description("Factura de compra")]
        FacturaCompra = 2,
        // Written from their callers in 024 (CallaBex/S50/Modelos/_140/LibroDetOperIntracomunitarias._140.cs)
        Rectificativa
    }
}
