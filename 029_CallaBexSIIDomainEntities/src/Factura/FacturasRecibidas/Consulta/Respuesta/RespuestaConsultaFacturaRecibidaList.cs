/*
 * List of per-invoice query results built on ListBase, mapping IRespuestaConsultaFacturaRecibida
 * to RespuestaConsultaFacturaRecibida; RespuestaConsultaFacturasRecibidas holds one of these.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Consulta.Respuesta
{
    public class RespuestaConsultaFacturaRecibidaList : COM.ListBase<IRespuestaConsultaFacturaRecibida, RespuestaConsultaFacturaRecibida>, IRespuestaConsultaFacturaRecibidaList
    {
        #region Constructor 
        public RespuestaConsultaFacturaRecibidaList() : base() { }
        public RespuestaConsultaFacturaRecibidaList(List<IRespuestaConsultaFacturaRecibida> list) : base(list) { }
        #endregion

        #region IRespuestaConsultaFacturaRecibidaList
        /// <summary>
        /// Explicit interface members cannot be called through this, so this.ToList() resolves to a
        /// ListBase member or the System.Linq extension rather than recursing; ToArray and ToObject
        /// forward the same way.
        /// </summary>
        IList<IRespuestaConsultaFacturaRecibida> IRespuestaConsultaFacturaRecibidaList.ToList() { return this.ToList(); }
        IRespuestaConsultaFacturaRecibida[] IRespuestaConsultaFacturaRecibidaList.ToArray() { return this.ToArray(); }
        void IRespuestaConsultaFacturaRecibidaList.ToObject(IList<IRespuestaConsultaFacturaRecibida> list) { ToObject(list); }
        #endregion
    }
}
