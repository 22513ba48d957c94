namespace CallaBex.SII.Domain.Entities.PagosCobros.Alta.Respuesta
{
    using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;

    /// <summary>
    /// Clase que implementa la respuesta del alta de pagos y cobros.
    /// </summary>
    public class RespuestaPagosCobros : RespuestaBajaFacturasEmitidas, IRespuestaCobrosEmitidas, IRespuestaPagosRecibidas { }
}
