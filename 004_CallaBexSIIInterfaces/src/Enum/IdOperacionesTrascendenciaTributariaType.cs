namespace CallaBex.SII.Interfaces.Enum
{
    #pragma warning disable 1591

    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Key of special regime or tax relevance.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/" +
        "aeat/ssii/fact/ws/SuministroInformacion.xsd")]
    [ComVisible(true)]
    public enum IdOperacionesTrascendenciaTributariaType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("08")]
        Item08,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("09")]
        Item09,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Item10,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("13")]
        Item13,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("14")]
        Item14,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("15")]
        Item15,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("16")]
        Item16,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("17")]
        Item17,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("19")]
        Item19,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("20")]
        Item20,
        
        /// <summary>Issued, cash accounting: the main key, 07.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        OtrosSupuestos = Item07,
        
        /// <summary>Issued, cash accounting, operations 10 and 11: additional key 14.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        EmitidaConInversionComprador = Item14,
        
        /// <summary>Issued, cash accounting, operation 15: additional key 03.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        OperacionRecargoEquivalencia = Item03,
        
        /// <summary>Issued, cash accounting, DEV_IS lines: additional key 01.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        OperacionSegúnCriterioCaja = Item01,
        
        /// <summary>Issued, cash accounting, rental (key R) with the retention flag or in Canarias: additional key 11, as the non-cash path sends.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        OperaciónLocalNegocioSinRetención = Item11,
        
        /// <summary>Issued, cash accounting, any other rental (key R): additional key 12.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        OperaciónLocalNegocioConRetención = Item12,
        
        /// <summary>Received: ordinary regime (key V and the fallback), 01.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        IIBB = Item01,
        
        /// <summary>Received, key X (farming compensation receipts): 02.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        REGA = Item02,
        
        /// <summary>Received, operations 15 and 18 (used goods): 03.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        SUJETO = Item03,
        
        /// <summary>Received, cash accounting: main key 07.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        CREE = Item07,
        
        /// <summary>Received, key W and operation 40 (IPSI/IGIC): 08, as the issued side sends.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        REAGYP = Item08,
        
        /// <summary>Received, intra-community acquisitions (community type 2, operation 27): 09.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        REBU = Item09,
        
        /// <summary>Received, key R (business premises rental): 12.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        OP = Item12,
        
        /// <summary>Received, operations 23 and 42 (import without a DUA): 13.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        ARR = Item13,
        
        /// <summary>Received, Canarias retailers' regime (RECM): 17, the key the issued side sends for RECM.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        RECM = Item17,
        
        /// <summary>Received, Canarias operation 21 (article 25): 19, the key the issued side sends for it.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        AEAT = Item19,
        
        /// <summary>Received, operation 41: 20, as the issued side sends.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        REAGPAyG = Item20,
    }
}
