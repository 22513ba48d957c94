/*
 * Typed ListBase of RespuestaConsultaAgenciasViaje entries, reachable through
 * IRespuestaConsultaAgenciasViajeList.
 */
using System.Collections.Generic;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta
{
    public class RespuestaConsultaAgenciasViajeList :
        ListBase<IRespuestaConsultaAgenciasViaje, RespuestaConsultaAgenciasViaje>,
        IRespuestaConsultaAgenciasViajeList
    {
        public RespuestaConsultaAgenciasViajeList()
        {
        }
        /// <summary>
        /// Hands the given list to the ListBase constructor; the parameterless constructor relies
        /// on the base default.
        /// </summary>
        public RespuestaConsultaAgenciasViajeList(List<IRespuestaConsultaAgenciasViaje> list)
            : base(list)
        {
        }

        /// <summary>
        /// The explicit interface members only forward. Inside them the unqualified call binds to
        /// the inherited ToList, ToArray or ToObject rather than back to the explicit member, so it
        /// does not recurse.
        /// </summary>
        IList<IRespuestaConsultaAgenciasViaje> IRespuestaConsultaAgenciasViajeList.ToList()
        {
            return ToList();
        }

        IRespuestaConsultaAgenciasViaje[] IRespuestaConsultaAgenciasViajeList.ToArray()
        {
            return ToArray();
        }

        void IRespuestaConsultaAgenciasViajeList.ToObject(IList<IRespuestaConsultaAgenciasViaje> list)
        {
            ToObject(list);
        }
    }
}
