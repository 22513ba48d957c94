// Types of this web reference that its generated classes name and the first commit lacks;
// written from those classes, with only what they use (they are field and base types there,
// and the registers that RegistroSii includes derive from it). The queries' base holds their
// header, as the first commit's ConsultaInformacion of the 1.1 messages does (071).
namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class ConsultaInformacion {
        public CabeceraConsultaSii Cabecera { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class CabeceraConsultaSii {
        public CallaBex.SII.Interfaces.Enum.VersionSiiType IDVersionSii { get; set; }

        public PersonaFisicaJuridicaUnicaESType Titular { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    public partial class PersonaFisicaJuridicaUnicaESType {
        public string NombreRazon { get; set; }

        public string NIF { get; set; }
    }

    public partial class IDFacturaComunitariaType {
    }

    public partial class IDFacturaExpedidaBCType {
    }

    public partial class IDFacturaRecibidaNombreBCType {
    }

    public partial class IDOtroType {
    }

    public partial class PersonaFisicaJuridicaType {
    }

    public partial class LRAgenciasViajesType : RegistroSii {
    }

    public partial class LRBajaBienesInversionType : RegistroSii {
    }

    public partial class LRBajaExpedidasType : RegistroSii {
    }

    public partial class LRBajaRecibidasType : RegistroSii {
    }

    public partial class LRBienesInversionType : RegistroSii {
    }

    public partial class LRFacturasRecibidasType : RegistroSii {
    }

    public partial class LRfacturasEmitidasType : RegistroSii {
    }

    public partial class LROperacionIntracomunitariaType : RegistroSii {
    }
}
