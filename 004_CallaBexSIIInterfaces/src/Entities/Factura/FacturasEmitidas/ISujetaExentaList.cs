/*
 * Collection contract for ISujetaExenta entries, in the same shape as the other entity lists: COM
 * clients walk it with Count and Get(index) and add with Add or Create.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ISujetaExentaList
    {
        #region methods

        void Dispose();
        void Add(ISujetaExenta item);
        void Clear();
        bool Contains(ISujetaExenta item);
        void CopyTo(ISujetaExenta[] array, int arrayIndex);
        int Count { get; }
        bool Remove(ISujetaExenta item);
        ISujetaExenta Create();
        ISujetaExenta Get(int index);
        /// <summary>
        /// The generic list and array conversions and ReplaceItem are hidden from COM, so only .NET
        /// callers see them.
        /// </summary>
        [ComVisible(false)]
        IList<ISujetaExenta> ToList();
        [ComVisible(false)]
        ISujetaExenta[] ToArray();
        [ComVisible(false)]
        void ToObject(IList<ISujetaExenta> list);
        [ComVisible(false)]
        bool ReplaceItem(int index, ISujetaExenta item);

        #endregion methods
    }
}
