/*
 * List built on ListBase whose items are exposed as INIFMasivoResult, with NIFResult as the
 * concrete type; it can be built empty or from a List of INIFMasivoResult. Its INIFResultList
 * members are explicit and forward to the base ToList, ToArray and ToObject.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Domain.Entities.COM;

namespace CallaBex.SII.Domain.Entities.ValidarNif
{
    public class NIFResultList : ListBase<INIFMasivoResult , NIFResult>, INIFResultList
    {
        #region Constructors
        public NIFResultList()
            : base()
        {

        }

        public NIFResultList(List<INIFMasivoResult> list)
            : base(list)
        {

        }
        #endregion
        /// <summary>
        /// Explicit, so callers reach this member only through an INIFResultList reference, as
        /// NIFMasivoResult exposes it.
        /// </summary>
        System.Collections.Generic.IList<Interfaces.Entities.ValidarNif.INIFMasivoResult> INIFResultList.ToList()
        {
            return base.ToList();
        }

        Interfaces.Entities.ValidarNif.INIFMasivoResult[] INIFResultList.ToArray()
        {
            return base.ToArray();
        }

        void INIFResultList.ToObject(IList<Interfaces.Entities.ValidarNif.INIFMasivoResult> list)
        {
            base.ToObject(list);
        }
    }
}
