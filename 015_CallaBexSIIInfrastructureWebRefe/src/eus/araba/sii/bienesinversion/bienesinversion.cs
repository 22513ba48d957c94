// Types of this web reference (the investment-goods service) that the mappers and the
// repository name and the first commit lacks; written in the form the web-reference generator gives them, with only the members the mappers use.
// Enumerations shared with the domain come from CallaBex.SII.Interfaces.Enum; the version is the
// service's own.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.bienesinversion
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public enum VersionSiiType
    {
        [XmlEnum("0.6")]
        Item06,

        [XmlEnum("0.7")]
        Item07,

        [XmlEnum("1.0")]
        Item10,

        [XmlEnum("1.1")]
        Item11,
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class CabeceraSii
    {
        public VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaESType Titular { get; set; }

        public ClaveTipoComunicacionType TipoComunicacion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class CabeceraSiiBaja
    {
        public VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaESType Titular { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class CabeceraConsultaSii
    {
        public VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaUnicaESType Titular { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class PersonaFisicaJuridicaESType
    {
        public string NombreRazon { get; set; }

        public string NIFRepresentante { get; set; }

        public string NIF { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class PersonaFisicaJuridicaUnicaESType
    {
        public string NombreRazon { get; set; }

        public string NIF { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class IDOtroType
    {
        public CountryType2 CodigoPais { get; set; }

        [XmlIgnore]
        public bool CodigoPaisSpecified { get; set; }

        public PersonaFisicaJuridicaIDTypeType IDType { get; set; }

        public string ID { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class RangoFechaPresentacionType
    {
        public string Desde { get; set; }

        public string Hasta { get; set; }
    }

    [XmlInclude(typeof(LRBienesInversionType))]
    [XmlInclude(typeof(LRBajaBienesInversionType))]
    [XmlInclude(typeof(LRFiltroBienInversionType))]
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class RegistroSii
    {
        public RegistroSiiPeriodoImpositivo PeriodoImpositivo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class RegistroSiiPeriodoImpositivo
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/RespuestaSuministro.xsd")]
    public partial class DatosPresentacionType
    {
        public string NIFPresentador { get; set; }

        public string TimestampPresentacion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/RespuestaSuministro.xsd")]
    public partial class RegistroDuplicadoType
    {
        public EstadoRegistroSIIType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class DatosPresentacion2Type
    {
        public string NIFPresentador { get; set; }

        public string TimestampPresentacion { get; set; }

        public string CSV { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/RespuestaConsultaLR.xsd")]
    public partial class EstadoFactura2Type
    {
        public EstadoRegistroSIIType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        public string TimestampUltimaModificacion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://sii.araba.eus/documentos/RespuestaConsultaLR.xsd")]
    public partial class RespuestaConsultaLRFacturasTypePeriodoImpositivo
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class IDFacturaComunitariaType
    {
        public IDFacturaComunitariaTypeIDEmisorFactura IDEmisorFactura { get; set; }

        public string NumSerieFacturaEmisor { get; set; }

        public string FechaExpedicionFacturaEmisor { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class IDFacturaComunitariaTypeIDEmisorFactura
    {
        public string NombreRazon { get; set; }

        [XmlElement("IDOtro", typeof(IDOtroType))]
        [XmlElement("NIF", typeof(string))]
        public object Item { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class IDFacturaConsulta1Type
    {
        public IDFacturaConsulta1TypeIDEmisorFactura IDEmisorFactura { get; set; }

        public string NumSerieFacturaEmisor { get; set; }

        public string FechaExpedicionFacturaEmisor { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class IDFacturaConsulta1TypeIDEmisorFactura
    {
        public string NombreRazon { get; set; }

        [XmlElement("IDOtro", typeof(IDOtroType))]
        [XmlElement("NIF", typeof(string))]
        public object Item { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class BienDeInversionType
    {
        public string IdentificacionBien { get; set; }

        public string FechaInicioUtilizacion { get; set; }

        public string ProrrataAnualDefinitiva { get; set; }

        public string RegularizacionAnualDeduccion { get; set; }

        public string IdentificacionEntrega { get; set; }

        public string RegularizacionDeduccionEfectuada { get; set; }

        public string RefExterna { get; set; }

        public string NumRegistroAcuerdoFacturacion { get; set; }

        public PersonaFisicaJuridicaUnicaESType EntidadSucedida { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroLR.xsd")]
    public partial class LRBienesInversionType : RegistroSii
    {
        public IDFacturaComunitariaType IDFactura { get; set; }

        public BienDeInversionType BienesInversion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroLR.xsd")]
    public partial class LRBajaBienesInversionType : RegistroSii
    {
        public IDFacturaComunitariaType IDFactura { get; set; }

        public string IdentificacionBien { get; set; }

        public string RefExterna { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://sii.araba.eus/documentos/SuministroLR.xsd")]
    [XmlRoot(Namespace = "https://sii.araba.eus/documentos/SuministroLR.xsd", IsNullable = false)]
    public partial class SuministroLRBienesInversion
    {
        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public CabeceraSii Cabecera { get; set; }

        [XmlElement("RegistroLRBienesInversion")]
        public LRBienesInversionType[] RegistroLRBienesInversion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://sii.araba.eus/documentos/SuministroLR.xsd")]
    [XmlRoot(Namespace = "https://sii.araba.eus/documentos/SuministroLR.xsd", IsNullable = false)]
    public partial class BajaLRBienesInversion
    {
        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public CabeceraSiiBaja Cabecera { get; set; }

        [XmlElement("RegistroLRBajaBienesInversion")]
        public LRBajaBienesInversionType[] RegistroLRBajaBienesInversion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class ClavePaginacionBienType
    {
        public ClavePaginacionBienTypeIDEmisorFactura IDEmisorFactura { get; set; }

        public string NumSerieFacturaEmisor { get; set; }

        public string FechaExpedicionFacturaEmisor { get; set; }

        public string IdentificacionBien { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class ClavePaginacionBienTypeIDEmisorFactura
    {
        public string NombreRazon { get; set; }

        [XmlElement("IDOtro", typeof(IDOtroType))]
        [XmlElement("NIF", typeof(string))]
        public object Item { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    public partial class LRFiltroBienInversionType : RegistroSii
    {
        public IDFacturaConsulta1Type IDFactura { get; set; }

        public RangoFechaPresentacionType FechaPresentacion { get; set; }

        public FacturaModificadaType FacturaModificada { get; set; }

        [XmlIgnore]
        public bool FacturaModificadaSpecified { get; set; }

        public string IdentificacionBien { get; set; }

        public ClavePaginacionBienType ClavePaginacion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [XmlRoot("ConsultaLRBienesInversion", Namespace = "https://sii.araba.eus/documentos/ConsultaLR.xsd", IsNullable = false)]
    public partial class LRConsultaBienesInversionType
    {
        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public CabeceraConsultaSii Cabecera { get; set; }

        public LRFiltroBienInversionType FiltroConsulta { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/RespuestaSuministro.xsd")]
    public partial class RespuestaBienType
    {
        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public RespuestaBienTypePeriodoImpositivo PeriodoImpositivo { get; set; }

        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public IDFacturaComunitariaType IDFactura { get; set; }

        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public string IdentificacionBien { get; set; }

        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public string RefExterna { get; set; }

        public EstadoRegistroType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        public string CSV { get; set; }

        public RegistroDuplicadoType RegistroDuplicado { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class RespuestaBienTypePeriodoImpositivo
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/RespuestaSuministro.xsd")]
    [XmlRoot("RespuestaLRBienesInversion", Namespace = "https://sii.araba.eus/documentos/RespuestaSuministro.xsd", IsNullable = false)]
    public partial class RespuestaLRBienesInversionType
    {
        public string CSV { get; set; }

        public DatosPresentacionType DatosPresentacion { get; set; }

        public CabeceraSii Cabecera { get; set; }

        public EstadoEnvioType EstadoEnvio { get; set; }

        [XmlElement("RespuestaLinea")]
        public RespuestaBienType[] RespuestaLinea { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/RespuestaSuministro.xsd")]
    public partial class RespuestaBienBajaType
    {
        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public RespuestaBienBajaTypePeriodoImpositivo PeriodoImpositivo { get; set; }

        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public IDFacturaComunitariaType IDFactura { get; set; }

        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public string IdentificacionBien { get; set; }

        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public string RefExterna { get; set; }

        public EstadoRegistroType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        public string CSV { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class RespuestaBienBajaTypePeriodoImpositivo
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/RespuestaSuministro.xsd")]
    [XmlRoot("RespuestaLRBajaBienesInversion", Namespace = "https://sii.araba.eus/documentos/RespuestaSuministro.xsd", IsNullable = false)]
    public partial class RespuestaLRBajaBienesInversionType
    {
        public string CSV { get; set; }

        public DatosPresentacionType DatosPresentacion { get; set; }

        public CabeceraSiiBaja Cabecera { get; set; }

        public EstadoEnvioType EstadoEnvio { get; set; }

        [XmlElement("RespuestaLinea")]
        public RespuestaBienBajaType[] RespuestaLinea { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/RespuestaConsultaLR.xsd")]
    public partial class RegistroRespuestaConsultaBienesType
    {
        public IDFacturaComunitariaType IDFactura { get; set; }

        public BienDeInversionType DatosBienInversion { get; set; }

        public DatosPresentacion2Type DatosPresentacion { get; set; }

        public EstadoFactura2Type EstadoFactura { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://sii.araba.eus/documentos/RespuestaConsultaLR.xsd")]
    [XmlRoot("RespuestaConsultaLRBienesInversion", Namespace = "https://sii.araba.eus/documentos/RespuestaConsultaLR.xsd", IsNullable = false)]
    public partial class RespuestaConsultaLRBienesInversionType
    {
        [XmlElement(Namespace = "https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
        public CabeceraConsultaSii Cabecera { get; set; }

        public RespuestaConsultaLRFacturasTypePeriodoImpositivo PeriodoImpositivo { get; set; }

        public IndicadorPaginacionType IndicadorPaginacion { get; set; }

        public ResultadoConsultaType ResultadoConsulta { get; set; }

        [XmlElement("RegistroRespuestaConsultaLRBienesInversion")]
        public RegistroRespuestaConsultaBienesType[] RegistroRespuestaConsultaLRBienesInversion { get; set; }
    }
}
