/*
 * Takes the same three request entities as IControllerAgenciasViajes, but each method also
 * receives a path string and returns a string instead of a Respuesta response object.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;

    public interface IControllerAgenciasViajesSerializer
    {
        string Alta(IAltaAgenciasViajes altaAgenciasViajeses, string path);

        string Baja(IBajaAgenciasViajes bajaAgenciasViajeses, string path);

        string Consulta(IConsultaAgenciasViajes consultaFacturas, string path);
    }
}
