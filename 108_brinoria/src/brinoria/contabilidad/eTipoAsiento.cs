namespace brinoria.contabilidad
{
    /// <summary>
    /// Los tipos de asiento que se generan automáticamente, como el de las facturas.
    /// </summary>
    public enum eTipoAsiento
    {
        /// <summary>
        /// Zero is the default, so an uninitialised value falls back to the default entry type.
        /// </summary>
        AsientoDefecto = 0,  // Como el modelo es el mismo por defecto voy directo.
        AsientoFacturaVenta = 1,
        AsientoFacturaCompra = 2,
        // Written from their callers in 024 (Visual/Forms/frmAsientosIvaRepercutidoFactuCert.cs)
        Cobros
    }
}
