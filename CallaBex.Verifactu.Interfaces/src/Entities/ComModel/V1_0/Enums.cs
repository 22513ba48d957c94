using System.Runtime.InteropServices;

// The value lists of the Verifactu COM records. Each list carries the member names of the
// agency's schema type it is mapped to (CallaBex.Verifactu maps them by name); VersionEnum also
// has Registro, the version that Process validates invoice records against.
namespace CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0
{
    [ComVisible(true)]
    public enum CalificacionOperacionEnum
    {
        S1,
        S2,
        N1,
        N2,
    }

    [ComVisible(true)]
    public enum ClaveTipoFacturaEnum
    {
        F1,
        F2,
        F3,
        R1,
        R2,
        R3,
        R4,
        R5,
    }

    [ComVisible(true)]
    public enum ClaveTipoRectificativaEnum
    {
        S,
        I,
    }

    [ComVisible(true)]
    public enum CompletaSinDestinatarioEnum
    {
        S,
        N,
    }

    [ComVisible(true)]
    public enum CuponEnum
    {
        S,
        N,
    }

    [ComVisible(true)]
    public enum EstadoEnvioEnum
    {
        Correcto,
        ParcialmenteCorrecto,
        Incorrecto,
    }

    [ComVisible(true)]
    public enum EstadoRegistroEnum
    {
        Correcto,
        AceptadoConErrores,
        Incorrecto,
    }

    [ComVisible(true)]
    public enum EstadoRegistro1Enum
    {
        Correcto,
        AceptadoConErrores,
        Anulado,
    }

    [ComVisible(true)]
    public enum EstadoRegistroSFEnum
    {
        Correcta,
        AceptadaConErrores,
        Incorrecta,
    }

    [ComVisible(true)]
    public enum FinRequerimientoEnum
    {
        S,
        N,
    }

    [ComVisible(true)]
    public enum GeneradoPorEnum
    {
        E,
        D,
        T,
    }

    [ComVisible(true)]
    public enum IdOperacionesTrascendenciaTributariaEnum
    {
        Item01,
        Item02,
        Item03,
        Item04,
        Item05,
        Item06,
        Item07,
        Item08,
        Item09,
        Item10,
        Item11,
        Item14,
        Item15,
        Item17,
        Item18,
        Item19,
        Item20,
    }

    [ComVisible(true)]
    public enum ImpuestoEnum
    {
        Item01,
        Item02,
        Item03,
        Item05,
    }

    [ComVisible(true)]
    public enum IncidenciaEnum
    {
        S,
        N,
    }

    [ComVisible(true)]
    public enum IndicadorRepresentanteEnum
    {
        S,
    }

    [ComVisible(true)]
    public enum MacrodatoEnum
    {
        S,
        N,
    }

    [ComVisible(true)]
    public enum MostrarNombreRazonEmisorEnum
    {
        S,
        N,
    }

    [ComVisible(true)]
    public enum MostrarSistemaInformaticoEnum
    {
        S,
        N,
    }

    [ComVisible(true)]
    public enum OperacionExentaEnum
    {
        E1,
        E2,
        E3,
        E4,
        E5,
        E6,
        E7,
        E8,
    }

    [ComVisible(true)]
    public enum PersonaFisicaJuridicaIDTypeEnum
    {
        Item02,
        Item03,
        Item04,
        Item05,
        Item06,
        Item07,
    }

    [ComVisible(true)]
    public enum PrimerRegistroCadenaEnum
    {
        S,
    }

    [ComVisible(true)]
    public enum RechazoPrevioEnum
    {
        N,
        S,
        X,
    }

    [ComVisible(true)]
    public enum SiNoEnum
    {
        S,
        N,
    }

    [ComVisible(true)]
    public enum SimplificadaCualificadaEnum
    {
        S,
        N,
    }

    [ComVisible(true)]
    public enum SinRegistroPrevioEnum
    {
        S,
        N,
    }

    [ComVisible(true)]
    public enum SubsanacionEnum
    {
        S,
        N,
    }

    [ComVisible(true)]
    public enum TercerosODestinatarioEnum
    {
        D,
        T,
    }

    [ComVisible(true)]
    public enum TipoAnomaliaEnum
    {
        Item01,
        Item02,
        Item03,
        Item04,
        Item05,
        Item06,
        Item07,
        Item08,
        Item09,
        Item10,
        Item11,
        Item12,
        Item13,
        Item90,
    }

    [ComVisible(true)]
    public enum TipoEventoEnum
    {
        Item01,
        Item02,
        Item03,
        Item04,
        Item05,
        Item06,
        Item07,
        Item08,
        Item09,
        Item10,
        Item90,
    }

    [ComVisible(true)]
    public enum TipoHuellaEnum
    {
        Item01,
    }

    [ComVisible(true)]
    public enum TipoOperacionEnum
    {
        Alta,
        Anulacion,
    }

    [ComVisible(true)]
    public enum TipoPeriodoEnum
    {
        Item01,
        Item02,
        Item03,
        Item04,
        Item05,
        Item06,
        Item07,
        Item08,
        Item09,
        Item10,
        Item11,
        Item12,
        Item0A,
    }

    [ComVisible(true)]
    public enum VersionEnum
    {
        Item10,
        Registro,
    }

    [ComVisible(true)]
    public enum CountryEnum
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

}
