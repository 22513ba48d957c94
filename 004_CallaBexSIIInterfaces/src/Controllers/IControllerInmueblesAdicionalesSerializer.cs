/*
 * String-returning counterpart of IControllerInmueblesAdicionales, taking the same Alta and
 * Consulta request entities, each with an added path string.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;
    using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta;

    public interface IControllerInmueblesAdicionalesSerializer
    {
        string Alta(IAltaInmueblesAdicionales altaInmueblesAdicionales, string path);

        string Consulta(IConsultaInmueblesAdicionales consultaCobros, string path);
    }
}
