namespace CallaBex.SII.Interfaces.Enum
{
    #pragma warning disable 1591

    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Runtime.InteropServices;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/" +
        "aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    [System.FlagsAttribute()]
    [ComVisible(true)]
    public enum VersionSiiLocatorType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0.6")]
        Item06 = 0x0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0.7")]
        Item07 = 0x1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1.0")]
        Item10 = 0x2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1.1")]
        Item11 = 0x4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        Item11Canarias = 0x8,
    }
}
