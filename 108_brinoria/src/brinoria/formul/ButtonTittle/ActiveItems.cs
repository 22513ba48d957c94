// Written from its callers (ActiveMenuImpl): the list of a title-bar menu's items, which tells
// the menu of each change so it lays its buttons out again.
using System.Collections;
using brinoria.formul.ButtonTittle.Utils;
using System.Collections.Generic;

namespace brinoria.formul.ButtonTittle
{
    internal class ActiveItems : IActiveItems
    {
        private readonly List<IActiveItem> items = new List<IActiveItem>();

        public delegate void ModifiedHandler(ListModification modification, IActiveItem item);
        public event ModifiedHandler Modified;

        public int Count
        {
            get { return items.Count; }
        }

        public void Add(IActiveItem item)
        {
            items.Add(item);
            Modified?.Invoke(ListModification.ItemAdded, item);
        }

        public bool Remove(IActiveItem item)
        {
            bool removed = items.Remove(item);
            if (removed)
                Modified?.Invoke(ListModification.ItemRemoved, item);
            return removed;
        }

        public void Clear()
        {
            List<IActiveItem> removed = new List<IActiveItem>(items);
            items.Clear();
            foreach (IActiveItem item in removed)
                Modified?.Invoke(ListModification.Cleared, item);
        }

        public IEnumerator<IActiveItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
