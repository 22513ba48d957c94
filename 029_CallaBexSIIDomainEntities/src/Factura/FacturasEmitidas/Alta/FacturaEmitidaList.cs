/*
 * List of IFacturaEmitida built on ListBase with FacturaEmitida as the concrete element, and the
 * list type AltaFacturasEmitidas holds. The explicit interface methods forward ToList, ToArray and
 * ToObject unchanged to the base.
 */
using System.Collections.Generic;
using _Interface = CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta
{
    public class FacturaEmitidaList 
        : CallaBex.SII.Domain.Entities.COM.ListBase<_Interface.IFacturaEmitida, FacturaEmitida>, _Interface.IFacturaEmitidaList
    {
        public FacturaEmitidaList() { }

        /// <summary>
        /// Hands the given list to the ListBase constructor.
        /// </summary>
        public FacturaEmitidaList(List<_Interface.IFacturaEmitida> list)
            : base(list) { }

        IList<_Interface.IFacturaEmitida> _Interface.IFacturaEmitidaList.ToList() { return base.ToList(); }

        _Interface.IFacturaEmitida[] _Interface.IFacturaEmitidaList.ToArray() { return base.ToArray(); }

        void _Interface.IFacturaEmitidaList.ToObject(IList<_Interface.IFacturaEmitida> list) { base.ToObject(list); }
    }
}
