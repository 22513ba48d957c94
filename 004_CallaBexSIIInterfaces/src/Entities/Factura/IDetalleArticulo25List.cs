/*
 * Dual COM collection contract for IDetalleArticulo25 entries. COM clients use Add, Remove,
 * Contains, Count, Create and Get. The conversions to and from generic lists and arrays are marked
 * ComVisible(false) and are reachable only from .NET.
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDetalleArticulo25List
  {
    void Add(IDetalleArticulo25 item);

    void Clear();

    bool Contains(IDetalleArticulo25 item);

    void CopyTo(IDetalleArticulo25[] array, int arrayIndex);

    int Count { get; }

    bool Remove(IDetalleArticulo25 item);

    IDetalleArticulo25 Create();

    [ComVisible(false)]
    System.Collections.Generic.IList<IDetalleArticulo25> ToList();

    [ComVisible(false)]
    IDetalleArticulo25[] ToArray();

    [ComVisible(false)]
    void ToObject(System.Collections.Generic.IList<IDetalleArticulo25> list);

    void Dispose();
    
    IDetalleArticulo25 Get(int index);

    /// <summary>
    /// ReplaceItem is also hidden from COM, so COM callers have no positional replace, only Add and
    /// Remove.
    /// </summary>
    [ComVisible(false)]
    bool ReplaceItem(int index, IDetalleArticulo25 item);
  }
}
