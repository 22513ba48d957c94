/*
 * Typed list of IBienInversion items built on ListBase with BienInversion as the concrete element.
 * Its explicit interface members forward ToList, ToArray and ToObject unchanged to the base
 * implementations.
 */
using System.Collections.Generic;
using _Interface = CallaBex.SII.Interfaces.Entities.BienesInversion;

namespace CallaBex.SII.Domain.Entities.BienesInversion
{
    public class BienInversionList : CallaBex.SII.Domain.Entities.COM.ListBase<_Interface.IBienInversion, BienInversion>, _Interface.IBienInversionList
    {
        public BienInversionList() { }

        /// <summary>
        /// Passes the given list straight to the ListBase constructor.
        /// </summary>
        public BienInversionList(List<_Interface.IBienInversion> list)
            : base(list) { }

        IList<_Interface.IBienInversion> _Interface.IBienInversionList.ToList() { return base.ToList(); }

        _Interface.IBienInversion[] _Interface.IBienInversionList.ToArray() { return base.ToArray(); }

        void _Interface.IBienInversionList.ToObject(IList<_Interface.IBienInversion> list) { base.ToObject(list); }
    }
}
