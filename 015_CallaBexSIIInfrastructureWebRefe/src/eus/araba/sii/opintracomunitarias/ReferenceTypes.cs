// Types of this web reference that its generated classes name and the first commit lacks;
// written from those classes, with only what they use (they are field and base types there,
// and the registers that RegistroSii includes derive from it).
namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {

    public partial class ConsultaInformacion {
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
