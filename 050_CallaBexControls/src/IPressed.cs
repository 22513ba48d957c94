namespace CallaBex.Controls
{
  /// <summary>
  /// A control that tracks a pressed state for its skin to draw.
  /// </summary>
  public interface IPressed
  {
    bool Pressed { get; set; }
  }
}
