namespace CallaBex.SII.Interfaces.Enum
{
    #pragma warning disable 1591

    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Exemption cause.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/" +
        "aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    [ComVisible(true)]
    public enum CausaExencionType {
        
        /// <remarks/>
        E1,
        
        /// <remarks/>
        E2,
        
        /// <remarks/>
        E3,
        
        /// <remarks/>
        E4,
        
        /// <remarks/>
        E5,
        
        /// <remarks/>
        E6,
        
        /// <remarks/>
        E8,
        
        /// <summary>Canarias cause code 7: E8, other exemptions.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        NoExenta = E8,
        
        /// <summary>Starting value of the accumulated causes: E6, other exemptions, the default of ObtenerCausaSujetaExenta.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        OtrosInversionSujetoPasivo = E6,
    }
}
