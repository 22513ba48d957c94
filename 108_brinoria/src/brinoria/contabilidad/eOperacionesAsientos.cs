namespace brinoria.contabilidad
{
    using System.ComponentModel;

    /// <summary>
    /// Special journal-entry operations. The values start at 2 and run unbroken to 44,
    /// whether written in decimal or in hex. For example, 0x12 is 18, 20 is written in decimal and
    /// 0x15 is 21.
    /// </summary>
    public enum eOperacionesAsientos
    {
        [Description("Arrendamiento locales de negocio")]
        Arrendamientos = 2,
        [Description("Subvenciones Adm. públicas")]
        Subvenciones = 3,
        [Description("Cobro por cuenta de terceros")]
        CobroTerceros = 4,
        [Description("Entidades aseguradoras - Primas de seguros")]
        SegurosPrimas = 5,
        [Description("Factura recibida - REAV")]
        REAV = 6,
        [Description("Operaciones con Impuesto de otro territorio IGIC/IPSI/IVA")]
        IPSI_IGIC = 7,
        [Description("Compensaciones agrícolas")]
        CompensacionesAgricola = 8,
        [Description("Registro DUA")]
        DUA = 9,
        [Description("IVA pdte. devengo certificaciones obra AAPP")]
        IVAPendienteAAPP = 10,
        [Description("Modificación factura inicial – Certificaciones obra AAPP")]
        ModificacionFraInicialAAPP = 11,
        [Description("Modificación Factura Régimen Viajeros")]
        RegimenViajeros = 12,
        [Description("Fra. Recibida no sujeta - Reglas localización")]
        ReglasLocalizacion = 13,
        [Description("Entidades aseguradoras - Indemnizaciones")]
        SegurosContraprestaciones = 14,
        [Description("Factura emitida/recibida - REBU")]
        REBU = 15,
        [Description("Aduana liquidación complementaria")]
        DUALiquidacionComplementaria = 16,
        [Description("Emitida nacional – RDDA")]
        RDDA = 17,
        [Description("Justificante contable - REBU")]
        JustificanteREBU = 0x12,
        [Description("Entregas no habituales de oro de inversión")]
        EntregasNoHabitualesOroInversion = 0x13,
        [Description("Operaciones exentas en zona especial canaria – ZEC")]
        ExentaZEC = 20,
        [Description("Operaciones interiores exentas por aplicación del art.25")]
        ExentaArt25 = 0x15,
        [Description("Exclusión del RECM")]
        ExclusionRECM = 0x16,
        [Description("Factura importación sin DUA (Canarias)")]
        ImportacionSinDUA = 0x17,
        [Description("Importaciones exentas por el art.25 Ley 19/94")]
        ImportacionExentaArt25 = 0x18,
        [Description("Factura abono régimen de viajeros")]
        AbonoRegimenViajeros = 0x19,
        [Description("Operación tracto sucesivo")]
        TractoSucesivo = 0x1a,
        [Description("Adquisición CEE exenta")]
        AdquisicionCEEExenta = 0x1b,
        [Description("Fra. Emitida en sustitución fra. simplificada sin ident.")]
        FacturaSustitucionSimplificada = 0x1c,
        [Description("Documento de ingreso art. 25 Ley 19/1994")]
        DocumentoIngresoArt25 = 0x1d,
        /// <summary>
        /// 30 is written in decimal. 0x1d above is 29 and 0x1f below is 31.
        /// </summary>
        [Description("Factura resumen de tickets")]
        FacturaResumenTickets = 30,
        [Description("Factura simplificada")]
        FacturaSimplificada = 0x1f,
        [Description("Operaciones en el Régimen de la Unión - OSS")]
        OperacionesRegimenUnionOSS = 0x20,
        [Description("Operaciones en el Régimen Exterior - OSS")]
        OperacionesRegimenExteriorOSS = 0x21,
        [Description("Venta a distancia bienes importados escaso valor - IOSS")]
        VentaBienesImportadosEscasoValorIOSS = 0x22,
        [Description("Operaciones IVA destino")]
        OperacionesIvaDestino = 0x23,
        [Description("Entregas de operaciones financieras no habituales")]
        EntregasOperacionesFinancierasNoHabituales = 0x24,
        [Description("Entregas de bienes inmuebles no habituales")]
        EntregasBienesInmueblesNoHabituales = 0x25,
        [Description("Ajuste margen bruto REBU")]
        AjusteMargenBrutoREBU = 0x26,
        [Description("Operacion sujeta II.EE gestionado por la CAC")]
        OperacionSujetaIIEEGestionadoCAC = 0x27,
        /// <summary>
        /// 40 is written in decimal. 0x27 above is 39.
        /// </summary>
        [Description("Operaciones sujetas a IVA (Canarias)")]
        OperacionesSujetasIVACanarias = 40,
        [Description("Operaciones sujetas a IPSI (Canarias)")]
        OperacionesSujetasIPSICanarias = 0x29,
        /// <summary>
        /// 0x2a = 42. This is the common-territory counterpart of ImportacionSinDUA (0x17 = 23),
        /// which is for the Canary Islands.
        /// </summary>
        [Description("Factura importación sin DUA")]
        ImportacionSinDUATerrComun = 0x2a,
        /// <summary>
        /// Entry of a court ruling: an invested-asset VAT type is not turned exempt for it (Asientos
        /// base exempt). The next free number, 43, keeps the codes unbroken from 0 (see
        /// ApuntesContables.sGetTypeName).
        /// </summary>
        [Description("Sentencia judicial")]
        OPERACION_SENTENCIA_JUDICIAL = 43,
        /// <summary>
        /// Registration of a professional's income-tax (IRPF) entry: no VAT operation, so the income
        /// book gives it no operation label. Next free number, 44.
        /// </summary>
        [Description("Registro IRPF profesionales")]
        RegIRPFProf = 44,
        // Written from their callers in 024 (frmModifDocuCertifVerifactu, frmAsientosIvaRepercutidoFactuCert.cs, ValidacionDireccionCliente.cs)
        [Description("Operaciones interiores")]
        Interiores,
        [Description("Operaciones intracomunitarias")]
        Intracomunitarias,
        [Description("Facturas rectificativas")]
        Rectificativas,
        [Description("Factura emitida")]
        FacturaEmitida,
        [Description("Cobro con tarjeta")]
        CobroTarjeta,
        [Description("Confirming con riesgo")]
        ConfirmingRiesgo,
        [Description("Leasing con riesgo")]
        LeasingRiesgo,
        // The names 024's CallaBex/S50/Modelos/_240/LibroOperacionesSeguros.cs gives 14 and 5 (an
        // alias's name may stand for its value, so it carries the same description).
        [Description("Entidades aseguradoras - Indemnizaciones")]
        OP_SEGURO_CANCELACION = SegurosContraprestaciones,
        [Description("Entidades aseguradoras - Primas de seguros")]
        OP_SEGURO_DEPOSITO = SegurosPrimas
    }
}
