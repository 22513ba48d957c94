namespace CallaBex.Controls
{
  /// <summary>
  /// Marks the skinnable group box.
  /// </summary>
  public interface IGroupBox
  {
  }
}
