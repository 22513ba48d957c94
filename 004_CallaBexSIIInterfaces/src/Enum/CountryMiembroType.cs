namespace CallaBex.SII.Interfaces.Enum
{
    #pragma warning disable 1591

    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// EU member state of an intra-community operation, by its code.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/" +
        "aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    [ComVisible(true)]
    public enum CountryMiembroType {
        
        /// <remarks/>
        AT,
        
        /// <remarks/>
        BE,
        
        /// <remarks/>
        BG,
        
        /// <remarks/>
        CY,
        
        /// <remarks/>
        CZ,
        
        /// <remarks/>
        DE,
        
        /// <remarks/>
        DK,
        
        /// <remarks/>
        EE,
        
        /// <remarks/>
        EL,
        
        /// <remarks/>
        ES,
        
        /// <remarks/>
        FI,
        
        /// <remarks/>
        FR,
        
        /// <remarks/>
        GB,
        
        /// <remarks/>
        HR,
        
        /// <remarks/>
        HU,
        
        /// <remarks/>
        IE,
        
        /// <remarks/>
        IT,
        
        /// <remarks/>
        LT,
        
        /// <remarks/>
        LU,
        
        /// <remarks/>
        LV,
        
        /// <remarks/>
        MT,
        
        /// <remarks/>
        NL,
        
        /// <remarks/>
        PL,
        
        /// <remarks/>
        PT,
        
        /// <remarks/>
        RO,
        
        /// <remarks/>
        SE,
        
        /// <remarks/>
        SI,
        
        /// <remarks/>
        SK,
        
        /// <summary>Default when no country letters are given, as ObtenerCodigoPais defaults to ES.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Item10 = ES,
    }
}
