using System.Collections.Generic;

namespace CallaBex.Controls
{
  /// <summary>
  /// Keeps property values by name so that a control can put them back after a mode that changed
  /// them.
  /// </summary>
  public class PropertyHelper
  {
    private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

    /// <summary>
    /// Saves the value under the name; a value saved before and not yet read back is kept.
    /// </summary>
    public void Add(string name, object value)
    {
      if (!this._values.ContainsKey(name))
        this._values.Add(name, value);
    }

    /// <summary>
    /// The value saved under the name, or defaultValue where none is; remove drops it once read.
    /// </summary>
    public object Get(string name, object defaultValue, bool remove)
    {
      object value;
      if (!this._values.TryGetValue(name, out value))
        return defaultValue;
      if (remove)
        this._values.Remove(name);
      return value;
    }
  }
}
