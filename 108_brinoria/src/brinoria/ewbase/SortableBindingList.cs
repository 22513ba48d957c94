/*
 * Adds property-based sorting to a BindingList so that bound controls, such as a grid clicking a
 * column header, can sort it. ApplySortCore reorders the underlying items with PropertyComparer
 * and records the sort state that the overridden properties report back; RemoveSortCore only
 * clears that state.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;

        private PropertyDescriptor _sortPropertyCore;
        private ListSortDirection _sortDirectionCore;

        public SortableBindingList() { }
        public SortableBindingList(IList<T> list) : base(list) { }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortPropertyCore; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirectionCore; }
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // Sorting happens in place only when the backing store is a List<T>; otherwise nothing
            // is reordered and the state reports the list as unsorted.
            List<T> list = Items as List<T>;
            if (list != null)
            {
                PropertyComparer<T> pc = new PropertyComparer<T>(property, direction);
                list.Sort(pc);
                _isSorted = true;
                _sortPropertyCore = property;
                _sortDirectionCore = direction;
            }
            else
            {
                _isSorted = false;
                _sortPropertyCore = null;
                _sortDirectionCore = direction;
            }

            // A Reset notification with index -1 tells bound controls to reread every item, since
            // many positions may have moved.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
            // The items keep their current order; only the reported sort state returns to the base
            // values.
            _sortPropertyCore = base.SortPropertyCore;
            _sortDirectionCore = base.SortDirectionCore;

            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
