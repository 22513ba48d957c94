// Types of this web reference that its generated classes name and the first commit lacks;
// written from those classes, with only what they use (they are field types there).
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales {

    public partial class ClavePaginacionBienTypeIDEmisorFactura {
    }

    public partial class ClaveTipoFacturaType {
    }

    public enum ClaveTipoRectificativaType {
    }

    public enum CompletaSinDestinatarioType {
    }

    public enum CuponType {
    }

    public partial class DatosDescuadreContraparteType {
    }

    public partial class DatosInmuebleType {
    }

    public partial class DatosPresentacion2Type {
    }

    public partial class DesgloseRectificacionRecibType {
    }

    public partial class DetalleArticulo25Type {
    }

    public enum EmitidaPorTercerosType {
    }

    public partial class EstadoFacturaType {
    }

    public partial class FacturaARType {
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

    public enum IdOperacionesTrascendenciaTributariaType {
    }

    public enum MacrodatoType {
    }

    public partial class PersonaFisicaJuridicaType {
    }

    public partial class PersonaFisicaJuridicaUnicaESType {
    }

    public enum RegPrevioGGEEoREDEMEType {
    }

    public enum SimplificadaCualificadaType {
    }

    public enum VariosDestinatariosType {
    }
}
