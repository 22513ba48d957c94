using System.Drawing;

namespace Sage.AppMirror.Pendo
{
  /// <summary>
  /// Provides a <c>OPDictionary</c> for scripts to set various guide options.
  /// </summary>
  public sealed class OPGuide : OPDictionary<string, string>
  {
    /// <summary>
    /// Feature defaults to empty and is still stored, so Feature returns "" rather than null.
    /// </summary>
    internal OPGuide(string id, string module, string feature = "") 
    {
      this.Add("Id", id);
      this.Add("Module", module);
      this.Add("Feature", feature);
    }

    /// <summary>
    /// Gets the identifier for the app guide.
    /// </summary>
    public string Id => this.TryGetValue("Id");

    /// <summary>
    /// Gets the module or collection identifier for the current app guide.
    /// </summary>
    public string Module => this.TryGetValue("Module");

    /// <summary>
    /// Gets the feature or form identifier for the current app guide.
    /// </summary>
    public string Feature => this.TryGetValue("Feature");

    /// <summary>
    /// Gets the friendly name for the app guide to display in the view window title.
    /// </summary>
    public string Name 
    { 
      get => this.TryGetValue(nameof(this.Name)); 
      set => this.Add(nameof(this.Name), value); 
    }

    public string Kind 
    { 
      get => this.TryGetValue(nameof(this.Kind)); 
      set => this.Add(nameof(this.Kind), value); 
    }
    
    public int Steps 
    { 
      get => this.TryParseInt(nameof(this.Steps)); 
      // Numbers and flags are stored as text and parsed back on every read.
      set => this.Add(nameof(this.Steps), value.ToString()); 
    }
    
    public string LaunchMethod 
    { 
      get => this.TryGetValue(nameof(this.LaunchMethod)); 
      set => this.Add(nameof(this.LaunchMethod), value); 
    }
    
    public bool AutoHeight 
    { 
      get => this.TryParseBool(nameof(this.AutoHeight)); 
      set => this.Add(nameof(this.AutoHeight), value.ToString()); 
    }
    
    public int Width 
    { 
      get => this.TryParseInt(nameof(this.Width)); 
      set => this.Add(nameof(this.Width), value.ToString()); 
    }
    
    public int Height 
    { 
      get => this.TryParseInt(nameof(this.Height)); 
      set => this.Add(nameof(this.Height), value.ToString()); 
    }

    /// <summary>
    /// Empty unless both sides are positive, e.g. 400x0 gives Size.Empty.
    /// </summary>
    public Size Size => this.Width <= 0 || this.Height <= 0 ? Size.Empty : new Size(this.Width, this.Height);

    /// <summary>
    /// Any non-zero integer counts as requested; a missing or non-numeric value counts as not
    /// requested.
    /// </summary>
    public bool SizableGuideRequested => this.TryParseInt("app_data_sizable") != 0;

    public bool ModelessGuideRequested => this.TryParseInt("app_data_modeless") != 0;

    public string WindowTitle => this.TryGetValue("app_data_window_title");

    /// <summary>
    /// Creates a OPDictionary key which can be added to the collection.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    internal override string CreateKey(string name)
    {
      // Every key gets a "guide_" prefix, so "Name" is stored as "guide_name" and extra keys
      // cannot collide with other entries.
      return "guide_" + base.CreateKey(name);
    }
  }
}
