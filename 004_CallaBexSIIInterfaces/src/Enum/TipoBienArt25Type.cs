namespace CallaBex.SII.Interfaces.Enum
{
    #pragma warning disable 1591

    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Kind of goods of article 25.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/" +
        "aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    [ComVisible(true)]
    public enum TipoBienArt25Type {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
        
        /// <summary>Code 1, real estate: the only kind that carries the document block.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Inmuebles = Item1,
        
        /// <summary>Written so by the issued-invoice caller; the same kind as Inmuebles, code 1.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Item0 = Item1,
    }
}
