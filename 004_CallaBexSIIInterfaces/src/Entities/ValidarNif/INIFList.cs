using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.ValidarNif
{
  /// <summary>
  /// COM list wrapper for the tax IDs to check. Get is the only indexed access COM clients have.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface INIFList
  {
    void Add(INIF item);

    void Clear();

    bool Contains(INIF item);

    void CopyTo(INIF[] array, int arrayIndex);

    int Count { get; }

    bool Remove(INIF item);

    INIF Create();

    [ComVisible(false)]
    System.Collections.Generic.IList<INIF> ToList();

    [ComVisible(false)]
    INIF[] ToArray();

    [ComVisible(false)]
    void ToObject(System.Collections.Generic.IList<INIF> list);

    void Dispose();
    
    INIF Get(int index);

    [ComVisible(false)]
    bool ReplaceItem(int index, INIF item);
  }
}
