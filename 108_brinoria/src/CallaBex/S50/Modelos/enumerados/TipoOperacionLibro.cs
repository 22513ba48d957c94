namespace CallaBex.S50.Modelos.enumerados
{
    /// <summary>
    /// Operación con que se envían las filas de un libro (SII, LROE, certificación de facturas).
    /// </summary>
    public enum TipoOperacionLibro
    {
        Alta,
        Alta_dev_regimen_viajeros,
        Modificacion,
        Modificacion_dev_regimen_viajeros,
        Anulacion,
        Baja,
        Personalizada,
        Personalizado,
        A00,
        A0P,
        COM,
        MCOM,
        COMPLET,
        Venta,
        VentaCorrecion,
        VentaABorrar,
        Compra,
        CompraCorrecion,
        CompraABorrar
    }
}
