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

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.factemitidas
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")]
    [XmlRoot("BajaLRFacturasEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd", IsNullable = false)]
    public partial class BajaLRFacturasEmitidas
    {
        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public CabeceraSiiBaja Cabecera { get; set; }

        [XmlElement("RegistroLRBajaExpedidas")]
        public LRBajaExpedidasType[] RegistroLRBajaExpedidas { get; set; }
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
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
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
    public partial class DatosInmuebleType
    {
        public SituacionInmuebleType SituacionInmueble { get; set; }

        public string ReferenciaCatastral { get; set; }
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
    public partial class DetalleExentaType
    {
        public CausaExencionType CausaExencion { get; set; }

        public string BaseImponible { get; set; }

        [XmlIgnore]
        public bool CausaExencionSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class DetalleIVAEmitidaPrestacionType
    {
        public string TipoImpositivo { get; set; }

        public string BaseImponible { get; set; }

        public string CuotaRepercutida { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class DetalleIVAEmitidaType
    {
        public string TipoImpositivo { get; set; }

        public string BaseImponible { get; set; }

        public string CuotaRepercutida { get; set; }

        public string TipoRecargoEquivalencia { get; set; }

        public string CuotaRecargoEquivalencia { get; set; }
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
    public partial class FacturaExpedidaType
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

        public HidrocarburosExtraidosDepositoType HidrocarburosExtraidosDeposito { get; set; }

        [XmlArrayItem("DetalleInmueble", IsNullable = false)]
        public DatosInmuebleType[] DatosInmueble { get; set; }

        public string ImporteTransmisionInmueblesSujetoAIVA { get; set; }

        public EmitidaPorTercerosType EmitidaPorTercerosODestinatario { get; set; }

        public EmitidaPorTercerosType FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas { get; set; }

        public VariosDestinatariosType VariosDestinatarios { get; set; }

        public CuponType Cupon { get; set; }

        [XmlElement("FacturaSinIdentifDestinatarioAritculo6.1.d")]
        public CompletaSinDestinatarioType FacturaSinIdentifDestinatarioAritculo61d { get; set; }

        public PersonaFisicaJuridicaType Contraparte { get; set; }

        public FacturaExpedidaTypeTipoDesglose TipoDesglose { get; set; }

        [XmlIgnore]
        public bool FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified { get; set; }

        [XmlIgnore]
        public bool MacrodatoSpecified { get; set; }

        [XmlIgnore]
        public bool FacturaSimplificadaArticulos72_73Specified { get; set; }

        [XmlIgnore]
        public bool FacturaSinIdentifDestinatarioAritculo61dSpecified { get; set; }

        [XmlIgnore]
        public bool HidrocarburosExtraidosDepositoSpecified { get; set; }

        [XmlIgnore]
        public bool RegPrevioGGEEoREDEMEoCompetenciaSpecified { get; set; }

        [XmlIgnore]
        public bool CuponSpecified { get; set; }

        [XmlIgnore]
        public bool EmitidaPorTercerosODestinatarioSpecified { get; set; }

        [XmlIgnore]
        public bool VariosDestinatariosSpecified { get; set; }

        [XmlIgnore]
        public bool TipoRectificativaSpecified { get; set; }

        [XmlIgnore]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified { get; set; }

        [XmlIgnore]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class FacturaExpedidaTypeTipoDesglose
    {
        [XmlElement("DesgloseTipoOperacion", typeof(TipoConDesgloseType))]
        [XmlElement("DesgloseFactura", typeof(TipoSinDesgloseType))]
        public object Item { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    public partial class FacturaRespuestaExpedidaType
    {
        public string ImporteTransmisionInmueblesSujetoAIVA { get; set; }

        public FacturaARType Cobros { get; set; }

        public ClaveTipoFacturaType TipoFactura { get; set; }

        public string FechaOperacion { get; set; }

        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendencia { get; set; }

        public string NumRegistroAcuerdoFacturacion { get; set; }

        public string ImporteTotal { get; set; }

        public string BaseImponibleACoste { get; set; }

        public string DescripcionOperacion { get; set; }

        public string RefExterna { get; set; }

        public RegPrevioGGEEoREDEMEoCompetenciaType RegPrevioGGEEoREDEMEoCompetencia { get; set; }

        public EmitidaPorTercerosType FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas { get; set; }

        public MacrodatoType Macrodato { get; set; }

        [XmlElement("FacturaSimplificadaArticulos7.2_7.3")]
        public SimplificadaCualificadaType FacturaSimplificadaArticulos72_73 { get; set; }

        [XmlElement("FacturaSinIdentifDestinatarioAritculo6.1.d")]
        public CompletaSinDestinatarioType FacturaSinIdentifDestinatarioAritculo61d { get; set; }

        public HidrocarburosExtraidosDepositoType HidrocarburosExtraidosDeposito { get; set; }

        [XmlArrayItem("DetalleInmueble", IsNullable = false)]
        public DatosInmuebleType[] DatosInmueble { get; set; }

        public EmitidaPorTercerosType EmitidaPorTercerosODestinatario { get; set; }

        public VariosDestinatariosType VariosDestinatarios { get; set; }

        public CuponType Cupon { get; set; }

        public PersonaFisicaJuridicaUnicaESType EntidadSucedida { get; set; }

        public PersonaFisicaJuridicaType Contraparte { get; set; }

        public FacturaRespuestaExpedidaTypeTipoDesglose TipoDesglose { get; set; }

        public ClaveTipoRectificativaType TipoRectificativa { get; set; }

        [XmlArrayItem("IDFacturaAgrupada", IsNullable = false)]
        public IDFacturaARType[] FacturasAgrupadas { get; set; }

        [XmlArrayItem("IDFacturaRectificada", IsNullable = false)]
        public IDFacturaARType[] FacturasRectificadas { get; set; }

        public DesgloseRectificacionType ImporteRectificacion { get; set; }

        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional1 { get; set; }

        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional2 { get; set; }

        [XmlIgnore]
        public bool EmitidaPorTercerosODestinatarioSpecified { get; set; }

        [XmlIgnore]
        public bool VariosDestinatariosSpecified { get; set; }

        [XmlIgnore]
        public bool CuponSpecified { get; set; }

        [XmlIgnore]
        public bool TipoRectificativaSpecified { get; set; }

        [XmlIgnore]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified { get; set; }

        [XmlIgnore]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified { get; set; }

        [XmlIgnore]
        public bool FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified { get; set; }

        [XmlIgnore]
        public bool MacrodatoSpecified { get; set; }

        [XmlIgnore]
        public bool FacturaSimplificadaArticulos72_73Specified { get; set; }

        [XmlIgnore]
        public bool FacturaSinIdentifDestinatarioAritculo61dSpecified { get; set; }

        [XmlIgnore]
        public bool HidrocarburosExtraidosDepositoSpecified { get; set; }

        [XmlIgnore]
        public bool RegPrevioGGEEoREDEMEoCompetenciaSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    public partial class FacturaRespuestaExpedidaTypeTipoDesglose
    {
        [XmlElement("DesgloseTipoOperacion", typeof(TipoConDesgloseType))]
        [XmlElement("DesgloseFactura", typeof(TipoSinDesgloseType))]
        public object Item { get; set; }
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
    public partial class IDFacturaConsulta2Type
    {
        public string NumSerieFacturaEmisor { get; set; }

        public string FechaExpedicionFacturaEmisor { get; set; }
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
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class IDFacturaExpedidaType
    {
        public IDFacturaExpedidaTypeIDEmisorFactura IDEmisorFactura { get; set; }

        public string NumSerieFacturaEmisor { get; set; }

        public string NumSerieFacturaEmisorResumenFin { get; set; }

        public string FechaExpedicionFacturaEmisor { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class IDFacturaExpedidaTypeIDEmisorFactura
    {
        public string NIF { get; set; }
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
    public partial class LRBajaExpedidasType
    {
        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public RegistroSiiPeriodoImpositivo PeriodoImpositivo { get; set; }

        public IDFacturaExpedidaBCType IDFactura { get; set; }

        public string RefExterna { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")]
    [XmlRoot("ConsultaLREmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd", IsNullable = false)]
    public partial class LRConsultaEmitidasType
    {
        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public CabeceraConsultaSii Cabecera { get; set; }

        public LRFiltroEmitidasType FiltroConsulta { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")]
    public partial class LRfacturasEmitidasType
    {
        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public RegistroSiiPeriodoImpositivo PeriodoImpositivo { get; set; }

        public IDFacturaExpedidaType IDFactura { get; set; }

        public FacturaExpedidaType FacturaExpedida { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")]
    public partial class LRFiltroEmitidasType
    {
        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public RegistroSiiPeriodoImpositivo PeriodoImpositivo { get; set; }

        public IDFacturaConsulta2Type IDFactura { get; set; }

        public ContraparteConsultaType Contraparte { get; set; }

        public RangoFechaPresentacionType FechaPresentacion { get; set; }

        public FacturaModificadaType FacturaModificada { get; set; }

        public EstadoCuadreType EstadoCuadre { get; set; }

        public IDFacturaExpedidaBCType ClavePaginacion { get; set; }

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
    public partial class NoSujetaType
    {
        public string ImportePorArticulos7_14_Otros { get; set; }

        public string ImporteTAIReglasLocalizacion { get; set; }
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
    public partial class RegistroRespuestaConsultaEmitidasType
    {
        public IDFacturaExpedidaType IDFactura { get; set; }

        public FacturaRespuestaExpedidaType DatosFacturaEmitida { get; set; }

        public DatosPresentacion2Type DatosPresentacion { get; set; }

        public EstadoFacturaType EstadoFactura { get; set; }

        public DatosDescuadreContraparteType DatosDescuadreContraparte { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class RegistroSiiPeriodoImpositivo
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    [XmlRoot("RespuestaConsultaLRFacturasEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd", IsNullable = false)]
    public partial class RespuestaConsultaLRFacturasEmitidasType
    {
        public IndicadorPaginacionType IndicadorPaginacion { get; set; }

        public ResultadoConsultaType ResultadoConsulta { get; set; }

        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public CabeceraConsultaSii Cabecera { get; set; }

        public RespuestaConsultaLRFacturasTypePeriodoImpositivo PeriodoImpositivo { get; set; }

        [XmlElement("RegistroRespuestaConsultaLRFacturasEmitidas")]
        public RegistroRespuestaConsultaEmitidasType[] RegistroRespuestaConsultaLRFacturasEmitidas { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
    public partial class RespuestaConsultaLRFacturasTypePeriodoImpositivo
    {
        public string Ejercicio { get; set; }

        public TipoPeriodoType Periodo { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
    public partial class RespuestaExpedidaBajaType
    {
        public EstadoRegistroType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        public string CSV { get; set; }

        public string RefExterna { get; set; }

        public IDFacturaExpedidaType IDFactura { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
    public partial class RespuestaExpedidaType
    {
        public EstadoRegistroType EstadoRegistro { get; set; }

        public string CodigoErrorRegistro { get; set; }

        public string DescripcionErrorRegistro { get; set; }

        public string CSV { get; set; }

        public string RefExterna { get; set; }

        public RegistroDuplicadoType RegistroDuplicado { get; set; }

        public IDFacturaExpedidaType IDFactura { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
    [XmlRoot("RespuestaLRBajaFEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd", IsNullable = false)]
    public partial class RespuestaLRBajaFEmitidasType
    {
        public string CSV { get; set; }

        public EstadoEnvioType EstadoEnvio { get; set; }

        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public CabeceraSiiBaja Cabecera { get; set; }

        public DatosPresentacionType DatosPresentacion { get; set; }

        [XmlElement("RespuestaLinea")]
        public RespuestaExpedidaBajaType[] RespuestaLinea { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
    [XmlRoot("RespuestaLRFEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd", IsNullable = false)]
    public partial class RespuestaLRFEmitidasType
    {
        public string CSV { get; set; }

        public EstadoEnvioType EstadoEnvio { get; set; }

        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public CabeceraSii Cabecera { get; set; }

        public DatosPresentacionType DatosPresentacion { get; set; }

        [XmlElement("RespuestaLinea")]
        public RespuestaExpedidaType[] RespuestaLinea { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class SujetaPrestacionType
    {
        [XmlElement("Exenta")]
        public DetalleExentaType[] Exenta { get; set; }

        public SujetaPrestacionTypeNoExenta NoExenta { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class SujetaPrestacionTypeNoExenta
    {
        public TipoOperacionSujetaNoExentaType TipoNoExenta { get; set; }

        [XmlArrayItem("DetalleIVA", IsNullable = false)]
        public DetalleIVAEmitidaPrestacionType[] DesgloseIVA { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class SujetaType
    {
        [XmlElement("Exenta")]
        public DetalleExentaType[] Exenta { get; set; }

        public SujetaTypeNoExenta NoExenta { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class SujetaTypeNoExenta
    {
        public TipoOperacionSujetaNoExentaType TipoNoExenta { get; set; }

        [XmlArrayItem("DetalleIVA", IsNullable = false)]
        public DetalleIVAEmitidaType[] DesgloseIVA { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")]
    [XmlRoot("SuministroLRFacturasEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd", IsNullable = false)]
    public partial class SuministroLRFacturasEmitidas
    {
        [XmlElement(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
        public CabeceraSii Cabecera { get; set; }

        [XmlElement("RegistroLRFacturasEmitidas")]
        public LRfacturasEmitidasType[] RegistroLRFacturasEmitidas { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class TipoConDesgloseType
    {
        public TipoSinDesglosePrestacionType PrestacionServicios { get; set; }

        public TipoSinDesgloseType Entrega { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class TipoSinDesglosePrestacionType
    {
        public SujetaPrestacionType Sujeta { get; set; }

        public NoSujetaType NoSujeta { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class TipoSinDesgloseType
    {
        public SujetaType Sujeta { get; set; }

        public NoSujetaType NoSujeta { get; set; }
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
