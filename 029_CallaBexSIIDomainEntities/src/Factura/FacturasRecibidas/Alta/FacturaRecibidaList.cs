/*
 * Typed list of received invoices built on ListBase, mapping the IFacturaRecibida interface to the
 * concrete FacturaRecibida.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Alta
{
    public class FacturaRecibidaList : COM.ListBase<IFacturaRecibida, FacturaRecibida>, IFacturaRecibidaList
    {
        #region Constructor 
        public FacturaRecibidaList() : base() { }
        public FacturaRecibidaList(List<IFacturaRecibida> list) : base(list) { }
        #endregion

        #region IFacturaRecibidaList
        /// <summary>
        /// An explicit interface member cannot be reached through this, so this.ToList() binds to a
        /// ListBase member or the System.Linq extension rather than recursing.
        /// </summary>
        IList<IFacturaRecibida> IFacturaRecibidaList.ToList() { return this.ToList(); }
        IFacturaRecibida[] IFacturaRecibidaList.ToArray() { return this.ToArray(); }
        void IFacturaRecibidaList.ToObject(IList<IFacturaRecibida> list) { ToObject(list); }
        #endregion
    }
}
