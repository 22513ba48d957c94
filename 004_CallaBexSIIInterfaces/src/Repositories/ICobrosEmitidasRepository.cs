/*
 * Declares only Alta and Consulta operations, with no Baja, each mapping one request interface to
 * its response interface.
 */
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface ICobrosEmitidasRepository
    {
        /// <summary>
        /// The Alta response type is IRespuestaCobrosEmitidas, and ISiiServices declares this same
        /// signature.
        /// </summary>
        IRespuestaCobrosEmitidas AltaCobrosEmitidas(ICobrosEmitidas altaCobrosEmitidas);
        IRespuestaConsultaCobrosEmitidas ConsultaCobrosEmitidas(IConsultaCobrosEmitidas consultaCobrosCobros);
    }
}
