/*
 * Keeps one static list of SpecialExtension entries shared process-wide. Assigning List normalizes
 * each entry in place, then removes null entries and any whose name does not start with a dot.
 */
using Sage.FileDialog.Entities;
using System.Collections.Generic;

namespace Sage.FileDialog.Helpers
{
    public class SpecialExtensionHelper
    {
        private static List<SpecialExtension> _list;
        public static List<SpecialExtension> List
        {
            get { return _list; }
            set
            {
                _list = value;
                Parse(_list);
            }
        }

        public static void Parse(List<SpecialExtension> list)
        {
            list?.ForEach(x =>
            {
                x?.Parse();
            });

            // This runs after each Parse, so names are already trimmed: " .abc " is kept as
            // ".abc", while "abc" or an empty name is removed.
            list?.RemoveAll(x => (x == null) || string.IsNullOrWhiteSpace(x.Name) || !x.Name.StartsWith("."));
        }
    }
}
