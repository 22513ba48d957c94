/*
 * Declares a COM-visible list of IBienInversion items, which the BienesInversion Alta and Baja
 * request entities use for their records. COM clients work through members such as Add, Create,
 * Get, Remove and Count. ToList, ToArray, ToObject and ReplaceItem are marked ComVisible(false),
 * so only .NET callers can reach them.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;

namespace CallaBex.SII.Interfaces.Entities.BienesInversion
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBienInversionList
    {
        void Dispose();
        void Add(IBienInversion item);
        void Clear();
        bool Contains(IBienInversion item);
        void CopyTo(IBienInversion[] array, int arrayIndex);
        int Count { get; }

        bool Remove(IBienInversion item);

        IBienInversion Create();

        IBienInversion Get(int index);

        [ComVisible(false)]

        IList<IBienInversion> ToList();

        [ComVisible(false)]

        IBienInversion[] ToArray();
        [ComVisible(false)]

        void ToObject(IList<IBienInversion> list);

        [ComVisible(false)]

        bool ReplaceItem(int index, IBienInversion item);

    }

}
