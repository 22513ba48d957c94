// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/optrascendtribu/_gipuzkoa_standardConsultaSuministroLR_BindingType.cs, with this web reference's namespaces; the messages take their header (Cabecera) from a base of SuministroInformacion.xsd.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities;


namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu 
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=false, Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaCobrosType))]
    public class RespuestaConsultaFacturaCobrosType : ConsultaInformacion {
        /// <remarks/>
        public IDFacturaExpedidaBCType IDFactura { get; set; }
        
        /// <remarks/>
        public IndicadorPaginacionType IndicadorPaginacion { get; set; }
        
        /// <remarks/>
        public ResultadoConsultaType ResultadoConsulta { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=false, Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaInmueblesAdicionalesType))]
    public class RespuestaConsultaInmueblesType : ConsultaInformacion {
        /// <remarks/>
        public IDFacturaExpedidaBCType IDFactura { get; set; }
        
        /// <remarks/>
        public ResultadoConsultaType ResultadoConsulta { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=false, Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public class RespuestaConsultaInmueblesAdicionalesType : RespuestaConsultaInmueblesType {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RegistroRespuestaConsultaInmueblesAdicionales")]
        public RegistroRespuestaConsultaInmueblesAdicionalesType[] RegistroRespuestaConsultaInmueblesAdicionales { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=false, Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConsultaCobrosType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConsultaInmueblesAdicionalesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLRAgenciasViajesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLRBienesInversionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLRCobrosMetalicoType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLRDetOperIntracomunitariasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLRFacturasEmitidasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLRFacturasRecibidasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLROperacionesSegurosType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaCobrosType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaInmueblesAdicionalesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaInmueblesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLRFacturasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaFacturaCobrosType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaFacturaPagosType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaPagosType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConsultaPagosType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRConsultaLROperacionesSegurosType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRConsultaAgenciasViajesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRConsultaCobrosMetalicoType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRConsultaDetOperIntracomunitariasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRConsultaBienesInversionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRConsultaEmitidasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRConsultaRecibidasType))]
    public class ConsultaInformacion {
        /// <remarks/>
        public CabeceraConsultaSii Cabecera { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=false, Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaPagosType))]
    public class RespuestaConsultaFacturaPagosType : ConsultaInformacion {
        /// <remarks/>
        public IDFacturaRecibidaNombreBCType IDFactura { get; set; }
        
        /// <remarks/>
        public IndicadorPaginacionType IndicadorPaginacion { get; set; }
        
        /// <remarks/>
        public ResultadoConsultaType ResultadoConsulta { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=false, Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public class RespuestaConsultaPagosType : RespuestaConsultaFacturaPagosType {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RegistroRespuestaConsultaPagos")]
        public RegistroRespuestaConsultaPagosType[] RegistroRespuestaConsultaPagos { get; set; }
        
        /// <remarks/>
        public double ClavePaginacion { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClavePaginacionSpecified { get; set; }
    }
}
