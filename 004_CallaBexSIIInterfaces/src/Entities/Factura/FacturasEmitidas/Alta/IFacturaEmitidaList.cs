/*
 * Collection contract for issued invoices that COM clients drive through Count, Get(index), Add,
 * Remove and Create, while .NET code also gets list and array conversions.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IFacturaEmitidaList
    {
        #region Methods

        int Count { get; }
        void Add(IFacturaEmitida item);
        void Clear();
        bool Contains(IFacturaEmitida item);
        void CopyTo(IFacturaEmitida[] array, int arrayIndex);
        bool Remove(IFacturaEmitida item);
        /// <summary>
        /// Generic IList&lt;T&gt; members are marked not COM-visible, so COM clients walk the list
        /// with Get and Count instead.
        /// </summary>
        [ComVisible(false)]
        IList<IFacturaEmitida> ToList();
        [ComVisible(false)]
        IFacturaEmitida[] ToArray();
        [ComVisible(false)]
        void ToObject(IList<IFacturaEmitida> list);
        IFacturaEmitida Create();
        void Dispose();
        IFacturaEmitida Get(int index);
        [ComVisible(false)]
        bool ReplaceItem(int index, IFacturaEmitida item);

        #endregion Methods
    }
}
