/*
 * Takes the same three FacturasRecibidas request entities as IControllerFacturasRecibidas, each
 * together with a path string, and every method returns a string instead of a Respuesta response
 * interface.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta;

    public interface IControllerFacturasRecibidasSerializer
    {
        string Alta(IAltaFacturasRecibidas altaFacturasRecibidas, string path);

        string Baja(IBajaFacturasRecibidas bajaFacturasRecibidas, string path);

        string Consulta(IConsultaFacturasRecibidas consultaFacturas, string path);
    }
}
