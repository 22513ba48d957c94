/*
 * Declares Alta, Baja and Consulta operations, each mapping a request interface to its own
 * response interface, and the signatures match those in ISiiServices.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface IFacturasRecibidasRepository
    {
        IRespuestaAltaFacturasRecibidas AltaFacturasRecibidas(IAltaFacturasRecibidas altaFacturasRecibidas);
        IRespuestaBajaFacturasRecibidas BajaFacturasRecibidas(IBajaFacturasRecibidas bajaFacturasRecibidas);
        /// <summary>
        /// Only the Consulta request is qualified, because Entities.Factura is not among the
        /// imported namespaces, while the other types come from the using directives above.
        /// </summary>
        IRespuestaConsultaFacturasRecibidas ConsultaFacturasRecibidas(Entities.Factura.IConsultaFacturasRecibidas consultaFacturasFacturas);
    }
}
