/*
 * Dual COM collection contract for IIDDocumentoArt25 entries, used by the article-25 detail. COM
 * clients add, remove, count, create and fetch by position. The generic conversions and
 * ReplaceItem are ComVisible(false).
 */
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IIDDocumentoArt25List
  {
    void Add(IIDDocumentoArt25 item);

    void Clear();

    bool Contains(IIDDocumentoArt25 item);

    void CopyTo(IIDDocumentoArt25[] array, int arrayIndex);

    int Count { get; }

    bool Remove(IIDDocumentoArt25 item);

    IIDDocumentoArt25 Create();

    [ComVisible(false)]
    System.Collections.Generic.IList<IIDDocumentoArt25> ToList();

    [ComVisible(false)]
    IIDDocumentoArt25[] ToArray();

    [ComVisible(false)]
    void ToObject(System.Collections.Generic.IList<IIDDocumentoArt25> list);

    void Dispose();
    
    IIDDocumentoArt25 Get(int index);

    [ComVisible(false)]
    bool ReplaceItem(int index, IIDDocumentoArt25 item);
  }
}
