/*
 * Declares the controller contract for FacturasEmitidas. Alta, Baja and Consulta each take a
 * request entity from the Factura.FacturasEmitidas namespaces and return the Respuesta interface
 * of the same operation. IControllerFacturasEmitidasSerializer accepts the same three request
 * types but returns strings.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;

    public interface IControllerFacturasEmitidas
    {
        IRespuestaAltaFacturasEmitidas Alta(IAltaFacturasEmitidas altaFacturasEmitidas);

        IRespuestaBajaFacturasEmitidas Baja(IBajaFacturasEmitidas bajaFacturasEmitidas);

        IRespuestaConsultaFacturasEmitidas Consulta(IConsultaFacturasEmitidas consultaFacturas);
    }
}
