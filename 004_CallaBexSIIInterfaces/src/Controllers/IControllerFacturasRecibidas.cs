/*
 * Declares the controller contract for FacturasRecibidas. Alta, Baja and Consulta each take a
 * request entity from the Factura.FacturasRecibidas namespaces and return the Respuesta interface
 * of the same operation. IControllerFacturasRecibidasSerializer accepts the same three request
 * types but returns strings.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;

    public interface IControllerFacturasRecibidas
    {
        IRespuestaAltaFacturasRecibidas Alta(IAltaFacturasRecibidas altaFacturasRecibidas);

        IRespuestaBajaFacturasRecibidas Baja(IBajaFacturasRecibidas bajaFacturasRecibidas);

        IRespuestaConsultaFacturasRecibidas Consulta(IConsultaFacturasRecibidas consultaFacturas);
    }
}
