/*
 * Typed list of query-response entries built on ListBase, with RespuestaConsultaInmuebleAdicional
 * as the concrete element type. One constructor keeps ListBase's default state; the other passes
 * an existing list to the base constructor.
 */
using System.Collections.Generic;
using System.Linq;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta;

namespace CallaBex.SII.Domain.Entities.InmueblesAdicionales.Consulta.Respuesta
{
    /// <summary>
    /// Defines a list of IRespuestaConsultaInmuebleAdicional objects.
    /// </summary>
    /// 
    public class RespuestaConsultaInmuebleAdicionalList : ListBase<IRespuestaConsultaInmuebleAdicional, RespuestaConsultaInmuebleAdicional>, IRespuestaConsultaInmuebleAdicionalList
    {
        #region Constructors
 
        public RespuestaConsultaInmuebleAdicionalList()
        {
        }

        public RespuestaConsultaInmuebleAdicionalList(List<IRespuestaConsultaInmuebleAdicional> list)
            : base(list)
        {
        }
        #endregion

        /// <summary>
        /// Explicit implementation: ToList, ToObject and ToArray are visible only through an
        /// IRespuestaConsultaInmuebleAdicionalList reference. Each simply returns or forwards
        /// whatever the ListBase method of the same name does.
        /// </summary>
        IList<IRespuestaConsultaInmuebleAdicional> IRespuestaConsultaInmuebleAdicionalList.ToList()
        {
            return base.ToList();
        }
        void IRespuestaConsultaInmuebleAdicionalList.ToObject(IList<IRespuestaConsultaInmuebleAdicional> list)
        {
            base.ToObject(list);
        }

        IRespuestaConsultaInmuebleAdicional[] IRespuestaConsultaInmuebleAdicionalList.ToArray()
        {
            return base.ToArray();
        }
    }
}
