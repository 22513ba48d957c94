/*
 * ListBase of RespuestaConsultaOperacionesSeguro entries, used as the record list of
 * RespuestaConsultaOperacionesSeguros.
 */
using System.Collections.Generic;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;

namespace CallaBex.SII.Domain.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta
{
    public class RespuestaConsultaOperacionesSeguroList :
                                            ListBase<IRespuestaConsultaOperacionesSeguro, RespuestaConsultaOperacionesSeguro>,
                                            IRespuestaConsultaOperacionesSeguroList
    {
        public RespuestaConsultaOperacionesSeguroList()
        {
        }
        /// <summary>
        /// Hands the supplied list to the ListBase constructor; the parameterless constructor
        /// relies on the base default.
        /// </summary>
        public RespuestaConsultaOperacionesSeguroList(List<IRespuestaConsultaOperacionesSeguro> list)
            : base(list)
        {
        }

        /// <summary>
        /// Each explicit interface member forwards to its inherited counterpart. The unqualified
        /// call cannot bind to the explicit member itself, so these do not recurse.
        /// </summary>
        IList<IRespuestaConsultaOperacionesSeguro> IRespuestaConsultaOperacionesSeguroList.ToList()
        {
            return ToList();
        }

        IRespuestaConsultaOperacionesSeguro[] IRespuestaConsultaOperacionesSeguroList.ToArray()
        {
            return ToArray();
        }

        void IRespuestaConsultaOperacionesSeguroList.ToObject(IList<IRespuestaConsultaOperacionesSeguro> list)
        {
            ToObject(list);
        }
    }
}
