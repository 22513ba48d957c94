/*
 * String-returning counterpart of IControllerCobrosEmitidas, taking the same Alta and Consulta
 * request entities, each with an added path string.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;

    public interface IControllerCobrosEmitidasSerializer
    {
        string Alta(ICobrosEmitidas altaCobrosEmitidas, string path);

        string Consulta(IConsultaCobrosEmitidas consultaCobros, string path);
    }
}
