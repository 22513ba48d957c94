// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/optrascendtribu/ReferenceTypes.cs, with this web reference's namespaces.
// Types of this web reference that its generated classes name and the first commit lacks;
// written from those classes, with only what they use (they are field types there).
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu {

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

    public enum RegPrevioGGEEoREDEMEType {
    }

    public partial class RegistroSii {
    }
}
