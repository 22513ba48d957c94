using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace CallaBex.Verifactu.Entities.XSDGenerated.V0
{
    [Serializable]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    [GeneratedCode("xsd", "4.8.3928.0")]
    public enum CompletaSinDestinatarioType
    {
        S,
        N
    }
}
