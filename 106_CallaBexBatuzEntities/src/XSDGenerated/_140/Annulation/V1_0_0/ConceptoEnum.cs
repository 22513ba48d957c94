using System;
using System.Xml.Serialization;

namespace CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum ConceptoEnum
    {
        [System.Xml.Serialization.XmlEnumAttribute("600")]
        Item600,

        [System.Xml.Serialization.XmlEnumAttribute("601")]
        Item601,

        [System.Xml.Serialization.XmlEnumAttribute("602")]
        Item602,

        [System.Xml.Serialization.XmlEnumAttribute("606")]
        Item606,

        [System.Xml.Serialization.XmlEnumAttribute("607")]
        Item607,

        [System.Xml.Serialization.XmlEnumAttribute("608")]
        Item608,

        [System.Xml.Serialization.XmlEnumAttribute("609")]
        Item609,

        [System.Xml.Serialization.XmlEnumAttribute("620")]
        Item620,

        [System.Xml.Serialization.XmlEnumAttribute("621")]
        Item621,

        [System.Xml.Serialization.XmlEnumAttribute("622")]
        Item622,

        [System.Xml.Serialization.XmlEnumAttribute("623")]
        Item623,

        [System.Xml.Serialization.XmlEnumAttribute("624")]
        Item624,

        [System.Xml.Serialization.XmlEnumAttribute("625")]
        Item625,

        [System.Xml.Serialization.XmlEnumAttribute("626")]
        Item626,

        [System.Xml.Serialization.XmlEnumAttribute("627")]
        Item627,

        [System.Xml.Serialization.XmlEnumAttribute("628")]
        Item628,

        [System.Xml.Serialization.XmlEnumAttribute("629")]
        Item629,

        [System.Xml.Serialization.XmlEnumAttribute("631")]
        Item631,

        [System.Xml.Serialization.XmlEnumAttribute("634")]
        Item634,

        [System.Xml.Serialization.XmlEnumAttribute("639")]
        Item639,

        [System.Xml.Serialization.XmlEnumAttribute("640")]
        Item640,

        [System.Xml.Serialization.XmlEnumAttribute("641")]
        Item641,

        [System.Xml.Serialization.XmlEnumAttribute("64201")]
        Item64201,

        [System.Xml.Serialization.XmlEnumAttribute("64202")]
        Item64202,

        [System.Xml.Serialization.XmlEnumAttribute("643")]
        Item643,

        [System.Xml.Serialization.XmlEnumAttribute("644")]
        Item644,

        [System.Xml.Serialization.XmlEnumAttribute("649")]
        Item649,

        [System.Xml.Serialization.XmlEnumAttribute("65")]
        Item65,

        [System.Xml.Serialization.XmlEnumAttribute("66")]
        Item66,

        [System.Xml.Serialization.XmlEnumAttribute("67")]
        Item67,

        [System.Xml.Serialization.XmlEnumAttribute("680")]
        Item680,

        [System.Xml.Serialization.XmlEnumAttribute("681")]
        Item681,

        [System.Xml.Serialization.XmlEnumAttribute("682")]
        Item682,

        [System.Xml.Serialization.XmlEnumAttribute("69")]
        Item69,
    }
}
