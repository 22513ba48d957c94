using System.Collections;
using System.Collections.Generic;
using Sage.DriveManagement.Interfaces;

namespace Sage.FileDialog.Helpers
{
    /// <summary>
    /// Turns the filters a caller hands over into the dialog's filter list.
    /// </summary>
    public class FilterHelper
    {
        /// <summary>
        /// Accepts IFilterExtensions items, "*.txt&amp;Text" items (see FilterExtensions), or a
        /// "Description|*.ext|Description|*.ext" string. With addAllFiles an empty result gets the
        /// "*.*" all-files filter.
        /// </summary>
        public static List<IFilterExtensions> Parse(object filter, bool addAllFiles)
        {
            List<IFilterExtensions> result = new List<IFilterExtensions>();
            if (filter is string)
            {
                AddString(result, (string)filter);
            }
            else if (filter is IFilterExtensions)
            {
                result.Add((IFilterExtensions)filter);
            }
            else if (filter is IEnumerable)
            {
                foreach (object item in (IEnumerable)filter)
                {
                    if (item is IFilterExtensions) { result.Add((IFilterExtensions)item); }
                    else if (item is string) { AddString(result, (string)item); }
                }
            }

            if (addAllFiles && result.Count == 0)
            {
                result.Add(new FilterExtensions("*.*", StaticResources.All_Files_Literal));
            }
            return result;
        }

        private static void AddString(List<IFilterExtensions> result, string value)
        {
            if (string.IsNullOrWhiteSpace(value)) { return; }
            if (value.Contains("|"))
            {
                string[] parts = value.Split('|');
                for (int i = 0; i + 1 < parts.Length; i += 2)
                {
                    result.Add(new FilterExtensions(parts[i + 1], parts[i]));
                }
            }
            else
            {
                result.Add(new FilterExtensions(value));
            }
        }
    }
}
