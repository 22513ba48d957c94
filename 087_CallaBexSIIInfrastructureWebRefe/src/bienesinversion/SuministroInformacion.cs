// The bases of this web reference's messages that carry the header (Cabecera): the header is
// an element of SuministroInformacion.xsd, declared once per header type in a type of that
// namespace, as the web-reference generator gives it (see ConsultaInformacion), so that the
// XML serializer takes the different headers of the messages of one service.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.bienesinversion
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class ConsultaInformacion
    {
        public CabeceraConsultaSii Cabecera { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class SuministroInformacionBaja
    {
        public CabeceraSiiBaja Cabecera { get; set; }
    }
}
