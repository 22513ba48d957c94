// Written from its callers (DatosFacturaContabilizacion proposes the default cause of an exempt
// invoice with it; MantegridDesgloseExenciones checks the same codes: 1 E1-art.20, 2 E2-art.21,
// 3 E3-art.22, 4 E4-art.23, 5 E4-art.24, 6 E5-art.25, 7 E6-otros; 0 no cause).
namespace brinoria.contabilidad
{
    /// <summary>
    /// Causa de exención de IVA de una factura emitida (SII).
    /// </summary>
    public enum eCausaExencion
    {
        SinDato = 0,
        ExentaPorArticulo20ApartadoUno = 1,
        ExportacionBienesArticulo21ApartadoUno = 2,
        OperacionDeExportacion = 3,
        OperacionSujetaAlRegimenEspecialGananciasNoTransformadas = 4,
        RegimenesAduanerosArticulo24 = 5,
        OperacionesZonaFrancaCGICEICGIC = 6,
        OperacionSinDerechoACreditoDeducible = 7
    }

    /// <summary>
    /// Causa de exención de IGIC de una factura emitida en Canarias (SII).
    /// </summary>
    public enum eCausaExencionCanarias
    {
        SinDato = 0
    }

    /// <summary>
    /// Causa de no sujeción de una factura emitida (SII): 1 por los artículos 7, 14 u otros,
    /// 2 por las reglas de localización.
    /// </summary>
    public enum eCausaNoSujecion
    {
        SinDato = 0,
        Art7Sin14 = 1,
        ExportacionBienes = 2
    }
}
