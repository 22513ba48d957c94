/*
 * Typed list of RespuestaFactura entries built on ListBase and exposed through
 * IRespuestaFacturaList.
 */
#pragma warning disable 1591
namespace CallaBex.SII.Domain.Entities.Respuesta
{
    using System.Collections.Generic;
    using System.Linq;
    using CallaBex.SII.Domain.Services;
    using CallaBex.SII.Interfaces.Entities.Respuesta;
    
    
    public class RespuestaFacturaList : CallaBex.SII.Domain.Entities.COM.ListBase<IRespuestaFactura, RespuestaFactura>, IRespuestaFacturaList
    {
        public RespuestaFacturaList()
            : base()
        {
        }
        public RespuestaFacturaList(List<IRespuestaFactura> list)
            : base(list)
        {
        }
        /// <summary>
        /// These are explicit interface members. A caller holding the concrete class reaches the
        /// ListBase methods directly, while one holding IRespuestaFacturaList goes through here and
        /// gets the same result.
        /// </summary>
        IList<IRespuestaFactura> IRespuestaFacturaList.ToList()
        {
            return base.ToList();            
        }
        IRespuestaFactura[] IRespuestaFacturaList.ToArray()
        {
            return base.ToArray();
        }
        void IRespuestaFacturaList.ToObject(IList<IRespuestaFactura> list)
        {
            base.ToObject(list);
        }
    }
}
#pragma warning restore 1591
