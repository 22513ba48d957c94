/*
 * Dual COM collection contract for IDesgloseRectificacion items. It offers the same member set as
 * the other list types here. Add, Remove, Contains, Count, Create and Get are exposed to COM; the
 * generic conversions and ReplaceItem are not.
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDesgloseRectificacionList
  {
    void Add(IDesgloseRectificacion item);

    void Clear();

    bool Contains(IDesgloseRectificacion item);

    void CopyTo(IDesgloseRectificacion[] array, int arrayIndex);

    int Count { get; }

    bool Remove(IDesgloseRectificacion item);

    /// <summary>
    /// Create is the only member that yields an item without being given one, which lets COM
    /// callers obtain an IDesgloseRectificacion.
    /// </summary>
    IDesgloseRectificacion Create();

    [ComVisible(false)]
    System.Collections.Generic.IList<IDesgloseRectificacion> ToList();

    [ComVisible(false)]
    IDesgloseRectificacion[] ToArray();

    [ComVisible(false)]
    void ToObject(System.Collections.Generic.IList<IDesgloseRectificacion> list);

    void Dispose();
    
    IDesgloseRectificacion Get(int index);

    [ComVisible(false)]
    bool ReplaceItem(int index, IDesgloseRectificacion item);
  }
}
