// Written from its caller (usercontrolGestDoc_Methods.cs, the column click of the document lists):
// orders list items by the text of the clicked column in the list's sort order.
using System;
using System.Collections;
using System.Windows.Forms;

namespace gardenix.gestdoc.Visual.UserControls
{
    public class ListViewItemComparer : IComparer
    {
        private readonly int _nColumn;
        private readonly SortOrder _eOrder;

        public ListViewItemComparer(int tnColumn, SortOrder teOrder)
        {
            _nColumn = tnColumn;
            _eOrder = teOrder;
        }

        public int Compare(object x, object y)
        {
            int lnResult = string.Compare(Texto((ListViewItem)x), Texto((ListViewItem)y), StringComparison.CurrentCultureIgnoreCase);
            return _eOrder == SortOrder.Descending ? -lnResult : lnResult;
        }

        private string Texto(ListViewItem toItem)
        {
            return _nColumn < toItem.SubItems.Count ? toItem.SubItems[_nColumn].Text : string.Empty;
        }
    }

}
