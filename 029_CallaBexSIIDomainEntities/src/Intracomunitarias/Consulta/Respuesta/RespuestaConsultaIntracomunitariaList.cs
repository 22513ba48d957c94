/*
 * Wraps the shared ListBase for intra-community query reply records. It exposes the list
 * conversions through the IRespuestaConsultaIntracomunitariaList interface by forwarding each
 * explicit interface call to the inherited method of the same name.
 */
namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Consulta.Respuesta
{
    using System.Collections.Generic;

    using COM;

    using Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;

    public class RespuestaConsultaIntracomunitariaList : ListBase<IRespuestaConsultaIntracomunitaria, RespuestaConsultaIntracomunitaria>, IRespuestaConsultaIntracomunitariaList
    {
        public RespuestaConsultaIntracomunitariaList()
        {
        }
        /// <summary>
        /// Hands the given list to ListBase's constructor.
        /// </summary>
        public RespuestaConsultaIntracomunitariaList(List<IRespuestaConsultaIntracomunitaria> list)
            : base(list)
        {
        }

        /// <summary>
        /// In an explicit implementation, the ToList call inside resolves to the inherited member,
        /// not back to this method.
        /// </summary>
        IList<IRespuestaConsultaIntracomunitaria> IRespuestaConsultaIntracomunitariaList.ToList()
        {
            return ToList();
        }

        IRespuestaConsultaIntracomunitaria[] IRespuestaConsultaIntracomunitariaList.ToArray()
        {
            return ToArray();
        }

        /// <summary>
        /// Forwards the supplied list unchanged to the inherited ToObject.
        /// </summary>
        void IRespuestaConsultaIntracomunitariaList.ToObject(IList<IRespuestaConsultaIntracomunitaria> list)
        {
            ToObject(list);
        }
    }
}
