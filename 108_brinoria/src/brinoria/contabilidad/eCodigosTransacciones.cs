/*
 * Transaction codes for VAT bookkeeping. Every member's value equals the number that opens its
 * description, whether the literal is written in decimal or hex. The codes are not contiguous: 3
 * to 8, 11, 12, 22, 34, 36, 39 to 52, 54, 55, 60 and 62 to 65 have no member, so casting an
 * arbitrary stored number may yield an unnamed value. Ordinario, 1, is the lowest code, and there
 * is no 0 member, so a default-initialised field matches none.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum eCodigosTransacciones
    {
        [Description("1 - Rég.general/Oper.interiores bienes y serv.corrien.")]
        Ordinario = 1,
        [Description("2 - Régimen especial de bienes usados")]
        RegimenEspecialBienesUsados = 2,
        /// <summary>
        /// Code 9 follows 2 directly; 3 to 8 are not defined here.
        /// </summary>
        [Description("9 - Oper.en rég.especial de recargo de equivalencia")]
        RegimenEspecialRecargoEquivalencia = 9,
        [Description("10 - Entregas intracomunitarias")]
        EntregasIntracomunitarias = 10,
        /// <summary>
        /// 13 follows 10; 11 and 12 are skipped.
        /// </summary>
        [Description("13 - Prest. Serv. No sujetas derecho devolución")]
        PrestacionServicionsNoSujetasDerechoDevolucion = 13,
        [Description("14 - Exportaciones definitivas")]
        ExportacionesDefinitivas = 14,
        [Description("15 - Envíos definitivos a Canarias, Ceuta y Melilla")]
        EnvíosdefinitivosCanariasCeutamelilla = 15,
        /// <summary>
        /// 0x10 is 16, matching the label. Each hex literal from here on equals its description's
        /// number.
        /// </summary>
        [Description("16 - Devoluciones en régimen de viajeros")]
        DevolucionesRegimenViajeros = 0x10,
        [Description("17 - Operaciones con áreas exentas")]
        OperacionesAreasExentas = 0x11,
        [Description("18 - Operaciones exentas con derecho a deducción")]
        OperacionesExentasConDerechoDeduccion = 0x12,
        [Description("19 - Operaciones exentas sin derecho a deducción")]
        OperacionesExentasSinDerechoDeduccion = 0x13,
        /// <summary>
        /// Written in decimal among hex neighbours: 20 sits between 0x13 (19) and 0x15 (21).
        /// </summary>
        [Description("20 - Adquisic.intracomunitarias de bienes y serv.corr")]
        AdquisicionesIntracomunitariasBienesServiciosCorrientes = 20,
        [Description("21 - Adquisic.intracomunitarias de bienes de inversión")]
        AdquisicionesIntracomunitariasBienesInversion = 0x15,
        /// <summary>
        /// 0x17 is 23; code 22 is skipped.
        /// </summary>
        [Description("23 - Modif.autorizadas en quiebras y susp.de pagos")]
        ModifAautorizadasQuiebrasSuspPagos = 0x17,
        [Description("24 - Entrega de bienes inmuebles no habituales")]
        EntregaBienesInmueblesNoHabituales = 0x18,
        [Description("25 - Entrega de bienes de inversión\t")]
        EntregaBienesInversion = 0x19,
        [Description("26 - Op.finan. y Entregas oro inversión, no habituales")]
        OpFinanEntregasOroInversionNoHabituales = 0x1a,
        [Description("27 - Inversión sujeto pasivo")]
        InversionSujetoPasivo = 0x1b,
        [Description("28 - Prestaciones intracomunitarias de servicios")]
        PrestacionesIntracomunitariasServicios = 0x1c,
        [Description("29 - Adquisiciones intracomunitarias de servicios")]
        AdquisicionesIntracomunitariasServicios = 0x1d,
        /// <summary>
        /// 30 is written in decimal and is followed by 0x1f, which is 31.
        /// </summary>
        [Description("30 - Operaciones interiores de bienes de inversión")]
        OperacionesInterioresBienesInversion = 30,
        [Description("31 - Importaciones de bienes y servicios corrientes")]
        ImportacionesBienesServiciosCorrientes = 0x1f,
        [Description("32 - Importaciones de bienes de inversión")]
        ImportacionesBienesServiciosInversion = 0x20,
        [Description("33 - Operaciones que generan inversión sujeto pasivo")]
        OperacionesGeneranInversionSujetoPasivo = 0x21,
        /// <summary>
        /// 0x23 is 35; 34 has no member.
        /// </summary>
        [Description("35 - Compensaciones en rég.de agricultura, gan.y pesca")]
        CompensacionesRegimenAgriculturaGanaderiaPesca = 0x23,
        [Description("37 - Operaciones exentas")]
        OperacionesExentas = 0x25,
        [Description("38 - Operaciones no sujetas")]
        OperacionesNoSujetas = 0x26,
        /// <summary>
        /// 0x35 is 53; the jump from 38 leaves 39 to 52 unnamed.
        /// </summary>
        [Description("53 - Adquisiciones a agencias de viajes en rég.especial")]
        AdquisicionesAgenciasViajesRegimenEspecial = 0x35,
        [Description("56 - Import.bienes y serv.corrientes pdte. liquidar")]
        ImportacionBienesServiciosCorrientesPendienteLiquidar = 0x38,
        [Description("57 - Import.bienes de inversión pdte. liquidar")]
        ImportacionBienesInversionPendienteLiquidar = 0x39,
        /// <summary>
        /// 0x3a and 0x3b, that is 58 and 59, are the non-subject OSS service codes for the Union
        /// and external schemes.
        /// </summary>
        [Description("58 - Prest. servicios no sujetas Rég. Unión OSS")]
        PrestServiciosNoSujetasRegUnionOSS = 0x3a,
        [Description("59 - Prest. servicios no sujetas Rég. Ext. OSS")]
        PrestServiciosNoSujetasRegExtOSS = 0x3b,
        /// <summary>
        /// 0x3d is 61; 60 is skipped.
        /// </summary>
        [Description("61 - Adquisición de bienes de inversión con ISP")]
        AdquisicionBienesInversionConISP = 0x3d,
        /// <summary>
        /// 0x42 is 66; 62 to 65 have no member.
        /// </summary>
        [Description("66 - Operaciones exentas art. 25 ley 19 / 1994")]
        OperacionesExentasArt25Ley19_1994 = 0x42,
        [Description("67 - Entrega de bienes exenta 'Zona Especial Canaria'")]
        EntregaBienesExenta = 0x43,
        [Description("68 - Prestac.servicios exenta 'Zona Especial Canaria'")]
        PrestacServiciosExenta = 0x44,
        [Description("69 - Entregas bienes no sujetas Rég.Unión OSS")]
        EntregasBienesNoSujetasRegUnionOSS = 0x45,
        /// <summary>
        /// 70 is written in decimal, between 0x45 (69) and 0x47 (71).
        /// </summary>
        [Description("70 - Ventas a dist.bienes no sujetas import. IOSS")]
        VentasDistBienesNoSujetasImportIOSS = 70,
        [Description("71 - Prest.servicios sujetas Rég.Unión OSS")]
        PrestacionServiciosSujetasRegUnionOSS = 0x47,
        [Description("72 - Entregas bienes sujetas Rég. Unión OSS")]
        EntregasBienesSujetasRegUnionOSS = 0x48,
        [Description("73 - Prest.servicios sujetas Rég.Ext.OSS")]
        PrestacionServiciosSujetasRegExtOSS = 0x49,
        [Description("74 - Ventas a dist.bienes sujetas import.IOSS")]
        VentasDistanciaBienesSujetasImportadosIOSS = 0x4a,
        [Description("75 - Prestaciones servicios IVA en destino")]
        PrestServiciosIVADestino = 0x4b,
        /// <summary>
        /// 0x4c is 76, the highest code.
        /// </summary>
        [Description("76 - Entregas bienes IVA en destino")]
        EntregasBienesIVADestino = 0x4c
    }
}
