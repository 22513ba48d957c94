/*
 * Typed list mapping IDetalleIvaRecibida2 to DetalleIVARecibida2 on top of ListBase; the interface
 * spells Iva while the classes spell IVA.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas
{
    public class DetalleIVARecibida2List : COM.ListBase<IDetalleIvaRecibida2, DetalleIVARecibida2>, IDetalleIvaRecibida2List
    {
        #region Constructor 
        public DetalleIVARecibida2List() : base() { }
        public DetalleIVARecibida2List(List<IDetalleIvaRecibida2> list) : base(list) { }
        #endregion

        #region IDetalleIvaRecibida2List
        /// <summary>
        /// this.ToList() cannot reach this explicit member, so it calls the ListBase or System.Linq
        /// version; the other two members forward the same way.
        /// </summary>
        IList<IDetalleIvaRecibida2> IDetalleIvaRecibida2List.ToList() { return this.ToList(); }
        IDetalleIvaRecibida2[] IDetalleIvaRecibida2List.ToArray() { return this.ToArray(); }
        void IDetalleIvaRecibida2List.ToObject(IList<IDetalleIvaRecibida2> list) { ToObject(list); }
        #endregion
    }
}
