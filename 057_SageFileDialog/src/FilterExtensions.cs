/*
 * Holds one file-dialog filter, a semicolon-separated list of wildcard patterns plus a display
 * description, and answers whether file names or extensions match it. Setting Filter parses the
 * text into the Filters list and rebuilds Filter from that list. The Description getter fills in a
 * default from Filter when none is set. Apply lets callers change the live Filters list and then
 * rebuild Filter and any default description from it.
 */
using Sage.DriveManagement.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Sage.FileDialog
{
  public class FilterExtensions : IFilterExtensions
  {
    string _filter;
    string _description;
    List<string> _filters;

    public FilterExtensions(string filter, string description)
    {
      Filter = filter;
      Description = description;
    }

    public FilterExtensions(string value)
    {
      value = value ?? "";
      // The appended '&' keeps x[1] present when no description is given: "*.txt" splits to
      // ["*.txt", ""], so the description stays empty and is derived later.
      string[] x = (value + "&").Split('&');
      Filter = x[0];
      Description = x[1];
    }

    public string Filter
    {
      get
      {
        return _filter;
      }
      set
      {
        var val = (value ?? "").Trim();
        // The list is parsed first and Filter is rebuilt from it, so Filter always holds the
        // normalized form.
        _filters = ParseFilters(val);
        _filter = string.Join(";", _filters);
      }
    }

    public string Description
    {
      get 
      {
        // The first blank read caches a default, so later changes to Filter keep that text until
        // Apply runs.
        if (string.IsNullOrWhiteSpace(_description))
        {
          var filter = Filter;
          if (!string.IsNullOrWhiteSpace(filter))
          {
            if (string.Compare(filter, "*.*", true) == 0)
            {
              _description = StaticResources.All_Files_Literal;
            }
            else
            {
              _description = StaticResources.Files_Literal(filter);
            }
          }
          else
          {
            _description = "";
          }
        }
        return _description.Trim();
      }
      set 
      {
        _description = (value ?? "").Trim();
      }
    }
    public List<string> Filters { get {return _filters;} }
    public override string ToString()
    {
      return Description;
    }

    public bool IsExtensionFiltered(string extension)
    {
      if (string.IsNullOrWhiteSpace(extension)) return false;
      extension = extension.Trim();      
      // The quick suffix check runs first, so ".txt" matches "*.txt" without a regex. The fallback
      // pattern is anchored only at the end.
      var n = (Filters?.FirstOrDefault(x => x.EndsWith(extension, System.StringComparison.InvariantCultureIgnoreCase)));
      if (null == n)
      {
        n = Filters?.FirstOrDefault(x =>
        {
          var match = System.Text.RegularExpressions.Regex.Escape(x).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
          return System.Text.RegularExpressions.Regex.IsMatch(
            extension,
            match,
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        });
      }

      return null != n;
    }

    public bool IsFileFiltered(string fileName)
    {
      if (string.IsNullOrWhiteSpace(fileName)) return false;
      // "*.*" is accepted outright, which also admits names with no dot.
      if (string.Compare(Filter, "*.*", true) == 0) return true;
      fileName = fileName.Trim();
      var n = Filters?.FirstOrDefault(x =>
      {
        // Wildcards become regex, with '*' as ".*" and '?' as ".". The match is anchored at both
        // ends, so "*.txt" matches "a.txt" but not "a.txt.bak".
        var match = "^" + System.Text.RegularExpressions.Regex.Escape(x).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
        return
          System.Text.RegularExpressions.Regex.IsMatch(
            fileName,
            match,
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
      });
      return null != n;
    }

    public bool Contains(string value)
    {
      if (string.IsNullOrWhiteSpace(value)) return false;
      value = value.Trim();
      var n = Filters?.FirstOrDefault(x => string.Compare(x, value, true) == 0);
      return null != n;

    }

    public static List<string> ParseFilters(string filter)
    {
      var filters = ((filter ?? "").Split(';'))
        .Where(x => x.Trim().Length > 0)
        .Select(
        y =>
        {
          // Only the first two dot parts are kept, so "a.b.c" becomes "a.b" and "txt" becomes
          // "txt.*".
          var z = y.Split('.');
          if (z.Length > 1)
          {
            return z[0].Trim() + "." + z[1].Trim();
          }
          return z[0].Trim() + ".*";
        }).ToList();
      Helpers.SpecialExtensionHelper.List?.ForEach(specialExtension =>
      {
        filters.FindAll(f => f.EndsWith(specialExtension.Name, System.StringComparison.InvariantCultureIgnoreCase))?.ForEach(
          f =>
          {
            var index = filters.IndexOf(f);
            specialExtension.Extensions.ForEach(extension =>
            {
              if (string.Compare(extension, specialExtension.Name, true) != 0)
              {
                var s = System.Text.RegularExpressions.Regex.Replace(f, System.Text.RegularExpressions.Regex.Escape(specialExtension.Name), extension, System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
                // Each variant is inserted right after its source pattern, so related patterns
                // stay next to each other.
                filters.Insert(++index, s);
              }
            });
          });
      });
      System.Collections.Generic.HashSet<string> uniqueValues = new System.Collections.Generic.HashSet<string>();
      // HashSet.Add returns false for repeats, so only the first copy of each pattern is kept. The
      // check is case-sensitive.
      filters.RemoveAll(x => !uniqueValues.Add(x));      
      return filters;
    }

    public void Apply()
    {
      string filesPattern = StaticResources.Files_Literal(Filter);
      // This comparison uses the Filter from before the rebuild. It tells whether the description
      // is still the generated default, so a custom description is never overwritten.
      bool changeDescription = string.Compare(Description, filesPattern, true) == 0;
      _filter = string.Join(";", _filters);
      if (changeDescription) _description = StaticResources.Files_Literal(Filter);
    }
  }
}
