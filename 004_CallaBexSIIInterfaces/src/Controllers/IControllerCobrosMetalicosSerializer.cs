/*
 * Accepts the same Alta, Baja and Consulta request entities as IControllerCobrosMetalicos, but
 * each method adds a path string parameter and returns a string rather than a Respuesta object.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;

    public interface IControllerCobrosMetalicosSerializer
    {
        string Alta(IAltaCobrosMetalicos altaCobrosMetalicoses, string path);

        string Baja(IBajaCobrosMetalicos bajaCobrosMetalicoses, string path);

        string Consulta(IConsultaCobrosMetalicos consultaFacturas, string path);
    }
}
