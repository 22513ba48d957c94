/*
 * A string list exposed to COM through IStringList; all three message lists in BaseResult are of
 * this type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Sage.Core.BankFeeds.Interfaces;

namespace Sage.Core.BankFeeds.Models
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IStringList))]
    public class StringList : List<string>, IStringList
    {
        public StringList() : base()
        {
        }

        public StringList(IEnumerable<string> collection) : base(collection)
        {

        }

        /// <summary>
        /// Hides the generic enumerator with a non-generic one, so foreach over a StringList-typed
        /// variable yields object items.
        /// </summary>
        public new IEnumerator GetEnumerator()
        {
            return base.GetEnumerator();
        }

        /// <summary>
        /// Joins the entries with the platform newline; ["a","b"] gives "a", a newline, then "b",
        /// and an empty list gives an empty string.
        /// </summary>
        public string GetMessages()
        {
            return string.Join(Environment.NewLine, this);
        }

    }
}
