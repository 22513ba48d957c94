/*
 * Dual COM collection contract for IDetalleIvaEmitida items. COM clients manage the items through
 * Add, Remove, Contains, Count, Create and Get. The generic-list and array conversions and
 * ReplaceItem are hidden from COM.
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDetalleIvaEmitidaList
  {
    void Add(IDetalleIvaEmitida item);

    void Clear();

    bool Contains(IDetalleIvaEmitida item);

    void CopyTo(IDetalleIvaEmitida[] array, int arrayIndex);

    int Count { get; }

    bool Remove(IDetalleIvaEmitida item);

    IDetalleIvaEmitida Create();

    [ComVisible(false)]
    System.Collections.Generic.IList<IDetalleIvaEmitida> ToList();

    [ComVisible(false)]
    IDetalleIvaEmitida[] ToArray();

    [ComVisible(false)]
    void ToObject(System.Collections.Generic.IList<IDetalleIvaEmitida> list);

    void Dispose();
    
    /// <summary>
    /// Get takes a position, not a key, and the interface has no indexer, so this is the positional
    /// accessor for COM callers.
    /// </summary>
    IDetalleIvaEmitida Get(int index);

    [ComVisible(false)]
    bool ReplaceItem(int index, IDetalleIvaEmitida item);
  }
}
