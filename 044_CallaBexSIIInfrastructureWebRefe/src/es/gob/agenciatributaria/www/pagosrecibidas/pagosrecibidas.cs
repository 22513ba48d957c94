// Types of this web reference that the mappers and the repositories name and the first commit
// lacks; written in the form the web-reference generator gives them, with only the members the
// mappers use. Enumerations shared with the domain come from CallaBex.SII.Interfaces.Enum; the
// version is the service's own.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.pagosrecibidas
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    public partial class CabeceraConsultaSii
    {
        public VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaUnicaESType Titular { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    public partial class CabeceraSiiCobrosPagos
    {
        public VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaESType Titular { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/ConsultaLR.xsd")]
    [XmlRoot("ConsultaPagos", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/ConsultaLR.xsd", IsNullable = false)]
    public partial class ConsultaPagosType
    {
        [XmlElement(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
        public CabeceraConsultaSii Cabecera { get; set; }

        public LRFiltroPagosType FiltroConsultaPagos { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    public partial class DatosPagoCobroType
    {
        public string Fecha { get; set; }

        public string Importe { get; set; }

        public MedioPagoType Medio { get; set; }

        public string Cuenta_O_Medio { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    public partial class DatosPresentacion2Type
    {
        public string CSV { get; set; }

        public string NIFPresentador { get; set; }

        public string TimestampPresentacion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/RespuestaSuministro.xsd")]
    public partial class DatosPresentacionType
    {
        public string NIFPresentador { get; set; }

        public string TimestampPresentacion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    public partial class IDFacturaRecibidaNombreBCType
    {
        public IDFacturaRecibidaNombreBCTypeIDEmisorFactura IDEmisorFactura { get; set; }

        public string NumSerieFacturaEmisor { get; set; }

        public string FechaExpedicionFacturaEmisor { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    public partial class IDFacturaRecibidaNombreBCTypeIDEmisorFactura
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
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/ConsultaLR.xsd")]
    public partial class LRFiltroPagosType
    {
        public IDFacturaRecibidaNombreBCType IDFactura { get; set; }

        public double ClavePaginacion { get; set; }

        [XmlIgnore]
        public bool ClavePaginacionSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroLR.xsd")]
    public partial class LRPagosEmitidasType
    {
        public IDFacturaRecibidaNombreBCType IDFactura { get; set; }

        [XmlArrayItem("Pago", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd", IsNullable = false)]
        public DatosPagoCobroType[] Pagos { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    public partial class PersonaFisicaJuridicaUnicaESType
    {
        public string NombreRazon { get; set; }

        public string NIF { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/RespuestaConsultaLR.xsd")]
    public partial class RegistroRespuestaConsultaPagosType
    {
        public DatosPagoCobroType DatosPago { get; set; }

        public DatosPresentacion2Type DatosPresentacion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/RespuestaConsultaLR.xsd")]
    [XmlRoot("RespuestaConsultaPagos", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/RespuestaConsultaLR.xsd", IsNullable = false)]
    public partial class RespuestaConsultaPagosType
    {
        public IndicadorPaginacionType IndicadorPaginacion { get; set; }

        public ResultadoConsultaType ResultadoConsulta { get; set; }

        [XmlElement(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
        public CabeceraConsultaSii Cabecera { get; set; }

        public IDFacturaRecibidaNombreBCType IDFactura { get; set; }

        public double ClavePaginacion { get; set; }

        [XmlElement("RegistroRespuestaConsultaPagos")]
        public RegistroRespuestaConsultaPagosType[] RegistroRespuestaConsultaPagos { get; set; }

        [XmlIgnore]
        public bool ClavePaginacionSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/RespuestaSuministro.xsd")]
    [XmlRoot("RespuestaLRPagosRecibidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/RespuestaSuministro.xsd", IsNullable = false)]
    public partial class RespuestaLRPagosRecibidasType
    {
        public string CSV { get; set; }

        public EstadoEnvioType EstadoEnvio { get; set; }

        [XmlElement(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
        public CabeceraSiiCobrosPagos Cabecera { get; set; }

        public DatosPresentacionType DatosPresentacion { get; set; }

        [XmlElement("RespuestaLinea")]
        public RespuestaRecibidaPagoType[] RespuestaLinea { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/RespuestaSuministro.xsd")]
    public partial class RespuestaRecibidaPagoType
    {
        public EstadoRegistroType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        public IDFacturaRecibidaNombreBCType IDFactura { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroLR.xsd")]
    [XmlRoot("SuministroLRPagosRecibidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroLR.xsd", IsNullable = false)]
    public partial class SuministroLRPagosRecibidas
    {
        [XmlElement(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
        public CabeceraSiiCobrosPagos Cabecera { get; set; }

        [XmlElement("RegistroLRPagos")]
        public LRPagosEmitidasType[] RegistroLRPagos { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/SuministroInformacion.xsd")]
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
}
