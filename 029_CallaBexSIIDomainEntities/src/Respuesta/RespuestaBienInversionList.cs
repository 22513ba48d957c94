/*
 * List of RespuestaBienInversion entries built on ListBase and exposed as IRespuestaBienInversion.
 * It can be built empty or around an existing List. Its ToList, ToArray and ToObject members are
 * explicit interface implementations that hand each call straight to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Domain.Entities.Respuesta;

namespace CallaBex.SII.Domain.Entities.Respuesta
{
    public class RespuestaBienInversionList : ListBase<IRespuestaBienInversion, RespuestaBienInversion>, IRespuestaBienInversionList
    {
        #region Constructors
        public RespuestaBienInversionList()
            : base()
        {

        }

        /// <summary>
        /// Passes the given list to the base constructor unchanged; what happens to it from there
        /// is up to ListBase.
        /// </summary>
        public RespuestaBienInversionList(List<IRespuestaBienInversion> list)
            : base(list)
        {

        }
        #endregion

        System.Collections.Generic.IList<IRespuestaBienInversion> IRespuestaBienInversionList.ToList()
        {
            return base.ToList();
        }

        IRespuestaBienInversion[] IRespuestaBienInversionList.ToArray()
        {
            return base.ToArray();
        }

        /// <summary>
        /// Only forwards to the base ToObject; this class adds no checks on the incoming list.
        /// </summary>
        void IRespuestaBienInversionList.ToObject(IList<IRespuestaBienInversion> list)
        {
            base.ToObject(list);
        }
    }
}
