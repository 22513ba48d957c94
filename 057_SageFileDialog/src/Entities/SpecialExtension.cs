/*
 * Pairs a name with a list of extensions, and Parse normalizes both so that the trimmed name comes
 * first in Extensions.
 */
using System;
using System.Collections.Generic;

namespace Sage.FileDialog.Entities
{
    public class SpecialExtension
    {
        public string Name { get; set; }
        public List<string> Extensions { get; set; }

        public void Parse()
        {
            Name = (Name ?? "").Trim();

            List<string> result = Extensions;

            if (result == null)
            {
                // With no list, Extensions becomes just the trimmed name, even when that name is
                // empty.
                result = new List<string>();
                result.Add(Name);
            }
            else
            {
                // Insert and RemoveAll change the caller's list object before ConvertAll builds a
                // new one.
                result.Insert(0, Name);
                result.RemoveAll(x => (x == null) || string.IsNullOrWhiteSpace(x));
                result = result.ConvertAll(x => x.Trim());
                HashSet<string> uniqueValues = new HashSet<string>();
                // HashSet.Add returns false for a repeat, so later duplicates are dropped and
                // first occurrences keep their order; the comparison is case-sensitive. For
                // example, Name ".abc" with [".abc", " .x "] gives [".abc", ".x"].
                result.RemoveAll(x => !uniqueValues.Add(x));
            }

            Extensions = result;
        }
    }
}
