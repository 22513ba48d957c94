namespace CallaBex.Controls
{
  /// <summary>
  /// Marks the skinnable form.
  /// </summary>
  public interface IForm
  {
  }
}
