/*
 * Typed list of RespuestaOperacionSeguro entries on ListBase, exposed through
 * IRespuestaOperacionSeguroList.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.Respuesta
{
    using System.Collections.Generic;
    using System.Linq;
    using CallaBex.SII.Domain.Services;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    
    
    public class RespuestaOperacionSeguroList : CallaBex.SII.Domain.Entities.COM.ListBase<IRespuestaOperacionSeguro, RespuestaOperacionSeguro>, IRespuestaOperacionSeguroList
    {
        public RespuestaOperacionSeguroList()
            : base()
        {
        }
        public RespuestaOperacionSeguroList(List<IRespuestaOperacionSeguro> list)
            : base(list)
        {
        }
        /// <summary>
        /// These three explicit interface members are visible only through an
        /// IRespuestaOperacionSeguroList reference. Each hands the call to ListBase and returns its
        /// result unchanged.
        /// </summary>
        IList<IRespuestaOperacionSeguro> IRespuestaOperacionSeguroList.ToList()
        {
            return base.ToList();            
        }
        IRespuestaOperacionSeguro[] IRespuestaOperacionSeguroList.ToArray()
        {
            return base.ToArray();
        }
        void IRespuestaOperacionSeguroList.ToObject(IList<IRespuestaOperacionSeguro> list)
        {
            base.ToObject(list);
        }
    }
}
#pragma warning restore 1591
