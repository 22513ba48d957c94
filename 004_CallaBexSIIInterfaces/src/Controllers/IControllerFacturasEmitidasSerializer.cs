/*
 * Takes the same three FacturasEmitidas request entities as IControllerFacturasEmitidas, each
 * together with a path string, and every method returns a string instead of a Respuesta response
 * interface.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta;

    public interface IControllerFacturasEmitidasSerializer
    {
        string Alta(IAltaFacturasEmitidas altaFacturasEmitidas, string path);

        string Baja(IBajaFacturasEmitidas bajaFacturasEmitidas, string path);

        string Consulta(IConsultaFacturasEmitidas consultaFacturas, string path);
    }
}
