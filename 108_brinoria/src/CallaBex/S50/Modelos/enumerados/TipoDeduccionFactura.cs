namespace CallaBex.S50.Modelos.enumerados
{
    /// <summary>
    /// Deducción del IVA soportado de una factura.
    /// </summary>
    public enum TipoDeduccionFactura
    {
        Total,
        Parcial,
        No
    }
}
