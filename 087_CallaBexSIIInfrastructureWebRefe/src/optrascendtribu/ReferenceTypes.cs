// Types of this web reference that its generated classes name and the first commit lacks;
// written from those classes, with only what they use (they are field types there).
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu {

    public partial class ClaveTipoFacturaType {
    }

    public enum ClaveTipoRectificativaType {
    }

    public enum CompletaSinDestinatarioType {
    }

    public partial class ContraparteConsultaType {
    }

    public enum CuponType {
    }

    public partial class DatosInmuebleType {
    }

    public partial class DesgloseFacturaRecibidasType {
    }

    public partial class DesgloseRectificacionRecibType {
    }

    public partial class DetalleArticulo25Type {
    }

    public enum EmitidaPorTercerosType {
    }

    public enum EstadoCuadreType {
    }

    public partial class FacturaEType {
    }

    public partial class FacturaExpedidaTypeTipoDesglose {
    }

    public enum FacturaModificadaType {
    }

    public partial class IDFacturaARType {
    }

    public partial class IDFacturaConsulta2Type {
    }

    public partial class IDFacturaExpedidaBCType {
    }

    public enum IdOperacionesTrascendenciaTributariaType {
    }

    public enum MacrodatoType {
    }

    public partial class PersonaFisicaJuridicaType {
    }

    public partial class PersonaFisicaJuridicaUnicaESType {
    }

    public partial class RangoFechaPresentacionType {
    }

    public enum RegPrevioGGEEoREDEMEType {
    }

    public partial class RegistroSii {
    }

    public enum SimplificadaCualificadaType {
    }

    public enum VariosDestinatariosType {
    }
}
