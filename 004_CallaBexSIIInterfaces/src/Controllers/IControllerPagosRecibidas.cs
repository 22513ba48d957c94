/*
 * Declares the controller contract for PagosRecibidas with only Alta and Consulta, so there is no
 * Baja. Alta takes IPagosRecibidas and returns IRespuestaPagosRecibidas, without the Alta prefix
 * the other controllers use.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;

    public interface IControllerPagosRecibidas
    {
        IRespuestaPagosRecibidas Alta(IPagosRecibidas altaPagosRecibidas);

        IRespuestaConsultaPagosRecibidas Consulta(IConsultaPagosRecibidas consultaCobros);
    }
}
