using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.SII.Interfaces.Entities.COM
{
    /// <summary>
    /// List of I that also creates its items, for COM clients that cannot use generics directly.
    /// </summary>
    [ComVisible(true)]
    public interface IListCreate<I>
    {
        void Add(I item);
        void Clear();
        bool Contains(I item);
        void CopyTo(I[] array, int arrayIndex);
        int Count { get; }
        bool Remove(I item);
        I Create();
        I Get(int index);
        IList<I> ToList();
        I[] ToArray();
        void ToObject(IList<I> list);
        bool ReplaceItem(int index, I item);
    }
}
