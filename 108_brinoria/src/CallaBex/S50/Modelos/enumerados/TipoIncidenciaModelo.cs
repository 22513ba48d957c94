namespace CallaBex.S50.Modelos.enumerados
{
    /// <summary>
    /// Tipo de incidencia detectada al validar los registros de un modelo fiscal.
    /// </summary>
    public enum TipoIncidenciaModelo
    {
        Nif,
        RetencionVentaSobreTotalFactura,
        RetencionCompraSobreTotalFactura,
        CompensacionREAGyPPorcentaje1,
        OperacionesBienesInversionArt25,
        TipoImpositivoVigente,
        TipoImpositivoExentoExportaciones,
        TipoImpositivoExentoOperacionesInteriorExentasArt25,
        TipoImpositivoExentoOperacionesAreasExentas,
        TipoImpositivoExentoOperacionesExentasZEC,
        TipoImpositivoExentoOperacionesExentasDerechoDeduccion
    }
}
