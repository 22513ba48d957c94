/*
 * Dual COM collection contract for IFactura items. COM clients add, remove, test, count, create
 * and fetch by position. The generic conversions and ReplaceItem are hidden from COM, since
 * generic types cannot cross into COM.
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IFacturaList
  {
    void Add(IFactura item);

    void Clear();

    bool Contains(IFactura item);

    void CopyTo(IFactura[] array, int arrayIndex);

    int Count { get; }

    bool Remove(IFactura item);

    IFactura Create();

    [ComVisible(false)]
    System.Collections.Generic.IList<IFactura> ToList();

    [ComVisible(false)]
    IFactura[] ToArray();

    [ComVisible(false)]
    void ToObject(System.Collections.Generic.IList<IFactura> list);

    void Dispose();
    
    IFactura Get(int index);

    [ComVisible(false)]
    bool ReplaceItem(int index, IFactura item);
  }
}
