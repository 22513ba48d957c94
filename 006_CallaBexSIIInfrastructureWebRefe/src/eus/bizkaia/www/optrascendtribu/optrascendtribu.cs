// Types of this web reference (the transcendent-operations service, here its travel-agency
// operations) that the mappers and the repository name and the first commit lacks; written in
// the form the web-reference generator gives them, with only the members the mappers use.
// Enumerations shared with the domain come from CallaBex.SII.Interfaces.Enum; the version is the
// service's own.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.optrascendtribu
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
    public partial class CabeceraSiiBaja
    {
        public VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaESType Titular { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
    public partial class CabeceraConsultaSii
    {
        public VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaUnicaESType Titular { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
    public partial class PersonaFisicaJuridicaUnicaESType
    {
        public string NombreRazon { get; set; }

        public string NIF { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
    public partial class PersonaFisicaJuridicaType
    {
        public string NombreRazon { get; set; }

        public string NIFRepresentante { get; set; }

        [XmlElement("IDOtro", typeof(IDOtroType))]
        [XmlElement("NIF", typeof(string))]
        public object Item { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
    public partial class ContraparteConsultaType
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
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
    public partial class RangoFechaPresentacionType
    {
        public string Desde { get; set; }

        public string Hasta { get; set; }
    }

    [XmlInclude(typeof(LRAgenciasViajesType))]
    [XmlInclude(typeof(LRBajaAgenciasViajesType))]
    [XmlInclude(typeof(LRFiltroAgenciasViajesType))]
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
    public partial class RegistroSii
    {
        public RegistroSiiPeriodoImpositivo PeriodoImpositivo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
    public partial class RegistroSiiPeriodoImpositivo
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroLR.xsd")]
    public partial class LRAgenciasViajesType : RegistroSii
    {
        public PersonaFisicaJuridicaType Contraparte { get; set; }

        public string ImporteTotal { get; set; }

        public PersonaFisicaJuridicaUnicaESType EntidadSucedida { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroLR.xsd")]
    public partial class LRBajaAgenciasViajesType : RegistroSii
    {
        public PersonaFisicaJuridicaType Contraparte { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroLR.xsd")]
    [XmlRoot(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroLR.xsd", IsNullable = false)]
    public partial class SuministroLRAgenciasViajes
    {
        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public CabeceraSii Cabecera { get; set; }

        [XmlElement("RegistroLRAgenciasViajes")]
        public LRAgenciasViajesType[] RegistroLRAgenciasViajes { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroLR.xsd")]
    [XmlRoot(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroLR.xsd", IsNullable = false)]
    public partial class BajaLRAgenciasViajes
    {
        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public CabeceraSiiBaja Cabecera { get; set; }

        [XmlElement("RegistroLRBajaAgenciasViajes")]
        public LRBajaAgenciasViajesType[] RegistroLRBajaAgenciasViajes { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/ConsultaLR.xsd")]
    public partial class LRFiltroAgenciasViajesType : RegistroSii
    {
        public ContraparteConsultaType Contraparte { get; set; }

        public RangoFechaPresentacionType FechaPresentacion { get; set; }

        public FacturaModificadaType RegistroModificado { get; set; }

        [XmlIgnore]
        public bool RegistroModificadoSpecified { get; set; }

        public LRFiltroAgenciasViajesTypeClavePaginacion ClavePaginacion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/ConsultaLR.xsd")]
    public partial class LRFiltroAgenciasViajesTypeClavePaginacion
    {
        public PersonaFisicaJuridicaType Contraparte { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/ConsultaLR.xsd")]
    [XmlRoot("ConsultaLRAgenciasViajes", Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/ConsultaLR.xsd", IsNullable = false)]
    public partial class LRConsultaAgenciasViajesType
    {
        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public CabeceraConsultaSii Cabecera { get; set; }

        public LRFiltroAgenciasViajesType FiltroConsulta { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaSuministro.xsd")]
    public partial class DatosPresentacionType
    {
        public string NIFPresentador { get; set; }

        public string TimestampPresentacion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaSuministro.xsd")]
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
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaSuministro.xsd")]
    public partial class RespuestaAgenciasViajesType
    {
        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public RespuestaAgenciasViajesTypePeriodoImpositivo PeriodoImpositivo { get; set; }

        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public PersonaFisicaJuridicaType Contraparte { get; set; }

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
    [XmlType(AnonymousType = true, Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
    public partial class RespuestaAgenciasViajesTypePeriodoImpositivo
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaSuministro.xsd")]
    [XmlRoot("RespuestaLRAgenciasViajes", Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaSuministro.xsd", IsNullable = false)]
    public partial class RespuestaLRAgenciasViajesType
    {
        public string CSV { get; set; }

        public DatosPresentacionType DatosPresentacion { get; set; }

        public CabeceraSii Cabecera { get; set; }

        public EstadoEnvioType EstadoEnvio { get; set; }

        [XmlElement("RespuestaLinea")]
        public RespuestaAgenciasViajesType[] RespuestaLinea { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaSuministro.xsd")]
    public partial class RespuestaAgenciasViajesBajaType
    {
        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public RespuestaAgenciasViajesBajaTypePeriodoImpositivo PeriodoImpositivo { get; set; }

        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public PersonaFisicaJuridicaType Contraparte { get; set; }

        public EstadoRegistroType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        public string CSV { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
    public partial class RespuestaAgenciasViajesBajaTypePeriodoImpositivo
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaSuministro.xsd")]
    [XmlRoot("RespuestaLRBajaAgenciasViajes", Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaSuministro.xsd", IsNullable = false)]
    public partial class RespuestaLRBajaAgenciasViajesType
    {
        public string CSV { get; set; }

        public DatosPresentacionType DatosPresentacion { get; set; }

        public CabeceraSiiBaja Cabecera { get; set; }

        public EstadoEnvioType EstadoEnvio { get; set; }

        [XmlElement("RespuestaLinea")]
        public RespuestaAgenciasViajesBajaType[] RespuestaLinea { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaConsultaLR.xsd")]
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
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaConsultaLR.xsd")]
    public partial class DatosAgenciasViajesType
    {
        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public PersonaFisicaJuridicaType Contraparte { get; set; }

        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public string ImporteTotal { get; set; }

        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public PersonaFisicaJuridicaUnicaESType EntidadSucedida { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaConsultaLR.xsd")]
    public partial class RegistroRespuestaConsultaAgenciasViajesType
    {
        public DatosAgenciasViajesType DatosAgenciasViajes { get; set; }

        public DatosPresentacion2Type DatosPresentacion { get; set; }

        public EstadoFactura2Type EstadoAgenciasViajes { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaConsultaLR.xsd")]
    public partial class RespuestaConsultaLRFacturasTypePeriodoImpositivo
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaConsultaLR.xsd")]
    [XmlRoot("RespuestaConsultaLRAgenciasViajes", Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/RespuestaConsultaLR.xsd", IsNullable = false)]
    public partial class RespuestaConsultaLRAgenciasViajesType
    {
        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public CabeceraConsultaSii Cabecera { get; set; }

        public RespuestaConsultaLRFacturasTypePeriodoImpositivo PeriodoImpositivo { get; set; }

        public IndicadorPaginacionType IndicadorPaginacion { get; set; }

        public ResultadoConsultaType ResultadoConsulta { get; set; }

        [XmlElement("RegistroRespuestaConsultaLRAgenciasViajes")]
        public RegistroRespuestaConsultaAgenciasViajesType[] RegistroRespuestaConsultaLRAgenciasViajes { get; set; }
    }
}
