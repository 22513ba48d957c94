/*
 * Typed list of IInmuebleAdicional items backed by ListBase, with InmuebleAdicional as the
 * concrete element type. Construction either keeps ListBase's default state or passes an existing
 * list to the base constructor.
 */
using System.Collections.Generic;
using System.Linq;

using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.InmueblesAdicionales.Alta
{
    /// <summary>
    /// Defines a list of IInmuebleAdicional objects.
    /// </summary>
    /// 
    public class InmuebleAdicionalList : ListBase<IInmuebleAdicional, InmuebleAdicional>, IInmuebleAdicionalList
    {
        #region Constructors

        public InmuebleAdicionalList()
        {
        }

        public InmuebleAdicionalList(List<IInmuebleAdicional> list)
            : base(list)
        {
        }
        #endregion

        /// <summary>
        /// Each explicit interface member is visible only through an IInmuebleAdicionalList
        /// reference and delegates to the ListBase method of the same name without added logic.
        /// </summary>
        IList<IInmuebleAdicional> IInmuebleAdicionalList.ToList()
        {
            return base.ToList();
        }
        void IInmuebleAdicionalList.ToObject(IList<IInmuebleAdicional> list)
        {
            base.ToObject(list);
        }
        IInmuebleAdicional[] IInmuebleAdicionalList.ToArray()
        {
            return base.ToArray();
        }
    }
}
