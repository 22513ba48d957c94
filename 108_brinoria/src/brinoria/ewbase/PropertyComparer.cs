/*
 * Orders objects of type T by the value of one property, read through a PropertyDescriptor, for
 * use as an IComparer such as in List<T>.Sort. The constructor fixes the sort direction once by
 * choosing the values returned for greater and less, and Compare then picks a typed comparison
 * from the property's lowercased full type name. Null values are ordered before non-null ones in
 * ascending order and after them in descending order.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace brinoria.ewbase
{
    public class PropertyComparer<T> : IComparer<T>
    {
        private PropertyDescriptor sortPropertyDescriptor;
        private ListSortDirection sortDirection;
        /// <summary>
        /// Lowercased full type name, such as system.int32, matched against the case labels in
        /// Compare; a type not listed there, including a nullable one, falls to the default branch
        /// and compares as equal.
        /// </summary>
        private string propertyType = "";
        private int greater = 0;
        private int less = 0;

        public PropertyComparer(PropertyDescriptor paramSortProperty, ListSortDirection paramSortDirection)
        {
            this.sortPropertyDescriptor = paramSortProperty;
            this.sortDirection = paramSortDirection;
            this.propertyType = paramSortProperty.PropertyType.ToString().ToLower();
            // Folding the direction into these two values lets each typed branch return them
            // unchanged: ascending gives 1 and -1, descending gives -1 and 1, so comparing 5 with
            // 3 in descending order returns -1 and puts 5 first.
            this.greater = (this.sortDirection == ListSortDirection.Ascending) ? 1 : -1;
            this.less = (this.sortDirection == ListSortDirection.Ascending) ? -1 : 1;
        }

        public int Compare(T xValue, T yValue)
        {
            object myXValue = this.sortPropertyDescriptor.GetValue(xValue);
            object myYValue = this.sortPropertyDescriptor.GetValue(yValue);

            // All null cases are settled before the switch, so the Convert calls below only ever
            // receive non-null values.
            if ((myXValue == null) && (myYValue != null)) { return this.less; }
            if ((myXValue != null) && (myYValue == null)) { return this.greater; }
            if ((myXValue == null) && (myYValue == null)) { return 0; }

            switch (this.propertyType)
            {
                case "system.datetime":
                    DateTime myXDate = Convert.ToDateTime(myXValue);
                    DateTime myYDate = Convert.ToDateTime(myYValue);
                    if (myXDate > myYDate) { return this.greater; }
                    else if (myXDate < myYDate) { return this.less; }
                    else { return 0; }
                case "system.int32":
                    int myXInteger = Convert.ToInt32(myXValue);
                    int myYInteger = Convert.ToInt32(myYValue);
                    if (myXInteger > myYInteger) { return this.greater; }
                    else if (myXInteger < myYInteger) { return this.less; }
                    else { return 0; }
                case "system.int64":
                    long myXLong = Convert.ToInt64(myXValue);
                    long myYLong = Convert.ToInt64(myYValue);
                    if (myXLong > myYLong) { return this.greater; }
                    else if (myXLong < myYLong) { return this.less; }
                    else { return 0; }
                case "system.decimal":
                    decimal myXDecimal = Convert.ToDecimal(myXValue);
                    decimal myYDecimal = Convert.ToDecimal(myYValue);
                    if (myXDecimal > myYDecimal) { return this.greater; }
                    else if (myXDecimal < myYDecimal) { return this.less; }
                    else { return 0; }
                case "system.double":
                    double myXDouble = Convert.ToDouble(myXValue);
                    double myYDouble = Convert.ToDouble(myYValue);
                    if (myXDouble > myYDouble) { return this.greater; }
                    else if (myXDouble < myYDouble) { return this.less; }
                    else { return 0; }
                case "system.string":
                case "system.char":
                    // Strings are trimmed first, so leading and trailing spaces do not affect the
                    // order; descending swaps the arguments rather than using greater and less
                    // because string.Compare returns any signed value, not just 1 or -1.
                    string myXString = Convert.ToString(myXValue).Trim();
                    string myYString = Convert.ToString(myYValue).Trim();
                    if (this.sortDirection == ListSortDirection.Ascending)
                        return string.Compare(myXString, myYString);
                    else
                        return string.Compare(myYString, myXString);
                case "system.boolean":
                    bool myXBoolean = Convert.ToBoolean(myXValue);
                    bool myYBoolean = Convert.ToBoolean(myYValue);
                    // True sorts after false in ascending order and before it in descending order.
                    if (myXBoolean && (!myYBoolean)) { return this.greater; }
                    else if ((!myXBoolean) && myYBoolean) { return this.less; }
                    else { return 0; }
                // Any other property type leaves the two items unordered relative to each other.
                default:
                    return 0;
            }
        }
    }
}
