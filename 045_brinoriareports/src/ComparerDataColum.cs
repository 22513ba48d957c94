/*
 * Orders DataColumns ascending by the integer in their "DisplayIndex" extended property. A column
 * without it, or with a non-integer value, counts as 0, so indexes 2, none and 1 sort as none, 1,
 * 2.
 */
using System.Collections.Generic;
using System.Data;

namespace brinoria.reports
{
    public class ComparerDataColum : IComparer<DataColumn>
    {
        private string _cProperty = "DisplayIndex";

        public int Compare(DataColumn x, DataColumn y)
        {
            int x1;
            int y1;

            x1 = (x.ExtendedProperties.ContainsKey(_cProperty) && int.TryParse(x.ExtendedProperties[_cProperty].ToString(), out x1)) ? x1 : 0;
            y1 = (y.ExtendedProperties.ContainsKey(_cProperty) && int.TryParse(y.ExtendedProperties[_cProperty].ToString(), out y1)) ? y1 : 0;
            return (x1 > y1) ? 1 : (x1 == y1) ? 0 : -1;
        }
    }
}
