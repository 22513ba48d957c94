// The agency's schema types the records are written to, in the form the other files of this
// folder have, with the members the mappers and the COM records use.
namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF
{
    using System;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class DeteccionAnomaliasRegEventoType
    {
        public TipoAnomaliaType TipoAnomalia { get; set; }
        public string OtrosDatosAnomalia { get; set; }
        public RegEventoType RegEventoAnomalo { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class DeteccionAnomaliasRegFacturacionType
    {
        public TipoAnomaliaType TipoAnomalia { get; set; }
        public string OtrosDatosAnomalia { get; set; }
        public IDFacturaExpedidaType RegistroFacturacionAnomalo { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class EncadenamientoType
    {
        [System.Xml.Serialization.XmlElementAttribute("PrimerEvento", typeof(String))]
        [System.Xml.Serialization.XmlElementAttribute("EventoAnterior", typeof(RegEventoAntType))]
        public Object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class IDOtroType
    {
        public CountryType2 CodigoPais { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoPaisSpecified { get; set; }
        public PersonaFisicaJuridicaIDTypeType IDType { get; set; }
        public string ID { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class PersonaFisicaJuridicaESType
    {
        public string NombreRazon { get; set; }
        public string NIF { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class RegEventoType
    {
        public TipoEventoType TipoEvento { get; set; }
        public DateTime FechaHoraHusoEvento { get; set; }
        public string HuellaEvento { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd", IsNullable=false)]
    public partial class RegistroEvento
    {
        public VersionType IDVersion { get; set; }
        public EventoType Evento { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public enum SiNoType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public partial class SignatureType
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class SistemaInformaticoType
    {
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IDOtroType))]
        public object Item { get; set; }
        public string NombreRazon { get; set; }
        public string NombreSistemaInformatico { get; set; }
        public string IdSistemaInformatico { get; set; }
        public string Version { get; set; }
        public string NumeroInstalacion { get; set; }
        public SiNoType TipoUsoPosibleSoloVerifactu { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoUsoPosibleSoloVerifactuSpecified { get; set; }
        public SiNoType TipoUsoPosibleMultiOT { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoUsoPosibleMultiOTSpecified { get; set; }
        public SiNoType IndicadorMultiplesOT { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndicadorMultiplesOTSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public enum TercerosODestinatarioType
    {
        D,
        T,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class TipoEventoAgrType
    {
        public TipoEventoType TipoEvento { get; set; }
        public string NumeroDeEventos { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public enum TipoEventoType
    {
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03,
        [System.Xml.Serialization.XmlEnumAttribute("04")]
        Item04,
        [System.Xml.Serialization.XmlEnumAttribute("05")]
        Item05,
        [System.Xml.Serialization.XmlEnumAttribute("06")]
        Item06,
        [System.Xml.Serialization.XmlEnumAttribute("07")]
        Item07,
        [System.Xml.Serialization.XmlEnumAttribute("08")]
        Item08,
        [System.Xml.Serialization.XmlEnumAttribute("09")]
        Item09,
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Item10,
        [System.Xml.Serialization.XmlEnumAttribute("90")]
        Item90,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public enum TipoHuellaType
    {
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public enum CountryType2
    {
        AF,
        AL,
        DE,
        AD,
        AO,
        AI,
        AQ,
        AG,
        SA,
        DZ,
        AR,
        AM,
        AW,
        AU,
        AT,
        AZ,
        BS,
        BH,
        BD,
        BB,
        BE,
        BZ,
        BJ,
        BM,
        BY,
        BO,
        BA,
        BW,
        BV,
        BR,
        BN,
        BG,
        BF,
        BI,
        BT,
        CV,
        KY,
        KH,
        CM,
        CA,
        CF,
        CC,
        CO,
        KM,
        CG,
        CD,
        CK,
        KP,
        KR,
        CI,
        CR,
        HR,
        CU,
        TD,
        CZ,
        CL,
        CN,
        CY,
        CW,
        DK,
        DM,
        DO,
        EC,
        EG,
        AE,
        ER,
        SK,
        SI,
        ES,
        US,
        EE,
        ET,
        FO,
        PH,
        FI,
        FJ,
        FR,
        GA,
        GM,
        GE,
        GS,
        GH,
        GI,
        GD,
        GR,
        GL,
        GU,
        GT,
        GG,
        GN,
        GQ,
        GW,
        GY,
        HT,
        HM,
        HN,
        HK,
        HU,
        IN,
        ID,
        IR,
        IQ,
        IE,
        IM,
        IS,
        IL,
        IT,
        JM,
        JP,
        JE,
        JO,
        KZ,
        KE,
        KG,
        KI,
        KW,
        LA,
        LS,
        LV,
        LB,
        LR,
        LY,
        LI,
        LT,
        LU,
        XG,
        MO,
        MK,
        MG,
        MY,
        MW,
        MV,
        ML,
        MT,
        FK,
        MP,
        MA,
        MH,
        MU,
        MR,
        YT,
        UM,
        MX,
        FM,
        MD,
        MC,
        MN,
        ME,
        MS,
        MZ,
        MM,
        NA,
        NR,
        CX,
        NP,
        NI,
        NE,
        NG,
        NU,
        NF,
        NO,
        NC,
        NZ,
        IO,
        OM,
        NL,
        BQ,
        PK,
        PW,
        PA,
        PG,
        PY,
        PE,
        PN,
        PF,
        PL,
        PT,
        PR,
        QA,
        GB,
        RW,
        RO,
        RU,
        SB,
        SV,
        WS,
        AS,
        KN,
        SM,
        SX,
        PM,
        VC,
        SH,
        LC,
        ST,
        SN,
        RS,
        SC,
        SL,
        SG,
        SY,
        SO,
        LK,
        SZ,
        ZA,
        SD,
        SS,
        SE,
        CH,
        SR,
        TH,
        TW,
        TZ,
        TJ,
        PS,
        TF,
        TL,
        TG,
        TK,
        TO,
        TT,
        TN,
        TC,
        TM,
        TR,
        TV,
        UA,
        UG,
        UY,
        UZ,
        VU,
        VA,
        VE,
        VN,
        VG,
        VI,
        WF,
        YE,
        DJ,
        ZM,
        ZW,
        QU,
        XB,
        XU,
        XN,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public enum PersonaFisicaJuridicaIDTypeType
    {
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03,
        [System.Xml.Serialization.XmlEnumAttribute("04")]
        Item04,
        [System.Xml.Serialization.XmlEnumAttribute("05")]
        Item05,
        [System.Xml.Serialization.XmlEnumAttribute("06")]
        Item06,
        [System.Xml.Serialization.XmlEnumAttribute("07")]
        Item07,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class RegEventoAntType
    {
        public TipoEventoType TipoEvento { get; set; }
        public DateTime FechaHoraHusoGenEvento { get; set; }
        public string HuellaEvento { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public enum TipoAnomaliaType
    {
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03,
        [System.Xml.Serialization.XmlEnumAttribute("04")]
        Item04,
        [System.Xml.Serialization.XmlEnumAttribute("05")]
        Item05,
        [System.Xml.Serialization.XmlEnumAttribute("06")]
        Item06,
        [System.Xml.Serialization.XmlEnumAttribute("07")]
        Item07,
        [System.Xml.Serialization.XmlEnumAttribute("08")]
        Item08,
        [System.Xml.Serialization.XmlEnumAttribute("09")]
        Item09,
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Item10,
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,
        [System.Xml.Serialization.XmlEnumAttribute("13")]
        Item13,
        [System.Xml.Serialization.XmlEnumAttribute("90")]
        Item90,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class IDFacturaExpedidaType
    {
        public string IDEmisorFactura { get; set; }
        public string NumSerieFactura { get; set; }
        public string FechaExpedicionFactura { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public enum VersionType
    {
        [System.Xml.Serialization.XmlEnumAttribute("1.0")]
        Item10,
    }

}
