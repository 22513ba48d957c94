/*
 * Carries the context of one grid cell edit: row and column indexes, the formatted and original
 * values, the column field name, row id, checked state, the DataRow and an ewMascara, plus a
 * writable _Cancel flag. Each property only wraps its private field.
 */
using brinoria.ewbase;
using System.Data;

namespace brinoria.listados.Clases
{
    public class EditColumnEventArgs
    {
        public int _RowIndex { get { return _nRowIndex; } set { _nRowIndex = value; } }
        public int _ColumnIndex { get { return _nColumnIndex; } set { _nColumnIndex = value; } }
        public bool _Cancel { get { return _lCancel; } set { _lCancel = value; } }
        public object _FormattedValue { get { return _oFormattedValue; } set { _oFormattedValue = value; } }
        public string _CampoColumna { get { return _cCampoColumna; } set { _cCampoColumna = value; } }

        public int _RowId { get { return _nRowId; } set { _nRowId = value; } }
        public bool _RowChecked { get { return _lRowChecked; } set { _lRowChecked = value; } }
        public DataRow _Row { get { return _oRow; } set { _oRow = value; } }
        public object _OriginalValue { get { return _oOriginalValue; } set { _oOriginalValue = value; } }
        public ewMascara _Mascara { get { return _oMascara; } set { _oMascara = value; } }

        /// <summary>
        /// Indexes start at -1 and row id at 0; the formatted value starts as an empty string,
        /// while the row, original value and mask start as null.
        /// </summary>
        private int _nRowIndex = -1;
        private int _nColumnIndex = -1;
        private bool _lCancel = false;
        private object _oFormattedValue = "";
        private string _cCampoColumna = "";

        private int _nRowId = 0;
        private bool _lRowChecked = false;
        private DataRow _oRow = null;
        private object _oOriginalValue = null;
        private ewMascara _oMascara = null;
    }

}
