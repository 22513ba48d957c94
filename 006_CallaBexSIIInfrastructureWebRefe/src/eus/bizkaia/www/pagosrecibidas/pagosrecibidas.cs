// Types of this web reference (the received-invoice payments service) that the payments mapper
// names and the first commit lacks; written in the form the web-reference generator gives them,
// with only the members the mapper uses. Enumerations shared with the domain come from
// CallaBex.SII.Interfaces.Enum; the version is the service's own.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.pagosrecibidas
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
    public partial class CabeceraSiiCobrosPagos
    {
        public VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaESType Titular { get; set; }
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
    [XmlType(AnonymousType = true, Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroLR.xsd")]
    public partial class LRPagosEmitidasType
    {
        public IDFacturaRecibidaNombreBCType IDFactura { get; set; }

        [XmlArrayItem("Pago", Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd", IsNullable = false)]
        public DatosPagoCobroType[] Pagos { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroLR.xsd")]
    [XmlRoot(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroLR.xsd", IsNullable = false)]
    public partial class SuministroLRPagosRecibidas
    {
        [XmlElement(Namespace = "http://www.bizkaia.eus/ogasuna/sii/documentos/SuministroInformacion.xsd")]
        public CabeceraSiiCobrosPagos Cabecera { get; set; }

        [XmlElement("RegistroLRPagos")]
        public LRPagosEmitidasType[] RegistroLRPagos { get; set; }
    }
}
