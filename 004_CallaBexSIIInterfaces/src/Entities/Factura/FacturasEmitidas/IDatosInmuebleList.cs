/*
 * Dual COM collection contract for IDatosInmueble items. COM clients can add, remove, test, count,
 * create and fetch items by position. The generic-list and array conversions and ReplaceItem are
 * marked ComVisible(false), so only .NET code sees them.
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDatosInmuebleList
  {
    void Add(IDatosInmueble item);

    void Clear();

    bool Contains(IDatosInmueble item);

    void CopyTo(IDatosInmueble[] array, int arrayIndex);

    int Count { get; }

    bool Remove(IDatosInmueble item);

    IDatosInmueble Create();

    [ComVisible(false)]
    System.Collections.Generic.IList<IDatosInmueble> ToList();

    [ComVisible(false)]
    IDatosInmueble[] ToArray();

    [ComVisible(false)]
    void ToObject(System.Collections.Generic.IList<IDatosInmueble> list);

    void Dispose();
    
    IDatosInmueble Get(int index);

    [ComVisible(false)]
    bool ReplaceItem(int index, IDatosInmueble item);
  }
}
