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

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.cobrosemitidas
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class CabeceraConsultaSii
    {
        public VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaUnicaESType Titular { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class CabeceraSiiCobrosPagos
    {
        public VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaESType Titular { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")]
    [XmlRoot("ConsultaCobros", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd", IsNullable = false)]
    public partial class ConsultaCobrosType
    {
        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public CabeceraConsultaSii Cabecera { get; set; }

        public LRFiltroCobrosType FiltroConsultaCobros { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
    public partial class DatosPresentacionType
    {
        public string NIFPresentador { get; set; }

        public string TimestampPresentacion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class IDFacturaExpedidaBCType
    {
        public IDFacturaExpedidaBCTypeIDEmisorFactura IDEmisorFactura { get; set; }

        public string NumSerieFacturaEmisor { get; set; }

        public string FechaExpedicionFacturaEmisor { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class IDFacturaExpedidaBCTypeIDEmisorFactura
    {
        public string NIF { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")]
    public partial class LRCobrosEmitidasType
    {
        public IDFacturaExpedidaBCType IDFactura { get; set; }

        [XmlArrayItem("Cobro", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd", IsNullable = false)]
        public DatosPagoCobroType[] Cobros { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")]
    public partial class LRFiltroCobrosType
    {
        public IDFacturaExpedidaBCType IDFactura { get; set; }

        public double ClavePaginacion { get; set; }

        [XmlIgnore]
        public bool ClavePaginacionSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class PersonaFisicaJuridicaUnicaESType
    {
        public string NombreRazon { get; set; }

        public string NIF { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    public partial class RegistroRespuestaConsultaCobrosType
    {
        public DatosPagoCobroType DatosCobro { get; set; }

        public DatosPresentacion2Type DatosPresentacion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    [XmlRoot("RespuestaConsultaCobros", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd", IsNullable = false)]
    public partial class RespuestaConsultaCobrosType
    {
        public IndicadorPaginacionType IndicadorPaginacion { get; set; }

        public ResultadoConsultaType ResultadoConsulta { get; set; }

        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public CabeceraConsultaSii Cabecera { get; set; }

        public IDFacturaExpedidaBCType IDFactura { get; set; }

        public double ClavePaginacion { get; set; }

        [XmlElement("RegistroRespuestaConsultaCobros")]
        public RegistroRespuestaConsultaCobrosType[] RegistroRespuestaConsultaCobros { get; set; }

        [XmlIgnore]
        public bool ClavePaginacionSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
    public partial class RespuestaExpedidaCobroType
    {
        public EstadoRegistroType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        public IDFacturaExpedidaBCType IDFactura { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
    [XmlRoot("RespuestaLRCobrosEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd", IsNullable = false)]
    public partial class RespuestaLRCobrosEmitidasType
    {
        public string CSV { get; set; }

        public EstadoEnvioType EstadoEnvio { get; set; }

        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public CabeceraSiiCobrosPagos Cabecera { get; set; }

        public DatosPresentacionType DatosPresentacion { get; set; }

        [XmlElement("RespuestaLinea")]
        public RespuestaExpedidaCobroType[] RespuestaLinea { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")]
    [XmlRoot("SuministroLRCobrosEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd", IsNullable = false)]
    public partial class SuministroLRCobrosEmitidas
    {
        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public CabeceraSiiCobrosPagos Cabecera { get; set; }

        [XmlElement("RegistroLRCobros")]
        public LRCobrosEmitidasType[] RegistroLRCobros { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
