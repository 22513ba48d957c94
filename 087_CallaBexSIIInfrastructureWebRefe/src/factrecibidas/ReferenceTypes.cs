// Types of this web reference that its generated classes name and the first commit lacks;
// written from those classes, with only what they use (they are field types there).
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas {

    public partial class CabeceraConsultaSiiProveedor {
    }

    public partial class ClavePaginacionClienteTypeIDEmisorFactura {
    }

    public partial class ClavePaginacionProveedorType {
    }

    public partial class ClaveTipoFacturaType {
    }

    public enum ClaveTipoRectificativaType {
    }

    public enum CompletaSinDestinatarioType {
    }

    public partial class ConsultaLRFactInformadasAgrupadasProveedorType {
    }

    public partial class ConsultaLRFactInformadasProveedorType {
    }

    public enum CuponType {
    }

    public partial class DatosInmuebleType {
    }

    public partial class DatosPresentacion2Type {
    }

    public partial class DesgloseRectificacionEmitType {
    }

    public partial class DetalleArticulo25Type {
    }

    public enum EmitidaPorTercerosType {
    }

    public enum EstadoCuadreImputacionType {
    }

    public partial class EstadoFacturaImputacionType {
    }

    public partial class EstadoRegistroSIIType1 {
    }

    public partial class FacturaARType {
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

    public enum IdOperacionesTrascendenciaTributariaType {
    }

    public enum MacrodatoType {
    }

    public partial class MedioPagoType {
    }

    public partial class PersonaFisicaJuridicaUnicaESType {
    }

    public partial class RangoFechaType {
    }

    public enum RegPrevioGGEEoREDEMEType {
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

    public enum SimplificadaCualificadaType {
    }

    public enum TipoDocumArt25Type {
    }

    public enum VariosDestinatariosType {
    }
}
