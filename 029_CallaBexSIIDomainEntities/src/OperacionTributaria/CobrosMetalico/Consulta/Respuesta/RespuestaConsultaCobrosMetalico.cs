/*
 * Query response entry with no members of its own; it inherits
 * RespuestaConsultaOperacionTributaria and implements IRespuestaConsultaCobrosMetalico.
 */
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta
{
    public class RespuestaConsultaCobrosMetalico :
        RespuestaConsultaOperacionTributaria, IRespuestaConsultaCobrosMetalico
    {
    }
}
