namespace CallaBex.SII.Interfaces.Enum
{
    #pragma warning disable 1591

    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Kind of a foreign identity document.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/" +
        "aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    [ComVisible(true)]
    public enum PersonaFisicaJuridicaIDTypeType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("04")]
        Item04,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("05")]
        Item05,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("06")]
        Item06,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("07")]
        Item07,
        
        /// <summary>No identity document kind; only compared with, never sent.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        NotSpecified,
    }
}
