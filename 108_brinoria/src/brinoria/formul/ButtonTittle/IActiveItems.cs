// Written from its callers (IActiveMenu, FormBase, 045's FormHandler): the items of a title-bar
// menu.
using System.Collections.Generic;

namespace brinoria.formul.ButtonTittle
{
    public interface IActiveItems : IEnumerable<IActiveItem>
    {
        int Count { get; }
        void Add(IActiveItem item);
        bool Remove(IActiveItem item);
        void Clear();
    }
}
