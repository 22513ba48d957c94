/*
 * Accepts the same three Intracomunitarias request entities as IControllerIntracomunitarias, each
 * with an added path string, and every method returns a string rather than a Respuesta object.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;

    public interface IControllerIntracomunitariasSerializer
    {
        string Alta(IAltaIntracomunitarias altaIntracomunitarias, string path);

        string Baja(IBajaIntracomunitarias bajaIntracomunitarias, string path);

        string Consulta(IConsultaIntracomunitarias consultaFacturas, string path);
    }
}
