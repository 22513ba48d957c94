// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/optrascendtribu/RespuestaConsultaLR_AEAT.cs, with this web reference's namespaces.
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
    ///Desc:IDFacturaExpedidaType Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = false, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public class IDFacturaExpedidaType
    {
        #region Properties
        /// <summary>
        ///Desc:IDEmisorFactura
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "IDEmisorFactura")]
        public IDFacturaExpedidaTypeIDEmisorFactura IDEmisorFactura { get; set; }

        /// <summary>
        ///Desc:NumSerieFacturaEmisor
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "NumSerieFacturaEmisor")]
        public string NumSerieFacturaEmisor { get; set; }

        /// <summary>
        ///Desc:NumSerieFacturaEmisorResumenFin
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "NumSerieFacturaEmisorResumenFin")]
        public string NumSerieFacturaEmisorResumenFin { get; set; }

        /// <summary>
        ///Desc:FechaExpedicionFacturaEmisor
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "FechaExpedicionFacturaEmisor")]
        public string FechaExpedicionFacturaEmisor { get; set; }
        #endregion
    }


    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public class IDFacturaExpedidaTypeIDEmisorFactura
    {
        #region Properties

        /// <summary>
        ///Desc:NIF
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "NIF")]
        public string NIF { get; set; }
        #endregion

    }

    /// <summary>
    ///Desc:IDFacturaExpedidaBCType Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = false, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public class IDFacturaExpedidaBCType
    {
        #region Properties
        /// <summary>
        ///Desc:IDEmisorFactura
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "IDEmisorFactura")]
        public IDFacturaExpedidaBCTypeIDEmisorFactura IDEmisorFactura { get; set; }

        /// <summary>
        ///Desc:NumSerieFacturaEmisor
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "NumSerieFacturaEmisor")]
        public string NumSerieFacturaEmisor { get; set; }

        /// <summary>
        ///Desc:FechaExpedicionFacturaEmisor
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "FechaExpedicionFacturaEmisor")]
        public string FechaExpedicionFacturaEmisor { get; set; }
        #endregion
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public class IDFacturaExpedidaBCTypeIDEmisorFactura
    {
        #region Properties

        /// <summary>
        ///Desc:NIF
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "NIF")]
        public string NIF { get; set; }
        #endregion
    }

    /// <summary>
    ///Desc:LRFiltroPagosType Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = false, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/ConsultaLR.xsd")]
    public class LRFiltroPagosType
    {
        #region Properties
        /// <summary>
        ///Desc:IDFactura
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "IDFactura")]
        public IDFacturaRecibidaNombreBCType IDFactura { get; set; }

        /// <summary>
        ///Desc:ClavePaginacion
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "ClavePaginacion")]
        public double ClavePaginacion { get; set; }
        [XmlIgnore()]
        public bool ClavePaginacionSpecified { get; set; }
        #endregion
    }


    /// <summary>
    ///Desc:IDFacturaRecibidaNombreBCType Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = false, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public class IDFacturaRecibidaNombreBCType
    {
        #region Properties
        /// <summary>
        ///Desc:IDEmisorFactura
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "IDEmisorFactura")]
        public IDFacturaRecibidaNombreBCTypeIDEmisorFactura IDEmisorFactura { get; set; }

        /// <summary>
        ///Desc:NumSerieFacturaEmisor
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "NumSerieFacturaEmisor")]
        public string NumSerieFacturaEmisor { get; set; }

        /// <summary>
        ///Desc:FechaExpedicionFacturaEmisor
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "FechaExpedicionFacturaEmisor")]
        public string FechaExpedicionFacturaEmisor { get; set; }
        #endregion
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public class IDFacturaRecibidaNombreBCTypeIDEmisorFactura
    {
        /// <summary>
        ///Desc:NombreRazon
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "NombreRazon")]
        public string NombreRazon { get; set; }

        #region Properties

        [XmlElement("IDOtro", typeof(IDOtroType))]
        [XmlElement("NIF", typeof(string))]
        public object Item { get; set; }
        #endregion

    }

    /// <summary>
    ///Desc:LRFiltroCobrosType Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = false, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/ConsultaLR.xsd")]
    public class LRFiltroCobrosType
    {
        #region Properties
        /// <summary>
        ///Desc:IDFactura
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "IDFactura")]
        public IDFacturaExpedidaBCType IDFactura { get; set; }

        /// <summary>
        ///Desc:ClavePaginacion
        ///Default:
        ///Nullable:True
        ///</summary>
        [XmlElement(ElementName = "ClavePaginacion")]
        public double ClavePaginacion { get; set; }
        [XmlIgnore()]
        public bool ClavePaginacionSpecified { get; set; }
        #endregion
    }

    /// <summary>
    ///Desc:CabeceraConsultaSii Model
    ///</summary>	
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = false, Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public class CabeceraConsultaSii
    {
        #region Properties
        /// <summary>
        ///Desc:IDVersionSii
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "IDVersionSii")]
        public VersionSiiType IDVersionSii { get; set; }

        /// <summary>
        ///Desc:Titular
        ///Default:
        ///Nullable:False
        ///</summary>
        [XmlElement(ElementName = "Titular")]
        public PersonaFisicaJuridicaUnicaESType Titular { get; set; }
        #endregion
    }
}
