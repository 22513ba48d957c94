/*
 * Declares Alta, Baja and Consulta operations, each mapping one request interface to its response
 * interface.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface IFacturasEmitidasRepository
    {
        IRespuestaAltaFacturasEmitidas AltaFacturasEmitidas(IAltaFacturasEmitidas altaFacturasEmitidas);
        IRespuestaBajaFacturasEmitidas BajaFacturasEmitidas(IBajaFacturasEmitidas bajaFacturasEmitidas);
        /// <summary>
        /// The request type lives in Entities.Factura, a namespace that is not imported above, so
        /// it is written qualified and resolves relative to CallaBex.SII.Interfaces.
        /// </summary>
        IRespuestaConsultaFacturasEmitidas ConsultaFacturasEmitidas(Entities.Factura.IConsultaFacturasEmitidas consultaFacturasFacturas);
    }
}
