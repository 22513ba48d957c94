/*
 * Fiscal operation types in two numbered blocks. The first, 0 to 10, covers purchases, imports,
 * regularization and the Art. 25 income document. The second, 51 to 69, covers sales, exports,
 * exempt and special-regime deliveries, plus income and expenses without invoice. Two further
 * codes sit alone at 100 and 120.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum eOperacionFiscal
    {
        [Description("Operación no definida")]
        NoDefinida,
        [Description("Compras bienes y servicios corrientes régimen general")]
        ComprasBBySSCorrientes,
        [Description("Compras bienes de inversión régimen general")]
        ComprasBienesInversion,
        [Description("Compensación régimen especial de agricultura, ganadería y pesca")]
        CompensacionREAGyP,
        [Description("Importaciones bienes y servicios corrientes")]
        ImportacionBBySSCorrientes,
        [Description("Importaciones bienes de inversión")]
        ImportacionBienesInversion,
        [Description("Compras inversión del sujeto pasivo")]
        ComprasISP,
        [Description("Compras inversión del sujeto pasivo bienes de inversión")]
        ComprasISPBienesInversion,
        [Description("Regularización")]
        Regularizacion,
        [Description("Importaciones bienes de inversión por el Art.25")]
        ImportacionesBienesInversionArt25,
        [Description("Documento de ingreso por el artículo 25")]
        DocumentoIngresoArt25,
        /// <summary>
        /// 0x33 is 51, so the gap after 10 leaves 11 to 50 unnamed. Members without a literal count
        /// on from the one before, so DevolucionesRV is 52.
        /// </summary>
        [Description("Ventas régimen general")]
        VentasRegimenGeneral = 0x33,
        [Description("Devoluciones en régimen de viajeros")]
        DevolucionesRV,
        [Description("Exportaciones")]
        Exportaciones = 0x35,
        [Description("Operaciones asimiladas a la exportación")]
        OperacionesAsimiladasExportacion = 0x36,
        [Description("Operaciones no sujetas que originan el derecho a deducción")]
        OperacionesNoSujetasDerechoDeduccion = 0x37,
        [Description("Ventas inversión sujeto pasivo")]
        VentasInversionSujetoPasivo = 0x38,
        [Description("Operaciones exentas en zona especial canaria – ZEC")]
        OperacionesExentasZEC = 0x39,
        /// <summary>
        /// Implicit 58, one past 0x39 (57). The next literal, 0x3b, is 59, so the run stays
        /// unbroken.
        /// </summary>
        [Description("Operaciones interiores exentas por artículo 25")]
        OperacionesInteriorExentasArt25,
        [Description("Operaciones relativas a áreas exentas")]
        OperacionesAreasExentas = 0x3b,
        [Description("Operaciones en régimen especial de bienes usados, objetos de arte, antigüedades o colección")]
        REBU = 60,
        /// <summary>
        /// Implicit 61, after REBU at 60; 0x3e (62) continues the run.
        /// </summary>
        [Description("Entregas de bienes de inversión para el transmitente")]
        EntregasBienesInversion,
        [Description("Operaciones exentas derecho deducción")]
        OperacionesExentasDerechoDeduccion = 0x3e,
        [Description("Entregas de inversión exentas por artículo 25")]
        OperacionesBienesInversionArt25,
        [Description("Ventas actividad de la empresa es agrícola, ganadera, forestal o pesquera")]
        VentasREAGyP,
        /// <summary>
        /// Implicit 65. GastosSinFactura is then 0x42, or 66, and the two implicit members after
        /// 0x43 take 68 and 69.
        /// </summary>
        [Description("Ingresos sin factura")]
        IngresosSinFactura,
        [Description("Gastos sin factura")]
        GastosSinFactura = 0x42,
        [Description("Entregas no habituales de oro de inversión")]
        OperacionesOroInversionNoHabituales = 0x43,
        [Description("Entregas de operaciones financieras no habituales")]
        OperacionesFinancierasNoHabituales,
        [Description("Entregas de bienes inmuebles no habituales")]
        EntregasBienesInmueblesNoHabituales,
        /// <summary>
        /// 100 and 120 stand apart from the 51 to 69 block. Inserting a member just before either
        /// would not shift them, but inserting one inside a block shifts that block's implicit
        /// members.
        /// </summary>
        [Description("Modificación de bases y cuotas por concurso o créditos incobrables")]
        ModificacionByCporConcurso = 100,
        [Description("Retenciones IRPF en compras ")]
        Withholding = 120
    }
}
