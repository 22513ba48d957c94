namespace brinoria.docsven
{
    /// <summary>
    /// Fiscal, 0, is the default.
    /// </summary>
    public enum TipoRetencionVentas
    {
        Fiscal,
        NoFiscal
    }
}
