/*
 * Typed list of IDetalleArticulo25 items, with DetalleArticulo25 passed to ListBase as the
 * concrete element type. One constructor keeps ListBase's default state; the other hands an
 * existing list to the base constructor.
 */
using System.Collections.Generic;
using System.Linq;

using CallaBex.SII.Domain.Entities.COM;

using CallaBex.SII.Interfaces.Entities.Factura;

namespace CallaBex.SII.Domain.Entities.Factura
{
    /// <summary>
    /// Defines a list of IDetalleArticulo25 objects.
    /// </summary>
    /// 
    public class DetalleArticulo25List : ListBase<IDetalleArticulo25, DetalleArticulo25>, IDetalleArticulo25List
    {
        #region Constructors
 
        public DetalleArticulo25List()
        {
        }

        public DetalleArticulo25List(List<IDetalleArticulo25> list)
            : base(list)
        {
        }
        #endregion

        /// <summary>
        /// Explicit interface members are reachable only through an IDetalleArticulo25List
        /// reference, and each forwards straight to the ListBase method of the same name.
        /// </summary>
        IList<IDetalleArticulo25> IDetalleArticulo25List.ToList()
        {
            return base.ToList();
        }
        void IDetalleArticulo25List.ToObject(IList<IDetalleArticulo25> list)
        {
            base.ToObject(list);
        }

        IDetalleArticulo25[] IDetalleArticulo25List.ToArray()
        {
            return base.ToArray();
        }
    }
}
