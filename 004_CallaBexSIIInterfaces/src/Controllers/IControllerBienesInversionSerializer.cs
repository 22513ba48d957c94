/*
 * Uses the same three request entities as IControllerBienesInversion, each paired with a path
 * string, and every method returns a plain string, so no Respuesta types are imported.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;

    public interface IControllerBienesInversionSerializer
    {
        string Alta(IAltaBienesInversion altaBienesInversion, string path);

        string Baja(IBajaBienesInversion bajaBienesInversion, string path);

        string Consulta(IConsultaBienesInversion consultaFacturas, string path);
    }
}
