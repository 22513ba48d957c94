// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/cobrosemitidas/ReferenceTypes.cs, with this web reference's namespaces.
// Types of this web reference that its generated classes name and the first commit lacks;
// written from those classes, with only what they use (they are field types there).
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas {

    public partial class ClavePaginacionBienTypeIDEmisorFactura {
    }

    public partial class DatosDescuadreContraparteType {
    }

    public partial class DatosInmuebleType {
    }

    public partial class DesgloseRectificacionRecibType {
    }

    public partial class DetalleArticulo25Type {
    }

    public partial class EstadoFacturaType {
    }

    public partial class FacturaRecibidaType {
    }

    public partial class FacturaRespuestaEType {
    }

    public partial class FacturaRespuestaExpedidaTypeTipoDesglose {
    }

    public partial class IDFacturaARType {
    }

    public partial class IDFacturaExpedidaTypeIDEmisorFactura {
    }

    public partial class PersonaFisicaJuridicaType {
    }

    public enum RegPrevioGGEEoREDEMEType {
    }
}
