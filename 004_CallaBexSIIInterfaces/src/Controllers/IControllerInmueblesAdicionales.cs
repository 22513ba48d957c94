/*
 * Declares the controller contract for InmueblesAdicionales with only Alta and Consulta, so there
 * is no Baja. Each method takes one request entity and returns the matching Respuesta interface.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;
    using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta;
    using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta;

    public interface IControllerInmueblesAdicionales
    {
        IRespuestaAltaInmueblesAdicionales Alta(IAltaInmueblesAdicionales altaInmueblesAdicionales);

        IRespuestaConsultaInmueblesAdicionales Consulta(IConsultaInmueblesAdicionales consultaCobros);
    }
}
