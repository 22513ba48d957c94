/*
 * Declares Alta and Consulta operations only, each mapping a request interface to its response
 * interface.
 */
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface IPagosRecibidasRepository
    {
        /// <summary>
        /// The Alta response type is IRespuestaPagosRecibidas, and ISiiServices declares this same
        /// signature.
        /// </summary>
        IRespuestaPagosRecibidas AltaPagosRecibidas(IPagosRecibidas altaPagosRecibidas);
        IRespuestaConsultaPagosRecibidas ConsultaPagosRecibidas(IConsultaPagosRecibidas consultaCobrosCobros);
    }
}
