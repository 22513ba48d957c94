// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/optrascendtribu/RespuestaConsultaLR.cs, with this web reference's namespaces.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;

using CallaBex.SII.Domain.Entities;

using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu
{
    /// <summary>
    ///Desc:RegistroRespuestaConsultaEmitidas Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = false, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public class RegistroRespuestaConsultaEmitidasType
    {
        #region Properties
        /// <summary>
        ///Desc:IDFactura
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "IDFactura")]
        public IDFacturaExpedidaType IDFactura { get; set; }

        /// <summary>
        ///Desc:DatosFacturaEmitida
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "DatosFacturaEmitida")]
        public FacturaRespuestaExpedidaType DatosFacturaEmitida { get; set; }

        /// <summary>
        ///Desc:DatosPresentacion
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "DatosPresentacion")]
        public DatosPresentacion2Type DatosPresentacion { get; set; }

        /// <summary>
        ///Desc:EstadoFactura
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "EstadoFactura")]
        public EstadoFacturaType EstadoFactura { get; set; }

        /// <summary>
        ///Desc:DatosDescuadreContraparte
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "DatosDescuadreContraparte")]
        public DatosDescuadreContraparteType DatosDescuadreContraparte { get; set; }
        #endregion
    }

    /// <summary>
    ///Desc:FacturaRespuestaExpedidaType Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = false, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public class FacturaRespuestaExpedidaType : FacturaRespuestaType
    {
        #region Properties
        /// <summary>
        ///Desc:DatosInmueble
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlArray(ElementName = "DatosInmueble", IsNullable = false)]
        [XmlArrayItem("DetalleInmueble", IsNullable = false)]
        public DatosInmuebleType[] DatosInmueble { get; set; }

        /// <summary>
        ///Desc:ImporteTransmisionInmueblesSujetoAIVA
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "ImporteTransmisionInmueblesSujetoAIVA")]
        public string ImporteTransmisionInmueblesSujetoAIVA { get; set; }

        /// <summary>
        ///Desc:EmitidaPorTercerosODestinatario
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "EmitidaPorTercerosODestinatario")]
        public EmitidaPorTercerosType EmitidaPorTercerosODestinatario { get; set; }
        [XmlIgnore()]
        public bool EmitidaPorTercerosODestinatarioSpecified { get; set; }

        /// <summary>
        ///Desc:FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas")]
        public EmitidaPorTercerosType FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas { get; set; }
        [XmlIgnore()]
        public bool FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified { get; set; }

        /// <summary>
        ///Desc:VariosDestinatarios
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "VariosDestinatarios")]
        public VariosDestinatariosType VariosDestinatarios { get; set; }
        [XmlIgnore()]
        public bool VariosDestinatariosSpecified { get; set; }

        /// <summary>
        ///Desc:Cupon
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "Cupon")]
        public CuponType Cupon { get; set; }
        [XmlIgnore()]
        public bool CuponSpecified { get; set; }

        /// <summary>
        ///Desc:FacturaSinIdentifDestinatarioAritculo61d
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "FacturaSinIdentifDestinatarioAritculo6.1.d")]
        public CompletaSinDestinatarioType FacturaSinIdentifDestinatarioAritculo61d { get; set; }
        [XmlIgnore()]
        public bool FacturaSinIdentifDestinatarioAritculo61dSpecified { get; set; }

        /// <summary>
        ///Desc:Contraparte
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "Contraparte")]
        public PersonaFisicaJuridicaType Contraparte { get; set; }

        /// <summary>
        ///Desc:TipoDesglose
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "TipoDesglose")]
        public FacturaRespuestaExpedidaTypeTipoDesglose TipoDesglose { get; set; }

        /// <summary>
        ///Desc:Cobros
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "Cobros")]
        public FacturaARType Cobros { get; set; }
        #endregion
    }

    /// <summary>
    ///Desc:FacturaRespuestaExpedidaTypeTipoDesglose Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public class FacturaRespuestaExpedidaTypeTipoDesglose
    {
        #region Properties
        /// <summary>
        ///Desc:Item
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement("DesgloseFactura", typeof(TipoSinDesgloseType))]
        [XmlElement("DesgloseTipoOperacion", typeof(TipoConDesgloseType))]
        public object Item { get; set; }
        #endregion
    }

    /// <summary>
    ///Desc:EstadoFacturaType Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = false, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public class EstadoFacturaType
    {
        #region Properties
        /// <summary>
        ///Desc:EstadoCuadre
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "EstadoCuadre")]
        public EstadoCuadreType EstadoCuadre { get; set; }
        [XmlIgnore()]
        public bool EstadoCuadreSpecified { get; set; }

        /// <summary>
        ///Desc:TimestampEstadoCuadre
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "TimestampEstadoCuadre")]
        public string TimestampEstadoCuadre { get; set; }

        /// <summary>
        ///Desc:TimestampUltimaModificacion
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "TimestampUltimaModificacion")]
        public string TimestampUltimaModificacion { get; set; }

        /// <summary>
        ///Desc:EstadoRegistro
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "EstadoRegistro")]
        public EstadoRegistroSIIType1 EstadoRegistro { get; set; }

        /// <summary>
        ///Desc:CodigoErrorRegistro
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "CodigoErrorRegistro", DataType = "integer")]
        public string CodigoErrorRegistro { get; set; }

        /// <summary>
        ///Desc:DescripcionErrorRegistro
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "DescripcionErrorRegistro")]
        public string DescripcionErrorRegistro { get; set; }
        #endregion
    }

    /// <summary>
    ///Desc:DatosDescuadreContraparteType Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = false, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public class DatosDescuadreContraparteType
    {
        #region Properties
        /// <summary>
        ///Desc:SumBaseImponibleISP
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "SumBaseImponibleISP")]
        public string SumBaseImponibleISP { get; set; }

        /// <summary>
        ///Desc:SumBaseImponible
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "SumBaseImponible")]
        public string SumBaseImponible { get; set; }

        /// <summary>
        ///Desc:SumCuota
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "SumCuota")]
        public string SumCuota { get; set; }

        /// <summary>
        ///Desc:SumCuotaRecargoEquivalencia
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "SumCuotaRecargoEquivalencia")]
        public string SumCuotaRecargoEquivalencia { get; set; }


        /// <summary>
        ///Desc:ImporteTotal
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "ImporteTotal")]
        public string ImporteTotal { get; set; }
        #endregion
    }

    /// <summary>
    ///Desc:LRFiltroInmueblesAdicionalesType Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = false, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/ConsultaLR.xsd")]
    public class LRFiltroInmueblesAdicionalesType
    {
        #region Properties
        /// <summary>
        ///Desc:IDFactura
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "IDFactura")]
        public IDFacturaExpedidaBCType IDFactura { get; set; }
        #endregion
    }
}
