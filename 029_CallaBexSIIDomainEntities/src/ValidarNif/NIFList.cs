/*
 * List of NIF items built on ListBase and exposed as INIF, constructible empty or from a List of
 * INIF. The INIFList methods are explicit and forward to the base ToList, ToArray and ToObject.
 */
using System.Collections.Generic;
using System.Linq;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.ValidarNif
{
    public class NIFList : ListBase<Interfaces.Entities.ValidarNif.INIF , NIF>, INIFList
    {
        #region Constructors
        public NIFList()
            : base()
        {

        }

        public NIFList(List<INIF> list)
            : base(list)
        {

        }
        #endregion

        /// <summary>
        /// Visible only through an INIFList reference; on a NIFList-typed variable the base ToList
        /// is what gets called.
        /// </summary>
        System.Collections.Generic.IList<Interfaces.Entities.ValidarNif.INIF> INIFList.ToList()
        {
            return base.ToList();
        }

        Interfaces.Entities.ValidarNif.INIF[] INIFList.ToArray()
        {
            return base.ToArray();
        }

        void INIFList.ToObject(IList<Interfaces.Entities.ValidarNif.INIF> list)
        {
            base.ToObject(list);
        }
    }
}
