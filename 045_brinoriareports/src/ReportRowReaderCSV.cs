/*
 * Returns the same row values as ReportRowReader, but doubles every double quote inside string
 * results, which is the escaping that quoted CSV fields need. The base class calls
 * _GetValue(DataColumn) as a virtual method, so masked and converted text gets this escaping too.
 */
using System;
using Sage.Query.Engine.Model;
using System.Data;

namespace brinoria.reports
{
    public class ReportRowReaderCSV : ReportRowReader
    {
        protected override object _GetValue(DataColumn toColumn)
        {
            string lcValor;
            object loRetVal = base._GetValue(toColumn);

            if (loRetVal is string)
            {
                lcValor = Convert.ToString(loRetVal);

                if (!string.IsNullOrEmpty(lcValor) &&
                     lcValor.Contains("\""))
                {
                    // For example, say "hi" becomes say ""hi"".
                    loRetVal = lcValor.Replace("\"", "\"\"");
                }

            }

            return loRetVal;
        }

        #region Constructor 
        public ReportRowReaderCSV(DataTable ReportData, IQuery Query, bool tlVerImportes0 = false, bool tbConvertNumericToString = false)
            : base(ReportData, Query, tlVerImportes0, tbConvertNumericToString) { }
        #endregion
    }
}
