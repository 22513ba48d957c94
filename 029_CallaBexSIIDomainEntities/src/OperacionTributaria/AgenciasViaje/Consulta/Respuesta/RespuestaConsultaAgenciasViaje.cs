/*
 * Query response entry with no members of its own; its data comes from
 * RespuestaConsultaOperacionTributaria, and it implements IRespuestaConsultaAgenciasViaje over
 * that base.
 */
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta
{
    public class RespuestaConsultaAgenciasViaje :
        RespuestaConsultaOperacionTributaria, IRespuestaConsultaAgenciasViaje
    {
    }
}
