// Written from its callers (BrowserUserControl raises it, Browser passes it on): no file held it.
using System;

namespace brinoria.interficies
{
    /// <summary>
    /// The cell whose value changed and its value; a subscriber may replace the value, which the
    /// grid then writes back into the cell.
    /// </summary>
    public class SelectedCellValueChangedEventArgs : EventArgs
    {
        public object Value { get; set; }
        public int ColumnIndex { get; set; }
        public int RowIndex { get; set; }
    }
}
