// Types of this web reference that its generated classes name and the first commit lacks;
// written from those classes, with only what they use (they are field types there). Their value
// lists are the domain's, 004's enums (CallaBex.SII.Interfaces.Enum), which those classes import.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu {

    public partial class ContraparteConsultaType {
    }

    public partial class DatosInmuebleType {
    }

    public partial class DesgloseFacturaRecibidasType {
    }

    public partial class DesgloseRectificacionRecibType {
    }

    public partial class DetalleArticulo25Type {
    }

    public partial class FacturaEType {
    }

    public partial class FacturaExpedidaTypeTipoDesglose {
    }

    public partial class IDFacturaARType {
    }

    public partial class IDFacturaConsulta2Type {
    }

    public partial class IDFacturaExpedidaBCType {
    }

    public partial class PersonaFisicaJuridicaType {
    }

    public partial class PersonaFisicaJuridicaUnicaESType {
    }

    public partial class RangoFechaPresentacionType {
    }

    public partial class RegistroSii {
    }
}
