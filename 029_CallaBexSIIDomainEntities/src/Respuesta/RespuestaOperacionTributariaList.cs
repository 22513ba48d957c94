/*
 * Typed list of RespuestaOperacionTributaria entries on ListBase, exposed through
 * IRespuestaOperacionTributariaList.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.Respuesta
{
    using System.Collections.Generic;
    using System.Linq;
    using CallaBex.SII.Domain.Services;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    
    
    public class RespuestaOperacionTributariaList : CallaBex.SII.Domain.Entities.COM.ListBase<IRespuestaOperacionTributaria, RespuestaOperacionTributaria>, IRespuestaOperacionTributariaList
    {
        public RespuestaOperacionTributariaList()
            : base()
        {
        }
        public RespuestaOperacionTributariaList(List<IRespuestaOperacionTributaria> list)
            : base(list)
        {
        }
        /// <summary>
        /// These explicit interface members are reachable only through an
        /// IRespuestaOperacionTributariaList reference. Each forwards to the same-named ListBase
        /// method and returns its result as is.
        /// </summary>
        IList<IRespuestaOperacionTributaria> IRespuestaOperacionTributariaList.ToList()
        {
            return base.ToList();            
        }
        IRespuestaOperacionTributaria[] IRespuestaOperacionTributariaList.ToArray()
        {
            return base.ToArray();
        }
        void IRespuestaOperacionTributariaList.ToObject(IList<IRespuestaOperacionTributaria> list)
        {
            base.ToObject(list);
        }
    }
}
#pragma warning restore 1591
