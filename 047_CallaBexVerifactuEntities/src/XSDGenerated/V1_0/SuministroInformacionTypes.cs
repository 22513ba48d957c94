// The agency's schema types the records are written to, in the form the other files of this
// folder have, with the members the mappers and the COM records use.
namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0
{
    using System;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum ClaveTipoFacturaType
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

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum ClaveTipoRectificativaType
    {
        S,
        I,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum CompletaSinDestinatarioType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd")]
    public partial class ConsultaFactuSistemaFacturacionType
    {
        public CabeceraConsultaSf Cabecera { get; set; }
        public LRFiltroRegFacturacionType FiltroConsulta { get; set; }
        public DatosAdicionalesRespuestaType DatosAdicionalesRespuesta { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum CuponType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class DesgloseRectificacionType
    {
        public string BaseRectificada { get; set; }
        public string CuotaRectificada { get; set; }
        public string CuotaRecargoRectificado { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class DetalleType
    {
        public ImpuestoType Impuesto { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImpuestoSpecified { get; set; }
        public IdOperacionesTrascendenciaTributariaType ClaveRegimen { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClaveRegimenSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("CalificacionOperacion", typeof(CalificacionOperacionType))]
        [System.Xml.Serialization.XmlElementAttribute("OperacionExenta", typeof(OperacionExentaType))]
        public object Item { get; set; }
        public string TipoImpositivo { get; set; }
        public string BaseImponibleOimporteNoSujeto { get; set; }
        public string BaseImponibleACoste { get; set; }
        public string CuotaRepercutida { get; set; }
        public string TipoRecargoEquivalencia { get; set; }
        public string CuotaRecargoEquivalencia { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class IDFacturaARType
    {
        public string IDEmisorFactura { get; set; }
        public string NumSerieFactura { get; set; }
        public string FechaExpedicionFactura { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class IDFacturaExpedidaType
    {
        public string IDEmisorFactura { get; set; }
        public string NumSerieFactura { get; set; }
        public string FechaExpedicionFactura { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum MacrodatoType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class PersonaFisicaJuridicaType
    {
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IDOtroType))]
        public object Item { get; set; }
        public string NIFRepresentante { get; set; }
        public string NombreRazon { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum RechazoPrevioType
    {
        N,
        S,
        X,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroLR.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroLR.xsd", IsNullable=false)]
    public partial class RegFactuSistemaFacturacion
    {
        public CabeceraType Cabecera { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("RegistroFactura")]
        public RegistroFacturaType[] RegistroFactura { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class RegistroFacturacionAltaTypeEncadenamiento
    {
        [System.Xml.Serialization.XmlElementAttribute("PrimerRegistroCadena", typeof(PrimerRegistroCadenaType))]
        [System.Xml.Serialization.XmlElementAttribute("RegistroAnterior", typeof(EncadenamientoFacturaAnteriorType))]
        public Object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class RegistroFacturacionAnulacionType
    {
        public VersionType IDVersion { get; set; }
        public IDFacturaExpedidaBajaType IDFactura { get; set; }
        public string RefExterna { get; set; }
        public SinRegistroPrevioType SinRegistroPrevio { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SinRegistroPrevioSpecified { get; set; }
        public RechazoPrevioType RechazoPrevio { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RechazoPrevioSpecified { get; set; }
        public GeneradoPorType GeneradoPor { get; set; }
        public PersonaFisicaJuridicaType Generador { get; set; }
        public RegistroFacturacionAnulacionTypeEncadenamiento Encadenamiento { get; set; }
        public SistemaInformaticoType SistemaInformatico { get; set; }
        public DateTime FechaHoraHusoGenRegistro { get; set; }
        public TipoHuellaType TipoHuella { get; set; }
        public string Huella { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaConsultaLR.xsd")]
    public partial class RespuestaConsultaFactuSistemaFacturacionType
    {
        [System.Xml.Serialization.XmlElementAttribute("RegistroRespuestaConsultaFactuSistemaFacturacion")]
        public RegistroRespuestaConsultaRegFacturacionType[] RegistroRespuestaConsultaFactuSistemaFacturacion { get; set; }
        public IDFacturaExpedidaBCType ClavePaginacion { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd")]
    public partial class RespuestaRegFactuSistemaFacturacionType
    {
        [System.Xml.Serialization.XmlElementAttribute("RespuestaLinea")]
        public RespuestaExpedidaType[] RespuestaLinea { get; set; }
        public string CSV { get; set; }
        public DatosPresentacionType DatosPresentacion { get; set; }
        public CabeceraType Cabecera { get; set; }
        public string TiempoEsperaEnvio { get; set; }
        public EstadoEnvioType EstadoEnvio { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public partial class SignatureType
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum SimplificadaCualificadaType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum SubsanacionType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum TercerosODestinatarioType
    {
        D,
        T,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum TipoHuellaType
    {
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum VersionType
    {
        [System.Xml.Serialization.XmlEnumAttribute("1.0")]
        Item10,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd")]
    public partial class CabeceraConsultaSf
    {
        public VersionType IDVersion { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("PersonaFisicaJuridicaES", typeof(PersonaFisicaJuridicaESType))]
        [System.Xml.Serialization.XmlElementAttribute("ObligadoEmisionConsulta", typeof(ObligadoEmisionConsultaType))]
        public object Item { get; set; }
        public IndicadorRepresentanteType IndicadorRepresentante { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndicadorRepresentanteSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class CabeceraType
    {
        public PersonaFisicaJuridicaESType ObligadoEmision { get; set; }
        public PersonaFisicaJuridicaESType Representante { get; set; }
        public CabeceraTypeRemisionVoluntaria RemisionVoluntaria { get; set; }
        public CabeceraTypeRemisionRequerimiento RemisionRequerimiento { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum CalificacionOperacionType
    {
        S1,
        S2,
        N1,
        N2,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd")]
    public partial class DatosAdicionalesRespuestaType
    {
        public MostrarNombreRazonEmisorType MostrarNombreRazonEmisor { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MostrarNombreRazonEmisorSpecified { get; set; }
        public MostrarSistemaInformaticoType MostrarSistemaInformatico { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MostrarSistemaInformaticoSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd")]
    public partial class DatosPresentacionType
    {
        public string NIFPresentador { get; set; }
        public string TimestampPresentacion { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class EncadenamientoFacturaAnteriorType
    {
        public string IDEmisorFactura { get; set; }
        public string NumSerieFactura { get; set; }
        public string FechaExpedicionFactura { get; set; }
        public string Huella { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum EstadoEnvioType
    {
        Correcto,
        ParcialmenteCorrecto,
        Incorrecto,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum GeneradoPorType
    {
        E,
        D,
        T,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd")]
    public partial class IDFacturaExpedidaBCType
    {
        public string IDEmisorFactura { get; set; }
        public string NumSerieFactura { get; set; }
        public string FechaExpedicionFactura { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class IDFacturaExpedidaBajaType
    {
        public string IDEmisorFacturaAnulada { get; set; }
        public string NumSerieFacturaAnulada { get; set; }
        public string FechaExpedicionFacturaAnulada { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class IDOtroType
    {
        public CountryType2 CodigoPais { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoPaisSpecified { get; set; }
        public PersonaFisicaJuridicaIDTypeType IDType { get; set; }
        public string ID { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum IdOperacionesTrascendenciaTributariaType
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
        [System.Xml.Serialization.XmlEnumAttribute("14")]
        Item14,
        [System.Xml.Serialization.XmlEnumAttribute("15")]
        Item15,
        [System.Xml.Serialization.XmlEnumAttribute("17")]
        Item17,
        [System.Xml.Serialization.XmlEnumAttribute("18")]
        Item18,
        [System.Xml.Serialization.XmlEnumAttribute("19")]
        Item19,
        [System.Xml.Serialization.XmlEnumAttribute("20")]
        Item20,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum ImpuestoType
    {
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03,
        [System.Xml.Serialization.XmlEnumAttribute("05")]
        Item05,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd")]
    public partial class LRFiltroRegFacturacionType
    {
        public PeriodoImputacionType PeriodoImputacion { get; set; }
        public string NumSerieFactura { get; set; }
        public ContraparteConsultaType Contraparte { get; set; }
        public FechaExpedicionConsultaType FechaExpedicionFactura { get; set; }
        public SistemaInformaticoType SistemaInformatico { get; set; }
        public string RefExterna { get; set; }
        public IDFacturaExpedidaBCType ClavePaginacion { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum OperacionExentaType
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

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum PrimerRegistroCadenaType
    {
        S,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class RegistroFacturaType
    {
        [System.Xml.Serialization.XmlElementAttribute("RegistroAlta", typeof(RegistroFacturacionAltaType))]
        [System.Xml.Serialization.XmlElementAttribute("RegistroAnulacion", typeof(RegistroFacturacionAnulacionType))]
        public object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class RegistroFacturacionAnulacionTypeEncadenamiento
    {
        [System.Xml.Serialization.XmlElementAttribute("PrimerRegistroCadena", typeof(PrimerRegistroCadenaType))]
        [System.Xml.Serialization.XmlElementAttribute("RegistroAnterior", typeof(EncadenamientoFacturaAnteriorType))]
        public Object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaConsultaLR.xsd")]
    public partial class RegistroRespuestaConsultaRegFacturacionType
    {
        public IDFacturaExpedidaType IDFactura { get; set; }
        public RespuestaDatosRegistroFacturacionType DatosRegistroFacturacion { get; set; }
        public DatosPresentacion2Type DatosPresentacion { get; set; }
        public EstadoRegFactuType EstadoRegistro { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd")]
    public partial class RespuestaExpedidaType
    {
        public IDFacturaExpedidaType IDFactura { get; set; }
        public OperacionType Operacion { get; set; }
        public string RefExterna { get; set; }
        public EstadoRegistroType EstadoRegistro { get; set; }
        public string CodigoErrorRegistro { get; set; }
        public string DescripcionErrorRegistro { get; set; }
        public RegistroDuplicadoType RegistroDuplicado { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum SiNoType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum SinRegistroPrevioType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class CabeceraTypeRemisionRequerimiento
    {
        public string RefRequerimiento { get; set; }
        public FinRequerimientoType FinRequerimiento { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FinRequerimientoSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class CabeceraTypeRemisionVoluntaria
    {
        public string FechaFinVeriFactu { get; set; }
        public IncidenciaType Incidencia { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncidenciaSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd")]
    public partial class ContraparteConsultaType
    {
        public string NombreRazon { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IDOtroType))]
        public object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd")]
    public partial class DatosPresentacion2Type
    {
        public string NIFPresentador { get; set; }
        public string TimestampPresentacion { get; set; }
        public string IdPeticion { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd")]
    public partial class EstadoRegFactuType
    {
        public DateTime TimestampUltimaModificacion { get; set; }
        public EstadoRegistro1Type EstadoRegistro { get; set; }
        public string CodigoErrorRegistro { get; set; }
        public string DescripcionErrorRegistro { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum EstadoRegistroType
    {
        Correcto,
        AceptadoConErrores,
        Incorrecto,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd")]
    public partial class FechaExpedicionConsultaType
    {
        [System.Xml.Serialization.XmlElementAttribute("FechaExpedicionFactura", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("RangoFechaExpedicion", typeof(RangoFechaExpedicionType))]
        public object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum IndicadorRepresentanteType
    {
        S,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum MostrarNombreRazonEmisorType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum MostrarSistemaInformaticoType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd")]
    public partial class ObligadoEmisionConsultaType
    {
        public string NombreRazon { get; set; }
        public string NIF { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class OperacionType
    {
        public TipoOperacionType TipoOperacion { get; set; }
        public SubsanacionType Subsanacion { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubsanacionSpecified { get; set; }
        public RechazoPrevioType RechazoPrevio { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RechazoPrevioSpecified { get; set; }
        public SinRegistroPrevioType SinRegistroPrevio { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SinRegistroPrevioSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd")]
    public partial class PeriodoImputacionType
    {
        public string Ejercicio { get; set; }
        public TipoPeriodoType Periodo { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class PersonaFisicaJuridicaESType
    {
        public string NombreRazon { get; set; }
        public string NIF { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd")]
    public partial class RegistroDuplicadoType
    {
        public string IdPeticionRegistroDuplicado { get; set; }
        public EstadoRegistroSFType EstadoRegistroDuplicado { get; set; }
        public string CodigoErrorRegistro { get; set; }
        public string DescripcionErrorRegistro { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd")]
    public partial class RespuestaDatosRegistroFacturacionType
    {
        [System.Xml.Serialization.XmlElementAttribute("FacturasRectificadas")]
        public IDFacturaARType[] FacturasRectificadas { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("FacturasSustituidas")]
        public IDFacturaARType[] FacturasSustituidas { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("Desglose")]
        public DetalleType[] Desglose { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("Destinatarios")]
        public PersonaFisicaJuridicaType[] Destinatarios { get; set; }
        public string NombreRazonEmisor { get; set; }
        public string RefExterna { get; set; }
        public SubsanacionType Subsanacion { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubsanacionSpecified { get; set; }
        public RechazoPrevioType RechazoPrevio { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RechazoPrevioSpecified { get; set; }
        public SinRegistroPrevioType SinRegistroPrevio { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SinRegistroPrevioSpecified { get; set; }
        public GeneradoPorType GeneradoPor { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeneradoPorSpecified { get; set; }
        public PersonaFisicaJuridicaType Generador { get; set; }
        public ClaveTipoFacturaType TipoFactura { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoFacturaSpecified { get; set; }
        public ClaveTipoRectificativaType TipoRectificativa { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoRectificativaSpecified { get; set; }
        public DesgloseRectificacionType ImporteRectificacion { get; set; }
        public string FechaOperacion { get; set; }
        public string DescripcionOperacion { get; set; }
        public SimplificadaCualificadaType FacturaSimplificadaArt7273 { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaSimplificadaArt7273Specified { get; set; }
        public CompletaSinDestinatarioType FacturaSinIdentifDestinatarioArt61d { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaSinIdentifDestinatarioArt61dSpecified { get; set; }
        public MacrodatoType Macrodato { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MacrodatoSpecified { get; set; }
        public TercerosODestinatarioType EmitidaPorTerceroODestinatario { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmitidaPorTerceroODestinatarioSpecified { get; set; }
        public PersonaFisicaJuridicaType Tercero { get; set; }
        public CuponType Cupon { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CuponSpecified { get; set; }
        public string CuotaTotal { get; set; }
        public string ImporteTotal { get; set; }
        public RespuestaDatosRegistroFacturacionTypeEncadenamiento Encadenamiento { get; set; }
        public SistemaInformaticoType SistemaInformatico { get; set; }
        public DateTime FechaHoraHusoGenRegistro { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FechaHoraHusoGenRegistroSpecified { get; set; }
        public string NumRegistroAcuerdoFacturacion { get; set; }
        public string IdAcuerdoSistemaInformatico { get; set; }
        public TipoHuellaType TipoHuella { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoHuellaSpecified { get; set; }
        public string Huella { get; set; }
        public string NifRepresentante { get; set; }
        public string FechaFinVeriFactu { get; set; }
        public IncidenciaType Incidencia { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncidenciaSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum EstadoRegistro1Type
    {
        Correcto,
        AceptadoConErrores,
        Anulado,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum EstadoRegistroSFType
    {
        Correcta,
        AceptadaConErrores,
        Incorrecta,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum FinRequerimientoType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum IncidenciaType
    {
        S,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd")]
    public partial class RangoFechaExpedicionType
    {
        public string Desde { get; set; }
        public string Hasta { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd")]
    public partial class RespuestaDatosRegistroFacturacionTypeEncadenamiento
    {
        [System.Xml.Serialization.XmlElementAttribute("PrimerRegistroCadena", typeof(PrimerRegistroCadenaType))]
        [System.Xml.Serialization.XmlElementAttribute("RegistroAnterior", typeof(EncadenamientoFacturaAnteriorType))]
        public object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum TipoOperacionType
    {
        Alta,
        Anulacion,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public enum TipoPeriodoType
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
        [System.Xml.Serialization.XmlEnumAttribute("0A")]
        Item0A,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd")]
    public partial class SistemaInformaticoConsultaType
    {
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IDOtroType))]
        public object Item { get; set; }
        public string NombreRazon { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NombreRazonSpecified { get; set; }
        public string NombreSistemaInformatico { get; set; }
        public string IdSistemaInformatico { get; set; }
        public string Version { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VersionSpecified { get; set; }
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

}
