/*
 * Typed list of payment or collection entries built on ListBase, with IDatosPagoCobro as the item
 * interface and DatosPagoCobro as the concrete type. It can start empty or from an existing List,
 * and its three interface members only forward to the base class's ToList, ToArray and ToObject.
 */
using System.Collections.Generic;
using CallaBex.SII.Interfaces.Entities.PagosCobros;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities
{
    public class DatosPagoCobroList : ListBase<IDatosPagoCobro, DatosPagoCobro>, IDatosPagoCobroList
    {
        #region Constructors
        public DatosPagoCobroList()
            : base()
        {

        }

        public DatosPagoCobroList(List<IDatosPagoCobro> list)
            : base(list)
        {

        }
        #endregion

        /// <summary>
        /// Explicit implementation, so it is reachable only through an IDatosPagoCobroList
        /// reference; it returns whatever the base ToList gives.
        /// </summary>
        System.Collections.Generic.IList<IDatosPagoCobro> IDatosPagoCobroList.ToList()
        {
            return base.ToList();
        }

        IDatosPagoCobro[] IDatosPagoCobroList.ToArray()
        {
            return base.ToArray();
        }

        void IDatosPagoCobroList.ToObject(IList<IDatosPagoCobro> list)
        {
            base.ToObject(list);
        }
    }
}
