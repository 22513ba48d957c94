/*
 * Defines the fixed set of tax-configuration kinds under which a model can group VAT types,
 * numbered 1 to 30 without gaps. Each member carries a TipoConfiguracionModeloImpuestosInfo
 * attribute with three strings: a code identical to the member name, a Spanish description, and a
 * usage note that is empty for many entries. No member has the value 0, so an unassigned field of
 * this enum type holds a value that matches no name.
 */
namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Enumero de los tipos de impuestos que pueden ir en los modelos
    /// </summary>
    public enum TipoConfiguracionModeloImpuestos
    {
        /// <summary>
        /// Entries 1 to 4 cover accrued VAT. The first attribute string repeats the member name, so
        /// renaming a member without also editing its attribute leaves the two out of step.
        /// </summary>
        [TipoConfiguracionModeloImpuestosInfo("DEV_01", "IVA Devengado", "")]
        DEV_01 = 1,
        [TipoConfiguracionModeloImpuestosInfo("DEV_02", "IVA Devengado - Segundo Iva", "")]
        DEV_02 = 2,
        [TipoConfiguracionModeloImpuestosInfo("DEV_03", "IVA Devengado - Tercer Iva", "")]
        DEV_03 = 3,
        [TipoConfiguracionModeloImpuestosInfo("DEV_04", "IVA Devengado - Adquisiciones intracomunitarias de bienes y servicios", "")]
        DEV_04 = 4,
        [TipoConfiguracionModeloImpuestosInfo("SUJ_B1", "Otras operaciones con inversión del Sujeto Pasivo para bienes de inversión", "")]
        SUJ_B1 = 5,
        [TipoConfiguracionModeloImpuestosInfo("SER_01", "Otras operaciones con Inversión del Sujeto Pasivo (Excepto ADQ. Intracom.)", "")]
        SER_01 = 6,
        /// <summary>
        /// DEV_MO's note is shared by DED_RE, DEV_EI, NSECDD, DEV_ON, DEV_IS, ODD390, AIE390 and
        /// DCA390: all movement under a VAT code configured in one of these goes to that block.
        /// </summary>
        [TipoConfiguracionModeloImpuestosInfo("DEV_MO", "Modificación de bases y cuotas", "Todo el movimiento realizado en este código de IVA irá a parar a este bloque.")]
        DEV_MO = 7,

        /// <summary>
        /// The deductible entries pair current goods with investment goods (DED_01/DED_B1,
        /// DED_02/DED_B2, DED_03/DED_B3), and the intra-community group adds services as DED_S3.
        /// </summary>
        [TipoConfiguracionModeloImpuestosInfo("DED_01", "IVA Deducible en operaciones interiores de bienes y servicios corrientes", "")]
        DED_01 = 8,
        [TipoConfiguracionModeloImpuestosInfo("DED_B1", "IVA Deducible en operaciones interiores de bienes de inversión", "")]
        DED_B1 = 9,

        [TipoConfiguracionModeloImpuestosInfo("DED_02", "IVA Deducible por importaciones de bienes corrientes", "")]
        DED_02 = 10,
        [TipoConfiguracionModeloImpuestosInfo("DED_B2", "IVA Deducible por las importaciones de bienes de inversión", "")]
        DED_B2 = 11,

        [TipoConfiguracionModeloImpuestosInfo("DED_03", "IVA Deducible en adquisiciones intracomunitarias de bienes corrientes", "")]
        DED_03 = 12,
        [TipoConfiguracionModeloImpuestosInfo("DED_S3", "IVA Deducible en adquisiciones intracomunitarias de servicios", "")]
        DED_S3 = 13,
        [TipoConfiguracionModeloImpuestosInfo("DED_B3", "IVA Deducible en adquisiciones intracomunitarias de bienes de inversión", "")]
        DED_B3 = 14,

        /// <summary>
        /// DED_AD and DED_AI both send their VAT types to box 77. They differ only in which import
        /// boxes they also add to: 32 and 33 for current goods, 34 and 35 for investment goods.
        /// </summary>
        [TipoConfiguracionModeloImpuestosInfo("DED_AD", "IVA Deducible por cuotas satisfechas en las importaciones liquidado por la Aduana pdte. de ingreso", "Los tipos de IVA aquí indicados se mostrarán en la casilla [77] (IVA a la importación liquidado por la Aduana pendiente de ingreso) y se sumará a las casillas [32] y [33] (IVA Deducible en las importaciones de bienes corrientes).")]
        DED_AD = 15,
        [TipoConfiguracionModeloImpuestosInfo("DED_AI", "IVA Deducible cuotas satisfechas en las import. de bienes de inv. liquidado por Aduana pdte. ingreso", "Los tipos de IVA aquí indicados se mostrarán en la casilla [77] (IVA a la importación liquidado por la Aduana pendiente de ingreso) y se sumará a las casillas [34] y [35] (IVA Deducible en las importaciones de bienes inversión).")]
        DED_AI = 16,

        [TipoConfiguracionModeloImpuestosInfo("DED_RE", "Rectificación de deducciones", "Todo el movimiento realizado en este código de IVA irá a parar a este bloque.")]
        DED_RE = 17,
        [TipoConfiguracionModeloImpuestosInfo("DEV_EI", "Entregas intracomunitarias de bienes y servicios", "Todo el movimiento realizado en este código de IVA irá a parar a este bloque.")]
        DEV_EI = 18,
        /// <summary>
        /// DEV_OP moves the chosen community-sales VAT types from box 59 to box 60, so a type
        /// listed here is reported among exports and similar operations instead of intra-community
        /// deliveries.
        /// </summary>
        [TipoConfiguracionModeloImpuestosInfo("DEV_OP", "Operaciones asimiladas", "Indique los tipos de IVA de ventas comunitarias, que desea incluir en la casilla [60] (Exportaciones y operaciones asimiladas) en lugar de la casilla [59] (Entregas Intracomunitarias)")]
        DEV_OP = 19,

        [TipoConfiguracionModeloImpuestosInfo("NSECDD", "Otras operaciones exentas con derecho a deducción", "Todo el movimiento realizado en este código de IVA irá a parar a este bloque.")]
        NSECDD = 20,
        [TipoConfiguracionModeloImpuestosInfo("DEV_ON", "Operaciones no sujetas o con inversión del sujeto pasivo que originan el derecho a deducción", "Todo el movimiento realizado en este código de IVA irá a parar a este bloque.")]
        DEV_ON = 21,

        [TipoConfiguracionModeloImpuestosInfo("DEV_IN", "Operaciones por internet desde España a CEE (SII)", "")]
        DEV_IN = 22,

        [TipoConfiguracionModeloImpuestosInfo("DEV_IS", "Operaciones con Inversión del Sujeto Pasivo (ISP) en ventas", "Todo el movimiento realizado en este código de IVA irá a parar a este bloque.")]
        DEV_IS = 23,

        /// <summary>
        /// NODEDU types are kept out of the VAT model totals but are still sent to the SII as
        /// non-deductible records.
        /// </summary>
        [TipoConfiguracionModeloImpuestosInfo("NODEDU", "Tipo de Iva no deducible", "Se configurarán los tipos de IVA no deducibles que no deben acumular en modelos de IVA pero si deben enviarse los registros al SII como operaciones no deducibles.")]
        NODEDU = 24,

        [TipoConfiguracionModeloImpuestosInfo("EXCLUI", "Tipo de IVA excluidos", "")]
        EXCLUI = 25,

        [TipoConfiguracionModeloImpuestosInfo("BIINTR", "Entregas de bienes de inversión para el transmitente", "")]
        BIINTR = 26,
        [TipoConfiguracionModeloImpuestosInfo("ENT390", "Entregas de bienes de Inversión", "")]
        ENT390 = 27,

        [TipoConfiguracionModeloImpuestosInfo("ODD390", "Operaciones exentas sin derecho a deducción", "Todo el movimiento realizado en este código de IVA irá a parar a este bloque.")]
        ODD390 = 28,
        [TipoConfiguracionModeloImpuestosInfo("AIE390", "Adquisiciones Interiores Exentas", "Todo el movimiento realizado en este código de IVA irá a parar a este bloque.")]
        AIE390 = 29,
        /// <summary>
        /// DCA390 holds the highest value, 30. Adding a new member after it with the next number
        /// leaves every existing value unchanged.
        /// </summary>
        [TipoConfiguracionModeloImpuestosInfo("DCA390", "Iva Dev. - Modif. de bases y cuotas por auto de declaración de concurso de acreedores", "Todo el movimiento realizado en este código de IVA irá a parar a este bloque.")]
        DCA390 = 30,

    }
}
