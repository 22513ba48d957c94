/*
 * Serves the rows of one DataTable to the query engine one at a time, and finds the table column
 * for each query property by its name. Read advances a 1-based cursor, and GetValue or GetValues
 * then read the row just before it, so Read must be called first. Each property's expression text
 * is upper-cased, cut after its first dot and matched against the upper-cased column names. Zero
 * int or decimal cells can come back as null, and each matched cell is shaped by a mask, a bool
 * default or a string conversion. Close and Dispose both dispose the table the reader was given.
 */
using System;
using System.Data;
using Sage.Query.Engine.Model;


namespace brinoria.reports
{
    public class ReportRowReader : IRowReader, IDisposable
    {
        private DataTable _ReportData;
        /// <summary>
        /// Counts the Read calls. Row _Index - 1 is the current row, so 0 means there is no row yet
        /// and 1 means the first row.
        /// </summary>
        private int _Index = 0;
        private IQuery _Query;
        /// <summary>
        /// When true, zero int or decimal cells are returned as they are. When false, they come
        /// back as null.
        /// </summary>
        private bool _VerImportes0 = false;
        /// <summary>
        /// When true, every column that has no mask and is not bool is returned as trimmed text,
        /// whatever its data type.
        /// </summary>
        private bool _ConvertNumericToString = false;

        #region ReportRowReader
        public ReportRowReader(DataTable ReportData, IQuery Query, bool tbVerImportes0 = false, bool tbConvertNumericToString = false)
        {
            _ReportData = ReportData;
            _Query = Query;
            _VerImportes0 = tbVerImportes0;
            _ConvertNumericToString = tbConvertNumericToString;
        }
        #endregion

        #region GetValue
        public object GetValue(int i)
        {
            string lcQueryColumn;
            IProperty iProperty = _Query.Properties[i];
            // Keeps the text after the first dot: an expression whose text is "t.Importe" gives
            // "IMPORTE". With no dot, IndexOf gives -1, so the whole upper-cased text is kept.
            lcQueryColumn = iProperty.Expression.ToString().ToUpper().Substring(iProperty.Expression.ToString().ToUpper().IndexOf(".") + 1);

            return _GetValue(lcQueryColumn);
        }
        #endregion

        #region GetValues
        public void GetValues(object[] values)
        {
            IProperty iProperty;
            string lcQueryColumn;
            // Fills values by position, one entry per query property, so the array must hold at
            // least _Query.Properties.Count items.
            for (int i = 0; i < _Query.Properties.Count; i++)
            {
                iProperty = _Query.Properties[i];
                lcQueryColumn = iProperty.Expression.ToString().ToUpper().Substring(iProperty.Expression.ToString().ToUpper().IndexOf(".") + 1);
                values[i] = _GetValue(lcQueryColumn);
            }
        }
        #endregion

        #region _GetValue
        /// <summary>
        /// Returns null when no column matches, or when the only match is a zero amount that
        /// _RemoveZero rejects.
        /// </summary>
        private object _GetValue(string tcQueryColumn)
        {
            object loRetVal = null;

            for (int x = 0; x < _ReportData.Columns.Count; x++)
            {
                DataColumn col = _ReportData.Columns[x];
                string lcColumnName = col.ColumnName.ToUpper();

                // Matches either the plain name or the name in square brackets, such as "IMPORTE"
                // or "[IMPORTE]". Both sides are upper-cased, so case is ignored.
                if (tcQueryColumn == lcColumnName ||
                    tcQueryColumn == String.Format("[{0}]", lcColumnName))
                {
                    // Before the first Read, _Index - 1 is -1, so this row lookup throws.
                    if (_RemoveZero(col, _ReportData.Rows[_Index - 1][col.ColumnName]))
                    {
                        loRetVal = _GetValue(col);
                        break;
                    }
                }
            }

            return loRetVal;
        }

        /// <summary>
        /// Picks the output in this order: a non-empty Mascara extended property first, then bool
        /// columns, then string conversion, and otherwise the raw cell, which may be DBNull.
        /// </summary>
        protected virtual object _GetValue(DataColumn toColumn)
        {
            object loRetVal = null;

            if (toColumn.ExtendedProperties.Contains("Mascara") && !String.IsNullOrEmpty(Convert.ToString(toColumn.ExtendedProperties["Mascara"])))
            {
                loRetVal = _ApplyMask(toColumn.ExtendedProperties["Mascara"].ToString(), _ReportData.Rows[_Index - 1][toColumn.ColumnName]);
            }
            else if (toColumn.DataType == typeof(bool))
            {
                // A null bool cell comes back as false instead of DBNull.
                loRetVal = _ReportData.Rows[_Index - 1].IsNull(toColumn.ColumnName) ? false : _ReportData.Rows[_Index - 1][toColumn.ColumnName];
            }
            else if (_ConvertNumericToString || toColumn.DataType == typeof(string))
            {
                // TrimEnd drops trailing padding, so "ABC   " becomes "ABC". A DBNull cell becomes
                // an empty string.
                loRetVal = Convert.ToString(_ReportData.Rows[_Index - 1][toColumn.ColumnName]).TrimEnd();
            }
            else
            {
                loRetVal = _ReportData.Rows[_Index - 1][toColumn.ColumnName];
            }

            return loRetVal;
        }
        #endregion

        #region _RemoveZero
        /// <summary>
        /// Returns true when the value should be kept. With _VerImportes0 false, an int or decimal
        /// cell whose text parses to zero returns false: 0.00 is dropped and 5 is kept. DBNull has
        /// empty text that fails to parse, so it is kept.
        /// </summary>
        private bool _RemoveZero(DataColumn col, object tcValue)
        {
            if (_VerImportes0)
            {
                return true;
            }

            decimal lnValue;
            lnValue = 0;

            bool llEsDecimal = (col.DataType == typeof(decimal) || col.DataType == typeof(int)) &&
                               decimal.TryParse(Convert.ToString(tcValue), out lnValue);

            return !llEsDecimal ||
                    llEsDecimal && lnValue != decimal.Zero;
        }
        #endregion

        #region ApplyMask
        /// <summary>
        /// Builds a format such as "{0:N2}" from the mask. Values whose text parses as decimal are
        /// formatted as decimal, so numeric masks also work on numeric text. Null or empty values
        /// give an empty string, and if string.Format throws, the value's own text is returned.
        /// </summary>
        private string _ApplyMask(string tcMask, object tcValue)
        {
            string lcRetVal = string.Empty;

            try
            {
                if (tcValue != null && !string.IsNullOrEmpty(tcValue.ToString()))
                {
                    string lcMask = "{0:" + tcMask + "}";
                    decimal lnValue;

                    if (Decimal.TryParse(Convert.ToString(tcValue), out lnValue))
                    {
                        lcRetVal = string.Format(lcMask, Convert.ToDecimal(tcValue));
                    }
                    else
                    {
                        lcRetVal = string.Format(lcMask, tcValue);
                    }



                }
            }
            catch (Exception)
            {
                lcRetVal = tcValue.ToString();
            }
            return lcRetVal;
        }
        #endregion

        #region IDataReader Members
        public bool Read()
        {
            // Advances before it checks, so with 3 rows the first three calls return true and the
            // fourth returns false.
            _Index++;

            return _ReportData.Rows.Count >= _Index;
        }

        public void Close()
        {
            _ReportData.Dispose();
            GC.Collect();
        }
        public void Dispose()
        {
            _ReportData.Dispose();
            GC.Collect();
        }
        #endregion

        #region Destructor
        /// <summary>
        /// The finalizer only drops the table reference; it does not dispose the table.
        /// </summary>
        ~ReportRowReader()
        {
            _ReportData = null;
        }
        #endregion
    }
}
