namespace brinoria.docscompra
{
    /// <summary>
    /// Esta enumeración se utiliza para distinguir la tipología del motivo de la búsqueda de previsiones de pago.
    /// </summary>
    public enum TipoBusquedaPrevisiones
    {
        /// <summary>
        /// Busqueda is the plain search. The others identify the process the payment forecasts are
        /// looked up for.
        /// </summary>
        Busqueda,
        Asientos,
        Remesas,
        Pagares,
        Agrupaciones,
        // Added from the caller (frmPrevisionPago.btDocAceptar1_Click): the modes in which
        // accepting only records the checked forecasts.
        VisualizarPago,
        VisualizarRecibo,
        AplazarPrevision,
        ConsolidacionManualEfectosRecibidos,
        // Added from the caller (frmPrevisionCobro.BtDocAceptar1_Click): the plain search that only
        // records the checked forecasts, apart from the default mode, which collects them.
        BusquedaNormal,
    }
}
