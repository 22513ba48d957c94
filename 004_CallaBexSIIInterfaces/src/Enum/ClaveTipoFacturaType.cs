namespace CallaBex.SII.Interfaces.Enum
{
    #pragma warning disable 1591

    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Invoice kind.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/" +
        "aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    [ComVisible(true)]
    public enum ClaveTipoFacturaType {
        
        /// <remarks/>
        F1,
        
        /// <remarks/>
        F2,
        
        /// <remarks/>
        F3,
        
        /// <remarks/>
        F4,
        
        /// <remarks/>
        F5,
        
        /// <remarks/>
        F6,
        
        /// <remarks/>
        R1,
        
        /// <remarks/>
        R2,
        
        /// <remarks/>
        R3,
        
        /// <remarks/>
        R4,
        
        /// <remarks/>
        R5,
        
        /// <remarks/>
        LC,
        
        /// <summary>Received, operation 29: identified by its 412 voucher, so sent as F6, accounting voucher.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        AC = F6,
    }
}
