/*
 * ListBase of RespuestaConsultaCobrosMetalico entries, used as the record list of
 * RespuestaConsultaCobrosMetalicos.
 */
using System.Collections.Generic;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta
{
    public class RespuestaConsultaCobrosMetalicoList :
        ListBase<IRespuestaConsultaCobrosMetalico, RespuestaConsultaCobrosMetalico>,
        IRespuestaConsultaCobrosMetalicoList
    {
        public RespuestaConsultaCobrosMetalicoList()
        {
        }
        /// <summary>
        /// Passes the supplied list to ListBase; the parameterless constructor leaves the base to
        /// its default.
        /// </summary>
        public RespuestaConsultaCobrosMetalicoList(List<IRespuestaConsultaCobrosMetalico> list)
            : base(list)
        {
        }

        /// <summary>
        /// Each explicit interface member forwards to its inherited counterpart. The unqualified
        /// calls cannot bind to the explicit members themselves, so no recursion occurs.
        /// </summary>
        IList<IRespuestaConsultaCobrosMetalico> IRespuestaConsultaCobrosMetalicoList.ToList()
        {
            return ToList();
        }

        IRespuestaConsultaCobrosMetalico[] IRespuestaConsultaCobrosMetalicoList.ToArray()
        {
            return ToArray();
        }

        void IRespuestaConsultaCobrosMetalicoList.ToObject(IList<IRespuestaConsultaCobrosMetalico> list)
        {
            ToObject(list);
        }
    }
}
