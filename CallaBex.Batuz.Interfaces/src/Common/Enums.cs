using System.ComponentModel;
using System.Runtime.InteropServices;

// The value lists of the COM entities of CallaBex.Batuz. Each holds the values its callers name; where
// the entities' generated schema classes (XSDGenerated) have the same list, its members and schema codes
// are taken, since the mappers (AutoMapper) carry a value across by its name.
namespace CallaBex.Batuz.Interfaces.Entities
{
    [ComVisible(true)]
    public enum BienAfectoIRPFYOIVAEnum
    {
        SiProporcionioenteRevisable,
        No,
    }

    [ComVisible(true)]
    public enum CausaExencionEnum
    {
        E6,
        E1,
        E2,
        E3,
        E4,
        E5,
    }

    [ComVisible(true)]
    public enum CausaNoSujetaEnum
    {
        ART_7_13,
        LocalizaciónDelHechoImponible,
        No,
        OtrasCausasNoSujecion,
        Art72Ley372012,
        OpNoSujetasArt7Y14yOtros,
    }

    [ComVisible(true)]
    public enum CertificateStore
    {
        Thumbprint,
        Local,
    }

    [ComVisible(true)]
    public enum ClaveCodigoFacturaRectificativaEnum
    {
        R4,
        R1,
        R2,
        R3,
        R5,
    }

    [ComVisible(true)]
    public enum ClaveDeclaranteEnum
    {

    }

    [ComVisible(true)]
    public enum ClaveOperacionSeguroEnum
    {
        CancelacionOperacion,
        DepositoMinimal,
    }

    [ComVisible(true)]
    public enum ClaveTipoFacturaGastosEnum
    {
        OperacionEnRecargoDeEquivalencia,
        FacturaRectificativaArt7_2y7_3,
        FacturaRectificativaPorSustitucion,
        FacturaRectificativaPorDiferencias,
        OperacionDelRegimenesimplificado,
    }

    [ComVisible(true)]
    public enum ClaveTipoRectificativaEnum
    {
        Incremental,
        Sustitutiva,
    }

    [ComVisible(true)]
    public enum ConceptoEnum
    {
        [System.Xml.Serialization.XmlEnumAttribute("600")]
        Item600,
        [System.Xml.Serialization.XmlEnumAttribute("601")]
        Item601,
        [System.Xml.Serialization.XmlEnumAttribute("602")]
        Item602,
        [System.Xml.Serialization.XmlEnumAttribute("606")]
        Item606,
        [System.Xml.Serialization.XmlEnumAttribute("607")]
        Item607,
        [System.Xml.Serialization.XmlEnumAttribute("608")]
        Item608,
        [System.Xml.Serialization.XmlEnumAttribute("609")]
        Item609,
        [System.Xml.Serialization.XmlEnumAttribute("620")]
        Item620,
        [System.Xml.Serialization.XmlEnumAttribute("621")]
        Item621,
        [System.Xml.Serialization.XmlEnumAttribute("622")]
        Item622,
        [System.Xml.Serialization.XmlEnumAttribute("623")]
        Item623,
        [System.Xml.Serialization.XmlEnumAttribute("624")]
        Item624,
        [System.Xml.Serialization.XmlEnumAttribute("625")]
        Item625,
        [System.Xml.Serialization.XmlEnumAttribute("626")]
        Item626,
        [System.Xml.Serialization.XmlEnumAttribute("627")]
        Item627,
        [System.Xml.Serialization.XmlEnumAttribute("628")]
        Item628,
        [System.Xml.Serialization.XmlEnumAttribute("629")]
        Item629,
        [System.Xml.Serialization.XmlEnumAttribute("631")]
        Item631,
        [System.Xml.Serialization.XmlEnumAttribute("634")]
        Item634,
        [System.Xml.Serialization.XmlEnumAttribute("639")]
        Item639,
        [System.Xml.Serialization.XmlEnumAttribute("640")]
        Item640,
        [System.Xml.Serialization.XmlEnumAttribute("641")]
        Item641,
        [System.Xml.Serialization.XmlEnumAttribute("64201")]
        Item64201,
        [System.Xml.Serialization.XmlEnumAttribute("64202")]
        Item64202,
        [System.Xml.Serialization.XmlEnumAttribute("643")]
        Item643,
        [System.Xml.Serialization.XmlEnumAttribute("644")]
        Item644,
        [System.Xml.Serialization.XmlEnumAttribute("649")]
        Item649,
        [System.Xml.Serialization.XmlEnumAttribute("65")]
        Item65,
        [System.Xml.Serialization.XmlEnumAttribute("66")]
        Item66,
        [System.Xml.Serialization.XmlEnumAttribute("67")]
        Item67,
        [System.Xml.Serialization.XmlEnumAttribute("680")]
        Item680,
        [System.Xml.Serialization.XmlEnumAttribute("681")]
        Item681,
        [System.Xml.Serialization.XmlEnumAttribute("682")]
        Item682,
        [System.Xml.Serialization.XmlEnumAttribute("69")]
        Item69,
    }

    [ComVisible(true)]
    public enum CountryEnum
    {
        ES,
    }

    [ComVisible(true)]
    public enum CountryMiembroEnum
    {

    }

    [ComVisible(true)]
    public enum EmitidaPorTercerosEnum
    {
        Tercero,
        Destinatario,
        Item1,
        Item2,
    }

    [ComVisible(true)]
    public enum IDVersionEnum
    {
        // The record layout version the LROE schemas accept; a value is needed, as the header
        // element is required.
        [System.Xml.Serialization.XmlEnumAttribute("1.0")]
        Item10,

    }

    [ComVisible(true)]
    public enum ItemChoiceType
    {
        ReferenciaCatastral,
        DireccionInmueble,
    }

    [ComVisible(true)]
    public enum MedioDeCobroPagoEnum
    {
        Cheque,
        Transferencia,
        Domiciliacion,
        NoSeCobraPaga,
        OtrosMedios,
    }

    [ComVisible(true)]
    public enum MetodoEstimacionEnum
    {

    }

    [ComVisible(true)]
    public enum ModeloEnum
    {
        _140,
        _240,
    }

    [ComVisible(true)]
    public enum MotivoBajaBienEnum
    {
        Item02,
        Item01,
        _DestruccionTotal,
    }

    [ComVisible(true)]
    public enum NIF_IVAEnum
    {
        Item02_NIFIVAOtro,
        NIF,
    }

    [ComVisible(true)]
    public enum OperacionEnum
    {
        Venta,
        Correccion,
        Borrar,
        Compra,
        CorreccionCompra,
        BorrarCompra,
    }

    [ComVisible(true)]
    public enum OperacionRecargoEquivalenciaORegimenSimplificadoEnum
    {
        Si,
    }

    [ComVisible(true)]
    public enum OperacionTrascendenciaTributariaFacturaEmitidaEnum
    {
        RegimenGeneral,
        Exportacion,
        BienesUsados,
        OroInversion,
        AgenciasViajes,
        CriterioCaja,
        IPSI_IGIC,
        AgenciasViajesMediacion,
        CobrosPorCuentaTerceros,
        ArrendamientoLocalConRetencion,
        ArrendamientoLocalSinRetencion,
        ArrendamientoLocalMixto,
        CertificacionesObraAAPP,
        TractoSucesivo,
        OperacionesREAGP,
        RegimenOSS,
    }

    [ComVisible(true)]
    public enum OperacionTrascendenciaTributariaFacturaRecibidaEnum
    {
        RegimenGeneral,
        AdquisicionesIntracomunitarias,
        CriterioCaja,
        CompensacionesREAGP,
        BienesUsados,
        IPSI_IGIC,
        ArrendamientoLocal,
        ImportacionSinDUA,
        BIENES_USADOS_OBJETOS_ARTE_ANTIGUEDAD_O_COLECCIONES,
        REGIMEN_GENERAL,
        BIENES_EN_ZONA_CONCERTADA,
        DERECHOS_TANTEO_RETRACTO,
    }

    [ComVisible(true)]
    public enum OperacionTrascendenciaTributariaGastoEnum
    {
        RegimenGeneral,
        AdquisicionesIntracomunitarias,
        CriterioCaja,
        CompensacionesREAGP,
        BienesUsados,
        IPSI_IGIC,
        ArrendamientoLocal,
        ImportacionSinDUA,
        RectificacionConCuotaTributaria,
        RectificacionConDiferencias,
        DevoluciónCompensaciónREAGYP,
    }

    [ComVisible(true)]
    public enum OperacionTrascendenciaTributariaIngresoEnum
    {
        RegimenGeneral,
        Exportacion,
        BienesUsados,
        OroInversion,
        AgenciasViajes,
        CriterioCaja,
        IPSI_IGIC,
        AgenciasViajesMediacion,
        CobrosPorCuentaTerceros,
        ArrendamientoLocalConRetencion,
        ArrendamientoLocalSinRetencion,
        ArrendamientoLocalMixto,
        CertificacionesObraAAPP,
        TractoSucesivo,
        OperacionesREAGP,
        RegimenOSS,
    }

    [ComVisible(true)]
    public enum PeriodoEnum
    {

    }

    [ComVisible(true)]
    public enum ProvinciaEnum
    {
        Item24,
    }

    [ComVisible(true)]
    public enum SiNoEnum
    {
        NO,
        SI,
        S,
        Item1,
        Item0,
        Si,
        No,
        Yes,
    }

    [ComVisible(true)]
    public enum SiglasEnum
    {

    }

    [ComVisible(true)]
    public enum SistemaAmortizacionEnum
    {

    }

    [ComVisible(true)]
    public enum SituacionInmuebleEnum
    {
        OtroCualquierTitulo,
    }

    [ComVisible(true)]
    public enum TipoAgrupacionEnum
    {

    }

    [ComVisible(true)]
    public enum TipoBienEnum
    {
        Item0,
        Item1,
        Item2,
        Item3,
        Item4,
        Item5,
        Item6,
        Item7,
        Item8,
        Item9,
        Item10,
        Item11,
        Item12,
        _ViasPublicas,
    }

    [ComVisible(true)]
    public enum TipoCompraGastoBienEnum
    {
        CorrienteBienesYServicios,
        BienesDeInversion,
        InversionesContabilizadasComoGastoDelEjercicio,
    }

    [ComVisible(true)]
    public enum TipoDeclaradoEnum
    {

    }

    [ComVisible(true)]
    public enum TipoDocumentoIdentificativoEnum
    {
        NIF,
        NIFa16,
        Pasaporte,
        DocumentoOficialPais,
        DocumentoCertificadoPaisResidencia,
        NifConPrefijoPais,
    }

    [ComVisible(true)]
    public enum TipoIngresoEnum
    {

    }

    [ComVisible(true)]
    public enum TipoOperacionIntracomunitariaEnum
    {

    }

    [ComVisible(true)]
    public enum TipoOperacionProvisionSuplidoEnum
    {

    }

    [ComVisible(true)]
    public enum TipoOperacionSujetaNoExentaEnum
    {
        SinIrpfSinInversionDelSujetoPasivo,
        SinIrpfConInversionDelSujetoPasivo,
        OperacionSujetaNoExentaSinInversSujPas,
        OperacionSujetaNoExentaConInversSujPas,
    }

    [ComVisible(true)]
    public enum TipoOperacionVentasEnConsignaEnum
    {

    }

    [ComVisible(true)]
    public enum TipoVehiculoEnum
    {
        Item2,
        Item1,
        Item0,
    }

    [ComVisible(true)]
    public enum TituloEnum
    {
        Propiedad,
        Item3,
        Alquiler,
        Otros,
        _TitularidadCompleta,
    }

    [ComVisible(true)]
    public enum VersionXAd
    {
        [Description("1.3.2")]
        A_1_3,
    }
}
