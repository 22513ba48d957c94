/*
 * String-returning counterpart of IControllerPagosRecibidas, taking the same Alta and Consulta
 * request entities, each with an added path string.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;

    public interface IControllerPagosRecibidasSerializer
    {
        string Alta(IPagosRecibidas altaPagosRecibidas, string path);

        string Consulta(IConsultaPagosRecibidas consultaCobros, string path);
    }
}
