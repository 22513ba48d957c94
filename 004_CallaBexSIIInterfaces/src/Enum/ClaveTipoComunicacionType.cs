namespace CallaBex.SII.Interfaces.Enum
{
    #pragma warning disable 1591

    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Kind of communication: A0 new, A1 change, A4-A6 the v1.1 travellers' keys.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/" +
        "aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    [ComVisible(true)]
    public enum ClaveTipoComunicacionType {
        
        /// <remarks/>
        A0,
        
        /// <remarks/>
        A1,
        
        /// <remarks/>
        A4,
        
        /// <remarks/>
        A5,
        
        /// <remarks/>
        A6,
        
        /// <summary>Communication type 02, sent by the additional-properties message.</summary>
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
    }
}
