/*
 * Typed list of RespuestaInmuebleAdicional entries on ListBase, exposed through
 * IRespuestaInmuebleAdicionalList.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.Respuesta
{
    using System.Collections.Generic;
    using System.Linq;
    using CallaBex.SII.Domain.Services;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    
    
    public class RespuestaInmuebleAdicionalList : CallaBex.SII.Domain.Entities.COM.ListBase<IRespuestaInmuebleAdicional, RespuestaInmuebleAdicional>, IRespuestaInmuebleAdicionalList
    {
        public RespuestaInmuebleAdicionalList()
            : base()
        {
        }
        public RespuestaInmuebleAdicionalList(List<IRespuestaInmuebleAdicional> list)
            : base(list)
        {
        }
        /// <summary>
        /// These explicit interface members can be reached only through an
        /// IRespuestaInmuebleAdicionalList reference. Each one passes straight to the same-named
        /// ListBase method and adds no logic of its own.
        /// </summary>
        IList<IRespuestaInmuebleAdicional> IRespuestaInmuebleAdicionalList.ToList()
        {
            return base.ToList();            
        }
        IRespuestaInmuebleAdicional[] IRespuestaInmuebleAdicionalList.ToArray()
        {
            return base.ToArray();
        }
        void IRespuestaInmuebleAdicionalList.ToObject(IList<IRespuestaInmuebleAdicional> list)
        {
            base.ToObject(list);
        }
    }
}
#pragma warning restore 1591
