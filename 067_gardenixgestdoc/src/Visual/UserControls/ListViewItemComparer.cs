// Written from its caller (usercontrolGestDoc_Methods.cs, the column click of the document lists):
// orders list items by the text of the clicked column in the list's sort order; the date columns
// (written dd/MM/yyyy) as dates.
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using brinoria.@global;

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
            string lcX = Texto((ListViewItem)x), lcY = Texto((ListViewItem)y);
            int lnResult = DateTime.TryParseExact(lcX, EW_GLOBAL._CustomFormatDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime ldX)
                           && DateTime.TryParseExact(lcY, EW_GLOBAL._CustomFormatDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime ldY)
                ? ldX.CompareTo(ldY) : string.Compare(lcX, lcY, StringComparison.CurrentCultureIgnoreCase);
            return _eOrder == SortOrder.Descending ? -lnResult : lnResult;
        }

        private string Texto(ListViewItem toItem)
        {
            return _nColumn < toItem.SubItems.Count ? toItem.SubItems[_nColumn].Text : string.Empty;
        }
    }

}
