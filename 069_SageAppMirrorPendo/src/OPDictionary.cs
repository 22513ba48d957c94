using System.Collections.Generic;
using System.Text;
using Sage.AppMirror.Pendo;

namespace Sage.AppMirror.Pendo
{
  /// <summary>
  /// A generic base wrapper object to manage <c>Dictionary</c> items. 
  /// Dictionary Keys are <c>all lowercase</c>.
  /// </summary>
  /// <typeparam name="K"></typeparam>
  /// <typeparam name="T"></typeparam>
  public abstract class OPDictionary<K,T> : Dictionary<string, T>
  {
    /// <summary>
    /// Attempts to retrieve a <c>class</c> value by name.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public T TryGetValue(string name)
    {
      // Lookups go through CreateKey, so names are matched the same way they were stored, ignoring
      // case.
      return base.TryGetValue(this.CreateKey(name), out T value) ? value : default;
    }

    /// <summary>
    /// Attempts to retrieve a parsed number value as <c>int</c> by name.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public int TryParseInt(string name)
    {
      // A missing or non-numeric value yields 0, so 0 cannot be told apart from absent.
      return int.TryParse(this.TryGetValue(name)?.ToString(), out int value) ? value : 0;
    }

    /// <summary>
    /// Attempts to retrieve a parsed value as <c>bool</c> by name.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool TryParseBool(string name)
    {
      return bool.TryParse(this.TryGetValue(name)?.ToString(), out bool value) ? value : false;
    }

    /// <summary>
    /// Adds an object by name to the property bag.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    public void Add(string name, T value)
    {
      string key = this.CreateKey(name);
      // CreateKey throws on a null name before this check is reached.
      if (key.Something())
      {
        if (this.ContainsKey(key))
        {
          this.Remove(key);
        }
        base.Add(key, value);
      }
    }

    /// <summary>
    /// Returns the property bag as a URL query string if the derived type <c>T</c> implements <c>ToString</c>.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      var sb = new StringBuilder();
      foreach (var item in this)
      {
        if (sb.Length > 0)
        {
          sb.Append('&');
        }
        // Keys are written unescaped and values escaped, e.g. {"guide_name": "a b"} gives
        // "guide_name=a%20b"; a null value would throw here.
        sb.Append(item.Key + "=" + System.Uri.EscapeDataString(item.Value.ToString()));
      }
      return sb.ToString();
    }

    /// <summary>
    /// Creates a standard dictionary <c>key</c> to provide case insensitively when adding and getting 
    /// values from a <c>Dictionary</c>. <c>Override</c> to create a prefix if needed.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    internal virtual string CreateKey(string name)
    {
      // Lower-casing makes keys case-insensitive, so "Id" and "ID" map to the same entry.
      return name.ToLowerInvariant();
    }
  }
}
