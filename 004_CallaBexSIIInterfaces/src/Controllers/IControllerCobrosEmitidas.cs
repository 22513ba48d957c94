/*
 * Declares the controller contract for CobrosEmitidas with only Alta and Consulta, so there is no
 * Baja. Alta takes ICobrosEmitidas and returns IRespuestaCobrosEmitidas, without the Alta prefix
 * the other controllers use.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;

    public interface IControllerCobrosEmitidas
    {
        IRespuestaCobrosEmitidas Alta(ICobrosEmitidas altaCobrosEmitidas);

        IRespuestaConsultaCobrosEmitidas Consulta(IConsultaCobrosEmitidas consultaCobros);
    }
}
