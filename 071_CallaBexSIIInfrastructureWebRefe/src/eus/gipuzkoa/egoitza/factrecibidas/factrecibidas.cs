// <generated-service-types/>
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

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")]
    [XmlRoot("BajaLRFacturasRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd", IsNullable = false)]
    public partial class BajaLRFacturasRecibidas : SuministroInformacionBaja
    {
        [XmlElement("RegistroLRBajaRecibidas")]
        public LRBajaRecibidasType[] RegistroLRBajaRecibidas { get; set; }
    }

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
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class CabeceraSiiBaja
    {
        public VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaESType Titular { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    public partial class DatosDescuadreContraparteType
    {
        public string SumBaseImponibleISP { get; set; }

        public string SumBaseImponible { get; set; }

        public string SumCuota { get; set; }

        public string SumCuotaRecargoEquivalencia { get; set; }

        public string ImporteTotal { get; set; }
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
    public partial class DesgloseFacturaRecibidasType
    {
        [XmlArrayItem("DetalleIVA", IsNullable = false)]
        public DetalleIVARecibida2Type[] InversionSujetoPasivo { get; set; }

        [XmlArrayItem("DetalleIVA", IsNullable = false)]
        public DetalleIVARecibidaType[] DesgloseIVA { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class DesgloseRectificacionType
    {
        public string BaseRectificada { get; set; }

        public string CuotaRectificada { get; set; }

        public string CuotaRecargoRectificado { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class DetalleArticulo25Type
    {
        [XmlElement("IDDocumentoArt25")]
        public IDDocumentoArt25Type[] IDDocumentoArt25 { get; set; }

        public PagoAnticipadoArt25Type PagoAnticipadoArt25 { get; set; }

        public TipoBienArt25Type TipoBienArt25 { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class DetalleIVARecibida2Type
    {
        public string TipoImpositivo { get; set; }

        public string BaseImponible { get; set; }

        public string CuotaSoportada { get; set; }

        public string TipoRecargoEquivalencia { get; set; }

        public string CuotaRecargoEquivalencia { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class DetalleIVARecibidaType
    {
        public string TipoImpositivo { get; set; }

        public string BaseImponible { get; set; }

        public string CuotaSoportada { get; set; }

        public string TipoRecargoEquivalencia { get; set; }

        public string CuotaRecargoEquivalencia { get; set; }

        public string PorcentCompensacionREAGYP { get; set; }

        public string ImporteCompensacionREAGYP { get; set; }

        public string BienInversion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    public partial class EstadoFacturaType
    {
        public string TimestampEstadoCuadre { get; set; }

        public string TimestampUltimaModificacion { get; set; }

        public EstadoRegistroSIIType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        public EstadoCuadreType EstadoCuadre { get; set; }

        [XmlIgnore]
        public bool EstadoCuadreSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class FacturaRecibidaType
    {
        public ClaveTipoFacturaType TipoFactura { get; set; }

        public ClaveTipoRectificativaType TipoRectificativa { get; set; }

        [XmlArrayItem("IDFacturaAgrupada", IsNullable = false)]
        public IDFacturaARType[] FacturasAgrupadas { get; set; }

        [XmlArrayItem("IDFacturaRectificada", IsNullable = false)]
        public IDFacturaARType[] FacturasRectificadas { get; set; }

        public DesgloseRectificacionType ImporteRectificacion { get; set; }

        public string FechaOperacion { get; set; }

        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendencia { get; set; }

        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional1 { get; set; }

        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional2 { get; set; }

        public string NumRegistroAcuerdoFacturacion { get; set; }

        public string ImporteTotal { get; set; }

        public string BaseImponibleACoste { get; set; }

        public string DescripcionOperacion { get; set; }

        public string RefExterna { get; set; }

        [XmlElement("FacturaSimplificadaArticulos7.2_7.3")]
        public SimplificadaCualificadaType FacturaSimplificadaArticulos72_73 { get; set; }

        public PersonaFisicaJuridicaUnicaESType EntidadSucedida { get; set; }

        public RegPrevioGGEEoREDEMEoCompetenciaType RegPrevioGGEEoREDEMEoCompetencia { get; set; }

        public MacrodatoType Macrodato { get; set; }

        [XmlArrayItem("DetalleArticulo25", IsNullable = false)]
        public DetalleArticulo25Type[] DatosArticulo25 { get; set; }

        public DesgloseFacturaRecibidasType DesgloseFactura { get; set; }

        public PersonaFisicaJuridicaType Contraparte { get; set; }

        public string FechaRegContable { get; set; }

        public string CuotaDeducible { get; set; }

        [XmlIgnore]
        public bool TipoRectificativaSpecified { get; set; }

        [XmlIgnore]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified { get; set; }

        [XmlIgnore]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified { get; set; }

        [XmlIgnore]
        public bool MacrodatoSpecified { get; set; }

        [XmlIgnore]
        public bool FacturaSimplificadaArticulos72_73Specified { get; set; }

        [XmlIgnore]
        public bool RegPrevioGGEEoREDEMEoCompetenciaSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    public partial class FacturaRespuestaRecibidaType
    {
        public string FechaRegContable { get; set; }

        public string CuotaDeducible { get; set; }

        public FacturaARType Pagos { get; set; }

        public ClaveTipoFacturaType TipoFactura { get; set; }

        public string FechaOperacion { get; set; }

        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendencia { get; set; }

        public string NumRegistroAcuerdoFacturacion { get; set; }

        public string ImporteTotal { get; set; }

        public string BaseImponibleACoste { get; set; }

        public string DescripcionOperacion { get; set; }

        public string RefExterna { get; set; }

        public RegPrevioGGEEoREDEMEoCompetenciaType RegPrevioGGEEoREDEMEoCompetencia { get; set; }

        public MacrodatoType Macrodato { get; set; }

        [XmlArrayItem("DetalleArticulo25", IsNullable = false)]
        public DetalleArticulo25Type[] DatosArticulo25 { get; set; }

        [XmlElement("FacturaSimplificadaArticulos7.2_7.3")]
        public SimplificadaCualificadaType FacturaSimplificadaArticulos72_73 { get; set; }

        public DesgloseFacturaRecibidasType DesgloseFactura { get; set; }

        public PersonaFisicaJuridicaUnicaESType EntidadSucedida { get; set; }

        public PersonaFisicaJuridicaType Contraparte { get; set; }

        public ClaveTipoRectificativaType TipoRectificativa { get; set; }

        [XmlArrayItem("IDFacturaAgrupada", IsNullable = false)]
        public IDFacturaARType[] FacturasAgrupadas { get; set; }

        [XmlArrayItem("IDFacturaRectificada", IsNullable = false)]
        public IDFacturaARType[] FacturasRectificadas { get; set; }

        public DesgloseRectificacionType ImporteRectificacion { get; set; }

        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional1 { get; set; }

        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional2 { get; set; }

        [XmlIgnore]
        public bool TipoRectificativaSpecified { get; set; }

        [XmlIgnore]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified { get; set; }

        [XmlIgnore]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified { get; set; }

        [XmlIgnore]
        public bool MacrodatoSpecified { get; set; }

        [XmlIgnore]
        public bool FacturaSimplificadaArticulos72_73Specified { get; set; }

        [XmlIgnore]
        public bool RegPrevioGGEEoREDEMEoCompetenciaSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class IDDocumentoArt25Type
    {
        public TipoDocumArt25Type TipoDocumArt25 { get; set; }

        public string NumeroProtocolo { get; set; }

        public string ApellidosNombreNotario { get; set; }

        [XmlIgnore]
        public bool TipoDocumArt25Specified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class IDFacturaARType
    {
        public string NumSerieFacturaEmisor { get; set; }

        public string FechaExpedicionFacturaEmisor { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class IDFacturaRecibidaType
    {
        public IDFacturaRecibidaTypeIDEmisorFactura IDEmisorFactura { get; set; }

        public string NumSerieFacturaEmisor { get; set; }

        public string NumSerieFacturaEmisorResumenFin { get; set; }

        public string FechaExpedicionFacturaEmisor { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class IDFacturaRecibidaTypeIDEmisorFactura
    {
        [XmlElement("IDOtro", typeof(IDOtroType))]
        [XmlElement("NIF", typeof(string))]
        public object Item { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class IDOtroType
    {
        public CountryType2 CodigoPais { get; set; }

        public PersonaFisicaJuridicaIDTypeType IDType { get; set; }

        public string ID { get; set; }

        [XmlIgnore]
        public bool CodigoPaisSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")]
    public partial class LRBajaRecibidasType : RegistroSii
    {
        public IDFacturaRecibidaNombreBCType IDFactura { get; set; }

        public string RefExterna { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")]
    [XmlRoot("ConsultaLRFacturasRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd", IsNullable = false)]
    public partial class LRConsultaRecibidasType : ConsultaInformacion
    {
        public LRFiltroRecibidasType FiltroConsulta { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")]
    public partial class LRFacturasRecibidasType : RegistroSii
    {
        public IDFacturaRecibidaType IDFactura { get; set; }

        public FacturaRecibidaType FacturaRecibida { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")]
    public partial class LRFiltroRecibidasType : RegistroSii
    {
        public IDFacturaConsulta1Type IDFactura { get; set; }

        public RangoFechaPresentacionType FechaPresentacion { get; set; }

        public RangoFechaPresentacionType FechaCuadre { get; set; }

        public FacturaModificadaType FacturaModificada { get; set; }

        public EstadoCuadreType EstadoCuadre { get; set; }

        public IDFacturaRecibidaNombreBCType ClavePaginacion { get; set; }

        [XmlIgnore]
        public bool FacturaModificadaSpecified { get; set; }

        [XmlIgnore]
        public bool EstadoCuadreSpecified { get; set; }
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
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class RangoFechaPresentacionType
    {
        public string Desde { get; set; }

        public string Hasta { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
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
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    public partial class RegistroRespuestaConsultaRecibidasType
    {
        public IDFacturaRecibidaType IDFactura { get; set; }

        public FacturaRespuestaRecibidaType DatosFacturaRecibida { get; set; }

        public DatosPresentacion2Type DatosPresentacion { get; set; }

        public EstadoFacturaType EstadoFactura { get; set; }

        public DatosDescuadreContraparteType DatosDescuadreContraparte { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class RegistroSiiPeriodoLiquidacion
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    [XmlRoot("RespuestaConsultaLRFacturasRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd", IsNullable = false)]
    public partial class RespuestaConsultaLRFacturasRecibidasType : ConsultaInformacion
    {
        public IndicadorPaginacionType IndicadorPaginacion { get; set; }

        public ResultadoConsultaType ResultadoConsulta { get; set; }

        public RespuestaConsultaLRFacturasTypePeriodoLiquidacion PeriodoLiquidacion { get; set; }

        [XmlElement("RegistroRespuestaConsultaLRFacturasRecibidas")]
        public RegistroRespuestaConsultaRecibidasType[] RegistroRespuestaConsultaLRFacturasRecibidas { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    public partial class RespuestaConsultaLRFacturasTypePeriodoLiquidacion
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
    [XmlRoot("RespuestaLRBajaFRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd", IsNullable = false)]
    public partial class RespuestaLRBajaFRecibidasType : SuministroInformacionBaja
    {
        public string CSV { get; set; }

        public EstadoEnvioType EstadoEnvio { get; set; }

        public DatosPresentacionType DatosPresentacion { get; set; }

        [XmlElement("RespuestaLinea")]
        public RespuestaRecibidaBajaType[] RespuestaLinea { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
    [XmlRoot("RespuestaLRFRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd", IsNullable = false)]
    public partial class RespuestaLRFRecibidasType : SuministroInformacion
    {
        public string CSV { get; set; }

        public EstadoEnvioType EstadoEnvio { get; set; }

        public DatosPresentacionType DatosPresentacion { get; set; }

        [XmlElement("RespuestaLinea")]
        public RespuestaRecibidaType[] RespuestaLinea { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
    public partial class RespuestaRecibidaBajaType
    {
        public EstadoRegistroType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        public string CSV { get; set; }

        public string RefExterna { get; set; }

        public IDFacturaRecibidaNombreBCType IDFactura { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
    public partial class RespuestaRecibidaType
    {
        public EstadoRegistroType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        public string CSV { get; set; }

        public string RefExterna { get; set; }

        public RegistroDuplicadoType RegistroDuplicado { get; set; }

        public IDFacturaRecibidaType IDFactura { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")]
    [XmlRoot("SuministroLRFacturasRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd", IsNullable = false)]
    public partial class SuministroLRFacturasRecibidas : SuministroInformacion
    {
        [XmlElement("RegistroLRFacturasRecibidas")]
        public LRFacturasRecibidasType[] RegistroLRFacturasRecibidas { get; set; }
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

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class ConsultaInformacion
    {
        public CabeceraConsultaSii Cabecera { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class SuministroInformacion
    {
        public CabeceraSii Cabecera { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class SuministroInformacionBaja
    {
        public CabeceraSiiBaja Cabecera { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class RegistroSii
    {
        public RegistroSiiPeriodoLiquidacion PeriodoLiquidacion { get; set; }
    }
}
