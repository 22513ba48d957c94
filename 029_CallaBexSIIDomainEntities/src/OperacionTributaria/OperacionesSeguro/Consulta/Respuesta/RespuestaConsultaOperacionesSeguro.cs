namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta
{
    using Domain.Entities.Respuesta;
    using Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;

    /// <summary>
    /// Respuesta de consulta de operaciones de seguros.
    /// </summary>
    public class RespuestaConsultaOperacionesSeguro : RespuestaConsultaOperacionSeguro, IRespuestaConsultaOperacionesSeguro
    {
    }
}
