/*
 * Typed list of IIntracomunitaria records built on ListBase, with Intracomunitaria as the concrete
 * element type. The constructors either keep ListBase's default state or pass an existing list to
 * the base constructor.
 */
using System.Linq;
using System.Collections.Generic;

using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Alta
{
    /// <summary>
    /// Defines a list of IIntracomunitaria objects.
    /// </summary>
    /// 
    public class IntracomunitariaList : ListBase<IIntracomunitaria, Intracomunitaria>, IIntracomunitariaList
    {
        #region Constructors
 
        public IntracomunitariaList()
        {
        }

        public IntracomunitariaList(List<IIntracomunitaria> list)
            : base(list)
        {
        }
        #endregion

        /// <summary>
        /// Explicit interface members are reachable only through an IIntracomunitariaList
        /// reference, and each delegates to the ListBase method of the same name.
        /// </summary>
        IList<IIntracomunitaria> IIntracomunitariaList.ToList()
        {
            return base.ToList();
        }
        void IIntracomunitariaList.ToObject(IList<IIntracomunitaria> list)
        {
            base.ToObject(list);
        }

        IIntracomunitaria[] IIntracomunitariaList.ToArray()
        {
            return base.ToArray();
        }
    }
}
