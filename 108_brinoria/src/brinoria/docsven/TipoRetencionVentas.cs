namespace brinoria.docsven
{
    /// <summary>
    /// Fiscal, 0, is the default.
    /// </summary>
    public enum TipoRetencionVentas
    {
        Fiscal,
        NoFiscal,
        // Written from their callers in 024 (Visual/UserControls/DatosTicketRectificado.EventosYSeleccionTicket.cs)
        ESP_RETENCION_VEN_INDETERMINADO
    }
}
