/*
 * Typed ListBase list of IDetalleIvaRecibida items backed by DetalleIVARecibida, the counterpart
 * of DetalleIVARecibida2List.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas
{
    public class DetalleIVARecibidaList : COM.ListBase<IDetalleIvaRecibida, DetalleIVARecibida>, IDetalleIvaRecibidaList
    {
        #region Constructor 
        public DetalleIVARecibidaList() : base() { }
        public DetalleIVARecibidaList(List<IDetalleIvaRecibida> list) : base(list) { }
        #endregion

        #region IDetalleIvaRecibidaList
        /// <summary>
        /// Forwards to the base or System.Linq ToList, since explicit interface members are not
        /// reachable through this; ToArray and ToObject follow the same path.
        /// </summary>
        IList<IDetalleIvaRecibida> IDetalleIvaRecibidaList.ToList() { return this.ToList(); }
        IDetalleIvaRecibida[] IDetalleIvaRecibidaList.ToArray() { return this.ToArray(); }
        void IDetalleIvaRecibidaList.ToObject(IList<IDetalleIvaRecibida> list) { ToObject(list); }
        #endregion
    }
}
