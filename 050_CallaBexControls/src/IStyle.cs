namespace CallaBex.Controls
{
  /// <summary>
  /// A control that takes its skin by name; Form.Style hands its name down to every such child.
  /// </summary>
  public interface IStyle
  {
    string Style { get; set; }
  }
}
