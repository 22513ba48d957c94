using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace CallaBex.Verifactu.Entities.XSDGenerated.V0
{
    [Serializable]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    [GeneratedCode("xsd", "4.8.3928.0")]
    public enum ClaveTipoFacturaType
    {
        F1,
        F2,
        R1,
        R2,
        R3,
        R4,
        R5,
        F3
    }
}
