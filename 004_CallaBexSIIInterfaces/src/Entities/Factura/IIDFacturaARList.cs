/*
 * Dual COM collection contract for IIDFacturaAR entries. It is used for both the grouped and
 * rectified invoice lists. COM clients add, remove, count, create and fetch by position, while
 * generic conversions and ReplaceItem stay hidden from COM.
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IIDFacturaARList
  {
    void Add(IIDFacturaAR item);

    void Clear();

    bool Contains(IIDFacturaAR item);

    void CopyTo(IIDFacturaAR[] array, int arrayIndex);

    int Count { get; }

    bool Remove(IIDFacturaAR item);

    IIDFacturaAR Create();

    [ComVisible(false)]
    System.Collections.Generic.IList<IIDFacturaAR> ToList();

    [ComVisible(false)]
    IIDFacturaAR[] ToArray();

    [ComVisible(false)]
    void ToObject(System.Collections.Generic.IList<IIDFacturaAR> list);

    void Dispose();
    
    IIDFacturaAR Get(int index);

    [ComVisible(false)]
    bool ReplaceItem(int index, IIDFacturaAR item);
  }
}
