using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.ValidarNif
{
  /// <summary>
  /// COM list wrapper for the outcomes of a bulk check. Get is the only indexed access COM clients have.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface INIFResultList
  {
    void Add(INIFMasivoResult item);

    void Clear();

    bool Contains(INIFMasivoResult item);

    void CopyTo(INIFMasivoResult[] array, int arrayIndex);

    int Count { get; }

    bool Remove(INIFMasivoResult item);

    INIFMasivoResult Create();

    [ComVisible(false)]
    System.Collections.Generic.IList<INIFMasivoResult> ToList();

    [ComVisible(false)]
    INIFMasivoResult[] ToArray();

    [ComVisible(false)]
    void ToObject(System.Collections.Generic.IList<INIFMasivoResult> list);

    void Dispose();
    
    INIFMasivoResult Get(int index);

    [ComVisible(false)]
    bool ReplaceItem(int index, INIFMasivoResult item);
  }
}
