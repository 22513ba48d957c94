namespace CallaBex.Controls
{
  /// <summary>
  /// A named skin, as SkinService.Skin returns it. SkinService hands out its part for each kind of
  /// control.
  /// </summary>
  public interface ISkin
  {
    /// <summary>
    /// The name the skin was registered under.
    /// </summary>
    string OriginalName { get; }
  }
}
