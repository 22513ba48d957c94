/*
 * Accepts the same Alta, Baja and Consulta request entities as IControllerOperacionesSeguros, but
 * each method adds a path string parameter and returns a string rather than a Respuesta object.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;

    public interface IControllerOperacionesSegurosSerializer
    {
        string Alta(IAltaOperacionesSeguros altaOperacionesSeguroses, string path);

        string Baja(IBajaOperacionesSeguros bajaOperacionesSeguroses, string path);

        string Consulta(IConsultaOperacionesSeguros consultaFacturas, string path);
    }
}
