// Types of this web reference that its generated classes name and the first commit lacks;
// written from those classes, with only what they use (they are field types there). Their value
// lists are the domain's, 004's enums (CallaBex.SII.Interfaces.Enum), which those classes import.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas {

    public partial class CabeceraConsultaSiiProveedor {
    }

    public partial class ClavePaginacionClienteTypeIDEmisorFactura {
    }

    public partial class ClavePaginacionProveedorType {
    }

    public partial class ConsultaLRFactInformadasAgrupadasProveedorType {
    }

    public partial class ConsultaLRFactInformadasProveedorType {
    }

    public partial class DatosInmuebleType {
    }

    public partial class DatosPresentacion2Type {
    }

    public partial class DesgloseRectificacionEmitType {
    }

    public partial class DetalleArticulo25Type {
    }

    public enum EstadoCuadreImputacionType {
    }

    public partial class EstadoFacturaImputacionType {
    }

    public partial class FacturaRespuestaExpedidaTypeTipoDesglose {
    }

    public partial class FacturaRespuestaInformadaProveedorTypeTipoDesglose {
    }

    public partial class IDFacturaARType {
    }

    public partial class IDFacturaComunitariaType {
    }

    public partial class IDFacturaImputacionTypeIDEmisorFactura {
    }

    public partial class IDFacturaRecibidaTypeIDEmisorFactura {
    }

    public partial class IDOtroType {
    }

    public partial class PersonaFisicaJuridicaUnicaESType {
    }

    public partial class RangoFechaType {
    }

    public partial class RegistroRespuestaConsultaFactInformadasProveedorTypePeriodoLiquidacion {
    }

    public partial class RegistroSiiImputacion {
    }

    public partial class RespuestaConsultaLRFactInformadasAgrupadasProveedorType {
    }

    public partial class RespuestaConsultaLRFactInformadasProveedorType {
    }

    public partial class RespuestaConsultaLRFacturasAgrupadasProveedorType {
    }

    public partial class RespuestaConsultaLRFacturasProveedorType {
    }
}
